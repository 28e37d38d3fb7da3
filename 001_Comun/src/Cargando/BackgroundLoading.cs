using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Cargando
{
    /// <summary>
    /// Aviso modal de espera que ejecuta una acción en segundo plano. Al terminar se cierra con OK,
    /// o con Abort si la acción lanzó una excepción, que queda en error.
    /// </summary>
    public class BackgroundLoading : frmCargando
    {
        private readonly Action accion;

        public Exception error { get; private set; }

        public BackgroundLoading(string texto, Action accion) : base(texto)
        {
            this.accion = accion;
        }

        protected override async void OnShown(EventArgs e)
        {
            base.OnShown(e);
            try
            {
                await Task.Run(accion);
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                error = ex;
                DialogResult = DialogResult.Abort;
            }
        }

        /// <summary>
        /// Ejecuta la acción mostrando el aviso y espera a que termine.
        /// </summary>
        public DialogResult Start()
        {
            return ShowDialog();
        }
    }
}
