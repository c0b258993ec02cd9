/*
 * Supplies characters from a Reader through a circular buffer and records the line and column of
 * every buffered character. A caller starts each token with BeginToken, pulls more with readChar,
 * pushes characters back with backup and takes the token text with GetImage. FillBuff reads more
 * input when the buffer runs dry, wrapping to the start or calling ExpandBuff so the current token
 * starting at tokenBegin is not overwritten. End of input surfaces as an IOException.
 */
using System;


namespace com.peltevik.JSInterp
{
	
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/peltevik/JSInterp/CharStream;")]
	public partial class ReaderCharStream:CharStream
	{
		private int bufpos;
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public int bufsize;
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public int available;
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public int tokenBegin;
		
		private int[] bufline;
		
		private int[] bufcolumn;
		
		private int column;
		
		private int line;
		
		private bool prevCharIsCR;
		
		private bool prevCharIsLF;
		
		private java.io.Reader inputStream;
		
		private char[] buffer;
		
		private int maxNextCharInd;
		
		private int inBuf;
		
		[com.ms.vjsharp.cor.JavaFlags(18)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		private void  FillBuff()
		{
			// Picks how far the next read may fill: with bufsize 4096, tokenBegin 3000 and the
			// buffer full, 3000 exceeds 2048, so writing wraps to 0 and stops at 3000, just before
			// the token.
			if (maxNextCharInd == available)
			{
				if (available == bufsize)
				{
					if (tokenBegin > 2048)
					{
						bufpos = (maxNextCharInd = 0);
						available = tokenBegin;
					}
					else if (tokenBegin < 0)
						bufpos = (maxNextCharInd = 0);
					else
						ExpandBuff(false);
				}
				else if (available > tokenBegin)
					available = bufsize;
				else if (tokenBegin - available < 2048)
					ExpandBuff(true);
				else
					available = tokenBegin;
			}
			
			int i;
			try
			{
				// Hitting end of input closes the reader and turns into an IOException, so callers
				// see the end as an exception.
				if ((i = inputStream.read(buffer, maxNextCharInd, available - maxNextCharInd)) == - 1)
				{
					inputStream.close();
					throw new java.io.IOException();
				}
				else
					maxNextCharInd += i;
			}
			catch (java.io.IOException)
			{
				// Steps back over the slot that readChar advanced into; backup(0) only wraps -1 to
				// bufsize-1.
				bufpos -= 1;
				backup(0);
				if (tokenBegin == - 1)
					tokenBegin = bufpos;
				throw;
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(17)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public char BeginToken()
		{
			// Clearing tokenBegin first lets FillBuff treat no token as open while the first
			// character is read.
			tokenBegin = - 1;
			char c = readChar();
			tokenBegin = bufpos;
			
			return c;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(18)]
		private void  UpdateLineColumn(char c)
		{
			// Column is raised before the line checks, which is why the constructor starts it at
			// startcolumn-1.
			column++;
			
			if (prevCharIsLF)
			{
				prevCharIsLF = false;
				line += (column = 1);
			}
			else if (prevCharIsCR)
			{
				prevCharIsCR = false;
				if (c == '\n')
				{
					prevCharIsLF = true;
				}
				else
					line += (column = 1);
			}
			
			switch (c)
			{
				
				case '\r': 
					prevCharIsCR = true;
					break;
				
				case '\n': 
					prevCharIsLF = true;
					break;
				
				case '\t': 
					// Moves to the next tab stop: if the previous character sat at column 3, the
					// tab is recorded at 8 and the next character lands on 9.
					column--;
					column += (8 - (column & 7));
					break;
				}
			
			// Positions are stored per buffer slot so that after backup the replayed characters
			// still report where they came from.
			bufline[bufpos] = line;
			bufcolumn[bufpos] = column;
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		[com.ms.vjsharp.cor.JavaFlags(17)]
		public char readChar()
		{
			// Pushed-back characters are replayed without updating line and column, because their
			// slots already hold them.
			if (inBuf > 0)
			{
				inBuf--;
				return buffer[(bufpos == bufsize - 1)?(bufpos = 0):(bufpos += 1)];
			}
			
			if (++bufpos >= maxNextCharInd)
				FillBuff();
			
			char c = buffer[bufpos];
			
			UpdateLineColumn(c);
			return (char) c;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(17)]
		[System.Obsolete()]
		public int getColumn()
		{
			return bufcolumn[bufpos];
		}
		
		[com.ms.vjsharp.cor.JavaFlags(17)]
		[System.Obsolete()]
		public int getLine()
		{
			return bufline[bufpos];
		}
		
		[com.ms.vjsharp.cor.JavaFlags(17)]
		public int getEndColumn()
		{
			return bufcolumn[bufpos];
		}
		
		[com.ms.vjsharp.cor.JavaFlags(17)]
		public int getEndLine()
		{
			return bufline[bufpos];
		}
		
		[com.ms.vjsharp.cor.JavaFlags(17)]
		public int getBeginColumn()
		{
			return bufcolumn[tokenBegin];
		}
		
		[com.ms.vjsharp.cor.JavaFlags(17)]
		public int getBeginLine()
		{
			return bufline[tokenBegin];
		}
		
		[com.ms.vjsharp.cor.JavaFlags(17)]
		public void  backup(int amount)
		{
			
			inBuf += amount;
			if ((bufpos -= amount) < 0)
				bufpos += bufsize;
		}
		
		public ReaderCharStream(java.io.Reader dstream, int startline, int startcolumn, int buffersize):base()
		{
			bufpos = - 1;
			column = 0;
			line = 1;
			prevCharIsCR = false;
			prevCharIsLF = false;
			maxNextCharInd = 0;
			inBuf = 0;
			
			inputStream = dstream;
			line = startline;
			column = startcolumn - 1;
			
			// available starts at bufsize, so the first reads may fill the whole buffer.
			available = (bufsize = buffersize);
			buffer = new char[buffersize];
			bufline = new int[buffersize];
			bufcolumn = new int[buffersize];
		}
		
		public ReaderCharStream(java.io.Reader dstream):this(dstream, 1, 1, 4096)
		{
		}
		
		[com.ms.vjsharp.cor.JavaFlags(17)]
		public System.String GetImage()
		{
			// A token that wraps past the buffer end is joined from two parts: with bufsize 4096,
			// tokenBegin 4094 and bufpos 1, this gives slots 4094-4095 followed by 0-1.
			if (bufpos >= tokenBegin)
				return new System.String(buffer, tokenBegin, bufpos - tokenBegin + 1);
			else
				return new System.String(buffer, tokenBegin, bufsize - tokenBegin) + new System.String(buffer, 0, bufpos + 1);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(17)]
		public char[] GetSuffix(int len)
		{
			// Returns the last len characters ending at bufpos and wraps the same way as GetImage;
			// len must not exceed bufsize.
			char[] ret = new char[len];
			
			if ((bufpos + 1) >= len)
				java.lang.System.arraycopy(buffer, bufpos - len + 1, ret, 0, len);
			else
			{
				java.lang.System.arraycopy(buffer, bufsize - (len - bufpos - 1), ret, 0, len - bufpos - 1);
				java.lang.System.arraycopy(buffer, 0, ret, len - bufpos - 1, bufpos + 1);
			}
			
			return ret;
		}
		
		/// <summary>
		/// After this the buffers are gone and the stream cannot be read again.
		/// </summary>
		public virtual void  Done()
		{
			buffer = null;
			bufline = null;
			bufcolumn = null;
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227076)]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public  override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
