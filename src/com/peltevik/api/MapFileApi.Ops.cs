/*
 * Implements file operations for map scripts, each of which reports through an XMLEntity. A
 * failure sets an interesting message and a return code instead of throwing, and the operations
 * that change files write an audit line. Operations that take a path first call IsPathExcluded
 * with the access they need ('r', 'w' or 'd'), which consults the process security manager. The
 * abstract DIRID forms turn a directory id and a relative path into a full path for the same
 * checks. Head and Tail share headTail, Append and Prepend share PrependAppend, and httpconnect
 * downloads a URL into a file after a write check on the file and a connect check on the host.
 */
using System;

using com.ms.vjsharp.lang;
using java.io;

namespace com.peltevik.api {
    // The file operations of the "file utility" API: the security check, downloads, head/tail,
    // append/prepend, CRC32, directory delete; their DIRID forms are FileApi's (it resolves DIRIDs).
    public abstract partial class MapFileApi {
        /**
         * check a path against the security policy of the running engine (java.lang.System.getSecurityManager()).
         *
         * @param typeAccess	'r' for read access, 'w' for write, 'd' for delete
         * @return			XMLEntity named apiName, interesting (PATH_EXCLUDED, RETCODE_SECURITY_VIOLATION,
         *				"accessRequested") if the access is not allowed
         */
        public virtual XMLEntity IsPathExcluded(String path, char typeAccess, String apiName) {
            // The entity takes apiName when one is given, so callers such as DeleteDirectory get a
            // result named after themselves.
            XMLEntity top = new XMLEntity(apiName != null ? apiName : "PathExcluded");
            if (path == null || StringImpl.length(path) == 0)
                return paramError(top, "path");
            top.AddAttribute("path", path);
            java.lang.SecurityManager sm = java.lang.System.getSecurityManager();
            // Without a security manager no path is excluded, and the plain entity is returned.
            if (sm == null)
                return top;
            try {
                // Any typeAccess other than 'w' or 'd' is checked as a read.
                if (typeAccess == 'w')
                    sm.checkWrite(path);
                else if (typeAccess == 'd')
                    sm.checkDelete(path);
                else
                    sm.checkRead(path);
            }
            catch (java.lang.SecurityException e) {
                ApiLog.log.println("IsPathExcluded(" + path + "," + typeAccess + ") : " + e.getMessage());
                top.SetInteresting(PATH_EXCLUDED);
                top.AddAttribute("accessRequested", "" + typeAccess);
                top.SetReturnCode(RETCODE_SECURITY_VIOLATION);
            }
            return top;
        }

        /**
         * the full path of path relative to the directory DIRID, with the security check for typeAccess
         * (attribute "path"); FileApi resolves the DIRIDs (GetFullPath), as it does in the DIRID forms below.
         */
        public abstract XMLEntity resolvePath(int DIRID, String path, char typeAccess, String apiName);

        public abstract bool IsPathExcluded(String path, int DIRID);

        public abstract XMLEntity CopyFileFromUrl(String strURL, String dest, int DIRID);

        public abstract XMLEntity CopyFileFromUrl(String strURL, String dest, int DIRID, bool progress);

        /**
         * download an http(s) URL into the file dest (attributes of top: "URL", "path", "size").
         */
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public virtual XMLEntity httpconnect(String strURL, String dest, XMLEntity top, bool progress) {
            Uri uri = null;
            // Only absolute http and https URLs pass; a null or relative string, or another scheme
            // such as ftp, gives MALFORMED_URL.
            if (strURL == null || !Uri.TryCreate(strURL, UriKind.Absolute, out uri) || (uri.Scheme != "http" && uri.Scheme != "https")) {
                top.SetInteresting(MALFORMED_URL);
                top.SetReturnCode(RETCODE_INVALID_ARG);
                return top;
            }
            if (dest == null || StringImpl.length(dest) == 0)
                return paramError(top, "dest");
            top.AddAttribute("path", dest);
            // When the destination is refused, the write check's own entity, named
            // CopyFileFromUrl, is returned in place of top.
            XMLEntity exclusion = IsPathExcluded(dest, 'w', "CopyFileFromUrl");
            if (exclusion.isInteresting)
                return exclusion;
            java.lang.SecurityManager sm = java.lang.System.getSecurityManager();
            try {
                if (sm != null)
                    sm.checkConnect(uri.Host, uri.Port);
            }
            catch (java.lang.SecurityException) {
                top.SetInteresting(NET_ACCESSES_EXCLUDED);
                top.SetReturnCode(RETCODE_SECURITY_VIOLATION);
                return top;
            }
            if (progress)
                MapApi.sendStatus("Downloading " + strURL);
            try {
                byte[] data;
                // The whole body is read into memory synchronously before the file is opened, so a
                // failed request leaves dest untouched.
                using (var client = new System.Net.Http.HttpClient())
                    data = client.GetByteArrayAsync(uri).GetAwaiter().GetResult();
                FileOutputStream fos = new FileOutputStream(dest);
                // The object cast lets the CLR pass the byte[] where the Java stream expects
                // sbyte[], without a copy.
                fos.write((sbyte[])(object)data, 0, data.Length);
                fos.close();
                top.AddAttribute("size", data.Length);
                AuditLog.write(mc.bind("copyFileFromUrl", "Copied {0} to {1}", strURL, dest));
            }
            catch (IOException e) {
                // java.io errors, which come from writing the file, are reported as a write
                // failure; any other exception, such as a failed HTTP request, falls to the next
                // handler as a copy failure.
                ApiLog.log.println("httpconnect(" + strURL + ") : " + e);
                top.SetInteresting(FILE_WRITE_FAILED);
                top.SetReturnCode(RETCODE_FILE_WRITE_FAILED);
            }
            catch (System.Exception e) {
                ApiLog.log.println("httpconnect(" + strURL + ") : " + e.Message);
                top.SetInteresting(COPY_FILE_FAILED);
                top.SetReturnCode(RETCODE_COPY_FAILED);
            }
            if (progress)
                MapApi.sendStatus("Downloaded " + strURL);
            return top;
        }

