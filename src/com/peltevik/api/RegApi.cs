/*
 * Exposes Windows registry reads, writes and deletes to script-facing callers as XMLEntity
 * results, using native entry points in the MOTIVEDE library. Each public operation validates its
 * arguments and runs IsKeyExcluded to apply the security policy for its read ('r'), write ('w') or
 * delete ('d') kind. It then splits the path into a root name and subkey with getRootName and
 * getKeyName, and only after that calls a native wrapper. Reads hand the native integer to
 * MotEntity.Create and return that entity on success. Writes and deletes first turn the root into
 * a handle with mdl_ConvertStrToHKey and judge success by the native return code. The static
 * securityOn flag, set by SecurityOn and SecurityOff, is shared by every instance and decides
 * whether the policy lookup runs at all.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using com.ms.vjsharp.@struct;

namespace com.peltevik.api
{

/// <summary>
/// Operations and parsers are virtual instance members, while the native wrappers and securityOn
/// are static, so a subclass can override parsing or policy but every instance shares one security
/// setting.
/// </summary>
public class RegApi : MapError  
{
	/// <summary>
	/// Reason strings passed to SetInteresting; each pairs with the numeric code of matching
	/// meaning below (sREG_KEY_EXCLUDED with KEY_EXCLUDED, and so on).
	/// </summary>
	public const string sOP_FAILED = "REGISTRY_OPERATION_FAILED";
	public const string sINVALID_PATH = "INVALID_REGISTRY_KEY_PATH";
	public const string sREG_KEY_EXCLUDED = "SECURITY_VIOLATION_REG_KEY_EXCLUDED";
	
	/// <summary>
	/// Return codes set only on failure. KEY_EXCLUDED marks a policy refusal. INVALID_PATH marks an
	/// unparseable path, an unknown root or, in GetSubtree, a missing key. OP_FAILED marks a native
	/// failure.
	/// </summary>
	public const int KEY_EXCLUDED = 2;
	public const int OP_FAILED = 3;
	public const int INVALID_PATH = 4;
	
	/// <summary>
	/// Value type codes matching the Windows registry REG_* constants; AddValue passes its type
	/// argument unchanged to the native AddRegValueEx.
	/// </summary>
	public const int REG_SZ = 1;
	public const int REG_BINARY = 3;
	public const int REG_DWORD = 4;
	public const int REG_MULTI_SZ = 7;
	public const int REG_EXPAND_SZ = 2;
	
	/// <summary>
	/// While false, IsKeyExcluded returns before any policy lookup, so only an empty path is
	/// rejected there; defaults to false until SecurityOn is called.
	/// </summary>
	public static bool securityOn;

	//#####################################################################################
	//Utilities Used To Access Registry
	//#####################################################################################
	
  [DllImport("MOTIVEDE",
  EntryPoint = "AddRegKey",
  CharSet = CharSet.Ansi)][EditorBrowsable(EditorBrowsableState.Never)]
  private static extern int AddRegKeyNative(int hkIn,
											 System.String parentKey,
											 System.String valueName,
											 System.String value);

/// <summary>
/// Public wrappers in this form pass each string through
/// JavaStructMarshalHelper.marshalToSystemString before calling the Ansi native entry; integers go
/// through unchanged and the native int is returned as is.
/// </summary>
public static int AddRegKey(int param0, String param1, String param2, String param3)  { 
return AddRegKeyNative(param0, JavaStructMarshalHelper.marshalToSystemString(param1), JavaStructMarshalHelper.marshalToSystemString(param2), JavaStructMarshalHelper.marshalToSystemString(param3));
}

  [DllImport("MOTIVEDE",
  EntryPoint = "AddRegValueEx",
  CharSet = CharSet.Ansi)][EditorBrowsable(EditorBrowsableState.Never)]
  private static extern int AddRegValueExNative(int hKey,
												 System.String lpszKey,
												 System.String valueName,
												 int type,
												 System.String value);

/// <summary>
/// AddValue treats a return of 1 as the only success value.
/// </summary>
public static int AddRegValueEx(int param0, String param1, String param2, int param3, String param4)  { 
return AddRegValueExNative(param0, JavaStructMarshalHelper.marshalToSystemString(param1), JavaStructMarshalHelper.marshalToSystemString(param2), param3, JavaStructMarshalHelper.marshalToSystemString(param4));
}

    /// <summary>
    /// Reached through DeleteRegKey further down, which DeleteValue calls with its value name.
    /// </summary>
    [DllImport("MOTIVEDE",
    EntryPoint = "DeleteRegKey",
    CharSet = CharSet.Ansi)][EditorBrowsable(EditorBrowsableState.Never)]
    private static extern int DeleteRegKeyNative(int hKey, String inKey, String inValueName);

  /// <summary>
  /// DeleteKey calls this through mdl_DeleteRegKeyAndSubKeys and treats a 0 result as failure.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("MOTIVEDE", 
        EntryPoint = "mdl_DeleteRegKeyAndSubKeys", CharSet=System.Runtime.InteropServices.CharSet.Ansi)][EditorBrowsable(EditorBrowsableState.Never)]
    private static extern int DeleteRegKeyAndSubKeysNative(int hkIn,
                System.String SubKey);

public static int mdl_DeleteRegKeyAndSubKeys(int x, String s) { return DeleteRegKeyAndSubKeysNative(x, JavaStructMarshalHelper.marshalToSystemString(s)); }

  [DllImport("MOTIVEDE",
  EntryPoint = "mdl_GetRegKeyValueName",
  CharSet = CharSet.Ansi)][EditorBrowsable(EditorBrowsableState.Never)]
  private static extern int GetRegKeyValueNameNative(System.String keyRoot,
													  System.String lpszKey,
													  int valueNum);

/// <summary>
/// Read wrappers like this take the root as a name string rather than a handle, unlike the write
/// wrappers; GetKeyValueName feeds the result to MotEntity.Create.
/// </summary>
public static int mdl_GetRegKeyValueName(String param0, String param1, int param2)  { 
return GetRegKeyValueNameNative(JavaStructMarshalHelper.marshalToSystemString(param0), JavaStructMarshalHelper.marshalToSystemString(param1), param2);
}

  [DllImport("MOTIVEDE",
  EntryPoint = "mdl_GetRegSubKey",
  CharSet = CharSet.Ansi)][EditorBrowsable(EditorBrowsableState.Never)]
  private static extern int GetRegSubKeyNative(System.String keyRoot,
												System.String lpszKey,
												int index);
  
/// <summary>
/// The index selects one subkey; GetSubkey passes its keyNum here unchecked.
/// </summary>
public static int mdl_GetRegSubKey(String param0, String param1, int param2)  { 
return GetRegSubKeyNative(JavaStructMarshalHelper.marshalToSystemString(param0), JavaStructMarshalHelper.marshalToSystemString(param1), param2);
}

  [DllImport("MOTIVEDE",
  EntryPoint = "mdl_GetRegSubKeyList",
  CharSet = CharSet.Ansi)][EditorBrowsable(EditorBrowsableState.Never)]
  private static extern int GetRegSubKeyListNative(System.String keyRoot,
													System.String lpszKey);
  
/// <summary>
/// Backs GetSubkeys; the int result becomes a RegistrySubkeys entity.
/// </summary>
public static int mdl_GetRegSubKeyList(String param0, String param1)  { 
return GetRegSubKeyListNative(JavaStructMarshalHelper.marshalToSystemString(param0), JavaStructMarshalHelper.marshalToSystemString(param1));
}

  [System.Runtime.InteropServices.DllImport("MOTIVEDE", 
        EntryPoint = "mdl_GetRegSubkeyTree", CharSet=System.Runtime.InteropServices.CharSet.Ansi)][EditorBrowsable(EditorBrowsableState.Never)]
    private static extern int GetRegSubkeyTreeNative(System.String keyRoot,
                                                        System.String lpszKey);

/// <summary>
/// Backs GetSubtree, which calls it only after KeyExists has confirmed the key.
/// </summary>
public static int mdl_GetRegSubkeyTree(String param0, String param1)  { 
return GetRegSubkeyTreeNative(JavaStructMarshalHelper.marshalToSystemString(param0), JavaStructMarshalHelper.marshalToSystemString(param1));
}

  [System.Runtime.InteropServices.DllImport("MOTIVEDE", 
        EntryPoint = "mdl_GetRegistryEntry", CharSet=System.Runtime.InteropServices.CharSet.Ansi)][EditorBrowsable(EditorBrowsableState.Never)]
    private static extern int GetRegistryEntryNative(System.String RootName,
                                                         System.String lpszKey,
                                                         System.String lspzItem);

/// <summary>
/// Backs GetValue, while mdl_GetRegistryEntryEx backs GetValueEx and, through it,
/// GetAppInstallPath; both take the same three strings.
/// </summary>
public static int mdl_GetRegistryEntry(String param0, String param1, String param2)  { 
return GetRegistryEntryNative(JavaStructMarshalHelper.marshalToSystemString(param0), JavaStructMarshalHelper.marshalToSystemString(param1), JavaStructMarshalHelper.marshalToSystemString(param2));
}

  [System.Runtime.InteropServices.DllImport("MOTIVEDE", 
        EntryPoint = "mdl_GetRegistryEntryEx", CharSet=System.Runtime.InteropServices.CharSet.Ansi)][EditorBrowsable(EditorBrowsableState.Never)]
    private static extern int GetRegistryEntryExNative(System.String RootName,
                                                         System.String lpszKey,
                                                         System.String lspzItem);

public static int mdl_GetRegistryEntryEx(String param0, String param1, String param2)  { 
return GetRegistryEntryExNative(JavaStructMarshalHelper.marshalToSystemString(param0), JavaStructMarshalHelper.marshalToSystemString(param1), JavaStructMarshalHelper.marshalToSystemString(param2));
}

  [DllImport("MOTIVEDE",
  EntryPoint = "mdl_GetRegistryEntryList",
  CharSet = CharSet.Ansi)][EditorBrowsable(EditorBrowsableState.Never)]
  private static extern int GetRegistryEntryListNative(System.String keyRoot,
														System.String lpszKey);
  
/// <summary>
/// Backs GetAllKeyValues.
/// </summary>
public static int mdl_GetRegistryEntryList(String param0, String param1)  { 
return GetRegistryEntryListNative(JavaStructMarshalHelper.marshalToSystemString(param0), JavaStructMarshalHelper.marshalToSystemString(param1));
}

  [System.Runtime.InteropServices.DllImport("MOTIVEDE", 
        EntryPoint = "mdl_ConvertStrToHKey", CharSet=System.Runtime.InteropServices.CharSet.Ansi)][EditorBrowsable(EditorBrowsableState.Never)]
    private static extern int ConvertStrToHKeyNative(System.String hKeyStr);

/// <summary>
/// Maps a root name to a handle; every caller treats 0 as an unrecognised root and reports
/// INVALID_PATH or false.
/// </summary>
public static int mdl_ConvertStrToHKey(String param0)  { 
return ConvertStrToHKeyNative(JavaStructMarshalHelper.marshalToSystemString(param0));
}

  [DllImport("MOTIVEDE",
  EntryPoint = "mul_RegKeyExists",
  CharSet = CharSet.Ansi)][EditorBrowsable(EditorBrowsableState.Never)]
  private static extern int RegKeyExistsNative(int hKeyRoot,
												System.String lpszKey);
  
/// <summary>
/// KeyExists counts only a result of 1 as present.
/// </summary>
public static int mul_RegKeyExists(int param0, String param1)  { 
return RegKeyExistsNative(param0, JavaStructMarshalHelper.marshalToSystemString(param1));
}

/// <summary>
/// DeleteValue routes through this wrapper with its value name, whereas DeleteKey uses
/// mdl_DeleteRegKeyAndSubKeys instead.
/// </summary>
public static int DeleteRegKey(int param0, String param1, String param2)  { 
return DeleteRegKeyNative(param0, JavaStructMarshalHelper.marshalToSystemString(param1), JavaStructMarshalHelper.marshalToSystemString(param2));
}
	
	/*********************************************************************
	NAME      : GetAllKeyValues
	*********************************************************************/
	public virtual XMLEntity GetAllKeyValues(String pathToKey) {
		// This first entity only carries a parameter error; after the check it is replaced by the
		// entity IsKeyExcluded builds, which already holds the key attribute.
		XMLEntity result = new XMLEntity("GetAllKeyValues");
		if (pathToKey == null || pathToKey.Length == 0)
			return paramError(result, "pathToKey");

		// Read policy check; the name passed becomes the entity name reported on refusal and
		// matches the name MotEntity.Create gets on success.
		result = IsKeyExcluded(pathToKey, 'r', "RegistryKeyValues");
		result.AddAttribute("description", "Get registry key values" + pathToKey);
		// The description is attached before this test so a refused request still says what was
		// asked.
		if (result.isInteresting)
			return result;
			
		// A path with no separator, such as HKLM alone, yields null from both parsers and ends as
		// INVALID_PATH.
		String keyRoot = getRootName(pathToKey);
		String lpszKey = getKeyName(pathToKey);
		if (keyRoot == null || lpszKey == null) {
			result.SetReturnCode(INVALID_PATH);
			result.SetInteresting(sINVALID_PATH);
			return result;		//can't continue
		}
			
		int retVal = mdl_GetRegistryEntryList(keyRoot, lpszKey);
		// On success the caller gets this new entity, not result, so the key attribute on result
		// is not carried over and the description is added again below.
		XMLEntity resp = MotEntity.Create(retVal, "RegistryKeyValues", null);

		// On native failure the reason from the created entity is copied onto result, which is
		// returned with OP_FAILED.
		if (resp.IsInteresting()) {
			result.SetReturnCode(OP_FAILED);
			result.SetInteresting(resp.reason);
			return result;
		}
		resp.AddAttribute("description", "Get registry key values " + pathToKey);
		return resp;		
	}
	
	/*********************************************************************
	NAME      : GetAppInstallPath
	*********************************************************************/
	public virtual XMLEntity GetAppInstallPath(String exeName) {
		// This method runs no policy check of its own; GetValueEx applies the read check to the
		// composed path.
		XMLEntity result = new XMLEntity("ApplicationInstallPath");
		if (exeName == null || exeName.Length == 0) 
			return paramError(result, "exeName");
			
		result.AddAttribute("description", exeName + " Install Path");
		// The trailing backslash lets exeName be appended directly, e.g. app.exe gives ...\App
		// Paths\app.exe.
		String key = "HKLM\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\App Paths\\";
		// Reads the value named path under that key; GetValueEx rejects a null value name, so this
		// literal must stay non-null.
		XMLEntity resp = GetValueEx(key + exeName, "path");

		// Any failure inside GetValueEx, a policy refusal included, is reported here as OP_FAILED
		// with the inner reason; success copies the value attribute into installPath.
		if (resp.IsInteresting()) {
			result.SetReturnCode(OP_FAILED);
			result.SetInteresting(resp.reason);
		} else
			result.AddAttribute("installPath", resp.GetAttribute("value"));

		return result;
	}
	
	/*********************************************************************
	NAME      : GetKeyValueName
	*********************************************************************/
	public virtual XMLEntity GetKeyValueName(String pathToKey, int Index) {
		XMLEntity result = new XMLEntity("GetKeyValueName");
		if (pathToKey == null || pathToKey.Length == 0)
			return paramError(result, "pathToKey");

		// The index is recorded before the policy test, so refusals still report which index was
		// asked for.
		result = IsKeyExcluded(pathToKey, 'r', "RegistryValueName");
		result.AddAttribute("description", "Registry ValueName " + pathToKey + "[" + Index + "]");
		result.AddAttribute("index", "" + Index);
		if (result.isInteresting)
			return result;
			
		String keyRoot = getRootName(pathToKey);
		String lpszKey = getKeyName(pathToKey);
		if (keyRoot == null || lpszKey == null) {
			result.SetReturnCode(INVALID_PATH);
			result.SetInteresting(sINVALID_PATH);
			return result;		//can't continue
		}
			
		// The index reaches native code unchecked, so an out-of-range index shows up only through
		// the entity MotEntity.Create builds.
		int retVal = mdl_GetRegKeyValueName(keyRoot, lpszKey, Index);
		XMLEntity resp = MotEntity.Create(retVal, "RegistryValueName", null);

		if (resp.IsInteresting()) {
			result.SetReturnCode(OP_FAILED);
			result.SetInteresting(resp.reason);
			return result;
		}
		resp.AddAttribute("description", "Registry ValueName " + pathToKey + "[" + Index + "]");
		return resp;		
	}
	
	
	
	/*********************************************************************
	NAME      : GetSubkey
	*********************************************************************/
	public virtual XMLEntity GetSubkey(String pathToKey, int keyNum) {
		XMLEntity result = new XMLEntity("GetSubkey");
		if (pathToKey == null || pathToKey.Length == 0)
			return paramError(result, "pathToKey");

		// Same flow as GetKeyValueName, but the index selects a subkey; ReadSubkey later reads the
		// subkey attribute of the result.
		result = IsKeyExcluded(pathToKey, 'r', "RegistrySubkey");
		result.AddAttribute("index", "" + keyNum);
		result.AddAttribute("description", "Registry Subkey " + pathToKey + "[" + keyNum + "]");
		if (result.isInteresting)
			return result;
			
		String keyRoot = getRootName(pathToKey);
		String lpszKey = getKeyName(pathToKey);
		if (keyRoot == null || lpszKey == null) {
			result.SetReturnCode(INVALID_PATH);
			result.SetInteresting(sINVALID_PATH);
			return result;		//can't continue
		}
			
		int retVal = mdl_GetRegSubKey(keyRoot, lpszKey, keyNum);
		XMLEntity resp = MotEntity.Create(retVal, "RegistrySubkey", null);

		if (resp.IsInteresting()) {
			result.SetReturnCode(OP_FAILED);
			result.SetInteresting(resp.reason);
			return result;
		}
		resp.AddAttribute("description", "Registry Subkey " + pathToKey + "[" + keyNum + "]");
		return resp;		
	}
	
	/*********************************************************************
	NAME      : GetSubkeys
	*********************************************************************/
	public virtual XMLEntity GetSubkeys(String pathToKey) {
		XMLEntity result = new XMLEntity("GetSubkeys");
		if (pathToKey == null || pathToKey.Length == 0)
			return paramError(result, "pathToKey");

		// Same flow without an index; the success entity is named RegistrySubkeys.
		result = IsKeyExcluded(pathToKey, 'r', "RegistrySubkeys");
		result.AddAttribute("description", "Registry Subkeys " + pathToKey);
		if (result.isInteresting)
			return result;
			
		String keyRoot = getRootName(pathToKey);
		String lpszKey = getKeyName(pathToKey);
		if (keyRoot == null || lpszKey == null) {
			result.SetReturnCode(INVALID_PATH);
			result.SetInteresting(sINVALID_PATH);
			return result;		//can't continue
		}
			
		int retVal = mdl_GetRegSubKeyList(keyRoot, lpszKey);
		XMLEntity resp = MotEntity.Create(retVal, "RegistrySubkeys", null);

		if (resp.IsInteresting()) {
			result.SetReturnCode(OP_FAILED);
			result.SetInteresting(resp.reason);
			return result;
		}
		resp.AddAttribute("description", "Registry Subkeys " + pathToKey);
		return resp;		
	}

	/*********************************************************************
	NAME      : GetSubtree
	*********************************************************************/
	public virtual XMLEntity GetSubtree(String pathToKey) {
		XMLEntity result = new XMLEntity("GetSubtree");
		if (pathToKey == null || pathToKey.Length == 0)
			return paramError(result, "pathToKey");

		result = IsKeyExcluded(pathToKey, 'r', "RegistrySubtree");
		result.AddAttribute("description", "Registry Subtree " + pathToKey);
		if (result.isInteresting)
			return result;
			
		// Existence is checked before parsing, so a missing key returns INVALID_PATH instead of
		// reaching the native tree walk; KeyExists also requires both parsed parts to be non-null,
		// so the check below repeats that test.
		if (!KeyExists(pathToKey)) {
			result.SetInteresting(sINVALID_PATH);
			result.SetReturnCode(INVALID_PATH);
			return result;
		}
		
		String keyRoot = getRootName(pathToKey);
		String lpszKey = getKeyName(pathToKey);
		if (keyRoot == null || lpszKey == null) {
			result.SetReturnCode(INVALID_PATH);
			result.SetInteresting(sINVALID_PATH);
			return result;		//can't continue
		}
			
		int retVal = mdl_GetRegSubkeyTree(keyRoot, lpszKey);
		XMLEntity resp = MotEntity.Create(retVal, "RegistrySubtree", null);

		if (resp.IsInteresting()) {
			result.SetReturnCode(OP_FAILED);
			result.SetInteresting(resp.reason);
			return result;
		}
		resp.AddAttribute("description", "Registry Subtree " + pathToKey);
		return resp;		
	}

	/*********************************************************************
	NAME      : GetValue
	*********************************************************************/
	//registry api
	public virtual XMLEntity GetValueEx(String pathToKey, String ValueName) {
		// An empty value name passes this check; GetValue below has the same shape and differs
		// only in calling mdl_GetRegistryEntry instead of the Ex native.
		XMLEntity result = new XMLEntity("GetValueEx");
		if (pathToKey == null || pathToKey.Length == 0)
			return paramError(result, "pathToKey");
		if (ValueName == null)
			return paramError(result, "ValueName");
			
		result = IsKeyExcluded(pathToKey, 'r', "RegistryValue");
		result.AddAttribute("description", "Registry Value " + pathToKey + " - " + ValueName);
		if (ValueName != null)
			result.AddAttribute("valueName", ValueName);
		else
			result.AddAttribute("valueName", "(Default)");
		if (result.isInteresting)
			return result;
			
		String keyRoot = getRootName(pathToKey);
		String lpszKey = getKeyName(pathToKey);
		if (keyRoot == null || lpszKey == null) {
			result.SetReturnCode(INVALID_PATH);
			result.SetInteresting(sINVALID_PATH);
			return result;		//can't continue
		}
			
		int retVal = mdl_GetRegistryEntryEx(keyRoot, lpszKey, ValueName);
		XMLEntity resp = MotEntity.Create(retVal, "RegistryValue", null);

		if (resp.IsInteresting()) {
			result.SetReturnCode(OP_FAILED);
			result.SetInteresting(resp.reason);
			return result;
		}
		resp.AddAttribute("description", "Registry Value " + pathToKey + " - " + ValueName);
		return resp;		
	}
	
	/// <summary>
	/// ReadValue calls this and returns the value attribute of the result.
	/// </summary>
	public virtual XMLEntity GetValue(String pathToKey, String ValueName) {
		XMLEntity result = new XMLEntity("GetValue");
		if (pathToKey == null || pathToKey.Length == 0)
			return paramError(result, "pathToKey");
		if (ValueName == null)
			return paramError(result, "ValueName");
			
		result = IsKeyExcluded(pathToKey, 'r', "RegistryValue");
		result.AddAttribute("description", "Registry Value " + pathToKey + " - " + ValueName);
		if (ValueName != null)
			result.AddAttribute("valueName", ValueName);
		else
			result.AddAttribute("valueName", "(Default)");
		if (result.isInteresting)
			return result;
			
		String keyRoot = getRootName(pathToKey);
		String lpszKey = getKeyName(pathToKey);
		if (keyRoot == null || lpszKey == null) {
			result.SetReturnCode(INVALID_PATH);
			result.SetInteresting(sINVALID_PATH);
			return result;		//can't continue
		}
			
		int retVal = mdl_GetRegistryEntry(keyRoot, lpszKey, ValueName);
		XMLEntity resp = MotEntity.Create(retVal, "RegistryValue", null);

		if (resp.IsInteresting()) {
			result.SetReturnCode(OP_FAILED);
			result.SetInteresting(resp.reason);
			return result;
		}
		resp.AddAttribute("description", "Registry Value " + pathToKey + " - " + ValueName);
		return resp;		
	}
	
	
	/*********************************************************************
	NAME      : AddKey
	*********************************************************************/
	public virtual XMLEntity AddKey(String pathToKey) {
		XMLEntity result = new XMLEntity("AddKey");
		if (pathToKey == null || pathToKey.Length == 0) 
			return paramError(result, "pathToKey");
			
		// Write policy check ('w').
		result = IsKeyExcluded(pathToKey, 'w', "AddRegistryKey");
		result.AddAttribute("description", "Add registry key " + pathToKey);
		if (result.isInteresting)
			return result;
			
		String rootKey = getRootName(pathToKey);
		String keyName = getKeyName(pathToKey);

		if (rootKey == null || keyName == null) {
			result.SetReturnCode(INVALID_PATH);
			result.SetInteresting(sINVALID_PATH);
			return result;
		}

		// Writes need a native handle, so the root name is converted first; a root the native side
		// cannot map comes back as 0.
		int hKey = mdl_ConvertStrToHKey(rootKey);
		if (hKey == 0) {
			result.SetReturnCode(INVALID_PATH);
			result.SetInteresting(sINVALID_PATH);
			return result;
		}
		// Null value name and value ask only for the key; only a return of 1 counts as success,
		// and on success result keeps no return code.
		int retVal = AddRegKey(hKey, keyName, null, null);
		if (retVal != 1) {
			result.SetReturnCode(OP_FAILED);
			result.SetInteresting(sOP_FAILED);
		}
		return result;
	}
	
	/*********************************************************************
	NAME      : DeleteKey
	*********************************************************************/
	public virtual XMLEntity DeleteKey(String pathToKey) {
		XMLEntity result = new XMLEntity("DeleteKey");
		if (pathToKey == null || pathToKey.Length == 0)
			return paramError(result, "pathToKey");
			
		// Delete policy check ('d'), weighed against the global delete permission and the excluded
		// paths.
		result = IsKeyExcluded(pathToKey, 'd', "DeleteRegistryKey");
		result.AddAttribute("description", "Delete registry key " + pathToKey);
		if (result.isInteresting)
			return result;
			
		String rootKey = getRootName(pathToKey);
		String keyName = getKeyName(pathToKey);

		if (rootKey == null || keyName == null) {
			result.SetReturnCode(INVALID_PATH);
			result.SetInteresting(sINVALID_PATH);
			return result;
		}

		int hKey = mdl_ConvertStrToHKey(rootKey);
		if (hKey == 0) {
			result.SetReturnCode(INVALID_PATH);
			result.SetInteresting(sINVALID_PATH);
			return result;
		}
		// Here any nonzero return is success, unlike AddKey, which requires exactly 1.
		int retVal = mdl_DeleteRegKeyAndSubKeys(hKey, keyName);
		if (retVal == 0) {
			result.SetReturnCode(OP_FAILED);
			result.SetInteresting(sOP_FAILED);
		}
		return result;
	}

	/*********************************************************************
	NAME      : AddValue
	*********************************************************************/
	public virtual XMLEntity AddValue(String pathToKey, String ValueName, int type, String Value) {
		XMLEntity result = new XMLEntity("AddValue");
		if (pathToKey == null || pathToKey.Length == 0)
			return paramError(result, "pathToKey");
		if (ValueName == null)
			return paramError(result, "ValueName");
			
		// The value must be non-null but may be empty; it is passed on as one string whatever the
		// type code.
		if (Value == null)
			return paramError(result, "Value");
			
		result = IsKeyExcluded(pathToKey, 'w', "AddRegistryValue");
		// Name and value are recorded before the policy test so a refusal shows what was
		// attempted.
		result.AddAttribute("ValueName", ValueName);
		result.AddAttribute("Value", Value);
		result.AddAttribute("description", "Add registry value " + pathToKey);
		if (result.isInteresting)
			return result;
			
		String rootKey = getRootName(pathToKey);
		String keyName = getKeyName(pathToKey);
		if (rootKey == null || keyName == null) {
			result.SetReturnCode(INVALID_PATH);
			result.SetInteresting(sINVALID_PATH);
			return result;
		}

		int hKey = mdl_ConvertStrToHKey(rootKey);
		if (hKey == 0) {
			result.SetReturnCode(INVALID_PATH);
			result.SetInteresting(sINVALID_PATH);
			return result;
		}
		// Only a return of 1 counts as success.
		int retVal = AddRegValueEx(hKey, keyName, ValueName, type, Value);
		if (retVal != 1) {
			result.SetReturnCode(OP_FAILED);
			result.SetInteresting(sOP_FAILED);
		}
		return result;
	}
	
	/*********************************************************************
	NAME      : DeleteValue
	*********************************************************************/

	public virtual XMLEntity DeleteValue(String pathToKey, String valueName) {
		XMLEntity result = new XMLEntity("DeleteValue");
		if (pathToKey == null || pathToKey.Length == 0)
			return paramError(result, "pathToKey");
		if (valueName == null)
			return paramError(result, "valueName");
			
		// Deleting a value uses the same 'd' policy as deleting a whole key.
		result = IsKeyExcluded(pathToKey, 'd', "DeleteRegistryValue");
		result.AddAttribute("valueName", valueName);
		result.AddAttribute("description", "Delete registry value " + pathToKey + " [" + valueName + "]");
		if (result.isInteresting)
			return result;
			
		String rootKey = getRootName(pathToKey);
		String keyName = getKeyName(pathToKey);

		if (rootKey == null || keyName == null) {
			result.SetReturnCode(INVALID_PATH);
			result.SetInteresting(sINVALID_PATH);
			return result;
		}

		int hKey = mdl_ConvertStrToHKey(rootKey);
		if (hKey == 0) {
			result.SetReturnCode(INVALID_PATH);
			result.SetInteresting(sINVALID_PATH);
			return result;
		}
		// Any nonzero return counts as success.
		int retVal = DeleteRegKey(hKey, keyName, valueName);
		if (retVal == 0) {
			result.SetReturnCode(OP_FAILED);
			result.SetInteresting(sOP_FAILED);
		}
		return result;
	}

	/// <summary>
	/// Boolean form for callers that pass the operation as a string: only its first character is
	/// used, so "write" acts as 'w', "delete" as 'd', and any other first letter falls to the read
	/// check. Null or empty input returns false.
	/// </summary>
	public virtual bool IsKeyExcluded(String pathToKey, String op) {
		XMLEntity result = new XMLEntity("IsKeyExcluded");
		if (pathToKey == null || pathToKey.Length == 0)
			return false;
		if (op == null || op.Length == 0)
			return false;
			
		result = IsKeyExcluded(pathToKey, op[0], null);
		return result.IsInteresting();
	}
	
	public virtual XMLEntity IsKeyExcluded(String pathToKey, char op, String apiName) {
		// Every caller reuses the returned entity as its own result, so apiName sets the name that
		// caller reports under.
		XMLEntity result = null;
		if (apiName != null)
			result = new XMLEntity(apiName);
		else
			result = new XMLEntity("RegistryKeyExcluded");
			
		if (pathToKey == null || pathToKey.Length == 0) 
			return paramError(result, "pathToKey");
			
		result.AddAttribute("key", pathToKey);

			
		// Paths under one fixed HKLM\SOFTWARE prefix, in short or long root form, return before
		// any policy check. The path is lowercased first, so case does not matter, and the
		// trailing backslash means the prefix key itself does not match.
		if (pathToKey.ToLower().StartsWith("hklm\\software\\peltevik\\", StringComparison.Ordinal) ||
			pathToKey.ToLower().StartsWith("hkey_local_machine\\software\\peltevik\\", StringComparison.Ordinal))
			return result;

		//No security.  Just return
		if (!securityOn)
			return result;

					
		String keyRoot = getRootName(pathToKey);
		String subKey = getKeyName(pathToKey);
		
		String hKey = keyRoot;
		// An unparseable path is not refused here; callers catch it with their own null checks.
		if (keyRoot == null || subKey == null)
			return result;
		ApiLog.log.println("HKEY= " + keyRoot);
		ApiLog.log.println("PATH= " + subKey);
		// Long root names are shortened to compare with policy entries in short form; short names
		// and unknown roots pass unchanged, e.g. HKEY_CURRENT_USER becomes HKCU, while hkcu stays
		// hkcu and still matches because later comparisons ignore case.
		if (string.Equals(keyRoot, "HKEY_CLASSES_ROOT", StringComparison.OrdinalIgnoreCase))
			hKey = "HKCR";
		if (string.Equals(keyRoot, "HKEY_CURRENT_USER", StringComparison.OrdinalIgnoreCase))
			hKey = "HKCU";
		if (string.Equals(keyRoot, "HKEY_LOCAL_MACHINE", StringComparison.OrdinalIgnoreCase))
			hKey = "HKLM";
		if (string.Equals(keyRoot, "HKEY_USERS", StringComparison.OrdinalIgnoreCase))
			hKey = "HKU";
		if (string.Equals(keyRoot, "HKEY_CURRENT_CONFIG", StringComparison.OrdinalIgnoreCase))
			hKey = "HKCC";
		if (string.Equals(keyRoot, "HKEY_DYN_DATA", StringComparison.OrdinalIgnoreCase))
			hKey = "HKDD";
		
		// Builds a backslash path, e.g. HKEY_LOCAL_MACHINE\Software\Foo becomes HKLM\Software\Foo;
		// a subkey that already starts with a backslash gets no second one.
		String regPath = hKey;
		if (subKey.StartsWith("\\", StringComparison.Ordinal))
			regPath = regPath + subKey;
		else
			regPath = regPath + "\\" + subKey;
			
		ApiLog.log.println("checking sec for " + regPath);

		//The policy of the security manager (-S): the global access for op, then the excluded keys
		com.peltevik.JSInterp.sm secman = java.lang.System.getSecurityManager() as com.peltevik.JSInterp.sm;
		// If the installed security manager is not of this type, nothing is refused.
		if (secman == null)
			return result;
		// The global permission comes first: 'w' checks write, 'd' delete, anything else read. If
		// it is denied, the key is excluded outright and the loop never runs.
		bool excluded = !(op == 'w' ? secman.checkRegGlobalWrite() : op == 'd' ? secman.checkRegGlobalDelete() : secman.checkRegGlobalRead());
		// Each excluded path matches the key itself or any key below it, ignoring case; appending
		// a backslash stops partial names matching, e.g. with HKLM\Software excluded,
		// HKLM\Software\Foo matches but HKLM\SoftwareX does not. Null entries are skipped.
		for (int i = 0; i < secman.crtpolicy.RegExcludePath.Length && !excluded; i++) {
			String exPath = secman.crtpolicy.RegExcludePath[i];
			excluded = exPath != null && (string.Equals(regPath, exPath, StringComparison.OrdinalIgnoreCase) ||
				regPath.StartsWith(exPath + "\\", StringComparison.OrdinalIgnoreCase));
		}
		// A refusal is the only case that sets a return code here; callers test isInteresting to
		// stop.
		if (excluded) {
			result.SetReturnCode(KEY_EXCLUDED);
			result.SetInteresting(sREG_KEY_EXCLUDED);
		}
		return result;	
	}

	/*********************************************************************
	NAME      : KeyExists
	
		
	Returns TRUE if a registry key exists and its a sub key 
	under a top-level registry key... FALSE otherwise.
	 */

	public virtual bool KeyExists(String pathToKey) {
		if (pathToKey == null)
			return false; // END_OF_PROCEDURE !
	
		String keyRoot = getRootName(pathToKey);
		String lpszKey = getKeyName(pathToKey);
		
		if (keyRoot == null || lpszKey == null)
			return false; // END_OF_PROCEDURE !
		
		// Null, unparseable and unknown-root paths all give false, the same answer as a missing
		// key.
		int hKeyRoot = mdl_ConvertStrToHKey(keyRoot);
		if (hKeyRoot == 0)
			return false; // END_OF_PROCEDURE !
	
		// Only a native result of 1 means present.
		int retVal = mul_RegKeyExists(hKeyRoot, lpszKey);
		if (retVal == 1)
			return true; // Key exists
		else
			return false;
		
	} // End KeyExists

	//convert from DM style string sequence to Enumeration
	public virtual java.util.Enumeration MultiSZToEnum(String value) {
		// Splits on newlines; StringTokenizer drops empty tokens, so "a\n\nb" gives two elements,
		// a and b. Each token is logged and copied into a new string.
		java.util.Vector values = new java.util.Vector();
		String strVal = "";

		java.util.StringTokenizer stk = new java.util.StringTokenizer(value, "\n");
		while(stk.hasMoreTokens()) {
			strVal = stk.nextToken("\n");
			ApiLog.log.println(strVal);
			values.addElement(new String(strVal.ToCharArray()));
		}
		return values.elements();
	}

	/// <summary>
	/// Returns null on failure, while the Read helpers below only log and still read their
	/// attribute from whatever entity came back.
	/// </summary>
	public virtual String ReadAppInstallPath(String exeName) {
		XMLEntity res = GetAppInstallPath(exeName);
		if (res.IsInteresting()) {
			ApiLog.log.println("RegApi.ReadSubkey() : " + res.GetInterestingMessage());
			return null;
		}
		return res.GetAttribute("installPath");
	}

	/// <summary>
	/// The subkey attribute is read whether or not the lookup failed.
	/// </summary>
	public virtual String ReadSubkey(String key, int index) {
		XMLEntity res = GetSubkey(key, index);
		if (res.IsInteresting())
			ApiLog.log.println("RegApi.ReadSubkey() : " + res.GetInterestingMessage());
		return res.GetAttribute("subkey");
	}

	public virtual String ReadValue(String key, String valueName) {
		XMLEntity res = GetValue(key, valueName);
		if (res.IsInteresting())
			ApiLog.log.println("RegApi.ReadValue() : " + res.GetInterestingMessage());
		return res.GetAttribute("value");
	}

	public virtual String ReadKeyValueName(String key, int index) {
		XMLEntity res = GetKeyValueName(key, index);
		if (res.IsInteresting())
			ApiLog.log.println("RegApi.GetValue() : " + res.GetInterestingMessage());
		return res.GetAttribute("valueName");
	}
	
	/// <summary>
	/// Normalises backslashes to slashes and returns the text before the first separator, e.g.
	/// HKLM\Software\Foo gives HKLM; no separator gives null, and a leading separator gives an
	/// empty root.
	/// </summary>
	public virtual String getRootName(String keyPath) {
		//take string up to 1st "/" or "\"
		if (keyPath == null)
			return null;

		String sub = keyPath.Replace('\\', '/');
		int index = sub.IndexOf('/');
		if (index == -1)
			return null;
		return sub.Substring(0, index);
	}

	public virtual String getKeyName(String keyPath) {
		// retrieve everythng past 1st "/" or "\"; past a "/", "/" separates too and "\/" is a "/" in a name
		if (keyPath == null)
			return null;
		// Finds the first separator of either kind; keyPath[index] then tells which kind it was.
		int index = keyPath.Replace('/', '\\').IndexOf('\\');
		if (index == -1)
			return null;

		// Everything after that separator, e.g. Software\Foo from HKLM\Software\Foo, which is
		// returned unchanged when the separator was a backslash.
		String key = keyPath.Substring(index+1);
		// When the first separator is '/', \/ is protected as a NUL placeholder, remaining slashes
		// become backslashes, and the placeholder then becomes a literal '/'. E.g.
		// HKLM/Software/a\/b gives Software\a/b.
		if (keyPath[index] == '/')
			key = key.Replace("\\/", "\0").Replace('/', '\\').Replace('\0', '/');
		return key;
	}
	
	/// <summary>
	/// Enables the policy lookup in IsKeyExcluded for all instances at once.
	/// </summary>
	public static void SecurityOn() {
		securityOn = true;
	}

	/// <summary>
	/// Disables it again; later checks refuse nothing except empty paths.
	/// </summary>
	public static void SecurityOff() {
		securityOn = false;
	}
}

}
