/*
 * Archived client attached to an activity, built in memory or from a klient_archiwum row and
 * turned into one INSERT statement by Save.
 */
using System.Data;

namespace FENLETEC.Classes.DataBase
{
    /// <summary>
    /// Klient zapisany przy czynności (tabela klient_archiwum).
    /// </summary>
    public class KlientArchiwum
    {
        public long IdKlienta { get; set; }
        public string Typ { get; set; }
        public string Imie { get; set; }
        public string Nazwisko { get; set; }
        public string Nazwa { get; set; }
        public string DodatkoweInformacje { get; set; }
        public string Walidacja { get; set; }

        public KlientArchiwum()
        {
        }

        internal KlientArchiwum(DataRow w)
        {
            // A NULL id_klienta makes Convert.ToInt64 throw, while NULL text columns become empty
            // strings through ToString.
            IdKlienta = System.Convert.ToInt64(w["id_klienta"]);
            Typ = w["typ"].ToString();
            Imie = w["imie"].ToString();
            Nazwisko = w["nazwisko"].ToString();
            Nazwa = w["nazwa"].ToString();
            DodatkoweInformacje = w["dodatkowe_informacje"].ToString();
            Walidacja = w["walidacja"].ToString();
        }

        /// <summary>
        /// Kwerenda zapisująca klienta pod identyfikatorem ostatnieId.IdKlientaArchiwum, który
        /// przesuwa na następny.
        /// </summary>
        public string Save(OstatnieId ostatnieId)
        {
            // Any earlier id is overwritten by the counter's current value before the counter
            // advances, so saving one object twice yields two inserts with different ids, and the
            // object keeps the later one.
            IdKlienta = ostatnieId.IdKlientaArchiwum++;
            return "INSERT INTO klient_archiwum (id_klienta, typ, imie, nazwisko, nazwa, dodatkowe_informacje, walidacja) VALUES ("
                + Sql.Wartosci(IdKlienta, Typ, Imie, Nazwisko, Nazwa, DodatkoweInformacje, Walidacja) + ")";
        }
    }
}
