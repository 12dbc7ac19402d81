using System.Drawing;
using System.Resources;

namespace SwanWindow.Properties
{
    /// <summary>
    /// The images of Resources.resx.
    /// </summary>
    internal static class Resources
    {
        private static ResourceManager mobjManager = new ResourceManager("SwanWindow.Properties.Resources", typeof(Resources).Assembly);

        internal static Bitmap SwanCSharp_Solo_Logo_Pequeno => (Bitmap)mobjManager.GetObject("SwanCSharp_Solo_Logo_Pequeno");
        internal static Bitmap SwanCSharp_Marca_Agua_Grande => (Bitmap)mobjManager.GetObject("SwanCSharp_Marca_Agua_Grande");
        internal static Bitmap Powered_SwanCSharp => (Bitmap)mobjManager.GetObject("Powered_SwanCSharp");
        internal static Icon AddUser => (Icon)mobjManager.GetObject("AddUser");
        internal static Icon PasswordUser => (Icon)mobjManager.GetObject("PasswordUser");
        internal static Icon RemoveUser => (Icon)mobjManager.GetObject("RemoveUser");
    }
}
