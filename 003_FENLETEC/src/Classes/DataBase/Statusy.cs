namespace FENLETEC.Classes.DataBase
{
    /// <summary>
    /// Status czynności repertorium (kolumna czynnosc.status).
    /// </summary>
    public static class StatusCzynnosci
    {
        public enum Typ
        {
            Czynnosc = 0
        }
    }

    /// <summary>
    /// Status rodzaju czynności (kolumna rodzaj.status).
    /// </summary>
    public static class StatusRodzaju
    {
        public enum Typ
        {
            Statystyki = 0,
            System = 1
        }
    }

    /// <summary>
    /// Stawki VAT zapisane w plikach aktów (.not).
    /// </summary>
    public enum GlowneStawkiVAT
    {
        zw = 0,
        oo = 1,
        s7 = 2,
        s22 = 3,
        s23 = 4
    }

    /// <summary>
    /// Typ numeru księgi wieczystej opłaty.
    /// </summary>
    public enum TypNumeruKWEnum
    {
        Premium = 0
    }

    /// <summary>
    /// Ryzyko GIIF opłaty.
    /// </summary>
    public enum TypGiifRyzykoEnum
    {
        Ograniczone = 0
    }
}
