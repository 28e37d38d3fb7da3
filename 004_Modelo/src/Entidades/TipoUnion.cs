namespace Modelo.Entidades
{
    /// <summary>
    /// Sustitucion is 0, so a default value means replacement.
    /// </summary>
    public enum TipoUnion
    {
        /// <summary>
        /// Siempre debe ser 0, indica que se realizará una sustitución de los datos de esta columna por los datos de la nueva columna.
        /// </summary>
        Sustitucion, 

        /// <summary>
        /// miembro que representa la concatenación de la nueva información a la existente en esta columna.
        /// </summary>
        Ampliacion
    }
}
