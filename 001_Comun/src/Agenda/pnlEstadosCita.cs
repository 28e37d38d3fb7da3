/*
 * Header strip of the agenda, with a right-to-left row of state buttons, a hint label and a hidden
 * quick-action panel on the left. It has no logic of its own and passes state loading to the
 * SchedulerControlPanel set in scpAgenda.
 */
using System.Drawing;
using System.Windows.Forms;
using Comun.Acciones_Rápidas;

namespace Comun.Agenda
{
    /// <summary>
    /// Cabecera de la agenda con los botones de estado de la cita seleccionada y las acciones rápidas
    /// </summary>
    public class pnlEstadosCita : UserControl
    {
        public FlowLayoutPanel BotonesEstado;
        public Label labelEstados;
        public Panel panelAccionesRapidas;
        public ctlAccionesRapidas ctlAccionesRapidas;

        public SchedulerControlPanel scpAgenda { get; set; }

        public pnlEstadosCita()
        {
            InitializeComponent();
        }

        /// <summary>
        /// La agenda rellena los botones de estado de la cita seleccionada
        /// </summary>
        public void CargarEstadosCita()
        {
            // Does nothing until scpAgenda has been assigned.
            scpAgenda?.CargarEstadosCita();
        }

        private void InitializeComponent()
        {
            this.BotonesEstado = new FlowLayoutPanel();
            this.labelEstados = new Label();
            this.panelAccionesRapidas = new Panel();
            this.ctlAccionesRapidas = new ctlAccionesRapidas();
            this.panelAccionesRapidas.SuspendLayout();
            this.SuspendLayout();
            // 
            // BotonesEstado
            // 
            this.BotonesEstado.Dock = DockStyle.Fill;
            this.BotonesEstado.FlowDirection = FlowDirection.RightToLeft;
            this.BotonesEstado.WrapContents = false;
            this.BotonesEstado.Name = "BotonesEstado";
            this.BotonesEstado.Visible = false;
            // 
            // labelEstados
            // 
            this.labelEstados.Dock = DockStyle.Fill;
            this.labelEstados.ForeColor = Color.Gray;
            this.labelEstados.Name = "labelEstados";
            this.labelEstados.Text = "Seleccione una cita para cambiar su estado";
            this.labelEstados.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // panelAccionesRapidas
            // 
            this.panelAccionesRapidas.Controls.Add(this.ctlAccionesRapidas);
            this.panelAccionesRapidas.Dock = DockStyle.Left;
            this.panelAccionesRapidas.Name = "panelAccionesRapidas";
            this.panelAccionesRapidas.Size = new Size(244, 42);
            this.panelAccionesRapidas.Visible = false;
            // 
            // ctlAccionesRapidas
            // 
            this.ctlAccionesRapidas.Dock = DockStyle.Fill;
            this.ctlAccionesRapidas.Name = "ctlAccionesRapidas";
            // 
            // pnlEstadosCita
            // 
            this.BackColor = Color.White;
            this.Controls.Add(this.BotonesEstado);
            this.Controls.Add(this.labelEstados);
            this.Controls.Add(this.panelAccionesRapidas);
            this.Name = "pnlEstadosCita";
            this.Size = new Size(975, 42);
            this.panelAccionesRapidas.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
