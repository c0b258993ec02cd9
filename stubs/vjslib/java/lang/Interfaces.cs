// Part of the stand-in for the Visual J# runtime (vjslib).
namespace java.lang
{
    public partial interface Runnable { void run(); }
    public partial interface Cloneable { }
}
