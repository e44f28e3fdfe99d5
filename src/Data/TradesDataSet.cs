/*
 * The store's data, a typed DataSet written by hand: table Trade holds one row per trade, and
 * table TradeItem one row per registered file, tied to its trade by the trade's ID.
 */
using System;
using System.Data;

namespace DentoriKun.Data
{
    /// <summary>
    /// No relation or foreign-key constraint is declared between the two tables, so a TradeItem is
    /// tied to its Trade by the ID value only.
    /// </summary>
    public class TradesDataSet : DataSet
    {
        public TradesDataSet()
        {
            DataSetName = "TradesDataSet";
            // The properties below find the tables again by name, so each table's TableName must
            // match the string used there.
            Tables.Add(new TradeDataTable());
            Tables.Add(new TradeItemDataTable());
        }

        public TradeDataTable Trade
        {
            get { return (TradeDataTable)Tables["Trade"]; }
        }

        public TradeItemDataTable TradeItem
        {
            get { return (TradeItemDataTable)Tables["TradeItem"]; }
        }

        public class TradeDataTable : TypedTableBase<TradeRow>
        {
            public TradeDataTable()
            {
                TableName = "Trade";
                // ID is taken from the auto-increment counter when a row is created, starting at 1
                // and rising by the default step of 1, so AddTradeRow never sets it.
                DataColumn id = Columns.Add("ID", typeof(int));
                id.AutoIncrement = true;
                id.AutoIncrementSeed = 1;
                Columns.Add("Subject", typeof(string));
                Columns.Add("Client", typeof(string));
                Columns.Add("Type", typeof(string));
                Columns.Add("Description", typeof(string));
                Columns.Add("RegisteredTime", typeof(DateTime));
                Columns.Add("ModifiedTime", typeof(DateTime));
                // With ID as the primary key, Rows.Find(id) locates a trade, and adding a second
                // row with the same ID throws a ConstraintException.
                PrimaryKey = new DataColumn[] { id };
            }

            /// <summary>
            /// Rows.Count includes rows marked deleted that have not yet been accepted.
            /// </summary>
            public int Count
            {
                get { return Rows.Count; }
            }

            public TradeRow AddTradeRow(string subject, string client, string type, string description, DateTime registered, DateTime modified)
            {
                // NewRow goes through NewRowFromBuilder, so the cast to TradeRow holds. The row
                // already carries its next ID here but is not yet in the table.
                TradeRow row = (TradeRow)NewRow();
                row.Subject = subject;
                row.Client = client;
                row.Type = type;
                row.Description = description;
                row.RegisteredTime = registered;
                row.ModifiedTime = modified;
                // Only from here is the row part of Rows and checked against the primary key.
                Rows.Add(row);
                return row;
            }

            /// <summary>
            /// Clone and Copy create the new table through this method, so a copy stays a
            /// TradeDataTable.
            /// </summary>
            protected override DataTable CreateInstance()
            {
                return new TradeDataTable();
            }

            protected override Type GetRowType()
            {
                return typeof(TradeRow);
            }

            /// <summary>
            /// Called whenever the table makes a row, so every row it creates is a TradeRow and the
            /// typed properties can be used on it.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new TradeRow(builder);
            }
        }

        public class TradeItemDataTable : TypedTableBase<TradeItemRow>
        {
            public TradeItemDataTable()
            {
                TableName = "TradeItem";
                DataColumn id = Columns.Add("ID", typeof(int));
                // Only SubID counts up, and its counter spans the whole table rather than each
                // trade. Items added for trades 1, 2 and 1 in turn get the keys (1,1), (2,2) and
                // (1,3).
                DataColumn subId = Columns.Add("SubID", typeof(int));
                subId.AutoIncrement = true;
                subId.AutoIncrementSeed = 1;
                Columns.Add("Filename", typeof(string));
                Columns.Add("FilenameStored", typeof(string));
                Columns.Add("Version", typeof(string));
                Columns.Add("Amount", typeof(decimal));
                Columns.Add("TradeDate", typeof(DateTime));
                Columns.Add("Type", typeof(string));
                Columns.Add("Invoice", typeof(string));
                Columns.Add("RegisteredTime", typeof(DateTime));
                Columns.Add("Deleted", typeof(bool));
                Columns.Add("DeletedTime", typeof(DateTime));
                // The key is the pair (ID, SubID), so Rows.Find takes both values, in that order.
                PrimaryKey = new DataColumn[] { id, subId };
            }

