internal partial class Module1
{
    /// <summary>
    /// Returns the median (the 13th smallest) of the 25 ints at A, using a fixed comparator network
    /// with no loops or branches on array length. A must point to at least 25 writable ints. The
    /// array is reordered in place but not fully sorted, so a caller that needs the original order
    /// must pass a copy. The result is whatever value the network leaves in slot 12, the middle of
    /// indices 0 to 24.
    /// </summary>
    internal static unsafe int median25(int* A)
    {
        // Each temporary holds the difference for exactly one compare-exchange below. None is read
        // again after its own step, so the many names carry no shared state.
        int a, b, c, d, e, g, i, k, m, n, p, r, s, t, v, x, y, z;
        int _as, bh, bw, by, cp, _do, ds, _if, im, _in, _is, iv, lu, on, op, _or, pc, pd, ph, pp, pv, px;
        int _add, _and, arr;
        int bbu, bbv, bbw, bbx, bby, bbz;
        int bca, bcb, bcc, bcd, bce, bcf, bcg, bch, bci, bcj, bck, bcl, bcm, bcn, bco, bcp, bcq, bcr, bcs, bct, bcu, bcv, bcw, bcx, bcy, bcz;
        int bda, bdb, bdc, bdd, bde, bdf, bdg, bdh, bdi, bdj, bdk, bdl, bdm, bdn, bdo, bdp, bdq, bdr, bds, bdt, bdu, bdv, bdw, bdx;

        // Every step is a compare-exchange on a lower and a higher index. When A[hi] - A[lo] is
        // negative, adding the difference to the lower slot and subtracting it from the higher
        // slot swaps the two. Example: A[0]=7 and A[1]=3 give bdx=-4, so A[0] becomes 3 and A[1]
        // becomes 7. The smaller value always ends at the lower index.
        if ((bdx = A[1] - A[0]) < 0)
        {
            A[0] = A[0] + bdx;
            A[1] = A[1] - bdx;
        }
        // The first stage sorts small groups of consecutive slots: the pair {0,1} above, then the
        // triples {2,3,4}, {5,6,7} and so on up to {20,21,22}. Each triple uses three comparators
        // in the order (high, top), (low, top), (low, middle), which leaves the triple ascending.
        if ((bdw = A[4] - A[3]) < 0)
        {
            A[3] = A[3] + bdw;
            A[4] = A[4] - bdw;
        }
        if ((bdv = A[4] - A[2]) < 0)
        {
            A[2] = A[2] + bdv;
            A[4] = A[4] - bdv;
        }
        if ((bdu = A[3] - A[2]) < 0)
        {
            A[2] = A[2] + bdu;
            A[3] = A[3] - bdu;
        }
        if ((bdt = A[7] - A[6]) < 0)
        {
            A[6] = A[6] + bdt;
            A[7] = A[7] - bdt;
        }
        if ((bds = A[7] - A[5]) < 0)
        {
            A[5] = A[5] + bds;
            A[7] = A[7] - bds;
        }
        if ((bdr = A[6] - A[5]) < 0)
        {
            A[5] = A[5] + bdr;
            A[6] = A[6] - bdr;
        }
        if ((bdq = A[10] - A[9]) < 0)
        {
            A[9] = A[9] + bdq;
            A[10] = A[10] - bdq;
        }
        if ((bdp = A[10] - A[8]) < 0)
        {
            A[8] = A[8] + bdp;
            A[10] = A[10] - bdp;
        }
        if ((bdo = A[9] - A[8]) < 0)
        {
            A[8] = A[8] + bdo;
            A[9] = A[9] - bdo;
        }
        if ((bdn = A[13] - A[12]) < 0)
        {
            A[12] = A[12] + bdn;
            A[13] = A[13] - bdn;
        }
        if ((bdm = A[13] - A[11]) < 0)
        {
            A[11] = A[11] + bdm;
            A[13] = A[13] - bdm;
        }
        if ((bdl = A[12] - A[11]) < 0)
        {
            A[11] = A[11] + bdl;
            A[12] = A[12] - bdl;
        }
        if ((bdk = A[16] - A[15]) < 0)
        {
            A[15] = A[15] + bdk;
            A[16] = A[16] - bdk;
        }
        if ((bdj = A[16] - A[14]) < 0)
        {
            A[14] = A[14] + bdj;
            A[16] = A[16] - bdj;
        }
        if ((bdi = A[15] - A[14]) < 0)
        {
            A[14] = A[14] + bdi;
            A[15] = A[15] - bdi;
        }
        if ((bdh = A[19] - A[18]) < 0)
        {
            A[18] = A[18] + bdh;
            A[19] = A[19] - bdh;
        }
        if ((bdg = A[19] - A[17]) < 0)
        {
            A[17] = A[17] + bdg;
            A[19] = A[19] - bdg;
        }
        if ((bdf = A[18] - A[17]) < 0)
        {
            A[17] = A[17] + bdf;
            A[18] = A[18] - bdf;
        }
        if ((bde = A[22] - A[21]) < 0)
        {
            A[21] = A[21] + bde;
            A[22] = A[22] - bde;
        }
        if ((bdd = A[22] - A[20]) < 0)
        {
            A[20] = A[20] + bdd;
            A[22] = A[22] - bdd;
        }
        if ((bdc = A[21] - A[20]) < 0)
        {
            A[20] = A[20] + bdc;
            A[21] = A[21] - bdc;
        }
        // This pair closes the first stage, since 25 slots do not split evenly into triples.
        if ((bdb = A[24] - A[23]) < 0)
        {
            A[23] = A[23] + bdb;
            A[24] = A[24] - bdb;
        }
        // The second stage sorts the groups formed by taking matching positions from neighbouring
        // first-stage groups: {2,5}, {0,3,6}, {1,4,7}, {8,11,14} and so on. Each group is sorted
        // with the same three-comparator pattern, and the steps have to run after the first stage
        // for the ordering to build up.
        if ((bda = A[5] - A[2]) < 0)
        {
            A[2] = A[2] + bda;
            A[5] = A[5] - bda;
        }
        if ((bcz = A[6] - A[3]) < 0)
        {
            A[3] = A[3] + bcz;
            A[6] = A[6] - bcz;
        }
        if ((bcy = A[6] - A[0]) < 0)
        {
            A[0] = A[0] + bcy;
            A[6] = A[6] - bcy;
        }
        if ((bcx = A[3] - A[0]) < 0)
        {
            A[0] = A[0] + bcx;
            A[3] = A[3] - bcx;
        }
        if ((bcw = A[7] - A[4]) < 0)
        {
            A[4] = A[4] + bcw;
            A[7] = A[7] - bcw;
        }
        if ((bcv = A[7] - A[1]) < 0)
        {
            A[1] = A[1] + bcv;
            A[7] = A[7] - bcv;
        }
        if ((bcu = A[4] - A[1]) < 0)
        {
            A[1] = A[1] + bcu;
            A[4] = A[4] - bcu;
        }
        if ((bct = A[14] - A[11]) < 0)
        {
            A[11] = A[11] + bct;
            A[14] = A[14] - bct;
        }
        if ((bcs = A[14] - A[8]) < 0)
        {
            A[8] = A[8] + bcs;
            A[14] = A[14] - bcs;
        }
        if ((bcr = A[11] - A[8]) < 0)
        {
            A[8] = A[8] + bcr;
            A[11] = A[11] - bcr;
        }
        if ((bcq = A[15] - A[12]) < 0)
        {
            A[12] = A[12] + bcq;
            A[15] = A[15] - bcq;
        }
        if ((bcp = A[15] - A[9]) < 0)
        {
            A[9] = A[9] + bcp;
            A[15] = A[15] - bcp;
        }
        if ((bco = A[12] - A[9]) < 0)
        {
            A[9] = A[9] + bco;
            A[12] = A[12] - bco;
        }
        if ((bcn = A[16] - A[13]) < 0)
        {
            A[13] = A[13] + bcn;
            A[16] = A[16] - bcn;
        }
        if ((bcm = A[16] - A[10]) < 0)
        {
            A[10] = A[10] + bcm;
            A[16] = A[16] - bcm;
        }
        if ((bcl = A[13] - A[10]) < 0)
        {
            A[10] = A[10] + bcl;
            A[13] = A[13] - bcl;
        }
        if ((bck = A[23] - A[20]) < 0)
        {
            A[20] = A[20] + bck;
            A[23] = A[23] - bck;
        }
        if ((bcj = A[23] - A[17]) < 0)
        {
            A[17] = A[17] + bcj;
            A[23] = A[23] - bcj;
        }
        if ((bci = A[20] - A[17]) < 0)
        {
            A[17] = A[17] + bci;
            A[20] = A[20] - bci;
        }
        if ((bch = A[24] - A[21]) < 0)
        {
            A[21] = A[21] + bch;
            A[24] = A[24] - bch;
        }
        if ((bcg = A[24] - A[18]) < 0)
        {
            A[18] = A[18] + bcg;
            A[24] = A[24] - bcg;
        }
        if ((bcf = A[21] - A[18]) < 0)
        {
            A[18] = A[18] + bcf;
            A[21] = A[21] - bcf;
        }
        if ((bce = A[22] - A[19]) < 0)
        {
            A[19] = A[19] + bce;
            A[22] = A[22] - bce;
        }
        // The third stage merges across the two halves, for example {0,9,18} and {3,12,21}. After
        // it, values that are provably too small collect at low indices and values that are too
        // large at high indices. That is why later steps stop touching slots such as 0, 2, 8, 23
        // and 24.
        if ((bcd = A[17] - A[8]) < 0)
        {
            A[8] = A[8] + bcd;
            A[17] = A[17] - bcd;
        }
        if ((bcc = A[18] - A[9]) < 0)
        {
            A[9] = A[9] + bcc;
            A[18] = A[18] - bcc;
        }
        if ((bcb = A[18] - A[0]) < 0)
        {
            A[0] = A[0] + bcb;
            A[18] = A[18] - bcb;
        }
        if ((bca = A[9] - A[0]) < 0)
        {
            A[0] = A[0] + bca;
            A[9] = A[9] - bca;
        }
        if ((bbz = A[19] - A[10]) < 0)
        {
            A[10] = A[10] + bbz;
            A[19] = A[19] - bbz;
        }
        if ((bby = A[19] - A[1]) < 0)
        {
            A[1] = A[1] + bby;
            A[19] = A[19] - bby;
        }
        if ((bbx = A[10] - A[1]) < 0)
        {
            A[1] = A[1] + bbx;
            A[10] = A[10] - bbx;
        }
        if ((bbw = A[20] - A[11]) < 0)
        {
            A[11] = A[11] + bbw;
            A[20] = A[20] - bbw;
        }
        if ((bbv = A[20] - A[2]) < 0)
        {
            A[2] = A[2] + bbv;
            A[20] = A[20] - bbv;
        }
        if ((bbu = A[11] - A[2]) < 0)
        {
            A[2] = A[2] + bbu;
            A[11] = A[11] - bbu;
        }
        if ((arr = A[21] - A[12]) < 0)
        {
            A[12] = A[12] + arr;
            A[21] = A[21] - arr;
        }
        if ((_and = A[21] - A[3]) < 0)
        {
            A[3] = A[3] + _and;
            A[21] = A[21] - _and;
        }
        if ((_add = A[12] - A[3]) < 0)
        {
            A[3] = A[3] + _add;
            A[12] = A[12] - _add;
        }
        if ((px = A[22] - A[13]) < 0)
        {
            A[13] = A[13] + px;
            A[22] = A[22] - px;
        }
        if ((pv = A[22] - A[4]) < 0)
        {
            A[4] = A[4] + pv;
            A[22] = A[22] - pv;
        }
        if ((pp = A[13] - A[4]) < 0)
        {
            A[4] = A[4] + pp;
            A[13] = A[13] - pp;
        }
        if ((ph = A[23] - A[14]) < 0)
        {
            A[14] = A[14] + ph;
            A[23] = A[23] - ph;
        }
        if ((pd = A[23] - A[5]) < 0)
        {
            A[5] = A[5] + pd;
            A[23] = A[23] - pd;
        }
        if ((pc = A[14] - A[5]) < 0)
        {
            A[5] = A[5] + pc;
            A[14] = A[14] - pc;
        }
        if ((_or = A[24] - A[15]) < 0)
        {
            A[15] = A[15] + _or;
            A[24] = A[24] - _or;
        }
        if ((op = A[24] - A[6]) < 0)
        {
            A[6] = A[6] + op;
            A[24] = A[24] - op;
        }
        if ((on = A[15] - A[6]) < 0)
        {
            A[6] = A[6] + on;
            A[15] = A[15] - on;
        }
        // From here on, the comparators work only on the middle candidates that can still be the
        // median. They narrow step by step toward slots 10 and 12.
        if ((lu = A[16] - A[7]) < 0)
        {
            A[7] = A[7] + lu;
            A[16] = A[16] - lu;
        }
        if ((iv = A[19] - A[7]) < 0)
        {
            A[7] = A[7] + iv;
            A[19] = A[19] - iv;
        }
        if ((_is = A[21] - A[13]) < 0)
        {
            A[13] = A[13] + _is;
            A[21] = A[21] - _is;
        }
        if ((_in = A[23] - A[15]) < 0)
        {
            A[15] = A[15] + _in;
            A[23] = A[23] - _in;
        }
        if ((im = A[13] - A[7]) < 0)
        {
            A[7] = A[7] + im;
            A[13] = A[13] - im;
        }
        if ((_if = A[15] - A[7]) < 0)
        {
            A[7] = A[7] + _if;
            A[15] = A[15] - _if;
        }
        if ((ds = A[9] - A[1]) < 0)
        {
            A[1] = A[1] + ds;
            A[9] = A[9] - ds;
        }
        if ((_do = A[11] - A[3]) < 0)
        {
            A[3] = A[3] + _do;
            A[11] = A[11] - _do;
        }
        if ((cp = A[17] - A[5]) < 0)
        {
            A[5] = A[5] + cp;
            A[17] = A[17] - cp;
        }
        if ((by = A[17] - A[11]) < 0)
        {
            A[11] = A[11] + by;
            A[17] = A[17] - by;
        }
        if ((bw = A[17] - A[9]) < 0)
        {
            A[9] = A[9] + bw;
            A[17] = A[17] - bw;
        }
        if ((bh = A[10] - A[4]) < 0)
        {
            A[4] = A[4] + bh;
            A[10] = A[10] - bh;
        }
        if ((_as = A[12] - A[6]) < 0)
        {
            A[6] = A[6] + _as;
            A[12] = A[12] - _as;
        }
        if ((z = A[14] - A[7]) < 0)
        {
            A[7] = A[7] + z;
            A[14] = A[14] - z;
        }
        if ((y = A[6] - A[4]) < 0)
        {
            A[4] = A[4] + y;
            A[6] = A[6] - y;
        }
        if ((x = A[7] - A[4]) < 0)
        {
            A[4] = A[4] + x;
            A[7] = A[7] - x;
        }
        if ((v = A[14] - A[12]) < 0)
        {
            A[12] = A[12] + v;
            A[14] = A[14] - v;
        }
        if ((t = A[14] - A[10]) < 0)
        {
            A[10] = A[10] + t;
            A[14] = A[14] - t;
        }
        if ((s = A[7] - A[6]) < 0)
        {
            A[6] = A[6] + s;
            A[7] = A[7] - s;
        }
        if ((r = A[12] - A[10]) < 0)
        {
            A[10] = A[10] + r;
            A[12] = A[12] - r;
        }
        if ((p = A[10] - A[6]) < 0)
        {
            A[6] = A[6] + p;
            A[10] = A[10] - p;
        }
        if ((n = A[17] - A[6]) < 0)
        {
            A[6] = A[6] + n;
            A[17] = A[17] - n;
        }
        if ((m = A[17] - A[12]) < 0)
        {
            A[12] = A[12] + m;
            A[17] = A[17] - m;
        }
        if ((k = A[17] - A[7]) < 0)
        {
            A[7] = A[7] + k;
            A[17] = A[17] - k;
        }
        if ((i = A[10] - A[7]) < 0)
        {
            A[7] = A[7] + i;
            A[10] = A[10] - i;
        }
        if ((g = A[18] - A[12]) < 0)
        {
            A[12] = A[12] + g;
            A[18] = A[18] - g;
        }
        if ((e = A[12] - A[7]) < 0)
        {
            A[7] = A[7] + e;
            A[12] = A[12] - e;
        }
        if ((d = A[18] - A[10]) < 0)
        {
            A[10] = A[10] + d;
            A[18] = A[18] - d;
        }
        if ((c = A[20] - A[12]) < 0)
        {
            A[12] = A[12] + c;
            A[20] = A[20] - c;
        }
        if ((b = A[20] - A[10]) < 0)
        {
            A[10] = A[10] + b;
            A[20] = A[20] - b;
        }
        // The last comparator orders slots 10 and 12. Slot 12 then holds the larger of the two
        // remaining candidates, which is the value returned.
        if ((a = A[12] - A[10]) < 0)
        {
            A[10] = A[10] + a;
            A[12] = A[12] - a;
        }
        return A[12];
    }

