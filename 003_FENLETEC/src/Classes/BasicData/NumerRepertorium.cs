namespace FENLETEC.Classes.BasicData
{
    /// <summary>
    /// Numer w repertorium lub numer faktury VAT, zapisywany jako "numer/rok".
    /// </summary>
    public class NumerRepertorium
    {
        public enum TypNumeruRepertorium
        {
            Repertorium = 0,
            FakturaVAT = 1
        }

        public string Inicjaly { get; set; } = "";
        public int Numer { get; set; }
        public int Poprawka { get; set; }
        public int Rok { get; set; }
        public TypNumeruRepertorium Typ { get; set; }

        public NumerRepertorium()
        {
        }

        public NumerRepertorium(NumerRepertorium numer)
        {
            Inicjaly = numer.Inicjaly;
            Numer = numer.Numer;
            Poprawka = numer.Poprawka;
            Rok = numer.Rok;
            Typ = numer.Typ;
        }

        /// <summary>
        /// Numer w postaci "numer/rok", np. "0/2011".
        /// </summary>
        public string CalyNumer
        {
            get { return Numer + "/" + Rok; }
        }
    }
}
