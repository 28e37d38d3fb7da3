/*
 * Shows one calendar appointment as a date tile (weekday, day number, month) beside its name, a
 * formatted date and time sentence and an optional location. The appointment arrives through
 * either Inicializar overload and is kept in _entidadCita; CargarDatosCita rewrites every label
 * from that field on each call. CargarInfoFecha builds the date and time sentence from the same
 * field. Because the constructor loads with no appointment, the designer placeholder texts are
 * blanked before any data is set.
 */
using Controles;
using Modelo.Entidades.Generic.Comun.Mail;
using System;
using System.Drawing;
using System.Windows.Forms;



namespace Comun.Correo
{
    /// <summary>
    /// Panel de información de una cita encontrada en un correo
    /// </summary>
    public class pnlInfoCitaCorreo : UserControl
    {
        #region Controles

        private Panel pnlFecha;
        private Panel pnlCita;
        private Panel pnlFechaMes;
        private Panel pnlFechaNumDia;
        private Panel pnlFechaDia;
        private Panel pnlCitaInfo;
        private Panel pnlCitaNombre;
        private LabelMN lblCitaNombre;
        private LabelMN lblFechaNumDia;
        private LabelMN lblFechaMes;
        private LabelMN lblFechaDiaSemana;
        private LabelMN lblCitaFechaCompleta;
        private LabelMN lblUbicacion;
        private Panel pnlCitaFechaCompleta;
        private Panel pnlContenido;
        private Panel pnlSeparador;
        private Panel pnlSeparador2;

        #endregion Controles

        #region Atributos

        /// <summary>
        /// Appointment currently shown; null means the labels are blank.
        /// </summary>
        CitaCalendar _entidadCita = null;

        private System.ComponentModel.IContainer components = null;

        #endregion Atributos

        #region Constructores

        /// <summary>
        /// Constructor
        /// </summary>
        public pnlInfoCitaCorreo()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it needs the labels to exist; with
            // _entidadCita still null it clears their placeholder texts.
            CargarDatosCita();
        }

        #endregion Constructores

        /// <summary>
        /// Inicialización a partir del fichero ICS
        /// </summary>
        /// <param name="ficheroICS"></param>
        public void Inicializar(byte[] ficheroICS)
        {
            CitaCalendar cita = null;

            // Inicializar la entidad desde los ficheros ics
            if (ficheroICS != null && ficheroICS.Length > 0) cita = CitaCalendar.ParseFromBytes(ficheroICS);

            // Inicializar con la entidad
            Inicializar(cita);
        }

        /// <summary>
        /// Inicialización a partir de una entidad
        /// </summary>
        /// <param name="cita"></param>
        public void Inicializar(CitaCalendar cita)
        {
            _entidadCita = cita;
            CargarDatosCita();
        }

        #region Métodos privados

        /// <summary>
        /// Asignación de datos en los controles
        /// </summary>
        void CargarDatosCita()
        {
            // Location hiding and the left padding of 10 are reset on every load, so a location
            // from an earlier appointment does not stay visible when the control is reused.
            lblUbicacion.Visible = false;
            lblCitaFechaCompleta.Padding = new Padding(10, lblCitaFechaCompleta.Padding.Top, lblCitaFechaCompleta.Padding.Right, lblCitaFechaCompleta.Padding.Bottom);

            // Nothing is shown unless a start date exists, not even the name.
            if (_entidadCita?.FechaInicio != null)
            {
                lblCitaNombre.Text = _entidadCita.Nombre;

                // DayOfWeek counts from Sunday as 0, so adding 6 modulo 7 moves Monday to 0 and
                // Sunday to 6, the order of Dia: Sunday (0+6)%7 = 6 gives Dom, Monday (1+6)%7 = 0
                // gives Lun.
                DateTime fecha = _entidadCita.FechaInicio.Value;

                // La semana empieza en lunes
                lblFechaDiaSemana.Text = ((Dia)(((int)fecha.DayOfWeek + 6) % 7)).ToString();
                lblFechaNumDia.Text = "" + fecha.Day;
                // Mes starts at 1, so DateTime.Month maps directly, for example 3 gives Mar.
                lblFechaMes.Text = ((Mes)fecha.Month).ToString();

                lblCitaFechaCompleta.Text = CargarInfoFecha();

                if (!string.IsNullOrWhiteSpace(_entidadCita.Ubicacion))
                {
                    lblUbicacion.Text = _entidadCita.Ubicacion;
                    lblUbicacion.Visible = true;
                    // The location label is docked left in the same row, so the date text gets a
                    // smaller indent when it is shown.
                    lblCitaFechaCompleta.Padding = new Padding(3, lblCitaFechaCompleta.Padding.Top, lblCitaFechaCompleta.Padding.Right, lblCitaFechaCompleta.Padding.Bottom);
                }
            }
            else
            {
                // lblUbicacion keeps its old text here, but it was already hidden above.
                lblCitaNombre.Text = lblFechaDiaSemana.Text = lblFechaNumDia.Text = lblFechaMes.Text = lblCitaFechaCompleta.Text = "";
            }
        }

