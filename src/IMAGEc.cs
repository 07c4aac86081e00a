using System.Runtime.InteropServices;

// Image record of the colour transforms: channel count, transform code, sample count and the
// bit depths. Sequential, so the sample count is the int at byte 8 and the bit depth the int at
// byte 24, as the inverses in Module1.InverseTransformsBAndMedians read them.
[StructLayout(LayoutKind.Sequential)]
unsafe struct IMAGEc
{
    public int iec_type;
    public int transform;
    public int pixels;
    public int awidth;
    public int pbits;
    public int chroma_center;
    public int bits;
}
