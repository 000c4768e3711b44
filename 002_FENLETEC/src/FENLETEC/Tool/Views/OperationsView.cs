/*
 * Panel of three buttons, each opening its own modal window for one database operation; the window
 * belongs to this panel while shown.
 */
using System;
using System.Windows.Forms;

namespace FENLETEC.Tool.Views
{
	/// <summary>
	/// Panel operacji na bazie danych; każdy przycisk otwiera okno jednej operacji.
	/// </summary>
	public class OperationsView : UserControl
	{
		private System.Windows.Forms.Button rozwiazWypisyBT;
		private System.Windows.Forms.Button wstawFVATBT;
		private System.Windows.Forms.Button zmienStatystykeBT;

		public OperationsView()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.rozwiazWypisyBT = new System.Windows.Forms.Button();
			this.wstawFVATBT = new System.Windows.Forms.Button();
			this.zmienStatystykeBT = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// rozwiazWypisyBT
			// 
			this.rozwiazWypisyBT.Location = new System.Drawing.Point(12, 12);
			this.rozwiazWypisyBT.Name = "rozwiazWypisyBT";
			this.rozwiazWypisyBT.Size = new System.Drawing.Size(200, 23);
			this.rozwiazWypisyBT.TabIndex = 0;
			this.rozwiazWypisyBT.Text = "Rozwiąż powiązane wypisy";
			this.rozwiazWypisyBT.UseVisualStyleBackColor = true;
			this.rozwiazWypisyBT.Click += new System.EventHandler(this.rozwiazWypisyBT_Click);
			// 
			// wstawFVATBT
			// 
			this.wstawFVATBT.Location = new System.Drawing.Point(12, 41);
			this.wstawFVATBT.Name = "wstawFVATBT";
			this.wstawFVATBT.Size = new System.Drawing.Size(200, 23);
			this.wstawFVATBT.TabIndex = 1;
			this.wstawFVATBT.Text = "Wstaw FVAT pomiędzy";
			this.wstawFVATBT.UseVisualStyleBackColor = true;
			this.wstawFVATBT.Click += new System.EventHandler(this.wstawFVATBT_Click);
			// 
			// zmienStatystykeBT
			// 
			this.zmienStatystykeBT.Location = new System.Drawing.Point(12, 70);
			this.zmienStatystykeBT.Name = "zmienStatystykeBT";
			this.zmienStatystykeBT.Size = new System.Drawing.Size(200, 23);
			this.zmienStatystykeBT.TabIndex = 2;
			this.zmienStatystykeBT.Text = "Zmiana statystyki";
			this.zmienStatystykeBT.UseVisualStyleBackColor = true;
			this.zmienStatystykeBT.Click += new System.EventHandler(this.zmienStatystykeBT_Click);
			// 
			// OperationsView
			// 
			this.Controls.Add(this.rozwiazWypisyBT);
			this.Controls.Add(this.wstawFVATBT);
			this.Controls.Add(this.zmienStatystykeBT);
			this.Name = "OperationsView";
			this.Size = new System.Drawing.Size(478, 335);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// ShowDialog blocks until the window closes, and the using block then disposes it, so each
		/// click creates a new window.
		/// </summary>
		private void rozwiazWypisyBT_Click(object sender, EventArgs e)
		{
			using (Form okno = new RozwiazWypisyForm())
				okno.ShowDialog(this);
		}

		private void wstawFVATBT_Click(object sender, EventArgs e)
		{
			using (Form okno = new WstawFVATPomiedzyForm())
				okno.ShowDialog(this);
		}

		private void zmienStatystykeBT_Click(object sender, EventArgs e)
		{
			using (Form okno = new ZmienStatystykeForm())
				okno.ShowDialog(this);
		}
	}
}
