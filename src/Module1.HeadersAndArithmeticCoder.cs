/*
 * Reads and writes picture headers as a fixed sequence of Fibonacci-coded integers on a BitBuffer,
 * and holds helpers for an adaptive arithmetic coder, integer powers, medians, tile counts and
 * tree cleanup. LoadHeader and WriteHeader walk the same fields in the same order. Which fields
 * appear depends on nLevel, nColorFormat, nImageFormat, nSeparationFilter and nSeparationMode, so
 * any change to one method must be mirrored in the other. The coder helpers share an acState:
 * start_encoding or start_decoding resets it, encoding steps that use update_model's cumulative
 * table run in between, and finish_encode flushes the 30-bit low register.
 */
using System;
using System.Drawing.Imaging;
using System.IO;

internal unsafe partial class Module1
{

    /// <summary>
    /// Returns the middle value of three by nested comparisons, with no sorting or allocation.
    /// Example: (5, 2, 3) takes v1 &gt; v2, fails 2 &gt; 3 and fails 3 &gt; 5, so it returns 3.
    /// Equal inputs return one of the tied values.
    /// </summary>
    internal static double dmedian(double v1, double v2, double v3)
    {
        double med;
        if (v1 > v2)
        {
            if (v2 > v3)
            {
                med = v2;
            }
            else
            {
                if (v3 > v1)
                {
                    med = v1;

                }
                else
                {
                    med = v3;
                }
            }
        }
        else
            if (v1 > v3)
            {
                med = v1;
            }

            else
            {
                if (v3 > v2)
                {
                    med = v2;
                }
                else
                {
                    med = v3;
                }
            }
        return (med);
    }

