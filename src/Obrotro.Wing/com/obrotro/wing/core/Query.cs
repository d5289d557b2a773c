using System.Collections.Generic;
using System.Text;

namespace com.obrotro.wing.core
{
	/// <summary>
	/// A set of rules a resource must pass to be found. Rules on the same attribute are
	/// alternatives (a resource passes if it passes one of them); rules on different attributes
	/// must all be passed. A query with no rules finds every resource. Queries with the same
	/// rules are equal, so they can key a cache.
	/// </summary>
	public class Query
	{
		private java.util.Set rules;

		public Query()
		{
			rules = new java.util.HashSet();
		}

		/// <summary>
		/// A copy with the same rules; later changes to either do not reach the other.
		/// </summary>
		public Query(Query copy)
		{
			rules = new java.util.HashSet(copy.rules);
		}

		public virtual void addRule(QueryRule rule)
		{
			if (rule == null)
			{
				throw new java.lang.IllegalArgumentException("rule must be non-null");
			}
			rules.add(rule);
		}

		/// <summary>
		/// The rules, as QueryRule objects.
		/// </summary>
		public virtual java.util.Set getRules()
		{
			return rules;
		}

		/// <summary>
		/// The resources that pass the query, in their order.
		/// </summary>
		public virtual Resource[] filter(Resource[] resources)
		{
			// Rules grouped by attribute: one rule of each group must pass.
			Dictionary<string, List<QueryRule>> groups = new Dictionary<string, List<QueryRule>>();
			java.util.Iterator it = rules.iterator();
			while (it.hasNext())
			{
				QueryRule rule = (QueryRule) it.next();
				List<QueryRule> group;
				if (!groups.TryGetValue(rule.getAttributeName(), out group))
				{
					group = new List<QueryRule>();
					groups[rule.getAttributeName()] = group;
				}
				group.Add(rule);
			}
			List<Resource> passed = new List<Resource>();
			foreach (Resource resource in resources)
			{
				bool passes = true;
				foreach (List<QueryRule> group in groups.Values)
				{
					passes = group.Exists(rule => rule.matches(resource));
					if (!passes)
					{
						break;
					}
				}
				if (passes)
				{
					passed.Add(resource);
				}
			}
			return passed.ToArray();
		}

		public override bool Equals(object obj)
		{
			Query other = obj as Query;
			return other != null && rules.Equals(other.rules);
		}

		public override int GetHashCode()
		{
			return rules.GetHashCode();
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder("Query[");
			java.util.Iterator it = rules.iterator();
			while (it.hasNext())
			{
				sb.Append(it.next());
				if (it.hasNext())
				{
					sb.Append("; ");
				}
			}
			return sb.Append(']').ToString();
		}
	}
}
