using System.Runtime.InteropServices;

/// <summary>
/// Statistics of the picture that the settings dialog shows in its title and uses for its rules.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public unsafe struct ImageFeatures
{
    public uint nrPixels;
    public uint colNoCt;
    public uint maxchannelvals;
    public uint symbPerPix;
    public double colDev0;
    public double colDev1;
    public double colDev2;
    public double meanMod;
}
