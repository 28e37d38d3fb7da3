/*
 * Checks whether a stored document contains search terms, using one Lucene index per directory
 * type. A shared instance holds an indexer and a searcher for each directory type whose folder
 * exists. BuscarContenido sets the current document and type, re-indexes the file when it was
 * written after its last indexing, then runs each term as a query and looks for the document's
 * relative name among the hits. The last term and its hit list are cached per directory type, so a
 * repeated term skips the query unless the document was just indexed.
 */
using System.Linq;
using Modelo.BusquedaEnDocumentos.Indexacion;
using Modelo.BusquedaEnDocumentos.Auxiliar;
using Modelo.Configuracion;
using Modelo.Entidades;
using static Modelo.Factorias.Servicios;
using System.Collections.Generic;
using System.IO;
using System;
using Modelo.Conversores;

namespace Modelo.BusquedaEnDocumentos.Busquedas
{
    public class Busqueda
    {
        private static Busqueda _busqueda;
        private readonly string _instancia;
        private readonly int _numEmpresa;

        /// <summary>
        /// Contiene tipo de fichero en el subdirectorio ej: tipo FICHA->Clientes(Carpeta Perso.)
        /// </summary>
        private ObtenerConfiguracion.tipoDirectorio TipoDirectorio { get; set; }

        private readonly Dictionary<ObtenerConfiguracion.tipoDirectorio, Search> _buscadores;
        private readonly Dictionary<ObtenerConfiguracion.tipoDirectorio, Indexer> _indexadores;
        private Search Searcher { get; set; }
        private Indexer Index { get; set; }

        /// <summary>
        /// Contiene RutaBase para buscar documentos indexados en el subdirectorio ej: tipo FICHA->Clientes(Carpeta Perso.)
        /// </summary>
        private string RutaBase { get; set; }

        /// <summary>
        /// Contien ruta absolute al documento original
        /// </summary>
        private string Rutadocumento { get; set; }

        /// <summary>
        /// Contiene la ruta relativa del documento
        /// </summary>
        private string Adjunto { get; set; }

        private string GetClaveBusqueda(ObtenerConfiguracion.tipoDirectorio tipo)
        {
            return ClaveBusqueda.ContainsKey(tipo) ? ClaveBusqueda[tipo] : "";
        }

        private List<string> GetResultadosBusqueda(ObtenerConfiguracion.tipoDirectorio tipo)
        {
            return ResultadosBusqueda.ContainsKey(tipo) ? ResultadosBusqueda[tipo] : new List<string>();
        }

        /// <summary>
        /// Per directory type, the last term searched and the hit paths it returned;
        /// BuscarDocumento reuses them when the same term comes again.
        /// </summary>
        private Dictionary<ObtenerConfiguracion.tipoDirectorio, string> ClaveBusqueda { get; set; } = new Dictionary<ObtenerConfiguracion.tipoDirectorio, string>();
        private Dictionary<ObtenerConfiguracion.tipoDirectorio, List<string>> ResultadosBusqueda { get; set; } = new Dictionary<ObtenerConfiguracion.tipoDirectorio, List<string>>();

        /// <summary>
        /// Protected so callers go through GetInstance; the dictionaries are filled here from the
        /// folders that exist at that moment.
        /// </summary>
        protected Busqueda(string instancia, int numEmpresa)
        {
            _instancia = instancia;
            _numEmpresa = numEmpresa;
            _buscadores = new Dictionary<ObtenerConfiguracion.tipoDirectorio, Search>();
            _indexadores = new Dictionary<ObtenerConfiguracion.tipoDirectorio, Indexer>();
            ObtenerBuscadoreseIndexadores();
        }

        public static Busqueda GetInstance(string instancia, int numEmpresa)
        {
            // The instance is created on the first call with that call's instancia and numEmpresa,
            // and the same object is returned on every later call.
            return _busqueda ?? (_busqueda = new Busqueda(instancia, numEmpresa));
        }




        /// <summary>
		/// Búsqueda en el cuerpo del documento seleccionado 
		/// </summary>
		/// <param name="claveBusqueda">Lista de elementos a buscar</param>
		/// <param name="rutaRelativa"></param>
		/// <param name="tipoOrigen"></param>
		/// <param name="resultadosPosibles"></param>
		/// <param name="tipoRuta"></param>
		/// <returns></returns>
        public bool BuscarContenido(List<string> claveBusqueda, string rutaRelativa, string tipoOrigen, int resultadosPosibles, propiedadesAdjun.ETipoRuta tipoRuta)
        {
            // When the index root has no subfolders, the dictionaries are rebuilt from the current
            // folders before searching.
            if (!HayIndexadores())
            {
                ObtenerBuscadoreseIndexadores();
            }
            AsignarPropiedadesBusqueda(rutaRelativa, tipoOrigen, tipoRuta);
            // A missing file gives false before any indexing or query.
            if (!File.Exists(Rutadocumento)) return false;
            var indexado = IndexarDocumento();
            var encontrado = true;
            // Every term must be found: the loop stops at the first miss, and an empty term list
            // leaves the result true.
            foreach (var clave in claveBusqueda)
            {
                // The indexing result is passed as forzarBusca for every term, so after a fresh
                // indexing each term is queried again instead of read from the cache; with no
                // searcher for this directory type the answer is false.
                encontrado = Searcher != null && BuscarDocumento(clave, resultadosPosibles, indexado);
                if (!encontrado)
                {
                    break;
                }
            }
            return encontrado;
        }