    /// <summary>
    /// Returns the median of three ints using at most three comparisons and no writes. Ties resolve
    /// to an equal value, so the result is always one of the inputs.
    /// </summary>
    internal static int imedian(int v1, int v2, int v3)
    {
        int a;
        if (v1 > v2)
        {
            // In this branch v2 < v1. If v2 > v3, then v2 lies between the others. Otherwise the
            // median is the smaller of v1 and v3. Example: (5, 2, 9) gives v3 > v1, so the result
            // is 5.
            a = v2 > v3 ? v2 : (v3 > v1) ? v1 : v3;
        }
        else
        {
            // Mirror case with v1 <= v2. If v1 > v3, then v1 is the middle. Otherwise the median
            // is the smaller of v2 and v3.
            a = v1 > v3 ? v1 : (v3 > v2) ? v2 : v3;
        }
        return a;
    }

    /// <summary>
    /// Returns the median of five ints with seven compare-exchanges on its own parameters, using
    /// the same difference-based swap as median25. It first removes the smallest and largest of the
    /// first four values, then takes the median of the two survivors and v5. Example: (4,1,5,3,2)
    /// gives 3.
    /// </summary>
    internal static int imedian5(int v1, int v2, int v3, int v4, int v5)
    {
        int a, b, c, d, e, g, i;
        int k;

        // The slot a stands in for v1 during the first phase. Later it is reused for v5.
        a = v1;
        if ((k = v2 - a) < 0)
        {
            a = a + k;
            v2 = v2 - k;
        }
        // Orders v3 and v4 so that the next two steps can pick the overall minimum and maximum of
        // the first four values.
        if ((i = v4 - v3) < 0)
        {
            v3 = v3 + i;
            v4 = v4 - i;
        }
        // After this step, a holds the minimum of v1 to v4. That value has at least three values
        // above it among the five, so it cannot be the median and is dropped.
        if ((g = v3 - a) < 0)
        {
            a = a + g;
            v3 = v3 - g;
        }
        // After this step, v4 holds the maximum of v1 to v4 and is dropped for the mirror reason.
        // Only v2 and v3 stay in play.
        if ((e = v4 - v2) < 0)
        {
            v2 = v2 + e;
            v4 = v4 - e;
        }
        // Discarding the minimum in a is what makes it free to take v5. The rest is the median of
        // three, v2, v3 and v5, where each dropped value removed one element from each side.
        a = v5;
        if ((d = v3 - v2) < 0)
        {
            v2 = v2 + d;
            v3 = v3 - d;
        }
        // After the next comparator v2 <= v3, so this step puts min(v5, v3) into a. Then v2 =
        // max(v2, a) in the last step is the middle of the three. In the example: v2=4 and v3=3
        // swap, then a=2, and v2 stays 3.
        if ((c = v3 - a) < 0)
        {
            a = a + c;
            v3 = v3 - c;
        }
        if ((b = v2 - a) < 0)
        {
            a = a + b;
            v2 = v2 - b;
        }
        // The median ends in v2. The other parameters hold partly ordered values that are
        // discarded.
        return v2;
    }

