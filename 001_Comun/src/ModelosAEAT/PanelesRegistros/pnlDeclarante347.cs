/*
 * A panel that shows and edits one registrosm347 entry. CargarDatos fills the fields from a
 * record, stores its annual amount as the baseline and then attaches Leave handlers to the
 * quarterly boxes. When the user leaves one of the four operation boxes, the panel writes their
 * sum into the annual field and raises ImporteCambiado if that sum differs from the baseline. When
 * the user leaves one of the four property boxes, their sum goes into mnImporteTrans. Registro347
 * builds a fresh record from the current control values each time it is read.
 */
using static Modelo.Configuracion.Visualizacion;
using Modelo.Entidades;
using Modelo.Entidades.Generic.UsuX;
using System;
using System.Windows.Forms;
using System.Drawing;
using Modelo.DAOs.Factorias;
using Controles;

namespace Comun.ModelosAEAT.PanelesRegistros
{
    public class pnlDeclarante347 : UserControl
    {
        /// <summary>
        /// The last annual total reported to listeners. For example, if it is loaded as 100 and the
        /// quarters now sum to 150, the event fires with (150, 100) and this becomes 150. Leaving a
        /// box again with no edit then fires nothing.
        /// </summary>
        decimal importeinicial = 0;
        #region Evento ImporteCambiado
        /// <summary>
        /// importe is the new sum of the four quarterly boxes, and importeinicial is the baseline
        /// it replaced.
        /// </summary>
        public delegate void ImporteCambiadoHandler(object sender, decimal importe, decimal importeinicial);

        public event ImporteCambiadoHandler ImporteCambiado;
        #endregion

        #region Propiedades
        /// <summary>
        /// This property can only be set. It writes the number into the header label.
        /// </summary>
        public int Numero
        {
            set { label1.Text = string.Format("Perceptor {0}", value); }
        }
        /// <summary>
        /// Each read builds a new object, so edits to a returned record do not reach the controls.
        /// </summary>
        public registrosm347 Registro347 { get { return DevolverDatos(); } }
        #endregion

        #region Contructor
        public pnlDeclarante347()
        {
            InitializeComponent();
            // This must run after InitializeComponent, because it walks pnlContenedor.Controls.
            Inicializar();
        }
        #endregion

        #region Métodos públicos
        /// <summary>
        /// With a null registro, text fields are set to null and every amount to 0. The totals only
        /// update on Leave once this method has run.
        /// </summary>
        public void CargarDatos(registrosm347 registro)
        {
            mnNifDeclarado.Valor = registro?.nifdeclarado;
            mnNombre.Valor = registro?.razonsocial;
            mnImporteAnual.Valor = registro?.IMPORTEANUAL ?? 0;
            mnProvincia.Valor = registro?.codprovincia;
            mnClave.Valor = registro?.claveop;
            mnImporteMetalico.Valor = registro?.importemetalico ?? 0;
            mnEjercicio.Valor = registro?.ejercicio ?? 0;
            txtImporteT1.DecimalValue = registro?.importet1 ?? 0;
            txtImporteT2.DecimalValue = registro?.importet2 ?? 0;
            txtImporteT3.DecimalValue = registro?.importet3 ?? 0;
            txtImporteT4.DecimalValue = registro?.importet4 ?? 0;
            txtImporteInmT1.DecimalValue = registro?.importeinmt1 ?? 0;
            txtImporteInmT2.DecimalValue = registro?.importeinmt2 ?? 0;
            txtImporteInmT3.DecimalValue = registro?.importeinmt3 ?? 0;
            txtImporteInmT4.DecimalValue = registro?.importeinmt4 ?? 0;
            // The baseline comes from the stored IMPORTEANUAL, not from the quarters. If the
            // record holds 100 but its quarters are 30+30+30+0, the first Leave fires (90, 100)
            // even with no edit.
            importeinicial = registro?.IMPORTEANUAL ?? 0;
            CargarEventos();
        }
        #endregion

