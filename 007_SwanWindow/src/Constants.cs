//Using Theme.
using SwanCSharp_Controls;

namespace SwanWindow
{
    /// <summary>
    /// Class of constants to set multiuse things inside the Swann.
    /// </summary>
    public class Constants
    {
        //Name of application.
        public const string APPLICATION_NAME = "SwanWindow";
        //Version of the application.
        public const string APPLICATION_VERSION = "1.0";
        //Set the Theme for the application without windows buttons.
        public const WindowTheme APPLICATION_THEME = WindowTheme.BlueWindowsXP;
    }
}
