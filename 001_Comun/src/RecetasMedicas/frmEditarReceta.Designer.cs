using Comun.Facturas.Forms;

namespace Comun.RecetasMedicas
{
    partial class frmEditarReceta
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
            this.pnlDatos = new Controles.IxraLix.MNPanel();
            this.panelDiagnostico = new Controles.IxraLix.MNPanel();
            this.cDiagnostico = new Controles.MNCampo();
            this.cInstrucciones = new Controles.MNCampo();
            this.cDosificacion = new Controles.MNCampo();
            this.panelDatosGenerales = new Controles.IxraLix.MNPanel();
            this.panelDatos7 = new Controles.IxraLix.MNPanel();
            this.cUnidades = new Controles.MNCampo();
            this.cDuracion = new Controles.MNCampo();
            this.panelDatos6 = new Controles.IxraLix.MNPanel();
            this.cFormato = new Controles.MNCampo();
            this.cVia = new Controles.MNCampo();
            this.panelDatos5 = new Controles.IxraLix.MNPanel();
            this.cDenominacion = new Controles.MNCampo();
            this.panelDatos4 = new Controles.IxraLix.MNPanel();
            this.cDNI = new Controles.MNCampo();
            this.cPaciente = new Controles.MNCampo();
            this.panelDatos3 = new Controles.IxraLix.MNPanel();
            this.cEspecialidad = new Controles.MNCampo();
            this.cColegiado = new Controles.MNCampo();
            this.panelDatos2 = new Controles.IxraLix.MNPanel();
            this.cUsuario = new MNCarruselUsuarios();
            this.cCodReceta = new Controles.MNCampo();
            this.panelDatos1 = new Controles.IxraLix.MNPanel();
            this.cNumLote = new Controles.MNCampo();
            this.cNumReceta = new Controles.MNCampo();
            this.cFecha = new Controles.MNCampo();
            this.cNumero = new Controles.MNCampo();
            this.panelPestañas = new Controles.IxraLix.MNPanel();
            this.ctlPestañas = new Controles.IxraLix.MNTabControl();
            this.tabNotas = new DevExpress.XtraTab.XtraTabPage();
            this.panelNotas = new Comun.Pestañas.pnlPestañaNotas();
            this.tabCodBarras = new DevExpress.XtraTab.XtraTabPage();
            this.codBarras = new System.Windows.Forms.PictureBox();
            this.tabDocumentos = new XtraTabWithButtons.XtraTabPageDescendant();
            this.panelBotones = new Controles.IxraLix.MNPanel();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnGuardar = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlRecetasAdjuntos1 = new Comun.RecetasMedicas.Pestañas.pnlRecetasAdjuntos();
            this.pnlDatos.SuspendLayout();
            this.panelDiagnostico.SuspendLayout();
            this.panelDatosGenerales.SuspendLayout();
            this.panelDatos7.SuspendLayout();
            this.panelDatos6.SuspendLayout();
            this.panelDatos5.SuspendLayout();
            this.panelDatos4.SuspendLayout();
            this.panelDatos3.SuspendLayout();
            this.panelDatos2.SuspendLayout();
            this.panelDatos1.SuspendLayout();
            this.panelPestañas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ctlPestañas)).BeginInit();
            this.ctlPestañas.SuspendLayout();
            this.tabNotas.SuspendLayout();
            this.tabCodBarras.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.codBarras)).BeginInit();
            this.tabDocumentos.SuspendLayout();
            this.panelBotones.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlDatos
            // 
            this.pnlDatos.BackColor = System.Drawing.Color.White;
            this.pnlDatos.BorderColor = System.Drawing.Color.LightGray;
            this.pnlDatos.Controls.Add(this.panelDiagnostico);
            this.pnlDatos.Controls.Add(this.panelDatosGenerales);
            this.pnlDatos.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDatos.ForeColor = System.Drawing.SystemColors.ControlText;
            this.pnlDatos.Location = new System.Drawing.Point(0, 0);
            this.pnlDatos.Name = "pnlDatos";
            this.pnlDatos.Size = new System.Drawing.Size(836, 327);
            this.pnlDatos.TabIndex = 0;
            // 
            // panelDiagnostico
            // 
            this.panelDiagnostico.BorderColor = System.Drawing.Color.LightGray;
            this.panelDiagnostico.Controls.Add(this.cDiagnostico);
            this.panelDiagnostico.Controls.Add(this.cInstrucciones);
            this.panelDiagnostico.Controls.Add(this.cDosificacion);
            this.panelDiagnostico.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDiagnostico.Location = new System.Drawing.Point(505, 0);
            this.panelDiagnostico.Name = "panelDiagnostico";
            this.panelDiagnostico.Size = new System.Drawing.Size(331, 327);
            this.panelDiagnostico.TabIndex = 1;
            // 
            // cDiagnostico
            // 
            this.cDiagnostico.AutoHideBorder = false;
            this.cDiagnostico.BackColor = System.Drawing.SystemColors.Window;
            this.cDiagnostico.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.cDiagnostico.ColumnasQueOcupa = 0;
            this.cDiagnostico.Dock = System.Windows.Forms.DockStyle.Top;
            this.cDiagnostico.Etiqueta = "Diagnóstico";
            this.cDiagnostico.FilasQueOcupa = 0;
            this.cDiagnostico.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cDiagnostico.Location = new System.Drawing.Point(0, 184);
            this.cDiagnostico.MaxLength = 0;
            this.cDiagnostico.MinimumSize = new System.Drawing.Size(0, 43);
            this.cDiagnostico.Name = "cDiagnostico";
            this.cDiagnostico.Size = new System.Drawing.Size(331, 138);
            this.cDiagnostico.SoloLectura = false;
            this.cDiagnostico.TabIndex = 2;
            this.cDiagnostico.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.textoGrande;
            this.cDiagnostico.Valor = "";
            // 
            // cInstrucciones
            // 
            this.cInstrucciones.AutoHideBorder = false;
            this.cInstrucciones.BackColor = System.Drawing.SystemColors.Window;
            this.cInstrucciones.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.cInstrucciones.ColumnasQueOcupa = 0;
            this.cInstrucciones.Dock = System.Windows.Forms.DockStyle.Top;
            this.cInstrucciones.Etiqueta = "Instrucciones";
            this.cInstrucciones.FilasQueOcupa = 0;
            this.cInstrucciones.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cInstrucciones.Location = new System.Drawing.Point(0, 46);
            this.cInstrucciones.MaxLength = 0;
            this.cInstrucciones.MinimumSize = new System.Drawing.Size(0, 43);
            this.cInstrucciones.Name = "cInstrucciones";
            this.cInstrucciones.Size = new System.Drawing.Size(331, 138);
            this.cInstrucciones.SoloLectura = false;
            this.cInstrucciones.TabIndex = 1;
            this.cInstrucciones.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.textoGrande;
            this.cInstrucciones.Valor = "";
            // 
            // cDosificacion
            // 
            this.cDosificacion.AutoHideBorder = false;
            this.cDosificacion.BackColor = System.Drawing.SystemColors.Window;
            this.cDosificacion.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.cDosificacion.ColumnasQueOcupa = 0;
            this.cDosificacion.Dock = System.Windows.Forms.DockStyle.Top;
            this.cDosificacion.Etiqueta = "Dosificación";
            this.cDosificacion.FilasQueOcupa = 0;
            this.cDosificacion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cDosificacion.Location = new System.Drawing.Point(0, 0);
            this.cDosificacion.MaxLength = 0;
            this.cDosificacion.MinimumSize = new System.Drawing.Size(0, 43);
            this.cDosificacion.Name = "cDosificacion";
            this.cDosificacion.Size = new System.Drawing.Size(331, 46);
            this.cDosificacion.SoloLectura = false;
            this.cDosificacion.TabIndex = 0;
            this.cDosificacion.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.textoGrande;
            this.cDosificacion.Valor = "";
            // 
            // panelDatosGenerales
            // 
            this.panelDatosGenerales.BorderColor = System.Drawing.Color.LightGray;
            this.panelDatosGenerales.Controls.Add(this.panelDatos7);
            this.panelDatosGenerales.Controls.Add(this.panelDatos6);
            this.panelDatosGenerales.Controls.Add(this.panelDatos5);
            this.panelDatosGenerales.Controls.Add(this.panelDatos4);
            this.panelDatosGenerales.Controls.Add(this.panelDatos3);
            this.panelDatosGenerales.Controls.Add(this.panelDatos2);
            this.panelDatosGenerales.Controls.Add(this.panelDatos1);
            this.panelDatosGenerales.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelDatosGenerales.Location = new System.Drawing.Point(0, 0);
            this.panelDatosGenerales.Name = "panelDatosGenerales";
            this.panelDatosGenerales.Size = new System.Drawing.Size(505, 327);
            this.panelDatosGenerales.TabIndex = 0;
            // 
            // panelDatos7
            // 
            this.panelDatos7.BorderColor = System.Drawing.Color.LightGray;
            this.panelDatos7.Controls.Add(this.cUnidades);
            this.panelDatos7.Controls.Add(this.cDuracion);
            this.panelDatos7.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDatos7.Location = new System.Drawing.Point(0, 276);
            this.panelDatos7.Name = "panelDatos7";
            this.panelDatos7.OcultarBorde = true;
            this.panelDatos7.Size = new System.Drawing.Size(505, 46);
            this.panelDatos7.TabIndex = 6;
            // 
            // cUnidades
            // 
            this.cUnidades.AutoHideBorder = false;
            this.cUnidades.BackColor = System.Drawing.SystemColors.Window;
            this.cUnidades.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.cUnidades.ColumnasQueOcupa = 0;
            this.cUnidades.Etiqueta = "Núm. Envases";
            this.cUnidades.FilasQueOcupa = 0;
            this.cUnidades.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cUnidades.Location = new System.Drawing.Point(252, 0);
            this.cUnidades.MaxLength = 0;
            this.cUnidades.MinimumSize = new System.Drawing.Size(0, 43);
            this.cUnidades.Name = "cUnidades";
            this.cUnidades.Size = new System.Drawing.Size(253, 46);
            this.cUnidades.SoloLectura = false;
            this.cUnidades.TabIndex = 1;
            this.cUnidades.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.cUnidades.Valor = "";
            // 
            // cDuracion
            // 
            this.cDuracion.AutoHideBorder = false;
            this.cDuracion.BackColor = System.Drawing.SystemColors.Window;
            this.cDuracion.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.cDuracion.ColumnasQueOcupa = 0;
            this.cDuracion.Etiqueta = "Duración";
            this.cDuracion.FilasQueOcupa = 0;
            this.cDuracion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cDuracion.Location = new System.Drawing.Point(0, 0);
            this.cDuracion.MaxLength = 0;
            this.cDuracion.MinimumSize = new System.Drawing.Size(0, 43);
            this.cDuracion.Name = "cDuracion";
            this.cDuracion.Size = new System.Drawing.Size(246, 46);
            this.cDuracion.SoloLectura = false;
            this.cDuracion.TabIndex = 0;
            this.cDuracion.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.cDuracion.Valor = "";
            // 
            // panelDatos6
            // 
            this.panelDatos6.BorderColor = System.Drawing.Color.LightGray;
            this.panelDatos6.Controls.Add(this.cFormato);
            this.panelDatos6.Controls.Add(this.cVia);
            this.panelDatos6.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDatos6.Location = new System.Drawing.Point(0, 230);
            this.panelDatos6.Name = "panelDatos6";
            this.panelDatos6.OcultarBorde = true;
            this.panelDatos6.Size = new System.Drawing.Size(505, 46);
            this.panelDatos6.TabIndex = 5;
            // 
            // cFormato
            // 
            this.cFormato.AutoHideBorder = false;
            this.cFormato.BackColor = System.Drawing.SystemColors.Window;
            this.cFormato.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.cFormato.ColumnasQueOcupa = 0;
            this.cFormato.Etiqueta = "Formato";
            this.cFormato.FilasQueOcupa = 0;
            this.cFormato.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cFormato.Location = new System.Drawing.Point(252, 0);
            this.cFormato.MaxLength = 0;
            this.cFormato.MinimumSize = new System.Drawing.Size(0, 43);
            this.cFormato.Name = "cFormato";
            this.cFormato.Size = new System.Drawing.Size(253, 46);
            this.cFormato.SoloLectura = false;
            this.cFormato.TabIndex = 1;
            this.cFormato.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.cFormato.Valor = "";
            // 
            // cVia
            // 
            this.cVia.AutoHideBorder = false;
            this.cVia.BackColor = System.Drawing.SystemColors.Window;
            this.cVia.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.cVia.ColumnasQueOcupa = 0;
            this.cVia.Etiqueta = "Vía / Método Administración";
            this.cVia.FilasQueOcupa = 0;
            this.cVia.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cVia.Location = new System.Drawing.Point(0, 0);
            this.cVia.MaxLength = 0;
            this.cVia.MinimumSize = new System.Drawing.Size(0, 43);
            this.cVia.Name = "cVia";
            this.cVia.Size = new System.Drawing.Size(246, 46);
            this.cVia.SoloLectura = false;
            this.cVia.TabIndex = 0;
            this.cVia.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.cVia.Valor = "";
            // 
            // panelDatos5
            // 
            this.panelDatos5.BorderColor = System.Drawing.Color.Transparent;
            this.panelDatos5.Controls.Add(this.cDenominacion);
            this.panelDatos5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDatos5.Location = new System.Drawing.Point(0, 184);
            this.panelDatos5.Name = "panelDatos5";
            this.panelDatos5.OcultarBorde = true;
            this.panelDatos5.Size = new System.Drawing.Size(505, 46);
            this.panelDatos5.TabIndex = 4;
            // 
            // cDenominacion
            // 
            this.cDenominacion.AutoHideBorder = false;
            this.cDenominacion.BackColor = System.Drawing.SystemColors.Window;
            this.cDenominacion.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.cDenominacion.ColumnasQueOcupa = 0;
            this.cDenominacion.Etiqueta = "Denominación";
            this.cDenominacion.FilasQueOcupa = 0;
            this.cDenominacion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cDenominacion.Location = new System.Drawing.Point(0, 0);
            this.cDenominacion.MaxLength = 0;
            this.cDenominacion.MinimumSize = new System.Drawing.Size(0, 43);
            this.cDenominacion.Name = "cDenominacion";
            this.cDenominacion.Size = new System.Drawing.Size(505, 46);
            this.cDenominacion.SoloLectura = false;
            this.cDenominacion.TabIndex = 0;
            this.cDenominacion.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.cDenominacion.Valor = "";
            // 
            // panelDatos4
            // 
            this.panelDatos4.BorderColor = System.Drawing.Color.LightGray;
            this.panelDatos4.Controls.Add(this.cDNI);
            this.panelDatos4.Controls.Add(this.cPaciente);
            this.panelDatos4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDatos4.Location = new System.Drawing.Point(0, 138);
            this.panelDatos4.Name = "panelDatos4";
            this.panelDatos4.OcultarBorde = true;
            this.panelDatos4.Size = new System.Drawing.Size(505, 46);
            this.panelDatos4.TabIndex = 3;
            // 
            // cDNI
            // 
            this.cDNI.AutoHideBorder = false;
            this.cDNI.BackColor = System.Drawing.SystemColors.Window;
            this.cDNI.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.cDNI.ColumnasQueOcupa = 0;
            this.cDNI.Etiqueta = "D.N.I.";
            this.cDNI.FilasQueOcupa = 0;
            this.cDNI.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cDNI.Location = new System.Drawing.Point(252, 0);
            this.cDNI.MaxLength = 0;
            this.cDNI.MinimumSize = new System.Drawing.Size(0, 43);
            this.cDNI.Name = "cDNI";
            this.cDNI.Size = new System.Drawing.Size(253, 46);
            this.cDNI.SoloLectura = false;
            this.cDNI.TabIndex = 1;
            this.cDNI.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.cDNI.Valor = "";
            // 
            // cPaciente
            // 
            this.cPaciente.AutoHideBorder = false;
            this.cPaciente.BackColor = System.Drawing.SystemColors.Window;
            this.cPaciente.BotonSeleccion = true;
            this.cPaciente.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.cPaciente.ColumnasQueOcupa = 0;
            this.cPaciente.Etiqueta = "Paciente";
            this.cPaciente.FilasQueOcupa = 0;
            this.cPaciente.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cPaciente.Location = new System.Drawing.Point(0, 0);
            this.cPaciente.MaxLength = 0;
            this.cPaciente.MinimumSize = new System.Drawing.Size(0, 43);
            this.cPaciente.Name = "cPaciente";
            this.cPaciente.Size = new System.Drawing.Size(246, 46);
            this.cPaciente.SoloLectura = false;
            this.cPaciente.TabIndex = 0;
            this.cPaciente.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.cPaciente.Valor = "";
            // 
            // panelDatos3
            // 
            this.panelDatos3.BorderColor = System.Drawing.Color.LightGray;
            this.panelDatos3.Controls.Add(this.cEspecialidad);
            this.panelDatos3.Controls.Add(this.cColegiado);
            this.panelDatos3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDatos3.Location = new System.Drawing.Point(0, 92);
            this.panelDatos3.Name = "panelDatos3";
            this.panelDatos3.OcultarBorde = true;
            this.panelDatos3.Size = new System.Drawing.Size(505, 46);
            this.panelDatos3.TabIndex = 2;
            // 
            // cEspecialidad
            // 
            this.cEspecialidad.AutoHideBorder = false;
            this.cEspecialidad.BackColor = System.Drawing.SystemColors.Window;
            this.cEspecialidad.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.cEspecialidad.ColumnasQueOcupa = 0;
            this.cEspecialidad.Etiqueta = "Especialidad";
            this.cEspecialidad.FilasQueOcupa = 0;
            this.cEspecialidad.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cEspecialidad.Location = new System.Drawing.Point(252, 0);
            this.cEspecialidad.MaxLength = 0;
            this.cEspecialidad.MinimumSize = new System.Drawing.Size(0, 43);
            this.cEspecialidad.Name = "cEspecialidad";
            this.cEspecialidad.Size = new System.Drawing.Size(253, 46);
            this.cEspecialidad.SoloLectura = false;
            this.cEspecialidad.TabIndex = 1;
            this.cEspecialidad.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.cEspecialidad.Valor = "";
            // 
            // cColegiado
            // 
            this.cColegiado.AutoHideBorder = false;
            this.cColegiado.BackColor = System.Drawing.SystemColors.Window;
            this.cColegiado.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.cColegiado.ColumnasQueOcupa = 0;
            this.cColegiado.Etiqueta = "Núm. Colegiado";
            this.cColegiado.FilasQueOcupa = 0;
            this.cColegiado.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cColegiado.Location = new System.Drawing.Point(0, 0);
            this.cColegiado.MaxLength = 0;
            this.cColegiado.MinimumSize = new System.Drawing.Size(0, 43);
            this.cColegiado.Name = "cColegiado";
            this.cColegiado.Size = new System.Drawing.Size(246, 46);
            this.cColegiado.SoloLectura = false;
            this.cColegiado.TabIndex = 0;
            this.cColegiado.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.cColegiado.Valor = "";
            // 
            // panelDatos2
            // 
            this.panelDatos2.BorderColor = System.Drawing.Color.LightGray;
            this.panelDatos2.Controls.Add(this.cUsuario);
            this.panelDatos2.Controls.Add(this.cCodReceta);
            this.panelDatos2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDatos2.Location = new System.Drawing.Point(0, 46);
            this.panelDatos2.Name = "panelDatos2";
            this.panelDatos2.OcultarBorde = true;
            this.panelDatos2.Size = new System.Drawing.Size(505, 46);
            this.panelDatos2.TabIndex = 1;
            // 
            // cUsuario
            // 
            this.cUsuario.BackColor = System.Drawing.SystemColors.Window;
            this.cUsuario.Codigo = 0;
            this.cUsuario.Location = new System.Drawing.Point(252, 0);
            this.cUsuario.MinimumSize = new System.Drawing.Size(115, 0);
            this.cUsuario.Name = "cUsuario";
            this.cUsuario.Size = new System.Drawing.Size(253, 46);
            this.cUsuario.TabIndex = 1;
            // 
            // cCodReceta
            // 
            this.cCodReceta.AutoHideBorder = false;
            this.cCodReceta.BackColor = System.Drawing.SystemColors.Window;
            this.cCodReceta.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.cCodReceta.ColumnasQueOcupa = 0;
            this.cCodReceta.Etiqueta = "Código Receta";
            this.cCodReceta.FilasQueOcupa = 0;
            this.cCodReceta.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cCodReceta.Location = new System.Drawing.Point(0, 0);
            this.cCodReceta.MaxLength = 0;
            this.cCodReceta.MinimumSize = new System.Drawing.Size(0, 43);
            this.cCodReceta.Name = "cCodReceta";
            this.cCodReceta.Size = new System.Drawing.Size(246, 46);
            this.cCodReceta.SoloLectura = false;
            this.cCodReceta.TabIndex = 0;
            this.cCodReceta.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.cCodReceta.Valor = "";
            // 
            // panelDatos1
            // 
            this.panelDatos1.BorderColor = System.Drawing.Color.LightGray;
            this.panelDatos1.Controls.Add(this.cNumLote);
            this.panelDatos1.Controls.Add(this.cNumReceta);
            this.panelDatos1.Controls.Add(this.cFecha);
            this.panelDatos1.Controls.Add(this.cNumero);
            this.panelDatos1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDatos1.Location = new System.Drawing.Point(0, 0);
            this.panelDatos1.Name = "panelDatos1";
            this.panelDatos1.OcultarBorde = true;
            this.panelDatos1.Size = new System.Drawing.Size(505, 46);
            this.panelDatos1.TabIndex = 0;
            // 
            // cNumLote
            // 
            this.cNumLote.AutoHideBorder = false;
            this.cNumLote.BackColor = System.Drawing.SystemColors.Window;
            this.cNumLote.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.cNumLote.ColumnasQueOcupa = 0;
            this.cNumLote.Etiqueta = "Número Lote";
            this.cNumLote.FilasQueOcupa = 0;
            this.cNumLote.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cNumLote.Location = new System.Drawing.Point(378, 0);
            this.cNumLote.MaxLength = 0;
            this.cNumLote.MinimumSize = new System.Drawing.Size(0, 43);
            this.cNumLote.Name = "cNumLote";
            this.cNumLote.Size = new System.Drawing.Size(127, 46);
            this.cNumLote.SoloLectura = false;
            this.cNumLote.TabIndex = 3;
            this.cNumLote.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.cNumLote.Valor = "";
            // 
            // cNumReceta
            // 
            this.cNumReceta.AutoHideBorder = false;
            this.cNumReceta.BackColor = System.Drawing.SystemColors.Window;
            this.cNumReceta.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.cNumReceta.ColumnasQueOcupa = 0;
            this.cNumReceta.Etiqueta = "Número Receta";
            this.cNumReceta.FilasQueOcupa = 0;
            this.cNumReceta.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cNumReceta.Location = new System.Drawing.Point(252, 0);
            this.cNumReceta.MaxLength = 0;
            this.cNumReceta.MinimumSize = new System.Drawing.Size(0, 43);
            this.cNumReceta.Name = "cNumReceta";
            this.cNumReceta.Size = new System.Drawing.Size(120, 46);
            this.cNumReceta.SoloLectura = false;
            this.cNumReceta.TabIndex = 2;
            this.cNumReceta.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.cNumReceta.Valor = "";
            // 
            // cFecha
            // 
            this.cFecha.AutoHideBorder = false;
            this.cFecha.BackColor = System.Drawing.SystemColors.Window;
            this.cFecha.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.cFecha.ColumnasQueOcupa = 0;
            this.cFecha.Etiqueta = "Fecha Prescripción";
            this.cFecha.FilasQueOcupa = 0;
            this.cFecha.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cFecha.Location = new System.Drawing.Point(126, 0);
            this.cFecha.MaxLength = 0;
            this.cFecha.MinimumSize = new System.Drawing.Size(0, 43);
            this.cFecha.Name = "cFecha";
            this.cFecha.Size = new System.Drawing.Size(120, 46);
            this.cFecha.SoloLectura = false;
            this.cFecha.TabIndex = 1;
            this.cFecha.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.cFecha.Valor = null;
            // 
            // cNumero
            // 
            this.cNumero.AutoHideBorder = false;
            this.cNumero.BackColor = System.Drawing.SystemColors.Window;
            this.cNumero.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.cNumero.ColumnasQueOcupa = 0;
            this.cNumero.Etiqueta = "Número";
            this.cNumero.FilasQueOcupa = 0;
            this.cNumero.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cNumero.Location = new System.Drawing.Point(0, 0);
            this.cNumero.MaxLength = 0;
            this.cNumero.MinimumSize = new System.Drawing.Size(0, 43);
            this.cNumero.Name = "cNumero";
            this.cNumero.Size = new System.Drawing.Size(120, 46);
            this.cNumero.SoloLectura = false;
            this.cNumero.TabIndex = 0;
            this.cNumero.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Numero;
            this.cNumero.Valor = null;
            // 
            // panelPestañas
            // 
            this.panelPestañas.BorderColor = System.Drawing.Color.LightGray;
            this.panelPestañas.Controls.Add(this.ctlPestañas);
            this.panelPestañas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPestañas.Location = new System.Drawing.Point(0, 327);
            this.panelPestañas.Name = "panelPestañas";
            this.panelPestañas.Size = new System.Drawing.Size(836, 265);
            this.panelPestañas.TabIndex = 1;
            // 
            // ctlPestañas
            // 
            this.ctlPestañas.AllowDrop = true;
            this.ctlPestañas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlPestañas.Location = new System.Drawing.Point(0, 0);
            this.ctlPestañas.Name = "ctlPestañas";
            this.ctlPestañas.SelectedTabPage = this.tabNotas;
            this.ctlPestañas.ShowToolTips = DevExpress.Utils.DefaultBoolean.True;
            this.ctlPestañas.Size = new System.Drawing.Size(836, 265);
            this.ctlPestañas.TabIndex = 0;
            this.ctlPestañas.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabNotas,
            this.tabCodBarras,
            this.tabDocumentos});
            // 
            // tabNotas
            // 
            this.tabNotas.Controls.Add(this.panelNotas);
            this.tabNotas.Name = "tabNotas";
            this.tabNotas.Size = new System.Drawing.Size(830, 237);
            this.tabNotas.Text = "Notas";
            // 
            // panelNotas
            // 
            this.panelNotas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelNotas.Location = new System.Drawing.Point(0, 0);
            this.panelNotas.MostrarBotonesGrid = false;
            this.panelNotas.Name = "panelNotas";
            this.panelNotas.Size = new System.Drawing.Size(830, 237);
            this.panelNotas.TabIndex = 0;
            this.panelNotas.TituloNotasMaximizda = "";
            // 
            // tabCodBarras
            // 
            this.tabCodBarras.Controls.Add(this.codBarras);
            this.tabCodBarras.Name = "tabCodBarras";
            this.tabCodBarras.Size = new System.Drawing.Size(830, 237);
            this.tabCodBarras.Text = "Código de Barras";
            // 
            // codBarras
            // 
            this.codBarras.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.codBarras.Location = new System.Drawing.Point(288, 30);
            this.codBarras.Name = "codBarras";
            this.codBarras.Size = new System.Drawing.Size(256, 128);
            this.codBarras.TabIndex = 0;
            this.codBarras.TabStop = false;
            this.codBarras.Visible = false;
            // 
            // tabDocumentos
            // 
            this.tabDocumentos.Controls.Add(this.pnlRecetasAdjuntos1);
            this.tabDocumentos.Name = "tabDocumentos";
            this.tabDocumentos.Size = new System.Drawing.Size(830, 237);
            this.tabDocumentos.Text = "Documentos";
            this.tabDocumentos.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // panelBotones
            // 
            this.panelBotones.BorderColor = System.Drawing.Color.LightGray;
            this.panelBotones.Controls.Add(this.btnCancelar);
            this.panelBotones.Controls.Add(this.btnGuardar);
            this.panelBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBotones.Location = new System.Drawing.Point(0, 534);
            this.panelBotones.Name = "panelBotones";
            this.panelBotones.Size = new System.Drawing.Size(836, 58);
            this.panelBotones.TabIndex = 2;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnCancelar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = System.Drawing.Color.White;
            this.btnCancelar.Location = new System.Drawing.Point(425, 10);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 1;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = false;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // btnGuardar
            // 
            this.btnGuardar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnGuardar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnGuardar.FlatAppearance.BorderSize = 0;
            this.btnGuardar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnGuardar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnGuardar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGuardar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGuardar.ForeColor = System.Drawing.Color.White;
            this.btnGuardar.Location = new System.Drawing.Point(320, 10);
            this.btnGuardar.Name = "btnGuardar";
            this.btnGuardar.Size = new System.Drawing.Size(90, 40);
            this.btnGuardar.TabIndex = 0;
            this.btnGuardar.Text = "&Guardar";
            this.btnGuardar.UseVisualStyleBackColor = false;
            this.btnGuardar.Click += new System.EventHandler(this.btnGuardar_Click);
            // 
            // pnlRecetasAdjuntos1
            // 
            this.pnlRecetasAdjuntos1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRecetasAdjuntos1.filtroBase = "";
            this.pnlRecetasAdjuntos1.filtroRapido = "";
            this.pnlRecetasAdjuntos1.GridRefreshing = false;
            this.pnlRecetasAdjuntos1.GridStandardTab = true;
            this.pnlRecetasAdjuntos1.Location = new System.Drawing.Point(0, 0);
            this.pnlRecetasAdjuntos1.Name = "pnlRecetasAdjuntos1";
            this.pnlRecetasAdjuntos1.Size = new System.Drawing.Size(830, 237);
            this.pnlRecetasAdjuntos1.TabIndex = 0;
            // 
            // frmEditarReceta
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(836, 592);
            this.Controls.Add(this.panelBotones);
            this.Controls.Add(this.panelPestañas);
            this.Controls.Add(this.pnlDatos);
            this.Estilo = Controles.IxraLix.LorreVik.EEstilo.Dialogo;
            this.MinimizeBox = false;
            this.Name = "frmEditarReceta";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Editar Receta";
            this.Load += new System.EventHandler(this.frmEditarReceta_Load);
            this.pnlDatos.ResumeLayout(false);
            this.panelDiagnostico.ResumeLayout(false);
            this.panelDatosGenerales.ResumeLayout(false);
            this.panelDatos7.ResumeLayout(false);
            this.panelDatos6.ResumeLayout(false);
            this.panelDatos5.ResumeLayout(false);
            this.panelDatos4.ResumeLayout(false);
            this.panelDatos3.ResumeLayout(false);
            this.panelDatos2.ResumeLayout(false);
            this.panelDatos1.ResumeLayout(false);
            this.panelPestañas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ctlPestañas)).EndInit();
            this.ctlPestañas.ResumeLayout(false);
            this.tabNotas.ResumeLayout(false);
            this.tabCodBarras.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.codBarras)).EndInit();
            this.tabDocumentos.ResumeLayout(false);
            this.panelBotones.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Controles.IxraLix.MNPanel pnlDatos;
        private Controles.IxraLix.MNPanel panelPestañas;
        private Controles.IxraLix.MNPanel panelBotones;
        private Controles.IxraLix.MNPanel panelDiagnostico;
        private Controles.IxraLix.MNPanel panelDatosGenerales;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage tabNotas;
        private DevExpress.XtraTab.XtraTabPage tabCodBarras;
        private XtraTabWithButtons.XtraTabPageDescendant tabDocumentos;
        private Controles.IxraLix.MNTabControl ctlPestañas;
        private Controles.IxraLix.MNPanel panelDatos1;
        private Controles.MNCampo cNumLote;
        private Controles.MNCampo cNumReceta;
        private Controles.MNCampo cFecha;
        private Controles.MNCampo cNumero;
        private Controles.IxraLix.MNPanel panelDatos2;
        private Controles.IxraLix.MNPanel panelDatos3;
        private Controles.IxraLix.MNPanel panelDatos4;
        private Controles.IxraLix.MNPanel panelDatos5;
        private Controles.IxraLix.MNPanel panelDatos7;
        private Controles.IxraLix.MNPanel panelDatos6;
        private MNCarruselUsuarios cUsuario;
        private Controles.MNCampo cCodReceta;
        private Controles.MNCampo cEspecialidad;
        private Controles.MNCampo cColegiado;
        private Controles.MNCampo cPaciente;
        private Controles.MNCampo cDNI;
        private Controles.MNCampo cDenominacion;
        private Controles.MNCampo cUnidades;
        private Controles.MNCampo cDuracion;
        private Controles.MNCampo cFormato;
        private Controles.MNCampo cVia;
        private Controles.MNCampo cDosificacion;
        private Controles.MNCampo cDiagnostico;
        private Controles.MNCampo cInstrucciones;
        private Controles.IxraLix.DaltaVia_WinForms btnGuardar;
        private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
        private Comun.Pestañas.pnlPestañaNotas panelNotas;
        private System.Windows.Forms.PictureBox codBarras;
        private Comun.RecetasMedicas.Pestañas.pnlRecetasAdjuntos pnlRecetasAdjuntos1;
    }
}
