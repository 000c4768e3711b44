using System;
using System.Globalization;

namespace FENLETEC.Classes
{
    /// <summary>
    /// Zamiana dat programu na tekst daty bazy danych i z powrotem.
    /// </summary>
    public static class Convertions
    {
        /// <summary>
        /// Data jako tekst daty bazy danych "yyyy-MM-dd".
        /// </summary>
        public static string DateRToM(DateTime data)
        {
            return data.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Tekst daty z bazy danych ("yyyy-MM-dd" lub data odczytana z tabeli) jako data.
        /// </summary>
        public static DateTime DateMToR(string data)
        {
            return DateTime.Parse(data, CultureInfo.CurrentCulture);
        }
    }
}
