/*
 * Parses a token stream into a tree of AST nodes kept on the shared jjtree stack. CompilationUnit
 * loops over Statement until EOF, and statements descend through Expression, Conditional, Binary,
 * Unary and Primary. All state is static, so a constructor or ReInit must run before
 * CompilationUnit, and only one parse can be in progress at a time. Tokens are pulled lazily from
 * JSParserTokenManager and linked through Token.next, so getToken can look ahead without consuming
 * anything. Each failed at() test records its kind in jj_expected, jj_consume_token turns a failed
 * test into a ParseException listing those kinds, and the list is emptied whenever a token is
 * consumed.
 */
using com.ms.vjsharp.lang;
using static com.peltevik.JSInterp.JSParserConstants;
using static com.peltevik.JSInterp.JSParserTreeConstants;

namespace com.peltevik.JSInterp
{
	// The parser, in the form of a static JavaCC/JJTree parser, written by hand as recursive descent.
	// Each construct opens a node scope on jjtree; the nodes it parses become the node's children.
	//   CompilationUnit := Statement* EOF
	//   Statement  := Block | Function | "var" VarDecl ";" | if | while | do | for | switch | break | continue
	//               | return | throw | try | "import" Name ["." "*"] ";" | "pragma" ... ";" | ";" | Expression ";"
	//   Expression := Conditional [AssignOp Expression]       Conditional := Binary ["?" Expression ":" Conditional]
	//   Binary     := Java's levels || && | ^ & (== !=) (< > <= >= instanceof Name) (<< >> >>>) (+ -) (* / %)
	//   Unary      := ("+" | "-" | "!" | "~" | "typeof" | "++" | "--") Unary | Primary ["++" | "--"]
	//   Primary    := (Literal | "this" | IDENTIFIER | "(" Expression ")" | "new" Name Arguments)
	//                 ("." IDENTIFIER | Arguments | "[" Expression "]")*
	public class JSParser : JSParserConstants, JSParserTreeConstants
	{
		/// <summary>
		/// Node stack shared by every rule. The arity() counts stored in fields such as cond, body,
		/// init, labels and inits are the child index at which that part begins.
		/// </summary>
		public static JJTJSParserState jjtree = new JJTJSParserState();
		public static JSParserTokenManager token_source;
		/// <summary>
		/// The last consumed token. ReInit starts it as an empty Token, so the first getToken(1)
		/// fetches the first real token from the token manager.
		/// </summary>
		public static Token token;
		public static Token jj_nt;
		/// <summary>
		/// Guards the one-time creation of token_source. Every later construction only runs ReInit,
		/// which discards any parse in progress.
		/// </summary>
		private static bool jj_initialized_once;
		// kinds tested at the current token, for generateParseException
		private static java.util.Vector jj_expected = new java.util.Vector();

		/// <summary>
		/// Operator levels from loosest to tightest. Binary(i) parses level i on top of Binary(i +
		/// 1) and falls to Unary past the last level. For a + b * c, level 8 takes +, and its right
		/// operand comes from level 9, which takes *, so * binds tighter.
		/// </summary>
		private static readonly int[][] levels = {
			new int[] { SC_OR }, new int[] { SC_AND }, new int[] { BIT_OR }, new int[] { XOR }, new int[] { BIT_AND },
			new int[] { EQ, NE }, new int[] { LT, GT, LE, GE, INSTANCEOF }, new int[] { LSHIFT, RSIGNEDSHIFT, RUNSIGNEDSHIFT },
			new int[] { PLUS, MINUS }, new int[] { STAR, SLASH, REM } };

		/// <summary>
		/// Only the first instance creates the token manager. Each construction then resets the
		/// shared static state.
		/// </summary>
		public JSParser(CharStream stream)
		{
			if (!jj_initialized_once)
			{
				jj_initialized_once = true;
				token_source = new JSParserTokenManager(stream);
			}
			ReInit(stream);
		}

		public static void ReInit(CharStream stream)
		{
			// Resets the token manager's static input, then clears the parser's token chain, node
			// stack and expected kinds.
			JSParserTokenManager.ReInit(stream);
			token = new Token();
			jj_nt = null;
			jjtree.reset();
			jj_expected.removeAllElements();
		}

