/// <summary>
/// Colour transform code as AutoConfig holds it and InsertRCT reads it: 0 none, 1 RGB,
/// rct_x_y = 12 (x - 1) + y + 1, then the B transforms and PEI09.
/// </summary>
public enum RCT_AutoTable : byte
{
    /// <summary>
    /// Zero means no colour transform. getSelectedRCT stores it whenever the colour-space group is
    /// disabled, which is the case while indexed colours are on.
    /// </summary>
    no_rct_auto_pred_table = 0,
    /// <summary>
    /// Value 1 is what the RGB button stores, and RGB is the first choice in getSelectedRCT's
    /// chain.
    /// </summary>
    rgb_auto_pred_table = 1,
    /// <summary>
    /// Row x = 1 of the A transforms has twelve values, from 2 to 13: rct_1_1 = 12 × 0 + 1 + 1 = 2
    /// and rct_1_12 = 12 × 0 + 12 + 1 = 13.
    /// </summary>
    rct_1_1_auto_pred_table = 2, rct_1_2_auto_pred_table = 3, rct_1_3_auto_pred_table = 4, rct_1_4_auto_pred_table = 5, rct_1_5_auto_pred_table = 6, rct_1_6_auto_pred_table = 7, rct_1_7_auto_pred_table = 8, rct_1_8_auto_pred_table = 9, rct_1_9_auto_pred_table = 10, rct_1_10_auto_pred_table = 11, rct_1_11_auto_pred_table = 12, rct_1_12_auto_pred_table = 13,
    /// <summary>
    /// Each row adds 12, so rct_2_1 = 12 × 1 + 1 + 1 = 14 and row 2 follows row 1 with no gap.
    /// </summary>
    rct_2_1_auto_pred_table = 14, rct_2_2_auto_pred_table = 15, rct_2_3_auto_pred_table = 16, rct_2_4_auto_pred_table = 17, rct_2_5_auto_pred_table = 18, rct_2_6_auto_pred_table = 19, rct_2_7_auto_pred_table = 20, rct_2_8_auto_pred_table = 21, rct_2_9_auto_pred_table = 22, rct_2_10_auto_pred_table = 23, rct_2_11_auto_pred_table = 24, rct_2_12_auto_pred_table = 25,
    rct_3_1_auto_pred_table = 26, rct_3_2_auto_pred_table = 27, rct_3_3_auto_pred_table = 28, rct_3_4_auto_pred_table = 29, rct_3_5_auto_pred_table = 30, rct_3_6_auto_pred_table = 31, rct_3_7_auto_pred_table = 32, rct_3_8_auto_pred_table = 33, rct_3_9_auto_pred_table = 34, rct_3_10_auto_pred_table = 35, rct_3_11_auto_pred_table = 36, rct_3_12_auto_pred_table = 37,
    rct_4_1_auto_pred_table = 38, rct_4_2_auto_pred_table = 39, rct_4_3_auto_pred_table = 40, rct_4_4_auto_pred_table = 41, rct_4_5_auto_pred_table = 42, rct_4_6_auto_pred_table = 43, rct_4_7_auto_pred_table = 44, rct_4_8_auto_pred_table = 45, rct_4_9_auto_pred_table = 46, rct_4_10_auto_pred_table = 47, rct_4_11_auto_pred_table = 48, rct_4_12_auto_pred_table = 49,
    /// <summary>
    /// Worked check: rct_5_7 = 12 × 4 + 7 + 1 = 56, as listed.
    /// </summary>
    rct_5_1_auto_pred_table = 50, rct_5_2_auto_pred_table = 51, rct_5_3_auto_pred_table = 52, rct_5_4_auto_pred_table = 53, rct_5_5_auto_pred_table = 54, rct_5_6_auto_pred_table = 55, rct_5_7_auto_pred_table = 56, rct_5_8_auto_pred_table = 57, rct_5_9_auto_pred_table = 58, rct_5_10_auto_pred_table = 59, rct_5_11_auto_pred_table = 60, rct_5_12_auto_pred_table = 61,
    rct_6_1_auto_pred_table = 62, rct_6_2_auto_pred_table = 63, rct_6_3_auto_pred_table = 64, rct_6_4_auto_pred_table = 65, rct_6_5_auto_pred_table = 66, rct_6_6_auto_pred_table = 67, rct_6_7_auto_pred_table = 68, rct_6_8_auto_pred_table = 69, rct_6_9_auto_pred_table = 70, rct_6_10_auto_pred_table = 71, rct_6_11_auto_pred_table = 72, rct_6_12_auto_pred_table = 73,
    rct_7_1_auto_pred_table = 74, rct_7_2_auto_pred_table = 75, rct_7_3_auto_pred_table = 76, rct_7_4_auto_pred_table = 77, rct_7_5_auto_pred_table = 78, rct_7_6_auto_pred_table = 79, rct_7_7_auto_pred_table = 80, rct_7_8_auto_pred_table = 81, rct_7_9_auto_pred_table = 82, rct_7_10_auto_pred_table = 83, rct_7_11_auto_pred_table = 84, rct_7_12_auto_pred_table = 85,
    rct_8_1_auto_pred_table = 86, rct_8_2_auto_pred_table = 87, rct_8_3_auto_pred_table = 88, rct_8_4_auto_pred_table = 89, rct_8_5_auto_pred_table = 90, rct_8_6_auto_pred_table = 91, rct_8_7_auto_pred_table = 92, rct_8_8_auto_pred_table = 93, rct_8_9_auto_pred_table = 94, rct_8_10_auto_pred_table = 95, rct_8_11_auto_pred_table = 96, rct_8_12_auto_pred_table = 97,
    /// <summary>
    /// The last A row ends at rct_9_12 = 12 × 8 + 12 + 1 = 109, so the nine rows together fill 2 to
    /// 109.
    /// </summary>
    rct_9_1_auto_pred_table = 98, rct_9_2_auto_pred_table = 99, rct_9_3_auto_pred_table = 100, rct_9_4_auto_pred_table = 101, rct_9_5_auto_pred_table = 102, rct_9_6_auto_pred_table = 103, rct_9_7_auto_pred_table = 104, rct_9_8_auto_pred_table = 105, rct_9_9_auto_pred_table = 106, rct_9_10_auto_pred_table = 107, rct_9_11_auto_pred_table = 108, rct_9_12_auto_pred_table = 109,
    /// <summary>
    /// The nine B transforms take 110 to 118 in listing order. Their values do not follow the x_y
    /// formula, so rct_b_2_3 is simply 113.
    /// </summary>
    rct_b_1_1_auto_pred_table = 110, rct_b_1_2_auto_pred_table = 111, rct_b_2_1_auto_pred_table = 112, rct_b_2_3_auto_pred_table = 113, rct_b_3_2_auto_pred_table = 114, rct_b_3_3_auto_pred_table = 115, rct_b_4_1_auto_pred_table = 116, rct_b_5_2_auto_pred_table = 117, rct_b_6_3_auto_pred_table = 118,
    /// <summary>
    /// 119 is the highest code. Every value must fit the byte the enum is declared on, or the enum
    /// does not compile.
    /// </summary>
    rct_pei09_auto_pred_table = 119,
}
