/*
 * Collects the name, tax identifier, address, town, postal code and province of a customer or
 * supplier on an invoice, and copies them to and from invoice entities. Inicializar must run
 * first: it stores the context that every derived property reads, fills the province combo and,
 * when selection is allowed, builds or reuses a process-wide autocomplete cache keyed by the set
 * of selectable customer types. A customer is loaded either by typing a name that exactly matches
 * an autocomplete text or through the selection dialog. Both paths set icodcli, whose setter
 * enables or disables the address fields, and raise ClienteSeleccionado. GuardarDatos writes the
 * current values back into a facturas, proforma or contagastos record.
 */
using Comun.AppContext;
using Controles.IxraLix;
using Modelo.Conversores;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Servicios.ServicioClientes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using static Modelo.Servicios.ServicioClientes.ServicioClientes;

namespace Comun.Facturas.Paneles
{
    public partial class pnlDatosCliente : MNUserControl
    {
        #region Propiedades

        /// <summary>
        /// Assigned only in Inicializar, and every property below reads it, so any member that uses
        /// them before Inicializar dereferences null.
        /// </summary>
        Modelo.Contexto.ContextoUsu contexto;

        string instancia
        {
            get
            {
                // The context is cast to ContextoCom to reach the instance name, so a context of
                // another runtime type throws InvalidCastException here.
                return ((Modelo.Contexto.ContextoCom)(contexto)).instancia;                
            }
        }
        int numEmpresa
        {
            get
            {
                return contexto.numEmpresa;
            }
        }

        Modelo.Entidades.Operador operador {
            get
            {
                return contexto.operador;
            }
        }        

        Modelo.Entidades.config configuracion
        {
            get
            {
                return contexto.configuracion;
            }
        }        

        /// <summary>
        /// Tabla en cache de provincias usada para seleccionar la provincia de un codigo postal
        /// </summary>
        DataTable provincias;

        /// <summary>
        /// Si es una factura recibida se usan nombres de campo distintos
        /// </summary>
        bool esRecibida;
        /// <summary>
        /// Para el título del refresco
        /// </summary>
        string nombreGestor;

        /// <summary>
        /// Saber el tipo de cliente que se ha seleccionado.
        /// </summary>
        ServicioClientes.tipoCliente tipoCliente;

        /// <summary>
        /// Filled by CalcularTiposClienteSeleccionables, which only runs when selection is allowed;
        /// otherwise it stays null, and btnSeleccionCliente is disabled in that case.
        /// </summary>
        List<ServicioClientes.tipoCliente> tiposClienteSeleccionables;
        /// <summary>
        /// Label for each selectable type, used to build the autocomplete texts for issued
        /// invoices.
        /// </summary>
        Dictionary<tipoCliente, string> etiquetasTipos;
        /// <summary>
        /// Maps each autocomplete text to its lightweight customer row; it is the same dictionary
        /// held by the static cache entry, not a copy.
        /// </summary>
        Dictionary<string, ClienteAltaRapida> clientesBusqueda;
        /// <summary>
        /// Saber si se está editando un cliente o uno nuevo
        /// </summary>
        public bool EsNuevoCliente
        {
            // Zero or a negative id counts as new; -1 is the value used for "no customer".
            get { return this.icodcli <= 0; }
        }


        int _icodcli = -1;

        /// <summary>
        /// Identificador del cliente
        /// </summary>
        public int icodcli
        {
            get
            {
                return this._icodcli;
            }
            set
            {
				// The early return means the enabled state is recomputed only when the id changes;
				// the designer starts these fields disabled and the backing field starts at -1,
				// which matches.
				if (this._icodcli == value)
					return;
                this._icodcli = value;
                Panel pnlD = pnlDireccion,pnlP = pnlPoblacion,pnlCPProv=pnlCodPostalProvincia;
                bool pnlPP = this.EsNuevoCliente;
                // Example: icodcli 25 makes EsNuevoCliente false, so the NIF box, the letter
                // button and the three address panels are enabled; -1 disables them. This also
                // overwrites btnLetra.Enabled as set by Inicializar.
                txtNIF.Enabled = btnLetra.Enabled = pnlCPProv.Enabled = pnlP.Enabled = pnlD.Enabled = !pnlPP;                
            }
		}

