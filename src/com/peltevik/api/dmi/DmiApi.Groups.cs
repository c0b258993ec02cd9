using System;

namespace com.peltevik.api.dmi{
  // The other half of DmiApi: a whole group with its attribute values (for a table group, the row
  // the key values choose), the table helpers of _extractTableRow, and the log of the service
  // provider's errors.
  public partial class DmiApi {
    
    public virtual XMLEntity GetAllGroupInfo(String strCompId, String strGroupId,
					     com.peltevik.JSInterp.Array arrjsKeyValues) {
      XMLEntity groupInfo = new XMLEntity("GetAllGroupInfo");
      // The ids are checked before the native call, so bad input returns a paramError without ever
      // reaching the service provider.
      int iCompId = _parseId(strCompId);
      if (iCompId < 0)
	return paramError(groupInfo, "strCompId");
      int iGroupId = _parseId(strGroupId);
      if (iGroupId < 0)
	return paramError(groupInfo, "strGroupId");
      
      int ptr = mdl_GetAllGroupInfo(iCompId, iGroupId);
      
      AuditLog.write(mc.bind("getAllDmiGroupInfo",
			     "Retrieved all information for DMI group {0} of component {1}",
			     strGroupId, strCompId));
      
      XMLEntity rootEntity = MotEntity.Create(ptr);
      
      // A provider error is returned as is, and any key values are ignored.
      if (rootEntity.IsInteresting()) {
	_logDmiError(rootEntity);
	return rootEntity;
      }
      
      if (arrjsKeyValues == null || arrjsKeyValues.length == 0)
	return rootEntity;
      
      /*
	A table group with key values: keep only the row they choose
      */
      String[] arrstrKeyValues = new String[arrjsKeyValues.length];
      for (int i = 0; i < arrstrKeyValues.Length; i++) {
	Object keyValue = arrjsKeyValues.get(i);
	// A null key value becomes "", which _getKeyValues then shows as "".
	arrstrKeyValues[i] = (keyValue == null) ? "" : keyValue.ToString();
      }
      
      XMLEntity entCompInfo = rootEntity.GetEntity("DMI_COMPONENT_INFO");
      XMLEntity entGroupInfo = entCompInfo.GetEntity("DMI_GROUP_INFO");
      
      // This is null when the group has no keys, when the key count differs, when there are no
      // rows, or when the values do not pick exactly one row.
      XMLEntity entTableRow = _extractTableRow(entGroupInfo, arrstrKeyValues);
      if (entTableRow == null) {
	String errorCode = DmiMetaData.DMI_ERROR_INVALID_KEY_VALUES_CODE.ToString();
	// On no match the whole group stays in place, marked with the error code and the keys tried.
	// GetAttributeInfo stops on this mark.
	entGroupInfo.SetInteresting("NO MATCH FOR KEY VALUES - IGNORING");
	entGroupInfo.SetReturnCode(DmiMetaData.DMI_ERROR_INVALID_KEY_VALUES_CODE);
	entGroupInfo.AddAttribute("ERROR_CODE", errorCode);
	entGroupInfo.AddAttribute("KEY_VALUES", _getKeyValues(arrstrKeyValues));
	return rootEntity;
      }
      
      // The component keeps only the one-row group built by _extractTableRow.
      entCompInfo.DeleteEntities();
      entCompInfo.AddEntity(entTableRow);
      
      return rootEntity;
    }
    
    private int _getNumTableRows(XMLEntity xmleDB) {
      /*
	The number of rows of the given table, as its attributes carry it; 0 when it is no table
      */
      java.util.Enumeration attrIter = xmleDB.GetEntities();
      if (!attrIter.hasMoreElements())
	return 0;
      
      // The row count is read from the first attribute only, so every attribute is expected to
      // carry the same count.
      XMLEntity entAttrInfo = (XMLEntity)attrIter.nextElement();
      java.lang.Integer iRows = entAttrInfo.AttributeToInt("NUM_TABLE_ROWS");
      if (iRows == null)
	return 0;
      
      return iRows.intValue();
    }
    
    private java.util.Vector _getMatchRows(XMLEntity xmleKeyAttr, String strLookupVal) {
      /*
	Returns the indices of the rows in which this key attribute has the lookup value,
	or null when there are none
      */
      java.util.Vector vRows = new java.util.Vector();
      java.util.Enumeration rowIter = xmleKeyAttr.GetEntities();
      while (rowIter.hasMoreElements()) {
	XMLEntity entRow = (XMLEntity)rowIter.nextElement();
	String strValue = entRow.GetAttribute("VALUE");
	// The match is exact and case-sensitive.
	if (strValue == null || !strValue.Equals(strLookupVal))
	  continue;
	java.lang.Integer iRow = entRow.AttributeToInt("ROW");
	if (iRow != null)
	  vRows.addElement(iRow);
      }
      // No match gives null rather than an empty vector, because _intersectRowSets treats null as
      // the empty set.
      if (vRows.size() > 0)
	return vRows;
      
      return null;
    }
    
    private void _logDmiError(XMLEntity xmleError) {
      ApiLog.log.println("DMI error " + xmleError.GetAttribute("ERROR_CODE") + " : "
			 + xmleError.GetInterestingMessage() + " : "
			 + xmleError.GetAttribute("DESCRIPTION"));
    }
    
    private static int _parseId(String strId) {
      /*
	A DMI id given as a string; -1 when it is none
      */
      if (strId == null || strId.Length == 0)
	return -1;
      try {
	// Surrounding blanks are allowed (" 12 " gives 12). A negative id parses, but callers treat
	// any value below 0 as invalid.
	return java.lang.Integer.parseInt(strId.Trim());
      }
      catch (java.lang.NumberFormatException) {
	return -1;
      }
    }
  }
}
