/*
 * Wraps native DMI queries in methods that return XMLEntity trees, then filters those trees down
 * to named components, single attributes or single table rows. Each query turns the native call's
 * int result into an XMLEntity through MotEntity.Create. The whole-list queries pass flagged
 * results to _logDmiError but still return them. The private helpers form a chain for keyed
 * tables: _getKeyList and _getKeyAttrEntities find the key columns, _queryKeyAttrEntity narrows
 * them to one row index, and _extractAttrData pulls that row's values.
 */
using System;
using System.Collections;
using System.Text;
using System.Runtime.InteropServices;

namespace com.peltevik.api.dmi{
  public partial class DmiApi : MapError {
    public DmiApi(ApiContext ctx) {}
    
    [DllImport("DORVERO", CharSet=CharSet.Ansi)]
    public static extern bool mdl_RegisteredWithDMI_SP();
    
    public virtual bool RegisteredWithDmiSP() {
      return mdl_RegisteredWithDMI_SP();
    }
    
    [DllImport("DORVERO", CharSet=CharSet.Ansi)]
    public static extern int mdl_GetAllInfoForAllDmiComponents();
    
    /// <summary>
    /// The status thread runs only around the native call, so it covers the retrieval but not the
    /// conversion. A flagged result is still returned, so callers must check IsInteresting
    /// themselves.
    /// </summary>
    public virtual XMLEntity GetAllInfoForAllComponents() {
      
      StatusThread t = new StatusThread("GETTING DMI INFORMATION");
      t.start();
      
      int ptr = mdl_GetAllInfoForAllDmiComponents();
      
      t.stop();
      
      AuditLog.write(mc.bind("getAllDmiInfo",
			     "Retrieved all information for all DMI Components"));
      
      XMLEntity rootEntity = MotEntity.Create(ptr);
      
      if (rootEntity.IsInteresting())
	_logDmiError(rootEntity);
      
      return rootEntity;
    }
    
    [DllImport("DORVERO", CharSet=CharSet.Ansi)]
    public static extern int mdl_GetAllDmiComponents();
    
    public virtual XMLEntity GetAllComponents() {
      
      int ptr = mdl_GetAllDmiComponents();
      
      AuditLog.write(mc.bind("getAllDmiComponents",
			     "Retrieved all DMI Components"));
      
      XMLEntity rootEntity = MotEntity.Create(ptr);
      
      if (rootEntity.IsInteresting())
	_logDmiError(rootEntity);
      
      return rootEntity;
    }
    
