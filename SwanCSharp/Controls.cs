using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using SwanCSharp.Users;
using Bitmap = System.Drawing.Bitmap;

namespace SwanCSharp_Controls
{
    /// <summary>
    /// Colours of the windows.
    /// </summary>
    public enum WindowTheme
    {
        BlueWindowsXP
    }

    /// <summary>
    /// Language of the captions.
    /// </summary>
    public enum InterfaceLanguage
    {
        English
    }

    /// <summary>
    /// Where the splash shows its second image.
    /// </summary>
    public enum PositionSecondaryImageSplash
    {
        Center
    }

    /// <summary>
    /// Borderless window with its own title bar, in the theme's colours, above MainGrid.
    /// </summary>
    public class WindowBase : Window
    {
        /// <summary>
        /// Where the watermark stands in MainGrid.
        /// </summary>
        public enum WaterMarkStartPosition
        {
            Center
        }

        /// <summary>
        /// The client area, that callers add to.
        /// </summary>
        public Grid MainGrid { get; } = new Grid();

        private WindowTheme menuTheme;
        private bool mblnMoveable;
        private DockPanel mobjTitleBar = new DockPanel();
        private StackPanel mobjTitleButtons = new StackPanel { Orientation = Orientation.Horizontal };
        private Image imgIcon = new Image { Width = 16, Height = 16, Margin = new Thickness(4, 0, 4, 0) };
        private TextBlock txtTitle = new TextBlock { VerticalAlignment = VerticalAlignment.Center, FontWeight = FontWeights.Bold };
        private StackPanel mobjRows;

        /// <summary>
        /// Makes the window, with or without its title bar.
        /// </summary>
        public WindowBase(WindowTheme penuTheme, bool pblnShowTitleBar)
        {
            menuTheme = penuTheme;
            // Blue Windows XP: a blue title bar and frame around a beige client area.
            WindowStyle = WindowStyle.None;
            Background = new SolidColorBrush(Color.FromRgb(236, 233, 216));
            BorderBrush = new SolidColorBrush(Color.FromRgb(0, 84, 227));
            BorderThickness = new Thickness(3);
            mobjTitleBar.Background = new LinearGradientBrush(Color.FromRgb(0, 88, 238), Color.FromRgb(61, 149, 255), 90);
            mobjTitleBar.Height = 28;
            mobjTitleBar.Visibility = pblnShowTitleBar ? Visibility.Visible : Visibility.Collapsed;
            mobjTitleBar.MouseLeftButtonDown += (pobjSender, pobjArgs) =>
            {
                if (mblnMoveable)
                {
                    DragMove();
                }
            };
            // The buttons on the right, the icon on the left, the title between them.
            DockPanel.SetDock(mobjTitleButtons, Dock.Right);
            mobjTitleBar.Children.Add(mobjTitleButtons);
            mobjTitleBar.Children.Add(imgIcon);
            mobjTitleBar.Children.Add(txtTitle);
            DockPanel lobjRoot = new DockPanel();
            DockPanel.SetDock(mobjTitleBar, Dock.Top);
            lobjRoot.Children.Add(mobjTitleBar);
            lobjRoot.Children.Add(MainGrid);
            Content = lobjRoot;
        }

        /// <summary>
        /// Sets the title and its colour.
        /// </summary>
        public void SetWindowTitle(string pstrTitle, Brush pobjColor)
        {
            Title = pstrTitle;
            txtTitle.Text = pstrTitle;
            txtTitle.Foreground = pobjColor;
        }

        /// <summary>
        /// Puts a button that closes the window on the title bar.
        /// </summary>
        public void ShowCloseButton()
        {
            AddTitleButton("r", (pobjSender, pobjArgs) => Close());
        }

        /// <summary>
        /// Puts a button that maximizes and restores the window on the title bar.
        /// </summary>
        public void ShowMaximizeButton()
        {
            AddTitleButton("1", (pobjSender, pobjArgs) => WindowState = WindowState == WindowState.Maximized ? WindowState.Normal : WindowState.Maximized);
        }

        /// <summary>
        /// Puts a button that minimizes the window on the title bar.
        /// </summary>
        public void ShowMinimizeButton()
        {
            AddTitleButton("0", (pobjSender, pobjArgs) => WindowState = WindowState.Minimized);
        }

        private void AddTitleButton(string pstrGlyph, RoutedEventHandler pobjClick)
        {
            // Each new button goes left of those before it; the glyphs are Marlett's.
            Button lobjButton = new Button { Content = pstrGlyph, FontFamily = new FontFamily("Marlett"), Width = 22, Height = 22, Margin = new Thickness(0, 0, 2, 0) };
            lobjButton.Click += pobjClick;
            mobjTitleButtons.Children.Insert(0, lobjButton);
        }

