using com.ms.vjsharp.lang;
using static com.peltevik.JSInterp.JSParserConstants;

namespace com.peltevik.JSInterp
{
	// A script: functions are defined first (so they may be called before their definition), then the
	// statements run. Whatever happens, the global state is left as it was outside any call.
	public class ASTCompilationUnit : SimpleNode
	{
		public ASTCompilationUnit(int id) : base(id)
		{
		}

		public override void interpret()
		{
			// The saved frame, value stack and try chain are restored in the finally block, so an
			// error escaping a nested call leaves no frames behind.
			VarFrame vf = vf_top;
			int stackTop = top;
			TryFrame tf = tf_top;
			try
			{
				for (int i = 0; i < jjtGetNumChildren(); i++)
				{
					if (child(i) is ASTFunction)
					{
						// The first pass only registers functions; the second pass runs everything
						// else.
						exec(child(i));
					}
				}
				// A top-level break, continue or return stops the script.
				for (int i = 0; i < jjtGetNumChildren() && !halted(); i++)
				{
					if (!(child(i) is ASTFunction))
					{
						exec(child(i));
					}
				}
			}
			catch (InterpException)
			{
				// Interpreter errors pass through as they are; only other exceptions are wrapped.
				throw;
			}
			catch (global::System.Exception e)
			{
				throw wrap(e);
			}
			finally
			{
				vf_top = vf;
				while (top > stackTop)
				{
					pop();
				}
				tf_top = tf;
				// Clearing the flags keeps a top-level return from stopping the next script run in
				// this frame.
				vf.had_break = vf.had_continue = vf.had_return = false;
			}
		}
	}

	// { statements } (also the empty statement, a case body, a list of for-loop expressions)
	public class ASTBlock : SimpleNode
	{
		public ASTBlock(int id) : base(id)
		{
		}

		public override void interpret()
		{
			execChildren(0);
		}
	}

	// expression ;
	public class ASTExprStmt : SimpleNode
	{
		public ASTExprStmt(int id) : base(id)
		{
		}

		public override void interpret()
		{
			value(0);
		}
	}

	// var a = e, b; — declares in the current frame (a function's, or the global one)
	public class ASTVarDecl : SimpleNode
	{
		public string[] names;
		public int[] inits;

		public ASTVarDecl(int id) : base(id)
		{
		}

		public override void interpret()
		{
			for (int k = 0; k < names.Length; k++)
			{
				// var a; leaves an existing variable of this frame as it is, while var a = e
				// always redeclares it.
				if (inits[k] >= 0 || vf_top.symtab.get(names[k]) == null)
				{
					vf_top.declareSymbol(new Ident(names[k]), store(inits[k] < 0 ? null : value(inits[k])));
				}
			}
		}

		public override string ToString()
		{
			return base.ToString() + " " + string.Join(", ", names);
		}
	}

	// function name(args) { body }
	public class ASTFunction : SimpleNode
	{
		public string name;
		public string[] args;

		public ASTFunction(int id) : base(id)
		{
		}

		public override void interpret()
		{
			FunctionSym f = new FunctionSym();
			f.name = name;
			f.args = args;
			f.body = child(0);
			// A later definition with the same name replaces the earlier one.
			fntab.put(name, f);
		}

		public override string ToString()
		{
			return base.ToString() + " " + name + "(" + string.Join(", ", args) + ")";
		}
	}

	// import a.b.*; (or a.b.C;) adds the package to JS.importedPackages — pragma words; is logged
	public class ASTDirective : SimpleNode
	{
		public int kind;
		public string text;

		public ASTDirective(int id) : base(id)
		{
		}

		public override void interpret()
		{
			if (kind != IMPORT)
			{
				JSLog.log.println("pragma " + text);
				return;
			}
			string pkg = text;
			int dot = StringImpl.lastIndexOf(pkg, '.');
			// When the text names a class, the package part before the last dot is imported
			// instead. A leading dot (dot == 0) is kept as it is.
			if (dot > 0 && chkClass(pkg) != null)
			{
				pkg = StringImpl.substring(pkg, 0, dot);
			}
			// Each package is added once, however often it is imported.
			if (!JS.importedPackages.contains(pkg))
			{
				JS.importedPackages.addElement(pkg);
			}
		}

		public override string ToString()
		{
			return base.ToString() + " " + tokenImage[kind] + " " + text;
		}
	}

	// if (cond) s1 [else s2]
	public class ASTIf : SimpleNode
	{
		public ASTIf(int id) : base(id)
		{
		}

		public override void interpret()
		{
			if (truth(value(0)))
			{
				exec(child(1));
			}
			else if (jjtGetNumChildren() > 2)
			{
				exec(child(2));
			}
		}
	}

	// while, do-while and for; init/cond/update/body are child indexes (-1: absent)
	public class ASTLoop : SimpleNode
	{
		public int kind;
		public int init = -1;
		public int cond = -1;
		public int update = -1;
		public int body = -1;

		public ASTLoop(int id) : base(id)
		{
		}

