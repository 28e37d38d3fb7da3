/*
 * Service layer over one SQL Server data access object for image templates and their sections,
 * images, measurements, measurement points and reports. Each public method hands its arguments to
 * that object. If anything throws, it logs the full exception text at ERROR level and rethrows
 * with a bare throw, so callers still get the original exception and stack trace. Single-record
 * lookups turn the first returned row into an entity, or return null when there are no rows. List
 * lookups either return the DataTable as is or map every row. Two static helpers convert paths
 * between absolute and relative to a configured root directory, without going through the data
 * object.
 */
using Modelo.Configuracion;
using Modelo.DAOs.GestorImagenesDao;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Logs;
using System.Collections.Generic;
using System.Data;
using DevExpress.XtraEditors;
using Modelo.DAOs.Factorias;
using System.IO;

namespace Modelo.Servicios.ServicioGestorImagenes
{
    /// <summary>
    /// Holds no state of its own beyond the data object reference, so every call depends only on
    /// its arguments and what the database returns.
    /// </summary>
    public class ServicioGestorImagenes
    {
        /// <summary>
        /// Read from the factory once, when each service instance is built. Every method on this
        /// instance then goes through the same object.
        /// </summary>
        private GestorImagenesDaoSqlServer GestorImagenesDao = FactoriaDAOs.GestorImagenesDaoSqlServer;

