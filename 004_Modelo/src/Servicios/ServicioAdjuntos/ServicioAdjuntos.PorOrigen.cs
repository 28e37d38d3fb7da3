/*
 * Routes attachment operations to the right storage, chosen either by an origin label string or by
 * the runtime type of an IAdjunto. The targets are this service's own helpers, DAOs, or other
 * services reached through Factorias. Most public methods log the full exception through
 * LogManager and then throw a new generic Exception with a Spanish message, so callers see only
 * that message. The mail and collection-forecast wrappers instead rethrow the original exception.
 * The history cleanup removes database rows and then the matching files on disk. The methods keep
 * nothing between calls; each takes the instance name and company number and passes them straight
 * through.
 */
using Modelo.Configuracion;
using Modelo.DAOs.AdjuntosHistorialClientesDao;
using Modelo.DAOs.AdjuntosHistorialExpedientesDao;
using Modelo.DAOs.Adjuntos;
using Modelo.DAOs.DocumentosHistorialClientesDao;
using Modelo.DAOs.DocumentosHistorialExpedientesDao;
using Modelo.Entidades;
using Modelo.Entidades.Adjuntos;
using Modelo.Entidades.Generic;
using Modelo.Entidades.Generic.UsuX;
using Modelo.Factorias;
using Modelo.Logs;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Management.Instrumentation;

