/*
 * Lists the workshop records linked to one case file in a grid and lets the user link, unlink and
 * open them. CargarDatos must run first. It stores the context and the case-file numbers, builds
 * the columns once, loads the cached DataTable through ServicioFicherosPersonales and applies the
 * edit flag. Altas, Bajas and Modificar each change stored data through a service call or dialog
 * and then reload that table into the grid. A text button panel and an image button panel call the
 * same three handlers, and EstiloBotonesGrid with MostrarBotonesGrid decides which panel shows.
 */
using Comun.Auxiliar;
using static Comun.Auxiliar.Disenho;
using Comun.Juridico;
using Comun.Seleccion;
using Modelo;
using Modelo.Auxiliar;
using Modelo.Contexto;
using Modelo.Entidades;
using Modelo.Servicios.ServicioFicheros;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Comun.Pestañas.Talleres
{
    using static Modelo.Factorias.Servicios;
    public class pnlPestañaTalleres : UserControl
    {
        /// <summary>
        /// Set only by CargarDatos. Every service call and both dialogs read it through the
        /// properties below, so any action taken before CargarDatos fails with a null context.
        /// </summary>
        private ContextoUsu contexto;
        /// <summary>
        /// Together with iyear this identifies the case file. A value of -1 in either field means
        /// there is no case file, as CargarDatos decides.
        /// </summary>
        private int inumexp;
        private int iyear;

        /// <summary>
        /// contexto must be a ContextoCom, or this cast throws InvalidCastException.
        /// </summary>
        private string instancia
        {
            get
            {
                return ((ContextoCom)contexto).instancia;
            }
        }
        /// <summary>
        /// Each of these pass-throughs reads the current contexto on every access, so a new context
        /// given to CargarDatos takes effect at once.
        /// </summary>
        private int numEmpresa
        {
            get
            {
                return contexto.numEmpresa;
            }
        }
        private Operador operador
        {
            get
            {
                return contexto.operador;
            }
        }
        private config _configuracion
        {
            get
            {
                return contexto.configuracion;
            }
        }

        /// <summary>
        /// rejillaInicializada becomes true once CrearRejilla has added the columns. EsExpediente
        /// is set by CargarDatos and gates every service call below.
        /// </summary>
        private bool rejillaInicializada = false;
        private bool EsExpediente = false;

        public EstiloBotones EstiloBotonesGrid
        {
            get
            {
                return this._estiloBotonesGrid;
            }
            set
            {
                // Re-assigning MostrarBotonesGrid moves the current visibility onto the panel that
                // belongs to the new style.
                if (value != this._estiloBotonesGrid)
                {
                    this._estiloBotonesGrid = value;
                    this.MostrarBotonesGrid = this._mostrarBotonesGrid;
                }
            }
        }

        /// <summary>
        /// The default SoloTexto matches the designer: the text panel starts visible and the image
        /// panel starts hidden.
        /// </summary>
        private EstiloBotones _estiloBotonesGrid = EstiloBotones.SoloTexto;

        [global::System.ComponentModel.DefaultValue(true)]
        public bool MostrarBotonesGrid
        {
            get
            {
                return this._mostrarBotonesGrid;
            }
            set
            {
                // At most one button panel is visible. SoloImagen uses the image panel, and every
                // other style uses the text panel.
                switch (this._estiloBotonesGrid)
                {
                    case EstiloBotones.SoloImagen:
                        this.pnlBotonesGridImagen.Visible = value;
                        this.pnlBotonesGrid.Visible = false;
                        break;
                    case EstiloBotones.ImagenYTexto:
                        this.pnlBotonesGrid.Visible = value;
                        this.pnlBotonesGridImagen.Visible = false;

                        break;
                    case EstiloBotones.SoloTexto:
                    default:
                        this.pnlBotonesGrid.Visible = value;
                        this.pnlBotonesGridImagen.Visible = false;
                        break;

                }
                this._mostrarBotonesGrid = value;
            }
        }

        private bool _mostrarBotonesGrid = true;

        [global::System.ComponentModel.DefaultValue(false)]
        public bool RecargarSiempre { get; set; }

        [global::System.ComponentModel.DefaultValue(true)]
        public bool HabilitarEdicion
        {
            get
            {
                return this._habilitarEdicion;
            }
            set
            {
                this._habilitarEdicion = value;
            }
        }

        /// <summary>
        /// Read only by DeshabilitarEdicion, which decides whether both button panels are enabled.
        /// </summary>
        private bool _habilitarEdicion = true;

        /// <summary>
        /// Holds the rows bound to the grid. The duplicate check in AltaTallerRelacionado reads it.
        /// </summary>
        private DataTable tabla = null;

        public pnlPestañaTalleres()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The columns must exist before the data is bound. The edit flag is applied here only, so
        /// a later change to HabilitarEdicion takes effect on the next CargarDatos.
        /// </summary>
        private void Inicializar()
        {
            CrearRejilla();

            CargarTabla(RecargarSiempre);

            this.DeshabilitarEdicion();
        }

        private void CrearRejilla()
        {
            // The guard keeps the columns from being added twice when CargarDatos runs again.
            if (rejillaInicializada)
                return;

            // Only the case-file grid gets its own ClaveRegistro key. Otherwise the designer value
            // stays.
            if (EsExpediente)
                grid.ClaveRegistro = @"Comun\EditarTalleres\gridTalleres";

            // This overrides the designer setting ReadOnly = true.
            this.grid.ReadOnly = false;

            // The first column has an empty header and binds codigo. That is the key Bajas and
            // Modificar read back through getElementoGrid, and the key the duplicate check
            // compares.
            List<Controles.Grid.IColumnaGrid> columnas = new List<Controles.Grid.IColumnaGrid>();
            columnas.Add(new Controles.Grid.ColumnaGridTexto("", "codigo", 5,false));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Nombre", "nombre", 50));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("NIF/CIF", "nif", 75));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Dirección", "domicilio",50,false));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Población", "poblacion",50,false));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Provincia", "provincia", 50, false));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Código Postal", "codpostal", 50, false));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Correo Electrónico", "email", 50));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Página Web", "pagweb", 50, false));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Teléfono", "telefono1", 50));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Teléfono 2", "telefono2", 50, false));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Teléfono 3", "telefono3", 50, false));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Fax", "fax", 50, false));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Móvil", "movil", 50));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("IBAN", "cuentabanco", 50, false));

            grid.añadirColumnas(columnas);
            grid.NombreColumnaPrincipal = "nombre";
            grid.AutoAdjustColumnsWidthToGridWidth = true;

            // The flag is set only after the columns are added and named, so a later CargarDatos
            // skips all of this, including OpcionesVisualizacion.
            rejillaInicializada = true;

            OpcionesVisualizacion();
        }

        /// <summary>
        /// When the buttons are hidden, the whole pnlBotonera is hidden. Otherwise the style, both
        /// panels' container, the text panel and the image panel width go to
        /// Disenho.AjustarPanelBotones.
        /// </summary>
        private void OpcionesVisualizacion()
        {
            if (!this.MostrarBotonesGrid)
            {
                this.pnlBotonera.Visible = false;
            }
            else
                Comun.Auxiliar.Disenho.AjustarPanelBotones(this._estiloBotonesGrid, this.pnlBotonera, this.pnlBotonesGrid,this.pnlBotonesGridImagen.Width);
        }

        /// <summary>
        /// The name aside, this sets Enabled to the flag, so with the default true both panels are
        /// enabled. Only false disables them.
        /// </summary>
        private void DeshabilitarEdicion()
        {
            this.pnlBotonesGrid.Enabled = this._habilitarEdicion;
            this.pnlBotonesGridImagen.Enabled = this._habilitarEdicion;
        }

        /// <summary>
        /// The table is cached. Without forzarRecarga, a second call keeps the loaded rows. Outside
        /// a case file the table stays null and the grid is bound to null, so it shows no rows.
        /// </summary>
        private void CargarTabla(bool forzarRecarga)
        {
            if (tabla != null && !forzarRecarga)
                return;
            if (EsExpediente)
                tabla = ServicioFicherosPersonales.obtenerTalleresDeExpediente(instancia, numEmpresa, inumexp, iyear);
            
            grid.DataSource = tabla;
        }

        private void Altas()
        {
            // The selection dialog is opened for the gestoria_externa file type. Only an OK result
            // goes on, and listaSeleccionados supplies the int codes to link.
            frmSeleccionarFichero frm = new frmSeleccionarFichero(contexto, ServicioFicheros.TipoFichero.gestoria_externa, false);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                if (EsExpediente)
                {
                    // Each selected code is linked one by one, and the table is reloaded once
                    // after the whole selection.
                    foreach (int codigo in frm.listaSeleccionados)
                    {
                        AltaTallerRelacionado(codigo, this.inumexp, this.iyear);
                        this.grid.Refresh();
                    }
                }
                // This reload runs even when nothing was linked, so the table always reflects what
                // is stored.
                CargarTabla(true);
            }
        }

        private void AltaTallerRelacionado(int codigo, int inumexp, int iyear)
        {
            // The workshop is looked up by company and code before linking, so a code that no
            // longer exists is reported instead of linked.
            talleres o = ServicioFicherosPersonales.buscarTaller(instancia, numEmpresa, codigo);
            // A failed lookup or a duplicate only shows a message and returns. The Altas loop then
            // goes on with the next selected code.
            if (o == null)
            {
                MessageBox.Show("No se ha podido recuperar el Objeto", "Añadir Objeto", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // The duplicate check runs against the rows from the last load. Workshops added
            // earlier in the same Altas loop are not in the table until CargarTabla(true) runs
            // after the loop.
            if (tabla.AsEnumerable().Where(x => x.Field<int>("codigo") == codigo).Count() > 0)
            {
                MessageBox.Show("Ya se añadio el objeto a la actuacion", "Añadir Objeto", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (EsExpediente)
                ServicioFicherosPersonales.anhadirTallerAExpediente(instancia,numEmpresa,inumexp,iyear,o.codigo,"");
        }

        /// <summary>
        /// Removing only acts inside a case file. It takes the code of the grid's current row and
        /// then reloads.
        /// </summary>
        private void Bajas()
        {
            if (EsExpediente)
            {
                 // The code comes from the grid through getElementoGrid, and the stored link is
                 // removed before the grid reloads.
                 ServicioFicherosPersonales.borrarTallerExpediente(instancia, numEmpresa, inumexp, iyear, getElementoGrid<int>("codigo"));
                CargarTabla(true);
            }

        }

        private void Modificar()
        {

            // The table is reloaded only when the editor closes with OK.
            frmEditarJuridico frm = new frmEditarJuridico(contexto, ServicioFicheros.TipoFichero.gestoria_externa, getElementoGrid<int>("codigo"));
            if (frm.ShowDialog(this) == DialogResult.OK)
            {

                CargarTabla(true);
            }
        }

        /// <summary>
        /// Reads the named column through the grid's getCellValue with the fixed arguments -1 and
        /// false. Bajas and Modificar both use it with "codigo".
        /// </summary>
        protected T getElementoGrid<T>(string key)
        {
            return this.grid.getCellValue<T>(key, -1, false);

        }

        /// <summary>
        /// btnAltas and btnAltas2 share this handler, so the text and image buttons behave the
        /// same. The same holds for the Bajas and IrAFicha pairs.
        /// </summary>
        private void btnAltas_Click(object sender, EventArgs e)
        {
            Altas();
        }

        private void btnBajas_Click(object sender, EventArgs e)
        {
            Bajas();
        }

        /// <summary>
        /// Both IrAFicha buttons start hidden in the designer. Editing is therefore normally
        /// reached by double-clicking a row, which calls the same Modificar.
        /// </summary>
        private void btnIrAFicha_Click(object sender, EventArgs e)
        {
            Modificar();
        }

        /// <summary>
        /// The public entry point, and it may be called again. Each call replaces the context and
        /// numbers, then runs Inicializar, which skips the grid build after the first time.
        /// </summary>
        public void CargarDatos(ContextoUsu contexto, int inumexp = -1, int iyear = -1)
        {
            this.contexto = contexto;
            this.inumexp = inumexp;
            this.iyear = iyear;

            // A case file is recognised only when both numbers differ from the default -1. The
            // flag is never set back to false, so a later call with the defaults still acts on the
            // previous case file.
            if (inumexp != -1 && iyear != -1)
                this.EsExpediente = true;

            this.Inicializar();
        }

        private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Row index -1 is the column header, so double-clicking a header does not open a
            // record.
            if (e.RowIndex != -1)
            {
                this.Modificar();
            }
        }

        private void grid_CellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
        {

            // No tooltip is shown for header cells.
            if (e.RowIndex < 0)
                return;

            e.ToolTipText = "Doble clic para ir a la ficha";
        }

        /// <summary>
        /// Disposes the designer components container when it exists, then lets the base control
        /// dispose its child controls.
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
        /// pnlBotonera is docked right and holds both button stacks, and the grid fills the rest.
        /// The grid's ReadOnly = true set here is later overridden by CrearRejilla.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlBotonera = new System.Windows.Forms.Panel();
            this.pnlBotonesGridImagen = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlBotonesGrid = new System.Windows.Forms.FlowLayoutPanel();
            this.btnAltas = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnBajas = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnIrAFicha = new Controles.IxraLix.DaltaVia_WinForms();
            this.grid = new Controles.IxraLix.GarraNix();
            this.btnAltas2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnBajas2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnIrAFicha2 = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlBotonera.SuspendLayout();
            this.pnlBotonesGridImagen.SuspendLayout();
            this.pnlBotonesGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlBotonera
            // 
            this.pnlBotonera.AutoScroll = true;
            this.pnlBotonera.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlBotonera.BackColor = System.Drawing.SystemColors.Window;
            this.pnlBotonera.Controls.Add(this.pnlBotonesGridImagen);
            this.pnlBotonera.Controls.Add(this.pnlBotonesGrid);
            this.pnlBotonera.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlBotonera.Location = new System.Drawing.Point(665, 0);
            this.pnlBotonera.MinimumSize = new System.Drawing.Size(50, 0);
            this.pnlBotonera.Name = "pnlBotonera";
            this.pnlBotonera.Size = new System.Drawing.Size(119, 176);
            this.pnlBotonera.TabIndex = 21;
            // 
            // pnlBotonesGridImagen
            // 
            this.pnlBotonesGridImagen.AutoSize = true;
            this.pnlBotonesGridImagen.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlBotonesGridImagen.Controls.Add(this.btnAltas2);
            this.pnlBotonesGridImagen.Controls.Add(this.btnBajas2);
            this.pnlBotonesGridImagen.Controls.Add(this.btnIrAFicha2);
            this.pnlBotonesGridImagen.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.pnlBotonesGridImagen.Location = new System.Drawing.Point(4, 0);
            this.pnlBotonesGridImagen.MinimumSize = new System.Drawing.Size(33, 100);
            this.pnlBotonesGridImagen.Name = "pnlBotonesGridImagen";
            this.pnlBotonesGridImagen.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.pnlBotonesGridImagen.Size = new System.Drawing.Size(33, 100);
            this.pnlBotonesGridImagen.TabIndex = 17;
            this.pnlBotonesGridImagen.Visible = false;
            // 
            // pnlBotonesGrid
            // 
            this.pnlBotonesGrid.AutoSize = true;
            this.pnlBotonesGrid.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlBotonesGrid.Controls.Add(this.btnAltas);
            this.pnlBotonesGrid.Controls.Add(this.btnBajas);
            this.pnlBotonesGrid.Controls.Add(this.btnIrAFicha);
            this.pnlBotonesGrid.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.pnlBotonesGrid.Location = new System.Drawing.Point(50, 0);
            this.pnlBotonesGrid.MinimumSize = new System.Drawing.Size(95, 100);
            this.pnlBotonesGrid.Name = "pnlBotonesGrid";
            this.pnlBotonesGrid.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.pnlBotonesGrid.Size = new System.Drawing.Size(99, 135);
            this.pnlBotonesGrid.TabIndex = 18;
            // 
            // btnAltas
            // 
            this.btnAltas.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnAltas.FlatAppearance.BorderSize = 0;
            this.btnAltas.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnAltas.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnAltas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAltas.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAltas.ForeColor = System.Drawing.Color.White;
            this.btnAltas.Location = new System.Drawing.Point(6, 0);
            this.btnAltas.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.btnAltas.Name = "btnAltas";
            this.btnAltas.Size = new System.Drawing.Size(90, 40);
            this.btnAltas.TabIndex = 0;
            this.btnAltas.Text = "&Alta";
            this.btnAltas.UseVisualStyleBackColor = true;
            this.btnAltas.Click += new System.EventHandler(this.btnAltas_Click);
            // 
            // btnBajas
            // 
            this.btnBajas.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnBajas.FlatAppearance.BorderSize = 0;
            this.btnBajas.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnBajas.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnBajas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBajas.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBajas.ForeColor = System.Drawing.Color.White;
            this.btnBajas.Location = new System.Drawing.Point(6, 46);
            this.btnBajas.Name = "btnBajas";
            this.btnBajas.Size = new System.Drawing.Size(90, 40);
            this.btnBajas.TabIndex = 1;
            this.btnBajas.Text = "&Baja";
            this.btnBajas.UseVisualStyleBackColor = true;
            this.btnBajas.Click += new System.EventHandler(this.btnBajas_Click);
            // 
            // btnIrAFicha
            // 
            this.btnIrAFicha.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnIrAFicha.FlatAppearance.BorderSize = 0;
            this.btnIrAFicha.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnIrAFicha.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnIrAFicha.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnIrAFicha.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnIrAFicha.ForeColor = System.Drawing.Color.White;
            this.btnIrAFicha.Location = new System.Drawing.Point(6, 92);
            this.btnIrAFicha.Name = "btnIrAFicha";
            this.btnIrAFicha.Size = new System.Drawing.Size(90, 40);
            this.btnIrAFicha.TabIndex = 2;
            this.btnIrAFicha.Text = "&Ir a Ficha";
            this.btnIrAFicha.UseVisualStyleBackColor = true;
            this.btnIrAFicha.Visible = false;
            this.btnIrAFicha.Click += new System.EventHandler(this.btnIrAFicha_Click);
            // 
            // grid
            // 
            this.grid.AllowDrop = true;
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.grid.AllowUserToOrderColumns = true;
            this.grid.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.grid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.grid.AutoAdjustColumnsWidthToGridWidth = false;
            this.grid.BackgroundColor = System.Drawing.Color.White;
            this.grid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.grid.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.grid.ClaveRegistro = "devenv\\Form\\garraNix1";
            this.grid.Columnas = null;
            this.grid.ColumnasPersonalizables = Controles.IxraLix.GarraNix.ePersonalizacionColumnas.Si;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.Location = new System.Drawing.Point(0, 0);
            this.grid.MultiSelect = false;
            this.grid.Name = "grid";
            this.grid.NombreColumnaPrincipal = "";
            this.grid.ReadOnly = true;
            this.grid.RowHeadersVisible = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            this.grid.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.grid.RowTemplate.Height = 30;
            this.grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grid.Size = new System.Drawing.Size(784, 176);
            this.grid.StandardTab = true;
            this.grid.TabIndex = 20;
            this.grid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grid_CellDoubleClick);
            this.grid.CellToolTipTextNeeded += new System.Windows.Forms.DataGridViewCellToolTipTextNeededEventHandler(this.grid_CellToolTipTextNeeded);
            // 
            // btnAltas2
            // 
            this.btnAltas2.BackColor = System.Drawing.Color.Transparent;
            this.btnAltas2.BackgroundImage = Comun.Properties.Resources.btn_altas;
            this.btnAltas2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAltas2.DibujarFoco = false;
            this.btnAltas2.FlatAppearance.BorderSize = 0;
            this.btnAltas2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAltas2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAltas2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAltas2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAltas2.ForeColor = System.Drawing.Color.White;
            this.btnAltas2.Location = new System.Drawing.Point(6, 0);
            this.btnAltas2.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.btnAltas2.Name = "btnAltas2";
            this.btnAltas2.Size = new System.Drawing.Size(24, 24);
            this.btnAltas2.TabIndex = 0;
            this.btnAltas2.UseVisualStyleBackColor = false;
            this.btnAltas2.Click += new System.EventHandler(this.btnAltas_Click);
            // 
            // btnBajas2
            // 
            this.btnBajas2.BackColor = System.Drawing.Color.Transparent;
            this.btnBajas2.BackgroundImage = Comun.Properties.Resources.btn_bajas;
            this.btnBajas2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBajas2.DibujarFoco = false;
            this.btnBajas2.FlatAppearance.BorderSize = 0;
            this.btnBajas2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnBajas2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnBajas2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBajas2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBajas2.ForeColor = System.Drawing.Color.White;
            this.btnBajas2.Location = new System.Drawing.Point(6, 30);
            this.btnBajas2.Name = "btnBajas2";
            this.btnBajas2.Size = new System.Drawing.Size(24, 24);
            this.btnBajas2.TabIndex = 1;
            this.btnBajas2.UseVisualStyleBackColor = false;
            this.btnBajas2.Click += new System.EventHandler(this.btnBajas_Click);
            // 
            // btnIrAFicha2
            // 
            this.btnIrAFicha2.BackColor = System.Drawing.Color.Transparent;
            this.btnIrAFicha2.BackgroundImage = Comun.Properties.Resources.btn_ir_ficha2;
            this.btnIrAFicha2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnIrAFicha2.DibujarFoco = false;
            this.btnIrAFicha2.FlatAppearance.BorderSize = 0;
            this.btnIrAFicha2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnIrAFicha2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnIrAFicha2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnIrAFicha2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnIrAFicha2.ForeColor = System.Drawing.Color.White;
            this.btnIrAFicha2.Location = new System.Drawing.Point(6, 60);
            this.btnIrAFicha2.Name = "btnIrAFicha2";
            this.btnIrAFicha2.Size = new System.Drawing.Size(24, 24);
            this.btnIrAFicha2.TabIndex = 2;
            this.btnIrAFicha2.UseVisualStyleBackColor = false;
            this.btnIrAFicha2.Visible = false;
            this.btnIrAFicha2.Click += new System.EventHandler(this.btnIrAFicha_Click);
            // 
            // pnlPestañaTalleres
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlBotonera);
            this.Controls.Add(this.grid);
            this.Name = "pnlPestañaTalleres";
            this.Size = new System.Drawing.Size(784, 176);
            this.pnlBotonera.ResumeLayout(false);
            this.pnlBotonera.PerformLayout();
            this.pnlBotonesGridImagen.ResumeLayout(false);
            this.pnlBotonesGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The right-hand container. OpcionesVisualizacion hides it as a whole when
        /// MostrarBotonesGrid is false.
        /// </summary>
        private System.Windows.Forms.Panel pnlBotonera;
        /// <summary>
        /// The image button stack, shown only for the SoloImagen style.
        /// </summary>
        private System.Windows.Forms.FlowLayoutPanel pnlBotonesGridImagen;
        private Controles.IxraLix.DaltaVia_WinForms btnAltas2;
        private Controles.IxraLix.DaltaVia_WinForms btnBajas2;
        private Controles.IxraLix.DaltaVia_WinForms btnIrAFicha2;
        /// <summary>
        /// The text button stack, used for every style except SoloImagen.
        /// </summary>
        private System.Windows.Forms.FlowLayoutPanel pnlBotonesGrid;
        private Controles.IxraLix.DaltaVia_WinForms btnAltas;
        private Controles.IxraLix.DaltaVia_WinForms btnBajas;
        private Controles.IxraLix.DaltaVia_WinForms btnIrAFicha;
        /// <summary>
        /// The data grid. CrearRejilla adds its columns, and CargarTabla sets its DataSource.
        /// </summary>
        private Controles.IxraLix.GarraNix grid;
    }
    

}
