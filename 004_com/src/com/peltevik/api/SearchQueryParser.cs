using System.Runtime.CompilerServices;

namespace com.peltevik.api
{
	using ArrayList = java.util.ArrayList;
	using Iterator = java.util.Iterator;
	using JavaException = com.ms.vjsharp.util.JavaException;
	using StringImpl = com.ms.vjsharp.lang.StringImpl;
	using System = java.lang.System;
	using Utilities = com.ms.vjsharp.util.Utilities;

public partial class SearchQueryParser
{

    private static bool DEBUG = false;
    public virtual void  SetDebug(bool debug)
    {
        DEBUG = debug;
    }


    public SearchQueryParser()
    {
    }


    // Evaluates an expression of T and F joined by & and |, strictly left to right (no precedence):
    // the first operand sets the result, each & or | combines it with the next operand. An operand is
    // T, F or a bracketed expression (brackets nest; an unclosed one runs to the end); - before an
    // operand negates it. An empty expression (or empty brackets) fails on its first character.
    private bool evalExpression(string text)
    {
        bool or = false;
        bool and = false;
        bool thisResult = false;
        bool mainResult = true;
        bool prohibited = false;
        bool done = false;


        if (DEBUG)
            System.@out.println("Evaluating\t=\t" + text);

        int len = text.Length;

        int j = 0;
        // the first character is read as the code always did: an empty expression has none
        // (java.lang.StringIndexOutOfBoundsException)
        StringImpl.charAt(text, j);

        for (; j < len; j++)
        {
            char c = StringImpl.charAt(text, j);
            if (DEBUG)
                System.@out.println("current char = " + c + " thisResult = " + thisResult + "; mainResult = " + mainResult + "; prohibited = " + prohibited + "; and = " + and + "; or = " + or);
            if (c == '(')
            {
                int k = j + 1;
                int depth = 1;
                java.lang.StringBuffer innerExpression = new java.lang.StringBuffer("");
                while (k < len)
                {
                    if (StringImpl.charAt(text, k) == '(')
                        depth++;
                    else if (StringImpl.charAt(text, k) == ')' && --depth == 0)
                        break;
                    innerExpression.append(StringImpl.charAt(text, k));
                    k++;
                }
                if (DEBUG)
                    System.@out.println("\n\n Inner Evaluating =" + innerExpression.ToString());
                thisResult = evalExpression(innerExpression.ToString());
                if (DEBUG)
                    System.@out.println("Inner Result  = " + thisResult + "; resetting j to " + k + " from " + j);
                j = k;
            }
            else if (c == '-')
            {
                prohibited = true;
                continue;
            }
            else if (c == '|')
            {
                or = true;
                and = false;
                continue;
            }
            else if (c == '&')
            {
                and = true;
                or = false;
                continue;
            }
            else if (c == 'T')
                thisResult = true;
            else if (c == 'F')
                thisResult = false;
            else
                continue;

            if (prohibited)
                thisResult = flipBoolean(thisResult);
            if (!done)
                mainResult = thisResult;
            else if (and)
                mainResult = (mainResult && thisResult);
            else if (or)
                mainResult = (mainResult || thisResult);
            done = true;
            or = false;
            and = false;
            prohibited = false;
        }
        return mainResult;
    }

    public static bool flipBoolean(bool b)
    {
        return (b)?false:true;
    }

    public static void  main(string[] args)
    {
        SearchQueryParser main = new SearchQueryParser();
        main.getMatch(args[0], args[1]);
        Utilities.cleanupAfterMainReturns();
    }
}
}
