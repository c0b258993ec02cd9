/*
 * Declares a Log subclass that adds a static PrintWriter, with clone and string overrides that
 * call the runtime's Java object helpers.
 */
using System;
using java.io;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.peltevik.util;

namespace com.peltevik.api
{
    public sealed class RegexpLog : Log
    {
        /// <summary>
        /// Static, so every RegexpLog instance shares one writer; it starts null, and nothing here
        /// assigns it.
        /// </summary>
        public static PrintWriter log = null;

        [JavaFlags(4227076)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;" )]
        public override Object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [JavaFlags(4227073)]
        public override String ToString()
        {
            return ObjectImpl.jloToString(this);
        }
    }
}
