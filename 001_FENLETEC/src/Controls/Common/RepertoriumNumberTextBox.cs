using System;
using System.Drawing;
using System.Windows.Forms;
using FENLETEC.Classes.BasicData;

namespace FENLETEC.Controls.Common
{
    /// <summary>
    /// Pole tekstowe numeru repertorium "numer/rok"; NumerRepertorium podąża za wpisanym tekstem.
    /// </summary>
    public class RepertoriumNumberTextBox : TextBox
    {
        NumerRepertorium numerRepertorium = new NumerRepertorium();

        /// <summary>
        /// Czy sprawdzać, że wpisany tekst jest numerem; błędny numer jest czerwony i ma Numer 0.
        /// </summary>
        public bool Check { get; set; }

        public NumerRepertorium NumerRepertorium
        {
            get { return numerRepertorium; }
            set { numerRepertorium = value; }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            string[] czesci = Text.Split('/');
            int numer = 0, rok = 0;
            bool poprawny = czesci.Length == 2 && int.TryParse(czesci[0], out numer) && int.TryParse(czesci[1], out rok) && numer >= 0;
            if (poprawny)
            {
                numerRepertorium.Numer = numer;
                numerRepertorium.Rok = rok;
            }
            else if (Check)
                numerRepertorium.Numer = 0;
            ForeColor = Check && !poprawny ? Color.Red : SystemColors.WindowText;
            base.OnTextChanged(e);
        }
    }
}
