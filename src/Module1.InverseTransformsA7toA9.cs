/*
 * Rebuilds three sample planes in place from one base plane and two difference planes stored with
 * an offset, one static method per transform type code. Each method returns without touching
 * anything unless at least three planes are in use and im->transform equals its own constant. On a
 * match it walks all im->pixels samples, recentres the two differences, optionally lifts one by a
 * fraction of the other, and writes the three planes, each from a value computed or already
 * written earlier for that pixel. It then lowers bits, pbits and chroma_center by one and sets
 * transform to 1, so calling it again on the same image returns at once.
 */
using System;

internal partial class Module1
{
    /// <summary>
    /// Undoes the transform with type 0x4E. It needs at least three used planes and that type.
    /// Otherwise it returns with the planes and im unchanged. The three pointers must each hold
    /// im-&gt;pixels samples.
    /// </summary>
    static internal unsafe void A7_5toRGB(IMAGEc* im, UInt32* r_ptr, UInt32* g_ptr, UInt32* b_ptr)
    {
        int i;
        Int32 r, g, b;

        int sign = 0x7fffffff;
        // Offset that recentres a stored difference around zero, 2^(bits-1)-1. For bits 9 it
        // is 255. It is read before bits is lowered below, so it uses the input bit depth.
        sign = (1 << ((im)->bits - 1)) - 1;

        if ((im)->iec_type < 3 || (im)->transform != 0x4E)
            return;

        for (i = 0; i < (im)->pixels; i++)
        {
            r = (Int32)r_ptr[i];
            // The green sample is stored negated: sign minus it gives the signed difference, while
            // blue has sign subtracted. With bits 9 a stored 251 becomes 4.
            g = -(Int32)g_ptr[i] + sign;
            b = (Int32)b_ptr[i] - sign;
            // >> on Int32 is an arithmetic shift, so negative differences round down: -1 >> 2 is
            // -1, not 0.
            b += g >> 2;
            // Trace with bits 9: r 100, green plane 251, blue plane 255 give g 4 and b 0 + 1 = 1,
            // so r_ptr gets 100 - ((8 + 1) >> 2) = 98, g_ptr 102, b_ptr 99. The r_ptr write must
            // come first because the next two lines read it back.
            r_ptr[i] = (UInt32)(r - ((g * 2 + b) >> 2));
            // int plus uint widens both to long, and the cast keeps the low 32 bits, so a negative
            // base stored as a large unsigned value still yields the same bits as signed
            // arithmetic.
            g_ptr[i] = (UInt32)(g + r_ptr[i]);
            b_ptr[i] = (UInt32)(b + r_ptr[i]);
        };

        (im)->bits--;
        (im)->pbits--;
        (im)->chroma_center--;
        (im)->transform = 1;
    }
    /// <summary>
    /// Type 0x5B. Both differences carry +sign, blue is lifted by a quarter of green, the base r -
    /// ((2g + b) &gt;&gt; 2) goes to b_ptr, then r_ptr and g_ptr take green and blue plus the base.
    /// </summary>
    static internal unsafe void A8_6toRGB(IMAGEc* im, UInt32* r_ptr, UInt32* g_ptr, UInt32* b_ptr)
    {
        int i;
        Int32 r, g, b;

        int sign = 0x7fffffff;
        sign = (1 << ((im)->bits - 1)) - 1;

        if ((im)->iec_type < 3 || (im)->transform != 0x5B)
            return;
        for (i = 0; i < (im)->pixels; i++)
        {
            r = (Int32)r_ptr[i];
            g = (Int32)g_ptr[i] - sign;
            b = (Int32)b_ptr[i] - sign;
            b += g >> 2;
            // b_ptr is overwritten first; its sample already sits in b, and the two lines after
            // read the new value back.
            b_ptr[i] = (UInt32)(r - ((g * 2 + b) >> 2));
            r_ptr[i] = (UInt32)(g + b_ptr[i]);
            g_ptr[i] = (UInt32)(b + b_ptr[i]);
        }

        (im)->bits--;
        (im)->pbits--;
        (im)->chroma_center--;
        (im)->transform = 1;
    }
    /// <summary>
    /// Type 0x68. Roles swap against A8_6toRGB: green is lifted by a quarter of blue, the base r -
    /// ((2b + g) &gt;&gt; 2) goes to g_ptr, then b_ptr and r_ptr add blue and green.
    /// </summary>
    static internal unsafe void A9_7toRGB(IMAGEc* im, UInt32* r_ptr, UInt32* g_ptr, UInt32* b_ptr)
    {
        int i;
        Int32 r, g, b;

        int sign = 0x7fffffff;
        sign = (1 << ((im)->bits - 1)) - 1;

        if ((im)->iec_type < 3 || (im)->transform != 0x68)
            return;

        for (i = 0; i < (im)->pixels; i++)
        {
            r = (Int32)r_ptr[i];
            g = (Int32)g_ptr[i] - sign;
            b = (Int32)b_ptr[i] - sign;
            g += b >> 2;
            g_ptr[i] = (UInt32)(r - ((b * 2 + g) >> 2));
            b_ptr[i] = (UInt32)(b + g_ptr[i]);
            r_ptr[i] = (UInt32)(g + g_ptr[i]);
        }

        (im)->bits--;
        (im)->pbits--;
        (im)->chroma_center--;
        (im)->transform = 1;
    }

