/*
 * Exercises Module1's pointer-based helpers directly on the C heap. It covers context trees of
 * single values and of two-element vectors (building, per-level counting, rating and freeing),
 * stacked histogram lists and palettes, the model update and cumulative histogram,
 * arithmetic-coder start and finish through a temporary file, median functions checked against
 * LINQ sorting, GetMEDVal on a 3×3 plane, HowSynthetic_ and pattern lists. Memory comes from
 * Module1.calloc and is released through Module1's free functions. The global counter lfdNr rises
 * by one per tree node and must return to its start once a tree is freed, and glibc's mallinfo2
 * measures heap use to confirm that whole histogram lists are released.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using Xunit;

public unsafe class ContextTreeTests
{
    /// <summary>
    /// calloc zeroes the block, so a new node starts with null links and zero counts.
    /// </summary>
    static T* New<T>() where T : unmanaged => (T*)Module1.calloc(1u, (uint)sizeof(T));

    // glibc's heap statistics: uordblks (the 8th field) is the space in use by malloc's callers.
    [DllImport("libc")]
    static extern MallInfo2 mallinfo2();
    /// <summary>
    /// The fields follow glibc's struct order; UIntPtr has the width of size_t, so the layout
    /// matches on both 32- and 64-bit builds.
    /// </summary>
    struct MallInfo2 { public UIntPtr arena, ordblks, smblks, hblks, hblkhd, usmblks, fsmblks, uordblks, fordblks, keepcost; }

    [Fact]
    public void Trees_AreBuiltCountedRatedAndFreed()
    {
        // lfdNr is also written by Module1, so the test compares differences from this starting
        // value rather than absolute numbers.
        uint start = Module1.lfdNr;

        // Single values: paths 1-2, 1-3, 1-2, 4-2 under one root.
        C_TREE_NODE* root = New<C_TREE_NODE>();
        // The root's id is taken by hand, while next_level_node is expected to advance lfdNr for
        // each node it creates.
        root->id = (int)Module1.lfdNr++;
        C_TREE_NODE* n12 = null;
        foreach (var path in new[] { new uint[] { 1, 2 }, new uint[] { 1, 3 }, new uint[] { 1, 2 }, new uint[] { 4, 2 } })
        {
            C_TREE_NODE* n = root;
            foreach (uint v in path) n = Module1.next_level_node(n, v);
            if (path[0] == 1 && path[1] == 2) n12 = n;
        }
        uint* levels = stackalloc uint[3];
        Module1.scan_tree(root, 0, levels);
        // The expected level counts are: level 0 holds the root, level 1 holds the values 1 and 4,
        // and level 2 holds the distinct pairs 1-2, 1-3 and 4-2, giving 1, 2 and 3.
        Assert.Equal(new uint[] { 1, 2, 3 }, new[] { levels[0], levels[1], levels[2] });
        // The node for value 1 is passed three times (paths 1-2, 1-3, 1-2), so its count is 3;
        // pair 1-2 occurs twice.
        Assert.Equal(3u, root->left->count);
        Assert.Equal(2u, n12->count);
        // One root plus five created nodes (1, 4, 1-2, 1-3 and 4-2) gives six.
        Assert.Equal(start + 6, Module1.lfdNr);
        Module1.free_items(root);
        Assert.Equal(start, Module1.lfdNr);

        // Vectors of two: each context path of two vectors is followed by a vector a or b.
        C_TREE_NODE_2* root2 = New<C_TREE_NODE_2>();
        root2->id = (int)Module1.lfdNr++;
        // Each context row is two vectors of two: (1,1)(5,5) occurs three times, then (1,1)(6,6)
        // and (2,2)(5,5), so the levels again hold 1, 2 and 3 nodes.
        int[][] ctx = { new[] { 1, 1, 5, 5 }, new[] { 1, 1, 5, 5 }, new[] { 1, 1, 6, 6 }, new[] { 2, 2, 5, 5 }, new[] { 1, 1, 5, 5 } };
        int[][] next = { new[] { 7, 8 }, new[] { 7, 8 }, new[] { 9, 9 }, new[] { 9, 9 }, new[] { 9, 9 } };
        C_TREE_NODE_2* leaf = null;
        for (int i = 0; i < ctx.Length; i++)
        {
            fixed (int* c = ctx[i]) fixed (int* y = next[i])
            {
                C_TREE_NODE_2* n = Module1.next_level_node_2(root2, null, c, 2);
                n = Module1.next_level_node_2(n, null, c + 2, 2);
                Module1.update_histogram(n, y, 2);
                if (i == 0) leaf = n;
            }
        }
        uint* levels2 = stackalloc uint[3];
        Module1.scan_tree_2(root2, 0, levels2);
        Assert.Equal(new uint[] { 1, 2, 3 }, new[] { levels2[0], levels2[1], levels2[2] });
        // The leaf (1,1)(5,5) is reached three times; its histogram holds (7,8) twice and then
        // (9,9) once, appended behind it.
        Assert.Equal(3u, leaf->frequency);
        Assert.Equal(2u, leaf->histcount);
        Assert.Equal(2u, leaf->histogram_pntr->count);
        Assert.Equal(1u, leaf->histogram_pntr->next->count);
        Assert.Equal(9, leaf->histogram_pntr->next->X[1]);

        // Leaves: 2 x a, 1 x b (2.755 bits) and two single entries (0 bits); 4 entries at penalty 1.
        Module1.information_content = 0;
        Module1.penalty = 1.0;
        Module1.get_tree_information(root2);
        // The leaf with counts 2 and 1 costs −2·log2(2/3) − log2(1/3) = 2·log2 1.5 + log2 3 ≈
        // 2.755 bits, and the penalty of 1 per entry adds 4.
        Assert.Equal(4 + 2 * Math.Log(1.5, 2) + Math.Log(3, 2), Module1.information_content, 6);

        Module1.free_tree_recursive(root2);
        Assert.Equal(start, Module1.lfdNr);

        // Releasing a node frees every element of its histogram list, not only the last one.
        root2 = New<C_TREE_NODE_2>();
        root2->id = (int)Module1.lfdNr++;
        // 2000 elements are pushed at the head, so the list is long enough for the heap drop to
        // reveal whether only one element was freed.
        for (int i = 0; i < 2000; i++)
        {
            HIST_LIST_ELEM2* e = Elem(i, i, 1);
            e->next = root2->histogram_pntr;
            root2->histogram_pntr = e;
        }
        ulong inUse = (ulong)mallinfo2().uordblks;
        Module1.free_tree_recursive(root2);
        // The heap in use must shrink by at least 2000 element sizes; mallinfo2 ties this check to
        // glibc.
        Assert.True(inUse - (ulong)mallinfo2().uordblks >= 2000u * (ulong)sizeof(HIST_LIST_ELEM2));
    }

    static HIST_LIST_ELEM2* Elem(int a, int b, uint count)
    {
        int* x = stackalloc int[] { a, b };
        return Module1.create_histogram_list_element2(x, 2, count);
    }

    [Fact]
    public void MergedHistogramAndPalette()
    {
        // Merged list: head (escape), then A:1; the stacked list A:3, B:2 adds to A and appends B.
        HIST_LIST_ELEM2* merged = Elem(-1, -1, 1);
        merged->next = Elem(1, 2, 1);
        HIST_LIST_ELEM2* top = Elem(1, 2, 3);
        top->next = Elem(3, 4, 2);
        uint items = 2;
        // items goes from 2 to 3 because only B is new; A's count becomes 1 + 3 = 4.
        Module1.merge_stacked_histogram(top, merged, &items, 2);
        Assert.Equal(3u, items);
        Assert.Equal(4u, merged->next->count);
        Assert.Equal(4, merged->next->next->X[1]);

        uint symbol, K;
        uint* H = stackalloc uint[4];
        int* x = stackalloc int[] { 3, 4 };
        // Symbols count from the head: escape is 0, A is 1 and B is 2, so (3,4) is symbol 2 of K =
        // 3; H[i+1] holds the i-th element's count times the last argument, 1·2, 4·2 and 2·2.
        Assert.Equal(1, Module1.X_in_merged_hist(merged, x, 2, &symbol, H, &K, 2));
        Assert.Equal(2u, symbol);
        Assert.Equal(3u, K);
        Assert.Equal(new uint[] { 0, 2, 8, 4 }, new[] { H[0], H[1], H[2], H[3] });
        int* y = stackalloc int[2];
        Module1.get_X_from_merged_hist(merged, y, 2, symbol);
        Assert.Equal(3, y[0]);
        Assert.Equal(4, y[1]);
        x[1] = 5;
        // (3,5) is not in the list, so the call returns 0 and K stays 3.
        Assert.Equal(0, Module1.X_in_merged_hist(merged, x, 2, &symbol, H, &K, 1));
        Assert.Equal(3u, K);
        Module1.free_stacked_hist(top);
        Module1.free_stacked_hist(merged);
        Module1.free(top);
        Module1.free(merged);

        // Palette: new colours go in front after the head; a colour counted past n/4 + 4 halves all.
        HIST_LIST_ELEM2* palette = Elem(0, 0, 0);
        uint n = 0;
        int* c = stackalloc int[] { 10, 20 };
        int* d = stackalloc int[] { 30, 40 };
        Module1.integrate_X(palette, c, 2, &n);
        Module1.integrate_X(palette, d, 2, &n);
        // d was integrated last, so it sits directly after the head, and n counts the two distinct
        // colours.
        Assert.Equal(2u, n);
        Assert.Equal(30, palette->next->X[0]);
        // c reaches a count of 4, which equals the limit n/4 + 4 = 2/4 + 4 = 4 in integer
        // arithmetic, so no halving yet; the next hit gives 5 > 4, halving c to 2 and d from 1 to
        // 0, while n stays 2.
        for (int i = 0; i < 3; i++) Module1.integrate_X(palette, c, 2, &n);
        Assert.Equal(4u, palette->next->next->count);
        Module1.integrate_X(palette, c, 2, &n);
        Assert.Equal(2u, palette->next->next->count);
        Assert.Equal(0u, palette->next->count);
        Assert.Equal(2u, n);
        Module1.free_stacked_hist(palette);
        Module1.free(palette);
    }

    [Fact]
    public void ModelAndCoderHelpers()
    {
        // update_model: below the limit it only counts; at 2^28 it halves rounding up, then counts.
        uint* H = stackalloc uint[] { 0, 1u << 27, (1u << 27) + 1, 1u << 28 };
        Module1.update_model(H, 3, 1);
        Assert.Equal(new uint[] { 0, 1u << 26, (1u << 26) + 2, (1u << 27) + 2 }, new[] { H[0], H[1], H[2], H[3] });
        // H[3] is now below 2^28, so no halving occurs, and symbol 0 raises every entry above H[0]
        // by one.
        Module1.update_model(H, 3, 0);
        Assert.Equal(new uint[] { 0, (1u << 26) + 1, (1u << 26) + 3, (1u << 27) + 3 }, new[] { H[0], H[1], H[2], H[3] });

        // create_cumulative_histogram: counts too large are halved; every symbol keeps an interval.
        uint* C = stackalloc uint[] { 0, 300000000, 5, 0 };
        Module1.create_cumulative_histogram(C, 3);
        Assert.Equal(new uint[] { 0, 150000001, 150000004, 150000005 }, new[] { C[0], C[1], C[2], C[3] });

        // finish_encode writes 30 bits of low, the pending bits opposite the first; start_decoding reads 30 back.
        string path = Path.GetTempFileName();
        byte[] name = Encoding.ASCII.GetBytes(path + "\0");
        acState enc = default, dec = default;
        // low is a 30-bit value with bit 29 set, so both cases below start from the same high bit.
        uint low = (1u << 29) | 0x2345678u;
        fixed (byte* p = name)
        fixed (byte* wb = Encoding.ASCII.GetBytes("wb\0"))
        fixed (byte* rb = Encoding.ASCII.GetBytes("rb\0"))
        {
            for (uint pending = 0; pending < 2; pending++)
            {
                Module1.start_encoding(&enc);
                enc.low = low;
                enc.buffer_bits = pending;
                _iobuf* f = Module1.fopen((sbyte*)p, (sbyte*)wb);
                BitBuffer* bb = Module1.BufferOpenWrite(f);
                Module1.finish_encode(&enc, bb);
                Module1.BufferClose(bb);
                Module1.fclose(f);
                Assert.Equal(0u, enc.buffer_bits);

                // The decoder fields are preset to non-zero values so the assertions show that
                // start_decoding overwrites them.
                dec.low = 7; dec.v = 9;
                f = Module1.fopen((sbyte*)p, (sbyte*)rb);
                bb = Module1.BufferOpenWrite(f);
                Module1.start_decoding(&dec, bb);
                Module1.BufferClose(bb);
                Module1.fclose(f);
                // With no pending bit, exactly low is read back; with one pending bit, the value
                // read is bit 29 followed by low shifted right by one and cut to 28 bits.
                Assert.Equal(pending == 0 ? low : (1u << 29) | ((low >> 1) & 0x0FFFFFFFu), dec.v);
                Assert.Equal(0u, dec.low);
                Assert.Equal(1u << 29, dec.scale);
            }
        }
        File.Delete(path);
    }

    [Fact]
    public void Medians_MatchSorting()
    {
        // A fixed seed keeps runs reproducible; range 4 forces many ties, while 2000000 makes most
        // values distinct.
        var rnd = new Random(5);
        foreach (int range in new[] { 4, 2000000 })
        {
            for (int t = 0; t < 300; t++)
            {
                int[] v = Enumerable.Range(0, 25).Select(_ => rnd.Next(-range, range)).ToArray();
                // The reference median is the element at index n/2 of the first n values once
                // sorted.
                int Med(int n) => v.Take(n).OrderBy(a => a).ElementAt(n / 2);
                Assert.Equal(Med(3), Module1.imedian(v[0], v[1], v[2]));
                Assert.Equal(Med(5), Module1.imedian5(v[0], v[1], v[2], v[3], v[4]));
                Assert.Equal(Med(7), Module1.imedian7(v[0], v[1], v[2], v[3], v[4], v[5], v[6]));
                Assert.Equal((double)Med(3), Module1.dmedian(v[0], v[1], v[2]));
                int med25 = Med(25);
                fixed (int* a = v) Assert.Equal(med25, Module1.median25(a));
            }
        }
    }

    [Fact]
    public void GetMEDVal_OnSmallPicture()
    {
        // Two 3x3 planes; channel 1 is read. Rows: 1 5 2 / 8 7 9 / 3 6 7. Outside counts as 0.
        uint* data = stackalloc uint[] { 99, 99, 99, 99, 99, 99, 99, 99, 99, 1, 5, 2, 8, 7, 9, 3, 6, 7 };
        PicData pd = new PicData { width = 3, height = 3, numChannels = 2, size = 9, data = data };
        PicData* pdp = &pd;
        int* r = stackalloc int[5];
        // The five outputs, going by the asserted values, are left, above, upper left, upper right
        // and left + above − upper left; at (1,1) they are 8, 5, 1, 2 and 8 + 5 − 1 = 12.
        int Med(uint x, uint y) => Module1.GetMEDVal(pdp, 1, x, y, r, r + 1, r + 2, r + 3, r + 4);
        int[] R(int n) => Enumerable.Range(0, n).Select(i => r[i]).ToArray();

        Assert.Equal(0, Med(0, 0));
        Assert.Equal(new[] { 0, 0, 0, 0, 0 }, R(5));
        Assert.Equal(5, Med(2, 0));
        Assert.Equal(1, Med(0, 1));
        Assert.Equal(new[] { 0, 1, 0, 5 }, R(4));
        Assert.Equal(8, Med(1, 1));                       // upper left below both: the larger
        Assert.Equal(new[] { 8, 5, 1, 2, 12 }, R(5));
        Assert.Equal(4, Med(2, 1));                       // between: planar; last column: D = 0
        Assert.Equal(0, r[3]);
        // At (2,2) left is 6, above is 9 and upper left is 7, which lies between them, so the
        // planar value 6 + 9 − 7 = 8 is returned.
        Assert.Equal(8, Med(2, 2));                       // between, other branch
        // At (1,2) upper left is 8, above both left (3) and above (7), so the smaller value, 3, is
        // returned.
        Assert.Equal(3, Med(1, 2));                       // upper left above both: the smaller
    }

    [Fact]
    public void HowSynthetic_RatesHistogram()
    {
        uint Rate(params uint[] h) { fixed (uint* p = h) return Module1.HowSynthetic_((uint)h.Length, p); }
        Assert.Equal(200u, Rate(5, 100, 5, 5));           // one spike on a flat floor
        Assert.Equal(142u, Rate(10, 40, 0, 20, 100));     // tallest last: 100 of 70
        Assert.Equal(150u, Rate(100, 10, 30, 0));         // tallest first: 60 of 40
    }

    [Fact]
    public void PatternList_WeightsAndDistribution()
    {
        // Only head.next is used; the head lives on the stack, and free_pattern_list receives its
        // address.
        PATTERN_LIST_ELEM head;
        PATTERN_LIST_ELEM* p1 = New<PATTERN_LIST_ELEM>(), p2 = New<PATTERN_LIST_ELEM>();
        head.next = p1;
        p1->next = p2;
        p1->weight = 3;
        p2->weight = 1;
        // The null entry ends the list of similar patterns handed to update_pattern_list.
        PATTERN_LIST_ELEM** similar = stackalloc PATTERN_LIST_ELEM*[] { p1, p2, null };
        Module1.update_pattern_list(similar, 7);
        Module1.update_pattern_list(similar, 7);
        Module1.update_pattern_list(similar, 9);
        Assert.Equal(1u, p1->weight);
        Assert.Equal(5u, p1->histogram_pntr->count);
        Assert.Equal(2u, p2->histogram_pntr->count);

        uint* H = stackalloc uint[11];
        // H[v+1] receives the count of value v, so 7 lands at index 8 and 9 at index 10, and every
        // other entry stays 0.
        Module1.modify_distribution(p1->histogram_pntr, H);
        Assert.Equal(5u, H[8]);
        Assert.Equal(1u, H[10]);
        for (int i = 0; i < 11; i++) Assert.Equal(i == 8 ? 5u : i == 10 ? 1u : 0u, H[i]);
        Module1.free_pattern_list(&head);
    }
}
