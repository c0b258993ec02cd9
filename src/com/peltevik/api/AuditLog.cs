/*
 * Keeps one process-wide UTF-8 text log in static fields. open creates or truncates the named file
 * and wraps it in a buffered writer, write appends a message and a line separator, and close
 * flushes and closes it. Before a successful open, write and close do nothing.
 */
using java.io;

namespace com.peltevik.api
{
    public class AuditLog
    {
        public static BufferedWriter log;
        public static string fileName;

        public static bool open(string file) {
            if (file == null) return false;

            fileName = file;
            try {
                FileOutputStream f = new FileOutputStream(fileName);
                log = new BufferedWriter(new OutputStreamWriter(f, "UTF8"));
            } catch (IOException) {
                java.lang.System.@out.println("failed to open audit log " + fileName);
                return false;
            }
            return true;
        }

        public static void write(string msg) {
            if (log == null) return;
            try {
                log.write(msg, 0, msg.Length);
                log.newLine();

            } catch (IOException) {
                java.lang.System.@out.println("failed to write audit log msg " + msg);
            }
        }

        public static void close() {
            if (log == null) return;
            try {
                log.flush();
                log.close();
                // Clearing the writer makes write and close return at once until open succeeds
                // again.
                log = null;
            } catch (IOException) {
                java.lang.System.@out.println("failed to close audit log " + fileName);
            }
        }
    }
}
