namespace Modelo.Gestor
{
    /// <summary>
    /// Tipos de operación SQL que admite la plataforma.
    /// </summary>
    public enum QueryType
    {
        /// <summary>
        /// SELECT is 0 and AGGREGATION is 1.
        /// </summary>
        SELECT,
        AGGREGATION
    }
}