namespace Modelo.Servicios.ServicioAdjuntos
{
    public partial class ServicioAdjuntos
    {
        /// <summary>
        /// Switch on a string uses exact, case-sensitive matching, so a label has to match a case
        /// character for character. Some labels ignore EsExpediente and others use it to choose
        /// between the expediente table and the cliente table. An unknown or null origin does not
        /// throw; it returns null, so callers must check the result before using it.
        /// </summary>
        public IAdjunto BuscarAdjuntoPorOrigen(string instancia, int numEmpresa,int idAdjun, string origen, bool EsExpediente)
        {
            try
            {
                switch (origen)
                {
                    // The short label and the invoice, proforma and collection-forecast labels are
                    // all resolved by the same client-attachment lookup by idAdjun, whatever
                    // EsExpediente says.
                    case "CliAdjun.":
                    case "Adjunto Previsión Cobro":
                    case "Adjunto Factura":
                    case "Adjunto Proforma":
                        return buscarAdjuntoCliente(instancia, numEmpresa,idAdjun);
                    // The bare "Adjunto" label is ambiguous between the two owners, so the
                    // EsExpediente flag picks the table.
                    case "Adjunto":
                        // expediente o cliente
                        if (EsExpediente)
                        {
                            return buscarAdjuntoExpediente(instancia, numEmpresa, idAdjun);
                        }
                        else
                        {
                            return buscarAdjuntoCliente(instancia, numEmpresa, idAdjun);
                        }
                    // The short and long history labels are aliases: "Adj." and "Adjunto del
                    // Historial" reach the same pair of lookups.
                    case "Adj.":
                    case "Adjunto del Historial":
                        if (EsExpediente)
                        {
                            return buscarAdjuntoHistorialExpediente(instancia, numEmpresa, idAdjun);
                        }
                        else
                        {
                            return buscarAdjuntoHistorialClientes(instancia, numEmpresa, idAdjun);
                        }
                    // The same pattern applies to history documents: expediente when EsExpediente
                    // is true, otherwise cliente.
                    case "Doc.":
                    case "Documento del Historial":
                        if (EsExpediente)
                        {
                            return buscarDocumentoHistorialExpediente(instancia, numEmpresa, idAdjun);
                        }
                        else
                        {
                            return buscarDocumentoHistorialClientes(instancia, numEmpresa, idAdjun);
                        }
                    case "Adjunto Obligación":
                        return buscarAdjuntoObligaciones(instancia, numEmpresa, idAdjun);
                    case "Adjunto Vencimiento":
                        return buscarClivenadj(instancia, numEmpresa, idAdjun);
                    case "Adjunto Datos Sociales":
                        return buscarAdjuntoDatSociales(instancia, numEmpresa, idAdjun);
                    case "Poderes":
                        // Poderes and opportunity attachments are fetched through the factory's
                        // service instances rather than through this instance's own private
                        // helpers.
                        return Factorias.Servicios.ServicioPoderes.buscarAdjuntoPoder(instancia, numEmpresa, idAdjun);
                    case "Adjunto Oportunidad":
                        return Factorias.Servicios.ServicioAdjuntos.buscarAdjuntoOportunidades(instancia, numEmpresa, idAdjun);
                    // Returning null here is normal flow, not an error, so nothing is logged for
                    // an unrecognised label.
                    default:
                        return null;
                }

            }
            catch (Exception e)
            {
                // Any failure inside a lookup is logged with its full text, and then a fresh
                // Exception is thrown without the original attached, so the log is the only place
                // the cause survives.
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar el adjunto");
            }
        }
        /// <summary>
        /// Returns true when the deletion was delegated and false when this origin has to be
        /// deleted from its own screen, with mensaje telling the user where. Only the long labels
        /// are listed. For "Adjunto" the row is identified by icodficha, year, linea and fecha
        /// instead of idAdjun; the client variant does not use year.
        /// </summary>
        public bool BorrarAdjuntoPorOrigen(string instancia, int numEmpresa, int idAdjun,int icodficha,int year,int linea, DateTime fecha, string origen, out string mensaje,bool EsExpediente)
        {
            try
            {
                // An out parameter must be assigned on every return path; setting it to empty
                // first covers all the branches that return true without a message.
                mensaje = "";
                switch (origen)
                {
                    case "Adjunto del Historial":
                        if (EsExpediente)
                        {
                            // Deletions go through the factory's ServicioAdjuntos instance, not
                            // through this instance's private methods.
                            Factorias.Servicios.ServicioAdjuntos.borrarAdjuntoHistorialExpedientes(instancia, numEmpresa, idAdjun);
                        }
                        else
                        {
                            Factorias.Servicios.ServicioAdjuntos.borrarAdjuntoHistorialClientes(instancia, numEmpresa, idAdjun);
                        }
                        return true;
                    case "Documento del Historial":
                        if (EsExpediente)
                        {
                            Factorias.Servicios.ServicioAdjuntos.borrarDocumentoHistorialExpedientes(instancia, numEmpresa, idAdjun);
                        }
                        else
                        {
                            Factorias.Servicios.ServicioAdjuntos.borrarDocumentoHistorialClientes(instancia, numEmpresa, idAdjun);
                        }
                        return true;
                    case "Adjunto":
                        if (EsExpediente)
                        {
                            // Expediente attachments are keyed by file code, year, line and date.
                            // For example, icodficha 120, year 2023, linea 4 and a given fecha
                            // select that one row; idAdjun plays no part in this branch.
                            Factorias.Servicios.ServicioAdjuntos.borrarAdjuntoExpedientes(instancia, numEmpresa,icodficha, year,linea, fecha);
                        }
                        else
                        {
                            // The client attachment key is the same without year.
                            Factorias.Servicios.ServicioAdjuntos.borrarAdjuntoClientes(instancia, numEmpresa, icodficha,  linea,  fecha);
                        }
                        return true;
                    case "Adjunto Oportunidad":
                        Factorias.Servicios.ServicioAdjuntos.borrarAdjuntoOportunidades(instancia, numEmpresa, idAdjun);
                        return true;
                    case "Adjunto Obligación":
                        // These origins are refused without touching data: the method returns
                        // false and the message names the screen that owns the attachment.
                        mensaje = "Para poder borrar el adjunto es necesario hacerlo desde obligaciones.";
                        return false;
                    case "Adjunto Vencimiento":
                        mensaje = "Para poder borrar el adjunto es necesario hacerlo desde vencimientos.";
                        return false;
                    case "Adjunto Datos Sociales":
                        mensaje = "Para poder borrar el adjunto es necesario hacerlo desde datos sociales.";
                        return false;
                    // Six sales-document labels share a single message that points the user to the
                    // invoice screen.
                    case "Adjunto Pedidos":
                    case "Adjunto Orden de Trabajo":
                    case "Adjunto Proforma":
                    case "Adjunto Factura":
                    case "Adjunto Albaranes":
                    case "Adjunto Presupuestos":
                        mensaje = "Para poder borrar el adjunto es necesario hacerlo desde la factura.";
                        return false;
                    case "Poderes":
                        mensaje = "Para poder borrar el adjunto es necesario hacerlo desde poderes.";
                        return false;
                    // Any other label lands here with a generic refusal, and so does null. This
                    // includes the short forms such as "Adj.", "Doc." and "CliAdjun." that
                    // BuscarAdjuntoPorOrigen accepts.
                    default:
                        mensaje = "No se puede eliminar el tipo de adjunto.";
                        return false;
                }

            }
            catch (Exception e)
            {
                // As in the lookup, the log keeps the real cause while the caller gets only a
                // generic message.
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar el adjunto");
            }
        }       
        /// <summary>
        /// Only the opportunity origin can be created here. icodficha becomes the client code and
        /// icodentidad the opportunity code. The method returns true on success and never returns
        /// false; every failure arrives as an exception.
        /// </summary>
        public bool CrearAdjuntoPorOrigen(string instancia, int numEmpresa,int icodficha,int icodentidad,string origen,string nombre,string rutaRelativa, bool publicarweb)
        {
            try
            {
                switch (origen)
                {
                    case "Adjunto Oportunidad":
                        oporadjun adjun = new oporadjun();
                        adjun.icodcli = icodficha;
                        adjun.icodopor = icodentidad;
                        // fecha keeps only the date part (midnight local time), while fechaFTP
                        // keeps the current local time of day. Two records created on the same day
                        // therefore share fecha but differ in fechaFTP.
                        adjun.fecha = DateTime.Now.Date;
                        adjun.descripcion = nombre;
                        adjun.imagen = rutaRelativa;
                        adjun.fechaFTP = DateTime.Now;
                        adjun.publicarweb = publicarweb;
                        Factorias.Servicios.ServicioAdjuntos.crearAdjuntoOportunidades(instancia, numEmpresa,adjun);
                        return true;
                    default:
                        // This throw is caught by the handler below. The log records "Opción no
                        // implementada", but the caller receives "Error al crear el adjunto en
                        // bases de datos".
                        throw new Exception("Opción no implementada");
                }

            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear el adjunto en bases de datos");
            }
        }
        #region Core

