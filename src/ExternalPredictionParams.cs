using System.Runtime.InteropServices;

/// <summary>
/// What the external prediction dialog hands on to EncodePic (its third argument) when prediction
/// is extern. The C side (stubs/SyvaRix) declares the same layout.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public unsafe struct ExternalPredictionParams
{
    public fixed bool pred[6];         // use flags: MED, Paeth, Linear, GAP, CoBALP, TM
    public fixed bool bias[6];         // bias flags, same order
    public uint bw;
    public uint bh;
    public uint cxPx;
    public uint cxGrad;
    public uint sigma;
    public uint mode;                  // 0 block, 1 mean, 2 context
    public byte* ctxfile;              // UTF-8, zero-terminated; null unless the context file box is checked
}
