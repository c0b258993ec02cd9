using System.ComponentModel;
using System.Runtime.InteropServices;
using com.peltevik.api;
using com.peltevik.api.wbem.JCW;
using com.peltevik.util;
using com.ms.com;

namespace com.peltevik.api.wbem
{
    /// <summary>
    /// This class is a wrapper to the WBEM api.
    /// </summary>
    public partial class WbemApi : MapError
    {

        /// <summary>
        /// This query was not supported by the system WBEM configuration.
        /// </summary>
        public const string WBEM_NAMESPACE_NOT_SUPPORTED = "WBEM_NAME_SPACE_NOT_SUPPORTED";

        /// <summary>
        /// An object in enumeration was not found in the system WBEM configuration.
        /// </summary>
        public const string WBEM_NO_OBJECT_PROVIDER = "WBEM_NO_PROVIDER_FOR_OBJECT";

        /// <summary>
        /// IWbemServices.GetObject() failed to retrieve an object.
        /// </summary>
        public const string WBEM_UNABLE_TO_GET_OBJECT = "WBEM_UNABLE_TO_RETRIEVE OBJECT";

        /// <summary>
        /// The CIMOM failed to retrieve the specified property of an object
        /// </summary>
        public const string WBEM_UNABLE_TO_GET_PROP = "WBEM_UNABLE_TO_RETRIEVE_PROPERTY";

        /// <summary>
        /// The CIMOM failed to locate the specified instance
        /// </summary>
        public const string WBEM_INST_DOESNT_EXIST = "WBEM_INSTANCE_DOESNT_EXIST";

        /// <summary>
        /// The CIMOM failed to execute the WQL query. Usually
        /// the query string was not properly formatted.
        /// </summary>
        public const string WBEM_WQLQUERY_FAILED = "WBEM_WQLQUERY_FAILED";

        /// <summary>
        /// Return code for invalid arguments to API
        /// </summary>
        public const int RETCODE_INVALID_ARG = 2;

        /// <summary>
        /// Return code for invalid CIMOM namespace
        /// </summary>
        public const int RETCODE_WBEM_INVALID_NAMESPACE = 3;

        /// <summary>
        /// Return code for object not supported (no provider)
        /// </summary>
        public const int RETCODE_WBEM_NO_OBJECT_PROVIDER = 4;

        /// <summary>
        /// Return code for retrieving WBEM object
        /// </summary>
        public const int RETCODE_UNABLE_TO_GET_OBJECT = 5;

        /// <summary>
        /// Return code for retrieving Wbem object Property
        /// </summary>
        public const int RETCODE_WBEM_UNABLE_TO_GET_PROP = 6;

        /// <summary>
        /// Return code for instance was not found in Enum (Non-partial keys)
        /// </summary>
        public const int RETCODE_WBEM_INST_DOESNT_EXIST = 7;

        /// <summary>
        /// WQL query is improperly formatted
        /// </summary>
        public const int RETCODE_WBEM_WQLQUERY_FAILED = 7;


        /// <summary>
        /// This is the default WBEM namespace on a Windows system. This namespace
        /// is for manipulating the Common Information Model.
        /// </summary>
        public const string CIM_ROOT = "\\\\.\\root\\cimv2";

        /// <summary>
        /// Default connection settings for the User, Password, Domain, Locale
        /// and security flags parameters of IWbemLocator::ConnectServer().
        /// </summary>
        public static readonly string connectUser;
        /// <summary>
        /// These are never assigned, so ConnectServer gets null user, password, authority and
        /// locale. It therefore connects with the caller's own identity and the default locale.
        /// </summary>
        public static readonly string connectPasswd;
        public static readonly string connectAuthority;
        public static readonly string connectLocale;
        public const int connectSecurityFlags = 0;

        /// <summary>
        /// If the IWbemStatusCodeText interface works on this system
        /// the error_catalog is instantiated and usage of error text
        /// is enabled.
        /// </summary>
        public static WbemStatusCodeText errorCatalog;
        /// <summary>
        /// Null whenever errorCatalog could not be created. Every use checks it first.
        /// </summary>
        public static IWbemStatusCodeText errTxt;

