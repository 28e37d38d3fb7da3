/*
 * Runs the follow-up work of the activity edit form once a save is done. traspasarActuacion moves
 * the activity to another file or client by copying its history and then points the form's key
 * fields at the target. enviarEmailValoracionCliente sends rating requests when an activity has
 * just been marked done. salvarFase and salvarContactos store the phase and contacts of new or
 * single-record activities, and enviarCorreo sends the rejected post-it notice.
 * EnviarActuacionACuentas, through enviaracuentas and crearCuentaHonorario, turns a billable,
 * unbilled activity into a cuencli entry; its VAT and IRPF rates come from tables that are cached
 * on the form, and all of these methods share instancia, numEmpresa, operador and actuacion.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;
using System.Net.Mail;
using System.Net.Security;
using System.Security.Cryptography;
using Comun.Clientes.Auxiliar;
using System.Windows.Forms.VisualStyles;
using PdfSharp.Pdf;
using PdfSharp.Drawing;
using Modelo.Servicios.ServicioValoracionesCliente;
using Comun.Contactos;
using Comun.AppContext;
using System.Collections.Concurrent;
using System.Linq.Expressions;
using System.Reflection.Emit;
using Modelo.Factorias;
using Modelo.Entidades;

namespace Comun
{
    public partial class frmEditarActuacion : MNMultipleForm, Comun.Auxiliar.IRefrescable
    {
        #region Método para actualizar el valor de configuración de mostrar avisos previos a señalamientos
        /// <summary>
        /// Stores the "bAvisoSenalVenci" display setting for this company through the common
        /// service, then tells the user that some changes may only apply after the module is
        /// reopened.
        /// </summary>
        private void CambiarEstadoAvisoVencimiento(bool estado)
        {
            Modelo.Factorias.Servicios.ServicioComun.actualizarConfigVisualizacion(this.instancia, this.numEmpresa, estado, "bAvisoSenalVenci");

            MessageBox.Show("Es posible que algunos cambios no se apliquen hasta que se vuelva a abrir el módulo.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        #endregion        

        /// <summary>
        /// Writes the shared guardando flag while holding mutex, so that other code reading it
        /// under the same mutex sees a whole update.
        /// </summary>
        private void actualizarGuardandoTHRSafe(bool valor, string seccion = "")
        {
            // ReleaseMutex has to be called by the same thread that called WaitOne, because a
            // Mutex is owned by the thread that acquired it.
            mutex.WaitOne();
            guardando = valor;
            mutex.ReleaseMutex();
        }

        /// <summary>
        /// Builds a one-row DataTable with the source key of the current activity and passes it to
        /// MoverHistorial.CopiarActuaciones with Traspasar set and the target from _idctoTraspasar
        /// and _iyearTraspasar. Returns false when the copy reports no lines. On success, the
        /// activity and the form's key fields are rewritten so that later saves address the moved
        /// record. icodorigen and iyearorigen, when given, replace the form's own source key.
        /// </summary>
        public bool traspasarActuacion(bool autoguardado, int? icodorigen=null, int? iyearorigen=null)
        {         
            ultimoidctoTraspasar = _idctoTraspasar;
                                    
            DataTable dtOriginal = new DataTable();
            DataRow drOriginal;

            // origen 1 means a file, keyed by inumexp and iyear, and origen 2 means a client,
            // keyed by codigo. Any positive iyear selects 1, and a year of 0 selects 2.
            int origen = (iyear > 0) ? 1 : 2;

            // Only the first transfer records the starting key, so after several transfers
            // icodPrevioTraspaso and iyearPrevioTraspaso still hold the key the activity had
            // before the first one.
            if (primerTraspaso)
            {
                icodPrevioTraspaso = (origen == 1) ? inumexp : codigo;
                iyearPrevioTraspaso = iyear;
            }

            if (autoguardado && primerAutoTraspaso)
                primerAutoTraspaso = false;

            icodTrasTraspaso = (int)_idctoTraspasar;
            iyearTrasTraspaso = _iyearTraspasar;
            
            primerTraspaso = false;

            // The key columns depend on origen: files add inumexp and iyear, clients add icodcli,
            // and both finish with linea and dfechaact.
            dtOriginal.Columns.Add(new DataColumn("origen", System.Type.GetType("System.Int32")));
            if (origen == 1)
            {
                dtOriginal.Columns.Add(new DataColumn("inumexp", System.Type.GetType("System.Int32")));
                dtOriginal.Columns.Add(new DataColumn("iyear", System.Type.GetType("System.Int32")));
            }
            else
            {
                dtOriginal.Columns.Add(new DataColumn("icodcli", System.Type.GetType("System.Int32")));
            }
            dtOriginal.Columns.Add(new DataColumn("linea", System.Type.GetType("System.Int32")));
            dtOriginal.Columns.Add(new DataColumn("dfechaact", System.Type.GetType("System.DateTime")));

            drOriginal = dtOriginal.NewRow();
            drOriginal["origen"] = origen;
            if (origen == 1)
            {
                // The row takes the source key, while the in-memory activity is already switched
                // to the destination file or client.
                drOriginal["inumexp"] = (icodorigen != null) ? icodorigen : inumexp;
                drOriginal["iyear"] = (iyearorigen != null) ? iyearorigen : iyear;
                if (actuacion != null)
                {
                    ((segexp)actuacion).inumexp = (int)_idctoTraspasar;
                    ((segexp)actuacion).iyear = _iyearTraspasar;
                }
            }
            else
            {
                drOriginal["icodcli"] = (icodorigen != null) ? icodorigen : codigo;
                if (actuacion != null)
                    ((segcli)actuacion).icodcli = (int)_idctoTraspasar;
            }
            // Line and activity date complete the source key sent to the copy.
            drOriginal["linea"] = actuacion.linea;
            drOriginal["dfechaact"] = actuacion.dfechaact;
                        
            dtOriginal.Rows.Add(drOriginal);

            Modelo.Servicios.ServicioHistorial.opcionesMoverActuacion opciones = new Modelo.Servicios.ServicioHistorial.opcionesMoverActuacion();
            opciones.Traspasar = true;

            List<int> resp;
            
            // The target id, year and client type come from the _…Traspasar fields, and
            // autoguardado is passed through unchanged.
            resp = Historial.Auxiliar.MoverHistorial.CopiarActuaciones(contexto, Modelo.Gestor.ModulosControl.Actuaciones, dtOriginal, drOriginal, _tipoClienteTraspasar, opciones, (int)_idctoTraspasar, _iyearTraspasar, false, null, false, true, false, false, autoguardado, Comun.AppContext.AppContext.GraphContext);            

            // An empty result list means no activity was copied.
            if (resp.Count == 0)
            {
                return false;
            }
            else
            {
                // The first returned line becomes both the activity's line and linea_clave. The
                // form's file number and year, or its client code, switch to the target so that it
                // reloads and saves against the moved record.
                this.actuacion.linea = this.linea_clave = resp[0];


                if (this.actuacion is segexp)
                {
                    this.inumexp = (int)_idctoTraspasar;
                    this.iyear = _iyearTraspasar;
                }
                else
                {
                    this.codigo = (int)_idctoTraspasar;
                }
                return true;
            }
        }

        /// <summary>
        /// Acts only when the activity has just been marked done, ratings are enabled for the
        /// operator, and a rating was requested. It works on a clone, so actuacion itself is not
        /// changed. It returns the error of the last send, or NoError when nothing was sent.
        /// </summary>
        public async Task<ErrorMailValoracion> enviarEmailValoracionCliente()
        {
            ErrorMailValoracion errorEnvioEmailValoracion = ErrorMailValoracion.NoError;

            if (estadoActuacionCambiadoARealizada() && ModuloValoracionesActivo() && solicitudValoracionesActuacionCliente.valoracionSolicitada)
            {
                Modelo.Entidades.IActuacion actuTmp = (Modelo.Entidades.IActuacion)actuacion.Clone();
                int idEmailEnviado = -1;

                // When one save created activities under several owners, one mail is sent per
                // entry in clavesActuCreadas, reusing the same clone with each key.
                if (crearNueva)
                {
                    int enviados = 0;
                    // Each dictionary key is the activity id. Item1 is the owner key, which is
                    // parsed into number and year for files or converted to a client code. Item2
                    // is the date and Item3 the line.
                    foreach (int id in clavesActuCreadas.Keys)
                    {
                        if (esExpediente)
                        {
                            int inumexp = -1;
                            int iyear = -1;
                            Modelo.Servicios.ServicioExpedientes.ServicioExpedientes.parseIdExpediente(clavesActuCreadas[id].Item1, out inumexp, out iyear);
                            ((segexp)actuTmp).inumexp = inumexp;
                            ((segexp)actuTmp).iyear = iyear;
                        }
                        else
                            ((segcli)actuTmp).icodcli = Convert.ToInt32(clavesActuCreadas[id].Item1);
                        actuTmp.dfechaact = clavesActuCreadas[id].Item2;
                        actuTmp.linea = clavesActuCreadas[id].Item3;
                        actuTmp.id = id;

                        Tuple<int, ErrorMailValoracion> tuplaRetorno = await Modelo.Factorias.Servicios.ServicioValoracionesActuacionCliente.enviarMailValoracionActuacion(instancia, numEmpresa, operador, actuTmp, null);
                        idEmailEnviado = tuplaRetorno.Item1;
                        errorEnvioEmailValoracion = tuplaRetorno.Item2;
                        // A positive email id counts as sent. errorEnvioEmailValoracion is
                        // overwritten on each pass, so only the last result is returned.
                        if (idEmailEnviado > 0)
                            enviados++;
                    }

                    // Shows the success ratio, for example "2 de 3" when one of three sends
                    // returned no positive id.
                    Comun.Auxiliar.frmMessageBoxAuxiliar msgBox = new Comun.Auxiliar.frmMessageBoxAuxiliar("Información", "Se han enviado correctamente " + enviados + " de " + clavesActuCreadas.Count + " correos.", SystemIcons.Information, MessageBoxButtons.OK, null, 0);
                    msgBox.ShowDialog();
                }
                else
                {
                    // When editing a single activity, the clone is sent with its own key
                    // unchanged.
                    Tuple<int, ErrorMailValoracion> tuplaRetorno = await Modelo.Factorias.Servicios.ServicioValoracionesActuacionCliente.enviarMailValoracionActuacion(instancia, numEmpresa, operador, actuTmp, null);
                    idEmailEnviado = tuplaRetorno.Item1;
                    errorEnvioEmailValoracion = tuplaRetorno.Item2;
                }
            }

            return errorEnvioEmailValoracion;
        }
        /// <summary>
        /// Ratings are enabled when the configuration says the rating service is visible for this
        /// operator.
        /// </summary>
        private bool ModuloValoracionesActivo()
        {
            return configuracion.VerValoracionesServicio(operador);
        }
        /// <summary>
        /// True only on the change from not done to done: the box is ticked now and
        /// valorRealizadaOriginal was false. An activity that was already done when opened does not
        /// qualify.
        /// </summary>
        public bool estadoActuacionCambiadoARealizada()
        {
            return (mnChkRealizada.CampoCheck.Checked && valorRealizadaOriginal == false);
        }

        /// <summary>
        /// Shows the most recent phase of the activity identified by file, year, date and line, and
        /// remembers its id for salvarFase. When no phase exists the text is cleared but
        /// idFaseActuacion keeps any earlier value.
        /// </summary>
        private void cargarFaseActuacion(int inumexpAct, int iyearAct, DateTime fechaAct, int lineaAct)
        {
            Modelo.Entidades.segfase fase = Modelo.Factorias.Servicios.ServicioHistorial.obtenerFaseMasRecienteDeActuacion(this.instancia, this.numEmpresa, inumexpAct, iyearAct, fechaAct, lineaAct);
            if (fase != null)
            {
                idFaseActuacion = fase.id;
                mnTxtFase.CampoCombo.Text = fase.fase;
            }
            else
                mnTxtFase.CampoCombo.Text = "";
        }

        /// <summary>
        /// Writes the remembered phase back only for file activities in single-record mode, and
        /// only once a phase id has been set.
        /// </summary>
        private void salvarFase(Modelo.Entidades.IActuacion actuacion)
        {
            if (esExpediente && esFichaUnica() && idFaseActuacion.HasValue)
            {
                if (actuacion is Modelo.Entidades.segexp)
                {
                    Modelo.Entidades.segexp expedientes = (Modelo.Entidades.segexp)actuacion;
                    Modelo.Factorias.Servicios.ServicioHistorial.actualizarFaseMasRecienteDeActuacion(this.instancia, this.numEmpresa, (int)idFaseActuacion, expedientes.inumexp, expedientes.iyear, expedientes.dfechaact, expedientes.linea);
                }
            }
        }

        /// <summary>
        /// For newly created activities in single-record mode, links every contact queued in the
        /// contacts tab to the activity. It uses the file key or the client key, chosen by the
        /// runtime type, together with the activity's date and line.
        /// </summary>
        private void salvarContactos(Modelo.Entidades.IActuacion actuacion)
        {
            if (esFichaUnica() && this.crearNueva)
            {
                if (actuacion is Modelo.Entidades.segexp)
                {
                    Modelo.Entidades.segexp expedientes = (Modelo.Entidades.segexp)actuacion;
                    foreach (int idContacto in this.pnlPestañaContactos.ListaIdContactosAlta)
                    {
                        Modelo.Factorias.Servicios.ServicioContactos.anhadirContactoAActuacionExpediente(this.instancia, this.numEmpresa, expedientes.inumexp, expedientes.iyear, expedientes.dfechaact, expedientes.linea, idContacto);
                    }
                }
                if (actuacion is Modelo.Entidades.segcli)
                {
                    Modelo.Entidades.segcli clientes = (Modelo.Entidades.segcli)actuacion;
                    foreach (int idContacto in this.pnlPestañaContactos.ListaIdContactosAlta)
                    {
                        Modelo.Factorias.Servicios.ServicioContactos.anhadirContactoAActuacionCliente(this.instancia, this.numEmpresa, clientes.icodcli, clientes.dfechaact, clientes.linea, idContacto);
                    }
                }
            }
        }

        /// <summary>
        /// When WelleToCRM is enabled and campo18 has changed from estadoPostIt to "Rechazada",
        /// emails the worker tied to the activity's subusu. The subject is "POST-IT RECHAZADO" plus
        /// the description, and the body is the notes.
        /// </summary>
        private void enviarCorreo()
        {
            if (Modelo.Configuracion.ObtenerConfiguracion.WelleToCRM)
            {
                if (!String.IsNullOrEmpty(actuacion.campo18) && actuacion.campo18 != estadoPostIt)
                {
                    if (actuacion.campo18 == "Rechazada")
                    {
                        int icodcli = Modelo.Factorias.Servicios.ServicioClientes.buscarIcodcliTrabajadorPorSubUsuario(this.instancia, this.numEmpresa, actuacion.subusu);
                        bool correoEnviado = false;
                        // No worker found, an empty email, or an exception all leave correoEnviado
                        // false, so the user sees the failure message. Exceptions are only logged.
                        if (icodcli > 0)
                        {
                            try
                            {
                                Modelo.Entidades.clientes cli = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(this.instancia, this.numEmpresa, icodcli, true);
                                if (!String.IsNullOrEmpty(cli.email))
                                {
                                    InterAplicacion.EnviarCorreo(this.instancia, this.numEmpresa, operador.CodOpe, cli.email, "POST-IT RECHAZADO " + actuacion.sactuacion, actuacion.notas);
                                    correoEnviado = true;
                                }
                            }
                            catch (Exception exc)
                            {
                                Modelo.Logs.LogManager.RecordError(exc.Message);
                            }
                        }
                        if (!correoEnviado)
                            MessageBox.Show("No se pudo enviar el correo de aviso", "Fallo envío", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
        }

        /// <summary>
        /// An entry is made only when the activity is billable (facturable non-null and nonzero)
        /// and not yet billed (facturado null or -1). Client activities also need the accounts tab
        /// or concepts to be visible, peticion mode off, and no mutual control, payment forecast,
        /// voucher or icodcli_per link. File activities need no inumexp_per and must not already
        /// appear in cuencli.
        /// </summary>
        private void EnviarActuacionACuentas(Modelo.Entidades.IActuacion actuacion)
        {
            if (actuacion.facturable != null && actuacion.facturable != 0 && (actuacion.facturado == null || actuacion.facturado == -1))
            {
                if (actuacion.GetType() == typeof(segcli))
                {
                    segcli nuevaActuCliente = (segcli)actuacion;

                    if ((configuracion.bverpestanacuentas != 0 || configuracion.bverconceptoscuentas != 0) && !configuracion.bverpeticion && (nuevaActuCliente.idcontrolmutua == null || nuevaActuCliente.idcontrolmutua == 0) && (nuevaActuCliente.idprevcobros == null || nuevaActuCliente.idprevcobros == 0) && (nuevaActuCliente.idbono == null || nuevaActuCliente.idbono == 0) && nuevaActuCliente.icodcli_per == null)
                    {
                        enviaracuentas(nuevaActuCliente);
                    }
                }
                else//expedientes
                {
                    segexp nuevaActuExpedientes = (segexp)actuacion;
                    if (nuevaActuExpedientes.inumexp_per == null)
                    {
                        if (Modelo.Factorias.Servicios.ServicioHistorial.EsActuacionExpedienteEnCuencli(instancia, numEmpresa, nuevaActuExpedientes) == false)
                        {
                            enviaracuentas(nuevaActuExpedientes);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds an unsaved cuencli from the activity: owner links, date, description, units and
        /// price, and account type. VAT, IRPF and counterpart accounts are then filled from the
        /// file, then the client, then the accounting configuration.
        /// </summary>
        private Modelo.Entidades.ICuenta crearCuentaHonorario(Modelo.Entidades.IActuacion actuacion, DataTable tablaIva, DataTable tablaIrpf)
        {
            Modelo.Entidades.ICuenta cuenta = new Modelo.Entidades.cuencli();

            if (actuacion.GetType() == typeof(segexp))
            {
                Modelo.Entidades.segexp actuExp = (Modelo.Entidades.segexp)actuacion;
                ((cuencli)cuenta).inumexprelacionado = actuExp.inumexp;
                ((cuencli)cuenta).iyearrelacionado = actuExp.iyear;

                // Aqui inicializamos en la cuenta los campos id para que cuando se apunta la cuenta se apunta la actuacion que la salda
                ((cuencli)cuenta).codigoActu = actuExp.inumexp;
                ((cuencli)cuenta).iyearActu = actuExp.iyear;
                ((cuencli)cuenta).dfechaactActu = actuExp.dfechaact;
                ((cuencli)cuenta).lineaActu = actuExp.linea;
            }
            else
            {
                // Client entries point back to their activity through FechaSeg and LineaSeg
                // instead of the activity key fields used for files.
                cuenta = new Modelo.Entidades.cuencli();
                ((cuencli)cuenta).icodcli = ((segcli)actuacion).icodcli;

                cuenta.FechaSeg = actuacion.dfechaact;
                cuenta.LineaSeg = actuacion.linea;
            }
            cuenta.dfecha = actuacion.dfechaact;

            cuenta.sdescripcion = Comun.Facturas.Clases.AuxFacturacion.ObtenerDescripcionCuentaDesdeActuacion(actuacion);


            // With unidad 3, the entry gets 3 units at importe. With unidad 1, 0 or null, it gets
            // 1 unit at precio.
            if (actuacion.unidad > 1)
            {
                cuenta.unidades = actuacion.unidad;
                cuenta.fpreciounitario = actuacion.importe;
            }
            else
            {
                cuenta.unidades = 1;
                cuenta.fpreciounitario = actuacion.precio;
            }

            cuenta.facturar = 1;

            Modelo.Servicios.ServicioFacturacion.TipoCuenta tipocuenta = Modelo.Servicios.ServicioFacturacion.TipoCuenta.HONORARIO;

            string s_tipoCuenta = actuacion.tipocuenta;
            short? honoGasto = actuacion.honogasto;
            // The type stays HONORARIO unless the activity has a tipocuenta or honogasto.
            if (!String.IsNullOrEmpty(s_tipoCuenta) || honoGasto != null)
                tipocuenta = Modelo.Factorias.Servicios.ServicioFacturacion.getTipoCuenta(s_tipoCuenta, 0, honoGasto);

            Modelo.Factorias.Servicios.ServicioFacturacion.setTipoCuenta(tipocuenta, cuenta);

            // fsalidaseuro is always the activity's precio, whatever the number of units.
            cuenta.fsalidaseuro = actuacion.precio;

            //Configuración contable
            Modelo.Entidades.cueconta configuracionContable = null;

            int codcli = -1;
            string ctaiva = "";
            string ctairpf = "";

            // For file activities, the client comes from the file's codcliente, and the file's
            // ctaiva and ctairpf are tried first. Client activities start with blank accounts, so
            // both are resolved from the client.
            if (actuacion.GetType() == typeof(segexp))
            {
                Modelo.Entidades.segexp actuExp = (Modelo.Entidades.segexp)actuacion;

                Modelo.Entidades.expedien expediente = Modelo.Factorias.Servicios.ServicioExpedientes.buscarExpediente(this.instancia, this.numEmpresa, actuExp.inumexp, actuExp.iyear, true);
                codcli = (int)expediente.codcliente.Value;
                ((cuencli)cuenta).icodcli = codcli;

                ctaiva = expediente.ctaiva;
                ctairpf = expediente.ctairpf;
            }
            else
            {
                codcli = ((segcli)actuacion).icodcli;
            }

            // A blank account skips the lookup. A non-blank account missing from the table also
            // counts as not found.
            bool hayCtaIva = !String.IsNullOrEmpty(ctaiva) && cubrirIva(tablaIva, ctaiva, cuenta);
            bool hayCtaIrpf = !String.IsNullOrEmpty(ctairpf) && cubrirIrpf(tablaIrpf, ctairpf, cuenta);
            // Outlay entries also need both counterpart accounts filled below.
            bool vencBancocaja = (tipocuenta == Modelo.Servicios.ServicioFacturacion.TipoCuenta.SUPLIDO);

            // VAT is resolved from the file, then the client, then the configuration's iva
            // account. IRPF is tried from the file and then the client only.
            if (!hayCtaIva || !hayCtaIrpf || vencBancocaja)//Es PROVEEDORES o SUPLIDOS
            {
                if (codcli != -1)
                {
                    Modelo.Entidades.clientes cliente = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(this.instancia, this.numEmpresa, codcli, true);

                    //Iva
                    if (!hayCtaIva)
                    {
                        if (String.IsNullOrEmpty(cliente.ctaiva) || !cubrirIva(tablaIva, cliente.ctaiva, cuenta))
                        {
                            // configuracionContable is loaded lazily at most once per call, for
                            // the year given by obtenerEjercicioContable.
                            if (configuracionContable == null)
                                configuracionContable = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerConfiguracionCuentasContables(this.instancia, this.numEmpresa, obtenerEjercicioContable());
                            cubrirIva(tablaIva, configuracionContable.iva, cuenta);
                        }
                    }
                    //Irpf
                    if (!hayCtaIrpf)
                    {
                        if (String.IsNullOrEmpty(cliente.ctairpf) || !cubrirIrpf(tablaIrpf, cliente.ctairpf, cuenta))
                        {
                        }
                    }
                    //BANCOCAJA
                    if (vencBancocaja && cliente != null)
                    {
                        // For outlays, contpar1 is filled only when empty, from the client's
                        // ctabancocaja or else the configuration's contprsu.
                        if (String.IsNullOrEmpty(cuenta.contpar1))
                            if (!String.IsNullOrEmpty(cliente.ctabancocaja))
                                cuenta.contpar1 = cliente.ctabancocaja;
                            else
                            {
                                if (configuracionContable == null)
                                    configuracionContable = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerConfiguracionCuentasContables(this.instancia, this.numEmpresa, obtenerEjercicioContable());
                                cuenta.contpar1 = configuracionContable.contprsu;
                            }

                        //PROVEEDORES
                        if (String.IsNullOrEmpty(cuenta.contpar2))
                        {
                            // contpar2 comes from the client's CtaProvSupl or else the
                            // configuration's provsupl, and is copied into the entry's
                            // CtaProvSupl.
                            if (!String.IsNullOrEmpty(cliente.CtaProvSupl))
                                cuenta.contpar2 = cliente.CtaProvSupl;
                            else
                            {
                                if (configuracionContable == null)
                                    configuracionContable = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerConfiguracionCuentasContables(this.instancia, this.numEmpresa, obtenerEjercicioContable());
                                cuenta.contpar2 = configuracionContable.provsupl;
                            }
                            cuenta.CtaProvSupl = cuenta.contpar2;
                        }
                    }
                }
            }
            return cuenta;
        }

        /// <summary>
        /// Looks up the first VAT row whose numcta matches. On a match it copies totiva to iva and
        /// iva to poriva, and sets porrecargo to recequ only when recargo is true, otherwise 0.
        /// Null cells become 0 or false. With no match it returns false and leaves cuenta
        /// unchanged.
        /// </summary>
        private bool cubrirIva(DataTable tabla, string ctaiva, Modelo.Entidades.ICuenta cuenta)
        {
            DataRow[] rows = tabla.Select("numcta = '" + ctaiva + "'");
            if (rows.Length == 0)
                return false;
            else
            {
                cuenta.ctaiva = ctaiva;
                cuenta.iva = (Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableDecimal(rows[0]["totiva"]) ?? 0);
                if ((Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableBool(rows[0]["recargo"]) ?? false))
                    cuenta.porrecargo = (Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableDecimal(rows[0]["recequ"]) ?? 0);
                else
                    cuenta.porrecargo = 0;
                cuenta.poriva = (Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableDecimal(rows[0]["iva"]) ?? 0);
                return true;
            }
        }

        /// <summary>
        /// Same lookup as cubrirIva on the IRPF table. On a match it stores the account and the
        /// row's irpf as a decimal.
        /// </summary>
        private bool cubrirIrpf(DataTable tabla, string ctairpf, Modelo.Entidades.ICuenta cuenta)
        {
            DataRow[] rows = tabla.Select("numcta = '" + ctairpf + "'");
            if (rows.Length == 0)
                return false;
            else
            {
                cuenta.ctairpf = ctairpf;
                cuenta.irpf = Convert.ToDecimal(rows[0]["irpf"]);
                return true;
            }
        }

        /// <summary>
        /// -1 means no fiscal year has been set, so the last available year up to the current
        /// calendar year is used.
        /// </summary>
        private int obtenerEjercicioContable()
        {
            if (this.ejercicioContable == -1)
                return Modelo.Factorias.Servicios.ServicioComun.obtenerUltimoEjercicioDisponible(this.instancia, this.numEmpresa, DateTime.Now.Year);
            else
                return this.ejercicioContable;
        }

        /// <summary>
        /// Loads the VAT and IRPF tables only once per form and keeps them in fields. It then
        /// builds the entry, chooses its class and creates it under the owning client.
        /// </summary>
        private void enviaracuentas(Modelo.Entidades.IActuacion actuacion)
        {
            if (this.cuentasIVA == null)
                this.cuentasIVA = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerTiposIva(this.instancia, this.numEmpresa, this.obtenerEjercicioContable(), Modelo.Servicios.ServicioFacturacion.ServicioFacturacion.TiposIVA.Normal);
            if (this.cuentasIRPF == null)
                this.cuentasIRPF = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerTiposIrpf(this.instancia, this.numEmpresa, this.obtenerEjercicioContable(), "");
            Modelo.Entidades.ICuenta cuenta = crearCuentaHonorario(actuacion, this.cuentasIVA, this.cuentasIRPF);

            Modelo.Servicios.ServicioFacturacion.ClaseCuenta claseCuenta = Modelo.Servicios.ServicioFacturacion.ClaseCuenta.OFICIAL;
            // Operators with bverpresupuesto equal to 1 create the entry as PRESUPUESTO instead
            // of OFICIAL.
            if (operador.bverpresupuesto != null && operador.bverpresupuesto == 1)
                claseCuenta = Modelo.Servicios.ServicioFacturacion.ClaseCuenta.PRESUPUESTO;

            // Client activities are created under their own icodcli. File activities use the
            // icodcli that crearCuentaHonorario took from the file's client.
            if (actuacion.GetType() == typeof(Modelo.Entidades.segcli))
            {
                Modelo.Entidades.segcli actuCli = (Modelo.Entidades.segcli)actuacion;
                Modelo.Factorias.Servicios.ServicioFacturacion.crearCuentaCliente(this.instancia, this.numEmpresa, actuCli.icodcli, claseCuenta, (Modelo.Entidades.cuencli)cuenta);
            }
            else
            {

                // The file balance is updated with the new entry before the entry is created, and
                // its related file and year are set again from the activity just beforehand.
                Modelo.Factorias.Servicios.ServicioExpedientes.ActualizarSaldoExpediente(this.instancia, this.numEmpresa, (Modelo.Entidades.cuencli)cuenta);
                Modelo.Entidades.segexp actuExp = (Modelo.Entidades.segexp)actuacion;
                ((cuencli)cuenta).iyearrelacionado = actuExp.iyear;
                ((cuencli)cuenta).inumexprelacionado = actuExp.inumexp;
                Modelo.Factorias.Servicios.ServicioFacturacion.crearCuentaCliente(this.instancia, this.numEmpresa, ((cuencli)cuenta).icodcli, claseCuenta, (Modelo.Entidades.cuencli)cuenta);
            }
        }

    }
}
