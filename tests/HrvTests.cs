/*
 * Builds all-N RR series at 250 Hz and checks the HRV library's time-domain, nonlinear and
 * spectral results by segment, by day, night and whole-record group, and by clock hour. Each test
 * gets its own interface object with InitDll_Hrv done, and Dispose frees it. The getters read the
 * results of the latest Run, and the segment length (MiniuteSetIO) and day hours (DAYSetIO) are
 * set before Run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CYTATIX.DECG.LAYER.ALGORITHM.WORK.INTERFACE;
using CYTATIX.DECG.LAYER.TYPE;
using Xunit;

public class HrvTests : IDisposable
{
    /// <summary>
    /// Eight is 08:00 as seconds since midnight, the default start for Run.
    /// </summary>
    const int Rate = 250, Eight = 8 * 3600;
    readonly clsDECGLayerAlgorithmWorkInterfaceMain hrv = Open();

    static clsDECGLayerAlgorithmWorkInterfaceMain Open()
    {
        var hrv = new clsDECGLayerAlgorithmWorkInterfaceMain();
        hrv.InitDll_Hrv();
        return hrv;
    }

    public void Dispose() => hrv.FreeDll_Hrv();

    class Beats { public int[] RR, Location, Type; }

    // beats over seconds, all N; rrMs(index, start time in s) is the RR that ends each beat
    static Beats Make(int seconds, Func<int, double, double> rrMs)
    {
        var rr = new List<int>();
        int at = 0;
        // Each RR is rounded to frames, e.g. 900, 1000 and 1100 ms give 225, 250 and 275. Beats
        // are added until the next one would pass the end, so 600 s of Cycle gives 200 cycles of
        // 750 frames: 600 beats, the last at exactly frame 150000.
        for (int r; at + (r = (int)Math.Round(rrMs(rr.Count, at / (double)Rate) * Rate / 1000)) <= seconds * Rate; at += r)
            rr.Add(r);
        int sum = 0;
        // Locations are the running sum of RR, so the first beat sits at its own RR, not at 0.
        return new Beats { RR = rr.ToArray(), Location = rr.Select(r => sum += r).ToArray(), Type = rr.Select(_ => 1).ToArray() };
    }

    // 900, 1000, 1100 ms over and over: MeanNN 1000, SDNN 81.65, RMSSD 141.42, SD1 100, SD2 57.74
    static readonly Beats Cycle = Make(600, (i, t) => 900 + 100 * (i % 3));

    /// <summary>
    /// RR swings 1000 ± 60 ms at hz, with t taken as the beat's start in seconds.
    /// </summary>
    static Beats Sine(double hz) => Make(600, (i, t) => 1000 + 60 * Math.Sin(2 * Math.PI * hz * t));

    /// <summary>
    /// The end time wraps at 86400 s, so a record can run past midnight.
    /// </summary>
    static int Run(clsDECGLayerAlgorithmWorkInterfaceMain hrv, Beats b, int start = Eight, int seconds = 600) =>
        hrv.DECGAnalysisFun_HRVAnalysisMainIO(b.RR, b.Location, b.Type, b.RR.Length, Rate, start, (start + seconds) % 86400);

    static void Near(double expected, double actual, double within = 1) => Assert.InRange(actual, expected - within, expected + within);

    static int Copies() => Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_HRV?*.dll").Length;

    [Fact]
    public void EachInstanceKeepsItsOwnSettingsAndResults()
    {
        int before = Copies();
        var other = Open();
        Assert.Equal(before + 1, Copies());
        // Only hrv gets 1-minute segments, 10 over 600 s; other keeps the default and gets 2,
        // which fits 5-minute segments.
        hrv.DECGAnalysisFun_HRVAnalysisMiniuteSetIO(1);
        Run(hrv, Cycle);
        Run(other, Cycle);
        Assert.Equal(10, hrv.DECGAnalysisFun_HRVAnalysisTimeFiveCountGetIO());
        Assert.Equal(2, other.DECGAnalysisFun_HRVAnalysisTimeFiveCountGetIO());
        other.FreeDll_Hrv();
        Assert.Equal(before, Copies());
    }

    [Fact]
    public void MainCountsTheNNIntervalsAndRefusesBadInput()
    {
        // Run returns the NN count, one less than the beats. A single beat returns -1 and leaves
        // no segments, and rate 0 returns -1.
        Assert.Equal(Cycle.RR.Length - 1, Run(hrv, Cycle));
        Assert.Equal(-1, hrv.DECGAnalysisFun_HRVAnalysisMainIO(Cycle.RR, Cycle.Location, Cycle.Type, 1, Rate, Eight, Eight + 600));
        Assert.Equal(0, hrv.DECGAnalysisFun_HRVAnalysisTimeFiveCountGetIO());
        Assert.Equal(-1, hrv.DECGAnalysisFun_HRVAnalysisMainIO(Cycle.RR, Cycle.Location, Cycle.Type, Cycle.RR.Length, 0, Eight, Eight + 600));
    }

    [Fact]
    public void TimeDomainBySegmentGroupAndHour()
    {
        int nn = Run(hrv, Cycle);
        Assert.Equal(2, hrv.DECGAnalysisFun_HRVAnalysisTimeFiveCountGetIO());
        var segment = new clsDECGTypeHRVTimeParam();
        hrv.DECGAnalysisFun_HRVAnalysisTimeFiveGETIO(0, ref segment);
        // Cycle worked out: the mean is 1000; SDNN = √((100² + 0 + 100²) / 3) = 81.65; the
        // successive differences 100, 100 and -200 give RMSSD = √(60000 / 3) = 141.42, and each
        // exceeds 50 ms, so pNN50 is 100.
        Near(1000, segment.MeanNN);
        Near(81.65, segment.SDNN);
        Near(141.42, segment.RMSSD);
        Assert.Equal(100, segment.PNN50);
        var whole = new clsDECGTypeHRVTimeParam();
        var day = new clsDECGTypeHRVTimeParam();
        var night = new clsDECGTypeHRVTimeParam();
        hrv.DECGAnalysisFun_HRVAnalysisTimeDAY_NIGHT_ALLGETIO(3, ref whole);
        hrv.DECGAnalysisFun_HRVAnalysisTimeDAY_NIGHT_ALLGETIO(1, ref day);
        hrv.DECGAnalysisFun_HRVAnalysisTimeDAY_NIGHT_ALLGETIO(2, ref night);
        // 08:00 to 08:10 lies wholly in the day, so day holds every NN and night none.
        Assert.Equal((nn, nn, 0), (whole.Count, day.Count, night.Count));
        Near(60, whole.MeanHR, 0.1);
        var report = new clsDECGTypeHRVTimeResult();
        hrv.DECGAnalysisFun_HRVAnalysisTimeReportGETIO(ref report);
        Assert.Equal(whole, report.REPORT[2]);
        // Both 5-minute segments share one mean, so SDANN is 0, and the SDNN index, the mean of
        // the segment SDNNs, is 81.65.
        Near(0, report.SDANN);
        Near(81.65, report.SDNNIndex);
        Assert.Equal(1, hrv.DECGAnalysisFun_HRVAnalysisTimeHOURCountGetIO());
        // The record spans one clock hour, 8, so index 1 gives -1.
        Assert.Equal((8, -1), (hrv.DECGAnalysisFun_HRVAnalysisTimeHOURClockGETIO(0), hrv.DECGAnalysisFun_HRVAnalysisTimeHOURClockGETIO(1)));
        var hour = new clsDECGTypeHRVTimeParam();
        Assert.Equal(-1, hrv.DECGAnalysisFun_HRVAnalysisTimeHOURGETIO(1, ref hour));
        Assert.Equal(0, hrv.DECGAnalysisFun_HRVAnalysisTimeHOURGETIO(0, ref hour));
        Assert.Equal(whole, hour);
    }

    [Fact]
    public void NonlinearBySegmentChoiceAndGroup()
    {
        hrv.DECGAnalysisFun_HRVAnalysisMiniuteSetIO(1);
        Run(hrv, Cycle, Eight, 120);
        Assert.Equal(2, hrv.DECGAnalysisFun_HRVAnalysisNonlinearityFiveCountGetIO());
        var few = new clsDECGTypeHRVNoninearityParam();
        var many = new clsDECGTypeHRVNoninearityParam();
        hrv.DECGAnalysisFun_HRVAnalysisNonlinearityFiveGETIO(0, 0, ref few);
        hrv.DECGAnalysisFun_HRVAnalysisNonlinearityFiveGETIO(0, 1, ref many);
        Assert.Equal((58, 0), (few.Count, many.Count));
        // SD1 = RMSSD / √2 = 100, SD2 = √(2 × SDNN² − SD1²) = √(13333 − 10000) = 57.74, and their
        // ratio is 1.73.
        Near(100, few.SD1, 2);
        Near(57.74, few.SD2, 2);
        Near(1.73, few.SD1SD2, 0.05);
        hrv.DECGAnalysisFun_HRVAnalysisMiniuteSetIO(5);
        int nn = Run(hrv, Cycle);
        var all = new clsDECGTypeHRVNoninearityParam();
        hrv.DECGAnalysisFun_HRVAnalysisNonlinearityDAY_NIGHT_ALLGETIO(3, 1, ref all);
        Assert.Equal(nn - 1, all.Count);  // the NN at 600.0 s is alone in its segment, which does not count
        hrv.DECGAnalysisFun_HRVAnalysisNonlinearityDAY_NIGHT_ALLGETIO(3, 0, ref few);
        Assert.Equal(0, few.Count);
        var report = new clsDECGTypeHRVNoninearityResult();
        hrv.DECGAnalysisFun_HRVAnalysisNonlinearityReportGETIO(ref report);
        Assert.Equal((nn, 0), (report.REPORT[2].Count, report.REPORT[1].Count));
        // The report counts every NN, one more than choice 1 here, yet its SD1 stays within 0.5.
        Near(all.SD1, report.REPORT[2].SD1, 0.5);
    }

    (clsDECGTypeHRVFrequencyParam, clsDECGTypeHRVFrequencyResult, double[] x, double[] y) Segment(int index)
    {
        var param = new clsDECGTypeHRVFrequencyParam();
        var result = new clsDECGTypeHRVFrequencyResult();
        // The length call sizes the arrays before the XY call fills them.
        int length = hrv.DECGAnalysisFun_HRVAnalysisFrequencyFiveDataLengthGETIO(index);
        double[] x = new double[length], y = new double[length];
        hrv.DECGAnalysisFun_HRVAnalysisFrequencyFiveParmGETIO(index, ref param);
        hrv.DECGAnalysisFun_HRVAnalysisFrequencyFiveReportGETIO(index, ref result);
        hrv.DECGAnalysisFun_HRVAnalysisFrequencyFiveDataXYGETIO(index, x, y);
        return (param, result, x, y);
    }

    (clsDECGTypeHRVFrequencyParam, clsDECGTypeHRVFrequencyResult, double[] x, double[] y) Group(int type)
    {
        var param = new clsDECGTypeHRVFrequencyParam();
        var result = new clsDECGTypeHRVFrequencyResult();
        int length = hrv.DECGAnalysisFun_HRVAnalysisFrequencyDAY_NIGHT_ALLDataLengthGETIO(type);
        double[] x = new double[length], y = new double[length];
        hrv.DECGAnalysisFun_HRVAnalysisFrequencyDAY_NIGHT_ALLParmGETIO(type, ref param);
        hrv.DECGAnalysisFun_HRVAnalysisFrequencyDAY_NIGHT_ALLReportGETIO(type, ref result);
        hrv.DECGAnalysisFun_HRVAnalysisFrequencyDAY_NIGHT_ALLDataXYGETIO(type, x, y);
        return (param, result, x, y);
    }

    [Fact]
    public void SpectrumPeaksAtTheModulation()
    {
        Run(hrv, Sine(0.25));
        Assert.Equal(2, hrv.DECGAnalysisFun_HRVAnalysisFrequencyFiveCountGetIO());
        var (param, result, x, y) = Segment(0);
        // 120 points from 1/300 Hz to 0.4 Hz match a 300 s segment's 1/300 Hz resolution, so 0.25
        // Hz falls at x[74].
        Assert.Equal(120, x.Length);
        Assert.Equal((1 / 300.0, 0.4), (x[0], x[119]));
        Assert.Equal(0.25, x[Array.IndexOf(y, y.Max())], 6);
        Near(param.TP, param.VLF + param.LF + param.HF, 1e-6);
        // 0.25 Hz lies in the HF band; the 0.1 Hz run below lands in LF.
        Assert.True(param.HF > 10 * param.LF);
        Near(param.LF / param.HF, result.LFHF, 1e-9);
        var (whole, wholeResult, wx, wy) = Group(3);
        Assert.Equal(x, wx);
        // The whole-record spectrum at 0.25 Hz is the mean of the two segments' values there.
        Near((y[74] + Segment(1).y[74]) / 2, wy[74], 1e-6);
        Assert.True(wholeResult.HFnu > 90);
        // LFnu and HFnu are shares of LF + HF, so they add up to 100.
        Near(100, wholeResult.LFnu + wholeResult.HFnu, 1e-9);
        Run(hrv, Sine(0.1));
        (whole, wholeResult, _, _) = Group(3);
        Assert.True(whole.LF > 10 * whole.HF);
        Assert.True(wholeResult.LFnu > 90);
        // Past the two segments, or past group 3, the length is 0.
        Assert.Equal(0, hrv.DECGAnalysisFun_HRVAnalysisFrequencyFiveDataLengthGETIO(2));
        Assert.Equal(0, hrv.DECGAnalysisFun_HRVAnalysisFrequencyDAY_NIGHT_ALLDataLengthGETIO(4));
    }

    [Fact]
    public void ReportIsTheWholeRecordAfterAnAnalysis()
    {
        var report = new clsDECGTypeHRVReportParam();
        // Before any Run the report call returns -1.
        Assert.Equal(-1, hrv.DECGAnalysisFun_ReportAnalysisHRVGETIO(ref report));
        Run(hrv, Sine(0.25));
        Assert.Equal(0, hrv.DECGAnalysisFun_ReportAnalysisHRVGETIO(ref report));
        var time = new clsDECGTypeHRVTimeResult();
        var nonlinear = new clsDECGTypeHRVNoninearityResult();
        hrv.DECGAnalysisFun_HRVAnalysisTimeReportGETIO(ref time);
        hrv.DECGAnalysisFun_HRVAnalysisNonlinearityReportGETIO(ref nonlinear);
        var (frequency, frequencyResult, _, _) = Group(3);
        // The report repeats the whole-record entries of the time, nonlinear and frequency
        // getters.
        Assert.Equal((time.REPORT[2], time.SDANN, time.SDNNIndex), (report.Time, report.SDANN, report.SDNNIndex));
        Assert.Equal((nonlinear.REPORT[2], frequency, frequencyResult), (report.Nonlinearity, report.Frequency, report.FrequencyResult));
    }

    [Fact]
    public void DayAndNightSplitByClockHour()
    {
        // The record runs from 21:55 to 22:05. By default the first 298 NN count as day and the
        // rest, from 22:00, as night.
        int nn = Run(hrv, Cycle, 22 * 3600 - 300);
        var time = new clsDECGTypeHRVTimeResult();
        hrv.DECGAnalysisFun_HRVAnalysisTimeReportGETIO(ref time);
        Assert.Equal((298, nn - 298), (time.REPORT[0].Count, time.REPORT[1].Count));
        var nonlinear = new clsDECGTypeHRVNoninearityParam();
        hrv.DECGAnalysisFun_HRVAnalysisNonlinearityDAY_NIGHT_ALLGETIO(1, 1, ref nonlinear);
        Assert.Equal(298, nonlinear.Count);
        Assert.Equal(120, Group(2).x.Length);
        // With day hours 6 to 23 the same record is all day, so the night spectrum is empty.
        hrv.DECGAnalysisFun_HRVAnalysisDAYSetIO(6, 23);
        Run(hrv, Cycle, 22 * 3600 - 300);
        hrv.DECGAnalysisFun_HRVAnalysisTimeReportGETIO(ref time);
        Assert.Equal((nn, 0), (time.REPORT[0].Count, time.REPORT[1].Count));
        Assert.Empty(Group(2).x);
    }
}
