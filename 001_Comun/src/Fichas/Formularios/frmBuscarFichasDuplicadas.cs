/*
 * Lets the user pick a client type and, on Aceptar, searches in a progress window for groups of
 * client codes that look like the same client. Clients are grouped first by runs of equal NIF,
 * then by name, phone or mail among the clients still ungrouped. The groups, keyed 0 to n-1 with
 * the reference client first in each list, go to frmFusionarFichasDuplicadas together with the
 * chosen type, the prevalence order and the callback, and this form then closes. A type given to
 * the constructor locks the combo, and a code list given to it is passed to every search query.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Modelo.Contexto;
using Comun.Auxiliar;
using static Modelo.Servicios.ServicioClientes.ServicioClientes;
using Modelo.Servicios.ServicioClientes;
using Controles;
using Controles.IxraLix;

namespace Comun.Fichas.Formularios
{
    using static Modelo.Factorias.Servicios;
    public class frmBuscarFichasDuplicadas : LorreVik
    {
        private ContextoUsu _contexto;
        /// <summary>
        /// Passed unchanged to the four service queries; when it is not null, an empty search
        /// result also closes this form.
        /// </summary>
        private List<int> _icodclis;
        /// <summary>
        /// When set, Load preselects this type in the combo and disables the combo.
        /// </summary>
        private tipoCliente? _tipoCliente;
        /// <summary>
        /// Not called here; handed on to the merge form.
        /// </summary>
        private Action _callback;

        private MNPanel pnlContenido;
        private Panel panel1;
        private RadioButton radioButton2;
        private RadioButton chkFechaAltaDesc;
        private LabelMN labelMN3;
        private LabelMN labelMN1;
        private LabelMN labelMN2;
        private MNCampo cmbBaseDatos;
        private MNPanel pnlBotones;
        private DaltaVia_WinForms btnCancelar;
        private DaltaVia_WinForms btnAceptar;
        private IContainer components = null;

        public frmBuscarFichasDuplicadas(ContextoUsu contexto, List<int> icodclis = null, tipoCliente? tipoCliente = null, Action callback = null)
        {
            InitializeComponent();

            _contexto = contexto;
            _icodclis = icodclis;
            _callback = callback;
            _tipoCliente = tipoCliente;
        }

        private void frmBuscarFichasDuplicadas_Load(object sender, EventArgs e)
        {
            if (Comun.AppContext.AppContext.BotoneraArriba) AuxMNStyle.CrearBotoneraSuperior(this, new Control[] { btnAceptar, btnCancelar }, pnlBotones: new Panel[] { pnlBotones });

            List<Tuple<tipoCliente, string>> tipos = ServicioClientes.ObtenerTiposActivos(Comun.AppContext.AppContext.configuracion, Comun.AppContext.AppContext.EtiquetasIni, Comun.AppContext.AppContext.operador, true, false);
            BindingSource bs = new BindingSource(tipos, null);
            cmbBaseDatos.CampoCombo.DataSource = bs;
            cmbBaseDatos.CampoCombo.ValueMember = nameof(Tuple<tipoCliente, string>.Item1);
            cmbBaseDatos.CampoCombo.DisplayMember = nameof(Tuple<tipoCliente, string>.Item2);
            // No item carries the value -1, so this leaves the combo without a selection, and
            // btnAceptar_Click then warns until the user picks a type.
            cmbBaseDatos.CampoCombo.SelectedValue = -1;
            if (_tipoCliente.HasValue)
            {
                cmbBaseDatos.CampoCombo.SelectedValue = _tipoCliente.Value;
                // Disabled so the search cannot run on a type other than the one supplied.
                cmbBaseDatos.Enabled = false;
            }
        }


        private void btnCancelar_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // Keys are kept contiguous (0, 1, 2…) because new groups are always added under
            // gruposFusion.Count.
            Dictionary<int, List<int>> gruposFusion = new Dictionary<int, List<int>>();
            int grupoFusion = 0;

            if (cmbBaseDatos.CampoCombo.SelectedIndex == -1)
            {
                MessageBoxHelper.ShowWarning("Debes seleccionar una base de datos");
                return;
            }
            // Read here, before the task runs, so the queries use the type that was selected when
            // Aceptar was pressed.
            tipoCliente tipoCliente = (tipoCliente)cmbBaseDatos.CampoCombo.SelectedValue;

            VentanaProgreso vv = new VentanaProgreso("Buscando...", "Buscando Fichas Duplicadas...", ProgressBarStyle.Marquee, true);
            // The task body builds every group first and touches controls only through the Invoke
            // at its end.
            vv.Tarea += (v) =>
            {
                //Buscamos duplicados por NIF
                DataTable datosNif = ServicioClientes.ObtenerNifsFusion(_contexto.instancia, _contexto.numEmpresa, tipoCliente, _icodclis);
                // Equal NIFs are only grouped when their rows are adjacent, so the rows are
                // expected to be ordered by NIF. Example, NIFs A(1) A(2) A(3) B(4) C(5) C(6): i=1
                // adds key 0 = [1,2]; i=2 adds 3; i=3 and i=4 raise grupoFusion to 2; i=5 finds
                // key 2 missing, resets it to Count (1) and adds 1 = [5,6].
                if (datosNif.Rows.Count > 0)
                {
                    string nif = datosNif.Rows[0].Field<string>(nameof(Cliente.nif));
                    int icodcli = datosNif.Rows[0].Field<int>(nameof(Cliente.icodcli));
                    for (int i = 1; i < datosNif.Rows.Count; i++)
                    {
                        string nif2 = datosNif.Rows[i].Field<string>(nameof(Cliente.nif));
                        int icodcli2 = datosNif.Rows[i].Field<int>(nameof(Cliente.icodcli));
                        if (nif == nif2)
                        {
                            if (!gruposFusion.ContainsKey(grupoFusion))
                            {
                                // The counter can run past Count after single-row NIFs, so it is
                                // reset to Count to keep the keys contiguous.
                                grupoFusion = gruposFusion.Count;
                                gruposFusion.Add(grupoFusion, new List<int> { icodcli, icodcli2 });
                            }
                            else
                            {
                                gruposFusion[grupoFusion].Add(icodcli2);
                            }
                        }
                        else
                        {
                            nif = nif2;
                            icodcli = icodcli2;
                            // No row follows the last one, so the counter is not advanced for it.
                            if (i < datosNif.Rows.Count - 1) grupoFusion++;
                        }
                    }
                }

                //Buscamos duplicados por NOMBRE
                DataTable datosNombres = ServicioClientes.ObtenerNombresFusion(_contexto.instancia, _contexto.numEmpresa, tipoCliente, _icodclis);

                //Buscamos duplicados por telefono
                DataTable datosTelefonos = ServicioClientes.ObtenerTelefonosFusion(_contexto.instancia, _contexto.numEmpresa, tipoCliente, _icodclis);

                //Buscamos duplicados por correo
                DataTable datosCorreos = ServicioClientes.ObtenerCorreosFusion(_contexto.instancia, _contexto.numEmpresa, tipoCliente, _icodclis);

                // Holds names already used as a reference; a repeated name is skipped with an
                // exact, case-sensitive match.
                List<string> yaBuscados = new List<string>();
                // Clients already grouped (by NIF or by an earlier search) are left out of the name, phone and mail search.
                foreach (DataRow row in datosNombres.AsEnumerable().Where(r => !gruposFusion.Values.Any(g => g.Contains(r.Field<int>(nameof(Cliente.icodcli))))))
                {
                    string nombre = row.Field<string>(nameof(Cliente.nombre));
                    if (!yaBuscados.Contains(nombre))
                    {
                        int icodcli = row.Field<int>(nameof(Cliente.icodcli));
                        yaBuscados.Add(nombre);

                        List<int> icodclis = new List<int>();
                        // Rebuilt for each name so that groups created earlier in this loop are
                        // excluded too.
                        foreach (KeyValuePair<int, List<int>> kv in gruposFusion) icodclis.AddRange(kv.Value);

                        List<int> duplicados = BuscarDuplicadosNombre(datosNombres, row.Field<string>(nameof(Cliente.nombre)), icodcli).Where(d => !icodclis.Contains(d)).ToList(); //Duplicados por NOMBRE
                        string[] telefonos = datosTelefonos.AsEnumerable().Where(r => r.Field<int>(nameof(Cliente.icodcli)) == icodcli).Select(r => r.Field<string>(nameof(Cliente.telefono))).ToArray();
                        duplicados.AddRange(BuscarDuplicados(datosTelefonos, nameof(Cliente.telefono), telefonos, icodcli, icodclis)); //Duplicados por TELEFONO
                        string[] correos = datosCorreos.AsEnumerable().Where(r => r.Field<int>(nameof(Cliente.icodcli)) == icodcli).Select(r => r.Field<string>(nameof(Cliente.mail))).ToArray();
                        duplicados.AddRange(BuscarDuplicados(datosCorreos, nameof(Cliente.mail), correos, icodcli, icodclis));  //Duplicados por CORREO
                        // One client can match on name, phone and mail at once, so repeats are
                        // removed here.
                        duplicados = duplicados.Distinct().ToList();

                        if (duplicados.Count > 0)
                        {
                            // The reference client goes first, as in the NIF groups.
                            duplicados.Insert(0, icodcli);
                            gruposFusion.Add(gruposFusion.Count, duplicados);
                        }
                    }
                }

                Invoke(new Action(() =>
                {
                    if (gruposFusion.Count == 0)
                    {
                        MessageBoxHelper.ShowInfo("No se han encontrado fichas duplicadas");
                        // Without a code list the form stays open so that another type can be
                        // tried.
                        if (_icodclis != null) Close();
                        return;
                    }

                    // The default-checked "más antigua" option maps to fechaAlta and the other
                    // option maps to defecto.
                    frmFusionarFichasDuplicadas frm = new frmFusionarFichasDuplicadas(_contexto, gruposFusion, (tipoCliente)cmbBaseDatos.CampoCombo.SelectedValue, (chkFechaAltaDesc.Checked ? frmFusionarFichasDuplicadas.tipoOrdenPrevalencia.fechaAlta : frmFusionarFichasDuplicadas.tipoOrdenPrevalencia.defecto), _callback);
                    frm.Show();
                    Close();
                }));
            };
            vv.Show(this);
        }

        /// <summary>
        /// Expects datos ordered by nombre and scans from the top, skipping the reference client's
        /// own row. The early exit uses culture-sensitive CompareTo, which respects case and
        /// accents, while a match ignores both case and non-spacing marks.
        /// </summary>
        List<int> BuscarDuplicadosNombre(DataTable datos, string nombre, int icodcli)
        {
            List<int> duplicados = new List<int>();
            foreach (DataRow row in datos.Rows) //Los nombres están ordenador, buscamos duplicados de forma especial y salimos cuando el dato es mayor
            {
                if (row.Field<int>(nameof(Cliente.icodcli)) == icodcli) continue;
                string dato = row.Field<string>(nameof(Cliente.nombre));
                if (dato.CompareTo(nombre) > 0) return duplicados;
                if (string.Compare(dato, nombre, CultureInfo.CurrentCulture, CompareOptions.IgnoreCase | CompareOptions.IgnoreNonSpace) == 0) duplicados.Add(row.Field<int>(nameof(Cliente.icodcli)));
            }
            return duplicados;
        }

        /// <summary>
        /// For each value in busquedas, scans the whole table from the top and skips the reference
        /// client's rows. It stops at the first greater value, so the table is expected to be
        /// ordered by columna. It keeps only exact matches whose code is not in icodclisDuplicados,
        /// so a client matching several values is returned several times.
        /// </summary>
        List<int> BuscarDuplicados(DataTable datos, string columna, string[] busquedas, int icodcli, List<int> icodclisDuplicados)
        {
            List<int> duplicados = new List<int>();
            foreach (string dato in busquedas)
            {
                foreach (DataRow row in datos.Rows)
                {
                    int icodcli2 = row.Field<int>(nameof(Cliente.icodcli));
                    if (icodcli2 == icodcli) continue;
                    string dato2 = row.Field<string>(columna);
                    // Break leaves only the inner loop; the next search value rescans the table
                    // from the first row.
                    if (dato2.CompareTo(dato) > 0) break;
                    if (dato2.Equals(dato))
                    {
                        if (!icodclisDuplicados.Contains(icodcli2)) duplicados.Add(row.Field<int>(nameof(Cliente.icodcli)));
                        continue;
                    }
                }
            }
            return duplicados;
        }

        /// <summary>
        /// Releases the designer component container, if one exists, before the base disposal.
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
        /// Designer layout; it also attaches the Click handlers of both buttons and the form's Load
        /// handler, and gives btnCancelar a Cancel DialogResult.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlContenido = new MNPanel();
            this.panel1 = new Panel();
            this.radioButton2 = new RadioButton();
            this.chkFechaAltaDesc = new RadioButton();
            this.labelMN3 = new LabelMN();
            this.labelMN1 = new LabelMN();
            this.labelMN2 = new LabelMN();
            this.cmbBaseDatos = new MNCampo();
            this.pnlBotones = new MNPanel();
            this.btnCancelar = new DaltaVia_WinForms();
            this.btnAceptar = new DaltaVia_WinForms();
            this.pnlContenido.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pnlBotones.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContenido
            // 
            this.pnlContenido.Controls.Add(this.panel1);
            this.pnlContenido.Controls.Add(this.labelMN3);
            this.pnlContenido.Controls.Add(this.labelMN1);
            this.pnlContenido.Controls.Add(this.labelMN2);
            this.pnlContenido.Controls.Add(this.cmbBaseDatos);
            this.pnlContenido.Dock = DockStyle.Fill;
            this.pnlContenido.Location = new Point(10, 10);
            this.pnlContenido.Name = "pnlContenido";
            this.pnlContenido.Size = new Size(419, 164);
            this.pnlContenido.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.radioButton2);
            this.panel1.Controls.Add(this.chkFechaAltaDesc);
            this.panel1.Location = new Point(10, 111);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(395, 47);
            this.panel1.TabIndex = 23;
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.radioButton2.ForeColor = Color.FromArgb(135, 135, 135);
            this.radioButton2.Location = new Point(20, 26);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new Size(282, 17);
            this.radioButton2.TabIndex = 2;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "Prevalecen las Fichas con Fecha de Alta más reciente";
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // chkFechaAltaDesc
            // 
            this.chkFechaAltaDesc.AutoSize = true;
            this.chkFechaAltaDesc.Checked = true;
            this.chkFechaAltaDesc.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.chkFechaAltaDesc.ForeColor = Color.FromArgb(135, 135, 135);
            this.chkFechaAltaDesc.Location = new Point(20, 3);
            this.chkFechaAltaDesc.Name = "chkFechaAltaDesc";
            this.chkFechaAltaDesc.Size = new Size(279, 17);
            this.chkFechaAltaDesc.TabIndex = 1;
            this.chkFechaAltaDesc.TabStop = true;
            this.chkFechaAltaDesc.Text = "Prevalecen las Fichas con Fecha de Alta más antigua";
            this.chkFechaAltaDesc.UseVisualStyleBackColor = true;
            // 
            // labelMN3
            // 
            this.labelMN3.BackColor = Color.White;
            this.labelMN3.campoTipoFicherocli = null;
            this.labelMN3.Estilo = LabelMN.EEstiloLabel.Normal;
            this.labelMN3.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.labelMN3.ForeColor = Color.FromArgb(135, 135, 135);
            this.labelMN3.LlaveEtiexcel = null;
            this.labelMN3.LlaveIni = null;
            this.labelMN3.Location = new Point(7, 74);
            this.labelMN3.Name = "labelMN3";
            this.labelMN3.Padding = new Padding(0, 4, 0, 0);
            this.labelMN3.SeccionIni = null;
            this.labelMN3.Size = new Size(411, 34);
            this.labelMN3.TabIndex = 22;
            this.labelMN3.TablaEtiexcel = null;
            this.labelMN3.Text = "Se asignará la prevalencia por defecto de las fichas en función de su Fecha de Alta.\r\nEste orden puedes modificarlo manualmente para cada caso.";
            // 
            // labelMN1
            // 
            this.labelMN1.BackColor = Color.White;
            this.labelMN1.campoTipoFicherocli = null;
            this.labelMN1.Estilo = LabelMN.EEstiloLabel.Normal;
            this.labelMN1.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.labelMN1.ForeColor = Color.FromArgb(135, 135, 135);
            this.labelMN1.LlaveEtiexcel = null;
            this.labelMN1.LlaveIni = null;
            this.labelMN1.Location = new Point(7, 54);
            this.labelMN1.Name = "labelMN1";
            this.labelMN1.Padding = new Padding(0, 4, 0, 0);
            this.labelMN1.SeccionIni = null;
            this.labelMN1.Size = new Size(404, 20);
            this.labelMN1.TabIndex = 21;
            this.labelMN1.TablaEtiexcel = null;
            this.labelMN1.Text = "Se comprobarán duplicados por NIF, Nombre, Telefonos o Correos";
            // 
            // labelMN2
            // 
            this.labelMN2.BackColor = Color.White;
            this.labelMN2.campoTipoFicherocli = null;
            this.labelMN2.Estilo = LabelMN.EEstiloLabel.Normal;
            this.labelMN2.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.labelMN2.ForeColor = Color.FromArgb(135, 135, 135);
            this.labelMN2.LlaveEtiexcel = null;
            this.labelMN2.LlaveIni = null;
            this.labelMN2.Location = new Point(7, 2);
            this.labelMN2.Name = "labelMN2";
            this.labelMN2.Padding = new Padding(0, 4, 0, 0);
            this.labelMN2.SeccionIni = null;
            this.labelMN2.Size = new Size(404, 20);
            this.labelMN2.TabIndex = 19;
            this.labelMN2.TablaEtiexcel = null;
            this.labelMN2.Text = "Selecciona la base de datos en la que buscar duplicados";
            // 
            // cmbBaseDatos
            // 
            this.cmbBaseDatos.AutoHideBorder = false;
            this.cmbBaseDatos.BackColor = SystemColors.Window;
            this.cmbBaseDatos.Color = Color.FromArgb(33, 33, 33);
            this.cmbBaseDatos.ColumnasQueOcupa = 0;
            this.cmbBaseDatos.Etiqueta = "Módulo";
            this.cmbBaseDatos.FilasQueOcupa = 0;
            this.cmbBaseDatos.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.cmbBaseDatos.Location = new Point(3, 5);
            this.cmbBaseDatos.MaxLength = 0;
            this.cmbBaseDatos.MinimumSize = new Size(0, 43);
            this.cmbBaseDatos.Name = "cmbBaseDatos";
            this.cmbBaseDatos.Size = new Size(402, 46);
            this.cmbBaseDatos.SoloLectura = false;
            this.cmbBaseDatos.TabIndex = 20;
            this.cmbBaseDatos.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.cmbBaseDatos.Valor = "";
            // 
            // pnlBotones
            // 
            this.pnlBotones.Controls.Add(this.btnCancelar);
            this.pnlBotones.Controls.Add(this.btnAceptar);
            this.pnlBotones.Dock = DockStyle.Bottom;
            this.pnlBotones.Location = new Point(10, 174);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new Size(419, 53);
            this.pnlBotones.TabIndex = 24;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = AnchorStyles.None;
            this.btnCancelar.BackColor = Color.FromArgb(102, 102, 102);
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatAppearance.MouseDownBackColor = Color.FromArgb(145, 210, 60);
            this.btnCancelar.FlatAppearance.MouseOverBackColor = Color.FromArgb(160, 160, 160);
            this.btnCancelar.FlatStyle = FlatStyle.Flat;
            this.btnCancelar.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = Color.White;
            this.btnCancelar.Location = new Point(212, 11);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(104, 40);
            this.btnCancelar.TabIndex = 3;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = false;
            this.btnCancelar.Click += new EventHandler(this.btnCancelar_Click);
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = AnchorStyles.None;
            this.btnAceptar.BackColor = Color.FromArgb(102, 102, 102);
            this.btnAceptar.FlatAppearance.BorderSize = 0;
            this.btnAceptar.FlatAppearance.MouseDownBackColor = Color.FromArgb(145, 210, 60);
            this.btnAceptar.FlatAppearance.MouseOverBackColor = Color.FromArgb(160, 160, 160);
            this.btnAceptar.FlatStyle = FlatStyle.Flat;
            this.btnAceptar.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnAceptar.ForeColor = Color.White;
            this.btnAceptar.Location = new Point(102, 11);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(104, 40);
            this.btnAceptar.TabIndex = 2;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = false;
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
            // 
            // frmBuscarFichasDuplicadas
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = Color.White;
            this.ClientSize = new Size(439, 237);
            this.Controls.Add(this.pnlContenido);
            this.Controls.Add(this.pnlBotones);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = Comun.Properties.Resources.Permisos;
            this.MaximizeBox = false;
            this.Name = "frmBuscarFichasDuplicadas";
            this.Padding = new Padding(10);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Fusionar Fichas Duplicadas";
            this.Load += new EventHandler(this.frmBuscarFichasDuplicadas_Load);
            this.pnlContenido.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.pnlBotones.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