		public static Token getNextToken()
		{
			// Reuses a token that getToken already read ahead, or fetches and links a new one, so
			// lookahead is never read twice.
			token = token.next != null ? token.next : (token.next = JSParserTokenManager.getNextToken());
			jj_nt = token.next;
			// A consumed token starts a new position, so kinds tested at the previous position no
			// longer belong in an error message.
			jj_expected.removeAllElements();
			return token;
		}

		/// <summary>
		/// Returns the token index places past the last consumed one, reading and linking tokens as
		/// needed. getToken(0) is the current token and getToken(1) is the next one to consume.
		/// </summary>
		public static Token getToken(int index)
		{
			Token t = token;
			for (int i = 0; i < index; i++)
			{
				t = t.next != null ? t.next : (t.next = JSParserTokenManager.getNextToken());
			}
			return t;
		}

		public static ParseException generateParseException()
		{
			Token next = getToken(1);
			int n = jj_expected.size();
			// With nothing recorded, the array still gets one entry, which is filled below with
			// the kind of the token actually found.
			int[][] exptokseq = new int[n == 0 ? 1 : n][];
			for (int i = 0; i < n; i++)
			{
				exptokseq[i] = new int[] { (int)jj_expected.elementAt(i) };
			}
			if (n == 0)
			{
				exptokseq[0] = new int[] { next.kind };
			}
			return new ParseException(token, exptokseq, tokenImage);
		}

		/// <summary>
		/// Tests the next token without consuming it. Each miss is added to jj_expected, so several
		/// failed alternatives at one position add up in the error report.
		/// </summary>
		private static bool at(int kind)
		{
			if (getToken(1).kind == kind)
			{
				return true;
			}
			jj_expected.addElement(kind);
			return false;
		}

		private static bool accept(int kind)
		{
			if (!at(kind))
			{
				return false;
			}
			getNextToken();
			return true;
		}

		private static Token jj_consume_token(int kind)
		{
			if (!at(kind))
			{
				throw generateParseException();
			}
			return getNextToken();
		}

		private static int arity()
		{
			return jjtree.nodeArity();
		}

		/// <summary>
		/// Gives the node the line of its first token and pushes a new scope. Nodes built before
		/// close(n) become its children.
		/// </summary>
		private static T open<T>(T n) where T : SimpleNode
		{
			n.line = getToken(1).beginLine;
			jjtree.openNodeScope(n);
			return n;
		}

		private static void close(SimpleNode n)
		{
			jjtree.closeNodeScope(n, true);
		}

		// a node made of the last num nodes, e.g. the two operands of a binary operator
		private static void close(SimpleNode n, int num, Token at)
		{
			n.line = at.beginLine;
			// The node is opened only after its operands already sit on the stack, so
			// closeNodeScope with num adopts the last num nodes as children. This lets a left
			// operand that was parsed first become a child afterwards.
			jjtree.openNodeScope(n);
			jjtree.closeNodeScope(n, num);
		}

		private static ParseException notAssignable(Token t)
		{
			return new ParseException("Invalid assignment target at line " + t.beginLine + ", column " + t.beginColumn + ".");
		}

		public static void CompilationUnit()
		{
			ASTCompilationUnit n = open(new ASTCompilationUnit(JJTCOMPILATIONUNIT));
			try
			{
				while (!at(EOF))
				{
					Statement();
				}
			}
			catch (TokenMgrError e)
			{
				// A lexical error from the token manager surfaces as a ParseException that carries
				// only its message.
				throw new ParseException(e.getMessage());
			}
			close(n);
		}

