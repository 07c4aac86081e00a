/// <summary>Adaptive model of the arithmetic coder: H is the cumulative count table.</summary>
unsafe struct acModell
{
    public uint* H;
}
/// <summary>
/// State of the arithmetic coder: low and scale bound the interval in a 30-bit code space,
/// buffer_bits counts pending follow bits, v is the decoder's window.
/// </summary>
unsafe struct acState
{
    public uint low;
    public uint scale;
    public uint buffer_bits;
    public uint v;
}
