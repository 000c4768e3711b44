/*
 * Holds the next free ids for activities, archived clients and fees, plus a fee-family number and
 * a repertory date, taken from the ostatnie_id table. The Save methods of other classes draw ids
 * from it by post-increment; Save here writes the counters back, and Abort rolls back to the state
 * of the last Load or Save using a shallow copy taken at each of those points.
 */
using System;
using System.Data;
using FENLETEC.DB;

namespace FENLETEC.Classes.DataBase
{
    /// <summary>
    /// Liczniki następnych identyfikatorów (jedyny wiersz tabeli ostatnie_id).
    /// </summary>
    public class OstatnieId
    {
        public long IdCzynnosci { get; set; }
        public long IdKlientaArchiwum { get; set; }
        public long IdOplaty { get; set; }
        public long RodzinaOplat { get; set; }
        public DateTime DataRepertorium { get; set; }

        /// <summary>
        /// Stan po ostatnim Load lub Save, przywracany przez Abort.
        /// </summary>
        OstatnieId zapisane;

        public OstatnieId()
            : this(true)
        {
        }

        /// <param name="wczytaj">Czy od razu wczytać liczniki z bazy danych</param>
        public OstatnieId(bool wczytaj)
        {
            if (wczytaj)
                Load();
        }

        public void Load()
        {
            // Only the first row is read; an empty table makes Rows[0] throw.
            DataRow w = BD.SBD.ExQueryDT("SELECT id_czynnosci, id_klienta_archiwum, id_oplaty, rodzina_oplat, data_repertorium FROM ostatnie_id").Rows[0];
            IdCzynnosci = Convert.ToInt64(w["id_czynnosci"]);
            IdKlientaArchiwum = Convert.ToInt64(w["id_klienta_archiwum"]);
            IdOplaty = Convert.ToInt64(w["id_oplaty"]);
            RodzinaOplat = Convert.ToInt64(w["rodzina_oplat"]);
            DataRepertorium = Sql.Data(w["data_repertorium"]);
            Zapamietaj();
        }

        public void Save()
        {
            // The UPDATE has no WHERE, so it sets every row of the table; DataRepertorium is
            // stored without its time of day.
            BD.SBD.ExQueryDT("UPDATE ostatnie_id SET id_czynnosci = @p0, id_klienta_archiwum = @p1, id_oplaty = @p2, rodzina_oplat = @p3, data_repertorium = @p4",
                IdCzynnosci, IdKlientaArchiwum, IdOplaty, RodzinaOplat, DataRepertorium.Date);
            Zapamietaj();
        }

        void Zapamietaj()
        {
            // The copy's own zapisane is cleared so snapshots do not form a chain back through
            // earlier states.
            zapisane = (OstatnieId)MemberwiseClone();
            zapisane.zapisane = null;
        }

        /// <summary>
        /// Porzuca zmiany liczników, których nie zapisano.
        /// </summary>
        public void Abort()
        {
            // With wczytaj false and no Save yet there is no snapshot, so Abort changes nothing.
            if (zapisane == null)
                return;
            IdCzynnosci = zapisane.IdCzynnosci;
            IdKlientaArchiwum = zapisane.IdKlientaArchiwum;
            IdOplaty = zapisane.IdOplaty;
            RodzinaOplat = zapisane.RodzinaOplat;
            DataRepertorium = zapisane.DataRepertorium;
        }

        /// <summary>
        /// Przesuwa numer rodziny opłat na następny.
        /// </summary>
        public void UpdateRodzinaOplat()
        {
            RodzinaOplat++;
        }
    }
}
