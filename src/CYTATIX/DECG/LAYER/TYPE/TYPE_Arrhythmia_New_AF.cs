using System.Runtime.InteropServices;

namespace CYTATIX.DECG.LAYER.TYPE
{
    /// <summary>
    /// Result of the atrial fibrillation check on an RR series.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TYPE_Arrhythmia_New_AF
    {
        public int AfFlag;           // 1 AF, 0 none
        public int MeanRR;           // ms
        public int IrregularPercent; // share of irregular successive differences, %
    }
}
