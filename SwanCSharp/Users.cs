using SwanCSharp.DataAccess;

namespace SwanCSharp.Users
{
    /// <summary>
    /// Profiles of a user.
    /// </summary>
    public enum UserProfiles
    {
        Admin,
        User
    }

    /// <summary>
    /// The users of an application, kept in the table Users of an Access database.
    /// </summary>
    public class UserManagementAccess
    {
        private DataConnectionAccess mobjConnection;

        /// <summary>
        /// True after a Login that found the user and the password.
        /// </summary>
        public bool LoggedIn { get; private set; }

        /// <summary>
        /// Opens the Access database.
        /// </summary>
        public UserManagementAccess(string pstrFile, string pstrUser, string pstrPassword)
        {
            mobjConnection = new DataConnectionAccess(pstrFile, pstrUser, pstrPassword);
        }

        /// <summary>
        /// True when a user of that name exists.
        /// </summary>
        public bool ExistsUserName(string pstrUserName)
        {
            return mobjConnection.SQLSelectExecute("SELECT UserName FROM Users WHERE UserName = ?", pstrUserName).Rows.Count > 0;
        }

        /// <summary>
        /// Adds a user; false when the name is empty or taken.
        /// </summary>
        public bool UserAdd(string pstrUserName, string pstrPassword, string pstrDescription, UserProfiles penuProfile)
        {
            return pstrUserName.Length > 0 && !ExistsUserName(pstrUserName)
                && mobjConnection.SQLCommandExecute("INSERT INTO Users (UserName, Password, Description, Profile) VALUES (?, ?, ?, ?)", pstrUserName, pstrPassword, pstrDescription, penuProfile.ToString());
        }

        /// <summary>
        /// Logs the user in when the password is the user's; sets LoggedIn.
        /// </summary>
        public bool Login(string pstrUserName, string pstrPassword)
        {
            LoggedIn = mobjConnection.SQLSelectExecute("SELECT UserName FROM Users WHERE UserName = ? AND Password = ?", pstrUserName, pstrPassword).Rows.Count > 0;
            return LoggedIn;
        }

        /// <summary>
        /// Changes the user's password; false when there is no such user.
        /// </summary>
        public bool UserPasswordChange(string pstrUserName, string pstrNewPassword)
        {
            return ExistsUserName(pstrUserName) && mobjConnection.SQLCommandExecute("UPDATE Users SET Password = ? WHERE UserName = ?", pstrNewPassword, pstrUserName);
        }

        /// <summary>
        /// Removes the user; false when there is no such user.
        /// </summary>
        public bool UserRemove(string pstrUserName)
        {
            return ExistsUserName(pstrUserName) && mobjConnection.SQLCommandExecute("DELETE FROM Users WHERE UserName = ?", pstrUserName);
        }
    }
}
