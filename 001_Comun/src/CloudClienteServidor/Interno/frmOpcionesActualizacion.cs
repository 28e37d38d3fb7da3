/*
 * A dialog that sets update-blocking options for one client code: it shows the client's desktop
 * record and cloud companies in a read-only grid and saves one chosen blocking state to them. On
 * Load, CargarDatos fills the fields cliente and listaEmpresas and binds them to the grid. Accept
 * validates the input, then ActualizarDatos writes the same flag and version to the desktop record
 * and to each company. Saving reads the fields filled at Load, so it relies on Load having run
 * first.
 */
using Controles;
using Controles.Grid;
using Controles.IxraLix;
using Modelo.CloudClienteServidor;
using ModeloCloudClienteServidor;
using ModeloCloudClienteServidor.ActualizacionEscritorio;
using ModeloCloudClienteServidor.Entidades;
using ModeloCloudClienteServidor.Servicios;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Comun.Auxiliar;
using Modelo.Conversores;
using Controles.Auxiliar;

namespace Comun.CloudClienteServidor.Interno {
	public class frmOpcionesActualizacion : LorreVik {
		int icodcli;
		/// <summary>
		/// Null when no desktop record exists for icodcli; in that case saving may create one.
		/// </summary>
		clienteescritorio cliente;
		List<empresas> listaEmpresas;

		private Panel pnlPrincipal;
		private GroupBox groupBox1;
		private RadioButton rbBloqueoVersion;
		private RadioButton rbBloqueoGeneral;
		private RadioButton rbNoBloqueo;
		private Panel pnlBotones;
		private GarraNix grid;
		private DaltaVia_WinForms btnCancelar;
		private DaltaVia_WinForms btnAceptar;
		private MNCampo mnVersBloqueo;
		private IContainer components = null;

		public frmOpcionesActualizacion(int icodcli) {
			InitializeComponent();
			this.icodcli = icodcli;
		}

		/// <summary>
		/// The grid columns are created before the rows are bound, so the table's column names can
		/// match the data names given in CrearGrid.
		/// </summary>
		void CargarDatos() {
			cliente = ClientesEscritorioDAO.BuscarClienteEscritorio(icodcli);
			listaEmpresas = new List<empresas>();
			DataTable dt = ServicioEmpresas.ObtenerEmpresas(icodcli, (DominiosCloud)null);
			foreach (DataRow r in dt.Rows)
				listaEmpresas.Add(empresas.FromDataRow(r));

			CrearGrid();
			CargarDatosGrid();
		}

		void CrearGrid() {
			var columnas = new List<IColumnaGrid>();
			columnas.Add(new ColumnaGridTexto("icodcli", "icodcli", 45));
			columnas.Add(new ColumnaGridTexto("Tipo Empresa", "tipoEmpresa", 65));
			columnas.Add(new ColumnaGridTexto("Correo", "correo", 130));
			columnas.Add(new ColumnaGridTexto("Versión", "version", 60));
			columnas.Add(new ColumnaGridTexto("Bloqueo Actu", "actubloqueada", 40));
			columnas.Add(new ColumnaGridTexto("Versión Bloqueo ", "versionbloqueada", 80));

			grid.añadirColumnas(columnas);
			grid.NombreColumnaPrincipal = "correo";
			grid.AutoAdjustColumnsWidthToGridWidth = true;
		}

