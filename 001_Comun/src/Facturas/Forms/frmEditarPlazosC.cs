/*
 * Dialog that creates or edits a predefined collection term (plazosc) together with its due dates.
 * The constructor hands the same plazo to two panels: pnlDatosPlazoC for the term's own fields and
 * pnlAltaPlazos for its due dates. It also wires amount-type changes in the first panel into the
 * second. On Aceptar the term is saved through ServicioCobros. A new term is created first, so
 * that its returned id can be passed to pnlAltaPlazos to store the due dates; an existing term is
 * updated instead.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Comun.Auxiliar;
using Comun.Facturas.Paneles;
using Modelo.Contexto;
using Modelo.Entidades;
using Modelo.Servicios.ServicioCobros;

namespace Comun.Facturas.Forms
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Alta o modificación de un plazo de cobro predefinido: datos del plazo y sus vencimientos.
    /// </summary>
    public class frmEditarPlazosC : Controles.IxraLix.MNAdjustableForm
    {
        private readonly ContextoUsu contexto;
        private plazosc plazo;

        private pnlDatosPlazoC pnlDatosPlazoC;
        private pnlAltaPlazos pnlAltaPlazos;
        private Button btnAceptar;
        private Button btnCancelar;

        /// <summary>
        /// Casts the user context to ContextoCom on every read, so a context of another type throws
        /// InvalidCastException here.
        /// </summary>
        private string instancia { get { return ((ContextoCom)contexto).instancia; } }
        private int numEmpresa { get { return contexto.numEmpresa; } }

        public frmEditarPlazosC(ContextoUsu contexto) : this(contexto, null) { }

        public frmEditarPlazosC(ContextoUsu contexto, plazosc plazo)
        {
            this.contexto = contexto;
            this.plazo = plazo;
            InitializeComponent();
            // A null plazo is what marks the dialog as a new term, here and again in
            // btnAceptar_Click.
            Text = plazo == null ? "Alta de plazo de cobro" : "Modificar plazo de cobro";

            pnlDatosPlazoC.Inicializar(instancia, numEmpresa);
            pnlAltaPlazos.Inicializar(instancia, numEmpresa);
            pnlDatosPlazoC.CargarDatos(plazo);
            pnlAltaPlazos.CargarDatos(plazo);
            // Without a stored term, the due-date panel starts with the Proporcional amount type.
            pnlAltaPlazos.TipoImporte = plazo?.itipoimporte ?? (int)ServicioCobros.TipoImporte.Proporcional;

            pnlDatosPlazoC.TipoImporteCambiado += pnlDatosPlazoC_TipoImporteCambiado;
            // El tipo de importe sólo se puede cambiar mientras el plazo no tiene vencimientos.
            pnlAltaPlazos.Baja += (s, sinPlazos) => pnlDatosPlazoC.HabilitarComboImporte(sinPlazos);
        }

        private void pnlDatosPlazoC_TipoImporteCambiado(object sender, string valor)
        {
            ServicioCobros.TipoImporte tipo;
            // Only strings that Enum.TryParse accepts as ServicioCobros.TipoImporte reach
            // pnlAltaPlazos; any other value leaves its amount type unchanged.
            if (Enum.TryParse(valor, out tipo))
                pnlAltaPlazos.TipoImporte = (int)tipo;
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // Saving is refused while no due date exists, and the dialog stays open so the user
            // can add one.
            if (!pnlAltaPlazos.ExistenPlazos())
            {
                MessageBoxHelper.ShowInfo("Debe dar de alta al menos un vencimiento.");
                return;
            }

            bool esAlta = plazo == null;
            // The entity is created only now, so cancelling an addition leaves the field plazo
            // null.
            if (esAlta) plazo = new plazosc();
            pnlDatosPlazoC.GuardarDatos(plazo);
            if (esAlta)
            {
                // The term is created before its due dates because pnlAltaPlazos.GuardarDatos
                // needs the id that crearPlazosc returns.
                plazo.id = ServicioCobros.crearPlazosc(instancia, numEmpresa, plazo);
                pnlAltaPlazos.GuardarDatos(plazo.id);
            }
            else
                ServicioCobros.actualizarPlazosc(instancia, numEmpresa, plazo);

            // Returning OK lets the caller tell a save apart from Cancelar, whose button closes
            // the dialog with Cancel.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            this.pnlDatosPlazoC = new pnlDatosPlazoC();
            this.pnlAltaPlazos = new pnlAltaPlazos();
            this.btnAceptar = new Button();
            this.btnCancelar = new Button();
            this.SuspendLayout();
            // 
            // pnlDatosPlazoC
            // 
            this.pnlDatosPlazoC.Dock = DockStyle.Top;
            this.pnlDatosPlazoC.Name = "pnlDatosPlazoC";
            this.pnlDatosPlazoC.TabIndex = 0;
            // 
            // pnlAltaPlazos
            // 
            this.pnlAltaPlazos.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlAltaPlazos.Location = new Point(0, this.pnlDatosPlazoC.Height);
            this.pnlAltaPlazos.Name = "pnlAltaPlazos";
            this.pnlAltaPlazos.Size = new Size(560, 480 - this.pnlDatosPlazoC.Height - 40);
            this.pnlAltaPlazos.TabIndex = 1;
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnAceptar.Location = new Point(392, 448);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(75, 25);
            this.btnAceptar.TabIndex = 2;
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            this.btnCancelar.Location = new Point(473, 448);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(75, 25);
            this.btnCancelar.TabIndex = 3;
            this.btnCancelar.Text = "Cancelar";
            // 
            // frmEditarPlazosC
            // 
            this.AcceptButton = this.btnAceptar;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(560, 480);
            this.Controls.Add(this.pnlAltaPlazos);
            this.Controls.Add(this.pnlDatosPlazoC);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.btnCancelar);
            this.MinimizeBox = false;
            this.Name = "frmEditarPlazosC";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
