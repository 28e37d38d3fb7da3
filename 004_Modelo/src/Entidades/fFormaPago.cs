namespace Modelo.Entidades
{
    /// <summary>
    /// Values run from 0 to 7.
    /// </summary>
    public enum fFormaPago
    {
        Cheque = 0,
        Contado = 1,
        Pagaré = 2,
        Recibo = 3,
        Tarjeta = 4,
        Transferencia = 5,
        OTRAS_FORMAS_DE_PAGO = 6,
        Credito = 7
    }
}
