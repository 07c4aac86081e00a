/*
 * A Windows Forms dialog whose fields hold the controls for a long list of compression settings,
 * plus public values and raw pointers that callers read and set around showing it. In the code
 * here, the constructor builds the controls through InitializeComponent, and InsertRCT turns the
 * one-based transform number stored in an AutoConfig struct into a checked radio button in the
 * colour-space group. InsertRCT only assigns Checked on control fields, so it has to run after
 * construction has created them; calling it on a half-built form would dereference null control
 * fields. The pointer fields share unmanaged structs with the caller rather than copies.
 */
namespace galrevo
{
  using System.ComponentModel;
  using System.Windows.Forms;

  public partial class ConfigForm : Form
  {
    /// <summary>
    /// Public unsigned limits for block width and height, kept beside the tile-size text boxes; the
    /// code here neither reads nor writes them.
    /// </summary>
    public uint maxblockWidth;
    public uint maxblockHeight;
    /// <summary>
    /// Public unsigned value that callers can read after the dialog closes; the code here never
    /// assigns it.
    /// </summary>
    public uint result;
    /// <summary>
    /// The three pointer fields below need the containing class to compile with unsafe code
    /// enabled. A raw pointer does not keep its target alive or pinned, so the pointed-to struct
    /// must stay valid and at a fixed address for as long as the form dereferences it.
    /// </summary>
    public unsafe PicData* curpic;
    /// <summary>
    /// Pointer to the automatic configuration struct. InsertRCT takes its own AutoConfig pointer as
    /// a parameter, so this field is not what it reads; a caller could pass this field to it.
    /// </summary>
    public unsafe AutoConfig* autoC;
    public unsafe ImageFeatures* imageF;
    /// <summary>
    /// Group box for compression modes, with six mode radio buttons declared after it.
    /// </summary>
    private GroupBox groupBoxCompressionMode;
    private RadioButton radioButtonLOCOmode;
    private RadioButton radioButtonTSIPmode;
    private RadioButton radioButtonCoBaLP2mode;
    private RadioButton radioButtonHXCmode;
    private RadioButton radioButtonHXC2mode;
    private RadioButton radioButtonBitPlaneMode;
    /// <summary>
    /// Tile-size inputs are plain text boxes, so any value taken from them has to be parsed by
    /// whoever reads them.
    /// </summary>
    private GroupBox groupBoxSegmentation;
    private TextBox textBoxTileWidth;
    private TextBox textBoxTileHeight;
    private Label labelTileWidth;
    private Label labelTileHeight;
    private GroupBox groupBoxFilename;
    private TextBox textBoxFilename;
    private PictureBox pictureBox1;
    /// <summary>
    /// Colour-space group. InsertRCT selects exactly one of its buttons, in stored-value order:
    /// radioButtonRGB, then the A grid, then the B set, then PEI09, then the two A7_1 variants.
    /// </summary>
    private GroupBox groupBoxColourSpace;
    private RadioButton radioButtonRGB;
    /// <summary>
    /// Twelve numbered UV labels follow; the code here gives no link between them and particular
    /// buttons.
    /// </summary>
    private Label labelRCT_Y;
    private Label labelRCT_UV;
    private Label labelUV1;
    private Label labelUV2;
    private Label labelUV3;
    private Label labelUV4;
    private Label labelUV5;
    private Label labelUV6;
    private Label labelUV7;
    private Label labelUV8;
    private Label labelUV9;
    private Label labelUV10;
    private Label labelUV11;
    private Label labelUV12;
    private Label labelRCT_B;
    /// <summary>
    /// The A grid runs from A1 to A9 with twelve buttons in each row, 108 in all. InsertRCT maps
    /// switch case n (1 to 108) to row (n-1)/12+1 and column (n-1)%12+1. For example, case 50 gives
    /// row 49/12+1 = 5 and column 49%12+1 = 2, which is radioButtonA5_2.
    /// </summary>
    private RadioButton radioButtonA1_1;
    private RadioButton radioButtonA1_2;
    private RadioButton radioButtonA1_3;
    private RadioButton radioButtonA1_4;
    private RadioButton radioButtonA1_5;
    private RadioButton radioButtonA1_6;
    private RadioButton radioButtonA1_7;
    private RadioButton radioButtonA1_8;
    private RadioButton radioButtonA1_9;
    private RadioButton radioButtonA1_10;
    private RadioButton radioButtonA1_11;
    private RadioButton radioButtonA1_12;
    private RadioButton radioButtonA2_1;
    private RadioButton radioButtonA2_2;
    private RadioButton radioButtonA2_3;
    private RadioButton radioButtonA2_4;
    private RadioButton radioButtonA2_5;
    private RadioButton radioButtonA2_6;
    private RadioButton radioButtonA2_7;
    private RadioButton radioButtonA2_8;
    private RadioButton radioButtonA2_9;
    private RadioButton radioButtonA2_10;
    private RadioButton radioButtonA2_11;
    private RadioButton radioButtonA2_12;
    private RadioButton radioButtonA3_1;
    private RadioButton radioButtonA3_2;
    private RadioButton radioButtonA3_3;
    private RadioButton radioButtonA3_4;
    private RadioButton radioButtonA3_5;
    private RadioButton radioButtonA3_6;
    private RadioButton radioButtonA3_7;
    private RadioButton radioButtonA3_8;
    private RadioButton radioButtonA3_9;
    private RadioButton radioButtonA3_10;
    private RadioButton radioButtonA3_11;
    private RadioButton radioButtonA3_12;
    private RadioButton radioButtonA4_1;
    private RadioButton radioButtonA4_2;
    private RadioButton radioButtonA4_3;
    private RadioButton radioButtonA4_4;
    private RadioButton radioButtonA4_5;
    private RadioButton radioButtonA4_6;
    private RadioButton radioButtonA4_7;
    private RadioButton radioButtonA4_8;
    private RadioButton radioButtonA4_9;
    private RadioButton radioButtonA4_10;
    private RadioButton radioButtonA4_11;
    private RadioButton radioButtonA4_12;
    private RadioButton radioButtonA5_1;
    private RadioButton radioButtonA5_2;
    private RadioButton radioButtonA5_3;
    private RadioButton radioButtonA5_4;
    private RadioButton radioButtonA5_5;
    private RadioButton radioButtonA5_6;
    /// <summary>
    /// A5_9, A5_8 and A5_7 are declared in reverse order, as are the matching A9 buttons, but
    /// declaration order does not affect the mapping: InsertRCT refers to each button by name.
    /// </summary>
    private RadioButton radioButtonA5_9;
    private RadioButton radioButtonA5_8;
    private RadioButton radioButtonA5_7;
    private RadioButton radioButtonA5_10;
    private RadioButton radioButtonA5_11;
    private RadioButton radioButtonA5_12;
    private RadioButton radioButtonA6_1;
    private RadioButton radioButtonA6_2;
    private RadioButton radioButtonA6_3;
    private RadioButton radioButtonA6_4;
    private RadioButton radioButtonA6_5;
    private RadioButton radioButtonA6_6;
    private RadioButton radioButtonA6_7;
    private RadioButton radioButtonA6_8;
    private RadioButton radioButtonA6_9;
    private RadioButton radioButtonA6_10;
    private RadioButton radioButtonA6_11;
    private RadioButton radioButtonA6_12;
    private RadioButton radioButtonA7_1;
    private RadioButton radioButtonA7_2;
    private RadioButton radioButtonA7_3;
    private RadioButton radioButtonA7_4;
    private RadioButton radioButtonA7_5;
    private RadioButton radioButtonA7_6;
    private RadioButton radioButtonA7_7;
    private RadioButton radioButtonA7_8;
    private RadioButton radioButtonA7_9;
    private RadioButton radioButtonA7_10;
    private RadioButton radioButtonA7_11;
    private RadioButton radioButtonA7_12;
    private RadioButton radioButtonA8_1;
    private RadioButton radioButtonA8_2;
    private RadioButton radioButtonA8_3;
    private RadioButton radioButtonA8_4;
    private RadioButton radioButtonA8_5;
    private RadioButton radioButtonA8_6;
    private RadioButton radioButtonA8_7;
    private RadioButton radioButtonA8_8;
    private RadioButton radioButtonA8_9;
    private RadioButton radioButtonA8_10;
    private RadioButton radioButtonA8_11;
    private RadioButton radioButtonA8_12;
    private RadioButton radioButtonA9_1;
    private RadioButton radioButtonA9_2;
    private RadioButton radioButtonA9_3;
    private RadioButton radioButtonA9_4;
    private RadioButton radioButtonA9_5;
    private RadioButton radioButtonA9_6;
    private RadioButton radioButtonA9_9;
    private RadioButton radioButtonA9_8;
    private RadioButton radioButtonA9_7;
    private RadioButton radioButtonA9_10;
    private RadioButton radioButtonA9_11;
    private RadioButton radioButtonA9_12;
    /// <summary>
    /// Nine B buttons, taken by switch cases 109 to 117 in the order they are declared here.
    /// </summary>
    private RadioButton radioButtonB1_1;
    private RadioButton radioButtonB1_2;
    private RadioButton radioButtonB2_1;
    private RadioButton radioButtonB2_3;
    private RadioButton radioButtonB3_2;
    private RadioButton radioButtonB3_3;
    private RadioButton radioButtonB4_1;
    private RadioButton radioButtonB5_2;
    private RadioButton radioButtonB6_3;
    /// <summary>
    /// PEI09 is case 118. The two A7_1 variants below are cases 119 and 120, so they do not sit
    /// next to radioButtonA7_1 (case 73) in the numbering.
    /// </summary>
    private RadioButton radioButtonPEI09;
    private RadioButton radioButtonA7_1s;
    private RadioButton radioButtonA7_1m;
    private GroupBox groupBoxHistogramModification;
    private RadioButton radioButtonHistogramNoneMod;
    private RadioButton radioButtonHistogramCompaction;
    private RadioButton radioButtonHistogramPermutation;
    private GroupBox groupBoxPrediction;
    private RadioButton radioButtonMED;
    private RadioButton radioButtonMEDPAETH;
    private RadioButton radioButtonExtern;
    private RadioButton radioButtonPaeth;
    private RadioButton radioButtonNoPred;
    private RadioButton radioButtonLeftNeighbour;
    private GroupBox groupBoxInterleavingMode;
    private RadioButton radioButtonYYuvuv;
    private RadioButton radioButtonYuvYuvJointly;
    private RadioButton radioButtonYUVseparate;
    private RadioButton radioButtonYYuuvv;
    private RadioButton radioButtonYY_uuvv;
    /// <summary>
    /// Check boxes that skip individual coding stages.
    /// </summary>
    private CheckBox checkBoxSkipPrecoding;
    private CheckBox checkBoxSkipRLC;
    private CheckBox checkBoxSkipPostBWT;
    private GroupBox groupBoxPostBWT;
    /// <summary>
    /// Parameters for the post-BWT stage: a maximum count and a reset value for the IFC option, and
    /// a value for the MTF option, all entered as free text.
    /// </summary>
    private TextBox textBoxIFCmaxCount;
    private TextBox textBoxIFCresetVal;
    private TextBox textBoxMTF;
    private RadioButton radioButtonIFC;
    private RadioButton radioButtonMTF;
    private RadioButton radioButtonHXC3;
    private Label label_IFCmaxCount;
    private Label label_IFCreset;
    private GroupBox groupBoxEntropyCoding;
    private RadioButton radioButtonArithmeticCoding;
    private RadioButton radioButtonHuffmanCoding;
    private CheckBox checkBoxT4;
    private GroupBox groupBoxIndexing;
    private CheckBox checkBoxIndexedColours;
    private CheckBox checkBoxIndexedAdjacency;
    private CheckBox checkBoxIndexedArith;
    private GroupBox groupBoxPaletteSorting;
    private RadioButton radioButtonLuminanceSorting;
    private RadioButton radioButtonGRBSorting;
    private GroupBox groupBoxLogFile;
    /// <summary>
    /// The log-file check box and path box are public, unlike the other controls, so code outside
    /// the form can read the log choice directly.
    /// </summary>
    public CheckBox checkBoxLogFile;
    public TextBox textBoxLogFile;
    private GroupBox groupBoxSeries;
    private RadioButton radioButtonSeparateCoding;
    private RadioButton radioButtonJointlyCoding;
    private CheckBox checkBoxUseZeroRLC2;
    private RadioButton radioButtonH26x;
    private GroupBox groupBoxHXCparams;
    /// <summary>
    /// HXC tolerance parameters, each a free-text box with a matching label declared just below.
    /// </summary>
    private TextBox textBoxHXCtolerance;
    private TextBox textBoxToleranceOffset2;
    private TextBox textBoxToleranceOffset1;
    private TextBox textBoxIncreaseFac;
    private Label labelTolerance;
    private Label labelToleranceOffset1;
    private Label labelToleranceOffset2;
    private Label labelIncreaseFac;
    private CheckBox checkBoxHXCauto;
    private GroupBox groupBoxCoBaLP2;
    private CheckBox checkBoxEnablePredA;
    private CheckBox checkBoxEnableTM;
    private CheckBox checkBoxEnablePredB;
    private CheckBox checkBoxEnablePredR;
    private CheckBox checkBoxConstLines;
    private GroupBox groupBoxBPC;
    private CheckBox checkBoxSignificance;
    private GroupBox groupBoxHXC2params;
    private Label label5;
    private Label labelTolR;
    /// <summary>
    /// The HXC2 tolerance grid has six boxes (Tol0 to Tol5) for each of the R, G, B and A channels,
    /// 24 in all. Tol5A is declared before Tol4A; as with the radio buttons, the names are what
    /// matter.
    /// </summary>
    private TextBox textBoxTol0R;
    private TextBox textBoxTol1R;
    private TextBox textBoxTol2R;
    private TextBox textBoxTol3R;
    private TextBox textBoxTol4R;
    private TextBox textBoxTol5R;
    private Label labelTolG;
    private TextBox textBoxTol0G;
    private TextBox textBoxTol1G;
    private TextBox textBoxTol2G;
    private TextBox textBoxTol3G;
    private TextBox textBoxTol4G;
    private TextBox textBoxTol5G;
    private Label labelTolB;
    private TextBox textBoxTol0B;
    private TextBox textBoxTol1B;
    private TextBox textBoxTol2B;
    private TextBox textBoxTol3B;
    private TextBox textBoxTol4B;
    private TextBox textBoxTol5B;
    private Label labelTolA;
    private TextBox textBoxTol0A;
    private TextBox textBoxTol1A;
    private TextBox textBoxTol2A;
    private TextBox textBoxTol3A;
    private TextBox textBoxTol5A;
    private TextBox textBoxTol4A;
    private Label label8;
    private Label label7;
    private Label label6;
    private Label label4;
    private Label label2;
    private Label label1;
    private TextBox textBoxIncreaseFac2;
    private Label labelIncreaseFac2;
    private CheckBox checkBoxHXC2auto;
    private CheckBox checkBox_usePredFlag;
    private CheckBox checkBox_useColFlag;
    private RadioButton radioButtonHistogramPermuteTSP;
    private Label label9;
    private Label label11;
    private Label label10;
    /// <summary>
    /// Public string for callers to read or set; the code here does not touch it.
    /// </summary>
    public string changedfile;
    /// <summary>
    /// The dialog's three buttons: OK, abort and auto.
    /// </summary>
    private Button buttonOK;
    private Button buttonAbort;
    private Button buttonAuto;
    private Label label3;
    /// <summary>
    /// Component container from System.ComponentModel, which the using directive at the top of the
    /// file brings in.
    /// </summary>
    private Container components;

