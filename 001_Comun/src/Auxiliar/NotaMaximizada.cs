/*
 * A maximized dialog with one rich-text editor per note, shown as tabs when there are several
 * notes, plus Aceptar and Cancelar. After it closes, callers read the edited texts with getTxtNota
 * or getTxtNotas. The static getTituloVentana overloads only build captions.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Controles;
using static Modelo.Servicios.ServicioClientes.ServicioClientes;

namespace Comun.Auxiliar
{
    /// <summary> Edición de una o varias notas a pantalla completa </summary>
    public class NotaMaximizada : Controles.IxraLix.LorreVik
    {
        private readonly RichHtmlEditor[] editores;
        private TabControl tabNotas;
        private Panel pnlBotones;
        private Button btnAceptar;
        private Button btnCancelar;

        public NotaMaximizada(string[] notas, bool soloLectura, string titulo, bool habilitarHtml = true, bool pestañas = true)
        {
            // A null array becomes a single empty note, so at least one editor always exists and
            // editores[0] is valid.
            notas = notas ?? new string[] { string.Empty };
            editores = notas.Select(n => new RichHtmlEditor { Dock = DockStyle.Fill }).ToArray();
            // With a single note, or with pestañas false, only the first editor is placed on the
            // form.
            InitializeComponent(pestañas && notas.Length > 1);
            Text = titulo;
            for (int i = 0; i < editores.Length; i++)
            {
                editores[i].HabilitarHtml = habilitarHtml;
                editores[i].TextoRtf = notas[i] ?? string.Empty;
                editores[i].ReadOnly = soloLectura;
            }
            // In read-only mode Aceptar is disabled, so OK cannot be chosen.
            btnAceptar.Enabled = !soloLectura;
        }

        private void InitializeComponent(bool conPestañas)
        {
            this.pnlBotones = new Panel();
            this.btnAceptar = new Button();
            this.btnCancelar = new Button();
            this.SuspendLayout();
            // 
            // editores
            // 
            if (conPestañas)
            {
                this.tabNotas = new TabControl { Dock = DockStyle.Fill, Name = "tabNotas" };
                for (int i = 0; i < editores.Length; i++)
                {
                    TabPage pagina = new TabPage(i == 0 ? "Notas" : string.Format("Notas {0}", i + 1));
                    pagina.Controls.Add(editores[i]);
                    this.tabNotas.TabPages.Add(pagina);
                }
                this.Controls.Add(this.tabNotas);
            }
            else
                this.Controls.Add(editores[0]);
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnAceptar.DialogResult = DialogResult.OK;
            this.btnAceptar.Location = new Point(616, 8);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(80, 25);
            this.btnAceptar.Text = "Aceptar";
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            this.btnCancelar.Location = new Point(702, 8);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(80, 25);
            this.btnCancelar.Text = "Cancelar";
            // 
            // pnlBotones
            // 
            this.pnlBotones.Controls.Add(this.btnAceptar);
            this.pnlBotones.Controls.Add(this.btnCancelar);
            this.pnlBotones.Dock = DockStyle.Bottom;
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new Size(790, 40);
            // 
            // NotaMaximizada
            // 
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(790, 560);
            this.Controls.Add(this.pnlBotones);
            this.Name = "NotaMaximizada";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.WindowState = FormWindowState.Maximized;
            this.ResumeLayout(false);
        }

        public string getTxtNota()
        {
            return editores[0].TextoRtf;
        }

        public string[] getTxtNotas()
        {
            return editores.Select(e => e.TextoRtf).ToArray();
        }

        public static string getTituloVentana()
        {
            return "Notas";
        }

        public static string getTituloVentana(bool esExpediente, int numero)
        {
            string titulo = esExpediente ? "Notas del Expediente" : "Notas";
            // A number of zero or below is left out: (true, 3) gives "Notas del Expediente 3" and
            // (false, 0) gives "Notas".
            return numero > 0 ? string.Format("{0} {1}", titulo, numero) : titulo;
        }

        public static string getTituloVentana(bool esExpediente, tipoCliente tipo, string nombre)
        {
            string ficha = esExpediente ? "Expediente" : (tipo == tipoCliente.Todos || tipo == tipoCliente.Cliente ? "Cliente" : tipo.ToString());
            return string.IsNullOrEmpty(nombre) ? string.Format("Notas del {0}", ficha) : string.Format("Notas del {0}: {1}", ficha, nombre);
        }
    }
}
