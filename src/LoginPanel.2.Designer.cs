using System.Windows.Forms;
namespace DentoriKun
{
    public partial class LoginPanel : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        
   }
}
