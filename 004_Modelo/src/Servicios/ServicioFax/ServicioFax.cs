/*
 * Manages fax records and their files for a given instancia and numEmpresa. Fax rows, folder
 * assignments, attachments and options are stored through FactoriaDAOs, and each fax document and
 * attachment goes under a directory bucketed by fax id. Creating a fax follows a fixed order:
 * insert the row, move the document to its id-based path, then assign a folder, and each stage
 * undoes the earlier ones when a later one fails. Folder ids are fixed constants, and each regular
 * folder (received, sent, deleted) has an "asociados" counterpart that a fax moves to once it is
 * linked to a client or case history entry. Fax options are stored as typed rows and converted to
 * and from a ConfObject of key/value pairs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Modelo.Auxiliar;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Entidades.Fax;
using Modelo.Factorias;
using static Modelo.Factorias.Servicios;
using Modelo.Logs;
using Modelo.Conversores;

namespace Modelo.Servicios.ServicioFax
{
    public class ServicioFax
    {
        /// <summary>
        /// Holds the three folder ids that mark a fax as linked to a history entry. It can name
        /// constants declared below it because const values are fixed at compile time, so
        /// declaration order does not matter.
        /// </summary>
        private static readonly int[] IDS_CARPETAS_ASOCIADOS = { ID_CARPETA_RECIBIDOS_ASOCIADOS, ID_CARPETA_ENVIADOS_ASOCIADOS, ID_CARPETA_ELIMINADOS_ASOCIADOS };
        /// <summary>
        /// Fixed folder ids used with ObtenerCarpeta. Ids 3 to 6 are the regular folders, and 7 to
        /// 9 are the associated counterparts of received, sent and deleted. Outbox (4) has no
        /// counterpart.
        /// </summary>
        private const int ID_CARPETA_RECIBIDOS = 3;
        private const int ID_CARPETA_SALIDA = 4;
        private const int ID_CARPETA_ENVIADOS = 5;
        private const int ID_CARPETA_ELIMINADOS = 6;
        private const int ID_CARPETA_RECIBIDOS_ASOCIADOS = 7;
        private const int ID_CARPETA_ENVIADOS_ASOCIADOS = 8;
        private const int ID_CARPETA_ELIMINADOS_ASOCIADOS = 9;

        /// <summary>
        /// Sets the pattern most lookups here follow: call the DAO, and on any failure record the
        /// original exception and rethrow it wrapped with a message naming the id. Callers
        /// therefore always see a plain Exception whose InnerException holds the real cause.
        /// </summary>
        public FaxArbolCarpetas ObtenerCarpeta(string instancia, int numEmpresa, int id)
        {
            try
            {
                return FactoriaDAOs.FaxArbolCarpetasDao.Find(instancia, numEmpresa, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordError(ex);
                throw new Exception(string.Format("Error al obtener la carpeta ({0})", id), ex);
            }
        }

        /// <summary>
        /// Looks up the folder a fax is currently filed in. MoverFaxACarpetaAsociada relies on this
        /// to decide where the fax goes next.
        /// </summary>
        public FaxArbolCarpetas ObtenerCarpetaFax(string instancia, int numEmpresa, global::Modelo.Entidades.Fax.Fax fax)
        {
            try
            {
                return FactoriaDAOs.FaxArbolCarpetasDao.ObtenerCarpetaFax(instancia, numEmpresa, fax);
            }
            catch (Exception ex)
            {
                LogManager.RecordError(ex);
                throw new Exception(string.Format("Error al obtener la carpeta del fax ({0})", fax.id), ex);
            }
        }

        public FaxArbolCarpetas[] ObtenerSubcarpetas(string instancia, int numEmpresa, int id)
        {
            try
            {
                return FactoriaDAOs.FaxArbolCarpetasDao.ObtenerSubcarpetas(instancia, numEmpresa, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordError(ex);
                throw new Exception(string.Format("Error al obtener las subcarpetas de la carpeta ({0})", id), ex);
            }
        }

        public FaxArbolCarpetas ObtenerCarpetaRecibidos(string instancia, int numEmpresa)
        {
            return ObtenerCarpeta(instancia, numEmpresa, ID_CARPETA_RECIBIDOS);
        }

        public FaxArbolCarpetas ObtenerCarpetaRecibidosAsociados(string instancia, int numEmpresa)
        {
            return ObtenerCarpeta(instancia, numEmpresa, ID_CARPETA_RECIBIDOS_ASOCIADOS);
        }

        public FaxArbolCarpetas ObtenerCarpetaSalida(string instancia, int numEmpresa)
        {
            return ObtenerCarpeta(instancia, numEmpresa, ID_CARPETA_SALIDA);
        }

        public FaxArbolCarpetas ObtenerCarpetaEnviados(string instancia, int numEmpresa)
        {
            return ObtenerCarpeta(instancia, numEmpresa, ID_CARPETA_ENVIADOS);
        }

        public FaxArbolCarpetas ObtenerCarpetaEnviadosAsociados(string instancia, int numEmpresa)
        {
            return ObtenerCarpeta(instancia, numEmpresa, ID_CARPETA_ENVIADOS_ASOCIADOS);
        }

        public FaxArbolCarpetas ObtenerCarpetaEliminados(string instancia, int numEmpresa)
        {
            return ObtenerCarpeta(instancia, numEmpresa, ID_CARPETA_ELIMINADOS);
        }

        public FaxArbolCarpetas ObtenerCarpetaEliminadosAsociados(string instancia, int numEmpresa)
        {
            return ObtenerCarpeta(instancia, numEmpresa, ID_CARPETA_ELIMINADOS_ASOCIADOS);
        }

        /// <summary>
        /// The decision uses only carpeta.id against the three associated ids; instancia and
        /// numEmpresa do not affect it. For example, a folder with id 8 returns true and one with
        /// id 5 returns false.
        /// </summary>
        public bool EsCarpetaAsociados(string instancia, int numEmpresa, FaxArbolCarpetas carpeta)
        {
            return IDS_CARPETAS_ASOCIADOS.Contains(carpeta.id);
        }

        public global::Modelo.Entidades.Fax.Fax[] ObtenerMensajesCarpeta(string instancia, int numEmpresa, FaxArbolCarpetas carpeta)
        {
            return ObtenerMensajesCarpeta(instancia, numEmpresa, carpeta, null);
        }

        /// <summary>
        /// A null filtro, as passed by the three-argument overload, is handed to the DAO unchanged.
        /// </summary>
        public global::Modelo.Entidades.Fax.Fax[] ObtenerMensajesCarpeta(string instancia, int numEmpresa, FaxArbolCarpetas carpeta, SqlFilter filtro)
        {
            try
            {
                return FactoriaDAOs.FaxDao.ObtenerMensajesCarpeta(instancia, numEmpresa, carpeta.id, filtro);
            }
            catch (Exception ex)
            {
                LogManager.RecordError(ex);
                throw new Exception(string.Format("Error al obtener los mensajes de la carpeta ({0})", carpeta.id), ex);
            }
        }

        public int ObtenerCantidadAdjuntos(string instancia, int numEmpresa, global::Modelo.Entidades.Fax.Fax fax)
        {
            try
            {
                return FactoriaDAOs.FaxDao.ObtenerCantidadAdjuntos(instancia, numEmpresa, fax.id);
            }
            catch (Exception ex)
            {
                LogManager.RecordError(ex);
                throw new Exception(string.Format("Error al obtener los adjuntos del fax ({0})", fax.id), ex);
            }
        }

        /// <summary>
        /// Creates the fax in two stages that must stay in this order. The DAO Create comes first
        /// because the file path is derived from fax.id. On failure the catch removes whatever was
        /// already done: the moved file, and the row if fax.id is positive. rutaFax starts empty,
        /// and File.Exists returns false for an empty path, so a failure inside Create deletes no
        /// file.
        /// </summary>
        private void CrearFax(string instancia, int numEmpresa, global::Modelo.Entidades.Fax.Fax fax, string rutaDocumento)
        {
            string rutaFax = "";
            try
            {
                FactoriaDAOs.FaxDao.Create(instancia, numEmpresa, fax);
                rutaFax = ObtenerRutaFax(instancia, numEmpresa, fax);
                // The source document is moved rather than copied, so after success it no longer
                // exists at rutaDocumento.
                FileHelper.Move(rutaDocumento, rutaFax);
            }
            catch (Exception ex)
            {
                if (File.Exists(rutaFax)) File.Delete(rutaFax);
                if (fax.id > 0) FactoriaDAOs.FaxDao.Delete(instancia, numEmpresa, fax);

                LogManager.RecordError(ex);
                throw new Exception("Error al crear el fax", ex);
            }
        }

        /// <summary>
        /// Deletes the attachment files first, then the fax document, and only then the fax row. If
        /// a file deletion throws, the row is kept. File.Delete does not throw when the file is
        /// simply absent.
        /// </summary>
        public void BorrarFax(string instancia, int numEmpresa, global::Modelo.Entidades.Fax.Fax fax)
        {
            try
            {
                FaxAdjuntos[] adjuntosFax = ObtenerAdjuntosFax(instancia, numEmpresa, fax);
                foreach (FaxAdjuntos adjunto in adjuntosFax)
                    File.Delete(ObtenerRutaAdjunto(instancia, numEmpresa, adjunto));
                string rutaFax = ObtenerRutaFax(instancia, numEmpresa, fax);
                File.Delete(rutaFax);
                FactoriaDAOs.FaxDao.Delete(instancia, numEmpresa, fax);
            }
            catch (Exception ex)
            {
                LogManager.RecordError(ex);
                throw new Exception(string.Format("Error al borrar el fax ({0})", fax.id), ex);
            }
        }

        /// <summary>
        /// CrearFax sits outside the try because it already cleans up after itself. Only a failure
        /// in filing the fax triggers BorrarFax here, which removes both the file and the row
        /// created just before.
        /// </summary>
        public void CrearFaxRecibido(string instancia, int numEmpresa, global::Modelo.Entidades.Fax.Fax fax, string rutaDocumento)
        {
            CrearFax(instancia, numEmpresa, fax, rutaDocumento);
            try
            {
                FaxArbolCarpetas carpetaRecibidos = ObtenerCarpetaRecibidos(instancia, numEmpresa);
                MoverFaxACarpeta(instancia, numEmpresa, fax, carpetaRecibidos);
            }
            catch (Exception ex)
            {
                BorrarFax(instancia, numEmpresa, fax);
                LogManager.RecordError(ex);
                throw new Exception("Error al crear el fax recibido", ex);
            }
        }

        /// <summary>
        /// The attachments are copied after the try block. A failing attachment therefore leaves
        /// the fax and its outbox folder assignment in place, along with any attachments already
        /// created, and the exception from CrearAdjuntoFax propagates.
        /// </summary>
        public void CrearFaxSalida(string instancia, int numEmpresa, global::Modelo.Entidades.Fax.Fax fax, string rutaDocumento, string[] rutasAdjuntos)
        {
            CrearFax(instancia, numEmpresa, fax, rutaDocumento);
            try
            {
                MoverFaxACarpetaSalida(instancia, numEmpresa, fax);
            }
            catch (Exception ex)
            {
                BorrarFax(instancia, numEmpresa, fax);
                LogManager.RecordError(ex);
                throw new Exception("Error al crear el fax de salida", ex);
            }

            foreach (string rutaAdjunto in rutasAdjuntos)
                CrearAdjuntoFax(instancia, numEmpresa, rutaAdjunto, fax);
        }

        /// <summary>
        /// Follows the same sequence as CrearFaxRecibido, filing the fax in the sent folder instead
        /// of the received one.
        /// </summary>
        public void CrearFaxEnviado(string instancia, int numEmpresa, global::Modelo.Entidades.Fax.Fax fax, string rutaDocumento)
        {
            CrearFax(instancia, numEmpresa, fax, rutaDocumento);
            try
            {
                FaxArbolCarpetas carpetaEnviados = ObtenerCarpetaEnviados(instancia, numEmpresa);
                MoverFaxACarpeta(instancia, numEmpresa, fax, carpetaEnviados);
            }
            catch (Exception ex)
            {
                BorrarFax(instancia, numEmpresa, fax);
                LogManager.RecordError(ex);
                throw new Exception("Error al crear el fax enviado", ex);
            }
        }

        /// <summary>
        /// Keeps at most one folder assignment per fax through this path. If the fax has no
        /// FaxCarpetas row yet, one is created pointing at carpetaDestino; otherwise the existing
        /// row is repointed. Moving therefore never duplicates the assignment.
        /// </summary>
        private void MoverFaxACarpeta(string instancia, int numEmpresa, global::Modelo.Entidades.Fax.Fax fax, FaxArbolCarpetas carpetaDestino)
        {
            try
            {
                FaxCarpetas faxCarpeta = FactoriaDAOs.FaxCarpetasDao.FindFaxCarpeta(instancia, numEmpresa, fax.id);
                if (faxCarpeta == null)
                {
                    faxCarpeta = new FaxCarpetas();
                    faxCarpeta.id_fax = fax.id;
                    faxCarpeta.id_faxarbolcarpetas = carpetaDestino.id;
                    FactoriaDAOs.FaxCarpetasDao.Create(instancia, numEmpresa, faxCarpeta);
                }
                else
                {
                    faxCarpeta.id_faxarbolcarpetas = carpetaDestino.id;
                    FactoriaDAOs.FaxCarpetasDao.Update(instancia, numEmpresa, faxCarpeta);
                }
            }
            catch (Exception ex)
            {
                LogManager.RecordError(ex);
                throw new Exception(string.Format("Error al mover el fax ({0}) a la carpeta ({1})", fax.id, carpetaDestino.id), ex);
            }
        }

        /// <summary>
        /// Maps the fax's current folder to its associated counterpart: sent (5) goes to 8,
        /// received (3) to 7, and deleted (6) to 9. A fax in the outbox (4) is left where it is.
        /// </summary>
        private void MoverFaxACarpetaAsociada(string instancia, int numEmpresa, global::Modelo.Entidades.Fax.Fax fax)
        {
            try
            {
                FaxArbolCarpetas carpetaOrigen = ObtenerCarpetaFax(instancia, numEmpresa, fax);
                // A fax already in 7, 8 or 9 raises ArgumentException. The catch below logs it and
                // rewraps it, so callers receive a plain Exception.
                if (IDS_CARPETAS_ASOCIADOS.Contains(carpetaOrigen.id))
                    throw new ArgumentException(string.Format("La carpeta de origen ya es una carpeta asociada: {0}", carpetaOrigen.id), "carpetaOrigen");

                if (carpetaOrigen.id == ID_CARPETA_SALIDA) return;

                FaxArbolCarpetas carpetaDestino;
                switch (carpetaOrigen.id)
                {
                    case ID_CARPETA_ENVIADOS:
                        carpetaDestino = ObtenerCarpetaEnviadosAsociados(instancia, numEmpresa);
                        break;
                    case ID_CARPETA_RECIBIDOS:
                        carpetaDestino = ObtenerCarpetaRecibidosAsociados(instancia, numEmpresa);
                        break;
                    case ID_CARPETA_ELIMINADOS:
                        carpetaDestino = ObtenerCarpetaEliminadosAsociados(instancia, numEmpresa);
                        break;
                    default:
                        // Any folder other than 3, 4, 5 or 6, for example a user subfolder, ends
                        // here with an error, and the fax is not moved.
                        throw new Exception(string.Format("Carpeta de origen desconocida: {0}", carpetaOrigen.id));
                }

                MoverFaxACarpeta(instancia, numEmpresa, fax, carpetaDestino);
            }
            catch (Exception ex)
            {
                LogManager.RecordError(ex);
                throw new Exception(string.Format("Error al mover el fax ({0}) a la carpeta asociada", fax.id), ex);
            }
        }

        /// <summary>
        /// Keeps a linked fax in the associated branch. EsFaxAsociado picks between 8 and 5, so a
        /// fax linked to a history entry does not drop back into the regular sent folder.
        /// </summary>
        public void MoverFaxACarpetaEnviados(string instancia, int numEmpresa, global::Modelo.Entidades.Fax.Fax fax)
        {
            if (EsFaxAsociado(instancia, numEmpresa, fax))
                MoverFaxACarpeta(instancia, numEmpresa, fax, ObtenerCarpetaEnviadosAsociados(instancia, numEmpresa));
            else
                MoverFaxACarpeta(instancia, numEmpresa, fax, ObtenerCarpetaEnviados(instancia, numEmpresa));
        }

        /// <summary>
        /// Uses the same choice as MoverFaxACarpetaEnviados, picking deleted-associated (9) for a
        /// linked fax and deleted (6) otherwise.
        /// </summary>
        public void MoverFaxACarpetaEliminados(string instancia, int numEmpresa, global::Modelo.Entidades.Fax.Fax fax)
        {
            if (EsFaxAsociado(instancia, numEmpresa, fax))
                MoverFaxACarpeta(instancia, numEmpresa, fax, ObtenerCarpetaEliminadosAsociados(instancia, numEmpresa));
            else
                MoverFaxACarpeta(instancia, numEmpresa, fax, ObtenerCarpetaEliminados(instancia, numEmpresa));
        }

        public void MoverFaxACarpetaSalida(string instancia, int numEmpresa, global::Modelo.Entidades.Fax.Fax fax)
        {
            MoverFaxACarpeta(instancia, numEmpresa, fax, ObtenerCarpetaSalida(instancia, numEmpresa));
        }

        public global::Modelo.Entidades.Fax.Fax ObtenerFax(string instancia, int numEmpresa, int id)
        {
            try
            {
                return FactoriaDAOs.FaxDao.Find(instancia, numEmpresa, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordError(ex);
                throw new Exception(string.Format("Error al obtener fax ({0})", id), ex);
            }
        }

        /// <summary>
        /// Looks up the fax by the external id string rather than by the numeric row id.
        /// </summary>
        public global::Modelo.Entidades.Fax.Fax ObtenerFax(string instancia, int numEmpresa, string id_externo)
        {
            try
            {
                return FactoriaDAOs.FaxDao.FindByIdExterno(instancia, numEmpresa, id_externo);
            }
            catch (Exception ex)
            {
                LogManager.RecordError(ex);
                throw new Exception(string.Format("Error al obtener fax por el id externo ({0})", id_externo), ex);
            }
        }

        /// <summary>
        /// Combines the company's fax directory with an id-bucketed relative path, so the result
        /// depends on fax.id being assigned.
        /// </summary>
        public string ObtenerRutaFax(string instancia, int numEmpresa, global::Modelo.Entidades.Fax.Fax fax)
        {
            return Path.Combine(ObtenerConfiguracion.directorioFax(instancia, numEmpresa), getSubrutaDocumentoFax(fax.id));
        }

        /// <summary>
        /// Buckets documents in groups of 1000 using integer division. Id 2345 gives
        /// 2000\2345.tiff, id 1000 gives 1000\1000.tiff, and any id below 1000, e.g. 999, goes to
        /// folder 1 as 1\999.tiff. The separator is a literal backslash.
        /// </summary>
        private string getSubrutaDocumentoFax(int id_fax)
        {
            return string.Format(@"{0}\{1}.tiff"
                                , id_fax < 1000 ? "1" : ((id_fax / 1000) * 1000).ToString()
                                , id_fax);
        }

        /// <summary>
        /// Fills a history entry in place as a completed fax action stamped with today's date and
        /// the current time. Time-of-day is taken by formatting DateTime.Now as HH:mm:ss and
        /// parsing it back with Fechas, so fractions of a second are dropped.
        /// </summary>
        private void fillActuacionFax(string instancia, int numEmpresa, IActuacion actuacion, global::Modelo.Entidades.Fax.Fax fax)
        {
            config cfg = Modelo.Factorias.Servicios.ServicioComun.obtenerConfiguracionEmpresa(instancia, numEmpresa);

            // linea is set to -1 before the entry is handed to the history service.
            // EnlazarFaxActuacion and AsociarFaxACliente copy linea from this same object after
            // that call.
            actuacion.linea = -1;
            actuacion.dfechaact = System.DateTime.Now.Date;
            actuacion.dfechanotificacion = actuacion.dfechaact;
            actuacion.horainiact = Fechas.obtenerHoraEnDateTime(System.DateTime.Now.ToString("HH:mm:ss"));
            actuacion.horafinact = actuacion.horainiact;
            actuacion.agenda = 0;
            actuacion.acturealizada = 1;
            // acturealizada was set to 1 just above, so this always stores the action date.
            actuacion.fecharealizacion = actuacion.acturealizada == 1 ? (DateTime?)actuacion.dfechaact : null;
            actuacion.publicar = 0;
            actuacion.sactuacion = "[Fax Enviado] " + fax.asunto;
            actuacion.alertas = 0;
            actuacion.alarmaven = 0;
            actuacion.subusu = fax.codsubusu;
            actuacion.tipoactu = "Actuación";
            actuacion.tipo = "Fax";
            actuacion.notificada = 0;
            actuacion.notas = "";
            // Billable is 1 only when the company config has FacturarSEG equal to 1; any other
            // value gives 0.
            actuacion.facturable = (short?)(cfg.FacturarSEG == 1 ? 1 : 0);
            actuacion.tiempo = 0;
        }

        public void AsociarFaxACliente(string instancia, int numEmpresa, global::Modelo.Entidades.Fax.Fax fax, clientes cliente)
        {
            AsociarFaxACliente(instancia, numEmpresa, fax, cliente.icodcli);
        }

        /// <summary>
        /// Creates a client history entry for the fax, stores a FaxHistorial link keyed by the
        /// entry's client, date and line, and then moves the fax to its associated folder. The link
        /// fields are read after crearActuacionCliente returns, so they hold whatever values the
        /// entry has at that point.
        /// </summary>
        public void AsociarFaxACliente(string instancia, int numEmpresa, global::Modelo.Entidades.Fax.Fax fax, int icodcli)
        {
            config cfg = Modelo.Factorias.Servicios.ServicioComun.obtenerConfiguracionEmpresa(instancia, numEmpresa);

            segcli actuacion = new segcli();
            actuacion.icodcli = icodcli;
            fillActuacionFax(instancia, numEmpresa, actuacion, fax);
            Modelo.Factorias.Servicios.ServicioHistorial.crearActuacionCliente(instancia, numEmpresa, actuacion);

            FaxHistorial faxHistorial = new FaxHistorial();
            faxHistorial.id_fax = fax.id;
            faxHistorial.icodcli_segcli = actuacion.icodcli;
            faxHistorial.dfechaact_segcli = actuacion.dfechaact;
            faxHistorial.linea_segcli = actuacion.linea;

            CrearEnlaceActuacion(instancia, numEmpresa, faxHistorial);
            MoverFaxACarpetaAsociada(instancia, numEmpresa, fax);
        }

        public void AsociarFaxAExpediente(string instancia, int numEmpresa, global::Modelo.Entidades.Fax.Fax fax, expedien expediente)
        {
            AsociarFaxAExpediente(instancia, numEmpresa, fax, expediente.inumexp, expediente.iyear);
        }

        /// <summary>
        /// Uses the same sequence as the client variant, but creates a case history entry keyed by
        /// inumexp and iyear before linking.
        /// </summary>
        public void AsociarFaxAExpediente(string instancia, int numEmpresa, global::Modelo.Entidades.Fax.Fax fax, int inumexp, int iyear)
        {
            config cfg = Modelo.Factorias.Servicios.ServicioComun.obtenerConfiguracionEmpresa(instancia, numEmpresa);

            segexp actuacion = new segexp();
            actuacion.inumexp = inumexp;
            actuacion.iyear = iyear;
            fillActuacionFax(instancia, numEmpresa, actuacion, fax);
            Modelo.Factorias.Servicios.ServicioHistorial.crearActuacionExpediente(instancia, numEmpresa, actuacion);

            EnlazarFaxActuacion(instancia, numEmpresa, fax, actuacion);
        }

        /// <summary>
        /// Links the fax to an existing case history entry without creating a new one. The entry's
        /// key fields must already be set, because they are copied directly into the link.
        /// </summary>
        public void AsociarFaxAExpediente(string instancia, int numEmpresa, global::Modelo.Entidades.Fax.Fax fax, segexp actuacion)
        {
            config cfg = Modelo.Factorias.Servicios.ServicioComun.obtenerConfiguracionEmpresa(instancia, numEmpresa);
            EnlazarFaxActuacion(instancia, numEmpresa, fax, actuacion);
        }

        /// <summary>
        /// The link must be stored before the folder move. If MoverFaxACarpetaAsociada then throws,
        /// for example for a fax already in an associated folder, the link row stays.
        /// </summary>
        private void EnlazarFaxActuacion(string instancia, int numEmpresa, global::Modelo.Entidades.Fax.Fax fax, segexp actuacion)
        {
            FaxHistorialExpedientes faxHistorial = new FaxHistorialExpedientes();
            faxHistorial.id_fax = fax.id;
            faxHistorial.inumexp_segexp = actuacion.inumexp;
            faxHistorial.iyear_segexp = actuacion.iyear;
            faxHistorial.dfechaact_segexp = actuacion.dfechaact;
            faxHistorial.linea_segexp = actuacion.linea;

            CrearEnlaceActuacion(instancia, numEmpresa, faxHistorial);

            MoverFaxACarpetaAsociada(instancia, numEmpresa, fax);
        }

        /// <summary>
        /// Chooses the DAO by the runtime type of the link. Only FaxHistorial and
        /// FaxHistorialExpedientes are accepted, and any other IFaxHistorial implementation raises
        /// InvalidOperationException.
        /// </summary>
        private void CrearEnlaceActuacion(string instancia, int numEmpresa, IFaxHistorial faxHistorial)
        {
            if (faxHistorial is FaxHistorial)
            {
                FactoriaDAOs.FaxHistorialDao.Create(instancia, numEmpresa, faxHistorial as FaxHistorial);
            }
            else if (faxHistorial is FaxHistorialExpedientes)
            {
                FactoriaDAOs.FaxHistorialExpedientesDao.Create(instancia, numEmpresa, faxHistorial as FaxHistorialExpedientes);
            }
            else throw new InvalidOperationException(string.Format("No se puede crear un enlace de esta clase: {0}", faxHistorial.GetType().Name));
        }

        public bool EsFaxAsociado(string instancia, int numEmpresa, global::Modelo.Entidades.Fax.Fax fax)
        {
            try
            {
                return FactoriaDAOs.FaxDao.EsFaxAsociado(instancia, numEmpresa, fax);
            }
            catch (Exception ex)
            {
                LogManager.RecordError(ex);
                throw new Exception(string.Format("Error al determinar si el fax está asociado ({0})", fax.id), ex);
            }
        }

        /// <summary>
        /// Inserts the attachment row before copying the file, and undoes both on failure. The row
        /// is deleted if its id was assigned, and the copied file if it exists. The source file at
        /// ruta is copied, not moved, so it stays in place.
        /// </summary>
        private void CrearAdjuntoFax(string instancia, int numEmpresa, string ruta, global::Modelo.Entidades.Fax.Fax fax)
        {
            string rutaAdjunto = ObtenerRutaAdjuntoFax(instancia, numEmpresa, ruta, fax);
            FaxAdjuntos adjunto = new FaxAdjuntos();
            try
            {
                adjunto.id_fax = fax.id;
                adjunto.nombre = Path.GetFileName(ruta);
                // The stored ruta is the full combined path, not the relative subpath.
                adjunto.ruta = rutaAdjunto;
                FactoriaDAOs.FaxAdjuntosDao.Create(instancia, numEmpresa, adjunto);

                FileHelper.Copy(ruta, rutaAdjunto);
            }
            catch (Exception ex)
            {
                if (adjunto.id > 0) FactoriaDAOs.FaxAdjuntosDao.Delete(instancia, numEmpresa, adjunto);
                if (File.Exists(rutaAdjunto)) File.Delete(rutaAdjunto);

                LogManager.RecordError(ex);
                throw new Exception(string.Format("Error al crear el adjunto para el fax ({0})", fax.id), ex);
            }
        }

        /// <summary>
        /// The attachment keeps its original file name under a per-fax folder inside the same
        /// 1000-wide bucket as documents. For fax 1500 and source C:\tmp\a.pdf, the relative part
        /// is 1000\1500\a.pdf.
        /// </summary>
        public string ObtenerRutaAdjuntoFax(string instancia, int numEmpresa, string ruta, global::Modelo.Entidades.Fax.Fax fax)
        {
            return Path.Combine(ObtenerConfiguracion.directorioAdjuntosFax(instancia, numEmpresa), getSubrutaAdjuntoFax(fax.id, Path.GetFileName(ruta)));
        }

        /// <summary>
        /// Path.Combine returns adjunto.ruta unchanged when it is rooted, so the full paths stored
        /// by CrearAdjuntoFax come back as they are.
        /// </summary>
        public string ObtenerRutaAdjunto(string instancia, int numEmpresa, FaxAdjuntos adjunto)
        {
            return Path.Combine(ObtenerConfiguracion.directorioAdjuntosFax(instancia, numEmpresa), adjunto.ruta);
        }

        private string getSubrutaAdjuntoFax(int id_fax, string nombreFichero)
        {
            return string.Format(@"{0}\{1}\{2}"
                                , getSubcarpetaDeCarpetaFax(id_fax)
                                , id_fax
                                , nombreFichero);
        }

        /// <summary>
        /// Uses the same bucketing as getSubrutaDocumentoFax: ids under 1000 go to "1", and others
        /// go to the id rounded down to a multiple of 1000, e.g. 4321 gives "4000".
        /// </summary>
        private static string getSubcarpetaDeCarpetaFax(int id_fax)
        {
            return id_fax < 1000 ? "1" : ((id_fax / 1000) * 1000).ToString();
        }

        public FaxAdjuntos[] ObtenerAdjuntosFax(string instancia, int numEmpresa, global::Modelo.Entidades.Fax.Fax fax)
        {
            try
            {
                return FactoriaDAOs.FaxAdjuntosDao.ObtenerAdjuntosFax(instancia, numEmpresa, fax);
            }
            catch (Exception ex)
            {
                LogManager.RecordError(ex);
                throw new Exception(string.Format("Error al obtener los adjuntos del fax ({0})", fax.id), ex);
            }
        }

        /// <summary>
        /// Turns each stored option row into a key/value pair in a ConfObject, keyed by opcion,
        /// with the value read from the slot its tipo names.
        /// </summary>
        public ConfObject ObtenerConfiguracionFax(string instancia, int numEmpresa)
        {
            try
            {
                FaxConfig[] configuraciones = FactoriaDAOs.FaxConfigDao.FindAll(instancia, numEmpresa);
                ConfObject result = new ConfObject();
                foreach (FaxConfig conf in configuraciones)
                    result.Add(conf.opcion, getValueFromFaxConfig(conf));

                return result;
            }
            catch (Exception ex)
            {
                LogManager.RecordError(ex);
                throw new Exception("Error al obtener la configuración del fax", ex);
            }
        }

        /// <summary>
        /// Matches each incoming key to a stored row by opcion. Matched rows are updated and
        /// unmatched keys become new rows. All updates run before any create. Stored options whose
        /// key is absent from confObj are left untouched.
        /// </summary>
        public void GrabarConfiguracionFax(string instancia, int numEmpresa, ConfObject confObj)
        {
            try
            {
                FaxConfig[] arrFaxConfigs = FactoriaDAOs.FaxConfigDao.FindAll(instancia, numEmpresa);
                List<FaxConfig> updtFaxConfigs = new List<FaxConfig>();
                List<FaxConfig> createFaxConfigs = new List<FaxConfig>();
                foreach (var conf in confObj)
                {
                    FaxConfig faxConfig = arrFaxConfigs.FirstOrDefault(x => x.opcion == conf.Key);
                    if (faxConfig == null)
                    {
                        faxConfig = new FaxConfig();
                        faxConfig.opcion = conf.Key;
                        setFaxConfigValue(faxConfig, conf.Value);
                        createFaxConfigs.Add(faxConfig);
                    }
                    else
                    {
                        setFaxConfigValue(faxConfig, conf.Value);
                        updtFaxConfigs.Add(faxConfig);
                    }
                }

                foreach (FaxConfig faxConfig in updtFaxConfigs)
                    FactoriaDAOs.FaxConfigDao.Update(instancia, numEmpresa, faxConfig);

                foreach (FaxConfig faxConfig in createFaxConfigs)
                    FactoriaDAOs.FaxConfigDao.Create(instancia, numEmpresa, faxConfig);
            }
            catch (Exception ex)
            {
                LogManager.RecordError(ex);
                throw new Exception("Error al obtener la configuración del fax", ex);
            }
        }

        /// <summary>
        /// Resets all four value slots before setting one. As a result only the slot matching tipo
        /// carries data, and getValueFromFaxConfig can read that slot alone. The match is on the
        /// exact runtime type, so a short or long value is rejected rather than stored as int. A
        /// null value throws NullReferenceException at GetType.
        /// </summary>
        private void setFaxConfigValue(FaxConfig faxConfig, object value)
        {
            Type oType = value.GetType();

            faxConfig.valor_bool = false;
            faxConfig.valor_int = 0;
            // The empty datetime slot is filled with the OLE Automation zero date rather than
            // DateTime.MinValue.
            faxConfig.valor_datetime = DateTime.FromOADate(0);
            faxConfig.valor_string = "";

            if (oType == typeof(bool))
            {
                faxConfig.tipo = (int)DAOs.Auxiliares.EntityAuxFaxConfig.TipoValorOpcionConfiguracionFax.t_bool;
                faxConfig.valor_bool = (bool)value;
            }
            else if (oType == typeof(int))
            {
                faxConfig.tipo = (int)DAOs.Auxiliares.EntityAuxFaxConfig.TipoValorOpcionConfiguracionFax.t_int;
                faxConfig.valor_int = (int)value;
            }
            else if (oType == typeof(DateTime))
            {
                faxConfig.tipo = (int)DAOs.Auxiliares.EntityAuxFaxConfig.TipoValorOpcionConfiguracionFax.t_datetime;
                faxConfig.valor_datetime = (DateTime)value;
            }
            else if (oType == typeof(string))
            {
                faxConfig.tipo = (int)DAOs.Auxiliares.EntityAuxFaxConfig.TipoValorOpcionConfiguracionFax.t_string;
                faxConfig.valor_string = (string)value;
            }
            else throw new ArgumentException(string.Format("El tipo del valor no es correcto ({0})", faxConfig.tipo), "value");
        }

        /// <summary>
        /// Reverses setFaxConfigValue: tipo selects which slot to return, boxed as object. A tipo
        /// outside the four known kinds raises ArgumentException, and ObtenerConfiguracionFax turns
        /// that into its wrapped failure.
        /// </summary>
        private object getValueFromFaxConfig(FaxConfig faxConfig)
        {
            switch (faxConfig.tipo)
            {
                case (int)DAOs.Auxiliares.EntityAuxFaxConfig.TipoValorOpcionConfiguracionFax.t_bool: return faxConfig.valor_bool;
                case (int)DAOs.Auxiliares.EntityAuxFaxConfig.TipoValorOpcionConfiguracionFax.t_int: return faxConfig.valor_int;
                case (int)DAOs.Auxiliares.EntityAuxFaxConfig.TipoValorOpcionConfiguracionFax.t_datetime: return faxConfig.valor_datetime;
                case (int)DAOs.Auxiliares.EntityAuxFaxConfig.TipoValorOpcionConfiguracionFax.t_string: return faxConfig.valor_string;
                default: throw new ArgumentException(string.Format("El tipo de la entidad no es correcto ({0})", faxConfig.tipo), "faxConfig");
            }
        }
    }
}
