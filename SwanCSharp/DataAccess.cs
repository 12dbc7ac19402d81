using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using OfficeOpenXml;

namespace SwanCSharp.DataAccess
{
    /// <summary>
    /// Database engines.
    /// </summary>
    public enum DatabaseManager
    {
        Access,
        SQL
    }

    /// <summary>
    /// An open connection to a Microsoft Access file or a SQL Server database.
    /// </summary>
    public class DataConnection
    {
        private DbConnection mobjConnection;

        /// <summary>
        /// Opens an Access file.
        /// </summary>
        public DataConnection(string pstrFile, string pstrUser, string pstrPassword, DatabaseManager penuManager)
        {
            Open("System.Data.OleDb", "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + pstrFile + (pstrUser.Length > 0 ? ";User ID=" + pstrUser + ";Password=" + pstrPassword : ""));
        }

        /// <summary>
        /// Opens a SQL Server database with integrated security.
        /// </summary>
        public DataConnection(string pstrServer, string pstrDatabase, DatabaseManager penuManager)
        {
            Open("System.Data.SqlClient", "Data Source=" + pstrServer + ";Initial Catalog=" + pstrDatabase + ";Integrated Security=True");
        }

        /// <summary>
        /// Opens a SQL Server database with a SQL Server login.
        /// </summary>
        public DataConnection(string pstrServer, string pstrDatabase, string pstrUser, string pstrPassword, DatabaseManager penuManager)
        {
            Open("System.Data.SqlClient", "Data Source=" + pstrServer + ";Initial Catalog=" + pstrDatabase + ";User ID=" + pstrUser + ";Password=" + pstrPassword);
        }

        private void Open(string pstrProvider, string pstrConnection)
        {
            mobjConnection = DbProviderFactories.GetFactory(pstrProvider).CreateConnection();
            mobjConnection.ConnectionString = pstrConnection;
            mobjConnection.Open();
        }

        private DbCommand CreateCommand(string pstrSQL, object[] pobjValues)
        {
            // The values bind in order to the ? placeholders.
            DbCommand lobjCommand = mobjConnection.CreateCommand();
            lobjCommand.CommandText = pstrSQL;
            foreach (object lobjValue in pobjValues)
            {
                DbParameter lobjParameter = lobjCommand.CreateParameter();
                lobjParameter.Value = lobjValue;
                lobjCommand.Parameters.Add(lobjParameter);
            }
            return lobjCommand;
        }

        /// <summary>
        /// Runs the command; false when the engine refuses it.
        /// </summary>
        public bool SQLCommandExecute(string pstrSQL, params object[] pobjValues)
        {
            try
            {
                using (DbCommand lobjCommand = CreateCommand(pstrSQL, pobjValues))
                {
                    lobjCommand.ExecuteNonQuery();
                }
                return true;
            }
            catch (DbException)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the rows of the query; throws on an error.
        /// </summary>
        public DataTable SQLSelectExecute(string pstrSQL, params object[] pobjValues)
        {
            using (DbCommand lobjCommand = CreateCommand(pstrSQL, pobjValues))
            using (DbDataReader lobjReader = lobjCommand.ExecuteReader())
            {
                DataTable lobjTable = new DataTable();
                lobjTable.Load(lobjReader);
                return lobjTable;
            }
        }

        /// <summary>
        /// Closes the connection.
        /// </summary>
        public void CloseConnection()
        {
            mobjConnection.Close();
        }
    }

    /// <summary>
    /// A connection to a Microsoft Access file.
    /// </summary>
    public class DataConnectionAccess : DataConnection
    {
        /// <summary>
        /// Opens the Access file.
        /// </summary>
        public DataConnectionAccess(string pstrFile, string pstrUser, string pstrPassword)
            : base(pstrFile, pstrUser, pstrPassword, DatabaseManager.Access)
        {
        }
    }

    /// <summary>
    /// One column of a table that DatabaseStructure creates.
    /// </summary>
    public struct DBStruct
    {
        public string TableName;
        public string FieldName;
        public string FieldType;
        public bool PrimaryKey;
        public bool Identity;
        public bool NotNull;
    }

    /// <summary>
    /// Creates the tables that the columns name, in order.
    /// </summary>
    public class DatabaseStructure
    {
        /// <summary>
        /// Creates the tables in a SQL Server database.
        /// </summary>
        public DatabaseStructure(string pstrServer, string pstrDatabase, string pstrUser, string pstrPassword, DBStruct[] pobjStruct)
        {
            Create(new DataConnection(pstrServer, pstrDatabase, pstrUser, pstrPassword, DatabaseManager.SQL), pobjStruct, true);
        }

        /// <summary>
        /// Creates the tables in an Access file.
        /// </summary>
        public DatabaseStructure(string pstrFile, string pstrUser, string pstrPassword, DBStruct[] pobjStruct)
        {
            Create(new DataConnectionAccess(pstrFile, pstrUser, pstrPassword), pobjStruct, false);
        }

        private void Create(DataConnection pobjConnection, DBStruct[] pobjStruct, bool pblnSQL)
        {
            try
            {
                foreach (string lstrTable in pobjStruct.Select(lobjField => lobjField.TableName).Distinct())
                {
                    // Each column, then one primary key over all the key columns.
                    List<string> lobjLines = new List<string>();
                    DBStruct[] lobjFields = pobjStruct.Where(lobjField => lobjField.TableName == lstrTable).ToArray();
                    foreach (DBStruct lobjField in lobjFields)
                    {
                        string lstrType = !lobjField.Identity ? lobjField.FieldType : pblnSQL ? lobjField.FieldType + " IDENTITY(1,1)" : "COUNTER";
                        lobjLines.Add(lobjField.FieldName + " " + lstrType + (lobjField.NotNull ? " NOT NULL" : " NULL"));
                    }
                    string[] lstrKeys = lobjFields.Where(lobjField => lobjField.PrimaryKey).Select(lobjField => lobjField.FieldName).ToArray();
                    if (lstrKeys.Length > 0)
                    {
                        lobjLines.Add("PRIMARY KEY (" + string.Join(", ", lstrKeys) + ")");
                    }
                    if (!pobjConnection.SQLCommandExecute("CREATE TABLE " + lstrTable + " (" + string.Join(", ", lobjLines) + ")"))
                    {
                        throw new ApplicationException("The table " + lstrTable + " could not be created");
                    }
                }
            }
            finally
            {
                pobjConnection.CloseConnection();
            }
        }
    }

    /// <summary>
    /// File formats of DataExport.
    /// </summary>
    public enum ExcelFormat
    {
        xlsx,
        CSV
    }

    /// <summary>
    /// Writes a table to a file.
    /// </summary>
    public static class DataExport
    {
        /// <summary>
        /// Writes a header row and the rows: an xlsx workbook of one sheet, or comma-separated
        /// lines.
        /// </summary>
        public static void ExportDatabaseToExcel(DataTable pobjTable, ExcelFormat penuFormat, string pstrFile)
        {
            File.Delete(pstrFile);
            if (penuFormat == ExcelFormat.xlsx)
            {
                using (ExcelPackage lobjPackage = new ExcelPackage(new FileInfo(pstrFile)))
                {
                    lobjPackage.Workbook.Worksheets.Add("Sheet1").Cells["A1"].LoadFromDataTable(pobjTable, true);
                    lobjPackage.Save();
                }
                return;
            }
            List<string> lobjLines = new List<string>();
            lobjLines.Add(CsvLine(pobjTable.Columns.Cast<DataColumn>().Select(lobjColumn => lobjColumn.ColumnName)));
            foreach (DataRow lobjRow in pobjTable.Rows)
            {
                lobjLines.Add(CsvLine(lobjRow.ItemArray.Select(lobjValue => lobjValue.ToString())));
            }
            File.WriteAllLines(pstrFile, lobjLines);
        }

        private static string CsvLine(IEnumerable<string> pobjValues)
        {
            // A value that holds a comma, a quote or a line break is quoted, its quotes doubled.
            return string.Join(",", pobjValues.Select(lstrValue => lstrValue.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0 ? lstrValue : "\"" + lstrValue.Replace("\"", "\"\"") + "\""));
        }
    }
}
