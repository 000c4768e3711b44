/*
 * Lists repertory operations waiting for import, previews the clients and text of the selected
 * one, and lets the user delete entries or import a single act file. The field operations is the
 * shared state: every path that changes data reloads it from
 * ListaCzynnosciRepertorium.CreateWaiting and then rebuilds the list view through UpdateListView.
 * Because the list is rebuilt in the same order, a list view index is also an index into
 * operations. On load and on each date choice, OldRepParser.GetDocuments is called for the picked
 * date before the waiting list is reloaded. Importing a file parses it, maps people, paragraphs,
 * statistics and fees onto a new CzynnoscRepertorium, and saves it in one query batch that first
 * removes any earlier import of the same path.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using FENLETEC.Classes.Configuration;
using FENLETEC.Classes;
using FENLETEC.Classes.BasicData;
using FENLETEC.Classes.DataBase;
using FENLETEC.DataBase;
using FENLETEC.DB;

namespace FENLETEC.Controls
{
	/// <summary>
	/// Control obsługujący import danych z wcześniejszej wersji oprogramowania.
	/// </summary>
	public class ImportUserControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Stays null until the control loads outside design mode, so UpdateListView and the
		/// index-based lookups must tolerate a null list; it is replaced wholesale after every
		/// import, date change or load.
		/// </summary>
		private ListaCzynnosciRepertorium operations=null;

		private System.Windows.Forms.DateTimePicker dateTimePicker1;
		private System.Windows.Forms.GroupBox importyGroupBox;
		private System.Windows.Forms.Button usunImportButton;
		private System.Windows.Forms.ListView importyListView;
		private System.Windows.Forms.ColumnHeader nazwaColumnHeader;
		private System.Windows.Forms.RichTextBox trescRTB;
        private Button openAkt;
        /// <summary>
        /// Assigned by the designer, but openAkt_Click overwrites it with a fresh dialog on each
        /// click.
        /// </summary>
        private OpenFileDialog openFileDialog;
        private ToolTip toolTip1;
        private System.ComponentModel.IContainer components;

		/// <summary>
		/// Włącza lub wyłącza grupę importu czynności.
		/// </summary>
		public bool importyAktywne
		{
			set
			{
				// Disabling the group box also disables the list, buttons and date picker inside
				// it.
				importyGroupBox.Enabled=value;
			}
		}

		/// <summary>
		/// Właściwość zawierająca informacje o wybranej czynności.
		/// </summary>
		public CzynnoscRepertorium selectedOperation
		{
			get
			{
				// Only the first selected index is used, and it indexes operations directly, which
				// relies on UpdateListView adding items in the same order as operations.
				if (importyListView.SelectedIndices.Count>0)
					return operations[importyListView.SelectedIndices[0]];
				else
					return null;
			}
		}
		/// <summary>
		/// Konstruktor standardowy.
		/// </summary>
		public ImportUserControl()
		{
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Rebuilds the list from scratch, one item per operation, so item positions match
		/// positions in operations; with a null list the view is simply left empty.
		/// </summary>
		private void UpdateListView()
		{
			importyListView.Items.Clear();

			if (operations!=null)
				foreach (CzynnoscRepertorium c in operations)
				{
					ListViewItem lvi=new ListViewItem(c.Dane.NumerRepertorium);
					importyListView.Items.Add(lvi);
				}
		}

		/// <summary>
		/// Dispose.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows.Forms Class Composition Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportUserControl));
			this.importyGroupBox = new System.Windows.Forms.GroupBox();
            this.openAkt = new System.Windows.Forms.Button();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
			this.trescRTB = new System.Windows.Forms.RichTextBox();
			this.importyListView = new System.Windows.Forms.ListView();
			this.nazwaColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.usunImportButton = new System.Windows.Forms.Button();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.importyGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // importyGroupBox
            // 
            this.importyGroupBox.Controls.Add(this.openAkt);
            this.importyGroupBox.Controls.Add(this.dateTimePicker1);
            this.importyGroupBox.Controls.Add(this.trescRTB);
            this.importyGroupBox.Controls.Add(this.importyListView);
            this.importyGroupBox.Controls.Add(this.usunImportButton);
            this.importyGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.importyGroupBox.ForeColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(128)), ((byte)(0)));
            this.importyGroupBox.Location = new System.Drawing.Point(8, 8);
            this.importyGroupBox.Name = "importyGroupBox";
            this.importyGroupBox.Size = new System.Drawing.Size(760, 394);
            this.importyGroupBox.TabIndex = 8;
            this.importyGroupBox.TabStop = false;
            this.importyGroupBox.Text = "Czynności do importu";
            // 
            // openAkt
            // 
            this.openAkt.Image = ((System.Drawing.Image)(resources.GetObject("openAkt.Image")));
            this.openAkt.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.openAkt.Location = new System.Drawing.Point(344, 364);
            this.openAkt.Name = "openAkt";
            this.openAkt.Size = new System.Drawing.Size(24, 24);
            this.openAkt.TabIndex = 5;
            this.toolTip1.SetToolTip(this.openAkt, "Otwórz dokument z pliku");
            this.openAkt.Click += new System.EventHandler(this.openAkt_Click);
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dateTimePicker1.Location = new System.Drawing.Point(376, 366);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(144, 20);
            this.dateTimePicker1.TabIndex = 4;
            this.dateTimePicker1.CloseUp += new System.EventHandler(this.dateTimePicker1_CloseUp);
            // 
            // trescRTB
            // 
            this.trescRTB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.trescRTB.Location = new System.Drawing.Point(376, 16);
            this.trescRTB.Name = "trescRTB";
            this.trescRTB.Size = new System.Drawing.Size(376, 340);
            this.trescRTB.TabIndex = 1;
            this.trescRTB.Text = "";
            // 
            // importyListView
            // 
            this.importyListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.nazwaColumnHeader});
            this.importyListView.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.importyListView.FullRowSelect = true;
            this.importyListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.importyListView.Location = new System.Drawing.Point(8, 16);
            this.importyListView.Name = "importyListView";
            this.importyListView.Size = new System.Drawing.Size(360, 340);
            this.importyListView.TabIndex = 0;
            this.importyListView.UseCompatibleStateImageBehavior = false;
            this.importyListView.View = System.Windows.Forms.View.Details;
            this.importyListView.SelectedIndexChanged += new System.EventHandler(this.importyListView_SelectedIndexChanged);
            this.importyListView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.importyListView_KeyDown);
            // 
            // nazwaColumnHeader
            // 
            this.nazwaColumnHeader.Text = "Nazwa";
            this.nazwaColumnHeader.Width = 353;
            // 
            // usunImportButton
            // 
            this.usunImportButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.usunImportButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.usunImportButton.ForeColor = System.Drawing.Color.Black;
            this.usunImportButton.Location = new System.Drawing.Point(8, 362);
            this.usunImportButton.Name = "usunImportButton";
            this.usunImportButton.Size = new System.Drawing.Size(75, 24);
            this.usunImportButton.TabIndex = 0;
            this.usunImportButton.Text = "Usuń";
            this.usunImportButton.UseVisualStyleBackColor = true;
            this.usunImportButton.Click += new System.EventHandler(this.usunImportButton_Click);
            // 
            // ImportUserControl
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((byte)(236)), ((byte)(242)), ((byte)(203)));
            this.Controls.Add(this.importyGroupBox);
            this.Name = "ImportUserControl";
            this.Size = new System.Drawing.Size(776, 405);
            this.Load += new System.EventHandler(this.ImportUserControl_Load);
            this.importyGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		private void importyListView_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (importyListView.SelectedIndices.Count>0)
			{
				// Clients are written one per line with surname, first name and name joined
				// without separators, followed by the operation's text.
				trescRTB.Text="";
				foreach (KlientArchiwum client in selectedOperation.Klienci)
					trescRTB.Text+=client.Nazwisko+client.Imie+client.Nazwa+"\n";

				trescRTB.Text+=selectedOperation.Dane.Tresc;
			}
		}

		private void usunImportButton_Click(object sender, System.EventArgs e)
		{
			if (importyListView.SelectedIndices.Count>0)
			{
				try
				{
					Queries queries;
					// Goes from the last selected index to the first so that each Remove only
					// shifts entries after it, keeping the still-unprocessed lower indices valid.
					// The list view itself is not rebuilt until after the loop, so SelectedIndices
					// keeps referring to the original positions.
					for (int i=importyListView.SelectedIndices.Count-1;i>=0;i--)
					{
						// Each operation's delete queries run as their own batch, so if one fails
						// the loop stops, earlier deletions stay done and later ones are skipped.
						queries=new Queries(operations[importyListView.SelectedIndices[i]].Delete());
						BD.SExNonQuery(queries, 15);
						operations.Remove(operations[importyListView.SelectedIndices[i]]);
					}
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.ToString());
				}

				// The preview is cleared because the previously shown operation may no longer
				// exist; the list is rebuilt even after an error so it matches operations.
				trescRTB.Text="";

				UpdateListView();
			}
		}

		private void importyListView_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete)
			{
				// The Delete key reuses the button handler, which reads only the list selection
				// and ignores its arguments.
				usunImportButton_Click(null,null);
			}
            
			// Every key reaching this handler is marked handled, not only Delete.
			e.Handled=true;
		}

		private void dateTimePicker1_CloseUp(object sender, EventArgs e)
		{
			try
			{
				// A read failure only shows a message; the waiting list below is reloaded either
				// way, so the view reflects whatever is already waiting.
				OldRepParser.GetDocuments(dateTimePicker1.Value);
			}
			catch (Exception ex)
			{
				MessageBox.Show("SelectOperation: Wystąpił błąd odczytu bazy danych z edytora.\n"+ex.ToString());
			}
			operations=ListaCzynnosciRepertorium.CreateWaiting();
			UpdateListView();
		}

		private void ImportUserControl_Load(object sender, EventArgs e)
		{
			// Skipping this body in design mode keeps the designer from reading configuration or
			// touching the database.
			if (!this.DesignMode)
			{
				OstatnieId ostatnieId=new OstatnieId();
				// When the configured path equals ".", the picker is disabled and no documents are
				// read; only the already waiting operations are listed.
				if (RepertoriumConfiguration.OldEdytorPath==".")
					dateTimePicker1.Enabled=false;
				else
				{
					// The picker starts at the date stored in OstatnieId, and that same date is
					// used for the first read.
					dateTimePicker1.Value=ostatnieId.DataRepertorium;
					try
					{
						OldRepParser.GetDocuments(dateTimePicker1.Value);
					}
					catch (Exception ex)
					{
						MessageBox.Show("SelectOperation: Wystąpił błąd odczytu bazy danych z edytora.\n"+ex.ToString());
					}
				}
				operations=ListaCzynnosciRepertorium.CreateWaiting();

				UpdateListView();
			}
		}

        private void openAkt_Click(object sender, EventArgs e)
        {
            // A new dialog is created on each click, replacing the field, with the *.not filter
            // chosen first.
            openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Pliki aktów (*.not)|*.not|Wszystkie pliki (*.*)|*.*";
            openFileDialog.FilterIndex = 1;
            openFileDialog.RestoreDirectory = true;

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    OldRepData d = null;

                    try
                    {
                        // Any parse failure is rethrown to the outer handler, which reports it
                        // with its own message; nothing is saved in that case.
                        d = OldRepParser.ParseOld(openFileDialog.FileName);
                    }
                    catch
                    {
                        if (d != null)
                        {
                            if (d.Oplaty != null) d.Oplaty.Clear();
                            if (d.Osoby != null) d.Osoby.Clear();
                            if (d.Paragrafy != null) d.Paragrafy.Clear();
                            if (d.Statystyka != null) d.Statystyka.Clear();
                        }
                        throw;
                    }

                    OstatnieId ostatnieId = new OstatnieId();
                    CzynnoscRepertorium czynnosc = new CzynnoscRepertorium();

                    try
                    {
                        // OstatnieId is loaded before building the record and is then either saved
                        // after the batch succeeds or aborted in the catch, so every exit from
                        // this block settles it one way or the other.
                        ostatnieId.Load();

                        string nazwaAktu = openFileDialog.FileName;

                        czynnosc.Dane.ZnacznikCzasu = DateTime.Now;
                        czynnosc.Dane.Status = StatusCzynnosci.Typ.Czynnosc;

                        try
                        {
                            // A provider id that is not a valid number is ignored and the default
                            // value stays.
                            czynnosc.Dane.IdUslugodawcy = Convert.ToInt64(d.IdUslugodawcy);
                        }
                        catch { }

                        if (d.Tytul != null) czynnosc.Dane.Tytul = d.Tytul.Trim();

                        for (int i = 0; i < d.Osoby.Count; i++)
                        {
                            Osoba os = (Osoba)d.Osoby[i];
                            // Each parsed person becomes a client with id 0 and the fixed type and
                            // validation values shown. Trim needs Imie, Nazwisko and Info to be
                            // non-null, and an exception here is reported by the catch below.
                            czynnosc.Klienci.Add(new KlientArchiwum { IdKlienta = 0, Typ = "01", Imie = os.Imie.Trim(), Nazwisko = os.Nazwisko.Trim(), DodatkoweInformacje = os.Info.Trim(), Walidacja = "?" });
                        }
                        d.Osoby.Clear();

                        for (int i = 0; i < d.Paragrafy.Count; i++)
                            czynnosc.Dane.Tresc += d.Paragrafy[i].ToString() + "\r\n";
                        d.Paragrafy.Clear();

                        ListaDostepnychRodzajow rodzajeElementow = ListaDostepnychRodzajow.Create();

                        for (int i = 0; i < d.Statystyka.Count; i++)
                        {
                            // Each statistics entry is read as a numeric id and looked up in the
                            // available kinds; only the first entry is marked as the superior
                            // kind.
                            Rodzaj rodzaj = new Rodzaj(rodzajeElementow.Get(Convert.ToInt64(d.Statystyka[i].ToString())));
                            if (i == 0) rodzaj.CzyNadrzedny = true;
                            else rodzaj.CzyNadrzedny = false;
                            czynnosc.Rodzaje.Add(rodzaj);
                        }
                        d.Statystyka.Clear();

                        // With no fee entries at all, a single default fee row is added so the
                        // operation always has at least one.
                        if (d.Oplaty.Count == 0) czynnosc.Oplaty.Add(new FENLETEC.Classes.DataBase.Oplata());
                        else
                        {
                            // The row count is the length of the longest value list. For example,
                            // taksa with 2 values and vat with 3 gives max 3, and three fee rows
                            // are built.
                            int max = 0;
                            for (int i = 0; i < d.Oplaty.Count; i++)
                            {
                                FENLETEC.Classes.Oplata o = (FENLETEC.Classes.Oplata)d.Oplaty[i];
                                if (o.Wartosc.Count > max) max = o.Wartosc.Count;
                            }
                            // Fee entries exist but all their value lists are empty, so again one
                            // default row is used.
                            if (max == 0) czynnosc.Oplaty.Add(new FENLETEC.Classes.DataBase.Oplata());
                            else
                            {

                                ArrayList taksa = null;
                                ArrayList vat = null;
                                ArrayList stvat = null;
                                ArrayList sad = null;
                                ArrayList skarbowa = null;
                                ArrayList stcyw = null;
                                ArrayList cyw = null;
                                ArrayList stdar = null;
                                ArrayList dar = null;
                                ArrayList ksiegi = null;
                                ArrayList wartosc = null;

                                // Fee entries are matched by exact name. Unknown names are
                                // ignored, and a repeated name overwrites the earlier list. vat,
                                // cywilny and darowizna also carry a parallel list of rates taken
                                // from Vat.
                                for (int i = 0; i < d.Oplaty.Count; i++)
                                {
                                    FENLETEC.Classes.Oplata oplata = (FENLETEC.Classes.Oplata)d.Oplaty[i];
                                    if (oplata.Nazwa.CompareTo("taksa") == 0) taksa = oplata.Wartosc;
                                    else if (oplata.Nazwa.CompareTo("skarbowa") == 0) skarbowa = oplata.Wartosc;
                                    else if (oplata.Nazwa.CompareTo("sadowa") == 0) sad = oplata.Wartosc;
                                    else if (oplata.Nazwa.CompareTo("vat") == 0)
                                    {
                                        vat = oplata.Wartosc;
                                        stvat = oplata.Vat;
                                    }
                                    else if (oplata.Nazwa.CompareTo("cywilny") == 0)
                                    {
                                        cyw = oplata.Wartosc;
                                        stcyw = oplata.Vat;
                                    }
                                    else if (oplata.Nazwa.CompareTo("darowizna") == 0)
                                    {
                                        dar = oplata.Wartosc;
                                        stdar = oplata.Vat;
                                    }
                                    else if (oplata.Nazwa.CompareTo("ksiegi") == 0) ksiegi = oplata.Wartosc;
                                    else if (oplata.Nazwa.CompareTo("wartosc") == 0) wartosc = oplata.Wartosc;
                                }
                                
                                // Builds one fee row per index. A list that is missing or shorter
                                // than max contributes 0 at that index; for example, with taksa of
                                // length 2 and max 3, the third row has taksa 0.
                                for (int i = 0; i < max; i++)
                                {
                                    double sadowa = 0;
                                    double darowizna = 0;
                                    double skarb = 0;
                                    double taks = 0;
                                    double ksiegp = 0;
                                    double cywilny =0 ;
                                    // The 22 and 6 pair is kept when there is no rate entry for
                                    // this row or the code matches no case in the switch.
                                    double podatek =22;
                                    int bazaPodatku = 6;
                                    double wartoscCzynnosci = 0;
                                    double vatt = 0;
                                    double stawkaCyw = 0;
                                    double stawkaDar = 0;

                                    if ((sad != null) && (i < sad.Count)) sadowa = Convert.ToDouble(sad[i]);
                                    if ((dar != null) && (i < dar.Count)) darowizna = Convert.ToDouble(dar[i]);
                                    if ((taksa != null) && (i < taksa.Count)) taks = Convert.ToDouble(taksa[i]);
                                    if ((cyw != null) && (i < cyw.Count)) cywilny = Convert.ToDouble(cyw[i]);
                                    if ((vat != null) && (i < vat.Count)) vatt = Convert.ToDouble(vat[i]);
                                    if ((stvat != null) && (stvat.Count > i))
                                    {
                                        // Each known rate code sets the tax percentage and its
                                        // paired base value together. For example, the s7 code
                                        // gives podatek 7 with bazaPodatku 5.
                                        switch (Convert.ToInt32(stvat[i]))
                                        {
                                            case (int)GlowneStawkiVAT.zw://bez podatku vat, zwolnienie
                                                podatek = 0;
                                                bazaPodatku = 3;
                                                break;
                                            case (int)GlowneStawkiVAT.oo://bez podatku vat, opodatkowane
                                                podatek = 0;
                                                bazaPodatku = 4;
                                                break;
                                            case (int)GlowneStawkiVAT.s7://7% stawka podatku
                                                podatek = 7;
                                                bazaPodatku = 5;
                                                break;
                                            case (int)GlowneStawkiVAT.s22://22% stawka podatku
                                                podatek = 22;
                                                bazaPodatku = 6;
                                                break;
                                            case (int)GlowneStawkiVAT.s23://23% stawka podatku
                                                podatek = 23;
                                                bazaPodatku = 7;
                                                break;
                                            default:
                                                break;
                                        }
                                    }
                                    if ((ksiegi != null) && (i < ksiegi.Count)) ksiegp = Convert.ToDouble(ksiegi[i]);
                                    if ((wartosc != null) && (i < wartosc.Count)) wartoscCzynnosci = Convert.ToDouble(wartosc[i]);
                                    if ((skarbowa != null) && (i < skarbowa.Count)) skarb = Convert.ToDouble(skarbowa[i]);
                                    if ((stcyw != null) && (i < stcyw.Count)) stawkaCyw = Convert.ToDouble(stcyw[i]);
                                    if ((stdar != null) && (i < stdar.Count)) stawkaDar = Convert.ToDouble(stdar[i]);

                                    string czyCiAgi;
                                    string czyOpT;
                                    string czyOpE;
                                    string czyWynT;
                                    string czyWynE;

                                    // Each flag is "Y" exactly when its matching amount is
                                    // non-zero, and "N" when the amount is 0 or missing.
                                    if (darowizna != 0) czyCiAgi = "Y";
                                    else czyCiAgi = "N";

                                    if (cywilny != 0) czyOpT = "Y";
                                    else czyOpT = "N";

                                    if (skarb != 0) czyOpE = "Y";
                                    else czyOpE = "N";

                                    if (sadowa != 0) czyWynT = "Y";
                                    else czyWynT = "N";

                                    if (ksiegp != 0) czyWynE = "Y";
                                    else czyWynE = "N";

                                    // The civil-law rate is divided by 100 (a stored 2 becomes
                                    // 0.02), while the gift rate is truncated to an int and passed
                                    // unscaled.
                                    czynnosc.Oplaty.Add(new FENLETEC.Classes.DataBase.Oplata(0 , wartoscCzynnosci , (int)stawkaDar , darowizna , stawkaCyw / 100 , cywilny , skarb , sadowa , ksiegp , 0 , taks , bazaPodatku , podatek, vatt, 0, czyCiAgi, czyOpT, "N", czyOpE , czyWynT , czyWynE , 0 , 0 , 0 , 0 , 0 , 0 , 0 , 0 , TypNumeruKWEnum.Premium , "" , TypGiifRyzykoEnum.Ograniczone , "" , "" , 0));
                                    
                                }
                                // Called once, after all rows for this operation have been added.
                                czynnosc.Oplaty.AddLP();
                            }
                        }
                        d.Oplaty.Clear();

                        // An Akt value of 1 is carried over as NumerAktu -5; any other value
                        // leaves NumerAktu at its default.
                        if (d.Akt == 1)
                        {
                            czynnosc.Dane.NumerAktu = -5;
                        }

                        string numerRepertorium = "";

                        string id = ostatnieId.IdCzynnosci.ToString();
                        // Reserves room for the id and the underscore so the result is at most 255
                        // characters. For example, id "1234" gives maxDlugosc 250, and 250 + 1 + 4
                        // = 255.
                        int maxDlugosc = 255 - id.Length - 1;
                        if (nazwaAktu.Length > maxDlugosc) nazwaAktu = nazwaAktu.Substring(0, maxDlugosc);

                        numerRepertorium = nazwaAktu + "_" + id;

                        Queries queries = new Queries();

                        // Resetting @a makes the deletes below target id 0 rather than a value
                        // left from an earlier batch when no previous import matches.
                        queries.Add("SET @a=0");
                        // Finds an earlier import of the same file by prefix, so re-importing
                        // replaces it. Each backslash becomes four, which a MySQL string literal
                        // reduces to the two that LIKE needs for one literal backslash, and single
                        // quotes are doubled. If several rows match, @a keeps the value from the
                        // last row read.
                        queries.Add("SELECT @a:=id_czynnosci FROM czynnosc WHERE numer_repertorium LIKE '" + nazwaAktu.Replace(@"\", @"\\\\").Replace("'", "''") + "%'");
                        // Removes the earlier record and, in the following statements, its fees,
                        // its links to kinds and clients, and links where it appears on either
                        // side, before the new record's inserts are appended.
                        queries.Add("DELETE FROM Czynnosc WHERE id_czynnosci=@a");
                        queries.Add("DELETE FROM Oplata WHERE id_czynnosci=@a");
                        queries.Add("DELETE FROM Powiazanie_czynnosc_wypis WHERE id_czynnosci=@a OR id_wypisu=@a");
                        queries.Add("DELETE FROM Powiazanie_czynnosc_rodzaj WHERE id_czynnosci=@a");
                        queries.Add("DELETE FROM Powiazanie_czynnosc_klient WHERE id_czynnosci=@a");
                        queries.AddRange(czynnosc.Save(ostatnieId, numerRepertorium));
                        // Deletes and inserts go out as one batch; any failure skips
                        // ostatnieId.Save and goes to Abort.
                        BD.SExNonQuery(queries, 15);

                        ostatnieId.Save();
                    }
                    catch (Exception ex)
                    {
                        ostatnieId.Abort();
                        MessageBox.Show("Błąd przy próbie importu jednego z dokumentów.\n" + ex.ToString(), "Błąd importu");
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("SelectOperation: Wystąpił błąd odczytu bazy danych z edytora.\n" + ex.ToString());
                }
            }
            // The list is reloaded after every click, including a cancelled dialog or a failed
            // import.
            operations = ListaCzynnosciRepertorium.CreateWaiting();

            UpdateListView();
        }
    }
}
