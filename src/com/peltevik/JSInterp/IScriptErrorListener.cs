namespace com.peltevik.JSInterp
{
    // Receives parse and run-time errors of scripts (JS.sendScriptError); implemented by MapApi.
    public interface IScriptErrorListener
    {
        /// <summary>
        /// map and lineNum locate the error in the script.
        /// </summary>
        void scriptError(string map, int lineNum, string error);
    }
}
