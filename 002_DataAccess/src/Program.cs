using System;
using System.Data;
using SwanCSharp.DataAccess;
namespace DataAccess
{
    /// <summary>
    /// This console demo runs the same insert, list and delete steps against two database kinds in
    /// turn.
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            // Access runs first. An exception from it leaves Main, so SQLServer then never runs.
            Access();
            SQLServer();
        }

        /// <summary>
        /// The file name has no folder, so it resolves against the current working directory.
        /// </summary>
        private static void Access()
        {
            // Any exception is wrapped in an ApplicationException that carries only the message,
            // so the original exception type is not kept in what the caller receives.
            try
            {
                // Name of the file
                string dbFile = "DataBase.mdb";
                // Instantiate class for Database Access for Microsoft Access
                DataConnection dtAccess = new DataConnection(dbFile, String.Empty, String.Empty, DatabaseManager.Access);               
                
                // Insert row into Staff table
                string sqlString = "INSERT INTO Staff (IDPerson, Name, Lastname, Street, City) ";                
                // The ids 30 and 40 are the same keys the DELETE statements use later, so change
                // them together or the records will be left behind.
                sqlString += " VALUES (30, 'John', 'Smith', '5th', 'New York')";
                // Execute SQL command
                bool executeStatus = dtAccess.SQLCommandExecute(sqlString);
                // Insert a new row
                sqlString = "INSERT INTO Staff (IDPerson, Name, Lastname, Street, City) ";
                // Both inserts run before either result is reported, so a false result from the
                // first insert does not stop the second.
                sqlString += " VALUES (40, 'David', 'Johnson', '8th', 'Boston')";
                // Execute SQL command
                bool executeStatus2 = dtAccess.SQLCommandExecute(sqlString);
                // Check if the first row was inserted
                if (executeStatus)
                {
                    Console.WriteLine("The first row has been inserted sucessfully");
                }
                // Check if the second row was inserted
                if (executeStatus2)
                {
                    Console.WriteLine("The second row has been inserted sucessfully");
                }
                // This query runs after both inserts and before the deletes, so the listing holds
                // the two new records plus any staff already in the table.
                sqlString = "SELECT Name, Lastname FROM Staff";
                // Do a query to the database
                DataTable dtStaff = dtAccess.SQLSelectExecute(sqlString);
                // Loop the resulting table
                foreach (DataRow drRow in dtStaff.Rows)
                {
                    // Show the table values
                    Console.WriteLine("Staff Name: " + drRow["Name"].ToString() + " -- Last name: " + drRow["Lastname"].ToString());
                }
                // SQL command to delete the first row inserted
                sqlString = "DELETE FROM STAFF WHERE IDPERSON=30";
                // Execute SQL command
                bool deleteRow1 = dtAccess.SQLCommandExecute(sqlString);
                // SQL command to delete the second row inserted
                sqlString = "DELETE FROM STAFF WHERE IDPERSON=40";
                // Execute SQL command
                bool deleteRow2 = dtAccess.SQLCommandExecute(sqlString);
                // Check if the first row was deleted
                if (deleteRow1)
                {
                    // A delete that returns false prints nothing, so silence for one record is the
                    // only sign it stayed in the table.
                    Console.WriteLine("The first row has been deleted sucessfully");
                }
                // Check if the second row was deleted
                if (deleteRow2)
                {
                    Console.WriteLine("The second row has been deleted sucessfully");
                }
                // Close the connection
                dtAccess.CloseConnection();
            }
            // Catch any exception
            catch (Exception ex)
            {
                // Rethrow with the error message
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// These are the same steps as Access, run against a server database, so keep the two
        /// methods in step when one changes.
        /// </summary>
        private static void SQLServer()
        {
            // As in Access, only the message of the failure reaches the caller.
            try
            {
                // Instantiate class for Database Access for Microsoft SQL Server
                DataConnection dtAccess = new DataConnection(@"PC-NAME\INSTANCE SQL", "DataBase",DatabaseManager.SQL);
                // Insert row into Staff table
                string sqlString = "INSERT INTO Staff (IDPerson, Name, Lastname, Street, City) ";
                // These ids must match the DELETE statements below, as in Access.
                sqlString += " VALUES (30, 'John', 'Smith', '5th', 'New York')";
                // Execute SQL command
                bool executeStatus = dtAccess.SQLCommandExecute(sqlString);
                // Insert a new row
                sqlString = "INSERT INTO Staff (IDPerson, Name, Lastname, Street, City) ";
                sqlString += " VALUES (40, 'David', 'Johnson', '8th', 'Boston')";
                // Execute SQL command
                bool executeStatus2 = dtAccess.SQLCommandExecute(sqlString);
                // Check if the first row was inserted
                if (executeStatus)
                {
                    Console.WriteLine("The first row has been inserted sucessfully");
                }
                // Check if the second row was inserted
                if (executeStatus2)
                {
                    Console.WriteLine("The second row has been inserted sucessfully");
                }
                sqlString = "SELECT Name, Lastname FROM Staff";
                // Do a query to the database
                DataTable dtStaff = dtAccess.SQLSelectExecute(sqlString);
                // Loop the resulting table
                foreach (DataRow drRow in dtStaff.Rows)
                {
                    // Show the table values
                    Console.WriteLine("Staff Name: " + drRow["Name"].ToString() + " -- Last name: " + drRow["Lastname"].ToString());
                }
                // SQL command to delete the first row inserted
                sqlString = "DELETE FROM STAFF WHERE IDPERSON=30";
                // Execute SQL command
                bool deleteRow1 = dtAccess.SQLCommandExecute(sqlString);
                // SQL command to delete the second row inserted
                sqlString = "DELETE FROM STAFF WHERE IDPERSON=40";
                // Execute SQL command
                bool deleteRow2 = dtAccess.SQLCommandExecute(sqlString);
                // Check if the first row was deleted
                if (deleteRow1)
                {
                    Console.WriteLine("The first row has been deleted sucessfully");
                }
                // Check if the second row was deleted
                if (deleteRow2)
                {
                    Console.WriteLine("The second row has been deleted sucessfully");
                }
                // Close the connection
                dtAccess.CloseConnection();
            }
            // Catch any exception
            catch (Exception ex)
            {
                // Rethrow with the error message
                throw new ApplicationException(ex.Message);
            }
        }
    }
}
