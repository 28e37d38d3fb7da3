namespace Modelo.DAOs
{
    public class DireccionesEmailDaoEntityFramework
    {
        /// <summary>
        /// Tipo de origen (columna tipoOrigen) de las listas de destinatarios de correo.
        /// </summary>
        public enum OrigenDirEmail
        {
            Contrarios = 5
        }
    }
}
