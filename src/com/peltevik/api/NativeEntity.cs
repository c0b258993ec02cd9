/*
 * Mirrors a native record of five Int32 fields and two strings, kept both as public fields and as
 * a nested sequential helper that native code reads. getUrtStruct copies the public fields into
 * the helper, converting name and reason to marshalled strings. copyToJavaStruct copies a helper's
 * fields into the own helper and then into the public fields. getAddr pins the helper once and
 * writes its current contents to that address on each call, and toJavaStruct builds an instance
 * from a helper or from a native pointer. _status_field is set to 1 for the length of each copy,
 * and while it is nonzero both copy methods skip their work.
 */
using System;
using System.ComponentModel;
using com.ms.vjsharp.cor;

namespace com.peltevik.api
{
	[JavaFlags(32)]
	[JavaInterfaces("1;com/ms/vjsharp/struct/IJavaStruct;")]
	[JavaStruct("com.peltevik.api.NativeEntity+NativeEntityHelper")]
	public class NativeEntity:com.ms.vjsharp.@struct.IJavaStruct
	{
		/// <summary>
		/// The five Int32 fields are copied verbatim in both directions; only name and reason go
		/// through string conversion.
		/// </summary>
		public System.Int32 numAttributes;
		public System.Int32 numEntities;
		public System.Int32 isInteresting;
		public System.Int32 attributes;
		public System.Int32 entities;
		public System.String name;
		public System.String reason;
    [NonSerializedAttribute]
		[JavaFlags(32898)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private NativeEntityHelper _helper_struct;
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
		public NativeEntity()
		{
			_helper_struct = new NativeEntityHelper();
			_status_field = 0;
			// The public fields keep their defaults (0 and null), and the helper matches them
			// until getUrtStruct is called.
			initStructHelper(_helper_struct);
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32772)]
		public NativeEntity(NativeEntityHelper _obj)
		{
			// Only the helper is stored; the public fields stay at their defaults until
			// copyToJavaStruct fills them.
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
      // A non-helper argument throws IllegalArgumentException instead of being copied.
      if (_new_data is NativeEntityHelper)
      {
        if(_status_field != 0){
        }else{
          _status_field = 1;
          NativeEntityHelper _new_struct = (NativeEntityHelper) _new_data;
          // The incoming helper is copied into the own helper first; when toJavaStruct passes the
          // own helper, these assignments copy each field onto itself.
          _helper_struct.attributes = _new_struct.attributes;
          _helper_struct.entities = _new_struct.entities;
          _helper_struct.isInteresting = _new_struct.isInteresting;
          _helper_struct.name = _new_struct.name;
          _helper_struct.numAttributes = _new_struct.numAttributes;
          _helper_struct.numEntities = _new_struct.numEntities;
          _helper_struct.reason = _new_struct.reason;
          // The public fields are then taken from the updated own helper, so both forms hold the
          // same values on return.
          attributes=_helper_struct.attributes;
          entities=_helper_struct.entities;
          isInteresting=_helper_struct.isInteresting;
          name=com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToJavaString(_helper_struct.name);
          numAttributes=_helper_struct.numAttributes;
          numEntities=_helper_struct.numEntities;
          reason=com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToJavaString(_helper_struct.reason);
          _status_field = 0;
        }
      }
      else
      {
        throw new java.lang.IllegalArgumentException("_new_data doesn't match with com.peltevik.api.NativeEntity+NativeEntityHelper");
      }
		}
		[JavaFlags(32769)]
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public virtual System.IntPtr getAddr()
		{
			// The helper is pinned on the first call only, so the returned address stays the same
			// on later calls.
			if (_addr_of_struct_fld.Equals(System.IntPtr.Zero))
			{
				_gc_handle_fld = System.Runtime.InteropServices.GCHandle.Alloc(_helper_struct, System.Runtime.InteropServices.GCHandleType.Pinned);
				_addr_of_struct_fld = _gc_handle_fld.AddrOfPinnedObject();
			}
			// The pinned memory is rewritten from the helper every time; public field changes
			// reach it only if getUrtStruct has run since they were made.
			System.Runtime.InteropServices.Marshal.StructureToPtr(_helper_struct, _addr_of_struct_fld, false);
			return _addr_of_struct_fld;
		}
		[JavaFlags(32769)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual System.Object getUrtStruct()
		{
			NativeEntityHelper vStru;
			if (_status_field != 0)
				vStru = _helper_struct;
			else
			{
				// The flag is raised for the copy and lowered afterward; the helper is then
				// returned as the native-facing view.
				_status_field = 1;
				_helper_struct.attributes=	attributes;
				_helper_struct.entities=	entities;
				_helper_struct.isInteresting=	isInteresting;
				_helper_struct.name=com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(name);
				_helper_struct.numAttributes=	numAttributes;
				_helper_struct.numEntities=	numEntities;
				_helper_struct.reason=com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(reason);
				vStru = _helper_struct;
				_status_field = 0;
			}
			return vStru;
		}
    [EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(32772)]
		public virtual void  initStructHelper(System.Object _struct_helper)
		{
			_helper_struct = (NativeEntityHelper) _struct_helper;
		}
		[JavaFlags(32777)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static System.Object toJavaStruct(System.Object _obj)
		{
			// An IntPtr is read into a helper with ptrToStruct; any other object is cast to the
			// helper type. copyToJavaStruct then fills the public fields from it.
			NativeEntity _com_peltevik_api_NativeEntity = new NativeEntity((NativeEntityHelper) (!(_obj is System.IntPtr) ? (System.Object) _obj : (System.Object) com.ms.vjsharp.@struct.JavaStructMarshalHelper.ptrToStruct(java.lang.Class.FromType(typeof(NativeEntity)), (System.IntPtr) _obj)));
			_com_peltevik_api_NativeEntity.copyToJavaStruct(_com_peltevik_api_NativeEntity._helper_struct);
			return _com_peltevik_api_NativeEntity;
		}
		/// <summary>
		/// Native field order follows the declaration: numAttributes, numEntities, isInteresting,
		/// attributes and entities as I4, then name and reason as ANSI string pointers. With 8-byte
		/// pointers, the five ints take 20 bytes, so name aligns to offset 24, reason to 32, and
		/// the size is 40. With 4-byte pointers, name sits at 20 and reason at 24, for a size of
		/// 28.
		/// </summary>
		[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 8)]
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		[JavaFlags(32808)]
		public class NativeEntityHelper
		{
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
			[EditorBrowsableAttribute(EditorBrowsableState.Never)]
			[JavaFlags(32769)]
			public System.Int32 numAttributes;
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
			[JavaFlags(32769)]
			[EditorBrowsableAttribute(EditorBrowsableState.Never)]
			public System.Int32 numEntities;
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
			[EditorBrowsableAttribute(EditorBrowsableState.Never)]
			[JavaFlags(32769)]
			public System.Int32 isInteresting;
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
			[JavaFlags(32769)]
			[EditorBrowsableAttribute(EditorBrowsableState.Never)]
			public System.Int32 attributes;
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
			[JavaFlags(32769)]
			[EditorBrowsableAttribute(EditorBrowsableState.Never)]
			public System.Int32 entities;
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
			[EditorBrowsableAttribute(EditorBrowsableState.Never)]
			[JavaFlags(32769)]
			public System.String name;
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
			[JavaFlags(32769)]
			[EditorBrowsableAttribute(EditorBrowsableState.Never)]
			public System.String reason;
			public NativeEntityHelper()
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
