unsafe struct IMAGE
{
    public int h;
    public int maxval;
    public int minval;
    public int size;
    public int w;
}
unsafe struct TEMPLATE
{
}
unsafe struct TEMPLATE_E
{
}
unsafe struct PREDE
{
    public int active;
    public int count;
    public int line_count;
    public int mode;
    public int pred;
    public int sq_err;
    public int weights;
}
unsafe struct PRED2
{
}
unsafe struct LEAST_SQUARES
{
}
