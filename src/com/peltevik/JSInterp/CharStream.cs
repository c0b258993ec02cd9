namespace com.peltevik.JSInterp
{
	// The character stream the token manager reads (JavaCC USER_CHAR_STREAM); see ReaderCharStream.
	public interface CharStream
	{
		char readChar();
		[System.Obsolete]
		int getColumn();
		[System.Obsolete]
		int getLine();
		int getEndColumn();
		int getEndLine();
		int getBeginColumn();
		int getBeginLine();
		/// <summary>
		/// backup(n) puts back the last n characters read, to be read again.
		/// </summary>
		void backup(int amount);
		char BeginToken();
		string GetImage();
		char[] GetSuffix(int len);
		void Done();
	}
}
