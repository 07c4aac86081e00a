/*
 * Tests that a picture header written to a bit stream through Module1 reads back byte for byte,
 * that LoadHeader rejects a stream holding only the value 5, and that a global header's post block
 * values are read in order. Open, Run and Bytes are shared helpers: Run opens a C file with fopen,
 * wraps it in a BitBuffer, runs one job and closes both. AssertRoundTrip writes to a temp file
 * with one Run call, then loads from it with another and compares the raw struct bytes. Each
 * header made by NewHeader is freed with DeleteHeader once its round trip is done.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using Xunit;

public unsafe class PicHeaderTests
{
    /// <summary>
    /// One unit of work on an open bit buffer, so write jobs and read jobs go through the same open
    /// and close steps.
    /// </summary>
    unsafe delegate void BitJob(BitBuffer* bb);

    static _iobuf* Open(string path, string mode)
    {
        // fopen takes NUL-terminated byte strings, so the path and the mode get a trailing zero
        // before they are pinned.
        byte[] p = Encoding.ASCII.GetBytes(path + "\0");
        byte[] m = Encoding.ASCII.GetBytes(mode + "\0");
        fixed (byte* pp = p) fixed (byte* mp = m)
            return Module1.fopen((sbyte*)pp, (sbyte*)mp);
    }

    static void Run(string path, string mode, BitJob job)
    {
        _iobuf* f = Open(path, mode);
        BitBuffer* bb = Module1.BufferOpenWrite(f);
        // The buffer is closed before the file it wraps, and both are closed even when the job
        // throws, as an assertion inside a read job may.
        try { job(bb); }
        finally { Module1.BufferClose(bb); Module1.fclose(f); }
    }

    static byte[] Bytes(PicHeader* ph)
    {
        // The whole struct is copied, padding included, so the comparison also covers fields no
        // assertion names.
        byte[] b = new byte[sizeof(PicHeader)];
        Marshal.Copy((IntPtr)ph, b, 0, b.Length);
        return b;
    }

    // Writes the header, loads it back and asserts both are the same, byte for byte.
    static void AssertRoundTrip(PicHeader* w)
    {
        string path = Path.GetTempFileName();
        // r starts null so the finally can still run when loading throws before r is assigned.
        PicHeader* r = null;
        try
        {
            Run(path, "wb", bb => Module1.WriteHeader(w, bb));
            // r is assigned inside the read job, which Run calls before it returns, so r is set by
            // the time of the comparison.
            Run(path, "rb", bb => r = Module1.LoadHeader(bb));
            Assert.Equal(Bytes(w), Bytes(r));
        }
        finally { Module1.DeleteHeader(r); File.Delete(path); }
    }

    // A header with the fields the reader fills in itself already set as it sets them.
    static PicHeader* NewHeader(int levels, ColorFormat cf, ImageFormat imf)
    {
        PicHeader* ph = Module1.CreateHeader();
        ph->nLevel = levels;
        ph->nPicInfo = 7;
        ph->nDistortionMetric = 2;
        ph->nScaleExtend = 1;
        ph->nBlockSizeX = 64;
        ph->nBlockSizeY = 48;
        // Per-level block sizes halve the base once per level: with four levels, level 1 gets
        // 32x24, level 2 16x12 and level 3 8x6, while level 0 keeps what CreateHeader set.
        for (int i = 1; i < levels; i++)
        {
            ph->nBlockSizeXx[i] = 64 >> i;
            ph->nBlockSizeYy[i] = 48 >> i;
        }
        ph->nColorAlgorithm = 3;
        ph->nColorFormat = (int)cf;
        ph->nImageFormat = (int)imf;
        // predictMode is 1 only for the two AT16 image formats and 0 for every other format.
        ph->predictMode = (imf == ImageFormat.F_PGF422AT16 || imf == ImageFormat.F_YAT16) ? 1 : 0;
        for (int i = 0; i < levels; i++)
            ph->Qss[i] = ph->nBlockSizeYy[i];
        return ph;
    }

    /// <summary>
    /// Kernel entries are stored in groups of ten per level, and level g gets first[i] + g. For
    /// example, first {3,4,9,20} puts 5, 6, 11 and 22 into KernelPLU[20..23] for level 2.
    /// </summary>
    static void SetKernels(PicHeader* ph, int n, int[] first)
    {
        for (int g = 0; g < ph->nLevel; g++)
            for (int i = 0; i < n; i++)
                ph->KernelPLU[10 * g + i] = first[i] + g;
    }

    [Fact]
    public void WrittenHeaderLoadsBackWhole()
    {
        PicHeader* ph = NewHeader(4, ColorFormat.C_PTOCTF, ImageFormat.F_PGF422AT16);
        ph->bReservedPic1 = 1;
        ph->bReservedPic2 = 5;
        ph->nSeparationMode = 1;
        ph->nSeparationFilter = 2;
        SetKernels(ph, 4, new[] { 3, 4, 9, 20 });
        ph->nFilterPLU = 2;
        ph->nRUAdapt = 1; ph->nRUGr0 = 2; ph->nRUGr1 = 3; ph->nRUBr0 = 4; ph->nRUBr1 = 5; ph->nRUYr0 = 6; ph->nRUYr1 = 7;
        // These values replace the Qss values from NewHeader with 10 to 13.
        for (int i = 0; i < 4; i++)
            ph->Qss[i] = 10 + i;
        try { AssertRoundTrip(ph); }
        finally { Module1.DeleteHeader(ph); }
    }

    [Fact]
    public void EveryColourFormatScaleModeAndKernelEscapeLoadBack()
    {
        PicHeader* ph;

        // PTOCTF, filter 2: a step of exactly 33 and a step down; force scale mode follows extend 3
        ph = NewHeader(2, ColorFormat.C_PTOCTF, ImageFormat.F_Y);
        ph->nScaleExtend = 3;
        ph->nForceScaleMode = 2;
        ph->nSeparationFilter = 2;
        SetKernels(ph, 4, new[] { 5, 38, 12, 13 });
        AssertRoundTrip(ph);
        Module1.DeleteHeader(ph);

        // PTOCTF, filter 1 (low pass and its order) and filter 0 (low pass only)
        foreach (int filter in new[] { 1, 0 })
        {
            ph = NewHeader(3, ColorFormat.C_PTOCTF, ImageFormat.F_YAT16);
            ph->nSeparationFilter = filter;
            ph->nKernelLoPass = 9;
            ph->nOrderKernelLoPass = filter == 1 ? 4 : 0;
            ph->nRUGr1 = 3;
            AssertRoundTrip(ph);
            Module1.DeleteHeader(ph);
        }

        ph = NewHeader(2, ColorFormat.C_YUV422, ImageFormat.F_PGF422);
        ph->nSeparationMode = 1;
        ph->Qss[0] = 3; ph->Qss[1] = 4;
        ph->nQuantorUV = 2; ph->nPredictMode = 3; ph->nNrCTX = 12; ph->nRemRUC = 1;
        ph->nColorResidual = 1;
        AssertRoundTrip(ph);
        Module1.DeleteHeader(ph);

        // YUV420, four levels of six kernel entries, with a 33 step and a step down in the last group
        ph = NewHeader(4, ColorFormat.C_YUV420, ImageFormat.F_PGF422);
        ph->nSubPUV = 1;
        // Level 3 gets 4, 5, 38, 3, 10, 43: 5 to 38 is the step of 33, and 38 to 3 is the step
        // down.
        SetKernels(ph, 6, new[] { 1, 2, 35, 0, 7, 40 });
        ph->nFilterPLU = 3;
        AssertRoundTrip(ph);
        Module1.DeleteHeader(ph);

        ph = NewHeader(3, ColorFormat.C_YUV411, ImageFormat.F_Y);
        // A negative colour quant value is included in the round trip.
        ph->nColorQuant = -3; ph->nColorPred = 2; ph->nNormQuant = 100;
        ph->nRelColorQuant[0] = 4; ph->nRelColorQuant[1] = 5; ph->nRelColorQuant[2] = 6;
        ph->nColorResidual = 1;
        AssertRoundTrip(ph);
        Module1.DeleteHeader(ph);

        // With a single level, the loops in NewHeader and SetKernels write only level 0 values.
        ph = NewHeader(1, ColorFormat.C_YUV, ImageFormat.F_YAT16);
        ph->nQuantUV = 6; ph->nPredictMode = 2;
        AssertRoundTrip(ph);
        Module1.DeleteHeader(ph);
    }

    [Fact]
    public void FiveLevelsThrowAndGlobalHeaderReadsItsPostBlocks()
    {
        string path = Path.GetTempFileName();
        try
        {
            // A stream holding only the value 5 must make LoadHeader throw InvalidDataException.
            Run(path, "wb", bb => Module1.WriteFiboToStream(bb, 5));
            Run(path, "rb", bb => Assert.Throws<InvalidDataException>(() => { Module1.LoadHeader(bb); }));

            // two post blocks, three data lengths
            uint[] stream = { 2, 3, 640, 480, 9, 100, 200, 300 };
            Run(path, "wb", bb => { foreach (uint v in stream) Module1.WriteFiboToStream(bb, v); });
            GlobalPicHeader* g = null;
            Run(path, "rb", bb => g = Module1.LoadGlobalHeader(bb));
            try
            {
                Assert.Equal(new[] { 2, 3, 640, 480, 9 }, new[] { g->bPostNum, g->nImageFormat, g->nPixel, g->nLine, g->bPostDataLen });
                // The fourth length slot must stay 0, so the reader takes exactly three lengths
                // from this stream.
                Assert.Equal(new[] { 100, 200, 300, 0 }, new[] { g->bPostDataLength[0], g->bPostDataLength[1], g->bPostDataLength[2], g->bPostDataLength[3] });
            }
            finally { Module1.DeleteGlobalHeader(g); }
        }
        finally { File.Delete(path); }
    }
}
