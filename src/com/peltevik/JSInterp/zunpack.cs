/*
 * Loads a map archive, a zip whose "control/toc" entry lists rows that each pair a one-letter code
 * with an entry name. The constructor reads that table at once, keeping metadata rows and
 * recording row order. unpack then walks the rows in that order and fills the maps, classes, files
 * and depends tables by code, while verify only reads each data-bearing entry to its end. The
 * table getters return null until unpack has handled at least one row.
 */
using System;


namespace com.peltevik.JSInterp
{
	
	public class zunpack
	{
		private const System.String sClass = "ClassFile";
		private const System.String sMap = "MCMFile";
		private const System.String sDepend = "Depend";
		private const System.String sFile = "File";
		/// <summary>
		/// Chunk size used by unzip_verify when reading entries through.
		/// </summary>
		private readonly int FILE_BLKSZ = 64 * 1024;
		
		/// <summary>
		/// has_data treats a code as having a zip entry when it occurs in this string, so M, C and
		/// F do.
		/// </summary>
		public const System.String toc_data_codes = "MCF";
		public const System.String xor_magic = "yy~.";
		public const int xor_val = 26;
		
		/// <summary>
		/// Maps entry name to code; toc_order keeps the row order, which the Hashtable does not.
		/// </summary>
		private java.util.Hashtable toc = null;
		private System.String Description = null, Usage = null, Overview = null, oslist = null;
		private java.util.Vector toc_order;
		private java.util.Enumeration osenum = null, tocenum = null;
		
		private sbyte[] tocbytes;
		private ZipFile zf;
		private java.util.Hashtable maps = null;
		private java.util.Hashtable classes = null;
		private java.util.Hashtable files = null;
		private java.util.Vector depends = null;
		private System.String archname = null;
		private System.String packagename = null;
		
