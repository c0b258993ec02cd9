/*
 * Builds a parse tree bottom-up, using one stack of nodes and one stack of saved marks. Opening a
 * scope saves the current mark and sets the mark to the current stack depth. Closing a scope pops
 * the nodes pushed since that mark, makes them children of the scope's node, restores the saved
 * mark and pushes the node back. Each openNodeScope needs exactly one matching close or clear
 * call.
 */
using System;
using com.ms.vjsharp.cor;
namespace com.peltevik.JSInterp
{
	
	[JavaFlags(0x20)]
	public class JJTJSParserState
	{
		private java.util.Stack nodes;
		private java.util.Stack marks;
		/// <summary>
		/// sp mirrors the node stack's depth, and mk is the depth at which the innermost open scope
		/// began.
		/// </summary>
		private int sp;
		private int mk;
		private bool node_created;

		[JavaFlags(0)]
		public JJTJSParserState()
		{
			nodes = new java.util.Stack();
			marks = new java.util.Stack();
			sp = 0;
			mk = 0;
		}

		[JavaFlags(0)]
		public virtual bool nodeCreated()
		{
			return node_created;
		}

		[JavaFlags(0)]
		public virtual void reset()
		{
			((java.util.Vector) nodes).removeAllElements();
			((java.util.Vector) marks).removeAllElements();
			sp = 0;
			mk = 0;
		}

		[JavaFlags(0)]
		public virtual Node rootNode()
		{
			// The root is the bottom element, the first node pushed and the last one left.
			return (Node) ((java.util.Vector) nodes).elementAt(0);
		}

		[JavaFlags(0)]
		public virtual void  pushNode(Node n)
		{
			nodes.push(n);
			sp++;
		}

		[JavaFlags(0)]
		public virtual Node popNode()
		{
			// Popping below the mark leaves the current scope, so the enclosing scope's mark is
			// restored. For example, with mk=3 and sp=3, sp becomes 2 and the saved mark is
			// popped.
			if ((sp = --sp) < mk)
			{
				mk = ((java.lang.Integer) marks.pop()).intValue();
			}
			return (Node) nodes.pop();
		}
		
		[JavaFlags(0)]
		public virtual Node peekNode()
		{
			return (Node) nodes.peek();
		}

		[JavaFlags(0)]
		public virtual int nodeArity()
		{
			return sp - mk;
		}

		
		[JavaFlags(0)]
		public virtual void  clearNodeScope(Node n)
		{
			while (sp > mk)
			{
				popNode();
			}
			mk = ((java.lang.Integer) marks.pop()).intValue();
		}

		[JavaFlags(0)]
		public virtual void  openNodeScope(Node n)
		{
			marks.push(new java.lang.Integer(mk));
			mk = sp;
			n.jjtOpen();
		}

		[JavaFlags(0)]
		public virtual void  closeNodeScope(Node n, int num)
		{
			mk = ((java.lang.Integer) marks.pop()).intValue();
			// Children are popped last-first, so num counts down to place each child at its
			// original index. With num=2, the second child goes to index 1, then the first child
			// to index 0.
			while (num-- > 0)
			{
				Node c = popNode();
				c.jjtSetParent(n);
				n.jjtAddChild(c, num);
			}
			n.jjtClose();
			pushNode(n);
			node_created = true;
		}

		[JavaFlags(0)]
		public virtual void  closeNodeScope(Node n, bool condition)
		{
			if (condition)
			{
				int a = nodeArity();
				mk = ((java.lang.Integer) marks.pop()).intValue();
				while (a-- > 0)
				{
					Node c = popNode();
					c.jjtSetParent(n);
					n.jjtAddChild(c, a);
				}
				n.jjtClose();
				pushNode(n);
				node_created = true;
			}
			else
			{
				// A false condition restores the mark without popping, so the scope's nodes stay
				// on the stack and belong to the enclosing scope.
				mk = ((java.lang.Integer) marks.pop()).intValue();
				node_created = false;
			}
		}
		
		[JavaFlags(4227076), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual System.Object MemberwiseClone()
		{
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
		}
		
		[JavaFlags(4227073)]
		public override System.String ToString()
		{
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
