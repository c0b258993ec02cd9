/*
 * Forwards calls to an IWbemObjectAccess object passed in as _java_obj, one static method for each
 * method called on it, and translates parameters between .NET-side types and the forms that
 * interface takes. Each wrapper follows the same path. It converts inputs through COMMarshaller or
 * the __IWbemClassObject_Helper and __IWbemQualifierSet_Helper classes and carries outputs in
 * one-element arrays or a SafeArray. It then calls the same-named method and copies any outputs
 * back into the caller's ref arguments. A ComSuccessException whose HRESULT is zero is absorbed,
 * while one with any other HRESULT is held and rethrown through COMMarshaller.getCOMException in
 * finally, after the outputs are written. The class has no fields, so calls share no state here;
 * any enumeration or lock state belongs to the wrapped object.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using com.ms.com;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.com;
namespace com.peltevik.api.wbem.JCW
{

    /// <summary>
    /// Holds only static forwarding methods and an empty constructor. ComVisible(false) keeps it
    /// out of COM exposure, and EditorBrowsable Never hides it from editor completion lists.
    /// </summary>
    [ComVisible(false), EditorBrowsable(EditorBrowsableState.Never)] 
    public class __IWbemObjectAccess_NCW_Helper
    {    
        /// <summary>
        /// Nothing needs initialising, because the class declares no fields and every method is
        /// static.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [JavaFlags(32769)]
        public __IWbemObjectAccess_NCW_Helper() 
        {
        }

        #region Interface Methods

        /// <summary>
        /// Forwards lEnumFlags unchanged. Any enumeration position this starts is kept by
        /// _java_obj, because this class stores nothing between calls. A null _java_obj causes a
        /// NullReferenceException on the call, which the inner catch ignores and the outer catch
        /// wraps.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [JavaFlags(32777)]
        public static void BeginEnumeration(IWbemObjectAccess _java_obj, int lEnumFlags)
        {    
            // Holds a ComSuccessException with a nonzero HRESULT so that finally can rethrow it.
            // It stays null when the call returns normally, when the HRESULT is zero, or when a
            // different exception is already being handled by the outer catch.
            Exception exception = (Exception) null;
            try
            {
                // The inner try catches only ComSuccessException, so every other exception from
                // the call goes straight to the outer catch.
                try  
                {
                    _java_obj.BeginEnumeration(lEnumFlags); 
                }
                catch (ComSuccessException ex1) 
                {
                    // An HRESULT of zero counts as plain success and is dropped. Any other value
                    // is kept rather than thrown at once, which in methods with outputs lets the
                    // output values be copied back before the rethrow.
                    if (ex1.getHResult() != 0)
                       exception = (Exception) ex1; 
                }
            } 
            catch (Exception ex2) 
            { 
                // Wraps any other failure, including one raised by an argument conversion inside
                // this try, in the exception that getCOMException builds.
                throw COMMarshaller.getCOMException(ex2);
            }
            finally 
            {
                // Rethrows the held success-code exception. If the outer catch is already
                // throwing, this throw replaces that exception, so the held one is what the caller
                // sees.
                if (exception != (Exception) null)
                    throw COMMarshaller.getCOMException(exception);
            }        
        }
            
        /// <summary>
        /// Same pattern as BeginEnumeration, but it forwards to the method-enumeration call.
        /// lEnumFlags passes through with no conversion.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [JavaFlags(32777)]
        public static void BeginMethodEnumeration(IWbemObjectAccess _java_obj, int lEnumFlags)
        {    
            Exception exception = (Exception) null;
            try
            {
                try  
                {
                    _java_obj.BeginMethodEnumeration(lEnumFlags); 
                }
                catch (ComSuccessException ex1) 
                {
                    // As in BeginEnumeration, zero is absorbed and any other HRESULT is deferred
                    // to finally.
                    if (ex1.getHResult() != 0)
                        exception = (Exception) ex1; 
                }
            } 
            catch (Exception ex2) 
            { 
                throw COMMarshaller.getCOMException(ex2);
            }
            finally 
            {
                if (exception != (Exception) null)
                    throw COMMarshaller.getCOMException(exception);
            }        
        }

        /// <summary>
        /// Returns the copy through ppCopy. The callee writes an IWbemClassObject into slot 0 of a
        /// one-element array. getCOMInterface then converts that value, and a cast narrows it to
        /// wbemtlb.WbemClassObject.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [JavaFlags(32777)]
        public static void Clone(IWbemObjectAccess _java_obj, ref wbemtlb.WbemClassObject ppCopy)
        {    
            Exception exception = (Exception) null;                        
            try
            {
                // The one-element array carries the callee's output back. Slot 0 starts as null,
                // so if the callee writes nothing, null is what gets converted.
                IWbemClassObject[] ppCopy__tempArray = new IWbemClassObject[1];
                ppCopy__tempArray[0] = (IWbemClassObject) null;
                try  
                {
                    _java_obj.Clone(ppCopy__tempArray); 
                }
                catch (ComSuccessException ex1) 
                {
                    if (ex1.getHResult() != 0)
                        exception = (Exception) ex1; 
                }                
                // This runs even after a nonzero success code was caught, so ppCopy is assigned
                // before finally rethrows. If the converted object is not a
                // wbemtlb.WbemClassObject, the cast throws InvalidCastException, which the outer
                // catch wraps.
                ppCopy = (wbemtlb.WbemClassObject) __IWbemClassObject_Helper.getCOMInterface(ppCopy__tempArray[0]);
            } 
            catch (Exception ex2) 
            { 
                throw COMMarshaller.getCOMException(ex2);
            }
            finally 
            {
                if (exception != (Exception) null)
                    throw COMMarshaller.getCOMException(exception);
            }        
        }
            
        /// <summary>
        /// Converts pCompareTo to the Java-side wrapper with getJavaCOMInterfaceWrapper before the
        /// call. The method returns nothing, so a nonzero success code from the callee reaches the
        /// caller only as the exception thrown in finally.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [JavaFlags(32777)]
        public static void CompareTo(IWbemObjectAccess _java_obj, int lFlags, wbemtlb.WbemClassObject pCompareTo)
        {    
            Exception exception = (Exception) null;            
            try
            {
                // The conversion sits inside the outer try, so a failure here is reported through
                // getCOMException in the same way as a failure of the call itself.
                IWbemClassObject pCompareTo_JAVA = __IWbemClassObject_Helper.getJavaCOMInterfaceWrapper(pCompareTo);
                try  
                {
                    _java_obj.CompareTo(lFlags, pCompareTo_JAVA);
                }
                catch (ComSuccessException ex1) 
                {
                    if (ex1.getHResult() != 0)
                        exception = (Exception) ex1; 
                }
            } 
            catch (Exception ex2) 
            { 
                throw COMMarshaller.getCOMException(ex2);
            }
            finally 
            {
                if (exception != (Exception) null)
                    throw COMMarshaller.getCOMException(exception);
            }        
        }
            
        /// <summary>
        /// Converts wszName with toJavaString and then forwards it. Nothing is returned, so the
        /// outcome is known only from whether an exception is thrown.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [JavaFlags(32777)]
        public static void Delete(IWbemObjectAccess _java_obj, String wszName)
        {    
            Exception exception = (Exception) null;            
            try  
            {
                // The name is converted before the inner try, so a conversion failure never
                // reaches the success-code check and goes straight to the outer catch.
                String wszName_JAVA = COMMarshaller.toJavaString(wszName);
                try  
                {
                    _java_obj.Delete(wszName_JAVA); 
                }
                catch (ComSuccessException ex1) 
                {
                    if (ex1.getHResult() != 0)
                        exception = (Exception) ex1; 
                }
            } 
            catch (Exception ex2) 
            { 
                throw COMMarshaller.getCOMException(ex2);
            }
            finally 
            {
                if (exception != (Exception) null)
                    throw COMMarshaller.getCOMException(exception);
            }        
        }
            
        /// <summary>
        /// Same shape as Delete, but the converted name goes to DeleteMethod.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [JavaFlags(32777)]
        public static void DeleteMethod(IWbemObjectAccess _java_obj, String wszName)
        {    
            Exception exception = (Exception) null;            
            try  
            {
                String wszName_JAVA = COMMarshaller.toJavaString(wszName);
                try  
                {
                    _java_obj.DeleteMethod(wszName_JAVA); 
                }
                catch (ComSuccessException ex1) 
                {
                    if (ex1.getHResult() != 0)
                        exception = (Exception) ex1; 
                }
            } 
            catch (Exception ex2) 
            { 
                throw COMMarshaller.getCOMException(ex2);
            }
            finally 
            {
                if (exception != (Exception) null)
                    throw COMMarshaller.getCOMException(exception);
            }        
        }

        /// <summary>
        /// Takes no argument beyond the target and forwards it directly, with the standard HRESULT
        /// handling.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [JavaFlags(32777)]
        public static void EndEnumeration(IWbemObjectAccess _java_obj)
        {    
            Exception exception = (Exception) null;
            try
            {
                try  
                {
                    _java_obj.EndEnumeration(); 
                }
                catch (ComSuccessException ex1) 
                {
                    if (ex1.getHResult() != 0)
                        exception = (Exception) ex1; 
                }
            } 
            catch (Exception ex2) 
            { 
                throw COMMarshaller.getCOMException(ex2);
            }
            finally 
            {
                if (exception != (Exception) null)
                    throw COMMarshaller.getCOMException(exception);
            }        
        }
            
        /// <summary>
        /// Like EndEnumeration, but it forwards to EndMethodEnumeration.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [JavaFlags(32777)]
        public static void EndMethodEnumeration(IWbemObjectAccess _java_obj)
        {    
            Exception exception = (Exception) null;
            try
            {
                try  
                {
                    _java_obj.EndMethodEnumeration(); 
                }
                catch (ComSuccessException ex1) 
                {
                    if (ex1.getHResult() != 0)
                        exception = (Exception) ex1; 
                }
            } 
            catch (Exception ex2) 
            { 
                throw COMMarshaller.getCOMException(ex2);
            }
            finally 
            {
                if (exception != (Exception) null)
                    throw COMMarshaller.getCOMException(exception);
            }        
        }
            
        /// <summary>
        /// Returns the value, type and flavor for wszName through pVal, pType and plFlavor. Unlike
        /// GetPropertyHandle, the type and flavor slots are seeded with the caller's current values
        /// rather than zero. pVal is first converted to a Variant, which the callee fills in place.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [JavaFlags(32777)]
        public static void Get(IWbemObjectAccess _java_obj, String wszName, int lFlags, ref Object pVal, ref int pType, ref int plFlavor)
        {    
            Exception exception = (Exception) null;
            try  
            {
                String wszName_JAVA = COMMarshaller.toJavaString(wszName);
                // The Variant is built from the caller's pVal and later converted back by
                // toSystemObject, which writes through the ref parameter.
                Variant pVal_JAVA = COMMarshaller.toJavaVariant(pVal);
                // Each int ref travels as a one-element array. For example, a caller passing pType
                // = 3 hands the callee [3], and whatever the callee leaves in slot 0 becomes the
                // new pType.
                int[] pType_tempArray = new int[1];
                pType_tempArray[0] = pType;
                int[] plFlavor_tempArray = new int[1];
                plFlavor_tempArray[0] = plFlavor;
                try  
                {
                    _java_obj.Get(wszName_JAVA, lFlags, pVal_JAVA, pType_tempArray, plFlavor_tempArray); 
                }
                catch (ComSuccessException ex1) 
                {
                    if (ex1.getHResult() != 0)
                        exception = (Exception) ex1; 
                }                
                // Written back even when a nonzero success code was caught, and before finally
                // rethrows it.
                COMMarshaller.toSystemObject(pVal_JAVA, ref pVal);
                try 
                {
                    // A NullReferenceException during this copy is ignored and leaves pType as it
                    // was. The same guard covers plFlavor below.
                    pType = pType_tempArray[0];
                }
                catch (NullReferenceException ex2) 
                {}
                try 
                {
                    plFlavor = plFlavor_tempArray[0];
                }
                catch (NullReferenceException ex3) 
                {}
            } 
            catch (Exception ex4) 
            { 
                throw COMMarshaller.getCOMException(ex4);
            }
            finally 
            {
                if (exception != (Exception) null)
                    throw COMMarshaller.getCOMException(exception);
            }        
        }
            
        /// <summary>
        /// Returns the input and output signature objects for the method wszName. Both arrays start
        /// with null in slot 0. Each result goes through getCOMInterface and a cast to
        /// wbemtlb.WbemClassObject.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [JavaFlags(32777)]
        public static void GetMethod(IWbemObjectAccess _java_obj, String wszName, int lFlags, ref wbemtlb.WbemClassObject ppInSignature, ref wbemtlb.WbemClassObject ppOutSignature)
        {    
            Exception exception = (Exception) null;
            try  
            {
                String wszName_JAVA = COMMarshaller.toJavaString(wszName);
                IWbemClassObject[] ppInSignature__tempArray = new IWbemClassObject[1];
                ppInSignature__tempArray[0] = (IWbemClassObject) null;
                IWbemClassObject[] ppOutSignature__tempArray = new IWbemClassObject[1];
                ppOutSignature__tempArray[0] = (IWbemClassObject) null;
                try  
                {
                    _java_obj.GetMethod(wszName_JAVA, lFlags, ppInSignature__tempArray, ppOutSignature__tempArray); 
                }
                catch (ComSuccessException ex1) 
                {
                    if (ex1.getHResult() != 0)
                        exception = (Exception) ex1; 
                }                
                // The two outputs are converted in order. If the first cast throws, ppOutSignature
                // keeps its old value and the failure goes to the outer catch.
                ppInSignature = (wbemtlb.WbemClassObject) __IWbemClassObject_Helper.getCOMInterface(ppInSignature__tempArray[0]);
                ppOutSignature = (wbemtlb.WbemClassObject) __IWbemClassObject_Helper.getCOMInterface(ppOutSignature__tempArray[0]);
            } 
            catch (Exception ex2) 
            { 
                throw COMMarshaller.getCOMException(ex2);
            }
            finally 
            {
                if (exception != (Exception) null)
                    throw COMMarshaller.getCOMException(exception);
            }        
        }
            
        /// <summary>
        /// Returns, in pstrClassName, the string the callee writes for wszMethodName. The string is
        /// converted from slot 0 with toSystemString.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [JavaFlags(32777)]
        public static void GetMethodOrigin(IWbemObjectAccess _java_obj, String wszMethodName, ref String pstrClassName)
        {    
            Exception exception = (Exception) null;
            try  
            {
                String wszMethodName_JAVA = COMMarshaller.toJavaString(wszMethodName);
                String[] pstrClassName__tempArray = new String[1];
                pstrClassName__tempArray[0] = (String) null;
                try  
                {
                    _java_obj.GetMethodOrigin(wszMethodName_JAVA, pstrClassName__tempArray); 
                }
                catch (ComSuccessException ex1) 
                {
                    if (ex1.getHResult() != 0)
                        exception = (Exception) ex1; 
                }
                // Assigned even after a nonzero success code. If the callee wrote nothing, the
                // null slot is what toSystemString receives.
                pstrClassName = COMMarshaller.toSystemString(pstrClassName__tempArray[0]);
            } 
            catch (Exception ex2) 
            { 
                throw COMMarshaller.getCOMException(ex2);
            }
            finally 
            {
                if (exception != (Exception) null)
                    throw COMMarshaller.getCOMException(exception);
            }
        }

        /// <summary>
        /// Same flow as GetMethodOrigin, but the output is a qualifier set converted by
        /// __IWbemQualifierSet_Helper.getCOMInterface. No cast is applied, unlike the class-object
        /// outputs elsewhere.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [JavaFlags(32777)]
        public static void GetMethodQualifierSet(IWbemObjectAccess _java_obj, String wszMethod, ref wbemtlb.IWbemQualifierSet ppQualSet)
        {    
            Exception exception = (Exception) null;
            try  
            {
                String wszMethod_JAVA = COMMarshaller.toJavaString(wszMethod);
                IWbemQualifierSet[] ppQualSet__tempArray = new IWbemQualifierSet[1];
                ppQualSet__tempArray[0] = (IWbemQualifierSet) null;
                try  
                {
                    _java_obj.GetMethodQualifierSet(wszMethod_JAVA, ppQualSet__tempArray); 
                }
                catch (ComSuccessException ex1) 
                {
                    if (ex1.getHResult() != 0)
                        exception = (Exception) ex1; 
                }                
                // Assigned before finally rethrows any held success code, so the caller's variable
                // changes even in that case.
                ppQualSet = __IWbemQualifierSet_Helper.getCOMInterface(ppQualSet__tempArray[0]);
            } 
            catch (Exception ex2) 
            { 
                throw COMMarshaller.getCOMException(ex2);
            }
            finally 
            {
                if (exception != (Exception) null)
                    throw COMMarshaller.getCOMException(exception);
            }        
        }

        /// <summary>
        /// Passes wszQualifierName, lFlags and pQualifierVal to the callee and returns a string
        /// array in pNames. pQualifierVal is converted to a Variant but never converted back, so
        /// changes the callee makes to it do not reach the caller.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [JavaFlags(32777)]
        public static void GetNames(IWbemObjectAccess _java_obj, String wszQualifierName, int lFlags, ref Object pQualifierVal, ref String[] pNames)
        {    
            Exception exception = (Exception) null;
            try  
            {
                String wszQualifierName_JAVA = COMMarshaller.toJavaString(wszQualifierName);
                Variant pQualifierVal_JAVA = COMMarshaller.toJavaVariant(pQualifierVal);
                // This output is a SafeArray obtained from the library helper, not a one-element
                // array. After the call, toSystemStringArray turns whatever the callee put into it
                // into pNames.
                SafeArray pNames_tempSafeArray = SafeArray.__getSafeArrayForCOMToJavaCalls(8);
                try  
                {
                    _java_obj.GetNames(wszQualifierName_JAVA, lFlags, pQualifierVal_JAVA, pNames_tempSafeArray); 
                }
                catch (ComSuccessException ex1) 
                {
                    if (ex1.getHResult() != 0)
                        exception = (Exception) ex1; 
                }
                // Runs after a nonzero success code as well, so pNames is replaced before the
                // rethrow.
                pNames = COMMarshaller.toSystemStringArray(pNames_tempSafeArray);
            } 
            catch (Exception ex2) 
            { 
                throw COMMarshaller.getCOMException(ex2);
            }
            finally 
            {
                if (exception != (Exception) null)
                    throw COMMarshaller.getCOMException(exception);
            }        
        }

        /// <summary>
        /// Returns the callee's text for the object in pstrObjectText. lFlags is forwarded
        /// unchanged, and the output travels through a null-seeded one-element string array.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [JavaFlags(32777)]
        public static void GetObjectText(IWbemObjectAccess _java_obj, int lFlags, ref String pstrObjectText)
        {    
            Exception exception = (Exception) null;
            try  
            {
                String[] pstrObjectText__tempArray = new String[1];
                pstrObjectText__tempArray[0] = (String) null;
                try  
                {
                    _java_obj.GetObjectText(lFlags, pstrObjectText__tempArray); 
                }
                catch (ComSuccessException ex1) 
                {
                    if (ex1.getHResult() != 0)
                        exception = (Exception) ex1; 
                }
                // Conversion happens before finally, so the text is in place even when a nonzero
                // success code is then thrown.
                pstrObjectText = COMMarshaller.toSystemString(pstrObjectText__tempArray[0]);
            } 
            catch (Exception ex2) 
            { 
                throw COMMarshaller.getCOMException(ex2);
            }
            finally 
            {
                if (exception != (Exception) null)
                    throw COMMarshaller.getCOMException(exception);
            }        
        }

        /// <summary>
        /// Returns a type and an int handle for wszPropertyName. Both slots start at zero, so the
        /// caller's incoming pType and plHandle never reach the callee. Several methods below take
        /// an int lHandle and forward it unchanged; this class does not check where that value came
        /// from.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [JavaFlags(32777)]
        public static void GetPropertyHandle(IWbemObjectAccess _java_obj, String wszPropertyName, ref int pType, ref int plHandle)
        {    
            Exception exception = (Exception) null;
            try  
            {
                String wszPropertyName_JAVA = COMMarshaller.toJavaString(wszPropertyName);
                int[] pType_tempArray = new int[1];
                pType_tempArray[0] = 0;
                int[] plHandle_tempArray = new int[1];
                plHandle_tempArray[0] = 0;
                try  
                {
                    _java_obj.GetPropertyHandle(wszPropertyName_JAVA, pType_tempArray, plHandle_tempArray); 
                }
                catch (ComSuccessException ex1) 
                {
                    if (ex1.getHResult() != 0)
                        exception = (Exception) ex1; 
                }                
                // If the callee leaves slot 0 untouched, pType becomes 0, not the caller's old
                // value, because the slot was seeded with zero. plHandle behaves the same way.
                try 
                {
                    pType = pType_tempArray[0];
                }
                catch (NullReferenceException ex2) 
                {}
                try 
                {
                    plHandle = plHandle_tempArray[0];
                }
                catch (NullReferenceException ex3) 
                {}
            } 
            catch (Exception ex4) 
            { 
                throw COMMarshaller.getCOMException(ex4);
            }
            finally 
            {
                if (exception != (Exception) null)
                    throw COMMarshaller.getCOMException(exception);
            }        
        }

        /// <summary>
        /// Takes lHandle and returns a name and a type. pType is seeded with zero, so if the callee
        /// writes nothing to it the caller receives 0.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [JavaFlags(32777)]
        public static void GetPropertyInfoByHandle(IWbemObjectAccess _java_obj, int lHandle, ref String pstrName, ref int pType)
        {    
            Exception exception = (Exception) null;
            try  
            {
                String[] pstrName__tempArray = new String[1];
                pstrName__tempArray[0] = (String) null;
                int[] pType_tempArray = new int[1];
                pType_tempArray[0] = 0;
                try  
                {
                    _java_obj.GetPropertyInfoByHandle(lHandle, pstrName__tempArray, pType_tempArray); 
                }
                catch (ComSuccessException ex1) 
                {
                    if (ex1.getHResult() != 0)
                        exception = (Exception) ex1; 
                }
                // The name is converted before the type is copied. If toSystemString throws, pType
                // keeps its old value and the exception is wrapped by the outer catch.
                pstrName = COMMarshaller.toSystemString(pstrName__tempArray[0]);
                try 
                {
                    pType = pType_tempArray[0];
                }
                catch (NullReferenceException ex2) 
                {}
            } 
            catch (Exception ex3) 
            { 
                throw COMMarshaller.getCOMException(ex3);
            }
            finally 
            {
                if (exception != (Exception) null)
                    throw COMMarshaller.getCOMException(exception);
            }        
        }

        /// <summary>
        /// Same flow as GetMethodOrigin, applied to the property name wszName. The class name
        /// written by the callee comes back through toSystemString.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [JavaFlags(32777)]
        public static void GetPropertyOrigin(IWbemObjectAccess _java_obj, String wszName, ref String pstrClassName)
        {    
            Exception exception = (Exception) null;
            try  
            {
                String wszName_JAVA = COMMarshaller.toJavaString(wszName);
                String[] pstrClassName__tempArray = new String[1];
                pstrClassName__tempArray[0] = (String) null;
                try  
                {
                    _java_obj.GetPropertyOrigin(wszName_JAVA, pstrClassName__tempArray); 
                }
                catch (ComSuccessException ex1) 
                {
                    if (ex1.getHResult() != 0)
                        exception = (Exception) ex1; 
                }                
                pstrClassName = COMMarshaller.toSystemString(pstrClassName__tempArray[0]);
            } 
            catch (Exception ex2) 
            { 
                throw COMMarshaller.getCOMException(ex2);
            }
            finally 
            {
                if (exception != (Exception) null)
                    throw COMMarshaller.getCOMException(exception);
            }        
        }

        /// <summary>
        /// Same flow as GetMethodQualifierSet, but it forwards to GetPropertyQualifierSet with the
        /// converted property name.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [JavaFlags(32777)]
        public static void GetPropertyQualifierSet(IWbemObjectAccess _java_obj, String wszProperty, ref wbemtlb.IWbemQualifierSet ppQualSet)
        {    
            Exception exception = (Exception) null;
            try  
            {
                String wszProperty_JAVA = COMMarshaller.toJavaString(wszProperty);
                IWbemQualifierSet[] ppQualSet__tempArray = new IWbemQualifierSet[1];
                ppQualSet__tempArray[0] = (IWbemQualifierSet) null;
                try  
                {
                    _java_obj.GetPropertyQualifierSet(wszProperty_JAVA, ppQualSet__tempArray); 
                }
                catch (ComSuccessException ex1) 
                {
                    if (ex1.getHResult() != 0)
                        exception = (Exception) ex1; 
                }                
                ppQualSet = __IWbemQualifierSet_Helper.getCOMInterface(ppQualSet__tempArray[0]);
            } 
            catch (Exception ex2) 
            { 
                throw COMMarshaller.getCOMException(ex2);
            }
            finally 
            {
                if (exception != (Exception) null)
                    throw COMMarshaller.getCOMException(exception);
            }        
        }

        /// <summary>
        /// Has no name argument, only the output array. The qualifier set the callee writes is
        /// converted as in GetPropertyQualifierSet.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [JavaFlags(32777)]
        public static void GetQualifierSet(IWbemObjectAccess _java_obj, ref wbemtlb.IWbemQualifierSet ppQualSet)
        {    
            Exception exception = (Exception) null;
            try  
            {
                IWbemQualifierSet[] ppQualSet__tempArray = new IWbemQualifierSet[1];
                ppQualSet__tempArray[0] = (IWbemQualifierSet) null;
                try  
                {
                    _java_obj.GetQualifierSet(ppQualSet__tempArray); 
                }
                catch (ComSuccessException ex1) 
                {
                    if (ex1.getHResult() != 0)
                        exception = (Exception) ex1; 
                }                
                ppQualSet = __IWbemQualifierSet_Helper.getCOMInterface(ppQualSet__tempArray[0]);
            } 
            catch (Exception ex2) 
            { 
                throw COMMarshaller.getCOMException(ex2);
            }
            finally 
            {
                if (exception != (Exception) null)
                    throw COMMarshaller.getCOMException(exception);
            }        
        }

        /// <summary>
        /// Passes strAncestor after toJavaString. The result arrives only through the HRESULT path:
        /// zero returns normally, and any other success code surfaces as the exception thrown in
        /// finally.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [JavaFlags(32777)]
        public static void InheritsFrom(IWbemObjectAccess _java_obj, String strAncestor)
        {    
            Exception exception = (Exception) null;
            try  
            {
                String strAncestor_JAVA = COMMarshaller.toJavaString(strAncestor);
                try  
                {
                    _java_obj.InheritsFrom(strAncestor_JAVA); 
                }
                catch (ComSuccessException ex1) 
                {
                    if (ex1.getHResult() != 0)
                        exception = (Exception) ex1; 
                }
            } 
            catch (Exception ex2) 
            { 
                throw COMMarshaller.getCOMException(ex2);
            }
            finally 
            {
                if (exception != (Exception) null)
                    throw COMMarshaller.getCOMException(exception);
            }        
        }
            
        /// <summary>
        /// Forwards lFlags. This class keeps no record of whether a lock is held, so matching each
        /// Lock with an Unlock is left to the caller and the wrapped object.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [JavaFlags(32777)]
        public static void Lock(IWbemObjectAccess _java_obj, int lFlags)
        {    
            Exception exception = (Exception) null;
            try  
            {
                try  
                {
                    _java_obj.Lock(lFlags); 
                }
                catch (ComSuccessException ex1) 
                {
                    if (ex1.getHResult() != 0)
                        exception = (Exception) ex1; 
                }
            } 
            catch (Exception ex2) 
            { 
                throw COMMarshaller.getCOMException(ex2);
            }
            finally 
            {
                if (exception != (Exception) null)
                    throw COMMarshaller.getCOMException(exception);
            }        
        }

        /// <summary>
        /// Forwards to Next and returns a name, value, type and flavor. All four outputs are seeded
        /// from the caller's current values: strName through toJavaString, pVal through
        /// toJavaVariant, and pType and plFlavor by copying into slot 0.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [JavaFlags(32777)]
        public static void Next(IWbemObjectAccess _java_obj, int lFlags, ref String strName, ref Object pVal, ref int pType, ref int plFlavor)
        {    
            Exception exception = (Exception) null;
            try  
            {
                String[] strName_tempArray = new String[1];
                strName_tempArray[0] = COMMarshaller.toJavaString(strName);
                Variant pVal_JAVA = COMMarshaller.toJavaVariant(pVal);
                int[] pType_tempArray = new int[1];
                pType_tempArray[0] = pType;
                int[] plFlavor_tempArray = new int[1];
                plFlavor_tempArray[0] = plFlavor;
                try  
                {
                    _java_obj.Next(lFlags, strName_tempArray, pVal_JAVA, pType_tempArray, plFlavor_tempArray); 
                }
                catch (ComSuccessException ex1) 
                {
                    if (ex1.getHResult() != 0)
                        exception = (Exception) ex1; 
                }                
                // Outputs are copied back in the order name, value, type, flavor. A throw from
                // toSystemString or toSystemObject skips the remaining copies and goes to the
                // outer catch.
                strName = COMMarshaller.toSystemString(strName_tempArray[0]);
                COMMarshaller.toSystemObject(pVal_JAVA, ref pVal);
                try 
                {
                    pType = pType_tempArray[0];
                }
                catch (NullReferenceException ex2) 
                {}
                try 
                {
                    plFlavor = plFlavor_tempArray[0];
                }
                catch (NullReferenceException ex3) 
                {}
            } 
            catch (Exception ex4) 
            { 
                throw COMMarshaller.getCOMException(ex4);
            }
            finally 
            {
                if (exception != (Exception) null)
                    throw COMMarshaller.getCOMException(exception);
            }        
        }
            
        /// <summary>
        /// Follows the same pattern as Next, but forwards to NextMethod. The name and both
        /// signature slots are seeded from the caller's values, the signatures through
        /// getJavaCOMInterfaceWrapper, and all three are converted back after the call.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [JavaFlags(32777)]
        public static void NextMethod(IWbemObjectAccess _java_obj, int lFlags, ref String pstrName, ref wbemtlb.WbemClassObject ppInSignature, ref wbemtlb.WbemClassObject ppOutSignature)
        {    
            Exception exception = (Exception) null;
            try  
            {
                String[] pstrName_tempArray = new String[1];
                pstrName_tempArray[0] = COMMarshaller.toJavaString(pstrName);
                IWbemClassObject[] ppInSignature__tempArray = new IWbemClassObject[1];
                // Because of this seeding, slot 0 is not null when the callee starts. If the
                // callee leaves it unchanged, the converted caller object is what getCOMInterface
                // later receives.
                ppInSignature__tempArray[0] = __IWbemClassObject_Helper.getJavaCOMInterfaceWrapper(ppInSignature);
                IWbemClassObject[] ppOutSignature__tempArray = new IWbemClassObject[1];
                ppOutSignature__tempArray[0] = __IWbemClassObject_Helper.getJavaCOMInterfaceWrapper(ppOutSignature);
                try  
                {
                    _java_obj.NextMethod(lFlags, pstrName_tempArray, ppInSignature__tempArray, ppOutSignature__tempArray); 
                }
                catch (ComSuccessException ex1) 
                {
                    if (ex1.getHResult() != 0)
                        exception = (Exception) ex1; 
                }                
                pstrName = COMMarshaller.toSystemString(pstrName_tempArray[0]);
                // Each cast to wbemtlb.WbemClassObject can throw InvalidCastException. That goes
                // to the outer catch and leaves later outputs unassigned.
                ppInSignature = (wbemtlb.WbemClassObject) __IWbemClassObject_Helper.getCOMInterface(ppInSignature__tempArray[0]);
                ppOutSignature = (wbemtlb.WbemClassObject) __IWbemClassObject_Helper.getCOMInterface(ppOutSignature__tempArray[0]);
            } 
            catch (Exception ex2) 
            { 
                throw COMMarshaller.getCOMException(ex2);
            }
            finally 
            {
                if (exception != (Exception) null)
                    throw COMMarshaller.getCOMException(exception);
            }        
        }
            
        /// <summary>
        /// Writes pVal as property wszName with type Type. pVal is taken by ref but only read: it
        /// is converted to a Variant and never converted back, so this method leaves the caller's
        /// variable unchanged.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [JavaFlags(32777)]
        public static void Put(IWbemObjectAccess _java_obj, String wszName, int lFlags, ref Object pVal, int Type)
        {    
            Exception exception = (Exception) null;
            try  
            {
                String wszName_JAVA = COMMarshaller.toJavaString(wszName);
                Variant pVal_JAVA = COMMarshaller.toJavaVariant(pVal);
                try  
                {
                    _java_obj.Put(wszName_JAVA, lFlags, pVal_JAVA, Type); 
                }
                catch (ComSuccessException ex1) 
                {
                    if (ex1.getHResult() != 0)
                        exception = (Exception) ex1; 
                }
            } 
            catch (Exception ex2) 
            { 
                throw COMMarshaller.getCOMException(ex2);
            }
            finally 
            {
                if (exception != (Exception) null)
                    throw COMMarshaller.getCOMException(exception);
            }        
        }
            
        /// <summary>
        /// Converts both signature objects with getJavaCOMInterfaceWrapper and forwards them with
        /// the name and flags. There are no outputs.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [JavaFlags(32777)]
        public static void PutMethod(IWbemObjectAccess _java_obj, String wszName, int lFlags, wbemtlb.WbemClassObject pInSignature, wbemtlb.WbemClassObject pOutSignature)
        {    
            Exception exception = (Exception) null;            
            try  
            {
                String wszName_JAVA = COMMarshaller.toJavaString(wszName);
                IWbemClassObject pInSignature_JAVA = __IWbemClassObject_Helper.getJavaCOMInterfaceWrapper(pInSignature);
                IWbemClassObject pOutSignature_JAVA = __IWbemClassObject_Helper.getJavaCOMInterfaceWrapper(pOutSignature);
                try  
                {
                    _java_obj.PutMethod(wszName_JAVA, lFlags, pInSignature_JAVA, pOutSignature_JAVA); 
                }
                catch (ComSuccessException ex1) 
                {
                    if (ex1.getHResult() != 0)
                        exception = (Exception) ex1; 
                }
            } 
            catch (Exception ex2) 
            { 
                throw COMMarshaller.getCOMException(ex2);
            }
            finally 
            {
                if (exception != (Exception) null)
                    throw COMMarshaller.getCOMException(exception);
            }        
        }

        /// <summary>
        /// Returns, in pdw, the int the callee writes for lHandle. In the default unchecked context
        /// the cast to uint keeps the bit pattern, so -1 becomes 4294967295 and 5 stays 5. Under
        /// checked arithmetic, a negative value would throw OverflowException, which the outer
        /// catch wraps.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [JavaFlags(32777)]
        public static void ReadDWORD(IWbemObjectAccess _java_obj, int lHandle, ref uint pdw)
        {    
            Exception exception = (Exception) null;
            try  
            {
                int[] pdw_tempArray = new int[1];
                pdw_tempArray[0] = 0;
                try  
                {
                    _java_obj.ReadDWORD(lHandle, pdw_tempArray); 
                }
                catch (ComSuccessException ex1) 
                {
                    if (ex1.getHResult() != 0)
                        exception = (Exception) ex1; 
                }
                try 
                {
                    // Slot 0 was seeded with zero, so if the callee writes nothing, pdw becomes 0.
                    pdw = (uint) pdw_tempArray[0];
                }
                catch (NullReferenceException ex2) 
                {}
            } 
            catch (Exception ex3) 
            { 
                throw COMMarshaller.getCOMException(ex3);
            }
            finally 
            {
                if (exception != (Exception) null)
                    throw COMMarshaller.getCOMException(exception);
            }        
        }
            
        /// <summary>
        /// Reads raw bytes for lHandle into the buffer that starts at aData. A local sbyte array of
        /// Max(lBufferSize, 1) elements receives the data, and all of it is copied back, not just
        /// plNumBytes bytes. For example, with lBufferSize = 16 the callee may report plNumBytes =
        /// 4, yet 16 bytes are still written from aData onward. The caller must pass a reference to
        /// the first element of a buffer at least that long; with lBufferSize = 0, one byte is
        /// still written.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [JavaFlags(32777)]
        public static void ReadPropertyValue(IWbemObjectAccess _java_obj, int lHandle, int lBufferSize, ref int plNumBytes, ref byte aData)
        {    
            Exception exception = (Exception) null;
            try  
            {
                int[] plNumBytes_tempArray = new int[1];
                plNumBytes_tempArray[0] = 0;
                // Max keeps the array at least one element long, so slot 0 exists for the next
                // line even when lBufferSize is zero or negative. lBufferSize itself is forwarded
                // unchanged.
                sbyte[] aData_tempArray = new sbyte[System.Math.Max(lBufferSize, 1)];
                aData_tempArray[0] = 0;
                try  
                {
                    _java_obj.ReadPropertyValue(lHandle, lBufferSize, plNumBytes_tempArray, aData_tempArray); 
                }
                catch (ComSuccessException ex1) 
                {
                    if (ex1.getHResult() != 0)
                        exception = (Exception) ex1; 
                }
                try 
                {
                    // plNumBytes is seeded with zero, so the caller receives 0 if the callee does
                    // not set a count.
                    plNumBytes = plNumBytes_tempArray[0];
                }
                catch (NullReferenceException ex2) 
                {}
                try 
                {
                    // MemoryMarshal.Cast reinterprets each sbyte as a byte without changing bits,
                    // so -1 arrives as 255. CreateSpan treats aData as the first of
                    // aData_tempArray.Length consecutive bytes.
                    MemoryMarshal.Cast<sbyte, byte>(aData_tempArray).CopyTo(MemoryMarshal.CreateSpan(ref aData, aData_tempArray.Length));
                }
                catch (NullReferenceException ex3) 
                {}
            } 
            catch (Exception ex4) 
            { 
                throw COMMarshaller.getCOMException(ex4);
            }
            finally 
            {
                if (exception != (Exception) null)
                    throw COMMarshaller.getCOMException(exception);
            }        
        }

        /// <summary>
        /// 64-bit form of ReadDWORD. The long from slot 0 is cast to ulong with its bits kept in an
        /// unchecked context, so -1 becomes 18446744073709551615.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [JavaFlags(32777)]
        public static void ReadQWORD(IWbemObjectAccess _java_obj, int lHandle, ref ulong pqw)
        {    
            Exception exception = (Exception) null;            
            try  
            {
                long[] pqw_tempArray = new long[1];
                pqw_tempArray[0] = 0;
                try  
                {
                    _java_obj.ReadQWORD(lHandle, pqw_tempArray); 
                }
                catch (ComSuccessException ex1) 
                {
                    if (ex1.getHResult() != 0)
                        exception = (Exception) ex1; 
                }
                try 
                {
                    pqw = (ulong) pqw_tempArray[0];
                }
                catch (NullReferenceException ex2) 
                {}
            } 
            catch (Exception ex3) 
            { 
                throw COMMarshaller.getCOMException(ex3);
            }
            finally 
            {
                if (exception != (Exception) null)
                    throw COMMarshaller.getCOMException(exception);
            }        
        }

        /// <summary>
        /// Returns a new class object through ppNewClass, using the same null-seeded one-element
        /// array and getCOMInterface conversion as Clone.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [JavaFlags(32777)]
        public static void SpawnDerivedClass(IWbemObjectAccess _java_obj, int lFlags, ref wbemtlb.WbemClassObject ppNewClass)
        {    
            Exception exception = (Exception) null;
            try  
            {
                IWbemClassObject[] ppNewClass__tempArray = new IWbemClassObject[1];
                ppNewClass__tempArray[0] = (IWbemClassObject) null;
                try  
                {
                    _java_obj.SpawnDerivedClass(lFlags, ppNewClass__tempArray); 
                }
                catch (ComSuccessException ex1) 
                {
                    if (ex1.getHResult() != 0)
                        exception = (Exception) ex1; 
                }                
                // Like Clone, the result is assigned before any held success code is rethrown.
                ppNewClass = (wbemtlb.WbemClassObject) __IWbemClassObject_Helper.getCOMInterface(ppNewClass__tempArray[0]);
            } 
            catch (Exception ex2) 
            { 
                throw COMMarshaller.getCOMException(ex2);
            }
            finally 
            {
                if (exception != (Exception) null)
                    throw COMMarshaller.getCOMException(exception);
            }        
        }
            
        /// <summary>
        /// Same flow as SpawnDerivedClass, but the object the callee writes is returned through
        /// ppNewInstance.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [JavaFlags(32777)]
        public static void SpawnInstance(IWbemObjectAccess _java_obj, int lFlags, ref wbemtlb.WbemClassObject ppNewInstance)
        {    
            Exception exception = (Exception) null;
            try  
            {
                IWbemClassObject[] ppNewInstance__tempArray = new IWbemClassObject[1];
                ppNewInstance__tempArray[0] = (IWbemClassObject) null;
                try  
                {
                    _java_obj.SpawnInstance(lFlags, ppNewInstance__tempArray); 
                }
                catch (ComSuccessException ex1) 
                {
                    if (ex1.getHResult() != 0)
                        exception = (Exception) ex1; 
                }                
                ppNewInstance = (wbemtlb.WbemClassObject) __IWbemClassObject_Helper.getCOMInterface(ppNewInstance__tempArray[0]);
            } 
            catch (Exception ex2) 
            { 
                throw COMMarshaller.getCOMException(ex2);
            }
            finally 
            {
                if (exception != (Exception) null)
                    throw COMMarshaller.getCOMException(exception);
            }        
        }
            
        /// <summary>
        /// Forwards lFlags to Unlock with the same HRESULT handling as Lock. This class does not
        /// check that a Lock call came first.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [JavaFlags(32777)]
        public static void Unlock(IWbemObjectAccess _java_obj, int lFlags)
        {    
            Exception exception = (Exception) null;
            try  
            {
                try  
                {
                    _java_obj.Unlock(lFlags); 
                }
                catch (ComSuccessException ex1) 
                {
                    if (ex1.getHResult() != 0)
                        exception = (Exception) ex1; 
                }
            } 
            catch (Exception ex2) 
            { 
                throw COMMarshaller.getCOMException(ex2);
            }
            finally 
            {
                if (exception != (Exception) null)
                    throw COMMarshaller.getCOMException(exception);
            }        
        }
            
        /// <summary>
        /// Forwards dw for lHandle as the signed int the callee takes.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [JavaFlags(32777)]
        public static void WriteDWORD(IWbemObjectAccess _java_obj, int lHandle, uint dw)
        {    
            Exception exception = (Exception) null;
            try  
            {
                // In an unchecked context this keeps the bits, so 4294967295 becomes -1 and
                // 2147483648 becomes int.MinValue. Under checked arithmetic, values above
                // int.MaxValue throw OverflowException, which the outer catch wraps.
                int dw_JAVA = (int) dw;
                try  
                {
                    _java_obj.WriteDWORD(lHandle, dw_JAVA); 
                }
                catch (ComSuccessException ex1) 
                {
                    if (ex1.getHResult() != 0)
                        exception = (Exception) ex1; 
                }
            } 
            catch (Exception ex2) 
            { 
                throw COMMarshaller.getCOMException(ex2);
            }
            finally 
            {
                if (exception != (Exception) null)
                    throw COMMarshaller.getCOMException(exception);
            }        
        }
            
        /// <summary>
        /// Copies Max(lNumBytes, 1) bytes starting at aData into a local sbyte array and passes
        /// that array with lNumBytes unchanged. With lNumBytes = 0, one byte is still read from
        /// aData, so aData must refer to readable storage even for an empty write. With lNumBytes =
        /// 8, exactly eight bytes are read.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [JavaFlags(32777)]
        public static void WritePropertyValue(IWbemObjectAccess _java_obj, int lHandle, int lNumBytes, ref byte aData)
        {    
            Exception exception = (Exception) null;
            try  
            {
                sbyte[] aData_tempArray = new sbyte[System.Math.Max(lNumBytes, 1)];
                // MemoryMarshal.Cast reinterprets bytes as sbytes without changing bits, so 200
                // becomes -56. The copy happens inside the outer try, so a failure here is wrapped
                // by getCOMException.
                MemoryMarshal.Cast<byte, sbyte>(MemoryMarshal.CreateReadOnlySpan(ref aData, aData_tempArray.Length)).CopyTo(aData_tempArray);
                try  
                {
                    _java_obj.WritePropertyValue(lHandle, lNumBytes, aData_tempArray); 
                }
                catch (ComSuccessException ex1) 
                {
                    if (ex1.getHResult() != 0)
                        exception = (Exception) ex1; 
                }
            } 
            catch (Exception ex2) 
            { 
                throw COMMarshaller.getCOMException(ex2);
            }
            finally 
            {
                if (exception != (Exception) null)
                    throw COMMarshaller.getCOMException(exception);
            }        
        }

        /// <summary>
        /// Forwards pw for lHandle as a signed long.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [JavaFlags(32777)]
        public static void WriteQWORD(IWbemObjectAccess _java_obj, int lHandle, ulong pw)
        {    
            Exception exception = (Exception) null;
            try  
            {
                // In an unchecked context this keeps the bits, so values up to long.MaxValue pass
                // unchanged and 9223372036854775808 becomes long.MinValue. Under checked
                // arithmetic, larger values throw OverflowException, which the outer catch wraps.
                long pw_JAVA = (long) pw;
                try  
                {
                    _java_obj.WriteQWORD(lHandle, pw_JAVA); 
                }
                catch (ComSuccessException ex1) 
                {
                    if (ex1.getHResult() != 0)
                        exception = (Exception) ex1; 
                }
            } 
            catch (Exception ex2) 
            { 
                throw COMMarshaller.getCOMException(ex2);
            }
            finally 
            {
                if (exception != (Exception) null)
                    throw COMMarshaller.getCOMException(exception);
            }        
        }
        #endregion Interface Methods
    }
}
