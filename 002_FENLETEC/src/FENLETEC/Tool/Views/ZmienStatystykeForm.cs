/*
 * Form that replaces or clears the statistics kinds attached to repertory actions in a date range.
 * On load it fills the old-statistics combo with a fixed "Wypisy" entry at index 0 and the
 * new-statistics combo with a fixed clear entry at index 0. Both combos then get the same kinds.
 * Pokaż only lists the matching actions into the log box. Zmień loads the same list, edits each
 * action's Rodzaje collection in memory and writes it back with one statement per action. Both
 * buttons append to the log without clearing it.
 */
namespace FENLETEC.Tool.Views {
	using System;
	using System.ComponentModel;
	using System.Data;
	using System.Drawing;
	using System.Windows.Forms;

	using FENLETEC.Classes.BasicData;
	using FENLETEC.Classes.DataBase;

	using FENLETEC.DB;

	/// <summary>
	/// Widok zmiany statystyk czynności repertorium w wybranym okresie.
	/// </summary>
    public class ZmienStatystykeForm : System.Windows.Forms.Form {
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker odDTP;
        private System.Windows.Forms.DateTimePicker doDTP;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox notariuszCB;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ComboBox oldStatCB;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ComboBox newStatCB;
        private System.Windows.Forms.Button zmienBT;
        private System.Windows.Forms.Button pokazBT;
        private System.Windows.Forms.Button koniecBT;
		
