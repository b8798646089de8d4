/*
 * Stand-in for CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_HRV.dll, the native heart rate
 * variability analysis: time-domain, Poincaré plot and
 * spectral values of the NN intervals, by segment, by clock hour and by day and night. All
 * state is in this module's globals, so each loaded copy has its own settings and results.
 */
#include <math.h>
#include <stdlib.h>
#include <string.h>

#define DAY 0
#define NIGHT 1
#define WHOLE 2
#define SELECT_NN 75      /* NN count that splits the nonlinear segments */
#define F_VLF 0.04
#define F_LF 0.15
#define F_HF 0.4

typedef struct { int Count; double MeanNN; double SDNN; double RMSSD; double PNN50; double MeanHR; } clsDECGTypeHRVTimeParam;
typedef struct { clsDECGTypeHRVTimeParam REPORT[3]; double SDANN; double SDNNIndex; } clsDECGTypeHRVTimeResult;
typedef struct { int Count; double SD1; double SD2; double SD1SD2; } clsDECGTypeHRVNoninearityParam;
typedef struct { clsDECGTypeHRVNoninearityParam REPORT[3]; } clsDECGTypeHRVNoninearityResult;
typedef struct { double TP; double VLF; double LF; double HF; } clsDECGTypeHRVFrequencyParam;
typedef struct { double LFHF; double LFnu; double HFnu; } clsDECGTypeHRVFrequencyResult;
typedef struct {
    clsDECGTypeHRVTimeParam Time;
    double SDANN;
    double SDNNIndex;
    clsDECGTypeHRVNoninearityParam Nonlinearity;
    clsDECGTypeHRVFrequencyParam Frequency;
    clsDECGTypeHRVFrequencyResult FrequencyResult;
} clsDECGTypeHRVReportParam;

typedef struct {
    int first, count;       /* its NN intervals: nn[first .. first + count - 1] */
    int group;              /* DAY or NIGHT, by the clock hour of its start */
    clsDECGTypeHRVTimeParam time;
    clsDECGTypeHRVNoninearityParam nonlinear;
    double *power;          /* spectrum, spectrumLen values */
    clsDECGTypeHRVFrequencyParam freq;
    clsDECGTypeHRVFrequencyResult freqResult;
} Segment;

typedef struct { int first, count, clock; clsDECGTypeHRVTimeParam time; } Hour;

/* settings */
static int minutes = 5, dayStart = 6, dayEnd = 22;

/* results of the last analysis */
static int analysed;
static double *nn, *nnTime;     /* ms; s from the record's start */
static int *nnGroup;            /* DAY or NIGHT, by its own clock hour */
static int nnCount;
static Segment *segments;
static int segmentCount;
static Hour *hours;
static int hourCount;
static int spectrumLen;
static clsDECGTypeHRVTimeResult timeResult;
static clsDECGTypeHRVNoninearityResult nonlinearResult;
static double *groupPower[3];
static int groupSegments[3];
static clsDECGTypeHRVFrequencyParam groupFreq[3];
static clsDECGTypeHRVFrequencyResult groupFreqResult[3];

static double ratio(double a, double b) { return b == 0 ? 0 : a / b; }

static double mean_of(const double *v, int n)
{
    double sum = 0;
    int i;
    for (i = 0; i < n; i++) sum += v[i];
    return ratio(sum, n);
}

static double sd_of(const double *v, int n)
{
    double mean = mean_of(v, n), sum = 0;
    int i;
    for (i = 0; i < n; i++) sum += (v[i] - mean) * (v[i] - mean);
    return sqrt(ratio(sum, n));
}

static int clock_group(double clock)
{
    int hour = (int)(fmod(clock, 86400) / 3600);
    return dayStart <= hour && hour < dayEnd ? DAY : NIGHT;
}

static void time_param(const double *v, int n, clsDECGTypeHRVTimeParam *p)
{
    double squares = 0;
    int i, over50 = 0;
    memset(p, 0, sizeof *p);
    p->Count = n;
    p->MeanNN = mean_of(v, n);
    p->SDNN = sd_of(v, n);
    for (i = 1; i < n; i++) {
        double d = v[i] - v[i - 1];
        squares += d * d;
        if (fabs(d) > 50) over50++;
    }
    p->RMSSD = sqrt(ratio(squares, n - 1));
    p->PNN50 = ratio(100.0 * over50, n - 1);
    p->MeanHR = ratio(60000, p->MeanNN);
}

