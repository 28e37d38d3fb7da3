/*
 * Dialog that lists an invoice's scheduled collections through an embedded pnlPrevCobro panel and,
 * in selection mode, returns the one the user picks. The constructor stores the user context,
 * invoice, year, account class and optional client, then sets the window title. On load,
 * CargarCobros binds the panel either to the related record or to the invoice itself. The form is
 * then shown, and ComprobarCobro starts a collection at once when exactly one uncollected row
 * exists. The private properties are shortcuts into the stored ContextoUsu.
 */
#region

using System;
using System.ComponentModel;
using System.Windows.Forms;
using Comun.AppContext;
using static Comun.Auxiliar.Disenho;
using Comun.Facturas.Pestañas;
using Modelo;
using Modelo.Contexto;
using Modelo.Entidades;
using Modelo.Servicios.ServicioFacturacion;

#endregion

namespace Comun.Facturas.Forms
{
   /// <summary>
   /// Formulario que permite consultar y operar sobre los cobros del cliente
   /// </summary>
   public class frmCobros : Controles.IxraLix.LorreVik
   {
      #region Atributos

      private ContextoUsu contexto;
      private IFactura factura;
      private int ejercicio;
      private ClaseCuenta tipo;
      private clientes cliente;

      #endregion

      #region Propiedades

      #region De ContextoUsuario

      private string instancia
      {
         get
         {
            // The explicit cast means the context passed in must be a ContextoCom, or this getter
            // throws InvalidCastException.
            return ((ContextoCom)this.contexto).instancia;
         }
      }

      private int numEmpresa
      {
         get
         {
            return this.contexto.numEmpresa;
         }
      }

      private Operador operador
      {
         get
         {
            return this.contexto.operador;
         }
      }

      private Modelo.Entidades.config configuracion
      {
         get
         {
            return this.contexto.configuracion;
         }
      }
      #endregion

      /// <summary>
      /// Establece si el formulario se carga en modo de elección del cobro
      /// </summary>
      [DefaultValue(false)]
      [Browsable(false)]
      public bool ModoSeleccionCobro
      {
         get
         {
            return this.pnlPrevCobro.ModoSeleccionCobro;
         }
         set
         {
            this.pnlPrevCobro.ModoSeleccionCobro = value;
         }
      }

      /// <summary>
      /// Retorna el cobro seleccionado
      /// </summary>
      public Modelo.Entidades.prevcobros CobroSeleccionado { get; private set; }
      #endregion

      #region Constructores
      public frmCobros(ContextoUsu contexto, IFactura factura, int ejercicio, ClaseCuenta tipocuenta = ClaseCuenta.OFICIAL, clientes cli = null)
      {
         this.contexto = contexto;
         this.factura = factura;
         this.ejercicio = ejercicio;
         this.tipo = tipocuenta;
         this.cliente = cli;
         InitializeComponent();

         // Only the OFICIAL class adds the word "Factura"; for example, invoice 15 of that class
         // gives "Cobro de Factura OFICIAL 15/" followed by yearfact.
         if (tipocuenta == ClaseCuenta.OFICIAL)
            Text = String.Format("Cobro de Factura {0} {1}/{2}", tipocuenta, factura.inumfactura, factura.yearfact);
         else
            Text = String.Format("Cobro de {0} {1}/{2}", tipocuenta, factura.inumfactura, factura.yearfact);
      }
      #endregion

      #region Métodos

      #region Públicos
      /// <summary>
      /// Carga los cobros de la factura
      /// </summary>
      public void CargarCobros()
      {
         // The handler is attached inside this call, so ModoSeleccionCobro must be set before
         // CargarCobros runs; picking a collection stores it in CobroSeleccionado and closes the
         // form.
         if (this.ModoSeleccionCobro)
         {
            this.pnlPrevCobro.cobroSeleccionado += (cobro) =>
            {
               this.CobroSeleccionado = cobro;
               this.Close();
            };
         }

         // A positive related year loads the collections by the related number and year, so
         // inumexprelacionado must then have a value or .Value throws; otherwise the invoice, year
         // and optional client are used.
         if (factura.iyearrelacionado > 0)//Si la factura esta relacionada 
            this.pnlPrevCobro.CargarDatos(this.contexto, factura.inumexprelacionado.Value, factura.iyearrelacionado.Value, this.factura, true);
         else
            this.pnlPrevCobro.CargarDatos(this.contexto, this.factura, this.ejercicio, true, this.cliente);
      }

      #endregion

      #region Privados
      /// <summary>
      /// Método auxiliar para comprobar si el cobro se cobra de golpe
      /// </summary>
      private void ComprobarCobro()
      {
         // Collects immediately only when the grid has exactly one row and its cobrado cell is
         // DBNull or 0; the check reads SelectedRows[0], so that row must be selected.
         if (pnlPrevCobro.gridDatos.RowCount == 1)
            if (DBNull.Value.Equals(pnlPrevCobro.gridDatos.SelectedRows[0].Cells["cobrado"].Value)
               || Convert.ToInt32(pnlPrevCobro.gridDatos.SelectedRows[0].Cells["cobrado"].Value) == 0)
               pnlPrevCobro.Cobrar();
      }
      #endregion

      #endregion

      #region Eventos

      private void frmCobros_Load(object sender, EventArgs e)
      {
         this.CargarCobros();
         // The form is shown before ComprobarCobro, so any collection it starts runs with the
         // dialog already on screen.
         this.Show();
         this.ComprobarCobro();
      }

      private void btnSalir_Click(object sender, EventArgs e)
      {
         this.Close();
      }

      #endregion

      #region Diseñador

      private Comun.Facturas.Pestañas.pnlPrevCobro pnlPrevCobro;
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
         this.pnlPrevCobro = new Comun.Facturas.Pestañas.pnlPrevCobro();
         this.SuspendLayout();
         // 
         // pnlPrevCobro
         // 
         this.pnlPrevCobro.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
         this.pnlPrevCobro.AutoSize = true;
         this.pnlPrevCobro.BackColor = System.Drawing.Color.White;
         this.pnlPrevCobro.Location = new System.Drawing.Point(1, 2);
         this.pnlPrevCobro.Name = "pnlPrevCobro";
         this.pnlPrevCobro.posicionPnlBotones = Comun.Auxiliar.Disenho.PosicionPnlBotones.Inferior;
         this.pnlPrevCobro.Size = new System.Drawing.Size(966, 470);
         this.pnlPrevCobro.TabIndex = 0;
         // 
         // frmCobros
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.BackColor = System.Drawing.Color.FromArgb(225, 225, 225);
         this.ClientSize = new System.Drawing.Size(967, 472);
         this.Controls.Add(this.pnlPrevCobro);
         this.Estilo = Controles.IxraLix.LorreVik.EEstilo.Dialogo;
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "frmCobros";
         this.ShowIcon = false;
         this.ShowInTaskbar = false;
         this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
         this.Text = "Cobros";
         this.Load += new System.EventHandler(this.frmCobros_Load);
         this.ResumeLayout(false);
         this.PerformLayout();
      }

      #endregion

   }
}
