using System.Drawing.Imaging;
using System.Windows.Forms;

internal partial class Module1
{
    /// <summary>
    /// Undoes transform 61 in place, one sample per index over im-&gt;pixels
    /// entries of each of the three arrays. Green is rebuilt first, then blue and red from it, so
    /// the writes must stay in this order. Runs only for iec_type 3 or later and leaves the image
    /// untouched otherwise.
    /// </summary>
    internal static unsafe void _A5_12toRGB(IMAGEc* im, uint* r_ptr, uint* g_ptr, uint* b_ptr)
    {
        uint i;
        int offset;
        int t1;
        int t3;
        int t4;
        if (im->iec_type >= 3 && im->transform == 61)
        {
            // Midpoint used to re-centre the two difference channels, one below half the range of
            // a depth of bits. Example: with bits 9, offset is (1 << 8) - 1 = 255.
            offset = (1 << (im->bits - 1)) - 1;
            i = 0;

            while (i < im->pixels)
            {
                t1 = (int)*(r_ptr + i);
                t4 = (int)*(g_ptr + i);
                t4 -= offset;
                t3 = (int)*(b_ptr + i);
                t3 -= offset;
                // Red's difference is corrected by half of blue's difference before use, so this
                // line must come after t3 is centred and before red is written.
                t4 += (t3 >> 1);
                *(g_ptr + i) = (uint)(t1 - (t3 >> 1));
                *(b_ptr + i) = (uint)t3 + *(g_ptr + i);
                *(r_ptr + i) = (uint)t4 + *(g_ptr + i);
                i += 1;
            }
            // After the loop the image is marked as plain RGB with one fewer significant bit, so
            // any later call with the same image fails the transform check and does nothing.
            im->pbits -= 1;
            im->chroma_center -= 1;
            im->bits -= 1;
            im->transform = 1;
        }
    }

    /// <summary>
    /// Undoes transform 61 like _A5_12toRGB but builds red straight from the first component and
    /// t4, without the half-blue correction. Both methods accept the same transform, so the caller
    /// picks which one runs.
    /// </summary>
    internal static unsafe void A5_12toRGB(IMAGEc* im, uint* r_ptr, uint* g_ptr, uint* b_ptr)
    {
        uint i;
        int offset, t1, t2, t3, t4;

        if (im->iec_type >= 3 && im->transform == 61)
        {
            offset = (1 << (im->bits - 1)) - 1;
            i = 0;

            while (i < im->pixels)
            {
                t1 = (int)*(r_ptr + i);
                t4 = (int)*(g_ptr + i);
                t4 -= offset;
                t3 = (int)*(b_ptr + i);
                t3 -= offset;
                // t1 is copied before r_ptr is overwritten on the next line, because green is
                // derived from the original first component after that.
                t2 = t1;
                *(r_ptr + i) = (uint)(t4 + t2);
                *(g_ptr + i) = (uint)(t2 - (t3 >> 1));
                *(b_ptr + i) = (uint)t3 + *(g_ptr + i);
                i += 1;
            }
            im->pbits -= 1;
            im->chroma_center -= 1;
            im->bits -= 1;
            im->transform = 1;
        }
    }

    /// <summary>
    /// Variant for transform 50: green is taken as the first component minus half of blue's
    /// difference, then red and blue are added back onto green.
    /// </summary>
    internal static unsafe void A5_1toRGB(IMAGEc* im, uint* r_ptr, uint* g_ptr, uint* b_ptr)
    {
        uint i;
        int offset;
        int t1;
        int t3;
        int t4;
        if (im->iec_type >= 3 && im->transform == 50)
        {
            offset = (1 << (im->bits - 1)) - 1;
            i = 0;

            while (i < im->pixels)
            {
                t1 = (int)*(r_ptr + i);
                t4 = (int)*(g_ptr + i);
                t4 -= offset;
                t3 = (int)*(b_ptr + i);
                t3 -= offset;
                *(g_ptr + i) = (uint)(t1 - (t3 >> 1));
                *(r_ptr + i) = (uint)t4 + *(g_ptr + i);
                *(b_ptr + i) = (uint)t3 + *(g_ptr + i);
                i += 1;
            }
            im->pbits -= 1;
            im->chroma_center -= 1;
            im->bits -= 1;
            im->transform = 1;
        }
    }