		private static void Statement()
		{
			// Chooses the statement form from the next token alone; any token not listed falls
			// through to an expression statement.
			switch (getToken(1).kind)
			{
			case LBRACE:
				Block();
				return;
			case FUNCTION:
				Function();
				return;
			case VAR:
				VarDecl();
				jj_consume_token(SEMICOLON);
				return;
			case IF:
			{
				ASTIf n = open(new ASTIf(JJTIF));
				getNextToken();
				jj_consume_token(LPAREN);
				Expression();
				jj_consume_token(RPAREN);
				Statement();
				if (accept(ELSE))
				{
					Statement();
				}
				close(n);
				return;
			}
			case WHILE:
			{
				ASTLoop n = open(new ASTLoop(JJTLOOP));
				// kind keeps WHILE, DO or FOR, so one ASTLoop type serves all three loops.
				n.kind = getNextToken().kind;
				jj_consume_token(LPAREN);
				// Each part's start index is read from arity() just before that part is parsed.
				// For while (x) y; cond is 0 and body is 1.
				n.cond = arity();
				Expression();
				jj_consume_token(RPAREN);
				n.body = arity();
				Statement();
				close(n);
				return;
			}
			case DO:
			{
				ASTLoop n = open(new ASTLoop(JJTLOOP));
				n.kind = getNextToken().kind;
				n.body = arity();
				Statement();
				jj_consume_token(WHILE);
				jj_consume_token(LPAREN);
				n.cond = arity();
				Expression();
				jj_consume_token(RPAREN);
				jj_consume_token(SEMICOLON);
				close(n);
				return;
			}
			case FOR:
			{
				ASTLoop n = open(new ASTLoop(JJTLOOP));
				n.kind = getNextToken().kind;
				jj_consume_token(LPAREN);
				// Each of init, cond and update is optional, and a skipped part leaves its field
				// unset. For for (;;) s; only body is set, to 0.
				if (!at(SEMICOLON))
				{
					n.init = arity();
					if (at(VAR))
					{
						VarDecl();
					}
					else
					{
						ExpressionList();
					}
				}
				jj_consume_token(SEMICOLON);
				if (!at(SEMICOLON))
				{
					n.cond = arity();
					Expression();
				}
				jj_consume_token(SEMICOLON);
				if (!at(RPAREN))
				{
					n.update = arity();
					ExpressionList();
				}
				jj_consume_token(RPAREN);
				n.body = arity();
				Statement();
				close(n);
				return;
			}
			case SWITCH:
				Switch();
				return;
			case BREAK:
			case CONTINUE:
			case RETURN:
			case THROW:
			{
				ASTJump n = open(new ASTJump(JJTJUMP));
				n.kind = getNextToken().kind;
				// throw always takes a value, return takes one unless a semicolon follows, and
				// break and continue never take one because no label is parsed.
				if (n.kind == THROW || (n.kind == RETURN && !at(SEMICOLON)))
				{
					Expression();
				}
				jj_consume_token(SEMICOLON);
				close(n);
				return;
			}
			case TRY:
				Try();
				return;
			case IMPORT:
			case PRAGMA:
			{
				ASTDirective n = open(new ASTDirective(JJTDIRECTIVE));
				n.kind = getNextToken().kind;
				if (n.kind == IMPORT)
				{
					// import keeps the dotted name. A trailing .* is accepted but is not recorded
					// in text.
					n.text = Name();
					if (accept(DOT))
					{
						jj_consume_token(STAR);
					}
				}
				else
				{
					string text = "";
					while (!at(SEMICOLON) && !at(EOF))
					{
						text = text + (text.Length == 0 ? "" : " ") + getNextToken().image;
					}
					n.text = text;
				}
				jj_consume_token(SEMICOLON);
				close(n);
				return;
			}
			case SEMICOLON:
			{
				// An empty statement becomes an empty block node.
				ASTBlock n = open(new ASTBlock(JJTBLOCK));
				getNextToken();
				close(n);
				return;
			}
			default:
			{
				ASTExprStmt n = open(new ASTExprStmt(JJTEXPRSTMT));
				Expression();
				close(n);
				jj_consume_token(SEMICOLON);
				return;
			}
			}
		}

		private static void Block()
		{
			ASTBlock n = open(new ASTBlock(JJTBLOCK));
			jj_consume_token(LBRACE);
			// Loops until } is consumed. At EOF, Statement falls to Expression, and PrimaryPrefix
			// throws, so an unclosed block cannot loop forever.
			while (!accept(RBRACE))
			{
				Statement();
			}
			close(n);
		}

