/*
 * Turns a label id and subtype into text for one instance and language, and serves every later
 * lookup from a process-wide dictionary. The first request for an instance and language pair loads
 * all of that language's labels from the database. traducir builds a language key and a label key.
 * Under the lock it calls cargarCache when the language key is not yet marked, then reads the
 * label key. Loading and lookup only match because crearLlaveCache builds the same key in both
 * places. Labels that are not found are logged and returned as null.
 */
using Modelo.DAOs.Factorias;
using Modelo.Logs;
using Modelo.Gestor;
using System.Data;
using System.Collections.Generic;

namespace Modelo.Servicios.ServicioTraduccion
{
    public class ServicioTraduccion
    {

        /// <summary>
        /// Static caches are shared by all callers and are guarded by a single lock. The first load
        /// of one language runs once while other callers wait for it.
        /// </summary>
        private static readonly object bloqueo = new object();
        /// <summary>
        /// A key is added only after all its rows are stored, so if obtenerEtiquetas or a row cast
        /// throws, the language stays unmarked and the next call tries the load again.
        /// </summary>
        private static List<string> idiomasCargados = new List<string>();
        private static Dictionary<string, string> cache = new Dictionary<string, string>();

        public static string traducir(string instancia, Etiquetas.IdIdioma idioma,
            Etiquetas.IdEtiquetas idEtiqueta, int subtipo)
        {
            // Turns a null instance into an empty string before it reaches obtenerEtiquetas; both
            // keys then start with "|".
            if (instancia == null) instancia = "";
            string txtIdIdioma = crearLlaveIdioma(instancia, idioma);
            string txtIdEtiqueta = crearLlaveCache(instancia, idioma, idEtiqueta, subtipo);
            string etiquetaCache;
            bool encontrada;
            lock (bloqueo)
            {
                // The check and the load sit under the same lock, so two first calls for one
                // language cannot both run cargarCache.
                if (!idiomasCargados.Contains(txtIdIdioma)) cargarCache(instancia, idioma);
                encontrada = cache.TryGetValue(txtIdEtiqueta, out etiquetaCache);
            }
            // A label stored as NULL is found and returns null without a log entry, so callers get
            // null both for that case and for a missing label.
            if (encontrada) return etiquetaCache;
            else
            {
                LogManager.RecordMessage("No se ha encontrado la etiqueta " + idEtiqueta.ToString());
                return null;
            }
        }

        private static void cargarCache(string instancia, Etiquetas.IdIdioma idioma)
        {
            DataTable datos = Factorias.Servicios.ServicioComun.obtenerEtiquetas(instancia, idioma, 0, int.MaxValue);
            foreach (DataRow fila in datos.Rows)
            {
                // The unboxing casts need int columns "id" and "subtipo"; a DBNull or another
                // numeric type throws here.
                var idEtiqueta = (Etiquetas.IdEtiquetas)((int)fila["id"]);
                var subtipo = (int)fila["subtipo"];
                var etiqueta = FactoriaConexionSqlServer.getNullableString(fila["etiqueta"]);

                string txtIdEtiqueta = crearLlaveCache(instancia, idioma, idEtiqueta, subtipo);
                // The indexer overwrites, so if two rows share id and subtipo the last one wins
                // instead of throwing.
                cache[txtIdEtiqueta] = etiqueta;

            }
            string txtIdIdioma = crearLlaveIdioma(instancia, idioma);
            idiomasCargados.Add(txtIdIdioma);
        }

        private static string crearLlaveIdioma(string instancia, Etiquetas.IdIdioma idioma)
        {
            string pattern = "{0}|{1}";
            return string.Format(pattern, instancia, (int)idioma);
        }

        private static string crearLlaveCache(string instancia, Etiquetas.IdIdioma idioma,
            Etiquetas.IdEtiquetas idEtiqueta, int subtipo)
        {
            string pattern = "{0}|{1}|{2}|{3}";
            // Enums are written as their numbers, so for example idioma 1, label 25 and subtype 0
            // in instance "a" give "a|1|25|0".
            return string.Format(pattern, instancia, (int)idioma, (int)idEtiqueta, subtipo);
        }
    }
}
