/*
 * Opens a file for buffered reading or writing in a chosen encoding, records its name and zeroes
 * lineNumber. Each open nulls the other direction's reader or writer fields. A failure prints a
 * message to standard output and returns false instead of throwing.
 */
using System;
using com.ms.vjsharp.lang;
namespace com.peltevik.api
{
	// The encoding-aware open methods; "UTF8" reads through com.peltevik.util.UTF8InputStreamReader
	// (getEncoding() then answers "UTF-8"), a null encoding means the platform default.
	public partial class TextFile
	{
		public virtual bool OpenRead(System.String _file, System.String enc)
		{
			writer = null;
			osw = null;
			if (_file == null)
				return false;
			_file = StringImpl.trim(_file);
			java.io.File f = new java.io.File(_file);
			if (!f.exists())
				return false;
			// fileName is set before the open is tried, so it stays set even when the open fails
			// and false is returned.
			fileName = _file;
			lineNumber = 0;
			try
			{
				java.io.FileInputStream fis = new java.io.FileInputStream(f);
				if (enc == null)
					isr = new java.io.InputStreamReader(fis);
				else if (StringImpl.equalsIgnoreCase(enc, "UTF8") || StringImpl.equalsIgnoreCase(enc, "UTF-8"))
					isr = new com.peltevik.util.UTF8InputStreamReader(fis);
				else
					isr = new java.io.InputStreamReader(fis, enc);
				reader = new java.io.BufferedReader(isr);
			}
			catch (java.io.IOException)
			{
				// An unsupported encoding name raises UnsupportedEncodingException, which is an
				// IOException, so it also ends here and gives false.
				java.lang.System.@out.println(new java.lang.StringBuffer().append("failed to open file ").append(fileName).ToString());
				return false;
			}
			return true;
		}

		public virtual bool OpenWrite(System.String _file, bool append, System.String enc)
		{
			reader = null;
			isr = null;
			if (_file == null)
				return false;
			_file = StringImpl.trim(_file);
			// Forward slashes become the platform separator in the path that is opened, while
			// fileName keeps the trimmed text as given.
			System.String file = StringImpl.replace(_file, '/', java.io.File.separatorChar);
			int i = StringImpl.lastIndexOf(file, java.io.File.separatorChar);
			// An index of 0, as in "/log.txt", means the parent is the root, so no directories are
			// made.
			if (i > 0)
			{
				java.io.File dir = new java.io.File(StringImpl.substring(file, 0, i));
				if (!dir.exists())
					dir.mkdirs();
			}
			fileName = _file;
			lineNumber = 0;
			try
			{
				java.io.FileOutputStream fos = new java.io.FileOutputStream(file, append);
				osw = (enc == null) ? new java.io.OutputStreamWriter(fos) : new java.io.OutputStreamWriter(fos, enc);
				writer = new java.io.BufferedWriter(osw);
			}
			catch (java.io.IOException)
			{
				java.lang.System.@out.println(new java.lang.StringBuffer().append("failed to open file ").append(fileName).ToString());
				return false;
			}
			return true;
		}
	}
}
