namespace com.peltevik.api
{
	// Callback of USER32 EnumWindows/EnumChildWindows: callback(hwnd, lparam) returns false to stop.
	public abstract class EnumWindowsProc
	{
		public delegate bool EnumWindowsDelegate(int hwnd, int lparam);

		private EnumWindowsDelegate urtCallback = null;

		public abstract bool callback(int hwnd, int lparam);

		// true when the callback has found what it looks for (an enumeration over several windows can stop)
		public virtual bool isDone()
		{
			return false;
		}

		/// <summary>
		/// The delegate is created once and reused, so native code always gets the same instance
		/// and it stays alive with this object.
		/// </summary>
		public virtual System.Delegate getUrtCallback()
		{
			if (urtCallback == null)
				urtCallback = new EnumWindowsDelegate(callback);
			return urtCallback;
		}
	}
}
