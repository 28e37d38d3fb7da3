/*
 * Imports calendar events from a comma-separated export into agenda entries for a chosen company
 * and user. The constructor fills the company and user combos, and the user list reloads whenever
 * the company changes. The path button parses the chosen file into _tabla. Iniciar copies both
 * combo selections into _numEmpresa and _codSubUsuTrab, then runs AsyncMigrarDatos inside a
 * ProgressForm, which turns each row into a segcli and saves it. A file must be chosen before
 * Iniciar, because migration reads _rutaCsv and _tabla.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Comun.AppContext;
using Controles;
using Microsoft.VisualBasic.FileIO;
using Modelo;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Logs;

namespace Comun.Agenda
{
    using static Modelo.Factorias.Servicios;
    public class frmImportadorCalendarOutlook : Form
    {
        private MNCampo cmbUsuarios;
        private MNCampo cmbEmpresas;
        private Label label1;
        private MNCampo txtRuta;
        private Button botonSeleccionRuta;
        private Button btnIniciar;

        /// <summary>
        /// Rows parsed from the chosen file; null until a file has been picked. AsyncMigrarDatos
        /// iterates it.
        /// </summary>
        private DataTable _tabla = null;
        /// <summary>
        /// Empty means no file is selected; migrarDatos refuses to start while it is empty.
        /// </summary>
        private string _rutaCsv = String.Empty;
        /// <summary>
        /// Stays -1 until recogerValoresDeCombos runs on Iniciar; both the worker lookup and the
        /// save use it.
        /// </summary>
        private int _numEmpresa = -1;
        /// <summary>
        /// The selected user's code, taken from the dictionary Key in the user combo. It also
        /// becomes subusu on every created entry.
        /// </summary>
        private int _codSubUsuTrab = -1;

        private IContainer components = null;

        public frmImportadorCalendarOutlook()
        {
            InitializeComponent();
            cargarCombos(false);
            // The user list depends on the selected company, so committing a new company forces a
            // reload instead of keeping the existing items.
            cmbEmpresas.CampoCombo.SelectionChangeCommitted += (s, e) => CargarUsuarios(true);
        }

        /// <summary>
        /// Runs as the ProgressForm DoWork handler and handles one row at a time. It combines the
        /// date and time columns, resolves the worker's icodcli, and builds and saves a segcli.
        /// Failures in the lookup or the save are logged, and the loop moves on to the next row.
        /// </summary>
        private void AsyncMigrarDatos(ProgressForm sender, DoWorkEventArgs e)
        {
            foreach (DataRow dr in _tabla.Rows)
            {
                int? icodclieTrabajador = null;
                int? numact = null;

                string smatasunto = "";
                if (dr["Asunto"] != DBNull.Value)
                    smatasunto = (string) dr["Asunto"];

                // The date column supplies the day, and the "HH:mm:ss" text is added to it piece
                // by piece. For example, "14:30:05" adds 14 hours, 30 minutes and 5 seconds. The
                // time text needs all three colon-separated parts.
                var fechaInicio = Convert.ToDateTime(dr["Fecha de comienzo"]);
                var sHora = (string)dr["Comienzo"];
                var hora = Convert.ToInt32(sHora.Split(':')[0]);
                var min = Convert.ToInt32(sHora.Split(':')[1]);
                var seg = Convert.ToInt32(sHora.Split(':')[2]);

                fechaInicio = fechaInicio.AddHours(hora);
                fechaInicio = fechaInicio.AddMinutes(min);
                fechaInicio = fechaInicio.AddSeconds(seg);

                var fechaFin =Convert.ToDateTime(dr["Fecha de finalización"]);
                var sHoraFin = (string)dr["Finalización"];
                var horaFin = Convert.ToInt32(sHoraFin.Split(':')[0]);
                var minFin = Convert.ToInt32(sHoraFin.Split(':')[1]);
                var segFin = Convert.ToInt32(sHoraFin.Split(':')[2]);
                fechaFin = fechaFin.AddHours(horaFin);
                fechaFin = fechaFin.AddMinutes(minFin);
                fechaFin = fechaFin.AddSeconds(segFin);

                // Only the exact text "Falso" gives false; any other text gives true.
                var esTodoElDia = (string) dr["Todo el día"] == "Falso" ? false : true;
                var esRecordatorioActivado = (string) dr["Reminder on/off"] == "Falso" ? false : true;
                if (esRecordatorioActivado)
                {
                    var fechaRec = Convert.ToDateTime(dr["Reminder Date"]);
                    var shoraRec = (string) dr["Reminder Time"];
                    var horaRec = Convert.ToInt32(shoraRec.Split(':')[0]);
                    var minRec = Convert.ToInt32(shoraRec.Split(':')[1]);
                    var segRec = Convert.ToInt32(shoraRec.Split(':')[2]);
                    fechaRec = fechaRec.AddHours(horaRec);
                    fechaRec = fechaRec.AddMinutes(minRec);
                    fechaRec = fechaRec.AddSeconds(segRec);

                }

                try
                {
                    // The lookup uses only the two combo fields, so every row gets the same
                    // result. On an exception it stays null, and the row is skipped with a log
                    // entry.
                    icodclieTrabajador = ServicioUsuarios.obtenerIcodCliDeTrabajadorDelUsuario(AppContext.AppContext.instancia, _numEmpresa, _codSubUsuTrab);
                }
                catch (Exception e1)
                {
                    LogManager.RecordMessage($"Importador Outlook - Error al obtener el icodcli trabajador: {e1}", LogManager.MessageType.Error);
                }

                if (icodclieTrabajador != null)
                {
                    segcli actuacion = new segcli();
                    actuacion.icodcli = icodclieTrabajador.Value;
                    // Subjects over 100 characters are cut to their first 100 for sactuacion, and
                    // the full text goes into notas. For a 130-character subject, sactuacion holds
                    // 100 characters and notas holds all 130.
                    if (smatasunto.Length > 100)
                    {
                        ((IActuacion)actuacion).sactuacion= smatasunto.Substring(0,100);
                        ((IActuacion)actuacion).notas = smatasunto;
                    }
                  
                    else
                        ((IActuacion)actuacion).sactuacion = smatasunto;

                    ((IActuacion)actuacion).fechaaltar = fechaInicio;
                    ((IActuacion)actuacion).dfechaact = fechaInicio;
                    // All-day events get a fixed DateTime at 00:01 as their start time, instead of
                    // the event's start.
                    if (esTodoElDia)
                    {
                        var inicio = new DateTime(2019,1,1,0,1,0);
                        ((IActuacion)actuacion).horainiact = (inicio);
                    }
                     
                    else
                        ((IActuacion)actuacion).horainiact = fechaInicio;

                    ((IActuacion)actuacion).fecharealizacion = fechaFin;
                    if (esTodoElDia)
                    {
                        // The all-day end time is fixed at 23:59 on the same fixed date.
                        // horafinact below still receives the real end for every event.
                        var final = new DateTime(2019, 1, 1, 23, 59, 0);
                        ((IActuacion)actuacion).horafin = (final);
                    }
                    else
                        ((IActuacion)actuacion).horafin = fechaFin;
                    ((IActuacion)actuacion).horafinact = fechaFin;
                    ((IActuacion)actuacion).agenda = 1;
                    ((IActuacion)actuacion).subusu = _codSubUsuTrab;

                    try
                    {

                        numact = ServicioHistorial.crearActuacionCliente(AppContext.AppContext.instancia, _numEmpresa, actuacion);
                    }
                    catch (Exception e2)
                    {
                        LogManager.RecordMessage($"Error al crear la actuacion de importacion: {smatasunto}, error: {e2}", LogManager.MessageType.Error);
                    }
                 

                }
                else
                {
                    LogManager.RecordMessage($"Se omitió el evento con descripcion: {smatasunto} debido a un error al recoger el icodcli del trabajador.", LogManager.MessageType.Error);
                   
                }
            }
        }

        /// <summary>
        /// Both combos must have a selection, because SelectedValue is converted to int without a
        /// check.
        /// </summary>
        private void recogerValoresDeCombos()
        {
            _numEmpresa = Convert.ToInt32(cmbEmpresas.CampoCombo.SelectedValue.ToString());
            _codSubUsuTrab = Convert.ToInt32(cmbUsuarios.CampoCombo.SelectedValue.ToString());
        }

        /// <summary>
        /// Companies load only when forced or when the combo is still empty. The user list then
        /// reloads with the same flag, so in the constructor both combos are filled.
        /// </summary>
        private void cargarCombos(bool forzarRecarga = false)
        {
            if (forzarRecarga || cmbEmpresas.CampoCombo.Items.Count == 0)
            {
                List<director> lDir =
                    ServicioComun.obtenerEmpresas(AppContext.AppContext.instancia,
                        AppContext.AppContext.operador.Operador1);
                cmbEmpresas.CampoCombo.DataSource = lDir;
                cmbEmpresas.CampoCombo.DisplayMember = "snombreprocu";
                cmbEmpresas.CampoCombo.ValueMember = "icodprocu";
            }

            CargarUsuarios(forzarRecarga);
        }

        /// <summary>
        /// Returns at once unless forced or the combo is empty. The company comes from the combo,
        /// or from AppContext.numEmpresa when nothing is selected.
        /// </summary>
        private void CargarUsuarios(bool forzarRecarga = false)
        {
            if (!forzarRecarga && cmbUsuarios.CampoCombo.Items.Count > 0)
                return;

            // Code 0 is always the first entry, labelled "DESPACHO", before any fetched users.
            var items = new Dictionary<int, string>
            {
                {0, "DESPACHO"}
            };
            
            // rellenamos combo de usuarios con los vinculados a la empresa
            var empresa = cmbEmpresas.CampoCombo.SelectedValue == null
                ? AppContext.AppContext.numEmpresa
                : Convert.ToInt32(cmbEmpresas.CampoCombo.SelectedValue.ToString());
            var datos = ServicioUsuarios.obtenerListaUsuariosConEstado(AppContext.AppContext.instancia, empresa);

            string campoClave = "icodsubusu";

            // Rows whose icodsubusu is not an integer are skipped. Duplicate codes keep the first
            // name, so codes 3, 3 and 0 from the data add only one entry for 3 and none for 0.
            foreach (DataRow row in datos.Rows)
            {
                var valor = -1;
                // Appending "" turns a DBNull into an empty string, so TryParse fails instead of
                // the conversion throwing.
                if (int.TryParse(row[campoClave] + "", out valor))
                {
                    // si no existe el codigo, lo agregamos al combo
                    if (!items.ContainsKey(valor))
                        items.Add(valor, row["nombre"] + "");
                }
            }

            // A BindingSource over the dictionary exposes KeyValuePair items, which is why the
            // members are "Key" and "Value".
            cmbUsuarios.CampoCombo.DataSource = new BindingSource(items, null);
            cmbUsuarios.CampoCombo.ValueMember = "Key";
            cmbUsuarios.CampoCombo.DisplayMember = "Value";
        }

        private void botonSeleccionRuta_Click(object sender, EventArgs e)
        {
            // The file is parsed right after the dialog closes, even when it was cancelled.
            ElegirFichero();

            RecogerTabla();
        }

        private void ElegirFichero()
        {
            OpenFileDialog fichero = new OpenFileDialog();
            fichero.ShowDialog();
            // A cancelled dialog leaves FileName empty, so _rutaCsv becomes empty and migration is
            // blocked.
            txtRuta.Text = fichero.FileName;
            _rutaCsv = txtRuta.Text;

        }

        private void RecogerTabla()
        {
          
            _tabla = ConvertCSVtoDataTable(_rutaCsv);
        }

        private void migrarDatos()
        {
            if (_rutaCsv == string.Empty)
            {
                MessageBox.Show("Debe seleccionar un csv.", "Error", MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                return;
            }
            ProgressForm progreso = new ProgressForm("Migrando Datos", "Este proceso puede tardar unos minutos..", ProgressBarStyle.Marquee);
            progreso.DoWork += AsyncMigrarDatos;

            // A non-OK result shows the progress form's error, and DialogResult None keeps this
            // form open.
            if (progreso.ShowDialog(this) != DialogResult.OK)
            {
                progreso.ShowErrorMessage();
                DialogResult = DialogResult.None;
            }
            else
                MessageBox.Show("Importación finalizada.", "Finalizado", MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
        }

        /// <summary>
        /// The first record gives the column names and every later record becomes a row. Quoted
        /// fields may contain commas. If an exception occurs, the table built so far is returned.
        /// The error message names the file from _rutaCsv, not strStrFilePath, and is skipped when
        /// that name is empty.
        /// </summary>
        public DataTable ConvertCSVtoDataTable(string strFilePath)
        {
            DataTable dt = new DataTable();
            try
            {
                using (TextFieldParser csvReader = new TextFieldParser(strFilePath))
                {
                    csvReader.SetDelimiters(new string[] { "," });
                    csvReader.HasFieldsEnclosedInQuotes = true;

                    //leer columnas
                    string[] colFields = csvReader.ReadFields();
                    foreach (string column in colFields)
                    {
                        DataColumn datacolumn = new DataColumn(column);
                        datacolumn.AllowDBNull = true;
                        dt.Columns.Add(datacolumn);
                    }

                    while (!csvReader.EndOfData)
                    {
                        string[] fieldData = csvReader.ReadFields();
                        //hacer nulos los campos que esten vacios
                        for (int i = 0; i < fieldData.Length; i++)
                        {
                            // Empty fields become null so the table stores DBNull, which
                            // AsyncMigrarDatos tests for on Asunto.
                            if (fieldData[i] == "")
                            {
                                fieldData[i] = null;
                            }
                        }


                        // A record with more fields than there are header columns makes Add throw,
                        // which lands in the catch below.
                        dt.Rows.Add(fieldData);
                    }
                }

            }
            catch (Exception e)
            {
                if (Path.GetFileNameWithoutExtension(_rutaCsv) != string.Empty)
                    MessageBox.Show($"El csv con nombre {Path.GetFileNameWithoutExtension(_rutaCsv)} no está correctamente formado.");
            }

            return dt;
        }

        private void btnIniciar_Click(object sender, EventArgs e)
        {
            // The combo values must be copied before migration, because the worker reads only the
            // fields.
            recogerValoresDeCombos();
            migrarDatos();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the title, the user and company combos, the path field with its "..." button,
        /// and Iniciar. It wires the two button click handlers and fixes the window size at
        /// 325×309.
        /// </summary>
        private void InitializeComponent()
        {
            this.botonSeleccionRuta = new Button();
            this.txtRuta = new MNCampo();
            this.cmbEmpresas = new MNCampo();
            this.cmbUsuarios = new MNCampo();
            this.label1 = new Label();
            this.btnIniciar = new Button();
            this.SuspendLayout();
            // 
            // botonSeleccionRuta
            // 
            this.botonSeleccionRuta.Location = new Point(264, 176);
            this.botonSeleccionRuta.Name = "botonSeleccionRuta";
            this.botonSeleccionRuta.Size = new Size(33, 26);
            this.botonSeleccionRuta.TabIndex = 14;
            this.botonSeleccionRuta.Text = "...";
            this.botonSeleccionRuta.UseVisualStyleBackColor = true;
            this.botonSeleccionRuta.Click += new EventHandler(this.botonSeleccionRuta_Click);
            // 
            // txtRuta
            // 
            this.txtRuta.AutoHideBorder = false;
            this.txtRuta.BackColor = SystemColors.Window;
            this.txtRuta.Color = Color.FromArgb(33, 33, 33);
            this.txtRuta.ColumnasQueOcupa = 0;
            this.txtRuta.Etiqueta = "Calendario a importar:";
            this.txtRuta.FilasQueOcupa = 0;
            this.txtRuta.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.txtRuta.Location = new Point(12, 159);
            this.txtRuta.MaximumSize = new Size(245, 0);
            this.txtRuta.MaxLength = 0;
            this.txtRuta.MinimumSize = new Size(0, 43);
            this.txtRuta.Name = "txtRuta";
            this.txtRuta.Size = new Size(245, 43);
            this.txtRuta.SoloLectura = false;
            this.txtRuta.TabIndex = 13;
            this.txtRuta.Tipo = TipoCampo.Texto;
            this.txtRuta.Valor = "";
            // 
            // cmbEmpresas
            // 
            this.cmbEmpresas.AutoHideBorder = false;
            this.cmbEmpresas.BackColor = SystemColors.Window;
            this.cmbEmpresas.Color = Color.FromArgb(33, 33, 33);
            this.cmbEmpresas.ColumnasQueOcupa = 0;
            this.cmbEmpresas.Etiqueta = "Empresa";
            this.cmbEmpresas.FilasQueOcupa = 0;
            this.cmbEmpresas.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.cmbEmpresas.Location = new Point(12, 107);
            this.cmbEmpresas.MaxLength = 0;
            this.cmbEmpresas.MinimumSize = new Size(0, 43);
            this.cmbEmpresas.Name = "cmbEmpresas";
            this.cmbEmpresas.Size = new Size(285, 46);
            this.cmbEmpresas.SoloLectura = false;
            this.cmbEmpresas.TabIndex = 12;
            this.cmbEmpresas.Tipo = TipoCampo.Combo;
            this.cmbEmpresas.Valor = "";
            // 
            // cmbUsuarios
            // 
            this.cmbUsuarios.AutoHideBorder = false;
            this.cmbUsuarios.BackColor = SystemColors.Window;
            this.cmbUsuarios.Color = Color.FromArgb(33, 33, 33);
            this.cmbUsuarios.ColumnasQueOcupa = 0;
            this.cmbUsuarios.Etiqueta = "Usuario";
            this.cmbUsuarios.FilasQueOcupa = 0;
            this.cmbUsuarios.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.cmbUsuarios.Location = new Point(12, 57);
            this.cmbUsuarios.MaxLength = 0;
            this.cmbUsuarios.MinimumSize = new Size(0, 43);
            this.cmbUsuarios.Name = "cmbUsuarios";
            this.cmbUsuarios.Size = new Size(285, 56);
            this.cmbUsuarios.SoloLectura = false;
            this.cmbUsuarios.TabIndex = 11;
            this.cmbUsuarios.Tipo = TipoCampo.Combo;
            this.cmbUsuarios.Valor = "";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Calibri", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new Size(190, 26);
            this.label1.TabIndex = 12;
            this.label1.Text = "Importación Outlook";
            // 
            // btnIniciar
            // 
            this.btnIniciar.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.btnIniciar.Location = new Point(84, 221);
            this.btnIniciar.Name = "btnIniciar";
            this.btnIniciar.Size = new Size(134, 37);
            this.btnIniciar.TabIndex = 29;
            this.btnIniciar.Text = "Iniciar";
            this.btnIniciar.UseVisualStyleBackColor = true;
            this.btnIniciar.Click += new EventHandler(this.btnIniciar_Click);
            // 
            // frmImportadorCalendarOutlook
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(309, 270);
            this.Controls.Add(this.botonSeleccionRuta);
            this.Controls.Add(this.btnIniciar);
            this.Controls.Add(this.txtRuta);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbEmpresas);
            this.Controls.Add(this.cmbUsuarios);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MaximumSize = new Size(325, 309);
            this.MinimumSize = new Size(325, 309);
            this.Name = "frmImportadorCalendarOutlook";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Importador Calendarios Outlook";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
