/*
 * Shows the records about to be merged into one (client-type cards or case files) and lets the
 * user order their precedence before the merge. On load the grid columns are built for the merge
 * kind. Then the first row of the economic-data table with contador > 0 marks the record that
 * holds economic data, and that record is moved to the top and pinned there. The right-click menu
 * moves the other rows up or down, but it never moves the pinned row and never swaps another row
 * with it. On accept, the ordered table, the economic-data key, the LOPD log setting and the
 * callback go to AuxFusionFichas, and the dialog closes.
 */
#region Espacios de nombres

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Comun.AppContext;
using Comun.Auxiliar;
using Controles;
using Controles.Grid;
using Controles.IxraLix;
using Modelo;
using Modelo.Configuracion;
using Modelo.Contexto;
using Modelo.LOPD;

#endregion

namespace Comun.Fichas.Formularios
{
	public class frmFusionarFichas : LorreVik
	{
		#region Enumeraciones

		/// <summary>
		/// Cliente is 0 and no member has the value 1; Potencial is 2, and each later member is one
		/// more than the one before it (Tercero 3, Paciente 4, and so on).
		/// </summary>
		public enum tipoFusionFichas
		{
			Cliente,
			Potencial = 2,
			Tercero,
			Paciente,
			Alumno,
			Compañía,
			MascotaTutor,
			Mutua,
			Proveedor,
			Voluntario,
			Financiador,
			TerceraEdad,
			Recurso,
			Expediente
		}

		#endregion

		#region Constantes y Variables

		/// <summary>
		/// {0} takes the number of rows to merge and {1} the plural label of the merged entity.
		/// </summary>
		private const string INFO = "Se van a fusionar {0} {1} en una única ficha. " +
		                            "Indica en que orden prevalecen las fichas.";
		
		/// <summary>
		/// Records to merge; their row order is the precedence order, so row 0 is precedence 1.
		/// That order is shown in the first grid column and passed unchanged to the merge.
		/// </summary>
		private DataTable _datosFusion;
		/// <summary>
		/// One row per record, with a contador column plus either clave (case files) or icodcli
		/// (other kinds); the first row with contador &gt; 0 names the record that holds economic
		/// data.
		/// </summary>
		private DataTable _datosEconomicos;

		private tipoFusionFichas _tipoFusion;

		private ContextoUsu _contexto;

		/// <summary>
		/// Set only by GestionarDatosEconomicos, and only for non-case-file merges; null means no
		/// record holds economic data.
		/// </summary>
		private int? _icodcliDatosEconomicos;
		/// <summary>
		/// Key in the form "inumexp-iyear" (for example "125-2020" gives 125 and 2020); null or
		/// empty means no case file holds economic data.
		/// </summary>
		private string _claveDatosEconomicos;

		private Action _callback;

		private EtiquetasIni EtiquetasIni => AppContext.AppContext.EtiquetasIni;

		#endregion

		#region Controles

		private IContainer components = null;

		private MNPanel pnlContenido;
		private MNPanel pnlInfo;
		private LabelMN lblInfo3;
		private LabelMN lblInfo2;
		private LabelMN lblInfo;
		private GarraNix gridDatos;
		private MNPanel pnlBotones;
		private DaltaVia_WinForms btnCancelar;
		private DaltaVia_WinForms btnAceptar;
		private ContextMenuStrip mnuOrden;
		private ToolStripMenuItem mnuSubir;
		private ToolStripMenuItem mnuBajar;

		#endregion

		#region Constructores

		public frmFusionarFichas(ContextoUsu contexto, tipoFusionFichas tipoFusion, DataTable datosFusion,
			DataTable datosEconomicos, Action callback)
		{
			_contexto = contexto;
			_datosFusion = datosFusion;

			_datosEconomicos = datosEconomicos;

			_tipoFusion = tipoFusion;

			_callback = callback;

			InitializeComponent();
		}

		#endregion

		#region Métodos Privados

		private void CargarDatos()
		{
			var nombreEntidad = _tipoFusion == tipoFusionFichas.Expediente
				? EtiquetasIni.EtiqExpedientes(true)
				: EtiquetasIni.etiquetaPorTipoCliente(_tipoFusion, true);

			// Replaces the designer text of lblInfo with the row count and the entity label.
			lblInfo.Text = string.Format(INFO, _datosFusion.Rows.Count, nombreEntidad);

			// Must run before binding so the record with economic data already shows as precedence
			// 1.
			GestionarDatosEconomicos();

			gridDatos.FiltrarYAsignarDataSource(_datosFusion);
		}

