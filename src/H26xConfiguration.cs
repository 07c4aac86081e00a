using System.Runtime.InteropServices;

/// <summary>
/// H.26x coding settings: which block sizes (indexed as getBlockSizeForIdx) and intra modes
/// (PLANAR_IDX, DC_IDX, then the angular modes) may be used, 1 for allowed and 0 for not.
/// writeH26xSettings stores the two lists and the D2/D3 flags; the other fields are not written.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
unsafe struct H26xConfiguration
{
    public fixed byte allowedBlkSizes[Module1.NUM_BLOCK_SIZES];
    public fixed byte availableIntraModes[Module1.MAX_NUM_INTRA_MODES];
    public int angularEnabled;
    public int dcEnabled;
    public int planarEnabled;
    public int enhancementLayer;
    public int D2areCoded;
    public int D3areCoded;
    public double skipQuantScalar;
}
