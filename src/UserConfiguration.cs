/*
 * Keeps per-user settings as rows of Section, Entry, Key and Value strings in one DataTable,
 * stored as an XML schema file and an XML data file in a folder under the local application data
 * directory. A single instance is built on first use of the class, and its constructor loads the
 * files, first writing default schema and data from resources when no data file exists. The
 * three-part indexer reads and writes rows in memory only, so Save must be called to keep changes,
 * as Util's column width helpers do. If loading fails, the result is an empty table with the same
 * columns, and lookups then return null instead of throwing.
 */
using System;
using System.Linq;
using System.Diagnostics;
using System.Reflection;
using System.IO;
using System.Data;
using DentoriKun.Properties;

namespace DentoriKun
{
    class UserConfiguration
    {
        // private ctor
        private UserConfiguration()
        {
            Load();
        }

        // singleton property
        public static UserConfiguration Config
        {
            get
            {
                return Instance;
            }
        }

        // impl
        private static UserConfiguration Instance = new UserConfiguration();

        /// <summary>
        /// Holds every setting row. It is never null after the constructor, because Load's finally
        /// block builds an empty table when reading fails.
        /// </summary>
        private DataTable UserData;

        private enum ConfigType
        {
            Data,
            Schema
        }

        public static string ConfigDirectory()
        {
            string folder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            FileVersionInfo myFileVersionInfo = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
            // The folder is LocalApplicationData combined with the company name and product name
            // from the executing assembly's version resource.
            return Path.Combine(folder, myFileVersionInfo.CompanyName, myFileVersionInfo.ProductName);
        }

        private string ConfigBaseFilename()
        {
            return "Settings";
        }

        private string ConfigFilename(ConfigType type)
        {
            // Both files share the base name and differ only in extension, giving Settings.schema
            // and Settings.data.
            return Path.Combine(ConfigDirectory(), ConfigBaseFilename() + (type == ConfigType.Schema ? ".schema" : ".data"));
        }

        public static string MDataPath()
        {
            // Only the path of the mdata subfolder is built here; this method does not create the
            // folder.
            return Path.Combine(ConfigDirectory(), "mdata");
        }

        private bool Load()
        {
            // ファイルからロード
            try
            {
                Directory.CreateDirectory(ConfigDirectory());
                // スキーマファイルを作る
                if (!File.Exists(ConfigFilename(ConfigType.Data)))
                {
                    try {
                        // スキーマファイルを作成
                        using (StreamWriter writer = new StreamWriter(ConfigFilename(ConfigType.Schema)))
                        {
                            writer.Write(Resources.Default_Settings_schema);
                            writer.Flush();
                        }
                        // 値の初期設定
                        using (StreamWriter writer = new StreamWriter(ConfigFilename(ConfigType.Data)))
                        {
                            writer.Write(Resources.Default_Settings_data);
                            writer.Flush();
                        }
                    }
                    catch { }
                }
                // スキーマファイル・データファイルから読み込む
                if (File.Exists(ConfigFilename(ConfigType.Data)))
                {
                    DataTable table = new DataTable();
                    // The schema is read first so that the table has its columns defined before
                    // ReadXml fills it. A missing or unreadable schema throws, and the exception
                    // is caught below, which leaves the fallback table.
                    table.ReadXmlSchema(ConfigFilename(ConfigType.Schema));
                    table.ReadXml(ConfigFilename(ConfigType.Data));
                    UserData = table;
                }
            }
            catch { }
            finally
            {
                // nullの場合またはうまく作れなかった場合は作成する
                if (UserData == null)
                {
                    UserData = new DataTable("UsersConfigure");
                    UserData.Columns.Add(new DataColumn("Section", typeof(string)));
                    UserData.Columns.Add(new DataColumn("Entry", typeof(string)));
                    UserData.Columns.Add(new DataColumn("Key", typeof(string)));
                    UserData.Columns.Add(new DataColumn("Value", typeof(string)));
                    // The three-column primary key keeps one row per Section, Entry and Key in
                    // this fallback table.
                    UserData.PrimaryKey = new DataColumn[] { UserData.Columns["Section"], UserData.Columns["Entry"], UserData.Columns["Key"] };
                }
            }
            // Always returns true, so a failure shows only as the empty fallback table.
            return true;
        }

        public bool Save()
        {
            // ファイルを保存
            try
            {
                Directory.CreateDirectory(ConfigDirectory());
                // Schema and data are both written, so a fallback table created by Load becomes
                // the pair of files read on the next start.
                UserData.WriteXmlSchema(ConfigFilename(ConfigType.Schema));
                UserData.WriteXml(ConfigFilename(ConfigType.Data));
            }
            catch
            {
                return false;
            }
            return true;
        }

        public ValueType this[string sec, string entry, string key]
        {
            get
            {
                // A linear scan that matches all three parts exactly. The first matching row's
                // Value is wrapped in a new ValueType, and no match returns null.
                var result = from r in UserData.AsEnumerable()
                             where (string)r["Section"] == sec && (string)r["Entry"] == entry && (string)r["Key"] == key
                             select r;
                if (result.ToArray().Length > 0)
                {
                    ValueType vt = new ValueType();
                    vt.Str = (string)(result.ToArray()[0])["Value"];
                    return vt;
                }
                return null;
            }
            set
            {
                var result = from r in UserData.AsEnumerable()
                             where (string)r["Section"] == sec && (string)r["Entry"] == entry && (string)r["Key"] == key
                             select r;
                // An existing row only has its Value replaced; otherwise a new row is added.
                // Either way the change stays in memory until Save is called.
                if (result.ToArray().Length > 0)
                {
                    (result.ToArray()[0])["Value"] = value.Str;
                    return;
                }
                DataRow newRow = UserData.NewRow();
                newRow["Section"] = sec;
                newRow["Entry"] = entry;
                newRow["Key"] = key;
                newRow["Value"] = value.Str;
                UserData.Rows.Add(newRow);
            }
        }
    }
}
