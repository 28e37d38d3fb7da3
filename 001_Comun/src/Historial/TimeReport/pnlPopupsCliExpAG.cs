/*
 * Lets a user pick a client by number or name and, unless hidden, an open case by year, lawyer
 * reference and description, through autocomplete text boxes. iniciar must run first: it stores
 * the user context, loads clients and open cases from the company database into autocomplete lists
 * and lookup dictionaries, and can preselect a client or case. Text changes, Enter and Leave on
 * the boxes keep the client number and name in step, narrow each case box's suggestions by
 * filtering a DataView of the loaded cases, auto-fill a box when one value remains, and map the
 * three case texts back to a case. Results go out through the clienteSeleccionado and
 * expedienteSeleccionado events, while the flags limpiandoControles, vieneDeExpediente and
 * actualizandoSource stop handlers from reacting to changes made by the code itself.
 */
using Modelo.Contexto;
using Modelo.Conversores;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using MNStyle = Controles.IxraLix;

namespace Comun.Historial.TimeReport
{
    /// <summary>
    /// Control personalizado que permite la seleccion de cliente y opcionalemte expediente a traves de popups (Auto Complete).
    /// </summary>
    public partial class pnlPopupsCliExpAG : UserControl
    {
        #region Variables Globales

        /// <summary>
        /// Visible code and name of one client, stored in relacionClientes under its icodcli so a
        /// selection by id can fill both client boxes at once.
        /// </summary>
        private struct datosCliente
        {
            public string codigo;
            public string nombre;

            public datosCliente(string codigo, string nombre)
            {
                this.codigo = codigo;
                this.nombre = nombre;
            }
        }

        /// <summary>
        /// Every field is kept as the string Convert.ToString produced from the cases table, so
        /// lookups compare text: case number 42 is matched as "42", and codcliente is matched
        /// against the client id converted to a string.
        /// </summary>
        private struct datosExpediente
        {
            public string inumexp;
            public string iyear;
            public string srefabogado;
            public string descripcion;
            public string codcliente;

            public datosExpediente(string inumexp, string iyear, string srefabogado, string descripcion, string codcliente)
            {
                this.inumexp = inumexp;
                this.iyear = iyear;
                this.srefabogado = srefabogado;
                this.descripcion = descripcion;
                this.codcliente = codcliente;
            }
        }

        // Contenedores de info de empresa
        private ContextoUsu contexto;
        /// <summary>
        /// These properties read through contexto, which stays null until iniciar assigns it, so
        /// any member that uses them must run after iniciar.
        /// </summary>
        private string instancia { get { return contexto.instancia; } }
        private int numEmpresa { get { return contexto.numEmpresa; } }
        private Operador operador { get { return contexto.operador; } }
        private config config { get { return contexto.configuracion; } }

        // Constantes para diferenciar o actualizar las etiquetas
        private System.Drawing.Font FUENTE_NORMAL = frmActuacionTimeReport.FUENTE_NORMAL;
        /// <summary>
        /// Bold marks client or case labels whose selection is resolved; the normal font marks an
        /// unresolved one. Both fonts come from frmActuacionTimeReport.
        /// </summary>
        private System.Drawing.Font FUENTE_NEGRITA = frmActuacionTimeReport.FUENTE_NEGRITA;

        // Source de los popup para autorellenar
        private AutoCompleteStringCollection sourceNumeroCli;
        /// <summary>
        /// Suggestion lists shown by the boxes. The client lists are filled once at load; the three
        /// case lists are cleared and refilled by actualizarListasSource each time the filter
        /// changes.
        /// </summary>
        private AutoCompleteStringCollection sourceNombreCli;
        private AutoCompleteStringCollection sourceRefExp;
        private AutoCompleteStringCollection sourceYearExp;
        private AutoCompleteStringCollection sourceDescripcionExp;

        // Listas de relaciones para buscar codigos a partis de valores
        //--- Numeros y nombres de cliente con su icodcli
        private Dictionary<string, int> catalogoNumerosCli;
        /// <summary>
        /// Map a client's visible code or name back to its icodcli. Loading skips any row whose
        /// code or name is already present, so each key points to one client and the two maps
        /// always hold the same clients.
        /// </summary>
        private Dictionary<string, int> catalogoNombresCli;
        //--- Year y numero de expediente
        private List<string> catalogoYearRefExp;

        // Listas de relaciones para buscar clientes o expedienets a partir de codigos
        private Dictionary<int, datosCliente> relacionClientes;
        /// <summary>
        /// Key built by getClaveExpediente from year, reference and description; the value is a
        /// list because several open cases can share those three texts, for example cases of
        /// different clients.
        /// </summary>
        private Dictionary<string, List<datosExpediente>> relacionExpedientes;
        /// <summary>
        /// Set by ocultarPanelExpediente. While it is true the case lists, sources and DataTable
        /// are never created, so every case path checks it first.
        /// </summary>
        private bool pnlExpedienteOculto;

        // Codigos de cliente luego de seleccionado
        private int? icodcliSel;

        // INDICADORES
        private bool actualizandoSource = false;
        /// <summary>
        /// True only while limpiarControles clears the boxes, so the client TextChanged handlers
        /// return without acting.
        /// </summary>
        private bool limpiandoControles = false;
        /// <summary>
        /// True while a case selection picks that case's client; the client TextChanged handlers
        /// then return, and seleccionarCliente does not rebuild the case suggestions.
        /// </summary>
        private bool vieneDeExpediente = false;
        /// <summary>
        /// Copy of the open case rows only; its DefaultView.RowFilter drives the narrowing of the
        /// three case suggestion lists.
        /// </summary>
        private DataTable datosExp;

        // PARA CONTROLAR EL AUTOCOMPLETAR
        private MNStyle.MNAutoCompleteTextbox popupExpSaliente;
        /// <summary>
        /// The case box the user last left or completed. actualizarListasSource leaves that box's
        /// list untouched, so it keeps offering the values it had. Each completado flag, once true,
        /// stops the matching box from auto-filling again until the box is entered while empty.
        /// </summary>
        private bool completadoYearExp = false;
        private bool completadoRefExp = false;
        private bool completadoDescExp = false;

        #endregion Variables Globales

        #region Constructores

