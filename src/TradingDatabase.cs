/*
 * The one store of trades and their registered files. The dataset lives in database.xml inside the
 * data directory (UserConfiguration.MDataPath), and the registered files in a folder beside it in
 * that directory. Load and SetNewDataSet replace the whole dataset and raise
 * TradingDatabaseChanged; rows added to or removed from either table raise
 * TradingDatabaseCountChanged. Nothing is written until Save is called.
 */
using System;
using System.Data;
using System.IO;
using DentoriKun.Data;

namespace DentoriKun
{
    class TradingDatabase
    {
        public static TradingDatabase Database { get; } = new TradingDatabase();

        public static TradesDataSet.TradeDataTable Trades
        {
            get { return Database.dataSet.Trade; }
        }

        public static TradesDataSet.TradeItemDataTable Items
        {
            get { return Database.dataSet.TradeItem; }
        }

        /// <summary>A new or reloaded dataset is in place.</summary>
        public event EventHandler<EventArgs> TradingDatabaseChanged;
        /// <summary>Rows were added to or removed from the dataset in place.</summary>
        public event EventHandler<EventArgs> TradingDatabaseCountChanged;

        private TradesDataSet dataSet;

        private TradingDatabase()
        {
            Load();
        }

        public string DatasetDirectory()
        {
            return UserConfiguration.MDataPath();
        }

        public string DatasetFilenameRaw()
        {
            return "database.xml";
        }

        public string DatasetFilename()
        {
            return Path.Combine(DatasetDirectory(), DatasetFilenameRaw());
        }

        public string RegisteredFileDirectoryNameRaw()
        {
            return "files";
        }

        /// <summary>The registered-file folder's path; unlike RegisteredFileDirectory it does not create it.</summary>
        public string RegisteredFileDirectoryName
        {
            get { return Path.Combine(DatasetDirectory(), RegisteredFileDirectoryNameRaw()); }
        }

        public string RegisteredFileDirectory()
        {
            Directory.CreateDirectory(RegisteredFileDirectoryName);
            return RegisteredFileDirectoryName;
        }

        /// <summary>
        /// Where an import gathers the files that then take the registered-file folder's place;
        /// made on first use, so an import without files still has a folder to put in place.
        /// </summary>
        public string ImportingDirectoryName
        {
            get { return ImportingDirectory(); }
        }

        public string ImportingDirectory()
        {
            string path = Path.Combine(DatasetDirectory(), "importing");
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>
        /// Reads the dataset file; without one the store starts empty. False when the file can't
        /// be read, and the store is then empty too.
        /// </summary>
        public bool Load()
        {
            TradesDataSet ds = new TradesDataSet();
            bool result = true;
            try
            {
                if (File.Exists(DatasetFilename()))
                {
                    ds.ReadXml(DatasetFilename(), XmlReadMode.IgnoreSchema);
                    ds.AcceptChanges();
                }
            }
            catch
            {
                ds = new TradesDataSet();
                result = false;
            }
            Replace(ds);
            return result;
        }

        public bool Save()
        {
            try
            {
                Directory.CreateDirectory(DatasetDirectory());
                dataSet.WriteXml(DatasetFilename());
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Puts an imported dataset in place of the current one and saves it.
        /// </summary>
        public bool SetNewDataSet(TradesDataSet ds)
        {
            Replace(ds);
            return Save();
        }

        private void Replace(TradesDataSet ds)
        {
            dataSet = ds;
            foreach (DataTable table in ds.Tables)
            {
                table.RowChanged += Table_RowChanged;
                table.RowDeleted += Table_RowChanged;
            }
            TradingDatabaseChanged?.Invoke(this, EventArgs.Empty);
        }

        private void Table_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            if (e.Action == DataRowAction.Add || e.Action == DataRowAction.Delete)
            {
                TradingDatabaseCountChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
