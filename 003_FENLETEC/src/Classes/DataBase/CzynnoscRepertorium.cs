/*
 * Models one repertory activity: DaneCzynnosci holds the czynnosc row, CzynnoscRepertorium adds
 * its clients, kinds and fees, and ListaCzynnosciRepertorium loads lists of activities through one
 * shared SELECT with different WHERE or JOIN clauses. Save and Delete do not run anything
 * themselves; they build a Queries batch that the caller executes. Save takes new ids from a
 * shared OstatnieId and advances its counters in memory, so the caller writes that object back
 * only after the batch has run, as OldRepParser.GetDocuments does. If the batch is dropped,
 * OstatnieId.Abort restores the counters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using FENLETEC.DataBase;
using FENLETEC.DB;

namespace FENLETEC.Classes.DataBase
{
    /// <summary>
    /// Dane czynności repertorium (wiersz tabeli czynnosc).
    /// </summary>
    public class DaneCzynnosci
    {
        public long IdCzynnosci { get; set; }
        public string NumerRepertorium { get; set; }
        /// <summary>
        /// Data w repertorium; DateTime.MinValue (NULL w bazie), dopóki czynność czeka na przyjęcie.
        /// </summary>
        public DateTime Data { get; set; }
        public string Tytul { get; set; }
        public string Tresc { get; set; }
        public DateTime ZnacznikCzasu { get; set; }
        public StatusCzynnosci.Typ Status { get; set; }
        public long IdUslugodawcy { get; set; }
        public long NumerAktu { get; set; }
    }

    /// <summary>
    /// Czynność repertorium z klientami, rodzajami i opłatami.
    /// </summary>
    public class CzynnoscRepertorium
    {
        public DaneCzynnosci Dane { get; } = new DaneCzynnosci();
        public List<KlientArchiwum> Klienci { get; } = new List<KlientArchiwum>();
        public ListaRodzajow Rodzaje { get; } = new ListaRodzajow();
        public ListaOplat Oplaty { get; } = new ListaOplat();

        public CzynnoscRepertorium()
        {
        }

        internal CzynnoscRepertorium(DataRow w)
        {
            Dane.IdCzynnosci = Convert.ToInt64(w["id_czynnosci"]);
            Dane.NumerRepertorium = w["numer_repertorium"].ToString();
            Dane.Data = Sql.Data(w["data"]);
            Dane.Tytul = w["tytul"].ToString();
            Dane.Tresc = w["tresc"].ToString();
            Dane.ZnacznikCzasu = Sql.Data(w["znacznik_czasu"]);
            // A stored status with no matching named member still casts without error and keeps
            // its number.
            Dane.Status = (StatusCzynnosci.Typ)Convert.ToInt32(w["status"]);
            Dane.IdUslugodawcy = Convert.ToInt64(w["id_uslugodawcy"]);
            Dane.NumerAktu = Convert.ToInt64(w["numer_aktu"]);
        }

        /// <summary>
        /// Kwerendy zapisujące czynność z klientami, rodzajami i opłatami; identyfikatory bierze
        /// z ostatnieId i przesuwa je na następne.
        /// </summary>
        public Queries Save(OstatnieId ostatnieId, string numerRepertorium)
        {
            // Post-increment: the activity gets the counter's current value and the counter moves
            // one past it, e.g. counter 100 gives id 100 and leaves 101. Arguments are evaluated
            // before this runs, so a caller that builds numerRepertorium from
            // ostatnieId.IdCzynnosci embeds this same id.
            Dane.IdCzynnosci = ostatnieId.IdCzynnosci++;
            Dane.NumerRepertorium = numerRepertorium;
            // The id is kept in a local so every following statement links to the same activity.
            long id = Dane.IdCzynnosci;

            Queries kwerendy = new Queries("INSERT INTO czynnosc (id_czynnosci, numer_repertorium, data, tytul, tresc, znacznik_czasu, status, id_uslugodawcy, numer_aktu) VALUES ("
                + Sql.Wartosci(id, Dane.NumerRepertorium, Dane.Data, Dane.Tytul, Dane.Tresc, Dane.ZnacznikCzasu, Dane.Status, Dane.IdUslugodawcy, Dane.NumerAktu) + ")");
            foreach (KlientArchiwum k in Klienci)
            {
                // Client Save must come first: it assigns k.IdKlienta, which the link row on the
                // next line reads.
                kwerendy.Add(k.Save(ostatnieId));
                kwerendy.Add("INSERT INTO powiazanie_czynnosc_klient (id_czynnosci, id_klienta) VALUES (" + Sql.Wartosci(id, k.IdKlienta) + ")");
            }
            // Rodzaje.Save begins with a DELETE of this id's links; for a freshly numbered
            // activity it matches nothing and only the INSERTs take effect.
            kwerendy.AddRange(Rodzaje.Save(id));
            // Each fee draws its own id from ostatnieId.IdOplaty and is tied to this activity by
            // id.
            foreach (Oplata o in Oplaty)
                kwerendy.Add(o.Save(id, ostatnieId));
            return kwerendy;
        }

        /// <summary>
        /// Kwerendy usuwające czynność, jej opłaty i powiązania.
        /// </summary>
        public Queries Delete()
        {
            // The same formatted id is used in all five statements; the wypis link is removed
            // whether the activity is the act side or the wypis side.
            string id = Sql.Wartosc(Dane.IdCzynnosci);
            return new Queries(new string[] {
                "DELETE FROM czynnosc WHERE id_czynnosci = " + id,
                "DELETE FROM oplata WHERE id_czynnosci = " + id,
                "DELETE FROM powiazanie_czynnosc_wypis WHERE id_czynnosci = " + id + " OR id_wypisu = " + id,
                "DELETE FROM powiazanie_czynnosc_rodzaj WHERE id_czynnosci = " + id,
                "DELETE FROM powiazanie_czynnosc_klient WHERE id_czynnosci = " + id });
        }

        /// <summary>
        /// Dodaje rodzaje czynności zapisane w bazie danych, których brak na liście.
        /// </summary>
        public void ComplementRodzaje()
        {
            // The join supplies czy_nadrzedny, so each Rodzaj built from a row carries its stored
            // primary flag. Only kinds whose id is not already on the list are appended, so
            // entries already in memory, and their CzyNadrzedny, take precedence over stored ones.
            foreach (DataRow w in BD.SBD.ExQueryDT("SELECT r.id_rodzaju, r.numer, r.nazwa, r.status, p.czy_nadrzedny FROM powiazanie_czynnosc_rodzaj p JOIN rodzaj r ON r.id_rodzaju = p.id_rodzaju WHERE p.id_czynnosci = @p0", Dane.IdCzynnosci).Rows)
            {
                Rodzaj r = new Rodzaj(w);
                if (!Rodzaje.Exists(x => x.IdRodzaju == r.IdRodzaju))
                    Rodzaje.Add(r);
            }
        }
    }

    /// <summary>
    /// Lista czynności repertorium wczytana z bazy danych.
    /// </summary>
    public class ListaCzynnosciRepertorium : List<CzynnoscRepertorium>
    {
        static ListaCzynnosciRepertorium Create(string warunek, params object[] wartosci)
        {
            ListaCzynnosciRepertorium lista = new ListaCzynnosciRepertorium();
            // warunek is pasted into the SQL text while wartosci fill @p0, @p1 and so on by
            // position. DISTINCT keeps one row per activity when a JOIN condition matches several
            // link rows; results are ordered by date, then id.
            foreach (DataRow w in BD.SBD.ExQueryDT("SELECT DISTINCT c.id_czynnosci, c.numer_repertorium, c.data, c.tytul, c.tresc, c.znacznik_czasu, c.status, c.id_uslugodawcy, c.numer_aktu FROM czynnosc c " + warunek + " ORDER BY c.data, c.id_czynnosci", wartosci).Rows)
                lista.Add(new CzynnoscRepertorium(w));
            return lista;
        }

        /// <summary>
        /// Czynności czekające na przyjęcie do repertorium (bez daty), z klientami.
        /// </summary>
        public static ListaCzynnosciRepertorium CreateWaiting()
        {
            // One extra query per activity loads its clients in id order; lists from the other
            // factory methods leave Klienci empty.
            ListaCzynnosciRepertorium lista = Create("WHERE c.data IS NULL");
            foreach (CzynnoscRepertorium c in lista)
                foreach (DataRow w in BD.SBD.ExQueryDT("SELECT k.id_klienta, k.typ, k.imie, k.nazwisko, k.nazwa, k.dodatkowe_informacje, k.walidacja FROM klient_archiwum k JOIN powiazanie_czynnosc_klient p ON p.id_klienta = k.id_klienta WHERE p.id_czynnosci = @p0 ORDER BY k.id_klienta", c.Dane.IdCzynnosci).Rows)
                    c.Klienci.Add(new KlientArchiwum(w));
            return lista;
        }

        /// <summary>
        /// Czynności z datą od-do włącznie.
        /// </summary>
        public static ListaCzynnosciRepertorium CreateCzyPomiedzy(DateTime od, DateTime @do)
        {
            // Both bounds are cut to midnight and BETWEEN includes both ends.
            return Create("WHERE c.data BETWEEN @p0 AND @p1", od.Date, @do.Date);
        }

        /// <summary>
        /// Wypisy powiązane z aktem, z datą od-do włącznie.
        /// </summary>
        public static ListaCzynnosciRepertorium CreatePowWyp(DateTime od, DateTime @do)
        {
            // The join is on id_wypisu, so only activities that are the wypis side of a link are
            // returned, filtered by their own date.
            return Create("JOIN powiazanie_czynnosc_wypis p ON p.id_wypisu = c.id_czynnosci WHERE c.data BETWEEN @p0 AND @p1", od.Date, @do.Date);
        }

        /// <summary>
        /// Czynności z datą od-do włącznie, którym przypisano dany rodzaj.
        /// </summary>
        public static ListaCzynnosciRepertorium CreateZStat(DateTime od, DateTime @do, Rodzaj rodzaj)
        {
            // Matches the kind whether or not it is the activity's primary one.
            return Create("JOIN powiazanie_czynnosc_rodzaj p ON p.id_czynnosci = c.id_czynnosci WHERE c.data BETWEEN @p0 AND @p1 AND p.id_rodzaju = @p2", od.Date, @do.Date, rodzaj.IdRodzaju);
        }
    }
}
