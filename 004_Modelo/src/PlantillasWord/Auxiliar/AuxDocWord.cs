using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Modelo.Configuracion;
using Modelo.Conversores;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Entidades.Generic;
using Modelo.Logs;
using Modelo.Odontogramas;
using Modelo.Plantillas;

namespace Modelo.PlantillasWord.Auxiliar
{
    /// <summary>
    /// Operaciones auxiliares de la generación de documentos Word desde plantillas: rutas y nombre del documento, consultas
    /// de los campos de la plantilla y valores que se escriben en ellos.
    /// </summary>
    public static class AuxDocWord
    {
        /// <summary>
        /// Pestaña del historial desde la que se imprime la plantilla.
        /// </summary>
        public enum tipoPestanaImp
        {
            Ninguna,
            PRIMERA_PESTANHA,
            Tratamiento,
            Otro,
            ninguna = Ninguna,
            primera = PRIMERA_PESTANHA
        }

        /// <summary>
        /// Ruta del fichero con ese nombre en la carpeta temporal.
        /// </summary>
        public static string getRutaFicheroTemporal(string nombreFichero)
        {
            return Path.Combine(Path.GetTempPath(), nombreFichero);
        }

        /// <summary>
        /// Ruta absoluta de una plantilla guardada con su ruta relativa al directorio de plantillas.
        /// </summary>
        public static string getRutaPlantilla(string instancia, string rutaPlantilla)
        {
            return Ficheros.PathCombine(ObtenerConfiguracion.directorioPlantillasCRM(instancia), rutaPlantilla, true);
        }

        /// <summary>
        /// Copia la plantilla al fichero temporal en el que se genera el documento. Devuelve false si no se ha podido copiar.
        /// </summary>
        public static bool copiarFicheroTemporal(string rutaOrigen, string rutaDestino)
        {
            try
            {
                File.Copy(rutaOrigen, rutaDestino, true);
                File.SetAttributes(rutaDestino, FileAttributes.Normal);
                return true;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                return false;
            }
        }

        /// <summary>
        /// Nombre del documento generado: el indicado o, sin él, el de la plantilla, seguido de la fecha y hora de
        /// generación, con la extensión de la plantilla.
        /// </summary>
        public static string getNombreDoc(string instancia, int numEmpresa, List<Parametro> listaParametros, string rutaPlantilla, config configuracion,
            string nombreCajaTexto, tipoPlantilla tipoPlantilla, bool impresionDesdeCuenta)
        {
            string nombre = string.IsNullOrWhiteSpace(nombreCajaTexto) ? Path.GetFileNameWithoutExtension(rutaPlantilla) : nombreCajaTexto.Trim();
            foreach (char caracter in Path.GetInvalidFileNameChars())
                nombre = nombre.Replace(caracter, '_');
            string extension = Path.GetExtension(rutaPlantilla);
            if (string.IsNullOrEmpty(extension))
                extension = ".docx";
            return string.Format("{0}_{1:yyyyMMddHHmmssfff}{2}", nombre, DateTime.Now, extension);
        }

        /// <summary>
        /// Consulta de la tabla del campo; la de cada tabla se busca una sola vez por documento.
        /// </summary>
        public static querydcto obtenerQueryDcto(string instancia, int numEmpresa, int id_linedcto, int id_tabla, Dictionary<int, querydcto> diccQueryDcto)
        {
            querydcto query;
            if (!diccQueryDcto.TryGetValue(id_tabla, out query))
            {
                query = Factorias.Servicios.ServicioPlantillas.buscarQuerydcto(instancia, numEmpresa, id_linedcto, id_tabla);
                diccQueryDcto[id_tabla] = query;
            }
            return query;
        }