    /// <summary>
    /// Allocates a header with CreateHeader and fills it from the stream in the order WriteHeader
    /// emits. The caller owns the returned pointer and releases it with DeleteHeader. On a bad
    /// level count the header is freed before the exception, so nothing leaks.
    /// </summary>
    internal static PicHeader* LoadHeader(BitBuffer* bitbuf)
    {
        PicHeader* ph = null;
        uint i;

        ph = CreateHeader();
        ph->nLevel = (int)GetFiboFromStream(bitbuf);
        // The uint cast rejects every value above 4, including stream values that became negative
        // in the int cast. A level count of 0 is accepted.
        if ((uint)ph->nLevel > 4)
        {
            DeleteHeader(ph);
            throw new InvalidDataException("Picture header contains an invalid number of levels.");
        }
        ph->nPicInfo = (int)GetFiboFromStream(bitbuf);
        ph->nDistortionMetric = (int)GetFiboFromStream(bitbuf);
        ph->nScaleExtend = (int)GetFiboFromStream(bitbuf);
        if (ph->nScaleExtend == 3)
        {
            ph->nForceScaleMode = (int)GetFiboFromStream(bitbuf);
        }

        ph->nBlockSizeX = (int)GetFiboFromStream(bitbuf);
        ph->nBlockSizeY = (int)GetFiboFromStream(bitbuf);
        // Level 0 uses nBlockSizeX/Y; only levels 1 to nLevel-1 carry their own sizes in the
        // stream. Index 0 of these arrays is not written here, so its value is whatever
        // CreateHeader left.
        for (i = 1; i < ph->nLevel; i++)
        {

            ph->nBlockSizeXx[i] = (int)GetFiboFromStream(bitbuf);
            ph->nBlockSizeYy[i] = (int)GetFiboFromStream(bitbuf);
        }
        // Clears slots of unused levels and their partners four places higher, so these arrays
        // need at least 8 entries.
        for (i = (uint)ph->nLevel; i < 4; i++)
        {
            ph->nBlockSizeXx[i] = 0;
            ph->nBlockSizeXx[i + 4] = 0;
            ph->nBlockSizeYy[i] = 0;
            ph->nBlockSizeYy[i + 4] = 0;
        }

        ph->nColorAlgorithm = (int)GetFiboFromStream(bitbuf);
        ph->nColorFormat = (int)GetFiboFromStream(bitbuf);
        ph->nImageFormat = (int)GetFiboFromStream(bitbuf);
        // These fields are not in the stream. They get defaults here so every color-format branch
        // leaves them set; predictMode is then derived from the image format alone.
        ph->predictMode = 0;
        ph->bReservedPic1 = 0;
        ph->bReservedPic2 = 0;
        ph->nSeparationMode = 0;
        if ((ph->nImageFormat == (int)ImageFormat.F_PGF422) || (ph->nImageFormat == (int)ImageFormat.F_Y))
        {
            ph->predictMode = 0;
        }
        else
            if ((ph->nImageFormat == (int)ImageFormat.F_PGF422AT16) || (ph->nImageFormat == (int)ImageFormat.F_YAT16))
        {
            ph->predictMode = 1;
        }

        if (ph->nColorFormat == (int)ColorFormat.C_PTOCTF)
        {
            // The reserved pair is present only for these four image formats; WriteHeader tests
            // the same condition.
            if ((ph->nImageFormat == (int)ImageFormat.F_PGF422AT16) || (ph->nImageFormat == (int)ImageFormat.F_YAT16) || (ph->nImageFormat == (int)ImageFormat.F_PGF422) || (ph->nImageFormat == (int)ImageFormat.F_Y))
            {
                ph->bReservedPic1 = (int)GetFiboFromStream(bitbuf);
                ph->bReservedPic2 = (int)GetFiboFromStream(bitbuf);
            }

            ph->nSeparationMode = (int)GetFiboFromStream(bitbuf);
            ph->nSeparationFilter = (int)GetFiboFromStream(bitbuf);
            // A filter other than 2 carries a low-pass kernel, plus its order only when the filter
            // is 1. Filter 2 instead carries the KernelPLU groups below.
            if (ph->nSeparationFilter != 2)
            {
                ph->nKernelLoPass = (int)GetFiboFromStream(bitbuf);
                if (ph->nSeparationFilter == 1)
                {
                    ph->nOrderKernelLoPass = (int)GetFiboFromStream(bitbuf);
                }
                else
                {
                    ph->nOrderKernelLoPass = 0;
                }

            }
            else
            {
                ph->nKernelLoPass = 0;
                ph->nOrderKernelLoPass = 0;
                // Each KernelPLU group stores its first entry as a full value and each later entry
                // as a step from the previous one. A code of 33 means the next code is the full
                // value. Example: codes 10, 5, 33, 7 give entries 10, 15, 7.
                ph->KernelPLU[0] = (int)GetFiboFromStream(bitbuf);
                for (i = 1; i < 4; i++)
                {
                    uint fibo = GetFiboFromStream(bitbuf);
                    if (fibo == 33)
                    {
                        ph->KernelPLU[i] = (int)GetFiboFromStream(bitbuf);
                    }
                    else
                    {
                        ph->KernelPLU[i] = ph->KernelPLU[i - 1] + (int)fibo;

                    }
                }

                // Groups start at indices 10, 20 and 30 and are present only when nLevel exceeds
                // the group number, matching the writer.
                if (ph->nLevel > 1)
                {
                    ph->KernelPLU[10] = (int)GetFiboFromStream(bitbuf);
                    for (i = 11; i < 14; i++)
                    {
                        uint fibo = GetFiboFromStream(bitbuf);
                        if (fibo == 33)
                        {
                            ph->KernelPLU[i] = (int)GetFiboFromStream(bitbuf);
                        }
                        else
                        {
                            ph->KernelPLU[i] = ph->KernelPLU[i - 1] + (int)fibo;

                        }
                    }
                }

                if (ph->nLevel > 2)
                {
                    ph->KernelPLU[20 + 0] = (int)GetFiboFromStream(bitbuf);
                    for (i = 20 + 1; i < 20 + 4; i++)
                    {
                        uint fibo = GetFiboFromStream(bitbuf);
                        if (fibo == 33)
                        {
                            ph->KernelPLU[i] = (int)GetFiboFromStream(bitbuf);
                        }
                        else
                        {
                            ph->KernelPLU[i] = ph->KernelPLU[i - 1] + (int)fibo;

                        }
                    }
                }

                if (ph->nLevel == 4)
                {
                    ph->KernelPLU[30 + 0] = (int)GetFiboFromStream(bitbuf);
                    for (i = 30 + 1; i < 30 + 4; i++)
                    {
                        uint fibo = GetFiboFromStream(bitbuf);
                        if (fibo == 33)
                        {
                            ph->KernelPLU[i] = (int)GetFiboFromStream(bitbuf);
                        }
                        else
                        {
                            ph->KernelPLU[i] = ph->KernelPLU[i - 1] + (int)fibo;

                        }
                    }
                }


                // Present only on the KernelPLU path, after all groups.
                ph->nFilterPLU = (int)GetFiboFromStream(bitbuf);
            }

            // Read for every C_PTOCTF header, whichever filter path was taken.
            ph->nRUAdapt = (int)GetFiboFromStream(bitbuf);
            ph->nRUGr0 = (int)GetFiboFromStream(bitbuf);
            ph->nRUGr1 = (int)GetFiboFromStream(bitbuf);
            ph->nRUBr0 = (int)GetFiboFromStream(bitbuf);
            ph->nRUBr1 = (int)GetFiboFromStream(bitbuf);
            ph->nRUYr0 = (int)GetFiboFromStream(bitbuf);
            ph->nRUYr1 = (int)GetFiboFromStream(bitbuf);


        }
        else if (ph->nColorFormat == (int)ColorFormat.C_YUV422)
        {
            // nColorResidual is set on load but never written, so it is implied by this color
            // format.
            ph->nSeparationMode = (int)GetFiboFromStream(bitbuf);
            ph->nQuantorUV = (int)GetFiboFromStream(bitbuf);
            ph->nPredictMode = (int)GetFiboFromStream(bitbuf);
            ph->nNrCTX = (int)GetFiboFromStream(bitbuf);
            ph->nRemRUC = (int)GetFiboFromStream(bitbuf);
            ph->nColorResidual = 1;

        }
        else if (ph->nColorFormat == (int)ColorFormat.C_YUV420)
        {
            ph->nSeparationMode = (int)GetFiboFromStream(bitbuf);
            ph->nSubPUV = (int)GetFiboFromStream(bitbuf);
            ph->KernelPLU[0] = (int)GetFiboFromStream(bitbuf);
            // C_YUV420 groups hold six entries instead of four, with the same step and escape-33
            // scheme.
            for (i = 1; i < 6; i++)
            {
                uint fibo = GetFiboFromStream(bitbuf);
                if (fibo == 33)
                {
                    ph->KernelPLU[i] = (int)GetFiboFromStream(bitbuf);
                }
                else
                {
                    ph->KernelPLU[i] = ph->KernelPLU[i - 1] + (int)fibo;
                }
            }

            if (ph->nLevel > 1)
            {
                ph->KernelPLU[10] = (int)GetFiboFromStream(bitbuf);
                for (i = 11; i < 16; i++)
                {
                    uint fibo = GetFiboFromStream(bitbuf);
                    if (fibo == 33)
                    {
                        ph->KernelPLU[i] = (int)GetFiboFromStream(bitbuf);
                    }
                    else
                    {
                        ph->KernelPLU[i] = ph->KernelPLU[i - 1] + (int)fibo;
                    }
                }
            }

            if (ph->nLevel > 2)
            {
                ph->KernelPLU[20 + 0] = (int)GetFiboFromStream(bitbuf);
                for (i = 20 + 1; i < 20 + 6; i++)
                {
                    uint fibo = GetFiboFromStream(bitbuf);
                    if (fibo == 33)
                    {
                        ph->KernelPLU[i] = (int)GetFiboFromStream(bitbuf);
                    }
                    else
                    {
                        ph->KernelPLU[i] = ph->KernelPLU[i - 1] + (int)fibo;
                    }
                }
            }

            if (ph->nLevel == 4)
            {
                ph->KernelPLU[30 + 0] = (int)GetFiboFromStream(bitbuf);
                for (i = 30 + 1; i < 30 + 6; i++)
                {
                    uint fibo = GetFiboFromStream(bitbuf);
                    if (fibo == 33)
                    {
                        ph->KernelPLU[i] = (int)GetFiboFromStream(bitbuf);
                    }
                    else
                    {
                        ph->KernelPLU[i] = ph->KernelPLU[i - 1] + (int)fibo;
                    }
                }
            }

            ph->nFilterPLU = (int)GetFiboFromStream(bitbuf);
        }

        else if (ph->nColorFormat == (int)ColorFormat.C_YUV411)
        { // 5
            // The sbyte casts keep the low 8 bits. The writer casts to byte, so values from -128
            // to 127 round-trip; for example, -1 is written as 255 and read back as -1.
            ph->nColorQuant = (sbyte)GetFiboFromStream(bitbuf);
            ph->nColorPred = (sbyte)GetFiboFromStream(bitbuf);
            ph->nNormQuant = (sbyte)GetFiboFromStream(bitbuf);
            ph->nSeparationMode = (int)GetFiboFromStream(bitbuf);
            // One relative quantizer per level, so nLevel must already have passed the check
            // above.
            for (i = 0; i < ph->nLevel; i++)
            {
                ph->nRelColorQuant[i] = (int)GetFiboFromStream(bitbuf);
            }
            ph->nColorResidual = 1;
        }
        else if (ph->nColorFormat == (int)ColorFormat.C_YUV)
        { // 6
            ph->nQuantUV = (sbyte)GetFiboFromStream(bitbuf);
            ph->nPredictMode = (sbyte)GetFiboFromStream(bitbuf);
        }

        // nSeparationMode stays 0 for C_YUV and for unrecognised formats, so those take the copy
        // branch.
        if (ph->nSeparationMode != 0)
        {
            for (i = 0; i < ph->nLevel; i++)
            {
                ph->Qss[i] = (int)GetFiboFromStream(bitbuf);
            }
        }
        else
        {
            for (i = 0; i < ph->nLevel; i++)
            {
                // Without a separation mode, Qss is copied from the per-level block heights
                // instead of being read.
                ph->Qss[i] = ph->nBlockSizeYy[i];
            }
        }


        return ph;
    }

