/*
 * Queues arbitrary items and hands them one at a time to a background worker. A Windows Forms
 * timer polls the queue on each tick, and when items are waiting and the worker is idle it
 * dequeues one and starts the worker with it. The worker's DoWork and RunWorkerCompleted events
 * are forwarded to this component's own events, so callers subscribe here. Start and Stop only
 * control the polling timer.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;

namespace Comun
{
    public partial class BackgroundQueue : Component
    {
        #region Propiedades

        Queue<object> _queue = new Queue<object>();
        /// <summary>
        /// Serializes access to _queue in Enqueue and Dequeue.
        /// </summary>
        Mutex _mutex = new Mutex();

        public int Interval
        {
            get { return timerIntervalo.Interval; }
            // Milliseconds between polls; since each tick starts at most one item, 100 means at
            // most ten starts per second.
            set { timerIntervalo.Interval = value; }
        }
        #endregion

        #region Metodos Publicos

        public void Start()
        {
            timerIntervalo.Start();
        }
        public void Stop()
        {
            timerIntervalo.Stop();
        }

        public void Enqueue(object item)
        {
            _mutex.WaitOne();
            _queue.Enqueue(item);
            _mutex.ReleaseMutex();
        }
        public object Dequeue()
        {
            _mutex.WaitOne();
            // Queue.Dequeue throws when empty, so the tick checks Count first.
            var item = _queue.Dequeue();
            _mutex.ReleaseMutex();
            return item;
        }

        #endregion

        #region Eventos
        public event DoWorkEventHandler DoWork;

        public event RunWorkerCompletedEventHandler RunWorkerCompleted;

        private void bwProcesar_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread, where e.Argument is the dequeued item.
            if (DoWork != null) DoWork(sender, e);
        }

        private void bwProcesar_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (RunWorkerCompleted != null) RunWorkerCompleted(sender, e);
        }

        private void timerIntervalo_Tick(object sender, EventArgs e)
        {
            // When the worker is busy, items stay queued for a later tick.
            if (_queue.Count > 0 && !bwProcesar.IsBusy) bwProcesar.RunWorkerAsync(Dequeue());
        }
        #endregion

        #region Constructores

        public BackgroundQueue()
        {
            InitializeComponent();
        }
        public BackgroundQueue(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        #endregion

    }
}
