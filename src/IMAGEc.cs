unsafe struct IMAGEc
{
    public int awidth;
    public int b_order;
    public int b_used;
    public int bits;
    public int bpp;
    public int cfCode;
    public int chroma_center;
    public int g_order;
    public int height;
    public int iec_type;
    public int lwCode;
    public int nc;
    public int o_order;
    public int pbits;
    public int pcSigBits;
    public int pcType;
    public int pixels;
    public int size;
    public int transform;
    public int type;
    public int version;
    public int xsize;
    public int ysize;
}
