// Part of the stand-in for the Visual J# runtime (vjslib).
namespace com.ms.vjsharp.util
{
    public static partial class Utilities
    {
        public static void cleanupAfterMainReturns() { java.lang.System.@out.flush(); java.lang.System.err.flush(); }
    }

    public partial class JavaException : java.lang.RuntimeException { }
}
