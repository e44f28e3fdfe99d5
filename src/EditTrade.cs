/*
 * Edits one trade record in a panel that works in two modes chosen by SetData: an empty form for a
 * new trade, or a form filled from an existing TradeRow held in editingRow. The register button
 * checks the three required fields, shows a confirmation dialog, writes into
 * TradingDatabase.Trades, saves the database and then returns to the trade selection menu.
 * AskLeave compares the form with editingRow, or with an empty form, to decide whether to warn
 * about losing edits. Delete is offered only while no rows in TradingDatabase.Items match the
 * trade's ID, and that count is read again at each step of deletion.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DentoriKun
{
    public partial class EditTrade : SubPanel
    {
        public EditTrade()
        {
            InitializeComponent();
            PrepareAutoComplete();
        }

        private void PrepareAutoComplete()
        {
            AutoCompleteTextBox.AutoCompleteSetter(txtTradingName, AutoCompleteTextBox.BehaviorType.Subject);
            AutoCompleteTextBox.AutoCompleteSetter(editClient, AutoCompleteTextBox.BehaviorType.Client);
        }

        /// <summary>
        /// Returns true when the argument is understood: null switches to new-entry mode, and a
        /// DataRowView whose Row is a TradeRow switches to edit mode. Any other object returns
        /// false and leaves the form as it was.
        /// </summary>
        public bool SetData(object data)
        {
            if (data == null)
            {
                // A null editingRow is how AskLeave and btnRegist_Click tell new-entry mode from
                // edit mode.
                editingRow = null;
                txtTradingName.Text = "";
                editClient.Text = "";
                comboType.SelectedIndex = -1;
                editDescripton.Text = "";
                labelTitle.Text = "取引新規登録";
                btnRegist.Text = "登録";
                btnDelete.Visible = false;
                return true;
            }
            else if (data is DataRowView)
            {
                if ((data as DataRowView).Row is Data.TradesDataSet.TradeRow)
                {
                    Data.TradesDataSet.TradeRow row = (data as DataRowView).Row as Data.TradesDataSet.TradeRow;
                    editingRow = row;
                    txtTradingName.Text = row.Subject;
                    editClient.Text = row.Client;
                    // FindString gives the first list item that begins with the stored type, or
                    // -1, in which case the stored text is assigned directly instead.
                    comboType.SelectedIndex = comboType.FindString(row.Type);
                    if (comboType.SelectedIndex == -1)
                    {
                        comboType.Text = row.Type;
                    }
                    editDescripton.Text = row.Description;
                    labelTitle.Text = "取引編集";
                    btnRegist.Text = "更新";
                    // Counts current rows in TradingDatabase.Items whose ID equals this trade's
                    // ID, and shows the delete button only when that count is zero; a trade with
                    // two matching items gets no delete button.
                    DataView view = new DataView(TradingDatabase.Items, "ID=" + editingRow.ID, "", DataViewRowState.CurrentRows);
                    btnDelete.Visible = view.Count == 0;
                    return true;
                }
            }
            return false;
        }

        public override bool AskLeave()
        {
            // Each field is compared with its baseline: empty text and no selection for a new
            // trade, or the row's stored values when editing. Text is compared untrimmed, so an
            // added trailing space alone counts as an edit.
            if ((editingRow == null ? txtTradingName.Text.Length != 0 : txtTradingName.Text != editingRow.Subject) ||
                (editingRow == null ? editClient.Text.Length != 0 : editClient.Text != editingRow.Client) ||
                (editingRow == null ? comboType.SelectedIndex != -1 : comboType.Text != editingRow.Type) ||
                (editingRow == null ? editDescripton.Text.Length != 0 : editDescripton.Text != editingRow.Description))
            {
                if (CustomMessageBox.Show(this, "編集が取り消されますが、よろしいですか？", "確認", CustomMBButtons.ExecuteCancel) != DialogResult.OK)
                {
                    // Returning false keeps the panel open after the user cancels.
                    return false;
                }
            }
            return base.AskLeave();
        }

        private void btnRegist_Click(object sender, EventArgs e)
        {
            // Subject and client are trimmed at both ends but the description only at the end, so
            // leading indentation in the notes is kept.
            string sbj = txtTradingName.Text.Trim();
            string cl = editClient.Text.Trim();
            // The type is read from SelectedItem rather than Text, so anything but a list item
            // counts as missing.
            string tp = (comboType.SelectedItem == null ? "" : comboType.SelectedItem.ToString());
            string desc = editDescripton.Text.TrimEnd();

            string errMsg = "";
            Control ctrlFocus = null;
            // Missing fields are gathered into one message, and focus goes to the first missing
            // one in form order; an empty subject and type give "取引件名 、売買区分 " with focus on the
            // subject box.
            if (sbj.Length == 0)
            {
                errMsg += "取引件名 ";
                ctrlFocus = txtTradingName;
            }
            if (cl.Length == 0)
            {
                errMsg += (errMsg.Length > 0 ? "、" : "") + "取引先 ";
                if (ctrlFocus == null)
                {
                    ctrlFocus = editClient;
                }
            }
            if (tp.Length == 0)
            {
                errMsg += (errMsg.Length > 0 ? "、" : "") + "売買区分 ";
                if (ctrlFocus == null)
                {
                    ctrlFocus = comboType;
                }
            }
            if (errMsg.Length > 0)
            {
                CustomMessageBox.Show(this, errMsg + "\r\nを入力してください");
                ctrlFocus.Focus();
                return;
            }

            if (editingRow == null)
            {
                ConfirmTradeRegister form = new ConfirmTradeRegister(sbj, cl, tp, desc);
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    DateTime dt = DateTime.Now;
                    // Both time arguments receive the same DateTime value.
                    TradingDatabase.Trades.AddTradeRow(sbj, cl, tp, desc, dt, dt);
                    if (TradingDatabase.Database.Save())
                    {
                        CustomMessageBox.Show(this, "登録が完了しました ", "でんとりくん");
                        // After a successful save the form goes back to new-entry mode, so
                        // AskLeave finds nothing unsaved to warn about.
                        SetData(null);
                    }
                    (Parent as MainPanel).SelectPanel(this, new MenuSelectionArgs(SelectedMenuItem.TRADESELECT));
                }
            }
            else
            {
                // The dialog receives the stored values first, followed by the entered ones.
                ConfirmTradeUpdate form = new ConfirmTradeUpdate(editingRow.Subject, editingRow.Client, editingRow.Type, editingRow.Description,
                    sbj, cl, tp, desc);
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    // The row is changed in place in TradingDatabase.Trades, and AcceptChanges
                    // then marks it unchanged before the database is saved.
                    editingRow.Subject = sbj;
                    editingRow.Client = cl;
                    editingRow.Type = tp;
                    editingRow.Description = desc;
                    editingRow.ModifiedTime = DateTime.Now;
                    editingRow.AcceptChanges();
                    if (TradingDatabase.Database.Save())
                    {
                        CustomMessageBox.Show(this, "編集が完了しました ", "でんとりくん");
                        SetData(null);
                    }
                    (Parent as MainPanel).SelectPanel(this, new MenuSelectionArgs(SelectedMenuItem.TRADESELECT));
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // SelectPanel does not ask the panel that sends the request, so the button asks here.
            if (AskLeave())
            {
                (Parent as MainPanel).SelectPanel(this, new MenuSelectionArgs(SelectedMenuItem.TRADESELECT));
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // The item count is read here instead of relying on the button's visibility, and it is
            // read again after confirmation, so the decision follows the items present at that
            // moment.
            DataView view = new DataView(TradingDatabase.Items, "ID=" + editingRow.ID, "", DataViewRowState.CurrentRows);
            if (view.Count > 0)
            {
                CustomMessageBox.Show(this, "取引データが存在します。\nこの取引を削除することはできません。", "でんとりくん", CustomMBButtons.OK, MessageBoxIcon.Warning);
                // Items exist at this point, so this hides the button.
                btnDelete.Visible = view.Count == 0;
                return;
            }
            if (CustomMessageBox.Show(this, "この取引を削除しますか？", "削除の確認", CustomMBButtons.ExecuteCancel, MessageBoxIcon.None, MessageBoxDefaultButton.Button2) == DialogResult.OK)
            {
                // 再チェック
                view = new DataView(TradingDatabase.Items, "ID=" + editingRow.ID, "", DataViewRowState.CurrentRows);
                if (view.Count > 0)
                {
                    CustomMessageBox.Show(this, "取引データが存在します。\nこの取引を削除することはできません。", "でんとりくん", CustomMBButtons.OK, MessageBoxIcon.Warning);
                    btnDelete.Visible = view.Count == 0;
                    return;
                }
                // result stays false if Remove or Save throws, so any exception leads to the
                // failure message; a removed row that was not saved goes back into the table.
                bool result = false;
                try
                {
                    TradingDatabase.Trades.Rows.Remove(editingRow);
                    result = TradingDatabase.Database.Save();
                }
                catch { }
                if (!result && editingRow.RowState == DataRowState.Detached)
                    TradingDatabase.Trades.Rows.Add(editingRow);
                if (result)
                {
                    CustomMessageBox.Show(this, "削除が完了しました ", "でんとりくん");
                    (Parent as MainPanel).SelectPanel(this, new MenuSelectionArgs(SelectedMenuItem.TRADESELECT));
                }
                else
                {
                    CustomMessageBox.Show(this, "保存に失敗しました。\r\n削除できませんでした ", "でんとりくん", CustomMBButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

    }
}
