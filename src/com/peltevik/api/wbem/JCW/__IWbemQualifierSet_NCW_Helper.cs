/*
 * Lets a Java-side IWbemQualifierSet implementation be called with COM-style arguments. Each
 * static method converts the COM values to Java forms, calls the Java object, and copies ref
 * results back. Exceptions leave through COMMarshaller.getCOMException. A ComSuccessException with
 * HResult 0 counts as success; a nonzero one is kept and rethrown from finally, after any ref
 * values have been copied back.
 */
#pragma warning disable 108

namespace com.peltevik.api.wbem.JCW
{
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public class __IWbemQualifierSet_NCW_Helper
    {
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public __IWbemQualifierSet_NCW_Helper()
        {
        }

		/// <summary>
		/// Forwards lFlags unchanged; the method adds only the exception mapping.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public static void BeginEnumeration(global::com.peltevik.api.wbem.IWbemQualifierSet _java_obj, int lFlags)
        {
			global::System.Exception __lastException = null;
			try
			{
				

				try
				{
					_java_obj.BeginEnumeration(lFlags);
				}
				catch (com.ms.com.ComSuccessException __ex)
				{
					// Storing the exception lets the method finish normally first; the throw in
					// finally then replaces the return.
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
		/// The name is converted to a Java string before the call.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public static void Delete(global::com.peltevik.api.wbem.IWbemQualifierSet _java_obj, string wszName)
        {
			global::System.Exception __lastException = null;
			try
			{
                string wszNameConv = com.ms.vjsharp.com.COMMarshaller.toJavaString(wszName);

				try
				{
					_java_obj.Delete(wszNameConv);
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

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public static void EndEnumeration(global::com.peltevik.api.wbem.IWbemQualifierSet _java_obj)
        {
			global::System.Exception __lastException = null;
			try
			{
				

				try
				{
					_java_obj.EndEnumeration();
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

		/// <summary>
		/// Each ref argument travels in a Java holder: a Variant for pVal and a one-element array
		/// for plFlavor.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public static void Get(global::com.peltevik.api.wbem.IWbemQualifierSet _java_obj, string wszName, int lFlags, ref object pVal, ref int plFlavor)
        {
			global::System.Exception __lastException = null;
			try
			{
                string wszNameConv = com.ms.vjsharp.com.COMMarshaller.toJavaString(wszName);
                com.ms.com.Variant pValConv = com.ms.vjsharp.com.COMMarshaller.toJavaVariant(pVal);
                int[] plFlavorConv;

                // The holder starts with the incoming flavor, so a Java implementation that leaves
                // it alone returns the same value.
                int[] plFlavorConvInner = new int[1];
                plFlavorConvInner[0] = plFlavor;
                plFlavorConv = plFlavorConvInner;

				try
				{
					_java_obj.Get(wszNameConv, lFlags, pValConv, plFlavorConv);
				}
				catch (com.ms.com.ComSuccessException __ex)
				{
					if(__ex.getHResult() != 0)
						__lastException = __ex;            
				}

				// Runs even after a nonzero ComSuccessException was stored, so pVal and plFlavor
				// are updated before finally rethrows.
				com.ms.vjsharp.com.COMMarshaller.toSystemObject(pValConv, ref pVal);

                // A NullReferenceException while reading the flavor back is ignored, and plFlavor
                // keeps its incoming value.
                try 
                {
                    plFlavor = plFlavorConv[0];
                }
                catch(global::System.NullReferenceException)
                {}

				return;
			}
			catch (global::System.Exception __ex)
			{
				// If a nonzero success code was already stored, the throw in finally replaces this
				// exception.
				throw com.ms.vjsharp.com.COMMarshaller.getCOMException(__ex);
			}
			finally
			{
				if(__lastException != null)
					throw com.ms.vjsharp.com.COMMarshaller.getCOMException(__lastException);			
			}
        }

		/// <summary>
		/// pNames is output only; any incoming value is overwritten.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public static void GetNames(global::com.peltevik.api.wbem.IWbemQualifierSet _java_obj, int lFlags, ref string[] pNames)
        {
			global::System.Exception __lastException = null;
			try
			{
                // The element type 8 marks a SafeArray of strings, which the Java implementation
                // fills.
                com.ms.com.SafeArray pNamesConv = com.ms.com.SafeArray.__getSafeArrayForCOMToJavaCalls(8/*vbString*/);

				try
				{
					_java_obj.GetNames(lFlags, pNamesConv);
				}
				catch (com.ms.com.ComSuccessException __ex)
				{
					if(__ex.getHResult() != 0)
						__lastException = __ex;            
				}

				// Runs after a stored nonzero success code too, so pNames is still set before
				// finally rethrows.
				pNames = com.ms.vjsharp.com.COMMarshaller.toSystemStringArray(pNamesConv);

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
		/// Returns the next qualifier from the enumeration that BeginEnumeration started on the
		/// Java object.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public static void Next(global::com.peltevik.api.wbem.IWbemQualifierSet _java_obj, int lFlags, ref string pstrName, ref object pVal, ref int plFlavor)
        {
			global::System.Exception __lastException = null;
			try
			{
                string[] pstrNameConv;
                com.ms.com.Variant pValConv;
                int[] plFlavorConv;

                // Each ref argument goes out in a one-slot holder that the Java side can
                // overwrite; after the call, slot 0 of each holder is copied back into pstrName,
                // pVal and plFlavor.
                string[] pstrNameConvInner = new string[1];
                pstrNameConvInner[0] = com.ms.vjsharp.com.COMMarshaller.toJavaString(pstrName);
                pstrNameConv = pstrNameConvInner;
                pValConv = com.ms.vjsharp.com.COMMarshaller.toJavaVariant(pVal);

                int[] plFlavorConvInner = new int[1];
                plFlavorConvInner[0] = plFlavor;
                plFlavorConv = plFlavorConvInner;

				try
				{
					_java_obj.Next(lFlags, pstrNameConv, pValConv, plFlavorConv);
				}
				catch (com.ms.com.ComSuccessException __ex)
				{
					if(__ex.getHResult() != 0)
						__lastException = __ex;            
				}

				pstrName = com.ms.vjsharp.com.COMMarshaller.toSystemString(pstrNameConv[0]);
				com.ms.vjsharp.com.COMMarshaller.toSystemObject(pValConv, ref pVal);

                try 
                {
                    plFlavor = plFlavorConv[0];
                }
                catch(global::System.NullReferenceException)
                {}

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
		/// pVal is converted for the call but never written back, even though it is passed by ref.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        public static void Put(global::com.peltevik.api.wbem.IWbemQualifierSet _java_obj, string wszName, ref object pVal, int lFlavor)
        {
			global::System.Exception __lastException = null;
			try
			{
                string wszNameConv = com.ms.vjsharp.com.COMMarshaller.toJavaString(wszName);
                com.ms.com.Variant pValConv = com.ms.vjsharp.com.COMMarshaller.toJavaVariant(pVal);


				try
				{
					_java_obj.Put(wszNameConv, pValConv, lFlavor);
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
