/*
 * Manages named parameter lists, one text line per entry, for each instance, keyed by the .dat
 * names that ObtenerNombreDeFichero hands out. Reads go through a per-instance in-memory cache,
 * then the combo-value rows of the Parametr table, and fall back to the file of the same name in
 * the Parametr subfolder, copying a non-empty file into the database on first read. Writes drop
 * the cached entry for the list and then replace or append rows inside a transaction scope.
 * Line-level edits read the whole list, change it in memory and write it all back.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using static Modelo.Factorias.Servicios;
using Modelo.Tuplas;
using MySql.Data.MySqlClient;

namespace Modelo.Configuracion
{
    /// <summary>
    /// Listas de parametros guardadas en base de datos o en ficheros del directorio Parametr.
    /// </summary>
    public static class Parametr
    {
        #region privados
        
        /// <summary>
        /// Read-only and set true here, so obtenerContenidoFichero consults the database before the
        /// file and escribirContenidoFichero writes only to the database.
        /// </summary>
        private static readonly bool UsarBD = true;

        #endregion
        #region publicos
        public enum TipoFicheroEnum
        {
            Undefined,
            #region Menus Contextuales
            ListaTiposFase,
            ListaEstadosFase,
            ListaTiposActuacion,
            ListaTiposServicio,
            HistorialX,
            Expediente,
            #endregion
            FormaPresentacion,
            ExpGralInmueblesITPM,
            ExpGralInmueblesIVA,
            ExpGralInmueblesAJD,
            ExpGralInmueblesTesoro,
            ExpGralInmueblesCompra,
            ExpGralInmueblesTipoCompra,
            ExpGralInmueblesTramita,
            TipologiaRecibo1,
            TipologiaRecibo2,
            TipologiaRecibo3,
            GruposOportunidades,
            GruposOportunidadesServicio,
            GruposPedidos,
            /// <summary>
            /// Alias with the same underlying value as FormaPresentacion, so both names resolve to
            /// cbopresentado.dat below.
            /// </summary>
            FormasDePresentacion = FormaPresentacion
        }
        
        public static string ObtenerNombreDeFichero(TipoFicheroEnum tfTipoFichero)
        {
            switch (tfTipoFichero)
            {
                case TipoFicheroEnum.ListaTiposFase: return "FormSegFase_DBCboFase.dat";
                case TipoFicheroEnum.ListaEstadosFase: return "FormSegFase_CboTipo.dat";
                case TipoFicheroEnum.ListaTiposActuacion: return "CboTipoActu.dat";
                case TipoFicheroEnum.ListaTiposServicio: return "cbotipserv.dat";
                

                // This and Expediente return a composite format with a {0} slot that the caller
                // must fill with string.Format, as ObtenerNombreDeFicheroHistorial does.
                case TipoFicheroEnum.HistorialX: return "DBcbocampo{0}_Historial.dat";
                case TipoFicheroEnum.Expediente: return "DBcboCampo{0}_Expedientes.dat";
                case TipoFicheroEnum.FormaPresentacion: return "cbopresentado.dat";
                case TipoFicheroEnum.ExpGralInmueblesITPM: return "CboITPM.dat";
                case TipoFicheroEnum.ExpGralInmueblesIVA: return "CboIVA.dat";
                case TipoFicheroEnum.ExpGralInmueblesAJD: return "CboAJD.dat";
                case TipoFicheroEnum.ExpGralInmueblesTesoro: return "CboTES.dat";
                case TipoFicheroEnum.ExpGralInmueblesCompra: return "CboCOMPRA.dat";
                case TipoFicheroEnum.ExpGralInmueblesTipoCompra: return "CboTIPOCOMPRA.dat";
                case TipoFicheroEnum.ExpGralInmueblesTramita: return "CboTRAMITA.dat";
                case TipoFicheroEnum.TipologiaRecibo1: return "cboTipologiaFac1.dat";
                case TipoFicheroEnum.TipologiaRecibo2: return "cboTipologiaFac2.dat";
                case TipoFicheroEnum.TipologiaRecibo3: return "cboTipologiaFac3.dat";
                
                case TipoFicheroEnum.GruposOportunidades: return "Oportunidades.dat";
                case TipoFicheroEnum.GruposOportunidadesServicio: return "OportunidadesServicio.dat";

                case TipoFicheroEnum.GruposPedidos: return "Pedidos.dat";

                // Undefined and any value not listed give null.
                default: return null;
            }
        }

        /// <summary>
        /// Table name passed to every ServicioComun combo-value call, with the file name passed
        /// alongside it to pick the list.
        /// </summary>
        private const string TablaBD = "Parametr";
        /// <summary>
        /// Esto altera los parametros en nombre fichero para buscar el historial asociado al parámetro indicado por "indice"
        /// </summary>
        /// <param name="nIndice"></param>
        /// <returns></returns>
        public static string ObtenerNombreDeFicheroHistorial(int nIndice)
        {   // Este valor se obtiene del cbocampo que seleccionemos y cuyo indice nos pasan por parametro.

            string vsSigla = ObtenerNombreDeFichero(TipoFicheroEnum.HistorialX);
            if (vsSigla != null)
            {
                // Example: with nIndice 3 the format gives "DBcbocampo3_Historial.dat".
                vsSigla = string.Format(vsSigla, nIndice);
            }
            return vsSigla;
        }
        /// <summary>
        /// Two levels: instance name to a dictionary from file name to its lines; callers only ever
        /// receive copies of the inner lists.
        /// </summary>
        private static ConcurrentDictionary<string, ConcurrentDictionary<string, List<string>>> GlobalCacheParametr = new ConcurrentDictionary<string, ConcurrentDictionary<string, List<string>>>();

        private static ConcurrentDictionary<string, List<string>> GetCacheParametr(string instancia)
        {
            // En DBNull.Value y null damos error, en "" no
            if (instancia == null) instancia = "";
            
            // If another caller adds the key between ContainsKey and TryAdd, TryAdd returns false
            // and the indexer below returns the dictionary that was stored first.
            if (!GlobalCacheParametr.ContainsKey(instancia)) GlobalCacheParametr.TryAdd(instancia, new ConcurrentDictionary<string, List<string>>());
            return GlobalCacheParametr[instancia];
        }
        
        
        
        public static void limpiarCache(string instancia, string nombreFichero = null)
        {
            ConcurrentDictionary<string, List<string>> cacheParametr = GetCacheParametr(instancia);
            // A null or blank file name clears every list cached for the instance; otherwise only
            // that list's entry is dropped, and a name not cached changes nothing.
            if (string.IsNullOrWhiteSpace(nombreFichero)) cacheParametr.Clear();
            else if (cacheParametr.ContainsKey(nombreFichero)) cacheParametr.TryRemove(nombreFichero, out _);
        }

        
        /// <summary>
        /// Sources in order: the cache unless ignorarCache, then the database unless ignorarBD, and
        /// the file only when that gave no lines; the result is cached even when empty, so a list
        /// found nowhere is not looked up again until the cache is cleared.
        /// </summary>
        public static List<string> obtenerContenidoFichero(string instancia, string nombreFichero, bool ignorarCache = false, bool ignorarBD = false)
        {
            var cacheParametr = GetCacheParametr(instancia);

            if (!ignorarCache && cacheParametr.ContainsKey(nombreFichero))
            {
                return new List<string>(cacheParametr[nombreFichero]);
            } 
            
            List<string> lineas = new List<string>();
            if (UsarBD && !ignorarBD)
            {
                List<combovalores> combovaloreses = ServicioComun.obtenerCombovalores(instancia, TablaBD, nombreFichero);
                lineas.AddRange(combovaloreses.Select(x=>x.valor));
            }
            if (lineas.Count == 0)
            {
                // DirectorioPlanJuridico is concatenated with "Parametr\\" before Path.Combine, so
                // the name is resolved inside that subfolder.
                string ruta = Path.Combine(ObtenerConfiguracion.DirectorioPlanJuridico() + "Parametr\\", nombreFichero);
                if (File.Exists(ruta))
                {
                    // mapeo el fichero entero
                    using (StreamReader sr = new StreamReader(ruta, Encoding.Default))
                    {
                        while (!sr.EndOfStream)
                        {
                            var linea = sr.ReadLine();
                            // Blank lines are dropped, so indexes into this list can differ from
                            // the raw line positions that leerLineaFichero counts.
                            if (!String.IsNullOrEmpty(linea)) lineas.Add(linea);
                        }
                    }
                    
                    // migramos los ficheros a Base de Datos; con ignorarBD la BD puede tener ya
                    // filas, que no se duplican ni se pisan con el fichero
                    if (UsarBD && !ignorarBD && lineas.Count > 0)
                    {
                        // una vez leido todo migramos a BD
                        escribirContenidoFichero(instancia, nombreFichero, lineas,false, true);
                    }
                }
            }
            // Cached only after the migration above, because escribirContenidoFichero clears this
            // file's cache entry; caching earlier would be undone by that call.
            cacheParametr[nombreFichero] = lineas;
            return new List<string>(lineas);
        }

        public static bool anhadirLineaAFichero(string instancia, string nombreFichero, string linea, bool crearSiNoExiste = false)
        {
            // eliminarContenidoAnterior is false, so the existing entries are kept and the one
            // line is added after them.
            return escribirContenidoFichero(instancia, nombreFichero, new List<string>() {linea}, crearSiNoExiste, false);
        }


        /// <summary>
        /// Returns false only on the file path, when the file is missing and crearSiNoExiste is
        /// false or when writing throws; the database path returns true once the scope is
        /// completed.
        /// </summary>
        public static bool escribirContenidoFichero(string instancia, string nombreFichero, List<string> listaLineas, bool crearSiNoExiste = false, bool eliminarContenidoAnterior = true)
        {
            // Dropped first so the next read reloads from the store rather than returning the old
            // list.
            limpiarCache(instancia, nombreFichero);

            
            if (UsarBD)
            {
                using (MNTransactionScope scope = TransactionUtils.Create(new TuplaBD(instancia)))
                {
                    // With eliminarContenidoAnterior the whole block for this file name is deleted
                    // before the inserts, so the list is replaced rather than merged.
                    if (eliminarContenidoAnterior) ServicioComun.eliminarCombovaloresBloque(instancia, TablaBD, nombreFichero);
                    
                    //y para los items de la lista ...
                    foreach (string linea in listaLineas)
                    {
                        ServicioComun.crearComboValores(instancia, TablaBD, nombreFichero, linea);
                        
                    }

                    // Reached only after every insert has run; an exception from the delete or an
                    // insert leaves the using block without Complete being called.
                    scope.Complete();
                }
            }
            else
            {
                string ruta = Path.Combine(ObtenerConfiguracion.DirectorioPlanJuridico() + "Parametr\\", nombreFichero);
                // The non-short-circuit | evaluates both operands; the write goes ahead when the
                // file exists or when crearSiNoExiste asks for it to be created.
                if (File.Exists(ruta) | crearSiNoExiste)
                {
                    try
                    {
                        // The append flag is the negation of eliminarContenidoAnterior, so true
                        // overwrites the file and false adds lines at its end.
                        using (StreamWriter sw = new StreamWriter(ruta, !eliminarContenidoAnterior, System.Text.Encoding.Default))
                        {
                            foreach (string linea in listaLineas) sw.WriteLine(linea);
                        }                     
                    }
                    catch (Exception e)
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            return true;
        }
        
        /// <summary>
        /// Lee la linea indicada del fichero de parametros en disco, sin usar la BD
        /// </summary>
        /// <param name="indice"></param>
        /// <param name="nombreFichero"></param>
        /// <returns></returns>
        public static string leerLineaFichero(int indice, string nombreFichero)
        {
            // Reads the file directly, bypassing the cache and the database, so its result can
            // differ from obtenerContenidoFichero once the list is kept in the database.
            string ruta = Path.Combine(ObtenerConfiguracion.DirectorioPlanJuridico() + "Parametr\\", nombreFichero);
            string stLinea = null;
            if (File.Exists(ruta))
            {
                using (StreamReader sr = new StreamReader(ruta, System.Text.Encoding.Default))
                {
                    //Nos saltamos las lineas no necesarias y nos vamos a la indicada
                    for (int i = 0; i <= indice; i++)
                    {
                        // The loop reads indice + 1 lines and keeps the last, e.g. indice 2
                        // returns the third line; a shorter file or a negative indice gives null.
                        stLinea = sr.ReadLine();
                        if (stLinea == null)
                        {
                            break;
                        }
                    }
                }
            }
            return stLinea;
        }


        /// <summary>
        /// Funciona siempre y cuando el indice indicado exista en el contenido
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="indice"></param>
        /// <param name="nombreFichero"></param>
        /// <param name="linea"></param>
        /// <returns></returns>
        public static bool escribirLineaFichero(string instancia, int indice, string nombreFichero, string linea)
        {
            List<string> lineasFichero = Parametr.obtenerContenidoFichero(instancia, nombreFichero);

            // The index counts entries of the list from obtenerContenidoFichero, blank lines
            // excluded; an index outside it makes the List indexer throw
            // ArgumentOutOfRangeException before anything is written.
            lineasFichero[indice] = linea;

            return Parametr.escribirContenidoFichero(instancia, nombreFichero, lineasFichero);
        }
        

        public static bool EliminarLineaFichero(string instancia, string nombreFichero, int linea)
        {
            List<string> lineasFichero = Parametr.obtenerContenidoFichero(instancia, nombreFichero);

            // Same indexing as escribirLineaFichero; the shortened list then replaces the stored
            // one entirely.
            lineasFichero.RemoveAt(linea);

            return Parametr.escribirContenidoFichero(instancia, nombreFichero, lineasFichero);
        }

        /// <summary>
        /// Inicializador de Parametr
        /// Comprueba si existe el fichero y si no lo crea; despues guarda los valores indicados
        /// </summary>
        /// <param name="nombreFichero"></param>
        public static void InicializarFichero(string instancia, string nombreFichero, List<string> listaTiposOportunidadServicios)
        {
            string ruta = Path.Combine(ObtenerConfiguracion.DirectorioPlanJuridico() + "Parametr\\", nombreFichero);

            // 1. Comprobamos si existe.
            bool blRes = File.Exists(ruta);
            if (!blRes)
            {   // 2. Si no existe creamos.
                // The file is created empty and closed at once; the call below does not write to
                // it while UsarBD is true, stores the given list in the database in place of any
                // earlier rows, and its bool result is not returned.
                FileStream fsArchivo = File.Create(ruta);
                fsArchivo.Close();
            }

            // 3. Lo salvamos siempre.
            escribirContenidoFichero(instancia, nombreFichero, listaTiposOportunidadServicios, false, true);
            
        }
        #endregion
    }

 
}
