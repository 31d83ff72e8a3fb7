namespace MyTV
{
    static class StringExtension
    {
        /// <summary>
        /// The string with its first letter raised; an empty string comes back empty.
        /// </summary>
        public static string ToUpperFirstLetter(this string sText)
        {
            if (sText.Length == 0)
                return sText;

            return char.ToUpper(sText[0]) + sText.Substring(1);
        }
    }
}
