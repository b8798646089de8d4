/*
 * Drives the beat library with synthetic triangle pulses on a flat baseline and checks the beats
 * it reports. Each test gets a fresh interface object with InitDll1 and InitDll2 done, and Dispose
 * frees it. The tests cover per-instance library copies, beats found across one-second blocks, the
 * separate NEW series, AD scaling of amplitude and the choice of detection leads.
 */
using System;
using System.IO;
using System.Linq;
using CYTATIX.DECG.LAYER.ALGORITHM.WORK.INTERFACE;
using CYTATIX.DECG.LAYER.TYPE;
using Xunit;

public class BeatTests : IDisposable
{
    const int Rate = 250, BL = 100;
    readonly clsDECGLayerAlgorithmWorkInterfaceMain ecg = Open();

    static clsDECGLayerAlgorithmWorkInterfaceMain Open()
    {
        var ecg = new clsDECGLayerAlgorithmWorkInterfaceMain();
        ecg.InitDll1();
        ecg.InitDll2();
        return ecg;
    }

    public void Dispose() => ecg.FreeDll();

    // seconds × Rate frames of leads values at BL; each pulse (lead, peak frame, height in µV at
    // 1 µV a unit) is a triangle of 9 frames whose 5 middle frames are above 500 µV for height 1000.
    static short[] Signal(int seconds, int leads, params (int lead, int peak, int height)[] pulses)
    {
        var data = Enumerable.Repeat((short)BL, seconds * Rate * leads).ToArray();
        // For height 1000 the frames from k = -4 to 4 rise 200, 400, 600 and 800 above BL to 1000
        // and fall back; a negative height gives a downward pulse.
        foreach (var (lead, peak, height) in pulses)
            for (int k = -4; k <= 4; k++)
                data[(peak + k) * leads + lead] = (short)(BL + height * (5 - Math.Abs(k)) / 5);
        return data;
    }

    static short[] Block(short[] data, int second, int leads) =>
        data.Skip(second * Rate * leads).Take(Rate * leads).ToArray();

    int InitOld(int leadSum, int filter, params int[] leads) =>
        ecg.DECGAnalysisFun_APIDEcgAnalysisBeatInitIO(Rate, 1.0, BL, leadSum, filter, ref leads, leads.Length);

    int InitNew(int leadSum, params int[] leads) =>
        ecg.DECGAnalysisFun_APIDEcgAnalysisBeatInitNEWIO(Rate, 1.0, BL, leadSum, 0, ref leads, leads.Length);

    // feeds every block through the old or NEW data call, returns the beats that each block ended
    static int[] Feed(short[] data, int leads, Func<short[], int> call) =>
        Enumerable.Range(0, data.Length / (Rate * leads)).Select(s => call(Block(data, s, leads))).ToArray();

    int[] FeedOld(short[] data, int leads) => Feed(data, leads, b => ecg.DECGAnalysisFun_APIDEcgAnalysisBeatDataIO(ref b));
    int[] FeedNew(short[] data, int leads) => Feed(data, leads, b => ecg.DECGAnalysisFun_APIDEcgAnalysisBeatDataNEWIO(ref b));

    clsDECGTypeBeatWaveZH OldBeat(int index)
    {
        var beat = new clsDECGTypeBeatWaveZH();
        Assert.Equal(0, ecg.DECGAnalysisFun_APIDEcgAnalysisBeatLINEIO_BEAT_WAVE_ZH(index, ref beat));
        return beat;
    }

    /// <summary>
    /// ?* needs at least one character after the base name, so the base DLL without a suffix is not
    /// counted.
    /// </summary>
    static int Copies() => Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_WAVE_BEAT?*.dll").Length;

