/*
 * Lets the user choose which fields of a panel are shown and in what order, reading and writing
 * the visualisation rows stored per company, panel, client type and entity type. CargarDatos
 * splits the supplied fields into visible and hidden lists using the saved rows. GuardarDatos
 * walks the two lists back, updating rows that already exist and inserting the rest. Both re-read
 * the saved rows through VisualizacionesGuardadas, so the list given in the constructor, not the
 * database, decides which fields appear.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Comun.Configuracion;
using Modelo.Contexto;
using Modelo.Entidades;
using static Modelo.Configuracion.Visualizacion;
using static Modelo.Servicios.ServicioClientes.ServicioClientes;

namespace Comun.Visualizacion
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Elige los campos o indicadores visibles de un panel y su orden, guardados en la tabla de
    /// visualización del panel y tipo de ficha.
    /// </summary>
    public class frmConfigCampos : IfrmConfig
    {
        private readonly ContextoUsu contexto;
        private readonly IdPaneles idPanel;
        private readonly tipoCliente tipobd;
        private readonly Dictionary<IdCampos, string> campos;
        private readonly string tipoEntidad;
        private readonly string urlFormulario;

        private string instancia { get { return contexto.instancia; } }
        private int numEmpresa { get { return contexto.numEmpresa; } }

        /// <summary>
        /// A null campos becomes an empty dictionary and a null tipoEntidad becomes an empty
        /// string, which is then passed to every service call; a null urlFormulario is kept and
        /// only makes CopiarEnlace do nothing.
        /// </summary>
        public frmConfigCampos(TipoConfig tipoConfig, ContextoUsu contexto, IdPaneles idPanel, tipoCliente tipobd, Dictionary<IdCampos, string> campos, string tipoEntidad = "", string urlFormulario = null)
            : base("idCampo", "descripcion")
        {
            this.contexto = contexto;
            this.idPanel = idPanel;
            this.tipobd = tipobd;
            this.campos = campos ?? new Dictionary<IdCampos, string>();
            this.tipoEntidad = tipoEntidad ?? string.Empty;
            this.urlFormulario = urlFormulario;
            this.TipoConfiguracion = tipoConfig;
        }

        /// <summary>
        /// Indexes the saved rows by field; when the service returns more than one row for a field,
        /// the first one wins and later duplicates are ignored.
        /// </summary>
        private Dictionary<IdCampos, visualizacion> VisualizacionesGuardadas()
        {
            Dictionary<IdCampos, visualizacion> guardadas = new Dictionary<IdCampos, visualizacion>();
            foreach (visualizacion vis in ServicioVisualizacion.buscarVisualizacion(instancia, numEmpresa, idPanel, tipobd, true, tipoEntidad))
            {
                if (!guardadas.ContainsKey(vis.idCampo))
                    guardadas.Add(vis.idCampo, vis);
            }
            return guardadas;
        }

        public override void CargarDatos()
        {
            Dictionary<IdCampos, visualizacion> guardadas = VisualizacionesGuardadas();
            List<visualizacion> visibles = new List<visualizacion>();
            List<visualizacion> ocultas = new List<visualizacion>();

            // Only fields present in campos are offered, and saved rows for other fields are
            // skipped. A field counts as visible only if it has a saved row marked visible, so a
            // field with no saved row starts hidden.
            foreach (KeyValuePair<IdCampos, string> campo in campos)
            {
                visualizacion guardada;
                if (guardadas.TryGetValue(campo.Key, out guardada) && guardada.visible)
                    visibles.Add(new visualizacion(campo.Key, idPanel, campo.Value, true, guardada.orden));
                else
                    ocultas.Add(new visualizacion(campo.Key, idPanel, campo.Value, false));
            }

            // Visible fields are sorted by their saved order, e.g. saved orders 3, 1, 2 come out
            // as 1, 2, 3; hidden fields keep the enumeration order of campos.
            RecargarDatos(visibles.OrderBy(x => x.orden).Cast<object>().ToList(), ocultas.Cast<object>().ToList());
        }

        public override void GuardarDatos()
        {
            Dictionary<IdCampos, visualizacion> guardadas = VisualizacionesGuardadas();
            // Selected fields are numbered from 1 in list order, so three selected fields get
            // orders 1, 2 and 3, while every available field is stored hidden with order 0.
            int orden = 1;
            foreach (visualizacion vis in Seleccionados.Cast<visualizacion>())
            {
                Guardar(guardadas, vis, true, orden);
                orden++;
            }
            foreach (visualizacion vis in Disponibles.Cast<visualizacion>())
            {
                Guardar(guardadas, vis, false, 0);
            }
            cambiosRealizados = true;
        }

        /// <summary>
        /// Updates when a saved row exists for the field and inserts otherwise; only the insert
        /// also stores the description.
        /// </summary>
        private void Guardar(Dictionary<IdCampos, visualizacion> guardadas, visualizacion vis, bool visible, int orden)
        {
            if (guardadas.ContainsKey(vis.idCampo))
                ServicioVisualizacion.actualizarVisualizacion(instancia, numEmpresa, vis.idCampo, idPanel, tipobd, visible, orden, tipoEntidad);
            else
                ServicioVisualizacion.insertarVisualizacion(instancia, numEmpresa, vis.idCampo, idPanel, visible, orden, vis.descripcion, tipobd, tipoEntidad);
        }

        public override void CopiarEnlace()
        {
            if (!string.IsNullOrEmpty(urlFormulario))
                Clipboard.SetText(urlFormulario);
        }

        /// <summary> Añade un control en la zona superior (CustomContainer) y la muestra </summary>
        public void AnhadirControlCustomContainer(Control control)
        {
            // The height only grows to fit the new control plus a 5 pixel margin and never
            // shrinks, e.g. a height of 30 with a control whose bottom is at 40 becomes 45.
            CustomContainer.Controls.Add(control);
            CustomContainer.Height = System.Math.Max(CustomContainer.Height, control.Bottom + 5);
            CustomContainer.Visible = true;
        }
    }
}
