/*
 * Hosts a reusable WebView2 window for PDFs and images that starts hidden. The constructor
 * restores the saved window bounds and starts the browser engine asynchronously, using the user
 * configuration directory as its data folder. Once the engine is ready, the PDF save, rotate and
 * full-screen tools are hidden, and context menus, developer tools and browser shortcut keys are
 * turned off. Setting URL shows the window. Setting it to null, or the user closing the window,
 * saves the bounds and only hides it, so the same instance can be shown again.
 */
using Microsoft.Web.WebView2.Core;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace DentoriKun
{
	public class ImageViewer : Form
	{
		public static ImageViewer Viewer;

		private Microsoft.Web.WebView2.WinForms.WebView2 webView;
		private Label compnentsNotFound;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;
		private bool Initialized = true;
		/// <summary>Set before the engine has started, and shown once it has.</summary>
		private Uri pendingSource;

		public ImageViewer()
		{
			InitializeComponent();

			SuspendLayout();
			{
				// Bounds saved by SaveStatus are applied only when present; otherwise the
				// designer's default start position stays.
				var rect = UserConfiguration.Config["WebView2", "Location", "Rect"];
				if (rect != null && rect.Rect != null)
				{
					StartPosition = FormStartPosition.Manual;
					DesktopBounds = rect.Rect.Value;
				}

				webView = new Microsoft.Web.WebView2.WinForms.WebView2();
				CreateWebview2UDF(webView);
				webView.Dock = DockStyle.Fill;
				Controls.Add(webView);

				webView.CoreWebView2InitializationCompleted += (sender, e) =>
				{
					if (e.IsSuccess)
					{
						webView.CoreWebView2.Settings.HiddenPdfToolbarItems = CoreWebView2PdfToolbarItems.Save
							| CoreWebView2PdfToolbarItems.SaveAs
							| CoreWebView2PdfToolbarItems.Rotate
							| CoreWebView2PdfToolbarItems.FullScreen
							| CoreWebView2PdfToolbarItems.MoreSettings;
						webView.CoreWebView2.Settings.AreDefaultContextMenusEnabled = false;
						webView.CoreWebView2.Settings.AreDevToolsEnabled = false;
						webView.CoreWebView2.Settings.AreBrowserAcceleratorKeysEnabled = false;
					}
				};
			}
			Visible = false;
			ResumeLayout(true);
		}

		/// <summary>
		/// Runs fire-and-forget from the constructor. If the engine cannot start, the error is
		/// swallowed and the label saying the needed components are missing is shown instead.
		/// </summary>
		private async void CreateWebview2UDF(Microsoft.Web.WebView2.WinForms.WebView2 webView2)
		{
			Directory.CreateDirectory(UserConfiguration.ConfigDirectory());
			try
			{
				var env = await CoreWebView2Environment.CreateAsync(null, UserConfiguration.ConfigDirectory());
				await webView2.EnsureCoreWebView2Async(env);
				if (pendingSource != null)
					webView2.Source = pendingSource;
				compnentsNotFound.Visible = false;
				Initialized = true;
			}
			catch
			{
				Initialized = false;
                compnentsNotFound.Visible = true;
			}
		}

		public string Title
		{
			get => Text;
			set => Text = value;
		}

		public string URL
		{
			set
			{
				// The string must be an absolute URI, because new Uri(string) rejects relative
				// ones. Until the engine has started with its own data folder, the address waits,
				// because setting Source would start it with the default one.
				if (value != null)
				{
					if (webView.CoreWebView2 == null)
						pendingSource = new Uri(value);
					else
						webView.Source = new Uri(value);
					Visible = true;
				}
				else
				{
					SaveStatus();
					Visible = false;
				}
			}
		}

		private void SaveStatus()
		{
			ValueType rect = new ValueType();
            rect.Rect = DesktopBounds;
            UserConfiguration.Config["WebView2", "Location", "Rect"] = rect;
			UserConfiguration.Config.Save();
		}
		
		/// <summary>
		/// A user's close is cancelled and the window is only hidden, so the form and its WebView2
		/// are not disposed; any other close, such as the application's exit or a shutdown, goes on.
		/// </summary>
		private void ImageViewer_FormClosing(object sender, FormClosingEventArgs e)
		{
			SaveStatus();
			Visible = false;
			e.Cancel = e.CloseReason == CloseReason.UserClosing;
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImageViewer));
            this.compnentsNotFound = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // compnentsNotFound
            // 
            this.compnentsNotFound.AutoSize = true;
            this.compnentsNotFound.Font = new System.Drawing.Font("メイリオ", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.compnentsNotFound.Location = new System.Drawing.Point(88, 113);
            this.compnentsNotFound.Name = "compnentsNotFound";
            this.compnentsNotFound.Size = new System.Drawing.Size(528, 24);
            this.compnentsNotFound.TabIndex = 0;
            this.compnentsNotFound.Text = "PDF / Image の表示に必要なコンポーネントが見つかりませんでした。";
            // 
            // ImageViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(702, 766);
            this.Controls.Add(this.compnentsNotFound);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImageViewer";
            this.Text = "でんとりくん";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ImageViewer_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
		}
		#endregion
	}
}
