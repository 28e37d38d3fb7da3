/*
 * Decides which predefined activity an automatic action should produce and creates an activity
 * from it on a case file or client. CrearActuacionAutomatica first maps the stored action to a
 * ConfigValores name and reads the activity code kept under that name. It then loads the company
 * config on demand, fetches the predefined activity and passes it to ServicioHistorial with a
 * "realizada" flag taken from config for the same action. The static Obtener and Guardar pairs
 * read and upsert those codes. The Previas variants build the name from entry or exit and the
 * previa number, so settings screens and the runtime lookup share one naming rule.
 */
using System;
using System.Collections.Generic;
using Modelo.Entidades;

namespace Modelo.Auxiliar.HistorialCampos
{
    /// <summary>
    /// Creates the predefined activity configured for an automatic action (previas, attachments,
    /// provisions, invoices, payments). The predefined activity code of each action is kept in
    /// ConfigValores under its own name; with no code stored nothing is created.
    /// </summary>
    public class ActuaciAutomaticaAux
    {
        /// <summary>
        /// Each value selects both a ConfigValores name in ObtenerNombreConfigValor and a config
        /// flag in ObtenerRealizada. A new value needs a case in both switches, otherwise the name
        /// lookup throws NotImplementedException.
        /// </summary>
        public enum TipoActuaciAuto
        {
            Previas,
            Previas1,
            Previas2,
            Previas3,
            CrearAdjuntos,
            ProvisionRecibida,
            ProvisionSolicitada,
            Factura,
            Cobro,
            CobroImpagado,
            Marcado_no_cobrado
        }

        private string _instancia;
        private int _numEmpresa;
        /// <summary>
        /// May start null. CrearActuacionAutomatica fills it on first use and keeps it for later
        /// calls on the same object.
        /// </summary>
        private config _configuracion;
        /// <summary>
        /// Passed through unchanged to CrearActuacionDesdePredefinida; it is 0 when the caller
        /// gives none.
        /// </summary>
        private int _codoperadoraccion;
        private TipoActuaciAuto _accion;

        /// <summary>
        /// The defaults build a Previas instance with no operator, and config is loaded only when
        /// needed. instancia and numEmpresa go to every service call.
        /// </summary>
        public ActuaciAutomaticaAux(string instancia, int numEmpresa, config configuracion = null, int codoperadoraccion = 0, TipoActuaciAuto accion = TipoActuaciAuto.Previas)
        {
            this._instancia = instancia;
            this._numEmpresa = numEmpresa;
            this._configuracion = configuracion;
            this._codoperadoraccion = codoperadoraccion;
            this._accion = accion;
        }

        /// <summary>
        /// With iyear the activity goes to the case file codigo/iyear, otherwise to the client
        /// codigo. For the previas, principal tells an entry (true) from an exit (false).
        /// </summary>
        public void CrearActuacionAutomatica(int codigo, int? iyear = null, bool? principal = null, int? codopor = null)
        {
            // The name is resolved before anything else, so an unmapped _accion throws here even
            // when nothing would be created.
            int? codActuaci = ObtenerCodActuaci(this._instancia, this._numEmpresa, ObtenerNombreConfigValor(principal));
            // A missing ConfigValores row, a null valor, or a code of zero or below all mean the
            // action is off. The method returns before loading config or the predefined activity.
            if (codActuaci == null || codActuaci <= 0) return;

            // Config is loaded only once a code is known to exist. ObtenerRealizada below reads
            // its flags and would throw NullReferenceException on a null config.
            if (this._configuracion == null)
                this._configuracion = Modelo.Factorias.Servicios.ServicioComun.obtenerConfiguracionEmpresa(this._instancia, this._numEmpresa);

            actuaci predefinida = Modelo.Factorias.Servicios.ServicioHistorial.buscarActuacionPredefinida(this._instancia, this._numEmpresa, codActuaci.Value);
            // A code with no matching predefined activity is skipped without error.
            if (predefinida == null) return;

            // Without iyear the year argument becomes -1 and the last argument false, which marks
            // a client-level activity. Example: codigo 120 with iyear 24 targets file 120/24 with
            // true; iyear null targets client 120 with -1 and false. DateTime.Now stamps the
            // creation time.
            Modelo.Factorias.Servicios.ServicioHistorial.CrearActuacionDesdePredefinida(this._instancia, this._numEmpresa, this._configuracion, codigo, iyear != null ? iyear.Value : -1,
                DateTime.Now, new List<actuaci>() { predefinida }, this._codoperadoraccion, codopor, ObtenerRealizada(principal), iyear != null);
        }

        public static int? ObtenerCodActuaci(string instancia, int numEmpresa, string nombre)
        {
            ConfigValores configValor = Modelo.Factorias.Servicios.ServicioConfigValores.buscarConfigValores(instancia, numEmpresa, nombre);
            // Returns null both when no row exists and when the row's valor is null; callers treat
            // either as not configured.
            return configValor?.valor;
        }

        /// <summary>
        /// Works as an upsert: it creates the row when none exists and otherwise overwrites valor.
        /// A null codActuaci is stored as null; the row is not deleted.
        /// </summary>
        public static void GuardarCodActuaci(string instancia, int numEmpresa, string nombre, int? codActuaci)
        {
            ConfigValores configValor = Modelo.Factorias.Servicios.ServicioConfigValores.buscarConfigValores(instancia, numEmpresa, nombre);
            if (configValor == null)
                Modelo.Factorias.Servicios.ServicioConfigValores.crearConfigValores(instancia, numEmpresa, new ConfigValores() { nombre = nombre, valor = codActuaci });
            else
            {
                configValor.valor = codActuaci;
                Modelo.Factorias.Servicios.ServicioConfigValores.actualizarConfigValores(instancia, numEmpresa, configValor);
            }
        }

