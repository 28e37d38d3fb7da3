/*
 * Implements a collapsible panel: clicking the title bar, its label or its arrow image switches
 * between the full height and the height of the title bar alone. On each switch the height change
 * is passed to sibling MNAccordion controls that lie lower in the same parent and to an optional
 * FillControl, and it is reported through EstadoCambiado. The Designer attribute lets child
 * controls be dropped into the Contenido panel at design time.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Windows.Forms.Design;

namespace Controles.IxraLix
{
    [System.ComponentModel.Designer(typeof(ControlDesigner))]
    public partial class MNAccordion : UserControl
    {
        #region Propiedades
        /// <summary>
        /// Not set in the constructor, so a new instance starts as Expandido, the enum's first
        /// value; assigning it directly does not resize anything, only a title click does.
        /// </summary>
        public EstadoPanel Estado
        {
            get;
            set;
        }
        public string Titulo
        {
            get { return lblTitulo.Text; }
            set { lblTitulo.Text = value; }
        }
        /// <summary>
        /// Content serialization makes the designer write out the panel's child controls instead of
        /// replacing the panel, which InitializeComponent creates.
        /// </summary>
        [System.ComponentModel.Category("Appearance"), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public Panel Contenido
        {
            get { return pnlContenido; }
        }
        /// <summary>
        /// Control outside the accordion that is shifted and resized by the same amount on every
        /// switch, so it follows the space the accordion frees or takes back; null means none.
        /// </summary>
        public Control FillControl
        {
            get;
            set;
        }
        #endregion

        public delegate void EstadoCambiadoHandler(object sender, EstadoCambiadoArgs args);
        public event EstadoCambiadoHandler EstadoCambiado;



        public enum EstadoPanel
        {
            Expandido,
            Contraido
        }

        public MNAccordion()
        {
            InitializeComponent();
            // Starting expanded height; every collapse overwrites it with the current height, so a
            // resize made while expanded is what the next expand restores.
            DefaultHeight = this.Height;
        }



        private void AjustarControles()
        {
            // With no parent there are no siblings to shift, and the FillControl adjustment and
            // the event are skipped as well.
            if (this.Parent == null || this.Parent.Controls == null)
                return;

            //Cálcula la variación de altura de este panel
            int sentido = Estado == EstadoPanel.Contraido ? -1 : 1;
            // Estado has already been switched by the click handler. Example: DefaultHeight 105
            // and a 31-pixel title give -74 on collapse and +74 on expand, so lower siblings move
            // up and later back down by the same amount.
            int diferencial = sentido * (DefaultHeight - pnlTitulo.Height);

            //Mueve el resto de paneles de abajo a su nueva posición
            foreach (Control c in this.Parent.Controls)
            {
                //Lo salta si es él mismo
                if (c == this)
                    continue;

                if (c is MNAccordion)
                {
                    MNAccordion pnl = c as MNAccordion;

                    //Los que están debajo, los mueve verticalmente
                    if (pnl.Location.Y > this.Location.Y )
                    {
                        // Only accordions strictly below this one by Y are moved; controls of
                        // other types in the parent stay where they are.
                        pnl.Location = new Point(pnl.Location.X, pnl.Location.Y + diferencial);
                    }
                }
            }

            //Ajusta el Control que se quede encorsetado en el interior de este componente
            if (FillControl != null)
            {
                // Moves by the difference and changes height the opposite way: on a -74 collapse
                // it moves up 74 pixels and grows 74 taller.
                FillControl.Location = new Point(FillControl.Location.X, FillControl.Location.Y + diferencial);
                FillControl.Size = new Size(FillControl.Size.Width, FillControl.Size.Height - diferencial);
            }

            //Dispara evento EstadoCambiado si corresponde
            if (EstadoCambiado != null)
                EstadoCambiado(null, new EstadoCambiadoArgs { DifferentialHeight = diferencial });
        }


        /// <summary>
        /// State, height and arrow image are all updated before AjustarControles runs, because it
        /// reads Estado to choose the sign of the shift.
        /// </summary>
        private void pnlTitulo_Click(object sender, EventArgs e)
        {
            if (Estado == EstadoPanel.Contraido)
            {
                //Expande
                this.Height = DefaultHeight;
                imgEstado.Image = Controles.Properties.Resources.flecha_abajo;
                Estado = EstadoPanel.Expandido;
                this.Contenido.Visible = true;
            }
            else
            {
                //Colapsa
                DefaultHeight = this.Height;
                this.Height = pnlTitulo.Height;
                imgEstado.Image = Controles.Properties.Resources.flecha_derecha;
                Estado = EstadoPanel.Contraido;
                this.Contenido.Visible = false;
            }

            AjustarControles();
        }

        private int DefaultHeight;
    }

    /// <summary>
    /// Holds the signed pixel change of the accordion's height, negative when it collapses.
    /// </summary>
    public class EstadoCambiadoArgs
    {
        public int DifferentialHeight
        {
            get;
            set;
        }
    }
}
