/*
 * Grows read-only multi-line text boxes of a dialog to show their whole text, and moves what lies
 * below each box, and the dialog's bottom edge, down by as much.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace DentoriKun
{
    class ControlMover
    {
        public static void ResizeTextbox(Form form, List<TextBox> textBoxes)
        {
            foreach (TextBox box in textBoxes.OrderBy(b => b.Top))
            {
                // Counted from the first character's line, since Mono numbers lines from 1 where
                // Windows numbers them from 0.
                int lines = box.TextLength == 0 ? 1 : box.GetLineFromCharIndex(box.TextLength - 1) - box.GetLineFromCharIndex(0) + 1;
                int delta = (lines - 1) * box.Font.Height;
                if (delta <= 0)
                    continue;
                int bottom = box.Bottom;
                box.Height += delta;
                foreach (Control c in form.Controls)
                {
                    // Controls anchored to the bottom alone follow the dialog's edge by themselves.
                    if (c != box && c.Top >= bottom && (c.Anchor & AnchorStyles.Top) != 0)
                    {
                        c.Top += delta;
                    }
                }
                form.Height += delta;
            }
        }
    }
}
