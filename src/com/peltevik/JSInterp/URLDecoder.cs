/*
 * Decodes URL-encoded text into a string. '+' becomes the encoding's bytes for a space, each %XY
 * becomes one raw byte, and every other char becomes its bytes in the given encoding. All bytes go
 * into one buffer that is decoded with the same encoding at the end, so a character sent as
 * several %XY escapes comes back as one char. Example in UTF-8: "a%C3%A9" gives the bytes 61 C3
 * A9, which decode to "aé".
 */
using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
namespace com.peltevik.JSInterp {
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
                // Six buffer bytes per input char; appendByteArray copies a char's bytes at
                // temp_offset and returns the new end.
                sbyte[] temp = new sbyte[com.ms.vjsharp.lang.StringImpl.length(s) * 6];
                int temp_offset = 0;
                int s_size = com.ms.vjsharp.lang.StringImpl.length(s);
                sbyte[] native_space_bytes = com.ms.vjsharp.lang.StringImpl.getBytes(com.ms.vjsharp.lang.StringImpl.createString(" "), enc);
                for (int i = 0; i < s_size; i++)
                {
                    char c = com.ms.vjsharp.lang.StringImpl.charAt(s, i);
                    switch (c)
                    {

                        case '+':
                            temp_offset = appendByteArray(native_space_bytes, temp, temp_offset);
                            break;

                        case '%':
                            if (i < s_size - 3)
                            {
                                // Example: "%41" parses "41" in base 16 to 65; the sbyte cast
                                // keeps the bit pattern of values above 127, such as 0xC3. i += 2
                                // and the loop's i++ move past the two digits.
                                temp[temp_offset++] = (sbyte) java.lang.Integer.parseInt(com.ms.vjsharp.lang.StringImpl.substring(s, i + 1, i + 3), 16);
                                i += 2;
                            }
                            else
                            {
                                // Reached when the first test fails, that is, when the % has fewer
                                // than three chars after it: the rest of the string after it is
                                // parsed as hex. Example: in "x%41" (i=1, length 4), "41" is
                                // parsed.
                                if (i < s_size - 2)
                                {
                                    temp[temp_offset++] = (sbyte) java.lang.Integer.parseInt(com.ms.vjsharp.lang.StringImpl.substring(s, i + 1), 16);
                                    i += 2;
                                }
                                i += 2;
                            }
                            break;

                        default:
                            sbyte[] native_bytes = com.ms.vjsharp.lang.StringImpl.getBytes(com.ms.vjsharp.lang.StringImpl.valueOf(c), enc);
                            temp_offset = appendByteArray(native_bytes, temp, temp_offset);
                            break;
                    }
                }
                System.String result = com.ms.vjsharp.lang.StringImpl.createString(temp, 0, temp_offset, enc);
                return result;
            }
            catch (java.io.UnsupportedEncodingException e)
            {
                // The stack trace goes to standard output and the undecoded input is returned.
                e.printStackTrace(java.lang.System.@out);
            }
            return s; // should not happen
        }
    }
}
