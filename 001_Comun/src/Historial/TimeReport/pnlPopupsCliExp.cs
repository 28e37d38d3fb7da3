/*
 * Lets the user pick an expediente, or a client, through three autocompleting boxes (year,
 * reference and description), and raises expedienteSeleccionado or clienteSeleccionado with the
 * chosen keys, or with nulls when the boxes are cleared. iniciar must run first: it stores the
 * context, loads the expediente rows from the company database into datosExp and the lookup
 * dictionaries, and seeds the description list. Each time a box is left, actualizarListasSource
 * rebuilds a DataView row filter from what the boxes hold and refills the other boxes' lists, and
 * a box whose list shrinks to one entry gets that entry. Picking a description or using the
 * selection dialog ends in seleccionarExpediente or seleccionarCliente, which fill the boxes and
 * raise the events.
 */
using Controles.IxraLix;
using Modelo.Configuracion;
using Modelo.Conversores;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Logs;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;


namespace Comun.Historial.TimeReport
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlPopupsCliExp : UserControl
    {
        /// <summary>
        /// Prefix put before every description entry shown in popTxtDescripcionExp. The same prefix
        /// is rebuilt when display text is matched back to an expediente, so all those places must
        /// use this constant.
        /// </summary>
        const string espacios = "   ";



        #region eventos públicos
        /// <summary>
        /// Raised with the client code when a client is chosen, and with null when
        /// limpiarControlesCliente runs.
        /// </summary>
        public delegate void ClienteSeleccionadoHandler(object sender, int? icodcli);
        /// <summary>
        /// Raised with number and year when an expediente is chosen, and with both null when
        /// limpiarControlesExpediente runs.
        /// </summary>
        public delegate void ExpedienSeleccionadoHandler(object sender, int? inumexp, int? iyear);
        public event ClienteSeleccionadoHandler clienteSeleccionado;
        public event ExpedienSeleccionadoHandler expedienteSeleccionado;
        #endregion

        #region variables privadas
        Modelo.Contexto.ContextoUsu contexto;
        /// <summary>
        /// Reads through contexto, so it only works once iniciar has stored a context.
        /// </summary>
        string instancia { get { return contexto.instancia; } }



        /// <summary>
        /// Stays false until iniciar ends, so the Leave handlers do not refilter while the initial
        /// selection is being written.
        /// </summary>
        bool iniciado = false;

        //ELEMENTOS SOURCES (FICHAS/EXPEDIENTES)
        AutoCompleteStringCollection sourceNumeroCli;
        AutoCompleteStringCollection sourceNombreCli;

        AutoCompleteStringCollection sourceRefExp;
        AutoCompleteStringCollection sourceYearExp;
        AutoCompleteStringCollection sourceDescripcionExp;
        AutoCompleteStringCollection sourceNombre;




        Dictionary<String, int> catalogoNumerosCli;
        Dictionary<String, int> catalogoNombresCli;

        /// <summary>
        /// Rows of the union query feed these collections: relacionExpedientes maps a
        /// getClaveExpediente key to every expediente that produces it, and nombresAclaves maps the
        /// displayed description text to that key.
        /// </summary>
        List<String> catalogoYearRefExp;


        /// <summary>
        /// Looked up by seleccionarCliente and by the description selection handler before falling
        /// back to the client service.
        /// </summary>
        Dictionary<int, datosCliente> relacionClientes;

        /// <summary>
        /// A list is kept per key because several expedientes can share the same year, reference
        /// and display text.
        /// </summary>
        Dictionary<String, List<datosExpediente>> relacionExpedientes;

        /// <summary>
        /// Keys are the exact strings shown in the description list, prefix included, so a lookup
        /// only hits when the box text matches an entry character for character.
        /// </summary>
        Dictionary<String, String> nombresAclaves;


        bool pnlExpedienteOculto;
        /// <summary>
        /// When set, actualizarListasSource filters by this client code and the description list
        /// shows client names instead of expediente descriptions.
        /// </summary>
        int? icodcliSel;
        /// <summary>
        /// Guard against nested refiltering from the Leave handlers. The description selection
        /// handler sets it, and only the description Leave handler clears it unconditionally.
        /// </summary>
        bool actualizandoSource;
        /// <summary>
        /// Holds the bare description of the selected expediente, because the box shows prefix,
        /// description and client name, which would never match a like filter on the descripcion
        /// column. Any text change in the description box clears it.
        /// </summary>
        String descripExpSelec = null;
        bool limpiandoControles;

        bool vieneDeExpediente;
        Font FUENTE_NORMAL = frmActuacionTimeReport.FUENTE_NORMAL;
        Font FUENTE_NEGRITA = frmActuacionTimeReport.FUENTE_NEGRITA;
        /// <summary>
        /// Copy of the query schema holding only the expediente rows accepted in
        /// cargarElementosSourcesExpedientes; its DefaultView is refiltered on every refresh.
        /// </summary>
        DataTable datosExp;
        /// <summary>
        /// Passed to the selection dialog and cleared after its first OK, so only the first opening
        /// runs with true.
        /// </summary>
        public bool firstTime = true;
        #endregion
        #region getters / setters
        /// <summary>
        /// The box whose Leave or selection caused the current refresh. Its own list and text are
        /// left untouched while the others are rebuilt, so the user's entry is not overwritten.
        /// </summary>
        private MNAutoCompleteTextbox popupExpSaliente;

        int numEmpresa
        {
            get { return contexto.numEmpresa; }
        }

        private Operador operador
        {
            get { return contexto.operador; }
        }
        private Modelo.Entidades.config config
        {
            get { return contexto.configuracion; }
        }

        /// <summary>
        /// Each flag, once true, stops its box's TextChanged handler from auto-filling. A flag is
        /// set when its box is left or auto-filled, and cleared on Enter only if the box is empty.
        /// </summary>
        bool completadoYearExp = false;
        bool completadoRefExp = false;
        bool completadoDescExp = false;
        #endregion

        #region datos privados
        /// <summary>
        /// Code and name of a client as written into the reference and description boxes.
        /// </summary>
        private struct datosCliente
        {
            public String codigo;
            public String nombre;

            public datosCliente(String codigo, String nombre)
            {
                this.codigo = codigo;
                this.nombre = nombre;
            }
        }

        /// <summary>
        /// One expediente as loaded from the query, with all values kept as strings so they can be
        /// compared with box text.
        /// </summary>
        private struct datosExpediente
        {
            public String inumexp;
            public String iyear;
            public String srefabogado;
            public String descripcion;
            public String codcliente;
            public String nombre;
            public int icodcli;

            public datosExpediente(String inumexp, String iyear, String srefabogado, String descripcion, String codcliente, int icodcli, String nombre)
            {
                this.inumexp = inumexp;
                this.iyear = iyear;
                this.srefabogado = srefabogado;
                this.descripcion = descripcion;
                this.codcliente = codcliente;
                this.nombre = nombre;
                this.icodcli = icodcli;
            }
        }
        #endregion

        #region métodos PÚBLICOS
        public pnlPopupsCliExp()
        {

            InitializeComponent();

            // Puts the initial focus on the description box rather than on the year or reference
            // boxes.
            this.ActiveControl = popTxtDescripcionExp;

        }
        /// <summary>
        /// Prepares the lists and optionally preselects a record. With iyear null, a given inumexp
        /// is taken as a client code; with both given, the pair selects an expediente.
        /// </summary>
        public void iniciar(
            Modelo.Contexto.ContextoUsu contexto,
            int? inumexp, int? iyear)
        {
            // Must come first, because the database and config lookups below read instancia,
            // numEmpresa and config through the context.
            this.contexto = contexto;
            // Clearing raises both selection events with nulls, so subscribers start from an empty
            // selection.
            limpiarControlesCliente();
            limpiarControlesExpediente();
            catalogoNumerosCli = new Dictionary<String, int>();
            catalogoNombresCli = new Dictionary<String, int>();
            relacionClientes = new Dictionary<int, datosCliente>();
            nombresAclaves = new Dictionary<string, string>();


            catalogoYearRefExp = new List<string>();
            relacionExpedientes = new Dictionary<String, List<datosExpediente>>();
            sourceYearExp = new AutoCompleteStringCollection();
            sourceRefExp = new AutoCompleteStringCollection();
            sourceDescripcionExp = new AutoCompleteStringCollection();

            // Fills relacionExpedientes, nombresAclaves and sourceDescripcionExp, so those must be
            // created just above; the collections are attached to the boxes only after they hold
            // data.
            cargarElementosSources();
            popTxtYearExp.AutoCompleteCustomSource = sourceYearExp;
            popTxtRefExp.AutoCompleteCustomSource = sourceRefExp;
            popTxtDescripcionExp.AutoCompleteCustomSource = sourceDescripcionExp;

             // The year and reference panel starts hidden in the designer and is shown only when
             // this setting is on.
             if (config.bVerDatosExtra)
                pnlYearRefExp.Visible = true;

            if (!iyear.HasValue)
            {
                if (inumexp.HasValue)
                    seleccionarCliente(inumexp.Value);
            }
            else
            {
                if (inumexp.HasValue)
                    seleccionarExpediente(inumexp.Value, iyear.Value);
            }

            if (inumexp.HasValue)
            {
                popTxtDescripcionExp.SelectAll();
                popTxtDescripcionExp.Focus();
            }

            // Set last so that focus changes caused by the preselection do not trigger
            // refiltering.
            iniciado = true;

        }

        /// <summary>
        /// Actualiza la interfaz para permitir búsquedas y consultas.
        /// </summary>
        public void limpiarGrabarYSeguir()
        {
            // The description box is reselected and focused while this flag is true; the boxes
            // keep their text.
            limpiandoControles = true;


         

            
            popTxtDescripcionExp.SelectAll();
            popTxtDescripcionExp.Focus();

            limpiandoControles = false;



            habilitarControles(true);

            descripExpSelec = null;

            // Rebuilds the lists with whatever the boxes hold now, keeping the last box left as
            // popupExpSaliente.
            actualizarListasSource(this);



            
        }

        /// <summary>
        /// Activa o desactiva la posibilidad de escribir en los controles del panel.
        /// </summary>
        /// <param name="habilitar"></param>
        public void habilitarControles(bool habilitar)
        {
            // Covers the three boxes and the dialog button; the labels stay as they are.
            popTxtYearExp.Enabled = habilitar;
            popTxtRefExp.Enabled = habilitar;
            popTxtDescripcionExp.Enabled = habilitar;
            btnExpedientes.Enabled = habilitar;
        }

        /// <summary>
        /// Focuses first, then selects, so typing replaces the whole description.
        /// </summary>
        public void SetFocoEnFicha()
        {
            popTxtDescripcionExp.Focus();
            popTxtDescripcionExp.SelectAll();
        }
        #endregion

        #region métodos PRIVADOS







        /// <summary>
        /// Busca los elementos que concuerdan en cada textbox y actualiza los sources.
        /// </summary>
        /// <param name="sender"></param>
        private void actualizarListasSource(object sender)
        {
            // Returns quietly when called before iniciar has created the collections.
            if (
                (sourceYearExp == null || sourceRefExp == null)
                || popTxtDescripcionExp == null)
                return;



            // An empty string here when no client is selected, which turns fichaSeleccionada
            // false.
            String codcli = Convert.ToString(icodcliSel);
            //--

            String iyearExp = popTxtRefExp.Text;

            //--
            String inumexp = popTxtYearExp.Text;

            String descripExp = popTxtDescripcionExp.Text;

            // Drives both the filter and the kind of entries built for the description list.
            bool fichaSeleccionada = !Cadenas.strVacio(codcli);




            //--

            if(popupExpSaliente != popTxtYearExp)
                sourceYearExp.Clear();

            // The list of the box being left is not cleared, so its dropdown still offers the full
            // set the user chose from.
            if (popupExpSaliente != popTxtRefExp)

                sourceRefExp.Clear();

            if (popupExpSaliente != popTxtDescripcionExp)
                sourceDescripcionExp.Clear();

            // An always-true start lets every later condition be appended with " and ". Example
            // with no client, reference "R1", year "7" and description "Ob": the filter ends as
            // srefabogado like 'R1%' and iyear = 7 and descripcion like 'Ob%'.
            String filtro = "1 > 0 ";

            // With a client chosen, the reference and year boxes are not used for filtering; only
            // the client code and name apply.
            if (fichaSeleccionada)
                filtro += " and icodcli = " + codcli;
            else
            {
                if (!Cadenas.strVacio(iyearExp))
                    filtro += " and srefabogado like '" + iyearExp.Replace("'", "''") + "%'";

                int iyearNum;
                // A year that does not parse as an integer adds no condition rather than failing
                // the filter.
                if (!Cadenas.strVacio(inumexp) && int.TryParse(inumexp, out iyearNum))
                    filtro += " and iyear = " + iyearNum;
            }
               

            if (!Cadenas.strVacio(descripExp))
            {
                if (fichaSeleccionada)
                    filtro += " and snombrecli like '" + descripExp.Replace("'", "''") + "%'";
                else
                    filtro += " and descripcion like '" + (descripExpSelec != null? descripExpSelec : descripExp).Replace("'", "''") + "%'";
            }
                
            // Setting RowFilter reevaluates the view at once; the loop below reads only rows that
            // pass it.
            datosExp.DefaultView.RowFilter = filtro;
            foreach (DataRowView row in datosExp.DefaultView)
            {
                
                // Each Leave handler is detached while its list is filled and attached again
                // afterwards, leaving one subscription per iteration.
                popTxtYearExp.Leave -= new EventHandler(popTxtYearExp_Leave);
                if (popupExpSaliente != popTxtYearExp)
                {
                    // meterEnSource skips values already present, so each distinct year appears
                    // once however many rows share it.
                    meterEnSource(sourceYearExp, Convert.ToString(row.Row["iyear"]));
                }
                popTxtYearExp.Leave += new EventHandler(popTxtYearExp_Leave);
                popTxtRefExp.Leave -= new EventHandler(popTxtRefExp_Leave);
                if (popupExpSaliente != popTxtRefExp)
                {
                    meterEnSource(sourceRefExp, Convert.ToString(row.Row["srefabogado"]));
                }
                popTxtRefExp.Leave += new EventHandler(popTxtRefExp_Leave);
                popTxtDescripcionExp.Leave -= new EventHandler(popTxtDescripcionExp_Leave);
                if (popupExpSaliente != popTxtDescripcionExp)
                {
                    if (fichaSeleccionada)
                        meterEnSource(sourceDescripcionExp, Convert.ToString(row.Row["snombrecli"]));
                    else
                        meterEnSource(sourceDescripcionExp, espacios + Convert.ToString(row.Row["descripcion"]) + " - " + Convert.ToString(row.Row["snombrecli"]));
                }
                popTxtDescripcionExp.Leave += new EventHandler(popTxtDescripcionExp_Leave);
            }




            // After the refill, any box whose text is no longer an entry is emptied, and any box
            // with exactly one entry gets it.
            adaptarTextBox(popTxtYearExp, sourceYearExp);

            adaptarTextBox(popTxtRefExp, sourceRefExp);

            adaptarTextBox(popTxtDescripcionExp, sourceDescripcionExp);
            
        }


        private void popTxtYearExp_Leave(object sender, EventArgs e)
        {

            // Skips the refresh when one is already running or before iniciar has finished;
            // completion below still runs.
            if (!actualizandoSource && iniciado)
            {
                actualizandoSource = true;

                popupExpSaliente = popTxtYearExp;

                actualizarListasSource(sender);
                
                actualizandoSource = false;
            }
            completadoYearExp = true;

            // Leaving the year may have narrowed the reference list to one entry, which
            // autocompletarRef then writes in.
            autocompletarRef();


        }
        private void popTxtRefExp_Leave(object sender, EventArgs e)
        {

            if (!actualizandoSource && iniciado)
            {
                actualizandoSource = true;

                popupExpSaliente = popTxtRefExp;

                actualizarListasSource(sender);

                actualizandoSource = false;
            }
            completadoRefExp = true;
        }
        private void popTxtDescripcionExp_Leave(object sender, EventArgs e)
        {

            if (!actualizandoSource && iniciado)
            {
                actualizandoSource = true;

                popupExpSaliente = popTxtDescripcionExp;

                actualizarListasSource(sender);
            }
            // Cleared here even when the refresh was skipped, which ends the suppression set by
            // the description selection handler.
            actualizandoSource = false;
            completadoDescExp = true;

            // Same as after the year box: a description can leave a single reference candidate.
            autocompletarRef();
        }

        private void popTxtYearExp_Enter(object sender, EventArgs e)
        {
            // Only an empty box rearms auto-fill; entering a box that already has text keeps its
            // flag.
            if (Cadenas.strVacio(popTxtYearExp.Text))
                completadoYearExp = false;
        }

        private void popTxtRefExp_Enter(object sender, EventArgs e)
        {
            if (Cadenas.strVacio(popTxtRefExp.Text))
                completadoRefExp = false;
        }

        private void popTxtDescripcionExp_Enter(object sender, EventArgs e)
        {
            if (Cadenas.strVacio(popTxtDescripcionExp.Text))
                completadoDescExp = false;
        }

        private void popTxtYearExp_TextChanged(object sender, EventArgs e)
        {
            if (!completadoYearExp)
            {
                // Auto-fill fires only on the first typed character and only when the current list
                // has exactly one entry. Example: with list ["R1"] and "R" typed, the box becomes
                // "R1".
                if (popTxtYearExp.Text != null && popTxtYearExp.Text.Length == 1)
                {
                    if (sourceYearExp.Count == 1)
                    {
                        popTxtYearExp.Text = sourceYearExp[0];
                        completadoYearExp = true;
                    }
                }
            }
        }

        private void popTxtRefExp_TextChanged(object sender, EventArgs e)
        {
            if (!completadoRefExp)
            {
                if (popTxtRefExp.Text != null && popTxtRefExp.Text.Length == 1)
                {
                    if (sourceRefExp.Count == 1)
                    {
                        popTxtRefExp.Text = sourceRefExp[0];
                        completadoRefExp = true;
                    }
                }
            }

        }

        private void popTxtDescripcionExp_TextChanged(object sender, EventArgs e)
        {
            // Any edit drops the stored bare description, so the next filter uses the text as
            // typed.
            descripExpSelec = null;
            if (!completadoDescExp)
            {
                if (popTxtDescripcionExp.Text != null && popTxtDescripcionExp.Text.Length == 1)
                {
                    if (sourceDescripcionExp.Count == 1)
                    {
                        // Written without re-entering this handler, which also leaves the caret at
                        // the end of the filled text.
                        cambiarPopupSinEvento(popTxtDescripcionExp, sourceDescripcionExp[0], (popTxtDescripcionExp_TextChanged));
                        completadoDescExp = true;
                    }
                }
            }
        }


        private void autocompletarRef()
        {
            // An empty reference box is always eligible for auto-fill, whatever its flag says.
            if (Cadenas.strVacio(popTxtRefExp.Text))
                completadoRefExp = false;
            if (!completadoRefExp)
            {
                // Fills the reference only when the year or description gives some context and the
                // list holds a single candidate.
                if (
                    (!Cadenas.strVacio(popTxtYearExp.Text))
                    || !Cadenas.strVacio(popTxtDescripcionExp.Text))
                {
                    if (sourceRefExp.Count == 1)
                    {
                        cambiarPopupSinEvento(popTxtRefExp, sourceRefExp[0], (popTxtRefExp_TextChanged));
                        completadoRefExp = true;
                    }
                }
            }
        }

        private void btnExpedientes_Click(object sender, EventArgs e)
        {
            // Opens the selection dialog restricted to expedientes and waits for it to close.
            frmSeleccionarFicha frmSeleccionarFicha = new frmSeleccionarFicha(contexto,
                Comun.frmSeleccionarFicha.tipoSeleccion.SoloExpedientes,
                frmSeleccionarFicha.desdeModulo.Correo, false, firstTime);

            frmSeleccionarFicha.ShowInTaskbar = false;
            frmSeleccionarFicha.ShowIcon = false;
            frmSeleccionarFicha.StartPosition = FormStartPosition.CenterParent;

            if (frmSeleccionarFicha.ShowDialog(this) == DialogResult.OK)
            {
                firstTime = false;

                // The dialog reports -1 for anything not chosen; an expediente needs both number
                // and year.
                if (frmSeleccionarFicha.inumexpSeleccionado != -1 && frmSeleccionarFicha.iyearSeleccionado != -1)
                    seleccionarExpediente(frmSeleccionarFicha.inumexpSeleccionado, frmSeleccionarFicha.iyearSeleccionado);



                // Runs after the expediente selection, so a client code from the dialog overwrites
                // the reference and description boxes and sets icodcliSel.
                if (frmSeleccionarFicha.icodcliSeleccionado != -1)
                    seleccionarCliente(frmSeleccionarFicha.icodcliSeleccionado);

            }

        }


        /// <summary>
        /// Detaches only the given TextChanged handler while writing, so the auto-fill and
        /// descripExpSelec reset in that handler do not run; other subscribers still see the
        /// change.
        /// </summary>
        private void cambiarPopupSinEvento(MNAutoCompleteTextbox textbox, String valor, EventHandler evento_TextChanged)
        {
            textbox.TextChanged -= evento_TextChanged;
            textbox.Text = valor;
            // Moves the caret to the end so further typing appends to the written value.
            textbox.SelectionStart = textbox.Text.Length;
            textbox.TextChanged += evento_TextChanged;

        }

        private void resaltarEtiquetas(bool resaltar)
        {
            // Only the description label changes font; the year and reference labels keep theirs.
            if (resaltar)
                lblDescripcionExp.Font = FUENTE_NEGRITA;
            else
                lblDescripcionExp.Font = FUENTE_NORMAL;
        }

        private void limpiarControlesCliente()
        {
            // Clearing the client switches actualizarListasSource back to filtering by reference,
            // year and description.
            icodcliSel = null;

            popTxtDescripcionExp.SelectAll();

            if (clienteSeleccionado != null)
                clienteSeleccionado(this, null);
        }

        /// <summary>
        /// The three boxes are emptied without running their TextChanged handlers, then subscribers
        /// are told no expediente is selected.
        /// </summary>
        private void limpiarControlesExpediente()
        {
            descripExpSelec = null;
            cambiarPopupSinEvento(popTxtYearExp, "", (popTxtYearExp_TextChanged));
            cambiarPopupSinEvento(popTxtRefExp, "", (popTxtRefExp_TextChanged));
            cambiarPopupSinEvento(popTxtDescripcionExp, "", (popTxtDescripcionExp_TextChanged));

            if (expedienteSeleccionado != null)
                expedienteSeleccionado(this, null, null);
        }





        private void cargarElementosSources()
        {

            cargarElementosSourcesExpedientes();
        }



        /// <summary>
        /// Runs one union query: expediente rows joined to their client, plus one row per client
        /// with only client columns. Only rows with a non-empty estado are kept, which leaves the
        /// client-only rows out.
        /// </summary>
        private void cargarElementosSourcesExpedientes()
        {
            List<string> campos = new List<string>
            {
                "inumexp",
                "iyear",
                "srefabogado",
                "descripcion",
                "codcliente",
                "estado"

            };
            string strSql = " select e.inumexp,e.iyear,e.srefabogado,e.descripcion,e.codcliente,e.estado,c.icodcli as icodcli,c.snombrecli as snombrecli,null as codigo from expedien e left join clientes c on c.icodcli = e.codcliente " +
                " union " +
                " select null as inumexp, null as iyear, null as srefabogado, null as descripcion, null as codcliente, null as estado, icodcli,snombrecli, codigo from clientes " + 
                " order by icodcli,snombrecli,descripcion";

            DataTable dataTable = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strSql, null, null);
            // Clone copies the schema only; accepted rows are added one by one with ImportRow.
            datosExp = dataTable.Clone();

            foreach (DataRow row in dataTable.Rows)
            {
                // A database null reads as DBNull, not null, so the value passed on is DBNull,
                // which Convert.ToString turns into an empty string.
                String estatei = Convert.ToString(row["estado"] != null ? row["estado"] : "");
                String inumexp = Convert.ToString(row["inumexp"] != null ? row["inumexp"] : "");
                String iyear = Convert.ToString(row["iyear"] != null ? row["iyear"] : "");
                String srefabogado = Convert.ToString(row["srefabogado"] != null ? row["srefabogado"] : "");
                String descripcion = Convert.ToString(row["descripcion"] != null ? row["descripcion"] : "");
                String codcliente = Convert.ToString(row["codcliente"] != null ? row["codcliente"] : "");
                String nombre = Convert.ToString(row["snombrecli"] != null ? row["snombrecli"] : "");
                String codigo = Convert.ToString(row["codigo"] != null ? row["codigo"] : "");
                // Yields null for a database null, because DBNull is not an int.
                int? icodcli = row["icodcli"] as int?;

                if (!string.IsNullOrEmpty(estatei) && (inumexp != null) && (iyear != null))
                {

                    // Display text for the description list. Example: description "Obra" with
                    // client "Norte" gives "   Obra - Norte".
                    String desc = espacios + descripcion + " - " + nombre;
   
                    // Example: year "7", reference "R1" and that text give the key "7_@_R1_@_
                    // Obra - Norte".
                    String clave = getClaveExpediente(iyear, srefabogado, desc);
                    if (!relacionExpedientes.ContainsKey(clave))
                    {
                        List<datosExpediente> lista = new List<datosExpediente>();
                        lista.Add(new datosExpediente(inumexp, iyear, srefabogado,
                            descripcion, codcliente, -1, nombre));
                        relacionExpedientes.Add(clave, lista);

                    }
                    else
                        relacionExpedientes[clave].Add(new datosExpediente(inumexp, iyear, srefabogado,
                            descripcion, codcliente, -1, nombre));

                   

                    // Only open expedientes are offered in the initial description list and in
                    // nombresAclaves; closed ones still go into relacionExpedientes and datosExp.
                    if (estatei == "Abierto")
                    {
                        // The first key seen for a given display text wins; later duplicates keep
                        // the earlier mapping.
                        if (!nombresAclaves.ContainsKey(desc))
                            nombresAclaves.Add(desc, clave);

                        if (!sourceDescripcionExp.Contains(desc))
                            sourceDescripcionExp.Add(desc);
                    }
                        

                    datosExp.ImportRow(row);




                }
                else if (String.IsNullOrEmpty(estatei) && icodcli.HasValue)
                {

                }

            }
        }

        /// <summary>
        /// Looks in relacionClientes first and otherwise asks the client service; either way the
        /// reference box gets the client code and the description box the name. A failed service
        /// lookup is only logged and leaves the boxes unchanged.
        /// </summary>
        private void seleccionarCliente(int icodcli)
        {
            if (relacionClientes != null && relacionClientes.ContainsKey(icodcli))
            {
                datosCliente datos = relacionClientes[icodcli];

                cambiarPopupSinEvento(popTxtRefExp, datos.codigo, (popTxtRefExp_TextChanged));
                cambiarPopupSinEvento(popTxtDescripcionExp, datos.nombre, (popTxtDescripcionExp_TextChanged));
                // Setting the client switches the next refresh to filter by this code and to list
                // client names.
                icodcliSel = icodcli;

                if (clienteSeleccionado != null)
                    clienteSeleccionado(this, icodcli);

                lblDescripcionExp.Text = "Cliente";
                resaltarEtiquetas(true);
            }
            else
            {
                try
                {
                    Modelo.Entidades.clientes objCliente = ServicioClientes.buscarCliente(instancia, numEmpresa, icodcli, true);

                    cambiarPopupSinEvento(popTxtRefExp, objCliente.codigo, (popTxtRefExp_TextChanged));
                    cambiarPopupSinEvento(popTxtDescripcionExp, objCliente.snombrecli, (popTxtDescripcionExp_TextChanged));
                    icodcliSel = icodcli;

                    if (clienteSeleccionado != null)
                        clienteSeleccionado(this, icodcli);

                    lblDescripcionExp.Text = "Cliente";
                    resaltarEtiquetas(true);
                }
                catch (Exception ex)
                {
                    LogManager.RecordError("Error al seleccionar cliente en Time Report: " + ex.ToString());
                }
            }
            
        }





        /// <summary>
        /// Cuando se ha seleccionado un elemento en el popup del expediente.
        /// </summary>
        /// <param name="texto"></param>
        private void popTxtDescripcionExp_ElementoSeleccionado(object sender, string texto)
        {
            
                // Acts only when the chosen text is an entry of the current list, so stray text
                // raises no selection.
                if (sourceDescripcionExp.Contains(popTxtDescripcionExp.Text))
                {
                    popupExpSaliente = popTxtDescripcionExp;

                    // Refilters before the lookups below, with the description box marked as the
                    // one being left.
                    actualizarListasSource(sender);

                if (nombresAclaves != null)
                {

                    if (nombresAclaves.ContainsKey(popTxtDescripcionExp.Text))

                    {
                        if (relacionExpedientes.ContainsKey(nombresAclaves[popTxtDescripcionExp.Text]))
                        {
                            foreach (datosExpediente datos in relacionExpedientes[nombresAclaves[popTxtDescripcionExp.Text]])
                            {
                                // Compares the rebuilt display text, since several expedientes can
                                // share one key.
                                if (popTxtDescripcionExp.Text.Equals(espacios + datos.descripcion + " - " + datos.nombre))
                                {
                                    // Setting these texts fires their TextChanged handlers;
                                    // seleccionarExpediente then writes them again along with the
                                    // description.
                                    popTxtRefExp.Text = datos.srefabogado;
                                    popTxtYearExp.Text = datos.iyear;
                                    seleccionarExpediente(Convert.ToInt32(datos.inumexp), Convert.ToInt32(datos.iyear));
                                    break;
                                }
                            }
                        }
                        else if (relacionClientes.ContainsKey(Convert.ToInt32(nombresAclaves[popTxtDescripcionExp.Text])))
                        {
                            seleccionarCliente(Convert.ToInt32(nombresAclaves[popTxtDescripcionExp.Text]));

                        }
                    }
                }
                    // While this is true, the Leave handlers skip refiltering; the next description Leave resets it.
                    actualizandoSource = true;
                }

          

        }


        /// <summary>
        /// Scans every list for a matching number and year, compared as strings, and stops at the
        /// first match. Without a match it asks the expediente service and then selects the
        /// expediente's client.
        /// </summary>
        private void seleccionarExpediente(int inumexp, int iyear)
        {

            String sinumexp = Convert.ToString(inumexp);
            String siyear = Convert.ToString(iyear);
            bool expedienteEncontrado = false;
            if (relacionExpedientes != null)
            {

                foreach (String key in relacionExpedientes.Keys)
                {
                    foreach (datosExpediente datos in relacionExpedientes[key])
                    {
                        if (datos.inumexp == sinumexp)
                        {
                            if (datos.iyear == siyear)
                            {



                                popTxtRefExp.Text = datos.srefabogado;
                                popTxtYearExp.Text = datos.iyear;
                                // Setting the text runs popTxtDescripcionExp_TextChanged, which
                                // clears descripExpSelec, so the bare description must be stored
                                // after this line.
                                popTxtDescripcionExp.Text = espacios + datos.descripcion + " - " + datos.nombre;
                                descripExpSelec = datos.descripcion;
                                expedienteEncontrado = true;


                                // An expediente selection drops any client filter, so refreshes
                                // use the reference, year and description again.
                                icodcliSel = null;
                                if (expedienteSeleccionado != null)
                                    expedienteSeleccionado(this, inumexp, iyear);

                                lblDescripcionExp.Text = Comun.AppContext.AppContext.EtiquetasIni.ExpTitulo2;
                                resaltarEtiquetas(true);


                                return;
                            }
                        }
                    }
                }

            }

            if (!expedienteEncontrado)
            {
                try
                {
                    Modelo.Entidades.expedien objExpediente = ServicioExpedientes.buscarExpediente(instancia, numEmpresa, inumexp, iyear, true);

                    // Only year and reference are written here; the description box is filled by
                    // the client selection below or left as it was.
                    cambiarPopupSinEvento(popTxtYearExp, Convert.ToString(objExpediente.iyear), (popTxtYearExp_TextChanged));
                    cambiarPopupSinEvento(popTxtRefExp, objExpediente.srefabogado, (popTxtRefExp_TextChanged));

                    icodcliSel = null;
                    resaltarEtiquetas(true);
                    // Subscribers get the expediente before the client event raised by
                    // seleccionarCliente or limpiarControlesCliente.
                    if (expedienteSeleccionado != null)
                        expedienteSeleccionado(this, inumexp, iyear);

                    lblDescripcionExp.Text = Comun.AppContext.AppContext.EtiquetasIni.ExpTitulo2;

                    if (objExpediente.codcliente.HasValue)
                    {
                        vieneDeExpediente = true;
                        // This overwrites the reference box with the client code and sets
                        // icodcliSel again.
                        seleccionarCliente(objExpediente.codcliente.Value);
                        vieneDeExpediente = false;
                    }
                    else
                        limpiarControlesCliente();
                }
                catch (Exception ex)
                {
                    // On failure the label font is reset and the error only logged; boxes and
                    // events set before the failure stay as they are.
                    resaltarEtiquetas(false);
                    LogManager.RecordError("Error al seleccionar expediente en Time Report: " + ex.ToString());
                }

            }
        }

        private void meterEnSource(AutoCompleteStringCollection source, String valor)
        {
            // Keeps each list free of duplicates; the check is a linear search over the
            // collection.
            if (!source.Contains(valor))
                source.Add(valor);
        }

        private String getClave(String iyear, String expediente)
        {
            return iyear + "###" + expediente;
        }


        private String getClaveExpediente(String iyear, String expediente, String descripcion)
        {
            // The separator keeps the three parts apart inside a single dictionary key.
            return iyear + "_@_" + expediente + "_@_" + descripcion; 
        }

        private void adaptarTextBox(MNAutoCompleteTextbox textbox, AutoCompleteStringCollection source)
        {
            // Text that is not an exact entry of the new list is cleared, so a box never keeps a
            // value the current filter excludes.
            if (!Cadenas.strVacio(textbox.Text))
            {
                if (!source.Contains(textbox.Text))
                    textbox.Text = "";
            }

            // A single remaining entry is written in, except into the box the user is leaving.
            // Setting Text here fires that box's TextChanged handler.
            if (source.Count == 1)
            {
                if(textbox != popupExpSaliente)
                    textbox.Text = source[0];
            }
                
        }
        #endregion
    }
}
