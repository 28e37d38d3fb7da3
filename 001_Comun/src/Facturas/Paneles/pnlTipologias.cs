/*
 * A WinForms user control that shows up to four typology combo fields in one row and serves either
 * issued invoices or receipts. The host calls Inicializar or InicializarRecibos, which fill each
 * combo from a service list, set its label and visibility from integer flags in config, and report
 * whether any flag is on. The string properties read and write each combo's text directly. Field
 * widths are fitted on Load for three fields and inside InicializarRecibos for four, and
 * VisibilidadTipologia later toggles the receipt field, still gated by config.
 */
using System;
using System.Windows.Forms;
using Controles.IxraLix;
using System.Collections.Generic;
using Comun.Auxiliar;
using Comun.AppContext;
using Modelo.Entidades;
using static Modelo.Configuracion.Visualizacion;
using System.Drawing;

namespace Comun.Facturas.Paneles
{
    using static Modelo.Factorias.Servicios;

    /// <summary>
    /// Panel que contiene los campos de tipologia de la factura que se va a emitir.
    /// </summary>
    public class pnlTipologias : Controles.IxraLix.MNUserControl
    {
        /// <summary>
        /// Fills the control with 5 px padding and holds the four fields docked left. The designer
        /// places typology 1 at x=5, followed by 2, 3 and the receipt field.
        /// </summary>
        private MNPanel mnPanel1;
        private Controles.MNCampo mncTipologia3;
        private Controles.MNCampo mncTipologia2;
        private Controles.MNCampo mncTipologia1;
        private Controles.MNCampo mncTipologiaRecibo;

        /// <summary>
        /// Each of the four properties passes straight through to its field's combo Text, so it
        /// works the same whether or not the field is visible.
        /// </summary>
        public string Tipologia1
        {
            get
            {
                return this.mncTipologia1.CampoCombo.Text;
            }
            set
            {
                this.mncTipologia1.CampoCombo.Text = value;
            }
        }
        public string Tipologia2
        {
            get
            {
                return this.mncTipologia2.CampoCombo.Text;
            }
            set
            {
                this.mncTipologia2.CampoCombo.Text = value;
            }
        }
        public string Tipologia3
        {
            get
            {
                return this.mncTipologia3.CampoCombo.Text;
            }
            set
            {
                this.mncTipologia3.CampoCombo.Text = value;
            }
        }
        public string TipologiaRecibo
        {
            get
            {
                return this.mncTipologiaRecibo.CampoCombo.Text;
            }
            set
            {
                this.mncTipologiaRecibo.CampoCombo.Text = value;
            }
        }

        private System.ComponentModel.IContainer components = null;

        public pnlTipologias()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Inicializa los combobox de tipologias de la factura. Devuelve true si tiene alguna tipología visible.
        /// </summary>
        public bool Inicializar(string instancia, config configuracion)
        {
            // The list index 1–3 selects which typology list feeds each combo, and the same index
            // appears in the field-name string. In the invoice path the receipt field gets no list
            // and is hidden below.
            List<string> combos = ServicioFacturacion.obtenerTipologiasFact(instancia, 1);

            MNComboBoxEditable.crearComboBoxEditable(instancia, 0, mncTipologia1, "facturacionEmitida", "tipologia1", combos, TipoComboEditable.ComboValores);

            combos = ServicioFacturacion.obtenerTipologiasFact(instancia, 2);
            MNComboBoxEditable.crearComboBoxEditable(instancia, 0, mncTipologia2, "facturacionEmitida", "tipologia2", combos, TipoComboEditable.ComboValores);

            combos = ServicioFacturacion.obtenerTipologiasFact(instancia, 3);
            MNComboBoxEditable.crearComboBoxEditable(instancia, 0, mncTipologia3, "facturacionEmitida", "tipologia3", combos, TipoComboEditable.ComboValores);

            mncTipologia1.Etiqueta = AppContext.AppContext.EtiquetasIni.Tipologia1;
            // Only a flag value of exactly 1 shows the field. Any other value hides it.
            this.mncTipologia1.Visible = configuracion.bvertipologia1 == 1 ? true : false;

            mncTipologia2.Etiqueta = AppContext.AppContext.EtiquetasIni.Tipologia2;
            this.mncTipologia2.Visible = configuracion.bvertipologia2 == 1 ? true : false;

            mncTipologia3.Etiqueta = AppContext.AppContext.EtiquetasIni.Tipologia3;
            this.mncTipologia3.Visible = configuracion.bvertipologia3 == 1 ? true : false;

            this.mncTipologiaRecibo.Visible = false;


            // Sums the three flags. For example, flags 0, 1 and 0 give 1 > 0, so the method
            // returns true.
            return (configuracion.bvertipologia1 + configuracion.bvertipologia2 + configuracion.bvertipologia3) > 0;
        }

