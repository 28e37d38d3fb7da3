/*
 * Declares the delegate types, the enums and the PDF conversion holder used by pnlDocumentos, and
 * builds the control's layout. A horizontal split puts gridTodos above gridFavoritos. Both grids
 * are read-only, select one full row at a time, accept drops and use 30-pixel rows with a green
 * selection colour. menuContextualRejilla gets an Opening handler and click handlers for its
 * items, and the Alta and Correo submenus are built with their own click handlers.
 */
using Comun.Auxiliar;
using Controles.IxraLix;
using Modelo;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Comun.DocManager.Controls
{
    /// <summary>
    /// Clase responsable de gestionar los documentos mostrados en el control.
    /// </summary>
    public partial class pnlDocumentos : UserControl
    {
        public delegate void FileImportedHandler(FileImportedEventArgs e);
        public delegate void SelectionChangedHandler(DataGridViewSelectedRowCollection seleccion);
        public delegate void RightClickMenuHandler(object sender, MouseEventArgs e);
        /// <summary>
        /// The last three parameters are optional, so handlers must accept imagenesConEstado being
        /// null.
        /// </summary>
        public delegate void DocumentoSeleccionadoHandler(object sender, string ruta, Modelo.Configuracion.ObtenerConfiguracion.tipoDirectorio tipo, int idMail, bool MostrarPnlConversionTxt = false, bool shiftPulsado = false, System.Collections.Generic.Dictionary<string, bool> imagenesConEstado = null);
        public delegate void DocumentoEliminadoHandler(object sender, string ruta);
        private delegate bool ValidacionFila(DataRow fila);

        public enum tipoMenuContextual
        {
            ControlAdjuntos, DocManager
        }

        private enum tipoGridDocumentos
        {
            Todos,
            DocTrabajo,
            Invalid
        }

        /// <summary>
        /// Input and outcome of one PDF conversion. A new instance starts with no error and
        /// realizada false.
        /// </summary>
        private class ConversionPDFArgs
        {
            public string path;
            public DataRow fila;
            public string error;
            public bool firmarArchivo;
            public bool PDFA;
            public bool realizada;
            /// <summary>
            /// Only path, fila, firmarArchivo and PDFA are inputs. error and realizada start reset
            /// here and are left for the conversion step to fill in.
            /// </summary>
            public ConversionPDFArgs(string path, DataRow fila, bool firmarArchivo, bool PDFA)
            {
                this.path = path;
                this.fila = fila;
                this.error = null;
                this.firmarArchivo = firmarArchivo;
                this.PDFA = PDFA;
                realizada = false;
            }
        }

        /// <summary>
        /// Both grids share the same double-click, selection, drag and mouse handlers; only
        /// CellFormatting and RowPrePaint get a handler per grid. Layout stays suspended until
        /// every control and menu is configured.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            this.splitPrincipal = new SplitContainer();
            this.gridTodos = new GarraNix();
            this.gridFavoritos = new GarraNix();
            this.mnuRightClick = new ContextMenuStrip();
            this.mnuConvertirAPDF = new ToolStripMenuItem();
            this.mnuEnviarPorCorreo = new ToolStripMenuItem();
            this.mnuImprimir = new ToolStripMenuItem();
            this.menuContextualRejilla = new ContextMenuStrip();
            this.mnuCopiarAFicha = new ToolStripMenuItem();
            this.separadorCorreo = new ToolStripSeparator();
            this.mnuIrA = new ToolStripMenuItem();
            this.mnuIrAControlAdjuntos = new ToolStripMenuItem();
            this.mnuIrAAdjuntos = new ToolStripMenuItem();
            this.mnuIrAFicha = new ToolStripMenuItem();
            this.mnuIrAHistorial = new ToolStripMenuItem();
            this.mnuIrAEconomico = new ToolStripMenuItem();
            this.separadorIrA = new ToolStripSeparator();
            this.mnuAsignarColor = new ToolStripMenuItem();
            this.separadorAsignarColor = new ToolStripSeparator();
            this.mnuCopiar = new ToolStripMenuItem();
            this.mnuPegar = new ToolStripMenuItem();
            this.separadorCopiarPegar = new ToolStripSeparator();
            this.mnuFavorito = new ToolStripMenuItem();
            this.separadorFavorito = new ToolStripSeparator();
            this.toolStripMenuItem1 = new ToolStripMenuItem();
            this.separadorImprimir = new ToolStripSeparator();
            this.mnuPropiedades = new ToolStripMenuItem();
            this.mnuAlta = new ToolStripMenuItem();
            this.mnuNuevo = new ToolStripMenuItem();
            this.mnuNuevoConPlantilla = new ToolStripMenuItem();
            this.toolStripSeparator5 = new ToolStripSeparator();
            this.mnuImportarAdjunto = new ToolStripMenuItem();
            this.mnuImportarCarpeta = new ToolStripMenuItem();
            this.mnuEscanear = new ToolStripMenuItem();
            this.mnuBaja = new ToolStripMenuItem();
            this.separadorAltaBaja = new ToolStripSeparator();
            this.mnuCorreo = new ToolStripMenuItem();
            this.mnuCorreoNuevo = new ToolStripMenuItem();
            this.mnuCorreoNuevoConPlantilla = new ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.splitPrincipal)).BeginInit();
            this.splitPrincipal.Panel1.SuspendLayout();
            this.splitPrincipal.Panel2.SuspendLayout();
            this.splitPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridTodos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridFavoritos)).BeginInit();
            this.mnuRightClick.SuspendLayout();
            this.menuContextualRejilla.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitPrincipal
            // 
            this.splitPrincipal.BackColor = Color.YellowGreen;
            this.splitPrincipal.Dock = DockStyle.Fill;
            this.splitPrincipal.Location = new Point(0, 0);
            this.splitPrincipal.Name = "splitPrincipal";
            this.splitPrincipal.Orientation = Orientation.Horizontal;
            // 
            // splitPrincipal.Panel1
            // 
            this.splitPrincipal.Panel1.BackColor = Color.LightGray;
            this.splitPrincipal.Panel1.Controls.Add(this.gridTodos);
            // 
            // splitPrincipal.Panel2
            // 
            this.splitPrincipal.Panel2.AutoScroll = true;
            this.splitPrincipal.Panel2.Controls.Add(this.gridFavoritos);
            this.splitPrincipal.Size = new Size(677, 443);
            this.splitPrincipal.SplitterDistance = 196;
            this.splitPrincipal.TabIndex = 0;
            this.splitPrincipal.TabStop = false;
            this.splitPrincipal.DoubleClick += new System.EventHandler(this.splitContainer1_DoubleClick);
            // 
            // gridTodos
            // 
            this.gridTodos.AllowDrop = true;
            this.gridTodos.AllowUserToAddRows = false;
            this.gridTodos.AllowUserToDeleteRows = false;
            this.gridTodos.AllowUserToOrderColumns = true;
            this.gridTodos.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = Color.White;
            dataGridViewCellStyle1.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = Color.FromArgb(145, 210, 60);
            dataGridViewCellStyle1.SelectionForeColor = Color.Black;
            this.gridTodos.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.gridTodos.AutoAdjustColumnsWidthToGridWidth = false;
            this.gridTodos.BackgroundColor = Color.White;
            this.gridTodos.BorderStyle = BorderStyle.None;
            this.gridTodos.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.gridTodos.ClaveRegistro = "devenv\\Form\\garraNix1";
            this.gridTodos.Columnas = null;
            this.gridTodos.ColumnasPersonalizables = GarraNix.ePersonalizacionColumnas.Todas;
            this.gridTodos.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Custom;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Control;
            dataGridViewCellStyle2.Font = new Font("Tahoma", 8.25F);
            dataGridViewCellStyle2.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.gridTodos.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.gridTodos.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridTodos.Dock = DockStyle.Fill;
            this.gridTodos.GridColor = Color.FromArgb(225, 225, 225);
            this.gridTodos.Location = new Point(0, 0);
            this.gridTodos.MultiSelect = false;
            this.gridTodos.Name = "gridTodos";
            this.gridTodos.NombreColumnaPrincipal = "";
            this.gridTodos.ReadOnly = true;
            this.gridTodos.RowHeadersVisible = false;
            dataGridViewCellStyle3.BackColor = Color.White;
            dataGridViewCellStyle3.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = Color.FromArgb(145, 210, 60);
            dataGridViewCellStyle3.SelectionForeColor = Color.Black;
            this.gridTodos.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.gridTodos.RowTemplate.Height = 30;
            this.gridTodos.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.gridTodos.Size = new Size(677, 196);
            this.gridTodos.StandardTab = true;
            this.gridTodos.TabIndex = 1;
            this.gridTodos.CellDoubleClick += new DataGridViewCellEventHandler(this.grid_CellDoubleClick);
            this.gridTodos.CellFormatting += new DataGridViewCellFormattingEventHandler(this.gridTodos_CellFormatting);
            this.gridTodos.RowPrePaint += new DataGridViewRowPrePaintEventHandler(this.gridTodos_RowPrePaint);
            this.gridTodos.SelectionChanged += new System.EventHandler(this.grid_SelectionChanged);
            this.gridTodos.DragDrop += new DragEventHandler(this.grid_DragDrop);
            this.gridTodos.DragEnter += new DragEventHandler(this.grid_DragEnter);
            this.gridTodos.MouseClick += new MouseEventHandler(this.gridTodos_MouseClick);
            this.gridTodos.MouseDown += new MouseEventHandler(this.gridDocumentos_MouseDown);
            this.gridTodos.MouseMove += new MouseEventHandler(this.gridDocumentos_MouseMove);
            this.gridTodos.MouseUp += new MouseEventHandler(this.gridDocumentos_MouseUp);
            // 
            // gridFavoritos
            // 
            this.gridFavoritos.AllowDrop = true;
            this.gridFavoritos.AllowUserToAddRows = false;
            this.gridFavoritos.AllowUserToDeleteRows = false;
            this.gridFavoritos.AllowUserToOrderColumns = true;
            this.gridFavoritos.AllowUserToResizeRows = false;
            dataGridViewCellStyle4.BackColor = Color.White;
            dataGridViewCellStyle4.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = Color.FromArgb(145, 210, 60);
            dataGridViewCellStyle4.SelectionForeColor = Color.Black;
            this.gridFavoritos.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle4;
            this.gridFavoritos.AutoAdjustColumnsWidthToGridWidth = false;
            this.gridFavoritos.BackgroundColor = Color.White;
            this.gridFavoritos.BorderStyle = BorderStyle.None;
            this.gridFavoritos.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.gridFavoritos.ClaveRegistro = "devenv\\Form\\garraNix1";
            this.gridFavoritos.Columnas = null;
            this.gridFavoritos.ColumnasPersonalizables = GarraNix.ePersonalizacionColumnas.Todas;
            this.gridFavoritos.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Custom;
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = SystemColors.Control;
            dataGridViewCellStyle5.Font = new Font("Tahoma", 8.25F);
            dataGridViewCellStyle5.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = DataGridViewTriState.False;
            this.gridFavoritos.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.gridFavoritos.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridFavoritos.Dock = DockStyle.Fill;
            this.gridFavoritos.GridColor = Color.FromArgb(225, 225, 225);
            this.gridFavoritos.Location = new Point(0, 0);
            this.gridFavoritos.MultiSelect = false;
            this.gridFavoritos.Name = "gridFavoritos";
            this.gridFavoritos.NombreColumnaPrincipal = "";
            this.gridFavoritos.ReadOnly = true;
            this.gridFavoritos.RowHeadersVisible = false;
            dataGridViewCellStyle6.BackColor = Color.White;
            dataGridViewCellStyle6.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle6.SelectionBackColor = Color.FromArgb(145, 210, 60);
            dataGridViewCellStyle6.SelectionForeColor = Color.Black;
            this.gridFavoritos.RowsDefaultCellStyle = dataGridViewCellStyle6;
            this.gridFavoritos.RowTemplate.Height = 30;
            this.gridFavoritos.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.gridFavoritos.Size = new Size(677, 243);
            this.gridFavoritos.StandardTab = true;
            this.gridFavoritos.TabIndex = 2;
            this.gridFavoritos.CellDoubleClick += new DataGridViewCellEventHandler(this.grid_CellDoubleClick);
            this.gridFavoritos.CellFormatting += new DataGridViewCellFormattingEventHandler(this.gridFavoritos_CellFormatting);
            this.gridFavoritos.RowPrePaint += new DataGridViewRowPrePaintEventHandler(this.gridFavoritos_RowPrePaint);
            this.gridFavoritos.SelectionChanged += new System.EventHandler(this.grid_SelectionChanged);
            this.gridFavoritos.DragDrop += new DragEventHandler(this.grid_DragDrop);
            this.gridFavoritos.DragEnter += new DragEventHandler(this.grid_DragEnter);
            this.gridFavoritos.MouseClick += new MouseEventHandler(this.gridTodos_MouseClick);
            this.gridFavoritos.MouseDown += new MouseEventHandler(this.gridDocumentos_MouseDown);
            this.gridFavoritos.MouseMove += new MouseEventHandler(this.gridDocumentos_MouseMove);
            this.gridFavoritos.MouseUp += new MouseEventHandler(this.gridDocumentos_MouseUp);
            // 
            // mnuRightClick
            // 
            this.mnuRightClick.ImeMode = ImeMode.NoControl;
            this.mnuRightClick.Items.AddRange(new ToolStripItem[] {
            this.mnuConvertirAPDF,
            this.mnuEnviarPorCorreo,
            this.mnuImprimir});
            this.mnuRightClick.Name = "mnuMensajes";
            this.mnuRightClick.Size = new Size(167, 70);
            // 
            // mnuConvertirAPDF
            // 
            this.mnuConvertirAPDF.Name = "mnuConvertirAPDF";
            this.mnuConvertirAPDF.Size = new Size(166, 22);
            this.mnuConvertirAPDF.Text = "&Convertir a PDF";
            this.mnuConvertirAPDF.ToolTipText = "Convertir a PDF";
            // 
            // mnuEnviarPorCorreo
            // 
            this.mnuEnviarPorCorreo.Name = "mnuEnviarPorCorreo";
            this.mnuEnviarPorCorreo.Size = new Size(166, 22);
            this.mnuEnviarPorCorreo.Text = "&Enviar por Correo";
            this.mnuEnviarPorCorreo.ToolTipText = "Enviar por Correo";
            // 
            // mnuImprimir
            // 
            this.mnuImprimir.Name = "mnuImprimir";
            this.mnuImprimir.Size = new Size(166, 22);
            this.mnuImprimir.Text = "&Imprimir";
            this.mnuImprimir.ToolTipText = "Imprimir";
            // 
            // menuContextualRejilla
            // 
            this.menuContextualRejilla.Items.AddRange(new ToolStripItem[] {
            this.mnuCopiarAFicha,
            this.separadorCorreo,
            this.mnuIrA,
            this.separadorIrA,
            this.mnuAsignarColor,
            this.separadorAsignarColor,
            this.mnuCopiar,
            this.mnuPegar,
            this.separadorCopiarPegar,
            this.mnuFavorito,
            this.separadorFavorito,
            this.toolStripMenuItem1,
            this.separadorImprimir,
            this.mnuPropiedades});
            this.menuContextualRejilla.Name = "menuContextualRejilla";
            this.menuContextualRejilla.Size = new Size(150, 216);
            this.menuContextualRejilla.Opening += new System.ComponentModel.CancelEventHandler(this.menuContextualRejilla_Opening);
            // 
            // mnuCopiarAFicha
            // 
            this.mnuCopiarAFicha.Name = "mnuCopiarAFicha";
            this.mnuCopiarAFicha.Size = new Size(149, 22);
            this.mnuCopiarAFicha.Text = "Copiar a Ficha";
            this.mnuCopiarAFicha.Click += new System.EventHandler(this.copiarAFichaToolStripMenuItem_Click);
            // 
            // separadorCorreo
            // 
            this.separadorCorreo.Name = "separadorCorreo";
            this.separadorCorreo.Size = new Size(146, 6);
            // 
            // mnuIrA
            // 
            this.mnuIrA.DropDownItems.AddRange(new ToolStripItem[] {
            this.mnuIrAControlAdjuntos,
            this.mnuIrAAdjuntos,
            this.mnuIrAFicha,
            this.mnuIrAHistorial,
            this.mnuIrAEconomico});
            this.mnuIrA.Name = "mnuIrA";
            this.mnuIrA.Size = new Size(149, 22);
            this.mnuIrA.Text = "Ir a";
            // 
            // mnuIrAControlAdjuntos
            // 
            this.mnuIrAControlAdjuntos.Name = "mnuIrAControlAdjuntos";
            this.mnuIrAControlAdjuntos.Size = new Size(181, 22);
            this.mnuIrAControlAdjuntos.Text = "Control de Adjuntos";
            this.mnuIrAControlAdjuntos.Click += new System.EventHandler(this.mnuIrAControlAdjuntos_Click);
            // 
            // mnuIrAAdjuntos
            // 
            this.mnuIrAAdjuntos.Name = "mnuIrAAdjuntos";
            this.mnuIrAAdjuntos.Size = new Size(181, 22);
            this.mnuIrAAdjuntos.Text = "Adjuntos";
            this.mnuIrAAdjuntos.Click += new System.EventHandler(this.mnuIrAAdjuntos_Click);
            // 
            // mnuIrAFicha
            // 
            this.mnuIrAFicha.Name = "mnuIrAFicha";
            this.mnuIrAFicha.Size = new Size(181, 22);
            this.mnuIrAFicha.Text = "Ficha";
            this.mnuIrAFicha.Click += new System.EventHandler(this.mnuIrAFicha_Click);
            // 
            // mnuIrAHistorial
            // 
            this.mnuIrAHistorial.Name = "mnuIrAHistorial";
            this.mnuIrAHistorial.Size = new Size(181, 22);
            this.mnuIrAHistorial.Text = "Historial";
            this.mnuIrAHistorial.Click += new System.EventHandler(this.mnuIrAHistorial_Click);
            // 
            // mnuIrAEconomico
            // 
            this.mnuIrAEconomico.Name = "mnuIrAEconomico";
            this.mnuIrAEconomico.Size = new Size(181, 22);
            this.mnuIrAEconomico.Text = "Económico";
            this.mnuIrAEconomico.Click += new System.EventHandler(this.mnuIrAEconomico_Click);
            // 
            // separadorIrA
            // 
            this.separadorIrA.Name = "separadorIrA";
            this.separadorIrA.Size = new Size(146, 6);
            // 
            // mnuAsignarColor
            // 
            this.mnuAsignarColor.Name = "mnuAsignarColor";
            this.mnuAsignarColor.Size = new Size(149, 22);
            this.mnuAsignarColor.Text = "Asignar Color";
            this.mnuAsignarColor.Click += new System.EventHandler(this.mnuAsignarColor_Click);
            // 
            // separadorAsignarColor
            // 
            this.separadorAsignarColor.Name = "separadorAsignarColor";
            this.separadorAsignarColor.Size = new Size(146, 6);
            // 
            // mnuCopiar
            // 
            this.mnuCopiar.Name = "mnuCopiar";
            this.mnuCopiar.Size = new Size(149, 22);
            this.mnuCopiar.Text = "Copiar";
            this.mnuCopiar.Click += new System.EventHandler(this.mnuCopiar_Click);
            // 
            // mnuPegar
            // 
            this.mnuPegar.Name = "mnuPegar";
            this.mnuPegar.Size = new Size(149, 22);
            this.mnuPegar.Text = "Pegar";
            this.mnuPegar.Click += new System.EventHandler(this.mnuPegar_Click);
            // 
            // separadorCopiarPegar
            // 
            this.separadorCopiarPegar.Name = "separadorCopiarPegar";
            this.separadorCopiarPegar.Size = new Size(146, 6);
            // 
            // mnuFavorito
            // 
            this.mnuFavorito.Name = "mnuFavorito";
            this.mnuFavorito.Size = new Size(149, 22);
            this.mnuFavorito.Text = "Favorito";
            this.mnuFavorito.Click += new System.EventHandler(this.mnuFavorito_Click);
            // 
            // separadorFavorito
            // 
            this.separadorFavorito.Name = "separadorFavorito";
            this.separadorFavorito.Size = new Size(146, 6);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new Size(149, 22);
            this.toolStripMenuItem1.Text = "Imprimir";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // separadorImprimir
            // 
            this.separadorImprimir.Name = "separadorImprimir";
            this.separadorImprimir.Size = new Size(146, 6);
            // 
            // mnuPropiedades
            // 
            this.mnuPropiedades.Name = "mnuPropiedades";
            this.mnuPropiedades.Size = new Size(149, 22);
            this.mnuPropiedades.Text = "Propiedades";
            this.mnuPropiedades.Click += new System.EventHandler(this.mnuPropiedades_Click);
            // 
            // mnuAlta
            // 
            this.mnuAlta.DropDownItems.AddRange(new ToolStripItem[] {
            this.mnuNuevo,
            this.mnuNuevoConPlantilla,
            this.toolStripSeparator5,
            this.mnuImportarAdjunto,
            this.mnuImportarCarpeta,
            this.mnuEscanear});
            this.mnuAlta.Name = "mnuAlta";
            this.mnuAlta.Size = new Size(152, 22);
            this.mnuAlta.Text = "Alta";
            // 
            // mnuNuevo
            // 
            this.mnuNuevo.Name = "mnuNuevo";
            this.mnuNuevo.Size = new Size(166, 22);
            this.mnuNuevo.Text = "Nuevo";
            this.mnuNuevo.Click += new System.EventHandler(this.mnuNuevo_Click);
            // 
            // mnuNuevoConPlantilla
            // 
            this.mnuNuevoConPlantilla.Name = "mnuNuevoConPlantilla";
            this.mnuNuevoConPlantilla.Size = new Size(166, 22);
            this.mnuNuevoConPlantilla.Text = "Con Plantilla";
            this.mnuNuevoConPlantilla.Click += new System.EventHandler(this.mnuNuevoConPlantilla_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new Size(163, 6);
            // 
            // mnuImportarAdjunto
            // 
            this.mnuImportarAdjunto.Name = "mnuImportarAdjunto";
            this.mnuImportarAdjunto.Size = new Size(166, 22);
            this.mnuImportarAdjunto.Text = "Importar Adjunto";
            this.mnuImportarAdjunto.Click += new System.EventHandler(this.mnuImportarAdjunto_Click);
            // 
            // mnuImportarCarpeta
            // 
            this.mnuImportarCarpeta.Name = "mnuImportarCarpeta";
            this.mnuImportarCarpeta.Size = new Size(166, 22);
            this.mnuImportarCarpeta.Text = "Importar Carpeta";
            this.mnuImportarCarpeta.Click += new System.EventHandler(this.mnuImportarCarpeta_Click);
            // 
            // mnuEscanear
            // 
            this.mnuEscanear.Name = "mnuEscanear";
            this.mnuEscanear.Size = new Size(166, 22);
            this.mnuEscanear.Text = "Escanear";
            this.mnuEscanear.Click += new System.EventHandler(this.mnuEscanear_Click);
            // 
            // mnuBaja
            // 
            this.mnuBaja.Name = "mnuBaja";
            this.mnuBaja.Size = new Size(152, 22);
            this.mnuBaja.Text = "Baja";
            this.mnuBaja.Click += new System.EventHandler(this.mnuBaja_Click);
            // 
            // separadorAltaBaja
            // 
            this.separadorAltaBaja.Name = "separadorAltaBaja";
            this.separadorAltaBaja.Size = new Size(149, 6);
            // 
            // mnuCorreo
            // 
            this.mnuCorreo.DropDownItems.AddRange(new ToolStripItem[] {
            this.mnuCorreoNuevo,
            this.mnuCorreoNuevoConPlantilla});
            this.mnuCorreo.Name = "mnuCorreo";
            this.mnuCorreo.Size = new Size(152, 22);
            this.mnuCorreo.Text = "Correo";
            // 
            // mnuCorreoNuevo
            // 
            this.mnuCorreoNuevo.Name = "mnuCorreoNuevo";
            this.mnuCorreoNuevo.Size = new Size(141, 22);
            this.mnuCorreoNuevo.Text = "Nuevo";
            this.mnuCorreoNuevo.Click += new System.EventHandler(this.mnuCorreoNuevo_Click);
            // 
            // mnuCorreoNuevoConPlantilla
            // 
            this.mnuCorreoNuevoConPlantilla.Name = "mnuCorreoNuevoConPlantilla";
            this.mnuCorreoNuevoConPlantilla.Size = new Size(141, 22);
            this.mnuCorreoNuevoConPlantilla.Text = "Con Plantilla";
            this.mnuCorreoNuevoConPlantilla.Click += new System.EventHandler(this.mnuCorreoNuevoConPlantilla_Click);
            // 
            // pnlDocumentos
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.splitPrincipal);
            this.Name = "pnlDocumentos";
            this.Size = new Size(677, 443);
            this.splitPrincipal.Panel1.ResumeLayout(false);
            this.splitPrincipal.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitPrincipal)).EndInit();
            this.splitPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridTodos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridFavoritos)).EndInit();
            this.mnuRightClick.ResumeLayout(false);
            this.menuContextualRejilla.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
