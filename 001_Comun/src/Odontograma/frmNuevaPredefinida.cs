/*
 * Runs a modal dialog that creates or edits a predefined treatment for one odontogram index. The
 * shared pnlTratamientoPredefinido panel holds the treatment fields; the form adds notes, cost
 * fields, tariffs and concepts. The two constructors split the flow: the one without an id starts
 * empty, and the one with an id loads the record and its child lists. In edit mode (id > 0) each
 * tariff or concept change is written to the database at once. In create mode those changes stay
 * in the in-memory lists until Aceptar creates the record and then inserts the children under the
 * new id.
 */
using Comun.AppContext;
using Comun.Auxiliar;
using Comun.Odontograma.Auxiliar;
using Modelo;
using Modelo.Auxiliar;
using Modelo.Configuracion;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Contexto;
using Modelo.Entidades;
using Modelo.Factorias;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Comun.Odontograma
{
    using static Modelo.Factorias.Servicios;
    public partial class frmNuevaPredefinida : Form
    {

        /// <summary>
        /// Throws InvalidCastException if the context passed to the constructor is not a
        /// ContextoCom.
        /// </summary>
        private string instancia
        {
            get { return ((ContextoCom)contexto).instancia; }
        }

        private int numEmpresa
        {
            get { return contexto.numEmpresa; }
        }

        // Id del tratamiento predefinido
        private int id = -1;

        // Indice del odontograma a la que se añade el tratamiento predefinido
        private int indice = -1;

        // Id del articulo
        private int? idArticulo = null;

        // Tarifas asignadas al tratamiento predefinido
        private List<predodonttarifa> tarifas;

        // Conceptos asignados al tratamiento predefinido
        private List<predodontconcepto> conceptos;

        /// <summary>
        /// Exposes the live list held by the form, not a copy, so callers see additions and
        /// removals made through the Conceptos buttons.
        /// </summary>
        public List<predodontconcepto> Conceptos
        {
            get { return conceptos; }
        }

        /// <summary>
        /// Stays null when the session has no odontogram id above zero; the panel receives it as
        /// is.
        /// </summary>
        odontograma odont = null;

        ContextoUsu contexto;
        SesionOdontograma sesion;


        /// <summary>
        /// Create-mode constructor: id stays -1, so Aceptar inserts a new record and the tariff and
        /// concept lists start empty.
        /// </summary>
        public frmNuevaPredefinida(ContextoUsu contexto, SesionOdontograma sesion, int indice)
        {
            InitializeComponent();

            this.contexto = contexto;
            this.sesion = sesion;
            this.indice = indice;

            // Se obtiene el odontograma, para informarle al panel donde estan asginados los tratamientos predefinidos
            if (sesion.IdOdontograma > 0)
                odont = ServicioOdontogramas.buscarOdontograma(instancia, numEmpresa, sesion.IdOdontograma);

            // Runs after InitializeComponent so the designer-created panel exists before it is set
            // up with the session and odontogram.
            panel.Inicializar(contexto, sesion, pnlTratamientoPredefinido.ModoVisualizacion.TratPredefinido, odont);

            // Only the create path assigns an order; the edit path keeps whatever the loaded
            // record supplies through CargarTratamientoPredefinido.
            panel.Orden = nuevoOrden();

            tarifas = new List<predodonttarifa>();
            conceptos = new List<predodontconcepto>();

            // Turning off auto-generation keeps only the designer columns bound to
            // sdescripcion/descripcion and precio.
            dgvTarifas.AutoGenerateColumns = false;
            dgvConceptos.AutoGenerateColumns = false;

            // The tariffs tab survives only when the configuration flag equals 1; null or any
            // other value removes it.
            if (sesion.configuracion.bvergesttarfodont == null || sesion.configuracion.bvergesttarfodont != 1)
                tabDatos.TabPages.Remove(tabTarifas);

            // Por defecto solo se visualizan los campos del tratamiento y la pestaña notas
            VistaSimple();
        }

        /// <summary>
        /// Edit-mode constructor; id is the predefined treatment to load.
        /// </summary>
        public frmNuevaPredefinida(ContextoUsu contexto, SesionOdontograma sesion, int indice, int id)
        {
            InitializeComponent();

            this.contexto = contexto;
            this.sesion = sesion;
            this.id = id;
            this.indice = indice;

            // Se obtiene el odontograma, para informarle al panel donde estan asginados los tratamientos predefinidos
            if (sesion.IdOdontograma > 0)
                odont = ServicioOdontogramas.buscarOdontograma(instancia, numEmpresa, sesion.IdOdontograma);

            panel.Inicializar(contexto, sesion, pnlTratamientoPredefinido.ModoVisualizacion.TratPredefinido, odont);

            // Must run after panel.Inicializar, because it fills the panel from the loaded record.
            cargarCampos();

            // The parameter id shadows the field here, so both lists load by the requested id even
            // if cargarCampos has reset the field to -1.
            tarifas = ServicioOdontogramas.obtenerTarifaPredefinida(instancia, numEmpresa, id);
            conceptos = ServicioOdontogramas.obtenerConceptosPredefinidos(instancia, numEmpresa, id);

            dgvTarifas.AutoGenerateColumns = false;
            dgvConceptos.AutoGenerateColumns = false;

            // Same rule as the create constructor, but here the grid is also filled when the tab
            // stays.
            if (sesion.configuracion.bvergesttarfodont == null || sesion.configuracion.bvergesttarfodont != 1)
                tabDatos.TabPages.Remove(tabTarifas);
            else
                cargarTarifas();

            // Por defecto solo se visualizan los campos del tratamiento y la pestaña notas
            VistaSimple();
            // Runs after VistaSimple; the concepts grid is bound even though its tab has been
            // removed from view.
            cargarConceptos();
        }

        /// <summary>
        /// Fills the panel, notes and cost fields from the stored record for this id and the
        /// session's patient.
        /// </summary>
        private void cargarCampos()
        {
            predodont predo = ServicioOdontogramas.buscarPredefinida(instancia, numEmpresa, id, sesion.IdPaciente);
            // Resetting id to -1 makes the form behave as create mode, so Aceptar inserts instead
            // of updating.
            if (predo == null)
            {
                id = -1;
                return;
            }

            panel.CargarTratamientoPredefinido(predo);
            ManualBindings.asignarNota(txtNotas, predo.notas);

            // Selecting the combo text before checking ACTO_PREDEFINIDO matters, because the
            // cost-per-act box depends on that choice.
            cbxAplicarCoste.Text = predo.aplicarcoste;
            panelCosteActo.Visible = cbxAplicarCoste.Text == ACTO_PREDEFINIDO;

            // Null database values leave the designer default of 0 in each box instead of
            // overwriting it.
            if (predo.fcostemateriales != null)
                txtCosteMateriales.DecimalValue = (decimal)predo.fcostemateriales;

            if (predo.fcosteamortizacion != null)
                txtCosteAmortizacion.DecimalValue = (decimal)predo.fcosteamortizacion;

            if (predo.fcosteterceros != null)
                txtCosteTerceros.DecimalValue = (decimal)predo.fcosteterceros;

            if (predo.fcosteotros != null)
                txtCosteOtros.DecimalValue = (decimal)predo.fcosteotros;

            if (predo.fcampolibre6 != null)
                txtCosteLibre6.DecimalValue = (decimal)predo.fcampolibre6;

            if (predo.fcampolibre7 != null)
                txtCosteLibre7.DecimalValue = (decimal)predo.fcampolibre7;

            if (predo.fcampolibre8 != null)
                txtCosteLibre8.DecimalValue = (decimal)predo.fcampolibre8;

            if (predo.fcampolibre9 != null)
                txtCosteLibre9.DecimalValue = (decimal)predo.fcampolibre9;

            if (predo.fcampolibre10 != null)
                txtCosteLibre10.DecimalValue = (decimal)predo.fcampolibre10;

            // The stored act price is shown only when the selected mode is ACTO_PREDEFINIDO; in
            // the other mode it stays at 0.
            if (cbxAplicarCoste.Text == ACTO_PREDEFINIDO && predo.preciocoste != null)
                txtCosteActo.DecimalValue = (decimal)predo.preciocoste;

        }

        /// <summary>
        /// Se guarda el estado del tratamiento predefinido en una entidad
        /// </summary>
        /// <returns></returns>
        private predodont guardarCampos()
        {
            // Starts from a fresh entity and lets the panel write its fields first; the form's own
            // fields are added after.
            predodont predo = new predodont();
            panel.GuardarCamposTratamientoPredefinido(predo);

            predo.indice = indice;
            predo.idArticulo = idArticulo;
            predo.notas = txtNotas.TextoRtf;

            // Blank text saves null rather than 0, so the database keeps "not entered" apart from
            // zero. For example, "  " gives null and "0" gives 0.
            if (txtCosteMateriales.Text.Trim() != "")
                predo.fcostemateriales = txtCosteMateriales.DecimalValue;
            else
                predo.fcostemateriales = null;

            if (txtCosteAmortizacion.Text.Trim() != "")
                predo.fcosteamortizacion = txtCosteAmortizacion.DecimalValue;
            else
                predo.fcosteamortizacion = null;

            if (txtCosteTerceros.Text.Trim() != "")
                predo.fcosteterceros = txtCosteTerceros.DecimalValue;
            else
                predo.fcosteterceros = null;

            if (txtCosteOtros.Text.Trim() != "")
                predo.fcosteotros = txtCosteOtros.DecimalValue;
            else
                predo.fcosteotros = null;

            if (txtCosteLibre6.Text.Trim() != "")
                predo.fcampolibre6 = txtCosteLibre6.DecimalValue;
            else
                predo.fcampolibre6 = null;

            if (txtCosteLibre7.Text.Trim() != "")
                predo.fcampolibre7 = txtCosteLibre7.DecimalValue;
            else
                predo.fcampolibre7 = null;

            if (txtCosteLibre8.Text.Trim() != "")
                predo.fcampolibre8 = txtCosteLibre8.DecimalValue;
            else
                predo.fcampolibre8 = null;

            if (txtCosteLibre9.Text.Trim() != "")
                predo.fcampolibre9 = txtCosteLibre9.DecimalValue;
            else
                predo.fcampolibre9 = null;

            if (txtCosteLibre10.Text.Trim() != "")
                predo.fcampolibre10 = txtCosteLibre10.DecimalValue;
            else
                predo.fcampolibre10 = null;

            // The act price is saved only in ACTO_PREDEFINIDO mode. With "Coste / Hora del
            // Trabajador" selected, preciocoste is null even if the hidden box holds a value.
            if (cbxAplicarCoste.Text == ACTO_PREDEFINIDO && txtCosteActo.Text.Trim() != "")
                predo.preciocoste = txtCosteActo.DecimalValue;
            else
                predo.preciocoste = null;

            predo.aplicarcoste = cbxAplicarCoste.Text;

            return predo;
        }

        /// <summary>
        /// Se busca el orden del último tratamiento para ponerle el siguiente al nuevo
        /// </summary>
        /// <returns></returns>
        private int nuevoOrden()
        {
            // Takes the highest order stored for this odontogram index and returns the next one.
            // For example, if the last is 4, the new treatment gets 5.
            int orden = ServicioOdontogramas.obtenerUltima(instancia, numEmpresa, indice);

            return orden + 1;
        }

        /// <summary>
        /// Also used as the second item of cbxAplicarCoste in the designer, so text comparisons
        /// against it select the act-price mode.
        /// </summary>
        public const string ACTO_PREDEFINIDO = "Coste Acto Predefinido";

        /// <summary>
        /// Replaces the designer captions with the labels stored for the segcli fields, then
        /// attaches the rename menus.
        /// </summary>
        private void ponerEtiquetas()
        {
            lblCostePrecio.Text = Metadatos.obtenerEtiqueta(instancia, numEmpresa, "segcli", "preciocoste", 2);
            lblCosteMateriales.Text = Metadatos.obtenerEtiqueta(instancia, numEmpresa, "segcli", "fcostemateriales", 2);
            lblCosteAmortizacion.Text = Metadatos.obtenerEtiqueta(instancia, numEmpresa, "segcli", "fcosteamortizacion", 2);
            lblCosteTerceros.Text = Metadatos.obtenerEtiqueta(instancia, numEmpresa, "segcli", "fcosteterceros", 2);
            lblCosteLibre6.Text = Metadatos.obtenerEtiqueta(instancia, numEmpresa, "segcli", "fcampolibre6", 2);
            lblCosteLibre7.Text = Metadatos.obtenerEtiqueta(instancia, numEmpresa, "segcli", "fcampolibre7", 2);
            lblCosteLibre8.Text = Metadatos.obtenerEtiqueta(instancia, numEmpresa, "segcli", "fcampolibre8", 2);
            lblCosteLibre9.Text = Metadatos.obtenerEtiqueta(instancia, numEmpresa, "segcli", "fcampolibre9", 2);
            lblCosteLibre10.Text = Metadatos.obtenerEtiqueta(instancia, numEmpresa, "segcli", "fcampolibre10", 2);
            lblAplicarCoste.Text = Metadatos.obtenerEtiqueta(instancia, numEmpresa, "segcli", "aplicarcoste", 2);
            lblCosteOtros.Text = Metadatos.obtenerEtiqueta(instancia, numEmpresa, "segcli", "fcosteotros", 2);

            // Must come after the captions are loaded, because the rename menu starts from each
            // label's current text.
            inicializarTabCostes();
        }

        #region Tarifas
        private void cargarTarifas()
        {
            // Binds the grid to a fresh service query for the field id, not to the tarifas list
            // held in memory.
            dgvTarifas.DataSource = ServicioOdontogramas.obtenerTarifaPredefinida(instancia, numEmpresa, id);
        }

        /// <summary>
        /// Adds a tariff or updates the price of the one with the same idtarifa. SingleOrDefault
        /// throws if the list holds that idtarifa more than once.
        /// </summary>
        private void salvarTarifa(int idTarifa, decimal importe, string desc)
        {
            predodonttarifa tar = tarifas.SingleOrDefault(t => t.idtarifa == idTarifa);
            // isNew decides both the database call (create or update) and whether the object is
            // appended to the local list.
            bool isNew = tar == null;

            if (isNew)
            {
                tar = new predodonttarifa();
                tar.idtarifa = idTarifa;
                tar.precio = importe;
            }
            else
                tar.precio = importe;

            // En el caso de que se este editando tambien se actualiza en la BBDD
            if (id > 0)
            {
                // In create mode this block is skipped; btnAceptar_Click later sets idpredodont
                // and inserts the pending tariffs.
                tar.idpredodont = id;

                if (isNew)
                    ServicioOdontogramas.crearTarifaPredefinida(instancia, numEmpresa, tar);
                else
                    ServicioOdontogramas.actualizarTarifaPredefinida(instancia, numEmpresa, tar);
            }

            if (isNew)
                tarifas.Add(tar);
        }

        #endregion

        #region Conceptos

        /// <summary>
        /// Assigning a new list instance makes the DataGridView rebind. Re-assigning the same
        /// List&lt;T&gt; would not show additions or removals, since List&lt;T&gt; raises no change
        /// notifications.
        /// </summary>
        private void cargarConceptos()
        {
            dgvConceptos.DataSource = new List<predodontconcepto>(conceptos);
        }

        #endregion

        #region Eventos

        // Solo se visualizan los tabs de tratamientos y notas
        private void VistaSimple()
        {
            // Each removal is guarded by Contains, so calling this again or after a tab is gone
            // does nothing.
            if (tabDatos.TabPages.Contains(tabConceptos))
                tabDatos.TabPages.Remove(tabConceptos);

            if (tabDatos.TabPages.Contains(tabCostes))
                tabDatos.TabPages.Remove(tabCostes);
        }

        private void frmNuevaPredefinida_Load(object sender, EventArgs e)
        {
            // If the combo is still empty after loading, the first item is chosen. That raises
            // SelectedIndexChanged, which hides the act-price panel.
            if (cbxAplicarCoste.Text == "")
                cbxAplicarCoste.SelectedIndex = 0;

            // Runs at Load rather than in the constructors, so captions and menus are applied once
            // after either constructor.
            ponerEtiquetas();
        }

        // Aceptar: se guardan los cambios del tratamiento predefinido
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // Builds the entity from the current controls; the panel and form values are read only
            // at this point.
            predodont predo = guardarCampos();

            // In edit mode tariffs and concepts were already written as they changed, so only the
            // main record is updated.
            if (id > 0)
            {
                predo.id = id;
                ServicioOdontogramas.actualizarPredefinida(instancia, numEmpresa, predo);
            }
            else
            {
                // The id returned by the insert is stored in the field and stamped on each pending
                // tariff and concept before each is inserted.
                id = ServicioOdontogramas.crearPredefinida(instancia, numEmpresa, predo);

                foreach (predodonttarifa tar in tarifas)
                {
                    tar.idpredodont = id;
                    ServicioOdontogramas.crearTarifaPredefinida(instancia, numEmpresa, tar);
                }

                foreach (predodontconcepto con in conceptos)
                {
                    con.idpredodont = id;
                    ServicioOdontogramas.crearConceptoPredefinido(instancia, numEmpresa, con);
                }
            }

            // Setting DialogResult on a modal form closes it and reports OK to the caller.
            DialogResult = DialogResult.OK;
        }

        // Añadir una tarifa al tratamiento predefinido, añade al datagridview, y si se estaba editando lo incluye en la BBDD
        private void btnAltaTarifa_Click(object sender, EventArgs e)
        {
            // The child dialog returns the chosen tariff id and price; a non-positive IdTarifa is
            // ignored.
            frmAltaTarifa form = new frmAltaTarifa(instancia, numEmpresa, sesion);
            if (form.ShowDialog() == DialogResult.OK)
            {
                if (form.IdTarifa > 0)
                {
                    salvarTarifa(form.IdTarifa, form.Importe, form.DescTarifa);
                    cargarTarifas();
                }
            }
        }

        // Borrar una tarifa del tratamiento predefinido, borra del datagridview, y si se estaba editando lo borra de la BBDD
        private void btnBajaTarifa_Click(object sender, EventArgs e)
        {
            // With no selected row nothing is removed.
            if (dgvTarifas.SelectedRows.Count == 0)
                return;

            // The selected row is bound to a predodonttarifa because cargarTarifas binds the grid
            // to those entities.
            predodonttarifa tar = (predodonttarifa)dgvTarifas.SelectedRows[0].DataBoundItem;

            if (id > 0)
                ServicioOdontogramas.borrarTarifaPredefinida(instancia, numEmpresa, id, tar.idtarifa);

            // The local list is replaced by a fresh query for id, so later additions and Aceptar
            // work from the stored state.
            tarifas = ServicioOdontogramas.obtenerTarifaPredefinida(instancia, numEmpresa, id);
            cargarTarifas();
        }

        /// <summary>
        ///  Se modifica el importe de la tarifa del tratamiento predefinido en la BBDD, en el datgridview,
        /// </summary>
        private void btnModificarTarifa_Click(object sender, EventArgs e)
        {
            if (dgvTarifas.SelectedRows.Count == 0)
                return;

            predodonttarifa tar = (predodonttarifa)dgvTarifas.SelectedRows[0].DataBoundItem;
            // Opens the tariff dialog pre-filled with the selected tariff and price; on OK
            // salvarTarifa finds it by idtarifa and updates the price.
            frmAltaTarifa form = new frmAltaTarifa(instancia, numEmpresa, sesion, tar.idtarifa, tar.precio);

            if (form.ShowDialog() == DialogResult.OK && form.IdTarifa > 0)
            {
                salvarTarifa(form.IdTarifa, form.Importe, form.DescTarifa);
                cargarTarifas();
            }
        }

        /// <summary>
        /// Shows the act-price box only while the ACTO_PREDEFINIDO item is selected.
        /// </summary>
        private void cbxAplicarCoste_SelectedIndexChanged(object sender, EventArgs e)
        {
            panelCosteActo.Visible = cbxAplicarCoste.Text == ACTO_PREDEFINIDO;
        }

        /// <summary>
        /// Añade un nuevo concepto en la pestaña "Conceptos". 
        /// </summary>
        private void btnAddConcepto_Click(object sender, EventArgs e)
        {
            // The returned Concepto is cast to predodontconcepto and inserted right away only in
            // edit mode; otherwise it waits for Aceptar.
            frmAltaConcepto form = new frmAltaConcepto(instancia, numEmpresa, sesion, true);
            if (form.ShowDialog() == DialogResult.OK)
            {
                predodontconcepto con = (predodontconcepto)form.Concepto;

                if (id > 0)
                {
                    con.idpredodont = id;
                    ServicioOdontogramas.crearConceptoPredefinido(instancia, numEmpresa, con);
                }

                // Added to the local list in both modes, so Aceptar in create mode inserts it and
                // the grid shows it.
                conceptos.Add(con);
                cargarConceptos();
            }
        }

        private void btnDelConcepto_Click(object sender, EventArgs e)
        {
            if (dgvConceptos.SelectedRows.Count == 0)
                return;

            predodontconcepto con = (predodontconcepto)dgvConceptos.SelectedRows[0].DataBoundItem;

            // The database delete uses the concept's own idconcepto; in create mode only the local
            // list changes.
            if (id > 0)
                ServicioOdontogramas.borrarConceptoPredefinido(instancia, numEmpresa, con.idconcepto);

            conceptos.Remove(con);
            cargarConceptos();
        }

        private void btnEditConcepto_Click(object sender, EventArgs e)
        {
            if (dgvConceptos.SelectedRows.Count == 0)
                return;

            predodontconcepto con = (predodontconcepto)dgvConceptos.SelectedRows[0].DataBoundItem;
            // The selected object itself is handed to the dialog, and that same object is what
            // gets sent to the update and redisplayed.
            frmAltaConcepto form = new frmAltaConcepto(instancia, numEmpresa, sesion);
            form.Concepto = con;

            if (form.ShowDialog() == DialogResult.OK)
            {
                if (id > 0)
                    ServicioOdontogramas.actualizarConceptoPredefinido(instancia, numEmpresa, con);

                cargarConceptos();
            }
        }
        #endregion

        #region Control etiquetas de costes

        /// <summary>
        /// Attaches a rename menu to each of the nine cost labels; lblCostePrecio and
        /// lblAplicarCoste are left without one.
        /// </summary>
        private void inicializarTabCostes()
        {
            Label[] labels = {
                lblCosteMateriales,
                lblCosteAmortizacion,
                lblCosteTerceros,
                lblCosteOtros,
                lblCosteLibre6,
                lblCosteLibre7,
                lblCosteLibre8,
                lblCosteLibre9,
                lblCosteLibre10   
            };

            foreach (Label lbl in labels)
            {
                addLabelContextMenu(lbl);
            }
        }

        /// <summary>
        /// Añade la opcion de modificar la etiqueta menu contextual de los campos de costes
        /// </summary>
        private void addLabelContextMenu(Label lbl)
        {
            // Each label gets its own menu, but all menu items share the editarEtiquetas handler.
            ContextMenu contextMenu = new System.Windows.Forms.ContextMenu();

            MenuItem menuItem = new MenuItem("Modificar Etiqueta", editarEtiquetas);
            contextMenu.MenuItems.Add(menuItem);

            lbl.ContextMenu = contextMenu;
        }

        private void editarEtiquetas(object sender, EventArgs args)
        {
            // The clicked MenuItem's Parent is the ContextMenu, and its SourceControl is the label
            // it was opened on. This lets one handler serve every label.
            Label lbl = (Label)((ContextMenu)((MenuItem)sender).Parent).SourceControl;
            string val = lbl.Text;

            if (verFormularioEditarEtiqueta(ref val))
            {
                // The label's designer Tag holds the field key (for example "fcostemateriales").
                // The caption changes on screen only after it is saved.
                grabarEtiquetas(lbl.Tag.ToString(), val);
                lbl.Text = val;
            }
        }

        /// <summary>
        /// Graba las etiquetas de segcli y segexp
        /// </summary>
        private void grabarEtiquetas(string llave, string valor)
        {
            // Builds the section name from the key; "fcampolibre6" becomes "Segfcampolibre6".
            string seccion = $"Seg{llave}";

            AppContext.AppContext.EtiquetasIni.cambiarValor("FormSegExp", seccion, valor);

            #region Se Guarda la etiqueta en el objeto EtiquetaIni de la sesion
            // Uses reflection to set the EtiquetasIni property of the same name when one exists,
            // so the in-session copy matches the value just written to the ini.
            Type myType = typeof(EtiquetasIni);
            System.Reflection.PropertyInfo prop;
            if ((prop = myType.GetProperty(seccion)) != null)
                prop.SetValue(AppContext.AppContext.EtiquetasIni, valor, null);
            #endregion

            // Saves the label for both segcli and segexp under company 0, unlike the read in
            // ponerEtiquetas, which uses numEmpresa.
            Modelo.Gestor.Etiquetas.GuardarEtiquetas(instancia, 0, "segcli", llave, 2, valor);
            Modelo.Gestor.Etiquetas.GuardarEtiquetas(instancia, 0, "segexp", llave, 2, valor);
        }

        /// <summary>
        /// Returns true and overwrites texto only when the user accepts; on cancel texto stays as
        /// it was.
        /// </summary>
        private bool verFormularioEditarEtiqueta(ref string texto)
        {
            frmNombre frmResult = new frmNombre("Introduzca el nuevo valor", "Valor", texto, null, false, null, false, false, "", "", "", TipoCampo.NONE, TipoCampo.NONE, false, null, "", "Tipo", false, null, "", false, null, false);
            if (frmResult.ShowDialog() == DialogResult.OK) //Si el usuario ha aceptado
            {
                texto = frmResult.Nombre;
                return true;
            }
            return false;
        }
        #endregion
    }
}