    /// <summary>
    /// Type 0x51. Like A9_7toRGB but blue is stored negated and the base goes to b_ptr; g_ptr then
    /// takes the blue difference and r_ptr the green one, each plus the base.
    /// </summary>
    static internal unsafe void A7_8toRGB(IMAGEc* im, UInt32* r_ptr, UInt32* g_ptr, UInt32* b_ptr)
    {
        int i;
        Int32 r, g, b;

        int sign = 0x7fffffff;
        sign = (1 << ((im)->bits - 1)) - 1;

        if ((im)->iec_type < 3 || (im)->transform != 0x51)
            return;
        for (i = 0; i < (im)->pixels; i++)
        {
            r = (Int32)r_ptr[i];
            g = (Int32)g_ptr[i] - sign;
            b = -(Int32)b_ptr[i] + sign;
            g += b >> 2;
            b_ptr[i] = (UInt32)(r - ((b * 2 + g) >> 2));
            g_ptr[i] = (UInt32)(b + b_ptr[i]);
            r_ptr[i] = (UInt32)(g + b_ptr[i]);
        }

        (im)->bits--;
        (im)->pbits--;
        (im)->chroma_center--;
        (im)->transform = 1;
    }
    /// <summary>
    /// Type 0x6A. Same arithmetic as A7_5toRGB, but the outputs cross: b_ptr receives green plus
    /// base and g_ptr blue plus base.
    /// </summary>
    static internal unsafe void A9_9toRGB(IMAGEc* im, UInt32* r_ptr, UInt32* g_ptr, UInt32* b_ptr)
    {
        int i;
        Int32 r, g, b;

        int sign = 0x7fffffff;
        sign = (1 << ((im)->bits - 1)) - 1;

        if ((im)->iec_type < 3 || (im)->transform != 0x6A)
            return;
        for (i = 0; i < (im)->pixels; i++)
        {
            r = (Int32)r_ptr[i];
            g = -(Int32)g_ptr[i] + sign;
            b = (Int32)b_ptr[i] - sign;
            b += g >> 2;
            r_ptr[i] = (UInt32)(r - ((g * 2 + b) >> 2));
            b_ptr[i] = (UInt32)(g + r_ptr[i]);
            g_ptr[i] = (UInt32)(b + r_ptr[i]);
        }

        (im)->bits--;
        (im)->pbits--;
        (im)->chroma_center--;
        (im)->transform = 1;
    }

