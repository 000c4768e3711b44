/*
 * Activity kinds: Rodzaj is one entry of the rodzaj dictionary together with whether it is the
 * primary kind of an activity. ListaDostepnychRodzajow loads the whole dictionary, and
 * ListaRodzajow holds the kinds of one activity and rewrites its links.
 */
using System;
using System.Collections.Generic;
using System.Data;
using FENLETEC.DataBase;
using FENLETEC.DB;

namespace FENLETEC.Classes.DataBase
{
    /// <summary>
    /// Rodzaj czynności ze słownika rodzaj, przypisany do czynności jako nadrzędny lub nie.
    /// </summary>
    public class Rodzaj
    {
        public long IdRodzaju { get; set; }
        public int Numer { get; set; }
        public string Nazwa { get; set; }
        public StatusRodzaju.Typ Status { get; set; }
        public bool CzyNadrzedny { get; set; }

        public Rodzaj()
        {
        }

        /// <summary>
        /// Copying a dictionary entry lets a caller set CzyNadrzedny on the copy, as OldRepParser
        /// does, without changing the shared entry.
        /// </summary>
        public Rodzaj(Rodzaj rodzaj)
        {
            IdRodzaju = rodzaj.IdRodzaju;
            Numer = rodzaj.Numer;
            Nazwa = rodzaj.Nazwa;
            Status = rodzaj.Status;
            CzyNadrzedny = rodzaj.CzyNadrzedny;
        }

        internal Rodzaj(DataRow w)
        {
            IdRodzaju = Convert.ToInt64(w["id_rodzaju"]);
            Numer = Convert.ToInt32(w["numer"]);
            Nazwa = w["nazwa"].ToString();
            Status = (StatusRodzaju.Typ)Convert.ToInt32(w["status"]);
            // The dictionary query has no czy_nadrzedny column, so entries from
            // ListaDostepnychRodzajow.Create keep false, while the join in ComplementRodzaje
            // supplies the flag.
            if (w.Table.Columns.Contains("czy_nadrzedny"))
                CzyNadrzedny = Convert.ToInt32(w["czy_nadrzedny"]) != 0;
        }

        public override string ToString()
        {
            return Nazwa;
        }
    }

    /// <summary>
    /// Rodzaje przypisane do jednej czynności.
    /// </summary>
    public class ListaRodzajow : List<Rodzaj>
    {
        /// <summary>
        /// Kwerendy zastępujące powiązania czynności z rodzajami tymi z listy.
        /// </summary>
        public Queries Save(long idCzynnosci)
        {
            // Deleting first and then inserting one row per entry leaves the stored links exactly
            // matching the list; an empty list removes every link of the activity.
            Queries kwerendy = new Queries("DELETE FROM powiazanie_czynnosc_rodzaj WHERE id_czynnosci = " + Sql.Wartosc(idCzynnosci));
            foreach (Rodzaj r in this)
                kwerendy.Add("INSERT INTO powiazanie_czynnosc_rodzaj (id_czynnosci, id_rodzaju, czy_nadrzedny) VALUES (" + Sql.Wartosci(idCzynnosci, r.IdRodzaju, r.CzyNadrzedny) + ")");
            return kwerendy;
        }
    }

    /// <summary>
    /// Słownik wszystkich rodzajów czynności.
    /// </summary>
    public class ListaDostepnychRodzajow : List<Rodzaj>
    {
        public static ListaDostepnychRodzajow Create()
        {
            ListaDostepnychRodzajow lista = new ListaDostepnychRodzajow();
            foreach (DataRow w in BD.SBD.ExQueryDT("SELECT id_rodzaju, numer, nazwa, status FROM rodzaj ORDER BY numer, id_rodzaju").Rows)
                lista.Add(new Rodzaj(w));
            return lista;
        }

        /// <returns>Rodzaj o podanym identyfikatorze lub null</returns>
        public Rodzaj Get(long idRodzaju)
        {
            // Find returns the first entry with that id, or null when none matches.
            return Find(r => r.IdRodzaju == idRodzaju);
        }
    }
}
