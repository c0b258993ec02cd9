/*
 * Gives script values their Java meaning and connects scripts to C# members by reflection.
 * Operators first pass values through prim, which folds sized integers and java.lang wrappers into
 * int, long, double, bool, char or string. rank then orders numbers for promotion in equal, truth
 * and binary, and str with dstr prints them the Java way. For calls, cost scores how well an
 * argument fits a parameter and pick sums those scores over the overloads. invoke converts the
 * arguments with convert, runs the member after JS.dispatchCheck, copies array contents back and
 * turns thrown exceptions into script errors through wrap.
 */
using System.Reflection;
using com.ms.vjsharp.lang;
using static com.peltevik.JSInterp.JSParserConstants;

namespace com.peltevik.JSInterp
{
	// Values: C# values as they are — int (integer literals), long, double, char, bool, string, null,
	// com.peltevik.JSInterp.Array, any object; java.lang.Integer etc. count as their primitive in operators.
	// A class named in a script is a ClassInst with no instance (its static members).
	// Calls of C# methods choose the overload from the run-time argument types (exact, then widening,
	// boxing into java.lang wrappers, then narrowing), go through JS.dispatchCheck, and turn an
	// exception of the called method into a JavaException.
	public partial class SimpleNode
	{
		/// <summary>
		/// Used for field, property and instance-method lookups; FlattenHierarchy lets inherited
		/// static members be found on a subclass, and only public members are ever seen.
		/// </summary>
		const BindingFlags Members = BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance | BindingFlags.FlattenHierarchy;

		// int for the integral types and char, long, double for float/double; java.lang wrappers unboxed
		public static object prim(object v)
		{
			// Smaller integers widen to int, uint goes to long because it can exceed int, and
			// float or decimal become double.
			switch (v)
			{
			case null:
			case int _:
			case long _:
			case double _:
			case bool _:
			case char _:
			case string _:
				return v;
			case short s: return (int)s;
			case sbyte b: return (int)b;
			case byte b: return (int)b;
			case ushort u: return (int)u;
			case uint u: return (long)u;
			case ulong u: return (long)u;
			case float f: return (double)f;
			case decimal d: return (double)d;
			case java.lang.Integer i: return i.intValue();
			case java.lang.Short s: return s.intValue();
			case java.lang.Byte b: return b.intValue();
			case java.lang.Long l: return l.longValue();
			// Must follow the Integer, Short, Byte and Long cases: any other Number, such as Float
			// or Double, becomes its double value, and putting this case first would turn an
			// Integer into a double.
			case java.lang.Number n: return n.doubleValue();
			case java.lang.Boolean z: return z.booleanValue();
			case java.lang.Character c: return c.charValue();
			}
			return v;
		}

		// 1 int/char, 2 long, 3 double, 0 not a number (of a prim value)
		static int rank(object p)
		{
			// char shares rank 1 with int, so 'a' + 1 is arithmetic on 97 and 1 and gives an int;
			// bool, string, null and objects rank 0.
			return p is int || p is char ? 1 : p is long ? 2 : p is double ? 3 : 0;
		}

		static long toLong(object p)
		{
			// Expects a value already passed through prim; a double is truncated toward zero, so
			// 3.9 gives 3 and -3.9 gives -3.
			switch (p)
			{
			case int i: return i;
			case char c: return c;
			case long l: return l;
			case double d: return (long)d;
			}
			throw new InterpException("not a number: " + str(p));
		}

		static double toDouble(object p)
		{
			return p is double d ? d : toLong(p);
		}

		public static int toInt(object v)
		{
			// Unwrapping first lets java.lang.Integer and the like be used as ints; the error
			// message names the value as the script passed it.
			object p = prim(v);
			if (rank(p) == 0)
			{
				throw new InterpException("not a number: " + str(v));
			}
			// The cast keeps the low 32 bits, so a long 4294967297 gives 1 and a double 2.7 gives
			// 2.
			return (int)toLong(p);
		}

