/*
 * Lets the user edit the legal-notice text and link of one client form and, when attachments are
 * visible for the instance, hosts two child panels: one for documents to sign and one for upload
 * requests. The constructor builds the layout and grows this control by the height of each child
 * panel it adds. CargarDatos loads the stored record into the text boxes, falls back to a default
 * notice text, and passes loading on to any child panels that exist. Guardar rereads the record,
 * copies the text boxes into it and writes it back. It relies on numEmpresa, which only
 * CargarDatos sets.
 */
using Comun.Auxiliar;
using Controles;
using Controles.Grid;
using Microsoft.AspNet.SignalR.Client;
using Modelo.Entidades;
using Modelo.Servicios;
using Modelo.Servicios.ServicioClientes;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Modelo;

using static Modelo.Servicios.ServicioClientes.ServicioClientes;

namespace Comun.FormulariosClientes
{
	using static Modelo.Factorias.Servicios;
	public class pnlConfigEditarFormulariosClientesExtra : UserControl
	{
		private string instancia;
		private int numEmpresa;
		private int idFormularioCliente;

		/// <summary>
		/// Record last read from the form service; Guardar reads it again before saving, so fields
		/// this panel does not edit keep their stored values.
		/// </summary>
		private Modelo.Entidades.Generic.formulariosclientes formulariosclientes;

		/// <summary>
		/// Both child panels stay null when attachments are not visible, and every call made to
		/// them checks for that first.
		/// </summary>
		private pnlConfigDocumentosFormulariosClientes pnlDocumentos;
		private pnlConfigSubidaArchivosFormulariosClientes pnlArchivos;

		/// <summary>
		/// Used when the loaded record is missing or has an empty notice text.
		/// </summary>
		private string AVISO_LEGAL_POR_DEFECTO = "He leído y acepto el aviso legal y la política de privacidad.";
		private Panel pnlContenedor;
		private Panel pnlControlesExtra;
		private TextBox txtAvisoLegalURL;
		private LabelMN lblMensaje3;
		private TextBox txtAvisoLegal;
		private LabelMN labelMNCondLeg;
		private LabelMN labelMN1;
		private LabelMN labelMN2;
		private Panel pnlControlesExtra2;
		private LabelMN labelMN6;

		public pnlConfigEditarFormulariosClientesExtra(string instancia, int id, bool esAlta)
		{
			InitializeComponent();
			this.instancia = instancia;
			idFormularioCliente = id;
			OpcionesConfiguracion(esAlta);
		}

		/// <summary>
		/// Height example: adding pnlDocumentos takes this control from 219 to 399 and moves
		/// pnlControlesExtra2 from Y 201 to 381; adding pnlArchivos takes it to 579. Without
		/// attachments it shrinks by 50 to 169 and hides the step 7 label.
		/// </summary>
		private void OpcionesConfiguracion(bool esAlta)
		{
			if (Modelo.Factorias.Servicios.ServicioAdjuntos.visibleAdjuntos(instancia))
			{
				pnlDocumentos = new pnlConfigDocumentosFormulariosClientes(idFormularioCliente, esAlta);
				pnlDocumentos.Height = 180;
				pnlDocumentos.Name = "pnlConfigDocumentosFormulariosClientes";
				AnhadirControl(pnlDocumentos);

				pnlArchivos = new pnlConfigSubidaArchivosFormulariosClientes(idFormularioCliente, esAlta);
				pnlArchivos.Height = 180;
				pnlArchivos.Name = "pnlConfigSubidaArchivosFormulariosClientes";
				AnhadirControl2(pnlArchivos);
			}
			else
			{
				OcultarPanelesDocSeparada();
			}
		}

		/// <summary>
		/// A null record leaves the text boxes unchanged, so the default check below still applies.
		/// </summary>
		public void CargarDatos(string instancia, int numEmpresa, Modelo.Entidades.config configuracion, tipoCliente tipobd)
		{
			this.instancia = instancia;
			this.numEmpresa = numEmpresa;

			formulariosclientes = Modelo.Factorias.Servicios.ServicioFormulariosClientes.buscarFormulariosclientes(this.instancia, this.numEmpresa, idFormularioCliente);

			if (formulariosclientes != null)
			{
				txtAvisoLegal.Text = formulariosclientes.textoAvisoLegal;
				txtAvisoLegalURL.Text = formulariosclientes.urlAvisoLegal;
			}

			// The default goes into the text box itself, so Guardar saves it even if the user
			// never edits it.
			if (string.IsNullOrEmpty(txtAvisoLegal.Text)) txtAvisoLegal.Text = AVISO_LEGAL_POR_DEFECTO;

			if (pnlDocumentos != null) pnlDocumentos.CargarDatos(this.instancia, this.numEmpresa, configuracion, tipobd);

			if (pnlArchivos != null) pnlArchivos.CargarDatos(this.instancia, this.numEmpresa);

		}