        /// <summary>
        /// The enum is cast to its integer value before it reaches the DAO, so the DAO sees the
        /// numeric code of TipoEntidad, not its name.
        /// </summary>
        public DataTable ObtenerAdjuntosActuPredef(string instancia, int numEmpresa, int entidad, AdjuntosGeneral.TipoEntidad tipo)
        {
            try
            {
                return AdjuntosDao.ObtenerAdjuntosActuPredef(instancia, numEmpresa, entidad, (int)tipo);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar AdjuntosGeneral");
            }
        }

        /// <summary>
        /// Builds on ObtenerAdjuntosActuPredef and maps each row with FillEntityWithDataRow. A DAO
        /// failure is therefore logged twice, once by the inner method and once here, and surfaces
        /// with the same message. An empty table yields an empty list, not null.
        /// </summary>
        public List<AdjuntosGeneral> ObtenerListaAdjuntosActuPredef(string instancia, int numEmpresa, int entidad, AdjuntosGeneral.TipoEntidad tipo)
        {
            try
            {
                List<AdjuntosGeneral> lista = new List<AdjuntosGeneral>();
                DataTable tabla = ObtenerAdjuntosActuPredef(instancia, numEmpresa, entidad, tipo);
                foreach (DataRow r in tabla.Rows)
                {
                    // A row that cannot be mapped aborts the whole list; no partial result is
                    // returned.
                    lista.Add(AdjuntosGeneral.FillEntityWithDataRow(r));
                }
                return lista;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar AdjuntosGeneral");
            }
        }

