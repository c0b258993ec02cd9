using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
namespace com.peltevik.JSInterp {
	/// <summary>
	/// This exception is thrown when parse errors are encountered.
	/// </summary>
	public class ParseException:java.lang.Exception
	{
		/// <summary>
		/// Every constructor calls this, so eol is set whichever one is used. It falls back to "\n"
		/// when the line.separator property is unset.
		/// </summary>
		private void  InitBlock()
		{
			eol = java.lang.System.getProperty("line.separator", "\n");
		}

		/// <summary>
		/// This variable determines which constructor was used to create
		/// this object and thereby affects the semantics of the
		/// "getMessage" method (see below).
		/// </summary>
		[JavaFlags(0x04)]
		public bool specialConstructor;
		
		/// <summary>
		/// This is the only constructor that sets specialConstructor, so getMessage builds its text
		/// from the fields set here. The base message stays empty.
		/// </summary>
		public ParseException(Token currentTokenVal, int[][] expectedTokenSequencesVal, System.String[] tokenImageVal):base("")
		{
			InitBlock();
			specialConstructor = true;
			currentToken = currentTokenVal;
			expectedTokenSequences = expectedTokenSequencesVal;
			tokenImage = tokenImageVal;
		}
		
		public ParseException()
		{
			InitBlock();
			specialConstructor = false;
		}
		
		public ParseException(System.String message):base(message)
		{
      InitBlock();
			specialConstructor = false;
		}
		
		/// <summary>
		/// This is the last token that has been consumed successfully.  If
		/// this object has been created due to a parse error, the token
		/// followng this token will (therefore) be the first error token.
		/// </summary>
		public Token currentToken;
		
		/// <summary>
		/// Each entry in this array is an array of integers.  Each array
		/// of integers represents a sequence of tokens (by their ordinal
		/// values) that is expected at this point of the parse.
		/// </summary>
		public int[][] expectedTokenSequences;
		
		/// <summary>
		/// This is a reference to the "tokenImage" array of the generated
		/// parser within which the parse error occurred.
		/// </summary>
		public System.String[] tokenImage;
		
		/// <summary>
		/// This method has the standard behavior when this object has been
		/// created using the standard constructors.  Otherwise, it uses
		/// "currentToken" and "expectedTokenSequences" to generate a parse
		/// error message and returns it.
		/// </summary>
    public override System.String getMessage()
		{
			// The other constructors leave currentToken and the token arrays null, so only the
			// base message can be used.
			if (!specialConstructor)
			{
				return base.getMessage();
			}
			System.String expected = "";
			int maxSize = 0;
			int i;
			// maxSize is the length of the longest expected sequence, and it caps how many tokens
			// are echoed. For example, sequences of lengths 1 and 3 let up to 3 tokens be shown.
			for (i = 0; i < expectedTokenSequences.Length; i++)
			{
				if (maxSize < expectedTokenSequences[i].Length)
				{
					maxSize = expectedTokenSequences[i].Length;
				}
			}
			System.String message = "Encountered \"";
			// Starts at the first token after the last one consumed. This relies on
			// currentToken.next being set.
			Token tok = currentToken.next;
			for (int i2 = 0; i2 < maxSize; i2++)
			{
				if (i2 != 0)
					message = new java.lang.StringBuffer().append(message).append(" ").ToString();
				// A token of kind 0 is printed as tokenImage[0] and ends the echo, so tok.next is
				// not followed past it.
				if (tok.kind == 0)
				{
					message = new java.lang.StringBuffer().append(message).append(tokenImage[0]).ToString();
					break;
				}
				message = new java.lang.StringBuffer().append(message).append(add_escapes(tok.image)).ToString();
				tok = tok.next;
			}
			// The line and column reported are those of the first token after currentToken.
			message = new java.lang.StringBuffer().append(message).append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append("\" at line ").append(currentToken.next.beginLine).ToString()).append(", column ").ToString()).append(currentToken.next.beginColumn).ToString()).append(".").ToString();
			return message;
		}
		
		/// <summary>
		/// The end of line string for this machine.
		/// </summary>
		[JavaFlags(0x04)]
		public System.String eol;
		
		/// <summary>
		/// Used to convert raw characters to their escaped version
		/// when these raw version cannot be used as part of an ASCII
		/// string literal.
		/// </summary>
		[JavaFlags(0x04)]
    public virtual System.String add_escapes(System.String str)
		{
			java.lang.StringBuffer retval = new java.lang.StringBuffer();
			for (int i = 0; i < com.ms.vjsharp.lang.StringImpl.length(str); i++)
			{
				switch (com.ms.vjsharp.lang.StringImpl.charAt(str, i))
				{
					
					case '\0'  :  continue;
					
					case '\b': retval.append("\\b"); continue;
									
					case (System.Char) ('\t')  :  retval.append("\\t"); continue;
					
					case (System.Char) ('\n')  :  retval.append("\\n"); continue;
					
					case (System.Char) ('\f')  :  retval.append("\\f"); continue;
					
					case (System.Char) ('\r')  :  retval.append("\\r"); continue;
					
					case (System.Char) ('\"')  :  retval.append("\\\""); continue;
					
					case (System.Char) ('\'')  :  retval.append("\\\'"); continue;
					
					case (System.Char) ('\\')  :  retval.append("\\\\"); continue;
					
					default: 
						System.Char ch;
						if ((ch = com.ms.vjsharp.lang.StringImpl.charAt(str, i)) < 0x20 || ch > 0x7e)
						{
							System.String s = new java.lang.StringBuffer().append("0000").append(java.lang.Integer.toString(ch, 16)).ToString();
							retval.append(new java.lang.StringBuffer().append("\\u").append(com.ms.vjsharp.lang.StringImpl.substring(s, com.ms.vjsharp.lang.StringImpl.length(s) - 4, com.ms.vjsharp.lang.StringImpl.length(s))).ToString());
						}
						else
						{
							retval.append(ch);
						}
						continue;
					
				}
			}
			return retval.ToString();
		}
	}
}
