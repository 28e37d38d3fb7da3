using Modelo.DAOs.OportunidadesDao;
using Modelo.DAOs.DocumentosHistorialExpedientesDao;
using Modelo.DAOs.AdjuntosExpedientesDao;
using Modelo.DAOs.AdjuntosHistorialExpedientesDao;
using Modelo.DAOs.AdjuntosClientesDao;
using Modelo.DAOs.AdjuntosHistorialClientesDao;
using System;
using System.Data;
using Modelo.Entidades;
using Modelo.Logs;
using System.Management.Instrumentation;
using Modelo.Configuracion;
using System.Collections.Generic;
using Modelo.Entidades.Generic.UsuX;
using Modelo.DAOs.AdjuntosTablaAttachDao;
using Modelo.DAOs;

namespace Modelo.Servicios.ServicioAdjuntos
{
    /// <summary>
    /// Clase que controla los diferentes servicios relacionados con la gestión
    /// documental en nombre del usuario.
    /// </summary>
    public partial class ServicioAdjuntos
    {
        /// <summary>
        /// Método que borra un adjunto del historial de clientes, según su clave primaria.
        /// </summary>
        /// <param name="instancia">Instancia de la empresa</param>
        /// <param name="codCliente">Código del cliente</param>
        /// <param name="lineaActuacion">Línea de la actuación</param>
        /// <param name="fechaActuacion">Fecha de la actuación</param>
        /// <param name="lineaDcto">Línea del documento</param>
        /// <param name="fechaDcto">Fecha del documento</param>
        public void borrarAdjuntoHistorialClientes(string instancia, int numEmpresa, Int32 codCliente, Int32 lineaActuacion, DateTime fechaActuacion, DateTime fechaDcto, Int32 lineaDcto)
        {

            try
            {
                // This key-based delete does not remove the extra properties. Only the id-based
                // overload does that.
                this.AdjuntosHistorialClientesDao.Remove(instancia, numEmpresa, codCliente, lineaActuacion, fechaActuacion,
                    fechaDcto, lineaDcto);
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                // A bare throw rethrows the same exception with its stack trace, so callers can
                // still catch InstanceNotFoundException by type.
                throw;
            }
            catch (Exception e)
            {
                // Any other exception is logged with a prefix and then rethrown unchanged.
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }
        /// <summary>
        /// Método que borra un adjunto del historial de clientes.
        /// </summary>
        /// <param name="instancia">Instancia de la empresa</param>
        /// <param name="idadjun">Id del adjunto de cliente que se desea eliminar</param>
        public void borrarAdjuntoHistorialClientes(string instancia, int numEmpresa, int idadjun)
        {

            try
            {
                // The row is removed first. If the property deletion then fails, the attachment is
                // already gone, and the exception is logged and rethrown.
                this.AdjuntosHistorialClientesDao.Remove(instancia, numEmpresa, idadjun);
                // Deletes the extra properties after the attachment row is gone, with 2 as the
                // origin value. Only this id-based overload does this; the overload that takes the
                // full key deletes the row alone.
                Modelo.Factorias.Servicios.ServicioPropiedadesAdjun.eliminarPropiedadesadjunPorOrigen(instancia, numEmpresa, idadjun, 2);
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }            
        }

        /// <summary>
        /// Método que devuelve un adjunto del historial de clientes buscado por su clave primaria
        /// </summary>
        /// <param name="instancia">Instancia de la empresa</param>
        /// <param name="codCliente">Código del cliente</param>
        /// <param name="lineaActuacion">Línea de la actuación</param>
        /// <param name="fechaActuacion">Fecha de la actuación</param>
        /// <param name="lineaDcto">Línea del documento</param>
        /// <param name="fechaDcto">Fecha del documento</param>
        /// <returns>Adjunto solicitado</returns>
        public cliimage buscarAdjuntoHistorialClientes(string instancia, int numEmpresa, Int32 codCliente, Int32 lineaActuacion, DateTime fechaActuacion, Int32 lineaDcto, DateTime fechaDcto)
        {

            try
            {
                return this.AdjuntosHistorialClientesDao.Find(instancia, numEmpresa, codCliente, lineaActuacion, fechaActuacion, lineaDcto, fechaDcto);
            }
            catch (InstanceNotFoundException noExiste)
            {
                LogManager.RecordMessage(noExiste.ToString(), LogManager.MessageType.ERROR, instancia, "");
                // The not-found case is logged and then replaced by a plain Exception with a fixed
                // message. Callers cannot tell it apart by type from the other failure below; only
                // the message differs.
                throw new Exception("Adjunto no encontrado");
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                // The original exception appears only in the log. The caller gets a new Exception
                // with no inner exception.
                throw new Exception("Error al buscar un adjunto de historial de clientes");
            }
        }

        /// <summary>
        /// Método que devuelve un adjunto de historial de cliente buscado por el id del adjunto
        /// </summary>
        /// <param name="instancia">Instancia de la empresa</param>
        /// <param name="numEmpresa">Número de la empresa</param>
        /// <param name="idAdjun">Id del adjunto de cliente que se desea obtener</param>
        /// <returns></returns>
        public cliimage buscarAdjuntoHistorialClientes(string instancia, int numEmpresa, int idAdjun)
        {
            try
            {
                // Any failure, including not found, is rethrown as a new Exception carrying only
                // this message.
                return this.AdjuntosHistorialClientesDao.buscarPorId(instancia, numEmpresa, idAdjun);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al buscar un adjunto de historial de clientes");
            }
        }

        /// <summary>
        /// Método que obtiene los adjuntos de un paciente en su tratamiento odontológico concreto. 
        /// </summary>
        /// <param name="instancia">Instancia de la BBDD</param>
        /// <param name="idsegodont">Id del tratamiento del paciente a mostrar</param>
        /// <returns>Devuelve un DataTable con los adjuntos que tiene un paciente en el tratamiento que se está viendo en esos momento</returns>
        public DataTable obtenerAdjuntosTratamiento(string instancia, int numEmpresa, int idsegodont)
        {
            try
            {                
                // Exceptions are logged and rethrown unchanged, keeping their type for callers.
                return this.AdjuntosHistorialClientesDao.obtenerAdjuntosTratamiento(instancia, numEmpresa, idsegodont);               
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Método que obtiene los id de los adjuntos relacionados a los tratamientos odontológicos de un determinado cliente. 
        /// </summary>
        /// <param name="instancia">Instancia de la BBDD</param>
        /// <param name="numEmpresa">Número de la empresa</param>
        /// <param name="icodcli">Id del cliente.</param>
        /// <returns>Devuelve un DataTable con los ids de los adjuntos que tiene un determinado cliente en sus tratamientos</returns>
        public DataTable obtenerIdsAdjuntosTratamientosCliente(string instancia, int numEmpresa, int icodcli)
        {
            try
            {
                return this.AdjuntosHistorialClientesDao.obtenerIdsAdjuntosTratamientosCliente(instancia, numEmpresa, icodcli);
            }
            catch (Exception e)
            {
                // This log entry has no "no contemplada" prefix, unlike the other handlers.
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Método que actualiza aquellos datos editables de un adjunto de historial de clientes
        /// </summary>
        /// <param name="instancia">Instancia de la empresa</param>
        /// <param name="documento">Datos del documento a actualizar</param>
        public void actualizarAdjuntoHistorialClientes(string instancia, int numEmpresa, cliimage documento, DateTime? nuevaFecha = null)
        {
            try
            {
                // This overload keeps the properties in step. The key-based overloads elsewhere in
                // this class touch only the attachment row.
                AdjuntosHistorialClientesDao.Update(instancia, numEmpresa, documento, nuevaFecha);
                // Both defaults are filled in after the DAO update has run. They only change the
                // object in memory, and only so that the property sync below gets an origin table
                // and a timestamp. A value the caller already set is kept.
                documento.idTablaOrigen = documento.idTablaOrigen ?? (short)Modelo.Servicios.ServicioPropiedadesAdjun.ServicioPropiedadesAdjun.tablaOrigenAdjun.cliimage;
                documento.fechaHora = documento.fechaHora ?? documento.fecha; // Si no hay fechahora informada hay que informar el campo de forma predeterminada
                // Runs only if the update above did not throw. If this call fails, the attachment
                // row stays updated while its properties do not, and the caller receives the
                // generic exception below.
                Modelo.Factorias.Servicios.ServicioPropiedadesAdjun.actualizarPropiedadesadjun(instancia, numEmpresa, documento);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                // Failures from the update, the defaults or the property sync all collapse into
                // this one message.
                throw new Exception("Error al actualizar un adjunto del historial del cliente.");
            }
        }

        public string obtenerSubdirectorioCliente(string instancia, int numEmpresa, int icodcli)
        {
            DirectorioFicha directorioFicha = buscarDirectorioficha(instancia, numEmpresa, DirectorioFicha.ETipoFicha.Cliente, icodcli);
            // Si hay un directorio asignado en la Ficha->directorios retorna eso. Si no, lo obtiene a partir del nombre del cliente.
            if (!string.IsNullOrWhiteSpace(directorioFicha?.directorio))
                return directorioFicha.directorio;
            else
            {
                // Loads the client to read its name. The method does not guard against a null
                // client here.
                string nombre = Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, icodcli, true).snombrecli;
                return obtenerSubdirectorioPorNombre(instancia, numEmpresa, nombre);
            }
        }

        /// <summary>
        /// The instance and company are not used. Only the name decides the result.
        /// </summary>
        private string obtenerSubdirectorioPorNombre(string instancia, int numEmpresa, string nombre)
        {
            string directorio = Conversores.Ficheros.corregirNombre(nombre);
            // Adds a trailing backslash only when the corrected name is non-empty. For example, a
            // corrected name "Perez" gives "Perez\", while a name that corrects to "" gives "". In
            // the empty case, callers that concatenate the result end up in the parent folder.
            return directorio + (directorio == "" ? "" : "\\");
        }

        /// <summary>
        /// Método que crea un documento de actuación de expedientes.
        /// </summary>
        /// <param name="instancia">Instancia de la empresa</param>
        /// <param name="Expadjun">Datos de la actuación de expedientes</param>
        /// <returns>Número total de filas modificadas</returns>
        public int crearAdjuntoExpedientes(string instancia, int numEmpresa, Expadjun Expadjun) 
        {
            try
            {
                // The initial 0 is always overwritten by Create before anything else can read it.
                int resultado = 0;

                resultado = this.AdjuntosExpedientesDao.Create(instancia, numEmpresa, Expadjun);

                // These values are set after Create returns, so they reach the properties record
                // but not the attachment insert itself. The origin is hard-coded to 1 here, while
                // the update path uses a named table value.
                Expadjun.idTablaOrigen = 1;
                // The route type is read from the configuration of the instance on every creation.
                // The caller's value is overwritten.
                Expadjun.tipoRuta = Modelo.Configuracion.ObtenerConfiguracion.TipoRutaDefecto(instancia);

                // Properties are created only after the attachment row exists. If Create throws,
                // no properties and no automatic action are produced.
                Modelo.Factorias.Servicios.ServicioPropiedadesAdjun.crearPropiedadesadjun(instancia, numEmpresa, Expadjun);

                // Se crea la actuacion sin conversion a campos estandar
                new Modelo.Auxiliar.HistorialCampos.ActuaciAutomaticaAux(instancia, numEmpresa, codoperadoraccion: Expadjun.codsubusuor ?? 0, accion: Modelo.Auxiliar.HistorialCampos.ActuaciAutomaticaAux.TipoActuaciAuto.CrearAdjuntos)
                    .CrearActuacionAutomatica(Expadjun.INumExp, Expadjun.IYear);

                // This is the row count reported by the DAO Create alone. The properties and the
                // automatic action add nothing to it.
                return resultado;

            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Método que borra un adjunto histórico del expediente, según su clave primaria.
        /// </summary>
        /// <param name="Instancia">Instancia de la empresa</param>
        /// <param name="codExpediente">Código del expediente</param>
        /// <param name="ano">Año del expediente</param>
        /// <param name="linea">Línea del expediente</param>
        /// <param name="fecha">Fecha del expediente</param>
        public void borrarAdjuntoExpedientes(string instancia, int numEmpresa, Int32 codExpediente, Int32 ano, Int32 linea, DateTime fecha)
        {

            try
            {
                // No property cleanup happens here either; only the DAO row is removed.
                this.AdjuntosExpedientesDao.Remove(instancia, numEmpresa, codExpediente, ano, linea, fecha);
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Método que actualiza la ruta del documento de actuación de expedientes.
        /// </summary>
        /// <param name="instancia">Instancia de la empresa</param>
        /// <param name="codExpediente">Código del expediente</param>
        /// <param name="ano">Año del expediente</param>
        /// <param name="linea">Línea del expediente</param>
        /// <param name="fecha">Fecha del expediente</param>
        /// <param name="ruta">Ruta del documento de la actuación de expediente</param>
        public void actualizarAdjuntosExpedientes(string instancia, int numEmpresa, Int32 codExpediente, Int32 ano, Int32 linea, DateTime fecha, String ruta)
        {
            // This method has no try/catch, so DAO failures reach the caller without being logged
            // here.
            this.AdjuntosExpedientesDao.actualizarAdjuntosExpedientes(instancia, numEmpresa, codExpediente, ano, linea, fecha, ruta);
        }
        /// <summary>
        /// Actualiza la carpeta de los adjuntos del expediente indicados
        /// </summary>
        /// <param name="instancia">Instancia de la BBBD</param>
        /// <param name="numEmpresa">Número de la empresa</param>
        /// <param name="idadjun">Id del adjunto</param>
        /// <param name="tipo">1= Documento 2= Link</param>
        /// <param name="idcarpeta">Id de la carpeta a la que se va a mover los documentos</param>
        public void actualizarCarpetaAdjuntos(string instancia, int numEmpresa, int idadjun, string tipo, int? idcarpeta)
        {
            // No logging or wrapping is done here; exceptions pass straight through. The tipo
            // value is passed on unchanged as a string.
            AdjuntosExpedientesDao.actualizarCarpetaAdjuntos(instancia, numEmpresa, idadjun, tipo, idcarpeta);
        }

        /// <summary>
        /// Método que actualiza aquellos datos editables de un adjunto del expediente
        /// </summary>
        /// <param name="instancia">Instancia de la empresa</param>
        /// <param name="documento">Datos del documento a actualizar</param>
        public void actualizarAdjuntosExpedientes(string instancia, int numEmpresa, Expadjun documento, DateTime? nuevaFecha = null)
        {
            try
            {
                this.AdjuntosExpedientesDao.UpdateAdjunto(instancia, numEmpresa, documento, nuevaFecha);
                // The timestamp default is set before the origin default, but both run only after
                // UpdateAdjunto succeeds. The order between the two does not matter because they
                // are independent.
                documento.fechaHora = documento.fechaHora ?? documento.fecha; // Si no hay fechahora informada hay que informar el campo de forma predeterminada
                // Expediente attachments default to the docaccxp origin, whereas creation sets
                // origin 1.
                documento.idTablaOrigen = documento.idTablaOrigen ?? (short)Modelo.Servicios.ServicioPropiedadesAdjun.ServicioPropiedadesAdjun.tablaOrigenAdjun.expadjun;
                Modelo.Factorias.Servicios.ServicioPropiedadesAdjun.actualizarPropiedadesadjun(instancia, numEmpresa, documento);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                // The original error is kept only in the log. The caller sees this fixed message.
                throw new Exception("Error al actualizar un adjunto del expediente.");
            }
        }

        /// <summary>
        /// Método que devuelve un documento de expedientes a partir de la clave primaria
        /// </summary>
        /// <param name="instancia">Instancia de la empresa</param>
        /// <param name="codExpediente">Código del expediente</param>
        /// <param name="ano">Año del expediente</param>
        /// <param name="linea">Línea del expediente</param>
        /// <param name="fecha">Fecha del expediente</param>
        /// <returns>Información del documento</returns>
        public Expadjun buscarAdjuntoExpediente(string instancia, int numEmpresa, Int32 codExpediente, Int32 ano, Int32 linea, DateTime fecha)
        {
            try
            {
                // Lookup failures propagate with their original type after being logged.
                return this.AdjuntosExpedientesDao.Find(instancia, numEmpresa, codExpediente, ano, linea, fecha);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Método que devuelve un documento de expedientes a partir de la clave de su id de adjunto
        /// </summary>
        /// <param name="instancia">Instancia de la empresa</param>
        /// <param name="idAdjun">Id de adjunto</param>
        /// <returns>Expadjun</returns>
        public Expadjun buscarAdjuntoExpediente(string instancia, int numEmpresa, Int32 idAdjun)
        {
            try
            {
                // This is the id-based variant. Not found is not converted here; whatever the DAO
                // throws is rethrown.
                return this.AdjuntosExpedientesDao.Find(instancia, numEmpresa, idAdjun);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Método que crea un link en los clientes.
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="clilink"></param>
        public void crearLinkCliente(string instancia, int numEmpresa, cliprallink clilink)
        {
            try
            {
                // Creates the link row only. No properties are created and no automatic action is
                // recorded, unlike attachment creation.
                this.AdjuntosClientesDao.crearLink(instancia, numEmpresa, clilink);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Método que borra un link de cliente
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="codExpediente"></param>
        /// <param name="linea"></param>
        /// <param name="fecha"></param>
        public void borrarLinkCliente(string instancia, int numEmpresa, Int32 codExpediente, Int32 linea, DateTime fecha)
        {
            try
            {
                // Not-found is logged and rethrown with its own type, so callers can tell a
                // missing link from other errors.
                this.AdjuntosClientesDao.borrarLink(instancia, numEmpresa, codExpediente, linea, fecha);
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }


        /// <summary>
        /// Método que crea un link en los expedientes.
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="explink"></param>
        public void crearLinkExpedientes(string instancia, int numEmpresa, expprallink explink)
        {
            try
            {
                // Only the link row is written. The route and properties are not touched here.
                this.AdjuntosExpedientesDao.crearLink(instancia, numEmpresa, explink);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Método que actualiza un link en los expedientes.
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="explink"></param>
        public void actualizarLinkExpedientes(string instancia, int numEmpresa, expprallink explink)
        {
            try
            {
                // The update is forwarded unchanged; exceptions are logged and rethrown.
                this.AdjuntosExpedientesDao.actualizarLink(instancia, numEmpresa, explink);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Método que actualiza un link en los clientes.
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="explink"></param>
        public void actualizarLinkCliente(string instancia, int numEmpresa, expprallink explink)
        {
            try
            {
                // The client link update receives an expediente link object. It is forwarded as
                // is, and any mapping is left to the DAO.
                this.AdjuntosClientesDao.actualizarLink(instancia, numEmpresa, explink);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Método que actualiza la ruta del link.
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="exphistlink"></param>
        public void actualizarLinkActuacionExpediente(string instancia, int numEmpresa, expLink exphistlink)
        {
            try
            {
                // This updates the link of the actuación; the row key comes inside the object.
                AdjuntosHistorialExpedientesDao.actualizarLinkActuacion(instancia, numEmpresa, exphistlink);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Método que crea un link en el primer documento de la actuación.
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="exphistlink"></param>
        public void crearLinkActuacionExpediente(string instancia, int numEmpresa, expLink exphistlink)
        {
            try
            {
                // The link is created on the history of the expediente's actuación. Callers such
                // as CrearLink rely on this method for the insert.
                AdjuntosHistorialExpedientesDao.crearLinkActuacion(instancia, numEmpresa, exphistlink);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Método que borra un link del primer documento de una actuación de expediente.
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="inumexp"></param>
        /// <param name="ano"></param>
        /// <param name="lineaAct"></param>
        /// <param name="fechaAct"></param>
        /// <param name="linea"></param>
        /// <param name="fecha"></param>
        public void borrarLinkActuacionExpediente(string instancia, int numEmpresa, int inumexp, int ano, int lineaAct, DateTime fechaAct, int linea, DateTime fecha)
        {
            try
            {
                // All eight key values must match the stored link. The date parameters are
                // compared as full DateTime values by the DAO.
                AdjuntosHistorialExpedientesDao.borrarLinkActuacion(instancia, numEmpresa, inumexp, ano, lineaAct, fechaAct, linea, fecha);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Método que borra un link de expediente
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="codExpediente"></param>
        /// <param name="ano"></param>
        /// <param name="linea"></param>
        /// <param name="fecha"></param>
        public void borrarLinkExpedientes(string instancia, int numEmpresa, Int32 codExpediente, Int32 ano, Int32 linea, DateTime fecha)
        {

            try
            {
                // This is the same pattern as the other deletes: not-found and other failures are
                // both logged and rethrown unchanged.
                this.AdjuntosExpedientesDao.borrarLink(instancia, numEmpresa, codExpediente, ano, linea, fecha);
            }
            catch (InstanceNotFoundException e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Método que devuelve la relación de adjuntos de un expediente.
        /// </summary>
        /// <param name="instancia">Instancia de la empresa</param>
        /// <param name="codExpediente">Código del expediente</param>
        /// <param name="ano">Año del expediente</param>
        /// <returns>DataTable con los adjuntos encontrados</returns>
        public DataTable obtenerAdjuntosExpedientes(string instancia, int numEmpresa, int codExpediente, int ano) =>
            this.obtenerAdjuntosExpedientes(instancia, numEmpresa, codExpediente, ano, null);
        /// <summary>
        /// Método que devuelve la relación de adjuntos de un expediente.
        /// </summary>
        /// <param name="instancia">Instancia de la empresa</param>
        /// <param name="codExpediente">Código del expediente</param>
        /// <param name="ano">Año del expediente</param>
        /// <param name="idfaseseg">Id de la fase seguimiento</param>
        /// <returns>DataTable con los adjuntos encontrados</returns>
        public DataTable obtenerAdjuntosExpedientes(string instancia, int numEmpresa, int codExpediente, int ano, int? idfaseseg) => 
            obtenerAdjuntosExpedientes(instancia, numEmpresa,codExpediente, ano, idfaseseg, false, null);

        /// <summary>
        /// Método que devuelve la relación de adjuntos de un expediente.
        /// </summary>
        /// <param name="instancia">Instancia de la empresa</param>
        /// <param name="codExpediente">Código del expediente</param>
        /// <param name="ano">Año del expediente</param>
        /// <param name="idfaseseg">Id de la fase seguimiento</param>
        /// <param name="propiedadesAdjun">Propiedadesadjun</param>
        /// <returns>DataTable con los adjuntos encontrados</returns>
        public DataTable obtenerAdjuntosExpedientes(string instancia, int numEmpresa, int codExpediente, int ano, int? idfaseseg, bool propiedadesAdjun, Operador operador = null)
        {
            try
            {
                // The flag is looked up again on every call, so a change in the setting affects
                // the next listing without rebuilding the service.
                return this.AdjuntosExpedientesDao.obtenerAdjuntosExpedientes(instancia, numEmpresa, codExpediente, ano, this.docsMNactivado(instancia, numEmpresa), idfaseseg, propiedadesAdjun, operador: operador);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Método que devuelve la relación de adjuntos y actuaciones de un expediente.
        /// </summary>
        /// <param name="instancia">Instancia de la empresa</param>
        /// <param name="codExpediente">Código del expediente</param>
        /// <param name="ano">Año del expediente</param>
        /// <returns>DataTable con los adjuntos encontrados</returns>
        public DataTable obtenerAdjuntosExpedientesAndHistorial(string instancia, int numEmpresa, int codExpediente, int ano)
        {
            try
            {
                // Combines attachments and actuaciones in one table. Failures keep their type.
                return this.AdjuntosExpedientesDao.obtenerAdjuntosExpedientesAndHistorial(instancia, numEmpresa, codExpediente, ano);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Obtiene adjuntos de la fase del expediente
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="inumexp"></param>
        /// <param name="iyear"></param>
        /// <param name="idFase"></param>
        /// <param name="propiedadesAdjun"></param>
        /// <returns></returns>
        public DataTable ObtenerAdjuntosFase(string instancia, int numEmpresa, int inumexp, int iyear, int idFase, bool propiedadesAdjun = false)
        {
            try
            {
                // propiedadesAdjun defaults to false, so the extra property columns are only
                // included on request.
                return this.AdjuntosExpedientesDao.ObtenerAdjuntosFase(instancia, numEmpresa, inumexp, iyear, idFase, propiedadesAdjun);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Método que devuelve la relación de adjuntos de un expediente para cargarlo en el móvil.
        /// </summary>
        /// <param name="instancia">Instancia de la empresa</param>
        /// <param name="codExpediente">Código del expediente</param>
        /// <param name="ano">Año del expediente</param>
        /// <returns>DataTable con los adjuntos encontrados</returns>
        public DataTable obtenerAdjuntosExpedientesMovil(string instancia, int numEmpresa, int codExpediente, int ano)
        {
            try
            {
                // This listing is intended for the mobile view. No property or phase options are
                // passed.
                return this.AdjuntosExpedientesDao.obtenerAdjuntosExpedientesMovil(instancia, numEmpresa, codExpediente, ano);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Método que devuelve la relación de links de un expediente.
        /// </summary>
        /// <param name="instancia">Instancia de la empresa</param>
        /// <param name="codExpediente">Código del expediente</param>
        /// <param name="ano">Año del expediente</param>
        /// <returns>DataTable con los links encontrados</returns>
        public DataTable obtenerLinksExpedientes(string instancia, int numEmpresa, int codExpediente, int ano)
        {
            try
            {
                // Returns links only; attachments come from obtenerAdjuntosExpedientes.
                return this.AdjuntosExpedientesDao.obtenerLinksExpedientes(instancia, numEmpresa, codExpediente, ano);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Crea un link asociado a una actuación de expediente o cliente
        /// </summary>
        /// <param name="instancia">Instancia seleccionada</param>
        /// <param name="actuacion">Actuación a la que se le asociará el link</param>
        /// <param name="nombrelink">Nombre del link a asociar</param>
        /// <param name="titulolink">Título del link a asociar</param>
        public void CrearLink(string instancia, int numEmpresa, IActuacion actuacion, string nombrelink, string titulolink, string tipoDocLink = "")
        {
            //Creamos el Link si la actuación tenía link
            if (actuacion.conlink.HasValue ? actuacion.conlink == 1 : false)
            {
                // This is an exact type comparison, not an is-check. A subclass of segexp falls
                // through to the else branch, and the cast there throws InvalidCastException for
                // anything that is not a segcli.
                if (actuacion.GetType() == typeof(segexp))
                {
                    segexp seg = (segexp)actuacion;

                    expLink l = new expLink();
                    l.inumexp = seg.inumexp;
                    l.iyear = seg.iyear;
                    l.dfechaactuacion = seg.dfechaact;
                    l.lineaactuacion = seg.linea;
                    // Only the date part is stored, so the link date has no time of day. Two links
                    // created on the same day share the same date.
                    l.fechaLink = DateTime.Now.Date;
                    l.nombreLink = nombrelink;
                    l.titulo = titulolink;
                    l.tipodocumento = tipoDocLink;

                    // Insertamos y actualizamos la ruta del link a la ruta del expediente                
                    crearLinkActuacionExpediente(instancia, numEmpresa, l);

                }
                else//segcli
                {
                    // Every actuación that is not exactly a segexp is treated as a client
                    // actuación.
                    segcli seg = (segcli)actuacion;

                    clilink l = new clilink();
                    l.icodcli = seg.icodcli;
                    l.dfechaactuacion = seg.dfechaact;
                    l.lineaactuacion = seg.linea;
                    l.fechaLink = DateTime.Now.Date;
                    l.nombreLink = nombrelink;
                    l.titulo = titulolink;
                    l.tipodocumento = tipoDocLink;
                    // This call goes through a member that lives in another part of this partial
                    // class. Unlike the expediente branch, no route update is done in this method.
                    crearLinkActuacionCliente(instancia, numEmpresa, l);
                }
            }
        }

        /// <summary>
        /// Método que devuelve la relación de links del cliente.
        /// </summary>
        /// <param name="instancia">Instancia de la empresa</param>
        /// <param name="codCliente">Código del cliente</param>
        /// <returns>DataTable con los links encontrados</returns>
        public DataTable obtenerLinksCliente(string instancia, int numEmpresa, int codCliente)
        {
            try
            {
                // Lists every link of the client. Errors are rethrown unchanged.
                return this.AdjuntosClientesDao.obtenerLinks(instancia, numEmpresa, codCliente);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Obtiene el link del cliente
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="icodcli"></param>
        /// <param name="fechalink"></param>
        /// <param name="linealink"></param>
        /// <returns></returns>
        public DataTable obtenerLinkCliente(string instancia, int numEmpresa, int icodcli, DateTime fechalink, int linealink)
        {

            try
            {
                // The link is identified by client, link date and line.
                return AdjuntosClientesDao.obtenerLink(instancia, numEmpresa, icodcli, fechalink, linealink);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Obtiene el link del expediente
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="inumexp"></param>
        /// <param name="iyear"></param>
        /// <param name="fechalink"></param>
        /// <param name="linealink"></param>
        /// <returns></returns>
        public DataTable obtenerLinkExpediente(string instancia, int numEmpresa, int inumexp, int iyear, DateTime fechalink, int linealink)
        {
            try
            {
                // The expediente is identified by number and year, plus the link's date and line.
                return AdjuntosExpedientesDao.obtenerLinkExpediente(instancia, numEmpresa, inumexp, iyear, fechalink, linealink);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Obtiene el link de la actuación del expediente
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="inumexp"></param>
        /// <param name="ano"></param>
        /// <param name="lineaAct"></param>
        /// <param name="fechaAct"></param>
        /// <param name="linea"></param>
        /// <param name="fecha"></param>
        /// <returns></returns>
        public DataTable obtenerLinkActuacionExpediente(string instancia, int numEmpresa, int inumexp, int ano, int lineaAct, DateTime fechaAct, int linea, DateTime fecha)
        {
            try
            {
                // Both the actuación key and the link key are required to identify a single link.
                return AdjuntosHistorialExpedientesDao.obtenerLinkActuacion(instancia, numEmpresa, inumexp, ano, lineaAct, fechaAct, linea, fecha);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Método que obtiene los adjuntos de un expediente en su historial
        /// </summary>
        /// <param name="instancia">Instancia de la empresa</param>
        /// <param name="codExpediente">Código del expediente</param>
        /// <param name="iyear">Año del expediente</param>
        /// <param name="fecha">Fecha del expediente</param>
        /// <param name="linea">Línea del expediente</param>
        /// <param name="propiedadesAdjun">Propiedadesadjun</param>
        /// <param name="estandarizarCampos">Para reconvertir los campos de propiedadesAdjun a los campos estandar</param>
        /// <returns>DataTable con el adjunto encontrado</returns>
        public DataTable obtenerDocumentosHistorialExpedientes(string instancia, int numEmpresa, Int32 codExpediente, Int32 iyear, DateTime fecha, Int32 linea, bool propiedadesAdjun = true, bool estandarizarCampos = false, Operador operador = null)
        {
            try
            {
                // By default properties are included and the fields are not standardised, which
                // differs from the opportunity listing defaults.
                return this.DocumentosHistorialExpedientesDao.obtenerDocumentosHistorialExpedientes(instancia, numEmpresa, codExpediente, iyear, fecha, linea, propiedadesAdjun, estandarizarCampos, operador);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Método que obtiene los documentos digitalizados de las oportunidades.
        /// </summary>
        /// <param name="instancia">Instancia de la empresa</param>
        /// <param name="icodopor">Código de la oportunidad</param>
        /// <returns>DataTable con todos los documentos de la oportunidad que se le pasa</returns>
        public DataTable obtenerDocumentaciónOportunidad(string instancia, int numEmpresa, int icodopor)
        {
            try
            {
                // Any error is replaced by a generic exception. The original appears only in the
                // log.
                return OportunidadesDao.obtenerDocumentaciónOportunidad(instancia, numEmpresa, icodopor);
            }
            catch (Exception e) 
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al obtener la documentación de las oportunidades");
            }
        }
        /// <summary>
        /// Obtiene los documentos de la oportunidad indicada.
        /// </summary>
        /// <param name="instancia">Instancia de la empresa</param>
        /// <param name="numEmpresa">Número de la empresa</param>
        /// <param name="icodopor">ID de la oportunidad</param>
        /// <param name="propiedadesAdjun">Propiedadesadjun</param>
        /// <param name="estandarizarCampos">Bool</param>
        /// <returns>Documentos encontrados</returns>
        public DataTable obtenerDocumentosOportunidades(string instancia, int numEmpresa, Int32 icodopor, bool propiedadesAdjun = false, bool estandarizarCampos = false)
        {
            try
            {
                // By default neither properties nor standardised fields are returned. Errors keep
                // their type.
                return OportunidadesDao.obtenerDocumentosOportunidades(instancia, numEmpresa, icodopor, propiedadesAdjun, estandarizarCampos);
            }
            catch(Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Método que devuelve un documento de oportunidad dada su clave primaria.
        /// </summary>
        /// <param name="instancia">Instancia de la empresa</param>
        /// <param name="numEmpresa">Número de la empresa</param>
        /// <param name="icodopor">Código de la oportunidad</param>
        /// <param name="linea">Línea del documento</param>
        /// <returns>Documento solicitado</returns>
        public opordcto buscarDocumentoOportunidades(string instancia, int numEmpresa, Int32 icodopor, Int32 linea)
        {
            // Named arguments are needed here: the private overload's first optional parameter is
            // id, so passing the values by position would treat icodopor as an id.
            return this.BuscarDocumentoOportunidad(instancia, numEmpresa, icodopor: icodopor, linea: linea);
        }
        /// <summary>
        /// Busca un documento por id
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="idDocumento"></param>
        /// <returns></returns>
        public opordcto BuscarDocumentoOportunidad(string instancia, int numEmpresa, int idDocumento)
        {
            // Searches by id only, so the key parameters stay null.
            return this.BuscarDocumentoOportunidad(instancia, numEmpresa, id: idDocumento);
        }

        /// <summary>
        /// Busca el documento de la oportunidad por id o por la clave primaria
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="icodopor"></param>
        /// <param name="linea"></param>
        /// <returns></returns>
        private opordcto BuscarDocumentoOportunidad(string instancia, int numEmpresa, int? id = null, int? icodopor = null, int? linea = null)
        {
            try
            {
                // When an id is given, it wins and the key values are ignored. Otherwise icodopor
                // and linea are passed as they are, even when null.
                if (id.HasValue)
                    return this.OportunidadesDao.buscarDocumento(instancia, numEmpresa, id: id);
                else
                    return this.OportunidadesDao.buscarDocumento(instancia, numEmpresa, icodopor: icodopor, linea: linea);
            }
            catch (InstanceNotFoundException noExiste)
            {
                LogManager.RecordMessage(noExiste.ToString(), LogManager.MessageType.ERROR, instancia, "");
                // Not-found becomes a plain Exception with this message. The two public lookups
                // both inherit this behaviour.
                throw new Exception("Documento no encontrado");
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al buscar un documento de oportunidad");
            }
        }

        /// <summary>
        /// Método que actualiza aquellos datos editables de un documento de oportunidades
        /// </summary>
        /// <param name="instancia">Instancia de la empresa</param>
        /// <param name="documento">Datos del documento a actualizar</param>
        public void actualizarDocumentoOportunidades(string instancia, int numEmpresa, opordcto documento, DateTime? nuevaFecha = null)
        {
            try
            {
                // The DAO update comes first. If it throws, the properties are left untouched.
                this.OportunidadesDao.UpdateDocumento(instancia, numEmpresa, documento, nuevaFecha);
                // Opportunity documents only get a default origin table. No fechaHora default is
                // applied here, unlike the other update methods.
                documento.idTablaOrigen = documento.idTablaOrigen ?? (short)Modelo.Servicios.ServicioPropiedadesAdjun.ServicioPropiedadesAdjun.tablaOrigenAdjun.opordcto;
                Factorias.Servicios.ServicioPropiedadesAdjun.actualizarPropiedadesadjun(instancia, numEmpresa, documento);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al actualizar un documento de la oportunidad.");
            }
        }

        /// <summary>
        /// Método que borra un adjunto de Oportunidad Predefinida, según su clave primaria.
        /// </summary>
        /// <param name="Instancia">Instancia de la empresa</param>
        /// <param name="icod">Código de la Oportuidad</param>
        /// <param name="linea">Línea del expediente</param>
        /// <param name="fecha">Fecha del expediente</param>
        public void BorrarAdjuntoOporPredef(string instancia, int numEmpresa, Int32 icod, Int32 linea, DateTime fecha)
        {
            try
            {
                // The key is passed together with a fixed value and the date. No properties are
                // deleted here.
                AdjuntosTablaAttachDao.Remove(instancia, numEmpresa, icod, linea, 6, fecha);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                // Any failure, including a missing row, reaches the caller only as this generic
                // message.
                throw new Exception("Error al eliminar el adjunto de la oportunidad predefinida");
            }
        }

        /// <summary>
        /// Método que devuelve un adjunto de oportunidades buscado por su clave primaria
        /// </summary>
        /// <param name="instancia">Instancia de la empresa</param>
        /// <param name="numEmpresa"></param>
        /// <param name="icodopor"></param>
        /// <param name="linea"></param>
        /// <returns></returns>
        public oporadjun buscarAdjuntoOportunidades(string instancia, int numEmpresa, int icodopor, int linea)
        {
            try
            {
                // The key-based lookup throws on not-found, while the id-based overload returns
                // null instead.
                return this.OportunidadesDao.buscarAdjunto(instancia, numEmpresa, icodopor, linea);
            }
            catch (InstanceNotFoundException noExiste)
            {
                LogManager.RecordMessage(noExiste.ToString(), LogManager.MessageType.ERROR, instancia, "");
                // Not-found becomes a plain Exception; the original type is lost.
                throw new Exception("Adjunto no encontrado");
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al buscar un adjunto de oportunidad");
            }
        }


        /// <summary>
        /// Método que devuelve un adjunto de oportunidades buscado por su id
        /// </summary>
        /// <param name="instancia">Instancia de la empresa</param>
        /// <param name="numEmpresa"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public oporadjun buscarAdjuntoOportunidades(string instancia, int numEmpresa, int id)
        {
            try
            {
                oporadjun adjun= this.OportunidadesDao.buscarAdjunto(instancia, numEmpresa, id);                
                return adjun;
            }
            catch (Exception e)
            {
                // This message is spelled without an accent, unlike the other log messages.
                // Anything that searches the log text must match both spellings.
                LogManager.RecordMessage("Excepcion no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                // Any failure, including not found, is logged and turned into a null return.
                // Unlike the key-based overload, this one never throws, so callers must check for
                // null.
                return null;
            }
        }

        /// <summary>
        /// Método que actualiza aquellos datos editables de un adjunto de oportunidades
        /// </summary>
        /// <param name="instancia">Instancia de la empresa</param>
        /// <param name="documento">Datos del documento a actualizar</param>
        public void actualizarAdjuntoOportunidades(string instancia, int numEmpresa, oporadjun documento, DateTime? nuevaFecha = null)
        {
            try
            {
                this.OportunidadesDao.UpdateAdjunto(instancia, numEmpresa, documento, nuevaFecha);
                // Defaults are applied only when the values are missing, and only after the DAO
                // update has succeeded.
                documento.idTablaOrigen = documento.idTablaOrigen ?? (short)Modelo.Servicios.ServicioPropiedadesAdjun.ServicioPropiedadesAdjun.tablaOrigenAdjun.oporadjun; 
                // The timestamp falls back to the document date when no time was provided.
                documento.fechaHora = documento.fechaHora ?? documento.fecha; // Si no hay fechahora informada hay que informar el campo de forma predeterminada
                Factorias.Servicios.ServicioPropiedadesAdjun.actualizarPropiedadesadjun(instancia, numEmpresa, documento);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al actualizar un adjunto de la oportunidad.");
            }
        }
    }
}