        /// <summary>
        /// Passes the template through unchanged and returns whatever integer the data object
        /// returns. The overload below treats that value as the new template's id.
        /// </summary>
        public int crearPlantilla(string instancia, int numEmpresa, gesimagPlantilla plantilla)
        {
            try
            {
                return GestorImagenesDao.crearPlantilla(instancia, numEmpresa, plantilla);
            }
            catch (System.Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// Creates the template, then copies into it every section of the template whose id is
        /// predefinida. The copies are inserted one at a time through crearSeccion. If a section
        /// insert fails, this method does not remove the template or the sections already inserted.
        /// The exception is logged once inside the failing helper and again here before it
        /// propagates.
        /// </summary>
        public int crearPlantilla(string instancia, int numEmpresa, gesimagPlantilla plantilla, int predefinida)
        {
            try
            {
                int idnueva = GestorImagenesDao.crearPlantilla(instancia, numEmpresa, plantilla);
                // If predefinida matches no template, or a template with no sections, the list is
                // empty and only the bare template is created.
                List<gesimagSeccion> secciones = obtenerSecciones(instancia, numEmpresa, predefinida);
                foreach (gesimagSeccion seccion in secciones)
                {
                    // Re-points each copy at the new template before inserting it. Example: if the
                    // predefined template 5 has two sections and the new template gets id 42, both
                    // inserted copies carry idPlantilla 42. The sections of template 5 stay where
                    // they are.
                    seccion.idPlantilla = idnueva;
                    crearSeccion(instancia, numEmpresa, seccion);
                }
                return idnueva;
            }
            catch (System.Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// Sends the whole entity to the data object. Which columns get written is decided there.
        /// </summary>
        public void actualizarPlantilla(string instancia, int numEmpresa, gesimagPlantilla plantilla)
        {
            try
            {
                GestorImagenesDao.actualizarPlantilla(instancia, numEmpresa, plantilla);
            }
            catch (System.Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// Deletes by id only. This method makes no separate call to remove the template's
        /// sections.
        /// </summary>
        public void borrarPlantilla(string instancia, int numEmpresa, int id)
        {
            try
            {
                GestorImagenesDao.borrarPlantilla(instancia, numEmpresa, id);
            }
            catch (System.Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR);
                throw;
            }

        }

        /// <summary>
        /// Returns the data object's table for one client code without mapping it to entities, so
        /// callers read its columns by name.
        /// </summary>
        public DataTable obtenerPlantillasCliente(string instancia, int numEmpresa, int icodcli)
        {
            try

            {
                return GestorImagenesDao.obtenerPlantillasCliente(instancia, numEmpresa, icodcli);
            }
            catch (System.Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// A case (expediente) is identified by its number and year together, so both are needed to
        /// select its templates.
        /// </summary>
        public DataTable obtenerPlantillasExpediente(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            try

            {
                return GestorImagenesDao.obtenerPlantillasExpediente(instancia, numEmpresa, inumexp, iyear);
            }
            catch (System.Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// Unfiltered template list for the instance and company, returned as a raw table.
        /// </summary>
        public DataTable obtenerPlantillas(string instancia, int numEmpresa)
        {
            try
            {
                return GestorImagenesDao.obtenerPlantillas(instancia, numEmpresa);
            }
            catch (System.Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// Same raw-table pass-through for predefined templates. These are the ones whose ids the
        /// copying overload of crearPlantilla accepts as predefinida.
        /// </summary>
        public DataTable obtenerPlantillasPredefinidas(string instancia, int numEmpresa)
        {
            try
            {
                return GestorImagenesDao.obtenerPlantillasPredefinidas(instancia, numEmpresa);
            }
            catch (System.Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR);
                throw;
            }
        }

        public DataTable obtenerPlantillasFichas(string instancia, int numEmpresa)
        {
            try
            {
                return GestorImagenesDao.obtenerPlantillasFichas(instancia, numEmpresa);
            }
            catch (System.Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR);
                throw;
            }
        }
        /// <summary>
        /// Returns null when no row comes back. If several rows come back, only the first is
        /// mapped.
        /// </summary>
        public gesimagPlantilla buscarPlantilla(string instancia, int numEmpresa, int id)
        {
            try
            {
                DataTable dt = GestorImagenesDao.buscarPlantilla(instancia, numEmpresa, id);
                if (dt.Rows.Count == 0)
                    return null;
                return crearInstanciaPlantilla(dt.Rows[0]);
            }
            catch (System.Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// id and codusu are cast directly, so a DBNull in either column throws
        /// InvalidCastException, which the calling method logs and rethrows. The remaining columns
        /// go through the connection factory's getNullable helpers.
        /// </summary>
        private gesimagPlantilla crearInstanciaPlantilla(DataRow row)
        {
            return new gesimagPlantilla()
            {
                id = (int)row["id"],
                codusu = (int)row["codusu"],
                descripcion = FactoriaConexionSqlServer.getNullableString(row["descripcion"]),
                icodcli = FactoriaConexionSqlServer.getNullableInt(row["icodcli"]),
                inumexp = FactoriaConexionSqlServer.getNullableInt(row["inumexp"]),
                iyear = FactoriaConexionSqlServer.getNullableInt(row["iyear"]),
                tipo = FactoriaConexionSqlServer.getNullableString(row["tipo"]),
                fecha = FactoriaConexionSqlServer.getNullableDateTime(row["fecha"]),
                notas = FactoriaConexionSqlServer.getNullableString(row["notas"])
            };
        }

        /// <summary>
        /// Returns the integer produced by the data object. The section's idPlantilla must already
        /// point at its template, as the copying overload of crearPlantilla arranges.
        /// </summary>
        public int crearSeccion(string instancia, int numEmpresa, gesimagSeccion seccion)
        {
            try
            {
                return GestorImagenesDao.crearSeccion(instancia, numEmpresa, seccion);
            }
            catch (System.Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR);
                throw;
            }
        }

        public void actualizarSeccion(string instancia, int numEmpresa, gesimagSeccion seccion)
        {
            try
            {
                GestorImagenesDao.actualizarSeccion(instancia, numEmpresa, seccion);
            }
            catch (System.Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// Deletes a single section by its own id, not by template.
        /// </summary>
        public void borrarSeccion(string instancia, int numEmpresa, int id)
        {
            try
            {
                GestorImagenesDao.borrarSeccion(instancia, numEmpresa, id);
            }
            catch (System.Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// Builds one entity per row in the order the data object returns them. No rows gives an
        /// empty list, not null, which lets callers such as crearPlantilla loop over it directly.
        /// </summary>
        public List<gesimagSeccion> obtenerSecciones(string instancia, int numEmpresa, int idPlantilla)
        {
            try
            {
                List<gesimagSeccion> resultado = new List<gesimagSeccion>();
                DataTable dt = GestorImagenesDao.obtenerSecciones(instancia, numEmpresa, idPlantilla);
                foreach (DataRow row in dt.Rows)
                    resultado.Add(crearInstanciaSeccion(row));
                return resultado;
            }
            catch (System.Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR);
                throw;
            }
        }

        public gesimagSeccion buscarSeccion(string instancia, int numEmpresa, int id)
        {
            try
            {
                DataTable dt = GestorImagenesDao.buscarSeccion(instancia, numEmpresa, id);
                if (dt.Rows.Count == 0)
                    return null;
                return crearInstanciaSeccion(dt.Rows[0]);
            }
            catch (System.Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// posX, posY, ancho, alto and orden, as well as both ids, are cast directly to int. A
        /// DBNull in any of them makes the mapping throw. Only the text columns pass through the
        /// nullable helpers.
        /// </summary>
        private gesimagSeccion crearInstanciaSeccion(DataRow row)
        {
            return new gesimagSeccion()
            {
                id = (int)row["id"],
                idPlantilla = (int)row["idPlantilla"],
                valor = FactoriaConexionSqlServer.getNullableString(row["valor"]),
                tipoVisual = FactoriaConexionSqlServer.getNullableString(row["tipoVisual"]),
                tipo = FactoriaConexionSqlServer.getNullableString(row["tipo"]),
                posX = (int)row["posX"],
                posY = (int)row["posY"],
                ancho = (int)row["ancho"],
                alto = (int)row["alto"],
                orden = (int)row["orden"],
                formato = FactoriaConexionSqlServer.getNullableString(row["formato"])
            };
        }

        /// <summary>
        /// Returns the highest section order for a template, as reported by the data object, with
        /// one value capped.
        /// </summary>
        public int obtenerMaxOrden(string instancia, int numEmpresa, int idPlantilla)
        {
            try
            {
                int max = GestorImagenesDao.obtenerMaxOrden(instancia, numEmpresa, idPlantilla);
                // Lowers int.MaxValue by one. A caller that adds one to the result then gets
                // 2147483646 + 1 = int.MaxValue, instead of wrapping to int.MinValue in an
                // unchecked context.
                if (max == int.MaxValue)
                    max = 2147483646;
                return max;
            }
            catch (System.Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR);
                throw;
            }
        }


        /// <summary>
        /// Registers an image by its code and path and returns the integer from the data object.
        /// Lookups later use the same code-and-path pair.
        /// </summary>
        public int crearImagen(string instancia, int numEmpresa, string codigo, string ruta)
        {
            try
            {
                return GestorImagenesDao.crearImagen(instancia, numEmpresa, codigo, ruta);
            }
            catch (System.Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// Passes the image entity to the data object to store its measurement data.
        /// </summary>
        public void actualizarMedicionImagen(string instancia, int numEmpresa, gesimagImagen img)
        {
            try
            {
                GestorImagenesDao.actualizarMedicionImagen(instancia, numEmpresa, img);
            }
            catch (System.Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// Finds an image by code and path together and maps only the first row.
        /// </summary>
        public gesimagImagen obtenerImagen(string instancia, int numEmpresa, string codigo, string ruta)
        {
            try
            {
                DataTable dt = GestorImagenesDao.obtenerImagen(instancia, numEmpresa, codigo, ruta);
                if (dt.Rows.Count == 0)
                    return null;
                gesimagImagen resultado = new gesimagImagen();
                resultado.id = (int)dt.Rows[0]["id"];
                // codigo and ruta are read with ToString, so a null column does not throw here. id
                // is cast directly and must be present.
                resultado.codigo = dt.Rows[0]["codigo"].ToString();
                resultado.ruta = (dt.Rows[0]["ruta"]).ToString();
                // The two points and the distance may be null, so an image can exist before any
                // measurement has been recorded on it.
                resultado.posX1 = FactoriaConexionSqlServer.getNullableInt(dt.Rows[0]["posX1"]);
                resultado.posY1 = FactoriaConexionSqlServer.getNullableInt(dt.Rows[0]["posY1"]);
                resultado.posX2 = FactoriaConexionSqlServer.getNullableInt(dt.Rows[0]["posX2"]);
                resultado.posY2 = FactoriaConexionSqlServer.getNullableInt(dt.Rows[0]["posY2"]);
                resultado.distancia = FactoriaConexionSqlServer.getNullableDecimal(dt.Rows[0]["distancia"]);
                resultado.unidadmedida = FactoriaConexionSqlServer.getNullableString(dt.Rows[0]["unidadmedida"]);
                return resultado;
            }
            catch (System.Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR);
                throw;
            }
        }

        // MEDICIONES
        public int crearMedicion(string instancia, int numEmpresa, gesimagMedicion medicion)
        {
            try
            {
                // Measurements belong to an image through idImagen. This returns the integer
                // produced by the data object for the new measurement.
                return GestorImagenesDao.crearMedicion(instancia, numEmpresa, medicion);
            }
            catch (System.Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR);
                throw;
            }
        }

        public void actualizarMedicion(string instancia, int numEmpresa, gesimagMedicion medicion)
        {
            try
            {
                GestorImagenesDao.actualizarMedicion(instancia, numEmpresa, medicion);
            }
            catch (System.Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// Removes one measurement by its own id.
        /// </summary>
        public void eliminarMedicion(string instancia, int numEmpresa, int id)
        {
            try
            {
                GestorImagenesDao.eliminarMedicion(instancia, numEmpresa, id);
            }
            catch (System.Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// Removes the measurements of one image, selected by the image id rather than by
        /// measurement id.
        /// </summary>
        public void eliminarMediciones(string instancia, int numEmpresa, int idImagen)
        {
            try
            {
                GestorImagenesDao.eliminarMediciones(instancia, numEmpresa, idImagen);
            }
            catch (System.Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// Unlike eliminarMediciones, this selects measurements by the image's code and path, not
        /// by its id, and returns the raw table.
        /// </summary>
        public DataTable obtenerMediciones(string instancia, int numEmpresa, string codigo, string ruta)
        {
            try
            {
                return GestorImagenesDao.obtenerMediciones(instancia, numEmpresa, codigo, ruta);
            }
            catch (System.Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR);
                throw;
            }
        }

        public gesimagMedicion buscarMedicion(string instancia, int numEmpresa, int id)
        {
            try
            {
                // Maps only the first row and returns null when there is none.
                DataTable dt = GestorImagenesDao.buscarMedicion(instancia, numEmpresa, id);
                if (dt.Rows.Count == 0)
                    return null;
                // distancia, color and visible are cast directly to decimal, int and bool, so a
                // null in any of them throws. descripcion and unidadmedida use ToString and
                // tolerate nulls.
                return new gesimagMedicion()
                { 
                    id = (int)dt.Rows[0]["id"],
                    idImagen = (int)dt.Rows[0]["idImagen"],
                    descripcion = dt.Rows[0]["descripcion"].ToString(),
                    distancia = (decimal)dt.Rows[0]["distancia"],
                    unidadmedida = dt.Rows[0]["unidadmedida"].ToString(),
                    color = (int)dt.Rows[0]["color"],
                    visible = (bool)dt.Rows[0]["visible"],
                };
                

            }
            catch (System.Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR);
                throw;
            }
        }

        // Puntos

        public void crearPuntoMedicion(string instancia, int numEmpresa, gesimagMedicionPunto punto)
        {
            try
            {
                // Stores a point for a measurement. Unlike the other create methods, it returns
                // nothing.
                GestorImagenesDao.crearPuntoMedicion(instancia, numEmpresa, punto);
            }
            catch (System.Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR);
                throw;
            }
        }

        /// <summary>
        /// Returns the points of one measurement as a raw table in the order the data object
        /// produces.
        /// </summary>
        public DataTable obtenerPuntosMedicion(string instancia, int numEmpresa, int idMedicion)
        {
            try
            {
               return GestorImagenesDao.obtenerPuntosMedicion(instancia, numEmpresa, idMedicion);
            }
            catch (System.Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR);
                throw;
            }


        }


        /// <summary>
        /// Static and outside any try block, so configuration errors reach the caller without being
        /// logged here. A null or empty input is returned unchanged, before the configuration is
        /// read.
        /// </summary>
        public static string obtenerRutaRelativa(string instancia, int numEmpresa, string rutaAbsoluta)
        {
            if (string.IsNullOrEmpty(rutaAbsoluta))
                return rutaAbsoluta;
            string raizRutasExpedientes = ObtenerConfiguracion.DirectorioPlanJuridico(instancia, numEmpresa);
            // Removes every occurrence of the root text wherever it appears, with case-sensitive
            // matching. Example: root D:\Exp and D:\Exp\2020\a.jpg give \2020\a.jpg, keeping the
            // separator that followed the root.
            string retorno = rutaAbsoluta.Replace(raizRutasExpedientes, "");
            return retorno;             
        }

        /// <summary>
        /// Same null or empty short-circuit as obtenerRutaRelativa, so the configuration is only
        /// read for real paths.
        /// </summary>
        public static string obtenerRutaAbsoluta(string instancia, int numEmpresa, string rutaRelativa)
        {
            if (string.IsNullOrEmpty(rutaRelativa))
                return rutaRelativa;
            string raizRutasExpedientes = ObtenerConfiguracion.DirectorioPlanJuridico(instancia, numEmpresa);
            // Path.Combine inserts a separator between root and relative path when needed. If
            // rutaRelativa is itself rooted, Path.Combine returns it as is and the root is not
            // applied.
            string retorno = Path.Combine(raizRutasExpedientes, rutaRelativa);
            return retorno;
            
        }

        /// <summary>
        /// The report methods pass instancia to the logger as an extra argument, unlike the methods
        /// above.
        /// </summary>
        public DataTable obtenerInformes(string instancia, int numEmpresa)
        {
            try
            {
                return GestorImagenesDao.obtenerInformes(instancia, numEmpresa);
            }
            catch (System.Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }


        /// <summary>
        /// Reports for one case, identified by its code and year together, as a raw table.
        /// </summary>
        public DataTable obtenerInformesExpediente(string instancia, int numEmpresa, int codExpediente, int ano)
        {
            try
            {
                return GestorImagenesDao.obtenerInformesExpediente(instancia, numEmpresa, codExpediente, ano);
            }
            catch (System.Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        /// <summary>
        /// Reports for one client code, returned as a raw table with the same logging as the other
        /// report queries.
        /// </summary>
        public DataTable obtenerInformesCliente(string instancia, int numEmpresa, int codCliente)
        {
            try
            {
                return GestorImagenesDao.obtenerInformesCliente(instancia, numEmpresa, codCliente);
            }
            catch (System.Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }



    }
}
