/*
 * Holds a method signature as a class name, a method name and comma-joined parameter type names,
 * built either from reflection Class objects or from text. ToString renders Class.method(p1,p2),
 * parse splits that form back, and equals and match compare the three fields one by one. A
 * signature built from Class objects with a non-null method name parses back to an equal one.
 * MethodLogger uses the ToString text as its lookup key.
 */
using System;
using com.ms.vjsharp.lang;
namespace com.peltevik.api
{
	
	public class MethodSig
	{
		
		[com.ms.vjsharp.cor.JavaFlags(0x000000)]
		public System.String className;
		[com.ms.vjsharp.cor.JavaFlags(0x000000)]
		public System.String methodName;
		[com.ms.vjsharp.cor.JavaFlags(0x000000)]
		public System.String returnType;
		/// <summary>
		/// Type names are joined with commas and no spaces, e.g. "int,java.lang.String"; the string
		/// is empty for no arguments.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0x000000)]
		public System.String @params;
		
		public MethodSig(java.lang.Class cls, System.String method, java.lang.Class[] args)
		{
			if (cls != null)
				className = cls.getName();
			else
				className = null;
			methodName = method;
			returnType = null;
			java.lang.StringBuffer sb = new java.lang.StringBuffer();
			// A null args array gives the same empty params as a zero-length one.
			if (args != null)
			{
				for (int i = 0; i < args.Length; i++)
				{
					if (i > 0)
						sb.append(",");
					sb.append(mapPrimitiveType(args[i]));
				}
			}
			@params = sb.ToString();
		}
		/// <summary>
		/// Stores the strings as given with no normalizing, so "int, int" (with a space) will not
		/// equal the Class-built "int,int".
		/// </summary>
		public MethodSig(System.String cls, System.String method, System.String args)
		{
			className = cls;
			methodName = method;
			returnType = null;
			@params = args;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0x000008)]
		public static MethodSig parse(System.String sig)
		{
			// Splits at the last '(' and ')'. Example: "java.lang.String.substring(int,int)" gives
			// class "java.lang.String", method "substring" and params "int,int".
			int start = StringImpl.lastIndexOf(sig, '(');
			int end = StringImpl.lastIndexOf(sig, ')');
			System.String args = null;
			// With no '(' or one at position 0, every field is null, and such a signature equals
			// nothing because equals rejects a null method name.
			if (start <= 0)
				return new MethodSig((System.String) null, null, null);
			// A missing ')', or one before '(', leaves params null, which does not equal an empty
			// params string.
			if (start > 0 && end > 0 && end > start)
				args = StringImpl.substring(sig, start + 1, end);
			System.String classAndMethod = StringImpl.substring(sig, 0, start);
			System.String cls = null;
			System.String method = null;
			// The dot must be past position 0, so ".m" becomes method ".m" with no class, and a
			// name with no dots is a bare method.
			int dot = StringImpl.lastIndexOf(classAndMethod, '.');
			if (dot > 0 && dot < start)
			{
				cls = StringImpl.substring(classAndMethod, 0, dot);
				method = StringImpl.substring(classAndMethod, dot + 1);
			}
			else
				method = classAndMethod;
			return new MethodSig(cls, method, args);
		}
		public virtual System.Boolean match(System.String sig)
		{
			MethodSig other = MethodSig.parse(sig);
			return equals(other);
		}

		private System.Boolean cmp(System.String s1, System.String s2)
		{
			// Two nulls count as equal; a single null does not.
			if (s1 == null && s2 == null)
				return true;
			if (s1 == null || s2 == null)
				return false;
			return s1.Equals(s2);
		}
		[com.ms.vjsharp.cor.JavaFlags(0x000000)]
		public virtual System.Boolean equals(MethodSig sig)
		{
			// A null method name on either side never matches, not even the same object compared
			// with itself.
			if (methodName == null || sig.methodName == null)
				return false;
			if (cmp(className, sig.className))
				if (cmp(methodName, sig.methodName))
					if (cmp(@params, sig.@params))
						return true;
			return false;
		}
		public override System.String ToString()
		{
			java.lang.StringBuffer sb = new java.lang.StringBuffer();
			// With a null class, the class name and its dot are omitted, e.g. "m(int)".
			if (className != null)
			{
				sb.append(className);
				sb.append(".");
			}
			sb.append(methodName);
			sb.append("(");
			if (@params != null)
				sb.append(@params);
			sb.append(")");
			return sb.ToString();
		}
		
		private System.String mapPrimitiveType(java.lang.Class c)
		{
			// A null entry becomes an empty slot, e.g. {int, null} gives "int,".
			if (c == null)
				return "";
			if (c.isPrimitive())
			{
				if (c.Equals((System.Object) (java.lang.Boolean.TYPE)))
					return "boolean";
				else if (c.Equals((System.Object) (java.lang.Character.TYPE)))
					return "char";
				else if (c.Equals((System.Object) (java.lang.Byte.TYPE)))
					return "byte";
				else if (c.Equals((System.Object) (java.lang.Short.TYPE)))
					return "short";
				else if (c.Equals((System.Object) (java.lang.Integer.TYPE)))
					return "int";
				else if (c.Equals((System.Object) (java.lang.Long.TYPE)))
					return "long";
				else if (c.Equals((System.Object) (java.lang.Float.TYPE)))
					return "float";
				else if (c.Equals((System.Object) (java.lang.Double.TYPE)))
					return "double";
				else if (c.Equals((System.Object) (java.lang.Void.TYPE)))
					return "void";
			}
			// Non-primitives, including arrays, use Class.getName, e.g. "java.lang.String" or "[I"
			// for int[].
			return c.getName();
		}
		[com.ms.vjsharp.cor.JavaFlags(0x408004)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
