/*
 * Each test works in a new temporary folder from Samples.NewFolder, builds databases through
 * DataConnectionAccess or by running a sample program there, and then checks the tables, the
 * printed output or the exported files. A sample's relative file names land in that folder because
 * Samples starts it with that folder as its working directory.
 */
using System;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using OfficeOpenXml;
using SwanCSharp.DataAccess;
using Xunit;

namespace Tests
{
    public class DataAccessTests
    {
        /// <summary>
        /// Makes the stand-in's file of an Access database from Database.sql.
        /// </summary>
        internal static DataConnection MakeDatabase(string pstrFile)
        {
            // The user and password are empty. Database.sql runs as one command, and the assert
            // makes a failed setup fail here rather than later in the test.
            DataConnection lobjDatabase = new DataConnectionAccess(pstrFile, "", "");
            Assert.True(lobjDatabase.SQLCommandExecute(File.ReadAllText(Path.Combine(Samples.Root, "Database.sql"))));
            return lobjDatabase;
        }

        [Fact]
        public void DatabaseCreationMakesBothTables()
        {
            string lstrFolder = Samples.NewFolder();
            Samples.Run("003_DatabaseCreation", "DatabaseCreation", lstrFolder);
            // The sample leaves DataBase.sqlite in the folder: an Initial Catalog becomes
            // "<catalog>.sqlite" with no directory, so it resolves against the sample's working
            // directory.
            DataConnection lobjCatalog = new DataConnectionAccess(Path.Combine(lstrFolder, "DataBase.sqlite"), "", "");

            // Staff's key is IDPerson and Name together; its columns are NOT NULL, Auxiliary's
            // others NULL.
            Assert.True(lobjCatalog.SQLCommandExecute("INSERT INTO Staff VALUES (1, 'a', 'b', 'c', 'd')"));
            // Same IDPerson and Name as the first row, so the key clash is reported as false
            // rather than thrown.
            Assert.False(lobjCatalog.SQLCommandExecute("INSERT INTO Staff VALUES (1, 'a', 'x', 'c', 'd')"));
            // Same IDPerson but a different Name is accepted, which shows that the key spans both
            // columns.
            Assert.True(lobjCatalog.SQLCommandExecute("INSERT INTO Staff VALUES (1, 'b', 'b', 'c', 'd')"));
            // NULL in the third column is refused.
            Assert.False(lobjCatalog.SQLCommandExecute("INSERT INTO Staff VALUES (2, 'a', NULL, 'c', 'd')"));
            Assert.True(lobjCatalog.SQLCommandExecute("INSERT INTO Auxiliary VALUES (1, NULL, NULL)"));
            // The repeated first value is refused even though the other two columns are NULL.
            Assert.False(lobjCatalog.SQLCommandExecute("INSERT INTO Auxiliary VALUES (1, NULL, NULL)"));
            // Reads back the CREATE statement SQLite stored, to check that the IDENTITY clause is
            // kept as written.
            Assert.Contains("IDPerson int IDENTITY(1,1) NOT NULL", lobjCatalog.SQLSelectExecute("SELECT sql FROM sqlite_master WHERE name = ?", "Staff").Rows[0][0].ToString());
            lobjCatalog.CloseConnection();
        }

        [Fact]
        public void DataAccessInsertsListsAndDeletesOnBothDatabases()
        {
            string lstrFolder = Samples.NewFolder();
            // The Access database is made first and the catalog second, because the DataAccess
            // sample works on both in the same folder.
            MakeDatabase(Path.Combine(lstrFolder, "DataBase.mdb")).CloseConnection();
            Samples.Run("003_DatabaseCreation", "DatabaseCreation", lstrFolder);

            string lstrOutput = Samples.Run("002_DataAccess", "DataAccess", lstrFolder);

            // The whole insert, list and delete sequence must appear twice, once per database;
            // "\r?\n" accepts either line ending.
            Assert.Equal(2, Regex.Matches(lstrOutput, "The first row has been inserted sucessfully\r?\nThe second row has been inserted sucessfully\r?\nStaff Name: John -- Last name: Smith\r?\nStaff Name: David -- Last name: Johnson\r?\nThe first row has been deleted sucessfully\r?\nThe second row has been deleted sucessfully").Count);
        }

        [Fact]
        public void ExportWritesTheRowsToXlsxAndCsv()
        {
            string lstrFolder = Samples.NewFolder();
            DataConnection lobjDatabase = MakeDatabase(Path.Combine(lstrFolder, "Database.mdb"));
            // The comma, the double quote and the newline in these values exercise CSV quoting.
            Assert.True(lobjDatabase.SQLCommandExecute("INSERT INTO Staff VALUES (?, ?, ?, ?, ?)", 7, "Ann, Jr.", "O\"Neil", "1st\nfloor", "Rome"));
            lobjDatabase.CloseConnection();

            Samples.Run("005_ExportDataToExcel", "ExportDataToExcel", lstrFolder);

            using (ExcelPackage lobjWorkbook = new ExcelPackage(new FileInfo(Path.Combine(lstrFolder, "Test_Xls.xlsx"))))
            {
                ExcelWorksheet lobjSheet = lobjWorkbook.Workbook.Worksheets.Single();
                // Row 1 holds the headers, so the inserted row is row 2.
                Assert.Equal("Lastname", lobjSheet.Cells[1, 3].Text);
                Assert.Equal("O\"Neil", lobjSheet.Cells[2, 3].Text);
            }
            // A field with a comma, quote or newline is quoted, and an inner quote is doubled,
            // e.g. O"Neil becomes "O""Neil". The embedded "\n" stays as it is, while each row ends
            // with Environment.NewLine.
            Assert.Equal("IDPerson,Name,Lastname,Street,City" + Environment.NewLine + "7,\"Ann, Jr.\",\"O\"\"Neil\",\"1st\nfloor\",Rome" + Environment.NewLine, File.ReadAllText(Path.Combine(lstrFolder, "Test_CSV.csv")));
        }

        [Fact]
        public void RefusedStatementsGiveFalseOrThrow()
        {
            string lstrFile = Path.Combine(Samples.NewFolder(), "DataBase.mdb");
            DataConnection lobjDatabase = MakeDatabase(lstrFile);
            DBStruct[] lobjStaff = { new DBStruct { TableName = "Staff", FieldName = "IDPerson", FieldType = "int" } };

            Assert.True(lobjDatabase.SQLCommandExecute("INSERT INTO Staff (IDPerson) VALUES (?)", 30));
            // A duplicate key gives false, whereas the unknown column on the next line throws a
            // DbException.
            Assert.False(lobjDatabase.SQLCommandExecute("INSERT INTO Staff (IDPerson) VALUES (?)", 30));
            Assert.ThrowsAny<DbException>(() => lobjDatabase.SQLSelectExecute("SELECT Missing FROM Staff"));
            // Building DatabaseStructure from this one-field description of Staff throws, and the
            // message names the table.
            Assert.Contains("Staff", Assert.Throws<ApplicationException>(() => new DatabaseStructure(lstrFile, "", "", lobjStaff)).Message);
            lobjDatabase.CloseConnection();
        }
    }
}