        /// <summary>
        /// Returns one string per row of the recent-attachments query, in the order the DAO returns
        /// them.
        /// </summary>
        public List<string> ObtenerRutaAdjuntosRecientes(string instancia, int numEmpresa)
        {
            try
            {
                List<string> lista = new List<string>();
                DataTable tabla = AdjuntosDao.ObtenerRutaAdjuntosRecientes(instancia, numEmpresa);
                foreach (DataRow r in tabla.Rows)
                    lista.Add(string.Concat(r["rutaRel"]));
                return lista;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar los adjuntos más recientes");
            }
        }
        #endregion
        #region Por IAdjunto
        /// <summary>
        /// Dispatches by runtime type and checks the types in the order written, so the first
        /// matching branch wins. This order matters if any of these types derives from another.
        /// There is no try/catch, so exceptions from the helpers reach the caller unchanged. A null
        /// adjunto fails every "is" test and ends in the final else.
        /// </summary>
        public void CrearIAdjunto(string instancia, int numEmpresa, IAdjunto adjunto)
        {
            if (adjunto is cliimage)
            {
                crearAdjuntoHistorialClientes(instancia, numEmpresa, (adjunto as cliimage));
            }
            else if (adjunto is clidcto)
            {
                crearDocumentoHistorialClientes(instancia, numEmpresa, (adjunto as clidcto));
            }
            else if (adjunto is expimage)
            {
                crearAdjuntoHistorialExpedientes(instancia, numEmpresa, (adjunto as expimage));
            } else if (adjunto is expedcto)
            {
                crearDocumentoHistorialExpedientes(instancia, numEmpresa, (adjunto as expedcto));
            } else if (adjunto is Expadjun)
            {
                crearAdjuntoExpedientes(instancia, numEmpresa,(adjunto as Expadjun));
            } else if (adjunto is docs)
            {
                // General documents are created through the documents service from the factory
                // rather than through an attachment helper.
                Factorias.Servicios.ServicioDocumentos.crearDocumento(instancia, numEmpresa, (adjunto as docs));
            } else if (adjunto is cliadjun)
            {
                crearAdjuntoClientes(instancia, numEmpresa, (adjunto as cliadjun));
            }
            else if (adjunto is AdjuntosGeneral)
            {
                CrearAdjuntosGeneral(instancia, numEmpresa, (adjunto as AdjuntosGeneral));
            }
            else if (adjunto is cliobligdetailadj)
            {
                crearAdjuntObligaciones(instancia, numEmpresa, (adjunto as cliobligdetailadj));
            }
            else if (adjunto is socieAdjuntos)
            {
                crearAdjuntoDatSociales(instancia, numEmpresa, (adjunto as socieAdjuntos));
            }
            else if (adjunto is oporadjun)
            {
                crearAdjuntoOportunidades(instancia, numEmpresa, (adjunto as oporadjun));
            }
            else if (adjunto is opordcto)
            {
                crearDocumentoOportunidades(instancia, numEmpresa, (adjunto as opordcto));
            }
            else if (adjunto is attach)
            {
                // For attach the creation is carried out by actualizarAdjuntoTablaAttach with no
                // date argument.
                actualizarAdjuntoTablaAttach(instancia, numEmpresa, (adjunto as attach));
            }
            else if (adjunto is cliVenAdj)
            {
                crearClivenadj(instancia, numEmpresa, (adjunto as cliVenAdj));
            }
            else if (adjunto is Pers1adj)
            {
                // Pers1adj and Pers4adj are handled by the same crearAdjuntoPersXadj name, each
                // with its own concrete type.
                crearAdjuntoPersXadj(instancia, numEmpresa, (adjunto as Pers1adj));
            }
            else if (adjunto is Pers4adj)
            {
                crearAdjuntoPersXadj(instancia, numEmpresa, (adjunto as Pers4adj));
            }
            else
            {
                // Reached for null and for any implementation of IAdjunto not listed above.
                throw new NotImplementedException("Tipo de adjunto no soportado.");
            }
        }

