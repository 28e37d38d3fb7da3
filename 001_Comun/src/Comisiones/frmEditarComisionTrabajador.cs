/*
 * Edits one commission type for a client in a dialog: its name, how it is calculated (a
 * percentage, conditions or, for the other choices, a fixed amount) and whether it applies by
 * element type or to predefined elements, for the element kind given to the constructor. The Load
 * handler wires the combos, whose SelectedIndexChanged handlers resize the form and show the
 * fixed-value, conditions, type multi-select or predefined panels, then fills the fields from the
 * stored record when an id was passed. GuardarComision is the single write path. The conditions
 * and predefined panels need a stored id, so during an alta they save the record early, and Cancel
 * then deletes it.
 */
using Comun.Auxiliar;
using Modelo.Conversores;
using Modelo.Entidades.Generic.UsuX;
using Modelo.Servicios.ServicioComisiones;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using static Controles.IxraLix.AuxMNStyle;
using static Modelo.Conversores.ExtensionMethods;
using static Modelo.Factorias.Servicios.ServicioComisiones;
using static Modelo.Factorias.Servicios.ServicioComun;
using static Modelo.Factorias.Servicios.ServicioHistorial;
using static Modelo.Servicios.ServicioComisiones.ServicioComisiones;

namespace Comun.Comisiones
{
    public partial class frmEditarComisionTrabajador : Controles.IxraLix.LorreVik
    {
        /// <summary>
        /// Items of the apply-by combo, one pair per element kind. Position 0 of each pair means by
        /// type and position 1 means predefined elements, which CambioAplicacionComision and
        /// GuardarComision rely on.
        /// </summary>
        private const string POR_TIPO_OPOR = "Por Tipo de Oportunidad";
        private const string POR_CODIGO_OPOR = "Por Oportunidad Predefinida";
        private const string POR_TIPO_ODONTO = "Por Tipo de Odontograma";
        private const string POR_CODIGO_TRAT = "Por Tratamiento Predefinido";
        private const string POR_TIPO_ACTU = "Por Tipo de Actuación";
        private const string POR_ACTU_PREDEF = "Por Actuación Predefinida";
        private const string COMISION_TIPO = "comisionTipo";

        /// <summary>
        /// Set once by the constructor and shared by every service call; icodcli is passed to the
        /// lookups of already used values and to the predefined panel.
        /// </summary>
        Modelo.Contexto.ContextoUsu contexto;
        int icodcli;
        ServicioComisiones.TipoElementoComision tipoElemento;

        /// <summary>
        /// Id del Registro en la Tabla COMISIONTIPO, si lo hay. Si es null es un alta. Puede haber cambiado si es un Alta
        /// </summary>
        public int? IdTipoComision { get; private set; }
        /// <summary>
        /// Base de la Comisión que se está creando / editando
        /// </summary>
        comisionTipoOpor comision;

        /// <summary>
        /// Ver pnlCondiciones
        /// </summary>
        bool verPnlCondiciones = true;
        /// <summary>
        /// Ver pnlOportunidades
        /// </summary>
        bool verPnlOpor = true;
        /// <summary>
        /// Si ya se han cargado el Tipo o Tratamiento del Odontograma
        /// </summary>
        bool tiposOporCargados;
        /// <summary>
        /// Si es un Alta. Esto se usará para poder cancelar y borrar lo que se haya creado mediante el botón Cancelar
        /// </summary>
        bool esAlta;