        /// <summary>
        /// Nombre del cliente
        /// </summary>
        public string Nombre
        {
            get
            {
                return txtNombre.Text;
            }
            set
            {
                // The handler is detached so that assigning the name from code does not run
                // CargarCliente(string), which on a non-matching text would clear the fields and
                // reset icodcli.
                txtNombre.TextChanged -= txtNombre_TextChanged;
                txtNombre.Text = value;
                txtNombre.TextChanged += txtNombre_TextChanged;
            }
        }          

        /// <summary>
        /// NIF del cliente
        /// </summary>
        public string NIF
        {
            get
            {
                return txtNIF.Text;
            }
            set
            {
                // Null or empty is stored as ".", so the getter returns "." rather than an empty
                // string for a customer without a NIF.
                this.txtNIF.Text = string.IsNullOrEmpty(value) ? "." : value;
            }
        }

        /// <summary>
        /// Direccion del cliente
        /// </summary>
        public string Direccion
        {
            get
            {
                return txtDireccion.Text;
            }
            set
            {
                this.txtDireccion.Text = value;
            }
        }

        /// <summary>
        /// Poblacion del cliente
        /// </summary>
        public string Poblacion
        {
            get
            {
                return txtPoblacion.Text;
            }
            set
            {
                this.txtPoblacion.Text = value;
            }
        }

        /// <summary>
        /// CodPostal del cliente
        /// </summary>
        public string CodPostal
        {
            get
            {
                return txtCodPostal.Text;
            }
            set
            {
                // Detaching the handler keeps a loaded CodPostal from overwriting the Provincia
                // loaded with it through SeleccionarProvinciaDeCodigoPostal.
                txtCodPostal.TextChanged -= txtCodPostal_TextChanged;                
                this.txtCodPostal.Text = value;
                txtCodPostal.TextChanged += txtCodPostal_TextChanged;
            }
        }

        /// <summary>
        /// Provincia del cliente
        /// </summary>
        public string Provincia
        {
            get
            {
                return txtProvincia.Text;
            }
            set
            {
                this.txtProvincia.Text = value;
            }
        }
        #endregion

        #region Eventos

        /// <summary>
        /// The customer argument is null when the typed name no longer matches a known customer.
        /// </summary>
        public delegate void ClienteSeleccionadoHandler(object sender, clientes seleccionado);

        /// <summary>
        /// Raised after a load by id or by exact name match, and after a failed name match; loading
        /// from an invoice does not raise it.
        /// </summary>
        public event ClienteSeleccionadoHandler ClienteSeleccionado;

        #endregion

        public pnlDatosCliente()
        {
            InitializeComponent();
        }

        #region Publicas

        /// <summary>
        /// Configura el gestor
        /// </summary>
        /// <param name="tipoCliente">Tipo del cliente, para buscar sólo los del tipo en caso del proveedor se pasará proveedor.</param>
        /// <param name="PermitirSeleccionarCliente">Poner a false si viene de refresco y se aplica bloqueo de campos de refresco al datagrid (Comprac)</param>
        /// <param name="esRecibida">Cambiar los nombres de campo en caso de una factura recibida o de una proforma recibida.</param>
        public void Inicializar(Modelo.Contexto.ContextoUsu contexto, ServicioClientes.tipoCliente tipoCliente, bool PermitirSeleccionarCliente, bool esRecibida, string nombreGestor)
        {
            // The context must be stored before the label and province lookups below, since
            // instancia and numEmpresa read it.
            this.contexto = contexto;
            this.tipoCliente = tipoCliente;
            this.esRecibida = esRecibida;
            this.nombreGestor = nombreGestor;
            lblNIF.Text = Comun.AppContext.AppContext.EtiquetasIni.NifCif(instancia, numEmpresa);
            // The province table is queried again on every call and kept for postal code lookups.
            provincias = RellenarProvincias(instancia, txtProvincia);
            if (tipoCliente == ServicioClientes.tipoCliente.Proveedor)
                this.lblNombre.Text = "Proveedor";

            // When selection is allowed the autocomplete list is built; otherwise name and NIF
            // become read-only and both buttons are disabled.
            if (PermitirSeleccionarCliente)
                this.CargarClientesBusqueda();
            else
            {                                
                this.txtNombre.ReadOnly = true;
                this.btnSeleccionCliente.Enabled = false;
                this.txtNIF.ReadOnly = true;
                this.btnLetra.Enabled = false;
            }            
        }

