/*
 * Backs a Windows Forms document panel with two grids: it builds mailing campaigns from the
 * selected rows, loads search results, imports dropped files and folders as attachments, works out
 * each row's file path, and handles the grid, drag-drop and menu events. Most methods read shared
 * state: the selected rows (filasSeleccionadas, filaSeleccionada), the instance and company
 * (_instancia, _numEmpresa), and the client or case-file keys (_icodcli, _inumexp, _iyear) that
 * SetClaves stores. Search loading runs through a modal ProgressForm before the grid is filtered
 * and bound. Selection changes turn into a path, folder type and attachment id that are raised
 * through DocumentoSeleccionado. Dragging rows between the two grids flips their SELECCIONADO flag
 * and saves their attachment properties.
 */
using Comun.Auxiliar;
using Comun.Auxiliar.EnvioDatos.Emailer;
using Comun.Seleccion;
using Modelo.Configuracion;
using Modelo.Conversores;
using static Modelo.Correo.AuxiliarCorreo;
using Modelo.Entidades;
using Modelo.Entidades.KeyManager;
using Modelo.Servicios.ServicioPropiedadesAdjun;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using static Comun.Adjuntos.AdjuntosAuxiliar;

namespace Comun.DocManager.Controls
{

    public partial class pnlDocumentos : UserControl
    {
        #region enum


        #endregion

        #region Mailing

