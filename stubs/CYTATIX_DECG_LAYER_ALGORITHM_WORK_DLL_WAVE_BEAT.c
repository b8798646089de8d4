/*
 * Stand-in for CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_WAVE_BEAT.dll, the native beat detection
 * and filter library. A threshold detector: a beat is a run
 * of frames whose largest deviation from the baseline over the detection leads is above
 * 500 µV. All state is in this module's globals, so each loaded copy has its own; the old
 * series and the NEW series each have their own settings and beat list.
 */
#include <stdlib.h>
#include <string.h>

#define MAX_LEADS 12
#define THRESHOLD_UV 500
#define REFRACTORY_MS 200

typedef struct { int Position; int RR; int Amplitude; int Width; } clsDECGTypeBeatWaveZH;
typedef struct { int LeadCount; int Amplitude[MAX_LEADS]; } clsDECGTypeBeatParamLead;

typedef struct {
    clsDECGTypeBeatWaveZH wave;
    clsDECGTypeBeatParamLead lead;
} Beat;

typedef struct {
    int ready;                          /* a successful init has run */
    int rate, ad, bl, leadSum, filter;
    int det[MAX_LEADS], detLen;         /* detection leads */
    int meas[MAX_LEADS], measLen;       /* measurement leads */
    long frame;                         /* frames fed since init */
    int above;                          /* the previous frame was above the threshold */
    int open;                           /* a beat is in progress */
    long start;
    Beat current;
    long peakD;                         /* largest |x - BL| × AD of the beat in progress */
    Beat *beats;
    int count, capacity;
} Series;

static Series oldSeries, newSeries;

static int leads_valid(const int *leads, int len, int leadSum)
{
    int i;
    if (leads == NULL || len < 1 || len > MAX_LEADS) return 0;
    for (i = 0; i < len; i++)
        if (leads[i] < 0 || leads[i] >= leadSum) return 0;
    return 1;
}

static int init(Series *s, int rate, int ad, int bl, int leadSum, int filter, const int *leads, int len, int allMeasured)
{
    int i;
    if (rate <= 0 || ad <= 0 || leadSum < 1 || leadSum > MAX_LEADS || !leads_valid(leads, len, leadSum))
        return -1;
    s->rate = rate; s->ad = ad; s->bl = bl; s->leadSum = leadSum; s->filter = filter;
    memcpy(s->det, leads, len * sizeof(int));
    s->detLen = len;
    if (allMeasured) {
        for (i = 0; i < leadSum; i++) s->meas[i] = i;
        s->measLen = leadSum;
    }
    s->frame = 0; s->above = 0; s->open = 0; s->count = 0;
    s->ready = 1;
    return 0;
}

static int filter(const Series *s, const short *in, short *out)
{
    int n = s->rate * s->leadSum, lead, f;
    if (!s->ready) return -1;
    if (s->filter == 0) {
        memcpy(out, in, n * sizeof(short));
        return n;
    }
    for (lead = 0; lead < s->leadSum; lead++) {
        double sum = 0, mean;
        for (f = 0; f < s->rate; f++) sum += in[f * s->leadSum + lead];
        mean = sum / s->rate;
        for (f = 0; f < s->rate; f++) {
            double v = in[f * s->leadSum + lead] - mean + s->bl;
            v += v < 0 ? -0.5 : 0.5;
            out[f * s->leadSum + lead] = (short)(v > 32767 ? 32767 : v < -32768 ? -32768 : v);
        }
    }
    return n;
}

static void add_beat(Series *s)
{
    if (s->count == s->capacity) {
        s->capacity = s->capacity ? 2 * s->capacity : 64;
        s->beats = realloc(s->beats, s->capacity * sizeof(Beat));
    }
    s->beats[s->count++] = s->current;
}

/* frames from the previous beat's peak to the current frame, 0 when there is no beat yet */
static long since_last_peak(const Series *s)
{
    return s->count ? s->frame - s->beats[s->count - 1].wave.Position : 0;
}

