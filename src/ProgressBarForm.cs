/*
 * A small modal window with a progress bar and a message line. Once shown it runs the work it was
 * given off the UI thread; the work reports through SetMaximum, Increment, Message and
 * SetResultCode, and CloseWindow ends ShowDialog with OK for result code 1 and Cancel otherwise.
 * An exception that escapes the work closes the window and is thrown again from ShowDialog.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace DentoriKun
{
    public class ProgressBarForm : Form
    {
        public enum ProgressMode
        {
            IMPORT,
            EXPORT,
            DLTOFOLDER,
            EXPORTANDDELETE,
        }

        /// <summary>Every message the work has given, one per line.</summary>
        public string resultMessage = "";

        private readonly Action work;
        private int resultCode;
        /// <summary>
        /// CloseWindow sets this, and the work may call CloseWindow from the worker thread;
        /// volatile makes that write visible to the worker's check after the work returns, so the
        /// window is not closed a second time.
        /// </summary>
        private volatile bool closeCalled;
        /// <summary>
        /// Written on the worker thread before the window closes, and read in ShowDialog once the
        /// modal loop has ended.
        /// </summary>
        private Exception workException;

        private Label labelMode;
        private Label labelMessage;
        private ProgressBar progressBar;

        public ProgressBarForm(ProgressMode mode, Action work)
        {
            this.work = work;
            InitializeComponent();
            switch (mode)
            {
                case ProgressMode.IMPORT:
                    labelMode.Text = "インポートしています...";
                    break;
                case ProgressMode.EXPORT:
                    labelMode.Text = "エクスポートしています...";
                    break;
                case ProgressMode.DLTOFOLDER:
                    labelMode.Text = "フォルダに出力しています...";
                    break;
                case ProgressMode.EXPORTANDDELETE:
                    labelMode.Text = "エクスポートして削除しています...";
                    break;
            }
        }

        /// <summary>
        /// This hides Form.ShowDialog with new, so the rethrow happens only when the call goes
        /// through a ProgressBarForm reference, as ExportAndDelete.Execute does.
        /// </summary>
        public new DialogResult ShowDialog(IWin32Window owner)
        {
            DialogResult result = base.ShowDialog(owner);
            if (workException != null)
            {
                throw workException;
            }
            return result;
        }

        private void ProgressBarForm_Shown(object sender, EventArgs e)
        {
            // Starting from Shown lets the window appear before the work begins; as a background
            // thread it does not keep the process alive.
            var thread = new Thread(() =>
            {
                try
                {
                    work();
                }
                catch (Exception ex)
                {
                    workException = ex;
                    // A code of -1 makes CloseWindow give Cancel, even if the work had set 1
                    // before it threw.
                    SetResultCode(-1);
                }
                // Work that ends without closing the window still ends the dialog; once the work
                // has closed it, the form may be gone and is left alone.
                if (!closeCalled)
                    CloseWindow();
            });
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// BeginInvoke queues the action and returns at once, so the worker never waits for the UI,
        /// and queued updates run in the order they were posted.
        /// </summary>
        private void OnUIThread(Action action)
        {
            if (InvokeRequired)
                BeginInvoke(action);
            else
                action();
        }

        public void SetMaximum(int max)
        {
            // A maximum below 1, such as 0 when there is nothing to count, becomes 1, and the
            // value restarts at 0.
            OnUIThread(() => { progressBar.Maximum = Math.Max(max, 1); progressBar.Value = 0; });
        }

        public void Increment()
        {
            // Steps beyond the maximum are dropped, because setting Value above Maximum throws.
            OnUIThread(() => { if (progressBar.Value < progressBar.Maximum) progressBar.Value++; });
        }

        public void Message(string message)
        {
            // The text is appended on the calling thread and copied into text, so each queued
            // update shows the messages as they were at this call.
            resultMessage += (resultMessage.Length > 0 ? "\n" : "") + message;
            string text = resultMessage;
            OnUIThread(() => { labelMessage.Text = text; });
        }

        public void SetResultCode(int code)
        {
            resultCode = code;
        }

        public void CloseWindow()
        {
            closeCalled = true;
            // Assigning DialogResult ends the modal ShowDialog with the last code set:
            // ExportProc's SetResultCode(1) followed by CloseWindow in its finally gives OK, and
            // -1 gives Cancel.
            OnUIThread(() => { DialogResult = resultCode == 1 ? DialogResult.OK : DialogResult.Cancel; });
        }

        private void InitializeComponent()
        {
            this.labelMode = new Label();
            this.labelMessage = new Label();
            this.progressBar = new ProgressBar();
            this.SuspendLayout();
            // 
            // labelMode
            // 
            this.labelMode.AutoSize = true;
            this.labelMode.Font = new Font("メイリオ", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.labelMode.Location = new Point(20, 16);
            this.labelMode.Name = "labelMode";
            // 
            // progressBar
            // 
            this.progressBar.Location = new Point(24, 52);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new Size(400, 24);
            // 
            // labelMessage
            // 
            this.labelMessage.Font = new Font("メイリオ", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.labelMessage.Location = new Point(20, 86);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new Size(410, 60);
            // 
            // ProgressBarForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(450, 150);
            this.ControlBox = false;
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.labelMode);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProgressBarForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "でんとりくん";
            this.Shown += new EventHandler(this.ProgressBarForm_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
