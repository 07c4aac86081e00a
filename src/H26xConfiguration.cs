unsafe struct H26xConfiguration
{
    public int D2areCoded;
    public int D3areCoded;
    public int allowedBlkSizes;
    public int angularEnabled;
    public int availableIntraModes;
    public int dcEnabled;
    public int enhancementLayer;
    public int planarEnabled;
    public int skipQuantScalar;
}
unsafe struct ReferenceSamples
{
}