		/// <summary>
		/// Finds the record that holds economic data, stores its key in the field that
		/// PermitirMover reads, and moves that record to index 0 of the merge table.
		/// </summary>
		private void GestionarDatosEconomicos()
		{
			// En el caso del expediente los datos económicos son por expediente-año
			// En el caso del cliente los datos económicos son por cliente
			if (_tipoFusion == tipoFusionFichas.Expediente)
			{
				_claveDatosEconomicos = _datosEconomicos.AsEnumerable().FirstOrDefault(r => r.Field<int>("contador") > 0)?.Field<string>("clave");

				// Ordenamos poniendo en la primera posición la ficha que tenga los datos económicos
				if (!string.IsNullOrEmpty(_claveDatosEconomicos))
				{
					var clave = _claveDatosEconomicos.Split(new[] { '-' });

					int inumexp = Convert.ToInt32(clave[0]);
					int iyear = Convert.ToInt32(clave[1]);

					DataRow[] filaConDatosEconomicos = _datosFusion.Select($"inumexp = {inumexp} and iyear = {iyear}");

					// The matched row is copied into a new row; the original is removed and the
					// copy is inserted at index 0, which changes the precedence order.
					DataRow fila = _datosFusion.NewRow();

					fila.ItemArray = filaConDatosEconomicos[0].ItemArray;

					_datosFusion.Rows.Remove(filaConDatosEconomicos[0]);
					_datosFusion.Rows.InsertAt(fila, 0);
				}
			}
			else
			{
				_icodcliDatosEconomicos = _datosEconomicos.AsEnumerable()
					.FirstOrDefault(r => r.Field<int>("contador") > 0)
					?.Field<int>("icodcli");

				// Ordenamos poniendo en la primera posición la ficha que tenga los datos económicos
				if (_icodcliDatosEconomicos != null)
				{
					DataRow[] filaConDatosEconomicos = _datosFusion.Select($"icodcli = {_icodcliDatosEconomicos.Value}");

					DataRow fila = _datosFusion.NewRow();

					fila.ItemArray = filaConDatosEconomicos[0].ItemArray;

					_datosFusion.Rows.Remove(filaConDatosEconomicos[0]);
					_datosFusion.Rows.InsertAt(fila, 0);
				}
			}
		}

		/// <summary>
		/// The first column, Prevalece, is bound to no field; gridDatos_CellFormatting fills its
		/// value.
		/// </summary>
		private void CrearRejilla()
		{
			List<IColumnaGrid> columnas = new List<IColumnaGrid>();

			columnas.Add(new ColumnaGridNumero("Prevalece"));

			if (_tipoFusion == tipoFusionFichas.Expediente)
			{
				AñadirColumna(columnas, "Número", "expediente", 50);
				AñadirColumna(columnas, "Año", "iyear", 50);
				AñadirColumna(columnas, EtiquetasIni.ExpDescripcionExp, "descripcion", 150);
				AñadirColumna(columnas, EtiquetasIni.TipExpTitulo2, "tipoexp", 100);
				AñadirColumna(columnas, "Tipo Procedimiento", "procedimiento", 100);
				AñadirColumna(columnas, "Ref. Propia", "srefabogado", 100);
				AñadirColumna(columnas, "Cliente Principal", "snombrecli", 150);
				AñadirColumna(columnas, "Contrario Principal", "contrario", 150);
				AñadirColumna(columnas, "Num. Autos", "snumasunto", 100);
				AñadirColumna(columnas, "Juzgado Principal", "juzgado", 100);
				AñadirColumna(columnas, "Abogado Propio Principal", "abopropio", 100);
			}
			else
			{
				AñadirColumna(columnas, "Numero", "numero", 50);
				AñadirColumna(columnas, "Nombre", "snombrecli", 150);
				AñadirColumna(columnas, "NIF", "snifcli", 100);
				AñadirColumna(columnas, "Estado", "estadocli", 100);
				AñadirColumna(columnas, "Tipo Cliente", "tipofichero", 100);
				AñadirColumna(columnas, "Teléfono 1", "stelefonocli", 100);
				AñadirColumna(columnas, "Móvil", "smovilcli", 100);
				AñadirColumna(columnas, "Email", "email", 100);
			}

			gridDatos.añadirColumnas(columnas);
		}

