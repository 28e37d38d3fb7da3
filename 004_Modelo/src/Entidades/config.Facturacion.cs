/*
 * Adds fifteen Boolean settings to the partial config class. All have internal setters, so any
 * caller can read them but only this assembly can assign them.
 */
namespace Modelo.Entidades
{
    /// <summary>
    /// Opciones de facturación y cobros de la configuración de la empresa.
    /// </summary>
    public partial class config
    {
        /// <summary>
        /// Every Boolean here starts false. Partial parts merge into one class, so none of these
        /// names can be declared again in another config file.
        /// </summary>
        public bool IncluirMesEnDescripcionCobro { get; internal set; }
        public bool bEnviarPresupuestoATarea { get; internal set; }
        public bool bCrearTRGastoCompra { get; internal set; }
        public bool bFactUnicaProveedor { get; internal set; }
        public bool bMostrarRecEquivalencia { get; internal set; }
        public bool bNoSupervisorBorrarCobros { get; internal set; }
        public bool bVerDirEntrega { get; internal set; }
        public bool bageimpfactsinprev { get; internal set; }
        public bool bcobrarmatriculado { get; internal set; }
        public bool bverContFRec { get; internal set; }
        public bool bveracumsaldo { get; internal set; }
        public bool bverdctoimpfijo { get; internal set; }
        public bool facturarportotalagenda { get; internal set; }
        public bool masdecimpreciocoste { get; internal set; }
        public bool verNumerosLineas { get; internal set; }
    }
}
