/*
 * Builds, once per control, the column layout of the attachments grid for a documentation tab,
 * choosing field names and extra columns from the kind of owner in tipo, and loads no rows.
 * CrearRejilla asks ObtenerClaveRegistro for a registry path that depends on tipo, so the grid and
 * splitter settings are saved per editor. It stores the chosen field names in the class's column
 * fields, such as COL_NOMBRE_DOCUMENTO, COL_FECHA and col_titulo. rejillaInicializada stops later
 * calls from rebuilding the layout, though the button visibility refresh still runs on each call.
 * SetMensajeEstadoDirectorio shows or hides the directory tree's status panel from any thread.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Comun.Adjuntos;
using Comun.Properties;
using Controles;
using Controles.Grid;
using Controles.IxraLix;
using Modelo;
using Modelo.Auxiliar;
using Modelo.Configuracion;
using Modelo.Entidades;

namespace Comun.Expedientes.Pestañas
{
    public partial class pnlPestañaDocumentacion : UserControl
    {
        /// <summary>
        /// Crea la rejilla con sus filtros inferiores sin cargar ningún dato, por si se quieren
        /// aplicar personalizaciones antes de la carga
        /// </summary>
        private void CrearRejilla()
        {
            // This step sits before the early return, so every call reloads button visibility
            // unless the filter is static, even after the grid has been built.
            if (!FiltroEstatico)
            {
                CargarVisibilidadBotones();
            }

            // Columns are added only once; a second call would add them to the grid again.
            if (rejillaInicializada) return;

            // The path depends on tipo, so each editor keeps its own saved layout: an Expediente
            // grid uses Comun\EditarExpediente\gridDocumentacion.
            grid.ClaveRegistro = ObtenerClaveRegistro() + "\\gridDocumentacion";

            // The splitter key hangs under the grid key, giving
            // Comun\EditarExpediente\gridDocumentacion\tree for an Expediente.
            spligrid.ClaveRegistro = grid.ClaveRegistro + "\\tree";

            // The main column name stays titulo for every tipo, whatever col_titulo ends up
            // holding.
            string ColPrincipal = "titulo";

            var colsGrid = new List<IColumnaGrid>();

            // These defaults (imagen, fecha, descripcion) stand for any tipo that the switch does
            // not override.
            COL_NOMBRE_DOCUMENTO = "imagen";
            COL_FECHA = "fecha";
            col_titulo = "descripcion";
            // Each case changes only the field names it needs and adds that type's own leading
            // columns; fields that a case leaves alone keep the defaults set above.
            switch (tipo)
            {
                case AdjuntosAuxiliar.TipoAdjunto.ActuacionPredef:
                    COL_NOMBRE_DOCUMENTO = "ruta";
                    col_titulo = "titulo";
                    break;
                // These owner types share one layout: a linea column and a numeric idAdjun column,
                // with dates in fechadcto and the file name in nombrecarta.
                case AdjuntosAuxiliar.TipoAdjunto.Contacto:
                case AdjuntosAuxiliar.TipoAdjunto.Notaria:
                case AdjuntosAuxiliar.TipoAdjunto.Organismo:
                case AdjuntosAuxiliar.TipoAdjunto.Colaborador:
                case AdjuntosAuxiliar.TipoAdjunto.Banco:
                case AdjuntosAuxiliar.TipoAdjunto.Vehiculos:
                case AdjuntosAuxiliar.TipoAdjunto.Inmuebles:
                case AdjuntosAuxiliar.TipoAdjunto.Inmobiliarias:
                case AdjuntosAuxiliar.TipoAdjunto.OporPredef:
                case AdjuntosAuxiliar.TipoAdjunto.Promotoras:
                    COL_LINEA = "linea";
                    COL_FECHA = "fechadcto";
                    COL_NOMBRE_DOCUMENTO = "nombrecarta";
                    col_titulo = "titulo";
                    colsGrid.Add(new ColumnaGridTexto("", COL_LINEA, 50, false));
                    colsGrid.Add(new ColumnaGridNumero("", "idAdjun", 15, false));
                    break;
                // Poder keeps the default date, file and title fields and only adds the linea and
                // idAdjun columns.
                case AdjuntosAuxiliar.TipoAdjunto.Poder:
                    COL_LINEA = "linea";
                    colsGrid.Add(new ColumnaGridTexto("", COL_LINEA, 50, false));
                    colsGrid.Add(new ColumnaGridNumero("", "idAdjun", 15, false));
                    break;

                // Contrario also carries icodclicon, and here idAdjun is a text column rather than
                // a numeric one.
                case AdjuntosAuxiliar.TipoAdjunto.Contrario:
                    COL_LINEA = "linea";
                    COL_NOMBRE_DOCUMENTO = "nombrecarta";
                    colsGrid.Add(new ColumnaGridTexto("", COL_LINEA, 50, false));
                    colsGrid.Add(new ColumnaGridTexto("", "icodclicon", 50, false));
                    colsGrid.Add(new ColumnaGridTexto("", "idAdjun", 15, false));
                    break;

                // Oportunidades takes the file path from ruta and adds icodopor next to the line
                // column.
                case AdjuntosAuxiliar.TipoAdjunto.Oportunidades:
                    COL_LINEA = "linea";
                    COL_NOMBRE_DOCUMENTO = "ruta";
                    colsGrid.Add(new ColumnaGridTexto("", COL_LINEA, 50, false));
                    colsGrid.Add(new ColumnaGridTexto("", "icodopor", 50, false));
                    break;
                // Cliente, Expediente and Cuentas are the only cases that set a size and location
                // field together with the actuación fields.
                case AdjuntosAuxiliar.TipoAdjunto.Cliente:
                case AdjuntosAuxiliar.TipoAdjunto.Expediente:
                case AdjuntosAuxiliar.TipoAdjunto.Cuentas:
                    COL_NOMBRE_DOCUMENTO = "nombrecarta";
                    COL_LINEA = "lineadcto";
                    col_titulo = "titulo";
                    COL_FECHA = "fechadcto";
                    col_actuacion = "sactuacion";
                    col_usu_actuacion = "usuact";
                    col_tamaño = COLUMNA_TAMANIO;
                    col_ubicacion = "ubicacion";
                    // Each extra title column is added only when configuracion exists and its own
                    // flag is on.
                    if (configuracion != null && configuracion.bvertitulo2)
                        colsGrid.Add(new ColumnaGridTexto("Título 2", col_titulo2, 75, false));
                    if (configuracion != null && configuracion.bvertitulo3)
                        colsGrid.Add(new ColumnaGridTexto("Título 3", col_titulo3, 75, false));
                    if (configuracion != null && configuracion.bvertitulo4)
                        colsGrid.Add(new ColumnaGridTexto("Título 4", col_titulo4, 75, false));
                    // The phase column needs both an empty idfaseseg and bverfaseseg equal to 1; a
                    // null configuracion makes the comparison false.
                    if (!idfaseseg.HasValue && configuracion?.bverfaseseg == 1)
                        colsGrid.Add(new ColumnaGridTexto("Fase", col_fase, 120, false));
                    colsGrid.Add(new ColumnaGridTexto("", COL_LINEA, 50, false));
                    colsGrid.Add(new ColumnaGridNumero("", "idcarpeta", 15, false));
                    colsGrid.Add(new ColumnaGridNumero("", "idadjunto", 15, false));
                    colsGrid.Add(new ColumnaGridTexto("", "tabla", 50, false));
                    // The Existe column shows the Realizada image for true and NoRealizada for
                    // false.
                    colsGrid.Add(new ColumnaGridImagen("Existe", "Existe", 50, new Dictionary<object, Image> { { true, Resources.Realizada }, { false, Resources.NoRealizada } }, null));

                    if (tipo == AdjuntosAuxiliar.TipoAdjunto.Expediente)
                        colsGrid.Add(new ColumnaGridTexto("Tipo de Actuación", "tipoactuacion", 100, false));
                    break;

                // All these types read the line from Linea2 and the file from nombre.
                case AdjuntosAuxiliar.TipoAdjunto.ActuacionCliente:
                case AdjuntosAuxiliar.TipoAdjunto.ActuacionExpediente:
                case AdjuntosAuxiliar.TipoAdjunto.Tratamiento:
                case AdjuntosAuxiliar.TipoAdjunto.ListaAdjuntosEnMemoria:
                case AdjuntosAuxiliar.TipoAdjunto.Facturas:
                case AdjuntosAuxiliar.TipoAdjunto.Proformas:
                case AdjuntosAuxiliar.TipoAdjunto.Presupuestos:
                case AdjuntosAuxiliar.TipoAdjunto.Albaranes:
                case AdjuntosAuxiliar.TipoAdjunto.Pedidos:
                case AdjuntosAuxiliar.TipoAdjunto.ParteTrabajo:
                case AdjuntosAuxiliar.TipoAdjunto.Cobros:
                    COL_LINEA = "Linea2";
                    COL_NOMBRE_DOCUMENTO = "nombre";
                    col_titulo = "titulo";
                    // Only the two actuación types get the actuación, user, size and location
                    // fields in this group.
                    if (tipo == AdjuntosAuxiliar.TipoAdjunto.ActuacionCliente || tipo == AdjuntosAuxiliar.TipoAdjunto.ActuacionExpediente)
                    {
                        col_actuacion = "sactuacion";
                        col_usu_actuacion = "usuact";
                        col_tamaño = COLUMNA_TAMANIO;
                        col_ubicacion = "ubicacion";
                    }

                    colsGrid.Add(new ColumnaGridTexto("", COL_LINEA, 50, false));

                    break;
                // These are the defaults again, so FacturaRecibida behaves like any type not
                // listed.
                case AdjuntosAuxiliar.TipoAdjunto.FacturaRecibida:
                    col_titulo = "descripcion";
                    COL_NOMBRE_DOCUMENTO = "imagen";
                    break;
                case AdjuntosAuxiliar.TipoAdjunto.Articulo:
                    COL_LINEA = "linea";
                    col_titulo = "titulo";
                    COL_NOMBRE_DOCUMENTO = "nombrecarta";
                    COL_FECHA = "fechadcto";
                    break;
            }

            // The filter panel is set up after the switch, once the column fields hold their final
            // names.
            inicializarPanelFiltros();

            // The favourite and modification date columns exist only when UsaPropiedadesAdjun is
            // set.
            if (UsaPropiedadesAdjun)
            {
                colsGrid.Add(new ColumnaGridImagen("Fav.", C_FAVORITO, 40, new Dictionary<object, Image> { { true, Resources.estrella_rejilla } }, null));
                // The client access column is also gated on whether the operator may publish in
                // this instance.
                if (operador.OperadorPuedePublicar(instancia))
                {
                    colsGrid.Add(new ColumnaGridImagen("Acc.Cli", C_ACC_CLIENTES, 50, new Dictionary<object, Image> { { true, Resources.acceeso_clientes_negro } }, null));
                }
                colsGrid.Add(new ColumnaGridTexto("Fecha Modificación", COLUMNA_FECHA_MODIFICACION, 80, false));
            }

            // The columns from here on are common to every tipo and follow the type's own columns
            // in order.
            colsGrid.Add(new ColumnaGridImagen(TAG_IMG_FILE, C_IMG_FILE, 50, true));
            colsGrid.Add(new ColumnaGridFecha("Fecha Adjunto", COL_FECHA));
            colsGrid.Add(new ColumnaGridTexto("Nombre Adjunto", "nombreReal", 100));
            // The fourth argument falls back to true when configuracion is null.
            colsGrid.Add(new ColumnaGridTexto("Título Adjunto", col_titulo, 125, configuracion?.bMostrarColTituloDocumentacionDefecto ?? true));

            if (tipo == AdjuntosAuxiliar.TipoAdjunto.Cliente || tipo == AdjuntosAuxiliar.TipoAdjunto.Expediente)
                colsGrid.Add(new ColumnaGridTexto("Origen Adjunto", "origen", 150));

            // Cuentas sets col_actuacion but is left out here, so its grid gets no actuación date,
            // name or user columns.
            if (!string.IsNullOrEmpty(col_actuacion) && !(tipo == AdjuntosAuxiliar.TipoAdjunto.Cuentas))
            {
                colsGrid.Add(new ColumnaGridFecha("Fecha Actuación", C_FECHA_ACTUACION));
                colsGrid.Add(new ColumnaGridTexto("Actuación", col_actuacion, 150));
                colsGrid.Add(new ColumnaGridTexto(EtiquetasIni.GetInstance(instancia).cliUsuario + " Actuación", col_usu_actuacion, 100));
            }

            // A size column appears only for types that set col_tamaño.
            if (!string.IsNullOrEmpty(col_tamaño)) colsGrid.Add(new ColumnaGridNumero("Tamaño Archivo", col_tamaño, 80, false));

            // Location and path are added for every type, even those whose switch case left
            // col_ubicacion unset.
            colsGrid.Add(new ColumnaGridTexto("Ubicación física", col_ubicacion, 75, false));
            colsGrid.Add(new ColumnaGridTexto("Ruta", COL_NOMBRE_DOCUMENTO, 75, false));

            // SeleccionMultiple picks whole row selection or simple selection, while MultiSelect
            // is turned on in both cases.
            grid.TipoSeleccion = SeleccionMultiple ? GarraNix.ETipoSeleccion.FilasCompletas : GarraNix.ETipoSeleccion.Simple;
            grid.MultiSelect = true;

            // Type and version columns go last, after the common ones; the version column also
            // needs bVersionadoDocumentos.
            if (UsaPropiedadesAdjun)
            {
                colsGrid.Add(new ColumnaGridTexto("Tipo de Adjunto", COLUMNA_TIPOADJ, 200));
                if (configuracion.bVersionadoDocumentos) colsGrid.Add(new ColumnaGridTexto("Versión", COLUMNA_VERSION, 200));
            }
            // The columns are added in one call, so the list order above is the grid's column
            // order.
            grid.añadirColumnas(colsGrid);
            grid.NombreColumnaPrincipal = ColPrincipal;

            grid.AutoAdjustColumnsWidthToGridWidth = false; // espaciado no uniforme, para que entre todo el contenido

            // The flag is set before the splitter, tree and display settings, so everything after
            // this line belongs to the single setup run.
            rejillaInicializada = true;
            spligrid.CargarRegistroPosicionSplitter();
            visibilidadArbolDocumentacion(false);

            OpcionesVisualizacion();

            // The file info cache is made last, bound to the grid that now has all its columns.
            _cacheDatosFichero = new FileInfoCache(grid);
        }

        /// <summary>
        /// Maps tipo to the registry subkey for its editor; several types share one key, such as
        /// Proformas, Presupuestos, Albaranes, Pedidos and ParteTrabajo under EditarProforma, so
        /// they share one saved layout.
        /// </summary>
        private string ObtenerClaveRegistro()
        {
            switch (tipo)
            {
                case AdjuntosAuxiliar.TipoAdjunto.Expediente:
                    return "Comun\\EditarExpediente";
                case AdjuntosAuxiliar.TipoAdjunto.Cliente:
                    return "Comun\\EditarCliente";
                case AdjuntosAuxiliar.TipoAdjunto.Facturas:
                    return "Comun\\EditarFactura";
                case AdjuntosAuxiliar.TipoAdjunto.Proformas:
                case AdjuntosAuxiliar.TipoAdjunto.Presupuestos:
                case AdjuntosAuxiliar.TipoAdjunto.Albaranes:
                case AdjuntosAuxiliar.TipoAdjunto.Pedidos:
                case AdjuntosAuxiliar.TipoAdjunto.ParteTrabajo:
                    return "Comun\\EditarProforma";
                case AdjuntosAuxiliar.TipoAdjunto.Articulo:
                    return "Comun\\EditarArticulo";
                case AdjuntosAuxiliar.TipoAdjunto.Contacto:
                    return "Comun\\EditarContacto";
                case AdjuntosAuxiliar.TipoAdjunto.Contrario:
                    return "Comun\\EditarContrario";
                case AdjuntosAuxiliar.TipoAdjunto.Poder:
                    return "Comun\\EditarPoder";
                case AdjuntosAuxiliar.TipoAdjunto.Notaria:
                    return "Comun\\EditarNotaria";
                case AdjuntosAuxiliar.TipoAdjunto.ActuacionPredef:
                    return "Comun\\EditarActuacionPredef";
                case AdjuntosAuxiliar.TipoAdjunto.ActuacionCliente:
                case AdjuntosAuxiliar.TipoAdjunto.ActuacionExpediente:
                    return "Comun\\EditarActuacion";
                case AdjuntosAuxiliar.TipoAdjunto.Tratamiento:
                    return "Comun\\EditarTratamiento";
                case AdjuntosAuxiliar.TipoAdjunto.ListaAdjuntosEnMemoria:
                    return "Comun\\pnlPestañaDocumentacion";
                case AdjuntosAuxiliar.TipoAdjunto.Organismo:
                    return "Comun\\EditarOrganismo";
                case AdjuntosAuxiliar.TipoAdjunto.Colaborador:
                    return "Comun\\EditarColaborador";
                case AdjuntosAuxiliar.TipoAdjunto.Banco:
                    return "Comun\\EditarBanco";
                case AdjuntosAuxiliar.TipoAdjunto.Vehiculos:
                    return "Comun\\EditarVehiculo";
                case AdjuntosAuxiliar.TipoAdjunto.Oportunidades:
                    return "Comun\\EditarOportunidad";
                case AdjuntosAuxiliar.TipoAdjunto.Inmuebles:
                    return "Comun\\EditarInmueble";
                case AdjuntosAuxiliar.TipoAdjunto.Inmobiliarias:
                    return "Comun\\EditarInmobiliaria";
                case AdjuntosAuxiliar.TipoAdjunto.Promotoras:
                    return "Comun\\EditarPromotora";
                case AdjuntosAuxiliar.TipoAdjunto.OporPredef:
                    return "Comun\\EditarOportunidadesPredefinidas";
                case AdjuntosAuxiliar.TipoAdjunto.Cobros:
                    return "Comun\\EditarCobros";
                case AdjuntosAuxiliar.TipoAdjunto.PreviasCli:
                case AdjuntosAuxiliar.TipoAdjunto.PreviasExp:
                    return "Comun\\EditarPrevias";
                // Any type not listed, FacturaRecibida and Cuentas among them, saves under
                // Comun\Documentacion.
                default:
                    return "Comun\\Documentacion";
            }
        }

        /// <summary>
        /// Actualiza el mensaje de estado del árbol de directorios.
        /// </summary>
        /// <param name="visible">Indica si el estado debe ser visible o si hay que ocultarlo.</param>
        /// <param name="texto">Texto que se mostrará.</param>
        private void SetMensajeEstadoDirectorio(bool visible = true,
                                                string texto = null)
        {
            // Called from a worker thread, the method calls itself again on the UI thread through
            // Invoke, which waits for it to finish.
            if (InvokeRequired)
            {
                Invoke(new Action<bool, string>(SetMensajeEstadoDirectorio),
                       visible,
                       texto);
            }
            else
            {
                // A null or blank texto leaves the previous text in place, so a call may change
                // only the visibility.
                if (!string.IsNullOrWhiteSpace(texto))
                    lblEstado.Text = texto;

                // Hiding always works, but showing needs some text in the label: a call with
                // visible true and no texto while the label is empty leaves the panel as it was.
                if (!visible || !string.IsNullOrWhiteSpace(lblEstado.Text))
                    pnlEstado.Visible = visible;
            }
        }
    }
}
