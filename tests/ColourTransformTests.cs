/*
 * Checks that every forward colour transform in Pairs, applied to a fixed set of 8-bit planes,
 * stores its code and a bit depth of 9 in the image record. It also checks that the matching
 * inverse restores both the planes and the record exactly. A second test checks that the inverse
 * changes nothing when the record carries another transform's code or an iec_type of 2. Planes and
 * Record build fresh inputs for each pair, and Run pins the record and planes so that the
 * pointer-taking inverse can work on managed arrays.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

public unsafe class ColourTransformTests
{
    /// <summary>
    /// The planes are passed by ref, so a forward transform may replace the arrays; callers pass
    /// the elements of p, so any replacement lands back in p.
    /// </summary>
    delegate void Forward(ref IMAGEc im, ref int[] r, ref int[] g, ref int[] b);
    delegate void Inverse(IMAGEc* im, uint* r, uint* g, uint* b);

    // Every forward transform with the inverse that undoes it and the code it records.
    static readonly (string name, Forward fwd, Inverse inv, int code)[] Pairs =
    {
        ("A9_10", Module1.RGBtoA9_10, Module1.A9_10toRGB, 107),
        ("_A7_11", Module1._RGBtoA7_11, Module1._A7_11toRGB, 84),
        ("A7_11", Module1.RGBtoA7_11, Module1.A7_11toRGB, 84),
        ("_A8_12", Module1._RGBtoA8_12, Module1._A8_12toRGB, 97),
        ("A8_12", Module1.RGBtoA8_12, Module1.A8_12toRGB, 97),
        ("B1_1", Module1.RGBtoB1_1, Module1.B1_1toRGB, 110),
        ("B1_2", Module1.RGBtoB1_2, Module1.B1_2toRGB, 111),
        ("B2_1", Module1.RGBtoB2_1, Module1.B2_1toRGB, 112),
        ("B2_3", Module1.RGBtoB2_3, Module1.B2_3toRGB, 113),
        ("B3_2", Module1.RGBtoB3_2, Module1.B3_2toRGB, 114),
        ("B3_3", Module1.RGBtoB3_3, Module1.B3_3toRGB, 115),
        ("B4_1", Module1.RGBtoB4_1, Module1.B4_1toRGB, 116),
        ("B5_2", Module1.RGBtoB5_2, Module1.B5_2toRGB, 117),
        ("B6_3", Module1.RGBtoB6_3, Module1.B6_3toRGB, 118),
        ("PEI09", Module1.RGBtoPEI09, Module1.PEI09toRGB, 119),
    };

    // Every combination of the 8-bit extremes and mid values, then a sweep over 0..255 per channel.
    static int[][] Planes()
    {
        // Six edge values give 6 × 6 × 6 = 216 combinations, and the sweep adds 256 more, so each
        // plane holds 472 entries.
        int[] edges = { 0, 1, 127, 128, 254, 255 };
        var r = new List<int>(); var g = new List<int>(); var b = new List<int>();
        foreach (int x in edges) foreach (int y in edges) foreach (int z in edges) { r.Add(x); g.Add(y); b.Add(z); }
        // Green runs opposite to red, and blue steps by 37 modulo 256; because 37 is odd, blue
        // also visits each of 0..255 exactly once.
        for (int i = 0; i < 256; i++) { r.Add(i); g.Add(255 - i); b.Add(i * 37 & 255); }
        return new[] { r.ToArray(), g.ToArray(), b.ToArray() };
    }

    /// <summary>
    /// pixels must match the plane length; the other fields are the starting values that Same
    /// compares once the inverse has run.
    /// </summary>
    static IMAGEc Record(int n) =>
        new IMAGEc { iec_type = 3, transform = 1, pixels = n, awidth = 5, bits = 8, pbits = 10, chroma_center = 12 };

    static void Run(Inverse inv, ref IMAGEc im, int[][] p)
    {
        // fixed stops the garbage collector from moving the struct and arrays during the
        // native-style call; the int planes are reinterpreted as uint, which leaves values 0..255
        // bit-identical.
        fixed (IMAGEc* pim = &im)
        fixed (int* r = p[0], g = p[1], b = p[2])
            inv(pim, (uint*)r, (uint*)g, (uint*)b);
    }

    static void Same(IMAGEc want, IMAGEc got, string what)
    {
        // Struct Equals compares every field; the message prints the fields most likely to differ.
        Assert.True(want.Equals(got), what + ": record " + got.transform + "/" + got.bits + "/" + got.pbits + "/" + got.chroma_center + "/" + got.pixels);
    }

    static void SamePlanes(int[][] want, int[][] got, string what)
    {
        for (int c = 0; c < 3; c++)
            Assert.True(want[c].SequenceEqual(got[c]), what + ": plane " + c);
    }

    [Fact]
    public void EveryForwardTransformIsUndoneByItsInverse()
    {
        foreach (var (name, fwd, inv, code) in Pairs)
        {
            // Planes is called twice so that orig stays untouched as the reference while p is
            // transformed.
            int[][] orig = Planes(), p = Planes();
            // IMAGEc is a struct, so start is a copy and keeps the original record while im
            // changes.
            IMAGEc start = Record(p[0].Length), im = start;

            fwd(ref im, ref p[0], ref p[1], ref p[2]);
            Assert.Equal(code, im.transform);
            Assert.Equal(9, im.bits);

            Run(inv, ref im, p);
            SamePlanes(orig, p, name);
            Same(start, im, name);
        }
    }

    [Fact]
    public void InverseLeavesForeignOrNarrowImagesAlone()
    {
        foreach (var (name, fwd, inv, code) in Pairs)
        {
            int[][] p = Planes();
            IMAGEc im = Record(p[0].Length);
            fwd(ref im, ref p[0], ref p[1], ref p[2]);

            // A code of another transform: planes and record stay as they are.
            im.transform = code == 119 ? 118 : 119;
            // The snapshots are taken after the forward step, because the inverse must leave this
            // transformed state exactly as it is.
            IMAGEc before = im; int[][] kept = Copy(p);
            Run(inv, ref im, p);
            SamePlanes(kept, p, name + " foreign code");
            Same(before, im, name + " foreign code");

            // The right code but only two channels: nothing happens.
            im.transform = code; im.iec_type = 2;
            // p is unchanged by the foreign-code run, so kept is still the right reference for
            // this check.
            before = im;
            Run(inv, ref im, p);
            SamePlanes(kept, p, name + " two channels");
            Same(before, im, name + " two channels");
        }
    }

    static int[][] Copy(int[][] p) => new[] { (int[])p[0].Clone(), (int[])p[1].Clone(), (int[])p[2].Clone() };
}