		// The script's string form of a value (Java's)
		public static string str(object v)
		{
			switch (v)
			{
			case null: return "null";
			case string s: return s;
			// Written in lower case to match Java, where C# would write True.
			case bool b: return b ? "true" : "false";
			case double d: return dstr(d);
			case float f: return dstr(f);
			}
			// int, long, char and objects use their own ToString, so a java.util.Vector prints as
			// [one, 2].
			return v.ToString();
		}

		static string dstr(double d)
		{
			if (double.IsNaN(d) || double.IsInfinity(d))
			{
				return double.IsNaN(d) ? "NaN" : d > 0 ? "Infinity" : "-Infinity";
			}
			// E.g. 3.0 gives "3.0"; 10000000.0 fails the bound and takes the scientific path
			// below.
			if (d == global::System.Math.Floor(d) && global::System.Math.Abs(d) < 1e7)
			{
				return ((long)d).ToString() + ".0";
			}
			// "R" gives the shortest digits that read back to the same double, and the invariant
			// culture keeps the decimal point a period in every locale.
			string s = d.ToString("R", global::System.Globalization.CultureInfo.InvariantCulture);
			if ((global::System.Math.Abs(d) >= 1e7 || global::System.Math.Abs(d) < 1e-3) && s.IndexOf('E') < 0)
			{
				// outside 10^-3 .. 10^7 Java writes the same shortest digits as d.dddE<n>
				s = d.ToString("E" + (s.Replace("-", "").Replace(".", "").Trim('0').Length - 1), global::System.Globalization.CultureInfo.InvariantCulture);
			}
			int e = s.IndexOf('E');
			if (e < 0)
			{
				return s;
			}
			string m = s.Substring(0, e);
			// int.Parse drops the plus sign and leading zeros of the .NET exponent, and a mantissa
			// without a point gets .0, so 1E+007 becomes 1.0E7 and 1E-004 becomes 1.0E-4.
			return (m.IndexOf('.') < 0 ? m + ".0" : m) + "E" + int.Parse(s.Substring(e + 1));
		}

		public static bool truth(object v)
		{
			object p = prim(v);
			switch (p)
			{
			case null: return false;
			case bool b: return b;
			case string s: return s.Length > 0;
			}
			int r = rank(p);
			// Numbers are true when nonzero, so the char '\0' and 0.0 are false; any other object,
			// including an empty Array, counts as true.
			return r == 0 || (r == 3 ? toDouble(p) != 0 : toLong(p) != 0);
		}

		public static string typeOf(object v)
		{
			object p = prim(v);
			// A char or java.lang.Character reports "string" and null reports "object"; int, long
			// and double all report "number".
			return p is bool ? "boolean" : p is string || p is char ? "string" : rank(p) > 0 ? "number" : "object";
		}

		static string typeName(object v)
		{
			return v == null ? "null" : javaName(v.GetType());
		}

		static string javaName(global::System.Type t)
		{
			return java.lang.Class.FromType(t).getName();
		}

		public static bool equal(object a, object b)
		{
			// Both sides are unwrapped first, so a java.lang.Integer 3 equals the int 3.
			a = prim(a);
			b = prim(b);
			if (a == null || b == null)
			{
				return a == null && b == null;
			}
			int ra = rank(a);
			int rb = rank(b);
			if (ra > 0 && rb > 0)
			{
				// Numbers compare by value in the wider type: 3 == 3.0 compares as doubles and is
				// true, and 'a' == 97 compares as longs and is true.
				return ra == 3 || rb == 3 ? toDouble(a) == toDouble(b) : toLong(a) == toLong(b);
			}
			if (a is bool || a is string)
			{
				// bool and string compare by content; a string never equals a number, so "1" == 1
				// is false, and other objects are equal only when they are the same instance.
				return a.Equals(b);
			}
			return ReferenceEquals(a, b);
		}

