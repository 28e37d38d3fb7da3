/*
 * Edits the accounting, collection and billing settings of either a client or an expediente,
 * depending on which constructor runs. Each constructor stores the context and entity, applies the
 * skin, adjusts the visible tabs through OpcionesVisualizacion, and then initializes the panels
 * that stay in use. On save, each active panel writes its values into the same entity object. A
 * single service call then persists that entity, and the form closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Modelo;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Interfaces;
using Modelo.Servicios.ServicioClientes;
using DevExpress.UserSkins;
using DevExpress.Skins;
using Comun.Facturas.Paneles;
using Comun.Facturas.Pestañas;

namespace Comun.Facturas.Forms
{
    using static Modelo.Factorias.Servicios;
    public partial class frmConfigContable : Controles.IxraLix.LorreVik
    {
        /// <summary>
        /// The properties below read this context on every access, so it must be assigned before
        /// OpcionesVisualizacion or any panel initialization runs.
        /// </summary>
        Modelo.Contexto.ContextoUsu contexto;
        private String _instancia { get { return contexto.instancia; } }
        private int _numEmpresa { get { return contexto.numEmpresa; } }
        /// <summary>
        /// For a client this comes from the application context; for an expediente it is looked up
        /// by instance, company and the current calendar year.
        /// </summary>
        private int _ejercicio;
        private Modelo.Entidades.Operador _operador { get { return contexto.operador; } }
        private Modelo.Entidades.config _configuracion { get { return contexto.configuracion; } }
        /// <summary>
        /// True only when the expediente constructor ran; it decides both which tabs are shown and
        /// which save path is taken.
        /// </summary>
        public bool esExpediente { get { return _expediente != null; } }
        private expedien _expediente = null;
        private clientes _cliente;

        public frmConfigContable(Modelo.Contexto.ContextoUsu contexto, clientes cliente)
        {
            InitializeComponent();
       
            this.contexto = contexto;
            this._ejercicio = Comun.AppContext.AppContext.ejercicio;
            this._cliente = cliente;

            // Regsitrar y aplicar configuracion gráfica del LookAndFeel 
            DevExpress.Skins.SkinManager.Default.RegisterAssembly(typeof(DevExpress.UserSkins.SkinConfigGenerales).Assembly);
            this.tabPrincipal.LookAndFeel.SkinName = "SkinConfigGenerales";

            // Runs after contexto and the entity are set, because it reads esExpediente,
            // _configuracion and _cliente.
            this.OpcionesVisualizacion();

            this.pnlConfigCuentas.Inicializar(_instancia, _numEmpresa, _configuracion, this._ejercicio, _cliente);
            this.pnlConfigFact.Inicializar(contexto, _configuracion, _cliente);
            this.pnlFormaCobro.Inicializar(this.contexto, Comun.Facturas.Pestañas.pnlFormaCobro.Origen.Configuracion);
            this.pnlFormaCobro.CargarDatos(_cliente, false);
        }

        public frmConfigContable(Modelo.Contexto.ContextoUsu contexto, expedien expediente)
        {
            InitializeComponent();

            this.contexto = contexto;
            this._ejercicio = ServicioComun.obtenerUltimoEjercicioDisponible(contexto.instancia, contexto.numEmpresa, DateTime.Today.Year);

            this._expediente = expediente;

            // Regsitrar y aplicar configuracion gráfica del LookAndFeel 
            DevExpress.Skins.SkinManager.Default.RegisterAssembly(typeof(DevExpress.UserSkins.SkinConfigGenerales).Assembly);
            this.tabPrincipal.LookAndFeel.SkinName = "SkinConfigGenerales";

            this.OpcionesVisualizacion();

            // Only the accounts panel is initialized here, because OpcionesVisualizacion has
            // removed the collection and billing tabs and hidden the series panel.
            this.pnlConfigCuentas.Inicializar(_instancia, _numEmpresa, _configuracion, this._ejercicio, _expediente);            
           
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            // Panels write into the entity first and the update call persists it afterwards; Close
            // is reached only after the update returns.
            if (this.esExpediente)
            {                
                this.pnlConfigCuentas.GuardarDatos(_expediente);
                ServicioExpedientes.actualizarExpediente(_instancia, _numEmpresa, _expediente);
                this.Close();
            }
            else
            {
                // pnlConfigSerie.GuardarDatos is called here whether or not bverseriecli made the
                // panel visible and initialized.
                this.pnlFormaCobro.GuardarDatos(_cliente);
                this.pnlConfigFact.GuardarDatos(_cliente);
                this.pnlConfigCuentas.GuardarDatos(_cliente);
                this.pnlConfigSerie.GuardarDatos(_cliente);
                Modelo.Factorias.Servicios.ServicioClientes.actualizarCliente(_instancia, _numEmpresa, _cliente);
                this.Close();
            }
        }

        private void OpcionesVisualizacion()
        {
            if (this.esExpediente)
            {                
                // Contains guards the removal so a page that is no longer a child of the tab
                // control is skipped.
                if (this.tabPrincipal.Contains(tabCobros)) this.tabPrincipal.TabPages.Remove(tabCobros);
                if (this.tabPrincipal.Contains(tabDatosFact)) this.tabPrincipal.TabPages.Remove(tabDatosFact);
                pnlConfigSerie.Visible = false;
            }
            else
            {                
                // The series panel is initialized only when the configuration enables it.
                // Otherwise it is hidden.
                if (_configuracion.bverseriecli)
                    pnlConfigSerie.Inicializar(_instancia, _numEmpresa, _configuracion, _cliente);
                else
                {
                    pnlConfigSerie.Visible = false;
                }
            }
        }

    }
}
