/*
 * Tests the Tool program's window, its history view and the three operation dialogs against the
 * live database. Rows are inserted with plain SQL through small helpers. The dialogs are driven by
 * setting their private pickers and boxes through Pomoc.Pole and by calling their handlers through
 * Pomoc.Wywolaj, while Pomoc.ZamykajOkna closes message boxes and returns the list of windows
 * shown, which the tests count. Results are read back as comma-joined columns or "kind:flag"
 * lists.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using FENLETEC.Classes.DataBase;
using FENLETEC.Controls.Common;
using FENLETEC.DB;
using FENLETEC.Tool;
using FENLETEC.Tool.Views;
using Xunit;

namespace FENLETEC.Tests
{
    /// <summary>
    /// The Tool program (002): its window, the history view and the three operation dialogs.
    /// </summary>
    public class ToolTests
    {
        static string Kolumna(string kwerenda)
        {
            // First column of each row, joined with commas; no rows give "".
            return string.Join(",", BD.SExQueryDT(kwerenda).Rows.Cast<DataRow>().Select(w => w[0].ToString()));
        }

        static string Rodzaje(long idCzynnosci)
        {
            // Gives "id:flag" pairs sorted by kind, such as "1:1,2:0,100:0" for a czynnosc whose
            // superior kind is 1.
            return BD.SExQueryS("SELECT GROUP_CONCAT(CONCAT(id_rodzaju, ':', czy_nadrzedny) ORDER BY id_rodzaju) FROM powiazanie_czynnosc_rodzaj WHERE id_czynnosci = " + idCzynnosci);
        }

        static void Czynnosci(params string[] wiersze)
        {
            foreach (string wiersz in wiersze)
                BD.SBD.ExNonQuery("INSERT INTO czynnosc (id_czynnosci, numer_repertorium, tytul, data) VALUES (" + wiersz + ")");
        }

        [Fact]
        public void ToolFormShowsTheHistoryAndCloses()
        {
            Pomoc.Wyczysc();
            ToolForm okno = new ToolForm();
            okno.Show();
            Assert.Equal("Repertorium narzędzia", okno.Text);

            Pomoc.Wywolaj(okno, "ViewHistoryMenuItem_Click");
            HistoryView historia = Pomoc.Pole<HistoryView>(okno, "history");
            Assert.True(historia.Visible);
            Assert.Equal(System.Drawing.Color.FromArgb(236, 242, 203), historia.BackColor);
            ListView lista = Pomoc.Pole<ListView>(historia, "informations");
            // The first history entry has version 1.0 and the database creation text.
            Assert.Equal(new[] { "1.0", "Utworzenie bazy danych" }, new[] { lista.Items[0].SubItems[1].Text, lista.Items[0].SubItems[2].Text });
            lista.Items[0].Selected = true;
            // Only Selected is set and no handler is called by hand, so the view follows the
            // list's own selection event.
            Assert.Equal("db/servers.sh", Pomoc.Pole<Label>(historia, "osoba").Text);

            Pomoc.Wywolaj(okno, "FileCloseMenuItem_Click");
            // The close menu item disposes the form, not just hides it.
            Assert.True(okno.IsDisposed);
        }

        [Fact]
        public void OperationsViewOpensEachDialog()
        {
            Pomoc.Wyczysc();
            OperationsView operacje = new OperationsView();
            var pokazane = Pomoc.ZamykajOkna(() =>
            {
                Pomoc.Pole<Button>(operacje, "rozwiazWypisyBT").PerformClick();
                Pomoc.Pole<Button>(operacje, "wstawFVATBT").PerformClick();
                Pomoc.Pole<Button>(operacje, "zmienStatystykeBT").PerformClick();
            });
            // Each button opens its dialog modally; ZamykajOkna records their types in the order
            // the buttons are clicked.
            Assert.Equal(new[] { typeof(RozwiazWypisyForm), typeof(WstawFVATPomiedzyForm), typeof(ZmienStatystykeForm) }, pokazane);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void RozwiazWypisyGivesEachCzynnoscInTheRangeItsOwnFeeFamily(bool postgreSQL)
        {
            // With true, Wyczysc also switches BD.SBD to PostgreSQL, and the dialog gets the
            // connection data itself.
            Pomoc.Wyczysc(postgreSQL ? DBType.PostgreSQL : DBType.MySQLNet);
            // Two rows fall in March, on its first and last day; the third is dated 1 April.
            Czynnosci("1, '1/2011', 'A', '2011-03-01'", "2, '2/2011', 'B', '2011-03-31'", "3, '3/2011', 'C', '2011-04-01'");
            RozwiazWypisyForm okno = postgreSQL ? new RozwiazWypisyForm(Pomoc.Serwer, Pomoc.Baza, Pomoc.Uzytkownik, Pomoc.Haslo) : new RozwiazWypisyForm();
            Pomoc.Pole<DateTimePicker>(okno, "dataCzynnosciOdDtp").Value = new DateTime(2011, 3, 1, 15, 0, 0);
            // The from picker stands at 15:00 and the to picker at 9:00, yet both March rows are
            // included, so only the dates count.
            Pomoc.Pole<DateTimePicker>(okno, "dataCzynnosciDoDtp").Value = new DateTime(2011, 3, 31, 9, 0, 0);

            // One message box appears.
            Assert.Single(Pomoc.ZamykajOkna(() => Pomoc.Wywolaj(okno, "wstawBT_Click")));
            // Rows 1 and 2 get families 1 and 2; row 3 is outside the range and keeps 0.
            Assert.Equal("1,2,0", Kolumna("SELECT rodzina_oplat FROM czynnosc ORDER BY id_czynnosci"));
            // The stored family counter was 1 after Wyczysc; two families used moves it to 3.
            Assert.Equal(3L, new OstatnieId().RodzinaOplat);

            // A range that holds no czynnosc changes nothing.
            Pomoc.Pole<DateTimePicker>(okno, "dataCzynnosciOdDtp").Value = new DateTime(2011, 4, 2);
            // The start lies after the end, so the range holds no row.
            Pomoc.Pole<DateTimePicker>(okno, "dataCzynnosciDoDtp").Value = new DateTime(2011, 4, 1);
            Pomoc.ZamykajOkna(() => Pomoc.Wywolaj(okno, "wstawBT_Click"));
            Assert.Equal("1,2,0", Kolumna("SELECT rodzina_oplat FROM czynnosc ORDER BY id_czynnosci"));
            // The counter stays at 3 when no row is changed.
            Assert.Equal(3L, new OstatnieId().RodzinaOplat);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void WstawFVATInsertsAnInvoiceAfterTheGivenOne(bool mySQLDriverCS)
        {
            Pomoc.Wyczysc();
            BD.SBD.ExNonQuery("INSERT INTO faktura (id_faktury, numer_faktury, data_faktury) VALUES (1, '1/2011', '2011-02-01'), (2, '2/2011', '2011-02-03'), (3, '3/2011', '2011-02-05'), (4, '4/2011', '2011-02-07')");
            BD.SBD.ExNonQuery("INSERT INTO powiazanie_czynnosc_faktura (id_czynnosci, id_faktury) VALUES (9, 4)");
            BD.SBD.ExNonQuery("INSERT INTO uslugodawca (id_uslugodawcy, nazwisko) VALUES (3, 'Nowak')");
            // The constructor with connection data switches BD.SBD to the MySQLDriverCS wrapper,
            // as the next assertion checks.
            WstawFVATPomiedzyForm okno = mySQLDriverCS ? new WstawFVATPomiedzyForm(Pomoc.Serwer, Pomoc.Baza, Pomoc.Uzytkownik, Pomoc.Haslo) : new WstawFVATPomiedzyForm();
            Assert.Equal(mySQLDriverCS ? DBType.MySQL : DBType.MySQLNet, BD.SBD.TypBazy);

            Pomoc.Pole<RepertoriumNumberTextBox>(okno, "numerDoWstawieniaRNTB").Text = "3/2011";
            // The date offered is 2011-02-03, the date of 2/2011, not that of the typed 3/2011.
            Assert.Equal(new DateTime(2011, 2, 3), Pomoc.Pole<DateTimePicker>(okno, "dataCzynnosciDtp").Value.Date);
            Assert.True(Pomoc.Pole<Button>(okno, "wstawBT").Enabled);
            // The number given to the new invoice.
            Pomoc.Pole<RepertoriumNumberTextBox>(okno, "sugerowanyNrRepTB").Text = "7/2011";
            Pomoc.Wywolaj(okno, "wstawBT_Click");
            // A second click on the shown form inserts nothing more.
            okno.Show();
            // The second click on the shown form.
            Pomoc.Pole<Button>(okno, "wstawBT").PerformClick();
            okno.Dispose();

            // The new invoice takes id 4 after 3/2011, and 4/2011 moves to id 5.
            Assert.Equal("1/2011,2/2011,3/2011,7/2011,4/2011", Kolumna("SELECT numer_faktury FROM faktura ORDER BY id_faktury"));
            // The new invoice gets the offered date, provider 3 and client 1.
            Assert.Equal("2011-02-03|3|1", BD.SExQueryS("SELECT CONCAT(data_faktury, '|', id_uslugodawcy, '|', id_klienta) FROM faktura WHERE id_faktury = 4"));
            // The link of czynnosc 9 follows 4/2011 to id 5, and a link to the new id 4 is added.
            Assert.Equal("4,5", Kolumna("SELECT id_faktury FROM powiazanie_czynnosc_faktura ORDER BY id_faktury"));
            Assert.Equal("1", Kolumna("SELECT id_klienta FROM klient_archiwum"));
            // One archive client is created with id 1, so the counter moves from 1 to 2.
            Assert.Equal(2L, new OstatnieId().IdKlientaArchiwum);
        }

        [Fact]
        public void WstawFVATRefusesAnUnknownNumberAndWritesNothing()
        {
            Pomoc.Wyczysc();
            BD.SBD.ExNonQuery("INSERT INTO faktura (id_faktury, numer_faktury, data_faktury) VALUES (1, '1/2011', '2011-02-01')");
            WstawFVATPomiedzyForm okno = new WstawFVATPomiedzyForm();
            Pomoc.Pole<RepertoriumNumberTextBox>(okno, "numerDoWstawieniaRNTB").Text = "9/2011";
            // 9/2011 matches no invoice, so the button is disabled.
            Assert.False(Pomoc.Pole<Button>(okno, "wstawBT").Enabled);

            // The handler is called anyway; it shows one message box and writes nothing.
            Assert.Single(Pomoc.ZamykajOkna(() => Pomoc.Wywolaj(okno, "wstawBT_Click")));
            Assert.Equal("1/2011", Kolumna("SELECT numer_faktury FROM faktura"));
            Assert.Equal("", Kolumna("SELECT id_faktury FROM powiazanie_czynnosc_faktura") + Kolumna("SELECT id_klienta FROM klient_archiwum"));
        }

        [Fact]
        public void RepertoriumNumberTextBoxFollowsTheTypedNumber()
        {
            RepertoriumNumberTextBox pole = new RepertoriumNumberTextBox { Check = true };
            pole.Text = "15/2012";
            Assert.Equal("15/2012", pole.NumerRepertorium.CalyNumer);
            pole.Text = "15/20x2";
            // An invalid number under Check gives a number of 0.
            Assert.Equal(0, pole.NumerRepertorium.Numer);

            RepertoriumNumberTextBox bezSprawdzania = new RepertoriumNumberTextBox { Text = "4/2011" };
            bezSprawdzania.Text = "4/";
            // Without Check, the incomplete "4/" leaves the previous number 4/2011 in place.
            Assert.Equal("4/2011", bezSprawdzania.NumerRepertorium.CalyNumer);
        }

        /// <summary>
        /// Czynnosci of March 2011 (1 and 3 with kind 1, 2 an extract of 1) and one of May with kind
        /// 1, and the loaded statistics form set to March.
        /// </summary>
        static ZmienStatystykeForm ZmianaStatystyki()
        {
            Pomoc.Wyczysc();
            Czynnosci("1, '1/2011', 'Umowa', '2011-03-01'", "2, '2/2011', 'Wypis', '2011-03-02'", "3, '3/2011', 'Umowa', '2011-03-03'", "5, '5/2011', 'Umowa', '2011-05-01'");
            // Columns are id_czynnosci, id_rodzaju and czy_nadrzedny: (1, 2, 0) reads back as
            // "2:0" for czynnosc 1.
            BD.SBD.ExNonQuery("INSERT INTO powiazanie_czynnosc_rodzaj VALUES (1, 1, 1), (1, 2, 0), (1, 100, 0), (2, 50, 1), (2, 100, 0), (3, 1, 1), (5, 1, 1)");
            BD.SBD.ExNonQuery("INSERT INTO powiazanie_czynnosc_wypis VALUES (1, 2)");
            // Shown below as "1 Anna Nowak", at index 2 of the notary combo.
            BD.SBD.ExNonQuery("INSERT INTO uslugodawca VALUES (1, 'Anna', 'Nowak', '')");
            ZmienStatystykeForm okno = new ZmienStatystykeForm();
            // Load fills the combos before the date range is set.
            Pomoc.Wywolaj(okno, "ZmienStatystykeForm_Load");
            Pomoc.Pole<DateTimePicker>(okno, "odDTP").Value = new DateTime(2011, 3, 1);
            Pomoc.Pole<DateTimePicker>(okno, "doDTP").Value = new DateTime(2011, 3, 31);
            return okno;
        }

        [Fact]
        public void ZmienStatystykeSwapsTheOldKindForTheNewOneAndKeepsTheOthers()
        {
            ZmienStatystykeForm okno = ZmianaStatystyki();
            Assert.Equal("1 Anna Nowak", Pomoc.Pole<ComboBox>(okno, "notariuszCB").Items[2]);
            ComboBox nowa = Pomoc.Pole<ComboBox>(okno, "newStatCB");
            // By default the new kind is 54 and the old kind is 1.
            Assert.Equal(54L, ((Rodzaj)nowa.SelectedItem).IdRodzaju);
            Assert.Equal(1L, ((Rodzaj)Pomoc.Pole<ComboBox>(okno, "oldStatCB").SelectedItem).IdRodzaju);

            Pomoc.Wywolaj(okno, "pokazBT_Click");
            // Czynnosci 1 and 3 carry kind 1 in March; 2 has kind 50, and 5 lies in May.
            Assert.StartsWith("1/2 - 1/2011 ", Pomoc.Pole<TextBox>(okno, "textBox1").Text);
            Assert.Contains("2/2 - 3/2011 ", Pomoc.Pole<TextBox>(okno, "textBox1").Text);

            Pomoc.Wywolaj(okno, "zmienBT_Click");
            // On czynnosci 1 and 3, kind 1 is replaced by 54 with its flag 1 kept; 2 and the May
            // czynnosc 5 are unchanged.
            Assert.Equal(new[] { "2:0,54:1,100:0", "50:1,100:0", "54:1", "1:1" }, new long[] { 1, 2, 3, 5 }.Select(Rodzaje));
        }

        [Fact]
        public void ZmienStatystykeReplacesAndClearsTheKindsOfExtracts()
        {
            ZmienStatystykeForm okno = ZmianaStatystyki();
            Pomoc.Pole<ComboBox>(okno, "oldStatCB").SelectedIndex = 0;
            // Old index 0 selects the kind that only czynnosc 2 carries in March, so the preview
            // lists it as 1 of 1.
            Pomoc.Pole<ComboBox>(okno, "newStatCB").SelectedIndex = 52;
            Pomoc.Wywolaj(okno, "pokazBT_Click");
            // Each preview line holds counter/total, number, short date in the current culture,
            // title and CRLF.
            Assert.Equal("1/1 - 2/2011 " + new DateTime(2011, 3, 2).ToShortDateString() + " Wypis\r\n", Pomoc.Pole<TextBox>(okno, "textBox1").Text);

            Pomoc.Wywolaj(okno, "zmienBT_Click");
            // Czynnosc 2's kind 50 has become 52, still superior.
            Assert.Equal("52:1,100:0", Rodzaje(2));
            Pomoc.Pole<ComboBox>(okno, "newStatCB").SelectedIndex = 0;
            Pomoc.Wywolaj(okno, "zmienBT_Click");
            // The kind written by the first change is gone as well, though the old combo was not
            // moved; czynnosc 1 keeps all its kinds.
            Assert.Equal(new[] { "1:1,2:0,100:0", "100:0" }, new long[] { 1, 2 }.Select(Rodzaje));
        }

        [Fact]
        public void ZmienStatystykeOpensWithFewerKindsLeavingTheNewOneUnselected()
        {
            Pomoc.Wyczysc();
            // rodzaj is not emptied by Wyczysc, so the finally block must put status 0 back or
            // later tests would see fewer kinds.
            BD.SBD.ExNonQuery("UPDATE rodzaj SET status = 5 WHERE status = 0 AND id_rodzaju > 10");
            try
            {
                ZmienStatystykeForm okno = ZmianaStatystyki();
                Assert.Equal(1L, ((Rodzaj)Pomoc.Pole<ComboBox>(okno, "oldStatCB").SelectedItem).IdRodzaju);
                // Kind 54, selected by default in the other tests, is among those moved, and
                // nothing is selected in its place.
                Assert.Equal(-1, Pomoc.Pole<ComboBox>(okno, "newStatCB").SelectedIndex);
            }
            finally
            {
                BD.SBD.ExNonQuery("UPDATE rodzaj SET status = 0 WHERE status = 5");
            }
        }

        [Fact]
        public void ZmienStatystykeChangesNothingForAKindNoCzynnoscCarries()
        {
            ZmienStatystykeForm okno = ZmianaStatystyki();
            // Index 30 selects a kind that no March czynnosc carries.
            Pomoc.Pole<ComboBox>(okno, "oldStatCB").SelectedIndex = 30;
            Pomoc.Wywolaj(okno, "pokazBT_Click");
            Pomoc.Wywolaj(okno, "zmienBT_Click");
            Assert.Equal("", Pomoc.Pole<TextBox>(okno, "textBox1").Text);
            // Every czynnosc keeps the kinds it was given at setup.
            Assert.Equal(new[] { "1:1,2:0,100:0", "50:1,100:0", "1:1", "1:1" }, new long[] { 1, 2, 3, 5 }.Select(Rodzaje));
        }
    }
}
