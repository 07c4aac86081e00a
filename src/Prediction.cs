using System.Runtime.InteropServices;

/// <summary>
/// Picture geometry and value range as the CoBaLP routines see it. For the extended picture imExt
/// (3 border rows on top, 4 border columns left and 3 right) w, h and size include the border.
/// </summary>
unsafe struct IMAGE
{
    public uint w;
    public uint h;
    public uint size;
    public int minval;
    public int maxval;
}
/// <summary>
/// Causal neighbours of the current pixel: R[0] W, R[1] N, R[2] NW, R[3] NE, R[4] WW, R[5] NN,
/// R[6] NWW, R[7] NNW, R[8] WWW.
/// </summary>
unsafe struct TEMPLATE
{
    public fixed int R[9];
}
/// <summary>
/// Absolute errors of the 19 causal neighbours read by get_averaged_error (-1 where none).
/// </summary>
unsafe struct TEMPLATE_E
{
    public fixed int R[19];
}
/// <summary>
/// Expected-error estimator state: weights, sq_err, count and active are kept per pixel value
/// (at most 300 values).
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 15936)]
unsafe struct PREDE
{
    [FieldOffset(0)] public fixed double pred[3];
    [FieldOffset(24)] public fixed double weights[900];
    [FieldOffset(7224)] public fixed double sq_err[900];
    [FieldOffset(14424)] public fixed int count[300];
    [FieldOffset(15624)] public fixed byte active[300];
    [FieldOffset(15924)] public int mode;
    [FieldOffset(15928)] public uint line_count;
}
/// <summary>
/// Weights of the linear predictors 2a (3 per context), 2b (5 per context) and R (3 per context)
/// for up to 300 contexts. All zero is a valid start: each predictor then predicts W.
/// </summary>
unsafe struct PRED2
{
    public fixed double w2a[300 * 3];
    public fixed double w2b[300 * 5];
    public fixed double wR[300 * 3];
}
/// <summary>
/// Work arrays of predictorTM: the normal equations of the 5 coefficients (augmented by the right
/// side), the feature vector of one pixel and the solved coefficients.
/// </summary>
unsafe struct LEAST_SQUARES
{
    public fixed double m[5 * 6];
    public fixed double x[5];
    public fixed double coef[5];
}
