/*
 * Shows a dialog that creates or edits one predefined diagnosis. The constructor picks the mode
 * from whether a diagnosis object was passed in. It then fills the type and CIE-9 combo lists from
 * ServicioComun.obtenerComboValores and loads the object's fields into the controls. On Guardar,
 * the code runs validaDatos, then actualizarModelo copies the control values back into diagPred,
 * then it calls crearDiagnosticoPredef or actualizarDiagnosticoPredef. Setting DialogResult tells
 * the caller the outcome.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Modelo.Entidades;

namespace Comun.Diagnosticos
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Formulario para el alta o edición de diagnósticos predefinidos.
    /// Si modoEdicion es false se quiere ALTA. Si modoEdicion es true se quiere modificar.
    /// </summary>
    public class frmEditarDiagnosticoPredef : Controles.IxraLix.LorreVik
    {
        private string instancia;
        private int numEmpresa;
        private diagnosticoPredef diagPred;

        // true si se quiere modificar
        private bool modoEdicion;

        private System.ComponentModel.IContainer components = null;
        private Panel panel1;
        private Controles.MNCampo tipo;
        private Controles.MNCampo descripcion;
        private DevExpress.XtraEditors.SimpleButton btnGuardar;
        private DevExpress.XtraEditors.SimpleButton btnCancelar;
        private Controles.MNCampo codigoCie;

        /// <summary>
        /// Crea una nueva ventana para agregar un nueva diagnostico predefinido.
        /// </summary>
        /// <param name="instancia">Nombre de la instancia.</param>
        /// <param name="numEmpresa">Número de la empresa.</param>
        public frmEditarDiagnosticoPredef(string instancia, int numEmpresa) : this(instancia, numEmpresa, null)
        {
        }

        /// <summary>
        /// Crea una nueva ventana para editar un diagnóstico predefinido.
        /// </summary>
        /// <param name="instancia">Nombre de la instancia.</param>
        /// <param name="numEmpresa">Número de la empresa.</param>
        /// <param name="diagPred">Diagnóstico Predefinido que se quiere editar. null si se quiere crear algo nuevo.</param>
        public frmEditarDiagnosticoPredef(string instancia, int numEmpresa, diagnosticoPredef diagPred)
        {
            // Must run first: the steps below append to Text and use the controls this call
            // creates.
            InitializeComponent();

            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.diagPred = diagPred;

            this.modoEdicion = (diagPred != null);

            // Ponemos el texto de la ventana para indicar si es alta o modificación.
            if (modoEdicion)
                Text += " (Modif.)";
            else
            {
                Text += " (Altas)";
                // In alta mode an empty object is created so cargarDatos, validaDatos and
                // actualizarModelo can read and write diagPred without null checks.
                this.diagPred = new diagnosticoPredef();
            }

            // The combo lists are filled before cargarDatos assigns the current values to the
            // controls.
            inicializar();
            cargarDatos();
        }

        private void inicializar()
        {
            // Asignamos el delegado.
            tipo.crearContextMenu("Modificar Lista Selección...", gestionDeTipos);
            // The context menu entry and the combo's add-element event both open the same list
            // editor.
            tipo.CampoCombo.OnAnhadirElementoCombo += gestionDeTipos;

            codigoCie.crearContextMenu("Modificar Lista Selección...", gestionDeCodigosCie);
            codigoCie.CampoCombo.OnAnhadirElementoCombo += gestionDeCodigosCie;

            rellenarComboTipo();
            rellenarComboCodCie();
        }

        protected void gestionDeTipos(object sender, EventArgs args)
        {
            // Passes 0 rather than numEmpresa, matching the key rellenarComboTipo uses to read the
            // list, so the editor and the reader work on the same values.
            frmSeleccionarComboValores f = new frmSeleccionarComboValores(this.instancia, 0, "diagnosticos", "tipo");
            f.ShowDialog();

            // The dialog is modal, so this reload runs only after it closes and picks up any
            // entries added or removed there.
            rellenarComboTipo();
        }

        protected void gestionDeCodigosCie(object sender, EventArgs args)
        {
            // Same pattern as gestionDeTipos but for the "codigocie9" list, again with 0 as the
            // company argument.
            frmSeleccionarComboValores f = new frmSeleccionarComboValores(this.instancia, 0, "diagnosticos", "codigocie9");
            f.ShowDialog();

            rellenarComboCodCie();
        }

        private void rellenarComboTipo()
        {
            // Añadimos los valores que están en el XML.
            tipo.CampoCombo.Items.Clear();
            // Items are cleared first so each reload after the list editor replaces the entries
            // instead of duplicating them.
            foreach (string s in ServicioComun.obtenerComboValores(this.instancia, 0, "diagnosticos", "tipo", false))
                tipo.CampoCombo.Items.Add(s);
        }

        private void rellenarComboCodCie()
        {
            // Añadimos los valores que están en el XML.
            codigoCie.CampoCombo.Items.Clear();
            foreach (string s in ServicioComun.obtenerComboValores(this.instancia, 0, "diagnosticos", "codigocie9", false))
                codigoCie.CampoCombo.Items.Add(s);
        }

        /// <summary>
        /// Carga los datos del objeto modelo al formulario.
        /// </summary>
        private void cargarDatos()
        {
            // In alta mode these are the fields of the freshly created object.
            descripcion.Valor = diagPred.diagnostico;
            codigoCie.Valor = diagPred.codigocie9;
            tipo.Valor = diagPred.tipo;
        }


        /// <summary>
        /// Crea un nuevo diagnóstico predefinido.
        /// Se asume que el diagPred está completo y listo para guardar en la base de datos.
        /// </summary>
        private void alta()
        {
            ServicioDiagnosticos.crearDiagnosticoPredef(instancia, numEmpresa, diagPred);
        }

        /// <summary>
        /// Modifica el diagnóstico predefinido que hubiera.
        /// Se asume que el diagPred está completo y listo para actualizar los datos en la base de datos.
        /// </summary>
        private void modificar()
        {
            ServicioDiagnosticos.actualizarDiagnosticoPredef(this.instancia, this.numEmpresa, this.diagPred);
        }

        /// <summary>
        /// Valida los datos que hay en el formulario.
        /// </summary>
        /// <returns>true si los datos son válidos.</returns>
        private bool validaDatos()
        {
            if (string.IsNullOrEmpty(descripcion.Text))
            {
                MessageBox.Show("No se puede dejar la Descripción en blanco.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            } else {
                // The trimmed text is written back before the duplicate search, so a name typed
                // with surrounding spaces is looked up as it will be stored.
                descripcion.Text = descripcion.Text.Trim();
	           
	            // Si el nombre actual del diagnóstico es diferente a lo que está escrito en el formulario,
	            // comprobamos si existe ya en la base de datos un diagnóstico con ese nombre.
                if (descripcion.Text != diagPred.diagnostico && null != ServicioDiagnosticos.buscarDiagnosticoPredefPorNombre(this.instancia, this.numEmpresa, descripcion.Text, false))
                {
                    MessageBox.Show("Ya existe un diagnóstico predefinido con ese nombre.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                } else return true;
            }
        }

        private void actualizarModelo()
        {
            // These values are read from Valor, after validaDatos has already trimmed the
            // description.
            diagPred.diagnostico = (string)descripcion.Valor;
            diagPred.tipo = (string)tipo.Valor;
            diagPred.codigocie9 = (string)codigoCie.Valor;
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a form shown with ShowDialog closes it. The caller sees
            // Cancel, and nothing is saved.
            DialogResult = DialogResult.Cancel;
            
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            // On failure the warning has already been shown, and the form stays open with diagPred
            // unchanged.
            if (validaDatos())
            {
                // Introducimos los datos en el modelo.
                actualizarModelo();

                // Realizamos la operación correspondiente contra el servicio.
                if (modoEdicion) modificar();
                else alta();
                
                // Reached only if the service call returns without throwing. An exception leaves
                // the form open, with diagPred already holding the new values.
                DialogResult = DialogResult.OK;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components is only ever null here, because InitializeComponent creates no container,
            // so only base.Dispose does work.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. Tab order is descripcion (1), tipo (3), codigoCie (7), then Guardar
        /// (290) and Cancelar (291), and both button Click events are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.codigoCie = new Controles.MNCampo();
            this.tipo = new Controles.MNCampo();
            this.descripcion = new Controles.MNCampo();
            this.btnGuardar = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancelar = new DevExpress.XtraEditors.SimpleButton();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Window;
            this.panel1.Controls.Add(this.codigoCie);
            this.panel1.Controls.Add(this.tipo);
            this.panel1.Controls.Add(this.descripcion);
            this.panel1.Location = new System.Drawing.Point(8, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(361, 133);
            this.panel1.TabIndex = 0;
            // 
            // codigoCie
            // 
            this.codigoCie.AutoHideBorder = false;
            this.codigoCie.BackColor = System.Drawing.SystemColors.Window;
            this.codigoCie.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.codigoCie.ColumnasQueOcupa = 0;
            this.codigoCie.Etiqueta = "Código CIE-9";
            this.codigoCie.FilasQueOcupa = 0;
            this.codigoCie.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.codigoCie.Location = new System.Drawing.Point(182, 67);
            this.codigoCie.MaxLength = 0;
            this.codigoCie.MinimumSize = new System.Drawing.Size(0, 45);
            this.codigoCie.Name = "codigoCie";
            this.codigoCie.Size = new System.Drawing.Size(150, 46);
            this.codigoCie.SoloLectura = false;
            this.codigoCie.TabIndex = 7;
            this.codigoCie.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.codigoCie.Valor = "";
            // 
            // tipo
            // 
            this.tipo.AutoHideBorder = false;
            this.tipo.BackColor = System.Drawing.SystemColors.Window;
            this.tipo.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.tipo.ColumnasQueOcupa = 0;
            this.tipo.Etiqueta = "Tipo";
            this.tipo.FilasQueOcupa = 0;
            this.tipo.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.tipo.Location = new System.Drawing.Point(13, 67);
            this.tipo.MaxLength = 0;
            this.tipo.MinimumSize = new System.Drawing.Size(0, 45);
            this.tipo.Name = "tipo";
            this.tipo.Size = new System.Drawing.Size(159, 46);
            this.tipo.SoloLectura = false;
            this.tipo.TabIndex = 3;
            this.tipo.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.tipo.Valor = "";
            // 
            // descripcion
            // 
            this.descripcion.AutoHideBorder = false;
            this.descripcion.BackColor = System.Drawing.SystemColors.Window;
            this.descripcion.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.descripcion.ColumnasQueOcupa = 0;
            this.descripcion.Etiqueta = "Descripción";
            this.descripcion.FilasQueOcupa = 0;
            this.descripcion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.descripcion.Location = new System.Drawing.Point(13, 15);
            this.descripcion.MaxLength = 0;
            this.descripcion.MinimumSize = new System.Drawing.Size(0, 45);
            this.descripcion.Name = "descripcion";
            this.descripcion.Size = new System.Drawing.Size(319, 46);
            this.descripcion.SoloLectura = false;
            this.descripcion.TabIndex = 1;
            this.descripcion.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.descripcion.Valor = "";
            // 
            // btnGuardar
            // 
            this.btnGuardar.Appearance.Options.UseTextOptions = true;
            this.btnGuardar.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnGuardar.Location = new System.Drawing.Point(96, 151);
            this.btnGuardar.LookAndFeel.SkinName = "WelleToBotones";
            this.btnGuardar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnGuardar.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnGuardar.Name = "btnGuardar";
            this.btnGuardar.Size = new System.Drawing.Size(90, 40);
            this.btnGuardar.TabIndex = 290;
            this.btnGuardar.Text = "&Guardar";
            this.btnGuardar.Click += new System.EventHandler(this.btnGuardar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Appearance.Options.UseTextOptions = true;
            this.btnCancelar.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnCancelar.Location = new System.Drawing.Point(190, 151);
            this.btnCancelar.LookAndFeel.SkinName = "WelleToBotones";
            this.btnCancelar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnCancelar.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 291;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // frmEditarDiagnosticoPredef
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.cerrarConEscape = true;
            this.ClientSize = new System.Drawing.Size(378, 199);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnGuardar);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(394, 238);
            this.Name = "frmEditarDiagnosticoPredef";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Diagnóstico Predefinido";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