    /// <summary>
    /// Reads the global header. Only bPostNum is always present; every other field is read only
    /// when bPostNum exceeds 1, and otherwise keeps CreateGlobalHeader's values. The caller frees
    /// the result with DeleteGlobalHeader.
    /// </summary>
    internal static GlobalPicHeader* LoadGlobalHeader(BitBuffer* bitbuf)
    {
        GlobalPicHeader* ph = null;
        uint i;

        ph = CreateGlobalHeader();

        ph->bPostNum = (int)GetFiboFromStream(bitbuf);

        if (ph->bPostNum > 1)
        {

            ph->nImageFormat = (int)GetFiboFromStream(bitbuf);
            // Here nImageFormat is used as the count of bPostDataLength entries, limited to 4 by
            // the unsigned check.
            if ((uint)ph->nImageFormat > 4)
            {
                DeleteGlobalHeader(ph);
                throw new InvalidDataException("Global picture header contains an invalid number of data lengths.");
            }
            ph->nPixel = (int)GetFiboFromStream(bitbuf);
            ph->nLine = (int)GetFiboFromStream(bitbuf);
            ph->bPostDataLen = (int)GetFiboFromStream(bitbuf);
            // The first length is read even when the count is 0; in that case the loop below then
            // zeroes it, but its code has still been consumed from the stream.
            ph->bPostDataLength[0] = (int)GetFiboFromStream(bitbuf);
            for (i = 1; i < ph->nImageFormat; i++)
            {
                ph->bPostDataLength[i] = (int)GetFiboFromStream(bitbuf);
            }

            for (i = (uint)(ph->nImageFormat); i < 4; i++)
            {
                ph->bPostDataLength[i] = 0;
            }

        }
        return (ph);
    }

