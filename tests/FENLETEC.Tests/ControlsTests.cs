/*
 * Tests the controls library and the repertorium classes against a live database reached through
 * the shared BD.SBD, which Pomoc.Wyczysc points at a new connection and empties before each
 * database test. Act files are copies of the sample folder, placed in a temp folder with a chosen
 * write time so the import's date filter can be steered. Private fields and event handlers are
 * reached by reflection through Pomoc.Pole and Pomoc.Wywolaj, and modal dialogs are closed by
 * Pomoc.ZamykajOkna. The tests share the database and the static
 * RepertoriumConfiguration.OldEdytorPath, so they rely on the assembly attribute in Pomoc that
 * turns off parallel runs.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FENLETEC.Classes;
using FENLETEC.Classes.Configuration;
using FENLETEC.Classes.DataBase;
using FENLETEC.Controls;
using FENLETEC.Controls.Repertorium;
using FENLETEC.Controls.Shared;
using FENLETEC.DB;
using Xunit;

namespace FENLETEC.Tests
{
    /// <summary>
    /// The controls library (001) and the repertorium classes it calls.
    /// </summary>
    public class ControlsTests
    {
        /// <summary>
        /// Convert.ToInt64 lets the assertions compare against long literals whatever numeric type
        /// the driver returns for the scalar; a null scalar becomes 0.
        /// </summary>
        static long Liczba(string kwerenda)
        {
            return Convert.ToInt64(BD.SExQueryScalar(kwerenda));
        }

        /// <summary>
        /// A new folder with copies of the two sample act files, written on the given day.
        /// </summary>
        static string FolderAktow(DateTime dzien)
        {
            // The "N" Guid format gives a name without hyphens, so each call gets a new, empty
            // folder of its own.
            string folder = Path.Combine(Path.GetTempPath(), "fenletec-akty-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            foreach (string plik in Directory.GetFiles(Pomoc.Dane("akty")))
            {
                string kopia = Path.Combine(folder, Path.GetFileName(plik));
                File.Copy(plik, kopia);
                // The import compares this time with the chosen date: files dated 2011-05-01 pass
                // a filter of 2011-01-01, files dated 2010-12-31 do not.
                File.SetLastWriteTime(kopia, dzien);
            }
            return folder;
        }

        [Fact]
        public void ParseOldReadsAnActFile()
        {
            OldRepData d = OldRepParser.ParseOld(Pomoc.Dane("akty/akt1.not"));
            Assert.Equal("1", d.IdUslugodawcy);
            Assert.Equal("Umowa sprzedaży nieruchomości", d.Tytul);
            Assert.Equal(1, d.Akt);
            Assert.Equal(new[] { "Jan Kowalski PESEL 80010112345", "Anna Nowak PESEL 85020254321" }, d.Osoby.Cast<Osoba>().Select(o => o.Imie + " " + o.Nazwisko + " " + o.Info));
            Assert.Equal(2, d.Paragrafy.Count);
            // Statystyka holds boxed longs, so the expected items must be 1L and 15L; a boxed int
            // would not be equal to them.
            Assert.Equal(new object[] { 1L, 15L }, d.Statystyka.ToArray());
            FENLETEC.Classes.Oplata vat = d.Oplaty.Cast<FENLETEC.Classes.Oplata>().Single(o => o.Nazwa == "vat");
            // Wartosc and Vat hold boxed doubles, so 23.0 and 4.0 are needed rather than the int
            // literals 23 and 4.
            Assert.Equal(new object[] { 232.3, 23.0 }, vat.Wartosc.ToArray());
            Assert.Equal(new object[] { 4.0, 4.0 }, vat.Vat.ToArray());
        }

        [Fact]
        public void ParseOldRefusesAnUnknownLine()
        {
            string plik = Path.GetTempFileName();
            // A tytul line followed by a line no rule of the parser recognises; the parser must
            // throw FormatException rather than skip that line.
            File.WriteAllText(plik, "tytul: Akt\nto nie jest wiersz aktu\n");
            Assert.Throws<FormatException>(() => OldRepParser.ParseOld(plik));
        }

        [Fact]
        public void ImportUserControlBringsActFilesOnceShowsThemAndDeletes()
        {
            Pomoc.Wyczysc();
            RepertoriumConfiguration.OldEdytorPath = FolderAktow(new DateTime(2011, 5, 1));
            ImportUserControl kontrolka = new ImportUserControl();
            ListView lista = Pomoc.Pole<ListView>(kontrolka, "importyListView");
            Form okno = new Form();
            okno.Controls.Add(kontrolka);
            okno.Show();
            // The starting date matches the data_repertorium that Wyczysc writes into ostatnie_id.
            Assert.Equal(new DateTime(2011, 1, 1), Pomoc.Pole<DateTimePicker>(kontrolka, "dateTimePicker1").Value.Date);
            // Closing the date picker runs the import: both sample files are newer than
            // 2011-01-01, so both appear in the list and each gets one czynnosc row.
            Pomoc.Wywolaj(kontrolka, "dateTimePicker1_CloseUp");
            Assert.Equal(2, lista.Items.Count);
            Assert.Equal(2L, Liczba("SELECT COUNT(*) FROM czynnosc"));
            // The repertorium number is the file's path followed by a suffix, here _1 for the
            // first import.
            Assert.EndsWith("akt1.not_1", lista.Items[0].Text);

            lista.Items[0].Selected = true;
            Pomoc.Wywolaj(kontrolka, "importyListView_SelectedIndexChanged");
            // The text shows each person as surname and first name without a space, one per line,
            // followed by the paragraphs.
            Assert.StartsWith("KowalskiJan\nNowakAnna\n§ 1.", Pomoc.Pole<RichTextBox>(kontrolka, "trescRTB").Text);

            lista.Items[1].Selected = true;
            // Item 0 is still selected from above, and a ListView allows several selected items by
            // default, so both imports are deleted; the list and all four tables end up empty.
            Pomoc.Wywolaj(kontrolka, "usunImportButton_Click");
            Assert.Empty(lista.Items);
            Assert.Equal(0L, Liczba("SELECT COUNT(*) FROM czynnosc") + Liczba("SELECT COUNT(*) FROM powiazanie_czynnosc_klient") + Liczba("SELECT COUNT(*) FROM powiazanie_czynnosc_rodzaj") + Liczba("SELECT COUNT(*) FROM oplata"));
            okno.Dispose();
        }

        [Fact]
        public void AFileUnderABackslashPathIsImportedOnceByTheDocumentButtonAndGetDocuments()
        {
            Pomoc.Wyczysc();
            // The folder written with a backslash, as on Windows; MONO_IOMAP reads it.
            string folder = FolderAktow(new DateTime(2011, 5, 1));
            // Only the last separator is a backslash: the parent folder keeps the separator of the
            // platform.
            RepertoriumConfiguration.OldEdytorPath = Path.GetDirectoryName(folder) + "\\" + Path.GetFileName(folder);
            // The file path mixes the backslash folder with a forward slash before the file name.
            string plik = RepertoriumConfiguration.OldEdytorPath + "/akt1.not";
            ImportUserControl kontrolka = new ImportUserControl();
            for (int i = 0; i < 2; i++)
                Pomoc.ZamykajOkna(() => Pomoc.Wywolaj(kontrolka, "openAkt_Click"), plik);
            // After two imports of the same file there is still one row, and its number carries
            // the suffix _2 instead of a second row being added.
            Assert.Equal(plik + "_2", BD.SExQueryS("SELECT numer_repertorium FROM czynnosc"));
            Assert.Equal(1L, Liczba("SELECT COUNT(*) FROM czynnosc"));

            OldRepParser.GetDocuments(new DateTime(2011, 1, 1));
            OldRepParser.GetDocuments(new DateTime(2011, 1, 1));
            // akt1 already has its row, so the two calls together add only akt2, once: two rows in
            // all.
            Assert.Equal(2L, Liczba("SELECT COUNT(*) FROM czynnosc"));
        }

        [Fact]
        public void GetDocumentsSkipsFilesOlderThanTheDateAndNoFolderImportsNothing()
        {
            Pomoc.Wyczysc();
            RepertoriumConfiguration.OldEdytorPath = FolderAktow(new DateTime(2010, 12, 31));
            OldRepParser.GetDocuments(new DateTime(2011, 1, 1));
            // Both copies are dated one day before the filter date, so nothing is imported.
            Assert.Equal(0L, Liczba("SELECT COUNT(*) FROM czynnosc"));

            // "." is the working directory of the run, not a folder of act files; Load is expected
            // to disable the picker and import nothing there.
            RepertoriumConfiguration.OldEdytorPath = ".";
            ImportUserControl kontrolka = new ImportUserControl();
            Pomoc.Wywolaj(kontrolka, "ImportUserControl_Load");
            Assert.False(Pomoc.Pole<DateTimePicker>(kontrolka, "dateTimePicker1").Enabled);
            Assert.Equal(0L, Liczba("SELECT COUNT(*) FROM czynnosc"));
        }

        [Fact]
        public void SaveWritesTheCzynnoscWithClientsKindsAndFeesAndDeleteRemovesThem()
        {
            Pomoc.Wyczysc();
            OstatnieId ostatnieId = new OstatnieId();
            CzynnoscRepertorium czynnosc = new CzynnoscRepertorium();
            // Sql.Wartosc doubles each apostrophe and backslash, giving 'Umowa O''Briena \\ z
            // ukośnikiem'; the read-back below checks that the title comes back unchanged.
            czynnosc.Dane.Tytul = "Umowa O'Briena \\ z ukośnikiem";
            czynnosc.Klienci.Add(new KlientArchiwum { Typ = "01", Imie = "Jan", Nazwisko = "Kowalski" });
            ListaDostepnychRodzajow rodzaje = ListaDostepnychRodzajow.Create();
            // Kind 1 is marked as the superior kind; the link table stores it as 1 and kind 100 as
            // 0.
            czynnosc.Rodzaje.Add(new Rodzaj(rodzaje.Get(1)) { CzyNadrzedny = true });
            czynnosc.Rodzaje.Add(new Rodzaj(rodzaje.Get(100)));
            for (int i = 0; i < 2; i++)
                czynnosc.Oplaty.Add(new FENLETEC.Classes.DataBase.Oplata(0, 1000, 0, 0, 0.5, 0, 0, 200, 0, 0, 1010.5, 7, 23, 232.3, 0, "N", "N", "N", "N", "Y", "N", 0, 0, 0, 0, 0, 0, 0, 0, TypNumeruKWEnum.Premium, "", TypGiifRyzykoEnum.Ograniczone, "", "", 0));
            // AddLP numbers the fees, which are read back below as lp 1 and 2.
            czynnosc.Oplaty.AddLP();

            // The batch returns 1 when it commits, as DbTests shows for SExNonQuery; the 15 is the
            // time limit passed with the batch.
            Assert.Equal(1, BD.SExNonQuery(czynnosc.Save(ostatnieId, "akt.not_1"), 15));
            ostatnieId.Save();
            // Every counter starts at 1 after Wyczysc: one czynnosc and one client move theirs to
            // 2, and two fees move IdOplaty to 3.
            Assert.Equal(new[] { 2L, 2L, 3L }, new[] { ostatnieId.IdCzynnosci, ostatnieId.IdKlientaArchiwum, ostatnieId.IdOplaty });
            // The stored id_oplaty, 3, equals the counter held in memory once Save has run.
            Assert.Equal(2L, Liczba("SELECT id_oplaty FROM ostatnie_id") - 1);
            Assert.Equal("1,2", BD.SExQueryS("SELECT GROUP_CONCAT(lp ORDER BY lp) FROM oplata WHERE id_czynnosci = 1"));
            Assert.Equal(1010.5, Convert.ToDouble(BD.SExQueryScalar("SELECT wy_ag FROM oplata WHERE lp = 2")));
            Assert.Equal("1:1,100:0", BD.SExQueryS("SELECT GROUP_CONCAT(CONCAT(id_rodzaju, ':', czy_nadrzedny) ORDER BY id_rodzaju) FROM powiazanie_czynnosc_rodzaj WHERE id_czynnosci = 1"));

            // The saved czynnosc is the only waiting one, and it is read back with its title and
            // client.
            CzynnoscRepertorium czekajaca = ListaCzynnosciRepertorium.CreateWaiting().Single();
            Assert.Equal("Umowa O'Briena \\ z ukośnikiem", czekajaca.Dane.Tytul);
            Assert.Equal("Kowalski", czekajaca.Klienci.Single().Nazwisko);

            Assert.Equal(1, BD.SExNonQuery(czekajaca.Delete(), 15));
            Assert.Empty(ListaCzynnosciRepertorium.CreateWaiting());
            // Delete removes the fees and both kinds of links together with the czynnosc.
            Assert.Equal(0L, Liczba("SELECT COUNT(*) FROM oplata") + Liczba("SELECT COUNT(*) FROM powiazanie_czynnosc_rodzaj") + Liczba("SELECT COUNT(*) FROM powiazanie_czynnosc_klient"));
        }

        [Fact]
        public void OstatnieIdAbortDropsOnlyWhatWasNotSaved()
        {
            Pomoc.Wyczysc();
            OstatnieId ostatnieId = new OstatnieId();
            // The counter becomes 6 in memory only; Abort puts back the stored 1.
            ostatnieId.IdCzynnosci += 5;
            ostatnieId.Abort();
            Assert.Equal(1L, ostatnieId.IdCzynnosci);

            ostatnieId.UpdateRodzinaOplat();
            ostatnieId.Save();
            ostatnieId.Abort();
            // UpdateRodzinaOplat moved the family from 1 to 2 and Save stored it, so the following
            // Abort has nothing to undo.
            Assert.Equal(2L, ostatnieId.RodzinaOplat);
            // A new OstatnieId reads the stored value, which proves that Save wrote it to the
            // database.
            Assert.Equal(2L, new OstatnieId().RodzinaOplat);
        }

        [Fact]
        public void OperationArchFindListFillsTheFirstRowsOfCzynnosc()
        {
            Pomoc.Wyczysc();
            for (int i = 1; i <= 40; i++)
                BD.SExNonQuery("INSERT INTO czynnosc (id_czynnosci, numer_repertorium, tytul) VALUES (" + i + ", '" + i + "/2011', 'Akt " + i + "')");
            OperationArchFindList lista = new OperationArchFindList();
            Form okno = new Form { ClientSize = lista.Size };
            okno.Controls.Add(lista);
            okno.Show();
            Pomoc.Wywolaj(lista, "FillBT_Click");
            ListView widok = Pomoc.Pole<ListView>(lista, "list");
            // Items[2] is the row of id 3: its first column reads 2, the item's position counted
            // from 0, followed by the id and the title.
            Assert.Equal("2|3|Akt 3", string.Join("|", widok.Items[2].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text)));
            // All 40 rows are listed, more than the window, sized to the control, can show at
            // once.
            Assert.Equal(40, widok.Items.Count);
            // Rows below the visible area can be scrolled to.
            widok.Items[39].EnsureVisible();
            Assert.True(widok.TopItem.Index > 0);
            okno.Dispose();
        }

        [Fact]
        public void LiczbaBoxLetsThroughDigitsOneCommaAndBackspaceOnly()
        {
            LiczbaBox pole = new LiczbaBox();
            // OnKeyPress is protected, so it is called by reflection; a key passes when the
            // handler leaves Handled false.
            MethodInfo klawisz = typeof(LiczbaBox).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance);
            Func<char, bool> przepuszcza = znak =>
            {
                KeyPressEventArgs e = new KeyPressEventArgs(znak);
                klawisz.Invoke(pole, new object[] { e });
                return !e.Handled;
            };
            Assert.True(przepuszcza('0') && przepuszcza('9') && przepuszcza(',') && przepuszcza('\b'));
            // The period is refused, so only the comma serves as decimal separator; '/' and ':'
            // are the characters just below '0' and just above '9', the edges of the digit range.
            Assert.False(przepuszcza('a') || przepuszcza('.') || przepuszcza(' ') || przepuszcza('/') || przepuszcza(':'));
            pole.Text = "12,5";
            // Once the text holds a comma, a second comma is refused.
            Assert.False(przepuszcza(','));
            pole.Text = "125";
            Assert.Equal(125, pole.Value);
            pole.Text = "12,5";
            Assert.Equal(12.5m, pole.Value);
            pole.Text = "3000000000";
            // 3000000000 is above the int range, and Value still gives it exactly as a decimal.
            Assert.Equal(3000000000m, pole.Value);
            pole.Text = "";
            // Empty text gives 0 instead of an error.
            Assert.Equal(0, pole.Value);
        }

        [Fact]
        public void ComboBoxYesNoValueFollowsTheChoice()
        {
            ComboBoxYesNo pole = new ComboBoxYesNo();
            Assert.Equal(new object[] { "Tak", "Nie" }, pole.Items.Cast<object>());
            // Value is true before anything is chosen; setting it to true again selects "Tak" at
            // index 0.
            Assert.True(pole.Value);
            pole.SelectedIndex = 1;
            Assert.False(pole.Value);
            pole.Value = true;
            Assert.Equal(0, pole.SelectedIndex);
        }
    }
}
