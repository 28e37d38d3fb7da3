/*
 * Imports a set of files as attachments of the record shown in the documentation tab, choosing the
 * import routine from the panel's attachment type. It first works out a target folder id from the
 * folder tree. When converting to PDF, it can switch the target to the actuación of the selected
 * grid row. It then dispatches on the resulting type to an AdjuntoHelper entry point, passing the
 * panel's record keys (icod, inumexp, iyear, fechaAct, linea and others). Most branches reload the
 * grid through CargarTabla once the import succeeds and recargarRejilla is set. The in-memory list
 * branch instead appends one row per file to tabla.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Comun.Auxiliar;
using Comun.Seleccion;
using Modelo.Entidades;
using Modelo.Servicios.ServicioFacturacion;
using static Comun.Adjuntos.AdjuntosAuxiliar;

namespace Comun.Expedientes.Pestañas
{
    public partial class pnlPestañaDocumentacion : UserControl
    {
        /// <summary>
        /// Ficheros holds the source file paths. In silent mode the folder comes from nodo rather
        /// than the tree's selection. recargarRejilla set to false suppresses every CargarTabla
        /// call made here.
        /// </summary>
        private void AceptarImportacion(bool esTipoDocumento, bool verEliminarOrigen, TipoAdjunto origen = TipoAdjunto.Ninguno, bool esConvertirPdf = false, 
            bool archivosYaEnRutaDestino = false, int? idcarpeta = null, bool recargarRejilla = true, bool silent = false, System.Windows.Forms.TreeNode nodo = null, params string[] Ficheros)
        {
            // Local copies let the PDF-conversion step retarget the import to a grid row's
            // actuación without changing the panel's own tipo, fechaAct and linea fields.
            TipoAdjunto tipoORIGINAL = tipo;
            DateTime fechaActORIGINAL = fechaAct;
            int lineaORIGINAL = linea;

            // The folder is taken from the tree only when the caller gave no idcarpeta, the tree
            // is visible and there is a node to read: the passed nodo when silent, otherwise the
            // selected node.
            if (!idcarpeta.HasValue && arbolCarpetasVisible && ((silent && nodo != null) || (!silent && tree.SelectedNode != null)))
            {
                System.Windows.Forms.TreeNode nodoSel = silent ? nodo : tree.SelectedNode;
                if (nodoSel.Tag != null && nodoSel.Tag is carpetasDoc)
                {
                    carpetasDoc carpeta = (carpetasDoc)nodoSel.Tag;
                    // A folder whose idmaster is set and nonzero does not provide an id, so
                    // idcarpeta stays null for it.
                    if (!(carpeta.idmaster.HasValue && carpeta.idmaster != 0)) idcarpeta = carpeta.idcarpeta;
                }
                else idcarpeta = null;
            }

            if (esConvertirPdf)
            {
                DataGridViewSelectedRowCollection dgvFilasSeleccionadas = grid.SelectedRows;
                // Retargeting needs exactly one selected row, and only a Cliente or Expediente
                // panel can be turned into an actuación import.
                if (dgvFilasSeleccionadas.Count == 1 && (tipoORIGINAL == TipoAdjunto.Cliente || tipoORIGINAL == TipoAdjunto.Expediente))
                {
                    DataRow fila = ((DataRowView)dgvFilasSeleccionadas[0].DataBoundItem).Row;
                    // Rows with no actuación date leave the type, date and line unchanged, so the
                    // plain Cliente or Expediente branch runs.
                    if (fila[C_FECHA_ACTUACION] != DBNull.Value)
                    {
                        fechaActORIGINAL = fila.Field<DateTime>(C_FECHA_ACTUACION);
                        lineaORIGINAL = fila.Field<int>("linea");

                        // For example, a Cliente panel with a dated row becomes ActuacionCliente,
                        // and the switch then uses that row's date and linea instead of the
                        // panel's.
                        tipoORIGINAL = tipoORIGINAL == TipoAdjunto.Cliente ? TipoAdjunto.ActuacionCliente : TipoAdjunto.ActuacionExpediente;
                    }
                }
            }

            switch (tipoORIGINAL)
            {
                case TipoAdjunto.Expediente:
                    // Expediente attachments are keyed by inumexp and iyear and carry the resolved
                    // idcarpeta and the phase idfaseseg. The OnImported handler exists only when
                    // recargarRejilla is true; it records the relative path of the last attachment
                    // and reloads the grid.
                    AdjuntoHelper.RealizarImportacionFicha(
                        contexto, inumexp, iyear, Ficheros,
                        OnImported: recargarRejilla ? (sender, args) =>
                        {
                            obtenerRutaRelativaUltimoAdjunto(args.rutasrelativas);
                            CargarTabla();
                        } : (AdjuntoHelper.AdjuntoCreadoHandler)null,
                        tipo: tipoORIGINAL, false, idcarpeta, preguntarDirectorio: configuracion.bimpdocmuestracarpeta, verEliminarOrigen: verEliminarOrigen, idFase: idfaseseg,
                        archivosYaEnRutaDestino: archivosYaEnRutaDestino, silent: silent);
                    break;
                case TipoAdjunto.Cliente:
                    // Client attachments use icod and the resolved folder, with no client
                    // subdirectory override, unlike the default branch.
                    AdjuntoHelper.RealizarImportacion(
                        contexto, icod, Ficheros,
                        OnImported: recargarRejilla ? (sender, args) =>
                        {
                            obtenerRutaRelativaUltimoAdjunto(args.rutasrelativas);
                            CargarTabla();
                        } : (AdjuntoHelper.AdjuntoCreadoHandler)null,
                        tipo: tipoORIGINAL, idcarpeta: idcarpeta, preguntarDirectorio: configuracion.bimpdocmuestracarpeta, codCliSubDirectorio: null,
                        verEliminarOrigen: verEliminarOrigen, archivosYaEnRutaDestino: archivosYaEnRutaDestino, silent: silent);
                    break;
                case TipoAdjunto.Facturas:
                    // For invoices the callback only records the relative path. The reload depends
                    // on the helper returning true together with recargarRejilla. It uses the
                    // panel's fechaAct and linea, not the retargeted copies.
                    if (AdjuntoHelper.RealizarImportacionPorTipo(contexto, frmSeleccionarAdjunto.Tipo.Factura,
                        AdjuntoHelper.convertirAdjuntoClase(Ficheros, origen, instancia, numEmpresa), Modelo.Configuracion.ObtenerConfiguracion.tipoDirectorio.AdjuntosFactura, false, icod, -1, fechaAct, linea,
                        -1, subusu, yearfact, numfact, serie, -1, false, configuracion.bimpdocmuestracarpeta,
                        (sender, args) => { obtenerRutaRelativaUltimoAdjunto(args.rutasrelativas); },
                        verEliminarOrigen, configuracion.altaDocWeb, origen: TipoAdjunto.Facturas,
                        silent: silent) && recargarRejilla)
                    {
                        CargarTabla();
                    }
                    break;
                case TipoAdjunto.Proformas:
                case TipoAdjunto.Presupuestos:
                case TipoAdjunto.Albaranes:
                case TipoAdjunto.Pedidos:
                case TipoAdjunto.ParteTrabajo:
                    // Proformas, Presupuestos, Albaranes, Pedidos and ParteTrabajo share the
                    // Proforma selector and directory. Only tipoprof, passed where the invoice
                    // branch passes -1, tells them apart, and the origin is always reported as
                    // Proformas.
                    if (AdjuntoHelper.RealizarImportacionPorTipo(contexto, frmSeleccionarAdjunto.Tipo.Proforma,
                        AdjuntoHelper.convertirAdjuntoClase(Ficheros, origen, instancia, numEmpresa), Modelo.Configuracion.ObtenerConfiguracion.tipoDirectorio.AdjuntosProforma, false, icod, -1, fechaAct, linea,
                        -1, subusu, yearfact, numfact, serie, tipoprof, false, configuracion.bimpdocmuestracarpeta,
                        (sender, args) => { obtenerRutaRelativaUltimoAdjunto(args.rutasrelativas); },
                        verEliminarOrigen, configuracion.altaDocWeb, origen: TipoAdjunto.Proformas,
                        silent: silent) && recargarRejilla)
                    {
                        CargarTabla();
                    }
                    break;
                case TipoAdjunto.Articulo:
                    // Articles are imported by icod only; neither a folder id nor a type is
                    // passed.
                    AdjuntoHelper.RealizarImportacionArticulo(contexto, icod, Ficheros,
                      OnImported: recargarRejilla ? (sender, args) =>
                      {
                          obtenerRutaRelativaUltimoAdjunto(args.rutasrelativas);
                          CargarTabla();
                      } : (AdjuntoHelper.AdjuntoCreadoHandler)null,
                      preguntarDirectorio: configuracion.bimpdocmuestracarpeta, verEliminarOrigen: verEliminarOrigen, silent: silent);
                    break;
                case TipoAdjunto.ActuacionCliente:
                    // The date and line come from the retargeted copies: the selected row's values
                    // after PDF conversion, otherwise the panel's fields. The caller's origen is
                    // passed through unchanged.
                    if (AdjuntoHelper.RealizarImportacionPorTipo(contexto, frmSeleccionarAdjunto.Tipo.Cliente,
                        AdjuntoHelper.convertirAdjuntoClase(Ficheros, origen, instancia, numEmpresa), Modelo.Configuracion.ObtenerConfiguracion.tipoDirectorio.AdjuntosHistorial, false, icod, -1, fechaActORIGINAL, lineaORIGINAL,
                        -1, -1, -1, -1, null, -1, false, configuracion.bimpdocmuestracarpeta,
                        (sender, args) => { obtenerRutaRelativaUltimoAdjunto(args.rutasrelativas); },
                        verEliminarOrigen, configuracion.altaDocWeb, origen: origen,
                        silent: silent) && recargarRejilla)
                    {
                        CargarTabla();
                    }
                    break;
                case TipoAdjunto.ActuacionExpediente:
                    // Expediente actuaciones are keyed by inumexp and iyear and pass true in the
                    // flag position where the other per-type imports pass false. The origin is
                    // reported as Ninguno.
                    if (AdjuntoHelper.RealizarImportacionPorTipo(contexto, frmSeleccionarAdjunto.Tipo.Expediente,
                        AdjuntoHelper.convertirAdjuntoClase(Ficheros, origen, instancia, numEmpresa), Modelo.Configuracion.ObtenerConfiguracion.tipoDirectorio.AdjuntosHistorial, false, inumexp, iyear, fechaActORIGINAL, lineaORIGINAL,
                        -1, -1, -1, -1, null, -1, true, configuracion.bimpdocmuestracarpeta,
                        (sender, args) => { obtenerRutaRelativaUltimoAdjunto(args.rutasrelativas); },
                        verEliminarOrigen, configuracion.altaDocWeb, origen: TipoAdjunto.Ninguno,
                        silent: silent) && recargarRejilla)
                    {
                        CargarTabla();
                    }
                    break;
                case TipoAdjunto.Cuentas:
                    // An unset fechaAct (DateTime.MinValue) falls back to the panel's fecha.
                    // Directory prompting is fixed to false here, whatever
                    // configuracion.bimpdocmuestracarpeta says.
                    if (AdjuntoHelper.RealizarImportacionPorTipo(contexto, frmSeleccionarAdjunto.Tipo.Cuenta,
                        AdjuntoHelper.convertirAdjuntoClase(Ficheros, TipoAdjunto.Cuentas, instancia, numEmpresa), Modelo.Configuracion.ObtenerConfiguracion.tipoDirectorio.Adjuntos, false, icod, -1, 
                        fechaAct == DateTime.MinValue ? fecha : fechaAct, lineaORIGINAL, -1, -1, -1, -1, null, -1, false, false, (sender, args) => { obtenerRutaRelativaUltimoAdjunto(args.rutasrelativas); },
                        verEliminarOrigen, configuracion.altaDocWeb, origen: TipoAdjunto.Cuentas,
                        silent: silent) && recargarRejilla)
                    {
                        CargarTabla();
                    }
                    break;
                case TipoAdjunto.ActuacionPredef:
                    // Predefined actuaciones convert the files without instance or company and
                    // pass -1 as the line, since they are keyed by icod and fechaAct only.
                    if (AdjuntoHelper.RealizarImportacionPorTipo(contexto, frmSeleccionarAdjunto.Tipo.PredefinicionActuacion,
                            AdjuntoHelper.convertirAdjuntoClase(Ficheros, TipoAdjunto.Ninguno), Modelo.Configuracion.ObtenerConfiguracion.tipoDirectorio.AdjuntosActuPredef, false, icod, -1, fechaAct, -1,
                            -1, -1, -1, -1, null, -1, false, configuracion.bimpdocmuestracarpeta,
                            (sender, args) => { obtenerRutaRelativaUltimoAdjunto(args.rutasrelativas); },
                            verEliminarOrigen, configuracion.altaDocWeb, origen: TipoAdjunto.Ninguno,
                            silent: silent) && recargarRejilla)
                    {
                        CargarTabla();
                    }
                    break;
                case TipoAdjunto.Cobros:
                    // Collections pass no date and put idprev in the position where the
                    // Tratamiento branch passes idsegodont.
                    if (AdjuntoHelper.RealizarImportacionPorTipo(contexto, frmSeleccionarAdjunto.Tipo.Cobros,
                        AdjuntoHelper.convertirAdjuntoClase(Ficheros, origen, instancia, numEmpresa), Modelo.Configuracion.ObtenerConfiguracion.tipoDirectorio.AdjuntosCobros, false, icod, -1, null, -1,
                        idprev, -1, -1, -1, null, -1, false, configuracion.bimpdocmuestracarpeta,
                        (sender, args) => { obtenerRutaRelativaUltimoAdjunto(args.rutasrelativas); },
                        verEliminarOrigen, configuracion.altaDocWeb, origen: TipoAdjunto.Cobros,
                        silent: silent) && recargarRejilla)
                    {
                        CargarTabla();
                    }
                    break;
                // Attachments are not stored through a helper here. Each file becomes a row in
                // tabla carrying its destination, metadata and bytes.
                case TipoAdjunto.ListaAdjuntosEnMemoria:
                    String rutaDestinoCorreo = "";
                    String nombreFicheroRelativoDestinoCorreo = "";
                    Boolean eliminarOrigenCorreo = false;
                    Modelo.Configuracion.ObtenerConfiguracion.tipoDirectorio tipoDirectorio;

                    // A predefined-actuación panel always targets the AdjuntosActuPredef
                    // directory. Otherwise esTipoDocumento chooses between DocumentoMN and the
                    // general Adjuntos directory.
                    if (_esActuPredef)
                        tipoDirectorio = Modelo.Configuracion.ObtenerConfiguracion.tipoDirectorio.AdjuntosActuPredef;
                    else tipoDirectorio = (esTipoDocumento) ? Modelo.Configuracion.ObtenerConfiguracion.tipoDirectorio.DocumentoMN : Modelo.Configuracion.ObtenerConfiguracion.tipoDirectorio.Adjuntos;

                    propiedadesAdjun.ETipoRuta ETRuta = Modelo.Configuracion.ObtenerConfiguracion.TipoRutaDefecto(instancia);

                    String dirBase = Modelo.Configuracion.ObtenerConfiguracion.directorio(instancia, numEmpresa, tipoDirectorio, ETRuta);
                    String subdirBase;
                    // The default subdirectory is keyed by expediente (inumexp, iyear) when iyear
                    // is 0 or more, and by client code otherwise. Predefined actuaciones use no
                    // subdirectory.
                    if (_esActuPredef)
                        subdirBase = String.Empty;
                    else
                        subdirBase = AdjuntoHelper.getSubdirectorioDefecto(
                            instancia, numEmpresa, iyear >= 0 ? inumexp : icod, iyear, (iyear >= 0) ? true : false, null);

                    // The folder dialog appears only when configuration asks for it, the import is
                    // not a document, and neither the origin nor the panel is a predefined
                    // actuación. If the dialog is cancelled, rutaDestinoCorreo stays empty and the
                    // default destination below is used.
                    if (origen != TipoAdjunto.ActuacionPredef && !_esActuPredef && configuracion.bimpdocmuestracarpeta && (!esTipoDocumento))
                    {
                        using (var fs = new frmSeleccionCarpeta(contexto, dirBase, subdirBase, verEliminarOrigen, idcarpeta))
                        {
                            if (fs.ShowDialog(this) == DialogResult.OK)
                            {
                                rutaDestinoCorreo = fs.rutaSeleccionada;
                                nombreFicheroRelativoDestinoCorreo = fs.subCarpetaSeleccionada;
                                eliminarOrigenCorreo = fs.eliminarOrigen;
                            }
                        }
                    }

                    foreach (var Fichero in Ficheros)
                    {
                        DataRow drCorreo = tabla.NewRow();
                        // s stays empty unless the origin is a predefined actuación, so
                        // Path.Combine returns Fichero unchanged for all other origins.
                        string s = string.Empty;
                        // Files from a predefined actuación are names relative to the predefined
                        // actuaciones' attachments directory. Other files are used with the path
                        // as given.
                        if (origen == TipoAdjunto.ActuacionPredef)
                        {
                            s = Modelo.Configuracion.ObtenerConfiguracion.directorio(instancia, numEmpresa, Modelo.Configuracion.ObtenerConfiguracion.tipoDirectorio.AdjuntosActuPredef, ETRuta);
                        }
                        String FicheroCorreo = Path.Combine(s, Fichero);
                        AdjuntoClase adjCorreos = new AdjuntoClase(FicheroCorreo);
                        // When bverNombreOrig is 0, a default name is assigned, keyed by
                        // expediente number when iyear is above 0 and by client code otherwise.
                        if (AppContext.AppContext.configuracion.bverNombreOrig == 0)
                            AdjuntoHelper.asignarNombrePorDefecto(instancia, numEmpresa, adjCorreos, origen, iyear > 0 ? inumexp : icod, iyear);
                        // With a folder picked in the dialog, the stored name is the selected
                        // subfolder string followed directly by the file name, using string
                        // concatenation rather than Path.Combine.
                        if (rutaDestinoCorreo != "")
                        {
                            drCorreo["rutaDestino"] = rutaDestinoCorreo;
                            drCorreo["nombre"] = nombreFicheroRelativoDestinoCorreo + Path.GetFileName(FicheroCorreo);
                        }
                        else
                        {
                            if (AppContext.AppContext.configuracion.bverNombreOrig == 0)
                            {
                                // Without a picked folder, the destination is dirBase joined with
                                // subdirBase. The name uses the generated default name or the
                                // original file name, depending on bverNombreOrig.
                                drCorreo["rutaDestino"] = Path.Combine(dirBase, subdirBase);
                                drCorreo["nombre"] = Path.Combine(subdirBase, adjCorreos.NombrePorDefecto);
                            }
                            else
                            {
                                drCorreo["rutaDestino"] = Path.Combine(dirBase, subdirBase);
                                drCorreo["nombre"] = Path.Combine(subdirBase, Path.GetFileName(FicheroCorreo));
                            }
                        }
                        // The title is the file name without its extension, for example "acta.pdf"
                        // becomes "acta".
                        drCorreo["titulo"] = Path.GetFileNameWithoutExtension(FicheroCorreo);
                        // The modification time is read from the source file on disk, so the file
                        // must still exist at this point.
                        drCorreo["fechamodificacion"] = (new FileInfo(FicheroCorreo)).LastWriteTime;
                        drCorreo["rutaOrigen"] = FicheroCorreo;
                        drCorreo["eliminarOrigen"] = eliminarOrigenCorreo;
                        drCorreo["fecha"] = DateTime.Today;
                        drCorreo["esDocumento"] = esTipoDocumento;
                        // The whole file is read into the row. Each file added here is held in
                        // memory in tabla until that table is processed elsewhere.
                        drCorreo["contenido"] = Modelo.Conversores.Ficheros.ReadAllBytes(FicheroCorreo);
                        tabla.Rows.Add(drCorreo);
                    }
                    break;
                case TipoAdjunto.Tratamiento:
                    // Treatments convert the files with no origin, instance or company. They pass
                    // idsegodont cast to int and use the default origin of the helper, since no
                    // origin argument is given.
                    if (AdjuntoHelper.RealizarImportacionPorTipo(contexto, frmSeleccionarAdjunto.Tipo.Tratamiento,
                        AdjuntoHelper.convertirAdjuntoClase(Ficheros, TipoAdjunto.Ninguno, null, -1, false, false), Modelo.Configuracion.ObtenerConfiguracion.tipoDirectorio.DocumentoMN, false, icod, -1, fechaAct, linea,
                        (int)idsegodont, -1, -1, -1, null, -1, false, configuracion.bimpdocmuestracarpeta,
                        (sender, args) => { obtenerRutaRelativaUltimoAdjunto(args.rutasrelativas); },
                        verEliminarOrigen, configuracion.altaDocWeb, 
                        silent: silent) && recargarRejilla)
                    {
                        CargarTabla();
                    }
                    break;
                case TipoAdjunto.PreviasCli:
                case TipoAdjunto.PreviasExp:
                    // Previous records take the selector type from origenPrevia and the directory
                    // from tipoPrevia. They date the attachment with fecha rather than fechaAct
                    // and report the panel's tipo field as the origin.
                    if (AdjuntoHelper.RealizarImportacionPorTipo(contexto, this.ObtenerTipoAdjuntoFromOrigen((int)origenPrevia), AdjuntoHelper.convertirAdjuntoClase(Ficheros, origen, instancia, numEmpresa), this.ObtenerTipoDirectorioPrevias((TipoPrevia)tipoPrevia), false, icod, -1, fecha, linea,
                        -1, -1, -1, -1, null, -1, false, configuracion.bimpdocmuestracarpeta,
                        (sender, args) => { obtenerRutaRelativaUltimoAdjunto(args.rutasrelativas); },
                        verEliminarOrigen, configuracion.altaDocWeb, origen: tipo, 
                        silent: silent) && recargarRejilla)
                    {
                        CargarTabla();
                    }
                    break;
                default:
                    // Any other type is imported as a client attachment using the panel's tipo and
                    // codCliSubDirectorio. It ignores the folder resolved above and always copies
                    // the files, because archivosYaEnRutaDestino is false.
                    AdjuntoHelper.RealizarImportacion(contexto, icod, Ficheros,
                        OnImported: recargarRejilla ? (sender, args) =>
                        {
                            obtenerRutaRelativaUltimoAdjunto(args.rutasrelativas);
                            CargarTabla();
                        } : (AdjuntoHelper.AdjuntoCreadoHandler)null,
                        tipo: tipo, idcarpeta: null, preguntarDirectorio: configuracion.bimpdocmuestracarpeta, codCliSubDirectorio: codCliSubDirectorio,
                        verEliminarOrigen: verEliminarOrigen, archivosYaEnRutaDestino: false, silent: silent);
                    break;
            }
        }
    }
}
