/*
 * Dialog that creates or edits one BienesPropietarios row belonging to a given bien id. Load and
 * accept each call ObtenerPropietario, so the record is fetched twice. On accept, nombre,
 * porcentaje and notas are overwritten on the fetched copy. The handler then calls update when an
 * id was passed and create otherwise. The three fields and buttons are laid out in code by
 * InitializeComponent.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Comun.Auxiliar;
using Controles;
using Controles.IxraLix;
using Modelo.Contexto;
using Modelo.Entidades;
using TipoCampo = Modelo.Configuracion.Visualizacion.TipoCampo;

namespace Comun.Expedientes.Pestañas.Bienes
{
    using static Modelo.Factorias.Servicios;

    /// <summary>
    /// Alta o edición de un propietario de un bien (nombre, porcentaje de propiedad y notas).
    /// </summary>
    public class frmEditarPropietario : LorreVik
    {
        private readonly ContextoUsu _contexto;
        private readonly int _idBien;
        /// <summary>
        /// Null means a new owner; it also selects the title and the choice between create and
        /// update.
        /// </summary>
        private readonly int? _idPropietario;

        public frmEditarPropietario(ContextoUsu contexto, int idBien, int? idPropietario = null)
        {
            _contexto = contexto;
            _idBien = idBien;
            _idPropietario = idPropietario;
            InitializeComponent();
        }

        /// <summary>
        /// Returns a new record tied to _idBien both when no id was given and when the lookup
        /// returns null. In the second case the accept handler still calls the update method,
        /// because _idPropietario has a value.
        /// </summary>
        private BienesPropietarios ObtenerPropietario()
        {
            BienesPropietarios propietario = null;
            if (_idPropietario.HasValue)
                propietario = ServicioBienesInmuebles.BuscarBienespropietarios(_contexto.instancia, _contexto.numEmpresa, _idPropietario.Value);
            return propietario ?? new BienesPropietarios() { idBien = _idBien };
        }

        private void frmEditarPropietario_Load(object sender, EventArgs e)
        {
            Text = _idPropietario.HasValue ? "Editar Propietario" : "Alta Propietario";
            BienesPropietarios propietario = ObtenerPropietario();
            // Values are passed through as loaded, so nulls reach the controls as null.
            nombre.Valor = propietario.nombre;
            porcentaje.Valor = propietario.porcentaje;
            notas.Valor = propietario.notas;
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            BienesPropietarios propietario = ObtenerPropietario();
            // Direct casts: a non-string Valor in nombre or notas throws InvalidCastException
            // before anything is saved.
            propietario.nombre = (string)nombre.Valor;
            // Null stays null; otherwise Convert.ToDecimal turns 50 or "50" into 50m, and text
            // that cannot be parsed throws before the service call.
            propietario.porcentaje = porcentaje.Valor == null ? (decimal?)null : Convert.ToDecimal(porcentaje.Valor);
            propietario.notas = (string)notas.Valor;

            if (_idPropietario.HasValue)
                ServicioBienesInmuebles.ActualizarBienespropietarios(_contexto.instancia, _contexto.numEmpresa, propietario);
            else
                ServicioBienesInmuebles.CrearBienespropietarios(_contexto.instancia, _contexto.numEmpresa, propietario);
            // Reached only when the service call returns, and closes the modal dialog.
            DialogResult = DialogResult.OK;
        }

        #region DISEÑO

        private IContainer components = null;

        private Panel pnlLabel;
        private Label lblTitulo;
        private FlowLayoutPanel pnlDatos;
        private MNCampo nombre;
        private MNCampo porcentaje;
        private MNCampo notas;
        private Panel pnlBotonera;
        private DaltaVia_WinForms btnCancelar;
        private DaltaVia_WinForms btnAceptar;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Every field gets one column and the explicit size passed in, unlike the bien form, which
        /// sizes its fields from the panel.
        /// </summary>
        private static MNCampo CrearCampo(string nombreCampo, string etiqueta, TipoCampo tipoCampo, Size tamaño, int tabIndex, int maxLength = 0)
        {
            MNCampo campo = new MNCampo();
            campo.AutoHideBorder = false;
            campo.BackColor = SystemColors.Window;
            campo.Color = Color.FromArgb(33, 33, 33);
            campo.ColumnasQueOcupa = 1;
            campo.Etiqueta = etiqueta;
            campo.FilasQueOcupa = 0;
            campo.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, 0);
            campo.MaxLength = maxLength;
            campo.MinimumSize = new Size(0, 43);
            campo.Name = nombreCampo;
            campo.Size = tamaño;
            campo.SoloLectura = false;
            campo.TabIndex = tabIndex;
            campo.Tipo = tipoCampo;
            return campo;
        }

        /// <summary>
        /// btnCancelar has no Click handler and closes through its DialogResult; both the Guardar
        /// button and OnAceptar run btnAceptar_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlLabel = new Panel();
            this.lblTitulo = new Label();
            this.pnlDatos = new FlowLayoutPanel();
            this.nombre = CrearCampo("nombre", "Nombre", TipoCampo.Texto, new Size(330, 46), 0, 255);
            this.porcentaje = CrearCampo("porcentaje", "% Propiedad", TipoCampo.Numero_ha, new Size(140, 46), 1);
            this.notas = CrearCampo("notas", "Notas", TipoCampo.TextoGrande, new Size(476, 80), 2);
            this.pnlBotonera = new Panel();
            this.btnCancelar = new DaltaVia_WinForms();
            this.btnAceptar = new DaltaVia_WinForms();
            this.pnlLabel.SuspendLayout();
            this.pnlDatos.SuspendLayout();
            this.pnlBotonera.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlLabel
            // 
            this.pnlLabel.BackColor = Color.White;
            this.pnlLabel.Controls.Add(this.lblTitulo);
            this.pnlLabel.Dock = DockStyle.Top;
            this.pnlLabel.Location = new Point(10, 10);
            this.pnlLabel.Name = "pnlLabel";
            this.pnlLabel.Size = new Size(504, 36);
            this.pnlLabel.TabIndex = 0;
            // 
            // lblTitulo
            // 
            this.lblTitulo.AutoSize = true;
            this.lblTitulo.Font = new Font("Microsoft Sans Serif", 16F, FontStyle.Bold, GraphicsUnit.Pixel, 0);
            this.lblTitulo.ForeColor = Color.FromArgb(102, 102, 102);
            this.lblTitulo.Location = new Point(9, 10);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Padding = new Padding(4, 0, 0, 0);
            this.lblTitulo.Size = new Size(100, 20);
            this.lblTitulo.TabIndex = 0;
            this.lblTitulo.Text = "Propietario";
            // 
            // pnlDatos
            // 
            this.pnlDatos.BackColor = Color.White;
            this.pnlDatos.Controls.Add(this.nombre);
            this.pnlDatos.Controls.Add(this.porcentaje);
            this.pnlDatos.Controls.Add(this.notas);
            this.pnlDatos.Dock = DockStyle.Fill;
            this.pnlDatos.Location = new Point(10, 46);
            this.pnlDatos.Name = "pnlDatos";
            this.pnlDatos.Padding = new Padding(10, 5, 10, 5);
            this.pnlDatos.Size = new Size(504, 150);
            this.pnlDatos.TabIndex = 1;
            // 
            // pnlBotonera
            // 
            this.pnlBotonera.Controls.Add(this.btnCancelar);
            this.pnlBotonera.Controls.Add(this.btnAceptar);
            this.pnlBotonera.Dock = DockStyle.Bottom;
            this.pnlBotonera.Location = new Point(10, 196);
            this.pnlBotonera.Name = "pnlBotonera";
            this.pnlBotonera.Size = new Size(504, 63);
            this.pnlBotonera.TabIndex = 2;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = AnchorStyles.Bottom;
            this.btnCancelar.BackColor = Color.FromArgb(102, 102, 102);
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatAppearance.MouseDownBackColor = Color.FromArgb(145, 210, 60);
            this.btnCancelar.FlatAppearance.MouseOverBackColor = Color.FromArgb(160, 160, 160);
            this.btnCancelar.FlatStyle = FlatStyle.Flat;
            this.btnCancelar.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnCancelar.ForeColor = Color.White;
            this.btnCancelar.Location = new Point(251, 11);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(90, 40);
            this.btnCancelar.TabIndex = 1;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = AnchorStyles.Bottom;
            this.btnAceptar.BackColor = Color.FromArgb(102, 102, 102);
            this.btnAceptar.FlatAppearance.BorderSize = 0;
            this.btnAceptar.FlatAppearance.MouseDownBackColor = Color.FromArgb(145, 210, 60);
            this.btnAceptar.FlatAppearance.MouseOverBackColor = Color.FromArgb(160, 160, 160);
            this.btnAceptar.FlatStyle = FlatStyle.Flat;
            this.btnAceptar.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnAceptar.ForeColor = Color.White;
            this.btnAceptar.Location = new Point(155, 11);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(90, 40);
            this.btnAceptar.TabIndex = 0;
            this.btnAceptar.Text = "&Guardar";
            this.btnAceptar.UseVisualStyleBackColor = true;
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
            // 
            // frmEditarPropietario
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.cerrarConEscape = true;
            this.ClientSize = new Size(524, 259);
            this.Controls.Add(this.pnlDatos);
            this.Controls.Add(this.pnlLabel);
            this.Controls.Add(this.pnlBotonera);
            this.Estilo = LorreVik.EEstilo.Dialogo;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEditarPropietario";
            this.Padding = new Padding(10, 10, 10, 0);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Propietario";
            this.OnAceptar += new EventHandler(this.btnAceptar_Click);
            this.Load += new EventHandler(this.frmEditarPropietario_Load);
            this.pnlLabel.ResumeLayout(false);
            this.pnlLabel.PerformLayout();
            this.pnlDatos.ResumeLayout(false);
            this.pnlBotonera.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
