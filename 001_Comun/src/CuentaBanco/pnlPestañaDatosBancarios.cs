/*
 * A tab panel that lists a client's bank accounts in a grid and shows the principal account's CCC,
 * BIC/SWIFT and IBAN in read-only fields above it, along with editable mandate number and date.
 * CargarDatos must run first: it stores the instance, company and client codes, builds the grid
 * columns once and loads the table from ServicioClientes. The Alta, Baja, Modificar and Principal
 * buttons and context menu entries call the service and then reload with CargarTabla(true). When
 * esVencimiento is true, the same panel works on the bank accounts linked to one due date instead
 * of the client's own accounts. Changing the principal can notify a subscriber through
 * CambioPrincipal.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Comun.CuentaBanco
{
    public partial class pnlPestañaDatosBancarios : UserControl
    {
        #region Variables privadas
        /// <summary>
        /// Line number of the principal account, -1 until HacerPrincipal records one.
        /// HacerPrincipal uses it to skip a redundant update, and Bajas compares against it to
        /// decide whether to raise CambioPrincipal.
        /// </summary>
        private int lineaPrincipal = -1;
        /// <summary>
        /// Null until the first CargarTabla; it then acts both as a cache and as the grid's
        /// DataSource. AltasVencimiento iterates it, so CargarDatos must have run before that
        /// method is reached.
        /// </summary>
        private DataTable tabla = null;
        private List<TextBox> readOnlyBoxes = new List<TextBox>();
        /// <summary>
        /// Guards CrearRejilla so columns are added only once, even when CargarDatos is called
        /// repeatedly.
        /// </summary>
        private bool rejillaInicializada = false;

        /// <summary>
        /// These values, together with _icodcli and _idVencimiento, are set by CargarDatos and
        /// passed to every ServicioClientes call.
        /// </summary>
        String instancia;
        int numEmpresa;
        Modelo.Entidades.Operador operador;
        private Int32 _icodcli;
        private Int32 _idVencimiento;
        /// <summary>
        /// Text passed to the check-style confirmation; Bajas and BajasVencimiento overwrite it
        /// just before asking.
        /// </summary>
        [DefaultValue("Elemento")]
        public string elementoEliminar { get; set; } = "Elemento";

        /// <summary>
        /// Name of the hidden grid column read by getIcodSeleccionado; it must match the column
        /// added in CrearRejilla.
        /// </summary>
        private String campoClave = "icodcli"; //Por si se cambia en algún momento 
        private Auxiliar.Disenho.EstiloBotones _estiloBotonesGrid = Auxiliar.Disenho.EstiloBotones.SoloImagen;
        private bool _mostrarBotonesGrid = true;
        #endregion

        #region Propiedades y eventos
        /// <summary>
        /// Selects between plain bank accounts and due-date bank accounts in CargarTabla,
        /// btnAltas_Click and btnBajas_Click.
        /// </summary>
        [DefaultValue(false)]
        bool _esVencimiento = false;
        public bool esVencimiento
        {
            get
            {
                return _esVencimiento;
            }
            set
            {
                if (_esVencimiento != value)
                    _esVencimiento = value;

                // Setting it to true hides both modify buttons via OcultarBotones.
                if (_esVencimiento)
                    OcultarBotones();
            }
        }
        [DefaultValue(null)]
        public DateTime? FechaMandato
        {
            get
            {
                // An unset date control returns DateTime's default whose Year is 1; that case is
                // reported as null so callers never see 01/01/0001.
                DateTime fecha = mnFMandato.CampoFecha.DateTime;
                if (fecha.Year == 1)
                    return null;
                else
                    return fecha;
            }
            set
            {
                // A null value clears the control through EditValue, because assigning DateTime
                // needs a real date.
                if (value == null)
                    mnFMandato.CampoFecha.EditValue = null;
                else
                    mnFMandato.CampoFecha.DateTime = value.Value;
            }
        }
        [DefaultValue(null)]
        public String NumMandato
        {
            get
            {
                return mnNMandato.Text;
            }
            set
            {
                mnNMandato.Text = value;
            }
        }

        [DefaultValue(Auxiliar.Disenho.EstiloBotones.SoloImagen)]
        public Auxiliar.Disenho.EstiloBotones EstiloBotonesGrid
        {
            get
            {
                return _estiloBotonesGrid;
            }
            set
            {
                // Reassigning MostrarBotonesGrid makes its setter redo visibility for the new
                // style while keeping the current show or hide choice.
                if (value != _estiloBotonesGrid)
                {
                    _estiloBotonesGrid = value;

                    //Actualizar la visibilidad de los botones
                    MostrarBotonesGrid = _mostrarBotonesGrid;
                }
            }
        }

        [DefaultValue(true)]
        public bool MostrarBotonesGrid
        {
            get
            {
                return _mostrarBotonesGrid;
            }
            set
            {
                // Only one of the two button panels is visible at a time. SoloImagen uses the icon
                // panel; SoloTexto and any other style fall to the text panel. Either way the
                // other panel is hidden, so for example value false with SoloImagen hides both
                // panels.
                switch (_estiloBotonesGrid)
                {
                    case Auxiliar.Disenho.EstiloBotones.SoloImagen:
                        pnlBotonesGridImagen.Visible = value;
                        pnlBotonesGrid.Visible = false;
                        break;
                    case Auxiliar.Disenho.EstiloBotones.SoloTexto:
                    default:
                        pnlBotonesGrid.Visible = value;
                        pnlBotonesGridImagen.Visible = false;
                        break;
                }

                _mostrarBotonesGrid = value;
            }
        }
        #endregion

        #region Constructores
        public pnlPestañaDatosBancarios()
        {
            InitializeComponent();
        }
        #endregion

        #region Métodos
        private void OcultarBotones()
        {
            // Both the text and icon versions of the modify button are hidden together while in
            // due-date mode.
            btnIrAFicha.Visible = btnIrAFicha2.Visible = !_esVencimiento;
        }

        private TextBox convertirReadOnly(Control ctrl)
        {
            ctrl.Visible = false;
            TextBox box = new TextBox();
            box.Location = ctrl.Location;
            box.Size = ctrl.Size;
            box.Text = ctrl.Text;
            box.Visible = true;
            box.ReadOnly = true;
            box.BackColor = Color.White;
            ctrl.Parent.Controls.Add(box);
            box.BringToFront();
            readOnlyBoxes.Add(box);
            return box;
        }

        private void eliminarReadOnlyBoxes()
        {
            foreach (TextBox b in readOnlyBoxes)
                b.Parent.Controls.Remove(b);
            readOnlyBoxes.Clear();
        }

        /// <summary>
        /// Crea las columnas de la rejilla
        /// </summary>
        private void CrearRejilla()
        {
            // Columns are built once; later calls only need the data reload done by CargarTabla.
            if (rejillaInicializada) //No hace falta refrescarla
                return;

            grid.ClaveRegistro = "Comun\\EditarCliente\\gridDatosBancarios";
            List<Controles.Grid.IColumnaGrid> columnas = new List<Controles.Grid.IColumnaGrid>();
            columnas.Add(new Controles.Grid.ColumnaGridTexto("C.C.C.", "CuentaBanco", 100));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Código BIC", "BicSwift", 100));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("IBAN", "IBAN", 150));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Nombre Titular", "nombretitular", 150));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("NIF Titular", "niftitular", 50));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Banco", "banco", 100));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Teléfono", "telefono1", 100));
            // The image column maps the value Int16 1 to the principal icon, so a principal flag
            // stored as another numeric type or value shows no icon.
            columnas.Add(new Controles.Grid.ColumnaGridImagen("Principal", "principal", 60, new Dictionary<object,Image>
            {
                { (Int16)1, Comun.Properties.Resources.importante }
            }));
            // The hidden icodcli and linea columns are what getIcodSeleccionado and
            // getLineaSeleccionada read to identify the selected account.
            columnas.Add(new Controles.Grid.ColumnaGridTexto("", "icodcli", 50, false)); //Columna oculta con el ICOD para luego obtenerlo fácilmente
            columnas.Add(new Controles.Grid.ColumnaGridTexto("", "linea", 50, false));
            grid.añadirColumnas(columnas);

            // Set after the columns exist, because these settings refer to the added columns.
            grid.NombreColumnaPrincipal = "CuentaBanco"; //Aprovechamiento de espacio
            grid.AutoAdjustColumnsWidthToGridWidth = true;
            rejillaInicializada = true;
            OpcionesVisualizacion();
        }

        private void OpcionesVisualizacion()
        {
            // When buttons are turned off the whole button strip is hidden; otherwise
            // AjustarPanelBotones sizes it for the current style, using the icon panel width.
            if (!MostrarBotonesGrid)
            {
                pnlBotonera.Visible = false; //Oculta la botonera. Se podría ocultar el panel relleno con la rejilla pero queda mal
            }
            else
                Auxiliar.Disenho.AjustarPanelBotones(_estiloBotonesGrid, pnlBotonera, pnlBotonesGrid, pnlBotonesGridImagen.Width);
        }

        /// <summary>
        /// Carga la tabla con los datos y los muestra en la rejilla
        /// </summary>
        private void CargarTabla(bool forzarRecarga)
        {
            // Cached: without forzarRecarga a second call keeps the already loaded table, even if
            // CargarDatos was given a different icodcli. Every edit action passes true.
            if (tabla != null && !forzarRecarga)
                return;

            // The principal fields are blanked first so a client with no principal row does not
            // keep the previous client's values.
            limpiaPrincipal();
            if (esVencimiento)
            {
                tabla = Modelo.Factorias.Servicios.ServicioClientes.obtenerVencimientosBanco(instancia, numEmpresa, _idVencimiento, _icodcli);
            }
            else
            {
                tabla = Modelo.Factorias.Servicios.ServicioClientes.obtenerBancos(instancia, numEmpresa, _icodcli);
            }
            foreach (DataRow r in tabla.Rows)
            {
                // Inserts a space after every four characters and trims the trailing one, for
                // example "ABCDEFGHIJ" becomes "ABCD EFGH IJ" and "ABCDEFGH" becomes "ABCD EFGH".
                // The rows themselves are modified, so the grid shows the spaced form.
                r["CuentaBanco"] = System.Text.RegularExpressions.Regex.Replace(r["CuentaBanco"].ToString(), ".{4}", "$0 ").Trim();
                r["IBAN"] = System.Text.RegularExpressions.Regex.Replace(r["IBAN"].ToString(), ".{4}", "$0 ").Trim();
                // The principal row's values, already spaced, are copied into the fields above the
                // grid; if several rows are flagged principal the last one wins.
                if (r["principal"].ToString() == "1")
                {
                    asignarTexto(mnCCC, r["CuentaBanco"].ToString());
                    asignarTexto(mnSwift, r["BicSwift"].ToString());
                    asignarTexto(mnIBAN, r["IBAN"].ToString());
                }
            }


            //Datos en la rejilla
            grid.DataSource = tabla;
        }

        private void limpiaPrincipal()
        {
            asignarTexto(mnCCC, " ");
            asignarTexto(mnSwift, " ");
            asignarTexto(mnIBAN, " ");
        }

        /// <summary>
        /// Comprueba la fila que está seleccionada y devuelve el ICOD guardado en la línea.
        /// </summary>
        /// <returns>Devuelve el ICOD guardado en la línea. En caso de que no haya nada seleccionado, devuelve -1.</returns>
        private Int32 getIcodSeleccionado()
        {
            // The grid allows only one selected row, so SelectedRows[0] is the selection; -1 means
            // nothing is selected.
            if (grid.SelectedRows.Count == 0)
                return -1;
            return Convert.ToInt32(grid.SelectedRows[0].Cells[campoClave].Value);
        }
        private Int32 getLineaSeleccionada()
        {
            if (grid.SelectedRows.Count == 0)
                return -1;
            return Convert.ToInt32(grid.SelectedRows[0].Cells["linea"].Value);
        }
        #endregion

        #region GSTIONES BOTONES
        /// <summary>
        /// Also copies the text into a TextBox stored in the control's Tag, if there is one, so a
        /// mirror box stays in step with the field.
        /// </summary>
        private void asignarTexto(Control txt, String texto)
        {
            txt.Text = texto;
            TextBox tag = txt.Tag as TextBox;
            if (tag != null)
                tag.Text = txt.Text;
        }

        private void Altas()
        {
            // A new account is created for the current client; the table is reloaded only when the
            // dialog returns OK.
            frmEditarCuentaBanco frm = new frmEditarCuentaBanco(instancia, numEmpresa, _icodcli);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                CargarTabla(true);
            }
        }
        private void AltasVencimiento()
        {
            frmSeleccionarCuentaBanco frm = new frmSeleccionarCuentaBanco(instancia, numEmpresa, _icodcli);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // The chosen account line is linked to the due date only if no row in the current
                // table already has that line, so picking an account that is already linked does
                // nothing. The cast requires the linea column to hold Int32 values.
                Boolean noExiste = true;
                foreach (DataRow d in tabla.Rows)
                {
                    if ((Int32)d["linea"] == frm.LineaSeleccionada)
                    {
                        noExiste = false;
                        break;
                    }
                }
                if (!noExiste) return;
                Modelo.Entidades.clivencimientosbancos cbank = new Modelo.Entidades.clivencimientosbancos();
                cbank.linea_clibancos = frm.LineaSeleccionada;
                cbank.id_clivencimentiento = _idVencimiento;
                cbank.icodcli_clibancos = _icodcli;
                Modelo.Factorias.Servicios.ServicioClientes.crearVencimientoBanco(instancia, numEmpresa,cbank);
                CargarTabla(true);
            }
        }

        private void Bajas()
        {
            // Nothing is deleted without a selected row; then either the check-style confirmation
            // or a plain Yes/No box must be accepted.
            if (grid.SelectedRows.Count == 0)
                return;
            if (_MsgBoxBajaConCheck)
            {
                elementoEliminar = "IBAN";
                if (!ConfirmarBajaConCheck())
                    return;
            }
            else
            {
                if (!(MessageBox.Show("¿Está seguro de que desea eliminar el elemento seleccionado?", "Atención", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes))
                    return;
            }
            // Client code and line are read before the reload, which replaces the grid rows and
            // selection.
            Int32 idcliente = getIcodSeleccionado();
            Int32 linea = getLineaSeleccionada();
            Modelo.Factorias.Servicios.ServicioClientes.borrarBanco(instancia, numEmpresa, idcliente, linea);
            CargarTabla(true);
            // Subscribers hear about the deletion only when the removed line is the one last made
            // principal through HacerPrincipal in this panel.
            if (linea == lineaPrincipal && CambioPrincipal != null)
                CambioPrincipal(this, EventArgs.Empty);
        }
        private void BajasVencimiento()
        {
            if (grid.SelectedRows.Count == 0)
                return;
            if (_MsgBoxBajaConCheck)
            {
                elementoEliminar = "Vencimiento";
                if (!ConfirmarBajaConCheck())
                    return;
            }
            else
            {
                if (!(MessageBox.Show("¿Está seguro de que desea eliminar el elemento seleccionado?", "Atención", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes))
                    return;
            }
            // Only the link between the due date and the account line is removed, identified by
            // line, due date and client.
            Int32 linea = getLineaSeleccionada();
            Modelo.Entidades.clivencimientosbancos cbank = new Modelo.Entidades.clivencimientosbancos();
            cbank.linea_clibancos = linea;
            cbank.id_clivencimentiento = _idVencimiento;
            cbank.icodcli_clibancos = _icodcli;
            Modelo.Factorias.Servicios.ServicioClientes.borrarVencimientoBanco(instancia, numEmpresa, cbank);
            CargarTabla(true);
        }

        private void IrAFicha()
        {
            Int32 idcli = getIcodSeleccionado();
            Int32 linea = getLineaSeleccionada();
            // Both values must come from a selected row; the account is read again from the
            // service so the edit form starts from stored data.
            if (idcli >= 0 && linea >= 0)
            {
                Modelo.Entidades.clibancos vto = Modelo.Factorias.Servicios.ServicioClientes.buscarBanco(instancia, numEmpresa, idcli, linea);
                frmEditarCuentaBanco frm = new frmEditarCuentaBanco(instancia, numEmpresa, vto);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    CargarTabla(true);
                }
            }
        }
        private void HacerPrincipal()
        {
            if (grid.SelectedRows.Count == 0)
                return;
            Int32 nuevaLineaPrincipal = getLineaSeleccionada();
            // Selecting the account already recorded as principal returns without calling the
            // service.
            if (lineaPrincipal == nuevaLineaPrincipal)
                return;
            CambiarCuentaBancariaPrincipal(nuevaLineaPrincipal);
            CargarTabla(true);
        }

        private void CambiarCuentaBancariaPrincipal(int nuevaLineaPrincipal)
        {
            //Actualizar el campo principal de las cuentas del cliente en la base de datos
            Modelo.Factorias.Servicios.ServicioClientes.hacerBancoPrincipal(instancia, numEmpresa, _icodcli, nuevaLineaPrincipal);

            //Recordar la línea de la cuenta principal seleccionada
            lineaPrincipal = nuevaLineaPrincipal;
        }

        private bool ConfirmarBajaConCheck()
        {
            // The word "Este" and elementoEliminar form the confirmation text passed to
            // MessageBoxHelper.
            return Comun.Auxiliar.MessageBoxHelper.ConfirmarBajaConCheck(elementoEliminar, "Este");
        }
        #endregion

        #region Métodos públicos
        /// <summary>
        /// Carga los datos necesarios para que el pnl se autogestione
        /// </summary>
        /// <param name="instancia">Instancia</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="operador">Operador actual</param>
        /// <param name="icodcli">Identificador de la cuenta contable</param>
        public void CargarDatos(String instancia, int numEmpresa, Modelo.Entidades.Operador operador, Int32 icodcli, Int32 idVen)
        {
            // Without forzarRecarga, a panel that already holds a table keeps it.
            CargarDatos(instancia, numEmpresa, operador, icodcli, false, idVen);
        }
        /// <summary>
        /// idVen is only used when esVencimiento is true, to fetch the bank accounts of that due
        /// date.
        /// </summary>
        public void CargarDatos(String instancia, int numEmpresa, Modelo.Entidades.Operador operador, Int32 icodcli, Boolean forzarRecarga, Int32 idVen = 0)
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.operador = operador;
            _icodcli = icodcli;
            _idVencimiento = idVen;

            //Generar la rejilla
            CrearRejilla();

            //Datos en la rejilla
            CargarTabla(forzarRecarga);
        }

        /// <summary>
        /// Only copies the mandate fields into the given entity; saving it is left to the caller.
        /// </summary>
        public void GuardarDatos(Modelo.Entidades.clientes cliente)
        {
            cliente.nmandato = NumMandato;
            cliente.fmandato = FechaMandato;
        }

        public void InicializarDatos(Modelo.Entidades.clientes cliente)
        {
            NumMandato = cliente.nmandato;
            FechaMandato = cliente.fmandato;
        }
        /// <summary>
        /// The parameters are used only for the lookup; just _icodcli is stored, and a client not
        /// found leaves the mandate fields as they were.
        /// </summary>
        public void InicializarDatos(String instancia, int numEmpresa, Int32 icodcli)
        {
            _icodcli = icodcli;

            Modelo.Entidades.clientes cliente = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, _icodcli, false);
            if (cliente != null)
                InicializarDatos(cliente);
        }
        #endregion

        #region Eventos de los controles
        /// <summary>
        /// The same handler serves btnAltas, btnAltas2 and mnuAlta, as do the other click handlers
        /// for their buttons and menu items.
        /// </summary>
        private void btnAltas_Click(object sender, EventArgs e)
        {
            if (esVencimiento)
                AltasVencimiento();
            else
                Altas();
        }
        private void btnBajas_Click(object sender, EventArgs e)
        {
            if (esVencimiento)
                BajasVencimiento();
            else
                Bajas();
        }
        private void btnIrAFicha_Click(object sender, EventArgs e)
        {
            IrAFicha();
        }
        private void btnPrincipal_Click(object sender, EventArgs e)
        {
            HacerPrincipal();
        }
        private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks report RowIndex -1 and are ignored.
            if (e.RowIndex != -1) //Si no clica en las cabeceras
                IrAFicha();
        }


        /// <summary>
        /// Sirve para definir un manejador para el evento CambioPrincipal. Cuando se cambie la cuenta principal se llamará a ese manejador.
        /// </summary>
        /// <param name="newHandler">Manejador del evento, debe ser una función void aquí(object sender, eventargs e)</param>
        /// <param name="sobreescribirManejador">
        /// False = Editar el manejador existente con la nueva dirección.
        /// True = Escribir la dirección del manejador en el evento y desechar la anterior.
        /// </param>
        public void SetHandlerForCambioPrincipal(EventHandler newHandler, bool sobreescribirManejador)
        {
            // The first call always subscribes newHandler. After that, a new handler replaces the
            // remembered one only when sobreescribirManejador is true; with false the call leaves
            // the subscription unchanged.
            if (_oldHandler != null)
            {
                if (sobreescribirManejador)
                {
                    CambioPrincipal -= _oldHandler;
                    CambioPrincipal += newHandler;
                    _oldHandler = newHandler;
                }
            }
            else
            {
                CambioPrincipal += newHandler;
                _oldHandler = newHandler;
            }
        }
        #endregion

        private void pnlPestañaDatosBancarios_Resize(object sender, EventArgs e)
        {
            // Button panel layout is recomputed on every resize so the strip keeps fitting the
            // current style.
            Auxiliar.Disenho.AjustarPanelBotones(_estiloBotonesGrid, pnlBotonera, pnlBotonesGrid, pnlBotonesGridImagen.Width);
        }
        #region VARIABLES
        private EventHandler _oldHandler = null;
        #endregion
        private void grid_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                // Alta stays enabled always; the entries that act on a row are enabled only when a
                // row is selected. The menu opens at Cursor.Position, which is in screen
                // coordinates.
                bool hayFilaSeleccionada = grid.SelectedRows.Count != 0;
                mnuBaja.Enabled = hayFilaSeleccionada;
                mnuModificar.Enabled = hayFilaSeleccionada;
                mnuPrincipal.Enabled = hayFilaSeleccionada;
                menuContextual.Show(Cursor.Position);
            }
        }

        private Boolean _soloLectura = false;
        [DefaultValue(false)]
        public Boolean soloLectura
        {
            get { return _soloLectura; }
            set
            {
                // All five fields, including the account fields already read-only in the designer,
                // follow the value; BackColor is forced back to white so read-only fields keep the
                // same look.
                List<Controles.MNCampo> lista = new List<Controles.MNCampo>() { mnCCC, mnSwift, mnIBAN, mnNMandato, mnFMandato };
                foreach (Controles.MNCampo campo in lista)
                {
                    campo.SoloLectura = value;
                    campo.BackColor = Color.White;
                }
                _soloLectura = value;
            }
        }

        private event System.EventHandler CambioPrincipal;

        /// <summary>
        /// Write-only; it shows or hides the mandate number and date fields together.
        /// </summary>
        public Boolean MostrarControlesMandato { set { mnNMandato.Visible = value; mnFMandato.Visible = value; } }

        /// <summary>
        /// Chooses between the check-style confirmation and the plain Yes/No box in Bajas and
        /// BajasVencimiento.
        /// </summary>
        [DefaultValue(false)]
        [Description("Muestra el mensaje de confirmación de baja con un check")]
        public Boolean MsgBoxBajaConCheck { get => _MsgBoxBajaConCheck; set { if (_MsgBoxBajaConCheck != value) _MsgBoxBajaConCheck = value; } }
        [DefaultValue(false)]
        Boolean _MsgBoxBajaConCheck = false;
    }
}
