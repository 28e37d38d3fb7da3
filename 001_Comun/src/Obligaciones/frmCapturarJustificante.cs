/*
 * Lets the user pick a folder, finds PDF and HTML receipts in it and its subfolders, and links
 * each one to the client obligations in the supplied table. capturarJustificantes drives the
 * process. For every obligation row it builds the expected file-name prefix from the state letter,
 * DNI and model. It then checks each file's creation date with validarFechas and its name with
 * validarFormato. A matching file is imported as an attachment, its last name segment and creation
 * date are written to the obligation, and the file can then be deleted. Matched row ids collect in
 * idsDetalles, which the details window receives.
 */
using Comun.Auxiliar;
using Modelo.Configuracion;
using Modelo.Entidades;
using Modelo.Logs;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using static Modelo.Entidades.propiedadesAdjun;

namespace Comun.Obligaciones
{
    using static Modelo.Factorias.Servicios;
    public class frmCapturarJustificante : Form
    {
        const string PDF = ".pdf";
        const string HTML = ".html";
        /// <summary>
        /// First dash-separated segment a receipt file name must have, ahead of the DNI and the
        /// model.
        /// </summary>
        const string ESTADO = "A";
        string instancia;
        int numEmpresa;
        /// <summary>
        /// Obligation rows to match; each row must have the columns id, icodcli, dni, ModOblig and
        /// fecha, read with their exact types by row.Field.
        /// </summary>
        DataTable clientesoblig;
        private System.Windows.Forms.Panel pnlCapturarJustificante;
        private System.Windows.Forms.Label lblDirectorioImportacion;
        private System.Windows.Forms.Panel pnlDirectorioImportacion;
        private System.Windows.Forms.Button brnSelectorDirectorio;
        private System.Windows.Forms.TextBox txtDirectorio;
        private System.Windows.Forms.CheckBox chkEliminarFicheros;
        private System.Windows.Forms.CheckBox chkFechasFicheros;
        private System.Windows.Forms.Label lblFechaJustificante;
        private System.Windows.Forms.Label lblFechaObligacion;
        private System.Windows.Forms.Panel pnlProgreso;
        private System.Windows.Forms.Label lblProgress;
        private System.Windows.Forms.PictureBox pictureBox1;
        private Controles.IxraLix.DaltaVia btnCapturar;
        private Controles.IxraLix.DaltaVia btnCancelar;
        private System.Windows.Forms.FolderBrowserDialog folderBrwsrJustificante;
        private System.Windows.Forms.DateTimePicker dtpObligacion;
        private System.Windows.Forms.DateTimePicker dtpJustificante;
        private Controles.IxraLix.DaltaVia btnDetalles;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ProgressBar progressCapturar;
        /// <summary>
        /// Built by capturarJustificantes across every run of this form, so a second capture
        /// appends to the first. A row matched by two files appears twice.
        /// </summary>
        string idsDetalles = ""; // ID de los clientesoblig los fichheros a capturar
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// instancia and numEmpresa are passed unchanged to every configuration and service call
        /// the form makes.
        /// </summary>
        public frmCapturarJustificante(string instancia, int numEmpresa, DataTable clientesoblig)
        {
            InitializeComponent();
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.clientesoblig = clientesoblig;
        }

