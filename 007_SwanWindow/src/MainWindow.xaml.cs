using System;
using SwanCSharp;

using SwanCSharp.Users;
//Using custom controls.
using SwanCSharp_Controls;
//Using containers.
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.IO;
using System.Drawing.Imaging;
using System.Configuration;

namespace SwanWindow
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : WindowBase
    {
        #region CONSTRUCTOR - DESCTRUCTOR
        /// <summary>
        /// Constructor principal.
        /// </summary>
        public MainWindow()
           : base (WindowTheme.BlueWindowsXP, true) 
		   { 
            //To not be warning.
            gobjUserManage = null;

		    //Form basic initializacion.
			InitializeComponent();

            //Dynamic events.
            this.Loaded += new RoutedEventHandler(MainWindow_Loaded);
            
            //Window Title.
            this.SetWindowTitle("SwanWindow 1.0", Brushes.White);
            //Show buttons in the title.
            this.ShowCloseButton();
            // The title bar buttons are enabled one by one, so any of them can be left out without
            // changing the others.
            this.ShowMaximizeButton();
            this.ShowMinimizeButton();
            //Define where the window will starts.
            this.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            //Define the size button.
            this.ResizeMode = System.Windows.ResizeMode.CanResizeWithGrip;
            //Allow moving the window.
            this.IsMoveable(true);
            //Set a Icon in title.
            this.SetIconWindowTitle(Properties.Resources.SwanCSharp_Solo_Logo_Pequeno);
            //Set a watermark, with image.
            this.ShowWaterMark(Properties.Resources.SwanCSharp_Marca_Agua_Grande, 600, 600, WindowBase.WaterMarkStartPosition.Center, 0, 0, 0, 0);


            //Create three buttons with images.
            string strTooltip = "User add";
            // The tooltips are set after each image's events, so every image ends up with its own
            // text. Their order must match the order of the images in the panel.
            string strTooltip2 = "User password change";
            string strTooltip3 = "User remove";
            //Get the image from resources.
            System.Drawing.Bitmap bmpImageToShow = Properties.Resources.AddUser.ToBitmap();
            //Create a stream with image.
            System.IO.MemoryStream objStream = new System.IO.MemoryStream();
            //Save bitmap in this stream.
            bmpImageToShow.Save(objStream, System.Drawing.Imaging.ImageFormat.Png);
            //Set first position.
            objStream.Position = 0;
            //Bitmap image object.
            BitmapImage objBitMapImage = new BitmapImage();
            //Now need override the current state.
            objBitMapImage.BeginInit();
            //Set the stream.
            objBitMapImage.StreamSource = objStream;
            //Goo go!
            objBitMapImage.EndInit();
            //Create a image.
            this.imgAddUser = new Image();
            //ALIGMENT.
            this.imgAddUser.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            // Top-left alignment keeps the image at its fixed 24 x 24 size inside its slot in the
            // panel.
            this.imgAddUser.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            //SIZE.
            this.imgAddUser.Width = 24;
            // The height of 24 matches the panel height, so a taller image would be cut off at the
            // panel's bottom edge.
            this.imgAddUser.Height = 24;
            //SET IMAGE.
            this.imgAddUser.Source = objBitMapImage;
            //Cursors
            imgAddUser.Cursor = System.Windows.Input.Cursors.Hand;
            //Events.
            imgAddUser.MouseDown += new System.Windows.Input.MouseButtonEventHandler(
                this.imgAddUser_MouseDown);
            //Show tool tip.
            this.imgAddUser.ToolTip = strTooltip;

            //With new image. Evolution process!
            bmpImageToShow = Properties.Resources.PasswordUser.ToBitmap();
            //Create a stream with image.
            objStream = new System.IO.MemoryStream();
            //Save bitmap in this stream.
            bmpImageToShow.Save(objStream, System.Drawing.Imaging.ImageFormat.Png);
            //Set first position.
            objStream.Position = 0;
            //Bitmap image object.
            objBitMapImage = new BitmapImage();
            //Now need override the current state.
            objBitMapImage.BeginInit();
            //Set the stream.
            objBitMapImage.StreamSource = objStream;
            //Goo go!
            objBitMapImage.EndInit();
            //Create a image.
            this.imgPasswordUser = new Image();
            //ALIGMENT.
            this.imgPasswordUser.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            // The alignment matches the add image so all three line up along the top of the panel.
            this.imgPasswordUser.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            //SIZE.
            this.imgPasswordUser.Width = 24;
            // The same 24 x 24 size as the add image keeps the three buttons in line and the panel
            // width sum valid.
            this.imgPasswordUser.Height = 24;
            //SET IMAGE.
            this.imgPasswordUser.Source = objBitMapImage;
            //Cursors
            imgPasswordUser.Cursor = System.Windows.Input.Cursors.Hand;
            //Add margin.
            imgPasswordUser.Margin = new Thickness(10, 0, 0, 0);
            //Events.
            imgPasswordUser.MouseDown += new System.Windows.Input.MouseButtonEventHandler(
                this.imgPasswordUser_MouseDown);
            //Show tool tip.
            this.imgPasswordUser.ToolTip = strTooltip2;


            //With new image. Evolution process!
            bmpImageToShow = Properties.Resources.RemoveUser.ToBitmap();
            //Create a stream with image.
            objStream = new System.IO.MemoryStream();
            //Save bitmap in this stream.
            bmpImageToShow.Save(objStream, System.Drawing.Imaging.ImageFormat.Png);
            //Set first position.
            objStream.Position = 0;
            //Bitmap image object.
            objBitMapImage = new BitmapImage();
            //Now need override the current state.
            objBitMapImage.BeginInit();
            //Set the stream.
            objBitMapImage.StreamSource = objStream;
            //Goo go!
            objBitMapImage.EndInit();
            //Create a image.
            this.imgRemoveUser = new Image();
            //ALIGMENT.
            this.imgRemoveUser.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            // The alignment matches the other two images, so all three sit along the same top
            // edge.
            this.imgRemoveUser.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            //SIZE.
            this.imgRemoveUser.Width = 24;
            // The size must stay equal to the other two images, because the panel width assumes
            // three 24-wide images.
            this.imgRemoveUser.Height = 24;
            //SET IMAGE.
            this.imgRemoveUser.Source = objBitMapImage;
            //Cursors
            imgRemoveUser.Cursor = System.Windows.Input.Cursors.Hand;
            //Add margin.
            imgRemoveUser.Margin = new Thickness(10, 0, 0, 0);
            //Events.
            imgRemoveUser.MouseDown += new System.Windows.Input.MouseButtonEventHandler(
                this.imgRemoveUser_MouseDown);
            //Show tool tip.
            this.imgRemoveUser.ToolTip = strTooltip3;

            //Now create a stackpanel.
            this.stkUsersOptions = new StackPanel();
            //Set orientation.
            this.stkUsersOptions.Orientation = System.Windows.Controls.Orientation.Horizontal;
            //Width.
            this.stkUsersOptions.Width = 92;
            //Height.
            this.stkUsersOptions.Height = 24;
            //Set align.
            this.stkUsersOptions.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
            // The panel is anchored to the bottom-right of the main grid, and its margin keeps it
            // 25 units from both edges when the window is resized.
            this.stkUsersOptions.VerticalAlignment = System.Windows.VerticalAlignment.Bottom;
            //Asign margin positions.
            this.stkUsersOptions.Margin = new Thickness(0,0,25,25);
            //Add all gui objects in the stack panel.
            this.stkUsersOptions.Children.Add(this.imgAddUser);
            // The order of the Children.Add calls sets the left-to-right order in the horizontal
            // panel. The first image has no margin, so the 10-unit gaps fall only between images.
            this.stkUsersOptions.Children.Add(this.imgPasswordUser);
            // The panel width of 92 is the sum of its three children: 24 + (10 + 24) + (10 + 24) =
            // 92. If an image size, a margin or the number of images changes, the panel width has
            // to change too, or the last image is clipped.
            this.stkUsersOptions.Children.Add(this.imgRemoveUser);
            //From panel in the grid.
            base.MainGrid.Children.Add(this.stkUsersOptions);


            //SPLASH.
            WindowSplash objSplash = new WindowSplash("Loading...", 160, 300, 200,
                Properties.Resources.Powered_SwanCSharp, null,
                PositionSecondaryImageSplash.Center,
                7, true, WindowTheme.BlueWindowsXP);
            //Show dialog.
            objSplash.ShowDialog();
            //Close.
            objSplash.Close();

            //This is the logic for customers.

            //Create the user manage and set database configuration.
            this.gobjUserManage = new UserManagementAccess("Database.mdb", "", "");

            //Check if not exists the minimal users to access.
            //Check if exists the administrator user.
            try
            {
                //Check if exists user admin.
                bool blnExists = this.gobjUserManage.ExistsUserName("admin");
                //If not exists.
                if (!blnExists) this.gobjUserManage.UserAdd("admin", ConfigurationManager.AppSettings["AdminPassword"], "Administrator", UserProfiles.Admin);
            }
            catch (Exception ex)
            {
                //Show the database error.
                WindowError winErrors = new WindowError("SwanWindow 1.0", ex.Message, WindowTheme.BlueWindowsXP);
                // Each seeding step has its own try block, so a database failure while adding
                // "admin" does not skip adding "user". The error is shown modally, and
                // construction then goes on to the login dialog.
                winErrors.ShowDialog();
                // Close is called only after ShowDialog returns, so the error window is closed
                // once the user has dismissed it.
                winErrors.Close();
            }
            //Check if exists the minimal access, user, profiles.
            try
            {
                //Check if exists user standard.
                bool blnExists = this.gobjUserManage.ExistsUserName("user");
                //If not exists.
                if (!blnExists) this.gobjUserManage.UserAdd("user", ConfigurationManager.AppSettings["UserPassword"], "Standard user", UserProfiles.User);
            }
            catch (Exception ex)
            {
                //Show the database error.
                WindowError winErrors = new WindowError("SwanWindow 1.0", ex.Message, WindowTheme.BlueWindowsXP);
                // A failure here is only reported; the login dialog still opens afterwards, even
                // if neither account could be created.
                winErrors.ShowDialog();
                // The window is closed after the modal dialog returns, just as in the admin
                // seeding block above.
                winErrors.Close();
            }


            //Login.
            WindowLoginUser objLogin = new WindowLoginUser(
                ref this.gobjUserManage, InterfaceLanguage.English, WindowTheme.BlueWindowsXP);
            //Show edit.
            objLogin.ShowDialog();
            //Close the edit window.
            objLogin.Close();

            //valid.
            bool blnLogin = this.gobjUserManage.LoggedIn;
            //Check if psswar incorrect.
            if (!blnLogin)
            {
                //Create the error window.
                WindowError winErrors = new WindowError("SwanWindow 1.0", 
                    "Incorrect login", WindowTheme.BlueWindowsXP);
                // This is reached whenever LoggedIn is still false after the login dialog has
                // returned.
                winErrors.ShowDialog();
                // Shutdown is called from inside the constructor, so the constructor still returns
                // normally. This call must stay the last statement, because anything added after
                // it would still run after a failed login.
                winErrors.Close();

                //Quite from application.
                Application.Current.Shutdown();
            }
        }
        #endregion

        #region VARIABLES  
        /// <summary>
        /// Panel with the user options.
        /// </summary>
        private StackPanel stkUsersOptions;
        /// <summary>
        /// Image button to add a user.
        /// </summary>
        private Image imgAddUser;
        /// <summary>
        /// Image button to change a user password.
        /// </summary>
        private Image imgPasswordUser;
        /// <summary>
        /// Image button to remove a user.
        /// </summary>
        private Image imgRemoveUser;
        /// <summary>
        /// Manage users, from database. Constant manage.
        /// </summary>
        public UserManagementAccess gobjUserManage;
        #endregion

        #region USER METHODS
        /// <summary>
        /// When form is loaded.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Event.</param>
        private void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Mouse down in add user.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Event.</param>
        private void imgAddUser_MouseDown(object sender, MouseButtonEventArgs e)
        {
            //Declare and defie the add user window.
            WindowAddUser objEdit = new WindowAddUser(ref this.gobjUserManage, 
                InterfaceLanguage.English, WindowTheme.BlueWindowsXP);
            //Show edit.
            objEdit.ShowDialog();
            //Close the edit window.
            objEdit.Close();
        }

        /// <summary>
        /// Mouse down in password user.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Event.</param>
        private void imgPasswordUser_MouseDown(object sender, MouseButtonEventArgs e)
        {
            //Declare and defie the password user window.
            WindowPasswordUser objEdit = new WindowPasswordUser(ref this.gobjUserManage, 
                InterfaceLanguage.English, WindowTheme.BlueWindowsXP);
            //Show edit.
            objEdit.ShowDialog();
            //Close the edit window.
            objEdit.Close();
        }

        /// <summary>
        /// Mouse down in remove user.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Event.</param>
        private void imgRemoveUser_MouseDown(object sender, MouseButtonEventArgs e)
        {
            //Declare and defie the remove user window.
            WindowRemoveUser objEdit = new WindowRemoveUser(ref this.gobjUserManage, 
                InterfaceLanguage.English, WindowTheme.BlueWindowsXP);
            //Show edit.
            objEdit.ShowDialog();
            //Close the edit window.
            objEdit.Close();
        }
        #endregion
    }
}
