/*
 * Runs the ExternalPrediction dialog modally on its own STA thread, drives it from the Shown event
 * through private controls read by reflection, and then checks the public fields it leaves behind.
 * A WinForms timer on the same thread closes any other visible form, such as a message box, and
 * records that form's string fields, so validation messages can be asserted without user input. An
 * exception thrown inside the steps is carried back to the test thread and rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using galrevo;

public unsafe class ExternalPredictionTests
{
    /// <summary>
    /// The controls are private instance fields, so they are read by reflection; an unknown name
    /// makes GetField return null and the call throw.
    /// </summary>
    static T Get<T>(object o, string name) =>
        (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);

    // Shows the dialog on a UI thread and runs `steps` once it is up. Any other form that opens
    // (a message box) is closed by a timer, its texts going to `messages`. Returns the closed dialog.
    static ExternalPrediction Show(Action<ExternalPrediction> steps, List<string> messages)
    {
        ExternalPrediction dlg = null;
        Exception error = null;
        var thread = new Thread(() =>
        {
            dlg = new ExternalPrediction();
            // A WinForms timer ticks on this thread's message loop, which keeps running inside
            // ShowDialog and inside any nested message-box loop, so it can close message boxes
            // that the steps open.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    if (f != dlg && f.Visible)
                    {
                        // The texts are gathered from every private string field of the other
                        // form, so Contains can find a field name such as cxPx in them.
                        messages.Add(string.Join("|", f.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                            .Where(fi => fi.FieldType == typeof(string)).Select(fi => fi.GetValue(f))));
                        f.Close();
                    }
            };
            dlg.Shown += (s, e) =>
            {
                try { steps(dlg); }
                catch (Exception ex) { error = ex; dlg.Close(); }
            };
            timer.Start();
            dlg.ShowDialog();
            timer.Stop();
        });
        // WinForms dialogs need a single-threaded apartment.
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        // The 60-second limit makes a dialog that never closes fail the test instead of hanging
        // it.
        Assert.True(thread.Join(60000), "the dialog was not closed");
        if (error != null) throw new Exception("dialog step failed", error);
        return dlg;
    }

    [Fact]
    public void OptContextPresetWithOneBiasComesBackInTheFields()
    {
        var messages = new List<string>();
        ExternalPrediction dlg = Show(d =>
        {
            Get<Button>(d, "buttonPresetContext").PerformClick();
            Get<CheckBox>(d, "checkBoxGAPB").Checked = true;
            Get<CheckBox>(d, "checkBoxCtx").Checked = true;
            Get<TextBox>(d, "textBox1").Text = "/tmp/a.ctx";
            Get<TextBox>(d, "textBoxSigma").Text = "7";
            Get<Button>(d, "buttonOK").PerformClick();
        }, messages);
        try
        {
            Assert.Empty(messages);
            Assert.True(dlg.result);
            // The preset turns on all six predictors; only the GAP bias box is then checked.
            Assert.Equal(new[] { true, true, true, true, true, true }, Enumerable.Range(0, 6).Select(i => dlg.pred[i]));
            // MED, Paeth, Linear, GAP, CoBALP, TM
            Assert.Equal(new[] { false, false, false, true, false, false }, Enumerable.Range(0, 6).Select(i => dlg.bias[i]));
            // The block size 24×24 and the context values 2 and 3 come from the preset, and sigma
            // 7 comes from the text box.
            Assert.Equal(new uint[] { 24, 24, 2, 3, 7 }, new[] { dlg.bw, dlg.bh, dlg.cxPx, dlg.cxGrad, dlg.sigma });
            Assert.False(dlg.blockmode);
            Assert.False(dlg.meanmode);
            Assert.True(dlg.isctxfile);
            Assert.Equal("/tmp/a.ctx", dlg.ctxfile);
        }
        finally { dlg.Dispose(); }
    }

    [Fact]
    public void BadBoxIsRefusedWithTheDialogOpenAndCancelReturnsFalse()
    {
        var messages = new List<string>();
        var stillOpen = new List<bool>();
        ExternalPrediction dlg = Show(d =>
        {
            // Each row gives the box, a value it must refuse, and the text expected in the
            // resulting message.
            foreach (var box in new[] { new[] { "textBoxPX", "11", "cxPx" }, new[] { "textBoxGrad", "x", "cxGrad" }, new[] { "textBoxSigma", "21", "Sigma" }, new[] { "textBoxWidth", "-1", "Block width" } })
            {
                var t = Get<TextBox>(d, box[0]);
                string old = t.Text;
                t.Text = box[1];
                int n = messages.Count;
                Get<Button>(d, "buttonOK").PerformClick();
                Assert.Equal(n + 1, messages.Count);
                Assert.Contains(box[2], messages[n]);
                // Still visible with result false means OK refused to close the dialog.
                stillOpen.Add(d.Visible && !d.result);
                // The old text is restored so that only the next row's box is invalid.
                t.Text = old;
            }
            Get<Button>(d, "buttonAbort").PerformClick();
        }, messages);
        try
        {
            Assert.Equal(new[] { true, true, true, true }, stillOpen);
            Assert.False(dlg.result);
            Assert.False(dlg.Visible);
        }
        finally { dlg.Dispose(); }
    }
}
