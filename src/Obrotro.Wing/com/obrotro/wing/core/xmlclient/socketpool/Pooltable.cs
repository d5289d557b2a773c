/*
 * Turns a Hashtable into a multimap that keeps a Vector of values under each key and hands them
 * out oldest first. put appends to the key's Vector, get peeks at its first element and remove
 * takes that element off, so one key can hold several equal or distinct objects at once. contains
 * and elements look through the individual stored values rather than the Vectors. Every method
 * overridden here is synchronized on the table instance.
 */
using System;
using System.Runtime.CompilerServices;
using Vector = java.util.Vector;

namespace com.obrotro.wing.core.xmlclient.socketpool
{
	/// <summary> Small implementation of Hashtable without the restriction of having
	/// only one object per key.
	/// </summary>
	/// <version>  1.0, 22nd Apr 1997
	/// </version>
	public class Pooltable:java.util.Hashtable
	{
		/// <summary>
		/// Capacity and load factor are passed straight to Hashtable, so they count keys, not
		/// stored values.
		/// </summary>
		public Pooltable():base()
		{
		}

		public Pooltable(int initialCapacity):base(initialCapacity)
		{
		}

		public Pooltable(int initialCapacity, float loadFactor):base(initialCapacity, loadFactor)
		{
		}

        /// <summary>
        /// Compares against each stored object's Equals and stops at the first match. A null
        /// argument throws NullPointerException.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
		public override bool contains(Object value)
		{
            if (value == null)
            {
                throw new java.lang.NullPointerException();
            }
            
            bool retval = false;
            
            java.util.Enumeration enum_Renamed = base.elements();
            while (enum_Renamed.hasMoreElements() && (retval == false))
            {
                Vector vector = (Vector) enum_Renamed.nextElement();
                java.util.Enumeration vectorEnum = vector.elements();
                while (vectorEnum.hasMoreElements() && (retval == false))
                {
                    Object o = vectorEnum.nextElement();
                    if (o.Equals(value))
                    {
                        retval = true;
                    }
                }
            }
            return retval;
		}

        /// <summary>
        /// Returns an enumeration over a new Vector copied at call time, so later puts or removes
        /// do not show in it. Values under one key keep their insertion order.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
		public override java.util.Enumeration elements()
		{
            java.util.Enumeration enumeration = base.elements();
            Vector result = new Vector();
            
            while (enumeration.hasMoreElements())
            {
                Vector vector = (Vector) enumeration.nextElement();
                java.util.Enumeration enum_Renamed = vector.elements();
                while (enum_Renamed.hasMoreElements())
                {
                    result.addElement(enum_Renamed.nextElement());
                }
            }
            
            return result.elements();
		}

        /// <summary>
        /// Peeks without removing. Returns null both when the key is absent and when its Vector has
        /// been emptied.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
		public override Object get(Object key)
		{
            Object first = null;
		    Vector vector = (Vector) base.get(key);

            if ((vector != null) && (vector.size() > 0))
            {
                first = vector.firstElement();
            }
            
            return first;
		}

        /// <summary>
        /// Never replaces a value: a duplicate is stored twice, and the return is always null
        /// rather than an earlier value.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
		public override Object put(Object key, Object value)
		{
            if ((key == null) || (value == null))
            {
                throw new java.lang.NullPointerException();
            }

            Vector vector = (Vector) base.get(key); 
            
            if (vector == null)
            {
                vector = new Vector();
                base.put(key, vector);
            }
            
            vector.addElement(value);
            
            return null;
		}

        /// <summary>
        /// Takes the oldest value: after put(k,a) and put(k,b), remove(k) returns a, then b, then
        /// null. The key stays mapped to an empty Vector, so Hashtable members not overridden here,
        /// such as containsKey, still see it.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
		public override Object remove(Object key)
		{
            if (key == null)
            {
                throw new java.lang.NullPointerException();
            }
            
		    Vector vector = (Vector) base.get(key);
		    Object next = null;

		    if ((vector != null) && (vector.size() > 0))
            {
                next = vector.elementAt(0);
                vector.removeElementAt(0);
            }
            
            return next;
		}
	}
}