    /// <summary>
    /// Collects the COMPONENT_ID of every top-level component matching the name, because names need
    /// not be unique. For example, two components named "Disk" with ids 3 and 7 give two
    /// DMI_COMPONENT_INFO children. A null or empty name is rejected through paramError before any
    /// native call.
    /// </summary>
    public virtual XMLEntity GetComponentIds(String strCompName) {
      XMLEntity compInfo = new XMLEntity("GetComponentIds");
      if (strCompName == null || strCompName.Length == 0)
 	return paramError(compInfo, "strCompName");
      
      int ptr = mdl_GetAllDmiComponents();

      XMLEntity rootEntity = MotEntity.Create(ptr);
      
      if (rootEntity.IsInteresting())
	_logDmiError(rootEntity);

      java.util.Enumeration ents = rootEntity.GetEntities();
      ArrayList lstCompInfo = new ArrayList();

      XMLEntity entCompInfo = null;
      XMLEntity entCompId = null;
      String strCompId = null;

      while (ents.hasMoreElements()) {
        try {
          entCompId = (XMLEntity)ents.nextElement();
          entCompInfo = entCompId.GetEntity("NAME", strCompName);
          if (entCompInfo != null) {
            strCompId = entCompInfo.GetAttribute("COMPONENT_ID");
	    lstCompInfo.Add(strCompId);
	  }
        }
        catch (java.util.NoSuchElementException) {
	  // An enumeration failure discards any ids already found and returns a standalone ERROR_INFO
	  // entity with code 11 and an empty COMPONENT_ID.
	  XMLEntity errInfo = new XMLEntity("ERROR_INFO");
	  errInfo.SetInteresting("GENERAL API FAILURE");
	  errInfo.SetReturnCode(DmiMetaData.DMI_ERROR_GENERAL_API_FAILURE_CODE);
	  String failureCode = DmiMetaData.DMI_ERROR_GENERAL_API_FAILURE_CODE.ToString();
	  errInfo.AddAttribute("ERROR_CODE", failureCode);
	  errInfo.AddAttribute("NAME", strCompName);
	  errInfo.AddAttribute("COMPONENT_ID", "");
	  return errInfo;
        }
      }
      XMLEntity ids = new XMLEntity("MATCHING_COMPONENT_IDS");
      int iSize = lstCompInfo.Count;
      // No match flags the MATCHING_COMPONENT_IDS entity itself with code 4. It keeps NAME and an
      // empty COMPONENT_ID, so callers read the same attributes as on success.
      if (iSize < 1) {
	String errorCode = ((short)DmiMetaData.DMI_ERROR_MISSING_COMPONENTS_CODE).ToString();
	ids.SetInteresting("ERROR RETRIEVING COMPONENTS");
	ids.SetReturnCode(DmiMetaData.DMI_ERROR_MISSING_COMPONENTS_CODE);
	ids.AddAttribute("ERROR_CODE", errorCode);
	ids.AddAttribute("NAME", strCompName);
	ids.AddAttribute("COMPONENT_ID", "");
	return ids;
      }
      ids.AddAttribute("NAME", strCompName);
      for (int i = 0; i < iSize; i++) {
	XMLEntity id = new XMLEntity("DMI_COMPONENT_INFO");
	id.AddAttribute("NAME", strCompName);
	id.AddAttribute("COMPONENT_ID", (String)lstCompInfo[i]);
	ids.AddEntity(id);
      }
      return ids;
    }
    
    [DllImport("DORVERO", CharSet=CharSet.Ansi)]
    public static extern int mdl_GetComponentInfo(int iCompId);
    
    [DllImport("DORVERO", CharSet=CharSet.Ansi)]
    public static extern int mdl_GetAllComponentInfo(int iCompId);
    
    [DllImport("DORVERO", CharSet=CharSet.Ansi)]
    public static extern int mdl_GetGroupInfo(int iCompId, int iGroupId);
    
    [DllImport("DORVERO", CharSet=CharSet.Ansi)]
    public static extern int mdl_GetAllGroupInfo(int iCompId, int iGroupId);
    
    [DllImport("DORVERO", CharSet=CharSet.Ansi)]
    public static extern int mdl_GetAttributeInfo(int iCompId,
						  int iGroupId,
						  int iAttrId);
    
