/*
 * Supplies the token manager's static tables, its getNextToken loop and a hand-written scanner for
 * identifiers, numbers, quoted literals and comments. getNextToken skips leading whitespace and
 * runs the string-literal DFA, which enters jjMoveNfa_0 for the longer forms. The scanners read
 * through curChar and record the longest match in jjmatchedKind and jjmatchedPos. The stream is
 * then backed up to just past that match, and the kind's bit in jjtoToken or jjtoSpecial decides
 * whether it is returned, chained as a special token, or dropped. With no match at all, a
 * TokenMgrError reports the position.
 */
using com.ms.vjsharp.lang;

namespace com.peltevik.JSInterp
{
	// The half of the token manager the first commit lacks: the tables, getNextToken and the scanner for
	// the regular-expression tokens (identifiers, literals, comments). jjMoveNfa_0 is written by hand; it
	// keeps the contract of the generated one: curChar is the character at position curPos of the token,
	// a longer match sets jjmatchedKind/jjmatchedPos, and the result is the number of characters read.
	// NFA states entered from the string-literal DFA: 0 after "\r", 1 start, 2 after ".", 26 inside an
	// identifier (keyword prefix), 43 after "/".
	public partial class JSParserTokenManager
	{
		/// <summary>
		/// jjstrLiteralImages gives the fixed text of each kind by index, with null for kinds
		/// matched by the scanners here, such as 62, 66, 69, 70 and 71.
		/// </summary>
		static JSParserTokenManager()
		{
			jjbitVec0 = new long[] { -2L, -1L, -1L, -1L };
			jjbitVec2 = new long[] { 0L, 0L, -1L, -1L };
			jjbitVec3 = new long[] { 0x1ff00000fffffffeL, unchecked((long)0xffffffffffffc000UL), 0xffffffffL, 0x600000000000000L };
			jjbitVec4 = new long[] { 0L, 0L, 0L, unchecked((long)0xff7fffffff7fffffUL) };
			jjbitVec5 = new long[] { 0L, -1L, -1L, -1L };
			jjbitVec6 = new long[] { -1L, -1L, 0xffffL, 0L };
			jjbitVec7 = new long[] { -1L, -1L, 0L, 0L };
			jjbitVec8 = new long[] { 0x3fffffffffffL, 0L, 0L, 0L };
			jjnextStates = new int[0];
			jjstrLiteralImages = new string[] {
				"", null, null, null, null, null, null, null,
				"abstract", "boolean", "break", "byte", "case", "catch", "char", "class",
				"const", "continue", "default", "do", "double", "else", "extends", "false",
				"final", "finally", "float", "for", "function", "goto", "if", "implements",
				"import", "instanceof", "int", "interface", "long", "native", "new", "null",
				"package", "pragma", "private", "protected", "public", "return", "short", "static",
				"super", "switch", "synchronized", "this", "throw", "throws", "transient", "true",
				"try", "typeof", "var", "void", "volatile", "while", null, null,
				null, null, null, null, null, null, null, null,
				null, null, "(", ")", "{", "}", "[", "]",
				";", ",", ".", "=", ">", "<", "!", "~",
				"?", ":", "==", "<=", ">=", "!=", "||", "&&",
				"++", "--", "+", "-", "*", "/", "&", "|",
				"^", "%", "<<", ">>", ">>>", "+=", "-=", "*=",
				"/=", "&=", "|=", "^=", "%=", "<<=", ">>=", ">>>=" };
			lexStateNames = new string[] { "DEFAULT" };
			jjtoToken = new long[] { 0x7fffffffffffff01L, 0xfffffffffffce4L };
			jjtoSkip = new long[] { 0xfeL, 0L };
			jjtoSpecial = new long[] { 0xc0L, 0L };
			jjrounds = new int[62];
			jjstateSet = new int[124];
		}

		/// <summary>
		/// Reads the next character and counts it in pos. At end of input it returns false and
		/// leaves both curChar and pos unchanged, which each caller treats as the end of the token.
		/// </summary>
		private static bool jjNext(ref int pos)
		{
			try
			{
				curChar = input_stream.readChar();
			}
			catch (java.io.IOException)
			{
				return false;
			}
			pos++;
			return true;
		}

		/// <summary>
		/// Each scanner calls this after every accepted character, so the last call marks the
		/// longest match.
		/// </summary>
		private static void jjMatch(int kind, int pos)
		{
			jjmatchedKind = kind;
			jjmatchedPos = pos;
		}

