/*
 * Offers every Accion value except those in ACCIONES_VENTANA in a large-icon list, each with its
 * name and image, and records the chosen one on acceptance. When Globales.GetTipoZona says the
 * action takes a zone, a nested frmSeleccionarZona opens with Cara as its starting value, and its
 * result goes into AccionParam. Activating an item in the list follows the same handler as the
 * Aceptar button.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Comun.Odontograma.Auxiliar;
using Modelo.Contexto;
using Modelo.Conversores;
using Modelo.Odontogramas;
using Modelo.Odontogramas.Auxiliar;

namespace Comun.Odontograma
{
    /// <summary>
    /// Elección del gráfico (Accion) de un tratamiento entre las acciones que se marcan en una pieza; las de la propia
    /// ventana del odontograma no se ofrecen. Si la acción va sobre una cara o una raíz se pide la zona, que queda en
    /// AccionParam.
    /// </summary>
    public class frmSeleccionarAccion : Controles.IxraLix.LorreVik
    {
        /// <summary>
        /// Values left out of the list built in the constructor.
        /// </summary>
        private static readonly Accion[] ACCIONES_VENTANA =
        {
            Accion.MoverPieza, Accion.Restaurar, Accion.RotarPieza, Accion.Deshacer, Accion.Rehacer,
            Accion.CambiarTipo, Accion.Activar, Accion.Periodoncia
        };

        private ListView lstAcciones;
        private ImageList imagenes;
        private Button btnAceptar;
        private Button btnCancelar;

        /// <summary> Zona actual del tratamiento, la que se propone si la acción elegida lleva zona </summary>
        public int? Cara { get; set; }

        public Accion AccionSeleccionada { get; private set; } = Accion.Ninguna;

        /// <summary> Zona elegida para la acción (int); null si no lleva zona o no se eligió </summary>
        public object AccionParam { get; private set; }

        public frmSeleccionarAccion(ContextoUsu contexto, SesionOdontograma sesion)
        {
            InitializeComponent();
            foreach (Accion accion in Enum.GetValues(typeof(Accion)).Cast<Accion>().Where(a => !ACCIONES_VENTANA.Contains(a)))
            {
                string nombre = Globales.obtenerNombreAccion(accion);
                // Falls back to the enum's description when Globales gives no name.
                if (string.IsNullOrEmpty(nombre))
                    nombre = ((Enum)accion).ToDescription();
                // Ninguna skips the image lookup, so it appears as a text-only item.
                Image imagen = accion == Accion.Ninguna ? null : Globales.obtenerImagenAccion(accion);
                ListViewItem item = new ListViewItem(nombre) { Tag = accion };
                if (imagen != null)
                {
                    // Images are keyed by the enum name so each item can refer to its own image
                    // through ImageKey.
                    imagenes.Images.Add(accion.ToString(), imagen);
                    item.ImageKey = accion.ToString();
                }
                lstAcciones.Items.Add(item);
            }
        }

        private void InitializeComponent()
        {
            this.lstAcciones = new ListView();
            this.imagenes = new ImageList();
            this.btnAceptar = new Button();
            this.btnCancelar = new Button();
            this.SuspendLayout();
            // 
            // imagenes
            // 
            this.imagenes.ColorDepth = ColorDepth.Depth32Bit;
            this.imagenes.ImageSize = new Size(32, 32);
            // 
            // lstAcciones
            // 
            this.lstAcciones.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lstAcciones.HideSelection = false;
            this.lstAcciones.LargeImageList = this.imagenes;
            this.lstAcciones.Location = new Point(12, 12);
            this.lstAcciones.MultiSelect = false;
            this.lstAcciones.Name = "lstAcciones";
            this.lstAcciones.Size = new Size(476, 300);
            this.lstAcciones.View = View.LargeIcon;
            this.lstAcciones.ItemActivate += new EventHandler(this.btnAceptar_Click);
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnAceptar.Location = new Point(332, 322);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(75, 25);
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            this.btnCancelar.Location = new Point(413, 322);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(75, 25);
            this.btnCancelar.Text = "Cancelar";
            // 
            // frmSeleccionarAccion
            // 
            this.AcceptButton = this.btnAceptar;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(500, 358);
            this.Controls.Add(this.lstAcciones);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.btnCancelar);
            this.MinimizeBox = false;
            this.Name = "frmSeleccionarAccion";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Seleccionar gráfico";
            this.ResumeLayout(false);
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // With nothing selected, the click is ignored and the form stays open.
            if (lstAcciones.SelectedItems.Count == 0)
                return;
            AccionSeleccionada = (Accion)lstAcciones.SelectedItems[0].Tag;
            // Reset so the zone of a previous choice is not carried over to an action that has
            // none.
            AccionParam = null;
            if (Globales.GetTipoZona(AccionSeleccionada) != TipoZonaTratamiento.SinZona)
            {
                using (frmSeleccionarZona frm = new frmSeleccionarZona(AccionSeleccionada, Cara))
                {
                    // If the zone dialog is cancelled or returns no zone, AccionParam stays null
                    // but the action is still accepted with OK.
                    if (frm.ShowDialog(this) == DialogResult.OK && frm.Seleccion.HasValue)
                        AccionParam = frm.Seleccion.Value;
                }
            }
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
