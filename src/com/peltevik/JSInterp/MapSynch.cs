/*
 * A single done flag that JSDebug's two threads use to hand over control.
 */
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
namespace com.peltevik.JSInterp {
	[JavaFlags(0x20)]
	public class MapSynch
	{
		[JavaFlags(0)]
		public bool done;
		
		[JavaFlags(0)]
    public MapSynch()
		{
			done = false;
		}
	}
}
