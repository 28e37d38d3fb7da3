namespace Comun.Kanban
{
    partial class KanbanBoard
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
            DevExpress.XtraGrid.Views.Tile.TileViewItemElement tileViewItemElement1 = new DevExpress.XtraGrid.Views.Tile.TileViewItemElement();
            DevExpress.XtraGrid.Views.Tile.TileViewItemElement tileViewItemElement2 = new DevExpress.XtraGrid.Views.Tile.TileViewItemElement();
            DevExpress.XtraGrid.Views.Tile.TileViewItemElement tileViewItemElement3 = new DevExpress.XtraGrid.Views.Tile.TileViewItemElement();
            DevExpress.XtraGrid.Views.Tile.TileViewItemElement tileViewItemElement4 = new DevExpress.XtraGrid.Views.Tile.TileViewItemElement();
            DevExpress.XtraGrid.Views.Tile.TileViewItemElement tileViewItemElement5 = new DevExpress.XtraGrid.Views.Tile.TileViewItemElement();
            DevExpress.XtraGrid.Views.Tile.TileViewItemElement tileViewItemElement6 = new DevExpress.XtraGrid.Views.Tile.TileViewItemElement();
            this.backcolor = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.colTareaOrden = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.colEtapa = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.colTiempoPendiente = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.colFechaFinEstimada = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.colTipoClaseFuente = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.gridKanban = new DevExpress.XtraGrid.GridControl();
            this.kanbanView = new DevExpress.XtraGrid.Views.Tile.TileView();
            this.colUsuario = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.colTiempoDisponible = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.colOrden = new DevExpress.XtraGrid.Columns.TileViewColumn();
            this.pnlCabeceras = new Controles.IxraLix.MNPanel();
            this.pnlGrupos = new Controles.IxraLix.MNPanel();
            ((System.ComponentModel.ISupportInitialize)(this.gridKanban)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kanbanView)).BeginInit();
            this.pnlCabeceras.SuspendLayout();
            this.SuspendLayout();
            // 
            // backcolor
            // 
            this.backcolor.Caption = "backcolor";
            this.backcolor.Name = "backcolor";
            this.backcolor.Visible = true;
            this.backcolor.VisibleIndex = 5;
            // 
            // colTareaOrden
            // 
            this.colTareaOrden.Caption = "Tarea (Orden)";
            this.colTareaOrden.FieldName = "oportunidad";
            this.colTareaOrden.Name = "colTareaOrden";
            this.colTareaOrden.Visible = true;
            this.colTareaOrden.VisibleIndex = 0;
            // 
            // colEtapa
            // 
            this.colEtapa.Caption = "Etapa";
            this.colEtapa.FieldName = "etapa";
            this.colEtapa.Name = "colEtapa";
            this.colEtapa.Visible = true;
            this.colEtapa.VisibleIndex = 2;
            // 
            // colTiempoPendiente
            // 
            this.colTiempoPendiente.Caption = "Tiempo Pendiente";
            this.colTiempoPendiente.FieldName = "tiempopendiente";
            this.colTiempoPendiente.Name = "colTiempoPendiente";
            this.colTiempoPendiente.Visible = true;
            this.colTiempoPendiente.VisibleIndex = 3;
            // 
            // colFechaFinEstimada
            // 
            this.colFechaFinEstimada.Caption = "Fecha Fin Estimada";
            this.colFechaFinEstimada.FieldName = "fechafinprev";
            this.colFechaFinEstimada.Name = "colFechaFinEstimada";
            this.colFechaFinEstimada.Visible = true;
            this.colFechaFinEstimada.VisibleIndex = 4;
            // 
            // colTipoClaseFuente
            // 
            this.colTipoClaseFuente.Caption = "Tipo";
            this.colTipoClaseFuente.Name = "colTipoClaseFuente";
            this.colTipoClaseFuente.Visible = true;
            this.colTipoClaseFuente.VisibleIndex = 1;
            // 
            // gridKanban
            // 
            this.gridKanban.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridKanban.Location = new System.Drawing.Point(0, 123);
            this.gridKanban.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.gridKanban.LookAndFeel.UseDefaultLookAndFeel = false;
            this.gridKanban.MainView = this.kanbanView;
            this.gridKanban.Name = "gridKanban";
            this.gridKanban.Size = new System.Drawing.Size(1024, 645);
            this.gridKanban.TabIndex = 0;
            this.gridKanban.UseDirectXPaint = DevExpress.Utils.DefaultBoolean.False;
            this.gridKanban.UseDisabledStatePainter = false;
            this.gridKanban.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.kanbanView});
            // 
            // kanbanView
            // 
            this.kanbanView.Appearance.EmptySpace.BackColor = System.Drawing.Color.White;
            this.kanbanView.Appearance.EmptySpace.Options.UseBackColor = true;
            this.kanbanView.Appearance.GroupText.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.kanbanView.Appearance.GroupText.ForeColor = System.Drawing.Color.FromArgb(130, 130, 130);
            this.kanbanView.Appearance.GroupText.Options.UseFont = true;
            this.kanbanView.Appearance.GroupText.Options.UseForeColor = true;
            this.kanbanView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colTareaOrden,
            this.colTipoClaseFuente,
            this.colEtapa,
            this.colTiempoPendiente,
            this.colFechaFinEstimada,
            this.backcolor,
            this.colUsuario,
            this.colTiempoDisponible,
            this.colOrden});
            this.kanbanView.ColumnSet.GroupColumn = this.colTiempoDisponible;
            this.kanbanView.GridControl = this.gridKanban;
            this.kanbanView.Name = "kanbanView";
            this.kanbanView.OptionsDragDrop.AllowDrag = true;
            this.kanbanView.OptionsFind.AllowFindPanel = false;
            this.kanbanView.OptionsTiles.GroupTextPadding = new System.Windows.Forms.Padding(0);
            this.kanbanView.OptionsTiles.HorizontalContentAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.kanbanView.OptionsTiles.IndentBetweenGroups = 20;
            this.kanbanView.OptionsTiles.IndentBetweenItems = 3;
            this.kanbanView.OptionsTiles.ItemPadding = new System.Windows.Forms.Padding(1);
            this.kanbanView.OptionsTiles.ItemSize = new System.Drawing.Size(248, 104);
            this.kanbanView.OptionsTiles.LayoutMode = DevExpress.XtraGrid.Views.Tile.TileViewLayoutMode.Kanban;
            this.kanbanView.OptionsTiles.Padding = new System.Windows.Forms.Padding(13);
            this.kanbanView.OptionsTiles.RowCount = 0;
            this.kanbanView.OptionsTiles.ShowGroupText = false;
            this.kanbanView.OptionsTiles.VerticalContentAlignment = DevExpress.Utils.VertAlignment.Top;
            this.kanbanView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colTiempoDisponible, DevExpress.Data.ColumnSortOrder.Ascending)});
            tileViewItemElement1.Column = this.backcolor;
            tileViewItemElement1.StretchVertical = true;
            tileViewItemElement1.Text = "backcolor";
            tileViewItemElement1.Width = 6;
            tileViewItemElement2.Appearance.Normal.Options.UseTextOptions = true;
            tileViewItemElement2.Appearance.Normal.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            tileViewItemElement2.Appearance.Normal.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            tileViewItemElement2.Column = this.colTareaOrden;
            tileViewItemElement2.Text = "colTareaOrden";
            tileViewItemElement2.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.TopLeft;
            tileViewItemElement2.TextLocation = new System.Drawing.Point(10, 5);
            tileViewItemElement2.Width = 225;
            tileViewItemElement3.Appearance.Normal.Options.UseTextOptions = true;
            tileViewItemElement3.Appearance.Normal.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            tileViewItemElement3.Appearance.Normal.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            tileViewItemElement3.Text = "colTipoClaseFuente";
            tileViewItemElement3.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.TopLeft;
            tileViewItemElement3.TextLocation = new System.Drawing.Point(10, 25);
            tileViewItemElement3.Width = 225;
            tileViewItemElement4.Column = this.colEtapa;
            tileViewItemElement4.Text = "colEtapa";
            tileViewItemElement4.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.TopLeft;
            tileViewItemElement4.TextLocation = new System.Drawing.Point(10, 45);
            tileViewItemElement5.Column = this.colTiempoPendiente;
            tileViewItemElement5.Text = "colTiempoPendiente";
            tileViewItemElement5.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.TopLeft;
            tileViewItemElement5.TextLocation = new System.Drawing.Point(10, 65);
            tileViewItemElement6.Column = this.colFechaFinEstimada;
            tileViewItemElement6.Text = "colFechaFinEstimada";
            tileViewItemElement6.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.TopLeft;
            tileViewItemElement6.TextLocation = new System.Drawing.Point(10, 85);
            this.kanbanView.TileTemplate.Add(tileViewItemElement1);
            this.kanbanView.TileTemplate.Add(tileViewItemElement2);
            this.kanbanView.TileTemplate.Add(tileViewItemElement3);
            this.kanbanView.TileTemplate.Add(tileViewItemElement4);
            this.kanbanView.TileTemplate.Add(tileViewItemElement5);
            this.kanbanView.TileTemplate.Add(tileViewItemElement6);
            this.kanbanView.BeforeItemDrag += new DevExpress.XtraGrid.Views.Tile.TileViewBeforeItemDragEventHandler(this.kanbanView_BeforeItemDrag);
            this.kanbanView.ItemDrop += new DevExpress.XtraGrid.Views.Tile.TileViewItemDropEventHandler(this.kanbanView_ItemDrop);
            this.kanbanView.ItemCustomize += new DevExpress.XtraGrid.Views.Tile.TileViewItemCustomizeEventHandler(this.kanbanView_ItemCustomize);
            this.kanbanView.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.kanbanView_CustomColumnDisplayText);
            // 
            // colUsuario
            // 
            this.colUsuario.Caption = "Usuario";
            this.colUsuario.FieldName = "icodusu";
            this.colUsuario.Name = "colUsuario";
            // 
            // colTiempoDisponible
            // 
            this.colTiempoDisponible.Caption = "TiempoDisponible";
            this.colTiempoDisponible.FieldName = "tiempoDisponibleKanban";
            this.colTiempoDisponible.Name = "tiempoDisponibleKanban";
            // 
            // colOrden
            // 
            this.colOrden.Caption = "Orden";
            this.colOrden.FieldName = "ordenprioridad";
            this.colOrden.Name = "colOrden";
            // 
            // pnlCabeceras
            // 
            this.pnlCabeceras.BackColor = System.Drawing.Color.White;
            this.pnlCabeceras.Controls.Add(this.pnlGrupos);
            this.pnlCabeceras.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCabeceras.Location = new System.Drawing.Point(0, 2);
            this.pnlCabeceras.Name = "pnlCabeceras";
            this.pnlCabeceras.OcultarBorde = true;
            this.pnlCabeceras.Padding = new System.Windows.Forms.Padding(0, 20, 0, 0);
            this.pnlCabeceras.Size = new System.Drawing.Size(1024, 121);
            this.pnlCabeceras.TabIndex = 1;
            // 
            // pnlGrupos
            // 
            this.pnlGrupos.BackColor = System.Drawing.Color.White;
            this.pnlGrupos.Location = new System.Drawing.Point(0, 20);
            this.pnlGrupos.Name = "pnlGrupos";
            this.pnlGrupos.OcultarBorde = true;
            this.pnlGrupos.Padding = new System.Windows.Forms.Padding(13, 0, 0, 0);
            this.pnlGrupos.Size = new System.Drawing.Size(0, 90);
            this.pnlGrupos.TabIndex = 0;
            // 
            // KanbanBoard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.Controls.Add(this.gridKanban);
            this.Controls.Add(this.pnlCabeceras);
            this.Name = "KanbanBoard";
            this.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.Size = new System.Drawing.Size(1024, 768);
            ((System.ComponentModel.ISupportInitialize)(this.gridKanban)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kanbanView)).EndInit();
            this.pnlCabeceras.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private DevExpress.XtraGrid.GridControl gridKanban;
        private DevExpress.XtraGrid.Views.Tile.TileView kanbanView;
        private DevExpress.XtraGrid.Columns.TileViewColumn colTareaOrden;
        private DevExpress.XtraGrid.Columns.TileViewColumn colTipoClaseFuente;
        private DevExpress.XtraGrid.Columns.TileViewColumn colEtapa;
        private DevExpress.XtraGrid.Columns.TileViewColumn colTiempoPendiente;
        private DevExpress.XtraGrid.Columns.TileViewColumn colFechaFinEstimada;
        private DevExpress.XtraGrid.Columns.TileViewColumn colUsuario;
        private DevExpress.XtraGrid.Columns.TileViewColumn colTiempoDisponible;
        private DevExpress.XtraGrid.Columns.TileViewColumn backcolor;
        private DevExpress.XtraGrid.Columns.TileViewColumn colOrden;
        private Controles.IxraLix.MNPanel pnlCabeceras;
        private Controles.IxraLix.MNPanel pnlGrupos;
    }
}