		private static void Function()
		{
			ASTFunction n = open(new ASTFunction(JJTFUNCTION));
			jj_consume_token(FUNCTION);
			n.name = jj_consume_token(IDENTIFIER).image;
			jj_consume_token(LPAREN);
			// Parameter names are kept as strings rather than nodes, so the function node's only
			// child is its body block.
			java.util.Vector args = new java.util.Vector();
			if (!at(RPAREN))
			{
				do
				{
					args.addElement(jj_consume_token(IDENTIFIER).image);
				}
				while (accept(COMMA));
			}
			jj_consume_token(RPAREN);
			n.args = strings(args);
			Block();
			close(n);
		}

		private static void VarDecl()
		{
			ASTVarDecl n = open(new ASTVarDecl(JJTVARDECL));
			jj_consume_token(VAR);
			java.util.Vector names = new java.util.Vector();
			java.util.Vector inits = new java.util.Vector();
			do
			{
				names.addElement(jj_consume_token(IDENTIFIER).image);
				// inits runs parallel to names: -1 marks a variable without an initializer,
				// otherwise the entry is the child index of its expression. var a, b = 1, c = 2
				// gives inits -1, 0, 1.
				int init = -1;
				if (accept(ASSIGN))
				{
					init = arity();
					Expression();
				}
				inits.addElement(init);
			}
			while (accept(COMMA));
			n.names = strings(names);
			n.inits = ints(inits);
			close(n);
		}

		// expressions separated by commas, as a block of expression statements (for-loop init and update)
		private static void ExpressionList()
		{
			ASTBlock n = open(new ASTBlock(JJTBLOCK));
			do
			{
				ASTExprStmt e = open(new ASTExprStmt(JJTEXPRSTMT));
				Expression();
				close(e);
			}
			while (accept(COMMA));
			close(n);
		}

		private static void Switch()
		{
			ASTSwitch n = open(new ASTSwitch(JJTSWITCH));
			jj_consume_token(SWITCH);
			jj_consume_token(LPAREN);
			Expression();
			jj_consume_token(RPAREN);
			jj_consume_token(LBRACE);
			// labels and bodies hold one entry per clause. A label is the child index of the case
			// expression, or -1 for default, and a body entry is the index of that clause's block.
			// After the switch expression at index 0, case 1: x; default: y; gives labels 1, -1
			// and bodies 2, 3.
			java.util.Vector labels = new java.util.Vector();
			java.util.Vector bodies = new java.util.Vector();
			while (!accept(RBRACE))
			{
				if (accept(_DEFAULT))
				{
					labels.addElement(-1);
				}
				else
				{
					jj_consume_token(CASE);
					labels.addElement(arity());
					Expression();
				}
				jj_consume_token(COLON);
				bodies.addElement(arity());
				ASTBlock body = open(new ASTBlock(JJTBLOCK));
				// Statements belong to the current clause until the next case, default or }. An
				// empty clause still gets an empty block.
				while (!at(CASE) && !at(_DEFAULT) && !at(RBRACE))
				{
					Statement();
				}
				close(body);
			}
			n.labels = ints(labels);
			n.bodies = ints(bodies);
			close(n);
		}

		private static void Try()
		{
			ASTTry n = open(new ASTTry(JJTTRY));
			jj_consume_token(TRY);
			Block();
			java.util.Vector types = new java.util.Vector();
			java.util.Vector vars = new java.util.Vector();
			while (accept(CATCH))
			{
				jj_consume_token(LPAREN);
				// A catch clause holds either a lone variable name or a type name followed by the
				// variable. catch (e) gives an empty type and the variable e, and catch
				// (java.io.IOException e) gives both.
				string name = Name();
				string type = null;
				if (at(IDENTIFIER))
				{
					type = name;
					name = getNextToken().image;
				}
				else if (StringImpl.indexOf(name, '.') >= 0)
				{
					throw generateParseException();
				}
				jj_consume_token(RPAREN);
				types.addElement(type == null ? "" : type);
				vars.addElement(name);
				Block();
			}
			n.catchTypes = strings(types);
			n.catchVars = strings(vars);
			if (accept(FINALLY))
			{
				n.hasFinally = true;
				Block();
			}
			else if (vars.size() == 0)
			{
				// A try with neither a catch nor a finally is a parse error.
				throw generateParseException();
			}
			close(n);
		}

