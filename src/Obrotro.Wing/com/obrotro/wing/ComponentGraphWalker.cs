namespace com.obrotro.wing
{
	/// <summary>
	/// Walks a graph of components depth first from a root, visiting each component once.
	/// </summary>
	public class ComponentGraphWalker
	{
		/// <summary>
		/// Called for each component; returning false stops the walk below that component.
		/// </summary>
		public interface Visitor
		{
			bool visit(Component node);
		}

		private Component root;

		public ComponentGraphWalker(Component root)
		{
			if (root == null)
			{
				throw new java.lang.IllegalArgumentException("root must be non-null");
			}
			this.root = root;
		}

		public virtual void walk(Visitor visitor)
		{
			walk(root, visitor, new System.Collections.Generic.HashSet<Component>());
		}

		private static void walk(Component node, Visitor visitor, System.Collections.Generic.HashSet<Component> seen)
		{
			// A component shared by two parents is visited once.
			if (node == null || !seen.Add(node) || !visitor.visit(node))
			{
				return;
			}
			Component[] children = node.getChildComponents();
			if (children != null)
			{
				for (int i = 0; i < children.Length; i++)
				{
					walk(children[i], visitor, seen);
				}
			}
		}
	}
}