            public int Count
            {
                get { return Rows.Count; }
            }

            public TradeItemRow AddTradeItemRow(TradeRow trade, string filename, string filenameStored, string version, decimal amount, DateTime tradeDate,
                string type, string invoice, DateTime registered, bool deleted, DateTime deletedTime)
            {
                TradeItemRow row = (TradeItemRow)NewRow();
                // Copies the trade's ID, so the trade row must already hold its ID. Nothing keeps
                // the item in step if that trade's ID later changes or the trade is removed.
                row.ID = trade.ID;
                row.Filename = filename;
                row.FilenameStored = filenameStored;
                row.Version = version;
                row.Amount = amount;
                row.TradeDate = tradeDate;
                row.Type = type;
                row.Invoice = invoice;
                row.RegisteredTime = registered;
                // Deleted and DeletedTime are written even for an item that is not deleted, so
                // their non-nullable getters can read rows added through this method.
                row.Deleted = deleted;
                row.DeletedTime = deletedTime;
                Rows.Add(row);
                return row;
            }

            protected override DataTable CreateInstance()
            {
                return new TradeItemDataTable();
            }

            protected override Type GetRowType()
            {
                return typeof(TradeItemRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new TradeItemRow(builder);
            }
        }

        public class TradeRow : DataRow
        {
            /// <summary>
            /// Rows are made through the table's NewRowFromBuilder rather than constructed
            /// directly.
            /// </summary>
            internal TradeRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int ID
            {
                get { return (int)this["ID"]; }
                set { this["ID"] = value; }
            }

            public string Subject
            {
                // A DBNull value is not a string, so an unset Subject reads as an empty string
                // instead of throwing. The other text properties follow the same rule.
                get { return this["Subject"] as string ?? ""; }
                set { this["Subject"] = value; }
            }

            public string Client
            {
                get { return this["Client"] as string ?? ""; }
                set { this["Client"] = value; }
            }

            public string Type
            {
                get { return this["Type"] as string ?? ""; }
                set { this["Type"] = value; }
            }

            public string Description
            {
                get { return this["Description"] as string ?? ""; }
                set { this["Description"] = value; }
            }

            public DateTime RegisteredTime
            {
                // Unlike the text properties, this cast throws InvalidCastException when the
                // column holds DBNull, as it does for a row whose time was never set.
                get { return (DateTime)this["RegisteredTime"]; }
                set { this["RegisteredTime"] = value; }
            }

            public DateTime ModifiedTime
            {
                get { return (DateTime)this["ModifiedTime"]; }
                set { this["ModifiedTime"] = value; }
            }
        }

        public class TradeItemRow : DataRow
        {
            internal TradeItemRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int ID
            {
                // Holds the owning trade's ID rather than a value of its own.
                get { return (int)this["ID"]; }
                set { this["ID"] = value; }
            }

            public int SubID
            {
                get { return (int)this["SubID"]; }
                set { this["SubID"] = value; }
            }

            public string Filename
            {
                get { return this["Filename"] as string ?? ""; }
                set { this["Filename"] = value; }
            }

            public string FilenameStored
            {
                get { return this["FilenameStored"] as string ?? ""; }
                set { this["FilenameStored"] = value; }
            }

            public string Version
            {
                get { return this["Version"] as string ?? ""; }
                set { this["Version"] = value; }
            }

            public decimal Amount
            {
                // Throws on DBNull like the time properties, so an item must have an Amount before
                // this is read.
                get { return (decimal)this["Amount"]; }
                set { this["Amount"] = value; }
            }

            public DateTime TradeDate
            {
                get { return (DateTime)this["TradeDate"]; }
                set { this["TradeDate"] = value; }
            }

            public string Type
            {
                get { return this["Type"] as string ?? ""; }
                set { this["Type"] = value; }
            }

            public string Invoice
            {
                get { return this["Invoice"] as string ?? ""; }
                set { this["Invoice"] = value; }
            }

            public DateTime RegisteredTime
            {
                get { return (DateTime)this["RegisteredTime"]; }
                set { this["RegisteredTime"] = value; }
            }

            public bool Deleted
            {
                get { return (bool)this["Deleted"]; }
                set { this["Deleted"] = value; }
            }

            public DateTime DeletedTime
            {
                get { return (DateTime)this["DeletedTime"]; }
                set { this["DeletedTime"] = value; }
            }
        }
    }
}