    /// <summary>
    /// Type 0x5F. The lift uses half the green difference; the base r - ((2g + b) &gt;&gt; 2) goes
    /// to g_ptr, and r_ptr and b_ptr add green and blue to it.
    /// </summary>
    static internal unsafe void A8_10toRGB(IMAGEc* im, UInt32* r_ptr, UInt32* g_ptr, UInt32* b_ptr)
    {
        int i;
        Int32 r, g, b;

        int sign = 0x7fffffff;
        sign = (1 << ((im)->bits - 1)) - 1;

        if ((im)->iec_type < 3 || (im)->transform != 0x5F)
            return;

        for (i = 0; i < (im)->pixels; i++)
        {
            r = (Int32)r_ptr[i];
            g = (Int32)g_ptr[i] - sign;
            b = (Int32)b_ptr[i] - sign;
            // Bits 9, r 100, green 4, blue 0: b becomes 2, base 100 - ((8 + 2) >> 2) = 98 in
            // g_ptr, r_ptr 102, b_ptr 100.
            b += g >> 1;
            g_ptr[i] = (UInt32)(r - ((g * 2 + b) >> 2));
            r_ptr[i] = (UInt32)(g + g_ptr[i]);
            b_ptr[i] = (UInt32)(b + g_ptr[i]);
        }

        (im)->bits--;
        (im)->pbits--;
        (im)->chroma_center--;
        (im)->transform = 1;
    }
    /// <summary>
    /// Type 0x60. Same lift and base as A8_10toRGB, stored in b_ptr; r_ptr and g_ptr add green and
    /// blue to it.
    /// </summary>
    static internal unsafe void A8_11toRGB(IMAGEc* im, UInt32* r_ptr, UInt32* g_ptr, UInt32* b_ptr)
    {
        int i;
        Int32 r, g, b;

        int sign = 0x7fffffff;
        sign = (1 << ((im)->bits - 1)) - 1;

        if ((im)->iec_type < 3 || (im)->transform != 0x60)
            return;

        for (i = 0; i < (im)->pixels; i++)
        {
            r = (Int32)r_ptr[i];
            g = (Int32)g_ptr[i] - sign;
            b = (Int32)b_ptr[i] - sign;
            b += g >> 1;
            b_ptr[i] = (UInt32)(r - ((g * 2 + b) >> 2));
            r_ptr[i] = (UInt32)(g + b_ptr[i]);
            g_ptr[i] = (UInt32)(b + b_ptr[i]);
        }

        (im)->bits--;
        (im)->pbits--;
        (im)->chroma_center--;
        (im)->transform = 1;
    }
    /// <summary>
    /// Type 0x6D. Green is lifted by half of blue; the base r - ((2b + g) &gt;&gt; 2) goes to
    /// g_ptr, then b_ptr and r_ptr add blue and green.
    /// </summary>
    static internal unsafe void A9_12toRGB(IMAGEc* im, UInt32* r_ptr, UInt32* g_ptr, UInt32* b_ptr)
    {
        int i;
        Int32 r, g, b;

        int sign = 0x7fffffff;
        sign = (1 << ((im)->bits - 1)) - 1;

        if ((im)->iec_type < 3 || (im)->transform != 0x6D)
            return;

        for (i = 0; i < (im)->pixels; i++)
        {
            r = (Int32)r_ptr[i];
            g = (Int32)g_ptr[i] - sign;
            b = (Int32)b_ptr[i] - sign;
            g += b >> 1;
            g_ptr[i] = (UInt32)(r - ((b * 2 + g) >> 2));
            b_ptr[i] = (UInt32)(b + g_ptr[i]);
            r_ptr[i] = (UInt32)(g + g_ptr[i]);
        }

        (im)->bits--;
        (im)->pbits--;
        (im)->chroma_center--;
        (im)->transform = 1;
    }
    /// <summary>
    /// Type 0x62. No lift: the recentred differences feed the base r - ((2b + g) &gt;&gt; 2)
    /// directly, written to g_ptr; r_ptr and b_ptr add green and blue.
    /// </summary>
    static internal unsafe void A9_1toRGB(IMAGEc* im, UInt32* r_ptr, UInt32* g_ptr, UInt32* b_ptr)
    {
        int i;
        Int32 r, g, b;

        int sign = 0x7fffffff;
        sign = (1 << ((im)->bits - 1)) - 1;

        if ((im)->iec_type < 3 || (im)->transform != 0x62)
            return;

        for (i = 0; i < (im)->pixels; i++)
        {
            r = (Int32)r_ptr[i];
            g = (Int32)g_ptr[i] - sign;
            b = (Int32)b_ptr[i] - sign;
            // Bits 9, r 100, green 4, blue -4: (-8 + 4) >> 2 is -1, so g_ptr 101, r_ptr 105, b_ptr
            // 97.
            g_ptr[i] = (UInt32)(r - ((b * 2 + g) >> 2));
            r_ptr[i] = (UInt32)(g + g_ptr[i]);
            b_ptr[i] = (UInt32)(b + g_ptr[i]);
        }

        (im)->bits--;
        (im)->pbits--;
        (im)->chroma_center--;
        (im)->transform = 1;
    }
    /// <summary>
    /// Type 0x63. As A9_1toRGB, but green is stored negated and the base goes to r_ptr; g_ptr and
    /// b_ptr add the differences.
    /// </summary>
    static internal unsafe void A9_2toRGB(IMAGEc* im, UInt32* r_ptr, UInt32* g_ptr, UInt32* b_ptr)
    {
        int i;
        Int32 r, g, b;

        int sign = 0x7fffffff;
        sign = (1 << ((im)->bits - 1)) - 1;

        if ((im)->iec_type < 3 || (im)->transform != 0x63)
            return;

        for (i = 0; i < (im)->pixels; i++)
        {
            r = (Int32)r_ptr[i];
            g = -(Int32)g_ptr[i] + sign;
            b = (Int32)b_ptr[i] - sign;
            r_ptr[i] = (UInt32)(r - ((b * 2 + g) >> 2));
            g_ptr[i] = (UInt32)(g + r_ptr[i]);
            b_ptr[i] = (UInt32)(b + r_ptr[i]);
        }

        (im)->bits--;
        (im)->pbits--;
        (im)->chroma_center--;
        (im)->transform = 1;
    }

