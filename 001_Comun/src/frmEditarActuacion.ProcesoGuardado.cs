///<summary>
///Clase que gestiona la edición de una Actuación
/// </summary>
using Comun.Agenda;
using Comun.Auxiliar;
using Comun.Clientes.Paneles;
using Comun.Expedientes;
using Comun.Expedientes.Pestañas;
using Comun.Historial;
using Comun.Informes;
using DevExpress.XtraEditors;
using Modelo;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Logs;
using Modelo.Servicios.ServicioComunicaciones;
using Modelo.Servicios.ServicioEstadosCita;
using Modelo.Servicios.ServicioExpedientes;
using Modelo.Servicios.ServicioHistorial;
using Modelo.Servicios.ServicioOportunidades;
using Modelo.Servicios.ServicioUsuarios;
using Modelo.Servicios.ServicioValoracionesCliente;
using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Forms;
using opcionesPeriodica = Comun.Historial.frmOpcionesPeriodica;

namespace Comun
{
    public partial class frmEditarActuacion : Clientes.Auxiliar.MNMultipleForm, IRefrescable
    {
        #region Métodos protegidos

        #region async Task<bool> ComprobarGuardando(bool autoguardado)
        /// <summary>
        /// Método que comprueba que no haya otra actuación guardándose y en caso de no haberla, activa una bandera para que
        /// no se pueda guardar otra actuación a la vez, teniendo en cuenta el autoguardado, y guarda la actuación.
        /// </summary>
        /// <param name="autoguardado">Indica si es un autoguardado o no.</param>
        /// <returns>True si la actuación se ha guardado, False en caso contrario.</returns>
        protected async Task<bool> ComprobarGuardando(bool autoguardado)
        {
            bool desdeagenda_recuperado = false;

            // The mutex covers only the test and set of guardando. An auto-save gives up if a save
            // is already running. A manual save waits until that save ends.
            mutex.WaitOne();
            if (this.guardando && autoguardado)
            {
                // Each early exit must release the mutex before it returns. Otherwise the next
                // WaitOne, from an auto-save or from a manual save, would block.
                mutex.ReleaseMutex();
                return false;
            }

            //Sólo menciona los manuales, no tiene importancia porque el autoguardado va a cancelar el primero de todos modos.
            if (guardando)
                LogManager.Debug("Un guardado manual ha llegado mientras se está ejecutando un autoguardado");

            // The lock is let go while waiting so the running save can finish, and then taken back
            // before guardando is tested again. The test here and the set below therefore happen
            // under the same lock. For example, a manual save that arrives during an auto-save
            // polls every 100 ms until the other save clears guardando through
            // actualizarGuardandoTHRSafe(false, ...).
            while (this.guardando)
            {
                mutex.ReleaseMutex();
                await Task.Delay(100);
                mutex.WaitOne();
            }

            #region Código necesario para simular cancelación de autoguardado
            // An auto-save that got past the wait sleeps 100 ms while still holding the mutex. It
            // then gives up if cancellation has been requested on autoGuardado, so a manual save
            // that asked for the cancel in that window runs instead.
            if (autoguardado)
            {
                System.Threading.Thread.Sleep(100); //Damos tiempo al Producer para que cancele el autoguardado

                if (autoGuardado.CancellationPending)
                {
                    mutex.ReleaseMutex();
                    return false;
                }
            }
            #endregion

            // From here on guardando is true. Every return path must clear it, and the finally
            // block at the end does so even when the body throws.
            guardando = true;
            mutex.ReleaseMutex();

            // This works out to crearNueva && (!autoGuardadoActivo || primerGuardado). True
            // selects the create branch (Sección 7), and false selects the update branch. For
            // example, with crearNueva=true, autoGuardadoActivo=true and primerGuardado=true the
            // result is true. The create branch then clears primerGuardado, so the next save of
            // the same entry gets false and updates the record already written.
            bool datosActuacionRecuperados = !(!this.crearNueva || this.autoGuardadoActivo) || (this.crearNueva && autoGuardadoActivo && primerGuardado);

            #region Ejecución
            try
            {
                // This is only loaded on the update path. A new entry with auto-save active loads
                // it from its second save onwards.
                if (!datosActuacionRecuperados)
                    this.CargarDatosActu();

                // The flag is set before any validation, so it stays true even when a check below
                // rejects the save.
                this.aceptarclick = true;

                // Only a manual creation opened from the agenda with crearactualmostrar set runs
                // this, before the form values are validated.
                if (!autoguardado && this.crearactualmostrar && this.crearNueva && this._desdeAgenda) //Si es una creación manual
                    this.eliminarActuPorDefecto();

                /// Sección 2
                ///
                string error;
                // Auto-saves skip hayErrores, so they can store an entry whose fields would not
                // yet pass validation. A manual save with errors shows the message and stops
                // before anything is written.
                if (!autoguardado && this.hayErrores(out error))
                {
                    MessageBox.Show(error, "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // The section label only tells which exit cleared the flag. The finally block
                    // clears it again after this return.
                    this.actualizarGuardandoTHRSafe(false, "Sección 2");
                    return false;
                }
                else
                {
                    // A PLAN_INDIVIDUAL type is handled as a segcli. The cast throws if the entry
                    // is an expediente record.
                    if (this.actuacion.tipoactu == PLAN_INDIVIDUAL)
                    {
                        segcli actu = (segcli)this.actuacion;
                        actu.mesiniciaPIA = _mesIniPIA;
                        actu.mesfinPIA = _mesFinPIA;
                    }

                    #region Obtenemos los valores antes de sobreescribirlos
                    // The date and times are captured before RecuperarDatos or accion overwrite
                    // them, so Sección 3 can tell whether they changed.
                    DateTime? fechaAnterior = this.actuacion.dfechaact;
                    DateTime? horaIniAnt = this.actuacion.horainiact;
                    DateTime? horaFinAnt = this.actuacion.horafinact;
                    #endregion

                    // A manual save reads the form through RecuperarDatos. An auto-save runs
                    // accion through Control.Invoke, which executes it on the thread that owns the
                    // form's handle.
                    if (!autoguardado)
                        this.RecuperarDatos();
                    else this.Invoke(accion);

                    // The Contains test keeps repeated auto-saves from stacking the marker. For
                    // example, "Visita" becomes "Visita (Autoguardada)", and a second auto-save
                    // leaves it as it is.
                    if (autoguardado)
                        if (!this.actuacion.sactuacion.Contains("(Autoguardada)"))
                            this.actuacion.sactuacion += " (Autoguardada)";

                    /// Sección 3
                    ///
                    bool hayCambios = this.crearNueva || this.actuacion.dfechaact != fechaAnterior || this.actuacion.horainiact != horaIniAnt || this.actuacion.horafinact != horaFinAnt;
                    // hayCambios is true for any new entry, or when the date or either time
                    // differs from the values captured above. Only manual saves ask
                    // PermitirCrearActuacion.
                    if (!autoguardado && !Comun.Historial.Auxiliar.ActuacionAuxiliar.PermitirCrearActuacion(this.actuacion, hayCambios))
                    {
                        this.actualizarGuardandoTHRSafe(false, "Sección 3");
                        return false;
                    }
                    ///
                    ///Fin Sección 3

                    int idperx;
                    // For an expediente these come from the first pair in codigosExp only, even
                    // when several expedientes are selected. For a client they are
                    // FirstCodigoCliente and 0.
                    int prefactus;
                    if (this.esExpediente)
                    {
                        idperx = codigosExp[0][0];
                        prefactus = codigosExp[0][1];
                    }
                    else
                    {
                        idperx = FirstCodigoCliente;
                        prefactus = 0;
                    }

                    /// Sección 4
                    ///
                    if (!autoguardado && !Comun.Historial.Auxiliar.ActuacionAuxiliar.PermitirActuacionEnAula(instancia, numEmpresa, configuracion, actuacion, idperx, prefactus))
                    {
                        // The aula check, like the other checks above, applies only to manual
                        // saves.
                        actualizarGuardandoTHRSafe(false, "Sección 4");
                        return false;
                    }
                    ///
                    ///Fin Sección 4

                    if (this.configuracion.bmostrarplazos && this.esExpediente)
                    {
                        // The plazos tab is saved before any record is written, and this happens
                        // on auto-saves too.
                        this.guardarDatosPestanaPlazos();
                    }

                    if (this.esExpediente)
                    {
                        segexp actuaSeg = (segexp)this.actuacion;

                        /// Sección 5
                        ///
                        if (!autoguardado && this.validadorSegexp != null)
                        {
                            List<String> errores = new List<string>();
                            // The && chain stops at the first validator that fails. Each call
                            // replaces errores through its out parameter, so the message lists
                            // only the errors of the last validator called. The list created on
                            // the previous line is discarded by the first call.
                            bool ret = (this.validadorSegexp.datosValidosActuacion(this.instancia, this.numEmpresa, actuaSeg, out errores))
                                && (this.validadorSegexp.segexprelexpValidos(this.instancia, this.numEmpresa, actuaSeg, this.pnlPestañaExpRelacionados.obtenerCopiaDatos(), out errores))
                                && (this.validadorSegexp.segexprelexpperd1Validos(this.instancia, this.numEmpresa, actuaSeg, this.pnlPestañaPersox1.obtenerCopiaDatos(), out errores));

                            if (!ret)
                            {
                                MessageBoxHelper.ShowError(string.Join(Environment.NewLine, errores.ToArray()));
                                this.actualizarGuardandoTHRSafe(false, "Sección 5");
                                return false;
                            }
                        }
                        ///
                        ///Fin Sección 5

                        /// Sección 6
                        ///
                        if (this.configuracion.bAvisoSenalVenci)
                        {
                            // Only a manual save of a Señalamiento, matched on either tipoactu or
                            // tipo, looks for other entries of the listed plazo types on the same
                            // day for the same user.
                            if (!(autoguardado) && (actuaSeg.tipoactu == "Señalamiento"
                                || actuaSeg.tipo == "Señalamiento"))
                            {
                                string actuacionesMismoSlto = Servicios.ServicioHistorial.ActuacionesDeTipoEnDia(this.instancia, this.numEmpresa,
                                    this.actuacion.subusu, actuaSeg.dfechaact, ListaActuacionesPlazo, actuaSeg.id);

                                if (!String.IsNullOrEmpty(actuacionesMismoSlto))
                                {
                                    frmMessageBoxAuxiliar frmAuxMessageBox = new frmMessageBoxAuxiliar("Aviso",
                                                                                        String.Format("Existen fecha/s de Slto. en la misma fecha para este usuario.{0}¿Deseas continuar?",
                                                                                                        Environment.NewLine + actuacionesMismoSlto + Environment.NewLine + Environment.NewLine),
                                                                                                        SystemIcons.Exclamation, MessageBoxButtons.YesNo);

                                    // The "don't show again" box turns the warning setting off
                                    // whether the user answers Yes or No. Any answer other than
                                    // Yes cancels the save before anything has been written.
                                    frmAuxMessageBox.TextoCheck = "No volver a mostrar este Aviso.";
                                    frmAuxMessageBox.ShowDialog();

                                    if (frmAuxMessageBox.DialogResult != DialogResult.Yes)
                                    {
                                        if (frmAuxMessageBox.CheckSeleccionado())
                                        {
                                            CambiarEstadoAvisoVencimiento(false);
                                        }

                                        this.actualizarGuardandoTHRSafe(false, "Sección 6");
                                        return false;
                                    }
                                    else
                                    {
                                        if (frmAuxMessageBox.CheckSeleccionado())
                                        {
                                            CambiarEstadoAvisoVencimiento(false);
                                        }
                                    }
                                }
                            }
                        }
                        ///
                        ///Fin Sección 6
                    }
                    else
                    {
                        /// Sección 11
                        ///
                        if (!autoguardado && this.VerCampoTarifa && this.conceptosActivados && !this.pnlPestañaConceptos.ComprobarTarifaConceptos())
                        {
                            // Client and opportunity entries get a tariff check on the concepts
                            // tab in its place. It applies only to manual saves and only when both
                            // the tariff field and concepts are enabled.
                            this.actualizarGuardandoTHRSafe(false, "Sección 11");
                            return false;
                        }
                        ///
                        ///Fin Sección 11
                    }

                    /// Sección 7
                    ///
                    if (datosActuacionRecuperados)
                    {
                        // The test reads as null || (not contained && Count == 1). For example, a
                        // list {5} with subusu 7 becomes {7}, while {5, 6} with subusu 7 is kept
                        // unchanged. A null list becomes the single current user.
                        if (listaUsuarios == null || !listaUsuarios.Contains(this.actuacion.subusu) && listaUsuarios.Count == 1)
                        {
                            listaUsuarios = new List<int>();
                            listaUsuarios.Add(actuacion.subusu);
                        }

                        // The id list for this entry is reset on each create pass. Every record
                        // written below is added to it, and the list is later handed to
                        // RealizarOperacionesAutomaticas.
                        actuacionesCreadas[this.actuacion] = new List<int>();

                        if (this.esExpediente)
                        {
                            // The duplicate-hito warning checks only the first expediente in
                            // codigosExp and runs before any record of this pass is written.
                            // Answering No cancels the whole save.
                            if (!autoguardado && this.configuracion.bactivarcontrolhitos && Servicios.ServicioHistorial.existeActuacionExpedienteConPredefinida(this.instancia, this.numEmpresa, this.codigosExp[0][0], this.codigosExp[0][1], this.codigoPredefinidaSeleccionada))
                            {
                                DialogResult dr = MessageBox.Show("Ya existe una actuacion con el mismo hito.¿Desea continuar de todas formas?", "Aviso", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                                if (dr == DialogResult.No)
                                {
                                    this.actualizarGuardandoTHRSafe(false, "Sección 7");
                                    return false;
                                }
                            }

                            // One record is written per expediente and per user, with users taken
                            // from the last index down to 0. For example, 2 expedientes and 3
                            // users give 6 records.
                            foreach (int[] expediente in codigosExp)
                            {
                                //Repetimos el proceso por cada uno de los usuarios de la lista.
                                for (int i = listaUsuarios.Count - 1; i >= 0; i--)
                                {
                                    // Each record is written from its own clone. this.actuacion is
                                    // then overwritten with the clone's linea, id and expediente
                                    // keys, so after the loops it holds the keys of the record for
                                    // list index 0 of the last expediente.
                                    IActuacion clon = (IActuacion)actuacion.Clone();
                                    segexp clonSeg = (segexp)clon;

                                    clonSeg.inumexp = expediente[0];
                                    clonSeg.iyear = expediente[1];

                                    clonSeg.subusu = listaUsuarios[i];
                                    // codusuEnlazada follows the user of the clone being written.
                                    // It is left holding the user of the last clone.
                                    codusuEnlazada = clonSeg.subusu;

                                    GuardarRecordatorios(clonSeg, esExpediente);

                                    if (this.configuracion.bmostrartarifacoste)
                                        clonSeg.idCosteTrabajador = ObtenerCosteTrabajador();

                                    // The tabs are tested in the order Alumnos, Clientes,
                                    // Pacientes. When none of them is shown, the places are looked
                                    // up from the expediente.
                                    if (tabGrupos.TabPages.Contains(tabAlumnos))
                                        clonSeg.numPlazas = pnlPestañaAlumnos.NumPlazasCurso;
                                    else if (tabGrupos.TabPages.Contains(tabClientes))
                                        clonSeg.numPlazas = pnlPestañaClientes.NumPlazasCurso;
                                    else if (tabGrupos.TabPages.Contains(tabPacientes))
                                        clonSeg.numPlazas = pnlPestañaClientes.NumPlazasCurso;
                                    else
                                        clonSeg.numPlazas = devolverNumPlazas(clonSeg.inumexp, clonSeg.iyear);

                                    // The returned line number is stored in the field linea and in
                                    // actuacion.linea. After the call the clone's id is copied
                                    // onto actuacion, so the concept, attachment and relation
                                    // saves below use the keys of the record just written.
                                    linea = actuacion.linea = CrearActuacionExpediente(clonSeg);
                                    actuacion.id = clonSeg.id;
                                    ((segexp)actuacion).inumexp = expediente[0];
                                    ((segexp)actuacion).iyear = expediente[1];

                                    // The id of every record written is collected for
                                    // RealizarOperacionesAutomaticas.
                                    actuacionesCreadas[actuacion].Add(clonSeg.id);

                                    // The key is (expediente id, date, linea). If an id is already
                                    // present, the first key stored for it is kept.
                                    Tuple<long, DateTime, int> clave = new Tuple<long, DateTime, int>(
                                        ServicioExpedientes.getIdExpediente(clonSeg.inumexp, clonSeg.iyear),
                                        clonSeg.dfechaact,
                                        this.linea);

                                    if (!clavesActuCreadas.ContainsKey(clonSeg.id))
                                        clavesActuCreadas.Add(clonSeg.id, clave);



                                    // The appointment state is changed on this.actuacion, not on
                                    // the clone, once for each record written.
                                    if (this.VerCampoEstadoCita)
                                        this.actuacion.acturealizada = Servicios.ServicioEstadosCita.CambiarEstadoCita(this.instancia, this.numEmpresa, this.actuacion, this.mnTxtUsuario.Text);

                                    if (this.conceptosActivados)
                                        this.pnlPestañaConceptos.grabarConceptosSegexp(clonSeg.inumexp, clonSeg.iyear, this.actuacion.dfechaact, this.actuacion.linea);

                                    // Auto-saves leave attachments unsaved and set
                                    // adjuntosPendientes. A later manual save that takes the
                                    // update branch writes them.
                                    if (!autoguardado)
                                        this.pnlPestañaDocumentacion.grabarAdjuntosEnMemoria(clonSeg.inumexp, clonSeg.iyear, this.actuacion.dfechaact, this.actuacion.linea, null, (int?)this.actuacion.publicar == 1, false);
                                    else adjuntosPendientes = true;

                                    // With bpropagarsegexp the clone is passed along to the
                                    // relation save. Otherwise null is passed.
                                    if (tabGrupos.TabPages.Contains(tabSegExpRelExp))
                                    {
                                        if (this.configuracion.bpropagarsegexp)
                                            this.pnlPestañaExpRelacionados.grabarCambiosRelacionSegexprelexp(this.instancia, this.numEmpresa, clonSeg.inumexp, clonSeg.iyear,
                                            this.actuacion.dfechaact, this.actuacion.linea, clonSeg);
                                        else
                                            this.pnlPestañaExpRelacionados.grabarCambiosRelacionSegexprelexp(this.instancia, this.numEmpresa, clonSeg.inumexp, clonSeg.iyear,
                                                this.actuacion.dfechaact, this.actuacion.linea, null);
                                    }

                                    if (tabGrupos.TabPages.Contains(tabPersoX1))
                                    {
                                        this.pnlPestañaPersox1.grabarCambiosRelacionSegexpperd1(this.instancia, this.numEmpresa, clonSeg.inumexp,
                                             clonSeg.iyear, this.actuacion.dfechaact, this.actuacion.linea);
                                    }

                                    // The entry is sent to cuentas only when the earlier answer
                                    // stored in autoimportecuentasSeleccionada is Si.
                                    if (autoimportecuentasSeleccionada == (int)eRespuestaDialog.Si)
                                    {
                                        enviaracuentas(clonSeg);
                                    }

                                    OperacionesSecundariasMultiplesFichas(clonSeg);

                                    // The loop counts down, so i == 0 is its last pass. The fase
                                    // is therefore updated once per expediente, on the record of
                                    // the first user in the list.
                                    if (i == 0 && this.idFaseActuacion.HasValue)
                                        Servicios.ServicioHistorial.actualizarFaseMasRecienteDeActuacion(instancia, numEmpresa, idFaseActuacion.Value, clonSeg.inumexp, clonSeg.iyear,
                                                                                            this.actuacion.dfechaact, this.actuacion.linea);
                                }


                                // Runs once per expediente, after all its users. The second
                                // argument compares array references with the last element, so it
                                // is true for every expediente except the last one. For example, 3
                                // expedientes give true, true, false.
                                AccionesSecundarias(false, (codigosExp.Last() != expediente), null, autoguardado);
                            }


                        }
                        else if (this.esOportunidad)
                        {
                            // Each pair is (opportunity code, client code). A pair with either
                            // value not above zero writes nothing, but AccionesSecundarias still
                            // runs for it.
                            foreach (Tuple<int, int> clientOpor in codigosOportClient)
                            {
                                int icodopor = clientOpor.Item1;
                                int icodcli = clientOpor.Item2;
                                if (icodopor > 0 && icodcli > 0)
                                {
                                    //Repetimos el proceso por cada uno de los usuarios de la lista.
                                    for (int i = listaUsuarios.Count - 1; i >= 0; i--)
                                    {
                                        IActuacion clon = (IActuacion)actuacion.Clone();
                                        segcli clonSeg = (segcli)clon;

                                        clonSeg.icodcli = icodcli;
                                        // The opportunity code comes from the pair here. In the
                                        // plain client branch it comes from the icodopor field.
                                        clonSeg.icodopor = icodopor;

                                        clonSeg.subusu = listaUsuarios[i];
                                        codusuEnlazada = clonSeg.subusu;

                                        // The default balance flag follows acturealizada when
                                        // bmarcasaldodefecto is set, and is true otherwise. A new
                                        // treatment with bNoContarSaldoTratamientos and facturable
                                        // == 1 is then forced to false. For example, with
                                        // acturealizada 1, facturable 1 and both settings on, the
                                        // flag ends up false.
                                        if (configuracion.bmarcasaldodefecto)
                                            clonSeg.saldotratamiento = Convert.ToBoolean(clonSeg.acturealizada);
                                        else
                                            clonSeg.saldotratamiento = true;

                                        if (crearNueva && clonSeg.esTratamiento)
                                        {
                                            if (this.configuracion.bNoContarSaldoTratamientos && clonSeg.facturable == 1)
                                                clonSeg.saldotratamiento = false;
                                        }

                                        // mensajeAlumno is 0 when the entry type generates a
                                        // communication, and null otherwise.
                                        if (Modelo.AccesoCliente.configACWrp.generaComunicacion(instancia, this.actuacion.tipo))
                                        {
                                            clonSeg.mensajeAlumno = 0;
                                        }
                                        else
                                        {
                                            clonSeg.mensajeAlumno = null;
                                        }

                                        GuardarRecordatorios(clonSeg, esExpediente);

                                        if (this.configuracion.bmostrartarifacoste)
                                            clonSeg.idCosteTrabajador = ObtenerCosteTrabajador();

                                        // As in the expediente branch, this.actuacion takes the
                                        // keys of the record just written, so the steps below and
                                        // the later tab saves use them.
                                        linea = actuacion.linea = CrearActuacionCliente(clonSeg);
                                        actuacion.id = clonSeg.id;
                                        ((segcli)actuacion).icodcli = icodcli;
                                        ((segcli)actuacion).icodopor = clonSeg.icodopor;

                                        actuacionesCreadas[actuacion].Add(clonSeg.id);

                                        if (this.VerCampoEstadoCita)
                                            this.actuacion.acturealizada = Servicios.ServicioEstadosCita.CambiarEstadoCita(this.instancia, this.numEmpresa, this.actuacion, this.mnTxtUsuario.Text);

                                        // Here the first key item is the client code, whereas the
                                        // expediente branch uses the expediente id.
                                        Tuple<long, DateTime, int> clave = new Tuple<long, DateTime, int>(
                                        icodcli,
                                        clonSeg.dfechaact,
                                        this.linea);

                                        if (!clavesActuCreadas.ContainsKey(clonSeg.id))
                                            clavesActuCreadas.Add(clonSeg.id, clave);

                                        // As in the expediente branch, auto-saves only mark the
                                        // attachments as pending.
                                        if (!autoguardado)
                                            this.pnlPestañaDocumentacion.grabarAdjuntosNuevaSegcli(clonSeg.icodcli, this.actuacion.dfechaact, this.actuacion.linea, (int?)this.actuacion.publicar == 1);
                                        else adjuntosPendientes = true;

                                        if (autoimportecuentasSeleccionada == (int)eRespuestaDialog.Si)
                                        {
                                            enviaracuentas(clonSeg);
                                        }

                                        //Para cada línea y para cada proyecto
                                        OperacionesSecundariasMultiplesFichas(clonSeg);

                                        if (conceptosActivados)
                                            this.pnlPestañaConceptos.grabarConceptosSegcli(icodcli, this.actuacion.dfechaact, this.actuacion.linea);

                                    }
                                }
                                // Only the client code is compared with the last pair's client.
                                // Any earlier pair with that same client also gets false.
                                AccionesSecundarias(false, (codigosOportClient.Last().Item2 != icodcli), null, autoguardado);

                            }
                        }
                        else
                        {
                            // Client codes not above zero write nothing, but AccionesSecundarias
                            // still runs for them.
                            foreach (int codCliente in codigosCliente)
                            {
                                if (codCliente > 0)
                                {
                                    //Repetimos el proceso por cada uno de los usuarios de la lista.
                                    for (int i = listaUsuarios.Count - 1; i >= 0; i--)
                                    {
                                        IActuacion clon = (IActuacion)actuacion.Clone();
                                        segcli clonSeg = (segcli)clon;

                                        clonSeg.icodcli = codCliente;
                                        // Every client record takes the opportunity code held in
                                        // the form's icodopor field.
                                        clonSeg.icodopor = icodopor;

                                        clonSeg.subusu = listaUsuarios[i];
                                        codusuEnlazada = clonSeg.subusu;

                                        // The balance rule is the same as in the opportunity
                                        // branch.
                                        if (configuracion.bmarcasaldodefecto)
                                            clonSeg.saldotratamiento = Convert.ToBoolean(clonSeg.acturealizada);
                                        else
                                            clonSeg.saldotratamiento = true;

                                        if (crearNueva && clonSeg.esTratamiento)
                                        {
                                            if (this.configuracion.bNoContarSaldoTratamientos && clonSeg.facturable == 1)
                                                clonSeg.saldotratamiento = false;
                                        }

                                        // mensajeAlumno is 0 when the entry type generates a
                                        // communication, and null otherwise.
                                        if (Modelo.AccesoCliente.configACWrp.generaComunicacion(instancia, this.actuacion.tipo))
                                        {
                                            clonSeg.mensajeAlumno = 0;
                                        }
                                        else
                                        {
                                            clonSeg.mensajeAlumno = null;
                                        }

                                        GuardarRecordatorios(clonSeg, esExpediente);

                                        if (this.configuracion.bmostrartarifacoste)
                                            clonSeg.idCosteTrabajador = ObtenerCosteTrabajador();

                                        // The same key handling as above applies: this.actuacion
                                        // ends with the keys of the last record written.
                                        linea = actuacion.linea = CrearActuacionCliente(clonSeg);
                                        actuacion.id = clonSeg.id;
                                        ((segcli)actuacion).icodcli = codCliente;
                                        ((segcli)actuacion).icodopor = clonSeg.icodopor;

                                        actuacionesCreadas[actuacion].Add(clonSeg.id);

                                        if (this.VerCampoEstadoCita)
                                            this.actuacion.acturealizada = Servicios.ServicioEstadosCita.CambiarEstadoCita(this.instancia, this.numEmpresa, this.actuacion, this.mnTxtUsuario.Text);

                                        // The key is (client code, date, linea). If an id is
                                        // already present, its first key is kept.
                                        Tuple<long, DateTime, int> clave = new Tuple<long, DateTime, int>(
                                        codCliente,
                                        clonSeg.dfechaact,
                                        this.linea);

                                        if (!clavesActuCreadas.ContainsKey(clonSeg.id))
                                            clavesActuCreadas.Add(clonSeg.id, clave);

                                        // Manual saves write the attachments now. Auto-saves only
                                        // set adjuntosPendientes.
                                        if (!autoguardado)
                                            this.pnlPestañaDocumentacion.grabarAdjuntosNuevaSegcli(clonSeg.icodcli, this.actuacion.dfechaact, this.actuacion.linea, (int?)this.actuacion.publicar == 1);
                                        else adjuntosPendientes = true;

                                        if (autoimportecuentasSeleccionada == (int)eRespuestaDialog.Si)
                                        {
                                            enviaracuentas(clonSeg);
                                        }

                                        //Para cada línea y para cada proyecto
                                        OperacionesSecundariasMultiplesFichas(clonSeg);

                                        if (conceptosActivados)
                                            this.pnlPestañaConceptos.grabarConceptosSegcli(codCliente, this.actuacion.dfechaact, this.actuacion.linea);

                                    }
                                }
                                // The comparison is by value, so every occurrence of the last
                                // client code gets false.
                                AccionesSecundarias(false, (codigosCliente.Last() != codCliente), null, autoguardado);

                            }
                        }

                        // Cleared once the records of a new entry are written, so only one save of
                        // a new entry takes the create branch.
                        if (primerGuardado)
                            primerGuardado = false;
                    }
                    ///
                    ///Fin Sección 7
                    else
                    {
                        // Attachments left pending by earlier auto-saves are written on the first
                        // manual save that takes this update branch.
                        if (!this.esExpediente && !autoguardado && this.adjuntosPendientes)
                            this.pnlPestañaDocumentacion.grabarAdjuntosNuevaSegcli(((segcli)this.actuacion).icodcli, this.actuacion.dfechaact, this.actuacion.linea, (int?)this.actuacion.publicar == 1);

                        if (this.esExpediente && !autoguardado && this.adjuntosPendientes)
                            this.pnlPestañaDocumentacion.grabarAdjuntosEnMemoria(((segexp)this.actuacion).inumexp, ((segexp)this.actuacion).iyear, this.actuacion.dfechaact, this.actuacion.linea, null, (int?)this.actuacion.publicar == 1, false);

                        // The list collects the ids whose custom tabs are saved at the end of this
                        // branch: one id for a single entry, or the ids the service returns for a
                        // whole series.
                        List<int> listaLineaIdModificadas = new List<int>();



                        // The new date is held here while this.actuacion temporarily carries the
                        // stored date. It stays null when the date did not move.
                        DateTime? fechaAnteriorALaModif = null;

                        // this.fechaAnterior is the field, not the local captured above. When it
                        // differs from the form's date and is not the default DateTime, the new
                        // date is parked and the old one put back. For example, with a stored date
                        // of 10 March moved to 12 March, fechaAnteriorALaModif becomes 12 March
                        // and dfechaact goes back to 10 March until the reset after the update.
                        if (this.fechaAnterior != this.actuacion.dfechaact && this.fechaAnterior.Date != new DateTime(1, 1, 1).Date)
                        {
                            fechaAnteriorALaModif = this.actuacion.dfechaact; //La guardamos y usamos despues en el AccionesSecundarias
                            this.actuacion.dfechaact = this.fechaAnterior;
                        }

                        // This branch runs only when datosActuacionRecuperados is false, so this
                        // test always holds here.
                        if (!datosActuacionRecuperados) this.GuardarRecordatorios(this.actuacion, this.esExpediente);

                        // When the user chose to change the whole series, the service updates the
                        // series between fechaDesde and fechaHasta and returns the ids it changed.
                        // This path does not call AccionesSecundarias.
                        if (this.servicioHistorial.esActuacionPeriodica(this.actuacion) && this.modificarPeriodica == opcionesPeriodica.eResultado.todaSerie)
                        {
                            if (this.esExpediente)
                                listaLineaIdModificadas = Servicios.ServicioHistorial.actualizarSeriePeriodicaExpedientes(this.instancia, this.numEmpresa, (segexp)this.actuacion, this.fechaDesde, this.fechaHasta, idFaseActuacion);
                            else
                                listaLineaIdModificadas = Servicios.ServicioHistorial.actualizarSeriePeriodicaClientes(this.instancia, this.numEmpresa, (segcli)this.actuacion, this.fechaDesde, this.fechaHasta);
                        }
                        else
                        {
                            IActuacion actuacionPerAnt = null;

                            listaLineaIdModificadas.Add(this.actuacion.id);

                            // When a warning date existed before and has now been cleared, the
                            // entry linked to that warning is fetched here. It is deleted after
                            // the update.
                            if (this.fechaAvisoAnterior != null && this.actuacion.dfechaavi == null)
                                actuacionPerAnt = Servicios.ServicioHistorial.ObtenerActuacionDeAvisoRelacionada(this.instancia, this.numEmpresa, this.actuacion.id, !this.esExpediente);

                            if (esExpediente)
                            {
                                segexp actuaSeg = (segexp)this.actuacion;
                                // Clearing the periodic link fields detaches this single record
                                // from its series.
                                actuaSeg.inumexp_per = null;
                                actuaSeg.iyear_per = null;
                                actuaSeg.dfechaact_per = null;
                                actuaSeg.linea_per = null;

                                if (this.configuracion.bmostrartarifacoste)
                                    actuaSeg.idCosteTrabajador = ObtenerCosteTrabajador();

                                if (this.tabGrupos.TabPages.Contains(this.tabAlumnos))
                                    actuaSeg.numPlazas = pnlPestañaAlumnos.NumPlazasCurso;
                                else if (this.tabGrupos.TabPages.Contains(this.tabClientes))
                                    actuaSeg.numPlazas = pnlPestañaClientes.NumPlazasCurso;
                                else if (this.tabGrupos.TabPages.Contains(this.tabPacientes))
                                    actuaSeg.numPlazas = pnlPestañaClientes.NumPlazasCurso;
                                else
                                    actuaSeg.numPlazas = devolverNumPlazas(actuaSeg.inumexp, actuaSeg.iyear);

                                string userOperacion = Servicios.ServicioUsuarios.obtenerNombreUsuario(this.instancia, this.numEmpresa, AppContext.AppContext.Codusu, true);
                                // Plain fechaAnterior is the local captured before RecuperarDatos,
                                // while fechaAnteriorALaModif carries the new date, or null. The
                                // returned line number is a local used only for the concepts, and
                                // the field linea is not changed.
                                int linea = Servicios.ServicioHistorial.actualizarActuacionExpediente(this.instancia, this.numEmpresa, actuaSeg, fechaAnteriorALaModif, false, this.configuracion.bVerCampoEstadoCita, userOperacion, this.contexto, fechaAnterior);

                                // Concepts and relations are keyed by the new date when the date
                                // moved, and by the current date otherwise.
                                if (this.conceptosActivados)
                                    this.pnlPestañaConceptos.grabarConceptosSegexp(actuaSeg.inumexp, actuaSeg.iyear, (fechaAnteriorALaModif.HasValue) ? fechaAnteriorALaModif.Value : actuaSeg.dfechaact, linea);

                                if (tabGrupos.TabPages.Contains(tabSegExpRelExp))
                                    this.pnlPestañaExpRelacionados.grabarCambiosRelacionSegexprelexp(this.instancia, this.numEmpresa, actuaSeg.inumexp, actuaSeg.iyear,
                                        (fechaAnteriorALaModif.HasValue) ? fechaAnteriorALaModif.Value : actuaSeg.dfechaact, actuaSeg.linea, null);

                                if (tabGrupos.TabPages.Contains(tabPersoX1))
                                    this.pnlPestañaPersox1.grabarCambiosRelacionSegexpperd1(this.instancia, this.numEmpresa, actuaSeg.inumexp,
                                        actuaSeg.iyear, (fechaAnteriorALaModif.HasValue) ? fechaAnteriorALaModif.Value : actuaSeg.dfechaact, actuaSeg.linea);

                                // The linked warning entry is deleted only after the update has
                                // been written.
                                if (actuacionPerAnt != null)
                                    FactoriaDAOs.HistorialExpedientesDAO.borrar(this.instancia, this.numEmpresa,
                                        ((segexp)actuacionPerAnt).inumexp, ((segexp)actuacionPerAnt).iyear, actuacionPerAnt.dfechaact, actuacionPerAnt.linea);
                            }
                            else
                            {
                                // Unlike the create branch, the update uses the form's icodopor
                                // field for the opportunity code.
                                segcli actuaSeg = (segcli)this.actuacion;
                                actuaSeg.icodcli_per = null;
                                actuaSeg.dfechaact_per = null;
                                actuaSeg.linea_per = null;
                                actuaSeg.icodopor = icodopor;

                                if (configuracion.bmarcasaldodefecto)
                                    actuaSeg.saldotratamiento = Convert.ToBoolean(actuaSeg.acturealizada);
                                else
                                    actuaSeg.saldotratamiento = true;

                                // With bNoContarSaldoTratamientos, a new treatment counts when
                                // facturable > 0, and an existing one only when acturealizada == 1
                                // as well. For example, an existing treatment with acturealizada 0
                                // and facturable 1 gets false.
                                if (actuaSeg.esTratamiento)
                                {
                                    if (this.configuracion.bNoContarSaldoTratamientos)
                                    {
                                        if (this.crearNueva)
                                        {
                                            actuaSeg.saldotratamiento = (actuaSeg.facturable > 0);
                                        }
                                        else
                                        {
                                            actuaSeg.saldotratamiento = ((int?)actuaSeg.acturealizada == 1 && (int?)actuaSeg.facturable > 0);
                                        }
                                    }
                                }

                                if (Modelo.AccesoCliente.configACWrp.generaComunicacion(instancia, this.actuacion.tipo))
                                {
                                    actuaSeg.mensajeAlumno = 0;
                                }
                                else
                                {
                                    actuaSeg.mensajeAlumno = null;
                                }

                                if (this.configuracion.bmostrartarifacoste)
                                        actuaSeg.idCosteTrabajador = ObtenerCosteTrabajador();

                                    string userOperacion = Servicios.ServicioUsuarios.obtenerNombreUsuario(this.instancia, this.numEmpresa, AppContext.AppContext.Codusu, true);
                                    // The client update receives the old date before the new one,
                                    // while the expediente update takes the old date as its last
                                    // argument.
                                    int linea = Servicios.ServicioHistorial.actualizarActuacionCliente2(this.instancia, this.numEmpresa, actuaSeg,
                                    fechaAnterior, fechaAnteriorALaModif, false, this.configuracion.bVerCampoEstadoCita, userOperacion,this.contexto);

                                if (this.conceptosActivados)
                                    this.pnlPestañaConceptos.grabarConceptosSegcli(actuaSeg.icodcli, (fechaAnteriorALaModif.HasValue) ? fechaAnteriorALaModif.Value : actuaSeg.dfechaact, linea);

                                if (actuacionPerAnt != null)
                                    FactoriaDAOs.HistorialClientesDAO.borrar(this.instancia, this.numEmpresa,
                                        ((segcli)actuacionPerAnt).icodcli, actuacionPerAnt.dfechaact, actuacionPerAnt.linea);
                            }

                            // Runs once for the single updated record, with the new date when the
                            // date moved.
                            this.AccionesSecundarias(true, false, fechaAnteriorALaModif, autoguardado);
                        }

                        // This puts back the new date that was parked before the update. Without
                        // it the entry would keep the stored date for the steps below.
                        this.actuacion.dfechaact = (fechaAnteriorALaModif.HasValue) ? fechaAnteriorALaModif.Value : this.actuacion.dfechaact;

                        /// Para guardar si se han modificado los datos de las pestañas personalizadas generales de todas aquellas
                        /// líneas que se hayan modificado en la serie o si solo una línea.
                        ///
                        foreach (int idRegModificado in listaLineaIdModificadas)
                        {
                            // codigoId must be set before each save, because the manager saves the
                            // custom tabs for whatever id it currently holds.
                            this.gestorPestañas.persoPesManager.codigoId = idRegModificado;
                            this.gestorPestañas.persoPesManager.GuardarPestañasPersonalizadas();
                        }
                        ///
                        ///Fin...

                    }

                    // Email goes out only on manual saves, after the records are written.
                    if (!autoguardado)
                        this.enviarCorreo();

                    if (!string.IsNullOrEmpty(mnTxtFase.CampoCombo.Text))
                    {
                        // The fase is read from the combo only after Sección 7. The fase update in
                        // the create loop and the series update used the value held before this
                        // point.
                        this.idFaseActuacion = (int)mnTxtFase.CampoCombo.SelectedValue;
                    }
                    this.salvarFase(this.actuacion);

                    // These saves use this.actuacion. After the create branch it carries the keys
                    // of the last record written, and after the update branch the keys of the
                    // updated one.
                    this.salvarContactos(this.actuacion);
                    this.GuardarAudiometria(this.actuacion);
                    this.GuardarValorLeido(this.actuacion);
                    this.pnlInformesAutomaticosActuacion.GuardarDatos(this.actuacion, true);

                    // Each tab that is shown saves its rows against the date and linea that
                    // this.actuacion now holds.
                    if (tabGrupos.TabPages.Contains(tabClientes))
                        this.pnlPestañaClientes.grabarISegexpClientes(this.instancia, numEmpresa, this.actuacion.dfechaact, this.actuacion.linea);
                    if (tabGrupos.TabPages.Contains(tabAlumnos))
                        this.pnlPestañaAlumnos.grabarISegexpClientes(this.instancia, numEmpresa, this.actuacion.dfechaact, this.actuacion.linea);
                    if (tabGrupos.TabPages.Contains(tabPacientes))
                        this.pnlPestañaPacientes.grabarISegexpClientes(this.instancia, numEmpresa, this.actuacion.dfechaact, this.actuacion.linea);
                    if (tabGrupos.TabPages.Contains(tabTerceros))
                    {
                        this.pnlPestañaTerceros.grabarISegcliClientes(this.instancia, this.numEmpresa, this.actuacion.dfechaact, this.actuacion.linea);
                    }

                    if (this.configuracion.bmostrarplazos && this.esExpediente)
                    {
                        // Plazo entries are created on manual saves only. When an existing entry
                        // is itself a plazo (bEsPlazoVen or bEsPlazoSen equal to 1), the user is
                        // asked whether to regenerate them, and No skips it.
                        bool continuarPlazo = true;
                        if (!autoguardado && !this.crearNueva)
                        {
                            segexp actutemp = ((segexp)this.actuacion);
                            if (actutemp.bEsPlazoVen == 1 || actutemp.bEsPlazoSen == 1)
                            {
                                DialogResult dr = MessageBox.Show("¿Desea volver a generar las Actuaciones de Plazo?'", "Aviso", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                                if (dr == DialogResult.No)
                                    continuarPlazo = false;
                            }
                        }

                        // The non-short-circuit & gives the same result as && with these two
                        // bools.
                        if (!autoguardado & continuarPlazo)
                        {
                            if (((segexp)this.actuacion).dfechaActPlazoVen != null)
                            {
                                this.crearActuacionVencimientoPlazo(this.actuacion);
                            }
                            // The señalamiento plazo needs both the config flag and a date. With
                            // the warning setting on and bEsPlazoSen == 1, the same-day check runs
                            // first.
                            if (configuracion.bvertipoplazo_senalamiento && ((segexp)this.actuacion).dfechaActPlazoSen != null)
                            {
                                if (this.configuracion.bAvisoSenalVenci && ((segexp)this.actuacion).bEsPlazoSen == 1)
                                {
                                    string actSigMismDia = Servicios.ServicioHistorial.ActuacionesDeTipoEnDia(instancia, numEmpresa, this.actuacion.subusu,
                                                            ((segexp)this.actuacion).dfechaActPlazoSen.Value , ListaActuacionesPlazo);
                                    if (String.IsNullOrEmpty(actSigMismDia))
                                        this.crearActuacionSenalamientoPlazo(this.actuacion);
                                    else
                                    {
                                        frmMessageBoxAuxiliar frmAuxMessageBox = new frmMessageBoxAuxiliar("Aviso",
                                                                String.Format("Existen fecha/s de Slto. en la misma fecha para este usuario.{0}¿Deseas continuar?",
                                                                Environment.NewLine + actSigMismDia + Environment.NewLine + Environment.NewLine), SystemIcons.Exclamation, MessageBoxButtons.YesNo);
                                        frmAuxMessageBox.TextoCheck = "No volver a mostrar este Aviso.";
                                        frmAuxMessageBox.ShowDialog();

                                        // Unlike Sección 6, answering No here only skips the
                                        // señalamiento plazo and does not cancel the save. The
                                        // checkbox turns the warning off whichever answer is
                                        // given.
                                        if (frmAuxMessageBox.DialogResult == DialogResult.Yes)
                                        {
                                            this.crearActuacionSenalamientoPlazo(this.actuacion);
                                        }
                                        if (frmAuxMessageBox.CheckSeleccionado())
                                            this.CambiarEstadoAvisoVencimiento(false);
                                    }

                                }
                                else
                                {
                                    this.crearActuacionSenalamientoPlazo(this.actuacion);
                                }

                            }
                        }
                    }

                    if (!autoguardado)
                    {
                        #region Operaciones automáticas de informes, firmas, portales y whatsup

                        // A failure in the automatic operations is logged and shown but does not
                        // undo or stop the save. Execution continues to the rating request.
                        try
                        {

                            Comun.Historial.Auxiliar.ActuacionAuxiliar.RealizarOperacionesAutomaticas(informes, actuacionesCreadas, errorAdjuntos, _mostrarAvisoActusCreadas);
                        }
                        catch (Exception ex)
                        {
                            LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.Error);

                            MessageBox.Show("La actuación se ha guardado pero ha ocurrido un error al realizar las acciones automáticas: " + ex.Message,
                                "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);

                            // This clears guardando early. The method then carries on, and the
                            // finally block clears it again.
                            this.actualizarGuardandoTHRSafe(false, "Sección 8");
                        }

                        #endregion

                        #region Solicitar valoración a cliente

                        try
                        {
                            // guardando is still true during this await, so an auto-save that
                            // arrives meanwhile returns false at its first check.
                            ErrorMailValoracion resultado = await enviarEmailValoracionCliente();

                            if (resultado != ErrorMailValoracion.NoError)
                            {
                                string mensajeError = ServicioValoracionesActuacionCliente.mensajeErrorValoracionActuacion(resultado);

                                MessageBox.Show("La actuación se ha guardado pero ha ocurrido un error al solicitar la valoración de actuación al cliente: " + mensajeError,
                                "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                        catch (Exception ex)
                        {
                            LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.Error);
                            MessageBox.Show("La actuación se ha guardado pero ha ocurrido un error al solicitar la valoración de actuación al cliente: " + ex.Message,
                                "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }

                        #endregion
                    }

                    #region Enviar Actuaciones a Cuentas

                    // The nullable cast makes a null setting count as "don't send".
                    if (!autoguardado && (int?)configuracion.benviarActACuen == 1)
                        EnviarActuacionACuentas(this.actuacion);

                    if (_idctoTraspasar != null && _idctoTraspasar != ultimoidctoTraspasar)
                    {
                        // A client entry with a positive year, or an expediente entry with a year
                        // of zero or less, counts as a cross transfer and is not passed to
                        // traspasarActuacion here. For example, a segcli with _iyearTraspasar 2
                        // gives true.
                        traspasoCruzado =
                               (this.actuacion is segcli && _iyearTraspasar > 0)
                            || (this.actuacion is segexp && _iyearTraspasar <= 0); //produce el traspaso cruzado del cliente

                        if (!traspasoCruzado)
                        {
                            // A failed transfer returns false even though the records above have
                            // already been written.
                            if (!this.traspasarActuacion(autoguardado))
                            {
                                this.actualizarGuardandoTHRSafe(false, "Sección 9");
                                return false;
                            }
                        }
                    }
                    #endregion

                    if (!autoguardado)
                    {
                        // When opened from Plaju, the new entry's keys are sent back and the whole
                        // application exits. Otherwise the dialog result is set to OK.
                        if (esExpediente && desdePlaju)
                        {
                            segexp segexp = (segexp)actuacion;
                            EnviarDatos.enviarMensajeAltaActuacion(segexp.inumexp, segexp.iyear, segexp.linea, segexp.dfechaact);
                            Application.Exit();
                        }
                        else this.DialogResult = DialogResult.OK;

                        // Marks the manual save as completed, so the finally block closes the
                        // form.
                        desdeagenda_recuperado = true;
                    }

                    // The *_clave fields take the keys of whatever this.actuacion now holds. This
                    // also happens on auto-saves.
                    this.dfechaact_clave = this.actuacion.dfechaact;
                    this.linea_clave = this.actuacion.linea;

                    if (esExpediente)
                    {
                        inumexp_clave = ((segexp)actuacion).inumexp;
                        iyear_clave = ((segexp)actuacion).iyear;
                    }
                    else
                    {
                        icodcli_clave = ((segcli)actuacion).icodcli;
                    }
                }
            }
            finally
            {
                // Runs on every exit: success, early return or exception. guardando is cleared
                // even when the body throws, and the exception still propagates after this.
                actualizarGuardandoTHRSafe(false, "Sección 10");

                // The form closes only after a manual save has reached its end, never after an
                // auto-save or a cancelled save.
                if (desdeagenda_recuperado) this.Close();

            }
            #endregion

            // True is reached only when no check returned false. An auto-save that gets here
            // returns true as well.
            return true;
        }
        #endregion

        #endregion
    }
}
