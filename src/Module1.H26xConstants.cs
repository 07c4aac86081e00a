partial class Module1
{
    /// <summary>Number of H.26x block sizes: indices 0, 1 and 2 for 4, 8 and 16.</summary>
    internal const int NUM_BLOCK_SIZES = 3;
    /// <summary>Number of intra modes: planar, DC and 33 angular modes (2 to 34).</summary>
    internal const int MAX_NUM_INTRA_MODES = 35;
    internal const int PLANAR_IDX = 0;
    internal const int DC_IDX = 1;
}
