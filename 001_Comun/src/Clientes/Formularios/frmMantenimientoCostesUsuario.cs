/*
 * Edits a worker's hourly cost rates, with one grid row for each rate type stored as
 * "TipoTarifaCoste" combo values. On Load the form adjusts its layout, builds the grid columns and
 * fills a DataTable with each type's stored gross cost and withholding, computing the net cost
 * from them. The table's ColumnChanging and ColumnChanged handlers validate each edit, format it
 * to two decimals and recompute the net cost. Accept writes every row back, updating an existing
 * rate or creating a new one, then reads the "Tarifa General" amount into ImporteTarifa. The
 * config button opens the rate-type editor and reloads the grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Comun.Clientes.Formularios
{
	public partial class frmMantenimientoCostesUsuario : Form
	{
		private string instancia;
		private int numEmpresa;
		/// <summary>
		/// Stays 0 when the constructor receives no user code.
		/// </summary>
		private int icodsubusu;

		private const string CONSTECOLUMN = "tarifa";
		private const string PORRETENCIONCOLUMN = "porretencion";
		private const string COSTENETOCOLUMN = "costenetohora";
		Modelo.Entidades.config config;
		int? itipoexp;
		private string descrip;
		private decimal importeTarifa;
		/// <summary>
		/// Holds a value only after Accept has run; until then it is 0.
		/// </summary>
		public decimal ImporteTarifa
		{
			get { return importeTarifa; }
			set { importeTarifa = value; }
		}

		/// <summary>
		/// Rebuilt on every CargarDatos call, and both change handlers are attached to each new
		/// table.
		/// </summary>
		DataTable tabla;

		public frmMantenimientoCostesUsuario(string instancia, int numEmpresa, Modelo.Entidades.config configuracion, int? icodsubusu)
		{
			InitializeComponent();

			this.instancia = instancia;
			this.numEmpresa = numEmpresa;
			this.config = configuracion;
			if (icodsubusu.HasValue) this.icodsubusu = icodsubusu.Value;
			else
			{
				MessageBox.Show("Codigo de usuario vacio, no se puede recuperar el usuario");
				this.Close();
			}
		}

		private void bttnAceptar_Click(object sender, EventArgs e)
		{
			// The worker's client code is looked up once and used as the key for every row saved
			// below.
			int clitrabajador = Convert.ToInt32(Modelo.Factorias.Servicios.ServicioUsuarios.obtenerIcodCliDeTrabajadorDelUsuario(Comun.AppContext.AppContext.instancia, Comun.AppContext.AppContext.numEmpresa, icodsubusu));
			int clicoste = -1;

			foreach (DataGridViewRow elemento in (garraNixCostes as DataGridView).Rows)
			{
				DataRow rowtarifa = ((elemento.DataBoundItem as DataRowView).Row);
				clicoste = rowtarifa.IsNull("id") ? -1 : Convert.ToInt32(rowtarifa["id"]);

				// Each rate type has at most one saved record per worker here: if one is found it
				// is updated, otherwise a new one is created.
				if (Modelo.Factorias.Servicios.ServicioClientes.ObtenerTarifasCosteTrabajador(instancia, numEmpresa, clitrabajador, clicoste).Rows.Count > 0)
				{
					// Reads by position: 0 id, 1 type, 2 gross. Reordering the table columns breaks
					// this mapping. The withholding and net columns are not saved.
					Modelo.Factorias.Servicios.ServicioClientes.ActualizarCosteTrabajador(instancia, numEmpresa, clitrabajador, Convert.ToDecimal(rowtarifa[2]), rowtarifa[1].ToString(), Convert.ToInt32(rowtarifa[0]));
				}
				else
				{
					Modelo.Factorias.Servicios.ServicioClientes.CrearCosteTrabajador(instancia, numEmpresa, clitrabajador, Convert.ToDecimal(rowtarifa[2]), rowtarifa[1].ToString(), Convert.ToInt32(rowtarifa[0]));
				}
			}
			// Read back from storage after all rows are saved, so it reflects what was just
			// written.
			ImporteTarifa = Modelo.Factorias.Servicios.ServicioClientes.ObtenerTarifaCosteTrabajador(instancia, numEmpresa, clitrabajador, "Tarifa General");
		}

		private void frmMantenimientoCostesUsuario_Load(object sender, EventArgs e)
		{
			// The order is kept: CrearColumnas reads the same config as EstablecerFormato, and
			// CargarDatos binds its table to the grid those columns define.
			EstablecerFormato();
			CrearColumnas();
			CargarDatos();
		}

		void EstablecerFormato()
		{
			// With the cost breakdown enabled the designer width is kept; otherwise two columns
			// are omitted, so the form is narrowed and the two buttons are moved to suit it.
			if (config.bDesglosarCostes) return;
			this.Width = 340;

			bttnAceptar.Location = new Point(65, bttnAceptar.Location.Y);
			bttnCancelar.Location = new Point(175, bttnCancelar.Location.Y);
		}

		void CrearColumnas()
		{
			List<Controles.Grid.IColumnaGrid> columnas = new List<Controles.Grid.IColumnaGrid>();
			columnas.Add(new Controles.Grid.ColumnaGridTexto("id", "id", 10, false));
			columnas.Add(new Controles.Grid.ColumnaGridTexto("Tipo", "tipotarifa", 100));
			columnas.Add(new Controles.Grid.ColumnaGridTexto("Coste Bruto/Hora", CONSTECOLUMN, 50, true));

			// The withholding and net columns appear only with the breakdown enabled, but the
			// DataTable always carries them.
			if (config.bDesglosarCostes)
			{
				columnas.Add(new Controles.Grid.ColumnaGridPorcentaje("Retención (%)", PORRETENCIONCOLUMN, 50, true));
				columnas.Add(new Controles.Grid.ColumnaGridTexto("Coste Neto", COSTENETOCOLUMN, 50, true));
			}


			garraNixCostes.añadirColumnas(columnas);

			garraNixCostes.ReadOnly = false;
			garraNixCostes.CellBorderStyle = DataGridViewCellBorderStyle.Single;
			garraNixCostes.SelectionMode = DataGridViewSelectionMode.CellSelect;
			garraNixCostes.AllowUserToOrderColumns = false;

			garraNixCostes.NombreColumnaPrincipal = "tipotarifa";
			garraNixCostes.AutoAdjustColumnsWidthToGridWidth = true;


			// Sorting is disabled so the rows keep the order of the rate types returned by the
			// service.
			foreach (DataGridViewColumn columna in garraNixCostes.Columns)
			{
				columna.SortMode = DataGridViewColumnSortMode.NotSortable;
				// Estas dos columnas son editables el resto son de solo lectura
				columna.ReadOnly = (columna.Name == CONSTECOLUMN) || (columna.Name == PORRETENCIONCOLUMN) ? false : true;
			}
		}

		void CargarDatos()
		{
			// Runs on every CargarDatos call, including the reload after the config button.
			if (Comun.AppContext.AppContext.BotoneraArriba)
			{
				Controles.IxraLix.AuxMNStyle.CrearBotoneraSuperior(pnlSuperior, new Control[] { bttnAceptar, bttnCancelar }, pnlOpciones, true, this, new Panel[] { this.pnlBotones });
			}

			Modelo.Entidades.subusu idTrabajador = Modelo.Factorias.Servicios.ServicioUsuarios.obtenerUsuario(instancia, numEmpresa, icodsubusu);

			if (idTrabajador != null)
			{
				int clitrabajador = Convert.ToInt32(Modelo.Factorias.Servicios.ServicioUsuarios.obtenerIcodCliDeTrabajadorDelUsuario(Comun.AppContext.AppContext.instancia, Comun.AppContext.AppContext.numEmpresa, idTrabajador.icodsubusu));

				List<Modelo.Entidades.combovalores> tiposTarifa = Modelo.Factorias.Servicios.ServicioComun.obtenerCombovalores(Comun.AppContext.AppContext.instancia, "TipoTarifaCoste", "TipoTarifaCoste", "");

				// The DataColumns are created without a type, so they hold strings; this is why
				// the handlers below cast with (string) and parse the values.
				tabla = new DataTable();
				DataColumn colId = new DataColumn("id");
				DataColumn colTipoTarifa = new DataColumn("tipotarifa");
				DataColumn colTarifa = new DataColumn(CONSTECOLUMN);
				DataColumn colPorRetencion = new DataColumn(PORRETENCIONCOLUMN);
				DataColumn colCosteNeto = new DataColumn(COSTENETOCOLUMN);

				tabla.Columns.Add(colId);
				tabla.Columns.Add(colTipoTarifa);
				tabla.Columns.Add(colTarifa);
				tabla.Columns.Add(colPorRetencion);
				tabla.Columns.Add(colCosteNeto);

				tabla.ColumnChanging += elementoCambiando;
				tabla.ColumnChanged += elementoCambiado;

				DataTable tarifaActual = new DataTable();

				foreach (Modelo.Entidades.combovalores tipoTarifa in tiposTarifa)
				{
					decimal coste;
					coste = 0;

					decimal porretencion;
					porretencion = 0;

					decimal costeNeto;
					costeNeto = 0;

					tarifaActual = Modelo.Factorias.Servicios.ServicioClientes.ObtenerTarifasCosteTrabajador(instancia, numEmpresa, clitrabajador, tipoTarifa.id);

					if (tarifaActual.Rows.Count > 0)
					{
						// An empty or DBNull value gives an empty string here and counts as 0.
						if (!string.IsNullOrEmpty(tarifaActual.Rows[0][CONSTECOLUMN].ToString())) coste = Convert.ToDecimal(tarifaActual.Rows[0][CONSTECOLUMN] ?? 0);
						else coste = 0;

						if (!string.IsNullOrEmpty(tarifaActual.Rows[0][PORRETENCIONCOLUMN].ToString())) porretencion = Convert.ToDecimal(tarifaActual.Rows[0][PORRETENCIONCOLUMN] ?? 0);
						else porretencion = 0;

						// Example: a cost of 20 with 15% withholding gives 20 - (20 * 15 / 100) =
						// 17.00.
						costeNeto = coste - ((coste * porretencion) / 100);
					}
					// Values are stored as "0.00"-formatted strings in the current culture, and
					// decimal.Parse in the handlers reads them back in that same culture.
					tabla.Rows.Add(tipoTarifa.id, tipoTarifa.valor, coste.ToString("0.00"), porretencion.ToString("0.00"), costeNeto.ToString("0.00"));
				}

				garraNixCostes.FiltrarYAsignarDataSource(tabla, string.Empty);

				if (garraNixCostes.Rows.Count > 0)
				{
					garraNixCostes.CurrentCell = garraNixCostes.Rows[0].Cells[1];
					garraNixCostes.BeginEdit(true);
				}
			}
			else
			{
				MessageBox.Show("Error al cargar usuario");
			}

		}

		/// <summary>
		/// An entry that is not a string, or does not parse, shows a warning and is replaced by the
		/// cell's previous value reformatted; "abc" typed into the gross column leaves the old
		/// amount in place.
		/// </summary>
		void elementoCambiando(Object sender, DataColumnChangeEventArgs e)
		{
			decimal importe;
			if (!decimal.TryParse(e.ProposedValue as string, out importe))
			{
				MessageBox.Show("Debes escribir un número válido.", "Advertencia", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				e.ProposedValue = decimal.Parse((string)e.Row[e.Column]).ToString("0.00");
				return;
			}

			// Withholding must be between 0 and 100; 120 is rejected and the previous value is
			// restored.
			if (e.Column.ColumnName == PORRETENCIONCOLUMN)
			{
				if (decimal.Parse((string)e.ProposedValue) > 100 || decimal.Parse((string)e.ProposedValue) < 0)
				{
					MessageBox.Show("Debes escribir un número entre 0 y 100.", "Advertencia", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					e.ProposedValue = decimal.Parse((string)e.Row[e.Column]).ToString("0.00");
					return; // en esta columna no aceptamos lo que escriba
				}

			}

			// Accepted input is normalised to two decimals, so 7.5 is stored as 7.50.
			e.ProposedValue = decimal.Parse((string)e.ProposedValue).ToString("0.00");

		}
		void elementoCambiado(Object sender, DataColumnChangeEventArgs e)
		{
			// The net cost is recalculated whenever the gross or the withholding changes.
			// Multiplying by 0.01 gives the same result as the division by 100 used at load time.
			// Writing the net column raises these events again, but this handler does not react to
			// that column, so no loop occurs.
			if (e.Column.ColumnName == CONSTECOLUMN || e.Column.ColumnName == PORRETENCIONCOLUMN)
			{
				e.Row[COSTENETOCOLUMN] = (decimal.Parse((string)e.Row[CONSTECOLUMN]) - ((decimal.Parse((string)e.Row[CONSTECOLUMN]) * decimal.Parse((string)e.Row[PORRETENCIONCOLUMN])) * (decimal)0.01)).ToString("0.00");
			}
		}

		private void btnConfig_Click(object sender, EventArgs e)
		{
			// Makes sure at least "Tarifa General" exists before the editor opens; that is the
			// type whose amount Accept reads into ImporteTarifa.
			var valoresActuales = Modelo.Factorias.Servicios.ServicioComun.obtenerComboValores(instancia, "TipoTarifaCoste", "TipoTarifaCoste");

			if (valoresActuales.Count == 0)
			{
				Modelo.Factorias.Servicios.ServicioComun.crearComboValores(instancia, "TipoTarifaCoste", "TipoTarifaCoste", "Tarifa General", "");
				valoresActuales = Modelo.Factorias.Servicios.ServicioComun.obtenerComboValores(instancia, "TipoTarifaCoste", "TipoTarifaCoste");
			}


			using (frmSeleccionarComboValores frm = new frmSeleccionarComboValores(instancia, 0, "TipoTarifaCoste", "TipoTarifaCoste",
							null, null, false, false, "", "", Modelo.Configuracion.Visualizacion.TipoCampo.Ninguno, Modelo.Configuracion.Visualizacion.TipoCampo.Ninguno,
							 false, "", "Nuevo Valor", null, false, false, null, "", "Tipo", false, null, "", true, false, false, false))
			{
				frm.ShowDialog();
				
			}

			// The reload builds a new table from storage, so any grid edits not yet saved with
			// Accept are lost.
			CargarDatos();
		}
	}
}
