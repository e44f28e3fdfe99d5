/*
 * Confirmation of a trade's edit (skeleton: its issue finishes it).
 */
using System.Windows.Forms;

namespace DentoriKun
{
    public class ConfirmTradeUpdate : Form
    {
        public ConfirmTradeUpdate(string oldSubject, string oldClient, string oldType, string oldDescription,
            string newSubject, string newClient, string newType, string newDescription)
        {
        }
    }
}