        /// <summary>
        /// Lets the title bar drag the window, or not.
        /// </summary>
        public void IsMoveable(bool pblnMoveable)
        {
            mblnMoveable = pblnMoveable;
        }

        /// <summary>
        /// Sets the icon of the title bar and of the window.
        /// </summary>
        public void SetIconWindowTitle(Bitmap pobjIcon)
        {
            imgIcon.Source = ToImageSource(pobjIcon);
            Icon = imgIcon.Source;
        }

        /// <summary>
        /// Puts the image, faded, behind the rest of MainGrid, with those margins.
        /// </summary>
        public void ShowWaterMark(Bitmap pobjImage, int pintWidth, int pintHeight, WaterMarkStartPosition penuPosition, int pintLeft, int pintTop, int pintRight, int pintBottom)
        {
            MainGrid.Children.Insert(0, new Image { Source = ToImageSource(pobjImage), Width = pintWidth, Height = pintHeight, Opacity = 0.15, Margin = new Thickness(pintLeft, pintTop, pintRight, pintBottom) });
        }

        /// <summary>
        /// The bitmap as an image that WPF shows.
        /// </summary>
        protected static ImageSource ToImageSource(Bitmap pobjBitmap)
        {
            MemoryStream lobjStream = new MemoryStream();
            pobjBitmap.Save(lobjStream, System.Drawing.Imaging.ImageFormat.Png);
            lobjStream.Position = 0;
            return BitmapFrame.Create(lobjStream);
        }

        /// <summary>
        /// Adds a row to the client area, below the ones before it.
        /// </summary>
        protected T AddRow<T>(T pobjElement) where T : FrameworkElement
        {
            if (mobjRows == null)
            {
                mobjRows = new StackPanel { Margin = new Thickness(10) };
                MainGrid.Children.Add(mobjRows);
            }
            pobjElement.Margin = new Thickness(0, 0, 0, 6);
            mobjRows.Children.Add(pobjElement);
            return pobjElement;
        }

        /// <summary>
        /// Adds a labelled field.
        /// </summary>
        protected T AddField<T>(string pstrCaption) where T : Control, new()
        {
            AddRow(new Label { Content = pstrCaption, Padding = new Thickness(0) });
            return AddRow(new T { Width = 220 });
        }

        /// <summary>
        /// Adds OK, that runs pobjOk, and Cancel, that closes the window; the window then fits
        /// its rows.
        /// </summary>
        protected void AddButtons(RoutedEventHandler pobjOk, bool pblnCancel)
        {
            StackPanel lobjButtons = AddRow(new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right });
            Button lobjOk = new Button { Content = "OK", Width = 75, IsDefault = true };
            lobjOk.Click += pobjOk;
            lobjButtons.Children.Add(lobjOk);
            if (pblnCancel)
            {
                lobjButtons.Children.Add(new Button { Content = "Cancel", Width = 75, IsCancel = true, Margin = new Thickness(6, 0, 0, 0) });
            }
            SizeToContent = SizeToContent.WidthAndHeight;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
        }

