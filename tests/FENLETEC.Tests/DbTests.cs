/*
 * Tests BD against live servers with each driver: MySQLNet by default, the MySQLDriverCS wrapper
 * (DBType.MySQL) and PostgreSQL. Each test begins with Pomoc.Wyczysc, which replaces BD.SBD, so
 * the static S methods and the instance methods work on the same connection. The tests cover
 * single statements, Queries batches (1 when they commit, -1 when they roll back), time limits,
 * blobs stored and read back, login checks and reconnecting.
 */
using System;
using System.Data;
using System.Text;
using FENLETEC.DataBase;
using FENLETEC.DB;
using Xunit;

namespace FENLETEC.Tests
{
    /// <summary>
    /// The database library (003) on the real servers.
    /// </summary>
    public class DbTests
    {
        /// <summary>
        /// The condition is pasted into the SQL text as it is, as in "id_uslugodawcy &gt; 2".
        /// </summary>
        static int Liczba(string warunek)
        {
            return Convert.ToInt32(BD.SExQueryScalar("SELECT COUNT(*) FROM uslugodawca WHERE " + warunek));
        }

        [Fact]
        public void StatementsAndQueriesReturnRowsValuesAndSets()
        {
            BD bd = Pomoc.Wyczysc();
            // One INSERT with two value lists reports two affected rows.
            Assert.Equal(2, bd.ExNonQuery("INSERT INTO uslugodawca (id_uslugodawcy, nazwa) VALUES (1, 'Kancelaria A'), (2, 'Kancelaria B')"));
            // ExQueryS gives the first column of the first row, so with DESC ordering it returns
            // the row of id 2.
            Assert.Equal("Kancelaria B", bd.ExQueryS("SELECT nazwa FROM uslugodawca ORDER BY id_uslugodawcy DESC"));
            // No row gives an empty string from ExQueryS, while ExQueryScalar gives null.
            Assert.Equal("", bd.ExQueryS("SELECT nazwa FROM uslugodawca WHERE id_uslugodawcy = 9"));
            Assert.Equal(2L, Convert.ToInt64(bd.ExQueryScalar("SELECT COUNT(*) FROM uslugodawca")));
            Assert.Null(bd.ExQueryScalar("SELECT nazwa FROM uslugodawca WHERE id_uslugodawcy = 9"));
            Assert.Equal(2, bd.ExQueryDT("SELECT * FROM uslugodawca").Rows.Count);
            // For a Queries batch ExQueryS returns the value of the last query: "2".
            Assert.Equal("2", bd.ExQueryS(new Queries(new[] { "SELECT 1", "SELECT 2" })));

            // "A" and "B;" are joined as one batch; each result set becomes a table.
            DataSet ds = BD.SExQueryDS(new[] { "SELECT nazwa FROM uslugodawca WHERE id_uslugodawcy = 1", "", "SELECT 7;" });
            // The empty entry adds no table, so three entries give two tables.
            Assert.Equal(2, ds.Tables.Count);
            Assert.Equal("Kancelaria A", ds.Tables[0].Rows[0][0]);
            // The type of the literal 7 depends on the driver, so the value is compared as text.
            Assert.Equal("7", ds.Tables[1].Rows[0][0].ToString());

            // @p0 and @p1 take the extra arguments in order; the apostrophe and backslash go in as
            // a parameter, not as SQL text, and only row 1 matches.
            DataTable dt = bd.ExQueryDT("SELECT nazwa FROM uslugodawca WHERE id_uslugodawcy = @p0 OR nazwa = @p1", 1L, "O'B \\ ");
            Assert.Equal("Kancelaria A", dt.Rows[0][0]);
        }

        [Fact]
        public void BatchCommitsIgnoresMarkedFailuresAndRollsBackOnOthers()
        {
            Pomoc.Wyczysc();
            // The failing query names a table ending in _ignore; its failure is skipped and the
            // batch still commits, leaving rows 1 and 2.
            Assert.Equal(1, BD.SExNonQuery(new Queries(new[] {
                "INSERT INTO uslugodawca (id_uslugodawcy) VALUES (1)",
                "INSERT INTO tabela_ktorej_nie_ma_ignore VALUES (1)",
                "INSERT INTO uslugodawca (id_uslugodawcy) VALUES (2)" })));
            Assert.Equal(2, Liczba("1=1"));

            // The duplicate key 1 makes the batch roll back: -1, and the insert of 3 done before
            // it is undone too.
            Assert.Equal(-1, BD.SExNonQuery(new Queries(new[] {
                "INSERT INTO uslugodawca (id_uslugodawcy) VALUES (3)",
                "INSERT INTO uslugodawca (id_uslugodawcy) VALUES (1)",
                "INSERT INTO uslugodawca (id_uslugodawcy) VALUES (4)" })));
            Assert.Equal(0, Liczba("id_uslugodawcy > 2"));
        }

        [Fact]
        public void TimedBatchRollsBackAQueryOverItsLimit()
        {
            Pomoc.Wyczysc();
            Assert.Equal(1, BD.SExNonQuery(new Queries("INSERT INTO uslugodawca (id_uslugodawcy) VALUES (1)"), 15));
            // DO SLEEP(4) runs past the 1-second limit, so the batch returns -1 and the insert of
            // 2 is rolled back.
            Assert.Equal(-1, BD.SExNonQuery(new Queries(new[] { "INSERT INTO uslugodawca (id_uslugodawcy) VALUES (2)", "DO SLEEP(4)" }), 1));
            Assert.Equal(1, Liczba("1=1"));
        }