    /// <summary>
    /// Variant for transform 63 with red as the base channel and green's difference stored with its
    /// sign flipped.
    /// </summary>
    internal static unsafe void A6_2toRGB(IMAGEc* im, uint* r_ptr, uint* g_ptr, uint* b_ptr)
    {
        uint i;
        int offset;
        int t1;
        int t3;
        int t4;
        if (im->iec_type >= 3 && im->transform == 63)
        {
            offset = (1 << (im->bits - 1)) - 1;
            i = 0;

            while (i < im->pixels)
            {
                t1 = (int)*(r_ptr + i);
                t4 = (int)*(g_ptr + i);
                // Negating before adding the offset recovers a difference stored as offset minus
                // value. Example: stored 200 with offset 255 gives 55.
                t4 = -t4;
                t4 += offset;
                t3 = (int)*(b_ptr + i);
                t3 -= offset;
                *(r_ptr + i) = (uint)(t1 - (t3 >> 1));
                *(g_ptr + i) = (uint)t4 + *(r_ptr + i);
                *(b_ptr + i) = (uint)t3 + *(r_ptr + i);
                i += 1;
            }
            im->pbits -= 1;
            im->chroma_center -= 1;
            im->bits -= 1;
            im->transform = 1;
        }
    }

    /// <summary>
    /// Variant for transform 52 with blue as the base; here the third component is the sign-flipped
    /// difference.
    /// </summary>
    internal static unsafe void A5_3toRGB(IMAGEc* im, uint* r_ptr, uint* g_ptr, uint* b_ptr)
    {
        uint i;
        int offset;
        int t1;
        int t3;
        int t4;

        if (im->iec_type >= 3 && im->transform == 52)
        {
            offset = (1 << (im->bits - 1)) - 1;
            i = 0;

            while (i < im->pixels)
            {
                t1 = (int)*(r_ptr + i);
                t4 = (int)*(g_ptr + i);
                t4 -= offset;
                t3 = (int)*(b_ptr + i);
                t3 = -t3;
                t3 += offset;
                *(b_ptr + i) = (uint)(t1 - (t3 >> 1));
                *(r_ptr + i) = (uint)t4 + *(b_ptr + i);
                *(g_ptr + i) = (uint)t3 + *(b_ptr + i);
                i += 1;
            }
            im->pbits -= 1;
            im->chroma_center -= 1;
            im->bits -= 1;
            im->transform = 1;
        }
    }

    /// <summary>
    /// Variant for transform 53: blue's difference is corrected by a quarter of red's difference
    /// before green is rebuilt.
    /// </summary>
    internal static unsafe void A5_4toRGB(IMAGEc* im, uint* r_ptr, uint* g_ptr, uint* b_ptr)
    {
        uint i;
        int offset;
        int t1;
        int t3;
        int t4;
        if (im->iec_type >= 3 && im->transform == 53)
        {
            offset = (1 << (im->bits - 1)) - 1;
            i = 0;

            while (i < im->pixels)
            {
                t1 = (int)*(r_ptr + i);
                t4 = (int)*(g_ptr + i);
                t4 -= offset;
                t3 = (int)*(b_ptr + i);
                t3 -= offset;
                // The shift works on the signed value, so a negative t4 rounds toward minus
                // infinity. Example: -5 >> 2 is -2.
                t3 += (t4 >> 2);
                *(g_ptr + i) = (uint)(t1 - (t3 >> 1));
                *(r_ptr + i) = (uint)t4 + *(g_ptr + i);
                *(b_ptr + i) = (uint)t3 + *(g_ptr + i);
                i += 1;
            }
            im->pbits -= 1;
            im->chroma_center -= 1;
            im->bits -= 1;
            im->transform = 1;
        }
    }

