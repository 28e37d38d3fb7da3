/*
 * Shows the students linked to one class session and turns the ticked rows into payment forecasts.
 * The constructor loads the session record by id, and the Load event runs inicializar and then
 * cargarTabla, which binds the student table and builds the columns. Generar runs ejecucion inside
 * a loading dialog. For each ticked row that has no generated charges, ejecucion creates a
 * prevcobros entry and marks the matching segexpAlumnos record as charged. The two filter buttons
 * switch the grid between every row and only the rows whose asistencia is 'Asistencia', reusing
 * the DataTable loaded last.
 */
using Comun.Auxiliar;
using Comun;
using Comun.Asistencia;
using Modelo;
using Modelo.Contexto;
using Modelo.Entidades;
using PlantillasPDF;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Comun.Asistencia
{
    using static Modelo.Factorias.Servicios;
    public class frmCobrarClase : Controles.IxraLix.LorreVik
    {
        /// <summary>
        /// These four properties read straight from contexto on every call, so they only work once
        /// the constructor has assigned contexto.
        /// </summary>
        private string instancia { get { return contexto.instancia; } }
        private int numEmpresa { get { return contexto.numEmpresa; } }
        private Operador operador { get { return contexto.operador; } }
        private config Config { get { return contexto.configuracion; } }
        internal configplantillas configPlantNotifAusencia
        {
            get
            {
                // Looked up once on first access and cached in _configPlantNotifAusencia. A null
                // result is not cached, so it is looked up again on the next read.
                if (_configPlantNotifAusencia == null)
                    _configPlantNotifAusencia = Modelo.Factorias.Servicios.ServicioPlantillas.buscarConfigplantillas(instancia, numEmpresa, Modelo.Servicios.ServicioPlantillas.ServicioPlantillas.plantillaDef.notifausencia.ToString());
                return _configPlantNotifAusencia;
            }
        }
        private configgenerales ConfigGenerales { get { return Comun.AppContext.AppContext.configgenerales; } }

        /// <summary>
        /// Lazily built map from client code (icodcli, boxed int) to the full path of that client's
        /// main image. It is used to resolve the "foto" column in CellFormatting.
        /// </summary>
        private Dictionary<Object, String> equivalencias
        {
            get
            {
                if (_equivalencias == null)
                {
                    _equivalencias = new Dictionary<Object, String>();
                    // The map is filled once, from the rows the adjuntos service returns. A
                    // duplicate icodcli in that table would make Dictionary.Add throw.
                    DataTable dt = ServicioAdjuntos.obtenerAdjuntosPrincipalesCliente(instancia, numEmpresa);
                    foreach (DataRow dr in dt.Rows)
                    {
                        var tipoRuta = propiedadesAdjun.tipoRutaFromDataRow(dr);
                        // Each row's directory is resolved from its own tipoRuta, so images stored
                        // under different route types get different base folders before the file
                        // name is appended.
                        String origenImagen = Modelo.Configuracion.ObtenerConfiguracion.directorio(instancia, numEmpresa, Modelo.Configuracion.ObtenerConfiguracion.tipoDirectorio.AppData, tipoRuta);
                        _equivalencias.Add(dr.Field<int>("icodcli"), origenImagen + dr["imagen"].ToString());
                    }
                }
                return _equivalencias;
            }
        }
        private const String NO_ALUMNOS = "No hay ningún alumno en las fechas seleccionadas";
        private ContextoUsu contexto;
        /// <summary>
        /// Name of the Boolean check box column that cargarTabla adds to the DataTable. ejecucion
        /// only processes rows where it is true.
        /// </summary>
        private const string COLUMNA_SELECCION_MULTIPLE = "sel";
        /// <summary>
        /// Works as a guard: while false, dtFechaFin_EditValueChanged does not refresh the grid.
        /// This keeps the grid from reloading itself while inicializar or a refresh is running.
        /// </summary>
        private bool controlesIniciados = true;
        private segexp actuacion;
        private bool crearActuNueva = true;
        private DataTable clientes;
        private String etiquetaNif;
        private bool sinCambios = true;
        /// <summary>
        /// Comma-separated list of quoted estado values built by inicializar, for example "'A',
        /// 'B'".
        /// </summary>
        private String filtroEstados = "";
        private String ActuacionPredef = "";
        private int colIndex = 0;
        private int rowIndex = 0;
        private int limiteCol = 0;
        private List<ControlAsistencia> listaActualizar;
        private bool primerControl;
        /// <summary>
        /// Row height in pixels that RowPostPaint forces on every row when client photos are
        /// available.
        /// </summary>
        private const short ALTO_FILA = 90;
        private configplantillas _configPlantNotifAusencia = null;
        private Dictionary<Object, String> _equivalencias = null;

        private const string VALOR_ASISTENCIA_TOOLTIP = "Asistencia";
        private const string VALOR_AUSENCIA_TOOLTIP = "Ausencia";
        private const string VALOR_AUSENCIA_JUSTIFICADA_TOOLTIP = "Ausencia Justificada";
        private const string VALOR_AUSENCIA_SIN_JUSTIFICAR_TOOLTIP = "Ausencia Sin Justificar";
        private const string VALOR_SINMATRICULA_TOOLTIP = "Este alumno no tiene clase en este horario";

        private System.ComponentModel.IContainer components = null;
        private Controles.IxraLix.GarraNix gridClientes;
        private Controles.IxraLix.DaltaVia_WinForms btnAceptar;
        private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
        private System.Windows.Forms.Panel pnlBotonera;
        private System.Windows.Forms.Panel pnlGeneral;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel pnlGrid;
        private System.Windows.Forms.Panel pnlTop;
        private Controles.IxraLix.DaltaVia_WinForms btnFiltroAsistentes;
        private Controles.IxraLix.DaltaVia_WinForms btnFiltroTodos;

        /// <summary>
        /// contexto is assigned before the session lookup because instancia and numEmpresa read
        /// through contexto.
        /// </summary>
        public frmCobrarClase(ContextoUsu contexto, int idAct)
        {
            InitializeComponent();

            this.Icon = Comun.Properties.Resources.ico_agenda;
            this.contexto = contexto;
            this.actuacion = ServicioHistorial.buscarActuacionExpediente(instancia, numEmpresa, idAct);
        }

        /// <summary>
        /// Builds the visible column set after the data is bound. refrescarTabla clears the columns
        /// first so they are not added twice.
        /// </summary>
        private void crearRejilla()
        {
            limiteCol = 0;
            // Clearing ClaveRegistro replaces the value set in InitializeComponent.
            gridClientes.ClaveRegistro = null;

            List<Controles.Grid.IColumnaGrid> columnas = new List<Controles.Grid.IColumnaGrid>();
            columnas.Add(new Controles.Grid.ColumnaGridCheckBox("", COLUMNA_SELECCION_MULTIPLE, 35, true, true, true, true, false, false, false));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Nombre", "snombrecli", 250));
            // The columns from icodcli onward are the ones ejecucion, ObtenerSegCliDeColumna and
            // the attendance filter read by name. The Cobrado check box is registered with an
            // empty name, which is why ejecucion reads it as Cells[""].
            columnas.Add(new Controles.Grid.ColumnaGridTexto("icodcli", "icodcli", 120, false));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Importe", "precioReal", 100, true, true));
            columnas.Add(new Controles.Grid.ColumnaGridCheckBox("Cobrado", "", 100, true));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("cobrosGenerados", "cobrosGenerados", 120, false));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("precioReal", "precioReal", 120, false));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("formapago", "formapago", 120, false));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("id", "id", 120, false));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("asistencia", "asistencia", 120, false));


            limiteCol++;
            gridClientes.añadirColumnas(columnas);
            gridClientes.NombreColumnaPrincipal = "snombrecli";

            gridClientes.AutoAdjustColumnsWidthToGridWidth = true;
        }

        /// <summary>
        /// Rebuilds the estado filter from configuration; it is called on Load and again after the
        /// general settings change.
        /// </summary>
        private void inicializar()
        {
            controlesIniciados = false;
            btnFiltroTodos.Enabled = false;
            listaActualizar = new List<ControlAsistencia>();
            List<combovalores> listaCombo = new List<combovalores>();

            // Student states are taken first when bveralumno is on, and patient states are added
            // when bverpaciente is on.
            if (Config.bveralumno == 1)
                listaCombo.AddRange(ServicioComun.obtenerCombovalores(instancia, "expalumnos", "estadocurso", ""));
            if (Config.bverpaciente == 1)
            {
                List<combovalores> listaComboPaciente = ServicioComun.obtenerCombovalores(instancia, "exppacientes", "estadocurso", "");
                // When both kinds are enabled, a patient value is appended only if no student
                // value has the same valor, so each valor appears once and the student entry wins.
                if (listaCombo.Count == 0)
                    listaCombo.AddRange(listaComboPaciente);
                else
                {
                    foreach (var comboPaciente in listaComboPaciente)
                    {
                        var esta = (from s in ((from s in listaCombo
                                                select s).ToList()) where s.valor == comboPaciente.valor select s).ToList();
                        if (esta.Count == 0)
                            listaCombo.Add(comboPaciente);
                    }
                }
            }

            filtroEstados = "";
            foreach (combovalores item in listaCombo)
            {
                // Which flag counts depends on bfiltrarestadoalum: selec is read when it is true,
                // selec2 when it is false. For example, with the flag true and values A (selec=1)
                // and B (selec=0), the result is "'A'".
                if ((item.selec == 1 && Config.bfiltrarestadoalum) || (item.selec2 == 1 && !Config.bfiltrarestadoalum))
                {
                    if (filtroEstados == "")
                    {
                        filtroEstados = "'" + item.valor + "'";
                    }
                    else
                    {
                        filtroEstados = filtroEstados + ", '" + item.valor + "'";
                    }
                }

            }
            controlesIniciados = true;
        }

        private void abirConfigGenerales()
        {
            // The callback runs only after a successful login. It then opens the settings, forces
            // the configuration to reload, and rebuilds the filter and the grid so the new
            // settings take effect.
            frmLoginWelleTo.MostrarLogin(instancia, numEmpresa, delegate (object send, LoggedInEventArgs args)
            {
                Comun.Auxiliar.EnviarDatos.AbrirConfigGenerales(operador, numEmpresa, "ControlAsistencia");
                contexto.ForzarRecargaConfig();
                this.inicializar();
                this.refrescarTabla();
            }, true, operador, null);


        }

        /// <summary>
        /// Loads the students for the session's inumexp, iyear, dfechaact and linea.
        /// </summary>
        private void cargarTabla()
        {
            clientes = ServicioHistorial.obtenerAlumnosActuacion(instancia, numEmpresa, actuacion.inumexp, actuacion.iyear, actuacion.dfechaact, actuacion.linea);
            // The selection column is added only when the service returns a table, and its default
            // of false gives every row a non-null check value for the Boolean cast in ejecucion.
            if (clientes != null)
            {
                clientes.Columns.Add(new DataColumn(COLUMNA_SELECCION_MULTIPLE, typeof(Boolean)) { DefaultValue = false });
            }

            // The table is bound with no filter, so every row is shown. The column layout is then
            // applied by crearRejilla.
            gridClientes.FiltrarYAsignarDataSource(clientes, null, true, null, null, null, true);
            gridClientes.TextoSinResultados = "";
            crearRejilla();
        }

        private void filtrar()
        {
        }

       

        /// <summary>
        /// Runs inside the BackgroundLoading dialog; an exception here ends up in carga.error and
        /// is reported by btnAceptar_Click.
        /// </summary>
        private void ejecucion()
        {
            foreach (DataGridViewRow item in gridClientes.Rows)
            {
                if ((bool)item.Cells[COLUMNA_SELECCION_MULTIPLE].Value == true) // Hacemos lo que sea con las filas seleccionadas
                {
                    // Rows whose cobrosGenerados is null, DBNull or non-zero are skipped, so
                    // generating again does not duplicate a charge already recorded for that
                    // student.
                    if (item.Cells["cobrosGenerados"].Value != null && item.Cells["cobrosGenerados"].Value != DBNull.Value && (int)item.Cells["cobrosGenerados"].Value == 0)
                    {
                        // The segexpAlumnos id must be present and non-zero, because it is used
                        // after the forecast is created to update the student record.
                        if (item.Cells["id"].Value != null && item.Cells["id"].Value != DBNull.Value && (int)item.Cells["id"].Value != 0)
                        {
                            prevcobros nuevoCobro = new prevcobros();
                            nuevoCobro.concepto = actuacion.sactuacion;
                            decimal precio = 0;
                            // A missing price becomes 0. A present price must be a decimal, or the
                            // cast throws.
                            if (item.Cells["precioReal"].Value != null && item.Cells["precioReal"].Value != DBNull.Value)
                            {
                                precio = (decimal)item.Cells["precioReal"].Value;
                            }
                            nuevoCobro.total = precio;
                            nuevoCobro.inumexp = (int)item.Cells["icodcli"].Value;
                            nuevoCobro.nombrecli = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerNombreCobro(instancia,numEmpresa,(int)item.Cells["icodcli"].Value, (item.Cells["snombrecli"].Value.ToString()));
                            nuevoCobro.inumexprelacionado = actuacion.inumexp;
                            nuevoCobro.iyearrelacionado = actuacion.iyear;

                            // An empty payment method falls back to the first value of the
                            // formacobrodefecto combo, but only when the bformacobrodefecto
                            // setting exists and is on. Otherwise formapago stays unset.
                            if (item.Cells["formapago"].Value == null || string.IsNullOrEmpty(item.Cells["formapago"].Value.ToString()))
                            {
                                //Cargar forma de cobro por defecto
                                var configFormaCobroPorDefecto = ServicioComun.buscarConfigVisualizacionPorNombreCampo(instancia, numEmpresa, "bformacobrodefecto");
                                if (configFormaCobroPorDefecto != null && configFormaCobroPorDefecto.valor)
                                {
                                    List<string> combo = ServicioComun.obtenerComboValores(instancia, numEmpresa, "formacobro", "formacobrodefecto");
                                    if (combo != null && combo.Count > 0 && !string.IsNullOrEmpty(combo[0]))
                                        nuevoCobro.formapago = combo[0];
                                }
                            }
                            else
                            {
                                nuevoCobro.formapago = item.Cells["formapago"].Value.ToString();
                            }

                            short? cobrado = 1;
                            // For a method that EsFormaCobroRecibo reports as a receipt, or when
                            // the Cobrado cell is null, the charge is recorded as not paid (0).
                            // Otherwise the Cobrado check box decides between 1 and 0.
                            if (!Modelo.Factorias.Servicios.ServicioFacturacion.EsFormaCobroRecibo(nuevoCobro.formapago) && item.Cells[""].Value != null)
                            {
                                if ((bool)item.Cells[""].Value)
                                {
                                    cobrado = 1;
                                }
                                else
                                {
                                    cobrado = 0;
                                }
                                nuevoCobro.cobrado = cobrado;

                            }
                            else
                            { 
                                cobrado = 0;
                                nuevoCobro.cobrado = 0;
                            }

                            nuevoCobro.fecha = DateTime.Now.Date;
                            nuevoCobro.fechaingreso = nuevoCobro.fecha;
                            nuevoCobro.origen = "cli";
                            // The accounting accounts are filled in before the forecast is
                            // created, so the created record includes them.
                            ServicioCobros.CubrirCtasContablesPrevision(instancia, numEmpresa, nuevoCobro);
                            ServicioCobros.crearPrevisionCobro(instancia, numEmpresa, nuevoCobro);
                            int id = (int)item.Cells["id"].Value;

                            // After the forecast is saved, the student row is flagged with
                            // prevcobros, the price used and the paid state. This is the record
                            // state cobrosGenerados is derived from on the next load, as far as
                            // the service reports it.
                            segexpAlumnos alumnoModificar = ServicioHistorial.buscarSegexpalumnos(instancia, numEmpresa, id);
                            alumnoModificar.prevcobros = true;
                            alumnoModificar.precio = precio;
                            alumnoModificar.cobrado = cobrado == 1 ? true : false;
                            ServicioHistorial.actualizarSegexpalumnos(instancia, numEmpresa, alumnoModificar);


                        }
                    }
                }
            }


        }

        /// <summary>
        /// Columns must be cleared before cargarTabla, because crearRejilla adds its columns each
        /// time it runs.
        /// </summary>
        private void refrescarTabla()
        {
            gridClientes.Columns.Clear();
            cargarTabla();
        }

        /// <summary>
        /// Sets the Cobrado check box on every row, including rows that are not ticked. Index 4
        /// relies on the column order built in crearRejilla, where position 4 is Cobrado.
        /// </summary>
        private void GestionarCobros(bool cobrado)
        {
            foreach (DataGridViewRow item in gridClientes.Rows)
            {
                gridClientes[4, item.Index].Value = cobrado;
            }
        }

        /// <summary>
        /// Shown modeless with Show, so it does not block the form.
        /// </summary>
        private void MostrarAvisoNoModal()
        {
            Comun.Auxiliar.frmMessageBoxAuxiliar f = new frmMessageBoxAuxiliar("Aviso", NO_ALUMNOS, System.Drawing.SystemIcons.Information, MessageBoxButtons.OK);
            f.Show();
        }

        /// <summary>
        /// The filter must exist before the table loads, so inicializar runs first.
        /// </summary>
        private void frmControlAsistencia_Load(object sender, EventArgs e)
        {
            this.inicializar();
            cargarTabla();
        }

        // ---------------------------------------------------------------------------
        // Evento generado al pulsar sobre el botón "Aceptar"
        // ---------------------------------------------------------------------------
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // The check uses the grid's row selection, not the sel check boxes; with MultiSelect
            // off, at most one row can be selected.
            if (gridClientes.SelectedRows.Count == 0) // No hay ningún cliente seleccionado en el rejilla
            {
                MessageBox.Show("No hay ningún alumno seleccionado.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // resultado starts as OK, so the loading dialog always runs once a row is
                // selected.
                DialogResult resultado = System.Windows.Forms.DialogResult.OK;

                if (resultado == DialogResult.OK)
                {
                    Cargando.BackgroundLoading carga = new Cargando.BackgroundLoading("Creando cobros...", ejecucion);
                    resultado = carga.ShowDialog();
                    this.DialogResult = resultado;
                    // OK means ejecucion finished: the form reports success and closes with
                    // DialogResult OK. Abort means it threw: the full exception is logged and its
                    // message is shown, and the form stays open.
                    switch (resultado)
                    {
                        case DialogResult.OK:
                            MessageBox.Show("El proceso de Generación de cobros ha finalizado con éxito", "Éxito", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            this.Close();
                            this.DialogResult = DialogResult.OK;
                            break;
                        case DialogResult.Abort:

                            Modelo.Logs.LogManager.RecordMessage(carga.error.ToString(), Modelo.Logs.LogManager.MessageType.Error);
                            MessageBox.Show(string.Format("Error en la Generación de cobros: {0}", carga.error.Message), "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        private void cmbTipoFiltro_SelectedIndexChanged(object sender, EventArgs e)
        {
            filtrar();
        }

        private void tmrFiltrar_Tick(object sender, EventArgs e)
        {
            filtrar();
        }

        /// <summary>
        /// The flag is cleared during the refresh so that value changes raised by reloading do not
        /// start another refresh.
        /// </summary>
        private void dtFechaFin_EditValueChanged(object sender, EventArgs e)
        {
            if (controlesIniciados)
            {
                controlesIniciados = false;
                refrescarTabla();
                controlesIniciados = true;
            }

        }

        /// <summary>
        /// Handles two kinds of columns: columns whose name contains "*" show an attendance icon
        /// and tooltip, and the "foto" column shows the client image.
        /// </summary>
        private void gridClientes_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (gridClientes.Columns[e.ColumnIndex].Name != null)
            {
                if (gridClientes.Columns[e.ColumnIndex].Name.ToString().Contains("*"))
                {
                    //Lo primero que hacemos es recuperar el tooltip que teniamos puesto antes. En caso de que el tooltip
                    //no sea nulo lo añadimos en la celda. Y ponemos el ícono correspondiente.
                    string auxToolTipText = gridClientes[e.ColumnIndex, e.RowIndex].ToolTipText;
                    // Keeps only the part of the previous tooltip from its first line break
                    // onward. For example, "Ausencia\nnota" keeps "\nnota". A tooltip with no line
                    // break, or one that starts with a line break, keeps nothing.
                    if (auxToolTipText.IndexOf("\n") > 0)
                        auxToolTipText = auxToolTipText.Substring(auxToolTipText.IndexOf("\n"));
                    else
                        auxToolTipText = "";

                    // The cell text picks the icon. The text "Ausencia No Justificada" gets the
                    // tooltip "Ausencia Sin Justificar". Any text that matches no case gets the
                    // blank icon and the no-class tooltip.
                    switch (e.Value.ToString())
                    {
                        case VALOR_AUSENCIA_TOOLTIP: //Falta injustificado
                            e.Value = Comun.Properties.Resources.NoRealizada;
                            gridClientes[e.ColumnIndex, e.RowIndex].ToolTipText = VALOR_AUSENCIA_TOOLTIP;
                            break;
                        case VALOR_ASISTENCIA_TOOLTIP: //Realizada
                            e.Value = Comun.Properties.Resources.Realizada;
                            gridClientes[e.ColumnIndex, e.RowIndex].ToolTipText = VALOR_ASISTENCIA_TOOLTIP;
                            break;
                        case VALOR_AUSENCIA_JUSTIFICADA_TOOLTIP: //Falta justificado
                            e.Value = Comun.Properties.Resources.Justificada;
                            gridClientes[e.ColumnIndex, e.RowIndex].ToolTipText = VALOR_AUSENCIA_JUSTIFICADA_TOOLTIP;
                            break;
                        case "Ausencia No Justificada": //Falta sin justificar
                            e.Value = Comun.Properties.Resources.NoJustificada;
                            gridClientes[e.ColumnIndex, e.RowIndex].ToolTipText = VALOR_AUSENCIA_SIN_JUSTIFICAR_TOOLTIP;
                            break;
                        case "SinEstado":
                            // A cell with no recorded state is shown as attended unless
                            // bausenciasdefecto makes absence the default.
                            if (!Config.bausenciasdefecto)
                            {
                                e.Value = Comun.Properties.Resources.Realizada;
                                gridClientes[e.ColumnIndex, e.RowIndex].ToolTipText = VALOR_ASISTENCIA_TOOLTIP;
                            }
                            else
                            {
                                e.Value = Comun.Properties.Resources.NoRealizada;
                                gridClientes[e.ColumnIndex, e.RowIndex].ToolTipText = VALOR_AUSENCIA_TOOLTIP;
                            }
                            break;
                        default:
                            e.Value = Comun.Properties.Resources.vacio;
                            gridClientes[e.ColumnIndex, e.RowIndex].ToolTipText = VALOR_SINMATRICULA_TOOLTIP;
                            break;
                    }

                    // When a client record is found, its notes (converted from RTF) follow the
                    // tooltip. Otherwise the kept suffix from the previous tooltip is appended
                    // again.
                    segcli actu = ObtenerSegCliDeColumna(e.ColumnIndex, e.RowIndex);
                    if (actu != null) gridClientes[e.ColumnIndex, e.RowIndex].ToolTipText = gridClientes[e.ColumnIndex, e.RowIndex].ToolTipText + "\n" + Modelo.Conversores.RtfToText.convertirRtfToText(actu.notas);
                    else gridClientes[e.ColumnIndex, e.RowIndex].ToolTipText = gridClientes[e.ColumnIndex, e.RowIndex].ToolTipText + auxToolTipText;
                }
                else if (gridClientes.Columns[e.ColumnIndex].Name == "foto")
                {
                    Image img = null;
                    // A missing client code leaves the cell empty. When the OneDrive API is on,
                    // the image is loaded only if the document manager confirms the file exists.
                    if (e.Value != null && equivalencias.ContainsKey(e.Value))
                    {
                        String origenImagen = equivalencias[e.Value];
                        if (!Modelo.Configuracion.ObtenerConfiguracion.ApiOneDrive || Comun.AppContext.AppContext.GestorDocumentacion.Existe(origenImagen))
                            img = Controles.AuxGrids.GetImagen(origenImagen);
                    }
                    e.Value = img;
                }



            }
        }

        /// <summary>
        /// Rebuilds the session's date and time from the column name and looks up the client's last
        /// record of the type given by the cell text.
        /// </summary>
        private segcli ObtenerSegCliDeColumna(int columnIndex, int rowIndex)
        {
            // Only the part before the first "*" is parsed.
            String nombreColumna = gridClientes.Columns[columnIndex].Name.ToString().Split('*')[0];
            Int32 icodcli = (int)gridClientes["icodcli", rowIndex].Value;

            // The date comes from the first 11 characters, the hour from characters 11–12 and the
            // minutes from characters 14–15. For example, if characters 11–15 are "09:30", ihr is
            // 9 and imin is 30. Shorter names throw.
            DateTime fecha = DateTime.Parse(nombreColumna.Substring(0, 11)); //La fecha esta entre las posiciones 0 y 10
            Int32 ihr = (Int32.Parse(nombreColumna.Substring(11, 2))); //La hora esta entre las posiciones 11 y 12
            Int32 imin = (Int32.Parse(nombreColumna.Substring(14, 2))); //los minutos estan del 14 al 15

            // Only the time part is meaningful; the date part is a fixed constant used as the base
            // for time-only values.
            DateTime horac = new DateTime(1899, 12, 30, ihr, imin, 0);

            segcli actu = ServicioHistorial.buscarActuacionClienteUltimaPorTipo(instancia, numEmpresa, icodcli, fecha, horac, gridClientes[columnIndex, rowIndex].Value.ToString());

            return actu;
        }

        private void gridClientes_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {



        }

        

        private void mnuGlobales_Click(object sender, EventArgs e)
        {
            abirConfigGenerales();
        }

        

        /// <summary>
        /// The grid is reloaded after the label editor closes so the new labels take effect.
        /// </summary>
        private void mnuPersonalizarEtiquetas_Click(object sender, EventArgs e)
        {
            Comun.EtiquetasExcel.frmEtiquetas f = new Comun.EtiquetasExcel.frmEtiquetas(instancia, "gridasistencia", true, true, true, "", true);
            f.ShowDialog();
            this.refrescarTabla();
        }


        /// <summary>
        /// Runs after each row is painted. Once all rows are at ALTO_FILA the condition is false,
        /// so the resize loop runs at most once per change.
        /// </summary>
        private void gridClientes_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            int rowHeight = gridClientes.Rows[e.RowIndex].Height;

            if (Modelo.Configuracion.Visualizacion.FotoFichaDisponible(Comun.AppContext.AppContext.tipoCliente, Config, true) && rowHeight != ALTO_FILA)
            {
                // Automatic row sizing is switched off first, or it would undo the fixed height.
                gridClientes.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;

                for (int ind = 0; ind < gridClientes.Rows.Count; ind++)
                    gridClientes.Rows[ind].Height = ALTO_FILA;

            }

        }

        private void pnlFiltro_FiltroCambiado(object sender, Controles.Auxiliares.FiltroEventArgs args)
        {
            filtrar();
        }

        private void mnuCobrado_Click(object sender, EventArgs e)
        {
            GestionarCobros(true);
        }

        private void mnuPendiente_Click(object sender, EventArgs e)
        {
            GestionarCobros(false);
        }

       

        /// <summary>
        /// Filters the current table to rows whose asistencia is 'Asistencia' and enables only the
        /// other button, so the two buttons always alternate.
        /// </summary>
        private void btnFiltroAsistentes_Click(object sender, EventArgs e)
        {
            if(clientes != null)
            {
                gridClientes.FiltrarYAsignarDataSource(clientes, "asistencia = 'Asistencia'", true, null, null, null, true);
                btnFiltroAsistentes.Enabled = false;
                btnFiltroTodos.Enabled = true;
            }
        }

        private void btnFiltroTodos_Click(object sender, EventArgs e)
        {
            // Rebinds the table with no filter, which restores every row.
            gridClientes.FiltrarYAsignarDataSource(clientes, null, true, null, null, null, true);
            btnFiltroAsistentes.Enabled = true;
            btnFiltroTodos.Enabled = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The ClaveRegistro and NombreColumnaPrincipal values set here are
        /// overwritten by crearRejilla. OnAceptar is wired to the same handler as the Generar
        /// button, and Escape maps to Cancelar.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.gridClientes = new Controles.IxraLix.GarraNix();
            this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pnlBotonera = new System.Windows.Forms.Panel();
            this.pnlGeneral = new System.Windows.Forms.Panel();
            this.pnlGrid = new System.Windows.Forms.Panel();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.btnFiltroAsistentes = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnFiltroTodos = new Controles.IxraLix.DaltaVia_WinForms();
            ((System.ComponentModel.ISupportInitialize)(this.gridClientes)).BeginInit();
            this.pnlBotonera.SuspendLayout();
            this.pnlGeneral.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridClientes
            // 
            this.gridClientes.AllowUserToAddRows = false;
            this.gridClientes.AllowUserToDeleteRows = false;
            this.gridClientes.AllowUserToOrderColumns = true;
            this.gridClientes.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.gridClientes.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.gridClientes.AutoAdjustColumnsWidthToGridWidth = false;
            this.gridClientes.BackgroundColor = System.Drawing.Color.White;
            this.gridClientes.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridClientes.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.gridClientes.ClaveRegistro = "devenv\\Form\\grid";
            this.gridClientes.Columnas = null;
            this.gridClientes.ColumnasPersonalizables = Controles.IxraLix.GarraNix.ePersonalizacionColumnas.Ninguna;
            this.gridClientes.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Custom;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridClientes.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.gridClientes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridClientes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridClientes.GridColor = System.Drawing.Color.FromArgb(225, 225, 225);
            this.gridClientes.Location = new System.Drawing.Point(0, 8);
            this.gridClientes.MultiSelect = false;
            this.gridClientes.Name = "gridClientes";
            this.gridClientes.NombreColumnaPrincipal = "mnsel";
            this.gridClientes.ReadOnly = true;
            this.gridClientes.RowHeadersVisible = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            this.gridClientes.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.gridClientes.RowTemplate.Height = 30;
            this.gridClientes.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridClientes.Size = new System.Drawing.Size(771, 411);
            this.gridClientes.StandardTab = true;
            this.gridClientes.TabIndex = 5;
            this.gridClientes.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridClientes_CellDoubleClick);
            this.gridClientes.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.gridClientes_CellFormatting);
            this.gridClientes.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.gridClientes_RowPostPaint);
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.btnAceptar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnAceptar.FlatAppearance.BorderSize = 0;
            this.btnAceptar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnAceptar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnAceptar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAceptar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAceptar.ForeColor = System.Drawing.Color.White;
            this.btnAceptar.Location = new System.Drawing.Point(306, 9);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 3;
            this.btnAceptar.Text = "&Generar";
            this.btnAceptar.UseVisualStyleBackColor = true;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnCancelar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = System.Drawing.Color.White;
            this.btnCancelar.Location = new System.Drawing.Point(402, 9);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 4;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // panel2
            // 
            this.panel2.AutoSize = true;
            this.panel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(771, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(0, 37);
            this.panel2.TabIndex = 13;
            // 
            // pnlBotonera
            // 
            this.pnlBotonera.Controls.Add(this.btnAceptar);
            this.pnlBotonera.Controls.Add(this.btnCancelar);
            this.pnlBotonera.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotonera.Location = new System.Drawing.Point(0, 474);
            this.pnlBotonera.Name = "pnlBotonera";
            this.pnlBotonera.Size = new System.Drawing.Size(795, 61);
            this.pnlBotonera.TabIndex = 14;
            // 
            // pnlGeneral
            // 
            this.pnlGeneral.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlGeneral.Controls.Add(this.pnlGrid);
            this.pnlGeneral.Controls.Add(this.pnlTop);
            this.pnlGeneral.Location = new System.Drawing.Point(12, 12);
            this.pnlGeneral.Name = "pnlGeneral";
            this.pnlGeneral.Size = new System.Drawing.Size(771, 456);
            this.pnlGeneral.TabIndex = 13;
            // 
            // pnlGrid
            // 
            this.pnlGrid.Controls.Add(this.gridClientes);
            this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrid.Location = new System.Drawing.Point(0, 0);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.pnlGrid.Size = new System.Drawing.Size(771, 419);
            this.pnlGrid.TabIndex = 15;
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.Color.White;
            this.pnlTop.Controls.Add(this.btnFiltroAsistentes);
            this.pnlTop.Controls.Add(this.btnFiltroTodos);
            this.pnlTop.Controls.Add(this.panel2);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlTop.Location = new System.Drawing.Point(0, 419);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(771, 37);
            this.pnlTop.TabIndex = 15;
            // 
            // btnFiltroAsistentes
            // 
            this.btnFiltroAsistentes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.btnFiltroAsistentes.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnFiltroAsistentes.FlatAppearance.BorderSize = 0;
            this.btnFiltroAsistentes.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnFiltroAsistentes.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnFiltroAsistentes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFiltroAsistentes.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFiltroAsistentes.ForeColor = System.Drawing.Color.White;
            this.btnFiltroAsistentes.Location = new System.Drawing.Point(85, 3);
            this.btnFiltroAsistentes.Name = "btnFiltroAsistentes";
            this.btnFiltroAsistentes.Size = new System.Drawing.Size(76, 31);
            this.btnFiltroAsistentes.TabIndex = 14;
            this.btnFiltroAsistentes.Text = "Asistentes";
            this.btnFiltroAsistentes.UseVisualStyleBackColor = false;
            this.btnFiltroAsistentes.Click += new System.EventHandler(this.btnFiltroAsistentes_Click);
            // 
            // btnFiltroTodos
            // 
            this.btnFiltroTodos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.btnFiltroTodos.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnFiltroTodos.FlatAppearance.BorderSize = 0;
            this.btnFiltroTodos.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnFiltroTodos.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnFiltroTodos.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFiltroTodos.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFiltroTodos.ForeColor = System.Drawing.Color.White;
            this.btnFiltroTodos.Location = new System.Drawing.Point(3, 3);
            this.btnFiltroTodos.Name = "btnFiltroTodos";
            this.btnFiltroTodos.Size = new System.Drawing.Size(76, 31);
            this.btnFiltroTodos.TabIndex = 5;
            this.btnFiltroTodos.Text = "Todos";
            this.btnFiltroTodos.UseVisualStyleBackColor = false;
            this.btnFiltroTodos.Click += new System.EventHandler(this.btnFiltroTodos_Click);
            // 
            // frmCobrarClase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancelar;
            this.cerrarConEscape = true;
            this.ClientSize = new System.Drawing.Size(795, 535);
            this.Controls.Add(this.pnlGeneral);
            this.Controls.Add(this.pnlBotonera);
            this.GuardarEstadoVentana = Controles.IxraLix.LorreVik.eGuardarEstado.TamanoYPosicion;
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(800, 500);
            this.Name = "frmCobrarClase";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Cobrar Clase";
            this.OnAceptar += new System.EventHandler(this.btnAceptar_Click);
            this.Load += new System.EventHandler(this.frmControlAsistencia_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridClientes)).EndInit();
            this.pnlBotonera.ResumeLayout(false);
            this.pnlGeneral.ResumeLayout(false);
            this.pnlGrid.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.ResumeLayout(false);

        }

        public enum TipoImpresionAsistencia
        {
            Normal,
            AsistenciaVacía,
            ConPlantillaWord
        }
    }
}
