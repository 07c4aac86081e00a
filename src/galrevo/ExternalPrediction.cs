/*
 * Shows a settings dialog for prediction during compression. It covers the mode (block, mean or
 * context), the block size, the context parameters, an optional context file, sigma, and an on
 * flag and a bias flag for each of six predictors. The mode radio buttons and the TM box enable
 * only the controls that the chosen setting uses. Compress checks every numeric box through
 * ReadBox and copies the values into the public fields only if all of them pass; Cancel leaves the
 * fields untouched. The pred and bias arrays are native memory, allocated in the constructor and
 * freed by Dispose.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace galrevo
{
  public partial class ExternalPrediction : Form
  {
    /// <summary>
    /// Stays false until Compress succeeds, and Cancel sets it back to false, so the public fields
    /// hold dialog values only when this is true.
    /// </summary>
    public bool result;

    /// <summary>
    /// Six bools, indexed MED, Paeth, Linear, GAP, CoBALP, TM, and allocated as 6 bytes.
    /// </summary>
    public unsafe bool* pred;

    /// <summary>
    /// Same six-entry layout and order as pred, one bias toggle per predictor.
    /// </summary>
    public unsafe bool* bias;

    /// <summary>
    /// Any uint is accepted, including 0.
    /// </summary>
    public uint bw = 0;

    public uint bh = 0;

    /// <summary>
    /// Range 0 to 10.
    /// </summary>
    public uint cxPx = 0;

    /// <summary>
    /// Range 0 to 9.
    /// </summary>
    public uint cxGrad = 0;

    /// <summary>
    /// Copied from the read-only path box whether or not isctxfile is set.
    /// </summary>
    public string ctxfile = null;

    /// <summary>
    /// When neither blockmode nor meanmode is true, context mode was chosen.
    /// </summary>
    public bool blockmode = false;

    public bool meanmode;

    public bool isctxfile = false;

    /// <summary>
    /// Range 0 to 20. It is validated even while its box is disabled because TM is off.
    /// </summary>
    public uint sigma = 0;

    private RadioButton radioButtonContext;

    private Label label7;

    private TextBox textBoxSigma;

    private RadioButton radioButtonBlock;

    private Button buttonOK;

    private Button buttonAbort;

    private OpenFileDialog openFile;

    private Button buttonCtx;

    private TextBox textBox1;

    private RadioButton radioButtonMean;

    private GroupBox groupBoxMode;

    private GroupBox groupBox2;

    private CheckBox checkBoxCtx;

    private Button buttonPresetBlock;

    private Button buttonPresetContext;

    private GroupBox groupBoxContextParams;

    private TextBox textBoxGrad;

    private Label label2;

    private TextBox textBoxPX;

    private Label label1;

    private GroupBox groupBoxBlockSize;

    private TextBox textBoxHeight;

    private Label label3;

    private TextBox textBoxWidth;

    private Label label4;

    private GroupBox groupBoxPredictors;

    private Label label5;

    private CheckBox checkBoxMED;

    private CheckBox checkBoxGAP;

    private CheckBox checkBoxLinear;

    private CheckBox checkBoxPaeth;

    private CheckBox checkBoxTM;

    private CheckBox checkBoxCobalp;

    private CheckBox checkBoxCobalpB;

    private CheckBox checkBoxGAPB;

    private CheckBox checkBoxLinB;

    private CheckBox checkBoxPaethB;

    private CheckBox checkBoxMEDB;

    private CheckBox checkBoxTMB;

    private Label label6;

    private System.ComponentModel.Container components;

    public unsafe ExternalPrediction()
    {
      // If InitializeComponent or an allocation throws, base.Dispose(true) releases the form
      // before the exception leaves the constructor.
      bool constructed = false;
      try
      {
        this.InitializeComponent();
        pred = (bool*)Module1.@new(6u);
        bias = (bool*)Module1.@new(6u);
        constructed = true;
      }
      finally
      {
        if (!constructed)
        {
          base.Dispose(true);
        }
      }
    }

    private unsafe void DisposeResources()
    {
      if (components != null)
      {
        components.Dispose();
      }
      Module1.delete((void*)bias);
      Module1.delete((void*)pred);
    }

    private void InitializeComponent()
    {
      ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(ExternalPrediction));
      radioButtonContext = new RadioButton();
      radioButtonBlock = new RadioButton();
      buttonOK = new Button();
      buttonAbort = new Button();
      openFile = new OpenFileDialog();
      buttonCtx = new Button();
      textBox1 = new TextBox();
      radioButtonMean = new RadioButton();
      groupBoxMode = new GroupBox();
      groupBox2 = new GroupBox();
      checkBoxCtx = new CheckBox();
      groupBoxContextParams = new GroupBox();
      textBoxGrad = new TextBox();
      label2 = new Label();
      textBoxPX = new TextBox();
      label1 = new Label();
      groupBoxBlockSize = new GroupBox();
      textBoxHeight = new TextBox();
      label3 = new Label();
      textBoxWidth = new TextBox();
      label4 = new Label();
      groupBoxPredictors = new GroupBox();
      textBoxSigma = new TextBox();
      label7 = new Label();
      checkBoxTMB = new CheckBox();
      checkBoxCobalpB = new CheckBox();
      checkBoxGAPB = new CheckBox();
      checkBoxLinB = new CheckBox();
      checkBoxPaethB = new CheckBox();
      checkBoxMEDB = new CheckBox();
      label6 = new Label();
      checkBoxTM = new CheckBox();
      checkBoxCobalp = new CheckBox();
      checkBoxGAP = new CheckBox();
      checkBoxLinear = new CheckBox();
      checkBoxPaeth = new CheckBox();
      label5 = new Label();
      checkBoxMED = new CheckBox();
      buttonPresetBlock = new Button();
      buttonPresetContext = new Button();
      groupBoxMode.SuspendLayout();
      groupBox2.SuspendLayout();
      groupBoxContextParams.SuspendLayout();
      groupBoxBlockSize.SuspendLayout();
      groupBoxPredictors.SuspendLayout();
      SuspendLayout();
      radioButtonContext.AutoSize = true;
      radioButtonContext.Enabled = false;
      radioButtonContext.Location = new Point(293, 23);
      radioButtonContext.Margin = new Padding(4);
      radioButtonContext.Name = "radioButtonContext";
      radioButtonContext.Size = new Size(112, 21);
      radioButtonContext.TabIndex = 1;
      radioButtonContext.Text = "Context Mode";
      radioButtonContext.UseVisualStyleBackColor = true;
      radioButtonContext.CheckedChanged += new EventHandler(radioButtonContext_CheckedChanged);
      radioButtonBlock.AutoSize = true;
      radioButtonBlock.Checked = true;
      radioButtonBlock.Location = new Point(164, 23);
      radioButtonBlock.Margin = new Padding(4);
      radioButtonBlock.Name = "radioButtonBlock";
      radioButtonBlock.Size = new Size(99, 21);
      radioButtonBlock.TabIndex = 3;
      radioButtonBlock.TabStop = true;
      radioButtonBlock.Text = "Block Mode";
      radioButtonBlock.UseVisualStyleBackColor = true;
      radioButtonBlock.CheckedChanged += new EventHandler(radioButtonBlock_CheckedChanged);
      buttonOK.Location = new Point(361, 474);
      buttonOK.Margin = new Padding(4);
      buttonOK.Name = "buttonOK";
      buttonOK.Size = new Size(100, 28);
      buttonOK.TabIndex = 5;
      buttonOK.Text = "Compress";
      buttonOK.UseVisualStyleBackColor = true;
      buttonOK.Click += new EventHandler(buttonOK_Click);
      buttonAbort.Location = new Point(253, 474);
      buttonAbort.Margin = new Padding(4);
      buttonAbort.Name = "buttonAbort";
      buttonAbort.Size = new Size(100, 28);
      buttonAbort.TabIndex = 6;
      buttonAbort.Text = "Cancel";
      buttonAbort.UseVisualStyleBackColor = true;
      buttonAbort.Click += new EventHandler(buttonAbort_Click);
      openFile.Filter = "Context Files *.ctx|*.ctx";
      buttonCtx.Enabled = false;
      buttonCtx.Location = new Point(396, 50);
      buttonCtx.Margin = new Padding(4);
      buttonCtx.Name = "buttonCtx";
      buttonCtx.Size = new Size(43, 25);
      buttonCtx.TabIndex = 8;
      buttonCtx.Text = "[...]";
      buttonCtx.UseVisualStyleBackColor = true;
      buttonCtx.Click += new EventHandler(buttonCtx_Click);
      textBox1.Location = new Point(8, 52);
      textBox1.Margin = new Padding(4);
      textBox1.Name = "textBox1";
      textBox1.ReadOnly = true;
      textBox1.Size = new Size(379, 22);
      textBox1.TabIndex = 1;
      radioButtonMean.AutoSize = true;
      radioButtonMean.Enabled = false;
      radioButtonMean.Location = new Point(39, 23);
      radioButtonMean.Margin = new Padding(4);
      radioButtonMean.Name = "radioButtonMean";
      radioButtonMean.Size = new Size(100, 21);
      radioButtonMean.TabIndex = 7;
      radioButtonMean.Text = "Mean Mode";
      radioButtonMean.UseVisualStyleBackColor = true;
      radioButtonMean.CheckedChanged += new EventHandler(radioButtonMean_CheckedChanged);
      groupBoxMode.Controls.Add(radioButtonBlock);
      groupBoxMode.Controls.Add(radioButtonMean);
      groupBoxMode.Controls.Add(radioButtonContext);
      groupBoxMode.Location = new Point(16, 15);
      groupBoxMode.Margin = new Padding(4);
      groupBoxMode.Name = "groupBoxMode";
      groupBoxMode.Padding = new Padding(4);
      groupBoxMode.Size = new Size(444, 50);
      groupBoxMode.TabIndex = 8;
      groupBoxMode.TabStop = false;
      groupBoxMode.Text = "Mode";
      groupBox2.Controls.Add(checkBoxCtx);
      groupBox2.Controls.Add(buttonCtx);
      groupBox2.Controls.Add(textBox1);
      groupBox2.Enabled = false;
      groupBox2.Location = new Point(16, 73);
      groupBox2.Margin = new Padding(4);
      groupBox2.Name = "groupBox2";
      groupBox2.Padding = new Padding(4);
      groupBox2.Size = new Size(447, 82);
      groupBox2.TabIndex = 9;
      groupBox2.TabStop = false;
      groupBox2.Text = "Context Mode";
      checkBoxCtx.AutoSize = true;
      checkBoxCtx.Location = new Point(8, 23);
      checkBoxCtx.Margin = new Padding(4);
      checkBoxCtx.Name = "checkBoxCtx";
      checkBoxCtx.Size = new Size(164, 21);
      checkBoxCtx.TabIndex = 9;
      checkBoxCtx.Text = "Context data from file:";
      checkBoxCtx.UseVisualStyleBackColor = true;
      checkBoxCtx.CheckedChanged += new EventHandler(checkBoxCtx_CheckedChanged);
      groupBoxContextParams.Controls.Add(textBoxGrad);
      groupBoxContextParams.Controls.Add(label2);
      groupBoxContextParams.Controls.Add(textBoxPX);
      groupBoxContextParams.Controls.Add(label1);
      groupBoxContextParams.Enabled = false;
      groupBoxContextParams.Location = new Point(16, 156);
      groupBoxContextParams.Margin = new Padding(4);
      groupBoxContextParams.Name = "groupBoxContextParams";
      groupBoxContextParams.Padding = new Padding(4);
      groupBoxContextParams.Size = new Size(447, 56);
      groupBoxContextParams.TabIndex = 10;
      groupBoxContextParams.TabStop = false;
      groupBoxContextParams.Text = "Context Mode / Mean Mode";
      textBoxGrad.Location = new Point(337, 23);
      textBoxGrad.Margin = new Padding(4);
      textBoxGrad.Name = "textBoxGrad";
      textBoxGrad.Size = new Size(76, 22);
      textBoxGrad.TabIndex = 3;
      textBoxGrad.Text = "4";
      textBoxGrad.TextAlign = HorizontalAlignment.Center;
      label2.AutoSize = true;
      label2.Location = new Point(239, 27);
      label2.Margin = new Padding(4, 0, 4, 0);
      label2.Name = "label2";
      label2.Size = new Size(92, 17);
      label2.TabIndex = 2;
      label2.Text = "cxGrad (0-9):";
      textBoxPX.Location = new Point(127, 23);
      textBoxPX.Margin = new Padding(4);
      textBoxPX.Name = "textBoxPX";
      textBoxPX.Size = new Size(76, 22);
      textBoxPX.TabIndex = 1;
      textBoxPX.Text = "2";
      textBoxPX.TextAlign = HorizontalAlignment.Center;
      label1.AutoSize = true;
      label1.Location = new Point(35, 27);
      label1.Margin = new Padding(4, 0, 4, 0);
      label1.Name = "label1";
      label1.Size = new Size(83, 17);
      label1.TabIndex = 0;
      label1.Text = "cxPx (0-10):";
      groupBoxBlockSize.Controls.Add(textBoxHeight);
      groupBoxBlockSize.Controls.Add(label3);
      groupBoxBlockSize.Controls.Add(textBoxWidth);
      groupBoxBlockSize.Controls.Add(label4);
      groupBoxBlockSize.Location = new Point(16, 220);
      groupBoxBlockSize.Margin = new Padding(4);
      groupBoxBlockSize.Name = "groupBoxBlockSize";
      groupBoxBlockSize.Padding = new Padding(4);
      groupBoxBlockSize.Size = new Size(447, 54);
      groupBoxBlockSize.TabIndex = 11;
      groupBoxBlockSize.TabStop = false;
      groupBoxBlockSize.Text = "Block Mode";
      textBoxHeight.Location = new Point(337, 23);
      textBoxHeight.Margin = new Padding(4);
      textBoxHeight.Name = "textBoxHeight";
      textBoxHeight.Size = new Size(76, 22);
      textBoxHeight.TabIndex = 3;
      textBoxHeight.Text = "24";
      textBoxHeight.TextAlign = HorizontalAlignment.Center;
      label3.AutoSize = true;
      label3.Location = new Point(248, 27);
      label3.Margin = new Padding(4, 0, 4, 0);
      label3.Name = "label3";
      label3.Size = new Size(89, 17);
      label3.TabIndex = 2;
      label3.Text = "Block height:";
      textBoxWidth.Location = new Point(127, 23);
      textBoxWidth.Margin = new Padding(4);
      textBoxWidth.Name = "textBoxWidth";
      textBoxWidth.Size = new Size(76, 22);
      textBoxWidth.TabIndex = 1;
      textBoxWidth.Text = "24";
      textBoxWidth.TextAlign = HorizontalAlignment.Center;
      label4.AutoSize = true;
      label4.Location = new Point(35, 27);
      label4.Margin = new Padding(4, 0, 4, 0);
      label4.Name = "label4";
      label4.Size = new Size(82, 17);
      label4.TabIndex = 0;
      label4.Text = "Block width:";
      groupBoxPredictors.Controls.Add(textBoxSigma);
      groupBoxPredictors.Controls.Add(label7);
      groupBoxPredictors.Controls.Add(checkBoxTMB);
      groupBoxPredictors.Controls.Add(checkBoxCobalpB);
      groupBoxPredictors.Controls.Add(checkBoxGAPB);
      groupBoxPredictors.Controls.Add(checkBoxLinB);
      groupBoxPredictors.Controls.Add(checkBoxPaethB);
      groupBoxPredictors.Controls.Add(checkBoxMEDB);
      groupBoxPredictors.Controls.Add(label6);
      groupBoxPredictors.Controls.Add(checkBoxTM);
      groupBoxPredictors.Controls.Add(checkBoxCobalp);
      groupBoxPredictors.Controls.Add(checkBoxGAP);
      groupBoxPredictors.Controls.Add(checkBoxLinear);
      groupBoxPredictors.Controls.Add(checkBoxPaeth);
      groupBoxPredictors.Controls.Add(label5);
      groupBoxPredictors.Controls.Add(checkBoxMED);
      groupBoxPredictors.Location = new Point(16, 282);
      groupBoxPredictors.Margin = new Padding(4);
      groupBoxPredictors.Name = "groupBoxPredictors";
      groupBoxPredictors.Padding = new Padding(4);
      groupBoxPredictors.Size = new Size(447, 184);
      groupBoxPredictors.TabIndex = 12;
      groupBoxPredictors.TabStop = false;
      groupBoxPredictors.Text = "Predictors";
      textBoxSigma.Enabled = false;
      textBoxSigma.Location = new Point(337, 62);
      textBoxSigma.Margin = new Padding(4);
      textBoxSigma.Name = "textBoxSigma";
      textBoxSigma.Size = new Size(87, 22);
      textBoxSigma.TabIndex = 15;
      textBoxSigma.Text = "0";
      textBoxSigma.TextAlign = HorizontalAlignment.Center;
      label7.AutoSize = true;
      label7.Location = new Point(333, 36);
      label7.Margin = new Padding(4, 0, 4, 0);
      label7.Name = "label7";
      label7.Size = new Size(94, 17);
      label7.TabIndex = 14;
      label7.Text = "Sigma (0-20):";
      checkBoxTMB.Appearance = Appearance.Button;
      checkBoxTMB.Location = new Point(252, 143);
      checkBoxTMB.Margin = new Padding(4);
      checkBoxTMB.Name = "checkBoxTMB";
      checkBoxTMB.Size = new Size(73, 28);
      checkBoxTMB.TabIndex = 13;
      checkBoxTMB.Text = "Off";
      checkBoxTMB.TextAlign = ContentAlignment.MiddleCenter;
      checkBoxTMB.UseVisualStyleBackColor = true;
      checkBoxTMB.CheckStateChanged += new EventHandler(checkBoxBias_CheckStateChanged);
      checkBoxCobalpB.Appearance = Appearance.Button;
      checkBoxCobalpB.Location = new Point(171, 143);
      checkBoxCobalpB.Margin = new Padding(4);
      checkBoxCobalpB.Name = "checkBoxCobalpB";
      checkBoxCobalpB.Size = new Size(73, 28);
      checkBoxCobalpB.TabIndex = 12;
      checkBoxCobalpB.Text = "Off";
      checkBoxCobalpB.TextAlign = ContentAlignment.MiddleCenter;
      checkBoxCobalpB.UseVisualStyleBackColor = true;
      checkBoxCobalpB.CheckStateChanged += new EventHandler(checkBoxBias_CheckStateChanged);
      checkBoxGAPB.Appearance = Appearance.Button;
      checkBoxGAPB.Location = new Point(89, 143);
      checkBoxGAPB.Margin = new Padding(4);
      checkBoxGAPB.Name = "checkBoxGAPB";
      checkBoxGAPB.Size = new Size(73, 28);
      checkBoxGAPB.TabIndex = 11;
      checkBoxGAPB.Text = "Off";
      checkBoxGAPB.TextAlign = ContentAlignment.MiddleCenter;
      checkBoxGAPB.UseVisualStyleBackColor = true;
      checkBoxGAPB.CheckStateChanged += new EventHandler(checkBoxBias_CheckStateChanged);
      checkBoxLinB.Appearance = Appearance.Button;
      checkBoxLinB.Location = new Point(252, 107);
      checkBoxLinB.Margin = new Padding(4);
      checkBoxLinB.Name = "checkBoxLinB";
      checkBoxLinB.Size = new Size(73, 28);
      checkBoxLinB.TabIndex = 10;
      checkBoxLinB.Text = "Off";
      checkBoxLinB.TextAlign = ContentAlignment.MiddleCenter;
      checkBoxLinB.UseVisualStyleBackColor = true;
      checkBoxLinB.CheckStateChanged += new EventHandler(checkBoxBias_CheckStateChanged);
      checkBoxPaethB.Appearance = Appearance.Button;
      checkBoxPaethB.Location = new Point(171, 107);
      checkBoxPaethB.Margin = new Padding(4);
      checkBoxPaethB.Name = "checkBoxPaethB";
      checkBoxPaethB.Size = new Size(73, 28);
      checkBoxPaethB.TabIndex = 9;
      checkBoxPaethB.Text = "Off";
      checkBoxPaethB.TextAlign = ContentAlignment.MiddleCenter;
      checkBoxPaethB.UseVisualStyleBackColor = true;
      checkBoxPaethB.CheckStateChanged += new EventHandler(checkBoxBias_CheckStateChanged);
      checkBoxMEDB.Appearance = Appearance.Button;
      checkBoxMEDB.Location = new Point(89, 107);
      checkBoxMEDB.Margin = new Padding(4);
      checkBoxMEDB.Name = "checkBoxMEDB";
      checkBoxMEDB.Size = new Size(73, 28);
      checkBoxMEDB.TabIndex = 8;
      checkBoxMEDB.Text = "Off";
      checkBoxMEDB.TextAlign = ContentAlignment.MiddleCenter;
      checkBoxMEDB.UseVisualStyleBackColor = true;
      checkBoxMEDB.CheckStateChanged += new EventHandler(checkBoxBias_CheckStateChanged);
      label6.AutoSize = true;
      label6.Location = new Point(33, 113);
      label6.Margin = new Padding(4, 0, 4, 0);
      label6.Name = "label6";
      label6.Size = new Size(39, 17);
      label6.TabIndex = 7;
      label6.Text = "Bias:";
      checkBoxTM.Appearance = Appearance.Button;
      checkBoxTM.Location = new Point(252, 59);
      checkBoxTM.Margin = new Padding(4);
      checkBoxTM.Name = "checkBoxTM";
      checkBoxTM.Size = new Size(73, 28);
      checkBoxTM.TabIndex = 6;
      checkBoxTM.Text = "TM";
      checkBoxTM.TextAlign = ContentAlignment.MiddleCenter;
      checkBoxTM.UseVisualStyleBackColor = true;
      checkBoxTM.CheckedChanged += new EventHandler(checkBoxTM_CheckedChanged);
      checkBoxCobalp.Appearance = Appearance.Button;
      checkBoxCobalp.Checked = true;
      checkBoxCobalp.CheckState = CheckState.Checked;
      checkBoxCobalp.Location = new Point(171, 59);
      checkBoxCobalp.Margin = new Padding(4);
      checkBoxCobalp.Name = "checkBoxCobalp";
      checkBoxCobalp.Size = new Size(73, 28);
      checkBoxCobalp.TabIndex = 5;
      checkBoxCobalp.Text = "CoBALP";
      checkBoxCobalp.TextAlign = ContentAlignment.MiddleCenter;
      checkBoxCobalp.UseVisualStyleBackColor = true;
      checkBoxGAP.Appearance = Appearance.Button;
      checkBoxGAP.Checked = true;
      checkBoxGAP.CheckState = CheckState.Checked;
      checkBoxGAP.Location = new Point(89, 59);
      checkBoxGAP.Margin = new Padding(4);
      checkBoxGAP.Name = "checkBoxGAP";
      checkBoxGAP.Size = new Size(73, 28);
      checkBoxGAP.TabIndex = 4;
      checkBoxGAP.Text = "GAP";
      checkBoxGAP.TextAlign = ContentAlignment.MiddleCenter;
      checkBoxGAP.UseVisualStyleBackColor = true;
      checkBoxLinear.Appearance = Appearance.Button;
      checkBoxLinear.Checked = true;
      checkBoxLinear.CheckState = CheckState.Checked;
      checkBoxLinear.Location = new Point(252, 23);
      checkBoxLinear.Margin = new Padding(4);
      checkBoxLinear.Name = "checkBoxLinear";
      checkBoxLinear.Size = new Size(73, 28);
      checkBoxLinear.TabIndex = 3;
      checkBoxLinear.Text = "Linear";
      checkBoxLinear.TextAlign = ContentAlignment.MiddleCenter;
      checkBoxLinear.UseVisualStyleBackColor = true;
      checkBoxPaeth.Appearance = Appearance.Button;
      checkBoxPaeth.Checked = true;
      checkBoxPaeth.CheckState = CheckState.Checked;
      checkBoxPaeth.Location = new Point(171, 23);
      checkBoxPaeth.Margin = new Padding(4);
      checkBoxPaeth.Name = "checkBoxPaeth";
      checkBoxPaeth.Size = new Size(73, 28);
      checkBoxPaeth.TabIndex = 2;
      checkBoxPaeth.Text = "Paeth";
      checkBoxPaeth.TextAlign = ContentAlignment.MiddleCenter;
      checkBoxPaeth.UseVisualStyleBackColor = true;
      label5.AutoSize = true;
      label5.Location = new Point(33, 36);
      label5.Margin = new Padding(4, 0, 4, 0);
      label5.Name = "label5";
      label5.Size = new Size(37, 17);
      label5.TabIndex = 1;
      label5.Text = "Use:";
      checkBoxMED.Appearance = Appearance.Button;
      checkBoxMED.Checked = true;
      checkBoxMED.CheckState = CheckState.Checked;
      checkBoxMED.Location = new Point(89, 23);
      checkBoxMED.Margin = new Padding(4);
      checkBoxMED.Name = "checkBoxMED";
      checkBoxMED.Size = new Size(73, 28);
      checkBoxMED.TabIndex = 0;
      checkBoxMED.Text = "MED";
      checkBoxMED.TextAlign = ContentAlignment.MiddleCenter;
      checkBoxMED.UseVisualStyleBackColor = true;
      buttonPresetBlock.ForeColor = Color.Blue;
      buttonPresetBlock.Location = new Point(14, 474);
      buttonPresetBlock.Margin = new Padding(4);
      buttonPresetBlock.Name = "buttonPresetBlock";
      buttonPresetBlock.Size = new Size(100, 28);
      buttonPresetBlock.TabIndex = 13;
      buttonPresetBlock.Text = "Opt. Block";
      buttonPresetBlock.UseVisualStyleBackColor = true;
      buttonPresetBlock.Click += new EventHandler(buttonPresetBlock_Click);
      buttonPresetContext.ForeColor = Color.Blue;
      buttonPresetContext.Location = new Point(122, 474);
      buttonPresetContext.Margin = new Padding(4);
      buttonPresetContext.Name = "buttonPresetContext";
      buttonPresetContext.Size = new Size(100, 28);
      buttonPresetContext.TabIndex = 14;
      buttonPresetContext.Text = "Opt. Context";
      buttonPresetContext.UseVisualStyleBackColor = true;
      buttonPresetContext.Click += new EventHandler(buttonPresetContext_Click);
      base.AutoScaleDimensions = new SizeF(8f, 16f);
      base.AutoScaleMode = AutoScaleMode.Font;
      base.ClientSize = new Size(477, 516);
      base.ControlBox = false;
      base.Controls.Add(buttonPresetContext);
      base.Controls.Add(buttonPresetBlock);
      base.Controls.Add(groupBoxPredictors);
      base.Controls.Add(groupBoxBlockSize);
      base.Controls.Add(groupBoxContextParams);
      base.Controls.Add(groupBox2);
      base.Controls.Add(groupBoxMode);
      base.Controls.Add(buttonAbort);
      base.Controls.Add(buttonOK);
      base.FormBorderStyle = FormBorderStyle.FixedSingle;
      base.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
      base.Margin = new Padding(4);
      base.Name = "ExternalPrediction";
      base.StartPosition = FormStartPosition.CenterParent;
      Text = "Prediction parameter";
      groupBoxMode.ResumeLayout(performLayout: false);
      groupBoxMode.PerformLayout();
      groupBox2.ResumeLayout(performLayout: false);
      groupBox2.PerformLayout();
      groupBoxContextParams.ResumeLayout(performLayout: false);
      groupBoxContextParams.PerformLayout();
      groupBoxBlockSize.ResumeLayout(performLayout: false);
      groupBoxBlockSize.PerformLayout();
      groupBoxPredictors.ResumeLayout(performLayout: false);
      groupBoxPredictors.PerformLayout();
      ResumeLayout(performLayout: false);
    }

    /// <summary>
    /// Both radio buttons of a group raise CheckedChanged, so the handlers combine. For example,
    /// going from Block to Context, the Block handler gets false and enables groupBox2. The Context
    /// handler then keeps the context parameters on and the block size off.
    /// </summary>
    private void radioButtonContext_CheckedChanged(object sender, EventArgs e)
    {
      bool isChecked = ((RadioButton)sender).Checked;
      groupBoxContextParams.Enabled = isChecked;
      groupBoxBlockSize.Enabled = !isChecked;
    }

    private void radioButtonBlock_CheckedChanged(object sender, EventArgs e)
    {
      bool isChecked = ((RadioButton)sender).Checked;
      groupBox2.Enabled = !isChecked;
      groupBoxContextParams.Enabled = !isChecked;
      groupBoxBlockSize.Enabled = isChecked;
    }

    /// <summary>
    /// Mean mode uses cxPx and cxGrad but no context file, so the file group is disabled.
    /// </summary>
    private void radioButtonMean_CheckedChanged(object sender, EventArgs e)
    {
      bool isChecked = ((RadioButton)sender).Checked;
      groupBox2.Enabled = !isChecked;
      groupBoxContextParams.Enabled = isChecked;
      groupBoxBlockSize.Enabled = !isChecked;
    }

    private void buttonAbort_Click(object sender, EventArgs e)
    {
      result = false;
      Close();
    }

    /// <summary>
    /// Copies the dialog into the public fields, in the predictor order MED, Paeth, Linear, GAP,
    /// CoBALP, TM. A box that is not a number or lies outside the range its label states is
    /// refused with a message naming it; the dialog then stays open and nothing is copied.
    /// </summary>
    private unsafe void buttonOK_Click(object sender, EventArgs e)
    {
      uint blockWidth;
      uint blockHeight;
      uint pxValue;
      uint gradValue;
      uint sigmaValue;
      // The reads stop at the first bad box, so only one message appears. For example, "abc" in
      // the width box reports Block width and leaves every field unchanged.
      if (!ReadBox(textBoxWidth, label4, uint.MaxValue, out blockWidth) || !ReadBox(textBoxHeight, label3, uint.MaxValue, out blockHeight) || !ReadBox(textBoxPX, label1, 10u, out pxValue) || !ReadBox(textBoxGrad, label2, 9u, out gradValue) || !ReadBox(textBoxSigma, label7, 20u, out sigmaValue))
      {
        return;
      }
      // This point is reached only when every box parsed, so the fields are never partly updated.
      pred[0] = checkBoxMED.Checked;
      pred[1] = checkBoxPaeth.Checked;
      pred[2] = checkBoxLinear.Checked;
      pred[3] = checkBoxGAP.Checked;
      pred[4] = checkBoxCobalp.Checked;
      pred[5] = checkBoxTM.Checked;
      bias[0] = checkBoxMEDB.Checked;
      bias[1] = checkBoxPaethB.Checked;
      bias[2] = checkBoxLinB.Checked;
      bias[3] = checkBoxGAPB.Checked;
      bias[4] = checkBoxCobalpB.Checked;
      bias[5] = checkBoxTMB.Checked;
      bw = blockWidth;
      bh = blockHeight;
      cxPx = pxValue;
      cxGrad = gradValue;
      sigma = sigmaValue;
      blockmode = radioButtonBlock.Checked;
      meanmode = radioButtonMean.Checked;
      isctxfile = checkBoxCtx.Checked;
      ctxfile = textBox1.Text;
      result = true;
      Close();
    }

    /// <summary>
    /// Reads a box as a number from 0 to max. Otherwise the box is named by its label in a message
    /// and gets the focus.
    /// </summary>
    private bool ReadBox(TextBox box, Label label, uint max, out uint value)
    {
      // uint.TryParse also rejects negative numbers and empty text.
      if (uint.TryParse(box.Text, out value) && value <= max)
      {
        return true;
      }
      // "cxPx (0-10):" becomes "Invalid value for cxPx (0-10)".
      MessageBox.Show(this, "Invalid value for " + label.Text.TrimEnd(':'), Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
      box.Focus();
      return false;
    }

    private void checkBoxTM_CheckedChanged(object sender, EventArgs e)
    {
      textBoxSigma.Enabled = ((CheckBox)sender).Checked;
    }

    private void checkBoxBias_CheckStateChanged(object sender, EventArgs e)
    {
      ((CheckBox)sender).Text = ((!((CheckBox)sender).Checked) ? "Off" : "On");
    }

    private void checkBoxCtx_CheckedChanged(object sender, EventArgs e)
    {
      buttonCtx.Enabled = ((CheckBox)sender).Checked;
    }

    private void buttonCtx_Click(object sender, EventArgs e)
    {
      // The dialog result is ignored; the path box takes whatever FileName holds afterwards.
      openFile.ShowDialog();
      textBox1.Text = openFile.FileName;
      textBox1.SelectionLength = textBox1.Text.Length;
    }

    /// <summary>
    /// Setting Checked works even though the Context radio button starts disabled. Checking TM here
    /// also enables the sigma box through its handler.
    /// </summary>
    private void buttonPresetContext_Click(object sender, EventArgs e)
    {
      radioButtonContext.Checked = true;
      textBoxPX.Text = "2";
      textBoxGrad.Text = "3";
      checkBoxLinear.Checked = true;
      checkBoxMED.Checked = true;
      checkBoxGAP.Checked = true;
      checkBoxPaeth.Checked = true;
      checkBoxTM.Checked = true;
      checkBoxCobalp.Checked = true;
      checkBoxLinB.Checked = false;
      checkBoxMEDB.Checked = false;
      checkBoxPaethB.Checked = false;
      checkBoxGAPB.Checked = false;
      checkBoxTMB.Checked = false;
      checkBoxCobalpB.Checked = false;
    }

    /// <summary>
    /// Clearing TM disables the sigma box, but its text stays and is still validated.
    /// </summary>
    private void buttonPresetBlock_Click(object sender, EventArgs e)
    {
      radioButtonBlock.Checked = true;
      textBoxWidth.Text = "24";
      textBoxHeight.Text = "24";
      checkBoxLinear.Checked = true;
      checkBoxMED.Checked = true;
      checkBoxGAP.Checked = true;
      checkBoxPaeth.Checked = true;
      checkBoxTM.Checked = false;
      checkBoxCobalp.Checked = true;
      checkBoxLinB.Checked = false;
      checkBoxMEDB.Checked = false;
      checkBoxPaethB.Checked = false;
      checkBoxGAPB.Checked = false;
      checkBoxTMB.Checked = false;
      checkBoxCobalpB.Checked = false;
    }

    /// <summary>
    /// Only the disposing path frees the components and the native pred and bias arrays; the other
    /// path calls only the base.
    /// </summary>
    protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
      {
        try
        {
          DisposeResources();
        }
        finally
        {
          base.Dispose(true);
        }
      }
      else
      {
        base.Dispose(false);
      }
    }
  }
}
