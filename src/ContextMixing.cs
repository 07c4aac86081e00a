/// <summary>
/// Prediction modes, numbered as AutoConfig.rct_auto_pred_mode holds them.
/// </summary>
public static class ContextMixing
{
    public const int LOCO_NO_PRED = 0;
    public const int LOCO_LEFT_NEIGH = 1;
    public const int LOCO_PRED_PAETH = 2;
    public const int LOCO_MED = 3;
    public const int LOCO_MEDPAETH = 4;
    public const int LOCO_EXTERN = 5;
    public const int LOCO_26x = 6;
}