    /// <summary>
    /// Rounds each axis up to whole tiles and multiplies. Example: a 250x100 picture with 64-pixel
    /// tiles gives 4 columns and 2 rows, so 8 tiles. A tileSize of 0 throws DivideByZeroException.
    /// </summary>
    internal static uint getNumberOfTiles(PicData* pD, uint tileSize)
    {
        uint tilesY;
        uint tilesX;

        tilesY = pD->height / tileSize;

        // rest
        if (pD->height % tileSize != 0)
            tilesY++;

        tilesX = pD->width / tileSize;

        // rest
        if (pD->width % tileSize != 0)
            tilesX++;

        return tilesY * tilesX;
    }

    /// <summary>
    /// Emits the header in exactly the order LoadHeader consumes it. predictMode and nColorResidual
    /// are not written because the reader derives them.
    /// </summary>
    internal static void WriteHeader(PicHeader* ph, BitBuffer* bitbuf)
    {
        uint i;

        WriteFiboToStream(bitbuf, (uint)ph->nLevel);
        WriteFiboToStream(bitbuf, (uint)ph->nPicInfo);
        WriteFiboToStream(bitbuf, (uint)ph->nDistortionMetric);
        WriteFiboToStream(bitbuf, (uint)ph->nScaleExtend);
        if (ph->nScaleExtend == 3)
        {
            WriteFiboToStream(bitbuf, (uint)ph->nForceScaleMode);
        }
        WriteFiboToStream(bitbuf, (uint)ph->nBlockSizeX);
        WriteFiboToStream(bitbuf, (uint)ph->nBlockSizeY);
        // Writes sizes for levels 1 to nLevel-1 only; level 0 went out as nBlockSizeX/Y just
        // above.
        for (i = 1; i < ph->nLevel; i++)
        {
            WriteFiboToStream(bitbuf, (uint)ph->nBlockSizeXx[i]);
            WriteFiboToStream(bitbuf, (uint)ph->nBlockSizeYy[i]);
        }
        WriteFiboToStream(bitbuf, (uint)ph->nColorAlgorithm);
        WriteFiboToStream(bitbuf, (uint)ph->nColorFormat);
        WriteFiboToStream(bitbuf, (uint)ph->nImageFormat);
        if (ph->nColorFormat == (int)ColorFormat.C_PTOCTF)
        {
            if ((ph->nImageFormat == (int)ImageFormat.F_PGF422AT16) || (ph->nImageFormat == (int)ImageFormat.F_YAT16) || (ph->nImageFormat == (int)ImageFormat.F_PGF422) || (ph->nImageFormat == (int)ImageFormat.F_Y))
            {
                WriteFiboToStream(bitbuf, (uint)ph->bReservedPic1);
                WriteFiboToStream(bitbuf, (uint)ph->bReservedPic2);
            }
            WriteFiboToStream(bitbuf, (uint)ph->nSeparationMode);
            WriteFiboToStream(bitbuf, (uint)ph->nSeparationFilter);
            if (ph->nSeparationFilter != 2)
            {
                WriteFiboToStream(bitbuf, (uint)ph->nKernelLoPass);
                if (ph->nSeparationFilter == 1)
                {
                    WriteFiboToStream(bitbuf, (uint)ph->nOrderKernelLoPass);
                }
            }
            else
            {
                // The first entry of each group goes out as a full value; later entries go out as
                // steps. Example: entries 10, 43, 40 are written as 10, then 33 and 43 (step of
                // exactly 33), then 33 and 40 (a drop).
                WriteFiboToStream(bitbuf, (uint)ph->KernelPLU[0]);
                for (i = 1; i < 4; i++)
                {
                    // The comparison is unsigned. When a value is lower than the one before it,
                    // the escape code 33 is written with the full value, since a negative step
                    // cannot be Fibonacci coded. A step of exactly 33 is escaped too, because the
                    // reader takes 33 as "full value follows".
                    if ((uint)ph->KernelPLU[i] < (uint)ph->KernelPLU[i - 1] || (uint)(ph->KernelPLU[i] - ph->KernelPLU[i - 1]) == 33)
                    {
                        WriteFiboToStream(bitbuf, (uint)33);
                        WriteFiboToStream(bitbuf, (uint)ph->KernelPLU[i]);
                    }
                    else
                    {
                        WriteFiboToStream(bitbuf, (uint)(ph->KernelPLU[i] - ph->KernelPLU[i - 1]));
                    }
                }

                if (ph->nLevel > 1)
                {
                    // The same step coding applies to the groups at 10, 20 and 30, each written
                    // only when nLevel exceeds its group number, as LoadHeader expects.
                    WriteFiboToStream(bitbuf, (uint)ph->KernelPLU[10]);
                    for (i = 11; i < 14; i++)
                    {
                        if ((uint)ph->KernelPLU[i] < (uint)ph->KernelPLU[i - 1] || (uint)(ph->KernelPLU[i] - ph->KernelPLU[i - 1]) == 33)
                        {
                            WriteFiboToStream(bitbuf, (uint)33);
                            WriteFiboToStream(bitbuf, (uint)ph->KernelPLU[i]);
                        }
                        else
                        {
                            WriteFiboToStream(bitbuf, (uint)(ph->KernelPLU[i] - ph->KernelPLU[i - 1]));
                        }
                    }

                }

                if (ph->nLevel > 2)
                {

                    WriteFiboToStream(bitbuf, (uint)ph->KernelPLU[20]);
                    for (i = 20 + 1; i < 20 + 4; i++)
                    {
                        if ((uint)ph->KernelPLU[i] < (uint)ph->KernelPLU[i - 1] || (uint)(ph->KernelPLU[i] - ph->KernelPLU[i - 1]) == 33)
                        {
                            WriteFiboToStream(bitbuf, (uint)33);
                            WriteFiboToStream(bitbuf, (uint)ph->KernelPLU[i]);
                        }
                        else
                        {
                            WriteFiboToStream(bitbuf, (uint)(ph->KernelPLU[i] - ph->KernelPLU[i - 1]));
                        }
                    }
                }

                if (ph->nLevel == 4)
                {
                    WriteFiboToStream(bitbuf, (uint)ph->KernelPLU[30]);
                    for (i = 30 + 1; i < 30 + 4; i++)
                    {
                        if ((uint)ph->KernelPLU[i] < (uint)ph->KernelPLU[i - 1] || (uint)(ph->KernelPLU[i] - ph->KernelPLU[i - 1]) == 33)
                        {
                            WriteFiboToStream(bitbuf, (uint)33);
                            WriteFiboToStream(bitbuf, (uint)ph->KernelPLU[i]);
                        }
                        else
                        {
                            WriteFiboToStream(bitbuf, (uint)(ph->KernelPLU[i] - ph->KernelPLU[i - 1]));
                        }
                    }
                }
                // The filter value follows the last group, matching the read order.
                WriteFiboToStream(bitbuf, (uint)ph->nFilterPLU);
            }

            WriteFiboToStream(bitbuf, (uint)ph->nRUAdapt);
            WriteFiboToStream(bitbuf, (uint)ph->nRUGr0);
            WriteFiboToStream(bitbuf, (uint)ph->nRUGr1);
            WriteFiboToStream(bitbuf, (uint)ph->nRUBr0);
            WriteFiboToStream(bitbuf, (uint)ph->nRUBr1);
            WriteFiboToStream(bitbuf, (uint)ph->nRUYr0);
            WriteFiboToStream(bitbuf, (uint)ph->nRUYr1);
        }
        else if (ph->nColorFormat == (int)ColorFormat.C_YUV422)
        {
            WriteFiboToStream(bitbuf, (uint)ph->nSeparationMode);
            WriteFiboToStream(bitbuf, (uint)ph->nQuantorUV);

            WriteFiboToStream(bitbuf, (uint)ph->nPredictMode);
            WriteFiboToStream(bitbuf, (uint)ph->nNrCTX);
            WriteFiboToStream(bitbuf, (uint)ph->nRemRUC);
        }
        else if (ph->nColorFormat == (int)ColorFormat.C_YUV420)
        {
            WriteFiboToStream(bitbuf, (uint)ph->nSeparationMode);
            WriteFiboToStream(bitbuf, (uint)ph->nSubPUV);
            WriteFiboToStream(bitbuf, (uint)ph->KernelPLU[0]);
            for (i = 1; i < 6; i++)
            {
                // The C_YUV420 groups use six entries each, with the same escape rule as the
                // C_PTOCTF groups.
                if ((uint)ph->KernelPLU[i] < (uint)ph->KernelPLU[i - 1] || (uint)(ph->KernelPLU[i] - ph->KernelPLU[i - 1]) == 33)
                {
                    WriteFiboToStream(bitbuf, (uint)33);
                    WriteFiboToStream(bitbuf, (uint)ph->KernelPLU[i]);
                }
                else
                {
                    WriteFiboToStream(bitbuf, (uint)(ph->KernelPLU[i] - ph->KernelPLU[i - 1]));
                }
            }

            if (ph->nLevel > 1)
            {
                WriteFiboToStream(bitbuf, (uint)ph->KernelPLU[10]);
                for (i = 11; i < 16; i++)
                {
                    if ((uint)ph->KernelPLU[i] < (uint)ph->KernelPLU[i - 1] || (uint)(ph->KernelPLU[i] - ph->KernelPLU[i - 1]) == 33)
                    {
                        WriteFiboToStream(bitbuf, (uint)33);
                        WriteFiboToStream(bitbuf, (uint)ph->KernelPLU[i]);
                    }
                    else
                    {
                        WriteFiboToStream(bitbuf, (uint)(ph->KernelPLU[i] - ph->KernelPLU[i - 1]));
                    }
                }
            }

            if (ph->nLevel > 2)
            {
                WriteFiboToStream(bitbuf, (uint)ph->KernelPLU[20]);
                for (i = 20 + 1; i < 20 + 6; i++)
                {
                    if ((uint)ph->KernelPLU[i] < (uint)ph->KernelPLU[i - 1] || (uint)(ph->KernelPLU[i] - ph->KernelPLU[i - 1]) == 33)
                    {
                        WriteFiboToStream(bitbuf, (uint)33);
                        WriteFiboToStream(bitbuf, (uint)ph->KernelPLU[i]);
                    }
                    else
                    {
                        WriteFiboToStream(bitbuf, (uint)(ph->KernelPLU[i] - ph->KernelPLU[i - 1]));
                    }
                }
            }

            if (ph->nLevel == 4)
            {
                WriteFiboToStream(bitbuf, (uint)ph->KernelPLU[30]);
                for (i = 30 + 1; i < 30 + 6; i++)
                {
                    if ((uint)ph->KernelPLU[i] < (uint)ph->KernelPLU[i - 1] || (uint)(ph->KernelPLU[i] - ph->KernelPLU[i - 1]) == 33)
                    {
                        WriteFiboToStream(bitbuf, (uint)33);
                        WriteFiboToStream(bitbuf, (uint)ph->KernelPLU[i]);
                    }
                    else
                    {
                        WriteFiboToStream(bitbuf, (uint)(ph->KernelPLU[i] - ph->KernelPLU[i - 1]));
                    }
                }
            }
            WriteFiboToStream(bitbuf, (uint)ph->nFilterPLU);
        }
        else if (ph->nColorFormat == (int)ColorFormat.C_YUV411)
        {
            // Writing the byte of each sbyte lets negative values survive; LoadHeader casts them
            // back to sbyte.
            WriteFiboToStream(bitbuf, (byte)ph->nColorQuant);
            WriteFiboToStream(bitbuf, (byte)ph->nColorPred);
            WriteFiboToStream(bitbuf, (byte)ph->nNormQuant);

            WriteFiboToStream(bitbuf, (uint)ph->nSeparationMode);
            for (i = 0; i < ph->nLevel; i++)
            {
                WriteFiboToStream(bitbuf, (uint)ph->nRelColorQuant[i]);
            }
        }
        else if (ph->nColorFormat == (int)ColorFormat.C_YUV)
        {
            WriteFiboToStream(bitbuf, (byte)ph->nQuantUV);
            WriteFiboToStream(bitbuf, (byte)ph->nPredictMode);
        }
        // Qss goes out only with a nonzero separation mode; otherwise the reader rebuilds it from
        // nBlockSizeYy.
        if (ph->nSeparationMode != 0)
        {
            for (i = 0; i < ph->nLevel; i++)
            {
                WriteFiboToStream(bitbuf, (uint)ph->Qss[i]);
            }
        }
    }
    /// <summary>
    /// Frees the header. Assigning null clears only this parameter, so the caller must drop its own
    /// pointer afterwards.
    /// </summary>
    internal static void DeleteHeader(PicHeader* ph)
    {
        if (ph != null)
            free(ph);
        ph = null;
    }

