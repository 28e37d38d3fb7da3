using Modelo.DAOs.DocumentosDao;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Logs;
using System;
using System.Data;

namespace Modelo.Servicios.ServicioDocumentos
{
    /// <summary>
    /// Contiene toda la lógica de negocio de los documentos anexos a la aplicación
    /// </summary>
    public class ServicioDocumentos
    {
        /// <summary>
        /// Configuración de la forma de mostrarse la pantalla de los documentos.
        /// Puede ser "Web", "Adobe" o "NoDefinido".
        /// </summary>
        public enum TipoVisor
        {
            /// <summary>
            /// -1 marks a viewer not yet configured; Adobe is 0 and Web is 1, so a stored 0 means
            /// Adobe, not unset.
            /// </summary>
            NoDefinido = -1,
            Web = 1,
            Adobe = 0
        }

        /// <summary>
        /// Configuración de la forma de mostrarse la pantalla de inserción de documentos, a la 
        /// derecha del formulario o debajo del mismo. Puede ser "Derecha", "Abajo", "Independiente", "UsarWord" o "NoDefinido".
        /// </summary>
        public enum UbicacionAlta
        {
            /// <summary>
            /// -1 marks no placement configured; the other values are stored numbers, so reordering
            /// or renumbering them changes how saved settings are read.
            /// </summary>
            NoDefinido = -1,
            Derecha = 0,
            Abajo = 1,
            Independiente = 2,
            UsarWord = 3,
            PlantillaUtilizada = 4,
            DerechaSplit = Derecha,
            DebajoSplit = Abajo,
            VentanaIndependiente = Independiente,
            InicialDer = UsarWord,
            NoDefinida = NoDefinido,
            Flotante = Independiente,
            AbrirConWord = UsarWord
        }

        /// <summary>
        /// Implementación del acceso a los datos
        /// </summary>
        private DocumentosDaoSqlServer documentosDao = FactoriaDAOs.DocumentosDAO;

