/*
 * A modal dialog lists one client's bonos in a grid that a text filter narrows, and hands the
 * chosen bono's id back to the caller. On load it first shows the shared-bono button if the
 * configuration allows it, then wires the filter, builds the columns and only then binds the data
 * table. Selecting a bono (the button, the Enter key through AcceptButton, or a double-click on a
 * data row) reads the id, may ask for confirmation, may close the bono, and ends the dialog with
 * OK. Afterwards the caller reads idBonoSeleccionado, icodcli and esBonoCompleto.
 */
using Comun.Auxiliar;
using Comun.Seleccion;
using Controles.Grid;
using Controles.IxraLix;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Modelo.Contexto;
using Modelo.Entidades;
using Comun.Properties;
using EstadoBono = Modelo.Servicios.ServicioBonos.ServicioBonos.EstadoBono;
using tipoCliente = Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente;

namespace Comun.Seleccion
{
	using static Modelo.Factorias.Servicios;
	public class frmSeleccionarBono : LorreVik
	{
		/// <summary>
		/// The properties below all read from this context. instancia casts it to ContextoCom, so
		/// any other context type throws InvalidCastException there.
		/// </summary>
		Modelo.Contexto.ContextoUsu contexto;
		/// <summary>
		/// Stays null until cargarTabla runs, which is why the filter handler checks for null.
		/// </summary>
		DataTable tabla;
		private System.Windows.Forms.Panel pnlBotones;
		private System.Windows.Forms.Panel pnlGrid;
		private GarraNix gridBonos;
		private DaltaVia_WinForms btnCancelar;
		private DaltaVia_WinForms btnSeleccionar;
		private pnlFiltro pnlFiltro;
		private DaltaVia_WinForms btnBonoCompartido;
		private string instancia
		{
			get { return ((ContextoCom)contexto).instancia; }
		}
		private int numEmpresa
		{
			get { return contexto.numEmpresa; }
		}
		private Operador operador
		{
			get { return contexto.operador; }
		}
		private config configuracion
		{
			get { return contexto.configuracion; }
		}

		/// <summary>
		/// Set only inside Seleccionar, after a row is known to be selected. It stays 0 if the
		/// dialog is cancelled first.
		/// </summary>
		public int idBonoSeleccionado { get; private set; }
        /// <summary>
        /// Can be replaced by btnBonoCompartido_Click, so after the dialog it names the client
        /// whose bonos were listed last.
        /// </summary>
        public int icodcli { get; private set; }
		/// <summary>
		/// Becomes true only when the user confirms linking to a bono that is already consumed.
		/// </summary>
		bool bonocompleto = false;
		private System.ComponentModel.IContainer components = null;

		public frmSeleccionarBono(ContextoUsu contexto, int icodcli)
		{
			InitializeComponent();

			this.contexto = contexto;
            this.icodcli = icodcli;

            GuardarEstadoVentana = eGuardarEstado.onClose;
			// crearRejilla builds the grid key from this value at load time, so it must be set
			// here in the constructor.
			ClaveRegistro = @"Comun\frmSeleccionarBono";
		}

		private void OpcionesVisualizacion()
		{
			// Only ever makes the button visible. Its hidden default comes from
			// InitializeComponent.
			if (configuracion.bverbonoscompartidos) btnBonoCompartido.Visible = true;
		}

		private void inicializarFiltros()
		{
			pnlFiltro.FiltrosBuscar = new List<FiltroDataTable>()
			{
				new FiltroDataTable(@"Descripción", @"descripcion"),
				new FiltroDataTable(@"Referencia", @"referencia")
			};
			pnlFiltro.FiltroCambiado +=
				(object sender, FiltroEventArgs args) =>
				{
					// The filter goes on the default view of whatever table is current when the
					// event fires.
					if(tabla != null) tabla.DefaultView.RowFilter = args.NuevoFiltro;
				};
		}