		/// <summary>
		/// Column names here must match the second argument of each ColumnaGridTexto. The desktop
		/// row, if any, comes first and leaves correo empty. Booleans are shown as "Sí" or "No".
		/// </summary>
		void CargarDatosGrid() {
			var tbl = new DataTable();
			tbl.Columns.Add("icodcli");
			tbl.Columns.Add("tipoEmpresa");
			tbl.Columns.Add("correo");
			tbl.Columns.Add("version");
			tbl.Columns.Add("actubloqueada");
			tbl.Columns.Add("versionbloqueada");

			if (cliente != null) {
				var fila = tbl.NewRow();
				fila["icodcli"] = cliente.icodcli.ToString();
				fila["tipoEmpresa"] = "Escritorio";
				fila["version"] = cliente.versionmn;
				fila["actubloqueada"] = cliente.actubloqueada ? "Sí" : "No";
				fila["versionbloqueada"] = cliente.versionbloqueada;
				tbl.Rows.Add(fila);
			}

			foreach (empresas empresa in listaEmpresas) {
				var fila = tbl.NewRow();
				fila["icodcli"] = empresa.icodcli.ToString();
				fila["tipoEmpresa"] = "Cloud";
				fila["correo"] = empresa.correo;
				fila["version"] = empresa.version;
				fila["actubloqueada"] = empresa.actubloqueada ? "Sí" : "No";
				fila["versionbloqueada"] = empresa.versionbloqueada;
				tbl.Rows.Add(fila);
			}

			grid.DataSource = tbl;
		}

		/// <summary>
		/// Returns null when the input is valid, otherwise the message to show. The version is
		/// checked only when version blocking is selected. System.Version needs at least two parts,
		/// so "5" is rejected and "5.2" is accepted.
		/// </summary>
		string ValidarDatos() {
			string error = null;
			if (rbBloqueoVersion.Checked) {
				var version = mnVersBloqueo.CampoTexto.Text;
				if (Cadenas.strVacio(version))
					error = "Si se selecciona el bloqueo de versión hay que indicar hasta qué versión se mantiene el bloqueo.";
				else {
					try {
						var vers = new Version(version);
					} catch {
						error = "Debes indicar un número de versión válido.";
					}
				}
			}
			return error;
		}

		void ActualizarDatos() {
			// noBlocking is true when either blocking option is selected, and it is passed on as
			// the blocked flag. versionbloqueo stays null unless version blocking is chosen.
			bool noBlocking = rbBloqueoGeneral.Checked || rbBloqueoVersion.Checked;
			string versionbloqueo = null;
			if (rbBloqueoVersion.Checked)
				versionbloqueo = mnVersBloqueo.CampoTexto.Text;

			ActualizarClienteEscritorio(noBlocking, versionbloqueo);
			ActualizarEmpresasCloud(noBlocking, versionbloqueo);
		}

		void ActualizarClienteEscritorio(bool actubloqueada, string versionbloqueo) {
			if (cliente != null) {
				cliente.actubloqueada = actubloqueada;
				cliente.versionbloqueada = versionbloqueo;
				ClientesEscritorioDAO.ActualizarEstadoBloqueo(cliente);
			} else if (listaEmpresas.Count == 0) {
				cliente = new clienteescritorio();
				cliente.icodcli = icodcli;
				cliente.versionmn = cliente.versionbloqueada = versionbloqueo;
				ClientesEscritorioDAO.CrearClienteEscritorio(cliente);
			}
		}

		void CubrirDatosEmpresa(empresas empresa, bool actubloqueada, string versionbloqueo) {
			empresa.actubloqueada = actubloqueada;
			empresa.versionbloqueada = versionbloqueo;
		}

		/// <summary>
		/// Each company is saved once as loaded. If GetDominiosEmpresaReal returns domains, the
		/// company is then fetched again by id inside those domains and saved there with the same
		/// values.
		/// </summary>
		void ActualizarEmpresasCloud(bool actubloqueada, string versionbloqueo) {
			foreach (empresas empresa in listaEmpresas) {
				CubrirDatosEmpresa(empresa, actubloqueada, versionbloqueo);
				ServicioEmpresas.actualizarEmpresas(empresa, null);

				DominiosCloud dominios = frmListadoEmpresas.GetDominiosEmpresaReal(empresa);
				if (dominios != null) {
					DominiosCloud.ejecutarEnDominios(dominios, () => {
						var emp = ServicioEmpresas.buscarEmpresas(empresa.id, null);
						CubrirDatosEmpresa(emp, actubloqueada, versionbloqueo);
						ServicioEmpresas.actualizarEmpresas(emp, null);
					});
				}
			}
		}

