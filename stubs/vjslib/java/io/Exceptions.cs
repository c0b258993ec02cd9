// Part of the stand-in for the Visual J# runtime (vjslib).
namespace java.io
{
    public partial class IOException : java.lang.Exception { public IOException() { } public IOException(string s) : base(s) { } }
    public partial class FileNotFoundException : IOException { public FileNotFoundException(string s) : base(s) { } }
    public partial class InterruptedIOException : IOException { public InterruptedIOException(string s) : base(s) { } }
    public partial class UnsupportedEncodingException : IOException { public UnsupportedEncodingException(string s) : base(s) { } }
    public partial class CharConversionException : IOException { public CharConversionException() { } public CharConversionException(string s) : base(s) { } }

    // Turns .NET I/O failures into the java.io exceptions the callers catch.
    internal static partial class IOErrors
    {
        internal static global::System.Exception Map(global::System.Exception e, string path = null)
        {
            switch (e)
            {
                case java.lang.Throwable _: return e;
                case global::System.IO.FileNotFoundException _:
                case global::System.IO.DirectoryNotFoundException _:
                    return new FileNotFoundException(path != null ? path + " (No such file or directory)" : e.Message);
                case global::System.UnauthorizedAccessException _:
                    return path != null ? new FileNotFoundException(path + " (Permission denied)") : new IOException(e.Message);
                case global::System.ObjectDisposedException _: return new IOException("Stream closed");
                case global::System.Net.Sockets.SocketException se when se.SocketErrorCode == global::System.Net.Sockets.SocketError.TimedOut:
                    return new InterruptedIOException("Receive timed out");
                case global::System.Net.Sockets.SocketException _: return new java.net.SocketException(e.Message);
                case global::System.IO.InvalidDataException _: return new IOException(e.Message);
                case global::System.IO.IOException _: return new IOException(e.Message);
                case global::System.NotSupportedException _: return new IOException(e.Message);
                default: return e;
            }
        }
    }
}
