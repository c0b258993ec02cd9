/*
 * Expression nodes of the interpreter tree: each eval computes a value from its child nodes and
 * the shared interpreter state (the variable frame vf_top, the function table fntab, the -defobj
 * object). ASTReference walks a head plus .name, (args) and [index] suffixes, resolving variables,
 * script functions, methods of the default object or static members of a class. ASTAssign and the
 * ++/-- forms of ASTUnary pass to ASTReference.modify, which walks to the holder of the last
 * suffix, then reads and writes through it. jjtClose has to run before eval, because it fills the
 * table that maps each suffix to its child nodes.
 */
using static com.peltevik.JSInterp.JSParserConstants;

namespace com.peltevik.JSInterp
{
	// 12, 3L, 1.5, 'c', "s", true, false, null
	public class ASTLiteral : SimpleNode
	{
		public object value;

		public ASTLiteral(int id) : base(id)
		{
		}

		public override object eval()
		{
			return value;
		}

		public override string ToString()
		{
			// Strings are quoted so that a string literal can be told apart from other literals
			// when the tree is printed.
			return base.ToString() + " " + (value is string ? "\"" + value + "\"" : str(value));
		}
	}

	// c ? a : b
	public class ASTCond : SimpleNode
	{
		public ASTCond(int id) : base(id)
		{
		}

		public override object eval()
		{
			// Only the chosen branch is evaluated.
			return truth(value(0)) ? value(1) : value(2);
		}
	}

	// a op b (op: a binary operator token kind); for instanceof, typeName is the class and there is one child
	public class ASTBinary : SimpleNode
	{
		public int op;
		public string typeName;

		public ASTBinary(int id) : base(id)
		{
		}

		public override object eval()
		{
			switch (op)
			{
			case SC_AND:
				// The second operand is evaluated only when it is needed, and the result is a
				// bool, not either operand.
				return truth(value(0)) && truth(value(1));
			case SC_OR:
				return truth(value(0)) || truth(value(1));
			case EQ:
				return equal(value(0), value(1));
			case NE:
				return !equal(value(0), value(1));
			case INSTANCEOF:
			{
				object v = value(0);
				java.lang.Class c = chkClass(typeName);
				if (c == null)
				{
					throw new InterpException("unknown class " + typeName);
				}
				// A null value is never an instance; the class is mapped to its .NET type for the
				// check.
				return v != null && typeOfClass(c).IsInstanceOfType(v);
			}
			}
			return binary(op, value(0), value(1));
		}

		public override string ToString()
		{
			return base.ToString() + " " + tokenImage[op] + (typeName == null ? "" : " " + typeName);
		}
	}

	// op a (+ - ! ~ typeof ++ --) and a++ a-- (prefix false)
	public class ASTUnary : SimpleNode
	{
		public int op;
		public bool prefix;

		public ASTUnary(int id) : base(id)
		{
		}

		public override object eval()
		{
			switch (op)
			{
			case INCR:
			case DECR:
				// A null rhs makes modify step by 1, and a postfix form makes it return the old
				// value.
				return ((ASTReference)child(0)).modify(op == INCR ? PLUSASSIGN : MINUSASSIGN, null, !prefix);
			case BANG:
				return !truth(value(0));
			case TYPEOF:
			{
				ASTReference r = child(0) as ASTReference;
				// For a bare name that is neither a variable nor a class, this gives "undefined"
				// instead of the error value(0) would throw.
				return r != null && r.isUndefined() ? "undefined" : typeOf(value(0));
			}
			}
			object v = value(0);
			object p = prim(v);
			if (op == MINUS && p is double)
			{
				return -(double)p;
			}
			if (p is int || p is char || p is long)
			{
				// int, char and long are widened to long so that one path serves unary minus, ~
				// and plus; for example -'a' gives 97, then -97, returned as int.
				long l = p is long ? (long)p : p is char ? (char)p : (int)p;
				l = op == MINUS ? -l : op == TILDE ? ~l : l;
				return p is long ? (object)l : (int)l;
			}
			// Unary plus leaves a double unchanged, while ~ on a double falls through to the
			// error.
			if (op == PLUS && p is double)
			{
				return p;
			}
			throw new InterpException("bad operand for " + tokenImage[op] + ": " + str(v));
		}

