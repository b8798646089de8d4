/*
 * Stand-in for CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_Af.dll, the native atrial fibrillation
 * check. It keeps no state. The rule: AF when more than half
 * of the successive differences |RR[i] - RR[i-1]| exceed 10 % of the mean RR.
 */
#include <math.h>

#define MIN_RR 8

typedef struct { int AfFlag; int MeanRR; int IrregularPercent; } TYPE_Arrhythmia_New_AF;

/* RR in frames at rate, or in ms when rate is 1000. */
static int af_rule(const int *rr, int n, int rate, TYPE_Arrhythmia_New_AF *out)
{
    double mean = 0;
    int i, irregular = 0;
    for (i = 0; i < n; i++) mean += rr[i] * 1000.0 / rate;
    mean /= n;
    for (i = 1; i < n; i++)
        if (fabs((rr[i] - rr[i - 1]) * 1000.0 / rate) > 0.1 * mean) irregular++;
    out->AfFlag = 2 * irregular > n - 1 ? 1 : 0;
    out->MeanRR = (int)lround(mean);
    out->IrregularPercent = irregular * 100 / (n - 1);
    return out->AfFlag;
}

int DEcgAnalysisArrhythmiaAfIO(int *ArrayRRIn, int ArrayLenIn, int TypeIn, int *AfLogOut)
{
    TYPE_Arrhythmia_New_AF value;
    if (ArrayLenIn < MIN_RR) {
        *AfLogOut = 0;
        return -1;
    }
    *AfLogOut = af_rule(ArrayRRIn, ArrayLenIn, 1000, &value);
    return 0;
}

int ArrhythmiaAFNEWIO(int *ArrayRRIn, int ArrayLenIn, int SamplingRateIn, int TypeIn, TYPE_Arrhythmia_New_AF *ValueOut)
{
    if (ArrayLenIn < MIN_RR || SamplingRateIn <= 0) return -1;
    return af_rule(ArrayRRIn, ArrayLenIn, SamplingRateIn, ValueOut);
}
