using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;

partial class Module1
{
    /* H26x Function */
    /**
     * Return the block size corresponding to the provided index
     *
     * \param   Idx     The index of the provided block size
     *
     * \return  The block size corresponding to the provided index
     */
    internal static int getBlockSizeForIdx(int Idx)
    {
        // Index 0, 1 and 2 map to 4, 8 and 16, so each step doubles the size. Any other index,
        // including a negative one, gives 0, which callers take as "no block size".
        switch (Idx)
        {
            case 0:
                return 4;
            case 1:
                return 8;
            case 2:
                return 16;
            default:
                return 0;
        }
    }

    /**
     * Return the index corresponding to the provided block size
     *
     * \param   bSize   The provided block size
     *
     * \return  The index corresponding to the provided block size
     */
    internal static int getIdxForBlockSize(int bSize)
    {
        // This is the inverse of getBlockSizeForIdx for 4, 8 and 16. Any other size also maps to
        // index 0, so an unknown size cannot be told apart from 4.
        switch (bSize)
        {
            case 4:
                return 0;
            case 8:
                return 1;
            case 16:
                return 2;
            default:
                return 0;
        }
    }

    /**
     * Return the block size of the largest allowable block size
     *
     * \param   *config     H.26x Configuration settings
     *
     * \return  The block size of the largest allowable block size
     */
    internal unsafe static int getLargestBlockSize(H26xConfiguration* config)
    {
        // The scan runs from the largest index down, so the first allowed entry is the largest
        // size. If no entry is 1, the result is 0.
        for (int nIdx = NUM_BLOCK_SIZES - 1; nIdx >= 0; --nIdx)
            if (config->allowedBlkSizes[nIdx] == 1)
                return getBlockSizeForIdx(nIdx);
        return 0;
    }

    /**
     * Return the block size of the next smaller allowable block size
     *
     * \param   *config     H.26x Configuration settings
     * \param   bSize       The block size of the provided block
     *
     * \return  The block size of the next smaller allowable block size
     */
    internal unsafe static int getNextSmallerBlockSize(H26xConfiguration* config, int bSize)
    {
        // The scan starts one index below the given size. For size 4, or any size that maps to
        // index 0, it starts at -1, the loop never runs, and the result is 0.
        for (int nIdx = getIdxForBlockSize(bSize) - 1; nIdx >= 0; --nIdx)
            if (config->allowedBlkSizes[nIdx] == 1)
                return getBlockSizeForIdx(nIdx);
        return 0;
    }

    /**
     * Store H.26x Configuration settings to output bitstream
     *
     * \param  *config   Encoder configuration settings
     * \param   bitbuf   Pointer to output bitstream
     *
     * \return  Void
     */
    internal unsafe static void writeH26xSettings(H26xConfiguration* config, BitBuffer* bitbuf)
    {
        // Each list is preceded by its length. This lets readH26xSettings skip entries beyond its
        // own array size. The field order here must match the read order exactly.
        WriteFiboToStream(bitbuf, NUM_BLOCK_SIZES);
        for (int i = 0; i < NUM_BLOCK_SIZES; ++i)
        {
            WriteFiboToStream(bitbuf, (uint)config->allowedBlkSizes[i]);
        }
        WriteFiboToStream(bitbuf, MAX_NUM_INTRA_MODES);
        for (int k = 0; k < MAX_NUM_INTRA_MODES; ++k)
        {

            WriteFiboToStream(bitbuf, (uint)config->availableIntraModes[k]);
        }

        WriteFiboToStream(bitbuf, (uint)config->D2areCoded);
        WriteFiboToStream(bitbuf, (uint)config->D3areCoded);
    }

