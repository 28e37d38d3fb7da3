using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Comun.Auxiliar;
using Comun.Seleccion;
using Controles.IxraLix;
using DevExpress.XtraRichEdit;
using Modelo.Configuracion;
using Modelo.Contexto;
using Modelo.Entidades;

namespace Comun.Adjuntos
{
    /// <summary>
    /// Alta de un documento nuevo en la documentación de una ficha: el usuario da el nombre y el tipo (o la plantilla de la que
    /// parte) y el documento se crea vacío y se importa como adjunto de la ficha. RutaAbsoluta es la ruta del documento creado.
    /// </summary>
    public class frmNuevoDocumentoMN : LorreVik
    {
        private readonly ContextoUsu contexto;
        private readonly int codigo;
        private readonly int year;
        private readonly AdjuntosAuxiliar.TipoAdjunto tipo;
        private readonly string nombreFicha;
        private readonly DateTime? fecha;
        private readonly int linea = -1;
        private readonly int icodentidad = -1;
        private readonly int? origenPrevia;
        private readonly string savepath;

        private readonly TextBox txtNombre = new TextBox();
        private readonly ComboBox cmbTipo = new ComboBox();
        private readonly TextBox txtPlantilla = new TextBox();
        private readonly Button btnPlantilla = new Button();
        private readonly CheckBox chkAsociarHistorial = new CheckBox();
        private readonly Button btnAceptar = new Button();
        private readonly Button btnCancelar = new Button();

        private static readonly string[][] Tipos =
        {
            new[] { "Documento de Word", ".docx" },
            new[] { "Documento de texto enriquecido", ".rtf" },
            new[] { "Documento de texto", ".txt" },
        };

        /// <summary> Se ofrece asociar el documento al historial de la ficha </summary>
        public bool MostrarPanelAsociarAHistorial { get; set; }
        /// <summary> Se ofrece no asociar el documento al historial (la casilla se puede desmarcar) </summary>
        public bool MostrarOpcionNoAsociar { get; set; }
        /// <summary> El documento nuevo toma como nombre inicial el de la plantilla elegida </summary>
        public bool UsarPlantillaComoTitulo { get; set; }
        /// <summary> El documento parte de una plantilla en lugar de crearse vacío </summary>
        public bool NuevoConPlantilla { get; set; }
        public bool MostrarPanelNuevoMensaje { get; set; }
        /// <summary> Tipo de documento del "Nuevo" del explorador elegido por el usuario; sin él, se elige en la ventana </summary>
        public ShellNew ShellNew { get; set; }
        /// <summary> Carpeta de documentación de la ficha en la que se da de alta </summary>
        public int? IdCarpeta { get; set; }
        /// <summary> El documento se asocia al historial de la ficha </summary>
        public bool AsociarAHistorial => chkAsociarHistorial.Checked;

        /// <summary> Nombre dado al documento, con su extensión </summary>
        public string NombreOriginal { get; private set; }
        /// <summary> Ruta del documento creado </summary>
        public string RutaAbsoluta { get; private set; }
        /// <summary> Tratamiento al que se asocia el documento </summary>
        public int? idsegodont { get; set; }
        /// <summary> Carpeta temporal de la lista de adjuntos en memoria </summary>
        public int idImprimirCarpetaTemporal { get; set; }
        /// <summary> El documento se deja en la carpeta temporal sin importarlo; lo recoge la lista en memoria </summary>
        public bool TrabajarEnCarpetaTemporal { get; set; }

        /// <summary> Alta de un documento en una actuación (o ficha con fecha y línea: oportunidad, cobro, cuenta, previa, tratamiento) </summary>
        public frmNuevoDocumentoMN(ContextoUsu contexto, int codigo, int year, DateTime fecha, int linea, int codusu, AdjuntosAuxiliar.TipoAdjunto tipo, bool importarCarpetas,
            int icodentidad, int numfact, string serie, int yearfact, int tipoprof, int inumexp, int? origenPrevia = null, string savepath = null)
            : this(contexto, codigo, year, codusu, tipo, importarCarpetas, numfact, serie, yearfact, tipoprof, inumexp)
        {
            this.fecha = fecha;
            this.linea = linea;
            this.icodentidad = icodentidad;
            this.origenPrevia = origenPrevia;
            this.savepath = savepath;
        }

