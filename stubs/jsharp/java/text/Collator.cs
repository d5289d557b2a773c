// Stand-in for the J# runtime (vjslib): java.text.Collator over the culture's CompareInfo.
namespace java.text
{
    public class Collator : java.util.Comparator
    {
        private readonly global::System.Globalization.CompareInfo compareInfo;

        private Collator(global::System.Globalization.CompareInfo compareInfo) { this.compareInfo = compareInfo; }

        /// <summary>The collator of the default (current) culture.</summary>
        public static Collator getInstance()
        {
            return new Collator(global::System.Globalization.CultureInfo.CurrentCulture.CompareInfo);
        }

        public virtual int compare(string a, string b) { return compareInfo.Compare(a, b); }

        public virtual int compare(object a, object b) { return compare((string)a, (string)b); }
    }
}