        /// <summary>
        /// Inicializa los combobox de tipologias de la reibos. Devuelve true si tiene alguna tipología visible.
        /// </summary>
        public bool InicializarRecibos(string instancia, config configuracion, bool mostrarTipologiaRecibos)
        {
            // The receipt path uses ServicioCobros and the "recibos" context, and index 0 feeds
            // the fourth, receipt-only field.
            List<string> combos = ServicioCobros.obtenerTipologiasRecibos(instancia, 1);
            MNComboBoxEditable.crearComboBoxEditable(instancia, 0, mncTipologia1, "recibos", "tipologia1", combos, TipoComboEditable.ComboValores);

            combos = ServicioCobros.obtenerTipologiasRecibos(instancia, 2);
            MNComboBoxEditable.crearComboBoxEditable(instancia, 0, mncTipologia2, "recibos", "tipologia2", combos, TipoComboEditable.ComboValores);

            combos = ServicioCobros.obtenerTipologiasRecibos(instancia, 3);
            MNComboBoxEditable.crearComboBoxEditable(instancia, 0, mncTipologia3, "recibos", "tipologia3", combos, TipoComboEditable.ComboValores);

            combos = ServicioCobros.obtenerTipologiasRecibos(instancia, 0);
            MNComboBoxEditable.crearComboBoxEditable(instancia, 0, mncTipologiaRecibo, "recibos", "tipologiarecibo", combos, TipoComboEditable.ComboValores);

            // The labels are fixed text here instead of the configured EtiquetasIni labels used
            // for invoices.
            mncTipologia1.Etiqueta = "Tipología recibos 1";
            this.mncTipologia1.Visible = configuracion.bvertipologia1Recibo == 1 ? true : false;

            mncTipologia2.Etiqueta = "Tipología recibos 2";
            this.mncTipologia2.Visible = configuracion.bvertipologia2Recibo == 1 ? true : false;

            mncTipologia3.Etiqueta = "Tipología recibos 3";
            this.mncTipologia3.Visible = configuracion.bvertipologia3Recibo == 1 ? true : false;

            mncTipologiaRecibo.Etiqueta = "Tipología recibos";
            // The receipt field needs both its config flag at 1 and the caller's
            // mostrarTipologiaRecibos.
            this.mncTipologiaRecibo.Visible = (configuracion.bvertipologiarecibo == 1) && mostrarTipologiaRecibos ? true : false;

            // Four fields share the row, so the width is divided by four here. If this runs before
            // Load, the first three fields then total about three quarters of the space, and the
            // check in pnlTipologias_Load no longer shrinks them.
            CambiarTamañoParaRecibos();

            // Counts the receipt flag but not mostrarTipologiaRecibos, so the result can be true
            // while the receipt field stays hidden.
            return (configuracion.bvertipologia1Recibo + configuracion.bvertipologia2Recibo + configuracion.bvertipologia3Recibo + configuracion.bvertipologiarecibo) > 0;
        }