        public abstract XMLEntity DeleteFile(String src, int DIRID);

        /**
         * delete a directory and everything in it.
         */
        public virtual XMLEntity DeleteDirectory(String fullPath) {
            XMLEntity top = new XMLEntity("DeleteDirectory");
            if (fullPath == null || StringImpl.length(fullPath) == 0)
                return paramError(top, "fullPath");
            top.AddAttribute("path", fullPath);
            // Deleting needs 'd' access on the directory itself.
            XMLEntity tmpEntity = IsPathExcluded(fullPath, 'd', "DeleteDirectory");
            if (tmpEntity.IsInteresting())
                return tmpEntity;
            File f = new File(fullPath);
            // A plain file or a missing path is refused here rather than handed to the native
            // delete.
            if (!f.isDirectory()) {
                top.SetInteresting(INVALID_DIR);
                top.SetReturnCode(RETCODE_DIR_INVALID);
                return top;
            }
            // Success needs both a non-zero native result and the directory being gone afterwards.
            if (FileApi.mul_DeleteDirectory(fullPath) == 0 || f.exists()) {
                top.SetInteresting("DIRECTORY_DELETE_FAILED");
                top.SetReturnCode(RETCODE_DELETE_FAILED);
            }
            AuditLog.write(mc.bind("deleteDirectory", "Deleted directory {0}", fullPath));
            return top;
        }

        public abstract XMLEntity DeleteDirectory(String directory, int DIRID);

        public abstract XMLEntity MakeDirectory(String directory, int DIRID);

        public abstract XMLEntity FileExists(String filePath, int DIRID);

        /**
         * the last n lines of a text file as attributes line1..lineN ("lines" = their number).
         */
        public virtual XMLEntity Tail(String filename, int n) {
            return headTail(filename, n, false);
        }

        public abstract XMLEntity Tail(String filename, int DIRID, int n);

        /**
         * the first n lines of a text file as attributes line1..lineN ("lines" = their number).
         */
        public virtual XMLEntity Head(String filename, int n) {
            return headTail(filename, n, true);
        }

        public abstract XMLEntity Head(String filename, int DIRID, int n);

        private XMLEntity headTail(String filename, int n, bool head) {
            XMLEntity top = new XMLEntity(head ? "Head" : "Tail");
            String failed = head ? HEAD_FAILED : TAIL_FAILED;
            int retcode = head ? RETCODE_HEAD_FAILED : RETCODE_TAIL_FAILED;
            // An n of 0 is allowed and yields no lines; only a negative n is a parameter error.
            if (n < 0)
                return paramError(top, "n");
            top.AddAttribute("path", "" + filename);
            // checkFileArg reports its problems on top; the head or tail failure code is then
            // added.
            File f = checkFileArg(filename, top, 'r');
            if (f == null) {
                top.SetReturnCode(retcode);
                return top;
            }
            java.util.Vector lines = new java.util.Vector();
            try {
                BufferedReader br = new BufferedReader(new FileReader(f));
                String line;
                while ((line = br.readLine()) != null) {
                    // Head stops reading once n lines are kept, while Tail reads the whole file
                    // and keeps a window of the last n lines. Example: Tail with n = 2 over a, b,
                    // c holds [a], then [a, b], then [a, b, c], which is trimmed to [b, c].
                    if (head && lines.size() >= n)
                        break;
                    lines.addElement(line);
                    if (!head && lines.size() > n)
                        lines.removeElementAt(0);
                }
                br.close();
            }
            catch (IOException e) {
                ApiLog.log.println((head ? "Head(" : "Tail(") + filename + ") : " + e);
                top.SetInteresting(failed);
                top.SetReturnCode(retcode);
                return top;
            }
            // Attributes are numbered from 1, so line1 is the first kept line.
            top.AddAttribute("lines", lines.size());
            for (int i = 0; i < lines.size(); i++)
                top.AddAttribute("line" + (i + 1), lines.elementAt(i));
            return top;
        }

