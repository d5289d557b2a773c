/*
 * Keeps a private overlay of attributes and behaviours in two dictionaries in front of the wrapped
 * resource. Every read looks in the overlay first and goes to the wrapped resource only when the
 * name has no overlay entry. Every write goes to the overlay. The list helpers, the boolean
 * reading and the id-based equality and hashing are the static helpers of ResourceImpl, so a
 * shield and a ResourceImpl with the same id hash and compare alike.
 */
using System.Collections.Generic;
using com.obrotro.wing.core.wingimpl;

namespace com.obrotro.wing.core
{
	/// <summary>
	/// Shows a shared (cached) resource while keeping changes to itself: reads fall through to
	/// the resource unless the shield has set or removed the attribute or behaviour, and writes
	/// never reach it. Equal to the resources with its id.
	/// </summary>
	public class ResourceShield : Resource
	{
		private Resource resource;

		// A name mapped to null was removed through the shield.
		private Dictionary<string, object[]> attributes = new Dictionary<string, object[]>();
		private Dictionary<string, Behavior> behaviors = new Dictionary<string, Behavior>();

		public ResourceShield(Resource resource)
		{
			if (resource == null)
			{
				throw new java.lang.IllegalArgumentException("resource must be non-null");
			}
			this.resource = resource;
		}

		public virtual object getAttribute(string name)
		{
			object[] values = getAttributeValues(name);
			// The overlay never stores an empty array, since setAttributeValues turns one into
			// null, so the first element exists whenever the overlay gives an array.
			return values == null ? null : values[0];
		}

		public virtual string getAttributeString(string name)
		{
			object value = getAttribute(name);
			return value == null ? null : value.ToString();
		}

		public virtual string[] getAttributeStringValues(string name)
		{
			return ResourceImpl.toStrings(getAttributeValues(name));
		}

		public virtual object[] getAttributeValues(string name)
		{
			object[] values;
			if (attributes.TryGetValue(name, out values))
			{
				// An entry holding null means the attribute was removed through the shield, so
				// null is returned without asking the wrapped resource. A stored array is cloned
				// so callers cannot change it.
				return values == null ? null : (object[]) values.Clone();
			}
			return resource.getAttributeValues(name);
		}

		public virtual bool getBooleanAttribute(string name, bool defaultValue)
		{
			return ResourceImpl.toBoolean(getAttribute(name), defaultValue);
		}

		public virtual void setAttribute(string name, object value)
		{
			setAttributeValues(name, value == null ? null : new object[] { value });
		}

		public virtual void setAttributeValues(string name, object[] values)
		{
			object[] copy = null;
			// An empty or null array is stored as null, which hides the wrapped resource's value.
			// For example, after setAttributeValues("x", new object[0]) a read of "x" gives null
			// even if the wrapped resource has "x".
			if (values != null && values.Length > 0)
			{
				copy = new object[values.Length];
				System.Array.Copy(values, copy, values.Length);
			}
			attributes[name] = copy;
		}

		public virtual void appendAttributeValue(string name, object value)
		{
			// The current values are read through the shield, so wrapped values are copied into
			// the overlay first: wrapped ["a"] plus "b" stores ["a", "b"].
			setAttributeValues(name, ResourceImpl.append(getAttributeValues(name), value));
		}

		public virtual void removeAttribute(string name)
		{
			// The key stays, holding null, so the removal keeps masking the wrapped resource's
			// value.
			attributes[name] = null;
		}

		public virtual java.util.Iterator getAttributeNames()
		{
			java.util.ArrayList names = new java.util.ArrayList();
			java.util.Iterator it = resource.getAttributeNames();
			while (it.hasNext())
			{
				string name = (string) it.next();
				// Names with an overlay entry are skipped here and added in the next loop only
				// when they still have values, so each name appears once and removed names not at
				// all.
				if (!attributes.ContainsKey(name))
				{
					names.add(name);
				}
			}
			foreach (KeyValuePair<string, object[]> entry in attributes)
			{
				if (entry.Value != null)
				{
					names.add(entry.Key);
				}
			}
			return names.iterator();
		}

		public virtual Behavior getBehavior(string name)
		{
			Behavior behavior;
			// A null set through setBehavior is still found by TryGetValue, so it hides the
			// wrapped behaviour and null is returned.
			return behaviors.TryGetValue(name, out behavior) ? behavior : resource.getBehavior(name);
		}

		public virtual void setBehavior(string name, Behavior behavior)
		{
			behaviors[name] = behavior;
		}

		public override bool Equals(object obj)
		{
			return ResourceImpl.sameId(this, obj);
		}

		public override int GetHashCode()
		{
			return ResourceImpl.idHashCode(this);
		}

		public override string ToString()
		{
			return "ResourceShield[" + getAttributeString("Obrotro.Id") + "]";
		}
	}
}
