// Part of the stand-in for the Visual J# runtime (vjslib).
using System.Runtime.InteropServices;

namespace com.ms.win32
{
    public partial class WIN32_FIND_DATA : global::com.ms.vjsharp.@struct.IJavaStruct
    {
        public int dwFileAttributes;
        public int ftCreationTime_dwLowDateTime, ftCreationTime_dwHighDateTime;
        public int ftLastAccessTime_dwLowDateTime, ftLastAccessTime_dwHighDateTime;
        public int ftLastWriteTime_dwLowDateTime, ftLastWriteTime_dwHighDateTime;
        public int nFileSizeHigh, nFileSizeLow, dwReserved0, dwReserved1;
        public string cFileName, cAlternateFileName;

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public partial class WIN32_FIND_DATAHelper
        {
            public int dwFileAttributes;
            public int ftCreationTime_dwLowDateTime, ftCreationTime_dwHighDateTime;
            public int ftLastAccessTime_dwLowDateTime, ftLastAccessTime_dwHighDateTime;
            public int ftLastWriteTime_dwLowDateTime, ftLastWriteTime_dwHighDateTime;
            public int nFileSizeHigh, nFileSizeLow, dwReserved0, dwReserved1;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)] public string cFileName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 14)] public string cAlternateFileName;
        }

        public virtual object getUrtStruct() => new WIN32_FIND_DATAHelper
        {
            dwFileAttributes = dwFileAttributes,
            ftCreationTime_dwLowDateTime = ftCreationTime_dwLowDateTime, ftCreationTime_dwHighDateTime = ftCreationTime_dwHighDateTime,
            ftLastAccessTime_dwLowDateTime = ftLastAccessTime_dwLowDateTime, ftLastAccessTime_dwHighDateTime = ftLastAccessTime_dwHighDateTime,
            ftLastWriteTime_dwLowDateTime = ftLastWriteTime_dwLowDateTime, ftLastWriteTime_dwHighDateTime = ftLastWriteTime_dwHighDateTime,
            nFileSizeHigh = nFileSizeHigh, nFileSizeLow = nFileSizeLow, dwReserved0 = dwReserved0, dwReserved1 = dwReserved1,
            cFileName = cFileName, cAlternateFileName = cAlternateFileName,
        };

        public virtual void copyToJavaStruct(object o)
        {
            var h = (WIN32_FIND_DATAHelper)o;
            dwFileAttributes = h.dwFileAttributes;
            ftCreationTime_dwLowDateTime = h.ftCreationTime_dwLowDateTime; ftCreationTime_dwHighDateTime = h.ftCreationTime_dwHighDateTime;
            ftLastAccessTime_dwLowDateTime = h.ftLastAccessTime_dwLowDateTime; ftLastAccessTime_dwHighDateTime = h.ftLastAccessTime_dwHighDateTime;
            ftLastWriteTime_dwLowDateTime = h.ftLastWriteTime_dwLowDateTime; ftLastWriteTime_dwHighDateTime = h.ftLastWriteTime_dwHighDateTime;
            nFileSizeHigh = h.nFileSizeHigh; nFileSizeLow = h.nFileSizeLow; dwReserved0 = h.dwReserved0; dwReserved1 = h.dwReserved1;
            cFileName = h.cFileName; cAlternateFileName = h.cAlternateFileName;
        }
    }
}
