/*
 * Creates a fresh database file, closes its connection, then runs UserManagementAccess through one
 * user's whole life: adding, login, password change and removal. Each step depends on the ones
 * before it, so the assertions must run in this order.
 */
using System.IO;
using SwanCSharp.Users;
using Xunit;

namespace Tests
{
    public class UsersTests
    {
        [Fact]
        public void UsersAreAddedLoggedInChangedAndRemoved()
        {
            string lstrFile = Path.Combine(Samples.NewFolder(), "Database.mdb");
            DataAccessTests.MakeDatabase(lstrFile).CloseConnection();
            UserManagementAccess lobjUsers = new UserManagementAccess(lstrFile, "", "");

            Assert.True(lobjUsers.UserAdd("admin", "admin", "Administrator", UserProfiles.Admin));
            Assert.True(lobjUsers.ExistsUserName("admin"));
            // A name that already exists is rejected even with a different password and profile.
            Assert.False(lobjUsers.UserAdd("admin", "other", "Administrator", UserProfiles.User));
            Assert.False(lobjUsers.UserAdd("", "user", "Standard user", UserProfiles.User));

            Assert.False(lobjUsers.Login("admin", "wrong"));
            Assert.False(lobjUsers.LoggedIn);
            Assert.True(lobjUsers.Login("admin", "admin"));
            Assert.True(lobjUsers.LoggedIn);

            Assert.True(lobjUsers.UserPasswordChange("admin", "new"));
            // Once the password is changed, the old one no longer logs in.
            Assert.False(lobjUsers.Login("admin", "admin"));
            Assert.True(lobjUsers.Login("admin", "new"));
            Assert.False(lobjUsers.UserPasswordChange("nobody", "new"));

            Assert.True(lobjUsers.UserRemove("admin"));
            Assert.False(lobjUsers.ExistsUserName("admin"));
            // A second removal of the same name returns false.
            Assert.False(lobjUsers.UserRemove("admin"));
        }
    }
}