        /// <summary>
        /// Constructor standard del control.
        /// </summary>
        public pnlPopupsCliExpAG()
        {
            // The controls must exist before one of them can be made the active control.
            InitializeComponent();

            // Le damos el foco al numero del cliente si el fuera el primer control que se pudiera seleccionar.
            this.ActiveControl = popTxtNumCliente;
        }
        #endregion Constructores

        #region Funciones Publicas

		/// <summary>
        /// Ocultar el panel de expedientes y actualizar el tamaño de los demas paneles.
        /// </summary>
        public void ocultarPanelExpediente()
        {
            // Setting the flag before iniciar is what keeps case data from being loaded; calling
            // this after iniciar only hides the boxes.
            pnlExpedienteOculto = true;
            pnlExpediente.Visible = false;
            pnlYearRefExp.Visible = false;
            if (pnlNumCli.Visible)
            {
                // The middle panel shrinks to the number box plus 4 pixels and the client panel
                // takes the rest. With the designer sizes, container 622 and pnlNumCli 50:
                // pnlMedio is 54 wide, pnlCliente 568, and pnlMedio is placed at x = 568.
                pnlMedio.Width = pnlNumCli.Width + 4;
                pnlCliente.Width = pnlContenedor.Width - pnlMedio.Width;
                pnlMedio.Location = new System.Drawing.Point(pnlCliente.Width, 0);
            }
            else
            {
                pnlMedio.Visible = false;
                pnlCliente.Width = pnlContenedor.Width;
            }
            // Keeps the number label 3 pixels left of its box after the panels move.
            lblNumCliente.Left = popTxtNumCliente.Left - 3;
        }

        /// <summary>
        /// Funcion que inicia e inicializa los elementos del control.
        /// </summary>
        /// <param name="contexto">Contexto de usuario.</param>
        /// <param name="inumexp">Numero de expediente a preseleccionar.</param>
        /// <param name="iyear">Año del expediente a preseleccionar.</param>
        public void iniciar(ContextoUsu contexto, int? inumexp, int? iyear)
        {
            // Must be assigned before anything below, since instancia, numEmpresa and config all
            // read through it.
            this.contexto = contexto;

            sourceNumeroCli = new AutoCompleteStringCollection();
            sourceNombreCli = new AutoCompleteStringCollection();

            popTxtNumCliente.AutoCompleteCustomSource = sourceNumeroCli;
            popTxtNomCliente.AutoCompleteCustomSource = sourceNombreCli;

            catalogoNumerosCli = new Dictionary<string, int>();
            catalogoNombresCli = new Dictionary<string, int>();
            relacionClientes = new Dictionary<int, datosCliente>();

            // The case collections are created only when the case panel is shown; with it hidden
            // they stay null and the case code paths check for that.
            if (!pnlExpedienteOculto)
            {
                sourceYearExp = new AutoCompleteStringCollection();
                sourceRefExp = new AutoCompleteStringCollection();
                sourceDescripcionExp = new AutoCompleteStringCollection();

                popTxtYearExp.AutoCompleteCustomSource = sourceYearExp;
                popTxtRefExp.AutoCompleteCustomSource = sourceRefExp;
                popTxtDescripcionExp.AutoCompleteCustomSource = sourceDescripcionExp;

                catalogoYearRefExp = new List<string>();
                relacionExpedientes = new Dictionary<string, List<datosExpediente>>();
            }
            // Without bVerDatosExtra the middle panel, holding the client number, year and
            // reference boxes, is hidden; the client name and case description stay.
            if (!config.bVerDatosExtra)
                pnlMedio.Visible = false;

            // Cargamos la lista de elementos
            cargarElementosSources();

            // Seleccionamos por defecto si procede.
            if (!iyear.HasValue)
            {
                // With a number but no year, the number is passed to seleccionarCliente as a
                // client id. With neither value, or with a year but no number, nothing is
                // preselected.
                if (inumexp.HasValue)
                    seleccionarCliente(inumexp.Value);
            }
            else if (inumexp.HasValue)
            {
                // Selecting a case also selects its client, or clears the client boxes when the
                // case has none.
                seleccionarExpediente(inumexp.Value, iyear.Value);
            }
        }

        /// <summary>
        /// Funcion que limpia el contenido de los controles.
        /// </summary>
        public void limpiarControles()
        {
            // The flag stays set for the whole clear, so no client TextChanged handler reacts
            // while both groups are emptied and the two events report null.
            limpiandoControles = true;
            limpiarControlesCliente();
            limpiarControlesExpediente();
            limpiandoControles = false;

            // Boxes and buttons are enabled again after every clear, even if
            // habilitarControles(false) had been called.
            habilitarControles(true);
            // With every box empty and no client, the rebuild offers all open cases again, and the
            // closing comprobarExpedienteSeleccionado reports no case.
            if (!pnlExpedienteOculto)
                actualizarListasSource(this, null);
        }

        /// <summary>
        /// Funcion que habilita o deshabilita los controles.
        /// </summary>
        public void habilitarControles(bool habilitar)
        {
            // The case boxes are switched too even when their panel is hidden; that has no visible
            // effect.
            popTxtYearExp.Enabled = habilitar;
            popTxtRefExp.Enabled = habilitar;
            btnClientes.Enabled = habilitar;
            popTxtDescripcionExp.Enabled = habilitar;
            popTxtNomCliente.Enabled = habilitar;
            popTxtNumCliente.Enabled = habilitar;
            btnExpedientes.Enabled = habilitar;
        }

        /// <summary>
        /// Splits the container width between the panels. With the middle panel and case panel both
        /// shown, container 622 and pnlMedio 138: pnlCliente = 311 - 69 = 242, pnlMedio at x = 242,
        /// and pnlExpediente is 242 wide at x = 380, which matches the designer layout. Integer
        /// division can drop a pixel on odd widths.
        /// </summary>
        public void posicionarElementos()
        {
            // Anchura de ambos paneles.
            if (pnlMedio.Visible)
            {
                if (pnlExpedienteOculto)
                {
                    pnlCliente.Width = pnlContenedor.Width - pnlMedio.Width;
                    pnlMedio.Location = new System.Drawing.Point(pnlCliente.Width, 0);
                }
                else
                {
                    pnlCliente.Width = pnlContenedor.Width / 2 - pnlMedio.Width / 2;
                    pnlMedio.Location = new System.Drawing.Point(pnlCliente.Width, 0);
                    pnlExpediente.Width = pnlContenedor.Width / 2 - pnlMedio.Width / 2;
                    pnlExpediente.Location = new System.Drawing.Point(pnlContenedor.Width / 2 + pnlMedio.Width / 2, 0);
                }
                    
            }
            else
            {
                // Without the middle panel the two groups share the width equally: 622 gives 311
                // each, with the case panel at x = 311.
                if (pnlExpedienteOculto)
                {
                    pnlCliente.Width = pnlContenedor.Width;
                }
                else
                {
                    pnlCliente.Width = pnlContenedor.Width / 2;
                    pnlExpediente.Width = pnlContenedor.Width / 2;
                    pnlExpediente.Location = new System.Drawing.Point(pnlContenedor.Width / 2, 0);
                }
            }
        }

