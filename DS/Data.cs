/*
 * Runs SQL against the database named by the "DS" connection string, taking the ADO.NET provider
 * factory from that entry's provider name. Each call opens its own connection and disposes it when
 * done. Parameters are bound by position as @p0, @p1 and so on, in argument order. Logging and the
 * three settings tables share one write path, and Save wraps the general-settings write for
 * callers holding only a name and a value.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using DS.Providers;

namespace DS.Data
{
    // Database access through the ADO.NET provider and connection string named "DS" in web.config.
    public class SqlCommon
    {
        /// <summary>
        /// Read once per instance; if web.config has no "DS" entry this is null, and Open throws on
        /// first use.
        /// </summary>
        private readonly ConnectionStringSettings connectionString = ConfigurationManager.ConnectionStrings["DS"];

        private DbConnection Open()
        {
            DbConnection connection = DbProviderFactories.GetFactory(connectionString.ProviderName).CreateConnection();
            connection.ConnectionString = connectionString.ConnectionString;
            connection.Open();
            return connection;
        }

        private static DbCommand Command(DbConnection connection, string sql, object[] values)
        {
            DbCommand command = connection.CreateCommand();
            command.CommandText = sql;
            for (int i = 0; i < values.Length; i++)
            {
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@p" + i;
                parameter.Value = values[i] ?? DBNull.Value;
                command.Parameters.Add(parameter);
            }
            return command;
        }

        public DataTable GetDataTable(string sql)
        {
            // Load reads the whole result set before the reader and connection are disposed, so
            // the returned table stays usable afterwards.
            using (DbConnection connection = Open())
            using (DbDataReader reader = Command(connection, sql, new object[0]).ExecuteReader())
            {
                DataTable table = new DataTable();
                table.Load(reader);
                return table;
            }
        }

        private void ExecuteNonQuery(string sql, params object[] values)
        {
            using (DbConnection connection = Open())
            {
                Command(connection, sql, values).ExecuteNonQuery();
            }
        }

        public void AddLog(string source, string message, string url)
        {
            // LogDate is the server's local time; a null source or url is stored as NULL.
            ExecuteNonQuery("INSERT INTO Logs (LogDate, Source, Message, Url) VALUES (@p0, @p1, @p2, @p3)", DateTime.Now, source, message, url);
        }

        private void SaveSetting(string table, CustomSetting setting)
        {
            // DefaultValue is stored as SettingValue and SettingClass is not written; REPLACE INTO
            // inserts the row, replacing any existing row that clashes on a unique key.
            ExecuteNonQuery("REPLACE INTO " + table + " (SettingName, SettingValue, IsMasked) VALUES (@p0, @p1, @p2)", setting.SettingName, setting.DefaultValue, setting.IsMasked);
        }

        public void SaveProcessorSetting(CustomSetting setting)
        {
            SaveSetting("ProcessorSettings", setting);
        }

        public void SaveProviderSetting(CustomSetting setting)
        {
            SaveSetting("ServiceSettings", setting);
        }

        public void SaveGeneralSetting(CustomSetting setting)
        {
            SaveSetting("GeneralSettings", setting);
        }
    }

    public static class Save
    {
        /// <summary>
        /// The CustomSetting built here has no SettingClass and always goes to GeneralSettings.
        /// </summary>
        public static void SaveData(string name, string value, bool isMasked, SqlCommon sqlCommon)
        {
            sqlCommon.SaveGeneralSetting(new CustomSetting { SettingName = name, DefaultValue = value, IsMasked = isMasked });
        }
    }
}
