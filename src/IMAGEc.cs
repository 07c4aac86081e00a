using System.Runtime.InteropServices;

// Image record of the colour transforms: channel count, transform code, sample count and the
// bit depths.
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
