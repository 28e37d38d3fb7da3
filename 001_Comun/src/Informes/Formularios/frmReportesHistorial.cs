/*
 * Shows a modal dialog where the user picks one report layout, the notes columns to include and a
 * margin option, then builds the matching XtraReport when Aceptar is pressed. On Load it reads the
 * company configuration to hide options, and it fills a name-to-user map that the time report
 * later uses. The chosen report, the margin choice and the landscape flag are exposed through
 * Reporte, Margen and EsHorizontal. The rows passed to the constructor feed most of the reports.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraReports.UI;
using Modelo.Contexto;
using Modelo.Entidades;
using Modelo.Factorias;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Comun.Informes.Formularios
{
	using static Modelo.Factorias.Servicios;
	public class frmReportesHistorial : Form
	{
		/// <summary>
		/// Rows supplied by the creator of the dialog; the aseguradoras report gets a copy of their
		/// default view instead of the table itself.
		/// </summary>
		private DataTable tabla;

		/// <summary>
		/// Maps each user name shown in comboTR to its icodsubusu; built only on Load when the time
		/// report is enabled, and the first user with a given name wins.
		/// </summary>
		private Dictionary<string, int> dicUsuarios;

		/// <summary>
		/// Stays null until Aceptar builds a report.
		/// </summary>
		private XtraReport listado = null;

		/// <summary>
		/// These context properties read AppContext on every access instead of caching a value.
		/// </summary>
		private ContextoUsu contexto => Comun.AppContext.AppContext.ContextoUsu;

		private string Instancia => Comun.AppContext.AppContext.instancia;

		private int NumEmpresa => Comun.AppContext.AppContext.numEmpresa;

		private int Codusu => Comun.AppContext.AppContext.Codusu;

		private Modelo.Entidades.Operador Operador => Comun.AppContext.AppContext.operador;

		private readonly int _idGestor;

		private readonly int _idGrupoActual;

		private readonly int _idConsultaActual;

		private readonly bool _esAgenda;

		/// <summary>
		/// Defaults to today at midnight; only the time report uses it.
		/// </summary>
		private DateTime _fechaInicial = DateTime.Today;

		private bool _eshorizontal = false;

		private IContainer components = null;

		private RadioButton rbnListado1;

		private RadioButton rbnListado2;

		private RadioButton rbnListado3;

		private Panel panel3;

		private Label label3;

		private Panel panel1;

		private Panel panel2;

		private Panel panel4;

		private Label label4;

		private Panel panel5;

		private SimpleButton btnAceptar;

		private SimpleButton simpleButton1;

		private CheckEdit chkNotas1;

		private CheckEdit chkNotas2;

		private CheckEdit chkNotas6;

		private CheckEdit chkNotas5;

		private CheckEdit chkNotas4;

		private CheckEdit chkNotas3;

		private Panel panel6;

		private RadioGroup radioGroupOpciones;

		private Panel panel7;

		private Label label1;

		private ComboBoxEdit cbxCampoAgrupacion;

		private ComboBoxEdit comboTR;

		private RadioButton rbnListadoTR;

		private RadioButton rbnListado4;

		private RadioButton rbAgenda;

		private RadioButton rbListadoActuAgrupaAseg;

		public XtraReport Reporte => listado;

		/// <summary>
		/// True only when the second item, "Ajustar Márgenes", is selected; no selection (-1) gives
		/// false.
		/// </summary>
		public bool Margen => radioGroupOpciones.SelectedIndex == 1;

		public DateTime FechaInicial
		{
			get
			{
				return _fechaInicial;
			}
			set
			{
				// Keeps only the date, so 14:30 on a given day becomes midnight of that same day.
				_fechaInicial = new DateTime(value.Year, value.Month, value.Day);
			}
		}

		public bool EsHorizontal
		{
			get
			{
				return _eshorizontal;
			}
			set
			{
				_eshorizontal = value;
			}
		}

		/// <summary>
		/// Only stores the arguments; configuration and users are loaded in the Load handler.
		/// </summary>
		public frmReportesHistorial(DataTable tabla, int idGestor, int idGrupoActual, int idConsultaActual, bool esAgenda)
		{
			InitializeComponent();
			this.tabla = tabla;
			_idGestor = idGestor;
			_idGrupoActual = idGrupoActual;
			_idConsultaActual = idConsultaActual;
			_esAgenda = esAgenda;
		}

		private void btnAceptar_Click(object sender, EventArgs e)
		{
			// Collects the numbers (1 to 6) of the ticked notes checkboxes, in ascending order.
			List<int> list = new List<int>();
			if (chkNotas1.Checked)
			{
				list.Add(1);
			}
			if (chkNotas2.Checked)
			{
				list.Add(2);
			}
			if (chkNotas3.Checked)
			{
				list.Add(3);
			}
			if (chkNotas4.Checked)
			{
				list.Add(4);
			}
			if (chkNotas5.Checked)
			{
				list.Add(5);
			}
			if (chkNotas6.Checked)
			{
				list.Add(6);
			}
			// All the radio buttons sit in panel1 and form one group, so at most one of these
			// branches builds a report.
			if (rbnListado1.Checked)
			{
				listado = new Modelo.Gestor.ListadoHistorial(contexto, tabla, list, _idGestor, _idGrupoActual, _idConsultaActual, Codusu, _esAgenda);
			}
			if (rbnListado2.Checked)
			{
				// The index follows the combo items in order, so "Usuario" maps to nomsubusu and
				// "Fecha de Actuación" to dfechaact; with no selection (-1), nomsubusu is kept.
				int selectedIndex = cbxCampoAgrupacion.SelectedIndex;
				string campoAgrupacion = "nomsubusu";
				switch (selectedIndex)
				{
				case 0:
					campoAgrupacion = "nomsubusu";
					break;
				case 1:
					campoAgrupacion = "snombrecli";
					break;
				case 2:
					campoAgrupacion = "tipoasunto";
					break;
				case 3:
					campoAgrupacion = "tipocliente";
					break;
				case 4:
					campoAgrupacion = "tipoexp";
					break;
				case 5:
					campoAgrupacion = "dfechaact";
					break;
				}
				listado = new Modelo.Gestor.HistorialAgrupado(contexto, tabla, campoAgrupacion, list, _idGestor, _idGrupoActual, _idConsultaActual, Codusu);
			}
			if (rbnListado3.Checked)
			{
				listado = new Modelo.Gestor.ListadoHistorialResumido(contexto, tabla, list, _idGestor, _idGrupoActual, _idConsultaActual, Codusu);
			}
			if (rbnListado4.Checked)
			{
				listado = new Modelo.Gestor.Informes.ListadoHistorialExpediente(Instancia, NumEmpresa, tabla, _esAgenda);
			}
			if (rbnListadoTR.Checked)
			{
				string nombre = Convert.ToString(comboTR.SelectedItem);
				int? subusu = null;
				if (dicUsuarios.ContainsKey(nombre))
				{
					subusu = dicUsuarios[nombre];
				}
				listado = new Modelo.Gestor.Informes.TimeReport.ListadoHorasTR(Instancia, NumEmpresa, _fechaInicial, subusu, false);
			}
			if (rbAgenda.Checked)
			{
				listado = new Modelo.Gestor.Informes.InformeAgenda(Instancia, NumEmpresa, Comun.AppContext.AppContext.configgenerales.logoEmpresa, tabla);
			}
			if (rbListadoActuAgrupaAseg.Checked)
			{
				EsHorizontal = true;
				// ToTable copies only the rows the default view currently shows, with its sort;
				// the local variable hides the field.
				DataTable tabla = this.tabla.DefaultView.ToTable();
				listado = new Modelo.Gestor.ListadoActuPacAgrupadoAseguradora(Instancia, NumEmpresa, tabla);
			}
			// Setting DialogResult closes the modal dialog with OK.
			DialogResult = DialogResult.OK;
		}

		private void frmReportesHistorial_Load(object sender, EventArgs e)
		{
			// Selects "Usuario" so the grouping combo always starts with a value.
			cbxCampoAgrupacion.SelectedIndex = 0;
			config configuracionEmpresa = ServicioComun.obtenerConfiguracionEmpresa(Instancia, NumEmpresa);
			// The aseguradoras report is offered only when both the patient and mutual flags are
			// 1.
			if (configuracionEmpresa.bverpaciente == 1 && configuracionEmpresa.bvermutua == 1)
			{
				rbListadoActuAgrupaAseg.Visible = true;
			}
			else
			{
				rbListadoActuAgrupaAseg.Visible = false;
			}
			if (!configuracionEmpresa.bVerTimeReport)
			{
				rbnListadoTR.Visible = false;
				comboTR.Visible = false;
				if (rbListadoActuAgrupaAseg.Visible)
				{
					// Moves the aseguradoras option up into the freed time report slot so no gap
					// remains.
					rbListadoActuAgrupaAseg.Location = rbnListadoTR.Location;
				}
			}
			else
			{
				List<subusu> list = ServicioUsuarios.obtenerListaUsuarios(Instancia, NumEmpresa);
				dicUsuarios = new Dictionary<string, int>();
				comboTR.Properties.Items.Add("Todos");
				comboTR.SelectedIndex = 0;
				foreach (subusu item in list)
				{
					if (!dicUsuarios.ContainsKey(item.nombre))
					{
						comboTR.Properties.Items.Add(item.nombre);
						dicUsuarios.Add(item.nombre, item.icodsubusu);
					}
				}
			}
			chkNotas2.Visible = configuracionEmpresa.vernotas2hist == 1;
			chkNotas3.Visible = configuracionEmpresa.vernotas3hist == 1;
			chkNotas4.Visible = configuracionEmpresa.vernotas4hist == 1;
			chkNotas5.Visible = configuracionEmpresa.vernotas5hist == 1;
			chkNotas6.Visible = configuracionEmpresa.vernotas6hist == 1;
			Dictionary<int, CheckEdit> dictionary = new Dictionary<int, CheckEdit>();
			dictionary.Add(2, chkNotas2);
			dictionary.Add(3, chkNotas3);
			dictionary.Add(4, chkNotas4);
			dictionary.Add(5, chkNotas5);
			dictionary.Add(6, chkNotas6);
			// The original positions are captured before any checkbox moves, so the slots stay
			// fixed while the boxes are rearranged.
			Dictionary<int, Point> dictionary2 = new Dictionary<int, Point>();
			dictionary2.Add(2, chkNotas2.Location);
			dictionary2.Add(3, chkNotas3.Location);
			dictionary2.Add(4, chkNotas4.Location);
			dictionary2.Add(5, chkNotas5.Location);
			dictionary2.Add(6, chkNotas6.Location);
			// Packs the visible notes checkboxes into the slots of notes 2 onward; notes 1 never
			// moves. Slot i takes the next visible box after num. For example, with only notes 4
			// and 6 visible, notes 4 goes to (147,20), notes 6 goes to (252,20), and the later
			// slots find none.
			int num = 1;
			for (int i = 2; i < 7; i++)
			{
				for (int j = num + 1; j < 7; j++)
				{
					CheckEdit checkEdit = dictionary[j];
					if (checkEdit.Visible)
					{
						checkEdit.Location = dictionary2[i];
						num = j;
						break;
					}
				}
			}
		}

		private void checkEdit1_CheckedChanged(object sender, EventArgs e)
		{
			chkNotas1.Checked = chkNotas1.Checked;
		}

		private void checkEdit2_CheckedChanged(object sender, EventArgs e)
		{
			chkNotas2.Checked = chkNotas2.Checked;
		}

		private void rbAgenda_CheckedChanged(object sender, EventArgs e)
		{
			// The agenda report does not receive the notes list, so the notes panel is disabled.
			// Unchecking this option raises CheckedChanged again and re-enables the panel.
			panel2.Enabled = !rbAgenda.Checked;
		}

		private void rbListadoActuAgrupaAseg_CheckedChanged(object sender, EventArgs e)
		{
			// This report ignores both the notes and the margin choice, so both panels are
			// disabled while it is selected.
			panel2.Enabled = !rbListadoActuAgrupaAseg.Checked;
			panel6.Enabled = !rbListadoActuAgrupaAseg.Checked;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// rbnListado1 starts checked, so the history listing is the default report. Cancelar
		/// closes the dialog through its own DialogResult, without building a report.
		/// </summary>
		private void InitializeComponent()
		{
			rbnListado1 = new RadioButton();
			rbnListado2 = new RadioButton();
			rbnListado3 = new RadioButton();
			panel3 = new Panel();
			label3 = new Label();
			panel1 = new Panel();
			rbAgenda = new RadioButton();
			rbnListado4 = new RadioButton();
			comboTR = new ComboBoxEdit();
			rbnListadoTR = new RadioButton();
			cbxCampoAgrupacion = new ComboBoxEdit();
			panel2 = new Panel();
			chkNotas6 = new CheckEdit();
			chkNotas5 = new CheckEdit();
			chkNotas4 = new CheckEdit();
			chkNotas3 = new CheckEdit();
			chkNotas2 = new CheckEdit();
			chkNotas1 = new CheckEdit();
			panel4 = new Panel();
			label4 = new Label();
			panel5 = new Panel();
			btnAceptar = new SimpleButton();
			simpleButton1 = new SimpleButton();
			panel6 = new Panel();
			radioGroupOpciones = new RadioGroup();
			panel7 = new Panel();
			label1 = new Label();
			rbListadoActuAgrupaAseg = new RadioButton();
			panel3.SuspendLayout();
			panel1.SuspendLayout();
			((ISupportInitialize)comboTR.Properties).BeginInit();
			((ISupportInitialize)cbxCampoAgrupacion.Properties).BeginInit();
			panel2.SuspendLayout();
			((ISupportInitialize)chkNotas6.Properties).BeginInit();
			((ISupportInitialize)chkNotas5.Properties).BeginInit();
			((ISupportInitialize)chkNotas4.Properties).BeginInit();
			((ISupportInitialize)chkNotas3.Properties).BeginInit();
			((ISupportInitialize)chkNotas2.Properties).BeginInit();
			((ISupportInitialize)chkNotas1.Properties).BeginInit();
			panel4.SuspendLayout();
			panel5.SuspendLayout();
			panel6.SuspendLayout();
			((ISupportInitialize)radioGroupOpciones.Properties).BeginInit();
			panel7.SuspendLayout();
			SuspendLayout();
			rbnListado1.AutoSize = true;
			rbnListado1.Checked = true;
			rbnListado1.Location = new Point(28, 14);
			rbnListado1.Name = "rbnListado1";
			rbnListado1.Size = new Size(114, 17);
			rbnListado1.TabIndex = 41;
			rbnListado1.TabStop = true;
			rbnListado1.Text = "Listado de Historial";
			rbnListado1.UseVisualStyleBackColor = true;
			rbnListado2.AutoSize = true;
			rbnListado2.Location = new Point(28, 60);
			rbnListado2.Name = "rbnListado2";
			rbnListado2.Size = new Size(202, 17);
			rbnListado2.TabIndex = 42;
			rbnListado2.Text = "Listado de Rentabilidad agrupado por";
			rbnListado2.UseVisualStyleBackColor = true;
			rbnListado3.AutoSize = true;
			rbnListado3.Location = new Point(28, 85);
			rbnListado3.Name = "rbnListado3";
			rbnListado3.Size = new Size(313, 17);
			rbnListado3.TabIndex = 43;
			rbnListado3.Text = "Listado de Rentabilidad con resumen por Trabajador/Usuario";
			rbnListado3.UseVisualStyleBackColor = true;
			panel3.BackColor = Color.FromArgb(145, 210, 60);
			panel3.Controls.Add(label3);
			panel3.Location = new Point(12, 16);
			panel3.Name = "panel3";
			panel3.Size = new Size(395, 35);
			panel3.TabIndex = 98;
			label3.AutoSize = true;
			label3.Font = new Font("Arial", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			label3.ForeColor = SystemColors.Window;
			label3.Location = new Point(5, 11);
			label3.Name = "label3";
			label3.Size = new Size(60, 16);
			label3.TabIndex = 0;
			label3.Text = "Listados";
			panel1.BackColor = Color.White;
			panel1.Controls.Add(rbListadoActuAgrupaAseg);
			panel1.Controls.Add(rbAgenda);
			panel1.Controls.Add(rbnListado4);
			panel1.Controls.Add(comboTR);
			panel1.Controls.Add(rbnListadoTR);
			panel1.Controls.Add(cbxCampoAgrupacion);
			panel1.Controls.Add(rbnListado1);
			panel1.Controls.Add(rbnListado2);
			panel1.Controls.Add(rbnListado3);
			panel1.Location = new Point(13, 51);
			panel1.Name = "panel1";
			panel1.Size = new Size(394, 181);
			panel1.TabIndex = 99;
			rbAgenda.AutoSize = true;
			rbAgenda.Location = new Point(28, 108);
			rbAgenda.Name = "rbAgenda";
			rbAgenda.Size = new Size(99, 17);
			rbAgenda.TabIndex = 48;
			rbAgenda.Text = "Listado Agenda";
			rbAgenda.UseVisualStyleBackColor = true;
			rbAgenda.CheckedChanged += rbAgenda_CheckedChanged;
			rbnListado4.AutoSize = true;
			rbnListado4.Location = new Point(28, 37);
			rbnListado4.Name = "rbnListado4";
			rbnListado4.Size = new Size(236, 17);
			rbnListado4.TabIndex = 47;
			rbnListado4.Text = "Listado de Historial agrupado por Expediente";
			rbnListado4.UseVisualStyleBackColor = true;
			comboTR.Location = new Point(236, 131);
			comboTR.Name = "comboTR";
			comboTR.Properties.Buttons.AddRange(new EditorButton[]
			{
				new EditorButton(ButtonPredefines.Combo)
			});
			comboTR.Size = new Size(139, 20);
			comboTR.TabIndex = 46;
			rbnListadoTR.AutoSize = true;
			rbnListadoTR.Location = new Point(28, 131);
			rbnListadoTR.Name = "rbnListadoTR";
			rbnListadoTR.Size = new Size(120, 17);
			rbnListadoTR.TabIndex = 45;
			rbnListadoTR.Text = "Listado Time Report";
			rbnListadoTR.UseVisualStyleBackColor = true;
			cbxCampoAgrupacion.Location = new Point(236, 59);
			cbxCampoAgrupacion.Name = "cbxCampoAgrupacion";
			cbxCampoAgrupacion.Properties.Buttons.AddRange(new EditorButton[]
			{
				new EditorButton(ButtonPredefines.Combo)
			});
			cbxCampoAgrupacion.Properties.Items.AddRange(new object[]
			{
				"Usuario",
				"Nombre",
				"Tipo de Asunto",
				"Tipo de Cliente",
				"Tipo de Expediente",
				"Fecha de Actuación"
			});
			cbxCampoAgrupacion.Size = new Size(139, 20);
			cbxCampoAgrupacion.TabIndex = 44;
			panel2.BackColor = Color.White;
			panel2.Controls.Add(chkNotas6);
			panel2.Controls.Add(chkNotas5);
			panel2.Controls.Add(chkNotas4);
			panel2.Controls.Add(chkNotas3);
			panel2.Controls.Add(chkNotas2);
			panel2.Controls.Add(chkNotas1);
			panel2.Location = new Point(13, 273);
			panel2.Name = "panel2";
			panel2.Size = new Size(394, 100);
			panel2.TabIndex = 101;
			chkNotas6.Location = new Point(252, 55);
			chkNotas6.Name = "chkNotas6";
			chkNotas6.Properties.Caption = "Notas 6";
			chkNotas6.Size = new Size(72, 19);
			chkNotas6.TabIndex = 11;
			chkNotas5.Location = new Point(147, 55);
			chkNotas5.Name = "chkNotas5";
			chkNotas5.Properties.Caption = "Notas 5";
			chkNotas5.Size = new Size(72, 19);
			chkNotas5.TabIndex = 10;
			chkNotas4.Location = new Point(38, 55);
			chkNotas4.Name = "chkNotas4";
			chkNotas4.Properties.Caption = "Notas 4";
			chkNotas4.Size = new Size(85, 19);
			chkNotas4.TabIndex = 9;
			chkNotas3.Location = new Point(252, 20);
			chkNotas3.Name = "chkNotas3";
			chkNotas3.Properties.Caption = "Notas 3";
			chkNotas3.Size = new Size(72, 19);
			chkNotas3.TabIndex = 8;
			chkNotas2.Location = new Point(147, 20);
			chkNotas2.Name = "chkNotas2";
			chkNotas2.Properties.Caption = "Notas 2";
			chkNotas2.Size = new Size(72, 19);
			chkNotas2.TabIndex = 7;
			chkNotas2.CheckedChanged += checkEdit2_CheckedChanged;
			chkNotas1.Location = new Point(38, 20);
			chkNotas1.Name = "chkNotas1";
			chkNotas1.Properties.Caption = "Notas 1";
			chkNotas1.Size = new Size(85, 19);
			chkNotas1.TabIndex = 6;
			chkNotas1.CheckedChanged += checkEdit1_CheckedChanged;
			panel4.BackColor = Color.FromArgb(145, 210, 60);
			panel4.Controls.Add(label4);
			panel4.Location = new Point(12, 238);
			panel4.Name = "panel4";
			panel4.Size = new Size(395, 35);
			panel4.TabIndex = 100;
			label4.AutoSize = true;
			label4.Font = new Font("Arial", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			label4.ForeColor = SystemColors.Window;
			label4.Location = new Point(5, 11);
			label4.Name = "label4";
			label4.Size = new Size(43, 16);
			label4.TabIndex = 0;
			label4.Text = "Notas";
			panel5.BackColor = Color.White;
			panel5.Controls.Add(btnAceptar);
			panel5.Controls.Add(simpleButton1);
			panel5.Dock = DockStyle.Bottom;
			panel5.Location = new Point(0, 527);
			panel5.Name = "panel5";
			panel5.Size = new Size(422, 67);
			panel5.TabIndex = 102;
			btnAceptar.Appearance.Options.UseTextOptions = true;
			btnAceptar.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			btnAceptar.Location = new Point(112, 15);
			btnAceptar.LookAndFeel.SkinName = "WelleToBotones";
			btnAceptar.LookAndFeel.UseDefaultLookAndFeel = false;
			btnAceptar.Name = "btnAceptar";
			btnAceptar.Size = new Size(90, 40);
			btnAceptar.TabIndex = 13;
			btnAceptar.Text = "Aceptar";
			btnAceptar.Click += btnAceptar_Click;
			simpleButton1.Appearance.Options.UseTextOptions = true;
			simpleButton1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			simpleButton1.DialogResult = DialogResult.Cancel;
			simpleButton1.Location = new Point(215, 15);
			simpleButton1.LookAndFeel.SkinName = "WelleToBotones";
			simpleButton1.LookAndFeel.UseDefaultLookAndFeel = false;
			simpleButton1.Name = "simpleButton1";
			simpleButton1.Size = new Size(89, 40);
			simpleButton1.TabIndex = 14;
			simpleButton1.Text = "Cancelar";
			panel6.BackColor = Color.White;
			panel6.Controls.Add(radioGroupOpciones);
			panel6.Location = new Point(13, 415);
			panel6.Name = "panel6";
			panel6.Size = new Size(394, 104);
			panel6.TabIndex = 104;
			radioGroupOpciones.Location = new Point(40, 5);
			radioGroupOpciones.Name = "radioGroupOpciones";
			radioGroupOpciones.Properties.BorderStyle = BorderStyles.NoBorder;
			radioGroupOpciones.Properties.Items.AddRange(new RadioGroupItem[]
			{
				new RadioGroupItem(null, "Sin márgenes"),
				new RadioGroupItem(null, "Ajustar Márgenes")
			});
			radioGroupOpciones.Size = new Size(266, 96);
			radioGroupOpciones.TabIndex = 0;
			panel7.BackColor = Color.FromArgb(145, 210, 60);
			panel7.Controls.Add(label1);
			panel7.Location = new Point(12, 380);
			panel7.Name = "panel7";
			panel7.Size = new Size(395, 35);
			panel7.TabIndex = 103;
			label1.AutoSize = true;
			label1.Font = new Font("Arial", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			label1.ForeColor = SystemColors.Window;
			label1.Location = new Point(5, 11);
			label1.Name = "label1";
			label1.Size = new Size(67, 16);
			label1.TabIndex = 0;
			label1.Text = "Opciones";
			rbListadoActuAgrupaAseg.AutoSize = true;
			rbListadoActuAgrupaAseg.Location = new Point(28, 154);
			rbListadoActuAgrupaAseg.Name = "rbListadoActuAgrupaAseg";
			rbListadoActuAgrupaAseg.Size = new Size(298, 17);
			rbListadoActuAgrupaAseg.TabIndex = 49;
			rbListadoActuAgrupaAseg.Text = "Listado de Historial Pacientes agrupado por Aseguradoras";
			rbListadoActuAgrupaAseg.UseVisualStyleBackColor = true;
			rbListadoActuAgrupaAseg.CheckedChanged += rbListadoActuAgrupaAseg_CheckedChanged;
			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			BackColor = Color.FromArgb(225, 225, 225);
			ClientSize = new Size(422, 594);
			ControlBox = false;
			Controls.Add(panel6);
			Controls.Add(panel7);
			Controls.Add(panel5);
			Controls.Add(panel2);
			Controls.Add(panel4);
			Controls.Add(panel1);
			Controls.Add(panel3);
			Name = "frmReportesHistorial";
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Imprimir Listados";
			Load += frmReportesHistorial_Load;
			panel3.ResumeLayout(false);
			panel3.PerformLayout();
			panel1.ResumeLayout(false);
			panel1.PerformLayout();
			((ISupportInitialize)comboTR.Properties).EndInit();
			((ISupportInitialize)cbxCampoAgrupacion.Properties).EndInit();
			panel2.ResumeLayout(false);
			((ISupportInitialize)chkNotas6.Properties).EndInit();
			((ISupportInitialize)chkNotas5.Properties).EndInit();
			((ISupportInitialize)chkNotas4.Properties).EndInit();
			((ISupportInitialize)chkNotas3.Properties).EndInit();
			((ISupportInitialize)chkNotas2.Properties).EndInit();
			((ISupportInitialize)chkNotas1.Properties).EndInit();
			panel4.ResumeLayout(false);
			panel4.PerformLayout();
			panel5.ResumeLayout(false);
			panel6.ResumeLayout(false);
			((ISupportInitialize)radioGroupOpciones.Properties).EndInit();
			panel7.ResumeLayout(false);
			panel7.PerformLayout();
			ResumeLayout(false);
		}
	}
}
