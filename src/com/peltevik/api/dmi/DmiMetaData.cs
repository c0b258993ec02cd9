/*
 * Names the entity tags, attribute keys, error messages and numeric error codes used in DMI
 * results, as compile-time constants. DmiApi builds and reads its XMLEntity trees with the same
 * literal strings, so a value changed here must also change there. The class holds no state.
 */
using System;

namespace com.peltevik.api.dmi {
  public class DmiMetaData {
    /*
      Information back from a call Into DMI
    */
    public const String DMI_DESCRIPTION = "DESCRIPTION";
    public const String DMI_INFO = "DMI_INFO"; 
    public const String DMI_ERROR_INFO = "ERROR_INFO"; 
    public const String DMI_MATCHING_COMPONENTS = "MATCHING_COMPONENT_IDS"; 
    public const String DMI_STATUS_MSG = "GETTING DMI INFORMATION"; 
    
    /* DMI_INFO entities */
    public const String DMI_COMPONENT_ENTITY = "DMI_COMPONENT_INFO"; 
    /// <summary>
    /// NAME, like VALUE below, is shared by components, groups and attributes, so which object it
    /// names depends on the enclosing entity. GetComponentIds matches components on it.
    /// </summary>
    public const String DMI_COMPONENT_NAME = "NAME"; 
    public const String DMI_COMPONENT_ID =  "COMPONENT_ID"; 
    public const String DMI_COMPONENT_DESCRIPTION = "COMPONENT_DESCRIPTION"; 
    public const String DMI_COMPONENT_PRAGMA =  "COMPONENT_PRAGMA";
    
    public const String DMI_GROUP_ENTITY = "DMI_GROUP_INFO"; 
    public const String DMI_GROUP_DATA =     "DMI_GROUP_DATA"; 
    public const String DMI_GROUP_NAME =     "NAME"; 
    public const String DMI_GROUP_CLASS_NAME = "GROUP_CLASS_NAME"; 
    public const String DMI_GROUP_ID =        "GROUP_ID"; 
    public const String DMI_GROUP_DESCRIPTION = "GROUP_DESCRIPTION"; 
    public const String DMI_GROUP_PRAGMA =     "GROUP_PRAGMA";
    public const String DMI_GROUP_KEYS = "KEYS";
    public const String DMI_GROUP_KEY_VALUES = "KEY_VALUES";
    /// <summary>
    /// _getKeyList compares the KEYS attribute to this marker ignoring case. A match is treated as
    /// a group with no keys, so no table row can be selected.
    /// </summary>
    public const String DMI_GROUP_NO_KEYS = "No Keys";
    
    public const String DMI_ATTRIBUTE_ENTITY =  "DMI_ATTRIBUTE_INFO"; 
    public const String DMI_ATTRIBUTE_DATA =    "DMI_ATTRIBUTE_DATA"; 
    public const String DMI_ATTRIBUTE_NAME = "NAME"; 
    public const String DMI_ATTRIBUTE_ID = "ATTRIBUTE_ID"; 
    public const String DMI_ATTRIBUTE_DESCRIPTION = "ATTRIBUTE_DESCRIPTION"; 
    public const String DMI_ATTRIBUTE_PRAGMA = "ATTRIBUTE_PRAGMA"; 
    public const String DMI_ATTRIBUTE_DATA_TYPE = "DATA_TYPE"; 
    public const String DMI_ATTRIBUTE_STORAGE_TYPE = "STORAGE_TYPE"; 
    public const String DMI_ATTRIBUTE_ACCESS_MODE = "ACCESS_MODE"; 
    public const String DMI_ATTRIBUTE_VALUE = "VALUE"; 
    /// <summary>
    /// Row-count attribute that GetAttributeInfo and _extractAttrData remove from the attribute
    /// entities they return.
    /// </summary>
    public const String DMI_ATTRIBUTE_TABLE_SIZE = "NUM_TABLE_ROWS"; 
    
    public const String DMI_ATTRIBUTE_TABLE_ENTITY =  "DMI_ATTRIBUTE_TABLE";  
    public const String DMI_ATTRIBUTE_TABLE_ROW =  "ROW"; 
    public const String DMI_ATTRIBUTE_TABLE_VALUE = "VALUE"; 
    
    /*
      Special DMI_ERROR_INFO entities
    */
    public const String DMI_ERROR_INVALID_PARAMETERS = "INVALID_PARAMETERS"; 
    public const String DMI_ERROR_CODE = "ERROR_CODE";
    /// <summary>
    /// These messages are passed to SetInteresting when a result is flagged. The component,
    /// attribute and general failure texts appear as the same literals in DmiApi.
    /// </summary>
    public const String DMI_ERROR_MISSING_COMPONENTS = "ERROR RETRIEVING COMPONENTS"; 
    public const String DMI_ERROR_MISSING_GROUPS = "ERROR RETRIEVING GROUPS"; 
    public const String DMI_ERROR_MISSING_ATTRIBUTES = "ERROR RETRIEVING ATTRIBUTES"; 
    public const String DMI_ERROR_GENERAL_API_FAILURE = "GENERAL API FAILURE"; 
    public const String DMI_ERROR_MISSING_DESCRIPTION = "MISSING DESCRIPTION"; 
    public const String DMI_ERROR_INVALID_KEY_VALUES = "NO MATCH FOR KEY VALUES - IGNORING"; 
    public const String DMI_ERROR_NULL_KEY_VALUES = "NULL KEY VALUES"; 
    public const String DMI_ERROR_INVALID_KEYS = "INVALID KEY VALUES"; 
    
    /*
      Special DMI_ERROR_CODES
    */
    public const int DMI_ERROR_SECURITY_EXCEPTION = 1; 
    /// <summary>
    /// Codes are set through SetReturnCode and are also written as ERROR_CODE attribute text; for
    /// example, 4 becomes "4".
    /// </summary>
    public const int DMI_ERROR_INVALID_PARAMETERS_CODE = 2; 
    public const int DMI_ERROR_NOT_REGISTERED_WITH_SP_CODE = 3; 
    public const int DMI_ERROR_MISSING_COMPONENTS_CODE = 4; 
    public const int DMI_ERROR_MISSING_GROUPS_CODE = 5; 
    public const int DMI_ERROR_MISSING_ATTRIBUTES_CODE = 6; 
    public const int DMI_ERROR_INVALID_TABLE_INFO_CODE = 7; 
    public const int DMI_MEMORY_ALLOCATION_FAILURE = 8; 
    public const int DMI_ERROR_UNKNOWN_ATTRIBUTE_VALUE_CODE = 9; 
    public const int DMI_ERROR_SERVICE_PROVIDER_ERROR_CODE = 10;
    /// <summary>
    /// Shares the value 10 with the service provider code, so a returned number alone cannot tell
    /// these two apart.
    /// </summary>
    public const int DMI_ERROR_CODE_BASE = 10; 
    public const int DMI_ERROR_GENERAL_API_FAILURE_CODE = 11; 
    public const int DMI_ERROR_MISSING_DESCRIPTION_CODE = 12; 
    public const int DMI_ERROR_INVALID_KEY_VALUES_CODE =  13; 
    
    /// <summary>
    /// Every member is const, so an instance adds nothing; the values are read through the type
    /// name.
    /// </summary>
    public DmiMetaData() {}
  }
}
