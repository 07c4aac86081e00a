/*
 * Reversible colour transforms, run in place on three parallel integer channel arrays, with
 * inverse transforms back to RGB. Each forward method acts only when im.iec_type is at least 3 and
 * im.transform is 1. It rewrites the arrays so that one holds a luma-like or passed-through
 * channel and the others hold channel differences raised by offset = 2^bits - 1. It then adds one
 * to im.bits and to pbits and/or chroma_center, and records a transform code. Each inverse acts
 * only when im.transform equals its own code, rebuilds R, G and B, lowers bits, pbits and
 * chroma_center by one and resets transform to 1. im.transform is therefore the state that decides
 * which method may run next, and a call in any other state does nothing.
 */
using System.Windows.Forms;

static partial class Module1
{
    /// <summary>
    /// Lifting transform: R-G is taken, half of it is added to G to form mid, B-mid is taken, and
    /// half of that is added to mid to give luma. Each step adds a shifted copy of a value that is
    /// kept, so luma, B-mid and R-G are enough to rebuild R, G and B exactly by running the steps
    /// backwards.
    /// </summary>
    public static void RGBtoA9_10(ref IMAGEc im, ref int[] r_ptr, ref int[] g_ptr, ref int[] b_ptr)
    {
        int i;

        int bm;
        int mid;
        int rg;

        uint offset;

        if (im.iec_type >= 3 && im.transform == 1)
        {

            // Computed from bits before the increment below. With bits = 8, offset is 255, which
            // moves a difference of 0..255 values (-255..255) to 0..510, inside the 9-bit range
            // after widening.
            offset = (uint)((1 << im.bits) - 1);

            for (i = 0; i <= im.pixels - 1; i++)
            {

                // Example with R=200, G=100, B=50: rg = 100, mid = 150, bm = -100, luma = 150 +
                // (-50) = 100. >> on a negative int rounds toward minus infinity (-101 >> 1 is
                // -51), so an exact inverse must subtract the very same shifted value.
                rg = r_ptr[i] - g_ptr[i];
                mid = g_ptr[i] + (rg >> 1);
                bm = b_ptr[i] - mid;

                int luma = mid + (bm >> 1);

                // The first array now holds luma, the second B-mid and the third R-G. In the
                // example with bits = 8 the outputs are 100, 155 and 355.
                r_ptr[i] = luma;
                g_ptr[i] = bm + (int)offset;
                b_ptr[i] = rg + (int)offset;
            }

            // Setting transform to 107 means the transform == 1 guard blocks a second pass over
            // data that is already transformed.
            im.bits = im.bits + 1;
            im.pbits = im.pbits + 1;
            im.chroma_center = im.chroma_center + 1;
            im.transform = 107;
        }
    }

    public static void _RGBtoA7_11(ref IMAGEc im, ref int[] r_ptr, ref int[] g_ptr, ref int[] b_ptr)
    {
        int i;

        int rb;
        int gb;

        uint offset;

        if (im.iec_type >= 3 && im.transform == 1)
        {

            offset = (uint)((1 << im.bits) - 1);

            for (i = 0; i <= im.pixels - 1; i++)
            {

                rb = r_ptr[i] - b_ptr[i];
                gb = g_ptr[i] - b_ptr[i];

                // + binds tighter than >>, so this is B + ((2*(G-B) + (R-B)) >> 2), about (R + 2G
                // + B) / 4. With R=200, G=100, B=50: rb = 150, gb = 50, luma = 50 + (250 >> 2) =
                // 112.
                int luma = b_ptr[i] + ((gb << 1) + rb >> 2);

                // gb is reduced by half of rb only after luma has used the raw value. Here gb
                // becomes 50 - 75 = -25, stored as 230 with offset 255.
                gb = gb - (rb >> 1);

                r_ptr[i] = luma;
                g_ptr[i] = rb + (int)offset;
                b_ptr[i] = gb + (int)offset;
            }

            im.bits = im.bits + 1;
            im.pbits = im.pbits + 1;
            im.chroma_center = im.chroma_center + 1;
            // RGBtoA7_11 sets the same code 84, so the code alone does not tell which of the two
            // produced the data.
            im.transform = 84;
        }
    }

