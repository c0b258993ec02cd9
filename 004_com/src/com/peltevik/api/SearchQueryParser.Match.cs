namespace com.peltevik.api
{
	using StringImpl = com.ms.vjsharp.lang.StringImpl;

public partial class SearchQueryParser
{
    // Whether text satisfies query: each term (a word, or a "quoted phrase") becomes T or F as the text
    // contains it (ignoring case), the operators & | - ( ) stay, terms side by side are joined with &;
    // the resulting expression is evaluated.
    public virtual bool getMatch(string query, string text)
    {
        if (query == null || text == null)
            return false;
        string lowerText = StringImpl.toLowerCase(text);
        java.lang.StringBuffer expr = new java.lang.StringBuffer();
        bool operand = false;
        int len = query.Length;
        for (int i = 0; i < len; )
        {
            char c = query[i];
            if (char.IsWhiteSpace(c))
            {
                i++;
                continue;
            }
            if (c == '&' || c == '|' || c == ')')
            {
                expr.append(c);
                operand = (c == ')');
                i++;
                continue;
            }
            if (c == '-' || c == '(')
            {
                if (operand)
                    expr.append('&');
                expr.append(c);
                operand = false;
                i++;
                continue;
            }
            int start = i;
            string term;
            if (c == '"')
            {
                int end = query.IndexOf('"', i + 1);
                if (end < 0)
                    end = len;
                term = query.Substring(i + 1, end - i - 1);
                i = end + 1;
            }
            else
            {
                while (i < len && !char.IsWhiteSpace(query[i]) && "&|()\"".IndexOf(query[i]) < 0)
                    i++;
                term = query.Substring(start, i - start);
            }
            if (term.Length == 0)
                continue;
            if (operand)
                expr.append('&');
            expr.append(StringImpl.indexOf(lowerText, StringImpl.toLowerCase(term)) >= 0 ? 'T' : 'F');
            operand = true;
        }
        if (expr.length() == 0)
            return false;
        if (DEBUG)
            java.lang.System.@out.println("Query " + query + " -> " + expr.ToString());
        return evalExpression(expr.ToString());
    }
}
}
