/*
 * Stores string arguments under case-insensitive keys: both put and get lowercase the key, so
 * "Name" and "NAME" share one entry.
 */
using System;
using java.util;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.peltevik.api
{
    public class ArgSet
    {
        private Hashtable args;

        public ArgSet()
        {
            args = new Hashtable();
        }

        public virtual String get( string key)
        {
            // A null key returns null before the key is lowercased.
            if ((Object)key == (Object)null)
                return null;
            Object obj = args.get(StringImpl.toLowerCase(key));
            if (obj == null)
                return null;            
            // Only a value whose class is exactly String is returned; the Boolean marker that put
            // stores for a null value falls through to null.
            if ((Object)ObjectImpl.getClass(obj) == (Object)java.lang.Class.FromType(typeof(String)))
                return (String)obj;
            return null;
        }

        public virtual void put( string key, string val)
        {
            if ((Object)key == (Object)null)
                return;
            // A null value still creates an entry, stored as Boolean false, but get reports it as
            // null, just like a missing key.
            if ((Object)val == (Object)null)
                args.put(StringImpl.toLowerCase(key), new java.lang.Boolean( false ) );
            else
                args.put(StringImpl.toLowerCase(key), val);
        }

        [JavaFlags(4227076)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual Object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [JavaFlags(4227073)]
        public override string  ToString()
        {
            return ObjectImpl.jloToString(this);
        }
    }
}