        /// <summary>
        /// The previa codes are built with the same name rule that CrearActuacionAutomatica reads
        /// with, so a value saved through GuardarCodActuaciPrevias is the one picked up at runtime.
        /// </summary>
        public static int? ObtenerCodActuaciPrevias(string instancia, int numEmpresa, bool entrada, int? numPrevia)
        {
            return ObtenerCodActuaci(instancia, numEmpresa, NombreConfigValorPrevias(entrada, numPrevia));
        }

        public static void GuardarCodActuaciPrevias(string instancia, int numEmpresa, bool entrada, int? numPrevia, int? codActuaci)
        {
            GuardarCodActuaci(instancia, numEmpresa, NombreConfigValorPrevias(entrada, numPrevia), codActuaci);
        }

        #region Métodos privados

        private static string NombreConfigValorPrevias(bool entrada, int? numPrevia)
        {
            // Example: entrada true with numPrevia 2 gives CodActuaciEntrada_Previas2. entrada
            // false with a null numPrevia gives CodActuaciSalida_Previas, because a null argument
            // formats as empty text.
            return String.Format("CodActuaci{0}_Previas{1}", entrada ? "Entrada" : "Salida", numPrevia);
        }

        private string ObtenerNombreConfigValor(bool? principal)
        {
            switch (this._accion)
            {
                case TipoActuaciAuto.Previas:
                    // principal == true treats both false and null as exit, so a caller that omits
                    // principal gets the Salida name.
                    return NombreConfigValorPrevias(principal == true, null);
                case TipoActuaciAuto.Previas1:
                    return NombreConfigValorPrevias(principal == true, 1);
                case TipoActuaciAuto.Previas2:
                    return NombreConfigValorPrevias(principal == true, 2);
                case TipoActuaciAuto.Previas3:
                    return NombreConfigValorPrevias(principal == true, 3);
                case TipoActuaciAuto.CrearAdjuntos:
                // CrearAdjuntos and ProvisionRecibida read the same stored code, but
                // ObtenerRealizada gives them different realizada flags.
                case TipoActuaciAuto.ProvisionRecibida:
                    return "CodActuaciCrearAdjunto";
                case TipoActuaciAuto.ProvisionSolicitada:
                    return "CodActuaciImportarAdjunto";
                case TipoActuaciAuto.Factura:
                    return "CodActuaciFactura";
                case TipoActuaciAuto.Cobro:
                    return "CodActuaciCobro";
                case TipoActuaciAuto.CobroImpagado:
                // Both unpaid-payment actions share one code here and, in ObtenerRealizada, one
                // realizada flag.
                case TipoActuaciAuto.Marcado_no_cobrado:
                    return "CodActuaciCobroImpagado";
                default:
                    throw new NotImplementedException("Acción no implementada");
            }
        }

        private bool ObtenerRealizada(bool? principal)
        {
            // Uses the same null-as-exit rule as ObtenerNombreConfigValor, so the code and its
            // flag always come from the same entry or exit side.
            bool entrada = principal == true;
            switch (this._accion)
            {
                case TipoActuaciAuto.Previas:
                    return entrada ? this._configuracion.bCrearActuaciEntrada_Previas_Realizada : this._configuracion.bCrearActuaciSalida_Previas_Realizada;
                case TipoActuaciAuto.Previas1:
                    return entrada ? this._configuracion.bCrearActuaciEntrada_Previas1_Realizada : this._configuracion.bCrearActuaciSalida_Previas1_Realizada;
                case TipoActuaciAuto.Previas2:
                    return entrada ? this._configuracion.bCrearActuaciEntrada_Previas2_Realizada : this._configuracion.bCrearActuaciSalida_Previas2_Realizada;
                case TipoActuaciAuto.Previas3:
                    return entrada ? this._configuracion.bCrearActuaciEntrada_Previas3_Realizada : this._configuracion.bCrearActuaciSalida_Previas3_Realizada;
                case TipoActuaciAuto.CrearAdjuntos:
                    return this._configuracion.bCrearActuaciCrearAdjuntoRealizada;
                case TipoActuaciAuto.ProvisionRecibida:
                    return this._configuracion.bCrearActuaciProvisionRecibidaRealizada;
                case TipoActuaciAuto.ProvisionSolicitada:
                    return this._configuracion.bCrearActuaciProvisionSolicitadaRealizada;
                case TipoActuaciAuto.Factura:
                    return this._configuracion.bCrearActuaciFacturaRealizada;
                case TipoActuaciAuto.Cobro:
                    return this._configuracion.bCrearActuaciCobroRealizada;
                case TipoActuaciAuto.CobroImpagado:
                case TipoActuaciAuto.Marcado_no_cobrado:
                    return this._configuracion.bCrearActuaciCobroImapagadoRealizada;
                default:
                    // Every enum value has a case in both switches. Within
                    // CrearActuacionAutomatica, any other value would already have thrown in
                    // ObtenerNombreConfigValor before this method runs.
                    return false;
            }
        }

        #endregion
    }
}