		// The binary operators other than && || == != instanceof, with Java's numeric promotion; + joins strings.
		public static object binary(int op, object a, object b)
		{
			object x = prim(a);
			object y = prim(b);
			// Checked before any numeric rule and joining the original operands; with
			// left-to-right evaluation 1 + 2 + "x" + 1 + 2 gives "3x12".
			if (op == PLUS && (x is string || y is string))
			{
				return str(a) + str(b);
			}
			int rx = rank(x);
			int ry = rank(y);
			// Two bools support only &, | and ^; every other operator on them, comparisons
			// included, falls through to the error at the end.
			if (x is bool && y is bool)
			{
				bool p = (bool)x, q = (bool)y;
				switch (op)
				{
				case BIT_AND: return p & q;
				case BIT_OR: return p | q;
				case XOR: return p ^ q;
				}
			}
			else if (rx > 0 && ry > 0)
			{
				// Shifts take no double operand, and the result type follows the left operand
				// alone, as in Java, so an int shifted by a long count stays int.
				if (op == LSHIFT || op == RSIGNEDSHIFT || op == RUNSIGNEDSHIFT)
				{
					if (rx == 3 || ry == 3)
					{
						throw new InterpException("bad operands for " + tokenImage[op] + ": " + typeName(a) + ", " + typeName(b));
					}
					// C# masks the count to the low 5 bits for int and 6 bits for long, the same
					// as Java, so 1 << 33 gives 2.
					int n = (int)toLong(y);
					if (rx == 2)
					{
						long l = toLong(x);
						return op == LSHIFT ? l << n : op == RSIGNEDSHIFT ? l >> n : (long)((ulong)l >> n);
					}
					int i = (int)toLong(x);
					// The unsigned shift goes through uint: -17 >>> 28 reads -17 as 4294967279 and
					// gives 15, where -17 >> 28 gives -1.
					return op == LSHIFT ? i << n : op == RSIGNEDSHIFT ? i >> n : (int)((uint)i >> n);
				}
				// Java's binary promotion: the wider rank decides, so int with long computes in
				// long and anything with a double computes in double.
				int r = rx > ry ? rx : ry;
				if (r == 3)
				{
					// Division by zero here yields Infinity or NaN rather than an exception, and
					// bitwise operators on doubles fall through to the error.
					double p = toDouble(x), q = toDouble(y);
					switch (op)
					{
					case PLUS: return p + q;
					case MINUS: return p - q;
					case STAR: return p * q;
					case SLASH: return p / q;
					case REM: return p % q;
					case LT: return p < q;
					case GT: return p > q;
					case LE: return p <= q;
					case GE: return p >= q;
					}
				}
				else
				{
					// int and long both compute in 64 bits; for int results the final cast wraps
					// like Java, so 2147483647 + 1 gives 2147483648 and then -2147483648.
					long p = toLong(x), q = toLong(y);
					long v;
					switch (op)
					{
					case PLUS: v = p + q; break;
					case MINUS: v = p - q; break;
					case STAR: v = p * q; break;
					case SLASH:
					case REM:
						if (q == 0)
						{
							throw new JavaException(new java.lang.ArithmeticException("/ by zero"));
						}
						// Division by -1 is done as negation and the remainder as 0, because .NET
						// raises an overflow for long.MinValue / -1 where Java yields
						// long.MinValue; otherwise 7 / 2 gives 3 and 7 % 3 gives 1.
						v = q == -1 ? (op == SLASH ? -p : 0) : op == SLASH ? p / q : p % q;
						break;
					case BIT_AND: v = p & q; break;
					case BIT_OR: v = p | q; break;
					case XOR: v = p ^ q; break;
					case LT: return p < q;
					case GT: return p > q;
					case LE: return p <= q;
					case GE: return p >= q;
					// Setting r to 0 makes both returns below miss, so an operator not listed
					// reaches the error.
					default: v = 0; r = 0; break;
					}
					if (r == 1)
					{
						return (int)v;
					}
					if (r == 2)
					{
						return v;
					}
				}
			}
			// Reached for a bool mixed with a number, non-numeric objects, bitwise operators on
			// doubles and operators undefined for bools.
			throw new InterpException("bad operands for " + tokenImage[op] + ": " + typeName(a) + ", " + typeName(b));
		}