        /// <summary>
        /// Closes the window when the action worked, else shows what failed.
        /// </summary>
        protected void CloseOrShowError(bool pblnResult, string pstrFailure)
        {
            if (pblnResult)
            {
                Close();
            }
            else
            {
                new WindowError(Title, pstrFailure, menuTheme).ShowDialog();
            }
        }
    }

    /// <summary>
    /// Shows the text and the images, and closes itself after the seconds.
    /// </summary>
    public class WindowSplash : WindowBase
    {
        /// <summary>
        /// Makes the splash; the second image may be null.
        /// </summary>
        public WindowSplash(string pstrText, int pintHeight, int pintWidth, int pintImageWidth, Bitmap pobjImage, Bitmap pobjSecondaryImage, PositionSecondaryImageSplash penuPosition, int pintSeconds, bool pblnTopMost, WindowTheme penuTheme)
            : base(penuTheme, false)
        {
            Height = pintHeight;
            Width = pintWidth;
            Topmost = pblnTopMost;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            AddRow(new Image { Source = ToImageSource(pobjImage), Width = pintImageWidth });
            if (pobjSecondaryImage != null)
            {
                AddRow(new Image { Source = ToImageSource(pobjSecondaryImage) });
            }
            AddRow(new TextBlock { Text = pstrText, TextAlignment = TextAlignment.Center });
            DispatcherTimer lobjTimer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(pintSeconds) };
            lobjTimer.Tick += (pobjSender, pobjArgs) =>
            {
                lobjTimer.Stop();
                Close();
            };
            Loaded += (pobjSender, pobjArgs) => lobjTimer.Start();
        }
    }

    /// <summary>
    /// Shows a message and an OK button.
    /// </summary>
    public class WindowError : WindowBase
    {
        /// <summary>
        /// Makes the window with that title and message.
        /// </summary>
        public WindowError(string pstrTitle, string pstrMessage, WindowTheme penuTheme)
            : base(penuTheme, true)
        {
            SetWindowTitle(pstrTitle, Brushes.White);
            AddRow(new TextBlock { Text = pstrMessage });
            AddButtons((pobjSender, pobjArgs) => Close(), false);
        }
    }

    /// <summary>
    /// Logs a user in; closes after one try, and the caller reads LoggedIn.
    /// </summary>
    public class WindowLoginUser : WindowBase
    {
        /// <summary>
        /// Makes the window for those users.
        /// </summary>
        public WindowLoginUser(ref UserManagementAccess pobjUsers, InterfaceLanguage penuLanguage, WindowTheme penuTheme)
            : base(penuTheme, true)
        {
            UserManagementAccess lobjUsers = pobjUsers;
            SetWindowTitle("Login", Brushes.White);
            TextBox txtUserName = AddField<TextBox>("User name:");
            PasswordBox txtPassword = AddField<PasswordBox>("Password:");
            AddButtons((pobjSender, pobjArgs) =>
            {
                lobjUsers.Login(txtUserName.Text, txtPassword.Password);
                Close();
            }, true);
        }
    }

    /// <summary>
    /// Adds a user.
    /// </summary>
    public class WindowAddUser : WindowBase
    {
        /// <summary>
        /// Makes the window for those users.
        /// </summary>
        public WindowAddUser(ref UserManagementAccess pobjUsers, InterfaceLanguage penuLanguage, WindowTheme penuTheme)
            : base(penuTheme, true)
        {
            UserManagementAccess lobjUsers = pobjUsers;
            SetWindowTitle("User add", Brushes.White);
            TextBox txtUserName = AddField<TextBox>("User name:");
            PasswordBox txtPassword = AddField<PasswordBox>("Password:");
            TextBox txtDescription = AddField<TextBox>("Description:");
            ComboBox cboProfile = AddField<ComboBox>("Profile:");
            cboProfile.ItemsSource = Enum.GetValues(typeof(UserProfiles));
            cboProfile.SelectedIndex = 0;
            AddButtons((pobjSender, pobjArgs) => CloseOrShowError(lobjUsers.UserAdd(txtUserName.Text, txtPassword.Password, txtDescription.Text, (UserProfiles)cboProfile.SelectedItem), "The user could not be added: the name is empty or taken"), true);
        }
    }

    /// <summary>
    /// Changes a user's password.
    /// </summary>
    public class WindowPasswordUser : WindowBase
    {
        /// <summary>
        /// Makes the window for those users.
        /// </summary>
        public WindowPasswordUser(ref UserManagementAccess pobjUsers, InterfaceLanguage penuLanguage, WindowTheme penuTheme)
            : base(penuTheme, true)
        {
            UserManagementAccess lobjUsers = pobjUsers;
            SetWindowTitle("User password change", Brushes.White);
            TextBox txtUserName = AddField<TextBox>("User name:");
            PasswordBox txtPassword = AddField<PasswordBox>("New password:");
            AddButtons((pobjSender, pobjArgs) => CloseOrShowError(lobjUsers.UserPasswordChange(txtUserName.Text, txtPassword.Password), "The password could not be changed: there is no such user"), true);
        }
    }

    /// <summary>
    /// Removes a user.
    /// </summary>
    public class WindowRemoveUser : WindowBase
    {
        /// <summary>
        /// Makes the window for those users.
        /// </summary>
        public WindowRemoveUser(ref UserManagementAccess pobjUsers, InterfaceLanguage penuLanguage, WindowTheme penuTheme)
            : base(penuTheme, true)
        {
            UserManagementAccess lobjUsers = pobjUsers;
            SetWindowTitle("User remove", Brushes.White);
            TextBox txtUserName = AddField<TextBox>("User name:");
            AddButtons((pobjSender, pobjArgs) => CloseOrShowError(lobjUsers.UserRemove(txtUserName.Text), "The user could not be removed: there is no such user"), true);
        }
    }
}
