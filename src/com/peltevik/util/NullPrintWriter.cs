/*
 * A PrintWriter whose overridden write, print and println methods, along with flush, close and
 * setError, do nothing, so output sent through them is discarded. Log.setLog returns one for
 * DISCARD, for unknown modes, and when a file or the encoding cannot be set up.
 */
using com.ms.vjsharp;
namespace com.peltevik.util
{
	
	public class NullPrintWriter:java.io.PrintWriter
	{
		/// <summary>
		/// The writer argument is ignored; the base gets a writer over standard output, but the
		/// overrides below pass no data to it.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public NullPrintWriter(java.io.Writer w):base(new java.io.PrintWriter(java.lang.System.@out))
		{
		}
		/// <summary>
		/// Returns false whatever has been written, since no output is attempted.
		/// </summary>
		public override bool checkError()
		{
			return false;
		}
		public override void  setError()
		{
		}
		public override void  close()
		{
		}
		public override void  flush()
		{
		}
		public override void  write(int c)
		{
		}
		public override void  write(char[] buf, int off, int len)
		{
		}
		public override void  write(char[] buf)
		{
		}
		public override void  write(string s, int off, int len)
		{
		}
		public override void  write(string buf)
		{
		}
		public override void  print(bool b)
		{
		}
		public override void  print(char c)
		{
		}
		public override void  print(int i)
		{
		}
		public override void  print(long l)
		{
		}
		public override void  print(float f)
		{
		}
		public override void  print(double d)
		{
		}
		public override void  print(char[] s)
		{
		}
		public override void  print(string s)
		{
		}
		public override void  print(object o)
		{
		}
		public override void  println()
		{
		}
		public override void  println(bool b)
		{
		}
		public override void  println(char c)
		{
		}
		public override void  println(int i)
		{
		}
		public override void  println(long l)
		{
		}
		public override void  println(float f)
		{
		}
		public override void  println(double d)
		{
		}
		public override void  println(char[] s)
		{
		}
		public override void  println(string s)
		{
		}
		public override void  println(object o)
		{
		}
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227076)]
		public override object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
