using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using Comun.Auxiliar;
using Comun.Clientes.Auxiliar;
using Comun.Oportunidades;
using Comun.Oportunidades.Paneles;
using Comun.Seleccion;

using Controles;

using DevExpress.XtraRichEdit.Model;

using Modelo;
using Modelo.Conversores;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Plantillas;
using Modelo.Servicios.ServicioOportunidades;
using Modelo.Tuplas;

using DevExpress.Pdf;


using System.Threading.Tasks;
using DevExpress.XtraRichEdit;

using TipoOportunidad = Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad;

namespace Comun
{
    using static Modelo.Factorias.Servicios;
    public partial class frmEditarOportunidad : MNMultipleForm
    {
        #region Métodos

        private void ColocarDatosCliente()
        {
            // Client code 0 means no client is chosen yet. Bulk records have many clients, so no
            // single client panel is loaded.
            if (this.Oportunidad.icodcli == 0 || _esOportunidadEnBloque)
                return;

            this.pnlDatosCliente.CargarDatos(contexto, this.Oportunidad.icodcli, this.tipoOportunidad, false, this.Oportunidad.icodopor, this.Oportunidad, this.cliente);
            if (this.tipoOportunidad == TipoOportunidad.Tarea)
                this.pnlDatosCliente.ContactoCambiado += this.ContactoCambiado;

            // The client's VAT account is copied only for new records. The IRPF account is also
            // copied when editing, in both cases only if the iva/irpf flag is false and the client
            // has an account set.
            if (!iva && !string.IsNullOrEmpty(cliente.ctaiva) && NuevaOportunidad)
                this.ctaIVA.Cuenta = cliente.ctaiva;
            if (!irpf && !string.IsNullOrEmpty(cliente.ctairpf))
                this.ctaIRPF.Cuenta = cliente.ctairpf;

            if (Modelo.Configuracion.ObtenerConfiguracion.WelleToCRM && this.customMNpanel != null)
            {
                this.customMNpanel.CargarDatosMN(this.icodopor, this.Oportunidad, pnlDatos.ComboValores, pnlDatos.CacheEtiexcel);
            }
        }

        /// <summary>
        /// True when either the plain or the predefined stage actuation is enabled for the type.
        /// Types other than Oportunidad and Tarea always return false.
        /// </summary>
        public static bool CrearActuacionActivado(TipoOportunidad tipoOportunidad, config _configuracion)
        {
            return (tipoOportunidad == TipoOportunidad.Oportunidad && (_configuracion.bCrearActuacionOportunidad || _configuracion.bCrearActuacionOportunidadActuPredef)) || (tipoOportunidad == TipoOportunidad.Tarea && (_configuracion.bCrearActuacionTarea || _configuracion.bCrearActuacionTareaActuPredef));
        }