        /// <summary>
        /// Returns the number of file/obligation matches, or -1 when the user declines the backup
        /// warning or the folder cannot be listed. One file can match several rows, and one row
        /// several files. Each match counts separately.
        /// </summary>
        private int capturarJustificantes()
        {
            int nCapturados = 0;
            if (chkEliminarFicheros.Checked)
            {
                if (MessageBox.Show("Se recomienda realizar una copia de seguridad de la carpeta " + txtDirectorio.Text + " antes de realizar la importación. ¿Desea continuar?", "Información", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
                    return -1;
            }

            if (!Directory.Exists(txtDirectorio.Text))
            {
                if (MessageBox.Show("El directorio seleccionado " + txtDirectorio.Text + " no existe. Por favor seleccione un directorio válido", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information) != DialogResult.OK)
                    return -1;
            }

            // The file list is read once, before the loop, so every obligation row is compared
            // against the same set of paths.
            List<String> listaJustificantes = obtenerJustificantes(txtDirectorio.Text);
            if (listaJustificantes == null)
                return -1;

            // Un cliente puede tener N obligaciones con un mismo modelo, por lo tanto, los justificantes deben guardarse
            // relacionados con la obligacion y no con el modelo o con el cliente, por lo tanto, aqui iteraremos la 
            // lista de clientesoblig, calcularemos su formato y lo compararemos con los files obtenidos del directorio
            // seleccionado
            foreach (DataRow row in clientesoblig.Rows)
            {
                int idclientesobligdetalles = row.Field<int>("id"); // para enlazar justificantes
                int icodcli = row.Field<int>("icodcli");
                string dni = row.Field<string>("dni");
                string mod = row.Field<string>("ModOblig");
                DateTime fecha = row.Field<DateTime>("fecha"); // la fecha de la obligacion
                List<String> formatoEsperado = calcularFormatoEsperado(dni, mod);
                foreach (String justificante in listaJustificantes)
                {
                    // The file's creation time, not its modification time, is used both for the
                    // date check and as the obligation's final date.
                    DateTime fechajustificante = System.IO.File.GetCreationTime(justificante);
                    // validar la fecha
                    if (validarFechas(fechajustificante, fecha))
                    {
                        if (validarFormato(justificante, formatoEsperado))
                        {
                            // Order matters: the attachment is imported and the obligation updated
                            // before the optional delete. The file is only removed after it has
                            // been handed over.
                            crearAdjuntoObligacion(idclientesobligdetalles, fecha, justificante, icodcli);
                            actualizarObligacion(idclientesobligdetalles, justificante, fechajustificante);
                            if (chkEliminarFicheros.Checked)
                                System.IO.File.Delete(justificante);
                            // Builds a comma-separated id list, e.g. ids 5 then 9 give "5, 9".
                            idsDetalles += idsDetalles == "" ? idclientesobligdetalles.ToString() : ", " + idclientesobligdetalles;
                            nCapturados++;
                        }
                    }
                }

                // Advances the bar once per obligation row, not once per file.
                progressCapturar.PerformStep();
            }

            return nCapturados;
        }

        /// <summary>
        /// Returns all files under the folder whose lower-cased path ends in .pdf or .html. Returns
        /// null if listing throws, after warning the user and logging the exception; callers treat
        /// null as abort.
        /// </summary>
        private List<String> obtenerJustificantes(string directorio)
        {
            // obtenemos los ficheros que son html o pdf recursivamente
            List<String> listaJustificantes;
            try
            {
                listaJustificantes = Directory.GetFiles(directorio, "*.*", SearchOption.AllDirectories)
                 .Where(s => s.ToLower().EndsWith(PDF) || s.ToLower().EndsWith(HTML)).ToList();
            }
            catch (Exception e)
            {
                MessageBoxHelper.ShowWarning("Ha ocurrido un error obteniendo los justificantes:", e.ToString());
                LogManager.RecordError(e); // Realizamos un registro de la operación
                listaJustificantes = null;
            }

            return listaJustificantes;
        }

        /// <summary>
        /// Expected prefix in order: state letter, DNI, model. validarFormato compares it segment
        /// by segment.
        /// </summary>
        private List<String> calcularFormatoEsperado(string dni, string modelo)
        {
            List<String> formatoEsperado = new List<string> {ESTADO, dni, modelo};
            return formatoEsperado;
        }

        /// <summary>
        /// Example with dni "123" and model "303": "A-123-303-77.pdf" gives segments [A, 123, 303,
        /// 77.pdf]. Dropping the last leaves [A, 123, 303], which matches. "A-123-303-X-77.pdf"
        /// also matches, because extra segments after the prefix are cut off. Spaces are removed
        /// from the name first, but not from dni or model, and the comparison is case-sensitive.
        /// </summary>
        private bool validarFormato(string path, List<String> formatoEsperado)
        {
            path = path.Replace(" ", "");
            path = Path.GetFileName(path); // nos quedamos solo con el nombre del fichero
            List<String> ficheroSeparado = path.Split('-').ToList();
            // The last segment also holds the extension, so it is never compared. A name with no
            // dash leaves an empty list and fails the count check.
            ficheroSeparado.Remove(ficheroSeparado.Last()); // eliminamos el isecuencial
            if (ficheroSeparado.Count < formatoEsperado.Count)
                return false;
            ficheroSeparado.RemoveRange(formatoEsperado.Count, ficheroSeparado.Count - formatoEsperado.Count);
            if (formatoEsperado.SequenceEqual(ficheroSeparado))
                return true;
            return false;
        }

        /// <summary>
        /// When chkFechasFicheros is checked, both dates must equal the two pickers' dates exactly.
        /// Otherwise the receipt passes if it shares year and month with the obligation, or if it
        /// falls exactly three calendar days before it. For example, 29 Jan with an obligation on 1
        /// Feb passes; 28 Jan does not.
        /// </summary>
        private bool validarFechas(DateTime fJustificante, DateTime fObligacion)
        {
            if (chkFechasFicheros.Checked)
            {
                // En este caso, la fecha del justificante(el de la obligacion) debe coincidir con lo
                // establecido por el usuario
                return fJustificante.Date == dtpJustificante.Value.Date && fObligacion.Date == dtpObligacion.Value.Date;
            }
            else
            {
                // Se permite el mismo mes o que el justificante sea 3 dias anterior a la fecha de la obligacion
                DateTime dia = fJustificante.AddDays(3);
                return (fJustificante.Year == fObligacion.Year && fJustificante.Month == fObligacion.Month) || (dia.Year == fObligacion.Year && dia.Month == fObligacion.Month && dia.Day == fObligacion.Day);
            }
        }

        /// <summary>
        /// Resolves the client's folder under the configured attachment base, then imports the file
        /// there. The FileImported handler is attached before Importar so that it receives the
        /// result. The handler calls the string overload below, not this method again, because its
        /// last argument is a string.
        /// </summary>
        private void crearAdjuntoObligacion(int idClientesobligDetalles, DateTime fecha, string path, int icodcli)
        {
            ETipoRuta tipoRuta = ObtenerConfiguracion.TipoRutaDefecto(instancia);
            string rutaBase = ObtenerConfiguracion.directorio(instancia, numEmpresa, ObtenerConfiguracion.tipoDirectorio.AdjuntosCobros, tipoRuta);
            string subdir = ServicioAdjuntos.obtenerSubdirectorioCliente(instancia, numEmpresa, icodcli);
            string rutaActual = Path.Combine(rutaBase, subdir);

            // mover el justificante
            AdjuntoHelper adj = new AdjuntoHelper();
            adj.FileImported += delegate (FileImportedEventArgs args)
            {
                // Stores the destination path relative to rutaBase by cutting off its length. The
                // file name without extension becomes the description.
                crearAdjuntoObligacion(idClientesobligDetalles, fecha, args.DestinationPath.Substring(rutaBase.Length), Path.GetFileNameWithoutExtension(args.fileName));
            };
            adj.Importar(rutaActual, false, false, AdjuntoHelper.convertirAdjuntoClase(path));
        }

        /// <summary>
        /// Saves one attachment record that links the stored file to the obligation detail id,
        /// dated with the obligation's date rather than the file's.
        /// </summary>
        private void crearAdjuntoObligacion(int idClientesobligdetalles, DateTime fecha, string rutaRelativa, string nombreFichero)
        {
            cliobligdetailadj adj = new cliobligdetailadj();
            adj.id_cliobligdetail = idClientesobligdetalles;
            adj.adjunto = rutaRelativa;
            adj.descripcion = nombreFichero;
            ((IAdjunto)adj).fecha = fecha;
            ServicioAdjuntos.crearAdjuntObligaciones(instancia, numEmpresa, adj);
        }

        /// <summary>
        /// Reads the current obligation, sets codigo to the text after the last dash of the file
        /// name (e.g. "77" from "A-123-303-77.pdf"), sets fechafinal to the receipt's creation
        /// time, and saves it back.
        /// </summary>
        private void actualizarObligacion(int idClientesobligdetalles, string justificante, DateTime fechafinal)
        {
            string codigo = Path.GetFileNameWithoutExtension(justificante).Split('-').Last();
            clientesobligdetalles clientesOB = ServicioClientes.obtenerObligacionCliente(instancia, numEmpresa, idClientesobligdetalles);
            clientesOB.codigo = codigo;
            clientesOB.fechafinal = fechafinal;
            ServicioClientes.actualizarObligacion(instancia, numEmpresa, clientesOB);
        }

        private void brnSelectorDirectorio_Click(object sender, EventArgs e)
        {
            DialogResult result = folderBrwsrJustificante.ShowDialog();
            if (result == DialogResult.OK)
            {
                txtDirectorio.Text = folderBrwsrJustificante.SelectedPath;
            }
        }

        /// <summary>
        /// The count label changes only when the capture was not aborted. The details button
        /// becomes visible only after at least one match.
        /// </summary>
        private void btnCapturar_Click(object sender, EventArgs e)
        {
            if (!Directory.Exists(txtDirectorio.Text))
            {
                MessageBoxHelper.ShowInfo("El directorio seleccionado no existe");
            }
            else
            {
                int justificantesCapturados = capturarJustificantes();
                if (justificantesCapturados != -1)
                    lblProgress.Text = String.Format("Se han capturado {0} justificantes", justificantesCapturados);

                if (justificantesCapturados > 0)
                    btnDetalles.Visible = true;
            }
        }

        /// <summary>
        /// The two date pickers start disabled and only matter while exact-date mode is on, so they
        /// follow the checkbox.
        /// </summary>
        private void chkFechasFicheros_CheckedChanged(object sender, EventArgs e)
        {
            dtpJustificante.Enabled = chkFechasFicheros.Checked;
            dtpObligacion.Enabled = chkFechasFicheros.Checked;
        }

        /// <summary>
        /// Gives the details window the full obligation table plus the comma-separated ids of the
        /// matched rows.
        /// </summary>
        private void btnDetalles_Click(object sender, EventArgs e)
        {
            frmVerJustificantesCapturados frm = new frmVerJustificantesCapturados(clientesoblig, idsDetalles);
            frm.ShowDialog();
        }

        /// <summary>
        /// Releases the designer container, which owns the tooltip, before the base form disposes
        /// its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The pickers and the details button start disabled or hidden,
        /// btnCancelar closes the form through CancelButton, and the checkbox, selector and action
        /// buttons are wired to their handlers here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlCapturarJustificante = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblDirectorioImportacion = new System.Windows.Forms.Label();
            this.pnlDirectorioImportacion = new System.Windows.Forms.Panel();
            this.dtpObligacion = new System.Windows.Forms.DateTimePicker();
            this.dtpJustificante = new System.Windows.Forms.DateTimePicker();
            this.lblFechaJustificante = new System.Windows.Forms.Label();
            this.lblFechaObligacion = new System.Windows.Forms.Label();
            this.chkEliminarFicheros = new System.Windows.Forms.CheckBox();
            this.chkFechasFicheros = new System.Windows.Forms.CheckBox();
            this.brnSelectorDirectorio = new System.Windows.Forms.Button();
            this.txtDirectorio = new System.Windows.Forms.TextBox();
            this.pnlProgreso = new System.Windows.Forms.Panel();
            this.lblProgress = new System.Windows.Forms.Label();
            this.btnCapturar = new Controles.IxraLix.DaltaVia();
            this.btnCancelar = new Controles.IxraLix.DaltaVia();
            this.folderBrwsrJustificante = new System.Windows.Forms.FolderBrowserDialog();
            this.btnDetalles = new Controles.IxraLix.DaltaVia();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.progressCapturar = new System.Windows.Forms.ProgressBar();
            this.pnlCapturarJustificante.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.pnlDirectorioImportacion.SuspendLayout();
            this.pnlProgreso.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCapturarJustificante
            // 
            this.pnlCapturarJustificante.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlCapturarJustificante.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pnlCapturarJustificante.Controls.Add(this.pictureBox1);
            this.pnlCapturarJustificante.Controls.Add(this.lblDirectorioImportacion);
            this.pnlCapturarJustificante.Controls.Add(this.pnlDirectorioImportacion);
            this.pnlCapturarJustificante.Controls.Add(this.pnlProgreso);
            this.pnlCapturarJustificante.Location = new System.Drawing.Point(0, 0);
            this.pnlCapturarJustificante.Name = "pnlCapturarJustificante";
            this.pnlCapturarJustificante.Padding = new System.Windows.Forms.Padding(3);
            this.pnlCapturarJustificante.Size = new System.Drawing.Size(644, 281);
            this.pnlCapturarJustificante.TabIndex = 0;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.Image = global::Comun.Properties.Resources.capturarjustificante;
            this.pictureBox1.Location = new System.Drawing.Point(566, 6);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(70, 67);
            this.pictureBox1.TabIndex = 3;
            this.pictureBox1.TabStop = false;
            // 
            // lblDirectorioImportacion
            // 
            this.lblDirectorioImportacion.AutoSize = true;
            this.lblDirectorioImportacion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDirectorioImportacion.Location = new System.Drawing.Point(13, 58);
            this.lblDirectorioImportacion.Name = "lblDirectorioImportacion";
            this.lblDirectorioImportacion.Size = new System.Drawing.Size(170, 15);
            this.lblDirectorioImportacion.TabIndex = 1;
            this.lblDirectorioImportacion.Text = "Directorio de Importación";
            // 
            // pnlDirectorioImportacion
            // 
            this.pnlDirectorioImportacion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlDirectorioImportacion.Controls.Add(this.dtpObligacion);
            this.pnlDirectorioImportacion.Controls.Add(this.dtpJustificante);
            this.pnlDirectorioImportacion.Controls.Add(this.lblFechaJustificante);
            this.pnlDirectorioImportacion.Controls.Add(this.lblFechaObligacion);
            this.pnlDirectorioImportacion.Controls.Add(this.chkEliminarFicheros);
            this.pnlDirectorioImportacion.Controls.Add(this.chkFechasFicheros);
            this.pnlDirectorioImportacion.Controls.Add(this.brnSelectorDirectorio);
            this.pnlDirectorioImportacion.Controls.Add(this.txtDirectorio);
            this.pnlDirectorioImportacion.Location = new System.Drawing.Point(6, 77);
            this.pnlDirectorioImportacion.Name = "pnlDirectorioImportacion";
            this.pnlDirectorioImportacion.Size = new System.Drawing.Size(631, 95);
            this.pnlDirectorioImportacion.TabIndex = 0;
            // 
            // dtpObligacion
            // 
            this.dtpObligacion.Enabled = false;
            this.dtpObligacion.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpObligacion.Location = new System.Drawing.Point(513, 47);
            this.dtpObligacion.Name = "dtpObligacion";
            this.dtpObligacion.Size = new System.Drawing.Size(107, 20);
            this.dtpObligacion.TabIndex = 12;
            this.dtpObligacion.Value = new System.DateTime(2017, 2, 22, 11, 44, 48, 0);
            // 
            // dtpJustificante
            // 
            this.dtpJustificante.Enabled = false;
            this.dtpJustificante.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpJustificante.Location = new System.Drawing.Point(303, 47);
            this.dtpJustificante.Name = "dtpJustificante";
            this.dtpJustificante.Size = new System.Drawing.Size(107, 20);
            this.dtpJustificante.TabIndex = 11;
            this.dtpJustificante.Value = new System.DateTime(2017, 2, 22, 11, 44, 48, 0);
            // 
            // lblFechaJustificante
            // 
            this.lblFechaJustificante.AutoSize = true;
            this.lblFechaJustificante.Location = new System.Drawing.Point(208, 51);
            this.lblFechaJustificante.Name = "lblFechaJustificante";
            this.lblFechaJustificante.Size = new System.Drawing.Size(93, 13);
            this.lblFechaJustificante.TabIndex = 10;
            this.lblFechaJustificante.Text = "Fecha Justificante";
            // 
            // lblFechaObligacion
            // 
            this.lblFechaObligacion.AutoSize = true;
            this.lblFechaObligacion.Location = new System.Drawing.Point(422, 51);
            this.lblFechaObligacion.Name = "lblFechaObligacion";
            this.lblFechaObligacion.Size = new System.Drawing.Size(90, 13);
            this.lblFechaObligacion.TabIndex = 9;
            this.lblFechaObligacion.Text = "Fecha Obligación";
            // 
            // chkEliminarFicheros
            // 
            this.chkEliminarFicheros.AutoSize = true;
            this.chkEliminarFicheros.Location = new System.Drawing.Point(13, 73);
            this.chkEliminarFicheros.Name = "chkEliminarFicheros";
            this.chkEliminarFicheros.Size = new System.Drawing.Size(160, 17);
            this.chkEliminarFicheros.TabIndex = 6;
            this.chkEliminarFicheros.Text = "Eliminar Ficheros Importados";
            this.chkEliminarFicheros.UseVisualStyleBackColor = true;
            // 
            // chkFechasFicheros
            // 
            this.chkFechasFicheros.AutoSize = true;
            this.chkFechasFicheros.Location = new System.Drawing.Point(13, 49);
            this.chkFechasFicheros.Name = "chkFechasFicheros";
            this.chkFechasFicheros.Size = new System.Drawing.Size(104, 17);
            this.chkFechasFicheros.TabIndex = 5;
            this.chkFechasFicheros.Text = "Fechas Ficheros";
            this.chkFechasFicheros.UseVisualStyleBackColor = true;
            this.chkFechasFicheros.CheckedChanged += new System.EventHandler(this.chkFechasFicheros_CheckedChanged);
            // 
            // brnSelectorDirectorio
            // 
            this.brnSelectorDirectorio.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.brnSelectorDirectorio.Location = new System.Drawing.Point(592, 12);
            this.brnSelectorDirectorio.Name = "brnSelectorDirectorio";
            this.brnSelectorDirectorio.Size = new System.Drawing.Size(28, 23);
            this.brnSelectorDirectorio.TabIndex = 4;
            this.brnSelectorDirectorio.Text = "...";
            this.brnSelectorDirectorio.UseVisualStyleBackColor = true;
            this.brnSelectorDirectorio.Click += new System.EventHandler(this.brnSelectorDirectorio_Click);
            // 
            // txtDirectorio
            // 
            this.txtDirectorio.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDirectorio.Location = new System.Drawing.Point(13, 13);
            this.txtDirectorio.MaxLength = 255;
            this.txtDirectorio.Name = "txtDirectorio";
            this.txtDirectorio.Size = new System.Drawing.Size(575, 20);
            this.txtDirectorio.TabIndex = 3;
            // 
            // pnlProgreso
            // 
            this.pnlProgreso.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlProgreso.Controls.Add(this.progressCapturar);
            this.pnlProgreso.Controls.Add(this.lblProgress);
            this.pnlProgreso.Location = new System.Drawing.Point(6, 178);
            this.pnlProgreso.Name = "pnlProgreso";
            this.pnlProgreso.Size = new System.Drawing.Size(631, 62);
            this.pnlProgreso.TabIndex = 2;
            // 
            // lblProgress
            // 
            this.lblProgress.AutoSize = true;
            this.lblProgress.Location = new System.Drawing.Point(13, 11);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.Size = new System.Drawing.Size(177, 13);
            this.lblProgress.TabIndex = 1;
            this.lblProgress.Text = "Proceso de Captura de Justificantes";
            // 
            // btnCapturar
            // 
            this.btnCapturar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCapturar.Appearance.Options.UseTextOptions = true;
            this.btnCapturar.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnCapturar.Location = new System.Drawing.Point(226, 293);
            this.btnCapturar.LookAndFeel.SkinName = "WelleToBotones";
            this.btnCapturar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnCapturar.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnCapturar.Name = "btnCapturar";
            this.btnCapturar.Size = new System.Drawing.Size(90, 40);
            this.btnCapturar.TabIndex = 4;
            this.btnCapturar.Text = "Capturar";
            this.btnCapturar.TieneIconoNuevo = false;
            this.btnCapturar.ToolTip = "Capturar Justificantes";
            this.btnCapturar.Click += new System.EventHandler(this.btnCapturar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCancelar.Appearance.Options.UseTextOptions = true;
            this.btnCancelar.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.Location = new System.Drawing.Point(327, 293);
            this.btnCancelar.LookAndFeel.SkinName = "WelleToBotones";
            this.btnCancelar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnCancelar.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 5;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.TieneIconoNuevo = false;
            this.btnCancelar.ToolTip = "Cancelar";
            // 
            // btnDetalles
            // 
            this.btnDetalles.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnDetalles.Appearance.Options.UseTextOptions = true;
            this.btnDetalles.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnDetalles.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnDetalles.Location = new System.Drawing.Point(547, 293);
            this.btnDetalles.LookAndFeel.SkinName = "WelleToBotones";
            this.btnDetalles.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnDetalles.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnDetalles.Name = "btnDetalles";
            this.btnDetalles.Size = new System.Drawing.Size(90, 40);
            this.btnDetalles.TabIndex = 6;
            this.btnDetalles.Text = "&Detalles";
            this.btnDetalles.TieneIconoNuevo = false;
            this.btnDetalles.ToolTip = "Ver Justificantes Capturados";
            this.btnDetalles.Visible = false;
            this.btnDetalles.Click += new System.EventHandler(this.btnDetalles_Click);
            // 
            // progressCapturar
            // 
            this.progressCapturar.Location = new System.Drawing.Point(16, 28);
            this.progressCapturar.Name = "progressCapturar";
            this.progressCapturar.Size = new System.Drawing.Size(604, 19);
            this.progressCapturar.TabIndex = 2;
            // 
            // frmCapturarJustificante
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(643, 344);
            this.Controls.Add(this.btnDetalles);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnCapturar);
            this.Controls.Add(this.pnlCapturarJustificante);
            this.MinimumSize = new System.Drawing.Size(659, 367);
            this.Name = "frmCapturarJustificante";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Capturar Justificante";
            this.pnlCapturarJustificante.ResumeLayout(false);
            this.pnlCapturarJustificante.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.pnlDirectorioImportacion.ResumeLayout(false);
            this.pnlDirectorioImportacion.PerformLayout();
            this.pnlProgreso.ResumeLayout(false);
            this.pnlProgreso.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
