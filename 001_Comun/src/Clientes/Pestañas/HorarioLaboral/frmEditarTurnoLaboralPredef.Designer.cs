namespace Comun.Clientes.Pestañas.HorarioLaboral
{
    partial class frmEditarTurnoLaboralPredef
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        private void InitializeComponent()
        {
            this.pnlGeneral = new System.Windows.Forms.Panel();
            this.pnlVistaSimple = new System.Windows.Forms.Panel();
            this.mnTipoTurno = new Controles.MNCampo();
            this.mnTotalHoras = new Controles.MNCampo();
            this.mnHoraIni = new Controles.MNCampo();
            this.mnHoraFin = new Controles.MNCampo();
            this.mnDescripcion = new Controles.MNCampo();
            this.mnRef = new Controles.MNCampo();
            this.panelBotonera = new System.Windows.Forms.Panel();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnGuardar = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlGeneral.SuspendLayout();
            this.pnlVistaSimple.SuspendLayout();
            this.panelBotonera.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlGeneral
            // 
            this.pnlGeneral.BackColor = System.Drawing.SystemColors.Control;
            this.pnlGeneral.Controls.Add(this.pnlVistaSimple);
            this.pnlGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGeneral.Location = new System.Drawing.Point(0, 0);
            this.pnlGeneral.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.pnlGeneral.Name = "pnlGeneral";
            this.pnlGeneral.Padding = new System.Windows.Forms.Padding(20, 20, 20, 10);
            this.pnlGeneral.Size = new System.Drawing.Size(504, 161);
            this.pnlGeneral.TabIndex = 3;
            // 
            // pnlVistaSimple
            // 
            this.pnlVistaSimple.BackColor = System.Drawing.Color.White;
            this.pnlVistaSimple.Controls.Add(this.mnTipoTurno);
            this.pnlVistaSimple.Controls.Add(this.mnTotalHoras);
            this.pnlVistaSimple.Controls.Add(this.mnHoraIni);
            this.pnlVistaSimple.Controls.Add(this.mnHoraFin);
            this.pnlVistaSimple.Controls.Add(this.mnDescripcion);
            this.pnlVistaSimple.Controls.Add(this.mnRef);
            this.pnlVistaSimple.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlVistaSimple.Location = new System.Drawing.Point(20, 20);
            this.pnlVistaSimple.Name = "pnlVistaSimple";
            this.pnlVistaSimple.Size = new System.Drawing.Size(464, 131);
            this.pnlVistaSimple.TabIndex = 2;
            // 
            // mnTipoTurno
            // 
            this.mnTipoTurno.AutoHideBorder = false;
            this.mnTipoTurno.BackColor = System.Drawing.SystemColors.Window;
            this.mnTipoTurno.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnTipoTurno.ColumnasQueOcupa = 0;
            this.mnTipoTurno.Etiqueta = "Tipo Turno";
            this.mnTipoTurno.FilasQueOcupa = 0;
            this.mnTipoTurno.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnTipoTurno.Location = new System.Drawing.Point(10, 68);
            this.mnTipoTurno.MaxLength = 100;
            this.mnTipoTurno.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnTipoTurno.Name = "mnTipoTurno";
            this.mnTipoTurno.Size = new System.Drawing.Size(121, 46);
            this.mnTipoTurno.SoloLectura = false;
            this.mnTipoTurno.TabIndex = 2;
            this.mnTipoTurno.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnTipoTurno.Valor = "";
            // 
            // mnTotalHoras
            // 
            this.mnTotalHoras.AutoHideBorder = false;
            this.mnTotalHoras.BackColor = System.Drawing.SystemColors.Window;
            this.mnTotalHoras.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnTotalHoras.ColumnasQueOcupa = 0;
            this.mnTotalHoras.Etiqueta = "Tiempo Total";
            this.mnTotalHoras.FilasQueOcupa = 0;
            this.mnTotalHoras.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnTotalHoras.Location = new System.Drawing.Point(352, 68);
            this.mnTotalHoras.MaxLength = 0;
            this.mnTotalHoras.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnTotalHoras.Name = "mnTotalHoras";
            this.mnTotalHoras.Size = new System.Drawing.Size(100, 46);
            this.mnTotalHoras.SoloLectura = false;
            this.mnTotalHoras.TabIndex = 5;
            this.mnTotalHoras.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Tiempo;
            this.mnTotalHoras.Valor = 0;
            // 
            // mnHoraIni
            // 
            this.mnHoraIni.AutoHideBorder = false;
            this.mnHoraIni.BackColor = System.Drawing.SystemColors.Window;
            this.mnHoraIni.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnHoraIni.ColumnasQueOcupa = 0;
            this.mnHoraIni.Etiqueta = "Hora Inicio";
            this.mnHoraIni.FilasQueOcupa = 0;
            this.mnHoraIni.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnHoraIni.Location = new System.Drawing.Point(140, 68);
            this.mnHoraIni.MaxLength = 0;
            this.mnHoraIni.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnHoraIni.Name = "mnHoraIni";
            this.mnHoraIni.Size = new System.Drawing.Size(100, 46);
            this.mnHoraIni.SoloLectura = false;
            this.mnHoraIni.TabIndex = 3;
            this.mnHoraIni.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Tiempo;
            this.mnHoraIni.Valor = 0;
            // 
            // mnHoraFin
            // 
            this.mnHoraFin.AutoHideBorder = false;
            this.mnHoraFin.BackColor = System.Drawing.SystemColors.Window;
            this.mnHoraFin.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnHoraFin.ColumnasQueOcupa = 0;
            this.mnHoraFin.Etiqueta = "Hora Fin";
            this.mnHoraFin.FilasQueOcupa = 0;
            this.mnHoraFin.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnHoraFin.Location = new System.Drawing.Point(246, 68);
            this.mnHoraFin.MaxLength = 0;
            this.mnHoraFin.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnHoraFin.Name = "mnHoraFin";
            this.mnHoraFin.Size = new System.Drawing.Size(100, 46);
            this.mnHoraFin.SoloLectura = false;
            this.mnHoraFin.TabIndex = 4;
            this.mnHoraFin.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Tiempo;
            this.mnHoraFin.Valor = 0;
            // 
            // mnDescripcion
            // 
            this.mnDescripcion.AutoHideBorder = false;
            this.mnDescripcion.BackColor = System.Drawing.SystemColors.Window;
            this.mnDescripcion.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnDescripcion.ColumnasQueOcupa = 0;
            this.mnDescripcion.Etiqueta = "Descripción";
            this.mnDescripcion.FilasQueOcupa = 0;
            this.mnDescripcion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnDescripcion.Location = new System.Drawing.Point(77, 16);
            this.mnDescripcion.MaxLength = 255;
            this.mnDescripcion.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnDescripcion.Name = "mnDescripcion";
            this.mnDescripcion.Size = new System.Drawing.Size(375, 46);
            this.mnDescripcion.SoloLectura = false;
            this.mnDescripcion.TabIndex = 1;
            this.mnDescripcion.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnDescripcion.Valor = "";
            // 
            // mnRef
            // 
            this.mnRef.AutoHideBorder = false;
            this.mnRef.BackColor = System.Drawing.SystemColors.Window;
            this.mnRef.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnRef.ColumnasQueOcupa = 0;
            this.mnRef.Etiqueta = "Ref.";
            this.mnRef.FilasQueOcupa = 0;
            this.mnRef.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnRef.Location = new System.Drawing.Point(10, 16);
            this.mnRef.MaxLength = 50;
            this.mnRef.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnRef.Name = "mnRef";
            this.mnRef.Size = new System.Drawing.Size(61, 46);
            this.mnRef.SoloLectura = false;
            this.mnRef.TabIndex = 0;
            this.mnRef.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnRef.Valor = "";
            // 
            // panelBotonera
            // 
            this.panelBotonera.Controls.Add(this.btnCancelar);
            this.panelBotonera.Controls.Add(this.btnGuardar);
            this.panelBotonera.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBotonera.Location = new System.Drawing.Point(0, 161);
            this.panelBotonera.Name = "panelBotonera";
            this.panelBotonera.Size = new System.Drawing.Size(504, 60);
            this.panelBotonera.TabIndex = 4;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnCancelar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = System.Drawing.Color.White;
            this.btnCancelar.Location = new System.Drawing.Point(254, 8);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 1;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            // 
            // btnGuardar
            // 
            this.btnGuardar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnGuardar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnGuardar.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnGuardar.FlatAppearance.BorderSize = 0;
            this.btnGuardar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnGuardar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnGuardar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGuardar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGuardar.ForeColor = System.Drawing.Color.White;
            this.btnGuardar.Location = new System.Drawing.Point(158, 8);
            this.btnGuardar.Name = "btnGuardar";
            this.btnGuardar.Size = new System.Drawing.Size(90, 40);
            this.btnGuardar.TabIndex = 0;
            this.btnGuardar.Text = "&Guardar";
            this.btnGuardar.UseVisualStyleBackColor = true;
            this.btnGuardar.Click += new System.EventHandler(this.btnGuardar_Click);
            // 
            // frmEditarTurnoLaboralPredef
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancelar;
            this.cerrarConEscape = true;
            this.ClientSize = new System.Drawing.Size(504, 221);
            this.Controls.Add(this.pnlGeneral);
            this.Controls.Add(this.panelBotonera);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEditarTurnoLaboralPredef";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Modificar Turno Predefinido";
            this.OnAceptar += new System.EventHandler(this.btnGuardar_Click);
            this.pnlGeneral.ResumeLayout(false);
            this.pnlVistaSimple.ResumeLayout(false);
            this.panelBotonera.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlGeneral;
        private System.Windows.Forms.Panel pnlVistaSimple;
        private Controles.MNCampo mnHoraIni;
        private Controles.MNCampo mnHoraFin;
        private Controles.MNCampo mnDescripcion;
        private Controles.MNCampo mnRef;
        private System.Windows.Forms.Panel panelBotonera;
        private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
        private Controles.IxraLix.DaltaVia_WinForms btnGuardar;
        private Controles.MNCampo mnTipoTurno;
        private Controles.MNCampo mnTotalHoras;
    }
}
