/*
 * Dialog to delete a remittance by id, using the instance and company from AppContext. The Load
 * handler looks up the remittance and its lines and shows a summary, or disables Aceptar when the
 * remittance is not found. Aceptar calls eliminarRemesa and closes with OK. Cancelar closes with
 * Cancel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Modelo.Entidades;

namespace Comun.Facturas.Forms
{
   using static Modelo.Factorias.Servicios;
   /// <summary>
   /// Da de baja una remesa: muestra sus datos y, al aceptar, la borra con sus líneas, de modo que
   /// sus recibos vuelven a estar pendientes de remesar.
   /// </summary>
   public class frmBajaRemesa : Controles.IxraLix.MNAdjustableForm
   {
      #region Atributos
      /// <summary>
      /// Set only by the id constructor. With the parameterless constructor it stays 0, and that is
      /// the id looked up and deleted.
      /// </summary>
      private int _idRemesa;
      #endregion Atributos

      #region Constructor
      public frmBajaRemesa()
      {
         InitializeComponent();
      }

      public frmBajaRemesa(int idRemesa)
      {
         InitializeComponent();
         _idRemesa = idRemesa;
      }
      #endregion Constructor

      #region Eventos

      private void frmBajaRemesa_Load(object sender, EventArgs e)
      {
         remesas remesa = ServicioRemesas.buscarRemesa(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, _idRemesa);
         // A null result is replaced by an empty list, so the summary shows 0 receipts instead of
         // throwing.
         List<linereme> lineas = ServicioRemesas.buscarLineremesDeRemesa(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, _idRemesa) ?? new List<linereme>();
         // Disabling Aceptar keeps eliminarRemesa from being called for a remittance that was not
         // found.
         if (remesa == null)
         {
            lblDatos.Text = "La remesa no existe.";
            btnAceptar.Enabled = false;
            return;
         }

         // {2} is reused as the line break. A null importe prints as 0.00, and {5} is the number
         // of lines found.
         lblDatos.Text = string.Format("Remesa Nº {0} del {1}{2}Banco: {3}{2}Importe: {4:N2} ({5} recibos)",
            remesa.idremesa, remesa.fecha.ToShortDateString(), Environment.NewLine, remesa.banco, remesa.importe ?? 0, lineas.Count);
      }

      private void btnAceptar_Click(object sender, EventArgs e)
      {
         ServicioRemesas.eliminarRemesa(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, _idRemesa);
         DialogResult = DialogResult.OK;
         Close();
      }

      private void btnCancelar_Click(object sender, EventArgs e)
      {
         // btnCancelar also has DialogResult Cancel, so a caller using ShowDialog sees Cancel.
         this.Close();
      }

      #endregion Eventos

      #region Diseñador

      private System.Windows.Forms.Panel panel2;
      private Controles.LabelMN lblDatos;
      private Controles.LabelMN lblPregunta;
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

      /// <summary>
      /// The Load handler is attached here, so the lookup runs when the form is first shown, after
      /// the constructor has stored _idRemesa.
      /// </summary>
      private void InitializeComponent()
      {
         this.panel2 = new System.Windows.Forms.Panel();
         this.lblDatos = new Controles.LabelMN();
         this.lblPregunta = new Controles.LabelMN();
         this.panel4 = new System.Windows.Forms.Panel();
         this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
         this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
         this.panel2.SuspendLayout();
         this.panel4.SuspendLayout();
         this.SuspendLayout();
         // 
         // panel2
         // 
         this.panel2.BackColor = System.Drawing.Color.White;
         this.panel2.Controls.Add(this.lblPregunta);
         this.panel2.Controls.Add(this.lblDatos);
         this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
         this.panel2.Location = new System.Drawing.Point(0, 0);
         this.panel2.Name = "panel2";
         this.panel2.Size = new System.Drawing.Size(323, 114);
         this.panel2.TabIndex = 2;
         // 
         // lblDatos
         // 
         this.lblDatos.campoTipoFicherocli = null;
         this.lblDatos.Estilo = Controles.LabelMN.EEstiloLabel.Normal;
         this.lblDatos.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
         this.lblDatos.ForeColor = System.Drawing.Color.FromArgb(33, 33, 33);
         this.lblDatos.LlaveEtiexcel = null;
         this.lblDatos.LlaveIni = null;
         this.lblDatos.Location = new System.Drawing.Point(12, 10);
         this.lblDatos.Name = "lblDatos";
         this.lblDatos.SeccionIni = null;
         this.lblDatos.Size = new System.Drawing.Size(300, 50);
         this.lblDatos.TabIndex = 0;
         this.lblDatos.TablaEtiexcel = null;
         // 
         // lblPregunta
         // 
         this.lblPregunta.campoTipoFicherocli = null;
         this.lblPregunta.Estilo = Controles.LabelMN.EEstiloLabel.Normal;
         this.lblPregunta.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
         this.lblPregunta.ForeColor = System.Drawing.Color.FromArgb(135, 135, 135);
         this.lblPregunta.LlaveEtiexcel = null;
         this.lblPregunta.LlaveIni = null;
         this.lblPregunta.Location = new System.Drawing.Point(12, 68);
         this.lblPregunta.Name = "lblPregunta";
         this.lblPregunta.SeccionIni = null;
         this.lblPregunta.Size = new System.Drawing.Size(300, 40);
         this.lblPregunta.TabIndex = 1;
         this.lblPregunta.TablaEtiexcel = null;
         this.lblPregunta.Text = "¿Deseas dar de baja la remesa? Sus recibos quedarán sin remesar.";
         // 
         // panel4
         // 
         this.panel4.Controls.Add(this.btnCancelar);
         this.panel4.Controls.Add(this.btnAceptar);
         this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
         this.panel4.Location = new System.Drawing.Point(0, 114);
         this.panel4.Name = "panel4";
         this.panel4.Size = new System.Drawing.Size(323, 53);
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
         this.btnCancelar.Location = new System.Drawing.Point(164, 6);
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
         this.btnAceptar.Location = new System.Drawing.Point(68, 6);
         this.btnAceptar.Name = "btnAceptar";
         this.btnAceptar.Size = new System.Drawing.Size(90, 40);
         this.btnAceptar.TabIndex = 6;
         this.btnAceptar.Text = "&Aceptar";
         this.btnAceptar.UseVisualStyleBackColor = true;
         this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
         // 
         // frmBajaRemesa
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.BackColor = System.Drawing.Color.White;
         this.ClientSize = new System.Drawing.Size(323, 167);
         this.Controls.Add(this.panel2);
         this.Controls.Add(this.panel4);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "frmBajaRemesa";
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
         this.Text = "Baja de Remesa";
         this.Load += new System.EventHandler(this.frmBajaRemesa_Load);
         this.panel2.ResumeLayout(false);
         this.panel4.ResumeLayout(false);
         this.ResumeLayout(false);
      }

      #endregion Diseñador

   }
}