        /// <summary>
        /// Adds one emailer item for each selected row, keyed by the client taken from the row's
        /// association origin. A row is skipped silently when no client can be resolved or when the
        /// key builder returns null. For example, with three rows where one has an origenAsociacion
        /// other than 1 or 5, the campaign gets two items.
        /// </summary>
        public void MailingDocSign()
        {
            if (filasSeleccionadas.Count == 0)
            {
                MessageBox.Show(this,"No ha seleccionado ningún registro para enviar campaña mailing", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            var envioDatos = new EnvioDatosEmailer(_operador, "MN Accept");

            foreach (var row in filasSeleccionadas)
            {
                int? icodCliOrigen = ObtenerIcodcliOrigen(row);
                if (icodCliOrigen == null) continue;

                var clavesEntidades = ObtenerClavesEntidadesPlantilla(row, icodCliOrigen.Value);
                if (clavesEntidades == null) continue;

                envioDatos.AddItem(new EnvioDatosItemEmailer(_numEmpresa, icodCliOrigen.Value, clavesEntidades));
            }

            // Checked only after every row has been added, so recipients from more than one
            // company cancel the whole campaign and nothing is sent.
            if (envioDatos.DestinatariosDiferentesEmpresas)
            {
                MessageBox.Show(this,"No se puede crear una campaña de mailing con clientes pertenecientes a diferentes empresas. Seleccione clientes de una única empresa y vuelva a intentarlo", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            EnviarDatos.EnviarCampañaMailing(_operador, 30, envioDatos);
        }

        /// <summary>
        /// Returns a one-entry map whose Destinatario entry holds the client key. A client code of
        /// zero or less returns null, which both mailing loops treat as "skip this row".
        /// </summary>
        public Dictionary<EntidadPlantilla, Key> ObtenerClavesEntidadesPlantilla(DataRow row, int destinatario)
        {
            Dictionary<EntidadPlantilla, Key> dic = new Dictionary<EntidadPlantilla, Key>();
            if (destinatario <= 0) return null;
            dic.Add(EntidadPlantilla.Destinatario, new Key<clientes>(destinatario).ConvertToKey());
            return dic;
        }

        /// <summary>
        /// For each selected row, ComprobarFicheroParaFirma picks the attachment to send: -1 skips
        /// the row, 0 keeps the row's own IDADJUN, and any other value is the id of a saved copy.
        /// When it is a copy, its properties are looked up and written back into the row. With more
        /// than one row, _MasDeUnDoc is set and the row count is passed as contador to every check.
        /// With a single row, contador stays 0 and _MasDeUnDoc keeps whatever value it already had.
        /// </summary>
        public void MailingFirmaOnline()
        {
            if (filasSeleccionadas.Count == 0)
            {
                MessageBox.Show(this,"No ha seleccionado ningún registro para enviar campaña mailing", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            var envioDatos = new EnvioDatosEmailer(_operador, "MN Accept");
            var contador = 0;
            if (filasSeleccionadas.Count > 1)
            {
                _MasDeUnDoc = true;
                contador= filasSeleccionadas.Count;
            }
            foreach (var row in filasSeleccionadas)
            {
                var idAdjunGuardado = ComprobarFicheroParaFirma(row, _MasDeUnDoc, contador);

                if (idAdjunGuardado == -1) continue;

                int idAdjun;

                if(idAdjunGuardado == 0)
                {
                    if (!PropiedadInicializada(row, IDADJUN)) continue;
                    idAdjun = (int)row[IDADJUN];
                }
                else
                {
                    var propAdjun = Modelo.Factorias.Servicios.ServicioPropiedadesAdjun.BuscarPropiedadesAdjunPorOrigen(_instancia, _numEmpresa, idAdjunGuardado,(short)row[IDTABLA]); //Busco las props del archivo físico, que es el que copiamos
                    idAdjun = (int)propAdjun.idPropAdjun;
                    // Overwriting idAdjunto and IDTABLA in the row makes
                    // ObtenerClavesEntidadesPlantillaFirmaOnline build its key from the copy's
                    // origin, not from the original document.
                    row["idAdjunto"] = idAdjunGuardado;
                    row[IDTABLA] = propAdjun.idTablaOrigen;
                }

                int? icodCli = ObtenerIcodcli(row);

                // A row is dropped when no client can be found for it or when it still has no
                // IDADJUN after the step above.
                if (icodCli == null || row[IDADJUN] == null || row[IDADJUN] == DBNull.Value) continue;

                var clavesEntidades = ObtenerClavesEntidadesPlantillaFirmaOnline(row, idAdjun);
                if (clavesEntidades == null) continue;

                envioDatos.AddItem(new EnvioDatosItemEmailer(_numEmpresa, icodCli.Value, clavesEntidades));
            }

            if (envioDatos.DestinatariosDiferentesEmpresas)
            {
                MessageBox.Show(this,"No se puede crear una campaña de mailing con clientes pertenecientes a diferentes empresas. Seleccione clientes de una única empresa y vuelva a intentarlo", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            EnviarDatos.EnviarCampañaMailing(_operador, 1001, envioDatos);
            // These flags are reset only after a campaign is sent. The early return above leaves
            // them as the loop set them.
            _MasDeUnDoc = false;
            _pregConverTodos = true;
            _ConvertirTodos = false;
        }

        /// <summary>
        /// Builds the Documento key from three parts: the property id, the row's idAdjunto column
        /// and its IDTABLA. The casts expect idAdjunto to be an int and IDTABLA a short. An id of
        /// zero or less returns null, and the caller then skips the row.
        /// </summary>
        public Dictionary<EntidadPlantilla, Key> ObtenerClavesEntidadesPlantillaFirmaOnline(DataRow row, int idAdjun)
        {
            Dictionary<EntidadPlantilla, Key> dic = new Dictionary<EntidadPlantilla, Key>();
            if (idAdjun <= 0) return null;
            dic.Add(EntidadPlantilla.Documento, new Key<propiedadesAdjun>(idAdjun, ((int)row["idAdjunto"]), (short)row[IDTABLA]).ConvertToKey());
            return dic;
        }

        #endregion

        #region Métodos

        /// <summary>
        /// Se encarga de limpiar todos los datos de la grid.
        /// </summary>
        public void Limpiar()
        {
            // The external indicator is reset to 0 and the empty-result message is hidden before
            // the grid is bound to a new, empty table.
            recalcularIndicador?.Invoke(0);
            MostrarMsgVacio(false);
            gridFavoritos.DataSource = new System.Data.DataTable();
        }

        /// <summary>
        /// AsyncDatosBusqueda runs with the filters as its argument inside a cancellable marquee
        /// progress dialog. Any result other than OK shows that dialog's error and leaves the grid
        /// as it was. In Mail view the results are bound unfiltered. In the other views up to three
        /// conditions are joined with AND: the quick filter, the favourites filter and the
        /// mail-body filter. For example, quick filter text plus favourites on gives "&lt;quick&gt;
        /// AND FILTRO_FAVORITOS".
        /// </summary>
        public void CargarTablaDocsBusqueda(FiltrosBuscadorDocumentos filtros)
        {
            ProgressForm progressForm = new ProgressForm("Buscando...", "Buscando", ProgressBarStyle.Marquee);

            progressForm.PermitirCancelacion = true;
            progressForm.DoWork += AsyncDatosBusqueda;
            progressForm.ReportProgress += ReportarProgresoBusqueda;
            progressForm.Argument = filtros;

            if (progressForm.ShowDialog(this) != DialogResult.OK)
            {
                progressForm.ShowErrorMessage();
                return;
            }
            ActualizarRowFilterDatos(null);
            MostrarMsgVacio(true);

            if (TipoVista == Controles.IxraLix.GarraNix.ETipoSeleccion.Mail)
                gridFavoritos.DataSource = datosBusqueda;
            else
            {
                var filtros1 = new List<string>();

                if (!filtroRapido.strVacio())
                    filtros1.Add(filtroRapido);
                if (VistaFavoritos)
                    filtros1.Add(FILTRO_FAVORITOS);
                if (FiltrarPorCuerpoCorreo)
                {
                    // GenerarFiltroCorreo fills the filtroCorreo field behind its own progress
                    // dialog. The filter is added only when that field comes back non-empty.
                    ProgressForm.EjecutarConProgreso(this.GenerarFiltroCorreo, null, "Filtrando por cuerpo de Correo");
                    if (!filtroCorreo.strVacio())
                        filtros1.Add(filtroCorreo);
                }

                string filtro = Concatenar(filtros1, " AND ");

                // The third argument is true only in Multi view. grid_SelectionChanged is passed
                // in so the grid can wire its selection handler when it binds.
                gridFavoritos.FiltrarYAsignarDataSource(datosBusqueda, filtro, TipoVista ==Controles.IxraLix.GarraNix.ETipoSeleccion.Multi, grid_SelectionChanged);
            }
        }

        /// <summary>
        /// Inicializa el grid buscador.
        /// </summary>
        /// <param name="icod">CódCli</param>
        /// <param name="inumexp">NumExp</param>
        /// <param name="iyear">AñoExp</param>
        public void inicializarGridBuscador(int icod, int inumexp, int iyear)
        {
            // A positive year makes this a case-file view, so inumexp is stored as the key.
            // Otherwise icod is stored as the client. esModulo is true only when icod and inumexp
            // are both -1. The grid layout is created once and guarded by
            // gridBusquedaInicializado.
            bool esExpediente = iyear > 0;
            this.SetClaves(esExpediente ? inumexp : icod, iyear, esExpediente);
            esModulo = icod == -1 && inumexp == -1;
            MostrarMsgVacio(false);
            if (!gridBusquedaInicializado)
            {
                this.CrearRejilla(gridFavoritos, CLAVE_REGISTRO_BUSQUEDA);
                gridBusquedaInicializado = true;
            }
        }

        /// <summary>
        /// Método encargado de llamar a la importación de los ficheros que recibe como parámetro.
        /// </summary>
        public List<string> DragDropNuevoDocumento(string[] ficheros)
        {
            // The target folder is the configured base directory plus the default subdirectory.
            // Importar copies the files there and returns the new paths, and each one is then
            // registered as an attachment. Only "subdirectory\name" is stored, so "Docs" and
            // "a.pdf" give "Docs\a.pdf". The list of imported paths is returned to the caller.
            ObtenerConfiguracion.tipoDirectorio tipoCarpetaBD = GetTipoDirectorio();
            var tipoRuta = ObtenerConfiguracion.TipoRutaDefecto(_instancia);
            var rutaBase = ObtenerConfiguracion.directorio(_instancia, _numEmpresa, tipoCarpetaBD, tipoRuta);
            var subdirectorioDefecto = GetSubdirectorioDefecto();
            var rutaCombinada = Path.Combine(rutaBase, subdirectorioDefecto);
            string rutaAdjDialogNew;
            List<string> nuevosArchivos = Importar(rutaCombinada, ficheros);
            foreach (var f in nuevosArchivos)
            {
                var titulo = Path.GetFileName(f);
                rutaAdjDialogNew = Path.Combine(subdirectorioDefecto, titulo); // asigno la ruta solo de la subcarpeta donde lo ha guardado y no la ruta absoluta para que se cree correctamente el PropAdjun
                var origen = OrigenVentana;
                // A received-invoice window registers the file only as an invoice attachment;
                // continue skips the action, case-file and client branches.
                if (origen == AbrirFichasNet.OrigenBuscadorDocManager.FacturaRecibida)
                {
                    Modelo.Factorias.Servicios.ServicioAdjuntos.crearAdjuntoFacturaRecibida(_instancia, _numEmpresa, _icodcli, rutaAdjDialogNew, null);
                    continue;
                }
                
                // The action target is tested before esExpediente, so a client or case-file action
                // wins even when the panel is in case-file mode.
                if (ActuacionDestino is segcli)
                {
                    
                    if (CopiarADocMN) CrearDocHistorialCliente(_icodcli, f, titulo, (ActuacionDestino as segcli)); //Solo se usa en el caso de que una ventana sea exportadora (portes, pedidos, etc)
                    else AdjuntoHelper.crearAdjuntoBDFicha(_instancia, _numEmpresa, _inumexp, _iyear, rutaAdjDialogNew, titulo, TipoAdjunto.ActuacionCliente, null, -1, false, null, ActuacionDestino);
                    
                }
                else if (ActuacionDestino is segexp)
                {

                    if (CopiarADocMN) CrearDocHistorialExpediente(_inumexp, _iyear, f, titulo, (ActuacionDestino as segexp)); //Solo se usa en el caso de que una ventana sea exportadora (portes, pedidos, etc)
                    else AdjuntoHelper.crearAdjuntoBDFicha(_instancia, _numEmpresa, _inumexp, _iyear, rutaAdjDialogNew, titulo,TipoAdjunto.ActuacionExpediente, null, -1, false,null,ActuacionDestino);

                }
                else if (esExpediente)
                    AdjuntoHelper.crearAdjuntoBDFicha(_instancia, _numEmpresa, _inumexp, _iyear, rutaAdjDialogNew, titulo, TipoAdjunto.Expediente, null);
                else
                    AdjuntoHelper.crearAdjuntoBDFicha(_instancia, _numEmpresa, _icodcli, _iyear, rutaAdjDialogNew, titulo, TipoAdjunto.Cliente, null);
            }
            return nuevosArchivos;
        }

        /// <summary>
        /// Método encargado de importar todo el contenido de una carpeta.
        /// </summary>
        public void ImportarCarpeta()
        {
            // Nothing happens if the dialog is cancelled. Case files import with their number and
            // year; clients import with year -1. Cargar runs as the completion callback so the
            // grid reloads after the import.
            using (var fbd = new FolderBrowserDialog())
            {
                if (fbd.ShowDialog(this) == DialogResult.OK)
                {
                    if (esExpediente)
                        AdjuntoHelper.RealizarImportacionCarpeta(contexto, _inumexp, _iyear, frmSeleccionarAdjunto.Tipo.AdjuntosExpediente, new string[] { fbd.SelectedPath }, (sender1, args) => Cargar());
                    else
                        AdjuntoHelper.RealizarImportacionCarpeta(contexto, _icodcli, -1, frmSeleccionarAdjunto.Tipo.AdjuntosCliente, new string[] { fbd.SelectedPath }, (sender1, args) => Cargar());
                }
            }
        }

        #region Mailing

        /// <summary>
        /// Origin 5 treats the dcto column as the client code. Origin 1 treats usuario, dcto and
        /// ano as a case-file key, looks up that case file and takes its codcliente. Any other
        /// origin returns null. The casts expect these columns to hold ints.
        /// </summary>
        private int? ObtenerIcodcliOrigen(DataRow fila)
        {
            int? icodCli = null;
            switch ((int)fila["origenAsociacion"])
            {
                case 5:
                    icodCli = (int)fila["dcto"];
                    break;
                case 1:
                    expedien e = Modelo.Factorias.Servicios.ServicioExpedientes.buscarExpediente(_instancia, (int)fila["usuario"], (int)fila["dcto"], ((int)fila["ano"]));
                    icodCli = e.codcliente;
                    break;
            }
            return icodCli;
        }
        #endregion

        /// <summary>
        /// A row counts as selected only when SELECCIONADO is set and converts to 1. Drag-drop
        /// stores a bool there, and Convert.ToInt32(true) is 1.
        /// </summary>
        private bool EsDocumentoSeleccionado(DataRow row)
        {
            return PropiedadInicializada(row, SELECCIONADO) && Convert.ToInt32(row[SELECCIONADO]) == 1;
        }

        /// <summary>
        /// A row without IDADJUN has no stored properties record yet, so callers insert one instead
        /// of updating.
        /// </summary>
        private bool EsNuevo(DataRow row)
        {
            return !PropiedadInicializada(row, IDADJUN);
        }

        private ServicioPropiedadesAdjun.tablaOrigenAdjun ObtenerTablaOrigenAdjun(DataRow row)
        {
            return Modelo.Factorias.Servicios.ServicioPropiedadesAdjun.obtenerTablaOrigenAdjun((Int16)row[IDTABLA]);
        }
                

        #region Función estática

        /// <summary>
        /// Mail origins ("Correo" and "Adjunto de Correo") are stored under company 0; every other
        /// origin keeps the given company. For example, "Correo" with company 3 gives 0.
        /// </summary>
        private static int ProcesarNumEmpresa(string origen, int numEmpresa)
        {
            int empresaOrigen = numEmpresa;
            if (origen == "Correo" || origen == "Adjunto de Correo") empresaOrigen = 0;
            return empresaOrigen;
        }

        /// <summary>
        /// A column holding null or DBNull counts as not set.
        /// </summary>
        private static bool PropiedadInicializada(DataRow row, string nombre)
        {
            return row[nombre] != null && !(row[nombre] is DBNull);
        }

        /// <summary>
        /// Cambia el color de un documento de la rejilla (cambio en bloque); null quita el color.
        /// </summary>
        public static void modificarPropiedadAdjun(DataRow row, string instancia, int numEmpresa, int? color)
        {
            // The colour goes into the row first. A row with no stored record is then inserted
            // from the row itself, new colour included. Otherwise the existing record is loaded,
            // recoloured and saved under the company that ProcesarNumEmpresa gives.
            row[COLOR] = color.HasValue ? (object)color.Value : DBNull.Value;
            if (!PropiedadInicializada(row, IDADJUN))
            {
                altaPropiedadesAdjun(row, instancia, numEmpresa);
                return;
            }

            int numEmp = ProcesarNumEmpresa(GetPropiedad(row, ORIGEN), numEmpresa);
            propiedadesAdjun propiedades = Modelo.Factorias.Servicios.ServicioPropiedadesAdjun.buscarPropiedadesadjun(instancia, numEmp, (int)row[IDADJUN]);
            propiedades.color = color;
            Modelo.Factorias.Servicios.ServicioPropiedadesAdjun.actualizarPropiedadesadjun(instancia, numEmp, propiedades);
        }

        #endregion

        #endregion

        #region Eventos del control

        /// <summary>
        /// Records which grid a drag started from, so that grid_DragDrop can ignore a drop back
        /// onto the same kind of grid.
        /// </summary>
        private void SetgridProcedenciaDragDrop(object sender, String ClaveRegistro)
        {
            gridProcedenciaDragDrop = GetTipoGridDocumentos(ClaveRegistro);
        }

        /// <summary>
        /// Devuelve el tipo en base a la clave de registro.
        /// </summary>
        private tipoGridDocumentos GetTipoGridDocumentos(string ClaveRegistro)
        {
            // Only these two registry keys are recognised; every other key maps to Invalid.
            return ClaveRegistro == "Documentacion\\frmPrincipal\\gridDocTrabajo" ? tipoGridDocumentos.DocTrabajo : ClaveRegistro == "Documentacion\\frmPrincipal\\gridDocTodos" ? tipoGridDocumentos.Todos : tipoGridDocumentos.Invalid;
        }

        public string ObtenerRuta(DataRow row)
        {
            ObtenerConfiguracion.tipoDirectorio tipo;
            return ObtenerRuta(row, out tipo);
        }

        public string ObtenerRuta(out ObtenerConfiguracion.tipoDirectorio tipo)
        {
            return ObtenerRuta(filaSeleccionada, out tipo);
        }

        /// <summary>
        /// The folder type comes from the row's ORIGEN. The file name comes from TITULO when that
        /// type is Invalido, otherwise from COL_NOMBRE_DOCUMENTO. Mail rows return CABECERA_MAIL
        /// followed by the source attachment id. Link rows return the name column unchanged. All
        /// other rows join the configured directory for their origin and path type with the file
        /// name.
        /// </summary>
        public string ObtenerRuta(DataRow row, out ObtenerConfiguracion.tipoDirectorio tipo)
        {
            // With no row, the result is an empty path and Adjuntos.
            if (row == null)
            {
                tipo = ObtenerConfiguracion.tipoDirectorio.Adjuntos;
                return "";
            }
            
            string origen = GetPropiedad(row, ORIGEN);

            tipo = Modelo.Factorias.Servicios.ServicioAdjuntos.obtenerTipoCarpeta(origen);

            string nombreDocumento = tipo == ObtenerConfiguracion.tipoDirectorio.Invalido ? GetPropiedad(row, TITULO) : row[COL_NOMBRE_DOCUMENTO].ToString();

            if(EsCorreo(row))
                return CABECERA_MAIL + row[ID_ADJUNTO_ORIGEN];
            if (EsLinkURL(row))
                return row[COL_NOMBRE_DOCUMENTO].ToString();

            var tipoRuta = propiedadesAdjun.tipoRutaFromDataRow(row);
            string ruta = ObtenerConfiguracion.directorio(_instancia, _numEmpresa, origen, tipoRuta);

            return Ficheros.PathCombine(ruta, nombreDocumento);
        }

        

        public DateTime? GetCampoTipoFechaDocSeleccionado(string nombre)        {            return GetCampoTipoFecha(filaSeleccionada, nombre);        }
        /// <summary>
        /// A missing row and a DBNull field both give null; any other value goes through
        /// Convert.ToDateTime.
        /// </summary>
        public DateTime? GetCampoTipoFecha(DataRow fila, string nombre)
        {
            if (fila == null) return null;
            else if(fila[nombre] == DBNull.Value) return null;
            else return Convert.ToDateTime(fila[nombre]);
        }
        /// <summary>
        /// Returns -1 when there is no selected row or its LINEA column is DBNull.
        /// </summary>
        public int GetLineaActuacionDocSeleccionado()
        {
            if (filaSeleccionada == null || filaSeleccionada[LINEA]== DBNull.Value )
                return -1;
            return Convert.ToInt32(filaSeleccionada[LINEA]);
        }

        /// <summary>
        /// Returns -1 only when nothing is selected. Otherwise the ID_ADJUNTO_ORIGEN value is
        /// converted to an int.
        /// </summary>
        public int GetIdAdjunDocSeleccionado()
        {
            if (filaSeleccionada == null)
                return -1;
            return Convert.ToInt32(filaSeleccionada[ID_ADJUNTO_ORIGEN]);
        }

        /// <summary>
        /// A null row and a DBNull column both give null, which callers such as EsCorreo compare
        /// against directly.
        /// </summary>
        public static string GetPropiedad(DataRow row, string nombreColumna)
        {
            if (row == null || row[nombreColumna] == DBNull.Value) return null;
            return row[nombreColumna].ToString();
        }

        /// <summary>
        /// The first parameter is the case-file number in case-file mode and the client code
        /// otherwise. Client mode forces _iyear to -1. Case-file mode leaves _icodcli untouched, so
        /// it keeps its earlier value.
        /// </summary>
        public void SetClaves(int _icodcli, int _iyear, bool esExpediente)
        {
            this.esExpediente = esExpediente;
            if (esExpediente)
            {
                _inumexp = _icodcli;
                this._iyear = _iyear;
            }
            else
            {
                this._icodcli = _icodcli;
                this._iyear = -1;
            }
        }

        /// <summary>
        /// Only an exact "Correo" matches; "Adjunto de Correo" does not count.
        /// </summary>
        public bool EsCorreo(DataRow fila)
        {
            return GetPropiedad(fila, ORIGEN) == "Correo";
        }

        /// <summary>
        /// Matches any origin whose text contains "Link".
        /// </summary>
        public bool EsLinkURL(DataRow fila)
        {
            return GetPropiedad(fila, ORIGEN).Contains("Link");
        }

        #region Vistas
        /// <summary>
        /// DocManager mode collapses the lower panel and uses gridTodos. Any other mode collapses
        /// the upper panel and clears gridFavoritos. In both cases the visible grid takes the
        /// application's chosen selection colour.
        /// </summary>
        public void ConfigurarVistaDocumentos(bool esDocManager)
        {
            _esDocManager = esDocManager;

            var estilo = AppContext.AppContext.colorSeleccionado;

            if (_esDocManager) //Se oculta el panel de abajo y se muestra el de arriba
            {
                splitPrincipal.Panel2Collapsed = true;
                gridTodos.TextoSinResultados = "No hay Documentos";

                
                gridTodos.DefaultCellStyle.SelectionBackColor = Color.FromArgb(estilo.ToArgb());
            }
            else
            {
                splitPrincipal.Panel1Collapsed = true;
                gridFavoritos.DataSource = new System.Data.DataTable();
                

                gridFavoritos.DefaultCellStyle.SelectionBackColor = Color.FromArgb(estilo.ToArgb());
            }
        }

        #endregion

        #region Grids

        /// <summary>
        /// With no previous rows stored, the selection is handled normally. Otherwise the selection
        /// is put back to filasPrevias: selectionchangedhabilitado is turned off while rows are
        /// deselected and reselected, so the changes this causes do not re-enter the logic.
        /// SeleccionCambiada and HabilitarBotones run in both branches. An
        /// ArgumentOutOfRangeException thrown anywhere here ends the handler with nothing more
        /// done.
        /// </summary>
        private void grid_SelectionChanged(object sender, EventArgs e )
        {
            Controles.IxraLix.GarraNix gridActivo = (Controles.IxraLix.GarraNix)sender;
            try
            {
                if (selectionchangedhabilitado)
                {
                    if (filasPrevias == null)
                    {
                        SelectionChanged(sender, e);
                    }
                    else
                    {
                        filasActuales = ultimoGridConFoco.SelectedRows;
                        selectionchangedhabilitado = false;


                        foreach (DataGridViewRow row in filasActuales)
                        {
                            row.Selected = false;
                        }

                        foreach (DataGridViewRow row in filasPrevias)
                        {
                            row.Selected = true;
                        }

                        selectionchangedhabilitado = true;

                    }
                    SeleccionCambiada?.Invoke(ultimoGridConFoco.SelectedRows);
                }
                HabilitarBotones();
            }
            catch (ArgumentOutOfRangeException) { }
        }

        /// <summary>
        /// Shift held during the change counts as multiselection. The focused grid is remembered as
        /// the last one used. With no row, listeners get a null path, the Adjuntos type and id -1.
        /// </summary>
        private void SelectionChanged(object sender, EventArgs e)
        {
            bool multiseleccion = ModifierKeys == Keys.Shift;

            if (gridTodos.Focused) tipoUltimoGridConFoco = tipoGridDocumentos.Todos;
            else if (gridFavoritos.Focused) tipoUltimoGridConFoco = tipoGridDocumentos.DocTrabajo;
            if (filaSeleccionada == null)
            {
                DocumentoSeleccionado?.Invoke(this, null, ObtenerConfiguracion.tipoDirectorio.Adjuntos, -1, false, false, null);
            }
            else
            {
                string ruta = null;
                                
                int idAdjun = -1;
                ObtenerConfiguracion.tipoDirectorio tipo = ObtenerConfiguracion.tipoDirectorio.Adjuntos;
                var origen = ObtenerTablaOrigenAdjun(filaSeleccionada);
                var esPdf = false;
                // Scanner rows send only their attachment id, with no path. WhatsApp rows send a
                // "whatsapp:<origin>:<Id>" string in place of a path. Every other row resolves a
                // real path, and esPdf is true for .pdf, .jpg and .png in any letter case, so
                // "Foto.PNG" counts.
                switch (origen)
                {
                        //casos especiales, que no van a la ruta, si no a través de la base de datos
                    case ServicioPropiedadesAdjun.tablaOrigenAdjun.ScannerControlDocumentos:
                        idAdjun = GetIdAdjunDocSeleccionado();
                        break;
                    case ServicioPropiedadesAdjun.tablaOrigenAdjun.Whatsapp:
                        ruta = $"whatsapp:{GetPropiedad(filaSeleccionada, ORIGEN)}:{filaSeleccionada["Id"]}";
                        break;
                    default:
                        ruta = ObtenerRuta(out tipo);
                        string extension = Path.GetExtension(ruta);
                        esPdf = (extension.ToLower() == ".pdf" || extension.ToLower() == ".jpg" || extension.ToLower() == ".png");
                        break;
                }

                var rutaDocEnPDF = new Dictionary<string,bool>();
                // In MultiDoc view every row's path is mapped to the checkbox in its first cell.
                // TryParse leaves the value false for any text other than a boolean.
                if (TipoVista == Controles.IxraLix.GarraNix.ETipoSeleccion.MultiDoc)
                {
                    foreach (DataGridViewRow row in ((Controles.IxraLix.GarraNix)sender).Rows)
                    {
                        DataRow fila = ((DataRowView)row.DataBoundItem).Row;

                        bool estaMarcado;
                        bool.TryParse(row.Cells[0].Value.ToString(), out estaMarcado);

                        rutaDocEnPDF.Add(ObtenerRuta(fila), estaMarcado);
                    }
                }

                DocumentoSeleccionado?.Invoke(this, ruta, tipo, idAdjun, esPdf, multiseleccion, rutaDocEnPDF);
                // Focus goes back to the last focused grid after listeners have been told.
                ultimoGridConFoco.Focus();
            }
        }

        private void gridTodos_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            FormatearColumnas(gridTodos, e);
        }

        /// <summary>
        /// Maneja el suceso ocurrido al formatearse una celda.
        /// </summary>
        private void gridFavoritos_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // The size, modified-date, general-format and exists columns are filled in that order
            // for each cell.
            CargarColumnaTamanio(gridFavoritos, e);
            CargarColumnaFechaModificacion(gridFavoritos, e);
            FormatearColumnas(gridFavoritos, e);
            CargarColumnaExiste(gridFavoritos, e);
        }
        #endregion

        #region DragDrops
        private void gridTodos_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            ColorearFila(gridTodos, e.RowIndex);
        }

        private void gridFavoritos_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            ColorearFila(gridFavoritos, e.RowIndex);
        }

        /// <summary>
        /// In DocManager mode, a double click on the SELECCIONADO or C_ACC_CLIENTES column flips
        /// that value for the selected row and stops. Any other cell, or any other mode, or no
        /// selected row, opens Modificar.
        /// </summary>
        private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (_esDocManager)
            {
                Controles.IxraLix.GarraNix gridSender = (Controles.IxraLix.GarraNix)sender;
                string nombreColumna = null;
                if (gridSender.Columns.Contains(SELECCIONADO) && e.ColumnIndex == gridSender.Columns[SELECCIONADO].Index)
                    nombreColumna = SELECCIONADO;
                else if (gridSender.Columns.Contains(C_ACC_CLIENTES) && e.ColumnIndex == gridSender.Columns[C_ACC_CLIENTES].Index)
                    nombreColumna = C_ACC_CLIENTES;
                if (nombreColumna != null)
                {
                    DataRow _filaSeleccionada = filaSeleccionada;
                    if (_filaSeleccionada != null)
                    {
                        InvertirValorPropiedadAdjun(nombreColumna, filaSeleccionada);
                        return;
                    }
                }
            }
            Modificar();
        }


        private void pnlPropiedades_PropiedadesModificadas(object sender, DateTime fechaHora, int color, string titulo)
        {
            modificarPropiedades(fechaHora, color, titulo);
        }

        /// <summary>
        /// The first double click stores the full height. Each click then swaps the splitter
        /// distance with the stored value: height 600 and distance 200 moves the splitter to 600
        /// and stores 200, and the next click moves it back to 200.
        /// </summary>
        private void splitContainer1_DoubleClick(object sender, EventArgs e)
        {
            if (altoSplit == -1) altoSplit = splitPrincipal.Size.Height;
            int splitTemp = splitPrincipal.SplitterDistance;
            splitPrincipal.SplitterDistance = altoSplit;
            altoSplit = splitTemp;
        }
        #endregion

        /// <summary>
        /// Dropped files are imported and the panel's document table is reloaded. Dropped grid rows
        /// have their SELECCIONADO flag flipped and their properties saved, one row at a time. A
        /// drop onto the same kind of grid the drag came from is ignored.
        /// </summary>
        private void grid_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                DragDropNuevoDocumento((string[])e.Data.GetData(DataFormats.FileDrop));
                CargarTablaDocsFicha();
            }
            else
            {
                if (e.Data.GetDataPresent(typeof(System.Windows.Forms.DataGridViewSelectedRowCollection)))
                {
                    Controles.IxraLix.GarraNix gridDestino = sender as Controles.IxraLix.GarraNix;
                    if (gridProcedenciaDragDrop == GetTipoGridDocumentos(gridDestino.ClaveRegistro))
                        return;
                    System.Windows.Forms.DataGridViewSelectedRowCollection row = e.Data.GetData(typeof(System.Windows.Forms.DataGridViewSelectedRowCollection)) as System.Windows.Forms.DataGridViewSelectedRowCollection;
                    foreach (DataGridViewRow r in row)
                    {
                        DataRow fila = ((DataRowView)r.DataBoundItem).Row;
                        // Reaching an already-selected row while dropping onto the working grid
                        // ends the loop. Rows before it keep their changes.
                        if (EsDocumentoSeleccionado(fila) && GetTipoGridDocumentos(gridDestino.ClaveRegistro) == tipoGridDocumentos.DocTrabajo)
                            return;
                        bool seleccionado = false;
                        // The flag is flipped: an unselected row becomes true and a selected one
                        // becomes false.
                        if (!EsDocumentoSeleccionado(fila)) seleccionado = true;
                        fila[SELECCIONADO] = seleccionado;

                        if (EsNuevo(fila)) altaPropiedadesAdjun(fila, _instancia, _numEmpresa);
                        else actualizarPropiedadesAdjun(fila, _instancia, _numEmpresa);
                    }
                }
            }

        }

        /// <summary>
        /// Files get Copy and grid rows get Move. For any other data the effect is left unchanged.
        /// </summary>
        private void grid_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.Copy;
            if (e.Data.GetDataPresent(typeof(System.Windows.Forms.DataGridViewSelectedRowCollection)))
                e.Effect = DragDropEffects.Move;
        }

