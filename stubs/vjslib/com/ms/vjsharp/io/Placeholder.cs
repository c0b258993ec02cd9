// Part of the stand-in for the Visual J# runtime (vjslib).
namespace com.ms.vjsharp.io
{
    // The namespace is only imported by the code; nothing in it is used.
    internal static partial class Placeholder { }
}
