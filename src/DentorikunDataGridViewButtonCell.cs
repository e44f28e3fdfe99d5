/*
 * A grid button drawn flat in its cell style's colours, as the trade list's row buttons are.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DentoriKun
{
    public class DentorikunDataGridViewButtonCell : DataGridViewButtonCell
    {
        /// <summary>
        /// Draws the whole cell itself and never calls the base Paint, so elementState and
        /// paintParts do not change the picture: the button looks the same whether selected or not.
        /// </summary>
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates elementState,
            object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle,
            DataGridViewPaintParts paintParts)
        {
            PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
            using (var back = new SolidBrush(DataGridView.DefaultCellStyle.BackColor))
            {
                graphics.FillRectangle(back, cellBounds);
            }
            // Shrinks the cell by 3 pixels on every side, leaving a frame of the grid's
            // background. A 100 by 24 cell gives a 94 by 18 button, offset by 3 and 3.
            Rectangle button = Rectangle.Inflate(cellBounds, -3, -3);
            using (var brush = new SolidBrush(cellStyle.BackColor))
            {
                graphics.FillRectangle(brush, button);
            }
            TextRenderer.DrawText(graphics, formattedValue as string, cellStyle.Font, button, cellStyle.ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
