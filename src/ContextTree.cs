unsafe struct C_TREE_NODE
{
    public int left;
    public int right;
}
unsafe struct C_TREE_NODE_2
{
    public int brother;
    public int frequency;
    public int histcount;
    public int histogram_pntr;
    public int id;
    public int observation;
    public int successor;
}
unsafe struct HIST_LIST_ELEM
{
}
unsafe struct HIST_LIST_ELEM2
{
}
unsafe struct PATTERN_LIST_ELEM
{
}
unsafe struct PATTERN_LIST_ELEM2
{
}
unsafe struct acModell
{
    public int H;
}
unsafe struct acState
{
    public int buffer_bits;
    public int low;
    public int scale;
    public int v;
}