        /// <summary>
        /// Same type dispatch as CrearIAdjunto, and it also handles podeadj and contadjun.
        /// nuevaFecha is optional and is forwarded only to some branches. The AdjuntosGeneral,
        /// obligation, social-data, expiry and contadjun updates are called without it, so a date
        /// passed for those types has no effect here.
        /// </summary>
        public void ActualizarIAdjunto(string instancia, int numEmpresa, IAdjunto adjunto, DateTime? nuevaFecha = null)
        {
            if (adjunto is cliimage)
            {
                actualizarAdjuntoHistorialClientes(instancia, numEmpresa, (adjunto as cliimage), nuevaFecha);
            }
            else if (adjunto is clidcto)
            {
                actualizarDocumentoHistorialClientes(instancia, numEmpresa, (adjunto as clidcto), nuevaFecha);
            }
            else if (adjunto is expimage)
            {
                actualizarAdjuntoHistorialExpediente(instancia, numEmpresa, (adjunto as expimage), nuevaFecha);
            }
            else if (adjunto is expedcto)
            {
                actualizarDocumentoHistorialExpediente(instancia, numEmpresa, (adjunto as expedcto), nuevaFecha);
            }
            else if (adjunto is Expadjun)
            {
                actualizarAdjuntosExpedientes(instancia, numEmpresa, (adjunto as Expadjun), nuevaFecha);
            }
            else if (adjunto is docs)
            {
                Factorias.Servicios.ServicioDocumentos.actualizarDocumento(instancia, numEmpresa, (adjunto as docs), nuevaFecha);
            }
            else if (adjunto is cliadjun)
            {
                actualizarAdjuntosClientes(instancia, numEmpresa, (adjunto as cliadjun), nuevaFecha);
            }
            else if (adjunto is AdjuntosGeneral)
            {
                ActualizarAdjuntosGeneral(instancia, numEmpresa, (adjunto as AdjuntosGeneral));
            }
            else if (adjunto is cliobligdetailadj)
            {
                actualizarAdjuntoObligaciones(instancia, numEmpresa, (adjunto as cliobligdetailadj));
            }
            else if (adjunto is socieAdjuntos)
            {
                actualizarAdjuntoDatSociales(instancia, numEmpresa, (adjunto as socieAdjuntos));
            }
            else if (adjunto is podeadj)
            {
                // Power-of-attorney attachments are updated through the factory's ServicioPoderes,
                // which also receives nuevaFecha.
                Factorias.Servicios.ServicioPoderes.actualizarAdjuntoPoder(instancia, numEmpresa, (adjunto as podeadj), nuevaFecha);
            }
            else if (adjunto is oporadjun)
            {
                actualizarAdjuntoOportunidades(instancia, numEmpresa, (adjunto as oporadjun), nuevaFecha);
            }
            else if (adjunto is opordcto)
            {
                actualizarDocumentoOportunidades(instancia, numEmpresa, (adjunto as opordcto), nuevaFecha);
            }
            else if (adjunto is attach)
            {
                actualizarAdjuntoTablaAttach(instancia, numEmpresa, (adjunto as attach), nuevaFecha);
            }
            else if (adjunto is cliVenAdj)
            {
                actualizarClivenadj(instancia, numEmpresa, (adjunto as cliVenAdj));
            }
            else if (adjunto is Pers1adj)
            {
                actualizarAdjuntoPersXadj(instancia, numEmpresa, (adjunto as Pers1adj), nuevaFecha);
            }
            else if (adjunto is Pers4adj)
            {
                actualizarAdjuntoPersXadj(instancia, numEmpresa, (adjunto as Pers4adj), nuevaFecha);
            }
            else if (adjunto is contadjun)
            {
                actualizarAdjuntoContrario(instancia, numEmpresa, (adjunto as contadjun));
            }
            else
            {
                // Null or an unlisted type ends here, with a message different from the one
                // CrearIAdjunto uses.
                throw new NotImplementedException("Tipo de adjunto no actualizable.");
            }
        }
        #endregion

        #region Otros

        /// <summary>
        /// Copia un fichero a otra ruta si existe el fichero a copiar
        /// </summary>
        public bool CopyFileIfExist(string rutaOrigen, string rutaDestino)
        {
            // A missing source returns false without logging. A copy that throws also returns
            // false, but is logged, so the caller cannot tell the two cases apart.
            if (File.Exists(rutaOrigen))
            {
                try
                {
                    // File.Copy without the overwrite flag throws when rutaDestino already exists;
                    // that lands in the catch and gives false.
                    File.Copy(rutaOrigen, rutaDestino);
                    return true;
                }
                catch (Exception e)
                {
                    LogManager.RecordMessage("Error copiando fichero: " + e.ToString(), LogManager.MessageType.ERROR);
                    return false;
                }
            }
            else
                return false;
        }

