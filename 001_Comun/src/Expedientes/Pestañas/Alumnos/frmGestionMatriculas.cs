/*
 * Edits the enrollment status, enrollment date and, for students only, leaving date of one person
 * linked to a file, and runs the class and charge follow-up after a status change. The constructor
 * loads the linked record for the chosen person type. The Load handler fills the status list and
 * then shows the record's values. Accept passes the old and new values to the static
 * GuardarDatosCurso, which saves through GestionFormativa. That method may then call
 * GestionarAlumnosenClases, which asks through SequiereGestionarClases whether to add or remove
 * the person from classes and reports any days that could not be updated. The static methods take
 * all their inputs as parameters, so they do not need a form instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Controles;
using Modelo.Entidades;
using Modelo.GestionFormativa;
using Modelo.Servicios.ServicioClientes;

namespace Comun.Expedientes.Pestañas.Alumnos
{
	using static Modelo.Factorias.Servicios;
	public class frmGestionMatriculas : Form
	{
		/// <summary>
		/// Connection instance name, passed unchanged to every service call.
		/// </summary>
		private string instancia;

		/// <summary>
		/// Company number used in every lookup and save.
		/// </summary>
		private int numEmpresa;

		/// <summary>
		/// Record loaded by the constructor with the lookup that matches tipo. Its estadocurso is
		/// both the status shown and the old status passed to the save.
		/// </summary>
		private IExcliproalumpac enlace;

		/// <summary>
		/// Supplies the bEstadoCursoPorTipo flag, which scopes the status list by company, and the
		/// bvergestionclases flag, which enables class management after a save.
		/// </summary>
		private config configuracion;

		/// <summary>
		/// Chooses the record lookup, the status list and the person type passed to the save.
		/// </summary>
		private ServicioClientes.tipoCliente tipo;


		/// <summary>
		/// Uses the Alumno type, so this overload always shows the leaving-date panel.
		/// </summary>
		public frmGestionMatriculas(string instancia, int numEmpresa, int inumexp, int iyear, int linea, config configuracion): this(instancia, numEmpresa, inumexp, iyear, linea, configuracion, ServicioClientes.tipoCliente.Alumno)
		{
		}

		/// <summary>
		/// Only the Alumno type shows the leaving-date panel. Each type looks up its own record:
		/// exclipro for Cliente, expalumnos for Alumno and exppacientes for Paciente.
		/// </summary>
		public frmGestionMatriculas(string instancia, int numEmpresa, int inumexp, int iyear, int linea, config configuracion, ServicioClientes.tipoCliente tipo)
		{
			this.InitializeComponent();
			this.instancia = instancia;
			this.numEmpresa = numEmpresa;
			this.configuracion = configuracion;
			this.tipo = tipo;
			// The course type is read only when statuses are configured per type. Otherwise
			// itipoexp stays null and Inicializar passes -1 as the company.
			if (configuracion.bEstadoCursoPorTipo)
			{
				this.itipoexp = (int?)ServicioExpedientes.obtenerExpedienteCampo(instancia, numEmpresa, inumexp, iyear, "itipoexp");
			}
			// The Alumno case returns instead of breaking, but both paths end the constructor
			// here.
			switch (tipo)
			{
			case ServicioClientes.tipoCliente.Alumno:
				this.enlace = ServicioExpedientes.buscarExpalumnos(instancia, numEmpresa, inumexp, iyear, linea);
				// The designer creates this panel hidden. Only this line shows it, and CargarDatos
				// and the leaving-date load depend on that.
				this.pnlFechaBaja.Visible = true;
				return;
			case ServicioClientes.tipoCliente.Cliente:
				this.enlace = ServicioExpedientes.buscarExclipro(instancia, numEmpresa, inumexp, iyear, linea);
				break;
			case ServicioClientes.tipoCliente.Paciente:
				this.enlace = ServicioExpedientes.buscarExppacientes(instancia, numEmpresa, inumexp, iyear, linea);
				break;
			default:
				break;
			}
		}

		/// <summary>
		/// Course type of the file. It is read in the constructor only when bEstadoCursoPorTipo is
		/// set.
		/// </summary>
		private int? itipoexp;

		/// <summary>
		/// This must run before CargarDatos. cmbEstado is a DropDownList, so its Text can only be
		/// set to a status already in Items.
		/// </summary>
		private void Inicializar()
		{
			int iEmpresa = this.configuracion.bEstadoCursoPorTipo ? this.numEmpresa : -1;
			// Items are appended without clearing. Calling this method a second time would list
			// every status twice.
			switch (this.tipo)
			{
			case ServicioClientes.tipoCliente.Cliente:
				foreach (string text in ServicioExpedientes.ESTADOS_CURSO_CLIENTE(this.instancia, false, iEmpresa))
				{
					this.cmbEstado.Items.Add(text);
				}
				break;
			case ServicioClientes.tipoCliente.Alumno:
				foreach (string item in ServicioExpedientes.ESTADOS_CURSO_ALUMNO(this.instancia, false, iEmpresa))
				{
					this.cmbEstado.Items.Add(item);
				}
				break;
			case ServicioClientes.tipoCliente.Paciente:
				foreach (string text2 in ServicioExpedientes.ESTADOS_CURSO_PACIENTES(this.instancia, false, iEmpresa))
				{
					this.cmbEstado.Items.Add(text2);
				}
				break;
			}
		}

		private void CargarDatos()
		{
			this.cmbEstado.Text = this.enlace.estadocurso;
			// A record with no enrollment date leaves the editor at its null value, which the
			// designer sets, and the field stays empty.
			if (this.enlace.dfmatricula.HasValue)
			{
				this.txtFechaMatr.DateTime = this.enlace.dfmatricula.Value;
			}
			// The leaving date is only loaded while its panel is visible, which only the Alumno
			// type does.
			if (this.pnlFechaBaja.Visible && this.enlace.dfechabaja.HasValue)
			{
				this.txtFechaBaja.DateTime = this.enlace.dfechabaja.Value;
			}
		}

		/// <summary>
		/// The editor reports an empty value as DateTime.MinValue, which is turned into null so no
		/// placeholder date gets saved.
		/// </summary>
		private DateTime? getFecha(MNDateEdit txt)
		{
			if (txt.DateTime != DateTime.MinValue)
			{
				return new DateTime?(txt.DateTime);
			}
			return null;
		}

		/// <summary>
		/// Class management runs only when it is enabled in config, the save succeeded and the
		/// status actually changed. In that case the message text returned by the save is never
		/// shown.
		/// </summary>
		public static bool GuardarDatosCurso(string _instancia, int _numEmpresa, Modelo.Entidades.config config, string estadoAntiguo, string estadoNuevo, DateTime? fechaMatricula, DateTime? fechaBaja, ServicioClientes.tipoCliente tipoCliente, IExcliproalumpac _enlace, bool esTraspaso = false)
		{
			bool result;
			int maxAlumnos = 0;
			string text;
			GestionFormativa.TipoCambioEstado tipoCambio;
			// Besides the success flag, the save returns through out parameters the kind of status
			// change, the class capacity and a message text for the user.
			result = GestionFormativa.GuardarDatosCurso(_instancia, _numEmpresa, config, estadoAntiguo, estadoNuevo, fechaMatricula, fechaBaja, tipoCliente, _enlace, out tipoCambio, out maxAlumnos, out text, esTraspaso);
			if (config.bvergestionclases && result && tipoCambio != GestionFormativa.TipoCambioEstado.Ninguno)
			{
				frmGestionMatriculas.GestionarAlumnosenClases(_instancia, _numEmpresa, config, _enlace, tipoCliente, maxAlumnos, estadoNuevo, tipoCambio);
			}
			else if (!string.IsNullOrEmpty(text))
			{
				Comun.Auxiliar.MessageBoxHelper.ShowInfo(text, new object[0]);
			}
			return result;
		}

		/// <summary>
		/// This does not delete anything. It returns true only when the person has charges and the
		/// user answers Yes to the prompt.
		/// </summary>
		private static bool BorrarCobrosAlumnoPendientes(string instancia, int numEmpresa, IExclipro enlace)
		{
			// Because of the short-circuit, the Yes/No question is asked only when the charge
			// check finds charges.
			return ServicioCobros.TieneCobrosaAlumnos(instancia, numEmpresa, enlace.inumexp, enlace.iyear, enlace.linea) && Comun.Auxiliar.MessageBoxHelper.ShowQuestion("¿Deseas eliminar los cobros pendientes?", new object[0]) == DialogResult.Yes;
		}

		public static void GestionarAlumnosenClases(string instancia, int numEmpresa, Modelo.Entidades.config configuracion, IExcliproalumpac enlace, ServicioClientes.tipoCliente tipoCliente, int maxAlumnos, string estadoAlumno, GestionFormativa.TipoCambioEstado tipoCambio)
		{
			// Maps label keys such as "Los", "cliente" and "o" to the words that fit the person
			// type, for the Spanish messages below.
			Dictionary<string, string> dictionary = Comun.AppContext.AppContext.EtiquetasIni.PalabrasPorGeneroPorTipoCliente(tipoCliente);
			// The record is used through IExclipro to read its client code, file number, year and
			// line.
			IExclipro expediente = enlace;
			DateTime fechaInicialActuaciones;
			DataTable actuaciones;
			string tipoActHorario;
			string diasNoAnadidos = "";
			bool gestionar = false;
			// Moving to "Baja" with no activities and no pending charges leaves nothing to clean
			// up, so neither prompt is shown.
			if (estadoAlumno == "Baja" && !ServicioHistorial.TieneActuacionesExpediente(instancia, numEmpresa, expediente.icodcli, expediente.inumexp, expediente.iyear, tipoCliente) && !ServicioCobros.TieneCobrosPendientesAAlumnos(instancia, numEmpresa, expediente.inumexp, expediente.iyear, expediente.linea))
			{
				return;
			}
			// The dialog helper takes a list of client codes, so the single client is wrapped in a
			// one-element list.
			List<int> listaIcodcli = new List<int>();
			listaIcodcli.Add(expediente.icodcli);
			// The class prompt is shown before the charges prompt. Charges are deleted on a Baja
			// change whether or not the user agreed to class management.
			gestionar = frmGestionMatriculas.SequiereGestionarClases(instancia, numEmpresa, configuracion, expediente.inumexp, expediente.iyear, tipoCliente, maxAlumnos, estadoAlumno, tipoCambio, out fechaInicialActuaciones, out tipoActHorario, out actuaciones, listaIcodcli, false);
			// This checks the change kind from the save. The early return above checks the new
			// status text "Baja". The charge deletion runs after the class question has been
			// answered.
			if (tipoCambio == GestionFormativa.TipoCambioEstado.Baja && frmGestionMatriculas.BorrarCobrosAlumnoPendientes(instancia, numEmpresa, enlace))
			{
				ServicioCobros.EliminarCobrosPendientesAAlumnos(instancia, numEmpresa, expediente.inumexp, expediente.iyear, expediente.linea);
			}
			if (gestionar)
			{
				// This overload takes the single record. The bulk path below passes the file, year
				// and list of client codes instead.
				GestionFormativa.GestionarClientesenClases(instancia, numEmpresa, configuracion, enlace, tipoCliente, maxAlumnos, estadoAlumno, tipoActHorario, fechaInicialActuaciones, actuaciones, tipoCambio, out diasNoAnadidos);
				if (!string.IsNullOrEmpty(diasNoAnadidos))
				{
					// This strips the midnight time part from the listed dates. For example,
					// "05/03/2024 0:00:00" is shown as "05/03/2024 ".
					diasNoAnadidos = diasNoAnadidos.Replace("0:00:00", "");
					// These gender and client-type words come from the label dictionary. If a key
					// is missing, the indexer throws KeyNotFoundException.
					MessageBox.Show(string.Format("{0} {1} seleccionad{2}s no se han añadido a las actuaciones de los días: {3}{4}", new object[]
						{
							dictionary["Los"],
							dictionary["clientes"],
							dictionary["o"],
							Environment.NewLine,
							diasNoAnadidos
						}), "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
		}

		/// <summary>
		/// This always uses AltaMasiva, so the caller's list of clients is offered the classes
		/// through the inclusion dialog.
		/// </summary>
		public static void AltaMultipleClientesenClases(string instancia, int numEmpresa, Modelo.Entidades.config configuracion, int inumexp, int iyear, List<int> listaIcodcli, ServicioClientes.tipoCliente tipoCliente, int maxAlumnos, string estadoAlumno)
		{
			Dictionary<string, string> dictionary = Comun.AppContext.AppContext.EtiquetasIni.PalabrasPorGeneroPorTipoCliente(tipoCliente);
			DateTime fechaInicialActuaciones;
			DataTable actuaciones;
			string tipoActHorario;
			string diasNoAnadidos = "";
			if (frmGestionMatriculas.SequiereGestionarClases(instancia, numEmpresa, configuracion, inumexp, iyear, tipoCliente, maxAlumnos, estadoAlumno, GestionFormativa.TipoCambioEstado.AltaMasiva, out fechaInicialActuaciones, out tipoActHorario, out actuaciones, listaIcodcli, false))
			{
				// This passes the whole client list for the file and year, plus a final true flag,
				// using the date the user chose in the inclusion dialog.
				GestionFormativa.GestionarClientesenClases(instancia, numEmpresa, configuracion, inumexp, iyear, listaIcodcli, tipoCliente, maxAlumnos, estadoAlumno, tipoActHorario, fechaInicialActuaciones, actuaciones, GestionFormativa.TipoCambioEstado.AltaMasiva, out diasNoAnadidos, true);
				if (!string.IsNullOrEmpty(diasNoAnadidos))
				{
					// Removes the midnight time part from each listed date, the same way the
					// single-person path does.
					diasNoAnadidos = diasNoAnadidos.Replace("0:00:00", "");
					MessageBox.Show(string.Format("{0} {1} seleccionad{2}s no se han añadido a las actuaciones de los días: {3}{4}", new object[]
						{
							dictionary["Los"],
							dictionary["clientes"],
							dictionary["o"],
							Environment.NewLine,
							diasNoAnadidos
						}), "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
		}


		/// <summary>
		/// This returns true only when the user confirms a dialog. On any other path
		/// fechaInicialActuaciones stays at today and actuaciones may be null.
		/// </summary>
		public static bool SequiereGestionarClases(string instancia, int numEmpresa, Modelo.Entidades.config configuracion, int inumexp, int iyear, ServicioClientes.tipoCliente tipoCliente, int maxAlumnos, string estadoAlumno, GestionFormativa.TipoCambioEstado tipoCambio, out DateTime fechaInicialActuaciones, out string tipoActHorario, out DataTable actuaciones, List<int> listaIcodcli = null, bool altaPorActuacion = false)
		{
			Dictionary<string, string> dictionary = Comun.AppContext.AppContext.EtiquetasIni.PalabrasPorGeneroPorTipoCliente(tipoCliente);
			tipoActHorario = "";
			actuaciones = null;
			bool result = false;
			fechaInicialActuaciones = DateTime.Today;
			// Both prompts are built before any check, so a missing label key throws even when no
			// dialog is shown.
			string sln = string.Format("¿Deseas añadir {0} {1} a las siguientes clases?", dictionary["al"], dictionary["cliente"]);
			string msglnbaja = string.Format("Se ha cambiado el Estado Matrícula {0} {1} a {2}. ¿Deseas eliminarl{3} de las clases no realizadas a partir del día indicado a continuación?", new object[]
				{
					dictionary["del"],
					dictionary["cliente"],
					estadoAlumno,
					dictionary["o"]
				});
			// The first value configured for controlasistencia/tipoact is taken as the class
			// activity type. If no value exists, or the value is empty, no dialog is shown.
			List<string> list = ServicioComun.obtenerComboValores(instancia, numEmpresa, "controlasistencia", "tipoact", false);
			// An empty list of configured values leaves tipoActHorario as "" and returns false
			// without reading activities.
			if (list.Count > 0)
			{
				string tipo = list[0];
				tipoActHorario = tipo;
				if (tipoActHorario != "")
				{
					// The activities are loaded once and also given to the inclusion dialog. The
					// caller gets them back through the out parameter to pass to
					// GestionarClientesenClases.
					actuaciones = ServicioHistorial.obtenerActuacionesExpediente(instancia, numEmpresa, inumexp, iyear, false);
					// A dialog is offered only if the file already has at least one activity of
					// that class type.
					if (actuaciones.AsEnumerable().Any((DataRow actuacion) => actuacion.Field<string>("tipo") == tipo))
					{
						string msgln = "";
						switch (tipoCambio)
						{
						case GestionFormativa.TipoCambioEstado.AltaMasiva:
							msgln = sln;
							// The inclusion dialog gets the file's activities and the client
							// codes, and reports the start date the user chose.
							Comun.Auxiliar.frmIncluirAlumnoEnClases frmIncluirAlumnoEnClases = new Comun.Auxiliar.frmIncluirAlumnoEnClases("Aviso", msgln, MessageBoxButtons.OK, actuaciones, inumexp, iyear, listaIcodcli, tipoCliente);
							if (frmIncluirAlumnoEnClases.ShowDialog() == DialogResult.OK)
							{
								result = true;
								fechaInicialActuaciones = frmIncluirAlumnoEnClases.FechaSeleccionda;
								altaPorActuacion = true;
							}
							break;
						case GestionFormativa.TipoCambioEstado.Baja:
							msgln = msglnbaja;
							// This dialog shows a from-date and keeps OK disabled until a check
							// box is selected. Its chosen date replaces today as the removal
							// start.
							Comun.Auxiliar.frmMessageBoxAuxiliar frmMessageBoxAuxiliar = new Comun.Auxiliar.frmMessageBoxAuxiliar("Aviso", msgln, SystemIcons.Information, MessageBoxButtons.OK, null, 0)
							{
								TieneFechaDesde = true,
								DeshabilitarAceptarSinCheckSeleccionado = true
							};
							if (frmMessageBoxAuxiliar.ShowDialog() == DialogResult.OK)
							{
								result = true;
								fechaInicialActuaciones = frmMessageBoxAuxiliar.FechaSeleccionda;
							}
							break;
						// Only AltaMasiva and Baja are handled here. Any other change that reaches
						// this point throws.
						default:
							throw new ArgumentOutOfRangeException();
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Wired to Load in InitializeComponent, so the status list and values are filled once the
		/// form is first shown.
		/// </summary>
		private void frmGestionMatriculas_Load(object sender, EventArgs e)
		{
			this.Inicializar();
			this.CargarDatos();
		}

		private void btnAceptar_Click(object sender, EventArgs e)
		{
			// The old status comes from the record and the new status from the combo. For a
			// non-Alumno type the leaving-date editor is hidden and never loaded, so getFecha
			// returns null for it. esTraspaso is passed as false.
			if (!frmGestionMatriculas.GuardarDatosCurso(this.instancia, this.numEmpresa, this.configuracion, this.enlace.estadocurso, this.cmbEstado.Text, this.getFecha(this.txtFechaMatr), this.getFecha(this.txtFechaBaja), this.tipo, this.enlace, false))
			{
				// Setting DialogResult to None keeps the dialog open after a failed save, so the
				// user can correct the values.
				base.DialogResult = DialogResult.None;
				return;
			}
			base.DialogResult = DialogResult.OK;
			// DialogResult is set to OK before Close, so the caller sees OK only after a
			// successful save.
			base.Close();
		}

		private void btnCancelar_Click(object sender, EventArgs e)
		{
			// The designer gives this button DialogResult.Cancel, so closing here returns Cancel
			// to the caller.
			base.Close();
		}

		protected override void Dispose(bool disposing)
		{
			// components is never assigned in InitializeComponent, so the null check prevents a
			// NullReferenceException here.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout from panels docked to the top. Panels dock in reverse order of
		/// Controls.Add, so the spacer comes first and the buttons last, matching the Y offsets 0,
		/// 10, 39, 68 and 97. Hiding pnlFechaBaja moves the button panel up.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
			this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
			this.lblEstado = new System.Windows.Forms.Label();
			this.cmbEstado = new System.Windows.Forms.ComboBox();
			this.txtFechaMatr = new Controles.MNDateEdit();
			this.lblFechaMatr = new System.Windows.Forms.Label();
			this.lblFechaBaja = new System.Windows.Forms.Label();
			this.txtFechaBaja = new Controles.MNDateEdit();
			this.pnlRellenoArriba = new System.Windows.Forms.Panel();
			this.pnlEstado = new System.Windows.Forms.Panel();
			this.pnlFechaMatr = new System.Windows.Forms.Panel();
			this.pnlFechaBaja = new System.Windows.Forms.Panel();
			this.pnlBotonera = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.txtFechaMatr.Properties.VistaTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtFechaMatr.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtFechaBaja.Properties.VistaTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtFechaBaja.Properties)).BeginInit();
			this.pnlEstado.SuspendLayout();
			this.pnlFechaMatr.SuspendLayout();
			this.pnlFechaBaja.SuspendLayout();
			this.pnlBotonera.SuspendLayout();
			base.SuspendLayout();
			this.btnAceptar.Anchor = AnchorStyles.Bottom;
			this.btnAceptar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
			this.btnAceptar.FlatAppearance.BorderSize = 0;
			this.btnAceptar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
			this.btnAceptar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
			this.btnAceptar.FlatStyle = FlatStyle.Flat;
			this.btnAceptar.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.btnAceptar.ForeColor = System.Drawing.Color.White;
			this.btnAceptar.Location = new System.Drawing.Point(40, 7);
			this.btnAceptar.Name = "btnAceptar";
			this.btnAceptar.Size = new System.Drawing.Size(90, 40);
			this.btnAceptar.TabIndex = 2;
			this.btnAceptar.Text = "&Aceptar";
			this.btnAceptar.UseVisualStyleBackColor = true;
			this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
			this.btnCancelar.Anchor = AnchorStyles.Bottom;
			this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
			this.btnCancelar.DialogResult = DialogResult.Cancel;
			this.btnCancelar.FlatAppearance.BorderSize = 0;
			this.btnCancelar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
			this.btnCancelar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
			this.btnCancelar.FlatStyle = FlatStyle.Flat;
			this.btnCancelar.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.btnCancelar.ForeColor = System.Drawing.Color.White;
			this.btnCancelar.Location = new System.Drawing.Point(150, 7);
			this.btnCancelar.Name = "btnCancelar";
			this.btnCancelar.Size = new System.Drawing.Size(90, 40);
			this.btnCancelar.TabIndex = 3;
			this.btnCancelar.Text = "&Cancelar";
			this.btnCancelar.UseVisualStyleBackColor = true;
			this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
			this.lblEstado.AutoSize = true;
			this.lblEstado.Location = new System.Drawing.Point(20, 6);
			this.lblEstado.Name = "lblEstado";
			this.lblEstado.Size = new System.Drawing.Size(40, 13);
			this.lblEstado.TabIndex = 2;
			this.lblEstado.Text = "Estado";
			this.cmbEstado.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbEstado.FormattingEnabled = true;
			this.cmbEstado.Location = new System.Drawing.Point(75, 3);
			this.cmbEstado.Name = "cmbEstado";
			this.cmbEstado.Size = new System.Drawing.Size(173, 21);
			this.cmbEstado.TabIndex = 0;
			this.txtFechaMatr.AllowNull = true;
			this.txtFechaMatr.EditValue = null;
			this.txtFechaMatr.Location = new System.Drawing.Point(75, 3);
			this.txtFechaMatr.Name = "txtFechaMatr";
			this.txtFechaMatr.NullableDateTime = null;
			this.txtFechaMatr.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.txtFechaMatr.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
				{
					new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
				});
			this.txtFechaMatr.Properties.EditValueChangedDelay = 2000;
			this.txtFechaMatr.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
			this.txtFechaMatr.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
			this.txtFechaMatr.Properties.NullText = "  /  /    ";
			this.txtFechaMatr.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
				{
					new DevExpress.XtraEditors.Controls.EditorButton()
				});
			this.txtFechaMatr.Size = new System.Drawing.Size(173, 20);
			this.txtFechaMatr.TabIndex = 1;
			this.lblFechaMatr.AutoSize = true;
			this.lblFechaMatr.Location = new System.Drawing.Point(20, 6);
			this.lblFechaMatr.Name = "lblFechaMatr";
			this.lblFechaMatr.Size = new System.Drawing.Size(43, 13);
			this.lblFechaMatr.TabIndex = 5;
			this.lblFechaMatr.Text = "F. Matr.";
			this.lblFechaBaja.AutoSize = true;
			this.lblFechaBaja.Location = new System.Drawing.Point(20, 6);
			this.lblFechaBaja.Name = "lblFechaBaja";
			this.lblFechaBaja.Size = new System.Drawing.Size(40, 13);
			this.lblFechaBaja.TabIndex = 6;
			this.lblFechaBaja.Text = "F. Baja";
			this.txtFechaBaja.AllowNull = true;
			this.txtFechaBaja.EditValue = null;
			this.txtFechaBaja.Location = new System.Drawing.Point(75, 3);
			this.txtFechaBaja.Name = "txtFechaBaja";
			this.txtFechaBaja.NullableDateTime = null;
			this.txtFechaBaja.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.txtFechaBaja.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
				{
					new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
				});
			this.txtFechaBaja.Properties.EditValueChangedDelay = 2000;
			this.txtFechaBaja.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
			this.txtFechaBaja.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
			this.txtFechaBaja.Properties.NullText = "  /  /    ";
			this.txtFechaBaja.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
				{
					new DevExpress.XtraEditors.Controls.EditorButton()
				});
			this.txtFechaBaja.Size = new System.Drawing.Size(173, 20);
			this.txtFechaBaja.TabIndex = 7;
			this.pnlRellenoArriba.BackColor = System.Drawing.Color.White;
			this.pnlRellenoArriba.Dock = DockStyle.Top;
			this.pnlRellenoArriba.Location = new System.Drawing.Point(0, 0);
			this.pnlRellenoArriba.Name = "pnlRellenoArriba";
			this.pnlRellenoArriba.Size = new System.Drawing.Size(279, 10);
			this.pnlRellenoArriba.TabIndex = 17;
			this.pnlEstado.BackColor = System.Drawing.Color.White;
			this.pnlEstado.Controls.Add(this.lblEstado);
			this.pnlEstado.Controls.Add(this.cmbEstado);
			this.pnlEstado.Dock = DockStyle.Top;
			this.pnlEstado.Location = new System.Drawing.Point(0, 10);
			this.pnlEstado.Name = "pnlEstado";
			this.pnlEstado.Size = new System.Drawing.Size(279, 29);
			this.pnlEstado.TabIndex = 18;
			this.pnlFechaMatr.BackColor = System.Drawing.Color.White;
			this.pnlFechaMatr.Controls.Add(this.txtFechaMatr);
			this.pnlFechaMatr.Controls.Add(this.lblFechaMatr);
			this.pnlFechaMatr.Dock = DockStyle.Top;
			this.pnlFechaMatr.Location = new System.Drawing.Point(0, 39);
			this.pnlFechaMatr.Name = "pnlFechaMatr";
			this.pnlFechaMatr.Size = new System.Drawing.Size(279, 29);
			this.pnlFechaMatr.TabIndex = 19;
			this.pnlFechaBaja.BackColor = System.Drawing.Color.White;
			this.pnlFechaBaja.Controls.Add(this.txtFechaBaja);
			this.pnlFechaBaja.Controls.Add(this.lblFechaBaja);
			this.pnlFechaBaja.Dock = DockStyle.Top;
			this.pnlFechaBaja.Location = new System.Drawing.Point(0, 68);
			this.pnlFechaBaja.Name = "pnlFechaBaja";
			this.pnlFechaBaja.Size = new System.Drawing.Size(279, 29);
			this.pnlFechaBaja.TabIndex = 20;
			this.pnlFechaBaja.Visible = false;
			this.pnlBotonera.BackColor = System.Drawing.SystemColors.Control;
			this.pnlBotonera.Controls.Add(this.btnCancelar);
			this.pnlBotonera.Controls.Add(this.btnAceptar);
			this.pnlBotonera.Dock = DockStyle.Top;
			this.pnlBotonera.Location = new System.Drawing.Point(0, 97);
			this.pnlBotonera.Name = "pnlBotonera";
			this.pnlBotonera.Size = new System.Drawing.Size(279, 50);
			this.pnlBotonera.TabIndex = 21;
			base.AcceptButton = this.btnAceptar;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.CancelButton = this.btnCancelar;
			base.ClientSize = new System.Drawing.Size(279, 149);
			base.Controls.Add(this.pnlBotonera);
			base.Controls.Add(this.pnlFechaBaja);
			base.Controls.Add(this.pnlFechaMatr);
			base.Controls.Add(this.pnlEstado);
			base.Controls.Add(this.pnlRellenoArriba);
			base.FormBorderStyle = FormBorderStyle.FixedSingle;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "frmGestionMatriculas";
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Gestión Fechas";
			base.Load += new System.EventHandler(this.frmGestionMatriculas_Load);
			((System.ComponentModel.ISupportInitialize)(this.txtFechaMatr.Properties.VistaTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtFechaMatr.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtFechaBaja.Properties.VistaTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtFechaBaja.Properties)).EndInit();
			this.pnlEstado.ResumeLayout(false);
			this.pnlEstado.PerformLayout();
			this.pnlFechaMatr.ResumeLayout(false);
			this.pnlFechaMatr.PerformLayout();
			this.pnlFechaBaja.ResumeLayout(false);
			this.pnlFechaBaja.PerformLayout();
			this.pnlBotonera.ResumeLayout(false);
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Container for non-visual components. It can stay null, which Dispose allows for.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private Controles.IxraLix.DaltaVia_WinForms btnAceptar;

		private Controles.IxraLix.DaltaVia_WinForms btnCancelar;

		private Label lblEstado;

		/// <summary>
		/// A drop-down list, so only statuses added by Inicializar can be chosen or shown.
		/// </summary>
		private ComboBox cmbEstado;

		/// <summary>
		/// A date editor that can be empty. getFecha reads its DateTime.MinValue as no date.
		/// </summary>
		private MNDateEdit txtFechaMatr;

		private Label lblFechaMatr;

		private Label lblFechaBaja;

		/// <summary>
		/// Read on every save, but it holds a value only when pnlFechaBaja is visible and the
		/// record has a leaving date, or the user enters one.
		/// </summary>
		private MNDateEdit txtFechaBaja;

		private Panel pnlRellenoArriba;

		private Panel pnlEstado;

		private Panel pnlFechaMatr;

		private Panel pnlFechaBaja;

		private Panel pnlBotonera;
	}
}
