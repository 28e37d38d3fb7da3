/*
 * Edits the course-start data of an expedient: for the in-person and distance modes, seven day
 * checkboxes and four optional times each, plus four virtual-classroom text fields and an
 * observations box. Inicializar copies an expedien into the controls and GuardarDatos copies the
 * controls back into whichever expedien it is given. Day flags are reached by reflection on
 * properties named "b" + day + mode, and times are kept as a time of day on today's date.
 */
using Controles.Auxiliar.Extensiones;
using Modelo.Entidades;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Comun.FormacionBonificada.Pestañas
{
    /// <summary>
    /// Datos del inicio del curso de formación bonificada: días y horario de las modalidades
    /// presencial y a distancia, aula virtual y observaciones.
    /// </summary>
    public class pnlInicioCursoFBonificada : UserControl
    {
        /// <summary>
        /// Each entry is spliced into a property name, e.g. "b" + "lun" + "presencial"; its index
        /// also picks the caption in NOMBRES_DIAS and the checkbox in diasPresencial and
        /// diasDistancia, so the arrays must keep the same length and order.
        /// </summary>
        private static readonly string[] DIAS = { "lun", "mar", "mier", "jue", "vie", "sab", "dom" };
        private static readonly string[] NOMBRES_DIAS = { "L", "M", "X", "J", "V", "S", "D" };

        private string instancia;
        private int numEmpresa;
        private int inumexp;
        private int iyear;

        public expedien expediente { get; set; }

        private bool _soloLectura = false;
        [System.ComponentModel.DefaultValue(false)]
        public bool soloLectura
        {
            get { return _soloLectura; }
            set
            {
                if (value)
                    this.BloquearEdicion(false);
                _soloLectura = value;
            }
        }

        private GroupBox grpPresencial;
        private GroupBox grpDistancia;
        private GroupBox grpAulaVirtual;
        private CheckBox[] diasPresencial;
        private CheckBox[] diasDistancia;
        /// <summary>
        /// Four pickers per mode in the order morning start, morning end, afternoon start,
        /// afternoon end, matching the indices GuardarDatos and AsignarHoras use.
        /// </summary>
        private DateTimePicker[] horasPresencial;
        private DateTimePicker[] horasDistancia;
        private TextBox txtMedio;
        private TextBox txtConexion;
        private TextBox txtContacto;
        private TextBox txtTelefono;
        private Label lblObservaciones;
        private RichTextBox txtObservaciones;

        public pnlInicioCursoFBonificada()
        {
            InitializeComponent();
        }

        public void Inicializar(string instancia, int numEmpresa, int inumexp, int iyear, expedien expediente)
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.inumexp = inumexp;
            this.iyear = iyear;
            this.expediente = expediente;
            // With no expedient the fields are stored but the controls keep whatever they already
            // show.
            if (expediente == null)
                return;

            for (int i = 0; i < DIAS.Length; i++)
            {
                // A null or any value other than 1 leaves the day unchecked.
                diasPresencial[i].Checked = ObtenerDia(expediente, DIAS[i], "presencial") == 1;
                diasDistancia[i].Checked = ObtenerDia(expediente, DIAS[i], "distancia") == 1;
            }
            AsignarHoras(horasPresencial, expediente.horainimanpresencial, expediente.horafinmanpresencial, expediente.horainitarpresencial, expediente.horafintarpresencial);
            AsignarHoras(horasDistancia, expediente.horainimandistancia, expediente.horafinmandistancia, expediente.horainitardistancia, expediente.horafintardistancia);
            txtMedio.Text = expediente.medioAulaVirtual;
            txtConexion.Text = expediente.conexionAulaVirtual;
            txtContacto.Text = expediente.contactoAulaVirtual;
            txtTelefono.Text = expediente.tlfAulaVirtual;
            // Text starting with the RTF header is loaded as formatted text; anything else,
            // including null, goes in as plain text.
            if (!string.IsNullOrEmpty(expediente.observacioninicurso) && expediente.observacioninicurso.StartsWith("{\\rtf", StringComparison.OrdinalIgnoreCase))
                txtObservaciones.Rtf = expediente.observacioninicurso;
            else
                txtObservaciones.Text = expediente.observacioninicurso;
        }

        /// <summary>
        /// Writes to the expedient passed in, not to the expediente property, so the caller chooses
        /// which entity is updated.
        /// </summary>
        public void GuardarDatos(expedien expediente)
        {
            for (int i = 0; i < DIAS.Length; i++)
            {
                AsignarDia(expediente, DIAS[i], "presencial", diasPresencial[i].Checked);
                AsignarDia(expediente, DIAS[i], "distancia", diasDistancia[i].Checked);
            }
            expediente.horainimanpresencial = Hora(horasPresencial[0]);
            expediente.horafinmanpresencial = Hora(horasPresencial[1]);
            expediente.horainitarpresencial = Hora(horasPresencial[2]);
            expediente.horafintarpresencial = Hora(horasPresencial[3]);
            expediente.horainimandistancia = Hora(horasDistancia[0]);
            expediente.horafinmandistancia = Hora(horasDistancia[1]);
            expediente.horainitardistancia = Hora(horasDistancia[2]);
            expediente.horafintardistancia = Hora(horasDistancia[3]);
            expediente.medioAulaVirtual = txtMedio.Text;
            expediente.conexionAulaVirtual = txtConexion.Text;
            expediente.contactoAulaVirtual = txtContacto.Text;
            expediente.tlfAulaVirtual = txtTelefono.Text;
            // Observations are always saved as RTF, so plain text loaded earlier comes back in RTF
            // form on the next save.
            expediente.observacioninicurso = txtObservaciones.Rtf;
        }

        private static short? ObtenerDia(expedien expediente, string dia, string modalidad)
        {
            // Reads the nullable short property by name, e.g. dia "vie" and modalidad "distancia"
            // give "bviedistancia".
            return (short?)typeof(expedien).GetProperty("b" + dia + modalidad).GetValue(expediente, null);
        }

        private static void AsignarDia(expedien expediente, string dia, string modalidad, bool marcado)
        {
            // A checked box stores 1 and an unchecked one 0, never null.
            typeof(expedien).GetProperty("b" + dia + modalidad).SetValue(expediente, (short?)(marcado ? 1 : 0), null);
        }

        private static void AsignarHoras(DateTimePicker[] campos, params DateTime?[] horas)
        {
            for (int i = 0; i < campos.Length; i++)
            {
                // The picker's checkbox mirrors whether a time exists; with no time the picker's
                // value is left as it was. horas must have at least as many entries as campos.
                campos[i].Checked = horas[i].HasValue;
                if (horas[i].HasValue)
                    campos[i].Value = DateTime.Today.Add(horas[i].Value.TimeOfDay);
            }
        }

        /// <summary>
        /// Hora marcada en el campo, sobre la fecha de hoy; null si el campo está sin marcar.
        /// </summary>
        private static DateTime? Hora(DateTimePicker campo)
        {
            return campo.Checked ? DateTime.Today.Add(campo.Value.TimeOfDay) : (DateTime?)null;
        }

        /// <summary>
        /// Builds one mode box: day checkboxes 40 px apart on the first row and four
        /// label-plus-picker pairs on the second, returning the controls through the out arrays.
        /// </summary>
        private GroupBox CrearGrupoModalidad(string titulo, int top, out CheckBox[] dias, out DateTimePicker[] horas)
        {
            GroupBox grupo = new GroupBox { Text = titulo, Location = new Point(10, top), Size = new Size(730, 80) };
            dias = new CheckBox[DIAS.Length];
            for (int i = 0; i < DIAS.Length; i++)
            {
                dias[i] = new CheckBox { Text = NOMBRES_DIAS[i], AutoSize = true, Location = new Point(15 + i * 40, 22) };
                grupo.Controls.Add(dias[i]);
            }
            string[] etiquetas = { "Mañana de", "a", "Tarde de", "a" };
            horas = new DateTimePicker[etiquetas.Length];
            for (int i = 0; i < etiquetas.Length; i++)
            {
                // Pairs sit 175 px apart with the picker 70 px right of its label, e.g. the third
                // pair (i = 2) puts its label at x 365 and its picker at x 435.
                int x = 15 + i * 175;
                grupo.Controls.Add(new Label { Text = etiquetas[i], AutoSize = true, Location = new Point(x, 53) });
                // ShowCheckBox with Checked false makes every time start unset, so Hora returns
                // null until the user ticks it.
                horas[i] = new DateTimePicker
                {
                    Format = DateTimePickerFormat.Custom,
                    CustomFormat = "HH:mm",
                    ShowUpDown = true,
                    ShowCheckBox = true,
                    Checked = false,
                    Location = new Point(x + 70, 49),
                    Size = new Size(95, 20)
                };
                grupo.Controls.Add(horas[i]);
            }
            return grupo;
        }

        private TextBox CrearCampoAula(string etiqueta, int x, int y)
        {
            // Adds to grpAulaVirtual, which must already exist when this is called.
            grpAulaVirtual.Controls.Add(new Label { Text = etiqueta, AutoSize = true, Location = new Point(x, y + 3) });
            TextBox campo = new TextBox { Location = new Point(x + 70, y), Size = new Size(280, 20) };
            grpAulaVirtual.Controls.Add(campo);
            return campo;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.grpPresencial = CrearGrupoModalidad("Presencial", 5, out diasPresencial, out horasPresencial);
            this.grpDistancia = CrearGrupoModalidad("A distancia", 90, out diasDistancia, out horasDistancia);
            this.grpAulaVirtual = new GroupBox { Text = "Aula virtual", Location = new Point(10, 175), Size = new Size(730, 80) };
            this.txtMedio = CrearCampoAula("Medio", 15, 20);
            this.txtConexion = CrearCampoAula("Conexión", 375, 20);
            this.txtContacto = CrearCampoAula("Contacto", 15, 48);
            this.txtTelefono = CrearCampoAula("Teléfono", 375, 48);
            this.lblObservaciones = new Label { Text = "Observaciones", AutoSize = true, Location = new Point(10, 262) };
            this.txtObservaciones = new RichTextBox { BorderStyle = BorderStyle.FixedSingle, Location = new Point(10, 280), Size = new Size(730, 60), Name = "txtObservaciones" };
            // 
            // pnlInicioCursoFBonificada
            // 
            this.AutoScroll = true;
            this.BackColor = Color.White;
            this.Controls.Add(this.grpPresencial);
            this.Controls.Add(this.grpDistancia);
            this.Controls.Add(this.grpAulaVirtual);
            this.Controls.Add(this.lblObservaciones);
            this.Controls.Add(this.txtObservaciones);
            this.Name = "pnlInicioCursoFBonificada";
            this.Size = new Size(756, 350);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
