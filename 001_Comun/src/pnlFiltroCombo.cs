/*
 * A WinForms control that shows a label and a drop-down list of FiltroConsulta items and turns the
 * chosen item into a filter string. Selecting an item stores it, builds FiltroSeleccionado
 * (optionally wrapped with an additional filter and connector), saves the item's ID to the
 * registry when ClaveRegistro is set, and raises FiltroCambiado with the string. The Inicializando
 * flag mutes this chain while the list is being bound, so callers bind the list and then call
 * LanzarEventoFiltroCambiado themselves to publish the initial filter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Comun.Auxiliar;

namespace Comun
{
    public class pnlFiltroCombo : Controles.IxraLix.MNUserControl
    {
        /// <summary>
        /// Value name under ClaveRegistro where the selected item's ID is written.
        /// </summary>
        private const string CLAVE_CONSULTA = "cmbFiltroConsulta";

        public enum EEstilo
        {
            Claro,
            Oscuro
        }
        #region Atributos
        /// <summary>
        /// Background used by the dark style; the light style compares against this exact colour to
        /// decide whether to reset the background.
        /// </summary>
        private Color grisoscuro = Color.FromArgb(102, 102, 102);
        List<Comun.Auxiliar.FiltroConsulta> _FiltrosConsulta;
        private EEstilo _Estilo = EEstilo.Claro;
        private pnlFiltro.ETamañoCombos _TamañoCombo = pnlFiltro.ETamañoCombos.Defecto;
        private string _FiltroAdicional, _NexoFiltroAdicional;
        #endregion

        #region Eventos
        public delegate void FiltroComboCambiadoHandler(object sender, FiltroComboEventArgs args);

        public event FiltroComboCambiadoHandler FiltroCambiado;
        #endregion

        #region Propiedades
        [DefaultValue(EEstilo.Claro)]
        public EEstilo Estilo
        {
            get { return this._Estilo; }
            // The dark style always forces the gray background, but the light style restores
            // SystemColors.Control only if the background is still that gray, so any other colour
            // the host set is kept.
            set {
                this._Estilo = value;
                Color ColorLetra = Color.Black;
                switch (_Estilo)
                {
                    case EEstilo.Claro:
                        ColorLetra = Color.Black;
                        if (this.BackColor == grisoscuro)
                            this.BackColor = System.Drawing.SystemColors.Control;
                        break;
                    case EEstilo.Oscuro:
                        ColorLetra = Color.White;
                        this.BackColor = grisoscuro;
                        break;    
                }
            }
        }

        [DefaultValue(pnlFiltro.ETamañoCombos.Defecto)]
        public pnlFiltro.ETamañoCombos TamañoCombo
        {
            get { return _TamañoCombo; }
            set
            {
                // AjustarTamañoCombo changes widths relative to their current values, so assigning
                // the same size again must not run it a second time.
                if (_TamañoCombo != value) {
                    _TamañoCombo = value;
                    AjustarTamañoCombo();
                }
            }
        }

        public string FiltrosConsultaEtiqueta
        {
            get { return lblFiltroConsulta.Text; }
            // Null is ignored. The panel and the control grow or shrink by the width difference
            // between old and new text in the label's font: going from a 46 px text to a 70 px one
            // adds 24 px to both.
            set {
                string sui = value;
                if (sui!=null)
                    if (value != lblFiltroConsulta.Text)
                    {
                        int anchootroo = TextRenderer.MeasureText(lblFiltroConsulta.Text, lblFiltroConsulta.Font).Width;
                        int anchonn = TextRenderer.MeasureText(value, lblFiltroConsulta.Font).Width;
                        this.pnlFiltroConsulta.Width += anchonn - anchootroo;
                        this.Width += anchonn - anchootroo;
                        lblFiltroConsulta.Text = value;
                    }
            }
        }

        public List<Comun.Auxiliar.FiltroConsulta> FiltrosConsulta {
            get { return _FiltrosConsulta; }
            // A null or empty list hides the panel. Binding the DataSource fires
            // SelectedIndexChanged; Inicializando makes that pass record the item without building
            // the filter, saving it or raising the event.
            set {
                _FiltrosConsulta = value;
                cmbFiltroConsulta.DisplayMember = "Texto";
                pnlFiltroConsulta.Visible = FiltrosConsulta != null && FiltrosConsulta.Count > 0;
                try {
                    Inicializando = true;
                    cmbFiltroConsulta.DataSource = FiltrosConsulta;
                } finally {
                    Inicializando = false;
                }
            }
        }

        public string ClaveRegistro { get; set; }
        public string FiltroSeleccionado { get; private set; }
        #endregion
        bool Inicializando = false;
        public pnlFiltroCombo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Public entry point that also persists the selection to the registry.
        /// </summary>
        public void LanzarEventoFiltroCambiado() { LanzarEventoFiltroCambiado(true); }
        public void cambiarColorFiltroCombo()
        {
            pnlFiltroConsulta.BackColor = System.Drawing.SystemColors.Control;

        }


        #region Métodos privados
        /// <summary>
        /// The filter must be rebuilt before raising the event, because the event argument is
        /// FiltroSeleccionado.
        /// </summary>
        private void LanzarEventoFiltroCambiado(bool GuardarEnRegistro)
        {
            if (Inicializando)
                return;
            RecalcularFiltro();
            if (GuardarEnRegistro)
                GuardarFiltroRegistro();
            if (this.FiltroCambiado != null)
                FiltroCambiado(this, new FiltroComboEventArgs(FiltroSeleccionado));
        }

        /// <summary>
        /// If either the extra filter or its connector is empty, only the combo's filter is used;
        /// if the combo gives nothing, the extra filter stands alone; otherwise both are joined,
        /// e.g. extra "a=1", connector "AND", combo "b=2" give "(a=1) AND (b=2)".
        /// </summary>
        private void RecalcularFiltro()
        {
            string sFiltroConsulta = string.Empty;
            if (this.itemFiltroConsulta != null)
                sFiltroConsulta = Comun.Auxiliar.FiltroConsulta.generarStringFiltro(sFiltroConsulta, (Auxiliar.FiltroConsulta)this.itemFiltroConsulta);
            if (string.IsNullOrEmpty(this._FiltroAdicional) || string.IsNullOrEmpty(this._NexoFiltroAdicional))
                FiltroSeleccionado = sFiltroConsulta;
            else {
                if (string.IsNullOrEmpty(sFiltroConsulta))
                    FiltroSeleccionado = this._FiltroAdicional;
                else
                    FiltroSeleccionado = string.Format("({0}) {1} ({2})", this._FiltroAdicional, this._NexoFiltroAdicional, sFiltroConsulta);
            }
        }

        /// <summary>
        /// Does nothing without a registry key or while binding; items that are not FiltroConsulta
        /// are not saved.
        /// </summary>
        private void GuardarFiltroRegistro()
        {
            if (string.IsNullOrEmpty(ClaveRegistro) || Inicializando)
                return;

            if (FiltrosConsulta != null) {
                Comun.Auxiliar.FiltroConsulta selecItem = cmbFiltroConsulta.SelectedItem as Comun.Auxiliar.FiltroConsulta;
                if (selecItem != null) {
                    Controles.Auxiliar.Registro.modificarClave(this.ClaveRegistro, CLAVE_CONSULTA, selecItem.ID);
                }
            }
        }

        /// <summary>
        /// For small combos the list loses 33 px of width and moves 33 px right, so its right edge
        /// stays put, and the control shrinks by the same 33 px; other sizes change nothing.
        /// </summary>
        private void AjustarTamañoCombo() {
            pnlFiltro.ETamañoCombos tam = this.TamañoCombo;
            switch (tam) {
                case pnlFiltro.ETamañoCombos.Pequeños:
                    int anchoRect = 33;
                    cmbFiltroConsulta.Width -= anchoRect;
                    cmbFiltroConsulta.Left  += anchoRect;
                    this.Width -= anchoRect;
                    break;
            }
        }

        private object itemFiltro;

        /// <summary>
        /// Last item chosen in the list, set by the selection handler and read by RecalcularFiltro.
        /// </summary>
        private object itemFiltroConsulta;
        #endregion


        #region Clase FiltroEventArgs
        /// <summary>
        /// Carries the combined filter string to FiltroCambiado subscribers.
        /// </summary>
        public class FiltroComboEventArgs : EventArgs
        {
            public FiltroComboEventArgs(string NuevoFiltro) {
                this.NuevoFiltro = NuevoFiltro;
            }
            public string NuevoFiltro { get; set; }
        }
        #endregion

        private void cmbFiltroConsulta_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The item is stored before the Inicializando check, so a selection made during
            // binding is still used by a later LanzarEventoFiltroCambiado call.
            this.itemFiltroConsulta = cmbFiltroConsulta.SelectedItem;
            LanzarEventoFiltroCambiado();
        }

        #region Diseñador
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Timer tmrBusqueda;
        public System.Windows.Forms.Panel pnlFiltroConsulta;
        private System.Windows.Forms.Label lblFiltroConsulta;
        private System.Windows.Forms.ComboBox cmbFiltroConsulta;

        /// <summary>
        /// Disposing the container also releases the timer created with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The label is anchored left, the list is a non-editable DropDownList anchored right, and
        /// both sit in a panel docked to fill the control.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblFiltroConsulta = new System.Windows.Forms.Label();
            this.cmbFiltroConsulta = new System.Windows.Forms.ComboBox();
            this.pnlFiltroConsulta = new System.Windows.Forms.Panel();
            this.tmrBusqueda = new System.Windows.Forms.Timer(this.components);
            this.pnlFiltroConsulta.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblFiltroConsulta
            // 
            this.lblFiltroConsulta.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblFiltroConsulta.AutoSize = true;
            this.lblFiltroConsulta.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFiltroConsulta.Location = new System.Drawing.Point(3, 11);
            this.lblFiltroConsulta.Name = "lblFiltroConsulta";
            this.lblFiltroConsulta.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblFiltroConsulta.Size = new System.Drawing.Size(46, 13);
            this.lblFiltroConsulta.TabIndex = 2;
            this.lblFiltroConsulta.Text = "Estado";
            this.lblFiltroConsulta.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbFiltroConsulta
            // 
            this.cmbFiltroConsulta.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cmbFiltroConsulta.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFiltroConsulta.FormattingEnabled = true;
            this.cmbFiltroConsulta.Location = new System.Drawing.Point(52, 7);
            this.cmbFiltroConsulta.Name = "cmbFiltroConsulta";
            this.cmbFiltroConsulta.Size = new System.Drawing.Size(125, 21);
            this.cmbFiltroConsulta.TabIndex = 1;
            this.cmbFiltroConsulta.SelectedIndexChanged += new System.EventHandler(this.cmbFiltroConsulta_SelectedIndexChanged);
            // 
            // pnlFiltroConsulta
            // 
            this.pnlFiltroConsulta.AutoSize = true;
            this.pnlFiltroConsulta.BackColor = System.Drawing.SystemColors.Window;
            this.pnlFiltroConsulta.Controls.Add(this.lblFiltroConsulta);
            this.pnlFiltroConsulta.Controls.Add(this.cmbFiltroConsulta);
            this.pnlFiltroConsulta.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFiltroConsulta.Location = new System.Drawing.Point(0, 0);
            this.pnlFiltroConsulta.Name = "pnlFiltroConsulta";
            this.pnlFiltroConsulta.Size = new System.Drawing.Size(178, 37);
            this.pnlFiltroConsulta.TabIndex = 4;
            // 
            // pnlFiltroCombo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlFiltroConsulta);
            this.Name = "pnlFiltroCombo";
            this.Size = new System.Drawing.Size(178, 37);
            this.pnlFiltroConsulta.ResumeLayout(false);
            this.pnlFiltroConsulta.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
