/*
 * Gives managed callers a way to start, point and stop a browser through a native library. The
 * instance methods return 0 for a null url without calling native code. Otherwise they go through
 * public static helpers that convert the string with JavaStructMarshalHelper.marshalToSystemString
 * and forward it to private extern declarations. StopBrowser passes its handle straight to its
 * extern, and every native return value comes back unchanged.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using com.ms.vjsharp.cor;

namespace com.peltevik.api
{
	public class BrowserApi
	{
		/// <summary>
		/// This extern is public and has no helper, because a plain Int32 handle needs no string
		/// conversion.
		/// </summary>
		[DllImport("MOTIVEDE", EntryPoint="mul_StopBrowser", SetLastError=false, CharSet=CharSet.Ansi)]
		[JavaFlags(0x108)]
		public static extern System.Int32 mul_StopBrowser(System.Int32 hWnd);
		[DllImport("MOTIVEDE", EntryPoint="mul_ShowUrl", SetLastError=false, CharSet=CharSet.Ansi)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(33034)]
		private static extern System.Int32 ShowUrlNative(System.String PagePath);
		[DllImport("MOTIVEDE", EntryPoint="mul_StartBrowser", SetLastError=false, CharSet=CharSet.Ansi)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[JavaFlags(33034)]
		private static extern System.Int32 StartBrowserNative(System.String PagePath, System.Boolean useSizePos, System.Int32 xpos, System.Int32 ypos, System.Int32 xsize, System.Int32 ysize);
		/// <summary>
		/// The useSizePos flag travels to native code with the four geometry values; the two
		/// StartBrowser overloads pass false with zeros, or true with the caller's numbers.
		/// </summary>
		[JavaFlags(264)]
		[PInvokeHelperName("mul_StartBrowser<PInvokeHelper>MOTIVEDE")]
		public static System.Int32 mul_StartBrowser(System.String PagePath, System.Boolean useSizePos, System.Int32 xpos, System.Int32 ypos, System.Int32 xsize, System.Int32 ysize)
		{
			return BrowserApi.StartBrowserNative(com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(PagePath), useSizePos, xpos, ypos, xsize, ysize);
		}
		[JavaFlags(264)]
		[PInvokeHelperName("mul_ShowUrl<PInvokeHelper>MOTIVEDE")]
		public static System.Int32 mul_ShowUrl(System.String PagePath)
		{
			return BrowserApi.ShowUrlNative(com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(PagePath));
		}
		[JavaFlags(0)]
		public BrowserApi()
		{
		}
		/// <summary>
		/// A null url returns 0 without a native call, so a result of 0 does not tell a null
		/// argument apart from a native result of 0.
		/// </summary>
		public virtual System.Int32 StartBrowser(System.String url)
		{
			if (url == null)
				return 0;
			return BrowserApi.mul_StartBrowser(url, false, 0, 0, 0, 0);
		}
		/// <summary>
		/// For example, StartBrowser("x", 10, 20, 800, 600) calls mul_StartBrowser("x", true, 10,
		/// 20, 800, 600).
		/// </summary>
		public virtual System.Int32 StartBrowser(System.String url, int xpos, int ypos, int xsize, int ysize)
		{
			if (url == null)
				return 0;
			return BrowserApi.mul_StartBrowser(url, true, xpos, ypos, xsize, ysize);
		}
		public virtual System.Int32 ShowUrl(System.String url)
		{
			if (url == null)
				return 0;
			return BrowserApi.mul_ShowUrl(url);
		}
		public virtual System.Int32 StopBrowser(System.Int32 hWnd)
		{
			return BrowserApi.mul_StopBrowser(hWnd);
		}
		[JavaFlags(4227076)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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
