internal partial class Module1
{
    /// <summary>
    /// Undoes the reversible transform for image type 97 in place over iec_type-or-more channel planes,
    /// then marks the image as plain RGB (type 1). Returns untouched when fewer than three channels
    /// are present or the type tag differs.
    /// </summary>
    internal unsafe static void _A8_12toRGB(IMAGEc* im, uint* r_ptr, uint* g_ptr, uint* b_ptr)
    {
        if ((uint)im->iec_type < 3U || (im->transform != 97))
            return;
        uint i;
        int v, w;

        // Offset is half the per-channel range minus one: with 9 bits it is (1 << 8) - 1 = 255.
        // The forward transform added it so chroma differences stored as unsigned
        // values stay non-negative.
        int offset = (1 << (im->bits - 1)) - 1;

        // The loop bound is the pixel count; every plane must hold at least that many entries.
        for (i = 0U; i < (uint)im->pixels; ++i)
        {
            int luma = (int)r_ptr[i];
            v = (int)g_ptr[i] - offset;
            w = (int)b_ptr[i] - offset;
            v += (w >> 1);
            // Addition binds tighter than the shift, so the sum is shifted as a whole. At 9 bits
            // (offset 255), planes 100, 265, 259 give v=10 and w=4; v becomes 12, green
            // 100-((24+4)>>2)=93, blue 4+93=97, red 12+93=105.
            g_ptr[i] = (uint)(luma - ((v << 1) + w >> 2));
            b_ptr[i] = (uint)(w + (int)g_ptr[i]);
            r_ptr[i] = (uint)(v + (int)g_ptr[i]);
        }

        // The decrements narrow the range bookkeeping, and setting transform to 1 makes a repeated
        // call return at the guard instead of transforming the planes twice.
        im->pbits--;
        im->chroma_center--;
        im->bits--;
        im->transform = 1;
    }
    /// <summary>
    /// Takes the same tag 97 as _A8_12toRGB but negates the blue difference and rebuilds the
    /// channels in a different order: red becomes v+t, blue t-(w&gt;&gt;1), and green w plus the
    /// new blue.
    /// </summary>
    internal unsafe static void A8_12toRGB(IMAGEc* im, uint* r_ptr, uint* g_ptr, uint* b_ptr)
    {
        if ((uint)(im->iec_type) < 3U || (im->transform != 97))
            return;
        uint i;
        int v, w, t;

        int offset = (1 << (im->bits - 1)) - 1;

        for (i = 0U; i < (uint)im->pixels; ++i)
        {
            int luma = (int)r_ptr[i];
            v = (int)g_ptr[i] - offset;
            // At 9 bits, planes 100, 265, 251 give v=10 and w=4, t=100-5=95, red 105, blue
            // 95-2=93, green 4+93=97.
            w = offset - (int)b_ptr[i];

            // t is the intermediate channel. It has to be computed before any plane is
            // overwritten, because red is read into luma and then replaced.
            t = luma - (v >> 1);
            // Green is formed from the blue value written just before it, so these two writes
            // cannot swap.
            r_ptr[i] = (uint)(v + t);
            b_ptr[i] = (uint)(t - (w >> 1));
            g_ptr[i] = (uint)(w + (int)b_ptr[i]);
        }

        im->pbits--;
        im->chroma_center--;
        im->bits--;
        im->transform = 1;
    }
    /// <summary>
    /// Tag 110: the stored first plane moves into green, red is rebuilt as the offset-removed
    /// second plane plus that value, and blue passes through. At 9 bits, planes 50, 252, 30 give
    /// green 50, red -3+50=47, blue 30.
    /// </summary>
    internal unsafe static void B1_1toRGB(IMAGEc* im, uint* r_ptr, uint* g_ptr, uint* b_ptr)
    {
        if ((uint)im->iec_type < 3U || im->transform != 110)
            return;
        uint i;
        int v, w;

        int offset = (1 << (im->bits - 1)) - 1;

        for (i = 0U; i < (uint)im->pixels; ++i)
        {
            int kept = (int)r_ptr[i];
            v = (int)g_ptr[i] - offset;
            w = (int)b_ptr[i];

            g_ptr[i] = (uint)kept;
            r_ptr[i] = (uint)(v + kept);
            b_ptr[i] = (uint)w;
        }

        // Only pbits and bits drop here and chroma_center is left alone; B1_2toRGB, which removes
        // its offset from blue, lowers chroma_center instead of pbits.
        im->pbits--;
        im->bits--;
        im->transform = 1;
    }
    /// <summary>
    /// Tag 111: red and green pass through and blue is rebuilt as its offset-removed value plus
    /// green. At 9 bits, planes 70, 40, 260 give blue 5+40=45.
    /// </summary>
    internal unsafe static void B1_2toRGB(IMAGEc* im, uint* r_ptr, uint* g_ptr, uint* b_ptr)
    {
        if ((uint)im->iec_type < 3U || im->transform != 111)
            return;
        uint i;
        int v, w;

        int offset = (1 << (im->bits - 1)) - 1;

        for (i = 0U; i < (uint)im->pixels; ++i)
        {
            int kept = (int)r_ptr[i];
            w = (int)g_ptr[i];
            v = (int)b_ptr[i] - offset;

            g_ptr[i] = (uint)w;

            // Only blue carried a difference here, and the transform grew only the height, so
            // pbits is left as it is.
            b_ptr[i] = (uint)(v + w);
            r_ptr[i] = (uint)kept;
        }

        im->chroma_center--;
        im->bits--;
        im->transform = 1;
    }
    /// <summary>
    /// Tag 112: green is stored negated around the offset, so it is rebuilt as offset minus the
    /// stored value plus red. At 9 bits, planes 80, 250, 30 give green 5+80=85, with red and blue
    /// unchanged.
    /// </summary>
    internal unsafe static void B2_1toRGB(IMAGEc* im, uint* r_ptr, uint* g_ptr, uint* b_ptr)
    {
        if ((uint)im->iec_type < 3U || (im->transform != 112))
            return;
        uint i;
        int v, w, x;

        int offset = (1 << (im->bits - 1)) - 1;

        for (i = 0U; i < (uint)im->pixels; ++i)
        {
            int kept = (int)r_ptr[i];
            w = -(int)g_ptr[i] + offset;
            v = (int)b_ptr[i];

            r_ptr[i] = (uint)kept;
            g_ptr[i] = (uint)(w + kept);
            b_ptr[i] = (uint)v;
        }

        im->pbits--;
        im->bits--;
        im->transform = 1;
    }
    /// <summary>
    /// Tag 113 mirrors B2_1toRGB on the blue plane: blue becomes offset minus the stored value plus
    /// red, and chroma_center is lowered in place of pbits.
    /// </summary>
    internal unsafe static void B2_3toRGB(IMAGEc* im, uint* r_ptr, uint* g_ptr, uint* b_ptr)
    {
        if ((uint)im->iec_type < 3U || im->transform != 113)
            return;
        uint i;
        int v, w, x;

        int offset = (1 << (im->bits - 1)) - 1;

        for (i = 0U; i < (uint)im->pixels; ++i)
        {
            int kept = (int)r_ptr[i];
            x = (int)g_ptr[i];
            w = (-(int)b_ptr[i] + offset);

            r_ptr[i] = (uint)kept;
            g_ptr[i] = (uint)x;
            // Red is read back after being rewritten with the same kept value, so blue equals w
            // plus the original red.
            b_ptr[i] = (uint)(w + (int)r_ptr[i]);
        }

        im->chroma_center--;
        im->bits--;
        im->transform = 1;
    }
    /// <summary>
    /// Tag 114: green becomes offset minus the stored green plus blue, while red and blue pass
    /// through.
    /// </summary>
    internal unsafe static void B3_2toRGB(IMAGEc* im, uint* r_ptr, uint* g_ptr, uint* b_ptr)
    {
        if ((uint)im->iec_type < 3U || im->transform != 114)
            return;
        uint i;
        int w, x;

        int offset = (1 << (im->bits - 1)) - 1;

        for (i = 0U; i < (uint)im->pixels; ++i)
        {
            int kept = (int)r_ptr[i];
            w = -(int)g_ptr[i] + offset;
            x = (int)b_ptr[i];

            b_ptr[i] = (uint)x;
            g_ptr[i] = (uint)(w + x);
            r_ptr[i] = (uint)kept;
        }

        im->pbits--;
        im->bits--;
        im->transform = 1;
    }
    /// <summary>
    /// Tag 115: the stored red plane becomes green, and red is rebuilt from the offset-removed
    /// green plane plus blue. At 9 bits, planes 60, 250, 40 give green 60, red -5+40=35, blue 40.
    /// </summary>
    internal unsafe static void B3_3toRGB(IMAGEc* im, uint* r_ptr, uint* g_ptr, uint* b_ptr)
    {
        if ((uint)im->iec_type < 3U || im->transform != 115)
            return;
        uint i;
        int v, x;

        int offset = (1 << (im->bits - 1)) - 1;

        for (i = 0U; i < (uint)im->pixels; ++i)
        {
            int kept = (int)r_ptr[i];
            v = (int)g_ptr[i] - offset;
            x = (int)b_ptr[i];

            b_ptr[i] = (uint)x;
            r_ptr[i] = (uint)(v + x);
            g_ptr[i] = (uint)kept;
        }

        im->pbits--;
        im->bits--;
        im->transform = 1;
    }
    /// <summary>
    /// Tag 116 undoes a lifting pair in reverse. Green is rebuilt first from red minus half the
    /// difference, then red from the difference plus the new green. With red 100 and v=10 this
    /// gives green 95 and red 105. With v=-3, v&gt;&gt;1 is -2 because the shift floors, so green
    /// is 102 and red 99.
    /// </summary>
    internal unsafe static void B4_1toRGB(IMAGEc* im, uint* r_ptr, uint* g_ptr, uint* b_ptr)
    {
        if ((uint)im->iec_type < 3U || im->transform != 116)
            return;
        uint i;
        int v, w, x;

        int offset = (1 << (im->bits - 1)) - 1;

        for (i = 0U; i < (uint)im->pixels; ++i)
        {
            int kept = (int)r_ptr[i];
            v = (int)g_ptr[i] - offset;
            w = (int)b_ptr[i];

            // The red write below reads this new green, so green must be stored first.
            g_ptr[i] = (uint)(kept - (v >> 1));
            b_ptr[i] = (uint)w;
            r_ptr[i] = (uint)(v + (int)g_ptr[i]);
        }

        im->pbits--;
        im->bits--;
        im->transform = 1;
    }
    /// <summary>
    /// Tag 117: w is offset minus the stored blue; blue becomes the green plane minus w&gt;&gt;1,
    /// green becomes w plus that blue, and red passes through. At 9 bits, planes 70, 100, 251 give
    /// w=4, blue 98, green 102.
    /// </summary>
    internal unsafe static void B5_2toRGB(IMAGEc* im, uint* r_ptr, uint* g_ptr, uint* b_ptr)
    {
        if ((uint)im->iec_type < 3U || (im->transform != 117))
            return;
        uint i;
        int v, w, x;
        int offset = (1 << (im->bits - 1)) - 1;

        for (i = 0U; i < (uint)im->pixels; ++i)
        {
            int kept = (int)r_ptr[i];
            x = (int)g_ptr[i];
            w = -(int)b_ptr[i] + offset;

            b_ptr[i] = (uint)(x - (w >> 1));
            r_ptr[i] = (uint)kept;
            g_ptr[i] = (uint)(w + (int)b_ptr[i]);
        }

        im->chroma_center--;
        im->bits--;
        im->transform = 1;
    }
    /// <summary>
    /// Tag 118 uses the same lifting as B4_1toRGB, but the lifted value lands in blue and the
    /// stored blue plane becomes green. At 9 bits, planes 100, 265, 40 give blue 95, red 105, green
    /// 40.
    /// </summary>
    internal unsafe static void B6_3toRGB(IMAGEc* im, uint* r_ptr, uint* g_ptr, uint* b_ptr)
    {
        if ((uint)im->iec_type < 3U || (im->transform != 118))
            return;
        uint i;
        int v, w, x;

        int offset = (1 << (im->bits - 1)) - 1;
        for (i = 0U; i < (uint)im->pixels; ++i)
        {
            int kept = (int)r_ptr[i];
            v = ((int)g_ptr[i] - offset);
            x = (int)b_ptr[i];

            b_ptr[i] = (uint)(kept - (v >> 1));
            g_ptr[i] = (uint)x;
            r_ptr[i] = (uint)(v + (int)b_ptr[i]);
        }

        im->pbits--;
        im->bits--;
        im->transform = 1;
    }
    /// <summary>
    /// Tag 119 lifts with weights in 256ths. At 9 bits, planes 100, 265, 259 give v=10 and w=4;
    /// (290+344)&gt;&gt;8=2 makes green 98, red 4+98=102, blue
    /// 10+((8874+16562)&gt;&gt;8)=10+99=109.
    /// </summary>
    internal unsafe static void PEI09toRGB(IMAGEc* im, uint* r_ptr, uint* g_ptr, uint* b_ptr)
    {
        if ((uint)im->iec_type < 3U || (im->transform != 119))
            return;
        uint i;
        int v, w;

        int offset = (1 << (im->bits - 1)) - 1;
        for (i = 0U; i < (uint)im->pixels; ++i)
        {
            int luma = (int)r_ptr[i];
            v = ((int)g_ptr[i] - offset);
            w = ((int)b_ptr[i] - offset);

            // The weighted sum is shifted as a whole, since addition binds tighter than >>.
            g_ptr[i] = (uint)(luma - (v * 29 + w * 86 >> 8));
            r_ptr[i] = (uint)((w + (int)g_ptr[i]));
            // This sum is taken in unsigned arithmetic from the red and green just written, so
            // those two writes must precede it.
            b_ptr[i] = (uint)((v + (int)((r_ptr[i] * 87U + g_ptr[i] * 169U) >> 8)));
        }

        im->pbits--;
        im->chroma_center--;
        im->bits--;
        im->transform = 1;
    }
    /// <summary>
    /// Searches the child list of t_node for a node whose observation equals the numOfElements
    /// values in Y; children hang off successor and are chained through brother. A match has its
    /// frequency raised; otherwise a node is added, and the found or added node is returned. depth
    /// grows once per child passed without a match and once more when a node is added. With three
    /// children it grows by 2 for a match on the third and by 4 for no match.
    /// </summary>
    internal unsafe static C_TREE_NODE_2* next_level_node_(C_TREE_NODE_2* t_node, int* Y, uint numOfElements, uint* depth)
    {
        uint i;
        int same = 1;

        if ((t_node->successor) == ((void*)0))
        {
            // When there is no child yet, the first child is allocated here; if ERRCODE is 4
            // afterwards, null is returned before depth or the node's fields are touched.
            t_node->successor = (C_TREE_NODE_2*)calloc(1, (uint)sizeof(C_TREE_NODE_2));

            if (ERRCODE == 4U)
                return null;

            (*depth)++;

            t_node = t_node->successor;
            t_node->brother = null;
            t_node->successor = null;
            t_node->histogram_pntr = null;

            for (i = 0; i < numOfElements; i++)
                t_node->observation[i] = Y[i];
            t_node->frequency = 1;
            // The node takes the current lfdNr, and the counter then advances for the next node
            // made here.
            t_node->id = (int)(lfdNr++);
            return t_node;

        }
        else
        {
            t_node = t_node->successor;
            int stop = 0;
            do
            {
                same = 1;
                for (i = 0; i < numOfElements; i++)
                    if ((t_node->observation[i]) != Y[i])
                    {
                        same = 0;

                        break;
                    }

                if (same != 0)
                    break;

                if ((t_node->brother) == ((void*)0))
                    stop = 1;
                else
                    t_node = t_node->brother;

                (*depth)++;
            }
            while (stop == 0);

            if (same != 0)
                t_node->frequency++;
            else
            {
                // create_next_item_2 receives the last sibling in the chain, where the walk
                // stopped.
                t_node = create_next_item_2(t_node, Y, numOfElements);

                (*depth)++;
            }
            return t_node;
        }
    }
    /// <summary>
    /// Changes only a node that has no histogram yet: that node gets a first list element built
    /// from Y with count 1, its histcount rises, and patternMeasure is raised. A node that already
    /// has a histogram is left as it is, and Y is not recorded.
    /// </summary>
    internal unsafe static void update_histogram_(C_TREE_NODE_2* t_node, int* Y, uint numOfElements, uint* patternMeasure)
    {
        HIST_LIST_ELEM2* h_head = t_node->histogram_pntr;
        if (h_head == ((void*)0))
        {
            (*patternMeasure)++;
            t_node->histogram_pntr = create_histogram_list_element2(Y, numOfElements, 1);
            t_node->histcount++;
        }
    }
    /// <summary>
    /// Reorders a in place by repeated partitioning and returns the value that index k would hold
    /// once the array is sorted; k must lie in 0..n-1. For {5,1,4,2,3} with k=2 it returns 3 and
    /// leaves {2,1,3,4,5}.
    /// </summary>
    internal unsafe static int kth_smallest(int* a, int n, int k)
    {
        int l, m, i;
        int j;
        int x;
        l = 0;
        m = n - 1;
        while (l < m)
        {
            // The pivot is whatever index k holds at the start of each round, re-read after the
            // previous round's swaps.
            x = *(a + k);
            i = l;
            j = m;
            while (true)
            {

                while (*(a + i) < x)
                    i++;
                while (x < *(a + j))
                    j--;
                if (i <= j)
                {
                    int temp;
                    temp = *(a + i);
                    *(a + i) = *(a + j);
                    *(a + j) = temp;
                    i++;
                    j--;
                }
                if (i > j)
                    break;
            }
            // If k lies past j, the left part is dropped; if it lies before i, the right part is
            // dropped. When both hold, l passes m and the loop ends with index k settled.
            if (j < k)
                l = i;
            if (k < i)
                m = j;
        }
        return *(a + k);
    }
    /// <summary>
    /// Reads a 3x3 block as three rows of three consecutive ints and returns their median through a
    /// fixed chain of compare-exchange steps, loading the third row only as needed. Each step adds
    /// a negative difference to one variable and subtracts it from the other, swapping them so that
    /// the first-named variable in the difference ends up the larger. Rows {9,8,7},{6,5,4},{3,2,1}
    /// and {1,2,3},{4,5,6},{7,8,9} both return 5, and the input is not written.
    /// </summary>
    internal unsafe static int med3x3(int* b1, int* b2, int* b3)
    {

        int p1, p2, p3, p4, p5, p6, p7, p8, p9;
        int tmp;

        p1 = *b1;
        b1 = b1 + 1;
        p2 = *b1;
        b1 = b1 + 1;
        p3 = *b1;
        p4 = *b2;
        b2 = b2 + 1;
        p5 = *b2;
        b2 = b2 + 1;
        p6 = *b2;
        if ((tmp = (p4 - (p1))) < 0)
        {
            (p1) += tmp;
            (p4) -= tmp;
        }
        if ((tmp = (p5 - (p2))) < 0)
        {
            (p2) += tmp;
            (p5) -= tmp;
        }
        if ((tmp = (p6 - (p3))) < 0)
        {
            (p3) += tmp;
            (p6) -= tmp;
        }
        if ((tmp = (p2 - (p1))) < 0)
        {
            (p1) += tmp;
            (p2) -= tmp;
        }
        if ((tmp = (p3 - (p1))) < 0)
        {
            (p1) += tmp;
            (p3) -= tmp;
        }
        if ((tmp = (p6 - (p5))) < 0)
        {
            (p5) += tmp;
            (p6) -= tmp;
        }
        if ((tmp = (p6 - (p4))) < 0)
        {
            (p4) += tmp;
            (p6) -= tmp;
        }
        // From here on p1 and p6 take no further part, so only values that can still be the median
        // are ordered.
        p7 = *b3;
        b3 = b3 + 1;
        if ((tmp = (p2 - (p7))) < 0)
        {
            (p7) += tmp;
            (p2) -= tmp;
        }
        if ((tmp = (p4 - (p3))) < 0)
        {
            (p3) += tmp;
            (p4) -= tmp;
        }
        if ((tmp = (p3 - (p7))) < 0)
        {
            (p7) += tmp;
            (p3) -= tmp;
        }
        if ((tmp = (p5 - (p7))) < 0)
        {
            (p7) += tmp;
            (p5) -= tmp;
        }
        if ((tmp = (p5 - (p4))) < 0)
        {
            (p4) += tmp;
            (p5) -= tmp;
        }
        if ((tmp = (p5 - (p2))) < 0)
        {
            (p2) += tmp;
            (p5) -= tmp;
        }
        p8 = *b3;
        b3 = b3 + 1;
        if ((tmp = (p2 - (p8))) < 0)
        {
            (p8) += tmp;
            (p2) -= tmp;
        }
        if ((tmp = (p4 - (p3))) < 0)
        {
            (p3) += tmp;
            (p4) -= tmp;
        }
        if ((tmp = (p3 - (p8))) < 0)
        {
            (p8) += tmp;
            (p3) -= tmp;
        }
        if ((tmp = (p4 - (p2))) < 0)
        {
            (p2) += tmp;
            (p4) -= tmp;
        }
        p9 = *b3;
        if ((tmp = (p3 - (p2))) < 0)
        {
            (p2) += tmp;
            (p3) -= tmp;
        }
        if ((tmp = (p3 - (p9))) < 0)
        {
            (p9) += tmp;
            (p3) -= tmp;
        }
        if ((tmp = (p2 - (p9))) < 0)
        {
            (p9) += tmp;
            (p2) -= tmp;
        }
        return p2;
    }
    /// <summary>
    /// Runs the same network as med3x3 over unsigned rows, reading each element as an int through a
    /// pointer cast. A value above int.MaxValue therefore compares as negative, and the result
    /// comes back as an int.
    /// </summary>
    internal unsafe static int med3x3u(uint* b1, uint* b2, uint* b3)
    {
        int p1, p2, p3, p4, p5, p6, p7, p8, p9;
        int tmp;

        p1 = *(int*)b1;
        b1 = b1 + 1;
        p2 = *(int*)b1;
        b1 = b1 + 1;
        p3 = *(int*)b1;
        p4 = *(int*)b2;
        b2 = b2 + 1;
        p5 = *(int*)b2;
        b2 = b2 + 1;
        p6 = *(int*)b2;
        if ((tmp = (p4 - (p1))) < 0)
        {
            (p1) += tmp;
            (p4) -= tmp;
        }
        if ((tmp = (p5 - (p2))) < 0)
        {
            (p2) += tmp;
            (p5) -= tmp;
        }
        if ((tmp = (p6 - (p3))) < 0)
        {
            (p3) += tmp;
            (p6) -= tmp;
        }
        if ((tmp = (p2 - (p1))) < 0)
        {
            (p1) += tmp;
            (p2) -= tmp;
        }
        if ((tmp = (p3 - (p1))) < 0)
        {
            (p1) += tmp;
            (p3) -= tmp;
        }
        if ((tmp = (p6 - (p5))) < 0)
        {
            (p5) += tmp;
            (p6) -= tmp;
        }
        if ((tmp = (p6 - (p4))) < 0)
        {
            (p4) += tmp;
            (p6) -= tmp;
        }
        p7 = *(int*)b3;
        b3 = b3 + 1;
        if ((tmp = (p2 - (p7))) < 0)
        {
            (p7) += tmp;
            (p2) -= tmp;
        }
        if ((tmp = (p4 - (p3))) < 0)
        {
            (p3) += tmp;
            (p4) -= tmp;
        }
        if ((tmp = (p3 - (p7))) < 0)
        {
            (p7) += tmp;
            (p3) -= tmp;
        }
        if ((tmp = (p5 - (p7))) < 0)
        {
            (p7) += tmp;
            (p5) -= tmp;
        }
        if ((tmp = (p5 - (p4))) < 0)
        {
            (p4) += tmp;
            (p5) -= tmp;
        }
        if ((tmp = (p5 - (p2))) < 0)
        {
            (p2) += tmp;
            (p5) -= tmp;
        }
        p8 = *(int*)b3;
        b3 = b3 + 1;
        if ((tmp = (p2 - (p8))) < 0)
        {
            (p8) += tmp;
            (p2) -= tmp;
        }
        if ((tmp = (p4 - (p3))) < 0)
        {
            (p3) += tmp;
            (p4) -= tmp;
        }
        if ((tmp = (p3 - (p8))) < 0)
        {
            (p8) += tmp;
            (p3) -= tmp;
        }
        if ((tmp = (p4 - (p2))) < 0)
        {
            (p2) += tmp;
            (p4) -= tmp;
        }
        p9 = *(int*)b3;
        if ((tmp = (p3 - (p2))) < 0)
        {
            (p2) += tmp;
            (p3) -= tmp;
        }
        if ((tmp = (p3 - (p9))) < 0)
        {
            (p9) += tmp;
            (p3) -= tmp;
        }
        if ((tmp = (p2 - (p9))) < 0)
        {
            (p9) += tmp;
            (p2) -= tmp;
        }
        return p2;
    }
}
