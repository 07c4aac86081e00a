/*
 * Tests CoBaLP prediction routines of Module1 on small synthetic pictures. Extend builds the
 * bordered copy these routines read. The smooth-picture theory runs one loop per pixel: fill the
 * template, meta prediction, residual wrapping, error context, then the weight and predictor
 * updates, in that order. The facts each check one routine: error weights after an exact
 * predictor, residual wrapping into a 256-value alphabet, and noise estimates on flat versus
 * random pictures.
 */
using System;
using System.Linq;
using Xunit;

public unsafe class CoBaLPTests
{
    // Extended picture as estimateNoise_CoBaLP and predictorTM read it: 3 rows on top, 4 columns
    // left and 3 right around the picture; the border holds fill.
    static int[] Extend(ushort[] px, int w, int h, int fill)
    {
        // Seven extra columns per row, 4 left and 3 right, but only 3 extra rows, all on top, so
        // nothing lies below the last row. Example: w=48 gives we=55, and pixel (0,0) lands at
        // 3*55+4=169.
        int we = w + 7;
        var ext = new int[we * (h + 3)];
        for (int i = 0; i < ext.Length; i++)
            ext[i] = fill;
        for (int r = 0; r < h; r++)
            for (int c = 0; c < w; c++)
                ext[(r + 3) * we + c + 4] = px[r * w + c];
        return ext;
    }

    [Theory]
    [InlineData(23)]
    [InlineData(7)]
    public void PredictsSmoothPictureBetterThanLeftNeighbour(int mode)
    {
        const int W = 48, H = 40;
        const ushort numContexts = 32, usedAC = 8;
        var px = new ushort[W * H];
        for (int r = 0; r < H; r++)
            for (int c = 0; c < W; c++)
                px[r * W + c] = (ushort)Math.Round(128 + 60 * Math.Sin(c / 6.0) * Math.Cos(r / 7.0) + r);
        int we = W + 7;
        int[] ext = Extend(px, W, H, 128);
        var im = new IMAGE { w = W, h = H, size = W * H, minval = 0, maxval = 255 };
        var imExt = new IMAGE { w = (uint)we, h = H + 3, size = (uint)ext.Length, minval = 0, maxval = 255 };
        var eimg = new int[W * H];
        var countCtx = new uint[300];
        var th = new uint[] { 0, 2, 5, 10, 20, 40, 80 };
        Module1.META_PRED m = default;
        PRED2 p2 = default;
        LEAST_SQUARES ls = default;
        PREDE pe = default;
        TEMPLATE t;
        TEMPLATE_E te;
        Module1.init_weights_e(&pe);
        long sumRes = 0, sumLeft = 0;
        uint sumAbs = 0, count = 0;
        fixed (int* lp = ext, ep = eimg)
        fixed (ushort* pp = px)
        fixed (uint* cnt = countCtx, thp = th)
        {
            for (int r = 0; r < H; r++)
                for (int c = 0; c < W; c++)
                {
                    uint pos = (uint)(r * W + c), posExt = (uint)((r + 3) * we + c + 4);
                    int* q = lp + posExt;
                    // Offsets of the nine template neighbours from the current pixel, in t.R
                    // order. t.R[0] is the left neighbour used for the baseline sum. The farthest
                    // reaches, two rows up or three columns left, stay inside the border.
                    int[] slots = { -1, -we, -we - 1, -we + 1, -2, -2 * we, -we - 2, -2 * we - 1, -3 };
                    for (int i = 0; i < 9; i++)
                        t.R[i] = q[slots[i]];
                    ushort ctx = Module1.meta_predict(&im, &imExt, lp, posExt, r, c, &t, &m, &p2, mode, numContexts, cnt, &ls);
                    Assert.InRange(ctx, 0, numContexts - 1);
                    foreach (float p in new[] { m.pred2a, m.pred2b, m.pred_TM, m.pred_R, (float)m.pred })
                        Assert.InRange(p, 0f, 255f);
                    int rx = px[pos];
                    Module1.meta_error(&m, rx, 128, 127, 256);
                    Assert.InRange(m.serr, -128, 127);
                    // The wrapped residual is written before eimg goes to get_AC_context. The
                    // weights and the meta predictor are updated only after the context is taken.
                    eimg[pos] = m.serr;
                    uint absErr;
                    ushort ac = Module1.get_AC_context(&im, ep, pos, r, c, pp, thp, usedAC, sumAbs, count, &pe, &te, 1000, &absErr);
                    Assert.InRange(ac, 0, usedAC - 1);
                    Module1.update_weights_e(&pe, px[pos], Math.Abs(m.serr), 64);
                    sumAbs += (uint)Math.Abs(m.serr);
                    count++;
                    Module1.update_meta_prediction(ctx, numContexts, &m, mode, cnt);
                    sumRes += Math.Abs(m.serr);
                    // In column 0 the left neighbour is the border fill, 128.
                    sumLeft += Math.Abs(rx - t.R[0]);
                }
        }
        Assert.True(sumRes < sumLeft, $"mode {mode}: residuals {sumRes}, left neighbour {sumLeft}");
    }

