using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Text;
using FENLETEC.Classes.Configuration;
using FENLETEC.Classes.DataBase;
using FENLETEC.DB;

namespace FENLETEC.Classes
{
    /// <summary>
    /// Osoba występująca w akcie.
    /// </summary>
    public class Osoba
    {
        public string Imie { get; set; } = "";
        public string Nazwisko { get; set; } = "";
        public string Info { get; set; } = "";
    }

    /// <summary>
    /// Opłata aktu: nazwa (taksa, skarbowa, sadowa, vat, cywilny, darowizna, ksiegi, wartosc),
    /// wartości kolejnych pozycji i ich stawki.
    /// </summary>
    public class Oplata
    {
        public string Nazwa { get; set; } = "";
        public ArrayList Wartosc { get; set; } = new ArrayList();
        public ArrayList Vat { get; set; } = new ArrayList();
    }

    /// <summary>
    /// Dane odczytane z pliku aktu (.not).
    /// </summary>
    public class OldRepData
    {
        public string IdUslugodawcy { get; set; }
        public string Tytul { get; set; }
        public int Akt { get; set; }
        public ArrayList Osoby { get; } = new ArrayList();
        public ArrayList Paragrafy { get; } = new ArrayList();
        /// <summary>
        /// Identyfikatory rodzajów czynności; pierwszy jest nadrzędny.
        /// </summary>
        public ArrayList Statystyka { get; } = new ArrayList();
        public ArrayList Oplaty { get; } = new ArrayList();
    }

    /// <summary>
    /// Odczyt plików aktów (.not) starego edytora. Plik w UTF-8 ma w każdym wierszu "klucz: wartość"
    /// (wiersze puste i zaczęte od # są pomijane): uslugodawca, tytul, akt (1 dla aktu notarialnego),
    /// osoba (imię|nazwisko|informacje), statystyka (id rodzaju), paragraf (tekst),
    /// oplata (nazwa|wartości|stawki, liczby z kropką rozdzielone średnikami).
    /// </summary>
    public static class OldRepParser
    {
        public static OldRepData ParseOld(string plik)
        {
            OldRepData d = new OldRepData();
            foreach (string wiersz in File.ReadAllLines(plik, Encoding.UTF8))
            {
                if (wiersz.Trim().Length == 0 || wiersz.StartsWith("#"))
                    continue;
                int dwukropek = wiersz.IndexOf(':');
                string klucz = dwukropek < 0 ? wiersz : wiersz.Substring(0, dwukropek).Trim();
                string wartosc = dwukropek < 0 ? "" : wiersz.Substring(dwukropek + 1).Trim();
                string[] pola = (wartosc + "||").Split('|');
                switch (klucz)
                {
                    case "uslugodawca": d.IdUslugodawcy = wartosc; break;
                    case "tytul": d.Tytul = wartosc; break;
                    case "akt": d.Akt = Convert.ToInt32(wartosc); break;
                    case "osoba": d.Osoby.Add(new Osoba { Imie = pola[0], Nazwisko = pola[1], Info = pola[2] }); break;
                    case "statystyka": d.Statystyka.Add(Convert.ToInt64(wartosc)); break;
                    case "paragraf": d.Paragrafy.Add(wartosc); break;
                    case "oplata": d.Oplaty.Add(new Oplata { Nazwa = pola[0], Wartosc = Liczby(pola[1]), Vat = Liczby(pola[2]) }); break;
                    default: throw new FormatException(plik + ": nieznany wiersz \"" + wiersz + "\"");
                }
            }
            return d;
        }

        static ArrayList Liczby(string pole)
        {
            ArrayList liczby = new ArrayList();
            foreach (string liczba in pole.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                liczby.Add(double.Parse(liczba, CultureInfo.InvariantCulture));
            return liczby;
        }

        /// <summary>
        /// Zapisuje jako czynności czekające na przyjęcie pliki aktów z folderu
        /// RepertoriumConfiguration.OldEdytorPath zmienione od podanego dnia, których jeszcze nie ma w bazie.
        /// </summary>
        public static void GetDocuments(DateTime od)
        {
            ListaDostepnychRodzajow rodzaje = ListaDostepnychRodzajow.Create();
            foreach (string plik in Directory.GetFiles(RepertoriumConfiguration.OldEdytorPath, "*.not"))
            {
                if (File.GetLastWriteTime(plik).Date < od.Date
                    || BD.SBD.ExQueryDT("SELECT id_czynnosci FROM czynnosc WHERE numer_repertorium LIKE @p0", plik.Replace("\\", "\\\\") + "\\_%").Rows.Count > 0)
                    continue;

                OldRepData d = ParseOld(plik);
                CzynnoscRepertorium czynnosc = new CzynnoscRepertorium();
                czynnosc.Dane.ZnacznikCzasu = DateTime.Now;
                czynnosc.Dane.Status = StatusCzynnosci.Typ.Czynnosc;
                czynnosc.Dane.IdUslugodawcy = Convert.ToInt64(d.IdUslugodawcy ?? "0");
                czynnosc.Dane.Tytul = d.Tytul;
                czynnosc.Dane.Tresc = string.Join("\r\n", d.Paragrafy.ToArray());
                if (d.Akt == 1)
                    czynnosc.Dane.NumerAktu = -5;
                foreach (Osoba os in d.Osoby)
                    czynnosc.Klienci.Add(new KlientArchiwum { Typ = "01", Imie = os.Imie, Nazwisko = os.Nazwisko, DodatkoweInformacje = os.Info, Walidacja = "?" });
                for (int i = 0; i < d.Statystyka.Count; i++)
                    czynnosc.Rodzaje.Add(new Rodzaj(rodzaje.Get((long)d.Statystyka[i])) { CzyNadrzedny = i == 0 });
                czynnosc.Oplaty.Add(new DataBase.Oplata());

                OstatnieId ostatnieId = new OstatnieId();
                if (BD.SExNonQuery(czynnosc.Save(ostatnieId, plik + "_" + ostatnieId.IdCzynnosci), 15) < 0)
                    throw new Exception("Nie zapisano dokumentu " + plik);
                ostatnieId.Save();
            }
        }
    }
}