static void nonlinear_param(const double *v, int n, clsDECGTypeHRVNoninearityParam *p)
{
    double *across = malloc((n + 1) * sizeof(double)), *along = malloc((n + 1) * sizeof(double));
    int i, pairs = n > 1 ? n - 1 : 0;
    for (i = 0; i < pairs; i++) {
        across[i] = (v[i + 1] - v[i]) / sqrt(2);
        along[i] = (v[i + 1] + v[i]) / sqrt(2);
    }
    p->Count = n;
    p->SD1 = sd_of(across, pairs);
    p->SD2 = sd_of(along, pairs);
    p->SD1SD2 = ratio(p->SD1, p->SD2);
    free(across);
    free(along);
}

static double frequency(int k) { return k / (minutes * 60.0); }

static void frequency_param(const double *power, clsDECGTypeHRVFrequencyParam *p, clsDECGTypeHRVFrequencyResult *r)
{
    int k;
    memset(p, 0, sizeof *p);
    for (k = 1; k <= spectrumLen; k++) {
        double f = frequency(k), pk = power[k - 1];
        p->TP += pk;
        if (f < F_VLF) p->VLF += pk;
        else if (f < F_LF) p->LF += pk;
        else p->HF += pk;
    }
    r->LFHF = ratio(p->LF, p->HF);
    r->LFnu = ratio(100 * p->LF, p->LF + p->HF);
    r->HFnu = ratio(100 * p->HF, p->LF + p->HF);
}

static void spectrum(const Segment *s, double *power)
{
    const double *v = nn + s->first, *t = nnTime + s->first;
    double mean = mean_of(v, s->count);
    int k, i;
    for (k = 1; k <= spectrumLen; k++) {
        double re = 0, im = 0, w = 2 * M_PI * frequency(k);
        for (i = 0; i < s->count; i++) {
            re += (v[i] - mean) * cos(w * t[i]);
            im -= (v[i] - mean) * sin(w * t[i]);
        }
        power[k - 1] = 2.0 / ((double)s->count * s->count) * (re * re + im * im);
    }
}

static void clear_results(void)
{
    int i;
    for (i = 0; i < segmentCount; i++) free(segments[i].power);
    for (i = 0; i < 3; i++) { free(groupPower[i]); groupPower[i] = NULL; groupSegments[i] = 0; }
    free(nn); free(nnTime); free(nnGroup); free(segments); free(hours);
    nn = nnTime = NULL; nnGroup = NULL; segments = NULL; hours = NULL;
    nnCount = segmentCount = hourCount = spectrumLen = 0;
    memset(&timeResult, 0, sizeof timeResult);
    memset(&nonlinearResult, 0, sizeof nonlinearResult);
    memset(groupFreq, 0, sizeof groupFreq);
    memset(groupFreqResult, 0, sizeof groupFreqResult);
    analysed = 0;
}

/* The NN of group (DAY, NIGHT or WHOLE, each by its own clock hour) into out; returns the count. */
static int gather_group(int group, double *out)
{
    int i, n = 0;
    for (i = 0; i < nnCount; i++)
        if (group == WHOLE || nnGroup[i] == group) out[n++] = nn[i];
    return n;
}

/* which span of span seconds, counted from origin, NN i falls in */
static long span_index(int i, double origin, int span) { return (long)floor((origin + nnTime[i]) / span); }

/* the first NN after i that falls in another span */
static int run_end(int i, double origin, int span)
{
    int j = i;
    while (j < nnCount && span_index(j, origin, span) == span_index(i, origin, span)) j++;
    return j;
}

static int segment_in_group(const Segment *s, int group) { return group == WHOLE || s->group == group; }
static int selected(const Segment *s, int typeNN) { return (s->count >= SELECT_NN) == (typeNN == 1); }

void HRVAnalysisMiniuteSet(int MiniuteIn) { if (MiniuteIn >= 1) minutes = MiniuteIn; }
void HRVAnalysisDAYSet(int DAYStartIn, int DAYEndIn) { dayStart = DAYStartIn; dayEnd = DAYEndIn; }