        /**
         * add a line at the end (append) or the start of a text file, creating it if need be.
         */
        public virtual XMLEntity PrependAppend(String filename, int DIRID, String line, bool append) {
            String name = append ? "Append" : "Prepend";
            // The path is resolved and checked for write access before line is examined, so a
            // refused path is reported ahead of a null line.
            XMLEntity full = resolvePath(DIRID, filename, 'w', name);
            if (full.isInteresting)
                return full;
            XMLEntity top = new XMLEntity(name);
            if (line == null)
                return paramError(top, "line");
            String path = full.GetAttribute("path");
            top.AddAttribute("path", path);
            // The platform line separator is appended to the line, and the text is encoded with
            // getBytes.
            sbyte[] bytes = StringImpl.getBytes(line + java.lang.System.getProperty("line.separator"));
            File f = new File(path);
            try {
                // Appending, or prepending to a file that does not exist yet, is a single
                // append-mode write that creates the file when needed.
                if (append || !f.exists()) {
                    FileOutputStream fos = new FileOutputStream(path, true);
                    fos.write(bytes, 0, bytes.Length);
                    fos.close();
                }
                else {
                    // Prepending builds path.tmp holding the new line followed by the old content,
                    // then deletes the original and renames the temporary file into its place; if
                    // either step fails, an IOException is thrown and reported as PREPEND_FAILED.
                    File tmp = new File(path + ".tmp");
                    FileOutputStream fos;
                    try {
                        fos = new FileOutputStream(tmp);
                    }
                    catch (IOException) {
                        top.SetInteresting(TMPFILE_CREATE_FAILED);
                        top.SetReturnCode(RETCODE_TMPFILE_CREATE_FAILED);
                        return top;
                    }
                    fos.write(bytes, 0, bytes.Length);
                    FileInputStream fis = new FileInputStream(f);
                    sbyte[] buf = new sbyte[4096];
                    int n;
                    while ((n = fis.read(buf)) != -1)
                        fos.write(buf, 0, n);
                    fis.close();
                    fos.close();
                    if (!f.delete() || !tmp.renameTo(f))
                        throw new IOException("cannot replace " + path);
                }
            }
            catch (IOException e) {
                ApiLog.log.println(name + "(" + path + ") : " + e);
                top.SetInteresting(append ? APPEND_FAILED : PREPEND_FAILED);
                top.SetReturnCode(append ? RETCODE_APPEND_FAILED : RETCODE_PREPEND_FAILED);
                return top;
            }
            AuditLog.write(mc.bind(append ? "appendToFile" : "prependToFile", name + " a line to file {0}", path));
            return top;
        }

        /**
         * the CRC32 of a file (attribute "CRC32", decimal).
         */
        public virtual XMLEntity ComputeCRC32(String filename) {
            XMLEntity top = new XMLEntity("ComputeCRC32");
            top.AddAttribute("path", "" + filename);
            File f = checkFileArg(filename, top, 'r');
            if (f == null)
                return top;
            // This is the standard reflected CRC-32 with polynomial 0xEDB88320. It starts from all
            // ones and is inverted at the end, so an empty file gives 0.
            uint crc = 0xFFFFFFFF;
            try {
                FileInputStream fis = new FileInputStream(f);
                sbyte[] buf = new sbyte[4096];
                int n;
                while ((n = fis.read(buf)) != -1) {
                    for (int i = 0; i < n; i++) {
                        // The sbyte is cast to byte first, so bytes above 127 enter as 128..255
                        // instead of being sign-extended.
                        crc ^= (byte)buf[i];
                        for (int k = 0; k < 8; k++)
                            crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
                    }
                }
                fis.close();
            }
            catch (IOException e) {
                ApiLog.log.println("ComputeCRC32(" + filename + ") : " + e);
                top.SetInteresting(ERR_FAILED);
                top.SetReturnCode(EFAILED);
                return top;
            }
            // The result is stored as a long, so values of 2^31 and above keep their unsigned
            // decimal form.
            top.AddAttribute("CRC32", (long)(crc ^ 0xFFFFFFFF));
            return top;
        }

        public abstract XMLEntity ComputeCRC32(String filename, int DIRID);
    }
}
