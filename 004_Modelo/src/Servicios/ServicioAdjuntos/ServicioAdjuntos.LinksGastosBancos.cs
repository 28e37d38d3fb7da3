using System;
using Modelo.Factorias;
using static Modelo.Factorias.Servicios;
using Modelo.Entidades;
using Modelo.Entidades.Adjuntos;
using System.Data;
using System.Collections.Generic;
using Modelo.Logs;
using Modelo.Configuracion;
using Modelo.DAOs.AdjuntosClientesDao;
using Modelo.DAOs.AdjuntosHistorialClientesDao;
using Modelo.DAOs.AdjuntosHistorialExpedientesDao;
using Modelo.DAOs.AdjuntosTablaAttachDao;
using Modelo.DAOs.AdjuntosContrariosDao;
using Modelo.DAOs.CobrosDao;
using Modelo.DAOs.Adjuntos;
using Modelo.DAOs.CuentasDao;

namespace Modelo.Servicios.ServicioAdjuntos
{
    public partial class ServicioAdjuntos
    {

        #region AdjuntosOportunidadesPredef                
        /// <summary>
        /// The not-found case must be caught before the general Exception, or the specific message
        /// would never be reached. Both paths log the details and rethrow only a plain message, so
        /// callers cannot tell the cause from the exception type.
        /// </summary>
        public void borrarAdjuntoOporPredef(String instancia, int numEmpresa, int codinmobiliaria, int linea, DateTime fecha)
        {
            try
            {
                // The PreOpor type restricts the delete to predefined-opportunity rows, because
                // other attachment kinds live in the same attach table.
                this.AdjuntosTablaAttachDao.Remove(instancia, numEmpresa, codinmobiliaria, linea, (int)AdjuntosDaoSqlServer.eTipoAttach.PreOpor, fecha);
            }
            catch (System.Management.Instrumentation.InstanceNotFoundException ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Adjunto de la oportunidad predefinida no encontrado");
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al borrar un adjunto de la oportunidad predefinida");
            }
        }