    /// <summary>
    /// Variant for transform 66: red is the base, green is sign-flipped, and the blue difference gets
    /// a quarter of green's.
    /// </summary>
    internal static unsafe void A6_5toRGB(IMAGEc* im, uint* r_ptr, uint* g_ptr, uint* b_ptr)
    {
        uint i;
        int offset;
        int t1;
        int t3;
        int t4;
        if (im->iec_type >= 3 && im->transform == 66)
        {
            offset = (1 << (im->bits - 1)) - 1;
            i = 0;

            while (i < im->pixels)
            {
                t1 = (int)*(r_ptr + i);
                t4 = (int)*(g_ptr + i);
                t4 = -t4;
                t4 += offset;
                t3 = (int)*(b_ptr + i);
                t3 -= offset;
                t3 += (t4 >> 2);
                *(r_ptr + i) = (uint)(t1 - (t3 >> 1));
                *(g_ptr + i) = (uint)t4 + *(r_ptr + i);
                *(b_ptr + i) = (uint)t3 + *(r_ptr + i);
                i += 1;
            }
            im->pbits -= 1;
            im->chroma_center -= 1;
            im->bits -= 1;
            im->transform = 1;
        }
    }

    /// <summary>
    /// Variant for transform 55: blue is the base, with the quarter step taken from red's difference.
    /// </summary>
    internal static unsafe void A5_6toRGB(IMAGEc* im, uint* r_ptr, uint* g_ptr, uint* b_ptr)
    {
        uint i;
        int offset;
        int t1;
        int t3;
        int t4;
        if (im->iec_type >= 3 && im->transform == 55)
        {
            offset = (1 << (im->bits - 1)) - 1;
            i = 0;

            while (i < im->pixels)
            {
                t1 = (int)*(r_ptr + i);
                t4 = (int)*(g_ptr + i);
                t4 -= offset;
                t3 = (int)*(b_ptr + i);
                t3 -= offset;
                t3 += (t4 >> 2);
                *(b_ptr + i) = (uint)(t1 - (t3 >> 1));
                *(r_ptr + i) = (uint)t4 + *(b_ptr + i);
                *(g_ptr + i) = (uint)t3 + *(b_ptr + i);
                i += 1;
            }
            im->pbits -= 1;
            im->chroma_center -= 1;
            im->bits -= 1;
            im->transform = 1;
        }
    }

    /// <summary>
    /// Variant for transform 44: red's difference is corrected by a quarter of blue's difference, and
    /// green is then found from half of red's.
    /// </summary>
    internal static unsafe void A4_7toRGB(IMAGEc* im, uint* r_ptr, uint* g_ptr, uint* b_ptr)
    {
        uint i;
        int offset;
        int t1;
        int t3;
        int t4;

        if (im->iec_type >= 3 && im->transform == 44)
        {
            offset = (1 << (im->bits - 1)) - 1;
            i = 0;

            while (i < im->pixels)
            {
                t1 = (int)*(r_ptr + i);
                t4 = (int)*(g_ptr + i);
                t4 -= offset;
                t3 = (int)*(b_ptr + i);
                t3 -= offset;
                t4 += (t3 >> 2);
                *(g_ptr + i) = (uint)(t1 - (t4 >> 1));
                *(b_ptr + i) = (uint)t3 + *(g_ptr + i);
                *(r_ptr + i) = (uint)t4 + *(g_ptr + i);
                i += 1;
            }
            im->pbits -= 1;
            im->chroma_center -= 1;
            im->bits -= 1;
            im->transform = 1;
        }
    }

    /// <summary>
    /// Variant for transform 69: blue is the base and the sign-flipped difference is held in t3.
    /// </summary>
    internal static unsafe void A6_8toRGB(IMAGEc* im, uint* r_ptr, uint* g_ptr, uint* b_ptr)
    {
        uint i;
        int offset;
        int t1;
        int t3;
        int t4;

        if (im->iec_type >= 3 && im->transform == 69)
        {
            offset = (1 << (im->bits - 1)) - 1;
            i = 0;

            while (i < im->pixels)
            {
                t1 = (int)*(r_ptr + i);
                t4 = (int)*(g_ptr + i);
                t4 -= offset;
                t3 = (int)*(b_ptr + i);
                t3 = -t3;
                t3 += offset;
                t4 += (t3 >> 2);
                *(b_ptr + i) = (uint)(t1 - (t4 >> 1));
                *(g_ptr + i) = (uint)t3 + *(b_ptr + i);
                *(r_ptr + i) = (uint)t4 + *(b_ptr + i);
                i += 1;
            }
            im->pbits -= 1;
            im->chroma_center -= 1;
            im->bits -= 1;
            im->transform = 1;
        }
    }

