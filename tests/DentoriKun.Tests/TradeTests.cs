/*
 * Tests the trade list and its edit form as they sit together inside MainPanel. Main hosts a new
 * panel and fetches both child controls. Search clears the list, types a subject and a client,
 * picks a type index (-1 for none), and searches. It checks the count label, then returns the
 * listed subjects in grid order. Fill sets the edit form's fields, and ClickEdit presses the edit
 * cell of a grid row. The tests cover list order and literal matching, adding, editing, the delete
 * rules, kept column widths, and row heights in the update dialog.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DentoriKun.Tests
{
    /// <summary>
    /// 取引管理 inside the main panel, as the program joins it: the trade list, and the edit form
    /// that its buttons open.
    /// </summary>
    public class TradeTests
    {
        /// <summary>
        /// Shorthands for the two answers these tests give to dialogs.
        /// </summary>
        static readonly DialogResult OK = DialogResult.OK, Cancel = DialogResult.Cancel;

        static MainPanel Main(out Form host, out TransactionManage list, out EditTrade edit)
        {
            var main = new MainPanel();
            host = UI.Host(main);
            list = UI.Get<TransactionManage>(main, "transactionManage1");
            edit = UI.Get<EditTrade>(main, "editTrade1");
            return main;
        }

        static string Search(TransactionManage list, string subject, string client, int type)
        {
            UI.Click(list, "btnClear");
            UI.Type(list, "editTradingName", subject);
            UI.Type(list, "editCompany", client);
            // Index -1 clears the selection, so the trade type is then no condition.
            UI.Get<ComboBox>(list, "comboTradingType").SelectedIndex = type;
            UI.Click(list, "btnSearch");
            var view = UI.Get<DataView>(list, "gridView");
            Assert.Equal("(" + view.Count + "件)", UI.Get<Label>(list, "dataCount").Text);
            // Subjects keep the grid's order here, so tests can check that the newest come first.
            return string.Join(" ", view.Cast<DataRowView>().Select(r => r["Subject"]));
        }

        static void Fill(EditTrade edit, string subject, string client, int type)
        {
            UI.Type(edit, "txtTradingName", subject);
            UI.Type(edit, "editClient", client);
            UI.Get<ComboBox>(edit, "comboType").SelectedIndex = type;
        }

        static void ClickEdit(TransactionManage list, int row)
        {
            var grid = UI.Get<DataGridView>(list, "grid");
            UI.Call(list, "dataGridView1_CellContentClick", grid, new DataGridViewCellEventArgs(grid.Columns["edit"].Index, row));
        }

        [Fact]
        public void SearchListsNewestFirstNarrowsWithAndAndTakesSymbolsLiterally()
        {
            UI.EmptyStore();
            // Modified times are one day apart to fix the order, and the % and [ in the data test
            // literal matching.
            TradingDatabase.Trades.AddTradeRow("50% 値引き", "山田商店", "売上", "", DateTime.Now, DateTime.Now.AddDays(-2));
            TradingDatabase.Trades.AddTradeRow("50 値引き", "[佐藤]", "仕入・購入", "", DateTime.Now, DateTime.Now.AddDays(-1));
            TradingDatabase.Trades.AddTradeRow("設計", "山田商店", "仕入・購入", "", DateTime.Now, DateTime.Now);
            Form host; TransactionManage list; EditTrade edit;
            Main(out host, out list, out edit);
            using (host)
            {
                // The list stays empty until a search runs.
                Assert.Equal("(0件)", UI.Get<Label>(list, "dataCount").Text);
                // Newest modified first: today, yesterday, two days ago.
                Assert.Equal("設計 50 値引き 50% 値引き", Search(list, "", "", -1));
                // "50%" matches only the subject containing it and not "50 値引き", so % is no
                // wildcard.
                Assert.Equal("50% 値引き", Search(list, "50%", "", -1));
                // "[佐" matches the client text and is not read as a bracket pattern.
                Assert.Equal("50 値引き", Search(list, "", "[佐", -1));
                // Type index 1 selects 仕入・購入, which leaves the one purchase trade of that client.
                Assert.Equal("設計", Search(list, "", "山田", 1));
                // The subject box's autocomplete holds every subject in the store.
                Assert.Equal(new[] { "50 値引き", "50% 値引き", "設計" }, UI.Get<TextBox>(list, "editTradingName").AutoCompleteCustomSource.Cast<string>().OrderBy(s => s));

                UI.Click(list, "btnClear");
                Assert.Equal("", UI.Get<TextBox>(list, "editCompany").Text);
                Assert.Equal(-1, UI.Get<ComboBox>(list, "comboTradingType").SelectedIndex);
                // Enter in the subject box runs a search with the cleared conditions, which lists
                // all three trades.
                UI.Call(UI.Get<TextBox>(list, "editTradingName"), "OnKeyPress", new KeyPressEventArgs('\r'));
                Assert.Equal("(3件)", UI.Get<Label>(list, "dataCount").Text);
            }
        }

        [Fact]
        public void NewTradeAsksForMissingFieldsThenConfirmsAndIsListedAfterARestart()
        {
            UI.EmptyStore();
            Form host; TransactionManage list; EditTrade edit;
            Main(out host, out list, out edit);
            using (host)
            {
                Search(list, "", "", -1);
                UI.Click(list, "btnNewTrade");
                Assert.True(edit.Visible);
                UI.Type(edit, "editClient", "山田商店");
                // With only the client typed, one message names both missing fields, and focus
                // moves to the subject box.
                Assert.Equal(new[] { "取引件名 、売買区分 \r\nを入力してください" }, UI.Answering(() => UI.Click(edit, "btnRegist"), OK));
                Assert.True(UI.Get<TextBox>(edit, "txtTradingName").Focused);

                Fill(edit, "備品購入", "山田商店", 1);
                // Cancel at the confirmation adds no trade.
                Assert.Equal(new[] { "取引登録の確認" }, UI.Answering(() => UI.Click(edit, "btnRegist"), Cancel));
                Assert.Equal(0, TradingDatabase.Trades.Count);
                // The first OK confirms the registration and the second acknowledges completion.
                UI.Answering(() => UI.Click(edit, "btnRegist"), OK, OK);
                Assert.True(list.Visible);
                Assert.Equal("(1件)", UI.Get<Label>(list, "dataCount").Text);
            }
            // After the host is gone, Load reads the saved file, and type index 1 was stored as
            // 仕入・購入.
            TradingDatabase.Database.Load();
            Assert.Equal("仕入・購入", TradingDatabase.Trades.Single().Type);
            var next = TradingDatabase.Trades.AddTradeRow("次", "c", "売上", "", DateTime.Now, DateTime.Now);
            // A trade added after a load still gets an ID distinct from the loaded one.
            Assert.Equal(2, TradingDatabase.Trades.Select(t => t.ID).Distinct().Count());
        }

        [Fact]
        public void EditIsConfirmedStoredWithANewTimeAndUnsavedEditsAreAskedAbout()
        {
            UI.EmptyStore();
            var row = TradingDatabase.Trades.AddTradeRow("設計", "山田商店", "売上", "旧", DateTime.Now, DateTime.Now.AddDays(-1));
            var before = row.ModifiedTime;
            Form host; TransactionManage list; EditTrade edit;
            Main(out host, out list, out edit);
            using (host)
            {
                Search(list, "", "", -1);
                ClickEdit(list, 0);
                Assert.Equal("山田商店", UI.Get<TextBox>(edit, "editClient").Text);
                UI.Type(edit, "editClient", "佐藤工業");
                // Cancel on the discard question keeps the edit form open with the change.
                Assert.Equal(new[] { "編集が取り消されますが、よろしいですか？" }, UI.Answering(() => UI.Click(edit, "btnCancel"), Cancel));
                Assert.True(edit.Visible);

                // The update is confirmed and acknowledged. The row then holds the new client and
                // a newer time, and the saved file contains the new client.
                Assert.Equal("取引更新の確認", UI.Answering(() => UI.Click(edit, "btnRegist"), OK, OK)[0]);
                Assert.Equal("佐藤工業", row.Client);
                Assert.True(row.ModifiedTime > before);
                Assert.True(list.Visible);
                Assert.Contains("佐藤工業", File.ReadAllText(TradingDatabase.Database.DatasetFilename()));
            }
        }

        [Fact]
        public void DeleteIsOfferedOnlyWithoutDataAndRefusedWhenDataAppeared()
        {
            UI.EmptyStore();
            var used = TradingDatabase.Trades.AddTradeRow("使用中", "a", "売上", "", DateTime.Now, DateTime.Now);
            TradingDatabase.Items.AddTradeItemRow(used, "a.pdf", "a.pdf", "1", 1, DateTime.Now, "請求書", "", DateTime.Now, false, DateTime.Now);
            // Sorted newest first, the rows are the empty trade (tomorrow), the trade with data
            // (today), and the later-emptied one (yesterday).
            var free = TradingDatabase.Trades.AddTradeRow("空", "b", "売上", "", DateTime.Now, DateTime.Now.AddDays(1));
            var late = TradingDatabase.Trades.AddTradeRow("後から", "c", "売上", "", DateTime.Now, DateTime.Now.AddDays(-1));
            Form host; TransactionManage list; EditTrade edit;
            Main(out host, out list, out edit);
            using (host)
            {
                Search(list, "", "", -1);
                // Row 1 is the trade that has data, so no delete is offered.
                ClickEdit(list, 1);
                Assert.False(UI.Get<Button>(edit, "btnDelete").Visible);

                UI.Click(edit, "btnCancel");
                ClickEdit(list, 0);
                // Row 0 is the empty trade. Deleting it detaches the row, leaves two listed, and
                // removes it from the saved file.
                Assert.Equal(new[] { "この取引を削除しますか？", "削除が完了しました " }, UI.Answering(() => UI.Click(edit, "btnDelete"), OK, OK));
                Assert.Equal(DataRowState.Detached, free.RowState);
                Assert.Equal("(2件)", UI.Get<Label>(list, "dataCount").Text);
                Assert.DoesNotContain("<Subject>空</Subject>", File.ReadAllText(TradingDatabase.Database.DatasetFilename()));

                // After the deletion, row 1 is the oldest trade. Its data appears only after the
                // form opened, and the delete press must then be refused and the button hidden.
                ClickEdit(list, 1);
                TradingDatabase.Items.AddTradeItemRow(late, "c.pdf", "c.pdf", "1", 1, DateTime.Now, "請求書", "", DateTime.Now, false, DateTime.Now);
                Assert.Equal(new[] { "取引データが存在します。\r\nこの取引を削除することはできません。" }, UI.Answering(() => UI.Click(edit, "btnDelete"), OK));
                Assert.False(UI.Get<Button>(edit, "btnDelete").Visible);
                Assert.NotEqual(DataRowState.Detached, late.RowState);
            }
        }

        [Fact]
        public void ColumnWidthsAreKeptForTheNextStart()
        {
            var list = new TransactionManage();
            using (UI.Host(list))
            {
                UI.Get<DataGridView>(list, "grid").Columns["Client"].Width = 321;
                // Closing stores the column widths, and a new list instance applies them.
                list.Closing();
            }
            list = new TransactionManage();
            using (UI.Host(list))
            {
                Assert.Equal(321, UI.Get<DataGridView>(list, "grid").Columns["Client"].Width);
            }
        }

        [Fact]
        public void UpdateDialogGivesBothSidesOfARowTheTallerHeight()
        {
            // Both dialogs hold the same values, except that the second has a three-line new
            // description; its old description must take the same taller height.
            using (var plain = new ConfirmTradeUpdate("s", "c", "売上", "d", "s", "c", "売上", "d"))
            using (var tall = new ConfirmTradeUpdate("s", "c", "売上", "d", "s", "c", "売上", "1\r\n2\r\n3"))
            {
                var oldBox = UI.Get<TextBox>(tall, "oldDescription");
                Assert.Equal(oldBox.Height, UI.Get<TextBox>(tall, "newDescription").Height);
                Assert.True(oldBox.Height > UI.Get<TextBox>(plain, "oldDescription").Height);
                Assert.True(tall.Height > plain.Height);
            }
        }
    }
}