		/// <summary>
		/// Re-enables this control whether or not the documents panel exists.
		/// </summary>
		public void TipobdChanged(tipoCliente tipobd)
		{
			if (pnlDocumentos != null)
			{
				pnlDocumentos.TipobdChanged(tipobd);
			}
			this.Enabled = true;
		}

		/// <summary>
		/// Only mostrarMN, mostrarAvisoLegal, the notice text and the URL are overwritten on the
		/// freshly read record. The method returns true whatever value validar has.
		/// </summary>
		public bool Guardar(bool validar = true)
        {

			formulariosclientes = Modelo.Factorias.Servicios.ServicioFormulariosClientes.buscarFormulariosclientes(instancia, numEmpresa, idFormularioCliente);
			GuardarDatos();
			Modelo.Factorias.Servicios.ServicioFormulariosClientes.actualizarFormulariosclientes(instancia, numEmpresa, formulariosclientes);
            return true;
        }


        private void GuardarDatos()
		{
			formulariosclientes.mostrarMN = true;

			// A null flag becomes false and a stored true or false is kept, since no control on
			// this panel sets it.
			formulariosclientes.mostrarAvisoLegal = formulariosclientes.mostrarAvisoLegal.HasValue && formulariosclientes.mostrarAvisoLegal.Value;

			formulariosclientes.textoAvisoLegal = txtAvisoLegal.Text;
			formulariosclientes.urlAvisoLegal = txtAvisoLegalURL.Text;
		}

		/// <summary>
		/// The child fills pnlControlesExtra, so that panel grows first, and pnlControlesExtra2
		/// below it is pushed down by the same height to avoid overlapping.
		/// </summary>
		private void AnhadirControl(UserControl control)
		{
			this.Height = this.Height + control.Height;
			pnlControlesExtra.Height = pnlControlesExtra.Height + control.Height;
			pnlControlesExtra.Controls.Add(control);



			control.Dock = DockStyle.Fill;

			int moverY = control.Height;
			pnlControlesExtra2.Location = MoverControl(pnlControlesExtra2, moverY);
		}

		/// <summary>
		/// pnlControlesExtra2 is the lowest area of the layout, so no other control needs moving.
		/// </summary>
		private void AnhadirControl2(UserControl control)
		{
			this.Height = this.Height + control.Height;
			pnlControlesExtra2.Height = pnlControlesExtra2.Height + control.Height;
			pnlControlesExtra2.Controls.Add(control);



			control.Dock = DockStyle.Fill;
		}

		private Point MoverControl(Control control, int moverY)
		{
			return new Point(control.Location.X,
					control.Location.Y + moverY);
		}


		private void OcultarPanelesDocSeparada()
		{
			this.Height = this.Height - 50;
			labelMN6.Visible = false;
		}

		#region InitializeComponent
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

