// Part of the stand-in for the Visual J# runtime (vjslib).
namespace java.util
{
    public partial class StringTokenizer : Enumeration
    {
        private int pos;
        private readonly int max;
        private readonly string str;
        private string delims;
        private readonly bool retDelims;

        public StringTokenizer(string str) : this(str, " \t\n\r\f", false) { }
        public StringTokenizer(string str, string delim) : this(str, delim, false) { }
        public StringTokenizer(string str, string delim, bool returnDelims)
        {
            this.str = str ?? throw new java.lang.NullPointerException();
            max = str.Length; delims = delim; retDelims = returnDelims;
        }

        /// <summary>
        /// With null delimiters this stub makes all of the remaining text one token, unlike Java,
        /// where later calls throw NullPointerException.
        /// </summary>
        private bool isDelim(char c) => delims != null && delims.IndexOf(c) >= 0;

        private int skipDelims(int p)
        {
            if (!retDelims) while (p < max && isDelim(str[p])) p++;
            return p;
        }

        private int scanToken(int p)
        {
            int start = p;
            while (p < max && !isDelim(str[p])) p++;
            if (retDelims && start == p && p < max) p++;
            return p;
        }

        public virtual bool hasMoreTokens() => skipDelims(pos) < max;

        public virtual string nextToken()
        {
            pos = skipDelims(pos);
            if (pos >= max) throw new NoSuchElementException();
            int start = pos;
            pos = scanToken(pos);
            return str.Substring(start, pos - start);
        }

        public virtual string nextToken(string delim) { delims = delim; return nextToken(); }
        public virtual bool hasMoreElements() => hasMoreTokens();
        public virtual object nextElement() => nextToken();

        public virtual int countTokens()
        {
            int n = 0, p = pos;
            while (true)
            {
                p = skipDelims(p);
                if (p >= max) break;
                p = scanToken(p);
                n++;
            }
            return n;
        }
    }
}
