/// <summary>
/// Interleaving of the colour components (AutoConfig.cpalInterleaving).
/// </summary>
public static class Tile2
{
    public const int cpalYuvYuvJointly = 0;
    public const int cpalYUVseparate = 1;
    public const int cpalYYuvuv = 2;
    public const int cpalYYuuvv = 3;
    public const int cpalYYuuvv3 = 4;
}
