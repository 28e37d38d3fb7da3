/*
 * A dialog for picking an existing query from a favourites panel and, when a dashboard is given,
 * saving it as a dashboard entry. The constructor stores the caller's values, then loads the
 * panel's folders for this module. Accepting can come from the button, the panel's selection event
 * or the base OnAceptar. It does nothing until a query is chosen; otherwise it fills
 * ConsultaCreada and sets DialogResult to OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Comun.Gestor.Paneles;
using Controles.IxraLix;
using Modelo;
using Modelo.Contexto;
using Modelo.Entidades;
using Modelo.Gestor;

namespace Comun.Gestor.Forms
{
	public class frmSeleccionarConsultas : LorreVik
	{
		private ContextoUsu contexto;

		private readonly int _codusu;

		private readonly ModulosControl _modulo;

		private readonly string _nombreConsulta;

		private readonly int _ordenConsulta;

		private readonly gestorcuadro _cuadroMandos;

		private Panel pnlBotones;

		private DaltaVia_WinForms btnAceptar;

		private DaltaVia_WinForms btnCancelar;

		private PanelFavoritos panelFavoritos1;

		private IContainer components = null;

		private string _instancia => ((ContextoCom)contexto).instancia;

		private int _numEmpresa => contexto.numEmpresa;

		/// <summary>
		/// The module value plus one; a module converting to 2 gives gestor id 3.
		/// </summary>
		private int IdGestor => (int)(_modulo + 1);

		private int IdCuadroMandos => _cuadroMandos.id;

		public consulta ConsultaCreada { get; set; }

		public frmSeleccionarConsultas(ContextoUsu contexto, int codusu, ModulosControl modulo, string nombreConsulta, int ordenConsulta, gestorcuadro cuadroMandos)
		{
			InitializeComponent();
			this.contexto = contexto;
			_codusu = codusu;
			_modulo = modulo;
			_nombreConsulta = nombreConsulta;
			_ordenConsulta = ordenConsulta;
			_cuadroMandos = cuadroMandos;
			CargarDatos();
		}

		private void CargarDatos()
		{
			panelFavoritos1.MostrarPestañaConsultasModulo = true;
			panelFavoritos1.OcutarBotones = true;
			// Passes the same id that IdGestor computes.
			panelFavoritos1.CargarCarpetas(_instancia, _numEmpresa, _codusu, (int)(_modulo + 1), 0);
		}

		private void Aceptar()
		{
            int idConsultaSeleccionada = panelFavoritos1.IdConsultaSeleccionada;
			// Zero means nothing is selected, so the dialog stays open.
			if (idConsultaSeleccionada == 0)
			{
				return;
			}
			GestorContextoSinCache gestorContextoSinCache = new GestorContextoSinCache(contexto, IdGestor, _codusu);
			// With no dashboard, the result is still OK but ConsultaCreada stays null.
			if (_cuadroMandos != null)
			{
				ConsultaCreada = gestorContextoSinCache.GuardarConsultaComoCuadroMandos(idConsultaSeleccionada, _codusu, _nombreConsulta, _ordenConsulta, IdCuadroMandos);
			}
			base.DialogResult = DialogResult.OK;
		}

		private void btnAceptar_Click(object sender, EventArgs e)
		{
			Aceptar();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			pnlBotones = new Panel();
			btnCancelar = new DaltaVia_WinForms();
			btnAceptar = new DaltaVia_WinForms();
			panelFavoritos1 = new PanelFavoritos();
			pnlBotones.SuspendLayout();
			SuspendLayout();
			pnlBotones.Controls.Add(btnCancelar);
			pnlBotones.Controls.Add(btnAceptar);
			pnlBotones.Dock = DockStyle.Bottom;
			pnlBotones.Location = new Point(10, 384);
			pnlBotones.Name = "pnlBotones";
			pnlBotones.Size = new Size(378, 55);
			pnlBotones.TabIndex = 1;
			btnCancelar.Anchor = AnchorStyles.Top;
			btnCancelar.BackColor = Color.FromArgb(102, 102, 102);
			btnCancelar.DialogResult = DialogResult.Cancel;
			btnCancelar.FlatAppearance.BorderSize = 0;
			btnCancelar.FlatAppearance.MouseDownBackColor = Color.FromArgb(145, 210, 60);
			btnCancelar.FlatAppearance.MouseOverBackColor = Color.FromArgb(160, 160, 160);
			btnCancelar.FlatStyle = FlatStyle.Flat;
			btnCancelar.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			btnCancelar.ForeColor = Color.White;
			btnCancelar.Location = new Point(193, 6);
			btnCancelar.Name = "btnCancelar";
			btnCancelar.Size = new Size(90, 40);
			btnCancelar.TabIndex = 1;
			btnCancelar.Text = "&Cancelar";
			btnCancelar.UseVisualStyleBackColor = false;
			btnAceptar.Anchor = AnchorStyles.Top;
			btnAceptar.BackColor = Color.FromArgb(102, 102, 102);
			btnAceptar.FlatAppearance.BorderSize = 0;
			btnAceptar.FlatAppearance.MouseDownBackColor = Color.FromArgb(145, 210, 60);
			btnAceptar.FlatAppearance.MouseOverBackColor = Color.FromArgb(160, 160, 160);
			btnAceptar.FlatStyle = FlatStyle.Flat;
			btnAceptar.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			btnAceptar.ForeColor = Color.White;
			btnAceptar.Location = new Point(97, 6);
			btnAceptar.Name = "btnAceptar";
			btnAceptar.Size = new Size(90, 40);
			btnAceptar.TabIndex = 0;
			btnAceptar.Text = "&Aceptar";
			btnAceptar.UseVisualStyleBackColor = false;
			btnAceptar.Click += btnAceptar_Click;
			panelFavoritos1.BackColor = Color.FromArgb(225, 225, 225);
			panelFavoritos1.Dock = DockStyle.Fill;
			panelFavoritos1.Floating = true;
			panelFavoritos1.IdConsultaSeleccionada = 0;
			panelFavoritos1.Location = new Point(10, 10);
			panelFavoritos1.Name = "panelFavoritos1";
			panelFavoritos1.NombreCambiado = null;
			panelFavoritos1.Ocupado = false;
			panelFavoritos1.Padding = new Padding(5);
			panelFavoritos1.Size = new Size(378, 374);
			panelFavoritos1.TabIndex = 0;
			panelFavoritos1.ConsultaSeleccionada += btnAceptar_Click;
			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			base.cerrarConEscape = true;
			ClientSize = new Size(398, 439);
			Controls.Add(panelFavoritos1);
			Controls.Add(pnlBotones);
			base.Estilo = LorreVik.EEstilo.Dialogo;
			FormBorderStyle = FormBorderStyle.FixedSingle;
			KeyPreview = true;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "frmSeleccionarConsultas";
			Padding = new Padding(10, 10, 10, 0);
			ShowIcon = false;
			ShowInTaskbar = false;
			SizeGripStyle = SizeGripStyle.Hide;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Importar Dashboard";
			base.OnAceptar += btnAceptar_Click;
			pnlBotones.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
