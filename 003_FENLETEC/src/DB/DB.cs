/*
 * Wraps one database connection, made through one of three drivers (MySQLDriverCS, MySql.Data or
 * Npgsql), and runs SQL text through it, returning affected-row counts, scalars, strings,
 * DataTables or DataSets. Every method branches on typBazy and uses the matching connection field:
 * MySQL and PostgreSQL have their own branches, and every other type goes through the
 * MySqlConnection branch. polacz keeps the connection in step with the current settings, and the
 * constructors call it. The static S-methods call polacz on the shared SBD instance and then
 * delegate to it, so SBD must be assigned before any of them run. Connection failures only clear
 * connected, while query errors reach the caller, except in GetFile and SetFile, which show a
 * message box.
 */
using System;
using System.Text;
using System.Data;
using System.IO;

using FENLETEC.DataBase;

using MySQLDriverCS;
using MySql.Data.MySqlClient;
using Npgsql;

namespace FENLETEC.DB
{
    /// <summary>
    /// Selects the driver branch in polacz and in the query methods. polacz has branches only for
    /// MySQL, MySQLNet and PostgreSQL, so SQLite opens no connection.
    /// </summary>
    public enum DBType : int
    {
        MySQL = 0,
        MySQLNet,
        SQLite,
        PostgreSQL
    };
}

namespace FENLETEC.DB
{
    /// <summary>
    /// Holds one connection field per driver. polacz fills the field that matches TypBazy, and
    /// Rozlacz closes all three fields and sets them to null.
    /// </summary>
    public class BD : IDisposable
    {
        #region Zmienne
        #region Połączenie MySQL
        /// <summary>
        /// Used only when typBazy is MySQL. polacz replaces it when its connection string no longer
        /// matches the current settings.
        /// </summary>
        MySQLConnection polaczenieMySQL;
        #endregion

        #region Połączenie MySQLNet
        /// <summary>
        /// Used for MySQLNet and for every type without its own branch. It is also the only
        /// connection that GetFile, SetFile and GetConnection use.
        /// </summary>
        MySqlConnection polaczenieMySQLNet;
        #endregion

        #region Połączenie PostgreSQL
        /// <summary>
        /// Used only when typBazy is PostgreSQL.
        /// </summary>
        NpgsqlConnection polaczeniePostgreSQL;
        #endregion

        #region Zmienne statyczne
        /// <summary>
        /// Bazy danych
        /// </summary>
        public static BD SBD;
        #endregion

        #region Właściwości
        /// <summary>
        /// Ustawienia serwera
        /// </summary>
        public string Serwer
        {
            get { return serwer; }
            set { serwer = value; }
        }
        /// <summary>
        /// Nazwa bazy danych
        /// </summary>
        public string BazaDanych
        {
            get { return baza_danych; }
            set { baza_danych = value; }
        }
        /// <summary>
        /// Uzytkownik bazy danych
        /// </summary>
        public string Uzytkownik
        {
            get { return uzytkownik; }
            set { uzytkownik = value; }
        }
        /// <summary>
        /// Haslo do bazy danych
        /// </summary>
        public string Haslo
        {
            get { return haslo; }
            set { haslo = value; }
        }
        /// <summary>
        /// Czy połączenie istnieje
        /// </summary>
        public bool Connected
        {
            get { return connected; }
            set
            {
                // The setter writes only the flag and opens or closes nothing. polacz decides
                // whether to reconnect from the connection's own state, not from this flag.
                connected = value;
            }
        }
        /// <summary>
        /// Sterownik połączenia bazy danych
        /// </summary>
        public DBType TypBazy
        {
            get { return typBazy; }
            // Changing the type does not close the previous driver's connection. The next polacz
            // opens a connection for the new type, and Rozlacz closes all of them.
            set { typBazy = value; }
        }
        #endregion