    [Fact]
    public void EachInstanceLoadsItsOwnCopy()
    {
        int before = Copies();
        var other = Open();
        Assert.Equal(before + 1, Copies());
        Assert.Equal(0, InitOld(1, 0, 0));
        int[] lead = { 0 };
        Assert.Equal(0, other.DECGAnalysisFun_APIDEcgAnalysisBeatInitIO(Rate, 1.0, BL, 1, 0, ref lead, 1));
        // Only this instance is fed, so the other instance's series stays empty.
        FeedOld(Signal(2, 1, (0, 100, 1000), (0, 300, 1000)), 1);
        Assert.Equal(2, ecg.DECGAnalysisFun_APIDEcgAnalysisBeatLINELenIO());
        Assert.Equal(0, other.DECGAnalysisFun_APIDEcgAnalysisBeatLINELenIO());
        other.FreeDll();
        Assert.Equal(before, Copies());
        var next = Open();
        other.FreeDll(); // must not unload the copy that the next instance loaded
        Assert.Equal(0, next.DECGAnalysisFun_APIDEcgAnalysisBeatInitIO(Rate, 1.0, BL, 1, 0, ref lead, 1));
        next.FreeDll();
    }

    [Fact]
    public void OldSeriesFindsTheBeatsAcrossBlocks()
    {
        Assert.Equal(0, InitOld(2, 0, 0));
        // Detection is on lead 0 only, so the lead 1 pulse at frame 900 is no beat. The pulse at
        // 749 runs to frame 753, past the block edge at 750, and is counted in the fourth block,
        // giving 2, 1, 1, 1.
        var data = Signal(4, 2, (0, 100, 1000), (0, 200, 1000), (0, 300, 1200), (0, 500, 3000), (0, 749, 1000), (1, 900, 3000));
        var ended = new int[4];
        for (int s = 0; s < 4; s++)
        {
            var block = Block(data, s, 2);
            var output = new short[block.Length];
            // With filter 0 in the init, the filter returns the value count and passes the block
            // through unchanged.
            Assert.Equal(block.Length, ecg.DECGAnalysisFun_APIFun_DEcg_FilterIO(ref block, ref output));
            Assert.Equal(block, output);
            ended[s] = ecg.DECGAnalysisFun_APIDEcgAnalysisBeatDataIO(ref output);
        }
        Assert.Equal(new[] { 2, 1, 1, 1 }, ended);
        Assert.Equal(5, ecg.DECGAnalysisFun_APIDEcgAnalysisBeatLINELenIO());
        // The widths fit a count of frames more than 500 µV from baseline at 4 ms each: 5 frames
        // for heights 1000 and 1200 give 20 ms, and 9 for 3000 give 36. RR is in frames, 0 for the
        // first beat and 249 from 500 to 749.
        var expected = new[] { (100, 0, 1000, 20), (200, 100, 1000, 20), (300, 100, 1200, 20), (500, 200, 3000, 36), (749, 249, 1000, 20) };
        Assert.Equal(expected, Enumerable.Range(0, 5).Select(i => { var b = OldBeat(i); return (b.Position, b.RR, b.Amplitude, b.Width); }));
        var none = new clsDECGTypeBeatWaveZH();
        Assert.Equal(-1, ecg.DECGAnalysisFun_APIDEcgAnalysisBeatLINEIO_BEAT_WAVE_ZH(5, ref none));
    }

