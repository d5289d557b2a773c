/*
 * Holds the result of TokenizedPath.getAncestry: two flags give the relation between the compared
 * paths, and separatingPath holds the elements that lie between them. When neither flag is set,
 * the paths matched element for element.
 */
namespace com.obrotro.wi.util.path
{
    public class PathAncestry
    {
        private bool isDescendant_;
        private bool isAncestor_;
        private TokenizedPath separatingPath;

        public PathAncestry(bool isDescendant, bool isAncestor, TokenizedPath separatingPath)
        {
            isDescendant_ = isDescendant;
            isAncestor_ = isAncestor;
            this.separatingPath = separatingPath;
        }

        public virtual bool isDescendant()
        {
            return isDescendant_;
        }

        public virtual bool isAncestor()
        {
            return isAncestor_;
        }

        public virtual bool isEquals()
        {
            // The constructor does not check that the flags exclude each other; getAncestry sets
            // at most one of them.
            return (!isDescendant_ && !isAncestor_) ? true : false;
        }

        public virtual TokenizedPath getSeparatingPath()
        {
            return separatingPath;
        }
    }
}
