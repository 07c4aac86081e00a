using System.Runtime.InteropServices;

/// <summary>
/// A picture as the native library hands it over: samples as uint, one plane after the other
/// (channel * size + y * width + x). The C side (stubs/SyvaRix) declares the same layout.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public unsafe struct PicData
{
    /// <summary>cpal value of a colour-mapped picture: data holds palette indices.</summary>
    public const uint cpalColorMap = 1;

    public uint width;
    public uint height;
    public uint numChannels;
    public uint bitperchan;
    public uint size;
    public uint cpal;
    public uint zdimStart;
    public uint palSize;
    public uint* data;
    public byte* palette;
}
