/*
 * User control that shows one test-form field: a title label taken from the
 * pruebascontrolesformulario row above a single-line TextBox. Callers read the value through Campo
 * or set it with SetValor. ObtenerTipoControlPrueba reports CAMPO, so code holding only
 * ICtrlControlPrueba can tell field controls apart.
 */
using Modelo.Contexto;
using Modelo.Entidades;
using Modelo.Servicios.ServicioPruebasForms;
using System.Drawing;
using System.Windows.Forms;

namespace Comun.FormulariosPruebas.ControlesPrueba
{
    /// <summary>
    /// Campo de un formulario de pruebas en el que se rellena un valor
    /// </summary>
    public class ctrlCampoPrueba : UserControl, ICtrlControlPrueba
    {
        private readonly ContextoUsu contexto;
        private Label lblTitulo;

        public pruebascontrolesformulario PruebasControl { get; private set; }

        /// <summary> Control con el valor del campo </summary>
        public TextBox Campo { get; private set; }

        public ctrlCampoPrueba(ContextoUsu contexto, pruebascontrolesformulario pruebascontrol)
        {
            // InitializeComponent has to run first because it creates lblTitulo. The title
            // assignment below would otherwise find it null.
            InitializeComponent();
            this.contexto = contexto;
            this.PruebasControl = pruebascontrol;
            lblTitulo.Text = pruebascontrol.titulo;
        }

        public ServicioPruebasForms.TipoControlPrueba ObtenerTipoControlPrueba()
        {
            return ServicioPruebasForms.TipoControlPrueba.CAMPO;
        }

        public void SetValor(string valor)
        {
            Campo.Text = valor;
        }

        /// <summary>
        /// lblTitulo is added last, so it docks first and sits above the TextBox.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTitulo = new Label();
            this.Campo = new TextBox();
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
            this.Campo.Dock = DockStyle.Top;
            this.Campo.Name = "Campo";
            this.Campo.TabIndex = 0;
            // 
            // ctrlCampoPrueba
            // 
            this.BackColor = Color.White;
            this.Controls.Add(this.Campo);
            this.Controls.Add(this.lblTitulo);
            this.Name = "ctrlCampoPrueba";
            this.Padding = new Padding(20, 3, 20, 3);
            this.Size = new Size(740, 50);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
