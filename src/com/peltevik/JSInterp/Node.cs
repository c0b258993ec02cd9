namespace com.peltevik.JSInterp
{
	// A node of the syntax tree (JJTree form); see SimpleNode.
	public interface Node
	{
		void jjtOpen();
		void jjtClose();
		void jjtSetParent(Node n);
		/// <summary>
		/// i gives the child's position among the node's children.
		/// </summary>
		void jjtAddChild(Node n, int i);
		int jjtGetNumChildren();
		void interpret();
	}
}
