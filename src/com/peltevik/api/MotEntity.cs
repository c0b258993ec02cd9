/*
 * Copies a tree of native entity structures, reached through int addresses, into a managed
 * XMLEntity tree and then releases the native memory through mdl_FreeEntity in the MOTIVEDE
 * library. The Create and CreateEx overloads call AddNativeEntity on the root. AddNativeEntity
 * fills the given entity and hands the attribute and child pointer arrays to AddEntityAttributes
 * and AddChildEntities, and AddChildEntities calls both again for every child. The whole tree is
 * read before free is called, and the optional name and audit message are applied afterwards.
 */
using System;
namespace com.peltevik.api
{
	
	public class MotEntity
	{
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public java.util.Enumeration iter = null;
		[com.ms.vjsharp.cor.JavaFlags(24)]
		public const System.String INVALID_STRING_ARG = "INVALID_STRING_ARGUMENT";
		[com.ms.vjsharp.cor.JavaFlags(24)]
		public const System.String INVALID_INT_ARG = "INVALID_INTEGER_ARGUMENT";
		
		[System.Runtime.InteropServices.DllImport("MOTIVEDE", EntryPoint = "mdl_FreeEntity", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(33034)]
		private static extern void  NativeFreeEntity(int entityPtr, System.String apiSet);
		
		[com.ms.vjsharp.cor.JavaFlags(264)]
		[com.ms.vjsharp.cor.PInvokeHelperName("mdl_FreeEntity<PInvokeHelper>MOTIVEDE")]
		public static void  mdl_FreeEntity(int entityPtr, System.String apiSet)
		{
			NativeFreeEntity(entityPtr, com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(apiSet));
		}
		
		/*
		*  This takes the entity Pointer(XMLEntity* of native code) and
		*  generates the XMLEntity
		*/
		public static XMLEntity Create(int nativeEntityPtr)
		{
			XMLEntity entity = new XMLEntity();
            
			// A zero pointer yields an empty entity, and nothing is freed.
			if (nativeEntityPtr == 0)
				return entity;

			AddNativeEntity(nativeEntityPtr, entity);
			// Freed only after the walk, because AddNativeEntity reads the very native structures
			// this call releases.
			free(nativeEntityPtr, null);
			return entity;
		}
		
		public static XMLEntity CreateEx(int nativeEntityPtr, System.String apiSet)
		{
			XMLEntity entity = new XMLEntity();
            
			if (nativeEntityPtr == 0)
				return entity;

			AddNativeEntity(nativeEntityPtr, entity);
			free(nativeEntityPtr, apiSet);
			return entity;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(8)]
		public static XMLEntity Create(int nativeEntityPtr, System.String auditMsg)
		{
			// The audit message is written after conversion and free, and is skipped when null.
			XMLEntity entity = Create(nativeEntityPtr);
			if (auditMsg != null)
				AuditLog.write(auditMsg);
			return entity;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(8)]
		public static XMLEntity Create(int nativeEntityPtr, System.String name, System.String auditMsg)
		{
			XMLEntity entity = Create(nativeEntityPtr, auditMsg);
			// The given name replaces whatever name the native root supplied.
			entity.SetName(name);
			return entity;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(8)]
		public static XMLEntity Create(int nativeEntityPtr, System.String name, System.String auditMsg, System.String apiSet)
		{
			// Goes through CreateEx rather than Create so that apiSet reaches the free call.
			XMLEntity entity = CreateEx(nativeEntityPtr, apiSet);
			if (auditMsg != null)
				AuditLog.write(auditMsg);
			entity.SetName(name);
			return entity;
		}
		
		/// <summary>
		/// attributesPtr addresses an array of 4-byte pointers that ends with a zero entry. Each
		/// entry is copied into attrArray, marshalled into a MotEntityAttribute and appended to
		/// e.attributes as an XMLAttribute. For an array holding p1, p2, 0, the reads happen at
		/// attributesPtr, +4 and +8, and two attributes are added. The walk stops early if a
		/// structure cannot be read, and with a null e it advances without adding anything.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(8)]
		public static void  AddEntityAttributes(int attributesPtr, XMLEntity e)
		{
			int[] attrArray;
			MotEntityAttribute attribute;
			XMLAttribute xmlattr = null;
			
			attrArray = new int[1];
			com.ms.dll.DllLib.copy(attributesPtr, attrArray, 0, 1);
			while (attrArray[0] != 0)
			{
				if ((attribute = (MotEntityAttribute) com.ms.dll.DllLib.ptrToStruct(java.lang.Class.FromType(typeof(MotEntityAttribute)), attrArray[0])) == null)
					return ;
				
				if (attribute != null && e != null)
				{
					xmlattr = new XMLAttribute(attribute.name, attribute.value);
					(e.attributes).addElement(xmlattr);
				}
				attributesPtr = attributesPtr+4;
				com.ms.dll.DllLib.copy(attributesPtr, attrArray, 0, 1);
            }
		}
        
		/// <summary>
		/// Walks a zero-ended array of child entity pointers the same way. Each child always gets
		/// its name, and gets its reason and interesting flag only when the native flag is 1. Its
		/// own attributes and children are then filled recursively before it is linked to e as
		/// parent and appended to e.entities.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(8)]
		public static void  AddChildEntities(int entitiesPtr, XMLEntity e)
		{
			NativeEntity entity;
			XMLEntity xmlEntity = null;
			
			int[] arr = new int[1];
			com.ms.dll.DllLib.copy(entitiesPtr, arr, 0, 1);
			while (arr[0] != 0)
			{
				if ((entity = (NativeEntity) com.ms.dll.DllLib.ptrToStruct(java.lang.Class.FromType(typeof(NativeEntity)), arr[0])) == null)
					return ;
				xmlEntity = new XMLEntity();
				if (entity.isInteresting == 1)
				{
					if (xmlEntity != null)
					{
						xmlEntity.isInteresting = true;
						xmlEntity.reason = entity.reason;
						xmlEntity.name = entity.name;
					}
				}
				else
					if (xmlEntity != null)
					xmlEntity.name = entity.name;
				if (entity.numAttributes > 0)
					AddEntityAttributes(entity.attributes, xmlEntity);
				if (entity.numEntities > 0)
					AddChildEntities(entity.entities, xmlEntity);
				if (e != null)
				{
					xmlEntity.parent = e;
					(e.entities).addElement(xmlEntity);
				}
				entitiesPtr = entitiesPtr+4;
				com.ms.dll.DllLib.copy(entitiesPtr, arr, 0, 1);
			}
		}
		
		/// <summary>
		/// Fills e from the root structure and returns its native isInteresting value, or -1 when
		/// the structure cannot be read; the Create overloads ignore this result.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(8)]
		public static int AddNativeEntity(int nativeEntityPtr, XMLEntity e)
		{
			NativeEntity entity;
			int result = - 1;
			if ((entity = (NativeEntity) com.ms.dll.DllLib.ptrToStruct(java.lang.Class.FromType(typeof(NativeEntity)), nativeEntityPtr)) != null)
			{
				result = entity.isInteresting;
				if (entity.isInteresting == 1)
				{
					if (e != null)
					{
						e.isInteresting = true;
						e.reason = entity.reason;
						e.name = entity.name;
					}
				}
				else
					if (e != null)
					e.name = entity.name;
				if (entity.numAttributes > 0)
					AddEntityAttributes(entity.attributes, e);
				if (entity.numEntities > 0)
					AddChildEntities(entity.entities, e);
			}
			
			return result;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(8)]
		public static void  free(int nativeEntityPtr, System.String apiSet)
		{
			mdl_FreeEntity(nativeEntityPtr, apiSet);
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227076)]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