        #region Métodos privados
        #region Formularios
        /// <summary>
        /// Only MNCampo controls placed directly in pnlContenedor are visited, and each one is
        /// passed label2.
        /// </summary>
        private void Inicializar()
        {
            foreach (Control c in pnlContenedor.Controls)
            {
                if (c is MNCampo)
                    MNCampo.SetConfiguracionEtiqueta((MNCampo)c,label2);
            }
        }        
        /// <summary>
        /// Null or unconvertible amount and year values become 0, while null text values stay null.
        /// Fields not assigned here keep the defaults of a new registrosm347.
        /// </summary>
        private registrosm347 DevolverDatos()
        {
            registrosm347 r = new registrosm347();
            r.importemetalico = FactoriaConexionSqlServer.getNullableDecimal(mnImporteMetalico.Valor) ?? 0;
            r.ejercicio = FactoriaConexionSqlServer.getNullableInt(mnEjercicio.Valor) ?? 0;
            r.importet1 = txtImporteT1.DecimalValue;
            r.importet2 = txtImporteT2.DecimalValue;
            r.importet3 = txtImporteT3.DecimalValue;
            r.importet4 = txtImporteT4.DecimalValue;
            r.importeinmt1 = txtImporteInmT1.DecimalValue;
            r.importeinmt2 = txtImporteInmT2.DecimalValue;
            r.importeinmt3 = txtImporteInmT3.DecimalValue;
            r.importeinmt4 = txtImporteInmT4.DecimalValue;
            r.nifdeclarado = mnNifDeclarado.Valor?.ToString();
            r.razonsocial = mnNombre.Valor?.ToString();
            r.codprovincia = mnProvincia.Valor?.ToString();
            r.claveop = mnClave.Valor?.ToString();
            return r;
        }
        #endregion
        #region Eventos
        private void CargarEventos()
        {
            txtImporteT1.Leave += Importe_Leave;
            txtImporteT2.Leave += Importe_Leave;
            txtImporteT3.Leave += Importe_Leave;
            txtImporteT4.Leave += Importe_Leave;

            txtImporteInmT1.Leave += ImporteInm_Leave;
            txtImporteInmT2.Leave += ImporteInm_Leave;
            txtImporteInmT3.Leave += ImporteInm_Leave;
            txtImporteInmT4.Leave += ImporteInm_Leave;
        }
        /// <summary>
        /// All four operation boxes share this handler, so it ignores sender and re-sums every box.
        /// </summary>
        private void Importe_Leave(object sender,EventArgs e)
        {
            decimal importe = txtImporteT1.DecimalValue + txtImporteT2.DecimalValue + txtImporteT3.DecimalValue + txtImporteT4.DecimalValue;
            mnImporteAnual.Valor = importe;
            // The event is raised before the baseline moves, so listeners receive the old total as
            // a parameter.
            if(importe != importeinicial)
            {
                ImporteCambiado?.Invoke(this, importe, importeinicial);
                importeinicial = importe;
            }
        }
        /// <summary>
        /// Unlike Importe_Leave, this handler raises no event and keeps no baseline.
        /// </summary>
        private void ImporteInm_Leave(object sender, EventArgs e)
        {           
            mnImporteTrans.Valor = txtImporteInmT1.DecimalValue + txtImporteInmT2.DecimalValue + txtImporteInmT3.DecimalValue + txtImporteInmT4.DecimalValue;
        }
        #endregion
        #endregion

