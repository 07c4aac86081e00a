public unsafe struct ImageFeatures
{
    public int colDev0;
    public int colDev1;
    public int colDev2;
    public int colNoCt;
    public int maxchannelvals;
    public int meanMod;
    public int nrPixels;
    public int symbPerPix;
}