		public virtual System.String getPackageName()
		{
			return packagename;
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public zunpack(System.String fname)
		{
			archname = (System.String) fname;
			zf = new ZipFile(new java.io.File(fname));
			extract_toc();
		}
		
		public virtual System.String getMapDescription()
		{
			return Description;
		}
		
		public virtual System.String getMapUsage()
		{
			return Usage;
		}
		
		public virtual System.String getMapOverview()
		{
			return Overview;
		}
		
		// Returns an enumeration of the OS names (as Strings) that this map
		// Can run on.
		
		public virtual java.util.Enumeration getOSList()
		{
			// Later calls return this same Enumeration object rather than a new one.
			if (osenum != null)
			{
				return osenum;
			}
			System.String os = (System.String) oslist;
			int indx = com.ms.vjsharp.lang.StringImpl.indexOf(os, "<%os%>");
			java.util.Vector aptr = new java.util.Vector();
			// Splits on the six-character separator "<%os%>", so "Win<%os%>Mac" gives "Win" and
			// then "Mac"; the text after the last separator is always added.
			for (; indx != - 1; os = com.ms.vjsharp.lang.StringImpl.substring(os, indx + 6), indx = com.ms.vjsharp.lang.StringImpl.indexOf(os, "<%os%>"))
			{
				aptr.addElement(com.ms.vjsharp.lang.StringImpl.substring(os, 0, indx));
			}
			aptr.addElement(os);
			osenum = aptr.elements();
			return osenum;
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public virtual void  close()
		{
			zf.close();
		}
		
		public virtual bool has_data(System.String code)
		{
			return com.ms.vjsharp.lang.StringImpl.indexOf(toc_data_codes, code) != - 1;
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		private void  extract_toc()
		{
			if (JS.is_debug)
				JS.println("Extracing toc in archive");
			toc = new java.util.Hashtable();
			toc_order = new java.util.Vector();
			tocbytes = unzip_file_bytes(zf, "control/toc");
			// Tokens are taken strictly in pairs, code then name; consecutive delimiters collapse,
			// so blank lines are skipped.
			java.util.StringTokenizer toc_rows = new java.util.StringTokenizer(com.ms.vjsharp.lang.StringImpl.createString(tocbytes), "\t\n\r");
			while (toc_rows.hasMoreTokens())
			{
				System.String code = toc_rows.nextToken();
				System.String fname = toc_rows.nextToken();
				// Each token is turned into bytes and decoded again as UTF-8 before it is used as
				// a key or compared.
				System.String utf8fname = com.ms.vjsharp.lang.StringImpl.createString(com.ms.vjsharp.lang.StringImpl.getBytes(fname), "UTF8");
				System.String utf8code = com.ms.vjsharp.lang.StringImpl.createString(com.ms.vjsharp.lang.StringImpl.getBytes(code), "UTF8");
				toc.put(utf8fname, utf8code);
				toc_order.addElement(utf8fname);
				if (com.ms.vjsharp.lang.StringImpl.equals(utf8code, "E"))
				{
					// The first 11 characters of the name are dropped and the rest is URL-decoded
					// to form both the map name and Description.
					System.String str = URLDecoder.decode(com.ms.vjsharp.lang.StringImpl.substring(utf8fname, 11), "UTF8");
					JS.setMapName(str);
					Description = (System.String) str;
				}
				if (com.ms.vjsharp.lang.StringImpl.equals(utf8code, "O"))
					Overview = (System.String) utf8fname;
				if (com.ms.vjsharp.lang.StringImpl.equals(utf8code, "U"))
					Usage = (System.String) utf8fname;
				if (com.ms.vjsharp.lang.StringImpl.equals(utf8code, "L"))
					oslist = (System.String) utf8fname;
				if (com.ms.vjsharp.lang.StringImpl.equals(utf8code, "W"))
				{
					// Keeps the name from its eighth character on as the package name.
					packagename = com.ms.vjsharp.lang.StringImpl.substring(utf8fname, 7);
					if (JS.is_debug)
						JS.println("The package name is " + packagename);
				}
			}
		}
		
		public virtual java.util.Hashtable get_toc()
		{
			return toc;
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public virtual void  list()
		{
			// Walks toc in Hashtable order, not row order.
			java.util.Enumeration e = toc.keys();
			while (e.hasMoreElements())
			{
				System.String name = (System.String) e.nextElement();
				System.String code = (System.String) toc.get(name);
				if (has_data(code))
				{
					ZipEntry ze = get_zent(name);
					JS.println(code + " " + name + "\t" + ze.getSize() + "\t" + ze.getTime());
				}
				else
					JS.println(code + " " + name);
			}
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public virtual void  unpack()
		{
			unpack(false);
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public virtual void  verify()
		{
			unpack(true);
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public virtual void  unpack(bool verify_only)
		{
			java.util.Vector leftovers = new java.util.Vector();
			java.util.Enumeration entries = zf.entries();
			while (entries.hasMoreElements())
				leftovers.addElement(((ZipEntry) entries.nextElement()).getName());
			leftovers.removeElement("control/digest");
			leftovers.removeElement("control/toc");
			
			// Missing entries throw IOException here, from unzip_verify or unzip_code.
			java.util.Enumeration e = toc_order.elements();
			while (e.hasMoreElements())
			{
				System.String name = (System.String) e.nextElement();
				System.String code = (System.String) toc.get(name);
				if (verify_only)
				{
					if (has_data(code))
						unzip_verify(zf, name);
				}
				else
					unzip_code(code, name);
				leftovers.removeElement(name);
			}
			// an empty toc leaves the tables null (get_maps/get_files/get_depends): not a map archive
			if (!verify_only && maps == null)
				throw new java.io.IOException("no rows in control/toc: " + archname);
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		private void  unzip_code(System.String code, System.String fname)
		{
			// Get the data associated with the code, create Hashtables
			// if need be...
			int x;
			// All four tables are created together on the first row, so after that none of the
			// getters returns null.
			if (maps == null)
			{
				maps = new java.util.Hashtable();
				classes = new java.util.Hashtable();
				files = new java.util.Hashtable();
				depends = new java.util.Vector();
			}
			
			// Where Maps go...
			if (com.ms.vjsharp.lang.StringImpl.equals(code, "M"))
			{
				// Map bytes are stored in maps under the entry name.
				sbyte[] buf = unzip_file_bytes(zf, fname);
				//	Check if the MCM is scrambled
				//  If so, unscramble by xoring the data with xor_val
				if (buf.Length >= 4 && com.ms.vjsharp.lang.StringImpl.equals(com.ms.vjsharp.lang.StringImpl.createString(buf, 0, 4), xor_magic))
				{
					// The result is four bytes shorter, because the prefix is dropped before each
					// remaining byte is XORed.
					sbyte[] decrypted_buf = new sbyte[buf.Length - 4];
					for (x = 0; x < decrypted_buf.Length; x++)
						decrypted_buf[x] = (sbyte) ((sbyte) (buf[x + 4] ^ xor_val));
					buf = decrypted_buf;
				}
				maps.put(fname, buf);
			}
			else if (com.ms.vjsharp.lang.StringImpl.equals(code, "C"))
			{
				sbyte[] buf = unzip_file_bytes(zf, fname);
				// Needs JSLog.log to be assigned before any class row is reached.
				JSLog.log.println("Class from Archive : " + fname);
				classes.put(fname, buf);
			}
			else if (com.ms.vjsharp.lang.StringImpl.equals(code, "F"))
			{
				// With ext false the entry is read through and nothing is written; files maps the
				// name to the archive path.
				unzip_file(zf, fname, false, null);
				files.put(fname, (System.String) archname);
			}
			else if (com.ms.vjsharp.lang.StringImpl.equals(code, "D") || com.ms.vjsharp.lang.StringImpl.equals(code, "I"))
				depends.addElement(fname);
			else if (com.ms.vjsharp.lang.StringImpl.equals(code, "G"))
				JS.setmapUUID(fname);
            
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public virtual sbyte[] unzip_file_bytes(System.String fname)
		{
			return unzip_file_bytes(zf, fname);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public virtual sbyte[] unzip_file_bytes(ZipFile zf, System.String fname)
		{
			int i;
			int n = 0;
			ZipEntry ze = zf.getEntry(fname);
			if (ze == null)
				throw new java.io.IOException("file not found in zip: " + fname);
			// The buffer has the entry's declared size; for a 10000-byte entry, reads of 4096,
			// 4096 and 1808 fill it, and the next read asks for 0 bytes and ends the loop.
			sbyte[] buf = new sbyte[(int) ze.getSize()];
			java.io.InputStream input = zf.getInputStream(ze);
			while ((i = input.read(buf, n, buf.Length - n)) > 0)
            {
                n += i;
            }
                
			input.close();
			return buf;
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void  extractfile(System.String fname, System.String @out)
		{
			// Writes the entry to the output directory under its archive name.
			unzip_file(zf, fname, true, @out);
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual System.String unzip_file(ZipFile zf, System.String fname, bool ext, System.String output)
		{
			java.io.FileOutputStream fos = null;
			if (ext)
			{
				java.io.File target = new java.io.File(output + java.io.File.separator + fname);
				// Names such as "../x" that resolve outside output are refused before any file is
				// created.
				if (!isWithin(output + java.io.File.separator, target))
					throw new java.io.IOException("entry outside output directory: " + fname);
				fos = new java.io.FileOutputStream(target);
			}
			ZipEntry ze = zf.getEntry(fname);
			if (ze == null)
				throw new java.io.IOException("file not found in zip: " + fname);
			int n = (int) ze.getSize();
			sbyte[] buf = new sbyte[4 * 1024];
			java.io.InputStream input = zf.getInputStream(ze);
			// Counts down the declared size and also stops early if the stream ends.
			while (n > 0)
			{
				int l = input.read(buf);
				if (l < 0)
				{
					break;
				}
				if (ext)
					fos.write(buf, 0, l);
				n -= l;
			}
			if (ext)
				fos.close();
			// Hands back the output argument unchanged, which is null on the F path.
			return output;
		}
		
		private static bool isWithin(System.String baseDir, java.io.File target)
		{
			System.String basePath = new java.io.File(baseDir).getCanonicalPath();
			// The trailing separator keeps "/out" from matching "/outside/x".
			if (!basePath.EndsWith(java.io.File.separator))
				basePath = basePath + java.io.File.separator;
			System.String targetPath = target.getCanonicalPath();
			return targetPath.StartsWith(basePath, StringComparison.Ordinal);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public virtual void  unzip_verify(ZipFile zf, System.String fname)
		{
			int l;
			ZipEntry ze = zf.getEntry(fname);
			if (ze == null)
				throw new java.io.IOException("file not found in zip: " + fname);
			sbyte[] buf = new sbyte[FILE_BLKSZ];
			java.io.InputStream input = zf.getInputStream(ze);
			// Reads the entry to its end and discards the bytes, so any read failure surfaces as
			// an exception.
			while ((l = input.read(buf)) > 0)
				;
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public virtual java.io.InputStream get_inputstream(System.String fname)
		{
			ZipEntry ze = zf.getEntry(fname);
			if (ze == null)
			{
				// Unlike the unzip methods, a missing entry here is logged and gives null instead
				// of throwing.
				JSLog.log.println("No entry " + fname + " in archive");
				return null;
			}
			return zf.getInputStream(ze);
		}
		
		public virtual ZipEntry get_zent(System.String fname)
		{
			return zf.getEntry(fname);
		}
		
		public virtual java.util.Hashtable get_maps()
		{
			return maps;
		}
		
		public virtual java.util.Hashtable get_classes()
		{
			return classes;
		}
		
		public virtual java.util.Hashtable get_files()
		{
			return files;
		}
		
		public virtual java.util.Enumeration get_depends()
		{
			// Needs unpack to have handled a row first, since depends is null until then.
			return depends.elements();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual System.String translate(System.String code)
		{
			// Gives the labels for M, C and F; every other code, including D and G, gives null.
			code = com.ms.vjsharp.lang.StringImpl.intern(code);
			if (code == "M")
				return sMap;
			else if (code == "C")
				return sClass;
			else if (code == "F")
				return sFile;
			return null;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227076)]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
