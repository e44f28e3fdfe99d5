/*
 * Makes a multi-line TextBox wrap at any character instead of only at word boundaries. SetCallback
 * installs NoWordwrapCallbackProc as the control's word-break procedure with EM_SETWORDBREAKPROC.
 * The procedure answers every query with the position it was given, so every position counts as a
 * break. The callback is reinstalled whenever Multiline or WordWrap is set and on every size
 * change, and WordWrap is pinned to true because wrapping must be on for these break points to
 * matter.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace DentoriKun
{
    public class NoWordwrapMultilineTextBox : TextBox
    {
        private const uint EM_SETWORDBREAKPROC = 0x00D0;
        private const int WB_LEFT = 0;
        private const int WB_RIGHT = 1;
        private const int WB_ISDELIMITER = 2;
        private const int WB_CLASSIFY = 3;
        private const int WB_MOVEWORDLEFT = 4;
        private const int WB_MOVEWORDPREV = 4;
        private const int WB_MOVEWORDRIGHT = 5;
        private const int WB_MOVEWORDNEXT = 5;
        private const int WB_LEFTBREAK = 6;
        private const int WB_PREVBREAK = 6;
        private const int WB_RIGHTBREAK = 7;
        private const int WB_NEXTBREAK = 7;

        private delegate int EditWordBreakProc(IntPtr text, int pos_in_text, int bCharSet, int action);
        /// <summary>
        /// The delegate is kept in this field so that it stays alive while the native control holds
        /// the function pointer taken from it; a delegate reachable only through that pointer could
        /// be garbage collected.
        /// </summary>
        private event EditWordBreakProc EventNoWordwrapCallback;

        private System.ComponentModel.IContainer components;

        public NoWordwrapMultilineTextBox()
        {
            InitializeComponent();
        }

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hwnd, uint message, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Returns the queried position for every action, which makes every character position a
        /// candidate line break.
        /// </summary>
        private int NoWordwrapCallbackProc(IntPtr text, int pos_in_text, int bCharSet, int action)
        {
            return pos_in_text;
        }

        private void SetCallback()
        {
            EventNoWordwrapCallback = new EditWordBreakProc(NoWordwrapCallbackProc);
            IntPtr callback = Marshal.GetFunctionPointerForDelegate(EventNoWordwrapCallback);
            // Reading Handle creates the window handle if it does not exist yet; the procedure
            // pointer goes in lParam, and wParam is zero.
            SendMessage(Handle, EM_SETWORDBREAKPROC, IntPtr.Zero, callback);
        }


        #region Public Property
        public override bool Multiline
        {
            set
            {
                base.Multiline = value;
                // Wrapping is forced on whatever value is assigned, since the custom break points
                // only matter while lines wrap.
                base.WordWrap = true;
                SetCallback();
            }
            get
            {
                return base.Multiline;
            }
        }

        [Browsable(false)]
        public new bool WordWrap
        {
            set
            {
                // The assigned value is ignored, and the getter always reports true.
                base.WordWrap = true;
                SetCallback();
            }
            get
            {
                return true;
            }
        }
        #endregion

        #region WinForm Event
        protected override void OnSizeChanged(EventArgs e)
        {
            // The procedure is reinstalled on every resize, before the base handler runs.
            SetCallback();
            base.OnSizeChanged(e);
        }

        #endregion

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion



    }
}