        private void pnlTipologias_Load(object sender, EventArgs e)
        {
            // The available width is the control width minus the panel's left padding only. The
            // check sums the widths of all three fields, including hidden ones. At design size
            // 210+222+233=665 is at most 902−5=897, so nothing changes. At width 600, 595 < 665
            // and each field becomes 595/3=198 by integer division.
            int tamanyoCampo = this.Size.Width - this.mnPanel1.Padding.Left;

            if (mncTipologia1.Size.Width + mncTipologia2.Size.Width + mncTipologia3.Size.Width > tamanyoCampo)
            {
                tamanyoCampo = tamanyoCampo / 3;

                mncTipologia1.Size = new Size(tamanyoCampo, mncTipologia1.Size.Height);
                mncTipologia2.Size = new Size(tamanyoCampo, mncTipologia2.Size.Height);
                mncTipologia3.Size = new Size(tamanyoCampo, mncTipologia3.Size.Height);
            }
        }

        private void CambiarTamañoParaRecibos()
        {
            // This is the same rule over four fields. At design size 210+222+233+227=892 is at
            // most 897, so no resize happens. At width 800, each field becomes 795/4=198.
            int tamanyoCampo = this.Size.Width - this.mnPanel1.Padding.Left;

            if (mncTipologia1.Size.Width + mncTipologia2.Size.Width + mncTipologia3.Size.Width + mncTipologiaRecibo.Size.Width > tamanyoCampo)
            {
                tamanyoCampo = tamanyoCampo / 4;

                mncTipologia1.Size = new Size(tamanyoCampo, mncTipologia1.Size.Height);
                mncTipologia2.Size = new Size(tamanyoCampo, mncTipologia2.Size.Height);
                mncTipologia3.Size = new Size(tamanyoCampo, mncTipologia3.Size.Height);
                mncTipologiaRecibo.Size = new Size(tamanyoCampo, mncTipologiaRecibo.Size.Height);
            }
        }