		// Reflection -------------------------------------------------------------------------------------

		// The cost of passing v for a parameter of type t: 0 exact, more for widening, boxing, narrowing; -1 impossible.
		static int cost(object v, global::System.Type t)
		{
			if (t.IsByRef || t.IsPointer)
			{
				return -1;
			}
			if (v == null)
			{
				// null fits any reference type at a small cost but never a value type.
				return t.IsValueType ? -1 : 1;
			}
			if (v.GetType() == t)
			{
				return 0;
			}
			// object accepts everything but costs 20, so any more specific parameter wins over it.
			if (t == typeof(object))
			{
				return 20;
			}
			if (t.IsInstanceOfType(v))
			{
				return 2;
			}
			object p = prim(v);
			int r = rank(p);
			// A value unwrapped from a java.lang wrapper pays 3 more, so an overload that takes
			// the wrapper type itself is preferred.
			int unbox = v is java.lang.Number || v is java.lang.Boolean || v is java.lang.Character ? 3 : 0;
			// bool, char and string take only their own kind: an int 65 never fits a char
			// parameter, and a char never fits a string one.
			if (t == typeof(bool))
			{
				return p is bool ? 1 + unbox : -1;
			}
			if (t == typeof(char))
			{
				return p is char ? 1 + unbox : -1;
			}
			if (t == typeof(string))
			{
				return p is string ? 1 : -1;
			}
			if (t.IsPrimitive)
			{
				if (r == 0)
				{
					return -1;
				}
				// tr is the target's rank on the same scale as rank; the short and byte types are
				// marked small because they sit below an int source.
				int tr = t == typeof(double) || t == typeof(float) ? 3 : t == typeof(long) || t == typeof(ulong) ? 2 : 1;
				bool small = t == typeof(short) || t == typeof(sbyte) || t == typeof(byte) || t == typeof(ushort);
				if (tr >= r && !small)
				{
					// Widening costs 1 plus the rank gap, one more for float and one more from a
					// char: int to long is 2, int to double 3, int to float 4, char to int 2.
					return unbox + 1 + tr - r + (t == typeof(float) ? 1 : 0) + (p is char ? 1 : 0);
				}
				// Narrowing starts at 10 so it loses to any widening or boxing choice: double to
				// int costs 12, long to int 11, int to short 11.
				return unbox + 10 + r - tr + (small ? 1 : 0);
			}
			if (t.Namespace == "java.lang" && (typeof(java.lang.Number).IsAssignableFrom(t) || t == typeof(java.lang.Boolean) || t == typeof(java.lang.Character)))
			{
				// A wrapper target costs the conversion to its constructor's primitive parameter
				// plus 4: an int costs 4 for java.lang.Integer and 6 for java.lang.Long.
				ConstructorInfo c = wrapperCtor(t);
				int k = c == null ? -1 : cost(p, c.GetParameters()[0].ParameterType);
				return k < 0 ? -1 : k + 4;
			}
			// The flat cost of 5 ignores how well the elements fit, and an empty Array fits every
			// array type.
			if (t.IsArray && v is Array)
			{
				Array a = (Array)v;
				for (int i = 0; i < a.length; i++)
				{
					if (cost(a.get(i), t.GetElementType()) < 0)
					{
						return -1;
					}
				}
				return 5;
			}
			return -1;
		}

		static ConstructorInfo wrapperCtor(global::System.Type t)
		{
			// Takes the first public constructor, in reflection order, whose single parameter is
			// primitive, so for java.lang.Integer the int constructor is chosen over the String
			// one.
			foreach (ConstructorInfo c in t.GetConstructors())
			{
				ParameterInfo[] ps = c.GetParameters();
				if (ps.Length == 1 && ps[0].ParameterType.IsPrimitive)
				{
					return c;
				}
			}
			return null;
		}

