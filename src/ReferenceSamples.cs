using System.Runtime.InteropServices;

/// <summary>
/// Reference samples of one intra block of size bSize (at most 16, the largest block size), as
/// predictPlanar, predictDC and predictAng read them: the sample above-left of the block, the row
/// above (bSize samples, then bSize above-right) and the column to the left (bSize samples, then
/// bSize below-left).
/// </summary>
[StructLayout(LayoutKind.Sequential)]
unsafe struct ReferenceSamples
{
    public uint corner;
    public fixed uint top[2 * 16];
    public fixed uint left[2 * 16];
}
