using Controles;
using Controles.IxraLix;
using static Modelo.Configuracion.Visualizacion;

namespace Comun.Historial.HistoriaClinica
{
    partial class frmEditarHistoriaClinica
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
            this.pnlBotonera = new MNPanel();
            this.btnAdjuntos = new DaltaVia_WinForms();
            this.btnGrabarYSeguir = new DaltaVia_WinForms();
            this.btnCancelar = new DaltaVia_WinForms();
            this.btnAceptar = new DaltaVia_WinForms();
            this.pnlContenido = new MNPanel();
            this.pnlPruebas = new MNPanel();
            this.pnlNotas = new pnlNotas();
            this.pnlSeparador = new MNPanel();
            this.pnlControles = new MNPanel();
            this.pnlDatos = new MNPanel();
            this.pnlFila2 = new MNPanel();
            this.mnPanel2 = new MNPanel();
            this.btnUsuarios = new System.Windows.Forms.Button();
            this.mnTxtUsuario = new MNCampo();
            this.mnTxtNumUsuario = new MNCampo();
            this.mnPanel1 = new MNPanel();
            this.mnCbxTipoActuacion = new MNCampo();
            this.pnlFecha = new MNPanel();
            this.mnDtActuacion = new MNCampo();
            this.mnTxtHoraInicio = new MNCampo();
            this.pnlFila1 = new MNPanel();
            this.panelDescripcion = new System.Windows.Forms.Panel();
            this.mnTxtDescripcion = new MNCampo();
            this.btnPredefinidas = new System.Windows.Forms.Button();
            this.panelReferencia = new System.Windows.Forms.Panel();
            this.mnTxtRef = new MNCampo();
            this.pnlBotonera.SuspendLayout();
            this.pnlContenido.SuspendLayout();
            this.pnlPruebas.SuspendLayout();
            this.pnlDatos.SuspendLayout();
            this.pnlFila2.SuspendLayout();
            this.mnPanel2.SuspendLayout();
            this.mnPanel1.SuspendLayout();
            this.pnlFecha.SuspendLayout();
            this.pnlFila1.SuspendLayout();
            this.panelDescripcion.SuspendLayout();
            this.panelReferencia.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBotonera
            // 
            this.pnlBotonera.Controls.Add(this.btnAdjuntos);
            this.pnlBotonera.Controls.Add(this.btnGrabarYSeguir);
            this.pnlBotonera.Controls.Add(this.btnCancelar);
            this.pnlBotonera.Controls.Add(this.btnAceptar);
            this.pnlBotonera.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotonera.Location = new System.Drawing.Point(10, 661);
            this.pnlBotonera.Name = "pnlBotonera";
            this.pnlBotonera.Size = new System.Drawing.Size(664, 50);
            this.pnlBotonera.TabIndex = 0;
            // 
            // btnAdjuntos
            // 
            this.btnAdjuntos.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnAdjuntos.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnAdjuntos.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAdjuntos.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAdjuntos.ForeColor = System.Drawing.Color.White;
            this.btnAdjuntos.Location = new System.Drawing.Point(571, 8);
            this.btnAdjuntos.Name = "btnAdjuntos";
            this.btnAdjuntos.Size = new System.Drawing.Size(90, 40);
            this.btnAdjuntos.TabIndex = 3;
            this.btnAdjuntos.Text = "Ad&juntos";
            this.btnAdjuntos.UseVisualStyleBackColor = true;
            this.btnAdjuntos.Click += new System.EventHandler(this.btnAdjuntos_Click);
            // 
            // btnGrabarYSeguir
            // 
            this.btnGrabarYSeguir.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnGrabarYSeguir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGrabarYSeguir.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGrabarYSeguir.ForeColor = System.Drawing.Color.White;
            this.btnGrabarYSeguir.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnGrabarYSeguir.Location = new System.Drawing.Point(0, 8);
            this.btnGrabarYSeguir.Margin = new System.Windows.Forms.Padding(0, 0, 6, 0);
            this.btnGrabarYSeguir.Name = "btnGrabarYSeguir";
            this.btnGrabarYSeguir.Size = new System.Drawing.Size(90, 40);
            this.btnGrabarYSeguir.TabIndex = 0;
            this.btnGrabarYSeguir.Text = "Grabar y seguir";
            this.btnGrabarYSeguir.UseVisualStyleBackColor = true;
            this.btnGrabarYSeguir.Click += new System.EventHandler(this.btnGrabarYSeguir_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = System.Drawing.Color.White;
            this.btnCancelar.Location = new System.Drawing.Point(335, 8);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 2;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnAceptar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnAceptar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAceptar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAceptar.ForeColor = System.Drawing.Color.White;
            this.btnAceptar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAceptar.Location = new System.Drawing.Point(240, 8);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 1;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = true;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // pnlContenido
            // 
            this.pnlContenido.Controls.Add(this.pnlPruebas);
            this.pnlContenido.Controls.Add(this.pnlDatos);
            this.pnlContenido.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContenido.Location = new System.Drawing.Point(10, 10);
            this.pnlContenido.Name = "pnlContenido";
            this.pnlContenido.Padding = new System.Windows.Forms.Padding(1);
            this.pnlContenido.Size = new System.Drawing.Size(664, 651);
            this.pnlContenido.TabIndex = 1;
            // 
            // pnlPruebas
            // 
            this.pnlPruebas.Controls.Add(this.pnlNotas);
            this.pnlPruebas.Controls.Add(this.pnlSeparador);
            this.pnlPruebas.Controls.Add(this.pnlControles);
            this.pnlPruebas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPruebas.Location = new System.Drawing.Point(1, 111);
            this.pnlPruebas.Name = "pnlPruebas";
            this.pnlPruebas.OcultarBorde = true;
            this.pnlPruebas.Size = new System.Drawing.Size(662, 539);
            this.pnlPruebas.TabIndex = 2;
            // 
            // pnlNotas
            // 
            this.pnlNotas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlNotas.GuardarComoTextoPlano = false;
            this.pnlNotas.Location = new System.Drawing.Point(0, 1);
            this.pnlNotas.Name = "pnlNotas";
            this.pnlNotas.Size = new System.Drawing.Size(662, 538);
            this.pnlNotas.TabIndex = 1;
            // 
            // pnlSeparador
            // 
            this.pnlSeparador.BackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.pnlSeparador.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSeparador.Location = new System.Drawing.Point(0, 0);
            this.pnlSeparador.Name = "pnlSeparador";
            this.pnlSeparador.OcultarBorde = true;
            this.pnlSeparador.Size = new System.Drawing.Size(662, 1);
            this.pnlSeparador.TabIndex = 3;
            // 
            // pnlControles
            // 
            this.pnlControles.AutoScroll = true;
            this.pnlControles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlControles.Location = new System.Drawing.Point(0, 0);
            this.pnlControles.Name = "pnlControles";
            this.pnlControles.OcultarBorde = true;
            this.pnlControles.Size = new System.Drawing.Size(662, 539);
            this.pnlControles.TabIndex = 2;
            // 
            // pnlDatos
            // 
            this.pnlDatos.AutoSize = true;
            this.pnlDatos.Controls.Add(this.pnlFila2);
            this.pnlDatos.Controls.Add(this.pnlFila1);
            this.pnlDatos.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDatos.Location = new System.Drawing.Point(1, 1);
            this.pnlDatos.Name = "pnlDatos";
            this.pnlDatos.OcultarBorde = true;
            this.pnlDatos.Size = new System.Drawing.Size(662, 110);
            this.pnlDatos.TabIndex = 0;
            // 
            // pnlFila2
            // 
            this.pnlFila2.Controls.Add(this.mnPanel2);
            this.pnlFila2.Controls.Add(this.mnPanel1);
            this.pnlFila2.Controls.Add(this.pnlFecha);
            this.pnlFila2.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFila2.Location = new System.Drawing.Point(0, 60);
            this.pnlFila2.Name = "pnlFila2";
            this.pnlFila2.OcultarBorde = true;
            this.pnlFila2.Size = new System.Drawing.Size(662, 50);
            this.pnlFila2.TabIndex = 1;
            // 
            // mnPanel2
            // 
            this.mnPanel2.Controls.Add(this.btnUsuarios);
            this.mnPanel2.Controls.Add(this.mnTxtUsuario);
            this.mnPanel2.Controls.Add(this.mnTxtNumUsuario);
            this.mnPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mnPanel2.Location = new System.Drawing.Point(192, 0);
            this.mnPanel2.Name = "mnPanel2";
            this.mnPanel2.OcultarBorde = true;
            this.mnPanel2.Size = new System.Drawing.Size(270, 50);
            this.mnPanel2.TabIndex = 4;
            // 
            // btnUsuarios
            // 
            this.btnUsuarios.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUsuarios.BackColor = System.Drawing.Color.LightGray;
            this.btnUsuarios.FlatAppearance.BorderSize = 0;
            this.btnUsuarios.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUsuarios.Location = new System.Drawing.Point(240, 18);
            this.btnUsuarios.Name = "btnUsuarios";
            this.btnUsuarios.Size = new System.Drawing.Size(24, 23);
            this.btnUsuarios.TabIndex = 28;
            this.btnUsuarios.Text = "...";
            this.btnUsuarios.UseVisualStyleBackColor = false;
            this.btnUsuarios.Click += new System.EventHandler(this.btnUsuarios_Click);
            // 
            // mnTxtUsuario
            // 
            this.mnTxtUsuario.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.mnTxtUsuario.AutoHideBorder = false;
            this.mnTxtUsuario.BackColor = System.Drawing.SystemColors.Window;
            this.mnTxtUsuario.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnTxtUsuario.ColumnasQueOcupa = 0;
            this.mnTxtUsuario.Etiqueta = "Usuario";
            this.mnTxtUsuario.FilasQueOcupa = 0;
            this.mnTxtUsuario.ForeColor = System.Drawing.SystemColors.ControlText;
            this.mnTxtUsuario.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnTxtUsuario.Location = new System.Drawing.Point(0, 0);
            this.mnTxtUsuario.MaxLength = 0;
            this.mnTxtUsuario.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnTxtUsuario.Name = "mnTxtUsuario";
            this.mnTxtUsuario.Size = new System.Drawing.Size(191, 43);
            this.mnTxtUsuario.SoloLectura = true;
            this.mnTxtUsuario.TabIndex = 26;
            this.mnTxtUsuario.TabStop = false;
            this.mnTxtUsuario.Tipo = TipoCampo.Texto;
            this.mnTxtUsuario.Valor = "DESPACHO";
            // 
            // mnTxtNumUsuario
            // 
            this.mnTxtNumUsuario.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mnTxtNumUsuario.AutoHideBorder = false;
            this.mnTxtNumUsuario.BackColor = System.Drawing.SystemColors.Window;
            this.mnTxtNumUsuario.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnTxtNumUsuario.ColumnasQueOcupa = 0;
            this.mnTxtNumUsuario.Etiqueta = "";
            this.mnTxtNumUsuario.FilasQueOcupa = 0;
            this.mnTxtNumUsuario.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnTxtNumUsuario.Location = new System.Drawing.Point(193, 0);
            this.mnTxtNumUsuario.MaxLength = 0;
            this.mnTxtNumUsuario.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnTxtNumUsuario.Name = "mnTxtNumUsuario";
            this.mnTxtNumUsuario.Size = new System.Drawing.Size(40, 43);
            this.mnTxtNumUsuario.SoloLectura = false;
            this.mnTxtNumUsuario.TabIndex = 27;
            this.mnTxtNumUsuario.Tipo = TipoCampo.Numero;
            this.mnTxtNumUsuario.Valor = null;
            // 
            // mnPanel1
            // 
            this.mnPanel1.Controls.Add(this.mnCbxTipoActuacion);
            this.mnPanel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.mnPanel1.Location = new System.Drawing.Point(462, 0);
            this.mnPanel1.Name = "mnPanel1";
            this.mnPanel1.OcultarBorde = true;
            this.mnPanel1.Size = new System.Drawing.Size(200, 50);
            this.mnPanel1.TabIndex = 3;
            // 
            // mnCbxTipoActuacion
            // 
            this.mnCbxTipoActuacion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.mnCbxTipoActuacion.AutoHideBorder = false;
            this.mnCbxTipoActuacion.BackColor = System.Drawing.SystemColors.Window;
            this.mnCbxTipoActuacion.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.mnCbxTipoActuacion.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnCbxTipoActuacion.ColumnasQueOcupa = 0;
            this.mnCbxTipoActuacion.Etiqueta = "Tipo";
            this.mnCbxTipoActuacion.FilasQueOcupa = 0;
            this.mnCbxTipoActuacion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCbxTipoActuacion.Location = new System.Drawing.Point(0, 0);
            this.mnCbxTipoActuacion.MaxLength = 20;
            this.mnCbxTipoActuacion.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCbxTipoActuacion.Name = "mnCbxTipoActuacion";
            this.mnCbxTipoActuacion.Size = new System.Drawing.Size(193, 43);
            this.mnCbxTipoActuacion.SoloLectura = false;
            this.mnCbxTipoActuacion.TabIndex = 41;
            this.mnCbxTipoActuacion.Tag = "0";
            this.mnCbxTipoActuacion.Tipo = TipoCampo.Combo;
            this.mnCbxTipoActuacion.Valor = "";
            // 
            // pnlFecha
            // 
            this.pnlFecha.Controls.Add(this.mnDtActuacion);
            this.pnlFecha.Controls.Add(this.mnTxtHoraInicio);
            this.pnlFecha.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlFecha.Location = new System.Drawing.Point(0, 0);
            this.pnlFecha.Name = "pnlFecha";
            this.pnlFecha.OcultarBorde = true;
            this.pnlFecha.Size = new System.Drawing.Size(192, 50);
            this.pnlFecha.TabIndex = 2;
            // 
            // mnDtActuacion
            // 
            this.mnDtActuacion.AutoHideBorder = false;
            this.mnDtActuacion.BackColor = System.Drawing.SystemColors.Window;
            this.mnDtActuacion.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnDtActuacion.ColumnasQueOcupa = 0;
            this.mnDtActuacion.Etiqueta = "Fecha Realización";
            this.mnDtActuacion.FilasQueOcupa = 0;
            this.mnDtActuacion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnDtActuacion.Location = new System.Drawing.Point(7, -1);
            this.mnDtActuacion.MaxLength = 0;
            this.mnDtActuacion.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnDtActuacion.Name = "mnDtActuacion";
            this.mnDtActuacion.Size = new System.Drawing.Size(100, 43);
            this.mnDtActuacion.SoloLectura = false;
            this.mnDtActuacion.TabIndex = 16;
            this.mnDtActuacion.Tipo = TipoCampo.Fecha;
            this.mnDtActuacion.Valor = null;
            // 
            // mnTxtHoraInicio
            // 
            this.mnTxtHoraInicio.AutoHideBorder = false;
            this.mnTxtHoraInicio.BackColor = System.Drawing.SystemColors.Window;
            this.mnTxtHoraInicio.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnTxtHoraInicio.ColumnasQueOcupa = 0;
            this.mnTxtHoraInicio.Etiqueta = "Hora";
            this.mnTxtHoraInicio.FilasQueOcupa = 0;
            this.mnTxtHoraInicio.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnTxtHoraInicio.Location = new System.Drawing.Point(114, 0);
            this.mnTxtHoraInicio.MaskTime = "00:00:00";
            this.mnTxtHoraInicio.MaxLength = 0;
            this.mnTxtHoraInicio.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnTxtHoraInicio.Name = "mnTxtHoraInicio";
            this.mnTxtHoraInicio.Size = new System.Drawing.Size(70, 43);
            this.mnTxtHoraInicio.SoloLectura = false;
            this.mnTxtHoraInicio.TabIndex = 17;
            this.mnTxtHoraInicio.Tipo = TipoCampo.Hora;
            this.mnTxtHoraInicio.Valor = 0;
            // 
            // pnlFila1
            // 
            this.pnlFila1.Controls.Add(this.panelDescripcion);
            this.pnlFila1.Controls.Add(this.panelReferencia);
            this.pnlFila1.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFila1.Location = new System.Drawing.Point(0, 0);
            this.pnlFila1.Name = "pnlFila1";
            this.pnlFila1.OcultarBorde = true;
            this.pnlFila1.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.pnlFila1.Size = new System.Drawing.Size(662, 60);
            this.pnlFila1.TabIndex = 0;
            // 
            // panelDescripcion
            // 
            this.panelDescripcion.BackColor = System.Drawing.Color.White;
            this.panelDescripcion.Controls.Add(this.mnTxtDescripcion);
            this.panelDescripcion.Controls.Add(this.btnPredefinidas);
            this.panelDescripcion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDescripcion.Location = new System.Drawing.Point(108, 10);
            this.panelDescripcion.Name = "panelDescripcion";
            this.panelDescripcion.Size = new System.Drawing.Size(554, 50);
            this.panelDescripcion.TabIndex = 7;
            // 
            // mnTxtDescripcion
            // 
            this.mnTxtDescripcion.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.mnTxtDescripcion.AutoHideBorder = false;
            this.mnTxtDescripcion.BackColor = System.Drawing.SystemColors.Window;
            this.mnTxtDescripcion.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnTxtDescripcion.ColumnasQueOcupa = 0;
            this.mnTxtDescripcion.Etiqueta = "Descripción";
            this.mnTxtDescripcion.FilasQueOcupa = 0;
            this.mnTxtDescripcion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnTxtDescripcion.Location = new System.Drawing.Point(7, 0);
            this.mnTxtDescripcion.MaxLength = 255;
            this.mnTxtDescripcion.MinimumSize = new System.Drawing.Size(0, 19);
            this.mnTxtDescripcion.Name = "mnTxtDescripcion";
            this.mnTxtDescripcion.Size = new System.Drawing.Size(507, 49);
            this.mnTxtDescripcion.SoloLectura = false;
            this.mnTxtDescripcion.TabIndex = 11;
            this.mnTxtDescripcion.Tipo = TipoCampo.AutoCompletado;
            this.mnTxtDescripcion.Valor = "";
            this.mnTxtDescripcion.Enter += new System.EventHandler(this.mnTxtDescripcion_Enter);
            // 
            // btnPredefinidas
            // 
            this.btnPredefinidas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPredefinidas.BackColor = System.Drawing.Color.LightGray;
            this.btnPredefinidas.FlatAppearance.BorderSize = 0;
            this.btnPredefinidas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPredefinidas.Location = new System.Drawing.Point(523, 18);
            this.btnPredefinidas.Name = "btnPredefinidas";
            this.btnPredefinidas.Size = new System.Drawing.Size(24, 23);
            this.btnPredefinidas.TabIndex = 12;
            this.btnPredefinidas.Text = "...";
            this.btnPredefinidas.UseVisualStyleBackColor = false;
            this.btnPredefinidas.Click += new System.EventHandler(this.btnPredefinidas_Click);
            // 
            // panelReferencia
            // 
            this.panelReferencia.Controls.Add(this.mnTxtRef);
            this.panelReferencia.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelReferencia.Location = new System.Drawing.Point(0, 10);
            this.panelReferencia.Name = "panelReferencia";
            this.panelReferencia.Size = new System.Drawing.Size(108, 50);
            this.panelReferencia.TabIndex = 5;
            this.panelReferencia.Visible = false;
            // 
            // mnTxtRef
            // 
            this.mnTxtRef.AutoHideBorder = false;
            this.mnTxtRef.BackColor = System.Drawing.SystemColors.Window;
            this.mnTxtRef.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnTxtRef.ColumnasQueOcupa = 0;
            this.mnTxtRef.Etiqueta = "Ref.";
            this.mnTxtRef.FilasQueOcupa = 0;
            this.mnTxtRef.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnTxtRef.Location = new System.Drawing.Point(7, 0);
            this.mnTxtRef.MaxLength = 20;
            this.mnTxtRef.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnTxtRef.Name = "mnTxtRef";
            this.mnTxtRef.Size = new System.Drawing.Size(98, 43);
            this.mnTxtRef.SoloLectura = false;
            this.mnTxtRef.TabIndex = 8;
            this.mnTxtRef.Tipo = TipoCampo.Texto;
            this.mnTxtRef.Valor = "";
            // 
            // frmEditarHistoriaClinica
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(684, 721);
            this.Controls.Add(this.pnlContenido);
            this.Controls.Add(this.pnlBotonera);
            this.Name = "frmEditarHistoriaClinica";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Nombre Paciente";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmEditarHistoriaClinica_FormClosing);
            this.Load += new System.EventHandler(this.frmEditarHistoriaClinica_Load);
            this.pnlBotonera.ResumeLayout(false);
            this.pnlContenido.ResumeLayout(false);
            this.pnlContenido.PerformLayout();
            this.pnlPruebas.ResumeLayout(false);
            this.pnlDatos.ResumeLayout(false);
            this.pnlFila2.ResumeLayout(false);
            this.mnPanel2.ResumeLayout(false);
            this.mnPanel1.ResumeLayout(false);
            this.pnlFecha.ResumeLayout(false);
            this.pnlFila1.ResumeLayout(false);
            this.panelDescripcion.ResumeLayout(false);
            this.panelReferencia.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private MNPanel pnlBotonera;
        private DaltaVia_WinForms btnGrabarYSeguir;
        private DaltaVia_WinForms btnCancelar;
        private DaltaVia_WinForms btnAceptar;
        private MNPanel pnlContenido;
        private pnlNotas pnlNotas;
        private MNPanel pnlDatos;
        private MNPanel pnlFila1;
        private System.Windows.Forms.Panel panelReferencia;
        private MNCampo mnTxtRef;
        private System.Windows.Forms.Panel panelDescripcion;
        private MNCampo mnTxtDescripcion;
        private System.Windows.Forms.Button btnPredefinidas;
        private MNPanel pnlFila2;
        private MNCampo mnDtActuacion;
        private MNCampo mnTxtHoraInicio;
        private MNPanel pnlFecha;
        private MNPanel mnPanel2;
        private MNPanel mnPanel1;
        private MNCampo mnCbxTipoActuacion;
        private System.Windows.Forms.Button btnUsuarios;
        private MNCampo mnTxtUsuario;
        private MNCampo mnTxtNumUsuario;
        private MNPanel pnlPruebas;
        private MNPanel pnlControles;
        private MNPanel pnlSeparador;
        private DaltaVia_WinForms btnAdjuntos;
    }
}
