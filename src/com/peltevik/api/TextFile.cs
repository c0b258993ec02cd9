/*
 * Wraps one text file, opened for writing through a BufferedWriter or for reading through a
 * BufferedReader. Each I/O method signals failure by a false, null or partial return plus a
 * message on System.out, and does not throw. Writeln and Write flush on each call only when the
 * static flushWriter is set; otherwise output stays buffered until Close. lineNumber counts Readln
 * calls for read-error messages. LineCount reopens the file by name, independent of the open
 * reader.
 */
using System;
using com.ms.vjsharp.io;
using com.ms.vjsharp.lang;
namespace com.peltevik.api
{
	
	public partial class TextFile
	{

		private java.io.OutputStreamWriter osw;
		
		private java.io.Reader isr;
		
		private const System.String defaultEncoding = "UTF8";
		[com.ms.vjsharp.cor.JavaFlags(0x000000)]
		public java.io.BufferedWriter writer;
		[com.ms.vjsharp.cor.JavaFlags(0x000000)]
		public java.io.BufferedReader reader;
		[com.ms.vjsharp.cor.JavaFlags(0x000000)]
		public System.String fileName;
		[com.ms.vjsharp.cor.JavaFlags(0x000000)]
		public System.Int32 lineNumber;
		
		/// <summary>
		/// Static and shared by every TextFile, so setting it makes every writer flush on each
		/// Write and Writeln.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0x000008)]
		public static bool flushWriter;
		
		public virtual bool OpenRead(System.String _file)
		{
			return OpenRead(_file, defaultEncoding);
		}
		
		public virtual bool OpenWrite(System.String _file, bool append)
		{
			return OpenWrite(_file, append, defaultEncoding);
		}
		
		public virtual bool Writeln(System.String msg)
		{
			if (writer == null)
				return false;
			try
			{
				
				// msg must be non-null. newLine writes the platform line separator, not a fixed
				// "\n".
				writer.write(msg, 0, msg.Length);
				writer.newLine();
				if (flushWriter == true)
				{
					writer.flush();
				}
			}
			catch (java.io.IOException ioe)
			{
				java.lang.System.@out.println(new java.lang.StringBuffer().append("failed to write file msg ").append(msg).ToString());
				java.lang.System.@out.println(ioe);
				return false;
			}
			return true;
		}
		
		public virtual System.String Readln()
		{
			if (reader == null)
				return null;
			// Incremented before the read, so it equals the 1-based number of the line being read;
			// the call that hits end of file and returns null also counts.
			lineNumber++;
			try
			{
				return reader.readLine();
			}
			catch (java.io.IOException ioe)
			{
				java.lang.System.@out.println(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append("failed to read line : ").append(lineNumber).ToString()).append(" in file ").ToString()).append(fileName).ToString());
				java.lang.System.@out.println(ioe);
				return null;
			}
		}
		
		public virtual System.Int32 LineCount()
		{
			System.Int32 lineCount = 0;
			if (fileName == null)
				return 0;
			try
			{
				// Reads from the start of the file, whatever the open reader has consumed, and
				// uses the platform default encoding.
				java.io.FileReader fr = new java.io.FileReader(fileName);
				java.io.BufferedReader br = new java.io.BufferedReader(fr);
				while (br.readLine() != null)
					lineCount++;
				br.close();
				fr.close();
				return lineCount;
			}
			catch (java.io.IOException ioe)
			{
				java.lang.System.@out.println(new java.lang.StringBuffer().append("failed to reading file ").append(fileName).ToString());
				// On failure it returns the lines counted so far, so 0 covers both an empty file
				// and one that could not be opened.
				return lineCount;
			}
		}
		
		public virtual System.Boolean Write(System.String msg)
		{
			if (writer == null)
				return false;
			try
			{
				
				// Same as Writeln but without a line separator.
				writer.write(msg, 0, msg.Length);
				if (flushWriter == true)
				{
					writer.flush();
				}
			}
			catch (java.io.IOException ioe)
			{
				java.lang.System.@out.println(new java.lang.StringBuffer().append("failed to write file msg ").append(msg).ToString());
				return false;
			}
			return true;
		}

		public virtual bool Close()
		{
			if (writer == null && reader == null)
				return false;
			try
			{
				// If both writer and reader are set, only the writer is closed. Neither field is
				// cleared, so a Writeln after Close hits the closed stream and returns false.
				if (writer != null)
				{
					writer.flush();
					writer.close();
				}
				else
					reader.close();
			}
			catch (java.io.IOException ioe)
			{
				java.lang.System.@out.println(new java.lang.StringBuffer().append("failed to close file ").append(fileName).ToString());
				return false;
			}
			return true;
		}
		[com.ms.vjsharp.cor.JavaFlags(0x000000)]
		public virtual bool OpenWrite(System.String _file)
		{
			// Passes a null encoding rather than defaultEncoding; the three-argument OpenWrite
			// decides what null means.
			return OpenWrite(_file, false, null);
		}
		[com.ms.vjsharp.cor.JavaFlags(0x000000)]
		public virtual System.String getEncoding()
		{
			// If both osw and isr are set, the reader wins because it is checked last. A reader
			// that is not an InputStreamReader is reported as "UTF-8", and null comes back when
			// neither is set.
			System.String o = null;
			if (osw != null)
			{
				o = osw.getEncoding();
			}
			if (isr != null)
			{
				if (isr is java.io.InputStreamReader)
				{
					o = ((java.io.InputStreamReader) isr).getEncoding();
				}
				else
				{
					o = "UTF-8";
				}
			}
			return o;
		}
		
		public TextFile()
		{
			writer = null;
			reader = null;
			osw = null;
			isr = null;
			fileName = null;
			lineNumber = 0;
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
