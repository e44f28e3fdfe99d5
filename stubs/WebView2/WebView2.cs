/*
 * Stand-in for the Microsoft.Web.WebView2 package, whose browser runtime can't be had off Windows
 * (skeleton: the trade data issue finishes it).
 */
using System;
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
        public Uri Source { get; set; }
        public CoreWebView2 CoreWebView2 { get; private set; }
        public event EventHandler<CoreWebView2InitializationCompletedEventArgs> CoreWebView2InitializationCompleted;

        public Task EnsureCoreWebView2Async(CoreWebView2Environment environment)
        {
            CoreWebView2 = new CoreWebView2();
            CoreWebView2InitializationCompleted?.Invoke(this, new CoreWebView2InitializationCompletedEventArgs { IsSuccess = true });
            return Task.CompletedTask;
        }
    }
}
