using System;
using System.Windows.Forms;

using FENLETEC.Classes.BasicData;
using FENLETEC.Classes.Themes;
using FENLETEC.DB;


namespace FENLETEC.Tool.Views
{
	/// <summary>
	/// Klasa HistoryView zawiera kontrolkę wyświetlającą listę
	/// operacji wykonanych na bazie danych wraz ze szczegółami zaznaczonej operacji.
	/// </summary>
	public sealed partial class HistoryView : UserControl
	{
		#region Zmienne klasy HistoryView

		private ListaInformacji informacje;

		#endregion

		#region Konstruktory klasy HistoryView

		/// <summary>
		/// Konstruktor klasy HistoryView.
		/// </summary>
		public HistoryView()
		{
			InitializeComponent();

			UpdateHistoryList();

			Theme.SetControlTheme( this );
		}

		#endregion

		#region Metody klasy HistoryView

		private void informations_SelectedIndexChanged(object sender, EventArgs e)
		{
			// This event also fires on deselection, with no items selected. The details then keep
			// showing the last selection.
			if (informations.SelectedItems.Count > 0)
			{
				// Items are added in the same order as informacje, so the list index is also the
				// index into informacje.
				var inf = informacje[informations.SelectedIndices[0]];

				data.Text = inf.Data.ToString("yyyy-MM-dd HH:mm:ss");
				wersja.Text = inf.Wersja;
				operacja.Text = inf.Operacja;
				osoba.Text = inf.Osoba;
				opis.Text = inf.Komentarz;
			}
		}

		/// <summary>
		/// Metoda aktualizuje listę wykonanych operacji na bazie.
		/// </summary>
		public void UpdateHistoryList()
		{
			// An error is shown, and the list keeps whatever rows were added before it.
			try
			{
				// Cleared first so that repeated calls do not duplicate rows.
				informations.Items.Clear();

				informacje = ListaInformacji.Create();

				foreach( var inf in informacje )
				{
					informations.Items.Add( new ListViewItem( new string[]{ inf.Data.ToString("yyyy-MM-dd HH:mm:ss"), inf.Wersja, inf.Operacja } ) );
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("Odczyt historii bazy danych nie powiódł się. Wystąpił błąd:\n\n" + ex.Message, "Błąd odczytu historii", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		#endregion
	}
}
