namespace Modelo.Entidades
{
    /// <summary>
    /// Bank lookup record keyed by id, pairing a BIC/SWIFT code with the bank name and nrbe.
    /// </summary>
    public class bicbancos
    {
        public int id { get; set; }
        public string bicswift { get; set; }
        public string banco { get; set; }
        public string nrbe { get; set; }
    }
}