        /// <summary>
        /// Formateo de la información de la fecha y hora de la cita
        /// </summary>
        /// <returns></returns>
        string CargarInfoFecha()
        {
            string infofecha = "";

            // An appointment without a start date yields an empty string.
            if (_entidadCita?.FechaInicio == null) return infofecha;

            DateTime fecha = _entidadCita.FechaInicio.Value;

            infofecha = string.Format("El {0}", fecha.ToString("dd/MM/yyyy"));

            // All-day appointments get only the date, as "El dd/MM/yyyy.". Otherwise HoraInicio,
            // and HoraFin when DuracionMinutos is positive, must have values or .Value throws. A
            // duration of zero or less prints only the start time, as " a las 09:05"; a positive
            // one prints " de 09:05 a " followed by HoraFin.
            if (!_entidadCita.TodoElDia)
            {
                if (_entidadCita.DuracionMinutos <= 0)
                    infofecha += string.Format(" a las {0}", _entidadCita.HoraInicio.Value.ToString(@"hh\:mm"));
                else
                    infofecha += string.Format(" de {0} a {1}", _entidadCita.HoraInicio.Value.ToString(@"hh\:mm"), _entidadCita.HoraFin.Value.ToString(@"hh\:mm"));
            }

            infofecha += ".";

            return infofecha;
        }

        /// <summary>
        /// Destruir los recursos de la clase que hereda
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #endregion Métodos privados

        #region Diseño

