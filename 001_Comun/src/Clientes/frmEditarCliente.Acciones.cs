/*
 * Implements the actions and event handlers of the client edit form: left-panel buttons, the
 * close-and-save sequence, copying data from another record into a new one, per-type view
 * preferences, mail sending, Word template printing, creating actuaciones and refreshing the
 * record lock. Closing runs through FormClosing, which calls Cancelar. If Cancelar starts a save,
 * the task is stored in guardadoAlCerrar and the close is cancelled. CerrarTrasGuardar then awaits
 * that save and calls Close again, and on that second pass the prompt is skipped. The form shares
 * the botones dictionary, cliente and configuracion across these members. CrearMenuAtajosRpa
 * passes ImprimirPlantilla and EnviarCorreo to the RPA menu as callbacks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Controles.IxraLix;
using Comun.Clientes.Auxiliar;
using Modelo.Servicios.ServicioClientes;
using static Modelo.Servicios.ServicioPerso.ServicioPerso;
using static Modelo.Servicios.ServicioClientes.ServicioClientes;
using static Modelo.Logs.LogManager;
using Comun.Expedientes;
using System.Runtime.CompilerServices;
using Modelo.Servicios.ServicioOportunidades;
using Comun.Oportunidades;
using Modelo.PlantillasWord;
using Microsoft.Graph;
using Comun.Auxiliar;
using Modelo;
using Comun.Correo;
using Comun.Correo.Forms;
using Comun.Correo.Forms.RPA;
using Modelo.Entidades.Plantillas;
using Comun.PlantillasCorreo.Auxiliar;
using Comun.PlantillasWord.Auxiliar;
using Modelo.Plantillas;
using Modelo.Entidades.KeyManager;
using static Modelo.Correo.AuxiliarCorreo;
using Comun.PantillasWord;
namespace Comun.Clientes
{
    using static Modelo.Factorias.Servicios;
    public partial class frmEditarCliente : MNMultipleForm, IActuNotificable, Comun.Auxiliar.IRefrescable
    {
        #region Metodos privados y eventos

        /// <summary>
        /// Buttons are keyed by name in botones, so a repeated name returns early and the handler
        /// is not attached a second time. TabIndex is taken from ButtonTabIndex and then
        /// incremented, which gives buttons consecutive tab stops in creation order.
        /// </summary>
        private void CrearBotones(string texto, string nombre, EventHandler metodo)
        {
            if (botones.ContainsKey(nombre))
            {
                return;
            }
            DaltaVia_WinForms btn = new DaltaVia_WinForms
            {
                Name = nombre,
                Text = texto,
                TabIndex = ButtonTabIndex++
            };
            btn.Click += metodo;
            btn.Margin = new Padding(0, 0, 5, 0);
            btn.Size = new Size(90, 40);
            // The button is registered before it is shown so that HabilitarBoton can later find it
            // by name.
            botones.Add(nombre, btn);
            mostrarBoton(btn);

        }

        /// <summary>
        /// The control is added to pnlBtnIzq only once, while its visibility is reapplied on every
        /// call. A button whose text is "Presupuestos" ends up hidden whatever mostrar says.
        /// </summary>
        private void mostrarBoton(Control boton, Boolean mostrar = true)
        {
            if (!this.pnlBtnIzq.Controls.Contains(boton))
            {
                this.pnlBtnIzq.Controls.Add(boton);
            }
            boton.Visible = mostrar;
            if (boton.Text == "Presupuestos") boton.Visible = false;
        }

        /// <summary>
        /// Names that were never registered through CrearBotones are ignored. The button is put on
        /// pnlBtnIzq only if it is not already there and AppContext.BotoneraArriba is false; in
        /// both cases its Enabled state is then set.
        /// </summary>
        private void HabilitarBoton(string nombreboton, Boolean habilitar = true)
        {
            if (this.botones.ContainsKey(nombreboton))
            {
                Control b = this.botones[nombreboton];
                if (!this.pnlBtnIzq.Controls.Contains(b) && !Comun.AppContext.AppContext.BotoneraArriba)
                {
                    this.pnlBtnIzq.Controls.Add(b);
                }
                b.Enabled = habilitar;
            }
        }

        private void PosicionarCursor()
        {
            pnlDatosGenerales.PosicionarCursor();
        }

        /// <summary>
        /// A non-null value means a save was started from the close prompt. FormClosing uses it to
        /// skip the prompt on the second close, and CerrarTrasGuardar resets it to null when that
        /// save does not end with DialogResult.OK.
        /// </summary>
        private System.Threading.Tasks.Task guardadoAlCerrar;

        /// <summary>
        /// Returns at once when DialogResult is OK, because the record has already been saved. If
        /// the general data or a visible notes panel changed, the user is asked. For a new record,
        /// answering No deletes it, and Yes starts a save. With no changes, a new record is deleted
        /// without asking. An existing record with No, or with no changes, is left alone.
        /// </summary>
        private void Cancelar()
        {
            if (this.DialogResult == DialogResult.OK) { return; }

            if (this.pnlDatosGenerales.clienteHaCambiado() || PanelesNotasConCambios())
            {
                bool guardar = MessageBox.Show("Se va a cerrar la ficha. ¿Deseas guardar los cambios realizados?", "Aviso", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
                if (this.EsAlta && !guardar)
                {
                    // Accounting accounts are removed first, and only for types that EsTipoCliente
                    // accepts; the record itself is then deleted by icodcli.
                    if (Modelo.Factorias.Servicios.ServicioClientes.EsTipoCliente(cliente.tipobd))
                    {
                        Modelo.Factorias.Servicios.ServicioClientes.EliminarCuentasContablesCli(this.instancia, this.numEmpresa, this.cliente);
                    }
                    Modelo.Factorias.Servicios.ServicioClientes.borrarCliente(this.instancia, this.numEmpresa, this.icodcli);
                }
                else if (guardar)
                {
                    // The save is kept so that the closing handler can wait for it before the
                    // form closes.
                    this.guardadoAlCerrar = GuardarDatos(true);
                }
            }
            else if (this.EsAlta)
            {
                // Same deletion as above: a new record the user closes without changes is not
                // kept.
                if (Modelo.Factorias.Servicios.ServicioClientes.EsTipoCliente(cliente.tipobd))
                {
                    Modelo.Factorias.Servicios.ServicioClientes.EliminarCuentasContablesCli(this.instancia, this.numEmpresa, this.cliente);
                }
                Modelo.Factorias.Servicios.ServicioClientes.borrarCliente(this.instancia, this.numEmpresa, this.icodcli);
            }


        }

        /// <summary>
        /// Only visible notes panels count, so a hidden panel flagged as modified does not trigger
        /// the save prompt. Six panels are checked.
        /// </summary>
        private bool PanelesNotasConCambios()
        {
            return ((pnlPestañaNotas1.Visible == true && pnlPestañaNotas1.NotasModificadas == true)
               ||  (pnlPestañaNotas2.Visible == true && pnlPestañaNotas2.NotasModificadas == true)
               ||  (pnlPestañaNotas3.Visible == true && pnlPestañaNotas3.NotasModificadas == true)
               ||  (pnlPestañaNotas4.Visible == true && pnlPestañaNotas4.NotasModificadas == true)
               ||  (pnlPestañaNotas5.Visible == true && pnlPestañaNotas5.NotasModificadas == true)
               ||  (pnlPestañaNotas6.Visible == true && pnlPestañaNotas6.NotasModificadas == true));
        }


        /// <summary>
        /// Meant for a new record; the Debug.Assert only fires in debug builds. Address, phone,
        /// fax, mobile and email fields of the source record are copied into _cliente in memory
        /// only; nothing is written here, and every other field keeps its current value.
        /// </summary>
        public void ImportarDatosDesdeFicha(int icodcliAlumno)
        {
            System.Diagnostics.Debug.Assert(this.EsAlta);
            Modelo.Entidades.clientes clicli = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(this.instancia, this.numEmpresa, icodcliAlumno, true);

            this._cliente.sdomiciliocli = clicli.sdomiciliocli;
            this._cliente.scodpostalcli = clicli.scodpostalcli;
            this._cliente.spoblacioncli = clicli.spoblacioncli;
            this._cliente.sprovinciacli = clicli.sprovinciacli;
            this._cliente.sNombrePais = clicli.sNombrePais;

            this._cliente.stelefonocli = clicli.stelefonocli;
            this._cliente.telefono2 = clicli.telefono2;
            this._cliente.telefono3 = clicli.telefono3;
            this._cliente.sfaxcli = clicli.sfaxcli;
            this._cliente.smovilcli = clicli.smovilcli;
            this._cliente.email = clicli.email;
        }
        /// <summary>
        /// Each email row of the source record is re-keyed to this.icodcli and written at once, so
        /// this.icodcli must already hold the new record's code.
        /// </summary>
        public void CrearEmailsDesdeFicha(int icodcliAlumno)
        {
            System.Diagnostics.Debug.Assert(this.EsAlta);

            DataTable dtEmails = Modelo.Factorias.Servicios.ServicioClientes.obtenerDireccionesCorreo(this.instancia, this.numEmpresa, icodcliAlumno);

            foreach (DataRow fila in dtEmails.Rows)
            {
                Modelo.Entidades.diremailcli diremail = Modelo.Entidades.diremailcli.GetDiremailcliFromDataRow(fila);
                diremail.icodcli = this.icodcli;
                Modelo.Factorias.Servicios.ServicioClientes.crearDireccionCorreo(this.instancia, this.numEmpresa, diremail);
            }

        }
        /// <summary>
        /// Same pattern as CrearEmailsDesdeFicha, applied to bank rows: each row is re-keyed to
        /// this.icodcli and created immediately.
        /// </summary>
        public void CrearClibancosDesdeFicha(int icodcliAlumno)
        {
            System.Diagnostics.Debug.Assert(this.EsAlta);

            DataTable dtClibancos = Modelo.Factorias.Servicios.ServicioClientes.obtenerBancos(this.instancia, this.numEmpresa, icodcliAlumno);

            foreach (DataRow fila in dtClibancos.Rows)
            {
                Modelo.Entidades.clibancos clibanco = Modelo.Servicios.ServicioClientes.ServicioClientes.GetClibancosFromDataRow(fila);
                clibanco.icodcli = this.icodcli;
                Modelo.Factorias.Servicios.ServicioClientes.crearBanco(this.instancia, this.numEmpresa, clibanco);
            }

        }
        /// <summary>
        /// Each menu check becomes 1 when checked and 0 otherwise, stored as short? on cliente.
        /// This changes memory only; the values are persisted by whatever later saves cliente.
        /// </summary>
        private void GuardarDatosRecordatorios()
        {
            cliente.irecnosms = (short?)(noRecordarPorSMSToolStripMenuItem.Checked ? 1 : 0);
            cliente.irecnomail = (short?)(noRecordarPorCorreoToolStripMenuItem.Checked ? 1 : 0);
        }

        /// <summary>
        /// Maps the record's tipobd to its pair of history and economic flags in configuracion. For
        /// a type with no case, both menu checks keep their current state. Mutua reads the _Ase
        /// flags.
        /// </summary>
        private void CargarDatosConfigBotones()
        {
            switch ((tipoCliente)cliente.tipobd)
            {
                
                    case tipoCliente.Cliente:
                    historialToolStripMenuItem.Checked = configuracion.bVerHistorial_Cli;
                    económicoToolStripMenuItem.Checked = configuracion.bVerEconomico_Cli;
                    break;

                    case tipoCliente.Trabajador:
                    historialToolStripMenuItem.Checked = configuracion.bVerHistorial_Tra;
                    económicoToolStripMenuItem.Checked = configuracion.bVerEconomico_Tra;
                    break;

                    case tipoCliente.Potencial:
                    historialToolStripMenuItem.Checked = configuracion.bVerHistorial_Pot;
                    económicoToolStripMenuItem.Checked = configuracion.bVerEconomico_Pot;
                    break;

                    case tipoCliente.Tercero:
                    historialToolStripMenuItem.Checked = configuracion.bVerHistorial_Ter;
                    económicoToolStripMenuItem.Checked = configuracion.bVerEconomico_Ter;
                    break;

                    case tipoCliente.Alumno:
                    historialToolStripMenuItem.Checked = configuracion.bVerHistorial_Alu;
                    económicoToolStripMenuItem.Checked = configuracion.bVerEconomico_Alu;
                    break;

                case tipoCliente.Compañía:
                    historialToolStripMenuItem.Checked = configuracion.bVerHistorial_Com;
                    económicoToolStripMenuItem.Checked = configuracion.bVerEconomico_Com;
                    break;


                    case tipoCliente.Financiador:
                    historialToolStripMenuItem.Checked = configuracion.bVerHistorial_Fin;
                    económicoToolStripMenuItem.Checked = configuracion.bVerEconomico_Fin;
                    break;

                    case tipoCliente.MascotaTutor:
                    historialToolStripMenuItem.Checked = configuracion.bVerHistorial_Tut;
                    económicoToolStripMenuItem.Checked = configuracion.bVerEconomico_Tut;
                    break;

                    case tipoCliente.Paciente:
                    historialToolStripMenuItem.Checked = configuracion.bVerHistorial_Pac;
                    económicoToolStripMenuItem.Checked = configuracion.bVerEconomico_Pac;
                    break;

                    case tipoCliente.Proveedor:
                    historialToolStripMenuItem.Checked = configuracion.bVerHistorial_Pro;
                    económicoToolStripMenuItem.Checked = configuracion.bVerEconomico_Pro;
                    break;

                    case tipoCliente.Voluntario:
                    historialToolStripMenuItem.Checked = configuracion.bVerHistorial_Vol;
                    económicoToolStripMenuItem.Checked = configuracion.bVerEconomico_Vol;
                    break;

                    case tipoCliente.Mutua:
                    historialToolStripMenuItem.Checked = configuracion.bVerHistorial_Ase;
                    económicoToolStripMenuItem.Checked = configuracion.bVerEconomico_Ase;
                    break;


            }
        }
        /// <summary>
        /// Returns early unless the history or economic option was toggled. Otherwise it picks the
        /// config key names for the record's type, using the same mapping as
        /// CargarDatosConfigBotones.
        /// </summary>
        private void GuardarDatosConfigBotones()
        {
            if (!cambioConfigEconomico && !cambioConfigHisto)
                return;

            tipoCliente tipo = (tipoCliente)cliente.tipobd;

            string nombre = "";
            string nombreEco = "";
            switch (tipo)
            {
                case tipoCliente.Cliente:
                    nombre = "bVerHistorial_Cli";
                    nombreEco = "bVerEconomico_Cli";
                    break;
                case tipoCliente.Trabajador:
                    nombre = "bVerHistorial_Tra";
                    nombreEco = "bVerEconomico_Tra";
                    break;
                case tipoCliente.Potencial:
                    nombre = "bVerHistorial_Pot";
                    nombreEco = "bVerEconomico_Pot";
                    break;
                case tipoCliente.Tercero:
                    nombre = "bVerHistorial_Ter";
                    nombreEco = "bVerEconomico_Ter";
                    break;
                case tipoCliente.Alumno:
                    nombre = "bVerHistorial_Alu";
                    nombreEco = "bVerEconomico_Alu";
                    break;
                case tipoCliente.Compañía:
                    nombre = "bVerHistorial_Com";
                    nombreEco = "bVerEconomico_Com";
                    break;
                case tipoCliente.Financiador:
                    nombre = "bVerHistorial_Fin";
                    nombreEco = "bVerEconomico_Fin";
                    break;
                case tipoCliente.MascotaTutor:
                    nombre = "bVerHistorial_Tut";
                    nombreEco = "bVerEconomico_Tut";
                    break;
                case tipoCliente.Paciente:
                    nombre = "bVerHistorial_Pac";
                    nombreEco = "bVerEconomico_Pac";
                    break;
                case tipoCliente.Voluntario:
                    nombre = "bVerHistorial_Vol";
                    nombreEco = "bVerEconomico_Vol";
                    break;
                case tipoCliente.Proveedor:
                    nombre = "bVerHistorial_Pro";
                    nombreEco = "bVerEconomico_Pro";
                    break;
                case tipoCliente.Mutua:
                    nombre = "bVerHistorial_Ase";
                    nombreEco = "bVerEconomico_Ase";
                    break;

                default:
                    break;
            }



            // Both keys are written, even when only one option changed. Each value is stored in
            // the in-memory configuracion and also persisted through ServicioComun.
            configuracion.setValorConfigVisualizacion(nombre, historialToolStripMenuItem.Checked);
            Modelo.Factorias.Servicios.ServicioComun.actualizarConfigVisualizacion(instancia, numEmpresa, historialToolStripMenuItem.Checked, nombre);

            configuracion.setValorConfigVisualizacion(nombreEco, económicoToolStripMenuItem.Checked);
            Modelo.Factorias.Servicios.ServicioComun.actualizarConfigVisualizacion(instancia, numEmpresa, económicoToolStripMenuItem.Checked, nombreEco);
        }

        /// <summary>
        /// The menu option is the inverse of usuario_cloud_auto: it is checked when automatic cloud
        /// credentials are off. GuardarDatosAccesoCloud applies the reverse mapping.
        /// </summary>
        private void CargarDatosAccesoCloud(Modelo.Entidades.clientes clientes)
        {
            noCrearCredencialesAutomáticamenteToolStripMenuItem.Checked = !clientes.usuario_cloud_auto;
        }
        private void GuardarDatosAccesoCloud(Modelo.Entidades.clientes clientes)
        {
            clientes.usuario_cloud_auto = !noCrearCredencialesAutomáticamenteToolStripMenuItem.Checked;
        }

        /// <summary>
        /// Branches on the number of principal addresses. With none, it shows a message and stops.
        /// With several, the list from ComprobarCorreosBloqueados is joined; if that list is empty,
        /// nothing is sent. With exactly one, the address is checked against the LOPD block when
        /// bverlopd is on, and a blocked address shows a warning and stops.
        /// </summary>
        private void EnviarCorreoAFicha()
        {
            // Control de direcciones bloqueadas.
            DataTable tablaMail = Modelo.Factorias.Servicios.ServicioClientes.obtenerDireccionesCorreoPrincipales(instancia: instancia, numEmpresa, icodcli);

            //METEMOS TODOS LOS CORREOS EN UNA COLECCIÓN
            string mensaje = "";
            if (tablaMail.Rows.Count == 0)
            {
                MessageBoxHelper.ShowInfo("Para enviar un correo debe estar cubierto en la ficha el campo email.");
                return;
            }
            else if (tablaMail.Rows.Count > 1)
            {
                List<string> listaCorreos = new List<string>();
                foreach (DataRow fila in tablaMail.Rows)
                {
                    listaCorreos.Add(fila["email"].ToString());
                }
                // The returned list becomes the recipients. For example, two returned addresses A
                // and B give mensaje "A; B; ", trailing separator included.
                List<string> listaCorreosBloqueados = EnviarDatos.ComprobarCorreosBloqueados(numEmpresa, listaCorreos, true);
                if (listaCorreosBloqueados.Count == 0)
                    return;
                foreach (string correoBloqueado in listaCorreosBloqueados)
                {
                    mensaje = mensaje + correoBloqueado + "; ";
                }
                //BLOQUEO LOPD
            }
            else
            {
                String direccion = Convert.ToString(tablaMail.Rows[0]["email"]);
                if (configuracion.bverlopd)
                {
                    if (Modelo.Factorias.Servicios.ServicioBloqueoComunicaciones.esValorBloqueado(instancia, numEmpresa, Modelo.Servicios.ServicioBloqueoComunicaciones.ServicioBloqueoComunicaciones.TipoBloqueoComunicaciones.E_Mail, direccion))
                    {
                        MessageBoxHelper.ShowWarning(Modelo.Factorias.Servicios.ServicioBloqueoComunicaciones.TextoValorBloqueado(Modelo.Servicios.ServicioBloqueoComunicaciones.ServicioBloqueoComunicaciones.TipoBloqueoComunicaciones.E_Mail, direccion, false));
                        return;
                    }
                }
                mensaje = direccion;
            }


            // Clientes a los que se les envía un correo a su dirección principal.
            EnviarDatos.EnviarCorreo(numEmpresa: numEmpresa, operador: operador, icodcli: this.icodcli, icodalb: -1, idEnvio: -1, emailnt: mensaje, twitter: "", asunto: "", itiposervicio: -1, dtFechaHora: null, iCodOfeAso: -1, idCampanya: -1);
        }
        /// <summary>
        /// async void wrapper for event handlers. Exceptions from GuardarDatos are logged instead
        /// of escaping to the UI thread, where they would otherwise be unhandled.
        /// </summary>
        private async void guardardado(bool cerrando = false)
        {
            try
            {
                await GuardarDatos(cerrando);
            }
            catch (Exception exc)
            {
                RecordMessage($@"Excepción no contemplada: {exc.ToString()}", MessageType.Error, instancia);
            }
        }

        /// <summary>
        /// The print callback passes the shortcut's template, so ImprimirPlantilla skips its
        /// selection dialog and prints silently. The mail callback uses the shortcut's mail
        /// template when it has an id and sends a plain mail otherwise. The menu's module comes
        /// from _tipoOrigen.
        /// </summary>
        private void CrearMenuAtajosRpa()
        {
            Func<linedcto, string> onClickImprimir = plantilla => ImprimirPlantilla(false, plantilla, WordHelper.accionImprimir.imprimirSilencioso);
            Action<int?, string, int> onClickCorreo = (idPlantillaCorreo, nombreAdjunto, tipoenvioadjuntos) => {
                if (idPlantillaCorreo != null)
                    // Plantilla del atajo elegida
                    this.EnviarCorreo(conPlantilla: true, nombreAdjunto: nombreAdjunto, tipoenvioadjuntos: tipoenvioadjuntos, idPlantilla: idPlantillaCorreo.Value);
                else
                    this.EnviarCorreo(conPlantilla: false, nombreAdjunto: nombreAdjunto, tipoenvioadjuntos: tipoenvioadjuntos);
            };

            RPAHelper.InicializarMenu(this.mnuAtajosRpa, this.mnuSeparadorAtajosRpa, GetModuloTipoBD(this._tipoOrigen), onClickImprimir, onClickCorreo);
        }
        /// <summary>
        /// An idPlantilla of -1 means no template has been chosen yet. With conPlantilla, the user
        /// is asked to pick one, and cancelling that dialog sends nothing. There are three
        /// outcomes: a plain mail when neither flag is set, the attachments window when only
        /// mostrarVentanaAdjuntos is set, and a template mail whenever conPlantilla is set. In the
        /// last case mostrarVentanaAdjuntos is passed as 1 or 0.
        /// </summary>
        private void EnviarCorreo(Boolean conPlantilla = false, Boolean mostrarVentanaAdjuntos = false, TipoSeleccionPlantilla tipoPlantilla = TipoSeleccionPlantilla.Parametros, string subNodoPlantilla = null, string nombreAdjunto = null, int tipoenvioadjuntos = 0, int idPlantilla = -1)
        {
            if (conPlantilla && idPlantilla == -1)
            {
                idPlantilla = AuxCorreos.SeleccionarPlantillaCorreo(tipoPlantilla, subNodoPlantilla);
                if (idPlantilla == -1)
                    return;
            }

            if (!conPlantilla && !mostrarVentanaAdjuntos)
                AuxCorreos.EnviarCorreo(numEmpresa: numEmpresa, icodcli: icodcli, nombreAdjunto: nombreAdjunto, tipoenvioadjuntos: tipoenvioadjuntos);
            else
            {
                Dictionary<EntidadPlantilla, Key> keysPlantilla = new Dictionary<EntidadPlantilla, Key>();

                if (mostrarVentanaAdjuntos && !conPlantilla)
                    AuxCorreos.EnviarCorreoConAdjuntos(empresa: numEmpresa, icodcli: icodcli);
                else
                {
                    // The key dictionary starts empty, and only the client key is added before the
                    // template is filled.
                    AuxPlantillasCorreo.AnhadirKeyClientes(data: keysPlantilla, icodcli: icodcli);
                    AuxCorreos.EnviarCorreoConPlantilla(numEmpresa: numEmpresa, clavesDatosPlantilla: keysPlantilla, icodcli: icodcli, idPlantilla: idPlantilla, "Clientes/Potenciales", mostrarVentanaAdjuntos ? 1 : 0, nombreAdjunto: nombreAdjunto, tipoenvioadjuntos: tipoenvioadjuntos);
                }
            }

            return;
        }

        /// <summary>
        /// Opens either the full actuación editor or the quick form. The list is refreshed only
        /// when the dialog returns OK, at least one actuación was created (single or in a list),
        /// and the actuaciones panel is visible.
        /// </summary>
        private void crearActuacion(Boolean actuacionCompleta)
        {
            if (actuacionCompleta)
            {
                
                frmEditarActuacion formulario = frmEditarActuacion.CrearFrmEditarActuacionCliente(
                  contexto: contexto, clientes: new List<int>() { this.icodcli }, frmEditarActuacion.módulo.GestorConsultas, null, true, false, false, false);

                if (formulario.ShowDialog() == DialogResult.OK)
                {
                    if ((formulario.actuacionesCreadas != null && formulario.actuacionesCreadas.Count > 0) || formulario.actuacion != null)
                    {
                        if (pnlListaActuaciones.Visible)
                        {
                            Refrescar();
                        }
                    }
                }
            }
            else
            {
                frmActuacionRapida actuacionrapida = new frmActuacionRapida(contexto, this.icodcli, -1, false);
                if (actuacionrapida.ShowDialog() == DialogResult.OK)
                {
                    if ((actuacionrapida.ActuacionesCreadas != null && actuacionrapida.ActuacionesCreadas.Count > 0) || actuacionrapida.ActuacionCreada != null)
                    {
                        if (pnlListaActuaciones.Visible)
                        {
                            Refrescar();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Types other than Alumnos, Pacientes and Trabajador fall back to Clientes. This follows
        /// _tipoOrigen, not the loaded record's tipobd.
        /// </summary>
        private tipoPlantillaPredef obtenerTipoPlantillaPredef()
        {
            tipoPlantillaPredef tipo = tipoPlantillaPredef.Clientes;
            switch (this._tipoOrigen)
            {
                case tipoCliente.Alumno:
                    tipo = tipoPlantillaPredef.Alumnos;
                    break;
                case tipoCliente.Paciente:
                    tipo = tipoPlantillaPredef.Pacientes;
                    break;
                case tipoCliente.Trabajador:
                    tipo = tipoPlantillaPredef.Trabajador;
                    break;
                default:
                    break;
            }
            return tipo;
        }

        /// <summary>
        /// tipoplantilla starts as Clientes and is replaced only when the record's tipobd has a
        /// non-empty file type, which is parsed case-insensitively into tipoCliente. The predefined
        /// type comes from _tipoOrigen. The return value is the generated file path, which the RPA
        /// print callback receives.
        /// </summary>
        private string ImprimirPlantilla(Boolean enPdf = true, linedcto plantilla = null, PlantillasWord.Auxiliar.WordHelper.accionImprimir accion = PlantillasWord.Auxiliar.WordHelper.accionImprimir.imprimir)
        {
            int id = -1;
            string filename = "";
            tipoPlantilla tipoplantilla = tipoPlantilla.Clientes;

            tipoPlantillaPredef tipoPlantPred = this.obtenerTipoPlantillaPredef();

            if (this.cliente != null)
            {
                if (!String.IsNullOrEmpty(contexto.tipoficherocli(this.cliente.tipobd)?.tipofichero))
                {
                    tipoCliente tcli = (tipoCliente)Enum.Parse(typeof(tipoCliente), contexto.tipoficherocli(this.cliente.tipobd)?.tipofichero, true);
                    tipoplantilla = GestorPlantilla.obtenerTipoPlantillaCliente(tcli);
                }
            }

            // With no template supplied, the user picks one. Cancelling returns "" and nothing is
            // printed.
            if (plantilla == null)
            {
                frmSelecPlantilla sp = new frmSelecPlantilla(instancia: instancia, numEmpresa: numEmpresa, tipost: new string[] { tipoplantilla.ToString() }, predef: tipoPlantPred);
                if (sp.ShowDialog() == DialogResult.OK)
                {
                    id = sp.SelectedId(true);
                    filename = sp.SelectedFile();
                }
                else
                    return "";
            }
            else
            {
                id = plantilla.id;
                filename = plantilla.plantilla;
            }

            var archivopdf = PlantillasWord.Auxiliar.WordHelper.imprimirPlantilla(contexto, filename, id, tipoplantilla, this.icodcli, -1, Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Cliente, bPdf: enPdf, accion: accion);
            // After printing, imprimir opens the attachments viewer and imprimiryAcceptCorreo
            // mails the generated file as a client attachment. Any other action, such as silent
            // printing, only returns the path.
            switch (accion)
            {
                case PlantillasWord.Auxiliar.WordHelper.accionImprimir.imprimir:
                    //Mostrar en visor
                    MostrarAdjuntos();
                    break;
                case PlantillasWord.Auxiliar.WordHelper.accionImprimir.imprimiryAcceptCorreo:
                    EnviarAdjuntosCorreo emailSender = new EnviarAdjuntosCorreo(this.instancia, this.numEmpresa, -1, -1, this.operador, this.icodcli, false);
                    AuxCorreos.EnviarCorreo(Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Cliente, this.operador, new List<string>() { archivopdf }, emailSender, configuracion, null, this.icodcli);
                    break;
            }

            return archivopdf;
        }

        /// <summary>
        /// Opens a modal viewer loaded with this record's attachments, using the context of
        /// numEmpresa.
        /// </summary>
        private void MostrarAdjuntos()
        {
            Comun.DocManager.frmMostrarAdjuntos visor = new Comun.DocManager.frmMostrarAdjuntos(true);
            visor.CargarDatosCliente(Comun.AppContext.AppContext.GetContextoEmpresa(this.numEmpresa), icodcli);
            visor.ShowDialog();
        }

        #endregion

        #region Eventos básicos de controles


        private void btnAdjuntos_Click(object sender, EventArgs e)
        {
            this.MostrarAdjuntos();
        }

        private void mnuEnlaceMaquinas_click(object sender, EventArgs e)
        {
            // Opens the machine links with an empty argument and then calls AgregarEnlacesClinica.
            EnviarDatosEnlaces.AbrirEnlacesMaquina("");
            AgregarEnlacesClinica();
        }
        /// <summary>
        /// The edit lock is applied last, after initialisation, data and phones are loaded, and
        /// covers the general data, indicators and tabs panels.
        /// </summary>
        private void frmEditarCliente_Load(object sender, EventArgs e)
        {
            this.Inicializar();
            this.CargarDatos();
            this.CargarTelefonos();
            this.BloquearEdicion(this.pnlDatosGenerales, this.pnlIndicadores, this.pnlPestañas);
        }
        
        /// <summary>
        /// Runs once the form is visible, so focus and the history position are set on displayed
        /// controls.
        /// </summary>
        private void frmEditarCliente_Shown(object sender, EventArgs e)
        {
            this.PosicionarCursor();
            PosicionarEnHistorial();
        }
        /// <summary>
        /// Order matters here. The save prompt, and any deletion of a new record, runs before the
        /// view preferences are saved and before the record lock is released. When the user chose
        /// to save, the close is cancelled until that save ends.
        /// </summary>
        private void frmEditarCliente_FormClosing(object sender, FormClosingEventArgs e)
        {
            // First pass: prompt through Cancelar. If a save started, the close is cancelled and
            // CerrarTrasGuardar closes again later. On that later pass guardadoAlCerrar is
            // non-null, so the prompt is skipped.
            if (this.guardadoAlCerrar == null)
            {
                this.Cancelar();
                if (this.guardadoAlCerrar != null)
                {
                    e.Cancel = true;
                    this.CerrarTrasGuardar();
                    return;
                }
            }
            // Reached when no save was started, or on the second close after a successful save.
            this.GuardarDatosConfigBotones();
            if (configuracion.busarbloqueoficha)
            {
                this.timerBloqueo.Stop();
                // The lock timer is stopped before the lock is released so that a tick cannot
                // refresh the lock again. FormClosed repeats the release under the same setting.
                Modelo.Factorias.Servicios.ServicioBloqueoFicha.liberarFichaCliente(this.instancia, this.numEmpresa, this.icodcli, this.operador.Operador1);
            }
        }

        /// <summary>
        /// Awaits the save started by Cancelar. A successful save triggers Close again, and
        /// FormClosing then lets it through. The IsDisposed check covers the form being disposed
        /// while the save was pending.
        /// </summary>
        private async void CerrarTrasGuardar()
        {
            try
            {
                await this.guardadoAlCerrar;
            }
            catch (Exception exc)
            {
                RecordMessage($@"Excepción no contemplada: {exc.ToString()}", MessageType.Error, instancia);
            }
            // A save that was refused or failed leaves the form open, and the next close asks again.
            if (this.DialogResult != DialogResult.OK)
            {
                this.guardadoAlCerrar = null;
                return;
            }
            if (!this.IsDisposed)
                this.Close();
        }

        /// <summary>
        /// The ClienteGuardado event fires only after a save that set DialogResult to OK, and only
        /// when _lanzarEventoRefrescarModulo is set.
        /// </summary>
        private void frmEditarCliente_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (configuracion.busarbloqueoficha)
            {
                this.timerBloqueo.Stop();
                Modelo.Factorias.Servicios.ServicioBloqueoFicha.liberarFichaCliente(this.instancia, this.numEmpresa, this.icodcli, this.operador.Operador1);
            }

            if (this.ClienteGuardado != null && this.DialogResult == DialogResult.OK && this._lanzarEventoRefrescarModulo)
                this.ClienteGuardado(this, this.cliente);
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            // Saves without closing. The call is fire-and-forget, and errors are logged inside
            // guardardado.
            guardardado(false);
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            // Goes through Close so that FormClosing can ask about unsaved changes.
            this.Close();
        }
        private void btnHistorial_Click(object sender, EventArgs e)
        {
            this.AbrirHistorial();
        }

        private void tabPrincipal_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            // Grids are loaded before the lock is applied to the newly selected page.
            this.CargarRejillas();
            this.BloquearEdicion(this.tabPrincipal.SelectedTabPage);
        }

        private void pnlPestañaPerfil_PorcentajeCambiado(object sender, int NuevoPorcentaje)
        {
            // For example, a value of 40 shows "Perfil (40%)". The tab is then marked as empty
            // when the profile panel has no data.
            pgPerfil.Text = $"Perfil ({NuevoPorcentaje}%)";

            //Al cambiar el % se controla si el perfil esta vacio
            GestorPestañas.MarcarComoPestanaPersoSinDatos(pgPerfil, !_pnlPestañaPerfil.TieneDatos);
        }
        #endregion

        /// <summary>
        /// The strip's height is the larger of the two panels' minimum heights. For example, 180
        /// and 220 give 220. When the strip is shorter than that, its minimum and maximum are both
        /// pinned to 220. Otherwise only the minimum is set. The splitter is placed at 220 in both
        /// cases.
        /// </summary>
        private void ParentResizing(object sender)
        {
            int minimumheight = Math.Max(pnlDatosGenerales.MinimumSize.Height, pnlIndicadores.MinimumSize.Height);

            if (minimumheight > pnlDatosCliente.Height)
            {
                pnlDatosCliente.MinimumSize = new Size(0, minimumheight);
                pnlDatosCliente.MaximumSize = new Size(0, minimumheight);
            }
            else
            {
                pnlDatosCliente.MinimumSize = new Size(0, minimumheight);
            }
            this.mnSplitter.SplitterDistance = minimumheight;
        }

        private void timerBloqueo_Tick(object sender, EventArgs e)
        {
            // Each tick renews this operator's lock on the record, so the lock is held while the
            // form stays open.
            Modelo.Factorias.Servicios.ServicioBloqueoFicha.refrescarBloqueoCliente(this.instancia, this.numEmpresa, this.icodcli, this.operador.Operador1);
        }

        private void btnConfiguracion_Click(object sender, EventArgs e)
        {
            // Operators without the bmodifalertaficha permission lose the alerts option. It is not
            // made visible again here.
            if (!Convert.ToBoolean(operador.bmodifalertaficha))
            {
                alertasToolStripMenuItem.Visible = false;
            }

            // Opens the configuration menu just below the button, dropping towards the left.
            mnuConfiguracionFicha.Show(btnConfiguracion, new Point(0, btnConfiguracion.Height), ToolStripDropDownDirection.Left);
        }
        private void confSegFicha_Click(object sender, EventArgs e)
        {
            // The security dialog runs inside the login callback, so it only opens after login.
            // The level changes only when the dialog returns OK and a different level was chosen.
            frmLoginWelleTo.MostrarLogin(instancia, this.numEmpresa, (send, args) =>
            {
                Comun.Seguridad.frmNivelSeguridad frmSeguridad = new Comun.Seguridad.frmNivelSeguridad(instancia, (short?)cliente.inivelprivacidad);
                bool cambioNivelSeguridad = frmSeguridad.ShowDialog() == DialogResult.OK && cliente.inivelprivacidad != frmSeguridad.nivelSeguridadSeleccionado;
                if (cambioNivelSeguridad)
                {
                    cambiarNivelSeguridad(frmSeguridad.nivelSeguridadSeleccionado);
                }
            }, true, this.operador, null);
        }
    }
}
