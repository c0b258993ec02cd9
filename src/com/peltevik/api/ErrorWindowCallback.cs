namespace com.peltevik.api
{
	// Run over the children of each top-level window (lparam = the parent): in an operating system error
	// dialog (class #32770, title containing "error"), collects the text of its Static controls.
	public class ErrorWindowCallback : EnumWindowsProc
	{
		java.lang.StringBuffer errorText = null;

		public ErrorWindowCallback()
		{
		}

		public override bool callback(int hwnd, int lparam)
		{
			// Runs only inside a dialog of class #32770 whose title contains "error" in any case.
			// Otherwise, returning false stops this parent's children.
			if (!className(lparam).Equals("#32770") || WndContextApi.getWindowText(lparam).ToLower().IndexOf("error") < 0)
				return false;
			if (!className(hwnd).Equals("Static", System.StringComparison.OrdinalIgnoreCase))
				return true;
			string text = WndContextApi.getWindowText(hwnd);
			if (text == null || text.Length == 0)
				return true;
			// Texts are joined with single spaces in child order.
			if (errorText == null)
				errorText = new java.lang.StringBuffer(text);
			else
				errorText.append(" ").append(text);
			return true;
		}

		private static string className(int hwnd)
		{
			// Class names longer than the 256-character buffer are cut.
			java.lang.StringBuffer buf = new java.lang.StringBuffer(256);
			WndContextApi.GetClassName(hwnd, buf, 256);
			return buf.ToString();
		}

		/// <summary>
		/// Done once any text is found, so EnumParentWindowsProc stops after the first error dialog
		/// that has text.
		/// </summary>
		public override bool isDone()
		{
			return errorText != null;
		}

		public virtual string getErrorText()
		{
			return (errorText == null) ? null : errorText.ToString();
		}
	}
}
