/*
 * Manages migration records, their data entries and their image records, pairing database calls
 * made through one DAO with image files stored on disk under the attachments directory. Each image
 * record has three file slots, each holding a path relative to the attachments root and a date.
 * asignarImagen writes a file and stores its relative path; obtenerRutaAbsoluta and
 * eliminarArchivo rebuild the absolute path from the same root, so both sides depend on
 * tipoRutaMigraciones. Deleting a migration removes its image files and image rows before its own
 * row. Most public methods log unexpected exceptions with the instance name and rethrow them
 * unchanged.
 */
using Modelo.Entidades;
using System.Collections.Generic;
using System.Data;
using static Modelo.Factorias.Servicios;
using System;
using System.IO;
using Modelo.Logs;
using Modelo.DAOs.MigracionesDaoSqlServer;
using Modelo.DAOs.Factorias;

namespace Modelo.Servicios.ServicioMigraciones
{
    public class ServicioMigraciones
    {
        /// <summary>
        /// DAO taken from the factory when the service is constructed; every database call in this
        /// class goes through this one instance.
        /// </summary>
        private MigracionesDao MigracionesDao = Modelo.Factorias.FactoriaDAOs.MigracionesDaoSqlServer;


        public int crearMigracion(string instancia, int numEmpresa, migracion objMigracion)
        {
            try
            {
                return MigracionesDao.crearMigracion(instancia, numEmpresa, objMigracion);
            }
            catch (Exception ex)
            {
                // Logs the full exception text against the instance and rethrows with a bare
                // throw, so the caller gets the original exception and stack trace; the other
                // wrappers below follow the same pattern.
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public void actualizarMigracion(string instancia, int numEmpresa, migracion objMigracion)
        {
            try
            {
                MigracionesDao.actualizarMigracion(instancia, numEmpresa, objMigracion);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Images are loaded and removed first, each through the overload that deletes its three
        /// files and its row, and only then is the migration row deleted. An exception from the DAO
        /// while removing any image stops the method before the migration row is touched. Failed
        /// file deletions do not stop it, because eliminarArchivo only logs them.
        /// </summary>
        public void eliminarMigracion(string instancia, int numEmpresa, int id)
        {
            try
            {
                //eliminamos sus imágenes asociadas
                List<migracionImagen> l = obtenerImagenesMigracion(instancia, numEmpresa, id);
                foreach (migracionImagen i in l)
                    eliminarImagenMigracion(instancia, numEmpresa, i);

                MigracionesDao.eliminarMigracion(instancia, numEmpresa, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Returns null when the query yields no rows; otherwise only the first row is mapped. id,
        /// icodcli and fecha are cast directly, so a DBNull in any of them throws
        /// InvalidCastException, which is logged and rethrown. The remaining columns go through the
        /// nullable helpers.
        /// </summary>
        public migracion buscarMigracion(string instancia, int numEmpresa, int idMigracion)
        {
            try
            {
                DataTable tabla = MigracionesDao.buscarMigracion(instancia, numEmpresa, idMigracion);
                if (tabla.Rows.Count == 0)
                    return null;

                migracion m = new migracion();
                m.id = (int)tabla.Rows[0]["id"];
                m.icodcli = (int)tabla.Rows[0]["icodcli"];
                m.fecha = (DateTime)tabla.Rows[0]["fecha"];
                m.snombrecli = FactoriaConexionSqlServer.getNullableString(tabla.Rows[0]["snombrecli"]);
                m.estado = FactoriaConexionSqlServer.getNullableString(tabla.Rows[0]["estado"]);
                m.notas = FactoriaConexionSqlServer.getNullableString(tabla.Rows[0]["notas"]);
                m.usuarioSoporte = FactoriaConexionSqlServer.getNullableInt(tabla.Rows[0]["usuarioSoporte"]);
                m.usuarioProgramacion = FactoriaConexionSqlServer.getNullableInt(tabla.Rows[0]["usuarioProgramacion"]);
                return m;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public DataTable obtenerMigraciones(string instancia, int numEmpresa)
        {
            try
            {
                return MigracionesDao.obtenerMigraciones(instancia, numEmpresa);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public DataTable obtenerMigracionesPorCliente(string instancia, int numEmpresa, int icodcli)
        {
            try
            {
                return MigracionesDao.obtenerMigracionesPorCliente(instancia, numEmpresa, icodcli);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public void crearDatoMigracion(string instancia, int numEmpresa, migracionDatos dato)
        {
            try
            {
                MigracionesDao.crearDatoMigracion(instancia, numEmpresa, dato);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public void actualizarDatoMigracion(string instancia, int numEmpresa, migracionDatos dato)
        {
            try
            {
                MigracionesDao.actualizarDatoMigracion(instancia, numEmpresa, dato);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public void eliminarDatoMigracion(string instancia, int numEmpresa, int idMigracion, string elemento)
        {
            try
            {
                MigracionesDao.eliminarDatoMigracion(instancia, numEmpresa, idMigracion, elemento);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public DataTable obtenerDatosMigracion(string instancia, int numEmpresa, int idMigracion)
        {
            try
            {
                return MigracionesDao.obtenerDatosMigracion(instancia, numEmpresa, idMigracion);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Path type passed to the configuration when resolving the attachments root. asignarImagen
        /// cuts stored paths relative to that root and obtenerRutaAbsoluta resolves them against
        /// it, so both must use this same value; changing it may make previously stored relative
        /// paths resolve under a different root.
        /// </summary>
        private Entidades.propiedadesAdjun.ETipoRuta tipoRutaMigraciones = Modelo.Entidades.propiedadesAdjun.ETipoRuta.Clásica;

        public int crearImagenMigracion(string instancia, int numEmpresa, migracionImagen imagen)
        {
            try
            {
                return MigracionesDao.crearImagenMigracion(instancia, numEmpresa, imagen);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public void actualizarImagenMigracion(string instancia, int numEmpresa, migracionImagen imagen)
        {
            try
            {
                MigracionesDao.actualizarImagenMigracion(instancia, numEmpresa, imagen);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }


        /// <summary>
        /// Looks the image record up by its own id, then removes all three files and the row
        /// through the overload that takes the object.
        /// </summary>
        public void eliminarImagenMigracion(string instancia, int numEmpresa, int id)
        {
            migracionImagen imagen = buscarImagenesMigracion(instancia, numEmpresa, id);
            eliminarImagenMigracion(instancia, numEmpresa, imagen);
        }

        //correo: 0, operadores: 1
        public void eliminarImagenMigracion(string instancia, int numEmpresa, migracionImagen imagen, int origen)
        {
            // Any origen other than 0 or 1 selects the third slot. The slot's path is saved before
            // the field is cleared, so the file can still be deleted afterwards.
            string rutaRelativa = "";
            if (origen == 0)
            {
                rutaRelativa = imagen.imagen1;
                imagen.imagen1 = null;
                imagen.fecha1 = null;
            }
            else if (origen == 1)
            {
                rutaRelativa = imagen.imagen2;
                imagen.imagen2 = null;
                imagen.fecha2 = null;
            }
            else
            {
                rutaRelativa = imagen.imagen3;
                imagen.imagen3 = null;
                imagen.fecha3 = null;
            }
            // The file is deleted before the record is saved. eliminarArchivo only logs failures,
            // so the cleared slot and date are persisted even when the file could not be removed.
            eliminarArchivo(instancia, numEmpresa, rutaRelativa);
            actualizarImagenMigracion(instancia, numEmpresa, imagen);
        }

        /// <summary>
        /// Deletes the files of all three slots, then the image row. Empty or null slots are
        /// skipped inside eliminarArchivo, so a record with only one image set is handled the same
        /// way.
        /// </summary>
        public void eliminarImagenMigracion(string instancia, int numEmpresa, migracionImagen imagen)
        {
            try
            {
                eliminarArchivo(instancia, numEmpresa, imagen.imagen1);
                eliminarArchivo(instancia, numEmpresa, imagen.imagen2);
                eliminarArchivo(instancia, numEmpresa, imagen.imagen3);

                MigracionesDao.eliminarImagenMigracion(instancia, numEmpresa, imagen.id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// A null or empty path does nothing. The path is treated as relative to the attachments
        /// root; a missing file is skipped, and I/O or permission errors are logged with
        /// RecordError instead of being thrown.
        /// </summary>
        private void eliminarArchivo(string instancia, int numEmpresa, string rutaRelativa)
        {
            if (string.IsNullOrEmpty(rutaRelativa))
                return;

            //asumimos ruta relativa
            string absoluta = obtenerRutaAbsoluta(instancia, numEmpresa, rutaRelativa);
            try
            {
                if (System.IO.File.Exists(absoluta))
                    System.IO.File.Delete(absoluta);
            }
            catch (Exception ex)
            {
                LogManager.RecordError(ex.ToString());
            }
        }

        /// <summary>
        /// Maps every returned row through crearInstanciaImagenMigracion; a migration with no
        /// images yields an empty list, not null.
        /// </summary>
        public List<migracionImagen> obtenerImagenesMigracion(string instancia, int numEmpresa, int idMigracion)
        {
            try
            {
                List<migracionImagen> l = new List<migracionImagen>();
                DataTable tabla = MigracionesDao.obtenerImagenesMigracion(instancia, numEmpresa, idMigracion);
                foreach (DataRow row in tabla.Rows)
                    l.Add(crearInstanciaImagenMigracion(row));
                return l;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// idAdjunto is the image record's own id, not the migration id. Returns null when nothing
        /// matches; otherwise only the first row is mapped.
        /// </summary>
        public migracionImagen buscarImagenesMigracion(string instancia, int numEmpresa, int idAdjunto)
        {
            try
            {
                DataTable tabla = MigracionesDao.buscarImagenesMigracion(instancia, numEmpresa, idAdjunto);
                if (tabla.Rows.Count == 0)
                    return null;
                return crearInstanciaImagenMigracion(tabla.Rows[0]);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public int obtenerOrdenImagenMigracion(string instancia, int numEmpresa, int idMigracion)
        {
            try
            {
                return MigracionesDao.obtenerOrdenImagenMigracion(instancia, numEmpresa, idMigracion);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Stores the stream as a file in the client's folder under the attachments root, puts its
        /// relative path and today's date into the slot chosen by origen (0 first, 1 second,
        /// anything else third), saves the record, and returns the absolute path of the written
        /// file.
        /// </summary>
        public string asignarImagen(string instancia, int numEmpresa, migracionImagen objAdjunto, int origen, Stream stream, string titulo, string extension)
        {
            string ruta = "";
            string directorioRaiz = Modelo.Configuracion.ObtenerConfiguracion.directorio(instancia, numEmpresa, Modelo.Configuracion.ObtenerConfiguracion.tipoDirectorio.Adjuntos, tipoRutaMigraciones);
            // The client subdirectory comes from ServicioAdjuntos using the record's icodcli, so
            // images from different clients go into separate folders under the same root.
            ruta = Path.Combine(directorioRaiz, Modelo.Factorias.Servicios.ServicioAdjuntos.obtenerSubdirectorioCliente(instancia, numEmpresa, objAdjunto.icodcli));
            string resultado = Modelo.Conversores.Ficheros.corregirNombre(titulo) + extension;

            //el fichero NO aparece en el Drive, se guarda de manera local
            ruta = Modelo.Conversores.Ficheros.calcularNombreFichero(resultado, ruta, true, false, null);
            // If the file cannot be saved, the method throws before any field of objAdjunto is
            // changed or persisted.
            if (!guardarFichero(stream, ruta))
                throw new Exception("No se pudo salvar la imagen.");

            //debemos calcular una ruta relativa
            string relativa = ruta.Substring(directorioRaiz.Length + 1, ruta.Length - directorioRaiz.Length - 1);
            if (origen == 0)
            {
                objAdjunto.imagen1 = relativa;
                // DateTime.Today stores the date with the time set to midnight.
                objAdjunto.fecha1 = DateTime.Today;
            }
            else if (origen == 1)
            {
                objAdjunto.imagen2 = relativa;
                objAdjunto.fecha2 = DateTime.Today;
            }
            else
            {
                objAdjunto.imagen3 = relativa;
                objAdjunto.fecha3 = DateTime.Today;
            }
            // Saves the updated slot through the DAO. The caller receives the absolute path, while
            // the record keeps only the relative one.
            actualizarImagenMigracion(instancia, numEmpresa, objAdjunto);
            return ruta;
        }

        /// <summary>
        /// Reads the stream in a single Read of Length bytes, starting at its current position. A
        /// stream without Length throws NotSupportedException, and a length beyond int range makes
        /// Convert.ToInt32 throw OverflowException. Both are caught, logged and returned as false,
        /// and asignarImagen turns false into an exception.
        /// </summary>
        private static bool guardarFichero(Stream stream, string path)
        {
            try
            {
                FileStream fs = System.IO.File.Create(path);
                int length = System.Convert.ToInt32(stream.Length);
                byte[] buffer = new byte[length];
                stream.Read(buffer, 0, length);
                fs.Write(buffer, 0, length);
                fs.Close();
                return true;
            }
            catch (Exception ex)
            {
                LogManager.RecordError(ex.ToString());
                return false;
            }

        }

        /// <summary>
        /// Maps one image row. id, idMigracion, icodcli and orden are cast directly and must not be
        /// DBNull; the paths, notes, dates and description may be null.
        /// </summary>
        private migracionImagen crearInstanciaImagenMigracion(DataRow row)
        {
            migracionImagen o = new migracionImagen();
            o.id = (int)row["id"];
            o.idMigracion = (int)row["idMigracion"];
            o.icodcli = (int)row["icodcli"];
            o.orden = (int)row["orden"];
            o.imagen1 = FactoriaConexionSqlServer.getNullableString(row["imagen1"]);
            o.imagen2 = FactoriaConexionSqlServer.getNullableString(row["imagen2"]);
            o.imagen3 = FactoriaConexionSqlServer.getNullableString(row["imagen3"]);
            o.notas = FactoriaConexionSqlServer.getNullableString(row["notas"]);
            o.fecha1 = FactoriaConexionSqlServer.getNullableDateTime(row["fecha1"]);
            o.fecha2 = FactoriaConexionSqlServer.getNullableDateTime(row["fecha2"]);
            o.fecha3 = FactoriaConexionSqlServer.getNullableDateTime(row["fecha3"]);
            o.fechaCreacion = FactoriaConexionSqlServer.getNullableDateTime(row["fechaCreacion"]);
            o.descripcion = FactoriaConexionSqlServer.getNullableString(row["descripcion"]);
            // A null comprobada becomes false, so the entity always gets a definite bool.
            o.comprobada = FactoriaConexionSqlServer.getNullableBool(row["comprobada"]) == true ? true : false;
            return o;
        }

 
        /// <summary>
        /// Returns null or empty input unchanged, without reading the configuration. Otherwise it
        /// joins the relative path to the attachments root resolved with tipoRutaMigraciones, the
        /// same root asignarImagen used when it cut the path.
        /// </summary>
        public string obtenerRutaAbsoluta(string instancia, int numEmpresa, string relativa)
        {
            if (string.IsNullOrEmpty(relativa))
                return relativa;
            string directorioRaiz = Modelo.Configuracion.ObtenerConfiguracion.directorio(instancia, numEmpresa, Modelo.Configuracion.ObtenerConfiguracion.tipoDirectorio.Adjuntos, tipoRutaMigraciones);
            return Path.Combine(directorioRaiz, relativa);
        }
    }
}
