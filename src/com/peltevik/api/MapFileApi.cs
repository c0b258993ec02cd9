using System;

using com.ms.lang;
using com.ms.vjsharp.lang;
using java.io;

using com.ms.vjsharp.cor;
namespace com.peltevik.api {
    /**
    * This is the API to access "file utility" functions provided by the agent.<br>
    *
    * <h1>DESCRIPTION OF API OPERATIONS</h1>
    * Each API function is implemented by a handler class, which must inherit this abstract class.
    * This class abstracts parameters to the API function.
    * <p>
    * This base class provides general services required by almost all "file utility" API calls,
    * such as path/file exclusion checking.
    * <p>
    * A "file utility" instance remembers context where this instane was created. That is, it is
    * unique per agent-subframe.
    *
    * <p><h1>CLIENT RESPONSE</h1>
    * Each operation sends an "XMLEntity" object back, which contains informations related to that
    * operation.
    * <p>By checking the object, client can determine if other expectations
    * are met, or postpone further actions.
    * </p>
    *
    * @see com.peltevik.api.XMLEntity#XMLEntity
    * @see com.peltevik.api.ApiLog#log
    * @see com.peltevik.api.MapError#MapError
    * @version 1.0
    * @since API 1.0
    */
    public abstract partial class MapFileApi : MapError {
        /**
         * this references the ApiContext object
         @serial
         */
            [com.ms.vjsharp.cor.JavaFlags(4)] public ApiContext ctx;
        /**
         * This is returned as a value of "reason" attribute when operation was aborted due to security policy
         */
        public const  String PATH_EXCLUDED = "SECURITY_VIOLATION_PATH_EXCLUDED";
        public const  String FILE_EXCLUDED = "SECURITY_VIOLATION_FILE_EXCLUDED";
        public const  String SEARCH_NOT_FOUND = "STRING_NOT_FOUND";
        public const  String SEARCH_FAILED = "SEARCH_FAILED";
        public const  String SEARCHREPLACE_FAILED = "SEARCH_REPLACE_FAILED";
        public const  String SEC_FILE_READ = "SECURITY_VIOLATION_FILE_READ_DENIED";
        public const  String SEC_FILE_WRITE = "SECURITY_VIOLATION_FILE_WRITE_DENIED";
        public const  String SEC_FILE_DELETE = "SECURITY_VIOLATION_DELETE_DENIED";
        public const  String APPEND_FAILED = "FILE_API_APPEND_FAILED";
        public const  String PREPEND_FAILED = "FILE_API_PREPEND_FAILED";
        public const  String FILE_WRITE_FAILED = "FILE_WRITE_FAILED";
        public const  String TAIL_FAILED = "FILE_API_TAIL_FAILED";
        public const  String HEAD_FAILED = "FILE_API_HEAD_FAILED";
        public const  String GREP_FAILED = "GREP_FAILED";
        public const  String TMPFILE_CREATE_FAILED = "TEMPFILE_CREATION_FAILED";
        public const  String COPY_FILE_FAILED = "COPY_FILE_FAILED";
        public const  String MOVE_FILE_FAILED = "MOVE_FILE_FAILED";
        public const  String FILE_NOT_FOUND = "FILE_NOT_FOUND";
        //applies to HTTP:// only
        public const  String MALFORMED_URL = "MALFORMED_URL";
        //applies to ListDir
        public const  String DIRID_INVALID = "DIRID_INVALID";
        public const  String DIR_EXCLUDED = "SECURITY_VIOLATION_DIRECTORY_EXCLUDED";
        public const  String NET_ACCESSES_EXCLUDED = "SECURITY_VIOLATION_NET_ACCESSES_EXCLUDED";
        public const  String INVALID_FILE = "INVALID_FILE";
        public const  String INVALID_DIR = "INVALID_DIRECTORY";
        /**
         * This is returned in "return code" attribute, if security violation.
         @serial
         */
        public const  int RETCODE_SECURITY_VIOLATION = 1;
        /**
         * This is returned in "return code" attribute, if invalid arguments are given
         * (that is, either not enough argument, or missing required arguments)
         @serial
         */
        public const  int RETCODE_INVALID_ARG = 2;
        /**
         * This is returned in "return code" attribute, if deleteFile() failed.
         @serial
         */
        public const  int RETCODE_DELETE_FAILED = 3;
        public const  int RETCODE_HEAD_FAILED = 4;
        public const  int RETCODE_TAIL_FAILED = 5;
        public const  int RETCODE_TMPFILE_CREATE_FAILED = 6;
        public const  int RETCODE_FILE_WRITE_FAILED = 7;
        public const  int RETCODE_APPEND_FAILED = 8;
        public const  int RETCODE_PREPEND_FAILED = 9;
        public const  int RETCODE_COPY_FAILED = 10;
        /**
         * This is returned in "return code" attribute, if desktop shortcut is not created.
         @serial
         */
        public const  int RETCODE_INVALID_DESKTOP_SHORTCUT = 11;
        /**
         * This is returned in "return code" attribute, if a user requested to unregister shortcuts which are not
         * installed at startup menu.
         @serial
         */
        public const  int RETCODE_INVALID_STARTMENU_LINK = 12;
        /**
         * This is returned in "return code" attribute, if a raw file handling operation was requested but
         * file not found.
         @serial
         */
        public const  int RETCODE_FILE_NOT_FOUND = 13;
        public const  int RETCODE_GET_PATH_FAILED = 14;
        public const  int RETCODE_DIR_ACCESS_FAILED = 15;
        public const  int RETCODE_GET_LOADED_MODULES_FAILED = 16;
        public const  int RETCODE_GET_PROPERTIES_FAILED = 17;
        public const  int RETCODE_GET_PROPERTIES_AND_VERSIONS_FAILED = 18;
        public const  int RETCODE_GET_DLL_INFO_FAILED = 19;
        public const  int RETCODE_GET_VERSIONS_FAILED = 20;
        public const  int RETCODE_MOVE_FILE_FAILED = 21;
        public const  int RETCODE_SEARCH_FAILED = 22;
        public const  int RETCODE_SEARCHREPLACE_FAILED = 23;
        public const  int RETCODE_SET_ATTR_FAILED = 24;
        public const  int RETCODE_MKDIR_FAILED = 25;
        public const  int RETCODE_DIR_INVALID = 26;
        public const  bool DEBUG = false;
        /**
         * Constructor.
         *
         * @param ctx		ApiContext instance
        */
        public MapFileApi(com.peltevik.api.ApiContext ctx) {
            this.ctx = ctx;
        }
        /**
         * check if a filepath is blocked.
         *
         * @param path		a file path
         * @param typeAccess	'r' for read access, 'w' for write, 'd' for delete
         * @return			XMLEntity object, marked interesting if access is not allowed
         */
        public virtual XMLEntity IsPathExcluded(String path, char typeAccess) {
            // Passes no operation name; the other callers in this class pass their own, such as
            // "FileApi" or "MakeDirectory".
            return IsPathExcluded(path, typeAccess, (String)null);
        }
        public virtual XMLEntity CopyFileFromUrl(String strURL, String dest) {
            XMLEntity top = new XMLEntity("CopyFileFromUrl");
            top.AddAttribute("URL", strURL);
            // Same as the three-argument form with progress false.
            return httpconnect(strURL, dest, top, false);
        }
        public virtual XMLEntity CopyFileFromUrl(String strURL, String dest, bool progress) {
            XMLEntity top = new XMLEntity("CopyFileFromUrl");
            top.AddAttribute("URL", strURL);
            return httpconnect(strURL, dest, top, progress);
        }
        /**
         * convenience function: check short-lived files.
         *
         @return	File object or null
        */
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public virtual File checkFileArg(String filename, XMLEntity top, char op) {
            ApiLog.log.println("checkFileArg(" + filename + ","
                    + "XMLEntity=top," + op + ")");
            /* if a file is not allowed to be accessed, don't reveal the existence
             * of the file
             */
            if (filename == null) {
                top.SetInteresting(INVALID_FILE);
                return null;
            }
            // The exclusion check runs before any existence test, so an excluded file gets the
            // same security reason whether or not it exists.
            XMLEntity tmp = IsPathExcluded(filename, op, "FileApi");
            if (tmp.isInteresting) {
                // Every access type other than 'r', including 'd', is reported as a write denial.
                if (op == 'r')
                    top.SetInteresting(SEC_FILE_READ);
                else
                    top.SetInteresting(SEC_FILE_WRITE);

                return null;
            }

            File f = new File(filename);
            // A returned File always exists, is readable and is a regular file; a directory yields
            // INVALID_FILE.
            if (!f.exists() || !f.canRead() || !f.isFile()) {
                top.SetInteresting(INVALID_FILE);
                return null;
            }
            return f;
        }
        /**
         *
         * create a directory
         *
         @param fullPath	directory path, without any wildcard
         @return		XMLEntity object
        */
        public virtual XMLEntity MakeDirectory(String fullPath) {
            XMLEntity top = new XMLEntity("MakeDirectory");
            // Null and empty paths are rejected before the path attribute is added or the
            // exclusion check runs.
            if (fullPath == null || StringImpl.length(fullPath) == 0)
                return paramError(top, "fullPath");
            top.AddAttribute("path", fullPath);
            XMLEntity tmpEntity = IsPathExcluded(fullPath, 'w', "MakeDirectory");
            // On exclusion the exclusion reply itself is returned, not top, so it carries no
            // "path" attribute set here.
            if (tmpEntity.IsInteresting())
                return tmpEntity;
            ApiLog.log.println("full path is " + fullPath);
            // Both separators are mapped to the platform one, so "a/b\c" becomes "a\b\c" on
            // Windows and "a/b/c" elsewhere.
            String dir = StringImpl.replace(fullPath, '/', File.separatorChar);
            dir = StringImpl.replace(dir, '\\', File.separatorChar);
            ApiLog.log.println(" file sepe is " + File.separator);
            ApiLog.log.println("dir is " + dir);
            File f = new File(dir);
            if (!f.exists() ) {
                ApiLog.log.println("MakeDirectory(" + fullPath +
                    ") directory does not exist");
                // mkdirs also creates missing parents. Success is judged by the exists test below
                // rather than by its result.
                f.mkdirs();
            }
            if (!f.exists() ) {
                top.SetInteresting("MAKE_DIRECTORY_FAILED");
                top.SetReturnCode(RETCODE_MKDIR_FAILED);
            }
            return top;
        }
        public virtual XMLEntity DeleteFile(String src) {
            String name = "DeleteFile";
            XMLEntity top = new XMLEntity(name);
            // Concatenating with "" keeps a null src from being passed as the attribute value. The
            // attribute is added before the argument check, so even a parameter error reply
            // carries it.
            top.AddAttribute("path", "" + src);
            if (src == null || StringImpl.length(src) == 0)
                return paramError(top, "src");
            XMLEntity tmpEntity = IsPathExcluded(src, 'd', name);
            if (tmpEntity.IsInteresting())
                return tmpEntity;
            File f = new File(src);
            if (f.exists() ) {
                // Directories are never deleted here. They are reported with the
                // security-violation code, as is a file whose delete call fails.
                if (f.isDirectory()) {
                    top.SetReturnCode(RETCODE_SECURITY_VIOLATION);
                    top.SetInteresting("DIRECTORY_DELETE_FAILED");
                }
                else if (!f.delete()) {
                    top.SetReturnCode(RETCODE_SECURITY_VIOLATION);
                    top.SetInteresting("FILE_DELETE_FAILED");
                }
            }
            else {
                // A missing file gets return code 4 here, the same value FileExists sets for a
                // missing path.
                top.SetReturnCode(4);
                top.SetInteresting(FILE_NOT_FOUND);
            }
            return top;
        }

        public virtual XMLEntity FileExists(String filePath) {
            String name = "FileExists";
            bool errFileNotFound = true;
            XMLEntity top = new XMLEntity(name);
            top.AddAttribute("path", "" + filePath);
            // Only null is rejected; an empty string goes on to the exclusion and existence
            // checks.
            if (filePath == null) {
                top.SetReturnCode(RETCODE_INVALID_ARG);
                top.SetInteresting(ERR_PARAMETER);
                return top;
            }
            // An excluded path returns before its existence is tested, so the reply reveals
            // nothing about whether it exists.
            XMLEntity tmpEntity = IsPathExcluded(filePath, 'r', name);
            if (tmpEntity.IsInteresting())
                return tmpEntity;
            File f = new File(filePath);
            if (!f.exists() ) {
                top.SetInteresting(FILE_NOT_FOUND);
                top.SetReturnCode(4);
            }

            // The audit entry is written whether or not the file exists, but not for a null or
            // excluded path.
            AuditLog.write(mc.bind("checkIfFileExists",
                "Check if file {0} exists", filePath));
            return top;
        }

    }
}
