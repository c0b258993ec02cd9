/*
 * Dispatches one shell command line, already split into words, by its first word. cd, pwd, dir and
 * get are recognised, and anything else prints "<word>: unknown command".
 */
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
namespace com.peltevik.JSInterp {
    public partial class os
    {
        static os()
        {
            // the shell starts at the root ("/", as cd() without a directory)
            path = "/";
        }

        public static void run_cmd(int numargs, System.String[] args)
        {
            if (com.ms.vjsharp.lang.StringImpl.equals(args[0], "cd"))
            {
                // numargs, not args.Length, decides whether an argument follows; cd and dir fall
                // back to their no-argument forms, while get without a file only prints its usage.
                if (numargs > 1)
                    cd(args[1]);
                else
                    cd();
            }
            else if (com.ms.vjsharp.lang.StringImpl.equals(args[0], "pwd"))
                pwd();
            else if (com.ms.vjsharp.lang.StringImpl.equals(args[0], "dir"))
            {
                if (numargs > 1)
                    dir(args[1]);
                else
                    dir();
            }
            else if (com.ms.vjsharp.lang.StringImpl.equals(args[0], "get"))
            {
                if (numargs > 1)
                    get(args[1]);
                else
                    JS.println("usage: get file");
            }
            else
                JS.println(new java.lang.StringBuffer().append(args[0]).append(": unknown command").ToString());
        }
    }
}
