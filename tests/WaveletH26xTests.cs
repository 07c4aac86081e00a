/*
 * Tests three Module1 parts. The 5/3 wavelet, forward then inverse, must restore a random picture
 * exactly. H26x settings written to a bit stream and read back must compare equal, and a later
 * change must be reported. Luma intra prediction must give the expected samples for flat and for
 * chosen reference samples. The settings test opens, wraps, closes and frees the stream in the
 * same order for writing and for reading.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

public unsafe class WaveletH26xTests
{
    [Fact]
    public void Forward53ThenInverseGivesBackThePicture()
    {
        // A fixed seed gives the same pictures on every run.
        var rnd = new Random(7);
        // one even and one odd size
        foreach (int[] size in new[] { new[] { 8, 6 }, new[] { 7, 5 } })
        {
            int w = size[0], h = size[1];
            IMAGEc im = new IMAGEc { awidth = w };
            int[] pic = Enumerable.Range(0, w * h).Select(_ => rnd.Next(256)).ToArray();
            int[] l = (int[])pic.Clone();
            // The work buffer holds (w + 4) * (h + 4) ints, which is 12 x 10 = 120 for the 8x6
            // picture.
            int[] a = new int[(w + 4) * (h + 4)];
            fixed (int* lp = l) fixed (int* ap = a)
            {
                Module1.f_2D_53R_2d_L(lp, ap, &im, (uint)w, (uint)h);
                // The forward transform works in place, so l must no longer equal the input.
                Assert.NotEqual(pic, l);
                // The buffer is cleared so that the inverse cannot reuse what the forward pass
                // left in it.
                Array.Clear(a, 0, a.Length);
                Module1.i_2D_53R_2d_L(lp, ap, &im, (uint)w, (uint)h);
            }
            Assert.Equal(pic, l);
        }
    }

    static _iobuf* Open(string path, string mode)
    {
        byte[] p = Encoding.ASCII.GetBytes(path + "\0");
        byte[] m = Encoding.ASCII.GetBytes(mode + "\0");
        fixed (byte* pp = p) fixed (byte* mp = m)
            return Module1.fopen((sbyte*)pp, (sbyte*)mp);
    }

    [Fact]
    public void H26xSettingsSurviveTheBitStreamAndAyzTellsAChange()
    {
        H26xConfiguration written, read;
        // Both start from the defaults, so only the five fields changed below differ before the
        // round trip.
        Module1.getH26xDefaultConfig(&written);
        Module1.getH26xDefaultConfig(&read);
        written.allowedBlkSizes[1] = 0;
        written.availableIntraModes[5] = 0;
        written.availableIntraModes[Module1.MAX_NUM_INTRA_MODES - 1] = 0;
        written.D2areCoded = 1;
        written.D3areCoded = 2;

        string path = Path.GetTempFileName();
        try
        {
            BitBuffer* bb;
            _iobuf* f = Open(path, "wb");
            bb = Module1.BufferOpenWrite(f);
            Module1.writeH26xSettings(&written, bb);
            Module1.BufferClose(bb);
            Module1.fclose(f);

            f = Open(path, "rb");
            bb = Module1.BufferOpenWrite(f);
            Module1.readH26xSettings(&read, bb);
            Module1.BufferClose(bb);
            Module1.fclose(f);
        }
        finally { File.Delete(path); }

        // configurationsMatch and configurationsDiffer must give opposite answers for the same
        // pair.
        Assert.True(Module1.configurationsMatch(written, read));
        Assert.False(Module1.configurationsDiffer(written, read));
        // Clearing one more intra mode in read alone must make configurationsDiffer report a
        // change.
        read.availableIntraModes[20] = 0;
        Assert.True(Module1.configurationsDiffer(written, read));
    }

    [Fact]
    public void PredictLumaFlatInEveryModeCopiesAndEdgeFilters()
    {
        // An 8x8 block is written into rows 16 wide, so only the left half of each row is
        // predicted.
        const uint n = 8, stride = 16;
        uint[] blk = new uint[stride * n];
        ReferenceSamples rs = new ReferenceSamples { corner = 77 };
        // There are 2n reference samples on each side, 16 on top and 16 on the left, all equal to
        // the corner, so every mode and its edge filter must give 77.
        for (int i = 0; i < 2 * n; i++) { rs.top[i] = 77; rs.left[i] = 77; }
        for (uint mode = 0; mode < Module1.MAX_NUM_INTRA_MODES; mode++)
        {
            fixed (uint* b = blk) Module1.predictLuma(&rs, b, mode, stride, n, 255);
            for (int y = 0; y < n; y++)
                for (int x = 0; x < n; x++)
                    Assert.True(blk[y * stride + x] == 77, $"mode {mode} at ({x},{y}): {blk[y * stride + x]}");
        }

        // horizontal (10) copies the left column; with the top row at the corner's value the edge filter keeps the first row
        for (int i = 0; i < 2 * n; i++) { rs.top[i] = 77; rs.left[i] = (uint)(200 - 9 * i); }
        // The left column runs 200, 191, 182 and down by 9 each row, and each row must copy its
        // own left sample.
        fixed (uint* b = blk) Module1.predictLuma(&rs, b, 10, stride, n, 255);
        for (int y = 0; y < n; y++)
            for (int x = 0; x < n; x++)
                Assert.Equal(rs.left[y], blk[y * stride + x]);

        // vertical (26) copies the top row; the edge filter adds half the left column's change
        // from the corner to the first column, held to maxVal
        const uint m = 4;
        rs.corner = 100;
        uint[] left = { 180, 300, 50, 101 };
        for (int i = 0; i < m; i++) { rs.top[i] = (uint)(200 + i); rs.left[i] = left[i]; }
        fixed (uint* b = blk) Module1.predictLuma(&rs, b, 26, stride, m, 255);
        // First column = top[0] + (left[y] - corner) / 2, held to 0..255. Row 0: 200 + 40 = 240.
        // Row 1: 200 + 100 = 300, held to 255. Row 2: 200 - 25 = 175. Row 3: 200 + 0 = 200.
        uint[] firstColumn = { 240, 255, 175, 200 };
        for (int y = 0; y < m; y++)
            for (int x = 0; x < m; x++)
                Assert.Equal(x == 0 ? firstColumn[y] : rs.top[x], blk[y * stride + x]);

        // DC (45) with the first row and column smoothed towards their reference samples
        for (int i = 0; i < m; i++) { rs.top[i] = (uint)(10 + 10 * i); rs.left[i] = (uint)(50 + 10 * i); }
        fixed (uint* b = blk) Module1.predictLuma(&rs, b, Module1.DC_IDX, stride, m, 255);
        // DC = (10+20+30+40+50+60+70+80) / 8 = 45. Corner: (50 + 2*45 + 10 + 2) / 4 = 38. Row 0:
        // (top[x] + 3*45 + 2) / 4 gives 39, 41 and 44. Column 0: (left[y] + 137) / 4 gives 49, 51
        // and 54.
        uint[] dc = { 38, 39, 41, 44, 49, 45, 45, 45, 51, 45, 45, 45, 54, 45, 45, 45 };
        for (int y = 0; y < m; y++)
            for (int x = 0; x < m; x++)
                Assert.Equal(dc[y * m + x], blk[y * stride + x]);
    }
}