        #endregion Funcion Publics

        #region Eventos

        /// <summary>
        /// Only an exact entry of the number list selects a client; any other non-empty text or an
        /// empty box clears icodcliSel but leaves the name box as it is. After that, the case
        /// suggestions are narrowed to the new client, the labels are updated and the event is
        /// raised, carrying null when nothing matched.
        /// </summary>
        private void popTxtNumCliente_TextChanged(object sender, EventArgs e)
        {
            if (limpiandoControles || vieneDeExpediente)
                return;

            string numero = popTxtNumCliente.Text;
            if (!Cadenas.strVacio(numero))
            {
                // A number is in sourceNumeroCli only if it was added to catalogoNumerosCli and
                // relacionClientes in the same step, so the two lookups below always find it.
                if (sourceNumeroCli.Contains(numero))
                {
                    // Preseleccionamos el nombre para agilizar la seleccion de usuarios, pero sin llamar al evento del cambio del texto en el nombre.
                    icodcliSel = catalogoNumerosCli[numero]; ;
                    // Writing the name through the SinEvento helper keeps the name handler from
                    // firing and writing the number back in turn.
                    cambiarNombreCliSinEvento(relacionClientes[(int)icodcliSel].nombre);
                }
                else
                {
                    icodcliSel = null;
                }
            }
            else
                icodcliSel = null;

            // Refilters the case suggestions by the new client, or drops the client condition when
            // icodcliSel is null.
            actualizarSourcesExp();

            resaltarEtiquetasCliente();

            // Raised on every edit, including edits that leave the value unchanged or null.
            if (clienteSeleccionado != null)
                clienteSeleccionado(this, icodcliSel);
        }

        /// <summary>
        /// Unlike the number box, a name without an exact match also blanks the number box, so the
        /// number never shows a client other than the typed name. An empty name clears the whole
        /// control, case boxes included, through limpiarControles.
        /// </summary>
        private void popTxtNomCliente_TextChanged(object sender, EventArgs e)
        {
            if (limpiandoControles || vieneDeExpediente)
                return;

            string nombre = popTxtNomCliente.Text;
            if (!Cadenas.strVacio(nombre))
            {
                if (sourceNombreCli.Contains(nombre))
                {
                    // Preseleccionamos el nombre para agilizar la seleccion de usuarios, pero sin llamar al evento del cambio del texto en el nombre.
                    icodcliSel = catalogoNombresCli[nombre];
                    // The name was added to catalogoNombresCli together with its client, so both
                    // lookups succeed.
                    cambiarNumClienteSinEvento(relacionClientes[(int)icodcliSel].codigo);
                }
                else
                {
                    // En caso de cambio el nombre a un texto que no tiene coincidencia, eliminamos tambien el codigo para que no este sincronizado
                    // con un nombre de cliente no coincidente
                    icodcliSel = null;
                    cambiarNumClienteSinEvento("");
                }
            }
            else
                limpiarControles();
            
            // When the name was emptied, limpiarControles has already rebuilt the case lists; this
            // runs a second rebuild with the same result.
            actualizarSourcesExp();
            resaltarEtiquetasCliente();

            // Raised after the labels are updated, so listeners see the bold state already
            // matching icodcliSel.
            if (clienteSeleccionado != null)
                clienteSeleccionado(this, icodcliSel);
        }

        /// <summary>
        /// Leaving either client box checks again whether the case texts still resolve to a case of
        /// the client now selected.
        /// </summary>
        private void popTxtNumCliente_Leave(object sender, EventArgs e)
        {
            comprobarExpedienteSeleccionado();
        }

        /// <summary>
        /// Same check as for the number box, so leaving either client box has the same effect.
        /// </summary>
        private void popTxtNomCliente_Leave(object sender, EventArgs e)
        {
            comprobarExpedienteSeleccionado();
        }

        /// <summary>
        /// Builds a DataView filter from the selected client and the three case texts, then refills
        /// every case suggestion list except popupExpSaliente's with distinct values of the
        /// matching rows. Example: client 15, year "2023", reference "AB" gives "1 &gt; 0  and
        /// codcliente = 15 and srefabogado like 'AB%' and iyear = 2023".
        /// </summary>
        private void actualizarListasSource(object sender, EventArgs e)
        {
            // A null icodcliSel converts to an empty string, which makes hayCliente false and
            // leaves the client condition out.
            string numCliente = System.Convert.ToString(icodcliSel);
            string refExp = popTxtRefExp.Text;
            string yearExp = popTxtYearExp.Text;
            string descripcionExp = popTxtDescripcionExp.Text;

            bool hayCliente = !Cadenas.strVacio(numCliente);

            // si por defecto no estaba en el control que cambio hay que limpiarle el autoComplete para que use los elemntois del anterior.
            if (popupExpSaliente != popTxtYearExp) sourceYearExp.Clear();
            if (popupExpSaliente != popTxtRefExp) sourceRefExp.Clear();
            if (popupExpSaliente != popTxtDescripcionExp) sourceDescripcionExp.Clear();


            // Aplicamos el filtro
            string filtro = "1 > 0 ";
            int yearNum;
            if (hayCliente) filtro += " and codcliente = " + numCliente;
            // The text is escaped so quotes and wildcard characters count literally; the appended
            // % turns it into a prefix match.
            if (!Cadenas.strVacio(refExp)) filtro += " and srefabogado like '" + escaparFiltroLike(refExp) + "%'";
            // A non-numeric year adds a condition no row meets, so the other lists come back
            // empty: "20x3" yields no suggestions.
            if (!Cadenas.strVacio(yearExp)) filtro += int.TryParse(yearExp, out yearNum) ? " and iyear = " + yearNum : " and 1 = 0";
            if (!Cadenas.strVacio(descripcionExp)) filtro += " and descripcion like '" + escaparFiltroLike(descripcionExp) + "%'";
            // Setting RowFilter re-evaluates the view at once; iterating DefaultView then yields
            // only the matching rows.
            datosExp.DefaultView.RowFilter = filtro;
            foreach (DataRowView r in datosExp.DefaultView)
            {
                // Each Leave handler is detached just around adding to its own list and attached
                // again at once; since the designer attached it once, the pair leaves exactly one
                // subscription.
                popTxtYearExp.Leave -= popTxtYearExp_Leave;
                if (popupExpSaliente != popTxtYearExp)
                {
                    // meterEnSource skips values already present, so a year shared by many
                    // matching rows appears once.
                    meterEnSource(sourceYearExp, System.Convert.ToString(r.Row["iyear"]));
                }
                popTxtYearExp.Leave += this.popTxtYearExp_Leave;

                popTxtRefExp.Leave -= popTxtRefExp_Leave;
                if (popupExpSaliente != popTxtRefExp)
                {
                    meterEnSource(sourceRefExp, System.Convert.ToString(r.Row["srefabogado"]));
                }
                popTxtRefExp.Leave += this.popTxtRefExp_Leave;

                popTxtDescripcionExp.Leave -= popTxtDescripcionExp_Leave;
                if (popupExpSaliente != popTxtDescripcionExp)
                {
                    meterEnSource(sourceDescripcionExp, System.Convert.ToString(r.Row["descripcion"]));
                }
                popTxtDescripcionExp.Leave += this.popTxtDescripcionExp_Leave;
            }
            // Every rebuild ends by resolving the case again, so each filter change also raises
            // expedienteSeleccionado.
            comprobarExpedienteSeleccionado();
        }

