using com.peltevik.util;

namespace com.peltevik.api
{
    // This class contains general methods that all API classes use
    public abstract class MapError
    {
        /// <summary>
        /// Null until assigned; nothing in this class sets it.
        /// </summary>
        public static MessageCatalog mc;

        /*
         * These are logging Strings that are put into the LIT log files
         * to explain the current error state
         */
        public const string ERR_SECURITY = "SECURITY_ERROR";
        public const string ERR_NOT_FOUND = "NOT_FOUND";
        public const string ERR_FAILED = "OPERATION_FAILED";
        public const string ERR_PARAMETER = "BAD_ARGUMENT";
        public const string ERR_NO_IMPL = "NOT_IMPLEMENTED";
        public const string ERR_NO_INIT = "NOT_INITIALIZED";
        public const string ERR_TIMEOUT = "OPERATION_TIMED_OUT";

        // store internal error numbers to return to the application
        public const int ESECURITY = 1;         // security error
        public const int EPARAM    = 2;         // parameter error
        public const int EEXCEPTION= 4;         // exception error

        public const int ENOENT = 10;           // does not exist
        public const int EACCESS = 11;          // caller does not have access to the resource

        public const int EFAILED = 12;          // generic failure
        public const int EFATAL = 13;           // fatal runtime failure

        public const int ENOIMPL = 14;          // method not implemented

        public const int ENOINIT = 15;          // resource not initialized

        public const int ETIMEOUT = 16;         // operation timed out

        // returns an internal message catalog so that messages can be retrieved using
        // keys
        public static MessageCatalog getMessageCatalog() {
            return mc;
        }

        /// <summary>
        /// Each helper marks the given entity with a log string and a return code, then returns the
        /// same entity so calls can be chained. A null entity throws.
        /// </summary>
        public static XMLEntity paramError(XMLEntity e, string paramName) {
            e.SetInteresting(ERR_PARAMETER);
            // Unlike the other helpers, this attribute is added even when paramName is null.
            e.AddAttribute("bad_parameter", (object)paramName);
            e.SetReturnCode(EPARAM);

            return e;
        }

        public static XMLEntity securityError(XMLEntity e) {
            e.SetInteresting(ERR_SECURITY);
            e.SetReturnCode(ESECURITY);
            return e;
        }

        public static XMLEntity notFoundError(XMLEntity e, string name) {
            e.SetInteresting(ERR_NOT_FOUND);
            e.SetReturnCode(ENOENT);

            // A null name only skips the attribute; the error state is still set.
            if (name != null) e.AddAttribute("name", (object)name);

            return e;
        }

        public static XMLEntity noImplError(XMLEntity e, string methname) {

            e.SetInteresting(ERR_NO_IMPL);
            e.SetReturnCode(ENOIMPL);

            if (methname != null) e.AddAttribute("method", (object)methname);

            return e;
        }

        public static XMLEntity noInitError(XMLEntity e, string name) {

            e.SetInteresting(ERR_NO_INIT);
            e.SetReturnCode(ENOINIT);

            if (name != null) e.AddAttribute("uninitializedObject", (object)name);

            return e;
        }
    }
}
