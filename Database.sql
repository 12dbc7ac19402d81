-- Tables of the Access databases that the samples open: DataBase.mdb (002) and Database.mdb (005, 007).
-- Off Windows the stand-in's file is made from it: sqlite3 DataBase.mdb < Database.sql
CREATE TABLE Staff (IDPerson int PRIMARY KEY, Name varchar(20), Lastname varchar(20), Street varchar(50), City varchar(50));
CREATE TABLE Users (UserName varchar(50) PRIMARY KEY, Password varchar(50), Description varchar(100), Profile varchar(10));