		/// <summary>
		/// Czyszczenie zasobów którego są używane.
		/// </summary>
		/// <param name="disposing">true jeżeli zarządzane zasoby powinny zostać zlikwidowane; false w przeciwnym wypadku.</param>
		protected override void Dispose(bool disposing) {
			if(disposing && components != null) {
				components.Dispose();
			}

			base.Dispose(disposing);
		}
		#region Generated Windows Forms Designer code
		/// <summary>
		/// Metoda wymagana do inicjalizacji
		/// formant – nie należy modyfikować zawartości tej metody
		/// w trybie edytora koduzawartości tej metody z edytorem kodu.
		/// </summary>
		private void InitializeComponent() {
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.odDTP = new System.Windows.Forms.DateTimePicker();
            this.doDTP = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.notariuszCB = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.oldStatCB = new System.Windows.Forms.ComboBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.newStatCB = new System.Windows.Forms.ComboBox();
            this.zmienBT = new System.Windows.Forms.Button();
            this.pokazBT = new System.Windows.Forms.Button();
            this.koniecBT = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(4, 93);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(686, 373);
            this.textBox1.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(1, 77);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(27, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Logi";
            // 
            // odDTP
            // 
            this.odDTP.Location = new System.Drawing.Point(33, 11);
            this.odDTP.Name = "odDTP";
            this.odDTP.Size = new System.Drawing.Size(130, 20);
            this.odDTP.TabIndex = 5;
            // 
            // doDTP
            // 
            this.doDTP.Location = new System.Drawing.Point(33, 34);
            this.doDTP.Name = "doDTP";
            this.doDTP.Size = new System.Drawing.Size(130, 20);
            this.doDTP.TabIndex = 6;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(19, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "od";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 38);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(19, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "do";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.odDTP);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.doDTP);
            this.groupBox1.Location = new System.Drawing.Point(4, -4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(168, 57);
            this.groupBox1.TabIndex = 9;
            this.groupBox1.TabStop = false;
            // 
            // notariuszCB
            // 
            this.notariuszCB.Enabled = false;
            this.notariuszCB.FormattingEnabled = true;
            this.notariuszCB.Location = new System.Drawing.Point(184, 2);
            this.notariuszCB.Name = "notariuszCB";
            this.notariuszCB.Size = new System.Drawing.Size(506, 21);
            this.notariuszCB.TabIndex = 10;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.oldStatCB);
            this.groupBox2.Location = new System.Drawing.Point(178, 21);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(512, 35);
            this.groupBox2.TabIndex = 11;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Stara statystyka";
            // 
            // oldStatCB
            // 
            this.oldStatCB.FormattingEnabled = true;
            this.oldStatCB.Location = new System.Drawing.Point(6, 11);
            this.oldStatCB.Name = "oldStatCB";
            this.oldStatCB.Size = new System.Drawing.Size(500, 21);
            this.oldStatCB.TabIndex = 13;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.newStatCB);
            this.groupBox3.Location = new System.Drawing.Point(178, 54);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(512, 36);
            this.groupBox3.TabIndex = 12;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Nowa statystyka";
            // 
            // newStatCB
            // 
            this.newStatCB.FormattingEnabled = true;
            this.newStatCB.Location = new System.Drawing.Point(6, 12);
            this.newStatCB.Name = "newStatCB";
            this.newStatCB.Size = new System.Drawing.Size(500, 21);
            this.newStatCB.TabIndex = 14;
            // 
            // zmienBT
            // 
            this.zmienBT.Location = new System.Drawing.Point(20, 56);
            this.zmienBT.Name = "zmienBT";
            this.zmienBT.Size = new System.Drawing.Size(44, 20);
            this.zmienBT.TabIndex = 13;
            this.zmienBT.Text = "Zmień";
            this.zmienBT.UseVisualStyleBackColor = true;
            this.zmienBT.Click += new System.EventHandler(this.zmienBT_Click);
            // 
            // pokazBT
            // 
            this.pokazBT.Location = new System.Drawing.Point(66, 56);
            this.pokazBT.Name = "pokazBT";
            this.pokazBT.Size = new System.Drawing.Size(45, 20);
            this.pokazBT.TabIndex = 14;
            this.pokazBT.Text = "Pokaż";
            this.pokazBT.UseVisualStyleBackColor = true;
            this.pokazBT.Click += new System.EventHandler(this.pokazBT_Click);
            // 
            // koniecBT
            // 
            this.koniecBT.Location = new System.Drawing.Point(114, 56);
            this.koniecBT.Name = "koniecBT";
            this.koniecBT.Size = new System.Drawing.Size(48, 20);
            this.koniecBT.TabIndex = 15;
            this.koniecBT.Text = "Koniec";
            this.koniecBT.UseVisualStyleBackColor = true;
            this.koniecBT.Click += new System.EventHandler(this.koniecBT_Click);
            // 
            // ZmienStatystykeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(694, 468);
            this.Controls.Add(this.koniecBT);
            this.Controls.Add(this.pokazBT);
            this.Controls.Add(this.zmienBT);
            this.Controls.Add(this.notariuszCB);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ZmienStatystykeForm";
            this.Text = "Zmiana statystyki";
            this.Load += new System.EventHandler(this.ZmienStatystykeForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
		/// <summary>
		/// Wymagana zmienna konstruktora.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

        public ZmienStatystykeForm() {
            InitializeComponent();
        }
		
		private void ZmienStatystykeForm_Load(object sender, EventArgs e) {
            this.notariuszCB.Items.Clear();
            this.notariuszCB.Items.Add("Tylko bez notariusza");
            this.notariuszCB.Items.Add("Dla wszystkich notariuszy");

            this.notariuszCB.SelectedIndex = 1;

            DataSet ds = BD.SExQueryDS("SELECT id_uslugodawcy, imie, nazwisko, nazwa FROM uslugodawca ORDER BY imie,nazwisko,nazwa");

            long _id_uslugodawcy = -1;
            string _imie = "";
            string _nazwisko = "";
            string _nazwa = "";
            string _id = "";

            // A null DataSet or one with no tables leaves only the two fixed provider entries.
            if ((ds != null) && (ds.Tables.Count > 0)) {
                foreach (DataRow dr in ds.Tables[0].Rows) {
                    _id = dr["id_uslugodawcy"].ToString();
                    // Convert.ToInt32 throws on an id that is not numeric or that overflows int.
                    // That would end the Load handler before the statistics combos are filled.
                    _id_uslugodawcy = Convert.ToInt32(_id);
                    _imie = dr["imie"].ToString();
                    _nazwisko = dr["nazwisko"].ToString();
                    _nazwa = dr["nazwa"].ToString();

                    // The surname and nazwa are joined with no space between them.
                    this.notariuszCB.Items.Add(_id + " " + _imie + " " + _nazwisko + _nazwa);
                }
            }

            this.oldStatCB.Items.Clear();
            this.oldStatCB.Items.Add("Wypisy");

            this.newStatCB.Items.Clear();
            this.newStatCB.Items.Add("Wyczyść statystyki");

            ListaDostepnychRodzajow rodzaje = ListaDostepnychRodzajow.Create();

            // Only kinds with status Statystyki are offered, and they are added to both combos in
            // the same pass. So any index above 0 names the same kind in either list.
            foreach (Rodzaj r in rodzaje) {
                if (r.Status == StatusRodzaju.Typ.Statystyki) {
                    this.oldStatCB.Items.Add(r);
                    this.newStatCB.Items.Add(r);
                }
            }

            // Index 54 counts the fixed entry at 0; with fewer statistics kinds loaded the list
            // is left with nothing selected.
            if (this.oldStatCB.Items.Count > 1)
                this.oldStatCB.SelectedIndex = 1;
            if (this.newStatCB.Items.Count > 54)
                this.newStatCB.SelectedIndex = 54;
        }

        private void pokazBT_Click(object sender, EventArgs e) {
            this.Cursor = Cursors.WaitCursor;

            ListaCzynnosciRepertorium lczr = new ListaCzynnosciRepertorium();


            // Index 0 loads through CreatePowWyp, and any kind loads through CreateZStat with that
            // Rodzaj. With nothing selected (-1), the empty list created above is kept and nothing
            // is printed.
            if (this.oldStatCB.SelectedIndex == 0) {
                lczr = ListaCzynnosciRepertorium.CreatePowWyp(this.odDTP.Value, this.doDTP.Value);
            } else if (this.oldStatCB.SelectedIndex > 0) {
                lczr = ListaCzynnosciRepertorium.CreateZStat(this.odDTP.Value, this.doDTP.Value, (Classes.DataBase.Rodzaj)this.oldStatCB.SelectedItem);
            }

            for (int i = 0; i < lczr.Count; ++i) {
                // Each line reads position/total, repertory number, short date and title, and is
                // added after whatever the box already holds.
                this.textBox1.Text = this.textBox1.Text + (i + 1) + "/" + lczr.Count + " - " + lczr[i].Dane.NumerRepertorium + " " + lczr[i].Dane.Data.ToShortDateString() + " " + lczr[i].Dane.Tytul + "\r\n";
            }

            this.Cursor = Cursors.Default;
        }

        private void zmienBT_Click(object sender, EventArgs e) {
            this.Cursor = Cursors.WaitCursor;

            // r stays null for the Wypisy entry. It is read only in the branch where oldStatCB
            // holds a kind. At -1 the list stays empty, so the loop never reaches it.
            Rodzaj r = null;
            ListaCzynnosciRepertorium lczr = new ListaCzynnosciRepertorium();

            if (this.oldStatCB.SelectedIndex == 0) {
                lczr = ListaCzynnosciRepertorium.CreatePowWyp(this.odDTP.Value, this.doDTP.Value);
            } else if (this.oldStatCB.SelectedIndex > 0) {
                r = (Rodzaj)this.oldStatCB.SelectedItem;
                lczr = ListaCzynnosciRepertorium.CreateZStat(this.odDTP.Value, this.doDTP.Value, r);
            }

            for (int i = 0; i < lczr.Count; ++i) {
                lczr[i].ComplementRodzaje();

                if (this.newStatCB.SelectedIndex == 0) {
                    //statystyki do zdjecia
                    for (int j = 0; j < lczr[i].Rodzaje.Count; ++j) {
                        // Clearing drops every kind with Numer above zero, whatever its status.
                        // RemoveAt(j--) re-checks the element that moved into slot j. For example,
                        // Numers [0,3,5]: at j=1 the 3 is removed and j goes back to 0, then j=1
                        // now holds 5, which is removed, leaving [0].
                        if (lczr[i].Rodzaje[j].Numer > 0) {
                            lczr[i].Rodzaje.RemoveAt(j--);
                        }
                    }
                } else if (this.newStatCB.SelectedIndex > 0) {
                    // From the Wypisy source, every Statystyki-status kind is removed and one
                    // instance of the chosen kind is added with CzyNadrzedny set.
                    if (this.oldStatCB.SelectedIndex == 0) {

                        for (int j = 0; j < lczr[i].Rodzaje.Count; ++j) {
                            if (lczr[i].Rodzaje[j].Status == StatusRodzaju.Typ.Statystyki) {
                                lczr[i].Rodzaje.RemoveAt(j--);
                            }
                        }

                        Rodzaj nowy = new Rodzaj((Rodzaj) this.newStatCB.SelectedItem);
                        nowy.CzyNadrzedny = true;

                        // A kind with System status is not added.
                        if ((nowy != null) && (nowy.Status != StatusRodzaju.Typ.System))
                            lczr[i].Rodzaje.Add(nowy);
                    } else {

                        // Every entry whose IdRodzaju matches the old kind is removed. czyNad
                        // keeps the flag of the last one removed and stays false if none matched,
                        // and the new kind is added in either case.
                        bool czyNad = false;

                        for (int j = 0; j < lczr[i].Rodzaje.Count; ++j) {
                            if (lczr[i].Rodzaje[j].IdRodzaju == r.IdRodzaju) {
                                czyNad = lczr[i].Rodzaje[j].CzyNadrzedny;
                                lczr[i].Rodzaje.RemoveAt(j--);
                            }
                        }

                        Rodzaj nowy = new Rodzaj((Rodzaj) this.newStatCB.SelectedItem);
                        nowy.CzyNadrzedny = czyNad;
                        
                        lczr[i].Rodzaje.Add(nowy);
                    }
                }

                
                // Runs for every action, even when newStatCB has no selection and Rodzaje is
                // unchanged. With no catch, an exception ends the loop after earlier actions have
                // already been written.
                BD.SExNonQuery(lczr[i].Rodzaje.Save(lczr[i].Dane.IdCzynnosci));
                // Unlike Pokaż, the log shows IdCzynnosci instead of the repertory number.
                this.textBox1.Text = this.textBox1.Text + (i + 1) + "/" + lczr.Count + " - " + lczr[i].Dane.IdCzynnosci + " " + lczr[i].Dane.Data.ToShortDateString() + " " + lczr[i].Dane.Tytul + "\r\n";

            }

            this.Cursor = Cursors.Default;
        }

        private void koniecBT_Click(object sender, EventArgs e) {
            this.Close();
        }

    }
}
