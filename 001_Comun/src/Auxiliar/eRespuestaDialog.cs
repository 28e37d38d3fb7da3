namespace Comun
{
    /// <summary>
    /// Respuesta guardada de una opción que se pregunta al usuario (por ejemplo, autoimportecuentas de la predefinida).
    /// </summary>
    public enum eRespuestaDialog : short
    {
        No = 0,
        Si = 1,
    }
}
