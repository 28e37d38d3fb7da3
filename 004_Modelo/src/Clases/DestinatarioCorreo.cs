namespace Modelo.Clases
{
    public static class DestinatarioCorreo
    {
        /// <summary>
        /// Tipo de origen (columna tipoOrigen) de las listas de destinatarios de correo.
        /// </summary>
        public enum TiposOrigen
        {
            Banco = 4
        }
    }
}
