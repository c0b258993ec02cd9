/*
 * Static logging hook in which log is a shared PrintWriter assigned elsewhere and isNullLogger
 * turns output off. printStackTrace writes a throwable's trace to log only while isNullLogger is
 * false, so log must be assigned before that flag is left false.
 */
using System;


namespace com.peltevik.JSInterp
{


    [com.ms.vjsharp.cor.JavaFlags(48)]
    public sealed class CLLog : com.peltevik.util.Log
    {
        [com.ms.vjsharp.cor.JavaFlags(8)]
        public static java.io.PrintWriter log;

        [com.ms.vjsharp.cor.JavaFlags(8)]
        public static bool isNullLogger;

        /// <summary>
        /// Uses no instance state, so every caller writes to the one static writer.
        /// </summary>
        public static void printStackTrace(java.lang.Throwable t)
        {
            if (!isNullLogger)
                t.printStackTrace(log);
        }

        [com.ms.vjsharp.cor.JavaFlags(0)]
        public CLLog():base()
        {
        }

        [com.ms.vjsharp.cor.JavaFlags(4227076)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public override System.Object MemberwiseClone()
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
