using System.Runtime.InteropServices;

namespace CYTATIX.DECG.LAYER.TYPE
{
    /// <summary>
    /// The per-lead amplitudes of one beat, one for each measurement lead.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct clsDECGTypeBeatParamLead
    {
        public int LeadCount;   // how many of Amplitude are used
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
        public int[] Amplitude; // µV at the beat's peak, lead by lead
    }
}
