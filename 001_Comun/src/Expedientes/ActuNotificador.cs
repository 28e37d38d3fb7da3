using System.Collections.Generic;
using System.Windows.Forms;

namespace Comun.Expedientes
{
    public class ActuNotificador
    {
        private Dictionary<string, List<Control>> controlesRelacionados;

        public ActuNotificador()
        {
            controlesRelacionados = new Dictionary<string, List<Control>>();
        }

        /// <summary>
        /// A new key stores the caller's list itself, so a later AddRange on the same key also
        /// grows that caller's list. Adding a control twice means it is notified twice.
        /// </summary>
        public void anhadirListaControles(string tipoRelacion, List<Control> controles)
        {
            if (!controlesRelacionados.ContainsKey(tipoRelacion))
                controlesRelacionados.Add(tipoRelacion, controles);
            else
                controlesRelacionados[tipoRelacion].AddRange(controles);

            // Every control under every key is handed the notifier again on each call, not just
            // the newly added ones.
            foreach (var conjuntoControles in controlesRelacionados.Keys)
            {
                foreach (var controlRelacionado in controlesRelacionados[conjuntoControles])
                {
                    if (controlRelacionado is IActuNotificable)
                        ((IActuNotificable)controlRelacionado).establecerNotificador(this);
                }
            }
        }

        #region Avisos a los controles relacionados
        public void notificarAvisoActualizacion(Control controlOrigen, string tipoRelacion)
        {
            // With no value, only IActuNotificable controls are reached. A control that implements
            // only ICambioValorNotificable gets nothing.
            notificarAvisoCambioValor(controlOrigen, tipoRelacion);
        }

        public void notificarAvisoCambioValor(Control controlOrigen, string tipoRelacion, object nuevoValor = null)
        {
            // An unknown relation key is ignored.
            if (!controlesRelacionados.ContainsKey(tipoRelacion)) { return; }

            var controlesDelTipoActual = controlesRelacionados[tipoRelacion];
            foreach (var controlRelacionado in controlesDelTipoActual)
            {
                // The source is matched by Name, so any other control with the same name is
                // skipped as well.
                if (controlRelacionado.Name == controlOrigen.Name) { continue; }

                // A non-null value goes only to ICambioValorNotificable controls. Controls that
                // implement only IActuNotificable get a plain update notice instead. Controls that
                // are not yet initialized get nothing.
                if (nuevoValor != null && controlRelacionado is ICambioValorNotificable)
                {
                    ICambioValorNotificable icambioValorCtrlRelacionado = (ICambioValorNotificable)controlRelacionado;
                    if (icambioValorCtrlRelacionado.Initialized())
                        icambioValorCtrlRelacionado.recibirAvisoCambioValor(tipoRelacion, nuevoValor);
                }
                else if (controlRelacionado is IActuNotificable)
                {
                    IActuNotificable iActuNotificable = (IActuNotificable)controlRelacionado;
                    if (iActuNotificable.Initialized())
                        iActuNotificable.recibirAvisoActualizacion(tipoRelacion);
                }
            }
        }
        #endregion
    }
}
