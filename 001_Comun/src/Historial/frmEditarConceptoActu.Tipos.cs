/*
 * Declares the shared pieces of the partial concept-editing form. These are the callback signature
 * for a chosen concept, the list of windows the form can be opened from, and one lookup table per
 * entity kind keyed by description text. A single autocomplete text collection sits alongside
 * them.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Comun.Historial
{
    public partial class frmEditarConceptoActu
    {
        /// <summary>
        /// The amount is nullable, so a handler must accept a selection that carries a description
        /// but no amount.
        /// </summary>
        public delegate void SeleccionadoHandler(object sender, string descripcion, decimal? importe);

        /// <summary>
        /// Ventana desde la que se edita el concepto
        /// </summary>
        public enum EVisualizacion
        {
            Normal,
            Actuacion,
            Cuentas,
            PrevisionCobros,
            FacturasRecibidas,
            Ventas,
            Clientes,
            Oportunidad,
            OportunidadPredefinida,
            Pedidos
        }

        /// <summary>
        /// Each dictionary maps a description text to one entity of its kind. Keys are unique
        /// within a dictionary, so two entities with the same description cannot both be held in
        /// one.
        /// </summary>
        private Dictionary<string, Modelo.Entidades.derechos> _DescripcionesAutocompletadoDerechos;
        private Dictionary<string, Modelo.Entidades.actuaci> _DescripcionesAutocompletadoActu;
        private Dictionary<string, Modelo.Entidades.gastospred> _DescripcionesAutocompletadoGastos;
        private Dictionary<string, Modelo.Entidades.articulos> _DescripcionesAutocompletadoArticulos;
        private Dictionary<string, Modelo.Entidades.suplidos> _DescripcionesAutocompletadoSuplidos;
        private AutoCompleteStringCollection _TextosBusquedaDescripcion;
    }
}