		/// <summary>
		/// Adds a column only when the merge table has that field, so a field the caller's query
		/// lacks is skipped without error.
		/// </summary>
		private void AñadirColumna(List<IColumnaGrid> columnas, string nombre, string campo, int tamaño)
		{
			if(_datosFusion.Columns.Contains(campo))
				columnas.Add(new ColumnaGridTexto(nombre, campo, tamaño));
		}

		/// <summary>
		/// Acts only when exactly one row is selected. Example: with the pinned record at index 0,
		/// moving the row at index 1 up targets index 0, PermitirMover returns false for it, and
		/// the warning is shown.
		/// </summary>
		private void MoverFila(bool subir)
		{
			if (gridDatos.SelectedRows.Count == 1)
			{
				DataRow fila = ((DataRowView) gridDatos.SelectedRows[0].DataBoundItem).Row;

				bool permitir = PermitirMover(fila);

				if (permitir)
				{
					DataRow nuevaFila = _datosFusion.NewRow();

					nuevaFila.ItemArray = fila.ItemArray;

					int indice = _datosFusion.Rows.IndexOf(fila);
					int nuevoIndice = indice + (subir ? -1 : 1);

					// A move past the first or last row does nothing and shows no warning, because
					// permitir stays true.
					if ((subir && nuevoIndice >= 0) || (!subir && nuevoIndice < _datosFusion.Rows.Count))
					{
						if (PermitirMover(_datosFusion.Rows[nuevoIndice]))
						{
							_datosFusion.Rows.Remove(fila);
							_datosFusion.Rows.InsertAt(nuevaFila, nuevoIndice);

							// The grid is rebound and the moved row reselected so the next move
							// starts from its new position.
							gridDatos.FiltrarYAsignarDataSource(_datosFusion);

							gridDatos.SeleccionarFilaConcreta(nuevoIndice);
						}
						else
							permitir = false;
					}
				}

				if (!permitir)
					MessageBoxHelper.ShowWarning("No se puede cambiar el orden de prevalencia porque la ficha que tiene datos económicos " +
					                   "debe tener prevalencia 1");
			}
		}

		/// <summary>
		/// Returns false only for the row whose key matches the stored economic-data key; when no
		/// key is stored, every row may move.
		/// </summary>
		private bool PermitirMover(DataRow fila)
		{
			bool permitir = true;

			if (_tipoFusion == tipoFusionFichas.Expediente)
			{
				permitir = string.IsNullOrEmpty(_claveDatosEconomicos);

				if (!permitir)
				{
					var clave = _claveDatosEconomicos.Split(new[] {'-'});

					int inumexp = Convert.ToInt32(clave[0]);
					int iyear = Convert.ToInt32(clave[1]);

					permitir = Convert.ToInt32(fila["inumexp"]) != inumexp ||
					           Convert.ToInt32(fila["iyear"]) != iyear;
				}
			}
			else
				permitir = _icodcliDatosEconomicos == null ||
				           !(Convert.ToInt32(fila["icodcli"]) == _icodcliDatosEconomicos.Value);

			return permitir;
		}

		#endregion

		#region Eventos

		private void frmFusionarFichas_Load(object sender, EventArgs e)
		{
			if(AppContext.AppContext.BotoneraArriba)
				AuxMNStyle.CrearBotoneraSuperior(this, new[] {btnAceptar, btnCancelar}, null, false, this, new[] {pnlBotones});

			CrearRejilla();

			CargarDatos();
		}

		private void mnuSubir_Click(object sender, EventArgs e)
		{
			MoverFila(true);
		}

		private void mnuBajar_Click(object sender, EventArgs e)
		{
			MoverFila(false);
		}

		/// <summary>
		/// A right-click selects the row under the pointer before the menu opens, so MoverFila acts
		/// on that row; clicks outside a data row (RowIndex below 0) are ignored.
		/// </summary>
		private void gridDatos_MouseClick(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				DataGridView.HitTestInfo hit = gridDatos.HitTest(e.X, e.Y);

				if (hit != null && hit.RowIndex >= 0)
				{
					gridDatos.ClearSelection();
					gridDatos.Rows[hit.RowIndex].Selected = true;

					mnuOrden.Show(Cursor.Position);
				}
			}
		}

