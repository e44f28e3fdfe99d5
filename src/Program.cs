/*
 * Before any window opens, Main looks up the WebView2 runtime's registry entries and, if none are
 * found and the internet is reachable, shows a notice and runs the bundled installer to
 * completion. Only then does it create and run MainForm, calling Release once the message loop
 * ends. Any exception during the install check is swallowed, so startup always continues to the
 * window.
 */
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace DentoriKun
{
    static class Program
    {
        [DllImportAttribute("wininet.dll")]
        private extern static bool InternetGetConnectedState(out int flags, int reserved);

        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Runs before MainForm is created, so an installer it starts has already finished when
            // the window opens.
            IsWebView2Installed();
            // Starts as null so the finally block can tell whether the MainForm constructor
            // succeeded.
            MainForm form = null;
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                form = new MainForm();
                Application.Run(form);
            }
            finally
            {
                // Release is skipped when the MainForm constructor threw.
                if (form != null)
                {
                    form.Release();
                }
            }
        }

        #region WebVew2のインストール

        /// <summary>
        /// Webview2がインストールされているかチェック
        /// </summary>
        private static void IsWebView2Installed()
        {
            try
            {
                // OpenSubKey returns null for a missing key instead of throwing, which the null
                // checks below rely on.
                using (var clientsKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\WOW6432Node\\Microsoft\\EdgeUpdate\\Clients\\{F3017226-FE2A-4295-8BDF-00C3A9A7E4C5}"))
                using (var clientStateKey = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\EdgeUpdate\\Clients\\{F3017226-FE2A-4295-8BDF-00C3A9A7E4C5}"))
                {
                    // HKLM と HKCU のクライアントキーが null または Webview2 の"pv"というvalue がなければ。Nullじゃなければインストールされいてる。
                    if ((clientsKey == null || clientsKey.GetValue("pv") == null) && (clientStateKey == null ||
                        clientStateKey.GetValue("pv") == null))
                    {
                        // When offline, nothing is installed and startup goes on silently.
                        if (IsInternetConnected() == true)
                        {
                            // メッセージを表示
                            MessageBox.Show(null, "でんとりくん の動作に必要なコンポーネントをインストールします。", "でんとりくん");

                            // The installer runs for administrators and other users alike.
                            var psi = new ProcessStartInfo();
                            psi.WorkingDirectory = Environment.CurrentDirectory;
                            // The path is built from the executable's own folder, so it does
                            // not depend on the working directory.
                            psi.FileName = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "InstallWebview2.exe");
                            psi.UseShellExecute = false;

                            using (Process p = Process.Start(psi))
                            {
                                // Blocks until the installer exits.
                                p.WaitForExit();
                                p.Close();
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                //例外の場合エラーを出さない。
            }
        }
        /// <summary>
        /// マシンがインターネットに接続されているか
        /// </summary>
        /// <returns>インターネットに接続されているかどうか</returns>
        private static bool IsInternetConnected()
        {
            int desc;
            // This cheap local check comes first; the returned flags are not read.
            if (InternetGetConnectedState(out desc, 0))
            {
                // インターネットにつながっているか
                // HTTPリクエストで確認
                HttpWebResponse webRes = null;
                try
                {
                    // GetResponse throws on DNS failure, timeout or an error status, and every
                    // such case yields false.
                    var request = (HttpWebRequest)WebRequest.Create("http://example.com");
                    request.Method = "GET";
                    webRes = (HttpWebResponse)request.GetResponse();
                    return true;
                }
                catch
                {
                    return false;
                }
                finally
                {
                    // webRes is still null when GetResponse threw, so only a received response is
                    // closed.
                    if (webRes != null)
                    {
                        webRes.Close();
                    }
                }
            }
            else
            {
                return false;
            }
        }


        #endregion
    }
}