    /// <summary>
    /// Variant for transform 46: red is the base. The difference built from the first component is
    /// added to green, and the sign-flipped value goes to blue.
    /// </summary>
    internal static unsafe void A4_9toRGB(IMAGEc* im, uint* r_ptr, uint* g_ptr, uint* b_ptr)
    {
        uint i;
        int offset;
        int t1;
        int t3;
        int t4;

        if (im->iec_type >= 3 && im->transform == 46)
        {
            offset = (1 << (im->bits - 1)) - 1;
            i = 0;

            while (i < im->pixels)
            {
                t1 = (int)*(r_ptr + i);
                t4 = (int)*(g_ptr + i);
                t4 = -t4;
                t4 += offset;
                t3 = (int)*(b_ptr + i);
                t3 -= offset;
                t3 += (t4 >> 2);
                *(r_ptr + i) = (uint)(t1 - (t3 >> 1));
                *(g_ptr + i) = (uint)t3 + *(r_ptr + i);
                *(b_ptr + i) = (uint)t4 + *(r_ptr + i);
                i += 1;
            }
            im->pbits -= 1;
            im->chroma_center -= 1;
            im->bits -= 1;
            im->transform = 1;
        }
    }

    /// <summary>
    /// Variant for transform 59: like A5_4toRGB but blue's difference is corrected by half of red's
    /// instead of a quarter.
    /// </summary>
    internal static unsafe void A5_10toRGB(IMAGEc* im, uint* r_ptr, uint* g_ptr, uint* b_ptr)
    {
        uint i;
        int offset;
        int t1;
        int t3;
        int t4;

        if (im->iec_type >= 3 && im->transform == 59)
        {
            offset = (1 << (im->bits - 1)) - 1;
            i = 0;

            while (i < im->pixels)
            {
                t1 = (int)*(r_ptr + i);
                t4 = (int)*(g_ptr + i);
                t4 -= offset;
                t3 = (int)*(b_ptr + i);
                t3 -= offset;
                t3 += (t4 >> 1);
                *(g_ptr + i) = (uint)(t1 - (t3 >> 1));
                *(r_ptr + i) = (uint)t4 + *(g_ptr + i);
                *(b_ptr + i) = (uint)t3 + *(g_ptr + i);
                i += 1;
            }
            im->pbits -= 1;
            im->chroma_center -= 1;
            im->bits -= 1;
            im->transform = 1;
        }
    }

    /// <summary>
    /// Variant for transform 60: blue is the base, with the half step taken from red's difference.
    /// </summary>
    internal static unsafe void A5_11toRGB(IMAGEc* im, uint* r_ptr, uint* g_ptr, uint* b_ptr)
    {
        uint i;
        int offset;
        int t1;
        int t3;
        int t4;

        if (im->iec_type >= 3 && im->transform == 60)
        {
            offset = (1 << (im->bits - 1)) - 1;
            i = 0;

            while (i < im->pixels)
            {
                t1 = (int)*(r_ptr + i);
                t4 = (int)*(g_ptr + i);
                t4 -= offset;
                t3 = (int)*(b_ptr + i);
                t3 -= offset;
                t3 += (t4 >> 1);
                *(b_ptr + i) = (uint)(t1 - (t3 >> 1));
                *(r_ptr + i) = (uint)t4 + *(b_ptr + i);
                *(g_ptr + i) = (uint)t3 + *(b_ptr + i);
                i += 1;
            }
            im->pbits -= 1;
            im->chroma_center -= 1;
            im->bits -= 1;
            im->transform = 1;
        }
    }

    /// <summary>
    /// Variant for transform 49: red's difference is corrected by half of blue's, and green comes from
    /// half of the corrected red.
    /// </summary>
    internal static unsafe void A4_12toRGB(IMAGEc* im, uint* r_ptr, uint* g_ptr, uint* b_ptr)
    {
        uint i;
        int offset;
        int t1;
        int t3;
        int t4;
        if (im->iec_type >= 3 && im->transform == 49)
        {
            offset = (1 << (im->bits - 1)) - 1;
            i = 0;

            while (i < im->pixels)
            {
                t1 = (int)*(r_ptr + i);
                t4 = (int)*(g_ptr + i);
                t4 -= offset;
                t3 = (int)*(b_ptr + i);
                t3 -= offset;
                t4 += (t3 >> 1);
                *(g_ptr + i) = (uint)(t1 - (t4 >> 1));
                *(b_ptr + i) = (uint)t3 + *(g_ptr + i);
                *(r_ptr + i) = (uint)t4 + *(g_ptr + i);
                i += 1;
            }
            im->pbits -= 1;
            im->chroma_center -= 1;
            im->bits -= 1;
            im->transform = 1;
        }
    }

