// Stands in for gnu.regexp (RE, REMatch, REException): the few members the project uses,
// handing the matching on to System.Text.RegularExpressions (Perl-like syntax, as gnu.regexp's default).
namespace gnu.regexp
{
    public class RE
    {
        private readonly System.Text.RegularExpressions.Regex regex;

        public RE(object pattern)
        {
            try
            {
                regex = new System.Text.RegularExpressions.Regex(pattern == null ? "" : pattern.ToString());
            }
            catch (System.ArgumentException e)
            {
                throw new REException(e.Message);
            }
        }

        // The first match in input, or null.
        public virtual REMatch getMatch(object input)
        {
            if (input == null)
                return null;
            System.Text.RegularExpressions.Match m = regex.Match(input.ToString());
            return m.Success ? new REMatch(m.Index, m.Value) : null;
        }
    }

    public class REMatch
    {
        private readonly int start;
        private readonly string text;

        internal REMatch(int start, string text)
        {
            this.start = start;
            this.text = text;
        }

        public virtual int getStartIndex() { return start; }
        public virtual int getEndIndex() { return start + text.Length; }
        public override string ToString() { return text; }
    }

    public class REException : java.lang.Exception
    {
        public REException(string message) : base(message) { }
    }
}
