/*
 * Exports the stored files of non-deleted items whose trade date falls in a range into a folder
 * tree under a chosen directory, with one folder per client and one per subject inside it.
 * ExportFilesToDirectory stores the range and target in fields, then shows a ProgressBarForm that
 * runs ExportFilesProc. That method gets items from ExtractData, rewrites invalid name characters,
 * groups items by ID and SubID, and copies each file while moving the process-wide current
 * directory between folders. Files whose paths are too long are skipped and listed in a text file
 * in the target folder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using Microsoft.VisualBasic;

using DentoriKun.Data;

namespace DentoriKun
{
    /// <summary>
    /// フォルダにファイルを出力する
    /// </summary>
    class ImportExport_DirectoryExport
    {
        /// <summary>
        /// Limit compared against each subject's longest target path; above it the subject folder
        /// name is shortened.
        /// </summary>
        private const int MAX_PATH = 260;

        /// <summary>プログレスバー用ダイアログ</summary>
        private ProgressBarForm dialog;

        /// <summary>
        /// Set by ExportFilesToDirectory and read by ExportFilesProc, which the progress dialog
        /// calls with no arguments, so they must be assigned before the dialog is shown.
        /// </summary>
        private DateTime startDate;
        private DateTime endDate;
        private string directory;

        public ImportExport_DirectoryExport()
        {
        }

        /// <summary>
        /// 指定期間のファイルがあるかどうか
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        public bool HaveDataCount(DateTime start, DateTime end)
        {
            // True only when at least one item in the range has a matching trade row.
            List<Items_with_subject> list = ExtractData(start, end);
            return (list != null) && list.Count > 0;
        }

        /// <summary>
        /// 共有フォルダにファイルを出力
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        public bool ExportFilesToDirectory(Control parent, DateTime start, DateTime end, string dir)
        {
            startDate = start;
            endDate = end;
            directory = dir;

            // ExportFilesProc reports through Message, SetResultCode and CloseWindow on this same
            // dialog, so the field must hold it before ShowDialog starts.
            dialog = new ProgressBarForm(ProgressBarForm.ProgressMode.DLTOFOLDER, 
                () => ExportFilesProc()
            );

            bool ret = (dialog.ShowDialog(parent) == DialogResult.OK);

            if (dialog.resultMessage.Length > 0)
            {
                // プログレスバー用ダイアログがモーダルで終って、親ダイアログが生きているうちに
                // メッセージを表示する。メッセージを表示してからダイアログを閉じると親ダイアログの
                // プログレスバーが消えるが見栄え的に微妙

                CustomMessageBox.Show(dialog.resultMessage, "でんとりくん", CustomMBButtons.OK, MessageBoxIcon.Asterisk);
            }

            return ret;
        }

        private void ExportFilesProc()
        {
            // Saved so the finally block can restore the process-wide current directory, which the
            // export changes to walk the folders.
            var dir = Environment.CurrentDirectory;

            try
            {
                // DBからデータ抽出
                List<Items_with_subject> items = ExtractData(startDate, endDate);
                // With no items the method stops with result code 0; the finally block still
                // closes the dialog.
                if (items.Count <= 0)
                {
                    dialog.Message("データがありません。");
                    dialog.SetResultCode(0);
                    return;
                }

                // フォルダ名・ファイル名として適切ではない文字を変換
                CorrectPathname(items);

                // 取引先 × 科目で辞書化
                Dictionary<int, Dictionary<int, List<Items_with_subject>>> dict 
                    = new Dictionary<int, Dictionary<int, List<Items_with_subject>>>();

                // Keep the first corrected client name seen for each ID, and subject name for each
                // ID and SubID pair; later items with the same key do not change them.
                Dictionary<int, string> clientDictionary = new Dictionary<int, string>();
                Dictionary<(int, int), string> subjectDictionary = new Dictionary<(int, int), string>();

                /*----------------------------------------------------------------------*/
                //  以下、リストの取引先 × 科目 から データ出力
                /*----------------------------------------------------------------------*/

                dialog.SetMaximum(items.Count);

                // 進捗表示
                int processCount = 0;

                // Items arrive sorted by client, subject and file name, so each inner list keeps
                // file-name order. Example: items (ID 1, SubID 2), (1, 2), (1, 3) give dict[1]
                // with key 2 holding two items and key 3 holding one.
                foreach (Items_with_subject item in items)
                {
                    int id = item.ID;
                    int subid = item.SubID;

                    if (clientDictionary.ContainsKey(id) == false)
                    {
                        clientDictionary.Add(id, item.client);
                    }
                    if (subjectDictionary.ContainsKey((id, subid)) == false)
                    {
                        subjectDictionary.Add((id, subid), item.subject);
                    }

                    if (dict.ContainsKey(id) == false)
                    {
                        dict.Add(id, new Dictionary<int, List<Items_with_subject>>() { { subid, new List<Items_with_subject>() { item } } });
                    }
                    // 取引先に科目が無い
                    else if (dict[id].ContainsKey(subid) == false)
                    {
                        dict[id].Add(subid, new List<Items_with_subject>() { item });
                    }
                    // 以下は取引先に科目がある場合
                    else
                    {
                        dict[id][subid].Add(item);
                    }
                }

                // フォルダに出力できなかったファイルがあった場合
                bool outFileRecorded = false;

                // Creates the target folder and any missing parents; an existing folder is left as
                // it is.
                Directory.CreateDirectory(directory);

                foreach (int id in dict.Keys)
                {
                    // 作業ディレクトリをカレントに戻す
                    Environment.CurrentDirectory = directory;

                    // 取引先のディレクトリ名
                    string clientName = ShorterDirectoryName(directory, clientDictionary[id], 80);
                    // The name is cut to 80 characters and gets a suffix such as -A when a folder
                    // of that name already exists in the target, so two clients with the same
                    // name, or a folder from an earlier export, lead to a new folder. The relative
                    // path resolves against the target folder set just above.
                    Directory.CreateDirectory("." + @"\" + clientName);

                    // 取引先ディレクトリに作業ディレクトリを変更
                    Environment.CurrentDirectory = Path.Combine(".", clientName);

                    // The current directory is the client folder for every subject of this client.
                    foreach (int subid in dict[id].Keys)
                    {
                        // 科目名
                        string subjectName = subjectDictionary[(id, subid)];

                        //---------------------------------------------

                        // ファイルの最長パス長(ディレクトリ名\ファイル名)
                        int maxPath = 0;

                        // Uses the corrected subject name before any shortening to find the
                        // longest full target path among this subject's files.
                        foreach (Items_with_subject item in dict[id][subid])
                        {
                            // 最長パスを保存する変数を更新
                            string abspath = Path.Combine(directory, clientName, subjectName, item.filename);
                            if (maxPath < abspath.Length)
                            {
                                maxPath = abspath.Length;
                            }
                        }

                        // Example: a 100-character subject name and a longest path of 300 give 100
                        // - (300 - 260 + 3) = 57 characters; results below 50 are raised to 50, so
                        // long file names can still exceed the limit and end up in the warning
                        // file.
                        if (maxPath > MAX_PATH)
                        {
                            // 最長パスが制限を超える場合
                            int maxDirLength = subjectDictionary[(id, subid)].Length - (maxPath - MAX_PATH + 3);
                            if (maxDirLength < 50)
                            {
                                maxDirLength = 50;
                            }

                            // A shortened name also gets a -A, -B suffix when it exists under the
                            // client folder; when the path fits, the name is used unchanged and an
                            // existing folder of that name is reused.
                            subjectName = ShorterDirectoryName(Path.Combine(directory, clientName), subjectName, maxDirLength);
                        }

                        Directory.CreateDirectory("." + @"\" + subjectName);
                        //---------------------------------------------

                        // 科目ディレクトリに作業ディレクトリを変更
                        Environment.CurrentDirectory = Path.Combine(".", subjectName);

                        // Each copy reads from the registered file directory and writes into the
                        // subject folder, which is the current directory here.
                        foreach (var item in dict[id][subid])
                        {
                            try
                            {
                                File.Copy(Path.Combine(TradingDatabase.Database.RegisteredFileDirectory(), item.filename),
                                    Path.Combine(".", item.filename));
                            }
                            catch (PathTooLongException)
                            {
                                // The list file sits in the target folder and is opened for
                                // appending, so entries from earlier exports remain in it.
                                string warningFilename = Path.Combine(directory, @"フォルダに出力できなかったファイル.txt");

                                // The dialog message is added only for the first failing file of
                                // this run.
                                if (outFileRecorded == false)
                                {
                                    dialog.Message("出力できなかったファイルがあります。\n" + warningFilename + " をご覧ください。");
                                }

                                // ファイル名を含めたパス名(パス長)が長すぎてファイル出力できなかった場合、出力できなかったファイル名をファイルに記録
                                using (StreamWriter outfile = new StreamWriter(warningFilename, true))
                                {
                                    // The target folder line heads the entries once per run; each
                                    // entry then gives the client, the subject indented by four
                                    // spaces and the file name indented by eight.
                                    if (outFileRecorded == false)
                                    {
                                        outfile.WriteLine(directory + @"\");
                                    }
                                    outfile.WriteLine();
                                    outfile.WriteLine(clientName + @"\");
                                    outfile.WriteLine(new string(' ', 4) + subjectName + @"\");
                                    outfile.WriteLine(new string(' ', 8) + item.filename);

                                    outFileRecorded = true;
                                }
                            }
                            catch
                            {
                                // Any other exception leaves the loops and reaches the outer
                                // catch, which stops the whole export with result code -1.
                                throw;      // 呼出し元に例外を投げる
                            }

                            // Advances once per item whether it was copied or logged, so the bar
                            // reaches the maximum set from items.Count.
                            dialog.Increment();
                        }

                        // 作業ディレクトリをカレントに戻す
                        Environment.CurrentDirectory = @"..";
                    }
                }

                // Result code 1 is set only after every client and subject has been processed.
                dialog.SetResultCode(1);
            }
            catch (Exception ex)
            {
                dialog.Message("出力を中断しました。");
                dialog.Message("Error : " + ex.Message);
                dialog.SetResultCode(-1);
            }
            finally
            {
                // 作業ディレクトリをカレントに戻す
                if (dir != null)
                {
                    // Runs on every path, including the no-data return and errors.
                    Environment.CurrentDirectory = dir;
                }

                // 表示遅延
                System.Threading.Thread.Sleep(500);

                // ダイアログを閉じる
                dialog.CloseWindow();
            }
        }

        // 数値をアルファベット(A-Z)に変換する
        //
        // 0 以下     : 空文字を返す           "" 
        
        private String ToAlphabet(int num)
        {
            // Maps 1, 2, 3 to A, B, C, 26 to Z and 27 to AA; zero and negatives give the empty
            // string.
            if (num <= 0)
            {
                return "";
            }

            List<char> list = new List<char>();

            // 下の位から
            int mod, div;
            do
            {
                // Works from the lowest digit and treats a remainder of 0 as 26. Example: 28 gives
                // remainder 2 (B), then 1 (A), reversed to AB.
                mod = num % 26;
                if (mod == 0)
                {
                    mod = 26;
                }
                list.Add((char)('A' - 1 + mod));

                div = (num - 1) / 26;
                num = div;
            }
            while (div > 0);

            // 上の位から
            list.Reverse();
            
            return new string(list.ToArray());
        }

        /// <summary>
        /// Truncates dirname to maxLength characters and trims it, then tries suffixes -A, -B and
        /// so on until no folder of that name exists under parentPath. Example: with ABC present,
        /// ABC becomes ABC-A; with ABC-A present too, ABC-B.
        /// </summary>
        private string ShorterDirectoryName(string parentPath, string dirname, int maxLength = 80)
        {
            // ディレクトリ名を適切な長さに短縮
            string dirnameShorter = dirname.Substring(0, Math.Min(maxLength, dirname.Length)).Trim();

            int count = 0;
            string dirnameTmp = dirnameShorter;
            while (Directory.Exists(Path.Combine(parentPath, dirnameTmp)))
            {
                // 同じ名前のディレクトリが存在する場合、名前の末尾に「-A」、「-B」、… を付ける

                count++;
                dirnameTmp = dirnameShorter + "-" + ToAlphabet(count);
            }

            return dirnameTmp;
        }

        /// <summary>
        /// Only the part before the extension is cut and trimmed, and the suffix goes before the
        /// extension: report.pdf becomes report-A.pdf when report.pdf already exists under
        /// parentPath.
        /// </summary>
        private string ShorterFileName(string parentPath, string filename, int maxLength = 60)
        {
            string extension = Path.GetExtension(filename);
            string basename = Path.GetFileNameWithoutExtension(filename);

            // ファイル名(拡張子無し)を適切な長さに短縮
            string basenameShorter = basename.Substring(0, Math.Min(maxLength, basename.Length)).Trim();

            int count = 0;
            string basenameTmp = basenameShorter;
            while (File.Exists(Path.Combine(parentPath, basenameTmp + extension)))
            {
                // 同じ名前のファイルが存在する場合、名前の末尾に「-A」、「-B」、… を付ける

                count++;
                basenameTmp = basenameShorter + "-" + ToAlphabet(count);
            }

            return (basenameTmp + extension);
        }

        /// <summary>
        /// One exported file with its trade keys and names; CorrectPathname overwrites client and
        /// subject in place.
        /// </summary>
        class Items_with_subject
        {
            public int ID;
            public int SubID;

            public string client;
            public string subject;
            public string filename;
            public string type;

            public Items_with_subject(int id, int subid, string cl, string subj, string fl, string ty)
            {
                ID = id;
                SubID = subid;

                client = cl;
                subject = subj;
                filename = fl;
                type = ty;
            }
        }

        // 指定期間のデータ取得
        private List<Items_with_subject> ExtractData(DateTime startDate, DateTime endDate)
        {
            DataView dv = new DataView(TradingDatabase.Items);
            string selFilter = "";
            string sortFilter = "";

            // Deleted items are excluded. The start bound is inclusive and the end bound
            // exclusive; DateTime.MinValue or MaxValue leaves that side open. Dates go into the
            // filter text as yyyy/MM/dd.
            selFilter = "NOT Deleted ";
            if (startDate != DateTime.MinValue)
            {
                if (selFilter.Length > 0) selFilter += " AND ";
                selFilter += "TradeDate >= '" + startDate.ToString("yyyy/MM/dd")
                    + "' ";
            }
            if (endDate != DateTime.MaxValue)
            {
                if (selFilter.Length > 0) selFilter += " AND ";
                selFilter += "TradeDate < '" + endDate.ToString("yyyy/MM/dd")
                    + "' ";
            }

            if (sortFilter.Length > 0) sortFilter += " AND ";
            sortFilter += "ID, TradeDate ASC";

            dv.RowFilter = selFilter;
            dv.Sort = sortFilter;

            // 取引先、科目
            Dictionary<int, TradesDataSet.TradeRow> tradeRows = new Dictionary<int, TradesDataSet.TradeRow>();

            // Only the first trade row for each ID is kept, and its Client and Subject name every
            // item with that ID.
            foreach (TradesDataSet.TradeRow t in TradingDatabase.Trades)
            {
                if (tradeRows.ContainsKey(t.ID) == false)
                {
                    tradeRows.Add(t.ID, t);
                }
            }

            // PDFファイルと取引先と科目
            List<Items_with_subject> items = new List<Items_with_subject>();

            for (int i = 0; i < dv.Count; ++i)
            {
                DataRowView rv = dv[i];
                TradesDataSet.TradeItemRow tr = (TradesDataSet.TradeItemRow)rv.Row;

                // 取引先と科目を取得
                if (tradeRows.ContainsKey(tr.ID))
                {
                    // Items whose ID has no trade row are left out.
                    items.Add(new Items_with_subject(tr.ID, tr.SubID, tradeRows[tr.ID].Client, tradeRows[tr.ID].Subject,
                        tr.FilenameStored, tr.Type));
                }
            }

            // The final order comes from SorterFunction, not from the view's sort.
            items.Sort(SorterFunction);

            return items;
        }

        // ソート用関数(取引先、科目、ファイル名の順)
        private int SorterFunction(Items_with_subject a, Items_with_subject b)
        {
            // Orders by client, then subject, then file name, with string.CompareTo comparing
            // under the current culture.
            int comp = a.client.CompareTo(b.client);
            if (comp == 0)
            {
                int sub = a.subject.CompareTo(b.subject);
                if (sub == 0)
                {
                    return a.filename.CompareTo(b.filename);
                }
                else
                {
                    return sub;
                }
            }
            else
            {
                return comp;
            }
        }

        /**
         * 
         * フォルダ名・ファイル名として適切ではない文字はそれに近い文字に変換する
         * 
         */
        private void CorrectPathname(List<Items_with_subject> items)
        {
            // Only client and subject are corrected; file names stay as stored.
            for (int i = 0; i < items.Count; ++i)
            {
                string oldClient = items[i].client;
                string oldSubject = items[i].subject;

                items[i].client = CheckFileName(oldClient);
                items[i].subject = CheckFileName(oldSubject);
            }
        }

        private string CheckFileName(string src)
        {
            char[] InvalidFileNameCharacters = Path.GetInvalidFileNameChars();
            StringBuilder builder = new StringBuilder();

            // Each invalid character becomes its full-width form from StrConv when that form is
            // valid in a file name, so ':' becomes '：'. Otherwise it becomes the full-width '？'.
            // Valid characters pass through unchanged.
            foreach (char c in src)
            {
                char c2;

                // InvalidFileNameCharacters に含まれるかどうか
                if (InvalidFileNameCharacters.Contains(c))
                {
                    c2 = '？';

                    // 文字を全角に変換
                    string c3 = Strings.StrConv(c.ToString(), VbStrConv.Wide, 0);
                    if (c3 != null)
                    {
                        // InvalidFileNameCharacters に含まれるかどうか
                        if (!(InvalidFileNameCharacters.Contains(c3[0])))
                        {
                            // 入れ替える文字が InvalidFileNameCharacters に含まれない場合、
                            // その文字に入れ替える
                            c2 = c3[0];
                        }
                    }
                }
                else
                {
                    // 文字にそのまま
                    c2 = c;
                }

                builder.Append(c2);
            }

            return builder.ToString();
        }
    }
}