    /// <summary>
    /// Like DeleteHeader, the null assignment affects only the local parameter.
    /// </summary>
    internal static void DeleteGlobalHeader(GlobalPicHeader* gph)
    {
        if (gph != null)
            free((void*)gph);
        gph = null;
    }

    /// <summary>
    /// Frees only the model's frequency table, not the model. Clearing H afterwards makes a second
    /// call skip the free.
    /// </summary>
    internal static void free_model(acModell* M)
    {
        if (M->H != null)
            free(M->H);
        M->H = null;

    }
    /// <summary>
    /// H is a cumulative table of K+1 entries: symbol s has frequency H[s+1]-H[s] and H[K] is the
    /// total. The loop at the end adds one to the frequency of symbol by raising every entry above
    /// it. H[0] is never changed.
    /// </summary>
    internal static void update_model(uint* H, uint K, uint symbol)
    {
        // Each call with symbol < K raises the total by one, so it reaches 1<<28 exactly before it
        // could pass it. The table is then rescaled before the increment.
        if (H[K] == (1 << 28))
        {
            uint l_West;
            uint l_Ost;
            uint i;
            // Halves each frequency, rounding up. l_West holds the old frequency of the current
            // symbol, read before its upper bound is rewritten. Example: H = {0,3,4,10} gives
            // {0,2,3,6}. A frequency of 1 stays 1, and a frequency of 0 stays 0.
            l_West = H[1] - H[0];
            for (i = 1; i < K; i++)
            {
                uint alt_West = l_West;
                l_West = H[(i + 1)] - H[i];
                H[i] = H[i - 1] + ((alt_West + 1) >> 1);
            }
            H[K] = H[K - 1] + ((l_West + 1) >> 1);

        }


        for (uint i = symbol + 1; i <= K; i++)
        {
            H[(int)i] = H[(int)i] + 1;
        }
    }
    /// <summary>
    /// Starts an encode: low is cleared, scale begins at 1&lt;&lt;29, and no pending bits are held.
    /// </summary>
    internal static void start_encoding(acState* acSt)
    {
        acSt->low = 0;
        acSt->scale = 1 << 29;
        acSt->buffer_bits = 0;

    }

