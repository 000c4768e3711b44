using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Globalization;
using System.Windows.Forms;

namespace FENLETEC.Controls
{
	/// <summary>
	/// Klasa reprezentująca kontrolkę z możliwością wpisania wyłącznie liczb.
	/// </summary>
	public sealed class LiczbaBox : TextBox
	{
		private System.ComponentModel.Container components = null;

		
		/// <summary>
		/// Wartość wpisana w kontrolce, z przecinkiem dziesiętnym.
		/// </summary>
		public decimal Value
		{
			get
			{
				try {return Convert.ToDecimal(Text.Replace(',', '.'), CultureInfo.InvariantCulture);}
				catch { return 0; }
			}
			set
			{
				Text=value.ToString();
			}
		}

		/// <summary>
		/// Konstruktor kontrolki, przyjmujący zmienną typu IContainer.
		/// </summary>
		/// <param name="container">Container dla kontrolki.</param>
		public LiczbaBox(System.ComponentModel.IContainer container)
		{
			container.Add(this);
			InitializeComponent();
		}

		/// <summary>
		/// Konstruktor domyślny kontrolki.
		/// </summary>
		public LiczbaBox()
		{
			InitializeComponent();
			TextAlign=HorizontalAlignment.Right;
			Text="0";
			Multiline=false;
		}

		#region overrides
		/// <summary>
		/// Sprawdza wpisywane znaki - przepuszcza tylko liczby i przecinki.
		/// </summary>
		/// <param name="e">Argumenty zdarzenia.</param>
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			int code=Convert.ToInt32(e.KeyChar);
			if ((code>47)&&(code<=57))
				e.Handled=false;
			else 
			{
				if (code==44)			//przecinek
				{
					if (Text.IndexOf(',')>-1)
						e.Handled=true;
					else
						e.Handled=false;
				} // if ==44
				else 
				{
					if ((code==46)||(code==32))		//znak kropki i spacji jest wyłączony
						e.Handled=true;
					else if (code==8)
						e.Handled=false;
					else
						e.Handled=true;
				}
			}
			base.OnKeyPress(e);
		}

		/// <summary>
		/// Zwalnia wszystkie wykorzystywane zasoby.
		/// </summary>
		/// <param name="disposing">Informacja, czy zwalniać komponenty inne, niż zarządzane.</param>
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
		#endregion
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}

	
}