        [DllImport("OLE32", EntryPoint = "CoSetProxyBlanket", CharSet = CharSet.Ansi)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        private static extern int CoSetProxyBlanketNative(int pProxy, int authSvc,
                int authzSvc, string princName, int authLevel, int impLevel,
                [MarshalAs(UnmanagedType.AsAny)] object authInfo,
                int capabil);

        /// <summary>
        /// Adjust the authentication information used to impersonate communications
        /// to a Wbem server
        /// </summary>
        public static int CoSetProxyBlanket(int pProxy, int authSvc,
                int authzSvc, string princName, int authLevel, int impLevel, object authInfo,
                int capabil) {
            // princName and authInfo are converted before the native call. authInfo is copied back
            // afterwards so the caller's object sees any output.
            string marshalledPrincName = com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(princName);
            object marshalledAuthInfo = com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalPInvokeObjectToUrt(authInfo);
            int result = CoSetProxyBlanketNative(pProxy, authSvc, authzSvc, marshalledPrincName, authLevel, impLevel, marshalledAuthInfo, capabil);
            com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalPInvokeObjectFromUrt(marshalledAuthInfo, authInfo);
            return result;
        }

        /// <summary>
        /// Return the message text corresponding to the status code
        /// </summary>
        private static string ErrorText(int code)
        {
	    if (errTxt == null)
	        return "";

	    string[] malocated_str =
	        new string[1];
	    errTxt.GetErrorCodeText(code, 0/*locale id */, 0/*no flags*/,
				        malocated_str);

	    // Trimmed because the text is printed or stored as an attribute value.
	    return malocated_str[0].Trim();

        }

        // set who we are
        private static void SetToImpersonate(object comIntf, _Guid guid) {
	    // Returning on null lets callers set the blanket before checking whether the connection
	    // worked.
	    if (comIntf == null)
	        return;
	    // The raw pointer exists only for the native call and is released right after; the blanket
	    // stays on the proxy.
	    int pServices = ComLib.unknownToPtr(comIntf, guid);
	    // NTLM authentication, no authorization service, connect-level protection, impersonation
	    // level.
	    int errCode = CoSetProxyBlanket(pServices, 10/*RPC_C_AUTHN_WINNT*/,
					    0/*RPC_C_AUTHZ_NONE*/, null/*princ*/,
					    2/*RPC_C_AUTHN_LEVEL_CONNECT*/,
					    3/*RPC_C_IMP_LEVEL_IMPERSONATE*/,
					    null/*auth info*/, 0/*no special*/);
	    ComLib.ptrRelease(pServices);

	    // A failure is only printed. The caller carries on with the proxy's existing blanket.
	    if (errCode != 0)
	        java.lang.System.@out.println("CoSetProxyBlanket() : " + ErrorText(errCode));
        }



        /// <summary>
        /// Create a new API
        /// </summary>
        /// <param name="ctx">Session context.</param>
        public WbemApi(ApiContext ctx){
        }

        /// <returns>true if WBEM is supported on this platform.</returns>
        public virtual bool HasWBEMSupport(string @namespace){
	    if (@namespace == null){
	        @namespace = CIM_ROOT;
	    }

	    // With no entity passed, a failed connection records nothing and only yields false.
	    IWbemServices wbemService = ConnectToServer(@namespace, null);

	    if (wbemService == null)
	        return false;

	    return true;
        }


        // test equality to empty string for a VT_EMPTY, VT_NULL, or string.
        private bool varisempty(Variant v) {
	    // Empty and null variants are tested first, so getString is only reached for other types.
	    return ((v.getvt() == Variant.VariantEmpty) ||
		    (v.getvt() == Variant.VariantNull) ||
		    (v.getString().Length == 0))
	                   ?(true):(false);

        }

        /// <summary>
        /// Connects to the wbem server to get a collection of objects.
        /// </summary>
        /// <param name="namespace">the WBEM namespace.</param>
        /// <param name="path">class of the objects to be retrieved. Can use any
        ///                    wbem wildcarding syntax (ie. "Win32_Service").</param>
        /// <returns>the entity holding the objects and the return code.</returns>
        public virtual XMLEntity GetObjects(string @namespace, string path){
	    if (@namespace == null){
	        @namespace = CIM_ROOT;
	    }

	    // Return Code 0 is success.
	    XMLEntity current = new XMLEntity("GetWbemObjects");

	    if(path == null || path.Length == 0)
	        return paramError(current, "path");

	    current.AddAttribute("Description", "Wbem Objects : " + path);

	    IWbemServices wbemService = ConnectToServer(@namespace, current);

	    SetToImpersonate(wbemService, IWbemServices.iid);

	    if(wbemService == null) {
	        current.SetReturnCode(RETCODE_WBEM_INVALID_NAMESPACE);
	        return current;
	    }

	    IEnumWbemClassObject[] isiteEnum = new IEnumWbemClassObject[1];
	    try {
	        wbemService.CreateInstanceEnum(path, 0, null, isiteEnum);
	    }
	    catch (ComFailException cfe){

	        // A namespace that connects but has no provider for the class ends up here.
	        mapWbemException(cfe, current, "CreateInstanceEnum(" + path + ")",
		         false);

		    // not supported on this platform so return 0 objects
	        current.SetReturnCode(RETCODE_WBEM_NO_OBJECT_PROVIDER);
	        return current;
	    }

	    // The enumerator is a separate proxy and needs its own blanket.
	    SetToImpersonate(isiteEnum[0], IEnumWbemClassObject.iid);

	    Variant vt = new Variant();
	    vt.VariantClear();

	    // Filled once from the class definition and reused as the property list for every
	    // instance.
	    SafeArray psaNames = new SafeArray(Variant.VariantString);

	    IWbemClassObject[] iSite = new IWbemClassObject[1];
	    IWbemClassObject IsiteClass = null;
	    try {
	        // The path names a class, so this fetches its definition, not an instance.
	        wbemService.GetObject(path, 0, null, iSite, null);
	        IsiteClass = iSite[0];

	        IsiteClass.GetNames(null, 0, null, psaNames);
	    }
	    catch (ComFailException){

	        current.SetInteresting(WBEM_UNABLE_TO_GET_OBJECT);
	        current.SetReturnCode(RETCODE_UNABLE_TO_GET_OBJECT);
	        return current;
	    }

	    XMLEntity ce = null;
	    bool found_one = false;

	    IWbemClassObject[] py = new IWbemClassObject[1];
	    int[] uReturned = new int[1];
	    // Seeded with 1 so the loop runs at least once. It stops as soon as Next returns no
	    // object, whether the enumeration ended or the 2-second wait ran out.
	    uReturned[0] = 1;

	    while(uReturned[0] == 1) {
	        isiteEnum[0].Next(2000, // 2 sec timeout
			          1,
			          py,
			          uReturned);
	        if(uReturned[0] == 1) {
		    found_one = true;
		    vt.VariantClear();
		    // The __CLASS system property becomes each entity's name.
		    py[0].Get("__CLASS",0,vt,null,null);

		    ce = addObject("WbemObject", py[0], psaNames);
		    ce.SetName(vt.getString());

		    current.AddEntity(ce);
	        }
	    }

	    if(found_one)
	        AuditLog.write("Retrieved Wbem Object at" + path);

	    // Success is reported even when no instance was returned.
	    current.SetReturnCode(0);
	    return current;
        }

        private string GetProperty(IWbemClassObject iwc, string entityname) {

	    Variant vt = new Variant();
	    vt.VariantClear();
	    try {
	        iwc.Get(entityname, 0, vt, null, null);
	    }
	    catch (ComFailException){
	        return null;
	    }

	    // Null is returned only when Get fails. Callers use that null as the failure signal, while
	    // unlisted types yield "Not Handled".
	    switch ((int)vt.getvt()) {
	    case Variant.VariantString:
	        return vt.getString();
	    case Variant.VariantCurrency:
	        // Printed as the raw long getCurrency returns, with no scaling applied.
	        return java.lang.Long.toString(vt.getCurrency());
	    case Variant.VariantDate:
	        // The OLE date is printed as its double day count, not as a formatted date.
	        return java.lang.Double.toString(vt.getDate());
	    case Variant.VariantBoolean:
	        return vt.getBoolean() ? "true" : "false";
	    case Variant.VariantDouble:
	        return java.lang.Double.toString(vt.getDouble());
	    case Variant.VariantFloat:
	        return java.lang.Float.toString(vt.getFloat());
	    case Variant.VariantEmpty:
	        return "<empty>";

	    case Variant.VariantError:
	        return java.lang.Integer.toString(vt.getError());

	    case Variant.VariantInt:
	        return java.lang.Integer.toString(vt.getInt());

	    case Variant.VariantNull:
	        return "<null>";

	    case Variant.VariantShort:
	        return java.lang.Short.toString(vt.getShort());

	    case Variant.VariantString|Variant.VariantArray:
	    case Variant.VariantByte|Variant.VariantArray:
	        return ConvertArray(vt.toSafeArray());
	    }
	    return ("Not Handled");
        }

        // handle embedded object
        public virtual void addSubObject(string attrName, XMLEntity parent, Variant v){
	    if(v == null) {
	       WbemLog.log.println("Variant for attribute " + attrName + " is null");
	       return;
	    }

	    // AttemptQI yields null when the value doesn't expose IWbemClassObject.
	    IWbemClassObject iwco = __IWbemClassObject_Helper.AttemptQI(v.getObject());
	    if(iwco == null) {
	        WbemLog.log.println("Subobject for attribute " + attrName + " is null");
	        return;
	    }

	    // now hit it.
	    SafeArray psaNames = new SafeArray(Variant.VariantString);
	    try {
	        iwco.GetNames(null, 0, null, psaNames);
	    }
	    catch (ComFailException){
	        // The failure is recorded on the parent, overwriting any earlier return code there.
	        parent.SetInteresting(WBEM_UNABLE_TO_GET_OBJECT);
	        parent.SetReturnCode(RETCODE_UNABLE_TO_GET_OBJECT);
	        return;
	    }

	    XMLEntity ce = addObject(attrName, iwco, psaNames);
	    parent.AddEntity(ce);

        }


        // print out the string values of an array
        // currently assumes each element in the array is of a type that can
        // be converted to a string representation
        public static string ConvertArray(SafeArray sa) {

	    int ubound = sa.getUBound();
	    int lbound = sa.getLBound();
	    // An empty array, typically bounded 0..-1, yields a single space.
	    if(ubound < 0 || lbound < 0)
	        return (" ");
	    Variant v = null;

	    // allocate enough for average string plus an even divider
	    java.lang.StringBuffer sb = new java.lang.StringBuffer((ubound-lbound) * 8);

	    for(int i = lbound; i <= ubound; i++) {
	        v = sa.getVariant(i);
	        // Types not listed append nothing but still get a separator.
	        switch(v.getvt()) {
	        case Variant.VariantString:
		    sb.append(sa.getString(i));
		    break;
	        case Variant.VariantBoolean:
		    sb.append(sa.getBoolean(i));
		    break;
	        case Variant.VariantByte:
		    sb.append((int)sa.getByte(i));
		    break;
	        case Variant.VariantDate:
		    sb.append(sa.getDouble(i));
		    break;
	        case Variant.VariantDouble:
		    sb.append(sa.getDouble(i));
		    break;
	        case Variant.VariantFloat:
		    sb.append(sa.getFloat(i));
		    break;
	        case Variant.VariantInt:
		    sb.append(sa.getInt(i));
		    break;
	        case Variant.VariantShort:
		    sb.append((int)sa.getShort(i));
		    break;
	        }
	        // Separators go between elements only, so {"a","b","c"} gives "a/b/c".
	        if(i+1 <= ubound)
		    sb.append("/");
	    }
	    return(sb.ToString());
        }


        /// <summary>
        /// Return a handle to a WBEM object, or null if it cannot be retrieved.
        /// </summary>
        public virtual IWbemClassObject GetObjecthandle(string @namespace, string relpath) {
	    if (@namespace == null){
	        @namespace = CIM_ROOT;
	    }
	    java.lang.System.@out.println(relpath);

	    if(relpath == null || relpath.Length == 0)
	        return null;

	    IWbemServices wbemService = ConnectToServer(@namespace, null);

	    SetToImpersonate(wbemService, IWbemServices.iid);


	    if(wbemService == null)
	        return null;

	    IWbemClassObject[] iSite = new IWbemClassObject[1];
	    try {
	        wbemService.GetObject(relpath, 0, null, iSite, null);
	    }
	    catch (ComFailException){
		    return null;
	    }
	    // The caller receives the object straight from GetObject, with no entity built around it.
	    return iSite[0];

        }

        /// <summary>
        /// This method provides access to WBEM instance information.
        /// Returns information one Wbem object at a time.
        /// Use GetObjects() for enumerations of instances.
        /// </summary>
        /// <param name="namespace">the WBEM namespace.</param>
        /// <param name="relpath">object path of the desired object to retrieve.
        ///                       Example: "PhysicalMedia.Tag='\\\\.\\PHYSICALDRIVE0'"</param>
        /// <returns>result of the wbem object.</returns>
        public virtual XMLEntity GetObject(string @namespace, string relpath) {
	    if (@namespace == null){
	        @namespace = CIM_ROOT;
	    }

	    // Return Code 0 is success.
	    XMLEntity current = new XMLEntity("GetWbemObject");

	    if(relpath == null || relpath.Length == 0)
	        return paramError(current, "relpath");

	    current.AddAttribute("Description", "Wbem Object");

	    IWbemServices wbemService = ConnectToServer(@namespace, current);
	    SetToImpersonate(wbemService, IWbemServices.iid);

	    if(wbemService == null) {
	        current.SetReturnCode(RETCODE_WBEM_INVALID_NAMESPACE);
	        return current;
	    }

	    IWbemClassObject[] psiteObj = new IWbemClassObject[1];
	    try {
	        // Every GetObject failure is reported as a missing instance, whatever its cause.
	        wbemService.GetObject(relpath, 0, null, psiteObj, null);
	    }
	    catch (ComFailException){
	        current.SetInteresting(WBEM_INST_DOESNT_EXIST);
	        current.SetReturnCode(RETCODE_WBEM_INST_DOESNT_EXIST);
	        return current;
	    }

	    SafeArray psaNames = new SafeArray(Variant.VariantString);

	    IWbemClassObject psiteObjClass = null;
	    try {
	        psiteObjClass = psiteObj[0];
	        psiteObjClass.GetNames(null/*name is an input so its null*/,
		          0,
		          null/*context w/ CIMTYPE is an input into GetNames*/,
		          psaNames);
	    }
	    catch (ComFailException){
	        current.SetInteresting(WBEM_UNABLE_TO_GET_OBJECT);
	        current.SetReturnCode(RETCODE_UNABLE_TO_GET_OBJECT);
	        return current;
	    }

	    current.AddEntity(addObject("WbemObject",
				        psiteObjClass,
				        psaNames));

	    AuditLog.write("Retrieved Wbem Object at " + relpath);

	    return current;
        }


        /// <summary>
        /// This method provides access to WBEM instance information.
        /// Returns information one Wbem object property at a time.
        /// </summary>
        /// <param name="namespace">the WBEM namespace.</param>
        /// <param name="relpath">object path of the desired object to retrieve.
        ///                       Example: "PhysicalMedia.Tag='\\\\.\\PHYSICALDRIVE0'"</param>
        /// <param name="prop">property whose value is desired.</param>
        /// <returns>entity holding the value of the property. If a List is returned, the
        ///          items are separated by a '/'.</returns>
        public virtual XMLEntity GetObjectProperty(string @namespace, string relpath,
	        string prop) {
	    if (@namespace == null){
	        @namespace = CIM_ROOT;
	    }

	    // Return Code 0 is success.
	    XMLEntity current = new XMLEntity("GetObjectProperty");
	    // Added before the argument checks, so paramError entities also carry the description.
	    current.AddAttribute("Description", "Wbem Object Property");

	    if(relpath == null || relpath.Length == 0)
	        return paramError(current, "relpath");
	    if(prop == null || prop.Length == 0)
	        return paramError(current, "prop");

	    IWbemServices wbemService = ConnectToServer(@namespace, current);

	    SetToImpersonate(wbemService, IWbemServices.iid);

	    if(wbemService == null) {
	        current.SetReturnCode(RETCODE_WBEM_INVALID_NAMESPACE);
	        return current;
	    }

	    IWbemClassObject[] iSite = new IWbemClassObject[1];
	    try {
	        wbemService.GetObject(relpath, 0, null, iSite, null);
	    }
	    catch (ComFailException e){

	        // The catalog text is recorded first. The return code set next is the one the caller
	        // sees.
	        mapWbemException(e, current, "GetObject(" + relpath + ")",
		         false);
	        current.SetReturnCode(RETCODE_UNABLE_TO_GET_OBJECT);
	        return current;
	    }

	    IWbemClassObject IsiteClass = iSite[0];
	    string ret = GetProperty(IsiteClass, prop);

	    // Unhandled types do not land here; they succeed with the text "Not Handled".
	    if(ret == null) {
	        current.SetInteresting(WBEM_UNABLE_TO_GET_PROP);
	        current.SetReturnCode(RETCODE_WBEM_UNABLE_TO_GET_PROP);
	        return current;
	    }

	    current.AddAttribute(prop, ret);
	    return current;
        }



        /// <summary>
        /// This method provides access to change WBEM instance information.
        /// It changes only one item and the indication of success/failure is
        /// given in the return value.
        /// </summary>
        /// <param name="namespace">the WBEM namespace.</param>
        /// <param name="relpath">object path of the desired object to retrieve.
        ///                       Example: "PhysicalMedia.Tag='\\\\.\\PHYSICALDRIVE0'"</param>
        /// <param name="prop">property whose value is to be changed.</param>
        /// <param name="val">value to place in the property</param>
        /// <returns>0 if success</returns>
        public virtual int putWbemObjectProperty(string @namespace, string relpath, string prop, string val) {
	    if (@namespace == null){
	        @namespace = CIM_ROOT;
	    }

	    // Every failure returns 1 and carries no further detail.
	    if(relpath == null || relpath.Length == 0)
	        return 1;

	    IWbemServices wbemService = ConnectToServer(@namespace, null);

	    SetToImpersonate(wbemService, IWbemServices.iid);

	    if(wbemService == null) {
	        return 1;
	    }


	    IWbemClassObject[] iSite = new IWbemClassObject[1];
	    try {
	        wbemService.GetObject(relpath, 0, null, iSite, null);
	    }
	    catch (ComFailException){
	        return 1;
	    }


	    // The value is always passed as a string Variant, whatever the property's type.
	    Variant vt = new Variant(val);

	    IWbemClassObject IsiteClass = iSite[0];
	    try {
	        // Put changes only the local copy. PutInstance writes it back to the server.
	        IsiteClass.Put(prop, 0, vt, 0);
	        wbemService.PutInstance(IsiteClass, 0, null, null);
	    }
	    catch (ComFailException){
	        return 1;
	    }
	    return 0;
        }

        /// <summary>
        /// Convert a Wbem ComFailException to a meaningful message
        /// </summary>
        /// <param name="cfe">wbem driven exception</param>
        /// <param name="e">mapped WBEM error entity</param>
        /// <param name="operation">operation in which the exception has occurred</param>
        /// <param name="stackTrace">if true, print out stack trace</param>
        public static void mapWbemException(ComFailException cfe,
					    XMLEntity e,
					    string operation,
					    bool stackTrace) {
	    // A null exception does nothing, not even the stack trace.
	    if(cfe == null) {
	        return;
	    }

	    if(stackTrace)
	        ((java.lang.Throwable)cfe).printStackTrace(java.lang.System.@out);

	    // The stack trace above is printed even when there is no entity to record into.
	    if(e == null)
	        return;

	    if(operation != null)
	        e.AddAttribute("Operation" , operation);

	    int hr = cfe.getHResult();
	    // Without the catalog, only the Operation attribute is recorded.
	    if(errTxt != null) {
	        string[] malocat =  new string[1];
	        errTxt.GetErrorCodeText(hr, 0/* locale */, 0/*flags */,
					        malocat);

	         e.SetInteresting(malocat[0].Trim());
	    }
        }
    }
}