        /// <summary>
        /// actualizandoSource is set while the lists are rebuilt, so a Leave of another case box
        /// that happens during that rebuild does not start a second one. Afterwards the year counts
        /// as completed, and reference and description are filled when exactly one candidate
        /// remains.
        /// </summary>
        private void popTxtYearExp_Leave(object sender, EventArgs e)
        {
            if (!actualizandoSource)
            {
                actualizandoSource = true;
                popupExpSaliente = popTxtYearExp;
                actualizarListasSource(sender, e);
                actualizandoSource = false;
            }
            completadoYearExp = true;
            autocompletarRef();
            autocompletarDescripcion();
        }

        /// <summary>
        /// Same pattern as the year box; leaving the reference only tries to fill the description.
        /// </summary>
        private void popTxtRefExp_Leave(object sender, EventArgs e)
        {
            if (!actualizandoSource)
            {
                actualizandoSource = true;
                popupExpSaliente = popTxtRefExp;
                actualizarListasSource(sender, e);
                actualizandoSource = false;
            }
            completadoRefExp = true;
            
            autocompletarDescripcion();
        }

        /// <summary>
        /// Same pattern; leaving the description only tries to fill the reference.
        /// </summary>
        private void popTxtDescripcionExp_Leave(object sender, EventArgs e)
        {
            if (!actualizandoSource)
            {
                actualizandoSource = true;
                popupExpSaliente = popTxtDescripcionExp;
                actualizarListasSource(sender, e);
                actualizandoSource = false;
            }
            completadoDescExp = true;
            autocompletarRef();
        }

        /// <summary>
        /// Entering an empty box re-arms the single-character auto-fill in its TextChanged handler.
        /// </summary>
        private void popTxtYearExp_Enter(object sender, EventArgs e)
        {
            if (Cadenas.strVacio(popTxtYearExp.Text)) completadoYearExp = false;
        }

        private void popTxtRefExp_Enter(object sender, EventArgs e)
        {
            if (Cadenas.strVacio(popTxtRefExp.Text)) completadoRefExp = false;
        }

        private void popTxtDescripcionExp_Enter(object sender, EventArgs e)
        {
            // The description is re-armed also when its text is not an exact known description, so
            // the exact-match fill in TextChanged can still run.
            if (Cadenas.strVacio(popTxtDescripcionExp.Text) || !sourceDescripcionExp.Contains(popTxtDescripcionExp.Text)) completadoDescExp = false;
        }

        /// <summary>
        /// On the first typed character, if exactly one year remains it replaces the text. Example:
        /// suggestions narrowed to "2022"; typing "2" yields "2022". The assignment raises
        /// TextChanged again, but the text is then four characters long, so no loop follows.
        /// </summary>
        private void popTxtYearExp_TextChanged(object sender, EventArgs e)
        {
            if (!completadoYearExp)
            {
                if (popTxtYearExp.Text != null && popTxtYearExp.Text.Length == 1)
                {
                    if (sourceYearExp.Count == 1)
                    {
                        popTxtYearExp.Text = sourceYearExp[0];
                        completadoYearExp = true;
                        comprobarExpedienteSeleccionado();
                    }
                }
            }
        }

