/*
 * Collects a schedule in this panel and turns it into bookable slots. GuardarTareas is the entry
 * point: CalcularFechas fills the shared fechas list using the weekday checkboxes, week interval,
 * date range and holiday option. It then checks that services and company users exist, asks for
 * confirmation, and runs CrearHuecos inside a ProgressForm. CrearHuecos reads the hour fields
 * through ObtenerHoras and uses the user and service id lists filled by the selection dialogs,
 * storing its count in numCreados for the final message. The hour row grows and shrinks through
 * the add and remove buttons, and the advanced options link resizes the top panel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Controles;
using Modelo.Entidades;
using Modelo.DAOs.Factorias;
using Modelo.Conversores;
using Modelo.Cita_Online;
using Modelo.Tuplas;
using Modelo.Configuracion;
using static Modelo.Configuracion.Visualizacion;
using Comun.AppContext;
using Comun.Auxiliar;
using Comun.Historial.Auxiliar;
using Modelo.Servicios.ServicioComun;

namespace Comun.Historial.CitaOnline
{
    public partial class pnlConfigCitaOnline : UserControl
    {
        #region Properties
        /// <summary>
        /// Joins names in the services and users fields, so "A; B" is shown for two selections.
        /// </summary>
        private const string SEPARADOR = "; ";
        /// <summary>
        /// Text shown in the users field while no specific user is chosen; the ids themselves are
        /// resolved only when slots are created.
        /// </summary>
        private const string TODOS = "Todos";
        private List<int> listaUsuarios;
        /// <summary>
        /// Ids of the chosen products or actuaciones, in the same order as the names shown in
        /// mnServicios. It stays null until a selection dialog is accepted.
        /// </summary>
        private List<int> listaTareasPredef;
        /// <summary>
        /// Reused between runs. CalcularFechas clears it, and both CrearHuecos and the summary
        /// message read it afterwards.
        /// </summary>
        private List<DateTime> fechas;
        /// <summary>
        /// Written by CrearHuecos on the progress worker and read by GuardarTareas only after the
        /// dialog closes with OK.
        /// </summary>
        private int numCreados;
        /// <summary>
        /// Timestamp taken once per run and passed to every CrearHueco call, so all slots from one
        /// run share the same value.
        /// </summary>
        private string idGeneracion;
        private string instancia { get { return AppContext.AppContext.instancia; } }
        /// <summary>
        /// Resolves the company from the config on each access. Each read goes through
        /// GestorCitas.GetConfig(), so it creates the manager if none exists yet.
        /// </summary>
        private Modelo.Contexto.ContextoUsu contexto { get { return Comun.AppContext.AppContext.GetContextoEmpresa(configCitaOnline.EmpresaCitaOnline); } }
        private int numEmpresa { get { return contexto.numEmpresa; } }
        /// <summary>
        /// One font object shared by every hour field created at runtime in InsertarCampoHora.
        /// </summary>
        private static Font FUENTE = new Font("Microsoft Sans Serif", 14, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
        private ICitaOnline gestorCitas = null;
        public ICitaOnline GestorCitas
        {
            get
            {
                // Created lazily on first read. A value assigned through the setter before that
                // read is used instead.
                if (gestorCitas == null)
                    gestorCitas = FactoriaCitaOnline.getInstance(instancia, 0, true, -1);
                return gestorCitas;
            }
            set { gestorCitas = value; }
        }
        private ConfigCitaOnline configCitaOnline { get { return GestorCitas.GetConfig(); } }
        #endregion
        #region Constructors


        public pnlConfigCitaOnline()
        {
            InitializeComponent();
            Inicializar();
        }

        #endregion
        #region Metodos
        //0-  GuardarTareas: mira qué servicios ha seleccionado y
        //crea Huecos Disponibles para ellos
        public bool GuardarTareas()
        {
            // Dates are computed before any validation, so the "no date" message covers both an
            // empty range and a range where no checked weekday survives the holiday filter.
            CalcularFechas();
            if (fechas.Count == 0)
            {
                MessageBoxHelper.ShowInfo("No hay ninguna fecha seleccionada");
                return false;
            }

            // The field is null when the last accepted selection had no valid item, because the
            // name builders start from null.
            if (mnServicios.Valor == null || String.IsNullOrEmpty(mnServicios.Valor.ToString())) {
                MessageBoxHelper.ShowInfo("No hay ningún servicio seleccionado");
                return false;
            }

            if (!ExistenUsuarios())
            {
                MessageBoxHelper.ShowInfo("No hay ningún usuario en la empresa seleccionada, debe crear alguno antés de crear huecos");
                return false;
            }

            // The count in the prompt is the number of dates, not the number of slots. Slots are
            // dates × hours × citas per slot.
            if (!MessageBoxHelper.Confirm(string.Format("Se van a crear Huecos en {0} fechas. ¿Deseas continuar?", fechas.Count)))
                return false;

            ProgressForm progressForm = new ProgressForm("Crear Huecos...", null, ProgressBarStyle.Blocks);
            progressForm.DoWork += CrearHuecos;
            // Any result other than OK, including a cancelled or failed CrearHuecos, is reported
            // as an error and returns false.
            if (progressForm.ShowDialog(this) != DialogResult.OK)
            {
                MessageBoxHelper.ShowError("Se ha producido un error durante la creación de los Huecos. Se ha cancelado el proceso");
                return false;
            }

            MessageBoxHelper.ShowInfo(string.Format("Creados {0} Huecos en {1} fechas", numCreados, fechas.Count));
            return true;            
        }

        private void Inicializar()
        {
            // Both the week interval and the citas-per-slot count are limited to the range 1 to
            // 10.
            int minUnidades = 1, maxUnidades = 10;
            DateTime fechaHoy = DateTime.Today;

            //panelFechas

            //Periodicidad
            mnNumSemanas.Valor = 1;
            ((NumericTextBox)mnNumSemanas.CampoNumero).MinValue = minUnidades;
            ((NumericTextBox)mnNumSemanas.CampoNumero).MaxValue = maxUnidades;

            //días
            chkLunes.Checked = fechaHoy.DayOfWeek == DayOfWeek.Monday;
            // Only today's weekday starts checked, so with the default range from today to
            // tomorrow the first run yields at most today.
            chkMartes.Checked = fechaHoy.DayOfWeek == DayOfWeek.Tuesday;
            chkMiercoles.Checked = fechaHoy.DayOfWeek == DayOfWeek.Wednesday;
            chkJueves.Checked = fechaHoy.DayOfWeek == DayOfWeek.Thursday;
            chkViernes.Checked = fechaHoy.DayOfWeek == DayOfWeek.Friday;
            chkSabado.Checked = fechaHoy.DayOfWeek == DayOfWeek.Saturday;
            chkDomingo.Checked = fechaHoy.DayOfWeek == DayOfWeek.Sunday;

            //pnlHoras . Mínimo 1 hora
            mnHora.CampoTiempo.Value = Fechas.fechaCeroDelphi.AddHours(9);

            //pnlPrimero
            ((Control)mnNumCitas.CampoNumero).Width = 50;
            // The default is one cita per slot. CrearHuecos still raises any value below 1 to 1.
            mnNumCitas.Valor = 1;
            ((NumericTextBox)mnNumCitas.CampoNumero).MinValue = minUnidades;
            ((NumericTextBox)mnNumCitas.CampoNumero).MaxValue = maxUnidades;
            mnFechaDesde.Valor = DateTime.Today;
            // Hasta defaults to tomorrow. The weekly loop includes the end date, so both days are
            // considered.
            mnFechaHasta.Valor = DateTime.Today.AddDays(1);
            //Asociar eventos (los elementos del diseñador no tienen botón de selección)
            mnServicios.CampoBoton.Click += SelServicios_Click;
            // The selection buttons are wired here rather than in InitializeComponent. Without
            // these lines, the services and users fields could never be filled.
            mnUsuariosServicios.CampoBoton.Click += SelUsuarios_Click;
            mnUsuariosServicios.Valor = TODOS;
        }

        private void SeleccionarProductos()
        {
            // On OK, the selected rows are read by their "icodproducto" column, and each id is
            // looked up again to get the product name.
            using (frmSeleccionItemPredefinido formSeleccionProductos = new frmSeleccionItemPredefinido(contexto, false, Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad.PREDEFINIDOS, false))
            {                        
                if (formSeleccionProductos.ShowDialog() == DialogResult.OK)
                {
                    string nombreProducto = null;
                    // The previous selection is discarded only when the dialog returns OK.
                    // Cancelling keeps both the ids and the text as they were.
                    listaTareasPredef = listaTareasPredef ?? new List<int>();
                    listaTareasPredef.Clear();
                    List<DataRow> productos = formSeleccionProductos.RowItemsSeleccionados;
                    foreach (DataRow producto in productos)
                    {
                        int idProducto=Convert.ToInt32(producto["icodproducto"]);
                        Modelo.Entidades.productos p=Modelo.Factorias.Servicios.ServicioProductos.buscarProducto(instancia, numEmpresa, idProducto, false);
                        // Products that the lookup cannot find are skipped in both the text and
                        // the id list, which keeps the two aligned.
                        if (p != null)
                        {
                            if (nombreProducto != null) nombreProducto+=SEPARADOR;
                            nombreProducto += p.nombre;
                            listaTareasPredef.Add(idProducto);
                        }
                    }
                    // If no product was found, this sets null, and GuardarTareas then refuses to
                    // continue.
                    mnServicios.Valor = nombreProducto;
                }
            }            
        }

        private void SeleccionarActuaci()
        {
            using (frmActuacionesPredefinidas formSeleccionPredefinidos = new frmActuacionesPredefinidas(contexto))
            {
                if (formSeleccionPredefinidos.ShowDialog(this)==DialogResult.OK)
                {
                    string nombreActuaci = null;
                    // Same pattern as SeleccionarProductos: clear only on OK, then rebuild names
                    // and codes together.
                    if (listaTareasPredef == null) listaTareasPredef = new List<int>(); else listaTareasPredef.Clear();
                    
                    List<actuaci> lActuaciones = formSeleccionPredefinidos.obtenerActuacionesSeleccionadas();
                    // A null or empty result from the dialog leaves the id list empty and the
                    // field null.
                    if (lActuaciones?.Count>0)
                    {
                        foreach (actuaci a in lActuaciones)
                        {
                            if (nombreActuaci != null) nombreActuaci += SEPARADOR;
                            nombreActuaci += a.descripcion;
                            listaTareasPredef.Add(a.codigo);
                        }
                    }
                    mnServicios.Valor = nombreActuaci;
                }
            }
        }
        private void SeleccionarServicios()
        {
            // The configured origin picks the source: products when it is PRODUCTOS, and
            // actuaciones for any other value.
            if (GestorCitas.GetConfig().Origen == ServicioCitaOnline.OrigenCita.PRODUCTOS)
                SeleccionarProductos();
            else
                SeleccionarActuaci();
        }
        private void SeleccionarUsuarios()
        {
            // The current listaUsuarios is passed to the dialog, and the result replaces it only
            // on OK.
            using (frmUsuarios formUsuarios = new frmUsuarios(instancia, numEmpresa, null, false, true, listaUsuarios))
            {
                if (formUsuarios.ShowDialog() == DialogResult.OK)
                {
                    mnUsuariosServicios.Valor = String.Join(SEPARADOR, formUsuarios.listaNombresUsuario);
                    listaUsuarios = formUsuarios.listaUsuarios;

                    if (listaUsuarios.Count == 0)
                    {
                        //Ninguno seleccionado -> TODOS
                        mnUsuariosServicios.Valor = TODOS;
                    }
                }
            }
        }

        private List<int> TodosLosUsuarios()
        {
            // The list starts with 0 and is followed by every user id of the company. For a
            // company with users 5 and 7, the result is [0, 5, 7].
            List<int> lUsuarios = new List<int>() { 0 };
            List<subusu> lUsuariosEmpresa = Modelo.Factorias.Servicios.ServicioUsuarios.obtenerListaUsuarios(instancia, numEmpresa);
            foreach (subusu u in lUsuariosEmpresa)
                lUsuarios.Add(u.icodsubusu);
            return lUsuarios;
        }

        private bool ExistenUsuarios()
        {
            List<subusu> lUsuariosEmpresa = Modelo.Factorias.Servicios.ServicioUsuarios.obtenerListaUsuarios(instancia, numEmpresa);
            // A null or empty list from the service both count as no users.
            return lUsuariosEmpresa!=null && lUsuariosEmpresa.Count>0;
        }

        private void InsertarCampoHora()
        {
            // The count includes btnAltaHora and btnBajaHora, so it is the number of hour fields
            // plus 2. The initial state is 3.
            int i=flowCamposHoras.Controls.Count;
            // With a count of 10 (8 hour fields plus 2 buttons), nothing more is added.
            if (i >= 10)
                return; //máx 10 horas

            // At 6 controls (4 hour fields), the panel grows by 50 px and a flow break is placed
            // on the fourth field, so the new field starts a second row.
            if (flowCamposHoras.Controls.Count == 6)
                SaltarLineaFlowLayout(true); //ampliamos pnl

            //creo campo hora            
            MNCampo nuevo = new Controles.MNCampo();

            nuevo.BackColor = System.Drawing.SystemColors.Window;
            nuevo.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            nuevo.ColumnasQueOcupa = 0;
            nuevo.Etiqueta = "";
            nuevo.FilasQueOcupa = 0;
            nuevo.Fuente = FUENTE;
            nuevo.Location = new System.Drawing.Point(3, 3);
            nuevo.MaxLength = 0;
            nuevo.MinimumSize = new System.Drawing.Size(0, 43);
            // The name and tab index use the count before insertion, so each new field gets a
            // distinct suffix while fields are only appended and removed from the end.
            nuevo.Name = "mnCampo"+i;
            nuevo.Size = new System.Drawing.Size(94, 46);
            nuevo.SoloLectura = false;
            nuevo.TabIndex = i;
            nuevo.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.HORA;
            nuevo.Valor = 0;

            //lo añado al final del flow
            flowCamposHoras.Controls.Add(nuevo);
            //lo mando delante de los botones. OJO: siempre hay un boton alta y uno baja por debajo
            flowCamposHoras.Controls.SetChildIndex(nuevo, i - 2);

            //debe haber más de un campo
            btnAltaHora.Visible = (i < 9);
            btnBajaHora.Visible = true;
        }

        private void BorrarCampoHora()
        {
            int i = flowCamposHoras.Controls.Count;
            // A count of 3 means only mnHora remains, and it is never removed.
            if (i <= 3)
                return; //mínimo una hora

            btnAltaHora.Visible = true;
            // The remove button stays visible only if at least two hour fields remain after this
            // removal.
            btnBajaHora.Visible = (i > 4);

            //borro el último campo
            for (int n=i-1; n>0; n--)
            {
                // Scanning backwards from the end skips the two buttons and removes the last hour
                // field. The loop stops at index 1, so mnHora at index 0 is kept.
                if (flowCamposHoras.Controls[n] is MNCampo)
                {
                    flowCamposHoras.Controls.RemoveAt(n);
                    // Dropping back to 6 controls (4 fields) undoes the row break and the 50 px
                    // height change made by InsertarCampoHora.
                    if (flowCamposHoras.Controls.Count == 6)
                        SaltarLineaFlowLayout(false); //ajustamos pnl
                    return;
                }
            }
        }

        private void SaltarLineaFlowLayout(bool ampliar)
        {
            int signo = ampliar ? 1 : -1;
            pnlHoras.Size = new Size(pnlHoras.Width, pnlHoras.Height+signo*50);
            // Index 3 is the fourth hour field in both callers, so the break is set and cleared on
            // the same control.
            flowCamposHoras.SetFlowBreak(flowCamposHoras.Controls[3], ampliar); //salto tras btnBajaHora
        }
        #endregion Métodos

        private List<DateTime> ObtenerHoras()
        {
            List<DateTime> lHoras = new List<DateTime>(); ;
            foreach (Control c in flowCamposHoras.Controls)
            {
                if (c is MNCampo)
                {
                    MNCampo campo = (MNCampo)c;
                    DateTime? fecha = campo.CampoTiempo.Value;
                    // Fields left at 00:00 or without a value are ignored. A field at 00:30 still
                    // counts because its minute is non-zero.
                    if (fecha.HasValue && (fecha.Value.Hour>0 || fecha.Value.Minute>0))
                        lHoras.Add(fecha.Value);
                }
            }
            // If every field is empty, one slot at 9:00 is used, so CrearHuecos always has at
            // least one hour to iterate. Duplicate hours are kept and each one creates its own
            // slots.
            if (lHoras.Count == 0) lHoras.Add(Fechas.fechaCeroDelphi.AddHours(9));        //forzamos 1 hueco 9:00am
            return lHoras;
        }

        private void CalcularFechas()
        {
            fechas = fechas ?? new List<DateTime>();
            fechas.Clear();
            // The cast requires both date fields to hold a value.
            DateTime fechaInicio = (DateTime)mnFechaDesde.CampoFecha.DateTime;
            DateTime fechaFin = (DateTime)mnFechaHasta.CampoFecha.DateTime;
            bool incluirFestivos= chkIncluirFestivos.Checked;
            // The jurisdiction setting is passed on to the holiday service as the weekend rule.
            bool sabadoLaborable = GestJuri.Get(instancia).holsat;

            ObtenerFechasPeriodoSemanal(fechaInicio, fechaFin, incluirFestivos, sabadoLaborable);            
        }

        private void ObtenerFechasPeriodoDiario(DateTime fechaInicio, DateTime fechaFin, bool festivos, bool sabadoLaborable)
        {
            DateTime fechaActual = fechaInicio;
            int repetir = Math.Max(txtNumDias.CampoNumero.IntValue, 1);
            bool laborable = false;

            if (rbFrecDiariaLaborales.Checked)
            {
                repetir = 1;
                laborable = true;

                if (!Auxiliar.CalcularFechasPeriodicas.EsLaborable(fechaActual, sabadoLaborable))
                    fechaActual = Auxiliar.CalcularFechasPeriodicas.siguienteDia(instancia, fechaActual, repetir, laborable);
            }

            while (fechaActual <= fechaFin)
            {
                if (festivos || !Modelo.Factorias.Servicios.ServicioComun.esFestivoOFinDeSemana(instancia, fechaActual, 0, ServicioComun.TipoFestivo.Nacionales, sabadoLaborable))
                    fechas.Add(fechaActual);

                fechaActual = Auxiliar.CalcularFechasPeriodicas.siguienteDia(instancia, fechaActual, repetir, laborable);
            }

        }

        private void ObtenerFechasPeriodoSemanal(DateTime fechaInicio, DateTime fechaFin, bool festivos, bool sabadoLaborable)
        {
            // Values below 1 become 1. With 2, one week is processed and the next is skipped.
            int repetir = Math.Max(mnNumSemanas.CampoNumero.IntValue, 1);
            List<DayOfWeek> dias = new List<DayOfWeek>();

            if (chkLunes.Checked) dias.Add(DayOfWeek.Monday);
            if (chkMartes.Checked) dias.Add(DayOfWeek.Tuesday);
            if (chkMiercoles.Checked) dias.Add(DayOfWeek.Wednesday);
            if (chkJueves.Checked) dias.Add(DayOfWeek.Thursday);
            if (chkViernes.Checked) dias.Add(DayOfWeek.Friday);
            if (chkSabado.Checked) dias.Add(DayOfWeek.Saturday);
            if (chkDomingo.Checked) dias.Add(DayOfWeek.Sunday);

            DateTime fechaActual = fechaInicio;
            //retroceder a comienzo de semana
            for (; fechaActual.DayOfWeek != DayOfWeek.Monday; fechaActual = fechaActual.AddDays(-1)) { }

            while (fechaActual <= fechaFin)
            {
                //interesa la parte de la semana que cae en el intervalo seleccionado
                if (fechaActual >= fechaInicio)
                {
                    // A date is added only if its weekday is checked, and either holidays are
                    // included or the service does not report it as a holiday or weekend.
                    if (dias.Contains(fechaActual.DayOfWeek))
                        if (festivos || !Modelo.Factorias.Servicios.ServicioComun.esFestivoOFinDeSemana(instancia, fechaActual, 0, ServicioComun.TipoFestivo.Nacionales, sabadoLaborable))
                            fechas.Add(fechaActual);
                }

                fechaActual = fechaActual.AddDays(1);

                if (fechaActual.DayOfWeek == DayOfWeek.Monday)
                {
                    // After each Sunday, the loop jumps over repetir - 1 weeks. Example: starting
                    // on a Wednesday with repetir 2 covers Wednesday to Sunday, then resumes on
                    // the Monday two weeks after the first Monday.
                    if (repetir > 1) fechaActual = fechaActual.AddDays(7 * (repetir - 1));
                }
            }
        }

        private void ObtenerFechasPeriodoMensual(DateTime fechaInicio, DateTime fechaFin, bool festivos, bool sabadoLaborable)
        {
            int dia = Math.Max(txtDiaMes.CampoNumero.IntValue, 1);
            int meses = Math.Max(txtNumMeses.CampoNumero.IntValue, 1);

            DateTime fechaActual;
            if (dia > 28 && dia > DateTime.DaysInMonth(fechaInicio.Year, fechaInicio.Month))
                fechaActual = new DateTime(fechaInicio.Year, fechaInicio.Month, DateTime.DaysInMonth(fechaInicio.Year, fechaInicio.Month));
            else
                fechaActual = new DateTime(fechaInicio.Year, fechaInicio.Month, dia);
            while (fechaActual <= fechaFin)
            {
                if (fechaActual >= fechaInicio)
                {
                    if (festivos || !Modelo.Factorias.Servicios.ServicioComun.esFestivoOFinDeSemana(instancia, fechaActual, 0, ServicioComun.TipoFestivo.Nacionales, sabadoLaborable))
                        fechas.Add(fechaActual);
                }

                int nextMonth = (fechaActual.Month + meses) % 12;
                int nextMonthYear = (fechaActual.Month + meses > 12) ? fechaActual.Year + 1 : fechaActual.Year;
                if (dia > 28 && dia >= DateTime.DaysInMonth(nextMonthYear, nextMonth))
                    fechaActual = new DateTime(nextMonthYear, nextMonth, DateTime.DaysInMonth(nextMonthYear, nextMonth));
                else
                    fechaActual = fechaActual.AddMonths(meses);

            }
        }

        private void ObtenerFechasPeriodoAnual(DateTime fechaInicio, DateTime fechaFin, bool festivos, bool sabadoLaborable)
        {
            int dia = Math.Max(mnDiaAnho.CampoNumero.IntValue, 1);
            int mes = Convert.ToInt32(cmbMesAnho.CampoCombo.SelectedValue);

            DateTime fechaActual = new DateTime(fechaInicio.Year, mes, dia);
            while (fechaActual <= fechaFin)
            {
                if (fechaActual >= fechaInicio)
                {
                    if (festivos || !Modelo.Factorias.Servicios.ServicioComun.esFestivoOFinDeSemana(instancia, fechaActual, 0, ServicioComun.TipoFestivo.Nacionales, sabadoLaborable))
                        fechas.Add(fechaActual);
                }
                fechaActual = fechaActual.AddYears(1);
            }
        }

        private void CrearHuecos(ProgressForm sender, DoWorkEventArgs e)
        {
            // The number of CrearHueco calls is dates × hours × num. Example: 3 dates, 2 hours and
            // 2 citas give 12 calls, and numCreados counts only those that return true.
            int num = Math.Max(mnNumCitas.CampoNumero.IntValue, 1);
            List<DateTime> horas = ObtenerHoras();
            numCreados = 0;
            // The seconds-precision timestamp is shared by every slot of this run.
            idGeneracion = DateTime.Now.ToString("yyyyMMddHHmmss");
            // The fallback list is stored in the field, so later runs keep using it until a new
            // user selection replaces it.
            if ((listaUsuarios?.Count ?? 0) == 0) listaUsuarios = TodosLosUsuarios();
            // The operator code is set on the config object before any slot is created.
            configCitaOnline.CodOpe = Comun.AppContext.AppContext.operador.CodOpe; //usamos CodOpe que no requiere una transacción abierta

            //Puesto que la grabación de un mismo hueco se hace con los mismos datos una y otra vez, 
            //y sólo el número de registros insertados/modificados variará
            //me dá igual si cada vez creo/actualizo o leo campos en lugar de mantenerlos
            using (MNTransactionScope transaction = TransactionUtils.Create(new TuplaBD(instancia, numEmpresa)))
            {
                try
                {
                    sender.SetProgress(0, "Creando Huecos", false);
                    for (int i=0; i<fechas.Count; i++)
                    {
                        // Cancelling returns before Complete is reached, so the scope is disposed
                        // without being completed.
                        if (sender.CancellationPending) return;
                        DateTime fecha = fechas[i];
                        foreach (DateTime hora in horas)
                        {
                            for (int n = 0; n < num; n++)
                            {
                                //usuarios: Solo podrán ocupar el hueco los usuarios seleccionados del combo de seleccionUsuario
                                if (GestorCitas.CrearHueco(fecha, hora, listaUsuarios, listaTareasPredef, idGeneracion))
                                    numCreados++;
                            }
                        }
                        // The percentage is computed before the date counts as done. With 4 dates,
                        // it reports 0, 25, 50 and 75.
                        sender.SetProgress(i * 100 / fechas.Count, string.Format("Creando Huecos el día {0}", fecha.ToShortDateString()), false);
                    }

                    // Complete runs only after every date has been processed, so all slots of the
                    // run are committed together.
                    transaction?.Complete();
                }
                catch (Exception exception)
                {
                    // The error is logged and rethrown, so the progress form does not end with OK
                    // and GuardarTareas reports the failure.
                    Modelo.Logs.LogManager.RecordError("CrearHuecos", exception);

                    throw exception;
                }
            }
        }
        #region Eventos
        private void lblOpcionesAvanzadas_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Adds or removes the options panel height plus 10 px: 58 px with the designer's 48 px
            // panel. Because pnlSuperior is docked to the top, the hour panel moves with it.
            int signo = pnlOpcionesAvanzadas.Visible ? -1 : 1;
            pnlOpcionesAvanzadas.Visible = !pnlOpcionesAvanzadas.Visible;
            pnlSuperior.Height = pnlSuperior.Height + signo * (pnlOpcionesAvanzadas.Height + 10); //+separación label
        }
        private void SelServicios_Click(object sender, EventArgs e)
        {
            SeleccionarServicios();
        }

        private void SelUsuarios_Click(object sender, EventArgs e)
        {
            SeleccionarUsuarios();
        }
        private void btnAltaHora_Click(object sender, EventArgs e)
        {
            InsertarCampoHora();
        }

        private void btnBajaHora_Click(object sender, EventArgs e)
        {
            BorrarCampoHora();
        }
        #endregion

        private void rbPeriodicidad_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void CambioSelMes(object sender, EventArgs e)
        {
            int numDiasMes = DateTime.DaysInMonth(1901, Convert.ToInt32(cmbMesAnho.CampoCombo.SelectedValue));
            mnDiaAnho.CampoNumero.MaxValue = numDiasMes;
            if (mnDiaAnho.CampoNumero.IntValue > numDiasMes) mnDiaAnho.Valor = numDiasMes;
        }
    }
}