    public static void RGBtoA7_11(ref IMAGEc im, ref int[] r_ptr, ref int[] g_ptr, ref int[] b_ptr)
    {
        int i;

        int gm;
        int mid;
        int rb;

        uint offset;

        if (im.iec_type >= 3 && im.transform == 1)
        {

            offset = (uint)((1 << im.bits) - 1);

            for (i = 0; i <= im.pixels - 1; i++)
            {

                // Same lifting pattern as RGBtoA9_10, with the R-B pair taken first and G lifted
                // against their midpoint. R=200, G=100, B=50 gives rb = 150, mid = 125, gm = -25,
                // luma = 125 + (-13) = 112.
                rb = r_ptr[i] - b_ptr[i];
                mid = b_ptr[i] + (rb >> 1);
                gm = g_ptr[i] - mid;

                int luma = mid + (gm >> 1);

                r_ptr[i] = luma;
                g_ptr[i] = rb + (int)offset;
                b_ptr[i] = gm + (int)offset;
            }

            im.bits = im.bits + 1;
            im.pbits = im.pbits + 1;
            im.chroma_center = im.chroma_center + 1;
            im.transform = 84;
        }
    }

    public static void _RGBtoA8_12(ref IMAGEc im, ref int[] r_ptr, ref int[] g_ptr, ref int[] b_ptr)
    {
        int i;

        int rg;
        int bg;

        uint offset;

        if ((im.iec_type >= 3) && (im.transform == 1))
        {

            offset = (uint)((1 << im.bits) - 1);

            for (i = 0; i <= im.pixels - 1; i++)
            {

                bg = b_ptr[i] - g_ptr[i];
                rg = r_ptr[i] - g_ptr[i];

                // Weighted toward red: G + (2(R-G) + (B-G)) / 4 is about (2R + G + B) / 4. With
                // R=200, G=100, B=50: rg = 100, bg = -50, 150 >> 2 = 37, luma = 137.
                int luma = g_ptr[i] + ((rg << 1) + bg >> 2);

                // rg loses half of bg (here 100 - (-25) = 125) before it is stored, while bg is
                // stored unchanged.
                rg = rg - (bg >> 1);

                r_ptr[i] = luma;
                g_ptr[i] = rg + (int)offset;
                b_ptr[i] = bg + (int)offset;
            }

            im.bits = im.bits + 1;
            im.pbits = im.pbits + 1;
            im.chroma_center = im.chroma_center + 1;
            // Shares code 97 with RGBtoA8_12.
            im.transform = 97;
        }
    }

    public static void RGBtoA8_12(ref IMAGEc im, ref int[] r_ptr, ref int[] g_ptr, ref int[] b_ptr)
    {
        int i;

        int rm;
        int mid;
        int gb;

        uint offset;

        if ((im.iec_type >= 3) && (im.transform == 1))
        {

            offset = (uint)((1 << im.bits) - 1);

            for (i = 0; i <= im.pixels - 1; i++)
            {

                // G and B are paired first, and R is lifted against their midpoint. With R=200,
                // G=100, B=50: gb = 50, mid = 75, rm = 125, luma = 75 + 62 = 137.
                gb = g_ptr[i] - b_ptr[i];

                mid = b_ptr[i] + (gb >> 1);
                rm = r_ptr[i] - mid;

                int luma = mid + (rm >> 1);

                r_ptr[i] = luma;
                g_ptr[i] = rm + (int)offset;
                // Negating gb stores B-G instead of G-B, which has the same range once offset is
                // added. In the example the stored value is -50 + 255 = 205.
                b_ptr[i] = -gb + (int)offset;
            }

            im.bits = im.bits + 1;
            im.pbits = im.pbits + 1;
            im.chroma_center = im.chroma_center + 1;
            im.transform = 97;
        }
    }

    public static void RGBtoB1_1(ref IMAGEc im, ref int[] r_ptr, ref int[] g_ptr, ref int[] b_ptr)
    {
        int i;

        int blue;
        int rg;
        int green;

        uint offset;

        if ((im.iec_type >= 3) && (im.transform == 1))
        {

            offset = (uint)((1 << im.bits) - 1);

            for (i = 0; i <= im.pixels - 1; i++)
            {

                // Only one difference is formed: the first array takes G, the second R-G plus
                // offset, and B passes through.
                green = g_ptr[i];
                rg = r_ptr[i] - g_ptr[i];
                blue = b_ptr[i];

                r_ptr[i] = green;
                g_ptr[i] = rg + (int)offset;
                b_ptr[i] = blue;
            }
            // pbits is raised but not chroma_center. Across the B transforms, pbits goes up when
            // the difference lands in the second array, and chroma_center goes up when it lands in
            // the third.
            im.bits = im.bits + 1;
            im.pbits = im.pbits + 1;
            im.transform = 110;
        }
    }

