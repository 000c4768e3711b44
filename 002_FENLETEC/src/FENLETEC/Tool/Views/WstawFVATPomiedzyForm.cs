/*
 * Inserts a new invoice into the middle of the existing invoice sequence. Typing a number looks up
 * the invoice one number lower and copies its date into the picker. The Insert button then finds
 * the typed invoice's id, moves every later invoice id and invoice link up by one, and writes the
 * new invoice into the freed id. All queries run through the form's own BD instance.
 */
using System;
using System.Data;
using System.Windows.Forms;

using FENLETEC.DB;
using FENLETEC.Classes;

using FENLETEC.Classes.BasicData;

using FENLETEC.Controls.Common;
using FENLETEC.Classes.DataBase;

namespace FENLETEC.Tool.Views
{
	public partial class WstawFVATPomiedzyForm : Form
	{
		BD fenletec;

		public WstawFVATPomiedzyForm()
		{
			InitializeComponent();
			fenletec = new BD();
		}

		public WstawFVATPomiedzyForm( string ip, string db, string user, string pass )
		{
			InitializeComponent();
			// Besides the form's own connection, the static BD.SBD is replaced with one to the
			// same MySQL database.
			BD.SBD = new BD(DBType.MySQL, ip, db, user, pass);
			fenletec = new BD(DBType.MySQL, ip, db, user, pass);
		}

		private static string Escape( string value )
		{
			if (value == null)
			{
				return value;
			}

			// Doubles backslashes and single quotes so the text can sit inside a quoted SQL
			// literal; null is returned unchanged.
			return value.Replace("\\", "\\\\").Replace("'", "''");
		}

		private void wstawBT_Click(object sender, EventArgs e)
		{
			long idPop = 0;
			long idUslDawcy = 0;

			string res = fenletec.ExQueryS("SELECT id_faktury FROM faktura WHERE numer_faktury LIKE('" + Escape(numerDoWstawieniaRNTB.NumerRepertorium.CalyNumer) + "');");

			// An empty result means no invoice has the typed number, so the method stops before
			// changing anything.
			if (res.Length > 0)
			{
				idPop = Convert.ToInt64(res);
			}
			else
			{
				MessageBox.Show("Numer faktury nie poprawny");
				return;
			}

			// If no provider row exists, idUslDawcy stays 0.
			if ((res = fenletec.ExQueryS("SELECT id_uslugodawcy FROM uslugodawca LIMIT 0,1;")).Length > 0)
			{
				idUslDawcy = Convert.ToInt64(res);
			}

			// Descending order moves the highest id first, so each row's new id is already free.
			// For example, with idPop 5, ids 6 and 7 become 7 and 8, and 6 is left for the new
			// invoice.
			fenletec.ExNonQuery("UPDATE faktura SET id_faktury = id_faktury+1 WHERE id_faktury > " + idPop.ToString() + " ORDER BY id_faktury DESC;");
			// The link table is shifted the same way so links follow their invoices, then one link
			// row is added for the new id.
			fenletec.ExNonQuery("UPDATE powiazanie_czynnosc_faktura SET id_faktury = id_faktury+1 WHERE id_faktury > " + idPop.ToString() + ";");

			fenletec.ExNonQuery("INSERT INTO powiazanie_czynnosc_faktura VALUES (0,0," + (idPop + 1).ToString() + ",0,1,7,23,'Tekst');");

			KlientArchiwum ka = new KlientArchiwum();

			OstatnieId oi = new OstatnieId();
			// Loaded before the insert because its IdKlientaArchiwum becomes the new invoice's
			// client; the SQL from ka.Save(oi) runs before oi.Save().
			oi.Load();

			fenletec.ExNonQuery("INSERT INTO faktura VALUES(" + (idPop + 1).ToString() + ",'" + Escape(sugerowanyNrRepTB.NumerRepertorium.CalyNumer) + "'," + idUslDawcy.ToString() + "," + oi.IdKlientaArchiwum + ",'" + Convertions.DateRToM(dataCzynnosciDtp.Value) + "','" + Convertions.DateRToM(dataCzynnosciDtp.Value) + "','" + Convertions.DateRToM(dataCzynnosciDtp.Value) + "','" + "gotówka" + "',0,0,0,0,0,1,0,0,0,'N');");

			fenletec.ExNonQuery(ka.Save(oi));
			oi.Save();

			// Inserted once: a second click (or Enter) would shift the ids and insert it again.
			wstawBT.Enabled = false;
		}

		private void anulujBT_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void numerDoWstawieniaRNTB_TextChanged(object sender, EventArgs e)
		{
			if (numerDoWstawieniaRNTB.NumerRepertorium.Numer > 0)
			{
				wstawBT.Enabled = true;
				NumerRepertorium sugerowanyNrRep = new NumerRepertorium(numerDoWstawieniaRNTB.NumerRepertorium);

				// Only Numer is lowered on a new NumerRepertorium built from the typed one, e.g.
				// 12 becomes 11.
				sugerowanyNrRep.Numer = sugerowanyNrRep.Numer - 1;

                if (fenletec != null)
                {
                    DataTable dt = fenletec.ExQueryDT("SELECT id_faktury, numer_faktury, data_faktury FROM faktura WHERE numer_faktury LIKE('" + Escape(sugerowanyNrRep.CalyNumer) + "') ORDER BY id_faktury;");

                    if (dt.Rows.Count > 0)
                    {
                        // Value must fall within MinDate and MaxDate or the picker throws, so the
                        // range is set first, reaching a stored date later than now.
                        DateTime dataFaktury = Convertions.DateMToR(dt.Rows[0]["data_faktury"].ToString());
                        dataCzynnosciDtp.MinDate = DateTimePicker.MinimumDateTime;
                        dataCzynnosciDtp.MaxDate = dataFaktury > DateTime.Now ? dataFaktury : DateTime.Now;
                        dataCzynnosciDtp.Value = dataFaktury;
						wstawBT.Enabled = true;
                    }
                    else
                    {
                        // With no invoice at the preceding number, the Insert button is disabled.
                        wstawBT.Enabled = false;
                    }
                }
			}
		}
	}
}
