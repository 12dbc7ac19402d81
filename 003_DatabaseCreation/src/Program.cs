/*
 * Describes the columns of two tables, Staff and Auxiliary, as an array of DBStruct entries, one
 * entry per column, and hands that array with connection details to DatabaseStructure. Main fills
 * the shared static array before calling SQLServer, so the array must be complete before SQLServer
 * or Access runs.
 */
namespace DatabaseCreation
{
	class Program
	{
		/// <summary>
		/// Shared column list read by SQLServer and Access; it is null until Main assigns it.
		/// </summary>
		static SwanCSharp.DataAccess.DBStruct[] lobjStruct;
		static void Main(string[] args)
		{
			// Elements are set in place without being constructed, which works only if DBStruct is
			// a value type; the size 8 must match the entries set below.
			lobjStruct = new SwanCSharp.DataAccess.DBStruct[8];
			lobjStruct[0].TableName = "Staff";
			lobjStruct[0].FieldName = "IDPerson";
			lobjStruct[0].FieldType = "int";
			lobjStruct[0].PrimaryKey = true;
			lobjStruct[0].Identity = true;
			lobjStruct[0].NotNull=true;
			
			lobjStruct[1].TableName = "Staff";
			lobjStruct[1].FieldName = "Name";
			lobjStruct[1].FieldType = "varchar(20)";
			// Staff flags both IDPerson and Name as primary key.
			lobjStruct[1].PrimaryKey = true;
			lobjStruct[1].Identity = false;
			lobjStruct[1].NotNull=true;
			
			lobjStruct[2].TableName = "Staff";
			lobjStruct[2].FieldName = "Lastname";
			lobjStruct[2].FieldType = "varchar(20)";
			lobjStruct[2].PrimaryKey = false;
			lobjStruct[2].Identity = false;
			lobjStruct[2].NotNull=true;
			
			lobjStruct[3].TableName = "Staff";
			lobjStruct[3].FieldName = "Street";
			lobjStruct[3].FieldType = "varchar(50)";
			lobjStruct[3].PrimaryKey = false;
			lobjStruct[3].Identity = false;
			lobjStruct[3].NotNull=true;
			
			lobjStruct[4].TableName = "Staff";
			lobjStruct[4].FieldName = "City";
			lobjStruct[4].FieldType = "varchar(50)";
			lobjStruct[4].PrimaryKey = false;
			lobjStruct[4].Identity = false;
			lobjStruct[4].NotNull=true;
			
			// Entries 5 to 7 describe Auxiliary, whose IDPerson is a primary key without identity.
			lobjStruct[5].TableName = "Auxiliary";
			lobjStruct[5].FieldName = "IDPerson";
			lobjStruct[5].FieldType = "int";
			lobjStruct[5].PrimaryKey = true;
			lobjStruct[5].Identity = false;
			lobjStruct[5].NotNull=true;

			lobjStruct[6].TableName = "Auxiliary";
			lobjStruct[6].FieldName = "DischargeDate";
			lobjStruct[6].FieldType = "datetime";
			lobjStruct[6].PrimaryKey = false;
			lobjStruct[6].Identity = false;
			lobjStruct[6].NotNull=false;
			
			lobjStruct[7].TableName = "Auxiliary";
			lobjStruct[7].FieldName = "Salary";
			lobjStruct[7].FieldType = "int";
			lobjStruct[7].PrimaryKey = false;
			lobjStruct[7].Identity = false;
			lobjStruct[7].NotNull=false;
			
			SQLServer();
		}
		
		static void SQLServer()
		{
			SwanCSharp.DataAccess.DatabaseStructure lobjDatabase = new SwanCSharp.DataAccess.DatabaseStructure("PC1234\\SQLEXPRESS","DataBase","sa","<password>",lobjStruct);
		}
		
		/// <summary>
		/// Alternative target that takes a database file name and two empty strings; Main does not
		/// call it.
		/// </summary>
		static void Access()
		{
			SwanCSharp.DataAccess.DatabaseStructure lobjDatabase = new SwanCSharp.DataAccess.DatabaseStructure("DataBase.mdb","","",lobjStruct);
		}
	}
}
