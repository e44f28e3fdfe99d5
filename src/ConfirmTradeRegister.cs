/*
 * Confirmation of a new trade (skeleton: its issue finishes it).
 */
using System.Windows.Forms;

namespace DentoriKun
{
    public class ConfirmTradeRegister : Form
    {
        public ConfirmTradeRegister(string subject, string client, string type, string description)
        {
        }
    }
}
