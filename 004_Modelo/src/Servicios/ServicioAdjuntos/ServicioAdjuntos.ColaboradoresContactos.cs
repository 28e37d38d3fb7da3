using System;
using Modelo.Entidades;
using Modelo.Entidades.Generic.UsuX;
using Modelo.Factorias;
using Modelo.Logs;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using System.Data;
using System.Management.Instrumentation;
using System.IO;
using Modelo.Conversores;
using Modelo.Entidades.Generic;
using Modelo.DAOs.AdjuntosHistorialExpedientesDao;
using Modelo.Servicios.ServicioClientes;
using Modelo.Entidades.KeyManager;
using Modelo.Configuracion;
using Modelo.DAOs.DatosSocialesDao;
using Modelo.DAOs.AdjuntosTablaAttachDao;
using Modelo.DAOs.AdjuntosTablaPersXadjDao;

namespace Modelo.Servicios.ServicioAdjuntos
{
    public partial class ServicioAdjuntos
    {
        #region Historial de Expedientes

        /// <summary>
        /// Permite buscar un adjunto en la tabla EXPIMAGE
        /// </summary>
        /// <param name="instancia">Instancia origen</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="clave">Clave de la actuación a buscar</param>
        public expimage buscarAdjuntoHistorialExpediente(string instancia, int numEmpresa, Key<expimage> clave)
        {
            // The typed key is converted to its untyped Key form and resolved by the overload
            // below.
            return buscarAdjuntoHistorialExpediente(instancia, numEmpresa, clave.ConvertToKey());
        }

        /// <summary>
        /// Permite buscar un adjunto en la tabla EXPIMAGE
        /// </summary>
        /// <param name="instancia">Instancia origen</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="claveExpimage">Clave de la actuación a buscar</param>
        public expimage buscarAdjuntoHistorialExpediente(string instancia, int numEmpresa, Key claveExpimage)
        {
            try
            {
                return AdjuntosHistorialExpedientesDao.Find(instancia, numEmpresa, claveExpimage);
            }
            catch (InstanceNotFoundException exc)
            {
                LogManager.RecordMessage(exc.ToString(), LogManager.MessageType.ERROR, instancia);
                // The not-found case is rethrown as a generic Exception carrying only a message.
                // The original exception is kept only in the log, so callers cannot tell the two
                // failures apart by type.
                throw new Exception("Adjunto no encontrado");
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al buscar un adjunto de historial de expedientes");
            }
        }

        /// <summary>
        /// Permite actualizar un adjunto de la tabla EXPIMAGE
        /// </summary>
        /// <param name="instancia">Instancia origen</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="documento">Documento actualizado (con sus nuevos datos)</param>
        public void actualizarAdjuntoHistorialExpediente(string instancia, int numEmpresa, expimage documento, DateTime? nuevaFecha = null)
        {
            try
            {
                //primero en la tabla de expimage
                AdjuntosHistorialExpedientesDao.Update(instancia, numEmpresa, documento, nuevaFecha);

                //segundo en la tabla de propiedadesadjun
                documento.fechaHora = documento.fechaHora ?? documento.fecha;
                documento.idTablaOrigen = documento.idTablaOrigen ?? (short)Modelo.Servicios.ServicioPropiedadesAdjun.ServicioPropiedadesAdjun.tablaOrigenAdjun.expimage;
                Factorias.Servicios.ServicioPropiedadesAdjun.actualizarPropiedadesadjun(instancia, numEmpresa, documento);

            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al actualizar un adjunto del historial del expediente.");
            }
        }

        /// <summary>
        /// Permite buscar los adjuntos de la tabla EXPIMAGE para una actuación de expediente
        /// </summary>
        /// <param name="instancia">Instancia origen</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="codExpediente">Código de la actuación a buscar</param>
        /// <param name="ano">Año de la actuación a buscar</param>
        /// <param name="fecha">Fecha de la actuación a buscar</param>
        /// <param name="linea">Línea de la actuación a buscar</param>
        public DataTable obtenerAdjuntosYDocumentosActuacionExpediente(string instancia, int numEmpresa, int codExpediente, int ano, DateTime fecha, int linea)
        {
            try
            {
                return AdjuntosHistorialExpedientesDao.obtenerAdjuntosYDocumentosActuacion(instancia, numEmpresa, codExpediente, ano, fecha, linea);
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
                // The plain throw keeps the original exception and its stack, unlike the methods
                // that wrap the error into a new Exception.
                throw;
            }
        }


