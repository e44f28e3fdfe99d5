/*
 * Base of the panels that MainPanel shows one at a time on the right of the menu. MainPanel calls
 * PanelShow when a panel becomes visible, AskLeave before another panel replaces it, and Closing
 * when the main panel or the window closes.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace DentoriKun
{
    public class SubPanel : UserControl
    {
        /// <summary>
        /// Whether the panel has been shown, so that Closing keeps only what the user has seen.
        /// </summary>
        [Browsable(true)]
        public bool PanelShown { get; set; }

        public virtual void PanelShow()
        {
            PanelShown = true;
        }

        public virtual void Closing()
        {
        }

        /// <summary>
        /// False keeps the panel on show.
        /// </summary>
        public virtual bool AskLeave()
        {
            return true;
        }
    }
}
