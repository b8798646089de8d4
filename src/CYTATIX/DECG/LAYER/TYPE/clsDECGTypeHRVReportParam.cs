/*
 * Whole-record HRV in one struct: time values with SDANN and SDNN index, Poincaré values, and
 * spectral powers and ratios, laid out in order for marshalling.
 */
using System.Runtime.InteropServices;

namespace CYTATIX.DECG.LAYER.TYPE
{
    /// <summary>
    /// The whole record's HRV at a glance.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct clsDECGTypeHRVReportParam
    {
        public clsDECGTypeHRVTimeParam Time;
        public double SDANN;
        public double SDNNIndex;
        public clsDECGTypeHRVNoninearityParam Nonlinearity;
        public clsDECGTypeHRVFrequencyParam Frequency;
        public clsDECGTypeHRVFrequencyResult FrequencyResult;
    }
}
