/*
 * A rounded-corner chip showing a group member's photo and name. Clicking its close icon raises
 * EliminadoUsuarioGrupo with that member, so the owner can remove it. The clip region is rebuilt
 * from Radius at construction, on every resize and whenever Radius changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Modelo.FenbeNor.Entidades;

namespace Comun.BrimeTia.ControlesChat
{
    public partial class pnlNuevoUsuarioGrupo : UserControl
    {
        public delegate void NotificarNuevoMensajeHandler(object sender, Comun.BrimeTia.Auxiliar.EventEliminarUsuarioGrupo e);
        public event NotificarNuevoMensajeHandler EliminadoUsuarioGrupo;

        static string Instancia { get { return AppContext.AppContext.instancia; } }
        static int NumEmpresa { get { return AppContext.AppContext.numEmpresa; } }
        static Modelo.Entidades.Operador Operador { get { return AppContext.AppContext.operador; } }



        private OperadorChat _usuario;
        public OperadorChat Usuario
        {
            get { return _usuario; }
            set
            {
                // Reloads only when the operator code differs, so assigning another object with
                // the same Codope keeps the old object and display. Before the first assignment
                // _usuario is null, so the comparison is against null.
                if (value.Codope != _usuario?.Codope)
                {
                    _usuario = value;

                    CargarDatos();
                }
            }
        }

        public pnlNuevoUsuarioGrupo()
        {
            InitializeComponent();

            RecreateRegion();
        }

        private void CargarDatos()
        {
            pctFoto.BackgroundImage = Usuario.ImagenConversacion;
            lblNombre.Text = Usuario.NombreOperador;
        }

        /// <summary>
        /// Used as both width and height of each arc's bounding box, so it acts as the corner
        /// diameter. For example, 12 gives corners rounded over 6 pixels.
        /// </summary>
        int _radius = 12;
        [DefaultValue(12)]
        public int Radius
        {
            get { return _radius; }
            set { _radius = value; RecreateRegion(); }
        }

        /// <summary>
        /// Adds four quarter arcs clockwise, starting top-left at 180°, then top-right,
        /// bottom-right and bottom-left. CloseAllFigures joins them with straight edges.
        /// </summary>
        static GraphicsPath GetRoundRectagle(Rectangle bounds, int radius)
        {
            var path = new GraphicsPath();
            path.AddArc(bounds.X, bounds.Y, radius, radius, 180, 90);
            path.AddArc(bounds.X + bounds.Width - radius, bounds.Y, radius, radius, 270, 90);
            path.AddArc(bounds.X + bounds.Width - radius, bounds.Y + bounds.Height - radius, radius, radius, 0, 90);
            path.AddArc(bounds.X, bounds.Y + bounds.Height - radius, radius, radius, 90, 90);
            path.CloseAllFigures();



            return path;
        }

        private void RecreateRegion()
        {
            var bounds = ClientRectangle;
            // Shrinking by one keeps the right and bottom arcs inside the client area.
            bounds.Width--;
            bounds.Height--;
            using (var path = GetRoundRectagle(bounds, Radius))
                Region = new Region(path);
            Invalidate();
        }

        /// <summary>
        /// AutoSize growth for a longer name, up to 300×24, changes the size, so the region must be
        /// rebuilt or the corners keep the old bounds.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            RecreateRegion();
        }

        private void pctCerrar_Click(object sender, EventArgs e)
        {
            // The sender passed on is the clicked picture box, not this control, and the event
            // args carry Usuario.
            EliminadoUsuarioGrupo?.Invoke(sender, new BrimeTia.Auxiliar.EventEliminarUsuarioGrupo(this.Usuario));
        }
    }
}
