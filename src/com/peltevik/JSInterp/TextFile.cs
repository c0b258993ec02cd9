/*
 * Wraps one text file that is open for either reading or writing at a time, since each Open call
 * clears the other handle. Failures are reported as a false or null result plus a line on standard
 * output, never as an exception. Close flushes and closes whichever side is open.
 */
using System;


namespace com.peltevik.JSInterp
{
	
	
	public class TextFile
	{
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public java.io.BufferedWriter writer;
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public java.io.BufferedReader reader;
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public System.String fileName;
		
		public TextFile()
		{
			writer = null;
			reader = null;
			fileName = null;
		}
		
		/// <summary>
		/// Returns false and leaves fileName unchanged when the file does not exist.
		/// </summary>
		public virtual  bool  OpenRead(System.String _file)
		{
			writer = null;
			
			java.io.File f = new java.io.File(_file);
			if (!f.exists())
				return false;
			
			fileName = (System.String) _file;
			try
			{
				reader = new java.io.BufferedReader(new java.io.FileReader(fileName));
			}
			catch (java.io.IOException)
			{
				java.lang.System.@out.println("failed to open file " + fileName);
				return false;
			}
			return true;
		}
		
		public virtual  bool  OpenWrite(System.String _file, bool append)
		{
			// Separators are converted only to find the directory part: on Windows "logs/run.txt"
			// becomes "logs\run.txt", i is 4, and "logs" is created if missing. FileWriter still
			// gets the trimmed name as given.
			_file = com.ms.vjsharp.lang.StringImpl.trim(_file);
			
			reader = null;
			System.String file;
			if (java.io.File.separatorChar == '/')
				file = (System.String) _file;
			else
				file = com.ms.vjsharp.lang.StringImpl.replace(_file, '/', java.io.File.separatorChar);
			
			int i = com.ms.vjsharp.lang.StringImpl.lastIndexOf(file, (int) java.io.File.separatorChar);
			// i > 0 skips directory creation when the only separator is the leading one.
			if (i > 0)
			{
				System.String path = com.ms.vjsharp.lang.StringImpl.substring(file, 0, i);
				java.io.File _path = new java.io.File(path);
				if (!_path.exists())
					_path.mkdirs();
			}
			
			fileName = (System.String) _file;
			try
			{
				writer = new java.io.BufferedWriter(new java.io.FileWriter(fileName, append));
			}
			catch (java.io.IOException)
			{
				java.lang.System.@out.println("failed to open file " + fileName);
				return false;
			}
			return true;
		}
		
		public virtual  bool  Writeln(System.String msg)
		{
			if (writer == null)
				return false;
			try
			{
				writer.write(msg, 0, com.ms.vjsharp.lang.StringImpl.length(msg));
				writer.newLine();
			}
			catch (java.io.IOException)
			{
				java.lang.System.@out.println("failed to write file msg " + msg);
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// Returns null at end of file, when nothing is open for reading, or after a read error.
		/// </summary>
		public virtual  System.String Readln()
		{
			if (reader == null)
				return null;
			try
			{
				return reader.readLine();
			}
			catch (java.io.IOException)
			{
				java.lang.System.@out.println("failed to reading file " + fileName);
				return null;
			}
		}
		
		public virtual  bool  Write(System.String msg)
		{
			if (writer == null)
				return false;
			try
			{
				writer.write(msg, 0, com.ms.vjsharp.lang.StringImpl.length(msg));
			}
			catch (java.io.IOException)
			{
				java.lang.System.@out.println("failed to write file msg " + msg);
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// Only the writer is closed when both are set, and the fields are not cleared afterwards.
		/// </summary>
		public virtual  bool  Close()
		{
			if (writer == null && reader == null)
				return false;
			try
			{
				if (writer != null)
				{
					writer.flush();
					writer.close();
				}
				else
					reader.close();
			}
			catch (java.io.IOException)
			{
				java.lang.System.@out.println("failed to close file " + fileName);
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// Opens the file for overwriting, not appending.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual  bool  OpenWrite(System.String _file)
		{
			return OpenWrite(_file, false);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227076)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