        /// <summary>
        /// Only stores its arguments; nothing is read until Load. The element kind is also pushed
        /// into the predefined panel, and a null id marks an alta, which is what lets Cancel delete
        /// a record saved early.
        /// </summary>
        public frmEditarComisionTrabajador(Modelo.Contexto.ContextoUsu contexto, int icodcli, ServicioComisiones.TipoElementoComision tipoElemento, int? idTipoComision = null)
        {
            InitializeComponent();
            this.contexto = contexto;
            this.icodcli = icodcli;
            this.tipoElemento = pnlOporPredefComision1.TipoElemento = tipoElemento;
            this.IdTipoComision = idTipoComision;
            this.esAlta = !idTipoComision.HasValue;
        }
        /// <summary>
        /// The name is the only field checked before the final save.
        /// </summary>
        private Boolean TipoValido()
        {
            return !Cadenas.strVacio(Convert.ToString(mnDescripcionTipo.Valor));
        }
        /// <summary>
        /// Guarda la comision actual. Si es un alta, obtiene el ID
        /// </summary>
        private void GuardarComision(Boolean cerrar = true)
        {
            // Reuses the entity loaded in Load or created by an earlier early save, so repeated
            // saves keep working on one record instead of creating several.
            comision = comision ?? new comisionTipoOpor();

            comision.descripcion = Convert.ToString(mnDescripcionTipo.Valor);
            TipoIndividualComisionOpor tipoComision = TipoComisionSeleccionado();
            comision.tipo = (short)tipoComision;
            // Si se ha cambiado para que sea de tipo Condiciones, se quita el valor fijo
            if (tipoComision != TipoIndividualComisionOpor.Condiciones)
            {
                // A value that does not parse, such as an empty field, is stored as null rather
                // than 0.
                Decimal valor;
                if (Decimal.TryParse(Convert.ToString(mnValorFijo.Valor), out valor))
                    comision.valor = valor;
                else
                    comision.valor = null;
            }
            else
                comision.valor = null;

            // Stores the position in the apply-by combo, not its text: 0 means by type and any
            // higher position means predefined.
            comision.selopor = (short)mnAplicarOpor.CampoCombo.SelectedIndex;
            comision.tipoElemento = (byte)tipoElemento;

            // Once an id exists, including one obtained by an early save during an alta, later
            // saves update that record.
            if (IdTipoComision.HasValue)
                ModificarComisionPorTipoOportunidad(contexto, comision);
            else
            {
                CrearComisionPorTipoOportunidad(contexto, comision);
                // Guardar el ID del registro creado, para orientar las pantallas secundarias
                IdTipoComision = comision.id;
            }
            // Early saves pass false so the form stays open and type selections are not written
            // yet; only the final accept writes them, and only when applying by type.
            if (cerrar)
            {
                if (mnAplicarOpor.CampoCombo.SelectedIndex == 0)
                    GuardarTiposOportunidad(comision.id);
                // Cerrar con resultado Aceptar
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Handlers are attached before SelectedIndex is set to 0, so both handlers can run during
        /// Load and set the initial panels and form height.
        /// </summary>
        private void ConfigurarCombos()
        {
            // Tipo de Comisión
            mnComboTipoComision.CampoCombo.SelectedIndexChanged += CambioTipoComision;
            mnComboTipoComision.CampoCombo.DropDownStyle = ComboBoxStyle.DropDownList;

            AsignarDataSourceComboTiposComision();
            mnComboTipoComision.CampoCombo.SelectedIndex = 0;

            mnComboTipoComision.CampoCombo.Width = mnValorFijo.CampoNumeroNoEntero.Width = 145;

            // Aplicar por
            List<string> tipos = ObtenerTiposAplicacionComision();
            mnAplicarOpor.CampoCombo.AsignarDataSource(tipos);
            mnAplicarOpor.CampoCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            mnAplicarOpor.CampoCombo.SelectedIndexChanged += CambioAplicacionComision;
            mnAplicarOpor.CampoCombo.SelectedIndex = 0;

        }
        /// <summary>
        /// Builds description/value pairs from the TipoIndividualComisionOpor values, sorted by
        /// numeric value, so SelectedValue yields the enum number read by TipoComisionSeleccionado.
        /// </summary>
        private void AsignarDataSourceComboTiposComision()
        {
            Dictionary<string, int> coleccionValores = new Dictionary<string, int>();
            foreach (TipoIndividualComisionOpor tipo in Enum.GetValues(typeof(TipoIndividualComisionOpor)))
            {
                // No mostrar Condiciones para Odontogramas ni Actuaciones
                if ((tipoElemento == TipoElementoComision.Odontograma || tipoElemento == TipoElementoComision.Actuacion) &&
                    tipo == TipoIndividualComisionOpor.Condiciones)
                    continue;
                // Dictionary.Add throws if two listed enum values share one description.
                coleccionValores.Add(tipo.ToDescription(), (int)tipo);
            }

            mnComboTipoComision.CampoCombo.DisplayMember = "Description";
            mnComboTipoComision.CampoCombo.ValueMember = "Value";
            mnComboTipoComision.CampoCombo.DataSource = coleccionValores.Select(value => new { Description = value.Key, value.Value }).OrderBy(item => item.Value).ToList();
        }
        /// <summary>
        /// Returns null for any element kind other than the three handled here.
        /// </summary>
        private List<string> ObtenerTiposAplicacionComision()
        {
            switch (tipoElemento)
            {
                case ServicioComisiones.TipoElementoComision.Oportunidad:
                    return new List<string> { POR_TIPO_OPOR, POR_CODIGO_OPOR };
                case ServicioComisiones.TipoElementoComision.Odontograma:
                    return new List<string> { POR_TIPO_ODONTO, POR_CODIGO_TRAT };
                case ServicioComisiones.TipoElementoComision.Actuacion:
                    return new List<string> { POR_TIPO_ACTU, POR_ACTU_PREDEF };
                default:
                    return null;
            }
        }
        private void ConfigurarPorTipoElemento()
        {
            // Uses the enum member name as it is, for example Actuacion, inside the label text.
            lblPunto4.Text = string.Format("4 - Indica a qué {0} se aplicará por defecto este tipo de Comisión", tipoElemento.ToString());
        }
        /// <summary>
        /// Hiding only toggles visibility and keeps the checked items, so switching the apply-by
        /// combo back and forth does not lose them.
        /// </summary>
        private void ConfigurarComboDescripcionTipos(Boolean mostrar)
        {
            mnTiposOportunidad.Visible = mostrar;
            // Sólo se cargarán una vez, pq si se guardan se generan nuevos registros,
            // (Si se quita y cancela sería complicado saber si había algo seleccionado antes)
            if (!mostrar)
                return;
            if (tiposOporCargados)
                return;

            List<string> lstTodosValores = new List<string>();
            List<string> lstValoresActuales = null;

            if (tipoElemento == ServicioComisiones.TipoElementoComision.Oportunidad || tipoElemento == ServicioComisiones.TipoElementoComision.Odontograma)
            {
                // Oportunidad reads column tipo of oporcli; Odontograma reads tipoOdontograma of
                // segodont.
                string nombreTabla = tipoElemento == ServicioComisiones.TipoElementoComision.Oportunidad ? "oporcli" : "segodont";
                string camposDevuelve = tipoElemento == ServicioComisiones.TipoElementoComision.Oportunidad ? "tipo" : "tipoOdontograma";
                // Se buscan en su tabla todos los valores desde el principio del Sistema
                DataTable dtValores = obtenerDatosComboValores(contexto.instancia, nombreTabla, camposDevuelve, false, true);

                if (tipoElemento == ServicioComisiones.TipoElementoComision.Oportunidad)
                    lstValoresActuales = ObtenerTiposOportunidadDeComisionesCliente(contexto, icodcli, IdTipoComision);
                else
                    lstValoresActuales = ObtenerTiposOdontogramaDeComisionesCliente(contexto, icodcli, IdTipoComision);

                // Empty values are skipped; the remaining strings become the candidate items.
                foreach (DataRow dr in dtValores.Rows)
                {
                    string valor = Convert.ToString(dr["valor"]);
                    if (!Cadenas.strVacio(valor))
                        lstTodosValores.Add(valor);
                }
            }
            else if (tipoElemento == ServicioComisiones.TipoElementoComision.Actuacion)
            {
                lstTodosValores = obtenerTiposActuacion(contexto.instancia, contexto.configuracion);
                lstValoresActuales = ObtenerTiposActuacionDeComisionesCliente(contexto, icodcli, IdTipoComision);
            }

            // Se eliminan todos los valores ya utilizados
            if (lstValoresActuales != null)
            {
                // List.Remove drops only the first equal entry, and values not present are
                // ignored.
                foreach (string valor in lstValoresActuales)
                    lstTodosValores.Remove(valor);
            }
            mnTiposOportunidad.CampoComboSeleccionMultiple.AsignarDataSource(lstTodosValores);
            tiposOporCargados = true;
        }
        /// <summary>
        /// Runs after ConfigurarCombos has set the apply-by combo to 0, which fires
        /// CambioAplicacionComision and fills the multi-select items this method checks.
        /// </summary>
        private void CargarTiposOporSeleccionados()
        {
            if (!IdTipoComision.HasValue) // No debería estar vacío nunca
                return;
            DataTable tabla = null;
            if (tipoElemento == ServicioComisiones.TipoElementoComision.Oportunidad)
                tabla = ObtenerSeleccionComisionTipoOportunidad(contexto.instancia, contexto.numEmpresa, IdTipoComision.Value);
            else if (tipoElemento == ServicioComisiones.TipoElementoComision.Odontograma)
                tabla = ObtenerSeleccionComisionTipoOdontograma(contexto.instancia, contexto.numEmpresa, IdTipoComision.Value);
            else if (tipoElemento == ServicioComisiones.TipoElementoComision.Actuacion)
                tabla = ObtenerSeleccionComisionTipoActuacion(contexto.instancia, contexto.numEmpresa, IdTipoComision.Value);
            // Only set for the three handled element kinds; rows whose tipo is not among the
            // loaded items are skipped.
            if (tabla != null)
            {
                foreach (DataRow dr in tabla.Rows)
                {
                    string tipo = Convert.ToString(dr["tipo"]);
                    // Evitar error si no existe
                    if (mnTiposOportunidad.CampoComboSeleccionMultiple.Properties.Items.Contains(tipo))
                        mnTiposOportunidad.CampoComboSeleccionMultiple.Properties.Items[tipo].CheckState = CheckState.Checked;
                }
            }
        }
        /// <summary>
        /// Sends every item with its checked state, so unchecked items are passed as false as well;
        /// the service for the element kind decides what to store.
        /// </summary>
        private void GuardarTiposOportunidad(Int32 idComisionTipo)
        {
            foreach (DevExpress.XtraEditors.Controls.CheckedListBoxItem elemento in mnTiposOportunidad.CampoComboSeleccionMultiple.Properties.Items)
            {
                string tipo = Convert.ToString(elemento.Value);
                bool check = elemento.CheckState == CheckState.Checked;
                if (tipoElemento == ServicioComisiones.TipoElementoComision.Oportunidad)
                    GuardarSeleccionComisionTipoOportunidad(contexto, idComisionTipo, tipo, check);
                else if (tipoElemento == ServicioComisiones.TipoElementoComision.Odontograma)
                    GuardarSeleccionComisionTipoOdontograma(contexto, idComisionTipo, tipo, check);
                else if (tipoElemento == ServicioComisiones.TipoElementoComision.Actuacion)
                    GuardarSeleccionComisionTipoActuacion(contexto, idComisionTipo, tipo, check);
            }
        }
        /// <summary>
        /// Resizes first, keeping the current conditions state, then, only when showing, loads the
        /// predefined panel for the stored id.
        /// </summary>
        private void ConfigurarOporPredefinidas(Boolean mostrar)
        {
            SetAltoForm(verPnlCondiciones, mostrar);
            if (!mostrar)
                return;
            // Se Guarda, ya que se van a buscar los Tipos inmediatamente y es necesario que esté guardado algo
            if (!IdTipoComision.HasValue)  // Se hará la primera vez que se meta el Id
            {
                GuardarComision(false);
                IdTipoComision = comision.id;
            }
            pnlOporPredefComision1.CargarDatos(contexto, IdTipoComision.Value, icodcli);
        }
        /// <summary>
        /// SelectedValue holds the enum number from the data source built in
        /// AsignarDataSourceComboTiposComision.
        /// </summary>
        private TipoIndividualComisionOpor TipoComisionSeleccionado()
        {
            int tipo = Convert.ToInt32(mnComboTipoComision.CampoCombo.SelectedValue);
            return (TipoIndividualComisionOpor)tipo;
        }
        /// <summary>
        /// Runs each time Condiciones is chosen, reloading the conditions panel for the current id.
        /// </summary>
        private void CargarDatosCondiciones()
        {
            // Se Guarda, ya que se van a buscar los Tipos inmediatamente y es necesario que esté guardado algo
            if (!IdTipoComision.HasValue)  // Se hará la primera vez que se meta el Id
            {
                GuardarComision(false);
                IdTipoComision = comision.id;
            }
            pnlCondicionesTipo.CargarDatos(contexto, IdTipoComision.Value);
        }
        /// <summary>
        /// Both flags start true, so the first call with false hides a panel and shrinks the form.
        /// Switching conditions swaps pnlCondiciones (221 high) for pnlValorFijo (60): +161 when
        /// showing conditions, -161 back. Toggling the predefined panel adds or removes its 220.
        /// </summary>
        public void SetAltoForm(Boolean verCondiciones, Boolean verPredefinidas)
        {
            int incremento = 0;
            if (verPnlCondiciones != verCondiciones)
            {
                verPnlCondiciones = !verPnlCondiciones;
                pnlValorFijo.Visible = !verPnlCondiciones;
                pnlCondiciones.Visible = verPnlCondiciones;
                incremento += (verPnlCondiciones ? 1 : -1) * (pnlCondiciones.Height - pnlValorFijo.Height);
            }
            if (verPnlOpor != verPredefinidas)
            {
                verPnlOpor = !verPnlOpor;
                pnlOporPredefComision1.Visible = verPnlOpor;
                incremento += (verPnlOpor ? 1 : -1) * pnlOporPredefComision1.Height;
            }
            if (incremento != 0)
            {
                var tam = Size;
                // Pinning the minimum and maximum to the new size keeps the dialog at exactly that
                // height.
                MinimumSize = MaximumSize = Size = new System.Drawing.Size(tam.Width, tam.Height + incremento);
            }
        }
        private void frmComisionTipoOpor_Load(object sender, EventArgs e)
        {
            // Por si acaso se han creado sin tener inicializado el Servicio, por tema de las Guias
            InicializarCondicionesComisionesOportunidad(contexto);

            ConfigurarCombos();

            ConfigurarPorTipoElemento();

            if (IdTipoComision.HasValue) // Modificación
            {
                // If the record is not found, the id is cleared so the title reads Alta and a
                // later save creates a new record.
                comisionTipoOpor com = BuscarComisionPorTipoOportunidad(contexto, IdTipoComision.Value);
                if (com != null)
                {
                    comision = com;
                    mnDescripcionTipo.Valor = com.descripcion;
                    // The stored tipo is applied as a list position. Setting this and selopor
                    // fires the change handlers when the position differs from the current one.
                    mnComboTipoComision.CampoCombo.SelectedIndex = com.tipo;
                    mnValorFijo.Valor = com.valor;
                    mnAplicarOpor.CampoCombo.SelectedIndex = com.selopor;
                    // Sólo se cargan los valores seleccionados la primera vez, no cuando se cambia de condiciones,etc...
                    if (com.selopor == 0)
                        CargarTiposOporSeleccionados();
                }
                else
                    IdTipoComision = null;
            }
            // Prefixes the designer title with the mode.
            this.Text = (IdTipoComision.HasValue ? "Modificación " : "Alta ") + this.Text;
            CenterToScreen();

            // Moves the accept and cancel buttons into a toolbar above the fields when the
            // application is configured that way.
            if (AppContext.AppContext.BotoneraArriba)
            {
                CrearBotoneraSuperior(pnlSuperior, new Control[] { btnAceptar, btnCancelar }, null, false, null, pnlBotones);
            }
        }
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // A blank name keeps the dialog open with a message, and nothing is saved.
            if (!TipoValido())
            {
                MessageBoxHelper.ShowInfo("Escribe un nombre para el tipo de comisión");
                return;
            }
            GuardarComision(true);
        }
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            // The designer gives this button DialogResult.Cancel, so the form closes. For an alta
            // whose record was already saved early, the record is deleted so cancelling leaves
            // nothing stored.
            if (esAlta && IdTipoComision.HasValue)
                BorrarComisionPorTipoOportunidad(contexto, IdTipoComision.Value);
        }

