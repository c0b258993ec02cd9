/*
 * Filename filter for File.list that accepts .dll and .exe files, the ones getApiClassByName tries
 * to load as .NET assemblies.
 */
using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using com.peltevik.util;
using java.lang;
using java.io;
using java.util;

namespace com.peltevik.api
{
    [JavaFlags(32), JavaInterfaces("1;java/io/FilenameFilter;")]
	public class AssemblyFilter : FilenameFilter
	{
        public virtual bool accept(File dir, string name)
        {
            // Matching ignores case, so "Plugin.DLL" passes; the directory argument is not used.
            string text = name.ToLower();
            if (text.EndsWith(".dll"))
            {
                return true;
            }
            if (text.EndsWith(".exe"))
            {
                return true;
            }
            return false;
        }
        [JavaFlags(0)]
        public AssemblyFilter()
        {
        }
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227076)]
        public new virtual object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        [JavaFlags(4227073)]
        public override string ToString()
        {
            return ObjectImpl.jloToString(this);
        }
    }
}
