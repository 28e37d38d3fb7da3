/*
 * Exposes the template data of the model as a service: origins, associated origins, templates,
 * folders, fields and field folders. Almost all of it is a thin layer over one SQL Server DAO,
 * which it calls through try/catch blocks that log and rethrow, with buscar/crearInstancia pairs
 * that map the first DataTable row to an entity or return null. Templates also exist as RTF files
 * on disk. Their relative path comes from walking folder parents and is joined under
 * directorioPlantillasRTF, so file creation, default-template copying and deletion keep files and
 * rows in step. A separate group seeds and updates the template tables by running SQL scripts
 * embedded in the assembly or found in a Scripts folder, tracking what has run by resource length
 * or file date. Column sets per table are cached in a dictionary owned by the service object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using Modelo.Entidades;
using Modelo.DAOs;
using System.IO;
using System.Reflection;

namespace Modelo.Servicios.ServicioPlantillasHtml
{
    public class ServicioPlantillasHtml
    {
        /// <summary>
        /// One DAO instance is taken from the DAO factory when this service is constructed, and
        /// every database call in the class goes through it. The instancia string each public
        /// method receives is passed through unchanged to the DAO.
        /// </summary>
        private DAOs.PlantillasDao.PlantillasHtmlDaoSqlServer PlantillasHtmlDao = Modelo.Factorias.FactoriaDAOs.PlantillasHtmlDao;
        #region ORIGENES

        /// <summary>
        /// This is the pattern shared by the plain wrappers below. The DAO call does all the work.
        /// Any exception is logged as ERROR with its full ToString and the instance, then rethrown
        /// with a bare throw so the caller still gets the original exception and stack trace.
        /// </summary>
        public int crearOrigen(string instancia, plantillaorigen objOrigen)
        {
            try
            {
                return PlantillasHtmlDao.crearOrigen(instancia, objOrigen);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public void actualizarOrigen(string instancia, plantillaorigen objOrigen)
        {
            try
            {
                PlantillasHtmlDao.actualizarOrigen(instancia, objOrigen);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public void borrarOrigen(string instancia, int id)
        {
            try
            {
                PlantillasHtmlDao.borrarOrigen(instancia, id);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public DataTable obtenerOrigenes(string instancia)
        {
            try
            {
                return PlantillasHtmlDao.obtenerOrigenes(instancia);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Only the first row is mapped. Extra rows are ignored, and an empty result gives null
        /// rather than an exception.
        /// </summary>
        public plantillaorigen buscarOrigen(string instancia, int id)
        {
            try
            {
                DataTable dt = PlantillasHtmlDao.buscarOrigen(instancia, id);
                if (dt.Rows.Count > 0)
                    return crearInstanciaOrigen(dt.Rows[0]);

                return null;
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// The lookup is by type string, such as "Clientes", "Formularios" or a tipoPlantilla name.
        /// crearFicheroPlantilla and crearPlantillaDefectoPresupuestosOdontograma treat a null
        /// result as "no origin for this type" and stop.
        /// </summary>
        public plantillaorigen buscarOrigenPorTipo(string instancia, string tipo)
        {
            try
            {
                DataTable dt = PlantillasHtmlDao.buscarOrigenPorTipo(instancia, tipo);
                if (dt.Rows.Count > 0)
                    return crearInstanciaOrigen(dt.Rows[0]);

                return null;
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// The row must carry every column read here, or the indexer throws. id, origendatos and
        /// origentitulo are cast directly, so a DBNull there throws InvalidCastException. nombre,
        /// permiso, tipo and filtroEntidad go through ToString, which turns DBNull into an empty
        /// string. The remaining columns keep null through getNullableString/getNullableInt.
        /// </summary>
        public plantillaorigen crearInstanciaOrigen(DataRow row)
        {
            plantillaorigen origen = new plantillaorigen();
            origen.id = (int)row["id"];
            origen.nombre = row["nombre"].ToString();
            origen.origendatos = (int)row["origendatos"];
            origen.consultasql = DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(row["consultasql"]);
            origen.permiso = row["permiso"].ToString();
            origen.tipo = row["tipo"].ToString();
            origen.filtroEntidad = row["filtroEntidad"].ToString();
            origen.filtroPropio = DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(row["filtroPropio"]);
            origen.idOrigenPadre = DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(row["idOrigenPadre"]);
            origen.finalConsulta = DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(row["finalConsulta"]);
            origen.tabla = DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(row["tabla"]);
            origen.idCarpetaGeneral = DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(row["idCarpetaGeneral"]);
            origen.prefijo = DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(row["prefijo"]);
            origen.idOrigenReal = DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(row["idOrigenReal"]);
            origen.idModuloControl = DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(row["idModuloControl"]);
            origen.titulo = DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(row["titulo"]);
            origen.origentitulo = (int)row["origentitulo"];
            origen.tablatitulo = DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(row["tablatitulo"]);
            return origen;
        }

        public void actualizarOrigenOrden(string instancia, int id, int orden)
        {
            try
            {
                PlantillasHtmlDao.actualizarOrigenOrden(instancia, id, orden);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Example: if the Formularios origin has id 12 and Clientes has id 3, an input of 12
        /// returns 3, and any other id, say 5, is returned unchanged. Both lookups run on every
        /// call through the factory's service instance, and this method has no try/catch of its
        /// own.
        /// </summary>
        public int comprobarSiEsFormulario(string instancia, int idOrigen)
        {
            //Controlando el caso de que el origen de la carpeta sea formularios cambiamos el origen a clientes
            //para transformarnlo en formulario.
            //Esto se hace porque formularios no es un origen y aun tiene que ser así, devolvemos el cliente con 
            //las propiedades de formulario
            plantillaorigen origenCliente = Factorias.Servicios.ServicioPlantillasHtml.buscarOrigenPorTipo(instancia, "Clientes");
            plantillaorigen origenFormulario = Factorias.Servicios.ServicioPlantillasHtml.buscarOrigenPorTipo(instancia, "Formularios");
            if (idOrigen == origenFormulario.id)
            {
                return origenCliente.id;
            }
            return idOrigen;
        }

        #endregion

        #region ORIGENES ASOCIADOS

        public void crearOrigenAsociado(string instancia, plantillaorigenasociado origenAsociado)
        {
            try
            {
                PlantillasHtmlDao.crearOrigenAsociado(instancia, origenAsociado);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public void actualizarOrigenAsociado(string instancia, plantillaorigenasociado origenAsociado)
        {
            try
            {
                PlantillasHtmlDao.actualizarOrigenAsociado(instancia, origenAsociado);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// An associated origin is addressed by the pair (idOrigen, idOrigenAsociado) rather than a
        /// single id, both here and in buscarOrigenAsociado.
        /// </summary>
        public void borrarOrigenAsociado(string instancia, int idOrigen, int idOrigenAsociado)
        {
            try
            {
                PlantillasHtmlDao.borrarOrigenAsociado(instancia, idOrigen, idOrigenAsociado);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public DataTable obtenerOrigenesAsociados(string instancia, int idOrigen)
        {
            try
            {
                return PlantillasHtmlDao.obtenerOrigenesAsociados(instancia, idOrigen);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public plantillaorigenasociado buscarOrigenAsociado(string instancia, int idOrigen, int idOrigenAsociado)
        {
            try
            {
                DataTable dt = PlantillasHtmlDao.buscarOrigenAsociado(instancia, idOrigen, idOrigenAsociado);
                if (dt.Rows.Count > 0)
                    return crearInstanciaOrigenAsociado(dt.Rows[0]);

                return null;
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// idOrigen and idOrigenAsociado are cast to int, and usarConsulta, multiple and
        /// seleccionarFila to bool, so those columns must be non-null. Text columns use ToString,
        /// which maps DBNull to an empty string. Only idCarpeta and prefijo keep a null value.
        /// </summary>
        public plantillaorigenasociado crearInstanciaOrigenAsociado(DataRow row)
        {
            plantillaorigenasociado origenAsociado = new plantillaorigenasociado();
            origenAsociado.idOrigen = (int)row["idOrigen"];
            origenAsociado.idOrigenAsociado = (int)row["idOrigenAsociado"];
            origenAsociado.usarConsulta = (bool)row["usarConsulta"];
            origenAsociado.texto = row["texto"].ToString();
            origenAsociado.consultasql = row["consultasql"].ToString();
            origenAsociado.campos = row["campos"].ToString();
            origenAsociado.multiple = (bool)row["multiple"];
            origenAsociado.filtro = row["filtro"].ToString();
            origenAsociado.vinculo = row["vinculo"].ToString();
            origenAsociado.seleccionarFila = (bool)row["seleccionarFila"];
            origenAsociado.idCarpeta = DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(row["idCarpeta"]);
            origenAsociado.prefijo = DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(row["prefijo"]);
            return origenAsociado;
        }

        #endregion

        #region PLANTILLA

        /// <summary>
        /// Returns whatever the DAO returns, which crearFicheroPlantilla passes back as its own
        /// result. res starts at -1, but the catch always rethrows, so a failure never comes back
        /// as -1 from here.
        /// </summary>
        public int crearPlantilla(string instancia, plantillahtml objPlantilla, List<string> imagenes)
        {
            int res = -1;
            try
            {
                res = PlantillasHtmlDao.crearPlantilla(instancia, objPlantilla);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
            return res;
        }

        public void actualizarPlantilla(string instancia, plantillahtml objPlantilla, List<string> imagenes)
        {
            try
            {
                PlantillasHtmlDao.actualizarPlantilla(instancia, objPlantilla);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// The synchronous delete runs before an already completed Task is returned. The work, and
        /// any exception, therefore happen during the call itself rather than when the task is
        /// awaited.
        /// </summary>
        public System.Threading.Tasks.Task borrarPlantilla(string instancia, int id, List<string> imagenes)
        {
            borrarPlantilla(instancia, id);
            return System.Threading.Tasks.Task.CompletedTask;
        }

        /// <summary>
        /// The file path is resolved before the row is deleted, because obtenerRutaPlantilla reads
        /// that row. The file is removed first; if that throws, the exception is logged and
        /// rethrown and the row stays. A file that is not on disk is not an error, and the row is
        /// still deleted.
        /// </summary>
        public void borrarPlantilla(string instancia, int id)
        {
            try
            {
                // eliminamos la plantilla tambien del sistema de ficheros
                string path = obtenerRutaPlantilla(instancia, id);
                path = Path.Combine(Configuracion.ObtenerConfiguracion.directorioPlantillasRTF(instancia), path);
                if (File.Exists(path))
                    File.Delete(path);

                PlantillasHtmlDao.borrarPlantilla(instancia, id);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// An int folder id selects this overload. Passing a Plantillas.tipoPlantilla selects the
        /// type-based overload below, which may also create a default template.
        /// </summary>
        public DataTable obtenerPlantillas(string instancia, int idCarpeta = -1, string filtro = null)
        {
            try
            {
                return PlantillasHtmlDao.obtenerPlantillas(instancia, idCarpeta, filtro);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Scans the folders of type Clientes for the first whose nombre is exactly "Formularios"
        /// (ordinal, case-sensitive comparison) and returns that folder's templates. Returns null,
        /// not an empty table, when the DAO gives no folders or none has that name.
        /// </summary>
        public DataTable obtenerFormularios(string instancia)
        {
            try
            {
                var carpetas = PlantillasHtmlDao.obtenerCarpetasPorTipo(instancia, "Clientes");

                if (carpetas != null && carpetas.Rows.Count > 0)
                {
                    foreach (DataRow row in carpetas.Rows)
                    {
                        plantillacarpeta carpeta = Factorias.Servicios.ServicioPlantillasHtml.crearInstaciaCarpeta(row);
                        if (carpeta.nombre == "Formularios")
                        {
                            return PlantillasHtmlDao.obtenerPlantillas(instancia, carpeta.idCarpeta);
                        }
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Se copia la plantilla PresupuestoOdontograma.rtf del directorio de configuracion, con la que se creara la 
        /// plantilla por default de los presupuestos odontogramas
        /// </summary>
        /// <returns></returns>
        private bool crearPlantillaDefectoPresupuestosOdontograma(string instancia)
        {
            // Returns false without touching disk or database when any precondition fails: the
            // source file is not there, no origin exists for the type, or no folder of the type is
            // flagged predefinida. Only after all three checks is the folder directory created and
            // the file copied.
            Plantillas.tipoPlantilla tp = Plantillas.tipoPlantilla.OdontogramaPresupuestos;

            string nombreFicheroOrigen = "PresupuestoOdontograma.rtf";
            string nombreFicheroDest = "Presupuesto.rtf";
            //Copiamos el fichero del directorio de configuracion
            string path = Path.Combine(Configuracion.ObtenerConfiguracion.DirectorioPlanJuridico(instancia), "Correo\\Plantillas\\" + nombreFicheroOrigen);
            // The source path sits under DirectorioPlanJuridico in Correo\Plantillas, written with
            // backslash separators.
            if (!File.Exists(path))  //No existe plantilla en el directorio de configuracion
                return false;

            plantillaorigen origen = Factorias.Servicios.ServicioPlantillasHtml.buscarOrigenPorTipo(instancia, tp.ToString());
            if (origen == null)  //No existe origen de datos para este tipo
                return false;

            List<plantillacarpeta> carpetasActuales = Factorias.Servicios.ServicioPlantillasHtml.obtenerCarpetasPorTipo(instancia, tp.ToString());
            // If several folders of this type are flagged predefinida, the first in DAO order is
            // used.
            plantillacarpeta carpeta = carpetasActuales.FirstOrDefault(x => x.predefinida == true);
            if (carpeta == null) //No existe carpeta por defecto para este tipo
                return false;

            string rutaPadreRelativa = obtenerRutaRelativaCarpeta(instancia, carpeta);
            //Añadimos la plantilla PresupuestoOdontograma.rtf

            // ruta completa de la capeta
            string rutaCapeta = Path.Combine(Configuracion.ObtenerConfiguracion.directorioPlantillasRTF(instancia), rutaPadreRelativa);
            if (!Directory.Exists(rutaCapeta))
                Directory.CreateDirectory(rutaCapeta);

            // The third argument true lets the copy overwrite an existing Presupuesto.rtf instead
            // of throwing, so a repeated run replaces the file.
            File.Copy(path, Path.Combine(rutaCapeta, nombreFicheroDest), true);

            // The record gets no fichero, so obtenerRutaPlantilla later derives the file name as
            // titulo + ".rtf". Here titulo is "Presupuesto", which resolves back to the copied
            // Presupuesto.rtf. Any new nombreFicheroDest keeps both sides matching only while its
            // extension stays .rtf.
            plantillahtml plantilla = new plantillahtml();
            plantilla.titulo = Path.GetFileNameWithoutExtension(nombreFicheroDest);
            plantilla.idOrigen = origen.id;
            plantilla.idCarpeta = carpeta.idCarpeta;

            // imagenes is passed as null; crearPlantilla forwards only the entity to the DAO.
            this.crearPlantilla(instancia, plantilla, null);
            return true;
        }

        /// <summary>
        /// Odontogram budget templates get a fallback. When that type has no templates, a default
        /// is created and the query is repeated once. If creation returns false, the empty table is
        /// returned. Every other type is returned exactly as queried.
        /// </summary>
        public DataTable obtenerPlantillas(string instancia, Plantillas.tipoPlantilla tipo)
        {
            try
            {
                DataTable lstPlantillas = PlantillasHtmlDao.obtenerPlantillas(instancia, tipo.ToString());

                if (tipo == Plantillas.tipoPlantilla.OdontogramaPresupuestos && lstPlantillas.Rows.Count == 0)
                {
                    if (this.crearPlantillaDefectoPresupuestosOdontograma(instancia))
                        lstPlantillas = PlantillasHtmlDao.obtenerPlantillas(instancia, tipo.ToString());
                }

                return lstPlantillas;
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Every row goes through crearInstanciaPlantilla, and an empty table gives an empty list.
        /// The int argument binds to the folder overload with filtro left null, so errors are
        /// logged there before they reach this method.
        /// </summary>
        public List<plantillahtml> obtenerListaPlantillas(string instancia, int idCarpeta = -1)
        {
            List<plantillahtml> plantillas = new List<plantillahtml>();

            DataTable tb = obtenerPlantillas(instancia, idCarpeta);

            foreach (DataRow row in tb.Rows)
                plantillas.Add(crearInstanciaPlantilla(row));

            return plantillas;
        }

        /// <summary>
        /// The database column ruta feeds the entity's fichero property. id and idOrigen are cast
        /// directly and must be non-null. Reading html is guarded: if it throws, as row["html"]
        /// does when the result set has no html column, the error is logged and html keeps its
        /// default, so the rest of the row still maps.
        /// </summary>
        private plantillahtml crearInstanciaPlantilla(DataRow row)
        {
            plantillahtml plantilla = new plantillahtml();
            plantilla.id = (int)row["id"];
            plantilla.idCarpeta = DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(row["idCarpeta"]);
            plantilla.titulo = row["titulo"].ToString();
            plantilla.fichero = DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(row["ruta"]);
            try
            {
                plantilla.html = DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(row["html"]);
            }
            catch (System.Exception ex)
            {
                Modelo.Logs.LogManager.RecordError(ex.ToString());
            }

            plantilla.idOrigen = (int)row["idOrigen"];
            return plantilla;
        }

        /// <summary>
        /// Null when the DAO finds no row; otherwise the first row is mapped.
        /// </summary>
        public plantillahtml buscarPlantilla(string instancia, int id)
        {
            try
            {
                DataTable dt = PlantillasHtmlDao.buscarPlantilla(instancia, id);
                if (dt.Rows.Count == 0)
                    return null;

                return crearInstanciaPlantilla(dt.Rows[0]);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// This has no try/catch, so a DAO exception reaches the caller without being logged here.
        /// </summary>
        public bool existePlantilla(string instancia, int idCarpeta, string nombre)
        {
            return PlantillasHtmlDao.existePlantilla(instancia, idCarpeta, nombre);
        }

        /// <summary>
        /// Builds the path relative to directorioPlantillasRTF from the stored fichero if it is
        /// non-empty, otherwise from titulo plus ".rtf", under the folder chain. Example: titulo
        /// "Aviso", no fichero, folder "Cartas" whose parent "Clientes" has parent 1 gives
        /// Clientes\Cartas\Aviso.rtf. A template with no folder gives just the file name.
        /// </summary>
        public string obtenerRutaPlantilla(string instancia, int id)
        {
            plantillahtml p = buscarPlantilla(instancia, id);
            // nombre del rtf
            string nombreRtf = !string.IsNullOrEmpty(p.fichero) ? p.fichero : p.titulo + ".rtf";
            return Path.Combine(obtenerRutaRelativaCarpeta(instancia, p.idCarpeta), nombreRtf);
        }

        #endregion

        #region CARPETA

        public int crearCarpeta(string instancia, plantillacarpeta carpeta)
        {
            try
            {
                return PlantillasHtmlDao.crearCarpeta(instancia, carpeta);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public void renombrarCarpeta(string instancia, int idCarpeta, string nombre)
        {
            try
            {
                PlantillasHtmlDao.renombrarCarpeta(instancia, idCarpeta, nombre);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public void borrarCarpeta(string instancia, int idCarpeta)
        {
            try
            {
                PlantillasHtmlDao.borrarCarpeta(instancia, idCarpeta);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// idCarpeta, idOrigen and predefinida are cast directly and must be non-null. nombre and
        /// titulo turn DBNull into an empty string. obtenerRutaRelativaCarpeta builds directory
        /// names from nombre, so that value decides where the folder's template files are looked
        /// for.
        /// </summary>
        private plantillacarpeta crearInstaciaCarpeta(DataRow row)
        {
            plantillacarpeta carpeta = new plantillacarpeta();
            carpeta.idCarpeta = (int)row["idCarpeta"];
            carpeta.idCarpetaPadre = DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(row["idCarpetaPadre"]);
            carpeta.nombre = row["nombre"].ToString();
            carpeta.titulo = row["titulo"].ToString();
            carpeta.idOrigen = (int)row["idOrigen"];
            carpeta.rtf = DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(row["rtf"]);
            carpeta.permiso = DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(row["permiso"]);
            carpeta.origentitulo = DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(row["origentitulo"]);
            carpeta.tablatitulo = DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(row["tablatitulo"]);
            carpeta.tipo = DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(row["tipo"]);
            carpeta.subtipo = DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(row["subtipo"]);
            carpeta.predefinida = (bool)row["predefinida"];

            return carpeta;
        }

        /// <summary>
        /// Null when no row matches. obtenerRutaRelativaCarpeta(int?) passes that null to its
        /// overload and gets an empty path.
        /// </summary>
        public plantillacarpeta buscarCarpeta(string instancia, int idCarpeta)
        {
            try
            {
                DataTable dt = PlantillasHtmlDao.buscarCarpeta(instancia, idCarpeta);
                if (dt.Rows.Count == 0)
                    return null;

                return crearInstaciaCarpeta(dt.Rows[0]);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// With nuevaFact true, the mapped list goes through transformarCarpetasNuevaFact before it
        /// is returned. Otherwise every folder row of that tipo is returned in DAO order.
        /// </summary>
        public List<plantillacarpeta> obtenerCarpetasPorTipo(string instancia, string tipo, bool nuevaFact = false)
        {
            try
            {
                List<plantillacarpeta> lstCarpetas = new List<plantillacarpeta>();
                DataTable tb = PlantillasHtmlDao.obtenerCarpetasPorTipo(instancia, tipo);

                foreach (DataRow row in tb.Rows)
                    lstCarpetas.Add(crearInstaciaCarpeta(row));

                return nuevaFact ? transformarCarpetasNuevaFact(lstCarpetas) : lstCarpetas;
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// A call with only the instance binds to this overload, because the int overload has no
        /// default. That int variant never applies the nuevaFact transformation.
        /// </summary>
        public List<plantillacarpeta> obtenerCarpetas(string instancia, bool nuevaFact = false)
        {
            try
            {
                List<plantillacarpeta> lstCarpetas = new List<plantillacarpeta>();
                DataTable tb = PlantillasHtmlDao.obtenerCarpetas(instancia);

                foreach (DataRow row in tb.Rows)
                    lstCarpetas.Add(crearInstaciaCarpeta(row));

                return nuevaFact ? transformarCarpetasNuevaFact(lstCarpetas) : lstCarpetas;
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Reshapes the folder list in two passes. First, folders whose idCarpeta is in
        /// nodosExpediente are dropped. Then each listed id in nodosFinalesNewFact takes its
        /// parent's nombre, titulo and idCarpetaPadre, and the parent is removed, collapsing one
        /// level. Example: folder 8 under parent 7, which sits under 1, becomes folder 8 named like
        /// 7 directly under 1, and 7 disappears. Ids not in the list, or whose parent is not in the
        /// list, are skipped.
        /// </summary>
        public List<plantillacarpeta> transformarCarpetasNuevaFact(List<plantillacarpeta> carpetas)
        {
            List<int> nodosFinalesNewFact = new List<int> { 8, 14, 17, 20, 22, 26 };
            List<int> nodosExpediente = new List<int>() { 9, 15, 23, 27 };

            // ToList builds a new list, so the removals below do not change the caller's list. The
            // plantillacarpeta objects themselves are shared, so the renames in the loop are
            // visible through the caller's list too.
            carpetas = carpetas.Where(x => !nodosExpediente.Contains(x.idCarpeta)).ToList();

            foreach (int id in nodosFinalesNewFact)
            {
                var nodoCli = carpetas.Where(x => x.idCarpeta == id).FirstOrDefault();
                if (nodoCli == null)
                    continue;

                // The parent is searched in the filtered list, so a parent that was in
                // nodosExpediente counts as absent and its child is left unchanged.
                var nodoFact = carpetas.Where(x => x.idCarpeta == nodoCli.idCarpetaPadre).FirstOrDefault();
                if (nodoFact == null)
                    continue;


                nodoCli.nombre = nodoFact.nombre;
                nodoCli.titulo = nodoFact.titulo;
                nodoCli.idCarpetaPadre = nodoFact.idCarpetaPadre;

                // If two listed ids share one parent, the first takes the parent's fields and
                // removes it. The second then finds no parent and stays as it was.
                carpetas.Remove(nodoFact);
            }

            return carpetas;
        }

        public List<plantillacarpeta> obtenerCarpetas(string instancia, int idPadre)
        {
            try
            {
                List<plantillacarpeta> lstCarpetas = new List<plantillacarpeta>();
                DataTable tb = PlantillasHtmlDao.obtenerCarpetas(instancia, idPadre);

                foreach (DataRow row in tb.Rows)
                    lstCarpetas.Add(crearInstaciaCarpeta(row));

                return lstCarpetas;
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// No folder id means the template sits directly in the RTF root, so the result is empty.
        /// An id with no matching folder also yields an empty path through the overload below.
        /// </summary>
        public string obtenerRutaRelativaCarpeta(string instancia, int? idCarpetaPrincipal)
        {
            if (!idCarpetaPrincipal.HasValue)
                return string.Empty;

            plantillacarpeta principal = buscarCarpeta(instancia, idCarpetaPrincipal.Value);
            return obtenerRutaRelativaCarpeta(instancia, principal);
        }

        /// <summary>
        /// Walks up from the folder through idCarpetaPadre, prepending each ancestor's nombre with
        /// Path.Combine. It stops at a null parent or at folder id 1, which is never added as an
        /// ancestor. Example: "Cartas" with parent 5, where 5 is "Clientes" with parent 1, gives
        /// Clientes\Cartas. Each step is one buscarCarpeta database query.
        /// </summary>
        public string obtenerRutaRelativaCarpeta(string instancia, plantillacarpeta principal)
        {
            if (principal == null)
                return string.Empty;

            string sret = principal.nombre;
            int? idCarpetaPadre = principal.idCarpetaPadre;
            while (idCarpetaPadre.HasValue && idCarpetaPadre.Value != 1)
            {
                plantillacarpeta padre = buscarCarpeta(instancia, idCarpetaPadre.Value);
                sret = Path.Combine(padre.nombre, sret);
                idCarpetaPadre = padre.idCarpetaPadre;
            }

            return sret;
        }

        #endregion

        #region CAMPO

        public void crearCampo(string instancia, plantillacampo objCampo)
        {
            try
            {
                PlantillasHtmlDao.crearCampo(instancia, objCampo);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public void actualizarCampo(string instancia, plantillacampo objCampo)
        {
            try
            {
                PlantillasHtmlDao.actualizarCampo(instancia, objCampo);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public void borrarCampo(string instancia, int id)
        {
            try
            {
                PlantillasHtmlDao.borrarCampo(instancia, id);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public void ordenarCampo(string instancia, int id, int orden)
        {
            try
            {
                PlantillasHtmlDao.ordenarCampo(instancia, id, orden);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public plantillacampo buscarCampo(string instancia, int id)
        {
            try
            {
                DataTable dt = PlantillasHtmlDao.buscarCampo(instancia, id);
                if (dt.Rows.Count == 0)
                    return null;

                return crearInstanciaCampo(dt.Rows[0]);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// tablatitulo and permiso use ToString, so DBNull arrives as an empty string, while
        /// formato, idOrigenAsociado and camposAgrupados keep null. origentitulo, idorigen, orden
        /// and idCarpeta are cast and must be non-null. Any exception while reading nombrecarpeta
        /// is swallowed without logging, and the field keeps its default.
        /// </summary>
        public plantillacampo crearInstanciaCampo(DataRow row)
        {
            plantillacampo campo = new plantillacampo();
            campo.nombre = row["nombre"].ToString();
            campo.titulo = row["titulo"].ToString();
            campo.tablatitulo = row["tablatitulo"].ToString();
            campo.campo = row["campo"].ToString();
            campo.origentitulo = (int)row["origentitulo"];
            campo.idorigen = (int)row["idorigen"];
            campo.formato = DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(row["formato"]);
            campo.orden = (int)row["orden"];
            campo.idCarpeta = (int)row["idCarpeta"];
            campo.permiso = row["permiso"].ToString();
            campo.idOrigenAsociado = DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(row["idOrigenAsociado"]);
            campo.camposAgrupados = DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(row["camposAgrupados"]);

            //Cuando optienes los campos de tipo Diccionario solo nescesitar el nombre y la descripcion
            try { campo.nombrecarpeta = row["nombrecarpeta"].ToString(); } catch { }
            return campo;
        }

        public DataTable obtenerCampos(string instancia)
        {
            try
            {
                return PlantillasHtmlDao.obtenerCampos(instancia);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public DataTable obtenerCamposPorOrigen(string instancia, int idOrigenPrincipal, int idOrigenCampos, bool soloVisibles)
        {
            try
            {
                return PlantillasHtmlDao.obtenerCamposPorOrigen(instancia, idOrigenPrincipal, idOrigenCampos, soloVisibles);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public DataTable obtenerCamposPorCarpeta(string instancia, int idCarpeta)
        {
            try
            {
                return PlantillasHtmlDao.obtenerCamposPorCarpeta(instancia, idCarpeta);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        #endregion

        #region CAMPO CARPETA

        public int crearCampoCarpeta(string instancia, plantillacampocarpeta carpeta)
        {
            try
            {
                return PlantillasHtmlDao.crearCampoCarpeta(instancia, carpeta);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public void actualizarCampoCarpeta(string instancia, plantillacampocarpeta carpeta)
        {
            try
            {
                PlantillasHtmlDao.actualizarCampoCarpeta(instancia, carpeta);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public void ordenarCampoCarpeta(string instancia, int id, int orden)
        {
            try
            {
                PlantillasHtmlDao.ordenarCampoCarpeta(instancia, id, orden);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public void borrarCampoCarpeta(string instancia, int id)
        {
            try
            {
                PlantillasHtmlDao.borrarCampoCarpeta(instancia, id);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public DataTable obtenerCampoCarpetas(string instancia, int idOrigen)
        {
            try
            {
                return PlantillasHtmlDao.obtenerCampoCarpetas(instancia, idOrigen);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Returns null when no row matches. AñadirCamposMacrosPerfil relies on that null to add
        /// nothing.
        /// </summary>
        public plantillacampocarpeta buscarCampoCarpeta(string instancia, int idCarpeta)
        {
            try
            {
                DataTable dt = PlantillasHtmlDao.buscarCampoCarpeta(instancia, idCarpeta);
                if (dt.Rows.Count > 0)
                    return crearInstanciaCampoCarpeta(dt.Rows[0]);

                return null;
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public DataTable buscarCampoCarpetaPorOrigen(string instancia, int idOrigen, string nombre = null)
        {
            try
            {
                return PlantillasHtmlDao.buscarCampoCarpetaPorOrigen(instancia, idOrigen, nombre);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// id, orden, heredartitulo, origentitulo and tipo are cast directly and must be non-null.
        /// Here tipo is an int, unlike the string tipo of plantillacarpeta. idPadre may be null,
        /// which AñadirCamposMacrosPerfil treats as a reason to add nothing.
        /// </summary>
        public plantillacampocarpeta crearInstanciaCampoCarpeta(DataRow row)
        {
            plantillacampocarpeta carpeta = new plantillacampocarpeta();
            carpeta.id = (int)row["id"];
            carpeta.idPadre = DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(row["idPadre"]);
            carpeta.nombre = row["nombre"].ToString();
            carpeta.orden = (int)row["orden"];
            carpeta.idOrigenCampos = DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(row["idOrigenCampos"]);
            carpeta.heredartitulo = (bool)row["heredartitulo"];
            carpeta.permiso = DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(row["permiso"]);
            carpeta.origentitulo = (int)row["origentitulo"];
            carpeta.tablatitulo = DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(row["tablatitulo"]);
            carpeta.titulo = DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(row["titulo"]);
            carpeta.tipo = (int)row["tipo"];
            return carpeta;
        }

        #endregion

        #region RESTAURACION PLANTILLAS

        /// <summary>
        /// Seeds the template tables once, then applies the update scripts on every call. The
        /// embedded datos_iniciales.sql runs only when origenesInicializados reports false, and is
        /// skipped silently if the resource is not in the assembly. actualizarDatos runs in both
        /// cases. Every exception is logged and swallowed, so the caller continues even if seeding
        /// fails.
        /// </summary>
        public void inicializarDatos(string instancia)
        {
            try
            {
                //No existe la base de datos inicial, la creamos
                if (!PlantillasHtmlDao.origenesInicializados(instancia))
                {
                    Modelo.Logs.LogManager.RecordMessage("Inicializando datos plantilla", Modelo.Logs.LogManager.MessageType.INFO);
                    const string fichero = "Modelo.Plantillas.datos_iniciales.sql";
                    Assembly assembly = Assembly.GetExecutingAssembly();

                    Stream filestream = assembly.GetManifestResourceStream(fichero);
                    if (filestream != null)
                    {
                        // Convert.ToInt32 limits the resource to int range. Encoding.Default
                        // decodes the bytes with the platform default encoding, so non-ASCII text
                        // in the script survives only if the file was saved in that encoding.
                        int length = Convert.ToInt32(filestream.Length);
                        byte[] data = new byte[length];
                        filestream.Read(data, 0, length);
                        string script = Encoding.Default.GetString(data);

                        Factorias.Servicios.ServicioGestorConsultas.modificarDatos(instancia, true, -1, script);
                    }
                }

                actualizarDatos(instancia);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordError("Error al inicializar los datos de plantillas. " + ex.ToString());
            }
        }

        /// <summary>
        /// Runs external SQL files from a Scripts folder under the process's current working
        /// directory, not the assembly's folder. A file matching patron is selected when its last
        /// write time, cut to whole seconds, is later than the last update date stored for
        /// idGestor. Each selected file then runs through actualizarPlantillas, and the first
        /// failure stops the rest. If the folder is not there the method returns quietly; other
        /// exceptions are logged without the instance and swallowed.
        /// </summary>
        public void comprobarActualizacionDatos(string instancia, string patron, int idGestor)
        { 
            try
            {
                string path = Directory.GetCurrentDirectory();
                string pathPlantillas = Path.Combine(path, "Scripts");
                if (!Directory.Exists(pathPlantillas))
                    return;

                //Obtenemos todos los ficheros en la carpeta que cumplen el patron
                string[] ficheros = Directory.GetFiles(pathPlantillas, patron);

                Dictionary<string, DateTime> ficherosModificados = new Dictionary<string, DateTime>();
                DateTime fechaUltimaActualizacion = Modelo.Gestor.GestorContextoSinCache.obtenerFechaUltimaActualizacion(instancia, idGestor, Modelo.Gestor.GestorContextoSinCache.origenScript.gestorGeneral);
                foreach (string fichero in ficheros)
                {
                    System.DateTime fechaModificado = System.IO.File.GetLastWriteTime(fichero);
                    // Milliseconds are dropped, so a file written at 10:00:05.700 compares as
                    // 10:00:05, and a stored date of 10:00:05 does not count it as newer.
                    System.DateTime fechaModificaSegundos = new DateTime(fechaModificado.Year, fechaModificado.Month, fechaModificado.Day, fechaModificado.Hour, fechaModificado.Minute, fechaModificado.Second);
                    if (fechaModificaSegundos > fechaUltimaActualizacion)
                    {
                        // Directory.GetFiles returns each path once, so Add never meets a
                        // duplicate key here.
                        ficherosModificados.Add(fichero, fechaModificaSegundos);                        
                    }
                }
                // Each file is passed its truncated write time. No sorting is applied, so scripts
                // that depend on each other rely on the order GetFiles and the dictionary produce.
                foreach (string fichero in ficherosModificados.Keys)
                {
                    bool res = actualizarPlantillas(instancia, idGestor, fichero, ficherosModificados[fichero], false);
                    if (!res) //si es una actualización en clientes_gestor  y hubo algún error ya no hago más actualizaciones para estar seguro que estoy en la última versión
                    {
                        return;
                    }
                }

            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.Message + " Trace: " + ex.StackTrace, Modelo.Logs.LogManager.MessageType.ERROR);
            }
        }

        /// <summary>
        /// Funcion que ejecuta las actualizaciones de plantillas y devuelve false si da un error
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="idGestor"></param>
        /// <param name="path"></param>
        /// <param name="fecha"></param>
        /// <param name="general"></param>
        /// <returns></returns>
        private bool actualizarPlantillas(string instancia, int idGestor, string path, DateTime fecha, bool general)
        {
            // Reads the whole script file, closes it, then hands the script, fecha and general to
            // GestorContextoSinCache.ejecutarConsulta with -1 as its second argument;
            // comprobarActualizacionDatos always passes false for general. Any exception,
            // including one from opening the file, is logged with the file name and turned into
            // false. True means ejecutarConsulta returned without throwing.
            try
            {
                FileStream filestream = new FileStream(path, FileMode.Open, FileAccess.Read);
                int length = Convert.ToInt32(filestream.Length);
                byte[] data = new byte[length];
                filestream.Read(data, 0, length);
                string script = Encoding.Default.GetString(data);     
                filestream.Close();

                Modelo.Gestor.GestorContextoSinCache.ejecutarConsulta(instancia, -1, idGestor, script, fecha, general);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Error al actualizar plantillas " + Path.GetFileName(path) + ". Excepción no contemplada: " + ex.Message + " Trace: " + ex.StackTrace, Modelo.Logs.LogManager.MessageType.ERROR);
                return false;
            }
            return true;
        }

        public void actualizarDatos(string instancia)
        {
            // actu_tablas.sql is always attempted before actu_datos.sql. Each one is checked and
            // applied on its own, so a failure in the first is logged inside that call and the
            // second still runs.
            actualizarDatos(instancia, "Modelo.Plantillas.actu_tablas.sql");
            actualizarDatos(instancia, "Modelo.Plantillas.actu_datos.sql");
        }

        /// <summary>
        /// Uses the resource's byte length as its version marker, stored in the PlantillasRtf combo
        /// values under the resource name. Example: a stored "1520" and a 1520-byte resource skips
        /// the script, while a 1600-byte resource runs it and 1600 is saved. An edit that leaves
        /// the byte length unchanged is treated as already applied. A resource under three bytes,
        /// or one not found, is skipped without recording anything.
        /// </summary>
        public void actualizarDatos(string instancia, string fichero)
        {
            try
            {
                Assembly assembly = Assembly.GetExecutingAssembly();
                Stream filestream = assembly.GetManifestResourceStream(fichero);
                if (filestream != null)
                {
                    int length = Convert.ToInt32(filestream.Length);
                    if (length < 3)
                        return;

                    //Comprobamos si está actualizada
                    List<string> results = Factorias.Servicios.ServicioComun.obtenerComboValores(instancia, "PlantillasRtf", fichero);
                    if (results.Count > 0)
                    {
                        int l = 0;
                        // A stored value that fails to parse leaves l at 0. That never equals a
                        // length of three or more, so the script runs again.
                        int.TryParse(results[0], out l);
                        if (l == length)
                            return;
                    }

                    //Se actualiza
                    byte[] data = new byte[length];
                    filestream.Read(data, 0, length);
                    string script = Encoding.Default.GetString(data);

                    // The length is saved only after modificarDatos returns. If it throws, the
                    // catch logs the error and nothing is recorded, so the script is tried again
                    // on the next call.
                    Factorias.Servicios.ServicioGestorConsultas.modificarDatos(instancia, true, -1, script);

                    //Se guarda
                    if (Modelo.Factorias.Servicios.ServicioComun.existeDatoComboValores(instancia, "PlantillasRtf", fichero))
                        Modelo.Factorias.Servicios.ServicioComun.actualizarComboValores(instancia, "PlantillasRtf", fichero, length.ToString(), null);
                    else
                        Modelo.Factorias.Servicios.ServicioComun.crearComboValores(instancia, "PlantillasRtf", fichero, length.ToString(), "" , null, null);
                }
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordError("Error al inicializar los datos de plantillas. " + ex.ToString());
            }
        }

        #endregion

        public int crearFicheroPlantilla(string instancia, int idCarpeta, string rutaPadreRelativa, string nombre, out string error)
        {
            // Without contents, the new file is written from the folder's rtf text.
            return crearFicheroPlantilla(instancia, idCarpeta, rutaPadreRelativa, nombre, null, out error);
        }

        /// <summary>
        /// Creates the RTF file first and the database row second, reporting failure through error
        /// and -1 instead of exceptions. The origin comes from the folder's tipo. The file is
        /// nombre + ".rtf" under rutaPadreRelativa inside directorioPlantillasRTF, and it is
        /// written from contenido when given or otherwise from the folder's rtf. rutaPadreRelativa
        /// is not checked against idCarpeta, so both must describe the same folder for
        /// obtenerRutaPlantilla to find the file later.
        /// </summary>
        public int crearFicheroPlantilla(string instancia, int idCarpeta, string rutaPadreRelativa, string nombre, byte[] contenido, out string error)
        {
            error = "";
            plantillacarpeta carpeta = Factorias.Servicios.ServicioPlantillasHtml.buscarCarpeta(instancia, idCarpeta);
            string tipoPlantilla = carpeta.tipo;
            plantillaorigen origen = Factorias.Servicios.ServicioPlantillasHtml.buscarOrigenPorTipo(instancia, tipoPlantilla);
            if (origen == null)
            {
                error = "No existe un origen asociado a la carpeta.";
                return -1;
            }

            // comprobamos que la plantilla con este nombre no existe en el mismo directorio
            string fichero = Path.Combine(rutaPadreRelativa, nombre + ".rtf");
            string pathFichero = Path.Combine(Configuracion.ObtenerConfiguracion.directorioPlantillasRTF(instancia), fichero);
            // The duplicate check looks only at the file system. Existing rows for the folder are
            // not queried here.
            if (File.Exists(pathFichero))
            {
                error = "Ya existe una plantilla con el nombre " + nombre;
                return -1;
            }

            // en principio al ser una plantilla nueva todo lo dejo a null
            plantillacarpeta c = Factorias.Servicios.ServicioPlantillasHtml.buscarCarpeta(instancia, idCarpeta);
            plantillahtml p = new plantillahtml();
            p.idOrigen = origen.id;
            p.titulo = nombre;
            p.idCarpeta = idCarpeta;
            p.fichero = nombre + ".rtf";

            bool plantillaCreada = false;
            // A non-null contenido, even an empty array, takes precedence over the folder's rtf
            // text.
            if (contenido != null)
                plantillaCreada = Modelo.Conversores.Ficheros.crearFichero(pathFichero, contenido);
            else
                plantillaCreada = Modelo.Conversores.Ficheros.crearFichero(pathFichero, c.rtf);


            if (!plantillaCreada)
            {
                error = "Ha ocurrido un error al intentar crear la plantilla. Compruebe los permisos de escritura.";
                return -1;
            }

            // The row is created only after the file was written, so a failure writing the file
            // leaves no row behind. fichero is stored so that obtenerRutaPlantilla resolves to the
            // same nombre.rtf.
            int idNuevo = Factorias.Servicios.ServicioPlantillasHtml.crearPlantilla(instancia, p, new List<string>());
            return idNuevo;
        }

        /// <summary>
        /// Cache of column-name sets keyed "instancia|numEmpresa|tabla". It lives as long as this
        /// service object and is shared by all calls on it.
        /// </summary>
        private Dictionary<string, HashSet<string>> camposTablas = new Dictionary<string, HashSet<string>>();

        public HashSet<string> obtenerColumnasValidas(string instancia, int numEmpresa, string tabla)
        {
            try
            {
                // Column sets are cached per instance, company and table name for the life of this
                // service instance and never refreshed.
                string clave = instancia + "|" + numEmpresa + "|" + tabla;
                // A cached set is returned as the same HashSet object, so a caller that modifies
                // it changes what later calls receive.
                if (camposTablas.ContainsKey(clave))
                {
                    return camposTablas[clave];
                }
                HashSet<string> res = new HashSet<string>();
                switch (tabla)
                {
                    // For expedienultactu the set comes from the etiexcel columns and numEmpresa
                    // is ignored. It still forms part of the cache key, so each company caches its
                    // own copy of the same set.
                    case "expedienultactu":
                        //igualamos expedienultactu a lo estático de etiexcel por que en producción no existirá
                        res = PlantillasHtmlDao.obtenerColumnasEtiexcel(instancia, tabla);
                        break;
                    default:
                        res = PlantillasHtmlDao.obtenerColumnasValidas(instancia, numEmpresa, tabla);
                        break;
                }
                camposTablas.Add(clave, res);
                return camposTablas[clave];
            }
            catch (Exception ex)
            {
                // The original exception is logged, then replaced by a new Exception with a fixed
                // message and no inner exception, so callers see only that text.
                Modelo.Logs.LogManager.RecordMessage(ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar etiexcel");
            }
        }

        /// <summary>
        /// This is uncached, unlike obtenerColumnasValidas, so every call queries the DAO.
        /// </summary>
        public HashSet<string> obtenerColumnasEtiexcel(string instancia, string tabla)
        {
            try
            {
                return PlantillasHtmlDao.obtenerColumnasEtiexcel(instancia, tabla);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage(ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar etiexcel");
            }
        }

        /// <summary>
        /// Turns each profile field into an in-memory plantillacampo without saving it. nombre is
        /// the origin's nombre + "_Perfil" + the field name, id is the profile field's id, and
        /// orden counts up from one past the origin's current maximum. Example: origin "Clientes",
        /// fields "Edad" and "Sexo", and maximum orden 41 give Clientes_PerfilEdad with 42 and
        /// Clientes_PerfilSexo with 43. pltOrigen must be non-null.
        /// </summary>
        public List<plantillacampo> ObtenerListaPlantillacampoPerfil(string instancia, int numEmpresa, plantillaorigen pltOrigen, int idCarpeta)
        {
            try
            {
                List<campoPerfil> lcampoPerfil = Factorias.Servicios.ServicioPerfil.obtenerListaCamposPerfil(instancia, numEmpresa, true);
                List<plantillacampo> lPlantillacampo = new List<plantillacampo>();
                int maxOrden = this.SiguienMaxOrdenPlantillasCampo(instancia, numEmpresa, pltOrigen.id);
                foreach (campoPerfil cp in lcampoPerfil)
                {
                    plantillacampo pc = new plantillacampo
                    {
                        nombre = pltOrigen.nombre + "_Perfil" + cp.nombre,
                        id = cp.id,
                        titulo = string.IsNullOrEmpty(cp.etiqueta) ? "" : cp.etiqueta,
                        tablatitulo = "",
                        origentitulo = 0,
                        campo = cp.nombre,
                        idorigen = pltOrigen.id,
                        formato = "",
                        orden = maxOrden,
                        permiso = "",
                        idCarpeta = idCarpeta,
                        tienePermisos = true
                    };
                    lPlantillacampo.Add(pc);
                    maxOrden++;
                }
                return lPlantillacampo;
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Adds profile fields to one of two targets. It does nothing unless resultado and campos
        /// are not both null and the campo carpeta found for idCarpeta exists with an idPadre. With
        /// resultado null, rows are appended to campos. Otherwise entries go into resultado and
        /// campos is returned untouched, possibly null. The origin and profile list are fetched
        /// before these checks, so those queries run even when nothing is added.
        /// </summary>
        public DataTable AñadirCamposMacrosPerfil(string instancia, int numEmpresa, ref Dictionary<string, plantillacampo> resultado, int idOrigen, int idCarpeta, DataTable campos)
        {
            try
            {
                plantillaorigen pltOrigen = this.buscarOrigen(instancia, idOrigen);
                List<plantillacampo> listPlantillasCampos = this.ObtenerListaPlantillacampoPerfil(instancia, numEmpresa, pltOrigen, idCarpeta);
                plantillacampocarpeta pltcc = this.buscarCampoCarpeta(instancia, idCarpeta);
                if (!(resultado == null && campos == null) && pltcc != null && pltcc.idPadre != null)
                {
                    if (resultado == null) // En el caso ser un null es el que se usa en el canvas de plantillas
                    {
                        foreach (plantillacampo x in listPlantillasCampos)
                        {
                            // The Select filter is built by concatenation, with single quotes in
                            // the name doubled so the literal stays valid. A row already matching
                            // id, name, origin, folder and parent is not added again.
                            var listResultado = campos.Select(" id = " + x.id + " and nombre like '" + x.nombre.Replace("'", "''") + "' and idorigen = " + x.idorigen + " and idCarpeta = " + x.idCarpeta + " and idPadre = " + pltcc.idPadre);
                            // Rows.Add assigns values to columns by position, so campos must be
                            // laid out in this same order, from id through agrupa, with idPadre
                            // taken from the campo carpeta.
                            if (listResultado.Count() == 0)
                                campos.Rows.Add(x.id, x.nombre, x.titulo, x.tablatitulo, x.origentitulo, x.campo, x.idorigen, x.orden, x.formato, x.permiso, x.idCarpeta, x.nombrecarpeta, pltcc.idPadre, x.idOrigenAsociado, x.camposAgrupados, x.agrupa);
                        }
                        return campos;
                    }

                    foreach (plantillacampo x in listPlantillasCampos) //En el caso no ser null es el que se usa en la generación de plantillas
                    {
                        // Keys are the lowercase nombre, and an existing key wins. A field already
                        // in resultado with the same name, in any letter case, is therefore not
                        // replaced by the profile field.
                        if (!resultado.ContainsKey(x.nombre.ToLower()))
                            resultado.Add(x.nombre.ToLower(), x);
                    }
                }
                return campos;
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public int SiguienMaxOrdenPlantillasCampo(string instancia, int numEmpresa, int idOrigen)
        {
            try
            {
                // Returns the DAO maximum plus one, the first free orden for the origin. For
                // example, a maximum of 41 gives 42, which is where
                // ObtenerListaPlantillacampoPerfil starts numbering.
                return PlantillasHtmlDao.MaxOrdenPlantillasCampo(instancia, numEmpresa, idOrigen) + 1;
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public List<int> ObtenerIdPlantillasOrigenClientes(string instancia, int numEmpresa)
        {
            try
            {
                return PlantillasHtmlDao.ObtenerIdPlantillasOrigenClientes(instancia, numEmpresa);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }
    }
}