    /**
     * Retrieve H.26x Configuration settings from input bitstream
     *
     * \param  *config   Decoder configuration settings
     * \param   bitbuf   Pointer to input bitstream
     *
     * \return  Void
     */
    internal unsafe static void readH26xSettings(H26xConfiguration* config, BitBuffer* bitbuf)
    {
        uint i;
        // The count comes from the stream, not from NUM_BLOCK_SIZES. Every value is read so the
        // stream stays aligned, but only the first NUM_BLOCK_SIZES are stored. If the count is
        // smaller, the remaining entries keep their previous values.
        uint numBlkSizes = GetFiboFromStream(bitbuf);
        for (i = 0; i < numBlkSizes; i++)
        {
            // The value is truncated to a byte before it is stored.
            byte allowed = (byte)GetFiboFromStream(bitbuf);
            if (i < NUM_BLOCK_SIZES)
                config->allowedBlkSizes[i] = allowed;
        }

        // The same rule applies here. Extra intra-mode flags are consumed and dropped, and missing
        // ones leave the existing entries unchanged.
        uint numIntraModes = GetFiboFromStream(bitbuf);
        for (i = 0; i < numIntraModes; i++)
        {
            byte available = (byte)GetFiboFromStream(bitbuf);
            if (i < MAX_NUM_INTRA_MODES)
                config->availableIntraModes[i] = available;
        }

        // These two values are read after both lists, in the same order writeH26xSettings writes
        // them.
        config->D2areCoded = (int)GetFiboFromStream(bitbuf);
        config->D3areCoded = (int)GetFiboFromStream(bitbuf);
    }
    /**
     * Test if the 2 configurations match on all fronts
     *
     * \param  c1   The first H.26x configuration
     * \param  c2   The second H.26x configuration
     *
     * \return true if the 2 configurations match
     */
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool configurationsMatch(H26xConfiguration c1, H26xConfiguration c2)
    {
        for (int i = 0; i < NUM_BLOCK_SIZES; ++i)
            if (c1.allowedBlkSizes[i] != c2.allowedBlkSizes[i])
                return false;
        for (int k = 0; k < MAX_NUM_INTRA_MODES; ++k)
            if (c1.availableIntraModes[k] != c2.availableIntraModes[k])
                return false;
        return c1.angularEnabled == c2.angularEnabled && c1.dcEnabled == c2.dcEnabled
            && c1.planarEnabled == c2.planarEnabled && c1.enhancementLayer == c2.enhancementLayer
            && c1.D2areCoded == c2.D2areCoded && c1.D3areCoded == c2.D3areCoded
            && c1.skipQuantScalar == c2.skipQuantScalar;
    }

    /**
     * Test if the 2 configurations match on all fronts
     *
     * \param  c1   The first H.26x configuration
     * \param  c2   The second H.26x configuration
     *
     * \return false if the 2 configurations match
     */
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool configurationsDiffer(H26xConfiguration c1, H26xConfiguration c2)
    {
        // The result is always the negation of configurationsMatch on the same two configurations.
        return !configurationsMatch(c1, c2);
    }

    /**
     * Get the base-2 logarithm of an integer rounded down
     *
     * \param   x   The input value
     *
     * \return  the base-2 logarithm of an integer rounded down
     */
    internal static uint log2(uint x)
    {
        // The value is floor(log2(x)), for example 1 gives 0, 8 gives 3 and 9 gives 3. An input of
        // 0 also gives 0, so 0 and 1 cannot be told apart.
        uint r = 0;
        do
        {
            x >>= 1;
            if (x != 0) { r++; }
        } while (x != 0);
        return r;
    }

    /// <summary>
    /// The lower bound is tested first. If minVal is greater than maxVal, any a below minVal
    /// becomes minVal.
    /// </summary>
    internal static int Clip3(int minVal, int maxVal, int a)
    {
        if (a < minVal) { a = minVal; }
        else if (a > maxVal) { a = maxVal; }
        return (a);
    }

    internal unsafe static void getH26xDefaultConfig(H26xConfiguration* config)
    {
        // The default enables every block size and every intra mode. It also sets the skip
        // quantiser scalar to 0.5.
        for (int i = 0; i < NUM_BLOCK_SIZES; ++i)
            config->allowedBlkSizes[i] = 1;
        for (int nRow = 0; nRow < MAX_NUM_INTRA_MODES; ++nRow)
            config->availableIntraModes[nRow] = 1;
        config->angularEnabled = 1;
        config->dcEnabled = 1;
        config->planarEnabled = 1;
        config->enhancementLayer = 0;
        config->D2areCoded = 0;
        config->D3areCoded = 0;
        config->skipQuantScalar = 0.5;
    }