/* Feeds one block; d is taken over the detection leads, or over all leads when allLeads is set. */
static int beat_data(Series *s, const short *in, int allLeads)
{
    int f, i, ended = 0;
    if (!s->ready) return -1;
    for (f = 0; f < s->rate; f++, s->frame++) {
        const short *x = in + f * s->leadSum;
        int n = allLeads ? s->leadSum : s->detLen;
        long d = 0;
        for (i = 0; i < n; i++) {
            long v = labs((long)x[allLeads ? i : s->det[i]] - s->bl) * s->ad;
            if (v > d) d = v;
        }
        int isAbove = d > (long)THRESHOLD_UV * 1000;
        if (!s->open && isAbove && !s->above) {
            if (s->count == 0 || since_last_peak(s) * 1000 >= (long)REFRACTORY_MS * s->rate) {
                s->open = 1;
                s->start = s->frame;
                s->peakD = -1;
            }
        }
        if (s->open) {
            if (isAbove) {
                if (d > s->peakD) {
                    s->peakD = d;
                    s->current.wave.Position = (int)s->frame;
                    s->current.wave.RR = (int)since_last_peak(s);
                    s->current.wave.Amplitude = (int)(d / 1000);
                    s->current.lead.LeadCount = s->measLen;
                    for (i = 0; i < s->measLen; i++)
                        s->current.lead.Amplitude[i] = (int)(((long)x[s->meas[i]] - s->bl) * s->ad / 1000);
                }
            } else {
                s->current.wave.Width = (int)((s->frame - s->start) * 1000 / s->rate);
                add_beat(s);
                s->open = 0;
                ended++;
            }
        }
        s->above = isAbove;
    }
    return ended;
}

static int get_beat(const Series *s, int index, clsDECGTypeBeatWaveZH *wave, clsDECGTypeBeatParamLead *lead)
{
    if (index < 0 || index >= s->count) return -1;
    *wave = s->beats[index].wave;
    if (lead != NULL) *lead = s->beats[index].lead;
    return 0;
}

/* Old series */
int DEcgAnalysisBeatInitIO(int SamplingRateIn, int ADIn, int BLIn, int LeadSumIn, int FilterTypeIn, int *LeadIn, int LeadLenIn)
{
    return init(&oldSeries, SamplingRateIn, ADIn, BLIn, LeadSumIn, FilterTypeIn, LeadIn, LeadLenIn, 0);
}

int Fun_DEcg_FilterIO(short *DataIn, short *DataOut) { return filter(&oldSeries, DataIn, DataOut); }
int DEcgAnalysisBeatDataIO(short *DataIn) { return beat_data(&oldSeries, DataIn, 0); }
int DEcgAnalysisBeatLINELenIO(void) { return oldSeries.count; }

int DEcgAnalysisBeatLINEIO_BEAT_WAVE_ZH(int IndexIn, clsDECGTypeBeatWaveZH *BeatOut)
{
    return get_beat(&oldSeries, IndexIn, BeatOut, NULL);
}

/* NEW series */
int DEcgAnalysisBeatInitNEWIO(int SamplingRateIn, int ADIn, int BLIn, int LeadSumIn, int FilterTypeIn, int *LeadIn, int LeadLenIn)
{
    return init(&newSeries, SamplingRateIn, ADIn, BLIn, LeadSumIn, FilterTypeIn, LeadIn, LeadLenIn, 1);
}

void DEcgAnalysisBeatInit211203IO(int *Lead_BeatIn, int Lead_BeatLenIn, int *Lead_QRSIn, int Lead_QRSLenIn)
{
    if (leads_valid(Lead_BeatIn, Lead_BeatLenIn, newSeries.leadSum)) {
        memcpy(newSeries.det, Lead_BeatIn, Lead_BeatLenIn * sizeof(int));
        newSeries.detLen = Lead_BeatLenIn;
    }
    if (leads_valid(Lead_QRSIn, Lead_QRSLenIn, newSeries.leadSum)) {
        memcpy(newSeries.meas, Lead_QRSIn, Lead_QRSLenIn * sizeof(int));
        newSeries.measLen = Lead_QRSLenIn;
    }
}

int DEcgAnalysisFilterNEWIO(short *DataIn, short *DataOut) { return filter(&newSeries, DataIn, DataOut); }
int DEcgAnalysisBeatDataNEWIO(short *DataIn) { return beat_data(&newSeries, DataIn, 0); }
int DEcgAnalysisBeatDataNEWALLIO(short *DataIn) { return beat_data(&newSeries, DataIn, 1); }
int DEcgAnalysisBeatLINELenNEWIO(void) { return newSeries.count; }

int DEcgAnalysisBeatLINEIO_BEAT_WAVE_ZHNEW(int IndexIn, clsDECGTypeBeatWaveZH *BeatOut)
{
    return get_beat(&newSeries, IndexIn, BeatOut, NULL);
}

int DEcgAnalysisBeatLINEIO_BEAT_WAVE_ZHNEW211206(int IndexIn, clsDECGTypeBeatWaveZH *BeatOut, clsDECGTypeBeatParamLead *BeatLeadOut)
{
    return get_beat(&newSeries, IndexIn, BeatOut, BeatLeadOut);
}
