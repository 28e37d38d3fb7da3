/*
 * Collects a collection date and a counter-account, then settles every line of a remittance in a
 * background progress dialog. btnAceptar_Click loads the remittance lines and passes them to
 * AsyncCobrar in one object array, together with the date and the account. AsyncCobrar builds one
 * collection record per line and posts it through ServicioCobros. Afterwards, when the
 * configuration flags and the single-entry option allow it, it sends the whole remittance
 * collection to the journal. The load handler fills the account control from the current fiscal
 * year's accounting configuration, and the config given to the constructor is read both there and
 * in the worker.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Dynamic;
using System.Linq;
using System.Windows.Forms;
using Comun.AppContext;
using Modelo.Configuracion;
using Modelo.Entidades;
using Modelo.Servicios.ServicioCobros;
using Modelo.Servicios.ServicioRemesas;

namespace Comun.Facturas.Forms
{
   using static Modelo.Factorias.Servicios;
   public class frmCobrarRemesa : Controles.IxraLix.MNAdjustableForm
   {
      #region Atributos
      private config _configuracion;
      private int _idRemesa;
      /// <summary>
      /// When true, each receipt is posted with the single-entry flag, and the remittance may then
      /// be sent to the journal as one entry after the loop.
      /// </summary>
      private bool _esasientounico;
      #endregion Atributos

      #region Constructor
      public frmCobrarRemesa()
      {
         InitializeComponent();
      }

      public frmCobrarRemesa(config config ,int idRemesa, bool esasientounico = false)
      {
         InitializeComponent();
         _configuracion = config;
         _idRemesa = idRemesa;
         _esasientounico = esasientounico;
      }

      #endregion Constructor

      #region Eventos

      private void btnAceptar_Click(object sender, EventArgs e)
      {
         var srv = new Modelo.Servicios.ServicioRemesas.ServicioRemesas();

         var lineremes = srv.buscarLineremesDeRemesa(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, _idRemesa);
         var progreso = new ProgressForm("Cobrando ....");
         progreso.DoWork += this.AsyncCobrar;
         // The array order (lines, date with the time removed, account) must match the positional
         // casts in AsyncCobrar.
         progreso.Argument = new object[] {lineremes, dtFechaCobro.CampoFecha.DateTime.Date,ctrlCuentaCobro.Cuenta};

         // Any result other than OK shows the error that the progress form recorded.
         if (progreso.ShowDialog(this) != DialogResult.OK)
            progreso.ShowErrorMessage();

         DialogResult = System.Windows.Forms.DialogResult.OK;
         Close();
      }

      private void AsyncCobrar(ProgressForm sender, DoWorkEventArgs e)
      {
         var parametros = (object[]) e.Argument;
         var lineremes = (List<Modelo.Entidades.linereme>) parametros[0];
         var fecha = (DateTime) parametros[1];
         var ctaConTraPartida = Convert.ToString(parametros[2]);

         // The worker builds its own context from the application instance, the company and the
         // form's configuration, with the operator left null.
         var contextoUsu = new Modelo.Contexto.ContextoUsu(Comun.AppContext.AppContext.instancia, Comun.AppContext.AppContext.numEmpresa, null, _configuracion);
         var srv = new Modelo.Servicios.ServicioCobros.ServicioCobros();

         int paso = 0;
         foreach (var linereme in lineremes)
         {
            // Each line's concept and amount become one collected record, dated with the chosen
            // date and set against the chosen account, with no document or observations.
            Modelo.Servicios.ServicioCobros.ServicioCobros.PrevcobrosCobrado prevcobro = new Modelo.Servicios.ServicioCobros.ServicioCobros.PrevcobrosCobrado
            {
               fecha = fecha,
               concepto = linereme.concepto,
               importe = Convert.ToDecimal(linereme.importe),
               contrapartida = ctaConTraPartida,
               documento = null,
               observaciones = null
            };

            sender.SetProgress(++paso/lineremes.Count,$"Cobrando {paso}/{lineremes.Count} ",false);
            // Posts this line's collection and forwards the single-entry flag given to the
            // constructor.
            srv.cobrarReciboRemesado(contextoUsu, linereme,prevcobro,this._esasientounico,true);         
         }

         // The journal entry is generated only when all five conditions hold: bverContPGC is 1,
         // bGenAsientosAuto is non-zero, basientocobroremesa is 1, the remittance id is positive
         // and single-entry mode is on.
         if (_configuracion.bverContPGC == 1 
             && _configuracion.bGenAsientosAuto != 0
             && _configuracion.basientocobroremesa == 1 
             && _idRemesa > 0 
             && _esasientounico)
         {
            // The remittance is read again, so the journal step is skipped when buscarRemesa
            // returns null.
            remesas remesa = Modelo.Factorias.Servicios.ServicioRemesas.buscarRemesa(Comun.AppContext.AppContext.instancia, Comun.AppContext.AppContext.numEmpresa,
               _idRemesa);

            if (remesa != null)
            {
               sender.SetProgress(1,"Enviando a diario....", false );
               Modelo.Factorias.Servicios.ServicioContabilidad.EnviarCobroRemesaADiario(Comun.AppContext.AppContext.instancia,
                  Comun.AppContext.AppContext.numEmpresa, _idRemesa, -1, Comun.AppContext.AppContext.ejercicio, false);
            }
         }
      }

      private void frmCobrarRemesa_Load(object sender, EventArgs e)
      {
         // The account is loaded first, and the date then defaults to today, with no clear button
         // and resetting to the current date.
         InicializarCtaCobro();

         dtFechaCobro.CampoFecha.Properties.ShowClear = false;
         dtFechaCobro.CampoFecha.defaultValueOnReset = Controles.MNDateEdit.defaultValuesOnReset.FechaActual;

         dtFechaCobro.CampoFecha.DateTime = DateTime.Today;

         // The account panel is shown only when bverContPGC equals 1; when it is hidden, the
         // preloaded account is still passed to the worker.
         pnlCuentaCobro.Visible = _configuracion.bverContPGC == 1;
      }

      private void InicializarCtaCobro()
      {
         // The fiscal year comes from the company, not from the chosen collection date.
         var ejercicio = Modelo.Facturacion.Auxiliar.obtenerEjercicio(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa);
         ctrlCuentaCobro.inicializar(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, ejercicio);

         var cueconta = Modelo.Factorias.Servicios.ServicioContabilidad.ObtenerConfiguracionCuentas(Comun.AppContext.AppContext.instancia, Comun.AppContext.AppContext.numEmpresa, ejercicio);

         // Preselects the contfact account from that year's accounting configuration.
         ctrlCuentaCobro.Cuenta = cueconta.contfact;

      }


      private void btnCancelar_Click(object sender, EventArgs e)
      {
         this.Close();
      }

      #endregion Eventos

      #region Diseñador

      private System.Windows.Forms.Panel panel2;
      private Controles.MNCampo dtFechaCobro;
      private System.Windows.Forms.Panel pnlCuentaCobro;
      private Comun.Seleccion.ctrlSeleccionCuentaContable ctrlCuentaCobro;
      private Controles.LabelMN labelMN1;
      private System.Windows.Forms.Panel panel4;
      private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
      private Controles.IxraLix.DaltaVia_WinForms btnAceptar;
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
         this.panel2 = new System.Windows.Forms.Panel();
         this.dtFechaCobro = new Controles.MNCampo();
         this.pnlCuentaCobro = new System.Windows.Forms.Panel();
         this.labelMN1 = new Controles.LabelMN();
         this.panel4 = new System.Windows.Forms.Panel();
         this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
         this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
         this.ctrlCuentaCobro = new Comun.Seleccion.ctrlSeleccionCuentaContable();
         this.panel2.SuspendLayout();
         this.pnlCuentaCobro.SuspendLayout();
         this.panel4.SuspendLayout();
         this.SuspendLayout();
         // 
         // panel2
         // 
         this.panel2.BackColor = System.Drawing.Color.White;
         this.panel2.Controls.Add(this.dtFechaCobro);
         this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
         this.panel2.Location = new System.Drawing.Point(0, 0);
         this.panel2.Margin = new System.Windows.Forms.Padding(5);
         this.panel2.Name = "panel2";
         this.panel2.Size = new System.Drawing.Size(283, 63);
         this.panel2.TabIndex = 2;
         // 
         // dtFechaCobro
         // 
         this.dtFechaCobro.AutoHideBorder = false;
         this.dtFechaCobro.BackColor = System.Drawing.SystemColors.Window;
         this.dtFechaCobro.Color = System.Drawing.Color.FromArgb(33, 33, 33);
         this.dtFechaCobro.ColumnasQueOcupa = 0;
         this.dtFechaCobro.Etiqueta = "Fecha Cobro";
         this.dtFechaCobro.FilasQueOcupa = 0;
         this.dtFechaCobro.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
         this.dtFechaCobro.Location = new System.Drawing.Point(63, 11);
         this.dtFechaCobro.MaxLength = 0;
         this.dtFechaCobro.MinimumSize = new System.Drawing.Size(0, 43);
         this.dtFechaCobro.Name = "dtFechaCobro";
         this.dtFechaCobro.Size = new System.Drawing.Size(158, 46);
         this.dtFechaCobro.SoloLectura = false;
         this.dtFechaCobro.TabIndex = 0;
         this.dtFechaCobro.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
         this.dtFechaCobro.Valor = null;
         // 
         // pnlCuentaCobro
         // 
         this.pnlCuentaCobro.BackColor = System.Drawing.Color.White;
         this.pnlCuentaCobro.Controls.Add(this.ctrlCuentaCobro);
         this.pnlCuentaCobro.Controls.Add(this.labelMN1);
         this.pnlCuentaCobro.Dock = System.Windows.Forms.DockStyle.Top;
         this.pnlCuentaCobro.Location = new System.Drawing.Point(0, 63);
         this.pnlCuentaCobro.Name = "pnlCuentaCobro";
         this.pnlCuentaCobro.Size = new System.Drawing.Size(283, 71);
         this.pnlCuentaCobro.TabIndex = 31;
         // 
         // labelMN1
         // 
         this.labelMN1.AutoSize = true;
         this.labelMN1.campoTipoFicherocli = null;
         this.labelMN1.Estilo = Controles.LabelMN.EEstiloLabel.Normal;
         this.labelMN1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
         this.labelMN1.ForeColor = System.Drawing.Color.FromArgb(135, 135, 135);
         this.labelMN1.LlaveEtiexcel = null;
         this.labelMN1.LlaveIni = null;
         this.labelMN1.Location = new System.Drawing.Point(26, 5);
         this.labelMN1.Name = "labelMN1";
         this.labelMN1.SeccionIni = null;
         this.labelMN1.Size = new System.Drawing.Size(246, 13);
         this.labelMN1.TabIndex = 28;
         this.labelMN1.TablaEtiexcel = null;
         this.labelMN1.Text = "Introduzca la cuenta de contrapartida de la factura";
         // 
         // panel4
         // 
         this.panel4.Controls.Add(this.btnCancelar);
         this.panel4.Controls.Add(this.btnAceptar);
         this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
         this.panel4.Location = new System.Drawing.Point(0, 134);
         this.panel4.Name = "panel4";
         this.panel4.Size = new System.Drawing.Size(283, 53);
         this.panel4.TabIndex = 32;
         // 
         // btnCancelar
         // 
         this.btnCancelar.Anchor = System.Windows.Forms.AnchorStyles.None;
         this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
         this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.btnCancelar.FlatAppearance.BorderSize = 0;
         this.btnCancelar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
         this.btnCancelar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
         this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.btnCancelar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.btnCancelar.ForeColor = System.Drawing.Color.White;
         this.btnCancelar.Location = new System.Drawing.Point(144, 6);
         this.btnCancelar.Name = "btnCancelar";
         this.btnCancelar.Size = new System.Drawing.Size(90, 40);
         this.btnCancelar.TabIndex = 8;
         this.btnCancelar.Text = "&Cancelar";
         this.btnCancelar.UseVisualStyleBackColor = true;
         this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
         // 
         // btnAceptar
         // 
         this.btnAceptar.Anchor = System.Windows.Forms.AnchorStyles.None;
         this.btnAceptar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
         this.btnAceptar.FlatAppearance.BorderSize = 0;
         this.btnAceptar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
         this.btnAceptar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
         this.btnAceptar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.btnAceptar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.btnAceptar.ForeColor = System.Drawing.Color.White;
         this.btnAceptar.Location = new System.Drawing.Point(48, 6);
         this.btnAceptar.Name = "btnAceptar";
         this.btnAceptar.Size = new System.Drawing.Size(90, 40);
         this.btnAceptar.TabIndex = 6;
         this.btnAceptar.Text = "&Aceptar";
         this.btnAceptar.UseVisualStyleBackColor = true;
         this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
         // 
         // ctrlCuentaCobro
         // 
         this.ctrlCuentaCobro.BackColor = System.Drawing.Color.Transparent;
         this.ctrlCuentaCobro.Cuenta = null;
         this.ctrlCuentaCobro.Location = new System.Drawing.Point(7, 25);
         this.ctrlCuentaCobro.Name = "ctrlCuentaCobro";
         this.ctrlCuentaCobro.Prefijo = null;
         this.ctrlCuentaCobro.PrefijoMayor = null;
         this.ctrlCuentaCobro.PrefijoMenor = null;
         this.ctrlCuentaCobro.ReadOnly = false;
         this.ctrlCuentaCobro.Size = new System.Drawing.Size(269, 24);
         this.ctrlCuentaCobro.TabIndex = 3;
         // 
         // frmCobrarRemesa
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.BackColor = System.Drawing.Color.White;
         this.ClientSize = new System.Drawing.Size(283, 187);
         this.Controls.Add(this.panel4);
         this.Controls.Add(this.pnlCuentaCobro);
         this.Controls.Add(this.panel2);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "frmCobrarRemesa";
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
         this.Text = "Cobrar Remesa";
         this.Load += new System.EventHandler(this.frmCobrarRemesa_Load);
         this.panel2.ResumeLayout(false);
         this.pnlCuentaCobro.ResumeLayout(false);
         this.pnlCuentaCobro.PerformLayout();
         this.panel4.ResumeLayout(false);
         this.ResumeLayout(false);
      }

      #endregion Diseñador

   }
}
