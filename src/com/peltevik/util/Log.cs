/*
 * Builds a PrintWriter for a logging mode given by name or number: UTF-8 console output, a UTF-8
 * file, a discarding writer, or a timestamping console writer. The last output file path passed in
 * is kept in static state for later FILE requests. printStackTrace writes to the static log field.
 */
using com.ms.vjsharp;
namespace com.peltevik.util
{
	using java.io;


	public class Log
	{
		/// <summary>
		/// The int overload of setLog switches on these values; 3 has no case and falls to the
		/// default discarding writer.
		/// </summary>
		public const int CONSOLE = 1;
		public const int FILE = 2;
		public const int BUFFER = 3;
		public const int DISCARD = 4;
		public const int TIME = 5;
		public static java.io.PrintWriter log;
		private static string outputFile;
		public static string getOutputFile()
		{
			return outputFile;
		}
		public static PrintWriter setLog(string mode, string outFile)
		{
			// Names match case-insensitively, and null or an unknown name maps to -1, which yields
			// a discarding writer.
			if ((mode == null))
				return setLog(-1, outFile);
			if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(mode, "CONSOLE"))
				return setLog(1, outFile);
			if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(mode, "FILE"))
				return setLog(2, outFile);
			if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(mode, "DISCARD"))
				return setLog(4, outFile);
			if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(mode, "TIME"))
				return setLog(5, outFile);
			return setLog(-1, outFile);
		}
		public static PrintWriter setLog(int mode, string outFile)
		{
			// A null outFile keeps the path from an earlier call, so FILE mode can be asked for
			// again without repeating the path.
			if ((outFile != null))
				outputFile = outFile;
			try
			{
				switch (mode)
				{
					
					case 1:  //CONSOLE
						// Autoflush is on, so each println reaches the console at once; the FILE
						// writer has no autoflush and holds output until it is flushed or closed.
						return new java.io.PrintWriter(new java.io.OutputStreamWriter(java.lang.System.@out, "UTF8"), true);
						
					case 2:  //FILE
						if ((outputFile == null))
							return new NullPrintWriter(null);
						
						try
						{
							// FileOutputStream replaces an existing file's contents. A failure to
							// open is reported on standard output, and the returned writer
							// discards everything.
							java.io.FileOutputStream fos = new java.io.FileOutputStream(outputFile);
							java.io.OutputStreamWriter osw = new java.io.OutputStreamWriter(fos, "UTF8");
							return new java.io.PrintWriter(osw);
						}
						catch (java.io.IOException ioe)
						{
							java.lang.System.@out.println("Error setting logger to file " + outputFile + " : " + ioe);
							return new NullPrintWriter(null);
						}

						
					case 4:  //DISCARD
						return new NullPrintWriter(null);
						
					case 5:  //TIME
						return new com.peltevik.util.TimePrintWriter(null);
						
					default: 
						return new NullPrintWriter(null);
						
				}
			}
			catch (java.io.UnsupportedEncodingException)
			{
				java.lang.System.@out.println("UTF8 Encoding not supported!!  Logger is dead");
				return new NullPrintWriter(null);
			}
		}
		public static void  printStackTrace(java.lang.Throwable t)
		{
			// Uses the static log field, which setLog returns a writer for but does not assign.
			t.printStackTrace(log);
		}
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227076)]
		public virtual object MemberwiseClone()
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
