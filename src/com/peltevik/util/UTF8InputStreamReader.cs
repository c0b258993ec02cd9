/*
 * A Reader that decodes a UTF-8 InputStream through ByteToCharUTF8, reading up to 4096 bytes at a
 * time into bb. nextByte and nBytes mark the bytes of bb not yet converted, while the converter
 * keeps a split sequence between reads. read locks, checks its arguments and calls fill. fill
 * alternates convertInto with stream reads and, at end of stream, calls flushInto so a trailing
 * partial sequence is reported as malformed.
 */
namespace com.peltevik.util
{
	using System;
	using com.ms.vjsharp.cor;

	public class UTF8InputStreamReader : java.io.Reader
	{
		private int nBytes = 0;
		private int nextByte = 0;

		private ByteToCharUTF8 btc = null;

		private java.io.InputStream in_ = null;
		private const int defaultByteBufferSize = 4096;
		private sbyte[] bb = null;

		/// <summary>
		/// base(in_) makes the stream the Reader lock that read, ready and close synchronize on.
		/// </summary>
		public UTF8InputStreamReader(java.io.InputStream in_) : base(in_)
		{
			this.in_ = null;
			bb = null;

			if (in_ == null)
				throw new java.lang.NullPointerException("input stream is null");

			this.in_ = in_;
			btc = new ByteToCharUTF8();
			bb = new sbyte[defaultByteBufferSize];

			return ;
		} // UTF8InputStreamReader

		public virtual string getEncoding()
		{
			return "UTF-8";
		} // getEncoding

		[JavaThrownExceptions("1;java/io/IOException;")]
		private int convertInto(char[] cbuf, int off, int end)
		{
			int length = 0;

			if (nextByte < nBytes)
			{
				try
				{
					length = btc.convert(bb, nextByte, nBytes, cbuf, off, end);
					// A normal return consumes the whole range, with any partial bytes kept inside
					// the converter. In that case its byte index equals nBytes, and any other
					// value is treated as a converter failure.
					nextByte = nBytes;

					if (btc.nextByteIndex() != nextByte)
						throw new java.io.IOException("UTF-8 byte-to-char converter failed");
				}
				catch (ConversionBufferFullException cbfx)
				{
					// When output is full, conversion resumes later at the byte where the
					// converter stopped, and the chars it already wrote are counted.
					nextByte = btc.nextByteIndex();
					length = (btc.nextCharIndex() - off);
				}
			}

			return length;
		} // convertInto

		[JavaThrownExceptions("1;java/io/IOException;")]
		private int flushInto(char[] cbuf, int off, int end)
		{
			int length = 0;

			try
			{
				length = btc.flush(cbuf, off, end);
			}
			catch (ConversionBufferFullException cbfx)
			{
				length = (btc.nextCharIndex() - off);
			}

			return length;
		} // flushInto

		[JavaThrownExceptions("1;java/io/IOException;")]
		private int fill(char[] cbuf, int off, int end)
		{
			int length = 0;

			// Do what you can with the current byte-to-char buffer
			if (nextByte < nBytes)
				length = convertInto(cbuf, off, end);

			// Loop while more room to fill
			while ((off + length) < end)
			{
				// Once some chars are produced, the stream is read again only if it reports bytes
				// available. This returns a partial result instead of blocking.
				if (nBytes != - 1)
				{
					// Only if there's no more to read
					if (length > 0 && !inReady())
						break;

					// Fill the byte-to-char buffer
					nBytes = in_.read(bb);
				}

				// At end of stream, nBytes is reset to 0 so bb holds nothing to convert. -1 is
				// returned only when this call produced no chars.
				if (nBytes == (- 1))
				{
					// Got end-of-file
					nBytes = 0;

					length = (length + flushInto(cbuf, (off + length), end));

					// Return as many characters as possible
					if (length == 0)
					{
						return - 1;
					}
					else
					{
						break;
					}
				}

				// reset counter to start of buffer
				nextByte = 0;

				// Convert as many bytes as will fit
				length = (length + convertInto(cbuf, (off + length), end));
			}

			return length;
		} // fill
		private bool inReady()
		{
			try
			{
				// An IOException from available counts as not ready.
				return((in_.available() > 0)?true:false);
			}
			catch (java.io.IOException iox)
			{
				return false;
			}
		} // inReady
		[JavaThrownExceptions("1;java/io/IOException;")]
		private void ensureOpen()
		{
			if (in_ == null)
				throw new java.io.IOException("Stream closed");
		} // ensureOpen
		[JavaThrownExceptions("1;java/io/IOException;")]
		public override int read()
		{
			char[] cb = new char[1];

			// A single char comes back as its code unit, 0 to 65535, or as -1 at end of stream.
			if (read(cb, 0, 1) == - 1)
				return - 1;
			else
				return cb[0];
		} // read
		[JavaThrownExceptions("1;java/io/IOException;")]
		public override int read(char[] cbuf, int off, int len)
		{
			object /*ms.lang*/ lockObj = this.@lock;
			System.Threading.Monitor.Enter(lockObj);
			try
			{
				ensureOpen();

				// Keeps off and len within cbuf. The last test catches int overflow of off + len.
				if (off < (0) || off > (cbuf.Length) || len < (0) || (off + len) > (cbuf.Length) || (off + len) < (0))
					throw new java.lang.IndexOutOfBoundsException("cbuf.length=" + cbuf.Length + " off=" + off + " len=" + len);

				if (len == 0)
					return 0;

				return fill(cbuf, off, (off + len));
			}
			finally
			{
				System.Threading.Monitor.Exit(lockObj);
			}
		} // read
		[JavaThrownExceptions("1;java/io/IOException;")]
		public override bool ready()
		{
			object /*ms.lang*/ lockObj = this.@lock;
			System.Threading.Monitor.Enter(lockObj);
			try
			{
				ensureOpen();
				if (!((nextByte < nBytes) || inReady()))
					return false;

				return true;
			}
			finally
			{
				System.Threading.Monitor.Exit(lockObj);
			}
		} // ready
		[JavaThrownExceptions("1;java/io/IOException;")]
		public override void close()
		{
			object /*ms.lang*/ lockObj = this.@lock;
			System.Threading.Monitor.Enter(lockObj);
			try
			{
				// A second close does nothing. After close, ensureOpen makes read and ready throw.
				if (in_ == null)
					return ;

				in_.close();
				in_ = null;
				bb = null;

				btc = null;
			}
			finally
			{
				System.Threading.Monitor.Exit(lockObj);
			}

			return ;
		} // close
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227076)]
		public override object MemberwiseClone()
		{
			//ms not explicitly cloneable
			
			return base.MemberwiseClone();
		} //MemberwiseClone
		[JavaFlags(4227073)]
		public override string ToString()
		{
			//ms is (should be) valueType
			return com.ms.vjsharp.lang.ObjectImpl.jloToString((object) this);
		}
	} // UTF8InputStreamReader
} // com.peltevik.util
