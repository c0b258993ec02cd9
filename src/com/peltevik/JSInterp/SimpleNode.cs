using com.ms.vjsharp.lang;

namespace com.peltevik.JSInterp
{
	// Base of the syntax-tree nodes and home of the interpreter's global state, which lasts across the
	// scripts of a run (sapi start, map, sapi stop, eval): the scope frames (vf_top; the global frame at the
	// bottom, one frame per function call linked to its caller), the function table and the value stack.
	// Statements override interpret(); expressions override eval() (their interpret() pushes the value).
	// break/continue/return are flags of the current frame (VarFrame.had_*); errors are InterpExceptions.
	public partial class SimpleNode : Node
	{
		protected Node parent;
		protected Node[] children;
		protected int id;
		public int line;

		public static int current_line;
		public static VarFrame vf_top;
		public static VarFrame vf_global;
		public static java.util.Hashtable fntab;
		public static TryFrame tf_top;
		/// <summary>
		/// push doubles the stack when it is full. pop clears the slot so popped values can be
		/// collected.
		/// </summary>
		public static object[] stack = new object[64];
		/// <summary>
		/// -1 when the stack is empty.
		/// </summary>
		public static int top = -1;
		/// <summary>
		/// Stands for null in Hashtables, which cannot hold null values; class_cache also uses it
		/// as its not-found mark.
		/// </summary>
		public static readonly NullConstant NULL = new NullConstant();

		static SimpleNode()
		{
			vf_global = vf_top = new VarFrame();
			fntab = new java.util.Hashtable();
		}

		public SimpleNode(int i)
		{
			id = i;
		}

		public virtual void jjtOpen()
		{
		}

		public virtual void jjtClose()
		{
		}

		public virtual void jjtSetParent(Node n)
		{
			parent = n;
		}

		public virtual void jjtAddChild(Node n, int i)
		{
			if (children == null)
			{
				// Children may arrive in any order. The array grows to the highest index, leaving
				// gaps null.
				children = new Node[i + 1];
			}
			else if (i >= children.Length)
			{
				Node[] c = new Node[i + 1];
				java.lang.System.arraycopy(children, 0, c, 0, children.Length);
				children = c;
			}
			children[i] = n;
		}

		public virtual int jjtGetNumChildren()
		{
			return children == null ? 0 : children.Length;
		}

		public override string ToString()
		{
			return JSParserTreeConstants.jjtNodeName[id];
		}

		public virtual string ToString(string prefix)
		{
			return prefix + ToString();
		}

		public virtual void dump(string prefix)
		{
			java.lang.System.@out.println(ToString(prefix) + " (line " + line + ")");
			for (int i = 0; i < jjtGetNumChildren(); i++)
			{
				child(i).dump(prefix + " ");
			}
		}

		public virtual int count_subtree()
		{
			int n = 1;
			for (int i = 0; i < jjtGetNumChildren(); i++)
			{
				n += child(i).count_subtree();
			}
			return n;
		}

		public virtual void interpret()
		{
			push(eval());
		}

		public virtual object eval()
		{
			throw new InterpException(line, "not an expression: " + ToString());
		}

		protected SimpleNode child(int i)
		{
			return (SimpleNode)children[i];
		}

		// Runs a statement: the one place where the current line is set (the debugger's hook point).
		public static void exec(SimpleNode s)
		{
			current_line = s.line;
			if (JS.dbg != null)
			{
				JS.dbg.atLine(current_line);
			}
			JS.visit();
			s.interpret();
		}

		// The value of child i, an expression.
		protected object value(int i)
		{
			JS.visit();
			return child(i).eval();
		}

		protected static bool halted()
		{
			return vf_top.had_break || vf_top.had_continue || vf_top.had_return;
		}

		protected void execChildren(int from)
		{
			// Stops after the first statement that sets break, continue or return on the current
			// frame.
			for (int i = from; i < jjtGetNumChildren() && !halted(); i++)
			{
				exec(child(i));
			}
		}

		public static void push(object v)
		{
			if (++top == stack.Length)
			{
				object[] s = new object[stack.Length * 2];
				java.lang.System.arraycopy(stack, 0, s, 0, stack.Length);
				stack = s;
			}
			stack[top] = v;
		}

		public static object pop()
		{
			object v = stack[top];
			stack[top--] = null;
			return v;
		}