		public override string ToString()
		{
			return base.ToString() + " " + tokenImage[op] + (prefix ? "" : " (postfix)");
		}
	}

	// target = e, target op= e (child 0 an assignable Reference)
	public class ASTAssign : SimpleNode
	{
		public int op;

		public ASTAssign(int id) : base(id)
		{
		}

		public override object eval()
		{
			return ((ASTReference)child(0)).modify(op, child(1), false);
		}

		public override string ToString()
		{
			return base.ToString() + " " + tokenImage[op];
		}
	}

	// new Name(args)
	public class ASTNew : SimpleNode
	{
		public string className;
		public int argc;

		public ASTNew(int id) : base(id)
		{
		}

		public override object eval()
		{
			java.lang.Class c = chkClass(className);
			if (c == null)
			{
				throw new InterpException("unknown class " + className);
			}
			return construct(c, arguments(0, argc));
		}

		public override string ToString()
		{
			return base.ToString() + " " + className;
		}
	}

	// A name or primary followed by suffixes: head (a variable, function, class or package name), "this"
	// (the -defobj object) or child 0 (a literal, "(e)" or new), then .name, (args) and [index] in turn.
	// A head name that is not a variable starts a class name: the shortest prefix a.b.C that names a class
	// (chkClass) gives its static members. f(args) calls a script function, else a method of the -defobj object.
	public class ASTReference : SimpleNode
	{
		public const int MEMBER = 0;
		public const int CALL = 1;
		public const int INDEX = 2;

		public string head;
		public bool isThis;
		public int[] kinds;
		public string[] names;
		public int[] argc;
		/// <summary>
		/// This holds the child index of each suffix's first child: the first argument of a call,
		/// or the index expression.
		/// </summary>
		private int[] first;
		private java.lang.Class resolved;
		private int resolvedLen = -1;

		public ASTReference(int id) : base(id)
		{
		}

		public override void jjtClose()
		{
			first = new int[kinds.Length];
			// When there is neither a head name nor "this", child 0 is the head expression, so
			// suffix children start at 1. For (e).f(a,b)[i] the suffixes are MEMBER, CALL (2
			// arguments), INDEX, which gives first = [1, 1, 3].
			int c = head == null && !isThis ? 1 : 0;
			for (int k = 0; k < kinds.Length; k++)
			{
				first[k] = c;
				c += kinds[k] == CALL ? argc[k] : kinds[k] == INDEX ? 1 : 0;
			}
		}

		public bool isAssignable()
		{
			int n = kinds.Length;
			// A target can be assigned when its last suffix is not a call; a bare reference also
			// needs a head name.
			return n == 0 ? head != null : kinds[n - 1] != CALL;
		}

		public bool isUndefined()
		{
			return head != null && kinds.Length == 0 && !isVariable(head) && chkClass(head) == null;
		}

		public override object eval()
		{
			return walk(kinds.Length);
		}

		static object defaultObject()
		{
			return JS.defobj == null ? null : load(vf_top.getSymbol(JS.defobj));
		}

		// the value of the head and the suffixes [0, end)
		private object walk(int end)
		{
			int k = 0;
			object cur;
			if (isThis)
			{
				cur = defaultObject();
			}
			else if (head == null)
			{
				cur = value(0);
			}
			else if (end > 0 && kinds[0] == CALL)
			{
				object[] args = arguments(first[0], argc[0]);
				// A script function in fntab comes before a method of the same name on the default
				// object.
				FunctionSym f = (FunctionSym)fntab.get(head);
				object d = f == null ? defaultObject() : null;
				if (f == null && d == null)
				{
					throw new InterpException("undefined function " + head);
				}
				cur = f != null ? callFunction(head, f, args) : callMethod(d, head, args);
				k = 1;
			}
			else
			{
				object v = vf_top.getSymbol(head);
				cur = v != null ? load(v) : resolveClass(end, out k);
			}
			for (; k < end; k++)
			{
				switch (kinds[k])
				{
				case MEMBER:
					// A member followed by a call is a method call and uses up both suffixes.
					if (k + 1 < end && kinds[k + 1] == CALL)
					{
						cur = callMethod(cur, names[k], arguments(first[k + 1], argc[k + 1]));
						k++;
					}
					else
					{
						cur = getField(cur, names[k]);
					}
					break;
				case INDEX:
					cur = getElement(cur, toInt(value(first[k])));
					break;
				default:
					// This is reached by a call that does not follow a member, as in (e)() or
					// f()().
					throw new InterpException("not a function: " + str(cur));
				}
			}
			return cur;
		}

