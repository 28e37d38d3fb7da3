/*
 * Configures which tabs are visible in a tab-settings form, either for expedientes or for a client
 * file type chosen by the tab manager. Inicializar runs first and picks the mode from the tab
 * manager's tipoBD. It builds a VisualizacionPestañasEconomico that the later load and save steps
 * depend on, then sets the "all" or "by type" checkboxes from its stored choice.
 * CargarVisualizacion uses the type selected in mnTiposEntidad, or none, to fetch the tab list.
 * GuardarVisualizacion writes the selected tabs as visible and the available ones as hidden under
 * the same entity type. The add-value handler edits type records and then reloads the type combo.
 */
using Modelo;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Modelo.Servicios.ServicioClientes;
using Modelo.Entidades;
using Modelo.Configuracion;
using Controles;
using Comun.AppContext;
using static Modelo.Configuracion.Visualizacion;

namespace Comun.Configuracion
{
    public class frmConfigPestañasEconomico : frmConfigPestañas
    {
        private VisualizacionPestañasEconomico _configPestañas;
        private string tabla;
        /// <summary>
        /// Column names used to bind mnTiposEntidad to the expediente-type table in the add-value
        /// handler.
        /// </summary>
        private static string C_DISPLAYMEMBER = "tipoexp";
        private static string C_VALUEMEMBER = "codigo";
        private const string TIPOFICHERO = "tipofichero";
        public bool esDeExpediente=false;
        public frmConfigPestañasEconomico(GestorPestañas gestorPes)
            : base(gestorPes)
        {
           
        }

        protected override void Inicializar()
        {
            // The tab manager's tipoBD being ninguno is what puts the form in expediente mode.
            esDeExpediente = _gestorPes.tipoBD == ServicioClientes.tipoCliente.ninguno;
            // The add-value dialog of Combo_OnAnhadirElementoCombo edits the record types of this table.
            tabla = Modelo.Factorias.Servicios.ServicioClientes.tipoFicheroToString(_gestorPes.tipoBD);

            // When the current operator is not a supervisor, the visualization is built with a
            // copy of the context that carries _supervisor instead. The other context values are
            // kept.
            Modelo.Contexto.ContextoUsu anterior = AppContext.AppContext.ContextoUsu;
            Modelo.Contexto.ContextoUsu nuevo = anterior.operador.EsSupervisor ? anterior : new Modelo.Contexto.ContextoUsu(
                anterior.instancia, anterior.numEmpresa, _supervisor, anterior.configuracion, anterior.confGeneral);

            _configPestañas = VisualizacionPestañasEconomico.GetInstance(nuevo,
                Modelo.Configuracion.Visualizacion.tipoApp.escritorio,
                false,
                esDeExpediente,
                _gestorPes.tipoBD);

            if (!esDeExpediente)
            {
                EtiquetasIni.Generos artG = EtiquetasIni.GeneroPorTipoCliente(_gestorPes.tipoBD);
                chkTodos.Text = string.Format("Mostrar las “Pestañas Visibles” en {0} {1}", artG == EtiquetasIni.Generos.Fem ? "todas las" : "todos los", AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(_gestorPes.tipoBD, true));
                chkPorTipo.Text = string.Format("Mostrar las “Pestañas Visibles” por tipo de {0}", AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(_gestorPes.tipoBD));
            }

            // The two checkboxes always start opposite to each other.
            chkPorTipo.Checked = _configPestañas.EsConfiguracionPorTipo();
            chkTodos.Checked = !_configPestañas.EsConfiguracionPorTipo();

            TipoConfiguracion = IfrmConfig.TipoConfig.Pestanyas;

            panelTop.Visible = false;
            inicializado = true;
        }