        #region Zmienne normalne
        /// <summary>
        /// These are the values used by the parameterless constructor. With the MySQLNet default
        /// type, a plain new BD() connects through MySqlConnection.
        /// </summary>
        string serwer = "127.0.0.1";
        string baza_danych = "fenletec";
        string uzytkownik = "fenletec";
        string haslo = "<password>";
        DBType typBazy = DBType.MySQLNet;

        /// <summary>
        /// Becomes true only after a successful Open. It becomes false on a caught open failure,
        /// when the settings change, in Rozlacz, and after a timeout in the SExNonQuery overload
        /// that takes a time limit.
        /// </summary>
        bool connected = false;
        int closeTimeout = 0;
        /// <summary>
        /// Limit czasu każdej kwerendy w sekundach; 0 zostawia domyślny limit sterownika.
        /// </summary>
        int limitCzasu = 0;
        #endregion
        #endregion

        #region Kontruktory
        /// <summary>
        /// Konstruktor wymagający ustawienia połączenia do bazy danych w konstruktorze
        /// </summary>
        public BD()
        {
            // polacz catches the driver's connection exception itself, so construction still
            // succeeds when the connection fails. Connected then reports whether it worked, and
            // CheckConnection relies on this.
            polacz();
        }
        /// <summary>
        /// Konstruktor wymagający ustawienia połączenia do bazy danych w konstruktorze
        /// </summary>
        /// <param name="serwer"></param>
        /// <param name="baza_danych"></param>
        /// <param name="uzytkownik"></param>
        /// <param name="haslo"></param>
        public BD(string serwer, string baza_danych, string uzytkownik, string haslo)
        {
            this.serwer = serwer;
            this.baza_danych = baza_danych;
            this.uzytkownik = uzytkownik;
            this.haslo = haslo;
            polacz();
        }
        /// <summary>
        /// Konstruktor wymagający ustawienia połączenia do bazy danych w konstruktorze
        /// </summary>
        /// <param name="serwer"></param>
        /// <param name="baza_danych"></param>
        /// <param name="uzytkownik"></param>
        /// <param name="haslo"></param>
        public BD(DBType typBazy, string serwer, string baza_danych, string uzytkownik, string haslo)
        {
            this.serwer = serwer;
            this.baza_danych = baza_danych;
            this.uzytkownik = uzytkownik;
            this.haslo = haslo;
            this.typBazy = typBazy;
            // typBazy is set before polacz so that the connection is opened through the chosen
            // driver.
            polacz();
        }
        #endregion

        /// <summary>
        /// Funkcja wymagana przez IDisposable. Rozłącza się z bazą danych jeżeli istnieje połączenie.
        /// </summary>
        public void Dispose()
        {
            // Rozlacz runs only while connected is true. After a failed or timed-out connection,
            // the connection fields are left as they are.
            if (connected)
                Rozlacz();
        }

