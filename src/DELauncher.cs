// DELauncher.cs -- launch an interpreter for DE

public class DELauncher {
    public static void Main (string [] args) {
	// Last argument becomes the working directory; empty args throws IndexOutOfRangeException.
	System.IO.Directory.SetCurrentDirectory (args [args.Length-1]);
	// The directory argument is still passed along.
	com.peltevik.JSInterp.JS.main (args);
    }
}
