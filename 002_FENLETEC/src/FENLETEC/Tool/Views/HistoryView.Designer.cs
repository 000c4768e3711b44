namespace FENLETEC.Tool.Views
{
	partial class HistoryView
	{
		private System.ComponentModel.Container components = null;

		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.informations = new System.Windows.Forms.ListView();
			this.DataOperacjiColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.WersjaBazyDanychColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.NazwaOperacjiColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.DataWykonaniaOperacjiLabel = new System.Windows.Forms.Label();
			this.data = new System.Windows.Forms.Label();
			this.WersjaBazyDanychLabel = new System.Windows.Forms.Label();
			this.wersja = new System.Windows.Forms.Label();
			this.WykonanaOperacjaLabel = new System.Windows.Forms.Label();
			this.operacja = new System.Windows.Forms.Label();
			this.OsobaWykonujacaOperacjeLabel = new System.Windows.Forms.Label();
			this.osoba = new System.Windows.Forms.Label();
			this.OpisOperacjiLabel = new System.Windows.Forms.Label();
			this.opis = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// informations
			// 
			this.informations.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.DataOperacjiColumnHeader,
			this.WersjaBazyDanychColumnHeader,
			this.NazwaOperacjiColumnHeader});
			this.informations.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.informations.FullRowSelect = true;
			this.informations.GridLines = true;
			this.informations.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.informations.HideSelection = false;
			this.informations.Location = new System.Drawing.Point(6, 17);
			this.informations.MultiSelect = false;
			this.informations.Name = "informations";
			this.informations.Size = new System.Drawing.Size(439, 92);
			this.informations.TabIndex = 2;
			this.informations.UseCompatibleStateImageBehavior = false;
			this.informations.View = System.Windows.Forms.View.Details;
			this.informations.SelectedIndexChanged += new System.EventHandler(this.informations_SelectedIndexChanged);
			// 
			// DataOperacjiColumnHeader
			// 
			this.DataOperacjiColumnHeader.Text = "Data operacji";
			this.DataOperacjiColumnHeader.Width = 108;
			// 
			// WersjaBazyDanychColumnHeader
			// 
			this.WersjaBazyDanychColumnHeader.Text = "Wersja bazy danych";
			this.WersjaBazyDanychColumnHeader.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.WersjaBazyDanychColumnHeader.Width = 125;
			// 
			// NazwaOperacjiColumnHeader
			// 
			this.NazwaOperacjiColumnHeader.Text = "Nazwa operacji";
			this.NazwaOperacjiColumnHeader.Width = 310;
			// 
			// DataWykonaniaOperacjiLabel
			// 
			this.DataWykonaniaOperacjiLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.DataWykonaniaOperacjiLabel.ForeColor = System.Drawing.Color.Black;
			this.DataWykonaniaOperacjiLabel.Location = new System.Drawing.Point(6, 20);
			this.DataWykonaniaOperacjiLabel.Name = "DataWykonaniaOperacjiLabel";
			this.DataWykonaniaOperacjiLabel.Size = new System.Drawing.Size(128, 20);
			this.DataWykonaniaOperacjiLabel.TabIndex = 4;
			this.DataWykonaniaOperacjiLabel.Text = "Data wykonania operacji";
			this.DataWykonaniaOperacjiLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// data
			// 
			this.data.BackColor = System.Drawing.Color.White;
			this.data.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.data.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.data.ForeColor = System.Drawing.SystemColors.ControlText;
			this.data.Location = new System.Drawing.Point(130, 20);
			this.data.Name = "data";
			this.data.Size = new System.Drawing.Size(122, 20);
			this.data.TabIndex = 5;
			this.data.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// WersjaBazyDanychLabel
			// 
			this.WersjaBazyDanychLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.WersjaBazyDanychLabel.ForeColor = System.Drawing.Color.Black;
			this.WersjaBazyDanychLabel.Location = new System.Drawing.Point(258, 20);
			this.WersjaBazyDanychLabel.Name = "WersjaBazyDanychLabel";
			this.WersjaBazyDanychLabel.Size = new System.Drawing.Size(112, 20);
			this.WersjaBazyDanychLabel.TabIndex = 6;
			this.WersjaBazyDanychLabel.Text = "Wersja bazy danych";
			this.WersjaBazyDanychLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// wersja
			// 
			this.wersja.BackColor = System.Drawing.Color.White;
			this.wersja.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.wersja.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.wersja.ForeColor = System.Drawing.SystemColors.ControlText;
			this.wersja.Location = new System.Drawing.Point(361, 20);
			this.wersja.Name = "wersja";
			this.wersja.Size = new System.Drawing.Size(87, 20);
			this.wersja.TabIndex = 7;
			this.wersja.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// WykonanaOperacjaLabel
			// 
			this.WykonanaOperacjaLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.WykonanaOperacjaLabel.ForeColor = System.Drawing.Color.Black;
			this.WykonanaOperacjaLabel.Location = new System.Drawing.Point(6, 55);
			this.WykonanaOperacjaLabel.Name = "WykonanaOperacjaLabel";
			this.WykonanaOperacjaLabel.Size = new System.Drawing.Size(104, 20);
			this.WykonanaOperacjaLabel.TabIndex = 8;
			this.WykonanaOperacjaLabel.Text = "Wykonana operacja";
			this.WykonanaOperacjaLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// operacja
			// 
			this.operacja.BackColor = System.Drawing.Color.White;
			this.operacja.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.operacja.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.operacja.ForeColor = System.Drawing.SystemColors.ControlText;
			this.operacja.Location = new System.Drawing.Point(130, 55);
			this.operacja.Name = "operacja";
			this.operacja.Size = new System.Drawing.Size(318, 20);
			this.operacja.TabIndex = 9;
			this.operacja.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// OsobaWykonujacaOperacjeLabel
			// 
			this.OsobaWykonujacaOperacjeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.OsobaWykonujacaOperacjeLabel.ForeColor = System.Drawing.Color.Black;
			this.OsobaWykonujacaOperacjeLabel.Location = new System.Drawing.Point(6, 89);
			this.OsobaWykonujacaOperacjeLabel.Name = "OsobaWykonujacaOperacjeLabel";
			this.OsobaWykonujacaOperacjeLabel.Size = new System.Drawing.Size(138, 26);
			this.OsobaWykonujacaOperacjeLabel.TabIndex = 10;
			this.OsobaWykonujacaOperacjeLabel.Text = "Osoba wykonująca operację";
			this.OsobaWykonujacaOperacjeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// osoba
			// 
			this.osoba.BackColor = System.Drawing.Color.White;
			this.osoba.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.osoba.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.osoba.ForeColor = System.Drawing.SystemColors.ControlText;
			this.osoba.Location = new System.Drawing.Point(130, 89);
			this.osoba.Name = "osoba";
			this.osoba.Size = new System.Drawing.Size(318, 20);
			this.osoba.TabIndex = 11;
			this.osoba.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// OpisOperacjiLabel
			// 
			this.OpisOperacjiLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.OpisOperacjiLabel.ForeColor = System.Drawing.Color.Black;
			this.OpisOperacjiLabel.Location = new System.Drawing.Point(6, 128);
			this.OpisOperacjiLabel.Name = "OpisOperacjiLabel";
			this.OpisOperacjiLabel.Size = new System.Drawing.Size(72, 20);
			this.OpisOperacjiLabel.TabIndex = 12;
			this.OpisOperacjiLabel.Text = "Opis operacji";
			this.OpisOperacjiLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// opis
			// 
			this.opis.BackColor = System.Drawing.Color.White;
			this.opis.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.opis.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.opis.ForeColor = System.Drawing.SystemColors.ControlText;
			this.opis.Location = new System.Drawing.Point(130, 128);
			this.opis.Name = "opis";
			this.opis.Size = new System.Drawing.Size(318, 43);
			this.opis.TabIndex = 13;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.informations);
			this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.groupBox1.ForeColor = System.Drawing.Color.OrangeRed;
			this.groupBox1.Location = new System.Drawing.Point(3, 3);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(459, 114);
			this.groupBox1.TabIndex = 23;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Lista wykonanych operacji";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.DataWykonaniaOperacjiLabel);
			this.groupBox2.Controls.Add(this.opis);
			this.groupBox2.Controls.Add(this.data);
			this.groupBox2.Controls.Add(this.OpisOperacjiLabel);
			this.groupBox2.Controls.Add(this.WersjaBazyDanychLabel);
			this.groupBox2.Controls.Add(this.osoba);
			this.groupBox2.Controls.Add(this.wersja);
			this.groupBox2.Controls.Add(this.OsobaWykonujacaOperacjeLabel);
			this.groupBox2.Controls.Add(this.WykonanaOperacjaLabel);
			this.groupBox2.Controls.Add(this.operacja);
			this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.groupBox2.ForeColor = System.Drawing.Color.OrangeRed;
			this.groupBox2.Location = new System.Drawing.Point(3, 123);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(459, 204);
			this.groupBox2.TabIndex = 24;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Szczegóły zaznaczonej operacji";
			// 
			// HistoryView
			// 
			this.BackColor = System.Drawing.Color.FromArgb(236, 242, 203);
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Name = "HistoryView";
			this.Size = new System.Drawing.Size(465, 330);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.ListView informations;
		private System.Windows.Forms.Label DataWykonaniaOperacjiLabel;
		private System.Windows.Forms.Label data;
		private System.Windows.Forms.Label WersjaBazyDanychLabel;
		private System.Windows.Forms.Label wersja;
		private System.Windows.Forms.Label WykonanaOperacjaLabel;
		private System.Windows.Forms.Label operacja;
		private System.Windows.Forms.Label OsobaWykonujacaOperacjeLabel;
		private System.Windows.Forms.Label osoba;
		private System.Windows.Forms.Label OpisOperacjiLabel;
		private System.Windows.Forms.Label opis;
		private System.Windows.Forms.ColumnHeader DataOperacjiColumnHeader;
		private System.Windows.Forms.ColumnHeader WersjaBazyDanychColumnHeader;
		private System.Windows.Forms.ColumnHeader NazwaOperacjiColumnHeader;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
	}
}