    /// <summary>
    /// Narrows the full group result of GetAllGroupInfo in place. Each early return hands back
    /// retVal as it stands, so errors flagged there or on its component and group children pass
    /// through. arrjsKeyValues is only forwarded.
    /// </summary>
    public virtual XMLEntity GetAttributeInfo(String strCompId, String strGroupId, 
				      String strAttrId, com.peltevik.JSInterp.Array arrjsKeyValues)
    {
      XMLEntity retVal = GetAllGroupInfo(strCompId, strGroupId, arrjsKeyValues);
      if (retVal.IsInteresting())
	return retVal;
      
      // DESCRIPTION is deleted and re-added to replace it; for example, "CPU group" with attribute
      // "4" becomes "CPU group Attribute Id: 4". This runs before the nested checks, so the early
      // returns below also carry the extended text.
      String strDescription = retVal.GetAttribute("DESCRIPTION");
      retVal.DeleteAttribute("DESCRIPTION");
      retVal.AddAttribute("DESCRIPTION", 
			  strDescription + " Attribute Id: " + strAttrId);
      
      XMLEntity entCompInfo = retVal.GetEntity("DMI_COMPONENT_INFO");
      if (entCompInfo.IsInteresting())
	return retVal;
      
      XMLEntity entGroupInfo = entCompInfo.GetEntity("DMI_GROUP_INFO");
      if (entGroupInfo.IsInteresting())
	return retVal;
      
      // The attribute is looked up before DeleteEntities clears the group, otherwise the match
      // would be lost. Afterwards the group holds only this attribute or the error child below.
      XMLEntity entAttrInfo = entGroupInfo.GetEntity("ATTRIBUTE_ID", strAttrId);
      entGroupInfo.DeleteEntities();
      
      if (entAttrInfo != null) {
	entAttrInfo.DeleteAttribute("NUM_TABLE_ROWS");
	entGroupInfo.AddEntity(entAttrInfo);
	AuditLog.write(mc.bind("getDmiAttrInfo",
			       "Retrieved information for DMI attribute {0}",
			       strAttrId));
	return retVal;
      }
      
      // A missing id leaves the group with one flagged DMI_ATTRIBUTE_INFO child carrying code 6.
      // retVal itself stays unflagged, so the failure is only visible inside the group.
      entAttrInfo = new XMLEntity("DMI_ATTRIBUTE_INFO");
      entAttrInfo.SetInteresting("ERROR RETRIEVING ATTRIBUTES");
      entAttrInfo.SetReturnCode(DmiMetaData.DMI_ERROR_MISSING_ATTRIBUTES_CODE);
      entGroupInfo.AddEntity(entAttrInfo);
      
      return retVal;
    }
    
    /// <summary>
    /// Builds a DMI_GROUP_INFO for one row of a keyed table. It returns null when the group has no
    /// keys, the key count differs from the values given, the table is empty, a key column is
    /// missing, or the values do not select exactly one row.
    /// </summary>
    private XMLEntity _extractTableRow(XMLEntity xmleDB, String[] arrstrKeyValues) {
      /*
	Extracts the list of entities from the given table which match the given key values
      */
      String[] keyIds = _getKeyList(xmleDB);
      if (keyIds == null) 
	return null;
      
      int iKeyIdsLen = keyIds.Length;
      if (iKeyIdsLen != arrstrKeyValues.Length) 
	/* 
	   We rely on this comparison below for knowing the range of rows
	*/
	return null;
      
      int iTableRowSize = _getNumTableRows(xmleDB);
      if (iTableRowSize == 0)
	return null;
      
      XMLEntity[] arrTableEntities = _getKeyAttrEntities(xmleDB, keyIds);
      /*
	For the given key values, let us get the matching
	entity for the attributes by creating a query vector
      */
      if (arrTableEntities == null) 
	return null;
      
      /*
	Find the matching entity for the key attribute entities
      */
      
      int iMatchRowIndex = _queryKeyAttrEntity(arrTableEntities, arrstrKeyValues);
      if (-1 == iMatchRowIndex)
	return null;
      
      // The children are counted in a first pass because the enumeration gives no size. A second
      // enumeration then fills the array in the same order.
      int iAttrSize = 0;
      java.util.Enumeration attrIter = xmleDB.GetEntities();
      for (; attrIter.hasMoreElements(); iAttrSize++)
	attrIter.nextElement();
      
      XMLEntity[] arrAttrEntities = new XMLEntity[iAttrSize];
      attrIter = xmleDB.GetEntities();
      XMLEntity entAttrInfo = null;
      for (int i=0; attrIter.hasMoreElements(); i++) {
	entAttrInfo= (XMLEntity)attrIter.nextElement();
	/*
	  Let us filter for any possible matching tables
	*/
	arrAttrEntities[i] = _extractAttrData(entAttrInfo, iMatchRowIndex);
      }
      if (arrAttrEntities == null)
	return null;
      
      XMLEntity entGroupInfo = new XMLEntity("DMI_GROUP_INFO");
      entGroupInfo.AddAttributes(xmleDB);
      
      /*     let us set the Key values for the found match     */
      String strKeyValues = _getKeyValues(arrstrKeyValues);
      entGroupInfo.AddAttribute("KEY_VALUES", strKeyValues);
      
      for (int i=0; i < arrAttrEntities.Length; i++)
	entGroupInfo.AddEntity(arrAttrEntities[i]);
      
      return (entGroupInfo);
    }
    