    /* Intra-Prediction Functions */
    /**
     * Predict the luma component according to the selected mode
     *
     * \param  *ref         Left reference sample arrays, and residual from upper reference sample array
     * \param  *errorBlock  Predicted luma block
     * \param  nMode        Prediction mode
     * \param  width        Stride of current frame
     * \param  bSize        Block size
     * \param  maxVal       Maximum luma sample value
     *
     * \return Void
     */
    internal unsafe static void predictLuma(ReferenceSamples* @ref, uint* errorBlock, uint nMode, uint width, uint bSize, uint maxVal)
    {
        /* Perform prediction according to the selected mode */
        if (nMode == PLANAR_IDX)
        {
            // Planar and DC are matched by index, and every other mode number goes to angular
            // prediction.
            predictPlanar(@ref, errorBlock, width, bSize);
        }
        else if (nMode == DC_IDX)
        {
            predictDC(@ref, errorBlock, width, bSize, 1);
        }
        else
        {
            predictAng(@ref, errorBlock, width, (int)bSize, nMode, maxVal, 1);
        }
    }

    /// <summary>
    /// This gives the sum over a width by height window, with rows stride apart, divided by the
    /// area. For example, errors 3 and -1 over a 2 by 1 window give 2.
    /// </summary>
    internal unsafe static double MAD(int* errors, int stride, int width, int height)
    {
        int w, h;

        // The running sum is an unsigned 32-bit value.
        uint sumAbs = 0;

        for (h = 0; h < height; ++h)
        {
            for (w = 0; w < width; ++w)
            {
                int v = errors[w + stride * h];
                sumAbs += (uint)abs(v);
            }
        }

        // The division is done in double. A zero width or height gives 0/0, which is NaN.
        return (double)(sumAbs) / (width * height);
    }

    /// <summary>
    /// This is the mean of the squared errors, with the same layout as MAD. For example, errors 3
    /// and -1 give (9 + 1) / 2 = 5.
    /// </summary>
    internal unsafe static double MSE(int* errors, int stride, int width, int height)
    {
        int w, h;

        uint sumSqrErr = 0;

        for (h = 0; h < height; ++h)
        {
            for (w = 0; w < width; ++w)
            {
                int v = errors[w + stride * h];
                // v * v is an int product, and it is then added into an unsigned 32-bit sum.
                sumSqrErr += (uint)(v * v);
            }
        }

        return (double)(sumSqrErr) / (width * height);
    }

    /* pyramid transform functions */

    /*******************************
      Perform symmetric extension of the borders: the top and bottom rows
      are mirrored from the second row inwards, and the left and right
      columns from the second column inwards.
      * input :
      *
      *  aptr : pointer to the array to be processed
      *  ll_awidth : width of the extended area
      *  ll_aheight : height of the extended area
      *  awidth : row stride of the working array
      ********************************/
    internal unsafe static void symmetric_ext_L(int* aptr, int ll_awidth, int ll_aheight, int awidth)
    {
        uint n, m;
        int i, j;
        // mm is two rows. Border row 0 copies row 2, so the mirror skips row 1 and does not repeat
        // the edge sample.
        int mm = awidth + awidth;

        /* top edge  */

        m = 0;
        // The top and bottom passes leave out the first and last columns. The later left and right
        // pass fills those corners from the already mirrored rows, so this order of passes must be
        // kept.
        for (i = 1; i < ll_awidth - 1; i++)
        {
            n = m + unchecked((uint)i);
            aptr[(int)n] = aptr[n + mm];
        }

        /* bottom edge  */
        m = unchecked((uint)(awidth * (ll_aheight - 1)));
        for (i = 1; i < ll_awidth - 1; i++)
        {
            n = m + unchecked((uint)i);
            aptr[(int)n] = aptr[n - mm];
        }

        /* left and right edges */
        m = 0;
        for (j = 0; j < ll_aheight; j++)
        {
            n = m;
            // Column 0 copies column 2, and the last column copies the one two places to its left.
            // This covers every row, corners included.
            aptr[(int)n] = aptr[(int)(n + 2)];
            n = m + unchecked((uint)ll_awidth) - 1;
            aptr[(int)n] = aptr[(int)(n - 2)];
            m = m + unchecked((uint)awidth);
        }
    }

