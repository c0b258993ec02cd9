/*
 * Lets a Java-side IWbemObjectSink implementation be called with COM-style arguments. Each static
 * method converts the COM arguments to Java types, calls the Java object, and maps its exceptions
 * to COM exceptions through COMMarshaller.getCOMException. A ComSuccessException with HResult 0
 * counts as plain success. Any other HResult is held and rethrown from the finally block.
 */
#pragma warning disable 108

namespace com.peltevik.api.wbem.JCW
{
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public class __IWbemObjectSink_NCW_Helper
    {
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public __IWbemObjectSink_NCW_Helper()
        {
        }

		/// <summary>
		/// The single ref COM object becomes a one-element Java array. Whatever the Java side
		/// stores in that array is not copied back into apObjArray.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public static void Indicate(global::com.peltevik.api.wbem.IWbemObjectSink _java_obj, int lObjectCount, ref global::wbemtlb.WbemClassObject apObjArray)
        {
			global::System.Exception __lastException = null;
			try
			{
                com.peltevik.api.wbem.IWbemClassObject[] apObjArrayConv;

                apObjArrayConv = new com.peltevik.api.wbem.IWbemClassObject[1];
                apObjArrayConv[0] = __IWbemClassObject_Helper.getJavaCOMInterfaceWrapper((global::wbemtlb.IWbemClassObject)apObjArray);

				try
				{
					_java_obj.Indicate(lObjectCount, apObjArrayConv);
				}
				catch (com.ms.com.ComSuccessException __ex)
				{
					// The exception is stored rather than thrown, so the return below still runs;
					// the throw in finally then replaces that normal return.
					if(__ex.getHResult() != 0)
						__lastException = __ex;            
				}

				return;
			}
			catch (global::System.Exception __ex)
			{
				throw com.ms.vjsharp.com.COMMarshaller.getCOMException(__ex);
			}
			finally
			{
				if(__lastException != null)
					throw com.ms.vjsharp.com.COMMarshaller.getCOMException(__lastException);			
			}
        }

		/// <summary>
		/// strParam becomes a Java string and pObjParam is wrapped through the class-object helper
		/// before the call.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public static void SetStatus(global::com.peltevik.api.wbem.IWbemObjectSink _java_obj, int lFlags, int hResult, string strParam, global::wbemtlb.WbemClassObject pObjParam)
        {
			global::System.Exception __lastException = null;
			try
			{
                string strParamConv = com.ms.vjsharp.com.COMMarshaller.toJavaString(strParam);
                com.peltevik.api.wbem.IWbemClassObject pObjParamConv = __IWbemClassObject_Helper.getJavaCOMInterfaceWrapper((global::wbemtlb.IWbemClassObject)pObjParam);


				try
				{
					_java_obj.SetStatus(lFlags, hResult, strParamConv, pObjParamConv);
				}
				catch (com.ms.com.ComSuccessException __ex)
				{
					if(__ex.getHResult() != 0)
						__lastException = __ex;            
				}

				return;
			}
			catch (global::System.Exception __ex)
			{
				throw com.ms.vjsharp.com.COMMarshaller.getCOMException(__ex);
			}
			finally
			{
				if(__lastException != null)
					throw com.ms.vjsharp.com.COMMarshaller.getCOMException(__lastException);			
			}
        }
    }
}