    /// <summary>
    /// Type 0x4C. No lift; blue is stored negated, the base r - ((2b + g) &gt;&gt; 2) goes to
    /// b_ptr, then r_ptr adds green and g_ptr blue.
    /// </summary>
    static internal unsafe void A7_3toRGB(IMAGEc* im, UInt32* r_ptr, UInt32* g_ptr, UInt32* b_ptr)
    {
        int i;
        Int32 r, g, b;

        int sign = 0x7fffffff;
        sign = (1 << ((im)->bits - 1)) - 1;

        if ((im)->iec_type < 3 || (im)->transform != 0x4c)
            return;

        for (i = 0; i < (im)->pixels; i++)
        {
            r = (Int32)r_ptr[i];
            g = (Int32)g_ptr[i] - sign;
            b = -(Int32)b_ptr[i] + sign;
            b_ptr[i] = (UInt32)(r - ((b * 2 + g) >> 2));
            r_ptr[i] = (UInt32)(g + b_ptr[i]);
            g_ptr[i] = (UInt32)(b + b_ptr[i]);
        }

        (im)->bits--;
        (im)->pbits--;
        (im)->chroma_center--;
        (im)->transform = 1;
    }
    /// <summary>
    /// Type 0x65. Blue is lifted by a quarter of green, yet the base weights blue twice, r - ((2b +
    /// g) &gt;&gt; 2); it goes to g_ptr, and r_ptr and b_ptr add green and blue.
    /// </summary>
    static internal unsafe void A9_4toRGB(IMAGEc* im, UInt32* r_ptr, UInt32* g_ptr, UInt32* b_ptr)
    {
        int i;
        Int32 r, g, b;

        int sign = 0x7fffffff;
        sign = (1 << ((im)->bits - 1)) - 1;

        if ((im)->iec_type < 3 || (im)->transform != 0x65)
            return;

        for (i = 0; i < (im)->pixels; i++)
        {
            r = (Int32)r_ptr[i];
            g = (Int32)g_ptr[i] - sign;
            b = (Int32)b_ptr[i] - sign;
            b += g >> 2;
            g_ptr[i] = (UInt32)(r - ((b * 2 + g) >> 2));
            r_ptr[i] = (UInt32)(g + g_ptr[i]);
            b_ptr[i] = (UInt32)(b + g_ptr[i]);
        }

        (im)->bits--;
        (im)->pbits--;
        (im)->chroma_center--;
        (im)->transform = 1;
    }
    /// <summary>
    /// Type 0x66. As A9_4toRGB with green stored negated and the base in r_ptr.
    /// </summary>
    static internal unsafe void A9_5toRGB(IMAGEc* im, UInt32* r_ptr, UInt32* g_ptr, UInt32* b_ptr)
    {
        int i;
        Int32 r, g, b;

        int sign = 0x7fffffff;
        sign = (1 << ((im)->bits - 1)) - 1;

        if ((im)->iec_type < 3 || (im)->transform != 0x66)
            return;

        for (i = 0; i < (im)->pixels; i++)
        {
            r = (Int32)r_ptr[i];
            g = -(Int32)g_ptr[i] + sign;
            b = (Int32)b_ptr[i] - sign;
            b += g >> 2;
            r_ptr[i] = (UInt32)(r - ((b * 2 + g) >> 2));
            g_ptr[i] = (UInt32)(g + r_ptr[i]);
            b_ptr[i] = (UInt32)(b + r_ptr[i]);
        }

        (im)->bits--;
        (im)->pbits--;
        (im)->chroma_center--;
        (im)->transform = 1;
    }
    /// <summary>
    /// Type 0x4F. Same lift and base as A9_4toRGB, written to b_ptr; r_ptr and g_ptr add green and
    /// blue.
    /// </summary>
    static internal unsafe void A7_6toRGB(IMAGEc* im, UInt32* r_ptr, UInt32* g_ptr, UInt32* b_ptr)
    {
        int i;
        Int32 r, g, b;

        int sign = 0x7fffffff;
        sign = (1 << ((im)->bits - 1)) - 1;

        if ((im)->iec_type < 3 || (im)->transform != 0x4f)
            return;

        for (i = 0; i < (im)->pixels; i++)
        {
            r = (Int32)r_ptr[i];
            g = (Int32)g_ptr[i] - sign;
            b = (Int32)b_ptr[i] - sign;
            b += g >> 2;
            b_ptr[i] = (UInt32)(r - ((b * 2 + g) >> 2));
            r_ptr[i] = (UInt32)(g + b_ptr[i]);
            g_ptr[i] = (UInt32)(b + b_ptr[i]);
        }

        (im)->bits--;
        (im)->pbits--;
        (im)->chroma_center--;
        (im)->transform = 1;
    }
    /// <summary>
    /// Type 0x5C. Green is lifted by a quarter of blue, the base r - ((2g + b) &gt;&gt; 2) goes to
    /// g_ptr, then b_ptr and r_ptr add blue and green.
    /// </summary>
    static internal unsafe void A8_7toRGB(IMAGEc* im, UInt32* r_ptr, UInt32* g_ptr, UInt32* b_ptr)
    {
        int i;
        Int32 r, g, b;

        int sign = 0x7fffffff;
        sign = (1 << ((im)->bits - 1)) - 1;

        if ((im)->iec_type < 3 || (im)->transform != 0x5C)
            return;

        for (i = 0; i < (im)->pixels; i++)
        {
            r = (Int32)r_ptr[i];
            g = (Int32)g_ptr[i] - sign;
            b = (Int32)b_ptr[i] - sign;
            g += b >> 2;
            g_ptr[i] = (UInt32)(r - ((g * 2 + b) >> 2));
            b_ptr[i] = (UInt32)(b + g_ptr[i]);
            r_ptr[i] = (UInt32)(g + g_ptr[i]);
        }

        (im)->bits--;
        (im)->pbits--;
        (im)->chroma_center--;
        (im)->transform = 1;
    }
    /// <summary>
    /// Type 0x5D. As A8_7toRGB with blue stored negated and the base in b_ptr; g_ptr takes blue and
    /// r_ptr green, each plus the base.
    /// </summary>
    static internal unsafe void A8_8toRGB(IMAGEc* im, UInt32* r_ptr, UInt32* g_ptr, UInt32* b_ptr)
    {
        int i;
        Int32 r, g, b;

        int sign = 0x7fffffff;
        sign = (1 << ((im)->bits - 1)) - 1;

        if ((im)->iec_type < 3 || (im)->transform != 0x5D)
            return;

        for (i = 0; i < (im)->pixels; i++)
        {
            r = (Int32)r_ptr[i];
            g = (Int32)g_ptr[i] - sign;
            b = -(Int32)b_ptr[i] + sign;
            g += b >> 2;
            b_ptr[i] = (UInt32)(r - ((g * 2 + b) >> 2));
            g_ptr[i] = (UInt32)(b + b_ptr[i]);
            r_ptr[i] = (UInt32)(g + b_ptr[i]);
        }

        (im)->bits--;
        (im)->pbits--;
        (im)->chroma_center--;
        (im)->transform = 1;
    }
    /// <summary>
    /// Type 0x52. As A9_5toRGB, but the outputs cross: b_ptr gets green plus base and g_ptr blue
    /// plus base.
    /// </summary>
    static internal unsafe void A7_9toRGB(IMAGEc* im, UInt32* r_ptr, UInt32* g_ptr, UInt32* b_ptr)
    {
        int i;
        Int32 r, g, b;

        int sign = 0x7fffffff;
        sign = (1 << ((im)->bits - 1)) - 1;

        if ((im)->iec_type < 3 || (im)->transform != 0x52)
            return;

        for (i = 0; i < (im)->pixels; i++)
        {
            r = (Int32)r_ptr[i];
            g = -(Int32)g_ptr[i] + sign;
            b = (Int32)b_ptr[i] - sign;
            b += g >> 2;
            r_ptr[i] = (UInt32)(r - ((b * 2 + g) >> 2));
            b_ptr[i] = (UInt32)(r_ptr[i] + g);
            g_ptr[i] = (UInt32)(b + r_ptr[i]);
        }

        (im)->bits--;
        (im)->pbits--;
        (im)->chroma_center--;
        (im)->transform = 1;
    }