        /// <summary>
        /// Static, so every instance in the process shares it. HashSet keys compare by reference in
        /// a Dictionary, which is why CargarTablaClientes scans all entries with SetEquals instead
        /// of indexing.
        /// </summary>
        private static Dictionary<HashSet<tipoCliente>, CacheClientes> cacheClientes = new Dictionary<HashSet<tipoCliente>, CacheClientes>();
        private class CacheClientes
        {
            /// <summary>
            /// Row count at load time; it is compared with a fresh count to decide whether the
            /// entry can be reused.
            /// </summary>
            public int numeroClientes { get; set; }
            public Dictionary<string, ClienteAltaRapida> clientesBusqueda { get; private set; }
            public AutoCompleteStringCollection textosBusqueda { get; private set; }

            public CacheClientes()
            {
                clientesBusqueda = new Dictionary<string, ClienteAltaRapida>();
                textosBusqueda = new AutoCompleteStringCollection();
            }
        }

        /// <summary>
        /// Bank and mandate data are not shown; they are carried from the loaded customer or
        /// invoice into GuardarDatos(IFactura).
        /// </summary>
        public string cuentabanco, iban, bicswift, nmandato;
        public DateTime? fmandato;

        #endregion

        #region Métodos Privados
        /// <summary>
        /// Metodo que calcula los tipos de clientes que se mostraran en función del tipo de cliente que hay en el formulario principal.
        /// </summary>
        /// <param name="tipoCliente">Tipo de cliente. En caso de ser una factura recibida(Comprac) habrá que cambiar este valor.</param>
        private void CalcularTiposClienteSeleccionables(tipoCliente tipoCliente)
        {
            // Both collections are rebuilt from scratch on each call.
            tiposClienteSeleccionables = new List<ServicioClientes.tipoCliente>();
            etiquetasTipos = new Dictionary<tipoCliente, string>();
            switch (tipoCliente)
            {
                // A supplier form offers only suppliers.
                case tipoCliente.Proveedor:
                    tiposClienteSeleccionables.Add(tipoCliente);
                    etiquetasTipos.Add(tipoCliente, Comun.AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(tipoCliente));
                    break;
                default:
                    // Any other type offers every enum value except ninguno and Proveedor.
                    foreach (tipoCliente t in Enum.GetValues(typeof(tipoCliente)))
                    {
                        if (t != ServicioClientes.tipoCliente.ninguno && t != ServicioClientes.tipoCliente.Proveedor)
                        {
                            tiposClienteSeleccionables.Add(t);
                            etiquetasTipos.Add(t, Comun.AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(t));
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Devuelve la tabla de clientes o proveedores en cache. Si no ha sido cargada la carga desde BD en un hilo diferente al actual.
        /// </summary>
        private CacheClientes CargarTablaClientes()
        {
            CacheClientes cacheCli = null;
            foreach (KeyValuePair<HashSet<tipoCliente>, CacheClientes> cliCache in cacheClientes)
            {
                // SetEquals ignores order and duplicates, so two lists holding the same types
                // share one entry.
                if (cliCache.Key.SetEquals(tiposClienteSeleccionables))
                {
                    // One database count per matching entry; only a change in the number of rows
                    // makes the cache reload, so edits that keep the count reuse the old texts.
                    int numeroClientes = Modelo.Factorias.Servicios.ServicioClientes.ObtenerNumeroClientesAltaRapida(instancia, numEmpresa, tiposClienteSeleccionables);
                    if (numeroClientes == cliCache.Value.numeroClientes)
                        cacheCli = cliCache.Value;
                }
            }

            if (cacheCli == null)
            {
                // The progress dialog runs AyncCargarTablaClientes; any result other than OK shows
                // its error and returns null, leaving the autocomplete unset.
                ProgressForm form = new ProgressForm("Cargando datos para búsqueda rápida...", ProgressBarStyle.Marquee);
                form.DoWork += AyncCargarTablaClientes;
                if (form.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    form.ShowErrorMessage();
                    return null;
                }
                cacheCli = (CacheClientes)form.Result.Result;
                // A new set is used as key, so an entry with an outdated count stays in the
                // dictionary next to the new one, and later rebuilds of the list do not change the
                // key.
                cacheClientes.Add(new HashSet<tipoCliente>(tiposClienteSeleccionables), cacheCli);
            }

            return cacheCli;
        }

        /// <summary>
        /// Obtener los clientes de la base de datos en un hilo diferente al actual para no congelar la interfaz mientras.
        /// </summary>
        private void AyncCargarTablaClientes(ProgressForm form, DoWorkEventArgs e)
        {
            // Runs as the dialog's work handler and reads tiposClienteSeleccionables, esRecibida
            // and etiquetasTipos, which must be set before the dialog starts.
            CacheClientes cacheCli = new CacheClientes();
            DataTable clientes = Modelo.Factorias.Servicios.ServicioClientes.obtenerListaClientesAltaRapida(instancia, numEmpresa, tiposClienteSeleccionables);

            foreach (DataRow row in clientes.Rows)
            {
                ClienteAltaRapida cli = ClienteAltaRapida.FromDataRow(row);
                string textoBusqueda;
                // For received invoices the text is the name followed by the trade name in
                // parentheses when there is one.
                if(esRecibida)
                    {textoBusqueda = cli.snombrecli;
                        if (!string.IsNullOrEmpty(cli.snombreclicomercial))
                            textoBusqueda += string.Format(" ({0})", cli.snombreclicomercial);
                    }
                else
                    textoBusqueda = string.Format("{0} ({1}. Nº {2})", cli.snombrecli, Modelo.Conversores.Cadenas.truncar(etiquetasTipos[cli.tipo], 3),cli.codigo);
                // When two rows produce the same text only the first is kept, so the later
                // customer cannot be picked by typing.
                if (!cacheCli.clientesBusqueda.ContainsKey(textoBusqueda))
                {
                    cacheCli.textosBusqueda.Add(textoBusqueda);
                    cacheCli.clientesBusqueda.Add(textoBusqueda, cli);
                }
            }
            // Counts every row, including skipped duplicates, so it compares like for like with
            // ObtenerNumeroClientesAltaRapida.
            cacheCli.numeroClientes = clientes.Rows.Count;

            e.Result = cacheCli;
        }

        private void CargarClientesBusqueda()
        {
            // The types must be computed first because the cache lookup and the load both use
            // them.
            CalcularTiposClienteSeleccionables(this.tipoCliente);
            CacheClientes cacheCli = CargarTablaClientes();
            if (cacheCli == null) return;
            clientesBusqueda = cacheCli.clientesBusqueda;
            txtNombre.AutoCompleteCustomSource = cacheCli.textosBusqueda;
        }
        #endregion
        /// <summary>
        /// Cliente seleccionado a través del gestor de seleccion de clientes
        /// </summary>
        public void CargarCliente(int icodcli)
        {
            clientes cliente = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, icodcli,true);
            tipoCliente tipoCliente = Modelo.Factorias.Servicios.ServicioClientes.obtenerTipoCliente(cliente);
            // When the type list is null or empty, that is, selection was not allowed, a customer
            // of any type is accepted.
            if (tiposClienteSeleccionables != null && tiposClienteSeleccionables.Count > 0 && !tiposClienteSeleccionables.Contains(tipoCliente))
            {
                MessageBox.Show(string.Format("No se puede seleccionar un {0}", Comun.AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(tipoCliente)), "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // The id is set before the fields so the address panels are already enabled when they
            // are filled.
            this.icodcli = cliente.icodcli;
            this.Nombre = cliente.snombrecli;
            this.NIF = cliente.snifcli;            
            this.Direccion = cliente.sdomiciliocli;
            this.Poblacion = cliente.spoblacioncli;
            this.CodPostal = cliente.scodpostalcli;
            this.Provincia = cliente.sprovinciacli;

            this.cuentabanco = cliente.cuentabanco;
            this.iban = cliente.IBAN;
            this.bicswift = cliente.BicSwift;
            this.nmandato = cliente.nmandato;
            this.fmandato = cliente.fmandato;

            this.LanzarClienteSeleccionado(cliente);
        }

        /// <summary>
        /// Método que se llama cada vez que cambia el texto del nombre del cliente y se busca el cliente por datos como el nombre,NIF, cod. postal etc...
        /// </summary>
        private void CargarCliente(string busqueda)
        {
            // Only an exact, whole match with an autocomplete text loads a customer; any partial
            // text takes the else branch.
            if (clientesBusqueda != null && !string.IsNullOrEmpty(busqueda) && clientesBusqueda.ContainsKey(busqueda))
            {
                ClienteAltaRapida cli = clientesBusqueda[busqueda];                
                // The full record is read from the database on each match to obtain address and
                // bank data not held in the cache row.
                clientes cliente = cli.getClientebd(instancia, numEmpresa);
                this.icodcli = cli.icodcli;
                this.Nombre = cli.snombrecli;
                this.NIF = string.IsNullOrEmpty(cliente.snifcli)?".": cliente.snifcli;
                this.Direccion = cliente.sdomiciliocli;
                this.Poblacion = cliente.spoblacioncli;
                this.CodPostal = cliente.scodpostalcli;
                this.Provincia = cliente.sprovinciacli;

                this.cuentabanco = cliente.cuentabanco;
                this.iban = cliente.IBAN;
                this.bicswift = cliente.BicSwift;
                this.nmandato = cliente.nmandato;
                this.fmandato = cliente.fmandato;
                this.LanzarClienteSeleccionado(cliente);
            }
            else
            {
                // Example: after customer 25 is loaded, typing one more letter fails the match, so
                // NIF becomes ".", the other fields are emptied, icodcli becomes -1 and the event
                // fires with null.
                if(!EsNuevoCliente)
                {
                    // The chained assignment passes string.Empty to each setter, and the NIF
                    // setter turns it into ".".
                    this.NIF = this.Direccion = this.Poblacion = this.CodPostal = this.Provincia = string.Empty;
                }
                this.icodcli = -1;               

                this.LanzarClienteSeleccionado(null);
            }
        }


        /// <summary>
        /// Cliente seleccionado por factura Nueva en una Factura. Tomar cliente desde facturas o proforma.
        /// </summary>
        public void CargarCliente(IFactura factura)
        {
            // On facturas the customer id is nullable and null maps to -1; for a proforma it is
            // copied directly; any other IFactura keeps the current id.
            if (factura is facturas)
            {
                this.icodcli = ((facturas)factura).inumexp ?? -1;                
            }
            else if (factura is proforma)
                this.icodcli = ((proforma)factura).inumexp;

            this.Nombre = factura.nombrecli;
            this.NIF = factura.nifcli;
            this.Direccion = factura.domiciliocli;
            this.Poblacion = factura.poblacioncli;
            this.CodPostal = factura.codpostalcli;
            this.Provincia = factura.provinciacli;
            this.cuentabanco = factura.cuentabanco;
            this.iban = factura.IBAN;
            this.bicswift = factura.BicSwift;
            this.nmandato = factura.nmandato;
            this.fmandato = factura.fmandato;
        }

        /// <summary>
        /// Guarda los datos en la factura
        /// </summary>
        public void GuardarDatos(IFactura factura)
        {
            // Both invoice kinds get the customer id in inumexp and iyear reset to 0.
            if (factura is facturas)
            {
                facturas factura_ = ((facturas)factura);
                factura_.inumexp = icodcli;
                factura_.iyear = 0;
            }
            else if (factura is proforma)
            {
                proforma factura_ = ((proforma)factura);
                factura_.inumexp = icodcli;
                factura_.iyear = 0;
            }
            factura.nombrecli = this.Nombre;
            factura.nifcli = NIF;
            factura.domiciliocli = this.Direccion;
            factura.poblacioncli = this.Poblacion;
            factura.codpostalcli = this.CodPostal;
            factura.provinciacli = this.Provincia;
            factura.cuentabanco = this.cuentabanco;
            factura.IBAN = iban;
            factura.BicSwift = bicswift;
            factura.nmandato = this.nmandato;
            factura.fmandato = this.fmandato;
        }

        /// <summary>
        /// Supplier invoices store only the id, name and address fields; NIF and bank data are not
        /// written.
        /// </summary>
        public void GuardarDatos(contagastos recibida)
        {
            recibida.icodcli = this.icodcli;
            recibida.nombre = Nombre;
            recibida.sDirProve = Direccion;
            recibida.sPobProve = Poblacion;
            recibida.sCPProve = CodPostal;
            recibida.sProvProve = Provincia;
        }

        /// <summary>
        /// Método que rellena la tabla cache de provincias y selecciona un item vacio en caso de combo.
        /// </summary>
        /// <param name="instancia">Instancia utilizada para consultar en BBDD la lista de provincias.</param>
        /// <param name="combo">ComboBox que se rellenara.</param>
        /// <returns>Tabla en cache de provincias usada para seleccionar la provincia de un codigo postal.</returns>
        public static DataTable RellenarProvincias(string instancia, ComboBox combo)
        {
            // Only provinces of the country with this exact name are listed.
            string pais = "España";
            int idpais = Modelo.Factorias.Servicios.ServicioComun.ObtenerIdPais(instancia, pais);
            DataTable provincias = Modelo.Factorias.Servicios.ServicioComun.ObtenerListaProvincias(instancia, idpais);
            combo.ValueMember = "id";
            combo.DisplayMember = "nombre";
            combo.DataSource = provincias;
            // No province is preselected, so Provincia reads the combo's typed text until a value
            // is set.
            combo.SelectedIndex = -1;
            return provincias;
        }

        /// <summary>
        /// Buscar en la tabla de provincias en cache la provincia que corresponda con los dos digitos del codigo postal y seleccionarlos en la propiedad Provincia.
        /// </summary>
        private void SeleccionarProvinciaDeCodigoPostal(string codigoPostal)
        {
            // At least two characters are needed, and nothing happens if the province table was
            // never loaded.
            if (!string.IsNullOrEmpty(codigoPostal) && codigoPostal.Length >= 2
                && provincias != null)
            {
                // Quotes are doubled to keep the DataTable filter expression valid; example:
                // "28001" gives the filter filtro = '28', and the first matching row's name is
                // used.
                DataRow[] provFilt = provincias.Select("filtro = '" + codigoPostal.Substring(0, 2).Replace("'", "''") + "'");

                if (provFilt.Length == 0)
                    return;

                this.Provincia = provFilt[0].Field<string>("nombre");
            }
        }

        /// <summary>
        /// Static so other forms can reuse it; the box text is replaced by the value
        /// completaDocumento returns, and its remarks are shown only when asked.
        /// </summary>
        public static void CalcularLetraNif(TextBox txt, bool MostrarMensajeError)
        {
            string comentarios = string.Empty;
            txt.Text = DocumentoIdentidad.completaDocumento(txt.Text, out comentarios);
            if (MostrarMensajeError && !string.IsNullOrEmpty(comentarios))
                MessageBox.Show(comentarios, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        void LanzarClienteSeleccionado(clientes cliente)
        {
            // The null check lets the control work with no subscribers.
            if (ClienteSeleccionado != null)
                ClienteSeleccionado(this, cliente);
        }

        private void btnSeleccionCliente_Click(object sender, EventArgs e)
        {
            frmSeleccionarFicha frm;
            // A single selectable type, the supplier case, opens the picker restricted to it;
            // otherwise it lists customers only.
            if (tiposClienteSeleccionables.Count == 1)
                frm = new frmSeleccionarFicha(contexto, tiposClienteSeleccionables[0], false, false, false);
            else
                frm = new frmSeleccionarFicha(contexto, frmSeleccionarFicha.tipoSeleccion.SoloClientes, false, false);
            frm.MostrarBotonAltas = true;                
            frm.tituloVentanaRefresco = nombreGestor;
            // Only an OK result loads the chosen customer; cancelling keeps the current data.
            if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                //Cargar los datos del cliente
                this.CargarCliente(frm.icodcliSeleccionado);
            }
        }

        private void btnLetra_Click(object sender, EventArgs e)
        {
            CalcularLetraNif(this.txtNIF, true);
        }

        private void txtNombre_TextChanged(object sender, EventArgs e)
        {
            // Runs on every keystroke, so each edit tries an exact match against the autocomplete
            // map.
            CargarCliente(this.txtNombre.Text);
        }

        private void txtCodPostal_TextChanged(object sender, EventArgs e)
        {
            // Runs on every user edit of the postal code, updating the province as soon as two
            // digits are present.
            this.SeleccionarProvinciaDeCodigoPostal(this.txtCodPostal.Text);
        }

        private void lblTecleaParaBuscar_Click(object sender, EventArgs e)
        {
            txtNombre.Focus();
        }
    }
}
