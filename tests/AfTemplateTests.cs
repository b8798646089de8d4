/*
 * Checks the two AF calls and the template classification on fixed data, with no library init
 * call. Both AF calls get the same RR sets, in ms for the new call and in frames at 250 Hz for the
 * old one. The template calls must agree whether they give a number, a name or a whole array.
 */
using System.Linq;
using CYTATIX.DECG.LAYER.ALGORITHM.WORK.INTERFACE;
using CYTATIX.DECG.LAYER.TYPE;
using Xunit;

public class AfTemplateTests
{
    readonly clsDECGLayerAlgorithmWorkInterfaceMain ecg = new clsDECGLayerAlgorithmWorkInterfaceMain();

    /// <summary>
    /// Irregular swings by hundreds of ms, Regular stays within 10 ms of 800, and OnePremature
    /// breaks Regular with a single 500 ms interval.
    /// </summary>
    static readonly int[] Irregular = { 800, 620, 950, 700, 1010, 640, 880, 560, 990, 720 };
    static readonly int[] Regular = { 800, 810, 790, 800, 805, 795, 800, 810, 790, 800 };
    static readonly int[] OnePremature = { 800, 810, 790, 800, 500, 795, 800, 810, 790, 800 };

    (int result, int flag) Af(int[] rrMs)
    {
        // The flag starts at -5, so the assertions show that the call wrote it, even on refusal.
        int flag = -5;
        int result = ecg.DECGAnalysisFun_APIDEcgAnalysisArrhythmiaAfIO(ref rrMs, rrMs.Length, 0, ref flag);
        return (result, flag);
    }

    (int result, int flag) AfOld(int[] rrMs)
    {
        // the same RR in frames at 250 Hz
        var frames = rrMs.Select(ms => ms / 4).ToArray();
        int flag = -5;
        int result = ecg.DECGAnalysisFun_APIDEcgAnalysisArrhythmiaAfIO_OLD(ref frames, frames.Length, 250, 0, ref flag);
        return (result, flag);
    }

    [Fact]
    public void AfCheckPassesTheNativeFlag()
    {
        Assert.Equal((0, 1), Af(Irregular));
        Assert.Equal((0, 0), Af(Regular));
        Assert.Equal((0, 0), Af(OnePremature));
        // Seven intervals are too few: the call returns -1 and still sets the flag to 0.
        Assert.Equal((-1, 0), Af(Irregular.Take(7).ToArray()));
    }

    [Fact]
    public void OldAfCheckGivesTwoForSuspectedAf()
    {
        // The old call reports suspected AF as result 1 with flag 2, not the new call's 0 and 1.
        Assert.Equal((1, 2), AfOld(Irregular));
        Assert.Equal((0, 0), AfOld(Regular));
        Assert.Equal((0, 0), AfOld(OnePremature));
        Assert.Equal((-1, 0), AfOld(Irregular.Take(7).ToArray()));
        int[] rr = Irregular;
        int flag = -5;
        // A rate of 0 is refused the same way, with the flag set to 0.
        Assert.Equal(-1, ecg.DECGAnalysisFun_APIDEcgAnalysisArrhythmiaAfIO_OLD(ref rr, rr.Length, 0, 0, ref flag));
        Assert.Equal(0, flag);
    }

    static clsDECGTypeTemplateBeat Beat(int rr, int rrPrev, int width) =>
        new clsDECGTypeTemplateBeat { RR = rr, RRPrev = rrPrev, Width = width };

    // N, S, V, Q, and the edges of each rule
    static readonly clsDECGTypeTemplateBeat[] Beats =
    {
        Beat(800, 800, 90), Beat(600, 800, 90), Beat(600, 800, 120), Beat(0, 800, 90),
        Beat(800, 800, 0), Beat(800, 800, 119), Beat(640, 800, 90), Beat(639, 800, 90), Beat(300, 0, 90),
    };
    /// <summary>
    /// 1 is N, 2 S, 3 V and 0 Q, as the name test shows. The edges trace the rules: RR 640 after
    /// 800 (80%) is still N while 639 is S, width 119 is N while 120 is V, RR 0 or width 0 is Q,
    /// and an unknown RRPrev of 0 leaves RR 300 as N.
    /// </summary>
    static readonly int[] Classes = { 1, 2, 3, 0, 0, 1, 1, 2, 1 };

    [Fact]
    public void TemplateNumberFollowsTheRules()
    {
        Assert.Equal(Classes, Beats.Select(b => ecg.DECGAnalysisFun_APITemplateNOIntIO(ref b)));
    }

    [Fact]
    public void TemplateNameIsTheClassLetter()
    {
        var names = Beats.Take(4).Select(b =>
        {
            string name = "";
            ecg.DECGAnalysisFun_APITemplateNOStringIO(ref b, ref name);
            Assert.Equal(name, ecg.Get_TEMPLATE_TYPE_BEAT_Result(ref b));
            return name;
        });
        Assert.Equal("NSVQ", string.Concat(names));
    }

    [Fact]
    public void TemplateArrayGivesANumberABeat()
    {
        var beats = Beats;
        var numbers = new short[beats.Length];
        // The array call returns how many beats it classified, and -1 for an empty array.
        Assert.Equal(beats.Length, ecg.Get_TEMPLATE_TYPE_BEAT_ResultArray(ref beats, ref numbers));
        Assert.Equal(Classes, numbers.Select(n => (int)n));
        numbers = new short[beats.Length];
        ecg.DECGAnalysisFun_APITemplateNOArrayIO(ref beats, ref numbers);
        Assert.Equal(Classes, numbers.Select(n => (int)n));
        var none = new clsDECGTypeTemplateBeat[0];
        Assert.Equal(-1, ecg.Get_TEMPLATE_TYPE_BEAT_ResultArray(ref none, ref numbers));
    }
}