        /// <summary>
        /// Same single-character rule for the reference: one typed character becomes the only
        /// remaining reference, and the case is then resolved.
        /// </summary>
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
                        comprobarExpedienteSeleccionado();
                    }
                }
            }
        }

        /// <summary>
        /// Once the text exactly equals a known description, the lists are rebuilt with the
        /// description box left out, and reference and year are written with the first value of
        /// their lists, even when more than one remains. The case is then resolved and the
        /// description counts as completed.
        /// </summary>
        private void popTxtDescripcionExp_TextChanged(object sender, EventArgs e)
        {
            if (!completadoDescExp)
            {
                if (popTxtDescripcionExp.Text != null && sourceDescripcionExp.Contains(popTxtDescripcionExp.Text))
                {
                    popupExpSaliente = popTxtDescripcionExp;
                    actualizarListasSource(sender, e);

                    if (sourceRefExp.Count > 0)
                    {
                        // The SinEvento helper keeps the reference handler from running its own
                        // single-character fill on this write.
                        cambiarPopupSinEvento(popTxtRefExp, sourceRefExp[0], new EventHandler(popTxtRefExp_TextChanged));
                        completadoRefExp = true;
                    }

                    if (sourceYearExp.Count > 0)
                    {
                        cambiarPopupSinEvento(popTxtYearExp, sourceYearExp[0], new EventHandler(popTxtYearExp_TextChanged));
                        completadoYearExp = true;
                    }

                    comprobarExpedienteSeleccionado();
                    actualizandoSource = false;
                    completadoDescExp = true;
                }
            }


        }

        /// <summary>
        /// Fills the description only if it is not completed, year or reference already has text,
        /// and exactly one description is left in the list; an empty description always counts as
        /// not completed.
        /// </summary>
        private void autocompletarDescripcion()
        {
            if (Cadenas.strVacio(popTxtDescripcionExp.Text)) completadoDescExp = false;
            if (!completadoDescExp)
            {
                if (!Cadenas.strVacio(popTxtYearExp.Text) || !Cadenas.strVacio(popTxtRefExp.Text))
                {
                    if (sourceDescripcionExp.Count == 1)
                    {
                        cambiarPopupSinEvento(popTxtDescripcionExp, sourceDescripcionExp[0], new EventHandler(popTxtDescripcionExp_TextChanged));
                        completadoDescExp = true;
                    }
                }
            }

        }

        /// <summary>
        /// Mirror of autocompletarDescripcion for the reference, required context being year or
        /// description text.
        /// </summary>
        private void autocompletarRef()
        {
            if (Cadenas.strVacio(popTxtRefExp.Text)) completadoRefExp = false;
            if (!completadoRefExp)
            {
                if (!Cadenas.strVacio(popTxtYearExp.Text) || !Cadenas.strVacio(popTxtDescripcionExp.Text))
                {
                    if (sourceRefExp.Count == 1)
                    {
                        cambiarPopupSinEvento(popTxtRefExp, sourceRefExp[0], new EventHandler(popTxtRefExp_TextChanged));
                        completadoRefExp = true;
                    }
                }
            }

        }

        /// <summary>
        /// Opens the modal client chooser; -1 means no client was picked. The case boxes are
        /// cleared after the client is set, discarding any case chosen before.
        /// </summary>
        private void btnClientes_Click(object sender, EventArgs e)
        {
            frmSeleccionarFicha ventanaCli = new frmSeleccionarFicha(contexto, frmSeleccionarFicha.tipoSeleccion.SoloClientes, false, false, -1, false, false);

            ventanaCli.ShowInTaskbar = false;
            ventanaCli.ShowIcon = false;
            ventanaCli.StartPosition = FormStartPosition.CenterParent;

            if (ventanaCli.ShowDialog(this) == DialogResult.OK)
            {
                if (ventanaCli.icodcliSeleccionado != -1)
                {
                    seleccionarCliente(ventanaCli.icodcliSeleccionado);
                    limpiarControlesExpediente();
                }
            }
        }

        private void btnExpedientes_Click(object sender, EventArgs e)
        {
            // With a client selected, the chooser is preset to an exact search on that client's
            // name in its "Cliente Principal" column; in every case it is restricted to open
            // cases.
            filtroSelExp filtroSelExp = new filtroSelExp();
            if (icodcliSel.HasValue)
            {
                filtroSelExp.textoABuscar = this.popTxtNomCliente.Text;
                filtroSelExp.itemCombo = "Cliente Principal";
                filtroSelExp.busquedaExacta = true;
            }
            filtroSelExp.estadoExp = "Abierto";
            frmSeleccionarFicha ventanaExp = new frmSeleccionarFicha(contexto, frmSeleccionarFicha.tipoSeleccion.SoloExpedientes, false, false, -1, false, false);

            ventanaExp.ShowInTaskbar = false;
            ventanaExp.ShowIcon = false;
            ventanaExp.StartPosition = FormStartPosition.CenterParent;
            ventanaExp.filtroSelExp = filtroSelExp;

            if (ventanaExp.ShowDialog(this) == DialogResult.OK)
            {
                // Both values must differ from -1; a case is then selected together with its
                // client.
                if (ventanaExp.inumexpSeleccionado != -1 && ventanaExp.iyearSeleccionado != -1)
                    seleccionarExpediente(ventanaExp.inumexpSeleccionado, ventanaExp.iyearSeleccionado);
            }
        }

        /// <summary>
        /// Enter on an exact known description does what its TextChanged does, except that
        /// reference and year are written only when exactly one value remains.
        /// </summary>
        private void popTxtDescripcionExp_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (sourceDescripcionExp.Contains(popTxtDescripcionExp.Text))
                {
                    popupExpSaliente = popTxtDescripcionExp;
                    actualizarListasSource(sender, e);

                    if (sourceRefExp.Count == 1)
                    {
                        cambiarPopupSinEvento(popTxtRefExp, sourceRefExp[0], new EventHandler(popTxtRefExp_TextChanged));
                        completadoRefExp = true;
                    }

                    if (sourceYearExp.Count == 1)
                    {
                        cambiarPopupSinEvento(popTxtYearExp, sourceYearExp[0], new EventHandler(popTxtYearExp_TextChanged));
                        completadoYearExp = true;
                    }

                    comprobarExpedienteSeleccionado();
                    actualizandoSource = false;
                }
            }
        }

        /// <summary>
        /// Both boxes are made editable once the control loads.
        /// </summary>
        private void pnlPopupsCliExpAG_Load(object sender, EventArgs e)
        {
            this.popTxtDescripcionExp.ReadOnly = false;
            this.popTxtNomCliente.ReadOnly = false;
        }

        #endregion Eventos

        #region Funciones Privadas

        /// <summary>
        /// Detaches the name handler, writes the text with the caret at its end, then reattaches
        /// it, so programmatic sync between number and name cannot bounce back and forth.
        /// </summary>
        private void cambiarNombreCliSinEvento(string nuevoValor)
        {
            popTxtNomCliente.TextChanged -= popTxtNomCliente_TextChanged;

            popTxtNomCliente.Text = nuevoValor;
            popTxtNomCliente.SelectionStart = popTxtNomCliente.Text.Length;

            popTxtNomCliente.TextChanged += popTxtNomCliente_TextChanged;
        }

        /// <summary>
        /// Same as cambiarNombreCliSinEvento for the number box.
        /// </summary>
        private void cambiarNumClienteSinEvento(string nuevoValor)
        {
            popTxtNumCliente.TextChanged -= popTxtNumCliente_TextChanged;

            popTxtNumCliente.Text = nuevoValor;
            popTxtNumCliente.SelectionStart = popTxtNumCliente.Text.Length;

            popTxtNumCliente.TextChanged += popTxtNumCliente_TextChanged;
        }

        /// <summary>
        /// Delegate equality compares target and method, so removing a freshly created EventHandler
        /// for the same method removes the one the designer attached.
        /// </summary>
        private void cambiarPopupSinEvento(MNStyle.MNAutoCompleteTextbox textbox, string valor, EventHandler evento_TextChanged)
        {
            textbox.TextChanged -= evento_TextChanged;

            textbox.Text = valor;
            textbox.SelectionStart = textbox.Text.Length;

            textbox.TextChanged += evento_TextChanged;
        }

        /// <summary>
        /// The client labels go bold only while icodcliSel holds a value.
        /// </summary>
        private void resaltarEtiquetasCliente()
        {
            if (icodcliSel.HasValue)
            {
                lblNomCliente.Font = FUENTE_NEGRITA;
                lblNumCliente.Font = FUENTE_NEGRITA;
            }
            else
            {
                lblNomCliente.Font = FUENTE_NORMAL;
                lblNumCliente.Font = FUENTE_NORMAL;
            }
        }

        private void resaltarEtiquetasExpediente(bool resaltar)
        {
            if (resaltar)
            {
                lblYearExp.Font = FUENTE_NEGRITA;
                lblRefExp.Font = FUENTE_NEGRITA;
                lblDescripcionExp.Font = FUENTE_NEGRITA;
            }
            else
            {
                lblYearExp.Font = FUENTE_NORMAL;
                lblRefExp.Font = FUENTE_NORMAL;
                lblDescripcionExp.Font = FUENTE_NORMAL;
            }
        }

        /// <summary>
        /// Empties both client boxes without triggering their handlers and reports the loss of the
        /// client with a null id.
        /// </summary>
        private void limpiarControlesCliente()
        {
            cambiarNumClienteSinEvento("");
            cambiarNombreCliSinEvento("");
            icodcliSel = null;

            resaltarEtiquetasCliente();

            if (clienteSeleccionado != null)
                clienteSeleccionado(this, null);
        }

        /// <summary>
        /// Empties the three case boxes without their TextChanged handlers and reports no case; it
        /// does not rebuild the suggestion lists.
        /// </summary>
        private void limpiarControlesExpediente()
        {
            cambiarPopupSinEvento(popTxtYearExp, "", new EventHandler(popTxtYearExp_TextChanged));
            cambiarPopupSinEvento(popTxtRefExp, "", new EventHandler(popTxtRefExp_TextChanged));
            cambiarPopupSinEvento(popTxtDescripcionExp, "", new EventHandler(popTxtDescripcionExp_TextChanged));

            resaltarEtiquetasExpediente(false);

            if (expedienteSeleccionado != null)
                expedienteSeleccionado(this, null, null);
        }

        /// <summary>
        /// Clients are always loaded; cases only while the case panel is shown, because their
        /// collections exist only then.
        /// </summary>
        private void cargarElementosSources()
        {
            cargarElementosSourcesClientes();
            if (!pnlExpedienteOculto)
                cargarElementosSourcesExpedientes();
        }

        /// <summary>
        /// For each client row with a code and name not seen before, it fills the two catalogs,
        /// relacionClientes and both suggestion lists. When two rows share a code or a name, only
        /// the first is kept; a skipped client can still be selected by id through the database
        /// lookup in seleccionarCliente.
        /// </summary>
        private void cargarElementosSourcesClientes()
        {
            // Cargamos los elementos de clientes
            List<string> camposCli = new List<string>() { "icodcli", "snombrecli", "codigo" };
            DataTable tablaClientes = Modelo.Factorias.Servicios.ServicioBaseDatos.lecturaTablaEmpresa(instancia, numEmpresa, "clientes", camposCli);
            foreach (DataRow filaActual in tablaClientes.Rows)
            {
                int icodcli = System.Convert.ToInt32(filaActual["icodcli"]);
                string snombrecli = System.Convert.ToString(filaActual["snombrecli"]);
                string codigo = System.Convert.ToString(filaActual["codigo"]);

                if (!catalogoNumerosCli.ContainsKey(codigo) && !catalogoNombresCli.ContainsKey(snombrecli))
                {
                    catalogoNumerosCli.Add(codigo, icodcli);
                    catalogoNombresCli.Add(snombrecli, icodcli);

                    relacionClientes.Add(icodcli, new datosCliente(codigo, snombrecli));

                    sourceNumeroCli.Add(codigo);
                    sourceNombreCli.Add(snombrecli);
                }
            }
        }

        /// <summary>
        /// Clone copies only the schema, so datosExp ends up holding just the rows imported below,
        /// which are the cases whose estado is "Abierto".
        /// </summary>
        private void cargarElementosSourcesExpedientes()
        {
            // Cargamos los elementos de expediente
            List<string> camposExp = new List<string>() { "inumexp", "iyear", "srefabogado", "descripcion", "codcliente", "estado" };
            DataTable tablaExpedientes = Modelo.Factorias.Servicios.ServicioBaseDatos.lecturaTablaEmpresa(instancia, numEmpresa, "expedien", camposExp);
            datosExp = tablaExpedientes.Clone();

            foreach (DataRow filaActual in tablaExpedientes.Rows)
            {
                String estado = System.Convert.ToString(filaActual["estado"]);

                // Nos quedamos solo con los abiertos
                if (estado == "Abierto")
                {
                    string inumexp = System.Convert.ToString(filaActual["inumexp"]);
                    string iyear = System.Convert.ToString(filaActual["iyear"]);
                    string srefabogado = System.Convert.ToString(filaActual["srefabogado"]);
                    string descripcion = System.Convert.ToString(filaActual["descripcion"]);
                    string codcliente = System.Convert.ToString(filaActual["codcliente"]);

                    // Example: year "2023", reference "AB12", description "Contrato" give the key
                    // "2023_@_AB12_@_Contrato"; cases with the same three texts share one list.
                    string claveExpediente = getClaveExpediente(iyear, srefabogado, descripcion);

                    if (!relacionExpedientes.ContainsKey(claveExpediente))
                    {
                        List<datosExpediente> unlista = new List<datosExpediente>();
                        unlista.Add(new datosExpediente(inumexp, iyear, srefabogado, descripcion, codcliente));
                        relacionExpedientes.Add(claveExpediente, unlista);
                    }
                    else
                        relacionExpedientes[claveExpediente].Add(new datosExpediente(inumexp, iyear, srefabogado, descripcion, codcliente));

                    // Metemos en cada source el elemento correspondiente
                    if (!sourceYearExp.Contains(iyear))
                        sourceYearExp.Add(iyear);
                    if (!sourceRefExp.Contains(srefabogado))
                        sourceRefExp.Add(srefabogado);
                    if (!sourceDescripcionExp.Contains(descripcion))
                        sourceDescripcionExp.Add(descripcion);
                    // ImportRow keeps every column, estado included, so the DataView filters in
                    // actualizarListasSource can use codcliente.
                    datosExp.ImportRow(filaActual);
                }
            }

        }

        /// <summary>
        /// Funcion que selecciona un cliente a partir del id de cliente.
        /// Si el cliente no se encuentra en el diccionario de clientes se carga de la BBDD
        /// </summary>
        /// <param name="icodcli">Identificador del cliente.</param>
        private void seleccionarCliente(int icodcli)
        {
            // Si esta en el diccionario ya tenemos toda la informacion.
            if (relacionClientes != null && relacionClientes.ContainsKey(icodcli))
            {
                // A client already in the dictionary fills both boxes, becomes the selection and
                // raises the event. Case suggestions are rebuilt only if the case panel is shown
                // and the call does not come from a case selection.
                datosCliente cliente = relacionClientes[icodcli];

                cambiarNumClienteSinEvento(cliente.codigo);
                cambiarNombreCliSinEvento(cliente.nombre);
                icodcliSel = icodcli;

                if (clienteSeleccionado != null)
                    clienteSeleccionado(this, icodcli);

                // Si el panel de expediente es visible, tambien actualizamos los sources
                // correspondientes
                if (!pnlExpedienteOculto && !vieneDeExpediente)
                    actualizarListasSource(this, null);
            }
            else
            {
                // En caso contrario, se carga de la BBDD
                try
                {
                    // Clients not loaded at start are read from the database. Any exception is
                    // logged, the previous boxes and selection stay as they were, and this path
                    // does not rebuild the case suggestions.
                    clientes cliente = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, icodcli, true);

                    cambiarNumClienteSinEvento(cliente.codigo);
                    cambiarNombreCliSinEvento(cliente.snombrecli);
                    icodcliSel = icodcli;

                    if (clienteSeleccionado != null)
                        clienteSeleccionado(this, icodcli);
                }
                catch (Exception ex)
                {
                    // Whichever path ran, the client labels are updated next from icodcliSel.
                    Modelo.Logs.LogManager.RecordError("Error al seleccionar cliente en Time Report: " + ex.ToString());
                }
            }

            // Actualiza el formato de las etiquetas del cliente.
            resaltarEtiquetasCliente();
        }

        /// <summary>
        /// Funcion que selecciona un expediente a partir del id de expediente y año.
        /// Si el expediente no se encuentra en el diccionario de expedientes se carga de la BBDD
        /// </summary>
        /// <param name="inumexp">Identificador del expediente en la BBDD.</param>
        /// <param name="iyear">Año del expediente.</param>
        private void seleccionarExpediente(int inumexp, int iyear)
        {
            // Searches every loaded case for the given number and year, compared as strings. The
            // first match fills the three boxes, bolds the labels, raises the case event, selects
            // or clears its client and returns.
            string inumexpStr = System.Convert.ToString(inumexp);
            string iyearStr = System.Convert.ToString(iyear);
            bool encontrado = false;
            if (relacionExpedientes != null)
            {
                foreach (string clave in relacionExpedientes.Keys)
                {
                    foreach (datosExpediente expActual in relacionExpedientes[clave])
                    {
                        if (expActual.inumexp == inumexpStr && expActual.iyear == iyearStr)
                        {
                            cambiarPopupSinEvento(popTxtYearExp, expActual.iyear, new EventHandler(popTxtYearExp_TextChanged));
                            cambiarPopupSinEvento(popTxtRefExp, expActual.srefabogado, new EventHandler(popTxtRefExp_TextChanged));
                            cambiarPopupSinEvento(popTxtDescripcionExp, expActual.descripcion, new EventHandler(popTxtDescripcionExp_TextChanged));
                            encontrado = true;

                            resaltarEtiquetasExpediente(true);

                            if (expedienteSeleccionado != null)
                                expedienteSeleccionado(this, inumexp, iyear);

                            // Seleccionamos ademas el cliente correspondiente.
                            if (!Cadenas.strVacio(expActual.codcliente))
                            {
                                // Set around the call so seleccionarCliente neither rebuilds the
                                // case suggestions nor lets the client TextChanged handlers run.
                                vieneDeExpediente = true;
                                seleccionarCliente(System.Convert.ToInt32(expActual.codcliente));
                                vieneDeExpediente = false;
                            }
                            else
                            {
                                limpiarControlesCliente();
                            }                            
                            return;
                        }
                    }
                }
            }

            // Si no se ha encontrado o el panel de expediente no es visible, realizamos la seleccion por codigo
            if (!encontrado)
            {
                try
                {
                    // Reached when the case panel is hidden and relacionExpedientes is null, or
                    // when the case was not loaded because it is not open. A failed lookup leaves
                    // the labels normal and logs the error.
                    expedien expediente = Modelo.Factorias.Servicios.ServicioExpedientes.buscarExpediente(instancia, numEmpresa, inumexp, iyear, true);

                    cambiarPopupSinEvento(popTxtYearExp, System.Convert.ToString(expediente.iyear), new EventHandler(popTxtYearExp_TextChanged));
                    cambiarPopupSinEvento(popTxtRefExp, expediente.srefabogado, new EventHandler(popTxtRefExp_TextChanged));
                    cambiarPopupSinEvento(popTxtDescripcionExp, expediente.descripcion, new EventHandler(popTxtDescripcionExp_TextChanged));

                    resaltarEtiquetasExpediente(true);

                    if (expedienteSeleccionado != null)
                        expedienteSeleccionado(this, inumexp, iyear);

                    // Seleccionamos ademas el cliente correspondiente.
                    if (expediente.codcliente != null)
                    {
                        // The client of a case read from the database is selected the same way,
                        // with vieneDeExpediente set for the call.
                        vieneDeExpediente = true;
                        seleccionarCliente((int)expediente.codcliente);
                        vieneDeExpediente = false;
                    }
                    else
                    {
                        limpiarControlesCliente();
                    }
                        
                }
                catch (Exception ex)
                {
                    resaltarEtiquetasExpediente(false);
                    Modelo.Logs.LogManager.RecordError("Error al seleccionar expediente en Time Report: " + ex.ToString());
                }
            }
        }

        /// <summary>
        /// Adds a value only once, so the suggestion lists hold distinct entries.
        /// </summary>
        private void meterEnSource(AutoCompleteStringCollection source, string valor)
        {
            if (!source.Contains(valor))
                source.Add(valor);
        }

        /// <summary>
        /// Clearing popupExpSaliente makes actualizarListasSource rebuild all three case lists,
        /// used when the client changes.
        /// </summary>
        private void actualizarSourcesExp()
        {
            if (!pnlExpedienteOculto)
            {
                this.popupExpSaliente = null;
                this.actualizarListasSource(this, null);
            }
        }

        /// <summary>
        /// Resolves a case only when the year box has text and year, reference and description
        /// together form an exact key. With a client selected, the first case of that key belonging
        /// to the client wins, or none; without one, the first case of the key is taken and its
        /// client selected. The labels and the event always reflect the result, nulls included.
        /// </summary>
        private void comprobarExpedienteSeleccionado()
        {
            string yearExp = popTxtYearExp.Text;
            string numExp = popTxtRefExp.Text;
            string descripcionExp = popTxtDescripcionExp.Text;

            int? inumexp = null;
            int? iyear = null;
            int? icodcli = null;

            if (!Cadenas.strVacio(yearExp))
            {
                // Si hay un numero de expediente en las cajas de texto lo seleccionamos
                string claveExpediente = getClaveExpediente(yearExp, numExp, descripcionExp);
                if (relacionExpedientes != null && relacionExpedientes.ContainsKey(claveExpediente))
                {
                    List<datosExpediente> lista = relacionExpedientes[claveExpediente];

                    if (icodcliSel != null)
                    {
                        // Si hay un cliente seleccionado comprobamos entre los expedientes disponibles cual corresponde con este cliente
                        foreach (datosExpediente expedienteActual in lista)
                        {
                            // The client id is compared as text: client 15 matches a codcliente of
                            // "15".
                            if (System.Convert.ToString(icodcliSel) == expedienteActual.codcliente)
                            {
                                inumexp = System.Convert.ToInt32(expedienteActual.inumexp);
                                iyear = System.Convert.ToInt32(expedienteActual.iyear);
                                icodcli = icodcliSel;
                                break;
                            }
                        }
                    }
                    else
                    {
                        // Si no hay cliente seleccionado nos quedamos con el primero de la lista y seleccionamos ademas 
                        // el cliente de dicho expediente
                        datosExpediente expediente = lista[0];
                        inumexp = System.Convert.ToInt32(expediente.inumexp);
                        iyear = System.Convert.ToInt32(expediente.iyear);
                        if (!Cadenas.strVacio(expediente.codcliente))
                            icodcli = System.Convert.ToInt32(expediente.codcliente);
                    }

                    if (icodcli != null)
                    {
                        // The client is selected even when it is already the current one, so
                        // clienteSeleccionado is raised again.
                        vieneDeExpediente = true;
                        seleccionarCliente((int)icodcli);
                        vieneDeExpediente = false;
                    }
                }
            }

            // Resaltamos las etiquetas si se ha seleccionado un expediente.
            resaltarEtiquetasExpediente(inumexp != null && iyear != null);

            if (expedienteSeleccionado != null)
                expedienteSeleccionado(this, inumexp, iyear);
        }

        private string getClave(string iyear, string expediente)
        {
            return iyear + "###" + expediente;
        }

        private string getClaveExpediente(string iyear, string expediente, string descripcion)
        {
            // Joins the three texts with "_@_"; the same function builds the keys at load and the
            // lookup keys, so both must keep this format.
            return iyear + "_@_" + expediente + "_@_" + descripcion;
        }

        /// <summary>
        /// Escapa un valor para usarlo dentro de un literal LIKE de un filtro de DataView.
        /// </summary>
        private string escaparFiltroLike(string valor)
        {
            // Wraps *, %, [ and ] in brackets so DataView LIKE takes them literally, and doubles
            // single quotes so the literal stays closed. Example: "50%" becomes "50[%]" and "a'b"
            // becomes "a''b".
            StringBuilder sb = new StringBuilder();
            foreach (char c in valor)
            {
                if (c == '*' || c == '%' || c == '[' || c == ']')
                    sb.Append('[').Append(c).Append(']');
                else if (c == '\'')
                    sb.Append("''");
                else
                    sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Funcion que borra lo que haya en el textbox en caso de que no este en la lista de datos
        /// y ademas trata de autocompletar el texbox si hay solo un elemento en la lista.
        /// </summary>
        /// <param name="textbox">Textbox a tratar.</param>
        /// <param name="source">Datos del textbox.</param>
        private void adaptarTextBox(MNStyle.MNAutoCompleteTextbox textbox, AutoCompleteStringCollection source)
        {
            // Quitamos lo que haya en el textbox si no esta en el source
            if (!Cadenas.strVacio(textbox.Text) && !source.Contains(textbox.Text))
                textbox.Text = "";

            // Rellenamos la caja de texto si solo hay una opcion posible y no es el que hemos tocado (popupExpSaliente)
            if (source.Count == 1 && textbox != popupExpSaliente)
                textbox.Text = source[0];
        }

        #endregion Funciones Privadas

        #region Eventos Publicos

        /// <summary>
        /// icodcli is null when no client is selected.
        /// </summary>
        public delegate void ClienteSeleccionadoHandler(object sender, int? icodcli);

        /// <summary>
        /// Evento lanzado cuando el control selecciona un cliente.
        /// </summary>
        public event ClienteSeleccionadoHandler clienteSeleccionado;

        /// <summary>
        /// Both values are null when the boxes do not resolve to a case.
        /// </summary>
        public delegate void ExpedienSeleccionadoHandler(object sender, int? inumexp, int? iyear);

        /// <summary>
        /// Evento lanzado cuando el control selecciona un expediente.
        /// </summary>
        public event ExpedienSeleccionadoHandler expedienteSeleccionado;

        #endregion Eventos Publicos
    }
}
