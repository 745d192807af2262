namespace DBWrapper.Parsers.Helpers
{
    internal static class StringHelper
    {
        /// <summary>
        /// Capitalizes the first letter of each word: "max server memory" gives "Max Server Memory".
        /// </summary>
        internal static string ToCapital(string text)
        {
            if (string.IsNullOrEmpty(text))
                return text;

            char[] chars = text.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
                if (i == 0 || chars[i - 1] == ' ')
                    chars[i] = char.ToUpper(chars[i]);
            return new string(chars);
        }
    }
}
