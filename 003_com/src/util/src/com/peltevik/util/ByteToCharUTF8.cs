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
		sbyte[] savedBytes;

		public ByteToCharUTF8() : base()
		{
			savedBytes = new sbyte[5];
		} // ByteToCharUTF8

		[JavaThrownExceptions("2;com/peltevik/util/MalformedInputException;com/peltevik/util/ConversionBufferFullException;")]
		public virtual int flush(char[] output, int outStart, int outEnd)
		{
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
