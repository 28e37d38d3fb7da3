/*
 * Holds the data passed with filter-related events: a new filter string, a filter string with the
 * field it searches, a new selection type, and a filter mode string. Each event-args class only
 * stores its constructor arguments in settable properties, with no checks or logic. A separate
 * class groups five boolean options that nothing here reads.
 */
using System;
using Controles.IxraLix;
namespace Comun
{
    public class FiltroEventArgs : EventArgs
    {
        public FiltroEventArgs(string NuevoFiltro)
        {
            this.NuevoFiltro = NuevoFiltro;
        }
        public string NuevoFiltro
        {
            get;
            set;

        }
    }
    public class BusquedaEventArgs : EventArgs
    {
        /// <summary>
        /// Both strings are stored as given, so null or empty values reach handlers unchanged.
        /// </summary>
        public BusquedaEventArgs(string NuevoFiltro, string CampoBusqueda)
        {
            this.NuevoFiltro = NuevoFiltro;
            this.CampoBusqueda = CampoBusqueda;
        }
        public string NuevoFiltro
        {
            get;
            set;

        }
        public string CampoBusqueda
        {
            get;
            set;

        }

    }
    public class TipoSeleccionCambiadaEventArgs : EventArgs
    {
        public GarraNix.ETipoSeleccion TipoSeleccion
        {
            get;
            set;
        }

        public TipoSeleccionCambiadaEventArgs(GarraNix.ETipoSeleccion TipoSeleccion)
        {
            this.TipoSeleccion = TipoSeleccion;
        }
    }
    /// <summary>
    /// Auto-properties start false, so a new instance has every option off until set.
    /// </summary>
    public class OpcionesGuardarRegistro
    {
        public bool GuardarTextoBusqueda
        {
            get;
            set;
        }
        public bool GuardarFiltroPrincipalPorComboBox
        {
            get;
            set;
        }
        public bool GuardarCheckFechas
        {
            get;
            set;
        }
        public bool GuardarTipoSeleccion
        {
            get;
            set;
        }
        public bool GuardarPeriodoFechas
        {
            get;
            set;
        }
    }
    public class ModoFiltroEventArgs: EventArgs
    {
        /// <summary>
        /// The mode is kept as free text and is not checked against any fixed set of values.
        /// </summary>
        public ModoFiltroEventArgs(string modoFiltro)
        {
            ModoFiltro = modoFiltro;
        }
        public string ModoFiltro { get; set; }
    }
}
