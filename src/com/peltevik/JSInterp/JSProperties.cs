namespace com.peltevik.JSInterp
{
    // System properties for the script APIs (MapApi: os.name, os.version, os.arch).
    public class JSProperties
    {
        public static string getPropertyStatic(string key)
        {
            // Null when the key is unset or the security manager refuses the read.
            try
            {
                return java.lang.System.getProperty(key);
            }
            catch (java.lang.SecurityException e)
            {
                return null;
            }
        }
    }
}
