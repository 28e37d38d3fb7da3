/*
 * Service-layer facade over the templates DAO. Each data method passes instancia and the company
 * number to the DAO and logs any exception through LogManager. It then either rethrows the
 * exception unchanged or replaces it with a plain Exception carrying a fixed Spanish message, in
 * which case the original failure survives only in the log. Beyond CRUD for configplantillas,
 * linedcto, camposdcto and querydcto rows, it maps client types to template categories and tracks
 * shared Word templates on disk. That tracking compares file last-write times with tick counts
 * saved in the instance configuration under one section: a global registration time, plus one
 * entry per file keyed by its path relative to the shared folder.
 */
using System;
using System.Collections.Generic;
using Modelo.DAOs.PlantillasDao;
using System.Data;
using Modelo.Plantillas;
using  Modelo.Servicios.ServicioClientes;
using Modelo.Factorias;
using Modelo.Logs;
using Modelo.Entidades.Generic;
using Modelo.Entidades.Plantillas;
using Modelo.DAOs.Factorias;



namespace  Modelo.Servicios.ServicioPlantillas
{
    public partial class ServicioPlantillas
    {
        /// <summary>
        /// DAO taken from the factory when the service is built. The linedcto, camposdcto,
        /// querydcto and template-listing methods use this field, while the configplantillas
        /// methods and buscarPlantillaPredefEnConfig read FactoriaDAOs.PlantillasDao on every call.
        /// </summary>
        PlantillasDaoSqlServer PlantillasDao = FactoriaDAOs.PlantillasDao;

        /// <summary>
        /// Names of template settings. eliminarConfigplantillas(…, plantillaDef) sends a member's
        /// name as text, so plantillaDef.matricula becomes "matricula"; renaming a member therefore
        /// changes which stored entry that overload removes.
        /// </summary>
        public enum plantillaDef { ticketCobro, matricula, notifausencia, actuCliCorreo, actuExpCorreo, prevcobros, comunicwhatsapp, comuniccorreonuevo, comunicfax, comuniccarta, PlantillaPrevcobros, plantillaCorreoLexnet, plantillaCtrlAsistencia, plantillaCalificacion, plantillaCalificacionAlumno, plantillaCaratulaLexnet, plantillaOportunidad,plantillaTarea,plantillaHisCli,plantillaHisExp,plantillaHisAlum,plantillaHisPac, plantillaCorreoCtrHoras , plantillacorreocobroauto, plantillaCorreoFormulariosClientes, ControlHorarioMensaje, TextoPredefinidoWhatsapp, cobrodocAuto, correosAutocobros, plantillaWhatsapp, ASUNTOS_ENVIO_PLANTILLAS, CITA_CLIENTE, CITA_EXPEDIENTE, CURSO_DIPLOMA, FacturaSimplificada, DefPlantillaCorreoEnvioOV, PLANTILLA_CUERPO_EMAIL, PLANTILLA_CUERPOHIST_EMAIL, pObservacionesCorreo, pObservacionesCorreoExp};

        /// <summary>
        /// Maps a client type to a template category: Alumno gives Alumnos and Paciente gives
        /// Pacientes. Every other type gives PersonasAtendidas when the program runs as the CRMONG
        /// version, and Clientes otherwise.
        /// </summary>
        public Modelo.Plantillas.tipoPlantilla GetTipoplantillaFromTipocliente(Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente tipoCliente)
        {
            Modelo.Plantillas.tipoPlantilla ret ;
            switch (tipoCliente)
            {
                case ServicioClientes.ServicioClientes.tipoCliente.Alumno: 
                    ret = Plantillas.tipoPlantilla.Alumnos; 
                    break;
                case ServicioClientes.ServicioClientes.tipoCliente.Paciente: 
                    ret = Plantillas.tipoPlantilla.Pacientes; 
                    break;
                default: 
                    // The version is read on each call, so the same client type can map to
                    // different categories under different program versions.
                    if (Configuracion.ObtenerConfiguracion.versionPrograma == Configuracion.ObtenerConfiguracion.version.CRMONG)
                        ret = Plantillas.tipoPlantilla.PersonasAtendidas;
                    else
                        ret = Plantillas.tipoPlantilla.Clientes;
                    break;
            }
            return ret; 
        }


