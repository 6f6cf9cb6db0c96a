/*
 * Describes one provider setting and loads the full list from the CustomSettings table through a
 * SqlCommon supplied by the caller.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using DS.Data;

namespace DS.Providers
{
    public class CustomSetting
    {
        public string SettingName { get; set; }
        public string SettingClass { get; set; }
        /// <summary>
        /// When passed to SqlCommon's save methods, this holds the value being saved, not only a
        /// default.
        /// </summary>
        public string DefaultValue { get; set; }
        public bool IsMasked { get; set; }
    }

    public class ProviderBase
    {
        private readonly SqlCommon sqlCommon;

        public ProviderBase(SqlCommon sqlCommon)
        {
            this.sqlCommon = sqlCommon;
        }

        // The settings the provider declares, from the CustomSettings table.
        public Collection<CustomSetting> CustomSettings
        {
            // Queries on every get, returning a new collection each time, so callers that loop
            // should keep one copy. Convert.ToString turns a NULL column into an empty string, but
            // Convert.ToBoolean throws on NULL, so IsMasked needs a value. An integer works, with
            // 0 as false.
            get
            {
                Collection<CustomSetting> settings = new Collection<CustomSetting>();
                foreach (DataRow row in sqlCommon.GetDataTable("SELECT SettingName, SettingClass, DefaultValue, IsMasked FROM CustomSettings").Rows)
                {
                    settings.Add(new CustomSetting
                    {
                        SettingName = Convert.ToString(row["SettingName"]),
                        SettingClass = Convert.ToString(row["SettingClass"]),
                        DefaultValue = Convert.ToString(row["DefaultValue"]),
                        IsMasked = Convert.ToBoolean(row["IsMasked"])
                    });
                }
                return settings;
            }
        }
    }
}
