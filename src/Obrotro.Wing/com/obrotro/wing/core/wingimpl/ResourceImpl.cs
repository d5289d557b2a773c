/*
 * Holds a resource's attributes as arrays of values and its behaviours in two dictionaries. It
 * also gives the static helpers that ResourceShield shares: string conversion, boolean reading,
 * appending a value, and the id-based equality and hash.
 */
using System.Collections.Generic;

namespace com.obrotro.wing.core.wingimpl
{
	/// <summary>
	/// A resource that holds its attributes and behaviours itself.
	/// </summary>
	public class ResourceImpl : Resource
	{
		/// <summary>
		/// A name is present only when it has at least one value: setAttributeValues removes the
		/// name when given null or an empty array.
		/// </summary>
		private Dictionary<string, object[]> attributes = new Dictionary<string, object[]>();
		private Dictionary<string, Behavior> behaviors = new Dictionary<string, Behavior>();

		public ResourceImpl()
		{
		}

		public virtual object getAttribute(string name)
		{
			object[] values = getAttributeValues(name);
			// No stored array is empty, so indexing the first element cannot fail.
			return values == null ? null : values[0];
		}

		public virtual string getAttributeString(string name)
		{
			object value = getAttribute(name);
			return value == null ? null : value.ToString();
		}

		public virtual string[] getAttributeStringValues(string name)
		{
			return toStrings(getAttributeValues(name));
		}

		public virtual object[] getAttributeValues(string name)
		{
			object[] values;
			// A clone is returned, so callers cannot change the stored values.
			return attributes.TryGetValue(name, out values) ? (object[]) values.Clone() : null;
		}

		public virtual bool getBooleanAttribute(string name, bool defaultValue)
		{
			return toBoolean(getAttribute(name), defaultValue);
		}

		public virtual void setAttribute(string name, object value)
		{
			setAttributeValues(name, value == null ? null : new object[] { value });
		}

		public virtual void setAttributeValues(string name, object[] values)
		{
			if (values == null || values.Length == 0)
			{
				attributes.Remove(name);
			}
			else
			{
				// A copy of the array, typed object[], so later changes to the caller's array do
				// not show and any value can be appended.
				object[] copy = new object[values.Length];
				System.Array.Copy(values, copy, values.Length);
				attributes[name] = copy;
			}
		}

		public virtual void appendAttributeValue(string name, object value)
		{
			setAttributeValues(name, append(getAttributeValues(name), value));
		}

		public virtual void removeAttribute(string name)
		{
			attributes.Remove(name);
		}

		public virtual java.util.Iterator getAttributeNames()
		{
			java.util.ArrayList names = new java.util.ArrayList();
			foreach (string name in attributes.Keys)
			{
				names.add(name);
			}
			return names.iterator();
		}

		public virtual Behavior getBehavior(string name)
		{
			Behavior behavior;
			return behaviors.TryGetValue(name, out behavior) ? behavior : null;
		}

		public virtual void setBehavior(string name, Behavior behavior)
		{
			// A null behaviour removes the entry, so getBehavior then gives null.
			if (behavior == null)
			{
				behaviors.Remove(name);
			}
			else
			{
				behaviors[name] = behavior;
			}
		}

		public override bool Equals(object obj)
		{
			return sameId(this, obj);
		}

		public override int GetHashCode()
		{
			return idHashCode(this);
		}

		public override string ToString()
		{
			return "Resource[" + getAttributeString("Obrotro.Id") + "]";
		}

		/// <summary>
		/// Resources are equal when both have an "Obrotro.Id" and the ids are equal; a resource
		/// with no id equals only itself.
		/// </summary>
		public static bool sameId(Resource r, object obj)
		{
			// The reference check comes first, so a resource without an id still equals itself.
			if (ReferenceEquals(r, obj))
			{
				return true;
			}
			Resource other = obj as Resource;
			string id = r.getAttributeString("Obrotro.Id");
			// The result is false when either side has no id, because id.Equals(null) is false.
			return other != null && id != null && id.Equals(other.getAttributeString("Obrotro.Id"));
		}

		public static int idHashCode(Resource r)
		{
			string id = r.getAttributeString("Obrotro.Id");
			// A resource without an id falls back to the identity hash, which agrees with sameId,
			// where such a resource equals only itself.
			return id == null ? System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(r) : id.GetHashCode();
		}

		internal static string[] toStrings(object[] values)
		{
			if (values == null)
			{
				return null;
			}
			string[] strings = new string[values.Length];
			for (int i = 0; i < values.Length; i++)
			{
				// Null elements stay null rather than turning into a string.
				strings[i] = values[i] == null ? null : values[i].ToString();
			}
			return strings;
		}

		internal static bool toBoolean(object value, bool defaultValue)
		{
			// Both Java and .NET booleans are read directly. Anything else goes by its string
			// form: "TRUE" gives true, while "yes" or 1 gives false, and null gives defaultValue.
			if (value is java.lang.Boolean)
			{
				return ((java.lang.Boolean) value).booleanValue();
			}
			if (value is bool)
			{
				return (bool) value;
			}
			return value == null ? defaultValue : "true".Equals(value.ToString(), System.StringComparison.OrdinalIgnoreCase);
		}

		internal static object[] append(object[] values, object value)
		{
			// A new array is always returned and the input is never changed. With no values, the
			// result is the one value. Otherwise, ["a"] plus "b" gives ["a", "b"].
			if (values == null)
			{
				return new object[] { value };
			}
			object[] longer = new object[values.Length + 1];
			System.Array.Copy(values, longer, values.Length);
			longer[values.Length] = value;
			return longer;
		}
	}
}
