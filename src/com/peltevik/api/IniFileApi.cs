/*
 * Exposes INI-file reads, writes, deletions and section lookups as XMLEntity results, putting each
 * behind a path-exclusion check. The static mdl_/mul_ wrappers convert their string arguments
 * through JavaStructMarshalHelper and call the matching native entry points. The instance methods
 * resolve a relative file name against a directory from mul_GetDirPath and ask the file API
 * whether that path is excluded for reading or writing. Only after that check do they call the
 * native operation. Failures set retcode to one of the class constants and mark the entity
 * interesting with a reason string.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace com.peltevik.api
{
	using StringImpl = com.ms.vjsharp.lang.StringImpl;
	using JavaStructMarshalHelper = com.ms.vjsharp.@struct.JavaStructMarshalHelper;

	/// <summary>
	/// Inherits MapError, whose static paramError builds the entity returned when a required
	/// argument is missing.
	/// </summary>
	public class IniFileApi : MapError
	{
		/// <summary>
		/// The native entry points take ANSI strings and return an int status, which the callers
		/// below interpret as success, not found or failure.
		/// </summary>
		[DllImport("MOTIVEDE", EntryPoint = "mdl_AddIniFileEntry", CharSet=CharSet.Ansi)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private static extern int AddIniFileEntryNative(string section, string valueName, string value, string iniFile);

		[DllImport("MOTIVEDE", EntryPoint = "mdl_CheckIniFileEntry", CharSet=CharSet.Ansi)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private static extern int CheckIniFileEntryNative(string section, string valueName, string expectedValue, string iniFile);

		[DllImport("MOTIVEDE", EntryPoint = "mdl_DeleteIniFileEntry", CharSet=CharSet.Ansi)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private static extern int DeleteIniFileEntryNative(string section, string valueName, string iniFile);

		[DllImport("MOTIVEDE", EntryPoint = "mdl_GetIniFileEntry", CharSet=CharSet.Ansi)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private static extern int GetIniFileEntryNative(string section, string valueName, string iniFile);

		[DllImport("MOTIVEDE", EntryPoint = "mdl_GetIniFileSection", CharSet=CharSet.Ansi)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private static extern int GetIniFileSectionNative(string section, string iniFile);

		/// <summary>
		/// GetEntry passes a 1024-character buffer with the same capacity as bufLen and reads the
		/// value from that buffer afterwards.
		/// </summary>
		[DllImport("MOTIVEDE", EntryPoint = "mdl_ReadIniFileEntry", CharSet=CharSet.Ansi)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private static extern int ReadIniFileEntryNative(string section, string valueName, System.Text.StringBuilder resultBuf, int bufLen, string iniFile);

		[DllImport("MOTIVEDE", EntryPoint = "mul_GetDirPath", CharSet=CharSet.Ansi)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private static extern int GetDirPathNative(int dirid, System.Text.StringBuilder buf);

		/// <summary>
		/// These are the retcode values set on returned entities: 1 when the path is excluded, 2
		/// when the entry or section is missing, and 3 when a native add or delete does not return
		/// 1.
		/// </summary>
		public const int FILE_EXCLUDED = 1;

		public const int ENTRY_NOT_FOUND = 2;

		public const int OPERATION_FAILED = 3;

		/// <summary>
		/// Taken from the ApiContext under "fileapi". Every instance method casts it to MapFileApi
		/// for IsPathExcluded, so an object of another type throws InvalidCastException at that
		/// cast.
		/// </summary>
		public FileApi fileApis;

		/// <summary>
		/// Each argument is converted with JavaStructMarshalHelper before the P/Invoke call, and
		/// the StringBuffer is passed on as the StringBuilder result buffer.
		/// </summary>
		public static int mdl_ReadIniFileEntry(string section, string valueName, java.lang.StringBuffer resultBuf, int bufLen, string iniFile)
		{
			return ReadIniFileEntryNative(((string) JavaStructMarshalHelper.marshalToSystemString(section)), ((string) JavaStructMarshalHelper.marshalToSystemString(valueName)), JavaStructMarshalHelper.marshalToSystemStringBuilder(resultBuf), bufLen, ((string) JavaStructMarshalHelper.marshalToSystemString(iniFile)));
		}

		public static int mdl_GetIniFileEntry(string section, string valueName, string iniFile)
		{
			return GetIniFileEntryNative(((string) JavaStructMarshalHelper.marshalToSystemString(section)), ((string) JavaStructMarshalHelper.marshalToSystemString(valueName)), ((string) JavaStructMarshalHelper.marshalToSystemString(iniFile)));
		}

		public static int mdl_CheckIniFileEntry(string section, string valueName, string expectedValue, string iniFile)
		{
			return CheckIniFileEntryNative(((string) JavaStructMarshalHelper.marshalToSystemString(section)), ((string) JavaStructMarshalHelper.marshalToSystemString(valueName)), ((string) JavaStructMarshalHelper.marshalToSystemString(expectedValue)), ((string) JavaStructMarshalHelper.marshalToSystemString(iniFile)));
		}

		public static int mdl_AddIniFileEntry(string section, string valueName, string value, string iniFile)
		{
			return AddIniFileEntryNative(((string) JavaStructMarshalHelper.marshalToSystemString(section)), ((string) JavaStructMarshalHelper.marshalToSystemString(valueName)), ((string) JavaStructMarshalHelper.marshalToSystemString(value)), ((string) JavaStructMarshalHelper.marshalToSystemString(iniFile)));
		}

		public static int mdl_DeleteIniFileEntry(string section, string valueName, string iniFile)
		{
			return DeleteIniFileEntryNative(((string) JavaStructMarshalHelper.marshalToSystemString(section)), ((string) JavaStructMarshalHelper.marshalToSystemString(valueName)), ((string) JavaStructMarshalHelper.marshalToSystemString(iniFile)));
		}

		/// <summary>
		/// The instance methods always call this with dirid 10 and a buffer of 260 characters.
		/// </summary>
		public static int mul_GetDirPath(int dirid, java.lang.StringBuffer buf)
		{
			return GetDirPathNative(dirid, JavaStructMarshalHelper.marshalToSystemStringBuilder(buf));
		}

		public static int mdl_GetIniFileSection(string section, string iniFile)
		{
			return GetIniFileSectionNative(((string) JavaStructMarshalHelper.marshalToSystemString(section)), ((string) JavaStructMarshalHelper.marshalToSystemString(iniFile)));
		}

		/// <summary>
		/// The file API is looked up once here, and all four instance methods depend on it.
		/// </summary>
		public IniFileApi(ApiContext ctx)
		{
			this.fileApis = (FileApi) ctx.getApi("fileapi");
		}

		/// <summary>
		/// On success, returns an IniFileEntry entity carrying a value attribute. Null arguments
		/// are checked in the order section, valueName, iniFile, so only the first missing one is
		/// named in the error.
		/// </summary>
		public virtual XMLEntity GetEntry(string section, string valueName, string iniFile)
		{
			XMLEntity entity = new XMLEntity("IniFileEntry");
			if (section == null || valueName == null || iniFile == null)
			{
				if (section == null)
				{
					return MapError.paramError(entity, "section");
				}
				if (valueName == null)
				{
					return MapError.paramError(entity, "valueName");
				}
				return MapError.paramError(entity, "iniFile");
			}
			entity.AddAttribute("description", string.Concat("Get from ", iniFile, " - [", section, "] ", valueName));
			entity.AddAttribute("iniFile", iniFile);
			entity.AddAttribute("section", section);
			entity.AddAttribute("valueName", valueName);
			java.lang.StringBuffer valueBuf = new java.lang.StringBuffer(1024);
			java.lang.StringBuffer dirBuf = new java.lang.StringBuffer(260);
			string path = iniFile;
			// A name without ':' is treated as relative and joined to the directory from
			// mul_GetDirPath. A backslash (char 92) is added unless the name already starts with
			// one. For directory X, both "app.ini" and "\app.ini" become "X\app.ini", while
			// "C:\app.ini" is used unchanged. An empty name reaches iniFile[0] and throws
			// IndexOutOfRangeException. The resolved path feeds only the exclusion check; the
			// native read below receives the original iniFile.
			if (iniFile.LastIndexOf(':') == -1)
			{
				IniFileApi.mul_GetDirPath(10, dirBuf);
				path = dirBuf.ToString();
				if (iniFile[0] != 92)
				{
					path = string.Concat(path, "\\");
				}
				path = path + iniFile;
			}
			// 'r' asks about reading. If the path is excluded, retcode 1 and the exclusion's
			// reason are copied, and no native call is made.
			XMLEntity exclusion = ((MapFileApi) this.fileApis).IsPathExcluded(path, 'r', "IniFileEntry");
			if (exclusion.isInteresting)
			{
				entity.retcode = 1;
				entity.SetInteresting(exclusion.reason);
				return entity;
			}
			// A return of 0 means the entry was not found; any other value is treated as success,
			// and valueBuf is read as the value.
			if (IniFileApi.mdl_ReadIniFileEntry(section, valueName, valueBuf, 1024, iniFile) == 0)
			{
				entity.retcode = 2;
				entity.SetInteresting("ENTRY_NOT_FOUND");
				return entity;
			}
			entity.AddAttribute("value", valueBuf.ToString());
			return entity;
		}

		/// <summary>
		/// All four inputs are recorded as attributes before anything else, then the path is
		/// resolved and checked the same way as in GetEntry.
		/// </summary>
		public virtual XMLEntity AddEntry(string section, string valueName, string value, string iniFile)
		{
			XMLEntity entity = new XMLEntity("AddIniFileEntry");
			entity.AddAttribute("description", string.Concat(new string[] { "Add to ", iniFile, " - [", section, "] ", valueName, "=", value }));
			entity.AddAttribute("iniFile", iniFile);
			entity.AddAttribute("section", section);
			entity.AddAttribute("valueName", valueName);
			entity.AddAttribute("value", value);
			java.lang.StringBuffer dirBuf = new java.lang.StringBuffer(260);
			string path = iniFile;
			if (iniFile.LastIndexOf(':') == -1)
			{
				IniFileApi.mul_GetDirPath(10, dirBuf);
				path = dirBuf.ToString();
				if (iniFile[0] != 92)
				{
					path = string.Concat(path, "\\");
				}
				path = path + iniFile;
			}
			// 'w' is used because this operation writes to the file.
			XMLEntity exclusion = ((MapFileApi) this.fileApis).IsPathExcluded(path, 'w', "AddIniFileEntry");
			if (exclusion.isInteresting)
			{
				entity.retcode = 1;
				entity.SetInteresting(exclusion.reason);
				return entity;
			}
			// Only a native return of exactly 1 counts as success. On success, the entity gets no
			// result attribute beyond the inputs recorded above.
			if (IniFileApi.mdl_AddIniFileEntry(section, valueName, value, iniFile) != 1)
			{
				entity.retcode = 3;
				entity.SetInteresting("UNABLE_TO_ADD_ENTRY");
			}
			return entity;
		}

		/// <summary>
		/// Unlike GetEntry, this rejects empty strings as well as null ones, which also guarantees
		/// that iniFile[0] exists in the path resolution below.
		/// </summary>
		public virtual XMLEntity DeleteEntry(string section, string valueName, string iniFile)
		{
			string entityName = "DeleteIniFileEntry";
			XMLEntity entity = new XMLEntity(entityName);
			if (section == null || section.Length == 0)
			{
				return MapError.paramError(entity, "section");
			}
			if (valueName == null || valueName.Length == 0)
			{
				return MapError.paramError(entity, "valueName");
			}
			if (iniFile == null || iniFile.Length == 0)
			{
				return MapError.paramError(entity, "iniFile");
			}
			entity.AddAttribute("description", string.Concat("Delete from ", iniFile, " - [", section, "] ", valueName));
			entity.AddAttribute("iniFile", iniFile);
			entity.AddAttribute("section", section);
			entity.AddAttribute("valueName", valueName);
			java.lang.StringBuffer dirBuf = new java.lang.StringBuffer(260);
			string path = iniFile;
			if (iniFile.LastIndexOf(':') == -1)
			{
				IniFileApi.mul_GetDirPath(10, dirBuf);
				path = dirBuf.ToString();
				if (iniFile[0] != 92)
				{
					path = string.Concat(path, "\\");
				}
				path = path + iniFile;
			}
			// 'w' is used because deleting an entry writes to the file.
			XMLEntity exclusion = ((MapFileApi) this.fileApis).IsPathExcluded(path, 'w', entityName);
			if (exclusion.isInteresting)
			{
				entity.retcode = 1;
				entity.SetInteresting(exclusion.reason);
				return entity;
			}
			// Uses the same rule as AddEntry: any status other than 1 gives retcode 3.
			if (IniFileApi.mdl_DeleteIniFileEntry(section, valueName, iniFile) != 1)
			{
				entity.retcode = 3;
				entity.SetInteresting("UNABLE_TO_DELETE_ENTRY");
			}
			return entity;
		}

		/// <summary>
		/// The result is built by MotEntity.Create from the native status alone; no buffer is
		/// passed in for section contents.
		/// </summary>
		public virtual XMLEntity GetSection(string section, string iniFile)
		{
			XMLEntity entity;
			// When both arguments are null, only the missing section is reported.
			if (section == null || iniFile == null)
			{
				entity = new XMLEntity("GetSection");
				if (section == null)
				{
					return MapError.paramError(entity, "section");
				}
				return MapError.paramError(entity, "iniFIle");
			}
			int status;
			java.lang.StringBuffer dirBuf = new java.lang.StringBuffer(260);
			string path = iniFile;
			if (iniFile.LastIndexOf(':') == -1)
			{
				IniFileApi.mul_GetDirPath(10, dirBuf);
				path = dirBuf.ToString();
				if (iniFile[0] != 92)
				{
					path = string.Concat(path, "\\");
				}
				path = path + iniFile;
			}
			// When the path is excluded, the exclusion entity itself becomes the result: it is
			// renamed IniFileSection and given retcode 1 plus the file and section attributes.
			// Otherwise it is replaced below.
			XMLEntity sectionEntity = ((MapFileApi) this.fileApis).IsPathExcluded(path, 'r', "IniFileSection");
			sectionEntity.AddAttribute("description", string.Concat("Get from ", iniFile, " - [", section, "]"));
			if (sectionEntity.isInteresting)
			{
				sectionEntity.retcode = 1;
				sectionEntity.SetName("IniFileSection");
				sectionEntity.AddAttribute("iniFile", iniFile);
				sectionEntity.AddAttribute("section", section);
				return sectionEntity;
			}
			// Unlike the other native calls, this one receives the resolved path rather than the
			// raw iniFile.
			status = IniFileApi.mdl_GetIniFileSection(section, path);
			sectionEntity = MotEntity.Create(status, "IniFileSection", MapError.mc.bind("getIniSection", string.Concat("Retrieved IniFile section ", section, " from file ", iniFile), section, iniFile));
			sectionEntity.AddAttribute("description", string.Concat("Get from ", iniFile, " - [", section, "]"));
			// A reason equal to "Section Not Found", ignoring case, is mapped to retcode 2, which
			// matches ENTRY_NOT_FOUND. Other interesting results keep whatever retcode the created
			// entity already has.
			if (sectionEntity.IsInteresting() && StringImpl.equalsIgnoreCase(sectionEntity.reason, "Section Not Found"))
			{
				sectionEntity.retcode = 2;
			}
			return sectionEntity;
		}
	}
}
