/*
 * Forwards attachment and document operations for opportunities, articles, obligations, cliVenAdj
 * due-date entries, client and expediente previews, powers and expediente history to the DAOs of
 * the partial class, and all but two methods wrap the call in a log-and-throw handler. Inside
 * those handlers a failure is written through LogManager and then either rethrown unchanged with
 * throw; or replaced by a plain Exception carrying fixed text. Several create, update and delete
 * methods follow the DAO call with a ServicioPropiedadesAdjun call that tags the entity with a
 * numeric origin code; where a create and a delete both do this, they pass the same code. Some
 * creates also record an automatic actuación through ActuaciAutomaticaAux once the DAO call has
 * returned. The only logic beyond forwarding is the date-based article subdirectory, the
 * year-based choice of DAO when deleting previews, and the defaults filled in before property
 * updates.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Modelo.Auxiliar;
using Modelo.Configuracion;
using Modelo.Conversores;
using Modelo.DAOs.AdjuntosClientesDao;
using Modelo.DAOs.AdjuntosExpedientesDao;
using Modelo.DAOs.AdjuntosHistorialExpedientesDao;
using Modelo.DAOs.ArticulosDao;
using Modelo.DAOs.DocumentosHistorialExpedientesDao;
using Modelo.DAOs.ObligacionesDao;
using Modelo.DAOs.OportunidadesDao;
using Modelo.DAOs.PoderesDao;
using Modelo.DAOs.VencimientosDao;
using Modelo.Entidades;
using Modelo.Entidades.KeyManager;
using static Modelo.Factorias.Servicios;
using Modelo.Logs;
using Modelo.Servicios.ServicioExpedientes;

#endregion

namespace Modelo.Servicios.ServicioAdjuntos
{
    public partial class ServicioAdjuntos
    {

        #region Oportunidades

        /// <summary>
        /// Read-only pass-through: propiedadesAdjun and estandarizarCampos go to the DAO unchanged,
        /// so their effect on the returned table's columns is decided there; both default to false.
        /// </summary>
        public DataTable obtenerAdjuntosOportunidades(string instancia, int numEmpresa, int icodopor, bool propiedadesAdjun = false, bool estandarizarCampos = false)
        {
            try
            {
                return this.OportunidadesDao.obtenerAdjuntosOportunidades(instancia, numEmpresa, icodopor, propiedadesAdjun, estandarizarCampos);
            }
            catch (Exception e)
            {
                // The full exception text is logged under this instance before throw; rethrows the
                // same exception, so the caller keeps its original type and stack trace; the other
                // handlers that end in throw; work the same way.
                LogManager.RecordMessage(@"Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        /// <summary>
        /// Same wrapper pattern, but one DAO query returns both documents and attachments of the
        /// opportunity; tienePropAdj sits in the position that propiedadesAdjun takes in the other
        /// read methods.
        /// </summary>
        public DataTable obtenerDocumentosYAdjuntosOportunidades(string instancia, int numEmpresa, int icodopor, bool tienePropAdj = false, bool estandarizarCampos = false)
        {
            try
            {
                return this.OportunidadesDao.obtenerDocumentosYAdjuntosOportunidades(instancia, numEmpresa, icodopor, tienePropAdj, estandarizarCampos);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(@"Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        /// <summary>
        /// Returns whatever integer CreateDocumento produces; unlike crearAdjuntoOportunidades, no
        /// automatic actuación is recorded for an opportunity document.
        /// </summary>
        public int crearDocumentoOportunidades(string instancia, int numEmpresa, opordcto opordcto)
        {
            try
            {
                return this.OportunidadesDao.CreateDocumento(instancia, numEmpresa, opordcto);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(@"Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        public int crearAdjuntoOportunidades(string instancia, int numEmpresa, oporadjun oporadjun)
        {
            try
            {
                // The attachment is stored first, so the actuación below is recorded only after
                // CreateAdjunto returns without throwing; if the actuación step throws, the
                // exception is logged and rethrown although the DAO call has already completed.
                int id = this.OportunidadesDao.CreateAdjunto(instancia, numEmpresa, oporadjun);
                // Creación de actuación automática
                new Auxiliar.HistorialCampos.ActuaciAutomaticaAux(instancia, numEmpresa, null, oporadjun.creadoporcodsubusu ?? 0, Auxiliar.HistorialCampos.ActuaciAutomaticaAux.TipoActuaciAuto.CrearAdjuntos)
                    .CrearActuacionAutomatica(oporadjun.icodcli, null, null, oporadjun.icodopor);
                // The id returned is the one CreateAdjunto produced; the actuación uses the
                // creator's sub-user code, with a null creadoporcodsubusu passed as 0, and
                // receives the client and opportunity codes with null in the other two positions.
                return id;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(@"Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        public void borrarDocumentoOportunidades(string instancia, int numEmpresa, int id, int icodopor)
        {
            try
            {
                this.OportunidadesDao.borrarDocumentoOportunidades(instancia, numEmpresa, id, icodopor);
            }
            catch (System.Management.Instrumentation.InstanceNotFoundException e)
            {
                // InstanceNotFoundException is matched before the general handler because C# tries
                // catch clauses in order; it is logged without the 'no contemplada' prefix and
                // rethrown as is, so callers can still tell a missing row from other failures.
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(@"Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        /// <summary>
        /// This overload identifies the attachment by its date and line within opportunity icodopor
        /// rather than by id, and reaches a different DAO overload of the same name.
        /// </summary>
        public void borrarAdjuntoOportunidades(string instancia, int numEmpresa, DateTime fecha, int linea, int icodopor)
        {
            try
            {
                this.OportunidadesDao.borrarAdjuntoOportunidades(instancia, numEmpresa, fecha, linea, icodopor);
            }
            catch (System.Management.Instrumentation.InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(@"Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        public void borrarAdjuntoOportunidades(string instancia, int numEmpresa, int id)
        {
            try
            {
                // Here the attachment id alone identifies the row, so no opportunity code is
                // passed.
                this.OportunidadesDao.borrarAdjuntoOportunidades(instancia, numEmpresa, id);
            }
            catch (System.Management.Instrumentation.InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(@"Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        #endregion Oportunidades

        #region Articulos

        public int crearAdjuntoArticulo(string instancia, int numEmpresa, artadjun artadjun)
        {
            try
            {
                // Article attachments return the DAO's id directly, with no property record and no
                // automatic actuación.
                return this.ArticulosDao.CreateAdjunto(instancia, numEmpresa, artadjun);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(@"Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        public void actualizarAdjuntoArticulo(string instancia, int numEmpresa, artadjun documento)
        {
            try
            {
                this.ArticulosDao.UpdateAdjunto(instancia, numEmpresa, documento);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(@"Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                // The original exception is replaced by a plain Exception with fixed text and no
                // inner exception, so the cause survives only in the log entry written on the line
                // above.
                throw new Exception("Error al actualizar un adjunto del articulo.");
            }
        }

        public void borrarAdjuntoArticulo(string instancia, int numEmpresa, int linea, int idarticulo, DateTime fecha)
        {
            try
            {
                // Arguments are forwarded in the same order they arrive: line, article id, then
                // date.
                this.ArticulosDao.borrarAdjunto(instancia, numEmpresa, linea, idarticulo, fecha);
            }
            catch (System.Management.Instrumentation.InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(@"Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        public DataTable obtenerAdjuntosArticulos(string instancia, int numEmpresa, int idArticulo, bool propiedadesAdjun = false, bool estandarizarCampos = false)
        {
            try
            {
                return this.ArticulosDao.obtenerAdjuntosArticulos(instancia, numEmpresa, idArticulo, propiedadesAdjun, estandarizarCampos);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(@"Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        public DataTable obtenerImagenesArticulos(string instancia, int numEmpresa, int idArticulo)
        {
            try
            {
                // Image lookup filtered by article id, with the same rethrow-unchanged handling as
                // the other reads.
                return this.ArticulosDao.obtenerImagenesArticulos(instancia, numEmpresa, idArticulo);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(@"Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        public DataTable obtenerAdjuntosPrincipalesArticulos(string instancia, int numEmpresa)
        {
            try
            {
                // Company-wide query with no article filter; on failure the caller receives a
                // fixed-message exception instead of the DAO's own.
                return this.ArticulosDao.obtenerAdjuntosPrincipalesArticulos(instancia, numEmpresa);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(@"Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al obtener los adjuntos principales de los artículos");
            }
        }

        public artadjun obtenerAdjPrincipalArt(string instancia, int numEmpresa, int id)
        {
            try
            {
                // Returns a single artadjun entity; any DAO failure becomes a plain Exception
                // whose text is fixed, and the original is kept only in the log.
                return this.ArticulosDao.obtenerAdjPrincipalArticulo(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(@"Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al crear un artículo");
            }
        }

        /// <summary>
        /// Devuelve el subdirectorio que se debe crear o usar para un artículo.
        /// </summary>
        /// <returns></returns>
        public string ObtenerSubdirectorioArticulo()
        {
            // Both casings return the same value; this one only forwards to the lower-case method.
            return obtenerSubdirectorioArticulo();
        }

        public string obtenerSubdirectorioArticulo()
        {
            // The folder depends on the moment of the call, so two calls on either side of a month
            // boundary return different subdirectories.
            DateTime f = DateTime.Now;
            // The format yyyyMMM gives a four-digit year followed by the abbreviated month name of
            // the current culture, so the text changes with the thread culture before it passes
            // through Ficheros.corregirNombre.
            string subdirectorio = Ficheros.corregirNombre(f.ToString("yyyyMMM"));
            // A trailing backslash is added only to a non-empty name, so the result can be placed
            // directly before a file name: a name N becomes N\, while an empty name stays empty
            // rather than turning into a lone separator.
            return subdirectorio + (subdirectorio == "" ? "" : @"\");
        }
        #endregion Articulos

        #region OblAdjuntos

        public DataTable obtenerAdjuntosObligaciones(string instancia, int numEmpresa, int idobligacion, bool propiedadesAdjun = false, bool estandarizarCampos = false)
        {
            try
            {
                // The DAO method name is singular (obtenerAdjuntosObligacion); the two flags are
                // forwarded unchanged and default to false.
                return this.ObligacionesDao.obtenerAdjuntosObligacion(instancia, numEmpresa, idobligacion, propiedadesAdjun, estandarizarCampos);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(@"Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        public void eliminarAdjuntObligaciones(string instancia, int numEmpresa, int id)
        {
            try
            {
                // The DAO delete runs first; if removing the properties then throws, the DAO
                // delete has already completed before the exception is logged and rethrown.
                this.ObligacionesDao.borrarAdjuntosObligacion(instancia, numEmpresa, id);
                // Properties are removed by the attachment id with origin 12, the same code
                // crearAdjuntObligaciones and actualizarAdjuntoObligaciones set on the entity.
                Modelo.Factorias.Servicios.ServicioPropiedadesAdjun.eliminarPropiedadesadjunPorOrigen(instancia, numEmpresa, id, 12);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(@"Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        public int crearAdjuntObligaciones(string instancia, int numEmpresa, cliobligdetailadj adj)
        {
            try
            {
                // CreateAdjunto's return value is not used; the id is read from adj.id afterwards,
                // so this method relies on that field holding the new id once the call returns.
                this.ObligacionesDao.CreateAdjunto(instancia, numEmpresa, adj);
                // The attachment entity doubles as the property record: idAdjun, origin 12 and the
                // instance's default route type are set on it before it goes to
                // crearPropiedadesadjun.
                adj.idAdjun = adj.id;
                adj.idTablaOrigen = (short)12;
                adj.tipoRuta = ObtenerConfiguracion.TipoRutaDefecto(instancia);
                Modelo.Factorias.Servicios.ServicioPropiedadesAdjun.crearPropiedadesadjun(instancia, numEmpresa, adj);
                // The value returned is adj.id, the same id copied into idAdjun above.
                return adj.id;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(@"Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        public cliobligdetailadj buscarAdjuntoObligaciones(string instancia, int numEmpresa, int id)
        {
            try
            {
                return this.ObligacionesDao.buscarAdjuntoObligacion(instancia, numEmpresa, id);
            }
            catch (System.Management.Instrumentation.InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia);
                // A not-found result becomes 'Adjunto no encontrado' while any other failure gets
                // a different fixed message, so callers can tell the two cases apart only by
                // message text.
                throw new Exception("Adjunto no encontrado");
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(@"Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al buscar un adjunto de obligacion");
            }
        }

        public void actualizarAdjuntoObligaciones(string instancia, int numEmpresa, cliobligdetailadj documento)
        {
            try
            {
                this.ObligacionesDao.UpdateAdjunto(instancia, numEmpresa, documento);
                // The origin is set to 12 after the DAO update, replacing whatever the entity
                // held, so the property update always uses the obligation origin.
                documento.idTablaOrigen = (short)12;
                Modelo.Factorias.Servicios.ServicioPropiedadesAdjun.actualizarPropiedadesadjun(instancia, numEmpresa, documento);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(@"Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al actualizar un adjunto de la obligacion.");
            }
        }

        public DataTable obtenerIdsAdjuntosObligaciones(string instancia, int numEmpresa, int id)
        {
            try
            {
                return this.ObligacionesDao.obtenerIdsAdjuntos(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(@"Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                // Any failure reaches the caller as a fixed-message Exception; the DAO exception
                // is kept only in the log.
                throw new Exception("Error al obtener los ids de los adjuntos de la obligación");
            }
        }

        #endregion OblAdjuntos

        #region cliVenAdj

        public int crearClivenadj(string instancia, int numEmpresa, cliVenAdj cliVenAdj)
        {
            try
            {
                // The cliVenAdj wrappers log without passing instancia and always replace the
                // exception with fixed text naming the operation.
                return this.vencimientosDao.crearClivenadj(instancia, numEmpresa, cliVenAdj);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear cliVenAdj");
            }
        }

        public void actualizarClivenadj(string instancia, int numEmpresa, cliVenAdj cliVenAdj)
        {
            try
            {
                this.vencimientosDao.actualizarClivenadj(instancia, numEmpresa, cliVenAdj);
                // A caller-supplied origin is kept and only a null one falls back to 13; for
                // example null becomes 13 while an existing 5 stays 5.
                cliVenAdj.idTablaOrigen = cliVenAdj.idTablaOrigen ?? (short)13;
                // The property update runs after the DAO update, so a failure here arrives after
                // the cliVenAdj row has already been updated.
                Modelo.Factorias.Servicios.ServicioPropiedadesAdjun.actualizarPropiedadesadjun(instancia, numEmpresa, cliVenAdj);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar cliVenAdj");
            }
        }

        public void eliminarClivenadj(string instancia, int numEmpresa, int id)
        {
            try
            {
                // Only the DAO delete is called here; the wrapper makes no
                // ServicioPropiedadesAdjun call.
                this.vencimientosDao.eliminarClivenadj(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar cliVenAdj");
            }
        }

        public cliVenAdj buscarClivenadj(string instancia, int numEmpresa, int id)
        {
            try
            {
                return this.vencimientosDao.buscarClivenadj(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar cliVenAdj");
            }
        }

        public DataTable obtenerAdjuntosVencimiento(string instancia, int numEmpresa, int idVencimiento, bool propiedadesAdjun = false, bool estandarizarCampos = false)
        {
            try
            {
                // The flags are forwarded unchanged to the due-date DAO and default to false, as
                // in the other attachment reads.
                return vencimientosDao.obtenerAdjuntosVencimiento(instancia, numEmpresa, idVencimiento, propiedadesAdjun, estandarizarCampos);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(@"Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        #endregion

        #region ClientesAdjun

        public bool tieneAdjuntosdePrevias(string instancia, int numEmpresa, int codigo, int origen, DateTime fecha, int linea, string tabla, int? inumexp = null, int? iyear = null)
        {
            try
            {
                // All nine arguments go through unchanged; inumexp and iyear default to null, and
                // the DAO decides how a null changes the query.
                return this.AdjuntosClientesDao.tieneAdjuntosdePrevias(instancia, numEmpresa, codigo, origen, fecha, linea, tabla, inumexp, iyear);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(@"Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        public DataTable obtenerAdjuntosPrevias(string instancia, int numEmpresa, int codigo, int origen, DateTime fecha, int linea, string tabla, int? inumexp = null, int? iyear = null)
        {
            try
            {
                // Same arguments as tieneAdjuntosdePrevias, but returns the matching rows instead
                // of a yes-or-no answer.
                return this.AdjuntosClientesDao.obtenerAdjuntosPrevias(instancia, numEmpresa, codigo, origen, fecha, linea, tabla, inumexp, iyear);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(@"Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        public void eliminarAdjuntosPrevias(string instancia, int numEmpresa, int codigo, int iyear, int origen, DateTime fecha, int linea)
        {
            try
            {
                // A zero year selects the client DAO, which takes no year argument; any other year
                // sends the call, with iyear, to the expediente DAO. For example iyear 0 with
                // codigo 7 goes to client previews, while a non-zero year goes to that
                // expediente's previews.
                if(iyear == 0)
                    this.AdjuntosClientesDao.eliminarAdjuntosPrevias(instancia, numEmpresa, codigo, origen, fecha, linea);
                else
                    this.AdjuntosExpedientesDao.eliminarAdjuntosPrevias(instancia, numEmpresa, codigo, iyear, origen, fecha, linea);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(@"Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }
        #endregion

        #region Poderes

        public int crearAdjuntoPoder(string instancia, int numEmpresa, podeadj adj)
        {
            try
            {
                // The id is taken from the DAO result before the property record is created, and
                // that same value is returned.
                int id = this.PoderesDao.CreateAdjunto(instancia, numEmpresa, adj);
                // Origin 24 marks power attachments; borrarAdjuntoPoder passes the same code when
                // it removes the properties.
                adj.idTablaOrigen = (short)24;
                adj.tipoRuta = ObtenerConfiguracion.TipoRutaDefecto(instancia);
                Modelo.Factorias.Servicios.ServicioPropiedadesAdjun.crearPropiedadesadjun(instancia, numEmpresa, adj);
                return id;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(@"Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        public void borrarAdjuntoPoder(string instancia, int numEmpresa, int linea, int inumpoder, DateTime fecha)
        {
            try
            {
                int id;
                // Through the out parameter the DAO reports the id of the attachment it removed,
                // and that id is then used to delete the property record with origin 24.
                this.PoderesDao.borrarAdjuntoDePoder(instancia, numEmpresa, inumpoder, fecha, linea, out id);
                Modelo.Factorias.Servicios.ServicioPropiedadesAdjun.eliminarPropiedadesadjunPorOrigen(instancia, numEmpresa, id, 24);
            }
            catch (System.Management.Instrumentation.InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(@"Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        public void borrarAdjuntoPoder(string instancia, int numEmpresa, int idAdjun)
        {
            try
            {
                // Deletes the power attachment by its id alone and calls only the DAO.
                this.PoderesDao.borrarAdjuntoDePoder(instancia, numEmpresa, idAdjun);
            }
            catch (System.Management.Instrumentation.InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(@"Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }
            #endregion

        #region DocumentosHistorialExpedientes

        public int crearDocumentoHistorialExpedientes(string instancia, int numEmpresa, expedcto expedcto)
        {
            try
            {
                int id = 0;
                // Order is DAO insert, then property record with origin 3, then automatic
                // actuación; each later step runs only if the earlier ones returned without
                // throwing.
                id = this.DocumentosHistorialExpedientesDao.Create(instancia, numEmpresa, expedcto);
                // Origin 3 is the same code borrarDocumentoHistorialExpedientes uses and
                // actualizarDocumentoHistorialExpediente supplies when the entity has none.
                expedcto.idTablaOrigen = (short)3;
                expedcto.tipoRuta = ObtenerConfiguracion.TipoRutaDefecto(instancia);
                Modelo.Factorias.Servicios.ServicioPropiedadesAdjun.crearPropiedadesadjun(instancia, numEmpresa, expedcto);
                // Creación de actuación automática
                new Auxiliar.HistorialCampos.ActuaciAutomaticaAux(instancia, numEmpresa, null, expedcto.creadoporcodsubusu ?? 0, Auxiliar.HistorialCampos.ActuaciAutomaticaAux.TipoActuaciAuto.CrearAdjuntos)
                    .CrearActuacionAutomatica(expedcto.inumexp, expedcto.iyear, null, null);
                // The actuación is linked to the expediente through inumexp and iyear, with a null
                // creator passed as 0, and the DAO's id is returned.
                return id;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(@"Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        public void borrarDocumentoHistorialExpedientes(string instancia, int numEmpresa, int idadjun)
        {
            try
            {
                this.DocumentosHistorialExpedientesDao.Remove(instancia, numEmpresa, idadjun);
                // The property record is removed with the same idadjun that was deleted and origin
                // 3.
                Modelo.Factorias.Servicios.ServicioPropiedadesAdjun.eliminarPropiedadesadjunPorOrigen(instancia, numEmpresa, idadjun, 3);
            }
            catch (System.Management.Instrumentation.InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(@"Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        public void borrarDocumentoHistorialExpedientes(string instancia, int numEmpresa, int codExpediente, int iyear, int lineaActuacion, DateTime fechaActuacion, DateTime fechaDcto, int lineaDcto)
        {
            try
            {
                // This composite-key overload calls only the DAO Remove and passes the keys in the
                // order received: expediente, year, actuación line and date, then document date
                // and line.
                this.DocumentosHistorialExpedientesDao.Remove(instancia, numEmpresa, codExpediente, iyear, lineaActuacion, fechaActuacion, fechaDcto, lineaDcto);
            }
            catch (System.Management.Instrumentation.InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(@"Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        public expedcto buscarDocumentoHistorialExpediente(string instancia, int numEmpresa, int inumexp, int iyear, int lineaActuacion, DateTime fechaActuacion, int lineaDcto, DateTime fechaDcto)
        {
            try
            {
                // The key order here differs from the delete overloads: document line comes before
                // document date, so callers must not reuse that argument order.
                return this.DocumentosHistorialExpedientesDao.Find(instancia, numEmpresa, inumexp, iyear, lineaActuacion, fechaActuacion, lineaDcto, fechaDcto);
            }
            catch (System.Management.Instrumentation.InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia);
                // A not-found result becomes 'Documento no encontrado' and any other failure gets
                // a separate fixed message.
                throw new Exception("Documento no encontrado");
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(@"Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al buscar un documento de historial de expedientes");
            }
        }


        public expedcto buscarDocumentoHistorialExpediente(string instancia, int numEmpresa, int idAdjun)
        {
            try
            {
                // Lookup by attachment id; every failure becomes the same fixed-message exception.
                return this.DocumentosHistorialExpedientesDao.buscarPorId(instancia, numEmpresa, idAdjun);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(@"Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al buscar un documento de historial de expedientes");
            }
        }

        public void actualizarDocumentoHistorialExpediente(string instancia, int numEmpresa, expedcto documento, DateTime? nuevaFecha = null)
        {
            try
            {
                // The DAO update runs with the entity as received, and nuevaFecha is passed only
                // to it; the defaults below are filled in afterwards, so they affect the property
                // update and the caller's object, not this DAO call.
                this.DocumentosHistorialExpedientesDao.Update(instancia, numEmpresa, documento, nuevaFecha);
                // A null fechaHora takes the value of fecha, so the property record always
                // receives a date when fecha has one.
                documento.fechaHora = documento.fechaHora ?? documento.fecha;
                // A caller-supplied origin is kept; only a null one becomes 3, matching the code
                // used on create and delete.
                documento.idTablaOrigen = documento.idTablaOrigen ?? (short)3;
                Modelo.Factorias.Servicios.ServicioPropiedadesAdjun.actualizarPropiedadesadjun(instancia, numEmpresa, documento);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(@"Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al actualizar un documento del historial del expediente.");
            }
        }

        #endregion DocumentosHistorialExpedientes

        #region AdjuntosHistorialExpedientes

        /// <summary>
        /// Unlike the other attachment reads, propiedadesAdjun defaults to true here, so callers
        /// get whatever property data the DAO adds unless they opt out.
        /// </summary>
        public DataTable obtenerAdjuntosHistorialExpedientes(string instancia, int numEmpresa, int codExpediente, int iyear, DateTime fecha, int linea, bool propiedadesAdjun = true, bool estandarizarCampos = false)
        {
            try
            {
                return this.AdjuntosHistorialExpedientesDao.obtenerAdjuntosHistorialExpedientes(instancia, numEmpresa, codExpediente, iyear, fecha, linea, propiedadesAdjun, estandarizarCampos);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(@"Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        public int crearAdjuntoHistorialExpedientes(string instancia, int numEmpresa, expimage expimage)
        {
            try
            {
                int id = 0;
                // As with history documents, the steps are insert, then property record, then
                // automatic actuación, each after the previous one has returned.
                id = this.AdjuntosHistorialExpedientesDao.Create(instancia, numEmpresa, expimage);
                // Origin 2 marks history attachments; the id-based
                // borrarAdjuntoHistorialExpedientes passes the same code.
                expimage.idTablaOrigen = (short)2;
                expimage.tipoRuta = ObtenerConfiguracion.TipoRutaDefecto(instancia);
                Modelo.Factorias.Servicios.ServicioPropiedadesAdjun.crearPropiedadesadjun(instancia, numEmpresa, expimage);
                    // Creación de actuación automática
                new Auxiliar.HistorialCampos.ActuaciAutomaticaAux(instancia, numEmpresa, null, expimage.creadoporcodsubusu ?? 0, Auxiliar.HistorialCampos.ActuaciAutomaticaAux.TipoActuaciAuto.CrearAdjuntos)
                    .CrearActuacionAutomatica(expimage.inumexp, expimage.iyear, null, null);
                // Returns the DAO id after the actuación has been recorded against the
                // expediente's inumexp and iyear.
                return id;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(@"Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        public void borrarAdjuntoHistorialExpedientes(string instancia, int numEmpresa, int codExpediente, int iyear, int lineaActuacion, DateTime fechaActuacion, DateTime fechaDcto, int lineaDcto)
        {
            try
            {
                // The composite-key delete calls only the DAO and passes document date before
                // document line.
                this.AdjuntosHistorialExpedientesDao.Remove(instancia, numEmpresa, codExpediente, iyear, lineaActuacion, fechaActuacion, fechaDcto, lineaDcto);
            }
            catch (System.Management.Instrumentation.InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(@"Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        public void borrarAdjuntoHistorialExpedientes(string instancia, int numEmpresa, int idadjun)
        {
            try
            {
                this.AdjuntosHistorialExpedientesDao.Remove(instancia, numEmpresa, idadjun);
                // The property record is removed by the same idadjun with origin 2.
                Modelo.Factorias.Servicios.ServicioPropiedadesAdjun.eliminarPropiedadesadjunPorOrigen(instancia, numEmpresa, idadjun, 2);
            }
            catch (System.Management.Instrumentation.InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(@"Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        public expimage buscarAdjuntoHistorialExpediente(string instancia, int numEmpresa, int inumexp, int iyear, int lineaActuacion, DateTime fechaActuacion, int lineaDcto, DateTime fechaDcto)
        {
            // Names and values pair up by position, so fechaActuacion is matched to
            // dfechaactuacion, lineaActuacion to lineaactu, fechaDcto to fecha and lineaDcto to
            // linea; reordering one array without the other would mismatch the key.
            Key k = new Key(
                new string[] { "inumexp", "iyear", "dfechaactuacion", "lineaactu", "fecha", "linea" },
                new object[] { inumexp, iyear, fechaActuacion, lineaActuacion, fechaDcto, lineaDcto });
            // There is no try block here, so any logging or exception wrapping comes from the
            // Key-based overload this call reaches.
            return this.buscarAdjuntoHistorialExpediente(instancia, numEmpresa, k);
        }

        public expimage buscarAdjuntoHistorialExpediente(string instancia, int numEmpresa, int idAdjunto)
        {
            try
            {
                // Lookup by attachment id; any failure becomes a fixed-message exception and the
                // cause stays only in the log.
                return this.AdjuntosHistorialExpedientesDao.buscarPorId(instancia, numEmpresa, idAdjunto);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(@"Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al buscar un adjunto de historial de expedientes");
            }
        }

        #endregion AdjuntosHistorialExpedientes

    }
}