        public frmNuevoDocumentoMN(ContextoUsu contexto, int codigo, int year, int codusu, AdjuntosAuxiliar.TipoAdjunto tipo, bool importarCarpetas,
            int numfact = -1, string serie = null, int yearfact = -1, int tipoprof = -1, int inumexp = -1, string nombreFicha = null)
        {
            this.contexto = contexto;
            this.codigo = codigo;
            this.year = year;
            this.tipo = tipo;
            this.nombreFicha = nombreFicha;

            Text = "Nuevo documento";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(420, 190);

            Label lblNombre = new Label { Text = "Nombre", AutoSize = true };
            lblNombre.SetBounds(10, 14, 90, 20);
            txtNombre.SetBounds(110, 10, 300, 22);
            Label lblTipo = new Label { Text = "Tipo", AutoSize = true };
            lblTipo.SetBounds(10, 44, 90, 20);
            cmbTipo.SetBounds(110, 40, 300, 22);
            cmbTipo.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbTipo.Items.AddRange(Tipos.Select(t => (object)(t[0] + " (" + t[1] + ")")).ToArray());
            cmbTipo.SelectedIndex = 0;
            Label lblPlantilla = new Label { Text = "Plantilla", AutoSize = true };
            lblPlantilla.SetBounds(10, 74, 90, 20);
            txtPlantilla.SetBounds(110, 70, 268, 22);
            txtPlantilla.ReadOnly = true;
            btnPlantilla.Text = "...";
            btnPlantilla.SetBounds(382, 69, 28, 24);
            btnPlantilla.Click += (s, e) => SeleccionarPlantilla();
            chkAsociarHistorial.Text = "Asociar al historial";
            chkAsociarHistorial.SetBounds(110, 104, 300, 22);
            btnAceptar.Text = "Aceptar";
            btnAceptar.SetBounds(226, 150, 90, 28);
            btnAceptar.Click += (s, e) => Aceptar();
            btnCancelar.Text = "Cancelar";
            btnCancelar.SetBounds(320, 150, 90, 28);
            btnCancelar.DialogResult = DialogResult.Cancel;
            AcceptButton = btnAceptar;
            CancelButton = btnCancelar;
            Controls.AddRange(new Control[] { lblNombre, txtNombre, lblTipo, cmbTipo, lblPlantilla, txtPlantilla, btnPlantilla, chkAsociarHistorial, btnAceptar, btnCancelar });
            Load += (s, e) =>
            {
                lblPlantilla.Visible = txtPlantilla.Visible = btnPlantilla.Visible = NuevoConPlantilla;
                lblTipo.Visible = cmbTipo.Visible = !NuevoConPlantilla && ShellNew == null;
                chkAsociarHistorial.Visible = MostrarPanelAsociarAHistorial;
                chkAsociarHistorial.Checked = MostrarPanelAsociarAHistorial;
                chkAsociarHistorial.Enabled = MostrarOpcionNoAsociar;
                if (!string.IsNullOrEmpty(this.nombreFicha)) Text += " - " + this.nombreFicha;
            };
        }

        private string Extension => NuevoConPlantilla && txtPlantilla.Text != "" ? Path.GetExtension(txtPlantilla.Text)
            : ShellNew != null ? ShellNew.Extension : Tipos[Math.Max(0, cmbTipo.SelectedIndex)][1];

