/*
 * Applies a choice made in the actuation edit form: a predefined actuation, a client or an
 * expediente. seleccionarPredefinida copies the template's values into the form controls and into
 * the actuacion entity, offers to import its attachments, and for expedientes asks validadorSegexp
 * for extra data, which rellenarDatosExtraActuPredef writes into controls key by key.
 * seleccionarCliente and seleccionarExpediente set the owner on actuacion (cast to segcli or
 * segexp), check the privacy permission and call InvalidarForm when it is denied. When the check
 * passes they fill the owner label, the alert text and the responsible user. For expedientes,
 * seleccionarFasePrincipal may then preselect the main phase in the phase combo. The methods share
 * form fields such as actuacion, actuacionPredefinida, codusuFicha, Usuario and the
 * cargaInicialActualizarImportes flag.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.Linq;
using System.Windows.Forms;
using Comun.AppContext;
using Controles;
using Controles.IxraLix;
using DevExpress.XtraReports.Parameters;
using System.Data.Common;
using Comun.Auxiliar;
using Comun.Clientes.Auxiliar;
using Comun.Documentacion;
using Comun.Expedientes.Auxiliar;
using Comun.Historial;
using Comun.Historial.Auxiliar;
using Comun.Informes;
using DevExpress.Utils;
using Modelo;
using Modelo.Conversores;
using Modelo.Entidades;
using Modelo.Entidades.Adjuntos;
using FactoriaServicios = Modelo.Factorias.Servicios;
using Modelo.Logs;
using Modelo.Servicios.ServicioClientes;
using Modelo.Servicios.ServicioExpedientes;
using Modelo.Servicios.ServicioFases;
using Modelo.Servicios.ServicioOperador;
using Modelo.Servicios.ServicioPlantillas;
using Microsoft.VisualBasic;
using Comun.Seguridad;
using System.Collections.Concurrent;
using Google.Apis.Calendar.v3.Data;
using System.Xml.Serialization;
using PdfSharp.Pdf;
using Comun.Seguros;

namespace Comun
{
    public partial class frmEditarActuacion : Clientes.Auxiliar.MNMultipleForm, IRefrescable
    {
        /// <summary>
        /// Fills the form from a predefined actuation. Most values are read from the
        /// actuacionPredefinida field, not from the argument, so the field must be assigned first.
        /// </summary>
        private void seleccionarPredefinida(actuaci actuPredef)
        {
            // A null template leaves the form untouched.
            if (actuPredef != null)
            {
                //Si he escogido una predefinida diferente y tiene adjuntos importo si el usuario acepta 
                if (!(actuacionPredefinida != null && actuacionPredefinida.codigo == actuPredef.codigo) || crearNueva)
                {
                    // The field is replaced only when the code differs from the current template
                    // or crearNueva is set. Picking the same code again otherwise keeps the
                    // existing template object, and everything below reads from it.
                    actuacionPredefinida = actuPredef;
                }

                // The template's attachments are fetched every time, even when the user later
                // declines to import them.
                List<AdjuntosGeneral> lAdjuntos = FactoriaServicios.ServicioAdjuntos.ObtenerListaAdjuntosActuPredef(instancia, numEmpresa, actuPredef.codigo, AdjuntosGeneral.TipoEntidad.ActuacionesPredefinidas);
                bool bImportarAdjuntos = true;
                // historialPredefinidas remembers codes already applied in this form. On first use
                // the attachments are imported without asking. On a repeat the user is asked, and
                // only if the template actually has attachments.
                if (!historialPredefinidas.Contains(actuPredef.codigo))
                {
                    historialPredefinidas.Add(actuPredef.codigo);
                }
                else
                {
                    if (lAdjuntos.Count > 0)
                    {
                        bImportarAdjuntos =
                            DialogResult.Yes ==
                            MessageBox.Show("Ya se han cargado los adjuntos de la actuación predefinida seleccionada, ¿ quieres volver a importarlos ?", "Atención",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                    }
                }
                if (bImportarAdjuntos && lAdjuntos.Count > 0)
                {
                    // The dictionary is keyed by ruta, so two attachments with the same path make
                    // ToDictionary throw. The documentation tab is reloaded so it picks the files
                    // up.
                    FicherosAAñadirPredef = lAdjuntos.ToDictionary(x => x.ruta, x => x.tipoRuta);
                    cargarPestañaDocumentacion(true);
                }

                // Links collected for a previously chosen template are discarded. They are rebuilt
                // further down only when esFichaUnica() holds.
                actuacionesEnlazadas.Clear();
                diasFechaActEnlazadas.Clear();
                diasFechaAviEnlazadas.Clear();
                
                // Cargo los datos de la actuación predefinida.
                codigoPredefinidaSeleccionada = actuacionPredefinida.codigo;
                mnTxtDescripcion.Text = actuacionPredefinida.descripcion;
                mnTxtRef.Text = actuacionPredefinida.Referencia;
                autoimportecuentasSeleccionada = actuacionPredefinida.autoimportecuentas;
                dctoenaltasSeleccionada = actuacionPredefinida.dctoenaltas;
                emailenaltasSeleccionada = actuacionPredefinida.emailenaltas;
                codopeemailenaltasSeleccionada = actuacionPredefinida.codopeemailenaltas;
                campofecha1Seleccionada = actuacionPredefinida.campofecha1;
                campofecha2Seleccionada = actuacionPredefinida.campofecha2;
                campofecha3Seleccionada = actuacionPredefinida.campofecha3;
                campofecha4Seleccionada = actuacionPredefinida.campofecha4;
                campofecha5Seleccionada = actuacionPredefinida.campofecha5;
                conlinkaltasSeleccionada = actuacionPredefinida.conlinkaltas;
                conlinkSeleccionada = actuacionPredefinida.conlink;
                emailwordenaltasSeleccionada = actuacionPredefinida.emailwordenaltas;
                tipocuentaSeleccionada = actuacionPredefinida.tipocuenta;
                honogasto = actuacionPredefinida.honogasto;
                campoSeleccionada = actuacionPredefinida.campo;
                linkSeleccionada = actuacionPredefinida.link;
                tituloSeleccionada = actuacionPredefinida.titulolink;
                // The template's user is applied only when it is positive and no agenda user was
                // fixed for this form. The user list is then cleared and the displayed name
                // refreshed.
                if (actuacionPredefinida.codsubusu > 0 && !UsuarioAgenda.HasValue)
                {
                    cambiarUsuarioSinValueChanged((int)actuacionPredefinida.codsubusu);
                    if (listaUsuarios != null) listaUsuarios.Clear();
                    fijarNombreUsuario();
                }
                CargarNotas(actuacionPredefinida);
                autoimporte = actuacionPredefinida.autoimporte;
                origenimporte = actuacionPredefinida.origenimporte;
                // With origenimporte 2 and autoimporte 1 the amount field is relabelled as a
                // percentage of the template's campo value.
                if (origenimporte == 2 && autoimporte == 1) 
                    mnTxtImporte.Etiqueta = "% " + actuacionPredefinida.campo;
                // A missing tariff type becomes 0.
                tipotarifa = actuacionPredefinida.tipotarifa ?? 0;
                // In a work plan the deadline type is left as it is.
                if (planTrabajo == false)
                    mnCbxTipoPlazo.CampoCombo.Text = actuacionPredefinida.tipoplazoseg;
                mnCbxTipoActuacion.CampoCombo.Text = actuacionPredefinida.tipo;

                // The agenda check can only be switched on here. If it is already checked, or
                // disabled, it is left alone.
                if (mnChkAgenda.Enabled && !this.mnChkAgenda.CampoCheck.Checked) this.mnChkAgenda.CampoCheck.Checked = actuacionPredefinida.agenda == (int)SiNo.Si;

                // With confechaavi 1 the notice date is today plus diasfechaavi; for example 3
                // gives three days from today. The hour comes from configuracion.horainiactu, or
                // 08:00:00 when that is not set.
                if (actuacionPredefinida.confechaavi == 1)
                {
                    mnTxtFechaAviso.CampoFecha.DateTime = DateTime.Today.AddDays(actuacionPredefinida.diasfechaavi);
                    mnTxtHoraAviso.CampoTiempo.Text = (configuracion.horainiactu.HasValue ? configuracion.horainiactu.Value : new DateTime(1, 1, 1, 8, 0, 0)).ToString("HH:mm:ss");
                }
                mnChkPrioridad.CampoCheck.Checked = actuacionPredefinida.alertas == (int)SiNo.Si ? true : false;
                mnChkTr.CampoCheck.Checked = actuacionPredefinida.tipoHistoTR > 0 ? true : false;
                /* Pestaña Acceso Web */
                mnChkWeb.CampoCheck.Checked = actuacionPredefinida.publicar == (int)SiNo.Si ? true : false;
                // Zero or negative times leave the time fields untouched. A positive time also
                // recalculates the end date through CalculaFechaFinal.
                if (actuacionPredefinida.tiempo > 0)
                {
                    mnTxtTiempo.CampoTiempo.Text = Fechas.intToTime((int)actuacionPredefinida.tiempo) ?? "";
                    CalculaFechaFinal(mnTxtTiempo);
                }
                if (actuacionPredefinida.tiempoprevisto > 0)
                {
                    mnTxtTiempoPrevisto.CampoTiempo.Text = Fechas.intToTime((int)(actuacionPredefinida.tiempoprevisto ?? 0)) ?? "";
                }
                // Amounts are copied only for auto-amount templates.
                // cargaInicialActualizarImportes stays true while the unit, amount and price
                // fields are written, and is reset at the end.
                if (actuacionPredefinida.autoimporte == 1)
                {
                    cargaInicialActualizarImportes = true;
                    mnTxtUnidades.CampoNumero.DecimalValueNullable = actuacionPredefinida.unidad;
                    unidad = (decimal?)mnTxtUnidades.CampoNumero.DecimalValueNullable;
                    this.actuacion.unidad = actuacionPredefinida.unidad;
                    mnTxtImporte.CampoNumero.DecimalValueNullable = actuacionPredefinida.importe;
                    this.actuacion.importe = actuacionPredefinida.importe;
                    importe = (decimal?)mnTxtImporte.CampoNumero.DecimalValueNullable;
                    // A non-zero template price wins. Otherwise it is derived as unidad times
                    // importe; for example 2 units and an importe of 15 give 30. If neither
                    // applies, whatever price is already in the field is copied to
                    // actuacion.precio.
                    if (!(actuacionPredefinida.precio == null || actuacionPredefinida.precio == 0M))
                    {
                        mnTxtPrecio.CampoNumero.DecimalValueNullable = actuacionPredefinida.precio;
                    }
                    else if (actuacionPredefinida.unidad > 0 && actuacionPredefinida.importe != null && actuacionPredefinida.importe != 0M)
                    {
                        mnTxtPrecio.CampoNumero.DecimalValueNullable = actuacionPredefinida.unidad * (double)actuacionPredefinida.importe.Value;
                    }
                    this.actuacion.precio = mnTxtPrecio.CampoNumero.DecimalValue;
                    cargaInicialActualizarImportes = false;
                }
                mnChkAviso.CampoCheck.Checked = (actuacionPredefinida.alarma == (int)SiNo.Si ? true : false);
                // A null index becomes -1, which leaves the combo with no selection.
                this.mncbxEmergente.CampoCombo.SelectedIndex = actuacionPredefinida.indexal ?? -1;
                 
                /* Campos 10 y 20 Pestaña Conceptos */
                if (actuacionPredefinida.campofecha1 != null) this.txtCampoFecha1.DateTime = (DateTime)actuacionPredefinida.campofecha1;
                // Date fields are overwritten only when the template has a value, while the text
                // fields below are always overwritten, even with null.
                if (actuacionPredefinida.campofecha2 != null) this.txtCampoFecha2.DateTime = (DateTime)actuacionPredefinida.campofecha2;
                if (actuacionPredefinida.campofecha3 != null) this.txtCampoFecha3.DateTime = (DateTime)actuacionPredefinida.campofecha3;
                if (actuacionPredefinida.campofecha4 != null) this.txtCampoFecha4.DateTime = (DateTime)actuacionPredefinida.campofecha4;
                if (actuacionPredefinida.campofecha5 != null) this.txtCampoFecha5.DateTime = (DateTime)actuacionPredefinida.campofecha5;
                if (actuacionPredefinida.campofecha6 != null) this.txtCampoFecha6.DateTime = (DateTime)actuacionPredefinida.campofecha6;
                this.txtCampo1.Text = actuacionPredefinida.campo1;
                this.txtCampo2.Text = actuacionPredefinida.campo2;
                this.txtCampo3.Text = actuacionPredefinida.campo3;
                this.txtCampo4.Text = actuacionPredefinida.campo4;
                this.txtCampo5.Text = actuacionPredefinida.campo5;
                this.txtCampo6.Text = actuacionPredefinida.campo6;
                this.txtCampo7.Text = actuacionPredefinida.campo7;
                this.txtCampo8.Text = actuacionPredefinida.campo8;
                this.txtCampo9.Text = actuacionPredefinida.campo9;
                if (actuacionPredefinida.campofecha7 != null) this.txtCampoFecha7.DateTime = (DateTime)actuacionPredefinida.campofecha7;
                if (actuacionPredefinida.campofecha8 != null) this.txtCampoFecha8.DateTime = (DateTime)actuacionPredefinida.campofecha8;
                if (actuacionPredefinida.campofecha9 != null) this.txtCampoFecha9.DateTime = (DateTime)actuacionPredefinida.campofecha9;
                if (actuacionPredefinida.campofecha10 != null) this.txtCampoFecha10.DateTime = (DateTime)actuacionPredefinida.campofecha10;
                if (actuacionPredefinida.campofecha11 != null) this.txtCampoFecha11.DateTime = (DateTime)actuacionPredefinida.campofecha11;
                if (actuacionPredefinida.campofecha12 != null) this.txtCampoFecha12.DateTime = (DateTime)actuacionPredefinida.campofecha12;
                this.txtCampo10.Text = actuacionPredefinida.campo10;
                this.txtCampo11.Text = actuacionPredefinida.campo11;
                this.txtCampo12.Text = actuacionPredefinida.campo12;
                this.txtCampo13.Text = actuacionPredefinida.campo13;
                this.txtCampo14.Text = actuacionPredefinida.campo14;
                this.txtCampo15.Text = actuacionPredefinida.campo15;
                this.txtCampo16.Text = actuacionPredefinida.campo16;
                this.txtCampo17.Text = actuacionPredefinida.campo17;
                this.txtCampo18.Text = actuacionPredefinida.campo18;

                try
                {
                    // A null backcolor is treated as 0. Neither 0 nor 12632256 sets a colour, and
                    // 12632256 also disables the combo.
                    int predefcolor = Convert.ToInt32(actuacionPredefinida.backcolor ?? 0);
                    if (!(predefcolor == 12632256 || predefcolor == 0))
                        cmbColor.SelectedValue = Colores.DelphiIntColorToColor(predefcolor, true, true);
                    else
                    {
                        if (predefcolor == 12632256)
                            cmbColor.Enabled = false;
                    }
                    // Enabled is then set from the realizada check whatever the branch above
                    // chose, so a completed actuation locks colour, notice and popup.
                    cmbColor.Enabled = !mnChkRealizada.CampoCheck.Checked;
                    mnChkAviso.Enabled = !mnChkRealizada.CampoCheck.Checked;
                    mncbxEmergente.Enabled = !mnChkRealizada.CampoCheck.Checked;
                }
                catch (Exception)
                {
                    cmbColor.Enabled = false;
                    MessageBox.Show(this, "No se ha podido cargar el color para esta actuación predefinida",
                        "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // The exception is rethrown after the warning, so nothing below runs for this
                    // template.
                    throw;
                }

                // The cost is copied only when aplicarcoste holds exactly this text and a cost
                // price exists.
                if (actuacionPredefinida.aplicarcoste == "Coste Acto Predefinido" &&
                    actuacionPredefinida.preciocoste != null)
                    mnTxtCoste.CampoNumero.DecimalValue =
                        (decimal) actuacionPredefinida.preciocoste;
                pnlCostesActu.AsignarDatosDesdePredefinida(actuacionPredefinida);
                // The costs panel gets the price as it now stands in the price field, after the
                // auto-amount step above.
                pnlCostesActu.Precio = Convert.ToDecimal(mnTxtPrecio.CampoNumero.Text);
                // txtHora_Leave is run with null sender and arguments while the flag is raised,
                // and the flag is lowered again right after.
                cargaInicialActualizarImportes = true;
                txtHora_Leave(null, null);
                cargaInicialActualizarImportes = false;
                this.mnTxtAula.Text = actuacionPredefinida.aula;
                // descartarEnlazadas is true when the template marks actuenaltas as No;
                // descartarLinks follows conlinkaltas in the same way.
                descartarEnlazadas = actuacionPredefinida.actuenaltas == (int)SiNo.No;
                descartarLinks = actuacionPredefinida.conlinkaltas == (int)SiNo.No;
                actuenlaceSeleccionada = actuacionPredefinida.actuenlace;
                conactuenlaceSeleccionada = actuacionPredefinida.conactuenlace;
                mnChkFacturar.CampoCheck.Checked =
                    actuacionPredefinida.actufacturada == (int)SiNo.Si ? true : false;
                // Predefined concepts are added only when the concepts tab is active.
                if (conceptosActivados) pnlPestañaConceptos.añadirConceptosPredefinida(actuacionPredefinida.codigo);
                // Linked actuations are loaded into the lists cleared earlier, only for
                // single-record forms.
                if(esFichaUnica()) ActuacionAuxiliar.CargarActuacionesEnlazadas(this.actuacion, actuacionPredefinida, actuacionesEnlazadas, esExpediente);
                /*Todas las propiedades de recordar se heredan a la actuación*/
                ((IRecordable)this.actuacion).RecConWordCli = ((IRecordable)actuacionPredefinida).RecConWordCli;
                ((IRecordable)this.actuacion).IndexTimeRecWordCli = ((IRecordable)actuacionPredefinida).IndexTimeRecWordCli;
                ((IRecordable)this.actuacion).RecPlantillaWordCli = ((IRecordable)actuacionPredefinida).RecPlantillaWordCli;
                ((IRecordable)this.actuacion).RecConSmsCli = ((IRecordable)actuacionPredefinida).RecConSmsCli;
                ((IRecordable)this.actuacion).IndexTimeRecSmsCli = ((IRecordable)actuacionPredefinida).IndexTimeRecSmsCli;
                ((IRecordable)this.actuacion).id_plantillasms = ((IRecordable)actuacionPredefinida).id_plantillasms;
                ((IRecordable)this.actuacion).RecConWordUsu = ((IRecordable)actuacionPredefinida).RecConWordUsu;
                ((IRecordable)this.actuacion).IndexTimeRecWordUsu = ((IRecordable)actuacionPredefinida).IndexTimeRecWordUsu;
                ((IRecordable)this.actuacion).RecPlantillaWordUsu = ((IRecordable)actuacionPredefinida).RecPlantillaWordUsu;
                ((IRecordable)this.actuacion).IndexTimeRecUsu = ((IRecordable)actuacionPredefinida).IndexTimeRecUsu;
                ((IRecordable)this.actuacion).RecConUsu = ((IRecordable)actuacionPredefinida).RecConUsu;


                // These document and email settings are copied straight to the entity, with no
                // control involved.
                actuacion.incluirlineasel = actuacionPredefinida.incluirlineasel;
                actuacion.condcto = actuacionPredefinida.condcto;
                actuacion.plantilladcto = actuacionPredefinida.plantilladcto;
                actuacion.incluiractufechatipo = actuacionPredefinida.incluiractufechatipo;
                actuacion.conemail = actuacionPredefinida.conemail;
                actuacion.plantillaemail = actuacionPredefinida.plantillaemail;
                /* Pestaña Informes  */
                pnlInformesAutomaticosActuacion.CargarDatos(actuacionPredefinida);
                /* Pestaña Recordatorios */
                recordatorios1.CargarDatos(actuacionPredefinida);

                /*Solicitud de valoraciones a cliente*/
                solicitudValoracionesActuacionCliente.cargarDatosDesdeActuacion(actuacionPredefinida);

                // Extra data is requested only for expedientes with a validator. It is applied
                // even when an error comes back, and the error is then shown as a warning.
                if (esExpediente && validadorSegexp != null)
                {
                    string error;
                    var datosExtra = validadorSegexp.obtenerDatosExtraActuPredef(instancia, numEmpresa, inumexp, iyear, actuacionPredefinida, out error);
                    rellenarDatosExtraActuPredef(datosExtra);
                    if (error != null)
                        Auxiliar.MessageBoxHelper.ShowWarning(error);
                }

                // The amount origin and auto-amount flag are stored on the entity before
                // ActualizaImporte is called.
                actuacion.origenimporte = actuacionPredefinida.origenimporte;
                actuacion.autoimporte = actuacionPredefinida.autoimporte;

                ActualizaImporte();

                /*Establecer la propiedad tarifa*/
                if (VerCampoTarifa)
                {
                    // The user is asked only when both the current and the template tariff exist
                    // and differ; for example 4 against 7. Otherwise si stays true and the
                    // template tariff, possibly null, is applied. Answering No keeps the entity
                    // and the concepts panel unchanged.
                    bool si = true;
                    int? tarifaActual = (int?)txtTarifa.CampoTexto.ValorInterno;
                    if (tarifaActual != null && actuacionPredefinida.idTarifa != null && tarifaActual != actuacionPredefinida.idTarifa)
                        si = DialogResult.Yes == MessageBox.Show("La tarifa de la predefinida es distinta a la tarifa del paciente para esta actuación. " +
                              "¿Deseas continuar?", "Atención", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                    if (si)
                    {
                        ((segcli)actuacion).idTarifa = actuacionPredefinida.idTarifa;
                        // The concepts panel is given the same tariff so that both stay in step.
                        pnlPestañaConceptos.IdTarifa = actuacionPredefinida.idTarifa;
                    }
                }
            }
        }

        /// <summary>
        /// Applies the extra values returned for an expediente. A null dictionary does nothing, and
        /// unknown keys are ignored.
        /// </summary>
        private void rellenarDatosExtraActuPredef(Dictionary<string, object> datos)
        {
            if (datos != null)
            {
                foreach (var key in datos.Keys)
                {
                    // Each key has its own try, so a value that fails to convert or cast is logged
                    // and the remaining keys are still applied.
                    try
                    {
                        switch (key)
                        {
                            case "acturealizada":
                                // The value goes through Convert.ToBoolean, so it may be a bool, a
                                // number or a text form of a boolean.
                                mnChkRealizada.CampoCheck.Checked = Convert.ToBoolean(datos[key]);
                                break;

                            case "campo11":
                                txtCampo11.Text = Convert.ToString(datos[key]);
                                break;

                            case "campo12":
                                txtCampo12.Text = Convert.ToString(datos[key]);
                                break;

                            case "segexprelexp":
                                {
                                    // The related-record panels accept only DataTable values. A
                                    // null value is skipped, and any other type fails the cast and
                                    // is logged.
                                    var obj = datos[key];
                                    if (obj != null)
                                    {
                                        pnlPestañaExpRelacionados.CargarDatosExternos((DataTable)obj);
                                    }
                                }
                                break;

                            case "segexprelexpperd1":
                                {
                                    var obj = datos[key];
                                    if (obj != null)
                                    {
                                        pnlPestañaPersox1.CargarDatosExternos((DataTable)obj);
                                    }
                                }
                                break;
                        }
                    }
                    catch (Exception ex)
                    {
                        LogManager.RecordError($"Error al cargar datos extra de actuación predefinida: {ex}");
                    }
                }
            }
        }

        /// <summary>
        /// Sets the client as owner. A code of zero or less changes nothing on the entity, but the
        /// diagnosis panel is still initialised with a null client type.
        /// </summary>
        private void seleccionarCliente(int icodcli)
        {
            ServicioClientes.tipoCliente? tipoCliente = null;

            if (icodcli > 0)
            {
                // The actuation is cast to segcli, so this path requires a client actuation.
                segcli segcli = ((segcli) actuacion);
                icodopor = segcli.icodopor;
                segcli.icodcli = icodcli;
                codigo = icodcli;
                clientes cliente = FactoriaServicios.ServicioClientes.buscarCliente(instancia, numEmpresa, segcli.icodcli, true);

                // From the agenda the privacy check is skipped unless bValidarPrivacidadAgenda is
                // set. A denied check invalidates the form and returns before the diagnosis panel
                // is initialised. By then icodcli and codigo have already been stored.
                if ((!_desdeAgenda || configuracion.bValidarPrivacidadAgenda) && !AuxNivelesPrivacidad.TengoPermiso(instancia, numEmpresa, operador, cliente, true))
                {
                    InvalidarForm();
                    return;
                }
                tipoCliente = FactoriaServicios.ServicioClientes.obtenerTipoCliente(cliente);
                // A client without a type is treated as Cliente for both the template type and
                // the label.
                tipoPlantilla = FactoriaServicios.ServicioPlantillas.GetTipoplantillaFromTipocliente(tipoCliente.HasValue ? tipoCliente.Value : ServicioClientes.tipoCliente.Cliente);
                mnTxtDueño.Etiqueta = AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(tipoCliente.HasValue ? tipoCliente.Value : ServicioClientes.tipoCliente.Cliente, false);
                mnTxtDueño.Text = cliente.snombrecli;
                if (cliente.balerta == (byte) SiNo.Si && !string.IsNullOrEmpty(cliente.textoalerta))
                {
                    // The alert text is replaced only when the client has an active, non-empty
                    // alert; otherwise any earlier text stays.
                    _textoAlerta = cliente.textoalerta;
                }
                // A client with no CodSubUSu counts as 0, meaning no user of its own.
                codusuFicha = cliente.CodSubUSu ?? 0;
                // Only when the operator has no fixed user (codusuOperador 0) does the record's
                // user decide. A positive record user is assigned if it differs, and otherwise the
                // user is reset to 0.
                if (codusuOperador == 0)
                {
                    if (codusuFicha > 0 && Usuario != codusuFicha)
                        Usuario = codusuFicha;
                    else if (codusuFicha <= 0)
                        Usuario = 0;
                } //Si el operador no tiene permisos para forzar el usuario, fijamos el usuario de la ficha
                // clienteSeleccionado is set only after the permission check has passed.
                clienteSeleccionado = cliente;
            }

            inicializarPanelDiagnostico(tipoCliente);
        }

        /// <summary>
        /// Sets the expediente as owner. The number and year are stored on the entity and the form
        /// before the permission check, so they remain set even when access is denied.
        /// </summary>
        private void seleccionarExpediente(int inumexp, int iyear)
        {
            segexp segexp = ((segexp) actuacion);

            segexp.inumexp = inumexp;
            segexp.iyear = iyear;
            codigo = inumexp;
            this.iyear = iyear;
            this.inumexp = inumexp;
            // The expediente is looked up by number and year. Nothing here checks the result for
            // null before it is used.
            expedien exp = FactoriaServicios.ServicioExpedientes.buscarExpediente(instancia, numEmpresa, inumexp, iyear, true);

            // The same agenda rule as for clients: the privacy check is skipped for agenda use
            // unless configuracion.bValidarPrivacidadAgenda is set.
            if (!_desdeAgenda || configuracion.bValidarPrivacidadAgenda)
            {
                if (!AuxNivelesPrivacidad.TengoPermiso(instancia, numEmpresa, operador, exp, true))
                {
                    InvalidarForm();
                    return;
                }
            }

            mnTxtDueño.Etiqueta = Comun.AppContext.AppContext.EtiquetasIni.EtiqExpedientes(false);
            // The owner text reads number/year followed by the description.
            mnTxtDueño.Text = exp.expediente + "/" + exp.iyear + " " + exp.descripcion;
            if (exp.balerta == (byte) SiNo.Si && !string.IsNullOrEmpty(exp.textoalerta))
            {
                _textoAlerta = exp.textoalerta;
            }
            codusuFicha = exp.codsubusu;
            // The main phase is preselected only when bverfaseseg is 1.
            if (configuracion.bverfaseseg == 1)
                seleccionarFasePrincipal(exp);
            // Same rule as for clients: the record's user is applied only when the operator has no
            // fixed user.
            if (codusuOperador == 0)
            {
                if (codusuFicha > 0 && Usuario != codusuFicha)
                    Usuario = codusuFicha;
                else if (codusuFicha <= 0)
                    Usuario = 0;
            } //Si el operador no tiene permisos para forzar el usuario, fijamos el usuario de la ficha
        }


        /// <summary>
        /// Preselects the expediente's main phase. With no main phase the combo text is blanked
        /// without reloading the combo.
        /// </summary>
        private void seleccionarFasePrincipal(expedien exp)
        {
            if (exp.idfaseprincipal != null)
            {
                // The combo is reloaded for this expediente first, so the phase name can be
                // matched against its items.
                cargarComboFase(instancia, numEmpresa, exp.inumexp, exp.iyear);

                segfase fase =
                    FactoriaServicios.ServicioFases.buscarSegfase(instancia, numEmpresa,
                        exp.idfaseprincipal != null ? (int) exp.idfaseprincipal : 0);

                // The phase is selected by text, and only if it was found and the combo has items.
                // Otherwise the text is cleared.
                if (fase != null && mnTxtFase.CampoCombo.Items.Count > 0)
                {
                    mnTxtFase.CampoCombo.SelectedText = fase.fase;
                    mnTxtFase.CampoCombo.Text = fase.fase;
                }
                else
                {
                    mnTxtFase.CampoCombo.SelectedText = "";
                    mnTxtFase.CampoCombo.Text = "";
                }
            }
            else
            {
                mnTxtFase.CampoCombo.SelectedText = "";
                mnTxtFase.CampoCombo.Text = "";
            }
        }
    }
}
