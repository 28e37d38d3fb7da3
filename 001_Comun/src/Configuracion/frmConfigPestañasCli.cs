/*
 * Lets the user choose which client tabs are visible, either for all clients or per client type,
 * by overriding the hooks of the base tab-configuration form. Inicializar fills the client-type
 * combo, builds the tab configuration from the user's context (or a supervisor-based copy) and
 * sets the two mode checkboxes. CargarVisualizacion, GuardarVisualizacion and
 * ModificarConfiguracion then read, save and switch that configuration. All of these use
 * _configPestañas, so Inicializar has to run first.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Comun.AppContext;
using Controles;
using Modelo;
using Modelo.Configuracion;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Contexto;
using Modelo.Entidades;

namespace Comun.Configuracion
{
    using static Modelo.Factorias.Servicios;
    public class frmConfigPestañasCli : frmConfigPestañas
    {
        /// <summary>
        /// Passed together with tabla to the value-selection dialog when a new client type is
        /// added.
        /// </summary>
        private const string TIPOFICHERO = "tipofichero";
        private VisualizacionPestañasClientes _configPestañas;
        /// <summary>
        /// Set in CargarContadorTipoCliente from the gestor's database type and used only by the
        /// add-value dialog.
        /// </summary>
        private string tabla;

        public frmConfigPestañasCli(GestorPestañas gestorPes) : base(gestorPes)
        {
        }

        protected override void Inicializar()
        {
            CargarContadorTipoCliente();

            var contexto = Comun.AppContext.AppContext.ContextoUsu;

            // Si no es supervisor usaremos la configuración de visualización del supervisor
            var contextoUsu = (contexto.operador.EsSupervisor)
                ? contexto
                : new ContextoUsu(contexto.instancia, contexto.numEmpresa, _supervisor, contexto.configuracion, contexto.confGeneral);

            _configPestañas = VisualizacionPestañasClientes.GetInstance(contextoUsu, tipoApp.escritorio, false);            
            // Pairs the module and entity of the tab personalization manager; the entity is cast
            // to PersoEntidades.
            _configPestañas.persoDatos = new Tuple<Modelo.Gestor.ModulosControl, Modelo.Servicios.ServicioPerso.ServicioPerso.PersoEntidades>(_gestorPes.persoPesManager._modulo, (Modelo.Servicios.ServicioPerso.ServicioPerso.PersoEntidades)_gestorPes.persoPesManager._entidad);
            _configPestañas.tipoBD = _gestorPes.tipoBD;
            var generoEtiquetaPlural = EtiquetasIni.GeneroPorTipoCliente(_gestorPes.tipoBD);
            // The grammatical gender of the client label picks the article, so a feminine label
            // gives "todas las" followed by the plural label.
            chkTodos.Text = string.Format("Mostrar las “Pestañas Visibles” en {0} {1}", (generoEtiquetaPlural == EtiquetasIni.Generos.Fem ? "todas las" : "todos los"), AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(_gestorPes.tipoBD, true));
            chkPorTipo.Text = string.Format("Mostrar las “Pestañas Visibles” por tipo de {0}", AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(_gestorPes.tipoBD, false));
            // The two checkboxes are set as complements, so exactly one starts checked.
            chkPorTipo.Checked = _configPestañas.EsConfiguracionPorTipo();
            chkTodos.Checked = !_configPestañas.EsConfiguracionPorTipo();

            TipoConfiguracion = IfrmConfig.TipoConfig.Pestanyas;

            inicializado = true;
        }

        protected override List<VisualizacionPestañas> CargarVisualizacion()
        {
            // In per-type mode the selected _tipo filters the tabs; an empty string selects the
            // shared configuration.
            _configPestañas.tipoEntidad = (_configPestañas.EsConfiguracionPorTipo() ? _tipo : string.Empty);

            // With a tab control present, the existing _pestañas are filtered; otherwise the list
            // is rebuilt from stored visualization and kept in _pestañas.
            if (_gestorPes.ExisteTabControl())              
                return _configPestañas.ObtenerPestañas(_pestañas);
            else
            {
                _pestañas = _configPestañas.ObtenerPestañasFromVisualizacion();
                return _pestañas;
            }
        }

        protected override void GuardarVisualizacion()
        {
            // Selected items are saved as visible and available ones as hidden, so every listed
            // tab ends up with an explicit state under the current type filter.
            foreach (visualizacion itemSeleccionado in Seleccionados)
                ServicioVisualizacion.actualizarVisualizacionPestaña(_instancia, _numEmpresa, itemSeleccionado.idCampo,
                    itemSeleccionado.idPanel, true, 0, itemSeleccionado.descripcion,
                    _configPestañas.tipoEntidad, _configPestañas.tipoBD);

            foreach (visualizacion itemDisponible in Disponibles)
                ServicioVisualizacion.actualizarVisualizacionPestaña(_instancia , _numEmpresa, itemDisponible.idCampo,
                    itemDisponible.idPanel, false, 0, itemDisponible.descripcion,
                    _configPestañas.tipoEntidad, _configPestañas.tipoBD);
        }

        protected override void ModificarConfiguracion()
        {
            _configPestañas.ActualizarConfiguracionCliente(chkPorTipo.Checked);
        }

        protected override void Combo_OnAnhadirElementoCombo(object sender, EventArgs e)
        {
            // The sender is either the combo itself or a context-menu item, whose menu's
            // SourceControl is the combo.
            var myCombo = sender is CustomizableComboBox
                ? (CustomizableComboBox) sender
                : (CustomizableComboBox)(((MenuItem)sender).Parent as ContextMenu).SourceControl;

            if (myCombo == null) return;

            var frm = new frmSeleccionarComboValores(_instancia, _numEmpresa, tabla, TIPOFICHERO,
                null, _gestorPes.tipoBD, false, false, "", "",
                Modelo.Configuracion.Visualizacion.TipoCampo.texto,
                Modelo.Configuracion.Visualizacion.TipoCampo.texto,
                false, "", "Nuevo Valor");
            frm.ShowDialog();

            // The combo is reloaded from the service whether or not the dialog changed anything.
            comboEditado = frm.modificado;
            mnTiposEntidad.AsignarDataSource(ServicioClientes.obtenerListaContadorTiposCliente(_instancia, _numEmpresa, _gestorPes.tipoBD));
        }

        protected override void ResetearListaVisualizacion()
        {
            _configPestañas.ListadoVisualizacion = null;
        }

        private void CargarContadorTipoCliente()
        {
            // The table name and the type list both come from the same database type.
            tabla = ServicioClientes.tipoFicheroToString(_gestorPes.tipoBD);

            InicializarComboTipos(ServicioClientes.obtenerListaContadorTiposCliente(_instancia, _numEmpresa,
                                            _gestorPes.tipoBD));
        }
    }
}