		private void crearRejilla()
		{
			gridBonos.ColumnasPersonalizables = GarraNix.ePersonalizacionColumnas.añadidasPorPrograma;
			gridBonos.ClaveRegistro = ClaveRegistro + @"\grid";

			List<IColumnaGrid> columnas = new List<IColumnaGrid>();
			columnas.Add(new ColumnaGridTexto("Núm. Bono", "NumBono", 50));
			columnas.Add(new ColumnaGridTexto("Tipo Bono", "TipoBono", 100));
			columnas.Add(new ColumnaGridFecha("Fecha Alta", "FechaAlta"));
			columnas.Add(new ColumnaGridFecha("Fecha Caducidad", "FechaCaducidad"));
			columnas.Add(new ColumnaGridTexto("Referencia", "Referencia", 50));
			columnas.Add(new ColumnaGridTexto("Descripción", "Descripcion", 150));
			columnas.Add(new ColumnaGridMoneda("Importe", "total", 80, true));
			// Cell value 1 maps to the check image.
			var columnaImagenCobrado = new ColumnaGridImagen("Cobrado", "cobrado", 55, new Dictionary<object, Image>() { { 1, Resources.check2 }, });
			columnas.Add(columnaImagenCobrado);
			columnas.Add(new ColumnaGridMoneda("Importe Cobrado", "importecobrado", 80, true));
			columnas.Add(new ColumnaGridTexto("Consumido", "consumido", 80));
			columnas.Add(new ColumnaGridTexto("Disponible", "disponible", 80));
			columnas.Add(new ColumnaGridTexto("Total", "totalresumen", 80));
			columnas.Add(new ColumnaGridTexto("Estado", "estado", 80));
			// getIdSeleccionado reads the cell named "id", so this column must keep that name.
			columnas.Add(new ColumnaGridTexto("", "id", 50, false));

			gridBonos.añadirColumnas(columnas);

		}
		private void cargarTabla()
		{
			// Only bonos in the Cobrado or Completado states are requested, passed as the enum
			// names.
			tabla = ServicioBonos.obtenerBonosCliente(instancia, numEmpresa, icodcli, new String[] { EstadoBono.Cobrado.ToString(), EstadoBono.Completado.ToString() },false);
			gridBonos.DataSource = tabla;			
		}
        
		private void inicializar()
		{
			OpcionesVisualizacion();
            
			inicializarFiltros();

			// Columns are created before cargarTabla binds the DataSource.
			crearRejilla();

			cargarTabla();
            
		}

		private int getIdSeleccionado()
		{
			// Returns -1 when no row is selected.
			if (gridBonos.SelectedRows.Count == 0) return -1;
			else return Convert.ToInt32(gridBonos.SelectedRows[0].Cells["id"].Value);
		}
		private void Seleccionar()
		{
			if (gridBonos.SelectedRows.Count == 0)
			{
				// With DialogResult None, the Enter-key path through AcceptButton leaves the modal
				// form open.
				DialogResult = DialogResult.None;
				return;
			}

			idBonoSeleccionado = getIdSeleccionado();

			if (configuracion.bavisobonocompleto && ServicioBonos.bonoConsumido(instancia, numEmpresa, idBonoSeleccionado))
			{
				// Answering No returns with the id already stored but with no DialogResult set, so
				// the form stays open.
				if (DialogResult.No == MessageBox.Show(@"El bono está completo. ¿Desea vincular la actuación igualmente?"
					, "WelleTo", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk)) return;
				bonocompleto = true;
			}
			int disponibles = ServicioBonos.obtenerSesionesDisponibles(instancia, numEmpresa, idBonoSeleccionado);
			// Example: if obtenerSesionesDisponibles returns 1 and bCerrarBonoAutomatico is set,
			// the bono is marked Cerrado before closing. A result of 2 or 0 leaves its state
			// unchanged.
			if (disponibles == 1 && configuracion.bCerrarBonoAutomatico)
			{
				EstadoBono estado = EstadoBono.Cerrado;
				ServicioBonos.ActualizarEstadoBono(instancia, numEmpresa, idBonoSeleccionado, estado);
			}

			DialogResult = DialogResult.OK;
			Close();

		}

		public Boolean esBonoCompleto()
		{
			return bonocompleto;
		}
		private void frmSeleccionarBono_Load(object sender, EventArgs e)
		{
			inicializar();
		}

		private void btnSeleccionar_Click(object sender, EventArgs e)
		{
			Seleccionar();
		}

		private void btnCancelar_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void gridBonos_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			// RowIndex -1 is the column header, so double-clicking a header does not select
			// anything.
			if (e.RowIndex == -1) return;
			Seleccionar();
		}