    /// <summary>
    /// Writes the 30 bits of low, most significant first. Pending bits go out as the inverse of the
    /// first bit written; buffer_bits is then 0, so the inner loop runs only once. Example: top bit
    /// 1 with two pending bits gives 1, 0, 0 and then the remaining 29 bits.
    /// </summary>
    internal static void finish_encode(acState* acSt, BitBuffer* bitbuf)
    {
        int i;
        int bit;
        byte b;
        uint lowval = 0;
        int bits = 30;


        lowval = acSt->low;


        for (i = 1; i <= bits; i++)
        {
            bit = (int)((lowval >> (bits - i)) & 1);
            BufferPutBit(bitbuf, (byte)(bit & 1));

            while (acSt->buffer_bits != 0)
            {
                if (bit == 0)
                    b = 1;
                else
                    b = 0;

                BufferPutBit(bitbuf, b);

                acSt->buffer_bits--;

            }

        }
    }


    /// <summary>
    /// Resets the state as start_encoding does, then preloads v with the first 30 stream bits,
    /// matching the 30-bit width that finish_encode writes.
    /// </summary>
    internal static void start_decoding(acState* acSt, BitBuffer* bitbuf)
    {
        /* init of the decoder */
        acSt->low = 0;
        acSt->scale = 1 << 29;
        acSt->buffer_bits = 0;
        acSt->v = 0;

        int bits = 30;

        for (bits = 30; bits > 0; bits--)
        {
            {
                // Shifts in one bit per step, most significant first. A stream starting with 1 and
                // then 29 zeros leaves v at 1<<29.
                acSt->v = (acSt->v << 1) + BufferGetBit(bitbuf);

            }
        }





    }


