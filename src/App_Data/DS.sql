-- Schema of App_Data/DS.db; the start command creates the database from it when it is missing.
CREATE TABLE CustomSettings (SettingName TEXT PRIMARY KEY, SettingClass TEXT NOT NULL, DefaultValue TEXT, IsMasked INTEGER NOT NULL DEFAULT 0);
CREATE TABLE ProcessorSettings (SettingName TEXT PRIMARY KEY, SettingValue TEXT, IsMasked INTEGER NOT NULL DEFAULT 0);
CREATE TABLE ServiceSettings (SettingName TEXT PRIMARY KEY, SettingValue TEXT, IsMasked INTEGER NOT NULL DEFAULT 0);
CREATE TABLE GeneralSettings (SettingName TEXT PRIMARY KEY, SettingValue TEXT, IsMasked INTEGER NOT NULL DEFAULT 0);
CREATE TABLE Logs (LogId INTEGER PRIMARY KEY AUTOINCREMENT, LogDate TEXT NOT NULL, Source TEXT, Message TEXT, Url TEXT);
