/*
 * Lists a client's board members in a grid and carries out the list's add, edit, delete and
 * attachment actions through the edit dialog and the data service. Inicializar must be called
 * first: it stores the context, company and client code in inherited fields and builds the grid,
 * and CargarDatos then supplies the rows. A context menu copies the selected member's record into
 * the partners, administrators, members or representatives lists. The copy reads the member's keys
 * from hidden grid columns and fetches the record again from storage.
 */
using Comun.Auxiliar;
using Controles;
using Modelo;
using Modelo.Auxiliar;
using Modelo.Entidades;
using Modelo.Factorias;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Comun.Clientes.Pestañas.DatosSociales.Consejeros {
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Grid of one client's board members. Edit, delete, attachments and copy all identify a row by
    /// its line within the client.
    /// </summary>
    public class pnlConsejeros : MNElementList {

        /// <summary>
        /// Attached to the whole panel in InitializeComponent. Its single item, "Copiar a", opens a
        /// submenu with the four copy targets.
        /// </summary>
        private ContextMenuStrip menuOpcionesRejilla;
        private ToolStripMenuItem menuCopiarFichas;
        private ToolStripMenuItem menuCopiarFichasASocios;
        private ToolStripMenuItem menuCopiarFichasAAdministradores;
        private ToolStripMenuItem menuCopiarFichasAMiembros;
        private ToolStripMenuItem menuCopiarFichasAApoderados;
        private IContainer components = null;

        public pnlConsejeros() {
            InitializeComponent();
        }

        /// <summary>
        /// Must run before the grid loads. CargarDatos, the copy actions and the dialogs all read
        /// the context, company and client code set here.
        /// </summary>
        public void Inicializar(Modelo.Contexto.ContextoUsu contexto, int icodcli) {

            // bco, _instancia, _numEmpresa and _codigo are inherited fields. Every service call
            // and dialog in this class reads them.
            this.bco = contexto;
            this._instancia = bco.instancia;
            this._numEmpresa = contexto.numEmpresa;
            this._codigo = icodcli;

            // The grid is created from a column list that CrearColumnas builds fresh on this call.
            CrearRejilla(CrearColumnas(), "Comun\\DatosSociales\\consejeros", "Nombre", true, DataGridViewAutoSizeColumnsMode.None);
        }

        private List<Controles.Grid.IColumnaGrid> CrearColumnas() {
            List<Controles.Grid.IColumnaGrid> columnas = new List<Controles.Grid.IColumnaGrid>();

            // linea is bound twice, here and again at the end of the list.
            columnas.Add(new Controles.Grid.ColumnaGridTexto("", "linea", 5, false));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Nombre", "consejero", 140));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("NIF/CIF", "snif", 75));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Cargo", "cargo", 50));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Notaría", "notaria", 50));
            columnas.Add(new Controles.Grid.ColumnaGridFecha("Fecha nombramiento", "fechanombramiento"));
            // Attachment column, shown together with VerAdjuntos, which InitializeComponent
            // switches on.
            columnas.Add(new Controles.Grid.ColumnaGridImagen("Adj.", "adjuntos", 35, true, null));
            columnas.Add(new Controles.Grid.ColumnaGridFecha("Fecha de cese", "fechacese", 75, false));
            columnas.Add(new Controles.Grid.ColumnaGridFecha("Fecha de vencimiento", "fechavence", 75, false));
            columnas.Add(new Controles.Grid.ColumnaGridFecha("Fecha de nacimiento", "fechanac", 75, false));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Nº seguridad social", "numSS", 75, false));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Estado civil", "estadocivil", 75, false));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Dirección", "direccion", 75, false));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Duración", "duracion", 75, false));
            // Hidden, but obtenerConsejero reads "icodcli" and "linea" from the selected row.
            // Dropping either column breaks the copy actions.
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Código consejero", "icodcli", 75, false));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Línea", "linea", 75, false));

            return columnas;
        }

        /// <summary>
        /// The width is adjusted every time the menu opens, not once at load.
        /// </summary>
        private void ContextMenuStrip_Opening(object sender, CancelEventArgs e) {
            ContextMenuStrip strip = (ContextMenuStrip)sender;
            Controles.Auxiliar.Extensiones.ContextMenuStripExt.AjustarAncho(strip);
        }

        /// <summary>
        /// Looks up the selected row's record by client code and line. -1 is the default handed to
        /// getElementoGrid, and it reaches the lookup unchanged.
        /// </summary>
        private Modelo.Entidades.sociecon obtenerConsejero() {
            int codigo = getElementoGrid<int>("icodcli", -1);
            int linea = getElementoGrid<int>("linea", -1);

            Modelo.Entidades.sociecon entidad = ServicioDatosSociales.buscarConsejero(_instancia, _numEmpresa, codigo, linea, false);
            return entidad;
        }

        private void menuCopiarFichasASocios_Click(object sender, EventArgs e) {
            // The record is fetched from storage by the row's keys rather than read from the
            // grid's visible cells.
            IMiembroSociedad dato = obtenerConsejero();
            ServicioDatosSociales.copiaraSocio(_instancia, _numEmpresa, dato, true);
        }

        private void menuCopiarFichasAAdministradores_Click(object sender, EventArgs e) {
            IMiembroSociedad dato = obtenerConsejero();
            ServicioDatosSociales.copiaraAdministrador(_instancia, _numEmpresa, dato, false);
        }

        private void menuCopiarFichasAMiembros_Click(object sender, EventArgs e) {
            IMiembroSociedad dato = obtenerConsejero();
            ServicioDatosSociales.copiaraMiembro(_instancia, _numEmpresa, dato, false);
        }

        private void menuCopiarFichasAApoderados_Click(object sender, EventArgs e) {
            IMiembroSociedad dato = obtenerConsejero();
            ServicioDatosSociales.copiaraApoderado(_instancia, _numEmpresa, dato, false);
        }

        /// <summary>
        /// PrimaryKeys[PK_UNO] holds the selected line (Altas sets it to the new line), so the
        /// attachment dialog is scoped to one member of this client.
        /// </summary>
        protected override void GestionarAdjuntos(bool fAbrirAdjuntoSiSoloUno) {
            Seleccion.frmSeleccionarAdjunto frm = new Seleccion.frmSeleccionarAdjunto(bco, Seleccion.frmSeleccionarAdjunto.Tipo.Consejeros, this._codigo, -1, null, Convert.ToInt32(PrimaryKeys[PK_UNO]),
                fAbrirAdjuntoSiSoloUno: fAbrirAdjuntoSiSoloUno);
            // Modal. The grid is not reloaded afterwards, unlike after Altas or ModificarElemento.
            frm.ShowDialog();
        }

        /// <summary>
        /// Contrario is passed to every service call, so listing, deleting and the dialogs all work
        /// on the same set of records.
        /// </summary>
        protected override DataTable CargarDatos() {

            return ServicioDatosSociales.obtenerConsejeros(_instancia, _numEmpresa, _codigo, Contrario);
        }

        protected override void Altas() {
            // A null line is passed for a new member, together with the grid's Contrario.
            frmModificarConsejero ventana = new frmModificarConsejero(bco, this._codigo, null, Contrario);
            // Only OK reloads the grid. Otherwise it is left as it was.
            if (ventana.ShowDialog() == DialogResult.OK) {
                // The new line becomes the current key before the reload. getPKUno and
                // GestionarAdjuntos read this same key afterwards.
                PrimaryKeys[PK_UNO] = ventana.Elemento.linea;
                CargarTabla(true);
            }
        }

        protected override void EliminarElemento() {
            // Deletes the line held as the current key within this client. This method itself does
            // not reload the grid.
            ServicioDatosSociales.borrarConsejero(_instancia, _numEmpresa, _codigo, getPKUno(), Contrario);
        }

        protected override void ModificarElemento() {
            // The current key's line opens the dialog on an existing record. Only OK triggers a
            // reload.
            frmModificarConsejero ventana = new frmModificarConsejero(bco, this._codigo, getPKUno(), Contrario);
            if (ventana.ShowDialog() == DialogResult.OK) {
                CargarTabla(true);
            }
        }

        /// <summary>
        /// components owns the context menu created in InitializeComponent, so disposing the panel
        /// also disposes the menu.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the context menu inside components and sets it as the panel's ContextMenuStrip.
        /// The Opening handler resizes the menu, and each submenu item is wired to its own copy
        /// handler.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.menuOpcionesRejilla = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuCopiarFichas = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCopiarFichasASocios = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCopiarFichasAAdministradores = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCopiarFichasAMiembros = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCopiarFichasAApoderados = new System.Windows.Forms.ToolStripMenuItem();
            this.menuOpcionesRejilla.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuOpcionesRejilla
            // 
            this.menuOpcionesRejilla.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuCopiarFichas});
            this.menuOpcionesRejilla.Name = "contextMenuStrip1";
            this.menuOpcionesRejilla.Size = new System.Drawing.Size(119, 26);
            this.menuOpcionesRejilla.Text = "Duplicar Oportunidad";
            this.menuOpcionesRejilla.Opening += new System.ComponentModel.CancelEventHandler(this.ContextMenuStrip_Opening);
            // 
            // menuCopiarFichas
            // 
            this.menuCopiarFichas.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuCopiarFichasASocios,
            this.menuCopiarFichasAAdministradores,
            this.menuCopiarFichasAMiembros,
            this.menuCopiarFichasAApoderados});
            this.menuCopiarFichas.Name = "menuCopiarFichas";
            this.menuCopiarFichas.Size = new System.Drawing.Size(118, 22);
            this.menuCopiarFichas.Text = "Copiar a";
            // 
            // menuCopiarFichasASocios
            // 
            this.menuCopiarFichasASocios.Name = "menuCopiarFichasASocios";
            this.menuCopiarFichasASocios.Size = new System.Drawing.Size(168, 22);
            this.menuCopiarFichasASocios.Text = "socios";
            this.menuCopiarFichasASocios.Click += new System.EventHandler(this.menuCopiarFichasASocios_Click);
            // 
            // menuCopiarFichasAAdministradores
            // 
            this.menuCopiarFichasAAdministradores.Name = "menuCopiarFichasAAdministradores";
            this.menuCopiarFichasAAdministradores.Size = new System.Drawing.Size(168, 22);
            this.menuCopiarFichasAAdministradores.Text = "administradores";
            this.menuCopiarFichasAAdministradores.Click += new System.EventHandler(this.menuCopiarFichasAAdministradores_Click);
            // 
            // menuCopiarFichasAMiembros
            // 
            this.menuCopiarFichasAMiembros.Name = "menuCopiarFichasAMiembros";
            this.menuCopiarFichasAMiembros.Size = new System.Drawing.Size(168, 22);
            this.menuCopiarFichasAMiembros.Text = "miembros";
            this.menuCopiarFichasAMiembros.Click += new System.EventHandler(this.menuCopiarFichasAMiembros_Click);
            // 
            // menuCopiarFichasAApoderados
            // 
            this.menuCopiarFichasAApoderados.Name = "menuCopiarFichasAApoderado";
            this.menuCopiarFichasAApoderados.Size = new System.Drawing.Size(168, 22);
            this.menuCopiarFichasAApoderados.Text = "apoderados";
            this.menuCopiarFichasAApoderados.Click += new System.EventHandler(this.menuCopiarFichasAApoderados_Click);
            // 
            // pnlConsejeros
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ContextMenuStrip = this.menuOpcionesRejilla;
            this.Name = "pnlConsejeros";
            this.Size = new System.Drawing.Size(781, 150);
            this.VerAdjuntos = true;
            this.Controls.SetChildIndex(this.pnlTopExtra, 0);
            this.Controls.SetChildIndex(this.pnlBottomExtra, 0);
            this.menuOpcionesRejilla.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
