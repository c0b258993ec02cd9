namespace com.peltevik.JSInterp
{
    // Checks every reflective call of a script before it is made (JS.dispatchCheck); implemented by
    // MethodLogger. Throws MethodCheckException to refuse the call.
    public interface IMethodCheckListener
    {
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/peltevik/JSInterp/MethodCheckException;")]
        void dispatchCheck(java.lang.Class cls, string method, java.lang.Class[] args, string map, int line);
    }
}