    /// <summary>
    /// Joins values with ", " and writes empty strings as two double quotes; for example, {"1", "",
    /// "eth0"} becomes 1, "", eth0. The last element is read unconditionally, so the array needs at
    /// least one entry, which the key-count check in _extractTableRow ensures.
    /// </summary>
    private String _getKeyValues(String[] arrstr) {
      int keysLen = arrstr.Length;
      StringBuilder buff = new StringBuilder();
      
      for (int i=0; i < keysLen-1; i++) {
	if (arrstr[i].Equals(""))
	  buff.Append("\"\"");
	else
	  buff.Append(arrstr[i]);
	buff.Append(", ");
      }
      if (arrstr[keysLen-1].Equals(""))
	buff.Append("\"\"");
      else
	buff.Append(arrstr[keysLen-1]);
      return buff.ToString();
    }
    
    /// <summary>
    /// Copies the attribute's own attributes minus ATTRIBUTE_DESCRIPTION and NUM_TABLE_ROWS, then
    /// adds VALUE from the ROW child named by the row index in decimal. For example, row 2 looks up
    /// ROW "2". Returns null when that row is absent.
    /// </summary>
    private XMLEntity _extractAttrData(XMLEntity xmleAttr, int iRow) {
      XMLEntity entAttrData = new XMLEntity("DMI_ATTRIBUTE_DATA");
      entAttrData.AddAttributes(xmleAttr);
      bool removed = entAttrData.DeleteAttribute("ATTRIBUTE_DESCRIPTION");
      
      String strRow = System.Convert.ToString(iRow);
      
      XMLEntity entValue = xmleAttr.GetEntity("ROW", strRow);
      if (entValue == null)
	return null;
      
      String attrValue = entValue.GetAttribute("VALUE");
      entAttrData.AddAttribute("VALUE", attrValue);
      entAttrData.DeleteAttribute("NUM_TABLE_ROWS");
      
      return entAttrData;
    }
    
    /// <summary>
    /// Key columns and lookup values are paired by index, and each key's matching rows are
    /// intersected with the running set. Key 1 matching {0, 2} and key 2 matching {2, 5} leave {2}
    /// and yield 2. If both keys match {0, 2}, two rows remain and the result is -1.
    /// </summary>
    private int _queryKeyAttrEntity(XMLEntity[] arrmeTable,String[] arrstrLookupVals){
      /* 
	 Returns the matching entity for this key attribute
	 in the given key attribute array of tables
      */
      int iValsLen =  arrstrLookupVals.Length;
      java.util.Vector vResultsPerKey = null;
      java.util.Vector vResultsPerKeyCurr = null;
      
      for (int i = 0; i < iValsLen; i++) {
	vResultsPerKeyCurr = _getMatchRows(arrmeTable[i], arrstrLookupVals[i]);
	vResultsPerKey = _intersectRowSets(vResultsPerKey, vResultsPerKeyCurr);
	if(vResultsPerKey == null)
	  return -1;
      }
      if (vResultsPerKey.size() != 1)
	return -1;
      try {
	java.lang.Integer iObject = (java.lang.Integer)vResultsPerKey.firstElement();
	return iObject.intValue();
      }
      catch (java.util.NoSuchElementException) {
      }
      return -1;
    }
    