    /********************************
    i_2D_53R_2d_L
    Inverse 2-dimensional 5/3 reversible lifting transform. The four subbands held in "lptr"
    are interleaved into the symmetrically extended working array "aptr", the lifting steps
    are undone, and the reconstructed image is copied back to "lptr". "im" holds the widths
    of the working image.
    **********************************/
    internal unsafe static void i_2D_53R_2d_L(int* lptr, int* aptr, IMAGEc* im, uint ll_width, uint ll_height)
    {
        uint n, m, p, q;
        int j, i;
        int ig = im->awidth;
        // The working array has one extra sample on each side, so the image origin is at
        // aptr[stride + 1]. k is two rows.
        int stride = im->awidth + 2;
        int k = stride + stride;
        // The extended size includes both border samples. For example, an 8 by 8 image gives a 10
        // by 10 area.
        int ll_widthi = (int)ll_width + 2;
        int ll_heighti = (int)ll_height + 2;

        /* neighbour offsets in the extended working array */
        int up = -stride;
        int down = stride;
        int left = -1;
        int right = 1;
        int upRight = 1 - stride;
        int downRight = stride + 1;
        int upLeft = -1 - stride;
        int downLeft = stride - 1;

        /* low-low subband to even rows, even columns */
        m = unchecked((uint)k);
        q = 0;
        // The low-low quadrant of lptr, ll_width/2 by ll_height/2 at the top left, goes to every
        // second sample starting at row 2, column 2 of aptr.
        for (j = 0; j < ll_height / 2; j++)
        {
            n = m + 2;
            p = q;
            for (i = 0; i < ll_width / 2; i++)
            {
                aptr[n] = lptr[p];
                n = n + 2;
                p++;
            }
            m = m + unchecked((uint)k);
            q = q + unchecked((uint)ig);
        }

        /* top right subband to even rows, odd columns */
        m = unchecked((uint)k);
        q = 0;
        for (j = 0; j < ll_height / 2; j++)
        {
            n = m + 1;
            // The top-right band starts at column ll_width/2 of lptr. It takes the (ll_width+1)/2
            // remaining columns, so for an odd width this band holds the extra column.
            p = q + ll_width / 2;
            for (i = 0; i < (ll_width + 1) / 2; i++)
            {
                aptr[n] = lptr[p];
                n = n + 2;
                p++;
            }
            m = m + unchecked((uint)k);
            q = q + unchecked((uint)ig);
        }

        /* bottom right subband to odd rows, odd columns */
        m = unchecked((uint)stride);
        // The bottom bands start at row ll_height/2 of lptr and take (ll_height+1)/2 rows.
        q = ll_height / 2 * unchecked((uint)ig);
        for (j = 0; j < (ll_height + 1) / 2; j++)
        {
            n = m + 1;
            p = q + ll_width / 2;
            for (i = 0; i < (ll_width + 1) / 2; i++)
            {
                aptr[n] = lptr[p];
                n = n + 2;
                p++;
            }
            m = m + unchecked((uint)k);
            q = q + unchecked((uint)ig);
        }

        /* bottom left subband to odd rows, even columns */
        m = unchecked((uint)stride);
        q = ll_height / 2 * unchecked((uint)ig);
        for (j = 0; j < (ll_height + 1) / 2; j++)
        {
            n = m + 2;
            p = q;
            for (i = 0; i < ll_width / 2; i++)
            {
                aptr[n] = lptr[p];
                n = n + 2;
                p++;
            }
            m = m + unchecked((uint)k);
            q = q + unchecked((uint)ig);
        }

        // Each lifting step reads its eight neighbours. The border is mirrored again before every
        // step so the border samples reflect the values just updated.
        symmetric_ext_L(aptr, ll_widthi, ll_heighti, stride);

        /* even rows, even columns */
        m = unchecked((uint)k);
        // The inverse undoes the forward steps in reverse order, with the sign of each update
        // flipped. Each step uses only neighbours that the step itself does not change, so the
        // integer rounding cancels exactly. In this step, (4·edge sum − corner sum + 8) >> 4
        // rounds one sixteenth of the weighted sum.
        for (j = 2; j < ll_heighti - 1; j += 2)
        {
            n = m + 2;
            for (i = 2; i < ll_widthi - 1; i += 2)
            {
                aptr[n] = aptr[n] - ((((aptr[n + up] + aptr[n + down] + aptr[n + left] + aptr[n + right]) << 2) - (aptr[n + upLeft] + aptr[n + upRight] + aptr[n + downRight] + aptr[n + downLeft]) + 8) >> 4);
                n = n + 2;
            }
            m = m + unchecked((uint)k);
        }

        symmetric_ext_L(aptr, ll_widthi, ll_heighti, stride);

        /* even rows, odd columns */
        m = unchecked((uint)k);
        for (j = 1; j < ll_height; j += 2)
        {
            n = m + 1;
            for (i = 1; i < ll_widthi - 1; i += 2)
            {
                aptr[n] = aptr[n] - ((aptr[n + up] + aptr[n + down] - ((aptr[n + left] + aptr[n + right]) << 1) + 2) >> 2);
                n = n + 2;
            }
            m = m + unchecked((uint)k);
        }

        symmetric_ext_L(aptr, ll_widthi, ll_heighti, stride);

        /* odd rows, even columns */
        m = unchecked((uint)stride);
        for (j = 1; j < ll_heighti - 1; j += 2)
        {
            n = m + 2;
            for (i = 2; i < ll_widthi - 1; i += 2)
            {
                aptr[n] = aptr[n] - ((aptr[n + left] + aptr[n + right] - ((aptr[n + up] + aptr[n + down]) << 1) + 2) >> 2);
                n = n + 2;
            }
            m = m + unchecked((uint)k);
        }

        symmetric_ext_L(aptr, ll_widthi, ll_heighti, stride);

        /* odd rows, odd columns */
        m = unchecked((uint)stride);
        // This last step reverses the first forward step. It adds back (2·edge sum − corner sum +
        // 2) >> 2.
        for (j = 0; j < ll_height; j += 2)
        {
            n = m + 1;
            for (i = 1; i < ll_widthi - 1; i += 2)
            {
                aptr[n] = aptr[n] + ((((aptr[n + down] + aptr[n + up] + aptr[n + left] + aptr[n + right]) << 1) - (aptr[n + downLeft] + aptr[n + upRight] + aptr[n + upLeft] + aptr[n + downRight]) + 2) >> 2);
                n = n + 2;
            }
            m = m + unchecked((uint)k);
        }

        /* copy the reconstructed image back */
        m = unchecked((uint)stride);
        q = 0;
        // The reconstructed samples start one row and one column into aptr and are copied back
        // with lptr's own row width ig.
        for (j = 0; j < ll_height; j++)
        {
            n = m + 1;
            p = q;
            for (i = 0; i < ll_width; i++)
            {
                lptr[p] = aptr[n];
                n++;
                p++;
            }
            m = m + unchecked((uint)stride);
            q = q + unchecked((uint)ig);
        }
    }

