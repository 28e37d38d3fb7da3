/*
 * Lets the user choose which tabs show on actuation screens, either for every actuation or per
 * actuation type, by overriding the frmConfigPestañas hooks. Inicializar fills the type combo,
 * copies the MostrarPestañasConTipoActu setting into the two check boxes and creates
 * _configPestañas, which every later hook reads, so it has to run first. CargarVisualizacion
 * builds the tab list, GuardarVisualizacion writes the visible and hidden split back through
 * ServicioVisualizacion, and ModificarConfiguracion stores the per-type choice. The combo handler
 * edits the value file behind a type combo and reloads it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Comun.AppContext;
using Controles;
using Modelo.Configuracion;
using Modelo.Contexto;
using Modelo.Entidades;
using Modelo.Gestor;
using Modelo.Servicios.ServicioClientes;
using Modelo.Servicios.ServicioComun;
using Modelo.Servicios.ServicioPerso;
using static Modelo.Servicios.ServicioPerso.ServicioPerso;

namespace Comun.Configuracion
{
    using static Modelo.Factorias.Servicios;
    public partial class frmConfigPestañasActu : frmConfigPestañas
    {
        /// <summary>
        /// Tab-visibility helper for actuations; it stays null until Inicializar runs.
        /// </summary>
        private VisualizacionPestañasActuaciones _configPestañas;

        #region Inicializacion
        public frmConfigPestañasActu(GestorPestañas _gestorPes)
            : base(_gestorPes)
        {
            InitializeComponent();

        }

        protected override void Inicializar()
        {
            base.InicializarComboTipos(ServicioHistorial.obtenerListaTiposActuaci(_instancia));
            // The two boxes always start as opposites, and only chkPorTipo is saved later in
            // ModificarConfiguracion.
            chkPorTipo.Checked = _configuracion.MostrarPestañasConTipoActu;
            chkTodos.Checked = !_configuracion.MostrarPestañasConTipoActu;

            #region obtener contexto

            ContextoUsu contexto = AppContext.AppContext.ContextoUsu;

            // A supervisor uses the current context unchanged; any other operator gets a copy
            // built with _supervisor in place of the operator, and the tab configuration is read
            // under that context.
            ContextoUsu ctx = (contexto.operador.EsSupervisor)
     ? (ContextoUsu)contexto
     : new ContextoUsu(contexto.instancia, contexto.numEmpresa, _supervisor, contexto.configuracion, contexto.confGeneral);

            #endregion

            _configPestañas = VisualizacionPestañasActuaciones.GetInstance(
                ctx,
                  Modelo.Configuracion.Visualizacion.tipoApp.escritorio);

            // Pairs the module and entity of the gestor's customisation manager; the cast throws
            // if the entity is not a PersoEntidades.
            _configPestañas.persoDatos = new Tuple<ModulosControl, PersoEntidades>(this._gestorPes.persoPesManager._modulo, (PersoEntidades)this._gestorPes.persoPesManager._entidad);

            this.inicializado = true;
        }
        #endregion

        #region Implementaciones

        protected override List<Modelo.Configuracion.Visualizacion.VisualizacionPestañas> CargarVisualizacion()
        {

            // In per-type mode the selected type _tipo is used, otherwise an empty type;
            // GuardarVisualizacion later saves under this same value.
            _configPestañas.tipoEntidad = (_configuracion.MostrarPestañasConTipoActu) ? _tipo : string.Empty;

            // With a tab control present the current _pestañas are mapped; otherwise the list is
            // built from the stored visualisation and kept in _pestañas for later calls.
            if (_gestorPes.ExisteTabControl())
            {
                List<Modelo.Configuracion.Visualizacion.VisualizacionPestañas> pestañas = _configPestañas.ObtenerPestañas(_pestañas);
                if (!_configuracion.bverAudiometria)
                {
                    // Only the first entry described as tabAudiometria is removed, and only when
                    // audiometry is turned off.
                    var AudiometriaDepura = pestañas.FirstOrDefault(r => r.descripcion == "tabAudiometria");
                    if (AudiometriaDepura != null) pestañas.Remove(AudiometriaDepura);
                }
                return pestañas;
            }
            else
            {
                _pestañas = _configPestañas.ObtenerPestañasFromVisualizacion();
                return _pestañas;
            }
        }

        protected override void GuardarVisualizacion() {
            // Selected tabs are saved as visible and available ones as hidden, with one service
            // call per tab.
            foreach (visualizacion pestaña in this.Seleccionados)
                ServicioVisualizacion.actualizarVisualizacionPestaña(_instancia, _numEmpresa, pestaña.idCampo, pestaña.idPanel, true,0,
                    pestaña.descripcion, _configPestañas.tipoEntidad, (Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente)(- 1));

            foreach (visualizacion pestaña in this.Disponibles)
                ServicioVisualizacion.actualizarVisualizacionPestaña(_instancia, _numEmpresa, pestaña.idCampo, pestaña.idPanel, false, 0,
                    pestaña.descripcion, _configPestañas.tipoEntidad, (Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente)(-1));

        }

        protected override void ModificarConfiguracion()
        {
            this._configuracion.setValorConfigVisualizacion("MostrarPestañasConTipoActu",chkPorTipo.Checked);
            ServicioComun.actualizarConfigVisualizacion(this._instancia, this._numEmpresa, chkPorTipo.Checked, "MostrarPestañasConTipoActu");
        }

        protected override void Combo_OnAnhadirElementoCombo(object sender, EventArgs e)
        {
            // The handler is raised either by the combo itself or by an item of its context menu,
            // in which case the combo is that menu's SourceControl.
            CustomizableComboBox _combo = (sender is CustomizableComboBox)
                ? (CustomizableComboBox)sender
                : (CustomizableComboBox)(((MenuItem)sender).Parent as ContextMenu).SourceControl;

            if (_combo == null)
                return;

            // The Tag gives the id when it is set; otherwise the digits of the name are used, so a
            // name such as cmbTipo3 gives 3 and a name with no digits gives 0.
            string select = (_combo.Tag == null) ? System.Text.RegularExpressions.Regex.Replace(_combo.Name, "[^\\d]", "") : _combo.Tag.ToString();

            int idcombo = (!string.IsNullOrEmpty(select)) ? Convert.ToInt16(select) : 0;
            string _nomFichero;

            // Id 0 edits the list of actuation types; any other id edits that historial list's
            // file.
            if (idcombo == 0)
            {
                _nomFichero = Parametr.ObtenerNombreDeFichero(Parametr.TipoFicheroEnum.ListaTiposActuacion);
            }
            else
            {
                _nomFichero = Parametr.ObtenerNombreDeFicheroHistorial(idcombo);
            }

            frmSeleccionarComboValores frm = new frmSeleccionarComboValores(_instancia, _numEmpresa, _nomFichero);
            frm.ShowDialog();
            comboEditado = frm.modificado;
            ServicioObligaciones.BorrarCacheListaFormasPresentacion(_instancia);
            // Rebinds only when the reloaded file has at least one value, so an empty file leaves
            // the previous items in the combo.
            List<string> lista = ServicioHistorial.loadFromFile(_instancia, _numEmpresa, _nomFichero);
            if (lista.Count >= 1) _combo.AsignarDataSource(lista);
        }

        protected override void ResetearListaVisualizacion()
        {
            _configPestañas.ListadoVisualizacion = null;

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
