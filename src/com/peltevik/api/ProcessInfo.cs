namespace com.peltevik.api
{
	// A process: its id and executable name.
	public class ProcessInfo
	{
		public string ProcessID = null;
		public string ProcessName = null;

		public override string ToString()
		{
			// Gives "id<TAB>name"; a null field appends as "null".
			return new java.lang.StringBuffer().append(ProcessID).append("\t").append(ProcessName).ToString();
		}
	}
}
