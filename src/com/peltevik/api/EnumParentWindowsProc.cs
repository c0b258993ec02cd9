namespace com.peltevik.api
{
	// Visits the top-level windows and runs the child callback over the children of each one
	// (with the parent's hwnd as lparam) until the child callback is done.
	public class EnumParentWindowsProc : EnumWindowsProc
	{
		EnumWindowsProc child;

		public EnumParentWindowsProc(EnumWindowsProc child)
		{
			this.child = child;
		}

		public override bool callback(int hwnd, int lparam)
		{
			WndContextApi.EnumChildWindows(hwnd, child, hwnd);
			// Stops walking top-level windows once the child callback is done.
			return !child.isDone();
		}

		public override bool isDone()
		{
			return child.isDone();
		}
	}
}
