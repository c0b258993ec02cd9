/*
 * Grows the reader's character buffer and its parallel line and column arrays by 2048 slots. It
 * moves the current token to index 0 so that the token's characters stay contiguous.
 */
namespace com.peltevik.JSInterp
{
	public partial class ReaderCharStream
	{
		// Grows the buffers by 2048 characters, keeping the current token at the start.
		private void ExpandBuff(bool wrapAround)
		{
			char[] newbuffer = new char[bufsize + 2048];
			int[] newbufline = new int[bufsize + 2048];
			int[] newbufcolumn = new int[bufsize + 2048];
			// Example: bufsize 4096, tokenBegin 4000 and bufpos 100 after a wrap. The 96 tail
			// characters are copied first, then the 100 front ones, so bufpos becomes 196.
			int head = bufsize - tokenBegin;
			java.lang.System.arraycopy(buffer, tokenBegin, newbuffer, 0, head);
			java.lang.System.arraycopy(bufline, tokenBegin, newbufline, 0, head);
			java.lang.System.arraycopy(bufcolumn, tokenBegin, newbufcolumn, 0, head);
			if (wrapAround)
			{
				java.lang.System.arraycopy(buffer, 0, newbuffer, head, bufpos);
				java.lang.System.arraycopy(bufline, 0, newbufline, head, bufpos);
				java.lang.System.arraycopy(bufcolumn, 0, newbufcolumn, head, bufpos);
				maxNextCharInd = (bufpos += head);
			}
			else
			{
				maxNextCharInd = (bufpos -= tokenBegin);
			}
			buffer = newbuffer;
			bufline = newbufline;
			bufcolumn = newbufcolumn;
			bufsize += 2048;
			available = bufsize;
			tokenBegin = 0;
		}
	}
}
