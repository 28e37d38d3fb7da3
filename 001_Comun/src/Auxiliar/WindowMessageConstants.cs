namespace Comun.Auxiliar
{
    /// <summary>
    /// Mensajes de ventana propios que recibe una ficha abierta (los mismos que atiende frmEditarCliente).
    /// </summary>
    public enum WindowMessageConstants
    {
        MN_REFRESCAR = 0x187A4,
    }
}