		// IDENTIFIER ("." IDENTIFIER)*
		private static string Name()
		{
			string name = jj_consume_token(IDENTIFIER).image;
			// The two-token lookahead stops before a dot that is not followed by an identifier and
			// leaves that dot to the caller, as in import a.b.*.
			while (getToken(1).kind == DOT && getToken(2).kind == IDENTIFIER)
			{
				getNextToken();
				name = name + "." + getNextToken().image;
			}
			return name;
		}

		private static void Expression()
		{
			// first is kept so that an assignment node gets the line of its left-hand side.
			Token first = getToken(1);
			Conditional();
			Token op = getToken(1);
			// The compound operators are matched as one range of consecutive kinds, from
			// PLUSASSIGN through RUNSIGNEDSHIFTASSIGN.
			if (op.kind == ASSIGN || (op.kind >= PLUSASSIGN && op.kind <= RUNSIGNEDSHIFTASSIGN))
			{
				// The left side must be the node just built by Conditional and must be an
				// assignable reference; otherwise the error gives the operator's position.
				ASTReference r = jjtree.peekNode() as ASTReference;
				if (r == null || !r.isAssignable())
				{
					throw notAssignable(op);
				}
				getNextToken();
				// Recursing on Expression makes assignment right-associative: a = b = c parses as
				// a = (b = c). close then adopts the target and the value as the two children.
				Expression();
				ASTAssign n = new ASTAssign(JJTASSIGN);
				n.op = op.kind;
				close(n, 2, first);
			}
		}

		private static void Conditional()
		{
			Token first = getToken(1);
			Binary(0);
			if (accept(HOOK))
			{
				// The middle branch is a full Expression and the last is a Conditional, so a ? b :
				// c ? d : e nests to the right. close(…, 3) adopts the condition and both
				// branches.
				Expression();
				jj_consume_token(COLON);
				Conditional();
				close(new ASTCond(JJTCOND), 3, first);
			}
		}

		private static void Binary(int lvl)
		{
			if (lvl == levels.Length)
			{
				Unary();
				return;
			}
			Binary(lvl + 1);
			// The loop makes each level left-associative: a - b - c first builds (a - b), then
			// wraps that node together with c.
			while (global::System.Array.IndexOf(levels[lvl], getToken(1).kind) >= 0)
			{
				Token op = getNextToken();
				ASTBinary n = new ASTBinary(JJTBINARY);
				n.op = op.kind;
				// instanceof takes a type name rather than an expression. The name is stored on
				// the node, whose only child is the left operand.
				if (op.kind == INSTANCEOF)
				{
					n.typeName = Name();
					close(n, 1, op);
				}
				else
				{
					Binary(lvl + 1);
					close(n, 2, op);
				}
			}
		}

		private static void Unary()
		{
			Token op = getToken(1);
			switch (op.kind)
			{
			case PLUS:
			case MINUS:
			case BANG:
			case TILDE:
			case TYPEOF:
			case INCR:
			case DECR:
			{
				getNextToken();
				Unary();
				// The operand is parsed recursively, so - - x nests. Only prefix ++ and -- require
				// an assignable operand.
				ASTReference r = jjtree.peekNode() as ASTReference;
				if ((op.kind == INCR || op.kind == DECR) && (r == null || !r.isAssignable()))
				{
					throw notAssignable(op);
				}
				ASTUnary n = new ASTUnary(JJTUNARY);
				n.op = op.kind;
				n.prefix = true;
				close(n, 1, op);
				return;
			}
			}
			Primary();
			op = getToken(1);
			// At most one postfix operator is taken here, so in x++ ++ the second ++ is left for
			// an enclosing rule to reject.
			if (op.kind == INCR || op.kind == DECR)
			{
				ASTReference r = jjtree.peekNode() as ASTReference;
				if (r == null || !r.isAssignable())
				{
					throw notAssignable(op);
				}
				getNextToken();
				ASTUnary n = new ASTUnary(JJTUNARY);
				n.op = op.kind;
				close(n, 1, op);
			}
		}