    /********************************
     * f_2D_53R_2DL
     * Forward 2-dimensional 5/3 reversible lifting transform. The image in "lptr" is copied
     * into the symmetrically extended working array "aptr", the lifting steps are applied,
     * and the four subbands are stored back to "lptr". "im" holds the widths of the
     * working image.
     ***********************************/
    internal unsafe static void f_2D_53R_2d_L(int* lptr, int* aptr, IMAGEc* im, uint ll_width, uint ll_height)
    {
        uint n, m, p, q;
        int j, i;
        int ig = im->awidth;
        int stride = im->awidth + 2;
        int k = stride + stride;
        int ll_widthi = (int)ll_width + 2;
        int ll_heighti = (int)ll_height + 2;

        /* neighbour offsets in the extended working array */
        int up = -stride;
        int down = stride;
        int left = -1;
        int right = 1;
        int upRight = 1 - stride;
        int downRight = stride + 1;
        int upLeft = -1 - stride;
        int downLeft = stride - 1;

        /* copy the image into the extended working array */
        m = unchecked((uint)stride);
        q = 0;
        for (j = 0; j < ll_height; j++)
        {
            n = m + 1;
            p = q;
            for (i = 0; i < ll_width; i++)
            {
                aptr[n] = lptr[p];
                n++;
                p++;
            }
            m = m + unchecked((uint)stride);
            q = q + unchecked((uint)ig);
        }

        symmetric_ext_L(aptr, ll_widthi, ll_heighti, stride);

        /* odd rows, odd columns */
        m = unchecked((uint)stride);
        // The forward lifting order is odd-odd, odd-even, even-odd, then even-even. The first
        // three are predictions from neighbours and the last is an update. i_2D_53R_2d_L must run
        // these in exactly the reverse order.
        for (j = 0; j < ll_height; j += 2)
        {
            n = m + 1;
            for (i = 0; i < ll_width; i += 2)
            {
                aptr[n] = aptr[n] - ((((aptr[n + down] + aptr[n + up] + aptr[n + left] + aptr[n + right]) << 1) - (aptr[n + downLeft] + aptr[n + upRight] + aptr[n + upLeft] + aptr[n + downRight]) + 2) >> 2);
                n = n + 2;
            }
            m = m + unchecked((uint)k);
        }

        symmetric_ext_L(aptr, ll_widthi, ll_heighti, stride);

        /* odd rows, even columns */
        m = unchecked((uint)stride);
        for (j = 0; j < ll_height; j += 2)
        {
            n = m + 2;
            for (i = 0; i < ll_width; i += 2)
            {
                aptr[n] = aptr[n] + ((aptr[n + left] + aptr[n + right] - ((aptr[n + up] + aptr[n + down]) << 1) + 2) >> 2);
                n = n + 2;
            }
            m = m + unchecked((uint)k);
        }

        symmetric_ext_L(aptr, ll_widthi, ll_heighti, stride);

        /* even rows, odd columns */
        m = unchecked((uint)k);
        for (j = 0; j < ll_height; j += 2)
        {
            n = m + 1;
            for (i = 0; i < ll_width; i += 2)
            {
                aptr[n] = aptr[n] + ((aptr[n + up] + aptr[n + down] - ((aptr[n + left] + aptr[n + right]) << 1) + 2) >> 2);
                n = n + 2;
            }
            m = m + unchecked((uint)k);
        }

        symmetric_ext_L(aptr, ll_widthi, ll_heighti, stride);

        /* even rows, even columns */
        m = unchecked((uint)k);
        for (j = 0; j < ll_height; j += 2)
        {
            n = m + 2;
            for (i = 0; i < ll_width; i += 2)
            {
                aptr[n] = aptr[n] + ((((aptr[n + up] + aptr[n + down] + aptr[n + left] + aptr[n + right]) << 2) - (aptr[n + upLeft] + aptr[n + upRight] + aptr[n + downRight] + aptr[n + downLeft]) + 8) >> 4);
                n = n + 2;
            }
            m = m + unchecked((uint)k);
        }

        /* even rows, even columns to the low-low subband */
        m = unchecked((uint)k);
        // The output layout is the same quadrant layout that i_2D_53R_2d_L reads back in.
        q = 0;
        for (j = 0; j < ll_height / 2; j++)
        {
            n = m + 2;
            p = q;
            for (i = 0; i < ll_width / 2; i++)
            {
                lptr[p] = aptr[n];
                n = n + 2;
                p++;
            }
            m = m + unchecked((uint)k);
            q = q + unchecked((uint)ig);
        }

        /* even rows, odd columns to the top right subband */
        m = unchecked((uint)k);
        q = 0;
        for (j = 0; j < ll_height / 2; j++)
        {
            n = m + 1;
            p = q + ll_width / 2;
            for (i = 0; i < (ll_width + 1) / 2; i++)
            {
                lptr[p] = aptr[n];
                n = n + 2;
                p++;
            }
            m = m + unchecked((uint)k);
            q = q + unchecked((uint)ig);
        }

        /* odd rows, odd columns to the bottom right subband */
        m = unchecked((uint)stride);
        q = ll_height / 2 * unchecked((uint)ig);
        for (j = 0; j < (ll_height + 1) / 2; j++)
        {
            n = m + 1;
            p = q + ll_width / 2;
            for (i = 0; i < (ll_width + 1) / 2; i++)
            {
                lptr[p] = aptr[n];
                n = n + 2;
                p++;
            }
            m = m + unchecked((uint)k);
            q = q + unchecked((uint)ig);
        }

        /* odd rows, even columns to the bottom left subband */
        m = unchecked((uint)stride);
        q = ll_height / 2 * unchecked((uint)ig);
        for (j = 0; j < (ll_height + 1) / 2; j++)
        {
            n = m + 2;
            p = q;
            for (i = 0; i < ll_width / 2; i++)
            {
                lptr[p] = aptr[n];
                n = n + 2;
                p++;
            }
            m = m + unchecked((uint)k);
            q = q + unchecked((uint)ig);
        }
    }


