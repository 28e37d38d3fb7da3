/*
 * Builds and applies the search filters for the client and case-file lists of the selection form.
 * Each list is a DataTable. It is either loaded whole and then narrowed in memory through
 * DefaultView.RowFilter, or, when cargaRetardada is set, fetched again per search with a SQL
 * condition built from the filter controls. CargarTablaClientes and CargarTablaExpedientes fetch
 * data and bind the grids, while filtrarClientes and filtrarExpedientes decide whether to fetch
 * again or only filter again. The load and filter methods call each other, held in check by form
 * state such as clientes being null and recargandoExpedientesDesdeFiltro. Every loaded table gets
 * the multiple-selection column, and row filters keep rows with sel = 1 visible.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Controles.IxraLix;
using Comun.Auxiliar;
using Modelo.Servicios.ServicioClientes;
using Modelo.Conversores;
using Cargando;

namespace Comun
{
    public partial class frmSeleccionarFicha : MNMainForm, IRefrescable
    {
        /// <summary>
        /// Moves the shared pnlTipoBD into the case-file filter panel when modoExpediente is 1,
        /// otherwise into the client search panel. It is taken out of both first, so it never sits
        /// in two panels. It goes 6 pixels right of the last control already in the target panel;
        /// in an empty target 800 wide with a 150 wide panel, x = 800 - 150 - 100 = 550.
        /// </summary>
        private void MoverPanelTipoBD(int modoExpediente)
        {
            int? x = null;
            if (pnlBusquedaClientes.Controls.Contains(pnlTipoBD))
                pnlBusquedaClientes.Controls.Remove(pnlTipoBD);
            if (pnlFiltroExpedientes.Controls.Contains(pnlTipoBD))
                pnlFiltroExpedientes.Controls.Remove(pnlTipoBD);
            var panelDestino = modoExpediente == 1 ? pnlFiltroExpedientes : pnlBusquedaClientes;
            // The position is read before the Add, so that the last control found is an existing
            // one and not pnlTipoBD itself.
            if (panelDestino.Controls.Count > 0)
                x = panelDestino.Controls[panelDestino.Controls.Count - 1].Right + 6;
            panelDestino.Controls.Add(pnlTipoBD);
            x = x ?? (panelDestino.Width - pnlTipoBD.Width - 100);
            pnlTipoBD.Location = new Point(x.Value, 5);
            // The client text-filter controls are hidden when esPropioTrabajador is set, because
            // the list is then limited to the operator's own sub-user regardless of any text.
            chkCoincidenciaExactaCliente.Visible = txtFiltroCliente.Visible = lblEnCliente.Visible = cmbFiltroCliente.Visible = pictureBox1.Visible = !esPropioTrabajador;
        }

        private ServicioClientes.tipoCliente GetTipoClienteSeleccionado()
        {
            ServicioClientes.tipoCliente tipoCli = ServicioClientes.tipoCliente.Todos;
            if (!esCargaDatosExternos)
                tipoCli = equivalenciasCombo[pnlTipoCliente.Visible ? cmbTipoCliente.SelectedIndex : cmbTipoBD.SelectedIndex];
            return tipoCli;
        }

        /// <summary>
        /// Does nothing while bloquearCargaInicial is set, unless a patient code icodpac is given.
        /// With icodpac &gt; 0 the grid shows that patient's mutuas directly and nothing else runs,
        /// so no selection column is added. Otherwise it builds the SQL conditions, loads in the
        /// background, binds the grid, and then selects the requested row or marks the first load.
        /// </summary>
        private void CargarTablaClientes(int? seleccionarIcodcli = null)
        {
            if (!bloquearCargaInicial || icodpac > 0)
            {
                if (icodpac > 0)
                {
                    clientes = servicioClientes.obtenerMutuasPaciente(instancia, numEmpresa, icodpac, null);
                    gridClientes.DataSource = clientes;
                }
                else
                {
                    ServicioClientes.tipoCliente tipoCli = GetTipoClienteSeleccionado();
                    // filtroAnterior records the text used for this fetch, so that filtrarClientes
                    // can tell later whether the text has changed since.
                    string filtro = filtroAnterior = txtFiltroCliente.Text;
                    string campo = cmbFiltroCliente.Text;
                    bool exacta = chkCoincidenciaExactaCliente.Checked;


                    List<string> condiciones = new List<string>();
                    // A negative sub-user code means no restriction. From zero up, clients are
                    // limited to those linked through clitrabajadores to a worker record of that
                    // sub-user, or to the client picked by filtroVer.
                    int subUsu = Modelo.Factorias.Servicios.ServicioOperador.obtenerSubUsuarioOperador(instancia, operador.CodOpe, numEmpresa);
                    if (subUsu >= 0)
                    {
                        // The literal -1 takes the subquery's place only when the operator is not
                        // a supervisor and bNoVerFichaPropiaTrab is set. In every other case the
                        // subquery selects the sub-user's own worker records.
                        string filtroVer = !(operador.EsSupervisor || !operador.bNoVerFichaPropiaTrab) ? "-1" : $"select icodcli from clientes where codsubusu = {subUsu} and tipobd = 1";
                        condiciones.Add($"(clientes.icodcli in (select icodcli from clitrabajadores \r\n" +
                            $"\t\t\t\t\t\twhere icodclitrabajador in (select icodcli from clientes where codsubusu = {subUsu} and clientes.tipobd = 1)) \r\n" +
                            $"\t\t\t\t\t\tOR clientes.icodcli = ({filtroVer})) ");
                    }
                    // A codigoTipoClienteOrigen of -1 counts as no origin, the same as null.
                    if (aplicarFiltros && codigoTipoClienteOrigen.HasValue && codigoTipoClienteOrigen != -1)
                    {
                        condiciones.Add($"(clientes.icodcli in (select icodalumnos from clialumnos where icodcli = {codigoTipoClienteOrigen}))");
                    }
                    // Centre codes are joined into an IN list; FiltroCentros holding 2 and 5 gives
                    // clientes.idcentros IN (2, 5).
                    if (FiltroCentros.Count > 0)
                        condiciones.Add($"clientes.idcentros IN ({string.Join(", ", FiltroCentros)})");
                    if (esCargaDatosExternos)
                        condiciones.Add(condicionClientes);
                    string filtroFinal = Cadenas.ComponerFiltros(condiciones, "AND");
                    // The control values were copied into locals before this lambda, so the
                    // loading work reads only those captured values and form fields, not the
                    // controls.
                    Cargando.BackgroundLoading load = new Cargando.BackgroundLoading("Cargando datos...", () =>
                    {
                        // In delayed mode the search text becomes part of the SQL. For the text
                        // ana searched by Nombre without exact match, wildcards give %ana%, and "
                        // clientes.snombrecli LIKE '%ana%'" is added to filtroFinal.
                        if (cargaRetardada)
                        {
                            filtro = Cadenas.corregirCadenaParaFiltroLike(filtro, true, false);
                            if (!exacta) filtro = "%" + filtro + "%";
                            filtro = ObtenerFiltroDeComboClientes(campo, filtro);
                            filtroFinal = Cadenas.ComponerFiltros(filtroFinal, filtro);

                            // For the operator's own worker view, the whole composed filter is
                            // replaced by the single condition on the operator's code, so the text
                            // and the other conditions no longer apply.
                            if (esPropioTrabajador)
                            {
                                int subUsuario = Modelo.Factorias.Servicios.ServicioOperador.obtenerCodUsuOperador(instancia, operador.CodOpe, numEmpresa);
                                filtroFinal = $"CodSubUSu = {subUsuario}";
                            }
                            clientes = servicioClientes.obtenerListaClientesAltaActuacion(instancia, numEmpresa, tipoCli, filtroFinal, true, operador.bMostrarSoloNombreTrabajadores);
                        }
                        else
                        {
                            if (icodpac > 0)
                            {
                                clientes = servicioClientes.obtenerMutuasPaciente(instancia, numEmpresa, icodpac, null);
                            }
                            else
                            {
                                clientes = servicioClientes.obtenerListaClientesAltaActuacion(instancia, numEmpresa, tipoCli, filtroFinal, false, operador.bMostrarSoloNombreTrabajadores);
                            }
                        }
                        // The selection column is added with default false, so every row starts
                        // unticked.
                        if (clientes != null)
                        {
                            clientes.Columns.Add(new DataColumn(COLUMNA_SELECCION_MULTIPLE, typeof(bool)) { DefaultValue = false });
                        }
                    });
                    load.Start();
                    // On failure the grid is still given a table: an empty one that holds only the
                    // selection column, so later filtering and binding have something to work on.
                    if (load.error != null)
                    {
                        clientes = new DataTable();
                        clientes.Columns.Add(COLUMNA_SELECCION_MULTIPLE, typeof(int)); //crear la columna que es el checkbox.
                        MessageBox.Show("Ha ocurrido un error al cargar los clientes:" + Environment.NewLine + load.error.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    // A full load is narrowed in memory at once. A delayed load was already
                    // narrowed by its query.
                    if (!cargaRetardada) filtrarClientes();
                    gridClientes.DataSource = clientes;
                    if (desde == desdeModulo.Agenda) gridClientes.Columns[COL_BASE_DATOS].Visible = tipoCli == ServicioClientes.tipoCliente.Todos;
                    // A requested icodcli is selected. Otherwise primeraCargaClientes is passed by
                    // ref, so that marcarTodoSiEsPrimeraCarga can update the flag after the first
                    // load.
                    if (seleccionarIcodcli != null) gridClientes.SeleccionarFila("icodcli", seleccionarIcodcli);
                    else marcarTodoSiEsPrimeraCarga(gridClientes, ref primeraCargaClientes);
                }
            }
        }

        /// <summary>
        /// Turns the chosen combo caption into a LIKE condition on the matching column. The filter
        /// arrives with its wildcards already in place: % for SQL, * for DataTable. With bprefijo
        /// the columns are qualified with "clientes." for SQL; without it they stay bare, which is
        /// the form RowFilter uses. Any caption not listed, including the NIF label, falls to
        /// snifcli.
        /// </summary>
        private string ObtenerFiltroDeComboClientes(string campoAFiltrar, string filtro, bool bprefijo = true)
        {
            string prefijo = " ";
            if (bprefijo) prefijo = " clientes.";
            switch (campoAFiltrar)
            {
                case CODIGO_CLI:
                    return prefijo + "codigo LIKE '" + filtro + "'";
                case "Nombre":
                    return prefijo + "snombrecli LIKE '" + filtro + "'";
                case "Nombre Comercial":
                    return prefijo + "snombreclicomercial LIKE '" + filtro + "'";
                case "Todos los correos":
                    return prefijo + "icodcli in (select icodcli from diremailcli where email LIKE '" + filtro + "')";
                case "Todos los teléfonos":
                    // The four phone columns are ORed inside parentheses, so the whole group still
                    // combines correctly when ANDed with other conditions.
                    return "(" + prefijo + "stelefonocli LIKE '" + filtro + "' OR " + prefijo + "smovilcli LIKE '" + filtro + "' OR " + prefijo + "telefono2 LIKE '" + filtro + "' OR " + prefijo + "telefono3 LIKE '" + filtro + "')";
                case "Dirección":
                    return prefijo + "sdomiciliocli LIKE '" + filtro + "'";
                case "Población":
                    return prefijo + "spoblacioncli LIKE '" + filtro + "'";
                case "Provincia":
                    return prefijo + "sprovinciacli LIKE '" + filtro + "'";
                default:
                    return prefijo + "snifcli LIKE '" + filtro + "'";
            }
        }

        /// <summary>
        /// Works in two modes. In delayed mode it fetches again from the database when the timer is
        /// not running, the text is empty, or the text differs from filtroAnterior. If the timer is
        /// running and the same non-empty text is still typed, it falls through to the in-memory
        /// branch instead.
        /// </summary>
        private void filtrarClientes()
        {
            lblCrearFichaYSeleccionar.Visible = false;
            if (cargaRetardada && (!tmrFiltrar.Enabled || string.IsNullOrEmpty(txtFiltroCliente.Text) || txtFiltroCliente.Text != filtroAnterior))
            {
                tmrFiltrar.Stop();
                CargarDatosCargaRetardada();
                // Offers to create a record from the typed name when all of these hold: called
                // from the agenda, first tab, no rows found, at least 3 trimmed characters,
                // searching by Nombre, and a specific client type chosen. Typing " Ana " gives
                // "Crear ficha Ana y seleccionar".
                if (desde == desdeModulo.Agenda && tabTipos.SelectedIndex == 0 && gridClientes.RowCount == 0 && txtFiltroCliente.Text.Trim().Length >= 3 && cmbFiltroCliente.Text.Equals("Nombre"))
                {
                    if (!equivalenciasCombo[pnlTipoCliente.Visible ? cmbTipoCliente.SelectedIndex : cmbTipoBD.SelectedIndex].Equals(ServicioClientes.tipoCliente.Todos))
                    {

                        lblCrearFichaYSeleccionar.Text = $"Crear ficha {txtFiltroCliente.Text.Trim()} y seleccionar";
                        lblCrearFichaYSeleccionar.Visible = true;
                    }
                }
            }
            else
            {
                tmrFiltrar.Stop();
                // If nothing is loaded yet, the table is loaded first. In full mode
                // CargarTablaClientes calls this method back once clientes has been set.
                if (clientes == null) CargarTablaClientes();
                string condicionRegistrosAOcultar = null;
                if (registrosAMostrar?.Count > 0)
                    condicionRegistrosAOcultar = filtroMostrarOcultarRegistros(registrosAMostrar, "");//se va poniendo en formato de string de un array de int

                if (!bloquearCargaInicial)
                {
                    if (clientes != null)
                    {
                        if (string.IsNullOrEmpty(txtFiltroCliente.Text))
                            clientes.DefaultView.RowFilter = "";
                        else
                        {
                            // The in-memory text filter uses the DataTable wildcard * rather than
                            // the SQL %.
                            string filtro = Cadenas.corregirCadenaParaDataTableSelect(txtFiltroCliente.Text);
                            if (!chkCoincidenciaExactaCliente.Checked)
                                filtro = "*" + filtro + "*";
                            condicionRegistrosAOcultar = ObtenerFiltroDeComboClientes(cmbFiltroCliente.Text, filtro, false);
                        }
                        // Hidden codes are added as NOT IN and shown codes as IN, each ANDed onto
                        // whatever condition exists so far.
                        condicionRegistrosAOcultar = filtroMostrarOcultarRegistros(registrosAOcultar, "NOT", condicionRegistrosAOcultar);
                        condicionRegistrosAOcultar = filtroMostrarOcultarRegistros(registrosAMostrar, "", condicionRegistrosAOcultar);

                        // As with the SQL load, the operator's own worker view replaces every
                        // other condition with the sub-user match.
                        if (esPropioTrabajador)
                        {
                            int subUsuario = Modelo.Factorias.Servicios.ServicioOperador.obtenerCodUsuOperador(instancia, operador.CodOpe, numEmpresa);
                            condicionRegistrosAOcultar = $"CodSubUSu = {subUsuario}";
                        }

                        // When the condition is empty the current RowFilter stays as it is. With
                        // multiple selection, ticked rows stay visible whatever the filter says.
                        if (!string.IsNullOrEmpty(condicionRegistrosAOcultar))
                            clientes.DefaultView.RowFilter = "( " + condicionRegistrosAOcultar + " )" + (seleccionMultiple ? " OR sel = 1" : "");
                    }
                }
            }
        }
        /// <summary>
        /// With a client code icodclialumno &gt; 0, loads that client's case files. Otherwise, when
        /// the combo value is empty and text is typed, it searches case files by client name. It
        /// fetches again only when the text differs from the last by-name load or a condition
        /// exists, using cargadosExpedientesPorNombreCliente as a cache key. In every other case it
        /// loads the full list, or the list narrowed by the condition in delayed mode.
        /// </summary>
        private void CargarTablaExpedientes(int? seleccionarInumexp = null, int? seleccionarIyear = null)
        {
            if (!bloquearCargaInicial || icodclialumno > 0)
            {
                if (icodclialumno > 0)
                {
                    var cliente = servicioClientes.buscarCliente(instancia, numEmpresa, icodclialumno, true);
                    expedientes = servicioExpedientes.obtenerExpedientesCliente(instancia, numEmpresa, icodclialumno);
                }
                else
                {
                    //Si tengo el filtro por cliente / nif, se hace una búsqueda para recoger todos y luego filtro por expedientes
                    if (string.Concat(cmbFiltroExp.SelectedValue) == "" && !string.IsNullOrEmpty(txtFiltroExp.Text))
                    {
                        string consulta = ObtenerFiltroDeExpedientes(seleccionarInumexp, seleccionarIyear);
                        if (cargadosExpedientesPorNombreCliente != txtFiltroExp.Text || !string.IsNullOrEmpty(consulta))
                        {
                            // The by-name search passes the typed text, the centre list and the
                            // composed condition to the service in one call.
                            BackgroundLoading load = new BackgroundLoading("Cargando datos...", () =>
                            {
                                expedientes = servicioExpedientes.obtenerExpedientesPorNombreCliente(instancia, numEmpresa, txtFiltroExp.Text, false, FiltroCentros, false,consulta);
                            });
                            load.Start();
                            if (load.error != null)
                            {
                                expedientes = new DataTable();
                                MessageBox.Show("Ha ocurrido un error al cargar los expedientes:" + Environment.NewLine + load.error.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                            // Records the text this table was fetched for, so that repeating the
                            // same search reuses the table.
                            cargadosExpedientesPorNombreCliente = txtFiltroExp.Text;
                        }
                    }
                    else
                    {
                        string consulta = ObtenerFiltroDeExpedientes(seleccionarInumexp, seleccionarIyear);
                        BackgroundLoading load = new BackgroundLoading("Cargando datos...", () =>
                        {
                            // The operator's sub-user code is passed on, so the list is limited
                            // per operator the same way as for clients.
                            int subUsu = Modelo.Factorias.Servicios.ServicioOperador.obtenerSubUsuarioOperador(instancia, operador.CodOpe, numEmpresa);
                            // Only the delayed load sends the condition to the database. A full
                            // load fetches everything and is filtered in memory afterwards.
                            if (cargaRetardada)
                                expedientes = servicioExpedientes.obtenerListaExpedientes(instancia, numEmpresa, FiltroCentros, null, consulta, false, null, subUsu, true);
                            else
                                expedientes = servicioExpedientes.obtenerListaExpedientes(instancia, numEmpresa, FiltroCentros, null, null, false, null, subUsu, true);
                        });
                        load.Start();
                        if (load.error != null)
                        {
                            expedientes = new DataTable();
                            MessageBox.Show("Ha ocurrido un error al cargar los expedientes:" + Environment.NewLine + load.error.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        // Clears the by-name cache key, so that the next search by client name
                        // fetches again.
                        cargadosExpedientesPorNombreCliente = "";
                    }
                }
                if (expedientes != null)
                {
                    // The check is needed because a by-name table reused from the cache already
                    // has the column, and adding it a second time would throw.
                    if (!expedientes.Columns.Contains(COLUMNA_SELECCION_MULTIPLE))
                    {
                        expedientes.Columns.Add(new DataColumn(COLUMNA_SELECCION_MULTIPLE, typeof(bool)) { DefaultValue = false });
                    }
                }
                // Tables from a full load, and the case files of a given client, are filtered in
                // memory here, since they were fetched without the text condition.
                if (!cargaRetardada || icodclialumno > 0) filtrarExpedientes();
                gridExpedientes.DataSource = expedientes;
                // A case file is identified by both its number and its year, so both are needed to
                // select a row.
                if (seleccionarInumexp != null && seleccionarIyear != null)
                {
                    gridExpedientes.SeleccionarFila(new Dictionary<string, object>
                    {
                        {"inumexp", seleccionarInumexp},
                        {"iyear", seleccionarIyear}
                    });
                }
                else marcarTodoSiEsPrimeraCarga(gridExpedientes, ref primeraCargaExpedientes);
            }
        }

        /// <summary>
        /// Builds the SQL condition for a delayed case-file search. A blank text gives only a
        /// direct match on the requested case, or an empty string. Otherwise it gives a LIKE on the
        /// column named by the combo value, ANDed with the state, the optional year and a fixed
        /// exclusion on inumexp and iyear.
        /// </summary>
        private string ObtenerFiltroDeExpedientes(int? seleccionarInumexp = null, int? seleccionarIyear = null)
        {
            string filtro = Cadenas.corregirCadenaParaFiltroLike(txtFiltroExp.Text, true, false);
            if (String.IsNullOrWhiteSpace(filtro))
                return seleccionarInumexp > 0 && seleccionarIyear > 0
                    ? $"e.iyear = {seleccionarIyear} AND e.inumexp = {seleccionarInumexp}"
                    : "";

            if (!chkCoincidenciaExactaExp.Checked)
                filtro = "%" + filtro + "%";
            var filtros = new List<string>();
            switch (string.Concat(cmbFiltroExp.SelectedValue))
            {
                case "expediente":
                    // expediente is a number column, so the wildcards are stripped: 42 becomes
                    // %42% and then 42. A text that is not a number maps to expediente = -1.
                    if (int.TryParse(txtFiltroExp.Text, out int numero))
                    {
                        filtros.Add($"e.expediente = {filtro.Replace("%", "")}");
                    }
                    else
                        filtros.Add($"e.expediente = -1");
                    break;
                case "scliente":
                    filtros.Add($"Cli1.snombrecli LIKE '{filtro}'");
                    break;
                case "scontrario":
                    filtros.Add($"cliecont.snombreclicon LIKE '{filtro}'");
                    break;
                case "procuradorpropio":
                    filtros.Add($"Procurad1.snombrepro LIKE '{filtro}'");
                    break;
                case "abogadopropio":
                    filtros.Add($"Abogados1.snombreabo LIKE '{filtro}'");
                    break;
                case "abogadocontrario":
                    filtros.Add($"Abogados2.snombreabo LIKE '{filtro}'");
                    break;
                case "procuradorcontrario":
                    filtros.Add($"Procurad2.snombrepro LIKE '{filtro}'");
                    break;
                case "snumasunto":
                    filtros.Add($"e.snumasunto LIKE '{filtro}'");
                    break;
                case "nig":
                    filtros.Add($"e.nig LIKE '{filtro}'");
                    break;
                case "srefabogado":
                    filtros.Add($"e.srefabogado LIKE '{filtro}'");
                    break;
                case "srefcliente":
                    filtros.Add($"e.srefcliente LIKE '{filtro}'");
                    break;
                case "descripcion":
                    filtros.Add($"e.descripcion LIKE '{filtro}'");
                    break;
                case "stipoexpediente":
                    filtros.Add($"tipoexp.tipoexp LIKE '{filtro}'");
                    break;
                case "susuario":
                    filtros.Add($"Subusu1.nombre LIKE '{filtro}'");
                    break;
            }
            // State index 0 adds LIKE '%%', which stands for all states. An index of -1 adds
            // nothing.
            if (cmbEstadoExp.SelectedIndex > 0)
                filtros.Add($"e.estado LIKE '{cmbEstadoExp.Items[cmbEstadoExp.SelectedIndex].ToString()}'");
            else if (cmbEstadoExp.SelectedIndex == 0)
                filtros.Add($"e.estado LIKE '%%'");
            if (chkAñoExp.Checked)
                filtros.Add($"e.iyear = {nmrAñoExp.Value}");
            // This exclusion is added to every condition that has a search text.
            filtros.Add($"e.inumexp <> {9999} AND e.iyear <> {1899}");
            var filtroFinal = Cadenas.ComponerFiltros(filtros, "AND");
            // When both requested values are positive, the composed filter is ORed with a match on
            // the selected case file, so that file shows up even if it does not match the search.
            if (seleccionarInumexp > 0 && seleccionarIyear > 0)
            {
                filtros = new List<string> { filtroFinal };
                filtros.Add($"e.iyear = {iyearSeleccionado} AND e.inumexp = {inumexpSeleccionado}");
                filtroFinal = Cadenas.ComponerFiltros(filtros, "OR");
            }
            return filtroFinal;
        }

        /// <summary>
        /// Set while filtrarExpedientes is reloading through CargarTablaExpedientes. That method
        /// calls filtrarExpedientes back, and without this flag a search by client name would
        /// trigger one reload after another.
        /// </summary>
        private bool recargandoExpedientesDesdeFiltro;

        /// <summary>
        /// Takes one of three paths: the quick filter when the multiple-filter panel is visible,
        /// the delayed loader when cargaRetardada is set and no client is given, and the in-memory
        /// filter otherwise.
        /// </summary>
        private void filtrarExpedientes(int? seleccionarInumexp = null, int? seleccionarIyear = null)
        {
            tmrFiltrar.Stop();
            if (pnlFiltroMultipleExpediente.Visible)
            {
                FiltrarRapidoExpedientes();
            }
            else
            {
                if (cargaRetardada && icodclialumno == 0)
                {
                    CargarDatosCargaRetardadaExpedientes();
                }
                else
                {
                    // Reloads when there is no table yet or when searching by client name, unless
                    // a reload is already under way. The finally block clears the flag even if
                    // loading throws.
                    if (!recargandoExpedientesDesdeFiltro && (expedientes == null || string.Concat(cmbFiltroExp.SelectedValue) == "" && !string.IsNullOrEmpty(txtFiltroExp.Text)))
                    {
                        recargandoExpedientesDesdeFiltro = true;
                        try { CargarTablaExpedientes(); }
                        finally { recargandoExpedientesDesdeFiltro = false; }
                    }

                    if (!bloquearCargaInicial)
                    {
                        if (expedientes != null)
                        {
                            if (string.IsNullOrEmpty(txtFiltroExp.Text))
                                expedientes.DefaultView.RowFilter = "";
                            else
                            {
                                string filtro = Cadenas.corregirCadenaParaDataTableSelect(txtFiltroExp.Text);
                                if (!chkCoincidenciaExactaExp.Checked)
                                    filtro = "*" + filtro + "*";
                                switch (string.Concat(cmbFiltroExp.SelectedValue))
                                {
                                    case "expediente":
                                        // A number column: a text that is no number matches no case file, as in ObtenerFiltroDeExpedientes.
                                        if (int.TryParse(txtFiltroExp.Text, out int numero))
                                            expedientes.DefaultView.RowFilter = cmbFiltroExp.SelectedValue + " = " + filtro.Replace("*", "");
                                        else
                                            expedientes.DefaultView.RowFilter = cmbFiltroExp.SelectedValue + " = -1";
                                        break;
                                    // An empty combo value means the table was already fetched by
                                    // client name, so no text filter is applied in memory.
                                    case "":
                                        break;
                                    default:
                                        expedientes.DefaultView.RowFilter = cmbFiltroExp.SelectedValue + " LIKE '" + filtro + "'";
                                        break;
                                }
                            }
                            // Index 0 stands for all states and -1 for no choice; neither adds a
                            // state condition.
                            if (cmbEstadoExp.SelectedIndex != 0)
                            {
                                if (cmbEstadoExp.SelectedIndex > -1)
                                    expedientes.DefaultView.RowFilter += (string.IsNullOrEmpty(expedientes.DefaultView.RowFilter) ? "" : " AND ") + " estado LIKE '" + cmbEstadoExp.Items[cmbEstadoExp.SelectedIndex].ToString() + "' ";
                            }
                            if (chkAñoExp.Checked)
                                expedientes.DefaultView.RowFilter += (string.IsNullOrEmpty(expedientes.DefaultView.RowFilter) ? "" : " AND ") + " iyear = " + nmrAñoExp.Value;
                            if (esCargaDatosExternos && !Cadenas.strVacio(condicionExpedientes))
                                expedientes.DefaultView.RowFilter += (Cadenas.strVacio(expedientes.DefaultView.RowFilter) ? "" : " AND ") + condicionExpedientes;
                            // Unlike the client list, ticked case files always stay visible here,
                            // whether or not multiple selection is on.
                            if (!string.IsNullOrEmpty(expedientes.DefaultView.RowFilter))
                                expedientes.DefaultView.RowFilter = "( " + expedientes.DefaultView.RowFilter + " ) OR sel = 1";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs the advanced multiple filter. When there is no table, or it has fewer than 2
        /// columns (such as the one-column table left by an error), it fetches first. Fields the
        /// panel needs that are missing from the table are collected in camposAañadir. The table is
        /// fetched again unless it already exists and both this and the last quick filter were
        /// empty, and always when fields must be added. Finally the grid is bound and the panel's
        /// FiltroSeleccionado becomes the RowFilter.
        /// </summary>
        private void FiltrarRapidoExpedientes()
        {
            if (!pnlFiltroMultipleExpediente.Visible) return;
            var filtroWhereConsultaIndependiente = pnlFiltroMultipleExpediente.FiltroWhereConsultaIndependiente;            
            if (expedientes == null || expedientes.Columns.Count < 2)
            {
                // With no table at all, the condition 1 = 2 is false for every row, so only the
                // table's structure is fetched.
                string condicion = expedientes == null ? "1 = 2" : filtroWhereConsultaIndependiente;
                expedientes = Modelo.Factorias.Servicios.ServicioExpedientes.obtenerListaExpedientes(instancia, numEmpresa, FiltroCentros, null, condicion, false, cargarDatosPerso: cargarDatosPerso);                                
            }
            foreach (var campo in pnlFiltroMultipleExpediente.CamposSinConsultaAparte)
            {
                if (!DatosContieneCampo(expedientes, campo) && !camposAañadir.Contains(campo))
                    camposAañadir.Add(campo);
            }            
            if (!(expedientes != null && string.IsNullOrEmpty(filtroWhereConsultaIndependiente) && UltimoFiltroRapidoAvanzado != null && UltimoFiltroRapidoAvanzado == filtroWhereConsultaIndependiente) || camposAañadir.Count > 0)
            {
                BackgroundLoading load = new BackgroundLoading("Cargando datos...", () =>
                {
                    int subUsu = Modelo.Factorias.Servicios.ServicioOperador.obtenerSubUsuarioOperador(instancia, operador.CodOpe, numEmpresa);
                    expedientes = Modelo.Factorias.Servicios.ServicioExpedientes.obtenerListaExpedientes(instancia, numEmpresa, FiltroCentros, null, filtroWhereConsultaIndependiente, false, string.Join(", ", camposAañadir), subUsu,cargarDatosPerso: cargarDatosPerso);
                    expedientes.Columns.Add(COLUMNA_SELECCION_MULTIPLE, typeof(Int32));
                });
                load.Start();
                // Remembered before the error check. On failure it is reset to null, so the next
                // call fetches again instead of trusting a failed load.
                UltimoFiltroRapidoAvanzado = filtroWhereConsultaIndependiente;//si tuviera filtro se guardaría, si es vacio, es que se ha cargado duna manera independiente o con el filtro vacio.
                if (load.error != null)
                {
                    expedientes = new DataTable();
                    expedientes.Columns.Add(COLUMNA_SELECCION_MULTIPLE, typeof(Int32));
                    MessageBox.Show("Ha ocurrido un error al cargar los expedientes:" + Environment.NewLine + load.error.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    UltimoFiltroRapidoAvanzado = null;
                }
            }
            if (expedientes == null) return;
            gridExpedientes.DataSource = expedientes;
            expedientes.DefaultView.RowFilter = pnlFiltroMultipleExpediente.FiltroSeleccionado;
        }
        /// <summary>
        /// A null table or an empty field name counts as containing the field, so neither is ever
        /// collected as a missing field.
        /// </summary>
        public static bool DatosContieneCampo(DataTable tabla, string campo) => tabla == null || String.IsNullOrEmpty(campo) || tabla.Columns.Contains(campo);

        /// <summary>
        /// Appends an icodcli IN or NOT IN clause. For codes 3 and 4 with mostrar "NOT" and no
        /// earlier filter, the result is " icodcli NOT in (3,4)". When there is an earlier filter,
        /// "AND" is put in front of the clause. A null or empty list returns filtrofinal unchanged.
        /// </summary>
        private string filtroMostrarOcultarRegistros(List<int> registros, string mostrar, string filtrofinal = null)
        {
            if (registros == null || registros.Count == 0) return filtrofinal;
            string filtro = "{0} icodcli {1} in ({2})";            
            string unir = "";
            if (!string.IsNullOrEmpty(filtrofinal))
                unir = "AND";
            return filtrofinal += string.Format(filtro, unir, mostrar, string.Join(",", registros.Select(x => $"{x}").ToArray()));
        }

        /// <summary>
        /// Both null and DBNull.Value count as having no value.
        /// </summary>
        bool noNulo(object objeto)
        {
            return (objeto != DBNull.Value && objeto != null);
        }

        /// <summary>
        /// Joins with the separator only when there is already an expression; ("a = 1", "b = 2",
        /// "AND") gives "a = 1 AND b = 2".
        /// </summary>
        string meterEnExpresion(string expresion, string nuevaParte, string separador)
        {
            if (Cadenas.strVacio(expresion))
                return nuevaParte;
            else
                return $"{expresion} {separador} {nuevaParte}";
        }

        /// <summary>
        /// The NIF column header and combo item both use EtiquetaNif. That caption has no case of
        /// its own in ObtenerFiltroDeComboClientes, so it reaches the snifcli default branch.
        /// </summary>
        private void rellenarEtiquetas()
        {
            //Elementos de la tabla.
            gridClientes.Columns["snifcli"].HeaderText = EtiquetaNif;
            //Filtros
            cmbFiltroCliente.Items.AddRange(new object[]{
                CODIGO_CLI,
                "Dirección",
                "Todos los correos",
                EtiquetaNif,
                "Nombre",
                "Población",
                "Provincia",
                "Todos los teléfonos"});
            // Inserting at index 5 places "Nombre Comercial" right after "Nombre", which sits at
            // index 4.
            if (configuracion.bvernomcomercialcli == 1)
                cmbFiltroCliente.Items.Insert(5, "Nombre Comercial");


        }

        private bool esTipoOculto(ServicioClientes.tipoCliente tipo)
        {
            if (this.tipoCliente == ServicioClientes.tipoCliente.Todos) return tiposClienteAOcultar != null && tiposClienteAOcultar.Contains(tipo);
            else return tipo != this.tipoCliente;
        }
    }
}
