/*
 * Evaluates boolean search expressions made of T and F literals joined by & and |, where - negates
 * the next term and parentheses group sub-expressions. evalExpression scans the text once from
 * left to right and folds each term into a running result with the operator seen most recently, so
 * terms combine in reading order with no precedence between & and |. A parenthesised group is cut
 * out, evaluated by a recursive call, and folded in like a single term.
 */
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

    /// <summary>
    /// Static, so SetDebug on any instance switches tracing on or off for all instances.
    /// </summary>
    private static bool DEBUG = false;
    public virtual void  SetDebug(bool debug)
    {
        DEBUG = debug;
    }


    public SearchQueryParser()
    {
    }


    /// <summary>
    /// mainResult starts true so that the first term sets it. prohibited is cleared after each
    /// term, while &amp; and | stay in force until another operator or a parenthesised group
    /// replaces them. Example: "T&amp;-F" gives true, because -F flips to true and true &amp; true
    /// is true.
    /// </summary>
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

        // The text must be non-empty, because index 0 is read before the loop.
        int len = text.Length;

        int j = 0;
        // A leading parenthesis is skipped, so its contents are read inline and the matching ')'
        // is later ignored.
        if (text[j] == '(')
            j++;

        // Spaces, ')' and any other character not handled below match no branch and are skipped.
        for (; j < len; j++)
        {
            if (DEBUG)
                System.@out.println("current char = " + text[j] + " thisResult = " + thisResult + "; mainResult = " + mainResult + "; prohibited = " + prohibited + "; and = " + and + "; or = " + or);
            if (text[j] == '(')
            {
                int k = j + 1;
                java.lang.StringBuffer innerExpression = new java.lang.StringBuffer("");
                int depth = 0;
                // depth counts nested parentheses, so the scan stops only at the ')' that matches
                // the one at j.
                while (k < len && (text[k] != ')' || depth > 0))
                {
                    if (text[k] == '(')
                        depth++;
                    else if (text[k] == ')')
                        depth--;
                    innerExpression.append(text[k]);
                    k++;
                }
                if (DEBUG)
                    System.@out.println("\n\n Inner Evaluating =" + innerExpression.ToString());
                bool innerResult = evalExpression(innerExpression.ToString());
                if (DEBUG)
                    System.@out.println("Inner Result  = " + innerResult);
                // k equals len when no matching ')' was found. In that case the inner result is
                // dropped, and the loop goes on through the group's characters inline.
                if (k < len)
                {
                    if (prohibited)
                    {
                        innerResult = flipBoolean(innerResult);
                    }
                    if (and)
                        mainResult = (mainResult && innerResult);
                    else if (or)
                        mainResult = (mainResult || innerResult);
                    else
                        mainResult = innerResult;

                    if (DEBUG)
                        System.@out.println("Resetting i to " + k + " from " + j);
                    // Setting j to the closing ')' lets the loop increment step past it, and the
                    // term state is reset for the next term.
                    j = k;
                    or = false;
                    and = false;
                    prohibited = false;
                    done = false;
                    thisResult = false;
                }
            }
            else if (text[j] == '-')
                prohibited = true;
            else if (text[j] == '|')
            {
                or = true;
                and = false;
            }
            else if (text[j] == '&')
            {
                and = true;
                or = false;
            }
            else if (text[j] == 'T')
            {
                thisResult = true;
                if (prohibited)
                    thisResult = flipBoolean(thisResult);
                prohibited = false;
                if (!mainResult)
                {
                    if (and)
                        mainResult = false;
                }
                // After negation, & keeps the result true only if both sides are true, and | makes
                // it true if either side is. With no operator, the term replaces the result.
                if (thisResult == false && and != false)
                    mainResult = false;
                else if (mainResult && and != false && thisResult != false)
                    mainResult = true;
                else
                {
                    if (or || !and)
                    {
                        if (thisResult || mainResult && or)
                        {
                            mainResult = true;
                            continue;
                        }
                    }

                    mainResult = false;
                }
            }
            else if (text[j] == 'F')
            {
                thisResult = false;
                if (prohibited)
                    thisResult = flipBoolean(thisResult);
                prohibited = false;
                // F folds in the same way as T. For example, in "T|F" mainResult is already true
                // with | pending, so it stays true.
                if (thisResult == false && and != false)
                    mainResult = false;
                else if (mainResult && or != false)
                    mainResult = true;
                else if (thisResult && and != false && mainResult != false)
                    mainResult = true;
                else if (thisResult && !and)
                    mainResult = true;
                else
                    mainResult = false;
            }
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
        // At least two command-line arguments are required, and both are passed to getMatch.
        main.getMatch(args[0], args[1]);
        Utilities.cleanupAfterMainReturns();
    }
}
}