    public static void RGBtoB1_2(ref IMAGEc im, ref int[] r_ptr, ref int[] g_ptr, ref int[] b_ptr)
    {
        int i;

        int red;
        int bg;
        int green;

        uint offset;

        if ((im.iec_type >= 3) && (im.transform == 1))
        {

            offset = (uint)((1 << im.bits) - 1);

            for (i = 0; i <= im.pixels - 1; i++)
            {

                green = g_ptr[i];
                bg = b_ptr[i] - g_ptr[i];
                red = r_ptr[i];

                // Red and green pass through, and only the third array changes. With bits 8, G=100
                // and B=50 it stores 205.
                r_ptr[i] = red;
                g_ptr[i] = green;
                b_ptr[i] = bg + (int)offset;
            }

            // The difference sits in the third array, so chroma_center rises instead of pbits.
            im.chroma_center = im.chroma_center + 1;
            im.bits = im.bits + 1;
            im.transform = 111;
        }
    }

    public static void RGBtoB2_1(ref IMAGEc im, ref int[] r_ptr, ref int[] g_ptr, ref int[] b_ptr)
    {
        int i;

        int blue;
        int gr;
        int red;

        uint offset;

        if ((im.iec_type >= 3) && (im.transform == 1))
        {

            offset = (uint)((1 << im.bits) - 1);

            for (i = 0; i <= im.pixels - 1; i++)
            {

                red = r_ptr[i];
                gr = g_ptr[i] - r_ptr[i];
                blue = b_ptr[i];

                r_ptr[i] = red;
                // -gr equals R-G, so the stored value matches RGBtoB1_1's second array, but here
                // the first array keeps R as the reference. R=200 and G=100 store 355.
                g_ptr[i] = -gr + (int)offset;
                b_ptr[i] = blue;
            }

            im.bits = im.bits + 1;
            im.pbits = im.pbits + 1;
            im.transform = 112;
        }
    }

    public static void RGBtoB2_3(ref IMAGEc im, ref int[] r_ptr, ref int[] g_ptr, ref int[] b_ptr)
    {
        int i;

        int green;
        int br;
        int red;

        uint offset;

        if ((im.iec_type >= 3) && (im.transform == 1))
        {

            offset = (uint)((1 << im.bits) - 1);

            for (i = 0; i <= im.pixels - 1; i++)
            {

                red = r_ptr[i];
                br = b_ptr[i] - r_ptr[i];
                green = g_ptr[i];

                r_ptr[i] = red;
                g_ptr[i] = green;
                // -br is R-B. R stays in the first array as the reference, and G passes through.
                b_ptr[i] = -br + (int)offset;
            }

            im.chroma_center = im.chroma_center + 1;
            im.bits = im.bits + 1;
            im.transform = 113;
        }
    }

    public static void RGBtoB3_2(ref IMAGEc im, ref int[] r_ptr, ref int[] g_ptr, ref int[] b_ptr)
    {
        int i;

        int red;
        int gb;
        int blue;

        uint offset;

        if ((im.iec_type >= 3) && (im.transform == 1))
        {

            offset = (uint)((1 << im.bits) - 1);

            for (i = 0; i <= im.pixels - 1; i++)
            {

                blue = b_ptr[i];
                gb = g_ptr[i] - b_ptr[i];
                red = r_ptr[i];

                r_ptr[i] = red;
                // -gb is B-G. B stays in the third array, so G = B - (stored - offset).
                g_ptr[i] = -gb + (int)offset;
                b_ptr[i] = blue;
            }

            im.pbits = im.pbits + 1;
            im.bits = im.bits + 1;
            im.transform = 114;
        }
    }

