/*
 * Holds a name/value string pair in two forms: the public fields used by managed code, and a
 * nested sequential helper whose fields marshal as ANSI string pointers for native calls.
 * getUrtStruct copies the public fields into the helper, and copyToJavaStruct copies a helper's
 * fields back into the public fields. getAddr pins the helper and writes it to unmanaged memory,
 * and toJavaStruct builds an instance from a helper object or from a native pointer. _status_field
 * is 1 while a copy runs, and while it is nonzero both copy methods skip their copying.
 */
using System;
using System.ComponentModel;
using com.ms.vjsharp.cor;

namespace com.peltevik.api
{
	[JavaInterfaces("1;com/ms/vjsharp/struct/IJavaStruct;")]
	[JavaStruct("com.peltevik.api.MotEntityAttribute+MotEntityAttributeHelper")]
	[JavaFlags(32)]
	public class MotEntityAttribute:com.ms.vjsharp.@struct.IJavaStruct
	{
		/// <summary>
		/// Native code sees changes to name or value only after getUrtStruct copies them into the
		/// helper; getAddr writes the helper as it stands and does not call getUrtStruct.
		/// </summary>
		public System.String name;
		public System.String value;
    [NonSerializedAttribute]
		[JavaFlags(32898)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private MotEntityAttributeHelper _helper_struct;
    [NonSerializedAttribute]
		[JavaFlags(32898)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private System.Int32 _status_field;
    [NonSerializedAttribute]
		[JavaFlags(32898)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private System.IntPtr _addr_of_struct_fld;
    [NonSerializedAttribute]
		[JavaFlags(32898)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private System.Runtime.InteropServices.GCHandle _gc_handle_fld;
		
		[JavaFlags(0)]
		public MotEntityAttribute(System.String _name, System.String _value)
		{
			// The helper's strings stay null here until getUrtStruct fills them from name and
			// value.
			_helper_struct = new MotEntityAttributeHelper();
			_status_field = 0;
			initStructHelper(_helper_struct);
			name = com.ms.vjsharp.lang.StringImpl.createString(_name);
			value = com.ms.vjsharp.lang.StringImpl.createString(_value);
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32772)]
		public MotEntityAttribute(MotEntityAttributeHelper _obj)
		{
			// Only the helper is set; name and value remain null until copyToJavaStruct runs, as
			// toJavaStruct arranges.
			_helper_struct = _obj;
		}
		[JavaFlags(4227076)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
		[JavaFlags(32769)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void copyToJavaStruct(System.Object _new_data)
		{
      // Any argument that is not a helper throws IllegalArgumentException.
      if (_new_data is MotEntityAttributeHelper)
      {
        if(_status_field != 0){
        }else{
          _status_field = 1;
          MotEntityAttributeHelper _new_struct = (MotEntityAttributeHelper) _new_data;
          _helper_struct.name = _new_struct.name;
          _helper_struct.value = _new_struct.value;
          // The public fields are converted from the copied helper values, so the two forms agree
          // after the call.
          name=com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToJavaString(_helper_struct.name);
          value=com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToJavaString(_helper_struct.value);
          _status_field = 0;
        }
      }
      else
      {
        throw new java.lang.IllegalArgumentException("_new_data doesn't match with com.peltevik.api.MotEntityAttribute+MotEntityAttributeHelper");
      }
		}
		[JavaFlags(32769)]
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public virtual System.IntPtr getAddr()
		{
			// The helper is pinned only on the first call, so later calls return the same address.
			if (_addr_of_struct_fld.Equals(System.IntPtr.Zero))
			{
				_gc_handle_fld = System.Runtime.InteropServices.GCHandle.Alloc(_helper_struct, System.Runtime.InteropServices.GCHandleType.Pinned);
				_addr_of_struct_fld = _gc_handle_fld.AddrOfPinnedObject();
			}
			// Each call rewrites the pinned memory from the helper's current fields.
			System.Runtime.InteropServices.Marshal.StructureToPtr(_helper_struct, _addr_of_struct_fld, false);
			return _addr_of_struct_fld;
		}
		[JavaFlags(32769)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual System.Object getUrtStruct()
		{
			MotEntityAttributeHelper vStru;
			if (_status_field != 0)
				vStru = _helper_struct;
			else
			{
				_status_field = 1;
				_helper_struct.name=com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(name);
				_helper_struct.value=com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(value);
				vStru = _helper_struct;
				_status_field = 0;
			}
			return vStru;
		}
    [EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32772)]
		public virtual void  initStructHelper(System.Object _struct_helper)
		{
			_helper_struct = (MotEntityAttributeHelper) _struct_helper;
		}
		[JavaFlags(32777)]
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public static System.Object toJavaStruct(System.Object _obj)
		{
			// An IntPtr is first read into a helper by ptrToStruct; any other object is cast to
			// the helper type. copyToJavaStruct then fills name and value from that same helper,
			// so copying the helper onto itself leaves it unchanged.
			MotEntityAttribute _com_peltevik_api_MotEntityAttribute = new MotEntityAttribute((MotEntityAttributeHelper) (!(_obj is System.IntPtr) ? (System.Object) _obj : (System.Object) com.ms.vjsharp.@struct.JavaStructMarshalHelper.ptrToStruct(java.lang.Class.FromType(typeof(MotEntityAttribute)), (System.IntPtr) _obj)));
			_com_peltevik_api_MotEntityAttribute.copyToJavaStruct(_com_peltevik_api_MotEntityAttribute._helper_struct);
			return _com_peltevik_api_MotEntityAttribute;
		}
		/// <summary>
		/// Fields are laid out in declared order, name then value, each as a pointer to an ANSI
		/// string; changing that order changes what native code reads.
		/// </summary>
		[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 8)]
		[JavaFlags(32808)]
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public class MotEntityAttributeHelper
		{
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
			[JavaFlags(32769)]
			[EditorBrowsableAttribute(EditorBrowsableState.Never)]
			public System.String name;
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
			[JavaFlags(32769)]
			[EditorBrowsableAttribute(EditorBrowsableState.Never)]
			public System.String value;
			public MotEntityAttributeHelper()
			{
			}
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227076)]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			[JavaFlags(4227073)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
	}
}
