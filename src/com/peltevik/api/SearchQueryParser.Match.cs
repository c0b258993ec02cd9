namespace com.peltevik.api
{
	using StringImpl = com.ms.vjsharp.lang.StringImpl;

public partial class SearchQueryParser
{
    // Whether text satisfies query. Each term (a run of characters up to a space or one of & | ( ))
    // becomes T or F as the text contains it (ignoring case); the operators & | - ( ) stay, the words
    // AND and OR (any case, as SplitWithBoolean joins words) are & and |, a - that starts a term negates
    // it, and terms or groups side by side (as ReplaceSpecialChars leaves them) are joined with &.
    // The resulting expression is evaluated by evalExpression.
    public virtual bool getMatch(string query, string text)
    {
        // Example: query "cat -dog" against the text "A cat" builds "T&-F".
        string lowerText = StringImpl.toLowerCase(text);
        java.lang.StringBuffer expr = new java.lang.StringBuffer();
        bool operand = false;
        int len = StringImpl.length(query);
        for (int i = 0; i < len; )
        {
            char c = StringImpl.charAt(query, i);
            if (c == ' ' || c == '\t' || c == '\r' || c == '\n')
            {
                i++;
                continue;
            }
            if (c == '&' || c == '|' || c == ')')
            {
                expr.append(c);
                // After a ) the next term, - or ( gets an implied &. After & or | it does not.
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
            // A - inside a run stays part of the term, so "a-b" is one term. Only a leading -
            // negates.
            while (i < len && " \t\r\n&|()".IndexOf(StringImpl.charAt(query, i)) < 0)
                i++;
            string term = StringImpl.substring(query, start, i);
            if (StringImpl.equalsIgnoreCase(term, "AND") || StringImpl.equalsIgnoreCase(term, "OR"))
            {
                expr.append(StringImpl.equalsIgnoreCase(term, "AND") ? '&' : '|');
                operand = false;
                // No i++ here: the scan above already stopped on the next delimiter.
                continue;
            }
            if (operand)
                expr.append('&');
            expr.append(StringImpl.indexOf(lowerText, StringImpl.toLowerCase(term)) != -1 ? 'T' : 'F');
            operand = true;
        }
        if (DEBUG)
            java.lang.System.@out.println("Query " + query + " -> " + expr.ToString());
        return evalExpression(expr.ToString());
    }
}
}
