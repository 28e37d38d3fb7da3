/*
 * Lets the user choose which tabs show on invoice screens, for every invoice or per invoice class,
 * through the same frmConfigPestañas hooks. The type combo holds a fixed list of six ClaseCuenta
 * descriptions, and adding values to it is refused. CargarVisualizacion sets the class on
 * _configPestañas before it asks for the tabs, then removes one of the two invoice-number tabs
 * depending on whether the form was opened for a new invoice. Saving the tabs and the per-type
 * setting follows the actuation form but uses the MostrarPestañasConTipoFactura key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Comun.AppContext;
using Controles.IxraLix;
using Modelo.Configuracion;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Contexto;
using Modelo.Conversores;
using Modelo.Entidades;
using Modelo.Servicios.ServicioClientes;
using Modelo.Servicios.ServicioComun;
using Modelo.Servicios.ServicioFacturacion;
using Modelo.Servicios.ServicioPerso;
using static Modelo.Servicios.ServicioPerso.ServicioPerso;

namespace Comun.Configuracion
{
    using static Modelo.Factorias.Servicios;
    public partial class frmConfigPestañasFact : frmConfigPestañas
    {
        private VisualizacionPestañasFact _configPestañas;
        /// <summary>
        /// Set once by the constructor; it decides which invoice-number tab CargarVisualizacion
        /// removes.
        /// </summary>
        private bool _nuevaFactura;

        #region Inicializacion

        public frmConfigPestañasFact(GestorPestañas _gestorPes, bool nuevaFactura = false)
            : base(_gestorPes)
        {
            InitializeComponent();
            _nuevaFactura = nuevaFactura;
        }

        protected override void Inicializar()
        {
            
            // Replaces the actuation wording of the designer's check boxes with invoice wording.
            this.chkTodos.Text = "Mostrar las “Pestañas Visibles” en todas las facturas";
            this.chkPorTipo.Text = "Mostrar las “Pestañas Visibles” en el tipo de facturas";
            // The combo shows descriptions rather than enum values; CargarVisualizacion turns the
            // selected description back into a ClaseCuenta with EnumFromDescription.
            base.InicializarComboTipos(new List<string>() { ClaseCuenta.OFICIAL.ToDescription(),ClaseCuenta.PROFORMA.ToDescription(),
            ClaseCuenta.PRESUPUESTO.ToDescription(),ClaseCuenta.ALBARAN.ToDescription(),ClaseCuenta.PEDIDO.ToDescription(),ClaseCuenta.PARTE_TRABAJO.ToDescription()});

            chkPorTipo.Checked = _configuracion.MostrarPestañasConTipoFactura;
            chkTodos.Checked = !_configuracion.MostrarPestañasConTipoFactura;

            #region obtener contexto

            ContextoUsu contexto = AppContext.AppContext.ContextoUsu;

            // Any operator who is not a supervisor gets a copy of the context with _supervisor as
            // the operator, as in the actuation form.
            ContextoUsu ctx = (contexto.operador.EsSupervisor)
     ? (ContextoUsu)contexto
     : new ContextoUsu(contexto.instancia, contexto.numEmpresa, _supervisor, contexto.configuracion, contexto.confGeneral);

            #endregion

            // Built with isTipo false; whether the configuration is per type is read later through
            // EsConfiguracionPorTipo.
            _configPestañas = VisualizacionPestañasFact.GetInstance(
                ctx,
                false,
                isTipo: false,
                tipo: Modelo.Configuracion.Visualizacion.tipoApp.escritorio
                );

            mnTiposEntidad.OnAnhadirElementoCombo += null;

            this.inicializado = true;
        }



        #endregion

        #region Implementaciones

        protected override List<Modelo.Configuracion.Visualizacion.VisualizacionPestañas> CargarVisualizacion()
        {
            // Stays NoConstar unless the configuration is per type and a type is selected; an
            // unrecognised description also falls back to NoConstar.
            ClaseCuenta tipo = ClaseCuenta.NoConstar;

            if (_configPestañas.EsConfiguracionPorTipo() && mnTiposEntidad.SelectedItem != null)
            {
                tipo = ((string)mnTiposEntidad.SelectedItem).EnumFromDescription<ClaseCuenta>(ClaseCuenta.NoConstar);
            }
            _configPestañas.tipoFact = tipo;

            List<Modelo.Configuracion.Visualizacion.VisualizacionPestañas> pestañas = _configPestañas.ObtenerPestañas(_pestañas);

            Modelo.Configuracion.Visualizacion.VisualizacionPestañas pestañaEliminar=null;

            // A new invoice loses the NumFactura tab and an existing one loses NumNuevaFactura, so
            // only one of the two number tabs is offered.
            if(_nuevaFactura) pestañaEliminar = pestañas.FirstOrDefault(x => (int)x.idCampo == (int)IdPestañasFact.NumFactura);
                else pestañaEliminar = pestañas.FirstOrDefault(x => (int)x.idCampo == (int)IdPestañasFact.NumNuevaFactura);

            // If that tab is absent the lookup gives null and Remove leaves the list as it is.
            pestañas.Remove(pestañaEliminar);

            return pestañas;
        }

        protected override void GuardarVisualizacion() {
            // Selected tabs are stored as visible and available ones as hidden.
            foreach (visualizacion pestaña in this.Seleccionados)
                ServicioVisualizacion.actualizarVisualizacionPestaña(_instancia, _numEmpresa, pestaña.idCampo, pestaña.idPanel, true, 0,
                    pestaña.descripcion, _configPestañas.tipoEntidad, (Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente)(-1));

            foreach (visualizacion pestaña in this.Disponibles)
                ServicioVisualizacion.actualizarVisualizacionPestaña(_instancia, _numEmpresa, pestaña.idCampo, pestaña.idPanel, false, 0,
                    pestaña.descripcion, _configPestañas.tipoEntidad, (Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente)(-1));

        }

        protected override void ModificarConfiguracion()
        {
            // The in-memory setting and the stored one are updated under the same key.
            this._configuracion.setValorConfigVisualizacion("MostrarPestañasConTipoFactura", this.chkPorTipo.Checked);
            ServicioComun.actualizarConfigVisualizacion(this._instancia, this._numEmpresa, chkPorTipo.Checked, "MostrarPestañasConTipoFactura");
        }

        protected override void Combo_OnAnhadirElementoCombo(object sender, EventArgs e)
        {
            // The invoice-class list is fixed, so any request to add values raises an exception.
            throw new Exception("Esta opción no está disponible.");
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
