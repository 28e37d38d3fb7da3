/*
 * Adds boolean switches for the opportunity and task form to the partial config class. They are
 * plain auto-properties with no logic, so each one is false until it is set.
 */
namespace Modelo.Entidades
{
    /// <summary>
    /// Opciones de la ficha de oportunidades y tareas (configVisualizacion).
    /// </summary>
    public partial class config
    {
        /// <summary>
        /// Any of these can also be read by its exact name through GetValor(nombre,
        /// valorPorDefecto), which looks properties up by reflection. A renamed property makes such
        /// a lookup quietly return the default.
        /// </summary>
        public bool bMostrarFacturarTareaPorActu { get; set; }
        public bool bMostrarPestañaTrabajos { get; set; }
        public bool bFacturarTareaPorUnidades { get; set; }
        public bool bactivarRepartoAutomaticoTareas { get; set; }
        public bool bfacturaroporporcen { get; set; }
        public bool bMostrarPesoTarea { get; set; }
        public bool bExcepRepAutoDescp { get; set; }
        public bool bExcepRepAutoCliEstado { get; set; }
        public bool beditarFechaOportunidad { get; set; }
        public bool beditarFechaOportunidadAtencionCliente { get; set; }
        public bool beditarCampoUsuarioOportunidad { get; set; }
        public bool beditarCampoUsuarioOportunidadAtencionCliente { get; set; }
        public bool bVerRecursos { get; set; }
        public bool bNoModifPuntosTarea { get; set; }
        public bool bNoCargarAutocompletados { get; set; }
    }
}
