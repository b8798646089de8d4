using System.Runtime.InteropServices;

namespace CYTATIX.DECG.LAYER.TYPE
{
    /// <summary>
    /// Time-domain HRV values of one list of NN intervals.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct clsDECGTypeHRVTimeParam
    {
        public int Count;      // NN intervals
        public double MeanNN;  // ms
        public double SDNN;    // ms
        public double RMSSD;   // ms
        public double PNN50;   // %
        public double MeanHR;  // beats a minute
    }
}
