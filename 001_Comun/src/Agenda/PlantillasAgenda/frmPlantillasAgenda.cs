/*
 * Lists the agenda message templates from ServicioRecordatorios and edits the selected one in the
 * fields beside the list. Every change goes to the service at once, then CargarPlantillas reloads
 * the whole list and reselects by id, so the list always reflects storage rather than local edits.
 * Nueva clears the selection, which makes the next Guardar create a template instead of updating
 * one. In a selection mode, Aceptar stores the chosen template in PlantillaSeleccionada and may
 * also record its id as the WhatsApp default through ServicioPlantillas.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Modelo.Entidades;
using Modelo.Entidades.Plantillas;
using plantillaDef = Modelo.Servicios.ServicioPlantillas.ServicioPlantillas.plantillaDef;

namespace Comun.PlantillasAgenda
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Plantillas de texto de la agenda (SMS y WhatsApp): alta, modificación y baja; con seleccionar,
    /// Aceptar devuelve la elegida. Con seleccionarPredeterminada, o marcando Predeterminada, la
    /// elegida queda como plantilla de WhatsApp predeterminada.
    /// </summary>
    public class frmPlantillasAgenda : Controles.IxraLix.LorreVik
    {
        private readonly string _instancia;
        private readonly int _numEmpresa;
        private readonly TipoRecordatorio _tipo;
        private readonly bool _seleccionar;
        private readonly bool _seleccionarPredeterminada;
        /// <summary>
        /// Replaced on every reload; this is the list bound to lstPlantillas.
        /// </summary>
        private List<plantillasmailagenda> _plantillas;

        private ListBox lstPlantillas;
        private Label lblNombre;
        private TextBox txtNombre;
        private Label lblAsunto;
        private TextBox txtAsunto;
        private Label lblTexto;
        private TextBox txtTexto;
        private CheckBox chkPredeterminada;
        private Button btnNueva;
        private Button btnGuardar;
        private Button btnBorrar;
        private Button btnAceptar;
        private Button btnCancelar;

        /// <summary>
        /// Set only by Aceptar, so it stays null when the dialog is closed any other way.
        /// </summary>
        public plantillasmailagenda PlantillaSeleccionada { get; private set; }

        /// <summary>
        /// The checkbox starts hidden, so a caller must show it with this property before opening
        /// the dialog.
        /// </summary>
        public bool MostrarPredeterminada
        {
            get { return chkPredeterminada.Visible; }
            set { chkPredeterminada.Visible = value; }
        }

        /// <summary>
        /// Shows or hides the label and the text box together.
        /// </summary>
        public bool MostrarAsunto
        {
            get { return txtAsunto.Visible; }
            set
            {
                lblAsunto.Visible = value;
                txtAsunto.Visible = value;
            }
        }

        public frmPlantillasAgenda(string instancia, int numEmpresa, TipoRecordatorio tipo, bool seleccionar = false, bool seleccionarPredeterminada = false)
        {
            _instancia = instancia;
            _numEmpresa = numEmpresa;
            _tipo = tipo;
            _seleccionar = seleccionar;
            _seleccionarPredeterminada = seleccionarPredeterminada;
            InitializeComponent();
            chkPredeterminada.Visible = false;
            // Aceptar is shown only in a selection mode. Otherwise the dialog is a plain editor,
            // and the cancel button reads Cerrar.
            btnAceptar.Visible = seleccionar || seleccionarPredeterminada;
            btnCancelar.Text = btnAceptar.Visible ? "Cancelar" : "Cerrar";
            CargarPlantillas(-1);
        }

        private void CargarPlantillas(int idSeleccionar)
        {
            _plantillas = ServicioRecordatorios.obtenerPlantillasAgenda(_instancia, _numEmpresa);
            // DataSource is cleared before the display and value members are set and the new list
            // is bound, so the ListBox rebinds to the reloaded list.
            lstPlantillas.DataSource = null;
            lstPlantillas.DisplayMember = "nombre";
            lstPlantillas.ValueMember = "id";
            lstPlantillas.DataSource = _plantillas;
            // FindIndex gives -1 when no template has that id, as with the -1 passed at start and
            // after a delete. In that case the selection left by the binding stays.
            int indice = _plantillas.FindIndex(p => p.id == idSeleccionar);
            if (indice >= 0)
                lstPlantillas.SelectedIndex = indice;
            // The fields are refreshed here explicitly, as well as through SelectedIndexChanged.
            MostrarPlantilla(lstPlantillas.SelectedItem as plantillasmailagenda);
        }

        private void MostrarPlantilla(plantillasmailagenda plantilla)
        {
            // A null template clears all three fields.
            txtNombre.Text = plantilla?.nombre ?? "";
            txtAsunto.Text = plantilla?.asunto ?? "";
            txtTexto.Text = plantilla?.texto ?? "";
        }

        private void lstPlantillas_SelectedIndexChanged(object sender, EventArgs e)
        {
            MostrarPlantilla(lstPlantillas.SelectedItem as plantillasmailagenda);
        }

        private void lstPlantillas_DoubleClick(object sender, EventArgs e)
        {
            // A double-click acts as Aceptar only when Aceptar is shown and an item is selected.
            if (btnAceptar.Visible && lstPlantillas.SelectedItem != null)
                Aceptar();
        }

        private void btnNueva_Click(object sender, EventArgs e)
        {
            // With nothing selected, the next Guardar builds a new template instead of updating
            // one.
            lstPlantillas.ClearSelected();
            MostrarPlantilla(null);
            txtNombre.Focus();
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtNombre.Text))
            {
                MessageBox.Show("Indique el nombre de la plantilla.", "Plantillas", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // The selected item is edited in place, so the bound list object changes before the
            // service call. A template whose id is 0 or less goes to crearPlantillasAgenda.
            plantillasmailagenda plantilla = lstPlantillas.SelectedItem as plantillasmailagenda ?? new plantillasmailagenda();
            plantilla.nombre = txtNombre.Text.Trim();
            // The subject is saved even while its field is hidden, keeping whatever text the field
            // holds.
            plantilla.asunto = txtAsunto.Text;
            plantilla.texto = txtTexto.Text;
            if (plantilla.id > 0)
                ServicioRecordatorios.actualizarPlantillasAgenda(_instancia, _numEmpresa, plantilla);
            else
                ServicioRecordatorios.crearPlantillasAgenda(_instancia, _numEmpresa, plantilla);
            // Reloads from the service and reselects the saved template by its id.
            CargarPlantillas(plantilla.id);
        }

        private void btnBorrar_Click(object sender, EventArgs e)
        {
            plantillasmailagenda plantilla = lstPlantillas.SelectedItem as plantillasmailagenda;
            // With no selection, no question is asked and nothing is deleted.
            if (plantilla == null ||
                MessageBox.Show("¿Desea eliminar la plantilla seleccionada?", "Eliminar plantilla", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            ServicioRecordatorios.borrarPlantillasAgenda(_instancia, _numEmpresa, plantilla.id);
            CargarPlantillas(-1);
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            Aceptar();
        }

        private void Aceptar()
        {
            PlantillaSeleccionada = lstPlantillas.SelectedItem as plantillasmailagenda;
            if (PlantillaSeleccionada == null)
            {
                MessageBox.Show("Seleccione una plantilla.", "Plantillas", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // The checkbox counts only while it is visible, so a box that is checked but hidden
            // has no effect.
            if (_seleccionarPredeterminada || (chkPredeterminada.Visible && chkPredeterminada.Checked))
                GuardarPredeterminada(PlantillaSeleccionada.id);

            DialogResult = DialogResult.OK;
            Close();
        }

        private void GuardarPredeterminada(int idPlantilla)
        {
            // The configuration entry is keyed by the name of the enum member plantillaWhatsapp,
            // and its valor holds the template id.
            string nombre = plantillaDef.plantillaWhatsapp.ToString();
            configplantillas config = ServicioPlantillas.buscarConfigplantillas(_instancia, _numEmpresa, nombre);
            // An existing entry is overwritten; if none is found, a new entry is created.
            if (config != null)
            {
                config.valor = idPlantilla;
                ServicioPlantillas.actualizarConfigplantillas(_instancia, _numEmpresa, config);
            }
            else
            {
                config = new configplantillas { nombre = nombre, valor = idPlantilla };
                ServicioPlantillas.crearConfigplantillas(_instancia, _numEmpresa, config);
            }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            // Leaves PlantillaSeleccionada as it was and closes with Cancel.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void InitializeComponent()
        {
            this.lstPlantillas = new ListBox();
            this.lblNombre = new Label();
            this.txtNombre = new TextBox();
            this.lblAsunto = new Label();
            this.txtAsunto = new TextBox();
            this.lblTexto = new Label();
            this.txtTexto = new TextBox();
            this.chkPredeterminada = new CheckBox();
            this.btnNueva = new Button();
            this.btnGuardar = new Button();
            this.btnBorrar = new Button();
            this.btnAceptar = new Button();
            this.btnCancelar = new Button();
            this.SuspendLayout();
            // 
            // lstPlantillas
            // 
            this.lstPlantillas.Location = new System.Drawing.Point(12, 12);
            this.lstPlantillas.Name = "lstPlantillas";
            this.lstPlantillas.Size = new System.Drawing.Size(200, 368);
            this.lstPlantillas.TabIndex = 0;
            this.lstPlantillas.SelectedIndexChanged += new EventHandler(this.lstPlantillas_SelectedIndexChanged);
            this.lstPlantillas.DoubleClick += new EventHandler(this.lstPlantillas_DoubleClick);
            // 
            // lblNombre
            // 
            this.lblNombre.AutoSize = true;
            this.lblNombre.Location = new System.Drawing.Point(224, 12);
            this.lblNombre.Name = "lblNombre";
            this.lblNombre.Text = "Nombre";
            // 
            // txtNombre
            // 
            this.txtNombre.Location = new System.Drawing.Point(224, 30);
            this.txtNombre.Name = "txtNombre";
            this.txtNombre.Size = new System.Drawing.Size(360, 20);
            this.txtNombre.TabIndex = 1;
            // 
            // lblAsunto
            // 
            this.lblAsunto.AutoSize = true;
            this.lblAsunto.Location = new System.Drawing.Point(224, 58);
            this.lblAsunto.Name = "lblAsunto";
            this.lblAsunto.Text = "Asunto";
            // 
            // txtAsunto
            // 
            this.txtAsunto.Location = new System.Drawing.Point(224, 76);
            this.txtAsunto.Name = "txtAsunto";
            this.txtAsunto.Size = new System.Drawing.Size(360, 20);
            this.txtAsunto.TabIndex = 2;
            // 
            // lblTexto
            // 
            this.lblTexto.AutoSize = true;
            this.lblTexto.Location = new System.Drawing.Point(224, 104);
            this.lblTexto.Name = "lblTexto";
            this.lblTexto.Text = "Texto";
            // 
            // txtTexto
            // 
            this.txtTexto.Location = new System.Drawing.Point(224, 122);
            this.txtTexto.Multiline = true;
            this.txtTexto.Name = "txtTexto";
            this.txtTexto.ScrollBars = ScrollBars.Vertical;
            this.txtTexto.Size = new System.Drawing.Size(360, 200);
            this.txtTexto.TabIndex = 3;
            // 
            // chkPredeterminada
            // 
            this.chkPredeterminada.AutoSize = true;
            this.chkPredeterminada.Location = new System.Drawing.Point(224, 330);
            this.chkPredeterminada.Name = "chkPredeterminada";
            this.chkPredeterminada.TabIndex = 4;
            this.chkPredeterminada.Text = "Predeterminada";
            // 
            // btnNueva
            // 
            this.btnNueva.Location = new System.Drawing.Point(224, 355);
            this.btnNueva.Name = "btnNueva";
            this.btnNueva.Size = new System.Drawing.Size(90, 25);
            this.btnNueva.TabIndex = 5;
            this.btnNueva.Text = "Nueva";
            this.btnNueva.Click += new EventHandler(this.btnNueva_Click);
            // 
            // btnGuardar
            // 
            this.btnGuardar.Location = new System.Drawing.Point(320, 355);
            this.btnGuardar.Name = "btnGuardar";
            this.btnGuardar.Size = new System.Drawing.Size(90, 25);
            this.btnGuardar.TabIndex = 6;
            this.btnGuardar.Text = "Guardar";
            this.btnGuardar.Click += new EventHandler(this.btnGuardar_Click);
            // 
            // btnBorrar
            // 
            this.btnBorrar.Location = new System.Drawing.Point(416, 355);
            this.btnBorrar.Name = "btnBorrar";
            this.btnBorrar.Size = new System.Drawing.Size(90, 25);
            this.btnBorrar.TabIndex = 7;
            this.btnBorrar.Text = "Borrar";
            this.btnBorrar.Click += new EventHandler(this.btnBorrar_Click);
            // 
            // btnAceptar
            // 
            this.btnAceptar.Location = new System.Drawing.Point(398, 395);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 25);
            this.btnAceptar.TabIndex = 8;
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new System.Drawing.Point(494, 395);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 25);
            this.btnCancelar.TabIndex = 9;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.Click += new EventHandler(this.btnCancelar_Click);
            // 
            // frmPlantillasAgenda
            // 
            this.ClientSize = new System.Drawing.Size(596, 432);
            this.Controls.Add(this.lstPlantillas);
            this.Controls.Add(this.lblNombre);
            this.Controls.Add(this.txtNombre);
            this.Controls.Add(this.lblAsunto);
            this.Controls.Add(this.txtAsunto);
            this.Controls.Add(this.lblTexto);
            this.Controls.Add(this.txtTexto);
            this.Controls.Add(this.chkPredeterminada);
            this.Controls.Add(this.btnNueva);
            this.Controls.Add(this.btnGuardar);
            this.Controls.Add(this.btnBorrar);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.btnCancelar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPlantillasAgenda";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Plantillas de la agenda";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