        #region DocManager

        private void mnuNuevo_Click(object sender, EventArgs e)
        {
            // The new-document menu items both call AltaAction; only the "with template" item
            // passes true.
            AltaAction(false);
        }

        private void mnuNuevoConPlantilla_Click(object sender, EventArgs e)
        {
            AltaAction(true);
        }

        private void mnuBaja_Click(object sender, EventArgs e)
        {
            EliminarDocumentosSeleccionados();
        }

        private void mnuCorreoNuevo_Click(object sender, EventArgs e)
        {
            EnviarCorreo(true);
        }

        private void mnuCorreoNuevoConPlantilla_Click(object sender, EventArgs e)
        {
            // Sends a new mail like mnuCorreoNuevo, with the second argument false and the third
            // true, the form the "with template" item uses.
            EnviarCorreo(true, false, true);
        }

        private void mnuIrAControlAdjuntos_Click(object sender, EventArgs e)
        {
            // Opens document control for the current client and case-file keys with no window
            // origin (Ninguno).
            AbrirFichasNet.AbrirControlDocumentos(contexto, _icodcli, _inumexp, _iyear, AbrirFichasNet.OrigenBuscadorDocManager.Ninguno);
        }

        private void mnuIrAAdjuntos_Click(object sender, EventArgs e)
        {
            IrADocManager();
        }

        private void mnuCopiar_Click(object sender, EventArgs e)
        {
            CopiarFicheros();
        }
        private void mnuPegar_Click(object sender, EventArgs e)
        {
            PegarFicheros();
        }
        #endregion
    }
    #endregion

}
