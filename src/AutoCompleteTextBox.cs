/*
 * Fills a text box's suggestion list with the clients or the subjects of the stored trades, each
 * once.
 */
using System.Linq;
using System.Windows.Forms;

namespace DentoriKun
{
    class AutoCompleteTextBox
    {
        public enum BehaviorType
        {
            Client,
            Subject,
        }

        public static void AutoCompleteSetter(TextBox box, BehaviorType type)
        {
            // Deleted and Detached rows are skipped before their fields are read. Empty strings
            // are dropped, and Distinct compares exact text, so "ABC" and "abc" both stay.
            var values = TradingDatabase.Trades
                .Where(r => r.RowState != System.Data.DataRowState.Deleted && r.RowState != System.Data.DataRowState.Detached)
                .Select(r => type == BehaviorType.Client ? r.Client : r.Subject)
                .Where(s => s.Length > 0)
                .Distinct()
                .ToArray();
            // Each call builds a new collection and replaces the box's source, so calling it again
            // after trades change refreshes the suggestions.
            var source = new AutoCompleteStringCollection();
            source.AddRange(values);
            box.AutoCompleteCustomSource = source;
            box.AutoCompleteSource = AutoCompleteSource.CustomSource;
            box.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
        }
    }
}
