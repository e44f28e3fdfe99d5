/*
 * A dialog that takes one file (skeleton: its issue finishes it).
 */
using System.Windows.Forms;

namespace DentoriKun
{
    public class DragDropSite : Form
    {
        public DragDropSite(string filter, int filterIndex)
        {
        }

        public string FileName { get; set; }
    }
}