		private static void Primary()
		{
			// The reference node is opened before it is known to be needed. An identifier or this
			// becomes its head; anything else becomes a child built by PrimaryPrefix.
			ASTReference r = open(new ASTReference(JJTREFERENCE));
			Token t = getToken(1);
			if (t.kind == IDENTIFIER)
			{
				r.head = getNextToken().image;
			}
			else if (t.kind == THIS)
			{
				getNextToken();
				r.isThis = true;
			}
			else
			{
				PrimaryPrefix();
			}
			// kinds, names and argc hold one entry per suffix. A member adds its name with 0, a
			// call adds its argument count, and an index adds 1 for its expression. For a.b(x)[i]
			// they are MEMBER, CALL, INDEX, then b, null, null, then 0, 1, 1.
			java.util.Vector kinds = new java.util.Vector();
			java.util.Vector names = new java.util.Vector();
			java.util.Vector counts = new java.util.Vector();
			while (true)
			{
				if (accept(DOT))
				{
					kinds.addElement(ASTReference.MEMBER);
					names.addElement(jj_consume_token(IDENTIFIER).image);
					counts.addElement(0);
				}
				else if (at(LPAREN))
				{
					kinds.addElement(ASTReference.CALL);
					names.addElement(null);
					counts.addElement(Arguments());
				}
				else if (accept(LBRACKET))
				{
					Expression();
					jj_consume_token(RBRACKET);
					kinds.addElement(ASTReference.INDEX);
					names.addElement(null);
					counts.addElement(1);
				}
				else
				{
					break;
				}
			}
			// A literal, parenthesized expression or new expression with no suffix is not wrapped.
			// Closing with false drops the reference and leaves the inner node on the stack in its
			// place.
			if (r.head == null && !r.isThis && kinds.size() == 0)
			{
				jjtree.closeNodeScope(r, false);
				return;
			}
			r.kinds = ints(kinds);
			r.names = strings(names);
			r.argc = ints(counts);
			close(r);
		}

		private static void PrimaryPrefix()
		{
			Token t = getToken(1);
			switch (t.kind)
			{
			case INTEGER_LITERAL:
			case FLOATING_POINT_LITERAL:
			case CHARACTER_LITERAL:
			case STRING_LITERAL:
			case TRUE:
			case FALSE:
			case NULL:
			{
				ASTLiteral n = open(new ASTLiteral(JJTLITERAL));
				n.value = literalValue(getNextToken());
				close(n);
				return;
			}
			case LPAREN:
				getNextToken();
				Expression();
				jj_consume_token(RPAREN);
				return;
			case NEW:
			{
				ASTNew n = open(new ASTNew(JJTNEW));
				getNextToken();
				n.className = Name();
				n.argc = Arguments();
				close(n);
				return;
			}
			}
			// IDENTIFIER is added because Primary handles identifiers without an at() test, so the
			// error still lists it as expected.
			jj_expected.addElement(IDENTIFIER);
			throw generateParseException();
		}

		// "(" [Expression ("," Expression)*] ")"; returns the number of arguments
		private static int Arguments()
		{
			jj_consume_token(LPAREN);
			int count = 0;
			if (!at(RPAREN))
			{
				do
				{
					Expression();
					count++;
				}
				while (accept(COMMA));
			}
			jj_consume_token(RPAREN);
			return count;
		}

		private static int[] ints(java.util.Vector v)
		{
			int[] a = new int[v.size()];
			for (int i = 0; i < a.Length; i++)
			{
				// Each element is unboxed with a cast, so the vector must hold only ints.
				a[i] = (int)v.elementAt(i);
			}
			return a;
		}

		private static string[] strings(java.util.Vector v)
		{
			string[] a = new string[v.size()];
			for (int i = 0; i < a.Length; i++)
			{
				a[i] = (string)v.elementAt(i);
			}
			return a;
		}

