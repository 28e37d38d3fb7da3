namespace Comun.BrimeTia
{
    partial class frmPrincipal
    {
        private System.Windows.Forms.Timer tmrOffline;
        private DevExpress.XtraGrid.Columns.TileViewColumn colFechaUltimoMensaje;
        private DevExpress.XtraGrid.Columns.TileViewColumn colUltimoMensaje;
        private DevExpress.XtraGrid.Columns.TileViewColumn colNombreConversacion;
        private DevExpress.XtraGrid.Columns.TileViewColumn ColImagen;
        private DevExpress.XtraGrid.Columns.TileViewColumn colFormatFecha;
        private System.ComponentModel.IContainer components = null; /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraGrid.Views.Tile.ItemTemplate itemTemplate3 = new DevExpress.XtraGrid.Views.Tile.ItemTemplate();
            DevExpress.XtraEditors.TableLayout.TableColumnDefinition tableColumnDefinition17 = new DevExpress.XtraEditors.TableLayout.TableColumnDefinition();
            DevExpress.XtraEditors.TableLayout.TableColumnDefinition tableColumnDefinition18 = new DevExpress.XtraEditors.TableLayout.TableColumnDefinition();
            DevExpress.XtraGrid.Views.Tile.TileViewItemElement colFechaUltimoMensaje2 = new DevExpress.XtraGrid.Views.Tile.TileViewItemElement();
            DevExpress.XtraGrid.Views.Tile.TileViewItemElement colUltimoMensaje2 = new DevExpress.XtraGrid.Views.Tile.TileViewItemElement();
            DevExpress.XtraGrid.Views.Tile.TileViewItemElement colNombreConversacion2 = new DevExpress.XtraGrid.Views.Tile.TileViewItemElement();
            DevExpress.XtraGrid.Views.Tile.TileViewItemElement readElement2 = new DevExpress.XtraGrid.Views.Tile.TileViewItemElement();
            DevExpress.XtraEditors.TableLayout.TableRowDefinition tableRowDefinition17 = new DevExpress.XtraEditors.TableLayout.TableRowDefinition();
            DevExpress.XtraEditors.TableLayout.TableRowDefinition tableRowDefinition18 = new DevExpress.XtraEditors.TableLayout.TableRowDefinition();
            DevExpress.XtraEditors.TableLayout.TableRowDefinition tableRowDefinition20 = new DevExpress.XtraEditors.TableLayout.TableRowDefinition();
            DevExpress.XtraEditors.TableLayout.TableSpan tableSpan29 = new DevExpress.XtraEditors.TableLayout.TableSpan();
            DevExpress.XtraEditors.TableLayout.TableColumnDefinition tableColumnDefinition19 = new DevExpress.XtraEditors.TableLayout.TableColumnDefinition();
            DevExpress.XtraEditors.TableLayout.TableColumnDefinition tableColumnDefinition20 = new DevExpress.XtraEditors.TableLayout.TableColumnDefinition();
            DevExpress.XtraEditors.TableLayout.TableColumnDefinition tableColumnDefinition21 = new DevExpress.XtraEditors.TableLayout.TableColumnDefinition();
            DevExpress.XtraEditors.TableLayout.TableColumnDefinition tableColumnDefinition22 = new DevExpress.XtraEditors.TableLayout.TableColumnDefinition();
            DevExpress.XtraEditors.TableLayout.TableColumnDefinition tableColumnDefinition23 = new DevExpress.XtraEditors.TableLayout.TableColumnDefinition();
            DevExpress.XtraEditors.TableLayout.TableRowDefinition tableRowDefinition21 = new DevExpress.XtraEditors.TableLayout.TableRowDefinition();
            DevExpress.XtraEditors.TableLayout.TableRowDefinition tableRowDefinition22 = new DevExpress.XtraEditors.TableLayout.TableRowDefinition();
            DevExpress.XtraEditors.TableLayout.TableSpan tableSpan30 = new DevExpress.XtraEditors.TableLayout.TableSpan();
            DevExpress.XtraEditors.TableLayout.TableSpan tableSpan31 = new DevExpress.XtraEditors.TableLayout.TableSpan();
            DevExpress.XtraEditors.TableLayout.TableSpan tableSpan32 = new DevExpress.XtraEditors.TableLayout.TableSpan();
            DevExpress.XtraGrid.Views.Tile.TileViewItemElement tileViewItemElement2 = new DevExpress.XtraGrid.Views.Tile.TileViewItemElement();
            DevExpress.XtraGrid.Views.Tile.TileViewItemElement colNombreConversacion3 = new DevExpress.XtraGrid.Views.Tile.TileViewItemElement();
            DevExpress.XtraGrid.Views.Tile.TileViewItemElement readElement3 = new DevExpress.XtraGrid.Views.Tile.TileViewItemElement();
            DevExpress.XtraGrid.Views.Tile.TileViewItemElement colFormatFecha3 = new DevExpress.XtraGrid.Views.Tile.TileViewItemElement();
            this.colFechaUltimoMensaje = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.colUltimoMensaje = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.colNombreConversacion = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.ColImagen = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.colFormatFecha = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.panelUsuarios = new Controles.IxraLix.MNPanel();
            this.pnlChats = new Controles.IxraLix.MNPanel();
            this.gridChats = new DevExpress.XtraGrid.GridControl();
            this.viewChatFormat = new DevExpress.XtraGrid.Views.Tile.TileView();
            this.pnlOpcionesChat = new System.Windows.Forms.Panel();
            this.pctBoxImagenOperador = new System.Windows.Forms.PictureBox();
            this.pnlOpciones = new System.Windows.Forms.FlowLayoutPanel();
            this.btnConfiguracion = new System.Windows.Forms.PictureBox();
            this.pnlOperadoresEmpresa = new Controles.IxraLix.MNPanel();
            this.pnlSeleccionarOperador = new Comun.BrimeTia.UserControls.pnlSeleccionarOperadorChat();
            this.PanelChats = new Controles.IxraLix.MNPanel();
            this.pnlChat = new Comun.BrimeTia.UserControls.ControlChats();
            this.alertControl = new DevExpress.XtraBars.Alerter.AlertControl(this.components);
            this.tmrOffline = new System.Windows.Forms.Timer(this.components);
            this.panelUsuarios.SuspendLayout();
            this.pnlChats.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridChats)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewChatFormat)).BeginInit();
            this.pnlOpcionesChat.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctBoxImagenOperador)).BeginInit();
            this.pnlOpciones.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnConfiguracion)).BeginInit();
            this.pnlOperadoresEmpresa.SuspendLayout();
            this.PanelChats.SuspendLayout();
            this.SuspendLayout();
            // 
            // colFechaUltimoMensaje
            // 
            this.colFechaUltimoMensaje.Caption = "colFechaUltimoMensaje";
            this.colFechaUltimoMensaje.DisplayFormat.FormatString = "d";
            this.colFechaUltimoMensaje.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colFechaUltimoMensaje.FieldName = "FechaUltimoMensaje";
            this.colFechaUltimoMensaje.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DateRange;
            this.colFechaUltimoMensaje.Name = "colFechaUltimoMensaje";
            this.colFechaUltimoMensaje.Visible = true;
            this.colFechaUltimoMensaje.VisibleIndex = 0;
            // 
            // colUltimoMensaje
            // 
            this.colUltimoMensaje.Caption = "colUltimoMensaje";
            this.colUltimoMensaje.FieldName = "TextoUltimoMensaje";
            this.colUltimoMensaje.Name = "colUltimoMensaje";
            this.colUltimoMensaje.Visible = true;
            this.colUltimoMensaje.VisibleIndex = 2;
            // 
            // colNombreConversacion
            // 
            this.colNombreConversacion.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.colNombreConversacion.AppearanceCell.Options.UseFont = true;
            this.colNombreConversacion.Caption = "colNombreConversacion";
            this.colNombreConversacion.FieldName = "Nombre";
            this.colNombreConversacion.Name = "colNombreConversacion";
            this.colNombreConversacion.Visible = true;
            this.colNombreConversacion.VisibleIndex = 1;
            // 
            // ColImagen
            // 
            this.ColImagen.Caption = "ColImagen";
            this.ColImagen.FieldName = "ImagenConversacion";
            this.ColImagen.Name = "ColImagen";
            this.ColImagen.Visible = true;
            this.ColImagen.VisibleIndex = 3;
            // 
            // colFormatFecha
            // 
            this.colFormatFecha.Caption = "colFormatFecha";
            this.colFormatFecha.FieldName = "FormatFechaUltimoMensaje";
            this.colFormatFecha.Name = "colFormatFecha";
            this.colFormatFecha.Visible = true;
            this.colFormatFecha.VisibleIndex = 4;
            // 
            // panelUsuarios
            // 
            this.panelUsuarios.BackColor = System.Drawing.Color.White;
            this.panelUsuarios.BorderColor = System.Drawing.Color.Empty;
            this.panelUsuarios.Controls.Add(this.pnlChats);
            this.panelUsuarios.Controls.Add(this.pnlOperadoresEmpresa);
            this.panelUsuarios.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelUsuarios.Location = new System.Drawing.Point(10, 10);
            this.panelUsuarios.Name = "panelUsuarios";
            this.panelUsuarios.Size = new System.Drawing.Size(303, 541);
            this.panelUsuarios.TabIndex = 0;
            // 
            // pnlChats
            // 
            this.pnlChats.BorderColor = System.Drawing.Color.Empty;
            this.pnlChats.Controls.Add(this.gridChats);
            this.pnlChats.Controls.Add(this.pnlOpcionesChat);
            this.pnlChats.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlChats.Location = new System.Drawing.Point(0, 0);
            this.pnlChats.Name = "pnlChats";
            this.pnlChats.Size = new System.Drawing.Size(303, 541);
            this.pnlChats.TabIndex = 4;
            // 
            // gridChats
            // 
            this.gridChats.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // gridChats.EmbeddedNavigator
            // 
            this.gridChats.EmbeddedNavigator.Appearance.BackColor = System.Drawing.Color.White;
            this.gridChats.EmbeddedNavigator.Appearance.Options.UseBackColor = true;
            this.gridChats.Location = new System.Drawing.Point(0, 64);
            this.gridChats.LookAndFeel.UseDefaultLookAndFeel = false;
            this.gridChats.MainView = this.viewChatFormat;
            this.gridChats.Name = "gridChats";
            this.gridChats.Size = new System.Drawing.Size(303, 477);
            this.gridChats.TabIndex = 1;
            this.gridChats.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewChatFormat});
            this.gridChats.Load += new System.EventHandler(this.gridControl1_Load);
            // 
            // viewChatFormat
            // 
            this.viewChatFormat.Appearance.GroupText.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.viewChatFormat.Appearance.GroupText.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(124)))), ((int)(((byte)(50)))));
            this.viewChatFormat.Appearance.GroupText.Options.UseFont = true;
            this.viewChatFormat.Appearance.GroupText.Options.UseForeColor = true;
            this.viewChatFormat.Appearance.ItemNormal.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.viewChatFormat.Appearance.ItemNormal.Options.UseFont = true;
            this.viewChatFormat.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colFechaUltimoMensaje,
            this.colNombreConversacion,
            this.colUltimoMensaje,
            this.ColImagen,
            this.colFormatFecha});
            this.viewChatFormat.ColumnSet.GroupColumn = this.colFechaUltimoMensaje;
            this.viewChatFormat.ContextButtonOptions.Indent = 6;
            this.viewChatFormat.ContextButtonOptions.TopPanelPadding = new System.Windows.Forms.Padding(5, 10, 20, 5);
            this.viewChatFormat.FocusBorderColor = System.Drawing.Color.Transparent;
            this.viewChatFormat.GridControl = this.gridChats;
            this.viewChatFormat.Name = "viewChatFormat";
            this.viewChatFormat.OptionsBehavior.AllowSmoothScrolling = true;
            this.viewChatFormat.OptionsFind.AlwaysVisible = true;
            this.viewChatFormat.OptionsFind.FindMode = DevExpress.XtraEditors.FindMode.Always;
            this.viewChatFormat.OptionsFind.ShowClearButton = false;
            this.viewChatFormat.OptionsFind.ShowCloseButton = false;
            this.viewChatFormat.OptionsFind.ShowFindButton = false;
            this.viewChatFormat.OptionsTiles.AllowItemHover = true;
            this.viewChatFormat.OptionsTiles.AllowPressAnimation = false;
            this.viewChatFormat.OptionsTiles.GroupTextPadding = new System.Windows.Forms.Padding(25, 8, 12, 8);
            this.viewChatFormat.OptionsTiles.HighlightFocusedTileStyle = DevExpress.XtraGrid.Views.Tile.HighlightFocusedTileStyle.Item;
            this.viewChatFormat.OptionsTiles.IndentBetweenGroups = 6;
            this.viewChatFormat.OptionsTiles.IndentBetweenItems = 0;
            this.viewChatFormat.OptionsTiles.ItemPadding = new System.Windows.Forms.Padding(3);
            this.viewChatFormat.OptionsTiles.ItemSize = new System.Drawing.Size(320, 60);
            this.viewChatFormat.OptionsTiles.LayoutMode = DevExpress.XtraGrid.Views.Tile.TileViewLayoutMode.List;
            this.viewChatFormat.OptionsTiles.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.viewChatFormat.OptionsTiles.Padding = new System.Windows.Forms.Padding(0);
            this.viewChatFormat.OptionsTiles.RowCount = 0;
            this.viewChatFormat.OptionsTiles.ScrollMode = DevExpress.XtraEditors.TileControlScrollMode.ScrollButtonsAndScrollBar;
            this.viewChatFormat.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colFechaUltimoMensaje, DevExpress.Data.ColumnSortOrder.Descending)});
            // 
            // itemTemplate3
            // 
            tableColumnDefinition17.Length.Type = DevExpress.XtraEditors.TableLayout.TableDefinitionLengthType.Absolute;
            tableColumnDefinition17.Length.Value = 28D;
            tableColumnDefinition18.Length.Value = 214D;
            itemTemplate3.Columns.Add(tableColumnDefinition17);
            itemTemplate3.Columns.Add(tableColumnDefinition18);
            colFechaUltimoMensaje2.Appearance.Normal.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            colFechaUltimoMensaje2.Appearance.Normal.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(154)))), ((int)(((byte)(154)))));
            colFechaUltimoMensaje2.Appearance.Normal.Options.UseFont = true;
            colFechaUltimoMensaje2.Appearance.Normal.Options.UseForeColor = true;
            colFechaUltimoMensaje2.Appearance.Normal.Options.UseTextOptions = true;
            colFechaUltimoMensaje2.Appearance.Normal.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            colFechaUltimoMensaje2.Column = this.colFechaUltimoMensaje;
            colFechaUltimoMensaje2.ColumnIndex = 1;
            colFechaUltimoMensaje2.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleCenter;
            colFechaUltimoMensaje2.RowIndex = 2;
            colFechaUltimoMensaje2.Text = "colFechaUltimoMensaje";
            colFechaUltimoMensaje2.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleLeft;
            colUltimoMensaje2.Appearance.Normal.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            colUltimoMensaje2.Appearance.Normal.Options.UseFont = true;
            colUltimoMensaje2.Appearance.Normal.Options.UseTextOptions = true;
            colUltimoMensaje2.Appearance.Normal.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            colUltimoMensaje2.Column = this.colUltimoMensaje;
            colUltimoMensaje2.ColumnIndex = 1;
            colUltimoMensaje2.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleCenter;
            colUltimoMensaje2.RowIndex = 1;
            colUltimoMensaje2.Text = "colUltimoMensaje";
            colUltimoMensaje2.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleLeft;
            colNombreConversacion2.Appearance.Normal.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            colNombreConversacion2.Appearance.Normal.Options.UseFont = true;
            colNombreConversacion2.Appearance.Normal.Options.UseTextOptions = true;
            colNombreConversacion2.Appearance.Normal.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            colNombreConversacion2.Column = this.colNombreConversacion;
            colNombreConversacion2.ColumnIndex = 1;
            colNombreConversacion2.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleCenter;
            colNombreConversacion2.Text = "colNombreConversacion";
            colNombreConversacion2.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleLeft;
            readElement2.Column = this.ColImagen;
            readElement2.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleCenter;
            readElement2.Name = "readElement";
            readElement2.RowIndex = 1;
            readElement2.StretchVertical = true;
            readElement2.Text = "ColImagen";
            readElement2.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleLeft;
            readElement2.TextVisible = false;
            readElement2.Width = 3;
            itemTemplate3.Elements.Add(colFechaUltimoMensaje2);
            itemTemplate3.Elements.Add(colUltimoMensaje2);
            itemTemplate3.Elements.Add(colNombreConversacion2);
            itemTemplate3.Elements.Add(readElement2);
            itemTemplate3.Name = "smallsize";
            itemTemplate3.Rows.Add(tableRowDefinition17);
            itemTemplate3.Rows.Add(tableRowDefinition18);
            itemTemplate3.Rows.Add(tableRowDefinition20);
            tableSpan29.RowSpan = 3;
            itemTemplate3.Spans.Add(tableSpan29);
            this.viewChatFormat.Templates.Add(itemTemplate3);
            // 
            // TileColumns
            // 
            tableColumnDefinition19.Length.Type = DevExpress.XtraEditors.TableLayout.TableDefinitionLengthType.Absolute;
            tableColumnDefinition19.Length.Value = 54D;
            tableColumnDefinition20.Length.Value = 97D;
            tableColumnDefinition21.Length.Value = 93D;
            tableColumnDefinition22.Length.Type = DevExpress.XtraEditors.TableLayout.TableDefinitionLengthType.Absolute;
            tableColumnDefinition22.Length.Value = 2D;
            tableColumnDefinition23.Length.Type = DevExpress.XtraEditors.TableLayout.TableDefinitionLengthType.Absolute;
            tableColumnDefinition23.Length.Value = 68D;
            tableColumnDefinition23.PaddingRight = 8;
            this.viewChatFormat.TileColumns.Add(tableColumnDefinition19);
            this.viewChatFormat.TileColumns.Add(tableColumnDefinition20);
            this.viewChatFormat.TileColumns.Add(tableColumnDefinition21);
            this.viewChatFormat.TileColumns.Add(tableColumnDefinition22);
            this.viewChatFormat.TileColumns.Add(tableColumnDefinition23);
            // 
            // TileRows
            // 
            tableRowDefinition21.Length.Value = 32D;
            tableRowDefinition22.Length.Value = 22D;
            this.viewChatFormat.TileRows.Add(tableRowDefinition21);
            this.viewChatFormat.TileRows.Add(tableRowDefinition22);
            // 
            // TileSpans
            // 
            tableSpan30.RowSpan = 2;
            tableSpan31.ColumnIndex = 1;
            tableSpan31.ColumnSpan = 3;
            tableSpan32.ColumnIndex = 1;
            tableSpan32.ColumnSpan = 4;
            tableSpan32.RowIndex = 1;
            this.viewChatFormat.TileSpans.Add(tableSpan30);
            this.viewChatFormat.TileSpans.Add(tableSpan31);
            this.viewChatFormat.TileSpans.Add(tableSpan32);
            // 
            // TileTemplate
            // 
            tileViewItemElement2.Appearance.Normal.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            tileViewItemElement2.Appearance.Normal.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(154)))), ((int)(((byte)(154)))));
            tileViewItemElement2.Appearance.Normal.Options.UseFont = true;
            tileViewItemElement2.Appearance.Normal.Options.UseForeColor = true;
            tileViewItemElement2.Appearance.Normal.Options.UseTextOptions = true;
            tileViewItemElement2.Appearance.Normal.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            tileViewItemElement2.Column = this.colUltimoMensaje;
            tileViewItemElement2.ColumnIndex = 2;
            tileViewItemElement2.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleCenter;
            tileViewItemElement2.RowIndex = 1;
            tileViewItemElement2.Text = "colUltimoMensaje";
            tileViewItemElement2.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleLeft;
            tileViewItemElement2.TextLocation = new System.Drawing.Point(5, -2);
            colNombreConversacion3.Appearance.Normal.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            colNombreConversacion3.Appearance.Normal.Options.UseFont = true;
            colNombreConversacion3.Appearance.Normal.Options.UseTextOptions = true;
            colNombreConversacion3.Appearance.Normal.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            colNombreConversacion3.Column = this.colNombreConversacion;
            colNombreConversacion3.ColumnIndex = 2;
            colNombreConversacion3.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleCenter;
            colNombreConversacion3.Text = "colNombreConversacion";
            colNombreConversacion3.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleLeft;
            colNombreConversacion3.TextLocation = new System.Drawing.Point(5, 3);
            readElement3.Column = this.ColImagen;
            readElement3.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleCenter;
            readElement3.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.Squeeze;
            readElement3.ImageOptions.ImageSize = new System.Drawing.Size(45, 45);
            readElement3.Name = "readElement";
            readElement3.RowIndex = 1;
            readElement3.StretchVertical = true;
            readElement3.Text = "ColImagen";
            readElement3.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleLeft;
            readElement3.TextVisible = false;
            readElement3.Width = 3;
            colFormatFecha3.Column = this.colFormatFecha;
            colFormatFecha3.ColumnIndex = 4;
            colFormatFecha3.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleCenter;
            colFormatFecha3.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.StretchVertical;
            colFormatFecha3.Text = "colFormatFecha";
            colFormatFecha3.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleRight;
            colFormatFecha3.TextLocation = new System.Drawing.Point(0, 2);
            this.viewChatFormat.TileTemplate.Add(tileViewItemElement2);
            this.viewChatFormat.TileTemplate.Add(colNombreConversacion3);
            this.viewChatFormat.TileTemplate.Add(readElement3);
            this.viewChatFormat.TileTemplate.Add(colFormatFecha3);
            this.viewChatFormat.ItemClick += new DevExpress.XtraGrid.Views.Tile.TileViewItemClickEventHandler(this.viewChatFormat_ItemClick);
            // 
            // pnlOpcionesChat
            // 
            this.pnlOpcionesChat.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.pnlOpcionesChat.Controls.Add(this.pctBoxImagenOperador);
            this.pnlOpcionesChat.Controls.Add(this.pnlOpciones);
            this.pnlOpcionesChat.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlOpcionesChat.Location = new System.Drawing.Point(0, 0);
            this.pnlOpcionesChat.Name = "pnlOpcionesChat";
            this.pnlOpcionesChat.Size = new System.Drawing.Size(303, 64);
            this.pnlOpcionesChat.TabIndex = 3;
            // 
            // pctBoxImagenOperador
            // 
            this.pctBoxImagenOperador.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pctBoxImagenOperador.Location = new System.Drawing.Point(3, 4);
            this.pctBoxImagenOperador.Name = "pctBoxImagenOperador";
            this.pctBoxImagenOperador.Size = new System.Drawing.Size(50, 50);
            this.pctBoxImagenOperador.TabIndex = 3;
            this.pctBoxImagenOperador.TabStop = false;
            // 
            // pnlOpciones
            // 
            this.pnlOpciones.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlOpciones.AutoSize = true;
            this.pnlOpciones.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlOpciones.Controls.Add(this.btnConfiguracion);
            this.pnlOpciones.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.pnlOpciones.Location = new System.Drawing.Point(252, 3);
            this.pnlOpciones.Margin = new System.Windows.Forms.Padding(0);
            this.pnlOpciones.Name = "pnlOpciones";
            this.pnlOpciones.Padding = new System.Windows.Forms.Padding(0, 0, 6, 0);
            this.pnlOpciones.Size = new System.Drawing.Size(36, 32);
            this.pnlOpciones.TabIndex = 2;
            // 
            // btnConfiguracion
            // 
            this.btnConfiguracion.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnConfiguracion.Image = global::Comun.Properties.Resources.ChatNuevoMensaje;
            this.btnConfiguracion.Location = new System.Drawing.Point(6, 6);
            this.btnConfiguracion.Margin = new System.Windows.Forms.Padding(6, 6, 0, 2);
            this.btnConfiguracion.Name = "btnConfiguracion";
            this.btnConfiguracion.Size = new System.Drawing.Size(24, 24);
            this.btnConfiguracion.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.btnConfiguracion.TabIndex = 8;
            this.btnConfiguracion.TabStop = false;
            this.btnConfiguracion.Click += new System.EventHandler(this.btnConfiguracion_Click);
            // 
            // pnlOperadoresEmpresa
            // 
            this.pnlOperadoresEmpresa.BorderColor = System.Drawing.Color.Empty;
            this.pnlOperadoresEmpresa.Controls.Add(this.pnlSeleccionarOperador);
            this.pnlOperadoresEmpresa.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOperadoresEmpresa.Location = new System.Drawing.Point(0, 0);
            this.pnlOperadoresEmpresa.Name = "pnlOperadoresEmpresa";
            this.pnlOperadoresEmpresa.Size = new System.Drawing.Size(303, 541);
            this.pnlOperadoresEmpresa.TabIndex = 2;
            // 
            // pnlSeleccionarOperador
            // 
            this.pnlSeleccionarOperador.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSeleccionarOperador.Location = new System.Drawing.Point(0, 0);
            this.pnlSeleccionarOperador.Name = "pnlSeleccionarOperador";
            this.pnlSeleccionarOperador.OperadorSeleccionado = null;
            this.pnlSeleccionarOperador.Size = new System.Drawing.Size(303, 541);
            this.pnlSeleccionarOperador.TabIndex = 0;
            this.pnlSeleccionarOperador.OnSeleccionarOperador += new Comun.BrimeTia.UserControls.pnlSeleccionarOperadorChat.SeleccionarOperadorChatEventHandler(this.pnlSeleccionarOperador_OnSeleccionarOperador);
            this.pnlSeleccionarOperador.CerrarVentana += new Comun.BrimeTia.UserControls.pnlSeleccionarOperadorChat.CerrarVentanaChatHandler(this.pnlSeleccionarOperador_CerrarVentana);
            // 
            // PanelChats
            // 
            this.PanelChats.BorderColor = System.Drawing.Color.Empty;
            this.PanelChats.Controls.Add(this.pnlChat);
            this.PanelChats.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelChats.Location = new System.Drawing.Point(313, 10);
            this.PanelChats.Name = "PanelChats";
            this.PanelChats.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.PanelChats.Size = new System.Drawing.Size(461, 541);
            this.PanelChats.TabIndex = 1;
            // 
            // pnlChat
            // 
            this.pnlChat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlChat.Location = new System.Drawing.Point(2, 0);
            this.pnlChat.Name = "pnlChat";
            this.pnlChat.Size = new System.Drawing.Size(459, 541);
            this.pnlChat.TabIndex = 0;
            // 
            // alertControl
            // 
            this.alertControl.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.alertControl.AppearanceCaption.FontStyleDelta = System.Drawing.FontStyle.Bold;
            this.alertControl.AppearanceCaption.Options.UseFont = true;
            this.alertControl.AppearanceCaption.Options.UseTextOptions = true;
            this.alertControl.AppearanceCaption.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.alertControl.AutoFormDelay = 5000;
            this.alertControl.AutoHeight = true;
            this.alertControl.FormMaxCount = 6;
            this.alertControl.FormShowingEffect = DevExpress.XtraBars.Alerter.AlertFormShowingEffect.MoveVertical;
            this.alertControl.LookAndFeel.SkinName = "The Bezier";
            this.alertControl.LookAndFeel.UseDefaultLookAndFeel = false;
            this.alertControl.ShowPinButton = false;
            this.alertControl.AlertClick += new DevExpress.XtraBars.Alerter.AlertClickEventHandler(this.alertControl_AlertClick);
            // 
            // tmrOffline
            // 
            this.tmrOffline.Enabled = true;
            this.tmrOffline.Interval = 30000;
            this.tmrOffline.Tick += new System.EventHandler(this.tmrOffline_Tick);
            // 
            // frmPrincipal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.Controls.Add(this.PanelChats);
            this.Controls.Add(this.panelUsuarios);
            this.Estilo = Controles.IxraLix.LorreVik.EEstilo.Borde_Titulo;
            this.MinimumSize = new System.Drawing.Size(600, 400);
            this.Name = "frmPrincipal";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "BrimeTia";
            this.Load += new System.EventHandler(this.frmPrincipal_Load);
            this.panelUsuarios.ResumeLayout(false);
            this.pnlChats.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridChats)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewChatFormat)).EndInit();
            this.pnlOpcionesChat.ResumeLayout(false);
            this.pnlOpcionesChat.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctBoxImagenOperador)).EndInit();
            this.pnlOpciones.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnConfiguracion)).EndInit();
            this.pnlOperadoresEmpresa.ResumeLayout(false);
            this.PanelChats.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Controles.IxraLix.MNPanel panelUsuarios;
        private Controles.IxraLix.MNPanel PanelChats;
        private DevExpress.XtraGrid.GridControl gridChats;
        private DevExpress.XtraGrid.Views.Tile.TileView viewChatFormat;
        private System.Windows.Forms.Panel pnlOpcionesChat;
        private DevExpress.XtraBars.Alerter.AlertControl alertControl;
        private System.Windows.Forms.FlowLayoutPanel pnlOpciones;
        private System.Windows.Forms.PictureBox btnConfiguracion;
        private BrimeTia.UserControls.ControlChats pnlChat;
        private System.Windows.Forms.PictureBox pctBoxImagenOperador;
        private Controles.IxraLix.MNPanel pnlChats;
        private Controles.IxraLix.MNPanel pnlOperadoresEmpresa;
        private BrimeTia.UserControls.pnlSeleccionarOperadorChat pnlSeleccionarOperador;
    }
}
