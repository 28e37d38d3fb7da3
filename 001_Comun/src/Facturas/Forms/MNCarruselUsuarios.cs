using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Comun.Facturas.Forms
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Elección de un usuario pasando de uno a otro con las flechas; Codigo es su icodsubusu.
    /// </summary>
    public class MNCarruselUsuarios : UserControl
    {
        private readonly Label lblTitulo;
        private readonly Label lblUsuario;
        private readonly Button btnAnterior;
        private readonly Button btnSiguiente;

        /// <summary>
        /// Se lanza cuando cambia el usuario elegido (Codigo).
        /// </summary>
        public event EventHandler UsuarioChanged;

        private DataTable usuarios;
        private int indice = -1;
        private int codigo;

        public MNCarruselUsuarios()
        {
            lblTitulo = new Label { Text = "Usuario", AutoSize = true, Location = new Point(0, 0) };
            btnAnterior = new Button { Text = "<", Size = new Size(24, 23), Location = new Point(0, 18) };
            lblUsuario = new Label { AutoEllipsis = true, TextAlign = ContentAlignment.MiddleCenter, Location = new Point(26, 18), Size = new Size(100, 23) };
            btnSiguiente = new Button { Text = ">", Size = new Size(24, 23), Location = new Point(128, 18) };
            btnAnterior.Click += (s, e) => Mover(-1);
            btnSiguiente.Click += (s, e) => Mover(1);
            lblUsuario.DoubleClick += (s, e) => SeleccionarUsuario();
            Controls.Add(lblTitulo);
            Controls.Add(btnAnterior);
            Controls.Add(lblUsuario);
            Controls.Add(btnSiguiente);
        }

        /// <summary>
        /// Carga los usuarios de la empresa y muestra el del código actual.
        /// </summary>
        public void CargarUsuarios(string instancia, int numEmpresa)
        {
            _instancia = instancia;
            _numEmpresa = numEmpresa;
            usuarios = ServicioUsuarios.obtenerListaNombresUsuarios(instancia, numEmpresa);
            Mostrar();
        }

        private string _instancia;
        private int _numEmpresa;

        /// <summary>
        /// Con true, doble clic sobre el usuario abre la lista de usuarios para elegirlo.
        /// </summary>
        public bool OnDoubleClickSeleccionarUsuarios { get; set; }

        private void SeleccionarUsuario()
        {
            if (!OnDoubleClickSeleccionarUsuarios || _instancia == null)
                return;
            using (frmUsuarios frm = new frmUsuarios(_instancia, _numEmpresa))
                if (frm.ShowDialog(this) == DialogResult.OK)
                    Codigo = frm.CodigoUsuario;
        }

        /// <summary>
        /// icodsubusu del usuario elegido.
        /// </summary>
        public int Codigo
        {
            get { return codigo; }
            set
            {
                bool cambia = codigo != value;
                codigo = value;
                Mostrar();
                if (cambia) UsuarioChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Oculta las flechas, de modo que el usuario no se puede cambiar.
        /// </summary>
        public bool OcultarSpinYBoton
        {
            get { return !btnAnterior.Visible; }
            set { btnAnterior.Visible = btnSiguiente.Visible = !value; }
        }

        /// <summary>
        /// Columnas de la rejilla de campos que ocupa el control (como MNCampo).
        /// </summary>
        public int ColumnasQueOcupa { get; set; }

        private void Mostrar()
        {
            indice = -1;
            if (usuarios != null)
                for (int i = 0; i < usuarios.Rows.Count; i++)
                    if (Convert.ToInt32(usuarios.Rows[i]["icodsubusu"]) == codigo) { indice = i; break; }
            lblUsuario.Text = indice >= 0 ? Convert.ToString(usuarios.Rows[indice]["nombre"]) : "";
        }

        private void Mover(int paso)
        {
            if (usuarios == null || usuarios.Rows.Count == 0) return;
            indice = indice < 0 ? 0 : (indice + paso + usuarios.Rows.Count) % usuarios.Rows.Count;
            codigo = Convert.ToInt32(usuarios.Rows[indice]["icodsubusu"]);
            lblUsuario.Text = Convert.ToString(usuarios.Rows[indice]["nombre"]);
            UsuarioChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (btnSiguiente == null) return;
            btnSiguiente.Left = Width - btnSiguiente.Width;
            lblUsuario.Width = Math.Max(0, btnSiguiente.Left - lblUsuario.Left - 2);
        }
    }
}
