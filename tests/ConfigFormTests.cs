/*
 * Drives the ConfigForm settings dialog without showing it. Each test fills unmanaged PicData,
 * ImageFeatures and AutoConfig blocks, calls InsertParams, changes controls found by name, and
 * clicks a button through its protected OnClick. The assertions then read back the AutoConfig
 * struct, the form's result and changedfile, and whether the form was disposed. The constructor
 * sets a baseline proposal whose fields the handlers must keep unless a control changes them, and
 * Dispose frees the form and the three native blocks.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using galrevo;
using Xunit;

/// <summary>Settings dialog: controls reached by name, handlers through their events.</summary>
public unsafe class ConfigFormTests : IDisposable
{
    /// <summary>
    /// The form receives raw pointers, so the structs live in unmanaged memory that cannot move;
    /// AllocHGlobal does not zero it, which is why the constructor assigns all three structs in
    /// full.
    /// </summary>
    readonly AutoConfig* ac = (AutoConfig*)Marshal.AllocHGlobal(sizeof(AutoConfig));
    readonly PicData* pd = (PicData*)Marshal.AllocHGlobal(sizeof(PicData));
    readonly ImageFeatures* iF = (ImageFeatures*)Marshal.AllocHGlobal(sizeof(ImageFeatures));
    readonly ConfigForm form = new ConfigForm();

    public ConfigFormTests()
    {
        *pd = default(PicData); *iF = default(ImageFeatures);
        // A 16×16 picture with three channels; nrPixels = 16 × 16 = 256.
        pd->numChannels = 3; pd->width = pd->height = 16; iF->nrPixels = 256; iF->colNoCt = 100;
        // A TSIP proposal whose settings the handlers leave as they are.
        AutoConfig a = default(AutoConfig);
        a.compressionMode = 1; a.rct_auto_pred_mode = ContextMixing.LOCO_MED;
        a.maxTileWidth = 256; a.histogramType = 1; a.tableCoder = 1; a.cpalInterleaving = Tile2.cpalYYuvuv;
        a.rct_auto_pred_table = a.last_rct_auto_pred_table = RCT_AutoTable.rct_3_6_auto_pred_table;
        a.nopred_rct_auto_pred_table = RCT_AutoTable.rgb_auto_pred_table;
        a.skipRLC = a.useZeroRLC = a.dirPredBActive = a.tmActive = a.colFlagsOn = true;
        a.useSeparateChannelCoding = 1; a.EOB_CODE = 7; a.paletteSortingType = 2;
        // The distinct values 11 to 21 mean that a field copied into the wrong place makes
        // Assert.Equal on the whole struct fail.
        a.hxcTolerance = 11; a.toleranceOffset1 = 12; a.toleranceOffset2 = 13; a.incFactorPred = 14; a.incFactorPred2 = 15;
        a.iFreset = 16; a.iFMaxCount = 17; a.MoveToFront = 18; a.tolHXC2Pred0R = 19; a.tolHXC2Pred3G = 20; a.tolHXC2Pred5A = 21;
        *ac = a;
    }

    public void Dispose()
    {
        form.Dispose();
        Marshal.FreeHGlobal((IntPtr)ac); Marshal.FreeHGlobal((IntPtr)pd); Marshal.FreeHGlobal((IntPtr)iF);
    }

    /// <summary>
    /// Find with true searches nested group boxes too; [0] throws if no control has that name.
    /// </summary>
    T C<T>(string name) where T : Control => (T)form.Controls.Find(name, true)[0];
    /// <summary>
    /// ButtonBase has no Checked property, so it is set by reflection on the RadioButton or
    /// CheckBox; setting it runs the CheckedChanged handlers just as a user click would.
    /// </summary>
    void Check(string name, bool on = true) { var c = C<ButtonBase>(name); c.GetType().GetProperty("Checked").SetValue(c, on); }
    // The form is not shown (other test classes run dialogs on other threads): a click goes
    // through OnClick to the wired handler, and Close disposes a form that was never shown.
    void Open(uint tiles = 1) => form.InsertParams(pd, "out.tsip", iF, ac, tiles);
    /// <summary>
    /// OnClick is protected, so reflection is used to reach it.
    /// </summary>
    void Click(string name) => typeof(Button).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(C<Button>(name), new object[] { EventArgs.Empty });

    [Fact]
    public void OkCopiesTheChangedControlsBack()
    {
        // Taken before Open, so expected starts from the baseline and only the fields edited below
        // are adjusted.
        AutoConfig expected = *ac;
        Open();
        Assert.True(C<RadioButton>("radioButtonA3_6").Checked);
        Check("radioButtonPaeth");
        Check("radioButtonA1_2");
        Check("checkBoxSkipRLC", false);
        Check("radioButtonHistogramPermutation");
        C<TextBox>("textBoxTol3G").Text = "77";
        C<TextBox>("textBoxFilename").Text = "changed.tsip";
        Assert.Equal("Compress", C<Button>("buttonOK").Text);
        Click("buttonOK");

        // The expected mapping is: the Paeth radio gives LOCO_PRED_PAETH, A1_2 gives the 1_2
        // table, Histogram Permutation gives histogramType 2, and textBoxTol3G feeds
        // tolHXC2Pred3G.
        expected.rct_auto_pred_mode = ContextMixing.LOCO_PRED_PAETH;
        expected.rct_auto_pred_table = RCT_AutoTable.rct_1_2_auto_pred_table;
        expected.skipRLC = false; expected.histogramType = 2; expected.tolHXC2Pred3G = 77;
        Assert.Equal(expected, *ac);
        // Across the tests, OK gives result 1, Abort gives 0 and Auto gives 2.
        Assert.Equal(1u, form.result);
        Assert.Equal("changed.tsip", form.changedfile);
        Assert.True(form.IsDisposed);
    }

    [Fact]
    public void ColourMappedPictureWithManyColoursInATile()
    {
        // A colour-mapped picture with one channel, 5000 colours and the third tile of four; Open
        // must switch the disabled permutation choice (histogramType 3) to compaction (1).
        pd->cpal = PicData.cpalColorMap; pd->numChannels = 1; pd->zdimStart = 2;
        iF->colNoCt = 5000; ac->histogramType = 3; ac->compressionMode = 0;
        Open(4);
        foreach (string g in new[] { "groupBoxColourSpace", "groupBoxInterleavingMode", "groupBoxIndexing", "groupBoxSegmentation" })
            Assert.False(C<GroupBox>(g).Enabled, g);
        Assert.False(C<RadioButton>("radioButtonHistogramPermutation").Enabled);
        Assert.False(C<RadioButton>("radioButtonHistogramPermuteTSP").Enabled);
        Assert.Equal(1, ac->histogramType);
        Assert.True(C<RadioButton>("radioButtonHistogramCompaction").Checked);
        // The title must end with the colour count and the tile position built from zdimStart and
        // the tile count passed to Open.
        Assert.EndsWith("Col:5000  /   Settings of tile 2 of 4", form.Text);
        Assert.True(C<CheckBox>("checkBoxT4").Enabled);
    }

    [Fact]
    public void TsipWithIndexedColoursAdjacencyAndArithmetic()
    {
        // With all three index flags on, Open must check no-histogram mode and disable the
        // colour-space, interleaving and entropy groups.
        ac->indexCoding = ac->indexAdjacency = ac->indexUseArith = 1;
        Open();
        Assert.True(C<RadioButton>("radioButtonHistogramNoneMod").Checked);
        Assert.True(C<CheckBox>("checkBoxIndexedArith").Enabled && C<CheckBox>("checkBoxIndexedArith").Checked);
        string[] taken = { "groupBoxColourSpace", "groupBoxInterleavingMode", "groupBoxEntropyCoding", "groupBoxSeries", "groupBoxPostBWT", "checkBoxSkipPrecoding", "checkBoxUseZeroRLC2" };
        foreach (string n in taken) Assert.False(C<Control>(n).Enabled, n);
        Assert.True(C<GroupBox>("groupBoxPaletteSorting").Enabled);

        // The order matters: unchecking arithmetic coding re-enables the entropy-related controls,
        // unchecking adjacency disables the arithmetic box, and unchecking indexed colours
        // restores the colour-space and interleaving groups.
        Check("checkBoxIndexedArith", false);
        foreach (string n in new[] { "groupBoxEntropyCoding", "groupBoxSeries", "groupBoxPostBWT", "checkBoxSkipPrecoding" })
            Assert.True(C<Control>(n).Enabled, n);
        Check("checkBoxIndexedAdjacency", false);
        Assert.False(C<CheckBox>("checkBoxIndexedArith").Enabled);
        Check("checkBoxIndexedColours", false);
        Assert.True(C<GroupBox>("groupBoxColourSpace").Enabled && C<GroupBox>("groupBoxInterleavingMode").Enabled);
        Click("buttonOK");
        // A sum of 0 shows that OK cleared all three unsigned-or-zero flags, and the colour table
        // stays at the baseline 3_6.
        Assert.Equal(0, ac->indexCoding + ac->indexAdjacency + ac->indexUseArith);
        Assert.Equal(RCT_AutoTable.rct_3_6_auto_pred_table, ac->rct_auto_pred_table);
    }

    [Fact]
    public void NoPredSwitchesTheColourTransformTable()
    {
        // Opening with the no-prediction mode must switch to the rgb table and mode 0; choosing
        // Extern must bring back the 3_6 table with mode 5.
        ac->rct_auto_pred_mode = ContextMixing.LOCO_NO_PRED;
        Open();
        Assert.Equal(RCT_AutoTable.rgb_auto_pred_table, ac->rct_auto_pred_table);
        Assert.True(C<RadioButton>("radioButtonRGB").Checked);
        Assert.Equal(0, ac->rct_auto_pred_mode);
        Check("radioButtonExtern");
        Assert.Equal(RCT_AutoTable.rct_3_6_auto_pred_table, ac->rct_auto_pred_table);
        Assert.True(C<RadioButton>("radioButtonA3_6").Checked);
        Assert.Equal(5, ac->rct_auto_pred_mode);
        // With Extern chosen, the OK button reads Next rather than Compress.
        Assert.Equal("Next", C<Button>("buttonOK").Text);
    }

    [Fact]
    public void OkKeepsFieldsOfBadNumbersAndCapsTheTileWidth()
    {
        Open();
        // An empty field and a non-numeric one must keep their old values (11 and 19), the valid 5
        // is taken, and the oversized width ends at 256.
        C<TextBox>("textBoxHXCtolerance").Text = "";
        C<TextBox>("textBoxTol0R").Text = "x1";
        C<TextBox>("textBoxMTF").Text = "5";
        C<TextBox>("textBoxTileWidth").Text = "9999";
        Click("buttonOK");
        Assert.Equal(11u, ac->hxcTolerance);
        Assert.Equal(19u, ac->tolHXC2Pred0R);
        Assert.Equal(5u, ac->MoveToFront);
        Assert.Equal(256u, ac->maxTileWidth);
    }

    [Theory]
    [InlineData("buttonAbort", 0u)]
    [InlineData("buttonAuto", 2u)]
    public void CancelAndAutoCopyNothing(string button, uint result)
    {
        AutoConfig before = *ac;
        Open();
        // Preset to 9 so that the assertion proves the clicked button itself wrote 0 or 2.
        form.result = 9;
        Check("checkBoxSkipRLC", false);
        C<TextBox>("textBoxTol3G").Text = "77";
        Click(button);
        // The controls were edited, yet the struct must equal the snapshot, so Abort and Auto
        // discard every edit.
        Assert.Equal(before, *ac);
        Assert.Equal(result, form.result);
        Assert.Null(form.changedfile);
        Assert.True(form.IsDisposed);
    }
}
