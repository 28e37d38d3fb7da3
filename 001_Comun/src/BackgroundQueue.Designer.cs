namespace Comun
{
    partial class BackgroundQueue
    {
        private System.ComponentModel.BackgroundWorker bwProcesar;
        private System.Windows.Forms.Timer timerIntervalo;

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bwProcesar = new System.ComponentModel.BackgroundWorker();
            this.timerIntervalo = new System.Windows.Forms.Timer(this.components);
            // 
            // bwProcesar
            // 
            this.bwProcesar.WorkerReportsProgress = true;
            this.bwProcesar.WorkerSupportsCancellation = true;
            this.bwProcesar.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwProcesar_DoWork);
            this.bwProcesar.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwProcesar_RunWorkerCompleted);
            // 
            // timerIntervalo
            // 
            this.timerIntervalo.Tick += new System.EventHandler(this.timerIntervalo_Tick);
        }

        #endregion
    }
}
