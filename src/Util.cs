/*
 * Static helpers shared by the panels, covering LIKE escaping of search text, decryption of a
 * Base64 string, lookup of the enclosing MainPanel, DataGridView styling and full-width digit
 * conversion. The column width pair stores and restores widths through UserConfiguration under a
 * section and entry, with each visible column's name as the key. A width saved under one section
 * and entry is therefore restored only when the same pair is used.
 */
using System;
using System.Data;
using System.Text;
using System.Linq;
using System.Windows.Forms;
using Org.BouncyCastle.Crypto;

using System.Text.RegularExpressions;
using Org.BouncyCastle.Crypto.Paddings;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Modes;
using Org.BouncyCastle.Crypto.Parameters;
using System.Drawing;

namespace DentoriKun
{
    class Util
    {
        /// <summary>
        /// LIKE検索文字列のエスケープメソッドをSQL文用に変更
        /// </summary>
        public static string EscapeForLikeうまくいかない(string value)
        {
            var result = new StringBuilder(value);
            // When the value contains any of the listed symbols, backslashes are doubled, closing
            // brackets get a backslash, and the whole text is wrapped in one pair of brackets. For
            // example, "a*b" becomes "[a*b]", while "abc" is returned unchanged.
            var match = new Regex(@"([-\]\[<>\?\*\\\""/\|\~\(\)\#/=><+\%&\^\'])").IsMatch(value);
            if (match)
            {
                result.Replace("\\", "\\\\");
                result.Replace("]", @"\]");
                result.Insert(0, "[");
                result.Append("]");
            }
            return result.ToString();
        }

        // もっと簡単に多分エスケープ出来る
        public static string EscapeForLike(string str)
        {
            // Each of [ ] % * " ' and \ is wrapped in its own brackets, and ' is doubled too, as a
            // quoted filter literal needs, so "a'b" becomes "a['']b". \x01 and \x02 serve as
            // markers so that brackets added for earlier characters are not escaped again by the
            // later [ and ] replacements. For example, "50%" becomes "50[%]" and "a[b" becomes
            // "a[[]b". Any \x01 or \x02 already present in the input also turns into a bracket.
            return str.Replace("[", "\x01[\x02")
                .Replace("]", "\x01]\x02")
                .Replace("%", "\x01%\x02")
                .Replace("*", "\x01*\x02")
                .Replace("\"", "\x01\"\x02")
                .Replace("'", "\x01''\x02")
                .Replace("\\", "\x01\\\x02")
                .Replace("\x01", "[")
                .Replace("\x02", "]");
        }


        public static string Decrypt(string cipherText)
        {
            // Convert.FromBase64String throws FormatException on text that is not valid Base64.
            // The bytes are then decrypted with AES in 128-bit CFB mode using the fixed key and
            // IV, and the result is read as ASCII.
            byte[] buff = Convert.FromBase64String(cipherText);

            ZeroBytePadding zb = new ZeroBytePadding();
            BufferedBlockCipher bc = new BufferedBlockCipher(new CfbBlockCipher(new AesFastEngine(), 128));
            bc.Init(false, new ParametersWithIV(new KeyParameter(Encoding.ASCII.GetBytes("KEY_PLACEHOLDER_")), Encoding.ASCII.GetBytes("IV_PLACEHOLDER__")));

            // The buffer is sized by the cipher, while the real length is what ProcessBytes and
            // DoFinal wrote together, so only that many bytes become text.
            byte[] output = new byte[bc.GetOutputSize(buff.Length)];
            int len = bc.ProcessBytes(buff, 0, buff.Length, output, 0);
            len += bc.DoFinal(output, len);

            return Encoding.ASCII.GetString(output, 0, len);
        }

        public static MainPanel GetMainPanel(Control panel)
        {
            // The walk begins at the control's parent, so the control itself is never returned
            // even if it is a MainPanel. Null comes back when no ancestor is a MainPanel or when
            // the control is null.
            Control parent = panel;
            while (parent != null)
            {
                parent = parent.Parent;
                if (parent is MainPanel)
                {
                    return parent as MainPanel;
                }
            }
            return null;
        }

        /// <summary>
        /// データグリッドビューのセル区画線の形式を標準に変更
        /// </summary>
        public static void SetGridViewCellBorderStyle(DataGridView grid)
        {
            // Only the bottom edge is drawn for cells and column headers, which leaves horizontal
            // lines between rows and no vertical lines.
            grid.AdvancedCellBorderStyle.Top = DataGridViewAdvancedCellBorderStyle.None;
            grid.AdvancedCellBorderStyle.Left = DataGridViewAdvancedCellBorderStyle.None;
            grid.AdvancedCellBorderStyle.Right = DataGridViewAdvancedCellBorderStyle.None;
            grid.AdvancedCellBorderStyle.Bottom = DataGridViewAdvancedCellBorderStyle.Single;

            grid.AdvancedColumnHeadersBorderStyle.Top = DataGridViewAdvancedCellBorderStyle.None;
            grid.AdvancedColumnHeadersBorderStyle.Left = DataGridViewAdvancedCellBorderStyle.None;
            grid.AdvancedColumnHeadersBorderStyle.Right = DataGridViewAdvancedCellBorderStyle.None;
            grid.AdvancedColumnHeadersBorderStyle.Bottom = DataGridViewAdvancedCellBorderStyle.Single;
        }

        public static void RetrieveColumnWidth(DataGridView g, string section, string entry)
        {
            for (int ii = 0; ii < g.Columns.Count; ii++)
            {
                DataGridViewColumn col = g.Columns[ii];
                // Hidden columns keep their widths, and so does a column with no stored value or
                // one whose value gives no integer.
                if (col.Visible)
                {
                    ValueType vt = UserConfiguration.Config[section, entry, col.Name];
                    if (vt != null && vt.HasValue)
                    {
                        int? i = vt.Int;
                        if (i.HasValue)
                        {
                            col.Width = i.Value;
                        }
                    }
                }
            }

        }

        public static void SaveColumnWidth(DataGridView g, string section, string entry)
        {
            for (int ii = 0; ii < g.Columns.Count; ii++)
            {
                DataGridViewColumn col = g.Columns[ii];
                if (col.Visible)
                {
                    // Each visible column's width is stored under its name, and the settings are
                    // written to disk once after the loop.
                    ValueType vt = new ValueType();
                    vt.Int = col.Width;
                    UserConfiguration.Config[section, entry, col.Name] = vt;
                }
            }
            UserConfiguration.Config.Save();
        }

        /// <summary>
        /// 列が選択された時の表示色を行に合わせて変更
        /// </summary>
        public static void GridViewSelectionColor(DataGridView grid, string[] btns)
        {
            foreach (DataGridViewColumn column in grid.Columns)
            {
                // Columns named in btns keep their normal colors when selected, so selection does
                // not change their look. All other columns show black text on light cyan.
                if (btns.Contains(column.Name))
                {
                    column.DefaultCellStyle.SelectionForeColor = column.DefaultCellStyle.ForeColor;
                    column.DefaultCellStyle.SelectionBackColor = column.DefaultCellStyle.BackColor;
                }
                else
                {
                    column.DefaultCellStyle.SelectionForeColor = Color.Black;
                    column.DefaultCellStyle.SelectionBackColor = Color.LightCyan;
                }
            }
        }

        public static string ZenDigitToHanDigit(string input)
        {
            StringBuilder str = new StringBuilder(input);
            for (int ii = 0; ii < str.Length; ii++)
            {
                // Only the ten full-width digits are replaced, in place and one for one, so the
                // length stays the same; "１２3ａ" becomes "123ａ".
                switch (str[ii])
                {
                    case '０': str[ii] = '0'; break;
                    case '１': str[ii] = '1'; break;
                    case '２': str[ii] = '2'; break;
                    case '３': str[ii] = '3'; break;
                    case '４': str[ii] = '4'; break;
                    case '５': str[ii] = '5'; break;
                    case '６': str[ii] = '6'; break;
                    case '７': str[ii] = '7'; break;
                    case '８': str[ii] = '8'; break;
                    case '９': str[ii] = '9'; break;
                }
            }
            return str.ToString();
        }

        public static void SetRowHeight(DataGridView gv, double multiplier = 1.25)
        { 
            // NEW in Ver.2.0.1 データグリッドビューのデフォルトフォントの高さを元に行の高さを変更
            if(gv != null)
            {
                Font f = gv.DefaultCellStyle.Font;
                // The height is the font height times the multiplier, rounded up: a 16-pixel font
                // gives 20, and a 17-pixel font gives 21.25, which becomes 22.
                gv.RowTemplate.Height = Convert.ToInt32(Math.Ceiling(f.Height * multiplier));
                // The template only affects rows added later, so existing rows are set to the same
                // height here.
                for (int ii = 0; ii < gv.RowCount; ii++)
                {
                    gv.Rows[ii].Height = gv.RowTemplate.Height;
                }
            }
        }
    }
}
