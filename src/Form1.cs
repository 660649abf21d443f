/*
 * A Windows Forms window with a picture box and two buttons. Draw swaps the box's image for a new
 * white bitmap of the box's current size and draws one full sine period twice, mirrored about the
 * horizontal middle, with two different dash patterns on the same 3-pixel pen. Close closes the
 * window, and disposal releases the component container before the base form.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace DashedLines
{
    public class Form1 : Form
    {
        private void DisposeComponents()
        {
            if (components != null)
            {
                components.Dispose();
            }
        }

        private void InitializeComponent()
        {
            pictureBox1 = new PictureBox();
            buttonDraw = new Button();
            buttonClose = new Button();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            this.SuspendLayout();
            // pictureBox1
            pictureBox1.Location = new Point(12, 31);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(460, 269);
            pictureBox1.TabIndex = 0;
            pictureBox1.TabStop = false;
            // buttonDraw
            buttonDraw.Location = new Point(74, 2);
            buttonDraw.Name = "buttonDraw";
            buttonDraw.Size = new Size(75, 23);
            buttonDraw.TabIndex = 1;
            buttonDraw.Text = "Draw";
            buttonDraw.UseVisualStyleBackColor = true;
            buttonDraw.Click += new EventHandler(buttonDraw_Click);
            // buttonClose
            buttonClose.Location = new Point(329, 2);
            buttonClose.Name = "buttonClose";
            buttonClose.Size = new Size(75, 23);
            buttonClose.TabIndex = 2;
            buttonClose.Text = "Close";
            buttonClose.UseVisualStyleBackColor = true;
            buttonClose.Click += new EventHandler(buttonClose_Click);
            // Form1
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(488, 312);
            this.Controls.Add(buttonClose);
            this.Controls.Add(buttonDraw);
            this.Controls.Add(pictureBox1);
            this.Name = "Form1";
            this.Text = "Form1";
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            this.ResumeLayout(false);
        }

        public Form1()
        {
            try
            {
                InitializeComponent();
            }
            catch
            {
                // If building the controls throws, the half-built form is released before the
                // exception is passed on.
                base.Dispose(true);
                throw;
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void buttonDraw_Click(object sender, EventArgs e)
        {
            int index;
            float[] firstDashPattern;
            Pen pen;
            int center;
            int width;
            float[] secondDashPattern;
            Graphics graphics;
            int height;
            Point[] lowerPoints;
            Point[] upperPoints;
            double angle;
            Brush brush;
            Image previousImage;
            // The size is read on each click, so the bitmap always matches the box as it is at
            // that moment.
            width = pictureBox1.Width;
            height = pictureBox1.Height;
            previousImage = pictureBox1.Image;
            pictureBox1.Image = new Bitmap(width, height);
            // The box no longer shows the previous bitmap, so it is released here.
            if (previousImage != null)
            {
                previousImage.Dispose();
            }
            graphics = Graphics.FromImage(pictureBox1.Image);
            brush = new SolidBrush(Color.White);
            graphics.FillRectangle(brush, 0, 0, width, height);
            pen = new Pen(Color.Black, 3f);
            center = height / 2;
            firstDashPattern = new float[4];
            // GDI+ scales dash lengths by the pen width, so with width 3 this gives 24 on, 12 off,
            // 9 on, 12 off pixels.
            firstDashPattern[0] = 8f;
            firstDashPattern[1] = 4f;
            firstDashPattern[2] = 3f;
            firstDashPattern[3] = 4f;
            upperPoints = new Point[1001];
            lowerPoints = new Point[1001];
            for (index = 0; index < 1001; index++)
            {
                // With index running from 0 to 1000, angle covers 0 to 2π and x covers 0 to width.
                // For width 460, index 500 gives x 230, angle π and y at center.
                angle = index * 2 * Math.PI / 1000;
                // The 0.95 factor keeps the peaks inside the bitmap. For height 269, center is 134
                // and the highest y is about 261.
                upperPoints[index] = new Point((int)((double)index * width / 1000), (int)(center + 0.95 * center * Math.Sin(angle)));
                lowerPoints[index] = new Point((int)((double)index * width / 1000), (int)(center - 0.95 * center * Math.Sin(angle)));
            }
            pen.DashPattern = firstDashPattern;
            pen.DashCap = System.Drawing.Drawing2D.DashCap.Round;
            graphics.DrawLines(pen, upperPoints);
            secondDashPattern = new float[2];
            secondDashPattern[0] = 4f;
            secondDashPattern[1] = 3.5f;
            // The pattern must be replaced before the second DrawLines call, because both curves
            // share one pen.
            pen.DashPattern = secondDashPattern;
            graphics.DrawLines(pen, lowerPoints);
            pen.Dispose();
            brush.Dispose();
            graphics.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.DisposeComponents();
                }
                finally
                {
                    // The finally block ensures the base form is disposed even if releasing the
                    // components throws.
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        // Fields
        private PictureBox pictureBox1;
        private Button buttonDraw;
        private Button buttonClose;
        private System.ComponentModel.Container components = null;
    }
}