		private void btnBonoCompartido_Click(object sender, EventArgs e)
		{
			var frmClientes = new frmSeleccionarFicha(contexto, tipoCliente.Paciente, true, false, false);
			frmClientes.ShowInTaskbar = false;
			frmClientes.ShowIcon = false;
			frmClientes.StartPosition = FormStartPosition.CenterParent;
			// If the client picker is cancelled, the current client and table are left unchanged.
			if (frmClientes.ShowDialog(this) != DialogResult.OK) return;
			icodcli = frmClientes.icodcliSeleccionado;
			// The grid is reloaded with the bonos of the newly chosen client.
			cargarTabla();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// btnCancelar returns DialogResult.Cancel and also serves as CancelButton.
		/// btnBonoCompartido starts hidden.
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			this.pnlBotones = new System.Windows.Forms.Panel();
			this.btnBonoCompartido = new Controles.IxraLix.DaltaVia_WinForms();
			this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
			this.btnSeleccionar = new Controles.IxraLix.DaltaVia_WinForms();
			this.pnlGrid = new System.Windows.Forms.Panel();
			this.gridBonos = new Controles.IxraLix.GarraNix();
			this.pnlFiltro = new pnlFiltro();
			this.pnlBotones.SuspendLayout();
			this.pnlGrid.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridBonos)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlBotones
			// 
			this.pnlBotones.Controls.Add(this.btnBonoCompartido);
			this.pnlBotones.Controls.Add(this.btnCancelar);
			this.pnlBotones.Controls.Add(this.btnSeleccionar);
			this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlBotones.Location = new System.Drawing.Point(10, 372);
			this.pnlBotones.Name = "pnlBotones";
			this.pnlBotones.Size = new System.Drawing.Size(670, 56);
			this.pnlBotones.TabIndex = 2;
			// 
			// btnBonoCompartido
			// 
			this.btnBonoCompartido.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.btnBonoCompartido.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
			this.btnBonoCompartido.FlatAppearance.BorderSize = 0;
			this.btnBonoCompartido.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
			this.btnBonoCompartido.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
			this.btnBonoCompartido.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnBonoCompartido.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnBonoCompartido.ForeColor = System.Drawing.Color.White;
			this.btnBonoCompartido.Location = new System.Drawing.Point(577, 8);
			this.btnBonoCompartido.Name = "btnBonoCompartido";
			this.btnBonoCompartido.Size = new System.Drawing.Size(90, 40);
			this.btnBonoCompartido.TabIndex = 2;
			this.btnBonoCompartido.Text = "&Bono Compartido";
			this.btnBonoCompartido.UseVisualStyleBackColor = true;
			this.btnBonoCompartido.Visible = false;
			this.btnBonoCompartido.Click += new System.EventHandler(this.btnBonoCompartido_Click);
			// 
			// btnCancelar
			// 
			this.btnCancelar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
			this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancelar.FlatAppearance.BorderSize = 0;
			this.btnCancelar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
			this.btnCancelar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
			this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnCancelar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnCancelar.ForeColor = System.Drawing.Color.White;
			this.btnCancelar.Location = new System.Drawing.Point(338, 8);
			this.btnCancelar.Name = "btnCancelar";
			this.btnCancelar.Size = new System.Drawing.Size(90, 40);
			this.btnCancelar.TabIndex = 1;
			this.btnCancelar.Text = "&Salir";
			this.btnCancelar.UseVisualStyleBackColor = true;
			this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
			// 
			// btnSeleccionar
			// 
			this.btnSeleccionar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.btnSeleccionar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
			this.btnSeleccionar.FlatAppearance.BorderSize = 0;
			this.btnSeleccionar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
			this.btnSeleccionar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
			this.btnSeleccionar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSeleccionar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnSeleccionar.ForeColor = System.Drawing.Color.White;
			this.btnSeleccionar.Location = new System.Drawing.Point(242, 8);
			this.btnSeleccionar.Name = "btnSeleccionar";
			this.btnSeleccionar.Size = new System.Drawing.Size(90, 40);
			this.btnSeleccionar.TabIndex = 0;
			this.btnSeleccionar.Text = "&Seleccionar";
			this.btnSeleccionar.UseVisualStyleBackColor = true;
			this.btnSeleccionar.Click += new System.EventHandler(this.btnSeleccionar_Click);
			// 
			// pnlGrid
			// 
			this.pnlGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.pnlGrid.Controls.Add(this.gridBonos);
			this.pnlGrid.Location = new System.Drawing.Point(10, 53);
			this.pnlGrid.Name = "pnlGrid";
			this.pnlGrid.Size = new System.Drawing.Size(670, 316);
			this.pnlGrid.TabIndex = 1;
			// 
			// gridBonos
			// 
			this.gridBonos.AllowUserToAddRows = false;
			this.gridBonos.AllowUserToDeleteRows = false;
			this.gridBonos.AllowUserToOrderColumns = true;
			this.gridBonos.AllowUserToResizeRows = false;
			dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
			this.gridBonos.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
			this.gridBonos.AutoAdjustColumnsWidthToGridWidth = false;
			this.gridBonos.BackgroundColor = System.Drawing.Color.White;
			this.gridBonos.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.gridBonos.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
			this.gridBonos.ClaveRegistro = "devenv\\Form\\garraNix1";
			this.gridBonos.Columnas = null;
			this.gridBonos.ColumnasPersonalizables = Controles.IxraLix.GarraNix.ePersonalizacionColumnas.ninguna;
			this.gridBonos.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Custom;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.gridBonos.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
			this.gridBonos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.gridBonos.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridBonos.GridColor = System.Drawing.Color.FromArgb(225, 225, 225);
			this.gridBonos.Location = new System.Drawing.Point(0, 0);
			this.gridBonos.MultiSelect = false;
			this.gridBonos.Name = "gridBonos";
			this.gridBonos.NombreColumnaPrincipal = "";
			this.gridBonos.ReadOnly = true;
			this.gridBonos.RowHeadersVisible = false;
			dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
			dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
			this.gridBonos.RowsDefaultCellStyle = dataGridViewCellStyle3;
			this.gridBonos.RowTemplate.Height = 30;
			this.gridBonos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.gridBonos.Size = new System.Drawing.Size(670, 316);
			this.gridBonos.StandardTab = true;
			this.gridBonos.TabIndex = 0;
			this.gridBonos.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridBonos_CellDoubleClick);
			// 
			// pnlFiltro
			// 
			this.pnlFiltro.BackColor = System.Drawing.SystemColors.Window;
			this.pnlFiltro.CamposSinConsultaAparte = null;
			this.pnlFiltro.ClaveFiltro = null;
			this.pnlFiltro.ClaveRegistro = null;
			this.pnlFiltro.Diseño = Comun.pnlFiltro.EDiseño.Compacto;
			this.pnlFiltro.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlFiltro.EtiquetaFiltroConsultaAdicional = null;
			this.pnlFiltro.FechaDesde = new System.DateTime(((long)(0)));
			this.pnlFiltro.FechaHasta = new System.DateTime(((long)(0)));
			this.pnlFiltro.FiltroCuerpoDocumento = false;
			this.pnlFiltro.FiltroFechaCampoChequeadoSiNoHayClaveRegistro = null;
			this.pnlFiltro.FiltroFechasFuturas = false;
			this.pnlFiltro.FiltrosBuscarEtiqueta = "Buscar";
			this.pnlFiltro.FiltrosConsultaEtiqueta = "Estado";
			this.pnlFiltro.Instancia = null;
			this.pnlFiltro.ListaFiltroConsultaAdicional = null;
			this.pnlFiltro.Location = new System.Drawing.Point(10, 10);
			this.pnlFiltro.MostrarTodosFiltroFechas = true;
			this.pnlFiltro.Name = "pnlFiltro";
			this.pnlFiltro.NumEmpresa = 0;
			this.pnlFiltro.Operador = null;
			this.pnlFiltro.Padding = new System.Windows.Forms.Padding(1);
			this.pnlFiltro.Size = new System.Drawing.Size(670, 43);
			this.pnlFiltro.SubClaveFiltro = null;
			this.pnlFiltro.TabIndex = 0;
			this.pnlFiltro.TextoBusquedaDocumento = null;
			// 
			// frmSeleccionarBono
			// 
			this.AcceptButton = this.btnSeleccionar;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancelar;
			this.cerrarConEscape = true;
			this.ClientSize = new System.Drawing.Size(690, 438);
			this.Controls.Add(this.pnlFiltro);
			this.Controls.Add(this.pnlGrid);
			this.Controls.Add(this.pnlBotones);
			this.KeyPreview = true;
			this.Name = "frmSeleccionarBono";
			this.Padding = new System.Windows.Forms.Padding(10);
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Selecciona un Bono";
			this.Load += new System.EventHandler(this.frmSeleccionarBono_Load);
			this.pnlBotones.ResumeLayout(false);
			this.pnlGrid.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridBonos)).EndInit();
			this.ResumeLayout(false);

		}
	}
}
