/*
 * A PrintWriter that sends output straight to standard output. print and write calls pass through
 * unchanged, while each println first writes a timestamp from the shared format field. The
 * constructor argument is ignored, checkError returns false, close does nothing and flush flushes
 * standard output. Log.setLog returns one for its TIME mode.
 */
using com.ms.vjsharp;
namespace com.peltevik.util
{
	using java.text;
	
	public class TimePrintWriter:java.io.PrintWriter
	{
		/// <summary>
		/// Gives date, then 24-hour time, then a space. It is created once in the static
		/// constructor and shared by every instance.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(8)]
		public static java.text.SimpleDateFormat format;
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public TimePrintWriter(java.io.Writer w):base(new java.io.PrintWriter(java.lang.System.@out))
		{
		}
		public override bool checkError()
		{
			return false;
		}
		public override void  setError()
		{
		}
		/// <summary>
		/// Does nothing, so standard output stays open after this writer is closed.
		/// </summary>
		public override void  close()
		{
		}
		public override void  flush()
		{
			java.lang.System.@out.flush();
		}
		public override void  write(int c)
		{
			java.lang.System.@out.write(c);
		}
		public override void  write(char[] buf, int off, int len)
		{
			java.lang.System.@out.print(com.ms.vjsharp.lang.StringImpl.createString(buf, off, len));
		}
		public override void  write(char[] buf)
		{
			java.lang.System.@out.print(com.ms.vjsharp.lang.StringImpl.createString(buf));
		}
		public override void  write(string s, int off, int len)
		{
			// Writer passes a length, so the end index for substring is off + len.
			java.lang.System.@out.print(com.ms.vjsharp.lang.StringImpl.substring(s, off, off + len));
		}
		public override void  write(string buf)
		{
			java.lang.System.@out.print(buf);
		}
		public override void  print(bool b)
		{
			java.lang.System.@out.print(b);
		}
		public override void  print(char c)
		{
			java.lang.System.@out.print(c);
		}
		public override void  print(int i)
		{
			java.lang.System.@out.print(i);
		}
		public override void  print(long l)
		{
			java.lang.System.@out.print(l);
		}
		public override void  print(float f)
		{
			java.lang.System.@out.print(f);
		}
		public override void  print(double d)
		{
			java.lang.System.@out.print(d);
		}
		public override void  print(char[] s)
		{
			java.lang.System.@out.print(s);
		}
		public override void  print(string s)
		{
			java.lang.System.@out.print(s);
		}
		public override void  print(object o)
		{
			java.lang.System.@out.print(o);
		}
		[com.ms.vjsharp.cor.JavaFlags(8)]
		public static void  printTime()
		{
			java.util.Date d = new java.util.Date();
			java.lang.System.@out.print(format.format(d));
		}
		static TimePrintWriter()
		{
			format = new java.text.SimpleDateFormat("yyyy-MM-dd HH:mm:ss ");
		}
		/// <summary>
		/// Each println overload writes the stamp and then the value with its line end, so
		/// print("x") followed by println("y") puts the stamp between x and y.
		/// </summary>
		public override void  println()
		{
			TimePrintWriter.printTime();
			java.lang.System.@out.println();
		}
		public override void  println(bool b)
		{
			TimePrintWriter.printTime();
			java.lang.System.@out.println(b);
		}
		public override void  println(char c)
		{
			TimePrintWriter.printTime();
			java.lang.System.@out.println(c);
		}
		public override void  println(int i)
		{
			TimePrintWriter.printTime();
			java.lang.System.@out.println(i);
		}
		public override void  println(long l)
		{
			TimePrintWriter.printTime();
			java.lang.System.@out.println(l);
		}
		public override void  println(float f)
		{
			TimePrintWriter.printTime();
			java.lang.System.@out.println(f);
		}
		public override void  println(double d)
		{
			TimePrintWriter.printTime();
			java.lang.System.@out.println(d);
		}
		public override void  println(char[] s)
		{
			TimePrintWriter.printTime();
			java.lang.System.@out.println(s);
		}
		public override void  println(string s)
		{
			TimePrintWriter.printTime();
			java.lang.System.@out.println(s);
		}
		public override void  println(object o)
		{
			TimePrintWriter.printTime();
			java.lang.System.@out.println(o);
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
