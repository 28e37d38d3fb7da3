using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Comun.Adjuntos;
using Comun.Auxiliar;
using Comun.DocManager.Controls;

namespace Comun.DocManager
{
    /// <summary>
    /// Aviso de documentos nuevos capturados (ficheros que aparecen en la carpeta de captura, enlaces copiados al
    /// portapapeles) para la ficha abierta en el gestor documental: el usuario marca los que se importan a la ficha.
    /// Una sola ventana para la ficha: los nuevos documentos se van añadiendo a su lista.
    /// </summary>
    public class frmPopUpNuevoDocumento : Form
    {
        private static frmPopUpNuevoDocumento _instance;

        private readonly int codigo;
        private readonly int year;
        private readonly frmPrincipal principal;

        private readonly Label lblFicha = new Label();
        private readonly CheckBox chkTodos = new CheckBox();
        private readonly FlowLayoutPanel lista = new FlowLayoutPanel();
        private readonly Button btnImportar = new Button();
        private readonly Button btnDescartar = new Button();
        private bool cambiandoTodos;

        /// <summary> La ficha es un expediente (codigo/year) y no un cliente (codigo) </summary>
        public bool EsExpediente { get; set; }
        /// <summary> Los ficheros importados se borran de la carpeta de captura </summary>
        public bool BorrarAutomatico { get; set; }

        /// <summary> La ventana de avisos de la ficha; si la ficha cambia o la ventana se cerró, una nueva </summary>
        public static frmPopUpNuevoDocumento Instance(string file, string path, int codigo, int year, string nombreXpor, frmPrincipal principal)
        {
            if (_instance == null || _instance.IsDisposed || _instance.codigo != codigo || _instance.year != year || _instance.principal != principal)
            {
                if (_instance != null && !_instance.IsDisposed) _instance.Close();
                _instance = new frmPopUpNuevoDocumento(codigo, year, nombreXpor, principal);
            }
            return _instance;
        }

        private frmPopUpNuevoDocumento(int codigo, int year, string nombreXpor, frmPrincipal principal)
        {
            this.codigo = codigo;
            this.year = year;
            this.principal = principal;

            Text = "Nuevos documentos";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.Manual;
            ClientSize = new Size(340, 260);

            lblFicha.Text = "Importar en " + nombreXpor;
            lblFicha.SetBounds(8, 8, 324, 20);
            chkTodos.Text = "Todos";
            chkTodos.Checked = true;
            chkTodos.SetBounds(8, 30, 200, 20);
            chkTodos.CheckedChanged += (s, e) => { if (!cambiandoTodos) foreach (listaArchivosImportar f in Filas()) f.IsImportedFile = chkTodos.Checked; };
            lista.SetBounds(8, 54, 324, 160);
            lista.AutoScroll = true;
            lista.FlowDirection = FlowDirection.TopDown;
            lista.WrapContents = false;
            lista.BorderStyle = BorderStyle.FixedSingle;
            btnImportar.Text = "Importar";
            btnImportar.SetBounds(148, 224, 90, 28);
            btnImportar.Click += (s, e) => Importar();
            btnDescartar.Text = "Descartar";
            btnDescartar.SetBounds(242, 224, 90, 28);
            btnDescartar.Click += (s, e) => Close();
            Controls.AddRange(new Control[] { lblFicha, chkTodos, lista, btnImportar, btnDescartar });
        }

        private IEnumerable<listaArchivosImportar> Filas() => lista.Controls.OfType<listaArchivosImportar>();

        /// <summary> Añade el documento (fichero o enlace) a la lista, si no está ya, y muestra la ventana en la esquina inferior derecha </summary>
        public void Ver(string file, string path, bool esArchivo)
        {
            if (!Filas().Any(f => string.Equals(f.Path, path, StringComparison.OrdinalIgnoreCase)))
            {
                listaArchivosImportar fila = new listaArchivosImportar(file, path, esArchivo, this);
                fila.Width = lista.ClientSize.Width - SystemInformation.VerticalScrollBarWidth;
                lista.Controls.Add(fila);
                CambiarchkTodos(true);
            }
            if (!Visible)
            {
                Rectangle area = Screen.PrimaryScreen.WorkingArea;
                Location = new Point(area.Right - Width - 10, area.Bottom - Height - 10);
                Show();
            }
        }

        /// <summary> Al marcar o desmarcar una fila: Todos queda marcado solo si lo están todas </summary>
        public void CambiarchkTodos(bool valor)
        {
            cambiandoTodos = true;
            chkTodos.Checked = valor && Filas().All(f => f.IsImportedFile);
            cambiandoTodos = false;
        }

        private void Importar()
        {
            List<listaArchivosImportar> marcadas = Filas().Where(f => f.IsImportedFile).ToList();
            if (marcadas.Count == 0) return;

            List<string> rutas = new List<string>();
            foreach (listaArchivosImportar fila in marcadas)
            {
                if (fila.EsArchivo)
                {
                    if (File.Exists(fila.Path)) rutas.Add(fila.Path);
                }
                else
                    rutas.Add(CrearAccesoDirecto(fila.Path));
            }
            if (rutas.Count > 0)
            {
                AdjuntoHelper.RealizarImportacionFicha(AppContext.AppContext.ContextoUsu, codigo, EsExpediente ? year : -1, rutas.ToArray(),
                    delegate (object sender, AdjuntoHelper.AdjuntoCreadoParams args) { principal?.CargarDocumentos(); },
                    EsExpediente ? AdjuntosAuxiliar.TipoAdjunto.Expediente : AdjuntosAuxiliar.TipoAdjunto.Cliente, verEliminarOrigen: false);
                if (BorrarAutomatico)
                    foreach (listaArchivosImportar fila in marcadas.Where(f => f.EsArchivo && File.Exists(f.Path)))
                        try { File.Delete(fila.Path); } catch (IOException) { } catch (UnauthorizedAccessException) { }
            }
            foreach (listaArchivosImportar fila in marcadas)
                lista.Controls.Remove(fila);
            if (!Filas().Any()) Close();
        }

        /// <summary> Un enlace se importa como acceso directo de Internet (.url) con el nombre del sitio </summary>
        private static string CrearAccesoDirecto(string url)
        {
            string nombre = Uri.TryCreate(url, UriKind.Absolute, out Uri uri) ? uri.Host : "Enlace";
            foreach (char c in Path.GetInvalidFileNameChars()) nombre = nombre.Replace(c, '_');
            string ruta = Path.Combine(Path.GetTempPath(), nombre + ".url");
            File.WriteAllText(ruta, "[InternetShortcut]\r\nURL=" + url + "\r\n");
            return ruta;
        }
    }
}
