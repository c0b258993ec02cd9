/*
 * Decodes form-encoded text into bytes: '+' becomes the encoded bytes of a space, %XX becomes one
 * raw byte, and any other character is encoded in the given charset. The collected bytes are
 * decoded once at the end, so a multi-byte sequence such as %C3%A9 in UTF-8 rejoins into one
 * character. An unsupported charset name makes it log the stack trace and return the input
 * unchanged.
 */
using System;
using com.ms.vjsharp.lang;
namespace com.peltevik.api
{
	
	public class URLDecoder
	{
		
		private static int appendByteArray(sbyte[] src, sbyte[] dest, int dest_size)
		{
			java.lang.System.arraycopy(src, 0, dest, dest_size, src.Length);
			return dest_size + src.Length;
		}
		
		public static System.String decode(System.String s, System.String enc)
		{
			try
			{
				// Reserves 6 bytes per input character, e.g. 60 for a 10-character string.
				int size = StringImpl.length(s) * 6;
				// length*6 turns negative only for strings longer than 357913941 characters, and
				// that case throws NegativeArraySizeException.
				if (size >= 0)
				{
				}
				else
					throw new java.lang.NegativeArraySizeException();
				
				sbyte[] tmp_bytes = new sbyte[size];
				
				int tmp_size = 0;
				
				int l = StringImpl.length(s);
				sbyte[] bytes_space = StringImpl.getBytes(StringImpl.createString(" "), enc);
				for (int i = 0; i < l; i++)
				{
					char c = StringImpl.charAt(s, i);
					
					switch (c)
					{
						
						case '+': 
							tmp_size = appendByteArray(bytes_space, tmp_bytes, tmp_size);
							break;
						
						case '%': 
							// With three or more characters after '%', the next two are parsed as
							// hex and skipped, e.g. "a%41b" (l=5, i=1) gives 'A'. If the string
							// ends two characters after '%', as in "a%41", the second test takes
							// substring(i+1). A '%' followed by fewer than two characters is
							// dropped together with what follows.
							if (i < l - 3) // %XXXXXX...
							{
								// Non-hex digits throw NumberFormatException, which the catch does
								// not handle. The sbyte cast keeps the bit pattern, e.g. 0xE9
								// becomes -23.
								tmp_bytes[tmp_size++] = (sbyte) java.lang.Integer.parseInt(StringImpl.substring(s, i + 1, i + 3), 16);
								i += 2;
								break;
							}
							else if (i < l - 2) // %XXXXX...
							{
								tmp_bytes[tmp_size++] = (sbyte) java.lang.Integer.parseInt(StringImpl.substring(s, i + 1), 16);
								i += 2;
							}
							i += 2;
							break;
						
						default: 
							sbyte[] tmp = StringImpl.getBytes(StringImpl.valueOf(c), enc);
							tmp_size = appendByteArray(tmp, tmp_bytes, tmp_size);
							break;
						
					}
				}
				
				return StringImpl.createString(tmp_bytes, 0, tmp_size, enc);
			}
			catch (java.io.UnsupportedEncodingException e)
			{
				com.peltevik.util.Log.printStackTrace(e);
				return s;
			}
		}
		[com.ms.vjsharp.cor.JavaFlags(0x408004)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[com.ms.vjsharp.cor.JavaFlags(0x408001)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
