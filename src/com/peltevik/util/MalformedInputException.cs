/*
 * Signals invalid UTF-8 from ByteToCharUTF8: a bad lead or continuation byte, or a sequence left
 * unfinished at flush. The converter's badInputLength is set before the throw.
 */
namespace com.peltevik.util
{
	using com.ms.vjsharp.cor;

	using IOException	= java.io.IOException;

	[JavaFlags(32)]
	public class MalformedInputException : IOException
	{
		public MalformedInputException() : base()
		{
			return ;
		} // MalformedInputException
		public MalformedInputException(string message) : base(message)
		{
			return ;
		} // MalformedInputException
		[JavaFlags(4227076)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public override object MemberwiseClone()
		{
			//ms not explicitly cloneable
			
			return base.MemberwiseClone();
		} //MemberwiseClone
	} // MalformedInputException
} // com.peltevik.util
