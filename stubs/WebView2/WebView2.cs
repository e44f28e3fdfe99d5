/*
 * Stand-in for the Microsoft.Web.WebView2 package, whose browser runtime can't be had off Windows.
 * It holds only the members ImageViewer uses: the control draws an image file given as Source,
 * scaled down to fit, and shows the file's name for anything it can't draw, such as a PDF.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Microsoft.Web.WebView2.Core
{
    [Flags]
    public enum CoreWebView2PdfToolbarItems
    {
        None = 0,
        Save = 1,
        Print = 2,
        SaveAs = 4,
        ZoomIn = 8,
        ZoomOut = 16,
        Rotate = 32,
        FitPage = 64,
        PageLayout = 128,
        Bookmarks = 256,
        PageSelector = 512,
        Search = 1024,
        FullScreen = 2048,
        MoreSettings = 4096,
    }

    public class CoreWebView2Settings
    {
        public CoreWebView2PdfToolbarItems HiddenPdfToolbarItems { get; set; }
        /// <summary>
        /// These three settings start false in this stub, while the real WebView2 enables each of
        /// them by default.
        /// </summary>
        public bool AreDefaultContextMenusEnabled { get; set; }
        public bool AreDevToolsEnabled { get; set; }
        public bool AreBrowserAcceleratorKeysEnabled { get; set; }
    }

    public class CoreWebView2
    {
        public CoreWebView2Settings Settings { get; } = new CoreWebView2Settings();
    }

    public class CoreWebView2Environment
    {
        public static Task<CoreWebView2Environment> CreateAsync(string browserExecutableFolder, string userDataFolder)
        {
            // Both folder arguments are ignored, and no browser runtime is looked for, so this
            // never fails as the real call can.
            return Task.FromResult(new CoreWebView2Environment());
        }
    }

    public class CoreWebView2InitializationCompletedEventArgs : EventArgs
    {
        public bool IsSuccess { get; set; }
    }
}

namespace Microsoft.Web.WebView2.WinForms
{
    using Microsoft.Web.WebView2.Core;

    public class WebView2 : Control
    {
        private Uri source;
        private Image image;

        public WebView2()
        {
            BackColor = Color.White;
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        public Uri Source
        {
            get { return source; }
            set
            {
                source = value;
                image?.Dispose();
                image = null;
                try
                {
                    // Drawn from a copy, so the file is not held open while it is shown.
                    using (var stream = File.OpenRead(value.LocalPath))
                    using (var read = Image.FromStream(stream))
                        image = new Bitmap(read);
                }
                catch (Exception)
                {
                }
                Invalidate();
            }
        }

        public CoreWebView2 CoreWebView2 { get; private set; }
        public event EventHandler<CoreWebView2InitializationCompletedEventArgs> CoreWebView2InitializationCompleted;

        public Task EnsureCoreWebView2Async(CoreWebView2Environment environment)
        {
            CoreWebView2 = new CoreWebView2();
            // Here the event is raised synchronously, always with IsSuccess true, and the returned
            // task is already complete; the real control initializes asynchronously and can report
            // a failure.
            CoreWebView2InitializationCompleted?.Invoke(this, new CoreWebView2InitializationCompletedEventArgs { IsSuccess = true });
            return Task.CompletedTask;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (image != null)
            {
                float scale = Math.Min(1f, Math.Min((float)ClientSize.Width / image.Width, (float)ClientSize.Height / image.Height));
                int w = (int)(image.Width * scale), h = (int)(image.Height * scale);
                e.Graphics.DrawImage(image, (ClientSize.Width - w) / 2, (ClientSize.Height - h) / 2, w, h);
            }
            else if (source != null)
            {
                TextRenderer.DrawText(e.Graphics, Path.GetFileName(source.LocalPath), Font, ClientRectangle, ForeColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                image?.Dispose();
            base.Dispose(disposing);
        }
    }
}
