namespace Comun.Seleccion.Empresa
{
    partial class frmModificarEmpresa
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
            this.pnlSuperior = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlMasDatos = new System.Windows.Forms.FlowLayoutPanel();
            this.mnRegimen = new Controles.MNCampo();
            this.mnTitulo = new Controles.MNCampo();
            this.welleToas = new Controles.MNCampo();
            this.pnlContable = new System.Windows.Forms.Panel();
            this.mnDigitosGrupo = new Controles.IxraLix.MNNumEdit();
            this.mnDigitosCuenta = new Controles.IxraLix.MNNumEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.pnlImportacion = new System.Windows.Forms.Panel();
            this.chkJuzgados = new System.Windows.Forms.CheckBox();
            this.chkClieCont = new System.Windows.Forms.CheckBox();
            this.chkAbogados = new System.Windows.Forms.CheckBox();
            this.chkProcus = new System.Windows.Forms.CheckBox();
            this.chkProcedi = new System.Windows.Forms.CheckBox();
            this.chkClientes = new System.Windows.Forms.CheckBox();
            this.chkImportar = new System.Windows.Forms.CheckBox();
            this.cmbEmpresas = new Controles.MNCampo();
            this.pnlDatos = new System.Windows.Forms.FlowLayoutPanel();
            this.mnEmpresa = new Controles.MNCampo();
            this.mnDireccion = new Controles.MNCampo();
            this.mnPoblacion = new Controles.MNCampo();
            this.mnPais = new Controles.MNCampo();
            this.mnCodPostal = new Controles.MNCampo();
            this.mnProvincia = new Controles.MNCampo();
            this.mnNif = new Controles.MNCampo();
            this.mnTelefono = new Controles.MNCampo();
            this.mnFax = new Controles.MNCampo();
            this.mnCorreo = new Controles.MNCampo();
            this.pnlBotones = new System.Windows.Forms.Panel();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlSuperior.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pnlMasDatos.SuspendLayout();
            this.pnlContable.SuspendLayout();
            this.pnlImportacion.SuspendLayout();
            this.pnlDatos.SuspendLayout();
            this.pnlBotones.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlSuperior
            // 
            this.pnlSuperior.Controls.Add(this.panel1);
            this.pnlSuperior.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSuperior.Location = new System.Drawing.Point(0, 0);
            this.pnlSuperior.Name = "pnlSuperior";
            this.pnlSuperior.Size = new System.Drawing.Size(552, 631);
            this.pnlSuperior.TabIndex = 2;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.pnlMasDatos);
            this.panel1.Controls.Add(this.pnlContable);
            this.panel1.Controls.Add(this.pnlImportacion);
            this.panel1.Controls.Add(this.pnlDatos);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(552, 631);
            this.panel1.TabIndex = 0;
            // 
            // pnlMasDatos
            // 
            this.pnlMasDatos.Controls.Add(this.mnRegimen);
            this.pnlMasDatos.Controls.Add(this.mnTitulo);
            this.pnlMasDatos.Controls.Add(this.welleToas);
            this.pnlMasDatos.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMasDatos.Location = new System.Drawing.Point(0, 452);
            this.pnlMasDatos.Name = "pnlMasDatos";
            this.pnlMasDatos.Padding = new System.Windows.Forms.Padding(10, 10, 0, 0);
            this.pnlMasDatos.Size = new System.Drawing.Size(552, 179);
            this.pnlMasDatos.TabIndex = 13;
            // 
            // mnRegimen
            // 
            this.mnRegimen.AutoHideBorder = false;
            this.mnRegimen.BackColor = System.Drawing.SystemColors.Window;
            this.mnRegimen.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnRegimen.ColumnasQueOcupa = 0;
            this.mnRegimen.Etiqueta = "Régimen de Empresa";
            this.mnRegimen.FilasQueOcupa = 0;
            this.mnRegimen.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnRegimen.Location = new System.Drawing.Point(13, 13);
            this.mnRegimen.MaxLength = 0;
            this.mnRegimen.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnRegimen.Name = "mnRegimen";
            this.mnRegimen.Size = new System.Drawing.Size(522, 46);
            this.mnRegimen.SoloLectura = false;
            this.mnRegimen.TabIndex = 0;
            this.mnRegimen.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnRegimen.Valor = "";
            // 
            // mnTitulo
            // 
            this.mnTitulo.AutoHideBorder = false;
            this.mnTitulo.BackColor = System.Drawing.SystemColors.Window;
            this.mnTitulo.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnTitulo.ColumnasQueOcupa = 0;
            this.mnTitulo.Etiqueta = "Título";
            this.mnTitulo.FilasQueOcupa = 0;
            this.mnTitulo.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnTitulo.Location = new System.Drawing.Point(13, 65);
            this.mnTitulo.MaxLength = 0;
            this.mnTitulo.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnTitulo.Name = "mnTitulo";
            this.mnTitulo.Size = new System.Drawing.Size(522, 46);
            this.mnTitulo.SoloLectura = false;
            this.mnTitulo.TabIndex = 1;
            this.mnTitulo.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnTitulo.Valor = "";
            // 
            // welleToas
            // 
            this.welleToas.AutoHideBorder = false;
            this.welleToas.BackColor = System.Drawing.SystemColors.Window;
            this.welleToas.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.welleToas.ColumnasQueOcupa = 0;
            this.welleToas.Etiqueta = "Programas";
            this.welleToas.FilasQueOcupa = 0;
            this.welleToas.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.welleToas.Location = new System.Drawing.Point(13, 117);
            this.welleToas.MaxLength = 0;
            this.welleToas.MinimumSize = new System.Drawing.Size(0, 43);
            this.welleToas.Name = "welleToas";
            this.welleToas.Size = new System.Drawing.Size(522, 46);
            this.welleToas.SoloLectura = false;
            this.welleToas.TabIndex = 2;
            this.welleToas.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.welleToas.Valor = "";
            this.welleToas.Visible = false;
            // 
            // pnlContable
            // 
            this.pnlContable.Controls.Add(this.mnDigitosGrupo);
            this.pnlContable.Controls.Add(this.mnDigitosCuenta);
            this.pnlContable.Controls.Add(this.label1);
            this.pnlContable.Controls.Add(this.label2);
            this.pnlContable.Controls.Add(this.label3);
            this.pnlContable.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlContable.Location = new System.Drawing.Point(0, 339);
            this.pnlContable.Name = "pnlContable";
            this.pnlContable.Size = new System.Drawing.Size(552, 113);
            this.pnlContable.TabIndex = 12;
            // 
            // mnDigitosGrupo
            // 
            this.mnDigitosGrupo.AllowNegativeNumbers = false;
            this.mnDigitosGrupo.AllowNull = true;
            this.mnDigitosGrupo.AllowSpace = false;
            this.mnDigitosGrupo.BorderColor = System.Drawing.Color.Transparent;
            this.mnDigitosGrupo.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.mnDigitosGrupo.DecimalValueNullable = null;
            this.mnDigitosGrupo.DoubleValue = 0D;
            this.mnDigitosGrupo.DoubleValueNullable = null;
            this.mnDigitosGrupo.DValue = 0D;
            this.mnDigitosGrupo.HideBoxBorder = false;
            this.mnDigitosGrupo.IntValue = 0;
            this.mnDigitosGrupo.IntValueNullable = null;
            this.mnDigitosGrupo.Location = new System.Drawing.Point(305, 51);
            this.mnDigitosGrupo.MaxDigitosDecimales = 0;
            this.mnDigitosGrupo.MaxValue = null;
            this.mnDigitosGrupo.MinValue = null;
            this.mnDigitosGrupo.Name = "mnDigitosGrupo";
            this.mnDigitosGrupo.simbolo = null;
            this.mnDigitosGrupo.Size = new System.Drawing.Size(54, 20);
            this.mnDigitosGrupo.SuspendeOnTextChange = false;
            this.mnDigitosGrupo.TabIndex = 13;
            this.mnDigitosGrupo.Leave += new System.EventHandler(this.mnDigitosGrupo_Leave);
            // 
            // mnDigitosCuenta
            // 
            this.mnDigitosCuenta.AllowNegativeNumbers = false;
            this.mnDigitosCuenta.AllowNull = true;
            this.mnDigitosCuenta.AllowSpace = false;
            this.mnDigitosCuenta.BorderColor = System.Drawing.Color.Transparent;
            this.mnDigitosCuenta.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.mnDigitosCuenta.DecimalValueNullable = null;
            this.mnDigitosCuenta.DoubleValue = 0D;
            this.mnDigitosCuenta.DoubleValueNullable = null;
            this.mnDigitosCuenta.DValue = 0D;
            this.mnDigitosCuenta.HideBoxBorder = false;
            this.mnDigitosCuenta.IntValue = 0;
            this.mnDigitosCuenta.IntValueNullable = null;
            this.mnDigitosCuenta.Location = new System.Drawing.Point(305, 17);
            this.mnDigitosCuenta.MaxDigitosDecimales = 0;
            this.mnDigitosCuenta.MaxValue = null;
            this.mnDigitosCuenta.MinValue = null;
            this.mnDigitosCuenta.Name = "mnDigitosCuenta";
            this.mnDigitosCuenta.simbolo = null;
            this.mnDigitosCuenta.Size = new System.Drawing.Size(54, 20);
            this.mnDigitosCuenta.SuspendeOnTextChange = false;
            this.mnDigitosCuenta.TabIndex = 12;
            this.mnDigitosCuenta.Leave += new System.EventHandler(this.mnDigitosCuenta_Leave);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(224, 13);
            this.label1.TabIndex = 9;
            this.label1.Text = "Número de dígitos para las cuentas contables";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(13, 54);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(263, 13);
            this.label2.TabIndex = 10;
            this.label2.Text = "Número de dígitos que forman el grupo de las cuentas";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(13, 88);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(210, 13);
            this.label3.TabIndex = 11;
            this.label3.Text = "Ejemplo de Cuenta Contable: 999-9999999";
            // 
            // pnlImportacion
            // 
            this.pnlImportacion.Controls.Add(this.chkJuzgados);
            this.pnlImportacion.Controls.Add(this.chkClieCont);
            this.pnlImportacion.Controls.Add(this.chkAbogados);
            this.pnlImportacion.Controls.Add(this.chkProcus);
            this.pnlImportacion.Controls.Add(this.chkProcedi);
            this.pnlImportacion.Controls.Add(this.chkClientes);
            this.pnlImportacion.Controls.Add(this.chkImportar);
            this.pnlImportacion.Controls.Add(this.cmbEmpresas);
            this.pnlImportacion.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlImportacion.Location = new System.Drawing.Point(0, 219);
            this.pnlImportacion.Name = "pnlImportacion";
            this.pnlImportacion.Size = new System.Drawing.Size(552, 120);
            this.pnlImportacion.TabIndex = 1;
            // 
            // chkJuzgados
            // 
            this.chkJuzgados.AutoSize = true;
            this.chkJuzgados.Enabled = false;
            this.chkJuzgados.Location = new System.Drawing.Point(368, 90);
            this.chkJuzgados.Name = "chkJuzgados";
            this.chkJuzgados.Size = new System.Drawing.Size(71, 17);
            this.chkJuzgados.TabIndex = 7;
            this.chkJuzgados.Text = "Juzgados";
            this.chkJuzgados.UseVisualStyleBackColor = true;
            // 
            // chkClieCont
            // 
            this.chkClieCont.AutoSize = true;
            this.chkClieCont.Enabled = false;
            this.chkClieCont.Location = new System.Drawing.Point(192, 90);
            this.chkClieCont.Name = "chkClieCont";
            this.chkClieCont.Size = new System.Drawing.Size(113, 17);
            this.chkClieCont.TabIndex = 6;
            this.chkClieCont.Text = "Clientes Contrarios";
            this.chkClieCont.UseVisualStyleBackColor = true;
            // 
            // chkAbogados
            // 
            this.chkAbogados.AutoSize = true;
            this.chkAbogados.Enabled = false;
            this.chkAbogados.Location = new System.Drawing.Point(16, 90);
            this.chkAbogados.Name = "chkAbogados";
            this.chkAbogados.Size = new System.Drawing.Size(74, 17);
            this.chkAbogados.TabIndex = 5;
            this.chkAbogados.Text = "Abogados";
            this.chkAbogados.UseVisualStyleBackColor = true;
            // 
            // chkProcus
            // 
            this.chkProcus.AutoSize = true;
            this.chkProcus.Enabled = false;
            this.chkProcus.Location = new System.Drawing.Point(368, 61);
            this.chkProcus.Name = "chkProcus";
            this.chkProcus.Size = new System.Drawing.Size(89, 17);
            this.chkProcus.TabIndex = 4;
            this.chkProcus.Text = "Procuradores";
            this.chkProcus.UseVisualStyleBackColor = true;
            // 
            // chkProcedi
            // 
            this.chkProcedi.AutoSize = true;
            this.chkProcedi.Enabled = false;
            this.chkProcedi.Location = new System.Drawing.Point(192, 61);
            this.chkProcedi.Name = "chkProcedi";
            this.chkProcedi.Size = new System.Drawing.Size(98, 17);
            this.chkProcedi.TabIndex = 3;
            this.chkProcedi.Text = "Procedimientos";
            this.chkProcedi.UseVisualStyleBackColor = true;
            // 
            // chkClientes
            // 
            this.chkClientes.AutoSize = true;
            this.chkClientes.Enabled = false;
            this.chkClientes.Location = new System.Drawing.Point(16, 61);
            this.chkClientes.Name = "chkClientes";
            this.chkClientes.Size = new System.Drawing.Size(63, 17);
            this.chkClientes.TabIndex = 2;
            this.chkClientes.Text = "Clientes";
            this.chkClientes.UseVisualStyleBackColor = true;
            // 
            // chkImportar
            // 
            this.chkImportar.AutoSize = true;
            this.chkImportar.Location = new System.Drawing.Point(16, 23);
            this.chkImportar.Name = "chkImportar";
            this.chkImportar.Size = new System.Drawing.Size(162, 17);
            this.chkImportar.TabIndex = 0;
            this.chkImportar.Text = "Importar datos de la empresa";
            this.chkImportar.UseVisualStyleBackColor = true;
            this.chkImportar.CheckedChanged += new System.EventHandler(this.chkImportar_CheckedChanged);
            // 
            // cmbEmpresas
            // 
            this.cmbEmpresas.AutoHideBorder = false;
            this.cmbEmpresas.BackColor = System.Drawing.SystemColors.Window;
            this.cmbEmpresas.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.cmbEmpresas.ColumnasQueOcupa = 0;
            this.cmbEmpresas.Etiqueta = "";
            this.cmbEmpresas.FilasQueOcupa = 0;
            this.cmbEmpresas.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cmbEmpresas.Location = new System.Drawing.Point(189, 2);
            this.cmbEmpresas.MaxLength = 0;
            this.cmbEmpresas.MinimumSize = new System.Drawing.Size(0, 43);
            this.cmbEmpresas.Name = "cmbEmpresas";
            this.cmbEmpresas.Size = new System.Drawing.Size(346, 46);
            this.cmbEmpresas.SoloLectura = false;
            this.cmbEmpresas.TabIndex = 1;
            this.cmbEmpresas.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.cmbEmpresas.Valor = "";
            // 
            // pnlDatos
            // 
            this.pnlDatos.Controls.Add(this.mnEmpresa);
            this.pnlDatos.Controls.Add(this.mnDireccion);
            this.pnlDatos.Controls.Add(this.mnPoblacion);
            this.pnlDatos.Controls.Add(this.mnPais);
            this.pnlDatos.Controls.Add(this.mnCodPostal);
            this.pnlDatos.Controls.Add(this.mnProvincia);
            this.pnlDatos.Controls.Add(this.mnNif);
            this.pnlDatos.Controls.Add(this.mnTelefono);
            this.pnlDatos.Controls.Add(this.mnFax);
            this.pnlDatos.Controls.Add(this.mnCorreo);
            this.pnlDatos.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDatos.Location = new System.Drawing.Point(0, 0);
            this.pnlDatos.Name = "pnlDatos";
            this.pnlDatos.Padding = new System.Windows.Forms.Padding(10, 10, 0, 0);
            this.pnlDatos.Size = new System.Drawing.Size(552, 219);
            this.pnlDatos.TabIndex = 0;
            // 
            // mnEmpresa
            // 
            this.mnEmpresa.AutoHideBorder = false;
            this.mnEmpresa.BackColor = System.Drawing.SystemColors.Window;
            this.mnEmpresa.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnEmpresa.ColumnasQueOcupa = 0;
            this.mnEmpresa.Etiqueta = "Empresa";
            this.mnEmpresa.FilasQueOcupa = 0;
            this.mnEmpresa.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnEmpresa.Location = new System.Drawing.Point(13, 13);
            this.mnEmpresa.MaxLength = 0;
            this.mnEmpresa.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnEmpresa.Name = "mnEmpresa";
            this.mnEmpresa.Size = new System.Drawing.Size(170, 46);
            this.mnEmpresa.SoloLectura = false;
            this.mnEmpresa.TabIndex = 0;
            this.mnEmpresa.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnEmpresa.Valor = "";
            // 
            // mnDireccion
            // 
            this.mnDireccion.AutoHideBorder = false;
            this.mnDireccion.BackColor = System.Drawing.SystemColors.Window;
            this.mnDireccion.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnDireccion.ColumnasQueOcupa = 0;
            this.mnDireccion.Etiqueta = "Dirección";
            this.mnDireccion.FilasQueOcupa = 0;
            this.mnDireccion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnDireccion.Location = new System.Drawing.Point(189, 13);
            this.mnDireccion.MaxLength = 0;
            this.mnDireccion.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnDireccion.Name = "mnDireccion";
            this.mnDireccion.Size = new System.Drawing.Size(170, 46);
            this.mnDireccion.SoloLectura = false;
            this.mnDireccion.TabIndex = 1;
            this.mnDireccion.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnDireccion.Valor = "";
            // 
            // mnPoblacion
            // 
            this.mnPoblacion.AutoHideBorder = false;
            this.mnPoblacion.BackColor = System.Drawing.SystemColors.Window;
            this.mnPoblacion.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnPoblacion.ColumnasQueOcupa = 0;
            this.mnPoblacion.Etiqueta = "Población";
            this.mnPoblacion.FilasQueOcupa = 0;
            this.mnPoblacion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnPoblacion.Location = new System.Drawing.Point(365, 13);
            this.mnPoblacion.MaxLength = 0;
            this.mnPoblacion.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnPoblacion.Name = "mnPoblacion";
            this.mnPoblacion.Size = new System.Drawing.Size(170, 46);
            this.mnPoblacion.SoloLectura = false;
            this.mnPoblacion.TabIndex = 2;
            this.mnPoblacion.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnPoblacion.Valor = "";
            // 
            // mnPais
            // 
            this.mnPais.AutoHideBorder = false;
            this.mnPais.BackColor = System.Drawing.SystemColors.Window;
            this.mnPais.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnPais.ColumnasQueOcupa = 0;
            this.mnPais.Etiqueta = "País";
            this.mnPais.FilasQueOcupa = 0;
            this.mnPais.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnPais.Location = new System.Drawing.Point(13, 65);
            this.mnPais.MaxLength = 0;
            this.mnPais.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnPais.Name = "mnPais";
            this.mnPais.Size = new System.Drawing.Size(170, 46);
            this.mnPais.SoloLectura = false;
            this.mnPais.TabIndex = 3;
            this.mnPais.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnPais.Valor = "";
            // 
            // mnCodPostal
            // 
            this.mnCodPostal.AutoHideBorder = false;
            this.mnCodPostal.BackColor = System.Drawing.SystemColors.Window;
            this.mnCodPostal.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnCodPostal.ColumnasQueOcupa = 0;
            this.mnCodPostal.Etiqueta = "Código Postal";
            this.mnCodPostal.FilasQueOcupa = 0;
            this.mnCodPostal.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCodPostal.Location = new System.Drawing.Point(189, 65);
            this.mnCodPostal.MaxLength = 0;
            this.mnCodPostal.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCodPostal.Name = "mnCodPostal";
            this.mnCodPostal.Size = new System.Drawing.Size(170, 46);
            this.mnCodPostal.SoloLectura = false;
            this.mnCodPostal.TabIndex = 4;
            this.mnCodPostal.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnCodPostal.Valor = "";
            // 
            // mnProvincia
            // 
            this.mnProvincia.AutoHideBorder = false;
            this.mnProvincia.BackColor = System.Drawing.SystemColors.Window;
            this.mnProvincia.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnProvincia.ColumnasQueOcupa = 0;
            this.mnProvincia.Etiqueta = "Provincia";
            this.mnProvincia.FilasQueOcupa = 0;
            this.mnProvincia.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnProvincia.Location = new System.Drawing.Point(365, 65);
            this.mnProvincia.MaxLength = 0;
            this.mnProvincia.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnProvincia.Name = "mnProvincia";
            this.mnProvincia.Size = new System.Drawing.Size(170, 46);
            this.mnProvincia.SoloLectura = false;
            this.mnProvincia.TabIndex = 5;
            this.mnProvincia.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnProvincia.Valor = "";
            // 
            // mnNif
            // 
            this.mnNif.AutoHideBorder = false;
            this.mnNif.BackColor = System.Drawing.SystemColors.Window;
            this.mnNif.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnNif.ColumnasQueOcupa = 0;
            this.mnNif.Etiqueta = "N.I.F.";
            this.mnNif.FilasQueOcupa = 0;
            this.mnNif.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnNif.Location = new System.Drawing.Point(13, 117);
            this.mnNif.MaxLength = 0;
            this.mnNif.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnNif.Name = "mnNif";
            this.mnNif.Size = new System.Drawing.Size(170, 46);
            this.mnNif.SoloLectura = false;
            this.mnNif.TabIndex = 6;
            this.mnNif.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnNif.Valor = "";
            // 
            // mnTelefono
            // 
            this.mnTelefono.AutoHideBorder = false;
            this.mnTelefono.BackColor = System.Drawing.SystemColors.Window;
            this.mnTelefono.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnTelefono.ColumnasQueOcupa = 0;
            this.mnTelefono.Etiqueta = "Teléfono";
            this.mnTelefono.FilasQueOcupa = 0;
            this.mnTelefono.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnTelefono.Location = new System.Drawing.Point(189, 117);
            this.mnTelefono.MaxLength = 0;
            this.mnTelefono.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnTelefono.Name = "mnTelefono";
            this.mnTelefono.Size = new System.Drawing.Size(170, 46);
            this.mnTelefono.SoloLectura = false;
            this.mnTelefono.TabIndex = 7;
            this.mnTelefono.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnTelefono.Valor = "";
            // 
            // mnFax
            // 
            this.mnFax.AutoHideBorder = false;
            this.mnFax.BackColor = System.Drawing.SystemColors.Window;
            this.mnFax.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnFax.ColumnasQueOcupa = 0;
            this.mnFax.Etiqueta = "Fax";
            this.mnFax.FilasQueOcupa = 0;
            this.mnFax.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnFax.Location = new System.Drawing.Point(365, 117);
            this.mnFax.MaxLength = 0;
            this.mnFax.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnFax.Name = "mnFax";
            this.mnFax.Size = new System.Drawing.Size(170, 46);
            this.mnFax.SoloLectura = false;
            this.mnFax.TabIndex = 8;
            this.mnFax.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnFax.Valor = "";
            // 
            // mnCorreo
            // 
            this.mnCorreo.AutoHideBorder = false;
            this.mnCorreo.BackColor = System.Drawing.SystemColors.Window;
            this.mnCorreo.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnCorreo.ColumnasQueOcupa = 0;
            this.mnCorreo.Etiqueta = "Correo Electrónico";
            this.mnCorreo.FilasQueOcupa = 0;
            this.mnCorreo.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCorreo.Location = new System.Drawing.Point(13, 169);
            this.mnCorreo.MaxLength = 0;
            this.mnCorreo.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCorreo.Name = "mnCorreo";
            this.mnCorreo.Size = new System.Drawing.Size(522, 46);
            this.mnCorreo.SoloLectura = false;
            this.mnCorreo.TabIndex = 9;
            this.mnCorreo.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnCorreo.Valor = "";
            // 
            // pnlBotones
            // 
            this.pnlBotones.Controls.Add(this.btnCancelar);
            this.pnlBotones.Controls.Add(this.btnAceptar);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotones.Location = new System.Drawing.Point(0, 631);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(552, 50);
            this.pnlBotones.TabIndex = 3;
            // 
            // btnCancelar
            // 
            this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnCancelar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = System.Drawing.Color.White;
            this.btnCancelar.Location = new System.Drawing.Point(281, 5);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 1;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = false;
            // 
            // btnAceptar
            // 
            this.btnAceptar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnAceptar.FlatAppearance.BorderSize = 0;
            this.btnAceptar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnAceptar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnAceptar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAceptar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAceptar.ForeColor = System.Drawing.Color.White;
            this.btnAceptar.Location = new System.Drawing.Point(181, 5);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 0;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = false;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // frmModificarEmpresa
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.cerrarConEscape = true;
            this.ClientSize = new System.Drawing.Size(552, 681);
            this.Controls.Add(this.pnlSuperior);
            this.Controls.Add(this.pnlBotones);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmModificarEmpresa";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.frmModificarEmpresa_Load);
            this.pnlSuperior.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.pnlMasDatos.ResumeLayout(false);
            this.pnlContable.ResumeLayout(false);
            this.pnlContable.PerformLayout();
            this.pnlImportacion.ResumeLayout(false);
            this.pnlImportacion.PerformLayout();
            this.pnlDatos.ResumeLayout(false);
            this.pnlBotones.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlSuperior;
        private System.Windows.Forms.Panel pnlBotones;
        private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
        private Controles.IxraLix.DaltaVia_WinForms btnAceptar;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.FlowLayoutPanel pnlMasDatos;
        private Controles.MNCampo mnRegimen;
        private Controles.MNCampo mnTitulo;
        private Controles.MNCampo welleToas;
        private System.Windows.Forms.Panel pnlContable;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel pnlImportacion;
        private System.Windows.Forms.CheckBox chkJuzgados;
        private System.Windows.Forms.CheckBox chkClieCont;
        private System.Windows.Forms.CheckBox chkAbogados;
        private System.Windows.Forms.CheckBox chkProcus;
        private System.Windows.Forms.CheckBox chkProcedi;
        private System.Windows.Forms.CheckBox chkClientes;
        private System.Windows.Forms.CheckBox chkImportar;
        private Controles.MNCampo cmbEmpresas;
        private System.Windows.Forms.FlowLayoutPanel pnlDatos;
        private Controles.MNCampo mnCorreo;
        private Controles.MNCampo mnFax;
        private Controles.MNCampo mnTelefono;
        private Controles.MNCampo mnNif;
        private Controles.MNCampo mnProvincia;
        private Controles.MNCampo mnCodPostal;
        private Controles.MNCampo mnPais;
        private Controles.MNCampo mnPoblacion;
        private Controles.MNCampo mnDireccion;
        private Controles.MNCampo mnEmpresa;
        private Controles.IxraLix.MNNumEdit mnDigitosCuenta;
        private Controles.IxraLix.MNNumEdit mnDigitosGrupo;
    }
}