        /// <summary>
        /// Creación y colocación de los controles
        /// </summary>
        private void InitializeComponent()
        {
            pnlFecha = new Panel();
            pnlFechaNumDia = new Panel();
            lblFechaNumDia = new LabelMN();
            pnlFechaMes = new Panel();
            lblFechaMes = new LabelMN();
            pnlFechaDia = new Panel();
            lblFechaDiaSemana = new LabelMN();
            pnlCita = new Panel();
            pnlCitaNombre = new Panel();
            lblCitaNombre = new LabelMN();
            pnlCitaInfo = new Panel();
            pnlCitaFechaCompleta = new Panel();
            lblCitaFechaCompleta = new LabelMN();
            lblUbicacion = new LabelMN();
            pnlContenido = new Panel();
            pnlSeparador = new Panel();
            pnlSeparador2 = new Panel();
            pnlFecha.SuspendLayout();
            pnlFechaNumDia.SuspendLayout();
            pnlFechaMes.SuspendLayout();
            pnlFechaDia.SuspendLayout();
            pnlCita.SuspendLayout();
            pnlCitaNombre.SuspendLayout();
            pnlCitaInfo.SuspendLayout();
            pnlCitaFechaCompleta.SuspendLayout();
            pnlContenido.SuspendLayout();
            SuspendLayout();
            // 
            // pnlFecha
            // 
            pnlFecha.BackColor = Color.Transparent;
            pnlFecha.Controls.Add(pnlFechaNumDia);
            pnlFecha.Controls.Add(pnlFechaMes);
            pnlFecha.Controls.Add(pnlFechaDia);
            pnlFecha.Dock = DockStyle.Left;
            pnlFecha.Location = new Point(0, 0);
            pnlFecha.Name = "pnlFecha";
            pnlFecha.Padding = new Padding(16, 5, 5, 5);
            pnlFecha.Size = new Size(81, 68);
            pnlFecha.TabIndex = 0;
            // 
            // pnlFechaNumDia
            // 
            pnlFechaNumDia.BackColor = Color.White;
            pnlFechaNumDia.Controls.Add(lblFechaNumDia);
            pnlFechaNumDia.Dock = DockStyle.Fill;
            pnlFechaNumDia.Location = new Point(16, 20);
            pnlFechaNumDia.Name = "pnlFechaNumDia";
            pnlFechaNumDia.Size = new Size(60, 28);
            pnlFechaNumDia.TabIndex = 1;
            // 
            // lblFechaNumDia
            // 
            lblFechaNumDia.campoTipoFicherocli = null;
            lblFechaNumDia.Dock = DockStyle.Fill;
            lblFechaNumDia.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblFechaNumDia.LlaveEtiexcel = null;
            lblFechaNumDia.LlaveIni = null;
            lblFechaNumDia.Location = new Point(0, 0);
            lblFechaNumDia.Name = "lblFechaNumDia";
            lblFechaNumDia.SeccionIni = null;
            lblFechaNumDia.Size = new Size(60, 28);
            lblFechaNumDia.TabIndex = 2;
            lblFechaNumDia.TablaEtiexcel = null;
            lblFechaNumDia.Text = "d";
            lblFechaNumDia.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // pnlFechaMes
            // 
            pnlFechaMes.Controls.Add(lblFechaMes);
            pnlFechaMes.Dock = DockStyle.Bottom;
            pnlFechaMes.Location = new Point(16, 48);
            pnlFechaMes.Name = "pnlFechaMes";
            pnlFechaMes.Size = new Size(60, 15);
            pnlFechaMes.TabIndex = 2;
            // 
            // lblFechaMes
            // 
            lblFechaMes.BackColor = Color.White;
            lblFechaMes.campoTipoFicherocli = null;
            lblFechaMes.Dock = DockStyle.Fill;
            lblFechaMes.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblFechaMes.LlaveEtiexcel = null;
            lblFechaMes.LlaveIni = null;
            lblFechaMes.Location = new Point(0, 0);
            lblFechaMes.Name = "lblFechaMes";
            lblFechaMes.SeccionIni = null;
            lblFechaMes.Size = new Size(60, 15);
            lblFechaMes.TabIndex = 1;
            lblFechaMes.TablaEtiexcel = null;
            lblFechaMes.Text = "MM";
            lblFechaMes.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // pnlFechaDia
            // 
            pnlFechaDia.BackColor = Color.FromArgb(145, 210, 60);
            pnlFechaDia.Controls.Add(lblFechaDiaSemana);
            pnlFechaDia.Dock = DockStyle.Top;
            pnlFechaDia.ForeColor = Color.White;
            pnlFechaDia.Location = new Point(16, 5);
            pnlFechaDia.Name = "pnlFechaDia";
            pnlFechaDia.Size = new Size(60, 15);
            pnlFechaDia.TabIndex = 0;
            // 
            // lblFechaDiaSemana
            // 
            lblFechaDiaSemana.BackColor = Color.Transparent;
            lblFechaDiaSemana.campoTipoFicherocli = null;
            lblFechaDiaSemana.Dock = DockStyle.Fill;
            lblFechaDiaSemana.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblFechaDiaSemana.ForeColor = Color.White;
            lblFechaDiaSemana.LlaveEtiexcel = null;
            lblFechaDiaSemana.LlaveIni = null;
            lblFechaDiaSemana.Location = new Point(0, 0);
            lblFechaDiaSemana.Name = "lblFechaDiaSemana";
            lblFechaDiaSemana.SeccionIni = null;
            lblFechaDiaSemana.Size = new Size(60, 15);
            lblFechaDiaSemana.TabIndex = 0;
            lblFechaDiaSemana.TablaEtiexcel = null;
            lblFechaDiaSemana.Text = "DDD";
            lblFechaDiaSemana.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // pnlCita
            // 
            pnlCita.BackColor = Color.Transparent;
            pnlCita.Controls.Add(pnlCitaNombre);
            pnlCita.Controls.Add(pnlCitaInfo);
            pnlCita.Dock = DockStyle.Fill;
            pnlCita.Location = new Point(81, 0);
            pnlCita.Name = "pnlCita";
            pnlCita.Size = new Size(338, 68);
            pnlCita.TabIndex = 1;
            // 
            // pnlCitaNombre
            // 
            pnlCitaNombre.Controls.Add(lblCitaNombre);
            pnlCitaNombre.Dock = DockStyle.Fill;
            pnlCitaNombre.Location = new Point(0, 0);
            pnlCitaNombre.Name = "pnlCitaNombre";
            pnlCitaNombre.Size = new Size(338, 44);
            pnlCitaNombre.TabIndex = 0;
            // 
            // lblCitaNombre
            // 
            lblCitaNombre.campoTipoFicherocli = null;
            lblCitaNombre.Dock = DockStyle.Fill;
            lblCitaNombre.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblCitaNombre.ForeColor = Color.FromArgb(135, 135, 135);
            lblCitaNombre.LlaveEtiexcel = null;
            lblCitaNombre.LlaveIni = null;
            lblCitaNombre.Location = new Point(0, 0);
            lblCitaNombre.Name = "lblCitaNombre";
            lblCitaNombre.Padding = new Padding(10, 0, 0, 0);
            lblCitaNombre.SeccionIni = null;
            lblCitaNombre.Size = new Size(338, 44);
            lblCitaNombre.TabIndex = 0;
            lblCitaNombre.TablaEtiexcel = null;
            lblCitaNombre.Text = "Cita";
            lblCitaNombre.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // pnlCitaInfo
            // 
            pnlCitaInfo.Controls.Add(pnlCitaFechaCompleta);
            pnlCitaInfo.Controls.Add(lblUbicacion);
            pnlCitaInfo.Dock = DockStyle.Bottom;
            pnlCitaInfo.Location = new Point(0, 44);
            pnlCitaInfo.Name = "pnlCitaInfo";
            pnlCitaInfo.Size = new Size(338, 24);
            pnlCitaInfo.TabIndex = 1;
            // 
            // pnlCitaFechaCompleta
            // 
            pnlCitaFechaCompleta.BackColor = Color.Transparent;
            pnlCitaFechaCompleta.Controls.Add(lblCitaFechaCompleta);
            pnlCitaFechaCompleta.Dock = DockStyle.Left;
            pnlCitaFechaCompleta.Location = new Point(37, 0);
            pnlCitaFechaCompleta.Name = "pnlCitaFechaCompleta";
            pnlCitaFechaCompleta.Size = new Size(200, 24);
            pnlCitaFechaCompleta.TabIndex = 1;
            // 
            // lblCitaFechaCompleta
            // 
            lblCitaFechaCompleta.BackColor = Color.Transparent;
            lblCitaFechaCompleta.campoTipoFicherocli = null;
            lblCitaFechaCompleta.Dock = DockStyle.Fill;
            lblCitaFechaCompleta.LlaveEtiexcel = null;
            lblCitaFechaCompleta.LlaveIni = null;
            lblCitaFechaCompleta.Location = new Point(0, 0);
            lblCitaFechaCompleta.Name = "lblCitaFechaCompleta";
            lblCitaFechaCompleta.Padding = new Padding(10, 0, 0, 0);
            lblCitaFechaCompleta.SeccionIni = null;
            lblCitaFechaCompleta.Size = new Size(200, 24);
            lblCitaFechaCompleta.TabIndex = 0;
            lblCitaFechaCompleta.TablaEtiexcel = null;
            lblCitaFechaCompleta.Text = "00/00/0000";
            lblCitaFechaCompleta.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblUbicacion
            // 
            lblUbicacion.AutoSize = true;
            lblUbicacion.BackColor = Color.Transparent;
            lblUbicacion.campoTipoFicherocli = null;
            lblUbicacion.Dock = DockStyle.Left;
            lblUbicacion.Font = new Font("Roboto", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblUbicacion.ForeColor = Color.FromArgb(135, 135, 135);
            lblUbicacion.LlaveEtiexcel = null;
            lblUbicacion.LlaveIni = null;
            lblUbicacion.Location = new Point(0, 0);
            lblUbicacion.Margin = new Padding(3, 5, 3, 0);
            lblUbicacion.Name = "lblUbicacion";
            lblUbicacion.Padding = new Padding(10, 4, 0, 0);
            lblUbicacion.SeccionIni = null;
            lblUbicacion.Size = new Size(37, 20);
            lblUbicacion.TabIndex = 1;
            lblUbicacion.TablaEtiexcel = null;
            lblUbicacion.Text = "Loc";
            lblUbicacion.TextAlign = ContentAlignment.MiddleLeft;
            lblUbicacion.Visible = false;
            // 
            // pnlContenido
            // 
            pnlContenido.BackColor = Color.WhiteSmoke;
            pnlContenido.Controls.Add(pnlCita);
            pnlContenido.Controls.Add(pnlFecha);
            pnlContenido.Dock = DockStyle.Fill;
            pnlContenido.Location = new Point(0, 0);
            pnlContenido.Name = "pnlContenido";
            pnlContenido.Size = new Size(419, 68);
            pnlContenido.TabIndex = 1;
            // 
            // pnlSeparador
            // 
            pnlSeparador.BackColor = Color.FromArgb(145, 210, 60);
            pnlSeparador.Dock = DockStyle.Top;
            pnlSeparador.Location = new Point(0, 0);
            pnlSeparador.Name = "pnlSeparador";
            pnlSeparador.Size = new Size(419, 1);
            pnlSeparador.TabIndex = 1;
            pnlSeparador.Visible = false;
            // 
            // pnlSeparador2
            // 
            pnlSeparador2.BackColor = Color.FromArgb(145, 210, 60);
            pnlSeparador2.Dock = DockStyle.Bottom;
            pnlSeparador2.Location = new Point(0, 68);
            pnlSeparador2.Name = "pnlSeparador2";
            pnlSeparador2.Size = new Size(419, 1);
            pnlSeparador2.TabIndex = 2;
            // 
            // pnlInfoCitaCorreo
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = SystemColors.Window;
            Controls.Add(pnlSeparador);
            Controls.Add(pnlContenido);
            Controls.Add(pnlSeparador2);
            Name = "pnlInfoCitaCorreo";
            Size = new Size(419, 69);
            pnlFecha.ResumeLayout(false);
            pnlFechaNumDia.ResumeLayout(false);
            pnlFechaMes.ResumeLayout(false);
            pnlFechaDia.ResumeLayout(false);
            pnlCita.ResumeLayout(false);
            pnlCitaNombre.ResumeLayout(false);
            pnlCitaInfo.ResumeLayout(false);
            pnlCitaInfo.PerformLayout();
            pnlCitaFechaCompleta.ResumeLayout(false);
            pnlContenido.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion Diseño


        #region Enumerados internos
        /// <summary>
        /// The order must stay Monday first to match the shifted index computed in CargarDatosCita.
        /// </summary>
        public enum Dia
        {
            Lun,
            Mar,
            Mie,
            Jue,
            Vie,
            Sab,
            Dom
        }

        /// <summary>
        /// Explicit 1 aligns the values with DateTime.Month, which runs from 1 to 12.
        /// </summary>
        public enum Mes
        {
            Ene = 1,
            Feb,
            Mar,
            Abr,
            May,
            Jun,
            Jul,
            Ago,
            Sep,
            Oct,
            Nov,
            Dic
        }
        #endregion
    }
}
