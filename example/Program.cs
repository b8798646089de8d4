/*
 * Reads an ECG record of one frame a line, feeds it second by second through the beat library's
 * filter and detector, then reads back, classifies and prints each beat, runs the old AF check and
 * the HRV analysis. One interface object holds the state: InitDll1 and InitDll2 come before the
 * beat init, the init before any data and all data before the beats are read, while HRV has its
 * own InitDll_Hrv and FreeDll_Hrv.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using CYTATIX.DECG.LAYER.ALGORITHM.WORK.INTERFACE;
using CYTATIX.DECG.LAYER.TYPE;

// Finds the beats of an ECG record, classifies them, checks for AF and prints the record's HRV.
// Usage: DecgExample.exe FILE RATE AD BL, FILE holding one frame a line, one integer a lead.
class Program
{
    static void Main(string[] args)
    {
        // Blank lines are skipped, a null separator splits on any whitespace, and short.Parse
        // throws on a value that is not an integer in range.
        var frames = File.ReadLines(args[0]).Where(line => line.Trim() != "")
            .Select(line => line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries).Select(short.Parse).ToArray()).ToArray();
        // The lead count comes from the first frame, so an empty file throws here, and every line
        // must hold that many values for the flattened samples to line up.
        int rate = int.Parse(args[1]), bl = int.Parse(args[3]), leads = frames[0].Length;
        double ad = double.Parse(args[2], CultureInfo.InvariantCulture);
        // Samples stay interleaved: lead L of frame f sits at f × leads + L.
        short[] samples = frames.SelectMany(frame => frame).ToArray();

        var ecg = new clsDECGLayerAlgorithmWorkInterfaceMain();
        ecg.InitDll1();
        ecg.InitDll2();
        int[] allLeads = Enumerable.Range(0, leads).ToArray();
        if (ecg.DECGAnalysisFun_APIDEcgAnalysisBeatInitIO(rate, ad, bl, leads, 1, ref allLeads, leads) != 0)
        {
            Console.Error.WriteLine("the beat library refused RATE, AD or the leads");
            return;
        }
        // Only whole seconds are fed: 2600 frames at 250 Hz give seconds 0 to 9, and the last 100
        // frames are dropped.
        for (int second = 0; (second + 1) * rate <= frames.Length; second++)
        {
            short[] block = new short[rate * leads], filtered = new short[rate * leads];
            Array.Copy(samples, second * block.Length, block, 0, block.Length);
            ecg.DECGAnalysisFun_APIFun_DEcg_FilterIO(ref block, ref filtered);
            ecg.DECGAnalysisFun_APIDEcgAnalysisBeatDataIO(ref filtered);
        }

        int count = ecg.DECGAnalysisFun_APIDEcgAnalysisBeatLINELenIO();
        int[] rr = new int[count], position = new int[count], type = new int[count];
        var template = new clsDECGTypeTemplateBeat();
        for (int i = 0; i < count; i++)
        {
            var beat = new clsDECGTypeBeatWaveZH();
            ecg.DECGAnalysisFun_APIDEcgAnalysisBeatLINEIO_BEAT_WAVE_ZH(i, ref beat);
            // RR goes from frames to ms, e.g. 200 frames at 250 Hz give 800 ms, and RRPrev takes
            // the previous beat's ms, so the first beat has both at 0.
            template = new clsDECGTypeTemplateBeat { RR = beat.RR * 1000 / rate, RRPrev = template.RR, Width = beat.Width };
            type[i] = ecg.DECGAnalysisFun_APITemplateNOIntIO(ref template);
            string name = ecg.Get_TEMPLATE_TYPE_BEAT_Result(ref template);
            Console.WriteLine($"beat {i}: position {beat.Position}, RR {beat.RR}, width {beat.Width} ms, class {name}");
            rr[i] = beat.RR;
            position[i] = beat.Position;
        }

        // The first beat's RR is 0, so it is left out of the AF check.
        int[] rrAfterFirst = rr.Skip(1).ToArray();
        int af = 0;
        int afResult = ecg.DECGAnalysisFun_APIDEcgAnalysisArrhythmiaAfIO_OLD(ref rrAfterFirst, rrAfterFirst.Length, rate, 0, ref af);
        Console.WriteLine($"AF: {af} (2 suspected, 0 none; native result {afResult})");

        ecg.InitDll_Hrv();
        // Start 0 and end frames / rate are seconds since midnight; the call returns the NN count.
        int nn = ecg.DECGAnalysisFun_HRVAnalysisMainIO(rr, position, type, count, rate, 0, frames.Length / rate);
        var time = new clsDECGTypeHRVTimeParam();
        // Group 3 is the whole record; 1 and 2 are day and night.
        ecg.DECGAnalysisFun_HRVAnalysisTimeDAY_NIGHT_ALLGETIO(3, ref time);
        Console.WriteLine(FormattableString.Invariant($"HRV: {nn} NN, MeanNN {time.MeanNN:F1} ms, SDNN {time.SDNN:F1} ms, RMSSD {time.RMSSD:F1} ms, pNN50 {time.PNN50:F1} %, mean HR {time.MeanHR:F1}/min"));
        ecg.FreeDll();
        ecg.FreeDll_Hrv();
    }
}
