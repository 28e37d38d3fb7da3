/*
 * Runs a dialog where the user picks a client record (tab 0) or a case file (tab 1) and can link
 * that choice to an existing activity or set up a new one. The chosen codes go back to the caller
 * through fields such as icodcliSeleccionado, inumexpSeleccionado and iyearSeleccionado, plus
 * DialogResult. Filter setup builds the quick-filter and state options, and typing restarts
 * tmrFiltrar so aplicarFiltro runs on its tick. Accepting runs tiempoExcedidoTR, then seleccionar
 * or seleccionarMultiple, which use filaSeleccionada and asociarAActuacionODocumentacion. On
 * closing, filter and window settings are written to registry keys, and FichaSeleccionada is
 * raised if a selection was made.
 */
using Comun.Auxiliar;
using Comun.Seleccion;
using Controles.IxraLix;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using Modelo.Entidades;
using Modelo.Conversores;
using Modelo.DAOs.Factorias;
using Comun.AppContext;
using Modelo;

using Modelo.Configuracion;
using Comun.Correo;
using Modelo.Logs;
using Modelo.Servicios.ServicioClientes;
using Modelo.Servicios.ServicioOportunidades;
using static Modelo.Servicios.ServicioClientes.ServicioClientes;
using Comun.Fichas;
using Modelo.DAOs;
using static Modelo.Servicios.ServicioComun.ServicioComun;
using Modelo.Servicios;
using Modelo.Factorias;
using Modelo.Gestor;
using PlantillasPDF;

namespace Comun
{
    using static Modelo.Factorias.Servicios;
    public partial class frmSeleccionarFicha : Controles.IxraLix.MNMainForm, Comun.Auxiliar.IRefrescable
    {
        /// <summary>
        /// Fills the case-file filter combo with key/label pairs, one per searchable field. The
        /// empty key is the "all" entry. Entries appear in the order they are added, and
        /// FormClosing saves cmbFiltroExp.SelectedIndex. Adding or dropping a conditional entry
        /// therefore shifts which option a saved index brings back.
        /// </summary>
        public void CargarFiltroRapidoExp()
        {
            var opciones = new Dictionary<string, string>();

            opciones.Add("expediente", CODIGO_CLI);
            opciones.Add("scliente", AppContext.AppContext.EtiquetasIni.EtiqClientes(false) + " Principal");
            opciones.Add("", AppContext.AppContext.EtiquetasIni.EtiqClientes(true) + (Modelo.Configuracion.EtiquetasIni.GeneroPorTipoCliente(Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Cliente) == Modelo.Configuracion.EtiquetasIni.Generos.Fem ? " (Todas)" : " (Todos)"));

            // These opposing-party, own-representative, case-number and NIG entries exist only in
            // the procuradores and abogados program versions. Dictionary.Add throws on a repeated
            // key, so every key added here must be unique.
            if (Modelo.Configuracion.ObtenerConfiguracion.versionPrograma == ObtenerConfiguracion.version.procuradores || Modelo.Configuracion.ObtenerConfiguracion.versionPrograma == ObtenerConfiguracion.version.abogados)
            {
                if (configuracion.bverficcont==1)
                {
                    opciones.Add("scontrario", "Contrario");
                }
                // "Procurador propio" needs both the procuradores version and bverficproc set to
                // 1. "Abogado propio" below follows the same rule with the abogados version and
                // bverficabog.
                if (Modelo.Configuracion.ObtenerConfiguracion.versionPrograma == ObtenerConfiguracion.version.procuradores && configuracion.bverficproc ==1)
                    opciones.Add("procuradorpropio", "Procurador propio");

                if (Modelo.Configuracion.ObtenerConfiguracion.versionPrograma == ObtenerConfiguracion.version.abogados && configuracion.bverficabog == 1)
                    opciones.Add("abogadopropio", "Abogado propio");

                opciones.Add("abogadocontrario", "Abogado Contrario");
                opciones.Add("procuradorcontrario", "Procurador Contrario");
                opciones.Add("snumasunto", "Nº de Autos");
                opciones.Add("nig", "NIG");

            }
            opciones.Add("srefabogado", "Ref. Propia");
            opciones.Add("srefcliente", "Ref. Cliente");
            opciones.Add("descripcion", "Descripción");
            opciones.Add("stipoexpediente", "Tipo Expediente");
            opciones.Add("susuario", Modelo.Configuracion.EtiquetasIni.GetInstance(instancia).cliUsuario);

            // Binding a dictionary through a BindingSource exposes KeyValuePair items. That is why
            // the label is "Value" and the selected value is "Key".
            this.cmbFiltroExp.DataSource = new BindingSource(opciones, null);
            this.cmbFiltroExp.DisplayMember = "Value";
            this.cmbFiltroExp.ValueMember = "Key";
        }

