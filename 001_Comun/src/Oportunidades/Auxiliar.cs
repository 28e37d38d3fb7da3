/*
 * Helpers that turn opportunities or tasks into invoices and close stale ones.
 * GetFacturaFromOportunidad invoices one opportunity through the frmFacturar dialog and reloads
 * the resulting invoice or proforma. FacturarOportunidadesBloque reuses one dialog's choices to
 * invoice a list of DataRows on a ProgressForm. ActualizarEtapaTareasPerdidas marks selected
 * opportunities as lost and runs a configured predefined action for each. The invoicing methods
 * take instance, company, operator and configuration as parameters, while the loss routine reads
 * them from the static AppContext; BuscarContacto resolves an opportunity's contact, falling back
 * to the client's.
 */
using Comun.AppContext;
using Comun.Auxiliar;
using Comun.Facturas.Clases;
using Comun.Facturas.Forms;
using Comun.Historial.Auxiliar;
using Modelo.Entidades;
using Modelo.Plantillas;
using Modelo.Servicios.ServicioFacturacion;
using Modelo.Servicios.ServicioHistorial;
using Modelo.Servicios.ServicioOportunidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Comun.Oportunidades
{
    public static class Auxiliar
    {
        /// <summary>
        /// These accessors read AppContext on every access, so they reflect its current values
        /// rather than a snapshot taken when the class loads.
        /// </summary>
        private static string _instancia => AppContext.AppContext.instancia;
        private static int _numEmpresa => AppContext.AppContext.numEmpresa;
        private static config _configuracion => AppContext.AppContext.configuracion;
        private static Operador _operador => AppContext.AppContext.operador;

        private static Modelo.Contexto.ContextoUsu _contextoUso
        {
            get
            {
                return AppContext.AppContext.ContextoUsu;
            }
        }

        /// <summary>
        /// Returns null when either code is negative or the user does not confirm the dialog. After
        /// confirmation, the dialog's year, number and series are used to reload the stored
        /// document. icodcli is only checked here and is not used to load anything.
        /// </summary>
        public static IFactura GetFacturaFromOportunidad(string instancia, int numEmpresa, Operador operador, config configuracion, int icodcli, int icodopor, ClaseCuenta tipofactura = ClaseCuenta.OFICIAL)
        {
            if (icodcli > -1 && icodopor > -1)
            {
                var oportunidad = Modelo.Factorias.Servicios.ServicioOportunidades.buscarOportunidad(instancia, numEmpresa, icodopor);
                var frm = new frmFacturar(instancia, numEmpresa, operador, configuracion, oportunidad, tipofactura);
                if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // OFICIAL reloads an official invoice by series; any other ClaseCuenta is
                    // passed as its integer value to load a proforma, which takes no series.
                    if (tipofactura == ClaseCuenta.OFICIAL)
                    {
                        // The opportunity's description is copied onto the returned object as
                        // descripOpor.
                        var factura = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerFactura(instancia, numEmpresa, frm.YearFactura, frm.NumFactura, AppContext.AppContext.Codusu, frm.SerieFactura, true);
                        ((IFactura)factura).descripOpor = ((IOpor)oportunidad).oportunidad;
                        return factura;
                    }
                    else
                    {
                        var proforma = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerProforma(instancia, numEmpresa, frm.YearFactura, frm.NumFactura, AppContext.AppContext.Codusu, (int)tipofactura);
                        ((IFactura)proforma).descripOpor = ((IOpor)oportunidad).oportunidad;
                        return proforma;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Exits without a message when no invoice type is obtained, the user declines, or the
        /// dialog is cancelled. The dialog is opened without an opportunity to collect series,
        /// typologies and dates, which are then applied to every row.
        /// </summary>
        public static void FacturarOportunidadesBloque(string instancia, int numEmpresa, Operador operador, config configuracion, List<DataRow> filas, bool EsTarea = false)
        {
            var tipofactura = AuxFacturacion.ObtenerTipoFactura(configuracion);
            if (!tipofactura.HasValue)
                return;
            string nombreMostradoOportunidad = EsTarea ? "tareas" : "oportunidades";
            int totalOportunidades = filas.Count;
            if (MessageBoxHelper.ShowQuestion("¿Quieres facturar las " + totalOportunidades + " " + nombreMostradoOportunidad + " del listado?") != System.Windows.Forms.DialogResult.Yes)
                return;
            var frm = new frmFacturar(instancia, numEmpresa, operador, configuracion, null, tipofactura.Value);
            if (frm.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;
            int noFacturadas = 0;
            var mensajes = new List<string>();
            // Values are copied out of the form before the background work starts, so the lambda
            // reads these locals rather than the dialog.
            string serieSeleccionada = frm.SerieFactura;
            string tipologia1 = frm.Tipologia1;
            string tipologia2 = frm.Tipologia2;
            string tipologia3 = frm.Tipologia3;
            var fechaFactura = frm.FechaFactura;
            var fechaContabilidad = frm.FechaContabilidad;

            string textoBase = "Facturando " + nombreMostradoOportunidad + " {0}/{1}{2}...";
            var progress = new ProgressForm(string.Empty);
            progress.DoWork += (f, e) =>
            {
                int nOportunidad = 1;
                foreach (DataRow DR in filas)
                {
                    // Example: the third of ten rows with no earlier failures shows "Facturando
                    // oportunidades 3/10...".
                    f.SetProgress(string.Format(textoBase, nOportunidad++, totalOportunidades, noFacturadas == 0 ? string.Empty : string.Format(" ({0} errores", noFacturadas)));
                    // Each row must carry an int column named icodopor; the cast throws otherwise.
                    int icodopor = (int)DR["icodopor"];
                    // Obtenemos la entidad
                    var oportunidad = Modelo.Factorias.Servicios.ServicioOportunidades.buscarOportunidad(instancia, numEmpresa, icodopor);
                    var cliente = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, ((IOpor)oportunidad).icodcli);

                    // Obtenemos el número de factura
                    string serie = string.IsNullOrEmpty(cliente.SerieDefecto) ? serieSeleccionada : cliente.SerieDefecto;
                    int numFactura = -1;
                    // A client's default series overrides the series chosen in the dialog, and the
                    // counter is fetched per row for that series, so rows of different clients may
                    // draw from different counters.
                    numFactura = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerContadorFactura(instancia, numEmpresa, tipofactura.Value, serie);

                    Modelo.Factorias.Servicios.ServicioOportunidades.facturarOportunidad(instancia, numEmpresa, configuracion, oportunidad, numFactura, serie, fechaFactura, fechaContabilidad, tipologia1, tipologia2, tipologia3, out string mensajeErrorNegocio, 0, tipofactura.Value);
                    // A business error does not stop the loop; it is counted, and identical
                    // messages are listed only once.
                    if (!string.IsNullOrEmpty(mensajeErrorNegocio))
                    {
                        noFacturadas++;
                        if (!mensajes.Contains(mensajeErrorNegocio))
                            mensajes.Add(mensajeErrorNegocio);
                    }
                }
            };

            // An Abort result shows the form's error message instead of the summary.
            if (progress.ShowDialog() == System.Windows.Forms.DialogResult.Abort)
                progress.ShowErrorMessage();
            else
            {
                // noFacturadas is read after the dialog closes, so it holds the final count from
                // the loop. Example: 10 rows with 2 failures give "Se han facturado 8
                // oportunidades de un total de 10:" followed by each distinct message on its own
                // line, prefixed with " - ".
                if (noFacturadas == 0)
                    MessageBoxHelper.ShowInfo("Se han facturado " + totalOportunidades + " " + nombreMostradoOportunidad);
                else
                {
                    string newLine = Environment.NewLine + " - ";
                    MessageBoxHelper.ShowWarning(string.Format("Se han facturado {0} oportunidades de un total de {1}:{2}", totalOportunidades - noFacturadas, totalOportunidades, newLine) + string.Join(newLine, mensajes.ToArray()));
                }
            }
        }

        /// <summary>
        /// Looks up the predefined action configured for the lost stage under
        /// ConfTareaActuacionEtapa and stops if there is none. It then asks for the opportunity
        /// codes to lose, passing the two support types and 60, sets each one's stage and state,
        /// and creates that action in the history.
        /// </summary>
        public static async void ActualizarEtapaTareasPerdidas()
        {
            string etapa = "05. Perdida";
            string estado = "Cerrada";
            var dt = Modelo.Factorias.Servicios.ServicioConfigValores.obtenerConfigValores(_instancia, _numEmpresa, "ConfTareaActuacionEtapa");
            if (dt.Rows.Count == 0)
                return;

            // The config row whose valorString equals the stage text supplies the action id in its
            // valor column; a missing row or a null id ends the routine.
            var row = dt?.AsEnumerable().FirstOrDefault(x => x.Field<string>("valorString") == etapa);
            if (row == null)
                return;

            int? idActuPredef = row.Field<int?>("valor");
            if (idActuPredef == null)
                return;

            var icodopors = Modelo.Factorias.Servicios.ServicioOportunidades.obtenerOportunidadesAPerder(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, "'Soporte Básico', 'Soporte Avanzado'", 60);
            if (icodopors.Count == 0)
                return;

            foreach (var icodopor in icodopors)
            {
                var tarea = Modelo.Factorias.Servicios.ServicioOportunidades.buscarOportunidad(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, icodopor);
                var cliente = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, ((IOpor)tarea).icodcli, true);
                // Clients with this status are skipped and keep their current stage.
                if (cliente.estadoCli.Equals("Si. Puesta en Marcha"))
                    continue;
                //Actualizar etapa
                Modelo.Factorias.Servicios.ServicioOportunidades.actualizarEtapaPerdida(_instancia, _numEmpresa, icodopor, etapa, estado);
               //Actuaciones automáticas
                var actuPredef = Modelo.Factorias.Servicios.ServicioHistorial.buscarActuacionPredefinida(_instancia, _numEmpresa, idActuPredef.Value);
                            //Obtener dirección email
                            if (actuPredef != null)
                            {
                                string destinatarios = null;
                                // The opportunity is loaded again after the stage update, and its
                                // contact is resolved to find email recipients.
                                var oportunidad = Modelo.Factorias.Servicios.ServicioOportunidades.buscarOportunidad(_instancia, _numEmpresa, icodopor);
                                var contacto = Comun.Acciones_Rápidas.AuxAccionesRapidas.BuscarContacto(_instancia, _numEmpresa, oportunidad);

                                if (contacto != null)
                                {
                                    // The principal email addresses for the contact, fetched with
                                    // 3 and the contact code, are filtered for blanks and joined
                                    // with semicolons; destinatarios stays null if there is no
                                    // contact or no address.
                                    var dirContacto = Modelo.Factorias.Servicios.ServicioDiremail.ObtenerListadoDiremailPrincipal(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, 3, contacto.codcontacto).Where(x => !string.IsNullOrEmpty(x.email)).Select(x => x.email).ToList();
                                    if (dirContacto.Count > 0)
                                        destinatarios = string.Join(";", dirContacto);
                                }
                                //Creación historial
                                List<InformeAutomatico> informes = await Modelo.Factorias.Servicios.ServicioHistorial.CrearActuacionDesdePredefinida(_instancia,_numEmpresa, _configuracion, ((IOpor)oportunidad).icodcli, -1, DateTime.Now, new List<actuaci> { actuPredef }, ((IOpor)oportunidad)?.icodusu ?? 0, oportunidad.icodopor, _configuracion.bCrearActuacionTareaActuPredefRealiz, false, _operador, destinatarios, 0);
                                ActuacionAuxiliar.RealizarOperacionesAutomaticas(informes, null, "", false, destinatarios, ServicioOportunidades.TipoOportunidad.Asociada);
                                destinatarios = null;
                            }
            }
        }

        /// <summary>
        /// Only an opportunity with a positive contact code is resolved; without one the result is
        /// null. If that contact is not found, the client's own positive contact code is tried
        /// instead, and null is returned if both fail.
        /// </summary>
        public static contacto BuscarContacto(string instancia, int numEmpresa, oporcli oportunidad)
        {
            contacto contacto = null;
            if (oportunidad.codContacto != null && oportunidad.codContacto > 0)
            {
                contacto = Modelo.Factorias.Servicios.ServicioContactos.buscarContacto(instancia, numEmpresa, (int)oportunidad.codContacto, false);
                if (contacto == null)
                {
                    var cliente = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, ((IOpor)oportunidad).icodcli);
                    if (cliente != null && cliente.codcontacto != null && cliente.codcontacto > 0)
                        contacto = Modelo.Factorias.Servicios.ServicioContactos.buscarContacto(instancia, numEmpresa, (int)cliente.codcontacto, false);
                }
            }
            return contacto;
        }
    }
}
