/*
 * Builds the message of a lexical error raised while tokenising a script. The seven-argument
 * constructor formats the line, the column, the offending character (or <EOF>) and the text read
 * before it. It escapes both so control and non-ASCII characters print as escape sequences, then
 * passes the message and reason code to the two-argument constructor.
 */
using com.ms.vjsharp.lang;

namespace com.peltevik.JSInterp
{
	// Lexical error of the token manager (JavaCC form).
	public class TokenMgrError : java.lang.Error
	{
		public const int LEXICAL_ERROR = 0;

		public int errorCode;

		protected static string addEscapes(string str)
		{
			java.lang.StringBuffer retval = new java.lang.StringBuffer();
			for (int i = 0; i < StringImpl.length(str); i++)
			{
				char ch = StringImpl.charAt(str, i);
				switch (ch)
				{
				// NUL characters are dropped from the output entirely rather than escaped.
				case '\0': continue;
				case '\b': retval.append("\\b"); continue;
				case '\t': retval.append("\\t"); continue;
				case '\n': retval.append("\\n"); continue;
				case '\f': retval.append("\\f"); continue;
				case '\r': retval.append("\\r"); continue;
				case '"': retval.append("\\\""); continue;
				case '\'': retval.append("\\'"); continue;
				case '\\': retval.append("\\\\"); continue;
				}
				if (ch < 0x20 || ch > 0x7e)
				{
					string s = "0000" + java.lang.Integer.toString(ch, 16);
					retval.append("\\u" + StringImpl.substring(s, StringImpl.length(s) - 4, StringImpl.length(s)));
				}
				else
				{
					retval.append(ch);
				}
			}
			return retval.ToString();
		}

		protected static string LexicalError(bool EOFSeen, int lexState, int errorLine, int errorColumn, string errorAfter, char curChar)
		{
			return "Lexical error at line " + errorLine + ", column " + errorColumn + ".  Encountered: "
				+ (EOFSeen ? "<EOF> " : "\"" + addEscapes(curChar.ToString()) + "\"" + " (" + (int)curChar + "), ")
				+ "after : \"" + addEscapes(errorAfter) + "\"";
		}

		public TokenMgrError(string message, int reason) : base(message)
		{
			errorCode = reason;
		}

		public TokenMgrError(bool EOFSeen, int lexState, int errorLine, int errorColumn, string errorAfter, char curChar, int reason)
			: this(LexicalError(EOFSeen, lexState, errorLine, errorColumn, errorAfter, curChar), reason)
		{
		}
	}
}
