/*
 * Lays out the form's fields as panel rows stacked 50 pixels apart below a 58-pixel owner row,
 * with a bottom button bar and menus.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Comun
{
    public partial class frmEditarActuacion : Comun.Clientes.Auxiliar.MNMultipleForm, Comun.Auxiliar.IRefrescable
    {
        private void InitializeComponentPart5()
        {
            this.mnCbxTipoCosteTrabajador.TabIndex = 70;
            this.mnCbxTipoCosteTrabajador.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnCbxTipoCosteTrabajador.Valor = "";
            // 
            // panel12
            // 
            this.panel12.Controls.Add(this.mnTxtUnidades);
            this.panel12.Location = new System.Drawing.Point(155, 1);
            this.panel12.Name = "panel12";
            this.panel12.Size = new System.Drawing.Size(37, 46);
            this.panel12.TabIndex = 63;
            // 
            // cmbColor
            // 
            this.cmbColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbColor.FormattingEnabled = true;
            this.cmbColor.Location = new System.Drawing.Point(462, 20);
            this.cmbColor.Name = "cmbColor";
            this.cmbColor.Size = new System.Drawing.Size(45, 21);
            this.cmbColor.TabIndex = 66;
            // 
            // panel11
            // 
            this.panel11.Controls.Add(this.mnTxtImporte);
            this.panel11.Location = new System.Drawing.Point(194, 1);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(62, 46);
            this.panel11.TabIndex = 64;
            // 
            // panel10
            // 
            this.panel10.Controls.Add(this.mnTxtPrecio);
            this.panel10.Location = new System.Drawing.Point(258, 1);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(64, 46);
            this.panel10.TabIndex = 65;
            // 
            // pnlCoste
            // 
            this.pnlCoste.Controls.Add(this.mnTxtCoste);
            this.pnlCoste.Location = new System.Drawing.Point(324, 1);
            this.pnlCoste.Name = "pnlCoste";
            this.pnlCoste.Size = new System.Drawing.Size(64, 46);
            this.pnlCoste.TabIndex = 67;
            // 
            // imgWeb
            // 
            this.imgWeb.Image = global::Comun.Properties.Resources.web;
            this.imgWeb.Location = new System.Drawing.Point(121, 24);
            this.imgWeb.Name = "imgWeb";
            this.imgWeb.Size = new System.Drawing.Size(16, 16);
            this.imgWeb.TabIndex = 88;
            this.imgWeb.TabStop = false;
            // 
            // pnlFila4
            // 
            this.pnlFila4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlFila4.Controls.Add(this.panel2Right);
            this.pnlFila4.Controls.Add(this.panel1);
            this.pnlFila4.Location = new System.Drawing.Point(1, 208);
            this.pnlFila4.Name = "pnlFila4";
            this.pnlFila4.Size = new System.Drawing.Size(868, 50);
            this.pnlFila4.TabIndex = 4;
            // 
            // pnlFila2
            // 
            this.pnlFila2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlFila2.Controls.Add(this.btnUsuarios);
            this.pnlFila2.Controls.Add(this.upDownUsuario);
            this.pnlFila2.Controls.Add(this.mnTxtNumUsuario);
            this.pnlFila2.Controls.Add(this.mnTxtUsuario);
            this.pnlFila2.Controls.Add(this.pnlLeido);
            this.pnlFila2.Controls.Add(this.pictureBox1);
            this.pnlFila2.Controls.Add(this.mnChkRealizada);
            this.pnlFila2.Controls.Add(this.mnDtRealizacion);
            this.pnlFila2.Controls.Add(this.mncbxEmergente);
            this.pnlFila2.Controls.Add(this.pictureBox2);
            this.pnlFila2.Controls.Add(this.mnChkAviso);
            this.pnlFila2.Controls.Add(this.chkTodoElDia);
            this.pnlFila2.Controls.Add(this.labelMN1);
            this.pnlFila2.Controls.Add(this.mnTxtTiempo);
            this.pnlFila2.Controls.Add(this.mnTxtHoraFinal);
            this.pnlFila2.Controls.Add(this.mnTxtHoraInicio);
            this.pnlFila2.Controls.Add(this.btnDisponibilidad);
            this.pnlFila2.Controls.Add(this.mnDtActuacion);
            this.pnlFila2.Location = new System.Drawing.Point(1, 108);
            this.pnlFila2.Name = "pnlFila2";
            this.pnlFila2.Size = new System.Drawing.Size(868, 50);
            this.pnlFila2.TabIndex = 2;
            // 
            // labelMN1
            // 
            this.labelMN1.BackColor = System.Drawing.Color.LightGray;
            this.labelMN1.Location = new System.Drawing.Point(374, 8);
            this.labelMN1.Name = "labelMN1";
            this.labelMN1.Size = new System.Drawing.Size(1, 36);
            this.labelMN1.TabIndex = 92;
            // 
            // chkTodoElDia
            // 
            this.chkTodoElDia.AutoHideBorder = false;
            this.chkTodoElDia.AutoSize = true;
            this.chkTodoElDia.BackColor = System.Drawing.SystemColors.Window;
            this.chkTodoElDia.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.chkTodoElDia.ColumnasQueOcupa = 0;
            this.chkTodoElDia.Etiqueta = "Todo el día";
            this.chkTodoElDia.FilasQueOcupa = 0;
            this.chkTodoElDia.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.chkTodoElDia.Location = new System.Drawing.Point(342, 4);
            this.chkTodoElDia.MaxLength = 0;
            this.chkTodoElDia.MinimumSize = new System.Drawing.Size(0, 43);
            this.chkTodoElDia.Name = "chkTodoElDia";
            this.chkTodoElDia.Size = new System.Drawing.Size(32, 44);
            this.chkTodoElDia.SoloLectura = false;
            this.chkTodoElDia.TabIndex = 13;
            this.chkTodoElDia.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Booleano;
            this.chkTodoElDia.Valor = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Comun.Properties.Resources.Realizada;
            this.pictureBox1.Location = new System.Drawing.Point(603, 25);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(16, 16);
            this.pictureBox1.TabIndex = 80;
            this.pictureBox1.TabStop = false;
            // 
            // btnDisponibilidad
            // 
            this.btnDisponibilidad.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDisponibilidad.Image = global::Comun.Properties.Resources.disponib;
            this.btnDisponibilidad.Location = new System.Drawing.Point(107, 21);
            this.btnDisponibilidad.Name = "btnDisponibilidad";
            this.btnDisponibilidad.Size = new System.Drawing.Size(24, 23);
            this.btnDisponibilidad.TabIndex = 10;
            this.toolTip1.SetToolTip(this.btnDisponibilidad, "Disponibilidad");
            this.btnDisponibilidad.UseVisualStyleBackColor = true;
            this.btnDisponibilidad.Click += new System.EventHandler(this.btnDisponibilidad_Click);
            // 
            // pnlLeido
            // 
            this.pnlLeido.Controls.Add(this.pictureBox8);
            this.pnlLeido.Controls.Add(this.chkLeido);
            this.pnlLeido.Location = new System.Drawing.Point(632, 3);
            this.pnlLeido.Name = "pnlLeido";
            this.pnlLeido.Size = new System.Drawing.Size(50, 45);
            this.pnlLeido.TabIndex = 19;
            // 
            // pictureBox8
            // 
            this.pictureBox8.Image = global::Comun.Properties.Resources.correo_leido;
            this.pictureBox8.Location = new System.Drawing.Point(26, 22);
            this.pictureBox8.Name = "pictureBox8";
            this.pictureBox8.Size = new System.Drawing.Size(16, 16);
            this.pictureBox8.TabIndex = 1;
            this.pictureBox8.TabStop = false;
            // 
            // chkLeido
            // 
            this.chkLeido.AutoHideBorder = false;
            this.chkLeido.AutoSize = true;
            this.chkLeido.BackColor = System.Drawing.SystemColors.Window;
            this.chkLeido.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.chkLeido.ColumnasQueOcupa = 0;
            this.chkLeido.Etiqueta = "Leído";
            this.chkLeido.FilasQueOcupa = 0;
            this.chkLeido.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.chkLeido.Location = new System.Drawing.Point(0, 0);
            this.chkLeido.MaxLength = 0;
            this.chkLeido.MinimumSize = new System.Drawing.Size(0, 43);
            this.chkLeido.Name = "chkLeido";
            this.chkLeido.Size = new System.Drawing.Size(45, 44);
            this.chkLeido.SoloLectura = false;
            this.chkLeido.TabIndex = 0;
            this.chkLeido.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Booleano;
            this.chkLeido.Valor = false;
            // 
            // pnlFila3
            // 
            this.pnlFila3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlFila3.Controls.Add(this.mnCmbTipoPlanTrabajo);
            this.pnlFila3.Controls.Add(this.cmbTipoPlanTrabajo);
            this.pnlFila3.Controls.Add(this.lbTipoPlanTrabajo);
            this.pnlFila3.Controls.Add(this.pnlDescripcion);
            this.pnlFila3.Controls.Add(this.mnTxtFechaResolucion);
            this.pnlFila3.Location = new System.Drawing.Point(1, 158);
            this.pnlFila3.Name = "pnlFila3";
            this.pnlFila3.Size = new System.Drawing.Size(868, 50);
            this.pnlFila3.TabIndex = 3;
            // 
            // pnlDescripcion
            // 
            this.pnlDescripcion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlDescripcion.Controls.Add(this.btnPredefinidas2);
            this.pnlDescripcion.Controls.Add(this.mnTxtDescripcion2);
            this.pnlDescripcion.Location = new System.Drawing.Point(110, 0);
            this.pnlDescripcion.Name = "pnlDescripcion";
            this.pnlDescripcion.Size = new System.Drawing.Size(350, 48);
            this.pnlDescripcion.TabIndex = 1;
            // 
            // btnPredefinidas2
            // 
            this.btnPredefinidas2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPredefinidas2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPredefinidas2.Image = global::Comun.Properties.Resources.editar;
            this.btnPredefinidas2.Location = new System.Drawing.Point(317, 20);
            this.btnPredefinidas2.Name = "btnPredefinidas2";
            this.btnPredefinidas2.Size = new System.Drawing.Size(24, 23);
            this.btnPredefinidas2.TabIndex = 1;
            this.toolTip1.SetToolTip(this.btnPredefinidas2, "Descripciones predefinidas");
            this.btnPredefinidas2.UseVisualStyleBackColor = true;
            this.btnPredefinidas2.Click += new System.EventHandler(this.btnPredefinidas2_Click);
            // 
            // cmbTipoPlanTrabajo
            // 
            this.cmbTipoPlanTrabajo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbTipoPlanTrabajo.FormattingEnabled = true;
            this.cmbTipoPlanTrabajo.Location = new System.Drawing.Point(732, 22);
            this.cmbTipoPlanTrabajo.Name = "cmbTipoPlanTrabajo";
            this.cmbTipoPlanTrabajo.Size = new System.Drawing.Size(121, 21);
            this.cmbTipoPlanTrabajo.TabIndex = 31;
            this.cmbTipoPlanTrabajo.Visible = false;
            // 
            // pnlFila5
            // 
            this.pnlFila5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlFila5.Controls.Add(this.pnlContador);
            this.pnlFila5.Controls.Add(this.panelFase);
            this.pnlFila5.Controls.Add(this.panelJuzga);
            this.pnlFila5.Controls.Add(this.pnlCancelada);
            this.pnlFila5.Controls.Add(this.pnlCreadaPor);
            this.pnlFila5.Location = new System.Drawing.Point(1, 258);
            this.pnlFila5.Name = "pnlFila5";
            this.pnlFila5.Size = new System.Drawing.Size(868, 50);
            this.pnlFila5.TabIndex = 5;
            // 
            // pnlCreadaPor
            // 
            this.pnlCreadaPor.Controls.Add(this.mnTxtCreadaPor);
            this.pnlCreadaPor.Location = new System.Drawing.Point(0, 0);
            this.pnlCreadaPor.Name = "pnlCreadaPor";
            this.pnlCreadaPor.Size = new System.Drawing.Size(175, 48);
            this.pnlCreadaPor.TabIndex = 0;
            // 
            // pnlCancelada
            // 
            this.pnlCancelada.Controls.Add(this.imgCancel);
            this.pnlCancelada.Controls.Add(this.mnCbxTipoCancel);
            this.pnlCancelada.Controls.Add(this.mnChkCancel);
            this.pnlCancelada.Location = new System.Drawing.Point(175, 0);
            this.pnlCancelada.Name = "pnlCancelada";
            this.pnlCancelada.Size = new System.Drawing.Size(168, 48);
            this.pnlCancelada.TabIndex = 1;
            // 
            // imgCancel
            // 
            this.imgCancel.Image = global::Comun.Properties.Resources.cancelada;
            this.imgCancel.Location = new System.Drawing.Point(48, 22);
            this.imgCancel.Name = "imgCancel";
            this.imgCancel.Size = new System.Drawing.Size(16, 16);
            this.imgCancel.TabIndex = 2;
            this.imgCancel.TabStop = false;
            // 
            // panelJuzga
            // 
            this.panelJuzga.Controls.Add(this.mnTxtNumAsunto);
            this.panelJuzga.Controls.Add(this.cbxJuzgado);
            this.panelJuzga.Controls.Add(this.lblJuzgado);
            this.panelJuzga.Location = new System.Drawing.Point(343, 0);
            this.panelJuzga.Name = "panelJuzga";
            this.panelJuzga.Size = new System.Drawing.Size(306, 48);
            this.panelJuzga.TabIndex = 2;
            // 
            // cbxJuzgado
            // 
            this.cbxJuzgado.Location = new System.Drawing.Point(7, 22);
            this.cbxJuzgado.Name = "cbxJuzgado";
            this.cbxJuzgado.Size = new System.Drawing.Size(218, 20);
            this.cbxJuzgado.TabIndex = 1;
            // 
            // lblJuzgado
            // 
            this.lblJuzgado.AutoSize = true;
            this.lblJuzgado.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblJuzgado.ForeColor = System.Drawing.Color.Gray;
            this.lblJuzgado.Location = new System.Drawing.Point(7, 6);
            this.lblJuzgado.Name = "lblJuzgado";
            this.lblJuzgado.Size = new System.Drawing.Size(45, 13);
            this.lblJuzgado.TabIndex = 0;
            this.lblJuzgado.Text = "Juzgado";
            // 
            // panelFase
            // 
            this.panelFase.Controls.Add(this.btnFase);
            this.panelFase.Controls.Add(this.mnTxtFase);
            this.panelFase.Location = new System.Drawing.Point(649, 0);
            this.panelFase.Name = "panelFase";
            this.panelFase.Size = new System.Drawing.Size(150, 48);
            this.panelFase.TabIndex = 3;
            // 
            // mnTxtFase
            // 
            this.mnTxtFase.AutoHideBorder = false;
            this.mnTxtFase.BackColor = System.Drawing.SystemColors.Window;
            this.mnTxtFase.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnTxtFase.ColumnasQueOcupa = 0;
            this.mnTxtFase.Etiqueta = "Fase";
            this.mnTxtFase.FilasQueOcupa = 0;
            this.mnTxtFase.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnTxtFase.Location = new System.Drawing.Point(3, 2);
            this.mnTxtFase.MaxLength = 0;
            this.mnTxtFase.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnTxtFase.Name = "mnTxtFase";
            this.mnTxtFase.Size = new System.Drawing.Size(115, 43);
            this.mnTxtFase.SoloLectura = false;
            this.mnTxtFase.TabIndex = 0;
            this.mnTxtFase.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnTxtFase.Valor = "";
            // 
            // pnlContador
            // 
            this.pnlContador.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlContador.Controls.Add(this.mnTxtTiempoPrevisto);
            this.pnlContador.Controls.Add(this.btnContador);
            this.pnlContador.Location = new System.Drawing.Point(799, 0);
            this.pnlContador.Name = "pnlContador";
            this.pnlContador.Size = new System.Drawing.Size(69, 48);
            this.pnlContador.TabIndex = 4;
            // 
            // btnContador
            // 
            this.btnContador.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnContador.Image = global::Comun.Properties.Resources.Clock;
            this.btnContador.Location = new System.Drawing.Point(36, 20);
            this.btnContador.Name = "btnContador";
            this.btnContador.Size = new System.Drawing.Size(24, 23);
            this.btnContador.TabIndex = 1;
            this.toolTip1.SetToolTip(this.btnContador, "Iniciar Contador");
            this.btnContador.UseVisualStyleBackColor = true;
            this.btnContador.Click += new System.EventHandler(this.btnContador_Click);
            // 
            // btnFase
            // 
            this.btnFase.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFase.Location = new System.Drawing.Point(120, 20);
            this.btnFase.Name = "btnFase";
            this.btnFase.Size = new System.Drawing.Size(24, 23);
            this.btnFase.TabIndex = 1;
            this.btnFase.Text = "...";
            this.toolTip1.SetToolTip(this.btnFase, "Fases del expediente");
            this.btnFase.UseVisualStyleBackColor = true;
            this.btnFase.Click += new System.EventHandler(this.btnFase_Click);
            // 
            // pnlDueño
            // 
            this.pnlDueño.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlDueño.Controls.Add(this.btnSeleccionarDueño);
            this.pnlDueño.Controls.Add(this.mnTxtDueño);
            this.pnlDueño.Location = new System.Drawing.Point(1, 0);
            this.pnlDueño.Name = "pnlDueño";
            this.pnlDueño.Size = new System.Drawing.Size(868, 58);
            this.pnlDueño.TabIndex = 0;
            // 
            // btnSeleccionarDueño
            // 
            this.btnSeleccionarDueño.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSeleccionarDueño.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSeleccionarDueño.Location = new System.Drawing.Point(829, 31);
            this.btnSeleccionarDueño.Name = "btnSeleccionarDueño";
            this.btnSeleccionarDueño.Size = new System.Drawing.Size(24, 23);
            this.btnSeleccionarDueño.TabIndex = 1;
            this.btnSeleccionarDueño.Text = "...";
            this.toolTip1.SetToolTip(this.btnSeleccionarDueño, "Seleccionar ficha");
            this.btnSeleccionarDueño.UseVisualStyleBackColor = true;
            this.btnSeleccionarDueño.Click += new System.EventHandler(this.btnSeleccionarDueño_Click);
            // 
            // pnlbotones
            // 
            this.pnlbotones.AutoSize = true;
            this.pnlbotones.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlbotones.BackColor = System.Drawing.SystemColors.Window;
            this.pnlbotones.Controls.Add(this.btnConfiguracion);
            this.pnlbotones.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlbotones.Location = new System.Drawing.Point(841, 0);
            this.pnlbotones.Name = "pnlbotones";
            this.pnlbotones.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.pnlbotones.Size = new System.Drawing.Size(29, 50);
            this.pnlbotones.TabIndex = 1;
            // 
            // btnConfiguracion
            // 
            this.btnConfiguracion.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnConfiguracion.Image = global::Comun.Properties.Resources.configuración;
            this.btnConfiguracion.Location = new System.Drawing.Point(2, 8);
            this.btnConfiguracion.Name = "btnConfiguracion";
            this.btnConfiguracion.Size = new System.Drawing.Size(25, 24);
            this.btnConfiguracion.TabIndex = 0;
            this.btnConfiguracion.TabStop = false;
            this.toolTip1.SetToolTip(this.btnConfiguracion, "Configuración");
            this.btnConfiguracion.Click += new System.EventHandler(this.btnConfiguracion_Click);
            // 
            // timerContador
            // 
            this.timerContador.Interval = 1000;
            this.timerContador.Tick += new System.EventHandler(this.timerContador_Tick);
            // 
            // pnlFilaDummie
            // 
            this.pnlFilaDummie.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlFilaDummie.Controls.Add(this.lblPorcentajeEvolucion);
            this.pnlFilaDummie.Controls.Add(this.lblPorcentajeEstado);
            this.pnlFilaDummie.Controls.Add(this.lblPorcentajePonderacion);
            this.pnlFilaDummie.Controls.Add(this.label3);
            this.pnlFilaDummie.Controls.Add(this.lblEvolucion);
            this.pnlFilaDummie.Controls.Add(this.mnTxtEvolucionPIA);
            this.pnlFilaDummie.Controls.Add(this.mnTxtPonderacion);
            this.pnlFilaDummie.Controls.Add(this.mnTxtEstadoPIA);
            this.pnlFilaDummie.Location = new System.Drawing.Point(1, 358);
            this.pnlFilaDummie.Name = "pnlFilaDummie";
            this.pnlFilaDummie.Size = new System.Drawing.Size(868, 56);
            this.pnlFilaDummie.TabIndex = 7;
            // 
            // lblPorcentajeEvolucion
            // 
            this.lblPorcentajeEvolucion.AutoSize = true;
            this.lblPorcentajeEvolucion.Location = new System.Drawing.Point(726, 25);
            this.lblPorcentajeEvolucion.Name = "lblPorcentajeEvolucion";
            this.lblPorcentajeEvolucion.Size = new System.Drawing.Size(15, 13);
            this.lblPorcentajeEvolucion.TabIndex = 3;
            this.lblPorcentajeEvolucion.Text = "%";
            this.lblPorcentajeEvolucion.Visible = false;
            // 
            // lblPorcentajeEstado
            // 
            this.lblPorcentajeEstado.AutoSize = true;
            this.lblPorcentajeEstado.Location = new System.Drawing.Point(807, 25);
            this.lblPorcentajeEstado.Name = "lblPorcentajeEstado";
            this.lblPorcentajeEstado.Size = new System.Drawing.Size(15, 13);
            this.lblPorcentajeEstado.TabIndex = 4;
            this.lblPorcentajeEstado.Text = "%";
            this.lblPorcentajeEstado.Visible = false;
            // 
            // lblPorcentajePonderacion
            // 
            this.lblPorcentajePonderacion.AutoSize = true;
            this.lblPorcentajePonderacion.Location = new System.Drawing.Point(648, 25);
            this.lblPorcentajePonderacion.Name = "lblPorcentajePonderacion";
            this.lblPorcentajePonderacion.Size = new System.Drawing.Size(15, 13);
            this.lblPorcentajePonderacion.TabIndex = 2;
            this.lblPorcentajePonderacion.Text = "%";
            this.lblPorcentajePonderacion.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 6);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(0, 13);
            this.label3.TabIndex = 0;
            // 
            // lblEvolucion
            // 
            this.lblEvolucion.AutoSize = true;
            this.lblEvolucion.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEvolucion.ForeColor = System.Drawing.Color.Gray;
            this.lblEvolucion.Location = new System.Drawing.Point(663, 6);
            this.lblEvolucion.Name = "lblEvolucion";
            this.lblEvolucion.Size = new System.Drawing.Size(52, 13);
            this.lblEvolucion.TabIndex = 1;
            this.lblEvolucion.Text = "Evolución";
            this.lblEvolucion.Visible = false;
            // 
            // menuNotas
            // 
            this.menuNotas.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cambiarEtiquetaToolStripMenuItem});
            this.menuNotas.Name = "menuNotas";
            this.menuNotas.Size = new System.Drawing.Size(163, 26);
            // 
            // cambiarEtiquetaToolStripMenuItem
            // 
            this.cambiarEtiquetaToolStripMenuItem.Name = "cambiarEtiquetaToolStripMenuItem";
            this.cambiarEtiquetaToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.cambiarEtiquetaToolStripMenuItem.Text = "Cambiar etiqueta";
            this.cambiarEtiquetaToolStripMenuItem.Click += new System.EventHandler(this.cambiarEtiquetaToolStripMenuItem_Click);
            // 
            // pnlFila6
            // 
            this.pnlFila6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlFila6.Controls.Add(this.pnlTarifa);
            this.pnlFila6.Controls.Add(this.pnlEstadoCita);
            this.pnlFila6.Controls.Add(this.pnlDiagnostico);
            this.pnlFila6.Controls.Add(this.pnlAviso);
            this.pnlFila6.Location = new System.Drawing.Point(1, 308);
            this.pnlFila6.Name = "pnlFila6";
            this.pnlFila6.Size = new System.Drawing.Size(868, 50);
            this.pnlFila6.TabIndex = 6;
            // 
            // pnlTarifa
            // 
            this.pnlTarifa.Controls.Add(this.txtTarifa);
            this.pnlTarifa.Location = new System.Drawing.Point(730, 0);
            this.pnlTarifa.Name = "pnlTarifa";
            this.pnlTarifa.Size = new System.Drawing.Size(135, 48);
            this.pnlTarifa.TabIndex = 3;
            // 
            // txtTarifa
            // 
            this.txtTarifa.AutoHideBorder = false;
            this.txtTarifa.BackColor = System.Drawing.SystemColors.Window;
            this.txtTarifa.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtTarifa.ColumnasQueOcupa = 0;
            this.txtTarifa.Etiqueta = "Tarifa";
            this.txtTarifa.FilasQueOcupa = 0;
            this.txtTarifa.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtTarifa.Location = new System.Drawing.Point(3, 2);
            this.txtTarifa.MaxLength = 0;
            this.txtTarifa.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtTarifa.Name = "txtTarifa";
            this.txtTarifa.Size = new System.Drawing.Size(128, 43);
            this.txtTarifa.SoloLectura = false;
            this.txtTarifa.TabIndex = 0;
            this.txtTarifa.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.txtTarifa.Valor = "";
            // 
            // pnlEstadoCita
            // 
            this.pnlEstadoCita.Controls.Add(this.mnEstadoCita);
            this.pnlEstadoCita.Location = new System.Drawing.Point(590, 0);
            this.pnlEstadoCita.Name = "pnlEstadoCita";
            this.pnlEstadoCita.Size = new System.Drawing.Size(140, 48);
            this.pnlEstadoCita.TabIndex = 2;
            // 
            // mnEstadoCita
            // 
            this.mnEstadoCita.AutoHideBorder = false;
            this.mnEstadoCita.BackColor = System.Drawing.SystemColors.Window;
            this.mnEstadoCita.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnEstadoCita.ColumnasQueOcupa = 0;
            this.mnEstadoCita.Etiqueta = "Estado Cita";
            this.mnEstadoCita.FilasQueOcupa = 0;
            this.mnEstadoCita.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnEstadoCita.Location = new System.Drawing.Point(3, 2);
            this.mnEstadoCita.MaxLength = 0;
            this.mnEstadoCita.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnEstadoCita.Name = "mnEstadoCita";
            this.mnEstadoCita.Size = new System.Drawing.Size(133, 43);
            this.mnEstadoCita.SoloLectura = false;
            this.mnEstadoCita.TabIndex = 0;
            this.mnEstadoCita.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnEstadoCita.Valor = "";
            // 
            // pnlDiagnostico
            // 
            this.pnlDiagnostico.Controls.Add(this.btnDiagnostico);
            this.pnlDiagnostico.Controls.Add(this.mnTxtDiagnostico);
            this.pnlDiagnostico.Location = new System.Drawing.Point(175, 0);
            this.pnlDiagnostico.Name = "pnlDiagnostico";
            this.pnlDiagnostico.Size = new System.Drawing.Size(385, 48);
            this.pnlDiagnostico.TabIndex = 1;
            // 
            // btnDiagnostico
            // 
            this.btnDiagnostico.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDiagnostico.Location = new System.Drawing.Point(352, 21);
            this.btnDiagnostico.Name = "btnDiagnostico";
            this.btnDiagnostico.Size = new System.Drawing.Size(24, 23);
            this.btnDiagnostico.TabIndex = 1;
            this.btnDiagnostico.Text = "...";
            this.toolTip1.SetToolTip(this.btnDiagnostico, "Seleccionar diagnóstico");
            this.btnDiagnostico.UseVisualStyleBackColor = true;
            this.btnDiagnostico.Click += new System.EventHandler(this.btnDiagnostico_Click);
            // 
            // pnlAviso
            // 
            this.pnlAviso.Controls.Add(this.mnTxtHoraAviso);
            this.pnlAviso.Controls.Add(this.mnTxtFechaAviso);
            this.pnlAviso.Location = new System.Drawing.Point(0, 0);
            this.pnlAviso.Name = "pnlAviso";
            this.pnlAviso.Size = new System.Drawing.Size(175, 48);
            this.pnlAviso.TabIndex = 0;
            // 
            // pnlGeneral
            // 
            this.pnlGeneral.BackColor = System.Drawing.SystemColors.Window;
            this.pnlGeneral.Controls.Add(this.panelBottom);
            this.pnlGeneral.Controls.Add(this.panelEstados);
            this.pnlGeneral.Controls.Add(this.pnlFilaDummie);
            this.pnlGeneral.Controls.Add(this.pnlFila6);
            this.pnlGeneral.Controls.Add(this.pnlFila5);
            this.pnlGeneral.Controls.Add(this.pnlFila4);
            this.pnlGeneral.Controls.Add(this.pnlFila3);
            this.pnlGeneral.Controls.Add(this.pnlFila2);
            this.pnlGeneral.Controls.Add(this.pnlFila1);
            this.pnlGeneral.Controls.Add(this.pnlDueño);
            this.pnlGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGeneral.Location = new System.Drawing.Point(0, 0);
            this.pnlGeneral.Name = "pnlGeneral";
            this.pnlGeneral.Size = new System.Drawing.Size(870, 694);
            this.pnlGeneral.TabIndex = 0;
        }

        /// <summary>
        /// Ends initialization and resumes layout for the controls, so it must run after their
        /// properties are set.
        /// </summary>
        private void InitializeComponentPart6()
        {
            // 
            // pnlFila1
            // 
            this.pnlFila1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlFila1.Controls.Add(this.panelDescripcion);
            this.pnlFila1.Controls.Add(this.panelObjetivo);
            this.pnlFila1.Controls.Add(this.panelReferencia);
            this.pnlFila1.Controls.Add(this.pnlNumOrden);
            this.pnlFila1.Controls.Add(this.panelOrden);
            this.pnlFila1.Controls.Add(this.panelFechaAlta);
            this.pnlFila1.Location = new System.Drawing.Point(1, 58);
            this.pnlFila1.Name = "pnlFila1";
            this.pnlFila1.Size = new System.Drawing.Size(868, 50);
            this.pnlFila1.TabIndex = 1;
            // 
            // panelDescripcion
            // 
            this.panelDescripcion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelDescripcion.Controls.Add(this.panel2);
            this.panelDescripcion.Controls.Add(this.btnPredefinidas);
            this.panelDescripcion.Controls.Add(this.mnTxtDescripcion);
            this.panelDescripcion.Location = new System.Drawing.Point(390, 0);
            this.panelDescripcion.Name = "panelDescripcion";
            this.panelDescripcion.Size = new System.Drawing.Size(475, 50);
            this.panelDescripcion.TabIndex = 5;
            // 
            // btnPredefinidas
            // 
            this.btnPredefinidas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPredefinidas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPredefinidas.Image = global::Comun.Properties.Resources.editar;
            this.btnPredefinidas.Location = new System.Drawing.Point(441, 21);
            this.btnPredefinidas.Name = "btnPredefinidas";
            this.btnPredefinidas.Size = new System.Drawing.Size(24, 23);
            this.btnPredefinidas.TabIndex = 1;
            this.toolTip1.SetToolTip(this.btnPredefinidas, "Actuaciones predefinidas");
            this.btnPredefinidas.UseVisualStyleBackColor = true;
            this.btnPredefinidas.Click += new System.EventHandler(this.btnPredefinidas_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblDescripcionActu);
            this.panel2.Location = new System.Drawing.Point(240, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(195, 18);
            this.panel2.TabIndex = 2;
            // 
            // lblDescripcionActu
            // 
            this.lblDescripcionActu.AutoSize = true;
            this.lblDescripcionActu.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDescripcionActu.ForeColor = System.Drawing.Color.Gray;
            this.lblDescripcionActu.Location = new System.Drawing.Point(0, 3);
            this.lblDescripcionActu.Name = "lblDescripcionActu";
            this.lblDescripcionActu.Size = new System.Drawing.Size(0, 13);
            this.lblDescripcionActu.TabIndex = 0;
            // 
            // panelObjetivo
            // 
            this.panelObjetivo.Controls.Add(this.btnObjetivo);
            this.panelObjetivo.Controls.Add(this.mnTxtObjetivo);
            this.panelObjetivo.Location = new System.Drawing.Point(390, 0);
            this.panelObjetivo.Name = "panelObjetivo";
            this.panelObjetivo.Size = new System.Drawing.Size(226, 50);
            this.panelObjetivo.TabIndex = 4;
            // 
            // btnObjetivo
            // 
            this.btnObjetivo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnObjetivo.Location = new System.Drawing.Point(198, 20);
            this.btnObjetivo.Name = "btnObjetivo";
            this.btnObjetivo.Size = new System.Drawing.Size(24, 23);
            this.btnObjetivo.TabIndex = 1;
            this.btnObjetivo.Text = "...";
            this.toolTip1.SetToolTip(this.btnObjetivo, "Objetivos predefinidos");
            this.btnObjetivo.UseVisualStyleBackColor = true;
            this.btnObjetivo.Click += new System.EventHandler(this.btnObjetivo_Click);
            // 
            // panelReferencia
            // 
            this.panelReferencia.Controls.Add(this.mnTxtRef);
            this.panelReferencia.Location = new System.Drawing.Point(330, 0);
            this.panelReferencia.Name = "panelReferencia";
            this.panelReferencia.Size = new System.Drawing.Size(60, 50);
            this.panelReferencia.TabIndex = 3;
            // 
            // pnlNumOrden
            // 
            this.pnlNumOrden.Controls.Add(this.panel4);
            this.pnlNumOrden.Controls.Add(this.mnTxtNumOrden);
            this.pnlNumOrden.Location = new System.Drawing.Point(280, 0);
            this.pnlNumOrden.Name = "pnlNumOrden";
            this.pnlNumOrden.Size = new System.Drawing.Size(50, 50);
            this.pnlNumOrden.TabIndex = 2;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.txtNumOrden);
            this.panel4.Location = new System.Drawing.Point(5, 44);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(40, 4);
            this.panel4.TabIndex = 1;
            this.panel4.Visible = false;
            // 
            // txtNumOrden
            // 
            this.txtNumOrden.Location = new System.Drawing.Point(0, 0);
            this.txtNumOrden.Name = "txtNumOrden";
            this.txtNumOrden.Size = new System.Drawing.Size(40, 20);
            this.txtNumOrden.TabIndex = 0;
            // 
            // panelOrden
            // 
            this.panelOrden.Controls.Add(this.mnTxtOrden);
            this.panelOrden.Location = new System.Drawing.Point(235, 0);
            this.panelOrden.Name = "panelOrden";
            this.panelOrden.Size = new System.Drawing.Size(45, 50);
            this.panelOrden.TabIndex = 1;
            // 
            // panelFechaAlta
            // 
            this.panelFechaAlta.Controls.Add(this.mnChkDiasHabiles);
            this.panelFechaAlta.Controls.Add(this.label1);
            this.panelFechaAlta.Controls.Add(this.upDownDias);
            this.panelFechaAlta.Controls.Add(this.mnDtAlta);
            this.panelFechaAlta.Location = new System.Drawing.Point(0, 0);
            this.panelFechaAlta.Name = "panelFechaAlta";
            this.panelFechaAlta.Size = new System.Drawing.Size(235, 50);
            this.panelFechaAlta.TabIndex = 0;
            // 
            // upDownDias
            // 
            this.upDownDias.Location = new System.Drawing.Point(110, 23);
            this.upDownDias.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.upDownDias.Name = "upDownDias";
            this.upDownDias.Size = new System.Drawing.Size(35, 20);
            this.upDownDias.TabIndex = 1;
            this.upDownDias.Enter += new System.EventHandler(this.upDownDias_Enter);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Gray;
            this.label1.Location = new System.Drawing.Point(110, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Días";
            // 
            // mnuConfiguracionFicha
            // 
            this.mnuConfiguracionFicha.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuPestanas,
            this.configuracionesAvanzadasToolStripMenuItem,
            this.configuracionesGeneralesToolStripMenuItem});
            this.mnuConfiguracionFicha.Name = "mnuConfiguracionFicha";
            this.mnuConfiguracionFicha.Size = new System.Drawing.Size(230, 70);
            // 
            // mnuPestanas
            // 
            this.mnuPestanas.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pestañasToolStripMenuItem});
            this.mnuPestanas.Name = "mnuPestanas";
            this.mnuPestanas.Size = new System.Drawing.Size(229, 22);
            this.mnuPestanas.Text = "Pestañas";
            // 
            // pestañasToolStripMenuItem
            // 
            this.pestañasToolStripMenuItem.Name = "pestañasToolStripMenuItem";
            this.pestañasToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
            this.pestañasToolStripMenuItem.Text = "Configurar orden y visibilidad";
            this.pestañasToolStripMenuItem.Click += new System.EventHandler(this.configurarOrdenPestañasToolStripMenuItem_Click);
            // 
            // configuracionesAvanzadasToolStripMenuItem
            // 
            this.configuracionesAvanzadasToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.periodicasToolStripMenuItem,
            this.mnuConfiguracionPIA,
            this.mnuNivelPrivacidad});
            this.configuracionesAvanzadasToolStripMenuItem.Name = "configuracionesAvanzadasToolStripMenuItem";
            this.configuracionesAvanzadasToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
            this.configuracionesAvanzadasToolStripMenuItem.Text = "Configuraciones avanzadas";
            // 
            // periodicasToolStripMenuItem
            // 
            this.periodicasToolStripMenuItem.Name = "periodicasToolStripMenuItem";
            this.periodicasToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
            this.periodicasToolStripMenuItem.Text = "Preguntar al modificar periódicas";
            this.periodicasToolStripMenuItem.Click += new System.EventHandler(this.periodicasToolStripMenuItem_Click);
            // 
            // mnuConfiguracionPIA
            // 
            this.mnuConfiguracionPIA.Name = "mnuConfiguracionPIA";
            this.mnuConfiguracionPIA.Size = new System.Drawing.Size(229, 22);
            this.mnuConfiguracionPIA.Text = "Configuración PIA";
            this.mnuConfiguracionPIA.Click += new System.EventHandler(this.mnuConfiguracionPIA_Click);
            // 
            // mnuNivelPrivacidad
            // 
            this.mnuNivelPrivacidad.Name = "mnuNivelPrivacidad";
            this.mnuNivelPrivacidad.Size = new System.Drawing.Size(229, 22);
            this.mnuNivelPrivacidad.Text = "Nivel de privacidad";
            this.mnuNivelPrivacidad.Click += new System.EventHandler(this.mnuNivelPrivacidad_Click);
            // 
            // configuracionesGeneralesToolStripMenuItem
            // 
            this.configuracionesGeneralesToolStripMenuItem.Name = "configuracionesGeneralesToolStripMenuItem";
            this.configuracionesGeneralesToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
            this.configuracionesGeneralesToolStripMenuItem.Text = "Configuraciones generales";
            this.configuracionesGeneralesToolStripMenuItem.Click += new System.EventHandler(this.configuracionesGeneralesToolStripMenuItem_Click);
            // 
            // pnlBotonera
            // 
            this.pnlBotonera.BackColor = System.Drawing.SystemColors.Window;
            this.pnlBotonera.Controls.Add(this.flowLayoutPanel2);
            this.pnlBotonera.Controls.Add(this.pnlbotones);
            this.pnlBotonera.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotonera.Location = new System.Drawing.Point(0, 704);
            this.pnlBotonera.Name = "pnlBotonera";
            this.pnlBotonera.Size = new System.Drawing.Size(870, 50);
            this.pnlBotonera.TabIndex = 2;
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Controls.Add(this.btnCancelar);
            this.flowLayoutPanel2.Controls.Add(this.btnAceptar);
            this.flowLayoutPanel2.Controls.Add(this.btnGrabarYSeguir);
            this.flowLayoutPanel2.Controls.Add(this.btnAltaPeriodica);
            this.flowLayoutPanel2.Controls.Add(this.btnEncadenadas);
            this.flowLayoutPanel2.Controls.Add(this.btnBonoCompartido);
            this.flowLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel2.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.flowLayoutPanel2.Size = new System.Drawing.Size(841, 50);
            this.flowLayoutPanel2.TabIndex = 0;
            this.flowLayoutPanel2.WrapContents = false;
            // 
            // btnGrabarYSeguir
            // 
            this.btnGrabarYSeguir.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnGrabarYSeguir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGrabarYSeguir.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGrabarYSeguir.ForeColor = System.Drawing.Color.White;
            this.btnGrabarYSeguir.Name = "btnGrabarYSeguir";
            this.btnGrabarYSeguir.Size = new System.Drawing.Size(90, 40);
            this.btnGrabarYSeguir.TabIndex = 75;
            this.btnGrabarYSeguir.Text = "&Grabar y seguir";
            this.btnGrabarYSeguir.UseVisualStyleBackColor = true;
            this.btnGrabarYSeguir.Click += new System.EventHandler(this.btnGrabarYSeguir_Click);
            // 
            // btnAltaPeriodica
            // 
            this.btnAltaPeriodica.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnAltaPeriodica.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAltaPeriodica.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAltaPeriodica.ForeColor = System.Drawing.Color.White;
            this.btnAltaPeriodica.Name = "btnAltaPeriodica";
            this.btnAltaPeriodica.Size = new System.Drawing.Size(90, 40);
            this.btnAltaPeriodica.TabIndex = 76;
            this.btnAltaPeriodica.Text = "Alta &periódica";
            this.btnAltaPeriodica.UseVisualStyleBackColor = true;
            this.btnAltaPeriodica.Click += new System.EventHandler(this.btnAltaPeriodica_Click);
            // 
            // btnEncadenadas
            // 
            this.btnEncadenadas.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnEncadenadas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEncadenadas.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEncadenadas.ForeColor = System.Drawing.Color.White;
            this.btnEncadenadas.Name = "btnEncadenadas";
            this.btnEncadenadas.Size = new System.Drawing.Size(90, 40);
            this.btnEncadenadas.TabIndex = 77;
            this.btnEncadenadas.Text = "&Encadenadas";
            this.btnEncadenadas.UseVisualStyleBackColor = true;
            this.btnEncadenadas.Click += new System.EventHandler(this.btnEncadenadas_Click);
            // 
            // pnlSeparador
            // 
            this.pnlSeparador.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlSeparador.Location = new System.Drawing.Point(0, 694);
            this.pnlSeparador.Name = "pnlSeparador";
            this.pnlSeparador.Size = new System.Drawing.Size(870, 10);
            this.pnlSeparador.TabIndex = 1;
            // 
            // frmEditarActuacion
            // 
            this.AcceptButton = this.btnAceptar;
            this.AceptaCorreos = true;
            this.AceptaCorreosOutlook = true;
            this.AceptaDocumentos = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(870, 754);
            this.Controls.Add(this.pnlGeneral);
            this.Controls.Add(this.pnlSeparador);
            this.Controls.Add(this.pnlBotonera);
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(886, 400);
            this.Name = "frmEditarActuacion";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Actuación";
            this.OnAceptar += new System.EventHandler(this.btnAceptar_Click);
            this.DragAndDropDatosMn += new Controles.IxraLix.LorreVik.DragAndDropMnEventHandler(this.frmEditarActuacion_DragAndDropDatosMn);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmEditarActuacion_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmEditarActuacion_FormClosed);
            this.Load += new System.EventHandler(this.frmEditarActuacion_Load);
            this.menuTipoActuacion.ResumeLayout(false);
            this.menuAulas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.upDownUsuario)).EndInit();
            this.panelBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabGrupos)).EndInit();
            this.tabGrupos.ResumeLayout(false);
            this.tabOtrosDatos.ResumeLayout(false);
            this.tabOtrosDatos.PerformLayout();
            foreach (DevExpress.XtraEditors.DateEdit campoFecha in new DevExpress.XtraEditors.DateEdit[] {
                this.txtCampoFecha1, this.txtCampoFecha2, this.txtCampoFecha3, this.txtCampoFecha4, this.txtCampoFecha5, this.txtCampoFecha6,
                this.txtCampoFecha7, this.txtCampoFecha8, this.txtCampoFecha9, this.txtCampoFecha10, this.txtCampoFecha11, this.txtCampoFecha12,
                this.txtCampoFecha13, this.txtCampoFecha14, this.txtCampoFecha15, this.txtCampoFecha16, this.txtCampoFecha17, this.txtCampoFecha18 })
            {
                ((System.ComponentModel.ISupportInitialize)(campoFecha.Properties.CalendarTimeProperties)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(campoFecha.Properties)).EndInit();
            }
            this.tabOtrosDatos2.ResumeLayout(false);
            this.tabOtrosDatos2.PerformLayout();
            this.tabOtrosDatos3.ResumeLayout(false);
            this.tabOtrosDatos3.PerformLayout();
            this.tabAudiometria.ResumeLayout(false);
            this.pnlAudiometria.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl1)).EndInit();
            this.tabPlazos.ResumeLayout(false);
            this.pnlSenalamiento.ResumeLayout(false);
            this.pnlSenalamiento.PerformLayout();
            this.pnlDatosSen.ResumeLayout(false);
            this.pnlDesPlazoSen.ResumeLayout(false);
            this.pnlDesPlazoSen.PerformLayout();
            this.pnlFechaPlazoSen.ResumeLayout(false);
            this.pnlFechaPlazoSen.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateFechaPlazoSen.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateFechaPlazoSen.Properties)).EndInit();
            this.pnlAvisoPlazoSen.ResumeLayout(false);
            this.pnlAvisoPlazoSen.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            this.pnlVencimiento.ResumeLayout(false);
            this.pnlVencimiento.PerformLayout();
            this.pnlDatosVen.ResumeLayout(false);
            this.pnlDesPlazoVen.ResumeLayout(false);
            this.pnlDesPlazoVen.PerformLayout();
            this.pnlFechaPlazoVen.ResumeLayout(false);
            this.pnlFechaPlazoVen.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateFechaPlazoVen.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateFechaPlazoVen.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UpDownDiasPlazoVen)).EndInit();
            this.pnlAvisoPlazoVen.ResumeLayout(false);
            this.pnlAvisoPlazoVen.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            this.tabEnviosAutomaticos.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.subtabEnviosAutomaticos)).EndInit();
            this.subtabEnviosAutomaticos.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgFacturar)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2Right.ResumeLayout(false);
            this.panel2Right.PerformLayout();
            this.panel12.ResumeLayout(false);
            this.panel12.PerformLayout();
            this.panel11.ResumeLayout(false);
            this.panel11.PerformLayout();
            this.panel10.ResumeLayout(false);
            this.panel10.PerformLayout();
            this.pnlCoste.ResumeLayout(false);
            this.pnlCoste.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgWeb)).EndInit();
            this.pnlFila4.ResumeLayout(false);
            this.pnlFila2.ResumeLayout(false);
            this.pnlFila2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.pnlLeido.ResumeLayout(false);
            this.pnlLeido.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).EndInit();
            this.pnlFila3.ResumeLayout(false);
            this.pnlFila3.PerformLayout();
            this.pnlDescripcion.ResumeLayout(false);
            this.pnlDescripcion.PerformLayout();
            this.pnlFila5.ResumeLayout(false);
            this.pnlCreadaPor.ResumeLayout(false);
            this.pnlCreadaPor.PerformLayout();
            this.pnlCancelada.ResumeLayout(false);
            this.pnlCancelada.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgCancel)).EndInit();
            this.panelJuzga.ResumeLayout(false);
            this.panelJuzga.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbxJuzgado.Properties)).EndInit();
            this.panelFase.ResumeLayout(false);
            this.panelFase.PerformLayout();
            this.pnlContador.ResumeLayout(false);
            this.pnlContador.PerformLayout();
            this.pnlDueño.ResumeLayout(false);
            this.pnlDueño.PerformLayout();
            this.pnlbotones.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnConfiguracion)).EndInit();
            this.pnlFilaDummie.ResumeLayout(false);
            this.pnlFilaDummie.PerformLayout();
            this.menuNotas.ResumeLayout(false);
            this.pnlFila6.ResumeLayout(false);
            this.pnlTarifa.ResumeLayout(false);
            this.pnlTarifa.PerformLayout();
            this.pnlEstadoCita.ResumeLayout(false);
            this.pnlEstadoCita.PerformLayout();
            this.pnlDiagnostico.ResumeLayout(false);
            this.pnlDiagnostico.PerformLayout();
            this.pnlAviso.ResumeLayout(false);
            this.pnlAviso.PerformLayout();
            this.pnlGeneral.ResumeLayout(false);
            this.pnlFila1.ResumeLayout(false);
            this.panelDescripcion.ResumeLayout(false);
            this.panelDescripcion.PerformLayout();
            this.panelObjetivo.ResumeLayout(false);
            this.panelObjetivo.PerformLayout();
            this.panelReferencia.ResumeLayout(false);
            this.panelReferencia.PerformLayout();
            this.pnlNumOrden.ResumeLayout(false);
            this.pnlNumOrden.PerformLayout();
            this.panelOrden.ResumeLayout(false);
            this.panelOrden.PerformLayout();
            this.panelFechaAlta.ResumeLayout(false);
            this.panelFechaAlta.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.upDownDias)).EndInit();
            this.mnuConfiguracionFicha.ResumeLayout(false);
            this.pnlBotonera.ResumeLayout(false);
            this.pnlBotonera.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
