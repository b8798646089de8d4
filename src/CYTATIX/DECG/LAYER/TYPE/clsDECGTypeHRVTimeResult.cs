using System.Runtime.InteropServices;

namespace CYTATIX.DECG.LAYER.TYPE
{
    /// <summary>
    /// Time-domain HRV report: day, night and whole record.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct clsDECGTypeHRVTimeResult
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public clsDECGTypeHRVTimeParam[] REPORT;  // 0 day, 1 night, 2 whole record
        public double SDANN;
        public double SDNNIndex;
    }
}
