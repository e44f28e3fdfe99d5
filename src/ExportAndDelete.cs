/*
 * Extended export: the trade items whose trade date lies before a chosen day are the target. Inside
 * one progress window it writes into the Downloads folder a full backup (through
 * ImportExport.ExportArchive, so that importing it undoes the removal) and an export zip holding
 * the target's records, their registered files and the PartialFileIdentifier entry, with no
 * database.xml at its root. Only when both are written are the target rows and their files
 * removed from the store, on the UI thread, and the store saved.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using DentoriKun.Data;

namespace DentoriKun
{
    class ExportAndDelete
    {
        /// <summary>
        /// Entry that marks a zip as an extended export; ImportExport.WhichSystem recognises it and
        /// does not import such a zip.
        /// </summary>
        public static string PartialFileIdentifier = "partial.txt";
        /// <summary>The target's trades and items, as a dataset file inside the export zip.</summary>
        private const string RecordsFilename = "trades.xml";

        private readonly DateTime before;
        private readonly List<TradesDataSet.TradeItemRow> targets;
        private ProgressBarForm dialog;
        private ImportExport importExport;

        public string ExportFilename { get; }
        public string BackupFilename { get; }

        public ExportAndDelete(DateTime before)
        {
            this.before = before.Date;
            targets = TradingDatabase.Items.Where(r => r.TradeDate < this.before).ToList();
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Downloads");
            string stamp = DateTime.Now.ToString("yyyyMMddHHmmss");
            ExportFilename = Path.Combine(folder, "でんとりくん拡張エクスポート" + stamp + ".zip");
            BackupFilename = Path.Combine(folder, "でんとりくんバックアップ" + stamp + ".zip");
        }

        /// <summary>Number of trade items before the date.</summary>
        public int Count
        {
            get { return targets.Count; }
        }

        /// <summary>
        /// Writes both zips in a progress window, then removes the target and reports both files.
        /// On a failure the zips are deleted, the store is left as it was and false is returned.
        /// </summary>
        public bool Execute(IWin32Window owner)
        {
            TradesDataSet records = Records();
            bool ok;
            using (importExport = new ImportExport())
            {
                dialog = new ProgressBarForm(ProgressBarForm.ProgressMode.EXPORTANDDELETE, () => { ExportProc(records); });
                ok = dialog.ShowDialog(owner) == DialogResult.OK;
            }
            if (!ok)
            {
                try { File.Delete(ExportFilename); } catch { }
                try { File.Delete(BackupFilename); } catch { }
                CustomMessageBox.Show(owner, dialog.resultMessage.Length > 0 ? dialog.resultMessage : "エクスポート中にエラーが発生しました.", "エラー");
                return false;
            }
            Remove();
            new ExportAndDeleteSuccessDialog(ExportFilename, BackupFilename).ShowDialog(owner);
            return true;
        }

        /// <summary>The target items with their trades, copied into a dataset of their own.</summary>
        private TradesDataSet Records()
        {
            TradesDataSet ds = new TradesDataSet();
            foreach (TradesDataSet.TradeItemRow row in targets)
            {
                var trade = TradingDatabase.Trades.Rows.Find(row.ID);
                if (trade != null && ds.Trade.Rows.Find(row.ID) == null)
                    ds.Trade.ImportRow(trade);
                ds.TradeItem.ImportRow(row);
            }
            return ds;
        }

        private void ExportProc(TradesDataSet records)
        {
            try
            {
                dialog.SetMaximum(importExport.GetExportCount() + targets.Count);
                // The backup is made from the saved file, so the store is saved first.
                if (!TradingDatabase.Database.Save() || !importExport.ExportArchive(dialog, BackupFilename))
                {
                    dialog.SetResultCode(-1);
                    return;
                }
                using (ZipArchive archive = ZipFile.Open(ExportFilename, ZipArchiveMode.Create))
                {
                    using (StreamWriter writer = new StreamWriter(archive.CreateEntry(PartialFileIdentifier).Open()))
                    {
                        writer.Write(before.ToString("yyyy/MM/dd") + " より前の電子取引データ " + targets.Count + "件");
                    }
                    using (Stream stream = archive.CreateEntry(RecordsFilename).Open())
                    {
                        records.WriteXml(stream);
                    }
                    foreach (TradesDataSet.TradeItemRow row in targets)
                    {
                        string file = StoredFile(row);
                        if (file != null && File.Exists(file))
                        {
                            archive.CreateEntryFromFile(file, TradingDatabase.Database.RegisteredFileDirectoryNameRaw() + "/" + Path.GetFileName(file));
                        }
                        dialog.Increment();
                    }
                }
                dialog.SetResultCode(1);
            }
            catch (Exception ex)
            {
                dialog.Message("エクスポート中にエラーが発生しました.\n" + ex.Message);
                dialog.SetResultCode(-1);
            }
            finally
            {
                dialog.CloseWindow();
            }
        }

        /// <summary>The registered file of an item, or null when it has none (a deleted entry).</summary>
        private static string StoredFile(TradesDataSet.TradeItemRow row)
        {
            string stored = row["FilenameStored"] as string;
            return string.IsNullOrEmpty(stored) ? null : Path.Combine(TradingDatabase.Database.RegisteredFileDirectory(), stored);
        }

        /// <summary>
        /// Removes the target rows and their files and saves; runs on the UI thread, because the
        /// removals raise TradingDatabaseCountChanged, whose handlers touch controls.
        /// </summary>
        private void Remove()
        {
            foreach (TradesDataSet.TradeItemRow row in targets)
            {
                string file = StoredFile(row);
                if (file != null)
                {
                    try { File.Delete(file); } catch { }
                }
                TradingDatabase.Items.Rows.Remove(row);
            }
            TradingDatabase.Database.Save();
        }
    }
}
