/*
 * A class loader that looks up classes and resources in the system loader first and then in
 * registered archives, caching each class it defines. loadClass checks its own cache, then
 * findSystemClass, then the rawClassBytes table (under the dotted name, with or without ".class"),
 * and then findInArchives. Bytes it finds go through defineClass into the cache.
 * getResourceAsStream also looks in the system loader first and, on a miss, searches the archives
 * by base name and suffix. Each step is logged to ApiLog.log, so that writer must be set first.
 */
using System;
using com.peltevik.JSInterp;
using com.ms.vjsharp.io;
using com.ms.vjsharp.lang;
namespace com.peltevik.api
{
	
	public partial class ZipClassLoader:java.lang.ClassLoader
	{
		/// <summary>
		/// Class bytes keyed by dotted name, with or without ".class"; this table is checked before
		/// the archives.
		/// </summary>
		private java.util.Hashtable rawClassBytes;
		/// <summary>
		/// Classes this loader has defined, keyed by the name passed to loadClass; a repeat request
		/// returns the same Class object.
		/// </summary>
		private java.util.Hashtable classes;
		/// <summary>
		/// Archives keyed by ZipFile.getName().
		/// </summary>
		private java.util.Hashtable archives;
		private System.String tmpDir;
		
		public ZipClassLoader()
		{
			this.rawClassBytes = new java.util.Hashtable();
			this.classes = new java.util.Hashtable();
			this.archives = new java.util.Hashtable();
			tmpDir = null;
			System.String d = java.lang.System.getProperty("peltevik.installpath");
			// The temp directory is the peltevik.installpath property plus the separator and
			// "tmp"; if the property is unset, the path starts with "null", e.g. "null/tmp".
			tmpDir = new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(d).append(java.io.File.separator).ToString()).append("tmp").ToString();
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/ClassNotFoundException;")]
		public override java.lang.Class loadClass(System.String className)
		{
			// Resolves by default, unlike ClassLoader.loadClass(String), which passes false.
			return loadClass(className, true);
		}
		
		public virtual void  addArchive(com.peltevik.JSInterp.ZipFile archive)
		{
			System.String fileName = archive.getName();
			com.peltevik.JSInterp.ZipFile old = (com.peltevik.JSInterp.ZipFile) archives.get(fileName);
			// The first archive registered under a name stays; a later one with the same name is
			// ignored.
			if (old == null)
				archives.put(fileName, archive); 
		}
		
		public override java.io.InputStream getResourceAsStream(System.String name)
		{
			java.io.InputStream s = base.getResourceAsStream(name);
			if (s != null)
			{
				com.peltevik.api.ApiLog.log.println(new java.lang.StringBuffer().append("ClassLoad\t[System]\t: ").append(name).ToString());
				return s;
			}
			System.String ssuffix = null;
			System.String sname = name;
			// Splits at the last dot: "images/icon.gif" gives "images/icon" and ".gif". A name
			// with no dot, or only a leading dot, keeps ssuffix null. A dot in a directory part
			// splits there, so "a.b/c" gives "a" and ".b/c".
			int lastdot = StringImpl.lastIndexOf(name, '.');
			if (lastdot > 0)
			{
				ssuffix = new java.lang.StringBuffer().append(".").append(StringImpl.substring(name, lastdot + 1)).ToString();
				sname = StringImpl.substring(sname, 0, lastdot);
			}
			sbyte[] bytes = findInArchives(sname, ssuffix);
			if (bytes == null)
				return null;
			com.peltevik.api.ApiLog.log.println(new java.lang.StringBuffer().append("ClassLoad\t[Map Archive]\t: ").append(name).ToString());
			return new java.io.ByteArrayInputStream(bytes);
		}
		
		public override java.net.URL getResource(System.String name)
		{
			com.peltevik.api.ApiLog.log.println(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append("getResource(").append(name).ToString()).append(") not implemented").ToString());
			// Archives are not searched here; only the base lookup runs.
			return base.getResource(name);
		}
		
		/// <summary>
		/// Synchronized on the instance, so concurrent requests for one name see the cache entry
		/// the first request stores instead of both reaching defineClass.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/ClassNotFoundException;")]
		public override java.lang.Class loadClass(System.String className, System.Boolean resolveIt)
		{
			java.lang.Class result = (java.lang.Class) classes.get(className);
			if (result != null)
			{
				com.peltevik.api.ApiLog.log.println(new java.lang.StringBuffer().append("ClassLoad\t[Cache]\t: ").append(className).ToString());
				return result;
			}
			try
			{
				// A system class wins over an archive copy with the same name;
				// ClassNotFoundException here just moves on to the map's own sources.
				result = findSystemClass(className);
				if (result != null)
				{
					com.peltevik.api.ApiLog.log.println(new java.lang.StringBuffer().append("ClassLoad\t[System]\t: ").append(className).ToString());
					return result;
				}
			}
			catch (java.lang.ClassNotFoundException e)
			{
			}
			// Slashes become dots only for the rawClassBytes keys, e.g. "com/x/Foo" becomes
			// "com.x.Foo"; findInArchives gets the name as passed.
			System.String classFile = StringImpl.replace(className, '/', '.');
			sbyte[] data = (sbyte[]) rawClassBytes.get(classFile);
			if (data == null)
			{
				data = (sbyte[]) rawClassBytes.get(new java.lang.StringBuffer().append(classFile).append(".class").ToString());
				if (data == null)
					data = findInArchives(className, ".class");
				else
					com.peltevik.api.ApiLog.log.println(new java.lang.StringBuffer().append("ClassLoad\t[Map Class]\t: ").append(className).ToString());
			}
			else
				com.peltevik.api.ApiLog.log.println(new java.lang.StringBuffer().append("ClassLoad\t[Map Class]\t: ").append(className).ToString());
			if (data == null)
				throw new java.lang.ClassNotFoundException(classFile);
			com.peltevik.api.ApiLog.log.println(new java.lang.StringBuffer().append("ClassLoad\t[Map Archive]\t: ").append(className).ToString());
			result = makeClass(className, data, resolveIt);
			// Cached under the name as requested, so "a/B" and "a.B" are separate cache entries.
			classes.put(className, result);
			return result;
		}
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/ClassFormatError;")]
		private java.lang.Class makeClass(System.String className, sbyte[] classData, System.Boolean resolveIt)
		{
			java.lang.Class result = defineClass(className, classData, 0, classData.Length);
			if (result == null)
				throw new java.lang.ClassFormatError(className);
			// resolveIt links the class now rather than at first use.
			if (resolveIt)
				resolveClass(result);
			return result;
		}
		[com.ms.vjsharp.cor.JavaFlags(0x408004)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public override System.Object MemberwiseClone()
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
