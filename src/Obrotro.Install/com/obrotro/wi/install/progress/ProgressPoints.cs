/*
 * Reserves a number of progress points, then marks individual points crossed.
 */
namespace com.obrotro.wi.install.progress
{
	public interface ProgressPoints
	{
		void insertProgressPoints(int points);
		void crossProgressPoint(int point);
	}
}
