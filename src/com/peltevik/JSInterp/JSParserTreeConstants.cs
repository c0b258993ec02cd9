/*
 * Assigns each kind of syntax-tree node a fixed integer id from 0 to 17, and jjtNodeName holds a
 * display name for each id. SimpleNode stores the id, and its ToString looks the name up by that
 * id.
 */
namespace com.peltevik.JSInterp
{
	// Node ids of the syntax tree (JJTree form).
	public interface JSParserTreeConstants
	{
		public const int JJTCOMPILATIONUNIT = 0;
		public const int JJTBLOCK = 1;
		public const int JJTVARDECL = 2;
		public const int JJTFUNCTION = 3;
		public const int JJTDIRECTIVE = 4;
		public const int JJTIF = 5;
		public const int JJTLOOP = 6;
		public const int JJTSWITCH = 7;
		public const int JJTJUMP = 8;
		public const int JJTTRY = 9;
		public const int JJTEXPRSTMT = 10;
		public const int JJTASSIGN = 11;
		public const int JJTCOND = 12;
		public const int JJTBINARY = 13;
		public const int JJTUNARY = 14;
		public const int JJTLITERAL = 15;
		public const int JJTREFERENCE = 16;
		public const int JJTNEW = 17;

		/// <summary>
		/// The order must follow the ids: the name at index k belongs to the constant whose value
		/// is k.
		/// </summary>
		public static readonly string[] jjtNodeName = {
			"CompilationUnit", "Block", "VarDecl", "Function", "Directive", "If", "Loop", "Switch", "Jump",
			"Try", "ExprStmt", "Assign", "Cond", "Binary", "Unary", "Literal", "Reference", "New" };
	}
}
