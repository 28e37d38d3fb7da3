/*
 * Tracks whether attachment files exist and caches their details so a grid can show existence,
 * size and modification date. A path counts as present if it exists on disk, or, when folder sync
 * and the ApiOneDrive setting are both on, if the document manager reports it. SetIndex queues
 * grid rows and starts a WinForms timer. Each tick drains the queue in the background and writes
 * each row's result into its "Existe" column on the UI thread. The timer stops itself once more
 * than TIMER_DISABLE_SEC seconds have passed since the first tick after a reset.
 */
using Comun.AppContext;
using Controles.IxraLix;
using DevExpress.Printing;
using Modelo.Auxiliar;
using Modelo.Configuracion;
using Modelo.Entidades;
using Modelo.Logs;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Comun.Adjuntos
{
    public class FileInfoCache
    {
        private const string EXISTE = "Existe";
        private const string NO_EXISTE = "No existe";
        private const int TIME_UPDATE_MS = 3000;
        private const int TIMER_DISABLE_SEC = 20;

        public const string CELDA_EXISTE = "Existe";
        public const string CELDA_EXISTE_HEADER = "Existe";
        public const string CELDA_EXISTE_SI = "SI";
        public const string CELDA_EXISTE_NO = "NO";

        private GarraNix _grid = null;
        private Timer _timer = null;
        private DateTime _timeStart = DateTime.MinValue;

        /// <summary>
        /// Rows still waiting for a check, as (grid row index, path) pairs; filled by SetIndex and
        /// drained by CheckPropiedades.
        /// </summary>
        private ConcurrentQueue<Tuple<int, string>> queue =
            new ConcurrentQueue<Tuple<int, string>>();

        // Cache ficheros
        private Dictionary<string, FileInfo> _cacheDatosFichero =
            new Dictionary<string, FileInfo>();

        // Cache ficheros que no existen en la carpeta
        private List<int> _cacheMissingFiles = new List<int>();

        // Índices
        private Dictionary<int, string> _indexes = new Dictionary<int, string>();

        private static Color ROW_COLOR_EXISTS { get { return Color.Black; } }

        private static Color ROW_COLOR_NOT_EXISTS { get { return Color.Gray; } }

        private config config { get { return AppContext.AppContext.configuracion; } }

        /// <summary>
        /// Created lazily, so after Clear nulls _timer the next SetIndex builds a new one.
        /// </summary>
        private Timer TimerUpdate
        {
            get
            {
                if (_timer == null)
                {
                    _timer = new System.Windows.Forms.Timer();
                    _timer.Interval = TIME_UPDATE_MS;
                    _timer.Tick += new EventHandler(TreeViewUpdateTimer_Tick);
                }
                return _timer;
            }
        }

        private bool _cargando = false;

        public FileInfoCache(GarraNix grid = null)
        {
            _grid = grid;
        }

        /// <summary>
        /// FileInfo keeps the values it first reads until Refresh is called, so a cached entry can
        /// show an old size or date until Clear. If the constructor throws, for example on invalid
        /// path characters, null is returned and nothing is cached, so the next call tries again.
        /// </summary>
        public FileInfo GetFileInfo(string ruta)
        {
            if (_cacheDatosFichero.ContainsKey(ruta))
                return _cacheDatosFichero[ruta];
            else
            {
                try
                {
                    var info = new FileInfo(ruta);

                    if (info != null)
                        _cacheDatosFichero.Add(ruta, info);

                    return info;
                }
                catch
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// A local file wins first. Otherwise the remote check runs only with sync requested, a
        /// non-empty path and ApiOneDrive on, and a negative answer is remembered for the id. Every
        /// other case returns the NO_EXISTE text, which is what callers such as GetTamanho then
        /// show in place of a value.
        /// </summary>
        public string IfExists(int idAdjun, string szRutaYFichero, Func<string, string> func, bool bSincronizarAdjuntosCarpeta = false)
        {
            
            if (!String.IsNullOrEmpty(szRutaYFichero) && System.IO.File.Exists(szRutaYFichero))
                return func?.Invoke(szRutaYFichero);

            if (bSincronizarAdjuntosCarpeta && !String.IsNullOrEmpty(szRutaYFichero))
                    if (Modelo.Configuracion.ObtenerConfiguracion.ApiOneDrive)
            {
                if (_cacheMissingFiles.Contains(idAdjun))
                    return NO_EXISTE;

                {
                    if (!AppContext.AppContext.GestorDocumentacion.Existe(szRutaYFichero, false, true))
                    {
                        _cacheMissingFiles.Add(idAdjun);
                        return NO_EXISTE;
                    }
                    else
                    {
                        return func?.Invoke(szRutaYFichero);
                    }
                }
            }
  
            return NO_EXISTE;
        }

        /// <summary>
        /// Reaches the remote check only when the row has an idAdjun column that parses as an
        /// integer, since the missing-file cache is keyed by that id.
        /// </summary>
        public string IfExists(DataRow dr, string szRutaYFichero, Func<string, string> func)
        {
            if (!String.IsNullOrEmpty(szRutaYFichero) && System.IO.File.Exists(szRutaYFichero))
                return func?.Invoke(szRutaYFichero);

            if (config.bSincronizarAdjuntosCarpeta && !String.IsNullOrEmpty(szRutaYFichero))
                if (Modelo.Configuracion.ObtenerConfiguracion.ApiOneDrive)
            {
                if (dr.Table.Columns.Contains("idAdjun"))
                {
                    int nidAdjun = -1;
                    if (int.TryParse(dr["idAdjun"] + "", out nidAdjun))
                    {
                        return IfExists(nidAdjun, szRutaYFichero, func, config.bSincronizarAdjuntosCarpeta);
                    }
                }
            }

            return NO_EXISTE;
        }

        private string GetTamanho(string rutaFichero)
        {
            FileInfo info = GetFileInfo(rutaFichero);
            // A file found only through the document manager has no local FileInfo data, so the
            // size comes back empty.
            if (info == null || !info.Exists)
                return String.Empty;
            int nTam = (int)info.Length;

            return FileHelper.DevuelveTamaño(nTam, 2);
        }

        public string GetTamanho(DataRow dr, string szRutaYFichero)
        {
            return IfExists(dr, szRutaYFichero, GetTamanho);
        }

        private string GetFechaModificacion(string rutaFichero)
        {
            FileInfo info = GetFileInfo(rutaFichero);
            return info.LastWriteTime.ToString("dd/MM/yyyy");
        }

        public string GetFechaModificacion(DataRow dr, string szRutaYFichero)
        {
            return IfExists(dr, szRutaYFichero, GetFechaModificacion);
        }

        public bool Existe(DataRow dr, string szRutaYFichero)
        {
            // The callback returns EXISTE, so the comparison is true only when a path was found by
            // one of the checks.
            return EXISTE == IfExists(dr, szRutaYFichero, (d) => EXISTE);
        }

        public Color GetRowColor(DataRow dr, string szRutaYFichero)
        {
            return Existe(dr, szRutaYFichero) ? ROW_COLOR_EXISTS : ROW_COLOR_NOT_EXISTS;
        }

        /// <summary>
        /// Stopping and dropping the timer and resetting _timeStart makes the next SetIndex start a
        /// fresh 20-second window.
        /// </summary>
        public void Clear(bool cacheMissingFiles = false)
        {
            _cacheDatosFichero.Clear();
            _indexes.Clear();
            queue = new ConcurrentQueue<Tuple<int, string>>();
            if (_timer != null)
                _timer.Stop();
            _timer = null;
            _timeStart = DateTime.MinValue;

            if (cacheMissingFiles)
                _cacheMissingFiles.Clear();
        }

        public void SetIndex(int index, string ruta, bool usarTimer = true)
        {
            if (usarTimer)
            {
                // Starts the timer when none exists yet, or when a new row arrives after the timer
                // has switched itself off. Resetting _timeStart makes the next tick restart the
                // countdown.
                if (_timer == null || (!Indexed(index) && !TimerUpdate.Enabled))
                {
                    if (!TimerUpdate.Enabled)
                    {
                        TimerUpdate.Enabled = true;
                        _timeStart = DateTime.MinValue;
                    }
                    TimerUpdate.Start();
                }
            }

            // A row already indexed is not queued again, so its cell is not rechecked until Clear.
            if (!Indexed(index))
            {
                _indexes.Add(index, ruta);
                queue.Enqueue(new Tuple<int, string>(index, ruta));
            }
        }

        public void SetIndex(GarraNix grid, int index, string ruta, bool usarTimer = true)
        {
            _grid = grid;
            SetIndex(index, ruta, usarTimer);
        }

        public bool Indexed(int index)
        {
            return _indexes.ContainsKey(index);
        }

        public async Task<bool> CheckExists(GarraNix grid, Tuple<int, string> value)
        {
            return await Task<bool>.Run(() =>
            {

                var index = value.Item1;
                bool existe = false;

                // Returns false for a row index the grid no longer has, for example after it was
                // reloaded with fewer rows.
                if (grid.Rows.Count <= index)
                    return false;

                var dataRow = ((DataRowView)grid.Rows[index].DataBoundItem).Row;
                if (dataRow != null)
                {
                    existe = Existe(dataRow, value.Item2);
                    // The existence test runs on a pool thread, but the data row bound to the grid
                    // is written through Invoke on the UI thread.
                    grid.Invoke(new Action(() =>
                    {
                        dataRow["Existe"] = existe;
                    }));
                }

                return existe;

            }).ConfigureAwait(false);
        }

        public async void CheckPropiedades(GarraNix grid)
        {
            // Ticks come every 3 seconds while a drain can take longer, so this flag skips a tick
            // that arrives while a previous one is still working.
            if (_cargando)
                return;
            _cargando = true;

            if (_timeStart.CompareTo(DateTime.MinValue) == 0)
                _timeStart = DateTime.Now;

            try
            {
                Tuple<int, string> value = null;

                // Rows are checked one at a time in queue order.
                while (queue.TryDequeue(out value) && value != null)
                    await CheckExists(grid, value).ConfigureAwait(false);

                // Example: _timeStart is set on the first tick, and the timer stops on the first
                // tick that ends more than 20 seconds later, about the seventh at 3000 ms if each
                // drain is quick.
                if (((DateTime.Now - _timeStart).TotalSeconds > TIMER_DISABLE_SEC))
                {
                    _timer.Stop();
                    _timer.Enabled = false;
                }
            }
            catch (Exception exc)
            {
                // Any failure is only logged as a warning. The finally block still clears
                // _cargando so later ticks can run.
                LogManager.RecordWarning("Excepción no contemplada: " + exc);
            }
            finally
            {
                _cargando = false;
            }
        }

        private void TreeViewUpdateTimer_Tick(object sender, EventArgs e)
        {
            // Ticks are ignored until a grid has been given through the constructor or SetIndex.
            if (_grid != null)
                CheckPropiedades(_grid);
        }
    }
}
