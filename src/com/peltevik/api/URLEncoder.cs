/*
 * Form-encodes a string: ASCII letters, digits and . - * _ pass through, and a space becomes '+'.
 * Every other character is converted to bytes in the given charset, and each byte is written as
 * '%' plus two lowercase hex digits. An unsupported charset name logs the stack trace and returns
 * the input unchanged.
 */
using System;
using com.ms.vjsharp.lang;
namespace com.peltevik.api
{
	
	public class URLEncoder
	{
		
		public static System.String encode(System.String s, System.String enc)
		{
			try
			{
				java.lang.StringBuffer strBuf = new java.lang.StringBuffer();
				for (int i = 0; i < s.Length; i++)
				{
					char c = StringImpl.charAt(s, i);
					
					if ('a' <= c && c <= 'z' || 'A' <= c && c <= 'Z' || '0' <= c && c <= '9' || (c == '.' || c == '-' || c == '*' || c == '_'))
					{
						strBuf.append(c);
					}
					else if (c == ' ')
						strBuf.append('+');
					else
					{
						sbyte[] bytes = StringImpl.getBytes(StringImpl.valueOf(c), enc);
						for (int j = 0; j < bytes.Length; j++)
						{
							
							// The mask turns the signed byte into 0-255: in UTF-8, é is bytes -61
							// and -87, which become c3 and a9, giving "%c3%a9". The loop pads
							// single digits, so 10 becomes "0a".
							int val_Renamed = 0xff & bytes[j];
							System.String hex = java.lang.Integer.toHexString(val_Renamed);
							while (hex.Length < 2)
								hex = new java.lang.StringBuffer().append('0').append(hex).ToString();
							strBuf.append('%');
							strBuf.append(hex);
						}
					}
				}
				
				System.String encojstr = strBuf.ToString();
				return encojstr;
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
