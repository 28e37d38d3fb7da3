/*
 * Edits an email template, either creating a new one or modifying an existing one loaded by id
 * through the mail service. In edit mode, a template with a file location shows the file path
 * instead of the rich-text editor, and the window shrinks to a fixed size. Menu handlers build a
 * CampoPersonalizadoPlantilla from an entity, a table and a column, then insert its value at the
 * caret of the editor. Cancelling in creation mode removes any template and attachments already
 * stored, while moving the template changes the group it belongs to.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Modelo;
using Modelo.Clases;
using Modelo.Correo;
using Modelo.Configuracion;
using System.Data.OleDb;
using System.IO;
using DevExpress.XtraRichEdit.API.Native;
using static Modelo.Correo.AuxiliarCorreo;
using System.Text.RegularExpressions;
using Modelo.Servicios.ServicioCorreo;
using Modelo.Servicios.RegistroRapido;
using Modelo.Entidades;
using DevExpress.XtraSpellChecker;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using Modelo.Utilidades;
using Controles.IxraLix;
using Comun.AppContext; 

namespace Comun.PlantillasCorreo
{
    public partial class frmNuevaPlantilla : LorreVik
    {
        /// <summary>
        /// Group identifier; set from the argument when creating, from the loaded template when
        /// editing, and replaced when the user moves the template.
        /// </summary>
        private string grupo;
        private string instancia;
        private int numEmpresa;
        private Operador operador;
        /// <summary>
        /// Stays null in creation mode unless assigned later; cancel treats a non-null value in
        /// creation mode as a template that must be deleted.
        /// </summary>
        private mailplantillas plantilla = null;
        private bool esAlta = false;
        /// <summary>
        /// Selects the emailer tag syntax in the bool overload of insertarTextoCursor and is passed
        /// through to the mail service calls.
        /// </summary>
        private bool emailer = false;
        private bool mostrarTodasLasMacros = true;
        private ServicioCorreo servicioCorreo;
        private ServicioRegistroRapido servicioRegistroRapido;
        private string nombreSubNodoRaiz = string.Empty;
        config configEmpresaSeleccionada = null;
        private string rutaLogo;

        public mailplantillas Plantilla => plantilla;

        /// <summary>
        /// A fresh instance is built on every read, so ObtenerNombreSubnodoOrigenPlantilla runs
        /// again each time the property is used.
        /// </summary>
        private mailarbolplantillas subnodoOrigenPlantilla => new mailarbolplantillas()
        {
            nombre = ObtenerNombreSubnodoOrigenPlantilla(1)
        };

        /// <summary>
        /// Same as the property above but asks for level 2 instead of level 1.
        /// </summary>
        private mailarbolplantillas subnodoHijo => new mailarbolplantillas()
        {
            nombre = ObtenerNombreSubnodoOrigenPlantilla(2)
        };

        /// <summary>
        /// Both parts must hold: the origin subnode must be one of the two kinds, and the ini value
        /// must be exactly "1".
        /// </summary>
        private bool verMacrosOpor => (subnodoOrigenPlantilla.esSubnodoOportunidades || subnodoOrigenPlantilla.esSubnodoCobrosConTarjeta) && AppContext.AppContext.EtiquetasIni.ver_opor == "1" ;

        /// <summary>
        /// Yields false when no company configuration was supplied.
        /// </summary>
        private bool verMacrosTarea => configEmpresaSeleccionada?.bVerAtencionCliente ?? false;

        private Dictionary<string, DataTable> _cacheEtiquetas = null;
        /// <summary>
        /// Created lazily on first read and never reset, so callers always get the same non-null
        /// dictionary.
        /// </summary>
        private Dictionary<string, DataTable> Etiquetas
        {
            get
            {
                if (_cacheEtiquetas == null) _cacheEtiquetas = new Dictionary<string, DataTable>();
                return _cacheEtiquetas;
            }
        }

        /// <summary>
        /// Creation constructor: no template is loaded, the group comes from the caller and esAlta
        /// is set to true.
        /// </summary>
        public frmNuevaPlantilla(string instancia, int numEmpresa, Operador operador, string grupo, string nombreGrupo, string nombreSubNodoRaiz, config confEmpresaSel, bool emailer)
        {
            InitializeComponent();
            this.grupo = grupo;
            this.txtGrupo.Text = nombreGrupo;
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.operador = operador;
            servicioCorreo = Modelo.Factorias.Servicios.ServicioCorreo;
            servicioRegistroRapido = Modelo.Factorias.Servicios.ServicioRegistrosRapidos;
            añadirComboUsuarios();
            // Runs after the user combo is filled; index 0 is the default permission choice in
            // creation mode.
            this.cmbPermisos.SelectedIndex = 0;
            this.emailer = emailer;
            this.nombreSubNodoRaiz = nombreSubNodoRaiz;
            configEmpresaSeleccionada = confEmpresaSel;
            esAlta = true;
        }

        /// <summary>
        /// Edit constructor: reads the template by id, and the following lines use it without a
        /// null check.
        /// </summary>
        public frmNuevaPlantilla(string instancia, int numEmpresa, Operador operador, int idPlantilla, string nombreGrupo, string nombreSubNodoRaiz, config confEmpresaSel, bool emailer)
        {
            InitializeComponent();
            this.Text = "Editar Plantilla";
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.operador = operador;
            this.emailer = emailer;
            servicioCorreo = Modelo.Factorias.Servicios.ServicioCorreo;
            servicioRegistroRapido = Modelo.Factorias.Servicios.ServicioRegistrosRapidos;
            this.txtGrupo.Text = nombreGrupo;
            plantilla = servicioCorreo.obtenerPlantilla(instancia, idPlantilla, emailer, true);
            this.txtNombre.Text = plantilla.nombre;
            this.txtAsunto.Text = plantilla.asunto;
            // A non-empty location means the template is an external file, so the editor is hidden
            // and only its path and an open-folder button are shown.
            if (!string.IsNullOrEmpty(plantilla.ubicacion))
            {
                txtFirma.Visible = false;
                lblMensaje.Visible = true;
                this.txtRutaFichero.Visible = true;
                this.btnAbrirUbicacion.Visible = true;
                this.MaximizeBox = false;
                this.MinimizeBox = false;
                this.MinimumSize = new Size(0, 0);
                this.FormBorderStyle = FormBorderStyle.FixedSingle;
                // Builds the path by replacing every "Adjuntos" in the mail directory with
                // "Plantillas" and appending the location; for example, "D:\Mail\Adjuntos\" plus
                // "a.docx" gives "D:\Mail\Plantillas\a.docx".
                txtRutaFichero.Text = ObtenerConfiguracion.directorioMail(instancia).Replace("Adjuntos", "Plantillas") + plantilla.ubicacion;
                // Keeps the current width and only reduces the height for the compact file view.
                this.Size = new Size(this.Width, 330);
            }
            else
            {
                var firma = AuxiliarCorreo.obtenerTextoPlantilla(instancia, plantilla, AppContext.AppContext.GraphContext);
                //Si la plantilla es de tipo emailer hay que reconvertir los tags del editor de campos a los del emailer
                if (emailer && !string.IsNullOrEmpty(firma))
                    firma = firma.Replace("%nombre%", "*|snombrecli|*");

                txtFirma.RichEdit.HtmlText = firma;
            }
            añadirComboUsuarios();
            // Index 1 when the template has a positive operator, otherwise 0.
            cmbPermisos.SelectedIndex = plantilla.operador > 0 ? 1 : 0;
            // The group is taken from the stored template, not from the caller, so moving the
            // template later overwrites it.
            this.grupo = plantilla.grupo;
            this.nombreSubNodoRaiz = nombreSubNodoRaiz;
            this.configEmpresaSeleccionada = confEmpresaSel;
            cargarAdjuntos();
        }

        /// <summary>
        /// The form closes only when btnAceptarPlantilla succeeds; AcceptButton is assigned first.
        /// </summary>
        async private void btnAceptar_Click(object sender, EventArgs e)
        {
            if(await btnAceptarPlantilla())
            {
            this.AcceptButton = btnAceptar;
            this.Close();
            }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            // Only a template created during this session is removed; in edit mode cancel just
            // closes. Each attachment file is deleted through the adjuntos object stored in the
            // list item's Tag.
            if(esAlta && plantilla != null)
            {
                servicioCorreo.eliminarPlantilla(instancia, plantilla.id, emailer);
                foreach(ListViewItem item in lstAdjuntos.Items)
                {
                    adjuntos adj = (adjuntos)item.Tag;
                    servicioCorreo.borrarAdjuntoPlantilla(instancia, adj.Archivo);
                }
            }
            this.Close();
        }

        private void frmNuevaPlantilla_Load(object sender, EventArgs e)
        {
            // Order on load: the spell-check dictionary first, then the available fields, then the
            // custom history fields.
            txtFirma.cargarDiccionario(ObtenerConfiguracion.directorioPlanWeb, "");
            cargarCamposDisponibles();
            AnhadirCamposPersoHistorial();
        }

        private void btnMover_Click(object sender, EventArgs e)
        {
            // Only an OK result with a non-empty folder changes the group; otherwise the current
            // group and its label stay as they were.
            frmSeleccionarGrupo frm = new frmSeleccionarGrupo(instancia, this.emailer, this.nombreSubNodoRaiz);
            System.Windows.Forms.DialogResult result = frm.ShowDialog(this);
            if (result == DialogResult.OK && !string.IsNullOrEmpty(frm.carpetaSeleccionada))
            {
                this.grupo = frm.carpetaSeleccionada;
                this.txtGrupo.Text = frm.nombreCarpetaSeleccionada;
                // Visibility depends on the group, so it is recomputed after every successful
                // move.
                cargarVisibilidadDependienteDePlantilla();
            }
        }

        public void insertarTextoCursor(string texto, bool emailer)
        {
            // In emailer mode, bracketed tags are rewritten to the emailer syntax: "[nombre]"
            // becomes "*|nombre|*". \w+ matches only letters, digits and underscore, so a tag such
            // as "[fecha alta]" is left as typed. Null or empty text is passed through unchanged.
            string textoVarNueva = !string.IsNullOrEmpty(texto) && emailer ? Regex.Replace(texto, "\\[(\\w+)\\]", "*|$1|*") : texto;
            // Text goes in at the end of the current selection, so any selected text is kept and
            // the new text follows it.
            txtFirma.RichEdit.Document.InsertText(txtFirma.RichEdit.Document.Selection.End, textoVarNueva);
        }

        /// <summary>
        /// Inserts the text as given, with no emailer tag conversion, even when the form is in
        /// emailer mode.
        /// </summary>
        public void insertarTextoCursor(string texto)
        {
            txtFirma.RichEdit.Document.InsertText(txtFirma.RichEdit.Document.Selection.End, texto);
        }

        private void btnAbrirUbicacion_Click(object sender, EventArgs e)
        {
            // GetDirectoryName drops the file name, so the process is started on the containing
            // folder rather than on the file itself.
            string carpeta = System.IO.Path.GetDirectoryName(txtRutaFichero.Text);
            System.Diagnostics.Process proceso = new System.Diagnostics.Process();
            proceso.StartInfo.FileName = carpeta;
            proceso.Start();
        }

        private void btnInsertarCampos_Click(object sender, EventArgs e)
        {
            // The menu opens from the button's top-left corner and extends upward and to the
            // right.
            mnuCampos.Show(btnInsertarCampos, new Point(0, 0), ToolStripDropDownDirection.AboveRight);
        }

        private void mnuNombreDestinatario_Click(object sender, EventArgs e)
        {
            // Each field handler passes the entity, the table and the column to
            // CampoPersonalizadoPlantilla and inserts its Valor through the non-converting
            // overload.
            CampoPersonalizadoPlantilla campo =  new CampoPersonalizadoPlantilla(EntidadPlantilla.Destinatario, "destinatario", "nombre");
            this.insertarTextoCursor(campo.Valor);
        }

        private void mnuTelefDestinatario_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla campo = new CampoPersonalizadoPlantilla(EntidadPlantilla.Destinatario, "destinatario", "telefono");
            this.insertarTextoCursor(campo.Valor);
        }

        private void mnuNifDestinatario_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla campo = new CampoPersonalizadoPlantilla(EntidadPlantilla.Destinatario, "destinatario", "nif");
            this.insertarTextoCursor(campo.Valor);
        }

        private void mnuMailDestinatario_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla campo = new CampoPersonalizadoPlantilla(EntidadPlantilla.Destinatario, "destinatario", "email");
            this.insertarTextoCursor(campo.Valor);
        }

        private void mnuNombreComercial_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla campo = new CampoPersonalizadoPlantilla(EntidadPlantilla.Cliente, "clientes", "snombreclicomercial");
            this.insertarTextoCursor(campo.Valor);
        }

        private void mnuTelef_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla campo = new CampoPersonalizadoPlantilla(EntidadPlantilla.Cliente, "clientes", "stelefonocli");
            this.insertarTextoCursor(campo.Valor);
        }

        private void mnuNif_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla campo = new CampoPersonalizadoPlantilla(EntidadPlantilla.Cliente, "clientes", "snifcli");
            this.insertarTextoCursor(campo.Valor);
        }

        private void mnuUsuarioFicha_Click(object sender, EventArgs e)
        {
            // The extra Comercial action is passed alongside the column, unlike the plain field
            // handlers above.
            CampoPersonalizadoPlantilla campo = new CampoPersonalizadoPlantilla(EntidadPlantilla.Cliente, "clientes", "codsubusu", AccionCampoPersonalizadoPlantilla.Comercial);
            this.insertarTextoCursor(campo.Valor);
        }

        private void mnuFechaAltaCliente_Click(object sender, EventArgs e)
        {
            // Date columns pass the Fecha action so the field is marked as a date.
            CampoPersonalizadoPlantilla campo = new CampoPersonalizadoPlantilla(EntidadPlantilla.Cliente, "clientes", "fechaalta", AccionCampoPersonalizadoPlantilla.Fecha);
            this.insertarTextoCursor(campo.Valor);
        }

        private void mnuFechaNacCliente_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla campo = new CampoPersonalizadoPlantilla(EntidadPlantilla.Cliente, "clientes", "fechanacimiento", AccionCampoPersonalizadoPlantilla.Fecha);
            this.insertarTextoCursor(campo.Valor);
        }

        private void mnuNombreCliente_Click(object sender, EventArgs e)
        {
            CampoPersonalizadoPlantilla campo = new CampoPersonalizadoPlantilla(EntidadPlantilla.Cliente, "clientes", "snombrecli");
            this.insertarTextoCursor(campo.Valor);
        }

        private void mnuCamposLibresExpediente_Click(object sender, EventArgs e)
        {
            // The sender's Name is used as the column name, so these menu items must be named
            // after the expediente columns they insert.
            ToolStripItem menu = (ToolStripItem)sender;
            CampoPersonalizadoPlantilla campo = new CampoPersonalizadoPlantilla(EntidadPlantilla.Expediente, "expedien", menu.Name);
            this.insertarTextoCursor(campo.Valor);
        }

        private void mnuCamposLibresCliente_Click(object sender, EventArgs e)
        {
            // Same mechanism as the expediente handler, but the column is looked up against the
            // clientes table.
            ToolStripItem menu = (ToolStripItem)sender;
            CampoPersonalizadoPlantilla campo = new CampoPersonalizadoPlantilla(EntidadPlantilla.Cliente, "clientes", menu.Name);
            this.insertarTextoCursor(campo.Valor);
        }
    }
}
