/*
 * Carries calls from the COM side into a Java implementation of IWbemStatusCodeText, the reverse
 * direction of __IWbemStatusCodeText_Helper. Each static method casts the unsigned locale id to
 * signed and hands the Java object a one-element array as the out slot. It then copies element
 * zero back to the ref parameter as a system string and converts exceptions to COM exceptions.
 */
namespace com.peltevik.api.wbem.JCW
{
	using System;
	using System.Runtime.InteropServices;
	using System.ComponentModel;
	[ComVisible(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class __IWbemStatusCodeText_NCW_Helper{
		[ com.ms.vjsharp.cor.JavaFlags(32769)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public __IWbemStatusCodeText_NCW_Helper()
		{
		}
    
		[ com.ms.vjsharp.cor.JavaFlags(32777)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void GetErrorCodeText(com.peltevik.api.wbem.IWbemStatusCodeText _java_obj, System.Int32 hRes, System.UInt32 LocaleId, System.Int32 lFlags, ref System.String MessageText) 
		{
			System.Exception ComSuccessExceptionToThrow = null;
			try
			{
				// In the default unchecked context, a LocaleId of 4294967295 arrives as -1.
				System.Int32 __tmp34_T2 = ((System.Int32) LocaleId);
				System.String[] __tmpStrArr0_MessageText;
				int __tmpArraySize3 = 1;
				if(__tmpArraySize3 >= 0){}else throw new java.lang.NegativeArraySizeException();
				__tmpStrArr0_MessageText = new System.String[__tmpArraySize3];
				__tmpStrArr0_MessageText[0] = null;
				try
				{
				{
				_java_obj.GetErrorCodeText(hRes, __tmp34_T2, lFlags, __tmpStrArr0_MessageText);
				
				}
				}
				catch (com.ms.com.ComSuccessException e)
				{
					// A Java implementation reports a success code other than zero by throwing
					// ComSuccessException. Zero is swallowed; any other code is held so that the
					// text is still copied out first.
					if(e.getHResult() != 0)
						ComSuccessExceptionToThrow = e;
				}

				MessageText = (System.String) com.ms.vjsharp.com.COMMarshaller.toSystemString(__tmpStrArr0_MessageText[0]);
				return;
			}
			catch (System.Exception __exception)
			{
				throw com.ms.vjsharp.com.COMMarshaller.getCOMException(__exception);
			}
			finally
			{
				// Throwing here replaces the return, so the caller gets the message text and the
				// success code as a COM exception. It also replaces any exception the catch above
				// threw.
				if(ComSuccessExceptionToThrow != null)
					throw com.ms.vjsharp.com.COMMarshaller.getCOMException(ComSuccessExceptionToThrow);
			}
		}
		
		[ com.ms.vjsharp.cor.JavaFlags(32777)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void GetFacilityCodeText(com.peltevik.api.wbem.IWbemStatusCodeText _java_obj, System.Int32 hRes, System.UInt32 LocaleId, System.Int32 lFlags, ref System.String MessageText) 
		{
			System.Exception ComSuccessExceptionToThrow = null;
			try
			{
				System.Int32 __tmp35_T3 = ((System.Int32) LocaleId);
				System.String[] __tmpStrArr1_MessageText;
				int __tmpArraySize4 = 1;
				if(__tmpArraySize4 >= 0){}else throw new java.lang.NegativeArraySizeException();
				__tmpStrArr1_MessageText = new System.String[__tmpArraySize4];
				__tmpStrArr1_MessageText[0] = null;
				try
				{
				{
				_java_obj.GetFacilityCodeText(hRes, __tmp35_T3, lFlags, __tmpStrArr1_MessageText);
				
				}
				}
				catch (com.ms.com.ComSuccessException e)
				{
					if(e.getHResult() != 0)
						ComSuccessExceptionToThrow = e;
				}

				MessageText = (System.String) com.ms.vjsharp.com.COMMarshaller.toSystemString(__tmpStrArr1_MessageText[0]);
				return;
			}
			catch (System.Exception __exception)
			{
				throw com.ms.vjsharp.com.COMMarshaller.getCOMException(__exception);
			}
			finally
			{
				if(ComSuccessExceptionToThrow != null)
					throw com.ms.vjsharp.com.COMMarshaller.getCOMException(ComSuccessExceptionToThrow);
			}
		}
	}
}
