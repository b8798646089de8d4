using System.Runtime.InteropServices;

namespace CYTATIX.DECG.LAYER.TYPE
{
    /// <summary>
    /// Ratios of an HRV spectrum.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct clsDECGTypeHRVFrequencyResult
    {
        public double LFHF;
        public double LFnu;
        public double HFnu;
    }
}
