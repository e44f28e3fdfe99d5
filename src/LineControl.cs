/*
 * Draws a 4-pixel-high etched separator: a dark gray band on top, and below it a light band
 * shifted two pixels right, with the uncovered corners filled.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DentoriKun
{
    /// <summary>
    /// ふちどり直線
    /// </summary>
    public class LineControl : UserControl
    {
        private IContainer components;

        public LineControl()
        {
            InitializeComponent();
        }

        private void LineControl_Paint(object sender, PaintEventArgs e)
        {
            using (SolidBrush dimBrush = new SolidBrush(Color.DimGray))
            {
                using (SolidBrush brush = new SolidBrush(Color.WhiteSmoke))
                {
                    using (SolidBrush whiteBrush = new SolidBrush(Color.White))
                    {
                        Graphics g = e.Graphics;

                        // Example with Width 230: the dark band covers x 0 to 227 on rows 0 and 1,
                        // and the light band covers x 2 to 229 on rows 2 and 3.
                        Rectangle rect = new Rectangle(new Point(0, 0), new Size(Width - 2, 2));
                        g.FillRectangle(dimBrush, rect);

                        rect.Offset(new Point(2, 2));
                        g.FillRectangle(brush, rect);
                        // The top-right 2x2 square gets the light color and the bottom-left one
                        // white, filling the corners that the shifted bands leave open.
                        g.FillRectangle(brush, new Rectangle(new Point(Width - 2, 0), new Size(2, 2)));
                        g.FillRectangle(whiteBrush, new Rectangle(new Point(0, 2), new Size(2, 2)));
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // LineControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.MaximumSize = new System.Drawing.Size(512, 4);
            this.MinimumSize = new System.Drawing.Size(16, 4);
            this.Name = "LineControl";
            this.Size = new System.Drawing.Size(230, 4);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.LineControl_Paint);
            this.ResumeLayout(false);
        }
    }
}
