/*
 * Dialog that runs over the repertory actions returned by CreateCzyPomiedzy for the two chosen
 * dates and sets each action's rodzina_oplat column. For each action, OK loads an OstatnieId
 * object, writes its RodzinaOplat value into the row, then calls UpdateRodzinaOplat and Save. A
 * finally block calls Abort after every row. Cancel closes the dialog.
 */
namespace FENLETEC.Tool.Views {
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	using FENLETEC.Classes.BasicData;
	using FENLETEC.Classes.DataBase;

	using FENLETEC.DB;
	/// <summary>
	/// Summary description for Rozwiaz powiazane wypisy.
	/// </summary>
    public class RozwiazWypisyForm : System.Windows.Forms.Form {
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker dataCzynnosciOdDtp;
        private System.Windows.Forms.Button wstawBT;
        private System.Windows.Forms.Button anulujBT;
        private System.Windows.Forms.DateTimePicker dataCzynnosciDoDtp;
        private System.Windows.Forms.Label label5;

        /// <summary>
        /// Connection that carries the UPDATE statements. Whichever constructor runs sets it.
        /// </summary>
        private FENLETEC.DB.BD fenletec;

		protected override void Dispose(bool disposing) {
			if(disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Generated Windows Forms Designer code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.label2 = new System.Windows.Forms.Label();
			this.dataCzynnosciOdDtp = new System.Windows.Forms.DateTimePicker();
			this.wstawBT = new System.Windows.Forms.Button();
			this.anulujBT = new System.Windows.Forms.Button();
			this.dataCzynnosciDoDtp = new System.Windows.Forms.DateTimePicker();
			this.label5 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(10, 9);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(21, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "Od";
			// 
			// dataCzynnosciOdDtp
			// 
			this.dataCzynnosciOdDtp.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dataCzynnosciOdDtp.Location = new System.Drawing.Point(37, 6);
			this.dataCzynnosciOdDtp.Name = "dataCzynnosciOdDtp";
			this.dataCzynnosciOdDtp.Size = new System.Drawing.Size(91, 20);
			this.dataCzynnosciOdDtp.TabIndex = 3;
			// 
			// wstawBT
			// 
			this.wstawBT.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.wstawBT.Location = new System.Drawing.Point(103, 43);
			this.wstawBT.Name = "wstawBT";
			this.wstawBT.Size = new System.Drawing.Size(75, 23);
			this.wstawBT.TabIndex = 10;
			this.wstawBT.Text = "OK";
			this.wstawBT.UseVisualStyleBackColor = true;
			this.wstawBT.Click += new System.EventHandler(this.wstawBT_Click);
			// 
			// anulujBT
			// 
			this.anulujBT.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.anulujBT.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.anulujBT.Location = new System.Drawing.Point(184, 43);
			this.anulujBT.Name = "anulujBT";
			this.anulujBT.Size = new System.Drawing.Size(75, 23);
			this.anulujBT.TabIndex = 11;
			this.anulujBT.Text = "Anuluj";
			this.anulujBT.UseVisualStyleBackColor = true;
			this.anulujBT.Click += new System.EventHandler(this.anulujBT_Click);
			// 
			// dataCzynnosciDoDtp
			// 
			this.dataCzynnosciDoDtp.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dataCzynnosciDoDtp.Location = new System.Drawing.Point(164, 6);
			this.dataCzynnosciDoDtp.Name = "dataCzynnosciDoDtp";
			this.dataCzynnosciDoDtp.Size = new System.Drawing.Size(91, 20);
			this.dataCzynnosciDoDtp.TabIndex = 13;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(137, 9);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(21, 13);
			this.label5.TabIndex = 12;
			this.label5.Text = "Do";
			// 
			// RozwiazWypisyForm
			// 
			this.AcceptButton = this.wstawBT;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.anulujBT;
			this.ClientSize = new System.Drawing.Size(273, 78);
			this.Controls.Add(this.dataCzynnosciDoDtp);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.anulujBT);
			this.Controls.Add(this.wstawBT);
			this.Controls.Add(this.dataCzynnosciOdDtp);
			this.Controls.Add(this.label2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "RozwiazWypisyForm";
			this.Text = "Rozwiąż powiązane wypisy";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private System.ComponentModel.IContainer components = null;

        public RozwiazWypisyForm() {
            InitializeComponent();

            fenletec = new BD();
        }

        /// <summary>
        /// Replaces the process-wide static BD.SBD and also creates the form's own connection, both
        /// from the same four arguments. Every later user of BD.SBD sees the new connection.
        /// </summary>
        public RozwiazWypisyForm(string ip, string db, string user, string pass) {
            InitializeComponent();

            BD.SBD = new BD(DBType.PostgreSQL, ip, db, user, pass);
            fenletec = new BD(DBType.PostgreSQL, ip, db, user, pass);
        }

        private void wstawBT_Click(object sender, System.EventArgs e) {
            this.Cursor = Cursors.WaitCursor;

            ListaCzynnosciRepertorium lczr = ListaCzynnosciRepertorium.CreateCzyPomiedzy(this.dataCzynnosciOdDtp.Value, this.dataCzynnosciDoDtp.Value);

            // One OstatnieId object is reused for all rows. Load at the top of each iteration
            // restarts every row from the stored state, not from what the previous row left in
            // memory.
            OstatnieId ostatnieId = new OstatnieId(true);
            int zmienione = 0;

            for (int i = 0; i < lczr.Count; ++i) {
                try {
                    ostatnieId.Load();

                    this.fenletec.ExNonQuery("UPDATE czynnosc SET rodzina_oplat = '" + ostatnieId.RodzinaOplat + "' WHERE id_czynnosci = '" + lczr[i].Dane.IdCzynnosci + "';");

                    ostatnieId.UpdateRodzinaOplat();
                    ostatnieId.Save();
                    ++zmienione;

                } catch (Exception ex) {
                    // A failing row shows its own error box and the loop goes on, so one run can
                    // show several boxes. For example, if the 2nd of 3 rows fails, the summary
                    // says 2.
                    System.Windows.Forms.MessageBox.Show("Zapisanie czynności repertorium nie powiodło się. Wystąpił błąd:\n\n" + ex.Message, "Błąd zapisu czynności repertorium", MessageBoxButtons.OK, MessageBoxIcon.Error);
                } finally {
                    // Runs on success too, after Save, as well as after a failure.
                    ostatnieId.Abort();
                }

            }
            this.Cursor = Cursors.Default;
            // Counts only the entries that were saved.
            MessageBox.Show("Zmieniono " + zmienione + " czynności.", "Uwaga !!!");
        }

        private void anulujBT_Click(object sender, System.EventArgs e) {
            this.Close();
        }

    }
}