        [Fact]
        public void SetFileThenGetFileRoundTripsAndBadArgumentsAreRefused()
        {
            BD bd = Pomoc.Wyczysc();
            bd.ExNonQuery("CREATE TABLE IF NOT EXISTS plik_testowy (id INT NOT NULL PRIMARY KEY, plik BLOB)");
            // plik_testowy is not among the tables Wyczysc empties; REPLACE makes sure row 1
            // exists whether or not an earlier run left it behind.
            bd.ExNonQuery("REPLACE INTO plik_testowy (id) VALUES (1)");
            byte[] plik = Encoding.UTF8.GetBytes("zawartość");

            Assert.True(bd.SetFile("plik_testowy", "id", 1, plik.Length, "plik", plik));
            Assert.Equal(plik, BD.SGetFile("plik_testowy", "id", 1, plik.Length, "plik"));

            // Id 0, length 0 and an empty table name each make SetFile return false.
            Assert.False(bd.SetFile("plik_testowy", "id", 0, plik.Length, "plik", plik));
            Assert.False(bd.SetFile("plik_testowy", "id", 1, 0, "plik", plik));
            Assert.False(bd.SetFile("", "id", 1, plik.Length, "plik", plik));
            // A refused read gives an empty array rather than null.
            Assert.Empty(bd.GetFile("plik_testowy", "id", 0, plik.Length, "plik"));
            Assert.Empty(bd.GetFile("plik_testowy", "", 1, plik.Length, "plik"));
            Assert.Empty(bd.GetFile("plik_testowy", "id", 1, 0, "plik"));
        }

        [Fact]
        public void CheckConnectionTellsAcceptedFromRefusedLogins()
        {
            Pomoc.Wyczysc();
            Assert.True(BD.CheckConnection(Pomoc.Serwer, Pomoc.Baza, Pomoc.Uzytkownik, Pomoc.Haslo));
            Assert.False(BD.CheckConnection(Pomoc.Serwer, Pomoc.Baza, Pomoc.Uzytkownik, "zle-haslo"));
            // The same login is refused when checked by the explicit PostgreSQL and MySQL
            // overloads.
            Assert.False(BD.CheckConnection(DBType.PostgreSQL, Pomoc.Serwer, Pomoc.Baza, Pomoc.Uzytkownik, "zle-haslo"));
            Assert.False(BD.CheckConnection(DBType.MySQL, Pomoc.Serwer, Pomoc.Baza, Pomoc.Uzytkownik, "zle-haslo"));
        }

        [Fact]
        public void QueriesAddRangeRefusesANullAndKeepsTheList()
        {
            Queries kwerendy = new Queries("SELECT 1");
            Queries zNullem = new Queries("SELECT 2");
            zNullem.Add(null);
            // Assert.Throws passes only when exactly System.Exception is thrown, not a subclass.
            Assert.Throws<Exception>(() => kwerendy.AddRange(zNullem));
            // The list keeps its one query: nothing is appended when AddRange refuses the null.
            Assert.Single(kwerendy);
        }

        [Theory]
        [InlineData(DBType.MySQLNet)]
        [InlineData(DBType.MySQL)]
        [InlineData(DBType.PostgreSQL)]
        public void EachDriverConnectsAndQueries(DBType typ)
        {
            BD bd = Pomoc.Wyczysc(typ);
            Assert.True(bd.Connected);
            Assert.Equal(1, bd.ExNonQuery("INSERT INTO uslugodawca (id_uslugodawcy, nazwa) VALUES (5, 'Kancelaria')"));
            Assert.Equal(5L, Convert.ToInt64(bd.ExQueryScalar("SELECT id_uslugodawcy FROM uslugodawca")));
            Assert.Equal("Kancelaria", bd.ExQueryDT("SELECT nazwa FROM uslugodawca").Rows[0][0]);
            Assert.Single(bd.ExQueryDS("SELECT nazwa FROM uslugodawca").Tables);
            Assert.Equal("Kancelaria", bd.ExQueryDT("SELECT nazwa FROM uslugodawca WHERE id_uslugodawcy = @p0", 5L).Rows[0][0]);
            // The duplicate key 5 rolls back the whole batch, so the insert of 6 is undone and one
            // row remains.
            Assert.Equal(-1, BD.SExNonQuery(new Queries(new[] { "INSERT INTO uslugodawca (id_uslugodawcy) VALUES (6)", "INSERT INTO uslugodawca (id_uslugodawcy) VALUES (5)" })));
            Assert.Equal(1L, Convert.ToInt64(BD.SExQueryScalar("SELECT COUNT(*) FROM uslugodawca")));
            // A failing query is no empty result on any driver.
            Assert.ThrowsAny<Exception>(() => bd.ExQueryDT("SELECT * FROM tabela_ktorej_nie_ma"));
            // After Rozlacz, Connected reports false.
            bd.Rozlacz();
            Assert.False(bd.Connected);
        }

        [Fact]
        public void PostgreSQLKeepsAnOpenConnectionAndReopensAClosedOne()
        {
            // This BD is built directly, not through Wyczysc, so BD.SBD stays as it was and no
            // table is touched.
            BD bd = new BD(DBType.PostgreSQL, Pomoc.Serwer, Pomoc.Baza, Pomoc.Uzytkownik, Pomoc.Haslo);
            // pg_backend_pid identifies the server process of the session, so an equal value means
            // the same connection.
            object pid = bd.ExQueryScalar("SELECT pg_backend_pid()");
            bd.polacz();
            Assert.Equal(pid, bd.ExQueryScalar("SELECT pg_backend_pid()"));
            bd.Rozlacz();
            bd.polacz();
            Assert.True(bd.Connected);
            // After Rozlacz, polacz opens a new session, which has a different process id.
            Assert.NotEqual(pid, bd.ExQueryScalar("SELECT pg_backend_pid()"));
        }
    }
}
