using System.Runtime.InteropServices;

namespace CYTATIX.DECG.LAYER.TYPE
{
    /// <summary>
    /// Nonlinear HRV report: day, night and whole record.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct clsDECGTypeHRVNoninearityResult
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public clsDECGTypeHRVNoninearityParam[] REPORT;  // 0 day, 1 night, 2 whole record
    }
}
