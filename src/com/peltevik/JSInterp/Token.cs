namespace com.peltevik.JSInterp
{
	// A token of the script language (JavaCC form); kind numbers are those of JSParserConstants.
	public class Token
	{
		public int kind;
		public int beginLine;
		public int beginColumn;
		public int endLine;
		public int endColumn;
		public string image;
		/// <summary>
		/// Chain links: next is the following regular token, specialToken the special token (such
		/// as a comment) just before this one.
		/// </summary>
		public Token next;
		public Token specialToken;

		public override string ToString()
		{
			return image;
		}

		public static Token newToken(int ofKind)
		{
			return new Token();
		}
	}
}
