/*
 * Tracks progress as a chain of levels, each with a count of points crossed one at a time from 1
 * upward. insertPoints adds a level below the deepest active one, filling the gap before that
 * level's next point. crossProgressPoint always acts on the deepest level and drops it once all
 * its points are crossed. getCurrentPosition turns the whole chain into one number within a range
 * the caller gives.
 */
namespace com.obrotro.wi.install.progress
{
	/// <summary>
	/// Title: ProgressPointsStack
	/// Description: Provides implementation for nested ProgressPoints.
	/// </summary>
	public class ProgressPointsStack
	{
		private int totalPoints;
		private int currentPoint;
		private ProgressPointsStack nestedPoints;
		
		/// <summary> Constructor.</summary>
		public ProgressPointsStack(int totalPoints)
		{
            currentPoint = 0;
            nestedPoints = null;
            this.totalPoints = totalPoints;
		}
		
		/// <summary> Inserts nested progress points between the current and next point.</summary>
        public virtual void  insertPoints(int totalNestedPoints)
		{
            if (nestedPoints != null)
            {
                nestedPoints.insertPoints(totalNestedPoints);
            }
            else
            {
                if (isComplete())
                {
                    throw new java.lang.RuntimeException("ProgressPointsStack Coding Error: "
                        + "Attempted to insert " + totalNestedPoints
                        + " points post completion");
                }
                nestedPoints = new ProgressPointsStack(totalNestedPoints);
            }
		}

		/// <summary> Crosses the given progress point.</summary>
        public virtual void  crossProgressPoint(int point)
		{
            if (nestedPoints != null)
            {
                nestedPoints.crossProgressPoint(point);
                if (nestedPoints.isComplete())
                {
                    // Removing the finished level does not advance this level's currentPoint; the
                    // caller must still cross this level's next point itself.
                    nestedPoints = null;
                }
            }
            else
            {	
                if (isComplete())
                {
                    throw new java.lang.RuntimeException("ProgressPointsStack Coding Error: "
                        + "Attempted to cross progress point " + point
                        + " post completion");
                }
                // Points must be crossed in order, with none skipped or repeated, and are numbered
                // within the deepest level; right after insertPoints the next valid point there is
                // 1.
                if (point != currentPoint + 1)
                {
                    throw new java.lang.RuntimeException(
                        "ProgressPointsStack Coding Error: "
                        + "Attempted to cross point " + point + ", current point is "
                        + currentPoint);
                }
                currentPoint = point;
            }
		}
			

        /// <summary> Returns whether or not the progress points are all crossed.</summary>
        public virtual bool isComplete()
        {
            return (currentPoint == totalPoints);
        }

        /// <summary>
        /// Returns the current position in the current range.
        /// </summary>
        /// <param name="min">bottom of range</param>
        /// <param name="max">top of range</param>
        public virtual double getCurrentPosition(double min, double max)
        {
            double range = (max - min);
            double pointRange = (range / totalPoints);
            // Example: 4 points over 0..100 with 1 crossed gives 25; a nested level of 5 points
            // with 2 crossed then maps into 25..50 and gives 35.
            double pointPosition = (currentPoint*pointRange) + min;
            if (nestedPoints != null)
            {
                double nextPosition = pointPosition + pointRange;
                return nestedPoints.getCurrentPosition(pointPosition, nextPosition);
            }
            else
            {
                return pointPosition;
            }
        }
	}
}