        /// <summary>
        /// Returns whatever integer the DAO gives for the new row. On failure the full exception is
        /// logged and replaced by one holding only a fixed message, so callers cannot inspect the
        /// original type or stack.
        /// </summary>
        public int crearConfigplantillas(string instancia, int numEmpresa, Modelo.Entidades.Plantillas.configplantillas configplantillas)
        {
            try
            {
                return FactoriaDAOs.PlantillasDao.crearConfigplantillas(instancia, numEmpresa, configplantillas);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear configplantillas");
            }
        }

        /// <summary>
        /// Same log-and-wrap pattern as crearConfigplantillas; nothing is returned, so success is
        /// only signalled by the absence of an exception.
        /// </summary>
        public void actualizarConfigplantillas(string instancia, int numEmpresa, Modelo.Entidades.Plantillas.configplantillas configplantillas)
        {
            try
            { 
                FactoriaDAOs.PlantillasDao.actualizarConfigplantillas(instancia, numEmpresa, configplantillas);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar configplantillas");
            }
        }

        /// <summary>
        /// Removes a configuration row by numeric id.
        /// </summary>
        public void eliminarConfigplantillas(string instancia, int numEmpresa, int id)
        {
            try
            { 
                FactoriaDAOs.PlantillasDao.eliminarConfigplantillas(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar configplantillas");
            }
        }

        /// <summary>
        /// Removes by setting name rather than id: the enum member name is sent to the DAO as the
        /// key, so this overload and the id overload reach the DAO through different methods.
        /// </summary>
        public void eliminarConfigplantillas(string instancia, int numEmpresa, plantillaDef tipo)
        {
            try
            { 
                FactoriaDAOs.PlantillasDao.eliminarConfigplantillas(instancia, numEmpresa, tipo.ToString());
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar configplantillas");
            }
        }

        public configplantillas buscarConfigplantillas(string instancia, int numEmpresa, int id)
        {
            try
            { 
                return FactoriaDAOs.PlantillasDao.buscarConfigplantillas(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar configplantillas");
            }
        }

        /// <summary>
        /// Lookup by name. It is the building block of the fallback in the four-argument overload
        /// below.
        /// </summary>
        public configplantillas buscarConfigplantillas(string instancia, int numEmpresa, string nombre)
        {
            try
            { 
                return FactoriaDAOs.PlantillasDao.buscarConfigplantillas(instancia, numEmpresa, nombre);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar configplantillas");
            }
        }

        /// <summary>
        /// Como la búsqueda por nombre; si no hay fila con ese nombre y se da nombreGeneral, busca la
        /// de nombreGeneral.
        /// </summary>
        public configplantillas buscarConfigplantillas(string instancia, int numEmpresa, string nombre, string nombreGeneral)
        {
            // A failure in either lookup surfaces as the wrapped "Error al buscar
            // configplantillas" exception raised by the name overload. Only a null result triggers
            // the fallback.
            configplantillas config = buscarConfigplantillas(instancia, numEmpresa, nombre);
            // Example: nombre "A" has no row and nombreGeneral is "B", so the row for "B" is
            // returned. If nombreGeneral is null, or "B" also has no row, the result is null.
            if (config == null && nombreGeneral != null)
                config = buscarConfigplantillas(instancia, numEmpresa, nombreGeneral);
            return config;
        }

        /// <summary>
        /// The linedcto operations use the cached field but keep the same log-and-wrap handling as
        /// the configplantillas methods.
        /// </summary>
        public int crearLinedcto(string instancia, int numEmpresa, Modelo.Entidades.Plantillas.linedcto linedcto)
        {
            try
            {
                return PlantillasDao.crearLinedcto(instancia, numEmpresa, linedcto);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear linedcto");
            }
        }

        public void actualizarLinedcto(string instancia, int numEmpresa, Modelo.Entidades.Plantillas.linedcto linedcto)
        {
            try
            {
                PlantillasDao.actualizarLinedcto(instancia, numEmpresa, linedcto);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar linedcto");
            }
        }

        public void eliminarLinedcto(string instancia, int numEmpresa, int id)
        {
            try
            {
                PlantillasDao.eliminarLinedcto(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar linedcto");
            }
        }

        public Modelo.Entidades.Plantillas.linedcto buscarLinedcto(string instancia, int numEmpresa, int id)
        {
            try
            {
                return PlantillasDao.buscarLinedcto(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar linedcto");
            }
        }


        /// <summary>
        /// From here to ObtenerPlantillasPorTipo, errors are logged with the instance name and
        /// rethrown with throw;. This keeps the original exception type and stack trace, unlike the
        /// wrapping methods.
        /// </summary>
        public string ObtenerDescripcionPlantilla(string instancia, int numEmpresa, int idPlantilla)
        {
            try
            {
                return PlantillasDao.obtenerDescripcionPlantilla(instancia,numEmpresa,idPlantilla);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Resolves a template name to its id through the DAO.
        /// </summary>
        public int ObtenerIdPlantilla(string instancia, int numempresa, string sPlantilla)
        {
            try
            {
                return PlantillasDao.obtenerIdPlantilla(instancia,numempresa,sPlantilla);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Deletes by template name, not by id.
        /// </summary>
        public void eliminarPlantilla(string instancia, int numempresa, string sPlantilla)
        {
            try
            {
                PlantillasDao.eliminarPlantilla(instancia,numempresa,sPlantilla);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Returns the document type stored for the template id, as text from the DAO.
        /// </summary>
        public string ObtenerTipoDocumentoPlantilla(string instancia, int numempresa, int idPlantilla)
        {
            try
            {
                return PlantillasDao.ObtenerTipoDocumentoPlantilla(instancia, numempresa, idPlantilla);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// listaIds is optional. A null list is passed to the DAO unchanged, and the DAO decides
        /// what it then selects.
        /// </summary>
        public DataTable ObtenerPlantillas(string instancia, int numempresa, List<int> listaIds = null)
        {
            try
            {
                return PlantillasDao.getPlantillas(instancia, numempresa, listaIds);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public DataTable ObtenerPlantillasPorTipo(string instancia, int numempresa, string tipo)
        {
            try
            {
                return PlantillasDao.getPlantillasPorTipo(instancia, numempresa, tipo);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// The camposdcto operations go back to logging without the instance name and wrapping the
        /// exception in a fixed message.
        /// </summary>
        public void crearCamposdcto(string instancia, int numEmpresa, Modelo.Entidades.Generic.camposdcto camposdcto)
        {
            try
            {
                PlantillasDao.crearCamposdcto(instancia, numEmpresa, camposdcto);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear camposdcto");
            }
        }

        public void actualizarCamposdcto(string instancia, int numEmpresa, Modelo.Entidades.Generic.camposdcto camposdcto)
        {
            try
            {
                PlantillasDao.actualizarCamposdcto(instancia, numEmpresa, camposdcto);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar camposdcto");
            }
        }

        public void eliminarCamposdcto(string instancia, int numEmpresa, int id)
        {
            try
            {
                PlantillasDao.eliminarCamposdcto(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar camposdcto");
            }
        }

        public Modelo.Entidades.Generic.camposdcto buscarCamposdcto(string instancia, int numEmpresa, int id)
        {
            try
            {
                return PlantillasDao.buscarCamposdcto(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar camposdcto");
            }
        }

        /// <summary>
        /// Same key as buscarCamposdcto but returns a list of auxiliary rows. Both methods share
        /// one error message, so only the log shows which of them failed.
        /// </summary>
        public List<camposdctoAux> buscarCamposdctoAux(string instancia, int numEmpresa, int id)
        {
            try
            {
                return PlantillasDao.buscarCamposdctoAux(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar camposdcto");
            }
        }

        public DataTable getDistinctCamposDcto(string instancia, int numEmpresa, int id)
        {
            try
            {
                return PlantillasDao.getDistinctCamposDcto(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener distinct camposdcto");
            }
        }

        /// <summary>
        /// Passes both the template id and itabla to the DAO; the wrapped message refers to Word
        /// table fields.
        /// </summary>
        public DataTable getCamposTabla(string instancia, int numEmpresa, int id, int itabla)
        {
            try
            {
                return PlantillasDao.getCamposTabla(instancia, numEmpresa, id, itabla);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener campos tabla word");
            }
        }

        public void crearQuerydcto(string instancia, int numEmpresa, Modelo.Entidades.Generic.querydcto querydcto)
        {
            try
            {
                PlantillasDao.crearQuerydcto(instancia, numEmpresa, querydcto);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear querydcto");
            }
        }

        public void actualizarQuerydcto(string instancia, int numEmpresa, Modelo.Entidades.Generic.querydcto querydcto)
        {
            try
            {
                PlantillasDao.actualizarQuerydcto(instancia, numEmpresa, querydcto);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar querydcto");
            }
        }

        /// <summary>
        /// Deletes by linedcto id, while buscarQuerydcto needs both a linedcto id and a table id.
        /// </summary>
        public void eliminarQuerydcto(string instancia, int numEmpresa, int id_linedcto)
        {
            try
            {
                PlantillasDao.eliminarQuerydcto(instancia, numEmpresa, id_linedcto);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar querydcto");
            }
        }

        public Modelo.Entidades.Generic.querydcto buscarQuerydcto(string instancia, int numEmpresa, int id_linedcto, int id_tabla)
        {
            try
            {
                return PlantillasDao.buscarQuerydcto(instancia, numEmpresa, id_linedcto, id_tabla);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar querydcto");
            }
        }
        
        /// <summary>
        /// Runs the supplied query text with its parameter list, and esQryDirector is passed
        /// through to the DAO. Unlike the other DAO wrappers here, a failure is logged and null is
        /// returned instead of thrown, so callers must test for null before using the table.
        /// </summary>
        public DataTable getDatosConsultaQueryDcto(string instancia, int numEmpresa, string consultaQueryDcto, bool esQryDirector, List<Parametro> listaParametros)
        {
            try
            {
                return PlantillasDao.getDatosConsultaQueryDcto(instancia, numEmpresa, consultaQueryDcto, esQryDirector, listaParametros);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                return null;
            }
        }

        /// <summary>
        /// Returns the integer the DAO finds for the given configuration field. Failures are logged
        /// and wrapped.
        /// </summary>
        public int buscarPlantillaPredefEnConfig(string instancia, int numEmpresa, string campo)
        {
            try
            {
                return FactoriaDAOs.PlantillasDao.buscarPlantillaPredefEnConfig(instancia, numEmpresa, campo);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear buscarPlantillaPredef");
            }
        }

        #region Plantillas Word del colectivo
        /// <summary>
        /// Configuration section that holds every Word-template tracking value: the two fixed keys
        /// below, and also one key per template file.
        /// </summary>
        private const string SECCION_WORD_COLECTIVO = "PlantillasWordColectivo";
        /// <summary>
        /// Key for the tick count of the last global registration. NuevasPlantillasWordColectivo
        /// reads it and RegistrarPlantillasWordColectivo writes it.
        /// </summary>
        private const string FECHA_REGISTRO_WORD_COLECTIVO = "FechaRegistro";
        /// <summary>
        /// Key written by MarcarPlantillasWordColectivoRevisadas.
        /// </summary>
        private const string FECHA_REVISION_WORD_COLECTIVO = "FechaRevision";

        /// <summary>
        /// Carpeta compartida con las plantillas Word del colectivo del programa.
        /// </summary>
        public string ObtenerRutaPlantillasWordColectivo(Contexto.ContextoUsu contexto)
        {
            // Builds the path as the legal templates directory, then the fixed folder name, then
            // the program version name, so each program version gets its own folder.
            return System.IO.Path.Combine(Configuracion.ObtenerConfiguracion.DirectorioPlanJuridico(), "PlantillasWordColectivo", Configuracion.ObtenerConfiguracion.versionPrograma.ToString());
        }

        public string ObtenerSubrutaPlantillaWordColectivo(Contexto.ContextoUsu contexto, string fichero)
        {
            string ruta = ObtenerRutaPlantillasWordColectivo(contexto);
            // fichero must be a full path inside the folder from
            // ObtenerRutaPlantillasWordColectivo. The folder's length is cut off without checking
            // the prefix, and leading slashes are trimmed, so folder\sub\a.docx becomes
            // sub\a.docx, which is the configuration key. A path shorter than the folder makes
            // Substring throw ArgumentOutOfRangeException.
            return fichero.Substring(ruta.Length).TrimStart('\\', '/');
        }

        /// <summary>
        /// Hay plantillas en la carpeta del colectivo modificadas después del último registro.
        /// </summary>
        public bool NuevasPlantillasWordColectivo(Contexto.ContextoUsu contexto)
        {
            // A missing registration value becomes 0 ticks, which is DateTime.MinValue, so on
            // first use any file counts as new. Both sides are local time: the stored ticks come
            // from DateTime.Now and GetLastWriteTime returns local time.
            DateTime registro = new DateTime(Factorias.Servicios.ServicioComun.obtenerConfiguracion<long?>(contexto.instancia, SECCION_WORD_COLECTIVO, FECHA_REGISTRO_WORD_COLECTIVO) ?? 0);
            // Walks every file in all subfolders and returns true at the first newer one.
            // Directory.GetFiles throws if the folder does not exist.
            foreach (string fichero in System.IO.Directory.GetFiles(ObtenerRutaPlantillasWordColectivo(contexto), "*.*", System.IO.SearchOption.AllDirectories))
                if (System.IO.File.GetLastWriteTime(fichero) > registro) return true;
            return false;
        }

        public void MarcarPlantillasWordColectivoRevisadas(Contexto.ContextoUsu contexto)
        {
            // Stores the current time as ticks under the revision key.
            Factorias.Servicios.ServicioComun.guardarConfiguracion(contexto.instancia, SECCION_WORD_COLECTIVO, FECHA_REVISION_WORD_COLECTIVO, DateTime.Now.Ticks);
        }

        /// <summary>
        /// La plantilla no se ha copiado aún o ha cambiado desde su última copia.
        /// </summary>
        public bool ComprobarSiEsPlantillaWordReciente(Contexto.ContextoUsu contexto, string fichero)
        {
            // The per-file key is the relative path. A null value means the file has never been
            // recorded as copied.
            long? copiada = Factorias.Servicios.ServicioComun.obtenerConfiguracion<long?>(contexto.instancia, SECCION_WORD_COLECTIVO, ObtenerSubrutaPlantillaWordColectivo(contexto, fichero));
            // The comparison is strict, so a file whose write time equals the stored ticks is not
            // recent. After RegistrarPlantillaWordCopiada, a file stays not recent until it is
            // modified again.
            return copiada == null || System.IO.File.GetLastWriteTime(fichero).Ticks > copiada.Value;
        }

        public void RegistrarPlantillaWordCopiada(Contexto.ContextoUsu contexto, string fichero)
        {
            // Stores the file's own last-write ticks rather than the current time, so
            // ComprobarSiEsPlantillaWordReciente compares two values taken from the same source.
            Factorias.Servicios.ServicioComun.guardarConfiguracion(contexto.instancia, SECCION_WORD_COLECTIVO, ObtenerSubrutaPlantillaWordColectivo(contexto, fichero), System.IO.File.GetLastWriteTime(fichero).Ticks);
        }

        public void RegistrarPlantillasWordColectivo(Contexto.ContextoUsu contexto)
        {
            // Stores the current time. Files last written before this moment stop counting as new
            // in NuevasPlantillasWordColectivo.
            Factorias.Servicios.ServicioComun.guardarConfiguracion(contexto.instancia, SECCION_WORD_COLECTIVO, FECHA_REGISTRO_WORD_COLECTIVO, DateTime.Now.Ticks);
        }
        #endregion
    }
}
