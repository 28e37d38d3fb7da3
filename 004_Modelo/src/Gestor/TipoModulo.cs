namespace Modelo.Gestor
{
    /// <summary>
    /// Módulo al que pertenece un gestor, con la misma numeración que ModulosControl (tipogestor - 1).
    /// </summary>
    public enum TipoModulo
    {
        /// <summary>
        /// El historial de las fichas del CRM.
        /// </summary>
        CRM = ModulosControl.Historial
    }
}