        protected override List<VisualizacionPestañas> CargarVisualizacion()
        {
            if (esDeExpediente)
            {
                tipoexp tipo = null;
                if (_configPestañas.EsConfiguracionPorTipo())
                {
                    object selectedValue = mnTiposEntidad.SelectedValue;
                    // With nothing selected the code becomes -1, which leaves tipo null.
                    int codigoTipoExpediente = selectedValue != null ? Convert.ToInt32(selectedValue.ToString()) : -1;
                    tipo = codigoTipoExpediente != -1 ? Modelo.Factorias.Servicios.ServicioExpedientes.obtenerTipoExpediente(_instancia, _numEmpresa, codigoTipoExpediente) : null;
                }
                // A null tipoExp is what is passed when the configuration is not per type or no
                // type is selected.
                _configPestañas.tipoExp = tipo;
                return _configPestañas.ObtenerPestañas(_pestañas, "Expedientes");
            }
            else
            {
                // An empty tipoEntidad is used when the configuration is not per type.
                // GuardarVisualizacion also saves under this value.
                _configPestañas.tipoEntidad = _configPestañas.EsConfiguracionPorTipo() ? _tipo : string.Empty;
                // Without a tab control the list is built from the stored visualization, and it
                // also replaces _pestañas.
                if (_gestorPes.ExisteTabControl())
                    return _configPestañas.ObtenerPestañas(_pestañas);
                else
                {

                    _pestañas = _configPestañas.ObtenerPestañasFromVisualizacion();
                    return _pestañas;
                }

            }
        }




        protected override void GuardarVisualizacion()
        {
            // Every row is saved with position 0 and tipoCliente.ninguno, whatever the mode. Only
            // the visible flag differs between the two loops.
            foreach (visualizacion visu in Seleccionados)
                Modelo.Factorias.Servicios.ServicioVisualizacion.actualizarVisualizacionPestaña(_instancia, _numEmpresa, visu.idCampo, visu.idPanel, true, 0, visu.descripcion, _configPestañas.tipoEntidad, ServicioClientes.tipoCliente.ninguno);

            foreach (visualizacion visu in Disponibles)
                Modelo.Factorias.Servicios.ServicioVisualizacion.actualizarVisualizacionPestaña(_instancia, _numEmpresa, visu.idCampo, visu.idPanel, false, 0, visu.descripcion, _configPestañas.tipoEntidad, ServicioClientes.tipoCliente.ninguno);
        }

        protected override void ModificarConfiguracion()
        {
        }



        protected override void Combo_OnAnhadirElementoCombo(object sender, EventArgs e)
        {
            // The sender can be the combo itself or a context-menu item, whose menu's
            // SourceControl is the combo.
            var control = sender is CustomizableComboBox ? sender as CustomizableComboBox : ((sender as MenuItem).Parent as ContextMenu).SourceControl as CustomizableComboBox;
            if (control == null) return;
            frmSeleccionarComboValores frm = new frmSeleccionarComboValores(_instancia, _numEmpresa, tabla, TIPOFICHERO, null, _gestorPes.tipoBD,
                     false, false, "", "", TipoCampo.texto, TipoCampo.texto, false, "", "Nuevo Valor", default(int?), false, false, null, "", "Tipo", false, null, "", true, false, false, false);

            frm.ShowDialog();
            // Keeps the dialog's modified flag. The type combo is refilled below in either case.
            comboEditado = frm.modificado;
            if (esDeExpediente)
                mnTiposEntidad.AsignarDataSource(Modelo.Factorias.Servicios.ServicioExpedientes.obtenerTiposExpedienteDataTable(_instancia, _numEmpresa, false), C_VALUEMEMBER, C_DISPLAYMEMBER);
            else
                mnTiposEntidad.AsignarDataSource(Modelo.Factorias.Servicios.ServicioClientes.obtenerListaContadorTiposCliente(_instancia, _numEmpresa, _gestorPes.tipoBD));
        }

        protected override void ResetearListaVisualizacion()
        {
            _configPestañas.ListadoVisualizacion = null;
        }

    }

    
}