		private static object literalValue(Token t)
		{
			string s = t.image;
			switch (t.kind)
			{
			case TRUE:
				return true;
			case FALSE:
				return false;
			case NULL:
				return null;
			case STRING_LITERAL:
				// The surrounding quotes are stripped before escapes are decoded.
				return unescape(StringImpl.substring(s, 1, StringImpl.length(s) - 1));
			case CHARACTER_LITERAL:
				// A character literal becomes the first character of its unescaped content.
				return StringImpl.charAt(unescape(StringImpl.substring(s, 1, StringImpl.length(s) - 1)), 0);
			case FLOATING_POINT_LITERAL:
			{
				// A trailing f or d suffix is dropped, and both yield a double.
				char last = char.ToLower(s[s.Length - 1]);
				if (last == 'f' || last == 'd')
				{
					s = s.Substring(0, s.Length - 1);
				}
				return double.Parse(s, global::System.Globalization.CultureInfo.InvariantCulture);
			}
			}
			// Integer literals: an l or L suffix is stripped first and forces a long result.
			bool isLong = s.EndsWith("l") || s.EndsWith("L");
			if (isLong)
			{
				s = s.Substring(0, s.Length - 1);
			}
			// A leading 0 followed by more characters means hex after 0x and octal otherwise, so
			// 010 is 8. A lone 0 is parsed as decimal.
			bool radix = s.Length > 1 && s[0] == '0';
			long v;
			try
			{
				if (radix && (s[1] == 'x' || s[1] == 'X'))
				{
					v = (long)ulong.Parse(s.Substring(2), global::System.Globalization.NumberStyles.HexNumber);
				}
				else if (radix)
				{
					v = global::System.Convert.ToInt64(s, 8);
				}
				else
				{
					v = long.Parse(s);
				}
			}
			catch (global::System.Exception)
			{
				// Any parse failure, such as overflow or an 8 in an octal literal like 08, becomes
				// a ParseException at the literal's position.
				throw new ParseException("Invalid number " + t.image + " at line " + t.beginLine + ", column " + t.beginColumn + ".");
			}
			if (isLong)
			{
				return v;
			}
			// Values in int range return as int; larger ones return as long.
			if (v >= int.MinValue && v <= int.MaxValue)
			{
				return (int)v;
			}
			// Without a suffix, a hex or octal value that fits in 32 unsigned bits wraps into an
			// int, so 0xFFFFFFFF gives -1, while decimal 4294967295 stays a long.
			if (radix && v >= 0 && v <= uint.MaxValue)
			{
				return (int)(uint)v;
			}
			return v;
		}

		private static string unescape(string s)
		{
			// Strings without a backslash are returned unchanged.
			if (StringImpl.indexOf(s, '\\') < 0)
			{
				return s;
			}
			java.lang.StringBuffer sb = new java.lang.StringBuffer();
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				// A backslash at the very end is kept as a literal character.
				if (c != '\\' || i + 1 >= s.Length)
				{
					sb.append(c);
					continue;
				}
				c = s[++i];
				switch (c)
				{
				case 'n': sb.append('\n'); break;
				case 't': sb.append('\t'); break;
				case 'b': sb.append('\b'); break;
				case 'r': sb.append('\r'); break;
				case 'f': sb.append('\f'); break;
				default:
					if (c >= '0' && c <= '7')
					{
						int v = c - '0';
						// A first octal digit of 0–3 allows two more digits and 4–7 only one, so
						// no escape exceeds octal 377. For example, \101 is A, while \477 is the
						// character \47 followed by 7.
						int max = c <= '3' ? 2 : 1;
						for (int k = 0; k < max && i + 1 < s.Length && s[i + 1] >= '0' && s[i + 1] <= '7'; k++)
						{
							v = v * 8 + (s[++i] - '0');
						}
						sb.append((char)v);
					}
					else
					{
						// Any other escaped character stands for itself; this covers \\, \" and
						// \'.
						sb.append(c);
					}
					break;
				}
			}
			return sb.ToString();
		}
	}
}
