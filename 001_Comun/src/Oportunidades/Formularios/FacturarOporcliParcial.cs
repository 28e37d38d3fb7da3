/*
 * A dialog that lists pending rows, either tasks loaded by dcto and iyear or concept lines of the
 * opportunity icodopor, and bills part of each selected row by a percentage or, for tasks in unit
 * mode, by a number of units. On load it fills the invoice-type combo from the configuration
 * flags, sets up the filters and grid columns for the current mode, loads the table and adds an
 * editable column seeded for each row. On accept, the checked rows become a dictionary from row
 * key to amount or units. That dictionary goes first to ServicioOportunidades to build the
 * accounts and then to AuxFacturacion to invoice them. Success sets DialogResult to OK; any
 * failure shows an error and leaves the dialog open.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Comun.Auxiliar;
using Comun.Facturas.Clases;
using Comun.AppContext;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Conversores;
using Modelo.Servicios.ServicioFacturacion;
using Modelo.Contexto;
using Modelo.Entidades;
using Controles;
using Controles.IxraLix;
using Controles.Grid;

namespace Comun.Oportunidades.Formularios
{
	using static Modelo.Factorias.Servicios;
	/// <summary>
	/// The constructor used decides the mode: the first keeps the default task type, and the second
	/// sets the opportunity type and id.
	/// </summary>
	public class FacturarOporcliParcial : LorreVik
	{
		#region ATRIBUTOS
		private const string CLAVE_REGISTRO = @"Comun\Oportunidades\FacturarOporcliParcial";
		private const string COLUMNA_EDITABLE = "PorcentajeEditable";
		private const string COLUMNA_ID = "icodopor";
		private const string COLUMNA_PENDIENTE = "pendiente";
		private string instancia;
		private int numEmpresa;
		private Operador operador;
		private config configuracion;
		private int dcto;
		private int iyear;
		private int codusu;
		/// <summary>
		/// Only the first constructor sets this, so opportunity mode always bills by percentage.
		/// </summary>
		private bool esUnidades = false;
		/// <summary>
		/// Defaults to Tarea, which is why the first constructor always works on tasks.
		/// </summary>
		private Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad tipoOportunidad = Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad.Tarea;
		public bool esTarea
		{
			get
			{
				return tipoOportunidad == Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad.Tarea;
			}
		}
		private DataTable tabla;
		/// <summary>
		/// Stays -1 unless the second constructor supplies an opportunity id; only
		/// FacturarOportunidad and CargarDatos read it in opportunity mode.
		/// </summary>
		private int icodopor = -1;
		public IFactura factresultado = null;
		#endregion

		#region CONSTRUCTOR
		/// <summary>
		/// Task-mode constructor; dcto and iyear are passed to the task loading service, and
		/// esUnidades switches billing from percentages to units.
		/// </summary>
		public FacturarOporcliParcial(string instancia, int numEmpresa, Operador operador, config configuracion, int dcto, int iyear, int codusu, bool esUnidades)
		{
			InitializeComponent();
			this.instancia = instancia;
			this.numEmpresa = numEmpresa;
			this.operador = operador;
			this.configuracion = configuracion;
			this.dcto = dcto;
			this.iyear = iyear;
			this.codusu = codusu;
			this.esUnidades = esUnidades;
		}

		/// <summary>
		/// Opportunity-mode constructor; esUnidades is not set and keeps false.
		/// </summary>
		public FacturarOporcliParcial(string instancia, int numEmpresa, Operador operador, config configuracion, int dcto, int iyear, int codusu, int icodopor, Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad tipooportunidad)
		{
			InitializeComponent();
			this.instancia = instancia;
			this.numEmpresa = numEmpresa;
			this.operador = operador;
			this.configuracion = configuracion;
			this.dcto = dcto;
			this.iyear = iyear;
			this.codusu = codusu;
			this.tipoOportunidad = tipooportunidad;
			this.icodopor = icodopor;
		}
		#endregion

		#region EVENTOS
		/// <summary>
		/// Order matters: filters must exist before CargarDatos reads pnlFiltro.FiltroSeleccionado,
		/// and grid columns must exist before OpcionesVisualizacion checks the per-row radio, whose
		/// handler indexes the editable column.
		/// </summary>
		private void FacturarOporcliParcial_Load(object sender, EventArgs e)
		{
			if (AppContext.AppContext.BotoneraArriba)
				AuxMNStyle.CrearBotoneraSuperior(pnlTodo, pnlBotonera.Controls.Cast<Control>().OrderBy(x => x.TabIndex).ToArray(), null, true, this, pnlBotonera);
			InicializarTipoFactura();
			CargarFiltros();
			CrearRejilla();
			CargarDatos();
			OpcionesVisualizacion();
		}

		private void btnAceptar_Click(object sender, EventArgs e)
		{
			Aceptar();
		}

		private void pnlFiltro_FiltroCambiado(object sender, FiltroEventArgs args)
		{
			Filtrar();
		}

		private void radPorcentajeDistinto_CheckedChanged(object sender, EventArgs e)
		{
			// The editable column is hidden by CrearRejilla and only shown in per-row mode;
			// DisplayIndex 1 moves it next to the first column.
			gridDatos.Columns[COLUMNA_EDITABLE].Visible = radPorcentajeDistinto.Checked;
			gridDatos.Columns[COLUMNA_EDITABLE].DisplayIndex = 1;
		}
		#endregion

		#region METODOS
		private void Aceptar()
		{
			if (esTarea)
				FacturarTarea();
			else
				FacturarOportunidad();
		}

		/// <summary>
		/// Builds a map from task id to amount: units to bill in unit mode, otherwise pending
		/// amount times percentage. Example: pending 250 at 40% gives 250 * 40 / 100 = 100. A
		/// repeated task id would make Dictionary.Add throw.
		/// </summary>
		private void FacturarTarea()
		{
			Dictionary<int, decimal> dicCuentas = new Dictionary<int, decimal>();
			foreach (DataGridViewRow fila in gridDatos.Rows)
			{
				if (Convert.ToBoolean(fila.Cells["mnsel"].Value))
				{
					int icodtar = Convert.ToInt32(fila.Cells[COLUMNA_ID].Value);
					if (esUnidades)
					{
						decimal udsTarea = Convert.ToDecimal(fila.Cells["unidades"].Value);
						decimal udsAFacturar = ObtenerUnidadesAFacturar(fila);
						// In unit mode, rows with zero units or zero units to bill are left out
						// and never reach the service.
						if (udsTarea != 0 && udsAFacturar != 0)
							dicCuentas.Add(icodtar, udsAFacturar);
					}
					else
					{
						decimal pdteTarea = Convert.ToDecimal(fila.Cells[COLUMNA_PENDIENTE].Value);
						int porcentajeAFacturar = ObtenerPorcentaje(fila);
						// The arithmetic is decimal because pdteTarea is decimal, so 33% of 10
						// yields 3.3 rather than a truncated integer.
						dicCuentas.Add(icodtar, pdteTarea * porcentajeAFacturar / 100);
					}
				}
			}
			if (dicCuentas.Keys.Count == 0)
			{
				MessageBoxHelper.ShowWarning("Por favor, selecciona alguna tarea para facturar");
				return;
			}
			string error;
			// ALBARAN is used when nothing is chosen in the combo; otherwise the selected enum
			// value stored by InicializarTipoFactura is cast back.
			ClaseCuenta claseNueva = ClaseCuenta.ALBARAN;
			if (!string.IsNullOrWhiteSpace(txtSeleccionar.Text))
				claseNueva = (ClaseCuenta)txtSeleccionar.CampoCombo.SelectedValue;
			clientes cli = ServicioOportunidades.BuscarClienteParaFacturarTareas(new ContextoUsu(instancia, numEmpresa, null, configuracion),
				dcto, iyear, out error);
			if (cli == null)
			{
				error = "No se pudo recuperar el cliente";
				MessageBoxHelper.ShowError(error);
				return;
			}
			Dictionary<cuencli, int> dicCuenciTarcli = ServicioOportunidades.ObtenerListaCuentas(new ContextoUsu(instancia, numEmpresa, null, configuracion),
				dicCuentas, null, codusu, cli, true, esUnidades);
			// A null or empty account map stops the process with a warning before anything is
			// invoiced.
			if (dicCuenciTarcli == null || dicCuenciTarcli.Keys.ToList().Count == 0)
			{
				MessageBoxHelper.ShowWarning("No hay conceptos para facturar.");
				return;
			}
			int anoProforma = -1;
			if (iyear > 0)
				anoProforma = dcto;
			if (AuxFacturacion.FacturarTareasPorcentaje(new ContextoUsu(instancia, numEmpresa, operador, configuracion), claseNueva,
				dicCuenciTarcli.Keys.ToList(), cli, anoProforma, iyear,
				out error))
				DialogResult = DialogResult.OK;
			else
			{
				// An empty error after a failed invoicing call is shown as a cancellation message
				// instead of a blank error.
				if (error == "")
					error = "Proceso cancelado.";
				MessageBoxHelper.ShowError(error);
			}
		}

		/// <summary>
		/// Returns the single value typed in numPorcentaje when the "same for all" radio is
		/// checked, otherwise the row's own editable cell.
		/// </summary>
		private int ObtenerPorcentaje(DataGridViewRow filagrid)
		{
			if (radPorcentajeIgual.Checked)
				return numPorcentaje.IntValue;
			else
				return Convert.ToInt32(filagrid.Cells[COLUMNA_EDITABLE].Value);
		}

		/// <summary>
		/// Same choice as ObtenerPorcentaje, reading the same controls as decimals because in unit
		/// mode they hold units.
		/// </summary>
		private decimal ObtenerUnidadesAFacturar(DataGridViewRow filagrid)
		{
			if (radPorcentajeIgual.Checked)
				return numPorcentaje.DecimalValue;
			else
				return Convert.ToDecimal(filagrid.Cells[COLUMNA_EDITABLE].Value);
		}

		/// <summary>
		/// The key is the opportunity line (client, line, date) and the value is its pending amount
		/// times the percentage. Example: 1,000 at 25% gives 250. The valores flag gathers the
		/// three failure paths into one error message at the end: opportunity not found, no
		/// accounts built, or invoicing failed.
		/// </summary>
		private void FacturarOportunidad()
		{
			Dictionary<oporcuentas.ClaveOporcuentas, decimal> dicCuentas = new Dictionary<Modelo.Entidades.oporcuentas.ClaveOporcuentas, decimal>();
			foreach (DataGridViewRow fila in gridDatos.Rows)
			{
				if (Convert.ToBoolean(fila.Cells["mnsel"].Value))
				{
					int icodcli = Convert.ToInt32(fila.Cells["icodcli"].Value);
					int linea = Convert.ToInt32(fila.Cells["linea"].Value);
					DateTime fecha = Convert.ToDateTime(fila.Cells["dfecha"].Value);
					decimal prevision = Convert.ToDecimal(fila.Cells[COLUMNA_PENDIENTE].Value);
					int porcentajeAFacturar = ObtenerPorcentaje(fila);
					dicCuentas.Add(new Modelo.Entidades.oporcuentas.ClaveOporcuentas(icodcli, linea, fecha), prevision * porcentajeAFacturar / 100);
				}
			}
			if (dicCuentas.Keys.Count == 0)
			{
				MessageBoxHelper.ShowWarning("Por favor, selecciona algun concepto para facturar");
				return;
			}
			string error;
			bool valores = false;
			ClaseCuenta claseNueva = ClaseCuenta.ALBARAN;
			if (!string.IsNullOrWhiteSpace(txtSeleccionar.Text))
				claseNueva = (ClaseCuenta)txtSeleccionar.CampoCombo.SelectedValue;
			// Reloads the opportunity by icodopor; a null result is reported as not found.
			oporcli op = Modelo.Factorias.Servicios.ServicioOportunidades.buscarOportunidad(instancia, numEmpresa, icodopor, true);
			if (op != null)
			{
				List<ICuenta> cuentas = ServicioOportunidades.ObtenerConceptosOportunidadesPorcentaje(
					new ContextoUsu(instancia, numEmpresa, operador, configuracion),
					codusu, op, dicCuentas, out error, claseNueva);
				// A null list means the concept service failed, and its out error is shown as the
				// message.
				if (cuentas != null)
				{
					if (AuxFacturacion.FacturarOportunidadCli(
						new ContextoUsu(instancia, numEmpresa, operador, configuracion),
						op, claseNueva, "", cuentas, out error))
						DialogResult = DialogResult.OK;
					else
					{
						if (error == "")
							error = "Proceso cancelado.";
						valores = true;
					}
				}
				else
					valores = true;
			}
			else
			{
				error = "No se localiza la oportunidad";
				valores = true;
			}
			if (valores)
			{
				MessageBoxHelper.ShowError(error);
			}
		}

		/// <summary>
		/// Loads tasks or opportunity concepts and adds the editable column. It is decimal in unit
		/// mode and int otherwise. Each row is seeded with its remaining units (for example 10
		/// units with 4 billed gives 6) or with 100%.
		/// </summary>
		private void CargarDatos()
		{
			if (esTarea)
				tabla = ServicioOportunidades.obtenerDatosTareasSinFacturar(instancia, numEmpresa, dcto, iyear);
			else
				tabla = ServicioOportunidades.obtenerConceptosOportunidadesSinFacturar(instancia, numEmpresa, icodopor);
			tabla.Columns.Add(new DataColumn(COLUMNA_EDITABLE, esTarea && esUnidades ? typeof(decimal) : typeof(int)));
			foreach (DataRow fila in tabla.Rows)
            {
				if (esTarea && esUnidades)
                {
					decimal unidades = Convert.ToDecimal(fila["unidades"]);
					decimal unidadesFacturado = Convert.ToDecimal(fila["unidadesFacturado"]);
					fila[COLUMNA_EDITABLE] = (unidades - unidadesFacturado);
				}
                else
					fila[COLUMNA_EDITABLE] = 100;
			}
			// The row filter is applied to the table's default view before the table is handed to
			// the grid, so the first display is already filtered.
			Filtrar();
			gridDatos.FiltrarYAsignarDataSource(tabla, pnlFiltro.FiltroSeleccionado);
		}

		/// <summary>
		/// Task mode adds the Tipo, Clase and Etapa search fields; CargarFiltroRegistro is called
		/// only after ClaveRegistro and FiltrosBuscar are set.
		/// </summary>
		private void CargarFiltros()
		{
			pnlFiltro.ClaveRegistro = string.Format(@"{0}\pnlFiltro", CLAVE_REGISTRO);
			List<FiltroDataTable> filtros = new List<FiltroDataTable>();
			filtros.Add(new FiltroDataTable("Descripción", "oportunidad"));
			if (esTarea)
				filtros.Add(new FiltroDataTable("Tipo", "tipo"));
			filtros.Add(new FiltroDataTable("Usuario", "usuario"));
			if (esTarea)
            {
				filtros.Add(new FiltroDataTable("Clase", "clase"));
				filtros.Add(new FiltroDataTable("Etapa", "etapa"));
			}
			pnlFiltro.FiltrosBuscar = filtros;
			pnlFiltro.CargarFiltroRegistro();
		}

		/// <summary>
		/// Only unit mode relabels the radios and sets the shared box to 1 unit. Checking the
		/// per-row radio fires its handler and shows the editable column prefilled with the
		/// remaining units.
		/// </summary>
		private void OpcionesVisualizacion()
		{
			if (esTarea && esUnidades)
			{
				radPorcentajeIgual.Text = "Facturar           Uds. de las tareas seleccionadas";
				radPorcentajeDistinto.Text = "Facturar Uds. distintas por cada tarea";
				radPorcentajeDistinto.Left = radPorcentajeIgual.Left;
				numPorcentaje.Left = numPorcentaje.Left - 10;
				numPorcentaje.Width = numPorcentaje.Width - 4;
				numPorcentaje.Text = "1";
				numPorcentaje.TextAlign = HorizontalAlignment.Right;
				radPorcentajeDistinto.Checked = true;
			}
		}

		/// <summary>
		/// Task mode keys rows by task id; opportunity mode keys them by client and line, plus the
		/// date column that FacturarOportunidad reads. The editable column becomes writable but
		/// hidden until per-row mode is chosen.
		/// </summary>
		private void CrearRejilla()
		{
			gridDatos.ClaveRegistro = string.Format(@"{0}\gridDatos", CLAVE_REGISTRO);
			List<IColumnaGrid> columnas = new List<IColumnaGrid>();
			if (esTarea)
				columnas.Add(new ColumnaGridTexto("", COLUMNA_ID, 50, false));
			else
			{
				columnas.Add(new ColumnaGridTexto("", "icodcli", 30, false));
				columnas.Add(new ColumnaGridTexto("", "linea", 50, false));
			}
			columnas.Add(new ColumnaGridCheckBox("Sel.", "mnsel", 30, true));
			if (!esTarea)
				columnas.Add(new ColumnaGridFecha("Fecha", "dfecha"));
			if (esTarea && esUnidades)
				columnas.Add(new ColumnaGridTexto("Uds. a Facturar", COLUMNA_EDITABLE, 50, false));
			else
				columnas.Add(new ColumnaGridTexto("% a Facturar", COLUMNA_EDITABLE, 50, false));
			columnas.Add(new ColumnaGridTexto("Descripción", "oportunidad", 150));
			if (esTarea)
            {
				columnas.Add(new ColumnaGridTexto("Tipo", "tipo", 75));
				columnas.Add(new ColumnaGridTexto("Etapa", "etapa", 75));
				columnas.Add(new ColumnaGridMoneda("Importe", "importecierre"));
			}
			else
			{
				columnas.Add(new ColumnaGridMoneda("Unidades", "unidades"));
				columnas.Add(new ColumnaGridMoneda("Importe", "prevision"));
			}
			if (esTarea && esUnidades)
			{
				columnas.Add(new ColumnaGridNumero("Unidades", "unidades"));
				columnas.Add(new ColumnaGridNumero("Uds. Facturadas", "unidadesFacturado"));
			}
			else
				columnas.Add(new ColumnaGridPorcentaje("% Facturado", "porcentajeFacturado", 75));
			columnas.Add(new ColumnaGridMoneda("Facturado", "facturado"));
			columnas.Add(new ColumnaGridMoneda("Pdte. Facturar", COLUMNA_PENDIENTE));
			if (esTarea)
				columnas.Add(new ColumnaGridTexto("Clase", "clase", 100, false));
			columnas.Add(new ColumnaGridTexto("Usuario", "usuario", 100, false));
			columnas.Add(new ColumnaGridTexto("% Progreso", "porprogreso", 100, false));
			gridDatos.añadirColumnas(columnas);
			if (esTarea)
				gridDatos.NombreColumnaPrincipal = COLUMNA_ID;
			else
				gridDatos.NombreColumnaPrincipal = "oportunidad";
			gridDatos.AutoAdjustColumnsWidthToGridWidth = true;
			// The designer leaves the grid read-only; it is opened here so the selection checkbox
			// and the editable column can be changed.
			gridDatos.ReadOnly = false;
			gridDatos.Columns[COLUMNA_EDITABLE].ReadOnly = false;
			gridDatos.Columns[COLUMNA_EDITABLE].Visible = false;
		}

		/// <summary>
		/// The filter event can fire before CargarDatos has assigned the table, hence the null
		/// guard.
		/// </summary>
		private void Filtrar()
		{
			if (tabla == null)
				return;
			tabla.DefaultView.RowFilter = pnlFiltro.FiltroSeleccionado;
		}

		/// <summary>
		/// ALBARAN is always offered; each other invoice type appears only when its configuration
		/// flag equals 1. The description is shown, and the enum value is what Aceptar casts back.
		/// </summary>
		private void InicializarTipoFactura()
		{
			Dictionary<string, object> tipos = new Dictionary<string, object>();
			tipos.Add(ClaseCuenta.ALBARAN.ToDescription(), ClaseCuenta.ALBARAN);
			if (configuracion.bverproforma == 1)
				tipos.Add(ClaseCuenta.PROFORMA.ToDescription(), ClaseCuenta.PROFORMA);
			if (configuracion.bverPedido == 1)
				tipos.Add(ClaseCuenta.PEDIDO.ToDescription(), ClaseCuenta.PEDIDO);
			if (configuracion.bverPresupuesto == 1)
				tipos.Add(ClaseCuenta.PRESUPUESTO.ToDescription(), ClaseCuenta.PRESUPUESTO);
			if (configuracion.bverParteTrab == 1)
				tipos.Add(ClaseCuenta.PARTE_TRABAJO.ToDescription(), ClaseCuenta.PARTE_TRABAJO);
			txtSeleccionar.CampoCombo.DataSource = new BindingSource(tipos, null);
			txtSeleccionar.CampoCombo.DisplayMember = "Key";
			txtSeleccionar.CampoCombo.ValueMember = "Value";
		}
		#endregion

		#region DISEÑADOR
		private IContainer components = null;
		private MNPanel pnlFiltros;
		private NumericTextBox numPorcentaje;
		private RadioButton radPorcentajeDistinto;
		private RadioButton radPorcentajeIgual;
		private pnlFiltro pnlFiltro;
		private MNPanel pnlBotonera;
		private DaltaVia_WinForms btnCancelar;
		private DaltaVia_WinForms btnAceptar;
		private GarraNix gridDatos;
		private MNPanel pnlTodo;
		private MNPanel pnlTipoFactura;
		private MNCampo txtSeleccionar;

		/// <summary>
		/// Disposes the designer's component container when one exists, then lets the base form
		/// dispose its controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. numPorcentaje starts at 100 with the "same for all" radio checked,
		/// Cancel closes with DialogResult.Cancel, and the Load, Click, CheckedChanged and
		/// FiltroCambiado handlers are wired here.
		/// </summary>
		private void InitializeComponent()
		{
			DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
			this.pnlFiltros = new MNPanel();
			this.numPorcentaje = new NumericTextBox();
			this.radPorcentajeDistinto = new RadioButton();
			this.radPorcentajeIgual = new RadioButton();
			this.pnlFiltro = new pnlFiltro();
			this.pnlBotonera = new MNPanel();
			this.btnCancelar = new DaltaVia_WinForms();
			this.btnAceptar = new DaltaVia_WinForms();
			this.gridDatos = new GarraNix();
			this.pnlTodo = new MNPanel();
			this.pnlTipoFactura = new MNPanel();
			this.txtSeleccionar = new MNCampo();
			this.pnlFiltros.SuspendLayout();
			this.pnlBotonera.SuspendLayout();
			((ISupportInitialize)(this.gridDatos)).BeginInit();
			this.pnlTodo.SuspendLayout();
			this.pnlTipoFactura.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlFiltros
			// 
			this.pnlFiltros.BackColor = Color.White;
			this.pnlFiltros.Controls.Add(this.numPorcentaje);
			this.pnlFiltros.Controls.Add(this.radPorcentajeDistinto);
			this.pnlFiltros.Controls.Add(this.radPorcentajeIgual);
			this.pnlFiltros.Controls.Add(this.pnlFiltro);
			this.pnlFiltros.Dock = DockStyle.Top;
			this.pnlFiltros.Location = new Point(0, 60);
			this.pnlFiltros.Name = "pnlFiltros";
			this.pnlFiltros.Size = new Size(644, 60);
			this.pnlFiltros.TabIndex = 1;
			// 
			// numPorcentaje
			// 
			this.numPorcentaje.AllowNegativeNumbers = false;
			this.numPorcentaje.AllowNull = true;
			this.numPorcentaje.AllowSpace = false;
			this.numPorcentaje.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.numPorcentaje.DecimalValue = new decimal(new int[] { 100, 0, 0, 0 });
			this.numPorcentaje.DecimalValueNullable = new decimal(new int[] { 100, 0, 0, 0 });
			this.numPorcentaje.DoubleValue = 100D;
			this.numPorcentaje.DoubleValueNullable = 100D;
			this.numPorcentaje.DValue = 0D;
			this.numPorcentaje.IntValue = 100;
			this.numPorcentaje.IntValueNullable = 100;
			this.numPorcentaje.Location = new Point(457, 9);
			this.numPorcentaje.MaxDigitosDecimales = 2;
			this.numPorcentaje.MaxValue = null;
			this.numPorcentaje.MinValue = null;
			this.numPorcentaje.Name = "numPorcentaje";
			this.numPorcentaje.Size = new Size(30, 20);
			this.numPorcentaje.SuspendeOnTextChange = false;
			this.numPorcentaje.TabIndex = 2;
			this.numPorcentaje.Text = "100";
			// 
			// radPorcentajeDistinto
			// 
			this.radPorcentajeDistinto.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.radPorcentajeDistinto.AutoSize = true;
			this.radPorcentajeDistinto.Location = new Point(383, 33);
			this.radPorcentajeDistinto.Name = "radPorcentajeDistinto";
			this.radPorcentajeDistinto.Size = new Size(198, 17);
			this.radPorcentajeDistinto.TabIndex = 3;
			this.radPorcentajeDistinto.Text = "Facturar un % distinto por cada tarea";
			this.radPorcentajeDistinto.UseVisualStyleBackColor = true;
			this.radPorcentajeDistinto.CheckedChanged += new EventHandler(this.radPorcentajeDistinto_CheckedChanged);
			// 
			// radPorcentajeIgual
			// 
			this.radPorcentajeIgual.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.radPorcentajeIgual.AutoSize = true;
			this.radPorcentajeIgual.Checked = true;
			this.radPorcentajeIgual.Location = new Point(383, 10);
			this.radPorcentajeIgual.Name = "radPorcentajeIgual";
			this.radPorcentajeIgual.Size = new Size(256, 17);
			this.radPorcentajeIgual.TabIndex = 1;
			this.radPorcentajeIgual.TabStop = true;
			this.radPorcentajeIgual.Text = "Facturar el             % de las tareas seleccionadas";
			this.radPorcentajeIgual.UseVisualStyleBackColor = true;
			// 
			// pnlFiltro
			// 
			this.pnlFiltro.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
			this.pnlFiltro.CamposSinConsultaAparte = null;
			this.pnlFiltro.ClaveFiltro = null;
			this.pnlFiltro.ClaveRegistro = null;
			this.pnlFiltro.EtiquetaFiltroConsultaAdicional = null;
			this.pnlFiltro.FechaDesde = new DateTime(((long)(0)));
			this.pnlFiltro.FechaHasta = new DateTime(((long)(0)));
			this.pnlFiltro.FiltroCuerpoDocumento = false;
			this.pnlFiltro.FiltroFechaCampoChequeadoSiNoHayClaveRegistro = null;
			this.pnlFiltro.FiltroFechasFuturas = false;
			this.pnlFiltro.FiltrosBuscarEtiqueta = "Buscar";
			this.pnlFiltro.FiltrosConsultaEtiqueta = "Estado";
			this.pnlFiltro.Instancia = null;
			this.pnlFiltro.ListaFiltroConsultaAdicional = null;
			this.pnlFiltro.Location = new Point(12, 12);
			this.pnlFiltro.MostrarTodosFiltroFechas = true;
			this.pnlFiltro.Name = "pnlFiltro";
			this.pnlFiltro.NumEmpresa = 0;
			this.pnlFiltro.Operador = null;
			this.pnlFiltro.Size = new Size(352, 34);
			this.pnlFiltro.SubClaveFiltro = null;
			this.pnlFiltro.TabIndex = 0;
			this.pnlFiltro.TextoBusquedaDocumento = null;
			this.pnlFiltro.FiltroCambiado += new pnlFiltro.FiltroCambiadoHandler(this.pnlFiltro_FiltroCambiado);
			// 
			// pnlBotonera
			// 
			this.pnlBotonera.Controls.Add(this.btnCancelar);
			this.pnlBotonera.Controls.Add(this.btnAceptar);
			this.pnlBotonera.Dock = DockStyle.Bottom;
			this.pnlBotonera.Location = new Point(0, 395);
			this.pnlBotonera.Name = "pnlBotonera";
			this.pnlBotonera.Size = new Size(644, 66);
			this.pnlBotonera.TabIndex = 2;
			// 
			// btnCancelar
			// 
			this.btnCancelar.Anchor = AnchorStyles.Top;
			this.btnCancelar.BackColor = Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
			this.btnCancelar.DialogResult = DialogResult.Cancel;
			this.btnCancelar.FlatAppearance.BorderSize = 0;
			this.btnCancelar.FlatAppearance.MouseDownBackColor = Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
			this.btnCancelar.FlatAppearance.MouseOverBackColor = Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
			this.btnCancelar.FlatStyle = FlatStyle.Flat;
			this.btnCancelar.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.btnCancelar.ForeColor = Color.White;
			this.btnCancelar.Location = new Point(338, 14);
			this.btnCancelar.Name = "btnCancelar";
			this.btnCancelar.Size = new Size(90, 40);
			this.btnCancelar.TabIndex = 1;
			this.btnCancelar.Text = "&Cancelar";
			this.btnCancelar.UseVisualStyleBackColor = false;
			// 
			// btnAceptar
			// 
			this.btnAceptar.Anchor = AnchorStyles.Top;
			this.btnAceptar.BackColor = Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
			this.btnAceptar.FlatAppearance.BorderSize = 0;
			this.btnAceptar.FlatAppearance.MouseDownBackColor = Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
			this.btnAceptar.FlatAppearance.MouseOverBackColor = Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
			this.btnAceptar.FlatStyle = FlatStyle.Flat;
			this.btnAceptar.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.btnAceptar.ForeColor = Color.White;
			this.btnAceptar.Location = new Point(217, 14);
			this.btnAceptar.Name = "btnAceptar";
			this.btnAceptar.Size = new Size(90, 40);
			this.btnAceptar.TabIndex = 0;
			this.btnAceptar.Text = "&Aceptar";
			this.btnAceptar.UseVisualStyleBackColor = false;
			this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
			// 
			// gridDatos
			// 
			this.gridDatos.AllowUserToAddRows = false;
			this.gridDatos.AllowUserToDeleteRows = false;
			this.gridDatos.AllowUserToOrderColumns = true;
			this.gridDatos.AllowUserToResizeRows = false;
			dataGridViewCellStyle1.BackColor = Color.White;
			dataGridViewCellStyle1.ForeColor = SystemColors.ControlText;
			dataGridViewCellStyle1.SelectionBackColor = Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
			dataGridViewCellStyle1.SelectionForeColor = Color.Black;
			this.gridDatos.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
			this.gridDatos.AutoAdjustColumnsWidthToGridWidth = false;
			this.gridDatos.BackgroundColor = Color.White;
			this.gridDatos.BorderStyle = BorderStyle.None;
			this.gridDatos.CellBorderStyle = DataGridViewCellBorderStyle.None;
			this.gridDatos.ClaveRegistro = "devenv\\Form\\garraNix1";
			this.gridDatos.Columnas = null;
			this.gridDatos.ColumnasPersonalizables = GarraNix.ePersonalizacionColumnas.Permitida;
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
			this.gridDatos.GridColor = Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
			this.gridDatos.Location = new Point(0, 120);
			this.gridDatos.MultiSelect = false;
			this.gridDatos.Name = "gridDatos";
			this.gridDatos.NombreColumnaPrincipal = "";
			this.gridDatos.ReadOnly = true;
			this.gridDatos.RowHeadersVisible = false;
			dataGridViewCellStyle3.BackColor = Color.White;
			dataGridViewCellStyle3.ForeColor = SystemColors.ControlText;
			dataGridViewCellStyle3.SelectionBackColor = Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
			dataGridViewCellStyle3.SelectionForeColor = Color.Black;
			this.gridDatos.RowsDefaultCellStyle = dataGridViewCellStyle3;
			this.gridDatos.RowTemplate.Height = 30;
			this.gridDatos.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.gridDatos.Size = new Size(644, 275);
			this.gridDatos.StandardTab = true;
			this.gridDatos.TabIndex = 3;
			// 
			// pnlTodo
			// 
			this.pnlTodo.Controls.Add(this.gridDatos);
			this.pnlTodo.Controls.Add(this.pnlFiltros);
			this.pnlTodo.Controls.Add(this.pnlTipoFactura);
			this.pnlTodo.Controls.Add(this.pnlBotonera);
			this.pnlTodo.Dock = DockStyle.Fill;
			this.pnlTodo.Location = new Point(0, 0);
			this.pnlTodo.Name = "pnlTodo";
			this.pnlTodo.Size = new Size(644, 461);
			this.pnlTodo.TabIndex = 4;
			// 
			// pnlTipoFactura
			// 
			this.pnlTipoFactura.BackColor = Color.White;
			this.pnlTipoFactura.Controls.Add(this.txtSeleccionar);
			this.pnlTipoFactura.Dock = DockStyle.Top;
			this.pnlTipoFactura.Location = new Point(0, 0);
			this.pnlTipoFactura.Name = "pnlTipoFactura";
			this.pnlTipoFactura.Size = new Size(644, 60);
			this.pnlTipoFactura.TabIndex = 0;
			// 
			// txtSeleccionar
			// 
			this.txtSeleccionar.AutoHideBorder = false;
			this.txtSeleccionar.BackColor = SystemColors.Window;
			this.txtSeleccionar.Color = Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
			this.txtSeleccionar.ColumnasQueOcupa = 0;
			this.txtSeleccionar.Etiqueta = "Tipo Factura";
			this.txtSeleccionar.EtiquetaNegrita = true;
			this.txtSeleccionar.FilasQueOcupa = 0;
			this.txtSeleccionar.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
			this.txtSeleccionar.Location = new Point(12, 6);
			this.txtSeleccionar.MaxLength = 0;
			this.txtSeleccionar.MinimumSize = new Size(0, 43);
			this.txtSeleccionar.Name = "txtSeleccionar";
			this.txtSeleccionar.Size = new Size(212, 46);
			this.txtSeleccionar.SoloLectura = false;
			this.txtSeleccionar.TabIndex = 1;
			this.txtSeleccionar.Tipo = TipoCampo.Combo;
			this.txtSeleccionar.Valor = "";
			// 
			// FacturarOporcliParcial
			// 
			this.AcceptButton = this.btnAceptar;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.btnCancelar;
			this.cerrarConEscape = true;
			this.ClientSize = new Size(644, 461);
			this.Controls.Add(this.pnlTodo);
			this.KeyPreview = true;
			this.MinimumSize = new Size(660, 200);
			this.Name = "FacturarOporcliParcial";
			this.ShowIcon = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Facturar";
			this.Load += new EventHandler(this.FacturarOporcliParcial_Load);
			this.pnlFiltros.ResumeLayout(false);
			this.pnlFiltros.PerformLayout();
			this.pnlBotonera.ResumeLayout(false);
			((ISupportInitialize)(this.gridDatos)).EndInit();
			this.pnlTodo.ResumeLayout(false);
			this.pnlTipoFactura.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
