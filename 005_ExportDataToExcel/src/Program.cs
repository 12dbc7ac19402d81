/*
 * Loads every row of the Staff table from Database.mdb, writes that one DataTable to both an xlsx
 * workbook and a CSV file, then closes the connection.
 */
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using SwanCSharp.DataAccess;

namespace ExportDataToExcel
{
class Program
{
static void Main(string[] args)
{
DataConnectionAccess DCA = new DataConnectionAccess("Database.mdb", "", "");
string strSQL = "SELECT * FROM Staff";
DataTable dt;
dt = DCA.SQLSelectExecute(strSQL);
DataExport.ExportDatabaseToExcel(dt, ExcelFormat.xlsx, "Test_Xls.xlsx");
DataExport.ExportDatabaseToExcel(dt, ExcelFormat.CSV, "Test_CSV.csv");
DCA.CloseConnection();
}
}
}