        /// <summary>
        /// Builds the default quick filters for the case-file panel, then lets the panel load any
        /// saved filters from the database and keeps the defaults only if nothing was stored. It
        /// also adds the state filters and, when occupancy management is on, an occupancy filter.
        /// Finally it restores the saved settings from the per-type registry key.
        /// </summary>
        private void crearFiltrosRapidos()
        {
            List<FiltroDataTable> filtrosRapidos = new List<FiltroDataTable>();

            filtrosRapidos.Add(new FiltroDataTable(CODIGO_CLI, "expediente", Modelo.Servicios.ServicioComun.ServicioComun.TipoFiltroRapido.Numero));
            filtrosRapidos.Add(new FiltroDataTable("Ref. Propia", "srefabogado"));
            filtrosRapidos.Add(new FiltroDataTable("Descripción", "descripcion"));
            filtrosRapidos.Add(new FiltroDataTable("Cliente Principal", "scliente"));
            filtrosRapidos.Add(new FiltroDataTable("Ref. Cliente", "srefcliente"));
            filtrosRapidos.Add(new FiltroDataTable(AppContext.AppContext.EtiquetasIni.TipExpTitulo, "stipoexpediente"));
            filtrosRapidos.Add(new FiltroDataTable(Modelo.Configuracion.EtiquetasIni.GetInstance(instancia).cliUsuario, "susuario"));
            // The key, subkey, instance, company and operator are set first so that
            // CargarFiltroBD(true) runs with them already in place.
            this.pnlFiltroMultipleExpediente.FiltroPersonalizable = true;
            this.pnlFiltroMultipleExpediente.ClaveFiltro = ((ClaveFiltrosRapidos)Modelo.Gestor.ClaveFiltrosRapidos.Comun).ToDescription();
            this.pnlFiltroMultipleExpediente.SubClaveFiltro = ((ClaveFiltrosRapidos)Modelo.Gestor.ClaveFiltrosRapidos.FrmSeleccionarFicha).ToDescription();
            this.pnlFiltroMultipleExpediente.Instancia = this.instancia;
            this.pnlFiltroMultipleExpediente.NumEmpresa = this.numEmpresa;
            this.pnlFiltroMultipleExpediente.Operador = this.operador;
            this.pnlFiltroMultipleExpediente.CargarFiltroBD(true);

            //corregir cualquier clave incorrecta
            var indexCampoCorrecto = this.pnlFiltroMultipleExpediente.FiltrosBuscar.FindIndex(a => a.ID == "usuario");
            // FindIndex returns -1 when no saved filter has ID "usuario". Only the first match has
            // its first field changed to the "susuario" column used by the defaults.
            if (indexCampoCorrecto > -1)
                this.pnlFiltroMultipleExpediente.FiltrosBuscar[indexCampoCorrecto].Campos[0] = "susuario";

            // When FiltrosBuscar is null, "?.Count == 0" is false, so the null list is kept. Only
            // an empty list is replaced by the defaults built above.
            pnlFiltroMultipleExpediente.FiltrosBuscar = pnlFiltroMultipleExpediente.FiltrosBuscar?.Count == 0 ? filtrosRapidos : pnlFiltroMultipleExpediente.FiltrosBuscar;

            string[] estados = Modelo.Factorias.Servicios.Estados.ObtenerListaEstados(instancia, numEmpresa, "Expedientes");
            List<FiltroConsulta> filtrosEstado = new List<FiltroConsulta>();

            filtrosEstado.AddRange(estados.Select(item => new FiltroConsulta(item, $"estado like '{item}'")));
            filtrosEstado.Add(new FiltroConsulta("Todos", ""));

            pnlFiltroMultipleExpediente.FiltrosConsultaEtiqueta = "Estado";
            pnlFiltroMultipleExpediente.FiltrosConsulta = filtrosEstado;

            // "Libre" counts a null occupancy as free. For example, 99.5 falls under "Libre" and
            // 100 under "Completo". "Todas" applies no condition.
            if (GestionOcupacion)
            {
                List<FiltroConsulta> filtroOcupacion = new List<FiltroConsulta>()
                {
                    new FiltroConsulta("Libre", "(porcentajeocupacion is null or porcentajeocupacion < 100)"),
                    new FiltroConsulta("Completo", "(porcentajeocupacion >=100)"),
                    new FiltroConsulta("Todas", "")
                };

                this.pnlFiltroMultipleExpediente.EtiquetaFiltroConsultaAdicional = "Ocupación";
                this.pnlFiltroMultipleExpediente.ListaFiltroConsultaAdicional = filtroOcupacion;
            }

            // There is one registry key per selection type. For example, tipo SoloClientes gives
            // "Comun\SelecionarFicha\SoloClientes", since ToString on an enum returns the member
            // name.
            var claveFiltros = "Comun\\SelecionarFicha\\" + this.tipo.ToString();


            this.pnlFiltroMultipleExpediente.ClaveRegistro = claveFiltros;
            // Whether the typed search text is restored as well depends on
            // GuardarCriterioTextoFiltrosRapidos.
            this.pnlFiltroMultipleExpediente.CargarFiltroRegistro(new OpcionesGuardarRegistro() { GuardarTextoBusqueda = this.GuardarCriterioTextoFiltrosRapidos });
        }
        /// <summary>
        /// Resets the advanced panel to create a new activity. The date is fechaActuacion, or the
        /// current time when none is given. The duration is zero, and start and end both get the
        /// same time of day. The user list is rebuilt for subusu, and the expedient checkbox shows
        /// only when esCliente is true.
        /// </summary>
        private void AplicarEstiloVisualPnlOpcionesAvanzadas(int subusu, bool esCliente, DateTime? fechaActuacion = null)
        {
            DateTime ahora = fechaActuacion ?? DateTime.Now;
            pnlOpcionesAvanzadas.dtpFecha.Value = ahora;
            pnlOpcionesAvanzadas.txtTiempo.Text = "00:00:00";
            string hora = ahora.ToString("HH:mm:ss");
            pnlOpcionesAvanzadas.txtHoraFin.Text = hora;
            pnlOpcionesAvanzadas.txtHoraInicio.Text = hora;
            // usuarios is filled in step with cmbUsuario. Later code reads
            // usuarios[cmbUsuario.SelectedIndex], so the list and the combo must stay aligned. The
            // panel gets the same list reference below.
            usuarios = new List<int>();
            rellenarListaUsuarios(instancia, numEmpresa, pnlOpcionesAvanzadas.cmbUsuario, usuarios, subusu);
            this.pnlOpcionesAvanzadas.usuariosCombo = usuarios;

            subusuSeleccionado = subusu;
            pnlOpcionesAvanzadas.pnlDatosAvanzadosActuacion.Visible = true;
            pnlOpcionesAvanzadas.pnlEditar.Visible = true;
            pnlOpcionesAvanzadas.pnlCheckExpediente.Visible = esCliente;

            opcionEscogida = panelAsociarOpcion.crearNueva;
        }
        /// <summary>
        /// Creates a client named after the trimmed filter text and returns it as the selection.
        /// The type comes from equivalenciasCombo at the index of cmbTipoCliente when its panel is
        /// visible, or of cmbTipoBD otherwise. On any exception the error is logged and shown, and
        /// the form stays open with no selection.
        /// </summary>
        private void CrearFichaYSeleccionar()
        {
            Modelo.Entidades.clientes ficha = new Modelo.Entidades.clientes();
            ficha.snombrecli = this.txtFiltroCliente.Text.Trim();
            try
            {

                ServicioClientes.tipoCliente tipoSeleccionado = equivalenciasCombo[pnlTipoCliente.Visible ? cmbTipoCliente.SelectedIndex : cmbTipoBD.SelectedIndex];
                icodcliSeleccionado = servicioClientes.crearCliente(instancia, numEmpresa, ficha, tipoSeleccionado);
                seleccionRealizada = true;
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                LogManager.RecordError("Error al crear cliente automáticamente en selección de ficha desde agenda", ex);
                System.Windows.Forms.MessageBox.Show("Se ha producido un error al intentar crear y seleccionar automáticamente la ficha", "Error en creación de ficha", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Sets the selection column of every row in the clicked grid to the header checkbox state.
        /// The sender must be a GarraNix.
        /// </summary>
        private void grid_OnCheckBoxHeaderColumnClicked(object sender, bool seleccionar)
        {
            var miGrid = ((GarraNix)sender);

            foreach (DataGridViewRow dtRow in miGrid.Rows)
            {
                dtRow.Cells[COLUMNA_SELECCION_MULTIPLE].Value = seleccionar;
            }
        }

        /// <summary>
        /// The advanced-panel controls follow the checkbox only when the panel exists, but
        /// btnOpcionesAvanzadas is also tied to that check. Unchecking leaves opcionEscogida
        /// unchanged; only checking sets it to crearNueva.
        /// </summary>
        private void cmbCrearActuacion_CheckedChanged(object sender, EventArgs e)
        {
            bool checked_ = cmbCrearActuacion.Checked;
            if (pnlOpcionesAvanzadas != null)
            {
                this.pnlOpcionesAvanzadas.chkRealizada.Enabled = checked_;
                this.pnlOpcionesAvanzadas.chkAgenda.Enabled = checked_;
                this.pnlOpcionesAvanzadas.pnlDatosAvanzadosActuacion.Enabled = checked_;
                this.pnlOpcionesAvanzadas.cmbUsuario.Enabled = checked_;
                this.btnOpcionesAvanzadas.Enabled = checked_;
            }

            if (checked_)
                opcionEscogida = panelAsociarOpcion.crearNueva;
        }

        /// <summary>
        /// Like the other option checkboxes, only the checked state changes opcionEscogida.
        /// </summary>
        private void cmbAsociarExistente_CheckedChanged(object sender, EventArgs e)
        {
            if (cmbAsociarExistente.Checked) opcionEscogida = panelAsociarOpcion.asociarExistente;
        }

        /// <summary>
        /// The Down arrow moves focus from the filter box into the results grid.
        /// </summary>
        private void txtFiltroExp_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
                this.ActiveControl = gridExpedientes;
        }

        private void txtFiltroCliente_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
                this.ActiveControl = gridClientes;
        }

        /// <summary>
        /// Puts the initially typed text in front of the filter and leaves the caret after it. For
        /// example, "Ga" with an empty box gives "Ga" with the caret at position 2.
        /// </summary>
        private void frmSeleccionarFicha_Shown(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtIniTecleado))
                return;
            txtFiltroCliente.Text = txtIniTecleado + txtFiltroCliente.Text;
            txtFiltroCliente.SelectionStart = txtIniTecleado.Length;
        }