    /// <summary>
    /// Type 0x6B, the code A9_10toRGB also accepts. Blue is lifted by half of green; the base r -
    /// ((2b + g) &gt;&gt; 2) goes to g_ptr, and r_ptr and b_ptr add green and blue.
    /// </summary>
    static internal unsafe void _A9_10toRGB(IMAGEc* im, UInt32* r_ptr, UInt32* g_ptr, UInt32* b_ptr)
    {
        int i;
        Int32 r, g, b;

        int sign = 0x7fffffff;
        sign = (1 << ((im)->bits - 1)) - 1;

        if ((im)->iec_type < 3 || (im)->transform != 0x6b)
            return;

        for (i = 0; i < (im)->pixels; i++)
        {
            r = (Int32)r_ptr[i];
            g = (Int32)g_ptr[i] - sign;
            b = (Int32)b_ptr[i] - sign;
            b += g >> 1;
            g_ptr[i] = (UInt32)(r - ((b * 2 + g) >> 2));
            r_ptr[i] = (UInt32)(g + g_ptr[i]);
            b_ptr[i] = (UInt32)(b + g_ptr[i]);
        }

        (im)->bits--;
        (im)->pbits--;
        (im)->chroma_center--;
        (im)->transform = 1;
    }

    /// <summary>
    /// Type 0x6B. A chain of half steps replaces the single base: tmp is r minus half of green,
    /// b_ptr gets green plus tmp, g_ptr tmp minus half of blue, r_ptr blue plus that g_ptr.
    /// </summary>
    static internal unsafe void A9_10toRGB(IMAGEc* im, UInt32* r_ptr, UInt32* g_ptr, UInt32* b_ptr)
    {
        int i;
        Int32 r, g, b;
        Int32 tmp;

        int sign = 0x7fffffff;
        sign = (1 << ((im)->bits - 1)) - 1;

        if ((im)->iec_type < 3 || (im)->transform != 0x6b)
            return;

        for (i = 0; i < (im)->pixels; i++)
        {
            r = (Int32)r_ptr[i];
            g = (Int32)g_ptr[i] - sign;
            b = (Int32)b_ptr[i] - sign;

            // Bits 9, r 100, green plane 259, blue plane 253: g 4, b -2, tmp 98, b_ptr 102, g_ptr
            // 98 - (-1) = 99, r_ptr 97.
            tmp = r - (g >> 1);
            b_ptr[i] = (UInt32)(g + tmp);
            g_ptr[i] = (UInt32)(tmp - (b >> 1));
            // Reads the g_ptr value written just above, so it must stay after that line.
            r_ptr[i] = (UInt32)(b + g_ptr[i]);

        }

        (im)->bits--;
        (im)->pbits--;
        (im)->chroma_center--;
        (im)->transform = 1;
    }
    /// <summary>
    /// Type 0x54, also accepted by A7_11toRGB. Blue is lifted by half of green; the base r - ((2b +
    /// g) &gt;&gt; 2) goes to b_ptr, and r_ptr and g_ptr add green and blue.
    /// </summary>
    static internal unsafe void _A7_11toRGB(IMAGEc* im, UInt32* r_ptr, UInt32* g_ptr, UInt32* b_ptr)
    {
        int i;
        Int32 r, g, b;

        int sign = 0x7fffffff;
        sign = (1 << ((im)->bits - 1)) - 1;

        if ((im)->iec_type < 3 || (im)->transform != 0x54)
            return;

        for (i = 0; i < (im)->pixels; i++)
        {
            r = (Int32)r_ptr[i];
            g = (Int32)g_ptr[i] - sign;
            b = (Int32)b_ptr[i] - sign;
            b += g >> 1;
            b_ptr[i] = (UInt32)(r - ((b * 2 + g) >> 2));
            r_ptr[i] = (UInt32)(g + b_ptr[i]);
            g_ptr[i] = (UInt32)(b + b_ptr[i]);
        }

        (im)->bits--;
        (im)->pbits--;
        (im)->chroma_center--;
        (im)->transform = 1;
    }