		private void btnAceptar_Click(object sender, EventArgs e)
		{
			// Re-reads the economic-data row from the table rather than using the cached fields,
			// and passes its key, or null when there is none.
			DataRow filaConDatosEconomicos = _datosEconomicos.AsEnumerable().FirstOrDefault(r => r.Field<int>("contador") > 0);

			bool gestionLOPD = GestorLopd.GestionLogsActivada(_contexto.instancia, _contexto.numEmpresa);

			if (_tipoFusion == tipoFusionFichas.Expediente)
			{
				AuxFusionFichas.FusionarExpedientes(_contexto, _datosFusion, gestionLOPD,
					filaConDatosEconomicos?.Field<string>("clave"), _callback);
			}
			else
			{
				AuxFusionFichas.FusionarClientes(_contexto, _datosFusion, _tipoFusion, gestionLOPD,
					filaConDatosEconomicos?.Field<int>("icodcli"), _callback);
			}

			// Runs after the merge call returns.
			Close();
		}

		private void gridDatos_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			if (e.ColumnIndex == 0)
			{
				// Precedence is the row position plus one, so it always follows the current row
				// order of the table.
				e.Value = e.RowIndex + 1;

				gridDatos.Columns[e.ColumnIndex].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			}
		}

		private void btnCancelar_Click(object sender, EventArgs e)
		{
			Close();
		}
		#endregion

		#region Diseñador

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout; lblInfo gets its real text in CargarDatos.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
			this.pnlContenido = new MNPanel();
			this.gridDatos = new GarraNix();
			this.pnlInfo = new MNPanel();
			this.lblInfo3 = new LabelMN();
			this.lblInfo2 = new LabelMN();
			this.lblInfo = new LabelMN();
			this.mnuOrden = new ContextMenuStrip(this.components);
			this.mnuSubir = new ToolStripMenuItem();
			this.mnuBajar = new ToolStripMenuItem();
			this.pnlBotones = new MNPanel();
			this.btnCancelar = new DaltaVia_WinForms();
			this.btnAceptar = new DaltaVia_WinForms();
			this.pnlContenido.SuspendLayout();
			((ISupportInitialize)this.gridDatos).BeginInit();
			this.pnlInfo.SuspendLayout();
			this.mnuOrden.SuspendLayout();
			this.pnlBotones.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlContenido
			// 
			this.pnlContenido.BackColor = Color.FromArgb(225, 225, 225);
			this.pnlContenido.Controls.Add(this.gridDatos);
			this.pnlContenido.Controls.Add(this.pnlInfo);
			this.pnlContenido.Dock = DockStyle.Fill;
			this.pnlContenido.Location = new Point(10, 10);
			this.pnlContenido.Name = "pnlContenido";
			this.pnlContenido.OcultarBorde = true;
			this.pnlContenido.Padding = new Padding(1);
			this.pnlContenido.Size = new Size(635, 392);
			this.pnlContenido.TabIndex = 0;
			// 
			// gridDatos
			// 
			this.gridDatos.AllowUserToAddRows = false;
			this.gridDatos.AllowUserToDeleteRows = false;
			this.gridDatos.AllowUserToOrderColumns = true;
			this.gridDatos.AllowUserToResizeRows = false;
			dataGridViewCellStyle1.BackColor = Color.White;
			dataGridViewCellStyle1.ForeColor = SystemColors.ControlText;
			dataGridViewCellStyle1.SelectionBackColor = Color.FromArgb(145, 210, 60);
			dataGridViewCellStyle1.SelectionForeColor = Color.Black;
			this.gridDatos.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
			this.gridDatos.AutoAdjustColumnsWidthToGridWidth = false;
			this.gridDatos.BackgroundColor = Color.White;
			this.gridDatos.BorderStyle = BorderStyle.None;
			this.gridDatos.CellBorderStyle = DataGridViewCellBorderStyle.None;
			this.gridDatos.ClaveRegistro = "devenv\\Form\\garraNix1";
			this.gridDatos.Columnas = null;
			this.gridDatos.ColumnasPersonalizables = GarraNix.ePersonalizacionColumnas.Ninguna;
			this.gridDatos.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Custom;
			dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = SystemColors.Control;
			dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle2.ForeColor = SystemColors.WindowText;
			dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
			this.gridDatos.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
			this.gridDatos.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.gridDatos.Dock = DockStyle.Fill;
			this.gridDatos.GridColor = Color.FromArgb(225, 225, 225);
			this.gridDatos.Location = new Point(1, 62);
			this.gridDatos.MultiSelect = false;
			this.gridDatos.Name = "gridDatos";
			this.gridDatos.NombreColumnaPrincipal = "";
			this.gridDatos.ReadOnly = true;
			this.gridDatos.RowHeadersVisible = false;
			dataGridViewCellStyle3.BackColor = Color.White;
			dataGridViewCellStyle3.ForeColor = SystemColors.ControlText;
			dataGridViewCellStyle3.SelectionBackColor = Color.FromArgb(145, 210, 60);
			dataGridViewCellStyle3.SelectionForeColor = Color.Black;
			this.gridDatos.RowsDefaultCellStyle = dataGridViewCellStyle3;
			this.gridDatos.RowTemplate.Height = 30;
			this.gridDatos.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.gridDatos.Size = new Size(633, 329);
			this.gridDatos.StandardTab = true;
			this.gridDatos.TabIndex = 1;
			this.gridDatos.CellFormatting += new DataGridViewCellFormattingEventHandler(this.gridDatos_CellFormatting);
			this.gridDatos.MouseClick += new MouseEventHandler(this.gridDatos_MouseClick);
			// 
			// pnlInfo
			// 
			this.pnlInfo.BackColor = Color.White;
			this.pnlInfo.Controls.Add(this.lblInfo3);
			this.pnlInfo.Controls.Add(this.lblInfo2);
			this.pnlInfo.Controls.Add(this.lblInfo);
			this.pnlInfo.Dock = DockStyle.Top;
			this.pnlInfo.Location = new Point(1, 1);
			this.pnlInfo.Name = "pnlInfo";
			this.pnlInfo.OcultarBorde = true;
			this.pnlInfo.Padding = new Padding(5, 5, 0, 0);
			this.pnlInfo.Size = new Size(633, 61);
			this.pnlInfo.TabIndex = 0;
			// 
			// lblInfo3
			// 
			this.lblInfo3.AutoSize = true;
			this.lblInfo3.campoTipoFicherocli = null;
			this.lblInfo3.Estilo = LabelMN.EEstiloLabel.Normal;
			this.lblInfo3.ForeColor = Color.FromArgb(135, 135, 135);
			this.lblInfo3.LlaveEtiexcel = null;
			this.lblInfo3.LlaveIni = null;
			this.lblInfo3.Location = new Point(5, 38);
			this.lblInfo3.Name = "lblInfo3";
			this.lblInfo3.SeccionIni = null;
			this.lblInfo3.Size = new Size(312, 13);
			this.lblInfo3.TabIndex = 2;
			this.lblInfo3.TablaEtiexcel = null;
			this.lblInfo3.Text = "Modifica el orden de prevalencia con el botón derecho del ratón.";
			// 
			// lblInfo2
			// 
			this.lblInfo2.AutoSize = true;
			this.lblInfo2.campoTipoFicherocli = null;
			this.lblInfo2.Estilo = LabelMN.EEstiloLabel.Normal;
			this.lblInfo2.ForeColor = Color.FromArgb(135, 135, 135);
			this.lblInfo2.LlaveEtiexcel = null;
			this.lblInfo2.LlaveIni = null;
			this.lblInfo2.Location = new Point(5, 21);
			this.lblInfo2.Name = "lblInfo2";
			this.lblInfo2.SeccionIni = null;
			this.lblInfo2.Size = new Size(627, 13);
			this.lblInfo2.TabIndex = 1;
			this.lblInfo2.TablaEtiexcel = null;
			this.lblInfo2.Text = "El orden de prevalencia indica, en caso de que varias fichas tengan el mismo campo cubierto, cual se guarda en la ficha fusionada.";
			// 
			// lblInfo
			// 
			this.lblInfo.AutoSize = true;
			this.lblInfo.campoTipoFicherocli = null;
			this.lblInfo.Estilo = LabelMN.EEstiloLabel.Normal;
			this.lblInfo.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.lblInfo.ForeColor = Color.FromArgb(135, 135, 135);
			this.lblInfo.LlaveEtiexcel = null;
			this.lblInfo.LlaveIni = null;
			this.lblInfo.Location = new Point(5, 5);
			this.lblInfo.Margin = new Padding(3, 0, 3, 5);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.SeccionIni = null;
			this.lblInfo.Size = new Size(510, 13);
			this.lblInfo.TabIndex = 0;
			this.lblInfo.TablaEtiexcel = null;
			this.lblInfo.Text = "Se van a fusionar {0} {1} en una única ficha. Indica en que orden prevalecen las fichas.\r\n";
			// 
			// mnuOrden
			// 
			this.mnuOrden.Items.AddRange(new ToolStripItem[] {
			this.mnuSubir,
			this.mnuBajar});
			this.mnuOrden.Name = "mnuOrden";
			this.mnuOrden.Size = new Size(217, 48);
			// 
			// mnuSubir
			// 
			this.mnuSubir.Name = "mnuSubir";
			this.mnuSubir.Size = new Size(216, 22);
			this.mnuSubir.Text = "Subir Orden de Prevalencia";
			this.mnuSubir.Click += new EventHandler(this.mnuSubir_Click);
			// 
			// mnuBajar
			// 
			this.mnuBajar.Name = "mnuBajar";
			this.mnuBajar.Size = new Size(216, 22);
			this.mnuBajar.Text = "Bajar Orden de Prevalencia";
			this.mnuBajar.Click += new EventHandler(this.mnuBajar_Click);
			// 
			// pnlBotones
			// 
			this.pnlBotones.Controls.Add(this.btnCancelar);
			this.pnlBotones.Controls.Add(this.btnAceptar);
			this.pnlBotones.Dock = DockStyle.Bottom;
			this.pnlBotones.Location = new Point(10, 402);
			this.pnlBotones.Name = "pnlBotones";
			this.pnlBotones.Size = new Size(635, 49);
			this.pnlBotones.TabIndex = 1;
			// 
			// btnCancelar
			// 
			this.btnCancelar.Anchor = AnchorStyles.None;
			this.btnCancelar.BackColor = Color.FromArgb(102, 102, 102);
			this.btnCancelar.DialogResult = DialogResult.Cancel;
			this.btnCancelar.FlatAppearance.BorderSize = 0;
			this.btnCancelar.FlatAppearance.MouseDownBackColor = Color.FromArgb(145, 210, 60);
			this.btnCancelar.FlatAppearance.MouseOverBackColor = Color.FromArgb(160, 160, 160);
			this.btnCancelar.FlatStyle = FlatStyle.Flat;
			this.btnCancelar.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.btnCancelar.ForeColor = Color.White;
			this.btnCancelar.Location = new Point(320, 6);
			this.btnCancelar.Name = "btnCancelar";
			this.btnCancelar.Size = new Size(104, 40);
			this.btnCancelar.TabIndex = 3;
			this.btnCancelar.Text = "&Cancelar";
			this.btnCancelar.UseVisualStyleBackColor = false;
			this.btnCancelar.Click += new EventHandler(this.btnCancelar_Click);
			// 
			// btnAceptar
			// 
			this.btnAceptar.Anchor = AnchorStyles.None;
			this.btnAceptar.BackColor = Color.FromArgb(102, 102, 102);
			this.btnAceptar.FlatAppearance.BorderSize = 0;
			this.btnAceptar.FlatAppearance.MouseDownBackColor = Color.FromArgb(145, 210, 60);
			this.btnAceptar.FlatAppearance.MouseOverBackColor = Color.FromArgb(160, 160, 160);
			this.btnAceptar.FlatStyle = FlatStyle.Flat;
			this.btnAceptar.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.btnAceptar.ForeColor = Color.White;
			this.btnAceptar.Location = new Point(210, 6);
			this.btnAceptar.Name = "btnAceptar";
			this.btnAceptar.Size = new Size(104, 40);
			this.btnAceptar.TabIndex = 2;
			this.btnAceptar.Text = "&Aceptar";
			this.btnAceptar.UseVisualStyleBackColor = false;
			this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
			// 
			// frmFusionarFichas
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.White;
			this.ClientSize = new Size(655, 461);
			this.Controls.Add(this.pnlContenido);
			this.Controls.Add(this.pnlBotones);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.Icon = Properties.Resources.Permisos;
			this.MaximizeBox = false;
			this.Name = "frmFusionarFichas";
			this.Padding = new Padding(10);
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Fusionar Fichas";
			this.Load += new EventHandler(this.frmFusionarFichas_Load);
			this.pnlContenido.ResumeLayout(false);
			((ISupportInitialize)this.gridDatos).EndInit();
			this.pnlInfo.ResumeLayout(false);
			this.pnlInfo.PerformLayout();
			this.mnuOrden.ResumeLayout(false);
			this.pnlBotones.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