    [Fact]
    public void ErrorWeightsStayFiniteWhenAPredictorWasExact()
    {
        // Fresh weights with no error yet: predictor 0 hits the error exactly, so its sum stays 0.
        PREDE pe = default;
        pe.pred[0] = 5;
        pe.pred[1] = 3;
        pe.pred[2] = 9;
        Module1.update_weights_e(&pe, 7, 5, 64);
        double[] w = { pe.weights[21], pe.weights[22], pe.weights[23] };
        Assert.All(w, x => Assert.False(double.IsInfinity(x) || double.IsNaN(x)));
        // A precision of 9 means the three weights must sum to 1 within about 1e-9.
        Assert.Equal(1.0, w.Sum(), 9);
        Assert.True(w[0] > 0.999);
    }

    [Fact]
    public void MetaErrorWrapsResidualIntoAlphabet()
    {
        Module1.META_PRED m = default;
        // pred, Rx, expected wrapped residual for RANGE 256: [-128, 127]
        int[,] cases = { { 0, 200, -56 }, { 255, 0, 1 }, { 0, 127, 127 }, { 128, 0, -128 }, { 100, 90, -10 } };
        for (int i = 0; i < cases.GetLength(0); i++)
        {
            m.pred = cases[i, 0];
            Module1.meta_error(&m, cases[i, 1], 128, 127, 256);
            Assert.Equal(cases[i, 2], m.serr);
            // err keeps the unwrapped difference Rx - pred, for example 200 in the first case.
            Assert.Equal(cases[i, 1] - cases[i, 0], m.err);
        }
    }

    [Fact]
    public void NoiseEstimateIsZeroOnFlatAndPositiveOnNoisy()
    {
        const int W = 20, H = 16;
        var rnd = new Random(5);
        var flat = new ushort[W * H];
        var noisy = new ushort[W * H];
        for (int i = 0; i < flat.Length; i++)
        {
            flat[i] = 100;
            noisy[i] = (ushort)rnd.Next(80, 120);
        }
        var imExt = new IMAGE { w = W + 7, h = H + 3, size = (W + 7) * (H + 3), minval = 0, maxval = 255 };
        // The border fill of 100 matches the flat picture, so that array is constant everywhere.
        // The noisy picture uses seed 5, so its values from 80 to 119 repeat on every run.
        fixed (int* lf = Extend(flat, W, H, 100), ln = Extend(noisy, W, H, 100))
        {
            Assert.Equal(0, Module1.estimateNoise_CoBaLP(&imExt, lf));
            Assert.True(Module1.estimateNoise_CoBaLP(&imExt, ln) > 0);
        }
    }
}