int HRVAnalysisMain(int *RRArrayIn, int *BeatLocationArrayIn, int *BeatTypeArrayIn, int RRArrayLengthIn, int SamplingRateIn, int TimeStartIn, int TimeEndtIn)
{
    int duration, i, j, g, span = minutes * 60;
    double *list;
    clear_results();
    if (RRArrayLengthIn < 2 || SamplingRateIn <= 0) return -1;
    duration = ((TimeEndtIn - TimeStartIn) % 86400 + 86400) % 86400;
    if (duration == 0) duration = 86400;

    nn = malloc(RRArrayLengthIn * sizeof(double));
    nnTime = malloc(RRArrayLengthIn * sizeof(double));
    nnGroup = malloc(RRArrayLengthIn * sizeof(int));
    segments = calloc(RRArrayLengthIn, sizeof(Segment));
    hours = calloc(RRArrayLengthIn, sizeof(Hour));
    list = malloc(RRArrayLengthIn * sizeof(double));
    for (i = 1; i < RRArrayLengthIn; i++) {
        double t = (double)BeatLocationArrayIn[i] / SamplingRateIn;
        if (BeatTypeArrayIn[i] != 1 || BeatTypeArrayIn[i - 1] != 1 || t > duration) continue;
        nn[nnCount] = RRArrayIn[i] * 1000.0 / SamplingRateIn;
        nnTime[nnCount] = t;
        nnGroup[nnCount] = clock_group(TimeStartIn + t);
        nnCount++;
    }
    while (frequency(spectrumLen + 1) <= F_HF) spectrumLen++;

    /* segments and hours: runs of NN with the same span index, those with at least 2 NN */
    for (i = 0; i < nnCount; i = j) {
        long k = span_index(i, 0, span);
        j = run_end(i, 0, span);
        if (j - i >= 2) {
            Segment *s = &segments[segmentCount++];
            s->first = i;
            s->count = j - i;
            s->group = clock_group(TimeStartIn + (double)k * span);
            time_param(nn + i, s->count, &s->time);
            nonlinear_param(nn + i, s->count, &s->nonlinear);
            s->power = malloc(spectrumLen * sizeof(double));
            spectrum(s, s->power);
            frequency_param(s->power, &s->freq, &s->freqResult);
        }
    }
    for (i = 0; i < nnCount; i = j) {
        long h = span_index(i, TimeStartIn, 3600);
        j = run_end(i, TimeStartIn, 3600);
        if (j - i >= 2) {
            Hour *hour = &hours[hourCount++];
            hour->first = i;
            hour->count = j - i;
            hour->clock = (int)(h % 24);
            time_param(nn + i, hour->count, &hour->time);
        }
    }

    for (g = DAY; g <= WHOLE; g++) {
        int n = gather_group(g, list);
        time_param(list, n, &timeResult.REPORT[g]);
        nonlinear_param(list, n, &nonlinearResult.REPORT[g]);
        groupPower[g] = calloc(spectrumLen, sizeof(double));
        for (i = 0; i < segmentCount; i++) {
            int k;
            if (!segment_in_group(&segments[i], g)) continue;
            groupSegments[g]++;
            for (k = 0; k < spectrumLen; k++) groupPower[g][k] += segments[i].power[k];
        }
        for (i = 0; i < spectrumLen; i++) groupPower[g][i] = ratio(groupPower[g][i], groupSegments[g]);
        frequency_param(groupPower[g], &groupFreq[g], &groupFreqResult[g]);
    }
    for (i = 0; i < segmentCount; i++) list[i] = segments[i].time.MeanNN;
    timeResult.SDANN = sd_of(list, segmentCount);
    for (i = 0; i < segmentCount; i++) list[i] = segments[i].time.SDNN;
    timeResult.SDNNIndex = mean_of(list, segmentCount);
    free(list);
    analysed = 1;
    return nnCount;
}

/* a segment index, or a group 1 day, 2 night, 3 whole, checked; NULL when out of range */
static const Segment *segment_at(int index) { return index >= 0 && index < segmentCount ? &segments[index] : NULL; }
static int group_of(int typeIn) { return typeIn >= 1 && typeIn <= 3 && analysed ? typeIn - 1 : -1; }

/* time domain */
int HRVAnalysisTimeFiveCountGet(void) { return segmentCount; }

void HRVAnalysisTimeFiveGET(int Miniute5IndexIn, clsDECGTypeHRVTimeParam *DataOut)
{
    const Segment *s = segment_at(Miniute5IndexIn);
    if (s) *DataOut = s->time; else memset(DataOut, 0, sizeof *DataOut);
}

void HRVAnalysisTimeDAY_NIGHT_ALLGET(int TypeNameIn, clsDECGTypeHRVTimeParam *DataOut)
{
    int g = group_of(TypeNameIn);
    if (g >= 0) *DataOut = timeResult.REPORT[g]; else memset(DataOut, 0, sizeof *DataOut);
}

void HRVAnalysisTimeReportGET(clsDECGTypeHRVTimeResult *DataOut) { *DataOut = timeResult; }
int HRVAnalysisTimeHOURCountGet(void) { return hourCount; }
int HRVAnalysisTimeHOURClockGET(int HOURIndexIn) { return HOURIndexIn >= 0 && HOURIndexIn < hourCount ? hours[HOURIndexIn].clock : -1; }

int HRVAnalysisTimeHOURGET(int HOURIndexIn, clsDECGTypeHRVTimeParam *DataOut)
{
    if (HOURIndexIn < 0 || HOURIndexIn >= hourCount) {
        memset(DataOut, 0, sizeof *DataOut);
        return -1;
    }
    *DataOut = hours[HOURIndexIn].time;
    return 0;
}

