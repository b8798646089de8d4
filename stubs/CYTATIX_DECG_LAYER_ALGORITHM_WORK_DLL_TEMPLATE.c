/*
 * Stand-in for CYTATIX_DECG_LAYER_ALGORITHM_WORK_DLL_TEMPLATE.dll, the native beat template
 * classification. It keeps no state. Classes: 0 "Q" when RR
 * or Width is not positive, 3 "V" when Width is 120 ms or more, 2 "S" when RR is under 80 % of
 * a known RRPrev, else 1 "N".
 */
typedef struct { int RR; int RRPrev; int Width; } clsDECGTypeTemplateBeat;

static const char NAMES[] = "QNSV";

static int classify(const clsDECGTypeTemplateBeat *b)
{
    if (b->RR <= 0 || b->Width <= 0) return 0;
    if (b->Width >= 120) return 3;
    if (b->RRPrev > 0 && b->RR * 10 < b->RRPrev * 8) return 2;
    return 1;
}

int TemplateClassifyNOIO(clsDECGTypeTemplateBeat *TemplateBeatIn)
{
    return classify(TemplateBeatIn);
}

int TemplateClassifyIO(clsDECGTypeTemplateBeat *TemplateBeatIn, char *TemplateNameOut)
{
    int type = classify(TemplateBeatIn);
    TemplateNameOut[0] = NAMES[type];
    TemplateNameOut[1] = '\0';
    return type;
}

int TemplateClassifyArrayIO(clsDECGTypeTemplateBeat *BeatIn, int BeatLenIn, short *TemplateNameOut)
{
    int i;
    if (BeatLenIn < 1) return -1;
    for (i = 0; i < BeatLenIn; i++) TemplateNameOut[i] = (short)classify(&BeatIn[i]);
    return BeatLenIn;
}