        /// <summary>
        /// Borra los adjuntos o documentos del historial de un cliente o expediente
        /// </summary>
        public void EliminarAdjuntosSeg(string instancia, int numEmpresa, int cod, int year,int linea, DateTime dfechaact, ObtenerConfiguracion.tipoDirectorio tipo)
        {
            // Only the two history directory types are handled; any other tipo returns silently,
            // so the default branch below cannot be reached for the values that pass this check.
            if (tipo != ObtenerConfiguracion.tipoDirectorio.AdjuntosHistorial
                && tipo != ObtenerConfiguracion.tipoDirectorio.DocumentosHistorial)
                return;

            // Left unassigned here; every case of the switch below either assigns it or throws,
            // which satisfies definite assignment.
            DataTable dtAdjuntos;

            // A negative year means a client, and zero or positive means an expediente. For
            // example, AdjuntosHistorial with year -1 gives "Adjunto de Historial de Cliente". The
            // text is used only in the warning log below.
            string TipoDoc = $"{((tipo == ObtenerConfiguracion.tipoDirectorio.AdjuntosHistorial) ? "Adjunto de Historial" : "Documento de Historial")} de {((year < 0) ? "Cliente" : "Expediente")}";

            switch (tipo)
            {
                case ObtenerConfiguracion.tipoDirectorio.DocumentosHistorial:
                    // Client rows are selected by code, date and line; expediente rows add the
                    // year to that key.
                    if (year < 0)
                        // cliente
                        dtAdjuntos = DocumentosHistorialClientesDao.obtenerDocumentosHistorialClientes(instancia, numEmpresa, cod, dfechaact, linea); // hace true, true por dentro
                    else
                        // expediente
                        dtAdjuntos = DocumentosHistorialExpedientesDao.obtenerDocumentosHistorialExpedientes(instancia, numEmpresa, cod,year, dfechaact, linea); // hace true, true por dentro
                    break;
                case ObtenerConfiguracion.tipoDirectorio.AdjuntosHistorial:
                    if(year < 0)
                        // cliente
                        dtAdjuntos = AdjuntosHistorialClientesDao.obtenerAdjuntosHistorialClientes(instancia, numEmpresa, cod, dfechaact, linea); // hace true, true por dentro
                    else
                        // expediente
                        dtAdjuntos = AdjuntosHistorialExpedientesDao.obtenerAdjuntosHistorialExpedientes(instancia, numEmpresa, cod, year,dfechaact, linea); // hace true, true por dentro
                    break;
                default:
                    throw new NotImplementedException();
            }
            // Each row is processed independently. An empty table deletes nothing and leaves no
            // trace in the log.
            foreach (DataRow adj in dtAdjuntos.Rows)
            {
                // The route kind read from the row chooses which configured directory holds the
                // file, and nombrecarta is appended as the file name.
                propiedadesAdjun.ETipoRuta tR = propiedadesAdjun.tipoRutaFromDataRow(adj);
                string rutaCompleta = Path.Combine(ObtenerConfiguracion.directorio(instancia, numEmpresa, tipo, tR),
                    $"{adj["nombrecarta"]}");

                // The try covers one row at a time, so a failure is logged as a warning and the
                // loop moves on; the method never throws for a single row. The database row is
                // removed before the file. If Remove fails, the file stays; if the file delete
                // fails, the row is already gone.
                try
                {
                    // borro las entidades de las bases de datos
                    int id = Convert.ToInt32(adj["idadjunto"]);
                    // Removal uses the same tipo and year < 0 split as the query above, so each
                    // row is removed from the table it was read from.
                    switch (tipo)
                    {
                        case ObtenerConfiguracion.tipoDirectorio.DocumentosHistorial:
                            if (year < 0)
                                // cliente
                                DocumentosHistorialClientesDao.Remove(instancia, numEmpresa, id);
                            else
                                // expediente
                                DocumentosHistorialExpedientesDao.Remove(instancia, numEmpresa, id);
                            break;
                        case ObtenerConfiguracion.tipoDirectorio.AdjuntosHistorial:
                            if (year < 0)
                                // cliente
                                AdjuntosHistorialClientesDao.Remove(instancia, numEmpresa, id);
                            else
                                // expediente
                                AdjuntosHistorialExpedientesDao.Remove(instancia, numEmpresa, id);
                            break;
                    }

                    // A file that is already absent is not treated as an error; only the database
                    // row is removed.
                    if (File.Exists(rutaCompleta))
                    {
                        File.Delete(rutaCompleta);
                    }
                }
                catch (Exception ex)
                {
                    // Logged as a warning rather than an error, and the loop carries on with the
                    // next row.
                    LogManager.RecordWarning($"Error al intentar eliminar el {TipoDoc} {rutaCompleta} - {ex.ToString()}");
                }
            }
        }

        /// <summary>
        /// Removes history attachments first and history documents second, for the same key. A
        /// negative iyear targets a client and any other value an expediente. The argument order
        /// differs from this method's own signature: linea goes before dfechaact, as
        /// EliminarAdjuntosSeg expects.
        /// </summary>
        public void EliminarDocsAdjuntos(string instancia, int numEmpresa, int icodcli, int iyear, DateTime dfechaact, int linea)
        {
            // adjuntos historial
            EliminarAdjuntosSeg(instancia, numEmpresa, icodcli, iyear, linea, dfechaact, ObtenerConfiguracion.tipoDirectorio.AdjuntosHistorial);
            // documentos historial
            EliminarAdjuntosSeg(instancia, numEmpresa, icodcli, iyear, linea, dfechaact, ObtenerConfiguracion.tipoDirectorio.DocumentosHistorial);
        }
        #endregion

