/// <summary>
/// Node of a context tree of single values: left goes one level deeper (first child), right to the
/// next item on the same level. count is how often value was seen there; id comes from lfdNr.
/// </summary>
unsafe struct C_TREE_NODE
{
    public uint count;
    public uint value;
    public C_TREE_NODE* right;
    public C_TREE_NODE* left;
    public int id;
}
/// <summary>
/// Node of a context tree of vectors (up to 4 components): successor is the first child, brother
/// the next node on the same level. histogram_pntr lists what followed this context and
/// histcount how many distinct entries that list holds.
/// </summary>
unsafe struct C_TREE_NODE_2
{
    public uint frequency;
    public fixed int observation[4];
    public C_TREE_NODE_2* brother;
    public C_TREE_NODE_2* successor;
    public int id;
    public HIST_LIST_ELEM2* histogram_pntr;
    public uint histcount;
}
/// <summary>Histogram entry of a single value: X seen count times.</summary>
unsafe struct HIST_LIST_ELEM
{
    public HIST_LIST_ELEM* next;
    public int X;
    public uint count;
}
/// <summary>Histogram entry of a vector of up to 4 components: X seen count times.</summary>
unsafe struct HIST_LIST_ELEM2
{
    public HIST_LIST_ELEM2* next;
    public fixed int X[4];
    public uint count;
}
/// <summary>
/// Entry of a pattern list: the values that followed the pattern, each counted with the entry's
/// weight at the time it was seen.
/// </summary>
unsafe struct PATTERN_LIST_ELEM
{
    public PATTERN_LIST_ELEM* next;
    public fixed int pattern[3];
    public HIST_LIST_ELEM* histogram_pntr;
    public uint weight;
}
/// <summary>Entry of a pattern list whose followers are vectors.</summary>
unsafe struct PATTERN_LIST_ELEM2
{
    public PATTERN_LIST_ELEM2* next;
    public fixed int pattern[3];
    public HIST_LIST_ELEM2* histogram_pntr;
}
