/*
 * Drives the import and export panel end to end through its real dialogs, checking what each
 * dialog says and what the shared TradingDatabase store and its registered-file folder hold
 * afterwards. Each test starts from Fresh and builds data with AddData or with ready-made archives
 * from Zip and OldExport. It then clicks buttons while Run answers the modal dialogs that open. In
 * Run, a timer on the UI thread finds the topmost modal form, records its text, and either hands
 * it to a step or sets its DialogResult from a queue of answers. The store is one static instance
 * and exports land in the user's Downloads folder, so each test relies on Fresh to reset both.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DentoriKun.Tests
{
    public class ImportExportTests
    {
        static string Downloads => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Downloads");
        /// <summary>
        /// Reading this creates the registered-file folder if it is missing, so File.WriteAllText
        /// and Directory.GetFiles below always have a folder.
        /// </summary>
        static string Files => TradingDatabase.Database.RegisteredFileDirectory();

        /// <summary>An empty store and no Downloads folder, as on a fresh profile.</summary>
        static void Fresh()
        {
            UI.EmptyStore();
            // Removing Downloads lets each test find its own export with Single, and lets the
            // extended export test check that a run with nothing to export never creates the
            // folder.
            if (Directory.Exists(Downloads))
                Directory.Delete(Downloads, true);
        }

        /// <summary>One trade with one registered file, put in the store as the trade panels do.</summary>
        static void AddData(string subject, DateTime tradeDate)
        {
            // The type 売上 is the first entry of TradeTypes.TradeType, so the row matches what the
            // trade panels offer.
            var trade = TradingDatabase.Trades.AddTradeRow(subject, "取引先", "売上", "", DateTime.Now, DateTime.Now);
            File.WriteAllText(Path.Combine(Files, subject + ".pdf"), subject);
            // Stored and shown filenames are both subject.pdf, and tradeDate is the date the
            // extended export compares with its cutoff.
            TradingDatabase.Items.AddTradeItemRow(trade, subject + ".pdf", subject + ".pdf", "1", 1000, tradeDate, "請求書", "", DateTime.Now, false, DateTime.MinValue);
            TradingDatabase.Database.Save();
        }

        static string[] Subjects() => TradingDatabase.Trades.Select(t => t.Subject).OrderBy(s => s).ToArray();
        /// <summary>
        /// Both lists are sorted so that assertions do not depend on row or directory order.
        /// </summary>
        static string[] StoredFiles() => Directory.GetFiles(Files).Select(Path.GetFileName).OrderBy(s => s).ToArray();

        static string Zip(string name, params string[] entries)
        {
            string file = Path.Combine(Path.GetTempPath(), name);
            // ZipFile.Open in Create mode fails on an existing file, and tests reuse names such as
            // old.zip; File.Delete does nothing when the file is absent.
            File.Delete(file);
            // Entries come in name and content pairs, so Zip("a.zip", "x.csv", "1") makes one
            // entry x.csv holding 1; an odd count would index past the end.
            using (var zip = ZipFile.Open(file, ZipArchiveMode.Create))
                for (int i = 0; i < entries.Length; i += 2)
                    using (var w = new StreamWriter(zip.CreateEntry(entries[i]).Open()))
                        w.Write(entries[i + 1]);
            return file;
        }

        /// <summary>
        /// Runs the action as UI.Answering does, but lets the progress window run, and hands each
        /// dialog of type T that comes on top to the next of the steps, as a user working it.
        /// </summary>
        static List<string> Run<T>(Action action, Action<T>[] steps, params DialogResult[] answers) where T : Form
        {
            var said = new List<string>();
            var queue = new Queue<DialogResult>(answers);
            int next = 0;
            Form top = null;
            // A WinForms timer ticks on the UI thread, and its messages are still pumped inside
            // each modal dialog's loop, so it runs while action is blocked in ShowDialog.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // The last visible modal form in OpenForms is the one on top.
                Form f = Application.OpenForms.Cast<Form>().LastOrDefault(o => o.Modal && o.Visible);
                // A form is answered once it has stayed on top for a whole tick, so a dialog uncovered
                // for a moment while its program goes on to the next one is left alone.
                bool settled = f == top;
                top = f;
                // The progress window closes by itself, and a form whose DialogResult is already
                // set is on its way out, so neither is touched.
                if (f == null || !settled || f is ProgressBarForm || f.DialogResult != DialogResult.None)
                    return;
                if (f is T && next < steps.Length)
                {
                    var step = steps[next++];
                    said.Add(f.Text);
                    // Posted rather than called, so a step that opens further dialogs runs outside
                    // this tick handler.
                    f.BeginInvoke(new Action(() => step((T)f)));
                    return;
                }
                // Message boxes are recorded by their message, not their title; the title of a
                // step's dialog is recorded above instead.
                said.Add(f is CustomMessageBox ? UI.Get<Label>(f, "messageText").Text
                    : f is ExportAndDeleteSuccessDialog ? UI.Get<TextBox>(f, "message").Text : f.Text);
                // Setting DialogResult closes the modal form; once the answers run out, every
                // further dialog is cancelled.
                f.DialogResult = queue.Count > 0 ? queue.Dequeue() : DialogResult.Cancel;
            };
            timer.Start();
            // action returns only after all the dialogs it opened are closed, and the finally
            // stops the timer even when a dialog throws.
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return said;
        }

        static List<string> Import(ImportExport panel, string zip, params DialogResult[] answers)
        {
            // The zip is dropped by calling the site's DragDrop handler directly with a FileDrop
            // object, as a real drag would deliver it.
            var drop = new DataObject(DataFormats.FileDrop, new[] { zip });
            return Run<DragDropSite>(() => UI.Click(panel, "btnImport"), new Action<DragDropSite>[] {
                d => UI.Call(d, "DragDropSite_DragDrop", d, new DragEventArgs(drop, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy)) }, answers);
        }

        static List<string> ExtendedExport(ImportExport panel, DateTime before, params DialogResult[] answers)
        {
            return Run<ExportAndDeleteDialog>(() => UI.Click(panel, "btnExtendedExport"), new Action<ExportAndDeleteDialog>[] {
                d => { UI.Get<DateTimePicker>(d, "dateBefore").Value = before; UI.Click(d, "btnExecute"); } }, answers);
        }

        [Fact]
        public void ExportThenImportRestoresTheExportedData()
        {
            Fresh();
            var panel = new ImportExport();
            using (UI.Host(panel))
            {
                // On an empty store the export stops at a single message and writes no file.
                Assert.Equal(new[] { "データがありません." }, UI.Answering(() => UI.Click(panel, "btnExport"), DialogResult.OK));

                AddData("A", new DateTime(2021, 1, 5));
                AddData("B", new DateTime(2021, 2, 5));
                // With T as Form and no steps, every dialog is only answered: OK to the question,
                // then OK to the completion message.
                var said = Run<Form>(() => UI.Click(panel, "btnExport"), new Action<Form>[0], DialogResult.OK, DialogResult.OK);
                string zip = Directory.GetFiles(Downloads, "でんとりくんエクスポート*.zip").Single();
                string name = Path.GetFileName(zip);
                Assert.Equal(new[] { "エクスポートしますか？", name + "ファイルのエクスポートが完了しました." }, said);
                using (var archive = ZipFile.OpenRead(zip))
                    Assert.Equal(new[] { "database.xml", "files/A.pdf", "files/B.pdf", "files\\" }, archive.Entries.Select(e => e.FullName).OrderBy(n => n));

                // C is added after the export, so the import must replace the store rather than
                // merge: C and C.pdf are gone afterwards.
                AddData("C", new DateTime(2021, 3, 5));
                // One OK confirms the import; the completion message that follows gets Cancel but
                // is still recorded.
                said = Import(panel, zip, DialogResult.OK);
                Assert.Equal(new[] { "インポート", name + "をインポートしてでんとりくんのデータを再設定しますか？", name + "のインポートが完了しました" }, said);
                Assert.Equal(new[] { "A", "B" }, Subjects());
                Assert.Equal(2, TradingDatabase.Items.Count);
                Assert.Equal(new[] { "A.pdf", "B.pdf" }, StoredFiles());
            }
        }

        static string OldExport(string mainLine)
        {
            // The main line's last field, 7, matches the numbers in both detail file names, and
            // the detail line's last field, 12, matches the pdf entry receipt_12.pdf.
            return Zip("old.zip", "CsvMainRead.csv", "\"" + mainLine + "\"\n",
                "csvDetail/CsvDetail7.csv", "\"receipt.pdf:-:1200:-:2021-03-01:-:請求書:-:T123:-:2021-03-04_10:20:30:-:12\"\n",
                "deleteCsvDetail/deleteCsvDetail7.csv", "\"gone.pdf:-:2021-02-01:-:見積書:-:2021-03-05_11:00:00\"\n",
                "pdf/receipt_12.pdf", "pdf");
        }

        [Fact]
        public void OlderCsvExportIsImported()
        {
            Fresh();
            AddData("A", new DateTime(2021, 1, 5));
            var panel = new ImportExport();
            using (UI.Host(panel))
            {
                // The two OKs answer the confirmation and the completion message.
                var said = Import(panel, OldExport("件名:-:売上:-:取引先:-:2021-03-04_10:20:30:-:説明:-:7"), DialogResult.OK, DialogResult.OK);
                Assert.Equal("old.zipのインポートが完了しました", said.Last());
            }
            // A, added before the import, is replaced by the single trade from the archive.
            var trade = TradingDatabase.Trades.Single();
            Assert.Equal(new[] { "件名", "取引先", "売上" }, new[] { trade.Subject, trade.Client, trade.Type });
            var items = TradingDatabase.Items.OrderBy(i => i.Deleted).ToArray();
            Assert.Equal(new object[] { "receipt_12.pdf", 1200m, false }, new object[] { items[0].FilenameStored, items[0].Amount, items[0].Deleted });
            // The line from deleteCsvDetail becomes a deleted item, keeping its filename and trade
            // date.
            Assert.Equal(new object[] { "gone.pdf", new DateTime(2021, 2, 1), true }, new object[] { items[1].Filename, items[1].TradeDate, items[1].Deleted });
            // The registered-file folder now holds only the archived pdf; A.pdf is gone.
            Assert.Equal(new[] { "receipt_12.pdf" }, StoredFiles());

            // An older export of trades without any files imports too.
            using (UI.Host(panel = new ImportExport()))
                Import(panel, Zip("trades.zip", "CsvMainRead.csv", "\"B:-:売上:-:取引先:-:2021-03-04_10:20:30:-::-:8\"\n"), DialogResult.OK, DialogResult.OK);
            Assert.Equal(new[] { "B" }, Subjects());
            // Importing trades without files still empties the registered-file folder.
            Assert.Empty(StoredFiles());
        }

        [Fact]
        public void ForeignOrDamagedZipOrBadCsvLineIsRefusedAndChangesNothing()
        {
            Fresh();
            AddData("A", new DateTime(2021, 1, 5));
            var panel = new ImportExport();
            using (UI.Host(panel))
            {
                // An archive without the expected entries is refused at once with a single
                // message.
                var said = Import(panel, Zip("other.zip", "readme.txt", "x"), DialogResult.OK);
                Assert.Equal(new[] { "インポート", "このファイルは でんとりくん のデータではありません." }, said);

                string broken = Path.Combine(Path.GetTempPath(), "broken.zip");
                File.WriteAllText(broken, "not a zip archive");
                // A file that is not a zip gives two messages: the damaged-archive warning, then
                // the same refusal.
                said = Import(panel, broken, DialogResult.OK, DialogResult.OK);
                Assert.Equal(new[] { "インポート", "アーカイブファイルは破損している可能性があります.", "このファイルは でんとりくん のデータではありません." }, said);

                // This main line lacks one field, so the import stops with a data error message.
                said = Import(panel, OldExport("件名:-:売上:-:取引先:-:2021-03-04_10:20:30:-:7"), DialogResult.OK, DialogResult.OK);
                Assert.StartsWith("データに問題があります = ", said.Last());
            }
            // None of the three refused imports changed the store or its files.
            Assert.Equal(new[] { "A" }, Subjects());
            Assert.Equal(new[] { "A.pdf" }, StoredFiles());
        }

        [Fact]
        public void TradeListKeepsItsColumnsAfterAnImport()
        {
            Fresh();
            var main = new MainPanel();
            using (UI.Host(main))
            {
                var list = UI.Get<TransactionManage>(main, "transactionManage1");
                var grid = UI.Get<DataGridView>(list, "grid");
                // An odd width is set so that a reset of the columns by the import would show in
                // the comparison.
                grid.Columns["Client"].Width = 321;
                // Each visible column is described by name, header and width, in display order.
                Func<string> columns = () => string.Join(" ", grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible)
                    .OrderBy(c => c.DisplayIndex).Select(c => c.Name + ":" + c.HeaderText + ":" + c.Width));
                string before = columns();

                var panel = new ImportExport();
                using (UI.Host(panel))
                    Import(panel, OldExport("件名:-:売上:-:取引先:-:2021-03-04_10:20:30:-:説明:-:7"), DialogResult.OK, DialogResult.OK);
                // The list refreshes only when searched; it then counts the one imported trade.
                UI.Click(list, "btnSearch");
                Assert.Equal("(1件)", UI.Get<Label>(list, "dataCount").Text);
                Assert.Equal(before, columns());

                var manage = UI.Get<TradeDataItemManage>(main, "tradeDataManager");
                // Clicking the manage column on the first row opens the item manager for the
                // imported trade.
                UI.Call(list, "dataGridView1_CellContentClick", grid, new DataGridViewCellEventArgs(grid.Columns["manage"].Index, 0));
                Assert.True(manage.Visible);
                Assert.Equal("件名", UI.Get<Label>(manage, "subject").Text);
            }
        }

        [Fact]
        public void ExtendedExportRemovesOlderDataAndItsBackupBringsItBack()
        {
            Fresh();
            AddData("old", new DateTime(2020, 5, 1));
            // One item dated before the 2021 cutoff below and one after it.
            AddData("new", new DateTime(2022, 5, 1));
            var panel = new ImportExport();
            using (UI.Host(panel))
            {
                // Nothing predates 2019: OK answers the message, and the export dialog, shown
                // again, is cancelled.
                var said = ExtendedExport(panel, new DateTime(2019, 1, 1), DialogResult.OK, DialogResult.Cancel);
                Assert.Equal(new[] { "拡張エクスポート", "2019/01/01 より前の電子取引データはありません.", "拡張エクスポート" }, said);
                Assert.False(Directory.Exists(Downloads));

                // A plain file where the Downloads folder should be makes the export fail.
                File.WriteAllText(Downloads, "");
                // The answers go to the confirmation, the error message and the dialog shown
                // again.
                said = ExtendedExport(panel, new DateTime(2021, 1, 1), DialogResult.OK, DialogResult.OK, DialogResult.Cancel);
                File.Delete(Downloads);
                Assert.StartsWith("エクスポート中にエラーが発生しました.", said[2]);
                // After the failure nothing was removed from the store or the file folder.
                Assert.Equal(2, TradingDatabase.Items.Count);
                Assert.Equal(new[] { "new.pdf", "old.pdf" }, StoredFiles());

                said = ExtendedExport(panel, new DateTime(2021, 1, 1), DialogResult.OK, DialogResult.OK);
                string export = Directory.GetFiles(Downloads, "でんとりくん拡張エクスポート*.zip").Single();
                string backup = Directory.GetFiles(Downloads, "でんとりくんバックアップ*.zip").Single();
                // One item predates 2021, and the question counts it.
                Assert.Equal("2021/01/01 より前の電子取引データ 1件をエクスポートし、\r\nでんとりくんから削除しますか？", said[1]);
                Assert.Contains(Path.GetFileName(export) + "\r\nファイルにエクスポートを完了しました。", said[2]);
                Assert.Contains(Path.GetFileName(backup), said[2]);
                Assert.Equal(new[] { "new" }, TradingDatabase.Items.Select(i => i.Filename.Replace(".pdf", "")));
                Assert.Equal(new[] { "new.pdf" }, StoredFiles());
                using (var archive = ZipFile.OpenRead(export))
                    Assert.Equal(new[] { "files/old.pdf", "partial.txt", "trades.xml" }, archive.Entries.Select(e => e.FullName).OrderBy(n => n));

                // Importing the extended export shows the dialog and one message only, and the
                // store keeps its single item.
                said = Import(panel, export, DialogResult.OK);
                Assert.Equal(2, said.Count);
                Assert.Single(TradingDatabase.Items);

                // The backup written alongside the extended export restores both items and both
                // files.
                Import(panel, backup, DialogResult.OK, DialogResult.OK);
                Assert.Equal(2, TradingDatabase.Items.Count);
                Assert.Equal(new[] { "new.pdf", "old.pdf" }, StoredFiles());
            }
        }

        [Fact]
        public void WrongLicenceCodeIsRefusedAndCancelKeepsTheMenu()
        {
            using (var form = new MainForm())
            {
                form.Show();
                var pane = UI.Get<LoginPane>(UI.Get<LoginPanel>(form, "loginPanel1"), "loginPane1");
                UI.Type(pane, "ID", "user");
                UI.Type(pane, "Password", "password");
                // A full login is needed before the main panel with its menu is shown.
                UI.Click(pane, "btnLogin");
                var main = UI.Get<MainPanel>(form, "mainPanel");
                var menu = UI.Get<MenuPane>(main, "menuPane1");
                // The first step enters a wrong code, which brings an error and then the code
                // dialog again; the second step cancels it.
                var said = Run<LicenseCode>(() => UI.Call(menu, "ButtonClicked", UI.Get<CheckBox>(menu, "gradationCheckBox3"), EventArgs.Empty),
                    new Action<LicenseCode>[] {
                        d => { UI.Type(d, "txtLicense", "1234567812345678"); UI.Click(d, "btnOK"); },
                        d => UI.Click(d, "btnCancel") }, DialogResult.OK);
                Assert.Equal(new[] { "ライセンスコード", "ライセンスコードが違います.", "ライセンスコード" }, said);
                // After the cancel, the trade list stays in view, the import panel stays hidden,
                // and the menu's first box remains checked.
                Assert.True(UI.Get<TransactionManage>(main, "transactionManage1").Visible);
                Assert.False(UI.Get<ImportExport>(main, "importExport1").Visible);
                Assert.True(UI.Get<CheckBox>(menu, "gradationCheckBox1").Checked);
                Assert.False(UI.Get<CheckBox>(menu, "gradationCheckBox3").Checked);
            }
        }
    }
}