    /// <summary>
    /// Returns the median of seven ints by pruning extremes. It drops the minimum and maximum of v1
    /// to v5, which cannot be the 4th smallest of seven. Then it runs the same steps as imedian5 on
    /// v2, v3, v4, v6 and v7, whose median equals the median of all seven.
    /// </summary>
    internal static int imedian7(int v1, int v2, int v3, int v4, int v5, int v6, int v7)
    {
        int a, b, c, d, e, g, i, k;
        int m, n, p, r, s, t;

        // The slot a carries v1 through the first phase and is overwritten with v6 and then v7 as
        // each earlier minimum is dropped.
        a = v1;
        if ((t = v2 - a) < 0)
        {
            a = a + t;
            v2 = v2 - t;
        }
        if ((s = v4 - v3) < 0)
        {
            v3 = v3 + s;
            v4 = v4 - s;
        }
        if ((r = v3 - a) < 0)
        {
            a = a + r;
            v3 = v3 - r;
        }
        // After the three steps above, a holds the minimum of v1 to v4. Comparing it with v5
        // leaves the minimum of all five in a and moves the larger value into v5.
        if ((p = v5 - a) < 0)
        {
            a = a + p;
            v5 = v5 - p;
        }
        if ((n = v5 - v4) < 0)
        {
            v4 = v4 + n;
            v5 = v5 - n;
        }
        // Together with the step above, this collects the maximum of v1 to v5 in v5. That value
        // has at least four values below it among seven, so it cannot be the median. From here on,
        // v5 is never read.
        if ((m = v5 - v2) < 0)
        {
            v2 = v2 + m;
            v5 = v5 - m;
        }
        // From this point the body repeats imedian5 step for step, with v6 and v7 in the roles of
        // v1 and v5. Comparing v3 and v4 again is needed because the earlier steps may have broken
        // their order.
        a = v6;
        if ((k = v2 - a) < 0)
        {
            a = a + k;
            v2 = v2 - k;
        }
        if ((i = v4 - v3) < 0)
        {
            v3 = v3 + i;
            v4 = v4 - i;
        }
        if ((g = v3 - a) < 0)
        {
            a = a + g;
            v3 = v3 - g;
        }
        if ((e = v4 - v2) < 0)
        {
            v2 = v2 + e;
            v4 = v4 - e;
        }
        // Replacing a with v7 leaves the median of three, v2, v3 and v7. The last three
        // comparators put it in v2, which is returned.
        a = v7;
        if ((d = v3 - v2) < 0)
        {
            v2 = v2 + d;
            v3 = v3 - d;
        }
        if ((c = v3 - a) < 0)
        {
            a = a + c;
            v3 = v3 - c;
        }
        if ((b = v2 - a) < 0)
        {
            a = a + b;
            v2 = v2 - b;
        }
        return v2;
    }
}