        private async Task<bool> GuardarOportunidad()
        {
            //La fecha original de la tarea es necesaria cuando se cambia la fecha de una tarea periodica
            DateTime fechaOrigen = DateTime.Today;
            if (this.icodopor != 0)
                fechaOrigen = this.Oportunidad.dfecha;

            //Recogemos los datos de la oportunidad
            oporcli oportunidad = Modelo.Factorias.Servicios.ServicioOportunidades.buscarOportunidad(_instancia, _numEmpresa, this.icodopor, true);
            // Stage, state and support user are read from the stored record before RecogerDatos
            // overwrites them with the form values. The checks below then compare the saved state
            // against the new one.
            string etapaAnterior = oportunidad.etapa;
            string estadoAnterior = oportunidad.estado;
            Nullable<int> codusuapoyoAnterior = oportunidad.codusuapoyo;
            oportunidad = this.RecogerDatos(oportunidad);

            if (Modelo.Configuracion.ObtenerConfiguracion.WelleToCRM)
                comprobarFacturable(oportunidad);

            //El guardado de pestañas custom necesita que la oportunidad haya sido creada ya que necesita el id
            this.gestorPestañas.persoPesManager.GuardarPestañasPersonalizadas();

            this.pnlDatosCliente.GuardarDatosCliente();
            if (this.pnlDatosCliente.Contacto != null)
                oportunidad.codContacto = this.pnlDatosCliente.Contacto.codcontacto;

            // A non-zero icodopor means the record already exists in the database. New records are
            // pre-created with an id too, which is why CancelarOportunidadNueva deletes
            // this.icodopor. The else branch covers only records that have no id yet.
            if (this.icodopor != 0)
            {
                oportunidad.icodopor = icodopor;
                //Se debe actualizar el valor del contador si no estamos editando
                bool? bActualizarValorContador = this.NuevaOportunidad ? true : (bool?)null;
                this.Servicio.ActualizarOportunidad(_instancia, _numEmpresa, _configuracion, oportunidad, fechaOrigen, bActualizarValorContador);
                //La actuación solo se crea la primera vez al dar de alta
                if (this.NuevaOportunidad &&
                    ((tipoOportunidad == TipoOportunidad.Tarea && _configuracion.bCrearActuEnAltaServicio) ||
                    (tipoOportunidad == TipoOportunidad.Oportunidad && _configuracion.bCrearActuEnAltaOportunidad)))
                {
                    //No lo ponemos en otro thread porque en las acciones automaticas se necesita tener creada ya la actuacion a la hora de cerrar el aviso
                    this.CrearActuacionServicioOportunidad(oportunidad, true);
                }

                //Una vez editado se realiza la acción automática en función de la nueva etapa
                if ((tipoOportunidad == TipoOportunidad.Tarea || !NuevaOportunidad) && etapaAnterior != oportunidad.etapa &&
                    CrearActuacionActivado(tipoOportunidad, _configuracion))
                {
                    await CrearActuacionOportunidad(oportunidad, oportunidad.etapa);
                }

                //La actuación de cerrada se crea cada vez que se pasa a estar cerrada la tarea
                if (estadoAnterior != oportunidad.estado && oportunidad.estado == "Cerrada" &&
                    ((tipoOportunidad == TipoOportunidad.Tarea && _configuracion.bCrearActuEnCierreServicio) ||
                    (tipoOportunidad == TipoOportunidad.Oportunidad && _configuracion.bCrearActuEnCierreOportunidad)))
                {
                    //No lo ponemos en otro thread porque en las acciones automaticas se necesita tener creada ya la actuacion a la hora de cerrar el aviso
                    this.CrearActuacionServicioOportunidad(oportunidad, false);
                }
            }
            else
            {
                // Records without an id must carry a client. Otherwise the save stops here and
                // nothing is written.
                if (this.Oportunidad.icodcli == 0)
                {
                    MessageBox.Show("Debe seleccionar el cliente de la oportunidad", "Seleccionar Cliente", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
                else
                {
                    oportunidad.icodcli = this.Oportunidad.icodcli;
                    this.Servicio.crearOportunidad(_instancia, _numEmpresa, oportunidad, false, _configuracion);
                }
            }

            if (pnlDatos.RepartirTareaAutoMatica)
            {
                //repartimos todas las tareas procedentes de avisos perdidos que estén pendientes de repartir para que por lo menos estén todas repatidas antes de intentar repartir la nueva
                if (Modelo.Configuracion.ObtenerConfiguracion.WelleToCRM)
                    Oportunidades.Auxiliar.ActualizarEtapaTareasPerdidas();

                int codsubusuAnterior;
                int iCodOporRepartida = Modelo.Factorias.Servicios.ServicioRepartoAutomaticoTareas.RepartirTarea(
                    AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, AppContext.AppContext.Codusu, out codsubusuAnterior, AppContext.AppContext.configuracion);
                // RepartirTarea returns -1 when no task was assigned. codsubusuAnterior is only
                // used after a successful assignment.
                if (iCodOporRepartida != -1)
                {
                    //Obtenemos la oportunidad con sus datos actualizados, este método puede parecer redundante, pero la oportunidad y los campos obtenidos en RecogerDatos() son necesarios para enviar email y evaluar la acción automática,
                    //y estos necesitan que esté guardando ya en bbdd, que ya tenga el cambio de usuario y que ya lleve el icodopor
                    oporcli oporRepartida = Modelo.Factorias.Servicios.ServicioOportunidades.buscarOportunidad(Comun.AppContext.AppContext.instancia, Comun.AppContext.AppContext.numEmpresa,
                    iCodOporRepartida, false);

                    // The assigned record is reloaded so it carries the new user and its id before
                    // the user change is logged.
                    Modelo.Factorias.Servicios.ServicioOportunidades.crearUsuarioOportunidad(_instancia, _numEmpresa, oporRepartida.icodopor, Comun.AppContext.AppContext.Codusu, true, null);

                    //Solo se puede añadir una actuación si el repartoTarea es true, así que si el repartoTarea es true y se esta creando una tarea se añade una actuación
                    if (tipoOportunidad == TipoOportunidad.Tarea && _configuracion.bCrearActuCambioUsuTarea)
                    {
                        this.pnlDatos.CrearActuacionUsuarioOportunidad(oporRepartida, codsubusuAnterior);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Returns false when the description is empty, or when the number and series already exist
        /// and the user does not confirm. The number is only checked when its field is visible and
        /// a number is set.
        /// </summary>
        private bool validarOportunidad(oporcli oportunidad)
        {
            // Validaciones básicas
            if (String.IsNullOrEmpty(oportunidad.oportunidad))
            {
                MessageBoxHelper.ShowInfo("No se puede dejar la descripción en blanco");
                return false;
            }

            //Si el campo es visible comprobar la disponibilidad del numero y la serie seleccionadas.
            var campNumOpor = this.pnlDatos.ObtenerCampoNumopor(this.tipoOportunidad);
            bool mostrarNumOpor = campNumOpor != null && campNumOpor.Visible;

            if ((!Modelo.Configuracion.ObtenerConfiguracion.WelleToCRM && mostrarNumOpor) && (tipoOportunidad == TipoOportunidad.Tarea ? oportunidad.numtarea != null : oportunidad.numopor != null) && Modelo.Factorias.Servicios.ServicioOportunidades.existeNumeroOportunidad(Comun.AppContext.AppContext.instancia,
                Comun.AppContext.AppContext.numEmpresa, (tipoOportunidad == TipoOportunidad.Tarea ? oportunidad.numtarea.Value : oportunidad.numopor.Value), oportunidad.serie, tipoOportunidad, oportunidad.dfecha.Year, oportunidad.icodopor))
            {
                var answer = MessageBoxHelper.ShowQuestion($"Ya existe una {Modelo.Factorias.Servicios.ServicioOportunidades.EtiquetaOportunidad(_instancia, tipoOportunidad, true)} con este número y serie ¿Deseas continuar?");
                if (answer != DialogResult.Yes)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Only new single records are removed. Bulk mode never pre-creates one.
        /// </summary>
        private void CancelarOportunidadNueva()
        {
            //Eliminamos la oportunidad que se está editando si se estuviera creando una nueva y se cancelase el proceso
            if (this.NuevaOportunidad && !_esOportunidadEnBloque)
                Modelo.Factorias.Servicios.ServicioOportunidades.eliminarOportunidad(_instancia, _numEmpresa, this.icodopor);
        }

        private bool GuardarOportunidadEnBloque(List<object> lista, tipoOporMultiple oporMultiple)
        {
            int count = 0;
            string tipoSeleccion = oporMultiple == tipoOporMultiple.enBloque ? "oportunidades" : "fechas";
            switch (oporMultiple)
            {
                case tipoOporMultiple.enBloque:
                    count = lista.Count;
                    break;
                case tipoOporMultiple.Periodica:
                    // Example: three generated dates give count 4. The confirmation message
                    // reports 4, but the worker only loops over the 3 dates in the list.
                    count = lista.Count + 1;      //+1 ya que en la lista no se encuentra la fecha de creación original de la tarea
                    break;
            }

            // An empty bulk selection stops before any data is read. A periodic run always has
            // count at least 1.
            if (count == 0)
            {
                MessageBoxHelper.ShowInfo($"No hay {tipoSeleccion} disponibles en el rango seleccionado");
                return false;
            }
            else
            {
                //Recogemos los datos de la oportunidad
                oporcli oporOrigen = this.Oportunidad;
                oporOrigen = this.RecogerDatos(oporOrigen);

                //Comprobamos que la descripción no quede en blanco y que el número de la oportunidad no esté repetido
                if (!validarOportunidad(this.Oportunidad))
                    return false;

                string individualName;
                string endChar = string.Empty;
                if (count == 1)
                {
                    individualName = this.tipoOportunidad.ToDescription().ToLower();
                }
                else
                {
                    individualName = this.tipoOportunidad == TipoOportunidad.Compras ? "compras" :
                        this.tipoOportunidad.ToString().ToLower();
                    // Turns "va" into "van" in the confirmation message for plural counts.
                    endChar = "n";
                }
                string operationName = (oporMultiple == tipoOporMultiple.enBloque) ? "en bloque" : (count == 1) ? "periódica" : "periódicas";

                // Confirmation is asked only for periodic runs that create more than one record.
                // Bulk runs and a single periodic record go straight to the progress dialog.
                if (count != 1 && operationName != "en bloque")
                {
                    //Comprobamos que el usuario quiera continuar con el proceso de generación de oportunidades periódicas
                    string message = string.Format("Se va{0} a generar {1} {2} {3}. ", endChar, count, individualName, operationName) +
                    "¿Desea continuar con el proceso?";

                    if (MessageBox.Show(message, "Confirmación", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                        return false;
                }

                //Ponemos el proceso en un thread apartado para mostrar el progress
                object[] lstId;
                // The slot order must match what the worker reads back. Bulk uses [list, origin,
                // concepts, name, related actuations]. Periodic uses [list, origin, name, related
                // actuations] and only reads the first three, loading its concepts from the
                // database instead.
                if (oporMultiple == tipoOporMultiple.enBloque)
                {
                    lstId = new object[5] { lista, oporOrigen, _conceptosEnMemoria, individualName, _actuacionesRelacionadas };
                }
                else
                {
                    lstId = new object[4] { lista, oporOrigen, individualName, _actuacionesRelacionadas };
                }

                ProgressForm progress = new ProgressForm("Creando " + individualName + "...");

                if (oporMultiple == tipoOporMultiple.enBloque)
                    progress.DoWork += new ProgressForm.DoWorkEventHandler(this.AsyncCrearOportunidadesEnBloque);
                else
                    progress.DoWork += new ProgressForm.DoWorkEventHandler(this.AsyncCrearOportunidadesPeriodicas);

                progress.Argument = lstId;

                // Any result other than OK, including cancel, counts as failure. The progress
                // form's error message is shown and the save reports false.
                if (progress.ShowDialog(this) != DialogResult.OK)
                {
                    progress.ShowErrorMessage();
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Background worker for bulk creation: one record per client code in the list, all built
        /// from the same oporOrigen instance.
        /// </summary>
        private void AsyncCrearOportunidadesEnBloque(ProgressForm sender, DoWorkEventArgs e)
        {
            object[] datos = (object[])e.Argument;
            List<object> lstId = (List<object>)datos[0];
            oporcli oporOrigen = (oporcli)datos[1];

            //El caching de eventos cachea por cliente, por ahora el caching de conceptos es el único que se cachea por oportunidad
            BindingList<oporcuentas> conceptosEnMemoria = (BindingList<oporcuentas>)datos[2];
            string individualName = (string)datos[3];
            Dictionary<int, mail> actuacionesRelacionadas = (Dictionary<int, mail>)datos[4];
            int i = 0;

            foreach (int codcli in lstId)
            {
                // Each client gets its own scope, so records for earlier clients stay committed if
                // a later one fails. When Create returns null, the steps run without a scope,
                // which is why Complete is called through ?.
                using (var scope = TransactionUtils.Create(new TuplaBD(_instancia, _numEmpresa)))
                {
                    sender.SetProgress((++i) / lstId.Count, $"Creando {individualName} {i}/{lstId.Count}", false);

                    // oporOrigen is reused and mutated on every pass. The new id is read back from
                    // it after crearOportunidad, so it must be read before the next iteration.
                    oporOrigen.icodcli = codcli;
                    Modelo.Factorias.Servicios.ServicioOportunidades.crearOportunidad(_instancia, _numEmpresa, oporOrigen, false, _configuracion);
                    int codigoOportunidad = oporOrigen.icodopor;

                    //Asignamos usuario
                    if (oporOrigen.icodusu > 0)
                    {
                        Modelo.Factorias.Servicios.ServicioOportunidades.crearUsuarioOportunidad(_instancia, _numEmpresa, codigoOportunidad, (int)oporOrigen.icodusu, false, _configuracion);
                    }

                    //Guardamos los conceptos (Opercuentas):
                    if (conceptosEnMemoria != null)
                    {
                        // The same concept objects are re-pointed at each new record and client
                        // before being saved, so after the loop they hold the values of the last
                        // client.
                        foreach (oporcuentas con in conceptosEnMemoria)
                        {
                            //Asignamos los datos nuevos:
                            con.icodopor = codigoOportunidad;
                            con.icodcli = codcli;
                            Modelo.Factorias.Servicios.ServicioOportunidades.crearConceptoOportunidad(_instancia, _numEmpresa, con);
                        }
                    }
                    if ((tipoOportunidad == TipoOportunidad.Tarea && _configuracion.bCrearActuEnAltaServicio) || (tipoOportunidad == TipoOportunidad.Oportunidad && _configuracion.bCrearActuEnAltaOportunidad))
                    {
                        CrearActuacionServicioOportunidad(oporOrigen, true);
                    }
                    //Al enviar mails masivamente se guarda el id de la oportunidad como si fuera la actuación relacionada, así que después de crear la oportunidad se guarda la relación en la tabla de históricos
                    if (actuacionesRelacionadas != null)
                    {
                        // The dictionary is keyed by client code. Only clients that received one
                        // of the mass emails get the history actuation and the link between mail
                        // and actuation.
                        if (actuacionesRelacionadas.ContainsKey(codcli))
                        {
                            mail email = actuacionesRelacionadas[codcli];

                            //Creamos la actuacion si el usuario asi lo ha indicado
                            segcli act = new segcli()
                            {
                                icodcli = codcli,
                                sactuacion = email.asunto,
                                dfechaact = DateTime.Today.Date,
                                notas = RtfToText.convertirHtmlToRtf(email.texto),
                                icodopor = codigoOportunidad
                            };

                            Nullable<int> codAct = Modelo.Factorias.Servicios.ServicioHistorial.crearActuacionCliente(_instancia, _numEmpresa, act);
                            Modelo.Factorias.Servicios.ServicioCorreo.asociarMensajeAActuacion(_instancia, _numEmpresa, email.id, (int)Modelo.Servicios.ServicioCorreo.ServicioCorreo.OrigenAsociacion.Cliente, codcli, -1, act.dfechaact, codAct.Value);
                        }
                    }

                    scope?.Complete();
                }
            }
        }

        /// <summary>
        /// Periodic variant: one record per date. The client stays fixed, and the concepts are
        /// copied from the record being edited (this.icodopor).
        /// </summary>
        private void AsyncCrearOportunidadesPeriodicas(ProgressForm sender, DoWorkEventArgs e)
        {
            noImplementadoCompras();
            
            object[] datos = (object[])e.Argument;
            List<object> lstId = (List<object>)datos[0];
            oporcli oporOrigen = (oporcli)datos[1];
            string individualName = (string)datos[2];

            List<oporcuentas> conceptosEnMemoria = Modelo.Factorias.Servicios.ServicioOportunidades.buscarConceptosOportunidad(_instancia, _numEmpresa, this.icodopor);
            int i = 0;

            foreach (DateTime dt in lstId)
            {
                using (var scope = TransactionUtils.Create(new TuplaBD(_instancia, _numEmpresa)))
                {
                    sender.SetProgress((++i) / lstId.Count, $"Creando {individualName} {i}/{lstId.Count}", false);

                    // Only the date changes between iterations. As in the bulk worker, the new id
                    // is read from oporOrigen right after creation.
                    oporOrigen.dfecha = dt;
                    Modelo.Factorias.Servicios.ServicioOportunidades.crearOportunidad(_instancia, _numEmpresa, oporOrigen, false, _configuracion);
                    int codigoOportunidad = oporOrigen.icodopor;

                    //Asignamos usuario
                    if (oporOrigen.icodusu > 0)
                    {
                        Modelo.Factorias.Servicios.ServicioOportunidades.crearUsuarioOportunidad(_instancia, _numEmpresa, codigoOportunidad, (int)oporOrigen.icodusu, false, _configuracion);
                    }

                    //Guardamos los conceptos (Opercuentas)
                    if (conceptosEnMemoria != null)
                    {
                        foreach (oporcuentas con in conceptosEnMemoria)
                        {
                            //Asignamos los datos nuevos:
                            con.icodopor = codigoOportunidad;
                            con.icodcli = oporOrigen.icodcli;

                            Modelo.Factorias.Servicios.ServicioOportunidades.crearConceptoOportunidad(_instancia, _numEmpresa, con);
                        }
                    }
                    if ((tipoOportunidad == TipoOportunidad.Tarea && _configuracion.bCrearActuEnAltaServicio) || (tipoOportunidad == TipoOportunidad.Oportunidad && _configuracion.bCrearActuEnAltaOportunidad))
                    {
                        CrearActuacionServicioOportunidad(oporOrigen, true);
                    }

                    scope?.Complete();
                }
            }
        }

        /// <summary>
        /// Maps a stage name to its configured label, returning the stage unchanged when it is null
        /// or has no mapping.
        /// </summary>
        private static string obtenerEquivalenciaEtapa(string etapa)
        {
            if (etapa != null && equivalenciasEtapas.ContainsKey(etapa))
                return equivalenciasEtapas[etapa];
            else
                return etapa;
        }

        private async Task CrearActuacionOportunidad(oporcli oportunidad, string etapa = "")
        {
            noImplementadoCompras();
            
            await frmEditarOportunidad.CrearActuacionOportunidad(this._instancia, this._numEmpresa, this._operador, this._configuracion, this.tipoOportunidad, oportunidad, etapa, this.pnlDatosCliente.Contacto);
        }

        /// <summary>
        /// The plain and predefined modes are checked in that order. When both flags are set for a
        /// type, only the plain actuation is created.
        /// </summary>
        public static async Task CrearActuacionOportunidad(string _instancia, int _numEmpresa, Operador _operador, config _configuracion, TipoOportunidad tipoOportunidad, oporcli oportunidad, string etapa, contacto contacto)
        {
            //La actuación solo se crea la primera vez al dar de alta
            bool EsOporServicio = tipoOportunidad == TipoOportunidad.Tarea;
            int codusuario = oportunidad?.icodusu ?? 0;

            if ((!EsOporServicio && _configuracion.bCrearActuacionOportunidad) || (EsOporServicio && _configuracion.bCrearActuacionTarea))
            {
                segcli actuacion = new segcli();
                actuacion.icodcli = oportunidad.icodcli;
                actuacion.dfechaact = DateTime.Today;
                // Start and end are set to the same current time, giving a zero-length actuation.
                DateTime? horaActual = actuacion.horainiact = actuacion.horafinact = Fechas.obtenerHoraEnDateTime(DateTime.Now);
                actuacion.dfechanotificacion = DateTime.Today;
                actuacion.icodopor = oportunidad.icodopor;
                actuacion.subusu = codusuario;

                // The plain actuation is named from oportunidad.etapa, while the predefined lookup
                // below matches the etapa parameter.
                actuacion.sactuacion = obtenerEquivalenciaEtapa(oportunidad.etapa);
                if ((!EsOporServicio && _configuracion.bCrearActuacionOportunidadRealizada) || (EsOporServicio && _configuracion.bCrearActuacionTareaRealizada))
                {
                    actuacion.acturealizada = 1;
                    actuacion.fecharealizacion = DateTime.Today;
                }
                else
                {
                    actuacion.acturealizada = 0;
                    actuacion.fecharealizacion = null;
                }
                actuacion.tipo = "Actuación";
                actuacion.tipoactu = "Actuación";

                Modelo.Factorias.Servicios.ServicioHistorial.crearActuacionCliente(_instancia, _numEmpresa, actuacion);
            }
            else if ((!EsOporServicio && _configuracion.bCrearActuacionOportunidadActuPredef) || (EsOporServicio && _configuracion.bCrearActuacionTareaActuPredef))
            {
                //Obtenemos la actuacion predefinida a partir del nombre de la etapa
                System.Data.DataTable dt = Modelo.Factorias.Servicios.ServicioConfigValores.obtenerConfigValores(
                    _instancia, _numEmpresa, EsOporServicio ? "ConfTareaActuacionEtapa" : "ConfOporActuacionEtapa");

                if (dt.Rows.Count == 0)
                    return;

                System.Data.DataRow row = dt?.AsEnumerable().FirstOrDefault(x => x.Field<string>("valorString") == etapa);
                if (row == null) return;

                int? idActuPredef = row.Field<int?>("valor");

                if (idActuPredef != null)
                {
                    actuaci actuPredef = Modelo.Factorias.Servicios.ServicioHistorial.buscarActuacionPredefinida(_instancia, _numEmpresa, idActuPredef.Value);
                    if (actuPredef != null)
                    {
                        //Obtenemos los destintatarios para la acción predefinida en el caso de las oportunidades automáticas de servicios
                        string destinatarios = null;
                        // Recipients are gathered only for tasks with a contact. Empty addresses
                        // are dropped, and the rest are joined with ";". destinatarios stays null
                        // if none are left.
                        if (EsOporServicio && contacto != null)
                        {
                            var dirContacto = Modelo.Factorias.Servicios.ServicioDiremail.ObtenerListadoDiremailPrincipal(_instancia, _numEmpresa,
                                (int)Modelo.Servicios.ServicioCorreo.ServicioDiremail.TipoCorreo.Contacto, contacto.codcontacto)
                                .Where(x => !string.IsNullOrEmpty(x.email)).Select(x => x.email).ToList();
                            if (dirContacto.Count > 0)
                                destinatarios = string.Join(";", dirContacto);
                        }
                        //Creamos historial relacionado con la actuación predefinida, y todas las operaciones automáticas
                        var informes = await Modelo.Factorias.Servicios.ServicioHistorial.CrearActuacionDesdePredefinida(_instancia, _numEmpresa, _configuracion,
                            oportunidad.icodcli,
                            -1,
                            DateTime.Now,
                            new List<actuaci>() { actuPredef },
                            codusuario,
                            oportunidad.icodopor,
                            EsOporServicio ? _configuracion.bCrearActuacionTareaActuPredefRealiz : _configuracion.bCrearActuacionOportunidadActuPredefRealiz,
                            esExpediente: false,
                            operador: _operador,
                            destinatarios: destinatarios);

                        Comun.Historial.Auxiliar.ActuacionAuxiliar.RealizarOperacionesAutomaticas(informes, null, "", false, destinatarios);
                    }
                }
            }
        }

        /// <summary>
        /// esNueva picks the creation key (alta) or the closing key (cierre) in ConfigValores for
        /// the current type.
        /// </summary>
        private void CrearActuacionServicioOportunidad(oporcli oportunidad, bool esNueva)
        {
            bool esTarea = tipoOportunidad == TipoOportunidad.Tarea;
            int idActuPredef = -1;

            //Creamos la actuación predefinida.
            string campo = esTarea ? "codPredefAltaServicio" : "codPredefAltaOportunidad";   //Obtenemos el campo donde buscar en ConfigValores en caso de que estamos creando una oportunidad o editando una ya existente.
            string campoCierre = esTarea ? "codPredefCierreServicio" : "codPredefCierreOportunidad";    //Obtenemos el campo donde buscar en ConfigValores en caso de que estamos cerrando una oportunidad o editando una ya existente.
            ConfigValores configVal = Modelo.Factorias.Servicios.ServicioConfigValores.buscarConfigValores(_instancia, _numEmpresa, esNueva ? campo : campoCierre);

            //Si existe el campo en bbdd obtenemos la actuación predefinida del configValores y creamos el historial.
            if (configVal != null && Int32.TryParse(configVal.valorstring, out idActuPredef))
            {
                actuaci actPredef = Modelo.Factorias.Servicios.ServicioHistorial.buscarActuacionPredefinida(_instancia, _numEmpresa, idActuPredef);
                if (actPredef == null) return;

                //Crear actuación
                segcli act = new segcli();
                act.icodcli = oportunidad.icodcli;
                // A null description is stored as an empty string.
                act.sactuacion = !string.IsNullOrEmpty(actPredef.descripcion) ? actPredef.descripcion : "";
                act.dfechaact = DateTime.Today;

                // The "realizada" flag is chosen per combination of creation/closing and
                // task/opportunity. A realized actuation also gets today as its completion date.
                if ((esNueva && esTarea && _configuracion.bActuAltaServicioRealizada) ||
                    (esNueva && !esTarea && _configuracion.bActuAltaOportunidadRealizada) ||
                    (!esNueva && esTarea && _configuracion.bActuCierreServicioRealizada) ||
                    (!esNueva && !esTarea && _configuracion.bActuCierreOportunidadRealizada))
                {
                    act.acturealizada = 1;
                    act.fecharealizacion = DateTime.Today;
                }
                else
                {
                    act.acturealizada = 0;
                    act.fecharealizacion = null;
                }

                act.tipo = actPredef.tipo;
                act.tipoactu = actPredef.tipo;
                act.horafinact = act.horainiact = Fechas.obtenerHoraEnDateTime(DateTime.Now);
                act.dfechanotificacion = DateTime.Today;
                act.icodopor = oportunidad.icodopor;
                act.subusu = oportunidad.icodusu ?? 0;

                Modelo.Factorias.Servicios.ServicioHistorial.crearActuacionCliente(_instancia, _numEmpresa, act, Comun.AppContext.AppContext.ContextoUsu);
            }
        }

        #endregion
      }
}
