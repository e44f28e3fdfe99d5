/*
 * A vertical separator that fades from StartColor on its left edge to the background on its right.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DentoriKun
{
    /// <summary>
    /// Paints its whole client area with a horizontal gradient from StartColor at the left edge to
    /// BackColor at the right, repainting on resize and whenever StartColor changes.
    /// </summary>
    public class VirticalGradationLine : Control
    {
        private Color startColor = Color.DimGray;

        public VirticalGradationLine()
        {
            // ResizeRedraw repaints the whole area on resize, since the gradient spans the full
            // width.
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        [Browsable(true)]
        [Category("Appearance")]
        public Color StartColor
        {
            get { return startColor; }
            set { startColor = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // A zero-size rectangle makes LinearGradientBrush throw, so painting stops here.
            if (Width <= 0 || Height <= 0)
                return;
            using (var brush = new LinearGradientBrush(new Rectangle(0, 0, Width, Height), StartColor, BackColor, LinearGradientMode.Horizontal))
            {
                e.Graphics.FillRectangle(brush, ClientRectangle);
            }
        }
    }
}
