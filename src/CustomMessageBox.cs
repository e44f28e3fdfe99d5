/*
 * Shows a modal dialog that sizes itself to fit its message. Each static Show overload packs its
 * arguments into a MessageBoxArgs and hands it to ShowMessageBox, which fills in a missing caption
 * and calls ShowDialog. The Load handler then does all the layout in one pass: it normalises line
 * breaks, measures the text, places the icon and plays its sound, and picks the button set. It
 * then sizes the client area to the wider of the text area and the button row, and centres the
 * buttons. Shown moves focus to the default button, and ButtonClick copies the pressed button's
 * DialogResult to the form, which ends ShowDialog.
 */
using DentoriKun.Properties;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace DentoriKun
{
    /// <summary>
    /// PC-98風のメッセージボックス
    /// </summary>
    public partial class CustomMessageBox : Form
    {
        /// <summary>
	    /// MessageBox.Show関連のメソッドに渡されたパラメータを格納するクラス
	    /// </summary>
	    protected class MessageBoxArgs
        {
            /// <summary>
            /// Owner handed to ShowDialog; the overloads without an owner parameter pass null.
            /// </summary>
            public IWin32Window owner;
            /// <summary>
            /// Raw message text; any mix of \r\n, \r and \n line breaks is accepted and normalised
            /// in the Load handler.
            /// </summary>
            public string text;
            public string caption;
            /// <summary>
            /// When false, Load overwrites button with OK and defaultButton with Button1, whatever
            /// was stored there.
            /// </summary>
            public bool useButton;
            public CustomMBButtons button;
            /// <summary>
            /// The icon is shown only when this is true and icon is not None.
            /// </summary>
            public bool useIcon;
            public MessageBoxIcon icon;
            /// <summary>
            /// When false, Shown always focuses button1 and defaultButton is ignored.
            /// </summary>
            public bool useDefaultButton;
            public MessageBoxDefaultButton defaultButton;
        }

        /// <summary>
        /// Written by both ShowMessageBox (a null caption is filled in) and the Load handler
        /// (button fields may be replaced), so the values read later can differ from those first
        /// stored.
        /// </summary>
        private MessageBoxArgs __args;
        protected MessageBoxArgs Args
        {
            get { return __args; }
        }

        /// <summary>ボタンに表示するテキスト</summary>
        private string[] buttonText = new string[3];

        /// <summary>ボタンの数</summary>
        private int buttonCount;

        /// <summary>
        /// buttonCount stays 1 until Load picks the button set; Shown reads it and relies on Load
        /// having run first.
        /// </summary>
        protected CustomMessageBox(MessageBoxArgs args)
        {
            __args = args;

            buttonCount = 1;

            InitializeComponent();
        }

        /// <summary>
        /// バックグラウンドでメッセージボックスを開いた場合に
        /// どのボタンを押したか判定できるように、任意のボタン
        /// テキストを入手する
        /// </summary>
        /// <param name="num">ボタン番号</param>
        /// <param name="t">ボタンテキスト</param>
        public void OverrideButtonText(int num, string t)
        {
            // Numbers outside 1 to 3 are silently ignored; the number is one-based, so
            // OverrideButtonText(3, t) stores into index 2.
            if (1 <= num && num <= 3)
            {
                buttonText[num - 1] = t;
            }
        }

        /// <summary>
        /// フォームロード時の処理
        /// ほぼ全てはここから始まる。フォーム表示前に先に呼ばれる処理
        /// 
        /// ※注意
        /// 送られてきた文章によって全てのサイズが決まる
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CustomMessageBox_Load(object sender, EventArgs e)
        {
            //UIの最初の配置はここから↓
            this.SuspendLayout();

            //メッセージを描画してメッセージボックスサイズを調整
            //メッセージフォントは12でよろしく。
            string msg = Args.text
                .Replace("\r\n", "\x01")
                .Replace("\r", "\x01")
                .Replace("\n", "\x01");
            // Every break form was first collapsed to the marker \x01 so that a \r\n pair is not
            // turned into two breaks; all markers now become \r\n, and a \x01 already in the text
            // also turns into a line break.
            msg = msg.Replace("\x01", "\r\n");
            messageText.Text = msg;
            using (Graphics g = this.CreateGraphics())
            using (Font f = new Font(messageText.Font, FontStyle.Regular))
            {
                g.PageUnit = GraphicsUnit.Pixel;

                //１文字目だけに予め入力開始幅を付ける
                SizeF szeFirst = g.MeasureString("W", f);//最低限いるサイズの取得
                // This is the size of the whole multi-line message; the width of one "W" measured
                // just above is added below as extra room, together with the label padding and one
                // pixel of height.
                SizeF sze = g.MeasureString(msg, f);//ユーザーが自由に書いたサイズの取得

                //この計算をやらないとぴったりサイズにはならない。
                sze = sze + messageText.Padding.Size + new SizeF(szeFirst.Width, 1.0f);

                // Label width and height are each capped at three quarters of the screen that
                // holds the form; on a 1920×1080 screen the caps are 1440 and 810 pixels, and text
                // beyond them is not shown.
                Screen screen = Screen.FromControl(this);
                messageText.Size = new Size(
                    Convert.ToInt32(Math.Min(sze.Width, screen.Bounds.Width * 3 / 4)),//メッセージテキストが画面の 3/4を占領することまでを許可する
                    Convert.ToInt32(Math.Min(sze.Height, screen.Bounds.Height * 3 / 4))//メッセージテキストが画面の 3/4を占領することまでを許可する
                    );

                //アイコン
                Icon myIcon = null;
                // The cases cover every MessageBoxIcon name, because Hand/Stop, Asterisk and
                // Exclamation share values with Error, Information and Warning; each case also
                // plays the matching system sound once, before the form appears.
                if (Args.useIcon && (Args.icon != MessageBoxIcon.None))
                {
                    switch (Args.icon)
                    {
                        case MessageBoxIcon.Error: // MessageBoxIcon.Hand, MessageBoxIcon.Stop と同じ
                            myIcon = SystemIcons.Error;
                            System.Media.SystemSounds.Hand.Play();
                            break;
                        case MessageBoxIcon.Information: // MessageBoxIcon.Asterisk と同じ
                            myIcon = SystemIcons.Information;
                            System.Media.SystemSounds.Asterisk.Play();
                            break;
                        case MessageBoxIcon.Question:
                            myIcon = SystemIcons.Question;
                            System.Media.SystemSounds.Question.Play();
                            break;
                        case MessageBoxIcon.Warning:    // MessageBoxIcon.Exclamation と同じ
                            myIcon = SystemIcons.Warning;
                            System.Media.SystemSounds.Exclamation.Play();
                            break;
                    }
                    // The bitmap is built from the system icon's handle; the message then starts 8
                    // pixels right of the icon and is top-aligned with it.
                    iconImage.Image = Bitmap.FromHicon(myIcon.Handle);
                    iconImage.Visible = true;
                    messageText.Location = new Point(iconImage.Right + 8, iconImage.Top);
                }
                else
                {
                    iconImage.Visible = false;
                    // Without an icon the text sits at the 8-pixel top-left margin; a single-line
                    // message may be re-centred further down.
                    messageText.Location = new Point(8, 8);
                }

                //タイトル
                this.Text = Args.caption;

                //ボタン
                if (!Args.useButton)
                {
                    // Overloads that pass useButton = false always get a single OK button with
                    // button1 as default.
                    Args.button = CustomMBButtons.OK;
                    Args.defaultButton = MessageBoxDefaultButton.Button1;
                }

                // Any value without its own case falls through to the OK layout. Each case sets
                // buttonCount, the labels and DialogResults of the buttons in use, and which of
                // them Enter (AcceptButton) and Escape (CancelButton) press.
                switch (Args.button)
                {
                    case CustomMBButtons.OK:
                    default:
                        //      OK
                        //
                        //---------------------------------------------------
                        buttonCount = 1;

                        button1.Text = "OK";
                        button1.DialogResult = DialogResult.OK;
                        this.AcceptButton = button1;
                        break;
                    case CustomMBButtons.OKCancel:
                        //    OK     Cancel
                        //
                        //---------------------------------------------------
                        buttonCount = 2;

                        button1.Text = "OK";
                        button1.DialogResult = DialogResult.OK;
                        button2.Text = "ｷｬﾝｾﾙ";
                        button2.DialogResult = DialogResult.Cancel;

                        this.AcceptButton = button1;
                        this.CancelButton = button2;
                        break;
                    case CustomMBButtons.AbortRetryIgnore:
                        //  停止     再試行 無視
                        //
                        //---------------------------------------------------
                        buttonCount = 3;

                        button1.Text = "停止";
                        button1.DialogResult = DialogResult.Abort;
                        button2.Text = "再試行";
                        button2.DialogResult = DialogResult.Retry;
                        button3.Text = "無視";
                        button3.DialogResult = DialogResult.Ignore; // 無視ボタン

                        // No button is bound to Enter here; Escape presses the third button.
                        this.AcceptButton = null;
                        this.CancelButton = button3;
                        break;
                    case CustomMBButtons.YesNoCancel:
                        //    はい   いいえ     Cancel
                        //
                        //---------------------------------------------------
                        buttonCount = 3;

                        button1.Text = "はい";
                        button1.DialogResult = DialogResult.Yes;
                        button2.Text = "いいえ";
                        button2.DialogResult = DialogResult.No;
                        button3.Text = "ｷｬﾝｾﾙ";
                        button3.DialogResult = DialogResult.Cancel;

                        this.AcceptButton = null;
                        this.CancelButton = button3;
                        break;
                    case CustomMBButtons.YesNo:
                        //    はい   いいえ
                        //
                        //---------------------------------------------------
                        buttonCount = 2;

                        button1.Text = "はい";
                        button1.DialogResult = DialogResult.Yes;
                        button2.Text = "いいえ";
                        button2.DialogResult = DialogResult.No;

                        this.AcceptButton = null;
                        // Neither Enter nor Escape is bound to a button in the Yes/No set.
                        this.CancelButton = null;
                        break;

                    case CustomMBButtons.RetryCancel:
                        //  リトライ            ｷｬﾝｾﾙ
                        //---------------------------------------------------
                        buttonCount = 2;

                        button1.Text = "リトライ";
                        button1.DialogResult = DialogResult.Retry;
                        button2.Text = "ｷｬﾝｾﾙ";
                        button2.DialogResult = DialogResult.Cancel;

                        this.AcceptButton = button1;
                        this.CancelButton = button2;
                        break;
                    case CustomMBButtons.ExecuteCancel:
                        //      実行           ｷｬﾝｾﾙ  
                        //                      
                        //---------------------------------------------------
                        buttonCount = 2;

                        button1.Text = "実行";
                        button1.DialogResult = DialogResult.OK;
                        button2.Text = "ｷｬﾝｾﾙ";
                        button2.DialogResult = DialogResult.Cancel;

                        this.AcceptButton = button1;
                        this.CancelButton = button2;
                        break;
                }

                // A text given through OverrideButtonText takes the place of the set's label.
                Button[] buttons = { button1, button2, button3 };
                for (int n = 0; n < buttons.Length; n++)
                {
                    if (buttonText[n] != null)
                        buttons[n].Text = buttonText[n];
                }

                //ボタンのビジブルとサイズの再調整
                Button latestButton = button1;

                // button1 is always shown; latestButton ends as the rightmost visible button and
                // is used to measure the width of the button row.
                button1.Visible = true;
                button2.Visible = false;
                button3.Visible = false;

                if (buttonCount >= 2)
                {
                    button2.Visible = true;
                    latestButton = button2;
                }
                if (buttonCount >= 3)
                {
                    button3.Visible = true;
                    latestButton = button3;
                }

                //再ポジション
                //------------------ここのサイズの計算を間違えないこと------------------
                int msgTextAreaPlusX = 8 + (iconImage.Visible ? iconImage.Width + 8 : 0) + messageText.Width + 8;
                // The text area (above) needs 8, plus the icon width and 8 if the icon is shown,
                // plus the label width, plus 8; the button row needs its span plus 16. With the
                // designer positions, one button spans 120 and needs 136; three span 44 to 444 and
                // need 416.
                int buttonLineRightPosX = latestButton.Right - button1.Left + 16;

                //値計算
                int frmWidth = Math.Max(msgTextAreaPlusX, buttonLineRightPosX);
                // The height is the taller of icon and label, plus 8 above, 8 between and 8 below
                // the button row; a 48-pixel icon beside a 30-pixel label with 35-pixel buttons
                // gives 8 + 48 + 8 + 35 + 8 = 107.
                int frmHeight = 8 + Math.Max((iconImage.Visible ? iconImage.Height : 0), messageText.Height)
                                + 8 + button1.Height + 8;

                //設定
                ClientSize = new Size(frmWidth, frmHeight);

                // Only a single-line message without an icon is centred horizontally. Multi-line
                // text and text beside an icon keep their left position, and any \n in the
                // normalised text counts as multi-line.
                if (!messageText.Text.Contains("\n") && !iconImage.Visible)
                {
                    //単一文章＆アイコンなしの場合にTextBoxのポジションをど真ん中にする
                    int messageTextNewX = (frmWidth - messageText.Width) / 2 + 1;//+1しないと位置調整できない。
                    messageText.Location = new Point(messageTextNewX, messageText.Location.Y);
                }

                //左右中揃え
                int sa = ClientSize.Width / 2 - (latestButton.Right - button1.Left) / 2 - button1.Left;//差分計算
                // sa, computed just above, is the shift that puts the centre of the button row on
                // the centre of the client area: a 400-pixel row in a 416-pixel client area ends
                // with button1.Left = 208 - 200 = 8. yline keeps an 8-pixel bottom margin.
                int yline = ClientSize.Height - button1.Height - 8;

                // All three buttons get the same shift, hidden ones included, so the gaps between
                // them stay as laid out in the designer.
                button1.Left += sa;
                button1.Top = yline;
                button2.Left += sa;
                button2.Top = yline;
                button3.Left += sa;
                button3.Top = yline;
            }

            //UIの最初の配置はここまで↑
            this.ResumeLayout(true);

            //フォーム表示の最初に明示的にDialogResult = None処理しないと
            //閉じれなくなる
            DialogResult = DialogResult.None;
        }

        /// <summary>
        /// フォームをshowして一番最初に呼ばれる処理
        /// ボタンのフォーカススイッチ変更とか
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CustomMessageBox_Shown(object sender, EventArgs e)
        {
            // Focus goes to the requested default button only when that button is part of the
            // current set, otherwise to button1; for example, Button3 with OKCancel (two buttons)
            // focuses button1.
            if (this.Args.useDefaultButton)
            {
                if (Args.defaultButton == MessageBoxDefaultButton.Button3 && buttonCount >= 3)
                {
                    this.button3.Focus();
                }
                else if (Args.defaultButton == MessageBoxDefaultButton.Button2 && buttonCount >= 2)
                {
                    this.button2.Focus();
                }
                else
                {
                    this.button1.Focus();
                }
            }
            else
            {
                this.button1.Focus();
            }
        }

        /// <summary>
        /// ボタンクリック時一括処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonClick(object sender, EventArgs e)
        {
            // One handler serves all three buttons by comparing the sender. Setting the form's
            // DialogResult to anything but None closes the modal dialog, and that value becomes
            // what ShowDialog returns.
            if (sender == button1)
            {
                this.DialogResult = button1.DialogResult;
            }
            else if (sender == button2)
            {
                this.DialogResult = button2.DialogResult;
            }
            else if (sender == button3)
            {
                this.DialogResult = button3.DialogResult;
            }
            else
            {
                //予期していないことが起こっている
                DialogResult = DialogResult.None;
            }
        }
    #region "static method"
	/// <summary>
	/// MessageBox.Show関連のメソッドが直接呼ぶメソッド
	/// </summary>
	/// <param name="args">MessageBox.Show関連のメソッドに渡された引数</param>
	/// <returns>ダイアログボックスの戻り値</returns>
	protected static DialogResult ShowMessageBox(MessageBoxArgs args)
	{
		// Version info is read on every call but used only when caption is null; an empty caption
		// is kept as it is.
		FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location);
		// The box, and with it the icon's bitmap, is disposed once it has been answered.
		using (CustomMessageBox box = new CustomMessageBox(args))
		{
			//キャプションがない場合はアプリケーション名にする
			if (box.Args.caption == null)
			{
				box.Args.caption = fileVersionInfo.ProductName;
			}

			// Blocks until a button or the window's close box ends the dialog, then returns the
			// resulting DialogResult.
			return  box.ShowDialog(args.owner);
		}
	}
    //(0)
    public static DialogResult Show(
       string txt)
    {
        // Text only: one OK button, no icon, and the product name of the running assembly as
        // caption.
        return ShowMessageBox(new MessageBoxArgs()
        {
            owner = null,
            text = txt,
            caption = null,
            useButton = true,
            button = CustomMBButtons.OK,
            useIcon = false,
            icon = MessageBoxIcon.None,
            useDefaultButton = false,
            defaultButton = MessageBoxDefaultButton.Button1
        });
    }
    //(1)
	public static DialogResult Show(
       IWin32Window own, string txt, 
       string cap, CustomMBButtons btn, MessageBoxIcon icn, 
       MessageBoxDefaultButton defbtn)
	{
		// The only overload with an owner that honours both the icon and the default button.
		return ShowMessageBox(new MessageBoxArgs()
		{
			owner = own,
			text = txt,
			caption = cap,
			useButton = true,
			button = btn,
			useIcon = true,
			icon = icn,
			useDefaultButton = true,
			defaultButton = defbtn
		});
    }
    //(2)
	public static DialogResult Show(
        IWin32Window own, string txt, 
        string cap, CustomMBButtons btn, MessageBoxIcon icn)
	{
		return ShowMessageBox(new MessageBoxArgs()
		{
			owner = own,
			text = txt,
			caption = cap,
			useButton = true,
			button = btn,
			useIcon = true,
			icon = icn,
			useDefaultButton = false,
			defaultButton = MessageBoxDefaultButton.Button1
		});
    }
    //(3)
	public static DialogResult Show(
      string txt, 
      string cap, CustomMBButtons btn, MessageBoxIcon icn,
      MessageBoxDefaultButton defbtn)
	{
		// Same options as the fully specified overload, without an owner.
		return ShowMessageBox(new MessageBoxArgs()
		{
			owner = null,
			text = txt,
			caption = cap,
			useButton = true,
			button = btn,
			useIcon = true,
			icon = icn,
			useDefaultButton = true,
			defaultButton = defbtn
		});
    }
    //(4)
	public static DialogResult Show(
      IWin32Window own, string txt, string cap, CustomMBButtons btn)
	{
		return ShowMessageBox(new MessageBoxArgs()
		{
			owner = own,
			text = txt,
			caption = cap,
			useButton = true,
			button = btn,
			useIcon = false,
			icon = MessageBoxIcon.None,
			useDefaultButton = false,
			defaultButton = MessageBoxDefaultButton.Button1
		});
    }
    //(4)
	public static DialogResult Show(
        string txt, string cap, CustomMBButtons btn,
     MessageBoxIcon icn)
	{
		return ShowMessageBox(new MessageBoxArgs()
		{
			owner = null,
			text = txt,
			caption = cap,
			useButton = true,
         button = btn,
         useIcon = true,
         icon = icn,
			useDefaultButton = false,
			defaultButton = MessageBoxDefaultButton.Button1
		});
    }
    //(5)
	public static DialogResult Show(
       IWin32Window own, string txt, string cap)
	{
		// useButton = false makes Load force the OK button, so this gives a plain OK dialog with a
		// caption.
		return ShowMessageBox(new MessageBoxArgs()
		{
			owner = own,
			text = txt,
			caption = cap,
			useButton = false,
			button = CustomMBButtons.OK,
			useIcon = false,
			icon = MessageBoxIcon.None,
			useDefaultButton = false,
			defaultButton = MessageBoxDefaultButton.Button1
		});
    }
    //(6)
	public static DialogResult Show(string txt, string cap, CustomMBButtons btn)
	{
		return ShowMessageBox(new MessageBoxArgs()
		{
			owner = null,
			text = txt,
			caption = cap,
			useButton = true,
			button = btn,
			useIcon = false,
			icon = MessageBoxIcon.None,
			useDefaultButton = false,
			defaultButton = MessageBoxDefaultButton.Button1
		});
    }
    //(7)
	public static DialogResult Show(
     IWin32Window own, string txt)
	{
		// With caption null, ShowMessageBox falls back to the product name.
		return ShowMessageBox(new MessageBoxArgs()
		{
			owner = own,
			text = txt,
			caption = null,
			useButton = true,
			button = CustomMBButtons.OK,
			useIcon = false,
			icon = MessageBoxIcon.None,
			useDefaultButton = false,
			defaultButton = MessageBoxDefaultButton.Button1
		});
    }
    //(8)
	public static DialogResult Show(string txt, string cap)
	{
		return ShowMessageBox(new MessageBoxArgs()
		{
			owner = null,
			text = txt,
			caption = cap,
			useButton = true,
			button = CustomMBButtons.OK,
			useIcon = false,
			icon = MessageBoxIcon.None,
			useDefaultButton = false,
			defaultButton = MessageBoxDefaultButton.Button1
		});
	}
	#endregion
    }
}
