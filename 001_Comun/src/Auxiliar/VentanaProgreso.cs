/*
 * Shows a fixed dialog and, once it is on screen, runs the handlers of Tarea on a thread-pool
 * thread, passing the window so the work can report through SetStatus. SetStatus moves label and
 * bar updates onto the UI thread. When the work ends, even by throwing, the window closes itself
 * if cerrarAlTerminar was set.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Comun.Auxiliar
{
    /// <summary>
    /// Ventana que ejecuta una tarea en segundo plano al mostrarse y enseña su estado y su progreso
    /// </summary>
    public class VentanaProgreso : Form
    {
        public delegate void TareaHandler(VentanaProgreso ventana);

        /// <summary> Trabajo que se lanza en segundo plano al mostrar la ventana </summary>
        public event TareaHandler Tarea;

        private readonly Label lblEstado = new Label();
        private readonly ProgressBar progressBar = new ProgressBar();
        private readonly bool cerrarAlTerminar;

        public VentanaProgreso(string titulo, string mensaje, ProgressBarStyle estilo, bool cerrarAlTerminar)
        {
            this.cerrarAlTerminar = cerrarAlTerminar;

            Text = titulo;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ControlBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(380, 75);

            lblEstado.Location = new Point(12, 10);
            lblEstado.Size = new Size(356, 28);
            lblEstado.Text = mensaje;
            progressBar.Location = new Point(12, 42);
            progressBar.Size = new Size(356, 20);
            progressBar.Style = estilo;
            progressBar.Minimum = 0;
            progressBar.Maximum = 100;
            Controls.AddRange(new Control[] { lblEstado, progressBar });
        }

        /// <summary>
        /// Cambia el texto y el porcentaje (0 a 100) desde el hilo de la tarea
        /// </summary>
        public void SetStatus(string mensaje, decimal porcentaje)
        {
            // Updates arriving after the window is disposed are dropped, since invoking on it
            // would fail.
            if (IsDisposed) return;

            Action actualizar = () =>
            {
                lblEstado.Text = mensaje;
                // A marquee bar ignores Value. The clamp keeps 150 at 100 and -5 at 0, and the
                // cast truncates 42.9 to 42.
                if (progressBar.Style != ProgressBarStyle.Marquee)
                    progressBar.Value = (int)Math.Max(progressBar.Minimum, Math.Min(progressBar.Maximum, porcentaje));
            };

            // BeginInvoke does not block, so the worker thread keeps running while the UI updates.
            if (InvokeRequired)
                BeginInvoke(actualizar);
            else
                actualizar();
        }

        protected override async void OnShown(EventArgs e)
        {
            base.OnShown(e);

            try
            {
                // The local copy keeps a handler removed meanwhile from nulling the event between
                // the check and the call.
                var tarea = Tarea;
                if (tarea != null)
                    await Task.Run(() => tarea(this));
            }
            finally
            {
                if (cerrarAlTerminar && !IsDisposed)
                    Close();
            }
        }
    }
}
