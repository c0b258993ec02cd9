/*
 * Plain record that links a VarFrame and a stack depth into a chain through tf_next.
 */
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
namespace com.peltevik.JSInterp {
	public class TryFrame
	{
		
		public VarFrame var_frame;
		public int stack_top;
		public TryFrame tf_next;
	}
}
