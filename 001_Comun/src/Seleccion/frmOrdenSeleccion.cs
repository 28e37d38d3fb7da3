/*
 * Lets the user reorder a list in a ListBox with the Subir and Bajar buttons. The form works on a
 * private copy, _orden, and replaces the contents of the caller's list only on Aceptar, so
 * cancelling leaves that list as it was. Each item is shown through OnFormat, or through
 * Convert.ToString when no handler is attached.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Comun.Seleccion
{
    /// <summary> Permite al usuario ordenar una lista; al aceptar, la lista recibida queda en el orden elegido </summary>
    public class frmOrdenSeleccion<T> : Controles.IxraLix.LorreVik
    {
        private readonly List<T> _elementos;
        private readonly List<T> _orden;

        /// <summary> Texto con el que se muestra cada elemento (por defecto, ToString) </summary>
        public event Func<T, string> OnFormat;

        private Label lblTexto;
        private ListBox lstElementos;
        private Button btnSubir;
        private Button btnBajar;
        private Button btnAceptar;
        private Button btnCancelar;

        public frmOrdenSeleccion(List<T> elementos, string texto)
        {
            _elementos = elementos;
            _orden = new List<T>(elementos);
            InitializeComponent();
            lblTexto.Text = texto;
        }

        private void InitializeComponent()
        {
            this.lblTexto = new Label();
            this.lstElementos = new ListBox();
            this.btnSubir = new Button();
            this.btnBajar = new Button();
            this.btnAceptar = new Button();
            this.btnCancelar = new Button();
            this.SuspendLayout();
            // 
            // lblTexto
            // 
            this.lblTexto.Location = new Point(12, 9);
            this.lblTexto.Name = "lblTexto";
            this.lblTexto.Size = new Size(400, 30);
            // 
            // lstElementos
            // 
            this.lstElementos.Location = new Point(12, 42);
            this.lstElementos.Name = "lstElementos";
            this.lstElementos.Size = new Size(320, 212);
            // 
            // btnSubir
            // 
            this.btnSubir.Location = new Point(338, 42);
            this.btnSubir.Name = "btnSubir";
            this.btnSubir.Size = new Size(75, 25);
            this.btnSubir.Text = "Subir";
            this.btnSubir.Click += (s, e) => Mover(-1);
            // 
            // btnBajar
            // 
            this.btnBajar.Location = new Point(338, 73);
            this.btnBajar.Name = "btnBajar";
            this.btnBajar.Size = new Size(75, 25);
            this.btnBajar.Text = "Bajar";
            this.btnBajar.Click += (s, e) => Mover(1);
            // 
            // btnAceptar
            // 
            this.btnAceptar.Location = new Point(257, 264);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(75, 25);
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            this.btnCancelar.Location = new Point(338, 264);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(75, 25);
            this.btnCancelar.Text = "Cancelar";
            // 
            // frmOrdenSeleccion
            // 
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(425, 300);
            this.Controls.Add(this.lblTexto);
            this.Controls.Add(this.lstElementos);
            this.Controls.Add(this.btnSubir);
            this.Controls.Add(this.btnBajar);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.btnCancelar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmOrdenSeleccion";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Ordenar";
            this.Load += (s, e) => CargarLista(0);
            this.ResumeLayout(false);
        }

        private string Formatear(T elemento)
        {
            return OnFormat != null ? OnFormat(elemento) : Convert.ToString(elemento);
        }

        private void CargarLista(int seleccionado)
        {
            lstElementos.Items.Clear();
            foreach (T elemento in _orden)
                lstElementos.Items.Add(Formatear(elemento));
            if (lstElementos.Items.Count > 0)
                lstElementos.SelectedIndex = Math.Max(0, Math.Min(seleccionado, lstElementos.Items.Count - 1));
        }

        private void Mover(int desplazamiento)
        {
            int indice = lstElementos.SelectedIndex;
            int destino = indice + desplazamiento;
            // Nothing moves when no row is selected or when the move would leave the list, such as
            // Subir on the first item.
            if (indice < 0 || destino < 0 || destino >= _orden.Count) return;
            T elemento = _orden[indice];
            _orden.RemoveAt(indice);
            _orden.Insert(destino, elemento);
            CargarLista(destino);
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // The caller's list object is kept and refilled, so any reference the caller holds
            // sees the new order.
            _elementos.Clear();
            _elementos.AddRange(_orden);
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