		/// <summary>
		/// ASCII letters, $ and _ are tested directly. Other characters are checked through
		/// jjCanMove_1 with indices taken from the character's high and low bytes.
		/// </summary>
		private static bool jjIsLetter(char c)
		{
			if (c < 128)
			{
				return c == '$' || c == '_' || (c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z');
			}
			int hi = c >> 8;
			return jjCanMove_1(hi, hi >> 6, (c & 0xff) >> 6, 1L << (hi & 63), 1L << (c & 63));
		}

		private static bool jjIsDigit(char c)
		{
			return c >= '0' && c <= '9';
		}

		/// <summary>
		/// Every path returns pos + 1, the number of characters read. getNextToken compares this
		/// with jjmatchedPos + 1 to push back characters read past the match.
		/// </summary>
		private static int jjMoveNfa_0(int startState, int curPos)
		{
			int pos = curPos;
			switch (startState)
			{
			case 1:
				if (jjIsLetter(curChar))
				{
					return jjScanIdent(pos);
				}
				if (jjIsDigit(curChar))
				{
					return jjScanNumber(pos);
				}
				if (curChar == '"' || curChar == '\'')
				{
					return jjScanQuoted(pos, curChar);
				}
				// A start character that no scanner accepts records nothing, which leaves any DFA
				// match in place or ends in a lexical error.
				return pos + 1;
			case 2:
				// After a lone dot, a digit starts a fraction such as .5; otherwise the DFA's
				// match of the dot stands.
				return jjIsDigit(curChar) ? jjScanFraction(pos) : pos + 1;
			case 26:
				// Continuing from a keyword prefix lets it grow into an identifier, so forx scans
				// as one identifier.
				return jjScanIdent(pos);
			case 43:
				// A // comment (kind 6) extends through its line break and takes \r\n as one
				// ending. At end of input it ends with the last character read.
				if (curChar == '/')
				{
					jjMatch(6, pos);
					while (jjNext(ref pos) && curChar != '\n' && curChar != '\r')
					{
						jjMatch(6, pos);
					}
					if (curChar == '\n' || curChar == '\r')
					{
						jjMatch(6, pos);
						if (curChar == '\r' && jjNext(ref pos) && curChar == '\n')
						{
							jjMatch(6, pos);
						}
					}
					return pos + 1;
				}
				if (curChar == '*')
				{
					char prev = '\0';
					while (jjNext(ref pos))
					{
						if (curChar == '/' && prev == '*' && pos > curPos + 1)
						{
							jjMatch(7, pos);
							break;
						}
						prev = curChar;
					}
				}
				return pos + 1;
			default:
				return pos + 1;
			}
		}

		/// <summary>
		/// Kind 71 is marked after each letter or digit, so the match ends on the last one and the
		/// next character is pushed back.
		/// </summary>
		private static int jjScanIdent(int pos)
		{
			while (jjIsLetter(curChar) || jjIsDigit(curChar))
			{
				jjMatch(71, pos);
				if (!jjNext(ref pos))
				{
					break;
				}
			}
			return pos + 1;
		}

		private static int jjScanNumber(int pos)
		{
			// After 0x, hex digits extend the match. 0x with no digits leaves the match at the 0
			// alone, and the x is pushed back.
			if (curChar == '0')
			{
				jjMatch(62, pos);
				if (!jjNext(ref pos))
				{
					return pos + 1;
				}
				if (curChar == 'x' || curChar == 'X')
				{
					while (jjNext(ref pos) && (jjIsDigit(curChar) || (curChar >= 'a' && curChar <= 'f') || (curChar >= 'A' && curChar <= 'F')))
					{
						jjMatch(62, pos);
					}
					// An L suffix is taken only when the character just before it was a matched
					// hex digit.
					if (jjmatchedPos == pos - 1 && jjmatchedPos > 1 && (curChar == 'l' || curChar == 'L'))
					{
						jjMatch(62, pos);
					}
					return pos + 1;
				}
			}
			// Decimal numbers and octal-looking ones such as 017 share this loop, so octal digits
			// are checked only later, by the parser.
			while (jjIsDigit(curChar))
			{
				jjMatch(62, pos);
				if (!jjNext(ref pos))
				{
					return pos + 1;
				}
			}
			switch (curChar)
			{
			case 'l':
			case 'L':
				jjMatch(62, pos);
				return pos + 1;
			// A dot after digits already makes a floating literal, so 1. is kind 66 before any
			// fraction digits are read.
			case '.':
				jjMatch(66, pos);
				if (!jjNext(ref pos))
				{
					return pos + 1;
				}
				return jjScanFraction(pos);
			default:
				// Without a dot or an L suffix, an exponent or f/d suffix may still make the
				// number floating, as in 1e5.
				return jjScanExponent(pos);
			}
		}

		// digits after the '.', then an optional exponent and type suffix
		private static int jjScanFraction(int pos)
		{
			while (jjIsDigit(curChar))
			{
				jjMatch(66, pos);
				if (!jjNext(ref pos))
				{
					return pos + 1;
				}
			}
			return jjScanExponent(pos);
		}

		private static int jjScanExponent(int pos)
		{
			// An exponent needs at least one digit. For 1e or 1e+ the match stays before the e,
			// and the extra characters are pushed back.
			if (curChar == 'e' || curChar == 'E')
			{
				if (!jjNext(ref pos))
				{
					return pos + 1;
				}
				if ((curChar == '+' || curChar == '-') && !jjNext(ref pos))
				{
					return pos + 1;
				}
				if (!jjIsDigit(curChar))
				{
					return pos + 1;
				}
				while (jjIsDigit(curChar))
				{
					jjMatch(66, pos);
					if (!jjNext(ref pos))
					{
						return pos + 1;
					}
				}
			}
			// An f or d suffix extends the match as kind 66, so 1f is floating.
			if (curChar == 'f' || curChar == 'F' || curChar == 'd' || curChar == 'D')
			{
				jjMatch(66, pos);
			}
			return pos + 1;
		}

		// "..." (STRING_LITERAL) or '.' (CHARACTER_LITERAL, one character or one escape), no line breaks
		private static int jjScanQuoted(int pos, char quote)
		{
			int start = pos;
			while (jjNext(ref pos))
			{
				// A line break ends the scan without a match for the literal.
				if (curChar == '\n' || curChar == '\r')
				{
					break;
				}
				if (curChar == quote)
				{
					// A character literal must enclose at least one character, so '' is not
					// matched, while "" is an empty string.
					if (quote == '"' || pos > start + 1)
					{
						jjMatch(quote == '"' ? 70 : 69, pos);
					}
					break;
				}
				// A backslash skips the next character, so an escaped quote does not end the
				// literal. The parser decodes the escape later.
				if (curChar == '\\' && !jjNext(ref pos))
				{
					break;
				}
			}
			return pos + 1;
		}

		public static Token getNextToken()
		{
			// specialToken chains the special tokens seen since the last returned token; the token
			// returned next points to the last of them.
			Token specialToken = null;
			int curPos = 0;
			while (true)
			{
				try
				{
					// End of input at a token start returns a token of kind 0.
					curChar = input_stream.BeginToken();
				}
				catch (java.io.IOException)
				{
					jjmatchedKind = 0;
					Token eof = jjFillToken();
					eof.specialToken = specialToken;
					return eof;
				}
				try
				{
					input_stream.backup(0);
					// Characters in the skip mask are dropped one by one, each starting a fresh
					// token. End of input here restarts the outer loop, which then returns the
					// kind 0 token.
					while (curChar <= ' ' && (0x100001600L & (1L << curChar)) != 0L)
					{
						curChar = input_stream.BeginToken();
					}
				}
				catch (java.io.IOException)
				{
					continue;
				}
				jjmatchedKind = int.MaxValue;
				jjmatchedPos = 0;
				curPos = jjMoveStringLiteralDfa0_0();
				if (jjmatchedKind != int.MaxValue)
				{
					// Characters read past the longest match are pushed back. If 5 characters were
					// read and jjmatchedPos is 2, backup(2) returns two of them.
					if (jjmatchedPos + 1 < curPos)
					{
						input_stream.backup(curPos - jjmatchedPos - 1);
					}
					// kind >> 6 selects the word and kind & 63 the bit, so kind 71 tests bit 7 of
					// jjtoToken[1].
					if ((jjtoToken[jjmatchedKind >> 6] & (1L << (jjmatchedKind & 63))) != 0L)
					{
						Token t = jjFillToken();
						t.specialToken = specialToken;
						return t;
					}
					if ((jjtoSpecial[jjmatchedKind >> 6] & (1L << (jjmatchedKind & 63))) != 0L)
					{
						Token t = jjFillToken();
						if (specialToken != null)
						{
							t.specialToken = specialToken;
							specialToken.next = t;
						}
						specialToken = t;
					}
					// Kinds that are neither returned nor special are dropped, and scanning
					// resumes.
					continue;
				}
				// With no match, the error reports the position and the text read so far. Reading
				// one more character detects whether end of input was reached.
				int error_line = input_stream.getEndLine();
				int error_column = input_stream.getEndColumn();
				string error_after = null;
				bool EOFSeen = false;
				try
				{
					input_stream.readChar();
					input_stream.backup(1);
				}
				catch (java.io.IOException)
				{
					EOFSeen = true;
					error_after = curPos <= 1 ? "" : input_stream.GetImage();
					if (curChar == '\n' || curChar == '\r')
					{
						error_line++;
						error_column = 0;
					}
					else
					{
						error_column++;
					}
				}
				if (!EOFSeen)
				{
					input_stream.backup(1);
					error_after = curPos <= 1 ? "" : input_stream.GetImage();
				}
				throw new TokenMgrError(EOFSeen, curLexState, error_line, error_column, error_after, curChar, TokenMgrError.LEXICAL_ERROR);
			}
		}
	}
}
