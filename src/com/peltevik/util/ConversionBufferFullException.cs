/*
 * Signals that ByteToCharUTF8.convert ran out of output room. The converter's next indexes then
 * show how far it got, and UTF8InputStreamReader catches this to resume later.
 */
namespace com.peltevik.util
{
	using com.ms.vjsharp.cor;

	[JavaFlags(32)]
	public class ConversionBufferFullException : java.io.CharConversionException
	{
		public ConversionBufferFullException() : base()
		{
			return ;
		} // ConversionBufferFullException
		public ConversionBufferFullException(string message) : base(message)
		{
			return ;
		} // ConversionBufferFullException
		[JavaFlags(4227076)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public override object MemberwiseClone()
		{
			//ms not explicitly cloneable
			
			return base.MemberwiseClone();
		} //MemberwiseClone
	} // ConversionBufferFullException
} // com.peltevik.util
