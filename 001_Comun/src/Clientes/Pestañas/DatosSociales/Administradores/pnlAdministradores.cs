/*
 * Shows one client's directors in a grid and supplies the add, edit, delete, load and attachment
 * steps that the MNElementList base class expects. Inicializar must be called first: it stores the
 * context, instance, company and client code in fields that every service call reads, then builds
 * the grid. The add and edit forms reload the table only when closed with OK. Each context-menu
 * handler looks up the director in the selected row and passes it to a different copy call on the
 * data service.
 */
using Controles.Auxiliar;
using Controles.Auxiliar.Extensiones;
using Controles.Grid;
using Modelo.Contexto;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Comun.Seleccion;
using Modelo.Entidades;

namespace Comun.Clientes.Pestañas.DatosSociales.Administradores
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Grid of one client's directors, with attachments. The context menu copies the selected
    /// director into the partners, board members, advisers or attorneys lists.
    /// </summary>
    public class pnlAdministradores : Comun.Auxiliar.MNElementList
    {
        /// <summary>
        /// The panel's own context menu. It holds a single "Copiar a" entry, and the four copy
        /// items hang below that entry.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip menuOpcionesRejilla;
        private System.Windows.Forms.ToolStripMenuItem menuCopiarFichas;
        private System.Windows.Forms.ToolStripMenuItem menuCopiarFichasASocios;
        private System.Windows.Forms.ToolStripMenuItem menuCopiarFichasAApoderados;
        private System.Windows.Forms.ToolStripMenuItem menuCopiarFichasAMiembros;
        private System.Windows.Forms.ToolStripMenuItem menuCopiarFichasAConsejeros;
        /// <summary>
        /// Owns the context menu, because the menu is created with this container, so Dispose
        /// releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public pnlAdministradores() : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must run before the grid is used. It sets the instance, company and client code that
        /// every load, add, edit and delete call passes to the service.
        /// </summary>
        public void Inicializar(ContextoUsu contexto, int icodcli)
        {
            // Kept for the add, edit and attachment forms, which take the user context rather than
            // the instance and company.
            this.bco = contexto;
            // An explicit cast, so a context of any type other than ContextoCom throws
            // InvalidCastException here.
            this._instancia = ((ContextoCom)contexto).instancia;
            this._numEmpresa = contexto.numEmpresa;
            // Fixed client for load, add, edit and delete. Copy lookups read the client from the
            // row instead.
            this._codigo = icodcli;

            this.CrearRejilla(this.CrearColumnas(), "Comun\\DatosSociales\\admin",
                "Nombre",
                true,
                DataGridViewAutoSizeColumnsMode.None);
        }

        /// <summary>
        /// obtenerAdmin reads the "icodcli" and "linea" columns by name, so both must stay in this
        /// list even when they are not shown by default.
        /// </summary>
        private List<IColumnaGrid> CrearColumnas()
        {
            List<IColumnaGrid> columnas = new List<IColumnaGrid>();

            columnas.Add(new ColumnaGridTexto("","linea",   5,false));
            columnas.Add(new ColumnaGridTexto("Nombre", "administrador", 140));
            columnas.Add(new ColumnaGridTexto("NIF/CIF", "snif", 75));
            columnas.Add(new ColumnaGridTexto("Cargo", "cargo", 50));
            columnas.Add(new ColumnaGridTexto("Notaría", "notaria", 50));
            columnas.Add(new ColumnaGridFecha("Fecha nombramiento", "fechanombramiento"));
            columnas.Add(new ColumnaGridImagen("Adj.", "adjuntos"));


            columnas.Add(new ColumnaGridFecha("Fecha de cese", "fechacese", 75, false));
            columnas.Add(new ColumnaGridFecha("Fecha de vencimiento", "fechavence", 75, false));
            columnas.Add(new ColumnaGridFecha("Fecha de nacimiento", "fechanac", 75, false));
            columnas.Add(new ColumnaGridTexto("Nº seguridad social", "numSS", 75, false));
            columnas.Add(new ColumnaGridTexto("Estado civil", "estadocivil", 75, false));
            columnas.Add(new ColumnaGridTexto("Dirección", "direccion", 75, false));
            columnas.Add(new ColumnaGridTexto("Duración", "duracion", 75, false));
            columnas.Add(new ColumnaGridTexto("Código cliente", "icodcli", 75, false));
            columnas.Add(new ColumnaGridTexto("Línea", "linea", 75, false));
            return columnas;
        }

        private void ContextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ContextMenuStrip strip = (ContextMenuStrip)sender;
            strip.AjustarAncho();
        }

        /// <summary>
        /// Looks up the director by the client code and line held in the selected grid row, not by
        /// _codigo.
        /// </summary>
        private socieadm obtenerAdmin()
        {
            // Reads the selected row's cells. For example, a row with icodcli 12 and linea 3 leads
            // to buscarAdministrador(…, 12, 3).
            int icodcli = getElementoGrid<int>("icodcli");
            int linea = getElementoGrid<int>("linea");
            socieadm admin = ServicioDatosSociales.buscarAdministrador(_instancia, _numEmpresa, icodcli, linea);
            return admin;
        }

        private void menuCopiarFichasASocios_Click(object sender, EventArgs e)
        {
            // Each copy does its own lookup of the selected row. Only the partners copy passes the
            // extra true flag.
            IMiembroSociedad admin = obtenerAdmin();
            // The service receives the entity as returned by the lookup, with no check for a
            // missing record.
            ServicioDatosSociales.copiaraSocio(_instancia, _numEmpresa, admin, true);
        }

        private void menuCopiarFichasAApoderados_Click(object sender, EventArgs e)
        {
            IMiembroSociedad admin = obtenerAdmin();
            ServicioDatosSociales.copiaraApoderado(_instancia, _numEmpresa, admin);
        }

        private void menuCopiarFichasAMiembros_Click(object sender, EventArgs e)
        {
            IMiembroSociedad admin = obtenerAdmin();
            ServicioDatosSociales.copiaraMiembro(_instancia, _numEmpresa, admin);
        }

        private void menuCopiarFichasAConsejeros_Click(object sender, EventArgs e)
        {
            IMiembroSociedad admin = obtenerAdmin();
            ServicioDatosSociales.copiaraConsejero(_instancia, _numEmpresa, admin);
        }

        protected override void GestionarAdjuntos(bool fAbrirAdjuntoSiSoloUno)
        {
            // The attachments belong to the client code plus the selected row's first primary key.
            // Convert.ToInt32 throws if that key is not numeric.
            frmSeleccionarAdjunto FormSelAdjuntos = new frmSeleccionarAdjunto(bco, frmSeleccionarAdjunto.Tipo.Administradores, _codigo, -1, null, Convert.ToInt32(PrimaryKeys[PK_UNO]), -1, -1, -1, -1, null, -1, fAbrirAdjuntoSiSoloUno);
            // Modal, so GestionarAdjuntos returns only after the attachment dialog closes.
            FormSelAdjuntos.ShowDialog();
        }

        protected override DataTable CargarDatos()
        {
            // Contrario is passed alike on load, add, edit and delete, so all of them work on the
            // same set of records.
            return ServicioDatosSociales.obtenerAdministradores(this._instancia, this._numEmpresa, this._codigo, this.Contrario);
        }

        protected override void Altas()
        {
            // Passes null where ModificarElemento passes the selected key. Both calls pass
            // Contrario so the form works on the same set as the grid.
            frmModificarAdmin form = new frmModificarAdmin(this.bco, this._codigo, null, Contrario);

            if (form.ShowDialog() == DialogResult.OK)
            {
                // Set before the reload so the first key points at the new record's line.
                this.PrimaryKeys[this.PK_UNO] = form.Elemento.linea;
                // Rebuilds the table from CargarDatos with the new key already in place.
                this.CargarTabla(true);
            }
        }

        protected override void EliminarElemento()
        {
            // The line to delete is the selected row's first key, and the client is always
            // _codigo.
            ServicioDatosSociales.borrarAdministrador(this._instancia, this._numEmpresa, this._codigo, this.getPKUno(), this.Contrario);
        }

        protected override void ModificarElemento()
        {
            // Edits the record named by the selected row's first key, which is the same key
            // EliminarElemento deletes.
            frmModificarAdmin form = new frmModificarAdmin(this.bco, this._codigo, this.getPKUno(), Contrario);

            if (form.ShowDialog() == DialogResult.OK)
            {
                // Reloads only on OK, so a cancelled edit leaves the grid as it was.
                this.CargarTabla(true);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Only managed resources are released, and only on an explicit Dispose. The base
            // cleanup runs in either case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the context menu with its four copy items and wires their Click handlers. It
        /// hooks Opening so the width is adjusted each time the menu opens, attaches the menu to
        /// the whole panel, and turns on VerAdjuntos.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuOpcionesRejilla = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuCopiarFichas = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCopiarFichasASocios = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCopiarFichasAApoderados = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCopiarFichasAMiembros = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCopiarFichasAConsejeros = new System.Windows.Forms.ToolStripMenuItem();
            this.menuOpcionesRejilla.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTopExtra
            // 
            this.pnlTopExtra.Location = new System.Drawing.Point(3, 38);
            this.pnlTopExtra.Size = new System.Drawing.Size(796, 0);
            // 
            // pnlBottomExtra
            // 
            this.pnlBottomExtra.Location = new System.Drawing.Point(3, 147);
            this.pnlBottomExtra.Size = new System.Drawing.Size(796, 0);
            // 
            // pnlIndicadores
            // 
            this.pnlIndicadores.Location = new System.Drawing.Point(0, 79);
            this.pnlIndicadores.Size = new System.Drawing.Size(796, 30);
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
            this.menuCopiarFichasAMiembros,
            this.menuCopiarFichasAConsejeros,
            this.menuCopiarFichasAApoderados});
            this.menuCopiarFichas.Name = "menuCopiarFichas";
            this.menuCopiarFichas.Size = new System.Drawing.Size(118, 22);
            this.menuCopiarFichas.Text = "Copiar a";
            // 
            // menuCopiarFichasASocios
            // 
            this.menuCopiarFichasASocios.Name = "menuCopiarFichasASocios";
            this.menuCopiarFichasASocios.Size = new System.Drawing.Size(145, 22);
            this.menuCopiarFichasASocios.Text = "socios";
            this.menuCopiarFichasASocios.Click += new System.EventHandler(this.menuCopiarFichasASocios_Click);
            // 
            // menuCopiarFichasAApoderados
            // 
            this.menuCopiarFichasAApoderados.Name = "menuCopiarFichasAApoderados";
            this.menuCopiarFichasAApoderados.Size = new System.Drawing.Size(145, 22);
            this.menuCopiarFichasAApoderados.Text = "apoderados";
            this.menuCopiarFichasAApoderados.Click += new System.EventHandler(this.menuCopiarFichasAApoderados_Click);
            // 
            // menuCopiarFichasAMiembros
            // 
            this.menuCopiarFichasAMiembros.Name = "menuCopiarFichasAMiembros";
            this.menuCopiarFichasAMiembros.Size = new System.Drawing.Size(145, 22);
            this.menuCopiarFichasAMiembros.Text = "miembros";
            this.menuCopiarFichasAMiembros.Click += new System.EventHandler(this.menuCopiarFichasAMiembros_Click);
            // 
            // menuCopiarFichasAConsejeros
            // 
            this.menuCopiarFichasAConsejeros.Name = "menuCopiarFichasAConsejeros";
            this.menuCopiarFichasAConsejeros.Size = new System.Drawing.Size(145, 22);
            this.menuCopiarFichasAConsejeros.Text = "consejeros";
            this.menuCopiarFichasAConsejeros.Click += new System.EventHandler(this.menuCopiarFichasAConsejeros_Click);
            // 
            // pnlAdministradores
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ContextMenuStrip = this.menuOpcionesRejilla;
            this.Name = "pnlAdministradores";
            this.Size = new System.Drawing.Size(921, 150);
            this.VerAdjuntos = true;
            this.Controls.SetChildIndex(this.pnlTopExtra, 0);
            this.Controls.SetChildIndex(this.pnlBottomExtra, 0);
            this.menuOpcionesRejilla.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
