namespace Modelo.Odontogramas
{
    /// <summary>
    /// Kind of dentition of an odontogram (odontograma.tipo): 0 is the adult one.
    /// </summary>
    public enum TipoDetalleOdont
    {
        Adultos = 0
    }
}
