using System;
using System.Linq;

namespace SwanCSharp
{
    /// <summary>
    /// Checks on text.
    /// </summary>
    public static class Validations
    {
        /// <summary>
        /// True when the string is not empty and every character is a hexadecimal digit.
        /// </summary>
        public static bool HexadecimalInString(string pstrText)
        {
            return pstrText.Length > 0 && pstrText.All(Uri.IsHexDigit);
        }
    }
}