        /// <summary>
        /// Nawiąż połączenie z bazą danych
        /// </summary>
        public void polacz()
        {
            // Each branch follows the same pattern. If a connection exists and its connection
            // string differs from the one built from the current settings, it is closed. If the
            // string matches and the state is anything but Closed or Broken, the method returns
            // and keeps that connection. Otherwise a new connection is built and opened. For
            // example, after Serwer is changed, the next call closes the old connection and opens
            // one to the new server.
            string arg;

            if (typBazy == DBType.MySQL)
            {
                if (polaczenieMySQL != null)
                {
                    string s = polaczenieMySQL.ConnectionString;

                    // Any change to Serwer, BazaDanych, Uzytkownik or Haslo makes the strings
                    // differ, so the old connection is closed before the new one is opened below.
                    if (s != "Data Source=" + baza_danych + ";Password=" + haslo + ";User ID=" + uzytkownik + ";Location=" + serwer + ";Port=3306;Extended Properties=\"\";CharSet=latin2;")
                    {
                        polaczenieMySQL.Close();
                        connected = false;
                    }
                    else
                        switch (polaczenieMySQL.State)
                        {
                            // Closed and Broken fall through to reconnect. Open, Connecting,
                            // Executing and Fetching return early and keep the existing
                            // connection.
                            case ConnectionState.Closed:
                            case ConnectionState.Broken:
                                {
                                    break;
                                }
                            default:
                                return;
                        }
                }

                try
                {
                    arg = "Data Source=" + baza_danych + ";Password=" + haslo + ";User ID=" + uzytkownik + ";Location=" + serwer + ";Port=3306;";
                    polaczenieMySQL = new MySQLConnection(arg);
                    polaczenieMySQL.Open();
                    connected = true;
                }
                catch (MySQLDriverCS.MySQLException)
                {
                    // Only MySQLException is caught here, so other exceptions from the constructor
                    // or Open reach the caller.
                    connected = false;
                }
            }
            else if (typBazy == DBType.MySQLNet)
            {
                if (polaczenieMySQLNet != null)
                {
                    string s = polaczenieMySQLNet.ConnectionString;

                    // The comparison is by exact text, so this string must stay identical to the
                    // one built below. If it didn't, every call would close the connection and
                    // open a new one.
                    if (s != "server=" + serwer + ";user=" + uzytkownik + ";database=" + baza_danych + ";port=3307;password=" + haslo + ";pooling=false;Convert Zero Datetime=True;Allow Zero Datetime=True;Allow User Variables=true")
                    {
                        polaczenieMySQLNet.Close();
                        connected = false;
                    }
                    else
                        switch (polaczenieMySQLNet.State)
                        {
                            case ConnectionState.Closed:
                            case ConnectionState.Broken:
                                {
                                    break;
                                }
                            default:
                                return;
                        }
                }

                try
                {
                    // With pooling=false, Close ends the server session. Allow User Variables lets
                    // the query text use @name session variables alongside parameters.
                    arg = "server=" + serwer + ";user=" + uzytkownik + ";database=" + baza_danych + ";port=3307;password=" + haslo + ";pooling=false;Convert Zero Datetime=True;Allow Zero Datetime=True;Allow User Variables=true";
                    polaczenieMySQLNet = new MySqlConnection(arg);
                    polaczenieMySQLNet.Open();
                    connected = true;
                }
                catch (MySqlException)
                {
                    connected = false;
                }
            }
            else if (typBazy == DBType.PostgreSQL)
            {
                // Written as Npgsql gives ConnectionString back, password kept (Persist Security
                // Info), so the comparison below matches while the connection stays the same.
                arg = "Host=" + serwer + ";Username=" + uzytkownik + ";Database=" + baza_danych + ";Port=5432;Password=" + haslo + ";Pooling=False;Persist Security Info=True";
                if (polaczeniePostgreSQL != null)
                {
                    if (polaczeniePostgreSQL.ConnectionString != arg)
                    {
                        polaczeniePostgreSQL.Close();
                        connected = false;
                    }
                    else
                        switch (polaczeniePostgreSQL.State)
                        {
                            case ConnectionState.Closed:
                            case ConnectionState.Broken:
                                {
                                    break;
                                }
                            default:
                                return;
                        }
                }

                try
                {
                    polaczeniePostgreSQL = new NpgsqlConnection(arg);
                    polaczeniePostgreSQL.Open();
                    connected = true;
                }
                catch (NpgsqlException)
                {
                    // As in the other branches, a failed Open leaves connected false and keeps the
                    // new, unopened connection object in the field.
                    connected = false;
                }
            }
        }

        /// <summary>
        /// Rozłącz się z bazą danych
        /// </summary>
        public void Rozlacz()
        {
            if (polaczenieMySQL != null)
                polaczenieMySQL.Close();
            // All connections are closed whatever TypBazy says, since a type change may leave the
            // others open.
            if (polaczenieMySQLNet != null)
                polaczenieMySQLNet.Close();
            if (polaczeniePostgreSQL != null)
                polaczeniePostgreSQL.Close();
            // Setting the fields to null makes the next polacz build fresh connections instead of
            // comparing connection strings.
            connected = false;
            polaczenieMySQL = null;
            polaczenieMySQLNet = null;
            polaczeniePostgreSQL = null;
        }

