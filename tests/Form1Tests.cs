/*
 * UI tests that drive Form1 by clicking its buttons by control name. One test checks the drawn
 * picture by sampling pixels, and the other runs a real message loop to check that closing ends
 * it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace DashedLines.Tests
{
    public class Form1Tests
    {
        [Fact]
        public void DrawPaintsTwoDashedMirroredSineCurvesOnWhite()
        {
            using (Form1 form = new Form1())
            {
                form.Show();
                ((Button)form.Controls["buttonDraw"]).PerformClick();
                PictureBox box = (PictureBox)form.Controls["pictureBox1"];
                Bitmap image = (Bitmap)box.Image;
                Assert.Equal(box.Size, image.Size);
                int width = image.Width;
                int center = image.Height / 2;
                // At a quarter of the width, a sine peaks, so the middle row there should be empty
                // background.
                Assert.Equal(Color.White.ToArgb(), image.GetPixel(width / 4, center).ToArgb());
                foreach (int sign in new[] { 1, -1 })
                {
                    int black = 0, white = 0;
                    for (int index = 0; index < 1000; index++)
                    {
                        double angle = index * 2 * Math.PI / 1000;
                        // For example, index 500 gives angle π and samples (width/2, center),
                        // where both curves cross.
                        Color color = image.GetPixel(index * width / 1000, (int)(center + sign * 0.95 * center * Math.Sin(angle)));
                        // Antialiased grey pixels count as neither, so the test needs both dark
                        // and white hits to show the curve is dashed.
                        if (color.A == 255 && color.R < 128)
                            black++;
                        else if (color.ToArgb() == Color.White.ToArgb())
                            white++;
                    }
                    Assert.True(black > 100, "curve " + sign + " has " + black + " black points");
                    Assert.True(white > 100, "curve " + sign + " has " + white + " white points");
                }
            }
        }

        [Fact]
        public void CloseEndsTheRunAndDisposesTheForm()
        {
            Form1 form = new Form1();
            bool timedOut = false;
            Timer timer = new Timer { Interval = 10000 };
            // A timeout ends a hung loop after ten seconds so the test cannot block forever.
            timer.Tick += (sender, e) => { timedOut = true; Application.ExitThread(); };
            form.Shown += (sender, e) => { timer.Start(); ((Button)form.Controls["buttonClose"]).PerformClick(); };
            // Returns once the form closes.
            Application.Run(form);
            timer.Dispose();
            Assert.False(timedOut);
            Assert.True(form.IsDisposed);
        }
    }
}