        public DataTable obtenerAdjuntosOporPredef(String instancia, int numEmpresa,
                    int codOpor, bool propiedadesAdjun = false, bool estandarizarCampos = false)
        {
            try
            {
                // codOpor is used as the owner id. Rows with the same id but another attach type
                // are excluded.
                return this.AdjuntosTablaAttachDao.obtenerAdjuntosAttach(instancia, numEmpresa, codOpor, (int)AdjuntosDaoSqlServer.eTipoAttach.PreOpor, propiedadesAdjun, estandarizarCampos);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }
        #endregion AdjuntosOportunidadesPredef

        #region AdjuntosContrarios
        public string obtenerSubdirectorioContrario(string instancia, int numEmpresa, int icodcont)
        {
            var contrario = Modelo.Factorias.Servicios.ServicioContrarios.buscarContrario(instancia, numEmpresa, icodcont);

            // If the opposing party is not found, an empty name is passed on, so the subdirectory
            // is resolved from "" instead of failing.
            string subdir = contrario != null ? contrario.snombreclicon : "";

            return obtenerSubdirectorioPorNombre(instancia, numEmpresa, subdir);
        } 

		/// <summary>
		/// Crea un registro en la tabla "CONTADJUN" que es la que contiene los adjuntos de los contrarios de los clientes
		/// </summary>
		/// <param name="instancia"></param>
		/// <param name="numEmpresa"></param>
		/// <param name="adjunto"></param>
		/// <returns></returns>
		public int crearAdjuntoContrario(String instancia, int numEmpresa, contadjun adjunto)
        {
            try
            {
                return AdjuntosContrariosDao.Create(instancia, numEmpresa, adjunto);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al crear un adjunto de contrario");
            }
        }

		/// <summary>
		/// Borra un adjunto de la tabla "CONTADJUN" que es la que contiene los adjuntos de los contrarios de los clientes
		/// </summary>
		/// <param name="instancia"></param>
		/// <param name="numEmpresa"></param>
		/// <param name="icodclicon"></param>
		/// <param name="linea"></param>
		/// <param name="fecha"></param>
		public void borrarAdjuntoContrario(String instancia, int numEmpresa, int icodclicon, int linea, DateTime fecha)
        {
            try
            {
                AdjuntosContrariosDao.Remove(instancia, numEmpresa, icodclicon, linea, fecha);
            }
            catch (System.Management.Instrumentation.InstanceNotFoundException ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Adjunto de contrario no encontrado");
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al borrar un adjunto de contrario");
            }
        }
        #endregion AdjuntosContrarios

        #region AdjuntosTablaAttach
        public void borrarAdjuntoTablaAttach(String instancia, int numEmpresa, int id)
        {
            try
            {
                // This removes by id alone, with no attach type filter, so any kind of attach row
                // with that id is deleted.
                this.AdjuntosTablaAttachDao.Remove(instancia, numEmpresa, id);
            }
            catch (System.Management.Instrumentation.InstanceNotFoundException ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Adjunto de Fichero no encontrado");
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al borrar un adjunto de Fichero");
            }
        }
        #endregion AdjuntosTablaAttach

		/// <summary>
		/// Busca los adjuntos de una actuacion de la tabla "CONTADJUN", que es la que contiene los adjuntos de los contrarios de los clientes
		/// </summary>
		/// <param name="instancia"></param>
		/// <param name="numEmpresa"></param>
		/// <param name="codcolab"></param>
		/// <returns></returns>
		public DataTable obtenerAdjuntosContrario(String instancia, int numEmpresa, int codcolab, bool propiedadesAdjun = false, bool estandarizarCampos = false)
        {
            try
            {
                return this.AdjuntosContrariosDao.obtenerAdjuntosContrario(instancia, numEmpresa, codcolab, propiedadesAdjun, estandarizarCampos);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

		/// <summary>
		/// Borrar link del listado de la actuación del cliente
		/// </summary>
		/// <param name="instancia"></param>
		/// <param name="numEmpresa"></param>
		/// <param name="icodcli"></param>
		/// <param name="fecha"></param>
		/// <param name="linea"></param>
		/// <param name="fechaLink"></param>
		/// <param name="lineaLink"></param>
		public void borrarLinkActuacionCliente(String instancia, int numEmpresa, int icodcli, DateTime fechaseg, int lineaseg, DateTime fechaLink, int lineaLink)
        {
            try
            {
                // Unlike the other deletions, both catch blocks rethrow the original exception, so
                // callers still see InstanceNotFoundException.
                AdjuntosHistorialClientesDao.borrarLinkActuacion(instancia, numEmpresa, icodcli, fechaseg, lineaseg, fechaLink, lineaLink);
            }
            catch (System.Management.Instrumentation.InstanceNotFoundException ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

		/// <summary>
		/// Obtiene los links del listado de actuaciones del cliente
		/// </summary>
		/// <param name="instancia"></param>
		/// <param name="numEmpresa"></param>
		/// <param name="icodcli"></param>
		/// <param name="fecha"></param>
		/// <param name="linea"></param>
		/// <returns></returns>
		public DataTable obtenerLinksActuacionCliente(String instancia, int numEmpresa, int icodcli, DateTime fechaseg, int lineaseg)
        {
            try
            {
                return AdjuntosHistorialClientesDao.obtenerLinksActuacion(instancia, numEmpresa, icodcli, fechaseg, lineaseg);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        /// <summary>
        /// Actualiza un link del listado de actuaciones del cliente
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="exphistlink"></param>
        public void actualizarLinkActuacionCliente(String instancia, int numEmpresa, expLink exphistlink)
        {
            try
            {
                AdjuntosHistorialClientesDao.actualizarLinkActuacion(instancia, numEmpresa, exphistlink);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        /// <summary>
        /// Crea link en histórico de cliente
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="exphistlink"></param>
        public void crearLinkActuacionCliente(String instancia, int numEmpresa, clilink exphistlink)
        {
            try
            {
                AdjuntosHistorialClientesDao.crearLinkActuacion(instancia, numEmpresa, exphistlink);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }


        /// <summary>
        /// Obtiene los links del listado de actuaciones del cliente
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="icodcli"></param>
        /// <param name="fecha"></param>
        /// <param name="linea"></param>
        /// <returns></returns>
        public DataTable obtenerLinkActuacionCliente(String instancia, int numEmpresa, int inumexp, int ano, int lineaAct, DateTime fechaAct, int linea, DateTime fecha)
        {
            try
            {
                // The ano parameter is accepted but not passed to the query.
                return AdjuntosHistorialClientesDao.obtenerLinkActuacion(instancia, numEmpresa, inumexp, lineaAct, fechaAct, linea, fecha);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

		/// <summary>
		/// Comprueba los adjuntos de la actuación de cliente
		/// </summary>
		/// <param name="instancia"></param>
		/// <param name="numEmpresa"></param>
		/// <param name="actuacion"></param>
		/// <returns></returns>
		public bool actuacionClienteTieneAdjuntos(String instancia, int numEmpresa, int icodcli, DateTime fechaseg, int lineaseg)
        {
            try
            {
                return AdjuntosHistorialClientesDao.actuacionTieneAdjuntos(instancia, numEmpresa, icodcli, fechaseg, lineaseg);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        /// <summary>
        /// Comprueba los adjuntos de la actuación de expediente
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="actuacion"></param>
        /// <returns></returns>
        public bool actuacionExpedienteTieneAdjuntos(String instancia, int numEmpresa, int inumexp, int iyear, DateTime fechaseg, int lineaseg)
        {
            try
            {
                return AdjuntosHistorialExpedientesDao.actuacionTieneAdjuntos(instancia, numEmpresa, inumexp, iyear, fechaseg, lineaseg);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        public DataTable obtenerAdjuntosHistorial(string instancia, int numEmpresa, IActuacion actuacion
            , bool estandarizarNombreCampos = true, bool tienePropAdju = false)
        {
            // The type check is exact, so a subclass of segcli or segexp is not matched and the
            // method returns null. Callers must handle a null table.
            if (actuacion.GetType() == typeof(segcli))
            {/* se trata de un cliente */
                segcli actu = actuacion as segcli;
                // The client branch always passes false for properties, whatever tienePropAdju
                // says. Only the case-file branch honours that flag.
                return AdjuntosHistorialClientesDao.obtenerAdjuntosHistorialClientes(instancia, numEmpresa, actu.icodcli
                    , actu.dfechaact, actu.linea, false, estandarizarNombreCampos);

            }
            else if (actuacion.GetType() == typeof(segexp))
            {/* se trata de un expediente */
                segexp actu = actuacion as segexp;
                return AdjuntosHistorialExpedientesDao.obtenerAdjuntosHistorialExpedientes(instancia, numEmpresa, actu.inumexp
                    , actu.iyear, actu.dfechaact, actu.linea, tienePropAdju, estandarizarNombreCampos);
            }
            else return null;
        }

        public void crearAdjuntoHistorial(string instancia, int numEmpresa, IActuacion actuacion, DateTime fecha, String descripcion, String ruta)
        {
            // When the actuation is neither segcli nor segexp, nothing is created and no error is
            // raised.
            if (actuacion.GetType() == typeof(segcli))
            {/* se trata de un cliente */
                segcli actu = actuacion as segcli;
                cliimage cliimage = new cliimage();
                cliimage.icodcli = actu.icodcli;
                cliimage.dfechaactuacion = actu.dfechaact;
                cliimage.lineaactu = actu.linea;
                cliimage.fecha = fecha;
                cliimage.descripcion = descripcion;
                cliimage.imagen = ruta;
                crearAdjuntoHistorialClientes(instancia, numEmpresa, cliimage);
            }
            // Both checks are independent ifs. Since the types are exact, at most one of them can
            // run.
            if (actuacion.GetType() == typeof(segexp))
            {/* se trata de un expediente */
                segexp actu = actuacion as segexp;
                expimage cliimage = new expimage();
                cliimage.inumexp = actu.inumexp;
                cliimage.iyear = actu.iyear;
                cliimage.dfechaactuacion = actu.dfechaact;
                cliimage.lineaactu = actu.linea;
                cliimage.fecha = fecha;
                cliimage.descripcion = descripcion;
                cliimage.imagen = ruta;
                crearAdjuntoHistorialExpedientes(instancia, numEmpresa, cliimage);
            }
        }
		#region Clientes
		/// <summary>
		/// Obtiene los adjuntos de la tabla
		/// </summary>
		/// <returns></returns>
		public DataTable obtenerImagenes(string instancia, int numEmpresa)
        {
            try
            {
                return AdjuntosClientesDao.obtenerImagenes(instancia, numEmpresa);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        /// <summary>
        /// Obtiene la dirección completa de un adjunto
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="adjunto"></param>
        /// <returns></returns>
        public String obtenerRutaAdjunto(string instancia, int numEmpresa, expimage adjunto)
        {
            // Path.Combine returns adjunto.imagen unchanged when it is already a rooted path.
            // Otherwise it is placed under the history attachments directory of the classic route.
            return System.IO.Path.Combine(ObtenerConfiguracion.directorio(instancia, numEmpresa,
                ObtenerConfiguracion.tipoDirectorio.AdjuntosHistorial, propiedadesAdjun.ETipoRuta.Clásica), adjunto.imagen);
        }
        #endregion Clientes

        #region cliprallink

        /// <summary>
        /// Crea un registro de relación con el link de cliente
        /// </summary>
        public void crearCliprallink(string instancia, int numEmpresa, cliprallink cliprallink)
        {
            try
            {
                // This logging call omits the instance, unlike the attachment methods above. The
                // caller receives only the generic message, and the original exception is kept in
                // the log.
                this.adjuntosClientesDaoSqlServer.crearCliprallink(instancia, numEmpresa, cliprallink);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear cliprallink");
            }
        }

        /// <summary>
        /// Actualiza un registro de relación con el link de cliente
        /// </summary>
        public void actualizarCliprallink(string instancia, int numEmpresa, cliprallink cliprallink)
        {
            try
            {
                this.adjuntosClientesDaoSqlServer.actualizarCliprallink(instancia, numEmpresa, cliprallink);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar cliprallink");
            }
        }

        /// <summary>
        /// Elimina un registro de relación con el link de cliente
        /// </summary>
        public void eliminarCliprallink(string instancia, int numEmpresa, int icodcli, DateTime fechaLink, int lineaLink)
        {
            try
            {
                this.adjuntosClientesDaoSqlServer.eliminarCliprallink(instancia, numEmpresa, icodcli, fechaLink, lineaLink);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar cliprallink");
            }
        }

        /// <summary>
        /// Busca un registro de relación con el link de cliente
        /// </summary>
        public cliprallink buscarCliprallink(string instancia, int numEmpresa, int icodcli, DateTime fechaLink, int lineaLink)
        {
            try
            {
                return this.adjuntosClientesDaoSqlServer.buscarCliprallink(instancia, numEmpresa, icodcli, fechaLink, lineaLink);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar cliprallink");
            }
        }

        /// <summary>
        /// Busca un registro de relación con el link de cliente relacionado con un codigo de documento SAGE 
        /// </summary>
        public cliprallink buscarCliprallinkSAGE(string instancia, int numEmpresa, int codigodocsage)
        {
            try
            {
                // The lookup uses only the SAGE document code, not the client, so that code
                // identifies a single link on its own.
                return this.adjuntosClientesDaoSqlServer.buscarCliprallinkSAGE(instancia, numEmpresa, codigodocsage);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar cliprallink");
            }
        }

        /// <summary>
        /// Actualiza un registro de relación con el link de cliente
        /// </summary>
        public void actualizarCliprallinkSAGE(string instancia, int numEmpresa, int icodcli, DateTime fechaLink, int lineaLink, int codigodocsage)
        {
            try
            {
                this.adjuntosClientesDaoSqlServer.actualizarCliprallinkSAGE(instancia, numEmpresa, icodcli, fechaLink, lineaLink, codigodocsage);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar cliprallink");
            }
        }
        #endregion cliprallink

        #region gastosimage

        /// <summary>
        /// Crea un registro de adjunto para una factura recibida
        /// </summary>
        public int crearAdjuntoFacturaRecibida(string instancia, int numEmpresa, gastosimage gastosimage)
        {
            try
            {
                return FactoriaDAOs.FacturacionRecibidaDAO.crearGastosimage(instancia, numEmpresa, gastosimage);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear gastosimage");
            }
        }

        public int crearAdjuntoFacturaRecibida(string instancia, int numEmpresa, int idContagastos, string ruta
                , String descripcion = null, DateTime? fecha = null, String ubicacion = null, int? origen = null)
        {
            // The date defaults to now, and the description defaults to the file name without its
            // extension. For example, ruta "C:\docs\factura.pdf" gives the description "factura".
            // A null ruta leaves the description null.
            gastosimage gi = new gastosimage()
            {
                fk_id = idContagastos,
                fecha = fecha ?? DateTime.Now,
                imagen = ruta,
                descripcion = descripcion ?? System.IO.Path.GetFileNameWithoutExtension(ruta),
                ubicacion = ubicacion,
                origen = origen
            };
            // The row is built here and handed to the overload above, so its logging and error
            // wrapping apply to this path too.
            return crearAdjuntoFacturaRecibida(instancia, numEmpresa, gi);
        }

        /// <summary>
        /// Actualiza un registro de adjunto para una factura recibida
        /// </summary>
        public void actualizarAdjuntoFacturaRecibida(string instancia, int numEmpresa, gastosimage gastosimage)
        {
            try
            {
                FactoriaDAOs.FacturacionRecibidaDAO.actualizarGastosimage(instancia, numEmpresa, gastosimage);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar gastosimage");
            }
        }

        /// <summary>
        /// Elimina un registro de adjunto para una factura recibida
        /// </summary>
        public void eliminarAdjuntoFacturaRecibida(string instancia, int numEmpresa, int id)
        {
            try
            {
                FactoriaDAOs.FacturacionRecibidaDAO.eliminarGastosimage(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar gastosimage");
            }
        }

        /// <summary>
        /// Busca un registro de adjunto para una factura recibida
        /// </summary>
        public gastosimage buscarAdjuntoFacturaRecibida(string instancia, int numEmpresa, int id)
        {
            try
            {
                return FactoriaDAOs.FacturacionRecibidaDAO.buscarGastosimage(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar gastosimage");
            }
        }

        /// <summary>
        /// Obtiene los registros de adjunto para una factura recibida
        /// </summary>
        public DataTable GetTablaGastosimage(string instancia, int numEmpresa, int idContaGastos)
        {
            try
            {
                return FactoriaDAOs.FacturacionRecibidaDAO.GetTablaGastosimage(instancia, numEmpresa, idContaGastos);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Error al obtener tabla de adjuntos contagastos: " + ex.ToString(), LogManager.MessageType.ERROR);
                throw;
            }
        }
        #endregion gastosimage

        public DataTable obtenerAdjuntosPrevisionCobros(string instancia, int numEmpresa, int idPrevCobros, bool origenCli, 
            bool propiedadesAdjun = false, bool estandarizarCampos = false)
        {
            try
            {
                // The flag picks which table is read. True reads client payment forecasts and
                // false reads case-file forecasts; there is no combined result.
                if (origenCli)
                    return PrevisionesCobroDao.obtenerAdjuntosPreCobrosCli(instancia, numEmpresa, idPrevCobros, propiedadesAdjun, estandarizarCampos);
                return PrevisionesCobroDao.obtenerAdjuntosPreCobrosExp(instancia, numEmpresa, idPrevCobros, propiedadesAdjun, estandarizarCampos);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

		/// <summary>
		/// Obtiene los adjuntos asociados a las cuentas de un cliente
		/// </summary>
		/// <param name="instancia"></param>
		/// <param name="numEmpresa"></param>
		/// <param name="icodcli"></param>
		/// <param name="linea"></param>
		/// <param name="fecha"></param>
		/// <returns></returns>
		public DataTable ObtenerAdjuntosCuentas(string instancia, int numEmpresa, int icodcli, int linea, DateTime fecha
            , bool propiedadesAdjun = true, bool estandarizarCampos = true)
        {
            try
            {
                return CuentasClientesDao.ObtenerAdjuntosCuentas(instancia, numEmpresa, icodcli, linea, fecha, propiedadesAdjun, estandarizarCampos);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

		/// <summary>
		/// Obtiene el tipo de directorio según el origen del adjunto
		/// (Actualmente, las carpetas ofimáticas se recuperan según el origen del adjunto)
		/// </summary>
		/// <param name="origen">Origen del adjunto</param>
		/// <returns>Tipo de directorio donde guardar el adjunto</returns>
		public ObtenerConfiguracion.tipoDirectorio obtenerTipoCarpeta(string origen)
        {
            // Origins are matched as exact, case-sensitive strings. An unknown text, a misspelling
            // or null falls to the general Adjuntos folder rather than failing, so a new origin
            // has to be added here or it is stored with the general attachments.
            switch (origen)
            {
                case "Adjunto del Historial":
                    return ObtenerConfiguracion.tipoDirectorio.AdjuntosHistorial;

                // Document origins from the history and from opportunities share the
                // DocumentosHistorial folder.
                case "Documento del Historial":
                case "Documento Oportunidad":
                    return ObtenerConfiguracion.tipoDirectorio.DocumentosHistorial;

                case "Adjunto del Historial MN":
                case "Documento MN":
                case "Docs MN":
                    return ObtenerConfiguracion.tipoDirectorio.DocumentoMN;                    

                case "Adjunto de Correo":
                case "Adjunto Doc Sign":
                    return ObtenerConfiguracion.tipoDirectorio.AdjuntosCorreo;

                case "Adjunto de Lexnet":
                    return ObtenerConfiguracion.tipoDirectorio.AdjuntosLexnet;

                case "Adjunto de Actuación Predefinida":
                    return ObtenerConfiguracion.tipoDirectorio.AdjuntosActuPredef;

                case "Adjunto Factura":
                case "Adjunto Albaranes":
                case "Adjunto Proforma": 
                    return ObtenerConfiguracion.tipoDirectorio.AdjuntosFactura;

                case "Adjunto Previsión Cobro":
                    return ObtenerConfiguracion.tipoDirectorio.AdjuntosCobros;

                case "Adjunto Previas":
                    return ObtenerConfiguracion.tipoDirectorio.AdjuntosPrevias;
                case "Adjunto Previas1":
                    return ObtenerConfiguracion.tipoDirectorio.AdjuntosPrevias1;
                case "Adjunto Previas2":
                    return ObtenerConfiguracion.tipoDirectorio.AdjuntosPrevias2;
                case "Adjunto Previas3":
                    return ObtenerConfiguracion.tipoDirectorio.AdjuntosPrevias3;

                // This default also covers origins such as "Adjunto Previas4" that look like the
                // numbered ones but are not listed.
                default:
                    return ObtenerConfiguracion.tipoDirectorio.Adjuntos;


            }
        }

		/// <summary>
		/// Busca el nombre de la carpeta ofimática en la que se almacena el adjunto
		/// en base a su origen
		/// </summary>
		/// <param name="origen">Origen del adjunto</param>
		/// <returns>Subcarpeta de destino del adjunto</returns>
		public String obtenerNombreCarpeta(string origen, propiedadesAdjun.ETipoRuta tipoRuta)
        {
            // Folder names depend on the origin only through its directory type, so two origins
            // mapped to the same type always share a folder.
            ObtenerConfiguracion.tipoDirectorio tipo = obtenerTipoCarpeta(origen);
            return obtenerNombreCarpeta(tipo, tipoRuta);
        }

		/// <summary>
		/// Busca el nombre de la carpeta ofimática en la que se almacena el adjunto
		/// según el tipo de directorio
		/// </summary>
		/// <param name="tipo">Tipo de directorio del adjunto</param>
		/// <returns>Subcarpeta de destino del adjunto</returns>
		public String obtenerNombreCarpeta(ObtenerConfiguracion.tipoDirectorio tipo, propiedadesAdjun.ETipoRuta tipoRuta)
        {

            // Short routes drop every office subfolder, so this returns empty for all types except
            // Lexnet. Lexnet attachments keep their own subfolder even when the route is short.
            if (!(tipo == ObtenerConfiguracion.tipoDirectorio.AdjuntosLexnet) &&
                tipoRuta == propiedadesAdjun.ETipoRuta.Corta)
                return string.Empty; //Ruta Corta sin subcarpetas ofimáticas

            // DocumentoMN and Links both resolve to no subfolder, so their files sit directly in
            // the base directory. Formularios uses a fixed literal name rather than a constant.
            switch (tipo)
            {
                case ObtenerConfiguracion.tipoDirectorio.AdjuntosActuPredef:
                    // The result is a nested path, for example "Predefinidos" combined with
                    // SUBDIRECTORIO_ACTU, not a single folder name.
                    return System.IO.Path.Combine("Predefinidos", SUBDIRECTORIO_ACTU);

                case ObtenerConfiguracion.tipoDirectorio.DocumentosHistorial:
                case ObtenerConfiguracion.tipoDirectorio.DocumentosOportunidad:
                    return SUBDIRECTORIO_DOC_HISTO;

                case ObtenerConfiguracion.tipoDirectorio.AdjuntosHistorial:
                    return SUBDIRECTORIO_ADJ_HISTO;

                case ObtenerConfiguracion.tipoDirectorio.DocumentoMN:
                    return "";

                case ObtenerConfiguracion.tipoDirectorio.AdjuntosLexnet:
                    return SUBDIRECTORIO_LEXNET;

                case ObtenerConfiguracion.tipoDirectorio.Formularios:
                    return "Formularios";

                case ObtenerConfiguracion.tipoDirectorio.Links:
                    return string.Empty;

                // AdjuntosCorreo, and every type not listed above, share SUBDIRECTORIO_DEFAULT.
                case ObtenerConfiguracion.tipoDirectorio.AdjuntosCorreo:
                default:
                    return SUBDIRECTORIO_DEFAULT;
            }
        }

        #region expprallink

        /// <summary>
        /// Crea un registro de relación con el link de expedientes
        /// </summary>
        public void crearExpprallink(string instancia, int numEmpresa, expprallink expprallink)
        {
            try
            {
                FactoriaDAOs.AdjuntosExpedientesDAO.crearExpprallink(instancia, numEmpresa, expprallink);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear expprallink");
            }
        }

        /// <summary>
        /// Actualiza un registro de relación con el link de expedientes
        /// </summary>
        public void actualizarExpprallink(string instancia, int numEmpresa, expprallink expprallink)
        {
            try
            {
                FactoriaDAOs.AdjuntosExpedientesDAO.actualizarExpprallink(instancia, numEmpresa, expprallink);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar expprallink");
            }
        }

        /// <summary>
        /// Elimina un registro de relación con el link de expedientes
        /// </summary>
        public void eliminarExpprallink(string instancia, int numEmpresa, int inumexp, int iyear, DateTime fechaLink, int lineaLink)
        {
            try
            {
                FactoriaDAOs.AdjuntosExpedientesDAO.eliminarExpprallink(instancia, numEmpresa, inumexp, iyear, fechaLink, lineaLink);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar expprallink");
            }
        }

        /// <summary>
        /// Busca un registro de relación con el link de expedientes
        /// </summary>
        public expprallink buscarExpprallink(string instancia, int numEmpresa, int inumexp, int iyear, DateTime fechaLink, int lineaLink)
        {
            try
            {
                return FactoriaDAOs.AdjuntosExpedientesDAO.buscarExpprallink(instancia, numEmpresa, inumexp, iyear, fechaLink, lineaLink);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar expprallink");
            }
        }
        #endregion expprallink

        #region Bancos

        /// <summary>
        /// Crea un registro en la tabla "attach" que es la que contiene los adjuntos de las entidades financieras
        /// </summary>
        public int crearAdjuntoBancos(String instancia, int numEmpresa, attach adjunto)
        {
            try
            {
                // The type must be set before Create, because the same attach table holds several
                // kinds of attachment and this value tells banks apart from the rest.
                adjunto.tipo = (int)AdjuntosDaoSqlServer.eTipoAttach.Banco;
                AdjuntosTablaAttachDao.Create(instancia, numEmpresa, adjunto);

                //Vincular adjunto de Banco con propiedades del adjunto
                adjunto.idTablaOrigen = (short)Modelo.Servicios.ServicioPropiedadesAdjun.ServicioPropiedadesAdjun.tablaOrigenAdjun.attach;
                // The route type is always taken from the instance default, so whatever the caller
                // set in tipoRuta is overwritten.
                adjunto.tipoRuta = ObtenerConfiguracion.TipoRutaDefecto(instancia);
                Modelo.Factorias.Servicios.ServicioPropiedadesAdjun.crearPropiedadesadjun(instancia, numEmpresa, adjunto);
                // The id is read from the entity after Create and after the properties call, not
                // taken from a Create return value.
                return adjunto.idAdjun;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al crear un adjunto de banco");
            }
        }

        /// <summary>
        /// Borra un adjunto de la tabla "attach" que es la que contiene los adjuntos de las entidades financieras
        /// </summary>
        public void borrarAdjuntoBanco(String instancia, int numEmpresa, int id, int linea, DateTime fecha)
        {
            try
            {
                //Elimina el adjunto
                AdjuntosTablaAttachDao.Remove(instancia, numEmpresa, id, linea, (int)AdjuntosDaoSqlServer.eTipoAttach.Banco, fecha);
            }
            catch (System.Management.Instrumentation.InstanceNotFoundException ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Adjunto de banco no encontrado");
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al borrar un adjunto de banco");
            }
        }

        /// <summary>
        /// Busca los adjuntos en la tabla attach de una entidad financiera por el id del contacto
        /// </summary>
        public DataTable obtenerAdjuntosBanco(string instancia, int numEmpresa, int id, 
            bool propiedadesAdjun = false, bool estandarizarNombres = false)
        {
            try
            {
                // The Banco type keeps attachments that belong to other owners with the same id
                // out of the result.
                return AdjuntosTablaAttachDao.obtenerAdjuntosAttach(instancia, numEmpresa, id, (int)AdjuntosDaoSqlServer.eTipoAttach.Banco, propiedadesAdjun, estandarizarNombres);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        /// <summary>
        /// Busca los adjuntos en la tabla attach de una entidad financiera por el id del contacto
        /// </summary>
        public bool tieneAdjuntos(string instancia, int numEmpresa, int id)
        {
            try
            {
                // No attach type is passed here, so rows of any type with this id count as
                // attachments.
                return AdjuntosTablaAttachDao.tieneAdjuntos(instancia, numEmpresa, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al buscar adjuntos de banco");
            }
        }
        #endregion Bancos

        /// <summary>
        /// Crea un registro en la tabla "AdjuntosGeneral" que es la que contiene los adjuntos generales
        /// </summary>
        public int CrearAdjuntosGeneral(string instancia, int numEmpresa, AdjuntosGeneral AdjuntosGeneral)
        {
            try
            {
                // The general row is inserted first, and its new id is copied into both idAdjun
                // and id. The properties record needs that id to link back to this row.
                int idAdjunto = AdjuntosDao.crearAdjuntosgeneral(instancia, numEmpresa, AdjuntosGeneral);
                //Establecer idAdjun e id
                AdjuntosGeneral.idAdjun = AdjuntosGeneral.id = idAdjunto;
                //Vincular adjunto general con propiedades del adjunto
                AdjuntosGeneral.idTablaOrigen = (short)Modelo.Servicios.ServicioPropiedadesAdjun.ServicioPropiedadesAdjun.tablaOrigenAdjun.AdjuntosGeneral;
                // As with banks, the route type always comes from the instance default, not from
                // the caller.
                AdjuntosGeneral.tipoRuta = ObtenerConfiguracion.TipoRutaDefecto(instancia);
                Modelo.Factorias.Servicios.ServicioPropiedadesAdjun.crearPropiedadesadjun(instancia, numEmpresa, AdjuntosGeneral);
                return idAdjunto;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear AdjuntosGeneral");
            }
        }

        /// <summary>
        /// Actualiza un registro de adjunto general
        /// </summary>
        public void ActualizarAdjuntosGeneral(string instancia, int numEmpresa, AdjuntosGeneral AdjuntosGeneral)
        {
            try
            {
                AdjuntosDao.actualizarAdjuntosgeneral(instancia, numEmpresa, AdjuntosGeneral);
                // The origin table is set before updating the properties so the update finds the
                // record that belongs to this general attachment.
                AdjuntosGeneral.idTablaOrigen = (short)Modelo.Servicios.ServicioPropiedadesAdjun.ServicioPropiedadesAdjun.tablaOrigenAdjun.AdjuntosGeneral;
                //Vincular propiedades del adjunto al adjunto
                Modelo.Factorias.Servicios.ServicioPropiedadesAdjun.actualizarPropiedadesadjun(instancia, numEmpresa, AdjuntosGeneral);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar AdjuntosGeneral");
            }
        }

        /// <summary>
        /// Elimina un registro de adjuntosGeneral
        /// </summary>
        public void EliminarAdjuntosGeneral(string instancia, int numEmpresa, int id)
        {
            try
            {
                // The row is deleted before its properties. If the second call fails, the
                // properties record remains without its row, and the caller only sees the generic
                // message.
                AdjuntosDao.eliminarAdjuntosgeneral(instancia, numEmpresa, id);
                // Properties are looked up by id together with the AdjuGeneral origin, because the
                // same id may belong to attachments in other origin tables.
                Modelo.Factorias.Servicios.ServicioPropiedadesAdjun.eliminarPropiedadesadjunPorOrigen(instancia, numEmpresa,
                        id, (short)Modelo.Servicios.ServicioPropiedadesAdjun.ServicioPropiedadesAdjun.tablaOrigenAdjun.AdjuntosGeneral);

            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar AdjuntosGeneral");
            }
        }

        /// <summary>
        /// Busca un registro de adjuntosGeneral
        /// </summary>
        public AdjuntosGeneral BuscarAdjuntosGeneral(string instancia, int numEmpresa, int id)
        {
            try
            {
                return AdjuntosDao.buscarAdjuntosgeneral(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar AdjuntosGeneral");
            }
        }

    }
}
