using System.Windows.Forms;
namespace Comun.Expedientes.Pestañas
{
    partial class pnlPestañaDocumentacion
    {
        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(pnlPestañaDocumentacion));
            this.ToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.MnuArbol = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.nuevaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.modificarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eliminarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlBotonera = new System.Windows.Forms.Panel();
            this.pnlBotonesGridImagen = new System.Windows.Forms.FlowLayoutPanel();
            this.btnMaximizar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnBuscar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnNuevo2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnNuevoPlantilla2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnVersiones = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnImportar2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnImportarCarpeta2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnEscanear2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnBaja2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnSincronizarAdjuntosCarpeta = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnFavoritos = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlBotonesGrid = new System.Windows.Forms.FlowLayoutPanel();
            this.btnNuevo = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnNuevoPlantilla = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnImportar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnImportarCarpeta = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnEscanear = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnBaja = new Controles.IxraLix.DaltaVia_WinForms();
            this.menuOpcionesCorreo = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuNuevoCorreo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCorreoPlantilla = new System.Windows.Forms.ToolStripMenuItem();
            this.btnEnviarCorreo = new Controles.IxraLix.MNSplitButton();
            this.menuOpciones = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuOpcionesPropiedades = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHerramientaPDF = new System.Windows.Forms.ToolStripMenuItem();
            this.MnuPdf = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuConvertirPdfA = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuUnificarPdfA = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuComprimirZip = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCifrar = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCifradoPass = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCifradoLevl = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCIF = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFirma = new System.Windows.Forms.ToolStripMenuItem();
            this.MnuFirmaElectronica = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuFirmaDigital = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFirmaWacom = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFirmarWeb = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFirmaOnline = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAcceptDocumento = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAcceptDocCorreo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAcceptDocWhatsapp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAcceptCorreo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAceptacionWhatsapp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDirectorio = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuControlAdjuntos = new System.Windows.Forms.ToolStripMenuItem();
            this.btnOpciones = new Controles.IxraLix.MNSplitButton();
            this.mnuCopiar = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPegar = new System.Windows.Forms.ToolStripMenuItem();
            this.spligrid = new Controles.IxraLix.MNSplitContainer();
            this.pnlIzquierda = new System.Windows.Forms.Panel();
            this.tree = new Controles.IxraLix.MNTreeView();
            this.pnlEstado = new System.Windows.Forms.Panel();
            this.lblEstado = new Controles.LabelMN();
            this.pnlDirectorioFicha = new System.Windows.Forms.Panel();
            this.lnkDirectorioFicha = new System.Windows.Forms.LinkLabel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pnlIZQ = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.grid = new Controles.IxraLix.GarraNix();
            this.pnlFiltros = new System.Windows.Forms.Panel();
            this.flpBotones = new System.Windows.Forms.FlowLayoutPanel();
            this.menuContextualRejilla = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuIrA = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuIrAControlAdjuntos = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuIrAAdjuntos = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuIrACarpetaAlmacenamiento = new System.Windows.Forms.ToolStripMenuItem();
            this.ubicaciónDelAdjuntoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.separadorMenuCtx2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuMoverACarpeta = new System.Windows.Forms.ToolStripMenuItem();
            this.separadorMenuCtx5 = new System.Windows.Forms.ToolStripSeparator();
            this.separadorMenuCtx3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuFavorito = new System.Windows.Forms.ToolStripMenuItem();
            this.separadorOpc2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuImprimir = new System.Windows.Forms.ToolStripMenuItem();
            this.separadorOpc6 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuPropiedades = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuVersionarDocumento = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSincronizarAdjuntosCarpeta = new System.Windows.Forms.ToolStripMenuItem();
            this.separadorMenuCtx4 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuConfiguracion = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMostrarEnAltas = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuVersionadoDocumentos = new System.Windows.Forms.ToolStripMenuItem();
            this.separadorOpc7 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuBuscar = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFavoritosLateral = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.pnlFiltro = new pnlFiltro();
            this.MnuArbol.SuspendLayout();
            this.pnlBotonera.SuspendLayout();
            this.pnlBotonesGridImagen.SuspendLayout();
            this.pnlBotonesGrid.SuspendLayout();
            this.menuOpcionesCorreo.SuspendLayout();
            this.menuOpciones.SuspendLayout();
            this.MnuPdf.SuspendLayout();
            this.MnuFirmaElectronica.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spligrid)).BeginInit();
            this.spligrid.Panel1.SuspendLayout();
            this.spligrid.Panel2.SuspendLayout();
            this.spligrid.SuspendLayout();
            this.pnlIzquierda.SuspendLayout();
            this.pnlEstado.SuspendLayout();
            this.pnlDirectorioFicha.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.pnlIZQ.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.pnlFiltros.SuspendLayout();
            this.menuContextualRejilla.SuspendLayout();
            this.SuspendLayout();
            // 
            // MnuArbol
            // 
            this.MnuArbol.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nuevaToolStripMenuItem,
            this.modificarToolStripMenuItem,
            this.eliminarToolStripMenuItem});
            this.MnuArbol.Name = "MnuArbol";
            this.MnuArbol.Size = new System.Drawing.Size(134, 70);
            this.MnuArbol.Opening += new System.ComponentModel.CancelEventHandler(this.MnuArbol_Opening);
            // 
            // nuevaToolStripMenuItem
            // 
            this.nuevaToolStripMenuItem.Name = "nuevaToolStripMenuItem";
            this.nuevaToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
            this.nuevaToolStripMenuItem.Text = "Nueva";
            this.nuevaToolStripMenuItem.Click += new System.EventHandler(this.nuevaToolStripMenuItem_Click);
            // 
            // modificarToolStripMenuItem
            // 
            this.modificarToolStripMenuItem.Name = "modificarToolStripMenuItem";
            this.modificarToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
            this.modificarToolStripMenuItem.Text = "Renombrar";
            this.modificarToolStripMenuItem.Click += new System.EventHandler(this.modificarToolStripMenuItem_Click);
            // 
            // eliminarToolStripMenuItem
            // 
            this.eliminarToolStripMenuItem.Name = "eliminarToolStripMenuItem";
            this.eliminarToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
            this.eliminarToolStripMenuItem.Text = "Eliminar";
            this.eliminarToolStripMenuItem.Click += new System.EventHandler(this.eliminarToolStripMenuItem_Click);
            // 
            // pnlBotonera
            // 
            this.pnlBotonera.AutoScroll = true;
            this.pnlBotonera.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlBotonera.Controls.Add(this.pnlBotonesGridImagen);
            this.pnlBotonera.Controls.Add(this.pnlBotonesGrid);
            this.pnlBotonera.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlBotonera.Location = new System.Drawing.Point(853, 34);
            this.pnlBotonera.MinimumSize = new System.Drawing.Size(40, 0);
            this.pnlBotonera.Name = "pnlBotonera";
            this.pnlBotonera.Size = new System.Drawing.Size(119, 372);
            this.pnlBotonera.TabIndex = 16;
            // 
            // pnlBotonesGridImagen
            // 
            this.pnlBotonesGridImagen.AutoSize = true;
            this.pnlBotonesGridImagen.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlBotonesGridImagen.Controls.Add(this.btnMaximizar);
            this.pnlBotonesGridImagen.Controls.Add(this.btnBuscar);
            this.pnlBotonesGridImagen.Controls.Add(this.btnNuevo2);
            this.pnlBotonesGridImagen.Controls.Add(this.btnNuevoPlantilla2);
            this.pnlBotonesGridImagen.Controls.Add(this.btnVersiones);
            this.pnlBotonesGridImagen.Controls.Add(this.btnImportar2);
            this.pnlBotonesGridImagen.Controls.Add(this.btnImportarCarpeta2);
            this.pnlBotonesGridImagen.Controls.Add(this.btnEscanear2);
            this.pnlBotonesGridImagen.Controls.Add(this.btnBaja2);
            this.pnlBotonesGridImagen.Controls.Add(this.btnSincronizarAdjuntosCarpeta);
            this.pnlBotonesGridImagen.Controls.Add(this.btnFavoritos);
            this.pnlBotonesGridImagen.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.pnlBotonesGridImagen.Location = new System.Drawing.Point(0, 0);
            this.pnlBotonesGridImagen.Name = "pnlBotonesGridImagen";
            this.pnlBotonesGridImagen.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.pnlBotonesGridImagen.Size = new System.Drawing.Size(40, 330);
            this.pnlBotonesGridImagen.TabIndex = 15;
            // 
            // btnMaximizar
            // 
            this.btnMaximizar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMaximizar.BackColor = System.Drawing.Color.White;
            this.btnMaximizar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMaximizar.DibujarFoco = false;
            this.btnMaximizar.FlatAppearance.BorderSize = 0;
            this.btnMaximizar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnMaximizar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnMaximizar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMaximizar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMaximizar.ForeColor = System.Drawing.Color.White;
            this.btnMaximizar.Image = global::Comun.Properties.Resources.maximizar;
            this.btnMaximizar.Location = new System.Drawing.Point(8, 3);
            this.btnMaximizar.Name = "btnMaximizar";
            this.btnMaximizar.Size = new System.Drawing.Size(24, 24);
            this.btnMaximizar.TabIndex = 16;
            this.btnMaximizar.ToolTip = "Maximizar Adjuntos";
            this.btnMaximizar.UseVisualStyleBackColor = false;
            this.btnMaximizar.Click += new System.EventHandler(this.btnMaximizar_Click);
            // 
            // btnBuscar
            // 
            this.btnBuscar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBuscar.BackColor = System.Drawing.Color.White;
            this.btnBuscar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBuscar.DibujarFoco = false;
            this.btnBuscar.FlatAppearance.BorderSize = 0;
            this.btnBuscar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnBuscar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnBuscar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBuscar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBuscar.ForeColor = System.Drawing.Color.White;
            this.btnBuscar.Image = global::Comun.Properties.Resources.buscar;
            this.btnBuscar.Location = new System.Drawing.Point(8, 33);
            this.btnBuscar.Name = "btnBuscar";
            this.btnBuscar.Size = new System.Drawing.Size(24, 24);
            this.btnBuscar.TabIndex = 17;
            this.ToolTip.SetToolTip(this.btnBuscar, "Buscar");
            this.btnBuscar.UseVisualStyleBackColor = false;
            this.btnBuscar.Click += new System.EventHandler(this.btnBuscar_Click_1);
            // 
            // btnNuevo2
            // 
            this.btnNuevo2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNuevo2.BackColor = System.Drawing.Color.Transparent;
            this.btnNuevo2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnNuevo2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNuevo2.DibujarFoco = false;
            this.btnNuevo2.FlatAppearance.BorderSize = 0;
            this.btnNuevo2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnNuevo2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnNuevo2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNuevo2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNuevo2.ForeColor = System.Drawing.Color.White;
            this.btnNuevo2.Image = global::Comun.Properties.Resources.btn_altas;
            this.btnNuevo2.Location = new System.Drawing.Point(8, 63);
            this.btnNuevo2.Name = "btnNuevo2";
            this.btnNuevo2.Size = new System.Drawing.Size(24, 24);
            this.btnNuevo2.TabIndex = 1;
            this.ToolTip.SetToolTip(this.btnNuevo2, "Nuevo");
            this.btnNuevo2.UseVisualStyleBackColor = false;
            this.btnNuevo2.Click += new System.EventHandler(this.mnuNuevo_Click);
            // 
            // btnNuevoPlantilla2
            // 
            this.btnNuevoPlantilla2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNuevoPlantilla2.BackColor = System.Drawing.Color.Transparent;
            this.btnNuevoPlantilla2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnNuevoPlantilla2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNuevoPlantilla2.DibujarFoco = false;
            this.btnNuevoPlantilla2.FlatAppearance.BorderSize = 0;
            this.btnNuevoPlantilla2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnNuevoPlantilla2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnNuevoPlantilla2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNuevoPlantilla2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNuevoPlantilla2.ForeColor = System.Drawing.Color.White;
            this.btnNuevoPlantilla2.Image = global::Comun.Properties.Resources.nuevo_documento;
            this.btnNuevoPlantilla2.Location = new System.Drawing.Point(8, 93);
            this.btnNuevoPlantilla2.Name = "btnNuevoPlantilla2";
            this.btnNuevoPlantilla2.Size = new System.Drawing.Size(24, 24);
            this.btnNuevoPlantilla2.TabIndex = 2;
            this.ToolTip.SetToolTip(this.btnNuevoPlantilla2, "Con Plantilla");
            this.btnNuevoPlantilla2.UseVisualStyleBackColor = false;
            this.btnNuevoPlantilla2.Click += new System.EventHandler(this.mnuNuevoConPlantilla_Click);
            // 
            // btnVersiones
            // 
            this.btnVersiones.BackColor = System.Drawing.Color.White;
            this.btnVersiones.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnVersiones.DibujarFoco = false;
            this.btnVersiones.FlatAppearance.BorderSize = 0;
            this.btnVersiones.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnVersiones.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnVersiones.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnVersiones.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnVersiones.ForeColor = System.Drawing.Color.White;
            this.btnVersiones.Image = global::Comun.Properties.Resources.contabilidad_24x24;
            this.btnVersiones.Location = new System.Drawing.Point(8, 123);
            this.btnVersiones.Name = "btnVersiones";
            this.btnVersiones.Size = new System.Drawing.Size(24, 24);
            this.btnVersiones.TabIndex = 20;
            this.btnVersiones.Text = "Versionado de Adjunto Existente";
            this.btnVersiones.ToolTip = "Versión de Adjunto Existente";
            this.ToolTip.SetToolTip(this.btnVersiones, "Versión de Adjunto Existente");
            this.btnVersiones.UseVisualStyleBackColor = false;
            this.btnVersiones.Click += new System.EventHandler(this.btnVersiones_Click);
            // 
            // btnImportar2
            // 
            this.btnImportar2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnImportar2.BackColor = System.Drawing.Color.Transparent;
            this.btnImportar2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnImportar2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnImportar2.DibujarFoco = false;
            this.btnImportar2.FlatAppearance.BorderSize = 0;
            this.btnImportar2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnImportar2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnImportar2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImportar2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImportar2.ForeColor = System.Drawing.Color.White;
            this.btnImportar2.Image = global::Comun.Properties.Resources.Importar_Doc;
            this.btnImportar2.Location = new System.Drawing.Point(8, 153);
            this.btnImportar2.Name = "btnImportar2";
            this.btnImportar2.Size = new System.Drawing.Size(24, 24);
            this.btnImportar2.TabIndex = 3;
            this.ToolTip.SetToolTip(this.btnImportar2, "Importar");
            this.btnImportar2.UseVisualStyleBackColor = false;
            this.btnImportar2.Click += new System.EventHandler(this.btnImportar_Click);
            // 
            // btnImportarCarpeta2
            // 
            this.btnImportarCarpeta2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnImportarCarpeta2.BackColor = System.Drawing.Color.Transparent;
            this.btnImportarCarpeta2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnImportarCarpeta2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnImportarCarpeta2.DibujarFoco = false;
            this.btnImportarCarpeta2.FlatAppearance.BorderSize = 0;
            this.btnImportarCarpeta2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnImportarCarpeta2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnImportarCarpeta2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImportarCarpeta2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImportarCarpeta2.ForeColor = System.Drawing.Color.White;
            this.btnImportarCarpeta2.Image = global::Comun.Properties.Resources.importar_carpeta;
            this.btnImportarCarpeta2.Location = new System.Drawing.Point(8, 183);
            this.btnImportarCarpeta2.Name = "btnImportarCarpeta2";
            this.btnImportarCarpeta2.Size = new System.Drawing.Size(24, 24);
            this.btnImportarCarpeta2.TabIndex = 4;
            this.ToolTip.SetToolTip(this.btnImportarCarpeta2, "Importar Carpeta");
            this.btnImportarCarpeta2.UseVisualStyleBackColor = false;
            this.btnImportarCarpeta2.Click += new System.EventHandler(this.btnImpCarpeta_Click);
            // 
            // btnEscanear2
            // 
            this.btnEscanear2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEscanear2.BackColor = System.Drawing.Color.Transparent;
            this.btnEscanear2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnEscanear2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEscanear2.DibujarFoco = false;
            this.btnEscanear2.FlatAppearance.BorderSize = 0;
            this.btnEscanear2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnEscanear2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnEscanear2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEscanear2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEscanear2.ForeColor = System.Drawing.Color.White;
            this.btnEscanear2.Image = global::Comun.Properties.Resources.escaner;
            this.btnEscanear2.Location = new System.Drawing.Point(8, 213);
            this.btnEscanear2.Name = "btnEscanear2";
            this.btnEscanear2.Size = new System.Drawing.Size(24, 24);
            this.btnEscanear2.TabIndex = 5;
            this.ToolTip.SetToolTip(this.btnEscanear2, "Escanear");
            this.btnEscanear2.UseVisualStyleBackColor = false;
            this.btnEscanear2.Click += new System.EventHandler(this.btnEscanear_Click);
            // 
            // btnBaja2
            // 
            this.btnBaja2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBaja2.BackColor = System.Drawing.Color.Transparent;
            this.btnBaja2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnBaja2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBaja2.DibujarFoco = false;
            this.btnBaja2.FlatAppearance.BorderSize = 0;
            this.btnBaja2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnBaja2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnBaja2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBaja2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBaja2.ForeColor = System.Drawing.Color.White;
            this.btnBaja2.Image = global::Comun.Properties.Resources.btn_bajas;
            this.btnBaja2.Location = new System.Drawing.Point(8, 243);
            this.btnBaja2.Name = "btnBaja2";
            this.btnBaja2.Size = new System.Drawing.Size(24, 24);
            this.btnBaja2.TabIndex = 6;
            this.ToolTip.SetToolTip(this.btnBaja2, "Baja");
            this.btnBaja2.UseVisualStyleBackColor = false;
            this.btnBaja2.Click += new System.EventHandler(this.btnBajas_Click);
            // 
            // btnSincronizarAdjuntosCarpeta
            // 
            this.btnSincronizarAdjuntosCarpeta.BackColor = System.Drawing.Color.White;
            this.btnSincronizarAdjuntosCarpeta.DibujarFoco = false;
            this.btnSincronizarAdjuntosCarpeta.FlatAppearance.BorderSize = 0;
            this.btnSincronizarAdjuntosCarpeta.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSincronizarAdjuntosCarpeta.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSincronizarAdjuntosCarpeta.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSincronizarAdjuntosCarpeta.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSincronizarAdjuntosCarpeta.ForeColor = System.Drawing.Color.White;
            this.btnSincronizarAdjuntosCarpeta.Image = global::Comun.Properties.Resources.refrescar;
            this.btnSincronizarAdjuntosCarpeta.Location = new System.Drawing.Point(8, 273);
            this.btnSincronizarAdjuntosCarpeta.Name = "btnSincronizarAdjuntosCarpeta";
            this.btnSincronizarAdjuntosCarpeta.Size = new System.Drawing.Size(24, 24);
            this.btnSincronizarAdjuntosCarpeta.TabIndex = 19;
            this.btnSincronizarAdjuntosCarpeta.Text = "daltaVia_WinForms1";
            this.ToolTip.SetToolTip(this.btnSincronizarAdjuntosCarpeta, "Sincronizar adjuntos de carpeta de almacenamiento");
            this.btnSincronizarAdjuntosCarpeta.UseVisualStyleBackColor = false;
            this.btnSincronizarAdjuntosCarpeta.Click += new System.EventHandler(this.mnuSincronizarAdjuntosCarpeta_Click);
            // 
            // btnFavoritos
            // 
            this.btnFavoritos.BackColor = System.Drawing.Color.White;
            this.btnFavoritos.DibujarFoco = false;
            this.btnFavoritos.FlatAppearance.BorderSize = 0;
            this.btnFavoritos.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnFavoritos.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnFavoritos.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFavoritos.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFavoritos.ForeColor = System.Drawing.Color.White;
            this.btnFavoritos.Image = global::Comun.Properties.Resources.estrella_blanca;
            this.btnFavoritos.Location = new System.Drawing.Point(8, 303);
            this.btnFavoritos.Name = "btnFavoritos";
            this.btnFavoritos.Size = new System.Drawing.Size(24, 24);
            this.btnFavoritos.TabIndex = 18;
            this.btnFavoritos.Text = "daltaVia_WinForms1";
            this.ToolTip.SetToolTip(this.btnFavoritos, "Favoritos");
            this.btnFavoritos.UseVisualStyleBackColor = false;
            this.btnFavoritos.Click += new System.EventHandler(this.btnFavoritos_Click);
            // 
            // pnlBotonesGrid
            // 
            this.pnlBotonesGrid.AutoSize = true;
            this.pnlBotonesGrid.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlBotonesGrid.Controls.Add(this.btnNuevo);
            this.pnlBotonesGrid.Controls.Add(this.btnNuevoPlantilla);
            this.pnlBotonesGrid.Controls.Add(this.btnImportar);
            this.pnlBotonesGrid.Controls.Add(this.btnImportarCarpeta);
            this.pnlBotonesGrid.Controls.Add(this.btnEscanear);
            this.pnlBotonesGrid.Controls.Add(this.btnBaja);
            this.pnlBotonesGrid.Controls.Add(this.btnEnviarCorreo);
            this.pnlBotonesGrid.Controls.Add(this.btnOpciones);
            this.pnlBotonesGrid.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.pnlBotonesGrid.Location = new System.Drawing.Point(50, 0);
            this.pnlBotonesGrid.Name = "pnlBotonesGrid";
            this.pnlBotonesGrid.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.pnlBotonesGrid.Size = new System.Drawing.Size(99, 368);
            this.pnlBotonesGrid.TabIndex = 16;
            this.pnlBotonesGrid.Visible = false;
            // 
            // btnNuevo
            // 
            this.btnNuevo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNuevo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnNuevo.FlatAppearance.BorderSize = 0;
            this.btnNuevo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnNuevo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnNuevo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNuevo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNuevo.ForeColor = System.Drawing.Color.White;
            this.btnNuevo.Location = new System.Drawing.Point(6, 0);
            this.btnNuevo.Margin = new System.Windows.Forms.Padding(3, 0, 3, 6);
            this.btnNuevo.Name = "btnNuevo";
            this.btnNuevo.Size = new System.Drawing.Size(90, 40);
            this.btnNuevo.TabIndex = 8;
            this.btnNuevo.Text = "&Nuevo";
            this.btnNuevo.UseVisualStyleBackColor = true;
            this.btnNuevo.Click += new System.EventHandler(this.mnuNuevo_Click);
            // 
            // btnNuevoPlantilla
            // 
            this.btnNuevoPlantilla.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNuevoPlantilla.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnNuevoPlantilla.FlatAppearance.BorderSize = 0;
            this.btnNuevoPlantilla.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnNuevoPlantilla.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnNuevoPlantilla.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNuevoPlantilla.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNuevoPlantilla.ForeColor = System.Drawing.Color.White;
            this.btnNuevoPlantilla.Location = new System.Drawing.Point(6, 46);
            this.btnNuevoPlantilla.Margin = new System.Windows.Forms.Padding(3, 0, 3, 6);
            this.btnNuevoPlantilla.Name = "btnNuevoPlantilla";
            this.btnNuevoPlantilla.Size = new System.Drawing.Size(90, 40);
            this.btnNuevoPlantilla.TabIndex = 9;
            this.btnNuevoPlantilla.Text = "Con &Plantilla";
            this.btnNuevoPlantilla.UseVisualStyleBackColor = true;
            this.btnNuevoPlantilla.Click += new System.EventHandler(this.mnuNuevoConPlantilla_Click);
            // 
            // btnImportar
            // 
            this.btnImportar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnImportar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnImportar.FlatAppearance.BorderSize = 0;
            this.btnImportar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnImportar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnImportar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImportar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImportar.ForeColor = System.Drawing.Color.White;
            this.btnImportar.Location = new System.Drawing.Point(6, 92);
            this.btnImportar.Margin = new System.Windows.Forms.Padding(3, 0, 3, 6);
            this.btnImportar.Name = "btnImportar";
            this.btnImportar.Size = new System.Drawing.Size(90, 40);
            this.btnImportar.TabIndex = 10;
            this.btnImportar.Text = "&Importar";
            this.btnImportar.UseVisualStyleBackColor = true;
            this.btnImportar.Click += new System.EventHandler(this.btnImportar_Click);
            // 
            // btnImportarCarpeta
            // 
            this.btnImportarCarpeta.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnImportarCarpeta.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnImportarCarpeta.FlatAppearance.BorderSize = 0;
            this.btnImportarCarpeta.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnImportarCarpeta.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnImportarCarpeta.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImportarCarpeta.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImportarCarpeta.ForeColor = System.Drawing.Color.White;
            this.btnImportarCarpeta.Location = new System.Drawing.Point(6, 138);
            this.btnImportarCarpeta.Margin = new System.Windows.Forms.Padding(3, 0, 3, 6);
            this.btnImportarCarpeta.Name = "btnImportarCarpeta";
            this.btnImportarCarpeta.Size = new System.Drawing.Size(90, 40);
            this.btnImportarCarpeta.TabIndex = 11;
            this.btnImportarCarpeta.Text = "Impo&rtar Carpeta";
            this.btnImportarCarpeta.UseVisualStyleBackColor = true;
            this.btnImportarCarpeta.Click += new System.EventHandler(this.btnImpCarpeta_Click);
            // 
            // btnEscanear
            // 
            this.btnEscanear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEscanear.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnEscanear.FlatAppearance.BorderSize = 0;
            this.btnEscanear.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnEscanear.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnEscanear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEscanear.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEscanear.ForeColor = System.Drawing.Color.White;
            this.btnEscanear.Location = new System.Drawing.Point(6, 184);
            this.btnEscanear.Margin = new System.Windows.Forms.Padding(3, 0, 3, 6);
            this.btnEscanear.Name = "btnEscanear";
            this.btnEscanear.Size = new System.Drawing.Size(90, 40);
            this.btnEscanear.TabIndex = 12;
            this.btnEscanear.Text = "&Escanear";
            this.btnEscanear.UseVisualStyleBackColor = true;
            this.btnEscanear.Click += new System.EventHandler(this.btnEscanear_Click);
            // 
            // btnBaja
            // 
            this.btnBaja.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBaja.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnBaja.FlatAppearance.BorderSize = 0;
            this.btnBaja.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnBaja.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnBaja.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBaja.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBaja.ForeColor = System.Drawing.Color.White;
            this.btnBaja.Location = new System.Drawing.Point(6, 230);
            this.btnBaja.Margin = new System.Windows.Forms.Padding(3, 0, 3, 6);
            this.btnBaja.Name = "btnBaja";
            this.btnBaja.Size = new System.Drawing.Size(90, 40);
            this.btnBaja.TabIndex = 15;
            this.btnBaja.Text = "&Baja";
            this.btnBaja.UseVisualStyleBackColor = true;
            this.btnBaja.Click += new System.EventHandler(this.btnBajas_Click);
            // 
            // menuOpcionesCorreo
            // 
            this.menuOpcionesCorreo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.menuOpcionesCorreo.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuNuevoCorreo,
            this.mnuCorreoPlantilla});
            this.menuOpcionesCorreo.Name = "menuFavoritos";
            this.menuOpcionesCorreo.Size = new System.Drawing.Size(142, 48);
            // 
            // mnuNuevoCorreo
            // 
            this.mnuNuevoCorreo.Name = "mnuNuevoCorreo";
            this.mnuNuevoCorreo.Size = new System.Drawing.Size(141, 22);
            this.mnuNuevoCorreo.Text = "&Nuevo";
            this.mnuNuevoCorreo.Click += new System.EventHandler(this.btnCorreo_Click);
            // 
            // mnuCorreoPlantilla
            // 
            this.mnuCorreoPlantilla.Name = "mnuCorreoPlantilla";
            this.mnuCorreoPlantilla.Size = new System.Drawing.Size(141, 22);
            this.mnuCorreoPlantilla.Text = "Con &Plantilla";
            this.mnuCorreoPlantilla.Click += new System.EventHandler(this.mnuCorreoPlantilla_Click);
            // 
            // btnEnviarCorreo
            // 
            this.btnEnviarCorreo.AllButtonAsSplitRegion = false;
            this.btnEnviarCorreo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnEnviarCorreo.ContextMenuStrip = this.menuOpcionesCorreo;
            this.btnEnviarCorreo.FlatAppearance.BorderSize = 0;
            this.btnEnviarCorreo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnEnviarCorreo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnEnviarCorreo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEnviarCorreo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEnviarCorreo.ForeColor = System.Drawing.Color.White;
            this.btnEnviarCorreo.Image = null;
            this.btnEnviarCorreo.Location = new System.Drawing.Point(6, 279);
            this.btnEnviarCorreo.Name = "btnEnviarCorreo";
            this.btnEnviarCorreo.Size = new System.Drawing.Size(88, 40);
            this.btnEnviarCorreo.SplitMenuStrip = this.menuOpcionesCorreo;
            this.btnEnviarCorreo.TabIndex = 13;
            this.btnEnviarCorreo.Text = "&Correo";
            this.btnEnviarCorreo.UseVisualStyleBackColor = false;
            this.btnEnviarCorreo.Click += new System.EventHandler(this.btnCorreo_Click);
            // 
            // menuOpciones
            // 
            this.menuOpciones.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.menuOpciones.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuOpcionesPropiedades,
            this.mnuHerramientaPDF,
            this.mnuFirma,
            this.mnuDirectorio,
            this.mnuControlAdjuntos});
            this.menuOpciones.Name = "menuFavoritos";
            this.menuOpciones.Size = new System.Drawing.Size(182, 114);
            // 
            // mnuOpcionesPropiedades
            // 
            this.mnuOpcionesPropiedades.Name = "mnuOpcionesPropiedades";
            this.mnuOpcionesPropiedades.Size = new System.Drawing.Size(181, 22);
            this.mnuOpcionesPropiedades.Text = "Propiedades";
            this.mnuOpcionesPropiedades.Click += new System.EventHandler(this.btnPropiedades_Click);
            // 
            // mnuHerramientaPDF
            // 
            this.mnuHerramientaPDF.DropDown = this.MnuPdf;
            this.mnuHerramientaPDF.Name = "mnuHerramientaPDF";
            this.mnuHerramientaPDF.Size = new System.Drawing.Size(181, 22);
            this.mnuHerramientaPDF.Text = "Herramienta PDF";
            // 
            // MnuPdf
            // 
            this.MnuPdf.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuConvertirPdfA,
            this.mnuUnificarPdfA,
            this.mnuComprimirZip,
            this.mnuCifrar});
            this.MnuPdf.Name = "MnuPdf";
            this.MnuPdf.OwnerItem = this.mnuHerramientaPDF;
            this.MnuPdf.Size = new System.Drawing.Size(169, 92);
            // 
            // mnuConvertirPdfA
            // 
            this.mnuConvertirPdfA.Name = "mnuConvertirPdfA";
            this.mnuConvertirPdfA.Size = new System.Drawing.Size(168, 22);
            this.mnuConvertirPdfA.Text = "C&onvertir a PDF";
            this.mnuConvertirPdfA.Click += new System.EventHandler(this.mnuConvertirPdfA_Click);
            // 
            // mnuUnificarPdfA
            // 
            this.mnuUnificarPdfA.Name = "mnuUnificarPdfA";
            this.mnuUnificarPdfA.Size = new System.Drawing.Size(168, 22);
            this.mnuUnificarPdfA.Text = "U&nificar en PDF";
            this.mnuUnificarPdfA.Click += new System.EventHandler(this.mnuUnificarPdfA_Click);
            // 
            // mnuComprimirZip
            // 
            this.mnuComprimirZip.Name = "mnuComprimirZip";
            this.mnuComprimirZip.Size = new System.Drawing.Size(168, 22);
            this.mnuComprimirZip.Text = "Comprimir en &Zip";
            this.mnuComprimirZip.Click += new System.EventHandler(this.mnuComprimirZip_Click);
            // 
            // mnuCifrar
            // 
            this.mnuCifrar.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCifradoPass,
            this.mnuCifradoLevl,
            this.mnuCIF});
            this.mnuCifrar.Name = "mnuCifrar";
            this.mnuCifrar.Size = new System.Drawing.Size(168, 22);
            this.mnuCifrar.Text = "Ci&frar Adjunto";
            // 
            // mnuCifradoPass
            // 
            this.mnuCifradoPass.Name = "mnuCifradoPass";
            this.mnuCifradoPass.Size = new System.Drawing.Size(230, 22);
            this.mnuCifradoPass.Text = "Cifrar con Nueva Contraseña";
            this.mnuCifradoPass.Click += new System.EventHandler(this.mnuCifradoPass_Click);
            // 
            // mnuCifradoLevl
            // 
            this.mnuCifradoLevl.Name = "mnuCifradoLevl";
            this.mnuCifradoLevl.Size = new System.Drawing.Size(230, 22);
            this.mnuCifradoLevl.Text = "Cifrar con Nivel de Seguridad";
            this.mnuCifradoLevl.Click += new System.EventHandler(this.mnuCifradoLevl_Click);
            // 
            // mnuCIF
            // 
            this.mnuCIF.Name = "mnuCIF";
            this.mnuCIF.Size = new System.Drawing.Size(230, 22);
            this.mnuCIF.Text = "Cifrar con NIF de Cliente";
            this.mnuCIF.Visible = false;
            this.mnuCIF.Click += new System.EventHandler(this.mnuCIF_Click);
            // 
            // mnuFirma
            // 
            this.mnuFirma.DropDown = this.MnuFirmaElectronica;
            this.mnuFirma.Name = "mnuFirma";
            this.mnuFirma.Size = new System.Drawing.Size(181, 22);
            this.mnuFirma.Text = "Firma Electrónica";
            // 
            // MnuFirmaElectronica
            // 
            this.MnuFirmaElectronica.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFirmaDigital,
            this.mnuFirmaWacom,
            this.mnuFirmarWeb,
            this.mnuFirmaOnline,
            this.mnuAceptacionWhatsapp});
            this.MnuFirmaElectronica.Name = "MnuArbol";
            this.MnuFirmaElectronica.OwnerItem = this.mnuFirma;
            this.MnuFirmaElectronica.Size = new System.Drawing.Size(191, 114);
            // 
            // mnuFirmaDigital
            // 
            this.mnuFirmaDigital.Name = "mnuFirmaDigital";
            this.mnuFirmaDigital.Size = new System.Drawing.Size(190, 22);
            this.mnuFirmaDigital.Text = "Certificado Digital";
            this.mnuFirmaDigital.Click += new System.EventHandler(this.mnuFirmaDigital_Click);
            // 
            // mnuFirmaWacom
            // 
            this.mnuFirmaWacom.Name = "mnuFirmaWacom";
            this.mnuFirmaWacom.Size = new System.Drawing.Size(190, 22);
            this.mnuFirmaWacom.Text = "Wacom";
            this.mnuFirmaWacom.Click += new System.EventHandler(this.mnuFirmaWacom_Click);
            // 
            // mnuFirmarWeb
            // 
            this.mnuFirmarWeb.Name = "mnuFirmarWeb";
            this.mnuFirmarWeb.Size = new System.Drawing.Size(190, 22);
            this.mnuFirmarWeb.Text = "&Tablet/Móvil";
            this.mnuFirmarWeb.Click += new System.EventHandler(this.mnuFirmarWeb_Click);
            // 
            // mnuFirmaOnline
            // 
            this.mnuFirmaOnline.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAcceptDocumento,
            this.mnuAcceptCorreo});
            this.mnuFirmaOnline.Name = "mnuFirmaOnline";
            this.mnuFirmaOnline.Size = new System.Drawing.Size(190, 22);
            this.mnuFirmaOnline.Text = "Aceptación Web";
            // 
            // mnuAcceptDocumento
            // 
            this.mnuAcceptDocumento.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAcceptDocCorreo,
            this.mnuAcceptDocWhatsapp});
            this.mnuAcceptDocumento.Name = "mnuAcceptDocumento";
            this.mnuAcceptDocumento.Size = new System.Drawing.Size(228, 22);
            this.mnuAcceptDocumento.Text = "Enviar Accept de Documento";
            // 
            // mnuAcceptDocCorreo
            // 
            this.mnuAcceptDocCorreo.Name = "mnuAcceptDocCorreo";
            this.mnuAcceptDocCorreo.Size = new System.Drawing.Size(129, 22);
            this.mnuAcceptDocCorreo.Text = "Correo";
            this.mnuAcceptDocCorreo.Click += new System.EventHandler(this.mnuFirmaOnline_Click);
            // 
            // mnuAcceptDocWhatsapp
            // 
            this.mnuAcceptDocWhatsapp.Name = "mnuAcceptDocWhatsapp";
            this.mnuAcceptDocWhatsapp.Size = new System.Drawing.Size(129, 22);
            this.mnuAcceptDocWhatsapp.Text = "WhatsApp";
            this.mnuAcceptDocWhatsapp.Click += new System.EventHandler(this.mnuAcceptDocWhatsapp_Click);
            // 
            // mnuAcceptCorreo
            // 
            this.mnuAcceptCorreo.Name = "mnuAcceptCorreo";
            this.mnuAcceptCorreo.Size = new System.Drawing.Size(228, 22);
            this.mnuAcceptCorreo.Text = "Enviar Accept de Correo";
            this.mnuAcceptCorreo.Click += new System.EventHandler(this.mnuAcceptCorreo_Click);
            // 
            // mnuAceptacionWhatsapp
            // 
            this.mnuAceptacionWhatsapp.Name = "mnuAceptacionWhatsapp";
            this.mnuAceptacionWhatsapp.Size = new System.Drawing.Size(190, 22);
            this.mnuAceptacionWhatsapp.Text = "Aceptación Whatsapp";
            this.mnuAceptacionWhatsapp.Click += new System.EventHandler(this.mnuAceptacionWhatsapp_Click);
            // 
            // mnuDirectorio
            // 
            this.mnuDirectorio.Name = "mnuDirectorio";
            this.mnuDirectorio.Size = new System.Drawing.Size(181, 22);
            this.mnuDirectorio.Text = "Directorio";
            this.mnuDirectorio.Click += new System.EventHandler(this.mnuDirectorio_Click);
            // 
            // mnuControlAdjuntos
            // 
            this.mnuControlAdjuntos.Name = "mnuControlAdjuntos";
            this.mnuControlAdjuntos.Size = new System.Drawing.Size(181, 22);
            this.mnuControlAdjuntos.Text = "Control de Adjuntos";
            this.mnuControlAdjuntos.Click += new System.EventHandler(this.mnuControlAdjuntos_Click);
            // 
            // btnOpciones
            // 
            this.btnOpciones.AllButtonAsSplitRegion = false;
            this.btnOpciones.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnOpciones.ContextMenuStrip = this.menuOpciones;
            this.btnOpciones.FlatAppearance.BorderSize = 0;
            this.btnOpciones.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnOpciones.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnOpciones.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOpciones.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOpciones.ForeColor = System.Drawing.Color.White;
            this.btnOpciones.Image = null;
            this.btnOpciones.Location = new System.Drawing.Point(6, 325);
            this.btnOpciones.Name = "btnOpciones";
            this.btnOpciones.Size = new System.Drawing.Size(88, 40);
            this.btnOpciones.SplitMenuStrip = this.menuOpciones;
            this.btnOpciones.TabIndex = 14;
            this.btnOpciones.Text = "&Opciones";
            this.btnOpciones.UseVisualStyleBackColor = false;
            // 
            // mnuCopiar
            // 
            this.mnuCopiar.Name = "mnuCopiar";
            this.mnuCopiar.Size = new System.Drawing.Size(265, 22);
            this.mnuCopiar.Text = "Copiar";
            this.mnuCopiar.Click += new System.EventHandler(this.mnuCopiarAdjunto_Click);
            // 
            // mnuPegar
            // 
            this.mnuPegar.Name = "mnuPegar";
            this.mnuPegar.Size = new System.Drawing.Size(265, 22);
            this.mnuPegar.Text = "Pegar";
            this.mnuPegar.Click += new System.EventHandler(this.mnuPegarAdjunto_Click);
            // 
            // spligrid
            // 
            this.spligrid.ClaveRegistro = "devenv\\Form\\grid";
            this.spligrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spligrid.Location = new System.Drawing.Point(0, 0);
            this.spligrid.Name = "spligrid";
            // 
            // spligrid.Panel1
            // 
            this.spligrid.Panel1.Controls.Add(this.pnlIzquierda);
            // 
            // spligrid.Panel2
            // 
            this.spligrid.Panel2.Controls.Add(this.panel1);
            this.spligrid.Size = new System.Drawing.Size(853, 372);
            this.spligrid.SplitterDistance = 255;
            this.spligrid.SplitterIncrement = 2;
            this.spligrid.TabIndex = 1;
            // 
            // pnlIzquierda
            // 
            this.pnlIzquierda.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlIzquierda.Controls.Add(this.tree);
            this.pnlIzquierda.Controls.Add(this.pnlEstado);
            this.pnlIzquierda.Controls.Add(this.pnlDirectorioFicha);
            this.pnlIzquierda.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlIzquierda.Location = new System.Drawing.Point(0, 0);
            this.pnlIzquierda.Name = "pnlIzquierda";
            this.pnlIzquierda.Size = new System.Drawing.Size(255, 372);
            this.pnlIzquierda.TabIndex = 16;
            // 
            // tree
            // 
            this.tree.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tree.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.tree.HideSelection = false;
            this.tree.LabelEdit = true;
            this.tree.Location = new System.Drawing.Point(0, 24);
            this.tree.Name = "tree";
            this.tree.Size = new System.Drawing.Size(253, 321);
            this.tree.TabIndex = 15;
            this.tree.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tree_BeforeLabelEdit);
            this.tree.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tree_AfterLabelEdit);
            this.tree.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.tree_AfterExpandCollapse);
            this.tree.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.tree_AfterExpandCollapse);
            this.tree.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.tree_DrawNode);
            this.tree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tree_AfterSelect);
            this.tree.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tree_NodeMouseClick);
            // 
            // pnlEstado
            // 
            this.pnlEstado.Controls.Add(this.lblEstado);
            this.pnlEstado.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlEstado.Location = new System.Drawing.Point(0, 345);
            this.pnlEstado.Name = "pnlEstado";
            this.pnlEstado.Size = new System.Drawing.Size(253, 25);
            this.pnlEstado.TabIndex = 2;
            this.pnlEstado.Visible = false;
            // 
            // lblEstado
            // 
            this.lblEstado.AutoSize = true;
            this.lblEstado.campoTipoFicherocli = null;
            this.lblEstado.LlaveEtiexcel = null;
            this.lblEstado.LlaveIni = null;
            this.lblEstado.Location = new System.Drawing.Point(3, 6);
            this.lblEstado.Name = "lblEstado";
            this.lblEstado.SeccionIni = null;
            this.lblEstado.Size = new System.Drawing.Size(127, 13);
            this.lblEstado.TabIndex = 0;
            this.lblEstado.TablaEtiexcel = null;
            this.lblEstado.Text = "Sincronizando Adjuntos...";
            // 
            // pnlDirectorioFicha
            // 
            this.pnlDirectorioFicha.Controls.Add(this.lnkDirectorioFicha);
            this.pnlDirectorioFicha.Controls.Add(this.pictureBox1);
            this.pnlDirectorioFicha.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDirectorioFicha.Location = new System.Drawing.Point(0, 0);
            this.pnlDirectorioFicha.Name = "pnlDirectorioFicha";
            this.pnlDirectorioFicha.Size = new System.Drawing.Size(253, 24);
            this.pnlDirectorioFicha.TabIndex = 16;
            // 
            // lnkDirectorioFicha
            // 
            this.lnkDirectorioFicha.AutoEllipsis = true;
            this.lnkDirectorioFicha.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lnkDirectorioFicha.Location = new System.Drawing.Point(25, 0);
            this.lnkDirectorioFicha.Name = "lnkDirectorioFicha";
            this.lnkDirectorioFicha.Size = new System.Drawing.Size(228, 24);
            this.lnkDirectorioFicha.TabIndex = 1;
            this.lnkDirectorioFicha.TabStop = true;
            this.lnkDirectorioFicha.Text = "Carpeta Almacenamiento";
            this.lnkDirectorioFicha.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lnkDirectorioFicha.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkDirectorioFicha_LinkClicked);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox1.Image = global::Comun.Properties.Resources.configuración;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(25, 24);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // pnlIZQ
            // 
            this.pnlIZQ.Controls.Add(this.spligrid);
            this.pnlIZQ.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlIZQ.Location = new System.Drawing.Point(0, 34);
            this.pnlIZQ.Name = "pnlIZQ";
            this.pnlIZQ.Size = new System.Drawing.Size(853, 372);
            this.pnlIZQ.TabIndex = 16;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.grid);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(594, 372);
            this.panel1.TabIndex = 2;
            // 
            // grid
            // 
            this.grid.AllowDrop = true;
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.grid.AllowUserToOrderColumns = true;
            this.grid.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.grid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.grid.AutoAdjustColumnsWidthToGridWidth = false;
            this.grid.BackgroundColor = System.Drawing.Color.White;
            this.grid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.grid.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.grid.ClaveRegistro = "devenv\\Form\\grid";
            this.grid.Columnas = null;
            this.grid.ColumnasPersonalizables = Controles.IxraLix.GarraNix.ePersonalizacionColumnas.Personalizable;
            this.grid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Custom;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.grid.Location = new System.Drawing.Point(0, 0);
            this.grid.MultiSelect = false;
            this.grid.Name = "grid";
            this.grid.NombreColumnaPrincipal = "mnsel";
            this.grid.ReadOnly = true;
            this.grid.RowHeadersVisible = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            this.grid.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.grid.RowTemplate.Height = 30;
            this.grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grid.Size = new System.Drawing.Size(594, 372);
            this.grid.StandardTab = true;
            this.grid.TabIndex = 1;
            this.grid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grid_CellDoubleClick);
            this.grid.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.grid_CellFormatting);
            this.grid.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.grid_ColumnHeaderMouseClick);
            this.grid.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.grid_RowPrePaint);
            this.grid.SelectionChanged += new System.EventHandler(this.grid_SelectionChanged);
            this.grid.DragDrop += new System.Windows.Forms.DragEventHandler(this.grid_DragDrop);
            this.grid.DragEnter += new System.Windows.Forms.DragEventHandler(this.grid_DragEnter);
            this.grid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grid_KeyDown);
            this.grid.MouseClick += new System.Windows.Forms.MouseEventHandler(this.grid_MouseClick);
            // 
            // pnlFiltros
            // 
            this.pnlFiltros.Controls.Add(this.pnlFiltro);
            this.pnlFiltros.Controls.Add(this.flpBotones);
            this.pnlFiltros.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFiltros.Location = new System.Drawing.Point(0, 0);
            this.pnlFiltros.Name = "pnlFiltros";
            this.pnlFiltros.Size = new System.Drawing.Size(972, 34);
            this.pnlFiltros.TabIndex = 4;
            this.pnlFiltros.Visible = false;
            // 
            // flpBotones
            // 
            this.flpBotones.AutoSize = true;
            this.flpBotones.Dock = System.Windows.Forms.DockStyle.Right;
            this.flpBotones.Location = new System.Drawing.Point(972, 0);
            this.flpBotones.Name = "flpBotones";
            this.flpBotones.Size = new System.Drawing.Size(0, 34);
            this.flpBotones.TabIndex = 1;
            // 
            // menuContextualRejilla
            // 
            this.menuContextualRejilla.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuIrA,
            this.separadorMenuCtx2,
            this.mnuMoverACarpeta,
            this.separadorMenuCtx5,
            this.mnuCopiar,
            this.mnuPegar,
            this.separadorMenuCtx3,
            this.mnuFavorito,
            this.separadorOpc2,
            this.mnuImprimir,
            this.separadorOpc6,
            this.mnuPropiedades,
            this.mnuVersionarDocumento,
            this.mnuSincronizarAdjuntosCarpeta,
            this.separadorMenuCtx4,
            this.mnuConfiguracion,
            this.separadorOpc7,
            this.mnuBuscar});
            this.menuContextualRejilla.Name = "menuContextualRejilla";
            this.menuContextualRejilla.Size = new System.Drawing.Size(266, 288);
            this.menuContextualRejilla.Opening += new System.ComponentModel.CancelEventHandler(this.menuContextualRejilla_Opening);
            // 
            // mnuIrA
            // 
            this.mnuIrA.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuIrAControlAdjuntos,
            this.mnuIrAAdjuntos,
            this.mnuIrACarpetaAlmacenamiento,
            this.ubicaciónDelAdjuntoToolStripMenuItem});
            this.mnuIrA.Name = "mnuIrA";
            this.mnuIrA.Size = new System.Drawing.Size(265, 22);
            this.mnuIrA.Text = "Ir a";
            // 
            // mnuIrAControlAdjuntos
            // 
            this.mnuIrAControlAdjuntos.Name = "mnuIrAControlAdjuntos";
            this.mnuIrAControlAdjuntos.Size = new System.Drawing.Size(209, 22);
            this.mnuIrAControlAdjuntos.Text = "Control de Adjuntos";
            this.mnuIrAControlAdjuntos.Click += new System.EventHandler(this.btnBuscar_Click);
            // 
            // mnuIrAAdjuntos
            // 
            this.mnuIrAAdjuntos.Name = "mnuIrAAdjuntos";
            this.mnuIrAAdjuntos.Size = new System.Drawing.Size(209, 22);
            this.mnuIrAAdjuntos.Text = "Doc Manager";
            this.mnuIrAAdjuntos.Click += new System.EventHandler(this.btnDocManager_Click);
            // 
            // mnuIrACarpetaAlmacenamiento
            // 
            this.mnuIrACarpetaAlmacenamiento.Name = "mnuIrACarpetaAlmacenamiento";
            this.mnuIrACarpetaAlmacenamiento.Size = new System.Drawing.Size(209, 22);
            this.mnuIrACarpetaAlmacenamiento.Text = "Carpeta Almacenamiento";
            this.mnuIrACarpetaAlmacenamiento.Click += new System.EventHandler(this.mnuIrACarpetaAlmacenamiento_Click);
            // 
            // ubicaciónDelAdjuntoToolStripMenuItem
            // 
            this.ubicaciónDelAdjuntoToolStripMenuItem.Name = "ubicaciónDelAdjuntoToolStripMenuItem";
            this.ubicaciónDelAdjuntoToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
            this.ubicaciónDelAdjuntoToolStripMenuItem.Text = "Ubicación del Adjunto";
            this.ubicaciónDelAdjuntoToolStripMenuItem.Click += new System.EventHandler(this.ubicaciónDelAdjuntoToolStripMenuItem_Click);
            // 
            // separadorMenuCtx2
            // 
            this.separadorMenuCtx2.Name = "separadorMenuCtx2";
            this.separadorMenuCtx2.Size = new System.Drawing.Size(262, 6);
            // 
            // mnuMoverACarpeta
            // 
            this.mnuMoverACarpeta.Name = "mnuMoverACarpeta";
            this.mnuMoverACarpeta.Size = new System.Drawing.Size(265, 22);
            this.mnuMoverACarpeta.Text = "Mover a Carpeta";
            this.mnuMoverACarpeta.Click += new System.EventHandler(this.mnuMoverACarpeta_Click);
            // 
            // separadorMenuCtx5
            // 
            this.separadorMenuCtx5.Name = "separadorMenuCtx5";
            this.separadorMenuCtx5.Size = new System.Drawing.Size(262, 6);
            // 
            // separadorMenuCtx3
            // 
            this.separadorMenuCtx3.Name = "separadorMenuCtx3";
            this.separadorMenuCtx3.Size = new System.Drawing.Size(262, 6);
            // 
            // mnuFavorito
            // 
            this.mnuFavorito.Name = "mnuFavorito";
            this.mnuFavorito.Size = new System.Drawing.Size(265, 22);
            this.mnuFavorito.Text = "Favorito";
            this.mnuFavorito.Click += new System.EventHandler(this.mnuMarcarFavorito_Click);
            // 
            // separadorOpc2
            // 
            this.separadorOpc2.Name = "separadorOpc2";
            this.separadorOpc2.Size = new System.Drawing.Size(262, 6);
            // 
            // mnuImprimir
            // 
            this.mnuImprimir.Name = "mnuImprimir";
            this.mnuImprimir.Size = new System.Drawing.Size(265, 22);
            this.mnuImprimir.Text = "Imprimir";
            this.mnuImprimir.Click += new System.EventHandler(this.mnuImprimir_Click);
            // 
            // separadorOpc6
            // 
            this.separadorOpc6.Name = "separadorOpc6";
            this.separadorOpc6.Size = new System.Drawing.Size(262, 6);
            // 
            // mnuPropiedades
            // 
            this.mnuPropiedades.Name = "mnuPropiedades";
            this.mnuPropiedades.Size = new System.Drawing.Size(265, 22);
            this.mnuPropiedades.Text = "Propiedades";
            this.mnuPropiedades.Click += new System.EventHandler(this.btnPropiedades_Click);
            // 
            // mnuVersionarDocumento
            // 
            this.mnuVersionarDocumento.Name = "mnuVersionarDocumento";
            this.mnuVersionarDocumento.Size = new System.Drawing.Size(265, 22);
            this.mnuVersionarDocumento.Text = "Crear Nueva Versión del Documento";
            this.mnuVersionarDocumento.Visible = false;
            this.mnuVersionarDocumento.Click += new System.EventHandler(this.mnuVersionarDocumento_Click);
            // 
            // mnuSincronizarAdjuntosCarpeta
            // 
            this.mnuSincronizarAdjuntosCarpeta.Name = "mnuSincronizarAdjuntosCarpeta";
            this.mnuSincronizarAdjuntosCarpeta.Size = new System.Drawing.Size(265, 22);
            this.mnuSincronizarAdjuntosCarpeta.Text = "Sincronizar Adjuntos";
            this.mnuSincronizarAdjuntosCarpeta.Click += new System.EventHandler(this.mnuSincronizarAdjuntosCarpeta_Click);
            // 
            // separadorMenuCtx4
            // 
            this.separadorMenuCtx4.Name = "separadorMenuCtx4";
            this.separadorMenuCtx4.Size = new System.Drawing.Size(262, 6);
            // 
            // mnuConfiguracion
            // 
            this.mnuConfiguracion.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuMostrarEnAltas,
            this.mnuVersionadoDocumentos});
            this.mnuConfiguracion.Name = "mnuConfiguracion";
            this.mnuConfiguracion.Size = new System.Drawing.Size(265, 22);
            this.mnuConfiguracion.Text = "Configuración";
            // 
            // mnuMostrarEnAltas
            // 
            this.mnuMostrarEnAltas.Name = "mnuMostrarEnAltas";
            this.mnuMostrarEnAltas.Size = new System.Drawing.Size(275, 22);
            this.mnuMostrarEnAltas.Text = "Mostrar ventana en el alta documento";
            this.mnuMostrarEnAltas.Click += new System.EventHandler(this.mnuMostrarEnAltas_Click);
            // 
            // mnuVersionadoDocumentos
            // 
            this.mnuVersionadoDocumentos.Name = "mnuVersionadoDocumentos";
            this.mnuVersionadoDocumentos.Size = new System.Drawing.Size(275, 22);
            this.mnuVersionadoDocumentos.Text = "Activar versionado de documentos";
            this.mnuVersionadoDocumentos.Click += new System.EventHandler(this.mnuVersionadoDocumentos_Click);
            // 
            // separadorOpc7
            // 
            this.separadorOpc7.Name = "separadorOpc7";
            this.separadorOpc7.Size = new System.Drawing.Size(262, 6);
            // 
            // mnuBuscar
            // 
            this.mnuBuscar.Name = "mnuBuscar";
            this.mnuBuscar.Size = new System.Drawing.Size(265, 22);
            this.mnuBuscar.Text = "Buscar";
            this.mnuBuscar.Click += new System.EventHandler(this.btnFiltrar_Click);
            // 
            // mnuFavoritosLateral
            // 
            this.mnuFavoritosLateral.Name = "mnuFavoritosLateral";
            this.mnuFavoritosLateral.Size = new System.Drawing.Size(61, 4);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(61, 4);
            // 
            // pnlFiltro
            // 
            this.pnlFiltro.BackColor = System.Drawing.Color.White;
            this.pnlFiltro.CamposSinConsultaAparte = ((System.Collections.Generic.List<string>)(resources.GetObject("pnlFiltro.CamposSinConsultaAparte")));
            this.pnlFiltro.ClaveFiltro = null;
            this.pnlFiltro.ClaveRegistro = null;
            this.pnlFiltro.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFiltro.EtiquetaFiltroConsultaAdicional = null;
            this.pnlFiltro.FechaDesde = new System.DateTime(((long)(0)));
            this.pnlFiltro.FechaHasta = new System.DateTime(((long)(0)));
            this.pnlFiltro.FiltroCuerpoDocumento = false;
            this.pnlFiltro.FiltroFechaCampoChequeadoSiNoHayClaveRegistro = null;
            this.pnlFiltro.FiltroFechasFuturas = false;
            this.pnlFiltro.FiltrosBuscarEtiqueta = "Buscar";
            this.pnlFiltro.FiltrosConsultaEtiqueta = "Estado";
            this.pnlFiltro.Instancia = null;
            this.pnlFiltro.ListaFiltroConsultaAdicional = null;
            this.pnlFiltro.Location = new System.Drawing.Point(0, 0);
            this.pnlFiltro.MostrarTodosFiltroFechas = true;
            this.pnlFiltro.Name = "pnlFiltro";
            this.pnlFiltro.NumEmpresa = 0;
            this.pnlFiltro.Operador = null;
            this.pnlFiltro.Padding = new System.Windows.Forms.Padding(1);
            this.pnlFiltro.Size = new System.Drawing.Size(972, 34);
            this.pnlFiltro.SubClaveFiltro = null;
            this.pnlFiltro.TabIndex = 0;
            this.pnlFiltro.TextoBusquedaDocumento = null;
            this.pnlFiltro.VerBotonTipoSeleccion = true;
            this.pnlFiltro.Load += new System.EventHandler(this.pnlFiltro_Load);
            // 
            // pnlPestañaDocumentacion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pnlIZQ);
            this.Controls.Add(this.pnlBotonera);
            this.Controls.Add(this.pnlFiltros);
            this.Name = "pnlPestañaDocumentacion";
            this.Size = new System.Drawing.Size(972, 406);
            this.Resize += new System.EventHandler(this.pnlPestañaDocumentacion_Resize);
            this.MnuArbol.ResumeLayout(false);
            this.pnlBotonera.ResumeLayout(false);
            this.pnlBotonera.PerformLayout();
            this.pnlBotonesGridImagen.ResumeLayout(false);
            this.pnlBotonesGrid.ResumeLayout(false);
            this.menuOpcionesCorreo.ResumeLayout(false);
            this.menuOpciones.ResumeLayout(false);
            this.MnuPdf.ResumeLayout(false);
            this.MnuFirmaElectronica.ResumeLayout(false);
            this.spligrid.Panel1.ResumeLayout(false);
            this.spligrid.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spligrid)).EndInit();
            this.spligrid.ResumeLayout(false);
            this.pnlIzquierda.ResumeLayout(false);
            this.pnlEstado.ResumeLayout(false);
            this.pnlEstado.PerformLayout();
            this.pnlDirectorioFicha.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.pnlIZQ.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.pnlFiltros.ResumeLayout(false);
            this.pnlFiltros.PerformLayout();
            this.menuContextualRejilla.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region variables
        private pnlFiltro pnlFiltro;
        private System.Windows.Forms.ToolTip ToolTip;
        private ContextMenuStrip MnuArbol;
        private ToolStripMenuItem nuevaToolStripMenuItem;
        private ToolStripMenuItem modificarToolStripMenuItem;
        private ToolStripMenuItem eliminarToolStripMenuItem;
        #endregion

        private System.Windows.Forms.Panel pnlBotonera;
        private System.Windows.Forms.FlowLayoutPanel pnlBotonesGridImagen;
        private Controles.IxraLix.DaltaVia_WinForms btnMaximizar;
        private Controles.IxraLix.DaltaVia_WinForms btnBuscar;
        private Controles.IxraLix.DaltaVia_WinForms btnNuevo2;
        private Controles.IxraLix.DaltaVia_WinForms btnNuevoPlantilla2;
        private Controles.IxraLix.DaltaVia_WinForms btnVersiones;
        private Controles.IxraLix.DaltaVia_WinForms btnImportar2;
        private Controles.IxraLix.DaltaVia_WinForms btnImportarCarpeta2;
        private Controles.IxraLix.DaltaVia_WinForms btnEscanear2;
        private Controles.IxraLix.DaltaVia_WinForms btnBaja2;
        private Controles.IxraLix.DaltaVia_WinForms btnSincronizarAdjuntosCarpeta;
        private Controles.IxraLix.DaltaVia_WinForms btnFavoritos;
        private System.Windows.Forms.FlowLayoutPanel pnlBotonesGrid;
        private Controles.IxraLix.DaltaVia_WinForms btnNuevo;
        private Controles.IxraLix.DaltaVia_WinForms btnNuevoPlantilla;
        private Controles.IxraLix.DaltaVia_WinForms btnImportar;
        private Controles.IxraLix.DaltaVia_WinForms btnImportarCarpeta;
        private Controles.IxraLix.DaltaVia_WinForms btnEscanear;
        private Controles.IxraLix.DaltaVia_WinForms btnBaja;
        private Controles.IxraLix.MNSplitButton btnEnviarCorreo;
        private System.Windows.Forms.ContextMenuStrip menuOpcionesCorreo;
        private System.Windows.Forms.ToolStripMenuItem mnuNuevoCorreo;
        private System.Windows.Forms.ToolStripMenuItem mnuCorreoPlantilla;
        private Controles.IxraLix.MNSplitButton btnOpciones;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel pnlIzquierda;
        private Controles.IxraLix.MNTreeView tree;
        private Controles.IxraLix.MNSplitContainer spligrid;
        private Controles.IxraLix.GarraNix grid;
        private System.Windows.Forms.Panel pnlEstado;
        private Controles.LabelMN lblEstado;
        private System.Windows.Forms.Panel pnlFiltros;
        private System.Windows.Forms.Panel pnlIZQ;
        private System.Windows.Forms.FlowLayoutPanel flpBotones;
        private System.Windows.Forms.ContextMenuStrip menuOpciones;
        private System.Windows.Forms.ToolStripMenuItem mnuOpcionesPropiedades;
        private System.Windows.Forms.ToolStripMenuItem mnuHerramientaPDF;
        private System.Windows.Forms.ContextMenuStrip MnuPdf;
        private System.Windows.Forms.ToolStripMenuItem mnuConvertirPdfA;
        private System.Windows.Forms.ToolStripMenuItem mnuUnificarPdfA;
        private System.Windows.Forms.ToolStripMenuItem mnuComprimirZip;
        private System.Windows.Forms.ToolStripMenuItem mnuCifrar;
        private System.Windows.Forms.ToolStripMenuItem mnuCifradoPass;
        private System.Windows.Forms.ToolStripMenuItem mnuCifradoLevl;
        private System.Windows.Forms.ToolStripMenuItem mnuFirma;
        private System.Windows.Forms.ContextMenuStrip MnuFirmaElectronica;
        private System.Windows.Forms.ToolStripMenuItem mnuFirmaDigital;
        private System.Windows.Forms.ToolStripMenuItem mnuFirmaWacom;
        private System.Windows.Forms.ToolStripMenuItem mnuFirmarWeb;
        private System.Windows.Forms.ToolStripMenuItem mnuFirmaOnline;
        private System.Windows.Forms.ToolStripMenuItem mnuAcceptDocumento;
        private System.Windows.Forms.ToolStripMenuItem mnuAcceptDocCorreo;
        private System.Windows.Forms.ToolStripMenuItem mnuAcceptDocWhatsapp;
        private System.Windows.Forms.ToolStripMenuItem mnuDirectorio;
        private System.Windows.Forms.ToolStripMenuItem mnuControlAdjuntos;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem mnuAcceptCorreo;
        private System.Windows.Forms.ToolStripMenuItem mnuAceptacionWhatsapp;
        private Label lnkBusquedaDocumento;
        private System.Windows.Forms.ContextMenuStrip menuContextualRejilla;
        private System.Windows.Forms.ToolStripMenuItem mnuCopiar;
        private System.Windows.Forms.ToolStripMenuItem mnuPegar;
        private System.Windows.Forms.ContextMenuStrip mnuFavoritosLateral;
        private System.Windows.Forms.ToolStripMenuItem mnuIrA;
        private System.Windows.Forms.ToolStripMenuItem mnuIrAControlAdjuntos;
        private System.Windows.Forms.ToolStripMenuItem mnuIrAAdjuntos;
        private System.Windows.Forms.ToolStripMenuItem mnuIrACarpetaAlmacenamiento;
        private System.Windows.Forms.ToolStripMenuItem ubicaciónDelAdjuntoToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator separadorMenuCtx2;
        private System.Windows.Forms.ToolStripMenuItem mnuMoverACarpeta;
        private System.Windows.Forms.ToolStripSeparator separadorMenuCtx5;
        private System.Windows.Forms.ToolStripSeparator separadorMenuCtx3;
        private System.Windows.Forms.ToolStripMenuItem mnuFavorito;
        private System.Windows.Forms.ToolStripSeparator separadorOpc2;
        private System.Windows.Forms.ToolStripMenuItem mnuImprimir;
        private System.Windows.Forms.ToolStripSeparator separadorOpc6;
        private System.Windows.Forms.ToolStripMenuItem mnuPropiedades;
        private System.Windows.Forms.ToolStripMenuItem mnuVersionarDocumento;
        private System.Windows.Forms.ToolStripMenuItem mnuSincronizarAdjuntosCarpeta;
        private System.Windows.Forms.ToolStripSeparator separadorMenuCtx4;
        private System.Windows.Forms.ToolStripMenuItem mnuConfiguracion;
        private System.Windows.Forms.ToolStripMenuItem mnuVersionadoDocumentos;
        private System.Windows.Forms.ToolStripSeparator separadorOpc7;
        private System.Windows.Forms.ToolStripMenuItem mnuBuscar;
        private System.Windows.Forms.ToolStripMenuItem mnuCIF;
        private System.Windows.Forms.Panel pnlDirectorioFicha;
        private System.Windows.Forms.LinkLabel lnkDirectorioFicha;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ToolStripMenuItem mnuMostrarEnAltas;
    }
}
