/*
 * Lets the user find, pick, edit, create and copy records of one file kind (tipo) shown in
 * gridFicheros. A change in pnlFiltroRapido reaches cargarTabla or ComponerYAplicarFiltroRapido.
 * CargarTabla picks the data service for the current tipo and fills the shared tabla, and
 * ComponerYAplicarFiltroRapido binds it to the grid. The accept button and double-click lead to
 * seleccionar, which records the chosen id or the checked ids and closes the dialog with OK. The
 * editor dialogs reload tabla and reselect the row by the key column named in clave, which
 * obtenerClaveFichero sets from tipo. The static copiar copies rows of one kind to another
 * destination after two confirmation dialogs.
 */
using Controles.IxraLix;
using Comun.Juridico;
using Comun.Poderes;
using Comun.Vehiculos;
using Modelo.Auxiliar;
using Modelo.Auxiliar.Extensiones;
using Modelo.Configuracion;
using Modelo.Contexto;
using Modelo.Entidades;
using Modelo.Interfaces;
using Modelo.Logs;
using Modelo.Servicios;
using Modelo.Servicios.ServicioFicheros;
using static Modelo.Servicios.ServicioFicheros.ServicioFicheros;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Comun.Seleccion
{
    using static Modelo.Factorias.Servicios;
    public partial class frmSeleccionarFichero : MNMainForm
    {
        #region Propiedades
        /// <summary>
        /// Closes with OK only when something is chosen. In single mode that means a highlighted
        /// grid row. In multi mode it means at least one checked row. Otherwise the form stays open
        /// and shows a warning.
        /// </summary>
        private void seleccionar()
        {
            if (gridFicheros.SelectedRows.Count > 0)
            {
                // Reads the id through DataBoundItem, so the value comes from the bound DataRow's
                // clave column rather than from a visible cell.
                ultimoIDseleccionado = (int)(((DataRowView)(gridFicheros.SelectedRows[0].DataBoundItem)).Row[clave]);

                // Only some kinds carry a "Perso1" column, and indexing Cells by a missing column
                // name throws, so the name is read only when the column exists.
                if (gridFicheros.Columns.Contains("Perso1"))
                {
                    ultimoNombreFichero = (String)gridFicheros.Rows[gridFicheros.GetFilaSeleccionada()].Cells["Perso1"].Value;
                }
            }


            if (seleccionMultiple)
            {
                if (tabla != null)
                {
                    if (_listaSeleccionados == null) _listaSeleccionados = new List<int>();

                    // The list is cleared and rebuilt on every call, so it always matches the
                    // current checkmarks. Only rows in the table's default view are visited, so a
                    // row filter set on that view limits what is collected.
                    _listaSeleccionados.Clear();
                    foreach (DataRowView row in tabla.DefaultView)
                    {
                        if (esColumnaSelMarcada(row.Row)) _listaSeleccionados.Add((int)row[clave]);
                    }
                }
            }

            // The outcome depends on the mode: multi mode needs checked rows, and single mode
            // needs a highlighted row.
            if ((seleccionMultiple && listaSeleccionados.Count > 0) || (!seleccionMultiple && gridFicheros.SelectedRows.Count >= 1))
            {
                // In multi mode with no highlighted row, idSeleccionado keeps whatever value it
                // had before.
                if (gridFicheros.SelectedRows.Count > 0)
                    idSeleccionado = Convert.ToInt32(gridFicheros.SelectedRows[0].Cells[clave].Value);
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }

            else
            {
                MessageBox.Show("Seleccione una ficha.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        /// <summary>
        /// Handles a double-click on a grid cell. What it does depends on the mode: open the
        /// editor, toggle a check, or select and close.
        /// </summary>
        private void DobleClick(int RowIndex, int ColumnIndex)
        {
            // A negative RowIndex is a click on the column header, so the remembered id and name
            // are reset instead of acting on a row.
            if (RowIndex < 0)
            {
                ultimoIDseleccionado = -1;
                ultimoNombreFichero = "";
                return;
            }

            // Refreshes the remembered id from the remembered row index, but only while that index
            // still falls inside the grid, for example after a reload that left fewer rows. The
            // name is still taken from the currently selected row.
            if (ultimoIDseleccionado > -1 && ultimoIndiceSeleccionado > -1 && ultimoIndiceSeleccionado < gridFicheros.Rows.Count)
            {
                ultimoIDseleccionado = (int)(((DataRowView)(gridFicheros.Rows[ultimoIndiceSeleccionado].DataBoundItem)).Row[clave]);

                if (gridFicheros.Columns.Contains("Perso1"))
                {
                    ultimoNombreFichero = (String)gridFicheros.Rows[gridFicheros.GetFilaSeleccionada()].Cells["Perso1"].Value;
                }
            }

            // In file mode, and for Poderes, a double-click edits the record instead of choosing
            // it.
            if (modoFichero || tipo == TipoFichero.Poderes)
            {
                Modificar(esAlta: false); //Si es modoFichero o es /fperso/2/ se puede modificar un registro al dobleclickarlo
            }
            else if (seleccionMultiple && !this.SincronizarCheckYMultiseleccion)
            {
                // When checks and selection are not synchronised, a double-click flips the row's
                // check cell directly in the bound DataRow.
                DataRow row = ((DataRowView)gridFicheros.Rows[RowIndex].DataBoundItem).Row;
                row[COLUMNA_SELECCION_MULTIPLE] = !esColumnaSelMarcada(row);
            }
            else
            {
                // Selection happens in single mode, or in multi mode when the click was outside
                // the check column on the only highlighted row and that row is the clicked one.
                if (!seleccionMultiple || (ColumnIndex != gridFicheros.Columns[COLUMNA_SELECCION_MULTIPLE].Index && gridFicheros.SelectedRows.Count == 1 && gridFicheros.SelectedRows[0].Index == RowIndex))
                    seleccionar();
            }
        }

        #endregion

        #region Editar tipo Fichero
        /// <summary>
        /// clave names the key column that every id lookup on tabla and on the grid uses.
        /// </summary>
        private void obtenerClaveFichero()
        {
            clave = ServicioFicheros.obtenerClaveFichero(tipo);
        }

        /// <summary>
        /// An icod of -1 means the id is taken from the highlighted row, and the method returns
        /// silently if no row is highlighted. The editor dialog depends on tipo: vehicles, Poderes,
        /// or the juridical editor for every other kind. After OK it reloads the table and
        /// reselects the edited record by key.
        /// </summary>
        private void Modificar(int icod = -1, bool esAlta = false)
        {
            if (icod == -1)
            {
                if (gridFicheros.SelectedRows.Count == 0) return;

                // getIDPorTipo can only give -1 when no row is selected, and that case has already
                // returned above.
                icod = getIDPorTipo();
            }

            if (tipo == TipoFichero.Vehiculos)
            {
                using (var frmCliente = new frmEditarVehiculo(contexto, icod))
                {
                    if (frmCliente.ShowDialog(this) == DialogResult.OK)
                    {
                        // The reload is not forced, so if the filters are empty in single mode
                        // cargarTabla leaves the grid unbound.
                        cargarTabla();
                        gridFicheros.SeleccionarFila(clave, icod);
                    }
                }

            }

            else if (tipo != TipoFichero.Poderes)
            {
                using (var frm = new frmEditarJuridico(contexto, tipo, icod))
                {
                    if (frm.ShowDialog(this) == DialogResult.OK)
                    {
                        cargarTabla();
                        gridFicheros.SeleccionarFila(clave, icod);
                    }
                }

            }

            else
            {
                // esAlta is only passed on to the Poderes editor. btnAlta_Click sets it to true
                // right after a new record is created.
                using (var frm = new frmEditarPoder(contexto, icod, esAlta))
                {
                    if (frm.ShowDialog(this) == DialogResult.OK)
                    {
                        cargarTabla();
                        gridFicheros.SeleccionarFila(clave, icod);
                    }
                }

            }
        }

        /// <summary>
        /// Returns the key of the first selected row, read from its bound DataRowView, or -1 when
        /// no row is selected.
        /// </summary>
        private int getIDPorTipo()
        {

            if (gridFicheros.SelectedRows.Count > 0)
                return Convert.ToInt32(((DataRowView)gridFicheros.SelectedRows[0].DataBoundItem)[clave]);

            return -1;
        }

        #endregion

        #region Carga

        /// <summary>
        /// The longer instructional text is shown only in single mode with every filter empty,
        /// where the grid is empty on purpose. Otherwise SIN_RESULTADOS is shown.
        /// </summary>
        void asignarTextoSinResultado()
        {
            if (!FiltrosVacios || seleccionMultiple)
                gridFicheros.TextoSinResultados = SIN_RESULTADOS;
            else
                gridFicheros.TextoSinResultados = TextoSinResultado;
        }

        /// <summary>
        /// Built on each read, so it always uses the current singular title of the kind.
        /// </summary>
        string TextoSinResultado
        {
            get { return "Escribe en la caja de búsqueda y selecciona una ficha."+Environment.NewLine+Environment.NewLine+"Pulsa Alta si deseas crear un nuevo "+_szTipoFicheroTituloSingular+"."; }
        }

        /// <summary>
        /// Queries the data service for the current tipo and stores the result in tabla. With SQL
        /// filtering in single mode and no forced load, an empty filter drops both the table and
        /// the remembered filter. An unchanged filter returns early to skip a repeated query: if
        /// FiltroSeleccionado is still the same text as FiltroSQL, nothing is fetched.
        /// </summary>
        void CargarTabla(bool forzarCarga)
        {
            if (FiltrarEnSQL && !seleccionMultiple && !forzarCarga) //si hay filtros vacíos no se ejecutará la consulta sql
            {
                if (FiltroVacio)
                {
                    tabla = null;
                    FiltroSQL = null;
                    return;
                }
                if (FiltroSQL == pnlFiltroRapido.FiltroSeleccionado)
                    return;
                FiltroSQL = pnlFiltroRapido.FiltroSeleccionado;
            }

            else if (FiltrarEnSQL)
            {
                FiltroSQL = pnlFiltroRapido.FiltroSeleccionado;
            }

            // Only Contrarios, and Abogados when SQL filtering is on, receive FiltroSQL. Several
            // kinds receive the independent quick-filter clause. The rest load every row for the
            // company.
            switch (tipo)
            {
                case TipoFichero.Asegurado:
                    tabla = ServicioAsegurados.obtenerAsegurados(instancia, numEmpresa);
                    break;

                case TipoFichero.Colaboradores:
                    tabla = ServicioColaboradores.obtenerListaColaboradores(instancia, numEmpresa, UltimoFiltroRapidoIndependiente);
                    break;

                case TipoFichero.Contrarios:
                    tabla = ServicioContrarios.obtenerListaContrarios(instancia, numEmpresa, FiltroSQL);
                    break;

                case TipoFichero.Abogados:
                    tabla = ServicioAbogados.obtenerListaAbogados(instancia, numEmpresa, FiltrarEnSQL ? FiltroSQL : UltimoFiltroRapidoIndependiente);
                    break;

                case TipoFichero.Procuradores:
                    tabla = ServicioProcuradores.obtenerListaProcuradores(instancia, numEmpresa, null);
                    break;

                case TipoFichero.Juzgados:
                    tabla = ServicioJuzgados.obtenerListaJuzgados(instancia, numEmpresa, filtroAdicional: UltimoFiltroRapidoIndependiente);
                    break;

                case TipoFichero.Peritos:
                    tabla = ServicioFicherosPersonales.obtenerListaPeritos(instancia, numEmpresa, UltimoFiltroRapidoIndependiente);
                    break;

                case TipoFichero.Organismo:
                    tabla = ServicioOrganismos.obtenerListaOrganismos(instancia, numEmpresa, UltimoFiltroRapidoIndependiente);
                    break;

                case TipoFichero.Notarías:
                    tabla = ServicioFicherosPersonales.obtenerListaFicheroPersonal(instancia, numEmpresa, 2);
                    break;

                case TipoFichero.Poderes:
                    // In file mode all Poderes are listed. Otherwise only those tied to the
                    // requesting record icod are listed, looked up according to the kind that
                    // opened this form.
                    if (modoFichero)
                    {
                        tabla = ServicioPoderes.obtenerPoderes(instancia, numEmpresa, UltimoFiltroRapidoIndependiente);
                    }
                    else if (_tfTipoFicheroQueHaceLaPeticion == TipoFichero.Abogados)
                    {
                        tabla = ServicioPoderes.obtenerPoderesDeUnAbogado(instancia, numEmpresa, icod);
                    }
                    else if (_tfTipoFicheroQueHaceLaPeticion == TipoFichero.Procuradores)
                    {
                        tabla = ServicioPoderes.obtenerPoderesDeUnProcurador(instancia, numEmpresa, icod);
                    }
                    else
                    {
                        tabla = ServicioPoderes.obtenerPoderesDeUnCliente(instancia, numEmpresa, icod);
                    }
                    break;

                case TipoFichero.Colitigantes:
                    tabla = ServicioColitigantes.obtenerListaColitigantes(instancia, numEmpresa);
                    break;

                case TipoFichero.Tipos_Nacionalidad:
                    tabla = ServicioFicherosPersonales.obtenerListaFicheroPersonal(instancia, numEmpresa, 8);
                    break;

                case TipoFichero.Tipos_Acontratado:
                    tabla = ServicioFicherosPersonales.obtenerListaFicheroPersonal(instancia, numEmpresa, 9);
                    break;

                case TipoFichero.Tipos_Retencion:
                    tabla = ServicioFicherosPersonales.obtenerListaFicheroPersonal(instancia, numEmpresa, 10);
                    break;

                case TipoFichero.Tipos_Tratamiento:
                    tabla = ServicioFicherosPersonales.obtenerListaFicheroPersonal(instancia, numEmpresa, 7);
                    break;

                case TipoFichero.Contactos:
                    tabla = ServicioContactos.obtenerListaContactos(instancia, numEmpresa);
                    break;

                case TipoFichero.Talleres:
                    tabla = ServicioFicherosPersonales.obtenerListaTaller(instancia, numEmpresa, UltimoFiltroRapidoIndependiente);
                    break;

                case TipoFichero.Vehiculos:
                    tabla = ServicioFicherosPersonales.obtenerListaFicheroPersonal(instancia, numEmpresa, 4);
                    break;

                case TipoFichero.Inmuebles:
                case TipoFichero.Inmobiliarias:
                case TipoFichero.Promotoras:
                case TipoFichero.FicheroLibre:
                case TipoFichero.FicheroLibre1:
                case TipoFichero.FicheroLibre2:
                case TipoFichero.FicheroLibre3:
                    // These kinds share one lookup, and TipoToNumPerso gives the number that
                    // selects each of them.
                    tabla = ServicioFicherosPersonales.obtenerListaFicheroPersonal(instancia, numEmpresa, TipoToNumPerso(tipo));
                    break;

                case TipoFichero.Marcas:
                    tabla = ServicioFicherosPersonales.obtenerListaFicheroPersonal(instancia, numEmpresa, 1);
                    break;

                case TipoFichero.Modelos:
                    tabla = ServicioFicherosPersonales.obtenerListaFicheroPersonal(instancia, numEmpresa, 5);
                    break;

                case TipoFichero.ColoresVehiculo:
                    tabla = ServicioFicherosPersonales.obtenerListaFicheroPersonal(instancia, numEmpresa, 3);
                    break;

                // These kinds, and any kind not listed, leave tabla exactly as it was before the
                // call.
                case TipoFichero.Grupo:
                case TipoFichero.Proveedor:
                case TipoFichero.PalabrasClave:
                case TipoFichero.Mediador:
                default:
                    break;
            }
        }

        /// <summary>
        /// With empty filters in single mode and no forced load, the grid is unbound and the table
        /// dropped, so nothing shows until the user types.
        /// </summary>
        void cargarTabla(bool forzarCarga = false)
        {
            if (FiltrosVacios && !seleccionMultiple && !forzarCarga)
            {
                gridFicheros.DataSource = null;
                tabla = null;
            }

            else {

                // With SQL filtering, an empty filter and no table yet there is nothing to query,
                // so the method returns before touching the grid.
                if (FiltrarEnSQL && FiltroVacio && tabla == null && !seleccionMultiple && !forzarCarga)
                    return;

                CargarTabla(forzarCarga);

                // Notes are stored as RTF, and LimpiarRTF runs on every reload before the table is
                // bound, so the "notas" column shows plain text.
                if (tabla != null && tabla.Columns.Contains("notas"))
                    tabla.LimpiarRTF("notas");

                // This call may call cargarTabla again when the independent filter has changed or
                // tabla is null. The second pass finds the stored filter equal to the panel's, and
                // once tabla is loaded it binds the table to the grid.
                ComponerYAplicarFiltroRapido(true, forzarCarga);
            }
        }

        #endregion

        /// <summary>
        /// Reads the "Tiposeleccion" setting under claveReg. Only the exact values "Simple" and
        /// "Multiple" change the mode, and any other value keeps the current one.
        /// MostrarCambioVista is set in every case.
        /// </summary>
        public void GestionarSeleccionMultiple(string claveReg, bool mVista = true)
        {
            string tipoSeleccion = Modelo.Configuracion.Registro.leerClave(claveReg, "Tiposeleccion");
            if (tipoSeleccion == "Simple")
                seleccionMultiple = false;
            else if (tipoSeleccion == "Multiple")
                seleccionMultiple = true;

            MostrarCambioVista = mVista;
        }

        /// <summary>
        /// Checks the rows whose key is in the list and never unchecks others. Duplicate ids
        /// collapse in the HashSet. A null table does nothing.
        /// </summary>
        public void SeleccionarElementos(List<int> icodElement)
        {
            // Before the form has finished loading, the call is repeated from the Load event, when
            // tabla should exist.
            if (!formLoadFinalizado)
            {
                this.Load += (sender, args) =>
                {
                    SeleccionarElementos(icodElement);
                };
            }
            else
            {
                if (tabla == null) return;

                HashSet<int> elemsAMarcar = new HashSet<int>(icodElement);

                foreach (DataRowView row in tabla.DefaultView)
                {
                    int idVehiculo = (int)row[clave];
                    if (elemsAMarcar.Contains(idVehiculo) && !esColumnaSelMarcada(row.Row))
                    {
                        row[COLUMNA_SELECCION_MULTIPLE] = 1;
                    }
                }
            }
        }

        /// <summary>
        /// Copies rows of one kind to tTipoDestino. A null or empty row array returns false before
        /// any dialog is shown. The result is true once the user confirms, even if some rows failed
        /// to copy.
        /// </summary>
        public static bool copiar(string instancia, int numEmpresa, TipoFichero tfTipoFicheroOrigen,
            object tTipoDestino, DataRow[] adrFilas, DataRow drSelectedRow)
        {
            int count;

            if (adrFilas == null)
                return false; //El usuario debería seleccionar algo.

            count = adrFilas.Length;
            if (count < 1)
                return false;
            int idFichero = -1;

            string szIdFichero = "";

            //abrimos un menú para copiar la selección o todo.
            string szNombreSingular = EtiquetasIni.EtiquetaPorTipoFichero(tfTipoFicheroOrigen, false).ToUpper();
            string szNombrePlural = EtiquetasIni.EtiquetaPorTipoFichero(tfTipoFicheroOrigen, true).ToUpper();

            // Modelos gets the FicheroBDFem dialog variant, and every other kind gets FicheroBD.
            frmElegirOpcion.TipoDialogoEnum tipo = frmElegirOpcion.TipoDialogoEnum.FicheroBD;
            if (tfTipoFicheroOrigen == TipoFichero.Modelos)
                tipo = frmElegirOpcion.TipoDialogoEnum.FicheroBDFem;

            frmElegirOpcion elegir = new frmElegirOpcion(tipo, frmElegirOpcion.TipoAccionEnum.Copiar, tfTipoFicheroOrigen);
            elegir.ShowDialog();
            frmElegirOpcion.Opcion eleccionRealizar = elegir.OpcionSeleccionada;
            elegir.Dispose(); elegir = null;

            //Si se cancela el dialogo se interrumpe la acción.
            if (eleccionRealizar == frmElegirOpcion.Opcion.Indeterminada)
                return false;

            //saco la clave del fichero origen
            szIdFichero = ServicioFicheros.obtenerClaveFichero(tfTipoFicheroOrigen);
            if (szIdFichero == null)
                return false;

            //Si el usuario elige copiar la selección actual.
            if (szIdFichero != null)
            {
                // Copying only the selection reduces the count to one and takes the id from
                // drSelectedRow, which must then contain the key column.
                if (eleccionRealizar == frmElegirOpcion.Opcion.SoloSeleccionada)
                {
                    count = 1; //SOLO COPIAMOS UN TIPO.
                    idFichero = (int)drSelectedRow[szIdFichero];
                }
            }

            if (count > 0)
            {
                // With count 3 the text reads "Se van a copiar 3" followed by the plural label.
                // With count 1 it reads "Se va a copiar 1" followed by the singular label.
                DialogResult result = MessageBox.Show(string.Format("ATENCIÓN: Se va{0} a copiar {1} {2}.{3}¿Deseas continuar?",
                    count == 1 ? "" : "n", count, count == 1 ? szNombreSingular : szNombrePlural, Environment.NewLine), "Confirmación",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                //el usuario cancelo la acción.
                if (result != DialogResult.Yes)
                {
                    return false;
                }

                int procesadas = 0; //Guarda la cantidad de tipos obtenidos.
                bool procesar; //si es true procesará la linea actual.

                //recorremos los tipos y los copiamos.
                foreach (DataRow drTipo in adrFilas)
                {
                    // procesar is reset for each row, so a row is copied only when its own case
                    // sets it.
                    procesar = false;
                    int iIDTipo = -1;
                    try
                    {
                        switch (tfTipoFicheroOrigen)
                        {
                            case TipoFichero.Colaboradores:
                            case TipoFichero.Contrarios:
                            case TipoFichero.Abogados:
                            case TipoFichero.Procuradores:
                            case TipoFichero.Juzgados:
                            case TipoFichero.Contactos:
                            case TipoFichero.Colitigantes:
                            case TipoFichero.Modelos:
                                // The key must be an int. A failing cast is caught below, logged,
                                // and that row is skipped without stopping the loop.
                                iIDTipo = (int)drTipo[szIdFichero];
                                //Comprobar si es la opción seleccionada.
                                if (eleccionRealizar == frmElegirOpcion.Opcion.SoloSeleccionada)
                                {
                                    procesar = (iIDTipo == idFichero);
                                }
                                else if (eleccionRealizar == frmElegirOpcion.Opcion.Todas)
                                {
                                    procesar = true;
                                }
                                break;

                            case TipoFichero.Peritos:
                            // Peritos, Poderes and unlisted kinds never set procesar. Their rows
                            // count in count but not in procesadas, so the summary ends as a
                            // warning.
                            case TipoFichero.Poderes: //Poderes no se pueden copiar aún.
                                break;
                            default:
                                break;

                        }

                        // A CopiaFichero result greater than zero counts as one success.
                        if (procesar)
                        {
                            //realizamos la copia
                            if (ServicioFicheros.CopiaFichero(instancia, numEmpresa, iIDTipo, tfTipoFicheroOrigen, tTipoDestino) > 0)
                            {
                                procesadas++;
                            }

                            //si hemos elegido copiar la elección acabamos aquí.
                            if (eleccionRealizar == frmElegirOpcion.Opcion.SoloSeleccionada)
                            {
                                // When copying only the selection, the loop stops after the
                                // matching row.
                                break;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Errors are logged and the loop goes on with the next row, so one bad row
                        // does not stop the others.
                        Modelo.Logs.LogManager.RecordMessage(ex.ToString(), Modelo.Logs.LogManager.MessageType.Error);
                    }
                }

                string mensaje;
                // With 5 rows and 4 copied, the message reports 4 de 5 with a warning icon. In
                // selection mode, if the selected id is missing from adrFilas, it reports 0 of 1.
                if (procesadas < count)
                {
                    mensaje = string.Format("Se ha producido algún error al procesar las " + szNombrePlural + ".{0}" + Environment.NewLine +
                            "Se han {1} correctamente {2} de {3} " + szNombrePlural + ".", Environment.NewLine,
                            "copiado", procesadas, count);
                }

                else
                {
                    if (count == 1)
                    {
                        mensaje = "Se ha copiado 1 " + szNombreSingular + ".";
                    }
                    else
                    {
                        mensaje = string.Format("Se han copiado {0} " + szNombrePlural + ".", count);
                    }

                }

                // The title reads Éxito only when every counted row was copied.
                MessageBox.Show(mensaje, procesadas == count ? "Éxito" : "Aviso",
                    MessageBoxButtons.OK,
                    procesadas < count ? MessageBoxIcon.Warning : MessageBoxIcon.Information);

                return true;
            }
            else
            {
                return false;
            }
        }

        #region Eventos

        /// <summary>
        /// Accepting does the same as a selecting double-click.
        /// </summary>
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            seleccionar();
        }

        /// <summary>
        /// No DialogResult is set here. When the form was shown with ShowDialog, closing it gives
        /// the caller DialogResult.Cancel.
        /// </summary>
        private void btnSalir_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void gridFicheros_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            DobleClick(e.RowIndex, e.ColumnIndex);
        }


        /// <summary>
        /// With SQL filtering the data is queried again, and the load is forced in file mode.
        /// Otherwise only the in-memory filter is applied again. The empty-grid text is updated
        /// afterwards because it depends on whether the filters are empty.
        /// </summary>
        private void pnlFiltroRapido_FiltroCambiado(object sender, FiltroEventArgs e) //input del filtro
        {
            if (FiltrarEnSQL)
                cargarTabla(modoFichero);
            else
                ComponerYAplicarFiltroRapido(false, modoFichero);

            asignarTextoSinResultado();
        }

        /// <summary>
        /// Rebinds the grid. If the independent filter clause has changed or no table exists, the
        /// data is loaded again. Otherwise tabla is filtered in memory and bound.
        /// </summary>
        void ComponerYAplicarFiltroRapido(bool cargarOrdenRegistro, bool forzarCarga = false)
        {
            if (!seleccionMultiple && FiltrosVacios && !forzarCarga)
            {
                gridFicheros.DataSource = null;
                tabla = null;
                return;
            }

            string FiltroWhereConsultaIndependiente = pnlFiltroRapido.FiltroWhereConsultaIndependiente;

            if (UltimoFiltroRapidoIndependiente != FiltroWhereConsultaIndependiente || tabla == null)
            {
                UltimoFiltroRapidoIndependiente = FiltroWhereConsultaIndependiente;

                cargarTabla(forzarCarga);
            }
            else
            {
                // With SQL filtering the filter has already run in the query, so no local filter
                // is passed.
                string query = FiltrarEnSQL ? null : pnlFiltroRapido.FiltroSeleccionado;
                // When cargarOrdenRegistro is true, the stored row order is applied after binding.
                Action extraAction = cargarOrdenRegistro ? () => gridFicheros.OrdenarFilasRegistro() : (Action)null;
                gridFicheros.FiltrarYAsignarDataSource(tabla, query, seleccionMultiple, gridFicheros_SelectionChanged, extraAction);
                // Buttons are enabled again only on this binding path, after the grid has its new
                // data.
                HabilitarBotones();
            }
        }

        /// <summary>
        /// Creates a new record with an editor chosen by tipo. The reload is forced, so the new row
        /// appears even while the filters are empty.
        /// </summary>
        private void btnAlta_Click(object sender, EventArgs e)
        {
            if (tipo == TipoFichero.Vehiculos)
            {
                var frmVehiculo = new frmEditarVehiculo(contexto, null);
                if (frmVehiculo.ShowDialog(this) == DialogResult.OK)
                {
                    cargarTabla(true);
                    gridFicheros.SeleccionarFila(clave, icod);
                }
            }

            else if (tipo != TipoFichero.Poderes)
            {
                var frm = new frmEditarJuridico(contexto, tipo, null);
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    cargarTabla(true);
                    // The juridical editor reports the new record's code in icodigo, which is used
                    // to highlight it.
                    gridFicheros.SeleccionarFila(clave, frm.icodigo);
                }
            }

            else
            {
                // For Poderes the record is first created with frmAltaPoder. It is then opened at
                // once in the editor as a new record using its returned number, and the table is
                // reloaded afterwards.
                frmAltaPoder frmPoderes = new frmAltaPoder(instancia, numEmpresa, configuracion, operador, icod);
                frmPoderes.TipoFicheroQueHaceLaPeticion = this.TipoFicheroQueHaceLaPeticion;

                if (frmPoderes.ShowDialog(this) == DialogResult.OK)
                {
                    Modificar(frmPoderes.inumpoder, true);
                    cargarTabla(true);
                }
            }
        }

        #endregion Eventos
    }
}