		// Evaluates children [from, from+n) onto the stack and takes them off as an argument array.
		protected object[] arguments(int from, int n)
		{
			// Evaluated left to right, then popped in reverse so args keeps that order.
			for (int i = 0; i < n; i++)
			{
				push(value(from + i));
			}
			object[] args = new object[n];
			for (int i = n - 1; i >= 0; i--)
			{
				args[i] = pop();
			}
			return args;
		}

		// Variables hold values as they are, except null, which is kept as a NullConstant.
		public static object load(object stored)
		{
			return stored is NullConstant ? null : stored;
		}

		public static object store(object v)
		{
			return v == null ? NULL : v;
		}

		public static bool isVariable(string name)
		{
			return vf_top.getSymbol(name) != null;
		}

		// Assigns to the variable in the innermost frame that has it, else declares it global.
		public static void setVariable(string name, object v)
		{
			for (VarFrame f = vf_top; f != null; f = f.vf_next)
			{
				// A variable holding null stores NULL, so it is still found here.
				if (f.symtab.get(name) != null)
				{
					f.symtab.put(name, store(v));
					return;
				}
			}
			// Assigning to an unknown name creates a global.
			vf_global.symtab.put(name, store(v));
		}

		public static object callFunction(string name, FunctionSym f, object[] args)
		{
			VarFrame vf = new VarFrame();
			vf.setFunctionName(name);
			vf.setCallInfo(JS.map_name + " line " + current_line);
			for (int i = 0; i < f.args.Length; i++)
			{
				// Missing arguments are null, and extra ones are ignored.
				vf.declareSymbol(new Ident(f.args[i]), store(i < args.Length ? args[i] : null));
			}
			vf.vf_next = vf_top;
			// Restored afterwards so the caller's errors and debugger stops show the caller's
			// line.
			int line = current_line;
			vf_top = vf;
			JSDebug dbg = JS.dbg;
			// Only the thread that is dbg.DebugThread reports function entry and exit.
			if (dbg != null && dbg.DebugThread == java.lang.Thread.currentThread())
			{
				dbg.inFunction();
			}
			try
			{
				f.body.interpret();
			}
			finally
			{
				if (dbg != null && dbg.DebugThread == java.lang.Thread.currentThread())
				{
					dbg.exitFunction();
				}
				// The frame is popped even when the body throws, so vf_top is back on the caller.
				vf_top = vf.vf_next;
				current_line = line;
			}
			// A function that ends without return gives null.
			return vf.had_return ? vf.return_value : null;
		}

		// The class of a (possibly short) name: as given, else in an imported package (JS.importedPackages,
		// then java.lang and this package, as Java imports java.lang); null when there is none.
		private static java.util.Hashtable class_cache = new java.util.Hashtable();
		private static int class_cache_imports = -1;

		public static java.lang.Class chkClass(string name)
		{
			if (name == null)
			{
				return null;
			}
			int imports = JS.importedPackages == null ? 0 : JS.importedPackages.size();
			// The cache is dropped when the import count changes, since a short name may then
			// resolve differently.
			if (imports != class_cache_imports)
			{
				class_cache.clear();
				class_cache_imports = imports;
			}
			object c = class_cache.get(name);
			if (c != null)
			{
				// A cached NULL means not found, and as turns it into null without a new lookup.
				return c as java.lang.Class;
			}
			java.lang.Class cls = loadClass(name);
			// Only names without a dot are tried in packages.
			if (cls == null && StringImpl.indexOf(name, '.') < 0)
			{
				for (int i = 0; i <= imports + 1 && cls == null; i++)
				{
					// Imports are tried in order, then java.lang, then this package. The first
					// that loads wins.
					string pkg = i < imports ? (string)JS.importedPackages.elementAt(i) : i == imports ? "java.lang" : "com.peltevik.JSInterp";
					if (StringImpl.endsWith(pkg, ".*"))
					{
						pkg = StringImpl.substring(pkg, 0, StringImpl.length(pkg) - 2);
					}
					cls = loadClass(pkg + "." + name);
				}
			}
			class_cache.put(name, cls == null ? (object)NULL : cls);
			return cls;
		}

		private static java.lang.Class loadClass(string name)
		{
			try
			{
				return JS.jscl != null ? JS.jscl.loadClass(name) : java.lang.Class.forName(name);
			}
			catch (global::System.Exception)
			{
				// Any load failure counts as not found.
				return null;
			}
		}
	}
}