        /// <summary>
        /// Cambiar la visibilidad del panel recibo
        /// </summary>
        public void VisibilidadTipologia(bool visible, config configuracion)
        {
            // The receipt field is shown only when the config flag is 1 and visible is true. In
            // every other case it is hidden.
            if (configuracion.bvertipologiarecibo == 1 ? true : false)
                this.mncTipologiaRecibo.Visible = visible;
            else
                this.mncTipologiaRecibo.Visible = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The receipt field starts hidden, and the Load handler that fits the three typology
        /// widths is attached at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.mnPanel1 = new MNPanel();
            this.mncTipologia3 = new Controles.MNCampo();
            this.mncTipologia2 = new Controles.MNCampo();
            this.mncTipologia1 = new Controles.MNCampo();
            this.mncTipologiaRecibo = new Controles.MNCampo();
            this.mnPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mnPanel1
            // 
            this.mnPanel1.BorderColor = Color.Transparent;
            this.mnPanel1.Controls.Add(this.mncTipologiaRecibo);
            this.mnPanel1.Controls.Add(this.mncTipologia3);
            this.mnPanel1.Controls.Add(this.mncTipologia2);
            this.mnPanel1.Controls.Add(this.mncTipologia1);
            this.mnPanel1.Dock = DockStyle.Fill;
            this.mnPanel1.Location = new Point(0, 0);
            this.mnPanel1.Name = "mnPanel1";
            this.mnPanel1.Padding = new Padding(5);
            this.mnPanel1.Size = new Size(902, 55);
            this.mnPanel1.TabIndex = 2;
            // 
            // mncTipologia3
            // 
            this.mncTipologia3.AutoHideBorder = false;
            this.mncTipologia3.BackColor = SystemColors.Window;
            this.mncTipologia3.Color = Color.FromArgb(33, 33, 33);
            this.mncTipologia3.ColumnasQueOcupa = 0;
            this.mncTipologia3.Dock = DockStyle.Left;
            this.mncTipologia3.Etiqueta = "Tipología 3";
            this.mncTipologia3.FilasQueOcupa = 0;
            this.mncTipologia3.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.mncTipologia3.Location = new Point(437, 5);
            this.mncTipologia3.MaxLength = 0;
            this.mncTipologia3.MinimumSize = new Size(0, 43);
            this.mncTipologia3.Name = "mncTipologia3";
            this.mncTipologia3.Size = new Size(233, 45);
            this.mncTipologia3.SoloLectura = false;
            this.mncTipologia3.TabIndex = 2;
            this.mncTipologia3.Tipo = TipoCampo.Combo;
            this.mncTipologia3.Valor = "";
            // 
            // mncTipologia2
            // 
            this.mncTipologia2.AutoHideBorder = false;
            this.mncTipologia2.BackColor = SystemColors.Window;
            this.mncTipologia2.Color = Color.FromArgb(33, 33, 33);
            this.mncTipologia2.ColumnasQueOcupa = 0;
            this.mncTipologia2.Dock = DockStyle.Left;
            this.mncTipologia2.Etiqueta = "Tipología 2";
            this.mncTipologia2.FilasQueOcupa = 0;
            this.mncTipologia2.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.mncTipologia2.Location = new Point(215, 5);
            this.mncTipologia2.MaxLength = 0;
            this.mncTipologia2.MinimumSize = new Size(0, 43);
            this.mncTipologia2.Name = "mncTipologia2";
            this.mncTipologia2.Size = new Size(222, 45);
            this.mncTipologia2.SoloLectura = false;
            this.mncTipologia2.TabIndex = 1;
            this.mncTipologia2.Tipo = TipoCampo.Combo;
            this.mncTipologia2.Valor = "";
            // 
            // mncTipologia1
            // 
            this.mncTipologia1.AutoHideBorder = false;
            this.mncTipologia1.BackColor = SystemColors.Window;
            this.mncTipologia1.Color = Color.FromArgb(33, 33, 33);
            this.mncTipologia1.ColumnasQueOcupa = 0;
            this.mncTipologia1.Dock = DockStyle.Left;
            this.mncTipologia1.Etiqueta = "Tipología 1";
            this.mncTipologia1.FilasQueOcupa = 0;
            this.mncTipologia1.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.mncTipologia1.Location = new Point(5, 5);
            this.mncTipologia1.MaxLength = 0;
            this.mncTipologia1.MinimumSize = new Size(0, 43);
            this.mncTipologia1.Name = "mncTipologia1";
            this.mncTipologia1.Size = new Size(210, 45);
            this.mncTipologia1.SoloLectura = false;
            this.mncTipologia1.TabIndex = 0;
            this.mncTipologia1.Tipo = TipoCampo.Combo;
            this.mncTipologia1.Valor = "";
            // 
            // mncTipologiaRecibo
            // 
            this.mncTipologiaRecibo.AutoHideBorder = false;
            this.mncTipologiaRecibo.BackColor = SystemColors.Window;
            this.mncTipologiaRecibo.Color = Color.FromArgb(33, 33, 33);
            this.mncTipologiaRecibo.ColumnasQueOcupa = 0;
            this.mncTipologiaRecibo.Dock = DockStyle.Left;
            this.mncTipologiaRecibo.Etiqueta = "Tipología Recibo";
            this.mncTipologiaRecibo.FilasQueOcupa = 0;
            this.mncTipologiaRecibo.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.mncTipologiaRecibo.Location = new Point(670, 5);
            this.mncTipologiaRecibo.MaxLength = 0;
            this.mncTipologiaRecibo.MinimumSize = new Size(0, 43);
            this.mncTipologiaRecibo.Name = "mncTipologiaRecibo";
            this.mncTipologiaRecibo.Size = new Size(227, 45);
            this.mncTipologiaRecibo.SoloLectura = false;
            this.mncTipologiaRecibo.TabIndex = 3;
            this.mncTipologiaRecibo.Tipo = TipoCampo.Combo;
            this.mncTipologiaRecibo.Valor = "";
            this.mncTipologiaRecibo.Visible = false;
            // 
            // pnlTipologias
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.mnPanel1);
            this.Name = "pnlTipologias";
            this.Size = new Size(902, 55);
            this.Load += new EventHandler(this.pnlTipologias_Load);
            this.mnPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
