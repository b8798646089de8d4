using System.Runtime.InteropServices;

namespace CYTATIX.DECG.LAYER.TYPE
{
    /// <summary>
    /// Spectral powers of an HRV spectrum, ms².
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct clsDECGTypeHRVFrequencyParam
    {
        public double TP;
        public double VLF;
        public double LF;
        public double HF;
    }
}
