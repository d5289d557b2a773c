// Stand-in for the J# runtime (vjslib): java.lang.Comparable, Runnable, Cloneable.
namespace java.lang
{
	public interface Comparable
	{
		int compareTo(object o);
	}

	public interface Runnable
	{
		void run();
	}

	public interface Cloneable
	{
	}
}
