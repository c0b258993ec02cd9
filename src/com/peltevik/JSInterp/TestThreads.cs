using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
namespace com.peltevik.JSInterp {
	/// <summary>
	/// the breakpoint the map is stopped at (crtbp); printstack prints the call stack there
	/// </summary>
	public class TestThreads
	{
		/// <summary>
		/// Static, so every thread sees the same breakpoint.
		/// </summary>
		[JavaFlags(8)]
		public static TestThreads crtbp = new TestThreads();

		[JavaFlags(0)]
		public int linenumber;

		public TestThreads()
		{
			linenumber = 0;
		}

		public TestThreads(int lnum)
		{
			linenumber = lnum;
		}

		public virtual void  printstack()
		{
			// Printing starts at the innermost frame, vf_top.
			if (SimpleNode.vf_top != null)
				SimpleNode.vf_top.printwhere();
		}
	}
}