        /// <summary>
        /// Guarda un documento de la base de datos de DocumentosContacto
        /// </summary>
        /// <param name="conexionADato"> Cadena de conexión a BBDD de la empresa actual </param>
        /// <param name="numEmpresa"> Número de empresa </param>
        /// <param name="documento"> Información del documento</param>
        /// <returns> id en documentosContacto del documento creado </returns>
        public Int32 crearDocumento(string instancia, Int32 numEmpresa, docs doc)
        {
            try
            {
                // Holds the id returned by the data layer, which is also this method's result.
                int resultado = 0;
                resultado = documentosDao.crearDocumento(instancia, numEmpresa, doc);

                // Attachment properties are created only after the document row exists, and are
                // tagged with origin table 4 and the default route type of this instance. If this
                // call throws, the document row is already written and the exception still
                // propagates.
                doc.idTablaOrigen = (short)4;
                doc.tipoRuta = Configuracion.ObtenerConfiguracion.TipoRutaDefecto(instancia);
                Factorias.Servicios.ServicioPropiedadesAdjun.crearPropiedadesadjun(instancia, numEmpresa, doc);
                return resultado;
            }
            catch (Exception ex)
            {
                // Logs and rethrows with the original stack; callers still see the failure.
                LogManager.RecordMessage("Excepción no contemplada al crear un documento: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        /// <summary>
        /// Actualiza un documento de la base de datos de DocumentosContacto
        /// </summary>
        /// <param name="conexionADato"> Cadena de conexión a BBDD de la empresa actual </param>
        /// <param name="numEmpresa"> Número de empresa </param>
        /// <param name="documento"> Información del documento</param>
        public void actualizarDocumento(string instancia, Int32 numEmpresa, docs doc, DateTime? nuevaFecha = null)
        {
            try
            {
                // The row is updated first; the attachment properties below are updated even when
                // nuevaFecha is null.
                documentosDao.actualizarDocumento(instancia, numEmpresa, doc, nuevaFecha);

                // Fills origin table 4 and the timestamp only when they are missing, so values
                // already set on the document are kept. fechaHora falls back to fecha, which may
                // itself be null.
                doc.idTablaOrigen = doc.idTablaOrigen ?? (short)4;
                doc.fechaHora = doc.fechaHora ?? doc.fecha;
                Factorias.Servicios.ServicioPropiedadesAdjun.actualizarPropiedadesadjun(instancia, numEmpresa, doc);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada al actualizar un documento: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        /// <summary>
        /// Borrar un documento de la base de datos de DocumentosContacto
        /// </summary>
        /// <param name="conexionADato"> Cadena de conexión a BBDD de la empresa actual </param>
        /// <param name="numEmpresa"> Número de empresa </param>
        /// <param name="documento"> Información del documento</param>
        public void borrarDocumento(string instancia, Int32 numEmpresa, Int32 id)
        {
            try
            {
                // Only the document row is removed here; attachment properties are not touched by
                // this method.
                documentosDao.borrarDocumento(instancia, numEmpresa, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada al borrar un documento: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        /// <summary>
        /// Busca un documento de la base de datos de DocumentosContacto
        /// </summary>
        /// <param name="conexionADato"> Cadena de conexión a BBDD de la empresa actual </param>
        /// <param name="numEmpresa"> Número de empresa </param>
        /// <param name="documento"> Información del documento</param>
        public docs buscarDocumento(string instancia, Int32 numEmpresa, Int32 id)
        {
            try
            {
                var tabla = documentosDao.buscarDocumento(instancia, numEmpresa, id);

                // An id with no row returns null instead of throwing; when several rows come back,
                // only the first is used.
                if (tabla.Rows.Count > 0)
                {
                    return docs.crearInstanciaDocumento(tabla.Rows[0]);
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada al buscar un documento: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }


        /// <summary>
        /// Obtiene los documentos del cliente cuyo código se indica
        /// </summary>
        /// <param name="conexionADato"> Cadena de conexión a BBDD de la empresa actual </param>
        /// <param name="numEmpresa"> Número de empresa </param>
        /// <param name="icodcli"> código del cliente</param>
        /// <returns> Tabla de datos de documentos</returns>
        public DataTable obtenerDocumentosCliente(string instancia, Int32 numEmpresa, Int32 icodcli, bool adjuntos)
        {
            //Int32 icodcli: codigo del cliente
            return obtenerDocumentosCliente(instancia, numEmpresa, icodcli, adjuntos, false);
        }

        /// <summary>
        /// Obtiene los documentos del cliente cuyo código se indica
        /// </summary>
        /// <param name="conexionADato"> Cadena de conexión a BBDD de la empresa actual </param>
        /// <param name="numEmpresa"> Número de empresa </param>
        /// <param name="icodcli"> código del cliente</param>
        /// <returns> Tabla de datos de documentos</returns>
        public DataTable obtenerDocumentosCliente(string instancia, Int32 numEmpresa, Int32 icodcli, bool adjuntos, bool historial)
        {
            //Int32 icodcli: codigo del cliente
            return obtenerDocumentosCliente(instancia, numEmpresa, icodcli, adjuntos, historial, false, false);
        }

        /// <summary>
        /// Obtiene los documentos del cliente cuyo código se indica
        /// </summary>
        /// <param name="conexionADato"> Cadena de conexión a BBDD de la empresa actual </param>
        /// <param name="numEmpresa"> Número de empresa </param>
        /// <param name="icodcli"> código del cliente</param>
        /// <returns> Tabla de datos de documentos</returns>
        public DataTable obtenerDocumentosCliente(string instancia, Int32 numEmpresa, Int32 icodcli, bool adjuntos, bool historial, bool propiedadesAdjun, bool estandarizarCampos)
        {
            //Int32 icodcli: codigo del cliente
            try
            {
                // historial picks the source table: "segcli" for the client's history entries,
                // "clientes" for the client itself.
                var tabla = documentosDao.obtenerDocumentosCliente(instancia, numEmpresa, icodcli, adjuntos, historial ? "segcli" : "clientes", propiedadesAdjun, estandarizarCampos);
                return tabla;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada al buscar un documento: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }
        /// <summary>
        /// Obtiene los documentos del expediente cuyo código se indica
        /// </summary>
        /// <param name="conexionADato"> Cadena de conexión a BBDD de la empresa actual </param>
        /// <param name="numEmpresa"> Número de empresa </param>
        /// <param name="inumexp"> Número del expediente</param>
        /// <param name="iyear"> Año del expediente</param>
        /// <returns> Tabla de datos de documentos</returns>
        public DataTable obtenerDocumentosExpediente(string instancia, Int32 numEmpresa, Int32 inumexp, Int32 iyear, bool adjuntos)
        {
            // Defaults: no history, no attachment properties, no field standardisation.
            return obtenerDocumentosExpediente(instancia, numEmpresa, inumexp, iyear, adjuntos, false, false, false);
        }

        /// <summary>
        /// Obtiene los documentos del expediente cuyo código se indica, o sus actuaciones, según el parámetro historial
        /// </summary>
        /// <param name="conexionADato"> Cadena de conexión a BBDD de la empresa actual </param>
        /// <param name="numEmpresa"> Número de empresa </param>
        /// <param name="inumexp"> Número del expediente</param>
        /// <param name="iyear"> Año del expediente</param>
        /// <param name="historial"> True -> cargar documentos a partir de las actuaciones; False -> cargar los documentos del expediente</param>
        /// <returns> Tabla de datos de documentos</returns>
        public DataTable obtenerDocumentosExpediente(string instancia, Int32 numEmpresa, Int32 inumexp, Int32 iyear, bool adjuntos, bool historial)
        {
            // Keeps historial and disables attachment properties and field standardisation.
            return obtenerDocumentosExpediente(instancia, numEmpresa, inumexp, iyear, adjuntos, historial, false, false);
        }

        /// <summary>
        /// Obtiene los documentos del expediente cuyo código se indica, o sus actuaciones, según el parámetro historial
        /// </summary>
        /// <param name="conexionADato"> Cadena de conexión a BBDD de la empresa actual </param>
        /// <param name="numEmpresa"> Número de empresa </param>
        /// <param name="inumexp"> Número del expediente</param>
        /// <param name="iyear"> Año del expediente</param>
        /// <param name="historial"> True -> cargar documentos a partir de las actuaciones; False -> cargar los documentos del expediente</param>
        /// <returns> Tabla de datos de documentos</returns>
        public DataTable obtenerDocumentosExpediente(string instancia, Int32 numEmpresa, Int32 inumexp, Int32 iyear, bool adjuntos, bool historial, bool propiedadesAdjun, bool estandarizarCampos)
        {
            try
            {
                // historial picks "segexp" (case history) or "expedien" (the case itself).
                var tabla = documentosDao.obtenerDocumentosExpediente(instancia, numEmpresa, inumexp, iyear, adjuntos, historial ? "segexp" : "expedien", propiedadesAdjun, estandarizarCampos);
                return tabla;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada al buscar un documento: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        /// <summary>
        /// Documents tied to one case history entry, identified by case number and year plus line
        /// and date.
        /// </summary>
        public DataTable obtenerDocumentosHistorialExpediente(string instancia, Int32 numEmpresa, Int32 inumexp, Int32 iyear,
            Int32 linea, DateTime fecha, bool adjuntos, bool propiedadesAdjun = false, bool estandarizarCampos = false)
        {
            try
            {
                // No table name is chosen here; the data layer resolves the history entry itself.
                return documentosDao.obtenerDocumentosHistorialExpediente(instancia, numEmpresa, inumexp, iyear, linea, fecha, 
                    adjuntos, propiedadesAdjun, estandarizarCampos);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada al buscar un documento: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        /// <summary>
        /// Obtiene los documentos del historial de cliente asociados a la linea y fecha que proporciones
        /// </summary>
        /// <param name="conexionADato"> Cadena de conexión a BBDD de la empresa actual </param>
        /// <param name="numEmpresa"> Número de empresa </param>
        /// <param name="icodcli"> Código del cliente</param>
        /// <param name="linea"> Línea, de tabla segcli, con el que tiene relación, uno con uno tabla docs</param>
        /// <param name="fecha"> Fecha , de tabla segcli, a la que está asociada el documento</param>
        /// <returns> Tabla de datos de documentos</returns>
        public DataTable obtenerDocumentosHistorialCliente(string instancia, Int32 numEmpresa, Int32 icodcli,
            Int32 linea, DateTime fecha, bool adjuntos, bool propiedadesAdjun = false, bool estandarizarCampos = false)
        {
            //Int32 icodcli: codigo del cliente
            try
            {
                // linea and fecha together identify the segcli entry the document belongs to.
                var tabla = documentosDao.obtenerDocumentosHistorialCliente(instancia, numEmpresa, icodcli, linea, fecha, 
                    adjuntos, propiedadesAdjun, estandarizarCampos);
                return tabla;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada al buscar un documento: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        /// <summary>
        /// An invoice is identified by year, number, codsubusu and serie; all four are passed
        /// through unchanged.
        /// </summary>
        public DataTable obtenerDocumentosFactura(string instancia, int numEmpresa, Int32 yearfact, Int32 inumfactura, Int32 codsubusu,
            string serie, bool adjuntos, bool propiedadesAdjun = false, bool estandarizarCampos = false) 
        {
            try
            {
                var tabla = documentosDao.obtenerDocumentosFactura(instancia, numEmpresa, yearfact, inumfactura, codsubusu, 
                    serie, adjuntos, propiedadesAdjun, estandarizarCampos);
                return tabla;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada al buscar un documento: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        /// <summary>
        /// Same key as an invoice, but tipoprof takes the place of serie.
        /// </summary>
        public DataTable obtenerDocumentosProforma(string instancia, Int32 numEmpresa, Int32 yearfact, Int32 inumfactura, Int32 codsubusu,
            Int32 tipoprof, bool adjuntos, bool propiedadesAdjun = false, bool estandarizarCampos = false) 
        {
            try
            {
                var tabla = documentosDao.obtenerDocumentosProforma(instancia, numEmpresa, yearfact, inumfactura, codsubusu, 
                    tipoprof, adjuntos, propiedadesAdjun, estandarizarCampos);
                return tabla;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada al buscar un documento: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        /// <summary>
        /// Takes no options for attachment properties or field standardisation, unlike the other
        /// list methods.
        /// </summary>
        public DataTable obtenerDocumentosTratamiento(string instancia, Int32 numEmpresa, Int32 idsegodont, bool adjuntos) 
        {
            try
            {
                // Treatment documents are looked up only by idsegodont.
                var tabla = documentosDao.obtenerDocumentosTratamiento(instancia, numEmpresa, idsegodont, adjuntos);
                return tabla;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada al buscar un documento: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }
    }
}
