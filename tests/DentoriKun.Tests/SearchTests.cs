/*
 * Exercises the search-and-view panel over a fixed store of four data items in two trades, one of
 * them marked deleted. Panel empties the store, adds the rows, writes each stored file into the
 * registered folder, and hosts a new panel. Search clears the fields, types the given name/value
 * pairs and searches. It checks that the count label matches the listed rows, then returns the
 * file names sorted and joined by spaces. The tests cover single and combined conditions,
 * unreadable input, the view button, and export into folders per client and subject.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DentoriKun.Data;
using Xunit;

namespace DentoriKun.Tests
{
    /// <summary>
    /// 検索・閲覧, created directly as the licence check in MainPanel stays in force. The trades and
    /// files go into the store through TradingDatabase, with each file copied into the registered
    /// folder.
    /// </summary>
    public class SearchTests
    {
        /// <summary>
        /// The stored name serves as the original name, the stored name and the file's text, so
        /// each listed Filename matches one file on disk. Every row gets DateTime.MinValue as its
        /// DeletedTime.
        /// </summary>
        static void Add(TradesDataSet.TradeRow trade, string stored, string date, decimal amount, string type, bool deleted = false)
        {
            TradingDatabase.Items.AddTradeItemRow(trade, stored, stored, "1", amount, DateTime.Parse(date), type, "T100", DateTime.Now,
                deleted, DateTime.MinValue);
            File.WriteAllText(Path.Combine(TradingDatabase.Database.RegisteredFileDirectory(), stored), stored);
        }

        /// <summary>Three data items in two trades, and one deleted item.</summary>
        static SearchTransactions Panel(out Form host)
        {
            UI.EmptyStore();
            var yamada = TradingDatabase.Trades.AddTradeRow("備品購入", "山田商店", "仕入・購入", "", DateTime.Now, DateTime.Now);
            var sato = TradingDatabase.Trades.AddTradeRow("設計業務", "佐藤's工業", "売上", "", DateTime.Now, DateTime.Now);
            Add(yamada, "a.pdf", "2024-04-10", 12000, "請求書");
            Add(yamada, "b.pdf", "2024-05-20", 3000, "領収書");
            Add(sato, "c.pdf", "2024-05-01", 250000, "請求書");
            Add(sato, "d.pdf", "2024-04-15", 500, "請求書", true);
            var panel = new SearchTransactions();
            host = UI.Host(panel);
            return panel;
        }

        /// <summary>Fills the fields named by the pairs, searches, and gives the files listed.</summary>
        static string Search(SearchTransactions panel, params string[] fields)
        {
            UI.Click(panel, "btnClear");
            // Fields come in name/value pairs, so callers always pass an even count.
            for (int i = 0; i < fields.Length; i += 2)
                UI.Type(panel, fields[i], fields[i + 1]);
            UI.Click(panel, "btnSearch");
            // Sorting by name makes the joined result independent of the grid's own order.
            var files = UI.Get<DataView>(panel, "gridView").Cast<DataRowView>().Select(r => (string)r["Filename"]).OrderBy(f => f);
            Assert.Equal("(" + files.Count() + "件)", UI.Get<Label>(panel, "dataCount").Text);
            return string.Join(" ", files);
        }

        [Fact]
        public void EachConditionNarrowsAndConditionsCombine()
        {
            Form host;
            var panel = Panel(out host);
            using (host)
            {
                // With no conditions the deleted d.pdf is still absent, so deleted items are never
                // listed.
                Assert.Equal("a.pdf b.pdf c.pdf", Search(panel));
                Assert.Equal("a.pdf b.pdf", Search(panel, "editCompany", "山田"));
                Assert.Equal("c.pdf", Search(panel, "editTradingName", "設計"));
                Assert.Equal("a.pdf c.pdf", Search(panel, "editDataType", "請求"));
                // Date bounds are inclusive. A From of 2024/05/01 keeps c.pdf, which is dated that
                // very day, and the same day as both ends keeps only c.pdf.
                Assert.Equal("b.pdf c.pdf", Search(panel, "editDateFrom", "2024/05/01"));
                Assert.Equal("a.pdf", Search(panel, "editDateTo", "2024/04/30"));
                Assert.Equal("c.pdf", Search(panel, "editDateFrom", "2024/05/01", "editDateTo", "2024/05/01"));
                Assert.Equal("a.pdf c.pdf", Search(panel, "editAmountFrom", "10000"));
                // Full-width digits are read like ASCII ones, so "１００００" keeps a.pdf (12000) and
                // c.pdf (250000), just as 10000 does.
                Assert.Equal("a.pdf c.pdf", Search(panel, "editAmountFrom", "１００００"));
                Assert.Equal("b.pdf", Search(panel, "editAmountTo", "5000"));
                Assert.Equal("a.pdf", Search(panel, "editCompany", "山田", "editDataType", "請求書"));
                // A fragment containing an apostrophe is matched as plain text against the client,
                // not treated as part of the filter syntax.
                Assert.Equal("c.pdf", Search(panel, "editCompany", "'s工"));
            }
        }

        [Fact]
        public void ReversedDatesGiveNothingAndUnreadableInputIsTold()
        {
            Form host;
            var panel = Panel(out host);
            using (host)
            {
                // A From later than To gives an empty list rather than a message.
                Assert.Equal("", Search(panel, "editDateFrom", "2024/06/01", "editDateTo", "2024/04/01"));
                foreach (var field in new[] { "editAmountFrom", "editDateTo" })
                {
                    // The value "abc" in an amount field or a date field must each produce exactly
                    // one message.
                    var said = UI.Answering(() => Search(panel, field, "abc"), DialogResult.OK);
                    Assert.Single(said);
                }
            }
        }

        [Fact]
        public void ViewButtonShowsTheFile()
        {
            Form host;
            var panel = Panel(out host);
            using (host)
            {
                // The viewer is a shared static, so it is created only when no earlier test left
                // one.
                if (ImageViewer.Viewer == null)
                    ImageViewer.Viewer = new ImageViewer();
                Search(panel, "editTradingName", "設計");
                var grid = UI.Get<DataGridView>(panel, "grid");
                // Clicks the view cell of row 0, which is c.pdf after searching for the subject
                // 設計.
                UI.Call(panel, "grid_CellContentClick", grid, new DataGridViewCellEventArgs(grid.Columns["view"].Index, 0));
                var shown = UI.Get<Microsoft.Web.WebView2.WinForms.WebView2>(ImageViewer.Viewer, "webView").Source;
                Assert.True(ImageViewer.Viewer.Visible);
                Assert.Equal(Path.Combine(TradingDatabase.Database.RegisteredFileDirectory(), "c.pdf"), shown.LocalPath);

                // Only the user's close is turned into hiding: the shown viewer lets the program exit.
                var exit = new CancelEventArgs();
                Application.Exit(exit);
                Assert.False(exit.Cancel);
                // A new viewer is set so that later tests do not get the one shown here.
                ImageViewer.Viewer = new ImageViewer();
            }
        }

        [Fact]
        public void FolderExportWritesThePeriodPerClientAndSubject()
        {
            Form host;
            var panel = Panel(out host);
            using (host)
            {
                // A unique temp folder per run keeps files from other runs out of the listing.
                var target = Path.Combine(Path.GetTempPath(), "search-export-" + Guid.NewGuid());
                Directory.CreateDirectory(target);
                UI.Get<FolderBrowserDialog>(panel, "folderBrowserDialog1").SelectedPath = target;
                UI.Type(panel, "editDateFrom", "2024/04/01");
                UI.Type(panel, "editDateTo", "2024/04/30");
                // Two OK answers are supplied, and the last text must be the completion message.
                var said = UI.Answering(() => UI.Click(panel, "btnExportFolder"), DialogResult.OK, DialogResult.OK);
                Assert.Equal("フォルダへの出力が完了しました.", said.Last());
                // Paths are made relative by cutting off the target's length plus one for the
                // separator.
                var written = Directory.GetFiles(target, "*", SearchOption.AllDirectories).Select(f => f.Substring(target.Length + 1));
                // Only a.pdf (April 10) falls in April among the non-deleted items: b.pdf and
                // c.pdf are dated May, and d.pdf is deleted. The result is one file under client
                // and subject folders.
                Assert.Equal(new[] { Path.Combine("山田商店", "備品購入", "a.pdf") }, written);

                // Items of two trades that share a SubID each go under their own trade's subject.
                TradingDatabase.Items.Single(i => i.Filename == "c.pdf").SubID = 1;
                // This fresh panel has no dates typed, and its export takes c.pdf as well as
                // a.pdf.
                var again = new SearchTransactions();
                using (UI.Host(again))
                {
                    UI.Get<FolderBrowserDialog>(again, "folderBrowserDialog1").SelectedPath = target;
                    UI.Answering(() => UI.Click(again, "btnExportFolder"), DialogResult.OK, DialogResult.OK);
                }
                written = Directory.GetFiles(target, "*", SearchOption.AllDirectories).Select(f => f.Substring(target.Length + 1));
                Assert.Contains(Path.Combine("佐藤's工業", "設計業務", "c.pdf"), written);
                Assert.Contains(Path.Combine("山田商店-A", "備品購入", "a.pdf"), written);

                UI.Type(panel, "editDateFrom", "2023/01/01");
                UI.Type(panel, "editDateTo", "2023/12/31");
                // A year with no items gives only the no-data message.
                Assert.Equal(new[] { "指定期間のデータがありません." }, UI.Answering(() => UI.Click(panel, "btnExportFolder"), DialogResult.OK));
                // The temp folder and everything exported into it are removed.
                Directory.Delete(target, true);
            }
        }
    }
}