    [Fact]
    public void NewSeriesKeepsItsOwnSettingsAndBeats()
    {
        Assert.Equal(0, InitOld(1, 0, 0));
        // The NEW series is set up after the old one without touching it: two leads, detection on
        // lead 1.
        Assert.Equal(0, InitNew(2, 1));
        var data = Signal(1, 2, (1, 100, 1000), (1, 200, -800));
        var output = new short[data.Length];
        // The NEW filter returns the value count: 2 leads × 250 frames = 500.
        Assert.Equal(2 * Rate, ecg.DECGAnalysisFun_APIDEcgAnalysisFilterNEWIO(ref data, ref output));
        Assert.Equal(new[] { 2 }, FeedNew(output, 2));
        Assert.Equal(2, ecg.DECGAnalysisFun_APIDEcgAnalysisBeatLINELenNEWIO());
        Assert.Equal(0, ecg.DECGAnalysisFun_APIDEcgAnalysisBeatLINELenIO());
        var beat = new clsDECGTypeBeatWaveZH();
        Assert.Equal(0, ecg.DECGAnalysisFun_APIDEcgAnalysisBeatLINEIO_BEAT_WAVE_ZHNEW(1, ref beat));
        // The downward pulse gives amplitude 800 as a positive size and width 12 ms, the 3 frames
        // more than 500 µV from baseline.
        Assert.Equal((200, 100, 800, 12), (beat.Position, beat.RR, beat.Amplitude, beat.Width));
        var leads = new clsDECGTypeBeatParamLead();
        Assert.Equal(0, ecg.DECGAnalysisFun_APIDEcgAnalysisBeatLINEIO_BEAT_WAVE_ZHNEW211206(0, ref beat, ref leads));
        Assert.Equal(100, beat.Position);
        // Per lead, the flat lead 0 gives 0 and lead 1 gives 1000.
        Assert.Equal(new[] { 0, 1000 }, leads.Amplitude.Take(leads.LeadCount));
        Assert.Equal(-1, ecg.DECGAnalysisFun_APIDEcgAnalysisBeatLINEIO_BEAT_WAVE_ZHNEW(2, ref beat));
        Assert.Equal(-1, ecg.DECGAnalysisFun_APIDEcgAnalysisBeatLINEIO_BEAT_WAVE_ZH(0, ref beat));
    }

    [Fact]
    public void AmplitudeFollowsTheADScale()
    {
        int[] lead = { 0 };
        // At AD 0.5 µV a unit the 1000-unit pulse peaks at 500 µV and is not counted, while the
        // 1200-unit pulse gives 600 µV.
        ecg.DECGAnalysisFun_APIDEcgAnalysisBeatInitIO(Rate, 0.5, BL, 1, 0, ref lead, 1);
        FeedOld(Signal(1, 1, (0, 100, 1000), (0, 200, 1200)), 1);
        Assert.Equal(1, ecg.DECGAnalysisFun_APIDEcgAnalysisBeatLINELenIO());
        Assert.Equal(600, OldBeat(0).Amplitude);
    }

    [Fact]
    public void DetectionLeadsAreTheChosenOnesOrAll()
    {
        var block = Signal(1, 2, (0, 100, 1000));
        InitOld(2, 0, 1);
        Assert.Equal(0, ecg.DECGAnalysisFun_APIDEcgAnalysisBeatDataIO(ref block));
        InitNew(2, 1);
        Assert.Equal(0, ecg.DECGAnalysisFun_APIDEcgAnalysisBeatDataNEWIO(ref block));
        // The ALL call detects on every lead, so it finds the lead 0 pulse that lead 1 alone
        // missed.
        Assert.Equal(1, ecg.DECGAnalysisFun_APIDEcgAnalysisBeatDataNEWALLIO(ref block));
        int[] beatLeads = { 0 }, qrsLeads = { 0, 1 };
        ecg.DECGAnalysisFun_APIDEcgAnalysisBeatInit211203IO(ref beatLeads, 1, ref qrsLeads, 2);
        Assert.Equal(1, ecg.DECGAnalysisFun_APIDEcgAnalysisBeatDataNEWIO(ref block));
        var beat = new clsDECGTypeBeatWaveZH();
        ecg.DECGAnalysisFun_APIDEcgAnalysisBeatLINEIO_BEAT_WAVE_ZHNEW(1, ref beat);
        // Positions count on from InitNew through every NEW-series block, whether or not it found
        // a beat. The three blocks start at 0, 250 and 500, so the beats sit at 350 and 600, 250
        // frames apart.
        Assert.Equal((600, 250), (beat.Position, beat.RR));
    }
}
