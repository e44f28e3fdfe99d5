/*
 * The login window's header: the program's title on a band across the top.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DentoriKun
{
    public class DentoriKunUpperPanel : UserControl
    {
        private Label labelTitle;

        /// <summary>
        /// Builds its one label in code. AutoSize lets the label's width follow the title text
        /// rather than a fixed size.
        /// </summary>
        public DentoriKunUpperPanel()
        {
            labelTitle = new Label();
            SuspendLayout();
            labelTitle.AutoSize = true;
            labelTitle.Font = new Font("メイリオ", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            labelTitle.ForeColor = Color.MediumVioletRed;
            labelTitle.Location = new Point(16, 16);
            labelTitle.Name = "labelTitle";
            labelTitle.Text = "でんとりくん　簡単！電子取引データ保存対策";
            Controls.Add(labelTitle);
            // A minimum height of 66 stops the band from being squeezed below its designed height,
            // while a minimum width of 0 leaves the width free.
            MinimumSize = new Size(0, 66);
            Name = "DentoriKunUpperPanel";
            Size = new Size(710, 66);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
