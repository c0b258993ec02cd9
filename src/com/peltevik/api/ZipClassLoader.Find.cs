/*
 * Reads a named resource from the loader's archives into a byte array. Each archive is checked in
 * turn for two spellings of the entry name, and the first entry read in full is returned.
 */
using System;
using com.ms.vjsharp.lang;
namespace com.peltevik.api
{
	public partial class ZipClassLoader
	{
		// The bytes of entry name.replace('.','/')+suffix (or name+suffix as given) in the first archive holding it.
		private sbyte[] findInArchives(System.String name, System.String suffix)
		{
			if (name == null)
				return null;
			System.String sfx = (suffix == null) ? "" : suffix;
			// For "a.b.C" and ".class" the names are "a/b/C.class" then "a.b.C.class"; a null
			// suffix adds nothing.
			System.String[] names = { new java.lang.StringBuffer().append(StringImpl.replace(name, '.', '/')).append(sfx).ToString(), new java.lang.StringBuffer().append(name).append(sfx).ToString() };
			java.util.Enumeration e = archives.elements();
			while (e.hasMoreElements())
			{
				com.peltevik.JSInterp.ZipFile zf = (com.peltevik.JSInterp.ZipFile) e.nextElement();
				for (int i = 0; i < names.Length; i++)
				{
					com.peltevik.JSInterp.ZipEntry ze = zf.getEntry(names[i]);
					if (ze == null)
						continue;
					try
					{
						java.io.InputStream @in = zf.getInputStream(ze);
						java.io.ByteArrayOutputStream @out = new java.io.ByteArrayOutputStream();
						sbyte[] buf = new sbyte[4096];
						int n;
						while ((n = @in.read(buf)) != -1)
							@out.write(buf, 0, n);
						@in.close();
						return @out.toByteArray();
					}
					catch (java.io.IOException ex)
					{
						// A read failure is logged, and the search goes on with the next name or
						// archive.
						com.peltevik.api.ApiLog.log.println(new java.lang.StringBuffer().append("ClassLoad\t[Map Archive]\t: cannot read ").append(names[i]).append(" : ").append(ex).ToString());
					}
				}
			}
			// null when no archive holds either name, or when every read failed.
			return null;
		}
	}
}