    public ConfigForm()
    {
      // Creates and lays out every control field; all other use of the controls, including
      // InsertRCT, depends on this call having run first.
      InitializeComponent();
    }

    /// <summary>
    /// Selects the colour-space radio button that matches aC-&gt;rct_auto_pred_table. Stored values
    /// 1 to 121 each select one button. Any other value matches no case, so the method changes
    /// nothing and whatever button was checked before stays checked. aC must point to a valid
    /// AutoConfig; the method has no null check.
    /// </summary>
    public unsafe void InsertRCT(AutoConfig* aC)
    {
      // Reads the transform index as a signed byte. The sbyte cast means stored values 128 to
      // 255 come out negative and fall through the switch.
      int RCT = (sbyte)aC->rct_auto_pred_table;
      // Converts the one-based stored value into the zero-based case numbers below. A stored 0
      // becomes -1 and matches no case, so 0 cannot select a button. A stored 1 becomes case 0,
      // radioButtonRGB.
      RCT--;
      // The cases run continuously from 0 to 120 with no gaps and no default branch, so values
      // outside that range fall through with no effect. For example, a stored 122 becomes 121 and
      // is ignored. A stored 200 reads as sbyte -56 and becomes -57, which is also ignored.
      switch (RCT)
      {
        // Case 0 (stored value 1) is the only case outside the A and B sets.
        case 0:
          this.radioButtonRGB.Checked = true;
          break;

        // Cases 1 to 12 fill row A1 in column order. For example, case 5 (stored value 6) checks
        // radioButtonA1_5.
        case 1:
          this.radioButtonA1_1.Checked = true;
          break;

        case 2:
          this.radioButtonA1_2.Checked = true;
          break;

        case 3:
          this.radioButtonA1_3.Checked = true;
          break;

        case 4:
          this.radioButtonA1_4.Checked = true;
          break;

        case 5:
          this.radioButtonA1_5.Checked = true;
          break;

        case 6:
          this.radioButtonA1_6.Checked = true;
          break;

        case 7:
          this.radioButtonA1_7.Checked = true;
          break;

        case 8:
          this.radioButtonA1_8.Checked = true;
          break;

        case 9:
          this.radioButtonA1_9.Checked = true;
          break;

        case 10:
          this.radioButtonA1_10.Checked = true;
          break;

        case 11:
          this.radioButtonA1_11.Checked = true;
          break;

        case 12:
          this.radioButtonA1_12.Checked = true;
          break;

        // Row A2 begins at case 13, so stored value 14 selects radioButtonA2_1.
        case 13:
          this.radioButtonA2_1.Checked = true;
          break;

        case 14:
          this.radioButtonA2_2.Checked = true;
          break;

        case 15:
          this.radioButtonA2_3.Checked = true;
          break;

        case 16:
          this.radioButtonA2_4.Checked = true;
          break;

        case 17:
          this.radioButtonA2_5.Checked = true;
          break;

        case 18:
          this.radioButtonA2_6.Checked = true;
          break;

        case 19:
          this.radioButtonA2_7.Checked = true;
          break;

        case 20:
          this.radioButtonA2_8.Checked = true;
          break;

        case 21:
          this.radioButtonA2_9.Checked = true;
          break;

        case 22:
          this.radioButtonA2_10.Checked = true;
          break;

        case 23:
          this.radioButtonA2_11.Checked = true;
          break;

        case 24:
          this.radioButtonA2_12.Checked = true;
          break;

        case 25:
          this.radioButtonA3_1.Checked = true;
          break;

        case 26:
          this.radioButtonA3_2.Checked = true;
          break;

        case 27:
          this.radioButtonA3_3.Checked = true;
          break;

        case 28:
          this.radioButtonA3_4.Checked = true;
          break;

        case 29:
          this.radioButtonA3_5.Checked = true;
          break;

        case 30:
          this.radioButtonA3_6.Checked = true;
          break;

        case 31:
          this.radioButtonA3_7.Checked = true;
          break;

        case 32:
          this.radioButtonA3_8.Checked = true;
          break;

        case 33:
          this.radioButtonA3_9.Checked = true;
          break;

        case 34:
          this.radioButtonA3_10.Checked = true;
          break;

        case 35:
          this.radioButtonA3_11.Checked = true;
          break;

        case 36:
          this.radioButtonA3_12.Checked = true;
          break;

        // Row A4 begins at case 37: (37-1)/12+1 = 4 and (37-1)%12+1 = 1.
        case 37:
          this.radioButtonA4_1.Checked = true;
          break;

        case 38:
          this.radioButtonA4_2.Checked = true;
          break;

        case 39:
          this.radioButtonA4_3.Checked = true;
          break;

        case 40:
          this.radioButtonA4_4.Checked = true;
          break;

        case 41:
          this.radioButtonA4_5.Checked = true;
          break;

        case 42:
          this.radioButtonA4_6.Checked = true;
          break;

        case 43:
          this.radioButtonA4_7.Checked = true;
          break;

        case 44:
          this.radioButtonA4_8.Checked = true;
          break;

        case 45:
          this.radioButtonA4_9.Checked = true;
          break;

        case 46:
          this.radioButtonA4_10.Checked = true;
          break;

        case 47:
          this.radioButtonA4_11.Checked = true;
          break;

        case 48:
          this.radioButtonA4_12.Checked = true;
          break;

        case 49:
          this.radioButtonA5_1.Checked = true;
          break;

        case 50:
          this.radioButtonA5_2.Checked = true;
          break;

        case 51:
          this.radioButtonA5_3.Checked = true;
          break;

        case 52:
          this.radioButtonA5_4.Checked = true;
          break;

        case 53:
          this.radioButtonA5_5.Checked = true;
          break;

        case 54:
          this.radioButtonA5_6.Checked = true;
          break;

        // Case 55 gives row 54/12+1 = 5 and column 54%12+1 = 7, so radioButtonA5_7 is selected
        // even though it is declared after A5_9 and A5_8.
        case 55:
          this.radioButtonA5_7.Checked = true;
          break;

        case 56:
          this.radioButtonA5_8.Checked = true;
          break;

        case 57:
          this.radioButtonA5_9.Checked = true;
          break;

        case 58:
          this.radioButtonA5_10.Checked = true;
          break;

        case 59:
          this.radioButtonA5_11.Checked = true;
          break;

        case 60:
          this.radioButtonA5_12.Checked = true;
          break;

        case 61:
          this.radioButtonA6_1.Checked = true;
          break;

        case 62:
          this.radioButtonA6_2.Checked = true;
          break;

        case 63:
          this.radioButtonA6_3.Checked = true;
          break;

        case 64:
          this.radioButtonA6_4.Checked = true;
          break;

        case 65:
          this.radioButtonA6_5.Checked = true;
          break;

        case 66:
          this.radioButtonA6_6.Checked = true;
          break;

        case 67:
          this.radioButtonA6_7.Checked = true;
          break;

        case 68:
          this.radioButtonA6_8.Checked = true;
          break;

        case 69:
          this.radioButtonA6_9.Checked = true;
          break;

        case 70:
          this.radioButtonA6_10.Checked = true;
          break;

        case 71:
          this.radioButtonA6_11.Checked = true;
          break;

        case 72:
          this.radioButtonA6_12.Checked = true;
          break;

        // Case 73 selects the plain A7_1 button. Its s and m variants are reached only through
        // cases 119 and 120 at the end of the switch.
        case 73:
          this.radioButtonA7_1.Checked = true;
          break;

        case 74:
          this.radioButtonA7_2.Checked = true;
          break;

        case 75:
          this.radioButtonA7_3.Checked = true;
          break;

        case 76:
          this.radioButtonA7_4.Checked = true;
          break;

        case 77:
          this.radioButtonA7_5.Checked = true;
          break;

        case 78:
          this.radioButtonA7_6.Checked = true;
          break;

        case 79:
          this.radioButtonA7_7.Checked = true;
          break;

        case 80:
          this.radioButtonA7_8.Checked = true;
          break;

        case 81:
          this.radioButtonA7_9.Checked = true;
          break;

        case 82:
          this.radioButtonA7_10.Checked = true;
          break;

        case 83:
          this.radioButtonA7_11.Checked = true;
          break;

        case 84:
          this.radioButtonA7_12.Checked = true;
          break;

        case 85:
          this.radioButtonA8_1.Checked = true;
          break;

        case 86:
          this.radioButtonA8_2.Checked = true;
          break;

        case 87:
          this.radioButtonA8_3.Checked = true;
          break;

        case 88:
          this.radioButtonA8_4.Checked = true;
          break;

        case 89:
          this.radioButtonA8_5.Checked = true;
          break;

        case 90:
          this.radioButtonA8_6.Checked = true;
          break;

        case 91:
          this.radioButtonA8_7.Checked = true;
          break;

        case 92:
          this.radioButtonA8_8.Checked = true;
          break;

        case 93:
          this.radioButtonA8_9.Checked = true;
          break;

        case 94:
          this.radioButtonA8_10.Checked = true;
          break;

        case 95:
          this.radioButtonA8_11.Checked = true;
          break;

        case 96:
          this.radioButtonA8_12.Checked = true;
          break;

        // Row A9 runs from case 97 to case 108, the last block of the twelve-per-row pattern.
        case 97:
          this.radioButtonA9_1.Checked = true;
          break;

        case 98:
          this.radioButtonA9_2.Checked = true;
          break;

        case 99:
          this.radioButtonA9_3.Checked = true;
          break;

        case 100:
          this.radioButtonA9_4.Checked = true;
          break;

        case 101:
          this.radioButtonA9_5.Checked = true;
          break;

        case 102:
          this.radioButtonA9_6.Checked = true;
          break;

        case 103:
          this.radioButtonA9_7.Checked = true;
          break;

        case 104:
          this.radioButtonA9_8.Checked = true;
          break;

        case 105:
          this.radioButtonA9_9.Checked = true;
          break;

        case 106:
          this.radioButtonA9_10.Checked = true;
          break;

        case 107:
          this.radioButtonA9_11.Checked = true;
          break;

        case 108:
          this.radioButtonA9_12.Checked = true;
          break;

        // After the A grid, the B buttons take cases 109 to 117 one after another. Their names do
        // not follow the row-and-column arithmetic of the A grid.
        case 109:
          this.radioButtonB1_1.Checked = true;
          break;

        case 110:
          this.radioButtonB1_2.Checked = true;
          break;

        case 111:
          this.radioButtonB2_1.Checked = true;
          break;

        case 112:
          this.radioButtonB2_3.Checked = true;
          break;

        case 113:
          this.radioButtonB3_2.Checked = true;
          break;

        case 114:
          this.radioButtonB3_3.Checked = true;
          break;

        case 115:
          this.radioButtonB4_1.Checked = true;
          break;

        case 116:
          this.radioButtonB5_2.Checked = true;
          break;

        case 117:
          this.radioButtonB6_3.Checked = true;
          break;

        // Case 118, stored value 119.
        case 118:
          this.radioButtonPEI09.Checked = true;
          break;

        // Cases 119 and 120 (stored values 120 and 121) are the highest values that select a
        // button; anything larger falls through.
        case 119:
          this.radioButtonA7_1s.Checked = true;
          break;

        case 120:
          this.radioButtonA7_1m.Checked = true;
          break;
      }
    }
  }
}