        #region InitializeComponent
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The 1T to 4T boxes are captions with TabStop false, so tabbing skips them.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlContenedor = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.txtImporteInmT4 = new Controles.NumericTextBox();
            this.txt4T2 = new System.Windows.Forms.TextBox();
            this.txtImporteInmT3 = new Controles.NumericTextBox();
            this.txt3T2 = new System.Windows.Forms.TextBox();
            this.txtImporteInmT2 = new Controles.NumericTextBox();
            this.txt2T2 = new System.Windows.Forms.TextBox();
            this.txtImporteInmT1 = new Controles.NumericTextBox();
            this.txt1T2 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.mnImporteTrans = new Controles.MNCampo();
            this.txtImporteT4 = new Controles.NumericTextBox();
            this.txt4T1 = new System.Windows.Forms.TextBox();
            this.txtImporteT3 = new Controles.NumericTextBox();
            this.txt3T1 = new System.Windows.Forms.TextBox();
            this.txtImporteT2 = new Controles.NumericTextBox();
            this.txt2T1 = new System.Windows.Forms.TextBox();
            this.txtImporteT1 = new Controles.NumericTextBox();
            this.txt1T1 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.mnImporteAnual = new Controles.MNCampo();
            this.label1 = new System.Windows.Forms.Label();
            this.mnEjercicio = new Controles.MNCampo();
            this.mnImporteMetalico = new Controles.MNCampo();
            this.mnArrendto = new Controles.MNCampo();
            this.mnOperacion = new Controles.MNCampo();
            this.mnClave = new Controles.MNCampo();
            this.mnPais = new Controles.MNCampo();
            this.mnProvincia = new Controles.MNCampo();
            this.mnNombre = new Controles.MNCampo();
            this.mnNifRepresentante = new Controles.MNCampo();
            this.mnNifDeclarado = new Controles.MNCampo();
            this.pnlContenedor.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContenedor
            // 
            this.pnlContenedor.BackColor = System.Drawing.Color.White;
            this.pnlContenedor.Controls.Add(this.label2);
            this.pnlContenedor.Controls.Add(this.txtImporteInmT4);
            this.pnlContenedor.Controls.Add(this.txt4T2);
            this.pnlContenedor.Controls.Add(this.txtImporteInmT3);
            this.pnlContenedor.Controls.Add(this.txt3T2);
            this.pnlContenedor.Controls.Add(this.txtImporteInmT2);
            this.pnlContenedor.Controls.Add(this.txt2T2);
            this.pnlContenedor.Controls.Add(this.txtImporteInmT1);
            this.pnlContenedor.Controls.Add(this.txt1T2);
            this.pnlContenedor.Controls.Add(this.label4);
            this.pnlContenedor.Controls.Add(this.mnImporteTrans);
            this.pnlContenedor.Controls.Add(this.txtImporteT4);
            this.pnlContenedor.Controls.Add(this.txt4T1);
            this.pnlContenedor.Controls.Add(this.txtImporteT3);
            this.pnlContenedor.Controls.Add(this.txt3T1);
            this.pnlContenedor.Controls.Add(this.txtImporteT2);
            this.pnlContenedor.Controls.Add(this.txt2T1);
            this.pnlContenedor.Controls.Add(this.txtImporteT1);
            this.pnlContenedor.Controls.Add(this.txt1T1);
            this.pnlContenedor.Controls.Add(this.label3);
            this.pnlContenedor.Controls.Add(this.mnImporteAnual);
            this.pnlContenedor.Controls.Add(this.label1);
            this.pnlContenedor.Controls.Add(this.mnEjercicio);
            this.pnlContenedor.Controls.Add(this.mnImporteMetalico);
            this.pnlContenedor.Controls.Add(this.mnArrendto);
            this.pnlContenedor.Controls.Add(this.mnOperacion);
            this.pnlContenedor.Controls.Add(this.mnClave);
            this.pnlContenedor.Controls.Add(this.mnPais);
            this.pnlContenedor.Controls.Add(this.mnProvincia);
            this.pnlContenedor.Controls.Add(this.mnNombre);
            this.pnlContenedor.Controls.Add(this.mnNifRepresentante);
            this.pnlContenedor.Controls.Add(this.mnNifDeclarado);
            this.pnlContenedor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContenedor.Location = new System.Drawing.Point(0, 0);
            this.pnlContenedor.Name = "pnlContenedor";
            this.pnlContenedor.Size = new System.Drawing.Size(930, 368);
            this.pnlContenedor.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(408, 169);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(331, 13);
            this.label2.TabIndex = 37;
            this.label2.Text = "Importe anual percibido por transmisiones de inmuebles sujetas a IVA";
            // 
            // txtImporteInmT4
            // 
            this.txtImporteInmT4.AllowNegativeNumbers = true;
            this.txtImporteInmT4.AllowNull = true;
            this.txtImporteInmT4.AllowSpace = false;
            this.txtImporteInmT4.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtImporteInmT4.DecimalValueNullable = null;
            this.txtImporteInmT4.DoubleValue = 0D;
            this.txtImporteInmT4.DoubleValueNullable = null;
            this.txtImporteInmT4.DValue = 0D;
            this.txtImporteInmT4.IntValue = 0;
            this.txtImporteInmT4.IntValueNullable = null;
            this.txtImporteInmT4.Location = new System.Drawing.Point(428, 336);
            this.txtImporteInmT4.MaxDigitosDecimales = 2;
            this.txtImporteInmT4.MaxValue = null;
            this.txtImporteInmT4.MinValue = null;
            this.txtImporteInmT4.Name = "txtImporteInmT4";
            this.txtImporteInmT4.Size = new System.Drawing.Size(226, 20);
            this.txtImporteInmT4.SuspendeOnTextChange = false;
            this.txtImporteInmT4.TabIndex = 20;
            this.txtImporteInmT4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txt4T2
            // 
            this.txt4T2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.txt4T2.Location = new System.Drawing.Point(404, 336);
            this.txt4T2.Name = "txt4T2";
            this.txt4T2.Size = new System.Drawing.Size(25, 20);
            this.txt4T2.TabIndex = 0;
            this.txt4T2.TabStop = false;
            this.txt4T2.Text = "4T";
            this.txt4T2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtImporteInmT3
            // 
            this.txtImporteInmT3.AllowNegativeNumbers = true;
            this.txtImporteInmT3.AllowNull = true;
            this.txtImporteInmT3.AllowSpace = false;
            this.txtImporteInmT3.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtImporteInmT3.DecimalValueNullable = null;
            this.txtImporteInmT3.DoubleValue = 0D;
            this.txtImporteInmT3.DoubleValueNullable = null;
            this.txtImporteInmT3.DValue = 0D;
            this.txtImporteInmT3.IntValue = 0;
            this.txtImporteInmT3.IntValueNullable = null;
            this.txtImporteInmT3.Location = new System.Drawing.Point(428, 310);
            this.txtImporteInmT3.MaxDigitosDecimales = 2;
            this.txtImporteInmT3.MaxValue = null;
            this.txtImporteInmT3.MinValue = null;
            this.txtImporteInmT3.Name = "txtImporteInmT3";
            this.txtImporteInmT3.Size = new System.Drawing.Size(226, 20);
            this.txtImporteInmT3.SuspendeOnTextChange = false;
            this.txtImporteInmT3.TabIndex = 19;
            this.txtImporteInmT3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txt3T2
            // 
            this.txt3T2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.txt3T2.Location = new System.Drawing.Point(404, 310);
            this.txt3T2.Name = "txt3T2";
            this.txt3T2.Size = new System.Drawing.Size(25, 20);
            this.txt3T2.TabIndex = 0;
            this.txt3T2.TabStop = false;
            this.txt3T2.Text = "3T";
            this.txt3T2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtImporteInmT2
            // 
            this.txtImporteInmT2.AllowNegativeNumbers = true;
            this.txtImporteInmT2.AllowNull = true;
            this.txtImporteInmT2.AllowSpace = false;
            this.txtImporteInmT2.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtImporteInmT2.DecimalValueNullable = null;
            this.txtImporteInmT2.DoubleValue = 0D;
            this.txtImporteInmT2.DoubleValueNullable = null;
            this.txtImporteInmT2.DValue = 0D;
            this.txtImporteInmT2.IntValue = 0;
            this.txtImporteInmT2.IntValueNullable = null;
            this.txtImporteInmT2.Location = new System.Drawing.Point(428, 284);
            this.txtImporteInmT2.MaxDigitosDecimales = 2;
            this.txtImporteInmT2.MaxValue = null;
            this.txtImporteInmT2.MinValue = null;
            this.txtImporteInmT2.Name = "txtImporteInmT2";
            this.txtImporteInmT2.Size = new System.Drawing.Size(226, 20);
            this.txtImporteInmT2.SuspendeOnTextChange = false;
            this.txtImporteInmT2.TabIndex = 18;
            this.txtImporteInmT2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txt2T2
            // 
            this.txt2T2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.txt2T2.Location = new System.Drawing.Point(404, 284);
            this.txt2T2.Name = "txt2T2";
            this.txt2T2.Size = new System.Drawing.Size(25, 20);
            this.txt2T2.TabIndex = 0;
            this.txt2T2.TabStop = false;
            this.txt2T2.Text = "2T";
            this.txt2T2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtImporteInmT1
            // 
            this.txtImporteInmT1.AllowNegativeNumbers = true;
            this.txtImporteInmT1.AllowNull = true;
            this.txtImporteInmT1.AllowSpace = false;
            this.txtImporteInmT1.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtImporteInmT1.DecimalValueNullable = null;
            this.txtImporteInmT1.DoubleValue = 0D;
            this.txtImporteInmT1.DoubleValueNullable = null;
            this.txtImporteInmT1.DValue = 0D;
            this.txtImporteInmT1.IntValue = 0;
            this.txtImporteInmT1.IntValueNullable = null;
            this.txtImporteInmT1.Location = new System.Drawing.Point(428, 258);
            this.txtImporteInmT1.MaxDigitosDecimales = 2;
            this.txtImporteInmT1.MaxValue = null;
            this.txtImporteInmT1.MinValue = null;
            this.txtImporteInmT1.Name = "txtImporteInmT1";
            this.txtImporteInmT1.Size = new System.Drawing.Size(226, 20);
            this.txtImporteInmT1.SuspendeOnTextChange = false;
            this.txtImporteInmT1.TabIndex = 17;
            this.txtImporteInmT1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txt1T2
            // 
            this.txt1T2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.txt1T2.Location = new System.Drawing.Point(404, 258);
            this.txt1T2.Name = "txt1T2";
            this.txt1T2.Size = new System.Drawing.Size(25, 20);
            this.txt1T2.TabIndex = 0;
            this.txt1T2.TabStop = false;
            this.txt1T2.Text = "1T";
            this.txt1T2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(401, 232);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(346, 13);
            this.label4.TabIndex = 28;
            this.label4.Text = "Importe trimestral percibido por transmisiones de inmuebles sujetas a IVA";
            // 
            // mnImporteTrans
            // 
            this.mnImporteTrans.AutoHideBorder = false;
            this.mnImporteTrans.BackColor = System.Drawing.SystemColors.Window;
            this.mnImporteTrans.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnImporteTrans.ColumnasQueOcupa = 0;
            this.mnImporteTrans.Etiqueta = "";
            this.mnImporteTrans.FilasQueOcupa = 0;
            this.mnImporteTrans.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnImporteTrans.Location = new System.Drawing.Point(404, 169);
            this.mnImporteTrans.MaxLength = 0;
            this.mnImporteTrans.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnImporteTrans.Name = "mnImporteTrans";
            this.mnImporteTrans.Size = new System.Drawing.Size(250, 46);
            this.mnImporteTrans.SoloLectura = false;
            this.mnImporteTrans.TabIndex = 16;
            this.mnImporteTrans.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Decimal;
            this.mnImporteTrans.Valor = null;
            // 
            // txtImporteT4
            // 
            this.txtImporteT4.AllowNegativeNumbers = true;
            this.txtImporteT4.AllowNull = true;
            this.txtImporteT4.AllowSpace = false;
            this.txtImporteT4.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtImporteT4.DecimalValueNullable = null;
            this.txtImporteT4.DoubleValue = 0D;
            this.txtImporteT4.DoubleValueNullable = null;
            this.txtImporteT4.DValue = 0D;
            this.txtImporteT4.IntValue = 0;
            this.txtImporteT4.IntValueNullable = null;
            this.txtImporteT4.Location = new System.Drawing.Point(47, 336);
            this.txtImporteT4.MaxDigitosDecimales = 2;
            this.txtImporteT4.MaxValue = null;
            this.txtImporteT4.MinValue = null;
            this.txtImporteT4.Name = "txtImporteT4";
            this.txtImporteT4.Size = new System.Drawing.Size(223, 20);
            this.txtImporteT4.SuspendeOnTextChange = false;
            this.txtImporteT4.TabIndex = 15;
            this.txtImporteT4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txt4T1
            // 
            this.txt4T1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.txt4T1.Location = new System.Drawing.Point(23, 336);
            this.txt4T1.Name = "txt4T1";
            this.txt4T1.Size = new System.Drawing.Size(25, 20);
            this.txt4T1.TabIndex = 0;
            this.txt4T1.TabStop = false;
            this.txt4T1.Text = "4T";
            this.txt4T1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtImporteT3
            // 
            this.txtImporteT3.AllowNegativeNumbers = true;
            this.txtImporteT3.AllowNull = true;
            this.txtImporteT3.AllowSpace = false;
            this.txtImporteT3.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtImporteT3.DecimalValueNullable = null;
            this.txtImporteT3.DoubleValue = 0D;
            this.txtImporteT3.DoubleValueNullable = null;
            this.txtImporteT3.DValue = 0D;
            this.txtImporteT3.IntValue = 0;
            this.txtImporteT3.IntValueNullable = null;
            this.txtImporteT3.Location = new System.Drawing.Point(47, 310);
            this.txtImporteT3.MaxDigitosDecimales = 2;
            this.txtImporteT3.MaxValue = null;
            this.txtImporteT3.MinValue = null;
            this.txtImporteT3.Name = "txtImporteT3";
            this.txtImporteT3.Size = new System.Drawing.Size(223, 20);
            this.txtImporteT3.SuspendeOnTextChange = false;
            this.txtImporteT3.TabIndex = 14;
            this.txtImporteT3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txt3T1
            // 
            this.txt3T1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.txt3T1.Location = new System.Drawing.Point(23, 310);
            this.txt3T1.Name = "txt3T1";
            this.txt3T1.Size = new System.Drawing.Size(25, 20);
            this.txt3T1.TabIndex = 0;
            this.txt3T1.TabStop = false;
            this.txt3T1.Text = "3T";
            this.txt3T1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtImporteT2
            // 
            this.txtImporteT2.AllowNegativeNumbers = true;
            this.txtImporteT2.AllowNull = true;
            this.txtImporteT2.AllowSpace = false;
            this.txtImporteT2.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtImporteT2.DecimalValueNullable = null;
            this.txtImporteT2.DoubleValue = 0D;
            this.txtImporteT2.DoubleValueNullable = null;
            this.txtImporteT2.DValue = 0D;
            this.txtImporteT2.IntValue = 0;
            this.txtImporteT2.IntValueNullable = null;
            this.txtImporteT2.Location = new System.Drawing.Point(47, 284);
            this.txtImporteT2.MaxDigitosDecimales = 2;
            this.txtImporteT2.MaxValue = null;
            this.txtImporteT2.MinValue = null;
            this.txtImporteT2.Name = "txtImporteT2";
            this.txtImporteT2.Size = new System.Drawing.Size(223, 20);
            this.txtImporteT2.SuspendeOnTextChange = false;
            this.txtImporteT2.TabIndex = 13;
            this.txtImporteT2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txt2T1
            // 
            this.txt2T1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.txt2T1.Location = new System.Drawing.Point(23, 284);
            this.txt2T1.Name = "txt2T1";
            this.txt2T1.Size = new System.Drawing.Size(25, 20);
            this.txt2T1.TabIndex = 0;
            this.txt2T1.TabStop = false;
            this.txt2T1.Text = "2T";
            this.txt2T1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtImporteT1
            // 
            this.txtImporteT1.AllowNegativeNumbers = true;
            this.txtImporteT1.AllowNull = true;
            this.txtImporteT1.AllowSpace = false;
            this.txtImporteT1.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtImporteT1.DecimalValueNullable = null;
            this.txtImporteT1.DoubleValue = 0D;
            this.txtImporteT1.DoubleValueNullable = null;
            this.txtImporteT1.DValue = 0D;
            this.txtImporteT1.IntValue = 0;
            this.txtImporteT1.IntValueNullable = null;
            this.txtImporteT1.Location = new System.Drawing.Point(47, 258);
            this.txtImporteT1.MaxDigitosDecimales = 2;
            this.txtImporteT1.MaxValue = null;
            this.txtImporteT1.MinValue = null;
            this.txtImporteT1.Name = "txtImporteT1";
            this.txtImporteT1.Size = new System.Drawing.Size(223, 20);
            this.txtImporteT1.SuspendeOnTextChange = false;
            this.txtImporteT1.TabIndex = 12;
            this.txtImporteT1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txt1T1
            // 
            this.txt1T1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.txt1T1.Location = new System.Drawing.Point(23, 258);
            this.txt1T1.Name = "txt1T1";
            this.txt1T1.Size = new System.Drawing.Size(25, 20);
            this.txt1T1.TabIndex = 0;
            this.txt1T1.TabStop = false;
            this.txt1T1.Text = "1T";
            this.txt1T1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(20, 232);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(178, 13);
            this.label3.TabIndex = 17;
            this.label3.Text = "Importe trimestral de las operaciones";
            // 
            // mnImporteAnual
            // 
            this.mnImporteAnual.AutoHideBorder = false;
            this.mnImporteAnual.BackColor = System.Drawing.SystemColors.Window;
            this.mnImporteAnual.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnImporteAnual.ColumnasQueOcupa = 0;
            this.mnImporteAnual.Etiqueta = "Importe anual de las operaciones";
            this.mnImporteAnual.FilasQueOcupa = 0;
            this.mnImporteAnual.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnImporteAnual.Location = new System.Drawing.Point(23, 169);
            this.mnImporteAnual.MaxLength = 0;
            this.mnImporteAnual.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnImporteAnual.Name = "mnImporteAnual";
            this.mnImporteAnual.Size = new System.Drawing.Size(247, 46);
            this.mnImporteAnual.SoloLectura = false;
            this.mnImporteAnual.TabIndex = 11;
            this.mnImporteAnual.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Decimal;
            this.mnImporteAnual.Valor = null;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(20, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(10, 13);
            this.label1.TabIndex = 14;
            this.label1.Text = "l";
            // 
            // mnEjercicio
            // 
            this.mnEjercicio.AutoHideBorder = false;
            this.mnEjercicio.BackColor = System.Drawing.SystemColors.Window;
            this.mnEjercicio.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnEjercicio.ColumnasQueOcupa = 0;
            this.mnEjercicio.Etiqueta = "Ejercicio";
            this.mnEjercicio.FilasQueOcupa = 0;
            this.mnEjercicio.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnEjercicio.Location = new System.Drawing.Point(788, 102);
            this.mnEjercicio.MaxLength = 0;
            this.mnEjercicio.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnEjercicio.Name = "mnEjercicio";
            this.mnEjercicio.Size = new System.Drawing.Size(122, 46);
            this.mnEjercicio.SoloLectura = false;
            this.mnEjercicio.TabIndex = 10;
            this.mnEjercicio.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnEjercicio.Valor = "";
            // 
            // mnImporteMetalico
            // 
            this.mnImporteMetalico.AutoHideBorder = false;
            this.mnImporteMetalico.BackColor = System.Drawing.SystemColors.Window;
            this.mnImporteMetalico.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnImporteMetalico.ColumnasQueOcupa = 0;
            this.mnImporteMetalico.Etiqueta = "Importe en metálico";
            this.mnImporteMetalico.FilasQueOcupa = 0;
            this.mnImporteMetalico.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnImporteMetalico.Location = new System.Drawing.Point(660, 102);
            this.mnImporteMetalico.MaxLength = 0;
            this.mnImporteMetalico.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnImporteMetalico.Name = "mnImporteMetalico";
            this.mnImporteMetalico.Size = new System.Drawing.Size(122, 46);
            this.mnImporteMetalico.SoloLectura = false;
            this.mnImporteMetalico.TabIndex = 9;
            this.mnImporteMetalico.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Decimal;
            this.mnImporteMetalico.Valor = null;            
            // 
            // mnArrendto
            // 
            this.mnArrendto.AutoHideBorder = false;
            this.mnArrendto.BackColor = System.Drawing.SystemColors.Window;
            this.mnArrendto.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnArrendto.ColumnasQueOcupa = 0;
            this.mnArrendto.Etiqueta = "Arrendto. local negocio";
            this.mnArrendto.FilasQueOcupa = 0;
            this.mnArrendto.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnArrendto.Location = new System.Drawing.Point(532, 102);
            this.mnArrendto.MaxLength = 0;
            this.mnArrendto.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnArrendto.Name = "mnArrendto";
            this.mnArrendto.Size = new System.Drawing.Size(122, 46);
            this.mnArrendto.SoloLectura = false;
            this.mnArrendto.TabIndex = 8;
            this.mnArrendto.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnArrendto.Valor = "";
            // 
            // mnOperacion
            // 
            this.mnOperacion.AutoHideBorder = false;
            this.mnOperacion.BackColor = System.Drawing.SystemColors.Window;
            this.mnOperacion.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnOperacion.ColumnasQueOcupa = 0;
            this.mnOperacion.Etiqueta = "Operación seguro";
            this.mnOperacion.FilasQueOcupa = 0;
            this.mnOperacion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnOperacion.Location = new System.Drawing.Point(404, 102);
            this.mnOperacion.MaxLength = 0;
            this.mnOperacion.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnOperacion.Name = "mnOperacion";
            this.mnOperacion.Size = new System.Drawing.Size(122, 46);
            this.mnOperacion.SoloLectura = false;
            this.mnOperacion.TabIndex = 7;
            this.mnOperacion.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnOperacion.Valor = "";
            // 
            // mnClave
            // 
            this.mnClave.AutoHideBorder = false;
            this.mnClave.BackColor = System.Drawing.SystemColors.Window;
            this.mnClave.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnClave.ColumnasQueOcupa = 0;
            this.mnClave.Etiqueta = "Clave operación";
            this.mnClave.FilasQueOcupa = 0;
            this.mnClave.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnClave.Location = new System.Drawing.Point(276, 102);
            this.mnClave.MaxLength = 0;
            this.mnClave.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnClave.Name = "mnClave";
            this.mnClave.Size = new System.Drawing.Size(122, 46);
            this.mnClave.SoloLectura = false;
            this.mnClave.TabIndex = 5;
            this.mnClave.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnClave.Valor = "";
            // 
            // mnPais
            // 
            this.mnPais.AutoHideBorder = false;
            this.mnPais.BackColor = System.Drawing.SystemColors.Window;
            this.mnPais.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnPais.ColumnasQueOcupa = 0;
            this.mnPais.Etiqueta = "País (código)";
            this.mnPais.FilasQueOcupa = 0;
            this.mnPais.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnPais.Location = new System.Drawing.Point(148, 102);
            this.mnPais.MaxLength = 0;
            this.mnPais.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnPais.Name = "mnPais";
            this.mnPais.Size = new System.Drawing.Size(122, 46);
            this.mnPais.SoloLectura = false;
            this.mnPais.TabIndex = 4;
            this.mnPais.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnPais.Valor = "";
            // 
            // mnProvincia
            // 
            this.mnProvincia.AutoHideBorder = false;
            this.mnProvincia.BackColor = System.Drawing.SystemColors.Window;
            this.mnProvincia.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnProvincia.ColumnasQueOcupa = 0;
            this.mnProvincia.Etiqueta = "Provincia (código)";
            this.mnProvincia.FilasQueOcupa = 0;
            this.mnProvincia.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnProvincia.Location = new System.Drawing.Point(20, 102);
            this.mnProvincia.MaxLength = 0;
            this.mnProvincia.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnProvincia.Name = "mnProvincia";
            this.mnProvincia.Size = new System.Drawing.Size(122, 46);
            this.mnProvincia.SoloLectura = false;
            this.mnProvincia.TabIndex = 3;
            this.mnProvincia.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnProvincia.Valor = "";
            // 
            // mnNombre
            // 
            this.mnNombre.AutoHideBorder = false;
            this.mnNombre.BackColor = System.Drawing.SystemColors.Window;
            this.mnNombre.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnNombre.ColumnasQueOcupa = 0;
            this.mnNombre.Etiqueta = "Apellidos y nombre, razón social o denominación del perceptor";
            this.mnNombre.FilasQueOcupa = 0;
            this.mnNombre.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnNombre.Location = new System.Drawing.Point(276, 50);
            this.mnNombre.MaxLength = 0;
            this.mnNombre.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnNombre.Name = "mnNombre";
            this.mnNombre.Size = new System.Drawing.Size(634, 46);
            this.mnNombre.SoloLectura = false;
            this.mnNombre.TabIndex = 2;
            this.mnNombre.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnNombre.Valor = "";
            // 
            // mnNifRepresentante
            // 
            this.mnNifRepresentante.AutoHideBorder = false;
            this.mnNifRepresentante.BackColor = System.Drawing.SystemColors.Window;
            this.mnNifRepresentante.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnNifRepresentante.ColumnasQueOcupa = 0;
            this.mnNifRepresentante.Etiqueta = "NIF representante";
            this.mnNifRepresentante.FilasQueOcupa = 0;
            this.mnNifRepresentante.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnNifRepresentante.Location = new System.Drawing.Point(148, 50);
            this.mnNifRepresentante.MaxLength = 0;
            this.mnNifRepresentante.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnNifRepresentante.Name = "mnNifRepresentante";
            this.mnNifRepresentante.Size = new System.Drawing.Size(122, 46);
            this.mnNifRepresentante.SoloLectura = false;
            this.mnNifRepresentante.TabIndex = 1;
            this.mnNifRepresentante.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnNifRepresentante.Valor = "";
            // 
            // mnNifDeclarado
            // 
            this.mnNifDeclarado.AutoHideBorder = false;
            this.mnNifDeclarado.BackColor = System.Drawing.SystemColors.Window;
            this.mnNifDeclarado.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnNifDeclarado.ColumnasQueOcupa = 0;
            this.mnNifDeclarado.Etiqueta = "NIF declarado";
            this.mnNifDeclarado.FilasQueOcupa = 0;
            this.mnNifDeclarado.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnNifDeclarado.Location = new System.Drawing.Point(20, 50);
            this.mnNifDeclarado.MaxLength = 0;
            this.mnNifDeclarado.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnNifDeclarado.Name = "mnNifDeclarado";
            this.mnNifDeclarado.Size = new System.Drawing.Size(122, 46);
            this.mnNifDeclarado.SoloLectura = false;
            this.mnNifDeclarado.TabIndex = 0;
            this.mnNifDeclarado.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnNifDeclarado.Valor = "";
            // 
            // pnlDeclarante347
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlContenedor);
            this.Name = "pnlDeclarante347";
            this.Size = new System.Drawing.Size(930, 368);
            this.pnlContenedor.ResumeLayout(false);
            this.pnlContenedor.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// mnImporteAnual and mnImporteTrans are overwritten by the Leave handlers whenever the
        /// user leaves a quarterly box.
        /// </summary>
        private System.Windows.Forms.Panel pnlContenedor;
        private System.Windows.Forms.Label label3;
        private Controles.MNCampo mnImporteAnual;
        private System.Windows.Forms.Label label1;
        private Controles.MNCampo mnEjercicio;
        private Controles.MNCampo mnImporteMetalico;
        private Controles.MNCampo mnArrendto;
        private Controles.MNCampo mnOperacion;
        private Controles.MNCampo mnClave;
        private Controles.MNCampo mnPais;
        private Controles.MNCampo mnProvincia;
        private Controles.MNCampo mnNombre;
        private Controles.MNCampo mnNifRepresentante;
        private Controles.MNCampo mnNifDeclarado;
        private Controles.NumericTextBox txtImporteInmT4;
        private System.Windows.Forms.TextBox txt4T2;
        private Controles.NumericTextBox txtImporteInmT3;
        private System.Windows.Forms.TextBox txt3T2;
        private Controles.NumericTextBox txtImporteInmT2;
        private System.Windows.Forms.TextBox txt2T2;
        private Controles.NumericTextBox txtImporteInmT1;
        private System.Windows.Forms.TextBox txt1T2;
        private System.Windows.Forms.Label label4;
        private Controles.MNCampo mnImporteTrans;
        private Controles.NumericTextBox txtImporteT4;
        private System.Windows.Forms.TextBox txt4T1;
        private Controles.NumericTextBox txtImporteT3;
        private System.Windows.Forms.TextBox txt3T1;
        private Controles.NumericTextBox txtImporteT2;
        private System.Windows.Forms.TextBox txt2T1;
        private Controles.NumericTextBox txtImporteT1;
        private System.Windows.Forms.TextBox txt1T1;
        private System.Windows.Forms.Label label2;
        #endregion
    }
}
