/*
 * Runs a caller's work on a BackgroundWorker while a modal window shows a label, a progress bar
 * and an optional cancel button. Showing the form starts the work in OnLoad with Argument. The
 * work calls SetProgress from its own thread, which reports through the worker so the label and
 * bar change on the UI thread. When the work ends, Result keeps the outcome, ProgressCompleted
 * fires, and DialogResult is set to OK, Cancel or Abort, which closes the window;
 * EjecutarConProgreso wraps this sequence and shows the error on Abort.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Comun
{
    /// <summary> Ventana que ejecuta un trabajo en segundo plano mostrando su progreso </summary>
    public class ProgressForm : Form
    {
        public delegate void DoWorkEventHandler(ProgressForm sender, DoWorkEventArgs e);
        public delegate void AsyncCompletedEventHandler(ProgressForm sender, AsyncCompletedEventArgs e);

        /// <summary> Trabajo a realizar en segundo plano </summary>
        public event DoWorkEventHandler DoWork;
        /// <summary> Se lanza al terminar el trabajo, antes de cerrar la ventana </summary>
        public event AsyncCompletedEventHandler ProgressCompleted;
        /// <summary>
        /// Raised on the UI thread for each report, before the bar and label are updated.
        /// </summary>
        public event ProgressChangedEventHandler ReportProgress;

        /// <summary> Argumento que recibe el trabajo en e.Argument </summary>
        public object Argument { get; set; }
        /// <summary> Resultado del trabajo una vez terminado </summary>
        public RunWorkerCompletedEventArgs Result { get; private set; }
        /// <summary> Mensaje que el trabajo deja para mostrar al terminar </summary>
        public string message;
        public bool PermitirCancelacion
        {
            get => btnCancelar.Visible;
            set => btnCancelar.Visible = value;
        }
        /// <summary>
        /// Lets the work poll for cancellation itself instead of relying on SetProgress to throw.
        /// </summary>
        public bool CancellationPending => worker.CancellationPending;
        public ProgressBarStyle Style
        {
            get => progressBar.Style;
            set => progressBar.Style = value;
        }

        private readonly BackgroundWorker worker = new BackgroundWorker();
        private readonly Label lblEstado = new Label();
        private readonly ProgressBar progressBar = new ProgressBar();
        private readonly Button btnCancelar = new Button();
        private string textoInicial;

        public ProgressForm() : this(string.Empty)
        {
        }

        public ProgressForm(string texto) : this(string.Empty, texto, ProgressBarStyle.Marquee)
        {
        }

        public ProgressForm(string texto, ProgressBarStyle estilo) : this(string.Empty, texto, estilo)
        {
        }

        public ProgressForm(string titulo, string texto, ProgressBarStyle estilo)
        {
            Text = titulo;
            // An empty or null text falls back to a generic message.
            textoInicial = string.IsNullOrEmpty(texto) ? "Procesando..." : texto;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ControlBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(380, 100);

            lblEstado.Location = new Point(12, 10);
            lblEstado.Size = new Size(356, 28);
            lblEstado.Text = textoInicial;
            progressBar.Location = new Point(12, 42);
            progressBar.Size = new Size(356, 20);
            progressBar.Style = estilo;
            btnCancelar.Text = "Cancelar";
            btnCancelar.Location = new Point(293, 68);
            // Cancelling only asks the worker to stop; the work ends when it next checks, for
            // example in SetProgress. The button is disabled so the request is sent once.
            btnCancelar.Click += (s, e) =>
            {
                btnCancelar.Enabled = false;
                lblEstado.Text = "Cancelando...";
                worker.CancelAsync();
            };
            Controls.AddRange(new Control[] { lblEstado, progressBar, btnCancelar });

            worker.WorkerReportsProgress = true;
            worker.WorkerSupportsCancellation = true;
            // Forwards the worker's event with this form as sender, so the work can call
            // SetProgress on it. It runs on the worker thread.
            worker.DoWork += (s, e) => DoWork?.Invoke(this, e);
            worker.ProgressChanged += worker_ProgressChanged;
            worker.RunWorkerCompleted += worker_RunWorkerCompleted;
        }

        /// <summary> Ejecuta el trabajo indicado mostrando una ventana de progreso; devuelve OK si terminó bien </summary>
        public static DialogResult EjecutarConProgreso(DoWorkEventHandler trabajo, object argumento, string texto)
        {
            using (ProgressForm frm = new ProgressForm(texto ?? string.Empty))
            {
                frm.DoWork += trabajo;
                frm.Argument = argumento;
                DialogResult resultado = frm.ShowDialog();
                // Abort means the work threw something other than a cancellation.
                if (resultado == DialogResult.Abort)
                    frm.ShowErrorMessage();
                return resultado;
            }
        }

        public void SetProgress(int porcentaje, bool comprobarCancelacion = true)
        {
            Informar(porcentaje, null, comprobarCancelacion);
        }

        public void SetProgress(string texto, bool comprobarCancelacion = true)
        {
            // A percentage of -1 updates only the text, because worker_ProgressChanged ignores
            // negative values.
            Informar(-1, texto, comprobarCancelacion);
        }

        public void SetProgress(int porcentaje, string texto, bool comprobarCancelacion = true)
        {
            Informar(porcentaje, texto, comprobarCancelacion);
        }

        private void Informar(int porcentaje, string texto, bool comprobarCancelacion)
        {
            // Throwing ends the work with OperationCanceledException as its error, which
            // worker_RunWorkerCompleted maps to Cancel. Pass false where the work must not be
            // interrupted at this point.
            if (comprobarCancelacion && worker.CancellationPending)
                throw new OperationCanceledException();
            worker.ReportProgress(porcentaje, texto);
        }

        /// <summary> Muestra el error con el que terminó el trabajo </summary>
        public void ShowErrorMessage()
        {
            if (Result?.Error != null)
                MessageBox.Show(Result.Error.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Starting in OnLoad means the work begins only once the form is shown, so DoWork and
            // Argument must be set before ShowDialog.
            worker.RunWorkerAsync(Argument);
        }

        private void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            ReportProgress?.Invoke(this, e);
            if (e.ProgressPercentage >= 0)
            {
                // The first real percentage switches a marquee bar to blocks so the value becomes
                // visible.
                if (progressBar.Style == ProgressBarStyle.Marquee)
                    progressBar.Style = ProgressBarStyle.Blocks;
                // Clamped to the bar's range, so 150 shows as the maximum of 100.
                progressBar.Value = Math.Max(progressBar.Minimum, Math.Min(progressBar.Maximum, e.ProgressPercentage));
            }
            if (e.UserState is string texto)
                lblEstado.Text = texto;
        }

        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Result = e;
            // Cancellation arrives either as the worker's Cancelled flag or as the exception
            // SetProgress throws, and both are reported as cancelled.
            ProgressCompleted?.Invoke(this, new AsyncCompletedEventArgs(e.Error, e.Cancelled || e.Error is OperationCanceledException, null));
            // Setting DialogResult closes the modal form. Cancel is tested before the general
            // error, so a thrown cancellation is not treated as Abort.
            if (e.Error is OperationCanceledException || e.Cancelled)
                DialogResult = DialogResult.Cancel;
            else if (e.Error != null)
                DialogResult = DialogResult.Abort;
            else
                DialogResult = DialogResult.OK;
        }
    }
}
