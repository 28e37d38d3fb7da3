/*
 * Manages payment forecasts (prevcobros) from the desktop UI: creating them through
 * frmEditarPrevCobro, deleting, editing, charging, marking unpaid or returned, posting to the
 * journal, transferring, splitting, and invoicing or charging them in bulk. Most instance methods
 * pair a validation step (origin, cash closing, remittance, journal period through
 * EsDiarioModificable) with a modal form or question, then call the ServicioCobros factory.
 * Previsiones are built in two steps: CrearPrevision saves a header with zero amounts, then each
 * line-pricing overload saves one line and folds its total into the header through
 * ActualizarPrevisionCobro.
 */
using Comun.AppContext;
using Comun.Auxiliar;
using Comun.Facturas.Forms;
using Comun.Odontograma.Auxiliar;
using Comun.PlantillasWord.Auxiliar;
using DevExpress.XtraEditors;
using Modelo.Auxiliar;
using Modelo.Auxiliar.HistorialCampos;
using Modelo.Conversores;
using Modelo.Entidades;
using Modelo.Entidades.Generic;
using Modelo.Logs;
using Modelo.Servicios.ServicioClientes;
using Modelo.Servicios.ServicioContabilidad;
using Modelo.Servicios.ServicioFacturacion;
using Modelo.Servicios.ServicioHistorial;
using Modelo.Servicios.ServicioRemesas;
using Modelo.Tuplas;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Comun.Facturas.Clases
{
    /// <summary>
    /// Instance methods depend on the ContextoUsu given to the constructor; static members take
    /// instancia and numEmpresa explicitly and can be called without an instance.
    /// </summary>
    public class AuxCobros
    {
        /// <summary>
        /// These four properties read through contexto on every access, so they reflect the context
        /// object's current company, operator and configuration rather than values captured when
        /// the instance was built.
        /// </summary>
        private string _instancia => contexto.instancia;
        private int _numEmpresa => contexto.numEmpresa;
        private Operador _operador => contexto.operador;
        private config _configuracion => contexto.configuracion;
        private readonly bool _esPeriodica = false;
        private Modelo.Contexto.ContextoUsu contexto;
        private clientes _cliente;
        /// <summary>
        /// contexto must not be null, since every instance member reaches the services through it;
        /// the other two arguments are only stored.
        /// </summary>
        public AuxCobros(Modelo.Contexto.ContextoUsu contexto, bool esPeriodica = false, clientes cli = null)
        {
            this.contexto = contexto;
            _esPeriodica = esPeriodica;
            _cliente = cli;
        }

        #region Alta de cobro
        /// <summary>
        /// Chooses one frmEditarPrevCobro constructor from the optional arguments supplied, then
        /// either shows it modally or saves it silently. Returns the form's PrevCobro when the
        /// dialog ends with OK or when saving without a form, and null when the user does not
        /// accept. Every constructor receives DateTime.Today.Year as the year.
        /// </summary>
        public prevcobros Alta(clientes cliente, frmEditarPrevCobro.FormaCobroCambiadaHandler cambiadaHandler, IFactura factura = null, bool esPeriodica = false, int inumexp = -1, int iyear = -1, IActuacion actuacion = null, List<segodont> listaodont = null, decimal? precio = null, bool? entregaCuenta = null, bool esAgenda = false, bool clifactu = false, int icodcliAseguradora = -1, decimal? maximo = null, bool pendiente = false, string formaCobro = null, bool mostrarFormulario = true, oporcli oportunidad = null)
        {
            frmEditarPrevCobro formCobros = null;

            // Branch order sets precedence: a treatment list, entrega flag or maximum wins over an
            // actuación, which wins over an oportunidad; only when all are absent does the
            // client/invoice/expediente path run. For example AltaCobroTratamiento passes a list
            // plus a client code in inumexp and lands here, not in the expediente branch.
            if (listaodont != null || entregaCuenta != null || maximo != null)
                formCobros = new frmEditarPrevCobro(contexto, DateTime.Today.Year, inumexp, listaodont, precio, entregaCuenta, maximo);
            else if (actuacion != null)
                formCobros = new frmEditarPrevCobro(contexto, DateTime.Today.Year, actuacion, esAgenda, clifactu, icodcliAseguradora, pendiente, formaCobro);
            else if (oportunidad != null)
                formCobros = new frmEditarPrevCobro(contexto, DateTime.Today.Year, oportunidad, false, precio,pendiente, formaCobro);
            else
            {
                // Without the bill-to flag, an expediente number and year both above zero select
                // the expediente constructor; otherwise, and always when clifactu is true, the
                // client/invoice constructor receives clifactu so the form knows the bill-to
                // choice.
                if (clifactu == false)
                {
                    if (inumexp > 0 && iyear > 0)
                        formCobros = new frmEditarPrevCobro(contexto, DateTime.Today.Year, factura, inumexp, iyear, cliente, esPeriodica);
                    else
                        formCobros = new frmEditarPrevCobro(contexto, DateTime.Today.Year, cliente, factura, esPeriodica, false, clifactu);
                }
                else
                {
                    formCobros = new frmEditarPrevCobro(contexto, DateTime.Today.Year, cliente, factura, esPeriodica, false, clifactu);
                }
            }

            // Subscribed before the form is shown or saved, so payment method changes during
            // either path reach the caller; a null handler, as AltaCobroActuacion and the other
            // Alta helpers pass, adds nothing.
            formCobros.FormaCobroCambiada += cambiadaHandler;

            if (mostrarFormulario)
            {
                if (formCobros.ShowDialog() == DialogResult.OK)
                    return formCobros.PrevCobro;
            }
            else
            {
                // Silent mode: Guardar runs with the COMPROBAR_AUTO print option and the previsión
                // built from the constructor arguments is returned without user interaction, as
                // AltaCobroOportunidad requests.
                formCobros.Guardar(WordHelper.TipoImpresionCobro.COMPROBAR_AUTO);
                return formCobros.PrevCobro;
            }

            // Reached only when the dialog was shown and not accepted.
            return null;
        }
        #endregion

        #region Borrado de cobros
        /// <summary>
        /// Deletes a single previsión after two gates: the service check comprobarPrevisionCobro
        /// and the confirmation in SePuedeEliminarPrevCobros, which also decides whether its
        /// journal entries go. Returns true only when the delete call completes; a null previsión,
        /// a refused check or a cancelled dialog return false, and any exception is shown as a
        /// notice and returns false.
        /// </summary>
        public bool Eliminar(prevcobros prevision)
        {
            if (prevision == null) return false;
            try
            {
                bool eliminarAsientosDiario;
                // The && short-circuits, so no confirmation dialog appears when the service check
                // fails.
                if (Modelo.Factorias.Servicios.ServicioCobros.comprobarPrevisionCobro(_instancia, _numEmpresa, prevision) && SePuedeEliminarPrevCobros(prevision, out eliminarAsientosDiario))
                {
                    // eliminarAsientosDiario comes from the out parameter of the check above and
                    // maps to ModificarDiario.Diario or NoDiario.
                    Modelo.Factorias.Servicios.ServicioCobros.eliminarPrevisionCobro(_instancia, _numEmpresa, prevision, eliminarAsientosDiario ? ServicioContabilidad.ModificarDiario.Diario : ServicioContabilidad.ModificarDiario.NoDiario);
                    return true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("No se puede eliminar el cobro: " + ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return false;
        }

        /// <summary>
        /// Bulk delete of grid rows that each hold an id column. Returns true as soon as the user
        /// accepts the warning dialog, even when the deletion itself runs later inside the
        /// supervisor login callback; rows that fail PrevisionParaBorrado are skipped without
        /// notice.
        /// </summary>
        public bool EliminarPrevisionesBloque(List<DataRow> previsiones)
        {
            // A null list and an empty list are both treated as nothing to delete.
            if ((previsiones?.Count ?? 0) == 0)
                return false;

            bool eliminarAsientosDiario = false;
            // The dialog lists which rows will be skipped and offers a checkbox; its state, read
            // after OK, decides whether journal entries are removed for every row of the batch.
            using (frmMessageBoxAuxiliar frm = new frmMessageBoxAuxiliar("Eliminar Cobros", "Te recomendamos hacer una COPIA DE SEGURIDAD previa\n\nNo se eliminarán los Cobros con Forma de Cobro Recibo si están remesados" + "\n" + "No se eliminarán los Cobros de Factura Oficial con Marca de Cobro/Impagado" + "\n" + "Marque la casilla si quiere eliminar los asientos correspondientes en diario", SystemIcons.Information, MessageBoxButtons.OKCancel, null, 40))
            {
                try
                {
                    frm.TextoCheck = "Eliminar los asientos del diario";
                    frm.TieneFecha = false;
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        eliminarAsientosDiario = frm.CheckSeleccionado();

                        // When the configuration lets non-supervisors delete charges the batch
                        // runs at once; otherwise it runs only after frmLoginWelleTo reports a
                        // login, through a delegate that captures the list and the checkbox
                        // choice.
                        if (_configuracion.bNoSupervisorBorrarCobros)
                            EliminarPrevisionesEnBloque(previsiones, eliminarAsientosDiario);
                        else
                        {
                            frmLoginWelleTo.MostrarLogin(_instancia, _numEmpresa, delegate (object send, LoggedInEventArgs args)
                            {
                                EliminarPrevisionesEnBloque(previsiones, eliminarAsientosDiario);
                            }, true, _operador);
                        }
                        // The return value reflects the user's confirmation, not how many rows
                        // were removed.
                        return true;
                    }
                }
                finally
                {
                    if (frm != null)
                        frm.Dispose();
                }
            }

            return false;
        }

        /// <summary>
        /// Each row is reloaded from the database by id so the checks see the stored state rather
        /// than the grid's copy; a previsión that no longer exists gives null and is skipped by
        /// PrevisionParaBorrado.
        /// </summary>
        private void EliminarPrevisionesEnBloque(List<DataRow> previsiones, bool eliminarAsientosDiario)
        {
            foreach (DataRow fila in previsiones)
            {
                int idPrev = Convert.ToInt32(fila["id"]);
                prevcobros prev = Modelo.Factorias.Servicios.ServicioCobros.buscarPrevisionCobro(_instancia, _numEmpresa, idPrev, true);
                if (PrevisionParaBorrado(prev))
                    Modelo.Factorias.Servicios.ServicioCobros.eliminarPrevisionCobro(_instancia, _numEmpresa, prev, eliminarAsientosDiario ? ServicioContabilidad.ModificarDiario.Diario : ServicioContabilidad.ModificarDiario.NoDiario);
            }
        }

        /// <summary>
        /// Silent filter for bulk deletion: false for a null previsión, a charge or unpaid date in
        /// a period EsDiarioModificable rejects, a previsión inside a remitted receipt, or an
        /// official-invoice previsión (factura 1) marked charged or unpaid. No message is shown;
        /// pmens only receives the service text.
        /// </summary>
        private bool PrevisionParaBorrado(prevcobros prev)
        {
            if (prev == null)
                return false;

            string pmens = "";
            // Dates are checked whether or not the mark was posted to the journal, so a charged
            // previsión dated in a non-modifiable period is kept even without an entry.
            if (prev.fechacobro.HasValue && !Modelo.Factorias.Servicios.ServicioContabilidad.EsDiarioModificable(_instancia, _numEmpresa, prev.fechacobro.Value.Year, prev.fechacobro.Value, out pmens))
            {
                return false;
            }
            else if (prev.fechaimpagado.HasValue && !Modelo.Factorias.Servicios.ServicioContabilidad.EsDiarioModificable(_instancia, _numEmpresa, prev.fechaimpagado.Value.Year, prev.fechaimpagado.Value, out pmens))
            {
                return false;
            }
            else if (Modelo.Factorias.Servicios.ServicioCobros.previsionCobroPerteneceAReciboRemesado(_instancia, _numEmpresa, prev.id))
            {
                return false;
            }
            else if (prev.factura == 1 && prev.cobrado == 1)
                return false;
            else if (prev.factura == 1 && prev.impagado == 1)
                return false;

            return true;
        }

        /// <summary>
        /// Stricter companion to PrevisionParaBorrado for updates: any charge or unpaid date at
        /// all, a remitted receipt, or a link to an official invoice (1) or proforma (2) makes it
        /// non-updatable. Example: a previsión with factura 0, no dates and no remittance returns
        /// true.
        /// </summary>
        public bool PrevisionParaActualizacion(prevcobros prev)
        {
            if (prev == null)
                return false;
            if (prev.fechacobro.HasValue)
            {
                return false;
            }
            else if (prev.fechaimpagado.HasValue)
            {
                return false;
            }
            else if (Modelo.Factorias.Servicios.ServicioCobros.previsionCobroPerteneceAReciboRemesado(_instancia, _numEmpresa, prev.id))
            {
                return false;
            }
            else if (prev.factura == 1 || prev.factura == 2)
                return false;

            return true;
        }
        #endregion

        #region Modificar Prevision
        /// <summary>
        /// Opens the edit form for an existing previsión and returns true only when the user
        /// accepts it. A null previsión means it was deleted elsewhere; PrevisionEsEditable may ask
        /// whether journal entries should change and returns that choice in modificarDiario, which
        /// the form receives.
        /// </summary>
        public bool Modificar(prevcobros prevision, int ejercicio, frmEditarPrevCobro.FormaCobroCambiadaHandler cambiadaHandler, frmEditarPrevCobro.CobroCambiadoHandler cobrocambiadoHandler, IFactura factura = null)
        {
            if (prevision == null)
            {
                MessageBox.Show("No se ha encontrado el cobro. Es posible que otro usuario la haya eliminado.");
                return false;
            }
            else if (PrevisionEsEditable(prevision, out bool modificarDiario, out string emens))
            {
                // Only when the caller supplies an invoice is it replaced by a fresh copy loaded
                // from the previsión's own invoice keys, so the form edits against the stored
                // document; with a null argument the form gets null.
                if (factura != null)
                {
                    switch (prevision.factura)
                    {
                        // Official invoice (factura 1): looked up by year, number, sub-user and
                        // series, with missing keys becoming 0.
                        case 1:
                            factura = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerFactura(_instancia, _numEmpresa, prevision.yearfact ?? 0, prevision.inumfactura ?? 0, prevision.subusufact ?? 0, prevision.serie, false);
                            break;
                        case 2:
                            // Proforma (factura 2): tipoprof defaults to 1 when absent. Other
                            // factura values keep the invoice passed by the caller.
                            factura = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerProforma(_instancia, _numEmpresa, prevision.yearfact ?? 0, prevision.inumfactura ?? 0, prevision.subusufact ?? 0, prevision?.tipoprof ?? 1);
                            break;
                    }

                    // An invoice link whose document can no longer be found aborts the edit.
                    if ((prevision.factura == 1 || prevision.factura == 2) && factura == null)
                    {
                        MessageBox.Show("No se ha encontrado la factura. Es posible que otro usuario la haya eliminado.");
                        return false;
                    }
                }
                // ejercicio and modificarDiario pass straight to the form; both handlers are
                // attached before ShowDialog so they fire while editing.
                frmEditarPrevCobro formCobros = new frmEditarPrevCobro(contexto, ejercicio, factura, prevision, modificarDiario);
                formCobros.FormaCobroCambiada += cambiadaHandler;
                formCobros.CobroCambiado += cobrocambiadoHandler;
                return (formCobros.ShowDialog() == DialogResult.OK);
            }
            else
            {
                // emens stays null when the user just cancelled the journal dialog, so only real
                // restriction messages are shown.
                if (!string.IsNullOrEmpty(emens))
                    MessageBoxHelper.ShowInfo(emens);
                return false;
            }
        }

        /// <summary>
        /// Envia a cobrar la prevision seleccionada 
        /// </summary>
        /// <param name="prevision"></param>
        /// <param name="formacobro"></param>
        /// <param name="tipoFactura"></param>
        /// <param name="esCobroFactura"></param>
        /// <returns></returns>
        public bool Cobrar(prevcobros prevision, out bool formacobro, ClaseCuenta tipoFactura = ClaseCuenta.NoConstar, bool esCobroFactura = false)
        {
            // Toggles the charged state of one previsión. Expediente-origin previsiones, ones
            // inside a cash closing, and receipts not yet in a remittance are refused with a
            // message. An uncharged one opens frmCobrarPrevision; one with cobrado 1 is offered
            // removal of the charge mark. formacobro mirrors the return value: true when the state
            // changed.
            if (prevision != null)
            {
                // Comprobar que no esté asociada a una actuación
                string mens;
                if (!PrevisionSinRestriccion(prevision, out mens))
                {
                    MessageBoxHelper.ShowInfo(mens);
                    formacobro = false;
                    return false;
                }

                if (Modelo.Factorias.Servicios.ServicioCobros.previsionCobroPerteneceAReciboSinRemesar(_instancia, _numEmpresa, prevision.id))
                {
                    MessageBoxHelper.ShowInfo("No se puede cobrar el recibo porque no pertenece a una remesa.");
                    formacobro = false;
                    return false;
                }

                // A previsión counts as charged when the journal flag is S or cobrado is 1. When
                // only diariocobro is S and cobrado is not 1, neither branch acts and the method
                // returns false.
                if (prevision.diariocobro == "S" || prevision.cobrado == 1)
                {
                    // With impagado false, SePuedeEliminarCobroImpagadoPrevCobros asks about the
                    // charge mark and, if it was journaled, whether to remove its entries.
                    if (prevision.cobrado == 1 && SePuedeEliminarCobroImpagadoPrevCobros(prevision, false, false, out bool eliminarDiario))
                    {
                        Modelo.Factorias.Servicios.ServicioCobros.quitarMarcaDeCobroAPrevisionDeCobro(_instancia, _numEmpresa, prevision, eliminarDiario ? ServicioContabilidad.ModificarDiario.Diario : ServicioContabilidad.ModificarDiario.NoDiario);
                        formacobro = true;
                        return true;
                    }
                }
                else
                {
                    // The positional flags here are false, false, esCobroFactura; Impagado passes
                    // true in the first position and the bulk calls pass true in the second.
                    frmCobrarPrevision frmCobrar = new frmCobrarPrevision(_instancia, _numEmpresa, _operador, _configuracion, tipoFactura, prevision, false, false, esCobroFactura);
                    if (frmCobrar.ShowDialog() == DialogResult.OK)
                    {
                        formacobro = true;
                        return true;
                    }
                }
            }
            formacobro = false;
            return false;
        }

        /// <summary>
        /// Moves a previsión from its official invoice to another invoice chosen in
        /// frmSeleccionarFactura. Only client-origin previsiones with an expediente number above
        /// zero and full invoice keys on an official invoice (factura 1) qualify; anything else
        /// shows the requirement message. Every path returns false; success is reported only
        /// through the Traspasado message.
        /// </summary>
        public bool Traspasar(prevcobros prevision, facturas facturaorigen = null)
        {
            string pmens = null;
            if (prevision != null && prevision.origen == "cli" && prevision.inumexp != null && prevision.inumexp > 0 && prevision.yearfact != null && prevision.inumfactura != null && prevision.subusufact != null && prevision.factura != null && prevision.factura == 1)
            {
                bool bloqueado;
                // bloqueado is true when a journaled charge is dated in a period
                // EsDiarioModificable rejects; otherwise the same test decides on a journaled
                // unpaid mark. pmens then holds the service text shown to the user.
                if (prevision.cobrado != 1 || prevision.diariocobro != "S" || !prevision.fechacobro.HasValue || Modelo.Factorias.Servicios.ServicioContabilidad.EsDiarioModificable(_instancia, _numEmpresa, prevision.fechacobro.Value.Year, prevision.fechacobro.Value, out pmens))
                    bloqueado = prevision.impagado == 1 && prevision.diarioimpagado == "S" && prevision.fechaimpagado.HasValue && !Modelo.Factorias.Servicios.ServicioContabilidad.EsDiarioModificable(_instancia, _numEmpresa, prevision.fechaimpagado.Value.Year, prevision.fechaimpagado.Value, out pmens);
                else
                    bloqueado = true;

                if (bloqueado)
                {
                    MessageBoxHelper.ShowInfo(pmens);
                }
                else
                {
                    // The selection form lists invoices for prevision.inumexp, which for
                    // client-origin previsiones holds the client code, as CrearPrevision sets it.
                    frmSeleccionarFactura frmFacturas = new frmSeleccionarFactura(_instancia, _numEmpresa, prevision.inumexp.Value);
                    if (frmFacturas.ShowDialog() == DialogResult.OK)
                    {
                        if (frmFacturas.facturaSeleccionada != null)
                        {
                            IFactura facturaDestino = frmFacturas.facturaSeleccionada;

                            // The origin invoice is loaded only when the caller did not supply it.
                            if (facturaorigen == null)
                                facturaorigen = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerFactura(_instancia, _numEmpresa, prevision.yearfact.Value, prevision.inumfactura.Value, prevision.subusufact.Value, prevision.serie, true);

                            // The destination must be exactly a facturas instance; any other
                            // IFactura type selected is ignored without a message.
                            if (facturaorigen != null && facturaDestino.GetType() == typeof(facturas))
                            {
                                if (Modelo.Factorias.Servicios.ServicioCobros.TraspasarPrevCobrosAFactura(_instancia, _numEmpresa, prevision, facturaorigen, (facturas)facturaDestino))
                                {
                                    MessageBox.Show("Traspasado correctamente");
                                }
                            }
                        }
                    }
                }
            }
            else
                MessageBox.Show("Necesita asignar un cliente o facturar la previsión para realizar esta acción");

            return false;
        }

        /// <summary>
        /// Envia a impagado la previsión seleccionada
        /// </summary>
        /// <param name="prevision">previsión que se enviara a impagado</param>
        /// <param name="factura">si es una previsión asociada a factura se pasa la factura</param>
        /// <param name="configuracion">si es una previsión asociada a expediente se pasa la configuración</param>
        /// <param name="codsubusu">si es una previsión asociada a expediente se pasa el código del subusuario</param>
        /// <returns>devuelve true si se envia a impagado</returns>
        public bool Impagado(prevcobros prevision, IFactura factura = null, config configuracion = null, int? codsubusu = null)
        {
            // Marks one previsión as unpaid, or removes an existing unpaid mark. Returns true when
            // a mark is added through frmCobrarPrevision or removed after confirmation; any
            // exception is shown as a notice and gives false.
            if (prevision == null)
                return false;
            // Comprobar que no esté asociada a una actuación
            string mens;
            if (!PrevisionSinRestriccion(prevision, out mens))
            {
                MessageBoxHelper.ShowInfo(mens);
                return false;
            }

            try
            {
                // The invoice class is passed to the form; without an invoice it is NoConstar.
                ClaseCuenta tipocuenta = factura != null ? factura.ClaseCuenta : ClaseCuenta.NoConstar;

                if (prevision.impagado == 1)
                {
                    // Receipts get their own wording and dialog type; the removal follows the
                    // user's journal choice.
                    if (SePuedeEliminarCobroImpagadoPrevCobros(prevision, true, Modelo.Factorias.Servicios.ServicioFacturacion.EsFormaCobroRecibo(prevision.formapago), out bool eliminarDiario))
                    {
                        Modelo.Factorias.Servicios.ServicioCobros.quitarMarcaDeImpagadoAPrevisionDeCobro(_instancia, _numEmpresa, prevision, eliminarDiario ? ServicioContabilidad.ModificarDiario.Diario : ServicioContabilidad.ModificarDiario.NoDiario);
                        return true;
                    }
                }
                else
                {
                    // Comprobar que no estén asociadas a una actuación
                    Modelo.Factorias.Servicios.ServicioCobros.ComprobarImpagado(_instancia, _numEmpresa, prevision);
                    // The question names a receipt when formapago equals the Recibo enum name, and
                    // a previsión otherwise.
                    string mensmarcaimpagado = prevision.formapago == Modelo.Entidades.fFormaPago.Recibo.ToString() ? "¿Deseas marcar como impagado el recibo?" : "¿Deseas marcar como impagada la previsión?";
                    if (MessageBox.Show(mensmarcaimpagado, "Confirmar Impagado", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // The true flag in the first position opens frmCobrarPrevision in its
                        // unpaid mode.
                        frmCobrarPrevision frmCobrar = new frmCobrarPrevision(_instancia, _numEmpresa, _operador, _configuracion, tipocuenta, prevision, true);
                        if (frmCobrar.ShowDialog() == DialogResult.OK)
                        {
                            // After an accepted unpaid mark on a previsión with an
                            // expediente/client number, an automatic Marcado_no_cobrado actuación
                            // is created with the configuration and sub-user passed in, sub-user 0
                            // when absent.
                            if (prevision.inumexp != null)
                            {
                                ActuaciAutomaticaAux ahr = new ActuaciAutomaticaAux(_instancia, _numEmpresa, configuracion, codsubusu ?? 0, ActuaciAutomaticaAux.TipoActuaciAuto.Marcado_no_cobrado);
                                ahr.CrearActuacionAutomatica(prevision.inumexp.Value);
                            }
                            return true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("No se puede marcar el impagado: " + ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return false;
        }

        /// <summary>
        /// Envia una previsión de cobro a impagado o no cobrado
        /// </summary>
        public bool Retroceder(prevcobros prevision, IFactura factura = null, config configuracion = null, int? codsubusu = null)
        {
            // Same flow as Impagado, but opens frmCobrarPrevision with its last flag set and asks
            // to step the previsión back rather than mark it unpaid; no automatic actuación is
            // created. An existing unpaid mark is removed exactly as Impagado removes it.
            if (prevision == null)
                return false;
            // Comprobar que no esté asociada a una actuación
            string mens;
            if (!PrevisionSinRestriccion(prevision, out mens))
            {
                MessageBoxHelper.ShowInfo(mens);
                return false;
            }

            try
            {
                ClaseCuenta tipocuenta = factura != null ? factura.ClaseCuenta : ClaseCuenta.NoConstar;

                if (prevision.impagado == 1)
                {
                    if (SePuedeEliminarCobroImpagadoPrevCobros(prevision, true, Modelo.Factorias.Servicios.ServicioFacturacion.EsFormaCobroRecibo(prevision.formapago), out bool eliminarDiario))
                    {
                        Modelo.Factorias.Servicios.ServicioCobros.quitarMarcaDeImpagadoAPrevisionDeCobro(_instancia, _numEmpresa, prevision, eliminarDiario ? ServicioContabilidad.ModificarDiario.Diario : ServicioContabilidad.ModificarDiario.NoDiario);
                        return true;
                    }
                }
                else
                {
                    // Comprobar que no estén asociadas a una actuación
                    Modelo.Factorias.Servicios.ServicioCobros.ComprobarImpagado(_instancia, _numEmpresa, prevision);
                    // Wording again depends on whether formapago equals the Recibo name.
                    string mensmarcaimpagado = prevision.formapago == Modelo.Entidades.fFormaPago.Recibo.ToString() ? "¿Deseas retroceder el recibo?" : "¿Deseas retroceder la previsión?";
                    if (MessageBox.Show(mensmarcaimpagado, "Confirmar Retrocesión", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        frmCobrarPrevision frmCobrar = new frmCobrarPrevision(_instancia, _numEmpresa, _operador, _configuracion, tipocuenta, prevision, true, false, false, true);
                        if (frmCobrar.ShowDialog() == DialogResult.OK)
                            return true;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("No se puede marcar el impagado: " + ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return false;
        }

        /// <summary>
        /// Marks a list of remitted receipts as definitively lost on the date chosen in frmCobrarPrevision.
        /// Returns true only when at least one row was processed.
        /// </summary>
        public bool RetrocederEnBloque(List<DataRow> filas, config configuracion = null, int? codsubusu = null)
        {
            // numRetroceder is the number of rows received, used only in the final count message;
            // filas must not be null.
            int numRetroceder = filas.Count;
            int retrocedidas = 0;

            // The form opens without a previsión, in bulk mode, only to collect the date; when no
            // configuration is passed the context's is given to the form.
            using (frmCobrarPrevision form = new frmCobrarPrevision(_instancia, _numEmpresa, _operador, configuracion ?? contexto.configuracion, ClaseCuenta.NoConstar, null, false, true, false, true))
            {
                form.ShowDialog();
                if (form.DialogResult != DialogResult.OK)
                    return false;

                // One date, chosen once, is applied to every row.
                DateTime fecha = form.getFecha();

                string textoBase = ("Generando cobros." + System.Environment.NewLine + "Espere por favor ...");
                using (ProgressForm pform = new ProgressForm(string.Empty))
                {
                    pform.DoWork += new ProgressForm.DoWorkEventHandler((f, e) =>
                    {
                        // The loop runs inside the ProgressForm worker; each row is reloaded by id
                        // and counted in retrocedidas only when ImpagadoPrevision is reached.
                        foreach (DataRow row in filas)
                        {
                            f.SetProgress(textoBase, false);
                            int idPrev = Convert.ToInt32(row["id"]);
                            prevcobros previsionOrigen = Modelo.Factorias.Servicios.ServicioCobros.buscarPrevisionCobro(_instancia, _numEmpresa, idPrev, true);
                            if (previsionOrigen != null)
                            {
                                // Skipped: previsiones already unpaid, official-invoice ones with
                                // an invoice number and a year above zero that are not charged,
                                // and receipts not in a remittance.
                                if (previsionOrigen.impagado == 1 || (previsionOrigen.factura == 1 && previsionOrigen.inumfactura != null && previsionOrigen.yearfact > 0 && previsionOrigen.cobrado != 1) || Modelo.Factorias.Servicios.ServicioCobros.previsionCobroPerteneceAReciboSinRemesar(_instancia, _numEmpresa, previsionOrigen.id))
                                    continue;

                                var linerem = Modelo.Factorias.Servicios.ServicioRemesas.buscarLineremeDePrevcobro(_instancia, _numEmpresa, previsionOrigen.id);
                                // A remittance line is required, and a line already Retrocedido
                                // with Perdido definitivo is passed over, so running the batch
                                // again on the same rows changes nothing.
                                if (linerem == null || (linerem.tipologiarecibo == "Retrocedido" && linerem.tipoimpago == "Perdido definitivo"))
                                    continue;

                                // The concept uses the receipt number from the remittance line,
                                // read through IRecibo.
                                string concepto = String.Format("Retroceder Recibo: {0}", ((IRecibo)linerem).nrecibo);
                                // The unpaid data carries the whole previsión total (0 when null)
                                // against the account it was charged to, with comprobarimpagado
                                // false.
                                Modelo.Servicios.ServicioCobros.ServicioCobros.PrevcobrosImpagado datosImpagadoPrevcobros = new Modelo.Servicios.ServicioCobros.ServicioCobros.PrevcobrosImpagado
                                {
                                    fechaimpagado = fecha,
                                    importeimpagado = previsionOrigen.total ?? 0,
                                    ctacajbanimpagado = previsionOrigen.ctacobrado,
                                    conceptoimpagado = concepto,
                                    comprobarimpagado = false,
                                    tipoimpago = "Perdido definitivo"
                                };
                                // The definitive-loss fields are set on the entity before
                                // ImpagadoPrevision receives it, mirroring the date, concept and
                                // amount of the unpaid data; the amount is converted to double for
                                // importeimpdef.
                                previsionOrigen.impdef = 1;
                                previsionOrigen.fechaimpdef = datosImpagadoPrevcobros.fechaimpagado;
                                previsionOrigen.conceptoimpdef = concepto;
                                previsionOrigen.importeimpdef = Convert.ToDouble(datosImpagadoPrevcobros.importeimpagado);

                                Modelo.Factorias.Servicios.ServicioCobros.ImpagadoPrevision(_instancia, _numEmpresa, configuracion, previsionOrigen, datosImpagadoPrevcobros);

                                retrocedidas++;
                            }
                        }
                    });

                    // Abort means the worker failed; its error is shown and false returned, even
                    // if some rows were already processed.
                    if (pform.ShowDialog() == DialogResult.Abort)
                    {
                        pform.ShowErrorMessage();
                        return false;
                    }
                    else
                    {
                        // Example: 5 rows with 2 skipped show 'Se han retrocedido 3 cobros de los
                        // 5 seleccionados' and return true; none processed returns false.
                        Comun.Auxiliar.MessageBoxHelper.ShowInfo(string.Format("Se han retrocedido {0} cobros de los {1} seleccionados", retrocedidas, numRetroceder));
                        if (retrocedidas > 0)
                            return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Posts the charge and/or unpaid mark of one previsión to the journal through
        /// EnviarPrevisionCobroADiario and returns in numeroApun the entry count the service
        /// reports. Expediente previsiones are refused; mostrarmensaje and preguntar let callers
        /// suppress the refusal notice, the confirmation and the result message.
        /// </summary>
        public bool EnviarADiario(prevcobros prevision, out int numeroApun, bool mostrarmensaje = true, bool preguntar = true)
        {
            numeroApun = 0;
            string emens;
            if (EsPrevisionExpediente(prevision, out emens))
            {
                if (mostrarmensaje)
                    MessageBox.Show("No se puede enviar a diario, es una previsión de expediente.");
                return false;
            }
            else if (prevision == null || (preguntar && MessageBox.Show("¿Deseas enviar el cobro y/o impagado de la previsión al diario?", "Confirmar", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes))
                return false;
            else
            {
                string mens = "";
                // Any service message is placed before the entry count on its own line, for
                // example a service text followed by 'Se han generado 2 apuntes en el diario'.
                int numero = Modelo.Factorias.Servicios.ServicioContabilidad.EnviarPrevisionCobroADiario(_instancia, _numEmpresa, prevision, out mens, false);
                if (!string.IsNullOrEmpty(mens))
                    mens += "\n";
                mens = mens + "Se han generado " + numero.ToString() + " apuntes en el diario";
                if (mostrarmensaje)
                    MessageBox.Show(mens, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                numeroApun = numero;
                return true;
            }
        }

        /// <summary>
        /// Creates a previsión for an actuación after SePuedeCobrarActuacion confirms it is not
        /// already charged, invoiced, charged to an insurer, in a bono or linked to an account.
        /// imprimirPlantilla is always returned empty; mensaje holds the refusal text.
        /// </summary>
        public prevcobros AltaCobroActuacion(segcli actuacion, clientes cliente, out string mensaje, out string imprimirPlantilla, bool esAgenda, bool clifactu = false, int icodcliAseguradora = -1, bool pendiente = false, string formaCobro = null, bool mostrarFormulario = true)
        {
            imprimirPlantilla = "";
            mensaje = "";
            if (!SePuedeCobrarActuacion(_instancia, _numEmpresa, actuacion, out mensaje))
            {
                MessageBoxHelper.ShowInfo(mensaje);
                return null;
            }
            else
            {
                // Only actuación-related arguments are set, so Alta takes its actuación branch;
                // the segcli travels as IActuacion.
                prevcobros prev = Alta(null, null, null, false, -1, -1, actuacion, null, null, null, esAgenda, clifactu, icodcliAseguradora, null, pendiente, formaCobro, mostrarFormulario);
                return prev;
            }
        }

        /// <summary>
        /// Creates and saves, without showing the form, a pending card previsión for an
        /// oportunidad: its client code travels as inumexp and its total sale as the price. Alta
        /// reaches the oportunidad branch because no treatment list, entrega flag, maximum or
        /// actuación is given.
        /// </summary>
        public prevcobros AltaCobroOportunidad(oporcli oportunidad)
        {
            bool esfactura = false;
            int paciente = ((IOpor)oportunidad).icodcli;
            int inumactuacion = -1;
            return Alta(null, null, null, esfactura, paciente, inumactuacion, null, null, (decimal?)oportunidad.ftotalventa,null, false,false,-1,null,true,"Tarjeta",false,oportunidad);
        }

        /// <summary>
        /// Creates a previsión for one odontogram treatment through Alta's treatment-list branch
        /// and returns whether one was created. A null treatment or one without a client code
        /// creates nothing.
        /// </summary>
        public bool AltaCobroTratamiento(segodont odont, decimal? precio, bool entregaCuenta, decimal? maximo = null)
        {
            bool creada=false;
            List<segodont> odonts = new List<segodont>();
            if (odont != null)
                odonts.Add(odont);

            if (odont != null && odont.icodcli.HasValue)
            {
                prevcobros prev = Alta(null, null, null, false, odont.icodcli.Value, -1, null, odonts, precio, entregaCuenta, false, false, -1, maximo, false,null,true,null);
                if (prev != null)
                {
                    creada = true;
                    // For a normal charge (not a payment on account) with a positive maximum, the
                    // first line of the new previsión is linked to the treatment by
                    // cobrarTratamiento. A null maximum makes the lifted comparison false, so
                    // nothing is linked.
                    if(!entregaCuenta && maximo > 0)
                    {
                        var idlinea = Modelo.Factorias.Servicios.ServicioCobros.obtenerListaLineasPrevisionCobro(_instancia, _numEmpresa, prev.id).First().id;
                        Modelo.Factorias.Servicios.ServicioCobrosTratamientos.cobrarTratamiento(_instancia, _numEmpresa, odont, idlinea);
                    }
                }
            }
            return creada;
        }

        /// <summary>
        /// Asks through DatosCobroPadre whether to charge the linked bill-to client and opens the
        /// creation form with that answer; the created previsión is not returned.
        /// </summary>
        public void AltaCobroFicha(clientes cliente, bool periodica)
        {
            cobraralcliente datosPadre = DatosCobroPadre(cliente);
            prevcobros prev = Alta(cliente, null, null, periodica, -1, -1, null, null, null,null, false, datosPadre.clifactu);
        }

        /// <summary>
        /// The bulk form receives the selected clients and the year
        /// obtenerUltimoEjercicioDisponible returns for the current year.
        /// </summary>
        public void AltaCobroEnBloqueFicha(List<TuplaExpFichero> listaIcodcliSeleccionados, bool periodica, ServicioClientes.tipoCliente tipo)
        {
            int ejercicio = Modelo.Factorias.Servicios.ServicioComun.obtenerUltimoEjercicioDisponible(_instancia, _numEmpresa, DateTime.Today.Year);

            using (frmEditarPrevCobro formCobros = new frmEditarPrevCobro(contexto, ejercicio, listaIcodcliSeleccionados, tipo, periodica, true))
            {
                formCobros.ShowDialog();
            }
        }

        /// <summary>
        /// Opens the creation form for one modality line of a client's enrolment file; nothing
        /// happens when the client is not found.
        /// </summary>
        public void AltaCobroModalidad(int icodcli, int inumexpalum, int iyearexpalum, int lineaexpalum, Cursor cursorventana)
        {
            clientes paciente = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(_instancia, _numEmpresa, icodcli, true);
            if (paciente != null)
            {
                int ejercicio = Modelo.Factorias.Servicios.ServicioComun.obtenerUltimoEjercicioDisponible(_instancia, _numEmpresa, DateTime.Now.Year);
                AuxCobros.cobraralcliente datosPadre = DatosCobroPadre(paciente);
                // DatosCobroPadre returns the linked bill-to client even when the user declines;
                // on a decline the client itself is used instead, so the form bills the linked
                // client only after a Yes.
                if (!datosPadre.clifactu)
                    datosPadre.clienteAFacturar = paciente;

                using (frmEditarPrevCobro formCobros = new frmEditarPrevCobro(contexto, ejercicio, inumexpalum, iyearexpalum, lineaexpalum, datosPadre.clienteAFacturar, datosPadre.clifactu, paciente))
                {
                    formCobros.CargarDatosModalidad(inumexpalum, iyearexpalum, lineaexpalum);
                    cursorventana = Cursors.Arrow;
                    formCobros.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Looks up the client marked to receive invoices for cliorigen and, when one exists, asks
        /// whether to create the charge on that client's file. clifactu is true only on a Yes;
        /// clienteAFacturar is filled whenever a bill-to client exists and is null otherwise.
        /// </summary>
        public cobraralcliente DatosCobroPadre(clientes cliorigen)
        {
            DialogResult resultado;
            bool cliAFactura = false;
            clientes clienteAFacturar = Modelo.Factorias.Servicios.ServicioClientes.BuscarClienteAFacturar(_instancia, _numEmpresa, cliorigen.icodcli);
            if (clienteAFacturar != null)
            {
                var palabraparentesco = Modelo.Factorias.Servicios.ServicioClientes.ObtenerTipoCliente(_instancia, _numEmpresa, cliorigen.icodcli);
                string etiquetatipo = AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(palabraparentesco, false);
                // When no label is configured for the client type, a fixed word is chosen by
                // program version: alumno for the training and driving-school versions, paciente
                // for the dental one; other versions keep the empty label.
                if (string.IsNullOrEmpty(etiquetatipo))
                {
                    if (Modelo.Configuracion.ObtenerConfiguracion.versionPrograma == Modelo.Configuracion.ObtenerConfiguracion.version.CRMformacion || Modelo.Configuracion.ObtenerConfiguracion.versionPrograma == Modelo.Configuracion.ObtenerConfiguracion.version.autoescuela)
                        etiquetatipo = "alumno";
                    else if (Modelo.Configuracion.ObtenerConfiguracion.versionPrograma == Modelo.Configuracion.ObtenerConfiguracion.version.CRModontólogos)
                        etiquetatipo = "paciente";
                }
                resultado = MessageBox.Show(string.Format("Este {0} tiene un cliente asociado con marca de Facturar.", etiquetatipo) + Environment.NewLine + "¿Desea crear el cobro en la ficha del cliente?", "Aviso", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (resultado == System.Windows.Forms.DialogResult.Yes)
                    cliAFactura = true;
            }
            cobraralcliente datos = new cobraralcliente();
            datos.clifactu = cliAFactura;
            datos.clienteAFacturar = clienteAFacturar;
            return datos;
        }

        #endregion

        #region Copiar cobros 
        /// <summary>
        /// Método que copia el cobro al próximo período que registra, que preferiblemente será año, 
        /// pudiendo haber distintos tipos de periocidad de cobros dependiendo de la función que llame a este método.
        /// </summary>
        /// <param name="prevision"></param>
        public bool CopiarPrevisionAno(prevcobros prevision, int ano)
        {
            // Thin wrapper: the copying rules, including how ano is applied, live in
            // ServicioCobros.CopiarPrevCobro.
            return Modelo.Factorias.Servicios.ServicioCobros.CopiarPrevCobro(_instancia, _numEmpresa, prevision, ano);
        }

        /// <summary>
        /// Delegates to CopiarPrevCobroPeriodo with the current configuration, passing periodicity,
        /// start, due and end dates and numMesesOtro unchanged.
        /// </summary>
        public bool CopiarPrevisionPeriodo(prevcobros prevision, expModalidadesCobro.PeriodicidadesCobros periodicidad, DateTime fechaCobro, DateTime fechaVencimiento, DateTime fechaHasta, int numMesesOtro)
        {
            return Modelo.Factorias.Servicios.ServicioCobros.CopiarPrevCobroPeriodo(_instancia, _numEmpresa, _configuracion, prevision, periodicidad, fechaCobro, fechaVencimiento, fechaHasta, numMesesOtro);

        }
        #endregion

        #region Métodos estáticos
        /// <summary>
        /// Builds a charge description from treatments: one treatment gives its own description,
        /// several give 'Cobro Tratamientos', none gives the client's name, and none without a
        /// client gives an empty string. listaodont must not be null.
        /// </summary>
        public static string ObtenerDescripcionCobroDesdeSegodont(List<segodont> listaodont, clientes cli)
        {
            if (listaodont.Count == 1)
            {
                segodont Dont = listaodont.First();
                return Dont.descripcion;
            }
            else if (listaodont.Count > 1)
                return "Cobro Tratamientos";
            else if (cli != null)
                return cli.snombrecli;
            return "";
        }

        /// <summary>
        /// Returns the odontogram type shared by every treatment in the list, or an empty string
        /// when the list is empty or types differ. Example: types A, A, A give A; A, B give an
        /// empty string.
        /// </summary>
        public static string ObtenerTipoOdontogramaDesdeSegodont(List<segodont> listaodont)
        {
            if (listaodont.Count > 0)
            {
                var primero = listaodont.First();

                if (listaodont.AsEnumerable().All(x => x.tipoOdontograma == primero.tipoOdontograma))
                    return primero.tipoOdontograma;
            }
            return "";
        }

        /// <summary>
        /// Validates and charges one odontogram treatment. tipo drives the path: Entrega skips
        /// every treatment check, Parcial requires a positive price and bypasses the selection
        /// form, FacturaTratamiento charges with an invoice, other values charge normally. Each
        /// refusal shows a message; the result is cancel, error, ok or whatever realizarCobro
        /// reports.
        /// </summary>
        public static GestorCobros.TiposResultado CobrarTratamientos(Modelo.Contexto.ContextoUsu contexto, segodont dont, string tipo, odontograma odontograma,clientes paciente)
        {
            decimal porCobrar;
            GestorCobros.TiposResultado resultado;

            // A missing treatment is accepted only for a payment on account (Entrega).
            if (dont == null && tipo != "Entrega")
            {
                MessageBox.Show("Debe seleccionar algún elemento a cobrar.", "Cobro vacío", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return GestorCobros.TiposResultado.cancel;
            }
            else
            {
                if (tipo != "Entrega")
                {
                    try
                    {
                        // The treatment must exist as an actuación in the client's history; the
                        // Value reads throw when client, date or line are missing, and the catch
                        // turns that into the not-in-history error.
                        var segc = Modelo.Factorias.Servicios.ServicioHistorial.buscarActuacionCliente(contexto.instancia, contexto.numEmpresa, dont.icodcli.Value, dont.dfechaact.Value, dont.linea.Value);

                        if (segc == null)
                        {
                            MessageBox.Show("El Tratamiento selecionado no se puede cobrar", "Error", MessageBoxButtons.OK, MessageBoxIcon.Information);

                            return GestorCobros.TiposResultado.error;
                        }
                        else
                        {
                            // Treatments flagged bcobrotratamiento are charged from the history
                            // screen, not from here.
                            if (segc.bcobrotratamiento == true)
                            {
                                MessageBox.Show("Para cobrar este tratamiento debe acudir al Historial del paciente", "Error", MessageBoxButtons.OK, MessageBoxIcon.Information);

                                return GestorCobros.TiposResultado.error;
                            }
                        }
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("Este Tratamiento No se puede cobrar porque no esta asociado al Historial", "Error", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        return GestorCobros.TiposResultado.error;
                    }
                }

                if (dont != null && dont.importe <= 0 && (tipo == "Parcial" && tipo != "Entrega"))
                {
                    MessageBox.Show("El Precio del Tratamiento debe ser mayor a 0", "Error", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    return GestorCobros.TiposResultado.cancel;
                }

                porCobrar = 0;
                // porCobrar is the pending amount from ComprobarTratamiento; per the messages
                // below, -1 means the no-charge mark and 0 means nothing left to charge.
                if (tipo != "Entrega")
                    porCobrar = Modelo.Factorias.Servicios.ServicioCobrosTratamientos.ComprobarTratamiento(contexto.instancia, contexto.numEmpresa, dont.icodcli.Value, dont);

                if (porCobrar == -1 && tipo != "Entrega")
                {
                    MessageBox.Show("El tratamiento seleccionado tiene marca de No Cobrar", "Error", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    return GestorCobros.TiposResultado.cancel;
                }
                if (porCobrar == 0 && tipo != "Entrega")
                {
                    bool controlar = true;
                    // A zero-price treatment with no charged, invoiced or insurer-charged totals
                    // recorded is not treated as already charged: the user is asked to confirm
                    // charging 0 and, on OK, the already-charged refusal is skipped.
                    if (dont.importe == null || dont.importe == 0)
                    {
                        var campos = Modelo.Factorias.FactoriaDAOs.CobrosTratamientosDaoSqlServer.ComprobarTratamiento(contexto.instancia, contexto.numEmpresa, dont.id);
                        if (campos != null && campos.Rows.Count > 0)
                        {
                            object tc = campos.Rows[0]["totalcobrado"];
                            object tf = campos.Rows[0]["totalfacturado"];
                            object tm = campos.Rows[0]["totalcobradomutua"];

                            if ((tc == null || tc == DBNull.Value) && (tf == null || tf == DBNull.Value) && (tm == null || tm == DBNull.Value))
                            {
                                controlar = false;
                                string str = "Se va a cobrar un tratamiento con importe 0." + Environment.NewLine + "¿Desea continuar?";
                                var confirmacion = MessageBox.Show(str, "Aviso", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                                if (confirmacion != DialogResult.OK)
                                    return GestorCobros.TiposResultado.cancel;
                            }
                        }
                    }
                    if (controlar)
                    {
                        MessageBox.Show("El Tratamiento ya se ha cobrado", "Error", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        return GestorCobros.TiposResultado.cancel;
                    }
                }

                // errorcreadoparcial is the result left when invoice creation returns
                // SELECT_SERIE, since those branches do nothing.
                resultado = GestorCobros.TiposResultado.errorcreadoparcial;
                // With the select-actuaciones setting on and a whole-treatment charge,
                // frmPresupuestar in Cobro mode lets the user pick several actuaciones; otherwise
                // only the given treatment is charged.
                if (contexto.configuracion.bverselecactus && tipo != "Parcial" && tipo != "Entrega")
                {
                    using (Comun.Odontograma.frmPresupuestar proc = new Comun.Odontograma.frmPresupuestar(contexto, odontograma, false, dont))
                    {
                        proc.Cobro = true;
                        if (proc.ShowDialog() != DialogResult.OK)
                            return GestorCobros.TiposResultado.cancel;

                        List<segodont> listActu = proc.ListadoActuaciones;

                        if (listActu.Count == 0)
                        {
                            MessageBox.Show("Debe seleccionar algún elemento a cobrar.", "Cobro vacío", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                            return GestorCobros.TiposResultado.cancel;
                        }

                        if (tipo == "FacturaTratamiento")
                        {
                            ModelResult resFac = Comun.Odontograma.Auxiliar.GestorCobros.realizarCobroConFactura(listActu, tipo, paciente);
                            if (resFac == ModelResult.OK)
                                resultado = GestorCobros.TiposResultado.ok;
                            else if (resFac == ModelResult.SELECT_SERIE)
                            {
                            }
                            else
                            {
                                if (resFac == ModelResult.MAX_FACT_SERIE)
                                    MessageBox.Show("No se puede crear la factura. Revise el contador de facturas", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                else
                                    MessageBox.Show("No se puede crear la factura." + ModelError.GetErrorInfo(resFac), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                                // An invoice failure after multi-selection returns error, while
                                // the same failure on the single-treatment path below returns
                                // cancel.
                                return GestorCobros.TiposResultado.error;
                            }
                        }
                        else
                        {
                            resultado = GestorCobros.realizarCobro(listActu, tipo, paciente);
                        }
                    }
                }
                else
                {
                    if (tipo == "FacturaTratamiento")
                    {
                        ModelResult resFac = Comun.Odontograma.Auxiliar.GestorCobros.realizarCobroConFactura(dont, tipo, paciente);
                        if (resFac == ModelResult.OK)
                            resultado = GestorCobros.TiposResultado.ok;
                        else if (resFac == ModelResult.SELECT_SERIE)
                        {
                        }
                        else
                        {
                            if (resFac == ModelResult.MAX_FACT_SERIE)
                                MessageBox.Show("No se puede crear la factura. Revise el contador de facturas", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            else
                                MessageBox.Show("No se puede crear la factura." + ModelError.GetErrorInfo(resFac), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                            return GestorCobros.TiposResultado.cancel;
                        }
                    }
                    else
                    {
                        // The single-treatment charge also receives the pending amount computed
                        // above.
                        resultado = Comun.Odontograma.Auxiliar.GestorCobros.realizarCobro(dont, tipo, porCobrar, paciente);
                    }
                }

                return resultado;
            }
        }

        /// <summary>
        /// Charges treatments chosen from the patient's latest odontogram with tipo Tratamiento.
        /// Returns error when the patient has no odontogram or it cannot be loaded, ok when the
        /// selection dialog is cancelled, and otherwise the result of realizarCobro. The patient
        /// must exist, since its code is read directly.
        /// </summary>
        public static GestorCobros.TiposResultado CobrarTratamientos(Modelo.Contexto.ContextoUsu contexto, int numEmpresa, int idPaciente)
        {
            string tipo = "Tratamiento";
            GestorCobros.TiposResultado resultado = GestorCobros.TiposResultado.ok;

            clientes paciente = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(contexto.instancia, numEmpresa, idPaciente, true);

            // -1 from buscarUltimoOdontograma means the patient has none.
            int odontograma = Modelo.Factorias.Servicios.ServicioOdontogramas.buscarUltimoOdontograma(contexto.instancia, numEmpresa, paciente.icodcli);

            if (odontograma == -1)
            {
                resultado = GestorCobros.TiposResultado.error;
                MessageBoxHelper.ShowWarning("El paciente seleccionado no tiene odontograma");
            }
            else
            {
                Modelo.Entidades.odontograma odonto = Modelo.Factorias.Servicios.ServicioOdontogramas.buscarOdontograma(contexto.instancia, numEmpresa, odontograma);
                if (odonto == null)
                {
                    resultado = GestorCobros.TiposResultado.error;
                    MessageBoxHelper.ShowWarning("No se encuentra el odontograma asociado al paciente");
                }
                else
                {
                    using (Comun.Odontograma.frmPresupuestar proc = new Comun.Odontograma.frmPresupuestar(contexto, odonto, numEmpresa, true))
                    {
                        proc.Cobro = true;
                        if (proc.ShowDialog() == DialogResult.OK)
                        {
                            List<segodont> listActu = proc.ListadoActuaciones;

                            resultado = GestorCobros.realizarCobro(listActu, tipo, paciente);
                        }
                    }
                }
            }

            return resultado;
        }
        #endregion

        #region Métodos privados

        /// <summary>
        /// Decides whether a charge mark (impagado false) or unpaid mark (impagado true) may be
        /// removed, and whether its journal entries go too. For a journaled mark,
        /// frmEliminarFactura asks with a dialog type chosen by mark and receipt, and removing
        /// entries also requires the mark's date to be in a modifiable period. Unjournaled marks
        /// only need a Yes.
        /// </summary>
        private bool SePuedeEliminarCobroImpagadoPrevCobros(prevcobros prevision, bool impagado, bool esrecibo, out bool eliminarDiario)
        {
            eliminarDiario = false;
            if ((!impagado && prevision.diariocobro == "S") || (impagado && prevision.diarioimpagado == "S"))
            {
                // Dialog type: charge removal uses BajaCobroPrevision, unpaid receipts
                // BajaImpagadoReciboPrevision, other unpaid marks BajaImpagadoPrevision.
                frmEliminarFactura.ETipo tipo = frmEliminarFactura.ETipo.BajaCobroPrevision;

                if (impagado && esrecibo)
                    tipo = frmEliminarFactura.ETipo.BajaImpagadoReciboPrevision;
                else if (impagado)
                    tipo = frmEliminarFactura.ETipo.BajaImpagadoPrevision;

                frmEliminarFactura frm = new frmEliminarFactura(contexto, tipo);

                if (frm.ShowDialog() != DialogResult.OK)
                    return false;

                eliminarDiario = frm.ModificarDiario;

                string emens = "";
                // Removing the journal entries requires the date of the mark removed, charge or
                // unpaid, in a modifiable period.
                if (eliminarDiario && ((!impagado && prevision.diariocobro == "S") || (impagado && prevision.diarioimpagado == "S")))
                {
                    // A missing date fails just as a non-modifiable period does, and the service
                    // text in emens is shown.
                    DateTime? fechaDiario = impagado ? prevision.fechaimpagado : prevision.fechacobro;
                    if (!fechaDiario.HasValue || !Modelo.Factorias.Servicios.ServicioContabilidad.EsDiarioModificable(_instancia, _numEmpresa, fechaDiario.Value.Year, fechaDiario.Value, out emens))
                    {
                        MessageBox.Show(emens, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }
                }
                return true;
            }
            else if (!impagado)
                return MessageBox.Show("La previsión está cobrada. ¿Deseas quitarle la marca de cobro?", "Aviso", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
            else
                return MessageBox.Show((esrecibo ? "El recibo ya ha sido impagado." : "La previsión ya ha sido impagada.") + "¿Desea eliminar la marca de impagado?", "Aviso", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        /// <summary>
        /// Confirms deletion of a previsión and decides whether its journal entries go. A
        /// commissions reminder is shown first without stopping the flow. Previsiones with a
        /// non-null factura other than 1 that carry a journaled charge or unpaid mark use
        /// frmEliminarFactura and, when entries are to be removed, need a modifiable date; all
        /// others use a plain confirmation.
        /// </summary>
        private bool SePuedeEliminarPrevCobros(prevcobros prevision, out bool eliminarDiario)
        {
            eliminarDiario = false;

            if (Modelo.Factorias.Servicios.ServicioCobros.TieneComisionesAsociadas(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, prevision.id))
                MessageBox.Show("Vas a eliminar el cobro. Recuerda revisar las Comisiones relacionadas", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);

            if (prevision.factura != null && prevision.factura != 1 && (prevision.diariocobro == "S" || prevision.diarioimpagado == "S"))
            {
                frmEliminarFactura frm = new frmEliminarFactura(contexto, frmEliminarFactura.ETipo.BajaPrevision);

                if (frm.ShowDialog() != DialogResult.OK)
                    return false;

                eliminarDiario = frm.ModificarDiario;

                string emens = "";
                // When both marks are journaled only the charge date is checked, because the
                // unpaid test is an else-if.
                if (eliminarDiario && prevision.diariocobro == "S")
                {
                    if (!prevision.fechacobro.HasValue || !Modelo.Factorias.Servicios.ServicioContabilidad.EsDiarioModificable(_instancia, _numEmpresa, prevision.fechacobro.Value.Year, prevision.fechacobro.Value, out emens))
                    {
                        MessageBox.Show(emens, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }
                }
                else if (eliminarDiario && prevision.diarioimpagado == "S")
                {
                    if (!prevision.fechaimpagado.HasValue || !Modelo.Factorias.Servicios.ServicioContabilidad.EsDiarioModificable(_instancia, _numEmpresa, prevision.fechaimpagado.Value.Year, prevision.fechaimpagado.Value, out emens))
                    {
                        MessageBox.Show(emens, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }
                }
                return true;
            }
            else
                return MessageBoxHelper.ConfirmarBajaConCheck("previsión", "Este");
        }

        /// <summary>
        /// Devuelve true si la previsión es editable o no presenta restricciones
        /// </summary>
        /// <returns></returns>
        private static bool PrevisionSinRestriccion(prevcobros prevision, out string error)
        {
            // Shared gate for charge and unpaid operations: expediente-origin previsiones and
            // those with a nonzero idcierrecajaCob are refused with a message in error. A null
            // cash-closing id counts as 0.
            error = null;
            if (EsPrevisionExpediente(prevision, out error))
                return false;

            if ((prevision.idcierrecajaCob ?? 0) != 0)
            {
                error = "El cobro está incluido en un cierre de caja. Por favor, genera un cobro negativo.";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Origin exp marks previsiones of expediente invoices; these return true together with a
        /// message so callers can refuse them.
        /// </summary>
        private static bool EsPrevisionExpediente(prevcobros prevision, out string error)
        {
            error = null;
            if (prevision.origen == "exp")
            {
                error = "No se pueden editar cobros de facturas de expedientes";
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Returns whether the edit form may open. modificarDiario starts true only for
        /// official-invoice previsiones when PGC accounting is on and automatic entries are
        /// enabled; for a journaled charge the user's answer in frmEliminarFactura replaces it.
        /// </summary>
        private bool PrevisionEsEditable(prevcobros prevision, out bool modificarDiario, out string error)
        {
            error = null;
            modificarDiario = prevision.factura == 1 && _configuracion.bverContPGC == 1 && _configuracion.bGenAsientosAuto != 0;

            if (!PrevisionSinRestriccion(prevision, out error))
                return false;

            if (prevision.diariocobro == "S")
            {
                frmEliminarFactura frm = new frmEliminarFactura(contexto, frmEliminarFactura.ETipo.Facturas);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    modificarDiario = frm.ModificarDiario;
                    // && binds tighter than ?:, so the period check runs only when the user chose
                    // to modify the journal and a charge date exists; otherwise editing is
                    // allowed.
                    return modificarDiario && prevision.fechacobro.HasValue ? Modelo.Factorias.Servicios.ServicioContabilidad.EsDiarioModificable(_instancia, _numEmpresa, prevision.fechacobro.Value.Year, prevision.fechacobro.Value, out error) : true;
                }
                else
                    return false;
            }
            else
                return true;
        }

        /// <summary>
        /// Static check run before charging an actuación, in this order: linked to a previsión line
        /// without an invoice number, invoiced or passed to accounts, charged to an insurer, tied
        /// to a bono, or related to a client account. The first match sets mensaje and returns
        /// false.
        /// </summary>
        public static bool SePuedeCobrarActuacion(string instancia, int numEmpresa, segcli actuacion, out string mensaje)
        {
            mensaje = "";
            // A line link with invoice number 0 or null means charged without invoice; a linked
            // actuación that has an invoice number falls through to the facturado test.
            if (actuacion.idlineprevcobros > 0 && (((IActuacion)actuacion).numfactura ?? 0) == 0)
            {
                mensaje = "Esta actuación ya ha sido Cobrada";
                return false;
            }
            else if (((IActuacion)actuacion).facturado > 0)
            {
                // facturado above 0 with an invoice number means invoiced; without one it means
                // passed to accounts.
                mensaje = (((IActuacion)actuacion).numfactura.GetValueOrDefault(0) > 0) ? "Esta actuación ya ha sido Cobrada Con Factura." : "Esta actuación ya ha sido traspasada a cuentas.";
                return false;
            }
            else if (actuacion.idcontrolmutua > 0)
            {
                mensaje = "Esta actuación ya ha sido Cobrada a Aseguradora.";
                return false;
            }
            else if (actuacion.idbono > 0)
            {
                mensaje = "Esta actuación ya está asociada a un bono. Para cobrarla tienes que cobrar el bono.";
                return false;
            }
            else if (Modelo.Factorias.Servicios.ServicioHistorial.EsSegcliRelCuencli(instancia, numEmpresa, actuacion.icodcli, ((IActuacion)actuacion).dfechaact, ((IActuacion)actuacion).linea))
            {
                mensaje = "Esta actuación está factura y/o tiene una cuenta asociada.";
                return false;
            }
            else
                return true;
        }

        /// <summary>
        /// Creates a charged previsión for an actuación, adds one priced line, and links the
        /// actuación to both. Returns null when either creation step gives null.
        /// </summary>
        private prevcobros RealizarCobroTratamiento(segcli actu, clientes cliente, string formapago, DateTime fecha, decimal precio, string concepto, int nuevoUsuario, string notas = null, bool cobrar = true)
        {
            prevcobros prev = CrearPrevision(formapago, concepto, nuevoUsuario, null, fecha, actu, cliente, notas, cobrar);
            if (prev == null)
                return null;

            // bAgenda false makes CrearLineaCobro decide total-based pricing from
            // bimphistorialportotales.
            AuxCobros.parametrosConfiguracion param = new parametrosConfiguracion { configuracion = _configuracion, bAgenda = false };
            lineprevcobros linea = CrearLineaCobro(_instancia, _numEmpresa, AppContext.AppContext.Codusu, prev, cliente, precio, actu, param);
            if (linea == null)
                return null;

            // The actuación is reloaded before the links are written, so the update is made over
            // the stored record rather than the caller's copy.
            actu = Modelo.Factorias.Servicios.ServicioHistorial.buscarActuacionCliente(_instancia, _numEmpresa, actu.icodcli, ((IActuacion)actu).dfechaact, ((IActuacion)actu).linea);
            actu.idprevcobros = prev.id;
            actu.idlineprevcobros = linea.id;
            Modelo.Factorias.Servicios.ServicioHistorial.actualizarActuacionCliente(_instancia, _numEmpresa, actu, null, false, false, null, AppContext.AppContext.ContextoUsu);
            return prev;
        }

        /// <summary>
        /// Convenience overload: the single fecha serves as entry, charge and due date, no
        /// expediente is linked, and the actuación supplies the related client and its unit count.
        /// </summary>
        public prevcobros CrearPrevision(string formaCobro, string concepto, int usuario, string cuenta, DateTime fecha, segcli actu, clientes paciente, string notas, bool cobrar)
        {
            return CrearPrevision(formaCobro, concepto, usuario, cuenta, fecha, null, null, paciente, actu?.icodcli, ((IActuacion)actu)?.unidad, null, null, notas, cobrar);
        }        

        /// <summary>
        /// Copies extra values onto prevcobros properties by name through reflection. Unknown names
        /// are ignored; a value is set only when the property's type, with Nullable unwrapped, has
        /// the same base type as the value's type. Example: an int value for an int? property
        /// matches through ValueType, while a string value for it does not.
        /// </summary>
        public void SetCamposAdicionales(prevcobros prevision, Dictionary<string, object> camposAdicionales)
        {
            foreach (string campoAdicional in camposAdicionales.Keys)
            {
                System.Reflection.PropertyInfo prop = typeof(prevcobros).GetProperty(campoAdicional);
                if (prop != null)
                {
                    object valor = camposAdicionales[campoAdicional];
                    var tipo = Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType;
                    if (tipo.BaseType == valor.GetType().BaseType)
                        prop.SetValue(prevision, camposAdicionales[campoAdicional]);
                }
            }
        }

        /// <summary>
        /// Builds and saves a client previsión header with zero amounts; lines added later through
        /// CrearLineaCobro raise its totals. Accounts and payment method come from the arguments,
        /// then the client, then the year's accounting configuration, and finally from accounts
        /// built from PGC group codes. cliente must not be null, since its fields are read
        /// directly.
        /// </summary>
        public prevcobros CrearPrevision(string formaCobro, string concepto, int usuario, string cuenta, DateTime fecha, DateTime? fechaCobro, DateTime? fechaVencimiento, clientes cliente, int? icodcliactuacion, double? unidades, int? inumexp, int? iyear, string notas, bool cobrar, Dictionary<string, object> camposAdicionales = null)
        {
            prevcobros prev = new prevcobros
            {
                notas = notas,
                formapago = string.IsNullOrEmpty(formaCobro) ? cliente.formapago : formaCobro,
                ctaingreso = cliente.ctaventas,
                ctacajban = string.IsNullOrEmpty(cuenta) ? cliente.ctabancocaja : cuenta,
                ctacliente = cliente.cuencont,
                ctacobrado = string.IsNullOrEmpty(cuenta) ? cliente.ctabancocaja : cuenta,
                ctaiva = cliente.ctaiva,
                ctairpf = cliente.ctairpf,
                icodclirelacionado = icodcliactuacion,
                iyearrelacionado = iyear,
                inumexprelacionado = inumexp
            };
            // Configuration and year are loaded from the services here, not taken from the
            // context.
            config configuracion = Modelo.Factorias.Servicios.ServicioComun.obtenerConfiguracionEmpresa(_instancia, _numEmpresa);
            int ejercicio = Modelo.Factorias.Servicios.ServicioComun.obtenerUltimoEjercicioDisponible(_instancia, _numEmpresa, DateTime.Now.Year);
            cueconta conf = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerConfiguracionCuentasContables(_instancia, _numEmpresa, ejercicio);
            if (string.IsNullOrEmpty(prev.ctaingreso))
            {
                // Si la configuración de cuentas contable de facturación no está configurada -> construimos cuenta desde PGC
                prev.ctaingreso = !string.IsNullOrEmpty(conf.derechos) ? conf.derechos : Modelo.Factorias.Servicios.ServicioFacturacion.construirCuentaContable(configuracion, "705");
            }
            if (string.IsNullOrEmpty(prev.ctacajban))
            {
                if (!string.IsNullOrEmpty(conf.contfact)) prev.ctacajban = conf.contfact;
                else prev.ctacajban = Modelo.Factorias.Servicios.ServicioFacturacion.construirCuentaContable(configuracion, "570");
            }
            if (string.IsNullOrEmpty(prev.ctacliente))
                prev.ctacliente = Modelo.Factorias.Servicios.ServicioFacturacion.construirCuentaContable(configuracion, "430");
            // The collection account falls back to the cash/bank account only after that account
            // has received its own fallback.
            if (string.IsNullOrEmpty(prev.ctacobrado))
                prev.ctacobrado = prev.ctacajban;
            if (string.IsNullOrEmpty(prev.ctaiva))
                prev.ctaiva = conf.iva;
            if (string.IsNullOrEmpty(prev.ctairpf))
                prev.ctairpf = conf.irpf;
            if (string.IsNullOrEmpty(prev.formapago))
                prev.formapago = conf.frpago;

            // For client-origin previsiones inumexp carries the client code and iyear is 0;
            // Traspasar and the bulk methods read the client back from inumexp.
            prev.inumexp = cliente.icodcli;
            prev.iyear = 0;
            prev.origen = "cli";
            prev.nombrecli = cliente.snombrecli;
            // Only when cobrar is set is the previsión marked charged, dated with fechaCobro's
            // date or else fecha's; otherwise cobrado is not set here.
            if (cobrar)
            {
                prev.fechacobro = fechaCobro.HasValue ? fechaCobro.Value.Date : fecha.Date;
                prev.cobrado = 1;
            }
            prev.periodica = 0;
            prev.baseimp = 0;
            prev.fpreciounitario = 0;
            prev.facturar = 1;
            prev.bproformarel = 0;
            prev.unidades = unidades;
            // Due date is fechaVencimiento when given, else fecha; time parts are dropped from
            // every date.
            prev.fecha = fechaVencimiento.HasValue ? fechaVencimiento.Value.Date : fecha.Date;
            prev.fechaingreso = fecha.Date;
            // The concept is cut to 100 characters by Cadenas.truncar.
            prev.concepto = Cadenas.truncar(concepto, 100);
            prev.codsubusu = usuario;
            prev.total = 0;

            // Extra fields are applied after every default, so they override them, and before the
            // record is saved.
            if (camposAdicionales?.Count > 0)
                SetCamposAdicionales(prev, camposAdicionales);

            Modelo.Factorias.Servicios.ServicioCobros.crearPrevisionCobro(_instancia, _numEmpresa, prev, false);

            return prev;
        }
        #endregion

        #region ABM Cobros enFichero*
        /// <summary>
        /// Entry point for bulk invoicing from a list: refuses an empty list, asks for confirmation
        /// with the row count, takes series, dates and number from frmFacturar, then calls the full
        /// overload with crearcobronuevo true. A subusu below 0 reaches the form as 0.
        /// </summary>
        public static bool FacturarPrevisionesBloque(string instancia, int numEmpresa, Operador operador, config configuracion, List<DataRow> filas, TipoFacturacion tipof = TipoFacturacion.Todas, int subusu = -1, int icodcli = -1)
        {
            int numFacturables = filas.Count;

            if (numFacturables == 0)
            {
                MessageBoxHelper.ShowInfo("No hay ningún cobro disponible para Facturar");
                return false;
            }
            else if (MessageBoxHelper.ShowQuestion(string.Format("¿Quieres facturar los {0} cobros del listado?", numFacturables)) == DialogResult.Yes)
            {
                using (frmFacturar frm = new frmFacturar(instancia, numEmpresa, operador, configuracion, true, icodcli, subusu >= 0 ? subusu : 0))
                {
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        return FacturarPrevisionesBloque(instancia, numEmpresa, operador, configuracion, filas, frm.SerieFactura, frm.FechaFactura, frm.FechaContabilidad, null, tipof, true, subusu, false, frm.NumFactura);
                    }
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Método que factura una lista de cobros.
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="operador"></param>
        /// <param name="configuracion"></param>
        /// <param name="filas"></param>
        /// <param name="serieSeleccionada"></param>
        /// <param name="fechaFactura"></param>
        /// <param name="fechaContabilidad"></param>
        /// <param name="cuentasSinFacturar"></param>
        /// <param name="tipof"></param>
        /// <param name="crearcobronuevo"></param>
        public static bool FacturarPrevisionesBloque(string instancia, int numEmpresa, Operador operador, config configuracion, List<DataRow> filas, string serieSeleccionada, DateTime fechaFactura, DateTime fechaContabilidad, Dictionary<int, List<cuencli>> cuentasSinFacturar = null, TipoFacturacion tipof = TipoFacturacion.Todas, bool crearcobronuevo = true, int subusu = -1, bool esProforma = false, int inumfacturaselec = - 1, parametrosBarraProgreso parametrosbarraprogreso = null)
        {
            // Invoices the given rows and returns true only when no row was rejected. Rows already
            // linked to an invoice or proforma, without the facturar mark, or with payment method
            // Otros count as errors; the rest have their lines gathered per client and invoiced in
            // one facturarPrevisionEnBloque call after the loop. tipof sets messages: Todas shows
            // every notice, EnBloqueCliente only final ones, EnBloque none.
            int totalPrevisiones = filas.Count;
            int noFacturadas = 0;
            int errores = 0;
            bool errorEnFacturas = false;
            int facturadasantes = 0;
            // With a progress state, the total and starting offset come from it when larger, so
            // repeated single-row calls display overall progress.
            if (parametrosbarraprogreso != null)
            {
                if (parametrosbarraprogreso.numeroafacturar > totalPrevisiones)
                    totalPrevisiones = parametrosbarraprogreso.numeroafacturar;
                if (parametrosbarraprogreso.numerofacturados > facturadasantes)
                    facturadasantes = parametrosbarraprogreso.numerofacturados;
            }

            List<string> listMensajePrev = new List<string>();

            Dictionary<int, List<lineprevcobros>> listclipre = new Dictionary<int, List<lineprevcobros>>();

            string serieFactura = "";
            int numFactura = -1;

            string textoBase = ("Facturando cobros {0}/{1}{2}...");
            using (ProgressForm pform = new ProgressForm(string.Empty))
            {
                pform.DoWork += new ProgressForm.DoWorkEventHandler((f, e) =>
                {
                    int i = 1;
                    foreach (DataRow row in filas)
                    {
                        // Comparar que no tenga marca de facturada
                        if (row["factura"] != DBNull.Value && (Convert.ToInt32(row["factura"]) == 1 || Convert.ToInt32(row["factura"]) == 2))
                        {
                            // Per-row notices appear only in Todas mode; each rejection adds to
                            // errores.
                            if (tipof == TipoFacturacion.Todas)
                                Comun.Auxiliar.MessageBoxHelper.ShowInfo("No se puede Facturar. Pertenece a una factura.", "Info.");
                            errores++;
                        }
                        else if (row["facturar"] == DBNull.Value || (row["facturar"] != DBNull.Value && Convert.ToInt32(row["facturar"]) != 1))
                        {
                            if (tipof == TipoFacturacion.Todas)
                                Comun.Auxiliar.MessageBoxHelper.ShowInfo("No se puede Facturar. No tiene marca de facturar.", "Info.");
                            errores++;
                        }
                        else
                        {
                            // Comprobar forma de cobro
                            if (Convert.ToString(row["formapago"]) == "Otros")
                            {
                                if (tipof == TipoFacturacion.Todas)
                                    Comun.Auxiliar.MessageBoxHelper.ShowInfo("Para facturar este cobro, la Forma de Cobro no puede ser Otros.\nModifique este campo en el cobro.", "Info.");
                                errores++;
                            }
                            else
                            {
                                i++;
                                // The progress text shows the running index offset by rows
                                // invoiced in earlier calls.
                                f.SetProgress(string.Format(textoBase, facturadasantes + i, totalPrevisiones, noFacturadas == 0 ? string.Empty : string.Format(" ({0} errores", noFacturadas)), false);

                                // Buscar previsión de cobro
                                int idPrev = (int)row["id"];
                                int icodcli = (int)row["inumexp"];
                                clientes cliente = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, icodcli, false) ?? new clientes();

                                // A client's default series overrides the chosen one; an unknown
                                // client is replaced by a new clientes object rather than stopping
                                // the loop.
                                serieFactura = string.IsNullOrEmpty(cliente.SerieDefecto) ? serieSeleccionada : cliente.SerieDefecto;
                                // Proformas use the proforma counter. A requested number is used
                                // only for official invoices when it does not yet exist for that
                                // year, sub-user and series; otherwise the next counter value is
                                // read. serieFactura and numFactura are overwritten per row, so
                                // the final call receives the last accepted row's values.
                                ClaseCuenta tipoFactura = ClaseCuenta.OFICIAL;
                                if (esProforma)
                                    tipoFactura = ClaseCuenta.PROFORMA;

                                //Cuando me llaman desde facturación
                                if (!esProforma && inumfacturaselec > 0 && !Modelo.Factorias.Servicios.ServicioFacturacion.existeNúmeroFactura(instancia, numEmpresa, fechaFactura.Year, inumfacturaselec, subusu >= 0 ? subusu : 0, serieFactura, configuracion.bAltaFactUsu))
                                    numFactura = inumfacturaselec;
                                else
                                    numFactura = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerContadorFactura(instancia, numEmpresa, tipoFactura, serieFactura, fechaFactura.Year);

                                prevcobros p = Modelo.Factorias.Servicios.ServicioCobros.buscarPrevisionCobro(instancia, numEmpresa, idPrev, true);
                                List<lineprevcobros> lineasprev = Modelo.Factorias.Servicios.ServicioCobros.obtenerListaLineasPrevisionCobro(instancia, numEmpresa, p.id);

                                // A previsión with no lines is represented by its header line from
                                // ObtenerLineaCabecera, tagged with the previsión id, so it still
                                // reaches the invoice.
                                if (lineasprev.Count == 0)
                                {
                                    // Sin líneas de un cobro de cabecera
                                    lineprevcobros lin = Modelo.Factorias.Servicios.ServicioCobros.ObtenerLineaCabecera(instancia, numEmpresa, p.id);
                                    lin.idprevcobros = p.id;
                                    lineasprev.Add(lin);
                                }

                                // Lines are grouped by client code: a client's first row creates
                                // the entry and later rows append to the same list.
                                if (!listclipre.ContainsKey(icodcli))
                                    listclipre.Add(icodcli, lineasprev);
                                else
                                    listclipre.Where(x => Convert.ToInt32(x.Key.ToString()) == icodcli).FirstOrDefault().Value.AddRange(lineasprev);
                            }
                        }
                    }
                    // Runs once after the loop, even when every row was rejected; its result only
                    // adds a note to the final message.
                    errorEnFacturas = Modelo.Factorias.Servicios.ServicioCobros.facturarPrevisionEnBloque(instancia, numEmpresa, configuracion, numFactura, serieFactura, fechaFactura, fechaContabilidad, listclipre, cuentasSinFacturar, crearcobronuevo, subusu, esProforma);
                });

                if (pform.ShowDialog() == DialogResult.Abort)
                {
                    pform.ShowErrorMessage();
                    return false;
                }
                else
                {
                    string mensaje = errorEnFacturas ? ". No se ha podido crear la factura en alguno de los clientes." : string.Empty;
                    // Success requires zero rejections; a service failure reported in
                    // errorEnFacturas does not change the return value.
                    if (noFacturadas == 0 && errores == 0)
                    {
                        if (tipof == TipoFacturacion.Todas || tipof == TipoFacturacion.EnBloqueCliente)
                            Comun.Auxiliar.MessageBoxHelper.ShowInfo(string.Format("Se han facturado {0} cobro/s", totalPrevisiones) + mensaje);
                        return true;
                    }
                    else
                    {
                        // Example in EnBloqueCliente mode: 4 rows with 1 rejected show 'Se han
                        // facturado 3 cobro/s de un total de 4'.
                        if(errores !=0 && tipof == TipoFacturacion.EnBloqueCliente)
                            Comun.Auxiliar.MessageBoxHelper.ShowInfo(string.Format("Se han facturado {0} cobro/s de un total de {1}", totalPrevisiones - errores, totalPrevisiones) + mensaje);
                        else
                        {
                            string nocobros = System.Environment.NewLine + " - ";
                            if (tipof == TipoFacturacion.Todas || tipof == TipoFacturacion.EnBloqueCliente)
                                Comun.Auxiliar.MessageBoxHelper.ShowWarning(string.Format("Se han facturado {0} cobro/s de un total de {1}:{2}", (totalPrevisiones - noFacturadas), totalPrevisiones, nocobros) + string.Join(nocobros, listMensajePrev));
                        }                            

                        return false;
                    }
                }
            }
        }

        /// <summary>
        /// Invoices each row on its own by calling the full overload with a one-row list, EnBloque
        /// mode (no messages), no new charge, the current user as sub-user and no preset number.
        /// Returns how many single-row calls succeeded and, when a progress state is given,
        /// advances numerofacturados so the next call's progress starts further on.
        /// </summary>
        public static int FacturarUnaPrevisionesBloque(string instancia, int numEmpresa, Operador operador, config configuracion, List<DataRow> filasCobrosCliente, string serieSeleccionada, DateTime fechaFactura, DateTime fechaContabilidad, int subusu = -1, bool esProforma = false, parametrosBarraProgreso parametrosbarraprogreso = null)
        {
            int facturadas = 0;//Cuando es una factura para un mismo cliente el total facturado
            foreach (DataRow fila in filasCobrosCliente)
            {
                List<DataRow> filacobro = new List<DataRow>();
                filacobro.Add(fila);
                if (FacturarPrevisionesBloque(instancia, numEmpresa, operador, configuracion, filacobro, serieSeleccionada, fechaFactura, fechaContabilidad, null, TipoFacturacion.EnBloque, false, Comun.AppContext.AppContext.Codusu, esProforma, -1, parametrosbarraprogreso))
                {
                    facturadas++;
                    if (parametrosbarraprogreso != null)
                        parametrosbarraprogreso.numerofacturados++;
                }
            }
            return facturadas;

        }
        #endregion

        /// <summary>
        /// Prices one HONORARIO line for a previsión from a price, the client's VAT/IRPF accounts
        /// and an optional actuación, saves it when guardarEnPrevision is set, and adds its total
        /// to the header. The VAT account falls back to the year's accounting configuration;
        /// percentages come from the year's tax tables and are 0 when no row matches.
        /// </summary>
        public lineprevcobros CrearLineaCobro(string instancia, int numEmpresa, int usuario, prevcobros prevision, clientes paciente, decimal precio, IActuacion actu, parametrosConfiguracion paramconfiguracion, bool guardarEnPrevision = true, bool relacionarClienteActuacion = true)
        {
            int ejercicio = Comun.AppContext.AppContext.ejercicio;
            DataTable tablaiva = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerTiposIva(instancia, numEmpresa, ejercicio);
            DataTable tablairpf = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerTiposIrpf(instancia, numEmpresa, ejercicio);

            string ctaiva = paciente.ctaiva;
            if (string.IsNullOrEmpty(ctaiva))
            {
                cueconta ctaconta = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerConfiguracionCuentasContables(instancia, numEmpresa, ejercicio);
                ctaiva = ctaconta.iva;
            }

            decimal? porecargo = 0;
            decimal? poriva = 0;
            decimal[] iva = BuscarIva(tablaiva, ctaiva);
            if (iva != null)
            {
                poriva = iva[0];
                porecargo = iva[1];
            }
            string ctairpf = paciente.ctairpf;
            decimal? porirpf = BuscarIrpf(tablairpf, paciente.ctairpf);
            lineprevcobros lin = new lineprevcobros
            {
                idprevcobros = prevision.id,
                tipo = "HONORARIO",
                bhonoarticulo = 0,
                fecha = prevision.fecha,
                codsubusu = usuario,
                ctaingreso = paciente.ctaventas,
                concepto = actu != null ? AuxFacturacion.ObtenerDescripcionCuentaDesdeActuacion(actu, null) : prevision.concepto,
                iyear = 0,
                origen = "cli",
                yearfact = ejercicio,
                icodclirelacionado = relacionarClienteActuacion == false || !(actu is segcli) ? null : (int?)((segcli)actu).icodcli,
                unidades = 1
            };
            // With an actuación, its date and line are stored on the line; the client link is set
            // only for segcli actuaciones and only when relacionarClienteActuacion is true.
            if (actu != null)
            {
                lin.fechaSeg = actu.dfechaact;
                lin.lineaSeg = actu.linea;
                if (relacionarClienteActuacion && actu is segcli)
                    lin.icodcliSeg = ((segcli)actu).icodcli;
            }
            // Units come from the actuación, 1 when absent, and 0 is also turned into 1 so the
            // unit price never divides by zero.
            double pv = actu?.unidad ?? 1;
            if (pv == 0) pv = 1;
            decimal pia = poriva ?? 0;
            decimal pir = porecargo ?? 0;
            decimal pii = porirpf ?? 0;
            decimal precio2 = precio;
            decimal pdc = paciente.DctoDefectoCobro ?? 0;

            decimal bimp, piu, iva2, irpf, total;
            // The flag that says the price already includes taxes depends on the agenda flag:
            // facturarportotalagenda for agenda charges, bimphistorialportotales otherwise.
            bool genimprealact = ((paramconfiguracion.bAgenda && paramconfiguracion.configuracion.facturarportotalagenda) || (!paramconfiguracion.bAgenda && paramconfiguracion.configuracion.bimphistorialportotales));
            if (genimprealact == true)
            {
                // In total-based mode the price is the gross amount: the client's default discount
                // is taken off it, the base is derived by ObtenerBaseImpPorTotales and then
                // adjusted so base, taxes and discount match that discounted total, which becomes
                // the line total.
                if (pdc > 0)
                    precio2 = Contabilidad.redondearEuros(precio2 * (1 - pdc / 100));

                bimp = Modelo.Factorias.Servicios.ServicioFacturacion.ObtenerBaseImpPorTotales(precio2, pia + pir, pii, 0, pdc);
                decimal impdc = bimp * (pdc / 100);
                iva2 = Contabilidad.redondearEuros((bimp - impdc) * ((pia + pir) / 100));
                irpf = Contabilidad.redondearEuros((bimp - impdc) * (pii / 100));
                bimp = Modelo.Factorias.Servicios.ServicioFacturacion.AjustarBaseImpPorTotales(precio2, iva2, irpf, impdc);
                piu = Contabilidad.redondearEuros(bimp / (decimal)pv);
                total = precio2;
            }
            else
            {
                // In base mode the price is the taxable base. Example: price 100, 2 units,
                // discount 10, VAT 21, no surcharge or IRPF: unit price 50, discount 10, VAT
                // (100-10) x 21% = 18.90, IRPF 0, total 100 + 18.90 - 0 - 10 = 108.90.
                bimp = precio2;
                piu = Contabilidad.redondearEuros(bimp / (decimal)pv);
                decimal impdc = Contabilidad.redondearEuros(bimp * (pdc / 100));
                iva2 = Contabilidad.redondearEuros((bimp - impdc) * ((pia + pir) / 100));
                irpf = Contabilidad.redondearEuros((bimp - impdc) * (pii / 100));
                total = Contabilidad.redondearEuros(bimp + iva2 - irpf - impdc);
            }

            lin.baseimp = bimp;
            lin.unidades = pv;
            lin.fpreciounitario = piu;
            lin.iva = iva2;
            lin.irpf = irpf;
            lin.total = total;
            lin.ctaiva = ctaiva;
            lin.ctairpf = ctairpf;
            lin.porrecargo = porecargo;
            lin.poriva = poriva;
            lin.porirpf = porirpf;
            lin.inumexp = paciente.icodcli;
            lin.pordctolinea = pdc;
            int idLinea = -1;
            // The new line id is obtained only when saving and is not used further here.
            if (guardarEnPrevision) idLinea = Modelo.Factorias.Servicios.ServicioCobros.crearLineaPrevisionCobro(instancia, numEmpresa, lin);

            // The header is always updated in memory, and saved only when guardarEnPrevision is
            // set.
            ActualizarPrevisionCobro(prevision, lin, guardarEnPrevision);

            return lin;
        }

        /// <summary>
        /// Overload for segcli actuaciones that always relates the line to the actuación's client.
        /// </summary>
        public lineprevcobros CrearLineaCobro(string instancia, int numEmpresa, int usuario, prevcobros prevision, clientes paciente, decimal precio, segcli actu, parametrosConfiguracion paramconfiguracion, bool guardarEnPrevision = true)
        {
            return CrearLineaCobro(instancia, numEmpresa, usuario, prevision, paciente, precio, (IActuacion)actu, paramconfiguracion, guardarEnPrevision, true);
        }

        /// <summary>
        /// Prices a line from a service record: total is price x units, VAT and IRPF are
        /// percentages of that total, and the base is derived from it with
        /// ObtenerBaseImpPorTotales. Example: price 50, 2 units, VAT 21, no surcharge: total 100,
        /// VAT 21. These amounts are not rounded here. actu.icodcli is read directly, so actu must
        /// be supplied.
        /// </summary>
        public lineprevcobros CrearLineaCobro(string instancia, int numEmpresa, int usuario, prevcobros prevision, clientes paciente, decimal precio, segclider actu, bool guardarEnPrevision = true)
        {
            int porcentaje = 100;
            int ejercicio = Comun.AppContext.AppContext.ejercicio;
            DataTable tablaiva = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerTiposIva(instancia, numEmpresa, ejercicio);
            DataTable tablairpf = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerTiposIrpf(instancia, numEmpresa, ejercicio);

            string ctaiva = paciente.ctaiva;
            if (string.IsNullOrEmpty(ctaiva))
            {
                cueconta ctaconta = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerConfiguracionCuentasContables(instancia, numEmpresa, ejercicio);
                ctaiva = ctaconta.iva;
            }

            decimal? porecargo = 0;
            decimal? poriva = 0;
            decimal total = precio;
            decimal[] iva = BuscarIva(tablaiva, ctaiva);
            if (iva != null)
            {
                poriva = iva[0];
                porecargo = iva[1];
            }
            string ctairpf = paciente.ctairpf;
            decimal? porirpf = BuscarIrpf(tablairpf, paciente.ctairpf);
            lineprevcobros lin = new lineprevcobros
            {
                idprevcobros = prevision.id,
                tipo = "HONORARIO",
                bhonoarticulo = 0,
                fecha = (actu != null) && actu.fecha != null ? actu.fecha.Value : prevision.fecha,
                codsubusu = usuario,
                ctaingreso = paciente.ctaventas,
                concepto = actu != null ? ((IActuServicios)actu).descripcion : prevision.concepto,
                iyear = 0,
                origen = "cli",
                yearfact = ejercicio,
                icodclirelacionado = actu.icodcli,
                unidades = ((actu != null) && (((IActuServicios)actu).unidades != null) ? (double)((IActuServicios)actu).unidades : 1)
            };
            // The discount comes from calcularDescuentoLinea with both inputs at 0.
            var dcto = Modelo.Factorias.Servicios.ServicioFacturacion.calcularDescuentoLinea(0, 0);
            total = precio * (decimal)lin.unidades.Value;
            decimal bimp = Modelo.Factorias.Servicios.ServicioFacturacion.ObtenerBaseImpPorTotales(total, 0, 0, dcto, 0);
            lin.ctaiva = ctaiva;
            lin.ctairpf = ctairpf;
            lin.porrecargo = porecargo;
            lin.poriva = poriva;
            lin.inumexp = paciente.icodcli;
            lin.pordctolinea = dcto;
            decimal impdc = bimp - precio;
            lin.porirpf = porirpf;
            lin.iva = ((total * ((lin.poriva + lin.porrecargo) ?? 0)) / porcentaje);
            lin.irpf = (total * lin.porirpf) / porcentaje;
            lin.baseimp = Modelo.Factorias.Servicios.ServicioFacturacion.ObtenerBaseImpPorTotales(total, lin.poriva ?? 0, lin.porirpf ?? 0, dcto, 0);
            lin.fpreciounitario = lin.baseimp / (decimal)lin.unidades.Value;
            lin.total = total;

            int idLinea = -1;
            if (guardarEnPrevision) idLinea = Modelo.Factorias.Servicios.ServicioCobros.crearLineaPrevisionCobro(instancia, numEmpresa, lin);
            ActualizarPrevisionCobro(prevision, lin, guardarEnPrevision);

            return lin;
        }

        /// <summary>
        /// Prices a line from an odontogram treatment. The client's VAT account is used as is,
        /// without the configuration fallback of the other overloads. The discount combines the
        /// treatment's own and the budget's general discount. VAT and IRPF are rounded percentages
        /// of the amount derived from the price, the base is the price minus VAT plus IRPF plus the
        /// discount difference, and the line total is the price itself.
        /// </summary>
        public lineprevcobros CrearLineaCobro(string instancia, int numEmpresa, int usuario, prevcobros prevision, clientes paciente, decimal precio, segodont dont, bool guardarEnPrevision = true)
        {
            int porcentaje = 100;
            int ejercicio = Comun.AppContext.AppContext.ejercicio;
            DataTable tablaiva = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerTiposIva(instancia, numEmpresa, ejercicio);
            DataTable tablairpf = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerTiposIrpf(instancia, numEmpresa, ejercicio);

            string ctaiva = paciente.ctaiva;
            decimal? porecargo = 0;
            decimal? poriva = 0;
            decimal? total = 0;
            decimal[] iva = BuscarIva(tablaiva, ctaiva);
            if (iva != null)
            {
                poriva = iva[0];
                porecargo = iva[1];
            }
            string ctairpf = paciente.ctairpf;
            decimal? porirpf = BuscarIrpf(tablairpf, paciente.ctairpf);
            lineprevcobros lin = new lineprevcobros
            {
                idprevcobros = prevision.id,
                tipo = "HONORARIO",
                bhonoarticulo = 0,
                fecha = prevision.fecha,
                codsubusu = usuario,
                ctaingreso = paciente.ctaventas,
                concepto = dont != null ? dont.descripcion : prevision.concepto,
                iyear = 0,
                origen = "cli",
                yearfact = ejercicio
            };
            // Units are copied from the treatment only when one is given.
            if (dont != null)
                lin.unidades = dont.unidades;

            var dcto = Modelo.Factorias.Servicios.ServicioFacturacion.calcularDescuentoLinea((dont?.descuento ?? 0), (dont?.dctoGeneralPresupuesto ?? 0));

            // Without a treatment, total stays 0, so VAT and IRPF come out as 0.
            if (dont != null)
                total = Modelo.Factorias.Servicios.ServicioFacturacion.ObtenerBaseImpPorTotales(precio, poriva.Value, porirpf.Value, dcto, 0);

            decimal bimp = Modelo.Factorias.Servicios.ServicioFacturacion.ObtenerBaseImpPorTotales(precio, 0, 0, dcto, 0);
            lin.ctaiva = ctaiva;
            lin.ctairpf = ctairpf;
            lin.porrecargo = porecargo;
            lin.poriva = poriva;
            lin.inumexp = paciente.icodcli;
            lin.pordctolinea = dcto;
            decimal impdc = bimp - precio;

            lin.porirpf = porirpf;
            if (total != null)
            {
                lin.iva = Contabilidad.redondearEuros((total * ((lin.poriva + lin.porrecargo)) / porcentaje));
                lin.irpf = Contabilidad.redondearEuros((total * (lin.porirpf)) / porcentaje);
                lin.baseimp = Contabilidad.redondearEuros(precio - lin.iva + lin.irpf + impdc);
                lin.fpreciounitario = lin.baseimp;
                lin.total = precio;
            }

            int idLinea = -1;
            if (guardarEnPrevision) idLinea = Modelo.Factorias.Servicios.ServicioCobros.crearLineaPrevisionCobro(instancia, numEmpresa, lin);
            ActualizarPrevisionCobro(prevision, lin, guardarEnPrevision);

            return lin;
        }

        /// <summary>
        /// Prices a line from an opportunity account: date, concept, client and units come through
        /// IOpor, and the discount from dctolinea when present. As in the service-record overload,
        /// total is price x units and the taxes are unrounded percentages of it. precio must have a
        /// value.
        /// </summary>
        public lineprevcobros CrearLineaPrevCobro(string instancia, int numEmpresa, int usuario, prevcobros prevision, clientes cliente, oporcuentas oporcuenta, bool guardarEnPrevision = true)
        {
            int porcentaje = 100;
            int ejercicio = Comun.AppContext.AppContext.ejercicio;
            DataTable tablaiva = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerTiposIva(instancia, numEmpresa, ejercicio);
            DataTable tablairpf = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerTiposIrpf(instancia, numEmpresa, ejercicio);

            string ctaiva = cliente.ctaiva;
            if (string.IsNullOrEmpty(ctaiva))
            {
                cueconta ctaconta = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerConfiguracionCuentasContables(instancia, numEmpresa, ejercicio);
                ctaiva = ctaconta.iva;
            }

            decimal? porecargo = 0;
            decimal? poriva = 0;
            decimal total = 0;
            decimal[] iva = BuscarIva(tablaiva, ctaiva);
            if (iva != null)
            {
                poriva = iva[0];
                porecargo = iva[1];
            }
            string ctairpf = cliente.ctairpf;
            decimal? porirpf = BuscarIrpf(tablairpf, cliente.ctairpf);
            lineprevcobros lin = new lineprevcobros
            {
                idprevcobros = prevision.id,
                tipo = "HONORARIO",
                bhonoarticulo = 0,
                fecha = ((IOpor)oporcuenta).dfecha,
                codsubusu = usuario,
                ctaingreso = cliente.ctaventas,
                concepto = ((IOpor)oporcuenta).oportunidad,
                iyear = 0,
                origen = "cli",
                yearfact = ejercicio,
                icodclirelacionado = ((IOpor)oporcuenta).icodcli,
                unidades = (((IOpor)oporcuenta).unidades == null ? 1 : (double)((IOpor)oporcuenta).unidades)
            };
            var dcto = Modelo.Factorias.Servicios.ServicioFacturacion.calcularDescuentoLinea(0, 0);
            if (oporcuenta.dctolinea != null)
                dcto = oporcuenta.dctolinea.Value;
            total = ((IOpor)oporcuenta).precio.Value * (decimal)lin.unidades.Value;
            decimal bimp = Modelo.Factorias.Servicios.ServicioFacturacion.ObtenerBaseImpPorTotales(total, 0, 0, dcto, 0);
            lin.ctaiva = ctaiva;
            lin.ctairpf = ctairpf;
            lin.porrecargo = porecargo;
            lin.poriva = poriva;
            lin.inumexp = cliente.icodcli;
            lin.pordctolinea = dcto;
            decimal impdc = bimp - ((IOpor)oporcuenta).precio.Value;
            lin.porirpf = porirpf;
            lin.iva = ((total * ((lin.poriva + lin.porrecargo) ?? 0)) / porcentaje);
            lin.irpf = (total * lin.porirpf) / porcentaje;
            lin.baseimp = Modelo.Factorias.Servicios.ServicioFacturacion.ObtenerBaseImpPorTotales(total, lin.poriva ?? 0, lin.porirpf ?? 0, dcto, 0);
            lin.fpreciounitario = lin.baseimp / (decimal)lin.unidades.Value;
            lin.total = total;

            int idLinea = -1;
            if (guardarEnPrevision) idLinea = Modelo.Factorias.Servicios.ServicioCobros.crearLineaPrevisionCobro(instancia, numEmpresa, lin);
            ActualizarPrevisionCobro(prevision, lin, guardarEnPrevision);

            return lin;
        }


        /// <summary>
        /// Prices a line from an opportunity's closing amount, taken as the taxable base, with the
        /// same formula as the base mode of the first CrearLineaCobro. Example: closing 200, 4
        /// units, no discount, VAT 21: unit price 50, VAT 42, total 242. A null opportunity gives
        /// base 0 and 1 unit.
        /// </summary>
        public lineprevcobros CrearLineaPrevCobro(string instancia, int numEmpresa, int usuario, prevcobros prevision, clientes liente, oporcli oportunidad, bool guardarEnPrevision = true)
        {
            int ejercicio = Comun.AppContext.AppContext.ejercicio;
            DataTable tablaiva = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerTiposIva(instancia, numEmpresa, ejercicio);
            DataTable tablairpf = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerTiposIrpf(instancia, numEmpresa, ejercicio);

            string ctaiva = liente.ctaiva;
            if (string.IsNullOrEmpty(ctaiva))
            {
                cueconta ctaconta = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerConfiguracionCuentasContables(instancia, numEmpresa, ejercicio);
                ctaiva = ctaconta.iva;
            }

            decimal? porecargo = 0;
            decimal? poriva = 0;
            decimal[] iva = BuscarIva(tablaiva, ctaiva);
            if (iva != null)
            {
                poriva = iva[0];
                porecargo = iva[1];
            }
            string ctairpf = liente.ctairpf;
            decimal? porirpf = BuscarIrpf(tablairpf, liente.ctairpf);
            lineprevcobros lin = new lineprevcobros
            {
                idprevcobros = prevision.id,
                tipo = "HONORARIO",
                bhonoarticulo = 0,
                fecha = prevision.fecha,
                codsubusu = usuario,
                ctaingreso = liente.ctaventas,
                concepto = oportunidad != null ? ((IOpor)oportunidad).oportunidad : prevision.concepto,
                iyear = 0,
                origen = "cli",
                yearfact = ejercicio,
                unidades = 1
            };
            double pv = 1;
            if (oportunidad != null)
                pv = (double?)((IOpor)oportunidad).unidades ?? 1;
            if (pv == 0) pv = 1;
            decimal pia = poriva ?? 0;
            decimal pir = porecargo ?? 0;
            decimal pii = porirpf ?? 0;
            decimal pdc = oportunidad?.dcto ?? 0;

            decimal bimp = ((IOpor)oportunidad)?.importecierre ?? 0;
            decimal piu = Contabilidad.redondearEuros(bimp / (decimal)pv);
            decimal impdc = Contabilidad.redondearEuros(bimp * (pdc / 100));
            decimal iva2 = Contabilidad.redondearEuros((bimp - impdc) * ((pia + pir) / 100));
            decimal irpf = Contabilidad.redondearEuros((bimp - impdc) * (pii / 100));
            decimal ptotal = Contabilidad.redondearEuros(bimp + iva2 - irpf - impdc);
            lin.baseimp = bimp;
            lin.unidades = pv;
            lin.fpreciounitario = piu;
            lin.iva = iva2;
            lin.irpf = irpf;
            lin.total = ptotal;
            lin.ctaiva = ctaiva;
            lin.ctairpf = ctairpf;
            lin.porrecargo = porecargo;
            lin.poriva = poriva;
            lin.porirpf = porirpf;
            lin.inumexp = liente.icodcli;
            lin.pordctolinea = pdc;

            int idLinea = -1;
            if (guardarEnPrevision) idLinea = Modelo.Factorias.Servicios.ServicioCobros.crearLineaPrevisionCobro(instancia, numEmpresa, lin);
            ActualizarPrevisionCobro(prevision, lin, guardarEnPrevision);

            return lin;
        }


        /// <summary>
        /// Folds one line into the header: the VAT account is taken from the line, and baseimp,
        /// fpreciounitario and total each grow by the line's total, rounded. Example: header
        /// amounts 0 and a 121 line give 121 in all three; a further 60.50 line gives 181.50. The
        /// row is saved only when actualizarPrevision is true.
        /// </summary>
        private void ActualizarPrevisionCobro(prevcobros p, lineprevcobros l, bool actualizarPrevision = true)
        {
            p.ctaiva = l.ctaiva;
            p.baseimp = Modelo.Conversores.Contabilidad.redondearEuros(p.baseimp + l.total);
            p.fpreciounitario = Modelo.Conversores.Contabilidad.redondearEuros(p.fpreciounitario + l.total);
            p.total = Modelo.Conversores.Contabilidad.redondearEuros(p.total + l.total);
            // Actualizar previsión
            if (actualizarPrevision)
                Modelo.Factorias.FactoriaDAOs.CobrosDAO.actualizarPrevisionCobro(_instancia, _numEmpresa, p);
        }
        
        /// <summary>
        /// Finds the tax row whose numcta equals the account, doubling single quotes for the
        /// DataTable filter syntax. Returns [VAT %, surcharge %], the surcharge being 0 when the
        /// row's recargo flag is false, or null when no row matches, which callers treat as 0 %.
        /// </summary>
        private static decimal[] BuscarIva(DataTable tablaiva, string ctaiva)
        {
            decimal[] vector = default;
            DataRow[] rowiva = tablaiva.Select("numcta = '" + ctaiva?.Replace("'", "''") + "'");
            if (rowiva.Length != 0)
            {
                vector = new decimal[2];
                vector[0] = Convert.ToDecimal(rowiva[0]["iva"]);
                if (Convert.ToBoolean(rowiva[0]["recargo"]))
                    vector[1] = Convert.ToDecimal(rowiva[0]["recequ"]);
                else
                    vector[1] = default;
            }
            return vector;
        }

        /// <summary>
        /// Same lookup for IRPF: the irpf column of the first matching row, or 0 when none matches.
        /// </summary>
        private static decimal BuscarIrpf(DataTable tabla, string ctairpf)
        {
            DataRow[] rows = tabla.Select("numcta = '" + ctairpf?.Replace("'", "''") + "'");
            if (rows.Length == 0)
                return 0;
            else
                return Convert.ToDecimal(rows[0]["irpf"]);
        }

        #region Dividir Cobros en Bloque
        /// <summary>
        /// Divide la previsión de cobro
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="configuracion"></param>
        /// <param name="operador"></param>
        /// <param name="cobro"></param>
        public static void DividirPrevcobro(string instancia, int numEmpresa, config configuracion, Operador operador, prevcobros cobro, bool esEliminarCobro = false)
        {
            // Either removes the charge of a charged previsión, when esEliminarCobro is set, or
            // splits the previsión through DivisionCobro after a confirmation. Charges belonging
            // to a receipt must be handled from the receipt. Removal depends on the link: official
            // invoices (factura 1) also update the invoice, proformas (2) update the proforma
            // total, others touch only the previsión.
            if (cobro.EsPrevCobrada && esEliminarCobro)
            {
                bool perteneceARecibo = Modelo.Factorias.Servicios.ServicioCobros.previsionCobroPerteneceARecibo(instancia, numEmpresa, cobro.id);

                if (perteneceARecibo)
                {
                    MessageBoxHelper.ShowInfo("La previsión pertenece a un recibo. Debes gestionar el cobro desde el recibo.");
                    return;
                }

                if (!MessageBoxHelper.Confirm("La previsión está cobrada. ¿Deseas quitarle la marca de cobro?"))
                    return;

                // Distinguir si viene de un cobro asociado a una factura o es un cobro normal (puede ser de una proforma o puede ser un cobro independiente), en el caso de que sea un cobro de una factura habrá que actualizar el saldo de la factura
                if ((cobro.factura ?? 0) == 1)
                {
                    // Obtener número de factura
                    int yearFactura = cobro.inumfactura ?? -1;
                    // The invoice keys come from yearfact and inumfactura (-1 when missing) and
                    // sub-user 0 when missing, and reach obtenerFactura in the year, number,
                    // sub-user, series order Modificar also uses.
                    int ejercicio = cobro.yearfact ?? -1;
                    int subUsuario = cobro.subusufact ?? 0;
                    string serie = cobro.serie;

                    facturas factura = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerFactura(instancia, numEmpresa, ejercicio, yearFactura, subUsuario, serie, false);
                    if (factura != null)
                        BajaCobroPrevisionCobroFactura(instancia, numEmpresa, cobro, factura);
                    else
                        MessageBoxHelper.ShowWarning("No se ha podido encontrar la factura a la que pertenece la cuenta.");
                }
                else if ((cobro.factura ?? 0) == 2)
                {
                    BajaCobroPrevisionCobroProforma(instancia, numEmpresa, cobro);
                }
                else
                {
                    BajaCobroPrevisionCobroManual(instancia, numEmpresa, cobro);
                }
            }
            else
            {
                if (!MessageBoxHelper.Confirm("¿Deseas dividir el registro seleccionado?"))
                    return;

                // si no está cobrada mostramos la ventana
                DivisionCobro divisor = new DivisionCobro(instancia, numEmpresa, configuracion, operador, cobro);
                divisor.DividirCobro();
            }
        }

        /// <summary>
        /// Removes the charge of an official-invoice previsión through its fracobro record. When
        /// the charge was journaled the user confirms in frmBajaDiario and chooses whether its
        /// entry goes; deleting the entry is refused when the charge year differs from the working
        /// year or is closed. Then, in order: entry, linked accounts, remittance mark, previsión
        /// link, returned item, charge record, invoice totals.
        /// </summary>
        private static bool BajaCobroPrevisionCobroFactura(string instancia, int numEmpresa, prevcobros prevcobro, facturas factura)
        {
            fracobro cobro = Modelo.Factorias.Servicios.ServicioCobros.BuscarCobroAPartirDePrevisionDeCobro(instancia, numEmpresa, prevcobro);
            // No charge record means nothing to remove.
            if (cobro == null)
                return false;

            bool modificarDiario = cobro.diario == 'S';
            bool confirmar = false;

            if (modificarDiario)
            {
                using (frmBajaDiario frm = new frmBajaDiario())
                {
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        confirmar = true;
                        modificarDiario = modificarDiario && frm.EliminarDiario;
                    }
                }
            }
            else
            {
                confirmar = true;
            }

            // Cancelling frmBajaDiario stops the whole removal.
            if (!confirmar)
                return false;

            int ejercicioCobro = cobro.fecha.Date.Year;

            if (modificarDiario && ejercicioCobro != AppContext.AppContext.ejercicio)
            {
                string errFecha = "No se puede eliminar el cobro porque la fecha del cobro ({0}) no pertenece al ejercicio {1}.";
                MessageBoxHelper.ShowInfo(string.Format(errFecha, cobro.fecha.ToShortDateString(), AppContext.AppContext.ejercicio));
                return false;
            }
            else if (modificarDiario && Modelo.Factorias.Servicios.ServicioComun.esEjercicioCerrado(instancia, numEmpresa, ejercicioCobro))
            {
                MessageBoxHelper.ShowInfo(string.Format("No se pueden hacer modificaciones en el ejercicio {0} porque está cerrado.", ejercicioCobro));
                return false;
            }

            try
            {
                // Eliminar el asiento del cobro
                bool asientoModificado = false;
                if (modificarDiario)
                {
                    // Comprobar si es un asiento puesto manualmente
                    asientoModificado = Modelo.Factorias.Servicios.ServicioContabilidad.EsAsiento(instancia, numEmpresa, cobro.asiento, ejercicioCobro);

                    // Whether the asiento exists is checked before it is deleted, and that result
                    // is passed to the remittance unmark further down.
                    Modelo.Factorias.Servicios.ServicioContabilidad.EliminarAsientoDiario(
                        instancia,
                        numEmpresa,
                        cobro.asiento,
                        ejercicioCobro,
                        true
                        );
                }

                //Eliminamos Cuentas del fracobro
                BorrarCuentasDeCobroDelFracobro(instancia, numEmpresa, cobro);

                // Eliminar el cobro y dejar como pendiente
                Modelo.Factorias.Servicios.ServicioRemesas.DesmarcarCobroDeLinereme(instancia, numEmpresa, ejercicioCobro, cobro, asientoModificado);

                // The charge record is detached from the previsión before it is deleted below.
                Modelo.Factorias.Servicios.ServicioCobros.QuitarFracobroDePrevcobro(instancia, numEmpresa, cobro, false);

                // Comprobar si hay algún devuelto de ese cobro y en ese caso establecer como impagado y volver a poner la observación de impagado
                fradevol fradevGuardadoDefinitivo = Modelo.Factorias.Servicios.ServicioCobros.buscarFradevolDeFracobro(instancia, numEmpresa, cobro.yearfact, cobro.inumfactura, cobro.codsubusu, cobro.serie, cobro.fecha, cobro.linea, cobro.asiento);

                // If the charge was collecting a returned item, that item goes back to Impagado
                // dated today and its collection fields are cleared, so it can be collected again.
                if (fradevGuardadoDefinitivo != null)
                {
                    Modelo.Factorias.Servicios.ServicioCobros.CambiarEstadoImpagado(instancia, numEmpresa, fradevGuardadoDefinitivo.yearfact, fradevGuardadoDefinitivo.inumfactura, fradevGuardadoDefinitivo.codsubusu, fradevGuardadoDefinitivo.linea, fradevGuardadoDefinitivo.asientodev, fradevGuardadoDefinitivo.fecha, fradevGuardadoDefinitivo.serie, "Impagado", DateTime.Today, string.Empty, string.Empty, (decimal)0, false, true);
                    fradevGuardadoDefinitivo.alcobro = default;
                    fradevGuardadoDefinitivo.fechacobimp = default;
                    fradevGuardadoDefinitivo.conceptocobimp = default;
                    fradevGuardadoDefinitivo.observacionescobimp = default;
                    fradevGuardadoDefinitivo.importecobimp = default;
                    fradevGuardadoDefinitivo.ctacobrardenuevo = default;
                    fradevGuardadoDefinitivo.lineacobimp = default;
                    fradevGuardadoDefinitivo.tipoimpago = "Impagado";
                    Modelo.Factorias.Servicios.ServicioCobros.actualizarFradevol(instancia, numEmpresa, fradevGuardadoDefinitivo);
                }

                //Borrado de la cuenta y el cobro
                Modelo.Factorias.Servicios.ServicioCobros.auxEliminarCobro(instancia, numEmpresa, cobro, ServicioContabilidad.ModificarDiario.NoDiario);

                // Actualizar factura
                factura.totalcobros -= cobro.importecobro ?? 0;
                ((IFactura)factura).fracobrada = (short)(Modelo.Factorias.Servicios.ServicioFacturacion.EsFacturaCobrada(factura) ? 1 : 0);
                ((IFactura)factura).fechacobro = null;
                // Before saving, the invoice total collected drops by the charge amount,
                // fracobrada is recalculated by EsFacturaCobrada, and charge date, document and
                // observations are cleared.
                factura.documento = null;
                factura.observaciones = null;

                Modelo.Factorias.Servicios.ServicioFacturacion.actualizarFactura(instancia, numEmpresa, ((IFactura)factura).inumfactura, ((IFactura)factura).yearfact, ((IFactura)factura).codsubusu, factura.serie, factura);

                return true;
            }
            catch (Exception ex)
            {
                // Errors are logged under the method name and passed on to the caller.
                LogManager.RecordError("BajaCobroPrevisionCobroFactura", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Elimina las cuentas de cobro de un fracobro. Poniendo el campo de la cuenta 'alcobro' a -1.
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="fracobro"></param>
        private static void BorrarCuentasDeCobroDelFracobro(string instancia, int numEmpresa, fracobro fracobro)
        {
            // Deletes the client and expediente account lines tied to a charge record. Rows are
            // told apart by DCTO: exp rows use expediente number and year, cli rows the client
            // code; other values are ignored. Any exception is logged and swallowed, so the charge
            // removal carries on.
            try
            {
                DataTable lCuencliIDs = Modelo.Factorias.Servicios.ServicioCobros.ObtenerICuentasCobroDeFracobro(instancia, numEmpresa, fracobro);
                foreach (DataRow dr in lCuencliIDs.Rows)
                {
                    string EXPCLI = Convert.ToString(dr["DCTO"]);
                    int linea = Convert.ToInt32(dr["linea"]);
                    DateTime fecha = Convert.ToDateTime(dr["dfecha"]);

                    if (EXPCLI == "exp")
                    {
                        int inumExp = Convert.ToInt32(dr["inumexp"]);
                        int iyear = Convert.ToInt32(dr["iyear"]);

                        Modelo.Factorias.Servicios.ServicioFacturacion.eliminarCuentaExpediente(instancia, numEmpresa, inumExp, iyear, linea, fecha);
                    }
                    else if (EXPCLI == "cli")
                    {
                        int icodcli = Convert.ToInt32(dr["icodcli"]);
                        Modelo.Factorias.Servicios.ServicioFacturacion.eliminarCuentaCliente(instancia, numEmpresa, icodcli, linea, fecha);
                    }
                }
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordError("Error al borrar una cuenta de cobro", ex);
            }
        }
        /// <summary>
        ///  Elimina un cobro de la proforma
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="prevcobro"></param>
        private static bool BajaCobroPrevisionCobroProforma(string instancia, int numEmpresa, prevcobros prevcobro)
        {
            // Preguntar si se desea eliminar el cobro del asiento del diario
            bool modificarDiario = (prevcobro.diariocobro == "S");
            // Removes a proforma charge. A journaled charge needs the user's confirmation and
            // choice on the entry; cancelling stops. The entry is deleted only when the charge
            // year is the working year and open; otherwise the removal is refused. Charge fields
            // are cleared even when the entry is kept, and the proforma total is then
            // recalculated.
            bool confirmar = false;
            int ejercicioCobro = 0;

            if (modificarDiario)
            {
                // Preguntar  
                using (frmBajaDiario frm = new frmBajaDiario())
                {
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        confirmar = true;
                        modificarDiario = (prevcobro.diariocobro == "S" && frm.EliminarDiario);
                    }
                }
            }
            else
                confirmar = true;

            if (!confirmar)
                return false;

            if (modificarDiario)
            {
                // A missing charge date gives year 0.
                ejercicioCobro = prevcobro.fechacobro?.Year ?? 0;

                if ((prevcobro.asientocobro ?? 0) != 0 && (ejercicioCobro != AppContext.AppContext.ejercicio || Modelo.Factorias.Servicios.ServicioComun.esEjercicioCerrado(instancia, numEmpresa, ejercicioCobro)))
                {
                    if (ejercicioCobro != AppContext.AppContext.ejercicio)
                        MessageBoxHelper.ShowInfo(string.Format("No se puede dar de baja el concepto porque el año del cobro ({0}) es distinto al ejercicio contable {1}.", ejercicioCobro, AppContext.AppContext.ejercicio));
                    else
                        MessageBoxHelper.ShowInfo(string.Format("No se pueden hacer modificaciones en la contabilidad ya que el ejercicio {0} está cerrado.", ejercicioCobro));
                    return false;
                }

                if (prevcobro.diariocobro == "S")
                {
                    Modelo.Factorias.Servicios.ServicioContabilidad.EliminarAsientoDiario(
                        instancia,
                        numEmpresa,
                        prevcobro.asientocobro ?? 0,
                        ejercicioCobro,
                        true
                        );
                }
            }

            // cobrado is set to null here, whereas the manual variant sets 0.
            prevcobro.cobrado = null;
            prevcobro.fechacobro = null;
            prevcobro.diariocobro = null;
            prevcobro.asientocobro = null;

            Modelo.Factorias.Servicios.ServicioCobros.actualizarPrevisionCobro(
                instancia,
                numEmpresa,
                prevcobro,
                null
                );

            // Recalculates the proforma's collected amount after the previsión is saved.
            Modelo.Factorias.Servicios.ServicioCobros.ActualizarTotacuentaProforma(instancia, numEmpresa, prevcobro, true);
            return true;
        }

        /// <summary>
        /// Elimina un cobro manual
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="prevcobro"></param>
        private static bool BajaCobroPrevisionCobroManual(string instancia, int numEmpresa, prevcobros prevcobro)
        {
            // Preguntar si se desea eliminar el cobro del asiento del diario
            bool modificarDiario = (prevcobro.diariocobro == "S");
            // Removes a manual charge. Unlike the proforma variant, the year and closed-period
            // check applies to any journaled charge with an entry number even when the user keeps
            // the entry, and the journal fields are cleared only when the entry is deleted.
            bool confirmar = false;
            int ejercicioCobro = 0;

            if (modificarDiario)
            {
                // Preguntar  
                using (frmBajaDiario frm = new frmBajaDiario())
                {
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        confirmar = true;
                        modificarDiario = (prevcobro.diariocobro == "S" && frm.EliminarDiario);
                    }
                }
            }
            else
                confirmar = true;

            if (!confirmar)
                return false;

            ejercicioCobro = prevcobro.fechacobro?.Year ?? 0;

            if (prevcobro.diariocobro == "S" && (prevcobro.asientocobro ?? 0) != 0 && (ejercicioCobro != AppContext.AppContext.ejercicio || Modelo.Factorias.Servicios.ServicioComun.esEjercicioCerrado(instancia, numEmpresa, ejercicioCobro)))
            {
                if (ejercicioCobro != AppContext.AppContext.ejercicio)
                    MessageBoxHelper.ShowInfo(string.Format("No se puede eliminar el cobro porque el año ({0}) no coincide con el ejercicio contable {1}.", ejercicioCobro, AppContext.AppContext.ejercicio));
                else
                    MessageBoxHelper.ShowInfo(string.Format("No se pueden hacer modificaciones en la contabilidad ya que el ejercicio {0} está cerrado.", ejercicioCobro));
                return false;
            }
            else if (modificarDiario)
            {
                Modelo.Factorias.Servicios.ServicioContabilidad.EliminarAsientoDiario(
                    instancia,
                    numEmpresa,
                    prevcobro.asientocobro ?? 0,
                    ejercicioCobro,
                    true
                    );
                prevcobro.asientocobro = null;
                prevcobro.diariocobro = null;
                prevcobro.yearcontacobro = null;
            }

            // The charge mark and date are cleared in every case before saving.
            prevcobro.cobrado = 0;
            prevcobro.fechacobro = null;

            Modelo.Factorias.Servicios.ServicioCobros.actualizarPrevisionCobro(
                instancia,
                numEmpresa,
                prevcobro,
                null
                );
            return true;
        }
        #endregion

        /// <summary>
        /// Collects one date and collection account from frmCobrarPrevision opened in bulk mode,
        /// then charges every row with them. Returns false when the form is cancelled.
        /// </summary>
        public bool CobrarPrevisionesBloque(string instancia, int numEmpresa, Operador operador, config configuracion, List<DataRow> filas)
        {
            int numCobrables = filas.Count;

            using (frmCobrarPrevision frmCobrar = new frmCobrarPrevision(instancia, numEmpresa, operador, configuracion, ClaseCuenta.NoConstar, null, false, true, false))
            {
                if (frmCobrar.ShowDialog() == DialogResult.OK)
                {
                    DateTime fecha = frmCobrar.getFecha();
                    string ctacobro = frmCobrar.getCtaCobro();

                    return CobrarPrevisionesBloque(instancia, numEmpresa, operador, configuracion, filas, fecha, ctacobro);
                }
            }
            return false;
        }
        /// <summary>
        /// When besClinOdon is false the answer is false without a query; callers set it for the
        /// dental and veterinary versions.
        /// </summary>
        public bool esCobroOdontograma(string instancia, int numEmpresa, int id, bool besClinOdon)
        {
            bool esodontograma = false;
            if (besClinOdon)
            {
                esodontograma = Modelo.Factorias.Servicios.ServicioCobros.tieneMarcaCobroOdontograma(instancia, numEmpresa, id);
            }
            return esodontograma;
        }

        /// <summary>
        /// Charged means journal flag S or cobrado 1; prev must not be null.
        /// </summary>
        public bool EsPrevCobrada(prevcobros prev)
        {
            return (prev.diariocobro == "S" || prev.cobrado == 1);
        }

        /// <summary>
        /// Charges each row inside a ProgressForm: rows are reloaded by id and skipped when
        /// missing, marked for odontogram charging, already charged, or a receipt not yet remitted.
        /// Each charge uses the previsión's full total with the given date and account, and may
        /// create an actuación when bCrearActuAlCobrar is set. Returns true when at least one row
        /// was charged.
        /// </summary>
        public bool CobrarPrevisionesBloque(string instancia, int numEmpresa, Operador operador, config configuracion, List<DataRow> filas, DateTime fecha, string ctacobro)
        {
            int numCobrables = filas.Count;
            int cobradas = 0;
            bool besClinOdon = Modelo.Configuracion.ObtenerConfiguracion.versionPrograma == Modelo.Configuracion.ObtenerConfiguracion.version.CRModontólogos || Modelo.Configuracion.ObtenerConfiguracion.versionPrograma == Modelo.Configuracion.ObtenerConfiguracion.version.CRMVeterinarias;

            string textoBase = "Generando cobros." + System.Environment.NewLine + "Espere por favor ...";
            using (ProgressForm pform = new ProgressForm(string.Empty))
            {
                pform.DoWork += new ProgressForm.DoWorkEventHandler((f, e) =>
                {
                    foreach (DataRow row in filas)
                    {
                        f.SetProgress(textoBase, false);
                        int idPrev = Convert.ToInt32(row["id"]);
                        prevcobros prev = Modelo.Factorias.Servicios.ServicioCobros.buscarPrevisionCobro(instancia, numEmpresa, idPrev, true);
                        if (prev != null)
                        {
                            if (!esCobroOdontograma(instancia, numEmpresa, prev.id, besClinOdon))//CobrosOdonto: El cobro lo gestionará el servicio de odontograma
                            {
                                if (!EsPrevCobrada(prev))
                                {
                                    if (!Modelo.Factorias.Servicios.ServicioCobros.previsionCobroPerteneceAReciboSinRemesar(_instancia, _numEmpresa, prev.id))
                                    {
                                        // The in-memory mark is set before cobrarPrevision
                                        // receives the entity; total must have a value.
                                        prev.cobrado = 1;
                                        prev.fechacobro = fecha;
                                        Modelo.Factorias.Servicios.ServicioCobros.cobrarPrevision(instancia, numEmpresa, prev, fecha, prev.concepto, prev.total.Value, ctacobro, "", "", true, true, false, true, configuracion.bVerComisiones);
                                        if (configuracion.bCrearActuAlCobrar) Modelo.Factorias.Servicios.ServicioCobros.generarActuAlCobrar(instancia, numEmpresa, configuracion, prev, fecha);
                                        cobradas++;
                                    }
                                }
                            }
                        }
                    }
                });

                if (pform.ShowDialog() == DialogResult.Abort)
                {
                    pform.ShowErrorMessage();
                    return false;
                }
                else
                {
                    // Example: 10 rows with 3 skipped show 'Se han cobrado 7 cobros de los 10
                    // seleccionados'.
                    Comun.Auxiliar.MessageBoxHelper.ShowInfo(string.Format("Se han cobrado {0} cobros de los {1} seleccionados", cobradas, numCobrables));
                    if (cobradas > 0)
                        return true;
                    else
                        return false;
                }
            }
        }

        /// <summary>
        /// Actualiza todas las previsiones de cobro con el nombre del cliente que tiene en su ficha. 
        /// Si no se consigue asociar una prevision de cobro con un cliente desde el campo inumexp, se continua con el siguiente cobro.
        /// </summary>
        /// <param name="DatosVisibles"></param>
        /// <returns>Devuelve true si se han actualizado las previsiones de cobro correctamente, false si no.</returns>
        public bool ActualizarNombrePrevisionesBloque(DataTable DatosVisibles)
        {
            // Two phases. A first ProgressForm scans the rows and stores, per previsión id, fiscal
            // data whose invoice name differs from the stored name; after confirmation a second
            // ProgressForm writes them. ids is filled by the first worker and read by the second.
            Dictionary<int, Modelo.Servicios.ServicioFacturacion.datosfiscales> ids = new Dictionary<int, Modelo.Servicios.ServicioFacturacion.datosfiscales>();
            // Formamos la lista de clientes que queremos modificar
            Dictionary<int, clientes> clientes = new Dictionary<int, clientes>();
            ProgressForm pform = new ProgressForm(string.Empty);
            pform.SetProgress("Revisando Previsiones de Cobro", false);
            pform.DoWork += new ProgressForm.DoWorkEventHandler((f, e) =>
            {
                // The stored name is read from the cliente column when the table has one,
                // otherwise from the database row by row.
                bool tieneCliente = DatosVisibles.Columns.Contains("cliente");
                foreach (DataRow row in DatosVisibles.Rows)
                {
                    int idprev = (int)row["id"];
                    int idCliente = (int)row["inumexp"];

                    // Previsiones inside a remitted receipt are left untouched.
                    if (
                            Modelo.Factorias.Servicios.ServicioCobros.previsionCobroPerteneceAReciboRemesado(_instancia, _numEmpresa, idprev)
                        )
                        continue;

                    clientes clienteprev = null;
                    // Only client-origin previsiones are renamed, decided by the origin column or,
                    // without it, by the service.
                    if ((row.Table.Columns.Contains("origen") && Convert.ToString(row["origen"]) == "cli") ||
                        !row.Table.Columns.Contains("origen") && Modelo.Factorias.Servicios.ServicioCobros.EsPrevisionCobroCliente(_instancia, _numEmpresa, idprev))
                    {
                        // Clients are cached by code so each is loaded once; an unknown client
                        // skips the row.
                        if (!clientes.Keys.Contains(idCliente))
                        {
                            clienteprev = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(_instancia, _numEmpresa, idCliente, false);
                            if (clienteprev == null) continue;
                            clientes.Add(idCliente, clienteprev); // Proceso de cacheo de Clientes
                        }
                        clienteprev = clientes[idCliente];

                        // Cálculo del nombre
                        var datos = Modelo.Factorias.Servicios.ServicioFacturacion.ObtenerDatosFiscalesFactura(clienteprev, clienteprev.snombrecli, clienteprev.snifcli);
                        // The name comes from ObtenerDatosFiscalesFactura with the client's name
                        // and tax id; only rows whose name differs are queued.
                        if ((tieneCliente && datos.nombrefactura != Convert.ToString(row["cliente"])) ||
                            (!tieneCliente && datos.nombrefactura != (string)Modelo.Factorias.Servicios.ServicioCobros.ObtenerCampoPrevcobros(_instancia, _numEmpresa, idprev, "nombrecli")))
                            ids.Add(idprev, datos);
                    }
                }
            });

            if (pform.ShowDialog() == DialogResult.Abort)
            {
                pform.ShowErrorMessage();
                return false;
            }
            else if (ids.Keys.Count == 0)
            {
                MessageBoxHelper.ShowInfo("No hay ninguna previsión de cobro para actualizar");
                return false;
            }
            else
            {
                // Example: 1 change asks 'Se va a modificar una previsión de cobro'; 3 ask 'Se van
                // a modificar 3 previsiones de cobro'.
                string numDatos = ids.Keys.Count == 1 ? "va a modificar una previsión" : string.Format("van a modificar {0} previsiones", ids.Keys.Count);
                if (MessageBoxHelper.Confirm(string.Format("Se {0} de cobro. ¿Deseas continuar?", numDatos)))
                {
                    // Actualizar todas las previsiones de cobro con el nombre
                    ProgressForm pformActualizar = new ProgressForm(string.Empty);
                    pformActualizar.SetProgress("Actualizando datos de previsiones de cobro", false);
                    pformActualizar.DoWork += new ProgressForm.DoWorkEventHandler((f, e) =>
                    {
                        foreach (int idprev in ids.Keys)
                        {
                            Modelo.Factorias.Servicios.ServicioCobros.ActualizarNombrePrevisionCobro(_instancia, _numEmpresa, idprev, ids[idprev]);
                        }
                    });

                    // An error in the update phase is shown and the method returns false.
                    if (pformActualizar.ShowDialog() == DialogResult.Abort)
                        pformActualizar.ShowErrorMessage();
                    else
                    {
                        MessageBoxHelper.ShowInfo(string.Format("Se han actualizado los nombres de {0} previsiones de cobro", ids.Keys.Count));
                        return true;
                    }
                }
                return false;
            }
        }

        #region Estructuras o clases auxiliares internas
        /// <summary>
        /// Pricing settings for CrearLineaCobro: bAgenda chooses which configuration flag turns on
        /// total-based pricing.
        /// </summary>
        public class parametrosConfiguracion
        {
            public config configuracion { get; set; }
            public bool bAgenda { get; set; }
        }

        /// <summary>
        /// Messaging mode for FacturarPrevisionesBloque: Todas shows every notice, EnBloqueCliente
        /// only the final summary, EnBloque none.
        /// </summary>
        public enum TipoFacturacion
        {
            Todas,
            EnBloque,
            EnBloqueCliente
        }

        /// <summary>
        /// Progress shared across successive single-row invoicing calls: numeroafacturar is the
        /// overall total, numerofacturados the count done so far.
        /// </summary>
        public class parametrosBarraProgreso
        {
            public int numeroafacturar { get; set; }
            public int numerofacturados { get; set; }
        }

        /// <summary>
        /// Answer of DatosCobroPadre: whether to charge the bill-to client, and that client when
        /// one exists.
        /// </summary>
        public class cobraralcliente
        {
            public bool clifactu { get; set; }
            public clientes clienteAFacturar { get; set; }
        }

        #endregion

    }
}
