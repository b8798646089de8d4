using System.Runtime.InteropServices;

namespace CYTATIX.DECG.LAYER.TYPE
{
    /// <summary>
    /// One detected beat, as the beat library hands it back.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct clsDECGTypeBeatWaveZH
    {
        public int Position;    // peak frame counted from init
        public int RR;          // frames since the previous beat's peak, 0 for the first
        public int Amplitude;   // µV at the peak
        public int Width;       // ms from the beat's start to its end
    }
}
