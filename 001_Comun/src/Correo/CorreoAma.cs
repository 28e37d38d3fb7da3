namespace Comun.Correo
{
    /// <summary> Correo del gestor de documentos: tipo de remitente guardado en campo4 </summary>
    public class CorreoAma
    {
        public enum TipoCorreoRemitente
        {
            EXTERNO = 0,
            INTERNO = 1
        }
    }
}