    /// <summary>
    /// A null second set means no rows matched, which ends the search with null. A null first set
    /// marks the first key, so the result is a shallow copy of the second set.
    /// </summary>
    private java.util.Vector _intersectRowSets(java.util.Vector vISet1, java.util.Vector vISet2) {
      if (vISet2 == null)
	return null;
      
      java.util.Vector vResult = null;
      if (vISet1 == null)
	vResult = (java.util.Vector)vISet2.MemberwiseClone();
      else
	vResult = _intersectVectors(vISet1, vISet2);
      
      return vResult;
    }
    
    /// <summary>
    /// Walks the smaller vector and keeps each Integer also found in the larger one, so the result
    /// follows the smaller vector's order; when sizes are equal, vISet2 is walked. An empty
    /// intersection comes back as null, which callers read as no matching row.
    /// </summary>
    private java.util.Vector _intersectVectors(java.util.Vector vISet1, java.util.Vector vISet2) {
      java.util.Vector vResult = new java.util.Vector();
      
      int iSet1Size = vISet1.size();
      int iSet2Size = vISet2.size();
      
      java.util.Enumeration ivmeSmaller = null;
      java.util.Vector vBigger = null;
      if (iSet1Size >= iSet2Size) {
	ivmeSmaller = vISet2.elements();
	vBigger = vISet1;
      }
      else {
	ivmeSmaller = vISet1.elements();
	vBigger = vISet2;
      }
      while (ivmeSmaller.hasMoreElements()) {
	java.lang.Integer current = (java.lang.Integer)ivmeSmaller.nextElement();
	int index = vBigger.indexOf(current);
	if (index >= 0) 
	  vResult.addElement(current);
      }
      if (vResult.size() > 0)
	return vResult;
      
      return null;
    }
    
    /// <summary>
    /// Finds each key column by ATTRIBUTE_ID in key order, so slot i lines up with key value i. One
    /// missing column makes the whole result null.
    /// </summary>
    private XMLEntity[] _getKeyAttrEntities(XMLEntity xmleDB, String[] arrstrKeyList) {
      int iKeysLen = arrstrKeyList.Length;
      XMLEntity[] arrmeKeyAttr = new XMLEntity[iKeysLen]; 
      XMLEntity entKeyAttr = null;
      for (int i = 0; i < iKeysLen; i++) {
	entKeyAttr = (XMLEntity)xmleDB.GetEntity("ATTRIBUTE_ID", arrstrKeyList[i]);
	if (entKeyAttr == null)
	  return null;
	arrmeKeyAttr[i] = entKeyAttr;
      }
      return arrmeKeyAttr;
    }
    
    /// <summary>
    /// Splits KEYS on tabs, line breaks, commas and spaces; for example, "1, 3" gives {"1", "3"}. A
    /// missing attribute, the "No Keys" marker in any letter case, or no tokens all return null,
    /// which callers treat as a group without keys.
    /// </summary>
    private String[] _getKeyList(XMLEntity xmleDB) {
      String strKeys = xmleDB.GetAttribute("KEYS");
      if (strKeys == null)
	return null;
      if (strKeys.Equals(DmiMetaData.DMI_GROUP_NO_KEYS, StringComparison.OrdinalIgnoreCase))
	return null;
      
      // tokenize attribute key values
      java.util.StringTokenizer strTokenizer = new java.util.StringTokenizer(strKeys, "\t\n\r, ");
      
      int iTokensLen = strTokenizer.countTokens();
      if (iTokensLen < 1)
	return null;
      
      // allocate enough to intern the Id's
      String[] arrstrKeyList = new String[iTokensLen];
      for (int i = 0; i < iTokensLen; i++) {
	try {
	  String strKeyId = strTokenizer.nextToken();
	  
	  arrstrKeyList[i] = String.Copy(strKeyId);
	}
	catch (java.util.NoSuchElementException) {
	  return null;
	}
      }
      return arrstrKeyList;
    }
  }
}
