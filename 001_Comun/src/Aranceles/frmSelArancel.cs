/*
 * Computes a fee from an arancel record that the user picks by description autocomplete or through
 * a picker dialog, and can collect several such fee lines into a list returned on accept.
 * CargarDatosArancel fetches the arancel and lets SeleccionarArancelRelacionado swap or adjust it
 * according to the radio buttons and sub-pickers. It then applies the IPC to any fixed amount,
 * fills the read-only breakdown fields and calls CalcularImporte. CalcularImporte tries a per-id
 * special formula first; otherwise it uses the fixed amount, a lookup table or the cuantía, then
 * clamps to minimum and maximum, multiplies by units and adds the procurador percentage. The
 * fields arancel, tabla, descripTabla and idArancel are shared state that loading writes and every
 * recalculation reads. With two or more start-up arguments the form runs in Listado mode, where
 * "Grabar y seguir" stores Concepto objects and Aceptar flattens them into listaLineas.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Modelo.Conversores;
using Modelo.Entidades;
using Modelo.Entidades.Aranceles;
using Comun.Aranceles.Auxiliar;
using Comun.AppContext;
using Comun.Auxiliar;
using Comun.Facturas.Clases;

namespace Comun.Aranceles
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Muestra un formulario para introducir datos y calcula un importe según arancel.
    /// </summary>
    public class frmSelArancel : Controles.IxraLix.LorreVik
    {
        /// <summary>
        /// Modo en el que se ha lanzado la pantalla.
        /// </summary>
        private enum ModoSeleccion
        {
            /// <summary>
            /// Mostrar ficha de gestión de un arancel dado.
            /// </summary>
            Arancel = 0,

            /// <summary>
            /// Mostrar listado de conceptos del expediente.
            /// </summary>
            Listado = 1
        }

        /// <summary>
        /// Asocia cada Id de arancel para el que se debe mostrar campo extra con su Etiqueta.
        /// </summary>
        private static Dictionary<int, string> etiquetasCampoExtra =
            new Dictionary<int, string> {
                { 15, "Renta anual" }, { 16, "Renta anual" }, { 18, "Valor del Bien" }, { 199, "Valor de la Letra" },
                { 216, "Valor de Tasación" }, { 224, "Derechos Instancia" }, { 225, "Derechos Instancia" },
                { 226, "Derechos Instancia" }, { 230, "Derechos Instancia" }, { 231, "Derechos Instancia" },
                { 232, "Primer período" }, { 251, "Derechos Instancia" }, { 252, "Derechos Instancia" },
                { 253, "Derechos Instancia" }, { 255, "Derechos Instancia" }, { 256, "Derechos Instancia" },
                { 263, "Derechos fijados" }, { 298, "Derechos Instancia" }, { 299, "Derechos Instancia" },
                { 313, "Derechos Instancia" }, { 330, "Unidades" }, { 335, "Unidades" }, { 346, "Derechos Instancia" },
                { 347, "Derechos Instancia" } };

        /// <summary>
        /// Lista de aranceles donde aparece los derechos de un solo procurador.
        /// </summary>
        private static List<int> arancelesUnidades = new List<int> { 335 };

        /// <summary>
        /// Lista de aranceles donde aparece los checks: allanamiento, inadmision y desistimiento.
        /// </summary>
        private static List<int> arancelesChecks = new List<int> { 7, 10, 11, 19, 20, 21 };

        /// <summary>
        /// Modo en el que se está lanzando la pantalla.
        /// </summary>
        private ModoSeleccion modoSel;

        /// <summary>
        /// Id del arancel a calcular.
        /// </summary>
        private int idArancel;

        /// <summary>
        /// Arancel en curso.
        /// </summary>
        private arancel arancel;

        /// <summary>
        /// Tabla del arancel actualmente en curso.
        /// </summary>
        private tablaArancel tabla;

        /// <summary>
        /// Descripciones de aranceles en su Id.
        /// </summary>
        private Dictionary<string, int> dicDescripciones;

        /// <summary>
        /// Output filled by btnAceptar_Click with three consecutive strings per line: units, total
        /// price and description, in that order. Whoever reads it must step through it in groups of
        /// three; for example, two lines give six entries.
        /// </summary>
        public List<string> listaLineas = new List<string>();

        /// <summary>
        /// Conceptos del expediente actual
        /// (para tener que volver a obtenerlos de nuevo).
        /// </summary>
        public List<Concepto> conceptos;

        /// <summary>
        /// Para activar/desactivar la muestra de mensajes de depuración.
        /// </summary>
        private bool modoDebug = false;

        /// <summary>
        /// Para saber si se ha calculado ya el PVP de los artículos para el día de hoy.
        /// </summary>
        private static bool yaComprobado;

        /// <summary>
        /// Descripción de la tabla de aranceles actual.
        /// </summary>
        private string descripTabla;

        /// <summary>
        /// Para recordar la selección del usuario en checks (allanamiento, desistimiento, e inadmisión).
        /// </summary>
        private bool modificandoChecks = false;

        #region Constructor y carga de componentes.

        /// <summary>
        /// InitializeComponent must run first because Inicializar reads and resizes controls that
        /// only exist once the designer code has created them.
        /// </summary>
        public frmSelArancel(string[] args)
        {
            InitializeComponent();

            Inicializar(args);
        }

        /// <summary>
        /// Carga los datos de los controles.
        /// </summary>
        /// <param name="args">Argumentos recibidos</param>
        private void Inicializar(string[] args)
        {
            // Setup runs in a fixed order. The static yaComprobado flag is shared by every
            // instance in the process and becomes true only when ComprobarConfiguracion returns
            // true, so a false result makes the next opening of the form check again.
            this.Icon = Comun.Properties.Resources.Aranceles;

            // Al abrir la calculadora se ha de comprobar la configuración.
            if (!yaComprobado)
            {
                // En el primer uso del día damos los valores de los artículos a día de hoy.
                if (Auxiliar.Configuracion.ComprobarConfiguracion(AppContext.AppContext.instancia))
                	yaComprobado = true;
            }

            // Before the form is shown, a child control's Visible reads false, so without
            // forzarAjuste the early return in AjustarVisibilidadPanel would skip these calls and
            // the form would keep the height of both panels.
            AjustarVisibilidadPanel(flowChecks, false, forzarAjuste: true);
            AjustarVisibilidadPanel(flowInferior, false, forzarAjuste: true);

            // The description lookup must be filled before any selection event can fire, because
            // mnDescripcion_ElementoSeleccionado reads dicDescripciones without a null check.
            CargarDescripcionesAranceles();

            // Mode depends only on the argument count; CargarCuantia below reads a specific
            // argument independently of the mode.
            ConfigurarModoSeleccion(args);

            CargarCuantia(args);
            EstablecerSimbolosCampos();

            // Called here with no arancel loaded, so the percentage tooltip falls back to its
            // generic text and the table tooltip is cleared.
            AsignarTooltips();

            // When BotoneraArriba is set, the four action buttons and pnlBotones are handed to
            // CrearBotoneraSuperior together with mnPanel2.
            if (AppContext.AppContext.BotoneraArriba)
                Controles.IxraLix.AuxMNStyle.CrearBotoneraSuperior(mnPanel2, new Control[] { btnAceptar, btnCancelar, btnSeguir, btnConceptos }, null, true,
                    mnPanel2, new Panel[] { pnlBotones });
        }

        /// <summary>
        /// Oculta o muestra el panel.
        /// </summary>
        /// <param name="panelFlow">Panel a tratar</param>
        /// <param name="visible">Visibilidad deseada</param>
        /// <param name="forzarAjuste">Forzar el ajuste del tamaño</param>
        private void AjustarVisibilidadPanel(FlowLayoutPanel panelFlow, bool visible, bool forzarAjuste = false)
        {
            // Skips redundant calls so the height is not changed twice for a panel that is already
            // in the requested state.
            if (panelFlow.Visible == visible && !forzarAjuste) return;

            panelFlow.Visible = visible;
            // Height changes by the panel height plus 2 in either direction. For flowChecks at 30
            // pixels, hiding gives Height - 30 + 2 and showing gives Height + 30 + 2.
            this.Height = Height + ((visible ? 1 : -1) * panelFlow.Height) + 2;
        }

        /// <summary>
        /// Carga los datos del combo descripción.
        /// </summary>
        private void CargarDescripcionesAranceles()
        {
            // Every description goes into the autocomplete list, including repeated ones, but only
            // the first Id seen for a repeated description is kept in dicDescripciones.
            var lista = new AutoCompleteStringCollection();

            dicDescripciones = new Dictionary<string, int>();

            // Each row is expected to carry "Descripcion" and "Id" columns. A DBNull Descripcion
            // becomes an empty string through Convert.ToString.
            var dtArancel = ServicioAranceles.ObtenerListadoAranceles(AppContext.AppContext.instancia);
            foreach (DataRow row in dtArancel.Rows)
            {
                var desc = Convert.ToString(row["Descripcion"]);
                lista.Add(desc);
                // The ContainsKey guard is needed because Dictionary.Add throws on a duplicate
                // key.
                if (!dicDescripciones.ContainsKey(desc))
                    dicDescripciones.Add(desc, Convert.ToInt32(row["Id"]));
            }

            // Suggestions are matched with the Empieza mode of the autocomplete control, and the
            // source is the list built above.
            mnDescripcion.Sugerencia = Controles.IxraLix.MNAutoCompleteTextbox.ETipo.Empieza;
            mnDescripcion.AutoCompleteCustomSource = lista;
            mnDescripcion.Font = new System.Drawing.Font(
                "Microsoft Sans Serift", 14F,
                System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Pixel, 0);
        }

        /// <summary>
        /// Configurar el modo de selección de la ventana actual.
        /// </summary>
        /// <param name="args">Argumentos de invocación con los que se inició la ventana</param>
        private void ConfigurarModoSeleccion(string[] args)
        {
            // Null or single-argument invocations open a single arancel; two or more arguments
            // switch to Listado. For example, args of length 4 give Listado.
            modoSel = args == null || args.Length <= 1 ? ModoSeleccion.Arancel : ModoSeleccion.Listado;

            // Chained assignment: both buttons share the same visibility, shown only in Listado
            // mode, since concept accumulation is only offered there.
            this.btnSeguir.Visible =
            this.btnConceptos.Visible = modoSel == ModoSeleccion.Listado;
        }

        /// <summary>
        /// Sólo en el caso de modo listado de gestión de expediente, capturar y actualizar la
        /// cuantía mínima si la tuviera.
        /// </summary>
        /// <param name="args">Argumentos de invocación del formulario seleccionados por el FrmPrincipal.PestaniasClick</param>
        private void CargarCuantia(string[] args)
        {
            // A null array leaves the cuantía field at its designer value.
            if (args == null) return;

            // The expediente id is read from args[3], so at least four arguments are required;
            // fewer leave the cuantía untouched.
            if (args.Length > 3)
            {
                decimal idExpediente;

                // Obtener el id del expediente
                if (decimal.TryParse(args[3], out idExpediente))
                {
                    // The decimal id is cast to long, dropping any fractional part, and then split
                    // by parseIdExpediente into numerador and año.
                    int numerador, anyo;

                    // Sacar el id concreto del total que tenemos
                    Modelo.Servicios.ServicioExpedientes.ServicioExpedientes.parseIdExpediente((long)idExpediente, out numerador, out anyo);

                    // Ahora buscar el expediente en base al número y año pasados
                    expedien expediente = new expedien();
                    // The lookup uses the current instance and company together with the parsed
                    // number and year.
                    expediente = Modelo.Factorias.Servicios.ServicioExpedientes.buscarExpediente(
                        AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, numerador, anyo);

                    // When no expediente is found, the cuantía field keeps its previous value.
                    if (expediente != null)
                    {
                        // Guardar el valor de 'cuantía' del expediente en cuestión
                        decimal? cuantia = (expediente.fcuantia ?? 0) + (expediente.intereses ?? 0) + (expediente.costas ?? 0);
                        // Each missing component counts as 0. For example, fcuantia 1000,
                        // intereses 50 and costas null give a cuantía of 1050.
                        mnCuantia.Valor = Utiles.Redondear(cuantia);
                    }
                }
            }
        }

        /// <summary>
        /// Establece el símbolo de los campos que indican % en la pantalla.
        /// </summary>
        private void EstablecerSimbolosCampos()
        {
            // Chained assignment gives both percentage fields the same "%" symbol.
            mnIncremento.CampoNumeroNoEntero.simbolo =
            mnReduccion.CampoNumeroNoEntero.simbolo =
            "%";
        }

        #endregion

        #region Lógica de salida y carga de información.

        /// <summary>
        /// Muestra un formulario con un listado de aranceles para que el usuario elija uno de forma interactiva.
        /// </summary>
        private void SeleccionarArancel()
        {
            var frm = new frmArancelesPredef(true);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // The id is used only when the dialog returns OK and a selection was made;
                // cancelling leaves the current arancel as it was.
                var idArancelSel = frm.IdArancelSeleccionado;
                if (idArancelSel != null)
                {
                    idArancel = idArancelSel.Value;
                    CargarDatosArancel();
                }
            }
        }

        /// <summary>
        /// Carga los datos del arancel seleccionado.
        /// </summary>
        private void CargarDatosArancel()
        {
            // The previous id, or 0 when nothing was loaded, is kept so the debug dump at the end
            // only appears when a different arancel is loaded.
            var idArancelAnt = arancel?.Id ?? 0;
            // The arancel is fetched again from the service on each call, and tabla is cleared so
            // a table from the previous arancel cannot be used for one without a table.
            arancel = ServicioAranceles.BuscarArancel(AppContext.AppContext.instancia, idArancel);
            tabla = null;
            // If the lookup returns null, the fields and the importe keep their previous values.
            if (arancel != null)
            {
                //Caso especial de arancel 7 que tiene que seleccionar Allanamiento
                SeleccionarArancelRelacionado();
                // These two calls follow SeleccionarArancelRelacionado. The extra field is chosen
                // by idArancel, the id that was selected, while the checks panel reads arancel.Id,
                // which may by now belong to a related arancel.
                MostrarOcultarCampoExtra(idArancel);
                MostrarOcultarPanelChecks(idArancel);

                // The IPC runs after SeleccionarArancelRelacionado, so a Fijo set there, such as
                // 260 for arancel 7, is also raised by it.
                if (arancel.Fijo != null)
                {
                    //Aplicar IPC a los valores Fijo
                    decimal iPC = ServicioAranceles.ObtenerIPC(AppContext.AppContext.instancia);

                    // The fixed amount grows by the IPC taken as a percentage. For example, Fijo
                    // 100 with IPC 2.5 becomes 102.5; an IPC of zero leaves Fijo untouched.
                    if (iPC != decimal.Zero)
                    { arancel.Fijo = arancel.Fijo + ((arancel.Fijo * iPC) / 100); }
                }

                // The "Art " prefix is added to the shown text, and CrearConcepto and
                // btnAceptar_Click later use this text as the concept description.
                mnDescripcion.Text = "Art " + arancel.Descripcion;

                // Fills the read-only breakdown fields. Minimum, maximum and fixed amount are
                // rounded for display only; the unrounded values stay on the arancel and are the
                // ones used in the calculation.
                mnMinimo.Valor = Utiles.Redondear(arancel.MinLibre);
                mnMaximo.Valor = Utiles.Redondear(arancel.MaxLibre);
                // The default text covers aranceles without a table and those whose table lookup
                // fails.
                descripTabla = "Ninguna";
                mnFijo.Valor = Utiles.Redondear(arancel.Fijo);
                mnIncremento.Valor = arancel.Incremento;
                mnReduccion.Valor = arancel.Reduccion;
                mnPorcen.Valor = arancel.Porcentaje;
                if (arancel.Tabla != null)
                {
                    // If this lookup returns null, tabla stays null and descripTabla stays
                    // "Ninguna", so CalcularImporte will not take the table branch.
                    tabla = ServicioAranceles.BuscarTablaArancel(AppContext.AppContext.instancia, (int)arancel.Tabla.Value);
                    if (tabla != null)
                    descripTabla = String.Format("Art {0} {1}", arancel.Articulo, tabla.Abreviatura);
                }
                mnTabla.Valor = descripTabla;

                // MostrarArancel only shows anything in debug mode; the id comparison stops it
                // repeating on reloads of the same arancel, such as those triggered by the radio
                // buttons.
                if (idArancelAnt != arancel.Id)
                    MostrarArancel(arancel);
                // Tooltips are refreshed after mnPorcen and tabla have been set, because both
                // tooltip texts are read from them.
                AsignarTooltips();
                CalcularImporte();
            }
        }

        /// <summary>
        /// Muestra los conceptos del arancel elegido.
        /// Arancel 72 : detalla los conceptos de reparación que puede cobrar el procurador.
        /// Arancel 259: cuando el expediente es por un alzamiento, suspensión o levantamiento de medidas cautelares que cobrará conforme al porcentaje que corresponda cuando el expediente a que se refiere es permanente o sin límite de tiempo identificar si lo es.
        /// </summary>
        private void SeleccionarArancelRelacionado()
        {
            // Used below as the fixed amount for arancel 7 when no option is chosen and no cuantía
            // is entered.
            var motoResRecurso = 260;
            //Caso especial de arancel 7 que tiene que seleccionar Allanamiento desestimiento renuncia o transaccion.. \ o inadmision
            arancel aranSelRel = null;

            // Arancel 72 asks for one of 135–139. The chosen record replaces arancel at the end of
            // this method, and only if the dialog returns OK with a selection.
            if (arancel.Id == 72)
            {
                var lstArancelesRelacionados = new List<int> { 135, 136, 137, 138, 139 };
                var frm = new frmSelArticulo { SeleccionAranceles = lstArancelesRelacionados };

                if (frm.ShowDialog() == DialogResult.OK)
                {
                    //Si pone aceptar con algo seleecionado habrá rellenado ArancelSeleccionado
                    if (frm.ArancelSeleccionado != null)
                        aranSelRel = frm.ArancelSeleccionado;
                }
            }

            // Arancel 259 asks for one of 246–248, and the chosen record also gets a fixed 50
            // percent Reduccion before it replaces the current arancel.
            if (arancel.Id == 259)
            {
                var lstArancelesRelacionados = new List<int> { 246, 247, 248 };
                var frm = new frmSelArticulo { SeleccionAranceles = lstArancelesRelacionados };

                if (frm.ShowDialog() == DialogResult.OK)
                {
                    //Si pone aceptar con algo seleecionado habrá rellenado ArancelSeleccionado
                    if (frm.ArancelSeleccionado != null)
                    {
                        aranSelRel = frm.ArancelSeleccionado;
                        //porcentaje 50% en reduccion
                        aranSelRel.Reduccion = 50;
                    }
                }
            }
            // Arancel 49 asks for one of 37, 38, 43 or 44 in the same way as 72.
            if (arancel.Id == 49)//Articulos Generales Civil
            {
                var lstArancelesRelacionados = new List<int> { 37, 38, 43, 44 };
                var frm = new frmSelArticulo { SeleccionAranceles = lstArancelesRelacionados };

                if (frm.ShowDialog() == DialogResult.OK)
                {
                    //Si pone aceptar con algo seleecionado habrá rellenado ArancelSeleccionado
                    if (frm.ArancelSeleccionado != null)
                        aranSelRel = frm.ArancelSeleccionado;
                }
            }
            // For arancel 7 the radios rewrite the loaded record. If nothing is checked and the
            // cuantía is empty, it gets Fijo 260 and Incremento 10. Allanamiento or inadmisión
            // clear Fijo and set Porcentaje 25, and desistimiento sets Porcentaje 70. If nothing
            // is checked but a cuantía was entered, the record is left unchanged.
            if (arancel.Id == 7)
            {
                if (!rbAllanamiento.Checked && !rbInadmision.Checked && !rbDesistim.Checked)
                {//Si no ha seleccionado nada proponemos los calculos mas altos posibles
                    // Convert.ToString turns a null value into an empty string, so both a null and
                    // a blank field count as "no cuantía".
                    var cuantia = Convert.ToString(mnCuantia.Valor);
                    //y si no ha metido nada en la cuantia
                    if (string.IsNullOrWhiteSpace(cuantia))
                    {//Metemos valores por defecto que normalmente son los mas altos que suele presentar este arancel
                        arancel.Fijo = motoResRecurso;
                        arancel.Incremento = 10;
                    }
                }
                else if (rbAllanamiento.Checked || rbInadmision.Checked)
                {//Cuando es una demanda que es allanamiento o inadmision es cuando hay que incrementar el valor en 25%
                    arancel.Fijo = null;
                    arancel.Porcentaje = 25;
                }
                else if (rbDesistim.Checked)//Cuando es un desistimiento hay que incrementar el valor en 70%
                {
                    arancel.Fijo = null;
                    arancel.Porcentaje = 70;
                }
            }
            // For 10 and 11, Fijo is not cleared: allanamiento or inadmisión set Porcentaje 25,
            // desistimiento sets 70, and juicio ordinario adds Incremento 10, checked in that
            // order.
            if (arancel.Id == 10 || arancel.Id == 11)//Apelacion
            {
                if (rbAllanamiento.Checked || rbInadmision.Checked)
                    arancel.Porcentaje = 25;
                else if (rbDesistim.Checked)
                    arancel.Porcentaje = 70;
                else if (rbJuicioOrd.Checked)
                    arancel.Incremento = 10;
            }
            // For 19–21 only the juicio ordinario radio has an effect, adding Incremento 10.
            if (arancel.Id == 19 || arancel.Id == 20 || arancel.Id == 21)
            {
                if (rbJuicioOrd.Checked)
                    arancel.Incremento = 10;
            }
            // The substituted record takes the parent's Descripcion and Articulo, so the displayed
            // text and the concept's Articulo remain those of the originally selected arancel.
            if (aranSelRel != null)
            {
                aranSelRel.Descripcion = arancel.Descripcion;
                aranSelRel.Articulo = arancel.Articulo;
                arancel = aranSelRel;
            }
        }

        /// <summary>
        /// Si el modo depuración está activado, muestra los datos del arancel cargado.
        /// </summary>
        /// <param name="arancel"></param>
        private void MostrarArancel(arancel arancel)
        {
            // Returns at once unless modoDebug is set, so in normal use nothing is displayed.
            if (!this.modoDebug) return;

            // A null argument is replaced by an empty record, so the message then contains only
            // the "Artículo: " line.
            arancel = arancel ?? new arancel();
            // Each property is appended on its own line only when it has a value; the null
            // alternatives concatenate as nothing.
            var mensaje = $"{$"Artículo: {arancel.Articulo}"}" +
                (arancel.Fijo != null ? $"{$"{Environment.NewLine}Fijo: {arancel.Fijo}"}" : null) +
                (arancel.Incremento != null ? $"{$"{Environment.NewLine}Incremento: {arancel.Incremento}"}" : null) +
                (arancel.Reduccion != null ? $"{$"{Environment.NewLine}Reduccion: {arancel.Reduccion}"}" : null) +
                (arancel.IncrementoEuros != null ? $"{$"{Environment.NewLine}IncrementoEuros: {arancel.IncrementoEuros}"}" : null) +
                (arancel.ReduccionEuros != null ? $"{$"{Environment.NewLine}ReduccionEuros: {arancel.ReduccionEuros}"}" : null) +
                (arancel.Tabla != null ? $"{$"{Environment.NewLine}Tabla: {arancel.Tabla.Value}"}" : null) +
                (arancel.MinLibre != null ? $"{$"{Environment.NewLine}Mínimo: {arancel.MinLibre}"}" : null) +
                (arancel.MaxLibre != null ? $"{$"{Environment.NewLine}Máximo: {arancel.MaxLibre}"}" : null) +
                (arancel.Porcentaje != null ? $"{$"{Environment.NewLine}Porcentaje: {arancel.Porcentaje}"}" : null);
            MessageBoxHelper.ShowInfo(mensaje);
        }

        /// <summary>
        /// Muestra el importe calculado.
        /// </summary>
        private void CalcularImporte()
        {
            // With nothing loaded, for instance after LimpiarControles, the handlers that call
            // this method leave mnImporte as it is.
            if (arancel == null) return;

            string descrArancel = null, descrTabla = null;
            decimal? importe = null;
            decimal cuantiaDebTodos = 0;
            // For arancel 18 this reads the extra field instead of the cuantía; see
            // ObtenerValorCuantia.
            var cuantia = ObtenerValorCuantia();

            // A non-null special result bypasses the fixed, table and cuantía branches, but it
            // still goes through the minimum, maximum, units and procurador steps below. The
            // branch order is fixed amount, then table, then porcentaje only, then increment or
            // reduction over the cuantía.
            var importeEspecial = ComprobarArancelesConCalculoEspecial(arancel);
            if (importeEspecial == null)
            {
                //Algunos aranceles tienen un valor fijo
                if (arancel.Fijo != null)
                {
                    // Euro adjustments come before percentages, and in each pair the increment
                    // wins over the reduction. For example, Fijo 100 with IncrementoEuros 20 and
                    // Incremento 10 gives 120 and then 132.
                    descrArancel = "Fijo";
                    importe = arancel.Fijo.Value;
                    if (arancel.IncrementoEuros != null) { importe += arancel.IncrementoEuros.Value; }
                    else if (arancel.ReduccionEuros != null) { importe -= arancel.ReduccionEuros.Value; }
                    if (arancel.Incremento != null) { importe = importe + ((importe * (decimal)arancel.Incremento.Value) / 100); }
                    else if (arancel.Reduccion != null) { importe = importe - ((importe * (decimal)arancel.Reduccion.Value) / 100); }
                }
                //Otros miran en una tabla el valor a aplicar segun un importe (p.e. bienes muebles por valor)
                else if (tabla != null)
                {
                    //Control para obtener las directivas adecuadas
                    if (!DirectivasTablaCorrectas(this.tabla)) return;

                    //Porcentaje
                    var porcentaje = arancel.Porcentaje != null ? arancel.Porcentaje.Value : 100d;
                    // Besides returning the line value with the table's extras applied, this call
                    // rewrites mnTabla with the looked-up amount.
                    cuantiaDebTodos = ObtenerValorDeLineaTabla(tabla.Id, cuantia);
                    // A missing Porcentaje counts as 100. For example, a line value of 500 with
                    // Porcentaje 25 gives 125.
                    importe = cuantiaDebTodos * (decimal)porcentaje / 100;
                    descrTabla = $"Porcentaje sobre valores de la tabla [{tabla.Etiqueta}]";

                    //Incremento
                    if (arancel.Incremento != null)
                    {
                        // Increment and reduction can both apply here, one after the other, and
                        // the description keeps only the last one. For example, 125 with
                        // Incremento 10 gives 137.5.
                        decimal incr = (decimal)arancel.Incremento.Value;
                        importe = importe + ((importe * incr) / 100);
                        descrTabla = $"Cuantía según la tabla [{tabla.Etiqueta}] con Incremento del {Decimal.Round(incr, 2)}%";
                    }

                    //Reducción
                    if (arancel.Reduccion != null)
                    {
                        // With Reduccion 50 after the increment above, 137.5 becomes 68.75.
                        decimal redu = (decimal)arancel.Reduccion.Value;
                        importe = importe - ((importe * redu) / 100);
                        descrTabla = $"Cuantía según la tabla [{tabla.Etiqueta}] con Reducción del {Decimal.Round(redu, 2)}";
                    }

                    
                }
                else if (arancel.Porcentaje != null && tabla == null)
                {
                    //Con porcentaje y sin tabla no se calcula aquí: se toma la cuantía
                }
                else
                {
                    // Reached with no Fijo, no table and no Porcentaje. The increment wins over
                    // the reduction. For example, cuantía 1000 with Incremento 10 gives 1100.
                    if (arancel.Incremento != null && tabla == null)
                    {
                        descrArancel = "% Incremento";
                        var incr = (decimal)arancel.Incremento.Value;
                        importe = (cuantia + ((cuantia * incr) / new decimal(100)));
                        descrTabla = $"Incremento del {incr}% sobre la cuantía";
                    }
                    else if (arancel.Reduccion != null && tabla == null)
                    {
                        // For example, cuantía 1000 with Reduccion 20 gives 800.
                        descrArancel = "% Reducción";
                        var redu = (decimal)arancel.Reduccion.Value;
                        importe = (cuantia - ((cuantia * redu) / new decimal(100)));
                        descrTabla = $"Reducción del {redu}% sobre la cuantía";
                    }
                    else
                    {
                        // With no adjustment at all, the cuantía itself is the fee.
                        importe = cuantia;
                    }
                }

            }
            else
            {
                // The special formula's value replaces the standard calculation; the clamping
                // below still applies to it.
                importe = importeEspecial;
            }


            //Comprobaciones de valores mínimo máximo y multiplicar por unidades
            importe = importe ?? cuantia;
            // A missing MinLibre counts as 0, which also lifts any negative result to 0. For
            // example, 80 with MinLibre 100 becomes 100.
            importe = Math.Max(importe ?? 0, arancel.MinLibre ?? 0);
            // A missing MaxLibre means no upper limit. The clamp runs before the units step, so
            // for arancel 335 it limits the price of a single unit.
            importe = Math.Min(importe ?? 0, arancel.MaxLibre ?? Decimal.MaxValue);
            // Only arancel 335 is affected; see MultiplicarPorUnidades.
            importe = MultiplicarPorUnidades(arancel, importe.Value);

            //Incremento procurador
            var porProcurador = mnPorProcurador.Valor.ObtenerValorDecimal();
            // The procurador percentage is applied last, on top of the clamped amount. For
            // example, 1000 with 10 gives 1100.
            if (porProcurador != 0)
            {
                importe = (importe * (100 + porProcurador)) / 100;
            }
            // Informative aranceles show an empty importe whatever was computed; otherwise the
            // value is rounded only for display.
            mnImporte.Valor = arancel.EsInformativo() ? null : Utiles.Redondear(importe);

            //Si el modo depuración está activado, se muestra información del arancel empleado y cómo se ha aplicado
            if (modoDebug && !(descrArancel + descrTabla).strVacio())
            {
                // In debug mode the window title shows which branch produced the amount.
                Text = $"{descrArancel} - {descrTabla}";
            }
        }

        /// <summary>
        /// Devuelve lo que se aplica en el arriculo que usan el campo extra, y que si es mayor de X se añaden campo extra proporcional
        /// </summary>
        /// <param name="tabla"></param>
        /// <returns></returns>
        private decimal ObtenerExtraExcesoTabla(tablaArancel tabla)
        {
            // Returns the size of one excess band, used as the divisor in ComprobarExcesoCuantia:
            // 6001.12 for TABLA4 and 6010.12 for any other table.
            return tabla.Id != frmArancelesPredef.TABLA4 ? 6010.12m : 6001.12m;
        }

        /// <summary>
        /// Obtiene la cuantía a mirar en la tabla 
        /// Si es el arancel 18 devuelve el campo del valor extra
        /// </summary>
        /// <returns></returns>
        private decimal ObtenerValorCuantia()
        {//Si es el arancel 18 miramos la tabla pero el valor a mirar en la tabla es el campo extra
            // The value is read fresh from the fields on every call. When no arancel is loaded,
            // the cuantía field is used.
            object valorExtra = mnCuantia.Valor;
            // For arancel 18 the table is entered with the extra field. For example, a cuantía of
            // 5000 and an extra value of 2000 look up 2000.
            if (arancel?.Id == 18) valorExtra = mnValorExtra.Valor;
            return Utiles.ObtenerValorDecimal(valorExtra);
        }

        /// <summary>
        /// Obtiene el total de la linea en la que entra la cuantía por parámetro.
        /// </summary>
        /// <param name="idTabla">Tabla en la que buscar.</param>
        /// <param name="cuantia">Valor por el que entrar a la tabla.</param>
        /// <returns>Total de la línea encontrada.</returns>
        public decimal ObtenerValorDeLineaTabla(int idTabla, decimal cuantia)
        {
            // The line value for the cuantía comes from the service. The variations applied next
            // come from the tabla field, not from a table looked up by idTabla.
            decimal valor = ServicioAranceles.BuscarEurosEnTablaArancel(AppContext.AppContext.instancia, idTabla, cuantia);
            valor = AplicarVariacionesDeTabla(tabla, valor, cuantia);
            // The table field shows descripTabla followed by the rounded amount and a euro sign.
            mnTabla.Valor = $"{descripTabla} {Utiles.Redondear(valor)}€";

            return valor;
        }

        /// <summary>
        /// En caso de que sea un arancel de tipo unidades, multiplica el valor obtenido.
        /// </summary>
        /// <param name="arancel">Arancel a comprobar.</param>
        /// <param name="importe">Importe sobre el que aplicar las unidades.</param>
        /// <returns>Valor multiplicado por las unidades o igual que el valor entrante.</returns>
        private decimal MultiplicarPorUnidades(arancel arancel, decimal importe)
        {
            // Only ids in arancelesUnidades, currently 335, are multiplied. For example, 3 units
            // of 40 give 120.
            if (arancelesUnidades.Contains(arancel?.Id ?? 0))
            {
                decimal unidades = 1;
                // If the extra value does not parse, the multiplication is skipped and the importe
                // is returned unchanged.
                if (decimal.TryParse(Convert.ToString(mnValorExtra.Valor), out unidades))
                    importe *= unidades;
            }

            return importe;
        }

        /// <summary>
        /// Requires Directivas to equal the string "8" exactly. Any other value, including null,
        /// shows a message and makes CalcularImporte stop without updating the importe.
        /// </summary>
        private bool DirectivasTablaCorrectas(tablaArancel tabla)
        {
            if (tabla.Directivas != "8")
            {
                MessageBoxHelper.ShowInfo("El valor de Directivas de la tabla no es correcto");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Aplica sobre el valor de la tabla sus porcentajes, fijos y excesos extra.
        /// </summary>
        /// <param name="tabla">Tabla del arancel</param>
        /// <param name="valor">Valor obtenido de la tabla</param>
        /// <param name="cuantia">Cuantía con la que se entró a la tabla</param>
        /// <returns>Valor con las variaciones aplicadas.</returns>
        private decimal AplicarVariacionesDeTabla(tablaArancel tabla, decimal valor, decimal cuantia)
        {
            // Order matters: the percentage is applied before the fixed extra, so the fixed extra
            // is not scaled. For example, 200 with ExtraPorc 10 and ExtraFijo 5 gives 220 and then
            // 225.
            if (tabla.ExtraPorc != null)
                valor += valor * (decimal)tabla.ExtraPorc.Value / 100;
            if (Utiles.TieneValor(tabla.ExtraFijo))
                valor += tabla.ExtraFijo.Value;
            // The excess band check uses the original cuantía, not the adjusted value.
            if (Utiles.TieneValor(tabla.ExtraExceso))
                valor = ComprobarExcesoCuantia(cuantia, valor, tabla);

            return valor;
        }

        /// <summary>
        /// Si la cuantía supera el máximo de la tabla, añade el extra por cada tramo de exceso.
        /// </summary>
        /// <param name="cuantia">Cuantía con la que se entró a la tabla</param>
        /// <param name="valor">Valor obtenido de la tabla</param>
        /// <param name="tabla">Tabla del arancel</param>
        /// <returns>Valor con el exceso añadido.</returns>
        private decimal ComprobarExcesoCuantia(decimal cuantia, decimal valor, tablaArancel tabla)
        {
            // The table's upper bound comes from the service; a cuantía at or below it adds
            // nothing.
            decimal maxTabla = ServicioAranceles.ObtenerMaxHastaTabla(AppContext.AppContext.instancia, tabla.Id);
            if (cuantia > maxTabla)
            {
                decimal exceso = cuantia - maxTabla;
                decimal tramo = ObtenerExtraExcesoTabla(tabla);
                // The number of bands is not rounded, so partial bands count proportionally. For
                // example, an excess of 9015.18 over a band of 6010.12 gives 1.5 bands, and with
                // ExtraExceso 20 adds 30.
                decimal tramos = exceso / tramo;
                valor += tramos * tabla.ExtraExceso.Value;
            }

            return valor;
        }
        #endregion

        #region Cálculo del campo extra.

        /// <summary>
        /// Ejecuta el cálculo especial de los importes según el arancel seleccionado.
        /// </summary>
        /// <param name="arancel">Arancel seleccionado</param>
        /// <returns>Valor encontrado o null (para calcular mediante el método de siempre)</returns>
        public decimal? ComprobarArancelesConCalculoEspecial(arancel arancel)
        {
            // Dispatches on arancel.Id, which after a related-arancel substitution is the
            // substituted record's id. Case 251 falls through to 252, so both use 50 percent. Ids
            // without a case return null and use the standard path; of the ids with an extra
            // field, 18 and 335 use it elsewhere.
            switch (arancel.Id)
            {
                case 15: return Articulo2_e(arancel); // tasa renta
                case 16: return Articulo2_f(arancel); // no tasa renta
                case 199: return Articulo38(arancel);
                case 216: return Articulo46_2(arancel);
                case 224: return Articulo49_1a(arancel);
                case 225: return Articulo49_1b(arancel);
                case 226: return Articulo49_1c(arancel);
                case 230: return PorcentajeCampoExtra(60); // Art. 51. Capítulo V, Título IV "MAS DE 10.000 HABITANTES"
                case 231: return PorcentajeCampoExtra(40); // Art. 51. Capítulo V, Título IV "DE 5.00 A 10.000 HABITANTES"
                case 232: return PorcentajeCampoExtra(50); // Art. 51. Capítulo V, Título IV "MENOS DE 5.000 HABITANTES"
                case 251: // Art. 53.4 - Tasación de costas en el proceso declarativo, de menor cuantía…
                case 252: return PorcentajeCampoExtra(50); // Art. 53.4 - Procesos declarativos generales, ordinarios y verbales civiles, Apelación contra sentencia.
                case 253: return PorcentajeCampoExtra(100);
                case 255: return PorcentajeCampoExtra(70);
                case 256: return PorcentajeCampoExtra(30);
                case 346: return PorcentajeCampoExtra(100); // Art.53.4,3 - Procesos declarativos generales, ordinarios y verbales civiles, tasación de costas firmes.
                case 298: return PorcentajeCampoExtra(20);
                case 299: return PorcentajeCampoExtra(80);
                case 347: return PorcentajeCampoExtra(100); // Art. 54.2 - Juicio verbal, cuatro nº por los derechos de todos los procuradores
                case 313: return PorcentajeCampoExtra(75); // Art. 55.2 - Juicio monitorio (75% derbech/os en primera instancia).
                default:
                    return null;
            }
        }

        #region Funciones de cálculo del derecho.

        /// <summary>
        /// Art. 2.e) del Real Decreto 1373/2003: Renta anual igual o superior a 30.000 €.
        /// </summary>
        /// <param name="arancel">Arancel seleccionado</param>
        private decimal? Articulo2_e(arancel arancel)
        {
            // If TABLA1 cannot be found, null is returned and the standard calculation is used
            // instead.
            var tabla = ServicioAranceles.BuscarTablaArancel(AppContext.AppContext.instancia, frmArancelesPredef.TABLA1);
            if (tabla == null) return null;

            // The table is entered with three times the annual rent. For example, a rent of 12000
            // looks up 36000, and ObtenerValorDeLineaTabla applies the extras of the tabla field
            // to the result.
            decimal renta = 3 * mnValorExtra.Valor.ObtenerValorDecimal();
            decimal delTotal = ObtenerValorDeLineaTabla(frmArancelesPredef.TABLA1, renta);

            return delTotal;
        }

        /// <summary>
        /// Art 2.f) del Real Decreto 1373/2003: Renta anual igual o superior a 30.000 €.
        /// </summary>
        /// <param name="arancel">Arancel seleccionado</param>
        private decimal? Articulo2_f(arancel arancel)
        {
            // Same lookup as Articulo2_e, including the fallback to the standard path when TABLA1
            // is missing.
            var tabla = ServicioAranceles.BuscarTablaArancel(AppContext.AppContext.instancia, frmArancelesPredef.TABLA1);
            if (tabla == null) return null;

            decimal renta = 3 * mnValorExtra.Valor.ObtenerValorDecimal();
            decimal delTotal = ObtenerValorDeLineaTabla(frmArancelesPredef.TABLA1, renta);
            // The line value is halved with a floor of 30. For example, 400 gives 200, while 50
            // gives 25 and is raised to 30.
            delTotal = Math.Max(delTotal / 2, 30);

            return delTotal;
        }

        /// <summary>
        /// Art 38. Letras de cambio.
        /// </summary>
        /// <param name="arancel">Arancel seleccionado</param>
        private decimal? Articulo38(arancel arancel)
        {
            // Two percent of the extra value. For example, 1500 gives 30.
            decimal porcenVal = mnValorExtra.Valor.ObtenerValorDecimal();
            decimal pVal = 2 * porcenVal / 100;

            return pVal;
        }

        /// <summary>
        /// Art 46.2 Memoria de tasación de costas.
        /// </summary>
        /// <param name="arancel">Arancel seleccionado</param>
        private decimal? Articulo46_2(arancel arancel)
        {
            // Two percent of the budget. For example, 10000 gives 200.
            decimal presupuestoMinutado = mnValorExtra.Valor.ObtenerValorDecimal();
            decimal importeMemoria = 2 * presupuestoMinutado / 100;

            return importeMemoria;
        }

        /// <summary>
        /// 49.1.a) 60% del Total de los derechos de los derechos que corresponderían al procurador de haberse personado conforme al aranceles.
        /// </summary>
        /// <param name="arancel">Arancel seleccionado</param>
        private decimal? Articulo49_1a(arancel arancel) { return Articulo49_1(60); }

        /// <summary>
        /// 49.1.b) 40% del Total de los derechos de los derechos que corresponderían al procurador de haberse personado conforme al aranceles.
        /// </summary>
        /// <param name="arancel">Arancel seleccionado</param>
        private decimal? Articulo49_1b(arancel arancel) { return Articulo49_1(40); }

        /// <summary>
        /// 49.1.a) 100% del Total de los derechos de los derechos que corresponderían al procurador de haberse personado conforme al aranceles.
        /// </summary>
        /// <param name="arancel">Arancel seleccionado</param>
        private decimal? Articulo49_1c(arancel arancel) { return Articulo49_1(100); }

        /// <summary>
        /// 49.1 Función de cálculo del derecho.
        /// </summary>
        /// <param name="porcentaje">Porcentaje a utilizar</param>
        private decimal? Articulo49_1(int porcentaje)
        {
            // The extra value is first raised by 20 percent and then scaled by the given
            // percentage. For example, 1000 becomes 1200, and at 60 percent gives 720; at 100
            // percent the result is 1200.
            decimal derechosPersonacion =
                mnValorExtra.Valor.ObtenerValorDecimal();
            derechosPersonacion += (derechosPersonacion * 20) / 100;
            decimal delTotal = derechosPersonacion * porcentaje / 100;

            return delTotal;
        }

        /// <summary>
        /// Función de cálculo del derecho con un porcentaje prefijado.
        /// </summary>
        /// <param name="porcentaje">Porcentaje a utilizar</param>
        private decimal? PorcentajeCampoExtra(int porcentaje)
        {
            // The plain percentage of the extra value, with no surcharge. For example, 1000 at 75
            // percent gives 750.
            decimal derechosPersonacion =
                mnValorExtra.Valor.ObtenerValorDecimal();
            decimal delTotal = derechosPersonacion * porcentaje / 100;

            return delTotal;
        }

        #endregion



        /// <summary>
        /// Muestra u oculta el campo extra en función del arancel recibido.
        /// </summary>
        /// <param name="idArancel">Id del arancel seleccionado</param>
        private void MostrarOcultarCampoExtra(int idArancel)
        {
            // The label comes from etiquetasCampoExtra. An id without an entry, such as the -1
            // used by LimpiarControles, gives a null label and hides the field.
            var etiqueta = etiquetasCampoExtra.ContainsKey(idArancel) ? etiquetasCampoExtra[idArancel] : null;
            mnValorExtra.Etiqueta = etiqueta;
            var visibleOcultar = etiqueta != null;

            // The input type is set on every call, even when the field stays hidden.
            FijarTipoCampoValorExtra(idArancel);

            // Layout changes happen only when visibility actually flips, so loading two aranceles
            // in a row that both show the field does not shrink mnCuantia twice.
            if (mnValorExtra.Visible != visibleOcultar)
            {
                // TabStop follows visibility, so a hidden field cannot take focus.
                mnValorExtra.Visible = mnValorExtra.TabStop = visibleOcultar;
                // Clearing the value on hide stops a previous extra value from feeding later
                // calculations and units.
                if (!mnValorExtra.Visible) mnValorExtra.Valor = null;

                int vis = visibleOcultar ? 1 : -1;
                // Showing the field takes 121 pixels from mnCuantia and hiding gives them back.
                // For example, the designer width of 243 becomes 122 and later returns to 243.
                mnCuantia.Size = new System.Drawing.Size(mnCuantia.Width - (vis * 121), mnCuantia.Height);

                // En caso de añadirse, se ha de ubicar entre los campos 'mnCuantia' y 'mnPorProcurador'.
                flowArticulo.Controls.SetChildIndex(mnValorExtra, (visibleOcultar ? 1 : 5));
                // Side margins are removed while hidden so the field takes up no space in the
                // flow.
                mnValorExtra.Margin = new Padding((visibleOcultar ? 3 : 0), 3, (visibleOcultar ? 3 : 0), 3);
            }
        }

        /// <summary>
        /// Ajusta el tipo de la entrada en función de los aranceles.
        /// </summary>
        /// <param name="idArancel"></param>
        private void FijarTipoCampoValorExtra(int idArancel)
        {
            // Arancel 335 counts units, so it takes whole numbers; every other arancel takes
            // decimals.
            mnValorExtra.Tipo = arancelesUnidades.Contains(idArancel) ?
                Modelo.Configuracion.Visualizacion.TipoCampo.Entero : Modelo.Configuracion.Visualizacion.TipoCampo.Decimal;
        }

        #endregion

        /// <summary>
        /// Muestra el panel de checks o lo oculta.
        /// </summary>
        private void MostrarOcultarPanelChecks(int idArancel)
        {
            // Keyed on the loaded record's id, not on the parameter, and only the ids in
            // arancelesChecks show the panel.
            var mostrar = arancelesChecks.Contains(arancel?.Id ?? 0);

            // Radios are reset only while the panel is hidden. Reloads triggered by a radio keep
            // the panel visible, and so keep the user's choice.
            if (!flowChecks.Visible)
                this.rbJuicioOrd.Checked = this.rbDesistim.Checked = this.rbInadmision.Checked = this.rbAllanamiento.Checked = false;
            // Resizes the form only when the panel's visibility actually changes.
            AjustarVisibilidadPanel(flowChecks, mostrar);
            if (flowChecks.Visible)
            {
                // All four radios are hidden first, then 7 shows three options, 10 and 11 show
                // four, and 19–21 show only juicio ordinario.
                this.rbJuicioOrd.Visible = this.rbDesistim.Visible = this.rbInadmision.Visible = this.rbAllanamiento.Visible = false;
                if (arancel.Id == 7)
                {
                    this.rbAllanamiento.Visible =
                    this.rbInadmision.Visible =
                    this.rbDesistim.Visible = true;
                }
                else if ((arancel.Id == 10) || (arancel.Id == 11))//Apelacion
                {
                    this.rbAllanamiento.Visible =
                    this.rbInadmision.Visible =
                    this.rbDesistim.Visible =
                    this.rbJuicioOrd.Visible = true;
                }
                else if ((arancel.Id == 19) || (arancel.Id == 20) || (arancel.Id == 21))
                {
                    this.rbJuicioOrd.Visible = true;
                }
            }
        }

        /// <summary>
        /// Muestra un tooltip informando de los que significan los controles de la calculadora.
        /// </summary>
        private void AsignarTooltips()
        {
            if (mnPorProcurador.MNToolTip != null)
            {
                // The tooltip text is fixed; the field's value is not checked here.
                mnPorProcurador.MNToolTipText = "Incrementa hasta un 12% los derechos";
            }

            if (mnPorcen.MNToolTip != null)
            {
                // The tooltip quotes the percentage when it parses and falls back to generic text
                // when the field is empty or unparseable.
                var porcenValor = mnPorcen.Valor;
                string descrPorcen = null;
                decimal pVal = 0;
                if (decimal.TryParse(Convert.ToString(porcenValor), out pVal))
                    descrPorcen = $"Se aplica un porcentaje del {pVal}%";
                else
                    descrPorcen = $"Porcentaje de aplicación";
                mnPorcen.MNToolTipText = descrPorcen;
            }

            if (mnTabla.MNToolTip != null)
            {
                // Without a loaded table, the tooltip text is set to null.
                var descrTabla = tabla?.Etiqueta;
                mnTabla.MNToolTipText = !descrTabla.strVacio() ?
                    $"Tabla: {descrTabla}" : null;
            }
        }

        /// <summary>
        /// Crea un concepto con los datos actuales y lo añade a la lista de conceptos.
        /// </summary>
        private void CrearConcepto()
        {
            // An empty description means there is no line to save, so nothing is added.
            var descripcion = mnDescripcion.Text;
            if (descripcion.strVacio()) return;

            var concepto = new Concepto();
            concepto.Articulo = arancel?.Articulo;
            concepto.descripcion = descripcion;

            decimal precio = 0;
            // An unparseable or empty importe is saved as 0 rather than rejected.
            decimal.TryParse(Convert.ToString(mnImporte.Valor), out precio);
            concepto.precioTotal = precio;

            // Units default to 1 and are read from the extra field only for arancel 335. The unit
            // price is set only when there is more than one unit. For example, 120 over 3 units
            // gives 40.
            int unidades = 1;
            if (arancel != null && arancelesUnidades.Contains(arancel.Id))
            {
                if (!int.TryParse(Convert.ToString(mnValorExtra.Valor), out unidades))
                    unidades = 1;
                if (unidades > 1)
                    concepto.preciounitario = precio / unidades;
            }
            concepto.unidades = unidades;

            // The list is created on first use, and its existence is what btnAceptar_Click checks
            // to decide between the list path and the single-line path.
            conceptos = conceptos ?? new List<Concepto>();
            conceptos.Add(concepto);
        }

        /// <summary>
        /// Deja los controles preparados para introducir un nuevo concepto.
        /// </summary>
        private void LimpiarControles()
        {
            // The cuantía field is not cleared, so the next concept starts from the same cuantía.
            mnDescripcion.Text = null;
            mnDescripcion.Focus();
            mnPorProcurador.Valor = mnImporte.Valor = null;
            mnFijo.Valor = mnIncremento.Valor = mnReduccion.Valor = mnTabla.Valor = mnMaximo.Valor = mnMinimo.Valor = null;

            // The flag stops radioB_CheckedChanged from reloading an arancel while the radios are
            // being cleared.
            modificandoChecks = true;
            rbAllanamiento.Checked = rbInadmision.Checked = rbDesistim.Checked = rbJuicioOrd.Checked = false;
            modificandoChecks = false;

            // With arancel null, CalcularImporte returns early until a new arancel is selected.
            idArancel = -1;
            arancel = null;
            tabla = null;
            descripTabla = null;

            // -1 has no label, so this hides the extra field and clears its value if it was
            // visible.
            MostrarOcultarCampoExtra(-1);
            AjustarVisibilidadPanel(flowChecks, false);
            AsignarTooltips();
        }

        /// <summary>
        /// Evento formulario closing
        /// </summary>
        /// <param name="e"></param>
        private void Cerrar(FormClosingEventArgs e)
        {
            // Asks only when the dialog is closing without OK and at least one concept has been
            // gathered; any answer other than Yes cancels the close.
            if (this.DialogResult != DialogResult.OK && (conceptos?.Count ?? 0) > 0)
            {
                if (MessageBoxHelper.ShowQuestion("Hay conceptos pendientes de grabar. ¿Desea continuar?") != DialogResult.Yes)
                    e.Cancel = true;
            }
        }

        #region Eventos.

        /// <summary>
        /// Seleccionar un arancel mediante el botón de apoyo.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelArticulo_Click(object sender, EventArgs e)
        {
            SeleccionarArancel();
        }

        /// <summary>
        /// Guardar el concepto actual y seguir para crear uno nuevo.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSeguir_Click(object sender, EventArgs e)
        {
            // Saving comes before clearing because CrearConcepto reads the fields that
            // LimpiarControles empties.
            CrearConcepto();
            LimpiarControles();
        }

        /// <summary>
        /// Muestra el listado de conceptos existente en la ventana actual.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnVerConceptos_Click(object sender, EventArgs e)
        {
            // The list is edited in frmConceptos and replaced only when that dialog returns OK.
            var frm = new frmConceptos(conceptos);
            if (frm.ShowDialog() == DialogResult.OK)
                conceptos = frm.Conceptos;
        }

        /// <summary>
        /// Mostrar o no el panel de cálculos centrales.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnVerPanelCentral_Click(object sender, EventArgs e)
        {
            // Toggles the breakdown panel and resizes the form by its height.
            AjustarVisibilidadPanel(flowInferior, !flowInferior.Visible);
        }

        /// <summary>
        /// Aceptar y cerrar formulario.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // With a list present, the current line is saved as a concept and the fields are
            // cleared. The cleared description then makes the single-line block below skip, so
            // that line is not added twice.
            if (conceptos != null)
            {
                CrearConcepto();
                LimpiarControles();
                // Triples are written as units, total price and description, the same order as the
                // single-line path.
                foreach (var concepto in conceptos)
                {
                    listaLineas.Add(Convert.ToString(concepto.unidades));
                    listaLineas.Add(Convert.ToString(concepto.precioTotal));
                    listaLineas.Add(concepto.descripcion);
                }
            }

            var descripcion = mnDescripcion.Text;
            if (!descripcion.strVacio())
            {
                var unidad = "1";
                // Convert.ToDecimal turns a null importe into 0.
                var precio = Convert.ToDecimal(mnImporte.Valor);
                // Units come from the extra field only for arancel 335, and an empty extra field
                // keeps "1".
                if (arancel != null && arancelesUnidades.Contains(arancel.Id))
                {
                    var unidadAux = Convert.ToString(mnValorExtra.Valor);
                    unidad = unidadAux.strVacio() ? unidad : unidadAux;
                }
                var precioAux = Convert.ToString(precio);
                // An empty string is replaced by "0" so every triple has a price.
                precioAux = precioAux.strVacio() ? "0" : precioAux;

                listaLineas.Add(unidad);
                listaLineas.Add(precioAux);
                listaLineas.Add(mnDescripcion.Text);
            }

            // DialogResult is set before Close so that Cerrar does not ask about pending concepts.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Cancelar y cerrar formulario.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            // Closing goes through FormClosing, so unsaved concepts trigger the confirmation in
            // Cerrar.
            this.Close();
        }

        /// <summary>
        /// Calcular el importe en función de la cuantía mínima de la línea actual.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnCampo_Leave(object sender, EventArgs e)
        {
            // Shared Leave handler for the cuantía, extra value and breakdown fields, so any edit
            // recalculates from the current field values.
            CalcularImporte();
        }

        /// <summary>
        /// Sólo calcular y mostrar el porcentaje si ha cambiado el mismo.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnPorProcurador_Leave(object sender, EventArgs e)
        {
            // Tooltips are refreshed before recalculating, so both use the current field values.
            AsignarTooltips();
            CalcularImporte();
        }

        /// <summary>
        /// Al seleccionar una descripción de arancel, se carga el cálculo si la descripción es conocida.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="texto"></param>
        private void mnDescripcion_ElementoSeleccionado(object sender, string texto)
        {
            // Only text that exactly matches a known description loads an arancel; any other text
            // is ignored.
            var desc = mnDescripcion.Text ?? "";
            if (dicDescripciones.ContainsKey(desc))
            {
                idArancel = dicDescripciones[desc];
                CargarDatosArancel();
            }
        }

        /// <summary>
        /// Evento form closing.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmSelArancel_FormClosing(object sender, FormClosingEventArgs e)
        {
            Cerrar(e);
        }

        /// <summary>
        /// Cuando cambia alguno de los checks se ha de recalcular el arancel actual.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioB_CheckedChanged(object sender, EventArgs e)
        {
            // Each radio change reloads the arancel because SeleccionarArancelRelacionado reads
            // the radios. Switching between radios raises CheckedChanged for both the unchecked
            // and the checked one, so a switch causes two reloads.
            if (!modificandoChecks) CargarDatosArancel();
        }

        #endregion

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Holds the designer components, such as toolTip1, and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Designer-created controls. mnValorExtra, flowChecks and flowInferior are shown, hidden
        /// and resized at run time by the methods above.
        /// </summary>
        private System.Windows.Forms.SplitContainer splitPrincipal;
        private Controles.IxraLix.MNPanel mnPanel2;
        private Controles.IxraLix.MNPanel pnlBotones;
        private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
        private Controles.IxraLix.DaltaVia_WinForms btnAceptar;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.FlowLayoutPanel flowArticulo;
        private System.Windows.Forms.FlowLayoutPanel flowInferior;
        private System.Windows.Forms.FlowLayoutPanel flowDescripcion;
        private Controles.MNCampo mnCuantia;
        private Controles.MNCampo mnPorProcurador;
        private Controles.MNCampo mnFijo;
        private Controles.LabelMN labelMN1;
        private Controles.MNCampo mnIncremento;
        private Controles.LabelMN labelMN2;
        private Controles.MNCampo mnReduccion;
        private Controles.LabelMN labelMN3;
        private Controles.MNCampo mnTabla;
        private Controles.MNCampo mnPorcen;
        private Controles.MNCampo mnMinimo;
        private Controles.MNCampo mnMaximo;
        private Controles.MNCampo mnImporte;
        private Controles.LabelMN labelMN4;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel pnlDescripcion;
        private Controles.LabelMN lblDescripcion;
        private Controles.IxraLix.MNAutoCompleteTextbox mnDescripcion;
        private System.Windows.Forms.ToolTip toolTip1;
        private Controles.MNCampo mnValorExtra;
        private System.Windows.Forms.Panel panel1;
        private Controles.IxraLix.DaltaVia_WinForms btnConceptos;
        private Controles.IxraLix.DaltaVia_WinForms btnSeguir;
        private Controles.IxraLix.DaltaVia_WinForms btnInformacion;
        private System.Windows.Forms.FlowLayoutPanel flowChecks;
        private System.Windows.Forms.RadioButton rbAllanamiento;
        private System.Windows.Forms.RadioButton rbJuicioOrd;
        private System.Windows.Forms.RadioButton rbDesistim;
        private System.Windows.Forms.RadioButton rbInadmision;
        private System.Windows.Forms.Panel pnlSeparador;
        private System.Windows.Forms.Button btnSelArticulo;

        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only when disposing is true, before the base form
            // releases its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout. Besides sizes and colours it wires the events this class
        /// relies on: Leave on the cuantía, extra and breakdown fields to mnCampo_Leave,
        /// CheckedChanged on all four radios, selection on mnDescripcion, the button clicks and
        /// FormClosing.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelArancel));
            this.splitPrincipal = new System.Windows.Forms.SplitContainer();
            this.mnPanel2 = new Controles.IxraLix.MNPanel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.flowDescripcion = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlDescripcion = new System.Windows.Forms.Panel();
            this.mnDescripcion = new Controles.IxraLix.MNAutoCompleteTextbox();
            this.lblDescripcion = new Controles.LabelMN();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnSelArticulo = new System.Windows.Forms.Button();
            this.flowChecks = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlSeparador = new System.Windows.Forms.Panel();
            this.rbAllanamiento = new System.Windows.Forms.RadioButton();
            this.rbInadmision = new System.Windows.Forms.RadioButton();
            this.rbDesistim = new System.Windows.Forms.RadioButton();
            this.rbJuicioOrd = new System.Windows.Forms.RadioButton();
            this.flowArticulo = new System.Windows.Forms.FlowLayoutPanel();
            this.mnCuantia = new Controles.MNCampo();
            this.mnPorProcurador = new Controles.MNCampo();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnInformacion = new Controles.IxraLix.DaltaVia_WinForms();
            this.mnImporte = new Controles.MNCampo();
            this.panel2 = new System.Windows.Forms.Panel();
            this.mnValorExtra = new Controles.MNCampo();
            this.flowInferior = new System.Windows.Forms.FlowLayoutPanel();
            this.mnFijo = new Controles.MNCampo();
            this.labelMN1 = new Controles.LabelMN();
            this.mnIncremento = new Controles.MNCampo();
            this.labelMN2 = new Controles.LabelMN();
            this.mnReduccion = new Controles.MNCampo();
            this.labelMN3 = new Controles.LabelMN();
            this.mnTabla = new Controles.MNCampo();
            this.labelMN4 = new Controles.LabelMN();
            this.mnPorcen = new Controles.MNCampo();
            this.mnMinimo = new Controles.MNCampo();
            this.mnMaximo = new Controles.MNCampo();
            this.pnlBotones = new Controles.IxraLix.MNPanel();
            this.btnConceptos = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnSeguir = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
            ((System.ComponentModel.ISupportInitialize)(this.splitPrincipal)).BeginInit();
            this.splitPrincipal.Panel1.SuspendLayout();
            this.splitPrincipal.Panel2.SuspendLayout();
            this.splitPrincipal.SuspendLayout();
            this.mnPanel2.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.flowDescripcion.SuspendLayout();
            this.pnlDescripcion.SuspendLayout();
            this.panel1.SuspendLayout();
            this.flowChecks.SuspendLayout();
            this.flowArticulo.SuspendLayout();
            this.panel2.SuspendLayout();
            this.flowInferior.SuspendLayout();
            this.pnlBotones.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitPrincipal
            // 
            this.splitPrincipal.BackColor = System.Drawing.Color.White;
            this.splitPrincipal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitPrincipal.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitPrincipal.IsSplitterFixed = true;
            this.splitPrincipal.Location = new System.Drawing.Point(0, 0);
            this.splitPrincipal.Name = "splitPrincipal";
            this.splitPrincipal.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitPrincipal.Panel1
            // 
            this.splitPrincipal.Panel1.BackColor = System.Drawing.SystemColors.Window;
            this.splitPrincipal.Panel1.Controls.Add(this.mnPanel2);
            // 
            // splitPrincipal.Panel2
            // 
            this.splitPrincipal.Panel2.BackColor = System.Drawing.Color.White;
            this.splitPrincipal.Panel2.Controls.Add(this.pnlBotones);
            this.splitPrincipal.Size = new System.Drawing.Size(824, 299);
            this.splitPrincipal.SplitterDistance = 245;
            this.splitPrincipal.TabIndex = 0;
            // 
            // mnPanel2
            // 
            this.mnPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mnPanel2.BackColor = System.Drawing.Color.White;
            this.mnPanel2.BorderColor = System.Drawing.Color.LightGray;
            this.mnPanel2.Controls.Add(this.flowLayoutPanel1);
            this.mnPanel2.Location = new System.Drawing.Point(3, 3);
            this.mnPanel2.Name = "mnPanel2";
            this.mnPanel2.Size = new System.Drawing.Size(809, 239);
            this.mnPanel2.TabIndex = 0;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.flowDescripcion);
            this.flowLayoutPanel1.Controls.Add(this.flowChecks);
            this.flowLayoutPanel1.Controls.Add(this.flowArticulo);
            this.flowLayoutPanel1.Controls.Add(this.flowInferior);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.flowLayoutPanel1.Size = new System.Drawing.Size(809, 239);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // flowDescripcion
            // 
            this.flowDescripcion.Controls.Add(this.pnlDescripcion);
            this.flowDescripcion.Controls.Add(this.panel1);
            this.flowDescripcion.Location = new System.Drawing.Point(3, 6);
            this.flowDescripcion.Name = "flowDescripcion";
            this.flowDescripcion.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.flowDescripcion.Size = new System.Drawing.Size(794, 52);
            this.flowDescripcion.TabIndex = 3;
            // 
            // pnlDescripcion
            // 
            this.pnlDescripcion.Controls.Add(this.mnDescripcion);
            this.pnlDescripcion.Controls.Add(this.lblDescripcion);
            this.pnlDescripcion.Location = new System.Drawing.Point(3, 8);
            this.pnlDescripcion.Name = "pnlDescripcion";
            this.pnlDescripcion.Size = new System.Drawing.Size(740, 46);
            this.pnlDescripcion.TabIndex = 1;
            // 
            // mnDescripcion
            // 
            this.mnDescripcion.AjustarAnchoDropDownList = true;
            this.mnDescripcion.BorderColor = System.Drawing.Color.Black;
            this.mnDescripcion.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnDescripcion.Location = new System.Drawing.Point(6, 19);
            this.mnDescripcion.Margin = new System.Windows.Forms.Padding(4);
            this.mnDescripcion.MaxLength = 255;
            this.mnDescripcion.MaxSugerencias = 30;
            this.mnDescripcion.MinimumSize = new System.Drawing.Size(0, 23);
            this.mnDescripcion.MostrarEtiqueta = true;
            this.mnDescripcion.Name = "mnDescripcion";
            this.mnDescripcion.SelectionStart = 0;
            this.mnDescripcion.Size = new System.Drawing.Size(730, 23);
            this.mnDescripcion.TabIndex = 1;
            this.mnDescripcion.ElementoSeleccionado += new Controles.IxraLix.MNAutoCompleteTextbox.ElementoSeleccionadoHandler(this.mnDescripcion_ElementoSeleccionado);
            // 
            // lblDescripcion
            // 
            this.lblDescripcion.AutoSize = true;
            this.lblDescripcion.campoTipoFicherocli = null;
            this.lblDescripcion.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblDescripcion.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.lblDescripcion.LlaveEtiexcel = null;
            this.lblDescripcion.LlaveIni = null;
            this.lblDescripcion.Location = new System.Drawing.Point(3, 1);
            this.lblDescripcion.Name = "lblDescripcion";
            this.lblDescripcion.SeccionIni = null;
            this.lblDescripcion.Size = new System.Drawing.Size(63, 13);
            this.lblDescripcion.TabIndex = 0;
            this.lblDescripcion.TablaEtiexcel = null;
            this.lblDescripcion.Text = "Descripción";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnSelArticulo);
            this.panel1.Location = new System.Drawing.Point(749, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(40, 46);
            this.panel1.TabIndex = 3;
            // 
            // btnSelArticulo
            // 
            this.btnSelArticulo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelArticulo.BackColor = System.Drawing.Color.LightGray;
            this.btnSelArticulo.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnSelArticulo.FlatAppearance.BorderSize = 0;
            this.btnSelArticulo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSelArticulo.Location = new System.Drawing.Point(9, 19);
            this.btnSelArticulo.Name = "btnSelArticulo";
            this.btnSelArticulo.Size = new System.Drawing.Size(24, 23);
            this.btnSelArticulo.TabIndex = 10;
            this.btnSelArticulo.Text = "...";
            this.btnSelArticulo.UseVisualStyleBackColor = false;
            this.btnSelArticulo.Click += new System.EventHandler(this.btnSelArticulo_Click);
            // 
            // flowChecks
            // 
            this.flowChecks.Controls.Add(this.pnlSeparador);
            this.flowChecks.Controls.Add(this.rbAllanamiento);
            this.flowChecks.Controls.Add(this.rbInadmision);
            this.flowChecks.Controls.Add(this.rbDesistim);
            this.flowChecks.Controls.Add(this.rbJuicioOrd);
            this.flowChecks.Location = new System.Drawing.Point(3, 64);
            this.flowChecks.Name = "flowChecks";
            this.flowChecks.Size = new System.Drawing.Size(794, 30);
            this.flowChecks.TabIndex = 4;
            // 
            // pnlSeparador
            // 
            this.pnlSeparador.Location = new System.Drawing.Point(3, 3);
            this.pnlSeparador.Name = "pnlSeparador";
            this.pnlSeparador.Size = new System.Drawing.Size(7, 28);
            this.pnlSeparador.TabIndex = 5;
            // 
            // rbAllanamiento
            // 
            this.rbAllanamiento.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.rbAllanamiento.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.rbAllanamiento.Location = new System.Drawing.Point(16, 3);
            this.rbAllanamiento.Name = "rbAllanamiento";
            this.rbAllanamiento.Size = new System.Drawing.Size(125, 25);
            this.rbAllanamiento.TabIndex = 1;
            this.rbAllanamiento.TabStop = true;
            this.rbAllanamiento.Text = "Allanamiento";
            this.rbAllanamiento.UseVisualStyleBackColor = true;
            this.rbAllanamiento.CheckedChanged += new System.EventHandler(this.radioB_CheckedChanged);
            // 
            // rbInadmision
            // 
            this.rbInadmision.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.rbInadmision.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.rbInadmision.Location = new System.Drawing.Point(147, 3);
            this.rbInadmision.Name = "rbInadmision";
            this.rbInadmision.Size = new System.Drawing.Size(177, 25);
            this.rbInadmision.TabIndex = 4;
            this.rbInadmision.TabStop = true;
            this.rbInadmision.Text = "Inadmisión Demanda";
            this.rbInadmision.UseVisualStyleBackColor = true;
            this.rbInadmision.CheckedChanged += new System.EventHandler(this.radioB_CheckedChanged);
            // 
            // rbDesistim
            // 
            this.rbDesistim.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.rbDesistim.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.rbDesistim.Location = new System.Drawing.Point(330, 3);
            this.rbDesistim.Name = "rbDesistim";
            this.rbDesistim.Size = new System.Drawing.Size(280, 25);
            this.rbDesistim.TabIndex = 3;
            this.rbDesistim.TabStop = true;
            this.rbDesistim.Text = "Desistimiento, renuncia o transacción";
            this.rbDesistim.UseVisualStyleBackColor = true;
            this.rbDesistim.CheckedChanged += new System.EventHandler(this.radioB_CheckedChanged);
            // 
            // rbJuicioOrd
            // 
            this.rbJuicioOrd.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.rbJuicioOrd.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.rbJuicioOrd.Location = new System.Drawing.Point(616, 3);
            this.rbJuicioOrd.Name = "rbJuicioOrd";
            this.rbJuicioOrd.Size = new System.Drawing.Size(130, 25);
            this.rbJuicioOrd.TabIndex = 2;
            this.rbJuicioOrd.TabStop = true;
            this.rbJuicioOrd.Text = "Juicio Ordinario";
            this.rbJuicioOrd.UseVisualStyleBackColor = true;
            this.rbJuicioOrd.CheckedChanged += new System.EventHandler(this.radioB_CheckedChanged);
            // 
            // flowArticulo
            // 
            this.flowArticulo.Controls.Add(this.mnCuantia);
            this.flowArticulo.Controls.Add(this.mnPorProcurador);
            this.flowArticulo.Controls.Add(this.mnImporte);
            this.flowArticulo.Controls.Add(this.panel2);
            this.flowArticulo.Controls.Add(this.mnValorExtra);
            this.flowArticulo.Location = new System.Drawing.Point(3, 100);
            this.flowArticulo.Name = "flowArticulo";
            this.flowArticulo.Size = new System.Drawing.Size(794, 52);
            this.flowArticulo.TabIndex = 5;
            // 
            // mnCuantia
            // 
            this.mnCuantia.AutoHideBorder = false;
            this.mnCuantia.BackColor = System.Drawing.SystemColors.Window;
            this.mnCuantia.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCuantia.ColumnasQueOcupa = 0;
            this.mnCuantia.Decimales = 2;
            this.mnCuantia.Etiqueta = "Cuantía Principal";
            this.mnCuantia.FilasQueOcupa = 0;
            this.mnCuantia.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCuantia.Location = new System.Drawing.Point(3, 3);
            this.mnCuantia.MaxLength = 0;
            this.mnCuantia.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCuantia.Name = "mnCuantia";
            this.mnCuantia.Size = new System.Drawing.Size(243, 46);
            this.mnCuantia.SoloLectura = false;
            this.mnCuantia.TabIndex = 5;
            this.mnCuantia.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Decimal;
            this.mnCuantia.Valor = "";
            this.mnCuantia.Leave += new System.EventHandler(this.mnCampo_Leave);
            // 
            // mnPorProcurador
            // 
            this.mnPorProcurador.AutoHideBorder = false;
            this.mnPorProcurador.BackColor = System.Drawing.Color.White;
            this.mnPorProcurador.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnPorProcurador.ColumnasQueOcupa = 0;
            this.mnPorProcurador.Etiqueta = "% Incremento Procurador";
            this.mnPorProcurador.FilasQueOcupa = 0;
            this.mnPorProcurador.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnPorProcurador.Location = new System.Drawing.Point(252, 3);
            this.mnPorProcurador.MaxLength = 0;
            this.mnPorProcurador.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnPorProcurador.MNToolTip = this.toolTip1;
            this.mnPorProcurador.Name = "mnPorProcurador";
            this.mnPorProcurador.Size = new System.Drawing.Size(243, 46);
            this.mnPorProcurador.SoloLectura = false;
            this.mnPorProcurador.TabIndex = 7;
            this.mnPorProcurador.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Porcentaje;
            this.mnPorProcurador.Valor = null;
            this.mnPorProcurador.Leave += new System.EventHandler(this.mnPorProcurador_Leave);
            // 
            // btnInformacion
            // 
            this.btnInformacion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnInformacion.BackColor = System.Drawing.Color.White;
            this.btnInformacion.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.Icono;
            this.btnInformacion.FlatAppearance.BorderSize = 0;
            this.btnInformacion.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnInformacion.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.btnInformacion.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnInformacion.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnInformacion.ForeColor = System.Drawing.Color.White;
            this.btnInformacion.Image = ((System.Drawing.Image)(resources.GetObject("btnInformacion.Image")));
            this.btnInformacion.Location = new System.Drawing.Point(5, 13);
            this.btnInformacion.Name = "btnInformacion";
            this.btnInformacion.Size = new System.Drawing.Size(30, 30);
            this.btnInformacion.TabIndex = 0;
            this.toolTip1.SetToolTip(this.btnInformacion, "Ver cálculos aplicados");
            this.btnInformacion.UseVisualStyleBackColor = false;
            this.btnInformacion.Click += new System.EventHandler(this.btnVerPanelCentral_Click);
            // 
            // mnImporte
            // 
            this.mnImporte.AutoHideBorder = false;
            this.mnImporte.BackColor = System.Drawing.SystemColors.Window;
            this.mnImporte.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnImporte.ColumnasQueOcupa = 0;
            this.mnImporte.Decimales = 2;
            this.mnImporte.Etiqueta = "Importe";
            this.mnImporte.EtiquetaNegrita = true;
            this.mnImporte.FilasQueOcupa = 0;
            this.mnImporte.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnImporte.Location = new System.Drawing.Point(501, 3);
            this.mnImporte.MaxLength = 0;
            this.mnImporte.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnImporte.Name = "mnImporte";
            this.mnImporte.Size = new System.Drawing.Size(243, 46);
            this.mnImporte.SoloLectura = false;
            this.mnImporte.TabIndex = 8;
            this.mnImporte.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Decimal;
            this.mnImporte.Valor = "";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnInformacion);
            this.panel2.Location = new System.Drawing.Point(750, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(40, 46);
            this.panel2.TabIndex = 9;
            // 
            // mnValorExtra
            // 
            this.mnValorExtra.AutoHideBorder = false;
            this.mnValorExtra.BackColor = System.Drawing.SystemColors.Window;
            this.mnValorExtra.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnValorExtra.ColumnasQueOcupa = 0;
            this.mnValorExtra.Etiqueta = "Extra";
            this.mnValorExtra.FilasQueOcupa = 0;
            this.mnValorExtra.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnValorExtra.Location = new System.Drawing.Point(0, 55);
            this.mnValorExtra.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.mnValorExtra.MaxLength = 0;
            this.mnValorExtra.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnValorExtra.Name = "mnValorExtra";
            this.mnValorExtra.Size = new System.Drawing.Size(116, 46);
            this.mnValorExtra.SoloLectura = false;
            this.mnValorExtra.TabIndex = 6;
            this.mnValorExtra.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Decimal;
            this.mnValorExtra.Valor = "";
            this.mnValorExtra.Visible = false;
            this.mnValorExtra.Leave += new System.EventHandler(this.mnCampo_Leave);
            // 
            // flowInferior
            // 
            this.flowInferior.Controls.Add(this.mnFijo);
            this.flowInferior.Controls.Add(this.labelMN1);
            this.flowInferior.Controls.Add(this.mnIncremento);
            this.flowInferior.Controls.Add(this.labelMN2);
            this.flowInferior.Controls.Add(this.mnReduccion);
            this.flowInferior.Controls.Add(this.labelMN3);
            this.flowInferior.Controls.Add(this.mnTabla);
            this.flowInferior.Controls.Add(this.labelMN4);
            this.flowInferior.Controls.Add(this.mnPorcen);
            this.flowInferior.Controls.Add(this.mnMinimo);
            this.flowInferior.Controls.Add(this.mnMaximo);
            this.flowInferior.Location = new System.Drawing.Point(3, 158);
            this.flowInferior.Name = "flowInferior";
            this.flowInferior.Size = new System.Drawing.Size(794, 52);
            this.flowInferior.TabIndex = 6;
            // 
            // mnFijo
            // 
            this.mnFijo.AutoHideBorder = false;
            this.mnFijo.BackColor = System.Drawing.SystemColors.Window;
            this.mnFijo.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnFijo.ColumnasQueOcupa = 0;
            this.mnFijo.Decimales = 2;
            this.mnFijo.Etiqueta = "Fijo";
            this.mnFijo.FilasQueOcupa = 0;
            this.mnFijo.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnFijo.Location = new System.Drawing.Point(3, 3);
            this.mnFijo.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.mnFijo.MaxLength = 0;
            this.mnFijo.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnFijo.Name = "mnFijo";
            this.mnFijo.Size = new System.Drawing.Size(130, 43);
            this.mnFijo.SoloLectura = true;
            this.mnFijo.TabIndex = 2;
            this.mnFijo.TabStop = false;
            this.mnFijo.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Decimal;
            this.mnFijo.Valor = "";
            this.mnFijo.Leave += new System.EventHandler(this.mnCampo_Leave);
            // 
            // labelMN1
            // 
            this.labelMN1.campoTipoFicherocli = null;
            this.labelMN1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMN1.LlaveEtiexcel = null;
            this.labelMN1.LlaveIni = null;
            this.labelMN1.Location = new System.Drawing.Point(133, 0);
            this.labelMN1.Margin = new System.Windows.Forms.Padding(0);
            this.labelMN1.Name = "labelMN1";
            this.labelMN1.SeccionIni = null;
            this.labelMN1.Size = new System.Drawing.Size(14, 46);
            this.labelMN1.TabIndex = 3;
            this.labelMN1.TablaEtiexcel = null;
            this.labelMN1.Text = "\r+";
            this.labelMN1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // mnIncremento
            // 
            this.mnIncremento.AutoHideBorder = false;
            this.mnIncremento.BackColor = System.Drawing.SystemColors.Window;
            this.mnIncremento.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnIncremento.ColumnasQueOcupa = 0;
            this.mnIncremento.Etiqueta = "Incremento";
            this.mnIncremento.FilasQueOcupa = 0;
            this.mnIncremento.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnIncremento.Location = new System.Drawing.Point(147, 3);
            this.mnIncremento.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.mnIncremento.MaxLength = 0;
            this.mnIncremento.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnIncremento.Name = "mnIncremento";
            this.mnIncremento.Size = new System.Drawing.Size(80, 46);
            this.mnIncremento.SoloLectura = true;
            this.mnIncremento.TabIndex = 4;
            this.mnIncremento.TabStop = false;
            this.mnIncremento.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Porcentaje;
            this.mnIncremento.Valor = null;
            this.mnIncremento.Leave += new System.EventHandler(this.mnCampo_Leave);
            // 
            // labelMN2
            // 
            this.labelMN2.campoTipoFicherocli = null;
            this.labelMN2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMN2.LlaveEtiexcel = null;
            this.labelMN2.LlaveIni = null;
            this.labelMN2.Location = new System.Drawing.Point(227, 0);
            this.labelMN2.Margin = new System.Windows.Forms.Padding(0);
            this.labelMN2.Name = "labelMN2";
            this.labelMN2.SeccionIni = null;
            this.labelMN2.Size = new System.Drawing.Size(14, 46);
            this.labelMN2.TabIndex = 5;
            this.labelMN2.TablaEtiexcel = null;
            this.labelMN2.Text = "\r\n-";
            this.labelMN2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // mnReduccion
            // 
            this.mnReduccion.AutoHideBorder = false;
            this.mnReduccion.BackColor = System.Drawing.SystemColors.Window;
            this.mnReduccion.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnReduccion.ColumnasQueOcupa = 0;
            this.mnReduccion.Etiqueta = "Reducción";
            this.mnReduccion.FilasQueOcupa = 0;
            this.mnReduccion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnReduccion.Location = new System.Drawing.Point(241, 3);
            this.mnReduccion.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.mnReduccion.MaxLength = 0;
            this.mnReduccion.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnReduccion.Name = "mnReduccion";
            this.mnReduccion.Size = new System.Drawing.Size(80, 46);
            this.mnReduccion.SoloLectura = true;
            this.mnReduccion.TabIndex = 6;
            this.mnReduccion.TabStop = false;
            this.mnReduccion.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Porcentaje;
            this.mnReduccion.Valor = null;
            this.mnReduccion.Leave += new System.EventHandler(this.mnCampo_Leave);
            // 
            // labelMN3
            // 
            this.labelMN3.campoTipoFicherocli = null;
            this.labelMN3.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMN3.LlaveEtiexcel = null;
            this.labelMN3.LlaveIni = null;
            this.labelMN3.Location = new System.Drawing.Point(321, 3);
            this.labelMN3.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.labelMN3.Name = "labelMN3";
            this.labelMN3.SeccionIni = null;
            this.labelMN3.Size = new System.Drawing.Size(22, 46);
            this.labelMN3.TabIndex = 7;
            this.labelMN3.TablaEtiexcel = null;
            this.labelMN3.Text = "\r\n±(";
            this.labelMN3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // mnTabla
            // 
            this.mnTabla.AutoHideBorder = false;
            this.mnTabla.BackColor = System.Drawing.SystemColors.Window;
            this.mnTabla.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnTabla.ColumnasQueOcupa = 0;
            this.mnTabla.Etiqueta = "Tabla";
            this.mnTabla.FilasQueOcupa = 0;
            this.mnTabla.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnTabla.Location = new System.Drawing.Point(343, 3);
            this.mnTabla.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.mnTabla.MaxLength = 0;
            this.mnTabla.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnTabla.MNToolTip = this.toolTip1;
            this.mnTabla.Name = "mnTabla";
            this.mnTabla.Size = new System.Drawing.Size(181, 46);
            this.mnTabla.SoloLectura = true;
            this.mnTabla.TabIndex = 8;
            this.mnTabla.TabStop = false;
            this.mnTabla.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnTabla.Valor = "";
            // 
            // labelMN4
            // 
            this.labelMN4.campoTipoFicherocli = null;
            this.labelMN4.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMN4.LlaveEtiexcel = null;
            this.labelMN4.LlaveIni = null;
            this.labelMN4.Location = new System.Drawing.Point(524, 3);
            this.labelMN4.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.labelMN4.Name = "labelMN4";
            this.labelMN4.SeccionIni = null;
            this.labelMN4.Size = new System.Drawing.Size(22, 46);
            this.labelMN4.TabIndex = 15;
            this.labelMN4.TablaEtiexcel = null;
            this.labelMN4.Text = "\r\n)x";
            this.labelMN4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // mnPorcen
            // 
            this.mnPorcen.AutoHideBorder = false;
            this.mnPorcen.BackColor = System.Drawing.SystemColors.Window;
            this.mnPorcen.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnPorcen.ColumnasQueOcupa = 0;
            this.mnPorcen.Etiqueta = "    %";
            this.mnPorcen.FilasQueOcupa = 0;
            this.mnPorcen.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnPorcen.Location = new System.Drawing.Point(546, 3);
            this.mnPorcen.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.mnPorcen.MaxLength = 0;
            this.mnPorcen.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnPorcen.MNToolTip = this.toolTip1;
            this.mnPorcen.Name = "mnPorcen";
            this.mnPorcen.Size = new System.Drawing.Size(41, 46);
            this.mnPorcen.SoloLectura = true;
            this.mnPorcen.TabIndex = 10;
            this.mnPorcen.TabStop = false;
            this.mnPorcen.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Porcentaje;
            this.mnPorcen.Valor = null;
            this.mnPorcen.Leave += new System.EventHandler(this.mnCampo_Leave);
            // 
            // mnMinimo
            // 
            this.mnMinimo.AutoHideBorder = false;
            this.mnMinimo.BackColor = System.Drawing.SystemColors.Window;
            this.mnMinimo.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnMinimo.ColumnasQueOcupa = 0;
            this.mnMinimo.Decimales = 2;
            this.mnMinimo.Etiqueta = "Importe Mínimo";
            this.mnMinimo.FilasQueOcupa = 0;
            this.mnMinimo.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnMinimo.Location = new System.Drawing.Point(593, 3);
            this.mnMinimo.MaxLength = 0;
            this.mnMinimo.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnMinimo.Name = "mnMinimo";
            this.mnMinimo.Size = new System.Drawing.Size(96, 46);
            this.mnMinimo.SoloLectura = true;
            this.mnMinimo.TabIndex = 12;
            this.mnMinimo.TabStop = false;
            this.mnMinimo.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Decimal;
            this.mnMinimo.Valor = "";
            // 
            // mnMaximo
            // 
            this.mnMaximo.AutoHideBorder = false;
            this.mnMaximo.BackColor = System.Drawing.SystemColors.Window;
            this.mnMaximo.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnMaximo.ColumnasQueOcupa = 0;
            this.mnMaximo.Decimales = 2;
            this.mnMaximo.Etiqueta = "Importe Máximo";
            this.mnMaximo.FilasQueOcupa = 0;
            this.mnMaximo.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnMaximo.Location = new System.Drawing.Point(695, 3);
            this.mnMaximo.MaxLength = 0;
            this.mnMaximo.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnMaximo.Name = "mnMaximo";
            this.mnMaximo.Size = new System.Drawing.Size(96, 46);
            this.mnMaximo.SoloLectura = true;
            this.mnMaximo.TabIndex = 14;
            this.mnMaximo.TabStop = false;
            this.mnMaximo.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Decimal;
            this.mnMaximo.Valor = "";
            // 
            // pnlBotones
            // 
            this.pnlBotones.BackColor = System.Drawing.Color.White;
            this.pnlBotones.BorderColor = System.Drawing.Color.LightGray;
            this.pnlBotones.Controls.Add(this.btnConceptos);
            this.pnlBotones.Controls.Add(this.btnSeguir);
            this.pnlBotones.Controls.Add(this.btnCancelar);
            this.pnlBotones.Controls.Add(this.btnAceptar);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBotones.Location = new System.Drawing.Point(0, 0);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.OcultarBorde = true;
            this.pnlBotones.Size = new System.Drawing.Size(824, 50);
            this.pnlBotones.TabIndex = 0;
            // 
            // btnConceptos
            // 
            this.btnConceptos.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnConceptos.FlatAppearance.BorderSize = 0;
            this.btnConceptos.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnConceptos.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnConceptos.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConceptos.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnConceptos.ForeColor = System.Drawing.Color.White;
            this.btnConceptos.Location = new System.Drawing.Point(722, 3);
            this.btnConceptos.Name = "btnConceptos";
            this.btnConceptos.Size = new System.Drawing.Size(90, 40);
            this.btnConceptos.TabIndex = 5;
            this.btnConceptos.Text = "C&onceptos grabados";
            this.btnConceptos.UseVisualStyleBackColor = false;
            this.btnConceptos.Click += new System.EventHandler(this.btnVerConceptos_Click);
            // 
            // btnSeguir
            // 
            this.btnSeguir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSeguir.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnSeguir.FlatAppearance.BorderSize = 0;
            this.btnSeguir.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnSeguir.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnSeguir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSeguir.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSeguir.ForeColor = System.Drawing.Color.White;
            this.btnSeguir.Location = new System.Drawing.Point(12, 3);
            this.btnSeguir.Name = "btnSeguir";
            this.btnSeguir.Size = new System.Drawing.Size(90, 40);
            this.btnSeguir.TabIndex = 2;
            this.btnSeguir.Text = "&Grabar y seguir";
            this.btnSeguir.UseVisualStyleBackColor = false;
            this.btnSeguir.Click += new System.EventHandler(this.btnSeguir_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnCancelar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = System.Drawing.Color.White;
            this.btnCancelar.Location = new System.Drawing.Point(417, 3);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 4;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = false;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // btnAceptar
            // 
            this.btnAceptar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnAceptar.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnAceptar.FlatAppearance.BorderSize = 0;
            this.btnAceptar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnAceptar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnAceptar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAceptar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAceptar.ForeColor = System.Drawing.Color.White;
            this.btnAceptar.Location = new System.Drawing.Point(317, 3);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 3;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = false;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // frmSelArancel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.cerrarConEscape = true;
            this.ClientSize = new System.Drawing.Size(824, 299);
            this.Controls.Add(this.splitPrincipal);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSelArancel";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Cálculo de Aranceles";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSelArancel_FormClosing);
            this.splitPrincipal.Panel1.ResumeLayout(false);
            this.splitPrincipal.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitPrincipal)).EndInit();
            this.splitPrincipal.ResumeLayout(false);
            this.mnPanel2.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowDescripcion.ResumeLayout(false);
            this.pnlDescripcion.ResumeLayout(false);
            this.pnlDescripcion.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.flowChecks.ResumeLayout(false);
            this.flowArticulo.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.flowInferior.ResumeLayout(false);
            this.pnlBotones.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
