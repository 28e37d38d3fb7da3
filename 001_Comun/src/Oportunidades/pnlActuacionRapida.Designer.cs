using Comun.Facturas.Forms;

namespace Comun.Oportunidades
{
    partial class pnlActuacionRapida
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(pnlActuacionRapida));
            this.pnlCbGrupoActuacion = new System.Windows.Forms.Panel();
            this.mncGrupoPredefinida = new Controles.MNCampo();
            this.lblActuacionRapida = new System.Windows.Forms.Label();
            this.menuOpcionesCrear = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuCrear = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCrearEnviar = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEnviarCorreoAccept = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEnviarWhatsappAccept = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.pnlNota = new System.Windows.Forms.Panel();
            this.txtNotas = new Controles.RichHtmlEditor();
            this.pnlLineaGris = new System.Windows.Forms.Panel();
            this.lblNotas = new System.Windows.Forms.Label();
            this.pnlSuperior = new System.Windows.Forms.Panel();
            this.pnlTxtActuacion = new System.Windows.Forms.Panel();
            this.mncDescripcion = new Controles.MNCampo();
            this.pnlPrivada = new System.Windows.Forms.Panel();
            this.imgPrivado = new System.Windows.Forms.PictureBox();
            this.mncPrivada = new Controles.MNCampo();
            this.pnlCustom = new Controles.IxraLix.MNPanel();
            this.pnlInferior = new System.Windows.Forms.Panel();
            this.pnlInf = new System.Windows.Forms.Panel();
            this.pnlUsuario = new System.Windows.Forms.Panel();
            this.pnlusu = new System.Windows.Forms.Panel();
            this.mnCarruselUsuarios = new MNCarruselUsuarios();
            this.pnlCosteHora = new System.Windows.Forms.Panel();
            this.mnCbxTipoCosteTrabajador = new Controles.MNCampo();
            this.pnlBoton = new System.Windows.Forms.Panel();
            this.btnAlta = new Controles.IxraLix.MNSplitButton();
            this.pnlColor = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbColor = new Controles.PopUp.ColorComboBox();
            this.pnlAviso = new System.Windows.Forms.Panel();
            this.pnlTiempo = new System.Windows.Forms.Panel();
            this.mncTiempo = new Controles.MNCampo();
            this.pnlDatosAgenda = new System.Windows.Forms.Panel();
            this.pnlDatosAgenda3 = new System.Windows.Forms.Panel();
            this.labelMN1 = new Controles.LabelMN();
            this.chkTodoElDia = new Controles.MNCampo();
            this.mncEmergente = new Controles.MNCampo();
            this.pnlChekAviso = new System.Windows.Forms.Panel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.lblAviso = new System.Windows.Forms.Label();
            this.chkAviso = new System.Windows.Forms.CheckBox();
            this.pnlDatosAgendaHoraFin = new System.Windows.Forms.Panel();
            this.mncHoraFin = new Controles.MNCampo();
            this.pnlDatosAgenda1 = new System.Windows.Forms.Panel();
            this.mncHoraIni = new Controles.MNCampo();
            this.mncFechaActuacion = new Controles.MNCampo();
            this.pnlTR = new System.Windows.Forms.Panel();
            this.pcbTR = new System.Windows.Forms.PictureBox();
            this.chkTR = new System.Windows.Forms.CheckBox();
            this.lblTR = new System.Windows.Forms.Label();
            this.pnlAgenda = new System.Windows.Forms.Panel();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.chkAgenda = new System.Windows.Forms.CheckBox();
            this.label14 = new System.Windows.Forms.Label();
            this.pnlAdjuntos = new System.Windows.Forms.Panel();
            this.btnAdjuntos = new System.Windows.Forms.PictureBox();
            this.lblAdj = new System.Windows.Forms.Label();
            this.pnlRealizada = new System.Windows.Forms.Panel();
            this.pcbRealizada = new System.Windows.Forms.PictureBox();
            this.chkRealizada = new System.Windows.Forms.CheckBox();
            this.lblRealizada = new System.Windows.Forms.Label();
            this.pnlTitulo = new System.Windows.Forms.Panel();
            this.pnlLblNotas = new System.Windows.Forms.Panel();
            this.pnlLineaVerde = new System.Windows.Forms.Panel();
            this.timerTRTiempo = new System.Windows.Forms.Timer(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.pnlBotonesGridImagen = new System.Windows.Forms.FlowLayoutPanel();
            this.btnHerramientas = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlCbGrupoActuacion.SuspendLayout();
            this.menuOpcionesCrear.SuspendLayout();
            this.pnlNota.SuspendLayout();
            this.pnlSuperior.SuspendLayout();
            this.pnlTxtActuacion.SuspendLayout();
            this.pnlPrivada.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgPrivado)).BeginInit();
            this.pnlInferior.SuspendLayout();
            this.pnlInf.SuspendLayout();
            this.pnlUsuario.SuspendLayout();
            this.pnlusu.SuspendLayout();
            this.pnlCosteHora.SuspendLayout();
            this.pnlBoton.SuspendLayout();
            this.pnlColor.SuspendLayout();
            this.pnlAviso.SuspendLayout();
            this.pnlTiempo.SuspendLayout();
            this.pnlDatosAgenda.SuspendLayout();
            this.pnlDatosAgenda3.SuspendLayout();
            this.pnlChekAviso.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.pnlDatosAgendaHoraFin.SuspendLayout();
            this.pnlDatosAgenda1.SuspendLayout();
            this.pnlTR.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcbTR)).BeginInit();
            this.pnlAgenda.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            this.pnlAdjuntos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnAdjuntos)).BeginInit();
            this.pnlRealizada.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcbRealizada)).BeginInit();
            this.pnlTitulo.SuspendLayout();
            this.pnlLblNotas.SuspendLayout();
            this.pnlBotonesGridImagen.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCbGrupoActuacion
            // 
            this.pnlCbGrupoActuacion.AutoSize = true;
            this.pnlCbGrupoActuacion.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlCbGrupoActuacion.Controls.Add(this.mncGrupoPredefinida);
            this.pnlCbGrupoActuacion.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlCbGrupoActuacion.Location = new System.Drawing.Point(0, 0);
            this.pnlCbGrupoActuacion.Margin = new System.Windows.Forms.Padding(0);
            this.pnlCbGrupoActuacion.Name = "pnlCbGrupoActuacion";
            this.pnlCbGrupoActuacion.Size = new System.Drawing.Size(173, 56);
            this.pnlCbGrupoActuacion.TabIndex = 0;
            // 
            // mncGrupoPredefinida
            // 
            this.mncGrupoPredefinida.AutoHideBorder = false;
            this.mncGrupoPredefinida.BackColor = System.Drawing.SystemColors.Window;
            this.mncGrupoPredefinida.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mncGrupoPredefinida.ColumnasQueOcupa = 0;
            this.mncGrupoPredefinida.EstiloCombo = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mncGrupoPredefinida.Etiqueta = "Grupo Predefinida";
            this.mncGrupoPredefinida.FilasQueOcupa = 0;
            this.mncGrupoPredefinida.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mncGrupoPredefinida.Location = new System.Drawing.Point(0, 6);
            this.mncGrupoPredefinida.MaxLength = 0;
            this.mncGrupoPredefinida.MinimumSize = new System.Drawing.Size(0, 43);
            this.mncGrupoPredefinida.Name = "mncGrupoPredefinida";
            this.mncGrupoPredefinida.Size = new System.Drawing.Size(170, 46);
            this.mncGrupoPredefinida.SoloLectura = false;
            this.mncGrupoPredefinida.TabIndex = 1;
            this.mncGrupoPredefinida.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mncGrupoPredefinida.Valor = "";
            // 
            // lblActuacionRapida
            // 
            this.lblActuacionRapida.AutoSize = true;
            this.lblActuacionRapida.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblActuacionRapida.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblActuacionRapida.Location = new System.Drawing.Point(3, 1);
            this.lblActuacionRapida.Name = "lblActuacionRapida";
            this.lblActuacionRapida.Size = new System.Drawing.Size(108, 13);
            this.lblActuacionRapida.TabIndex = 0;
            this.lblActuacionRapida.Text = "Actuación Rápida";
            // 
            // menuOpcionesCrear
            // 
            this.menuOpcionesCrear.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCrear,
            this.mnuCrearEnviar,
            this.mnuEnviarCorreoAccept,
            this.mnuEnviarWhatsappAccept});
            this.menuOpcionesCrear.Name = "menuOpcionesCorreo";
            this.menuOpcionesCrear.Size = new System.Drawing.Size(269, 92);
            // 
            // mnuCrear
            // 
            this.mnuCrear.Name = "mnuCrear";
            this.mnuCrear.Size = new System.Drawing.Size(268, 22);
            this.mnuCrear.Text = "Crear";
            this.mnuCrear.Click += new System.EventHandler(this.mnuCrear_Click);
            // 
            // mnuCrearEnviar
            // 
            this.mnuCrearEnviar.Name = "mnuCrearEnviar";
            this.mnuCrearEnviar.Size = new System.Drawing.Size(268, 22);
            this.mnuCrearEnviar.Text = "Crear y Enviar por Correo";
            this.mnuCrearEnviar.Click += new System.EventHandler(this.mnuCrearEnviar_Click);
            // 
            // mnuEnviarCorreoAccept
            // 
            this.mnuEnviarCorreoAccept.Name = "mnuEnviarCorreoAccept";
            this.mnuEnviarCorreoAccept.Size = new System.Drawing.Size(268, 22);
            this.mnuEnviarCorreoAccept.Text = "Crear y Enviar Accept por Correo ";
            this.mnuEnviarCorreoAccept.Click += new System.EventHandler(this.metodoNoImplementadoClick);
            // 
            // mnuEnviarWhatsappAccept
            // 
            this.mnuEnviarWhatsappAccept.Name = "mnuEnviarWhatsappAccept";
            this.mnuEnviarWhatsappAccept.Size = new System.Drawing.Size(268, 22);
            this.mnuEnviarWhatsappAccept.Text = "Crear y Enviar Accept por WhatsApp ";
            this.mnuEnviarWhatsappAccept.Click += new System.EventHandler(this.metodoNoImplementadoClick);
            // 
            // pnlNota
            // 
            this.pnlNota.AutoSize = true;
            this.pnlNota.Controls.Add(this.txtNotas);
            this.pnlNota.Controls.Add(this.pnlBotonesGridImagen);
            this.pnlNota.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlNota.Location = new System.Drawing.Point(0, 89);
            this.pnlNota.Name = "pnlNota";
            this.pnlNota.Size = new System.Drawing.Size(1365, 274);
            this.pnlNota.TabIndex = 1;
            // 
            // txtNotas
            // 
            this.txtNotas.CausesValidation = false;
            this.txtNotas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtNotas.estilo = Controles.RichHtmlEditor.Estilo.Minimalista;
            this.txtNotas.INDENT = 10;
            this.txtNotas.Location = new System.Drawing.Point(0, 0);
            this.txtNotas.Name = "txtNotas";
            this.txtNotas.OcultarIconoMostrarHerramientas = true;
            this.txtNotas.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.txtNotas.Size = new System.Drawing.Size(1325, 274);
            this.txtNotas.TabIndex = 0;
            this.txtNotas.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.txtNotas.TextoPlano = "";
            this.txtNotas.TextoRtf = "{\\rtf1\\ansi\\ansicpg1252\\deff0\\deflang3082{\\fonttbl{\\f0\\fnil\\fcharset0 Microsoft Sans Serif;}}\r\n\\viewkind4\\uc1\\pard\\f0\\fs20\\par\r\n}\r\n";
            // 
            // pnlLineaGris
            // 
            this.pnlLineaGris.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.pnlLineaGris.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlLineaGris.Location = new System.Drawing.Point(0, 362);
            this.pnlLineaGris.Name = "pnlLineaGris";
            this.pnlLineaGris.Size = new System.Drawing.Size(1365, 1);
            this.pnlLineaGris.TabIndex = 3;
            // 
            // lblNotas
            // 
            this.lblNotas.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNotas.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.lblNotas.Location = new System.Drawing.Point(3, 0);
            this.lblNotas.Name = "lblNotas";
            this.lblNotas.Size = new System.Drawing.Size(35, 13);
            this.lblNotas.TabIndex = 1;
            this.lblNotas.Text = "Notas";
            // 
            // pnlSuperior
            // 
            this.pnlSuperior.AutoSize = true;
            this.pnlSuperior.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlSuperior.Controls.Add(this.pnlTxtActuacion);
            this.pnlSuperior.Controls.Add(this.pnlPrivada);
            this.pnlSuperior.Controls.Add(this.pnlCustom);
            this.pnlSuperior.Controls.Add(this.pnlCbGrupoActuacion);
            this.pnlSuperior.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSuperior.Location = new System.Drawing.Point(0, 15);
            this.pnlSuperior.Margin = new System.Windows.Forms.Padding(0);
            this.pnlSuperior.Name = "pnlSuperior";
            this.pnlSuperior.Size = new System.Drawing.Size(1365, 56);
            this.pnlSuperior.TabIndex = 0;
            // 
            // pnlTxtActuacion
            // 
            this.pnlTxtActuacion.AutoSize = true;
            this.pnlTxtActuacion.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlTxtActuacion.Controls.Add(this.mncDescripcion);
            this.pnlTxtActuacion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTxtActuacion.Location = new System.Drawing.Point(173, 0);
            this.pnlTxtActuacion.Margin = new System.Windows.Forms.Padding(0);
            this.pnlTxtActuacion.Name = "pnlTxtActuacion";
            this.pnlTxtActuacion.Size = new System.Drawing.Size(1117, 56);
            this.pnlTxtActuacion.TabIndex = 5;
            // 
            // mncDescripcion
            // 
            this.mncDescripcion.AutoHideBorder = false;
            this.mncDescripcion.BackColor = System.Drawing.SystemColors.Window;
            this.mncDescripcion.BotonSeleccion = true;
            this.mncDescripcion.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mncDescripcion.ColumnasQueOcupa = 0;
            this.mncDescripcion.Etiqueta = "Actuación";
            this.mncDescripcion.FilasQueOcupa = 0;
            this.mncDescripcion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mncDescripcion.Location = new System.Drawing.Point(0, 7);
            this.mncDescripcion.MaxLength = 0;
            this.mncDescripcion.MinimumSize = new System.Drawing.Size(0, 43);
            this.mncDescripcion.Name = "mncDescripcion";
            this.mncDescripcion.Size = new System.Drawing.Size(640, 46);
            this.mncDescripcion.SoloLectura = false;
            this.mncDescripcion.TabIndex = 2;
            this.mncDescripcion.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.AutoCompletado;
            this.mncDescripcion.Valor = "";
            // 
            // pnlPrivada
            // 
            this.pnlPrivada.Controls.Add(this.imgPrivado);
            this.pnlPrivada.Controls.Add(this.mncPrivada);
            this.pnlPrivada.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlPrivada.Location = new System.Drawing.Point(1290, 0);
            this.pnlPrivada.Name = "pnlPrivada";
            this.pnlPrivada.Size = new System.Drawing.Size(63, 56);
            this.pnlPrivada.TabIndex = 6;
            // 
            // imgPrivado
            // 
            this.imgPrivado.BackColor = System.Drawing.Color.White;
            this.imgPrivado.Image = global::Comun.Properties.Resources.candado;
            this.imgPrivado.Location = new System.Drawing.Point(27, 25);
            this.imgPrivado.Name = "imgPrivado";
            this.imgPrivado.Size = new System.Drawing.Size(18, 19);
            this.imgPrivado.TabIndex = 82;
            this.imgPrivado.TabStop = false;
            // 
            // mncPrivada
            // 
            this.mncPrivada.AutoHideBorder = false;
            this.mncPrivada.BackColor = System.Drawing.SystemColors.Window;
            this.mncPrivada.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.mncPrivada.CambiarUbicacionEtiqueta = true;
            this.mncPrivada.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mncPrivada.ColumnasQueOcupa = 0;
            this.mncPrivada.Etiqueta = "Privado";
            this.mncPrivada.FilasQueOcupa = 0;
            this.mncPrivada.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mncPrivada.LeftLabel = 0;
            this.mncPrivada.Location = new System.Drawing.Point(5, 6);
            this.mncPrivada.MaxLength = 0;
            this.mncPrivada.MinimumSize = new System.Drawing.Size(0, 43);
            this.mncPrivada.Name = "mncPrivada";
            this.mncPrivada.Size = new System.Drawing.Size(105, 46);
            this.mncPrivada.SoloLectura = false;
            this.mncPrivada.TabIndex = 0;
            this.mncPrivada.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Check;
            this.mncPrivada.Valor = false;
            // 
            // pnlCustom
            // 
            this.pnlCustom.BorderColor = System.Drawing.Color.Transparent;
            this.pnlCustom.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlCustom.Location = new System.Drawing.Point(1353, 0);
            this.pnlCustom.Name = "pnlCustom";
            this.pnlCustom.Size = new System.Drawing.Size(12, 56);
            this.pnlCustom.TabIndex = 7;
            this.pnlCustom.Visible = false;
            // 
            // pnlInferior
            // 
            this.pnlInferior.AutoSize = true;
            this.pnlInferior.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlInferior.Controls.Add(this.pnlInf);
            this.pnlInferior.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlInferior.Location = new System.Drawing.Point(0, 363);
            this.pnlInferior.MinimumSize = new System.Drawing.Size(0, 48);
            this.pnlInferior.Name = "pnlInferior";
            this.pnlInferior.Size = new System.Drawing.Size(1365, 48);
            this.pnlInferior.TabIndex = 2;
            // 
            // pnlInf
            // 
            this.pnlInf.AllowDrop = true;
            this.pnlInf.Controls.Add(this.pnlUsuario);
            this.pnlInf.Controls.Add(this.pnlCosteHora);
            this.pnlInf.Controls.Add(this.pnlBoton);
            this.pnlInf.Controls.Add(this.pnlColor);
            this.pnlInf.Controls.Add(this.pnlAviso);
            this.pnlInf.Controls.Add(this.pnlDatosAgenda);
            this.pnlInf.Controls.Add(this.pnlTR);
            this.pnlInf.Controls.Add(this.pnlAgenda);
            this.pnlInf.Controls.Add(this.pnlAdjuntos);
            this.pnlInf.Controls.Add(this.pnlRealizada);
            this.pnlInf.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlInf.Location = new System.Drawing.Point(0, 0);
            this.pnlInf.Name = "pnlInf";
            this.pnlInf.Size = new System.Drawing.Size(1365, 48);
            this.pnlInf.TabIndex = 3;
            // 
            // pnlUsuario
            // 
            this.pnlUsuario.Controls.Add(this.pnlusu);
            this.pnlUsuario.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlUsuario.Location = new System.Drawing.Point(684, 0);
            this.pnlUsuario.Name = "pnlUsuario";
            this.pnlUsuario.Size = new System.Drawing.Size(466, 48);
            this.pnlUsuario.TabIndex = 97;
            // 
            // pnlusu
            // 
            this.pnlusu.Controls.Add(this.mnCarruselUsuarios);
            this.pnlusu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlusu.Location = new System.Drawing.Point(0, 0);
            this.pnlusu.Name = "pnlusu";
            this.pnlusu.Size = new System.Drawing.Size(466, 48);
            this.pnlusu.TabIndex = 6;
            // 
            // mnCarruselUsuarios
            // 
            this.mnCarruselUsuarios.BackColor = System.Drawing.SystemColors.Window;
            this.mnCarruselUsuarios.Codigo = 0;
            this.mnCarruselUsuarios.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mnCarruselUsuarios.Location = new System.Drawing.Point(0, 0);
            this.mnCarruselUsuarios.MinimumSize = new System.Drawing.Size(105, 0);
            this.mnCarruselUsuarios.Name = "mnCarruselUsuarios";
            this.mnCarruselUsuarios.OcultarSpinYBoton = true;
            this.mnCarruselUsuarios.OnDoubleClickSeleccionarUsuarios = true;
            this.mnCarruselUsuarios.Size = new System.Drawing.Size(466, 48);
            this.mnCarruselUsuarios.TabIndex = 0;
            // 
            // pnlCosteHora
            // 
            this.pnlCosteHora.BackColor = System.Drawing.Color.White;
            this.pnlCosteHora.Controls.Add(this.mnCbxTipoCosteTrabajador);
            this.pnlCosteHora.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlCosteHora.Location = new System.Drawing.Point(1150, 0);
            this.pnlCosteHora.Name = "pnlCosteHora";
            this.pnlCosteHora.Size = new System.Drawing.Size(110, 48);
            this.pnlCosteHora.TabIndex = 96;
            // 
            // mnCbxTipoCosteTrabajador
            // 
            this.mnCbxTipoCosteTrabajador.AutoHideBorder = false;
            this.mnCbxTipoCosteTrabajador.BackColor = System.Drawing.SystemColors.Window;
            this.mnCbxTipoCosteTrabajador.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCbxTipoCosteTrabajador.ColumnasQueOcupa = 0;
            this.mnCbxTipoCosteTrabajador.Etiqueta = "Tipo Coste/Hora";
            this.mnCbxTipoCosteTrabajador.FilasQueOcupa = 0;
            this.mnCbxTipoCosteTrabajador.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCbxTipoCosteTrabajador.Location = new System.Drawing.Point(0, -1);
            this.mnCbxTipoCosteTrabajador.MaxLength = 255;
            this.mnCbxTipoCosteTrabajador.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCbxTipoCosteTrabajador.Name = "mnCbxTipoCosteTrabajador";
            this.mnCbxTipoCosteTrabajador.Size = new System.Drawing.Size(107, 43);
            this.mnCbxTipoCosteTrabajador.SoloLectura = false;
            this.mnCbxTipoCosteTrabajador.TabIndex = 0;
            this.mnCbxTipoCosteTrabajador.Tag = "0";
            this.mnCbxTipoCosteTrabajador.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnCbxTipoCosteTrabajador.Valor = "";
            // 
            // pnlBoton
            // 
            this.pnlBoton.Controls.Add(this.btnAlta);
            this.pnlBoton.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlBoton.Location = new System.Drawing.Point(1260, 0);
            this.pnlBoton.Name = "pnlBoton";
            this.pnlBoton.Size = new System.Drawing.Size(105, 48);
            this.pnlBoton.TabIndex = 21;
            // 
            // btnAlta
            // 
            this.btnAlta.AllButtonAsSplitRegion = false;
            this.btnAlta.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAlta.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnAlta.ContextMenuStrip = this.menuOpcionesCrear;
            this.btnAlta.FlatAppearance.BorderSize = 0;
            this.btnAlta.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnAlta.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnAlta.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAlta.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAlta.ForeColor = System.Drawing.Color.White;
            this.btnAlta.Image = null;
            this.btnAlta.Location = new System.Drawing.Point(8, 12);
            this.btnAlta.Name = "btnAlta";
            this.btnAlta.Size = new System.Drawing.Size(90, 26);
            this.btnAlta.SplitMenuStrip = this.menuOpcionesCrear;
            this.btnAlta.TabIndex = 0;
            this.btnAlta.Text = "C&rear";
            this.btnAlta.UseVisualStyleBackColor = false;
            this.btnAlta.Click += new System.EventHandler(this.btnAlta_Click);
            // 
            // pnlColor
            // 
            this.pnlColor.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlColor.Controls.Add(this.label1);
            this.pnlColor.Controls.Add(this.cmbColor);
            this.pnlColor.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlColor.Location = new System.Drawing.Point(597, 0);
            this.pnlColor.Name = "pnlColor";
            this.pnlColor.Size = new System.Drawing.Size(87, 48);
            this.pnlColor.TabIndex = 20;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.label1.Location = new System.Drawing.Point(6, 1);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(31, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Color";
            // 
            // cmbColor
            // 
            this.cmbColor.BorderColor = System.Drawing.Color.Transparent;
            this.cmbColor.DisplayMember = "Text";
            this.cmbColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbColor.FormattingEnabled = true;
            this.cmbColor.formulario = null;
            this.cmbColor.HideBoxBorder = false;
            this.cmbColor.Location = new System.Drawing.Point(3, 20);
            this.cmbColor.Name = "cmbColor";
            this.cmbColor.SelectedItem = null;
            this.cmbColor.SelectedValue = System.Drawing.Color.White;
            this.cmbColor.Size = new System.Drawing.Size(78, 21);
            this.cmbColor.TabIndex = 0;
            this.cmbColor.ValueMember = "Color";
            // 
            // pnlAviso
            // 
            this.pnlAviso.AutoSize = true;
            this.pnlAviso.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlAviso.Controls.Add(this.pnlTiempo);
            this.pnlAviso.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlAviso.Location = new System.Drawing.Point(530, 0);
            this.pnlAviso.Name = "pnlAviso";
            this.pnlAviso.Size = new System.Drawing.Size(67, 48);
            this.pnlAviso.TabIndex = 19;
            this.pnlAviso.Visible = false;
            // 
            // pnlTiempo
            // 
            this.pnlTiempo.Controls.Add(this.mncTiempo);
            this.pnlTiempo.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlTiempo.Location = new System.Drawing.Point(0, 0);
            this.pnlTiempo.Name = "pnlTiempo";
            this.pnlTiempo.Size = new System.Drawing.Size(67, 48);
            this.pnlTiempo.TabIndex = 1;
            // 
            // mncTiempo
            // 
            this.mncTiempo.AutoHideBorder = false;
            this.mncTiempo.BackColor = System.Drawing.SystemColors.Window;
            this.mncTiempo.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mncTiempo.ColumnasQueOcupa = 0;
            this.mncTiempo.Etiqueta = "Tiempo";
            this.mncTiempo.FilasQueOcupa = 0;
            this.mncTiempo.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mncTiempo.Location = new System.Drawing.Point(6, 1);
            this.mncTiempo.MaxLength = 0;
            this.mncTiempo.MinimumSize = new System.Drawing.Size(0, 43);
            this.mncTiempo.Name = "mncTiempo";
            this.mncTiempo.Size = new System.Drawing.Size(54, 43);
            this.mncTiempo.SoloLectura = false;
            this.mncTiempo.TabIndex = 0;
            this.mncTiempo.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Tiempo;
            this.mncTiempo.Valor = 0;
            // 
            // pnlDatosAgenda
            // 
            this.pnlDatosAgenda.AutoSize = true;
            this.pnlDatosAgenda.Controls.Add(this.pnlDatosAgenda3);
            this.pnlDatosAgenda.Controls.Add(this.pnlDatosAgendaHoraFin);
            this.pnlDatosAgenda.Controls.Add(this.pnlDatosAgenda1);
            this.pnlDatosAgenda.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlDatosAgenda.Location = new System.Drawing.Point(162, 0);
            this.pnlDatosAgenda.Name = "pnlDatosAgenda";
            this.pnlDatosAgenda.Size = new System.Drawing.Size(368, 48);
            this.pnlDatosAgenda.TabIndex = 18;
            // 
            // pnlDatosAgenda3
            // 
            this.pnlDatosAgenda3.AutoSize = true;
            this.pnlDatosAgenda3.Controls.Add(this.labelMN1);
            this.pnlDatosAgenda3.Controls.Add(this.chkTodoElDia);
            this.pnlDatosAgenda3.Controls.Add(this.mncEmergente);
            this.pnlDatosAgenda3.Controls.Add(this.pnlChekAviso);
            this.pnlDatosAgenda3.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlDatosAgenda3.Location = new System.Drawing.Point(232, 0);
            this.pnlDatosAgenda3.Name = "pnlDatosAgenda3";
            this.pnlDatosAgenda3.Size = new System.Drawing.Size(136, 48);
            this.pnlDatosAgenda3.TabIndex = 87;
            // 
            // labelMN1
            // 
            this.labelMN1.AutoSize = true;
            this.labelMN1.BackColor = System.Drawing.Color.White;
            this.labelMN1.campoTipoFicherocli = null;
            this.labelMN1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.labelMN1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.labelMN1.LlaveEtiexcel = null;
            this.labelMN1.LlaveIni = null;
            this.labelMN1.Location = new System.Drawing.Point(0, -2);
            this.labelMN1.Name = "labelMN1";
            this.labelMN1.SeccionIni = null;
            this.labelMN1.Size = new System.Drawing.Size(32, 26);
            this.labelMN1.TabIndex = 88;
            this.labelMN1.TablaEtiexcel = null;
            this.labelMN1.Text = "Todo\r\nel día";
            // 
            // chkTodoElDia
            // 
            this.chkTodoElDia.AutoHideBorder = false;
            this.chkTodoElDia.AutoSize = true;
            this.chkTodoElDia.BackColor = System.Drawing.SystemColors.Window;
            this.chkTodoElDia.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.chkTodoElDia.ColumnasQueOcupa = 0;
            this.chkTodoElDia.Etiqueta = "";
            this.chkTodoElDia.FilasQueOcupa = 0;
            this.chkTodoElDia.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.chkTodoElDia.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.chkTodoElDia.Location = new System.Drawing.Point(4, 2);
            this.chkTodoElDia.MaxLength = 0;
            this.chkTodoElDia.MinimumSize = new System.Drawing.Size(0, 43);
            this.chkTodoElDia.Name = "chkTodoElDia";
            this.chkTodoElDia.Size = new System.Drawing.Size(25, 45);
            this.chkTodoElDia.SoloLectura = false;
            this.chkTodoElDia.TabIndex = 85;
            this.chkTodoElDia.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Check;
            this.chkTodoElDia.Valor = false;
            // 
            // mncEmergente
            // 
            this.mncEmergente.AutoHideBorder = false;
            this.mncEmergente.BackColor = System.Drawing.SystemColors.Window;
            this.mncEmergente.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mncEmergente.ColumnasQueOcupa = 0;
            this.mncEmergente.EstiloCombo = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mncEmergente.Etiqueta = "";
            this.mncEmergente.FilasQueOcupa = 0;
            this.mncEmergente.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mncEmergente.Location = new System.Drawing.Point(71, 0);
            this.mncEmergente.MaxLength = 0;
            this.mncEmergente.MinimumSize = new System.Drawing.Size(0, 43);
            this.mncEmergente.Name = "mncEmergente";
            this.mncEmergente.Size = new System.Drawing.Size(62, 43);
            this.mncEmergente.SoloLectura = false;
            this.mncEmergente.TabIndex = 87;
            this.mncEmergente.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mncEmergente.Valor = "";
            // 
            // pnlChekAviso
            // 
            this.pnlChekAviso.AutoSize = true;
            this.pnlChekAviso.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlChekAviso.Controls.Add(this.pictureBox2);
            this.pnlChekAviso.Controls.Add(this.lblAviso);
            this.pnlChekAviso.Controls.Add(this.chkAviso);
            this.pnlChekAviso.Location = new System.Drawing.Point(26, 3);
            this.pnlChekAviso.Name = "pnlChekAviso";
            this.pnlChekAviso.Size = new System.Drawing.Size(45, 38);
            this.pnlChekAviso.TabIndex = 86;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::Comun.Properties.Resources.Aviso;
            this.pictureBox2.Location = new System.Drawing.Point(26, 19);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(16, 16);
            this.pictureBox2.TabIndex = 95;
            this.pictureBox2.TabStop = false;
            // 
            // lblAviso
            // 
            this.lblAviso.AutoSize = true;
            this.lblAviso.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblAviso.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.lblAviso.Location = new System.Drawing.Point(6, -1);
            this.lblAviso.Name = "lblAviso";
            this.lblAviso.Size = new System.Drawing.Size(33, 13);
            this.lblAviso.TabIndex = 0;
            this.lblAviso.Text = "Aviso";
            // 
            // chkAviso
            // 
            this.chkAviso.AutoSize = true;
            this.chkAviso.Location = new System.Drawing.Point(8, 21);
            this.chkAviso.Name = "chkAviso";
            this.chkAviso.Size = new System.Drawing.Size(15, 14);
            this.chkAviso.TabIndex = 5;
            this.chkAviso.UseVisualStyleBackColor = true;
            this.chkAviso.CheckedChanged += new System.EventHandler(this.chkAviso_CheckedChanged);
            // 
            // pnlDatosAgendaHoraFin
            // 
            this.pnlDatosAgendaHoraFin.AutoSize = true;
            this.pnlDatosAgendaHoraFin.Controls.Add(this.mncHoraFin);
            this.pnlDatosAgendaHoraFin.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlDatosAgendaHoraFin.Location = new System.Drawing.Point(169, 0);
            this.pnlDatosAgendaHoraFin.Name = "pnlDatosAgendaHoraFin";
            this.pnlDatosAgendaHoraFin.Size = new System.Drawing.Size(63, 48);
            this.pnlDatosAgendaHoraFin.TabIndex = 86;
            // 
            // mncHoraFin
            // 
            this.mncHoraFin.AutoHideBorder = false;
            this.mncHoraFin.BackColor = System.Drawing.SystemColors.Window;
            this.mncHoraFin.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mncHoraFin.ColumnasQueOcupa = 0;
            this.mncHoraFin.Etiqueta = "Hora Final";
            this.mncHoraFin.FilasQueOcupa = 0;
            this.mncHoraFin.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mncHoraFin.Location = new System.Drawing.Point(0, 1);
            this.mncHoraFin.MaxLength = 0;
            this.mncHoraFin.MinimumSize = new System.Drawing.Size(0, 43);
            this.mncHoraFin.Name = "mncHoraFin";
            this.mncHoraFin.Size = new System.Drawing.Size(60, 43);
            this.mncHoraFin.SoloLectura = false;
            this.mncHoraFin.TabIndex = 4;
            this.mncHoraFin.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Tiempo;
            this.mncHoraFin.Valor = 0;
            // 
            // pnlDatosAgenda1
            // 
            this.pnlDatosAgenda1.AutoSize = true;
            this.pnlDatosAgenda1.Controls.Add(this.mncHoraIni);
            this.pnlDatosAgenda1.Controls.Add(this.mncFechaActuacion);
            this.pnlDatosAgenda1.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlDatosAgenda1.Location = new System.Drawing.Point(0, 0);
            this.pnlDatosAgenda1.Name = "pnlDatosAgenda1";
            this.pnlDatosAgenda1.Size = new System.Drawing.Size(169, 48);
            this.pnlDatosAgenda1.TabIndex = 85;
            // 
            // mncHoraIni
            // 
            this.mncHoraIni.AutoHideBorder = false;
            this.mncHoraIni.BackColor = System.Drawing.SystemColors.Window;
            this.mncHoraIni.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mncHoraIni.ColumnasQueOcupa = 0;
            this.mncHoraIni.Etiqueta = "Hora Inicio";
            this.mncHoraIni.FilasQueOcupa = 0;
            this.mncHoraIni.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mncHoraIni.Location = new System.Drawing.Point(106, 1);
            this.mncHoraIni.MaxLength = 0;
            this.mncHoraIni.MinimumSize = new System.Drawing.Size(0, 43);
            this.mncHoraIni.Name = "mncHoraIni";
            this.mncHoraIni.Size = new System.Drawing.Size(60, 43);
            this.mncHoraIni.SoloLectura = false;
            this.mncHoraIni.TabIndex = 5;
            this.mncHoraIni.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Tiempo;
            this.mncHoraIni.Valor = 0;
            // 
            // mncFechaActuacion
            // 
            this.mncFechaActuacion.AutoHideBorder = false;
            this.mncFechaActuacion.BackColor = System.Drawing.SystemColors.Window;
            this.mncFechaActuacion.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mncFechaActuacion.ColumnasQueOcupa = 0;
            this.mncFechaActuacion.Etiqueta = "Fecha Actuación";
            this.mncFechaActuacion.FilasQueOcupa = 0;
            this.mncFechaActuacion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mncFechaActuacion.Location = new System.Drawing.Point(3, 1);
            this.mncFechaActuacion.MaxLength = 0;
            this.mncFechaActuacion.MinimumSize = new System.Drawing.Size(0, 43);
            this.mncFechaActuacion.Name = "mncFechaActuacion";
            this.mncFechaActuacion.Size = new System.Drawing.Size(101, 43);
            this.mncFechaActuacion.SoloLectura = false;
            this.mncFechaActuacion.TabIndex = 4;
            this.mncFechaActuacion.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.mncFechaActuacion.Valor = null;
            // 
            // pnlTR
            // 
            this.pnlTR.AutoSize = true;
            this.pnlTR.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlTR.Controls.Add(this.pcbTR);
            this.pnlTR.Controls.Add(this.chkTR);
            this.pnlTR.Controls.Add(this.lblTR);
            this.pnlTR.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlTR.Location = new System.Drawing.Point(122, 0);
            this.pnlTR.Name = "pnlTR";
            this.pnlTR.Size = new System.Drawing.Size(40, 48);
            this.pnlTR.TabIndex = 17;
            // 
            // pcbTR
            // 
            this.pcbTR.Image = global::Comun.Properties.Resources.TRcheck;
            this.pcbTR.Location = new System.Drawing.Point(21, 22);
            this.pcbTR.Name = "pcbTR";
            this.pcbTR.Size = new System.Drawing.Size(16, 16);
            this.pcbTR.TabIndex = 81;
            this.pcbTR.TabStop = false;
            // 
            // chkTR
            // 
            this.chkTR.AutoSize = true;
            this.chkTR.Location = new System.Drawing.Point(6, 24);
            this.chkTR.Name = "chkTR";
            this.chkTR.Size = new System.Drawing.Size(15, 14);
            this.chkTR.TabIndex = 0;
            this.chkTR.UseVisualStyleBackColor = true;
            this.chkTR.CheckStateChanged += new System.EventHandler(this.chkTR_CheckStateChanged);
            // 
            // lblTR
            // 
            this.lblTR.AutoSize = true;
            this.lblTR.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblTR.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.lblTR.Location = new System.Drawing.Point(3, 1);
            this.lblTR.Name = "lblTR";
            this.lblTR.Size = new System.Drawing.Size(22, 13);
            this.lblTR.TabIndex = 1;
            this.lblTR.Text = "TR";
            // 
            // pnlAgenda
            // 
            this.pnlAgenda.AutoSize = true;
            this.pnlAgenda.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlAgenda.Controls.Add(this.pictureBox4);
            this.pnlAgenda.Controls.Add(this.chkAgenda);
            this.pnlAgenda.Controls.Add(this.label14);
            this.pnlAgenda.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlAgenda.Location = new System.Drawing.Point(72, 0);
            this.pnlAgenda.Name = "pnlAgenda";
            this.pnlAgenda.Size = new System.Drawing.Size(50, 48);
            this.pnlAgenda.TabIndex = 16;
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = global::Comun.Properties.Resources.agenda;
            this.pictureBox4.Location = new System.Drawing.Point(23, 22);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(16, 16);
            this.pictureBox4.TabIndex = 81;
            this.pictureBox4.TabStop = false;
            // 
            // chkAgenda
            // 
            this.chkAgenda.AutoSize = true;
            this.chkAgenda.Location = new System.Drawing.Point(6, 24);
            this.chkAgenda.Name = "chkAgenda";
            this.chkAgenda.Size = new System.Drawing.Size(15, 14);
            this.chkAgenda.TabIndex = 0;
            this.chkAgenda.UseVisualStyleBackColor = true;
            this.chkAgenda.CheckedChanged += new System.EventHandler(this.chkAgenda_CheckedChanged);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label14.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.label14.Location = new System.Drawing.Point(3, 1);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(44, 13);
            this.label14.TabIndex = 1;
            this.label14.Text = "Agenda";
            // 
            // pnlAdjuntos
            // 
            this.pnlAdjuntos.AutoSize = true;
            this.pnlAdjuntos.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlAdjuntos.Controls.Add(this.btnAdjuntos);
            this.pnlAdjuntos.Controls.Add(this.lblAdj);
            this.pnlAdjuntos.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlAdjuntos.Location = new System.Drawing.Point(41, 0);
            this.pnlAdjuntos.Name = "pnlAdjuntos";
            this.pnlAdjuntos.Size = new System.Drawing.Size(31, 48);
            this.pnlAdjuntos.TabIndex = 15;
            // 
            // btnAdjuntos
            // 
            this.btnAdjuntos.Image = ((System.Drawing.Image)(resources.GetObject("btnAdjuntos.Image")));
            this.btnAdjuntos.Location = new System.Drawing.Point(8, 21);
            this.btnAdjuntos.Name = "btnAdjuntos";
            this.btnAdjuntos.Size = new System.Drawing.Size(16, 16);
            this.btnAdjuntos.TabIndex = 81;
            this.btnAdjuntos.TabStop = false;
            this.btnAdjuntos.Click += new System.EventHandler(this.btnAdjuntos_Click);
            // 
            // lblAdj
            // 
            this.lblAdj.AutoSize = true;
            this.lblAdj.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblAdj.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.lblAdj.Location = new System.Drawing.Point(3, 1);
            this.lblAdj.Name = "lblAdj";
            this.lblAdj.Size = new System.Drawing.Size(25, 13);
            this.lblAdj.TabIndex = 1;
            this.lblAdj.Text = "Adj.";
            // 
            // pnlRealizada
            // 
            this.pnlRealizada.AutoSize = true;
            this.pnlRealizada.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlRealizada.Controls.Add(this.pcbRealizada);
            this.pnlRealizada.Controls.Add(this.chkRealizada);
            this.pnlRealizada.Controls.Add(this.lblRealizada);
            this.pnlRealizada.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlRealizada.Location = new System.Drawing.Point(0, 0);
            this.pnlRealizada.Margin = new System.Windows.Forms.Padding(0);
            this.pnlRealizada.Name = "pnlRealizada";
            this.pnlRealizada.Size = new System.Drawing.Size(41, 48);
            this.pnlRealizada.TabIndex = 1;
            // 
            // pcbRealizada
            // 
            this.pcbRealizada.Image = global::Comun.Properties.Resources.Realizada;
            this.pcbRealizada.Location = new System.Drawing.Point(22, 22);
            this.pcbRealizada.Name = "pcbRealizada";
            this.pcbRealizada.Size = new System.Drawing.Size(16, 16);
            this.pcbRealizada.TabIndex = 81;
            this.pcbRealizada.TabStop = false;
            // 
            // chkRealizada
            // 
            this.chkRealizada.AutoSize = true;
            this.chkRealizada.Location = new System.Drawing.Point(6, 24);
            this.chkRealizada.Name = "chkRealizada";
            this.chkRealizada.Size = new System.Drawing.Size(15, 14);
            this.chkRealizada.TabIndex = 0;
            this.chkRealizada.UseVisualStyleBackColor = true;
            // 
            // lblRealizada
            // 
            this.lblRealizada.AutoSize = true;
            this.lblRealizada.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblRealizada.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.lblRealizada.Location = new System.Drawing.Point(3, 1);
            this.lblRealizada.Name = "lblRealizada";
            this.lblRealizada.Size = new System.Drawing.Size(32, 13);
            this.lblRealizada.TabIndex = 1;
            this.lblRealizada.Text = "Rzda";
            // 
            // pnlTitulo
            // 
            this.pnlTitulo.Controls.Add(this.lblActuacionRapida);
            this.pnlTitulo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTitulo.Location = new System.Drawing.Point(0, 0);
            this.pnlTitulo.Name = "pnlTitulo";
            this.pnlTitulo.Size = new System.Drawing.Size(1365, 15);
            this.pnlTitulo.TabIndex = 1;
            // 
            // pnlLblNotas
            // 
            this.pnlLblNotas.Controls.Add(this.pnlLineaVerde);
            this.pnlLblNotas.Controls.Add(this.lblNotas);
            this.pnlLblNotas.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlLblNotas.Location = new System.Drawing.Point(0, 71);
            this.pnlLblNotas.Name = "pnlLblNotas";
            this.pnlLblNotas.Size = new System.Drawing.Size(1365, 18);
            this.pnlLblNotas.TabIndex = 2;
            // 
            // pnlLineaVerde
            // 
            this.pnlLineaVerde.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.pnlLineaVerde.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlLineaVerde.Location = new System.Drawing.Point(0, 17);
            this.pnlLineaVerde.Name = "pnlLineaVerde";
            this.pnlLineaVerde.Size = new System.Drawing.Size(1365, 1);
            this.pnlLineaVerde.TabIndex = 2;
            // 
            // timerTRTiempo
            // 
            this.timerTRTiempo.Tick += new System.EventHandler(this.timerTRTiempo_Tick);
            // 
            // pnlBotonesGridImagen
            // 
            this.pnlBotonesGridImagen.AutoSize = true;
            this.pnlBotonesGridImagen.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlBotonesGridImagen.BackColor = System.Drawing.Color.White;
            this.pnlBotonesGridImagen.Controls.Add(this.btnHerramientas);
            this.pnlBotonesGridImagen.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlBotonesGridImagen.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.pnlBotonesGridImagen.Location = new System.Drawing.Point(1325, 0);
            this.pnlBotonesGridImagen.MinimumSize = new System.Drawing.Size(33, 100);
            this.pnlBotonesGridImagen.Name = "pnlBotonesGridImagen";
            this.pnlBotonesGridImagen.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.pnlBotonesGridImagen.Size = new System.Drawing.Size(40, 274);
            this.pnlBotonesGridImagen.TabIndex = 15;
            // 
            // btnHerramientas
            // 
            this.btnHerramientas.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnHerramientas.BackColor = System.Drawing.Color.Transparent;
            this.btnHerramientas.BackgroundImage = global::Comun.Properties.Resources.editarNotas;
            this.btnHerramientas.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnHerramientas.DibujarFoco = false;
            this.btnHerramientas.FlatAppearance.BorderSize = 0;
            this.btnHerramientas.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnHerramientas.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnHerramientas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHerramientas.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnHerramientas.ForeColor = System.Drawing.Color.White;
            this.btnHerramientas.Location = new System.Drawing.Point(8, 3);
            this.btnHerramientas.Name = "btnHerramientas";
            this.btnHerramientas.Size = new System.Drawing.Size(24, 24);
            this.btnHerramientas.TabIndex = 3;
            this.toolTip.SetToolTip(this.btnHerramientas, "Maximizar Notas");
            this.btnHerramientas.UseVisualStyleBackColor = false;
            this.btnHerramientas.Click += new System.EventHandler(this.btnHerramientas_Click);
            // 
            // pnlActuacionRapida
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.pnlLineaGris);
            this.Controls.Add(this.pnlNota);
            this.Controls.Add(this.pnlLblNotas);
            this.Controls.Add(this.pnlSuperior);
            this.Controls.Add(this.pnlTitulo);
            this.Controls.Add(this.pnlInferior);
            this.MinimumSize = new System.Drawing.Size(0, 155);
            this.Name = "pnlActuacionRapida";
            this.Size = new System.Drawing.Size(1365, 411);
            this.pnlCbGrupoActuacion.ResumeLayout(false);
            this.menuOpcionesCrear.ResumeLayout(false);
            this.pnlNota.ResumeLayout(false);
            this.pnlNota.PerformLayout();
            this.pnlSuperior.ResumeLayout(false);
            this.pnlSuperior.PerformLayout();
            this.pnlTxtActuacion.ResumeLayout(false);
            this.pnlPrivada.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgPrivado)).EndInit();
            this.pnlInferior.ResumeLayout(false);
            this.pnlInf.ResumeLayout(false);
            this.pnlInf.PerformLayout();
            this.pnlUsuario.ResumeLayout(false);
            this.pnlusu.ResumeLayout(false);
            this.pnlCosteHora.ResumeLayout(false);
            this.pnlBoton.ResumeLayout(false);
            this.pnlColor.ResumeLayout(false);
            this.pnlColor.PerformLayout();
            this.pnlAviso.ResumeLayout(false);
            this.pnlTiempo.ResumeLayout(false);
            this.pnlDatosAgenda.ResumeLayout(false);
            this.pnlDatosAgenda.PerformLayout();
            this.pnlDatosAgenda3.ResumeLayout(false);
            this.pnlDatosAgenda3.PerformLayout();
            this.pnlChekAviso.ResumeLayout(false);
            this.pnlChekAviso.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.pnlDatosAgendaHoraFin.ResumeLayout(false);
            this.pnlDatosAgenda1.ResumeLayout(false);
            this.pnlTR.ResumeLayout(false);
            this.pnlTR.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcbTR)).EndInit();
            this.pnlAgenda.ResumeLayout(false);
            this.pnlAgenda.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            this.pnlAdjuntos.ResumeLayout(false);
            this.pnlAdjuntos.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnAdjuntos)).EndInit();
            this.pnlRealizada.ResumeLayout(false);
            this.pnlRealizada.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcbRealizada)).EndInit();
            this.pnlTitulo.ResumeLayout(false);
            this.pnlTitulo.PerformLayout();
            this.pnlLblNotas.ResumeLayout(false);
            this.pnlBotonesGridImagen.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel pnlCbGrupoActuacion;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Panel pnlNota;
        private System.Windows.Forms.Label lblNotas;
        private System.Windows.Forms.Label lblActuacionRapida;
        private System.Windows.Forms.ContextMenuStrip menuOpcionesCrear;
        private System.Windows.Forms.ToolStripMenuItem mnuCrear;
        private System.Windows.Forms.ToolStripMenuItem mnuCrearEnviar;
        private System.Windows.Forms.Panel pnlSuperior;
        private System.Windows.Forms.Panel pnlInferior;
        private System.Windows.Forms.ToolStripMenuItem mnuEnviarCorreoAccept;
        private System.Windows.Forms.ToolStripMenuItem mnuEnviarWhatsappAccept;
        private System.Windows.Forms.Panel pnlTitulo;
        private Controles.RichHtmlEditor txtNotas;
        private System.Windows.Forms.Panel pnlLblNotas;
        private Controles.MNCampo mncGrupoPredefinida;
        private Controles.IxraLix.MNPanel pnlCustom;
        private System.Windows.Forms.Timer timerTRTiempo;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Panel pnlLineaGris;
        private System.Windows.Forms.Panel pnlLineaVerde;
        private System.Windows.Forms.Panel pnlInf;
        private System.Windows.Forms.Panel pnlRealizada;
        private System.Windows.Forms.PictureBox pcbRealizada;
        private System.Windows.Forms.CheckBox chkRealizada;
        private System.Windows.Forms.Label lblRealizada;
        private System.Windows.Forms.Panel pnlUsuario;
        private System.Windows.Forms.Panel pnlusu;
        private MNCarruselUsuarios mnCarruselUsuarios;
        private System.Windows.Forms.Panel pnlCosteHora;
        private Controles.MNCampo mnCbxTipoCosteTrabajador;
        private System.Windows.Forms.Panel pnlBoton;
        private Controles.IxraLix.MNSplitButton btnAlta;
        private System.Windows.Forms.Panel pnlColor;
        private System.Windows.Forms.Label label1;
        private Controles.PopUp.ColorComboBox cmbColor;
        private System.Windows.Forms.Panel pnlAviso;
        private System.Windows.Forms.Panel pnlTiempo;
        private Controles.MNCampo mncTiempo;
        private System.Windows.Forms.Panel pnlDatosAgenda;
        private System.Windows.Forms.Panel pnlTR;
        private System.Windows.Forms.PictureBox pcbTR;
        private System.Windows.Forms.CheckBox chkTR;
        private System.Windows.Forms.Label lblTR;
        private System.Windows.Forms.Panel pnlAgenda;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.CheckBox chkAgenda;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Panel pnlAdjuntos;
        private System.Windows.Forms.PictureBox btnAdjuntos;
        private System.Windows.Forms.Label lblAdj;
        private System.Windows.Forms.Panel pnlTxtActuacion;
        private Controles.MNCampo mncDescripcion;
        private System.Windows.Forms.Panel pnlPrivada;
        private Controles.MNCampo mncPrivada;
        private System.Windows.Forms.PictureBox imgPrivado;
        private System.Windows.Forms.Panel pnlDatosAgenda3;
        private System.Windows.Forms.Panel pnlDatosAgendaHoraFin;
        private Controles.MNCampo mncHoraFin;
        private System.Windows.Forms.Panel pnlDatosAgenda1;
        private Controles.MNCampo mncHoraIni;
        private Controles.MNCampo mncFechaActuacion;
        private Controles.LabelMN labelMN1;
        private Controles.MNCampo chkTodoElDia;
        private Controles.MNCampo mncEmergente;
        private System.Windows.Forms.Panel pnlChekAviso;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label lblAviso;
        private System.Windows.Forms.CheckBox chkAviso;
        private System.Windows.Forms.FlowLayoutPanel pnlBotonesGridImagen;
        private Controles.IxraLix.DaltaVia_WinForms btnHerramientas;
    }
}