        /// <summary>
        /// Auxiliar donde se realizan la búsqueda en relación con las busquedas realizadas previamente
        /// </summary>
        /// <param name="clave"></param>
        /// <param name="resultadosPosibles"></param>
        /// <param name="forzarBusca"></param>
        /// <returns></returns>
        private bool BuscarDocumento(string clave, int resultadosPosibles, bool forzarBusca)
        {
            var claveBusqueda = GetClaveBusqueda(TipoDirectorio);
            // Example: after a search for "contrato", a call with "CONTRATO" and forzarBusca false
            // reuses the cached hits of this directory type.
            if (!string.Equals(clave, claveBusqueda, System.StringComparison.CurrentCultureIgnoreCase) | forzarBusca)
            {
                ClaveBusqueda[TipoDirectorio] = clave;
                ResultadosBusqueda[TipoDirectorio] = Searcher.BuscarResultados(clave, resultadosPosibles);
            }
            var resultados = GetResultadosBusqueda(TipoDirectorio);
            var documento = ReaderFile.ObtenerNombreDocumento(_instancia,Rutadocumento);
            // Only the first resultadosPosibles hits are kept, so a matching document ranked lower
            // gives false; names are compared ignoring case, both stripped of the root directory
            // by ObtenerNombreDocumento.
            return ((resultados.Count != 0) & resultados.Any(item => item.Equals(documento, System.StringComparison.OrdinalIgnoreCase)));
        }

        private bool IndexarDocumento()
        {
            var infoDoc = new FileInfo(Rutadocumento);
            // Returns false, meaning no new index entry, when the type has no searcher or indexer
            // or the file has not changed since it was last indexed.
            if (Searcher == null || Index == null || !EsNecesarioIndexar(infoDoc, Adjunto)) return false;
            // Adjunto, the relative path, is stored in the rutaDocumento field, which is the field
            // EsNecesarioIndexar looks up on the next call.
            Index.IndexDocsWithCommitChange(infoDoc, Adjunto);
            return true;
        }

        private bool EsNecesarioIndexar(FileSystemInfo infoDoc, string ruta)
        {
            // When the document was never indexed or the index cannot be read, the returned date
            // is 1900-01-01 or DateTime.MinValue, so any file written later is indexed.
            var fechaIndicado = Searcher.BuscarDocumentoIndexado(ruta, 1);
            // A file written at 10:05 whose stored index date is 10:00 compares greater than zero
            // and is indexed again.
            return (infoDoc.LastWriteTime.CompareTo(fechaIndicado) > 0);
        }

        #region PROPIETARIOS EXCLUSIVOS

        /// <summary>
        /// Método para saber si hay indices creados
        /// </summary>
        /// <returns></returns>
        private bool HayIndexadores()
        {
            var rutaBase = ObtenerConfiguracion.RutaIndices(_instancia, _numEmpresa);
            var directorioBase = new DirectoryInfo(rutaBase);
            // True only when the index root exists and holds at least one subfolder.
            return (directorioBase.Exists && (directorioBase.GetDirectories().Length != 0));
        }

        //Devuelve un número con el que se genera una clave para cada indexador de los posibles que existen
        private int ClaveIndexador(ObtenerConfiguracion.tipoDirectorio tipo, propiedadesAdjun.ETipoRuta tipoRuta)
        {
            // Example: tipo 3 with tipoRuta 1 gives 1003; keys stay distinct while tipo values are
            // between 0 and 999.
            return (int)tipo + 1000 * (int)tipoRuta;
        }
        #endregion

        private void ObtenerBuscadoreseIndexadores()
        {
            // Only the Clásica route decides whether a directory type exists; entries already
            // present are replaced by new objects, and types whose folder has gone keep their old
            // entries.
            foreach (ObtenerConfiguracion.tipoDirectorio td in Enum.GetValues(typeof(ObtenerConfiguracion.tipoDirectorio)))
            {
                var directorio = ObtenerConfiguracion.directorio(_instancia, _numEmpresa, td, propiedadesAdjun.ETipoRuta.Clásica);
                if (!Directory.Exists(directorio))
                    continue;
                _indexadores[td] = new LuceneIndexer(_instancia, _numEmpresa, td);
                _buscadores[td] = new LuceneSearch(_instancia, _numEmpresa, td);
            }
        }

        private void AsignarPropiedadesBusqueda(string adjunto, string tipoOrigen, propiedadesAdjun.ETipoRuta tipoRuta)
        {
            Adjunto = adjunto;
            TipoDirectorio = ServicioAdjuntos.obtenerTipoCarpeta(tipoOrigen);
            RutaBase = ObtenerConfiguracion.directorio(_instancia, _numEmpresa, tipoOrigen, tipoRuta);
            // The absolute path is built from the base folder of the origin and route type plus
            // the relative attachment path.
            Rutadocumento = Ficheros.PathCombine(RutaBase, adjunto, true);
            // Index and Searcher are cleared first, so a directory type without entries leaves
            // both null and the later search steps return false.
            Index = null;
            Searcher = null;
            if (!_buscadores.ContainsKey(TipoDirectorio) || _indexadores.ContainsKey(TipoDirectorio))
            {
                ObtenerBuscadoreseIndexadores();
            }
            if (_indexadores.ContainsKey(TipoDirectorio)) Index = _indexadores[TipoDirectorio];
            if (_buscadores.ContainsKey(TipoDirectorio)) Searcher = _buscadores[TipoDirectorio];
        }
    }
}