/* nonlinear */
int HRVAnalysisNonlinearityFiveCountGet(void) { return segmentCount; }

void HRVAnalysisNonlinearityFiveGET(int Miniute5IndexIn, int TypeNNIn, clsDECGTypeHRVNoninearityParam *DataOut)
{
    const Segment *s = segment_at(Miniute5IndexIn);
    if (s && selected(s, TypeNNIn)) *DataOut = s->nonlinear; else memset(DataOut, 0, sizeof *DataOut);
}

void HRVAnalysisNonlinearityDAY_NIGHT_ALLGET(int TypeIn, int TypeNNIn, clsDECGTypeHRVNoninearityParam *DataOut)
{
    int g = group_of(TypeIn), i, n = 0;
    double *list;
    memset(DataOut, 0, sizeof *DataOut);
    if (g < 0) return;
    list = malloc((nnCount + 1) * sizeof(double));
    for (i = 0; i < segmentCount; i++)
        if (segment_in_group(&segments[i], g) && selected(&segments[i], TypeNNIn)) {
            memcpy(list + n, nn + segments[i].first, segments[i].count * sizeof(double));
            n += segments[i].count;
        }
    nonlinear_param(list, n, DataOut);
    free(list);
}

void HRVAnalysisNonlinearityReportGET(clsDECGTypeHRVNoninearityResult *DataOut) { *DataOut = nonlinearResult; }

/* frequency */
int HRVAnalysisFrequencyFiveCountGet(void) { return segmentCount; }

void HRVAnalysisFrequencyFiveParmGET(int Miniute5IndexIn, clsDECGTypeHRVFrequencyParam *DataOut)
{
    const Segment *s = segment_at(Miniute5IndexIn);
    if (s) *DataOut = s->freq; else memset(DataOut, 0, sizeof *DataOut);
}

int HRVAnalysisFrequencyFiveDataLengthGET(int Miniute5IndexIn) { return segment_at(Miniute5IndexIn) ? spectrumLen : 0; }

static void write_xy(const double *power, double *DataXOut, double *DataYOut)
{
    int k;
    for (k = 1; k <= spectrumLen; k++) {
        DataXOut[k - 1] = frequency(k);
        DataYOut[k - 1] = power[k - 1];
    }
}

void HRVAnalysisFrequencyFiveDataXYGET(int Miniute5IndexIn, double *DataXOut, double *DataYOut)
{
    const Segment *s = segment_at(Miniute5IndexIn);
    if (s) write_xy(s->power, DataXOut, DataYOut);
}

void HRVAnalysisFrequencyFiveReportGET(int Miniute5IndexIn, clsDECGTypeHRVFrequencyResult *DataOut)
{
    const Segment *s = segment_at(Miniute5IndexIn);
    if (s) *DataOut = s->freqResult; else memset(DataOut, 0, sizeof *DataOut);
}

/* a group with no segment has no spectrum */
static int spectral_group(int typeIn)
{
    int g = group_of(typeIn);
    return g >= 0 && groupSegments[g] > 0 ? g : -1;
}

void HRVAnalysisFrequencyDAY_NIGHT_ALLParmGET(int TypeIn, clsDECGTypeHRVFrequencyParam *DataOut)
{
    int g = spectral_group(TypeIn);
    if (g >= 0) *DataOut = groupFreq[g]; else memset(DataOut, 0, sizeof *DataOut);
}

int HRVAnalysisFrequencyDAY_NIGHT_ALLDataLengthGET(int TypeIn) { return spectral_group(TypeIn) >= 0 ? spectrumLen : 0; }

void HRVAnalysisFrequencyDAY_NIGHT_ALLDataXYGET(int TypeIn, double *DataXOut, double *DataYOut)
{
    int g = spectral_group(TypeIn);
    if (g >= 0) write_xy(groupPower[g], DataXOut, DataYOut);
}

void HRVAnalysisFrequencyDAY_NIGHT_ALLReportGET(int TypeIn, clsDECGTypeHRVFrequencyResult *DataOut)
{
    int g = spectral_group(TypeIn);
    if (g >= 0) *DataOut = groupFreqResult[g]; else memset(DataOut, 0, sizeof *DataOut);
}

/* whole-record report */
int ReportAnalysisHRVGET(clsDECGTypeHRVReportParam *dataout)
{
    memset(dataout, 0, sizeof *dataout);
    if (!analysed) return -1;
    dataout->Time = timeResult.REPORT[WHOLE];
    dataout->SDANN = timeResult.SDANN;
    dataout->SDNNIndex = timeResult.SDNNIndex;
    dataout->Nonlinearity = nonlinearResult.REPORT[WHOLE];
    dataout->Frequency = groupFreq[WHOLE];
    dataout->FrequencyResult = groupFreqResult[WHOLE];
    return 0;
}
