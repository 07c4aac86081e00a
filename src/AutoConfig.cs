using System.Runtime.InteropServices;

/// <summary>
/// Compression settings: proposed by the caller, shown and changed by ConfigForm, handed to EncodePic.
/// The first fields keep fixed offsets, which the C side (stubs/SyvaRix) reads too:
/// InsertRCT reads rct_auto_pred_table as the signed byte at offset 21.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public unsafe struct AutoConfig
{
    public int NrTablesSet;            // 0: coding method (settingsortype): 0 LOCO, 1 TSIP, 3 HXC, 4 HXC2, 5 bit plane, 6 CoBaLP2
    public int predMode;               // 4
    public uint maxTileWidth;          // 8
    public int histogramType;          // 12
    public int tableCoder;             // 16
    public byte rct_auto_pred_mode;    // 20: prediction 0..6 as ContextMixing.LOCO_*
    public RCT_AutoTable rct_auto_pred_table; // 21
    public sbyte rct_inv_mode;         // 22
    // ---- placeholder members below (lead's list, all int): to be given their real types ----
    public int EOB_CODE;
    public int HXC2auto;
    public int HXCtolAuto;
    public int MoveToFront;
    public int PredRActive;
    public int RCTcode;
    public int RCTcode_noPred;
    public int RCTcode_withPred;
    public int colFlagsOn;
    public int constLines;
    public int cpalInterleaving;
    public int dirPredActive;
    public int dirPredBActive;
    public int hxcTolerance;
    public int iFMaxCount;
    public int iFreset;
    public int incFactorPred;
    public int incFactorPred2;
    public int indexAdjacency;
    public int indexCoding;
    public int indexUseArith;
    public int last_rct_auto_pred_table;
    public int nopred_rct_auto_pred_table;
    public int paletteSortingType;
    public int predFlagsOn;
    public int settingsortype;
    public int significanceFlagOn;
    public int skipPostBWT;
    public int skipPrecode;
    public int skipRLC;
    public int tmActive;
    public int tolHXC2Pred0A;
    public int tolHXC2Pred0B;
    public int tolHXC2Pred0G;
    public int tolHXC2Pred0R;
    public int tolHXC2Pred1A;
    public int tolHXC2Pred1B;
    public int tolHXC2Pred1G;
    public int tolHXC2Pred1R;
    public int tolHXC2Pred2A;
    public int tolHXC2Pred2B;
    public int tolHXC2Pred2G;
    public int tolHXC2Pred2R;
    public int tolHXC2Pred3A;
    public int tolHXC2Pred3B;
    public int tolHXC2Pred3G;
    public int tolHXC2Pred3R;
    public int tolHXC2Pred4A;
    public int tolHXC2Pred4B;
    public int tolHXC2Pred4G;
    public int tolHXC2Pred4R;
    public int tolHXC2Pred5A;
    public int tolHXC2Pred5B;
    public int tolHXC2Pred5G;
    public int tolHXC2Pred5R;
    public int toleranceOffset1;
    public int toleranceOffset2;
    public int useSeparateChannelCoding;
    public int useT4;
    public int useZeroRLC;
}
// placeholder: the config helper writes the full enum in its own file
public enum RCT_AutoTable : byte { no_rct_auto_pred_table = 0 }
