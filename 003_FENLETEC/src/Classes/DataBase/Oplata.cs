/*
 * Fee of an activity, holding one property per column of the oplata table; Save emits a single
 * INSERT and ListaOplat holds the fees of one activity and numbers them. The default constructor
 * gives the six Czy flags the value "N" so a blank fee, like the one OldRepParser attaches to each
 * imported act, still has values for them. The long constructor fills every column except the fee
 * id and the activity id: IdOplaty is assigned by Save and the activity id is passed to Save. Lp
 * is set by ListaOplat.AddLP, not by Save.
 */
using System.Collections.Generic;

namespace FENLETEC.Classes.DataBase
{
    /// <summary>
    /// Opłata czynności repertorium (tabela oplata).
    /// </summary>
    public class Oplata
    {
        public long IdOplaty { get; set; }
        public int Lp { get; set; }
        public double PodatkoweZyski { get; set; }
        public int StawkaVAT { get; set; }
        public double CiAgi { get; set; }
        public double InneOplaty { get; set; }
        public double OpT { get; set; }
        public double OpE { get; set; }
        public double WynT { get; set; }
        public double WynE { get; set; }
        public double Rabat { get; set; }
        public double WyAg { get; set; }
        public int BazaPodatku { get; set; }
        public double Podatek { get; set; }
        public double WartoscVat { get; set; }
        public double KoszAg { get; set; }
        public string CzyCiAgi { get; set; }
        public string CzyOpT { get; set; }
        public string CzyNap { get; set; }
        public string CzyOpE { get; set; }
        public string CzyWynT { get; set; }
        public string CzyWynE { get; set; }
        public long IdCza { get; set; }
        public long IdCzo { get; set; }
        public long IdWar { get; set; }
        public long IdWyk { get; set; }
        public long IdZmi { get; set; }
        public long IdUsu { get; set; }
        public long IdFaktury { get; set; }
        /// <summary>
        /// A plain stored value here; the OstatnieId.RodzinaOplat counter is advanced by
        /// OstatnieId.UpdateRodzinaOplat, not by this class.
        /// </summary>
        public long RodzinaOplat { get; set; }
        public TypNumeruKWEnum TypNumeruKW { get; set; }
        public string NumerKW { get; set; }
        public TypGiifRyzykoEnum TypGiifRyzyko { get; set; }
        public string Beneficjent { get; set; }
        public string Uwagi { get; set; }
        public int Kolejnosc { get; set; }

        public Oplata()
        {
            // Everything else keeps its default: numbers 0, enums their zero value, the other
            // strings null.
            CzyCiAgi = CzyOpT = CzyNap = CzyOpE = CzyWynT = CzyWynE = "N";
        }

        /// <summary>
        /// Copies each argument into the property of the same name; the parameter order matches the
        /// column order used by Save except that the two ids are absent.
        /// </summary>
        public Oplata(
            int lp,
            double podatkoweZyski,
            int stawkaVAT,
            double ciAgi,
            double inneOplaty,
            double opT,
            double opE,
            double wynT,
            double wynE,
            double rabat,
            double wyAg,
            int bazaPodatku,
            double podatek,
            double wartoscVat,
            double koszAg,
            string czyCiAgi,
            string czyOpT,
            string czyNap,
            string czyOpE,
            string czyWynT,
            string czyWynE,
            long idCza,
            long idCzo,
            long idWar,
            long idWyk,
            long idZmi,
            long idUsu,
            long idFaktury,
            long rodzinaOplat,
            TypNumeruKWEnum typNumeruKW,
            string numerKW,
            TypGiifRyzykoEnum typGiifRyzyko,
            string beneficjent,
            string uwagi,
            int kolejnosc)
        {
            Lp = lp;
            PodatkoweZyski = podatkoweZyski;
            StawkaVAT = stawkaVAT;
            CiAgi = ciAgi;
            InneOplaty = inneOplaty;
            OpT = opT;
            OpE = opE;
            WynT = wynT;
            WynE = wynE;
            Rabat = rabat;
            WyAg = wyAg;
            BazaPodatku = bazaPodatku;
            Podatek = podatek;
            WartoscVat = wartoscVat;
            KoszAg = koszAg;
            CzyCiAgi = czyCiAgi;
            CzyOpT = czyOpT;
            CzyNap = czyNap;
            CzyOpE = czyOpE;
            CzyWynT = czyWynT;
            CzyWynE = czyWynE;
            IdCza = idCza;
            IdCzo = idCzo;
            IdWar = idWar;
            IdWyk = idWyk;
            IdZmi = idZmi;
            IdUsu = idUsu;
            IdFaktury = idFaktury;
            RodzinaOplat = rodzinaOplat;
            TypNumeruKW = typNumeruKW;
            NumerKW = numerKW;
            TypGiifRyzyko = typGiifRyzyko;
            Beneficjent = beneficjent;
            Uwagi = uwagi;
            Kolejnosc = kolejnosc;
        }

        /// <summary>
        /// Kwerenda zapisująca opłatę przy czynności pod identyfikatorem ostatnieId.IdOplaty,
        /// który przesuwa na następny.
        /// </summary>
        public string Save(long idCzynnosci, OstatnieId ostatnieId)
        {
            // Same post-increment as the other Save methods, e.g. counter 57 gives IdOplaty 57 and
            // leaves 58. Values go to Sql.Wartosci in the order of the column list, so a new
            // column must be added at the same position in both.
            IdOplaty = ostatnieId.IdOplaty++;
            return "INSERT INTO oplata (id_oplaty, id_czynnosci, lp, podatkowe_zyski, stawka_vat, ci_agi, inne_oplaty, op_t, op_e, wyn_t, wyn_e, rabat, wy_ag, baza_podatku, podatek, wartosc_vat, kosz_ag, czy_ci_agi, czy_op_t, czy_nap, czy_op_e, czy_wyn_t, czy_wyn_e, id_cza, id_czo, id_war, id_wyk, id_zmi, id_usu, id_faktury, rodzina_oplat, typ_numeru_kw, numer_kw, typ_giif_ryzyko, beneficjent, uwagi, kolejnosc) VALUES ("
                + Sql.Wartosci(IdOplaty, idCzynnosci, Lp, PodatkoweZyski, StawkaVAT, CiAgi, InneOplaty, OpT, OpE, WynT, WynE, Rabat, WyAg, BazaPodatku, Podatek, WartoscVat, KoszAg, CzyCiAgi, CzyOpT, CzyNap, CzyOpE, CzyWynT, CzyWynE, IdCza, IdCzo, IdWar, IdWyk, IdZmi, IdUsu, IdFaktury, RodzinaOplat, TypNumeruKW, NumerKW, TypGiifRyzyko, Beneficjent, Uwagi, Kolejnosc) + ")";
        }
    }

    /// <summary>
    /// Opłaty jednej czynności.
    /// </summary>
    public class ListaOplat : List<Oplata>
    {
        /// <summary>
        /// Numeruje opłaty od 1 w kolejności listy.
        /// </summary>
        public void AddLP()
        {
            // Numbering follows the current list order and overwrites any earlier Lp, e.g. three
            // fees get 1, 2 and 3; run it after ordering the list and before Save, which writes
            // Lp. Kolejnosc is not touched.
            for (int i = 0; i < Count; ++i)
                this[i].Lp = i + 1;
        }
    }
}