		private IContainer components = null;

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.pnlContenedor = new System.Windows.Forms.Panel();
			this.labelMN6 = new Controles.LabelMN();
			this.pnlControlesExtra2 = new System.Windows.Forms.Panel();
			this.labelMN2 = new Controles.LabelMN();
			this.labelMN1 = new Controles.LabelMN();
			this.labelMNCondLeg = new Controles.LabelMN();
			this.txtAvisoLegalURL = new System.Windows.Forms.TextBox();
			this.lblMensaje3 = new Controles.LabelMN();
			this.txtAvisoLegal = new System.Windows.Forms.TextBox();
			this.pnlControlesExtra = new System.Windows.Forms.Panel();
			this.pnlContenedor.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlContenedor
			// 
			this.pnlContenedor.BackColor = System.Drawing.Color.White;
			this.pnlContenedor.Controls.Add(this.labelMN6);
			this.pnlContenedor.Controls.Add(this.pnlControlesExtra2);
			this.pnlContenedor.Controls.Add(this.labelMN2);
			this.pnlContenedor.Controls.Add(this.labelMN1);
			this.pnlContenedor.Controls.Add(this.labelMNCondLeg);
			this.pnlContenedor.Controls.Add(this.txtAvisoLegalURL);
			this.pnlContenedor.Controls.Add(this.lblMensaje3);
			this.pnlContenedor.Controls.Add(this.txtAvisoLegal);
			this.pnlContenedor.Controls.Add(this.pnlControlesExtra);
			this.pnlContenedor.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlContenedor.Location = new System.Drawing.Point(0, 0);
			this.pnlContenedor.Name = "pnlContenedor";
			this.pnlContenedor.Size = new System.Drawing.Size(577, 219);
			this.pnlContenedor.TabIndex = 1;
			// 
			// labelMN6
			// 
			this.labelMN6.AutoSize = true;
			this.labelMN6.campoTipoFicherocli = null;
			this.labelMN6.LlaveEtiexcel = null;
			this.labelMN6.LlaveIni = null;
			this.labelMN6.Location = new System.Drawing.Point(3, 165);
			this.labelMN6.Name = "labelMN6";
			this.labelMN6.SeccionIni = null;
			this.labelMN6.Size = new System.Drawing.Size(151, 13);
			this.labelMN6.TabIndex = 49;
			this.labelMN6.TablaEtiexcel = null;
			this.labelMN6.Text = "7. Incluye documentos a firmar";
			// 
			// pnlControlesExtra2
			// 
			this.pnlControlesExtra2.Location = new System.Drawing.Point(0, 201);
			this.pnlControlesExtra2.Name = "pnlControlesExtra2";
			this.pnlControlesExtra2.Size = new System.Drawing.Size(577, 0);
			this.pnlControlesExtra2.TabIndex = 48;
			// 
			// labelMN2
			// 
			this.labelMN2.AutoSize = true;
			this.labelMN2.campoTipoFicherocli = null;
			this.labelMN2.ForeColor = System.Drawing.SystemColors.ButtonShadow;
			this.labelMN2.LlaveEtiexcel = null;
			this.labelMN2.LlaveIni = null;
			this.labelMN2.Location = new System.Drawing.Point(12, 110);
			this.labelMN2.Name = "labelMN2";
			this.labelMN2.SeccionIni = null;
			this.labelMN2.Size = new System.Drawing.Size(231, 13);
			this.labelMN2.TabIndex = 44;
			this.labelMN2.TablaEtiexcel = null;
			this.labelMN2.Text = "(Al clicar en el texto anterior se abrirá esta URL)";
			// 
			// labelMN1
			// 
			this.labelMN1.AutoSize = true;
			this.labelMN1.campoTipoFicherocli = null;
			this.labelMN1.ForeColor = System.Drawing.SystemColors.ButtonShadow;
			this.labelMN1.LlaveEtiexcel = null;
			this.labelMN1.LlaveIni = null;
			this.labelMN1.Location = new System.Drawing.Point(12, 42);
			this.labelMN1.Name = "labelMN1";
			this.labelMN1.SeccionIni = null;
			this.labelMN1.Size = new System.Drawing.Size(173, 13);
			this.labelMN1.TabIndex = 43;
			this.labelMN1.TablaEtiexcel = null;
			this.labelMN1.Text = "Texto que se mostrará en el enlace";
			// 
			// labelMNCondLeg
			// 
			this.labelMNCondLeg.AutoSize = true;
			this.labelMNCondLeg.campoTipoFicherocli = null;
			this.labelMNCondLeg.LlaveEtiexcel = null;
			this.labelMNCondLeg.LlaveIni = null;
			this.labelMNCondLeg.Location = new System.Drawing.Point(3, 18);
			this.labelMNCondLeg.Name = "labelMNCondLeg";
			this.labelMNCondLeg.SeccionIni = null;
			this.labelMNCondLeg.Size = new System.Drawing.Size(247, 13);
			this.labelMNCondLeg.TabIndex = 42;
			this.labelMNCondLeg.TablaEtiexcel = null;
			this.labelMNCondLeg.Text = "6. Solicita la aceptación de las condiciones legales";
			// 
			// txtAvisoLegalURL
			// 
			this.txtAvisoLegalURL.Location = new System.Drawing.Point(15, 126);
			this.txtAvisoLegalURL.Name = "txtAvisoLegalURL";
			this.txtAvisoLegalURL.Size = new System.Drawing.Size(303, 20);
			this.txtAvisoLegalURL.TabIndex = 41;
			// 
			// lblMensaje3
			// 
			this.lblMensaje3.AutoSize = true;
			this.lblMensaje3.campoTipoFicherocli = null;
			this.lblMensaje3.ForeColor = System.Drawing.SystemColors.ButtonShadow;
			this.lblMensaje3.LlaveEtiexcel = null;
			this.lblMensaje3.LlaveIni = null;
			this.lblMensaje3.Location = new System.Drawing.Point(12, 91);
			this.lblMensaje3.Name = "lblMensaje3";
			this.lblMensaje3.SeccionIni = null;
			this.lblMensaje3.Size = new System.Drawing.Size(72, 13);
			this.lblMensaje3.TabIndex = 40;
			this.lblMensaje3.TablaEtiexcel = null;
			this.lblMensaje3.Text = "Indica la URL";
			// 
			// txtAvisoLegal
			// 
			this.txtAvisoLegal.Location = new System.Drawing.Point(15, 58);
			this.txtAvisoLegal.Name = "txtAvisoLegal";
			this.txtAvisoLegal.Size = new System.Drawing.Size(303, 20);
			this.txtAvisoLegal.TabIndex = 39;
			// 
			// pnlControlesExtra
			// 
			this.pnlControlesExtra.Location = new System.Drawing.Point(0, 181);
			this.pnlControlesExtra.Name = "pnlControlesExtra";
			this.pnlControlesExtra.Size = new System.Drawing.Size(577, 0);
			this.pnlControlesExtra.TabIndex = 7;
			// 
			// pnlConfigEditarFormulariosClientesExtra
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pnlContenedor);
			this.Name = "pnlConfigEditarFormulariosClientesExtra";
			this.Size = new System.Drawing.Size(577, 219);
			this.pnlContenedor.ResumeLayout(false);
			this.pnlContenedor.PerformLayout();
			this.ResumeLayout(false);

		}
        #endregion

        #endregion


    }

}
