/*
 * One scope of variables in a chain linked through vf_next, holding a Hashtable of symbols
 * together with the function name, call text, return value and the break, continue and return
 * flags. Lookups start at this frame and move outward, returning the first hit, so an inner name
 * hides an outer one. Declarations write only to this frame. printwhere and dumpState walk the
 * same chain and write to JSDebugLog.log.
 */
using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
namespace com.peltevik.JSInterp {
	public class VarFrame
	{
		[JavaFlags(0x04)]
		public System.String functionName;
		[JavaFlags(0x04)]
		public System.String callinfo;
		[JavaFlags(0x04)]
		public java.util.Hashtable symtab;
		[JavaFlags(0x04)]
		public VarFrame vf_next;
		[JavaFlags(0x04)]
		public System.Object return_value;
		[JavaFlags(0x04)]
		public bool had_break;
		[JavaFlags(0x04)]
		public bool had_continue;
		[JavaFlags(0x04)]
		public bool had_return;

		[JavaFlags(0)]
    public VarFrame()
		{
			functionName = null;
			callinfo = null;
			symtab = new java.util.Hashtable();
		}

		[JavaFlags(0)]
    public virtual void  setFunctionName(System.String name)
		{
			functionName = com.ms.vjsharp.lang.StringImpl.createString(name);
			// When debugging is on, each function name set is logged.
			if (JS.is_debug)
				JSDebugLog.log.println(new java.lang.StringBuffer().append("setting function name to ").append(functionName).ToString());
		}
		[JavaFlags(0)]
    public virtual void  setCallInfo(System.String call)
		{
			callinfo = call;
		}
		[JavaFlags(0)]
    public virtual System.Object getSymbol(System.String name)
		{
			System.Object v = null;
			// Because a Hashtable cannot hold null values, a null from get means "not here", and
			// the search moves to the next outer frame; the result is null if no frame has the
			// name.
			for (VarFrame vf = this; vf != null; vf = vf.vf_next)
			{
				if ((v = vf.symtab.get(name)) != null)
					break;
			}
			return v;
		}

		[JavaFlags(0)]
    public virtual void  declareSymbol(System.Object var, System.Object value)
		{
			// A null name or null value stores nothing and raises no error.
			if (var == null || value == null)
				return ;
			// Only a plain Ident without a subscript can be declared; for example, a[1] throws
			// "illegal subscript: a".
			if (!(var is Ident))
				throw new InterpException("expected variable name");
			System.String s = ((Ident)var).name;
			if (((Ident)var).has_index)
				throw new InterpException(new java.lang.StringBuffer().append("illegal subscript: ").append(s).ToString());
			System.Object v;
			// Declaring the same name twice in one frame replaces the old value and logs a
			// warning.
			if ((v = symtab.get(s)) != null)
				JSDebugLog.log.println(new java.lang.StringBuffer().append("Warning: Overriding value ").append(v).ToString());
			symtab.put(s, value);
		}
    public override System.String ToString()
		{
			System.String s = "VarFrame:\n";
			s = new java.lang.StringBuffer().append(s).append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append("\treturn_value: ").append(return_value).ToString()).append("\n").ToString()).ToString();
			s = new java.lang.StringBuffer().append(s).append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append("\thad_break: ").append(had_break).ToString()).append("\n").ToString()).ToString();
			s = new java.lang.StringBuffer().append(s).append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append("\thad_continue: ").append(had_continue).ToString()).append("\n").ToString()).ToString();
			s = new java.lang.StringBuffer().append(s).append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append("\thad_return: ").append(had_return).ToString()).append("\n").ToString()).ToString();
			s = new java.lang.StringBuffer().append(s).append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append("\tsymtab: ").append(symtab).ToString()).append("\n").ToString()).ToString();
			// Appending vf_next calls its ToString, so the text covers every frame out to the end
			// of the chain.
			if (vf_next != null)
				s = new java.lang.StringBuffer().append(s).append(new java.lang.StringBuffer().append("Next ").append(vf_next).ToString()).ToString();
			return s;
		}
		[JavaFlags(0)]
    public virtual void  printwhere()
		{
			for (VarFrame vf = this; vf != null; vf = vf.vf_next)
			{
				// Frames without a function name are skipped, so only function frames with their
				// locals and call text are shown.
				if (vf.functionName != null)
				{
					JSDebugLog.log.print(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append("Function: ").append(vf.functionName).ToString()).append(" ( ").ToString());
					java.util.Enumeration e = vf.symtab.keys();
					System.String s;
					while (e.hasMoreElements())
					{
						s = (System.String) e.nextElement();
						JSDebugLog.log.print(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(s).append("=").ToString()).append(com.ms.vjsharp.lang.ObjectImpl.toString(vf.symtab.get(s))).ToString()).append(" ").ToString());
					}
					JSDebugLog.log.println(" )");
					JSDebugLog.log.println(new java.lang.StringBuffer().append("\tCalled from: ").append(vf.callinfo).ToString());
				}
			} // end for
		}

		[JavaFlags(0)]
    public virtual void  dumpState()
		{
			// Unlike printwhere, this prints every frame's variables, with the function name only
			// where there is one.
			for (VarFrame vf = this; vf != null; vf = vf.vf_next)
			{
        java.util.Enumeration e = vf.symtab.keys();

				if (vf.functionName != null)
					JSDebugLog.log.println(new java.lang.StringBuffer().append("Function: ").append(vf.functionName).ToString());
				JSDebugLog.log.println("Printing Local state----------------------------------");
				while (e.hasMoreElements())
				{
					System.String s = (System.String) e.nextElement();
					JSDebugLog.log.print(new java.lang.StringBuffer().append("Variable ").append(s).ToString());
					JSDebugLog.log.println(new java.lang.StringBuffer().append(" has the Value: ").append(com.ms.vjsharp.lang.ObjectImpl.toString(vf.symtab.get(s))).ToString());
				}
				JSDebugLog.log.println("Printing Local state----------------------------------");
			} // end for
		}
	}
}
