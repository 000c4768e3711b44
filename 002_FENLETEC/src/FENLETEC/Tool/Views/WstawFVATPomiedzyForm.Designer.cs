namespace FENLETEC.Tool.Views
{
	partial class WstawFVATPomiedzyForm
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose( bool disposing )
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			FENLETEC.Classes.BasicData.NumerRepertorium numerRepertorium1 = new FENLETEC.Classes.BasicData.NumerRepertorium();
			FENLETEC.Classes.BasicData.NumerRepertorium numerRepertorium2 = new FENLETEC.Classes.BasicData.NumerRepertorium();
			this.numerDoWstawieniaRNTB = new FENLETEC.Controls.Common.RepertoriumNumberTextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.dataCzynnosciDtp = new System.Windows.Forms.DateTimePicker();
			this.label3 = new System.Windows.Forms.Label();
			this.sugerowanyNrRepTB = new FENLETEC.Controls.Common.RepertoriumNumberTextBox();
			this.wstawBT = new System.Windows.Forms.Button();
			this.anulujBT = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// numerDoWstawieniaRNTB
			// 
			this.numerDoWstawieniaRNTB.Check = true;
			this.numerDoWstawieniaRNTB.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.numerDoWstawieniaRNTB.Location = new System.Drawing.Point(116, 16);
			this.numerDoWstawieniaRNTB.Name = "numerDoWstawieniaRNTB";
			numerRepertorium1.Inicjaly = "";
			numerRepertorium1.Numer = 0;
			numerRepertorium1.Poprawka = 0;
			numerRepertorium1.Rok = 2011;
			numerRepertorium1.Typ = FENLETEC.Classes.BasicData.NumerRepertorium.TypNumeruRepertorium.FakturaVAT;
			this.numerDoWstawieniaRNTB.NumerRepertorium = numerRepertorium1;
			this.numerDoWstawieniaRNTB.Size = new System.Drawing.Size(120, 20);
			this.numerDoWstawieniaRNTB.TabIndex = 0;
			this.numerDoWstawieniaRNTB.Text = "0/2011";
			this.numerDoWstawieniaRNTB.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.numerDoWstawieniaRNTB.TextChanged += new System.EventHandler(this.numerDoWstawieniaRNTB_TextChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 19);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(88, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "Numer fvat przed";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(315, 50);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(65, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "Data faktury";
			// 
			// dataCzynnosciDtp
			// 
			this.dataCzynnosciDtp.Location = new System.Drawing.Point(401, 47);
			this.dataCzynnosciDtp.Name = "dataCzynnosciDtp";
			this.dataCzynnosciDtp.Size = new System.Drawing.Size(140, 20);
			this.dataCzynnosciDtp.TabIndex = 3;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(12, 50);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(118, 13);
			this.label3.TabIndex = 5;
			this.label3.Text = "Nr FVAT do wstawienia";
			// 
			// sugerowanyNrRepTB
			// 
			this.sugerowanyNrRepTB.Check = false;
			this.sugerowanyNrRepTB.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.sugerowanyNrRepTB.Location = new System.Drawing.Point(187, 47);
			this.sugerowanyNrRepTB.Name = "sugerowanyNrRepTB";
			numerRepertorium2.Inicjaly = "";
			numerRepertorium2.Numer = 0;
			numerRepertorium2.Poprawka = 0;
			numerRepertorium2.Rok = 2011;
			numerRepertorium2.Typ = FENLETEC.Classes.BasicData.NumerRepertorium.TypNumeruRepertorium.FakturaVAT;
			this.sugerowanyNrRepTB.NumerRepertorium = numerRepertorium2;
			this.sugerowanyNrRepTB.Size = new System.Drawing.Size(120, 20);
			this.sugerowanyNrRepTB.TabIndex = 6;
			this.sugerowanyNrRepTB.Text = "0/2011";
			this.sugerowanyNrRepTB.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// wstawBT
			// 
			this.wstawBT.Enabled = false;
			this.wstawBT.Location = new System.Drawing.Point(418, 109);
			this.wstawBT.Name = "wstawBT";
			this.wstawBT.Size = new System.Drawing.Size(75, 23);
			this.wstawBT.TabIndex = 10;
			this.wstawBT.Text = "Wstaw";
			this.wstawBT.UseVisualStyleBackColor = true;
			this.wstawBT.Click += new System.EventHandler(this.wstawBT_Click);
			// 
			// anulujBT
			// 
			this.anulujBT.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.anulujBT.Location = new System.Drawing.Point(499, 109);
			this.anulujBT.Name = "anulujBT";
			this.anulujBT.Size = new System.Drawing.Size(75, 23);
			this.anulujBT.TabIndex = 11;
			this.anulujBT.Text = "Anuluj";
			this.anulujBT.UseVisualStyleBackColor = true;
			this.anulujBT.Click += new System.EventHandler(this.anulujBT_Click);
			// 
			// WstawFVATPomiedzyForm
			// 
			this.AcceptButton = this.wstawBT;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.anulujBT;
			this.ClientSize = new System.Drawing.Size(596, 142);
			this.Controls.Add(this.anulujBT);
			this.Controls.Add(this.wstawBT);
			this.Controls.Add(this.sugerowanyNrRepTB);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.dataCzynnosciDtp);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.numerDoWstawieniaRNTB);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "WstawFVATPomiedzyForm";
			this.Text = "Wstaw czynnosc pomiedzy inne ...";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private FENLETEC.Controls.Common.RepertoriumNumberTextBox numerDoWstawieniaRNTB;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.DateTimePicker dataCzynnosciDtp;
		private System.Windows.Forms.Label label3;
		private FENLETEC.Controls.Common.RepertoriumNumberTextBox sugerowanyNrRepTB;
		private System.Windows.Forms.Button wstawBT;
		private System.Windows.Forms.Button anulujBT;
	}
}
