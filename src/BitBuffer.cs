using System.Runtime.InteropServices;

/// <summary>
/// Bit buffer of the native library over a C stream: bits are collected MSB first in one byte.
/// BufferOpenWrite binds it to a stream opened for reading or writing; BufferClose flushes the
/// last, partly filled byte of a written stream. The C side (stubs/SyvaRix) declares the same layout.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
unsafe struct BitBuffer
{
    public _iobuf* file;
    public uint bits;
    public int bitCount;
    public int writing;
}
