/*
 * Decodes UTF-8 bytes into UTF-16 chars in chunks. A multi-byte sequence cut off at the end of one
 * convert call is kept and finished in the next call, so input may be split at any byte. After
 * convert returns or throws, nextCharIndex and nextByteIndex show where output stopped and where
 * input should resume. At end of input, flush reports any sequence left unfinished.
 */
namespace com.peltevik.util
{
	using com.ms.vjsharp.cor;

	[JavaFlags(32)]
	public class ByteToCharUTF8
	{
		[JavaFlags(4)]	
		public int charOff;
		[JavaFlags(4)]	
		public int byteOff;
		[JavaFlags(4)]	
		public int badInputLength;

		int savedSize = 0;
		/// <summary>
		/// Holds the start of a sequence cut off at the end of the previous input. savedSize counts
		/// its bytes, which are at most three.
		/// </summary>
		sbyte[] savedBytes;

		public ByteToCharUTF8() : base()
		{
			savedBytes = new sbyte[5];
		} // ByteToCharUTF8

		[JavaThrownExceptions("2;com/peltevik/util/MalformedInputException;com/peltevik/util/ConversionBufferFullException;")]
		public virtual int convert(sbyte[] input, int inStart, int inEnd, char[] output, int outStart, int outEnd)
		{
			// bytes saved from an incomplete sequence at the end of the last call come first
			int saved = savedSize;
			// Saved bytes sit at the front of buf, so buf index i maps to input index inStart + i
			// - saved. The Max calls below clamp positions that fall inside the saved bytes to
			// inStart.
			sbyte[] buf = new sbyte[saved + inEnd - inStart];
			System.Array.Copy(savedBytes, 0, buf, 0, saved);
			System.Array.Copy(input, inStart, buf, saved, inEnd - inStart);
			savedSize = 0;
			charOff = outStart;
			int i = 0;
			while (i < buf.Length)
			{
				int b = buf[i] & 0xff;
				int need, cp;
				if (b < 0x80) { need = 0; cp = b; }
				else if ((b & 0xe0) == 0xc0) { need = 1; cp = b & 0x1f; }
				else if ((b & 0xf0) == 0xe0) { need = 2; cp = b & 0x0f; }
				else if ((b & 0xf8) == 0xf0) { need = 3; cp = b & 0x07; }
				else
				{
					badInputLength = 1;
					byteOff = System.Math.Max(inStart, inStart + i - saved);
					throw new MalformedInputException();
				}
				// The sequence runs past the data, so its bytes are kept for the next call and
				// convert returns normally.
				if (i + need >= buf.Length)
				{
					savedSize = buf.Length - i;
					System.Array.Copy(buf, i, savedBytes, 0, savedSize);
					break;
				}
				for (int k = 1; k <= need; k++)
				{
					int c = buf[i + k] & 0xff;
					if ((c & 0xc0) != 0x80)
					{
						badInputLength = k;
						byteOff = System.Math.Max(inStart, inStart + i - saved);
						throw new MalformedInputException();
					}
					// For E2 82 AC the lead byte gives 0x2, then (0x2<<6)|0x02 = 0x82, then
					// (0x82<<6)|0x2C = 0x20AC.
					cp = (cp << 6) | (c & 0x3f);
				}
				int n = (cp >= 0x10000) ? 2 : 1;
				if (charOff + n > outEnd)
				{
					// If the stopped sequence began in the saved bytes, those bytes stay saved,
					// because the caller resumes at inStart.
					if (i < saved)
					{
						savedSize = saved - i;
						System.Array.Copy(buf, i, savedBytes, 0, savedSize);
					}
					byteOff = System.Math.Max(inStart, inStart + i - saved);
					throw new ConversionBufferFullException();
				}
				if (n == 2)
				{
					cp -= 0x10000;
					// For example, 0x1F600 - 0x10000 = 0xF600 becomes the pair 0xD83D, 0xDE00.
					output[charOff++] = (char) (0xd800 + (cp >> 10));
					output[charOff++] = (char) (0xdc00 + (cp & 0x3ff));
				}
				else
					output[charOff++] = (char) cp;
				i += need + 1;
			}
			byteOff = inEnd;
			return charOff - outStart;
		} // convert

		[JavaThrownExceptions("2;com/peltevik/util/MalformedInputException;com/peltevik/util/ConversionBufferFullException;")]
		public virtual int flush(char[] output, int outStart, int outEnd)
		{
			// Leftover bytes mean the input ended mid-sequence. They are discarded and reported as
			// malformed.
			if (savedSize != 0)
			{
				savedSize = 0;
				badInputLength = 0;
				throw new MalformedInputException();
			}

			byteOff = charOff = 0;
			return 0;
		} // flush
		public virtual int nextCharIndex()
		{
			return charOff;
		} // nextCharIndex
		public virtual int nextByteIndex()
		{
			return byteOff;
		} // nextByteIndex
		
		[JavaFlags(4227076)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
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
	} // ByteToCharUTF8
} // com.peltevik.util
