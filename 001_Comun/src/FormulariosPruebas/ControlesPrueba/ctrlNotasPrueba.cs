/*
 * User control for a notes entry of a test form: a title label from the pruebascontrolesformulario
 * row above a RichHtmlEditor, exposed as Campo, which fills the remaining space.
 * ObtenerTipoControlPrueba reports NOTA. There is no SetValor here, so callers work with Campo
 * directly.
 */
using Controles;
using Modelo.Contexto;
using Modelo.Entidades;
using Modelo.Servicios.ServicioPruebasForms;
using System.Drawing;
using System.Windows.Forms;

namespace Comun.FormulariosPruebas.ControlesPrueba
{
    /// <summary>
    /// Notas de un formulario de pruebas en las que se escribe el texto
    /// </summary>
    public class ctrlNotasPrueba : UserControl, ICtrlControlPrueba
    {
        private readonly ContextoUsu contexto;
        private Label lblTitulo;

        public pruebascontrolesformulario PruebasControl { get; private set; }

        /// <summary> Editor con el texto de las notas </summary>
        public RichHtmlEditor Campo { get; private set; }

        public ctrlNotasPrueba(ContextoUsu contexto, pruebascontrolesformulario pruebascontrol)
        {
            // Runs before the title assignment because it creates lblTitulo.
            InitializeComponent();
            this.contexto = contexto;
            this.PruebasControl = pruebascontrol;
            lblTitulo.Text = pruebascontrol.titulo;
        }

        public ServicioPruebasForms.TipoControlPrueba ObtenerTipoControlPrueba()
        {
            return ServicioPruebasForms.TipoControlPrueba.NOTA;
        }

        private void InitializeComponent()
        {
            this.lblTitulo = new Label();
            this.Campo = new RichHtmlEditor();
            this.SuspendLayout();
            // 
            // lblTitulo
            // 
            this.lblTitulo.Dock = DockStyle.Top;
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Size = new Size(740, 20);
            this.lblTitulo.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // Campo
            // 
            this.Campo.Dock = DockStyle.Fill;
            this.Campo.Name = "Campo";
            this.Campo.TabIndex = 0;
            // 
            // ctrlNotasPrueba
            // 
            this.BackColor = Color.White;
            this.Controls.Add(this.Campo);
            this.Controls.Add(this.lblTitulo);
            this.Name = "ctrlNotasPrueba";
            this.Padding = new Padding(20, 3, 20, 3);
            this.Size = new Size(740, 160);
            this.ResumeLayout(false);
        }
    }
}