        /// <summary>
        /// Permite buscar los links asociados a una línea en tabla EXPIMAGE para una actuación de expediente
        /// </summary>
        /// <param name="instancia">Instancia origen</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="inumexp">Código de la actuación a buscar</param>
        /// <param name="iyear">Año de la actuación a buscar</param>
        /// <param name="fecha">Fecha de la actuación a buscar</param>
        /// <param name="linea">Línea de la actuación a buscar</param>
        public DataTable obtenerLinksActuacionExpediente(string instancia, int numEmpresa, int inumexp, int iyear, DateTime fecha, int linea)
        {
            try
            {
                return AdjuntosHistorialExpedientesDao.obtenerLinksActuacion(instancia, numEmpresa, inumexp, iyear, fecha, linea);
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        /// <summary>
        /// Busca el nombre del subdirectorio con formato añomesMes en el que se ubicará el adjunto
        /// </summary>
        public string obtenerSubdirectorioAnhoMes()
        {
            // The folder name is the year followed by the lowercase abbreviated month name in the
            // current culture, for example 2024 and "mar" become "2024mar". Because the month
            // depends on culture, the name can differ between servers. The year and the month are
            // read with two separate DateTime.Now calls.
            return DateTime.Now.Year + DateTime.Now.ToString("MMM").ToLower();
        }

        /// <summary>
        /// Busca el nombre del subdirectorio en el que se ubicará el adjunto
        /// </summary>
        public string obtenerSubdirectorioExpediente(string instancia, int numEmpresa, int inumexp, int ano)
        {
            DirectorioFicha directorioFicha = this.buscarDirectorioficha(instancia, numEmpresa, DirectorioFicha.ETipoFicha.Expediente, inumexp, ano);

            // A directory configured in the record's DirectorioFicha wins over the derived one. A
            // null ficha, or a blank directorio, falls through to the derived path.
            if (!string.IsNullOrWhiteSpace(directorioFicha?.directorio))
                return directorioFicha.directorio;

            expedien expediente = Factorias.Servicios.ServicioExpedientes.buscarExpediente(instancia, numEmpresa, inumexp, ano);

            // An expediente with no client (null or -1) goes into the year-month folder instead of
            // a client folder.
            if (expediente.codcliente == null || expediente.codcliente == -1)
                return obtenerSubdirectorioAnhoMes();
            else
            {
                // If the client is not found, its name is null here, and what follows depends on
                // how corregirNombre treats it.
                string codcliente = Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, (int)expediente.codcliente)?.snombrecli;
                // For example, an expediente with year 2023 and number 15 gives "Exp202315", and
                // with client "Perez" the path is "Perez\Exp202315\".
                string subcarpeta = $"Exp{expediente.iyear}{expediente.expediente}";
                codcliente = Ficheros.corregirNombre(codcliente);
                // The backslash separator is omitted when the corrected client name is empty, so
                // the result is only the Exp folder. The path always ends in a backslash.
                return codcliente + (codcliente == string.Empty ? "" : "\\") + subcarpeta + "\\";
            }
        }
        #endregion
        #region Datos Sociales
        /// <summary>
        /// Permite crear un adjunto en la tabla socieAdjuntos
        /// </summary>
        /// <param name="instancia">Instancia origen</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="adjunto">Documento a almacenar en la bbdd</param>
        public int crearAdjuntoDatSociales(string instancia, int numEmpresa, socieAdjuntos adjunto)
        {
            try
            {
                //primero en la tabla de socieAdjuntos
                AdjuntosDatosSociales.CrearAdjunto(instancia, numEmpresa, adjunto);

                //segundo en la tabla de propiedadesadjun
                adjunto.idAdjun = adjunto.id;
                // Origin table 21 identifies socieAdjuntos in propiedadesadjun.
                // borrarAdjuntoDatSociales and actualizarAdjuntoDatSociales use the same value, so
                // all three must agree.
                adjunto.idTablaOrigen = 21; //EN LA tabla de origenes estará en la fila 21 id=1
                adjunto.tipoRuta = ObtenerConfiguracion.TipoRutaDefecto(instancia);
                // This returns the result of the properties creation, not the socieAdjuntos id.
                return Factorias.Servicios.ServicioPropiedadesAdjun.crearPropiedadesadjun(instancia, numEmpresa, adjunto);
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al crear un adjunto de datos sociales");
            }
        }

        /// <summary>
        /// Permite eliminar un adjunto de la tabla socieAdjuntos
        /// </summary>
        /// <param name="instancia">Instancia origen</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="id">id del adjunto a eliminar en tabla socieAdjunto</param>
        public void borrarAdjuntoDatSociales(string instancia, int numEmpresa, int id)
        {
            try
            {
                //primero en la tabla de socieAdjuntos
                AdjuntosDatosSociales.EliminarAdjunto(instancia, numEmpresa, id);

                //segundo en la tabla de propiedadesadjun
                Factorias.Servicios.ServicioPropiedadesAdjun.eliminarPropiedadesadjunPorOrigen(instancia, numEmpresa, id, 21);
            }
            catch (InstanceNotFoundException exc)
            {
                LogManager.RecordMessage(exc.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Adjunto de datos sociales no encontrado");
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al borrar un adjunto de datos sociales");
            }
        }

        /// <summary>
        /// Permite buscar los adjuntos de la tabla socieAdjuntos
        /// </summary>
        /// <param name="instancia">Instancia origen</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="codigo">origen del Adjunto</param>
        public DataTable obtenerAdjuntosDatosSociales(string instancia, int numEmpresa, int codigo, int linea, TipoAdjDatosSoc tipo)
        {
            try
            {
                return AdjuntosDatosSociales.obtenerAdjuntosDatosSociales(instancia, numEmpresa, codigo, linea, (int)tipo);
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        /// <summary>
        /// Permite buscar un adjunto de datos sociales
        /// </summary>
        /// <param name="instancia">Instancia origen</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="id">identificador</param>
        public socieAdjuntos buscarAdjuntoDatSociales(string instancia, int numEmpresa, int id)
        {
            try
            {
                return AdjuntosDatosSociales.buscarAdjunto(instancia, numEmpresa, id);
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        /// <summary>
        /// Permite actualizar un adjunto de datos sociales en la tabla socieAdjuntos
        /// </summary>
        /// <param name="instancia">Instancia origen</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="adjunto">Documento actualizado (con sus nuevos datos)</param>
        public void actualizarAdjuntoDatSociales(string instancia, int numEmpresa, socieAdjuntos adjunto)
        {
            try
            {
                //primero en la tabla de socieAdjuntos
                AdjuntosDatosSociales.actualizarAdjunto(instancia, numEmpresa, adjunto);

                //segundo en la tabla de propiedadesadjun
                adjunto.idTablaOrigen = 21; //EN LA tabla de origenes estará en la fila 21 id=1
                Factorias.Servicios.ServicioPropiedadesAdjun.actualizarPropiedadesadjun(instancia, numEmpresa, adjunto);
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }
        #endregion
        #region Adjuntos Contrarios

        /// <summary>
        /// Permite buscar un adjunto en la tabla contadjun
        /// </summary>
        /// <param name="instancia">Instancia origen</param>
        /// <param name="numEmpresa">Número de empresa</param>
        public contadjun buscarAdjuntoContrario(string instancia, int numEmpresa, int id)
        {
            try
            {
                return FactoriaDAOs.AdjuntosContrariosDAO.buscarAdjuntoContrario(instancia, numEmpresa, id);
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }
        #endregion
        #region Adjuntos Attach

        /// <summary>
        /// Buscar el adjunto que se localiza tanto en la tabla de attach como de propiedadesadjun
        /// </summary>
        public attach buscarAdjuntoTablaAttach(string instancia, int numEmpresa, int id)
        {
            try
            {
                return FactoriaDAOs.AdjuntosTablaAttachDAO.buscarAdjuntoAttach(instancia, numEmpresa, id);
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        /// <summary>
        /// Actualiza el registro del documento en las tablas de attach y propiedadesadjun
        /// </summary>
        public void actualizarAdjuntoTablaAttach(string instancia, int numEmpresa, attach adjunto, DateTime? nuevaFecha = null)
        {
            try
            {
                FactoriaDAOs.AdjuntosTablaAttachDAO.actualizarAdjuntoAttach(instancia, numEmpresa, adjunto, nuevaFecha);
                // Origin table 22 marks attach-table documents in propiedadesadjun. Every attach
                // creation method sets the same value.
                adjunto.idTablaOrigen = 22; //EN LA tabla de origenes estará en la fila 22 id=1
                Factorias.Servicios.ServicioPropiedadesAdjun.actualizarPropiedadesadjun(instancia, numEmpresa, adjunto);
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }


        #endregion
        #region Colaboradores

        /// <summary>
        /// Permite actualizar un adjunto de la tabla contadjun
        /// </summary>
        /// <param name="instancia">Instancia origen</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="adjunto">Documento actualizado (con sus nuevos datos)</param>
        public void actualizarAdjuntoContrario(string instancia, int numEmpresa, contadjun adjunto)
        {
            try
            {
                FactoriaDAOs.AdjuntosContrariosDAO.actualizarAdjuntoContrario(instancia, numEmpresa, adjunto);
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        /// <summary>
        /// Busca el nombre del subdirectorio en el que se ubicará el adjunto
        /// </summary>
        public string obtenerSubdirectorioColaborador(string instancia, int numEmpresa, int icodcolab)
        {
            colabora colaborador=Factorias.Servicios.ServicioColaboradores.buscarColaborador(instancia, numEmpresa, icodcolab);
            // A missing colaborador passes a null name to obtenerSubdirectorioPorNombre.
            return obtenerSubdirectorioPorNombre(instancia, numEmpresa, colaborador?.snombrecol);
        }

        /// <summary>
        /// Permite crear un adjunto en la tabla attach
        /// </summary>
        /// <param name="instancia">Instancia origen</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="adjunto">Documento a almacenar en la bbdd</param>
        public int crearAdjuntoColaborador(string instancia, int numEmpresa, attach adjunto)
        {
            try
            {
                // Colaboradores use attach tipo 1, and the delete and list methods for
                // colaboradores pass the same value.
                adjunto.tipo = 1;
                AdjuntosTablaAttachDao.Create(instancia, numEmpresa, adjunto);
                adjunto.idTablaOrigen = 22;
                adjunto.tipoRuta = ObtenerConfiguracion.TipoRutaDefecto(instancia);
                Factorias.Servicios.ServicioPropiedadesAdjun.crearPropiedadesadjun(instancia, numEmpresa, adjunto);
                return adjunto.idAdjun;
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al crear un adjunto de colaborador");
            }
        }

        /// <summary>
        /// Permite eliminar un adjunto de la tabla attach
        /// </summary>
        /// <param name="instancia">Instancia origen</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="codcolab">Código del colaborador</param>
        /// <param name="linea">Línea Attach</param>
        /// <param name="fecha">Fecha del docuemnto</param> 
        public void borrarAdjuntoColaborador(string instancia, int numEmpresa, int codcolab, int linea, DateTime fecha)
        {
            try
            {
                // Only the attach row is removed. No propiedadesadjun cleanup happens here, unlike
                // borrarAdjuntoDatSociales.
                AdjuntosTablaAttachDao.Remove(instancia, numEmpresa, codcolab, linea, 1, fecha);
            }
            catch (InstanceNotFoundException exc)
            {
                LogManager.RecordMessage(exc.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Adjunto de colaborador no encontrado");
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al borrar un adjunto de colaborador");
            }
        }

        /// <summary>
        /// Permite buscar los adjuntos de la tabla attach para un colaborador
        /// </summary>
        /// <param name="instancia">Instancia origen</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="codcolab">Código del colaborador buscado</param>
        public DataTable obtenerAdjuntosColaborador(string instancia, int numEmpresa, int codcolab, bool propiedadesAdjun = false, bool estandarizarNombres = false)
        {
            try
            {
                return AdjuntosTablaAttachDao.obtenerAdjuntosAttach(instancia, numEmpresa, codcolab, 1, propiedadesAdjun, estandarizarNombres);
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }
        #endregion
        #region Contactos

        /// <summary>
        /// Busca el nombre del subdirectorio en el que se ubicará el adjunto
        /// </summary>
        public string obtenerSubdirectorioContacto(string instancia, int numEmpresa, int icodcli)
        {
            // Unlike the colaborador case, a null contact here throws before any name is read.
            string nombreContacto = Factorias.Servicios.ServicioContactos.buscarContacto(instancia, numEmpresa, icodcli, true).nombre;
            return obtenerSubdirectorioPorNombre(instancia, numEmpresa, nombreContacto);
        }

        /// <summary>
        /// Permite crear un adjunto en la tabla attach para un contacto
        /// </summary>
        /// <param name="instancia">Instancia origen</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="adjunto">Documento a almacenar en la bbdd</param>
        public int crearAdjuntoContacto(string instancia, int numEmpresa, attach adjunto)
        {
            try
            {
                // Contactos use attach tipo 2, which the delete, list and mobile list methods also
                // use.
                adjunto.tipo = 2;
                // Here idTablaOrigen is set before Create, unlike the other attach creators, which
                // set it afterwards. Either way it is 22 when the properties row is created.
                adjunto.idTablaOrigen = 22;

                AdjuntosTablaAttachDao.Create(instancia, numEmpresa, adjunto);
                adjunto.tipoRuta = ObtenerConfiguracion.TipoRutaDefecto(instancia);
                Factorias.Servicios.ServicioPropiedadesAdjun.crearPropiedadesadjun(instancia, numEmpresa, adjunto);
                return adjunto.idAdjun;
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al crear un adjunto de contacto");
            }
        }

        /// <summary>
        /// Permite eliminar un adjunto de la tabla attach para un contacto
        /// </summary>
        /// <param name="instancia">Instancia origen</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="codcolab">Código del Contacto</param>
        /// <param name="linea">Línea Attach</param>
        /// <param name="fecha">Fecha del docuemnto</param> 
        public void borrarAdjuntoContacto(string instancia, int numEmpresa, int codcolab, int linea, DateTime fecha)
        {
            try
            {
                AdjuntosTablaAttachDao.Remove(instancia, numEmpresa, codcolab, linea, 2, fecha);
            }
            catch (InstanceNotFoundException exc)
            {
                LogManager.RecordMessage(exc.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Adjunto de contacto no encontrado");
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al borrar un adjunto de contacto");
            }
        }

        public DataTable obtenerAdjuntosContactoMovil(string instancia, int numEmpresa, int codcontacto)
        {
            try
            {
                return AdjuntosTablaAttachDao.obtenerAdjuntosAttachMovil(instancia, numEmpresa, codcontacto, 2);
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        /// <summary>
        /// Permite buscar los adjuntos de la tabla attach para un contacto
        /// </summary>
        /// <param name="instancia">Instancia origen</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="codcontacto">Código del contacto buscado</param>
        public DataTable obtenerAdjuntosContacto(string instancia, int numEmpresa, int codcontacto, bool propiedadesAdjun = false, bool estandarizarNombres = false)
        {
            try
            {
                return AdjuntosTablaAttachDao.obtenerAdjuntosAttach(instancia, numEmpresa, codcontacto, 2, propiedadesAdjun, estandarizarNombres);
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }
        #endregion    
        #region Organismos

        /// <summary>
        /// Busca el nombre del subdirectorio con de esta forma: añomesMes/nombreOrganismo en el que se ubicará el adjunto
        /// </summary>
        public string obtenerSubdirectorioOrganismo(string instancia, int numEmpresa, int codorgan)
        {
            organism organismo =Factorias.Servicios.ServicioOrganismos.buscarOrganismo(instancia, numEmpresa, codorgan);
            // Organismo folders nest under the current year-month, for example
            // "2024mar\NombreOrganismo". Path.Combine drops the first part if the second one is
            // rooted.
            return Path.Combine(obtenerSubdirectorioAnhoMes(), obtenerSubdirectorioPorNombre(instancia, numEmpresa, organismo.nombre));
        }

        /// <summary>
        /// Permite crear un adjunto en la tabla attach para un organismo
        /// </summary>
        /// <param name="instancia">Instancia origen</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="adjunto">Documento a almacenar en la bbdd</param>
        public int crearAdjuntoOrganismo(string instancia, int numEmpresa, attach adjunto)
        {
            try
            {
                // Organismos use attach tipo 4, which borrarAdjuntoOrganismo and
                // obtenerAdjuntosOrganismo also pass.
                adjunto.tipo = 4;
                AdjuntosTablaAttachDao.Create(instancia, numEmpresa, adjunto);
                adjunto.idTablaOrigen = 22;
                adjunto.tipoRuta = ObtenerConfiguracion.TipoRutaDefecto(instancia);
                Factorias.Servicios.ServicioPropiedadesAdjun.crearPropiedadesadjun(instancia, numEmpresa, adjunto);
                return adjunto.idAdjun;
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al crear un adjunto de organismo");
            }
        }

        /// <summary>
        /// Permite eliminar un adjunto de la tabla attach para un organismo
        /// </summary>
        /// <param name="instancia">Instancia origen</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="codcolab">Código del organismo</param>
        /// <param name="linea">Línea Attach</param>
        /// <param name="fecha">Fecha del docuemnto</param> 
        public void borrarAdjuntoOrganismo(string instancia, int numEmpresa, int codcolab, int linea, DateTime fecha)
        {
            try
            {
                AdjuntosTablaAttachDao.Remove(instancia, numEmpresa, codcolab, linea, 4, fecha);
            }
            catch (InstanceNotFoundException exc)
            {
                LogManager.RecordMessage(exc.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Adjunto de organismo no encontrado");
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al borrar un adjunto de organismo");
            }
        }

        /// <summary>
        /// Permite buscar los adjuntos de la tabla attach para un organismo
        /// </summary>
        /// <param name="instancia">Instancia origen</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="codcolab">Código del organismo buscado</param>
        public DataTable obtenerAdjuntosOrganismo(string instancia, int numEmpresa, int codcolab, bool propiedadesAdjun = false, bool estandarizarCampos = false)
        {
            try
            {
                return AdjuntosTablaAttachDao.obtenerAdjuntosAttach(instancia, numEmpresa, codcolab, 4, propiedadesAdjun, estandarizarCampos);
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }
        #endregion
        #region Inmobiliarias

        /// <summary>
        /// Busca el nombre del subdirectorio con de esta forma: añomesMes/nombreInmobiliaria en el que se ubicará el adjunto
        /// </summary>
        public string obtenerSubdirectorioInmobiliaria(string instancia, int numEmpresa, int codInmobiliaria)
        {
            // Inmobiliarias are looked up as personal file 5, which is the same value the
            // inmobiliaria delete method passes as the attach tipo.
            persoX inmobiliaria = Factorias.Servicios.ServicioFicherosPersonales.buscarFicheroPersonal(instancia, numEmpresa, codInmobiliaria, 5);
            return Path.Combine(obtenerSubdirectorioAnhoMes(), obtenerSubdirectorioPorNombre(instancia, numEmpresa, inmobiliaria.Perso1));
        }

        /// <summary>
        /// Permite crear un adjunto en la tabla attach para un inmobiliaria
        /// </summary>
        /// <param name="instancia">Instancia origen</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="adjunto">Documento a almacenar en la bbdd</param>
        public int crearAdjuntoInmobiliaria(string instancia, int numEmpresa, attach adjunto)
        {
            try
            {
                // Inmobiliarias are created with tipo 9, which obtenerAdjuntosInmobiliaria also
                // passes, but borrarAdjuntoInmobiliaria passes 5 to the DAO.
                return crearAdjuntoAttach(instancia, numEmpresa, adjunto, 9);
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al crear un adjunto de inmobiliaria");
            }
        }

        /// <summary>
        /// Permite crear un adjunto en la tabla attach para una promotora
        /// </summary>
        /// <param name="instancia">Instancia origen</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="adjunto">Documento a almacenar en la bbdd</param>
        public int crearAdjuntoPromotora(string instancia, int numEmpresa, attach adjunto)
        {
            try
            {
                // Promotoras are stored with tipo 8, which is the same value
                // crearAdjuntoFicheroPersonal derives for fichero 3.
                return crearAdjuntoAttach(instancia, numEmpresa, adjunto, 8);
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al crear un adjunto de promotora");
            }
        }

        /// <summary>
        /// This is the shared creation path for attach-based records. The attach row is written
        /// first, and the properties row is written only if that succeeds; a failure in the second
        /// step leaves the attach row already created. The return value is idAdjun as it stands
        /// after both calls.
        /// </summary>
        private int crearAdjuntoAttach(string instancia, int numEmpresa, attach adjunto, int tipo)
        {
            adjunto.tipo = tipo;
            AdjuntosTablaAttachDao.Create(instancia, numEmpresa, adjunto);
            adjunto.idTablaOrigen = 22;
            adjunto.tipoRuta = ObtenerConfiguracion.TipoRutaDefecto(instancia);
            Factorias.Servicios.ServicioPropiedadesAdjun.crearPropiedadesadjun(instancia, numEmpresa, adjunto);
            return adjunto.idAdjun;
        }

        /// <summary>
        /// Permite eliminar un adjunto de la tabla attach para un inmobiliaria
        /// </summary>
        /// <param name="instancia">Instancia origen</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="codinmobiliaria">Código de la actuación a buscar</param>
        /// <param name="linea">Línea Attach</param>
        /// <param name="fecha">Fecha del docuemnto</param> 
        public void borrarAdjuntoInmobiliaria(string instancia, int numEmpresa, int codinmobiliaria, int linea, DateTime fecha)
        {
            try
            {
                AdjuntosTablaAttachDao.Remove(instancia, numEmpresa, codinmobiliaria, linea, 5, fecha);
            }
            catch (InstanceNotFoundException exc)
            {
                LogManager.RecordMessage(exc.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Adjunto de inmobiliaria no encontrado");
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al borrar un adjunto de inmobiliaria");
            }
        }

        /// <summary>
        /// Permite buscar los adjuntos de la tabla attach para una inmobiliaria
        /// </summary>
        /// <param name="instancia">Instancia origen</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="codInmobiliaria">Código de la inmobiliaria buscada</param>
        public DataTable obtenerAdjuntosInmobiliaria(string instancia, int numEmpresa, int codInmobiliaria, bool propiedadesAdjun = false, bool estandarizarCampos = false)
        {
            try
            {
                return AdjuntosTablaAttachDao.obtenerAdjuntosAttach(instancia, numEmpresa, codInmobiliaria, 9, propiedadesAdjun, estandarizarCampos);
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }
        #endregion
        #region Ficheros Personales

        /// <summary>
        /// Busca el nombre del subdirectorio con de esta forma: añomesMes/nombreFicheroPersonal en el que se ubicará el adjunto
        /// </summary>
        public string obtenerSubdirectorioFicheroPerso(string instancia, int numEmpresa, int codPerso, int numFicheroPerso)
        {
            persoX ficheroPerso = Factorias.Servicios.ServicioFicherosPersonales.buscarFicheroPersonal(instancia, numEmpresa, codPerso, numFicheroPerso);
            return Path.Combine(obtenerSubdirectorioAnhoMes(), obtenerSubdirectorioPorNombre(instancia, numEmpresa, ficheroPerso.Perso1));
        }

        /// <summary>
        /// Permite crear un adjunto en la tabla attach para un fichero personal
        /// </summary>
        /// <param name="instancia">Instancia origen</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="adjunto">Documento a almacenar en la bbdd</param>
        /// <param name="numFichero">Número del fichero personal</param>
        public int crearAdjuntoFicheroPersonal(string instancia, int numEmpresa, attach adjunto, int numFichero)
        {
            // Only fichero numbers 2, 3, 5, 6 and 7 are accepted here. Files 1 and 4 are stored in
            // the PersXadj tables and are created through crearAdjuntoPersXadj, so they never
            // reach the attach table by this path.
            if (!(numFichero >= 2 && numFichero <= 7) || numFichero == 4)
                throw new Exception("Fichero incorrecto");
            try
            {
                // Maps the fichero number to the attach tipo: 2→7, 3→8, 5→9, 6→10, 7→11. Files up
                // to 3 add 5 and the rest add 4, so the numbers stay contiguous after skipping
                // file 4. The delete and list methods apply the same formula and must stay in step
                // with it.
                adjunto.tipo = numFichero + (numFichero <= 3 ? 5 : 4);
                AdjuntosTablaAttachDao.Create(instancia, numEmpresa, adjunto);
                adjunto.idTablaOrigen = 22;

                adjunto.tipoRuta = ObtenerConfiguracion.TipoRutaDefecto(instancia);
                Factorias.Servicios.ServicioPropiedadesAdjun.crearPropiedadesadjun(instancia, numEmpresa, adjunto);
                return adjunto.idAdjun;
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al crear un adjunto de organismo");
            }
        }

        /// <summary>
        /// Permite eliminar un adjunto de la tabla attach para un fichero personal
        /// </summary>
        /// <param name="instancia">Instancia origen</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="Codigo">Código del fichero personal</param>
        /// <param name="linea">Línea Attach</param>
        /// <param name="fecha">Fecha del docuemnto</param>
        /// <param name="numFichero">Número del fichero personal</param>
        public void borrarAdjuntoFicheroPersonal(string instancia, int numEmpresa, int Codigo, int linea, DateTime fecha, int numFichero)
        {
            // The valid range is 1..7. Unlike creation, file 4 is accepted here because it has its
            // own PersXadj table.
            if (numFichero < 1 || numFichero > 7)
                throw new Exception("Fichero incorrecto");
            try
            {
                // Files 1 and 4 are routed to their own PersXadj tables, and every other number
                // goes to the attach table with the tipo derived from numFichero.
                if (numFichero == 1) //1
                    this.borrarAdjuntoPersXadj<Pers1adj>(instancia, numEmpresa, Codigo, linea, fecha);
                else if (numFichero == 4) //4
                    this.borrarAdjuntoPersXadj<Pers4adj>(instancia, numEmpresa, Codigo, linea, fecha);
                else if (numFichero == 3) //3
                    AdjuntosTablaAttachDao.Remove(instancia, numEmpresa, Codigo, linea, 8, fecha);
                else
                    AdjuntosTablaAttachDao.Remove(instancia, numEmpresa, Codigo, linea, numFichero + (numFichero <= 3 ? 5 : 4), fecha);
            }
            catch (InstanceNotFoundException exc)
            {
                // numFichero is logged so that failures can be traced back to the table that was
                // chosen.
                LogManager.RecordMessage($"Adjunto no encontrado numFichero{numFichero}: {exc.ToString()}", LogManager.MessageType.ERROR, instancia);
                throw new Exception("Adjunto no encontrado");
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage($"Excepción no contemplada: numFichero{numFichero} - {exc.ToString()}", LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al borrar un adjunto");
            }
        }

        /// <summary>
        /// Permite buscar los adjuntos de un tipo de ficheros personal
        /// </summary>
        /// <param name="instancia">Instancia origen</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="Codigo">Código del fichero personal buscado</param>
        /// <param name="numFichero">Número del fichero personal</param>
        public DataTable obtenerAdjuntosFicheroPersonal(string instancia, int numEmpresa, int Codigo, int numFichero, bool propiedadesAdjun = false, bool estandarizarCampos = false)
        {
            // The valid range is 1..7. Files 1 and 4 are read from their PersXadj tables rather
            // than from attach.
            if (numFichero < 1 || numFichero > 7)
                throw new Exception("Fichero incorrecto");
            try
            {
                if (numFichero == 1)
                    return this.obtenerAdjuntosPersXadj<Pers1adj>(instancia, numEmpresa, Codigo);
                else if (numFichero == 4)
                    return this.obtenerAdjuntosPersXadj<Pers4adj>(instancia, numEmpresa, Codigo);
                else
                    return AdjuntosTablaAttachDao.obtenerAdjuntosAttach(instancia, numEmpresa, Codigo, numFichero + (numFichero <= 3 ? 5 : 4), propiedadesAdjun, estandarizarCampos);
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }
        #endregion
        #region Ficheros Personales con Estructura Antigua

        /// <summary>
        /// Permite crear un adjunto en tablas con superclase PersXadj
        /// </summary>
        /// <param name="instancia">Instancia origen</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="adjunto">Documento a almacenar en la bbdd</param>
        public void crearAdjuntoPersXadj<T>(string instancia, int numEmpresa, T adjunto) where T : PersXadj, new()
        {
            try
            {
                AdjuntosPersXadjDAO.crearAdjunto<T>(instancia, numEmpresa, adjunto);
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al crear un adjunto de fichero personal");
            }
        }

        /// <summary>
        /// Permite buscar los adjuntos de un tipo de ficheros personales en tablas con estructuras antiguas
        /// </summary>
        /// <param name="instancia">Instancia origen</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="Codigo">Código del fichero personal buscado</param>
        public DataTable obtenerAdjuntosPersXadj<T>(string instancia, int numEmpresa, int Codigo) where T : PersXadj, new()
        {
            try
            {
                return AdjuntosPersXadjDAO.obtenerAdjuntos<T>(instancia, numEmpresa, Codigo);
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        /// <summary>
        /// Permite eliminar un adjunto de la superclase PersXadj
        /// </summary>
        /// <param name="instancia">Instancia origen</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="Codigo">Código</param>
        /// <param name="linea">Línea</param>
        /// <param name="fecha">Fecha del docuemnto</param> 
        public void borrarAdjuntoPersXadj<T>(string instancia, int numEmpresa, int Codigo, int linea, DateTime fecha) where T : PersXadj, new()
        {
            try
            {
                AdjuntosPersXadjDAO.eliminarAdjunto<T>(instancia, numEmpresa, Codigo, linea, fecha);
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al borrar un adjunto de fichero personal");
            }
        }

        public T buscarAdjuntoPersXadj<T>(string instancia, int numEmpresa, int Codigo, int linea, DateTime fecha) where T : PersXadj, new()
        {
            try
            {
                return AdjuntosPersXadjDAO.buscarAdjunto<T>(instancia, numEmpresa, Codigo, linea, fecha);
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al buscar un adjunto de fichero personal");
            }
        }

        public void actualizarAdjuntoPersXadj<T>(string instancia, int numEmpresa, T adjunto, DateTime? nuevaFecha = null) where T : PersXadj, new()
        {
            try
            {
                AdjuntosPersXadjDAO.actualizarAdjunto<T>(instancia, numEmpresa, adjunto, nuevaFecha);
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }
        #endregion

        #region Oportunidades

        /// <summary>
        /// Permite crear una oportunidad en la tabla attach
        /// </summary>
        /// <param name="instancia">Instancia origen</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="adjunto">Documento a almacenar en la bbdd</param>
        public int crearAdjuntoOporpredef(string instancia, int numEmpresa, attach adjunto)
        {
            try
            {
                // Oportunidades predefinidas use attach tipo 6.
                adjunto.tipo = 6;
                AdjuntosTablaAttachDao.Create(instancia, numEmpresa, adjunto);
                adjunto.idTablaOrigen = 22;
                adjunto.tipoRuta = ObtenerConfiguracion.TipoRutaDefecto(instancia);
                Factorias.Servicios.ServicioPropiedadesAdjun.crearPropiedadesadjun(instancia, numEmpresa, adjunto);
                return adjunto.idAdjun;
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al crear un adjunto de la oportunidad predefinida");
            }
        }
        #endregion

    }



}
