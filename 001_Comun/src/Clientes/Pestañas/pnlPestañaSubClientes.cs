/*
 * Shows in a grid the subclients grouped under a principal client, lets the user create a new
 * subclient, and opens the selected row's client file on double-click. CargarDatos must be called
 * first: it stores the context and parameters, adds the columns once, and loads the table, which
 * is cached until a forced reload. Altas links the new client to the principal before showing its
 * form and removes that link if the form is cancelled. Both designer buttons route to Altas, and
 * EstiloBotonesGrid and MostrarBotonesGrid together decide which of their two panels is visible.
 */
using Modelo.Configuracion;
using Modelo.Contexto;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using static Comun.Auxiliar.Disenho;

namespace Comun.Clientes.Pestañas
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlPestañaSubClientes : UserControl
    {
        /// <summary>
        /// Assigned only by CargarDatos; the properties below read through it, and instancia casts
        /// it to ContextoCom, so they need a context of that type.
        /// </summary>
        private ContextoUsu contexto;
        private int icodcli;
        /// <summary>
        /// Stays null until the first load; once set it acts as a cache that CargarTabla(bool)
        /// skips unless a reload is forced.
        /// </summary>
        private DataTable dtSubClientes = null;
        private bool rejillaInicializada = false;
        private bool esAlta = false;   // indica si esta ficha es de alta
        /// <summary>
        /// Overwritten by CargarTabla() with the resolved principal, which Altas then links new
        /// subclients to.
        /// </summary>
        private int icodcliprincipal = -1; // indica el icodcli del cliente principal en caso de alta de subcliente
        private string codigo = "";     // indica el código con el que se ha creado la ficha

        private string instancia
        {
            get { return ((ContextoCom)contexto).instancia; }
        }
        private int numEmpresa
        {
            get { return contexto.numEmpresa; }
        }
        private Operador operador
        {
            get { return contexto.operador; }
        }
        private config configuracion
        {
            get { return contexto.configuracion; }
        }

        public pnlPestañaSubClientes()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Crea la rejilla si no está creada
        /// </summary>
        private void CrearRejilla()
        {
            // Guards against calling añadirColumnas again when CargarDatos runs more than once.
            if (rejillaInicializada) return;
            grid.ClaveRegistro = @"Comun\Clientes\gridSubClientes";
            grid.ReadOnly = false;
            List<Controles.Grid.IColumnaGrid> columnasGrid = new List<Controles.Grid.IColumnaGrid>();
            columnasGrid.Add(new Controles.Grid.ColumnaGridTexto("Número", "codigo", 100));
            columnasGrid.Add(new Controles.Grid.ColumnaGridTexto("Nombre", "snombrecli", 70));
            // These numeric columns have empty headers; icod and icodsubcli are read by name in
            // getIcodSeleccionado.
            columnasGrid.Add(new Controles.Grid.ColumnaGridNumero("", "id", 50, false));
            columnasGrid.Add(new Controles.Grid.ColumnaGridNumero("", "icodcli", 50, false));
            columnasGrid.Add(new Controles.Grid.ColumnaGridNumero("", "icodsubcli", 50, false));
            columnasGrid.Add(new Controles.Grid.ColumnaGridNumero("", "icod", 50, false));

            grid.añadirColumnas(columnasGrid);
            grid.NombreColumnaPrincipal = "snombrecli";
            grid.AutoAdjustColumnsWidthToGridWidth = true;
            rejillaInicializada = true;
        }


        /// <summary>
        /// Carga los datos de la pestaña en función de la propiedad "icodcli" establecida
        /// </summary>
        public void CargarDatos(ContextoUsu contexto, int icodcli, bool forzarRecarga = false, bool esAlta = false, int icodcliprincipal = -1, string codigo="")
        {
            // State is replaced on every call, but rows are only refetched when forzarRecarga is
            // true or nothing is loaded yet: a second call with a different icodcli and no forced
            // reload keeps the old rows.
            this.contexto = contexto;
            this.icodcli = icodcli;
            this.esAlta = esAlta;
            this.icodcliprincipal = icodcliprincipal;
            this.codigo = codigo;
            CrearRejilla();
            CargarTabla(forzarRecarga);
        }

        /// <summary>
        /// Carga la tabla de Datos desde la base de datos
        /// </summary>
        private void CargarTabla(bool forzarRecarga)
        {
            if (dtSubClientes != null && !forzarRecarga) return;
            CargarTabla();
            grid.DataSource = dtSubClientes;
        }

        /// <summary>
        /// Carga la tabla desde la base de datos mediante icodcli
        /// </summary>
        private void CargarTabla()
        {
       
            // In alta mode the caller's principal is used directly. Otherwise the service is asked
            // for icodcli's principal: if icodcli 15 gets back 9, the subclients of 9 are loaded;
            // a result of 0 or less makes 15 its own principal.
            int icodClientePrincipal = -1;
            int idSubClientePrincipal = -1;
            if (esAlta)
            {
                icodClientePrincipal = icodcliprincipal;
            }
            else
            {
                idSubClientePrincipal = ServicioClientes.obtenerSubClientePrincipal(instancia, numEmpresa, icodcli);
                if (idSubClientePrincipal>0)
                {
                    icodClientePrincipal = idSubClientePrincipal;
                }
                else
                {
                    icodClientePrincipal = icodcli;
                }
            }
            
            // Kept so that Altas links the new subclient to the same principal whose rows the grid
            // shows.
            icodcliprincipal = icodClientePrincipal;

            dtSubClientes = ServicioClientes.obtenerSubclientes(instancia, numEmpresa, icodClientePrincipal);
        }


        private void Altas()
        {
            DialogResult resultado = DialogResult.None;

            // Falls back to icodcli when no principal was resolved, such as with the default -1
            // before any load.
            int icodClientePrincipalCrear = (icodcliprincipal >0 )? icodcliprincipal : icodcli;
            string codigoPrincipal = "";

            // The codigo given to CargarDatos takes precedence; otherwise the principal's codigo
            // is looked up, and it stays "" if no row is found.
            if (codigo != "")
            {
                codigoPrincipal = codigo;
            }
            else
            { 
                DataTable dtCodCliPrincipal=ServicioClientes.buscarPorCampo(instancia, numEmpresa, DbType.Int32, "clientes.icodcli", icodClientePrincipalCrear, false, false, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Cliente);
                if (dtCodCliPrincipal.Rows.Count >0)
                {
                    codigoPrincipal = dtCodCliPrincipal.Rows[0]["codigo"].ToString();
                }
            }
          
            
            // Keeps the part before the first '/': "1234/2" gives "1234", and "" gives "".
            string[] codSplit= codigoPrincipal.Split('/');
            string codigoRealPrincipal = codSplit[0];
          

            frmEditarCliente frmCli = frmEditarCliente.CrearFormularioAltaCliente(contexto, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Cliente, codigoRealPrincipal, icodClientePrincipalCrear);
            if (frmCli != null)
            {
                // The link row is created before the form is shown, using the new form's icodcli;
                // on Cancel it is deleted by its returned id, and any other result forces the grid
                // to reload.
                int newid = ServicioClientes.crearSubClientes(instancia, numEmpresa, new subclientes() { icodcli = icodClientePrincipalCrear, icodsubcli = frmCli.icodcli });
                resultado = Clientes.Auxiliar.GestionVentanas.AbrirVentanaUnica(frmCli, true);

                if (resultado == DialogResult.Cancel)
                {
                    ServicioClientes.eliminarSubClientesPorId(instancia, numEmpresa, newid);
                }
                else
                {
                    CargarTabla(true);
                }
            }
        }

        private void IrAFicha()
        {
            // The part after '/' picks the id column: "1234/0" marks the principal row and reads
            // icod, while "1234/3" or "1234" (empty second part) reads icodsubcli.
            string scodigo = getCodigoSeleccionado();
            string[] codsplit = scodigo.Split('/');

            string scod = (codsplit.Length > 1) ? codsplit[1] : "";
            string scampo = (scod == "0") ? "icod" : "icodsubcli";

            int icodaux = getIcodSeleccionado(scampo);

            // A negative value means no row is selected.
            if (icodaux < 0) return;

            // Abrir ficha cliente en la pestaña correspondiente
            if (ObtenerConfiguracion.EditarFichaNET(instancia))
                Comun.Auxiliar.AbrirFichasNet.abrirFichaCliente(contexto, icodaux, null, null, (sender, cliente) => CargarTabla(true));
            else
                Comun.Auxiliar.EnviarDatos.irAFichaPrograma(operador, icodaux, numEmpresa, "");
        }

        private int getIcodSeleccionado(string scampo)
        {
            // MultiSelect is false, so at most one row is selected; -1 is the no-selection value
            // that IrAFicha checks.
            if (grid.SelectedRows.Count == 0) return -1;
            return Convert.ToInt32(grid.SelectedRows[0].Cells[scampo].Value);
        }

        private string getCodigoSeleccionado()
        {
            // With no selection, "" still flows through IrAFicha, which then stops on
            // getIcodSeleccionado's -1.
            if (grid.SelectedRows.Count == 0) return "";
            return Convert.ToString(grid.SelectedRows[0].Cells["codigo"].Value);
        }

        #region Eventos Controles

        /// <summary> Alta cliente </summary>
        private void btnAltas_Click(object sender, EventArgs e)
        {
            Altas();
        }

        /// <summary> Abre la ficha del cliente seleccionado </summary>
        private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Row index -1 is the column header, which has no client to open.
            if (e.RowIndex == -1) return;
            IrAFicha();
        }

        #endregion

        public EstiloBotones EstiloBotonesGrid {
            get {
                return _estiloBotonesGrid;
            }
            set {
                // Reassigning the current visibility reruns its setter so the panels match the new
                // style.
                if (value != _estiloBotonesGrid) {
                    _estiloBotonesGrid = value;
                    MostrarBotonesGrid = _mostrarBotonesGrid;
                }
            }
        }
        private EstiloBotones _estiloBotonesGrid = EstiloBotones.SoloTexto;

        [System.ComponentModel.DefaultValue(true)]
        public bool MostrarBotonesGrid {
            get {
                return _mostrarBotonesGrid;
            }
            set {
                // At most one panel is visible at a time: SoloImagen uses the image panel holding
                // btnAltas2, and any other style uses the text panel holding btnAltas.
                switch (_estiloBotonesGrid) {
                    case EstiloBotones.SoloImagen:
                        pnlBotonesGridImagen.Visible = value;
                        pnlBotonesGrid.Visible = false;
                        break;
                    case EstiloBotones.SoloTexto:
                    default:
                        pnlBotonesGrid.Visible = value;
                        pnlBotonesGridImagen.Visible = false;
                        break;
                }
                _mostrarBotonesGrid = value;
            }
        }
        private bool _mostrarBotonesGrid = true;
    }
}
