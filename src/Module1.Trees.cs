internal partial class Module1
{
    /// <summary>Running node number: raised for every tree node made, lowered for every one freed.</summary>
    internal static uint lfdNr;
    /// <summary>Error code; 4 stands for a failed allocation.</summary>
    internal static uint ERRCODE;
    /// <summary>Bits summed by get_tree_information, and the cost of each distinct histogram entry.</summary>
    internal static double information_content;
    internal static double penalty;
    /// <summary>GetMEDVal's neighbours: left, above, upper left, and its prediction.</summary>
    internal static int med_left, med_above, med_upper_left, med_prediction;

    internal static unsafe HIST_LIST_ELEM* create_histogram_list_element(int X, uint count)
    {
        HIST_LIST_ELEM* elem = (HIST_LIST_ELEM*)calloc(1u, (uint)sizeof(HIST_LIST_ELEM));
        elem->next = null;
        elem->X = X;
        elem->count = count;
        return elem;
    }

    internal static unsafe HIST_LIST_ELEM2* create_histogram_list_element2(int* X, uint n, uint count)
    {
        HIST_LIST_ELEM2* elem = (HIST_LIST_ELEM2*)calloc(1u, (uint)sizeof(HIST_LIST_ELEM2));
        elem->next = null;
        for (uint i = 0u; i < n; i++)
        {
            elem->X[i] = X[i];
        }
        elem->count = count;
        return elem;
    }

    /// <summary>Address of sample (x, y) of channel chan: planes follow one another.</summary>
    internal static unsafe uint* GetXYValue(PicData* pd, uint chan, uint x, uint y)
    {
        return pd->data + chan * pd->size + y * pd->width + x;
    }
}
