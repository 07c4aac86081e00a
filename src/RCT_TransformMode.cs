/// <summary>
/// How the colour transform is applied (AutoConfig.rct_inv_mode).
/// </summary>
public enum RCT_TransformMode : sbyte
{
    rct_forward_adjust = 0,
}