        private void SeleccionarPlantilla()
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Title = "Plantilla";
                try { dlg.InitialDirectory = AppContext.AppContext.GestorDocumentacion.Directorio.Plantillas; } catch (Exception) { }
                if (dlg.ShowDialog(this) != DialogResult.OK) return;
                txtPlantilla.Text = dlg.FileName;
                if (UsarPlantillaComoTitulo || txtNombre.Text.Trim() == "")
                    txtNombre.Text = Path.GetFileNameWithoutExtension(dlg.FileName);
            }
        }

        private void Aceptar()
        {
            string nombre = txtNombre.Text.Trim();
            foreach (char c in Path.GetInvalidFileNameChars()) nombre = nombre.Replace(c, '_');
            if (nombre == "")
            {
                MessageBox.Show(this, "Indique el nombre del documento.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (NuevoConPlantilla && !File.Exists(txtPlantilla.Text))
            {
                MessageBox.Show(this, "Seleccione la plantilla del documento.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            NombreOriginal = nombre + Extension;
            string temporal = TrabajarEnCarpetaTemporal
                ? Path.Combine(Path.GetTempPath(), idImprimirCarpetaTemporal.ToString())
                : Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(temporal);
            string fichero = Path.Combine(temporal, NombreOriginal);
            CrearDocumento(fichero);
            if (TrabajarEnCarpetaTemporal)
            {
                RutaAbsoluta = fichero;
                DialogResult = DialogResult.OK;
                Close();
                return;
            }

            string rutaRelativa = null;
            AdjuntoHelper.AdjuntoCreadoHandler onImported =
                delegate (object sender, AdjuntoHelper.AdjuntoCreadoParams args) { rutaRelativa = args?.rutasrelativas?.FirstOrDefault(); };
            ObtenerConfiguracion.tipoDirectorio tipoDirectorio = fecha.HasValue ? ImportarEnActuacion(fichero, onImported) : ObtenerConfiguracion.tipoDirectorio.Adjuntos;
            if (!fecha.HasValue)
                AdjuntoHelper.RealizarImportacionFicha(contexto, codigo, year, new[] { fichero }, onImported,
                    tipo, idcarpeta: IdCarpeta, verEliminarOrigen: false, silent: true);
            try { Directory.Delete(temporal, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
            if (rutaRelativa == null) return;

            string rutaBase = ObtenerConfiguracion.directorio(contexto.instancia, contexto.numEmpresa, tipoDirectorio,
                ObtenerConfiguracion.TipoRutaDefecto(contexto.instancia));
            RutaAbsoluta = Modelo.Conversores.Ficheros.PathCombine(rutaBase, rutaRelativa, true);
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary> Importa el documento en la actuación (o ficha con fecha y línea) como lo hace la pestaña de documentación; devuelve su directorio </summary>
        private ObtenerConfiguracion.tipoDirectorio ImportarEnActuacion(string fichero, AdjuntoHelper.AdjuntoCreadoHandler onImported)
        {
            string[] ficheros = { fichero };
            switch (tipo)
            {
                case AdjuntosAuxiliar.TipoAdjunto.ActuacionCliente:
                case AdjuntosAuxiliar.TipoAdjunto.ActuacionExpediente:
                    bool esExpediente = tipo == AdjuntosAuxiliar.TipoAdjunto.ActuacionExpediente;
                    AdjuntoHelper.RealizarImportacionPorTipo(contexto, esExpediente ? frmSeleccionarAdjunto.Tipo.Expediente : frmSeleccionarAdjunto.Tipo.Cliente,
                        AdjuntoHelper.convertirAdjuntoClase(ficheros, AdjuntosAuxiliar.TipoAdjunto.Ninguno, contexto.instancia, contexto.numEmpresa), ObtenerConfiguracion.tipoDirectorio.AdjuntosHistorial, false,
                        codigo, year, fecha, linea, esExpediente: esExpediente, OnImported: onImported, verEliminarOrigen: false, idcarpetaYaSeleccionada: IdCarpeta, savepath: savepath, silent: true);
                    return ObtenerConfiguracion.tipoDirectorio.AdjuntosHistorial;
                case AdjuntosAuxiliar.TipoAdjunto.Tratamiento:
                    AdjuntoHelper.RealizarImportacionPorTipo(contexto, frmSeleccionarAdjunto.Tipo.Tratamiento,
                        AdjuntoHelper.convertirAdjuntoClase(ficheros, AdjuntosAuxiliar.TipoAdjunto.Ninguno, null, -1, false, false), ObtenerConfiguracion.tipoDirectorio.DocumentoMN, false,
                        codigo, -1, fecha, linea, idsegodont ?? -1, OnImported: onImported, verEliminarOrigen: false, idcarpetaYaSeleccionada: IdCarpeta, savepath: savepath, silent: true);
                    return ObtenerConfiguracion.tipoDirectorio.DocumentoMN;
                case AdjuntosAuxiliar.TipoAdjunto.Cobros:
                    AdjuntoHelper.RealizarImportacionPorTipo(contexto, frmSeleccionarAdjunto.Tipo.Cobros,
                        AdjuntoHelper.convertirAdjuntoClase(ficheros, tipo, contexto.instancia, contexto.numEmpresa), ObtenerConfiguracion.tipoDirectorio.AdjuntosCobros, false,
                        codigo, -1, null, -1, icodentidad, OnImported: onImported, verEliminarOrigen: false, origen: tipo, idcarpetaYaSeleccionada: IdCarpeta, savepath: savepath, silent: true);
                    return ObtenerConfiguracion.tipoDirectorio.AdjuntosCobros;
                case AdjuntosAuxiliar.TipoAdjunto.PreviasCli:
                case AdjuntosAuxiliar.TipoAdjunto.PreviasExp:
                    // origenPrevia 2-5: Previas, Previas1, Previas2, Previas3 (la numeración de la pestaña de documentación)
                    int n = origenPrevia.HasValue && origenPrevia.Value >= 2 && origenPrevia.Value <= 5 ? origenPrevia.Value - 2 : 0;
                    frmSeleccionarAdjunto.Tipo[] tiposPrevia = { frmSeleccionarAdjunto.Tipo.AdjuntosPreviasCli, frmSeleccionarAdjunto.Tipo.AdjuntosPreviasCli1, frmSeleccionarAdjunto.Tipo.AdjuntosPreviasCli2, frmSeleccionarAdjunto.Tipo.AdjuntosPreviasCli3 };
                    ObtenerConfiguracion.tipoDirectorio[] dirsPrevia = { ObtenerConfiguracion.tipoDirectorio.AdjuntosPrevias, ObtenerConfiguracion.tipoDirectorio.AdjuntosPrevias1, ObtenerConfiguracion.tipoDirectorio.AdjuntosPrevias2, ObtenerConfiguracion.tipoDirectorio.AdjuntosPrevias3 };
                    AdjuntoHelper.RealizarImportacionPorTipo(contexto, tiposPrevia[n],
                        AdjuntoHelper.convertirAdjuntoClase(ficheros, tipo, contexto.instancia, contexto.numEmpresa), dirsPrevia[n], false,
                        codigo, -1, fecha, linea, OnImported: onImported, verEliminarOrigen: false, origen: tipo, idcarpetaYaSeleccionada: IdCarpeta, savepath: savepath, silent: true);
                    return dirsPrevia[n];
                default:
                    // Oportunidades (codigo es el cliente de su carpeta e icodentidad la oportunidad) y el resto, como la importación por defecto de la pestaña
                    AdjuntoHelper.RealizarImportacion(contexto, icodentidad != -1 ? icodentidad : codigo, ficheros, onImported, tipo,
                        idcarpeta: IdCarpeta, codCliSubDirectorio: icodentidad != -1 ? codigo : (int?)null, verEliminarOrigen: false, silent: true);
                    return ObtenerConfiguracion.tipoDirectorio.Adjuntos;
            }
        }

        /// <summary> El documento nuevo: copia de la plantilla, la del "Nuevo" del explorador, o vacío en el formato de su extensión </summary>
        private void CrearDocumento(string fichero)
        {
            if (NuevoConPlantilla)
                File.Copy(txtPlantilla.Text, fichero);
            else if (ShellNew != null && !ShellNew.NullFile && File.Exists(ShellNew.PlantillaNuevoDoc ?? ""))
                File.Copy(ShellNew.PlantillaNuevoDoc, fichero);
            else
            {
                switch (Path.GetExtension(fichero).ToLowerInvariant())
                {
                    case ".docx":
                        using (RichEditDocumentServer server = new RichEditDocumentServer())
                            server.SaveDocument(fichero, DocumentFormat.OpenXml);
                        break;
                    case ".rtf":
                        File.WriteAllText(fichero, @"{\rtf1\ansi }");
                        break;
                    default:
                        File.WriteAllBytes(fichero, new byte[0]);
                        break;
                }
            }
        }
    }
}