    internal static double pow(double _X, Int32 _Y)
    {


        return _Pow_int(_X, _Y);

    }

    /// <summary>
    /// Square-and-multiply over the bits of |_Y|, taking the reciprocal at the end for negative
    /// exponents. Example: 3^5 (binary 101) multiplies in 3 and 81, giving 243. An exponent of 0
    /// returns 1.
    /// </summary>
    internal static double _Pow_int(double _X, Int32 _Y)
    {

        uint l_Mask;
        double l_Retval;

        if (_Y >= 0)
        {
            l_Mask = (uint)(_Y);
        }
        else
        {
            // In an unchecked context, negating int.MinValue wraps back to int.MinValue, and the
            // uint cast then gives 2^31, which is the correct magnitude.
            l_Mask = (uint)(-_Y);
        }
        l_Retval = 1;


        while (true)
        {
            if ((l_Mask & 1) != 0)
            {
                l_Retval = l_Retval * _X;
            }
            l_Mask = l_Mask >> 1;
            if (l_Mask == 0)
            {
                return _Y < 0 ? 1 / l_Retval : l_Retval;
            }
            _X *= _X;

        }
    }




    internal static void reset_distribution(uint* H, uint K)
    {
        // Zeroes K+1 four-byte entries, covering the whole cumulative table including the total
        // slot. Example: K = 255 clears 1024 bytes.
        memset(H, 0, (K + 1) * 4);
    }


    internal static void reset_distribution_Idx(uint* H, uint K)
    {
        memset(H, 0, (K + 1) * 4);
    }

    /// <summary>
    /// Frees the subtree in post-order, so child pointers are read while the node is still
    /// allocated. The shared counter lfdNr drops by one for each freed node. Recursion depth equals
    /// the depth of the tree.
    /// </summary>
    internal static void free_items(C_TREE_NODE* t_node)
    {
        if (t_node->left != null)
            free_items(t_node->left);
        if (t_node->right != null)
            free_items(t_node->right);
        if (t_node != null)
            free(t_node);
        t_node = null;
        lfdNr--;

    }


    /// <summary>
    /// Counts nodes per level into count_nodes, which the caller must size for the deepest level
    /// and zero beforehand, since this only increments. Left links go one level deeper and right
    /// links stay on the same level. Example: a root whose left child has a right child gives
    /// counts 1 and 2.
    /// </summary>
    internal static void scan_tree(C_TREE_NODE* t_node, int level, uint* count_nodes)
    {
        count_nodes[level]++;
        if (t_node->left != null)
            scan_tree(t_node->left, level + 1, count_nodes);
        if (t_node->right != null)
            scan_tree(t_node->right, level, count_nodes);

    }

}