    /// <summary>
    /// Type 0x54. Mirror of A9_10toRGB's chain with the differences swapped: tmp uses half of blue,
    /// g_ptr gets blue plus tmp, b_ptr tmp minus half of green, r_ptr green plus that b_ptr.
    /// </summary>
    static internal unsafe void A7_11toRGB(IMAGEc* im, UInt32* r_ptr, UInt32* g_ptr, UInt32* b_ptr)
    {
        int i;
        Int32 r, g, b;
        Int32 tmp;

        int sign = 0x7fffffff;
        sign = (1 << ((im)->bits - 1)) - 1;

        if ((im)->iec_type < 3 || (im)->transform != 0x54)
            return;

        for (i = 0; i < (im)->pixels; i++)
        {
            r = (Int32)r_ptr[i];
            g = (Int32)g_ptr[i] - sign;
            b = (Int32)b_ptr[i] - sign;

            // Bits 9, r 100, green 4, blue -2: tmp 101, g_ptr 99, b_ptr 99, r_ptr 103.
            tmp = r - (b >> 1);
            g_ptr[i] = (UInt32)(b + tmp);
            b_ptr[i] = (UInt32)(tmp - (g >> 1));
            r_ptr[i] = (UInt32)(g + b_ptr[i]);
        }

        (im)->bits--;
        (im)->pbits--;
        (im)->chroma_center--;
        (im)->transform = 1;
    }
}
