/*
 * Lets a supervisor choose the updater version for one client or for a list of clients. The client
 * record, the desktop data and the helper object are each loaded on first use and then cached, all
 * keyed by `_listIcodCli` from the constructor. On Load the controls are filled: one client shows
 * its name and current version, several show a count. Version menu items are then added for
 * supervisors only, and the form shrinks by the height of the hidden controls.
 */
using Comun.AppContext;
using ModeloCloudClienteServidor.ActualizacionEscritorio;
using System;
using System.Windows.Forms;
using Comun.CloudClienteServidor.Auxiliar;
using System.Collections.Generic;
using ModeloCloudClienteServidor.Entidades;
using System.Linq;

namespace Comun.CloudClienteServidor.Interno
{
    public partial class frmVersionEscritorio : Form
    {
        private Modelo.Entidades.clientes _cliente;
        private List<clienteescritorio> _clientesEscritorio;
        private AuxFunciones _auxFunciones;

        private string _instancia => AppContext.AppContext.instancia;
        private int _numEmpresa => AppContext.AppContext.numEmpresa;

        /// <summary>Cliente de la seleccion única</summary>
        private Modelo.Entidades.clientes Cliente
        {
            get
            {
                // Returns null when several clients are selected, so callers read it with `?.`.
                if (!esSeleccionUnica)
                    return null;

                // Looked up once, using the first and only id in the list.
                if (_cliente == null)
                    _cliente = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(_instancia, _numEmpresa, _listIcodCli[0], true);

                return _cliente;
            }
        }

        /// <summary>Datos de escritorio de los clientes</summary>
        private List<clienteescritorio> ClientesEscritorio
        {
            get
            {
                // With a single selection, CargarControles reads element 0, so this list must hold
                // at least one row.
                if (_clientesEscritorio == null)
                    _clientesEscritorio = ClientesEscritorioDAO.ObtenerDatosClientesEscritorio(_listIcodCli);

                return _clientesEscritorio;
            }
        }

        /// <summary>Funciones auxiliares</summary>
        private AuxFunciones AuxFunciones
        {
            get
            {
                if (_auxFunciones == null)
                    _auxFunciones = new AuxFunciones(_listIcodCli);

                return _auxFunciones;
            }
        }

        private bool esSupervisor => Comun.AppContext.AppContext.operador?.EsSupervisor ?? false;

        /// <summary>True si hay un único cliente seleccionado</summary>
        private bool esSeleccionUnica => AuxFunciones.esSeleccionUnica;
        /// <summary>
        /// Shared key for every lazy property; both constructors set it before InitializeComponent.
        /// </summary>
        private List<int> _listIcodCli = null;

        //contadores
        private int actualizados = 0;
        private int ignorados = 0;
        private int errores = 0;

        public frmVersionEscritorio(int icodcli)
        {
            _listIcodCli = new List<int> { icodcli };
            InitializeComponent();
        }

        public frmVersionEscritorio(List<int> icodclis)
        {
            _listIcodCli = icodclis;
            InitializeComponent();
        }

        private void frmVersionEscritorio_Load(object sender, EventArgs e)
        {
            CargarControles();
            int heightAQuitar;

            // Height values come from the designer. One client hides the 49 px panel, so the form
            // drops by 49; several clients hide two 46 px fields, so it drops by 92.
            if (esSeleccionUnica)
                heightAQuitar = pnlInfoClientes.Height;
            else
                heightAQuitar = txtCliente.Height + txtVersionActual.Height;

            Height -= heightAQuitar;
        }

        private void CargarControles()
        {
            btnActualizarEscritorio.Enabled = esSupervisor;
            pnlInfoClientes.Visible = !esSeleccionUnica;
            txtCliente.Visible = esSeleccionUnica;
            txtVersionActual.Visible = esSeleccionUnica;

            if (esSeleccionUnica)
            {
                txtCliente.Text = Cliente?.snombrecli;
                txtVersionActual.Text = ClientesEscritorio[0]?.versionmn;
            }
            else
            {
                // For example, three ids give "Se actualizarán 3 clientes".
                lblClientes.Text = string.Format("Se actualizarán {0} clientes", _listIcodCli.Count());
            }

            CargarOpcionesDisponibles();
        }

        private void CargarOpcionesDisponibles()
        {
            if (!this.esSupervisor)
                return;

            // `mnuVersiones` is both the context menu and the split menu of the button, so the
            // added items appear in both.
            foreach (ToolStripMenuItem opciones in AuxFunciones.ObtenerMenusVersiones(this))
                mnuVersiones.Items.Add(opciones);
        }
    }
}