    /**
     * Restore vector elements into pyramid transform order
     *
     * \param   vector   The output vector
     * \param   as       The approximation subband array
     * \param   ds       The detail subband array
     * \param   vec_len  The length of output vector
     * \param   vlh      The length of approximation and detail subband
     *
     * \return  Void
     */
    internal unsafe static void i_5_3R_1d(int* vector, int* @as, int* ds, uint vec_len, int vlh)
    {
        int j;

        // calculating next to edges
        int* temp = vector + unchecked((int)(vec_len - 2));                 // equiv to temp = & vector[vec_len - 2];
        // Reconstruction runs from the end of the vector to the start. temp fills even positions
        // and temp2 fills odd positions. Each odd sample needs the even sample after it, which is
        // why the work goes backwards.
        int* temp2 = temp + 1;                                              // equiv to temp2 = & vector[vec_len - 2 + 1]
        int* temp4 = @as + (vlh - 1);
        int* temp3 = ds + (vlh - 1);
        *temp = (*temp4) - ((*(temp3 - 1) + *temp3 + 2) >> 2);
        *temp2 = (*temp3 + *temp);

        // temp_temp follows the even sample two places ahead, which is already reconstructed when
        // the odd one between them is computed.
        int* temp_temp = temp;
        temp -= 2;
        temp2 -= 2;

        temp3--;
        temp4--;

        // finish off rows
        for (j = vlh - 2; j > 0; j--)
        {
            *temp = (*temp4) - ((*(temp3 - 1) + *temp3 + 2) >> 2);
            *temp2 = (*temp3 + ((*temp + *temp_temp) >> 1));

            temp -= 2;
            temp2 -= 2;
            temp_temp -= 2;
            temp3--;
            temp4--;
        }
        *temp = *(temp4) - (*(temp3) + 1 >> 1);
        *temp2 = *(temp3) + ((*temp + *temp_temp) >> 1);
    }

