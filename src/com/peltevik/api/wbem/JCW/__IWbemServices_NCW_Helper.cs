/*
 * Forwards calls that arrive with wbemtlb COM types to a com.peltevik.api.wbem.IWbemServices
 * object passed in as _java_obj, translating arguments on the way in and results on the way out.
 * Each static method converts strings with COMMarshaller.toJavaString and wraps interface
 * arguments with the matching __*_Helper.getJavaCOMInterfaceWrapper. Out or ref arguments go into
 * one-element arrays. The method then calls the same-named method on _java_obj and unwraps each
 * array slot back with getCOMInterface into its ref parameter. A ComSuccessException carrying S_OK
 * is swallowed, any other success code is held and rethrown from finally, and every other
 * exception is rethrown through COMMarshaller.getCOMException; no state is kept between calls.
 */
#pragma warning disable 108

using System;

namespace com.peltevik.api.wbem.JCW
{

	/// <summary>
	/// Hidden from COM and from editor completion, the class holds only static forwarders, and each
	/// one receives its target object as the first argument rather than reading it from a field.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public class __IWbemServices_NCW_Helper
	{
		/// <summary>
		/// The constructor is empty, and no method reads instance state, so an instance is never
		/// needed in order to call the helpers.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32769)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public __IWbemServices_NCW_Helper()
		{}

		/// <summary>
		/// Forwards a cancellation for the given sink. There is no out value, so the caller sees
		/// either a normal return or a converted COM exception. A null _java_obj raises
		/// NullReferenceException at the call below, and the outer catch converts it like any other
		/// failure.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(32777)]
		public static void CancelAsyncCall(com.peltevik.api.wbem.IWbemServices _java_obj, wbemtlb.IWbemObjectSink pSink)
		{
			// e_ stays null unless the forwarded call ends in a success code other than S_OK. The
			// finally block turns that stored code into a thrown exception only after the rest of
			// the try block has run.
			System.Exception e_ = null;
			try 
			{
				// The double cast through object compiles whatever the helper's declared return
				// type is. A wrong runtime type raises InvalidCastException, which the outer catch
				// converts. A null sink casts to null without error.
				com.peltevik.api.wbem.IWbemObjectSink t1_pSink = (com.peltevik.api.wbem.IWbemObjectSink)((object)com.peltevik.api.wbem.JCW.__IWbemObjectSink_Helper.getJavaCOMInterfaceWrapper(pSink));
				try 
				{
					// The call sits in its own try so that only a success-code exception from this
					// call is intercepted. Failures while converting arguments above go straight
					// to the outer catch.
					_java_obj.CancelAsyncCall(t1_pSink);

				}
				catch (com.ms.com.ComSuccessException success) 
				{
					// S_OK means plain success and is dropped. Any other success code, for example
					// S_FALSE (1), is stored rather than thrown here. In the methods that return
					// values, this lets the slot conversion after the call still run.
					if (success.getHResult() != (int)com.ms.com.HResults.S_OK)
						e_ = success;
				}
			}
			catch (System.Exception e) 
			{
				// Any exception reaching here, from marshalling, wrapping, casting or the
				// forwarded call, is handed to getCOMException, and whatever that call returns is
				// thrown in its place.
				throw com.ms.vjsharp.com.COMMarshaller.getCOMException(e);
			}
			finally 
			{
				// This block runs on every exit. When e_ is set, the method throws even though the
				// call succeeded, so callers see a non-S_OK success code as an exception.
				if (e_ != null)
					throw com.ms.vjsharp.com.COMMarshaller.getCOMException(e_);
			}
		}

		/// <summary>
		/// Gets an enumerator over classes below strSuperclass, using a one-element array as the
		/// out slot. The target fills index 0, and the helper unwraps it into ppEnum. lFlags is
		/// passed through unchanged, and the caller's incoming ppEnum is never read.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32777)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public static void CreateClassEnum(com.peltevik.api.wbem.IWbemServices _java_obj, System.String strSuperclass, int lFlags, wbemtlb.WbemContext pCtx, ref wbemtlb.IEnumWbemClassObject ppEnum)
		{
			System.Exception e_ = null;
			try 
			{
				// The marshalled result is cast back to System.String. If the conversion yields
				// anything else, the cast throws and the outer catch converts the error.
				System.String t1_strSuperclass = (System.String)com.ms.vjsharp.com.COMMarshaller.toJavaString(strSuperclass);
				// pCtx has the class type WbemContext and is first cast to the
				// wbemtlb.IWbemContext interface. An object without that interface raises
				// InvalidCastException, while a null context casts to null and is passed on to the
				// wrapper.
				com.peltevik.api.wbem.IWbemContext t2_pCtx = (com.peltevik.api.wbem.IWbemContext)((object)com.peltevik.api.wbem.JCW.__IWbemContext_Helper.getJavaCOMInterfaceWrapper((wbemtlb.IWbemContext)pCtx));
				// Arrays stand in for out parameters: the target writes its result into element 0,
				// and the helper reads element 0 back after the call.
				com.peltevik.api.wbem.IEnumWbemClassObject[] t3_ppEnum = new com.peltevik.api.wbem.IEnumWbemClassObject [1];
				// The slot starts null because the enumerator is a pure output here. DeleteClass,
				// by contrast, seeds its slot from the caller's ref argument.
				t3_ppEnum [0] = null;

				try 
				{
					_java_obj.CreateClassEnum(t1_strSuperclass, lFlags, t2_pCtx, t3_ppEnum);

				}
				catch (com.ms.com.ComSuccessException success) 
				{
					if (success.getHResult() != (int)com.ms.com.HResults.S_OK)
						e_ = success;
				}
				// This line runs whether the call returned normally or raised a success code, so
				// ppEnum is assigned even when finally goes on to throw. Because ppEnum is ref,
				// the caller's variable keeps this value despite the exception.
				ppEnum = (wbemtlb.IEnumWbemClassObject)((object)com.peltevik.api.wbem.JCW.__IEnumWbemClassObject_Helper.getCOMInterface(t3_ppEnum[0]));
			}
			catch (System.Exception e) 
			{
				throw com.ms.vjsharp.com.COMMarshaller.getCOMException(e);
			}
			finally 
			{
				// Suppose a success code was stored and then unwrapping slot 0 throws. The outer
				// catch starts a throw, but this finally throws again, and that later exception
				// replaces the first. The caller therefore sees the converted success code.
				if (e_ != null)
					throw com.ms.vjsharp.com.COMMarshaller.getCOMException(e_);
			}
		}

		/// <summary>
		/// This asynchronous counterpart of CreateClassEnum returns no enumerator. The only output
		/// channel handed to the target is pResponseHandler, wrapped like the other interfaces.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(32777)]
		public static void CreateClassEnumAsync(com.peltevik.api.wbem.IWbemServices _java_obj, System.String strSuperclass, int lFlags, wbemtlb.WbemContext pCtx, wbemtlb.IWbemObjectSink pResponseHandler)
		{
			System.Exception e_ = null;
			try 
			{
				// The conversion order is string, then context, then handler. An earlier failure
				// means the later wrappers are never created.
				System.String t1_strSuperclass = (System.String)com.ms.vjsharp.com.COMMarshaller.toJavaString(strSuperclass);
				com.peltevik.api.wbem.IWbemContext t2_pCtx = (com.peltevik.api.wbem.IWbemContext)((object)com.peltevik.api.wbem.JCW.__IWbemContext_Helper.getJavaCOMInterfaceWrapper((wbemtlb.IWbemContext)pCtx));
				// The handler goes through the same sink wrapper CancelAsyncCall uses, with the
				// same cast rules: a wrong type throws and null passes through.
				com.peltevik.api.wbem.IWbemObjectSink t3_pResponseHandler = (com.peltevik.api.wbem.IWbemObjectSink)((object)com.peltevik.api.wbem.JCW.__IWbemObjectSink_Helper.getJavaCOMInterfaceWrapper(pResponseHandler));
				try 
				{
					_java_obj.CreateClassEnumAsync(t1_strSuperclass, lFlags, t2_pCtx, t3_pResponseHandler);

				}
				catch (com.ms.com.ComSuccessException success) 
				{
					if (success.getHResult() != (int)com.ms.com.HResults.S_OK)
						e_ = success;
				}
			}
			catch (System.Exception e) 
			{
				throw com.ms.vjsharp.com.COMMarshaller.getCOMException(e);
			}
			finally 
			{
				if (e_ != null)
					throw com.ms.vjsharp.com.COMMarshaller.getCOMException(e_);
			}
		}

		/// <summary>
		/// This has the same shape as CreateClassEnum, but strClass names the class whose instances
		/// are requested. ppEnum is again output-only, and its incoming value is ignored.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32777)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public static void CreateInstanceEnum(com.peltevik.api.wbem.IWbemServices _java_obj, System.String strClass, int lFlags, wbemtlb.WbemContext pCtx, ref wbemtlb.IEnumWbemClassObject ppEnum)
		{
			System.Exception e_ = null;
			try 
			{
				System.String t1_strClass = (System.String)com.ms.vjsharp.com.COMMarshaller.toJavaString(strClass);
				com.peltevik.api.wbem.IWbemContext t2_pCtx = (com.peltevik.api.wbem.IWbemContext)((object)com.peltevik.api.wbem.JCW.__IWbemContext_Helper.getJavaCOMInterfaceWrapper((wbemtlb.IWbemContext)pCtx));
				// This is a fresh single slot for each call, so concurrent calls never share an
				// output array.
				com.peltevik.api.wbem.IEnumWbemClassObject[] t3_ppEnum = new com.peltevik.api.wbem.IEnumWbemClassObject [1];
				t3_ppEnum [0] = null;

				try 
				{
					_java_obj.CreateInstanceEnum(t1_strClass, lFlags, t2_pCtx, t3_ppEnum);

				}
				catch (com.ms.com.ComSuccessException success) 
				{
					if (success.getHResult() != (int)com.ms.com.HResults.S_OK)
						e_ = success;
				}
				// The unwrapped slot is assigned before finally checks e_, matching the other
				// enumerator methods.
				ppEnum = (wbemtlb.IEnumWbemClassObject)((object)com.peltevik.api.wbem.JCW.__IEnumWbemClassObject_Helper.getCOMInterface(t3_ppEnum[0]));
			}
			catch (System.Exception e) 
			{
				throw com.ms.vjsharp.com.COMMarshaller.getCOMException(e);
			}
			finally 
			{
				if (e_ != null)
					throw com.ms.vjsharp.com.COMMarshaller.getCOMException(e_);
			}
		}

		/// <summary>
		/// This is the asynchronous form of CreateInstanceEnum. Nothing is written back to the
		/// caller, so the stored success code or a converted exception is the only result besides
		/// normal return.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(32777)]
		public static void CreateInstanceEnumAsync(com.peltevik.api.wbem.IWbemServices _java_obj, System.String strClass, int lFlags, wbemtlb.WbemContext pCtx, wbemtlb.IWbemObjectSink pResponseHandler)
		{
			System.Exception e_ = null;
			try 
			{
				System.String t1_strClass = (System.String)com.ms.vjsharp.com.COMMarshaller.toJavaString(strClass);
				com.peltevik.api.wbem.IWbemContext t2_pCtx = (com.peltevik.api.wbem.IWbemContext)((object)com.peltevik.api.wbem.JCW.__IWbemContext_Helper.getJavaCOMInterfaceWrapper((wbemtlb.IWbemContext)pCtx));
				com.peltevik.api.wbem.IWbemObjectSink t3_pResponseHandler = (com.peltevik.api.wbem.IWbemObjectSink)((object)com.peltevik.api.wbem.JCW.__IWbemObjectSink_Helper.getJavaCOMInterfaceWrapper(pResponseHandler));
				try 
				{
					_java_obj.CreateInstanceEnumAsync(t1_strClass, lFlags, t2_pCtx, t3_pResponseHandler);

				}
				catch (com.ms.com.ComSuccessException success) 
				{
					if (success.getHResult() != (int)com.ms.com.HResults.S_OK)
						e_ = success;
				}
			}
			catch (System.Exception e) 
			{
				throw com.ms.vjsharp.com.COMMarshaller.getCOMException(e);
			}
			finally 
			{
				if (e_ != null)
					throw com.ms.vjsharp.com.COMMarshaller.getCOMException(e_);
			}
		}

		/// <summary>
		/// Unlike the enumerator methods, the call-result slot is seeded from the caller's
		/// ppCallResult, so the target receives the existing value wrapped and may replace it.
		/// Whatever index 0 holds afterwards is unwrapped back into ppCallResult.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32777)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public static void DeleteClass(com.peltevik.api.wbem.IWbemServices _java_obj, System.String strClass, int lFlags, wbemtlb.WbemContext pCtx, ref wbemtlb.IWbemCallResult ppCallResult)
		{
			System.Exception e_ = null;
			try 
			{
				System.String t1_strClass = (System.String)com.ms.vjsharp.com.COMMarshaller.toJavaString(strClass);
				com.peltevik.api.wbem.IWbemContext t2_pCtx = (com.peltevik.api.wbem.IWbemContext)((object)com.peltevik.api.wbem.JCW.__IWbemContext_Helper.getJavaCOMInterfaceWrapper((wbemtlb.IWbemContext)pCtx));
				com.peltevik.api.wbem.IWbemCallResult[] t3_ppCallResult = new com.peltevik.api.wbem.IWbemCallResult [1];
				// The incoming ref value is wrapped through the call-result helper. If the target
				// leaves index 0 untouched, the same wrapper is unwrapped again on return.
				t3_ppCallResult [0] = ((com.peltevik.api.wbem.IWbemCallResult)((object)com.peltevik.api.wbem.JCW.__IWbemCallResult_Helper.getJavaCOMInterfaceWrapper(ppCallResult)));

				try 
				{
					_java_obj.DeleteClass(t1_strClass, lFlags, t2_pCtx, t3_ppCallResult);

				}
				catch (com.ms.com.ComSuccessException success) 
				{
					if (success.getHResult() != (int)com.ms.com.HResults.S_OK)
						e_ = success;
				}
				// The write-back happens only if the forwarded call returned or raised a success
				// code. Any other failure skips it and leaves the caller's ppCallResult as it was.
				ppCallResult = (wbemtlb.IWbemCallResult)((object)com.peltevik.api.wbem.JCW.__IWbemCallResult_Helper.getCOMInterface(t3_ppCallResult[0]));
			}
			catch (System.Exception e) 
			{
				throw com.ms.vjsharp.com.COMMarshaller.getCOMException(e);
			}
			finally 
			{
				if (e_ != null)
					throw com.ms.vjsharp.com.COMMarshaller.getCOMException(e_);
			}
		}

		/// <summary>
		/// This is the asynchronous form of DeleteClass. It has no call-result slot, and the
		/// handler is the only interface passed out besides the context.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(32777)]
		public static void DeleteClassAsync(com.peltevik.api.wbem.IWbemServices _java_obj, System.String strClass, int lFlags, wbemtlb.WbemContext pCtx, wbemtlb.IWbemObjectSink pResponseHandler)
		{
			System.Exception e_ = null;
			try 
			{
				System.String t1_strClass = (System.String)com.ms.vjsharp.com.COMMarshaller.toJavaString(strClass);
				com.peltevik.api.wbem.IWbemContext t2_pCtx = (com.peltevik.api.wbem.IWbemContext)((object)com.peltevik.api.wbem.JCW.__IWbemContext_Helper.getJavaCOMInterfaceWrapper((wbemtlb.IWbemContext)pCtx));
				com.peltevik.api.wbem.IWbemObjectSink t3_pResponseHandler = (com.peltevik.api.wbem.IWbemObjectSink)((object)com.peltevik.api.wbem.JCW.__IWbemObjectSink_Helper.getJavaCOMInterfaceWrapper(pResponseHandler));
				try 
				{
					_java_obj.DeleteClassAsync(t1_strClass, lFlags, t2_pCtx, t3_pResponseHandler);

				}
				catch (com.ms.com.ComSuccessException success) 
				{
					if (success.getHResult() != (int)com.ms.com.HResults.S_OK)
						e_ = success;
				}
			}
			catch (System.Exception e) 
			{
				throw com.ms.vjsharp.com.COMMarshaller.getCOMException(e);
			}
			finally 
			{
				if (e_ != null)
					throw com.ms.vjsharp.com.COMMarshaller.getCOMException(e_);
			}
		}

		/// <summary>
		/// This mirrors DeleteClass, except that the first string is an object path rather than a
		/// class name. The call-result slot is seeded from the caller's value and written back
		/// afterwards in the same way.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32777)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public static void DeleteInstance(com.peltevik.api.wbem.IWbemServices _java_obj, System.String strObjectPath, int lFlags, wbemtlb.WbemContext pCtx, ref wbemtlb.IWbemCallResult ppCallResult)
		{
			System.Exception e_ = null;
			try 
			{
				System.String t1_strObjectPath = (System.String)com.ms.vjsharp.com.COMMarshaller.toJavaString(strObjectPath);
				com.peltevik.api.wbem.IWbemContext t2_pCtx = (com.peltevik.api.wbem.IWbemContext)((object)com.peltevik.api.wbem.JCW.__IWbemContext_Helper.getJavaCOMInterfaceWrapper((wbemtlb.IWbemContext)pCtx));
				com.peltevik.api.wbem.IWbemCallResult[] t3_ppCallResult = new com.peltevik.api.wbem.IWbemCallResult [1];
				// Seeding makes ppCallResult an in-and-out value: an incoming value reaches the
				// target wrapped, and a null one is handed to the wrapper as is.
				t3_ppCallResult [0] = ((com.peltevik.api.wbem.IWbemCallResult)((object)com.peltevik.api.wbem.JCW.__IWbemCallResult_Helper.getJavaCOMInterfaceWrapper(ppCallResult)));

				try 
				{
					_java_obj.DeleteInstance(t1_strObjectPath, lFlags, t2_pCtx, t3_ppCallResult);

				}
				catch (com.ms.com.ComSuccessException success) 
				{
					if (success.getHResult() != (int)com.ms.com.HResults.S_OK)
						e_ = success;
				}
				// The caller's variable is updated even when a stored non-S_OK success code is
				// about to be thrown from finally.
				ppCallResult = (wbemtlb.IWbemCallResult)((object)com.peltevik.api.wbem.JCW.__IWbemCallResult_Helper.getCOMInterface(t3_ppCallResult[0]));
			}
			catch (System.Exception e) 
			{
				throw com.ms.vjsharp.com.COMMarshaller.getCOMException(e);
			}
			finally 
			{
				if (e_ != null)
					throw com.ms.vjsharp.com.COMMarshaller.getCOMException(e_);
			}
		}

		/// <summary>
		/// This is the asynchronous form of DeleteInstance. The path string and the handler are
		/// converted in that order before the call.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(32777)]
		public static void DeleteInstanceAsync(com.peltevik.api.wbem.IWbemServices _java_obj, System.String strObjectPath, int lFlags, wbemtlb.WbemContext pCtx, wbemtlb.IWbemObjectSink pResponseHandler)
		{
			System.Exception e_ = null;
			try 
			{
				System.String t1_strObjectPath = (System.String)com.ms.vjsharp.com.COMMarshaller.toJavaString(strObjectPath);
				com.peltevik.api.wbem.IWbemContext t2_pCtx = (com.peltevik.api.wbem.IWbemContext)((object)com.peltevik.api.wbem.JCW.__IWbemContext_Helper.getJavaCOMInterfaceWrapper((wbemtlb.IWbemContext)pCtx));
				com.peltevik.api.wbem.IWbemObjectSink t3_pResponseHandler = (com.peltevik.api.wbem.IWbemObjectSink)((object)com.peltevik.api.wbem.JCW.__IWbemObjectSink_Helper.getJavaCOMInterfaceWrapper(pResponseHandler));
				try 
				{
					_java_obj.DeleteInstanceAsync(t1_strObjectPath, lFlags, t2_pCtx, t3_pResponseHandler);

				}
				catch (com.ms.com.ComSuccessException success) 
				{
					if (success.getHResult() != (int)com.ms.com.HResults.S_OK)
						e_ = success;
				}
			}
			catch (System.Exception e) 
			{
				throw com.ms.vjsharp.com.COMMarshaller.getCOMException(e);
			}
			finally 
			{
				if (e_ != null)
					throw com.ms.vjsharp.com.COMMarshaller.getCOMException(e_);
			}
		}

		/// <summary>
		/// Invokes a method by name on an object path, taking an in-parameter object and returning
		/// two ref results. Both output slots are seeded from the caller's incoming values. After
		/// the call, ppOutParams is written before ppCallResult, so if unwrapping the first throws,
		/// ppCallResult keeps its incoming value.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32777)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public static void ExecMethod(com.peltevik.api.wbem.IWbemServices _java_obj, System.String strObjectPath, System.String strMethodName, int lFlags, wbemtlb.WbemContext pCtx, wbemtlb.WbemClassObject pInParams, ref wbemtlb.WbemClassObject ppOutParams, ref wbemtlb.IWbemCallResult ppCallResult)
		{
			System.Exception e_ = null;
			try 
			{
				// The two strings are marshalled separately, path first and then method name, so a
				// failure on the path stops the method name from being converted at all.
				System.String t1_strObjectPath = (System.String)com.ms.vjsharp.com.COMMarshaller.toJavaString(strObjectPath);
				System.String t2_strMethodName = (System.String)com.ms.vjsharp.com.COMMarshaller.toJavaString(strMethodName);
				com.peltevik.api.wbem.IWbemContext t3_pCtx = (com.peltevik.api.wbem.IWbemContext)((object)com.peltevik.api.wbem.JCW.__IWbemContext_Helper.getJavaCOMInterfaceWrapper((wbemtlb.IWbemContext)pCtx));
				// pInParams, typed as the WbemClassObject class, is cast to the IWbemClassObject
				// interface before wrapping. A mismatched object throws InvalidCastException.
				com.peltevik.api.wbem.IWbemClassObject t4_pInParams = (com.peltevik.api.wbem.IWbemClassObject)((object)com.peltevik.api.wbem.JCW.__IWbemClassObject_Helper.getJavaCOMInterfaceWrapper((wbemtlb.IWbemClassObject)pInParams));
				com.peltevik.api.wbem.IWbemClassObject[] t5_ppOutParams = new com.peltevik.api.wbem.IWbemClassObject [1];
				// ppOutParams is cast and wrapped just like pInParams. The target can therefore
				// see the caller's existing out-parameter object in index 0 before replacing it.
				t5_ppOutParams [0] = ((com.peltevik.api.wbem.IWbemClassObject)((object)com.peltevik.api.wbem.JCW.__IWbemClassObject_Helper.getJavaCOMInterfaceWrapper((wbemtlb.IWbemClassObject)ppOutParams)));
				com.peltevik.api.wbem.IWbemCallResult[] t6_ppCallResult = new com.peltevik.api.wbem.IWbemCallResult [1];
				t6_ppCallResult [0] = ((com.peltevik.api.wbem.IWbemCallResult)((object)com.peltevik.api.wbem.JCW.__IWbemCallResult_Helper.getJavaCOMInterfaceWrapper(ppCallResult)));

				try 
				{
					_java_obj.ExecMethod(t1_strObjectPath, t2_strMethodName, lFlags, t3_pCtx, t4_pInParams, t5_ppOutParams, t6_ppCallResult);

				}
				catch (com.ms.com.ComSuccessException success) 
				{
					if (success.getHResult() != (int)com.ms.com.HResults.S_OK)
						e_ = success;
				}
				// The result is unwrapped through the class-object helper and cast back to
				// WbemClassObject. If the returned object is not of that class type, the cast
				// throws and the outer catch converts it.
				ppOutParams = (wbemtlb.WbemClassObject)((object)com.peltevik.api.wbem.JCW.__IWbemClassObject_Helper.getCOMInterface(t5_ppOutParams[0]));
				ppCallResult = (wbemtlb.IWbemCallResult)((object)com.peltevik.api.wbem.JCW.__IWbemCallResult_Helper.getCOMInterface(t6_ppCallResult[0]));
			}
			catch (System.Exception e) 
			{
				throw com.ms.vjsharp.com.COMMarshaller.getCOMException(e);
			}
			finally 
			{
				if (e_ != null)
					throw com.ms.vjsharp.com.COMMarshaller.getCOMException(e_);
			}
		}

		/// <summary>
		/// This is the asynchronous form of ExecMethod. No out-parameter or call-result slots are
		/// built, and results are left to the wrapped handler passed as the last argument.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(32777)]
		public static void ExecMethodAsync(com.peltevik.api.wbem.IWbemServices _java_obj, System.String strObjectPath, System.String strMethodName, int lFlags, wbemtlb.WbemContext pCtx, wbemtlb.WbemClassObject pInParams, wbemtlb.IWbemObjectSink pResponseHandler)
		{
			System.Exception e_ = null;
			try 
			{
				System.String t1_strObjectPath = (System.String)com.ms.vjsharp.com.COMMarshaller.toJavaString(strObjectPath);
				System.String t2_strMethodName = (System.String)com.ms.vjsharp.com.COMMarshaller.toJavaString(strMethodName);
				com.peltevik.api.wbem.IWbemContext t3_pCtx = (com.peltevik.api.wbem.IWbemContext)((object)com.peltevik.api.wbem.JCW.__IWbemContext_Helper.getJavaCOMInterfaceWrapper((wbemtlb.IWbemContext)pCtx));
				com.peltevik.api.wbem.IWbemClassObject t4_pInParams = (com.peltevik.api.wbem.IWbemClassObject)((object)com.peltevik.api.wbem.JCW.__IWbemClassObject_Helper.getJavaCOMInterfaceWrapper((wbemtlb.IWbemClassObject)pInParams));
				com.peltevik.api.wbem.IWbemObjectSink t5_pResponseHandler = (com.peltevik.api.wbem.IWbemObjectSink)((object)com.peltevik.api.wbem.JCW.__IWbemObjectSink_Helper.getJavaCOMInterfaceWrapper(pResponseHandler));
				try 
				{
					_java_obj.ExecMethodAsync(t1_strObjectPath, t2_strMethodName, lFlags, t3_pCtx, t4_pInParams, t5_pResponseHandler);

				}
				catch (com.ms.com.ComSuccessException success) 
				{
					if (success.getHResult() != (int)com.ms.com.HResults.S_OK)
						e_ = success;
				}
			}
			catch (System.Exception e) 
			{
				throw com.ms.vjsharp.com.COMMarshaller.getCOMException(e);
			}
			finally 
			{
				if (e_ != null)
					throw com.ms.vjsharp.com.COMMarshaller.getCOMException(e_);
			}
		}

		/// <summary>
		/// Converts the query language and the query text separately and hands back an enumerator
		/// through an output-only slot. In shape it matches ExecQuery, differing only in the target
		/// method called.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(32777)]
		public static void ExecNotificationQuery(com.peltevik.api.wbem.IWbemServices _java_obj, System.String strQueryLanguage, System.String strQuery, int lFlags, wbemtlb.WbemContext pCtx, ref wbemtlb.IEnumWbemClassObject ppEnum)
		{
			System.Exception e_ = null;
			try 
			{
				System.String t1_strQueryLanguage = (System.String)com.ms.vjsharp.com.COMMarshaller.toJavaString(strQueryLanguage);
				System.String t2_strQuery = (System.String)com.ms.vjsharp.com.COMMarshaller.toJavaString(strQuery);
				com.peltevik.api.wbem.IWbemContext t3_pCtx = (com.peltevik.api.wbem.IWbemContext)((object)com.peltevik.api.wbem.JCW.__IWbemContext_Helper.getJavaCOMInterfaceWrapper((wbemtlb.IWbemContext)pCtx));
				// The slot is null before the call, so ppEnum reflects only what the target wrote.
				// If the target wrote nothing, ppEnum receives getCOMInterface of null.
				com.peltevik.api.wbem.IEnumWbemClassObject[] t4_ppEnum = new com.peltevik.api.wbem.IEnumWbemClassObject [1];
				t4_ppEnum [0] = null;

				try 
				{
					_java_obj.ExecNotificationQuery(t1_strQueryLanguage, t2_strQuery, lFlags, t3_pCtx, t4_ppEnum);

				}
				catch (com.ms.com.ComSuccessException success) 
				{
					if (success.getHResult() != (int)com.ms.com.HResults.S_OK)
						e_ = success;
				}
				ppEnum = (wbemtlb.IEnumWbemClassObject)((object)com.peltevik.api.wbem.JCW.__IEnumWbemClassObject_Helper.getCOMInterface(t4_ppEnum[0]));
			}
			catch (System.Exception e) 
			{
				throw com.ms.vjsharp.com.COMMarshaller.getCOMException(e);
			}
			finally 
			{
				if (e_ != null)
					throw com.ms.vjsharp.com.COMMarshaller.getCOMException(e_);
			}
		}

		/// <summary>
		/// This is the asynchronous form of ExecNotificationQuery. Both strings are converted
		/// before the context and handler are wrapped.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(32777)]
		public static void ExecNotificationQueryAsync(com.peltevik.api.wbem.IWbemServices _java_obj, System.String strQueryLanguage, System.String strQuery, int lFlags, wbemtlb.WbemContext pCtx, wbemtlb.IWbemObjectSink pResponseHandler)
		{
			System.Exception e_ = null;
			try 
			{
				System.String t1_strQueryLanguage = (System.String)com.ms.vjsharp.com.COMMarshaller.toJavaString(strQueryLanguage);
				System.String t2_strQuery = (System.String)com.ms.vjsharp.com.COMMarshaller.toJavaString(strQuery);
				com.peltevik.api.wbem.IWbemContext t3_pCtx = (com.peltevik.api.wbem.IWbemContext)((object)com.peltevik.api.wbem.JCW.__IWbemContext_Helper.getJavaCOMInterfaceWrapper((wbemtlb.IWbemContext)pCtx));
				com.peltevik.api.wbem.IWbemObjectSink t4_pResponseHandler = (com.peltevik.api.wbem.IWbemObjectSink)((object)com.peltevik.api.wbem.JCW.__IWbemObjectSink_Helper.getJavaCOMInterfaceWrapper(pResponseHandler));
				try 
				{
					_java_obj.ExecNotificationQueryAsync(t1_strQueryLanguage, t2_strQuery, lFlags, t3_pCtx, t4_pResponseHandler);

				}
				catch (com.ms.com.ComSuccessException success) 
				{
					if (success.getHResult() != (int)com.ms.com.HResults.S_OK)
						e_ = success;
				}
			}
			catch (System.Exception e) 
			{
				throw com.ms.vjsharp.com.COMMarshaller.getCOMException(e);
			}
			finally 
			{
				if (e_ != null)
					throw com.ms.vjsharp.com.COMMarshaller.getCOMException(e_);
			}
		}

		/// <summary>
		/// Runs a query given as a language string and query text. The enumerator comes back
		/// through index 0 of the one-element array and is written to ppEnum even when a success
		/// code is then thrown.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32777)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public static void ExecQuery(com.peltevik.api.wbem.IWbemServices _java_obj, System.String strQueryLanguage, System.String strQuery, int lFlags, wbemtlb.WbemContext pCtx, ref wbemtlb.IEnumWbemClassObject ppEnum)
		{
			System.Exception e_ = null;
			try 
			{
				System.String t1_strQueryLanguage = (System.String)com.ms.vjsharp.com.COMMarshaller.toJavaString(strQueryLanguage);
				System.String t2_strQuery = (System.String)com.ms.vjsharp.com.COMMarshaller.toJavaString(strQuery);
				com.peltevik.api.wbem.IWbemContext t3_pCtx = (com.peltevik.api.wbem.IWbemContext)((object)com.peltevik.api.wbem.JCW.__IWbemContext_Helper.getJavaCOMInterfaceWrapper((wbemtlb.IWbemContext)pCtx));
				com.peltevik.api.wbem.IEnumWbemClassObject[] t4_ppEnum = new com.peltevik.api.wbem.IEnumWbemClassObject [1];
				t4_ppEnum [0] = null;

				try 
				{
					_java_obj.ExecQuery(t1_strQueryLanguage, t2_strQuery, lFlags, t3_pCtx, t4_ppEnum);

				}
				catch (com.ms.com.ComSuccessException success) 
				{
					if (success.getHResult() != (int)com.ms.com.HResults.S_OK)
						e_ = success;
				}
				ppEnum = (wbemtlb.IEnumWbemClassObject)((object)com.peltevik.api.wbem.JCW.__IEnumWbemClassObject_Helper.getCOMInterface(t4_ppEnum[0]));
			}
			catch (System.Exception e) 
			{
				throw com.ms.vjsharp.com.COMMarshaller.getCOMException(e);
			}
			finally 
			{
				if (e_ != null)
					throw com.ms.vjsharp.com.COMMarshaller.getCOMException(e_);
			}
		}

		/// <summary>
		/// This is the asynchronous form of ExecQuery, with the same conversion order as
		/// ExecNotificationQueryAsync and nothing written back to the caller.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32777)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public static void ExecQueryAsync(com.peltevik.api.wbem.IWbemServices _java_obj, System.String strQueryLanguage, System.String strQuery, int lFlags, wbemtlb.WbemContext pCtx, wbemtlb.IWbemObjectSink pResponseHandler)
		{
			System.Exception e_ = null;
			try 
			{
				System.String t1_strQueryLanguage = (System.String)com.ms.vjsharp.com.COMMarshaller.toJavaString(strQueryLanguage);
				System.String t2_strQuery = (System.String)com.ms.vjsharp.com.COMMarshaller.toJavaString(strQuery);
				com.peltevik.api.wbem.IWbemContext t3_pCtx = (com.peltevik.api.wbem.IWbemContext)((object)com.peltevik.api.wbem.JCW.__IWbemContext_Helper.getJavaCOMInterfaceWrapper((wbemtlb.IWbemContext)pCtx));
				com.peltevik.api.wbem.IWbemObjectSink t4_pResponseHandler = (com.peltevik.api.wbem.IWbemObjectSink)((object)com.peltevik.api.wbem.JCW.__IWbemObjectSink_Helper.getJavaCOMInterfaceWrapper(pResponseHandler));
				try 
				{
					_java_obj.ExecQueryAsync(t1_strQueryLanguage, t2_strQuery, lFlags, t3_pCtx, t4_pResponseHandler);

				}
				catch (com.ms.com.ComSuccessException success) 
				{
					if (success.getHResult() != (int)com.ms.com.HResults.S_OK)
						e_ = success;
				}
			}
			catch (System.Exception e) 
			{
				throw com.ms.vjsharp.com.COMMarshaller.getCOMException(e);
			}
			finally 
			{
				if (e_ != null)
					throw com.ms.vjsharp.com.COMMarshaller.getCOMException(e_);
			}
		}

		/// <summary>
		/// Fetches one object by path and returns two ref results, both seeded from the caller.
		/// ppObject is unwrapped before ppCallResult, so a failure on the first leaves the second
		/// as the caller passed it.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(32777)]
		public static void GetObject(com.peltevik.api.wbem.IWbemServices _java_obj, System.String strObjectPath, int lFlags, wbemtlb.WbemContext pCtx, ref wbemtlb.WbemClassObject ppObject, ref wbemtlb.IWbemCallResult ppCallResult)
		{
			System.Exception e_ = null;
			try 
			{
				System.String t1_strObjectPath = (System.String)com.ms.vjsharp.com.COMMarshaller.toJavaString(strObjectPath);
				com.peltevik.api.wbem.IWbemContext t2_pCtx = (com.peltevik.api.wbem.IWbemContext)((object)com.peltevik.api.wbem.JCW.__IWbemContext_Helper.getJavaCOMInterfaceWrapper((wbemtlb.IWbemContext)pCtx));
				com.peltevik.api.wbem.IWbemClassObject[] t3_ppObject = new com.peltevik.api.wbem.IWbemClassObject [1];
				// The caller's ppObject is cast to the IWbemClassObject interface and wrapped. A
				// null value reaches the wrapper as null.
				t3_ppObject [0] = ((com.peltevik.api.wbem.IWbemClassObject)((object)com.peltevik.api.wbem.JCW.__IWbemClassObject_Helper.getJavaCOMInterfaceWrapper((wbemtlb.IWbemClassObject)ppObject)));
				com.peltevik.api.wbem.IWbemCallResult[] t4_ppCallResult = new com.peltevik.api.wbem.IWbemCallResult [1];
				t4_ppCallResult [0] = ((com.peltevik.api.wbem.IWbemCallResult)((object)com.peltevik.api.wbem.JCW.__IWbemCallResult_Helper.getJavaCOMInterfaceWrapper(ppCallResult)));

				try 
				{
					_java_obj.GetObject(t1_strObjectPath, lFlags, t2_pCtx, t3_ppObject, t4_ppCallResult);

				}
				catch (com.ms.com.ComSuccessException success) 
				{
					if (success.getHResult() != (int)com.ms.com.HResults.S_OK)
						e_ = success;
				}
				// The class-object helper converts back, and the cast restores the WbemClassObject
				// class type the caller's ref variable needs.
				ppObject = (wbemtlb.WbemClassObject)((object)com.peltevik.api.wbem.JCW.__IWbemClassObject_Helper.getCOMInterface(t3_ppObject[0]));
				ppCallResult = (wbemtlb.IWbemCallResult)((object)com.peltevik.api.wbem.JCW.__IWbemCallResult_Helper.getCOMInterface(t4_ppCallResult[0]));
			}
			catch (System.Exception e) 
			{
				throw com.ms.vjsharp.com.COMMarshaller.getCOMException(e);
			}
			finally 
			{
				if (e_ != null)
					throw com.ms.vjsharp.com.COMMarshaller.getCOMException(e_);
			}
		}

		/// <summary>
		/// This is the asynchronous form of GetObject. Only the path, flags, context and handler
		/// are forwarded.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32777)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public static void GetObjectAsync(com.peltevik.api.wbem.IWbemServices _java_obj, System.String strObjectPath, int lFlags, wbemtlb.WbemContext pCtx, wbemtlb.IWbemObjectSink pResponseHandler)
		{
			System.Exception e_ = null;
			try 
			{
				System.String t1_strObjectPath = (System.String)com.ms.vjsharp.com.COMMarshaller.toJavaString(strObjectPath);
				com.peltevik.api.wbem.IWbemContext t2_pCtx = (com.peltevik.api.wbem.IWbemContext)((object)com.peltevik.api.wbem.JCW.__IWbemContext_Helper.getJavaCOMInterfaceWrapper((wbemtlb.IWbemContext)pCtx));
				com.peltevik.api.wbem.IWbemObjectSink t3_pResponseHandler = (com.peltevik.api.wbem.IWbemObjectSink)((object)com.peltevik.api.wbem.JCW.__IWbemObjectSink_Helper.getJavaCOMInterfaceWrapper(pResponseHandler));
				try 
				{
					_java_obj.GetObjectAsync(t1_strObjectPath, lFlags, t2_pCtx, t3_pResponseHandler);

				}
				catch (com.ms.com.ComSuccessException success) 
				{
					if (success.getHResult() != (int)com.ms.com.HResults.S_OK)
						e_ = success;
				}
			}
			catch (System.Exception e) 
			{
				throw com.ms.vjsharp.com.COMMarshaller.getCOMException(e);
			}
			finally 
			{
				if (e_ != null)
					throw com.ms.vjsharp.com.COMMarshaller.getCOMException(e_);
			}
		}

		/// <summary>
		/// Opens a namespace by name and returns both a working services object and a call result
		/// through seeded slots. The working namespace slot uses the same interface type as
		/// _java_obj. ppWorkingNamespace is written before ppResult.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32777)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public static void OpenNamespace(com.peltevik.api.wbem.IWbemServices _java_obj, System.String strNamespace, int lFlags, wbemtlb.WbemContext pCtx, ref wbemtlb.IWbemServices ppWorkingNamespace, ref wbemtlb.IWbemCallResult ppResult)
		{
			System.Exception e_ = null;
			try 
			{
				System.String t1_strNamespace = (System.String)com.ms.vjsharp.com.COMMarshaller.toJavaString(strNamespace);
				com.peltevik.api.wbem.IWbemContext t2_pCtx = (com.peltevik.api.wbem.IWbemContext)((object)com.peltevik.api.wbem.JCW.__IWbemContext_Helper.getJavaCOMInterfaceWrapper((wbemtlb.IWbemContext)pCtx));
				com.peltevik.api.wbem.IWbemServices[] t3_ppWorkingNamespace = new com.peltevik.api.wbem.IWbemServices [1];
				// The caller's ppWorkingNamespace is wrapped through __IWbemServices_Helper, the
				// counterpart for the interface this class forwards to.
				t3_ppWorkingNamespace [0] = ((com.peltevik.api.wbem.IWbemServices)((object)com.peltevik.api.wbem.JCW.__IWbemServices_Helper.getJavaCOMInterfaceWrapper(ppWorkingNamespace)));
				com.peltevik.api.wbem.IWbemCallResult[] t4_ppResult = new com.peltevik.api.wbem.IWbemCallResult [1];
				t4_ppResult [0] = ((com.peltevik.api.wbem.IWbemCallResult)((object)com.peltevik.api.wbem.JCW.__IWbemCallResult_Helper.getJavaCOMInterfaceWrapper(ppResult)));

				try 
				{
					_java_obj.OpenNamespace(t1_strNamespace, lFlags, t2_pCtx, t3_ppWorkingNamespace, t4_ppResult);

				}
				catch (com.ms.com.ComSuccessException success) 
				{
					if (success.getHResult() != (int)com.ms.com.HResults.S_OK)
						e_ = success;
				}
				// The result is converted back with __IWbemServices_Helper.getCOMInterface, which
				// yields the wbemtlb.IWbemServices type that callers of these helpers hold.
				ppWorkingNamespace = (wbemtlb.IWbemServices)((object)com.peltevik.api.wbem.JCW.__IWbemServices_Helper.getCOMInterface(t3_ppWorkingNamespace[0]));
				ppResult = (wbemtlb.IWbemCallResult)((object)com.peltevik.api.wbem.JCW.__IWbemCallResult_Helper.getCOMInterface(t4_ppResult[0]));
			}
			catch (System.Exception e) 
			{
				throw com.ms.vjsharp.com.COMMarshaller.getCOMException(e);
			}
			finally 
			{
				if (e_ != null)
					throw com.ms.vjsharp.com.COMMarshaller.getCOMException(e_);
			}
		}

		/// <summary>
		/// Stores a class definition given as pObject. The only output is the call-result slot,
		/// which is seeded from ppCallResult and written back after the call.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(32777)]
		public static void PutClass(com.peltevik.api.wbem.IWbemServices _java_obj, wbemtlb.WbemClassObject pObject, int lFlags, wbemtlb.WbemContext pCtx, ref wbemtlb.IWbemCallResult ppCallResult)
		{
			System.Exception e_ = null;
			try 
			{
				// The class object is cast to its interface and wrapped before the context, so a
				// bad pObject fails before pCtx is examined.
				com.peltevik.api.wbem.IWbemClassObject t1_pObject = (com.peltevik.api.wbem.IWbemClassObject)((object)com.peltevik.api.wbem.JCW.__IWbemClassObject_Helper.getJavaCOMInterfaceWrapper((wbemtlb.IWbemClassObject)pObject));
				com.peltevik.api.wbem.IWbemContext t2_pCtx = (com.peltevik.api.wbem.IWbemContext)((object)com.peltevik.api.wbem.JCW.__IWbemContext_Helper.getJavaCOMInterfaceWrapper((wbemtlb.IWbemContext)pCtx));
				com.peltevik.api.wbem.IWbemCallResult[] t3_ppCallResult = new com.peltevik.api.wbem.IWbemCallResult [1];
				t3_ppCallResult [0] = ((com.peltevik.api.wbem.IWbemCallResult)((object)com.peltevik.api.wbem.JCW.__IWbemCallResult_Helper.getJavaCOMInterfaceWrapper(ppCallResult)));

				try 
				{
					_java_obj.PutClass(t1_pObject, lFlags, t2_pCtx, t3_ppCallResult);

				}
				catch (com.ms.com.ComSuccessException success) 
				{
					if (success.getHResult() != (int)com.ms.com.HResults.S_OK)
						e_ = success;
				}
				ppCallResult = (wbemtlb.IWbemCallResult)((object)com.peltevik.api.wbem.JCW.__IWbemCallResult_Helper.getCOMInterface(t3_ppCallResult[0]));
			}
			catch (System.Exception e) 
			{
				throw com.ms.vjsharp.com.COMMarshaller.getCOMException(e);
			}
			finally 
			{
				if (e_ != null)
					throw com.ms.vjsharp.com.COMMarshaller.getCOMException(e_);
			}
		}

		/// <summary>
		/// This is the asynchronous form of PutClass. The object, context and handler are wrapped
		/// in that order, and nothing is returned through parameters.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(32777)]
		public static void PutClassAsync(com.peltevik.api.wbem.IWbemServices _java_obj, wbemtlb.WbemClassObject pObject, int lFlags, wbemtlb.WbemContext pCtx, wbemtlb.IWbemObjectSink pResponseHandler)
		{
			System.Exception e_ = null;
			try 
			{
				com.peltevik.api.wbem.IWbemClassObject t1_pObject = (com.peltevik.api.wbem.IWbemClassObject)((object)com.peltevik.api.wbem.JCW.__IWbemClassObject_Helper.getJavaCOMInterfaceWrapper((wbemtlb.IWbemClassObject)pObject));
				com.peltevik.api.wbem.IWbemContext t2_pCtx = (com.peltevik.api.wbem.IWbemContext)((object)com.peltevik.api.wbem.JCW.__IWbemContext_Helper.getJavaCOMInterfaceWrapper((wbemtlb.IWbemContext)pCtx));
				com.peltevik.api.wbem.IWbemObjectSink t3_pResponseHandler = (com.peltevik.api.wbem.IWbemObjectSink)((object)com.peltevik.api.wbem.JCW.__IWbemObjectSink_Helper.getJavaCOMInterfaceWrapper(pResponseHandler));
				try 
				{
					_java_obj.PutClassAsync(t1_pObject, lFlags, t2_pCtx, t3_pResponseHandler);

				}
				catch (com.ms.com.ComSuccessException success) 
				{
					if (success.getHResult() != (int)com.ms.com.HResults.S_OK)
						e_ = success;
				}
			}
			catch (System.Exception e) 
			{
				throw com.ms.vjsharp.com.COMMarshaller.getCOMException(e);
			}
			finally 
			{
				if (e_ != null)
					throw com.ms.vjsharp.com.COMMarshaller.getCOMException(e_);
			}
		}

		/// <summary>
		/// Stores an instance given as pInst, following the same steps as PutClass, including the
		/// seeded call-result slot and its write-back.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(32777)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public static void PutInstance(com.peltevik.api.wbem.IWbemServices _java_obj, wbemtlb.WbemClassObject pInst, int lFlags, wbemtlb.WbemContext pCtx, ref wbemtlb.IWbemCallResult ppCallResult)
		{
			System.Exception e_ = null;
			try 
			{
				com.peltevik.api.wbem.IWbemClassObject t1_pInst = (com.peltevik.api.wbem.IWbemClassObject)((object)com.peltevik.api.wbem.JCW.__IWbemClassObject_Helper.getJavaCOMInterfaceWrapper((wbemtlb.IWbemClassObject)pInst));
				com.peltevik.api.wbem.IWbemContext t2_pCtx = (com.peltevik.api.wbem.IWbemContext)((object)com.peltevik.api.wbem.JCW.__IWbemContext_Helper.getJavaCOMInterfaceWrapper((wbemtlb.IWbemContext)pCtx));
				com.peltevik.api.wbem.IWbemCallResult[] t3_ppCallResult = new com.peltevik.api.wbem.IWbemCallResult [1];
				t3_ppCallResult [0] = ((com.peltevik.api.wbem.IWbemCallResult)((object)com.peltevik.api.wbem.JCW.__IWbemCallResult_Helper.getJavaCOMInterfaceWrapper(ppCallResult)));

				try 
				{
					_java_obj.PutInstance(t1_pInst, lFlags, t2_pCtx, t3_ppCallResult);

				}
				catch (com.ms.com.ComSuccessException success) 
				{
					if (success.getHResult() != (int)com.ms.com.HResults.S_OK)
						e_ = success;
				}
				// The value is written back before finally runs, so the caller sees the new call
				// result even when a non-S_OK success code is then thrown.
				ppCallResult = (wbemtlb.IWbemCallResult)((object)com.peltevik.api.wbem.JCW.__IWbemCallResult_Helper.getCOMInterface(t3_ppCallResult[0]));
			}
			catch (System.Exception e) 
			{
				throw com.ms.vjsharp.com.COMMarshaller.getCOMException(e);
			}
			finally 
			{
				if (e_ != null)
					throw com.ms.vjsharp.com.COMMarshaller.getCOMException(e_);
			}
		}

		/// <summary>
		/// This is the asynchronous form of PutInstance. Its result paths are a normal return, the
		/// stored success code, or a converted exception.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(32777)]
		public static void PutInstanceAsync(com.peltevik.api.wbem.IWbemServices _java_obj, wbemtlb.WbemClassObject pInst, int lFlags, wbemtlb.WbemContext pCtx, wbemtlb.IWbemObjectSink pResponseHandler)
		{
			System.Exception e_ = null;
			try 
			{
				com.peltevik.api.wbem.IWbemClassObject t1_pInst = (com.peltevik.api.wbem.IWbemClassObject)((object)com.peltevik.api.wbem.JCW.__IWbemClassObject_Helper.getJavaCOMInterfaceWrapper((wbemtlb.IWbemClassObject)pInst));
				com.peltevik.api.wbem.IWbemContext t2_pCtx = (com.peltevik.api.wbem.IWbemContext)((object)com.peltevik.api.wbem.JCW.__IWbemContext_Helper.getJavaCOMInterfaceWrapper((wbemtlb.IWbemContext)pCtx));
				com.peltevik.api.wbem.IWbemObjectSink t3_pResponseHandler = (com.peltevik.api.wbem.IWbemObjectSink)((object)com.peltevik.api.wbem.JCW.__IWbemObjectSink_Helper.getJavaCOMInterfaceWrapper(pResponseHandler));
				try 
				{
					_java_obj.PutInstanceAsync(t1_pInst, lFlags, t2_pCtx, t3_pResponseHandler);

				}
				catch (com.ms.com.ComSuccessException success) 
				{
					if (success.getHResult() != (int)com.ms.com.HResults.S_OK)
						e_ = success;
				}
			}
			catch (System.Exception e) 
			{
				throw com.ms.vjsharp.com.COMMarshaller.getCOMException(e);
			}
			finally 
			{
				if (e_ != null)
					throw com.ms.vjsharp.com.COMMarshaller.getCOMException(e_);
			}
		}

		/// <summary>
		/// Takes only flags and yields a sink through an output-only slot. It is the one method
		/// here with no string or context argument.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(32777)]
		public static void QueryObjectSink(com.peltevik.api.wbem.IWbemServices _java_obj, int lFlags, ref wbemtlb.IWbemObjectSink ppResponseHandler)
		{
			System.Exception e_ = null;
			try 
			{
				com.peltevik.api.wbem.IWbemObjectSink[] t1_ppResponseHandler = new com.peltevik.api.wbem.IWbemObjectSink [1];
				t1_ppResponseHandler [0] = null;

				try 
				{
					_java_obj.QueryObjectSink(lFlags, t1_ppResponseHandler);

				}
				catch (com.ms.com.ComSuccessException success) 
				{
					if (success.getHResult() != (int)com.ms.com.HResults.S_OK)
						e_ = success;
				}
				// The sink helper's getCOMInterface converts the target's sink back to the COM
				// type, which is the reverse of the wrapping that the async methods apply to
				// incoming handlers.
				ppResponseHandler = (wbemtlb.IWbemObjectSink)((object)com.peltevik.api.wbem.JCW.__IWbemObjectSink_Helper.getCOMInterface(t1_ppResponseHandler[0]));
			}
			catch (System.Exception e) 
			{
				throw com.ms.vjsharp.com.COMMarshaller.getCOMException(e);
			}
			finally 
			{
				if (e_ != null)
					throw com.ms.vjsharp.com.COMMarshaller.getCOMException(e_);
			}
		}
	} // __IWbemServices_NCW_Helper
} //com.peltevik.api.wbem.JCW
