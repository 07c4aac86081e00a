/*
 * Drives galrevo.Program.Run end to end on a UI thread and answers each dialog it opens by setting
 * the form's controls through reflection. A valid PNG must go through both dialogs and produce an
 * output file, which is checked by reading back its Fibonacci-coded values, and a log line. A
 * missing file or a non-PNG file must produce only a message box and no output. RunAnswering polls
 * the open forms with a WinForms timer on the same thread that calls Run. ReadFibos reads the
 * output back through Module1.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

public unsafe class StartTests
{
    // Runs Program.Run on a UI thread; a timer answers each dialog that opens with `answer`.
    static string RunAnswering(string path, Action<Form> answer)
    {
        string output = null;
        Exception error = null;
        var thread = new Thread(() =>
        {
            // A WinForms timer ticks only while its own thread pumps messages, which here happens
            // while a dialog is shown inside Run.
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // The forms are copied into a list because answering can close a form and change
                // OpenForms, and only the first visible form is answered on each tick.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    if (f.Visible) { answer(f); break; }
            };
            timer.Start();
            try { output = galrevo.Program.Run(path); }
            catch (Exception ex) { error = ex; }
            timer.Stop();
        });
        // WinForms dialogs need a single-threaded apartment.
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        // An unanswered dialog would block Run forever, so the join gives up after 60 seconds and
        // fails the test instead of hanging.
        Assert.True(thread.Join(60000), "the dialogs were not answered");
        // An exception from Run is caught on the UI thread and surfaces here as a failed
        // assertion.
        Assert.Null(error);
        return output;
    }

    /// <summary>
    /// Reads a designer field by name. GetField returns null for an unknown name, so a wrong name
    /// fails with NullReferenceException.
    /// </summary>
    static T Control<T>(Form f, string name) =>
        (T)f.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(f);

    static uint[] ReadFibos(string path, int count)
    {
        var values = new uint[count];
        // The path is NUL-terminated UTF-8 and the mode is "rb", pinned for the fopen call.
        fixed (byte* p = System.Text.Encoding.UTF8.GetBytes(path + "\0"), m = new byte[] { (byte)'r', (byte)'b', 0 })
        {
            _iobuf* file = Module1.fopen((sbyte*)p, (sbyte*)m);
            BitBuffer* bb = Module1.BufferOpenWrite(file);
            for (int i = 0; i < count; i++) values[i] = Module1.GetFiboFromStream(bb);
            Module1.BufferClose(bb);
            Module1.fclose(file);
        }
        return values;
    }

    [Fact]
    public void PngThroughBothDialogsIsWrittenWithTheChosenSettings()
    {
        string dir = Path.Combine(Path.GetTempPath(), "galrevo-start-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        string png = Path.Combine(dir, "in.png"), output = Path.Combine(dir, "out.gal"), log = Path.Combine(dir, "run.log");
        var colours = new[] { Color.FromArgb(255, 0, 0), Color.FromArgb(0, 128, 255), Color.FromArgb(7, 8, 9), Color.FromArgb(255, 0, 0) };
        using (var bmp = new Bitmap(2, 2, System.Drawing.Imaging.PixelFormat.Format24bppRgb))
        {
            // i % 2 is the column and i / 2 is the row, so the colours are laid out row by row,
            // and the first and last pixels are both red.
            for (int i = 0; i < 4; i++) bmp.SetPixel(i % 2, i / 2, colours[i]);
            bmp.Save(png, System.Drawing.Imaging.ImageFormat.Png);
        }
        var seen = new List<string>();

        string written = RunAnswering(png, f =>
        {
            seen.Add(f.GetType().Name);
            if (f is galrevo.ConfigForm config)
            {
                Assert.Contains("N:4 Col:3", config.Text);
                Control<RadioButton>(f, "radioButtonTSIPmode").Checked = true;
                Control<RadioButton>(f, "radioButtonExtern").Checked = true;
                Control<RadioButton>(f, "radioButtonA2_1").Checked = true;
                Control<TextBox>(f, "textBoxFilename").Text = output;
                config.checkBoxLogFile.Checked = true;
                config.textBoxLogFile.Text = log;
            }
            if (f is galrevo.ExternalPrediction)
            {
                Control<CheckBox>(f, "checkBoxPaeth").Checked = false;
                Control<CheckBox>(f, "checkBoxTM").Checked = true;
                Control<CheckBox>(f, "checkBoxMEDB").Checked = true;
                Control<TextBox>(f, "textBoxWidth").Text = "8";
                Control<TextBox>(f, "textBoxSigma").Text = "3";
                Control<CheckBox>(f, "checkBoxCtx").Checked = true;
                Control<TextBox>(f, "textBox1").Text = "ab";
            }
            Control<Button>(f, "buttonOK").PerformClick();
        });

        // Exactly two dialogs must appear, in this order.
        Assert.Equal(new[] { "ConfigForm", "ExternalPrediction" }, seen);
        Assert.Equal(output, written);
        // width, height, channels, bit depth, cpal, palette size; method TSIP, RCT A2_1, prediction extern
        uint[] v = ReadFibos(output, 9 + 21 + 12);
        Assert.Equal(new uint[] { 2, 2, 3, 8, 0, 0, 1, 14, 5 }, v.Take(9));
        // use and bias flags (MED, Paeth, Linear, GAP, CoBALP, TM), bw, bh, cxPx, cxGrad, sigma, block mode, context file "ab"
        Assert.Equal(new uint[] { 1, 0, 1, 1, 1, 1, 1, 0, 0, 0, 0, 0, 8, 24, 2, 4, 3, 0, 2, 'a', 'b' }, v.Skip(9).Take(21));
        // Samples are stored plane by plane, all R values, then G, then B, so v[30 + c * 4 + i] is
        // channel c of pixel i.
        for (int c = 0; c < 3; c++)
            for (int i = 0; i < 4; i++)
                Assert.Equal(new[] { colours[i].R, colours[i].G, colours[i].B }[c], v[30 + c * 4 + i]);
        // The log must hold exactly one tab-separated line with the input, the output, the mode,
        // the RCT number and the prediction number.
        Assert.Equal(new[] { png + "\t" + output + "\tmode 1\tRCT 14\tprediction 5" }, File.ReadAllLines(log));
        Directory.Delete(dir, true);
    }

    [Fact]
    public void MissingOrNonPngFileGivesAMessageAndWritesNothing()
    {
        string dir = Path.Combine(Path.GetTempPath(), "galrevo-start-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        string text = Path.Combine(dir, "text.png");
        File.WriteAllText(text, "not a picture");
        foreach (string path in new[] { Path.Combine(dir, "missing.png"), text })
        {
            var seen = new List<string>();
            // Each form is closed as soon as it shows. Run must return null, and the only form
            // seen must be titled "galrevo".
            Assert.Null(RunAnswering(path, f => { seen.Add(f.Text); f.Close(); }));
            Assert.Equal(new[] { "galrevo" }, seen);
        }
        // Afterwards only the text file is left in the folder, so neither an output file nor a log
        // was written.
        Assert.Equal(new[] { text }, Directory.GetFiles(dir));
        Directory.Delete(dir, true);
    }
}
