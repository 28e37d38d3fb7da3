/*
 * A modal dialog that lets the user pick a privacy level from the levels the current company has
 * in an instance, or no level at all. The constructor stores the instance and the current level,
 * and presets the result to that level. On Load, CargarNiveles fills the combo with a "no level"
 * entry followed by one entry per level, and selects the current level. Aceptar copies the
 * selected entry's key into nivelSeguridadSeleccionado and closes with OK. Cancelar closes with
 * Cancel and leaves the preset value in place, so callers read the property after the dialog
 * closes.
 */
using Comun.Properties;
using Controles;
using Controles.IxraLix;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Comun.Seguridad
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    ///     Elige el nivel de privacidad de una ficha, actuación o documento entre los niveles de la empresa.
    /// </summary>
    public class frmNivelSeguridad : LorreVik
    {
        /// <summary>
        /// Text of the first combo entry. Its key is null, and that null is what Aceptar returns
        /// for "no level".
        /// </summary>
        private const string SIN_NIVEL = "Sin nivel de privacidad";

        private readonly string instancia;
        private readonly short? nivelActual;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlCentral;
        private System.Windows.Forms.Label lblNivel;
        private System.Windows.Forms.ComboBox cmbNiveles;
        private System.Windows.Forms.Panel pnlBotones;
        private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
        private Controles.IxraLix.DaltaVia_WinForms btnAceptar;

        /// <summary>
        ///     Nivel elegido al aceptar; null si se elige "Sin nivel de privacidad".
        /// </summary>
        public short? nivelSeguridadSeleccionado { get; private set; }

        public frmNivelSeguridad(string instancia, short? nivelActual = null)
        {
            this.InitializeComponent();
            this.instancia = instancia;
            this.nivelActual = nivelActual;
            // Presetting the result means a cancelled dialog reports the level the caller passed
            // in, not null.
            this.nivelSeguridadSeleccionado = nivelActual;
            this.Icon = Resources.Permisos;
        }

        private void CargarNiveles()
        {
            var elementos = new List<KeyValuePair<short?, string>>();
            elementos.Add(new KeyValuePair<short?, string>(null, SIN_NIVEL));
            foreach (nivelpermisos nivel in ServicioNivelesSeguridad.obtenerNivelesPermisos(instancia, AppContext.AppContext.numEmpresa, false, false))
            {
                // A level with a null number is skipped, because a null key is reserved for the
                // "no level" entry and would be indistinguishable from it.
                if (nivel.nivel == null)
                    continue;
                // Tries the predefined description first, then the stored one, then the default
                // text plus the number. For example, level 3 with neither description shows the
                // default text followed by "3".
                string descripcion = ServicioNivelesSeguridad.ObtenerDescripcionNivelPredefinido(nivel.nivel.Value, false)
                    ?? nivel.descripcion
                    ?? string.Format("{0} {1}", Modelo.Servicios.ServicioComun.ServicioComun.DESCRIPCION_NIVEL_DEFECTO, nivel.nivel);
                elementos.Add(new KeyValuePair<short?, string>((short)nivel.nivel.Value, descripcion));
            }

            cmbNiveles.DisplayMember = "Value";
            cmbNiveles.ValueMember = "Key";
            cmbNiveles.DataSource = elementos;
            // FindIndex returns -1 when the current level is not in the list, and Math.Max turns
            // that into 0, the "no level" entry. A null nivelActual matches that first entry
            // directly.
            cmbNiveles.SelectedIndex = Math.Max(0, elementos.FindIndex(x => x.Key == nivelActual));
        }

        private void frmNivelSeguridad_Load(object sender, EventArgs e)
        {
            CargarNiveles();
            // Runs after CargarNiveles and only when the application setting asks for buttons at
            // the top.
            if (AppContext.AppContext.BotoneraArriba)
            {
                AuxMNStyle.CrearBotoneraSuperior(this, new Control[] { btnAceptar, btnCancelar }, null, false, null, pnlBotones);
            }
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // The cast holds because the DataSource holds only KeyValuePair<short?, string> items.
            // The list always has at least the "no level" entry, so after Load there is a
            // selection.
            nivelSeguridadSeleccionado = ((KeyValuePair<short?, string>)cmbNiveles.SelectedItem).Key;
            Cerrar(DialogResult.OK);
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            Cerrar(DialogResult.Cancel);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pnlCentral = new System.Windows.Forms.Panel();
            this.lblNivel = new System.Windows.Forms.Label();
            this.cmbNiveles = new System.Windows.Forms.ComboBox();
            this.pnlBotones = new System.Windows.Forms.Panel();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlCentral.SuspendLayout();
            this.pnlBotones.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCentral
            // 
            this.pnlCentral.BackColor = System.Drawing.Color.White;
            this.pnlCentral.Controls.Add(this.lblNivel);
            this.pnlCentral.Controls.Add(this.cmbNiveles);
            this.pnlCentral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCentral.Location = new System.Drawing.Point(0, 0);
            this.pnlCentral.Name = "pnlCentral";
            this.pnlCentral.Size = new System.Drawing.Size(308, 100);
            this.pnlCentral.TabIndex = 0;
            // 
            // lblNivel
            // 
            this.lblNivel.AutoSize = true;
            this.lblNivel.Location = new System.Drawing.Point(30, 15);
            this.lblNivel.Name = "lblNivel";
            this.lblNivel.Size = new System.Drawing.Size(98, 13);
            this.lblNivel.TabIndex = 0;
            this.lblNivel.Text = "Nivel de Seguridad";
            // 
            // cmbNiveles
            // 
            this.cmbNiveles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNiveles.Location = new System.Drawing.Point(33, 40);
            this.cmbNiveles.Name = "cmbNiveles";
            this.cmbNiveles.Size = new System.Drawing.Size(240, 21);
            this.cmbNiveles.TabIndex = 1;
            // 
            // pnlBotones
            // 
            this.pnlBotones.Controls.Add(this.btnCancelar);
            this.pnlBotones.Controls.Add(this.btnAceptar);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotones.Location = new System.Drawing.Point(0, 100);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(308, 50);
            this.pnlBotones.TabIndex = 1;
            // 
            // btnCancelar
            // 
            this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelar.ForeColor = System.Drawing.Color.White;
            this.btnCancelar.Location = new System.Drawing.Point(159, 5);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 1;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = false;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // btnAceptar
            // 
            this.btnAceptar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnAceptar.FlatAppearance.BorderSize = 0;
            this.btnAceptar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAceptar.ForeColor = System.Drawing.Color.White;
            this.btnAceptar.Location = new System.Drawing.Point(59, 5);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 0;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = false;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // frmNivelSeguridad
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.cerrarConEscape = true;
            this.ClientSize = new System.Drawing.Size(308, 150);
            this.Controls.Add(this.pnlCentral);
            this.Controls.Add(this.pnlBotones);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmNivelSeguridad";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Nivel de Seguridad";
            this.Load += new System.EventHandler(this.frmNivelSeguridad_Load);
            this.pnlCentral.ResumeLayout(false);
            this.pnlCentral.PerformLayout();
            this.pnlBotones.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
