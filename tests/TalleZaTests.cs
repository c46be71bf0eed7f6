using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ClinicOffice;
using DraraTix;
using STUTablet;
using STUTablet.DataObject;
using TalleZa;
using Xunit;

namespace Tests
{
    public class TalleZaTests
    {
        /// <summary>
        /// Pen-down pressure. A sample at pressure 0 lifts the pen and ends the stroke.
        /// </summary>
        const int PRESS = 1023;

        static void Pen(int x, int y, int pressure) => STUTabletControl.FeedPenPoint(new PenPoint(x, y, pressure));

        /// <summary>
        /// Ink counts as any pixel whose red channel is below 128, so light backgrounds read as
        /// blank.
        /// </summary>
        static bool Inked(Bitmap b, int x, int y) => b.GetPixel(x, y).R < 128;

        [Fact]
        public void PadStrokes_OkOnPad_GiveSignatureWithTwoSeparateStrokes()
        {
            // ConnectedModel is set before the control is built, so Initialize finds a pad and
            // opens its screen.
            STUTabletControl.ConnectedModel = "STU-300";
            using (var uc = new ucCaptureSignature())
            {
                int ok = 0;
                uc.OnOKClicked += (s, e) => ok++;
                uc.Initialize();
                Assert.NotNull(STUTabletControl.Screen);
                Assert.True(uc.OKButton.Visible);

                // Two strokes with no hover samples between them, then OK pressed on the pad.
                for (int x = 20; x <= 100; x += 20) Pen(x, 20, PRESS);
                // A pressure-0 sample at the stroke's last point ends it, with no hover samples
                // before the next stroke.
                Pen(100, 20, 0);
                for (int x = 20; x <= 100; x += 20) Pen(x, 80, PRESS);
                Pen(100, 80, 0);
                // (350, 15) lies on the pad's OK area. The press raises OnOKClicked and draws
                // nothing.
                Pen(350, 15, PRESS);
                Pen(350, 15, 0);

                Assert.Equal(1, ok);
                Bitmap sig = uc.SignatureImage;
                Assert.Equal(new Size(400, 100), sig.Size);
                Assert.True(Inked(sig, 30, 20));     // each stroke keeps its first segment
                Assert.True(Inked(sig, 90, 80));
                // The pen-up ends at (100, 20) and the next stroke starts at (20, 80). A joining
                // line would pass through (60, 50), with (70, 50) close to it.
                Assert.False(Inked(sig, 60, 50));    // no line joins the end of one stroke to the next
                Assert.False(Inked(sig, 70, 50));
                Assert.False(Inked(sig, 350, 15));   // the OK press leaves no ink
                // Once OK is taken, the pad screen is released.
                Assert.Null(STUTabletControl.Screen);
            }
        }

        [Fact]
        public void BlankPad_OkCountsAsCancel()
        {
            STUTabletControl.ConnectedModel = "STU-300";
            using (var uc = new ucCaptureSignature())
            {
                int ok = 0, cancel = 0;
                uc.OnOKClicked += (s, e) => ok++;
                uc.OnCancelClicked += (s, e) => cancel++;
                uc.Initialize();
                // OK on a blank pad raises OnCancelClicked instead, and no image is kept.
                uc.OKButton.PerformClick();
                Assert.Equal(0, ok);
                Assert.Equal(1, cancel);
                Assert.Null(uc.SignatureImage);
            }
        }

        [Fact]
        public void NoPad_ShowsErrorPanel_RetryLinkReconnects()
        {
            STUTabletControl.ConnectedModel = null;
            Assert.False(ucCaptureSignature.IsConnected);
            using (var uc = new ucCaptureSignature())
            {
                uc.Initialize();
                // infoPanel1 is private, so it is read through reflection.
                var info = (InfoPanel)typeof(ucCaptureSignature).GetField("infoPanel1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(uc);
                Assert.True(info.Visible);
                Assert.False(uc.OKButton.Visible);

                // Plug the pad in and click the panel's retry link.
                STUTabletControl.ConnectedModel = "STU-300";
                Assert.True(ucCaptureSignature.IsConnected);
                var label = (Control)typeof(InfoPanel).GetField("lbInfo", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(info);
                // The click x is the width of the text before the link plus 3 px, which lands on
                // the link's first character. y = 3 keeps the click on the first line.
                string before = info.InfoText.Substring(0, info.InfoText.IndexOf("<href"));
                int x = TextRenderer.MeasureText(before, label.Font, Size.Empty, TextFormatFlags.NoPadding | TextFormatFlags.SingleLine).Width + 3;
                // OnMouseClick is protected, so it is invoked directly and no real mouse input is
                // needed.
                typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(label, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, 3, 0) });
                Assert.False(info.Visible);
                Assert.True(uc.OKButton.Visible);
            }
        }

        // 003's frmSignatureCapture: the capture control comes up when the form is shown; OK on the
        // pad closes the dialog with the signature image.
        [Fact]
        public void SignatureCaptureForm_PadStrokesAndOk_ReturnSignatureImage()
        {
            STUTabletControl.ConnectedModel = "STU-300";
            using (var form = new frmSignatureCapture())
            {
                int ok = 0;
                form.OnOKClicked += (s, e) => ok++;
                // ShowDialog blocks until the dialog closes, so the pen samples are fed from
                // Shown, after the capture control is up.
                form.Shown += (s, e) =>
                {
                    for (int x = 20; x <= 100; x += 20) Pen(x, 50, PRESS);
                    Pen(100, 50, 0);
                    Pen(350, 15, PRESS);
                    Pen(350, 15, 0);
                };
                Assert.Equal(DialogResult.OK, form.ShowDialog());
                Assert.Equal(1, ok);
                Assert.Equal(new Size(400, 100), form.SignatureImage.Size);
                // (50, 50) lies on the stroke drawn from x = 20 to 100 at y = 50.
                Assert.True(Inked(form.SignatureImage, 50, 50));
                Assert.NotNull(STUTabletControl.Screen);   // the pad is ready for the next signature
            }
        }

        [Fact]
        public void SignatureCaptureForm_NoPad_ShowsErrorAndCancels()
        {
            STUTabletControl.ConnectedModel = null;
            using (var form = new frmSignatureCapture())
            {
                int cancel = 0;
                bool error = false, okShown = true;
                form.OnCancelClicked += (s, e) => cancel++;
                // Cancel is clicked from Shown so that ShowDialog can return.
                form.Shown += (s, e) =>
                {
                    var uc = form.Controls.OfType<ucCaptureSignature>().Single();
                    error = uc.Controls.OfType<InfoPanel>().Single().Visible;
                    okShown = uc.OKButton.Visible;
                    uc.CancelButton.PerformClick();
                };
                Assert.Equal(DialogResult.Cancel, form.ShowDialog());
                Assert.True(error);
                Assert.False(okShown);
                Assert.Equal(1, cancel);
                Assert.Null(form.SignatureImage);
            }
        }
    }
}
