using System;
using System.Globalization;
using System.Linq;

namespace FENLETEC.Classes.DataBase
{
    /// <summary>
    /// Zapis wartości jako literałów SQL dla kwerend zwracanych jako tekst (Save, Delete).
    /// </summary>
    internal static class Sql
    {
        /// <summary>
        /// Tekst w apostrofach z podwojonymi apostrofami i ukośnikami, liczby w zapisie
        /// niezależnym od ustawień regionalnych; null i DateTime.MinValue jako NULL.
        /// </summary>
        internal static string Wartosc(object wartosc)
        {
            if (wartosc == null || (wartosc is DateTime && (DateTime)wartosc == DateTime.MinValue))
                return "NULL";
            if (wartosc is string)
                return "'" + ((string)wartosc).Replace("\\", "\\\\").Replace("'", "''") + "'";
            if (wartosc is DateTime)
                return "'" + ((DateTime)wartosc).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'";
            if (wartosc is bool)
                return (bool)wartosc ? "1" : "0";
            if (wartosc is Enum)
                return Convert.ToInt32(wartosc).ToString();
            return Convert.ToString(wartosc, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Lista wartości rozdzielona przecinkami, do VALUES (...).
        /// </summary>
        internal static string Wartosci(params object[] wartosci)
        {
            return string.Join(", ", wartosci.Select(Wartosc));
        }

        /// <summary>
        /// Data z wiersza tabeli; NULL daje DateTime.MinValue.
        /// </summary>
        internal static DateTime Data(object wartosc)
        {
            return wartosc == null || wartosc is DBNull ? DateTime.MinValue : Convert.ToDateTime(wartosc);
        }
    }
}
