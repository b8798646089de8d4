using System.Runtime.InteropServices;

namespace CYTATIX.DECG.LAYER.TYPE
{
    /// <summary>
    /// One beat handed to the template classification.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct clsDECGTypeTemplateBeat
    {
        public int RR;      // ms before this beat
        public int RRPrev;  // ms before the previous beat, 0 when unknown
        public int Width;   // QRS width, ms
    }
}
