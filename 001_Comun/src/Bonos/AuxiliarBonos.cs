/*
 * Lets the user pick one of a client's bonos in a modal form and shows the message produced when a
 * bono is completed. A bono id is returned only when the bono system is switched on, enabled for
 * the client's type, and the client has bonos in the Editable or Completado state.
 */
using Modelo.Auxiliar;
using Modelo.Contexto;
using Modelo.Entidades;
using Comun.Seleccion;
using System;
using System.Linq;

namespace Comun.Bonos
{
    public class AuxiliarBonos
    {
        /// <summary>
        /// Returns null, with bonoCompleto left true, when bonos are off, disabled for the client
        /// type, no matching bonos exist, or the dialog is not closed with OK.
        /// </summary>
        public static int? AbrirFormSeleccionBonoCliente(ContextoUsu contexto, int icodcli, out bool bonoCompleto)
        {
            bonoCompleto = true;

            if (!contexto.configuracion.VerSistemaBonos)
                return null;

            var tipoCliente = Modelo.Factorias.Servicios.ServicioClientes.ObtenerTipoCliente(((ContextoCom)contexto).instancia, contexto.numEmpresa, icodcli);

            if (!Modelo.Factorias.Servicios.ServicioBonos.BonosActivadosTipoCliente(tipoCliente, contexto.configuracion))
                return null;

            // verificar si tiene bonos

            var dt = Modelo.Factorias.Servicios.ServicioBonos.obtenerBonosCliente(((ContextoCom)contexto).instancia, contexto.numEmpresa, icodcli, new string[] { Modelo.Servicios.ServicioBonos.ServicioBonos.EstadoBono.Editable.ToString(), Modelo.Servicios.ServicioBonos.ServicioBonos.EstadoBono.Completado.ToString() }, false);
            if (dt.Rows.Count < 1)
                return null;

            int? devolucion=null;
            using (frmSeleccionarBono frmBono = new frmSeleccionarBono(contexto, icodcli))
            {
                if (((Controles.IxraLix.MNInvalidableForm)frmBono).ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    devolucion = frmBono.idBonoSeleccionado;
                    bonoCompleto = frmBono.esBonoCompleto();
                }
            }
            return devolucion;
        }

        public static void GestionarBonoCompletado(string instancia, int numEmpresa, config configuracion, IActuacion actuacion, int? idBono)
        {
            string sMensaje;

            AuxBonos.GestionarBonoCompletado(instancia, numEmpresa, configuracion, actuacion, idBono, out sMensaje);

            // The info box appears only when the completion step fills in a non-empty message;
            // null or empty means nothing is shown.
            if (!String.IsNullOrEmpty(sMensaje))
                Comun.Auxiliar.MessageBoxHelper.ShowInfo(sMensaje);
        }
    }
}