		private ClassInst resolveClass(int end, out int k)
		{
			// The class found earlier by this node is reused only when its dotted prefix fits
			// within the suffixes being walked.
			if (resolved != null && resolvedLen <= end)
			{
				k = resolvedLen;
				return new ClassInst(resolved, null);
			}
			string name = head;
			for (k = 0; ; k++)
			{
				java.lang.Class c = chkClass(name);
				if (c != null)
				{
					resolved = c;
					resolvedLen = k;
					return new ClassInst(c, null);
				}
				// The dotted name stops growing at the last suffix, at a non-member suffix, or at
				// a member that is called as a method. For a.b.C.m(), the names "a" and "a.b" are
				// tried, then "a.b.C" resolves with k = 2, and walk goes on to call m.
				if (k >= end || kinds[k] != MEMBER || (k + 1 < end && kinds[k + 1] == CALL))
				{
					break;
				}
				name = name + "." + names[k];
			}
			throw new InterpException(k == 0 ? "undefined variable " + head : "no variable or class " + name);
		}

		// Assigns (op ASSIGN) or updates (a compound assignment kind; rhs null: by 1) the target; returns
		// the new value, or the old one for a postfix ++/--.
		public object modify(int op, SimpleNode rhs, bool post)
		{
			int n = kinds.Length;
			// The holder and the index are evaluated once, before the rhs, and they are reused for
			// both the read and the write.
			object holder = n == 0 ? null : walk(n - 1);
			int index = n > 0 && kinds[n - 1] == INDEX ? toInt(value(first[n - 1])) : 0;
			object old = null;
			if (op != ASSIGN)
			{
				if (n == 0)
				{
					object v = vf_top.getSymbol(head);
					if (v == null)
					{
						throw new InterpException("undefined variable " + head);
					}
					old = load(v);
				}
				else
				{
					old = kinds[n - 1] == MEMBER ? getField(holder, names[n - 1]) : getElement(holder, index);
				}
			}
			object nv;
			if (rhs == null)
			{
				old = prim(old);
				if (!(old is int || old is long || old is double || old is char))
				{
					throw new InterpException("bad operand for " + (op == PLUSASSIGN ? "++" : "--") + ": " + str(old));
				}
				nv = binary(op == PLUSASSIGN ? PLUS : MINUS, old, 1);
				// A char stays a char: for 'a'++ the int result 98 is cast back to 'b'.
				if (old is char)
				{
					nv = (char)(int)nv;
				}
			}
			else
			{
				JS.visit();
				object r = rhs.eval();
				// compound is indexed by op - PLUSASSIGN, so the compound assignment token kinds
				// must be consecutive and in the same order as this table; for example PLUSASSIGN
				// + 2 selects STAR.
				nv = op == ASSIGN ? r : binary(compound[op - PLUSASSIGN], old, r);
			}
			if (n == 0)
			{
				setVariable(head, nv);
			}
			else if (kinds[n - 1] == MEMBER)
			{
				setField(holder, names[n - 1], nv);
			}
			else
			{
				setElement(holder, index, nv);
			}
			// For a postfix step, the returned old value has already gone through prim.
			return post ? old : nv;
		}

		private static readonly int[] compound = { PLUS, MINUS, STAR, SLASH, BIT_AND, BIT_OR, XOR, REM, LSHIFT, RSIGNEDSHIFT, RUNSIGNEDSHIFT };

		public override string ToString()
		{
			java.lang.StringBuffer sb = new java.lang.StringBuffer().append(base.ToString()).append(" ");
			sb.append(isThis ? "this" : head == null ? "(...)" : head);
			for (int k = 0; k < kinds.Length; k++)
			{
				sb.append(kinds[k] == MEMBER ? "." + names[k] : kinds[k] == CALL ? "()" : "[]");
			}
			return sb.ToString();
		}
	}
}
