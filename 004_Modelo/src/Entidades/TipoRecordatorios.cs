namespace Modelo.Entidades
{

    /// <summary>
    /// Implicit values from 0 in declaration order.
    /// </summary>
    public enum TipoRecordatorios
    {
        Correo,
        Sms,
        Word,
        WordFechayTipo
    }
}