		public override void interpret()
		{
			if (init >= 0)
			{
				exec(child(init));
			}
			// do-while skips the condition on the first pass only.
			for (bool first = kind == DO; ; first = false)
			{
				if (!first && cond >= 0 && !truth(value(cond)))
				{
					break;
				}
				exec(child(body));
				VarFrame f = vf_top;
				// return leaves the flag set for the caller. break is consumed by this loop.
				// continue is cleared so the update runs.
				if (f.had_return)
				{
					break;
				}
				if (f.had_break)
				{
					f.had_break = false;
					break;
				}
				f.had_continue = false;
				if (update >= 0)
				{
					exec(child(update));
				}
			}
		}

		public override string ToString()
		{
			return base.ToString() + " " + tokenImage[kind];
		}
	}

	// switch (e) { case v: ... default: ... }: child 0 the value; labels[k] the child of case k's value
	// (-1: default), bodies[k] the child of its statements (a Block); cases fall through until break.
	public class ASTSwitch : SimpleNode
	{
		public int[] labels;
		public int[] bodies;

		public ASTSwitch(int id) : base(id)
		{
		}

		public override void interpret()
		{
			object v = value(0);
			int start = -1;
			// Case values are evaluated in source order until one matches.
			for (int k = 0; k < labels.Length && start < 0; k++)
			{
				if (labels[k] >= 0 && equal(v, value(labels[k])))
				{
					start = k;
				}
			}
			// default is used only when no case matches, wherever it stands.
			for (int k = 0; k < labels.Length && start < 0; k++)
			{
				if (labels[k] < 0)
				{
					start = k;
				}
			}
			// Bodies fall through from the start case until break, continue or return.
			for (int k = start < 0 ? labels.Length : start; k < labels.Length && !halted(); k++)
			{
				exec(child(bodies[k]));
			}
			// The switch consumes break; continue stays set for an enclosing loop.
			vf_top.had_break = false;
		}
	}

	// break; continue; return [e]; throw e;
	public class ASTJump : SimpleNode
	{
		public int kind;

		public ASTJump(int id) : base(id)
		{
		}

		public override void interpret()
		{
			switch (kind)
			{
			case BREAK:
				vf_top.had_break = true;
				break;
			case CONTINUE:
				vf_top.had_continue = true;
				break;
			case RETURN:
				vf_top.return_value = jjtGetNumChildren() > 0 ? value(0) : null;
				vf_top.had_return = true;
				break;
			default:
			{
				object v = value(0);
				// A thrown exception object is rethrown. Any other value becomes a
				// java.lang.Exception holding its string form.
				if (v is global::System.Exception)
				{
					throw wrap((global::System.Exception)v);
				}
				throw new JavaException(new java.lang.Exception(str(v)));
			}
			}
		}

		public override string ToString()
		{
			return base.ToString() + " " + tokenImage[kind];
		}
	}

	// try { } catch ([Type] e) { } ... finally { }: child 0 the try block, then one block per catch, then the
	// finally block. A catch receives the exception of the called code (JavaException) or the script error;
	// TryFrame records the frame and value stack to return to.
	public class ASTTry : SimpleNode
	{
		public string[] catchTypes;
		public string[] catchVars;
		public bool hasFinally;

		public ASTTry(int id) : base(id)
		{
		}

		public override void interpret()
		{
			TryFrame tf = new TryFrame();
			tf.var_frame = vf_top;
			tf.stack_top = top;
			tf.tf_next = tf_top;
			tf_top = tf;
			try
			{
				try
				{
					exec(child(0));
				}
				catch (global::System.Exception e) when (catchVars.Length > 0)
				{
					InterpException x = wrap(e);
					// The frame, value stack and try chain go back to their state at try entry
					// before a catch body runs.
					vf_top = tf.var_frame;
					while (top > tf.stack_top)
					{
						pop();
					}
					tf_top = tf.tf_next;
					java.lang.Exception ex = x.getException();
					int k = 0;
					// The first matching catch in source order wins. When none matches, the
					// wrapped error is rethrown after finally.
					while (k < catchTypes.Length && !catches(k, ex))
					{
						k++;
					}
					if (k == catchTypes.Length)
					{
						throw x;
					}
					// The catch variable is put into the current frame, replacing any variable of
					// that name.
					vf_top.symtab.put(catchVars[k], store(ex));
					exec(child(1 + k));
				}
			}
			finally
			{
				tf_top = tf.tf_next;
				if (hasFinally)
				{
					VarFrame f = vf_top;
					// The try body's jump is saved so the finally body can run. A break, continue
					// or return in finally wins; otherwise the saved jump is restored.
					bool b = f.had_break, c = f.had_continue, r = f.had_return;
					object rv = f.return_value;
					f.had_break = f.had_continue = f.had_return = false;
					exec(child(jjtGetNumChildren() - 1));
					if (!halted())
					{
						f.had_break = b;
						f.had_continue = c;
						f.had_return = r;
						f.return_value = rv;
					}
				}
			}
		}

		private bool catches(int k, java.lang.Exception ex)
		{
			// An empty type, catch (e), catches everything.
			if (catchTypes[k].Length == 0)
			{
				return true;
			}
			java.lang.Class c = chkClass(catchTypes[k]);
			if (c == null)
			{
				throw new InterpException("unknown class " + catchTypes[k]);
			}
			return typeOfClass(c).IsInstanceOfType(ex);
		}
	}
}
