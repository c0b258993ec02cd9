/*
 * Holds a toolhelp process entry as plain fields and converts it to and from a marshalable helper
 * class for native calls. getUrtStruct copies the fields into the helper and returns it. After the
 * native call, copyToJavaStruct copies the helper's fields back.
 */
using System.Runtime.InteropServices;

namespace com.peltevik.api
{
	// KERNEL32 toolhelp process entry, in the J# struct shape: the fields, and getUrtStruct/copyToJavaStruct
	// to exchange them with the marshalled PROCESSENTRY32Helper.
	public class PROCESSENTRY32
	{
		public int dwSize;
		public int cntUsage;
		public int th32ProcessID;
		public int th32DefaultHeapID;
		public int th32ModuleID;
		public int cntThreads;
		public int th32ParentProcessID;
		public int pcPriClassBase;
		public int dwFlags;
		public string szExeFile;

		/// <summary>
		/// One helper is reused, so each getUrtStruct call overwrites the object an earlier call
		/// returned.
		/// </summary>
		private PROCESSENTRY32Helper helper = new PROCESSENTRY32Helper();

		/// <summary>
		/// Sequential layout keeps the fields in declaration order. szExeFile is marshalled as an
		/// inline 260-character buffer, so a longer name is truncated.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
		public class PROCESSENTRY32Helper
		{
			public int dwSize;
			public int cntUsage;
			public int th32ProcessID;
			public int th32DefaultHeapID;
			public int th32ModuleID;
			public int cntThreads;
			public int th32ParentProcessID;
			public int pcPriClassBase;
			public int dwFlags;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
			public string szExeFile;
		}

		public virtual object getUrtStruct()
		{
			helper.dwSize = dwSize;
			helper.cntUsage = cntUsage;
			helper.th32ProcessID = th32ProcessID;
			helper.th32DefaultHeapID = th32DefaultHeapID;
			helper.th32ModuleID = th32ModuleID;
			helper.cntThreads = cntThreads;
			helper.th32ParentProcessID = th32ParentProcessID;
			helper.pcPriClassBase = pcPriClassBase;
			helper.dwFlags = dwFlags;
			helper.szExeFile = szExeFile;
			return helper;
		}

		public virtual void copyToJavaStruct(object data)
		{
			PROCESSENTRY32Helper h = data as PROCESSENTRY32Helper;
			// Anything other than a PROCESSENTRY32Helper, null included, is rejected.
			if (h == null)
				throw new java.lang.IllegalArgumentException("_new_data doesn't match with com.peltevik.api.PROCESSENTRY32+PROCESSENTRY32Helper");
			dwSize = h.dwSize;
			cntUsage = h.cntUsage;
			th32ProcessID = h.th32ProcessID;
			th32DefaultHeapID = h.th32DefaultHeapID;
			th32ModuleID = h.th32ModuleID;
			cntThreads = h.cntThreads;
			th32ParentProcessID = h.th32ParentProcessID;
			pcPriClassBase = h.pcPriClassBase;
			dwFlags = h.dwFlags;
			szExeFile = h.szExeFile;
		}
	}
}