    /**
     * Restore vector elements into pyramid transform order with y-direction
     *
     * \param   vector   The output vector
     * \param   as       The approximation subband array
     * \param   ds       The detail subband array
     * \param   vec_len  The length of output vector
     * \param   vlh      The length of approximation and detail subband
     * \param   width    The width of the image
     *
     * \return  Void
     */
    internal unsafe static void i_5_3R_1d_y(int* vector, int* @as, int* ds, uint vec_len, int vlh, uint width)
    {
        int j;

        // calculating next to edges
        int* temp = vector + unchecked((int)(vec_len - 2));                 //   int *temp = & vector[vec_len - 2];
        int* temp2 = temp + 1;
        // This is the same backward scheme as i_5_3R_1d. Here the subband values are one column,
        // so they step by width between rows while the output vector stays contiguous.
        int* temp4 = @as + (vlh - 1) * unchecked((int)width);
        int* temp3 = ds + (vlh - 1) * unchecked((int)width);

        *temp = (*temp4) - ((*(temp3 - width) + *temp3 + 2) >> 2);
        *temp2 = (*temp3 + *temp);

        int* temp_temp = temp;
        temp -= 2;
        temp2 -= 2;

        temp3 -= width;
        temp4 -= width;

        // finish off rows
        for (j = vlh - 2; j > 0; j--)
        {
            *temp = (*temp4) - ((*(temp3 - width) + *temp3 + 2) >> 2);
            *temp2 = (*temp3 + ((*temp + *temp_temp) >> 1));

            temp -= 2;
            temp2 -= 2;
            temp_temp -= 2;

            temp3 -= width;
            temp4 -= width;

        }

        *temp = *(temp4) - (*(temp3) + 1 >> 1);
        *temp2 = *(temp3) + ((*temp + *temp_temp) >> 1);
    }

