/*
 * Static helpers behind the debugger's vars, fns and cdump commands, plus small output helpers;
 * all listings go to JSDebugLog.log. vars walks the VarFrame chain from SimpleNode.vf_top, fns
 * walks the function table SimpleNode.fntab, and cdump prints Java reflection data for a class
 * found by SimpleNode.chkClass.
 */
using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.util;
namespace com.peltevik.JSInterp {
	public class interp
	{
		public static void  prt(System.String str)
		{
			JSDebugLog.log.println(str);
		}
		
		public static java.io.PrintWriter openPrintWriter(System.String fname)
		{
			// FileOutputStream creates the file or truncates an existing one.
			return new java.io.PrintWriter(new java.io.FileOutputStream(fname));
		}
		
		public static void  vars()
		{
			// Goes from the innermost frame outward; a name held by several frames is printed once
			// for each frame.
			for (VarFrame vf = SimpleNode.vf_top; vf != null; vf = vf.vf_next)
			{
				java.util.Enumeration e = vf.symtab.keys();
				while (e.hasMoreElements())
				{
					System.String s = (System.String) e.nextElement();
					System.Object v = vf.symtab.get(s);
					// One row per variable: name, tab, runtime class, tab, value.
					JSDebugLog.log.println(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(s).append("\t").ToString()).append(com.ms.vjsharp.lang.ObjectImpl.getClass(v)).ToString()).append("\t").ToString()).append(v).ToString());
				}
			}
		}
		public static void  fns()
		{
			java.util.Enumeration e = SimpleNode.fntab.keys();
			while (e.hasMoreElements())
			{
				System.String s = (System.String) e.nextElement();
				FunctionSym f = (FunctionSym) SimpleNode.fntab.get(s);
				JSDebugLog.log.print(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append("function ").append(s).ToString()).append("(").ToString());
				for (int i = 0; i < f.args.Length; i++)
				{
					// Every argument is followed by ", ", the last one too, so a two-argument
					// function prints as "function f(a, b, )".
					JSDebugLog.log.print(new java.lang.StringBuffer().append(f.args[i]).append(", ").ToString());
				}
				JSDebugLog.log.println(")");
			}
		}
		
		public static void  cdump(System.String cname)
		{
			int i;
			java.lang.Class c = SimpleNode.chkClass(cname);
			// An unknown name prints a message and nothing else.
			if (c == null)
			{
				JSDebugLog.log.println(new java.lang.StringBuffer().append(cname).append(": class not found").ToString());
				return ;
			}
			JSDebugLog.log.println(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(cname).append(" = ").ToString()).append(c).ToString());
			java.lang.Class sc = c.getSuperclass();
			JSDebugLog.log.println(new java.lang.StringBuffer().append("Superclass: ").append(sc).ToString());
			JSDebugLog.log.println("Interfaces:");
			java.lang.Class[] ifs = c.getInterfaces();
			for (i = 0; i < ifs.Length; i++)
			{
				JSDebugLog.log.println(new java.lang.StringBuffer().append("    ").append(ifs[i]).ToString());
			}
			JSDebugLog.log.println("Constructors:");
			// Declared members only, so inherited constructors, fields and methods are not listed.
			java.lang.reflect.Constructor[] ctors = c.getDeclaredConstructors();
			for (i = 0; i < ctors.Length; i++)
			{
				JSDebugLog.log.println(new java.lang.StringBuffer().append("    ").append(ctors[i]).ToString());
			}
			JSDebugLog.log.println("Fields:");
			java.lang.reflect.Field[] flds = c.getDeclaredFields();
			for (i = 0; i < flds.Length; i++)
			{
				JSDebugLog.log.println(new java.lang.StringBuffer().append("    ").append(flds[i]).ToString());
			}
			JSDebugLog.log.println("Methods:");
			java.lang.reflect.Method[] mths = c.getDeclaredMethods();
			for (i = 0; i < mths.Length; i++)
			{
				JSDebugLog.log.println(new java.lang.StringBuffer().append("    ").append(mths[i]).ToString());
			}
		}
	}
}