		/// <summary>
		/// Produces the value actually passed for type t, following the same cases as cost and
		/// assuming cost accepted the value.
		/// </summary>
		static object convert(object v, global::System.Type t)
		{
			if (v == null || t.IsInstanceOfType(v))
			{
				return v;
			}
			object p = prim(v);
			// Also unwraps java.lang wrappers whose primitive already fits, e.g. a
			// java.lang.Integer for an int parameter.
			if (t == typeof(bool) || t == typeof(char) || t == typeof(string) || t.IsInstanceOfType(p))
			{
				return p;
			}
			// Numeric targets cast from the 64-bit or double form, so narrowing truncates and
			// wraps: 3.9 into int gives 3, and 300 into byte gives 44.
			switch (global::System.Type.GetTypeCode(t))
			{
			case global::System.TypeCode.SByte: return (sbyte)toLong(p);
			case global::System.TypeCode.Byte: return (byte)toLong(p);
			case global::System.TypeCode.Int16: return (short)toLong(p);
			case global::System.TypeCode.UInt16: return (ushort)toLong(p);
			case global::System.TypeCode.Int32: return (int)toLong(p);
			case global::System.TypeCode.UInt32: return (uint)toLong(p);
			case global::System.TypeCode.Int64: return toLong(p);
			case global::System.TypeCode.UInt64: return (ulong)toLong(p);
			case global::System.TypeCode.Single: return (float)toDouble(p);
			case global::System.TypeCode.Double: return toDouble(p);
			}
			if (t.IsArray && v is Array)
			{
				Array a = (Array)v;
				// A new C# array is filled with converted elements; invoke copies its contents
				// back into the script Array after the call.
				global::System.Array arr = global::System.Array.CreateInstance(t.GetElementType(), a.length);
				for (int i = 0; i < a.length; i++)
				{
					arr.SetValue(convert(a.get(i), t.GetElementType()), i);
				}
				return arr;
			}
			ConstructorInfo c = wrapperCtor(t);
			// What is left is a java.lang wrapper, built from the primitive converted to its
			// constructor's type, e.g. an int 5 becomes new java.lang.Long(5L).
			return c.Invoke(new object[] { convert(p, c.GetParameters()[0].ParameterType) });
		}

		// The applicable member with the lowest total cost for args, or null.
		static MethodBase pick(MethodBase[] cands, string name, object[] args)
		{
			// A null name matches any member, as for constructors; e.g. for args (1, 2), f(long,
			// long) costs 4 and f(double, int) costs 3, so the latter wins.
			MethodBase best = null;
			int bestCost = int.MaxValue;
			foreach (MethodBase m in cands)
			{
				// Only exact arity counts, so params arrays and optional parameters are not
				// expanded.
				if ((name != null && m.Name != name) || m.ContainsGenericParameters)
				{
					continue;
				}
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length != args.Length)
				{
					continue;
				}
				int c = 0;
				for (int i = 0; i < ps.Length && c >= 0; i++)
				{
					int k = cost(args[i], ps[i].ParameterType);
					c = k < 0 ? -1 : c + k;
				}
				// Strict less-than keeps the first of equal-cost candidates in reflection order.
				if (c >= 0 && c < bestCost)
				{
					best = m;
					bestCost = c;
				}
			}
			return best;
		}

		static string signature(string name, object[] args)
		{
			java.lang.StringBuffer sb = new java.lang.StringBuffer().append(name).append("(");
			for (int i = 0; i < args.Length; i++)
			{
				sb.append(i == 0 ? "" : ", ").append(typeName(args[i]));
			}
			return sb.append(")").ToString();
		}

		public static global::System.Type typeOfClass(java.lang.Class c)
		{
			return c.ToType();
		}