    public static void RGBtoB3_3(ref IMAGEc im, ref int[] r_ptr, ref int[] g_ptr, ref int[] b_ptr)
    {
        int i;

        int green;
        int rb;
        int blue;

        uint offset;

        if ((im.iec_type >= 3) && (im.transform == 1))
        {

            offset = (uint)((1 << im.bits) - 1);

            for (i = 0; i <= im.pixels - 1; i++)
            {

                blue = b_ptr[i];
                rb = r_ptr[i] - b_ptr[i];
                green = g_ptr[i];

                // G moves into the first array and R-B goes to the second. B keeps its place as
                // the reference for R.
                r_ptr[i] = green;
                g_ptr[i] = rb + (int)offset;
                b_ptr[i] = blue;
            }

            im.bits = im.bits + 1;
            im.pbits = im.pbits + 1;
            im.transform = 115;
        }
    }

    public static void RGBtoB4_1(ref IMAGEc im, ref int[] r_ptr, ref int[] g_ptr, ref int[] b_ptr)
    {
        int i;

        int rg;
        int mid;
        int blue;

        uint offset;

        if ((im.iec_type >= 3) && (im.transform == 1))
        {

            offset = (uint)((1 << im.bits) - 1);

            for (i = 0; i <= im.pixels - 1; i++)
            {

                rg = r_ptr[i] - g_ptr[i];
                blue = b_ptr[i];

                // mid is G plus half of R-G, rounded down. With R=200 and G=100 it is 150. G = mid
                // - (rg >> 1) and R = rg + G recover both channels.
                mid = g_ptr[i] + (rg >> 1);

                r_ptr[i] = mid;
                g_ptr[i] = rg + (int)offset;
                b_ptr[i] = blue;
            }
            im.bits = im.bits + 1;
            im.pbits = im.pbits + 1;
            im.transform = 116;
        }
    }

    public static void RGBtoB5_2(ref IMAGEc im, ref int[] r_ptr, ref int[] g_ptr, ref int[] b_ptr)
    {
        int i;

        int gb;
        int mid;
        int red;

        uint offset;

        if ((im.iec_type >= 3) && (im.transform == 1))
        {

            offset = (uint)((1 << im.bits) - 1);

            for (i = 0; i <= im.pixels - 1; i++)
            {

                gb = g_ptr[i] - b_ptr[i];
                red = r_ptr[i];

                // G is replaced by the midpoint of G and B. R=200, G=100, B=50 gives gb = 50, mid
                // = 75 and a third value of -50 + 255 = 205.
                mid = b_ptr[i] + (gb >> 1);

                r_ptr[i] = red;
                g_ptr[i] = mid;
                b_ptr[i] = -gb + (int)offset;
            }

            im.chroma_center = im.chroma_center + 1;
            im.bits = im.bits + 1;
            im.transform = 117;
        }
    }

