namespace Comun.Gestor.InformesCuadroMandos
{
    /// <summary>
    /// Carpeta (columna Node de mail) en la que se guarda un mensaje: las de la rama de correo propio del árbol de correo.
    /// </summary>
    public static class MailNodes
    {
        /// <summary> Bandeja de salida: pendiente de enviar </summary>
        public const int ERRORES = -1;
        /// <summary> Bandeja de entrada </summary>
        public const int NUEVOS = 2;
        /// <summary> Elementos enviados </summary>
        public const int ENVIADOS = 4;
    }
}
