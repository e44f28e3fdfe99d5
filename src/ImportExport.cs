/*
 * Backs up the dataset file and the registered-file folder into one zip, and restores data from
 * such a zip or from an older export made of CSV files plus pdf and images folders. An import
 * first looks inside the zip to pick a format. The newer format is unpacked into side folders and
 * swapped in for the whole data directory by folder moves. The CSV format is parsed into a fresh
 * dataset before only the registered-file folder is swapped. Long steps run through a progress
 * window that calls back into ImportProc or ExportArchive, so the file name, the window and the
 * incrementOnly mode travel through fields that must be set before the window is shown.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.IO;
using System.IO.Compression;
using System.Diagnostics.Eventing.Reader;
using System.Threading;
using Microsoft.VisualBasic;
using System.Runtime.InteropServices;

namespace DentoriKun
{
    public partial class ImportExport : SubPanel
    {
        /// <summary>
        /// The user's Downloads folder, built from the profile path; exports always land here and
        /// the first import dialog opens here.
        /// </summary>
        private readonly string DownloadFolder;
        /// <summary>
        /// Zip path for ImportProc, kept in a field because the progress-window callback takes no
        /// arguments.
        /// </summary>
        private string importFilename;
        /// <summary>
        /// Progress window shared by the import and export callbacks; the worker methods only reach
        /// it through null-conditional calls, so they also run when it is null.
        /// </summary>
        private ProgressBarForm dialog;
        /// <summary>
        /// Zip path that ExportArchive writes; both export entry points set it before the archive
        /// is created.
        /// </summary>
        private string outputFilename;
        /// <summary>
        /// False for this panel's own export, where ExportArchive sets the bar maximum, reports the
        /// result and closes the window; true when a caller passes its own window, so ExportArchive
        /// only advances the bar and leaves those steps to that caller.
        /// </summary>
        private bool incrementOnly;

        public ImportExport()
        {
            InitializeComponent();
            DownloadFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Downloads");
            // Seeded with the folder plus a trailing separator so the first import dialog starts
            // in Downloads; it is replaced only after a successful import.
            previousFilename = DownloadFolder + "\\";
        }

        private void ImportExport_DragDrop(object sender, DragEventArgs e)
        {

        }

        private void ImportExport_DragEnter(object sender, DragEventArgs e)
        {
            // Every drag is refused, so no drop ever reaches the empty DragDrop handler.
            e.Effect = DragDropEffects.None;
        }

        private void EnableControl(Control btn, bool enable)
        {
            btn.Enabled = enable;
            // Repaints at once instead of waiting for the next paint cycle, so the new enabled
            // state is visible before the next step starts.
            btn.Refresh();
        }

        private void ButtonEnable(bool enable)
        {
            EnableControl(btnImport, enable);
            EnableControl(btnExport, enable);
            EnableControl(btnExtendedExport, enable);
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            // Refuses only when both the items and the trades tables are empty; rows in either one
            // are enough to export.
            if (TradingDatabase.Items.Count <= 0 && TradingDatabase.Trades.Count <= 0)
            {
                CustomMessageBox.Show(this, "データがありません.", "でんとりくん");
                return;
            }

            if (CustomMessageBox.Show(this, "エクスポートしますか？", "でんとりくん", CustomMBButtons.ExecuteCancel) == DialogResult.OK)
            {
                // The folder dialog is never shown, so the path it holds is always the Downloads
                // folder and the archive name is built from it directly.
                folderBrowserDialog1.SelectedPath = DownloadFolder;
                try
                {
                    ButtonEnable(false);
                    // The name ends in a 14-digit local timestamp down to the second, so exports
                    // made in different seconds never collide; FileMode.Create in ExportArchive
                    // would overwrite one made in the same second.
                    string exportFilename = Path.Combine(folderBrowserDialog1.SelectedPath, "でんとりくんエクスポート" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".zip");
                    ExportDotNetVersion(this, exportFilename);
                }
                finally
                {
                    ButtonEnable(true);
                }
            }
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            DragDropSite dialog = new DragDropSite("アーカイブ|*.zip|すべてのファイル|*.*", 0);
            dialog.FileName = previousFilename;
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                if (ImportExactFile(dialog.FileName))
                {
                    // Remembered only when the import succeeded, so a cancelled or failed import
                    // leaves the next dialog where it was.
                    previousFilename = dialog.FileName;
                }
            }
        }

        private bool ImportExactFile(string filename)
        {
            // The format comes from which marker entry the zip contains, and it is settled before
            // the user is asked anything.
            DatabaseType sys = WhichSystem(filename);
            if ((sys != DatabaseType.JavaVersion) && (sys != DatabaseType.dotNetVersion_1_0) && (sys != DatabaseType.dotNetVersion_1_0_Partial))
            {
                CustomMessageBox.Show(this, "このファイルは でんとりくん のデータではありません.", "でんとりくん");
                return false;
            }
            string fn = Path.GetFileName(filename);
            // Cancel is the default button, so pressing Enter does not replace all the data.
            if (CustomMessageBox.Show(this, fn + "をインポートしてでんとりくんのデータを再設定しますか？", "確認", CustomMBButtons.ExecuteCancel, MessageBoxIcon.None, MessageBoxDefaultButton.Button2) != DialogResult.OK)
            {
                return false;
            }

            bool result = false;

            try
            {
                ButtonEnable(false);
                switch (sys)
                {
                    case DatabaseType.JavaVersion:
                        result = ImportJavaVersion(filename);
                        break;
                    case DatabaseType.dotNetVersion_1_0:
                        result = ImportDotNetVersion(this, filename);
                        break;
                    // A partial archive passes detection and confirmation but leaves result false,
                    // so no completion message appears and false is returned.
                    case DatabaseType.dotNetVersion_1_0_Partial:
                        break;
                    default:
                        CustomMessageBox.Show(this, "このファイルは でんとりくん のデータではありません.", "でんとりくん");
                        return false;
                }
            }
            finally
            {
                ButtonEnable(true);
            }
            if (result)
            {
                CustomMessageBox.Show(this, fn + "のインポートが完了しました", "でんとりくん");
            }
            return result;
        }

        /// <summary>
        /// Checks the keys in array order and returns the first one present as an entry. An archive
        /// holding both the main CSV and database.xml therefore counts as the Java format, and one
        /// holding both database.xml and the partial marker counts as a full backup. Read errors
        /// show their own message and return Error, which the caller rejects like None.
        /// </summary>
        private DatabaseType WhichSystem(string filename)
        {
            KeyValuePair<string, DatabaseType>[] kv = new KeyValuePair<string, DatabaseType>[] {
                new KeyValuePair<string, DatabaseType>(JavaMainDatabase, DatabaseType.JavaVersion),
                new KeyValuePair<string, DatabaseType>("database.xml", DatabaseType.dotNetVersion_1_0),
                new KeyValuePair<string, DatabaseType>(ExportAndDelete.PartialFileIdentifier, DatabaseType.dotNetVersion_1_0_Partial)
            };

            try
            {
                using (ZipArchive archive = ZipFile.Open(filename, ZipArchiveMode.Read))
                {
                    foreach (KeyValuePair<string, DatabaseType> p in kv)
                    {
                        // GetEntry matches the exact entry name, so a marker stored under a
                        // subfolder is not found.
                        ZipArchiveEntry entry = archive.GetEntry(p.Key);
                        if (entry != null)
                        {
                            return p.Value;
                        }
                    }
                    return DatabaseType.None;
                }
            }
            catch (InvalidDataException)
            {
                CustomMessageBox.Show(this, "アーカイブファイルは破損している可能性があります.", "でんとりくん", CustomMBButtons.OK);
                return DatabaseType.Error;
            }
            catch
            {
                CustomMessageBox.Show(this, "アーカイブファイルを読み取れませんでした.", "でんとりくん", CustomMBButtons.OK);
                return DatabaseType.Error;
            }
        }

        private void btnExtendedExport_Click(object sender, EventArgs e)
        {
            // Opens the extended export dialog modally; nothing here reads its result.
            ExportAndDeleteDialog dlg = new ExportAndDeleteDialog();
            dlg.ShowDialog(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Runs ImportProc inside the progress window and, on OK, reloads the database from the
        /// replaced data directory. If the window ends without OK and with no message, an exception
        /// is raised so the catch below still shows the generic import error.
        /// </summary>
        private bool ImportDotNetVersion(Control parent, string filename)
        {
            importFilename = filename;
            try
            {
                // The bool ImportProc returns is dropped; the outcome reaches this method only
                // through the window's result code and message.
                dialog = new ProgressBarForm(ProgressBarForm.ProgressMode.IMPORT, () => { ImportProc(); });
                bool ret = dialog.ShowDialog(parent) == DialogResult.OK;
                if (ret)
                {
                    // データベースを再接続
                    TradingDatabase.Database.Load();
                }
                else if (dialog.resultMessage.Length > 0)
                {
                    CustomMessageBox.Show(parent, dialog.resultMessage, "でんとりくん");
                }
                else
                {
                    throw new ApplicationException("");
                }
                return ret;
            }
            catch (Exception ex)
            {
                CustomMessageBox.Show(this, "インポート中にエラーが発生しました\n" + ex.Message, "エラー");
                return false;
            }
        }

        /// <summary>
        /// Replaces the whole data directory in steps that can be undone: unpack, pick out the two
        /// expected entries, move the live directory aside, move the new one in, then delete the
        /// old one. Any failure sets result code -1 and the message; the finally always removes the
        /// scratch folders and closes the window.
        /// </summary>
        private bool ImportProc()
        {
            bool result = false;
            string errorMessage = "";
            // The work and extract folders sit beside the data directory, so the later
            // Directory.Move calls stay on one volume, which Directory.Move requires; random names
            // keep repeated imports from clashing.
            string workPath = Path.Combine(TradingDatabase.Database.DatasetDirectory(), "..", "work_" + Path.GetRandomFileName());
            string extractPath = Path.Combine(TradingDatabase.Database.DatasetDirectory(), "..", "extract_" + Path.GetRandomFileName());
            try
            {
                // アーカイブはいったんワークフォルダに置き、
                Directory.CreateDirectory(workPath);
                Directory.CreateDirectory(extractPath);

                // ファイル、フォルダを読み込みのに分ける
                ZipFile.ExtractToDirectory(importFilename, extractPath);
                // Only the dataset file and the registered-file folder are carried over; any other
                // entries stay in the extract folder and are deleted in finally. If either one is
                // missing, the move throws here, before the live directory has been touched.
                File.Move(Path.Combine(extractPath, TradingDatabase.Database.DatasetFilenameRaw()), Path.Combine(workPath, TradingDatabase.Database.DatasetFilenameRaw()));
                Directory.Move(Path.Combine(extractPath, TradingDatabase.Database.RegisteredFileDirectoryNameRaw()), Path.Combine(workPath, TradingDatabase.Database.RegisteredFileDirectoryNameRaw()));

                // すでにでんとりくんがインストールされている場合は上書きする必要がある。
                // でんとりくんのフォルダを退避
                string originalname = TradingDatabase.Database.DatasetDirectory() + "_original_" + Path.GetRandomFileName();
                // Records whether a live directory was moved aside, so the rollback below only
                // moves one back when there is one.
                bool savedOriginal = false;
                try
                {
                    if (Directory.Exists(TradingDatabase.Database.DatasetDirectory()))
                    {
                        savedOriginal = true;
                        // If this move fails, nothing has changed yet, so the exception only
                        // reports that the directory may be in use.
                        Directory.Move(TradingDatabase.Database.DatasetDirectory(), originalname);
                    }
                }
                catch (Exception ex)
                {
                    // 退避に失敗したら、失敗を返して終了
                    throw new ApplicationException("でんとりくんのデータディレクトリが他のアプリで使用されている可能性があります\n" + ex.Message);
                }

                // ワークフォルダをデータベースフォルダに移動
                try
                {
                    // After this move the work folder no longer exists, so on success its delete
                    // in finally fails silently.
                    Directory.Move(workPath, TradingDatabase.Database.DatasetDirectory());
                }
                catch (Exception ex)
                {
                    // 移動に失敗したら退避したフォルダを戻して、失敗を返して終了
                    try
                    {
                        if (savedOriginal)
                        {
                            // Puts the old data back under its own name so the application finds
                            // it again; if that also fails, the message gives the _original_
                            // folder that still holds it.
                            Directory.Move(originalname, TradingDatabase.Database.DatasetDirectory());
                        }
                    }
                    catch (Exception ex2)
                    {
                        throw new ApplicationException("インポートされたファイルの展開に失敗しました\nデータは " + originalname + " として保存されています.\n\n" + ex2.Message + "\n    " + ex.Message);
                    }

                    throw new ApplicationException("インポートされたファイルの展開に失敗しました\n" + ex.Message);
                }
                result = true;
                // Code 1 marks success before the old copy is deleted, because that delete may
                // fail without affecting the result.
                dialog?.SetResultCode(1);
                // 退避したフォルダを削除
                try
                {
                    Directory.Delete(originalname, true); // 削除に失敗しても困らない。
                }
                catch (Exception) { }
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                dialog?.SetResultCode(-1);
            }
            finally
            {
                // 解凍フォルダとワークフォルダを削除
                try { Directory.Delete(extractPath, true); } catch { }
                try { Directory.Delete(workPath, true); } catch { }
                if (!result)
                {
                    // The error text goes to the window before it closes; ImportDotNetVersion
                    // shows the window's resultMessage when the result is not OK.
                    dialog?.Message(errorMessage);
                }
                dialog?.CloseWindow();
            }
            return result;
        }

        /// <summary>
        /// Main CSV of the older export; WhichSystem detects that format by this entry, and
        /// ImportJavaVersion reads one trade per line from it.
        /// </summary>
        static string JavaMainDatabase = "CsvMainRead.csv";
        /// <summary>Javaでんとりくんのエクスポートファイルに含まれる電子データへのファイルパス</summary>
        static string JavaItemsDir = "csvDetail";
        /// <summary>Javaでんとりくんのエクスポートファイルに含まれる電子データへのファイル名ベース</summary>
        static string JavaItemsBase = "CsvDetail";
        /// <summary>Javaでんとりくんのエクスポートファイルに含まれる電子データへのファイルパス</summary>
        static string JavaDeletedDir = "deleteCsvDetail";
        /// <summary>Javaでんとりくんのエクスポートファイルに含まれる電子データへのファイル名ベース</summary>
        static string JavaDeletedBase = "deleteCsvDetail";

        /// <summary>
        /// Static path helpers over the TradingDatabase settings; the registered-file folder and
        /// the dataset file each have a production path and a variant with _save appended.
        /// </summary>
        private class DBFiles
        {
            enum FOLDER
            {
                PRODUCTION = 0,
                TEMPORARYSAVED = 1,
            }
            /// <summary>
            /// For TEMPORARYSAVED, a folder path ending in files becomes files_save; PRODUCTION
            /// returns the path unchanged.
            /// </summary>
            static private string GetRegisterdFolder(FOLDER which)
            {
                string result = TradingDatabase.Database.RegisteredFileDirectory();
                if (which == FOLDER.TEMPORARYSAVED)
                    result += "_save";
                return result;
            }
            static private string GetDataFile(FOLDER which)
            {
                string result = TradingDatabase.Database.DatasetFilename();
                if (which == FOLDER.TEMPORARYSAVED)
                    result += "_save";
                return result;
            }
            static public string GetProductDirectory()
            {
                return TradingDatabase.Database.DatasetDirectory();
            }
            static public string GetProductRegistered()
            {
                return GetRegisterdFolder(FOLDER.PRODUCTION);
            }
            static public string GetProductDatabaseFile()
            {
                return GetDataFile(FOLDER.PRODUCTION);
            }
            /// <summary>
            /// Takes a relative path with forward slashes and reports whether its first segment
            /// names the registered-file folder, ignoring case. For a folder named files,
            /// Files/a.pdf is true and other/a.pdf is false. A backslash path is not split, so its
            /// whole text must equal the folder name.
            /// </summary>
            static public bool IsTargetDirectory(string path)
            {
                string[] arr = path.Split('/');
                if (arr.Length == 0 || arr[0].ToLower() != TradingDatabase.Database.RegisteredFileDirectoryNameRaw().ToLower())
                {
                    return false;
                }
                return true;
            }
        }

        #region エクスポート
        /// <summary>
        /// Runs ExportArchive in full mode inside the progress window; any exception deletes the
        /// possibly half-written zip before reporting.
        /// </summary>
        private bool ExportDotNetVersion(Control parent, string filename)
        {
            try
            {
                outputFilename = filename;
                incrementOnly = false;

                // As with import, the bool is dropped and the outcome comes back through the
                // window.
                dialog = new ProgressBarForm(ProgressBarForm.ProgressMode.EXPORT, () => { ExportArchive(); });
                bool ret = dialog.ShowDialog(parent) == DialogResult.OK;
                if (ret)
                {
                    CustomMessageBox.Show(parent, Path.GetFileName(filename) + "ファイルのエクスポートが完了しました.", "でんとりくん");
                }
                else if (dialog.resultMessage.Length > 0)
                {
                    CustomMessageBox.Show(parent, dialog.resultMessage, "でんとりくん");
                }
                return ret;
            }
            catch (Exception ex)
            {
                try
                {
                    File.Delete(filename);
                }
                catch { }
                CustomMessageBox.Show(this, "エクスポート中にエラーが発生しました.\n" + ex.Message, "エラー");
                return false;
            }
        }

        /// <summary>
        /// 電子データをアーカイブ化し、ファイル保存する
        /// </summary>
        /// <param name="dlg">プログレスバー</param>
        /// <param name="fileName">エクスポート先ファイル名</param>
        /// <returns></returns>
        public bool ExportArchive(ProgressBarForm dlg, string fileName)
        {
            try
            {
                outputFilename = fileName;
                dialog = dlg;
                incrementOnly = true;
                return ExportArchive();
            }
            catch (Exception ex)
            {
                dlg?.Message("エクスポート中にエラーが発生しました.\n" + ex.Message);
                return false;
            }
        }

        public int GetExportCount()
        {
            // Counts files and subfolders under the registered-file folder recursively, which
            // equals the number of Increment calls ExportArchive makes, so a caller can size its
            // bar with it; enumerating a folder that does not exist throws
            // DirectoryNotFoundException.
            return Directory.EnumerateFileSystemEntries(ImportExport.DBFiles.GetProductRegistered(), "*", SearchOption.AllDirectories).Count();

        }
        /// <summary>
        /// 電子データをアーカイブ化し、ファイル保存する
        /// </summary>
        /// <returns></returns>
        public bool ExportArchive()
        {

            // Saves first when the dataset file does not exist yet and gives up if the save fails,
            // so the archive is never written without its database entry.
            if (!File.Exists(ImportExport.DBFiles.GetProductDatabaseFile()))
            {
                if (!TradingDatabase.Database.Save())
                    return false;
            }

            // The Downloads folder is missing on a fresh profile off Windows.
            Directory.CreateDirectory(Path.GetDirectoryName(outputFilename));
            // FileMode.Create truncates an existing file; the archive is disposed before the
            // stream, which completes the zip's central directory.
            using (FileStream fs = File.Open(outputFilename, FileMode.Create, FileAccess.Write))
            using (ZipArchive archive = new ZipArchive(fs, ZipArchiveMode.Create))
            {
                // データベースをアーカイブに追加
                archive.CreateEntryFromFile(ImportExport.DBFiles.GetProductDatabaseFile(), TradingDatabase.Database.DatasetFilenameRaw());

                if (Directory.Exists(ImportExport.DBFiles.GetProductRegistered()))
                {
                    try
                    {
                        IEnumerable<string> fileEntries = Directory.EnumerateFileSystemEntries(ImportExport.DBFiles.GetProductRegistered(), "*", SearchOption.AllDirectories);
                        // 電子データフォルダ
                        ZipArchiveEntry e = archive.CreateEntry(TradingDatabase.Database.RegisteredFileDirectoryNameRaw() + @"\");
                        e.LastWriteTime = Directory.GetLastWriteTime(ImportExport.DBFiles.GetProductRegistered());

                        // Count() walks the tree once to size the bar, and the foreach below walks
                        // it again.
                        int fileCount = fileEntries.Count();

                        if (!incrementOnly)
                            dialog?.SetMaximum(fileCount);

                        // ディレクトリの中身
                        foreach (string path in fileEntries)
                        {
                            // Strips the data directory and one separator: with data directory D
                            // and a file D\files\a.pdf, the entry name is files\a.pdf. This
                            // requires the registered-file folder to lie inside the data
                            // directory.
                            string fDir = path.Substring(ImportExport.DBFiles.GetProductDirectory().Length + 1);
                            if (File.Exists(path))
                            {
                                archive.CreateEntryFromFile(path, fDir);
                            } else if (Directory.Exists(path))
                            {
                                e = archive.CreateEntry(fDir + @"\");
                                e.LastWriteTime = Directory.GetLastWriteTime(path);
                            }

                            // Advances once per entry, files and folders alike, which matches
                            // GetExportCount.
                            dialog?.Increment();
                        }

                        if (!incrementOnly)
                            dialog?.SetResultCode(1);
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                    finally
                    {
                        // In incremental mode the caller's window stays open and no pause is made.
                        if (!incrementOnly)
                        {
                            Thread.Sleep(500);

                            dialog?.CloseWindow();
                            // ここではメッセージを出さない。
                        }
                    }
                }
            }
            return true;
        }
        #endregion

        /// <summary>
        /// Builds the complete new dataset in memory first, so a parse error returns before any
        /// folder is touched. Only then does it swap the registered-file folder, keeping the old
        /// one as _back until the new one is in place, and finally it installs the dataset. Every
        /// early return passes through finally, which removes the temp folder and tries to restore
        /// _back on failure.
        /// </summary>
        private bool ImportJavaVersion(string filename)
        {
            bool result = false;
            string tempDirectory = null;
            string registeredDirectory = TradingDatabase.Database.RegisteredFileDirectoryName;
            string tempbackupdirectory = registeredDirectory + "_back";

            try
            {
                string tempdir = Path.GetTempPath();
                // Loops until it finds a random name that does not exist yet.
                do
                {
                    tempDirectory = Path.Combine(tempdir, Path.GetRandomFileName());
                } while (Directory.Exists(tempDirectory));
                try
                {
                    Directory.CreateDirectory(tempDirectory);
                }
                catch
                {
                    CustomMessageBox.Show(this, "一時ディレクトリを作れません.", "エラー");
                    return false;
                }
                try
                {
                    ZipFile.ExtractToDirectory(filename, tempDirectory);
                }
                catch
                {
                    CustomMessageBox.Show(this, "インポートファイルを展開できませんでした.", "エラー");
                    return false;
                }

                if (!File.Exists(Path.Combine(tempDirectory, JavaMainDatabase)))
                {
                    CustomMessageBox.Show(this, "インポートファイルの中にデータベースが見当たりません.", "エラー");
                    return false;
                }

                Data.TradesDataSet importData = new Data.TradesDataSet();
                using (StreamReader sr = new StreamReader(Path.Combine(tempDirectory, JavaMainDatabase)))
                {
                    string line;
                    while ((line = sr.ReadLine()) != null)
                    {
                        try
                        {
                            JavaMainParts mainParts = new JavaMainParts(line);
                            // The modified timestamp is passed for both date arguments, and the
                            // fields are reordered because the CSV puts type before company.
                            Data.TradesDataSet.TradeRow rec = importData.Trade.AddTradeRow(mainParts.subject, mainParts.company, mainParts.type, mainParts.description, mainParts.modified, mainParts.modified);
                            if (!JavaTradeItem(importData, rec, tempDirectory, mainParts))
                                return false;
                            if (!JavaDeletedItem(importData, rec, tempDirectory, mainParts))
                                return false;
                        }
                        catch (Exception ex)
                        {
                            CustomMessageBox.Show(this, ex.Message, "エラー");
                            return false;
                        }
                    }
                }

                // A leftover _back folder is removed first, because Directory.Move fails when the
                // destination already exists.
                if (Directory.Exists(tempbackupdirectory))
                {
                    try
                    {
                        Directory.Delete(tempbackupdirectory, true);
                    }
                    catch (Exception ex)
                    {
                        CustomMessageBox.Show(this, "インポート中に画像フォルダを操作できませんでした.\nフォルダーが開かれているとインポートできません.\n : " + ex.Message, "エラー");
                        return false;
                    }
                }
                if (Directory.Exists(registeredDirectory))
                {
                    try
                    {
                        Directory.Move(registeredDirectory, tempbackupdirectory);
                    }
                    catch (Exception ex)
                    {
                        CustomMessageBox.Show(this, "インポート中に画像フォルダを操作できませんでした.\n : " + ex.Message, "エラー");
                        return false;
                    }
                }
                try
                {
                    // The importing folder takes the registered-file folder's name; the _back copy
                    // is deleted only after this move has succeeded.
                    Directory.Move(TradingDatabase.Database.ImportingDirectoryName, registeredDirectory);
                    try
                    {
                        Directory.Delete(tempbackupdirectory, true);
                    }
                    catch { }
                }
                catch (Exception ex)
                {
                    CustomMessageBox.Show(this, "インポート中に画像フォルダを操作できませんでした.\n * " + ex.Message, "エラー");
                    return false;
                }

                // The dataset is installed only after the folder swap, so a failed swap leaves the
                // old dataset in use.
                TradingDatabase.Database.SetNewDataSet(importData);

                result = true;
            }
            finally
            {
                if (tempDirectory != null && Directory.Exists(tempDirectory))
                {
                    try { Directory.Delete(tempDirectory, true); } catch { }
                }
                if (!result)
                {
                    if (Directory.Exists(tempbackupdirectory))
                    {
                        try { Directory.Delete(registeredDirectory, true); } catch { }
                        try { Directory.Move(tempbackupdirectory, registeredDirectory); } catch { }
                    }
                }
                try { Directory.Delete(TradingDatabase.Database.ImportingDirectory(), true); } catch { }
            }

            return result;
        }

        /// <summary>
        /// Parses one main CSV line: all leading and trailing quotes are stripped, then the text is
        /// split on :-: into exactly six fields. A line with five separators gives six fields; a
        /// description that itself contains :-: gives seven, so the line is rejected with
        /// InvalidDataException and the import stops.
        /// </summary>
        private class JavaMainParts
        {
            public string subject;
            public string company;
            public string type;
            public string description;
            public DateTime modified;
            public string detailID;
            public JavaMainParts(string line)
            {
                // CSV の前後の " を削除する
                line = line.TrimStart(new char[] { '"' }).TrimEnd(new char[] { '"' });
                string[] arr = line.Split(new string[] { ":-:" }, StringSplitOptions.None);
                if (arr.Length != 6)
                {
                    throw new InvalidDataException("データに問題があります = " + line);
                }

                var culture = new CultureInfo("ja-JP");

                subject = arr[0];
                type = arr[1];
                company = arr[2];

                // Only this date is strict: an unreadable modification time rejects the line,
                // unlike the lenient dates in the item parsers.
                if (!DateTime.TryParseExact(arr[3], "yyyy-MM-dd_HH:mm:ss", culture, DateTimeStyles.None, out modified))
                {
                    throw new InvalidDataException("更新日付を読みだせません = " + line);
                }
                description = arr[4];
                detailID = arr[5];
            }
        }
        /// <summary>
        /// Seven-field item line; a failed amount or date parse is not an error and leaves 0 or
        /// DateTime.MinValue, the values TryParse writes on failure.
        /// </summary>
        private class JavaItemsParts
        {
            public string orgFilename;
            public decimal amount;
            public DateTime tradeDate;
            public string type;
            public string invoice;
            public DateTime registered;
            public string registeredFilename;
            public JavaItemsParts(string line)
            {
                // CSV の前後の " を削除する
                line = line.TrimStart(new char[] { '"' }).TrimEnd(new char[] { '"' });
                string[] arr = line.Split(new string[] { ":-:" }, StringSplitOptions.None);
                if (arr.Length != 7)
                {
                    throw new InvalidDataException("データに問題があります = " + line);
                }

                var culture = new CultureInfo("ja-JP");

                orgFilename = arr[0];
                // decimal.TryParse uses the current culture here, not the ja-JP culture used for
                // the dates.
                decimal.TryParse(arr[1], out amount);
                DateTime.TryParseExact(arr[2], "yyyy-MM-dd", culture, DateTimeStyles.None, out tradeDate);
                type = arr[3];
                invoice = arr[4];
                DateTime.TryParseExact(arr[5], "yyyy-MM-dd_HH:mm:ss", culture, DateTimeStyles.None, out registered);
                registeredFilename = arr[6];
            }
        }
        /// <summary>
        /// Four-field deleted-item line, with the same lenient date parsing as the item line.
        /// </summary>
        private class JavaDeletedItemsParts
        {
            public string orgFilename;
            public DateTime tradeDate;
            public string type;
            public DateTime deletedDate;
            public JavaDeletedItemsParts(string line)
            {
                // CSV の前後の " を削除する
                line = line.TrimStart(new char[] { '"' }).TrimEnd(new char[] { '"' });
                string[] arr = line.Split(new string[] { ":-:" }, StringSplitOptions.None);
                if (arr.Length != 4)
                {
                    throw new InvalidDataException("データに問題があります = " + line);
                }

                var culture = new CultureInfo("ja-JP");

                orgFilename = arr[0];
                DateTime.TryParseExact(arr[1], "yyyy-MM-dd", culture, DateTimeStyles.None, out tradeDate);
                type = arr[2];
                DateTime.TryParseExact(arr[3], "yyyy-MM-dd_HH:mm:ss", culture, DateTimeStyles.None, out deletedDate);
            }
        }

        /// <summary>
        /// Reads CsvDetail plus the detailID from csvDetail for one trade, adds an item row per
        /// line and copies the matching pdf or image into the importing folder; a trade without a
        /// detail file simply gets no items.
        /// </summary>
        private bool JavaTradeItem(Data.TradesDataSet importData, Data.TradesDataSet.TradeRow rec, string tempDirectory, JavaMainParts row)
        {
            // 電子データファイルをインポートする

            string detailFilename = Path.Combine(tempDirectory, JavaItemsDir, JavaItemsBase + row.detailID + ".csv");
            if (File.Exists(detailFilename))
            {
                using (StreamReader sr2 = new StreamReader(detailFilename))
                {
                    string line2;
                    while ((line2 = sr2.ReadLine()) != null)
                    {
                        try
                        {
                            JavaItemsParts itemParts = new JavaItemsParts(line2);

                            // pdfと画像はそのまま画像ファイルと見做してインポート対象とする。
                            // ramファイルはCSVが破損していると取りだせないため対象としない。
                            string ItemFilename = Path.GetFileNameWithoutExtension(itemParts.orgFilename) + "_" + itemParts.registeredFilename + Path.GetExtension(itemParts.orgFilename);
                            // The stored name joins the original base name, an underscore and the
                            // registered name, and keeps the extension: receipt.pdf with
                            // registered name 12 becomes receipt_12.pdf. Names with separators or
                            // other invalid characters, and . or .., are rejected, so the combined
                            // paths below stay inside their folders.
                            if (!IsPlainFileName(ItemFilename))
                            {
                                throw new InvalidDataException("ファイル名に問題があります = " + ItemFilename);
                            }
                            string pdfFilename = Path.Combine(tempDirectory, "pdf", ItemFilename);
                            string imgFilename = Path.Combine(tempDirectory, "images", ItemFilename);

                            string orgFilename = "";
                            // The pdf folder wins when both folders hold the name; when neither
                            // does, the row is still added with the name but no file is copied.
                            if (File.Exists(pdfFilename))
                            {
                                orgFilename = pdfFilename;
                            }
                            else if (File.Exists(imgFilename))
                            {
                                orgFilename = imgFilename;
                            }

                            if (orgFilename.Length > 0)
                            {
                                // File.Copy without overwrite throws when two lines yield the same
                                // name, which stops the import through the catch below.
                                File.Copy(orgFilename, Path.Combine(TradingDatabase.Database.ImportingDirectory(), ItemFilename));
                            }
                            importData.TradeItem.AddTradeItemRow(rec, itemParts.orgFilename, ItemFilename, "V1.0.2-type", itemParts.amount, itemParts.tradeDate, itemParts.type, itemParts.invoice, itemParts.registered, false, DateTime.MinValue);
                        }
                        catch (Exception)
                        {
                            CustomMessageBox.Show(this, "インポート作業中にエラーが発生しました。\nインポートを中断します。",
                                "エラー", CustomMBButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }
                }
            }
            return true;
        }
        private static bool IsPlainFileName(string name)
        {
            return !string.IsNullOrEmpty(name)
                && name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0
                && name != "." && name != "..";
        }

        /// <summary>
        /// Adds deleted-item rows from deleteCsvDetail for one trade. No file is copied, and each
        /// row gets an empty stored name, amount 0, no registration time and the deleted flag.
        /// There is no catch here, so a malformed line's exception reaches ImportJavaVersion, which
        /// shows its message and stops the import.
        /// </summary>
        private bool JavaDeletedItem(Data.TradesDataSet importData, Data.TradesDataSet.TradeRow rec, string tempDirectory, JavaMainParts row)
        {
            // 電子データファイル(削除済)をインポートする

            string detailFilename = Path.Combine(tempDirectory, JavaDeletedDir, JavaDeletedBase + row.detailID + ".csv");
            if (File.Exists(detailFilename))
            {
                using (StreamReader sr2 = new StreamReader(detailFilename))
                {
                    string line2;
                    while ((line2 = sr2.ReadLine()) != null)
                    {
                        JavaDeletedItemsParts deletedParts = new JavaDeletedItemsParts(line2);
                        importData.TradeItem.AddTradeItemRow(rec, deletedParts.orgFilename, "",
                                "deleted", 0, deletedParts.tradeDate, deletedParts.type, "",
                                DateTime.MinValue, true, deletedParts.deletedDate);
                    }
                }
            }
            return true;
        }
        string previousFilename = "";

        /// <summary>
        /// Error means the archive could not be read and a message has already been shown; None
        /// means the archive was readable but held no known marker entry.
        /// </summary>
        private enum DatabaseType
        {
            Error,
            None,
            JavaVersion,
            dotNetVersion_1_0,
            dotNetVersion_1_0_Partial,
        }
    }
}
