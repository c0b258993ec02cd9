/*
 * A tiny shell over the file system that keeps its own current directory in the static path
 * instead of changing the process's working directory. adjdir resolves a relative name against
 * path, and cd, dir and get pass their argument through it first. sh reads input, splits it into
 * whitespace-separated tokens and hands them to run_cmd until "exit" or end of input; main starts
 * the shell. readln reads one line of bytes from any stream.
 */
using System;
using System.IO;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.util;
namespace com.peltevik.JSInterp {
    public partial class os
    {
        /// <summary>
        /// Base for relative names; cd changes it only after checking that the new path is a
        /// directory.
        /// </summary>
        [JavaFlags(0x08)]
        public static System.String path;

        /// <summary>
        /// Names that do not start with '/' are joined to path. Examples: with path "/home", "docs"
        /// gives "/home/docs"; with path "/", it gives "/docs"; "/tmp" is returned unchanged.
        /// </summary>
        private static System.String adjdir(System.String dir)
        {
            if (com.ms.vjsharp.lang.StringImpl.charAt(dir, 0) != '/')
            {
                if (com.ms.vjsharp.lang.StringImpl.equals(path, "/"))
                    dir = new java.lang.StringBuffer().append(path).append(dir).ToString();
                else
                    dir = new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(path).append("/").ToString()).append(dir).ToString();
            }
            return dir;
        }

        public static void cd()
        {
            // Without an argument, cd goes to the root.
            cd("/");
        }

        public static void cd(System.String newpath)
        {
            newpath = adjdir(newpath);
            // check whether it is a valid directory
            java.io.File f = new java.io.File(newpath);
            // A name that is not a directory prints a message and leaves path as it was.
            if (!f.isDirectory())
            {
                JS.println(new java.lang.StringBuffer().append(newpath).append(": not a directory").ToString());
                return;
            }
            path = newpath;
            java.lang.System.@out.println(new java.lang.StringBuffer().append("new path: ").append(path).ToString());
        } // end cd

        public static void pwd()
        {
            java.lang.System.@out.println(new java.lang.StringBuffer().append("path: ").append(path).ToString());
        } // end pwd

        public static void dir()
        {
            dir(path);
        }

        public static void dir(System.String dpath)
        {
            dpath = adjdir(dpath);
            java.io.File directory = new java.io.File(dpath);
            System.String[] listing = directory.list();

            // let's print out what we have found
            java.lang.System.@out.println(new java.lang.StringBuffer().append("directory listing: ").append(dpath).ToString());
            // File.list returns null when the path is not a directory or cannot be read.
            if (listing == null)
            {
                JS.println("error reading directory");
                return;
            }
            for (int cnt = 0; cnt < listing.Length; cnt++)
            {
                java.io.File dnode = new java.io.File(dpath, listing[cnt]);
                if (dnode.isDirectory())
                    java.lang.System.@out.print("<dir> ");
                else
                    java.lang.System.@out.print("      ");
                // Each entry's size comes from File.length and is printed for directories as well.
                java.lang.System.@out.print(new java.lang.StringBuffer().append(dnode.length()).append("\t").ToString());
                java.lang.System.@out.println(dnode.getName());
            }
        } // end dir

        /// <summary>
        /// Prints the file as text in 1024-byte chunks; each chunk is turned into a string
        /// separately.
        /// </summary>
        public static void get(System.String fname)
        {
            fname = adjdir(fname);
            sbyte[] b;
            java.io.FileInputStream fis;
            int n;

            // create buffer with desired size
            b = new sbyte[1024];
            fis = new java.io.FileInputStream(fname);

            // while there are bytes to read, read them and print them
            while ((n = fis.read(b)) != -1)
                java.lang.System.@out.print(com.ms.vjsharp.lang.StringImpl.createString(b, 0, n));
            fis.close();
        }

        /// <summary>
        /// Reads one byte at a time into a 1024-byte buffer. CR is dropped (len-- cancels the
        /// loop's increment), LF or end of stream ends the line, and a NUL byte becomes a space
        /// (32). Example: "ab\r\n" returns "ab". It returns null only when the stream ends before
        /// any byte is kept; a longer line returns its first 1024 bytes and leaves the rest unread.
        /// </summary>
        public static System.String readln(java.io.InputStream @is)
        {
            sbyte[] b;
            int len, k = -1;

            // create buffer with desired size
            b = new sbyte[1024];
            len = 0;

            // while there are bytes to read, read them and add them to our buffer
            for (; len < b.Length; len++)
            {
                k = @is.read();
                if (k == 13)
                {
                    len--;
                    continue;
                }
                if (k == - 1|| k == 10)
                {
                    break;
                }
                if (k == 0)
                    k = 32;
                b[len] = (sbyte) k;
            }
            if (len == 0 && k == -1)
                return null;
            return com.ms.vjsharp.lang.StringImpl.createString(b, 0, len);
        }

        public static void sh()
        {
            sbyte[] b;
            System.String[] args;
            int len;
            java.util.StringTokenizer st;
            int numargs;

            // create buffer with desired size
            b = new sbyte[1024];

            // create instance of string pointer array
            args = new System.String[100];

            // loop until user enters exit
            while (true)
            {

                try
                {

                    // print prompt
                    java.lang.System.@out.print("sh> ");
                    java.lang.System.@out.flush();

                    // read bytes
                    len = java.lang.System.@in.read(b);
                    if (len == -1)
                        break;

                    // tokenize and read arguments into the string pointer array
                    st = new java.util.StringTokenizer(com.ms.vjsharp.lang.StringImpl.createString(b, 0, len));
                    numargs = 0;
                    // The 100-slot args array is reused each time; only its first numargs entries
                    // belong to this line.
                    while (st.hasMoreTokens())
                        args[numargs++] = st.nextToken();

                    // if the user entered something
                    if (numargs > 0)
                    {
                        // if user entered exit
                        if (com.ms.vjsharp.lang.StringImpl.equals(args[0], "exit"))
                        {
                            break;
                        }

                            // otherwise try to run the command entered
                        else
                        {
                            // run_cmd receives the token count and the shared array.
                            run_cmd(numargs, args);
                        }
                    }
                }
                catch (java.io.IOException ioe)
                {
                    // An I/O error is reported and the shell keeps prompting.
                    JS.println(new java.lang.StringBuffer().append("ioe: ").append(ioe).ToString());
                }
            }
        }

        public static void main(System.String[] args)
        {
            // Runs ObjectImpl's static constructor before the shell starts; the runtime cleanup
            // runs after sh returns.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(com.ms.vjsharp.lang.ObjectImpl).TypeHandle);
            sh();
            com.ms.vjsharp.util.Utilities.cleanupAfterMainReturns();
        }
    }
}
