internal unsafe partial class Module1
{
    /// <summary>
    /// Zeroed picture header from the C heap; DeleteHeader frees it.
    /// </summary>
    internal static PicHeader* CreateHeader()
    {
        return (PicHeader*)calloc(1, (uint)sizeof(PicHeader));
    }

    /// <summary>
    /// Zeroed global header from the C heap; DeleteGlobalHeader frees it.
    /// </summary>
    internal static GlobalPicHeader* CreateGlobalHeader()
    {
        return (GlobalPicHeader*)calloc(1, (uint)sizeof(GlobalPicHeader));
    }
}
