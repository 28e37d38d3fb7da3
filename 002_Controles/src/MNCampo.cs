/*
 * Wraps one labelled input field whose editor control is rebuilt for each TipoCampo value: the
 * label from the designer is always child 0, añadirCampo places the editor at child 1, and the
 * optional selection button goes at child 2. Every typed accessor, Valor, SoloLectura, MaxLength
 * and the styling methods read back by position and switch on Tipo, so they depend on that layout.
 * Setting Tipo rebuilds the editor and then reapplies the stored read-only and length settings.
 * Money and Numero_ha fields switch between raw text while focused and formatted text on leave,
 * through their Enter/Leave handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Modelo.Conversores;
using System.Globalization;
using Controles.IxraLix;
using Controles.PopUp;
using MNStyle = Controles.IxraLix;

namespace Controles
{
	public partial class MNCampo : UserControl, IAnchoAutoAjustable
	{
		#region Atributos
		/// <summary>
		/// Caption used by CrearContextMenu for the single menu entry it adds.
		/// </summary>
		private const string MODIFICAR = "Modificar Selección";
		/// <summary>
		/// Fore color given to every new editor in añadirCampo and returned by Color while no
		/// explicit color is set.
		/// </summary>
		private Color colorPorDefecto = Color.FromArgb(33, 33, 33);
		/// <summary>
		/// Label color applied on each rebuild; the constructor replaces it with the configured
		/// color when ProblemasVision is on.
		/// </summary>
		private Color colorLabel = Color.FromArgb(135, 135, 135);
		/// <summary>
		/// Static and shared by all instances; añadirCampo always assigns this font to a new
		/// editor, not the one in Fuente.
		/// </summary>
		private static Font fuentePorDefecto = new Font("Microsoft Sans Serif", 14, FontStyle.Regular, GraphicsUnit.Pixel, 0);
		/// <summary>
		/// Static, so the constructor's override for ProblemasVision changes the disabled-label
		/// color for every MNCampo, not just the one being built.
		/// </summary>
		private static Color LABEL_DISABLED = Color.FromArgb(160, 160, 160);
		private Color _color;
		/// <summary>
		/// Full number pattern (thousands group plus decimals) built by FormatearNumero and used
		/// when Numero_ha text is shown unfocused.
		/// </summary>
		private string _szFormato;
		/// <summary>
		/// Decimal-only pattern from FormatearNumero, used for the focused Numero_ha text and for
		/// showing zero on leave.
		/// </summary>
		private string _szFormatoDecimal;
		private Font _fuente = null;
		/// <summary>
		/// -1 means no fixed decimal count: FormatearNumero then allows up to two optional
		/// decimals.
		/// </summary>
		private int _nDecimales = -1;
		/// <summary>
		/// Captured once at construction; currency and thousands formatting use it, while the
		/// focused-number formatting uses the thread's culture at call time.
		/// </summary>
		private CultureInfo culture = CultureInfo.CurrentCulture;
		public static Font FontPorDefecto
		{
			get
			{
				return fuentePorDefecto;
			}
		}

		/// <summary>
		/// Chooses how the tooltip text is set: valorCampo refreshes it from the field's value
		/// after each Valor write and on mouse hover.
		/// </summary>
		public enum TipoToolTip
		{
			ninguno = 0,
			estatico = 1,
			valorCampo = 2,
			/// <summary>
			/// Alias with the same underlying value as estatico.
			/// </summary>
			Icono = estatico
		}

		private bool _MostrarMensajeErrorDNI = false;
		[System.ComponentModel.DefaultValue(false)]
		public bool MostrarMensajeErrorDNI
		{
			get
			{
				return _MostrarMensajeErrorDNI;
			}

			set
			{
				// Only stores the flag; campoNIF_LostFocus reads it to decide whether to show the
				// completion message.
				if (_MostrarMensajeErrorDNI == value) return;
				_MostrarMensajeErrorDNI = value;
			}
		}

		private ToolTip _mnToolTip = null;
		[System.ComponentModel.Category("ToolTip"), System.ComponentModel.DefaultValue(null)]
		public ToolTip MNToolTip
		{
			get { return _mnToolTip; }
			set { _mnToolTip = value; }
		}

		private string _mnToolTipText = null;
		private bool _mostrarToolTipConControlDeshabilitado = false;

		/// <summary>
		/// Has effect only while MNToolTip is assigned, because both places that read it also check
		/// TieneToolTip.
		/// </summary>
		private TipoToolTip _tipoToolTip = MNCampo.TipoToolTip.ninguno;
		[System.ComponentModel.Category("ToolTip"), System.ComponentModel.DefaultValue(MNCampo.TipoToolTip.ninguno),
		 System.ComponentModel.Description("Es necesario tener asignada la propiedad toolTip al mnCampo, si se asigna el tipotooltip dinamico, no se tiene que asignar")]
		public TipoToolTip tipoToolTip
		{
			get { return _tipoToolTip; }
			set { _tipoToolTip = value; }
		}

		public Font Fuente
		{
			get
			{
				return _fuente == null ? fuentePorDefecto : _fuente;
			}
			// Reaches only the editor present at the time; a later Tipo change builds a new editor
			// with fuentePorDefecto.
			set
			{
				_fuente = value;
				// Controls.Count > 1 means an editor exists at index 1; with only the label this
				// just stores the font.
				if (Controls.Count > 1) Controls[1].Font = _fuente;
			}
		}

		public Color Color
		{
			get
			{
				// An unset Color (IsEmpty) falls back to colorPorDefecto, so the getter never
				// returns an empty color.
				return _color.IsEmpty ? colorPorDefecto : _color;
			}
			set
			{
				_color = value;

				if (Controls.Count > 1)
				{
					Controls[1].ForeColor = _color;
				}
			}
		}

		[System.ComponentModel.Category("ToolTip"), System.ComponentModel.DefaultValue(null)]
		public string MNToolTipText
		{
			get { return _mnToolTipText; }
			// Writes are ignored, and the text is not even stored, while MNToolTip is null, so
			// assign MNToolTip first.
			set
			{
				if (MNToolTip != null)
				{
					_mnToolTipText = value;
					MNToolTip.SetToolTip(this, value);
					// Copies the text down through child controls, skipping disabled ones unless
					// MostrarToolTipConControlDeshabilitado is set.
					AsignarToolTips(this, _mnToolTipText);
				}
			}
		}

		[System.ComponentModel.Category("ToolTip"), System.ComponentModel.DefaultValue(false)]
		public bool MostrarToolTipConControlDeshabilitado
		{
			get { return _mostrarToolTipConControlDeshabilitado; }
			set
			{
				_mostrarToolTipConControlDeshabilitado = value;
				// Re-spreads the current text so children that are disabled now gain or lose it
				// under the new setting.
				if ((MNToolTip != null) && (MNToolTipText != null) && (MNToolTipText != ""))
				{
					AsignarToolTips(this, _mnToolTipText);
				}
			}
		}

		private bool TieneToolTip
		{
			get { return MNToolTip != null; }
		}

		/// <summary>
		/// Plain stored values; nothing shown here reads them.
		/// </summary>
		public int ColumnasQueOcupa { get; set; }
		public int FilasQueOcupa { get; set; }

		public const int NOTAS_WIDTH = 166;
		public const int NOTAS_HEIGHT = 132;

		private Modelo.Configuracion.Visualizacion.TipoCampo _tipo;

		/// <summary>
		/// Properties read during the rebuild (BotonSeleccion, AutoHideBorder, AceptaNulos,
		/// EstiloCombo, MaskTime, Decimales, MNToolTip) must be set before Tipo to shape the new
		/// editor.
		/// </summary>
		public Modelo.Configuracion.Visualizacion.TipoCampo Tipo
		{
			get { return _tipo; }
			set
			{
				_tipo = value;
				// Discards the previous editor, so any value, handlers or settings made directly
				// on it are lost.
				añadirCampo();
				// Reapplied because the fresh editor starts editable and with no length limit; the
				// stored fields keep the last requested values.
				SoloLectura = _SoloLectura;
				MaxLength = _maxLength;
			}
		}

		/// <summary>
		/// Read by añadirCampo when the editor is built, and at event time by the Money and
		/// Numero_ha focus handlers.
		/// </summary>
		public bool AutoHideBorder { get; set; }

		public string Etiqueta
		{
			get { return lblCampo.Text; }
			set { lblCampo.Text = value; }
		}

		private bool _etiquetaNegrita = false;
		[System.ComponentModel.DefaultValue(false)]
		public bool EtiquetaNegrita
		{
			get { return _etiquetaNegrita; }
			set
			{
				if (_etiquetaNegrita == value) return;
				// The non-bold color is the fixed grey, not colorLabel, so turning bold off also
				// drops any ProblemasVision label color.
				lblCampo.ForeColor = value ? Color.Black : Color.FromArgb(135, 135, 135);
				// Builds a new Font from the label's current one, keeping its family and size and
				// changing only the style.
				lblCampo.Font = new Font(lblCampo.Font, value ? FontStyle.Bold : FontStyle.Regular);
				_etiquetaNegrita = value;
			}
		}

		private bool _cambiarUbicacionEtiqueta = false;
		[System.ComponentModel.Category("PropiedadesEtiqueta"), System.ComponentModel.Browsable(true),
		System.ComponentModel.DefaultValue(false)]
		public bool CambiarUbicacionEtiqueta
		{
			get
			{
				return _cambiarUbicacionEtiqueta;
			}
			set
			{
				// Turning this off puts the label back at (3, 0) but keeps LeftLabel and TopLabel
				// for when it is turned on again.
				_cambiarUbicacionEtiqueta = value;
				if (!_cambiarUbicacionEtiqueta)
				{
					lblCampo.Left = 3;
					lblCampo.Top = 0;
				}
				else
				{
					lblCampo.Left = LeftLabel;
					lblCampo.Top = TopLabel;
				}
			}
		}

		private int _LeftLabel = 3;
		[System.ComponentModel.Category("PropiedadesEtiqueta"), System.ComponentModel.Browsable(true),
		System.ComponentModel.Description("Posición de la etiqueta sobre el margen izquierdo. La propiedad CambiarUbicacionEtiqueta tiene que estar a true"),
		System.ComponentModel.DisplayName("EtiquetaLeft"), System.ComponentModel.DefaultValue(3)]
		public int LeftLabel
		{
			get { return _LeftLabel; }
			set
			{
				// Writes are dropped while CambiarUbicacionEtiqueta is false, so that flag has to
				// be set first or the value is lost.
				if (!_cambiarUbicacionEtiqueta || _LeftLabel == value) return;
				_LeftLabel = value;
				lblCampo.Left = _LeftLabel;
			}
		}

		private int _TopLabel = 0;
		[System.ComponentModel.Category("PropiedadesEtiqueta"), System.ComponentModel.Browsable(true),
		System.ComponentModel.Description("Posición de la etiqueta sobre el margen superior. La propiedad CambiarUbicacionEtiqueta tiene que estar a true"),
		System.ComponentModel.DisplayName("EtiquetaTop"), System.ComponentModel.DefaultValue(0)]
		public int TopLabel
		{
			get { return _TopLabel; }
			set
			{
				// Same rule as LeftLabel: ignored unless CambiarUbicacionEtiqueta is already true.
				if (!_cambiarUbicacionEtiqueta || _TopLabel == value) return;
				_TopLabel = value;
				lblCampo.Top = _TopLabel;
			}
		}

		private bool _botonSeleccion = false;
		[System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue(false)]
		public bool BotonSeleccion
		{
			get { return _botonSeleccion; }
			set
			{
				// Moves the label the same way CambiarUbicacionEtiqueta does; whether a button is
				// created is decided by the next añadirCampo.
				_botonSeleccion = value;
				if (!_botonSeleccion)
				{
					lblCampo.Left = 3;
					lblCampo.Top = 0;
				}
				else
				{
					lblCampo.Left = LeftLabel;
					lblCampo.Top = TopLabel;
				}
			}
		}

		public object Campo
		{
			get
			{
				// Null while only the designer label is present, which is the state before Tipo is
				// first assigned.
				if (Controls == null || !(Controls.Count > 1)) return null;
				else return Controls[1];
			}
		}

		public MNStyle.DaltaVia_WinForms CampoBoton
		{
			get
			{
				// Returns the button only when BotonSeleccion is on and a third child of that type
				// exists, so an attached control at index 2 yields null.
				if ((Controls != null && Controls.Count != 1) && BotonSeleccion)
					return Controls.Count >= 3 && (Controls[2] is MNStyle.DaltaVia_WinForms) ? (MNStyle.DaltaVia_WinForms)Controls[2] : null;
				else return null;
			}
		}

		public MNTextEdit CampoTexto
		{
			get
			{
				// Each typed accessor returns null both when no editor exists and when the editor
				// at index 1 is of another type.
				if (Controls == null || Controls.Count == 1) return null;
				else return (Controls[1] is MNTextEdit) ? (MNTextEdit)Controls[1] : null;
			}
		}

		public MNStyle.MNAutoCompleteTextbox CampoAutoCompletado
		{
			get
			{
				if (Controls == null || Controls.Count == 1) return null;
				else return (Controls[1] is MNAutoCompleteTextbox) ? (MNStyle.MNAutoCompleteTextbox)Controls[1] : null;
			}
		}

		public MNRichTextBox CampoURL
		{
			get
			{
				if (Controls == null || Controls.Count == 1) return null;
				else return (Controls[1] is MNRichTextBox) ? (MNRichTextBox)Controls[1] : null;
			}
		}

		public MNDateEdit CampoFecha
		{
			get
			{
				if (Controls == null || Controls.Count == 1) return null;
				else return (Controls[1] is MNDateEdit) ? (MNDateEdit)Controls[1] : null;
			}
		}

		public MNComboBox CampoCombo
		{
			get
			{
				if (Controls == null || Controls.Count == 1) return null;
				else return (Controls[1] is MNComboBox) ? (MNComboBox)Controls[1] : null;
			}
		}

		public ColorComboBox CampoColor
		{
			get
			{
				if (Controls == null || Controls.Count == 1) return null;
				else return (Controls[1] is ColorComboBox) ? (ColorComboBox)Controls[1] : null;
			}
		}

		public CheckBox CampoCheck
		{
			get
			{
				if (Controls == null || Controls.Count == 1) return null;
				else return (Controls[1] is CheckBox) ? (CheckBox)Controls[1] : null;
			}
		}

		public MNTextArea CampoTextoGrande
		{
			get
			{
				if (Controls == null || Controls.Count == 1) return null;
				else return (Controls[1] is MNTextArea) ? (MNTextArea)Controls[1] : null;
			}
		}

		public ColorMaskedTextBox CampoMask
		{
			get
			{
				if (Controls == null || Controls.Count == 1) return null;
				else return (Controls[1] is ColorMaskedTextBox) ? (ColorMaskedTextBox)Controls[1] : null;
			}
		}

		public MNCheckedComboBoxEdit CampoComboSeleccionMultiple
		{
			get
			{
				if (Controls == null || Controls.Count == 1) return null;
				else return (Controls[1] is MNCheckedComboBoxEdit) ? (MNCheckedComboBoxEdit)Controls[1] : null;
			}
		}

		public TimeTextBox CampoTiempo
		{
			get
			{
				if (Controls == null || Controls.Count == 1) return null;
				else return (Controls[1] is TimeTextBox) ? (TimeTextBox)Controls[1] : null;
			}
		}

		public MNNumEdit CampoNumero
		{
			get
			{
				if (Controls == null || Controls.Count == 1) return null;
				else return (Controls[1] is MNNumEdit) ? (MNNumEdit)Controls[1] : null;
			}
		}

		/// <summary>
		/// Numero_entero and Numero_ha both build an MNNumEdit, so this accessor and CampoNumero
		/// return the same control; Valor chooses between them by Tipo.
		/// </summary>
		public MNNumEdit CampoNumeroNoEntero
		{
			get
			{
				if (Controls == null || Controls.Count == 1) return null;
				else return (Controls[1] is MNNumEdit) ? (MNNumEdit)Controls[1] : null;
			}
		}

		public PictureBox imgBox
		{
			get
			{
				// Index 2 holds the selection button or a CampoAdjunto when present, so this
				// returns a PictureBox only if one was placed there.
				if (Controls == null || Controls.Count == 2) return null;
				else return (Controls[2] is PictureBox) ? (PictureBox)Controls[2] : null;
			}
		}

		public MNTextEdit CampoMoney
		{
			get
			{
				if (Controls == null || Controls.Count == 1) return null;
				else return (Controls[1] is MNTextEdit) ? (MNTextEdit)Controls[1] : null;
			}
		}

		public MNTextArea CampoNotas
		{
			get
			{
				if (Controls == null || Controls.Count == 1) return null;
				else return (Controls[1] is MNTextArea) ? (MNTextArea)Controls[1] : null;
			}
		}

		/// <summary>
		/// Thousands-group prefix that FormatearNumero joins with the decimal pattern, e.g. "#,##"
		/// + "0.00" gives "#,##0.00".
		/// </summary>
		private static String FORMATO_NUM_MILES = "#,##";

		private int _maxLength;
		public int MaxLength
		{
			get { return _maxLength; }
			set
			{
				// Stored even when no editor exists, so the Tipo setter can reapply it after the
				// rebuild.
				_maxLength = value;
				if (Controls.Count < 2) return;
				// Types not listed here (Fecha, Check, Color, Time, TextoGrande,
				// ComboSeleccionMultiple) keep only the stored number.
				switch (Tipo)
				{
					case Modelo.Configuracion.Visualizacion.TipoCampo.Texto:
					case Modelo.Configuracion.Visualizacion.TipoCampo.Cryptochars:
					case Modelo.Configuracion.Visualizacion.TipoCampo.Nif:
						((MNTextEdit)Controls[1]).Properties.MaxLength = _maxLength;
						break;
					case Modelo.Configuracion.Visualizacion.TipoCampo.URL:
						((RichTextBox)Controls[1]).MaxLength = _maxLength;
						break;
					case Modelo.Configuracion.Visualizacion.TipoCampo.ComboEditable:
						((MNComboBox)Controls[1]).MaxLength = _maxLength;
						break;
					case Modelo.Configuracion.Visualizacion.TipoCampo.AutoCompletado:
						((MNAutoCompleteTextbox)Controls[1]).MaxLength = _maxLength;
						break;
					case Modelo.Configuracion.Visualizacion.TipoCampo.Etiqueta_Texto:
					case Modelo.Configuracion.Visualizacion.TipoCampo.IBAN:
						((ColorMaskedTextBox)Controls[1]).MaxLength = _maxLength;
						break;
					case Modelo.Configuracion.Visualizacion.TipoCampo.Numero_entero:
					case Modelo.Configuracion.Visualizacion.TipoCampo.Numero_ha:
						((MNNumEdit)Controls[1]).MaxLength = _maxLength;
						break;
					case Modelo.Configuracion.Visualizacion.TipoCampo.Money:
						((DevExpress.XtraEditors.TextEdit)Controls[1]).Properties.MaxLength = _maxLength;
						break;
					case Modelo.Configuracion.Visualizacion.TipoCampo.Notas:
						((MNTextArea)Controls[1]).MaxLength = _maxLength;
						break;
				}
			}
		}

		/// <summary>
		/// The value as a date, or null when the field is empty or holds no date.
		/// </summary>
		public DateTime? obtenerFecha()
		{
			object valor = Valor;
			// A boxed DateTime is returned directly; anything else goes through its string form,
			// and null turns into "", which fails TryParse and yields null.
			if (valor is DateTime) return (DateTime)valor;
			DateTime fecha;
			return DateTime.TryParse(Convert.ToString(valor), out fecha) ? fecha : (DateTime?)null;
		}

		/// <summary>
		/// Gets and sets the editor's content converted per Tipo; null is returned when no editor
		/// exists or the type has no case.
		/// </summary>
		public object Valor
		{
			get
			{
				if (Campo == null) return null;
				switch (Tipo)
				{
					case Modelo.Configuracion.Visualizacion.TipoCampo.Texto:
					case Modelo.Configuracion.Visualizacion.TipoCampo.Cryptochars:
					case Modelo.Configuracion.Visualizacion.TipoCampo.Nif:
						return CampoTexto.Text;
					case Modelo.Configuracion.Visualizacion.TipoCampo.URL:
						return CampoURL.Text;
					case Modelo.Configuracion.Visualizacion.TipoCampo.Fecha:
						return ((DateTime?)CampoFecha.EditValue);
					case Modelo.Configuracion.Visualizacion.TipoCampo.ComboEditable:
						return CampoCombo.Text;
					case Modelo.Configuracion.Visualizacion.TipoCampo.AutoCompletado:
						return CampoAutoCompletado.Text;
					case Modelo.Configuracion.Visualizacion.TipoCampo.Color:
						// Color is passed through Colores.ColorToDelphiIntColor, and the setter
						// turns the int back with DelphiIntColorToColor, so callers exchange ints,
						// not Color values.
						return Colores.ColorToDelphiIntColor(CampoColor.SelectedValue);
					case Modelo.Configuracion.Visualizacion.TipoCampo.Check:
						return (CampoCheck.Checked);
					case Modelo.Configuracion.Visualizacion.TipoCampo.TextoGrande:
						return CampoTextoGrande.Text;
					case Modelo.Configuracion.Visualizacion.TipoCampo.Etiqueta_Texto:
					case Modelo.Configuracion.Visualizacion.TipoCampo.IBAN:
						return CampoMask.Text;
					case Modelo.Configuracion.Visualizacion.TipoCampo.ComboSeleccionMultiple:
						return CampoComboSeleccionMultiple.Text;
					case Modelo.Configuracion.Visualizacion.TipoCampo.Time:
						// Time is exchanged as a nullable count of seconds, not as text.
						return CampoTiempo.TotalSeconds;
					case Modelo.Configuracion.Visualizacion.TipoCampo.Numero_entero:
						return CampoNumero.IntValueNullable;
					case Modelo.Configuracion.Visualizacion.TipoCampo.Money:
						// Money returns the stored ValorInterno, not the currency-formatted text
						// shown in the box.
						return CampoMoney.ValorInterno;
					case Modelo.Configuracion.Visualizacion.TipoCampo.Numero_ha:
						return CampoNumeroNoEntero.DoubleValueNullable;
					case Modelo.Configuracion.Visualizacion.TipoCampo.Notas:
						return CampoNotas.Text;
				}
				return null;
			}
			set
			{
				if (Campo == null) return;
				switch (Tipo)
				{
					case Modelo.Configuracion.Visualizacion.TipoCampo.Texto:
					case Modelo.Configuracion.Visualizacion.TipoCampo.Cryptochars:
					case Modelo.Configuracion.Visualizacion.TipoCampo.Nif:
						// Text editors turn null into an empty string; other values go through
						// ToString.
						CampoTexto.Text = (value ?? string.Empty).ToString();
						break;
					case Modelo.Configuracion.Visualizacion.TipoCampo.URL:
						CampoURL.Text = (value ?? string.Empty).ToString();
						break;
					case Modelo.Configuracion.Visualizacion.TipoCampo.Fecha:
						// Needs null or a boxed DateTime; any other type fails the cast with
						// InvalidCastException.
						CampoFecha.EditValue = value == null ? value : (DateTime)value;
						break;
					case Modelo.Configuracion.Visualizacion.TipoCampo.ComboEditable:
						CampoCombo.Text = (value ?? string.Empty).ToString();
						break;
					case Modelo.Configuracion.Visualizacion.TipoCampo.AutoCompletado:
						CampoAutoCompletado.Text = (value ?? string.Empty).ToString();
						break;
					case Modelo.Configuracion.Visualizacion.TipoCampo.Color:
						CampoColor.SelectedValue = Colores.DelphiIntColorToColor((int?)value, false, true);
						break;
					case Modelo.Configuracion.Visualizacion.TipoCampo.Check:
						// Convert.ToBoolean maps null to false and throws for strings other than
						// "True"/"False".
						CampoCheck.Checked = Convert.ToBoolean(value);
						break;
					case Modelo.Configuracion.Visualizacion.TipoCampo.TextoGrande:
						CampoTextoGrande.Text = (value ?? string.Empty).ToString();
						break;
					case Modelo.Configuracion.Visualizacion.TipoCampo.Etiqueta_Texto:
					case Modelo.Configuracion.Visualizacion.TipoCampo.IBAN:
						CampoMask.Text = (value ?? string.Empty).ToString();
						break;
					case Modelo.Configuracion.Visualizacion.TipoCampo.ComboSeleccionMultiple:
						CampoComboSeleccionMultiple.Text = (value ?? string.Empty).ToString();
						break;
					case Modelo.Configuracion.Visualizacion.TipoCampo.Time:
						// Unboxing requires null or a boxed Int32; a long or string fails the
						// cast.
						CampoTiempo.TotalSeconds = (Int32?)value;
						break;
					case Modelo.Configuracion.Visualizacion.TipoCampo.Numero_entero:
						CampoNumero.IntValueNullable = value;
						break;
					case Modelo.Configuracion.Visualizacion.TipoCampo.Numero_ha:
						// Suspends the control's text-change handling so that writing both the
						// value and the formatted text does not feed back into the value.
						CampoNumeroNoEntero.SuspendeOnTextChange = true;
						try
						{
							if (value == null)
							{
								CampoNumeroNoEntero.DoubleValueNullable = null;
								CampoNumeroNoEntero.Text = "";
							}
							else
							{
								// A trailing símbolo is stripped before conversion, so a value
								// previously read as text with its suffix can be written back.
								CampoNumeroNoEntero.DoubleValueNullable = String.IsNullOrEmpty(CampoNumeroNoEntero.simbolo) ?
								   Convert.ToDouble(value) : Convert.ToDouble(value.ToString().Replace(CampoNumeroNoEntero.simbolo, ""));
								if (String.IsNullOrEmpty(_szFormato))
								{
									// Without a pattern the raw double is shown with the símbolo
									// appended; FormatearNumero normally sets _szFormato when the
									// editor is built.
									CampoNumeroNoEntero.Text = CampoNumeroNoEntero.DValue + CampoNumeroNoEntero.simbolo;
								}
								else
								{
									// Example: DValue 1234.5 with pattern "#,##0.00" gives
									// "1,234.50" under an English culture, then the símbolo is
									// appended.
									CampoNumeroNoEntero.Text = String.Format(culture, "{0:" + _szFormato + "}", CampoNumeroNoEntero.DValue) + CampoNumeroNoEntero.simbolo;
								}
							}
						}
						catch
						{
							// A value that cannot be converted leaves the number empty instead of
							// throwing; the text already shown is not cleared.
							CampoNumeroNoEntero.DoubleValueNullable = null;
						}
						CampoNumeroNoEntero.SuspendeOnTextChange = false;
						break;
					case Modelo.Configuracion.Visualizacion.TipoCampo.Money:
						CampoMoney.ValorInterno = value;
						// Displayed as currency with two decimals in the captured culture;
						// money_Enter later swaps in the raw number for editing.
						CampoMoney.Text = String.Format(culture, "{0:c2}", CampoMoney.ValorInterno);
						break;
					case Modelo.Configuracion.Visualizacion.TipoCampo.Notas:
						CampoNotas.Text = (value ?? string.Empty).ToString();
						break;
					default:
						// Unhandled types return here, which also skips the tooltip refresh below.
						return;
				}
				// In valorCampo tooltip mode each write republishes the value as tooltip text,
				// read back through the getter so conversions apply.
				if (TieneToolTip && tipoToolTip == TipoToolTip.valorCampo) MNToolTipText = Valor?.ToString();
			}

		}

		public override string Text
		{
			get
			{
				// Money and Numero_ha return the formatted text shown in the box; every other type
				// returns Valor concatenated with "", so null becomes "".
				if (Campo == null) return null;
				switch (Tipo)
				{
					case Modelo.Configuracion.Visualizacion.TipoCampo.Money:
						return CampoMoney.Text;
					case Modelo.Configuracion.Visualizacion.TipoCampo.Numero_ha:
						return CampoNumeroNoEntero.Text;
					default:
						return Valor + "";
				}
			}
			set
			{
				// Passes the string to Valor, so it has to meet that type's conversion, e.g. Fecha
				// needs a DateTime.
				Valor = value;
			}
		}

		private bool _SoloLectura = false;
		public bool SoloLectura
		{
			get { return _SoloLectura; }
			set
			{
				_SoloLectura = value;
				if (SoloLectura)
				{
					// Without a tooltip or the vision setting the label is disabled; otherwise
					// only recolored, which keeps the label able to show its tooltip.
					if ((!TieneToolTip) && (!Modelo.Configuracion.ObtenerConfiguracion.ProblemasVision))
						lblCampo.Enabled = !value;
					else
						lblCampo.ForeColor = LABEL_DISABLED;
				}
				if (Campo == null) return;
				switch (Tipo)
				{
					case Modelo.Configuracion.Visualizacion.TipoCampo.Texto:
					case Modelo.Configuracion.Visualizacion.TipoCampo.Cryptochars:
					case Modelo.Configuracion.Visualizacion.TipoCampo.Nif:
						CampoTexto.Properties.ReadOnly = value;
						CampoTexto.BackColor = this.BackColor;
						break;
					case Modelo.Configuracion.Visualizacion.TipoCampo.URL:
						CampoURL.ReadOnly = value;
						CampoURL.BackColor = this.BackColor;
						break;
					case Modelo.Configuracion.Visualizacion.TipoCampo.Fecha:
						// Read-only removes every editor button; editable adds back a combo button
						// only if none are visible, so repeated calls do not stack buttons.
						if (value) CampoFecha.Properties.Buttons.Clear();
						else
						{
							if (CampoFecha.Properties.Buttons.VisibleCount == 0)
								CampoFecha.Properties.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo));
						}
						CampoFecha.Properties.ReadOnly = value;
						CampoFecha.BackColor = this.BackColor;
						break;
					case Modelo.Configuracion.Visualizacion.TipoCampo.ComboEditable:
						CampoCombo.Enabled = !value;
						CampoCombo.BackColor = this.BackColor;
						break;
					case Modelo.Configuracion.Visualizacion.TipoCampo.AutoCompletado:
						CampoAutoCompletado.ReadOnly = false;
						// The key filter is taken off first, so it is hooked once and gone when
						// editing comes back.
						CampoAutoCompletado.KeyPress -= ctrl_Keypress;
						if (CampoBoton != null) CampoBoton.Enabled = !value;
						if (value)
						{
							CampoAutoCompletado.KeyPress += ctrl_Keypress;
						}
						break;
					case Modelo.Configuracion.Visualizacion.TipoCampo.Color:
						CampoColor.Enabled = !value;
						CampoColor.BackColor = this.BackColor;
						break;
					case Modelo.Configuracion.Visualizacion.TipoCampo.Check:
						CampoCheck.Enabled = !value;
						CampoCheck.BackColor = this.BackColor;
						break;
					case Modelo.Configuracion.Visualizacion.TipoCampo.TextoGrande:
						CampoTextoGrande.ReadOnly = value;
						CampoTextoGrande.BackColor = this.BackColor;
						break;
					case Modelo.Configuracion.Visualizacion.TipoCampo.Etiqueta_Texto:
					case Modelo.Configuracion.Visualizacion.TipoCampo.IBAN:
						CampoMask.ReadOnly = value;
						CampoMask.BackColor = this.BackColor;
						break;
					case Modelo.Configuracion.Visualizacion.TipoCampo.ComboSeleccionMultiple:
						CampoComboSeleccionMultiple.Enabled = !value;
						CampoComboSeleccionMultiple.BackColor = this.BackColor;
						break;
					case Modelo.Configuracion.Visualizacion.TipoCampo.Time:
						CampoTiempo.ReadOnly = value;
						// Time, Numero_ha and Money take ReadOnlyBackcolor when locked; the other
						// types keep the host background.
						CampoTiempo.BackColor = value ? ReadOnlyBackcolor : this.BackColor;
						break;
					case Modelo.Configuracion.Visualizacion.TipoCampo.Numero_entero:
						CampoNumero.Enabled = !value;
						CampoNumero.BackColor = this.BackColor;
						break;
					case Modelo.Configuracion.Visualizacion.TipoCampo.Numero_ha:
						CampoNumeroNoEntero.ReadOnly = value;
						// Both handlers are removed first and added back only when editable, so
						// they are attached at most once and stay off while read-only.
						CampoNumeroNoEntero.Enter -= numeroNoEntero_Enter;
						CampoNumeroNoEntero.Leave -= numeroNoEntero_Leave;
						if (!value)
						{
							CampoNumeroNoEntero.Enter += numeroNoEntero_Enter;
							CampoNumeroNoEntero.Leave += numeroNoEntero_Leave;
						}
						CampoNumeroNoEntero.BackColor = value ? ReadOnlyBackcolor : this.BackColor;
						break;
					case Modelo.Configuracion.Visualizacion.TipoCampo.Money:
						CampoMoney.Enabled = !value;
						CampoMoney.BackColor = value ? ReadOnlyBackcolor : this.BackColor;
						break;
					case Modelo.Configuracion.Visualizacion.TipoCampo.Notas:
						CampoNotas.ReadOnly = value;
						CampoNotas.BackColor = this.BackColor;
						break;
				}
				_SoloLectura = value;
			}
		}

		[Obsolete("Eliminar en cuanto no tenga referencias")]
		[System.ComponentModel.DefaultValue(false)]
		public bool TieneImg
		{
			get { return false; }
			set
			{
			}
		}
		private Control _CampoAdjunto = null;

		[System.ComponentModel.DefaultValue(null)]
		public Control CampoAdjunto
		{
			get
			{
				return _CampoAdjunto;
			}
			set
			{
				// Null is ignored, so an attached control cannot be removed through this property.
				if (value != null)
				{
					_CampoAdjunto = value;
					// Requires an editor at index 1. Example: editor width 166 and an attachment
					// 20 wide leave the editor at 140, with the attachment 6 pixels to its right.
					Controls[1].Width -= _CampoAdjunto.Width + 6;
					_CampoAdjunto.Location = Controls[1].Location;
					_CampoAdjunto.Left = Controls[1].Right + 6;
					_CampoAdjunto.Anchor = AnchorStyles.Top | AnchorStyles.Right;
					// Added after the editor and any button, so it becomes the next child index.
					Controls.Add(_CampoAdjunto);
				}
			}
		}

		[System.ComponentModel.DefaultValue(-1)]
		public int Decimales
		{
			get { return _nDecimales; }
			set
			{
				if (_nDecimales == value) return;
				// Only stored; the new count takes effect at the next FormatearNumero, which runs
				// on editor build and on each Numero_ha leave.
				_nDecimales = value;
			}
		}

		[System.ComponentModel.DefaultValue("00:00"), System.ComponentModel.Description("Solo es valido para los tipo Time")]
		public string MaskTime { get; set; } = "00:00";

		private bool _aceptaNulos = true;
		[System.ComponentModel.DefaultValue(true)]
		public bool AceptaNulos
		{
			get
			{
				return _aceptaNulos;
			}
			set
			{
				// The stored value is also read by añadirCampo when a new Fecha editor is created.
				_aceptaNulos = value;
				//Solo para el control de fecha va cambiar la propiedad. Se pone en true o false dependiendo del valor
				switch (Tipo)
				{
					case Modelo.Configuracion.Visualizacion.TipoCampo.Fecha:
						((MNDateEdit)Controls[1]).AllowNull = value;
						break;
				}
			}
		}

		private ComboBoxStyle _estiloCombo = ComboBoxStyle.DropDown;
		[System.ComponentModel.DefaultValue(ComboBoxStyle.DropDown)]
		public ComboBoxStyle EstiloCombo
		{
			get { return _estiloCombo; }
			set
			{
				_estiloCombo = value;
				// Applies only to an existing ComboEditable editor; with AutoHideBorder on,
				// estiloCampoEnEdicion overrides the style on each focus change.
				if (CampoCombo != null) CampoCombo.DropDownStyle = value;
			}
		}

		[System.ComponentModel.DefaultValue(typeof(Color), "White")]
		public Color ReadOnlyBackcolor { get; set; } = Color.White;

		[System.ComponentModel.Browsable(false)]
		public bool EsVacio
		{
			get
			{
				// Only Texto, Fecha and ComboEditable are handled; every other type throws
				// NotImplementedException, so callers must check Tipo first.
				switch (Tipo)
				{
					case Modelo.Configuracion.Visualizacion.TipoCampo.Texto:
						return string.IsNullOrWhiteSpace(CampoTexto.Text);
					case Modelo.Configuracion.Visualizacion.TipoCampo.Fecha:
						return CampoFecha.EditValue == null;
					case Modelo.Configuracion.Visualizacion.TipoCampo.ComboEditable:
						// A combo counts as empty when nothing is selected, even if text was
						// typed.
						return CampoCombo.SelectedIndex < 0;
					default:
						throw new NotImplementedException();
				}
			}
		}
		#endregion

		#region Métodos

		public MNCampo()
		{
			InitializeComponent();
			// The vision setting replaces both label colors before any editor is built, so the
			// first añadirCampo applies the configured color.
			if (Modelo.Configuracion.ObtenerConfiguracion.ProblemasVision)
			{
				LABEL_DISABLED = Modelo.Configuracion.ObtenerConfiguracion.ProblemasVisionColor;
				colorLabel = Modelo.Configuracion.ObtenerConfiguracion.ProblemasVisionColor;
			}
		}

		public MNCampo(string etiqueta, Modelo.Configuracion.Visualizacion.TipoCampo tipo, bool autoHideBorder) : this()
		{
			// Tipo builds the editor here, before AutoHideBorder is stored, so the border flag
			// reaches the focus handlers that read it later but not this first build.
			Tipo = tipo;
			Etiqueta = etiqueta;
			AutoHideBorder = autoHideBorder;
		}

		public void CrearContextMenu(EventHandler handler)
		{
			crearContextMenu(MODIFICAR, handler);
		}
		public void crearContextMenu(string texto, EventHandler handler)
		{
			// Does nothing unless CustomizableComboBox.permitirEditarDesplegable is on; when it
			// is, any earlier context menu on the editor is replaced.
			if (CustomizableComboBox.permitirEditarDesplegable)
			{
				ContextMenu conMenu = new ContextMenu();
				MenuItem menuItem = new MenuItem(texto, handler);
				conMenu.MenuItems.Add(menuItem);
				((Control)Campo).ContextMenu = conMenu;
			}
		}

		private void añadirCampo()
		{
			if (Campo != null)
			{
				// Index 1 is always the current editor; the button at the following index is
				// removed as well when BotonSeleccion is on.
				Controls.RemoveAt(1);
				if (BotonSeleccion && Controls.Count >= 2) Controls.RemoveAt(1);
			}
			// Placeholder kept when Tipo matches no case, so a bare Control still occupies index
			// 1.
			Control ctrl = new Control();
			Control button = null;
			switch (Tipo)
			{
				case Modelo.Configuracion.Visualizacion.TipoCampo.Nif:
					ctrl = new MNTextEdit()
					{
						BorderColor = Color.LightGray
					};
					// Only NIF fields check the document on losing focus; see campoNIF_LostFocus.
					ctrl.LostFocus += campoNIF_LostFocus;
					break;

				case Modelo.Configuracion.Visualizacion.TipoCampo.Texto:
					ctrl = new MNTextEdit()
					{
						BorderColor = Color.LightGray
					};
					break;
				case Modelo.Configuracion.Visualizacion.TipoCampo.Cryptochars:
					ctrl = new MNTextEdit()
					{
						BorderColor = Color.LightGray,
					};
					((MNTextEdit)ctrl).Properties.UseSystemPasswordChar = true;
					break;
				case Modelo.Configuracion.Visualizacion.TipoCampo.URL:
					MNRichTextBox url = new MNRichTextBox();
					url.DetectUrls = true;
					url.Multiline = false;
					url.BorderColor = Color.LightGray;
					url.BorderStyle = BorderStyle.None;
					url.LinkClicked += Link_Clicked;
					url.SelectionIndent = 3;
					ctrl = url;
					break;
				case Modelo.Configuracion.Visualizacion.TipoCampo.Fecha:
					MNDateEdit fecha = new MNDateEdit();
					fecha.EditValue = null;
					fecha.BorderColor = Color.LightGray;
					fecha.AllowNull = AceptaNulos;
					ctrl = fecha;
					break;
				case Modelo.Configuracion.Visualizacion.TipoCampo.ComboEditable:
					MNComboBox combo = new MNComboBox();
					combo.BorderColor = Color.LightGray;
					combo.DropDownStyle = EstiloCombo;
					ctrl = combo;
					break;
				case Modelo.Configuracion.Visualizacion.TipoCampo.AutoCompletado:
					MNAutoCompleteTextbox combo2 = new MNAutoCompleteTextbox()
					{
						MostrarEtiqueta = false,
						BorderColor = Color.LightGray
					};
					ctrl = combo2;
					break;
				case Modelo.Configuracion.Visualizacion.TipoCampo.Color:
					ColorComboBox color = new ColorComboBox()
					{
						BorderColor = Color.LightGray
					};
					ctrl = color;
					break;
				case Modelo.Configuracion.Visualizacion.TipoCampo.Check:
					CheckBox checkbox = new CheckBox();
					ctrl = checkbox;
					break;
				case Modelo.Configuracion.Visualizacion.TipoCampo.TextoGrande:
					MNTextArea textbox = new MNTextArea()
					{
						BorderColor = Color.LightGray
					};
					ctrl = textbox;
					break;
				case Modelo.Configuracion.Visualizacion.TipoCampo.Etiqueta_Texto:
				case Modelo.Configuracion.Visualizacion.TipoCampo.IBAN:
					ColorMaskedTextBox maskedtextbox = new ColorMaskedTextBox()
					{
						BorderColor = Color.LightGray,
						BorderStyle = BorderStyle.FixedSingle,
					};
					ctrl = maskedtextbox;
					break;
				case Modelo.Configuracion.Visualizacion.TipoCampo.ComboSeleccionMultiple:
					MNCheckedComboBoxEdit comboMulti = new MNCheckedComboBoxEdit()
					{
						BorderColor = Color.LightGray
					};
					comboMulti.Properties.SeparatorChar = ';';
					comboMulti.Properties.ShowButtons = false;
					comboMulti.KeyDown += comboSelecMulti_KeyDown;
					comboMulti.PreviewKeyDown += comboSelecMulti_PreviewKeyDown;
					ctrl = comboMulti;
					break;
				case Modelo.Configuracion.Visualizacion.TipoCampo.Time:
					TimeTextBox time = new TimeTextBox()
					{
						BorderColor = Color.LightGray,
						BorderStyle = BorderStyle.FixedSingle,
						Mask = MaskTime
					};
					ctrl = time;
					break;
				case Modelo.Configuracion.Visualizacion.TipoCampo.Numero_entero:
					MNNumEdit numEntero = new MNNumEdit() { BorderColor = Color.LightGray, BorderStyle = BorderStyle.FixedSingle };
					ctrl = numEntero;
					break;
				case Modelo.Configuracion.Visualizacion.TipoCampo.Numero_ha:
					MNNumEdit numNoEntero = new MNNumEdit()
					{
						BorderColor = Color.LightGray,
						BorderStyle = BorderStyle.FixedSingle,
						AllowNegativeNumbers = true,
						AutoSize = false
					};
					numNoEntero.Enter += numeroNoEntero_Enter;
					numNoEntero.Leave += numeroNoEntero_Leave;
					// Builds _szFormato from Decimales now, so the Valor setter can format before
					// the field has ever been left.
					FormatearNumero();
					ctrl = numNoEntero;
					break;
				case Modelo.Configuracion.Visualizacion.TipoCampo.Money:
					MNTextEdit money = new MNTextEdit()
					{
						BorderColor = Color.LightGray,
						BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple
					};
					money.KeyPress += money_KeyPress;
					money.Enter += money_Enter;
					money.Leave += money_Leave;
					ctrl = money;
					break;
				case Modelo.Configuracion.Visualizacion.TipoCampo.Notas:
					MNTextArea notas = new MNTextArea()
					{
						Height = NOTAS_HEIGHT,
						Width = NOTAS_WIDTH,
						AutoSize = false
					};
					ctrl = notas;
					break;
			}

			if (BotonSeleccion) button = new MNStyle.DaltaVia_WinForms() { Estilo = MNStyle.DaltaVia_WinForms.EEstilo.MNTresPuntos };
			// Width taken from the editor for the button plus a 4-pixel gap; 0 when no button is
			// built.
			int tamAddBoton = BotonSeleccion && button != null ? button.Size.Width + 4 : 0;

			ctrl.Location = new Point(4, 18);

			ctrl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			ctrl.Font = fuentePorDefecto;
			ctrl.ForeColor = colorPorDefecto;
			lblCampo.ForeColor = colorLabel;
			// Number editors are one pixel taller (24) than the others (23).
			int tamCampo = (Tipo == Modelo.Configuracion.Visualizacion.TipoCampo.Numero_ha
					|| Tipo == Modelo.Configuracion.Visualizacion.TipoCampo.Numero_entero) ? 24 : 23;
			if (Tipo != Modelo.Configuracion.Visualizacion.TipoCampo.Notas)
				ctrl.Size = new Size(Size.Width - (tamAddBoton + 4), tamCampo);
			ctrl.TabIndex = 1;
			if (BotonSeleccion)
			{
				// Placed 3 pixels past the editor's right edge, since the editor starts at x = 4.
				button.Location = new Point(7 + ctrl.Size.Width, 18);
				button.TabIndex = 2;
				button.Anchor = AnchorStyles.Right;
			}
			if (Tipo == Modelo.Configuracion.Visualizacion.TipoCampo.TextoGrande)
			{
				// The big text box takes up any height above MinimumSize, e.g. 46 - 43 = 3 extra
				// pixels, and then stretches with all four anchors.
				int tamExtraToAdd = Height - MinimumSize.Height;
				ctrl.Height += tamExtraToAdd;
				ctrl.Size = ctrl.Size;
				ctrl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			}
			// Added after the label, so it lands at index 1 and the button, if any, at index 2,
			// which is the order every accessor relies on.
			Controls.Add(ctrl);
			if (BotonSeleccion) Controls.Add(button);
			if (AutoHideBorder)
			{
				// Starts borderless; the Enter/Leave handlers show the border only while the
				// editor has focus.
				estiloCampoEnEdicion(false);
				// Money is left out because money_Enter and money_Leave already switch the border
				// themselves.
				if (Tipo != Modelo.Configuracion.Visualizacion.TipoCampo.Money)
				{
					ctrl.Enter += Campo_Enter;
					ctrl.Leave += Campo_Leave;
				}
			}

			ctrl.MouseHover += MouseHover;
			// Spreads an existing tooltip to the new editor and its children, since the old editor
			// carried it away.
			if (TieneToolTip)
				AsignarToolTips(ctrl, _mnToolTipText);
		}

		/// <summary>
		/// Shows borders and buttons when enEdicion is true and hides them otherwise; used only
		/// through AutoHideBorder and the focus handlers.
		/// </summary>
		private void estiloCampoEnEdicion(bool enEdicion)
		{
			if (Campo == null) return;
			switch (Tipo)
			{
				case Modelo.Configuracion.Visualizacion.TipoCampo.Texto:
				case Modelo.Configuracion.Visualizacion.TipoCampo.Nif:
					CampoTexto.BorderStyle = enEdicion ? DevExpress.XtraEditors.Controls.BorderStyles.Default : DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
					break;
				case Modelo.Configuracion.Visualizacion.TipoCampo.URL:
					CampoURL.BorderColor = Color.Transparent;
					break;
				case Modelo.Configuracion.Visualizacion.TipoCampo.Fecha:
					CampoFecha.BorderColor = Color.Transparent;
					CampoFecha.BorderStyle = enEdicion ? DevExpress.XtraEditors.Controls.BorderStyles.Default : DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
					// Hides the date dropdown button while not editing; this indexes the first
					// button, which SoloLectura removes when it locks a Fecha field.
					CampoFecha.Properties.Buttons[0].Visible = enEdicion;

					break;
				case Modelo.Configuracion.Visualizacion.TipoCampo.ComboEditable:
					CampoCombo.BorderColor = Color.Transparent;
					CampoCombo.HideBoxBorder = !enEdicion;
					// Switching to Simple hides the drop arrow while not editing, overriding
					// EstiloCombo until the next focus.
					CampoCombo.DropDownStyle = enEdicion ? ComboBoxStyle.DropDown : ComboBoxStyle.Simple;
					CampoCombo.DropDownStyle = enEdicion ? ComboBoxStyle.DropDown : ComboBoxStyle.Simple;
					break;
				case Modelo.Configuracion.Visualizacion.TipoCampo.AutoCompletado:
					CampoAutoCompletado.BorderColor = Color.Transparent;
					CampoAutoCompletado.BorderStyle = enEdicion ? BorderStyle.FixedSingle : BorderStyle.None;
					break;
				case Modelo.Configuracion.Visualizacion.TipoCampo.Color:
					CampoColor.BorderColor = this.BackColor;
					break;
				case Modelo.Configuracion.Visualizacion.TipoCampo.TextoGrande:
					CampoTextoGrande.BorderColor = Color.Transparent;
					CampoTextoGrande.BorderStyle = enEdicion ? BorderStyle.FixedSingle : BorderStyle.None;
					break;
				case Modelo.Configuracion.Visualizacion.TipoCampo.Etiqueta_Texto:
				case Modelo.Configuracion.Visualizacion.TipoCampo.IBAN:
					CampoMask.BorderColor = Color.Transparent;
					CampoMask.BorderStyle = enEdicion ? BorderStyle.FixedSingle : BorderStyle.None;
					break;
				case Modelo.Configuracion.Visualizacion.TipoCampo.Numero_entero:
					CampoNumero.BorderColor = Color.Transparent;
					CampoNumero.BorderStyle = enEdicion ? BorderStyle.FixedSingle : BorderStyle.None;
					break;
				case Modelo.Configuracion.Visualizacion.TipoCampo.Numero_ha:
					CampoNumeroNoEntero.BorderColor = Color.Transparent;
					CampoNumeroNoEntero.BorderStyle = enEdicion ? BorderStyle.FixedSingle : BorderStyle.None;
					break;
				case Modelo.Configuracion.Visualizacion.TipoCampo.Money:
					CampoMoney.BorderColor = Color.Transparent;
					CampoMoney.BorderStyle = enEdicion ? DevExpress.XtraEditors.Controls.BorderStyles.Default : DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
					break;
				case Modelo.Configuracion.Visualizacion.TipoCampo.Notas:
					CampoNotas.BorderStyle = enEdicion ? BorderStyle.FixedSingle : BorderStyle.None;
					break;
			}
		}
		/// <summary>
		/// sombreado becomes the editor background; letra, when given, goes through Color so the
		/// editor's text color and the stored color stay in step.
		/// </summary>
		public void CambiarColores(Color sombreado, Color? letra = null)
		{
			if (Campo == null) return;
			if (letra != null) Color = (Color)letra;
			switch (Tipo)
			{
				case Modelo.Configuracion.Visualizacion.TipoCampo.Texto:
				case Modelo.Configuracion.Visualizacion.TipoCampo.URL:
				case Modelo.Configuracion.Visualizacion.TipoCampo.Nif:
					((Control)Campo).BackColor = sombreado;
					break;
				case Modelo.Configuracion.Visualizacion.TipoCampo.Fecha:
					CampoFecha.BackColor = sombreado;
					break;
				case Modelo.Configuracion.Visualizacion.TipoCampo.ComboEditable:
					CampoCombo.BackColor = sombreado;
					break;
				case Modelo.Configuracion.Visualizacion.TipoCampo.AutoCompletado:
					CampoAutoCompletado.BackColor = sombreado;
					break;
				case Modelo.Configuracion.Visualizacion.TipoCampo.Color:
					CampoColor.BackColor = sombreado;
					break;
				case Modelo.Configuracion.Visualizacion.TipoCampo.TextoGrande:
					CampoTextoGrande.BackColor = sombreado;
					break;
				case Modelo.Configuracion.Visualizacion.TipoCampo.Etiqueta_Texto:
				case Modelo.Configuracion.Visualizacion.TipoCampo.IBAN:
					CampoMask.BackColor = sombreado;
					break;
				case Modelo.Configuracion.Visualizacion.TipoCampo.Numero_entero:
					CampoNumero.BackColor = sombreado;
					break;
				case Modelo.Configuracion.Visualizacion.TipoCampo.Numero_ha:
					CampoNumeroNoEntero.BackColor = sombreado;
					break;
				case Modelo.Configuracion.Visualizacion.TipoCampo.Money:
					CampoMoney.BackColor = sombreado;
					break;
				case Modelo.Configuracion.Visualizacion.TipoCampo.Notas:
					CampoNotas.BackColor = sombreado;
					break;
			}
		}

		public void OcultarValorConMascara()
		{
			if (Campo == null) return;
			// Locks editing first, then disables every child after the label (index 0 stays
			// enabled).
			SoloLectura = true;
			for (int i = 1; i < Controls.Count; i++) Controls[i].Enabled = false;
			switch (Tipo)
			{
				case Modelo.Configuracion.Visualizacion.TipoCampo.Texto:
				case Modelo.Configuracion.Visualizacion.TipoCampo.Nif:
					// Types with a password char are masked with 'x'; the cases below that have
					// none hide the whole MNCampo instead.
					CampoTexto.Properties.PasswordChar = 'x';
					break;
				case Modelo.Configuracion.Visualizacion.TipoCampo.Fecha:
					CampoFecha.Properties.PasswordChar = 'x';
					break;
				case Modelo.Configuracion.Visualizacion.TipoCampo.Etiqueta_Texto:
				case Modelo.Configuracion.Visualizacion.TipoCampo.IBAN:
					CampoMask.PasswordChar = 'x';
					break;
				case Modelo.Configuracion.Visualizacion.TipoCampo.Numero_entero:
					CampoNumero.PasswordChar = 'x';
					break;
				case Modelo.Configuracion.Visualizacion.TipoCampo.Numero_ha:
					CampoNumeroNoEntero.PasswordChar = 'x';
					break;
				case Modelo.Configuracion.Visualizacion.TipoCampo.Money:
					CampoMoney.Properties.PasswordChar = 'x';
					break;
				case Modelo.Configuracion.Visualizacion.TipoCampo.URL:
				case Modelo.Configuracion.Visualizacion.TipoCampo.ComboEditable:
				case Modelo.Configuracion.Visualizacion.TipoCampo.Color:
				case Modelo.Configuracion.Visualizacion.TipoCampo.TextoGrande:
				case Modelo.Configuracion.Visualizacion.TipoCampo.AutoCompletado:
				case Modelo.Configuracion.Visualizacion.TipoCampo.Notas:
					// Check, Time and ComboSeleccionMultiple match no case, so they remain visible
					// and only disabled.
					Visible = false;
					break;
			}
		}

		/// <summary>
		/// Examples: Decimales 2 gives "0.00" and "#,##0.00"; 0 gives "0" and "#,##0"; -1 gives
		/// "0.##" and "#,##0.##".
		/// </summary>
		private void FormatearNumero()
		{
			_szFormatoDecimal = "0.##";
			if (_nDecimales > 0) _szFormatoDecimal = "0." + String.Empty.PadLeft(_nDecimales, '0');
			if (_nDecimales == 0) _szFormatoDecimal = "0";
			_szFormato = FORMATO_NUM_MILES + _szFormatoDecimal;
		}

		/// <summary>
		/// The texto argument reaches only the top control; children always get _mnToolTipText.
		/// Requires MNToolTip to be set.
		/// </summary>
		private void AsignarToolTips(Control control, string texto)
		{
			MNToolTip.SetToolTip(control, texto);
			AsignarToolTipsSubControles(control, _mnToolTipText);
		}

		private void AsignarToolTipsSubControles(Control control, string texto)
		{
			foreach (Control subControl in control.Controls)
			{
				// Disabled children get an empty tooltip unless
				// MostrarToolTipConControlDeshabilitado is on; the recursion covers every nested
				// level.
				if (subControl.Enabled || MostrarToolTipConControlDeshabilitado)
				{
					MNToolTip.SetToolTip(subControl, _mnToolTipText);
					AsignarToolTipsSubControles(subControl, _mnToolTipText);

				}
				else
					if (!subControl.Enabled)
				{
					MNToolTip.SetToolTip(subControl, "");
					AsignarToolTipsSubControles(subControl, "");
				}

			}

		}

		/// <summary>
		/// Copies font and colors from the field's label to the given labels so separate labels
		/// match it.
		/// </summary>
		public static void CopiarConfiguracionDeEtiqueta(MNCampo campo, params Label[] etiquetas)
		{
			foreach (Label etiqueta in etiquetas)
			{
				etiqueta.Font = campo.lblCampo.Font;
				etiqueta.ForeColor = campo.lblCampo.ForeColor;
				etiqueta.BackColor = campo.lblCampo.BackColor;
			}
		}

		/// <summary>
		/// Opposite direction: the field's label takes its font and colors from the given control.
		/// </summary>
		public static void SetConfiguracionEtiqueta(MNCampo campo, Control control)
		{
			campo.lblCampo.Font = control.Font;
			campo.lblCampo.ForeColor = control.ForeColor;
			campo.lblCampo.BackColor = control.BackColor;
		}
		private void Campo_Leave(object sender, EventArgs e)
		{
			estiloCampoEnEdicion(false);
		}
		void ctrl_Keypress(object sender, KeyPressEventArgs e)
		{
			// Blocks letters, digits, symbols, punctuation and separators, leaving control keys
			// such as Backspace and the arrows through.
			if (char.IsLetterOrDigit(e.KeyChar) || char.IsSymbol(e.KeyChar) || char.IsPunctuation(e.KeyChar) || char.IsSeparator(e.KeyChar) || char.IsNumber(e.KeyChar)) e.Handled = true;
		}

		private void Campo_Enter(object sender, EventArgs e)
		{
			estiloCampoEnEdicion(true);
		}

		private void Campo_KeyPress(object sender, KeyPressEventArgs e)
		{

			if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
			{
				e.Handled = true;
			}
		}


		/// <summary>
		/// Unlike crearContextMenu, this is not gated by the configuration flag and attaches to the
		/// label rather than the editor.
		/// </summary>
		public void CrearContextMenuEtiqueta(string texto, EventHandler handler)
		{
			ContextMenu conMenu = new ContextMenu();
			MenuItem menuItem = new MenuItem(texto, handler);
			conMenu.MenuItems.Add(menuItem);
			lblCampo.ContextMenu = conMenu;
		}
		#endregion

		private void comboSelecMulti_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Down:
					// Marks Down as an input key so it reaches KeyDown instead of moving focus.
					e.IsInputKey = true;
					break;
			}
		}
		protected void comboSelecMulti_KeyDown(object sender, KeyEventArgs e)
		{
			base.OnKeyDown(e);
			switch (e.KeyCode)
			{
				case Keys.Down:
					((DevExpress.XtraEditors.CheckedComboBoxEdit)sender).ShowPopup();
					break;
			}
		}
		private void money_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Backspace (char 8) always passes.
			if (e.KeyChar == 8) return;
			MNTextEdit rchTextBox = (MNTextEdit)sender;
			string txt = rchTextBox.Text;
			if (!Char.IsDigit(e.KeyChar))
			{
				// A '.' or ',' is allowed once, not at the start and not right after '-'; '-' is
				// allowed once, and only at the start.
				if (e.KeyChar == '.' || e.KeyChar == ',' || e.KeyChar == '-')
					if (((e.KeyChar == '.' || e.KeyChar == ',') && !txt.strVacio() && !txt.Contains(".") && !txt.Contains(",") && rchTextBox.SelectionStart != 0 && txt[rchTextBox.SelectionStart - 1] != '-') ||
						 (e.KeyChar == '-' && !txt.Contains("-") && rchTextBox.SelectionStart == 0))
						return;
				e.Handled = true;
			}
			else
			{
				int index = txt.IndexOf("-");
				// Digits are blocked at or before an existing '-'. Example: text "-5" with the
				// caret at 0 rejects '3', so nothing is typed ahead of the sign.
				if (txt.Contains("-") && rchTextBox.SelectionStart <= index)
				{
					e.Handled = true;
				}
			}
		}

		private void money_Enter(object sender, EventArgs e)
		{
			if (AutoHideBorder) estiloCampoEnEdicion(true);
			// Shows the raw stored number for editing, or an empty box when it is null or its
			// string form is "0".
			CampoMoney.Text = (CampoMoney.ValorInterno == null || CampoMoney.ValorInterno.ToString().Equals("0")) ? "" : CampoMoney.ValorInterno.ToString();
		}

		private void money_Leave(object sender, EventArgs e)
		{
			if (AutoHideBorder) estiloCampoEnEdicion(false);
			string txt = CampoMoney.Text;
			// Empty text or a lone "-" counts as zero.
			if (String.IsNullOrEmpty(txt) || txt=="-") txt = "0";
			// Dots become the culture's currency decimal separator, so "12.5" typed under a comma
			// culture is read as 12,5 and stored as 12.5.
			if (culture.NumberFormat.CurrencyDecimalSeparator != ".") txt = txt.Replace('.', culture.NumberFormat.CurrencyDecimalSeparator[0]);
			CampoMoney.ValorInterno = Convert.ToDecimal(txt.extraerNumero());
			// Example: a stored 12.5 shows as the culture's currency with two decimals, "$12.50"
			// under an American culture.
			CampoMoney.Text = String.Format(culture, "{0:c2}", CampoMoney.ValorInterno);
		}

		private void numeroNoEntero_Enter(object sender, EventArgs e)
		{
			CampoNumeroNoEntero.SuspendeOnTextChange = true;
			if (AutoHideBorder) estiloCampoEnEdicion(true);
			// Null or zero clears the box so the user starts from empty rather than editing a "0".
			if (CampoNumeroNoEntero.DoubleValueNullable == null || Convert.ToDouble(CampoNumeroNoEntero.Text.extraerNumero()) == 0)
			{
				CampoNumeroNoEntero.Text = "";
			}
			else
			{
				if (Decimales > -1)
				{
					// With a fixed decimal count the focused text has no grouping and no símbolo.
					// Example: Decimales 2 and DValue 1234.5 give "1234.50" (current culture
					// separator).
					CampoNumeroNoEntero.Text = String.Format("{0:" + _szFormatoDecimal + "}", CampoNumeroNoEntero.DValue);
				}
				else
				{
					CampoNumeroNoEntero.Text = CampoNumeroNoEntero.DValue + CampoNumeroNoEntero.simbolo;
				}
			}
			CampoNumeroNoEntero.SuspendeOnTextChange = false;
		}

		private void numeroNoEntero_Leave(object sender, EventArgs e)
		{
			if (AutoHideBorder) estiloCampoEnEdicion(false);
			CampoNumeroNoEntero.SuspendeOnTextChange = true;
			// Recomputed on every leave so a change to Decimales takes effect here.
			FormatearNumero();
			if (String.IsNullOrEmpty(CampoNumeroNoEntero.Text))
			{
				// An empty box shows zero in the decimal pattern without the símbolo and does not
				// change the stored DoubleValueNullable.
				CampoNumeroNoEntero.Text = String.Format("{0:" + _szFormatoDecimal + "}", 0);
			}
			else
			{
				// The typed text is parsed back into the value, then shown with thousands grouping
				// and the símbolo, e.g. "1234.5" becomes "1,234.50" plus the símbolo with
				// Decimales 2.
				CampoNumeroNoEntero.DoubleValueNullable = Convert.ToDouble(CampoNumeroNoEntero.Text.extraerNumero());
				CampoNumeroNoEntero.Text = String.Format(culture, "{0:" + _szFormato + "}", CampoNumeroNoEntero.DValue) + CampoNumeroNoEntero.simbolo;
			}
			CampoNumeroNoEntero.SuspendeOnTextChange = false;
		}

		private void Link_Clicked(object sender, LinkClickedEventArgs e)
		{
			// Passes the link text to the shell, which opens it with the default handler.
			System.Diagnostics.Process.Start(e.LinkText);
		}

		private void campoNIF_LostFocus(object sender, EventArgs e)
		{
			string mensaje = string.Empty;
			// Only values shorter than 9 characters are passed to completaDocumento, which returns
			// the completed text and may set a message.
			if (Valor.ToString().Length < 9)
			{
				Valor = Modelo.Conversores.DocumentoIdentidad.completaDocumento(Valor.ToString(),out mensaje);				
			}
			// The message is shown only when MostrarMensajeErrorDNI is on and completaDocumento
			// produced one.
			if (MostrarMensajeErrorDNI && !string.IsNullOrEmpty(mensaje)) MessageBox.Show(mensaje, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}

		private void MouseHover(object sender, EventArgs e)
		{
			// In valorCampo mode the tooltip shows the displayed Text, so Money and Numero_ha show
			// their formatted text.
			if (TieneToolTip && tipoToolTip == TipoToolTip.valorCampo) MNToolTipText = Text;
		}
	}
}