		// Calls method name of target (an object, or a ClassInst for the static methods of a class).
		public static object callMethod(object target, string name, object[] args)
		{
			if (target == null)
			{
				throw new InterpException("null value has no method " + name);
			}
			ClassInst ci = target as ClassInst;
			// A ClassInst supplies its class and its instance, which is null for a class named in
			// a script, so only static methods are searched then.
			global::System.Type type = ci != null ? typeOfClass(ci.clazz) : target.GetType();
			object obj = ci != null ? ci.instance : target;
			BindingFlags flags = obj == null ? BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy : Members;
			MethodBase m = pick(type.GetMethods(flags), name, args);
			if (m == null && obj != null)
			{
				// Java's methods of String and Object through the J# runtime helpers (s.length(), o.toString())
				object[] hargs = new object[args.Length + 1];
				// The receiver becomes the first argument, so helper methods are matched against
				// it along with the script arguments; String helpers are tried only for strings,
				// Object helpers for any object.
				hargs[0] = obj;
				java.lang.System.arraycopy(args, 0, hargs, 1, args.Length);
				m = obj is string ? pick(typeof(StringImpl).GetMethods(), name, hargs) : null;
				if (m == null)
				{
					m = pick(typeof(ObjectImpl).GetMethods(), name, hargs);
				}
				if (m != null)
				{
					return invoke(type, m, null, hargs);
				}
			}
			if (m == null)
			{
				throw new InterpException("no method " + signature(name, args) + " in " + javaName(type));
			}
			return invoke(type, m, m.IsStatic ? null : obj, args);
		}

		public static object construct(java.lang.Class cls, object[] args)
		{
			global::System.Type type = typeOfClass(cls);
			MethodBase m = pick(type.GetConstructors(), null, args);
			// An abstract class is refused even when a constructor fits.
			if (m == null || type.IsAbstract)
			{
				throw new InterpException("no constructor " + signature(cls.getName(), args));
			}
			return invoke(type, m, null, args);
		}

		static object invoke(global::System.Type type, MethodBase m, object obj, object[] args)
		{
			ParameterInfo[] ps = m.GetParameters();
			object[] conv = new object[args.Length];
			// The declared parameter types as java.lang.Class values, passed to JS.dispatchCheck
			// together with the member name or <init> for constructors.
			java.lang.Class[] pcls = new java.lang.Class[ps.Length];
			for (int i = 0; i < ps.Length; i++)
			{
				conv[i] = convert(args[i], ps[i].ParameterType);
				pcls[i] = java.lang.Class.FromType(ps[i].ParameterType);
			}
			try
			{
				// Runs inside the try, so an InterpException from it passes through unchanged and
				// any other exception is wrapped like one from the member.
				JS.dispatchCheck(java.lang.Class.FromType(type), m is ConstructorInfo ? "<init>" : m.Name, pcls, JS.map_name, current_line);
				object r = m is ConstructorInfo ? ((ConstructorInfo)m).Invoke(conv) : m.Invoke(obj, conv);
				// arrays are passed by reference: what the method wrote into a copy goes back to the script Array
				for (int i = 0; i < ps.Length; i++)
				{
					// Only arguments that were script Arrays converted into C# arrays are copied
					// back, element by element, so the script sees what the member wrote.
					for (int j = 0; args[i] is Array && conv[i] is global::System.Array && j < ((Array)args[i]).length; j++)
					{
						((Array)args[i]).set(j, ((global::System.Array)conv[i]).GetValue(j));
					}
				}
				return m is MethodInfo && ((MethodInfo)m).ReturnType == typeof(void) ? null : r;
			}
			catch (TargetInvocationException e)
			{
				// Reflection wraps what the member threw in TargetInvocationException; the inner
				// exception is the one that becomes the script error.
				throw wrap(e.InnerException ?? e);
			}
			catch (InterpException)
			{
				// JavaException is itself an InterpException, so script errors from nested calls
				// are not wrapped a second time.
				throw;
			}
			catch (global::System.Exception e)
			{
				throw wrap(e);
			}
		}

