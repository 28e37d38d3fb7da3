/*
 * Asks whether a copy, duplicate or transfer applies only to the selected item or to every item in
 * the list, and reports the answer through OpcionSeleccionada. The constructors that take a dialog
 * type and an action build the title, question and radio texts with the static helpers, picking
 * article and gender from the dialog type. They then pass plain strings to the text constructor,
 * which is the only one that calls InitializeComponent. Aceptar reads the radio buttons, while
 * Cancelar closes with DialogResult.Cancel and leaves Indeterminada.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Modelo.Gestor;
using static Modelo.Servicios.ServicioFicheros.ServicioFicheros;

namespace Comun.Seleccion
{
    /// <summary> Pregunta si una operación se aplica sólo al elemento seleccionado o a todos </summary>
    public class frmElegirOpcion : Controles.IxraLix.LorreVik
    {
        public enum Opcion
        {
            Indeterminada,
            SoloSeleccionada,
            Todas
        }

        public enum TipoDialogoEnum
        {
            Actuacion,
            Expediente,
            FicheroBD,
            FicheroBDFem
        }

        public enum TipoAccionEnum
        {
            Copiar,
            Copia,
            Duplicar,
            Traspaso
        }

        private Label lblPregunta;
        private RadioButton radSoloSeleccionada;
        private RadioButton radTodas;
        private Button btnAceptar;
        private Button btnCancelar;

        /// <summary> Opción elegida; Indeterminada si se cancela </summary>
        public Opcion OpcionSeleccionada { get; private set; } = Opcion.Indeterminada;

        public frmElegirOpcion(string titulo, string pregunta, string textoSoloSeleccionada, string textoTodas)
        {
            InitializeComponent();
            Text = titulo;
            lblPregunta.Text = pregunta;
            radSoloSeleccionada.Text = textoSoloSeleccionada;
            radTodas.Text = textoTodas;
        }

        public frmElegirOpcion(TipoDialogoEnum tipoDialogo, TipoAccionEnum tipoAccion, ModulosControl modulo)
            : this(tipoDialogo, tipoAccion, Objeto(tipoDialogo, modulo.ToString()))
        {
        }

        public frmElegirOpcion(TipoDialogoEnum tipoDialogo, TipoAccionEnum tipoAccion, TipoFichero tipoFichero)
            : this(tipoDialogo, tipoAccion, Objeto(tipoDialogo, tipoFichero.ToString()))
        {
        }

        private frmElegirOpcion(TipoDialogoEnum tipoDialogo, TipoAccionEnum tipoAccion, string objeto)
            : this(Titulo(tipoAccion), string.Format("¿Deseas {0} sólo {1} o {2}?", Verbo(tipoAccion), Seleccionado(tipoDialogo, objeto), Todos(tipoDialogo, objeto)),
                   string.Format("Sólo {0}", Seleccionado(tipoDialogo, objeto)), string.Format("{0}{1}", char.ToUpper(Todos(tipoDialogo, objeto)[0]), Todos(tipoDialogo, objeto).Substring(1)))
        {
        }

        private static string Objeto(TipoDialogoEnum tipoDialogo, string nombreFichero)
        {
            switch (tipoDialogo)
            {
                case TipoDialogoEnum.Actuacion: return "actuación";
                case TipoDialogoEnum.Expediente: return "expediente";
                // For the two file types the name passed in is lower-cased, and "ficha" is used
                // when that name is null or empty.
                default: return string.IsNullOrEmpty(nombreFichero) ? "ficha" : nombreFichero.ToLower();
            }
        }

        /// <summary>
        /// Actuacion and FicheroBDFem take the feminine forms "la ... seleccionada" and "todas
        /// las"; every other type takes the masculine ones.
        /// </summary>
        private static bool Femenino(TipoDialogoEnum tipoDialogo)
        {
            return tipoDialogo == TipoDialogoEnum.Actuacion || tipoDialogo == TipoDialogoEnum.FicheroBDFem;
        }

        private static string Seleccionado(TipoDialogoEnum tipoDialogo, string objeto)
        {
            return Femenino(tipoDialogo) ? string.Format("la {0} seleccionada", objeto) : string.Format("el {0} seleccionado", objeto);
        }

        private static string Todos(TipoDialogoEnum tipoDialogo, string objeto)
        {
            return Femenino(tipoDialogo) ? "todas las de la lista" : "todos los de la lista";
        }

        /// <summary>
        /// Copiar and Copia both fall into the default branch and read as "copiar".
        /// </summary>
        private static string Verbo(TipoAccionEnum tipoAccion)
        {
            switch (tipoAccion)
            {
                case TipoAccionEnum.Duplicar: return "duplicar";
                case TipoAccionEnum.Traspaso: return "traspasar";
                default: return "copiar";
            }
        }

        private static string Titulo(TipoAccionEnum tipoAccion)
        {
            switch (tipoAccion)
            {
                case TipoAccionEnum.Duplicar: return "Duplicar";
                case TipoAccionEnum.Traspaso: return "Traspasar";
                default: return "Copiar";
            }
        }

        private void InitializeComponent()
        {
            this.lblPregunta = new Label();
            this.radSoloSeleccionada = new RadioButton();
            this.radTodas = new RadioButton();
            this.btnAceptar = new Button();
            this.btnCancelar = new Button();
            this.SuspendLayout();
            // 
            // lblPregunta
            // 
            this.lblPregunta.Location = new Point(12, 12);
            this.lblPregunta.Name = "lblPregunta";
            this.lblPregunta.Size = new Size(376, 36);
            // 
            // radSoloSeleccionada
            // 
            this.radSoloSeleccionada.Checked = true;
            this.radSoloSeleccionada.Location = new Point(24, 54);
            this.radSoloSeleccionada.Name = "radSoloSeleccionada";
            this.radSoloSeleccionada.Size = new Size(364, 22);
            // 
            // radTodas
            // 
            this.radTodas.Location = new Point(24, 80);
            this.radTodas.Name = "radTodas";
            this.radTodas.Size = new Size(364, 22);
            // 
            // btnAceptar
            // 
            this.btnAceptar.Location = new Point(232, 114);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(75, 25);
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            this.btnCancelar.Location = new Point(313, 114);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(75, 25);
            this.btnCancelar.Text = "Cancelar";
            // 
            // frmElegirOpcion
            // 
            this.AcceptButton = this.btnAceptar;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(400, 150);
            this.Controls.Add(this.lblPregunta);
            this.Controls.Add(this.radSoloSeleccionada);
            this.Controls.Add(this.radTodas);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.btnCancelar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmElegirOpcion";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // Any state other than radTodas checked counts as SoloSeleccionada, which is also the
            // option checked when the dialog opens.
            OpcionSeleccionada = radTodas.Checked ? Opcion.Todas : Opcion.SoloSeleccionada;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
