using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Controles.IxraLix;

namespace Comun.Escaner
{
    /// <summary>
    /// Espera al documento que escanea el programa de escritorio (EnviarDatos.enviarEscaner le pide el escaneo). El programa
    /// devuelve la ruta del fichero escaneado con un WM_COPYDATA a esta ventana; el usuario puede también indicar el fichero
    /// escaneado a mano o cancelar la espera.
    /// </summary>
    public class frmEsperandoEscaner : LorreVik
    {
        public delegate void DocumentoEscaneadoHandler(object sender, string ruta);
        /// <summary> Se lanza con la ruta del documento escaneado, antes de cerrarse la ventana </summary>
        public event DocumentoEscaneadoHandler DocumentoEscaneado;

        private const int WM_COPYDATA = 0x004A;

        [StructLayout(LayoutKind.Sequential)]
        private struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            public IntPtr lpData;
        }

        private readonly Label lblEsperando = new Label();
        private readonly Button btnSeleccionar = new Button();
        private readonly Button btnCancelar = new Button();

        public frmEsperandoEscaner()
        {
            Text = "Escáner";
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(360, 110);

            lblEsperando.Text = "Esperando el documento del escáner...";
            lblEsperando.TextAlign = ContentAlignment.MiddleCenter;
            lblEsperando.SetBounds(10, 10, 340, 50);

            btnSeleccionar.Text = "Seleccionar fichero...";
            btnSeleccionar.SetBounds(10, 70, 160, 28);
            btnSeleccionar.Click += (s, e) => SeleccionarFichero();

            btnCancelar.Text = "Cancelar";
            btnCancelar.SetBounds(250, 70, 100, 28);
            btnCancelar.DialogResult = DialogResult.Cancel;
            CancelButton = btnCancelar;

            Controls.AddRange(new Control[] { lblEsperando, btnSeleccionar, btnCancelar });
        }

        /// <summary> Entrega el documento escaneado y cierra la espera </summary>
        private void Escaneado(string ruta)
        {
            if (string.IsNullOrEmpty(ruta) || !File.Exists(ruta)) return;
            DocumentoEscaneado?.Invoke(this, ruta);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void SeleccionarFichero()
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Title = "Documento escaneado";
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    Escaneado(dlg.FileName);
            }
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_COPYDATA && m.LParam != IntPtr.Zero)
            {
                COPYDATASTRUCT datos = (COPYDATASTRUCT)Marshal.PtrToStructure(m.LParam, typeof(COPYDATASTRUCT));
                string ruta = datos.lpData == IntPtr.Zero ? null : Marshal.PtrToStringUni(datos.lpData, datos.cbData / 2).TrimEnd('\0');
                m.Result = (IntPtr)1;
                BeginInvoke(new Action(() => Escaneado(ruta)));
                return;
            }
            base.WndProc(ref m);
        }
    }
}