        /// <summary>
        /// Datos de la tabla del campo, con los parámetros del documento; cada tabla se consulta una sola vez por documento.
        /// Con datosSeleccion ("código,año,fecha,línea" de cada fila seleccionada), sólo las filas seleccionadas.
        /// </summary>
        public static DataTable obtenerDatosConsulta(string instancia, int numEmpresa, int id_tabla, string consulta, Dictionary<int, DataTable> dicc,
            querydcto query, List<Parametro> listaParametros, List<string> datosSeleccion, List<string> datosAux, bool esPestanaTratamiento)
        {
            DataTable datos;
            if (dicc.TryGetValue(id_tabla, out datos))
                return datos;
            if (string.IsNullOrEmpty(consulta))
                return null;

            datos = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta,
                listaParametros.Where(p => consulta.IndexOf("@" + p.nombre, StringComparison.OrdinalIgnoreCase) >= 0).ToList());

            if (datosSeleccion != null && datosSeleccion.Count > 0 && datos.Columns.Contains("linea"))
            {
                string columnaFecha = datos.Columns.Contains("dfechaact") ? "dfechaact" : datos.Columns.Contains("dfecha") ? "dfecha" : null;
                if (columnaFecha != null)
                {
                    HashSet<string> seleccion = new HashSet<string>();
                    foreach (string dato in datosSeleccion)
                    {
                        string[] partes = dato.Split(',');
                        DateTime fecha;
                        if (partes.Length >= 4 && DateTime.TryParse(partes[2].Trim(), out fecha))
                            seleccion.Add(fecha.Date.ToString("yyyyMMdd") + "-" + partes[3].Trim());
                    }
                    DataTable seleccionados = datos.Clone();
                    foreach (DataRow fila in datos.Rows)
                    {
                        if (fila[columnaFecha] != DBNull.Value && fila["linea"] != DBNull.Value
                            && seleccion.Contains(Convert.ToDateTime(fila[columnaFecha]).Date.ToString("yyyyMMdd") + "-" + Convert.ToString(fila["linea"])))
                            seleccionados.ImportRow(fila);
                    }
                    datos = seleccionados;
                }
            }

            dicc[id_tabla] = datos;
            return datos;
        }

        /// <summary>
        /// Texto que se escribe en el documento para un valor: fechas sin la hora cuando no la tienen e importes con dos decimales.
        /// </summary>
        public static string devolverValor(object valor, string campo)
        {
            if (valor == null || valor == DBNull.Value)
                return "";
            if (valor is DateTime)
            {
                DateTime fecha = (DateTime)valor;
                return fecha.TimeOfDay == TimeSpan.Zero ? fecha.ToShortDateString() : fecha.ToString("g");
            }
            if (valor is decimal || valor is double || valor is float)
                return Convert.ToDecimal(valor).ToString("N2");
            return Convert.ToString(valor);
        }

        /// <summary>
        /// Ruta de la foto de la ficha del cliente (su imagen principal), o "" si no tiene.
        /// </summary>
        public static string devolverValorImagen(string instancia, int numEmpresa, string campo, int icodcli)
        {
            Tuple<string, propiedadesAdjun.ETipoRuta> imagen = Factorias.Servicios.ServicioAdjuntos.obtenerAdjuntoImagenPrincipalCliente(instancia, numEmpresa, icodcli);
            if (imagen == null || string.IsNullOrEmpty(imagen.Item1))
                return "";
            return Ficheros.PathCombine(ObtenerConfiguracion.directorio(instancia, numEmpresa, ObtenerConfiguracion.tipoDirectorio.Adjuntos, imagen.Item2), imagen.Item1, true);
        }

        /// <summary>
        /// Ruta de la imagen de la acción del odontograma (codGrafico), guardada en la carpeta temporal, o "" si no tiene.
        /// </summary>
        public static string devolverValorImagenCodGrafico(string instancia, int numEmpresa, string campo, int codGrafico)
        {
            Image imagen = Odontogramas.Auxiliar.Globales.obtenerImagenAccion((Accion)codGrafico);
            if (imagen == null)
                return "";
            string ruta = getRutaFicheroTemporal("codgrafico_" + codGrafico + ".png");
            imagen.Save(ruta, ImageFormat.Png);
            return ruta;
        }
    }
}
