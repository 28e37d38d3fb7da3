namespace Comun.Oportunidades
{
    partial class ctlDatosActualizacion
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.XtraGrid.GridLevelNode gridLevelNode2 = new DevExpress.XtraGrid.GridLevelNode();
            this.gridDatos = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnFecha = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnTipo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnEmpresa = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnbasesdedatos = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnExpedientes = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnHistorial = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnCorreos = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnadjuntos = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumneventos = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnprevcobros = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnfacturas = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumndiario = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnhistorialtr = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnhistorialch = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnattcliente = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnfirmaElectronica = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnmnAccept = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnrpa = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnemailer = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnpresupuestos = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumncuadroMando = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnformulariosWeb = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnusuariosactivos = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnhorasuso = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnreservaOnline = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnvaloraciones = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnrecordatorios = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumncompras = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnhistoriallopd = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnvencimientos = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnlexnet = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnrecobros = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnodontograma = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnhistoriaClinica = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnaccesosweb = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnbonos = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnbonificada = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnoportunidades = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnobligaciones = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnhistorialtiposeg = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumndocpersonalizada = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumndocseparada = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnhistorialTipoClase = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gridDatos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // gridDatos
            // 
            this.gridDatos.Dock = System.Windows.Forms.DockStyle.Fill;
            gridLevelNode2.RelationName = "Level1";
            this.gridDatos.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode2});
            this.gridDatos.Location = new System.Drawing.Point(0, 0);
            this.gridDatos.MainView = this.gridView1;
            this.gridDatos.Name = "gridDatos";
            this.gridDatos.Size = new System.Drawing.Size(594, 340);
            this.gridDatos.TabIndex = 151;
            this.gridDatos.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Appearance.GroupFooter.BackColor = System.Drawing.Color.Transparent;
            this.gridView1.Appearance.GroupFooter.BackColor2 = System.Drawing.Color.Transparent;
            this.gridView1.Appearance.GroupFooter.BorderColor = System.Drawing.Color.Transparent;
            this.gridView1.Appearance.GroupFooter.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.gridView1.Appearance.GroupFooter.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.gridView1.Appearance.GroupFooter.Options.UseBackColor = true;
            this.gridView1.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.gridView1.Appearance.GroupFooter.Options.UseFont = true;
            this.gridView1.Appearance.GroupFooter.Options.UseForeColor = true;
            this.gridView1.Appearance.GroupFooter.Options.UseImage = true;
            this.gridView1.Appearance.GroupFooter.Options.UseTextOptions = true;
            this.gridView1.Appearance.GroupRow.BackColor = System.Drawing.Color.Transparent;
            this.gridView1.Appearance.GroupRow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gridView1.Appearance.GroupRow.ForeColor = System.Drawing.Color.Black;
            this.gridView1.Appearance.GroupRow.Options.UseBackColor = true;
            this.gridView1.Appearance.GroupRow.Options.UseFont = true;
            this.gridView1.Appearance.GroupRow.Options.UseForeColor = true;
            this.gridView1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnFecha,
            this.gridColumnTipo,
            this.gridColumnEmpresa,
            this.gridColumnbasesdedatos,
            this.gridColumnExpedientes,
            this.gridColumnHistorial,
            this.gridColumnCorreos,
            this.gridColumnadjuntos,
            this.gridColumneventos,
            this.gridColumnprevcobros,
            this.gridColumnfacturas,
            this.gridColumndiario,
            this.gridColumnhistorialtr,
            this.gridColumnhistorialch,
            this.gridColumnattcliente,
            this.gridColumnfirmaElectronica,
            this.gridColumnmnAccept,
            this.gridColumnrpa,
            this.gridColumnemailer,
            this.gridColumnpresupuestos,
            this.gridColumncuadroMando,
            this.gridColumnformulariosWeb,
            this.gridColumnreservaOnline,
            this.gridColumnvaloraciones,
            this.gridColumnrecordatorios,
            this.gridColumncompras,
            this.gridColumnhistoriallopd,
            this.gridColumnvencimientos,
            this.gridColumnlexnet,
            this.gridColumnrecobros,
            this.gridColumnodontograma,
            this.gridColumnhistoriaClinica,
            this.gridColumnbonos,
            this.gridColumnhistorialtiposeg,
            this.gridColumnbonificada,
            this.gridColumnobligaciones,
            this.gridColumnaccesosweb,
            this.gridColumnusuariosactivos,
            this.gridColumnhorasuso,
            this.gridColumndocpersonalizada,
            this.gridColumndocseparada,
            this.gridColumnoportunidades,
            this.gridColumnhistorialTipoClase});
            this.gridView1.FixedLineWidth = 1;
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView1.GridControl = this.gridDatos;
            this.gridView1.GroupCount = 1;
            this.gridView1.GroupFormat = "[#image]{1} {2}";
            this.gridView1.GroupRowHeight = 25;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AutoExpandAllGroups = true;
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsBehavior.ReadOnly = true;
            this.gridView1.OptionsBehavior.SummariesIgnoreNullValues = true;
            this.gridView1.OptionsDetail.SmartDetailHeight = true;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridView1.OptionsSelection.UseIndicatorForSelection = false;
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            this.gridView1.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.VisibleAlways;
            this.gridView1.OptionsView.ShowChildrenInGroupPanel = true;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsView.ShowIndicator = false;
            this.gridView1.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
            this.gridView1.PaintStyleName = "Skin";
            this.gridView1.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumnFecha, DevExpress.Data.ColumnSortOrder.Descending)});
            // 
            // gridColumnFecha
            // 
            this.gridColumnFecha.CustomizationCaption = "Fecha";
            this.gridColumnFecha.DisplayFormat.FormatString = "d";
            this.gridColumnFecha.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.gridColumnFecha.FieldName = "campofecha1";
            this.gridColumnFecha.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.gridColumnFecha.Name = "gridColumnFecha";
            this.gridColumnFecha.OptionsColumn.ShowCaption = false;
            this.gridColumnFecha.Visible = true;
            this.gridColumnFecha.VisibleIndex = 0;
            // 
            // gridColumnTipo
            // 
            this.gridColumnTipo.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnTipo.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnTipo.Caption = "Tipo";
            this.gridColumnTipo.FieldName = "tipoactu";
            this.gridColumnTipo.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.gridColumnTipo.Name = "gridColumnTipo";
            this.gridColumnTipo.Visible = true;
            this.gridColumnTipo.VisibleIndex = 0;
            this.gridColumnTipo.Width = 150;
            // 
            // gridColumnEmpresa
            // 
            this.gridColumnEmpresa.Caption = "N. Empresas";
            this.gridColumnEmpresa.FieldName = "empresa";
            this.gridColumnEmpresa.Name = "gridColumnEmpresa";
            this.gridColumnEmpresa.Visible = true;
            this.gridColumnEmpresa.VisibleIndex = 1;
            // 
            // gridColumnbasesdedatos
            // 
            this.gridColumnbasesdedatos.Caption = "Bases de Datos";
            this.gridColumnbasesdedatos.FieldName = "basesdedatos";
            this.gridColumnbasesdedatos.Name = "gridColumnbasesdedatos";
            this.gridColumnbasesdedatos.Visible = true;
            this.gridColumnbasesdedatos.VisibleIndex = 2;
            this.gridColumnbasesdedatos.Width = 93;
            // 
            // gridColumnExpedientes
            // 
            this.gridColumnExpedientes.Caption = "N. Expedientes";
            this.gridColumnExpedientes.FieldName = "expedientes";
            this.gridColumnExpedientes.Name = "gridColumnExpedientes";
            this.gridColumnExpedientes.Visible = true;
            this.gridColumnExpedientes.VisibleIndex = 3;
            this.gridColumnExpedientes.Width = 84;
            // 
            // gridColumnHistorial
            // 
            this.gridColumnHistorial.Caption = "N. Historial";
            this.gridColumnHistorial.FieldName = "historial";
            this.gridColumnHistorial.Name = "gridColumnHistorial";
            this.gridColumnHistorial.Visible = true;
            this.gridColumnHistorial.VisibleIndex = 4;
            // 
            // gridColumnCorreos
            // 
            this.gridColumnCorreos.Caption = "N. Correos";
            this.gridColumnCorreos.FieldName = "Correos";
            this.gridColumnCorreos.Name = "gridColumnCorreos";
            this.gridColumnCorreos.Visible = true;
            this.gridColumnCorreos.VisibleIndex = 5;
            // 
            // gridColumnadjuntos
            // 
            this.gridColumnadjuntos.Caption = "Adjuntos";
            this.gridColumnadjuntos.FieldName = "adjuntos";
            this.gridColumnadjuntos.Name = "gridColumnadjuntos";
            this.gridColumnadjuntos.Visible = true;
            this.gridColumnadjuntos.VisibleIndex = 6;
            // 
            // gridColumneventos
            // 
            this.gridColumneventos.Caption = "N. Agenda";
            this.gridColumneventos.FieldName = "eventos";
            this.gridColumneventos.Name = "gridColumneventos";
            this.gridColumneventos.Visible = true;
            this.gridColumneventos.VisibleIndex = 7;
            // 
            // gridColumnprevcobros
            // 
            this.gridColumnprevcobros.Caption = "N. Cobros";
            this.gridColumnprevcobros.FieldName = "prevcobros";
            this.gridColumnprevcobros.Name = "gridColumnprevcobros";
            this.gridColumnprevcobros.Visible = true;
            this.gridColumnprevcobros.VisibleIndex = 8;
            // 
            // gridColumnfacturas
            // 
            this.gridColumnfacturas.Caption = "N. Facturas";
            this.gridColumnfacturas.FieldName = "facturas";
            this.gridColumnfacturas.Name = "gridColumnfacturas";
            this.gridColumnfacturas.Visible = true;
            this.gridColumnfacturas.VisibleIndex = 9;
            // 
            // gridColumndiario
            // 
            this.gridColumndiario.Caption = "Asientos Diario";
            this.gridColumndiario.FieldName = "diario";
            this.gridColumndiario.Name = "gridColumndiario";
            this.gridColumndiario.Visible = true;
            this.gridColumndiario.VisibleIndex = 10;
            this.gridColumndiario.Width = 100;
            // 
            // gridColumnhistorialtr
            // 
            this.gridColumnhistorialtr.Caption = "Historial TR";
            this.gridColumnhistorialtr.FieldName = "historialtr";
            this.gridColumnhistorialtr.Name = "gridColumnhistorialtr";
            this.gridColumnhistorialtr.Visible = true;
            this.gridColumnhistorialtr.VisibleIndex = 11;
            // 
            // gridColumnhistorialch
            // 
            this.gridColumnhistorialch.Caption = "Control Horario";
            this.gridColumnhistorialch.FieldName = "historialch";
            this.gridColumnhistorialch.Name = "gridColumnhistorialch";
            this.gridColumnhistorialch.Visible = true;
            this.gridColumnhistorialch.VisibleIndex = 12;
            this.gridColumnhistorialch.Width = 100;
            // 
            // gridColumnattcliente
            // 
            this.gridColumnattcliente.Caption = "Tareas/Plazos";
            this.gridColumnattcliente.FieldName = "attcliente";
            this.gridColumnattcliente.Name = "gridColumnattcliente";
            this.gridColumnattcliente.Visible = true;
            this.gridColumnattcliente.VisibleIndex = 13;
            // 
            // gridColumnfirmaElectronica
            // 
            this.gridColumnfirmaElectronica.Caption = "Firma Electrónica";
            this.gridColumnfirmaElectronica.FieldName = "firmaElectronica";
            this.gridColumnfirmaElectronica.Name = "gridColumnfirmaElectronica";
            this.gridColumnfirmaElectronica.Visible = true;
            this.gridColumnfirmaElectronica.VisibleIndex = 14;
            this.gridColumnfirmaElectronica.Width = 100;
            // 
            // gridColumnmnAccept
            // 
            this.gridColumnmnAccept.Caption = "N. MN Accept";
            this.gridColumnmnAccept.FieldName = "mnAccept";
            this.gridColumnmnAccept.Name = "gridColumnmnAccept";
            this.gridColumnmnAccept.Visible = true;
            this.gridColumnmnAccept.VisibleIndex = 15;
            // 
            // gridColumnrpa
            // 
            this.gridColumnrpa.Caption = "N. RPA";
            this.gridColumnrpa.FieldName = "rpa";
            this.gridColumnrpa.Name = "gridColumnrpa";
            this.gridColumnrpa.Visible = true;
            this.gridColumnrpa.VisibleIndex = 16;
            // 
            // gridColumnemailer
            // 
            this.gridColumnemailer.Caption = "Emailer";
            this.gridColumnemailer.FieldName = "emailer";
            this.gridColumnemailer.Name = "gridColumnemailer";
            this.gridColumnemailer.Visible = true;
            this.gridColumnemailer.VisibleIndex = 17;
            // 
            // gridColumnpresupuestos
            // 
            this.gridColumnpresupuestos.Caption = "CRM-Presupuestos";
            this.gridColumnpresupuestos.FieldName = "presupuestos";
            this.gridColumnpresupuestos.Name = "gridColumnpresupuestos";
            this.gridColumnpresupuestos.Visible = true;
            this.gridColumnpresupuestos.VisibleIndex = 18;
            this.gridColumnpresupuestos.Width = 100;
            // 
            // gridColumncuadroMando
            // 
            this.gridColumncuadroMando.Caption = "Cuadros de Mando";
            this.gridColumncuadroMando.FieldName = "cuadroMando";
            this.gridColumncuadroMando.Name = "gridColumncuadroMando";
            this.gridColumncuadroMando.Visible = true;
            this.gridColumncuadroMando.VisibleIndex = 19;
            this.gridColumncuadroMando.Width = 100;
            // 
            // gridColumnformulariosWeb
            // 
            this.gridColumnformulariosWeb.Caption = "Formularios de Registro Web";
            this.gridColumnformulariosWeb.FieldName = "formulariosWeb";
            this.gridColumnformulariosWeb.Name = "gridColumnformulariosWeb";
            this.gridColumnformulariosWeb.Visible = true;
            this.gridColumnformulariosWeb.VisibleIndex = 20;
            this.gridColumnformulariosWeb.Width = 170;
            // 
            // gridColumnusuariosactivos
            // 
            this.gridColumnusuariosactivos.Caption = "Usuarios Activos";
            this.gridColumnusuariosactivos.FieldName = "usuariosactivos";
            this.gridColumnusuariosactivos.Name = "gridColumnusuariosactivos";
            this.gridColumnusuariosactivos.Visible = true;
            this.gridColumnusuariosactivos.VisibleIndex = 36;
            this.gridColumnusuariosactivos.Width = 100;
            // 
            // gridColumnhorasuso
            // 
            this.gridColumnhorasuso.Caption = "Horas de Uso";
            this.gridColumnhorasuso.FieldName = "horasuso";
            this.gridColumnhorasuso.Name = "gridColumnhorasuso";
            this.gridColumnhorasuso.Visible = true;
            this.gridColumnhorasuso.VisibleIndex = 37;
            // 
            // gridColumnreservaOnline
            // 
            this.gridColumnreservaOnline.Caption = "Reserva Online";
            this.gridColumnreservaOnline.FieldName = "reservaOnline";
            this.gridColumnreservaOnline.Name = "gridColumnreservaOnline";
            this.gridColumnreservaOnline.Visible = true;
            this.gridColumnreservaOnline.VisibleIndex = 21;
            this.gridColumnreservaOnline.Width = 100;
            // 
            // gridColumnvaloraciones
            // 
            this.gridColumnvaloraciones.Caption = "Valoraciones";
            this.gridColumnvaloraciones.FieldName = "valoraciones";
            this.gridColumnvaloraciones.Name = "gridColumnvaloraciones";
            this.gridColumnvaloraciones.Visible = true;
            this.gridColumnvaloraciones.VisibleIndex = 22;
            // 
            // gridColumnrecordatorios
            // 
            this.gridColumnrecordatorios.Caption = "Recordatorios";
            this.gridColumnrecordatorios.FieldName = "recordatorios";
            this.gridColumnrecordatorios.Name = "gridColumnrecordatorios";
            this.gridColumnrecordatorios.Visible = true;
            this.gridColumnrecordatorios.VisibleIndex = 23;
            // 
            // gridColumncompras
            // 
            this.gridColumncompras.Caption = "Compras";
            this.gridColumncompras.FieldName = "compras";
            this.gridColumncompras.Name = "gridColumncompras";
            this.gridColumncompras.Visible = true;
            this.gridColumncompras.VisibleIndex = 24;
            // 
            // gridColumnhistoriallopd
            // 
            this.gridColumnhistoriallopd.Caption = "Historial LOPD";
            this.gridColumnhistoriallopd.FieldName = "historiallopd";
            this.gridColumnhistoriallopd.Name = "gridColumnhistoriallopd";
            this.gridColumnhistoriallopd.Visible = true;
            this.gridColumnhistoriallopd.VisibleIndex = 25;
            // 
            // gridColumnvencimientos
            // 
            this.gridColumnvencimientos.Caption = "Vencimientos";
            this.gridColumnvencimientos.FieldName = "vencimientos";
            this.gridColumnvencimientos.Name = "gridColumnvencimientos";
            this.gridColumnvencimientos.Visible = true;
            this.gridColumnvencimientos.VisibleIndex = 26;
            // 
            // gridColumnlexnet
            // 
            this.gridColumnlexnet.Caption = "LexNet";
            this.gridColumnlexnet.FieldName = "lexnet";
            this.gridColumnlexnet.Name = "gridColumnlexnet";
            this.gridColumnlexnet.Visible = true;
            this.gridColumnlexnet.VisibleIndex = 27;
            // 
            // gridColumnrecobros
            // 
            this.gridColumnrecobros.Caption = "Recobros";
            this.gridColumnrecobros.FieldName = "recobros";
            this.gridColumnrecobros.Name = "gridColumnrecobros";
            this.gridColumnrecobros.Visible = true;
            this.gridColumnrecobros.VisibleIndex = 28;
            // 
            // gridColumnodontograma
            // 
            this.gridColumnodontograma.Caption = "Odontograma";
            this.gridColumnodontograma.FieldName = "odontograma";
            this.gridColumnodontograma.Name = "gridColumnodontograma";
            this.gridColumnodontograma.Visible = true;
            this.gridColumnodontograma.VisibleIndex = 29;
            // 
            // gridColumnhistoriaClinica
            // 
            this.gridColumnhistoriaClinica.Caption = "Historia Clínica";
            this.gridColumnhistoriaClinica.FieldName = "historiaClinica";
            this.gridColumnhistoriaClinica.Name = "gridColumnhistoriaClinica";
            this.gridColumnhistoriaClinica.Visible = true;
            this.gridColumnhistoriaClinica.VisibleIndex = 30;
            this.gridColumnhistoriaClinica.Width = 100;
            // 
            // gridColumnaccesosweb
            // 
            this.gridColumnaccesosweb.Caption = "Accesos Web";
            this.gridColumnaccesosweb.FieldName = "accesosweb";
            this.gridColumnaccesosweb.Name = "gridColumnaccesosweb";
            this.gridColumnaccesosweb.Visible = true;
            this.gridColumnaccesosweb.VisibleIndex = 35;
            // 
            // gridColumnbonos
            // 
            this.gridColumnbonos.Caption = "Bonos";
            this.gridColumnbonos.FieldName = "bonos";
            this.gridColumnbonos.Name = "gridColumnbonos";
            this.gridColumnbonos.Visible = true;
            this.gridColumnbonos.VisibleIndex = 31;
            // 
            // gridColumnbonificada
            // 
            this.gridColumnbonificada.Caption = "Bonificada";
            this.gridColumnbonificada.FieldName = "bonificada";
            this.gridColumnbonificada.Name = "gridColumnbonificada";
            this.gridColumnbonificada.Visible = true;
            this.gridColumnbonificada.VisibleIndex = 33;
            // 
            // gridColumnoportunidades
            // 
            this.gridColumnoportunidades.Caption = "Oportunidades";
            this.gridColumnoportunidades.FieldName = "oportunidades";
            this.gridColumnoportunidades.Name = "gridColumnoportunidades";
            this.gridColumnoportunidades.Visible = true;
            this.gridColumnoportunidades.VisibleIndex = 40;
            this.gridColumnoportunidades.Width = 100;
            // 
            // gridColumnobligaciones
            // 
            this.gridColumnobligaciones.Caption = "Obligaciones";
            this.gridColumnobligaciones.FieldName = "obligaciones";
            this.gridColumnobligaciones.Name = "gridColumnobligaciones";
            this.gridColumnobligaciones.Visible = true;
            this.gridColumnobligaciones.VisibleIndex = 34;
            // 
            // gridColumnhistorialtiposeg
            // 
            this.gridColumnhistorialtiposeg.Caption = "Seguimiento";
            this.gridColumnhistorialtiposeg.FieldName = "historialtiposeg";
            this.gridColumnhistorialtiposeg.Name = "gridColumnhistorialtiposeg";
            this.gridColumnhistorialtiposeg.Visible = true;
            this.gridColumnhistorialtiposeg.VisibleIndex = 32;
            // 
            // gridColumndocpersonalizada
            // 
            this.gridColumndocpersonalizada.Caption = "Documentación Personalizada";
            this.gridColumndocpersonalizada.FieldName = "docpersonalizada";
            this.gridColumndocpersonalizada.Name = "gridColumndocpersonalizada";
            this.gridColumndocpersonalizada.Visible = true;
            this.gridColumndocpersonalizada.VisibleIndex = 38;
            this.gridColumndocpersonalizada.Width = 150;
            // 
            // gridColumndocseparada
            // 
            this.gridColumndocseparada.Caption = "Documentación Separada";
            this.gridColumndocseparada.FieldName = "docseparada";
            this.gridColumndocseparada.Name = "gridColumndocseparada";
            this.gridColumndocseparada.Visible = true;
            this.gridColumndocseparada.VisibleIndex = 39;
            this.gridColumndocseparada.Width = 150;
            // 
            // gridColumnhistorialTipoClase
            // 
            this.gridColumnhistorialTipoClase.Caption = "Historial Tipo Clase";
            this.gridColumnhistorialTipoClase.FieldName = "historialTipoClase";
            this.gridColumnhistorialTipoClase.Name = "gridColumnhistorialTipoClase";
            this.gridColumnhistorialTipoClase.Visible = true;
            this.gridColumnhistorialTipoClase.VisibleIndex = 41;
            this.gridColumnhistorialTipoClase.Width = 100;
            // 
            // ctlDatosActualizacion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridDatos);
            this.Name = "ctlDatosActualizacion";
            this.Size = new System.Drawing.Size(594, 340);
            ((System.ComponentModel.ISupportInitialize)(this.gridDatos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl gridDatos;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnFecha;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnTipo;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnEmpresa;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnHistorial;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnCorreos;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumneventos;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnfacturas;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnExpedientes;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnprevcobros;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumndiario;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnusuariosactivos;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnhorasuso;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnaccesosweb;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnhistorialtr;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnvaloraciones;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnhistoriallopd;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnadjuntos;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnbonos;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnemailer;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnbonificada;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnrecordatorios;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnoportunidades;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnlexnet;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnvencimientos;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnobligaciones;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnattcliente;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnhistorialch;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnhistorialtiposeg;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumndocpersonalizada;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumndocseparada;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnpresupuestos;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnodontograma;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnfirmaElectronica;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnmnAccept;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnrpa;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumncuadroMando;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnformulariosWeb;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnreservaOnline;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnrecobros;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumncompras;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnhistoriaClinica;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnhistorialTipoClase;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnbasesdedatos;
    }
}
