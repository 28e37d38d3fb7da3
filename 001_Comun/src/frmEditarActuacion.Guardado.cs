/*
 * Save entry points for the activity form: Aceptar returns whatever ComprobarGuardando reports,
 * and the chained variant runs the chained-save menu handler.
 */
using System;
using System.Threading.Tasks;

namespace Comun
{
    public partial class frmEditarActuacion : Comun.Clientes.Auxiliar.MNMultipleForm, Comun.Auxiliar.IRefrescable
    {
        /// <summary>
        /// Guarda la actuación (ver ComprobarGuardando); devuelve si se ha guardado.
        /// </summary>
        private async Task<bool> Aceptar(bool autoguardado = false)
        {
            return await ComprobarGuardando(autoguardado);
        }

        private Task guardarActuacionPrincipalEncadenadasAsync()
        {
            // That handler is async void, so this method returns before its save has finished.
            aceptarYCrearEncadenadaStripMenuItem_Click(btnEncadenadas, EventArgs.Empty);
            return Task.CompletedTask;
        }
    }
}
