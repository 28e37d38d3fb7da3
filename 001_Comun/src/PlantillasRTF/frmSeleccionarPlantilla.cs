/*
 * Shows a dialog that lists report templates of one type, filtered by title, and lets the user
 * either pick one or add, delete and edit them. Assigning TiposPlantilla fills the type lookup and
 * selects its first entry; that change resolves the type's default folder path and reloads the
 * template table. crearPlantilla depends on cargarCarpetas having run first, because it stores new
 * files and records under the idCarpeta and rutaCarpeta set there. Typing in the search box
 * restarts a one-second timer, so the filter is applied only once typing pauses.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using Modelo;
using Modelo.Auxiliar;
using Modelo.Configuracion;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Entidades;
using Modelo.MicrosoftGraph.Context;
using Modelo.Plantillas;
using Modelo.Servicios.ServicioPlantillasHtml;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraPrinting;
using DevExpress.XtraBars;
using System.IO;
using DevExpress.XtraEditors.Repository;
using Modelo.Conversores;

namespace Comun.PlantillasRTF
{
    public partial class frmSeleccionarPlantilla : Form
    {
        private string instancia;
        private int numEmpresa;
        private List<tipoPlantilla> tipos;

        /// <summary>
        /// Set by cargarCarpetas for the selected type; they stay at -1 and "" until a type has
        /// been chosen, and crearPlantilla uses both.
        /// </summary>
        private int idCarpeta = -1;
        private string rutaCarpeta = "";
        /// <summary>
        /// Templates of the current type; filtrar narrows its DefaultView. While it is null,
        /// filtrar does nothing.
        /// </summary>
        DataTable datos = null;
        /// <summary>
        /// Rebuilt by actualizarComboTipos; its "texto" and "valor" columns match the lookup's
        /// DisplayMember and ValueMember.
        /// </summary>
        DataTable tablaTipos;

        ServicioPlantillasHtml servicio;

        /// <summary>
        /// Reads the "id" column of the row bound to the first selected grid row, or returns -1
        /// when nothing is selected. The grid has MultiSelect off, so that row is the only selected
        /// one.
        /// </summary>
        public int IdPlantilla
        {            
            get
            {
                if (dgvPlantillas.SelectedRows.Count == 0)
                    return -1;

                return (int)((DataRowView)dgvPlantillas.SelectedRows[0].DataBoundItem).Row["id"];
            }        
        }

        public tipoPlantilla TipoPlantillaSeleccionado
        {
            get
            {
                return getTipoPlantilla();
            }
        }

        /// <summary>
        /// The getter reports btnModificar alone and assumes the three management buttons are shown
        /// or hidden together.
        /// </summary>
        public bool MostrarBotonesGestion
        {
            get
            {
                return btnModificar.Visible;
            }
            set
            {                
                btnAlta.Visible = value;
                btnBaja.Visible = value;
                btnModificar.Visible = value;
            }
        }

        /// <summary>
        /// Empty string when no row is selected; otherwise the bound row's "titulo".
        /// </summary>
        public string NombrePlantilla
        {
            get
            {
                if (dgvPlantillas.SelectedRows.Count == 0)
                    return "";

                return (string)((DataRowView)dgvPlantillas.SelectedRows[0].DataBoundItem).Row["titulo"];
            }
        }

        public List<tipoPlantilla> TiposPlantilla
        {
            get
            {
                return tipos;
            }
            // Rebuilding the combo selects its first type, which loads that type's folders and
            // templates.
            set
            {
                tipos = value;
                actualizarComboTipos();
            }
        }
                
       public frmSeleccionarPlantilla(string instancia, int numEmpresa, bool seleccionar, List<tipoPlantilla> tipos) 
            : this(instancia, numEmpresa, seleccionar, tipos, @"Plantillas de Informes") { }

        /// <summary>
        /// In selection mode the management buttons are hidden; otherwise only Seleccionar is.
        /// Tables and service data are prepared before TiposPlantilla is assigned, because that
        /// assignment already triggers the first folder and template load through the service.
        /// </summary>
        public frmSeleccionarPlantilla(string instancia, int numEmpresa, bool seleccionar, List<tipoPlantilla> tipos, string titulo)
        {
            InitializeComponent();
            this.Text = titulo;
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;

            btnSeleccionar.Visible = seleccionar;
            btnAlta.Visible = !seleccionar;
            btnBaja.Visible = !seleccionar;
            btnModificar.Visible = !seleccionar;            

            PlantillasHelper.VerificarTablas(instancia, numEmpresa);
            
            Modelo.Factorias.Servicios.ServicioPlantillasHtml.inicializarDatos(instancia);
            Modelo.Factorias.Servicios.ServicioPlantillasHtml.actualizarDatos(instancia);

            this.TiposPlantilla = tipos;
        }
        /// <summary>
        /// Uses the four default template types.
        /// </summary>
        public frmSeleccionarPlantilla(string instancia, int numEmpresa, bool seleccionar) 
            : this(instancia, numEmpresa, seleccionar, new List<tipoPlantilla> { tipoPlantilla.FACTURA, tipoPlantilla.PRESUPUESTO, tipoPlantilla.COPIA_COBRO, tipoPlantilla.SUMA }) { }

        /// <summary>
        /// Finds the folder marked predefinida among the type's folders and stores its id. If
        /// several are marked, the last one wins, and a duplicate idCarpeta makes Dictionary.Add
        /// throw. Without any predefined folder it throws, so rutaCarpeta keeps its earlier value.
        /// </summary>
        private void cargarCarpetas()
        {
            tipoPlantilla tipo = getTipoPlantilla();

            List<plantillacarpeta> listaCarpetas = Modelo.Factorias.Servicios.ServicioPlantillasHtml.obtenerCarpetasPorTipo(instancia, tipo.ToString(), false);

            plantillacarpeta carpetaPredefinida = null;

            Dictionary<int, plantillacarpeta> diccionarioCarpetas = new Dictionary<int, plantillacarpeta>();
            foreach (plantillacarpeta carpeta in listaCarpetas)
            {
                diccionarioCarpetas.Add(carpeta.idCarpeta, carpeta);
                if (carpeta.predefinida)
                {
                    carpetaPredefinida = carpeta;
                    idCarpeta = carpetaPredefinida.idCarpeta;
                }            
            }

            if (carpetaPredefinida == null)
                throw new Exception("No existe ninguna carpeta asociada al tipo de plantilla seleccionado.");

            // Calculamos la ruta de la carpeta.
            rutaCarpeta = "";
            // Walks from the predefined folder up through its parents, putting each parent's name
            // in front of the path built so far. A parent missing from the type's list is fetched
            // once and cached.
            plantillacarpeta carpeta1 = carpetaPredefinida;
            while (carpeta1 != null)
            {
                // Example: a predefined folder "Facturas" whose parent is "Ventas" gives
                // "Facturas" first, because Path.Combine with an empty second part keeps just the
                // name, then "Ventas\Facturas".
                rutaCarpeta = Path.Combine(carpeta1.nombre, rutaCarpeta);
                // A null parent or parent id 1 ends the walk, so the folder with id 1 never
                // becomes part of the path.
                if (carpeta1.idCarpetaPadre != null && (int)carpeta1.idCarpetaPadre != 1)
                {
                    if (!diccionarioCarpetas.ContainsKey((int)carpeta1.idCarpetaPadre))
                    {
                        plantillacarpeta carpetaPadre = Modelo.Factorias.Servicios.ServicioPlantillasHtml.buscarCarpeta(instancia, (int)carpeta1.idCarpetaPadre);
                        diccionarioCarpetas.Add((int)carpeta1.idCarpetaPadre, carpetaPadre);
                    }
                    carpeta1 = diccionarioCarpetas[(int)carpeta1.idCarpetaPadre];
                }
                else
                    carpeta1 = null;
            }

            // The relative path is placed under the configured RTF templates directory for the
            // instance.
            rutaCarpeta = Path.Combine(ObtenerConfiguracion.directorioPlantillasRTF(instancia), rutaCarpeta);
        }

        /// <summary>
        /// Reloads the current type's templates and reapplies whatever text is already in the
        /// search box.
        /// </summary>
        private void cargarPlantillas()
        {
            tipoPlantilla tipo = getTipoPlantilla();

            datos = Modelo.Factorias.Servicios.ServicioPlantillasHtml.obtenerPlantillas(instancia, tipo);

            filtrar();
        }                

        /// <summary>
        /// Returns the new template's id, or -1 after showing a message when the type has no origin
        /// or the empty .rtf file cannot be created. The file is only written after the origin
        /// check passes. The record stores the file name without its folder, and the template
        /// belongs to the folder from cargarCarpetas.
        /// </summary>
        private int crearPlantilla(string nombre)
        {
            tipoPlantilla tipo = getTipoPlantilla();            

            string fichero = Modelo.Conversores.Ficheros.calcularNombreFichero(nombre + ".rtf", rutaCarpeta);
            string ficheroConRuta = Path.Combine(rutaCarpeta, fichero);

            plantillaorigen origen = Modelo.Factorias.Servicios.ServicioPlantillasHtml.buscarOrigenPorTipo(instancia, tipo.ToString());

            if (origen == null)
            {
                MessageBox.Show("No existe un origen asociado a la carpeta.", "Origen desconocido", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return -1;
            }

            plantillahtml plantilla = new plantillahtml();
            plantilla.idOrigen = origen.id;
            plantilla.titulo = nombre;
            plantilla.idCarpeta = idCarpeta;
            plantilla.fichero = fichero;

            if (!Ficheros.crearFichero(ficheroConRuta))
            {
                MessageBox.Show("Ha ocurrido un error al intentar crear la plantilla. Compruebe los permisos de escritura.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return -1;
            }

            int id = Modelo.Factorias.Servicios.ServicioPlantillasHtml.crearPlantilla(instancia, plantilla, new List<string> () );
            return id;
        }

        /// <summary>
        /// Opens the editor modally for the selected row; the list is not reloaded afterwards.
        /// </summary>
        private void modificar()
        {
            if (dgvPlantillas.SelectedRows.Count == 0)
                return;

            int id = (int)((DataRowView)dgvPlantillas.SelectedRows[0].DataBoundItem).Row["id"];

            frmEditorRTF ef = new frmEditorRTF(this.instancia, this.numEmpresa, id);
            ef.ShowDialog();
        }

        /// <summary>
        /// Keeps rows whose title contains the search text, using a LIKE pattern with wildcards on
        /// both sides; empty text clears the filter. The grid is rebound to the view each time.
        /// </summary>
        private void filtrar()
        {
            if (datos != null)
            {
                if (txtBusqueda.Text != "")
                    datos.DefaultView.RowFilter = "titulo like '*" + escaparFiltro(txtBusqueda.Text) + "*'";
                else
                    datos.DefaultView.RowFilter = "";

                dgvPlantillas.DataSource = datos.DefaultView;
            }
        }

        /// <summary>
        /// Makes user text literal inside a RowFilter LIKE pattern. Wildcard and bracket characters
        /// are wrapped in brackets, and quotes are doubled. For example, "50%[a]" becomes
        /// "50[%][[]a[]]" and "O'Neil" becomes "O''Neil".
        /// </summary>
        private static string escaparFiltro(string texto)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in texto)
            {
                if (c == '*' || c == '%' || c == '[' || c == ']')
                    sb.Append('[').Append(c).Append(']');
                else if (c == '\'')
                    sb.Append("''");
                else
                    sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Setting DialogResult closes the modal dialog, and the caller then reads IdPlantilla and
        /// NombrePlantilla.
        /// </summary>
        private void seleccionar()
        {
            if (dgvPlantillas.SelectedRows.Count == 0)
                System.Windows.Forms.MessageBox.Show("No hay ninguna plantilla seleccionada.", "Seleccionar plantilla", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            else
                this.DialogResult = DialogResult.OK;
        }

        private void frmSeleccionarPlantilla_Load(object sender, EventArgs e)
        {            
        }

        /// <summary>
        /// The lookup's value is the enum member name that actualizarComboTipos stored with
        /// ToString, so Enum.Parse turns it back into the same member.
        /// </summary>
        private tipoPlantilla getTipoPlantilla()
        {
            String valor = cbxTipoPlantilla.EditValue.ToString();

            tipoPlantilla t = (tipoPlantilla)Enum.Parse(typeof(tipoPlantilla), valor);

            return t;
        }

        /// <summary>
        /// Types with no origin are left out of the lookup. Each shown type gets its label from
        /// Metadatos using the origin's title fields. When no type qualifies, EditValue is left
        /// unchanged and nothing is loaded.
        /// </summary>
        private void actualizarComboTipos()
        {
            tablaTipos = new DataTable();
            tablaTipos.Columns.Add("texto", typeof(string));
            tablaTipos.Columns.Add("valor", typeof(string));

            foreach (tipoPlantilla tipo in this.TiposPlantilla)
            {
                plantillaorigen origen = Modelo.Factorias.Servicios.ServicioPlantillasHtml.buscarOrigenPorTipo(instancia, tipo.ToString());
                if(origen != null)
                {
                    string etiqueta = Metadatos.obtenerEtiqueta(instancia, this.numEmpresa, origen.tablatitulo, origen.titulo, origen.origentitulo);
                    tablaTipos.Rows.Add(new object[] { etiqueta, tipo.ToString() }); 
                }
            }

            cbxTipoPlantilla.Properties.DataSource = tablaTipos;

            if (tablaTipos.Rows.Count > 0)
                cbxTipoPlantilla.EditValue = tablaTipos.Rows[0]["valor"];
        }

        /// <summary>
        /// Does nothing without a selection or when the user answers No. It awaits the service
        /// delete before reloading, so the deleted row disappears from the list.
        /// </summary>
        private async void btnBaja_Click(object sender, EventArgs e)
        {
            if (dgvPlantillas.SelectedRows.Count == 0 || 
                MessageBox.Show("¿Desea eliminar la plantilla seleccionada?", "Eliminar plantilla", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == DialogResult.No)
                return;

            int id = (int)((DataRowView)dgvPlantillas.SelectedRows[0].DataBoundItem).Row["id"];

            await Modelo.Factorias.Servicios.ServicioPlantillasHtml.borrarPlantilla(instancia, id, null);            

            cargarPlantillas();
        }
        
        private void btnModificar_Click(object sender, EventArgs e)
        {
            modificar();
        }

        private void btnSeleccionar_Click(object sender, EventArgs e)
        {
            seleccionar();
        }

        /// <summary>
        /// A RowIndex below zero means the column header, which is ignored. In selection mode a
        /// double-click accepts the dialog; otherwise it opens the editor.
        /// </summary>
        private void dgvPlantillas_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;

            if (btnSeleccionar.Visible)
                this.DialogResult = DialogResult.OK;
            else
                modificar();

            
        }

        /// <summary>
        /// Asks for a name with a suggested default, and an empty name or cancel stops here. Any id
        /// above zero counts as success: the list is reloaded so the new row shows, then its editor
        /// opens.
        /// </summary>
        private void btnAlta_Click(object sender, EventArgs e)
        {
            frmNombre f = new frmNombre("Nueva plantilla", "Nombre", "Nueva Plantilla");
            if (f.ShowDialog() == System.Windows.Forms.DialogResult.OK && f.Nombre != "")
            {
                int idP = crearPlantilla(f.Nombre);
                if (idP > 0)
                {
                    cargarPlantillas();
                    frmEditorRTF ef = new frmEditorRTF(this.instancia, this.numEmpresa, idP);
                    ef.ShowDialog();
                }              
            }
        }

        /// <summary>
        /// Each keystroke restarts the countdown, so filtering waits until typing has paused for
        /// the timer's interval.
        /// </summary>
        private void txtBusqueda_TextChanged(object sender, EventArgs e)
        {
            timer1.Stop();
            timer1.Start();
        }

        /// <summary>
        /// Stopping first makes each pause filter once instead of on every tick.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Stop();
            filtrar();
        }

        /// <summary>
        /// Up and Down move the grid's single selection one row, staying within the first and last
        /// rows. With no single selected row they select the first row instead. Returning true
        /// consumes the key. In selection mode Return calls seleccionar and still passes the key on
        /// to base processing.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Up)
            {
                if (dgvPlantillas.SelectedRows.Count == 1)
                {
                    int rowIndex = dgvPlantillas.SelectedRows[0].Index;
                    if (rowIndex > 0)
                        dgvPlantillas.Rows[rowIndex - 1].Selected = true;
                }
                else if (dgvPlantillas.Rows.Count > 0)
                    dgvPlantillas.Rows[0].Selected = true;

                return true;
            }
            else if (keyData == Keys.Down)
            {
                if (dgvPlantillas.SelectedRows.Count == 1)
                {
                    int rowIndex = dgvPlantillas.SelectedRows[0].Index;
                    if (rowIndex < dgvPlantillas.Rows.Count - 1)
                        dgvPlantillas.Rows[rowIndex + 1].Selected = true;
                }
                else if (dgvPlantillas.Rows.Count > 0)
                    dgvPlantillas.Rows[0].Selected = true;
                return true;
            }
            if (keyData == Keys.Return && btnSeleccionar.Visible)
            {
                seleccionar();
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Folders are resolved before templates load, so rutaCarpeta and idCarpeta match the new
        /// type. If cargarCarpetas throws, the template list is not reloaded.
        /// </summary>
        private void cbxTipoPlantilla_EditValueChanged(object sender, EventArgs e)
        {
            cargarCarpetas();
            cargarPlantillas();
        }
    }
}