    /**
     * Restore vector elements into pyramid transform order, starting from the last element
     *
     * \param   vector   The output vector
     * \param   as       The approximation subband array
     * \param   ds       The detail subband array
     * \param   vec_len  The length of output vector
     * \param   vlh      The length of approximation and detail subband
     *
     * \return  Void
     */
    internal unsafe static void i_5_3R_1d_u(int* vector, int* @as, int* ds, uint vec_len, int vlh)
    {
        int j;

        // calculating next to edges
        int* temp = vector + unchecked((int)(vec_len - 1));                 //int *temp = & vector[vec_len - 1];
        int* temp2 = temp + 1;

        int* temp4 = @as + vlh - 1;
        int* temp3 = ds + vlh - 1;
        *temp = *temp4 - (*(temp3 - 1) + 1 >> 1);

        int* temp_temp = temp;
        temp -= 2;
        temp2 -= 2;

        temp3--;
        temp4--;

        // finish off rows
        for (j = vlh - 2; j > 0; j--)
        {
            *temp = *(temp4) - ((*(temp3 - 1) + *temp3 + 2) >> 2);
            *temp2 = *temp3 + ((*temp + *temp_temp) >> 1);
            temp -= 2;
            temp2 -= 2;

            temp_temp -= 2;
            temp3--;
            temp4--;
        }

        *temp = *(temp4) - ((*(temp3) + 1) >> 1);
        *temp2 = *(temp3) + ((*temp + *temp_temp) >> 1);
    }

    /**
     * Restore vector elements into pyramid transform order with y-direction, starting from the last element
     *
     * \param   vector   The output vector
     * \param   as       The approximation subband array
     * \param   ds       The detail subband array
     * \param   vec_len  The length of output vector
     * \param   vlh      The length of approximation and detail subband
     * \param   width    The width of the image
     *
     * \return  Void
     */
    internal unsafe static void i_5_3R_1d_uy(int* vector, int* @as, int* ds, uint vec_len, int vlh, uint width)
    {
        int j;

        // calculating next to edges
        int* temp = vector + unchecked((int)(vec_len - 1));                 //int *temp = & vector[vec_len - 1];
        int* temp2 = temp + 1;

        // This is the column form of i_5_3R_1d_u. The subband pointers move back by width per
        // sample.
        int* temp4 = @as + (vlh - 1) * unchecked((int)width);
        int* temp3 = ds + (vlh - 1) * unchecked((int)width);
        *temp = *temp4 - (*(temp3 - width) + 1 >> 1);

        int* temp_temp = temp;
        temp -= 2;
        temp2 -= 2;

        temp3 -= width;
        temp4 -= width;
        // finish off rows
        for (j = vlh - 2; j > 0; j--)
        {
            *temp = (*temp4) - ((*(temp3 - width) + *temp3 + 2) >> 2);
            *temp2 = (*temp3) + ((*temp + *temp_temp) >> 1);
            temp -= 2;

            temp2 -= 2;
            temp_temp -= 2;
            temp3 -= width;
            temp4 -= width;
        }
        *temp = *(temp4) - (*(temp3) + 1 >> 1);
        *temp2 = *(temp3) + ((*temp + *temp_temp) >> 1);
    }
}