        private void cmbAsociarADocumentacion_CheckedChanged(object sender, EventArgs e)
        {
            if (cmbAsociarADocumentacion.Checked) opcionEscogida = panelAsociarOpcion.asociarDocumentacion;
        }

        /// <summary>
        /// formLoadFinalizado is set only after Inicializar and the caption have finished.
        /// </summary>
        private void frmPrincipal_Load(object sender, EventArgs e)
        {
            Inicializar();
            this.btnEmpresa.Text = string.Format("Empresa {0}", numEmpresa);
            formLoadFinalizado = true; 
        }

        /// <summary>
        /// The time-report limit is checked first; when it is exceeded, nothing is selected and the
        /// form stays open.
        /// </summary>
        private void btnSeleccionar_Click(object sender, EventArgs e)
        {
            if (this.tiempoExcedidoTR())
                return;

            if (!esCargaDatosExternos)
                seleccionar();
            else
                seleccionarMultiple();
        }

        /// <summary>
        /// Returns true, after a warning, only when all of these hold: the panel exists, "create
        /// activity" and "done" are checked, time report is enabled and on by default, and the
        /// operator is a non-supervisor with the hour limit active. The chosen user code must also
        /// be positive, and that user's recorded total for today plus the entered duration must
        /// exceed 28800, which is eight hours in seconds. For example, 27000 recorded plus 2700
        /// entered gives 29700, which blocks.
        /// </summary>
        private bool tiempoExcedidoTR()
        {
            if ((this.pnlOpcionesAvanzadas != null) && cmbCrearActuacion.Checked)
            {
                if (pnlOpcionesAvanzadas.chkRealizada.Checked && (configuracion.bVerTimeReport && configuracion.bTimeReportPorDefecto))
                {
                    if (!operador.EsSupervisor && operador.bActivarLimiteHorasActuacionTR)
                    {
                        int codUsuarioTR = usuarios[pnlOpcionesAvanzadas.cmbUsuario.SelectedIndex];
                        if (codUsuarioTR > 0)
                        {
                            DateTime fechaActuacion = DateTime.Now;
                            var totalHorasSegundos = Modelo.Factorias.Servicios.ServicioHistorial.obtenerActuacionesUsuario(instancia, numEmpresa, codUsuarioTR, fechaActuacion);
                            // A null text is treated as "0".
                            var timeIntro = Fechas.timeToInt(this.pnlOpcionesAvanzadas.txtTiempo.Text ?? "0");
                            var limite8horas = 28800;
                            if (totalHorasSegundos + timeIntro > limite8horas)
                            {
                                MessageBox.Show(Modelo.Factorias.Servicios.ServicioHistorial.LIMITE_8HORAS_TR, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Tab 0 reads icodcli and tab 1 reads inumexp, iyear and the optional linea. Multiple mode
        /// needs a non-empty selected collection, and single mode needs a highlighted row. When the
        /// association step fails, the codes are reset to -1 and DialogResult goes back to None.
        /// This overrides the Cancel set inside asociarAActuacionODocumentacion, so the form stays
        /// open.
        /// </summary>
        private void seleccionar()
        {
            switch (tabTipos.SelectedIndex)
            {
                case 0:
                    if ((seleccionMultiple && clientesSeleccionados.Count != 0) || (!seleccionMultiple && gridClientes.SelectedRows.Count >= 1))
                    {
                        var filaCliente = filaSeleccionada(gridClientes);
                        icodcliSeleccionado = Convert.ToInt32(filaCliente.Cells["icodcli"].Value);
                        this.seleccionRealizada = true;
                        if (!this.asociarAActuacionODocumentacion())
                        {
                            icodcliSeleccionado = -1;
                            this.DialogResult = DialogResult.None;
                        }
                        else
                        {
                            this.DialogResult = DialogResult.OK;
                            this.Close();
                        }
                    }
                    else
                        MessageBox.Show("Seleccione una ficha.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;
                case 1:
                    if ((seleccionMultiple && expedientesSeleccionados.Count != 0) || (!seleccionMultiple && gridExpedientes.SelectedRows.Count >= 1))
                    {
                        // For case files, OK is set before the association step and undone to None
                        // if that step fails.
                        this.DialogResult = DialogResult.OK;
                        var filaExpediente = filaSeleccionada(gridExpedientes);
                        inumexpSeleccionado = Convert.ToInt32(filaExpediente.Cells["inumexp"].Value);
                        iyearSeleccionado = Convert.ToInt32(filaExpediente.Cells["iyear"].Value);
                        // The line is 0 when the grid has no "linea" column or the cell is null.
                        iLineaSeleccionada = gridExpedientes.Columns.Contains("linea") ? Convert.ToInt32(filaExpediente.Cells["linea"]?.Value ?? 0) : 0;
                        this.seleccionRealizada = true;
                        if (!this.asociarAActuacionODocumentacion())
                        {
                            this.DialogResult = DialogResult.None;
                            inumexpSeleccionado = -1;
                            iyearSeleccionado = -1;
                            this.seleccionRealizada = false;
                        }
                        else
                            this.Close();
                    }
                    else
                        MessageBox.Show("Seleccione una ficha.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;
            }
        }
        /// <summary>
        /// When no row is marked in multiple mode, this falls back to the highlighted row, and it
        /// returns null when none is highlighted. The DataRowView cast needs the grid to be bound
        /// to a DataView.
        /// </summary>
        private DataGridViewRow filaSeleccionada(DataGridView grid)
        {
            // In multiple selection mode the first marked row is used; otherwise the highlighted row.
            if (seleccionMultiple)
            {
                foreach (DataGridViewRow fila in grid.Rows)
                {
                    if (esColumnaSelMarcada(((DataRowView)fila.DataBoundItem).Row))
                        return fila;
                }
            }
            return grid.SelectedRows.Count > 0 ? grid.SelectedRows[0] : null;
        }
        /// <summary>
        /// Closes with OK without reading any row.
        /// </summary>
        private void seleccionarMultiple()
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// Clearing the cached expedientes and the last advanced filter makes
        /// CargarTablaExpedientes load fresh data. The optional inumexp/iyear pair is passed on so
        /// that row can be selected.
        /// </summary>
        private void recargarDatosExp(int? seleccionarInumexp = null, int? seleccionarIyear = null)
        {
            this.expedientes = null;
            this.UltimoFiltroRapidoAvanzado = null;
            this.CargarTablaExpedientes(seleccionarInumexp, seleccionarIyear);
        }

        /// <summary>
        /// Returns false only when the panel is shown, "associate existing" is checked and the user
        /// leaves the activity picker without a valid choice. In that case it also clears
        /// seleccionRealizada and sets Cancel. In every other case it returns true.
        /// </summary>
        private bool asociarAActuacionODocumentacion()
        {
            if (mostrarPanelAsociar != MostrarPanelAsociar.NoMostrar)
            {
                // With no advanced panel, -1 is stored as the user.
                subusuSeleccionado = pnlOpcionesAvanzadas == null ? -1 : usuarios[pnlOpcionesAvanzadas.cmbUsuario.SelectedIndex];
                if (cmbAsociarExistente.Checked)
                {
                    // When no client code is set, the case number stands in as the code. A year of
                    // -1 becomes null, so icodcliSeleccionado 15 with iyearSeleccionado -1 passes
                    // 15 and null.
                    int icodcli = icodcliSeleccionado == -1 ? inumexpSeleccionado : icodcliSeleccionado;
                    int? iyear = iyearSeleccionado == -1 ? (int?)null : iyearSeleccionado;
                    frmSeleccionActuacion frmActuaciones = new frmSeleccionActuacion(instancia, numEmpresa, operador, icodcli, iyear, false);
                    frmActuaciones.ShowDialog();
                    // An activity counts as picked only when the returned date is not
                    // DateTime.MinValue and the line is not -1.
                    if (frmActuaciones.dfechaactSeleccionado != DateTime.MinValue && frmActuaciones.lineaactSeleccionado != -1)
                    {
                        dfechaactSeleccionado = frmActuaciones.dfechaactSeleccionado;
                        lineaactSeleccionado = frmActuaciones.lineaactSeleccionado;
                        this.DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        this.seleccionRealizada = false;
                        this.DialogResult = DialogResult.Cancel;
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Clearing seleccionRealizada keeps FormClosing from raising FichaSeleccionada.
        /// </summary>
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.seleccionRealizada = false;
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Lets the user pick one of their own open tasks instead of a record. The operator is
        /// mapped to a user code and that user's tasks are loaded; an info message appears when
        /// there are none. A confirmed pick is looked up and its client and task codes are stored.
        /// seleccionRealizada is not changed here.
        /// </summary>
        private void btnMisTareas_Click(object sender, EventArgs e)
        {
            var codUsuario = Modelo.Factorias.Servicios.ServicioOperador.obtenerCodUsuarioDelOperador(instancia, numEmpresa, operador.CodOpe);
            DataTable tareas = Modelo.Factorias.Servicios.ServicioOportunidades.obtenerOportunidadesUsuario(instancia, numEmpresa, codUsuario, true, Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad.Tareas);
            if (tareas.Rows.Count == 0)
            {
                MessageBoxHelper.ShowInfo("No hay ninguna tarea seleccionable");
            }
            else
            {
                using (var frmAux = new frmSelOporServicio(this.instancia, this.numEmpresa, this.configuracion, this.operador, tareas, true, true, false))
                {
                    if (frmAux.ShowDialog() == DialogResult.OK)
                    {
                        var oporSel = frmAux.OporSeleccionada;
                        if (oporSel != null)
                        {
                            var oportunidad = Modelo.Factorias.Servicios.ServicioOportunidades.buscarOportunidad(this.instancia, this.numEmpresa, oporSel.Value);
                            if (oportunidad != null)
                            {
                                this.icodcliSeleccionado = oportunidad.icodcli;
                                this.icodoporSeleccionado = oportunidad.icodopor;
                                // When this form is shown with ShowDialog, assigning a non-None
                                // DialogResult closes it.
                                this.DialogResult = DialogResult.OK;
                            }
                            else
                                MessageBoxHelper.ShowError("No se ha encontrado la tarea seleccionada");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Nothing is saved or raised when the initial load was blocked or the data came from
        /// outside. Combo indexes are stored only when something is selected (index ≥ 0). The
        /// filter texts are skipped when NoCargarRegistro is set.
        /// </summary>
        private void frmPrincipal_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!this.bloquearCargaInicial && !esCargaDatosExternos)
            {
                if (!NoCargarRegistro)
                {
                    Modelo.Configuracion.Registro.modificarClave(CarpetaRegistroCliente, ClaveTextoFiltro, this.txtFiltroCliente.Text);
                    Modelo.Configuracion.Registro.modificarClave(CarpetaRegistroExpedientes, ClaveTextoFiltro, this.txtFiltroExp.Text);
                }

                if (cmbFiltroCliente.SelectedIndex >= 0) Modelo.Configuracion.Registro.modificarClave(CarpetaRegistroCliente, ClaveComboFiltro, this.cmbFiltroCliente.SelectedIndex);
                Modelo.Configuracion.Registro.modificarClave(CarpetaRegistroCliente, ClaveBusquedaExacta, this.chkCoincidenciaExactaCliente.Checked ? 1 : 0);
                // The client-type index is saved only for SoloClientes and not for the own-worker
                // case, and only when the registry is in use or CargarFiltroTipoCliente forces it.
                if (tipo == tipoSeleccion.SoloClientes && !this.esPropioTrabajador && (!NoCargarRegistro || CargarFiltroTipoCliente)) Modelo.Configuracion.Registro.modificarClave(CarpetaRegistroCliente, ClaveRegComboSel, this.cmbTipoCliente.SelectedIndex);
                if (tipo == tipoSeleccion.Todos && !this.esPropioTrabajador) Modelo.Configuracion.Registro.modificarClave(CarpetaRegistroGlobal, ClaveComboTipoBD, this.cmbTipoBD.SelectedIndex);
                if (cmbFiltroExp.SelectedIndex >= 0) Modelo.Configuracion.Registro.modificarClave(CarpetaRegistroExpedientes, ClaveComboFiltro, this.cmbFiltroExp.SelectedIndex);
                Modelo.Configuracion.Registro.modificarClave(CarpetaRegistroExpedientes, ClaveBusquedaExacta, this.chkCoincidenciaExactaExp.Checked ? 1 : 0);
                if (cmbEstadoExp.SelectedIndex >= 0) Modelo.Configuracion.Registro.modificarClave(CarpetaRegistroExpedientes, ClaveComboEstado, this.cmbEstadoExp.SelectedIndex);
                Modelo.Configuracion.Registro.modificarClave(CarpetaRegistroExpedientes, ClaveTextoAño, Convert.ToInt32(this.nmrAñoExp.Value));
                Modelo.Configuracion.Registro.modificarClave(CarpetaRegistroExpedientes, ClaveCheckAño, this.chkAñoExp.Checked ? 1 : 0);
                Modelo.Configuracion.Registro.modificarClave(CarpetaRegistroGlobal, ClaveEstadoVentana, (int)this.WindowState);
                // Unlike the other flags, this one is stored as the string "1" or "0".
                Modelo.Configuracion.Registro.modificarClave(CarpetaRegistroGlobal, ClaveSeleccionMultiple, this.mnuActuacionBloque.Checked ? "1" : "0");

                // Size is saved only when not maximized, so the normal size is what gets restored.
                if (this.WindowState != FormWindowState.Maximized)
                {
                    Modelo.Configuracion.Registro.modificarClave(CarpetaRegistroGlobal, ClaveAnchuraVentana, this.Width);
                    Modelo.Configuracion.Registro.modificarClave(CarpetaRegistroGlobal, ClaveAlturaVentana, this.Height);
                }
                Modelo.Configuracion.Registro.modificarClave(CarpetaRegistroGlobal, ClaveCheckActuaciones, cmbAsociarExistente.Checked ? 1 : 0);

                if (pnlOpcionesAvanzadas != null)
                {
                    Modelo.Configuracion.Registro.modificarClave(CarpetaRegistroGlobal, ClaveCheckAsociarExpedientes, this.pnlOpcionesAvanzadas.chkAsociarATodosSusExpedientes.Checked ? 1 : 0);
                    // The mode is stored as 1 for link-and-copy attachments, 2 for copy to mail,
                    // and 0 otherwise.
                    if (this.pnlOpcionesAvanzadas.radEnlazarYCopiarAdjuntos.Checked)
                        Modelo.Configuracion.Registro.modificarClave(CarpetaRegistroGlobal, ClaveRadModo, 1);
                    else if (this.pnlOpcionesAvanzadas.radCopiarAlCorreo.Checked)
                        Modelo.Configuracion.Registro.modificarClave(CarpetaRegistroGlobal, ClaveRadModo, 2);
                    else
                        Modelo.Configuracion.Registro.modificarClave(CarpetaRegistroGlobal, ClaveRadModo, 0);
                }
                // The event is raised last, after all settings are saved, with the clients or the
                // case files depending on the active tab.
                if (seleccionRealizada && FichaSeleccionada != null)
                {
                    SeleccionFichaEventArgs selArgs = null;
                    if (tabTipos.SelectedIndex == 0)
                        selArgs = new SeleccionFichaEventArgs(this.clientesSeleccionados);
                    else
                        selArgs = new SeleccionFichaEventArgs(this.expedientesSeleccionados);

                    FichaSeleccionada.Invoke(this, selArgs);
                }
            }
        }

        /// <summary>
        /// Each text change restarts this timer, so filtering runs only after typing pauses for the
        /// timer interval.
        /// </summary>
        private void tmrFiltrar_Tick(object sender, EventArgs e)
        {
            this.aplicarFiltro();
        }

        /// <summary>
        /// Swapping marca and tempMarca lets each tab keep its own value across switches. The
        /// pending filter timer is stopped before reloading, so it cannot fire on the old tab.
        /// </summary>
        private void tabTipos_SelectedIndexChanged(object sender, EventArgs e)
        {
            var tempMarca = this.tempMarca;
            this.tempMarca = this.marca;
            this.marca = tempMarca;

            this.tmrFiltrar.Stop();
            this.CargarDatos();
        }

        /// <summary>
        /// Choosing the Expedientes item moves to the files tab. Any other item clears the cached
        /// clients and moves to the client tab. Both paths reset the selection counters and reload.
        /// From the agenda, or with the own-worker filter, an own-worker list with rows is selected
        /// at once.
        /// </summary>
        private void cmbTipoCliente_SelectedIndexChanged(object sender, EventArgs e)
        {
            System.Windows.Forms.ComboBox combo = (System.Windows.Forms.ComboBox)sender;
            if (combo.Items[combo.SelectedIndex].ToString() == Expedientes)
                tabTipos.SelectedIndex = 1;
            else
            {
                clientes = null;
                tabTipos.SelectedIndex = 0;
                MostrarColumnasClientePorOperador();
            }
            this.MoverPanelTipoBD(tabTipos.SelectedIndex);
            this.numeroClientesSeleccionados = 0;
            this.numeroExpedientesSeleccionados = 0;
            this.lbSeleccionadosCli.Text = this.lbSeleccionadosExp.Text = "Registros Seleccionados: 0";
            this.CargarDatos();
            combo.Focus();
            if ((desde == desdeModulo.Agenda || MostrarFiltroPropio) && esPropioTrabajador && gridClientes.Rows.Count > 0)
                seleccionar();

            // The dashboard button shows only from the agenda, with the client dashboard enabled,
            // and when the selected item text is not "Expediente".
            this.btnAbrirDashboard.Visible = desde == desdeModulo.Agenda && Comun.AppContext.AppContext.configuracion.bverdashboardcliente && combo.Items[combo.SelectedIndex].ToString() != "Expediente";

        }

        /// <summary>
        /// With delayed loading on, the cached clients are dropped so filtering reloads them.
        /// </summary>
        private void cmbFiltroCliente_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cargaRetardada)
            {
                this.clientes = null;
            }
            this.filtrarClientes();
        }

        private void chkCoincidenciaExactaCliente_CheckedChanged(object sender, EventArgs e)
        {
            this.filtrarClientes();
        }

        /// <summary>
        /// Stop followed by Start restarts the interval on every keystroke.
        /// </summary>
        private void txtFiltroCliente_TextChanged(object sender, EventArgs e)
        {
            tmrFiltrar.Stop();
            tmrFiltrar.Start();
        }

        /// <summary>
        /// True only for a value that is non-null, not DBNull and converts to 1. For example,
        /// DBNull gives false, 0 gives false and 1 gives true.
        /// </summary>
        private bool esColumnaSelMarcada(DataRow row)
        {
            return row[COLUMNA_SELECCION_MULTIPLE] != null && !(row[COLUMNA_SELECCION_MULTIPLE] is System.DBNull) && Convert.ToInt32(row[COLUMNA_SELECCION_MULTIPLE]) == 1;
        }

        /// <summary>
        /// Passes the grid with the clicked row and column indexes on to DobleClick.
        /// </summary>
        private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            this.DobleClick(((DataGridView)sender), e.RowIndex, e.ColumnIndex);
        }
    }
}
