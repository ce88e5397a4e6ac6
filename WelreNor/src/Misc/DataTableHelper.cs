using System;
using System.Data;

namespace WelreNor.Misc
{
    public static class DataTableHelper
    {
        /// <summary>
        /// The text of one column from every row; null and DBNull cells give "".
        /// </summary>
        public static string[] GetTextField(DataTable dt, string fieldName)
        {
            string[] texts = new string[dt.Rows.Count];
            for (int i = 0; i < texts.Length; i++)
            {
                texts[i] = ConvertEx.ToString(dt.Rows[i][fieldName]);
            }
            return texts;
        }
    }
}
