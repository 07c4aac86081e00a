namespace galrevo
{
  using System;
  using System.IO;
  using System.Text;
  using System.Windows.Forms;

  internal static unsafe class Program
  {
    /// <summary>
    /// Starts galrevo on the PNG picture named by the first argument, else on one chosen in an
    /// open-file dialog.
    /// </summary>
    [STAThread]
    private static void Main(string[] args)
    {
      string path = null;
      if (args.Length > 0) path = args[0];
      else
      {
        using (OpenFileDialog open = new OpenFileDialog())
        {
          open.Filter = "PNG pictures *.png|*.png|All files|*.*";
          if (open.ShowDialog() == DialogResult.OK) path = open.FileName;
        }
      }
      if (path != null) Run(path);
    }

    /// <summary>
    /// Reads the picture, shows the settings dialog (and the external prediction dialog when
    /// prediction is extern) and writes the file named there with EncodePic. Returns the name of
    /// the written file, or null when the picture could not be read or a dialog was cancelled.
    /// </summary>
    internal static string Run(string path)
    {
      PicData* pd = null;
      _iobuf* file = Open(path, "rb");
      if (file != null)
      {
        pd = Module1.GetPicDataFromPNG_fast(file);
        Module1.fclose(file);
      }
      if (pd == null)
      {
        MessageBox.Show("Cannot read " + path + " as a PNG picture.", "galrevo");
        return null;
      }

      // Both blocks live on this stack frame for as long as the dialogs hold pointers to them.
      ImageFeatures iF = new ImageFeatures();
      iF.nrPixels = pd->size;
      iF.colNoCt = Module1.GetNumColours(pd, &iF.maxchannelvals);
      iF.symbPerPix = pd->numChannels;
      AutoConfig aC = new AutoConfig();
      aC.maxTileWidth = Math.Max(pd->width, pd->height);

      string output;
      bool log;
      string logFile;
      using (ConfigForm config = new ConfigForm())
      {
        config.InsertParams(pd, Path.ChangeExtension(path, ".gal"), &iF, &aC, Module1.getNumberOfTiles(pd, aC.maxTileWidth));
        config.ShowDialog();
        if (config.result != 1 && config.result != 2) return null;
        output = config.changedfile ?? Path.ChangeExtension(path, ".gal");
        log = config.checkBoxLogFile.Checked;
        logFile = config.textBoxLogFile.Text;
      }

      // The dialog's choice is copied before Dispose frees its pred and bias arrays.
      ExternalPredictionParams ep = new ExternalPredictionParams();
      bool external = aC.rct_auto_pred_mode == ContextMixing.LOCO_EXTERN;
      byte[] ctxfile = null;
      if (external)
      {
        using (ExternalPrediction prediction = new ExternalPrediction())
        {
          prediction.ShowDialog();
          if (!prediction.result) return null;
          for (int i = 0; i < 6; i++)
          {
            ep.pred[i] = prediction.pred[i];
            ep.bias[i] = prediction.bias[i];
          }
          ep.bw = prediction.bw;
          ep.bh = prediction.bh;
          ep.cxPx = prediction.cxPx;
          ep.cxGrad = prediction.cxGrad;
          ep.sigma = prediction.sigma;
          ep.mode = prediction.blockmode ? 0u : prediction.meanmode ? 1u : 2u;
          if (prediction.isctxfile) ctxfile = Encoding.UTF8.GetBytes(prediction.ctxfile + "\0");
        }
      }

      file = Open(output, "wb");
      if (file == null)
      {
        MessageBox.Show("Cannot write " + output + ".", "galrevo");
        return null;
      }
      fixed (byte* name = ctxfile)
      {
        ep.ctxfile = name;
        Module1.EncodePic(pd, file, external ? &ep : null, &aC, &iF, null, null);
      }
      Module1.fclose(file);

      if (log)
      {
        File.AppendAllText(logFile, path + "\t" + output + "\tmode " + aC.compressionMode + "\tRCT " + (int)aC.rct_auto_pred_table
          + "\tprediction " + aC.rct_auto_pred_mode + Environment.NewLine);
      }
      return output;
    }

    private static _iobuf* Open(string path, string mode)
    {
      byte[] p = Encoding.UTF8.GetBytes(path + "\0");
      byte[] m = Encoding.ASCII.GetBytes(mode + "\0");
      fixed (byte* pp = p, pm = m) return Module1.fopen((sbyte*)pp, (sbyte*)pm);
    }
  }
}
