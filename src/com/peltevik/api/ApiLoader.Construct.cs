using System;
using System.Reflection;
using java.lang;

namespace com.peltevik.api
{
	public sealed partial class ApiLoader
	{
		// Creates the API class named (Java name, as in the manifests) with its (ApiContext) constructor,
		// else the one without arguments; the class is looked up in every loaded assembly (plugins included).
		private object construct(string className)
		{
			if (className == null)
				return null;
			// Java nested-class names use '$' and CLR names use '+', so "a.B$C" becomes "a.B+C".
			string typeName = className.Trim().Replace('$', '+');
			Type type = null;
			// The first assembly that holds the type wins.
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				type = assembly.GetType(typeName, false);
				if (type != null)
					break;
			}
			if (type == null)
			{
				this.recordLoaderError(new StringBuffer().append("no class ").append(className).ToString());
				return null;
			}
			try
			{
				// The ApiContext constructor is tried before the parameterless one.
				ConstructorInfo ctor = type.GetConstructor(new Type[] { typeof(ApiContext) });
				if (ctor != null)
					return ctor.Invoke(new object[] { this.ctx });
				ctor = type.GetConstructor(Type.EmptyTypes);
				if (ctor != null)
					return ctor.Invoke(new object[0]);
				this.recordLoaderError(new StringBuffer().append("no usable constructor in ").append(className).ToString());
			}
			catch (System.Exception e)
			{
				// Invoke wraps a constructor's exception in TargetInvocationException; the inner
				// one is logged.
				System.Exception cause = (e is TargetInvocationException && e.InnerException != null) ? e.InnerException : e;
				this.recordLoaderError(new StringBuffer().append("cannot construct ").append(className).append(" : ").append(cause.ToString()).ToString());
			}
			// Every failure records a loader error and returns null.
			return null;
		}
	}
}
