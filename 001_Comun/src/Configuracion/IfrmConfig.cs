/*
 * Runs a two-list chooser dialog where items move between an "available" list and a "selected"
 * ordered list, for subclasses that supply the data through virtual hooks. The Load handler calls
 * CargarDatos, then copies the public Disponibles and Seleccionados lists into the two list boxes.
 * Every button handler changes the list boxes first and then calls ReasignarListas, which copies
 * their contents back into those lists and sets cambiosRealizados. Subclasses can restrict
 * reordering through PermitirReordenarColumna and reserve a trailing slot with
 * TieneAñadidaColumnaUltimaPosicion. Saving happens in GuardarDatos, which the accept button runs
 * before closing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Comun.AppContext;
using Comun.Auxiliar;
using Comun.Properties;
using Controles.IxraLix;
using Modelo.Entidades;

namespace Comun.Configuracion
{
    #region Formulario base Configuración

    public partial class IfrmConfig : LorreVik
    {
        /// <summary>
        /// Selects which wording ConfiguraIdioma applies to labels, title and tooltips;
        /// SinConfiguracion leaves the designer texts untouched.
        /// </summary>
        public enum TipoConfig
        {
            SinConfiguracion,
            Campos,
            Indicadores,
            Pestanyas,
            CamposObligatorios
        }

        /// <summary>
        /// Kind of move passed to the reorder hooks; the list-level helpers only act on Subir and
        /// Bajar.
        /// </summary>
        public enum TipoMovimiento
        {
            Subir,
            Bajar,
            Añadir,
            Quitar
        }

        private TipoConfig m_tcTipoConfiguracion = TipoConfig.SinConfiguracion;

        private string m_szNombreGenero = "o";
        private string m_szNombrePlural = "";
        private string m_szNombreSingular = "";

        /// <summary>
        ///     Permite abrir una ventana de configuración externa, por ejemplo, para pestañas personalizadas.
        /// </summary>
        [DefaultValue(false)]
        [Description(
            @"Permite abrir una ventana de configuración externa, por ejemplo, para pestañas personalizadas.")]
        public bool MostrarBtnConfiguracionAdicional
        {
            // Only a setter exists, so callers can show or hide the extra-configuration button but
            // cannot read its state back.
            set { btnConfigAdicional.Visible = value; }
        }

        [DefaultValue(TipoConfig.SinConfiguracion)]
        public TipoConfig TipoConfiguracion
        {
            // Setting the type immediately rewrites labels, title and tooltips, so it must be set
            // after InitializeComponent has created the controls.
            set
            {
                m_tcTipoConfiguracion = value;
                ConfiguraIdioma();
            }
        }

        private void ConfiguraIdioma()
        {
            // Each known type fills the three wording fields; SinConfiguracion returns before any
            // text is changed.
            switch (m_tcTipoConfiguracion)
            {
                case TipoConfig.Campos:
                    m_szNombreGenero = "o";
                    m_szNombrePlural = IDM_CAMPOS;
                    m_szNombreSingular = IDM_CAMPO;
                    break;
                case TipoConfig.Indicadores:
                    m_szNombreGenero = "o";
                    m_szNombrePlural = IDM_INDICADORES;
                    m_szNombreSingular = IDM_INDICADOR;
                    break;
                case TipoConfig.Pestanyas:
                    m_szNombreGenero = "a";
                    m_szNombrePlural = IDM_PESTANYAS;
                    m_szNombreSingular = IDM_PESTANYA;
                    break;
                case TipoConfig.CamposObligatorios:
                    m_szNombreGenero = "o";
                    m_szNombrePlural = IDM_CAMPOS_OBLIGATORIOS;
                    m_szNombreSingular = IDM_CAMPO_OBLIGATORIO;
                    break;
                case TipoConfig.SinConfiguracion:
                    return;
            }

            // For Campos this yields "Campos disponibles", "Campos visibles" and the title
            // "Seleccionar campos".
            lblDisponibles.Text = $"{m_szNombrePlural} disponibles";
            lblSeleccionadas.Text = $"{m_szNombrePlural} visibles";
            Text = $"Seleccionar {m_szNombrePlural.ToLower()}";

            // Ahora rellanamos los tooltips de los botones
            ToolTip toolTip = new ToolTip();
            toolTip.SetToolTip(btnSubir, IDM_SUBIR);
            toolTip.SetToolTip(btnBajar, IDM_BAJAR);

            toolTip.SetToolTip(btnDer, $"Añadir {m_szNombreSingular.ToLower()}");
            toolTip.SetToolTip(btnIzq, $"Quitar {m_szNombreSingular.ToLower()}");

            toolTip.SetToolTip(btnDerTodos, $"Añadir tod{m_szNombreGenero}s l{m_szNombreGenero}s {m_szNombrePlural}");
            toolTip.SetToolTip(btnIzqTodos, $"Quitar tod{m_szNombreGenero}s l{m_szNombreGenero}s {m_szNombrePlural}");
        }


        public bool OcultarBotonesTodos
        {
            // One flag hides both move-all buttons together; false shows them again.
            set { btnIzqTodos.Visible = btnDerTodos.Visible = !value; }
        }


        public bool OcultarBotonesOrdenar
        {
            set
            {
                var botonOrdAlfabDisp = btnOrdAlfabDisp;
                var botonOrdAlfabSel = btnOrdAlfabSel;

                // The up/down buttons and both sort buttons share the same visibility, the inverse
                // of the flag.
                var visible = btnSubir.Visible = btnBajar.Visible = !value;
                botonOrdAlfabSel.Visible = botonOrdAlfabDisp.Visible = visible;

                // When hiding, both lists grow down to where the sort buttons ended: with the
                // designer layout the list bottom is 45+251=296 and the button bottom is
                // 301+23=324, so both heights become 251+28=279. Setting false afterwards does not
                // shrink them back.
                if (value)
                {
                    var lbSel = lbxSeleccionadas;
                    var lbDis = lbxDisponibles;
                    lbSel.Height = lbDis.Height = lbDis.Height + (btnOrdAlfabDisp.Bottom - lbxDisponibles.Bottom);
                }
            }
        }

        public const string IDM_SUBIR = "Subir";
        public const string IDM_BAJAR = "Bajar";
        public const string IDM_CAMPOS_OBLIGATORIOS = "Campos obligatorios";
        public const string IDM_CAMPO_OBLIGATORIO = "Campo obligatorio";
        public const string IDM_CAMPOS = "Campos";
        public const string IDM_CAMPO = "Campo";
        public const string IDM_INDICADORES = "Indicadores";
        public const string IDM_INDICADOR = "Indicador";
        public const string IDM_PESTANYAS = "Pestañas";
        public const string IDM_PESTANYA = "Pestaña";
        public const string MOVIMIENTO_NO_PERMITIDO = "El movimiento seleccionado no esta permitido";
        /// <summary>
        /// Vertical pixels that pnlprincipal is shifted down when SubirBotonera moves the buttons
        /// to the top.
        /// </summary>
        private const int HEIGHT_BOTONERA_SUPERIOR = 37;
        #region Constructores

        /// <summary>
        /// Becomes true only after the Load handler has filled the list boxes; RecargarDatos checks
        /// it so that data is not added to the boxes twice.
        /// </summary>
        private bool loadCargado = false;

        /// <summary>
        /// Set by ReasignarListas after any change made through the dialog; the class never resets
        /// it.
        /// </summary>
        public bool cambiosRealizados = false;

        /// <summary>
        ///     Lista con los campos disponibles
        /// </summary>
        public List<object> Disponibles { get; set; } = new List<object>();

        /// <summary>
        ///     Lista con los campos visibles
        /// </summary>
        public List<object> Seleccionados { get; set; } = new List<object>();

        /// <summary>
        /// Returns null when nothing is selected in the visible list.
        /// </summary>
        public object ItemSelecionado => lbxSeleccionadas.SelectedItem;

        public object ItemDisponible => lbxDisponibles.SelectedItem;

        /// <summary>
        ///     Constructor padre de todos los hijos de la configuración
        /// </summary>
        /// <param name="valueMember"></param>
        /// <param name="displayMember"></param>
        protected IfrmConfig(string valueMember, string displayMember)
        {
            // Inicializa la ventana
            InitializeComponent();

            // Asigna los items a cada uno de los listBox que aparecerán en la ventana de configuración
            lbxSeleccionadas.DisplayMember = lbxDisponibles.DisplayMember = displayMember;
            // Both list boxes share the same members so an item shows the same way and keeps its
            // value on either side.
            lbxSeleccionadas.ValueMember = lbxDisponibles.ValueMember = valueMember;
        }

        /// <summary>
        /// Leaves DisplayMember and ValueMember unset, so items are shown with their ToString text.
        /// </summary>
        protected IfrmConfig()
        {
            // Inicializa la ventana
            InitializeComponent();
        }

        #endregion

        #region Funciones

        #region Virtuales

        /// <summary>
        /// Called by the accept handler right before Close; the base version saves nothing.
        /// </summary>
        public virtual void GuardarDatos()
        {
        }

        /// <summary>
        /// Called by the Load handler before RellenarListas, so subclasses fill Disponibles and
        /// Seleccionados here.
        /// </summary>
        public virtual void CargarDatos()
        {
        }

        public virtual void AbrirConfiguracion()
        {
        }

        public virtual void VistaPrevia()
        {
        }
        public virtual void CopiarEnlace()
        {
        }

        /// <summary>
        /// Does nothing when no available item is selected; subclasses may override to change what
        /// the right-arrow button and double-click move.
        /// </summary>
        internal virtual void MoverBotonDerecha()
        {
            if (lbxDisponibles.SelectedItem == null) return;
            MoverDerecha(lbxDisponibles.SelectedItem);
        }

        internal virtual void MoverBotonIzquierda()
        {
            if (lbxSeleccionadas.SelectedItem == null) return;
            MoverIzquierda(lbxSeleccionadas.SelectedItem);
        }

        /// <summary>
        /// When a subclass returns true, the last entry of the selected list is treated as reserved
        /// and newly added items are inserted just before it.
        /// </summary>
        internal virtual bool TieneAñadidaColumnaUltimaPosicion()
        {
            return false;
        }

        /// <summary>
        /// Default allows every move and asks for no message; when an override returns false,
        /// mostrarMensaje decides whether the "not allowed" notice is shown.
        /// </summary>
        internal virtual bool PermitirReordenarColumna(object item, TipoMovimiento tipoMovimiento, bool esUltimoCampo,
            out bool mostrarMensaje)
        {
            mostrarMensaje = false;
            return true;
        }

        /// <summary>
        /// Called after a successful up or down move; callers ignore the returned value.
        /// </summary>
        internal virtual bool FinalizadoReordenarColumna(object item, TipoMovimiento tipoMovimiento)
        {
            return true;
        }

        #endregion

        #region Funciones principales

        private void MoverDerecha(object item, bool forzarSeleccionar = true, bool forzarFoco = true)
        {
            // Remove is done first, so the item is never in both lists at once.
            lbxDisponibles.Items.Remove(item);

            // Fixed fields always go to the top of the selected list, ahead of every other item.
            if (SiEsCampoYEsCampoFijo(item))
            {
                lbxSeleccionadas.Items.Insert(0, item);
                if (forzarSeleccionar) lbxSeleccionadas.SelectedIndex = 0;
            }
            else
            {
                if (TieneAñadidaColumnaUltimaPosicion())
                {
                    // Inserts in front of the reserved last entry: with 5 items the new one goes
                    // to index 4, the count becomes 6 and Count-2 selects index 4. This relies on
                    // the list already holding that reserved item.
                    lbxSeleccionadas.Items.Insert(lbxSeleccionadas.Items.Count - 1, item);
                    if (forzarSeleccionar) lbxSeleccionadas.SelectedIndex = lbxSeleccionadas.Items.Count - 2;
                }
                else
                {
                    lbxSeleccionadas.Items.Add(item);
                    if (forzarSeleccionar) lbxSeleccionadas.SelectedIndex = lbxSeleccionadas.Items.Count - 1;
                }
            }

            if (forzarFoco) lbxSeleccionadas.Focus();
        }

        private void MoverIzquierda(object item, bool forzarSeleccionar = true, bool forzarFoco = true)
        {
            lbxSeleccionadas.Items.Remove(item);


            // Fixed fields are placed first in the available list as well; the rest are appended,
            // where the designer's Sorted setting on that list box can place them elsewhere.
            if (SiEsCampoYEsCampoFijo(item))
            {
                lbxDisponibles.Items.Insert(0, item);
                if (forzarSeleccionar) lbxDisponibles.SelectedIndex = 0;
            }
            else
            {
                lbxDisponibles.Items.Add(item);
                if (forzarSeleccionar) lbxDisponibles.SelectedIndex = lbxDisponibles.Items.Count - 1;
            }

            if (forzarFoco) lbxDisponibles.Focus();
        }

        private void Subir(object item, bool forzarSeleccionar = true)
        {
            // IndexOf returns -1 for an absent item and 0 for the first one; both cases are left
            // unchanged.
            var indice = lbxSeleccionadas.Items.IndexOf(item);
            if (indice > 0)
            {
                OrdenarAIndice(item, indice - 1, forzarSeleccionar);
            }
        }

        private void Bajar(object item, bool forzarSeleccionar = true)
        {
            var indice = lbxSeleccionadas.Items.IndexOf(item);
            // The last item and absent items (-1) are not moved down.
            if (indice >= 0 && indice < lbxSeleccionadas.Items.Count - 1)
            {
                OrdenarAIndice(item, indice + 1, forzarSeleccionar);
            }
        }

        private void OrdenarAIndice(object item, int indice, bool forzarSeleccionar = true)
        {
            // The index is checked against the count before removal, so moving to the last index
            // still works: [A,B,C] with A to 2 removes A to give [B,C], then inserts at 2 to give
            // [B,C,A].
            if (!lbxSeleccionadas.Items.Contains(item)) return;
            if (indice < 0 || indice >= lbxSeleccionadas.Items.Count) return;

            lbxSeleccionadas.Items.Remove(item);
            lbxSeleccionadas.Items.Insert(indice, item);
            if (forzarSeleccionar) lbxSeleccionadas.SelectedIndex = indice;
        }

        private bool SiEsCampoYEsCampoFijo(object campo)
        {
            try
            {
                // The item is cast to visualizacion and its idCampo is compared with fixed ids;
                // any exception, such as from a null item or an item of another type, yields
                // false.
                return m_tcTipoConfiguracion == TipoConfig.Campos &&
                           (int)((visualizacion) campo).idCampo == 200031 || //IdEntidad
                       (int)((visualizacion) campo).idCampo == 1300001; //Estado del Expediente;
            }
            catch
            {
                return false;
            }
        }

        private void ReasignarListas()
        {
            // Rebuilds both public lists from the list boxes in their current display order, so
            // the lists always mirror what the user sees after each action.
            Seleccionados.Clear();
            foreach (var item in lbxSeleccionadas.Items)
                Seleccionados.Add(item);

            Disponibles.Clear();
            foreach (var item in lbxDisponibles.Items)
                Disponibles.Add(item);

            cambiosRealizados = true;
        }

        /// <summary>
        /// Switches the button bar to a preview layout: shows preview, hides copy link and cancel,
        /// and relabels accept.
        /// </summary>
        public void SubirBotonera()
        {
            btnVistaPrevia.Visible = true;
            btnCopiarEnlace.Visible = false;
            btnSalir.Visible = false;
            btnAceptar.Text = "Aceptar";

            if (AppContext.AppContext.BotoneraArriba)
            {
                // The button panel's controls are passed in reverse order; afterwards the main
                // panel is moved down by HEIGHT_BOTONERA_SUPERIOR so the buttons do not cover it.
                AuxMNStyle.CrearBotoneraSuperior(this, pnlBotones.Controls.Cast<Control>().Reverse().ToArray(), null, true, null, pnlBotones);
                pnlprincipal.Location = MoverControl(pnlprincipal, HEIGHT_BOTONERA_SUPERIOR);
            }
        }
        private Point MoverControl(Control control, int moverY)
        {
            return new Point(control.Location.X, control.Location.Y + moverY);
        }



        #endregion

        #endregion

        #region Métodos públicos

        /// <summary>
        ///     Vuelve a cargar las listas con los elementos seleccionados y disponibles
        /// </summary>
        public void RefrescarListas()
        {
            // Unlike RellenarListas, this clears the boxes first, so it can be called repeatedly
            // without duplicating items.
            lbxSeleccionadas.Items.Clear();
            lbxSeleccionadas.Items.AddRange(Seleccionados.ToArray());

            lbxDisponibles.Items.Clear();
            lbxDisponibles.Items.AddRange(Disponibles.ToArray());
        }

        /// <summary>
        /// Empties both the list boxes and the backing lists, leaving no stale items on either
        /// side.
        /// </summary>
        public void InicializarListas()
        {
            lbxSeleccionadas.Items.Clear();
            lbxDisponibles.Items.Clear();

            Seleccionados.Clear();
            Disponibles.Clear();
        }

        /// <summary>
        /// Before Load the boxes stay empty, because the Load handler will call RellenarListas
        /// itself; filling them here as well would duplicate every item.
        /// </summary>
        protected void RecargarDatos(List<object> visibles, List<object> ocultas)
        {
            InicializarListas();
            Seleccionados.AddRange(visibles);
            Disponibles.AddRange(ocultas);
            if (loadCargado) RellenarListas();
        }

        /// <summary>
        /// Returns false when the item is null or not in the source list, and also when any
        /// exception occurs, which is swallowed. With forzarReasignarListas false the public lists
        /// are not updated until a later ReasignarListas call.
        /// </summary>
        public bool MoverItem(object item, bool moverASeleccionado, bool forzarSeleccionar = true, bool forzarFoco = true, bool forzarReasignarListas = true)
        {
            var exito = false;
            try
            {
                var lbOrigen = moverASeleccionado ? lbxDisponibles : lbxSeleccionadas;
                if (item != null && lbOrigen != null && lbOrigen.Items.Count > 0 && lbOrigen.Items.Contains(item))
                {
                    if (moverASeleccionado) MoverDerecha(item, forzarSeleccionar, forzarFoco);
                    else MoverIzquierda(item, forzarSeleccionar, forzarFoco);
                    if (forzarReasignarListas) ReasignarListas();
                    exito = true;
                }
            }
            catch (Exception)
            {
                exito = false;
            }
            return exito;
        }

        /// <summary>
        /// Every type other than Subir is handled as Bajar, including Añadir and Quitar. It returns
        /// true for any contained item even if it was already at the edge and did not move.
        /// </summary>
        public bool MovimientoOrdenItem(object item, TipoMovimiento tipoMovimiento, bool forzarSeleccionar = true, bool forzarReasignarListas = true)
        {
            var exito = false;
            try
            {
                if (item != null && lbxSeleccionadas != null && lbxSeleccionadas.Items.Count > 0 &&
                    lbxSeleccionadas.Items.Contains(item))
                {
                    if (tipoMovimiento == TipoMovimiento.Subir) Subir(item, forzarSeleccionar);
                    else Bajar(item, forzarSeleccionar);
                    if (forzarReasignarListas) ReasignarListas();
                    exito = true;
                }
            }
            catch (Exception)
            {
                exito = false;
            }
            return exito;
        }

        /// <summary>
        /// Moves a selected item straight to an absolute position, skipping the
        /// PermitirReordenarColumna check that the up/down buttons apply.
        /// </summary>
        public bool MovimientoOrdenItem(object item, int indice, bool forzarSeleccionar = true, bool forzarReasignarListas = true)
        {
            var exito = false;
            try
            {
                if (item != null && lbxSeleccionadas != null && lbxSeleccionadas.Items.Count > 0 &&
                    lbxSeleccionadas.Items.Contains(item) && indice >= 0 && indice < lbxSeleccionadas.Items.Count)
                {
                    OrdenarAIndice(item, indice, forzarSeleccionar);
                    if (forzarReasignarListas) ReasignarListas();
                    exito = true;
                }
            }
            catch (Exception)
            {
                exito = false;
            }
            return exito;

        }

        #endregion

        #region Funciones privadas

        /// <summary>
        /// Also wired to the base form's OnAceptar event, so that path saves and closes as well;
        /// the button additionally carries DialogResult.OK.
        /// </summary>
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            GuardarDatos();
            Close();
        }

        private void btnOrdAlfabDisp_Click(object sender, EventArgs e)
        {
            // Turning Sorted on sorts the current items immediately; ReasignarListas then stores
            // that order.
            lbxDisponibles.Sorted = true;
            ReasignarListas();
        }

        private void btnOrdAlfabSel_Click(object sender, EventArgs e)
        {
            lbxSeleccionadas.Sorted = true;
            ReasignarListas();
        }

        private void btnSubir_Click(object sender, EventArgs e)
        {
            if (lbxSeleccionadas.SelectedIndex > 0)
            {
                // Sorting is switched off first, otherwise the sorted list box would put the item
                // back in alphabetical order right after the manual move.
                lbxSeleccionadas.Sorted = false;
                var itemActivo = lbxSeleccionadas.SelectedItem;

                var msg = true;
                // When the hook refuses, the method returns before ReasignarListas, so the public
                // lists are not refreshed.
                if (!PermitirReordenarColumna(itemActivo, TipoMovimiento.Subir, false, out msg))
                {
                    if(msg) MessageBoxHelper.ShowInfo(MOVIMIENTO_NO_PERMITIDO);
                    return;
                }

                Subir(itemActivo);
                FinalizadoReordenarColumna(itemActivo, TipoMovimiento.Subir);
            }

            ReasignarListas();
        }

        private void btnBajar_Click(object sender, EventArgs e)
        {
            if (lbxSeleccionadas.SelectedIndex != -1 &&
                lbxSeleccionadas.SelectedIndex < lbxSeleccionadas.Items.Count - 1)
            {
                lbxSeleccionadas.Sorted = false;
                var itemActivo = lbxSeleccionadas.SelectedItem;

                var msg = true;
                // esUltimoCampo is true when the item sits second to last, that is, when this move
                // would make it the last entry.
                if (!PermitirReordenarColumna(itemActivo, TipoMovimiento.Bajar,
                    lbxSeleccionadas.SelectedIndex == lbxSeleccionadas.Items.Count - 2,
                    out msg))
                {
                    if (msg) MessageBoxHelper.ShowInfo(MOVIMIENTO_NO_PERMITIDO);
                    return;
                }

                Bajar(itemActivo);
                FinalizadoReordenarColumna(itemActivo, TipoMovimiento.Bajar);
            }

            // Runs even when nothing was selected or movable, so cambiosRealizados becomes true
            // for any click.
            ReasignarListas();
        }

        private void btnDerTodos_Click(object sender, EventArgs e)
        {
            // Moves everything in one step without the fixed-field or reserved-last-slot placement
            // that single moves apply.
            lbxSeleccionadas.Items.AddRange(lbxDisponibles.Items);
            lbxDisponibles.Items.Clear();
            ReasignarListas();
        }

        private void btnIzqTodos_Click(object sender, EventArgs e)
        {
            lbxDisponibles.Items.AddRange(lbxSeleccionadas.Items);
            lbxSeleccionadas.Items.Clear();
            ReasignarListas();
        }

        /// <summary>
        /// Shared with double-click on the available list, so both paths move one item and then
        /// sync the lists.
        /// </summary>
        private void btnDer_Click(object sender, EventArgs e)
        {
            MoverBotonDerecha();
            ReasignarListas();
        }

        /// <summary>
        /// Shared with double-click on the selected list.
        /// </summary>
        private void btnIzq_Click(object sender, EventArgs e)
        {
            MoverBotonIzquierda();
            ReasignarListas();
        }

        private void IfrmConfig_Load(object sender, EventArgs e)
        {
            // The order matters: subclasses load data first, the boxes are filled next, and only
            // then does loadCargado allow RecargarDatos to fill boxes directly.
            CargarDatos();
            RellenarListas();
            loadCargado = true;
        }

        private void lbxSeleccionadas_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only Campos enforces fixed positions; for every other type both arrows stay enabled.
            if (m_tcTipoConfiguracion == TipoConfig.Campos)
            {
                // A fixed field cannot move at all; a null selection counts as not fixed.
                if (SiEsCampoYEsCampoFijo(lbxSeleccionadas.SelectedItem))
                {
                    btnSubir.Enabled = false;
                    btnBajar.Enabled = false;
                }
                else if (lbxSeleccionadas.SelectedIndex > 0 &&
                         SiEsCampoYEsCampoFijo(lbxSeleccionadas.Items[lbxSeleccionadas.SelectedIndex - 1]))
                {
                    btnSubir.Enabled = false;
                    btnBajar.Enabled = true;
                }
                else
                {
                    btnSubir.Enabled = true;
                    btnBajar.Enabled = true;
                }
            }
            else
            {
                btnSubir.Enabled = true;
                btnBajar.Enabled = true;
            }
        }

        private void mnPesPersonalizadas_Click(object sender, EventArgs e)
        {
            AbrirConfiguracion();
        }



        /// <summary>
        /// Appends without clearing, so it is meant for the first fill from Load or after
        /// InicializarListas.
        /// </summary>
        protected void RellenarListas()
        {
            lbxSeleccionadas.Items.AddRange(Seleccionados.ToArray());
            lbxDisponibles.Items.AddRange(Disponibles.ToArray());
        }

        private void btnSalir_Click(object sender, EventArgs e)
        {
            // Closes without GuardarDatos; the button's DialogResult.Cancel is what the caller
            // sees.
            Close();
        }

        #endregion

        /// <summary>
        /// Only reachable once the button is shown, for example by SubirBotonera; the base
        /// VistaPrevia does nothing.
        /// </summary>
        private void btnVistaPrevia_Click(object sender, EventArgs e)
        {
            VistaPrevia();
        }

        /// <summary>
        /// The copy-link button starts hidden and SubirBotonera keeps it hidden, so this runs only
        /// if a subclass shows it.
        /// </summary>
        private void btnCopiarEnlace_Click(object sender, EventArgs e)
        {
            CopiarEnlace();
        }
    }

    #endregion
}