    /// <summary>
    /// Variant for transform 62: the base is the first component minus half the sum of both
    /// differences.
    /// </summary>
    internal static unsafe void A6_1toRGB(IMAGEc* im, uint* r_ptr, uint* g_ptr, uint* b_ptr)
    {
        uint i;
        int offset;
        int t1;
        int t3;
        int t4;
        if (im->iec_type >= 3 && im->transform == 62)
        {
            offset = (1 << (im->bits - 1)) - 1;
            i = 0;

            while (i < im->pixels)
            {
                t1 = (int)*(r_ptr + i);
                t4 = (int)*(g_ptr + i);
                t4 -= offset;
                t3 = (int)*(b_ptr + i);
                t3 -= offset;
                *(g_ptr + i) = (uint)(t1 - (t4 + t3 >> 1));
                *(r_ptr + i) = (uint)t4 + *(g_ptr + i);
                *(b_ptr + i) = (uint)t3 + *(g_ptr + i);
                i += 1;
            }
            im->pbits -= 1;
            im->chroma_center -= 1;
            im->bits -= 1;
            im->transform = 1;
        }
    }

    /// <summary>
    /// Variant for transform 51: red is the base, found from half the sum with green's difference
    /// sign-flipped.
    /// </summary>
    internal static unsafe void A5_2toRGB(IMAGEc* im, uint* r_ptr, uint* g_ptr, uint* b_ptr)
    {
        uint i;
        int offset;
        int t1;
        int t3;
        int t4;

        if (im->iec_type >= 3 && im->transform == 51)
        {
            offset = (1 << (im->bits - 1)) - 1;
            i = 0;

            while (i < im->pixels)
            {
                t1 = (int)*(r_ptr + i);
                t4 = (int)*(g_ptr + i);
                t4 = -t4;
                t4 += offset;
                t3 = (int)*(b_ptr + i);
                t3 -= offset;
                *(r_ptr + i) = (uint)(t1 - (t4 + t3 >> 1));
                *(g_ptr + i) = (uint)t4 + *(r_ptr + i);
                *(b_ptr + i) = (uint)t3 + *(r_ptr + i);
                i += 1;
            }
            im->pbits -= 1;
            im->chroma_center -= 1;
            im->bits -= 1;
            im->transform = 1;
        }
    }

    /// <summary>
    /// Variant for transform 40: blue is the base, found from half the sum with the third component
    /// sign-flipped.
    /// </summary>
    internal static unsafe void A4_3toRGB(IMAGEc* im, uint* r_ptr, uint* g_ptr, uint* b_ptr)
    {
        uint i;
        int offset;
        int t1;
        int t3;
        int t4;

        if (im->iec_type >= 3 && im->transform == 40)
        {
            offset = (1 << (im->bits - 1)) - 1;
            i = 0;

            while (i < im->pixels)
            {
                t1 = (int)*(r_ptr + i);
                t4 = (int)*(g_ptr + i);
                t4 -= offset;
                t3 = (int)*(b_ptr + i);
                t3 = -t3;
                t3 += offset;
                *(b_ptr + i) = (uint)(t1 - (t4 + t3 >> 1));
                *(r_ptr + i) = (uint)t4 + *(b_ptr + i);
                *(g_ptr + i) = (uint)t3 + *(b_ptr + i);
                i += 1;
            }
            im->pbits -= 1;
            im->chroma_center -= 1;
            im->bits -= 1;
            im->transform = 1;
        }
    }