        /// <summary>
        /// Percentage and every choice other than Condiciones show the value field with a matching
        /// label. Condiciones shows the conditions panel and may save the record to get an id.
        /// </summary>
        private void CambioTipoComision(object sender, EventArgs e)
        {
            TipoIndividualComisionOpor tipoSeleccionado = TipoComisionSeleccionado();
            switch (tipoSeleccionado)
            {
                case TipoIndividualComisionOpor.Porcentaje:
                    mnValorFijo.Etiqueta = "3 - Indica el Porcentaje de Comisión";
                    SetAltoForm(false, verPnlOpor);
                    break;
                case TipoIndividualComisionOpor.Condiciones:
                    label1.Text = "3 - Indica las Condiciones a aplicar";
                    SetAltoForm(true, verPnlOpor);
                    CargarDatosCondiciones();
                    break;
                default:
                    mnValorFijo.Etiqueta = "3 - Indica el Importe Fijo de Comisión";
                    SetAltoForm(false, verPnlOpor);
                    break;
            }
        }
        /// <summary>
        /// Position 0 (by type) shows the multi-select of types, and any later position shows the
        /// predefined panel, which may save the record early. The three element kinds take the same
        /// path; any other kind changes nothing.
        /// </summary>
        private void CambioAplicacionComision(object sender, EventArgs e)
        {
            int tipo = mnAplicarOpor.CampoCombo.SelectedIndex;
            if (tipoElemento == ServicioComisiones.TipoElementoComision.Oportunidad)
            {
                ConfigurarComboDescripcionTipos(tipo == 0);
                ConfigurarOporPredefinidas(tipo > 0);
            }
            else if (tipoElemento == ServicioComisiones.TipoElementoComision.Odontograma)
            {
                ConfigurarComboDescripcionTipos(tipo == 0);
                ConfigurarOporPredefinidas(tipo > 0);
            }
            else if (tipoElemento == ServicioComisiones.TipoElementoComision.Actuacion)
            {
                ConfigurarComboDescripcionTipos(tipo == 0);
                ConfigurarOporPredefinidas(tipo > 0);
            }
        }
    }
}
