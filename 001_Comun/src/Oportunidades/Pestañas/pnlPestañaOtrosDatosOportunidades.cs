/*
 * Shows and edits the extra fields of either an opportunity or an expected payment, with two
 * instances splitting the fields between two tabs through tipo. Inicializar runs the setup in
 * order: ColocarCampos and OcultarCampos hide controls by tab and by settings, RellenarCombos
 * fills the lists, CargarDatos copies the record into the controls, and CargarEtiquetas applies
 * stored labels with a rename menu. The Load handler then hides column panels left with no visible
 * field, and AjustarPanel sizes the control to the columns that remain. Values go back through a
 * GuardarDatos overload. Controls and record fields are matched by hand in several methods, with
 * numbering offsets that must stay in step.
 */
using Comun.Auxiliar;
using Comun.Expedientes.Pestañas;
using Comun.Properties;
using Controles;
using Modelo;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Contexto;
using Modelo.Entidades;
using Modelo.Gestor;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Comun.Oportunidades.Pestañas
{
	using static Modelo.Factorias.Servicios;
	/// <summary>
	/// Tab panel for the extra fields of either an opportunity or an expected payment. Set origen
	/// and tipo, then call Inicializar; the contexto it receives is read by almost every member.
	/// </summary>
	public class pnlPestañaOtrosDatosOportunidades : UserControl
	{
		/// <summary>
		/// Describes where a value comes from: a table column scoped to a company, or a file. The
		/// constructor used sets tipo.
		/// </summary>
		private class Fuente
		{
			public Tipo tipo;
			public string origen;
			public string campo;
			/// <summary>
			/// numEmpresa and comun are filled only by the table constructor; a file source leaves
			/// them at 0 and false.
			/// </summary>
			public int numEmpresa;
			public bool comun;

			public enum Tipo
			{
				Tabla,
				Fichero
			}

			public Fuente(string origen, string campo, int numEmpresa, bool comun)
			{
				tipo = Tipo.Tabla;
				this.origen = origen;
				this.campo = campo;
				this.numEmpresa = numEmpresa;
				this.comun = comun;
			}

			/// <summary>
			/// Only origen is set; campo, numEmpresa and comun keep their defaults.
			/// </summary>
			public Fuente(string origen)
			{
				tipo = Tipo.Fichero;
				this.origen = origen;
			}
		}
		/// <summary>
		/// Stored by Inicializar. instancia, numEmpresa and configuracion all read through it, so
		/// any of them throws NullReferenceException if used before Inicializar.
		/// </summary>
		private ContextoUsu contexto;
		/// <summary>
		/// Key of the opportunity or expected payment. CargarDatos and the null-argument
		/// GuardarDatos calls look the record up by it together with instancia and numEmpresa.
		/// </summary>
		private int codigo;
		/// <summary>
		/// Only passed on to the predefined-item picker opened by btnSeleccionCampoLargo_Click.
		/// </summary>
		private bool esModuloVentas;
		/// <summary>
		/// False until the Load handler has run once.
		/// </summary>
		private bool cargado = false;
		/// <summary>
		/// Preloaded combo values handed to Inicializar. RellenarCombos uses it instead of
		/// querying, but only for opportunities; null means the values are queried.
		/// </summary>
		private DataTable _comboValores;
		private DataTable _cacheEtiexcel;

		/// <summary>
		/// These keys name both the combo values table and the label table.
		/// </summary>
		public const String OPORCLI_COMBOVALORES = "oporcli";
        public const String PREVCOBROS_COMBOVALORES = "prevcobros";

        /// <summary>
        /// Text of the context-menu entry added to every field label.
        /// </summary>
        private static String MODIFICAR_ETIQUETA = "Modificar Etiqueta";

		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Docked to fill the control with AutoScroll on; it holds the grid of column panels and,
		/// below it, the long-text row.
		/// </summary>
		private System.Windows.Forms.Panel panelScroll;
		/// <summary>
		/// Holds the five column panels side by side, and AjustarPanel sets its size to fit the
		/// visible ones.
		/// </summary>
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelGrid;
		/// <summary>
		/// Column of nine combo fields: 1 to 4 belong to the first tab and 5 to 9 to the second.
		/// </summary>
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelCombo;
		private Controles.MNCampo mnCampoCombo1;
		private Controles.MNCampo mnCampoCombo2;
		private Controles.MNCampo mnCampoCombo3;
		private Controles.MNCampo mnCampoCombo4;
		/// <summary>
		/// Column of seven date fields: 1 to 4 on the first tab, 5 to 7 on the second.
		/// </summary>
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelFecha;
		private Controles.MNCampo mnCampoFecha1;
		private Controles.MNCampo mnCampoFecha2;
		private Controles.MNCampo mnCampoFecha3;
		private Controles.MNCampo mnCampoFecha4;
		/// <summary>
		/// Has no child fields and is not checked by ocultarPanelesInnecesarios. AjustarPanel still
		/// adds its width while it is visible.
		/// </summary>
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelMulti;
		/// <summary>
		/// Column of six text fields: 1 to 4 on the first tab, 5 and 6 on the second.
		/// </summary>
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelTxt;
		private Controles.MNCampo mnCampoTxt1;
		private Controles.MNCampo mnCampoTxt2;
		private Controles.MNCampo mnCampoTxt3;
		private Controles.MNCampo mnCampoTxt4;
		/// <summary>
		/// Row below the grid that holds the long-text panel. AjustarPanel moves it to just under
		/// flowLayoutPanelGrid.
		/// </summary>
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelGrid2;
		/// <summary>
		/// Holds the long-text field and its picker button, flowing top-down.
		/// </summary>
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelTxtLargo;
		private Controles.MNCampo mnCampotxtLargo1;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel6;
		/// <summary>
		/// Column of five numeric fields: 1 to 4 on the first tab, 5 on the second.
		/// </summary>
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelNum;
		private Controles.MNCampo mnCampoNum1;
		private Controles.MNCampo mnCampoNum2;
		private Controles.MNCampo mnCampoNum3;
		private Controles.MNCampo mnCampoNum4;
		/// <summary>
		/// Picture box used as a button. Its Click handler opens the predefined-item picker for the
		/// long text.
		/// </summary>
		private System.Windows.Forms.PictureBox btnSeleccionCampoLargo;
		private Controles.MNCampo mnCampoNum5;
		private Controles.MNCampo mnCampoTxt5;
		private Controles.MNCampo mnCampoTxt6;
		private Controles.MNCampo mnCampoCombo5;
		private Controles.MNCampo mnCampoCombo6;
		private Controles.MNCampo mnCampoCombo7;
		private Controles.MNCampo mnCampoCombo8;
		private Controles.MNCampo mnCampoCombo9;
		private Controles.MNCampo mnCampoFecha5;
		private Controles.MNCampo mnCampoFecha6;
		private Controles.MNCampo mnCampoFecha7;

		/// <summary>
		/// contexto must be a ContextoCom; any other ContextoUsu throws InvalidCastException here.
		/// </summary>
		private string instancia
		{
			get
			{
				return ((ContextoCom)contexto).instancia;
			}
		}

		/// <summary>
		/// Company number passed to every record and combo-value lookup.
		/// </summary>
		private int numEmpresa
		{
			get
			{
				return contexto.numEmpresa;
			}
		}

		private Operador operador
		{
			get
			{
				return contexto.operador;
			}
		}

		/// <summary>
		/// Settings that OcultarCampos reads to decide which opportunity fields stay visible.
		/// </summary>
		private Modelo.Entidades.config configuracion
		{
			get
			{
				return contexto.configuracion;
			}
		}

		/// <summary>
		/// The explicit cast needs Valor to hold a boxed double or null; any other boxed type
		/// throws.
		/// </summary>
		public double? valorCampoNum2
		{
			get
			{
				return (double?)mnCampoNum2.Valor;
			}
			set
			{
				// Only the displayed value changes here. GuardarDatos reads
				// mnCampoNum2.CampoNumero when it copies the value back.
				mnCampoNum2.Valor = value;
			}
		}

		/// <summary>
		/// Fields are also disabled and taken out of the tab order, not just made read-only.
		/// </summary>
		[DefaultValue(false)]
		public bool soloLectura
		{
			get
			{
				return this._soloLectura;
			}
			set
			{
				// The four groups match the four column panels, and the long-text field goes with
				// the text group. A field left out of these lists stays editable.
				List<MNCampo> list = new List<MNCampo>
				{
					mnCampoNum1,
					mnCampoNum2,
					mnCampoNum3,
					mnCampoNum4,
					mnCampoNum5
				};
				List<MNCampo> list2 = new List<MNCampo>
				{
					mnCampoTxt1,
					mnCampoTxt2,
					mnCampoTxt3,
					mnCampoTxt4,
					mnCampoTxt5,
					mnCampoTxt6,
					mnCampotxtLargo1
				};
				List<MNCampo> list3 = new List<MNCampo>
				{
					mnCampoFecha1,
					mnCampoFecha2,
					mnCampoFecha3,
					mnCampoFecha4,
					mnCampoFecha5,
					mnCampoFecha6,
					mnCampoFecha7
				};
				List<MNCampo> list4 = new List<MNCampo>
				{
					mnCampoCombo1,
					mnCampoCombo2,
					mnCampoCombo3,
					mnCampoCombo4,
					mnCampoCombo5,
					mnCampoCombo6,
					mnCampoCombo7,
					mnCampoCombo8,
					mnCampoCombo9
				};
				foreach (MNCampo current in list)
				{
					current.SoloLectura = value;
					current.TabStop = !value;
					current.Enabled = !value;
				}
				foreach (MNCampo current2 in list2)
				{
					current2.SoloLectura = value;
					current2.TabStop = !value;
					current2.Enabled = !value;
				}
				foreach (MNCampo current3 in list4)
				{
					current3.SoloLectura = value;
					current3.TabStop = !value;
					current3.Enabled = !value;
				}
				foreach (MNCampo current4 in list3)
				{
					current4.SoloLectura = value;
					current4.TabStop = !value;
					current4.Enabled = !value;
				}
				// With the picker hidden, the long text cannot be replaced from the predefined
				// list.
				this.btnSeleccionCampoLargo.Visible = !value;
				// The controls exist from the constructor, so this works before Inicializar too,
				// and Inicializar does not reset it.
				this._soloLectura = value;
			}
		}

		/// <summary>
		/// This selects which half of the fields this instance shows. Set it before Inicializar,
		/// since every setup step reads it.
		/// </summary>
		[DefaultValue(pnlPestañaOtrosDatosOportunidades.TipoPestaña.OtrosDatos)]
		public pnlPestañaOtrosDatosOportunidades.TipoPestaña tipo
		{
			get
			{
				return this._tipo;
			}
			set
			{
				this._tipo = value;
			}
		}
		/// <summary>
		/// Set this before Inicializar. It picks the entity, the combo values table and the label
		/// table.
		/// </summary>
		[DefaultValue(pnlPestañaOtrosDatosOportunidades.Origen.Oportunidades)]
		public pnlPestañaOtrosDatosOportunidades.Origen origen { get; set; }

		/// <summary>
		/// Cobros gives "prevcobros"; any other origin gives "oporcli".
		/// </summary>
		private string origenCboValores
		{
			get
			{
				switch (this.origen)
				{
					case Origen.Cobros:
						return PREVCOBROS_COMBOVALORES;
					default:
						return OPORCLI_COMBOVALORES;
				}
			}
		}

		/// <summary>
		/// Picks the entity the panel edits: an opportunity (oporcli) or an expected payment
		/// (prevcobros).
		/// </summary>
		public enum Origen
		{
			Oportunidades,
			Cobros
		}

		/// <summary>
		/// Fields 1 to 4 and the long text go on OtrosDatos, and fields 5 and above go on
		/// OtrosDatos2. A full editor uses one instance of each.
		/// </summary>
		public enum TipoPestaña
		{
			OtrosDatos,
			OtrosDatos2
		}

		private bool _soloLectura;
		/// <summary>
		/// Starts as OtrosDatos, which matches the DefaultValue on the tipo property.
		/// </summary>
		private pnlPestañaOtrosDatosOportunidades.TipoPestaña _tipo = pnlPestañaOtrosDatosOportunidades.TipoPestaña.OtrosDatos;
		private pnlPestañaOtrosDatosOportunidades.Origen _origen = pnlPestañaOtrosDatosOportunidades.Origen.Oportunidades;

		/// <summary>
		/// Builds every control with designer defaults, all visible. Nothing is loaded or hidden
		/// until Inicializar runs.
		/// </summary>
		public pnlPestañaOtrosDatosOportunidades()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// The order matters. ColocarCampos can set the numeric fields visible, so it must run
		/// before OcultarCampos, or it would re-show fields the settings switched off. Combos get
		/// their lists before CargarDatos assigns their values, and labels come last. comboValores
		/// is a preloaded table that is used only when origen is Oportunidades.
		/// </summary>
		public void Inicializar(ContextoUsu contexto, int codigo, bool esModuloVentas = false, System.Data.DataTable comboValores = null)
		{
			this.codigo = codigo;
			this.contexto = contexto;
			this.esModuloVentas = esModuloVentas;
            this._comboValores = comboValores;
			this.ColocarCampos();
			this.OcultarCampos();
			this.RellenarCombos();
			// The record is fetched again on each call, so calling Inicializar a second time
			// replaces any unsaved values in the fields.
			this.CargarDatos();
			this.CargarEtiquetas();
		}

		/// <summary>
		/// Width is the sum of the visible columns and height is the tallest of them. Example: with
		/// only Num (266×260) and Txt (266×312) visible, the result is 532 wide and 312 high. The
		/// long-text row is then placed just below.
		/// </summary>
		private void AjustarPanel()
		{
			int num = 0;
			int num2 = 0;
			if (this.flowLayoutPanelNum.Visible)
			{
				num += this.flowLayoutPanelNum.Width;
				// The first visible column sets the height directly; the later ones can only raise
				// it.
				num2 = this.flowLayoutPanelNum.Height;
			}
			if (this.flowLayoutPanelFecha.Visible)
			{
				num += this.flowLayoutPanelFecha.Width;
				num2 = Math.Max(num2, this.flowLayoutPanelFecha.Height);
			}
			if (this.flowLayoutPanelCombo.Visible)
			{
				num += this.flowLayoutPanelCombo.Width;
				num2 = Math.Max(num2, this.flowLayoutPanelCombo.Height);
			}
			if (this.flowLayoutPanelTxt.Visible)
			{
				num += this.flowLayoutPanelTxt.Width;
				num2 = Math.Max(num2, this.flowLayoutPanelTxt.Height);
			}
			if (this.flowLayoutPanelMulti.Visible)
			{
				num += this.flowLayoutPanelMulti.Width;
				num2 = Math.Max(num2, this.flowLayoutPanelMulti.Height);
			}
			this.Width = (this.flowLayoutPanelGrid.Width = num);
			this.flowLayoutPanelGrid.Height = num2;
			// In the Num-and-Txt example the grid is 312 high, so the long-text row starts at y =
			// 312.
			this.flowLayoutPanelGrid2.Location = new System.Drawing.Point(0, this.flowLayoutPanelGrid.Height);
		}

		/// <summary>
		/// Hides the fields that do not belong to this tab. Expected payments have no numeric
		/// fields.
		/// </summary>
		private void ColocarCampos()
		{
			switch (this.tipo)
			{
				case pnlPestañaOtrosDatosOportunidades.TipoPestaña.OtrosDatos:
					// With Cobros these four are hidden here, and OcultarCampos skips Cobros, so
					// they stay hidden. With Oportunidades they are shown, and OcultarCampos then
					// applies the settings.
					this.mnCampoNum1.Visible = this.origen != Origen.Cobros;
					this.mnCampoNum2.Visible = this.origen != Origen.Cobros;
					this.mnCampoNum3.Visible = this.origen != Origen.Cobros;
					this.mnCampoNum4.Visible = this.origen != Origen.Cobros;
					// Fields numbered 5 and above belong to the OtrosDatos2 instance.
					this.mnCampoNum5.Visible = false;
					this.mnCampoTxt5.Visible = false;
					this.mnCampoTxt6.Visible = false;
					this.mnCampoCombo5.Visible = false;
					this.mnCampoCombo6.Visible = false;
					this.mnCampoCombo7.Visible = false;
					this.mnCampoCombo8.Visible = false;
					this.mnCampoCombo9.Visible = false;
					this.mnCampoFecha5.Visible = false;
					this.mnCampoFecha6.Visible = false;
					this.mnCampoFecha7.Visible = false;
					// The long-text row has no counterpart among the expected-payment values
					// loaded or saved here.
					if (this.origen == Origen.Cobros) this.flowLayoutPanelGrid2.Visible = false;
					// Once the grid has been sized, AjustarPanel moves this row again.
					this.flowLayoutPanelGrid2.Location = new System.Drawing.Point(this.flowLayoutPanelGrid.Location.X, this.flowLayoutPanelGrid.Location.Y + this.flowLayoutPanelGrid.Width);
					break;
				// The second tab shows only the fields numbered 5 and above, and no long text.
				case pnlPestañaOtrosDatosOportunidades.TipoPestaña.OtrosDatos2:
					this.mnCampoNum1.Visible = false;
					this.mnCampoNum2.Visible = false;
					this.mnCampoNum3.Visible = false;
					this.mnCampoNum4.Visible = false;
					this.mnCampoTxt1.Visible = false;
					this.mnCampoTxt2.Visible = false;
					this.mnCampoTxt3.Visible = false;
					this.mnCampoTxt4.Visible = false;
					this.mnCampoCombo1.Visible = false;
					this.mnCampoCombo2.Visible = false;
					this.mnCampoCombo3.Visible = false;
					this.mnCampoCombo4.Visible = false;
					this.mnCampoFecha1.Visible = false;
					this.mnCampoFecha2.Visible = false;
					this.mnCampoFecha3.Visible = false;
					this.mnCampoFecha4.Visible = false;
					this.flowLayoutPanelGrid2.Visible = false;
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Hides the fields the settings switch off. Only opportunities consult the settings; with
		/// Cobros nothing is hidden here.
		/// </summary>
		private void OcultarCampos()
		{
			// Only collects controls to hide. Nothing is shown here, so fields that ColocarCampos
			// hid stay hidden.
			List<Control> list = new List<Control>();
			if (this.origen == Origen.Oportunidades)
			{
				switch (this.tipo)
				{
					case pnlPestañaOtrosDatosOportunidades.TipoPestaña.OtrosDatos:
						// A null setting counts as 0. Only a stored value of exactly 1 keeps the
						// field visible.
						if (!((this.configuracion.verCampoNum1opor ?? (short?)0) == 1))
						{
							list.Add(this.mnCampoNum1);
						}
						if (!((this.configuracion.verCampoNum2opor ?? (short?)0) == 1))
						{
							list.Add(this.mnCampoNum2);
						}
						if (!((this.configuracion.verCampoNum3opor ?? (short?)0) == 1))
						{
							list.Add(this.mnCampoNum3);
						}
						if (!((this.configuracion.verCampoNum4opor ?? (short?)0) == 1))
						{
							list.Add(this.mnCampoNum4);
						}
						if (!((this.configuracion.verCampo1opor ?? (short?)0) == 1))
						{
							list.Add(this.mnCampoTxt1);
						}
						if (!((this.configuracion.verCampo2opor ?? (short?)0) == 1))
						{
							list.Add(this.mnCampoTxt2);
						}
						if (!((this.configuracion.verCampo3opor ?? (short?)0) == 1))
						{
							list.Add(this.mnCampoTxt3);
						}
						if (!((this.configuracion.verCampo4opor ?? (short?)0) == 1))
						{
							list.Add(this.mnCampoTxt4);
						}
						// Control numbers do not match data field numbers: mnCampoFecha1 goes with
						// CampoFecha2 and mnCampoCombo1 with Campo7. CargarDatos, GuardarDatos and
						// CargarEtiquetas use the same mapping, so change all of them together.
						if (!((this.configuracion.verCampoFecha2opor ?? (short?)0) == 1))
						{
							list.Add(this.mnCampoFecha1);
						}
						if (!((this.configuracion.verCampoFecha3opor ?? (short?)0) == 1))
						{
							list.Add(this.mnCampoFecha2);
						}
						if (!((this.configuracion.verCampoFecha4opor ?? (short?)0) == 1))
						{
							list.Add(this.mnCampoFecha3);
						}
						if (!((this.configuracion.verCampoFecha5opor ?? (short?)0) == 1))
						{
							list.Add(this.mnCampoFecha4);
						}
						if (!((this.configuracion.verCampo7opor ?? (short?)0) == 1))
						{
							list.Add(this.mnCampoCombo1);
						}
						if (!((this.configuracion.verCampo8opor ?? (short?)0) == 1))
						{
							list.Add(this.mnCampoCombo2);
						}
						if (!((this.configuracion.verCampo9opor ?? (short?)0) == 1))
						{
							list.Add(this.mnCampoCombo3);
						}
						if (!((this.configuracion.verCampo10opor ?? (short?)0) == 1))
						{
							list.Add(this.mnCampoCombo4);
						}
						// This hides the whole long-text row, including the picker button.
						if (!((this.configuracion.verCampo19opor ?? (short?)0) == 1))
						{
							list.Add(this.flowLayoutPanelTxtLargo);
						}
						break;
					case pnlPestañaOtrosDatosOportunidades.TipoPestaña.OtrosDatos2:
						// Same offsets as on the first tab: mnCampoFecha5 goes with CampoFecha6,
						// and mnCampoCombo5 with Campo11.
						if (!((this.configuracion.verCampoNum5opor ?? (short?)0) == 1))
						{
							list.Add(this.mnCampoNum5);
						}
						if (!((this.configuracion.verCampo5opor ?? (short?)0) == 1))
						{
							list.Add(this.mnCampoTxt5);
						}
						if (!((this.configuracion.verCampo6opor ?? (short?)0) == 1))
						{
							list.Add(this.mnCampoTxt6);
						}
						if (!((this.configuracion.verCampoFecha6opor ?? (short?)0) == 1))
						{
							list.Add(this.mnCampoFecha5);
						}
						if (!((this.configuracion.verCampoFecha7opor ?? (short?)0) == 1))
						{
							list.Add(this.mnCampoFecha6);
						}
						if (!((this.configuracion.verCampoFecha8opor ?? (short?)0) == 1))
						{
							list.Add(this.mnCampoFecha7);
						}
						if (!((this.configuracion.verCampo11opor ?? (short?)0) == 1))
						{
							list.Add(this.mnCampoCombo5);
						}
						if (!((this.configuracion.verCampo12opor ?? (short?)0) == 1))
						{
							list.Add(this.mnCampoCombo6);
						}
						if (!((this.configuracion.verCampo13opor ?? (short?)0) == 1))
						{
							list.Add(this.mnCampoCombo7);
						}
						if (!((this.configuracion.verCampo14opor ?? (short?)0) == 1))
						{
							list.Add(this.mnCampoCombo8);
						}
						if (!((this.configuracion.verCampo15opor ?? (short?)0) == 1))
						{
							list.Add(this.mnCampoCombo9);
						}
						break;
				}
			}
			// With Cobros the list is empty, so this call has no effect.
			this.Ocultar(list);
			// Before Load this is skipped and the Load handler does it. Later calls re-check at
			// once. Column panels are only ever hidden here, never shown again.
			if (this.cargado) this.ocultarPanelesInnecesarios();
		}
		/// <summary>
		/// When the expected payment is not found, the fields keep whatever they held.
		/// </summary>
		private void CargarDatos()
		{
			switch (this.origen)
			{
				case pnlPestañaOtrosDatosOportunidades.Origen.Cobros:
					// Expected payments fill only the first-tab controls, whatever tipo is.
					prevcobros prevcobros = ServicioCobros.buscarPrevisionCobro(instancia, numEmpresa, this.codigo, false);
					if (prevcobros != null)
					{
						this.mnCampoTxt1.Text = prevcobros.campo1;
						this.mnCampoTxt2.Text = prevcobros.campo2;
						this.mnCampoTxt3.Text = prevcobros.campo3;
						this.mnCampoTxt4.Text = prevcobros.campo4;
						this.mnCampoCombo1.Valor = prevcobros.campo5;
						this.mnCampoCombo2.Valor = prevcobros.campo6;
						this.mnCampoCombo3.Valor = prevcobros.campo7;
						this.mnCampoCombo4.Valor = prevcobros.campo8;
						this.mnCampoFecha1.Valor = prevcobros.campofecha1;
						this.mnCampoFecha2.Valor = prevcobros.campofecha2;
						this.mnCampoFecha3.Valor = prevcobros.campofecha3;
						this.mnCampoFecha4.Valor = prevcobros.campofecha4;
					}
					break;
				case pnlPestañaOtrosDatosOportunidades.Origen.Oportunidades:
					// The result is used without a null check. If the lookup returns null, the
					// first assignment below throws.
					oporcli oportunidad = ServicioOportunidades.buscarOportunidad(instancia, numEmpresa, this.codigo, true);
					switch (this.tipo)
					{
						case pnlPestañaOtrosDatosOportunidades.TipoPestaña.OtrosDatos:
							// Numeric fields take the stored double? directly, which is the boxed
							// type the cast in valorCampoNum2 expects back.
							this.mnCampoNum1.Valor = oportunidad.CampoNum1;
							this.mnCampoNum2.Valor = oportunidad.CampoNum2;
							this.mnCampoNum3.Valor = oportunidad.CampoNum3;
							this.mnCampoNum4.Valor = oportunidad.CampoNum4;
							this.mnCampoTxt1.Text = oportunidad.Campo1;
							this.mnCampoTxt2.Text = oportunidad.Campo2;
							this.mnCampoTxt3.Text = oportunidad.Campo3;
							this.mnCampoTxt4.Text = oportunidad.Campo4;
							this.mnCampoCombo1.Valor = oportunidad.Campo7;
							this.mnCampoCombo2.Valor = oportunidad.Campo8;
							this.mnCampoCombo3.Valor = oportunidad.Campo9;
							this.mnCampoCombo4.Valor = oportunidad.Campo10;
							this.mnCampoFecha1.Valor = oportunidad.CampoFecha2;
							this.mnCampoFecha2.Valor = oportunidad.CampoFecha3;
							this.mnCampoFecha3.Valor = oportunidad.CampoFecha4;
							this.mnCampoFecha4.Valor = oportunidad.CampoFecha5;
							this.mnCampotxtLargo1.Text = oportunidad.Campo19;
							break;
						case pnlPestañaOtrosDatosOportunidades.TipoPestaña.OtrosDatos2:
							this.mnCampoNum5.Valor = oportunidad.CampoNum5;
							this.mnCampoTxt5.Text = oportunidad.Campo5;
							this.mnCampoTxt6.Text = oportunidad.Campo6;
							this.mnCampoCombo5.Valor = oportunidad.Campo11;
							this.mnCampoCombo6.Valor = oportunidad.Campo12;
							this.mnCampoCombo7.Valor = oportunidad.Campo13;
							this.mnCampoCombo8.Valor = oportunidad.Campo14;
							this.mnCampoCombo9.Valor = oportunidad.Campo15;
							this.mnCampoFecha5.Valor = oportunidad.CampoFecha6;
							this.mnCampoFecha6.Valor = oportunidad.CampoFecha7;
							this.mnCampoFecha7.Valor = oportunidad.CampoFecha8;
							break;
					}
					break;
			}
		}

		/// <summary>
		/// Fills the fields from predefined product values, following tipo only, not origen.
		/// Numbers are passed as text formatted in the current culture.
		/// </summary>
		public void CargarDatos(productos pred)
		{
			switch (this.tipo)
			{
				case pnlPestañaOtrosDatosOportunidades.TipoPestaña.OtrosDatos:
					// Example: campoNum1 = 1234.5 becomes "1234,5" under a Spanish culture and
					// "1234.5" under an English one, and null clears the field.
					this.mnCampoNum1.Valor = ((pred.campoNum1 == null) ? null : pred.campoNum1.Value.ToString());
					this.mnCampoNum2.Valor = ((pred.campoNum2 == null) ? null : pred.campoNum2.Value.ToString());
					this.mnCampoNum3.Valor = ((pred.campoNum3 == null) ? null : pred.campoNum3.Value.ToString());
					this.mnCampoNum4.Valor = ((pred.campoNum4 == null) ? null : pred.campoNum4.Value.ToString());
					this.mnCampoTxt1.Text = pred.campo1;
					this.mnCampoTxt2.Text = pred.campo2;
					this.mnCampoTxt3.Text = pred.campo3;
					this.mnCampoTxt4.Text = pred.campo4;
					// Same control-to-field offsets as the opportunity branch of CargarDatos, so a
					// product's campo7 lands in mnCampoCombo1.
					this.mnCampoCombo1.Valor = pred.campo7;
					this.mnCampoCombo2.Valor = pred.campo8;
					this.mnCampoCombo3.Valor = pred.campo9;
					this.mnCampoCombo4.Valor = pred.campo10;
					this.mnCampoFecha1.Valor = pred.campoFecha2;
					this.mnCampoFecha2.Valor = pred.campoFecha3;
					this.mnCampoFecha3.Valor = pred.campoFecha4;
					this.mnCampoFecha4.Valor = pred.campoFecha5;
					this.mnCampotxtLargo1.Text = pred.campo19;
					break;
				case pnlPestañaOtrosDatosOportunidades.TipoPestaña.OtrosDatos2:
					this.mnCampoNum5.Valor = ((pred.campoNum5 == null) ? null : pred.campoNum5.Value.ToString());
					this.mnCampoTxt5.Text = pred.campo5;
					this.mnCampoTxt6.Text = pred.campo6;
					this.mnCampoCombo5.Valor = pred.campo11;
					this.mnCampoCombo6.Valor = pred.campo12;
					this.mnCampoCombo7.Valor = pred.campo13;
					this.mnCampoCombo8.Valor = pred.campo14;
					this.mnCampoCombo9.Valor = pred.campo15;
					this.mnCampoFecha5.Valor = pred.campoFecha6;
					this.mnCampoFecha6.Valor = pred.campoFecha7;
					this.mnCampoFecha7.Valor = pred.campoFecha8;
					break;
			}
		}

		/// <summary>
		/// Only copies the values into the entity; persisting is left to the caller. With null, a
		/// freshly loaded opportunity is filled instead of the caller's object.
		/// </summary>
		public void GuardarDatos(Modelo.Entidades.oporcli oportunidad)
		{
			if (oportunidad == null) oportunidad = ServicioOportunidades.buscarOportunidad(instancia, numEmpresa, this.codigo, true);
			switch (this.tipo)
			{
				case pnlPestañaOtrosDatosOportunidades.TipoPestaña.OtrosDatos:
					oportunidad.Campo1 = this.mnCampoTxt1.Text.ToString();
					oportunidad.Campo2 = this.mnCampoTxt2.Text.ToString();
					oportunidad.Campo3 = this.mnCampoTxt3.Text.ToString();
					oportunidad.Campo4 = this.mnCampoTxt4.Text.ToString();
					// obtenerDouble reads the control's CampoNumero, not Valor. All five numeric
					// fields are read this way.
					oportunidad.CampoNum1 = ManualBindings.obtenerDouble(this.mnCampoNum1.CampoNumero);
					oportunidad.CampoNum2 = ManualBindings.obtenerDouble(this.mnCampoNum2.CampoNumero);
					oportunidad.CampoNum3 = ManualBindings.obtenerDouble(this.mnCampoNum3.CampoNumero);
					oportunidad.CampoNum4 = ManualBindings.obtenerDouble(this.mnCampoNum4.CampoNumero);
					// Combos store the displayed Text, not Valor, so the saved value is what the
					// user sees.
					oportunidad.Campo7 = this.mnCampoCombo1.Text;
					oportunidad.Campo8 = this.mnCampoCombo2.Text;
					oportunidad.Campo9 = this.mnCampoCombo3.Text;
					oportunidad.Campo10 = this.mnCampoCombo4.Text;
					// Dates go through obtenerFecha with the whole control, mirroring the Valor
					// assignments in CargarDatos.
					oportunidad.CampoFecha2 = ManualBindings.obtenerFecha(this.mnCampoFecha1);
					oportunidad.CampoFecha3 = ManualBindings.obtenerFecha(this.mnCampoFecha2);
					oportunidad.CampoFecha4 = ManualBindings.obtenerFecha(this.mnCampoFecha3);
					oportunidad.CampoFecha5 = ManualBindings.obtenerFecha(this.mnCampoFecha4);
					oportunidad.Campo19 = this.mnCampotxtLargo1.Text.ToString();
					break;
				// Only the second-tab fields are copied, so both tab instances must be given the
				// same oportunidad to fill every field.
				case pnlPestañaOtrosDatosOportunidades.TipoPestaña.OtrosDatos2:
					oportunidad.Campo5 = this.mnCampoTxt5.Text.ToString();
					oportunidad.Campo6 = this.mnCampoTxt6.Text.ToString();
					oportunidad.CampoNum5 = ManualBindings.obtenerDouble(this.mnCampoNum5.CampoNumero);
					oportunidad.Campo11 = this.mnCampoCombo5.Text;
					oportunidad.Campo12 = this.mnCampoCombo6.Text;
					oportunidad.Campo13 = this.mnCampoCombo7.Text;
					oportunidad.Campo14 = this.mnCampoCombo8.Text;
					oportunidad.Campo15 = this.mnCampoCombo9.Text;
					oportunidad.CampoFecha6 = ManualBindings.obtenerFecha(this.mnCampoFecha5);
					oportunidad.CampoFecha7 = ManualBindings.obtenerFecha(this.mnCampoFecha6);
					oportunidad.CampoFecha8 = ManualBindings.obtenerFecha(this.mnCampoFecha7);
					break;
			}
		}

        /// <summary>
        /// If no record is passed and none is found, nothing is written. Expected payments have no
        /// numeric or long-text values.
        /// </summary>
        public void GuardarDatos(prevcobros cobro)
        {
            // tipo is ignored and the first-tab controls are always written, which matches the
            // Cobros branch of CargarDatos.
            if (cobro == null) cobro = ServicioCobros.buscarPrevisionCobro(instancia, numEmpresa, this.codigo, false);
            if (cobro != null)
            {
                cobro.campo1 = this.mnCampoTxt1.Text;
                cobro.campo2 = this.mnCampoTxt2.Text;
                cobro.campo3 = this.mnCampoTxt3.Text;
                cobro.campo4 = this.mnCampoTxt4.Text;
                // As in the opportunity overload, combos save their displayed Text.
                cobro.campo5 = this.mnCampoCombo1.Text;
                cobro.campo6 = this.mnCampoCombo2.Text;
                cobro.campo7 = this.mnCampoCombo3.Text;
                cobro.campo8 = this.mnCampoCombo4.Text;
                cobro.campofecha1 = ManualBindings.obtenerFecha(this.mnCampoFecha1);
                cobro.campofecha2 = ManualBindings.obtenerFecha(this.mnCampoFecha2);
                cobro.campofecha3 = ManualBindings.obtenerFecha(this.mnCampoFecha3);
                cobro.campofecha4 = ManualBindings.obtenerFecha(this.mnCampoFecha4);
            }			
		}
		/// <summary>
		/// The keys are field names in the label table. Expected payments name their combos
		/// Campo5–8, while opportunities use Campo7–10 for the same controls.
		/// </summary>
		private void CargarEtiquetas()
		{
			// Maps each control to its key in the label table. Only controls in this map get a
			// label and the rename menu.
			Dictionary<Control, string> dictionary = new Dictionary<Control, string>();
			switch (this.origen)
			{
				// Expected payments ignore tipo here too, in line with CargarDatos and
				// GuardarDatos.
				case Origen.Cobros:
					dictionary.Add(this.mnCampoTxt1, "Campo1");
					dictionary.Add(this.mnCampoTxt2, "Campo2");
					dictionary.Add(this.mnCampoTxt3, "Campo3");
					dictionary.Add(this.mnCampoTxt4, "Campo4");
					dictionary.Add(this.mnCampoCombo1, "Campo5");
					dictionary.Add(this.mnCampoCombo2, "Campo6");
					dictionary.Add(this.mnCampoCombo3, "Campo7");
					dictionary.Add(this.mnCampoCombo4, "Campo8");
					dictionary.Add(this.mnCampoFecha1, "CampoFecha1");
					dictionary.Add(this.mnCampoFecha2, "CampoFecha2");
					dictionary.Add(this.mnCampoFecha3, "CampoFecha3");
					dictionary.Add(this.mnCampoFecha4, "CampoFecha4");
					break;
				default:
					switch (this.tipo)
					{
						case pnlPestañaOtrosDatosOportunidades.TipoPestaña.OtrosDatos:
							dictionary.Add(this.mnCampoTxt1, "Campo1");
							dictionary.Add(this.mnCampoTxt2, "Campo2");
							dictionary.Add(this.mnCampoTxt3, "Campo3");
							dictionary.Add(this.mnCampoTxt4, "Campo4");
							dictionary.Add(this.mnCampoNum1, "CampoNum1");
							dictionary.Add(this.mnCampoNum2, "CampoNum2");
							dictionary.Add(this.mnCampoNum3, "CampoNum3");
							dictionary.Add(this.mnCampoNum4, "CampoNum4");
							dictionary.Add(this.mnCampoCombo1, "Campo7");
							dictionary.Add(this.mnCampoCombo2, "Campo8");
							dictionary.Add(this.mnCampoCombo3, "Campo9");
							dictionary.Add(this.mnCampoCombo4, "Campo10");
							dictionary.Add(this.mnCampoFecha1, "CampoFecha2");
							dictionary.Add(this.mnCampoFecha2, "CampoFecha3");
							dictionary.Add(this.mnCampoFecha3, "CampoFecha4");
							dictionary.Add(this.mnCampoFecha4, "CampoFecha5");
							dictionary.Add(this.mnCampotxtLargo1, "Campo19");
							break;
						case pnlPestañaOtrosDatosOportunidades.TipoPestaña.OtrosDatos2:
							dictionary.Add(this.mnCampoTxt5, "Campo5");
							dictionary.Add(this.mnCampoTxt6, "Campo6");
							dictionary.Add(this.mnCampoNum5, "CampoNum5");
							dictionary.Add(this.mnCampoCombo5, "Campo11");
							dictionary.Add(this.mnCampoCombo6, "Campo12");
							dictionary.Add(this.mnCampoCombo7, "Campo13");
							dictionary.Add(this.mnCampoCombo8, "Campo14");
							dictionary.Add(this.mnCampoCombo9, "Campo15");
							dictionary.Add(this.mnCampoFecha5, "CampoFecha6");
							dictionary.Add(this.mnCampoFecha6, "CampoFecha7");
							dictionary.Add(this.mnCampoFecha7, "CampoFecha8");
							break;
					}
					break;
			}
			// origenCboValores picks the label table, so renames are stored under "prevcobros" or
			// "oporcli" to match. No cache is passed, so the table is queried on each call.
			ponerEtiquetas(this.instancia, dictionary, this.origenCboValores, null);			
		}

		/// <summary>
		/// Matches "campo" case-insensitively under the current culture, and the first matching row
		/// wins. A missing row or a null label gives an empty string. The table needs string
		/// columns "campo" and "etiqueta".
		/// </summary>
		public static string BuscarEtiqueta(DataTable tabla, string campo)
		{
			// Example: campo "campo7" matches a row whose campo is "Campo7", and the etiqueta of
			// the first such row is returned.
			DataRow dataRow = System.Data.DataTableExtensions.AsEnumerable(tabla).FirstOrDefault((DataRow x) => string.Equals(x.Field<string>("campo"), campo, StringComparison.CurrentCultureIgnoreCase));
			string text = (dataRow != null) ? dataRow.Field<string>("etiqueta") : null;
			if (text == null)
			{
				text = string.Empty;
			}
			return text;
		}

		/// <summary>
		/// Pass cacheEtiexcel to reuse one label table across several calls instead of querying for
		/// each.
		/// </summary>
		public static void ponerEtiquetas(string instancia, Dictionary<Control, string> lista, String tablaComboValores = OPORCLI_COMBOVALORES, DataTable cacheEtiexcel = null)
		{
			// A cache that is passed in is used even when tablaComboValores names a different
			// table.
			DataTable dataTable = (cacheEtiexcel != null) ? cacheEtiexcel : ServicioComun.obtenerCamposEtiquetaExcel(instancia, tablaComboValores);
			using (Dictionary<Control, string>.KeyCollection.Enumerator enumerator = lista.Keys.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					// ctr is declared inside the loop body, so each context-menu handler captures
					// its own control and key rather than the last one.
					Control ctr = enumerator.Current;
					// The lookup runs for every key, including controls that are not exactly
					// MNCampo; for those only the assignment below is skipped.
					string etiqueta = BuscarEtiqueta(dataTable, lista[ctr]);
					// This is an exact type check, so subclasses of MNCampo get neither the label
					// nor the rename menu.
					if (ctr.GetType() == typeof(MNCampo))
					{
						((MNCampo)ctr).Etiqueta = etiqueta;
						((MNCampo)ctr).CrearContextMenuEtiqueta(MODIFICAR_ETIQUETA, delegate(object sender, EventArgs args)
						{
							// The dialog opens with the label shown now, which may already differ
							// from the table after an earlier rename.
							frmCambiarLabel frmCambiarLabel = new frmCambiarLabel(((MNCampo)ctr).Etiqueta);
							// If the dialog closes any other way, the label and the stored value
							// stay as they were.
							if (frmCambiarLabel.ShowDialog() == DialogResult.OK)
							{
								((MNCampo)ctr).Etiqueta = frmCambiarLabel.Texto;
								// The rename is stored under the same key used to look it up (for
								// example "Campo7"), in the table that origenCboValores picked.
								pnlPestañaOtrosDatosOportunidades.GuardarValorEtiqueta(instancia, tablaComboValores, string.Format("{0}", lista[ctr]), frmCambiarLabel.Texto, 2);
							}
						});
					}
				}
			}
		}

		/// <summary>
		/// Passes the arguments on, with -1 in second place; ponerEtiquetas always passes 2 as
		/// tipo.
		/// </summary>
		private static void GuardarValorEtiqueta(string instancia, string tabla, string campo, string valor, int tipo)
		{
			Etiquetas.GuardarEtiquetas(instancia, -1, tabla, campo, tipo, valor);
		}

		/// <summary>
		/// Accepts a null list and null entries. It only ever hides, never shows.
		/// </summary>
		private void Ocultar(List<Control> ctrls)
		{
			if (ctrls != null)
			{
				foreach (Control current in ctrls)
				{
					if (current != null)
					{
						current.Visible = false;
					}
				}
			}
		}

		/// <summary>
		/// The lookup goes by the designer Name, so renaming a combo control silently sends it to
		/// the default key of the first combo. Expected-payment keys carry the "Cbo" prefix;
		/// opportunity keys do not.
		/// </summary>
		private string getKeyComboValores(string idCombo)
		{
			// Example: with Oportunidades, mnCampoCombo3 gives "Campo9", the same key
			// CargarEtiquetas uses for its label; with Cobros it gives "CboCampo7".
			switch (idCombo)
			{
				case "mnCampoCombo1":
					if (this.origen == Origen.Cobros) return "CboCampo5"; else return "Campo7";
				case "mnCampoCombo2":
					if (this.origen == Origen.Cobros) return "CboCampo6"; else return "Campo8";
				case "mnCampoCombo3":
					if (this.origen == Origen.Cobros) return "CboCampo7"; else return "Campo9";
				case "mnCampoCombo4":
					if (this.origen == Origen.Cobros) return "CboCampo8"; else return "Campo10";
				case "mnCampoCombo5":
					if (this.origen == Origen.Cobros) return "CboCampo8"; else return "Campo11";
				case "mnCampoCombo6":
					if (this.origen == Origen.Cobros) return "CboCampo8"; else return "Campo12";
				case "mnCampoCombo7":
					if (this.origen == Origen.Cobros) return "CboCampo8"; else return "Campo13";
				case "mnCampoCombo8":
					if (this.origen == Origen.Cobros) return "CboCampo8"; else return "Campo14";
				case "mnCampoCombo9":
					if (this.origen == Origen.Cobros) return "CboCampo8"; else return "Campo15";
				default:
					if (this.origen == Origen.Cobros) return "CboCampo5"; else return "Campo7";
			}
		}

        /// <summary>
        /// Expected payments read their values with the company number and allow no blank entry.
        /// Opportunities reuse the preloaded table when one was given and allow a blank entry. Only
        /// the combos of the current tab are filled here.
        /// </summary>
        private void RellenarCombos()
        {
            DataTable tabla = null;
            bool permitirvacio = this.origen != Origen.Cobros;

            switch (this.origen)
            {
                case Origen.Cobros:
                    // This query runs on every call; a preloaded table is never used for expected
                    // payments.
                    tabla = ServicioComun.obtenerDatosComboValoresUsu(instancia, numEmpresa, origenCboValores, null, false);
                    break;
                default:
                    // The preloaded table is used as given, with no check that it holds the values
                    // for origenCboValores.
                    tabla = _comboValores == null ? ServicioComun.obtenerDatosComboValores(instancia, origenCboValores) : _comboValores;
                    break;
            }

            // Every combo of the tab gets the same table and its own key, so one query serves the
            // whole tab.
            switch (this.tipo)
            {
				case TipoPestaña.OtrosDatos:
					Expedientes.Pestañas.pnlPestañaOtrosDatos.auxRellenarCombo(instancia, numEmpresa, mnCampoCombo1, origenCboValores, getKeyComboValores(this.mnCampoCombo1.Name), permitirvacio, tabla, true);
					Expedientes.Pestañas.pnlPestañaOtrosDatos.auxRellenarCombo(instancia, numEmpresa, mnCampoCombo2, origenCboValores, getKeyComboValores(this.mnCampoCombo2.Name), permitirvacio, tabla, true);
					Expedientes.Pestañas.pnlPestañaOtrosDatos.auxRellenarCombo(instancia, numEmpresa, mnCampoCombo3, origenCboValores, getKeyComboValores(this.mnCampoCombo3.Name), permitirvacio, tabla, true);
					Expedientes.Pestañas.pnlPestañaOtrosDatos.auxRellenarCombo(instancia, numEmpresa, mnCampoCombo4, origenCboValores, getKeyComboValores(this.mnCampoCombo4.Name), permitirvacio, tabla, true);
					break;
				case TipoPestaña.OtrosDatos2:
					Expedientes.Pestañas.pnlPestañaOtrosDatos.auxRellenarCombo(instancia, numEmpresa, mnCampoCombo5, origenCboValores, getKeyComboValores(this.mnCampoCombo5.Name), permitirvacio, tabla, true);
					Expedientes.Pestañas.pnlPestañaOtrosDatos.auxRellenarCombo(instancia, numEmpresa, mnCampoCombo6, origenCboValores, getKeyComboValores(this.mnCampoCombo6.Name), permitirvacio, tabla, true);
					Expedientes.Pestañas.pnlPestañaOtrosDatos.auxRellenarCombo(instancia, numEmpresa, mnCampoCombo7, origenCboValores, getKeyComboValores(this.mnCampoCombo7.Name), permitirvacio, tabla, true);
					Expedientes.Pestañas.pnlPestañaOtrosDatos.auxRellenarCombo(instancia, numEmpresa, mnCampoCombo8, origenCboValores, getKeyComboValores(this.mnCampoCombo8.Name), permitirvacio, tabla, true);
					Expedientes.Pestañas.pnlPestañaOtrosDatos.auxRellenarCombo(instancia, numEmpresa, mnCampoCombo9, origenCboValores, getKeyComboValores(this.mnCampoCombo9.Name), permitirvacio, tabla, true);
					break;
			}			
		}

		/// <summary>
		/// Hides each column panel whose children are all hidden, then resizes.
		/// </summary>
		private void ocultarPanelesInnecesarios()
		{
			bool ocultarPanel;
			// Example: on an OtrosDatos2 tab where verCampoNum5opor is not 1, every numeric field
			// is hidden. The Num column is hidden, and AjustarPanel drops its 266 pixels from the
			// width.
			this.ocultarInnecesarios(this.flowLayoutPanelNum.Controls, out ocultarPanel);
			if (ocultarPanel) this.flowLayoutPanelNum.Visible = false;
			this.ocultarInnecesarios(this.flowLayoutPanelTxt.Controls, out ocultarPanel);
			if (ocultarPanel) this.flowLayoutPanelTxt.Visible = false;
			this.ocultarInnecesarios(this.flowLayoutPanelCombo.Controls, out ocultarPanel);
			if (ocultarPanel) this.flowLayoutPanelCombo.Visible = false;
			this.ocultarInnecesarios(this.flowLayoutPanelFecha.Controls, out ocultarPanel);
			if (ocultarPanel) this.flowLayoutPanelFecha.Visible = false;
			this.ocultarInnecesarios(this.flowLayoutPanelTxtLargo.Controls, out ocultarPanel);
			if (ocultarPanel) this.flowLayoutPanelTxtLargo.Visible = false;
			this.AjustarPanel();
		}

		/// <summary>
		/// Control.Visible reads false while any ancestor is hidden. Before Load, every panel would
		/// look empty here and be hidden, so cargado holds the first call back until Load. An empty
		/// collection also yields true.
		/// </summary>
		private void ocultarInnecesarios(Control.ControlCollection listaControles, out bool ocultarPanel)
		{
			ocultarPanel = true;
			foreach (Control control in listaControles)
			{
				if (control.Visible) ocultarPanel = false;
			}
		}

		/// <summary>
		/// cargado is set after the first pass, so later OcultarCampos calls recompute the panels
		/// themselves.
		/// </summary>
		private void pnlPestañaOtrosDatosOportunidades_Load(object sender, EventArgs e)
		{
			this.ocultarPanelesInnecesarios();
			this.cargado = true;
		}
		/// <summary>
		/// Cancelling or picking an item with an empty description leaves the text unchanged.
		/// </summary>
		private void btnSeleccionCampoLargo_Click(object sender, EventArgs e)
		{
			// The picker gets the stored contexto and esModuloVentas, so it depends on Inicializar
			// having run. The 3 and the empty string are passed on unchanged.
			frmSeleccionItemPredefinido seleccionItemPredefinido = new frmSeleccionItemPredefinido(contexto, 3, this.esModuloVentas, "");
			if (seleccionItemPredefinido.ShowDialog() == DialogResult.OK && seleccionItemPredefinido.DescripItemSeleccionado != "") this.mnCampotxtLargo1.Text = seleccionItemPredefinido.DescripItemSeleccionado;
		}

		/// <summary>
		/// Disposes the designer container when there is one, then lets the base UserControl
		/// dispose the child controls.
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
		/// Creates the column panels and the long-text row with all their fields, each 260 by 46
		/// and stacked top-down at 52-pixel steps. It wires the Load and picker Click handlers.
		/// Every field starts visible, and ColocarCampos and OcultarCampos decide later which ones
		/// stay.
		/// </summary>
		private void InitializeComponent()
		{
			this.panelScroll = new System.Windows.Forms.Panel();
			this.flowLayoutPanelGrid2 = new System.Windows.Forms.FlowLayoutPanel();
			this.flowLayoutPanelTxtLargo = new System.Windows.Forms.FlowLayoutPanel();
			this.mnCampotxtLargo1 = new Controles.MNCampo();
			this.btnSeleccionCampoLargo = new System.Windows.Forms.PictureBox();
			this.flowLayoutPanel6 = new System.Windows.Forms.FlowLayoutPanel();
			this.flowLayoutPanelGrid = new System.Windows.Forms.FlowLayoutPanel();
			this.flowLayoutPanelNum = new System.Windows.Forms.FlowLayoutPanel();
			this.mnCampoNum1 = new Controles.MNCampo();
			this.mnCampoNum2 = new Controles.MNCampo();
			this.mnCampoNum3 = new Controles.MNCampo();
			this.mnCampoNum4 = new Controles.MNCampo();
			this.mnCampoNum5 = new Controles.MNCampo();
			this.flowLayoutPanelTxt = new System.Windows.Forms.FlowLayoutPanel();
			this.mnCampoTxt1 = new Controles.MNCampo();
			this.mnCampoTxt2 = new Controles.MNCampo();
			this.mnCampoTxt3 = new Controles.MNCampo();
			this.mnCampoTxt4 = new Controles.MNCampo();
			this.mnCampoTxt5 = new Controles.MNCampo();
			this.mnCampoTxt6 = new Controles.MNCampo();
			this.flowLayoutPanelCombo = new System.Windows.Forms.FlowLayoutPanel();
			this.mnCampoCombo1 = new Controles.MNCampo();
			this.mnCampoCombo2 = new Controles.MNCampo();
			this.mnCampoCombo3 = new Controles.MNCampo();
			this.mnCampoCombo4 = new Controles.MNCampo();
			this.mnCampoCombo5 = new Controles.MNCampo();
			this.mnCampoCombo6 = new Controles.MNCampo();
			this.mnCampoCombo7 = new Controles.MNCampo();
			this.mnCampoCombo8 = new Controles.MNCampo();
			this.mnCampoCombo9 = new Controles.MNCampo();
			this.flowLayoutPanelFecha = new System.Windows.Forms.FlowLayoutPanel();
			this.mnCampoFecha1 = new Controles.MNCampo();
			this.mnCampoFecha2 = new Controles.MNCampo();
			this.mnCampoFecha3 = new Controles.MNCampo();
			this.mnCampoFecha4 = new Controles.MNCampo();
			this.mnCampoFecha5 = new Controles.MNCampo();
			this.mnCampoFecha6 = new Controles.MNCampo();
			this.mnCampoFecha7 = new Controles.MNCampo();
			this.flowLayoutPanelMulti = new System.Windows.Forms.FlowLayoutPanel();
			this.panelScroll.SuspendLayout();
			this.flowLayoutPanelGrid2.SuspendLayout();
			this.flowLayoutPanelTxtLargo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.btnSeleccionCampoLargo)).BeginInit();
			this.flowLayoutPanelGrid.SuspendLayout();
			this.flowLayoutPanelNum.SuspendLayout();
			this.flowLayoutPanelTxt.SuspendLayout();
			this.flowLayoutPanelCombo.SuspendLayout();
			this.flowLayoutPanelFecha.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelScroll
			// 
			this.panelScroll.AutoScroll = true;
			this.panelScroll.Controls.Add(this.flowLayoutPanelGrid2);
			this.panelScroll.Controls.Add(this.flowLayoutPanelGrid);
			this.panelScroll.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelScroll.Location = new System.Drawing.Point(0, 0);
			this.panelScroll.Name = "panelScroll";
			this.panelScroll.Size = new System.Drawing.Size(784, 207);
			this.panelScroll.TabIndex = 59;
			// 
			// flowLayoutPanelGrid2
			// 
			this.flowLayoutPanelGrid2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.flowLayoutPanelGrid2.Controls.Add(this.flowLayoutPanelTxtLargo);
			this.flowLayoutPanelGrid2.Controls.Add(this.flowLayoutPanel6);
			this.flowLayoutPanelGrid2.Location = new System.Drawing.Point(1, 472);
			this.flowLayoutPanelGrid2.Name = "flowLayoutPanelGrid2";
			this.flowLayoutPanelGrid2.Size = new System.Drawing.Size(1094, 58);
			this.flowLayoutPanelGrid2.TabIndex = 7;
			// 
			// flowLayoutPanelTxtLargo
			// 
			this.flowLayoutPanelTxtLargo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.flowLayoutPanelTxtLargo.BackColor = System.Drawing.Color.White;
			this.flowLayoutPanelTxtLargo.Controls.Add(this.mnCampotxtLargo1);
			this.flowLayoutPanelTxtLargo.Controls.Add(this.btnSeleccionCampoLargo);
			this.flowLayoutPanelTxtLargo.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.flowLayoutPanelTxtLargo.Location = new System.Drawing.Point(3, 3);
			this.flowLayoutPanelTxtLargo.MinimumSize = new System.Drawing.Size(260, 0);
			this.flowLayoutPanelTxtLargo.Name = "flowLayoutPanelTxtLargo";
			this.flowLayoutPanelTxtLargo.Size = new System.Drawing.Size(1088, 52);
			this.flowLayoutPanelTxtLargo.TabIndex = 54;
			// 
			// mnCampotxtLargo1
			// 
			this.mnCampotxtLargo1.AutoHideBorder = false;
			this.mnCampotxtLargo1.BackColor = System.Drawing.SystemColors.Window;
			this.mnCampotxtLargo1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
			this.mnCampotxtLargo1.ColumnasQueOcupa = 5;
			this.mnCampotxtLargo1.Etiqueta = "Campo Txt Largo 1";
			this.mnCampotxtLargo1.FilasQueOcupa = 0;
			this.mnCampotxtLargo1.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.mnCampotxtLargo1.Location = new System.Drawing.Point(3, 3);
			this.mnCampotxtLargo1.MaxLength = 255;
			this.mnCampotxtLargo1.MinimumSize = new System.Drawing.Size(260, 45);
			this.mnCampotxtLargo1.Name = "mnCampotxtLargo1";
			this.mnCampotxtLargo1.Size = new System.Drawing.Size(1044, 49);
			this.mnCampotxtLargo1.SoloLectura = false;
			this.mnCampotxtLargo1.TabIndex = 20;
			this.mnCampotxtLargo1.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.textoGrande;
			this.mnCampotxtLargo1.Valor = "";
			// 
			// btnSeleccionCampoLargo
			// 
			this.btnSeleccionCampoLargo.BackColor = System.Drawing.Color.White;
			this.btnSeleccionCampoLargo.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnSeleccionCampoLargo.Image = global::Comun.Properties.Resources.opciones;
			this.btnSeleccionCampoLargo.InitialImage = global::Comun.Properties.Resources.opciones;
			this.btnSeleccionCampoLargo.Location = new System.Drawing.Point(1050, 18);
			this.btnSeleccionCampoLargo.Margin = new System.Windows.Forms.Padding(0, 18, 6, 6);
			this.btnSeleccionCampoLargo.Name = "btnSeleccionCampoLargo";
			this.btnSeleccionCampoLargo.Size = new System.Drawing.Size(24, 25);
			this.btnSeleccionCampoLargo.TabIndex = 53;
			this.btnSeleccionCampoLargo.TabStop = false;
			this.btnSeleccionCampoLargo.Click += new System.EventHandler(this.btnSeleccionCampoLargo_Click);
			// 
			// flowLayoutPanel6
			// 
			this.flowLayoutPanel6.AutoSize = true;
			this.flowLayoutPanel6.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.flowLayoutPanel6.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.flowLayoutPanel6.Location = new System.Drawing.Point(3, 61);
			this.flowLayoutPanel6.Name = "flowLayoutPanel6";
			this.flowLayoutPanel6.Size = new System.Drawing.Size(0, 0);
			this.flowLayoutPanel6.TabIndex = 57;
			// 
			// flowLayoutPanelGrid
			// 
			this.flowLayoutPanelGrid.AutoSize = true;
			this.flowLayoutPanelGrid.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.flowLayoutPanelGrid.Controls.Add(this.flowLayoutPanelNum);
			this.flowLayoutPanelGrid.Controls.Add(this.flowLayoutPanelTxt);
			this.flowLayoutPanelGrid.Controls.Add(this.flowLayoutPanelCombo);
			this.flowLayoutPanelGrid.Controls.Add(this.flowLayoutPanelFecha);
			this.flowLayoutPanelGrid.Controls.Add(this.flowLayoutPanelMulti);
			this.flowLayoutPanelGrid.Location = new System.Drawing.Point(0, 0);
			this.flowLayoutPanelGrid.Name = "flowLayoutPanelGrid";
			this.flowLayoutPanelGrid.Size = new System.Drawing.Size(1094, 474);
			this.flowLayoutPanelGrid.TabIndex = 6;
			// 
			// flowLayoutPanelNum
			// 
			this.flowLayoutPanelNum.AutoSize = true;
			this.flowLayoutPanelNum.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.flowLayoutPanelNum.Controls.Add(this.mnCampoNum1);
			this.flowLayoutPanelNum.Controls.Add(this.mnCampoNum2);
			this.flowLayoutPanelNum.Controls.Add(this.mnCampoNum3);
			this.flowLayoutPanelNum.Controls.Add(this.mnCampoNum4);
			this.flowLayoutPanelNum.Controls.Add(this.mnCampoNum5);
			this.flowLayoutPanelNum.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.flowLayoutPanelNum.Location = new System.Drawing.Point(3, 3);
			this.flowLayoutPanelNum.MinimumSize = new System.Drawing.Size(260, 0);
			this.flowLayoutPanelNum.Name = "flowLayoutPanelNum";
			this.flowLayoutPanelNum.Size = new System.Drawing.Size(266, 260);
			this.flowLayoutPanelNum.TabIndex = 54;
			// 
			// mnCampoNum1
			// 
			this.mnCampoNum1.AutoHideBorder = false;
			this.mnCampoNum1.BackColor = System.Drawing.SystemColors.Window;
			this.mnCampoNum1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
			this.mnCampoNum1.ColumnasQueOcupa = 0;
			this.mnCampoNum1.Dock = System.Windows.Forms.DockStyle.Top;
			this.mnCampoNum1.Etiqueta = "Campo Num 1";
			this.mnCampoNum1.FilasQueOcupa = 0;
			this.mnCampoNum1.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.mnCampoNum1.Location = new System.Drawing.Point(3, 3);
			this.mnCampoNum1.MaxLength = 255;
			this.mnCampoNum1.MinimumSize = new System.Drawing.Size(260, 45);
			this.mnCampoNum1.Name = "mnCampoNum1";
			this.mnCampoNum1.Size = new System.Drawing.Size(260, 46);
			this.mnCampoNum1.SoloLectura = false;
			this.mnCampoNum1.TabIndex = 1;
			this.mnCampoNum1.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Numero;
			this.mnCampoNum1.Valor = null;
			// 
			// mnCampoNum2
			// 
			this.mnCampoNum2.AutoHideBorder = false;
			this.mnCampoNum2.BackColor = System.Drawing.SystemColors.Window;
			this.mnCampoNum2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
			this.mnCampoNum2.ColumnasQueOcupa = 0;
			this.mnCampoNum2.Dock = System.Windows.Forms.DockStyle.Top;
			this.mnCampoNum2.Etiqueta = "Campo Num 2";
			this.mnCampoNum2.FilasQueOcupa = 0;
			this.mnCampoNum2.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.mnCampoNum2.Location = new System.Drawing.Point(3, 55);
			this.mnCampoNum2.MaxLength = 255;
			this.mnCampoNum2.MinimumSize = new System.Drawing.Size(260, 45);
			this.mnCampoNum2.Name = "mnCampoNum2";
			this.mnCampoNum2.Size = new System.Drawing.Size(260, 46);
			this.mnCampoNum2.SoloLectura = false;
			this.mnCampoNum2.TabIndex = 2;
			this.mnCampoNum2.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Numero;
			this.mnCampoNum2.Valor = null;
			// 
			// mnCampoNum3
			// 
			this.mnCampoNum3.AutoHideBorder = false;
			this.mnCampoNum3.BackColor = System.Drawing.SystemColors.Window;
			this.mnCampoNum3.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
			this.mnCampoNum3.ColumnasQueOcupa = 0;
			this.mnCampoNum3.Dock = System.Windows.Forms.DockStyle.Top;
			this.mnCampoNum3.Etiqueta = "Campo Num 3";
			this.mnCampoNum3.FilasQueOcupa = 0;
			this.mnCampoNum3.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.mnCampoNum3.Location = new System.Drawing.Point(3, 107);
			this.mnCampoNum3.MaxLength = 255;
			this.mnCampoNum3.MinimumSize = new System.Drawing.Size(260, 45);
			this.mnCampoNum3.Name = "mnCampoNum3";
			this.mnCampoNum3.Size = new System.Drawing.Size(260, 46);
			this.mnCampoNum3.SoloLectura = false;
			this.mnCampoNum3.TabIndex = 3;
			this.mnCampoNum3.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Numero;
			this.mnCampoNum3.Valor = null;
			// 
			// mnCampoNum4
			// 
			this.mnCampoNum4.AutoHideBorder = false;
			this.mnCampoNum4.BackColor = System.Drawing.SystemColors.Window;
			this.mnCampoNum4.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
			this.mnCampoNum4.ColumnasQueOcupa = 0;
			this.mnCampoNum4.Dock = System.Windows.Forms.DockStyle.Top;
			this.mnCampoNum4.Etiqueta = "Campo Num 4";
			this.mnCampoNum4.FilasQueOcupa = 0;
			this.mnCampoNum4.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.mnCampoNum4.Location = new System.Drawing.Point(3, 159);
			this.mnCampoNum4.MaxLength = 255;
			this.mnCampoNum4.MinimumSize = new System.Drawing.Size(260, 45);
			this.mnCampoNum4.Name = "mnCampoNum4";
			this.mnCampoNum4.Size = new System.Drawing.Size(260, 46);
			this.mnCampoNum4.SoloLectura = false;
			this.mnCampoNum4.TabIndex = 4;
			this.mnCampoNum4.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Numero;
			this.mnCampoNum4.Valor = null;
			// 
			// mnCampoNum5
			// 
			this.mnCampoNum5.AutoHideBorder = false;
			this.mnCampoNum5.BackColor = System.Drawing.SystemColors.Window;
			this.mnCampoNum5.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
			this.mnCampoNum5.ColumnasQueOcupa = 0;
			this.mnCampoNum5.Dock = System.Windows.Forms.DockStyle.Top;
			this.mnCampoNum5.Etiqueta = "Campo Num 5";
			this.mnCampoNum5.FilasQueOcupa = 0;
			this.mnCampoNum5.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.mnCampoNum5.Location = new System.Drawing.Point(3, 211);
			this.mnCampoNum5.MaxLength = 255;
			this.mnCampoNum5.MinimumSize = new System.Drawing.Size(260, 45);
			this.mnCampoNum5.Name = "mnCampoNum5";
			this.mnCampoNum5.Size = new System.Drawing.Size(260, 46);
			this.mnCampoNum5.SoloLectura = false;
			this.mnCampoNum5.TabIndex = 5;
			this.mnCampoNum5.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Numero;
			this.mnCampoNum5.Valor = null;
			// 
			// flowLayoutPanelTxt
			// 
			this.flowLayoutPanelTxt.AutoSize = true;
			this.flowLayoutPanelTxt.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.flowLayoutPanelTxt.Controls.Add(this.mnCampoTxt1);
			this.flowLayoutPanelTxt.Controls.Add(this.mnCampoTxt2);
			this.flowLayoutPanelTxt.Controls.Add(this.mnCampoTxt3);
			this.flowLayoutPanelTxt.Controls.Add(this.mnCampoTxt4);
			this.flowLayoutPanelTxt.Controls.Add(this.mnCampoTxt5);
			this.flowLayoutPanelTxt.Controls.Add(this.mnCampoTxt6);
			this.flowLayoutPanelTxt.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.flowLayoutPanelTxt.Location = new System.Drawing.Point(275, 3);
			this.flowLayoutPanelTxt.MinimumSize = new System.Drawing.Size(260, 0);
			this.flowLayoutPanelTxt.Name = "flowLayoutPanelTxt";
			this.flowLayoutPanelTxt.Size = new System.Drawing.Size(266, 312);
			this.flowLayoutPanelTxt.TabIndex = 58;
			// 
			// mnCampoTxt1
			// 
			this.mnCampoTxt1.AutoHideBorder = false;
			this.mnCampoTxt1.BackColor = System.Drawing.SystemColors.Window;
			this.mnCampoTxt1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
			this.mnCampoTxt1.ColumnasQueOcupa = 0;
			this.mnCampoTxt1.Dock = System.Windows.Forms.DockStyle.Top;
			this.mnCampoTxt1.Etiqueta = "Campo Texto 1";
			this.mnCampoTxt1.FilasQueOcupa = 0;
			this.mnCampoTxt1.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.mnCampoTxt1.Location = new System.Drawing.Point(3, 3);
			this.mnCampoTxt1.MaxLength = 255;
			this.mnCampoTxt1.MinimumSize = new System.Drawing.Size(260, 45);
			this.mnCampoTxt1.Name = "mnCampoTxt1";
			this.mnCampoTxt1.Size = new System.Drawing.Size(260, 46);
			this.mnCampoTxt1.SoloLectura = false;
			this.mnCampoTxt1.TabIndex = 5;
			this.mnCampoTxt1.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
			this.mnCampoTxt1.Valor = "";
			// 
			// mnCampoTxt2
			// 
			this.mnCampoTxt2.AutoHideBorder = false;
			this.mnCampoTxt2.BackColor = System.Drawing.SystemColors.Window;
			this.mnCampoTxt2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
			this.mnCampoTxt2.ColumnasQueOcupa = 0;
			this.mnCampoTxt2.Dock = System.Windows.Forms.DockStyle.Top;
			this.mnCampoTxt2.Etiqueta = "Campo Texto 2";
			this.mnCampoTxt2.FilasQueOcupa = 0;
			this.mnCampoTxt2.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.mnCampoTxt2.Location = new System.Drawing.Point(3, 55);
			this.mnCampoTxt2.MaxLength = 255;
			this.mnCampoTxt2.MinimumSize = new System.Drawing.Size(260, 45);
			this.mnCampoTxt2.Name = "mnCampoTxt2";
			this.mnCampoTxt2.Size = new System.Drawing.Size(260, 46);
			this.mnCampoTxt2.SoloLectura = false;
			this.mnCampoTxt2.TabIndex = 6;
			this.mnCampoTxt2.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
			this.mnCampoTxt2.Valor = "";
			// 
			// mnCampoTxt3
			// 
			this.mnCampoTxt3.AutoHideBorder = false;
			this.mnCampoTxt3.BackColor = System.Drawing.SystemColors.Window;
			this.mnCampoTxt3.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
			this.mnCampoTxt3.ColumnasQueOcupa = 0;
			this.mnCampoTxt3.Dock = System.Windows.Forms.DockStyle.Top;
			this.mnCampoTxt3.Etiqueta = "Campo Texto 3";
			this.mnCampoTxt3.FilasQueOcupa = 0;
			this.mnCampoTxt3.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.mnCampoTxt3.Location = new System.Drawing.Point(3, 107);
			this.mnCampoTxt3.MaxLength = 255;
			this.mnCampoTxt3.MinimumSize = new System.Drawing.Size(260, 45);
			this.mnCampoTxt3.Name = "mnCampoTxt3";
			this.mnCampoTxt3.Size = new System.Drawing.Size(260, 46);
			this.mnCampoTxt3.SoloLectura = false;
			this.mnCampoTxt3.TabIndex = 7;
			this.mnCampoTxt3.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
			this.mnCampoTxt3.Valor = "";
			// 
			// mnCampoTxt4
			// 
			this.mnCampoTxt4.AutoHideBorder = false;
			this.mnCampoTxt4.BackColor = System.Drawing.SystemColors.Window;
			this.mnCampoTxt4.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
			this.mnCampoTxt4.ColumnasQueOcupa = 0;
			this.mnCampoTxt4.Dock = System.Windows.Forms.DockStyle.Top;
			this.mnCampoTxt4.Etiqueta = "Campo Texto 4";
			this.mnCampoTxt4.FilasQueOcupa = 0;
			this.mnCampoTxt4.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.mnCampoTxt4.Location = new System.Drawing.Point(3, 159);
			this.mnCampoTxt4.MaxLength = 255;
			this.mnCampoTxt4.MinimumSize = new System.Drawing.Size(260, 45);
			this.mnCampoTxt4.Name = "mnCampoTxt4";
			this.mnCampoTxt4.Size = new System.Drawing.Size(260, 46);
			this.mnCampoTxt4.SoloLectura = false;
			this.mnCampoTxt4.TabIndex = 8;
			this.mnCampoTxt4.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
			this.mnCampoTxt4.Valor = "";
			// 
			// mnCampoTxt5
			// 
			this.mnCampoTxt5.AutoHideBorder = false;
			this.mnCampoTxt5.BackColor = System.Drawing.SystemColors.Window;
			this.mnCampoTxt5.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
			this.mnCampoTxt5.ColumnasQueOcupa = 0;
			this.mnCampoTxt5.Dock = System.Windows.Forms.DockStyle.Top;
			this.mnCampoTxt5.Etiqueta = "Campo Texto 5";
			this.mnCampoTxt5.FilasQueOcupa = 0;
			this.mnCampoTxt5.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.mnCampoTxt5.Location = new System.Drawing.Point(3, 211);
			this.mnCampoTxt5.MaxLength = 255;
			this.mnCampoTxt5.MinimumSize = new System.Drawing.Size(260, 45);
			this.mnCampoTxt5.Name = "mnCampoTxt5";
			this.mnCampoTxt5.Size = new System.Drawing.Size(260, 46);
			this.mnCampoTxt5.SoloLectura = false;
			this.mnCampoTxt5.TabIndex = 9;
			this.mnCampoTxt5.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
			this.mnCampoTxt5.Valor = "";
			// 
			// mnCampoTxt6
			// 
			this.mnCampoTxt6.AutoHideBorder = false;
			this.mnCampoTxt6.BackColor = System.Drawing.SystemColors.Window;
			this.mnCampoTxt6.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
			this.mnCampoTxt6.ColumnasQueOcupa = 0;
			this.mnCampoTxt6.Dock = System.Windows.Forms.DockStyle.Top;
			this.mnCampoTxt6.Etiqueta = "Campo Texto 6";
			this.mnCampoTxt6.FilasQueOcupa = 0;
			this.mnCampoTxt6.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.mnCampoTxt6.Location = new System.Drawing.Point(3, 263);
			this.mnCampoTxt6.MaxLength = 255;
			this.mnCampoTxt6.MinimumSize = new System.Drawing.Size(260, 45);
			this.mnCampoTxt6.Name = "mnCampoTxt6";
			this.mnCampoTxt6.Size = new System.Drawing.Size(260, 46);
			this.mnCampoTxt6.SoloLectura = false;
			this.mnCampoTxt6.TabIndex = 10;
			this.mnCampoTxt6.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
			this.mnCampoTxt6.Valor = "";
			// 
			// flowLayoutPanelCombo
			// 
			this.flowLayoutPanelCombo.AutoSize = true;
			this.flowLayoutPanelCombo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.flowLayoutPanelCombo.Controls.Add(this.mnCampoCombo1);
			this.flowLayoutPanelCombo.Controls.Add(this.mnCampoCombo2);
			this.flowLayoutPanelCombo.Controls.Add(this.mnCampoCombo3);
			this.flowLayoutPanelCombo.Controls.Add(this.mnCampoCombo4);
			this.flowLayoutPanelCombo.Controls.Add(this.mnCampoCombo5);
			this.flowLayoutPanelCombo.Controls.Add(this.mnCampoCombo6);
			this.flowLayoutPanelCombo.Controls.Add(this.mnCampoCombo7);
			this.flowLayoutPanelCombo.Controls.Add(this.mnCampoCombo8);
			this.flowLayoutPanelCombo.Controls.Add(this.mnCampoCombo9);
			this.flowLayoutPanelCombo.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.flowLayoutPanelCombo.Location = new System.Drawing.Point(547, 3);
			this.flowLayoutPanelCombo.Name = "flowLayoutPanelCombo";
			this.flowLayoutPanelCombo.Size = new System.Drawing.Size(266, 468);
			this.flowLayoutPanelCombo.TabIndex = 55;
			// 
			// mnCampoCombo1
			// 
			this.mnCampoCombo1.AutoHideBorder = false;
			this.mnCampoCombo1.BackColor = System.Drawing.SystemColors.Window;
			this.mnCampoCombo1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
			this.mnCampoCombo1.ColumnasQueOcupa = 0;
			this.mnCampoCombo1.Dock = System.Windows.Forms.DockStyle.Top;
			this.mnCampoCombo1.Etiqueta = "Campo Combo 1";
			this.mnCampoCombo1.FilasQueOcupa = 0;
			this.mnCampoCombo1.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.mnCampoCombo1.Location = new System.Drawing.Point(3, 3);
			this.mnCampoCombo1.MaxLength = 255;
			this.mnCampoCombo1.MinimumSize = new System.Drawing.Size(260, 45);
			this.mnCampoCombo1.Name = "mnCampoCombo1";
			this.mnCampoCombo1.Size = new System.Drawing.Size(260, 46);
			this.mnCampoCombo1.SoloLectura = false;
			this.mnCampoCombo1.TabIndex = 18;
			this.mnCampoCombo1.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
			this.mnCampoCombo1.Valor = "";
			// 
			// mnCampoCombo2
			// 
			this.mnCampoCombo2.AutoHideBorder = false;
			this.mnCampoCombo2.BackColor = System.Drawing.SystemColors.Window;
			this.mnCampoCombo2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
			this.mnCampoCombo2.ColumnasQueOcupa = 0;
			this.mnCampoCombo2.Dock = System.Windows.Forms.DockStyle.Top;
			this.mnCampoCombo2.Etiqueta = "Campo Combo 2";
			this.mnCampoCombo2.FilasQueOcupa = 0;
			this.mnCampoCombo2.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.mnCampoCombo2.Location = new System.Drawing.Point(3, 55);
			this.mnCampoCombo2.MaxLength = 255;
			this.mnCampoCombo2.MinimumSize = new System.Drawing.Size(260, 45);
			this.mnCampoCombo2.Name = "mnCampoCombo2";
			this.mnCampoCombo2.Size = new System.Drawing.Size(260, 46);
			this.mnCampoCombo2.SoloLectura = false;
			this.mnCampoCombo2.TabIndex = 20;
			this.mnCampoCombo2.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
			this.mnCampoCombo2.Valor = "";
			// 
			// mnCampoCombo3
			// 
			this.mnCampoCombo3.AutoHideBorder = false;
			this.mnCampoCombo3.BackColor = System.Drawing.SystemColors.Window;
			this.mnCampoCombo3.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
			this.mnCampoCombo3.ColumnasQueOcupa = 0;
			this.mnCampoCombo3.Dock = System.Windows.Forms.DockStyle.Top;
			this.mnCampoCombo3.Etiqueta = "Campo Combo 3";
			this.mnCampoCombo3.FilasQueOcupa = 0;
			this.mnCampoCombo3.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.mnCampoCombo3.Location = new System.Drawing.Point(3, 107);
			this.mnCampoCombo3.MaxLength = 255;
			this.mnCampoCombo3.MinimumSize = new System.Drawing.Size(260, 45);
			this.mnCampoCombo3.Name = "mnCampoCombo3";
			this.mnCampoCombo3.Size = new System.Drawing.Size(260, 46);
			this.mnCampoCombo3.SoloLectura = false;
			this.mnCampoCombo3.TabIndex = 21;
			this.mnCampoCombo3.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
			this.mnCampoCombo3.Valor = "";
			// 
			// mnCampoCombo4
			// 
			this.mnCampoCombo4.AutoHideBorder = false;
			this.mnCampoCombo4.BackColor = System.Drawing.SystemColors.Window;
			this.mnCampoCombo4.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
			this.mnCampoCombo4.ColumnasQueOcupa = 0;
			this.mnCampoCombo4.Dock = System.Windows.Forms.DockStyle.Top;
			this.mnCampoCombo4.Etiqueta = "Campo Combo 4";
			this.mnCampoCombo4.FilasQueOcupa = 0;
			this.mnCampoCombo4.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.mnCampoCombo4.Location = new System.Drawing.Point(3, 159);
			this.mnCampoCombo4.MaxLength = 255;
			this.mnCampoCombo4.MinimumSize = new System.Drawing.Size(260, 45);
			this.mnCampoCombo4.Name = "mnCampoCombo4";
			this.mnCampoCombo4.Size = new System.Drawing.Size(260, 46);
			this.mnCampoCombo4.SoloLectura = false;
			this.mnCampoCombo4.TabIndex = 22;
			this.mnCampoCombo4.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
			this.mnCampoCombo4.Valor = "";
			// 
			// mnCampoCombo5
			// 
			this.mnCampoCombo5.AutoHideBorder = false;
			this.mnCampoCombo5.BackColor = System.Drawing.SystemColors.Window;
			this.mnCampoCombo5.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
			this.mnCampoCombo5.ColumnasQueOcupa = 0;
			this.mnCampoCombo5.Dock = System.Windows.Forms.DockStyle.Top;
			this.mnCampoCombo5.Etiqueta = "Campo Combo 5";
			this.mnCampoCombo5.FilasQueOcupa = 0;
			this.mnCampoCombo5.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.mnCampoCombo5.Location = new System.Drawing.Point(3, 211);
			this.mnCampoCombo5.MaxLength = 255;
			this.mnCampoCombo5.MinimumSize = new System.Drawing.Size(260, 45);
			this.mnCampoCombo5.Name = "mnCampoCombo5";
			this.mnCampoCombo5.Size = new System.Drawing.Size(260, 46);
			this.mnCampoCombo5.SoloLectura = false;
			this.mnCampoCombo5.TabIndex = 23;
			this.mnCampoCombo5.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
			this.mnCampoCombo5.Valor = "";
			// 
			// mnCampoCombo6
			// 
			this.mnCampoCombo6.AutoHideBorder = false;
			this.mnCampoCombo6.BackColor = System.Drawing.SystemColors.Window;
			this.mnCampoCombo6.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
			this.mnCampoCombo6.ColumnasQueOcupa = 0;
			this.mnCampoCombo6.Dock = System.Windows.Forms.DockStyle.Top;
			this.mnCampoCombo6.Etiqueta = "Campo Combo 6";
			this.mnCampoCombo6.FilasQueOcupa = 0;
			this.mnCampoCombo6.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.mnCampoCombo6.Location = new System.Drawing.Point(3, 263);
			this.mnCampoCombo6.MaxLength = 255;
			this.mnCampoCombo6.MinimumSize = new System.Drawing.Size(260, 45);
			this.mnCampoCombo6.Name = "mnCampoCombo6";
			this.mnCampoCombo6.Size = new System.Drawing.Size(260, 46);
			this.mnCampoCombo6.SoloLectura = false;
			this.mnCampoCombo6.TabIndex = 24;
			this.mnCampoCombo6.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
			this.mnCampoCombo6.Valor = "";
			// 
			// mnCampoCombo7
			// 
			this.mnCampoCombo7.AutoHideBorder = false;
			this.mnCampoCombo7.BackColor = System.Drawing.SystemColors.Window;
			this.mnCampoCombo7.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
			this.mnCampoCombo7.ColumnasQueOcupa = 0;
			this.mnCampoCombo7.Dock = System.Windows.Forms.DockStyle.Top;
			this.mnCampoCombo7.Etiqueta = "Campo Combo 7";
			this.mnCampoCombo7.FilasQueOcupa = 0;
			this.mnCampoCombo7.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.mnCampoCombo7.Location = new System.Drawing.Point(3, 315);
			this.mnCampoCombo7.MaxLength = 255;
			this.mnCampoCombo7.MinimumSize = new System.Drawing.Size(260, 45);
			this.mnCampoCombo7.Name = "mnCampoCombo7";
			this.mnCampoCombo7.Size = new System.Drawing.Size(260, 46);
			this.mnCampoCombo7.SoloLectura = false;
			this.mnCampoCombo7.TabIndex = 25;
			this.mnCampoCombo7.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
			this.mnCampoCombo7.Valor = "";
			// 
			// mnCampoCombo8
			// 
			this.mnCampoCombo8.AutoHideBorder = false;
			this.mnCampoCombo8.BackColor = System.Drawing.SystemColors.Window;
			this.mnCampoCombo8.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
			this.mnCampoCombo8.ColumnasQueOcupa = 0;
			this.mnCampoCombo8.Dock = System.Windows.Forms.DockStyle.Top;
			this.mnCampoCombo8.Etiqueta = "Campo Combo 8";
			this.mnCampoCombo8.FilasQueOcupa = 0;
			this.mnCampoCombo8.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.mnCampoCombo8.Location = new System.Drawing.Point(3, 367);
			this.mnCampoCombo8.MaxLength = 255;
			this.mnCampoCombo8.MinimumSize = new System.Drawing.Size(260, 45);
			this.mnCampoCombo8.Name = "mnCampoCombo8";
			this.mnCampoCombo8.Size = new System.Drawing.Size(260, 46);
			this.mnCampoCombo8.SoloLectura = false;
			this.mnCampoCombo8.TabIndex = 26;
			this.mnCampoCombo8.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
			this.mnCampoCombo8.Valor = "";
			// 
			// mnCampoCombo9
			// 
			this.mnCampoCombo9.AutoHideBorder = false;
			this.mnCampoCombo9.BackColor = System.Drawing.SystemColors.Window;
			this.mnCampoCombo9.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
			this.mnCampoCombo9.ColumnasQueOcupa = 0;
			this.mnCampoCombo9.Dock = System.Windows.Forms.DockStyle.Top;
			this.mnCampoCombo9.Etiqueta = "Campo Combo 9";
			this.mnCampoCombo9.FilasQueOcupa = 0;
			this.mnCampoCombo9.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.mnCampoCombo9.Location = new System.Drawing.Point(3, 419);
			this.mnCampoCombo9.MaxLength = 255;
			this.mnCampoCombo9.MinimumSize = new System.Drawing.Size(260, 45);
			this.mnCampoCombo9.Name = "mnCampoCombo9";
			this.mnCampoCombo9.Size = new System.Drawing.Size(260, 46);
			this.mnCampoCombo9.SoloLectura = false;
			this.mnCampoCombo9.TabIndex = 27;
			this.mnCampoCombo9.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
			this.mnCampoCombo9.Valor = "";
			// 
			// flowLayoutPanelFecha
			// 
			this.flowLayoutPanelFecha.AutoSize = true;
			this.flowLayoutPanelFecha.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.flowLayoutPanelFecha.Controls.Add(this.mnCampoFecha1);
			this.flowLayoutPanelFecha.Controls.Add(this.mnCampoFecha2);
			this.flowLayoutPanelFecha.Controls.Add(this.mnCampoFecha3);
			this.flowLayoutPanelFecha.Controls.Add(this.mnCampoFecha4);
			this.flowLayoutPanelFecha.Controls.Add(this.mnCampoFecha5);
			this.flowLayoutPanelFecha.Controls.Add(this.mnCampoFecha6);
			this.flowLayoutPanelFecha.Controls.Add(this.mnCampoFecha7);
			this.flowLayoutPanelFecha.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.flowLayoutPanelFecha.Location = new System.Drawing.Point(819, 3);
			this.flowLayoutPanelFecha.Name = "flowLayoutPanelFecha";
			this.flowLayoutPanelFecha.Size = new System.Drawing.Size(266, 364);
			this.flowLayoutPanelFecha.TabIndex = 56;
			// 
			// mnCampoFecha1
			// 
			this.mnCampoFecha1.AutoHideBorder = false;
			this.mnCampoFecha1.BackColor = System.Drawing.SystemColors.Window;
			this.mnCampoFecha1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
			this.mnCampoFecha1.ColumnasQueOcupa = 0;
			this.mnCampoFecha1.Dock = System.Windows.Forms.DockStyle.Top;
			this.mnCampoFecha1.Etiqueta = "Campo Fecha 1";
			this.mnCampoFecha1.FilasQueOcupa = 0;
			this.mnCampoFecha1.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.mnCampoFecha1.Location = new System.Drawing.Point(3, 3);
			this.mnCampoFecha1.MaxLength = 255;
			this.mnCampoFecha1.MinimumSize = new System.Drawing.Size(260, 45);
			this.mnCampoFecha1.Name = "mnCampoFecha1";
			this.mnCampoFecha1.Size = new System.Drawing.Size(260, 46);
			this.mnCampoFecha1.SoloLectura = false;
			this.mnCampoFecha1.TabIndex = 19;
			this.mnCampoFecha1.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
			this.mnCampoFecha1.Valor = null;
			// 
			// mnCampoFecha2
			// 
			this.mnCampoFecha2.AutoHideBorder = false;
			this.mnCampoFecha2.BackColor = System.Drawing.SystemColors.Window;
			this.mnCampoFecha2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
			this.mnCampoFecha2.ColumnasQueOcupa = 0;
			this.mnCampoFecha2.Dock = System.Windows.Forms.DockStyle.Top;
			this.mnCampoFecha2.Etiqueta = "Campo Fecha 2";
			this.mnCampoFecha2.FilasQueOcupa = 0;
			this.mnCampoFecha2.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.mnCampoFecha2.Location = new System.Drawing.Point(3, 55);
			this.mnCampoFecha2.MaxLength = 255;
			this.mnCampoFecha2.MinimumSize = new System.Drawing.Size(260, 45);
			this.mnCampoFecha2.Name = "mnCampoFecha2";
			this.mnCampoFecha2.Size = new System.Drawing.Size(260, 46);
			this.mnCampoFecha2.SoloLectura = false;
			this.mnCampoFecha2.TabIndex = 20;
			this.mnCampoFecha2.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
			this.mnCampoFecha2.Valor = null;
			// 
			// mnCampoFecha3
			// 
			this.mnCampoFecha3.AutoHideBorder = false;
			this.mnCampoFecha3.BackColor = System.Drawing.SystemColors.Window;
			this.mnCampoFecha3.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
			this.mnCampoFecha3.ColumnasQueOcupa = 0;
			this.mnCampoFecha3.Dock = System.Windows.Forms.DockStyle.Top;
			this.mnCampoFecha3.Etiqueta = "Campo Fecha 3";
			this.mnCampoFecha3.FilasQueOcupa = 0;
			this.mnCampoFecha3.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.mnCampoFecha3.Location = new System.Drawing.Point(3, 107);
			this.mnCampoFecha3.MaxLength = 255;
			this.mnCampoFecha3.MinimumSize = new System.Drawing.Size(260, 45);
			this.mnCampoFecha3.Name = "mnCampoFecha3";
			this.mnCampoFecha3.Size = new System.Drawing.Size(260, 46);
			this.mnCampoFecha3.SoloLectura = false;
			this.mnCampoFecha3.TabIndex = 21;
			this.mnCampoFecha3.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
			this.mnCampoFecha3.Valor = null;
			// 
			// mnCampoFecha4
			// 
			this.mnCampoFecha4.AutoHideBorder = false;
			this.mnCampoFecha4.BackColor = System.Drawing.SystemColors.Window;
			this.mnCampoFecha4.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
			this.mnCampoFecha4.ColumnasQueOcupa = 0;
			this.mnCampoFecha4.Dock = System.Windows.Forms.DockStyle.Top;
			this.mnCampoFecha4.Etiqueta = "Campo Fecha 4";
			this.mnCampoFecha4.FilasQueOcupa = 0;
			this.mnCampoFecha4.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.mnCampoFecha4.Location = new System.Drawing.Point(3, 159);
			this.mnCampoFecha4.MaxLength = 255;
			this.mnCampoFecha4.MinimumSize = new System.Drawing.Size(260, 45);
			this.mnCampoFecha4.Name = "mnCampoFecha4";
			this.mnCampoFecha4.Size = new System.Drawing.Size(260, 46);
			this.mnCampoFecha4.SoloLectura = false;
			this.mnCampoFecha4.TabIndex = 22;
			this.mnCampoFecha4.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
			this.mnCampoFecha4.Valor = null;
			// 
			// mnCampoFecha5
			// 
			this.mnCampoFecha5.AutoHideBorder = false;
			this.mnCampoFecha5.BackColor = System.Drawing.SystemColors.Window;
			this.mnCampoFecha5.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
			this.mnCampoFecha5.ColumnasQueOcupa = 0;
			this.mnCampoFecha5.Dock = System.Windows.Forms.DockStyle.Top;
			this.mnCampoFecha5.Etiqueta = "Campo Fecha 5";
			this.mnCampoFecha5.FilasQueOcupa = 0;
			this.mnCampoFecha5.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.mnCampoFecha5.Location = new System.Drawing.Point(3, 211);
			this.mnCampoFecha5.MaxLength = 255;
			this.mnCampoFecha5.MinimumSize = new System.Drawing.Size(260, 45);
			this.mnCampoFecha5.Name = "mnCampoFecha5";
			this.mnCampoFecha5.Size = new System.Drawing.Size(260, 46);
			this.mnCampoFecha5.SoloLectura = false;
			this.mnCampoFecha5.TabIndex = 23;
			this.mnCampoFecha5.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
			this.mnCampoFecha5.Valor = null;
			// 
			// mnCampoFecha6
			// 
			this.mnCampoFecha6.AutoHideBorder = false;
			this.mnCampoFecha6.BackColor = System.Drawing.SystemColors.Window;
			this.mnCampoFecha6.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
			this.mnCampoFecha6.ColumnasQueOcupa = 0;
			this.mnCampoFecha6.Dock = System.Windows.Forms.DockStyle.Top;
			this.mnCampoFecha6.Etiqueta = "Campo Fecha 6";
			this.mnCampoFecha6.FilasQueOcupa = 0;
			this.mnCampoFecha6.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.mnCampoFecha6.Location = new System.Drawing.Point(3, 263);
			this.mnCampoFecha6.MaxLength = 255;
			this.mnCampoFecha6.MinimumSize = new System.Drawing.Size(260, 45);
			this.mnCampoFecha6.Name = "mnCampoFecha6";
			this.mnCampoFecha6.Size = new System.Drawing.Size(260, 46);
			this.mnCampoFecha6.SoloLectura = false;
			this.mnCampoFecha6.TabIndex = 24;
			this.mnCampoFecha6.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
			this.mnCampoFecha6.Valor = null;
			// 
			// mnCampoFecha7
			// 
			this.mnCampoFecha7.AutoHideBorder = false;
			this.mnCampoFecha7.BackColor = System.Drawing.SystemColors.Window;
			this.mnCampoFecha7.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
			this.mnCampoFecha7.ColumnasQueOcupa = 0;
			this.mnCampoFecha7.Dock = System.Windows.Forms.DockStyle.Top;
			this.mnCampoFecha7.Etiqueta = "Campo Fecha 7";
			this.mnCampoFecha7.FilasQueOcupa = 0;
			this.mnCampoFecha7.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.mnCampoFecha7.Location = new System.Drawing.Point(3, 315);
			this.mnCampoFecha7.MaxLength = 255;
			this.mnCampoFecha7.MinimumSize = new System.Drawing.Size(260, 45);
			this.mnCampoFecha7.Name = "mnCampoFecha7";
			this.mnCampoFecha7.Size = new System.Drawing.Size(260, 46);
			this.mnCampoFecha7.SoloLectura = false;
			this.mnCampoFecha7.TabIndex = 25;
			this.mnCampoFecha7.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
			this.mnCampoFecha7.Valor = null;
			// 
			// flowLayoutPanelMulti
			// 
			this.flowLayoutPanelMulti.AutoSize = true;
			this.flowLayoutPanelMulti.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.flowLayoutPanelMulti.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.flowLayoutPanelMulti.Location = new System.Drawing.Point(1091, 3);
			this.flowLayoutPanelMulti.Name = "flowLayoutPanelMulti";
			this.flowLayoutPanelMulti.Size = new System.Drawing.Size(0, 0);
			this.flowLayoutPanelMulti.TabIndex = 57;
			// 
			// pnlPestañaOtrosDatosOportunidades
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panelScroll);
			this.Name = "pnlPestañaOtrosDatosOportunidades";
			this.Size = new System.Drawing.Size(784, 207);
			this.Load += new System.EventHandler(this.pnlPestañaOtrosDatosOportunidades_Load);
			this.panelScroll.ResumeLayout(false);
			this.panelScroll.PerformLayout();
			this.flowLayoutPanelGrid2.ResumeLayout(false);
			this.flowLayoutPanelGrid2.PerformLayout();
			this.flowLayoutPanelTxtLargo.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.btnSeleccionCampoLargo)).EndInit();
			this.flowLayoutPanelGrid.ResumeLayout(false);
			this.flowLayoutPanelGrid.PerformLayout();
			this.flowLayoutPanelNum.ResumeLayout(false);
			this.flowLayoutPanelTxt.ResumeLayout(false);
			this.flowLayoutPanelCombo.ResumeLayout(false);
			this.flowLayoutPanelFecha.ResumeLayout(false);
			this.ResumeLayout(false);
		}
    }
}
