using System;
using System.Text;
using FENLETEC.DataBase;
using FENLETEC.DB;

// Example of the database library: connects with BD (127.0.0.1:3307, database fenletec), runs a
// Queries batch, reads a value back, then stores a file and reads it back.
class Program
{
    static int Main(string[] args)
    {
        BD.SBD = new BD();
        if (!BD.SBD.Connected)
        {
            Console.Error.WriteLine("Brak połączenia z bazą danych (uruchom db/servers.sh).");
            return 1;
        }

        Queries kwerendy = new Queries(new string[] {
            "CREATE TABLE IF NOT EXISTS przyklad (id INT NOT NULL PRIMARY KEY, nazwa VARCHAR(50), plik BLOB)",
            "DELETE FROM przyklad",
            "INSERT INTO przyklad (id, nazwa) VALUES (1, 'przykład')" });
        Console.WriteLine("Partia kwerend: " + BD.SExNonQuery(kwerendy));
        Console.WriteLine("Odczytano: " + BD.SExQueryS("SELECT nazwa FROM przyklad WHERE id = 1"));

        byte[] plik = Encoding.UTF8.GetBytes(args.Length > 0 ? args[0] : "zawartość pliku");
        BD.SBD.SetFile("przyklad", "id", 1, plik.Length, "plik", plik);
        Console.WriteLine("Plik z bazy: " + Encoding.UTF8.GetString(BD.SGetFile("przyklad", "id", 1, plik.Length, "plik")));
        return 0;
    }
}