    /// <summary>
    /// Variant for transform 65: blue's difference gets a quarter of red's first, and that corrected
    /// value enters the half-sum.
    /// </summary>
    internal static unsafe void A6_4toRGB(IMAGEc* im, uint* r_ptr, uint* g_ptr, uint* b_ptr)
    {
        uint i;
        int offset;
        int t1;
        int t3;
        int t4;

        if (im->iec_type >= 3 && im->transform == 65)
        {
            offset = (1 << (im->bits - 1)) - 1;
            i = 0;

            while (i < im->pixels)
            {
                t1 = (int)*(r_ptr + i);
                t4 = (int)*(g_ptr + i);
                t4 -= offset;
                t3 = (int)*(b_ptr + i);
                t3 -= offset;
                t3 += (t4 >> 2);
                *(g_ptr + i) = (uint)(t1 - (t4 + t3 >> 1));
                *(r_ptr + i) = (uint)t4 + *(g_ptr + i);
                *(b_ptr + i) = (uint)t3 + *(g_ptr + i);
                i += 1;
            }
            im->pbits -= 1;
            im->chroma_center -= 1;
            im->bits -= 1;
            im->transform = 1;
        }
    }

    /// <summary>
    /// Variant for transform 54: red is the base, and the quarter step uses the sign-flipped green
    /// difference.
    /// </summary>
    internal static unsafe void A5_5toRGB(IMAGEc* im, uint* r_ptr, uint* g_ptr, uint* b_ptr)
    {
        uint i;
        int offset;
        int t1;
        int t3;
        int t4;

        if (im->iec_type >= 3 && im->transform == 54)
        {
            offset = (1 << (im->bits - 1)) - 1;
            i = 0;

            while (i < im->pixels)
            {
                t1 = (int)*(r_ptr + i);
                t4 = (int)*(g_ptr + i);
                t4 = -t4;
                t4 += offset;
                t3 = (int)*(b_ptr + i);
                t3 -= offset;
                t3 += (t4 >> 2);
                *(r_ptr + i) = (uint)(t1 - (t4 + t3 >> 1));
                *(g_ptr + i) = (uint)t4 + *(r_ptr + i);
                *(b_ptr + i) = (uint)t3 + *(r_ptr + i);
                i += 1;
            }
            im->pbits -= 1;
            im->chroma_center -= 1;
            im->bits -= 1;
            im->transform = 1;
        }
    }

    /// <summary>
    /// Variant for transform 43: blue is the base, with a quarter step from red's difference before
    /// the half-sum.
    /// </summary>
    internal static unsafe void A4_6toRGB(IMAGEc* im, uint* r_ptr, uint* g_ptr, uint* b_ptr)
    {
        uint i;
        int offset;
        int t1;
        int t3;
        int t4;

        if (im->iec_type >= 3 && im->transform == 43)
        {
            offset = (1 << (im->bits - 1)) - 1;
            i = 0;

            while (i < im->pixels)
            {
                t1 = (int)*(r_ptr + i);
                t4 = (int)*(g_ptr + i);
                t4 -= offset;
                t3 = (int)*(b_ptr + i);
                t3 -= offset;
                t3 += (t4 >> 2);
                *(b_ptr + i) = (uint)(t1 - (t4 + t3 >> 1));
                *(r_ptr + i) = (uint)t4 + *(b_ptr + i);
                *(g_ptr + i) = (uint)t3 + *(b_ptr + i);
                i += 1;
            }
            im->pbits -= 1;
            im->chroma_center -= 1;
            im->bits -= 1;
            im->transform = 1;
        }
    }

    /// <summary>
    /// Variant for transform 68: red's difference gets a quarter of blue's, then the half-sum sets
    /// green.
    /// </summary>
    internal static unsafe void A6_7toRGB(IMAGEc* im, uint* r_ptr, uint* g_ptr, uint* b_ptr)
    {
        uint i;
        int offset;
        int t1;
        int t3;
        int t4;

        if (im->iec_type >= 3 && im->transform == 68)
        {
            offset = (1 << (im->bits - 1)) - 1;
            i = 0;

            while (i < im->pixels)
            {
                t1 = (int)*(r_ptr + i);
                t4 = (int)*(g_ptr + i);
                t4 -= offset;
                t3 = (int)*(b_ptr + i);
                t3 -= offset;
                t4 += (t3 >> 2);
                *(g_ptr + i) = (uint)(t1 - (t3 + t4 >> 1));
                *(b_ptr + i) = (uint)t3 + *(g_ptr + i);
                *(r_ptr + i) = (uint)t4 + *(g_ptr + i);
                i += 1;
            }
            im->pbits -= 1;
            im->chroma_center -= 1;
            im->bits -= 1;
            im->transform = 1;
        }
    }
}
