/*
 * Extended export dialog (skeleton: its issue finishes it).
 */
using System.Windows.Forms;

namespace DentoriKun
{
    public class ExportAndDeleteDialog : Form
    {
    }
}
