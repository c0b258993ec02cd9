/*
 * Wraps a wbemtlb.WbemLocatorClass COM object as an IWbemLocator for Java-style callers. The
 * public constructor creates the COM object, wrapCOMObject adopts one supplied by the caller, and
 * getCOMObject returns whichever is held; a separate name-keyed table, built on first use, caches
 * helper wrappers.
 */
using System;
using System.ComponentModel;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.com;
using com.ms.com;
using System.Collections;
namespace com.peltevik.api.wbem
{
	[JavaInterfaces("4;com/ms/com/IUnknown;com/ms/com/NoAutoScripting;com/peltevik/api/wbem/IWbemLocator;com/ms/vjsharp/com/IJavaCOMClassWrapper;")]
	[JavaComFlags(1)]
	public class WbemLocator : IUnknown, NoAutoScripting, IWbemLocator, IJavaCOMClassWrapper
	{
		public static readonly _Guid clsid;
		[JavaFlags(32770)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private Object _com_obj;
		[JavaFlags(32770)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private Hashtable _iface_helper_map;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void ConnectServer(String strNetworkResource, String strUser, String strPassword, String strLocale, int lSecurityFlags, String strAuthority, IWbemContext pCtx, IWbemServices[] ppNamespace)
		{
			throw new java.lang.UnsatisfiedLinkError();
		}
		public WbemLocator()
		{
			try
			{
				this._com_obj = new wbemtlb.WbemLocatorClass();
				// Leaves the wrapper table unallocated until setInterfaceWrapper first needs it.
				this._iface_helper_map = null;
			}
			catch(System.Exception ua)
			{
				// Construction failures reach callers as ComError with the original message only.
				throw new ComError(ua.Message);
			}
		}
		[JavaFlags(32770)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private WbemLocator(Object _obj)
		{
			try
			{
				this._com_obj = _obj;
			}
			catch (System.Exception ua)
			{
			}
		}
		/// <summary>
		/// A clone made here shares the held COM object with its source, since the base copy does
		/// not duplicate referenced objects.
		/// </summary>
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227076)]
		public virtual Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[JavaFlags(4227073)]
		public override String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
		[JavaFlags(32769)]
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public virtual Object getCOMObject()
		{
			return this._com_obj;
		}
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		[JavaFlags(32769)]
		public virtual Object getInterfaceWrapper(String iface_w_name)
		{
			if (this._iface_helper_map != null)
				return this._iface_helper_map[(Object) iface_w_name];
			return null;
		}
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		[JavaFlags(32769)]
		public virtual void setInterfaceWrapper(String iface_w_name, Object iface_w)
		{
			// The table is allocated here on first store; later stores reuse it and overwrite
			// entries with the same name.
			if (this._iface_helper_map == null)
				this._iface_helper_map = new Hashtable();
			this._iface_helper_map[(Object) iface_w_name] = iface_w;
		}
		/// <summary>
		/// Passing null stores null as the COM object; nothing here checks _obj.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		[JavaFlags(32777)]
		public static WbemLocator wrapCOMObject(Object _obj)
		{
			return new WbemLocator(_obj);
		}
	}
}