		private void frmOpcionesActualizacion_Load(object sender, EventArgs e) {
			CargarDatos();
			// Checking this raises CheckedChanged, which disables the version field until version
			// blocking is chosen.
			rbNoBloqueo.Checked = true;
			if (cliente == null && listaEmpresas.Count == 0)
				MessageBoxHelper.ShowInfo("No se han encontrado datos de escritorio o de cloud de este cliente. Se creará una empresa de escritorio.");
			else if (listaEmpresas.Count > 0)
				MessageBoxHelper.ShowInfo("El cliente tiene más de una empresa cloud. Se aplicarán las opciones seleccionadas sobre todas las empresas.");
		}

		/// <summary>
		/// Shared by all three radio buttons, so the version field stays editable only while
		/// version blocking is selected.
		/// </summary>
		private void radioButton_CheckedChanged(object sender, EventArgs e) {
			mnVersBloqueo.Enabled = rbBloqueoVersion.Checked;
		}

		/// <summary>
		/// On a validation error the dialog stays open. DialogResult OK is set only after the save
		/// succeeds, and this closes the modal form.
		/// </summary>
		private void btnAceptar_Click(object sender, EventArgs e) {
			var error = ValidarDatos();
			if (error != null) {
				MessageBoxHelper.ShowError(error);
				return;
			}

			ActualizarDatos();

			this.DialogResult = DialogResult.OK;
		}

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			DataGridViewCellStyle estiloFilasAlternas = new DataGridViewCellStyle();
			DataGridViewCellStyle estiloCabeceras = new DataGridViewCellStyle();
			DataGridViewCellStyle estiloFilas = new DataGridViewCellStyle();
			pnlPrincipal = new Panel();
			groupBox1 = new GroupBox();
			mnVersBloqueo = new MNCampo();
			grid = new GarraNix();
			rbBloqueoVersion = new RadioButton();
			rbBloqueoGeneral = new RadioButton();
			rbNoBloqueo = new RadioButton();
			pnlBotones = new Panel();
			btnCancelar = new DaltaVia_WinForms();
			btnAceptar = new DaltaVia_WinForms();
			pnlPrincipal.SuspendLayout();
			groupBox1.SuspendLayout();
			((ISupportInitialize)grid).BeginInit();
			pnlBotones.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlPrincipal
			// 
			pnlPrincipal.BackColor = Color.White;
			pnlPrincipal.Controls.Add(groupBox1);
			pnlPrincipal.Dock = DockStyle.Top;
			pnlPrincipal.Location = new Point(0, 0);
			pnlPrincipal.Name = "pnlPrincipal";
			pnlPrincipal.Size = new Size(500, 303);
			pnlPrincipal.TabIndex = 0;
			// 
			// groupBox1
			// 
			groupBox1.BackColor = Color.White;
			groupBox1.Controls.Add(mnVersBloqueo);
			groupBox1.Controls.Add(grid);
			groupBox1.Controls.Add(rbBloqueoVersion);
			groupBox1.Controls.Add(rbBloqueoGeneral);
			groupBox1.Controls.Add(rbNoBloqueo);
			groupBox1.Location = new Point(12, 12);
			groupBox1.Name = "groupBox1";
			groupBox1.Size = new Size(481, 276);
			groupBox1.TabIndex = 0;
			groupBox1.TabStop = false;
			groupBox1.Text = "Bloqueo de Actualización";
			// 
			// mnVersBloqueo
			// 
			mnVersBloqueo.AutoHideBorder = false;
			mnVersBloqueo.BackColor = SystemColors.Window;
			mnVersBloqueo.Color = Color.FromArgb(33, 33, 33);
			mnVersBloqueo.ColumnasQueOcupa = 0;
			mnVersBloqueo.Etiqueta = "Versión máxima de bloqueo";
			mnVersBloqueo.FilasQueOcupa = 0;
			mnVersBloqueo.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, 0);
			mnVersBloqueo.Location = new Point(280, 66);
			mnVersBloqueo.MaxLength = 0;
			mnVersBloqueo.MinimumSize = new Size(0, 43);
			mnVersBloqueo.Name = "mnVersBloqueo";
			mnVersBloqueo.Size = new Size(186, 43);
			mnVersBloqueo.SoloLectura = false;
			mnVersBloqueo.TabIndex = 4;
			mnVersBloqueo.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
			mnVersBloqueo.Valor = "";
			// 
			// grid
			// 
			grid.AllowUserToAddRows = false;
			grid.AllowUserToDeleteRows = false;
			grid.AllowUserToOrderColumns = true;
			grid.AllowUserToResizeRows = false;
			estiloFilasAlternas.BackColor = Color.White;
			estiloFilasAlternas.ForeColor = SystemColors.ControlText;
			estiloFilasAlternas.SelectionBackColor = Color.FromArgb(145, 210, 60);
			estiloFilasAlternas.SelectionForeColor = Color.Black;
			grid.AlternatingRowsDefaultCellStyle = estiloFilasAlternas;
			grid.AutoAdjustColumnsWidthToGridWidth = false;
			grid.BackgroundColor = Color.White;
			grid.BorderStyle = BorderStyle.None;
			grid.CellBorderStyle = DataGridViewCellBorderStyle.None;
			grid.ClaveRegistro = "devenv\\Form\\garraNix1";
			grid.Columnas = null;
			grid.ColumnasPersonalizables = GarraNix.ePersonalizacionColumnas.Ninguna;
			grid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Custom;
			estiloCabeceras.Alignment = DataGridViewContentAlignment.MiddleLeft;
			estiloCabeceras.BackColor = SystemColors.Control;
			estiloCabeceras.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			estiloCabeceras.ForeColor = SystemColors.WindowText;
			estiloCabeceras.SelectionBackColor = SystemColors.Highlight;
			estiloCabeceras.SelectionForeColor = SystemColors.HighlightText;
			estiloCabeceras.WrapMode = DataGridViewTriState.False;
			grid.ColumnHeadersDefaultCellStyle = estiloCabeceras;
			grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			grid.GridColor = Color.FromArgb(225, 225, 225);
			grid.Location = new Point(6, 115);
			grid.MultiSelect = false;
			grid.Name = "grid";
			grid.NombreColumnaPrincipal = "";
			grid.ReadOnly = true;
			grid.RowHeadersVisible = false;
			estiloFilas.BackColor = Color.White;
			estiloFilas.ForeColor = SystemColors.ControlText;
			estiloFilas.SelectionBackColor = Color.FromArgb(145, 210, 60);
			estiloFilas.SelectionForeColor = Color.Black;
			grid.RowsDefaultCellStyle = estiloFilas;
			grid.RowTemplate.Height = 30;
			grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			grid.Size = new Size(469, 144);
			grid.StandardTab = true;
			grid.TabIndex = 1;
			// 
			// rbBloqueoVersion
			// 
			rbBloqueoVersion.AutoSize = true;
			rbBloqueoVersion.Location = new Point(6, 82);
			rbBloqueoVersion.Name = "rbBloqueoVersion";
			rbBloqueoVersion.Size = new Size(272, 17);
			rbBloqueoVersion.TabIndex = 3;
			rbBloqueoVersion.TabStop = true;
			rbBloqueoVersion.Text = "No permitir la actualización hasta pasar de la versión";
			rbBloqueoVersion.UseVisualStyleBackColor = true;
			rbBloqueoVersion.CheckedChanged += new EventHandler(radioButton_CheckedChanged);
			// 
			// rbBloqueoGeneral
			// 
			rbBloqueoGeneral.AutoSize = true;
			rbBloqueoGeneral.Location = new Point(6, 56);
			rbBloqueoGeneral.Name = "rbBloqueoGeneral";
			rbBloqueoGeneral.Size = new Size(151, 17);
			rbBloqueoGeneral.TabIndex = 2;
			rbBloqueoGeneral.TabStop = true;
			rbBloqueoGeneral.Text = "No permitir la actualización";
			rbBloqueoGeneral.UseVisualStyleBackColor = true;
			rbBloqueoGeneral.CheckedChanged += new EventHandler(radioButton_CheckedChanged);
			// 
			// rbNoBloqueo
			// 
			rbNoBloqueo.AutoSize = true;
			rbNoBloqueo.Location = new Point(6, 33);
			rbNoBloqueo.Name = "rbNoBloqueo";
			rbNoBloqueo.Size = new Size(135, 17);
			rbNoBloqueo.TabIndex = 1;
			rbNoBloqueo.TabStop = true;
			rbNoBloqueo.Text = "Permitir la actualización";
			rbNoBloqueo.UseVisualStyleBackColor = true;
			rbNoBloqueo.CheckedChanged += new EventHandler(radioButton_CheckedChanged);
			// 
			// pnlBotones
			// 
			pnlBotones.Controls.Add(btnCancelar);
			pnlBotones.Controls.Add(btnAceptar);
			pnlBotones.Dock = DockStyle.Bottom;
			pnlBotones.Location = new Point(0, 305);
			pnlBotones.Name = "pnlBotones";
			pnlBotones.Size = new Size(500, 50);
			pnlBotones.TabIndex = 1;
			// 
			// btnCancelar
			// 
			btnCancelar.BackColor = Color.FromArgb(102, 102, 102);
			btnCancelar.DialogResult = DialogResult.Cancel;
			btnCancelar.FlatAppearance.BorderSize = 0;
			btnCancelar.FlatAppearance.MouseDownBackColor = Color.FromArgb(145, 210, 60);
			btnCancelar.FlatAppearance.MouseOverBackColor = Color.FromArgb(160, 160, 160);
			btnCancelar.FlatStyle = FlatStyle.Flat;
			btnCancelar.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			btnCancelar.ForeColor = Color.White;
			btnCancelar.Location = new Point(255, 5);
			btnCancelar.Name = "btnCancelar";
			btnCancelar.Size = new Size(90, 40);
			btnCancelar.TabIndex = 2;
			btnCancelar.Text = "&Cancelar";
			btnCancelar.UseVisualStyleBackColor = false;
			// 
			// btnAceptar
			// 
			btnAceptar.BackColor = Color.FromArgb(102, 102, 102);
			btnAceptar.FlatAppearance.BorderSize = 0;
			btnAceptar.FlatAppearance.MouseDownBackColor = Color.FromArgb(145, 210, 60);
			btnAceptar.FlatAppearance.MouseOverBackColor = Color.FromArgb(160, 160, 160);
			btnAceptar.FlatStyle = FlatStyle.Flat;
			btnAceptar.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			btnAceptar.ForeColor = Color.White;
			btnAceptar.Location = new Point(155, 5);
			btnAceptar.Name = "btnAceptar";
			btnAceptar.Size = new Size(90, 40);
			btnAceptar.TabIndex = 1;
			btnAceptar.Text = "&Aceptar";
			btnAceptar.UseVisualStyleBackColor = false;
			btnAceptar.Click += new EventHandler(btnAceptar_Click);
			// 
			// frmOpcionesActualizacion
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.cerrarConEscape = true;
			this.ClientSize = new Size(500, 355);
			this.Controls.Add(pnlBotones);
			this.Controls.Add(pnlPrincipal);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmOpcionesActualizacion";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Opciones de Actualización";
			this.Load += new EventHandler(frmOpcionesActualizacion_Load);
			pnlPrincipal.ResumeLayout(false);
			groupBox1.ResumeLayout(false);
			groupBox1.PerformLayout();
			((ISupportInitialize)grid).EndInit();
			pnlBotones.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
