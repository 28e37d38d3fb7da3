/*
 * Lets the user pick a client or a case (expediente) from two tabbed grids, either a single row or
 * several rows ticked in a checkbox column. Inicializar sets up buttons, combos, grid columns,
 * filters and the optional top toolbar, then usually calls CargarDatos, which fills the grid of
 * the current tab. A grid may load at once or wait until the search text is long enough. The
 * clientes and expedientes tables and the two selection counters are shared state: the Seleccionar
 * methods tick rows and raise the counters, and Refrescar zeroes both and reloads.
 * asociarActuacion closes the dialog with OK after copying the chosen action's keys into the
 * *Seleccionado fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Comun.Auxiliar;
using Comun.Auxiliar.Usuarios;
using Controles.Auxiliar.Extensiones;
using Controles.Grid;
using Controles.IxraLix;
using Modelo.Configuracion;
using Modelo.Entidades;
using Modelo.Servicios.ServicioClientes;
using Modelo.Servicios.ServicioExpedientes;

namespace Comun
{

    public partial class frmSeleccionarFicha : MNMainForm, IRefrescable
    {
        /// <summary>
        /// Copies the identifying keys of an action into the selection fields and ends the dialog
        /// with OK. A segcli supplies only the client code. Any other action goes through the
        /// direct cast to segexp, so an IActuacion of a third type throws InvalidCastException
        /// here. Callers read the fields after ShowDialog returns.
        /// </summary>
        public void asociarActuacion(IActuacion act)
        {
            if (act is segcli) icodcliSeleccionado = ((segcli)act).icodcli; else
            {
                var expediente = (segexp)act;
                inumexpSeleccionado = expediente.inumexp;
                iyearSeleccionado = expediente.iyear;
            }
            // Date, line and the action itself are stored for both kinds of action, not only for
            // cases.
            dfechaactSeleccionado = act.dfechaact;
            lineaactSeleccionado = act.linea;
            actuacionCreada = act;
            seleccionRealizada = true;
            DialogResult = DialogResult.OK;
            Close();
        }
        /// <summary>
        /// Adds a caller-supplied control to the additional-options panel and makes both visible,
        /// since the panel may start hidden. The control is docked Left unless another DockStyle is
        /// given, so several controls added this way share the panel by WinForms docking rules.
        /// </summary>
        public void AñadirPanelOpcionesAdicionales(Control control, DockStyle dock = DockStyle.Left)
        {
            pnlOpcionesAdicionales.Controls.Add(control);
            control.Visible = true;
            control.Dock = dock;
            pnlOpcionesAdicionales.Visible = true;
        }
        /// <summary>
        /// Ticks the rows of the case table whose computed id is in idsexp. While
        /// formLoadFinalizado is false, the call is re-queued on the Load event, and each such
        /// early call adds another handler. Ids with no matching row are ignored. For example, with
        /// ids {5, 7}, where row 5 is unticked and row 7 is already ticked, only row 5 changes and
        /// the counter rises by 1.
        /// </summary>
        public void SeleccionarExpedientes(List<long> idsexp)
        {
            if (!formLoadFinalizado) Load += (sender, args) =>
            {
                SeleccionarExpedientes(idsexp);
            }; else
            {
                // With no table loaded, for example because loading was deferred, nothing is
                // ticked and the label is left as it is.
                if (expedientes == null) return;

                // The set gives constant-time lookups per row and merges duplicate ids, so a
                // repeated id cannot tick a row twice.
                var hashset = new HashSet<long>(idsexp);
                foreach (DataRow dr in expedientes.Rows)
                {
                    // The table has no single id column, so the id is rebuilt from case number and
                    // year. Both casts are unboxing casts, so each column must hold int values and
                    // not DBNull.
                    var idexpediente = ServicioExpedientes.getIdExpediente((int)dr["inumexp"], (int)dr["iyear"]);
                    // Skipping rows that are already ticked keeps the counter equal to the number
                    // of ticked rows.
                    if (hashset.Contains(idexpediente) && !esColumnaSelMarcada(dr))
                    {
                        dr[COLUMNA_SELECCION_MULTIPLE] = 1;
                        numeroExpedientesSeleccionados++;
                    }
                }
                // The label shows the running total, including rows ticked before this call.
                actualizarEtiquetaSeleccionados(numeroExpedientesSeleccionados);
            }
        }
        /// <summary>
        /// Same as SeleccionarExpedientes but for clients. Here the id is read straight from
        /// icodcli, and an early call is also deferred to Load.
        /// </summary>
        public void SeleccionarClientes(List<int> icodclis)
        {
            if (!formLoadFinalizado) Load += (sender, args) =>
            {
                SeleccionarClientes(icodclis);
            }; else
            {
                if (clientes == null) return;

                var hashset = new HashSet<int>(icodclis);
                foreach (DataRow dr in clientes.Rows)
                {
                    var idcliente = (int)dr["icodcli"];
                    if (hashset.Contains(idcliente) && !esColumnaSelMarcada(dr))
                    {
                        dr[COLUMNA_SELECCION_MULTIPLE] = 1;
                        numeroClientesSeleccionados++;
                    }
                }
                actualizarEtiquetaSeleccionados(numeroClientesSeleccionados);
            }
        }

        /// <summary>
        /// Zeroes both counters and the label before dropping the tables, so the count never
        /// describes rows that are no longer there. Setting the tables to null matters because
        /// CargarDatos, without deferred loading, reloads a table only when it is null.
        /// </summary>
        public void Refrescar()
        {
            numeroClientesSeleccionados = 0;
            numeroExpedientesSeleccionados = 0;
            actualizarEtiquetaSeleccionados(0);
            clientes = null;
            expedientes = null;
            CargarDatos();
        }

        /// <summary>
        /// Reloads the client table unconditionally, bypassing the minimum-text rules of the
        /// deferred path.
        /// </summary>
        public void mostrarAlumnosTodosOSoloExpediente()
        {
            CargarTablaClientes();
        }

        /// <summary>
        /// Static pass-through to AuxUsuarios, so callers can fill a user combo without an instance
        /// of this form.
        /// </summary>
        public static void rellenarListaUsuarios(string instancia, int numEmpresa, ComboBox txtusuario, List<int> usuarios, int subusu)
        {
            AuxUsuarios.RellenarListaUsuarios(instancia, numEmpresa, txtusuario, usuarios, subusu);
        }
        /// <summary>
        /// Builds the client grid columns once. AutoGenerateColumns is set before the guard so it
        /// holds on every call. rejillaInicializada is shared with crearRejillaExpedientes but set
        /// only here, so the case grid must be built first, as Inicializar does. Reversing the
        /// order would make the case builder return before adding any columns.
        /// </summary>
        private void crearRejillaClientes()
        {
            gridClientes.AutoGenerateColumns = false;
            if (rejillaInicializada) return;
            gridClientes.ClaveRegistro = @"Comun\SelecionarFicha\gridClientes";
            List<IColumnaGrid> columnas = new List<IColumnaGrid>();
            // The multi-select checkbox column comes first and receives the current
            // seleccionMultiple value.
            columnas.Add(new ColumnaGridCheckBox(null, COLUMNA_SELECCION_MULTIPLE, 35, true, true, true, seleccionMultiple));
            columnas.Add(new ColumnaGridTexto("", "icodcli", 10, false));
            columnas.Add(new ColumnaGridTexto("", "CodSubUSu", 10, false));
            columnas.Add(new ColumnaGridTexto(CODIGO_CLI, "codigo", 75));
            columnas.Add(new ColumnaGridTexto("Fecha Alta", "fechaalta", 85));
            columnas.Add(new ColumnaGridTexto("Nombre", "snombrecli", 250));
            // Optional columns depend on configuration flags equal to 1. The file-type and insurer
            // columns are added only when the form is opened from the Agenda.
            if (configuracion.bvernomcomercialcli == 1) columnas.Add(new ColumnaGridTexto("Nombre Comercial", "snombreclicomercial", 250));
            columnas.Add(new ColumnaGridTexto("Estado", "estadoCli", 100));
            if (desde == desdeModulo.Agenda)
            {
                columnas.Add(new ColumnaGridTexto("Tipo Fichero", COL_BASE_DATOS, 100, false));
                if (configuracion.bvermutua == 1) columnas.Add(new ColumnaGridTexto("Aseguradora", "smutua", 100));
            }
            columnas.Add(new ColumnaGridTexto("Tipo", "tipofichero", 100));
            columnas.Add(new ColumnaGridTexto("Correo electrónico", "email", 175));
            columnas.Add(new ColumnaGridTexto(EtiquetaNif, "snifcli", 100));
            columnas.Add(new ColumnaGridTexto("Teléfono 1", "stelefonocli", 100));
            columnas.Add(new ColumnaGridTexto("Móvil", "smovilcli", 100));
            columnas.Add(new ColumnaGridTexto("Dirección", "sdomiciliocli", 175, false));
            columnas.Add(new ColumnaGridTexto("Población", "spoblacioncli", 125, false));
            columnas.Add(new ColumnaGridTexto("Provincia", "sprovinciacli", 125, false));
            columnas.Add(new ColumnaGridFecha("Fecha Nacimiento", "fechanacimiento", 100, false));

            gridClientes.añadirColumnas(columnas);
            gridClientes.NombreColumnaPrincipal = "snombreclicon";
            gridClientes.AutoAdjustColumnsWidthToGridWidth = true;

            gridClientes.Columns[COLUMNA_SELECCION_MULTIPLE].DefaultCellStyle.NullValue = null;

            // The flag is set before activarSeleccionMultiple runs, after all columns have been
            // added.
            rejillaInicializada = true;
            activarSeleccionMultiple(_seleccionMultiple);
        }
        /// <summary>
        /// Builds the case grid columns. Many columns take !GestionOcupacion as an argument. When
        /// GestionOcupacion is true, the occupation count and percentage columns are added as well.
        /// The remaining columns depend on program version, configuration flags and EtiquetasIni
        /// labels. Unlike the client builder, this method neither sets rejillaInicializada nor
        /// calls activarSeleccionMultiple.
        /// </summary>
        private void crearRejillaExpedientes()
        {
            gridExpedientes.AutoGenerateColumns = false;
            if (rejillaInicializada) return;
            gridExpedientes.ClaveRegistro = @"Comun\SelecionarFicha\gridExpedientes";
            var columnas = new List<IColumnaGrid>();
            columnas.Add(new ColumnaGridCheckBox(null, COLUMNA_SELECCION_MULTIPLE, 35, true, true, true, seleccionMultiple));
            columnas.Add(new ColumnaGridTexto("", "inumexp", 10, false));
            columnas.Add(new ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.ExpNumExp, "expediente", 75));
            columnas.Add(new ColumnaGridTexto(ClaveTextoAño, "iyear", 75));
            columnas.Add(new ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.TipExpTitulo2, "stipoexpediente", 150));
            columnas.Add(new ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.ExpDescripcionExp, "descripcion", 260));
            columnas.Add(new ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.ExpRefProp, "srefabogado", 100, !GestionOcupacion));
            columnas.Add(new ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.EtiqClientes(false), "scliente", 225, !GestionOcupacion));
            columnas.Add(new ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.ExpRefCli, "srefcliente", 100, !GestionOcupacion));
            columnas.Add(new ColumnaGridTexto("Estado", "estado", 80, !GestionOcupacion));
            // Both reference columns bind to srefprocurador and differ only in header: the
            // procuradores build shows "Ref. Procurador", the abogados build shows "Ref. Abogado",
            // and any other version adds neither.
            if (Modelo.Configuracion.ObtenerConfiguracion.versionPrograma == Modelo.Configuracion.ObtenerConfiguracion.version.procuradores)
                columnas.Add(new ColumnaGridTexto("Ref. Procurador", "srefprocurador", 100)); else if (Modelo.Configuracion.ObtenerConfiguracion.versionPrograma == Modelo.Configuracion.ObtenerConfiguracion.version.abogados)
                columnas.Add(new ColumnaGridTexto("Ref. Abogado", "srefprocurador", 100));

            if (configuracion.bverficcont == 1)
            {
                columnas.Add(new ColumnaGridTexto("Contrario", "scontrario", 200, !GestionOcupacion));
            }

            if (configuracion.bverficjuzga == 1)
            {
                columnas.Add(new ColumnaGridTexto("Juzgado", "juzgado", 150, !GestionOcupacion));
                columnas.Add(new ColumnaGridTexto("Núm. Autos", "snumasunto", 90, !GestionOcupacion));
            }

            // This setting is compared as the string "1", not as a number like the configuration
            // flags.
            if (AppContext.AppContext.EtiquetasIni.clipot == "1") columnas.Add(new ColumnaGridTexto("Potencial", "sclientepotencial", 200, !GestionOcupacion));

            if (configuracion.VerTerceros(operador)) columnas.Add(new ColumnaGridTexto("Tercero", "stercero", 200, !GestionOcupacion));
            if (configuracion.bverficproc == 1)
            {
                columnas.Add(new ColumnaGridTexto("Procurador Propio", "procuradorpropio", 200, !GestionOcupacion));
                columnas.Add(new ColumnaGridTexto("Procurador Contrario", "procuradorcontrario", 200, !GestionOcupacion));
            }
            if (configuracion.bverficabog == 1)
            {
                columnas.Add(new ColumnaGridTexto("Abogado Propio", "abogadopropio", 200, !GestionOcupacion));
                columnas.Add(new ColumnaGridTexto("Abogado Contrario", "abogadocontrario", 200, !GestionOcupacion));
            }

            if (GestionOcupacion)
            {
                columnas.Add(new ColumnaGridTexto("Ocupación", "ocupacion", 70));
                columnas.Add(new ColumnaGridPorcentaje("% Ocupación", "porcentajeocupacion", 100));
            }

            if (configuracion.bvertipologiaexpe == 1)
            {
                columnas.Add(new ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.Expcampotipo1, "campotipo1", 100, false));
                columnas.Add(new ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.Expcampotipo2, "campotipo2", 100, false));
                columnas.Add(new ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.Expcampotipo3, "campotipo3", 100, false));
                columnas.Add(new ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.Expcampotipo4, "campotipo4", 100, false));
                columnas.Add(new ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.Expcampotipo5, "campotipo5", 100, false));
                columnas.Add(new ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.Expcampotipo6, "campotipo6", 100, false));
                columnas.Add(new ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.Expcampotipo7, "campotipo7", 100, false));
                columnas.Add(new ColumnaGridFecha(AppContext.AppContext.EtiquetasIni.Expcampofechatipo1, "campofechatipo1", 100, false));
                columnas.Add(new ColumnaGridFecha(AppContext.AppContext.EtiquetasIni.Expcampofechatipo2, "campofechatipo2", 100, false));
                columnas.Add(new ColumnaGridFecha(AppContext.AppContext.EtiquetasIni.Expcampofechatipo3, "campofechatipo3", 100, false));
            }

            // The user column header comes from the labels of the current instancia rather than
            // from the shared AppContext labels.
            columnas.Add(new ColumnaGridTexto(EtiquetasIni.GetInstance(instancia).cliUsuario, "susuario", 150));

            gridExpedientes.añadirColumnas(columnas);
            gridExpedientes.NombreColumnaPrincipal = "descripcion";
            gridExpedientes.AutoAdjustColumnsWidthToGridWidth = true;
        }
        /// <summary>
        /// Prepares the whole form. The order matters: combos are filled before the grids are
        /// built, the grids before rellenarEtiquetas, the filters before any preselection, and
        /// bloquearCargaInicial is cleared only after precargarDatosFiltroExp. Data is loaded near
        /// the end, and header-checkbox handlers are attached last.
        /// </summary>
        private void Inicializar()
        {
            tabExpedientes.Text = Expedientes;

            btnVistaMultiple.Visible = MostrarCambioVista;
            btnVistaSimple.Visible = MostrarCambioVista;

            btnMisTareas.Visible = MostrarBotonMisTareas;
            pnlBotonesVista.Visible = MostrarCambioVista;

            // The green icon marks whichever view is active, multi-select or simple, on both pairs
            // of view buttons.
            if (seleccionMultiple)
            {
                btnVistaMultiple.Image = Properties.Resources.vista_checks_verde;
                btnVistaSimple.Image = Properties.Resources.vista_rejilla;
                btnVistaMultiple2.Image = Properties.Resources.vista_checks_verde;
                btnVistaSimple2.Image = Properties.Resources.vista_rejilla;
            }
            else
            {
                btnVistaMultiple.Image = Properties.Resources.vista_checks;
                btnVistaSimple.Image = Properties.Resources.vista_rejilla_verde;
                btnVistaMultiple2.Image = Properties.Resources.vista_checks;
                btnVistaSimple2.Image = Properties.Resources.vista_rejilla_verde;
            }

            this.gridExpedientes.ColumnasPersonalizables = GarraNix.ePersonalizacionColumnas.MantenerOrdenYAnchos;
            this.gridClientes.ColumnasPersonalizables = GarraNix.ePersonalizacionColumnas.MantenerOrdenYAnchos;

            // Computed before AjustarPanelAsociar runs: the options are shown when multi-select is
            // on or a new action window is to be created.
            verOpciones = seleccionMultiple || crearVentanaNuevaActuacion;
            AjustarPanelAsociar();

            if (tipo != tipoSeleccion.SoloClientes)
            {
                // Modify and delete are shown only on the first tab, and only when the form is not
                // limited to cases. In SoloClientes mode this method leaves their visibility as it
                // was.
                btnModificar.Visible = btnBaja.Visible = (tipo != tipoSeleccion.SoloExpedientes && tabTipos.SelectedIndex == 0);
            }

            Icon = Properties.Resources.Listados;

            // ***** IMPORTANTE ASIGNAR ESTO AQUI. SI SE HACE EN EL DISEÑADOR POR ALGUNA RAZÓN ULTIMAMENTE NO SE ASIGNA EL MÉTODO ****
            gridClientes.AutoGenerateColumns = false;
            gridExpedientes.AutoGenerateColumns = false;
            rellenarComboTipos();
            rellenarComboEstadoExpedientes();
            crearRejillaExpedientes();
            crearRejillaClientes();

            rellenarEtiquetas(); // Este método lo tiene que ejecutar después de crear las columnas porque si no da error al acceder a las columnas de los grids.

            pnlFiltroMultipleExpediente.cargarDatosPerso = cargarDatosPerso;

            CargarFiltroRapidoExp();
            CargarClavesRegistro();

            if (MostrarBloqueNuevosFiltros)
            {
                crearFiltrosRapidos();
            }

            // Exactly one filter block is visible: the new multiple filter or the classic case
            // filter.
            pnlFiltroMultipleExpediente.Visible = MostrarBloqueNuevosFiltros;
            pnlFiltroExpedientes.Visible = !MostrarBloqueNuevosFiltros;

            if (TimeReport)
            {
                // FindStringExact returns -1 when no entry matches, which leaves the combo with no
                // selection.
                cmbTipoBD.SelectedIndex = cmbTipoBD.FindStringExact(Expedientes);
            }

            if (tipo == tipoSeleccion.SoloClientes)
            {
                // A tipoCliente cast to -1 means no fixed type. A known type is preselected,
                // locked and used for the window title. An unknown type only triggers the warning,
                // and every database stays selectable.
                if ((int)tipoCliente != -1)
                {
                    if (posicionCombo.ContainsKey(tipoCliente))
                    {
                        cmbTipoCliente.SelectedIndex = posicionCombo[tipoCliente];
                        cmbTipoCliente.Enabled = false;
                        Text = AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(tipoCliente);
                    }
                    else MessageBox.Show("La base de datos seleccionada no está activada. Se muestran todas las bases de datos.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                // For debtor selection the "Contactos" entry is preferred, then the plural
                // third-party label. If neither is in the combo, its selection is left unchanged.
                if (_esOporRecobro)
                {
                    Text = "Seleccionar Deudor";
                    // Se selecciona el de contactos o si no está disponible el de terceros.
                    if (cmbTipoCliente.Items.IndexOf("Contactos") > -1) cmbTipoCliente.SelectedIndex = cmbTipoCliente.Items.IndexOf("Contactos"); else
                    {
                        var etiqTerceros = AppContext.AppContext.EtiquetasIni.EtiqTerceros(true);
                        if (cmbTipoCliente.Items.IndexOf(etiqTerceros) > -1) cmbTipoCliente.SelectedIndex = cmbTipoCliente.Items.IndexOf(etiqTerceros);
                    }
                }
                else if (seleccionarCli)
                {
                    var etiqClientes = AppContext.AppContext.EtiquetasIni.EtiqClientes(true);
                    if (cmbTipoCliente.Items.IndexOf(etiqClientes) > -1) cmbTipoCliente.SelectedIndex = cmbTipoCliente.Items.IndexOf(etiqClientes);
                }
            }

            precargarDatosFiltroExp();
            bloquearCargaInicial = false;

            // The dashboard button needs all three conditions: opened from the Agenda, the client
            // dashboard enabled, and the database combo either unselected or not on "Expediente".
            btnAbrirDashboard.Visible = desde == desdeModulo.Agenda && (AppContext.AppContext.configuracion.bverdashboardcliente) &&
                                        (cmbTipoBD.SelectedIndex < 0 || cmbTipoBD.Items[cmbTipoBD.SelectedIndex].ToString() != "Expediente");

            // A null bverBonificacion is treated as 0, so the XML button stays hidden.
            btnGenerarXML.Visible = verbtnOpc && (AppContext.AppContext.configuracion.bverBonificacion ?? 0) == 1;
            if((AppContext.AppContext.configuracion.bverBonificacion ?? 0) == 1)
            {
                if (verbtnOpc && (esXMLFinCurso || esXMLFinCurso))
                    pnlBotonesVista.Visible = false;// Se oculta si esta en el modulo de XML de Fin de Curso
            }

            // With the top toolbar, the button list is trimmed before being handed to
            // CrearBotoneraSuperior. Without verbtnOpc, the XML and cancel buttons go. With it,
            // new and select go, and for esXMLAlumno modify and delete go too. The panel passed in
            // depends on which tab is selected.
            if (AppContext.AppContext.BotoneraArriba)
            {
                var controles = new List<Control>
                {
                    btnAltas,
                    btnBaja,
                    btnModificar,
                    btnMisTareas,
                    btnSeleccionar,
                    btnAbrirDashboard,
                    btnGenerarXML,
                    btnCancelar
                };

                if (!MostrarBotonMisTareas)
                    controles.Remove(btnMisTareas);

                if (!verbtnOpc)
                {
                    controles.Remove(btnGenerarXML); // Se muestra sólo cuando se viene de Bonificaciones.
                    controles.Remove(btnCancelar); // cancelar
                }
                else
                {
                    controles.Remove(btnAltas);
                    controles.Remove(btnSeleccionar);
                    if ( esXMLAlumno)      // Desde fichero Alumno no pueden nadie editar ni eliminar ny nada mas.
                    {
                        controles.Remove(btnBaja);
                        controles.Remove(btnModificar);
                    }
                }
                var flowPanel = AuxMNStyle.CrearBotoneraSuperior(pnlPrincipal, controles.ToArray(),
                    (pestañaExpedientesSeleccionada ? pnlBotonesVista : panel2), false, this, new Panel[] { panel1 });
                // After the toolbar is built, both view buttons are moved to a vertical offset of
                // 6, keeping their X.
                btnVistaSimple.Location = new Point(btnVistaSimple.Location.X, 6);
                btnVistaMultiple.Location = new Point(btnVistaMultiple.Location.X, 6);
            }

            // The initial load is skipped only when deferred loading is on, the case tab is not
            // selected and cargaAlumnos is false. For example, cargaRetardada on the client tab
            // loads nothing here, while the same setting on the case tab calls CargarDatos, which
            // then applies the deferred rules.
            if (!(cargaRetardada && !pestañaExpedientesSeleccionada) || cargaAlumnos) CargarDatos();

            this.PosicionarCursorEnPrimerControlEditable();

            // Header checkbox handlers are attached only in multi-select mode. Running Inicializar
            // again would attach them a second time.
            if (seleccionMultiple && gridClientes != null) gridClientes.OnCheckBoxHeaderColumnClicked += grid_OnCheckBoxHeaderColumnClicked;
            if (seleccionMultiple && gridExpedientes != null) gridExpedientes.OnCheckBoxHeaderColumnClicked += grid_OnCheckBoxHeaderColumnClicked;
        }
        /// <summary>
        /// When the operator's bverSoloNomCli is true, every client column whose DataPropertyName
        /// is not on the allowed list is hidden. A null operator counts as false. Columns already
        /// hidden are never shown again here.
        /// </summary>
        private void MostrarColumnasClientePorOperador()
        {
            if (operador?.bverSoloNomCli ?? false)
            {
                var columnasPermitidas = new List<string> { COLUMNA_SELECCION_MULTIPLE, "icodcli", "snombrecli", "sdomiciliocli", "spoblacioncli", "sprovinciacli" };

                foreach (DataGridViewColumn column in gridClientes.Columns)
                {
                    if (!columnasPermitidas.Contains(column.DataPropertyName ?? "")) column.Visible = false;
                }
            }
        }
        /// <summary>
        /// With no grid given, the client grid receives the empty-result text.
        /// </summary>
        private void TextoNoHayDatos(GarraNix grid = null)
        {
            if (grid == null) gridClientes.TextoSinResultados = "No hay datos"; else grid.TextoSinResultados = "No hay datos";
        }
        /// <summary>
        /// Deferred client load. Unless icodpac is nonzero or cargaAlumnos is set, the grid is
        /// emptied and a hint is shown until the filter text is long enough. The code filter needs
        /// 1 character and any other filter needs 3. For example, filter "Nombre" with "ab" shows
        /// the hint, "abc" loads, and code filter with "7" loads.
        /// </summary>
        private void CargarDatosCargaRetardada()
        {
            var comparar = txtFiltroCliente.Text.Length;
            if (icodpac == 0 && !cargaAlumnos && (comparar <= 2 && cmbFiltroCliente.Text != CODIGO_CLI || (cmbFiltroCliente.Text == CODIGO_CLI && comparar == 0)))
            {
                // MOSTRAR ESCRIBA EN LA CAJA DE BUSQUEDA Y SELECCIONE UNA FICHA
                gridClientes.DataSource = null;
                clientes = null;
                gridClientes.TextoSinResultados = $@"Escribe en la caja de búsqueda y selecciona una ficha.{Environment.NewLine}{Environment.NewLine}Pulsa Alta si deseas crear una ficha nueva.";
            }
            else
            {
                CargarTablaClientes();
                // The empty-result text is set only when a patient code is fixed, so other loads
                // keep the current text.
                if (icodpac > 0) TextoNoHayDatos();
            }
        }
        /// <summary>
        /// Deferred case load, like the client version, but with trimmed text. Options in
        /// DATOS_SIN_CARGA_RETARDADA need 1 character and the rest need 3. A positive
        /// icodclialumno, or a visible multiple-filter panel, always loads, and a visible panel
        /// uses filtrarExpedientes instead of a plain table load.
        /// </summary>
        private void CargarDatosCargaRetardadaExpedientes()
        {
            var comparar = txtFiltroExp.Text.Trim().Length;
            var opcion = cmbFiltroExp.SelectedValue?.ToString() ?? "";
            if (icodclialumno <= 0 && (comparar <= 2 && !DATOS_SIN_CARGA_RETARDADA.Contains(opcion) || (DATOS_SIN_CARGA_RETARDADA.Contains(opcion) && comparar == 0)) &&
                !pnlFiltroMultipleExpediente.Visible)
            {
                gridExpedientes.DataSource = null;
                expedientes = null;
                gridExpedientes.TextoSinResultados = $@"Escribe en la caja de búsqueda y selecciona una ficha.{Environment.NewLine}{Environment.NewLine}Pulsa Alta si deseas crear una ficha nueva.";
            }
            else
            {
                if (pnlFiltroMultipleExpediente.Visible) filtrarExpedientes(); else CargarTablaExpedientes();
                if (icodclialumno > 0) TextoNoHayDatos(gridExpedientes);
            }
        }

        /// <summary>
        /// Loads the grid of the current tab: index 0 is clients, index 1 is cases, and any other
        /// index does nothing. Without deferred loading, each table is fetched only while it is
        /// null.
        /// </summary>
        private void CargarDatos()
        {
            switch (tabTipos.SelectedIndex)
            {
                case 0:
                    if (cargaRetardada) CargarDatosCargaRetardada(); else
                    {
                        if (clientes == null) CargarTablaClientes();
                        // The client table is re-filtered on every call unless esPropioTrabajador
                        // is set. Cases have no equivalent step here.
                        if (!esPropioTrabajador) filtrarClientes();
                        TextoNoHayDatos();
                    }
                    break;

                case 1:
                    if (cargaRetardada) CargarDatosCargaRetardadaExpedientes(); else if (expedientes == null)
                    {
                        CargarTablaExpedientes();
                        TextoNoHayDatos(gridExpedientes);
                    }
                    break;
            }
        }
    }
}
