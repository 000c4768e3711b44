using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FENLETEC.DB;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace FENLETEC.Tests
{
    /// <summary>
    /// Helpers of the tests: a clean database, private members of the forms, modal windows closed.
    /// </summary>
    static class Pomoc
    {
        public const string Serwer = "127.0.0.1", Baza = "fenletec", Uzytkownik = "fenletec", Haslo = "<password>";

        static readonly string[] Tabele = { "czynnosc", "oplata", "klient_archiwum", "powiazanie_czynnosc_klient", "powiazanie_czynnosc_rodzaj", "powiazanie_czynnosc_wypis", "faktura", "powiazanie_czynnosc_faktura", "uslugodawca" };

        /// <summary>
        /// Points BD.SBD at a new connection of the given driver, empties the repertorium tables and
        /// resets the counters.
        /// </summary>
        public static BD Wyczysc(DBType typ = DBType.MySQLNet)
        {
            BD.SBD = new BD(typ, Serwer, Baza, Uzytkownik, Haslo);
            foreach (string tabela in Tabele)
                BD.SBD.ExNonQuery("DELETE FROM " + tabela);
            BD.SBD.ExNonQuery("UPDATE ostatnie_id SET id_czynnosci = 1, id_klienta_archiwum = 1, id_oplaty = 1, rodzina_oplat = 1, data_repertorium = '2011-01-01'");
            return BD.SBD;
        }

        public static string Dane(string nazwa)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", nazwa);
        }

        public static T Pole<T>(object obiekt, string nazwa)
        {
            return (T)obiekt.GetType().GetField(nazwa, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(obiekt);
        }

        /// <summary>
        /// Calls a private event handler of a form or control.
        /// </summary>
        public static void Wywolaj(object obiekt, string metoda)
        {
            obiekt.GetType().GetMethod(metoda, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(obiekt, new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// Runs an action, closing each modal window (dialog, message box) it shows; returns their types.
        /// An Open dialog is first given the file plik, when there is one.
        /// </summary>
        public static List<Type> ZamykajOkna(Action akcja, string plik = null)
        {
            List<Type> pokazane = new List<Type>();
            Timer zegar = new Timer { Interval = 100 };
            zegar.Tick += (s, e) =>
            {
                foreach (Form okno in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    pokazane.Add(okno.GetType());
                    if (plik != null && okno.Text == "Open")
                    {
                        okno.Controls.OfType<ComboBox>().ElementAt(1).Text = plik;
                        okno.Controls.OfType<Button>().Single(b => b.Text == "Open").PerformClick();
                    }
                    okno.Close();
                }
            };
            zegar.Start();
            try
            {
                akcja();
            }
            finally
            {
                zegar.Dispose();
            }
            return pokazane;
        }
    }
}