        #region recetasadjuntos
        /// <summary>
        /// The recipe-attachment methods are thin wrappers over RecetasAdjuntosDaoSqlServer. Each
        /// one logs the failure and throws a new Exception whose message names the operation.
        /// </summary>
        public void crearRecetasadjuntos(string instancia, int numEmpresa, recetasAdjuntos recetasadjuntos)
        {
            try
            {
                FactoriaDAOs.RecetasAdjuntosDaoSqlServer.crear(instancia, numEmpresa, recetasadjuntos);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear recetasadjuntos");
            }
        }
        public void actualizarRecetasadjuntos(string instancia, int numEmpresa, recetasAdjuntos recetasadjuntos)
        {
            try
            {
                FactoriaDAOs.RecetasAdjuntosDaoSqlServer.actualizar(instancia, numEmpresa,recetasadjuntos);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar recetasadjuntos");
            }
        }
        /// <summary>
        /// Deletes a single attachment by its id. eliminarAdjuntosDeRecetas below deletes every
        /// attachment of one recipe by the recipe id.
        /// </summary>
        public void eliminarRecetasadjuntos(string instancia, int numEmpresa, int id)
        {
            try
            {
                FactoriaDAOs.RecetasAdjuntosDaoSqlServer.eliminar(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar adjunto de receta");
            }
        }
        public void eliminarAdjuntosDeRecetas(string instancia, int numEmpresa, int idReceta)
        {
            try
            {
                FactoriaDAOs.RecetasAdjuntosDaoSqlServer.eliminarAdjuntosDeReceta(instancia, numEmpresa, idReceta);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar los adjuntos de la receta");
            }
        }
        /// <summary>
        /// Returns whatever the DAO returns for this id, passed through unchanged.
        /// </summary>
        public recetasAdjuntos buscarRecetasadjuntos(string instancia, int numEmpresa, int id)
        {
            try
            {
               
                return FactoriaDAOs.RecetasAdjuntosDaoSqlServer.buscar(instancia, numEmpresa,id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar adjunto de receta");
            }
        }
        /// <summary>
        /// Same query as buscarAdjuntosDeRecetaDT, but returned as a list of entities instead of a
        /// DataTable.
        /// </summary>
        public List<recetasAdjuntos> buscarAdjuntosDeReceta(string instancia, int numEmpresa, int idReceta)
        {
            try
            {

                return FactoriaDAOs.RecetasAdjuntosDaoSqlServer.buscarAdjuntosReceta(instancia, numEmpresa, idReceta);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar adjuntos de receta");
            }
        }

        /// <summary>
        /// Returns the raw DataTable from the DAO, for callers that bind rows directly.
        /// </summary>
        public DataTable buscarAdjuntosDeRecetaDT(string instancia, int numEmpresa, int idReceta)
        {
            try
            {
                return FactoriaDAOs.RecetasAdjuntosDaoSqlServer.buscarAdjuntosRecetaDT(instancia, numEmpresa, idReceta);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar adjuntos de receta");
            }
        }


        #endregion


        #region correo

        /// <summary>
        /// Unlike the wrappers above, the mail methods log with the instance name and then use
        /// "throw;", which keeps the original exception type and stack trace for the caller. tabla
        /// and campo are handed to the DAO exactly as received.
        /// </summary>
        public DataTable ObtenerAdjuntoPorNombre(string instancia, int numEmpresa,string nombreAdjunto,string tabla,string campo)
        {
            try
            {
                return AdjuntosDao.BuscarAdjuntoPorNombre(instancia, numEmpresa,nombreAdjunto,tabla,campo);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
           
        }

        /// <summary>
        /// Returns the DAO's integer result unchanged. The arguments go through in the order tabla,
        /// campo, old name, new name.
        /// </summary>
        public int ActualizarUSUAdjuntoPorNombre(string instancia, int numEmpresa, string tabla, string campo, string nombreAdjunto, string nuevoNombreAdjunto)
        {
            try
            {
                return AdjuntosDao.ActualizarUSUAdjuntoPorNombre(instancia, numEmpresa, tabla, campo, nombreAdjunto, nuevoNombreAdjunto);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }

        }

        /// <summary>
        /// Identifies the attachment by parent id, current name and titulo, and hands nombreNuevo
        /// to the DAO.
        /// </summary>
        public int ActualizarCOMAdjuntoPorNombre(string instancia, int numEmpresa, int idPadre, string nombreAdjunto, string titulo, string nombreNuevo)
        {
            try
            {
                return AdjuntosDao.ActualizarCOMAdjuntoPorNombre(instancia, numEmpresa, idPadre, nombreAdjunto, titulo, nombreNuevo);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }

        }

        /// <summary>
        /// The public name differs from the DAO method it calls, ActualizarCOMAdjuntoMAILPorNombre,
        /// and the DAO's integer result is returned unchanged.
        /// </summary>
        public int ActualizarCOMNombAdjMAILBD(string instancia, int numEmpresa, string tabla, string nombreAdjunto, string nombreNuevo)
        {
            try
            {
                return AdjuntosDao.ActualizarCOMAdjuntoMAILPorNombre(instancia, numEmpresa, tabla, nombreAdjunto, nombreNuevo);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }

        }
        #endregion
        #region Previsión cobro

        /// <summary>
        /// Both handlers log and rethrow the original exception. InstanceNotFoundException is
        /// caught first because C# requires the more specific catch to come before Exception; its
        /// log line lacks the "Excepción no contemplada" prefix.
        /// </summary>
        public void borrarAdjuntoPrevisionCobro(string instancia, int numEmpresa, int idAdjun)
        {
            try
            {
                FactoriaDAOs.CobrosDAO.borrarAdjuntoPrevisionCobro(instancia, numEmpresa, idAdjun);
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR,instancia);
                throw;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }
        #endregion

        #region Documentos por ficha
        /// <summary>
        /// Metodo para crear DirectorioFicha (Documentos por ficha)
        /// </summary>
        /// <param name="instancia">Instancia a la que insertar el DirectorioFicha</param>
        /// <param name="DirectorioFicha">DirectorioFicha con los datos a insertar</param>
        public int crearDirectorioficha(string instancia, int numEmpresa, DirectorioFicha DirectorioFicha)
        {
            // Returns the integer the DAO gives back after creation. A failure is logged and
            // replaced by a generic exception.
            try
            {
                return FactoriaDAOs.Adjuntos.crearDirectorioficha(instancia, numEmpresa,DirectorioFicha);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear DirectorioFicha");
            }
        }
        /// <summary>
        /// Método para actualizar DirectorioFicha(Documentos por ficha)
        /// </summary>
        /// <param name="instancia">Instancia donde se encuentra el DirectorioFicha a actualizar</param>
        /// <param name="DirectorioFicha">DirectorioFicha con los nuevos datos</param>
        public void actualizarDirectorioficha(string instancia, int numEmpresa, DirectorioFicha DirectorioFicha)
        {
            // Passes the whole DirectorioFicha to the DAO, so the stored record takes the values
            // the object carries.
            try
            {
                FactoriaDAOs.Adjuntos.actualizarDirectorioficha(instancia, numEmpresa,DirectorioFicha);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar DirectorioFicha");
            }
        }
        /// <summary>
        /// Método para eliminar DirectorioFicha (Documentos por ficha)
        /// </summary>
        /// <param name="instancia">Instancia en la que se encuentra el DirectorioFicha a eliminar</param>
        /// <param name="id">Id del DirectorioFicha que va a ser eliminado</param>
        public void eliminarDirectorioficha(string instancia, int numEmpresa,int id)
        {
            // Deletes by id only. Failures are logged and surface as "Error al eliminar
            // DirectorioFicha".
            try
            {
                FactoriaDAOs.Adjuntos.eliminarDirectorioficha(instancia,numEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar DirectorioFicha");
            }
        }

        /// <summary>
        /// Método que busca un DirectorioFicha (Documentos por ficha) en una instancia
        /// </summary>
        /// <param name="instancia">instancia donde se encuentra el DirectorioFicha</param>
        /// <param name="id">id del DirectorioFicha a buscar</param>
        /// <returns>un DirectorioFicha</returns>
        public DirectorioFicha buscarDirectorioficha(string instancia, int numEmpresa, int id)
        {
            // Looks up by id. The overload below looks up by file type, code and optional year
            // instead.
            try
            {
                return FactoriaDAOs.Adjuntos.buscarDirectorioficha(instancia, numEmpresa,id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar DirectorioFicha");
            }
        }

        /// <summary>
        /// Método para buscar el DirectorioFicha adecuado  
        /// </summary>
        public DirectorioFicha buscarDirectorioficha(string instancia, int numEmpresa, DirectorioFicha.ETipoFicha tipo, int codigo, int? año = null)
        {
            // año defaults to null and is passed to the DAO as is, so a lookup without a year
            // reaches the DAO with null in that position.
            try
            {
                return FactoriaDAOs.Adjuntos.buscarDirectorioficha(instancia,numEmpresa,tipo, codigo,año);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar DirectorioFicha");
            }
        }

        #endregion

    }
}
