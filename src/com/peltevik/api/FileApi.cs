/*
 * Resolves caller-supplied file and directory locations against numeric directory ids. Each
 * resolved path is checked against the base class exclusion rules for the requested kind of
 * access, and only then handed to native library routines or to base-class file operations. Most
 * public operations follow one sequence: GetFullPath builds an XMLEntity carrying the final "path"
 * attribute, a flagged entity is returned unchanged, and otherwise the native call's integer
 * result becomes an entity through MotEntity.Create, is renamed, gets an operation-specific return
 * code when flagged and is written to AuditLog. The static extern declarations are reached through
 * public static wrappers that first convert their string and StringBuffer arguments with
 * JavaStructMarshalHelper. GetFile also copies files into a temporary directory, naming them with
 * a process-wide counter, and records each outcome as a cross-reference on the shared MetaFrame.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;
using com.ms.win32;
using com.ms.vjsharp.@struct;

namespace com.peltevik.api
{
	/// <summary>
	/// The overrides here add DIRID resolution and an exclusion check, then delegate to the
	/// MapFileApi members that take an already-resolved path.
	/// </summary>
	public class FileApi : MapFileApi {

		/// <summary>
		/// Capacity of the StringBuffer that mul_GetDirPath fills inside GetFullPath.
		/// </summary>
		public const int MAX_PATH = 260;
		/// <summary>
		/// Taken from the ApiContext in the constructor; GetFile adds its flagged entities and its
		/// file cross-references to it.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public MetaFrame mf;
		/// <summary>
		/// Counter shared by every instance. It is read and advanced once per GetFile call that
		/// gets past path resolution, so successive copies into one temporary directory get
		/// distinct names such as app_0.log, then app_1.log.
		/// </summary>
		private static int getFileIndex = 0;

		/// <summary>
		/// Parameterless native collectors: each returns an int that the instance methods below
		/// pass straight to MotEntity.Create to build their result entity.
		/// </summary>
		[DllImport("MOTIVEDE", EntryPoint="mdl_GetSysDllVersionInfo", CharSet=CharSet.Ansi)]
		[com.ms.vjsharp.cor.JavaFlags(264)]
		public static extern int mdl_GetSysDllVersionInfo();

		[DllImport("MOTIVEDE", EntryPoint="mdl_GetLoadedModules", CharSet=CharSet.Ansi)]
		[com.ms.vjsharp.cor.JavaFlags(264)]
		public static extern int mdl_GetLoadedModules();

		[DllImport("MOTIVEDE", EntryPoint="mdl_GetLoadedModulesByProcess", CharSet=CharSet.Ansi)]
		[com.ms.vjsharp.cor.JavaFlags(264)]
		public static extern int mdl_GetLoadedModulesByProcess();

		[DllImport("MOTIVEDE", EntryPoint="mdl_CheckStartMenuLinks", CharSet=CharSet.Ansi)]
		[com.ms.vjsharp.cor.JavaFlags(264)]
		public static extern int mdl_CheckStartMenuLinks();

		[DllImport("MOTIVEDE", EntryPoint="mdl_CheckDesktopShortcuts", CharSet=CharSet.Ansi)]
		[com.ms.vjsharp.cor.JavaFlags(264)]
		public static extern int mdl_CheckDesktopShortcuts();

		/// <summary>
		/// Raw Win32 find calls with the find-data helper passed in and out so the OS can fill it;
		/// callers use the public FindFirstFile and FindNextFile wrappers, which copy the helper
		/// back into the Java-side struct.
		/// </summary>
		[DllImport("KERNEL32", EntryPoint="FindFirstFile", CharSet=CharSet.Ansi, SetLastError=true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(33034)]
		private static extern int FindFirstFileNative(string wsSearchFile, [In] [Out] WIN32_FIND_DATA.WIN32_FIND_DATAHelper wfd);

		[DllImport("KERNEL32", EntryPoint="FindNextFile", CharSet=CharSet.Ansi, SetLastError=true)]
		[com.ms.vjsharp.cor.JavaFlags(33034)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private static extern bool FindNextFileNative(int hFindFile, [In] [Out] WIN32_FIND_DATA.WIN32_FIND_DATAHelper wfd);

		/// <summary>
		/// Win32 call that writes the Windows directory into the builder; size is the capacity the
		/// caller allows.
		/// </summary>
		[DllImport("KERNEL32", EntryPoint="GetWindowsDirectory", CharSet=CharSet.Ansi, SetLastError=true)]
		[com.ms.vjsharp.cor.JavaFlags(33034)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private static extern int GetWindowsDirectoryNative(StringBuilder path, int size);

		/// <summary>
		/// Entry point in a second native library, reached only through the mc_getHttpServer
		/// wrapper.
		/// </summary>
		[DllImport("MAGENT", EntryPoint="mc_getHttpServer", CharSet=CharSet.Ansi)]
		[com.ms.vjsharp.cor.JavaFlags(33034)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private static extern int GetHttpServerNative(StringBuilder adspec);

		/// <summary>
		/// Named DIRID values. GetFullPath treats only 0 (path used as given) and 60 (TEMP
		/// variable) specially; any other non-negative id, these included, is looked up through
		/// mul_GetDirPath.
		/// </summary>
		public const int WindowsDirectory = 10;

		public const int WindowsSystemDirectory = 11;

		public const int WindowsDriversDirectory = 12;

		public const int WindowsInfDirectory = 17;

		public const int WindowsHelpDirectory = 18;

		public const int WindowsFontsDirectory = 20;

		public const int BootDriveRoot = 30;

		/// <summary>
		/// Private native entry points for the path-based operations, with strings marshalled as
		/// ANSI. Each int result is either a handle for MotEntity.Create or a status that callers
		/// compare, such as mdl_FileCopy against 0 or 1 and mdl_IsProcessRunning against 1.
		/// </summary>
		[DllImport("MOTIVEDE", EntryPoint="mdl_AddIniFileEntry", CharSet=CharSet.Ansi)]
		[com.ms.vjsharp.cor.JavaFlags(33034)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private static extern int AddIniFileEntryNative(string section, string valueName, string value, string iniFile);

		[DllImport("MOTIVEDE", EntryPoint="mdl_CheckDirectoryAttributes", CharSet=CharSet.Ansi)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(33034)]
		private static extern int CheckDirectoryAttributesNative(string fullPath, string DirAttributes);

		[DllImport("MOTIVEDE", EntryPoint="mdl_CheckFileProperties", CharSet=CharSet.Ansi)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(33034)]
		private static extern int CheckFilePropertiesNative(string filePath, string FileDate, string FileSize, string FileAttributes);

		[DllImport("MOTIVEDE", EntryPoint="mdl_CheckFileVersions", CharSet=CharSet.Ansi)]
		[com.ms.vjsharp.cor.JavaFlags(33034)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private static extern int CheckFileVersionsNative(string filePath, string ProductVersion, string FileVersion);

		[DllImport("MOTIVEDE", EntryPoint="mdl_CheckFileVersionsAndProperties", CharSet=CharSet.Ansi)]
		[com.ms.vjsharp.cor.JavaFlags(33034)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private static extern int CheckFileVersionsAndPropertiesNative(string filePath, string FileDate, string FileSize, string FileAttributes, string ProductVersion, string FileVersion);

		[DllImport("MOTIVEDE", EntryPoint="mdl_CheckNetworkDriverMounted", CharSet=CharSet.Ansi)]
		[com.ms.vjsharp.cor.JavaFlags(33034)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private static extern int CheckNetworkDriverMountedNative(string UNCpath);

		[DllImport("MOTIVEDE", EntryPoint="mdl_FileCopy", CharSet=CharSet.Ansi)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(33034)]
		private static extern int FileCopyNative(string src, string dest);

		[DllImport("MOTIVEDE", EntryPoint="mdl_FileMove", CharSet=CharSet.Ansi)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(33034)]
		private static extern int FileMoveNative(string src, string dest, bool unlinkDest);

		[DllImport("MOTIVEDE", EntryPoint="mdl_FindFile", CharSet=CharSet.Ansi)]
		[com.ms.vjsharp.cor.JavaFlags(33034)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private static extern int FindFileNative(string rootPath, string file, bool fRecurse);

		[DllImport("MOTIVEDE", EntryPoint="mdl_GetDirectoryAttributes", CharSet=CharSet.Ansi)]
		[com.ms.vjsharp.cor.JavaFlags(33034)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private static extern int GetDirectoryAttributesNative(string fullPath);

		/// <summary>
		/// GetDirListing passes an empty list and 0 for ln here and reads the outcome only from the
		/// returned int.
		/// </summary>
		[DllImport("MOTIVEDE", EntryPoint="mdl_GetDirectoryList", CharSet=CharSet.Ansi)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(33034)]
		private static extern int GetDirectoryListNative(string rootPath, string fileMask, bool fRecurse, string list, int ln);

		[DllImport("MOTIVEDE", EntryPoint="mdl_GetFileProperties", CharSet=CharSet.Ansi)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(33034)]
		private static extern int GetFilePropertiesNative(string filePath);

		[DllImport("MOTIVEDE", EntryPoint="mdl_GetFilePropertiesAndVersions", CharSet=CharSet.Ansi)]
		[com.ms.vjsharp.cor.JavaFlags(33034)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private static extern int GetFilePropertiesAndVersionsNative(string filePath);

		[DllImport("MOTIVEDE", EntryPoint="mdl_GetFileVersions", CharSet=CharSet.Ansi)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(33034)]
		private static extern int GetFileVersionsNative(string filePath);

		[DllImport("MOTIVEDE", EntryPoint="mdl_GetLoadedModulesForProcess", CharSet=CharSet.Ansi)]
		[com.ms.vjsharp.cor.JavaFlags(33034)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private static extern int GetLoadedModulesForProcessNative(string processName);

		[DllImport("MOTIVEDE", EntryPoint="mdl_IsProcessRunning", CharSet=CharSet.Ansi)]
		[com.ms.vjsharp.cor.JavaFlags(33034)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private static extern int IsProcessRunningNative(string processName);

		[DllImport("MOTIVEDE", EntryPoint="mdl_SetDirectoryAttributes", CharSet=CharSet.Ansi)]
		[com.ms.vjsharp.cor.JavaFlags(33034)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private static extern int SetDirectoryAttributesNative(string fullPath, string DirAttributes);

		[DllImport("MOTIVEDE", EntryPoint="mdl_SetFileAttributes", CharSet=CharSet.Ansi)]
		[com.ms.vjsharp.cor.JavaFlags(33034)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private static extern int SetFileAttributesNative(string fullPath, string FileAttributes);

		[DllImport("MOTIVEDE", EntryPoint="mdl_getShortcutProperties", CharSet=CharSet.Ansi)]
		[com.ms.vjsharp.cor.JavaFlags(33034)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private static extern int GetShortcutPropertiesNative(string path);

		[DllImport("MOTIVEDE", EntryPoint="mul_DeleteDirectory", CharSet=CharSet.Ansi)]
		[com.ms.vjsharp.cor.JavaFlags(33034)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private static extern int DeleteDirectoryNative(string dir);

		/// <summary>
		/// Fills buf with the directory for dirid; GetFullPath treats a return of 0 as an unknown
		/// id.
		/// </summary>
		[DllImport("MOTIVEDE", EntryPoint="mul_GetDirPath", CharSet=CharSet.Ansi)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(33034)]
		private static extern int GetDirPathNative(int dirid, StringBuilder buf);

		[DllImport("MOTIVEDE", EntryPoint="mul_GetPeltevikInstallPath", CharSet=CharSet.Ansi)]
		[com.ms.vjsharp.cor.JavaFlags(33034)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private static extern int GetInstallPathNative(StringBuilder path);

		/// <summary>
		/// Each wrapper from here to GetWindowsDirectory converts its Java string or StringBuffer
		/// arguments through JavaStructMarshalHelper and returns the native int unchanged, without
		/// inspecting it.
		/// </summary>
		[com.ms.vjsharp.cor.PInvokeHelperNameAttribute("mul_GetPeltevikInstallPath<PInvokeHelper>MOTIVEDE")]
		[com.ms.vjsharp.cor.JavaFlags(264)]
		public static int mul_GetPeltevikInstallPath(java.lang.StringBuffer path)
		{
			return FileApi.GetInstallPathNative(JavaStructMarshalHelper.marshalToSystemStringBuilder(path));
		}

		[com.ms.vjsharp.cor.PInvokeHelperNameAttribute("mc_getHttpServer<PInvokeHelper>MAGENT")]
		[com.ms.vjsharp.cor.JavaFlags(264)]
		public static int mc_getHttpServer(java.lang.StringBuffer adspec)
		{
			return FileApi.GetHttpServerNative(JavaStructMarshalHelper.marshalToSystemStringBuilder(adspec));
		}

		[com.ms.vjsharp.cor.PInvokeHelperNameAttribute("mdl_getShortcutProperties<PInvokeHelper>MOTIVEDE")]
		[com.ms.vjsharp.cor.JavaFlags(264)]
		public static int mdl_getShortcutProperties(string path)
		{
			return FileApi.GetShortcutPropertiesNative(JavaStructMarshalHelper.marshalToSystemString(path));
		}

		/// <summary>
		/// In this class it is reached only with a DIRID that is neither negative, 0 nor 60.
		/// </summary>
		[com.ms.vjsharp.cor.PInvokeHelperNameAttribute("mul_GetDirPath<PInvokeHelper>MOTIVEDE")]
		[com.ms.vjsharp.cor.JavaFlags(264)]
		public static int mul_GetDirPath(int dirid, java.lang.StringBuffer buf)
		{
			return FileApi.GetDirPathNative(dirid, JavaStructMarshalHelper.marshalToSystemStringBuilder(buf));
		}

		[com.ms.vjsharp.cor.PInvokeHelperNameAttribute("mul_DeleteDirectory<PInvokeHelper>MOTIVEDE")]
		[com.ms.vjsharp.cor.JavaFlags(264)]
		public static int mul_DeleteDirectory(string dir)
		{
			return FileApi.DeleteDirectoryNative(JavaStructMarshalHelper.marshalToSystemString(dir));
		}

		/// <summary>
		/// Returns the raw native status. CopyFile counts only 1 as success, while GetFile treats
		/// any non-zero value as success.
		/// </summary>
		[com.ms.vjsharp.cor.PInvokeHelperNameAttribute("mdl_FileCopy<PInvokeHelper>MOTIVEDE")]
		[com.ms.vjsharp.cor.JavaFlags(264)]
		public static int mdl_FileCopy(string src, string dest)
		{
			return FileApi.FileCopyNative(JavaStructMarshalHelper.marshalToSystemString(src), JavaStructMarshalHelper.marshalToSystemString(dest));
		}

		[com.ms.vjsharp.cor.PInvokeHelperNameAttribute("mdl_CheckNetworkDriverMounted<PInvokeHelper>MOTIVEDE")]
		[com.ms.vjsharp.cor.JavaFlags(264)]
		public static int mdl_CheckNetworkDriverMounted(string UNCpath)
		{
			return FileApi.CheckNetworkDriverMountedNative(JavaStructMarshalHelper.marshalToSystemString(UNCpath));
		}

		/// <summary>
		/// MoveFile is the caller in this class, and it always passes true for unlinkDest.
		/// </summary>
		[com.ms.vjsharp.cor.PInvokeHelperNameAttribute("mdl_FileMove<PInvokeHelper>MOTIVEDE")]
		[com.ms.vjsharp.cor.JavaFlags(264)]
		public static int mdl_FileMove(string src, string dest, bool unlinkDest)
		{
			return FileApi.FileMoveNative(JavaStructMarshalHelper.marshalToSystemString(src), JavaStructMarshalHelper.marshalToSystemString(dest), unlinkDest);
		}

		[com.ms.vjsharp.cor.PInvokeHelperNameAttribute("mdl_FindFile<PInvokeHelper>MOTIVEDE")]
		[com.ms.vjsharp.cor.JavaFlags(264)]
		public static int mdl_FindFile(string rootPath, string file, bool fRecurse)
		{
			return FileApi.FindFileNative(JavaStructMarshalHelper.marshalToSystemString(rootPath), JavaStructMarshalHelper.marshalToSystemString(file), fRecurse);
		}

		[com.ms.vjsharp.cor.PInvokeHelperNameAttribute("mdl_CheckFileVersionsAndProperties<PInvokeHelper>MOTIVEDE")]
		[com.ms.vjsharp.cor.JavaFlags(264)]
		public static int mdl_CheckFileVersionsAndProperties(string filePath, string FileDate, string FileSize, string FileAttributes, string ProductVersion, string FileVersion)
		{
			return FileApi.CheckFileVersionsAndPropertiesNative(JavaStructMarshalHelper.marshalToSystemString(filePath), JavaStructMarshalHelper.marshalToSystemString(FileDate), JavaStructMarshalHelper.marshalToSystemString(FileSize), JavaStructMarshalHelper.marshalToSystemString(FileAttributes), JavaStructMarshalHelper.marshalToSystemString(ProductVersion), JavaStructMarshalHelper.marshalToSystemString(FileVersion));
		}

		[com.ms.vjsharp.cor.PInvokeHelperNameAttribute("mdl_CheckFileProperties<PInvokeHelper>MOTIVEDE")]
		[com.ms.vjsharp.cor.JavaFlags(264)]
		public static int mdl_CheckFileProperties(string filePath, string FileDate, string FileSize, string FileAttributes)
		{
			return FileApi.CheckFilePropertiesNative(JavaStructMarshalHelper.marshalToSystemString(filePath), JavaStructMarshalHelper.marshalToSystemString(FileDate), JavaStructMarshalHelper.marshalToSystemString(FileSize), JavaStructMarshalHelper.marshalToSystemString(FileAttributes));
		}

		[com.ms.vjsharp.cor.PInvokeHelperNameAttribute("mdl_CheckFileVersions<PInvokeHelper>MOTIVEDE")]
		[com.ms.vjsharp.cor.JavaFlags(264)]
		public static int mdl_CheckFileVersions(string filePath, string ProductVersion, string FileVersion)
		{
			return FileApi.CheckFileVersionsNative(JavaStructMarshalHelper.marshalToSystemString(filePath), JavaStructMarshalHelper.marshalToSystemString(ProductVersion), JavaStructMarshalHelper.marshalToSystemString(FileVersion));
		}

		[com.ms.vjsharp.cor.PInvokeHelperNameAttribute("mdl_GetFileVersions<PInvokeHelper>MOTIVEDE")]
		[com.ms.vjsharp.cor.JavaFlags(264)]
		public static int mdl_GetFileVersions(string filePath)
		{
			return FileApi.GetFileVersionsNative(JavaStructMarshalHelper.marshalToSystemString(filePath));
		}

		[com.ms.vjsharp.cor.PInvokeHelperNameAttribute("mdl_GetFileProperties<PInvokeHelper>MOTIVEDE")]
		[com.ms.vjsharp.cor.JavaFlags(264)]
		public static int mdl_GetFileProperties(string filePath)
		{
			return FileApi.GetFilePropertiesNative(JavaStructMarshalHelper.marshalToSystemString(filePath));
		}

		[com.ms.vjsharp.cor.PInvokeHelperNameAttribute("mdl_GetFilePropertiesAndVersions<PInvokeHelper>MOTIVEDE")]
		[com.ms.vjsharp.cor.JavaFlags(264)]
		public static int mdl_GetFilePropertiesAndVersions(string filePath)
		{
			return FileApi.GetFilePropertiesAndVersionsNative(JavaStructMarshalHelper.marshalToSystemString(filePath));
		}

		[com.ms.vjsharp.cor.PInvokeHelperNameAttribute("mdl_GetLoadedModulesForProcess<PInvokeHelper>MOTIVEDE")]
		[com.ms.vjsharp.cor.JavaFlags(264)]
		public static int mdl_GetLoadedModulesForProcess(string processName)
		{
			return FileApi.GetLoadedModulesForProcessNative(JavaStructMarshalHelper.marshalToSystemString(processName));
		}

		[com.ms.vjsharp.cor.PInvokeHelperNameAttribute("mdl_IsProcessRunning<PInvokeHelper>MOTIVEDE")]
		[com.ms.vjsharp.cor.JavaFlags(264)]
		public static int mdl_IsProcessRunning(string processName)
		{
			return FileApi.IsProcessRunningNative(JavaStructMarshalHelper.marshalToSystemString(processName));
		}

		/// <summary>
		/// list and ln are forwarded as given; the native result comes back only through the
		/// returned int.
		/// </summary>
		[com.ms.vjsharp.cor.PInvokeHelperNameAttribute("mdl_GetDirectoryList<PInvokeHelper>MOTIVEDE")]
		[com.ms.vjsharp.cor.JavaFlags(264)]
		public static int mdl_GetDirectoryList(string rootPath, string fileMask, bool fRecurse, string list, int ln)
		{
			return FileApi.GetDirectoryListNative(JavaStructMarshalHelper.marshalToSystemString(rootPath), JavaStructMarshalHelper.marshalToSystemString(fileMask), fRecurse, JavaStructMarshalHelper.marshalToSystemString(list), ln);
		}

		[com.ms.vjsharp.cor.PInvokeHelperNameAttribute("mdl_CheckDirectoryAttributes<PInvokeHelper>MOTIVEDE")]
		[com.ms.vjsharp.cor.JavaFlags(264)]
		public static int mdl_CheckDirectoryAttributes(string fullPath, string DirAttributes)
		{
			return FileApi.CheckDirectoryAttributesNative(JavaStructMarshalHelper.marshalToSystemString(fullPath), JavaStructMarshalHelper.marshalToSystemString(DirAttributes));
		}

		[com.ms.vjsharp.cor.PInvokeHelperNameAttribute("mdl_GetDirectoryAttributes<PInvokeHelper>MOTIVEDE")]
		[com.ms.vjsharp.cor.JavaFlags(264)]
		public static int mdl_GetDirectoryAttributes(string fullPath)
		{
			return FileApi.GetDirectoryAttributesNative(JavaStructMarshalHelper.marshalToSystemString(fullPath));
		}

		[com.ms.vjsharp.cor.PInvokeHelperNameAttribute("mdl_SetDirectoryAttributes<PInvokeHelper>MOTIVEDE")]
		[com.ms.vjsharp.cor.JavaFlags(264)]
		public static int mdl_SetDirectoryAttributes(string fullPath, string DirAttributes)
		{
			return FileApi.SetDirectoryAttributesNative(JavaStructMarshalHelper.marshalToSystemString(fullPath), JavaStructMarshalHelper.marshalToSystemString(DirAttributes));
		}

		[com.ms.vjsharp.cor.PInvokeHelperNameAttribute("mdl_SetFileAttributes<PInvokeHelper>MOTIVEDE")]
		[com.ms.vjsharp.cor.JavaFlags(264)]
		public static int mdl_SetFileAttributes(string fullPath, string FileAttributes)
		{
			return FileApi.SetFileAttributesNative(JavaStructMarshalHelper.marshalToSystemString(fullPath), JavaStructMarshalHelper.marshalToSystemString(FileAttributes));
		}

		[com.ms.vjsharp.cor.PInvokeHelperNameAttribute("mdl_AddIniFileEntry<PInvokeHelper>MOTIVEDE")]
		[com.ms.vjsharp.cor.JavaFlags(264)]
		public static int mdl_AddIniFileEntry(string section, string valueName, string value, string iniFile)
		{
			return FileApi.AddIniFileEntryNative(JavaStructMarshalHelper.marshalToSystemString(section), JavaStructMarshalHelper.marshalToSystemString(valueName), JavaStructMarshalHelper.marshalToSystemString(value), JavaStructMarshalHelper.marshalToSystemString(iniFile));
		}

		[com.ms.vjsharp.cor.PInvokeHelperNameAttribute("GetWindowsDirectory<PInvokeHelper>KERNEL32")]
		[com.ms.vjsharp.cor.JavaFlags(264)]
		public static int GetWindowsDirectory(java.lang.StringBuffer path, int size)
		{
			return FileApi.GetWindowsDirectoryNative(JavaStructMarshalHelper.marshalToSystemStringBuilder(path), size);
		}

		/// <summary>
		/// A null wfd is allowed: the native call then gets a null helper and nothing is copied
		/// back. Otherwise the helper is filled in place and copied into wfd after the call,
		/// whatever the boolean result.
		/// </summary>
		[com.ms.vjsharp.cor.PInvokeHelperNameAttribute("FindNextFile<PInvokeHelper>KERNEL32")]
		[com.ms.vjsharp.cor.JavaFlags(264)]
		public static bool FindNextFile(int hFindFile, WIN32_FIND_DATA wfd)
		{
			WIN32_FIND_DATA.WIN32_FIND_DATAHelper helper;
			if (wfd == null)
			{
				helper = null;
			}
			else
			{
				// getUrtStruct supplies the helper that the native call fills; its contents are
				// copied back after the call.
				helper = (WIN32_FIND_DATA.WIN32_FIND_DATAHelper)wfd.getUrtStruct();
			}
			bool result = FileApi.FindNextFileNative(hFindFile, helper);
			if (wfd != null)
			{
				wfd.copyToJavaStruct(helper);
			}
			return result;
		}

		/// <summary>
		/// Returns true when the native handle is not -1. The raw handle goes into pSearchHandle[0]
		/// whenever the array is supplied, even when it is -1, so a caller can pass it on to
		/// FindNextFile; a null array simply drops it.
		/// </summary>
		[com.ms.vjsharp.cor.PInvokeHelperNameAttribute("FindFirstFile<PInvokeHelper>KERNEL32")]
		[com.ms.vjsharp.cor.JavaFlags(264)]
		public static bool FindFirstFile(string wsSearchFile, WIN32_FIND_DATA wfd, [In] [Out] int[] pSearchHandle)
		{
			string searchFile = JavaStructMarshalHelper.marshalToSystemString(wsSearchFile);
			WIN32_FIND_DATA.WIN32_FIND_DATAHelper helper;
			if (wfd == null)
			{
				helper = null;
			}
			else
			{
				helper = (WIN32_FIND_DATA.WIN32_FIND_DATAHelper)wfd.getUrtStruct();
			}
			int searchHandle = FileApi.FindFirstFileNative(searchFile, helper);
			if (pSearchHandle != null)
			{
				pSearchHandle[0] = searchHandle;
			}
			// -1 is the Win32 invalid-handle value as a 32-bit int, so a pattern that matches no
			// file yields false here.
			bool result = searchHandle != -1;
			if (wfd != null)
			{
				wfd.copyToJavaStruct(helper);
			}
			return result;
		}
		/// <summary>
		/// Hands ctx to MapFileApi and caches its MetaFrame in mf; GetFile needs mf to be set.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public FileApi(ApiContext ctx) : base(ctx)
		{
			this.mf = ctx.getMetaFrame();
		}

		/// <summary>
		/// Returns true, meaning excluded, when resolving the path for read is already flagged, for
		/// example by an unknown DIRID. A resolved entity without a path attribute also counts as
		/// excluded. Otherwise the base check with access 'r' decides.
		/// </summary>
		public override bool IsPathExcluded(string strPath, int DIRID)
		{
			char c = 'r';
			XMLEntity fullPath = this.GetFullPath(DIRID, strPath, c, null);
			if (fullPath.IsInteresting())
			{
				return true;
			}
			string attribute = fullPath.GetAttribute("path");
			if (attribute == null)
			{
				return true;
			}
			// The base check runs on the resolved path, not on the caller's relative one.
			fullPath = base.IsPathExcluded(attribute, c, null);
			return fullPath.IsInteresting();
		}

		/// <summary>
		/// Read-access resolution with no API name, so the returned entity is named FullPath.
		/// </summary>
		public virtual XMLEntity GetFullPath(string strRelativePath, int DIRID)
		{
			char type_access = 'r';
			return this.GetFullPath(DIRID, strRelativePath, type_access, null);
		}

		/// <summary>
		/// Builds the result entity, named after apiName or FullPath, with relativePath, path and
		/// DIRID attributes. DIRID 60 prefixes the TEMP environment variable, 0 keeps relativePath
		/// as given, and any other id is looked up with mul_GetDirPath. Example: a looked-up
		/// directory D with relativePath logs\a.txt gives D\logs\a.txt, and \logs\a.txt gives the
		/// same path with no doubled separator. The resolved path is then checked against the base
		/// exclusion rules for typeAccess.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual XMLEntity GetFullPath(int DIRID, string relativePath, char typeAccess, string apiName)
		{
			string path = relativePath;
			// Sized to MAX_PATH for the native lookup to fill.
			java.lang.StringBuffer dirPath = new java.lang.StringBuffer(FileApi.MAX_PATH);
			XMLEntity curEntity;
			if (apiName != null)
			{
				curEntity = new XMLEntity(apiName);
			}
			else
			{
				curEntity = new XMLEntity("FullPath");
			}
			// Negative ids and empty paths are rejected before any lookup, returning the MapError
			// parameter entity instead of the attributes built below.
			if (DIRID < 0)
			{
				return MapError.paramError(curEntity, "DIRID");
			}
			if (relativePath == null || relativePath.Length == 0)
			{
				return MapError.paramError(curEntity, "relativePath");
			}
			curEntity.AddAttribute("relativePath", relativePath);
			// With TEMP unset or empty the entity is flagged DIRID_INVALID, but path stays
			// relativePath and the exclusion check below still runs.
			if (DIRID == 60)
			{
				string environmentVariable = SystemApi.GetEnvironmentVariable("TEMP");
				if (environmentVariable == null || environmentVariable.Length == 0)
				{
					curEntity.SetInteresting(DIRID_INVALID);
				}
				else
				{
					path = environmentVariable + "\\" + relativePath;
				}
			}
			else if (DIRID != 0)
			{
				// A return of 0 flags DIRID_INVALID and leaves path as the unprefixed
				// relativePath; the exclusion step can still replace that reason.
				int found = FileApi.mul_GetDirPath(DIRID, dirPath);
				if (found == 0)
				{
					curEntity.SetInteresting(DIRID_INVALID);
				}
				else if (relativePath == null || relativePath.Length == 0)
				{
					path = dirPath + "\\";
				}
				else if (relativePath[0] != '\\')
				{
					path = dirPath + "\\" + relativePath;
				}
				else
				{
					path = dirPath + relativePath;
				}
			}
			// Callers read this attribute back as the resolved location.
			curEntity.AddAttribute("path", path);
			curEntity.AddAttribute("DIRID", "" + DIRID);
			// Runs for every DIRID, including after an invalid-id flag. An exclusion overwrites
			// the reason and return code and adds the accessRequested attribute.
			XMLEntity exclusion = base.IsPathExcluded(path, typeAccess, apiName);
			if (exclusion.isInteresting)
			{
				curEntity.SetInteresting(exclusion.reason);
				curEntity.AddAttribute("accessRequested", exclusion.GetAttribute("accessRequested"));
				curEntity.SetReturnCode(exclusion.GetReturnCode());
			}
			return curEntity;
		}

		/// <summary>
		/// Resolves for read under the name Properties and returns a flagged entity as is;
		/// otherwise it builds the result from the native call. A flagged native result gets return
		/// code 17, and only an unflagged one is written to the audit log.
		/// </summary>
		public virtual XMLEntity GetProperties(string FilePath, int DIRID)
		{
			XMLEntity fullPath = this.GetFullPath(DIRID, FilePath, 'r', "Properties");
			if (fullPath.isInteresting)
			{
				return fullPath;
			}
			string attribute = fullPath.GetAttribute("path");
			int entity = FileApi.mdl_GetFileProperties(attribute);
			// The returned entity comes from the native result, not from the resolution entity
			// built above.
			fullPath = MotEntity.Create(entity);
			fullPath.SetName("Properties");
			if (!fullPath.isInteresting)
			{
				AuditLog.write(MapError.mc.bind("getFileProperties", "Retrieved properties for file {0}", attribute));
			}
			else
			{
				fullPath.SetReturnCode(17);
			}
			return fullPath;
		}

		/// <summary>
		/// Same sequence as GetProperties, using the name Versions and return code 20 when the
		/// native result is flagged.
		/// </summary>
		public virtual XMLEntity GetVersions(string FilePath, int DIRID)
		{
			XMLEntity fullPath = this.GetFullPath(DIRID, FilePath, 'r', "Versions");
			if (fullPath.isInteresting)
			{
				return fullPath;
			}
			string attribute = fullPath.GetAttribute("path");
			int entity = FileApi.mdl_GetFileVersions(attribute);
			fullPath = MotEntity.Create(entity);
			fullPath.SetName("Versions");
			if (!fullPath.isInteresting)
			{
				AuditLog.write(MapError.mc.bind("getFileVersion", "Retrieved version for file {0}", attribute));
			}
			else
			{
				fullPath.SetReturnCode(20);
			}
			return fullPath;
		}

		/// <summary>
		/// Same sequence as GetProperties, using the name PropertiesAndVersions and return code 18
		/// when flagged.
		/// </summary>
		public virtual XMLEntity GetPropertiesAndVersions(string FilePath, int DIRID)
		{
			XMLEntity fullPath = this.GetFullPath(DIRID, FilePath, 'r', "PropertiesAndVersions");
			if (fullPath.isInteresting)
			{
				return fullPath;
			}
			string attribute = fullPath.GetAttribute("path");
			int entity = FileApi.mdl_GetFilePropertiesAndVersions(attribute);
			fullPath = MotEntity.Create(entity);
			fullPath.SetName("PropertiesAndVersions");
			if (!fullPath.isInteresting)
			{
				AuditLog.write(MapError.mc.bind("getFilePropertiesAndVersion", "Retrieved propperties and version for file {0}", attribute));
			}
			else
			{
				fullPath.SetReturnCode(18);
			}
			return fullPath;
		}

		/// <summary>
		/// A single trailing / or \ is removed before resolution, so logs\ becomes logs.
		/// </summary>
		public virtual XMLEntity GetDirListing(string FilePath, int DIRID, string FileMask, bool bRecurse)
		{
			if (FilePath.EndsWith("/", StringComparison.Ordinal) || FilePath.EndsWith("\\", StringComparison.Ordinal))
			{
				FilePath = FilePath.Substring(0, FilePath.Length - 1);
			}
			XMLEntity fullPath = this.GetFullPath(DIRID, FilePath, 'r', "DirListing");
			if (fullPath.isInteresting)
			{
				return fullPath;
			}
			string attribute = fullPath.GetAttribute("path");
			int pathLength = attribute.Length;
			// Recursive listings of paths three characters long or shorter are refused with
			// INVALID_DIR and return code 26. Example: with DIRID 0, C:\ trims to C:, length 2,
			// and is refused when bRecurse is true, while a non-recursive listing of it goes
			// ahead.
			if (bRecurse && pathLength <= 3)
			{
				fullPath.SetInteresting(INVALID_DIR);
				fullPath.SetReturnCode(26);
				return fullPath;
			}
			java.lang.System.@out.println("Fullpath is :" + attribute);
			string list = "";
			int listLength = 0;
			// The native call gets an empty list and zero length; the listing arrives only through
			// the returned int, and a flagged result gets return code 15.
			int entity = FileApi.mdl_GetDirectoryList(attribute, FileMask, bRecurse, list, listLength);
			fullPath = MotEntity.Create(entity);
			fullPath.SetName("DirListing");
			if (!fullPath.isInteresting)
			{
				AuditLog.write(MapError.mc.bind("getDirectoryListing", "Retrieved directory listing for directory {0}", attribute));
			}
			else
			{
				fullPath.SetReturnCode(15);
			}
			return fullPath;
		}

		/// <summary>
		/// Resolves for read, strips one trailing separator with trimDirectory before the native
		/// query, and sets return code 15 on a flagged result.
		/// </summary>
		public virtual XMLEntity GetDirAttrs(string DirPath, int DIRID)
		{
			XMLEntity fullPath = this.GetFullPath(DIRID, DirPath, 'r', "DirAttributes");
			if (fullPath.isInteresting)
			{
				return fullPath;
			}
			string dirPath = this.trimDirectory(fullPath.GetAttribute("path"));
			int entity = FileApi.mdl_GetDirectoryAttributes(dirPath);
			fullPath = MotEntity.Create(entity);
			fullPath.SetName("DirAttributes");
			if (!fullPath.isInteresting)
			{
				AuditLog.write(MapError.mc.bind("getDirectoryAttributes", "Retrieved directory attributes for directory {0}", dirPath));
			}
			else
			{
				fullPath.SetReturnCode(15);
			}
			return fullPath;
		}

		/// <summary>
		/// Needs write access ('w') to the resolved directory. It trims the path like GetDirAttrs
		/// and sets return code 24 when the native result is flagged.
		/// </summary>
		public virtual XMLEntity SetDirAttrs(string DirPath, int DIRID, string DirAttributes)
		{
			XMLEntity fullPath = this.GetFullPath(DIRID, DirPath, 'w', "DirAttributes");
			if (fullPath.isInteresting)
			{
				return fullPath;
			}
			string dirPath = this.trimDirectory(fullPath.GetAttribute("path"));
			int entity = FileApi.mdl_SetDirectoryAttributes(dirPath, DirAttributes);
			fullPath = MotEntity.Create(entity);
			fullPath.SetName("DirAttributes");
			if (!fullPath.isInteresting)
			{
				AuditLog.write(MapError.mc.bind("setDirectoryAttributes", "Set directory attributes for directory {0}", dirPath));
			}
			else
			{
				fullPath.SetReturnCode(24);
			}
			return fullPath;
		}

		/// <summary>
		/// Write-access counterpart for files. The path is not trimmed here, and a flagged native
		/// result gets return code 24.
		/// </summary>
		public virtual XMLEntity SetFileAttrs(string FilePath, int DIRID, string FileAttributes)
		{
			string apiName = "FileAttributes";
			XMLEntity fullPath = this.GetFullPath(DIRID, FilePath, 'w', apiName);
			if (fullPath.isInteresting)
			{
				return fullPath;
			}
			string attribute = fullPath.GetAttribute("path");
			int entity = FileApi.mdl_SetFileAttributes(attribute, FileAttributes);
			fullPath = MotEntity.Create(entity);
			fullPath.SetName("FileAttributes");
			if (!fullPath.isInteresting)
			{
				AuditLog.write(MapError.mc.bind("setFileAttributes", "Set file attributes for file {0}", attribute));
			}
			else
			{
				fullPath.SetReturnCode(24);
			}
			return fullPath;
		}

		/// <summary>
		/// Delegates with a null encoding, which selects the AddXref overloads that omit it.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual XMLEntity GetFile(string type, string filePath, int DIRID, string tmpDir)
		{
			return this.GetFile(type, null, filePath, DIRID, tmpDir);
		}

		/// <summary>
		/// Copies the resolved file into tmpDir as name_index.ext and records a cross-reference on
		/// mf. A flagged resolution is renamed GetFile, added to mf and returned. When the resolved
		/// path already equals the temp target, the copy is skipped and xrefTmpDirFile checks for
		/// the unindexed name instead. A copy status of 0 records a failed xref. The returned
		/// entity is the path entity in every branch.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual XMLEntity GetFile(string type, string encoding, string FilePath, int DIRID, string tmpDir)
		{
			string fileName = null;
			int failed = 0;
			// Slashes become backslashes so the separator search finds the last component. The
			// name is then cut from FilePath itself at the same index, which lines up because
			// Replace keeps the length.
			string normalizedPath = (FilePath != null) ? FilePath.Replace('/', '\\') : null;
			XMLEntity pathEntity = this.GetFullPath(DIRID, normalizedPath, 'r', "GetFile");
			if (pathEntity.isInteresting)
			{
				pathEntity.SetName("GetFile");
				this.mf.AddEntity(pathEntity);
				return pathEntity;
			}
			string attribute = pathEntity.GetAttribute("path");
			// Falls back to a drive colon, so C:app.log yields app.log.
			int separatorIndex = normalizedPath.LastIndexOf('\\');
			if (separatorIndex == -1)
			{
				separatorIndex = normalizedPath.LastIndexOf(':');
			}
			if (separatorIndex == -1)
			{
				fileName = FilePath;
			}
			else
			{
				fileName = FilePath.Substring(separatorIndex + 1);
			}
			string extension = "";
			int dotIndex = fileName.LastIndexOf('.');
			// The extension is split off only when the dot lies within the last four characters.
			// app.log (dot 3, length 7, 3 >= 3) gives app and .log, but data.json (dot 4, length
			// 9, 4 < 5) stays whole with no extension.
			if (dotIndex >= 0 && dotIndex >= fileName.Length - 4)
			{
				extension = fileName.Substring(dotIndex);
				fileName = fileName.Substring(0, dotIndex);
			}
			// With tmpDir T, name app, index 0 and .log, this builds T, the separator, then
			// app_0.log.
			string tmpPath = tmpDir + java.io.File.separator;
			tmpPath += fileName;
			tmpPath += "_";
			tmpPath += FileApi.getFileIndex;
			tmpPath += extension;
			// xFile reuses the same index before the post-increment, so tmpPath and xFile name the
			// same copy and the next call uses index 1.
			string xFile = fileName + "_" + FileApi.getFileIndex++ + extension;
			// The comparison ignores case. When the paths are equal, a copy would target the
			// source file itself.
			if (string.Equals(attribute, tmpPath, StringComparison.OrdinalIgnoreCase))
			{
				FileApi.xrefTmpDirFile(type, encoding, tmpDir, attribute, fileName + extension, this.mf);
			}
			else if (FileApi.mdl_FileCopy(attribute, tmpPath) != 0)
			{
				// Reached when the copy status is non-zero, which this method takes as success;
				// the xref carries the indexed name xFile.
				if (encoding != null)
				{
					this.mf.AddXref("GetFile", type, encoding, xFile, attribute, true);
				}
				else
				{
					this.mf.AddXref("GetFile", type, xFile, attribute, true);
				}
			}
			else
			{
				// Only the audit entry depends on failed; the xref is still recorded, marked false
				// and carrying fileName without index or extension.
				failed = 1;
				if (encoding != null)
				{
					this.mf.AddXref("GetFile", type, encoding, fileName, attribute, false);
				}
				else
				{
					this.mf.AddXref("GetFile", type, fileName, attribute, false);
				}
			}
			// The audit entry is written whenever failed is 0, which includes the xrefTmpDirFile
			// branch whatever that call returned.
			if (failed == 0)
			{
				AuditLog.write(MapError.mc.bind("attachedFile", "Attached file {0} to telemetry", attribute));
			}
			return pathEntity;
		}

		/// <summary>
		/// Records an xref for a file expected at tmpDir\xFile, marked present when java.io.File
		/// reports that it exists and absent otherwise. Returns 0 when found and 1 when not.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(8)]
		public static int xrefTmpDirFile(string type, string encoding, string tmpDir, string fullPath, string xFile, MetaFrame mf)
		{
			int result = 0;
			java.io.File file = new java.io.File(tmpDir + "\\" + xFile);
			if (file.exists())
			{
				if (encoding != null)
				{
					mf.AddXref("GetFile", type, encoding, xFile, fullPath, true);
				}
				else
				{
					mf.AddXref("GetFile", type, xFile, fullPath, true);
				}
			}
			else
			{
				result = 1;
				if (encoding != null)
				{
					mf.AddXref("GetFile", type, encoding, xFile, fullPath, false);
				}
				else
				{
					mf.AddXref("GetFile", type, xFile, fullPath, false);
				}
			}
			return result;
		}

		/// <summary>
		/// Sets return code 16 when the native result is flagged; the audit entry is written in
		/// both cases.
		/// </summary>
		public virtual XMLEntity GetLoadedModules()
		{
			int entity = FileApi.mdl_GetLoadedModules();
			XMLEntity modules = MotEntity.Create(entity);
			modules.SetName("LoadedModules");
			if (modules.isInteresting)
			{
				modules.SetReturnCode(16);
			}
			AuditLog.write(MapError.mc.bind("getModulesPropertiesAndVersion", "Retrieved properties and version for all loaded modules"));
			return modules;
		}

		/// <summary>
		/// Same as GetLoadedModules with the name LoadedModulesByProcess, return code 16 when
		/// flagged, and an unconditional audit entry.
		/// </summary>
		public virtual XMLEntity GetLoadedModulesByProcess()
		{
			int entity = FileApi.mdl_GetLoadedModulesByProcess();
			XMLEntity modules = MotEntity.Create(entity);
			modules.SetName("LoadedModulesByProcess");
			if (modules.isInteresting)
			{
				modules.SetReturnCode(16);
			}
			AuditLog.write(MapError.mc.bind("getModulesPropertiesAndVersionByProcess", "Retrieved properties and version for all loaded modules by process"));
			return modules;
		}

		/// <summary>
		/// A null or empty name returns a parameter error before any native call. Unlike the two
		/// methods above, the audit entry is written only when the result is not flagged.
		/// </summary>
		public virtual XMLEntity GetLoadedModulesForProcess(string processName)
		{
			if (processName == null || processName.Length == 0)
			{
				XMLEntity curEntity = new XMLEntity("GetLoadedModulesForProcess");
				return MapError.paramError(curEntity, "processName");
			}
			int entity = FileApi.mdl_GetLoadedModulesForProcess(processName);
			XMLEntity modules = MotEntity.Create(entity);
			modules.SetName("LoadedModulesForProcess");
			if (!modules.isInteresting)
			{
				AuditLog.write(MapError.mc.bind("getModulesPropertiesAndVersionForProcess", "Retrieved properties and version for all loaded modules for process {0}", processName));
			}
			else
			{
				modules.SetReturnCode(16);
			}
			return modules;
		}

		/// <summary>
		/// Fetches and renames the history first, then rejects a negative numDays with a parameter
		/// error built on that entity. Otherwise it audits the day count and sets return code 19
		/// when the history is flagged.
		/// </summary>
		public virtual XMLEntity GetSystemDllChangeHistory(int numDays)
		{
			XMLEntity systemDllHistory = Motmon.GetSystemDllHistory(numDays);
			systemDllHistory.SetName("SystemDllChangeHistory");
			if (numDays < 0)
			{
				return MapError.paramError(systemDllHistory, "numDays");
			}
			AuditLog.write(MapError.mc.bind("getSystemDLLsChangeHistory", "Retrieved system DLL change history for the last {0} days", new java.lang.Integer(numDays)));
			if (systemDllHistory.isInteresting)
			{
				systemDllHistory.SetReturnCode(19);
			}
			return systemDllHistory;
		}

		/// <summary>
		/// Resolves the source for read and the destination for write under the name MoveFile,
		/// returning the first flagged entity. A missing source gives FILE_NOT_FOUND with return
		/// code 13, and a native status of 0 gives MOVE_FILE_FAILED with return code 21.
		/// </summary>
		public virtual XMLEntity MoveFile(string src, int srcDIRID, string dest, int destDIRID)
		{
			string apiName = "MoveFile";
			XMLEntity fullPath = this.GetFullPath(srcDIRID, src, 'r', apiName);
			if (fullPath.isInteresting)
			{
				return fullPath;
			}
			string attribute = fullPath.GetAttribute("path");
			XMLEntity fullPath2 = this.GetFullPath(destDIRID, dest, 'w', apiName);
			if (fullPath2.isInteresting)
			{
				return fullPath2;
			}
			string attribute2 = fullPath2.GetAttribute("path");
			XMLEntity result = new XMLEntity("MoveFile");
			result.AddAttribute("destination", attribute2);
			result.AddAttribute("source", attribute);
			java.io.File file = new java.io.File(attribute);
			// Example: C:\a.txt and c:\A.TXT compare equal here, so an existing file is reported
			// as moved without any native call.
			if (string.Equals(attribute, attribute2, StringComparison.OrdinalIgnoreCase) && file.exists())
			{
				return result;
			}
			if (!file.exists())
			{
				result.SetInteresting(FILE_NOT_FOUND);
				result.SetReturnCode(13);
			}
			else
			{
				// Only a status of 0 counts as failure; any other value leaves the result
				// unflagged.
				int moved = FileApi.mdl_FileMove(attribute, attribute2, true);
				if (moved == 0)
				{
					java.lang.System.@out.println("Failing in here.. not right?");
					result.SetInteresting(MOVE_FILE_FAILED);
					result.SetReturnCode(21);
				}
			}
			return result;
		}
		/// <summary>
		/// progress defaults to false.
		/// </summary>
		public override XMLEntity CopyFileFromUrl(string strURL, string dest, int dirid)
		{
			return this.CopyFileFromUrl(strURL, dest, dirid, false);
		}
		/// <summary>
		/// Only the destination is resolved, with write access. The URL is passed to the base class
		/// unchanged, together with the resolved path.
		/// </summary>
		public override XMLEntity CopyFileFromUrl(string strURL, string dest, int dirid, bool progress)
		{
			XMLEntity fullPath = this.GetFullPath(dirid, dest, 'w', "CopyFileFromURL");
			if (fullPath.isInteresting)
			{
				return fullPath;
			}
			string attribute = fullPath.GetAttribute("path");
			return base.CopyFileFromUrl(strURL, attribute, progress);
		}
		/// <summary>
		/// Resolves the source for read, confirms it exists, then resolves the destination for
		/// write. Only a native status of exactly 1 counts as success; any other value gives
		/// COPY_FILE_FAILED and return code 10.
		/// </summary>
		public virtual XMLEntity CopyFile(string src, int srcDIRID, string dest, int destDIRID)
		{
			string apiName = "CopyFile";
			XMLEntity fullPath = this.GetFullPath(srcDIRID, src, 'r', apiName);
			if (fullPath.isInteresting)
			{
				return fullPath;
			}
			string srcPath = fullPath.GetAttribute("path");
			// DIRID 0 makes GetFullPath keep srcPath unchanged, so the resolved path is checked
			// for exclusion again, now under the name FileExists.
			fullPath = this.FileExists(srcPath, 0);
			if (fullPath.isInteresting)
			{
				return fullPath;
			}
			XMLEntity fullPath2 = this.GetFullPath(destDIRID, dest, 'w', apiName);
			if (fullPath2.isInteresting)
			{
				return fullPath2;
			}
			string path = fullPath2.GetAttribute("path");
			XMLEntity result = new XMLEntity("CopyFile");
			result.AddAttribute("destination", path);
			result.AddAttribute("source", srcPath);
			if (FileApi.mdl_FileCopy(srcPath, path) != 1)
			{
				result.SetInteresting(COPY_FILE_FAILED);
				result.SetReturnCode(10);
			}
			return result;
		}

		/// <summary>
		/// DIRID 0 means filePath gets no directory prefix.
		/// </summary>
		public override XMLEntity DeleteFile(string filePath)
		{
			return this.DeleteFile(filePath, 0);
		}

		/// <summary>
		/// The path must pass the exclusion check for read ('r') and then delete ('d') access
		/// before the base class deletes it; the first failing check's entity is returned.
		/// </summary>
		public override XMLEntity DeleteFile(string filePath, int DIRID)
		{
			XMLEntity fullPath = this.GetFullPath(DIRID, filePath, 'r', "DeleteFile");
			if (fullPath.isInteresting)
			{
				return fullPath;
			}
			fullPath = this.GetFullPath(DIRID, filePath, 'd', "DeleteFile");
			if (fullPath.isInteresting)
			{
				return fullPath;
			}
			string attribute = fullPath.GetAttribute("path");
			return base.DeleteFile(attribute);
		}

		/// <summary>
		/// The same read-then-delete access check as DeleteFile runs before the base directory
		/// removal.
		/// </summary>
		public override XMLEntity DeleteDirectory(string directory, int DirID)
		{
			XMLEntity fullPath = this.GetFullPath(DirID, directory, 'r', "DeleteDirectory");
			if (fullPath.isInteresting)
			{
				return fullPath;
			}
			fullPath = this.GetFullPath(DirID, directory, 'd', "DeleteDirectory");
			if (fullPath.isInteresting)
			{
				return fullPath;
			}
			string attribute = fullPath.GetAttribute("path");
			return base.DeleteDirectory(attribute);
		}

		/// <summary>
		/// Read and then write access must both pass before the base class creates the resolved
		/// directory.
		/// </summary>
		public override XMLEntity MakeDirectory(string directory, int DirID)
		{
			XMLEntity fullPath = this.GetFullPath(DirID, directory, 'r', "MakeDirectory");
			if (fullPath.isInteresting)
			{
				return fullPath;
			}
			fullPath = this.GetFullPath(DirID, directory, 'w', "MakeDirectory");
			if (fullPath.isInteresting)
			{
				return fullPath;
			}
			string attribute = fullPath.GetAttribute("path");
			return base.MakeDirectory(attribute);
		}

		/// <summary>
		/// The Description attribute is added before the flag check. A flagged result gets return
		/// code 11, and the audit entry is written in both cases.
		/// </summary>
		public virtual XMLEntity CheckStartMenuLinks()
		{
			int entity = FileApi.mdl_CheckStartMenuLinks();
			XMLEntity links = MotEntity.Create(entity);
			links.SetName("StartMenuLinks");
			links.AddAttribute("Description", "Start Menu Links");
			if (links.IsInteresting())
			{
				links.SetReturnCode(11);
			}
			AuditLog.write(MapError.mc.bind("checkStartMenuLinks", "Checked start menu links"));
			return links;
		}

		public virtual XMLEntity CheckDesktopShortcuts()
		{
			XMLEntity e = MotEntity.Create(0);
			return MapError.noImplError(e, "CheckDesktopShortcuts");
		}

		/// <summary>
		/// An exclusion or parameter error from resolution is returned in place of an existence
		/// result; otherwise the base class checks the resolved path.
		/// </summary>
		public override XMLEntity FileExists(string FilePath, int DIRID)
		{
			XMLEntity fullPath = this.GetFullPath(DIRID, FilePath, 'r', "FileExists");
			if (fullPath.isInteresting)
			{
				return fullPath;
			}
			string filePath = fullPath.GetAttribute("path");
			return base.FileExists(filePath);
		}

		/// <summary>
		/// Searches recursively from the resolved start directory, since fRecurse is always true
		/// here. The audit message names the unresolved startDir, and a flagged result gets return
		/// code 13.
		/// </summary>
		public virtual XMLEntity FindFile(string startDir, int DIRID, string file)
		{
			XMLEntity fullPath = this.GetFullPath(DIRID, startDir, 'r', "FindFile");
			if (fullPath.isInteresting)
			{
				return fullPath;
			}
			string attribute = fullPath.GetAttribute("path");
			int entity = FileApi.mdl_FindFile(attribute, file, true);
			fullPath = MotEntity.Create(entity);
			fullPath.SetName("FindFile");
			if (fullPath.isInteresting)
			{
				fullPath.SetReturnCode(13);
			}
			AuditLog.write(MapError.mc.bind("searchForFile", "Searched for file {0} from location {1} ", file, startDir));
			return fullPath;
		}

		/// <summary>
		/// Resolves for read and hands the resolved path and n to the base class; Head below does
		/// the same.
		/// </summary>
		public override XMLEntity Tail(string filename, int DIRID, int n)
		{
			XMLEntity fullPath = this.GetFullPath(DIRID, filename, 'r', "Tail");
			if (fullPath.isInteresting)
			{
				return fullPath;
			}
			filename = fullPath.GetAttribute("path");
			return base.Tail(filename, n);
		}

		public override XMLEntity Head(string filename, int DIRID, int n)
		{
			XMLEntity fullPath = this.GetFullPath(DIRID, filename, 'r', "Head");
			if (fullPath.isInteresting)
			{
				return fullPath;
			}
			filename = fullPath.GetAttribute("path");
			return base.Head(filename, n);
		}

		/// <summary>
		/// Append and Prepend differ only in the flag passed to PrependAppend: true for append,
		/// false for prepend.
		/// </summary>
		public virtual XMLEntity Append(string filename, int DIRID, string line)
		{
			return this.PrependAppend(filename, DIRID, line, true);
		}

		public virtual XMLEntity Prepend(string filename, int DIRID, string line)
		{
			return this.PrependAppend(filename, DIRID, line, false);
		}

		/// <summary>
		/// True only when reason equals FILE_NOT_FOUND, ignoring case; a null reason gives false.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool FileNotFound(XMLEntity e)
		{
			return e.reason != null && string.Equals(e.reason, FILE_NOT_FOUND, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Matches either PATH_EXCLUDED or FILE_EXCLUDED, ignoring case; a null reason gives false.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual bool FileExcluded(XMLEntity e)
		{
			return e.reason != null && (string.Equals(e.reason, PATH_EXCLUDED, StringComparison.OrdinalIgnoreCase) || string.Equals(e.reason, FILE_EXCLUDED, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>
		/// Rejects an empty filename or a negative DIRID with a parameter error, then resolves for
		/// read and hands the resolved path to the base CRC32 computation.
		/// </summary>
		public override XMLEntity ComputeCRC32(string filename, int DIRID)
		{
			XMLEntity result = new XMLEntity("ComputeCRC32");
			if (filename == null || filename.Length == 0)
			{
				return MapError.paramError(result, "filename");
			}
			if (DIRID < 0)
			{
				return MapError.paramError(result, "DIRID");
			}
			XMLEntity fullPath = this.GetFullPath(DIRID, filename, 'r', "ComputeCRC32");
			if (fullPath.isInteresting)
			{
				return fullPath;
			}
			filename = fullPath.GetAttribute("path");
			return base.ComputeCRC32(filename);
		}

		/// <summary>
		/// After the argument checks, any path whose upper-cased form does not end in LNK is
		/// refused with return code 3 before resolution. So app.lnk proceeds, while app.exe is
		/// refused without consulting the exclusion rules. The native result goes to
		/// MotEntity.Create together with a name and a bound message.
		/// </summary>
		public virtual XMLEntity GetShortcutProperties(string path, int DIRID)
		{
			XMLEntity result = new XMLEntity("GetShortcutProperties");
			if (path == null || path.Length == 0)
			{
				return MapError.paramError(result, "path");
			}
			if (DIRID < 0)
			{
				return MapError.paramError(result, "DIRID");
			}
			// ToUpper without arguments uses the current culture, and the suffix test then
			// compares the upper-cased text ordinally.
			string upperPath = path.ToUpper();
			result.AddAttribute("Description", "Shortcut Properties");
			if (!upperPath.EndsWith("LNK", StringComparison.Ordinal))
			{
				result.SetInteresting("Not a shortcut file");
				result.SetReturnCode(3);
				return result;
			}
			XMLEntity fullPath = this.GetFullPath(DIRID, path, 'r', "GetShortcutProperties");
			if (fullPath.IsInteresting())
			{
				return fullPath;
			}
			int entity = FileApi.mdl_getShortcutProperties(fullPath.GetAttribute("path"));
			return MotEntity.Create(entity, "GetShortcutProperties", MapError.mc.bind("checkDesktopShortcutLinks", "Shortcut property check"));
		}

		/// <summary>
		/// Lets base-class code resolve a DIRID path through this class's GetFullPath, exclusion
		/// check included.
		/// </summary>
		public override XMLEntity resolvePath(int DIRID, string path, char typeAccess, string apiName)
		{
			return this.GetFullPath(DIRID, path, typeAccess, apiName);
		}

		/// <summary>
		/// Null or empty names give false without a native call; only a native result of exactly 1
		/// means running.
		/// </summary>
		public virtual bool IsProcessRunning(string processName)
		{
			if (processName == null || processName.Length == 0)
			{
				return false;
			}
			return FileApi.mdl_IsProcessRunning(processName) == 1;
		}

		/// <summary>
		/// Sets return code 19 when flagged, the same code GetSystemDllChangeHistory uses, and
		/// writes the audit entry in both cases.
		/// </summary>
		public virtual XMLEntity GetSystemDllInfo()
		{
			int entity = FileApi.mdl_GetSysDllVersionInfo();
			XMLEntity dlls = MotEntity.Create(entity);
			dlls.SetName("SystemDllInfo");
			if (dlls.isInteresting)
			{
				dlls.SetReturnCode(19);
			}
			AuditLog.write(MapError.mc.bind("getSystemDLLsInfo", "Retrieved version information for system DLLs"));
			return dlls;
		}

		/// <summary>
		/// Removes one trailing platform separator, so C:\Temp\ becomes C:\Temp, and returns null
		/// unchanged. The last character is read without a length check, so path must be null or
		/// non-empty.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual string trimDirectory(string path)
		{
			if (path == null)
			{
				return path;
			}
			int length = path.Length;
			if (path[length - 1] == java.io.File.separatorChar)
			{
				return path.Substring(0, length - 1);
			}
			return path;
		}
	}
}
