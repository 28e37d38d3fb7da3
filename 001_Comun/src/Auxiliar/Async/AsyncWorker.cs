using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Comun.Auxiliar.Async
{
    public class AsyncResult
    {
        public object data { get; set; }
    }

    /// <summary>
    /// Genera procesos asíncronos y los ejecuta en paralelo.
    /// Ejecuta los eventos de finalización y progreso
    /// Indica si el proceso ha finalizado o esta procesando datos
    /// Se le pueden añadir tareas, cuando se añade una tarea, el proceso comienza la ejecución.
    /// El tratamiento de la terea se define en el evento añadido a OnDoWork          
    /// </summary>
    /// <typeparam name="T">La clase para el tratamiento</typeparam>
    public class AsyncWorker<T>
    {
#region CONSTANTES
        /// <summary>
        /// Because this is always true, every Debug call writes two log lines: the message and the
        /// current queue length.
        /// </summary>
        const bool DEBUG = true;
#endregion

#region DATOS
        private BackgroundWorker _bW;
        private Tipo _tipo;
        private string _nombre;
        private readonly object _lock = new object();
        private bool _relanzar;

#endregion

#region PROPIEDADES PUBLICAS

        /// <summary>
        /// Indica si esta proccesando el comando asíncrono
        /// </summary>
        public bool enProgreso {get;internal set;} = false;

#endregion

#region EVENTOS
        /// <summary>
        /// Delegado que se usa en OnDowork
        /// </summary>
        /// <param name="arguments">Se le pasan aquí los argumentos definidos en la propiedad Args</param>
        public delegate void DoWorkHandler(object sender, object arguments, T task);

        /// <summary>
        /// Delegado para el metodo OnEquals
        /// </summary>
        /// <returns>Si los operadores son iguales</returns>
        public delegate bool OnEqualsHandler(T t1, T t2);

        /// <summary>
        /// Este evento se desencadena cuando una tarea es añadida y el asíncrono no está ocupado
        /// </summary>
        public event DoWorkHandler OnDoWork;
        /// <summary>
        /// Indica si dos tareas son iguales. Si ya existe una tarea igual no se añade.
        /// </summary>
        public event OnEqualsHandler OnEquals;

        /// <summary>
        /// FIFO takes the oldest task; LIFO and UNIQUE take the newest. Returns -1 when the queue
        /// is empty.
        /// </summary>
        private int Indice
        {
            get
            {
                if (_tareas.Count == 0)
                    return -1;
                else
                    return _tipo == Tipo.FIFO ? 0 : _tareas.Count - 1;
            }
        }
#endregion

        /// <summary>
        /// Argumentos para el evento OnDoWork
        /// </summary>
        public object Args { internal get; set; }
        private List<T> _tareas = new List<T>();

        string LogPrefix { get { return string.Format("ASYNCWORKER {0} {1}: ", _nombre, _tipo); } }

        /// <summary>
        /// Crear y ejecuta un nuevo proceso asíncrono.
        /// Ejecuta en segundo plano todas las tareas añadidas
        /// </summary>
        /// <param name="tipo">FIFO = Se procesan en orden de entrada, LIFO = Se procesan en orden de salida, 
        /// UNIQUE = Si ya existe una tarea igual no se añade</param>
        public AsyncWorker(string nombre, Tipo tipo = Tipo.FIFO)
        {
            _nombre = nombre;
            _tipo = tipo;            
            _bW = new BackgroundWorker();
            _bW.DoWork += new DoWorkEventHandler(bW_DoWork);
            _bW.RunWorkerCompleted += bW_RunWorkerCompleted;
            _bW.WorkerReportsProgress = true;            
            Debug(string.Format("Creación asíncrono de tipo {0} {1}", tipo, nombre));
        }
        /// <summary>
        /// Añade una tarea al asíncrono
        /// </summary> 
        public void AnhadirTarea(T tarea, bool doWork = true)
        {
            lock (_lock)
            {
                // In UNIQUE mode an idle worker drops whatever is still queued, so only tasks added
                // while running build up behind the current one.
                if (_tipo == Tipo.UNIQUE)
                {
                    if (!this.enProgreso)
                        _tareas.Clear();
                }
                // With no OnEquals handler the check yields false, so every task is added and nothing
                // is de-duplicated.
                if (!_tareas.Any(x => OnEquals?.Invoke(x, tarea) ?? false))
                {
                    _tareas.Add(tarea);                
                    Debug("Se añade tarea.");

                    // With doWork false the task only waits in the queue until a later call starts the
                    // worker. A worker still finishing its last run is started again on completion.
                    if (!enProgreso && doWork)
                    {
                        if (_bW.IsBusy)
                            _relanzar = true;
                        else
                            _bW.RunWorkerAsync(this.Args);
                    }
                }
                else
                    Debug("Se ignora tarea. Ya existe.");
            }

        }

        private bool HayTareas()
        {
            lock (_lock)
            {
                // The loop takes whatever is queued now, so no restart is needed for it.
                _relanzar = false;
                if (_tareas.Count > 0 && Indice > -1)
                    return true;
                enProgreso = false;
                return false;
            }
        }
        T t;
        /// <summary>
        /// Tarea actual
        /// </summary>
        public T TareaActual
        {
            get
            {
                return enProgreso && t != null ? t : default(T);                
            }
        }
        /// <summary>
        /// Elimina las tareas que no está procesando
        /// </summary>
        public void EliminarTareas()
        {
            // Uses T.Equals, not OnEquals, and keeps every item equal to the task being processed.
            lock (_lock)
                _tareas.RemoveAll(x => !x.Equals(t));
        }

        void Debug(string mensaje)
        {
            if (DEBUG)
            {
                Modelo.Logs.LogManager.RecordMessage(string.Format("{0}{1}", this.LogPrefix, mensaje));
                Modelo.Logs.LogManager.RecordMessage(string.Format("{0}Queue: {1}", this.LogPrefix, _tareas?.Count));
            }
        }
        /// <summary>
        /// Evento cuando está completado el asíncrono
        /// </summary>
        public RunWorkerCompletedEventHandler OnComplete
        {
            set
            {
                // Removing before adding keeps a handler assigned twice from running twice.
                // Handlers can only be added through these setters.
                _bW.RunWorkerCompleted -= value;
                _bW.RunWorkerCompleted += value;
            }
        }
        /// <summary>
        /// Cuando el asíncrono con el calculo infinito cambia el porcentaje
        /// </summary>
        public ProgressChangedEventHandler OnProgressChanged
        {
            set
            {
                _bW.ProgressChanged -= value;
                _bW.ProgressChanged += value;
            }
        }

        void bW_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            lock (_lock)
            {
                if (_relanzar && !_bW.IsBusy)
                    _bW.RunWorkerAsync(this.Args);
                _relanzar = false;
            }
        }

        void bW_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                Debug("Ejecutando cola de trabajo");
                // Stops a second run from processing the same queue.
                if (enProgreso) return;
                while (HayTareas())
                {                    
                    enProgreso = true;
                    Debug(string.Format("Procesando tarea {0}", Indice));
                    // Integer division: with 3 tasks in LIFO (index 2) this reports 3 * 2 / 100 =
                    // 0.
                    _bW.ReportProgress(_tareas.Count * Indice / 100);

                    lock (_lock)
                        t = _tareas[Indice];
                    OnDoWork?.Invoke(sender, e.Argument, t);
                    // The task leaves the queue only after its handler returns, so duplicate
                    // checks still see it while it runs.
                    lock (_lock)
                        _tareas.Remove(t);                  
                }
                // Cleared so TareaActual returns default once the queue is drained.
                t = default(T);                                
                enProgreso = false;
                Debug("Cola de trabajo completada");
            }
            catch (Exception ee)
            {
                // The failing task leaves the queue and the exception is rethrown, so the
                // completion handlers get it in Error. The tasks behind it stay queued.
                lock (_lock)
                    _tareas.Remove(t);
                enProgreso = false;
                Modelo.Logs.LogManager.RecordMessage(string.Format("Error en operación asíncrona {0} {1}.", _nombre, ee.ToString()),
                    Modelo.Logs.LogManager.MessageType.ERROR);               
                throw;
            }

        }

        /// <summary>
        /// Tipos de ejecución
        /// </summary>
        public enum Tipo { FIFO, LIFO, UNIQUE }       
    }
}