        /// <summary>
        /// Rozłącz się z bazą danych
        /// </summary>
        public void Rozlacz(int timeout)
        {

        }

        #region Metody niestatyczne
        #region ExqNonQuery
        /// <summary>
        /// Wykonuje podaną kwerendę
        /// </summary>
        /// <param name="kwerenda">Kwerenda do wykonania</param>
        /// <returns>Czy polecenie zostało wykonane poprawnie</returns>
        public int ExNonQuery(string kwerenda)
        {
            // Runs on the current connection without calling polacz, so the caller must connect
            // first; the static wrappers do this. Returns the driver's affected-row count. The
            // time limit applies only when limitCzasu is positive.
            if (typBazy == DBType.MySQL)
            {
                MySQLCommand zapytanie = new MySQLCommand(kwerenda, polaczenieMySQL);
                if (limitCzasu > 0) zapytanie.CommandTimeout = limitCzasu;
                return zapytanie.ExecuteNonQuery();
            }
            else if (typBazy == DBType.PostgreSQL)
            {
                NpgsqlCommand zapytanie = new NpgsqlCommand(kwerenda, polaczeniePostgreSQL);
                if (limitCzasu > 0) zapytanie.CommandTimeout = limitCzasu;
                return zapytanie.ExecuteNonQuery();
            }
            else
            {
                MySqlCommand zapytanie = new MySqlCommand(kwerenda, polaczenieMySQLNet);
                if (limitCzasu > 0) zapytanie.CommandTimeout = limitCzasu;
                return zapytanie.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Wykonuje podane kwerendy
        /// </summary>
        /// <param name="kwerendy">Kwerendy do wykonania</param>
        /// <returns>Zawsze zwraca 0</returns>
        public int ExNonQuery(Queries kwerendy)
        {
            // Runs each query separately, with no transaction. The first exception stops the loop
            // and reaches the caller, and queries run before it stay applied.
            foreach (string kwerenda in kwerendy)
            {
                ExNonQuery(kwerenda);
            }

            return 0;
        }
        #endregion

        #region ExQueryRow
        /// <summary>
        /// Wykonuje podaną kwerendę
        /// </summary>
        /// <param name="kwerenda">Kwerendenda do wykonania</param>
        /// <returns>Wartośc jako Object</returns>
        public object ExQueryScalar(string kwerenda)
        {
            // Returns the first column of the first row, or null when there are no rows, as
            // ADO.NET ExecuteScalar does. limitCzasu is not applied here.
            if (typBazy == DBType.MySQL)
            {
                MySQLCommand zapytanie = new MySQLCommand(kwerenda, polaczenieMySQL);
                return zapytanie.ExecuteScalar();
            }
            else if (typBazy == DBType.PostgreSQL)
            {
                NpgsqlCommand zapytanie = new NpgsqlCommand(kwerenda, polaczeniePostgreSQL);
                return zapytanie.ExecuteScalar();
            }
            else
            {
                MySqlCommand zapytanie = new MySqlCommand(kwerenda, polaczenieMySQLNet);
                return zapytanie.ExecuteScalar();
            }
        }
        #endregion

        #region ExQueryS
        public string ExQueryS(string kwerenda)
        {
            // Returns the first row's first column as text, or an empty string when there are no
            // rows. A database NULL also gives an empty string, because DBNull's ToString is
            // empty.
            string s = "";

            DataTable t = ExQueryDT(kwerenda);
            if (t.Rows.Count > 0)
            {
                s = t.Rows[0][0].ToString();
            }

            return s;
        }

        public string ExQueryS(Queries queries)
        {
            string s = "";
            // Runs every query in order and returns only the result of the last one. An empty list
            // returns an empty string.
            foreach (string query in queries)
            {
                s = ExQueryS(query);
            }
            return s;
        }
        #endregion

        #region ExQueryDT
        /// <summary>
        /// Wykonuje podaną kwerendę
        /// </summary>
        /// <param name="kwerenda">Kwerendenda do wykonania</param>
        /// <returns>Tablica</returns>
        public DataTable ExQueryDT(string kwerenda)
        {
            // Does not call polacz, and Fill errors reach the caller in all three branches.
            DataTable tablica = new DataTable();
            if (typBazy == DBType.MySQL)
            {
                MySQLDataAdapter zapytanie = new MySQLDataAdapter(kwerenda, polaczenieMySQL);
                try
                {
                    zapytanie.Fill(tablica);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            else if (typBazy == DBType.PostgreSQL)
            {
                NpgsqlDataAdapter zapytanie = new NpgsqlDataAdapter(kwerenda, polaczeniePostgreSQL);
                zapytanie.Fill(tablica);
            }
            else
            {
                MySqlDataAdapter zapytanie = new MySqlDataAdapter(kwerenda, polaczenieMySQLNet);
                zapytanie.Fill(tablica);
            }
            return tablica;
        }

        /// <summary>
        /// Wykonuje podaną kwerendę z wartościami przekazanymi jako parametry @p0, @p1, ...
        /// </summary>
        /// <param name="kwerenda">Kwerendenda do wykonania</param>
        /// <param name="wartosci">Wartości parametrów @p0, @p1, ...</param>
        /// <returns>Tablica, pusta dla kwerendy bez wyniku; błędy przechodzą do wywołującego</returns>
        public DataTable ExQueryDT(string kwerenda, params object[] wartosci)
        {
            DataTable tablica = new DataTable();
            // Unlike the other instance query methods, this one connects first, so it also works
            // on an instance whose connection was closed.
            polacz();
            if (typBazy == DBType.MySQL)
            {
                MySQLCommand zapytanie = new MySQLCommand(kwerenda, polaczenieMySQL);
                // Value i becomes parameter @p{i}, so the query text must use @p0, @p1 and so on
                // in the order the values are passed. An empty array adds no parameters.
                for (int i = 0; i < wartosci.Length; ++i)
                    zapytanie.Parameters.AddWithValue("@p" + i, wartosci[i]);
                using (IDataReader czytnik = zapytanie.ExecuteReader())
                    tablica.Load(czytnik);
            }
            else if (typBazy == DBType.PostgreSQL)
            {
                NpgsqlCommand zapytanie = new NpgsqlCommand(kwerenda, polaczeniePostgreSQL);
                // The Npgsql parameters are named without the @ prefix, while the placeholders in
                // the query text stay @p0, @p1 and so on.
                for (int i = 0; i < wartosci.Length; ++i)
                    zapytanie.Parameters.AddWithValue("p" + i, wartosci[i]);
                using (IDataReader czytnik = zapytanie.ExecuteReader())
                    tablica.Load(czytnik);
            }
            else
            {
                MySqlCommand zapytanie = new MySqlCommand(kwerenda, polaczenieMySQLNet);
                for (int i = 0; i < wartosci.Length; ++i)
                    zapytanie.Parameters.AddWithValue("@p" + i, wartosci[i]);
                // The using block disposes the reader before returning, since an open reader keeps
                // the connection busy for later commands.
                using (IDataReader czytnik = zapytanie.ExecuteReader())
                    tablica.Load(czytnik);
            }
            return tablica;
        }
        #endregion

        #region ExQueryDS
        /// <summary>
        /// Wykonuje podaną kwerendę
        /// </summary>
        /// <param name="kwerenda">Kwerendenda do wykonania</param>
        /// <returns>Tablica</returns>
        public DataSet ExQueryDS(string kwerenda)
        {
            // Fill adds one table per result set, so a batch of several SELECT statements yields
            // several tables, in order.
            DataSet tablica = new DataSet();

            if (typBazy == DBType.MySQL)
            {
                MySQLDataAdapter zapytanie = new MySQLDataAdapter(kwerenda, polaczenieMySQL);
                zapytanie.Fill(tablica);
            }
            else if (typBazy == DBType.PostgreSQL)
            {
                NpgsqlDataAdapter zapytanie = new NpgsqlDataAdapter(kwerenda, polaczeniePostgreSQL);
                zapytanie.Fill(tablica);
            }
            else
            {
                MySqlDataAdapter zapytanie = new MySqlDataAdapter(kwerenda, polaczenieMySQLNet);
                zapytanie.Fill(tablica);
            }
            return tablica;
        }

        /// <summary>
        /// Wykonuje podane kwerendy
        /// </summary>
        /// <param name="kwerendy">Tablica kwerend</param>
        /// <returns>Tablica</returns>
        public DataSet ExQueryDS(string[] kwerendy)
        {
            DataSet tablica = new DataSet();
            String kwerenda = "";
            // Joins the queries into one batch, adding ';' after any query that does not already
            // end with one; empty strings are appended as they are. For example, { "SELECT 1",
            // "SELECT 2;" } becomes "SELECT 1;SELECT 2;", which runs as a single command.
            foreach (string k in kwerendy)
            {
                kwerenda += k;

                if (!(k.Length <= 0 || k[k.Length - 1] == ';'))
                    kwerenda += ";";

            }
            return ExQueryDS(kwerenda);
        }
        #endregion
        #endregion

        #region Metody statyczne
        #region SExqNonQuery
        /// <summary>
        /// Wykonuje podaną kwerendę
        /// </summary>
        /// <param name="kwerenda">Kwerenda do wykonania</param>
        /// <returns>Czy polecenie zostało wykonane poprawnie</returns>
        public static int SExNonQuery(string kwerenda)
        {
            // Each static wrapper needs SBD assigned and calls polacz on it first. This reconnects
            // if the settings changed or the connection is Closed or Broken.
            SBD.polacz();
            return SBD.ExNonQuery(kwerenda);
        }        

        /// <summary>
        /// Wykonuje podane kwerendy
        /// </summary>
        /// <param name="kwerendy">Kwerendy do wykonania</param>
        /// <returns>Zawsze zwraca 0</returns>
        public static int SExNonQuery(Queries kwerendy)
        {
            // Runs the list inside one transaction on the shared instance. Returns the
            // affected-row count of the last query that succeeded, or -1 after a failure.
            SBD.polacz();
            int ret = 0;

            bool ignore = false;

            // start transaction
            SBD.ExNonQuery("START TRANSACTION");

            // for each queries
            for (int i = 0; i < kwerendy.Count; ++i)
            {
                // A query that contains IGNORE anywhere in its text, in any letter case, may fail
                // without stopping the batch. For example, a failing INSERT IGNORE is skipped, and
                // ret keeps the previous count.
                ignore = kwerendy[i].ToUpper().IndexOf("IGNORE") >= 0;

                // execute query
                try
                {
                    ret = SBD.ExNonQuery(kwerendy[i]);
                }
                catch (Exception)
                {
                    // if IGNORE keyword is used then
                    if (ignore)
                        continue; // jump to next query

                    // roll back
                    SBD.ExNonQuery("ROLLBACK");
                    // After ROLLBACK the loop stops, so the remaining queries are not run.
                    ret = -1;
                    break;
                }
            }

            // end transaction
            SBD.ExNonQuery("COMMIT");

            // ret is 0 for an empty list. COMMIT above is sent whether or not a rollback happened,
            // and an exception from START TRANSACTION, ROLLBACK or COMMIT reaches the caller.
            return ret;
        }

        /// <summary>
        /// Wykonuje podane kwerendy jak SExNonQuery(Queries), z limitem czasu każdej kwerendy
        /// </summary>
        /// <param name="kwerendy">Kwerendy do wykonania</param>
        /// <param name="limitCzasu">Limit czasu każdej kwerendy w sekundach</param>
        /// <returns>Wynik ostatniej kwerendy lub -1 po wycofaniu transakcji</returns>
        public static int SExNonQuery(Queries kwerendy, int limitCzasu)
        {
            // The limit is stored on the shared instance so that every ExNonQuery in the batch
            // applies it. The finally block resets it to 0 even when an exception occurs, so later
            // calls run without a limit.
            SBD.limitCzasu = limitCzasu;
            // Only InvalidOperationException is caught. Any other exception reaches the caller
            // after the limit has been reset.
            try
            {
                return SExNonQuery(kwerendy);
            }
            catch (InvalidOperationException)
            {
                // A query over its limit makes the driver close the connection, so ROLLBACK cannot
                // run there; the server rolls the open transaction back when the connection ends.
                SBD.connected = false;
                return -1;
            }
            finally
            {
                SBD.limitCzasu = 0;
            }
        }
        #endregion

        #region SExqQueryS
        /// <summary>
        /// Wykonuje podaną kwerendę
        /// </summary>
        /// <param name="kwerenda">Kwerendenda do wykonania</param>
        /// <returns>Pierwsza wartośc w tablicy</returns>
        public static object SExQueryScalar(string kwerenda)
        {
            SBD.polacz();
            return SBD.ExQueryScalar(kwerenda);
        }

        /// <summary>
        /// Wykonuje podaną kwerendę
        /// </summary>
        /// <param name="kwerenda">Kwerendenda do wykonania</param>
        /// <returns>Pierwsza wartośc w tablicy</returns>
        public static string SExQueryS(string kwerenda)
        {
            // Gives the same result as ExQueryS on SBD: the first value as text, or an empty
            // string when there are no rows.
            SBD.polacz();
            string s = "";
            DataTable t = SBD.ExQueryDT(kwerenda);
            if (t.Rows.Count > 0)
            {
                s = t.Rows[0][0].ToString();
            }
            return s;
        }
        #endregion

        #region SExqQueryDT
        /// <summary>
        /// Wykonuje podaną kwerendę
        /// </summary>
        /// <param name="kwerenda">Kwerendenda do wykonania</param>
        /// <returns>Tablica</returns>
        public static DataTable SExQueryDT(string kwerenda)
        {
            SBD.polacz();
            return SBD.ExQueryDT(kwerenda);
        }

        public static DataTable[] SExQueryDTs(Queries queries)
        {
            // One table per query, in the same order.
            DataTable[] dts = new DataTable[queries.Count];

            // Connects once before the loop, so every query runs on the same connection unless one
            // of them throws, which ends the loop.
            SBD.polacz();

            for (int i = 0; i < queries.Count; ++i)
            {
                dts[i] = SBD.ExQueryDT(queries[i]);
            }

            return dts;
        }
        #endregion

        #region SExqQueryDS
        /// <summary>
        /// Wykonuje podaną kwerendę
        /// </summary>
        /// <param name="kwerenda">Kwerendenda do wykonania</param>
        /// <returns>Tablica</returns>
        public static DataSet SExQueryDS(string kwerenda)
        {
            SBD.polacz();
            return SBD.ExQueryDS(kwerenda);
        }

        /// <summary>
        /// Wykonuje podane kwerendy
        /// </summary>
        /// <param name="kwerendy">Tablica kwerend</param>
        /// <returns>Tablica</returns>
        public static DataSet SExQueryDS(string[] kwerendy)
        {
            SBD.polacz();
            return SBD.ExQueryDS(kwerendy);
        }

        public static DataSet[] SExQueryDSs(Queries queries)
        {
            // Returns one DataSet per query, in order. A query that returns several result sets
            // gives several tables in its DataSet.
            DataSet[] dss = new DataSet[queries.Count];

            SBD.polacz();

            for (int i = 0; i < queries.Count; ++i)
            {
                dss[i] = SBD.ExQueryDS(queries[i]);
            }

            return dss;
        }
        #endregion
        #endregion

        #region GetFile
        public byte[] GetFile(string table, string idKol, int idValue, int rozmiar, string plikKol)
        {
            // Invalid arguments return an empty array without touching the database.
            if (idValue < 1 || rozmiar < 1 || table == "" || idKol == "" || plikKol == "")
                return new byte[0];
            MySqlCommand command = new MySqlCommand();
            MySqlDataReader Reader = null;
            byte[] file = new byte[0];
            // The id value is written into the SQL as a quoted literal, and the table and column
            // names are inserted exactly as given.
            string query = "SELECT " + plikKol + " FROM " + table + " WHERE " + idKol + "='" + idValue.ToString() + "'";
            try 
            {
                polacz();
                // Reads through the MySqlConnection field whatever TypBazy is, so it works only
                // when the MySQLNet connection is open.
                command.Connection = this.GetConnection();
                command.CommandText = query;
                Reader = command.ExecuteReader();
                if (!Reader.HasRows)
                    throw new Exception("Brak wierszy");

                Reader.Read();
                // The array size comes from rozmiar, not from the stored value, and the byte count
                // that GetBytes returns is not used.
                file = new byte[rozmiar];
                Reader.GetBytes(Reader.GetOrdinal(plikKol), 0, file, 0, rozmiar);

                Reader.Close();
            }
            catch (Exception error)
            {
                // Errors are shown in a message box instead of being thrown. The result is then
                // the empty array, or the zero-filled array of rozmiar bytes if the failure came
                // after it was allocated.
                System.Windows.Forms.MessageBox.Show("Wystąpił błąd: " + error.Message, "Błąd", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            finally
            {
                // Closed on errors too, or the open reader blocks the shared connection.
                if (Reader != null)
                    Reader.Close();
            }

            return file;
        }


         /// <summary>
        /// Send file bytes to database
        /// </summary>
        /// <param name="table">Table name</param>
        /// <param name="idKol">File ID column</param>
        /// <param name="idValue">File ID column value</param>
        /// <param name="rozmiar">Size of file</param>
        /// <param name="plikKol">File column</param>
        /// <param name="file">Bytes</param>
        public bool SetFile(string table, string idKol, int idValue, int rozmiar, string plikKol, byte[] file)
        {
            bool ret = true;

            // Returns false on invalid arguments or on any error, which is also shown in a message
            // box. True means only that ExecuteNonQuery returned without an error, even if no row
            // matched the id.
            if (idValue < 1 || rozmiar < 1 || table == "" || idKol == "" || plikKol == "")
                return false;

            string query = "";
            polacz();

            // Prepare command
            MySqlCommand command = new MySqlCommand();

            // Execute query
            try
            {
                // configure command
                query = "UPDATE " + table + " SET " + plikKol + "=?file WHERE " + idKol + " = " + idValue.ToString();
                command.Connection = this.GetConnection();
                command.CommandText = query;
                // The bytes travel as the ?file parameter, not in the SQL text, while the id is
                // written into the SQL unquoted.
                command.Parameters.AddWithValue("?file", file);
                command.ExecuteNonQuery();

            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show("Wystąpił błąd: " + err.Message, "Błąd", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                ret = false;
            }

            return ret;
        }

        public static byte[] SGetFile(string table, string idKol, int idValue, int rozmiar, string plikKol)
        {
            // Uses the shared instance. GetFile calls polacz itself.
            return SBD.GetFile(table, idKol, idValue, rozmiar, plikKol);
        }
        #endregion

        #region Other
        public static bool CheckConnection(string serwer, string dataBase, string user, string pass)
        {
            // Needs SBD assigned, because it takes the driver type from it.
            return CheckConnection(SBD.TypBazy, serwer, dataBase, user, pass);
        }

        public static bool CheckConnection(DBType typBazy, string serwer, string dataBase, string user, string pass)
        {
            // Uses a separate temporary instance, so SBD's connection is untouched. The
            // constructor's polacz sets connected, and Rozlacz closes the test connection before
            // the method returns.
            BD r = new BD(typBazy, serwer, dataBase, user, pass);
            bool ret = r.connected;
            r.Rozlacz();
            return ret;
        }

        public MySqlConnection GetConnection()
        {
            // Returns only the MySqlConnection field, which is null when another type was in use
            // or after Rozlacz.
            return polaczenieMySQLNet;
        }
        #endregion
    }
}
