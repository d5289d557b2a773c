/*
 * Accepts progress-point calls and ignores them, for runs that report no progress.
 */
namespace com.obrotro.wi.install.progress
{
	public class NullProgressPoints:ProgressPoints
	{
		public NullProgressPoints():base()
		{
		}
		
		public virtual void  insertProgressPoints(int points)
		{
		}
		public virtual void  crossProgressPoint(int point)
		{
		}
	}
}