		// An exception of called code as a script error (JavaException); interpreter errors stay as they are.
		public static InterpException wrap(global::System.Exception e)
		{
			if (e is InterpException)
			{
				return (InterpException)e;
			}
			// A Java exception is kept as it is, so a script catch
			// (java.lang.NumberFormatException e) can match it by class.
			java.lang.Exception je = e as java.lang.Exception;
			if (je == null)
			{
				// Other exceptions become java.lang.Exception with the .NET type name leading the
				// message, e.g. java.lang.Exception: System.IndexOutOfRangeException: ...
				je = new java.lang.Exception(e is java.lang.Throwable ? e.ToString() : e.GetType().FullName + ": " + e.Message);
			}
			return new JavaException(je);
		}

		// Field (or property) name of target (an object, or a ClassInst for static fields).
		public static object getField(object target, string name)
		{
			if (target == null)
			{
				throw new InterpException("null value has no field " + name);
			}
			// A C# array's length is answered directly; a script Array is not a System.Array and
			// goes through the lookup below.
			if (target is global::System.Array && name == "length")
			{
				return ((global::System.Array)target).Length;
			}
			ClassInst ci = target as ClassInst;
			global::System.Type type = ci != null ? typeOfClass(ci.clazz) : target.GetType();
			object obj = ci != null ? ci.instance : target;
			FieldInfo f = type.GetField(name, Members);
			// A public field wins over a property of the same name; an instance field asked of a
			// bare class is passed over for the property lookup.
			if (f != null && (f.IsStatic || obj != null))
			{
				return f.GetValue(f.IsStatic ? null : obj);
			}
			PropertyInfo p = type.GetProperty(name, Members);
			// Indexers and write-only properties are not read.
			if (p != null && p.GetIndexParameters().Length == 0 && p.CanRead)
			{
				try
				{
					return p.GetValue(obj);
				}
				catch (TargetInvocationException e)
				{
					throw wrap(e.InnerException ?? e);
				}
			}
			throw new InterpException("no field " + name + " in " + javaName(type));
		}

		public static void setField(object target, string name, object v)
		{
			if (target == null)
			{
				throw new InterpException("null value has no field " + name);
			}
			ClassInst ci = target as ClassInst;
			global::System.Type type = ci != null ? typeOfClass(ci.clazz) : target.GetType();
			object obj = ci != null ? ci.instance : target;
			FieldInfo f = type.GetField(name, Members);
			// readonly and const fields and instance fields of a bare class are refused, and
			// properties are never assigned.
			if (f == null || f.IsInitOnly || f.IsLiteral || (!f.IsStatic && obj == null))
			{
				throw new InterpException("no assignable field " + name + " in " + javaName(type));
			}
			// cost rules out only impossible values; narrowing still passes, so 2.5 stored into an
			// int field becomes 2.
			if (cost(v, f.FieldType) < 0)
			{
				throw new InterpException("cannot assign " + typeName(v) + " to field " + name + " of type " + javaName(f.FieldType));
			}
			f.SetValue(f.IsStatic ? null : obj, convert(v, f.FieldType));
		}

		// Element i of a script Array or a C# array.
		public static object getElement(object target, int i)
		{
			try
			{
				// Any exception from either access, such as a bad index, becomes a script error
				// through wrap.
				if (target is Array)
				{
					return ((Array)target).get(i);
				}
				if (target is global::System.Array)
				{
					return ((global::System.Array)target).GetValue(i);
				}
			}
			catch (global::System.Exception e)
			{
				throw wrap(e);
			}
			throw new InterpException("not an array: " + typeName(target));
		}

		public static void setElement(object target, int i, object v)
		{
			try
			{
				if (target is Array)
				{
					((Array)target).set(i, v);
					return;
				}
				if (target is global::System.Array)
				{
					global::System.Array a = (global::System.Array)target;
					// A value that cannot convert, such as a string for an int[], fails inside the
					// try, and the InterpException from toLong leaves wrap unchanged.
					a.SetValue(convert(v, a.GetType().GetElementType()), i);
					return;
				}
			}
			catch (global::System.Exception e)
			{
				throw wrap(e);
			}
			throw new InterpException("not an array: " + typeName(target));
		}
	}
}
