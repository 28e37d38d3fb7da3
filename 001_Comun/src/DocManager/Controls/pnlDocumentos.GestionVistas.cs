/*
 * Keeps the document panel's grids in step with the user's choices. It builds a row filter from
 * the quick text, the favourites view and an optional search of mail bodies, rebinds the
 * all-documents grid and reselects the file loaded last. Title and attachment-property edits are
 * written back through the model service that matches the selected row's source table. Other
 * members open record cards or accounts, import or scan files, toggle menu items, and fill the
 * size, existence and modification-date cells lazily through a shared file-data cache. Most
 * helpers read filaSeleccionada or filasSeleccionadas, so they depend on the current grid
 * selection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Controles.IxraLix;
using Comun.Adjuntos;
using Comun.Escaner;
using Modelo.Configuracion;
using static Modelo.Entidades.propiedadesAdjun;
using Modelo.Logs;
using Comun.Auxiliar;
using Modelo.Conversores;
using System.Linq;
using Modelo.Entidades;
using TablaOrigenAdjun = Modelo.Servicios.ServicioPropiedadesAdjun.ServicioPropiedadesAdjun.tablaOrigenAdjun;

namespace Comun.DocManager.Controls
{
    public partial class pnlDocumentos
    {
        /// <summary>
        /// Actualiza el título del documento seleccionado en su tabla de origen
        /// </summary>
        private void actualizarTituloDocumento(string titulo)
        {
            // The action line is read once up front because several of the history cases below
            // need it as part of their key.
            int lineaActuacion = GetLineaActuacionDocSeleccionado();
            DateTime fechaActuacion;
            int lineaDcto;
            // TryParse leaves lineaDcto at 0 when lineadcto is empty or not a number; only the
            // history and link cases use it.
            int.TryParse(filaSeleccionada["lineadcto"].ToString(), out lineaDcto);
            // DateTime.Parse throws if fechadcto is empty or not a date. Because this runs before
            // the switch, even the cases keyed only by id need a parseable fechadcto on the row.
            DateTime fechaDcto = DateTime.Parse(filaSeleccionada["fechadcto"].ToString());
            int icodopor, lineaOpor;

            // Every case follows the same three steps: fetch the record by its key, set its text
            // field, then save it. Plain attachments are keyed by GetIdAdjunDocSeleccionado.
            // History rows use the record (expediente number and year, or client code), then the
            // action line and date, then the document line and date. A source table with no case
            // leaves nothing changed.
            switch (ObtenerTablaOrigenAdjun(filaSeleccionada))
            {
                case TablaOrigenAdjun.expadjun:
                    Expadjun adjuntoExpediente = Modelo.Factorias.Servicios.ServicioAdjuntos.buscarAdjuntoExpediente(_instancia, _numEmpresa, GetIdAdjunDocSeleccionado());
                    adjuntoExpediente.Descripcion = titulo;
                    Modelo.Factorias.Servicios.ServicioAdjuntos.actualizarAdjuntosExpedientes(_instancia, _numEmpresa, adjuntoExpediente);
                    break;
                case TablaOrigenAdjun.expimage:
                    // .Value throws InvalidOperationException when the selected row has no action
                    // date.
                    fechaActuacion = GetCampoTipoFechaDocSeleccionado("fechaactuacion").Value;
                    // History attachments keep the title as a description, set through
                    // IAdjuntoActuacion. History documents (expedcto, clidcto) set titulo through
                    // IAdjunto instead.
                    expimage adjuntoHistExpediente = Modelo.Factorias.Servicios.ServicioAdjuntos.buscarAdjuntoHistorialExpediente(_instancia, _numEmpresa, _inumexp, _iyear, lineaActuacion, fechaActuacion, lineaDcto, fechaDcto);
                    ((IAdjuntoActuacion)adjuntoHistExpediente).descripcion = titulo;
                    Modelo.Factorias.Servicios.ServicioAdjuntos.actualizarAdjuntoHistorialExpediente(_instancia, _numEmpresa, adjuntoHistExpediente);
                    break;
                case TablaOrigenAdjun.expedcto:
                    fechaActuacion = GetCampoTipoFechaDocSeleccionado("fechaactuacion").Value;
                    expedcto documentoHistExpediente = Modelo.Factorias.Servicios.ServicioAdjuntos.buscarDocumentoHistorialExpediente(_instancia, _numEmpresa, _inumexp, _iyear, lineaActuacion, fechaActuacion, lineaDcto, fechaDcto);
                    ((IAdjunto)documentoHistExpediente).titulo = titulo;
                    Modelo.Factorias.Servicios.ServicioAdjuntos.actualizarDocumentoHistorialExpediente(_instancia, _numEmpresa, documentoHistExpediente);
                    break;
                case TablaOrigenAdjun.docs:
                    docs documento = Modelo.Factorias.Servicios.ServicioDocumentos.buscarDocumento(_instancia, _numEmpresa, GetIdAdjunDocSeleccionado());
                    ((IAdjunto)documento).titulo = titulo;
                    Modelo.Factorias.Servicios.ServicioDocumentos.actualizarDocumento(_instancia, _numEmpresa, documento);
                    break;
                case TablaOrigenAdjun.cliadjun:
                    cliadjun adjuntoCliente = Modelo.Factorias.Servicios.ServicioAdjuntos.buscarAdjuntoCliente(_instancia, _numEmpresa, GetIdAdjunDocSeleccionado());
                    adjuntoCliente.descripcion = titulo;
                    Modelo.Factorias.Servicios.ServicioAdjuntos.actualizarAdjuntosClientes(_instancia, _numEmpresa, adjuntoCliente);
                    break;
                case TablaOrigenAdjun.cliimage:
                    fechaActuacion = GetCampoTipoFechaDocSeleccionado("fechaactuacion").Value;
                    cliimage adjuntoHistCliente = Modelo.Factorias.Servicios.ServicioAdjuntos.buscarAdjuntoHistorialClientes(_instancia, _numEmpresa, _icodcli, lineaActuacion, fechaActuacion, lineaDcto, fechaDcto);
                    ((IAdjuntoActuacion)adjuntoHistCliente).descripcion = titulo;
                    Modelo.Factorias.Servicios.ServicioAdjuntos.actualizarAdjuntoHistorialClientes(_instancia, _numEmpresa, adjuntoHistCliente);
                    break;
                case TablaOrigenAdjun.clidcto:
                    fechaActuacion = GetCampoTipoFechaDocSeleccionado("fechaactuacion").Value;
                    clidcto documentoHistCliente = Modelo.Factorias.Servicios.ServicioAdjuntos.buscarDocumentoHistorialClientes(_instancia, _numEmpresa, _icodcli, lineaActuacion, fechaActuacion, lineaDcto, fechaDcto);
                    ((IAdjunto)documentoHistCliente).titulo = titulo;
                    Modelo.Factorias.Servicios.ServicioAdjuntos.actualizarDocumentoHistorialClientes(_instancia, _numEmpresa, documentoHistCliente);
                    break;
                case TablaOrigenAdjun.oporadjun:
                    // Opportunity rows are keyed by icodopor and lineadcto. Both are parsed with
                    // int.Parse here, so a bad value throws rather than falling back to 0 as the
                    // TryParse above does.
                    icodopor = int.Parse(filaSeleccionada["icodopor"].ToString());
                    lineaOpor = int.Parse(filaSeleccionada["lineadcto"].ToString());
                    oporadjun adjuntoOportunidad = Modelo.Factorias.Servicios.ServicioAdjuntos.buscarAdjuntoOportunidades(_instancia, _numEmpresa, icodopor, lineaOpor);
                    adjuntoOportunidad.descripcion = titulo;
                    Modelo.Factorias.Servicios.ServicioAdjuntos.actualizarAdjuntoOportunidades(_instancia, _numEmpresa, adjuntoOportunidad);
                    break;
                case TablaOrigenAdjun.opordcto:
                    icodopor = int.Parse(filaSeleccionada["icodopor"].ToString());
                    lineaOpor = int.Parse(filaSeleccionada["lineadcto"].ToString());
                    opordcto documentoOportunidad = Modelo.Factorias.Servicios.ServicioAdjuntos.buscarDocumentoOportunidades(_instancia, _numEmpresa, icodopor, lineaOpor);
                    ((IAdjunto)documentoOportunidad).titulo = titulo;
                    Modelo.Factorias.Servicios.ServicioAdjuntos.actualizarDocumentoOportunidades(_instancia, _numEmpresa, documentoOportunidad);
                    break;
                case TablaOrigenAdjun.oporcuentasadjun:
                    oporcuentasadjun adjuntoCuentasOportunidad = Modelo.Factorias.Servicios.ServicioOportunidades.buscarOporcuentasadjun(_instancia, _numEmpresa, GetIdAdjunDocSeleccionado());
                    adjuntoCuentasOportunidad.descripcion = titulo;
                    Modelo.Factorias.Servicios.ServicioOportunidades.actualizarOporcuentasadjun(_instancia, _numEmpresa, adjuntoCuentasOportunidad);
                    break;
                case TablaOrigenAdjun.oporcuentasdcto:
                    oporcuentasdcto documentoCuentasOportunidad = Modelo.Factorias.Servicios.ServicioOportunidades.buscarOporcuentasdcto(_instancia, _numEmpresa, GetIdAdjunDocSeleccionado());
                    documentoCuentasOportunidad.titulo = titulo;
                    Modelo.Factorias.Servicios.ServicioOportunidades.actualizarOporcuentasdcto(_instancia, _numEmpresa, documentoCuentasOportunidad);
                    break;
                case TablaOrigenAdjun.cliobligdetailadj:
                    cliobligdetailadj adjuntoObligacion = Modelo.Factorias.Servicios.ServicioAdjuntos.buscarAdjuntoObligaciones(_instancia, _numEmpresa, GetIdAdjunDocSeleccionado());
                    adjuntoObligacion.descripcion = titulo;
                    Modelo.Factorias.Servicios.ServicioAdjuntos.actualizarAdjuntoObligaciones(_instancia, _numEmpresa, adjuntoObligacion);
                    break;
                case TablaOrigenAdjun.clivenadj:
                    cliVenAdj adjuntoVencimiento = Modelo.Factorias.Servicios.ServicioAdjuntos.buscarClivenadj(_instancia, _numEmpresa, GetIdAdjunDocSeleccionado());
                    adjuntoVencimiento.descripcion = titulo;
                    Modelo.Factorias.Servicios.ServicioAdjuntos.actualizarClivenadj(_instancia, _numEmpresa, adjuntoVencimiento);
                    break;
                case TablaOrigenAdjun.cliprallink:
                    // Links are keyed by the document date and line. For the expediente link, the
                    // number and year come first.
                    cliprallink enlaceCliente = Modelo.Factorias.Servicios.ServicioAdjuntos.buscarCliprallink(_instancia, _numEmpresa, _icodcli, fechaDcto, lineaDcto);
                    ((ILinks)enlaceCliente).titulo = titulo;
                    Modelo.Factorias.Servicios.ServicioAdjuntos.actualizarCliprallink(_instancia, _numEmpresa, enlaceCliente);
                    break;
                case TablaOrigenAdjun.expprallink:
                    expprallink enlaceExpediente = Modelo.Factorias.Servicios.ServicioAdjuntos.buscarExpprallink(_instancia, _numEmpresa, _inumexp, _iyear, fechaDcto, lineaDcto);
                    ((ILinks)enlaceExpediente).titulo = titulo;
                    Modelo.Factorias.Servicios.ServicioAdjuntos.actualizarExpprallink(_instancia, _numEmpresa, enlaceExpediente);
                    break;
            }
        }

        #region Gestión de vistas
        /// <summary>
        /// Aplica el filtro por texto en las columnas de los dataGrids
        /// Tb aplica el filtro por favoritos (indica si la fila es favorita)
        /// </summary>
        private void AplicarFiltroRapido()
        {
            // Returning before the grids are built avoids binding data to grids that are not ready
            // yet, so callers may invoke this at any time.
            if (!gridsInicializados)
                return;

            // Each non-empty condition is joined with AND, so a row must satisfy all of them. With
            // no conditions the joined filter is an empty string.
            List<string> condiciones = new List<string>();

            if (!Cadenas.strVacio(filtroRapido))
                condiciones.Add(filtroRapido);

            if (VistaFavoritos)
                condiciones.Add(FILTRO_FAVORITOS);

            if (FiltrarPorCuerpoCorreo)
            {
                // The mail search runs inside a progress window. GenerarFiltroCorreo sets
                // filtroCorreo, which is read only after this call returns, so this order is
                // required.
                ProgressForm.EjecutarConProgreso(GenerarFiltroCorreo, null, "Filtrando por cuerpo de Correo");
                if (!Cadenas.strVacio(filtroCorreo))
                    condiciones.Add(filtroCorreo);
            }

            string filtro = Concatenar(condiciones, " AND ");
            // The selection mode and grid_SelectionChanged are handed to the grid together with
            // the filtered data, so the grid can configure selection for the new rows.
            var tipoSeleccionMultiple = EsTipoMultiple();

            gridTodos.FiltrarYAsignarDataSource(
                datos, 
                filtro,
                tipoSeleccionMultiple,
                grid_SelectionChanged);

            // Reselection has to follow the rebinding, because the new data source replaces the
            // rows that were selected before.
            SeleccionarUltimoDocumento();
        }
        #endregion

        /// <summary>
        /// Prioriza la selección en la introducción del último documento o procede a lo anteriormente desarrollado
        /// </summary>
        private void SeleccionarUltimoDocumento() { 
            // Any error here is only logged, so a failed reselection leaves the grid with whatever
            // selection the rebinding produced.
            try
            {
                // Si venimos de introducción de doc, seleccionamos el documento cargado por último
                if (RutaUltimoFicheroCargado != null)
                {
                    string col = RutaUltimoFicheroCargado;
                    // The path is cleared before any check. The reselection is therefore attempted
                    // at most once per loaded file, even when the name column is hidden or no
                    // directory matches.
                    RutaUltimoFicheroCargado = null;

                    if (!gridTodos.Columns.Contains(COL_NOMBRE_DOCUMENTO))
                    {
                        // si no se muestra el nombre (FiltrarPorDocAnterior false, por ej), no seleccionamos nada
                        return;
                    }

                    // Every route type is tried with every directory kind. When a configured base
                    // directory prefixes the path, it is removed and the rest is matched against
                    // the name column. For example, base "D:\Docs\" and path "D:\Docs\a\b.pdf"
                    // leave "a\b.pdf". The break ends only the inner loop.
                    foreach (ETipoRuta tipoRuta in Enum.GetValues(typeof(ETipoRuta)))
                    {
                        foreach (ObtenerConfiguracion.tipoDirectorio tipoDirectorio in Enum.GetValues(typeof(ObtenerConfiguracion.tipoDirectorio)))
                        {
                            string directorioBase = ObtenerConfiguracion.directorio(_instancia, _numEmpresa, tipoDirectorio, tipoRuta);
                            if (col.StartsWith(directorioBase))
                            {
                                col = col.Replace(directorioBase, "");
                                gridTodos.SeleccionarFila(COL_NOMBRE_DOCUMENTO, col);
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex) 
            {
                LogManager.RecordError("Error al seleccionar último documento: " +ex);
            }
        }

        /// <summary>
        /// String.Join returns an empty string for an empty list and inserts nexo only between
        /// items, for example ["a","b"] with "_" gives "a_b".
        /// </summary>
        private string Concatenar(List<string> cadenas, string nexo)
        {
            return String.Join(nexo, cadenas.ToArray());
        }

        /// <summary>
        /// Runs as the progress form's background work, which is why it has the DoWork signature.
        /// Its only output is filtroCorreo.
        /// </summary>
        private void GenerarFiltroCorreo(ProgressForm sender, DoWorkEventArgs e)
        {
            try
            {
                if (TextosFiltroCorreo == null || TextosFiltroCorreo.Count == 0)
                    return;
                // The key is the search texts joined with "_". When it equals the key of the last
                // completed search, the filtroCorreo built then is kept and the body scan is
                // skipped. For example, texts "pago" and "mayo" give the key "pago_mayo".
                if (_claveFiltroCuerpo == Concatenar(TextosFiltroCorreo, "_"))
                    return;

                // Mail bodies are fetched at most once while _correosFichaCargados stays true.
                // Later searches with different texts scan the cached _cuerposCorreos table.
                if (!_correosFichaCargados)
                {
                    // For an expediente (_iyear > 0) the expediente number is passed; otherwise
                    // the client code is passed. The year is passed in both cases.
                    _cuerposCorreos = Modelo.Factorias.Servicios.ServicioCorreo.ObtenerSoloTextoMensajes(_instancia, _numEmpresa, this._iyear > 0 ? this._inumexp : _icodcli, _iyear);
                    _correosFichaCargados = true;
                }
                List<string> idsCorreos = new List<string>();
                bool cumpleTodos;

                // A mail matches only if its text contains every search string. string.Contains is
                // case-sensitive, so "pago" and "mayo" match "pago de mayo" but not "Pago de
                // mayo".
                foreach (DataRow fila in _cuerposCorreos.Rows)
                {
                    cumpleTodos = true;

                    string texto = Convert.ToString(fila["texto"]);
                    foreach (string cadena in TextosFiltroCorreo)
                    {
                        if (!texto.Contains(cadena))
                        {
                            cumpleTodos = false;
                            break;
                        }
                    }
                    if (cumpleTodos)
                        idsCorreos.Add(Convert.ToString(fila["id"]));
                }
                // Matches become a filter on mail-origin rows, for example ids 4 and 9 give
                // (origen = 'Correo' AND idAdjunto IN (4, 9)). With no match, "1 = 0" hides every
                // row instead of dropping the condition.
                if (idsCorreos.Count > 0)
                    filtroCorreo = string.Format("(origen = '{0}' AND idAdjunto IN ({1}))", "Correo", Concatenar(idsCorreos, ", "));
                else
                    filtroCorreo = "1 = 0";

                // The key is stored only after a successful scan, so a search that failed is run
                // again next time.
                _claveFiltroCuerpo = Concatenar(TextosFiltroCorreo, "_");
            }
            catch (Exception ex)
            {
                MessageBoxHelper.ShowError("Se ha producido un error al filtrar por el cuerpo de correo.");
                // no se ha podido obtener los correos. No filtramos por cuerpo de correo
                LogManager.RecordError(ex.ToString());
                // With filtroCorreo empty, AplicarFiltroRapido adds no mail condition for this
                // pass. The key was not updated, so the next pass retries the search.
                filtroCorreo = "";
            }
        }  

        #region Multiselección

        /// <summary>
        /// Gestiona el comportamiento según las acciones de los usuarios:
        /// Grid con checks: solo estará activa la selección de filas por checks, con autoselect para que se vean en negro.
        /// Grid con checks + Grid multiple + botón seleccionar todos: se podrá hacer la selección de filas tradicional y por checks (desactivar auto select).
        /// </summary>
        private void GestionarSeleccionMultiple()
        {
            // The handlers are detached while both grids switch selection mode, so selection
            // changes caused by reconfiguring do not reach grid_SelectionChanged. Removing before
            // adding keeps one subscription per grid, provided each grid had at most one before.
            gridTodos.SelectionChanged -= new EventHandler(grid_SelectionChanged);
            gridFavoritos.SelectionChanged -= new EventHandler(grid_SelectionChanged);

            gridTodos.GestionarSeleccionMultiple(TipoVista, "");
            gridFavoritos.GestionarSeleccionMultiple(TipoVista, "");

            gridTodos.SelectionChanged += new EventHandler(grid_SelectionChanged);
            gridFavoritos.SelectionChanged += new EventHandler(grid_SelectionChanged);
        }

        /// <summary>
        /// Shows a prompt and returns false for a null or empty selection; callers are expected to
        /// stop in that case.
        /// </summary>
        private bool HayFilasSeleccionadas()
        {
            List<DataRow> lsFilas = filasSeleccionadas;

            if (lsFilas == null || lsFilas.Count == 0)
            {
                MessageBoxHelper.ShowInfo("Selecciona un documento.");

                return false;
            }
            else
            {
                return true;
            }
        }
        #endregion

        #region Propiedades adjuntos
        /// <summary>
        /// Toggles a boolean property column, either on the one row passed in or on every selected
        /// row of the grid that last had focus, and then saves each row.
        /// </summary>
        private void InvertirValorPropiedadAdjun(string columna, DataRow filaSeleccionada = null)
        {
            List<DataRow> filasAInvertir = new List<DataRow>();

            if (filaSeleccionada != null)
                /*
                  Esto lo hago porque cuando pasas un fila de un datagrid a otro y modificas la fila se desmarca la fila en su datagrid, 
                  solo ocurre cuando tienes el multiselect activado 
                 * */
                filasAInvertir.Add(filaSeleccionada);
            else
            {
                foreach (DataGridViewRow filaSeleccionadaGrid in ultimoGridConFoco.SelectedRows)
                {
                    filasAInvertir.Add(((DataRowView)filaSeleccionadaGrid.DataBoundItem).Row);
                }
            }

            foreach (var fila in filasAInvertir)
            {
                var valorActual = fila[columna];
                // A null or DBNull value counts as false and so becomes true; any other value is
                // converted and negated. Convert.ToBoolean throws on values it cannot convert.
                fila[columna] = !(valorActual != null && valorActual != DBNull.Value) || !Convert.ToBoolean(valorActual);

                // EsNuevo decides whether the row's properties are inserted as a new record or
                // update an existing one.
                if (EsNuevo(fila))
                {
                    altaPropiedadesAdjun(fila, _instancia, _numEmpresa);
                }
                else
                {
                    actualizarPropiedadesAdjun(fila, _instancia, _numEmpresa);
                }
            }
        }
        #endregion

        #region botones
        private void HabilitarBotones()
        {
            // The chained assignments run in order. Mail stays enabled only with exactly one
            // selected row, while mnuPropiedades ends with the value from the next line: enabled
            // with one or more rows.
            this.mnuCorreo.Enabled = this.mnuPropiedades.Enabled = ultimoGridConFoco.SelectedRows.Count == 1;
            this.mnuCopiar.Enabled = this.mnuPropiedades.Enabled = this.mnuImprimir.Enabled = ultimoGridConFoco.SelectedRows.Count > 0;
        }
        #endregion

        #region Importar
        private void ImportarFichero()
        {
            // A null or empty result, such as a cancelled dialog, imports nothing.
            string[] ficheros = Auxiliar.SeleccionarFicheros(this);

            if (ficheros != null && ficheros.Length > 0)
                AceptarImportacion(ficheros);
        }

        private void EscanearDocumento()
        {
            // The handler is attached before the scanner request is sent and the modal dialog is
            // shown, so a scan finishing while the dialog waits reaches form_DocumentoEscaneado.
            // ShowDialog blocks until the dialog closes.
            frmEsperandoEscaner frmEsperando = new frmEsperandoEscaner();

            frmEsperando.DocumentoEscaneado += form_DocumentoEscaneado;
            EnviarDatos.enviarEscaner();
            frmEsperando.ShowDialog();
        }
        #endregion

        #region MenuOpciones
        /// <summary>
        /// Método para tratar en cada caso las diferentes opciones del menú
        /// </summary>
        private void MostrarOcultarOpcionesMenu()
        {
            // Copy-to-record and go-to-attachments appear only in ControlAdjuntos mode. New and
            // go-to-attachment-control appear only in DocManager mode. Record, history and
            // economic entries are always visible.
            this.mnuCopiarAFicha.Visible = TipoMenuContextual == pnlDocumentos.tipoMenuContextual.ControlAdjuntos;
            this.mnuAlta.Visible = TipoMenuContextual == pnlDocumentos.tipoMenuContextual.DocManager;
            this.mnuIrAControlAdjuntos.Visible = TipoMenuContextual == pnlDocumentos.tipoMenuContextual.DocManager;
            this.mnuIrAAdjuntos.Visible = TipoMenuContextual == pnlDocumentos.tipoMenuContextual.ControlAdjuntos;
            this.mnuIrAFicha.Visible = 
                this.mnuIrAHistorial.Visible = 
                this.mnuIrAEconomico.Visible = true;
        }
        #endregion

        #region Utilidades
        /// <summary>
        /// Devuelve el valor del campo indicado en la primera fila seleccionada del dataGrid
        /// </summary>
        private T ObtenerValor<T>(string campo)
        {
            // Only the first selected row is read, and indexing throws if nothing is selected.
            DataRow fila = filasSeleccionadas[0];

            // A missing column returns default(T): 0 for int and null for string.
            if (!fila.Table.Columns.Contains(campo)) return (T)Convert.ChangeType(default(T), typeof(T));

                object val = fila[campo];

            // For int the value is parsed from its text, so "12" gives 12 and DBNull gives -1. For
            // other types DBNull gives null, and a present value is passed to ChangeType as it is.
            if (!(fila[campo] is DBNull))
            {
                if (typeof(T) == typeof(int)) val = Int32.Parse(fila[campo].ToString());
            }
            else
            {
                if (typeof(T) == typeof(int)) val = -1;
                else val = null;
            }

            return (T)Convert.ChangeType(val, typeof(T));                       
        }

        private bool ValidarClick()
        {
            string msg = null;

            // Zero rows and several rows each set their own message; at most one can apply. The
            // method returns true only when exactly one row is selected.
            if (filasSeleccionadas.Count == 0)
            {
                msg = "No hay ningún documento seleccionado.";
            }

            if (filasSeleccionadas.Count > 1)
            {
                msg = "Selecciona un único documento.";
            }

            if (msg != null)
            {
                MessageBoxHelper.ShowInfo(msg);
            }

            return msg == null;
        }

        /// <summary>
        /// Comprueba si el ReflejarAtachadoAPico está en true
        /// </summary>
        private bool haPulsadoEnElCheck(object valorCelda)
        {
            // Only text that bool.TryParse reads as true, such as "True" or "true", gives true.
            // Empty text, "False" or any other text gives false.
            bool haPulsado = false;
            string sASalvar = string.IsNullOrEmpty(valorCelda.ToString()) ? String.Empty : valorCelda.ToString();
            bool.TryParse(sASalvar, out haPulsado);
            return haPulsado;
        }

        private bool EsTipoMultiple()
        {
            // Both Multiple and MultipleFilas count as multiple selection.
            return TipoVista == GarraNix.ETipoSeleccion.Multiple ||
                   TipoVista == GarraNix.ETipoSeleccion.MultipleFilas;
        }
        #endregion

        #region Ir a Ficha
        private void IrAEconomico(int icod, int iyear, bool esExpediente)
        {
            // A negative code opens nothing. The year is sent only for expedientes, and clients
            // get -1.
            if (icod >= 0)
                Comun.Auxiliar.EnviarDatos.irACuentas(_operador, icod, _numEmpresa, esExpediente ? iyear : -1);
        }

        private void IrAFichaHistorial(int icod, int iyear, bool esExpediente, bool abrirHistorial)
        {
            // The first selected row's origin decides how the card opens. Origins not listed here
            // open nothing.
            switch (ObtenerValor<string>(pnlDocumentos.ORIGEN))
            {
                case "Documento del Historial MN":    
                case "Documento del Historial":    
                case "Adjunto del Historial":    
                case "Adjunto de Correo":
                case "Correo":     
                case "Adjunto de Lexnet":
                    // Origins tied to an action open the card at that action, using the row's
                    // fechaactuacion and linea.
                    DateTime fecha = Convert.ToDateTime(ObtenerValor<string>("fechaactuacion"));
                    int linea = ObtenerValor<int>("linea");

                // Configuration chooses between opening the .NET card and sending the request to
                // the external program.
                if (ObtenerConfiguracion.EditarFichaNET(_instancia))
                {
                    if (esExpediente) AbrirFichasNet.abrirFichaExpediente(this.contexto, icod, iyear, fecha, linea);
                    else AbrirFichasNet.abrirFichaCliente(this.contexto, icod, fecha, linea);
                }
                else
                {
                    if (esExpediente)
                        Comun.Auxiliar.EnviarDatos.irAFichaPrograma(_numEmpresa, _operador, icod, iyear, fecha, linea);
                    else
                        Comun.Auxiliar.EnviarDatos.irAFichaPrograma(_numEmpresa, _operador, icod, fecha, linea);
                }
                break;
                case "Adjunto":    
                case "Adjunto Proforma":    
                case "Adjunto Factura":    
                case "Adjunto Vencimiento":      
                    // Plain attachments have no action of their own. With abrirHistorial,
                    // DateTime.MinValue and -1 are passed; otherwise both are null.
                    DateTime? fechaVacio = abrirHistorial ? DateTime.MinValue : (DateTime?)null;
                    int? lineaVacio = abrirHistorial ? -1 : (int?)null;

                if (ObtenerConfiguracion.EditarFichaNET(_instancia))
                {
                    if (esExpediente) AbrirFichasNet.abrirFichaExpediente(this.contexto, icod, iyear, fechaVacio, lineaVacio);
                    else AbrirFichasNet.abrirFichaCliente(this.contexto, icod, fechaVacio, lineaVacio);
                }
                else
                {
                    // On this path abrirHistorial has no effect, because no date or line is sent.
                    if (esExpediente)
                        Comun.Auxiliar.EnviarDatos.irAFichaPrograma(_operador, icod, iyear, _numEmpresa);
                    else
                        Comun.Auxiliar.EnviarDatos.irAFichaPrograma(_operador, icod, _numEmpresa);
                }
                break;
            }
        }
        #endregion

        /// <summary>
        /// Builds one summary from two preformatted file lists; firmado selects the sign wording
        /// over the convert wording. The box is shown only when there is something to report and
        /// _MasDeUnDoc is false.
        /// </summary>
        private void MostrarMensajeResultado(string ficherosOK, string ficherosERROR, bool firmado)
        {
            string strMsgResultado = "";

            if (!string.IsNullOrEmpty(ficherosOK))
                strMsgResultado = string.Format("Los siguientes ficheros se han {0} correctamente: {1}", firmado ? "firmado" : "convertido", ficherosOK);

            // When only errors exist, the message begins with a line break, because the success
            // part is empty.
            if (!string.IsNullOrEmpty(ficherosERROR))
                strMsgResultado = strMsgResultado + Environment.NewLine +
                                  string.Format("Error al {0} los siguientes ficheros: {1}", firmado ? "firmar" : "convertir", ficherosERROR);

            if (strMsgResultado != "" && !_MasDeUnDoc)
                MessageBox.Show(strMsgResultado, "Resultado", MessageBoxButtons.OK, 
                    MessageBoxIcon.Information);
        }

        #region Gestión de datos DataGrid

        private void ColorearFila(GarraNix grid, int rowIndex)
        {
            DataGridViewRow row = grid.Rows[rowIndex];
            // Mono paints the rows it still holds when a filter has just shortened the list: past its end a row is bound to nothing.
            if (row.DataBoundItem == null)
                return;
            // ObtenerRuta turns the bound data row into the file's full path.
            string rutaCompleta = ObtenerRuta(((DataRowView)row.DataBoundItem).Row);

            DataRow dataRow = ((DataRowView)grid.Rows[rowIndex].DataBoundItem).Row;
        }

        /// <summary>
        /// Passes the row, its full path and func to the cache's IfExists and returns that call's
        /// result for the cell.
        /// </summary>
        private string CargarDatoColumna(GarraNix grid, int rowIndex, Func<string, string> func)
        {
            DataGridViewRow row = grid.Rows[rowIndex];
            string rutaCompleta = ObtenerRuta(((DataRowView)row.DataBoundItem).Row);

            DataRow dataRow = ((DataRowView)grid.Rows[rowIndex].DataBoundItem).Row;

            return _cacheDatosFichero.IfExists(dataRow, rutaCompleta, func);
        }

        /// <summary>
        /// Comprueba que el valor pedido este en cache y si no está lo inserta
        /// </summary>
        private void CargarColumnaTamanio(GarraNix grid, DataGridViewCellFormattingEventArgs e)
        {
            // Acts only on size cells of data rows, since RowIndex is -1 for the header. Only
            // empty values go to the cache, so cells that already hold a size are not looked up
            // again on each paint. The call's return value is not used here.
            if (grid.Columns[e.ColumnIndex].Name == COLUMNA_TAMANIO && e.RowIndex >= 0)
            {
                if (e.Value == DBNull.Value || e.Value == null)
                {
                    DataGridViewRow row = grid.Rows[e.RowIndex];
                    string rutaCompleta = ObtenerRuta(((DataRowView)row.DataBoundItem).Row);

                    DataRow dataRow = ((DataRowView)grid.Rows[e.RowIndex].DataBoundItem).Row;
                    _cacheDatosFichero.GetTamanho(dataRow, rutaCompleta);
                }
            }
        }

        private void CargarColumnaExiste(GarraNix grid, DataGridViewCellFormattingEventArgs e)
        {
            // Indexed is checked by grid row index, so each row index is sent to SetIndex once,
            // not on every repaint of the Existe cell.
            if (grid.Columns[e.ColumnIndex].Name == ("Existe") && e.RowIndex >= 0 && !_cacheDatosFichero.Indexed(e.RowIndex))
            {
                DataGridViewRow row = grid.Rows[e.RowIndex];
                string rutaCompleta = ObtenerRuta(((DataRowView)row.DataBoundItem).Row);

                // Para evitar indexación dupliacada.
                _cacheDatosFichero.SetIndex(grid, e.RowIndex, rutaCompleta);
            }
        }

        private void CargarColumnaFechaModificacion(GarraNix grid, DataGridViewCellFormattingEventArgs e)
        {
            // Same rule as the size column: only empty modification-date cells of data rows go to
            // the cache, and the call's return value is not used here.
            if (grid.Columns[e.ColumnIndex].Name == COLUMNA_FECHA_MODIFICACION && e.RowIndex >= 0)
            {
                if (e.Value == DBNull.Value || e.Value == null)
                {
                    DataGridViewRow row = grid.Rows[e.RowIndex];
                    string rutaCompleta = ObtenerRuta(((DataRowView)row.DataBoundItem).Row);

                    DataRow dataRow = ((DataRowView)grid.Rows[e.RowIndex].DataBoundItem).Row;
                    _cacheDatosFichero.GetFechaModificacion(dataRow, rutaCompleta);
                }
            }
        }

        #endregion
    }
}
