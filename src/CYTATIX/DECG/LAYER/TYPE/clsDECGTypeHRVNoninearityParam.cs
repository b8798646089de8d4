using System.Runtime.InteropServices;

namespace CYTATIX.DECG.LAYER.TYPE
{
    /// <summary>
    /// Nonlinear (Poincaré plot) HRV values of one list of NN intervals.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct clsDECGTypeHRVNoninearityParam
    {
        public int Count;     // NN intervals
        public double SD1;
        public double SD2;
        public double SD1SD2;
    }
}