    public static void RGBtoB6_3(ref IMAGEc im, ref int[] r_ptr, ref int[] g_ptr, ref int[] b_ptr)
    {
        int i;

        int rb;
        int mid;
        int green;

        uint offset;

        if ((im.iec_type >= 3) && (im.transform == 1))
        {

            offset = (uint)((1 << im.bits) - 1);

            for (i = 0; i <= im.pixels - 1; i++)
            {

                rb = r_ptr[i] - b_ptr[i];
                green = g_ptr[i];

                // The first array takes the R-B midpoint, and G moves to the third array. With
                // R=200 and B=50: rb = 150 and mid = 125.
                mid = b_ptr[i] + (rb >> 1);

                r_ptr[i] = mid;
                g_ptr[i] = rb + (int)offset;
                b_ptr[i] = green;
            }

            im.bits = im.bits + 1;
            im.pbits = im.pbits + 1;
            im.transform = 118;
        }
    }
    public static void RGBtoPEI09(ref IMAGEc im, ref int[] r_ptr, ref int[] g_ptr, ref int[] b_ptr)
	{
		int i;
		
        int bDiff;
		int rg;
		
        uint offset;
		
		if ((im.iec_type >= 3) && (im.transform == 1))
		{
			
            offset = (uint)((1 << im.bits) - 1);

			for (i = 0; i <= im.pixels - 1; i++)
			{

                rg = r_ptr[i] - g_ptr[i];
                // 87 + 169 = 256, so the shifted sum is a weighted mean of R and G, and bDiff is B
                // minus that mean. For non-negative channels the uint cast leaves this as division
                // by 256 rounded down. R=200, G=100, B=50: 17400 + 16900 = 34300, >> 8 gives 133,
                // bDiff = -83.
                bDiff = b_ptr[i] - (int)((uint)((r_ptr[i] * 87) + (g_ptr[i] * 169)) >> 8);

                // This shift is signed and rounds toward minus infinity. In the example, 8600 -
                // 2407 = 6193, >> 8 gives 24, and luma = 124.
                int luma = g_ptr[i] + (((rg * 86) + (bDiff * 29)) >> 8);

                // With bits = 8 the outputs are 124, 172 and 355.
                r_ptr[i] = luma;
				g_ptr[i] = bDiff + (int)offset;
				b_ptr[i] = rg + (int)offset;
			}
			
            im.bits = im.bits + 1;
			im.pbits = im.pbits + 1;
			im.chroma_center = im.chroma_center + 1;
            im.transform = 119;
		}
	}
    public static void A1_1toRGB(ref IMAGEc im, ref int[] r_ptr, ref int[] g_ptr, ref int[] b_ptr)
    {
        int i;

        // Uses bits - 1 because the forward step raised bits. At bits = 9 offset is 255, the value
        // a forward transform used at bits = 8.
        int offset = (1 << (im.bits - 1)) - 1;

        int bDiff;
        int rDiff;

        if ((im.iec_type >= 3) && (im.transform == 2))
        {

            for (i = 0; i <= im.pixels - 1; i++)
            {

                // Expects G in the first array, R-G + offset in the second and B-G + offset in the
                // third. Both differences are read before g_ptr is overwritten.
                rDiff = g_ptr[i] - offset;
                bDiff = b_ptr[i] - offset;

                int luma = r_ptr[i];

                // G is written first because the next two lines rebuild R and B from g_ptr[i]. At
                // bits 9, inputs 100, 355, 205 give G = 100, R = 200, B = 50.
                g_ptr[i] = luma;
                r_ptr[i] = rDiff + g_ptr[i];
                b_ptr[i] = bDiff + g_ptr[i];
            }
            // Resets transform to 1, the only state in which the forward methods here act.
            im.bits = im.bits - 1;
            im.pbits = im.pbits - 1;
            im.chroma_center = im.chroma_center - 1;
            im.transform = 1;
        }
    }
    public static void A2_2toRGB(ref IMAGEc im, ref int[] r_ptr, ref int[] g_ptr, ref int[] b_ptr)
    {
        int i;

        int offset = (1 << (im.bits - 1)) - 1;

        int bDiff;
        int gDiff;

        // Each inverse matches exactly one code, here 15. Any other value leaves the image
        // untouched.
        if ((im.iec_type >= 3) && (im.transform == 15))
        {

            for (i = 0; i <= im.pixels - 1; i++)
            {

                // The second array holds R-G + offset, so offset minus it yields G-R. R is the
                // reference in the first array, and the third array holds B-R + offset.
                gDiff = -g_ptr[i] + offset;
                bDiff = b_ptr[i] - offset;

                int luma = r_ptr[i];

                r_ptr[i] = luma;
                g_ptr[i] = gDiff + r_ptr[i];
                b_ptr[i] = bDiff + r_ptr[i];
            }
            im.bits = im.bits - 1;
            im.pbits = im.pbits - 1;
            im.chroma_center = im.chroma_center - 1;
            im.transform = 1;
        }
    }
    public static void A3_3toRGB(ref IMAGEc im, ref int[] r_ptr, ref int[] g_ptr, ref int[] b_ptr)
    {
        int i;

        int offset = (1 << (im.bits - 1)) - 1;

        int gDiff;
        int rDiff;

        if ((im.iec_type >= 3) && (im.transform == 28))
        {

            for (i = 0; i <= im.pixels - 1; i++)
            {

                // B is the reference in the first array. The second holds R-B + offset, and the
                // third holds B-G + offset, which is negated back into G-B.
                rDiff = g_ptr[i] - offset;
                gDiff = -b_ptr[i] + offset;

                int luma = r_ptr[i];

                // b_ptr is written before r_ptr and g_ptr because both are rebuilt from it.
                b_ptr[i] = luma;
                r_ptr[i] = rDiff + b_ptr[i];
                g_ptr[i] = gDiff + b_ptr[i];
            }
            im.bits = im.bits - 1;
            im.pbits = im.pbits - 1;
            im.chroma_center = im.chroma_center - 1;
            im.transform = 1;
        }
    }
    public static void A1_4toRGB(ref IMAGEc im, ref int[] r_ptr, ref int[] g_ptr, ref int[] b_ptr)
    {
        int i;

        int bDiff;
        int rDiff;
        int offset = (1 << (im.bits - 1)) - 1;

        if ((im.iec_type >= 3) && (im.transform == 5))
        {

            for (i = 0; i <= im.pixels - 1; i++)
            {

                rDiff = g_ptr[i] - offset;
                bDiff = b_ptr[i] - offset;
                // Undoes a lifting step: the stored blue difference had a quarter of R-G removed,
                // so that quarter is added back from the recovered rDiff. At bits 9, g = 355 and b
                // = 230 give rDiff = 100 and bDiff = -25 + 25 = 0. With G = 100 this yields R =
                // 200 and B = 100.
                bDiff = bDiff + (rDiff >> 2);

                int luma = r_ptr[i];

                g_ptr[i] = luma;
                r_ptr[i] = rDiff + g_ptr[i];
                b_ptr[i] = bDiff + g_ptr[i];
            }
            im.bits = im.bits - 1;
            im.pbits = im.pbits - 1;
            im.chroma_center = im.chroma_center - 1;
            im.transform = 1;
        }
    }
    public static void A2_5toRGB(ref IMAGEc im, ref int[] r_ptr, ref int[] g_ptr, ref int[] b_ptr)
    {
        int i;

        int bDiff;
        int gDiff;
        int offset = (1 << (im.bits - 1)) - 1;

        if ((im.iec_type >= 3) && (im.transform == 18))
        {

            for (i = 0; i <= im.pixels - 1; i++)
            {

                gDiff = -g_ptr[i] + offset;
                bDiff = b_ptr[i] - offset;
                // The same correction, with G-R as the source of the quarter, so gDiff must be
                // decoded first.
                bDiff = bDiff + (gDiff >> 2);

                int luma = r_ptr[i];

                r_ptr[i] = luma;
                g_ptr[i] = gDiff + r_ptr[i];
                b_ptr[i] = bDiff + r_ptr[i];
            }
            im.bits = im.bits - 1;
            im.pbits = im.pbits - 1;
            im.chroma_center = im.chroma_center - 1;
            im.transform = 1;
        }
    }
    public static void A3_6toRGB(ref IMAGEc im, ref int[] r_ptr, ref int[] g_ptr, ref int[] b_ptr)
    {
        int i;

        int gDiff;
        int rDiff;
        int offset = (1 << (im.bits - 1)) - 1;

        if ((im.iec_type >= 3) && (im.transform == 31))
        {

            for (i = 0; i <= im.pixels - 1; i++)
            {

                rDiff = g_ptr[i] - offset;
                // Unlike A3_3toRGB, the third array is not negated here. It holds G-B minus a
                // quarter of R-B, plus offset, and the quarter is added back from rDiff.
                gDiff = b_ptr[i] - offset;
                gDiff = gDiff + (rDiff >> 2);

                int luma = r_ptr[i];

                b_ptr[i] = luma;
                r_ptr[i] = rDiff + b_ptr[i];
                g_ptr[i] = gDiff + b_ptr[i];
            }
            im.bits = im.bits - 1;
            im.pbits = im.pbits - 1;
            im.chroma_center = im.chroma_center - 1;
            im.transform = 1;
        }
    }
    public static void A1_7toRGB(ref IMAGEc im, ref int[] r_ptr, ref int[] g_ptr, ref int[] b_ptr)
    {
        int i;

        int rDiff;
        int bDiff;
        int offset = (1 << (im.bits - 1)) - 1;

        if ((im.iec_type >= 3) && (im.transform == 8))
        {

            for (i = 0; i <= im.pixels - 1; i++)
            {

                rDiff = g_ptr[i] - offset;
                bDiff = b_ptr[i] - offset;
                // Here the red difference carries the correction, taken from a quarter of the blue
                // difference. At bits 9, g = 230 and b = 355 give bDiff = 100 and rDiff = -25 + 25
                // = 0.
                rDiff = rDiff + (bDiff >> 2);

                int luma = r_ptr[i];

                g_ptr[i] = luma;
                // Both lines read only g_ptr[i] and locals, so once G is written their order does
                // not matter.
                b_ptr[i] = bDiff + g_ptr[i];
                r_ptr[i] = rDiff + g_ptr[i];
            }
            im.bits = im.bits - 1;
            im.pbits = im.pbits - 1;
            im.chroma_center = im.chroma_center - 1;
            im.transform = 1;
        }
    }
}
