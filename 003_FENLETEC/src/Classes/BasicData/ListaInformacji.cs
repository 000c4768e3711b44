/*
 * Reads the whole historia table into a list of Informacja records sorted by date, one record per
 * row, with every column except data turned into text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using FENLETEC.DB;

namespace FENLETEC.Classes.BasicData
{
    /// <summary>
    /// Operacja wykonana na bazie danych (wiersz tabeli historia).
    /// </summary>
    public class Informacja
    {
        public DateTime Data { get; set; }
        public string Wersja { get; set; }
        public string Operacja { get; set; }
        public string Osoba { get; set; }
        public string Komentarz { get; set; }
    }

    /// <summary>
    /// Historia operacji wykonanych na bazie danych, od najstarszej.
    /// </summary>
    public class ListaInformacji : List<Informacja>
    {
        public static ListaInformacji Create()
        {
            ListaInformacji lista = new ListaInformacji();
            // Convert.ToDateTime throws on a NULL in the data column, while ToString turns a NULL
            // in any other column into an empty string.
            foreach (DataRow w in BD.SBD.ExQueryDT("SELECT data, wersja, operacja, osoba, komentarz FROM historia ORDER BY data").Rows)
                lista.Add(new Informacja { Data = Convert.ToDateTime(w["data"]), Wersja = w["wersja"].ToString(), Operacja = w["operacja"].ToString(), Osoba = w["osoba"].ToString(), Komentarz = w["komentarz"].ToString() });
            return lista;
        }
    }
}
