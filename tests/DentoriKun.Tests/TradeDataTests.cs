/*
 * Tests registering, listing, viewing and deleting the data files of a single trade. Trade empties
 * the store and saves one trade. Sample writes a blank 40×30 PNG to the temp folder. Opened hosts
 * a MainPanel and raises its menu selection with the trade, which shows that trade's data list.
 * Register drops a file on the add form, types an amount, presses register, and returns the texts
 * produced with the given answers. The last test measures how the confirmation dialog's layout
 * changes for invoices of different lengths.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DentoriKun.Data;
using Xunit;

namespace DentoriKun.Tests
{
    public class TradeDataTests
    {
        static TradesDataSet.TradeRow Trade()
        {
            UI.EmptyStore();
            var trade = TradingDatabase.Trades.AddTradeRow("事務用品", "山田商店", "仕入・購入", "", DateTime.Now, DateTime.Now);
            // The trade is saved so that a later Database.Load in a test still finds it.
            TradingDatabase.Database.Save();
            return trade;
        }

        static string Sample(string name)
        {
            string path = Path.Combine(Path.GetTempPath(), name);
            using (var bitmap = new Bitmap(40, 30))
                bitmap.Save(path, ImageFormat.Png);
            return path;
        }

        /// <summary>The trade's data list, opened as its row's 取引データ管理 button opens it.</summary>
        static MainPanel Opened(TradesDataSet.TradeRow trade, out Form host, out TradeDataItemManage manage)
        {
            // The shared viewer is created only when no earlier test set one.
            ImageViewer.Viewer = ImageViewer.Viewer ?? new ImageViewer();
            var main = new MainPanel();
            host = UI.Host(main);
            UI.Call(main, "menuPane1_SelectionChanged", main, new MenuSelectionArgs(SelectedMenuItem.TRADEMANAGE, trade));
            manage = UI.Get<TradeDataItemManage>(main, "tradeDataManager");
            return main;
        }

        static List<string> Register(AddNewTradingData add, string file, string amount, params DialogResult[] answers)
        {
            // A null file skips the drop, leaving whatever file the form already holds.
            if (file != null)
                UI.Call(add, "AddNewTradingData_DragDrop", add, new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { file }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
            UI.Type(add, "editAmount", amount);
            return UI.Answering(() => UI.Click(add, "btnRegist"), answers);
        }

        [Fact]
        public void RegisteredFilesAreListedStoredAndKept()
        {
            Form host;
            TradeDataItemManage manage;
            var main = Opened(Trade(), out host, out manage);
            using (host)
            {
                Assert.True(manage.Visible);
                Assert.Equal("山田商店", UI.Get<Label>(manage, "client").Text);
                Assert.Equal("(0件)", UI.Get<Label>(manage, "dataCount").Text);

                var add = UI.Get<AddNewTradingData>(main, "addNewTradingData1");
                string png = Sample("見本.png");
                // The full-width "１２３４５" and the comma-grouped "1,000" are both accepted and
                // stored as 12345 and 1000.
                foreach (var amount in new[] { "１２３４５", "1,000" })
                {
                    UI.Click(manage, "btnNewData");
                    Assert.True(add.Visible);
                    UI.Get<ComboBox>(add, "comboDataType").SelectedItem = "請求書";
                    UI.Type(add, "editInvoice", "T123");
                    // Each registration shows a check dialog and then a completion message, both
                    // answered OK, and afterwards the data list is shown again.
                    Assert.Equal(new[] { "電子取引データの確認", "登録が完了しました " }, Register(add, png, amount, DialogResult.OK, DialogResult.OK));
                    Assert.True(manage.Visible);
                }
                Assert.Equal("(2件)", UI.Get<Label>(manage, "dataCount").Text);

                // Reloading from disk shows that the rows and their fields were saved, not only
                // held in memory.
                TradingDatabase.Database.Load();
                var items = TradingDatabase.Items.ToList();
                Assert.Equal(new[] { 1000m, 12345m }, items.Select(i => i.Amount).OrderBy(a => a));
                Assert.All(items, i => Assert.Equal(new object[] { "見本.png", "請求書", "T123", false }, new object[] { i.Filename, i.Type, i.Invoice, i.Deleted }));
                // The same file registered twice in the same second is stored under two names.
                Assert.NotEqual(items[0].FilenameStored, items[1].FilenameStored);
                // Each stored copy exists in the registered folder under its stored name.
                Assert.All(items, i => Assert.True(File.Exists(Path.Combine(TradingDatabase.Database.RegisteredFileDirectoryName, i.FilenameStored))));

                // Once the trade has data, its edit form hides the delete button.
                UI.Call(main, "menuPane1_SelectionChanged", main, new MenuSelectionArgs(SelectedMenuItem.EDITTRADE, new DataView(TradingDatabase.Trades)[0]));
                Assert.False(UI.Get<Control>(UI.Get<EditTrade>(main, "editTrade1"), "btnDelete").Visible);
            }
        }

        [Fact]
        public void RegistrationNeedsATradeAFileAndAnAmount()
        {
            Form host;
            TradeDataItemManage manage;
            var main = Opened(Trade(), out host, out manage);
            using (host)
            {
                // A NEWDATA selection whose argument is a string and not a trade row leaves the
                // data list showing.
                UI.Call(main, "menuPane1_SelectionChanged", main, new MenuSelectionArgs(SelectedMenuItem.NEWDATA, "not a trade"));
                Assert.True(manage.Visible);

                UI.Click(manage, "btnNewData");
                var add = UI.Get<AddNewTradingData>(main, "addNewTradingData1");
                string text = Path.Combine(Path.GetTempPath(), "memo.txt");
                File.WriteAllText(text, "memo");
                // A .txt file with an empty amount gives a single message that names both
                // problems.
                var said = Register(add, text, "", DialogResult.OK);
                Assert.Contains("ファイルを選択してください", said.Single());
                Assert.Contains("金額を入力してください", said.Single());
                // A blank-space amount counts as empty even when the file is valid.
                Assert.Equal(new[] { "金額を入力してください" }, Register(add, Sample("見本.png"), " ", DialogResult.OK));
                Assert.True(add.Visible);
                Assert.Equal(0, TradingDatabase.Items.Count);
                // Either the folder was never made or it holds no files, so refused registrations
                // copy nothing.
                Assert.False(Directory.Exists(TradingDatabase.Database.RegisteredFileDirectoryName)
                    && Directory.GetFiles(TradingDatabase.Database.RegisteredFileDirectoryName).Any());
            }
        }

        [Fact]
        public void RowsAreViewedAndOnlyAYesDeletes()
        {
            var trade = Trade();
            // Overwrite is allowed so that the test can run again over a file left by an earlier
            // run.
            File.Copy(Sample("見本.png"), Path.Combine(TradingDatabase.Database.RegisteredFileDirectory(), "stored.png"), true);
            // The row's stored name matches the copied file, so the view button finds it.
            var row = TradingDatabase.Items.AddTradeItemRow(trade, "見本.png", "stored.png", "V2.0.1", 100, DateTime.Today, "請求書", "T1", DateTime.Now, false, DateTime.MinValue);
            TradingDatabase.Database.Save();
            Form host;
            TradeDataItemManage manage;
            Opened(trade, out host, out manage);
            using (host)
            {
                var grid = UI.Get<DataGridView>(manage, "grid");
                // Clicks the named column in row 0, the trade's only item.
                Action<string> click = column => UI.Call(manage, "grid_CellContentClick", grid, new DataGridViewCellEventArgs(grid.Columns[column].Index, 0));

                click("view");
                Assert.True(ImageViewer.Viewer.Visible);
                Assert.Equal("見本.png", ImageViewer.Viewer.Title);
                // Close only hides the viewer, so a second view click can show it again.
                ImageViewer.Viewer.Close();
                Assert.False(ImageViewer.Viewer.Visible);
                click("view");
                Assert.True(ImageViewer.Viewer.Visible);
                ImageViewer.Viewer.URL = null;

                Assert.Equal("", grid.Rows[0].Cells["DeletedTime"].FormattedValue);
                // Neither Cancel nor OK deletes; only the Yes given afterwards does.
                foreach (var answer in new[] { DialogResult.Cancel, DialogResult.OK })
                {
                    UI.Answering(() => click("delete"), answer);
                    Assert.False(row.Deleted);
                }
                DateTime before = DateTime.Now;
                // Yes answers the delete question and OK answers the completion message, after
                // which the row's deleted time is shown.
                Assert.Equal(new[] { "電子取引データの削除", "削除が完了しました " }, UI.Answering(() => click("delete"), DialogResult.Yes, DialogResult.OK));
                Assert.NotEqual("", grid.Rows[0].Cells["DeletedTime"].FormattedValue);

                TradingDatabase.Database.Load();
                var stored = TradingDatabase.Items.Single();
                Assert.True(stored.Deleted);
                // The time must survive a reload and be no earlier than one second before the
                // delete began.
                Assert.True(stored.DeletedTime >= before.AddSeconds(-1));
            }
        }

        [Fact]
        public void ConfirmationGrowsOnlyTheBoxesThatWrap()
        {
            // invoice height, filename top, dialog height: for an empty invoice, a short one and one that wraps
            var sizes = new List<int[]>();
            // The three invoices are empty, short, and 120 characters long so that the last one
            // wraps.
            foreach (var invoice in new[] { "", "T1", new string('8', 120) })
            {
                using (var form = new ConfirmNewData(1, DateTime.Today, "請求書", invoice, "見本.png"))
                    sizes.Add(new[] { UI.Get<TextBox>(form, "invoice").Height, UI.Get<TextBox>(form, "filename").Top, form.Height });
            }
            // An empty invoice and a short one leave all three sizes unchanged.
            Assert.Equal(sizes[0], sizes[1]);
            int grown = sizes[2][0] - sizes[0][0];
            Assert.True(grown > 0);
            // Whatever height the invoice box gains moves the filename box down and grows the
            // dialog by the same amount; a gain of 26 pixels, for example, adds 26 to both.
            Assert.Equal(new[] { sizes[0][1] + grown, sizes[0][2] + grown }, sizes[2].Skip(1));
        }
    }
}
