using System.Runtime.InteropServices;

/// <summary>
/// Compression settings: proposed by the caller, shown and changed by ConfigForm, handed to EncodePic.
/// The first fields keep fixed offsets, which the C side (stubs/SyvaRix) reads too.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public unsafe struct AutoConfig
{
    public int compressionMode;        // 0: coding method: 0 LOCO, 1 TSIP, 3 HXC, 4 HXC2, 5 bit plane, 6 CoBaLP2
    public int HXCtolAuto;             // 4
    public uint maxTileWidth;          // 8
    public int histogramType;          // 12
    public int tableCoder;             // 16
    public byte rct_auto_pred_mode;    // 20: prediction 0..6 as ContextMixing.LOCO_*
    public RCT_AutoTable rct_auto_pred_table; // 21
    public sbyte rct_inv_mode;         // 22
    public RCT_AutoTable nopred_rct_auto_pred_table;  // table used when prediction is off
    public RCT_AutoTable last_rct_auto_pred_table;    // table used with prediction
    public bool skipRLC;
    public bool skipPostBWT;
    public bool skipPrecode;
    public bool useZeroRLC;
    public bool useT4;
    public bool dirPredActive;
    public bool dirPredBActive;
    public bool PredRActive;
    public bool tmActive;
    public bool constLines;
    public bool significanceFlagOn;
    public bool colFlagsOn;
    public bool predFlagsOn;
    public int HXC2auto;
    public int indexCoding;
    public int indexAdjacency;
    public int indexUseArith;
    public int paletteSortingType;     // 1 luminance, otherwise GRB
    public int cpalInterleaving;       // Tile2.cpal*
    public int useSeparateChannelCoding;
    public int EOB_CODE;               // != 0: arithmetic coding, else Huffman
    public uint hxcTolerance;
    public uint toleranceOffset1;
    public uint toleranceOffset2;
    public uint incFactorPred;
    public uint incFactorPred2;
    public uint iFreset;
    public uint iFMaxCount;
    public uint MoveToFront;
    public uint tolHXC2Pred0R, tolHXC2Pred0G, tolHXC2Pred0B, tolHXC2Pred0A;
    public uint tolHXC2Pred1R, tolHXC2Pred1G, tolHXC2Pred1B, tolHXC2Pred1A;
    public uint tolHXC2Pred2R, tolHXC2Pred2G, tolHXC2Pred2B, tolHXC2Pred2A;
    public uint tolHXC2Pred3R, tolHXC2Pred3G, tolHXC2Pred3B, tolHXC2Pred3A;
    public uint tolHXC2Pred4R, tolHXC2Pred4G, tolHXC2Pred4B, tolHXC2Pred4A;
    public uint tolHXC2Pred5R, tolHXC2Pred5G, tolHXC2Pred5B, tolHXC2Pred5A;
}
