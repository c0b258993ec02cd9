namespace com.peltevik.JSInterp
{
    // The engine the interpreter runs for (MapApi); JS.setEngine / JS.eval. No member is called by JS.
    public interface IEngine
    {
    }
}
