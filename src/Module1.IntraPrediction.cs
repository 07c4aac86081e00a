partial class Module1
{
    /* Angle of the angular modes 2 to 18 in 1/32 sample per row or column; modes 19 to 34 mirror
       them, so mode m >= 18 uses entry 34 - m. Mode 10 (horizontal) and mode 26 (vertical) have 0. */
    static readonly int[] intraPredAngle = { 32, 26, 21, 17, 13, 9, 5, 2, 0, -2, -5, -9, -13, -17, -21, -26, -32 };

    /**
     * Planar prediction: every sample blends the left and top reference samples bilinearly with
     * the below-left and above-right ones
     *
     * \param  *ref     Reference samples of the block
     * \param  *dst     Predicted block
     * \param  width    Stride of the predicted block
     * \param  bSize    Block size
     *
     * \return Void
     */
    internal unsafe static void predictPlanar(ReferenceSamples* @ref, uint* dst, uint width, uint bSize)
    {
        uint shift = log2(bSize) + 1;
        uint topRight = @ref->top[bSize];
        uint bottomLeft = @ref->left[bSize];

        for (uint y = 0; y < bSize; y++)
            for (uint x = 0; x < bSize; x++)
                dst[y * width + x] = ((bSize - 1 - x) * @ref->left[y] + (x + 1) * topRight
                                    + (bSize - 1 - y) * @ref->top[x] + (y + 1) * bottomLeft + bSize) >> (int)shift;
    }

    /**
     * DC prediction: the block is filled with the mean of the top row and the left column
     *
     * \param  *ref     Reference samples of the block
     * \param  *dst     Predicted block
     * \param  width    Stride of the predicted block
     * \param  bSize    Block size
     * \param  bFilter  Edge filter flag: when not 0, the first row and the first column are
     *                  smoothed towards their reference samples
     *
     * \return Void
     */
    internal unsafe static void predictDC(ReferenceSamples* @ref, uint* dst, uint width, uint bSize, int bFilter)
    {
        uint x, y;
        uint sum = bSize;

        for (x = 0; x < bSize; x++)
            sum += @ref->top[x] + @ref->left[x];
        uint dcVal = sum >> (int)(log2(bSize) + 1);

        for (y = 0; y < bSize; y++)
            for (x = 0; x < bSize; x++)
                dst[y * width + x] = dcVal;

        if (bFilter != 0)
        {
            dst[0] = (@ref->left[0] + 2 * dcVal + @ref->top[0] + 2) >> 2;
            for (x = 1; x < bSize; x++)
                dst[x] = (@ref->top[x] + 3 * dcVal + 2) >> 2;
            for (y = 1; y < bSize; y++)
                dst[y * width] = (@ref->left[y] + 3 * dcVal + 2) >> 2;
        }
    }

    /**
     * Angular prediction: the reference samples are projected along the direction of the mode.
     * Modes 2 to 17 predict from the left column, modes 18 to 34 from the top row; the samples
     * of the other side are projected onto the extension of the main one where the direction
     * needs them.
     *
     * \param  *ref     Reference samples of the block
     * \param  *dst     Predicted block
     * \param  width    Stride of the predicted block
     * \param  bSize    Block size
     * \param  nMode    Prediction mode, 2 to 34
     * \param  maxVal   Maximum sample value, to which the edge filter clips
     * \param  bFilter  Edge filter flag: when not 0, modes 10 and 26 add half the change along
     *                  the other side from the corner to the first row or column
     *
     * \return Void
     */
    internal unsafe static void predictAng(ReferenceSamples* @ref, uint* dst, uint width, int bSize, uint nMode, uint maxVal, int bFilter)
    {
        int x, y;
        bool isVer = nMode >= 18;
        int angle = isVer ? intraPredAngle[34 - nMode] : intraPredAngle[nMode - 2];
        uint* main = isVer ? @ref->top : @ref->left;
        uint* side = isVer ? @ref->left : @ref->top;

        /* r[0] is the corner, r[1..2 * bSize] the main side, r[-bSize..-1] the projected side */
        int* buf = stackalloc int[3 * 16 + 1];
        int* r = buf + 16;
        r[0] = (int)@ref->corner;
        for (x = 1; x <= 2 * bSize; x++)
            r[x] = (int)main[x - 1];
        if (angle < 0)
        {
            int invAngle = (8192 - angle / 2) / -angle;
            for (x = (bSize * angle) >> 5; x < 0; x++)
                r[x] = (int)side[((-x * invAngle + 128) >> 8) - 1];
        }

        for (y = 0; y < bSize; y++)
        {
            for (x = 0; x < bSize; x++)
            {
                /* distance from the main side and position along it */
                int pos = (isVer ? y : x) + 1;
                int i = (isVer ? x : y) + ((pos * angle) >> 5) + 1;
                int fact = (pos * angle) & 31;
                int v = fact != 0 ? ((32 - fact) * r[i] + fact * r[i + 1] + 16) >> 5 : r[i];
                dst[y * width + x] = (uint)v;
            }
        }

        if (bFilter != 0 && angle == 0)
            for (x = 0; x < bSize; x++)
                dst[isVer ? (uint)x * width : (uint)x] =
                    (uint)Clip3(0, (int)maxVal, (int)main[0] + (((int)side[x] - (int)@ref->corner) >> 1));
    }
}
