// Stand-in for the J# runtime (vjslib): the java.util collection interfaces.
namespace java.util
{
	public interface Iterator
	{
		bool hasNext();
		object next();
		void remove();
	}

	/// <summary>
	/// Declares no members here, while Java's ListIterator adds hasPrevious, previous, nextIndex,
	/// previousIndex, set and add.
	/// </summary>
	public interface ListIterator : Iterator
	{
	}

	public interface Enumeration
	{
		bool hasMoreElements();
		object nextElement();
	}

	public interface Comparator
	{
		int compare(object a, object b);
	}

	public interface Collection : global::System.Collections.IEnumerable
	{
		int size();
		bool isEmpty();
		bool contains(object o);
		bool add(object o);
		bool remove(object o);
		bool addAll(Collection c);
		bool removeAll(Collection c);
		void clear();
		Iterator iterator();
		object[] toArray();
		object[] toArray(object[] a);
	}

	public interface List : Collection
	{
		object get(int index);
		object set(int index, object o);
		void add(int index, object o);
		object remove(int index);
		int indexOf(object o);
		List subList(int from, int to);
	}

	public interface Set : Collection
	{
	}

	public interface Map
	{
		int size();
		bool isEmpty();
		bool containsKey(object key);
		object get(object key);
		object put(object key, object value);
		object remove(object key);
		void putAll(Map m);
		void clear();
		Set keySet();
		Collection values();
	}

	public interface SortedMap : Map
	{
	}
}
