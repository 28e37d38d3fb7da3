/*
 * Shows, as a WinForms panel built on MNElementList, the colitigantes attached to one case file
 * identified by inumexp and iyear, and edits that link. The public CargarDatos must run first: it
 * stores the context and case keys, reads the principal code from the case record, builds the grid
 * columns and then loads the rows. Each menu or button action calls a ServicioColitigantes or
 * ServicioExpedientes method and then reloads the grid. The in-memory icodprincipal is the state
 * they share: cell formatting draws the principal mark from it, and actions that change it raise
 * CambioColitigantePrincipal. Edits to the reference and position cells are written back one cell
 * at a time after editing ends.
 */
using Comun.Auxiliar;
using Comun.Expedientes.Auxiliar;
using Comun.Juridico;
using Comun.Seleccion;
using Controles.Grid;
using Modelo.Entidades;
using Modelo.Servicios.ServicioFicheros;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using static Modelo.Servicios.ServicioFicheros.ServicioFicheros;

namespace Comun.Expedientes.Pestañas
{
    using static Modelo.Factorias.Servicios;
    public class pnlPestañaColitigantes : MNElementList
    {
        // ===================================================================
        // ATRIBUTOS
        // ===================================================================

        private const int ALTO_BOTONERA = 276;
        private const int ANCHO_BOTONERA = 93;
        private const int ANCHO_BOTONERA_SCROLL = 112;

        private const int ANCHO_BOTONERA_IMG = 49;
        private const int ANCHO_BOTONERA_IMG_SCROLL = 65;

        /// <summary>
        /// Case number and year; set only by CargarDatos and passed to every service call, so no
        /// action works before that call.
        /// </summary>
        private int inumexp;
        private int iyear;
        /// <summary>
        /// Grid column holding the colitigante code; selection, restoring the selection, formatting
        /// and cell updates all read the code from it.
        /// </summary>
        private string campoClave = "codcolit";
        /// <summary>
        /// Code of the principal colitigante, with -1 meaning none.
        /// </summary>
        private int icodprincipal;

        /// <summary>
        /// Becomes true at the end of the first complete CargarDatos; if that call throws before
        /// its end it stays false.
        /// </summary>
        private bool fInitialized = false;

        private ContextMenuStrip menuContextual;
        private ToolStripMenuItem mnuAlta;
        private ToolStripMenuItem mnuBaja;
        private ToolStripMenuItem mnuModificar;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem mnuPrincipal;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem mnuAsocAbo;
        private ToolStripMenuItem mnuAsocProc;
        /// <summary>
        /// The one handler this panel subscribed through SetHandlerForCambioContrarioPrincipal;
        /// null until the first call.
        /// </summary>
        private EventHandler _oldHandler = null;

        private IContainer components = null;

        private event EventHandler CambioColitigantePrincipal;


        // ===================================================================
        // METODOS PUBLICOS
        // ===================================================================

        public pnlPestañaColitigantes()
        {
            // Must run before ConfigurarMenuContextual, which attaches to the menu items created
            // here; the items would still be null otherwise.
            InitializeComponent();

            MostrarFiltros = EMostrarFiltros.Nunca;

            MostrarBotonModificar = false;
            MostrarBotonPrincipal = true;
            MostrarBotonesAsociar = true;

            ConfigurarMenuContextual();
        }

        private void CargarValorPincipal()
        {
            // A null field gives -1; a boxed value of any type other than int would make the
            // unboxing cast throw InvalidCastException.
            icodprincipal = (int?)ServicioExpedientes.obtenerExpedienteCampo(_instancia, _numEmpresa, inumexp, iyear, "codcolitiga") ?? -1;
        }

        private void CrearRejilla()
        {
            string gridName = "Comun\\EditarExpediente\\gridColitigantes";

            List<IColumnaGrid> columnas = new List<IColumnaGrid>();

            // The principal cells are not filled from the data: GridCellFormatting sets them to
            // "Si" or null, and this dictionary maps "Si" to the image.
            columnas.Add(new ColumnaGridImagen("Principal", "principal", 60, new Dictionary<Object, Image>() { { "Si", Properties.Resources.importante } }, null, true));
            columnas.Add(new ColumnaGridTexto("Ref. Colitigante", "numreferencia", 120, true, false, null, 50));
            columnas.Add(new ColumnaGridTexto("Nombre", "snombrecol", 250));
            columnas.Add(new ColumnaGridTexto("NIF/CIF", "snifcol", 75));
            columnas.Add(new ColumnaGridTexto("Teléfono 1", "stelefonocol", 75));
            columnas.Add(new ColumnaGridTexto("Móvil", "smovilcol", 75));
            columnas.Add(new ColumnaGridTexto("Correo Electrónico", "email", 125));
            var combo = new FormulariosValoresCombo(_instancia, _numEmpresa, "expjuzga", "posicion", false, null);
            columnas.Add(new ColumnaGridComboBox("Posición Procesal", "posicion", 100, true, 50, combo.parametrosBBDD, true));
            columnas.Add(new ColumnaGridTexto("Abogado", "snombreabo", 125));
            columnas.Add(new ColumnaGridTexto("Procurador", "snombrepro", 125));
            columnas.Add(new ColumnaGridTexto("Fax", "sfaxcol", 75, false));
            columnas.Add(new ColumnaGridTexto("Dirección", "sdomiciliocol", 180));
            columnas.Add(new ColumnaGridTexto("Código Postal", "scodpostalcol", 80));
            columnas.Add(new ColumnaGridTexto("Población", "spoblacioncol", 110));
            columnas.Add(new ColumnaGridTexto("País", "sNombrePais", 110));
            // The key and line columns have no header; the panel reads codes and line numbers from
            // them by column name.
            columnas.Add(new ColumnaGridTexto("", campoClave, 30, false));
            columnas.Add(new ColumnaGridTexto("", "linea", 50, false));

            CrearRejilla(columnas, gridName, "snombrecol");
        }

        protected override DataTable CargarDatos()
        {
            // Uses the inumexp and iyear stored by CargarDatos.
            return ServicioColitigantes.obtenerColitigantesExpediente(_instancia, _numEmpresa, inumexp, iyear);
        }

        /// <summary>
        /// Reloads the grid and, when mantenerSeleccion is set, selects the same colitigante again
        /// by its code, because the reload replaces the rows.
        /// </summary>
        private void CargarTabla(bool forzarRecarga, bool recargaNotificada=false, bool mantenerSeleccion=false)
        {
            // Read before the reload, while the old selection still exists.
            int iCodSeleccionada = getIcodSeleccionado();

            try
            {
                GridRefreshing = true;
                base.CargarTabla(forzarRecarga);
            }
            finally
            {
                // Reset in finally so the flag does not stay set if the reload throws.
                GridRefreshing = false;
            }
            DeshabilitarEdicion(); // El tab de colitigante ES SIEMPRE SÓLO DE LECTURA
            if (mantenerSeleccion && iCodSeleccionada != -1) SetFilaSeleccionada(campoClave, iCodSeleccionada);
        }

        /// <summary>
        /// Callers treat -1 as no colitigante selected.
        /// </summary>
        private int getIcodSeleccionado()
        {
            return getElementoGrid<int>(campoClave, -1);
        }

        private int getLineaSeleccionada()
        {
            DataRowView fila = GetFilaSeleccionada();
            if (fila == null) return -1;

            // The index comes from the underlying table rather than from the visible order of the
            // grid.
            int row = fila.DataView.Table.Rows.IndexOf(fila.Row);
            return getLineaSeleccionada(row);
        }

        private int getLineaSeleccionada(int row)
        {
            return getElementoGrid<int>("linea", row);
        }

        protected override void Altas()
        {
            frmSeleccionarFichero orig = new frmSeleccionarFichero(bco, TipoFichero.Colitigantes);
            orig.GestionarSeleccionMultiple("Comun\\frmSeleccionarFichero\\gridColitigantes");
            if (orig.ShowDialog() == DialogResult.OK)
            {
                foreach (int iCodColit in orig.listaSeleccionados)
                    ServicioColitigantes.anhadirColitiganteAExpediente(_instancia, _numEmpresa, inumexp, iyear, iCodColit, true);
                // tabla still holds the rows from before the additions, so this fires only when
                // the case had no colitigantes; e.g. picking 7 then 9 for an empty case makes 7
                // the principal in memory.
                if(orig.listaSeleccionados.Count>0 && tabla.Rows.Count == 0)
                {
                    icodprincipal = orig.listaSeleccionados[0];
                    CambioColitigantePrincipal?.Invoke(this, EventArgs.Empty);
                }
                CargarTabla(true);
            }
        }

        protected override void EliminarElemento()
        {
            int iCodColitiga = getIcodSeleccionado();
            // The service returns a code that replaces icodprincipal only when the removed
            // colitigante was the principal.
            int codColitPricipal = ServicioColitigantes.borrarColitiganteDeExpediente(_instancia, _numEmpresa, inumexp, iyear, iCodColitiga);
            CargarTabla(true);
            if (iCodColitiga == icodprincipal)
            {
                // Handlers run while icodprincipal still holds the removed code; the new value is
                // assigned afterwards.
                CambioColitigantePrincipal?.Invoke(this, EventArgs.Empty);
                icodprincipal = codColitPricipal;
            }
        }

        protected override void ModificarElemento()
        {
            int iCodColitiga = getIcodSeleccionado() ;
            if (iCodColitiga >= 0)
            {
                frmEditarJuridico orig = new frmEditarJuridico(bco, TipoFichero.Colitigantes, iCodColitiga, null);
                orig.ShowDialog(this);
                // Reloads whatever the editor dialog returned, keeping the same row selected.
                CargarTabla(true, false, true);
            }
        }

        protected override void Principal()
        {
            if (GetFilaSeleccionada() == null) return;

            int iSeleccionado = getIcodSeleccionado();
            // Choosing the current principal again writes nothing and raises no event.
            if (icodprincipal == iSeleccionado) return;

            CambiarColitigantePrincipalExpediente(iSeleccionado);
            // The reload keeps the selection, and the repaint moves the mark because icodprincipal
            // already holds the new code.
            CargarTabla(true, false, true);
            CambioColitigantePrincipal?.Invoke(this, EventArgs.Empty);
        }

        private void CambiarColitigantePrincipalExpediente(int? nuevocodprincipal)
        {
            expedien expediente = ServicioExpedientes.buscarExpediente(_instancia, _numEmpresa, inumexp, iyear, true);
            expediente.codcolitiga = nuevocodprincipal;
            ServicioExpedientes.actualizarExpediente(_instancia, _numEmpresa, expediente);
            // A null code is kept in memory as -1, matching what CargarValorPincipal gives for an
            // empty field.
            icodprincipal = nuevocodprincipal ?? -1;
        }

        /// <summary>
        /// Writes one edited cell back to the expcolit record. Only numreferencia and posicion are
        /// saved, and only when the value differs, so other columns and unchanged values cause no
        /// update.
        /// </summary>
        private void actualizarColitigante(int row, int col)
        {
            DataRowView fila = GetFilaSeleccionada();

            // Stops for a row index beyond the table, such as the new-row line, or for a row
            // without a code.
            if (row >= fila.DataView.Table.Rows.Count || getElementoGrid<int>(campoClave, row) == -1) return;

            expcolit colitigante = ServicioColitigantes.buscarExpcolit(_instancia, _numEmpresa, inumexp, iyear, getElementoGrid<int>(campoClave, row));
            if (colitigante == null) return;

            string nombreColumna = GetNombreColumna(col);
            var newValor = getElementoGrid<string>(nombreColumna, row);

            switch (nombreColumna)
            {
                case "numreferencia":
                    if (colitigante.numreferencia == newValor) return;
                    colitigante.numreferencia = newValor;
                    break;
                case "posicion":
                    if (colitigante.posicion == newValor) return;
                    colitigante.posicion = newValor;
                    break;
                default: return;
            }

            ServicioColitigantes.actualizarExpcolit(_instancia, _numEmpresa, colitigante);
        }

        private void AsociarPersona(TipoFichero tipoFichero)
        {
            if (GetFilaSeleccionada() == null) return;

            // Same read as getIcodSeleccionado.
            int iCodColit = getElementoGrid<int>(campoClave, -1);

            // Creamos el diálogo de seleccionar
            frmSeleccionarFichero dialogoSeleccionar;
            
            // Switch tipo fichero que vaya a usar el diálogo
            switch (tipoFichero)
            {
                case TipoFichero.Abogados:
                    dialogoSeleccionar = new frmSeleccionarFichero(bco, TipoFichero.Abogados);
                    if (dialogoSeleccionar.ShowDialog() == DialogResult.OK)
                    {
                        if (dialogoSeleccionar.listaSeleccionados.Count > 0)
                        {
                            // Only the first selection is linked; picking lawyers 3 and 5 links
                            // only 3.
                            int iCodAbo = dialogoSeleccionar.listaSeleccionados[0];
                            ServicioColitigantes.anhadirAbogadoAColitigante(_instancia, _numEmpresa, iCodColit, inumexp, iyear, iCodAbo);
                            CargarTabla(true, false, true);
                        }
                    }
                    break;
                case TipoFichero.Procuradores:
                    dialogoSeleccionar = new frmSeleccionarFichero(bco, TipoFichero.Procuradores);
                    if (dialogoSeleccionar.ShowDialog() == DialogResult.OK)
                    {
                        if (dialogoSeleccionar.listaSeleccionados.Count > 0)
                        {
                            int iCodPro = dialogoSeleccionar.listaSeleccionados[0];
                            ServicioColitigantes.anhadirProcuradorAColitigante(_instancia, _numEmpresa, iCodColit, inumexp, iyear, iCodPro);
                            CargarTabla(true, false, true);
                        }
                    }
                    // Any other TipoFichero value does nothing.
                    break;
            }

            
        }
        protected override void AsociarAbogado()
        {
            AsociarPersona(TipoFichero.Abogados);
        }

        protected override void AsociarProcurador()
        {
            AsociarPersona(TipoFichero.Procuradores);
        }

        private void ConfigurarMenuContextual()
        {
            // Called once from the constructor; calling it again would attach duplicate handlers
            // and run each action twice per click.
            mnuAlta.Click += (s, e) => { Altas(); };
            mnuBaja.Click += (s, e) => { Bajas(); };
            mnuModificar.Click += (s, e) => { Modificar(); };
            mnuPrincipal.Click += (s, e) => { Principal(); };

            mnuAsocAbo.Click += (s, e) => { AsociarAbogado(); };
            mnuAsocProc.Click += (s, e) => { AsociarProcurador(); };
        }

        // ===================================================================
        // METODOS PUBLICOS
        // ===================================================================

        public void CargarDatos(Modelo.Contexto.ContextoUsu contexto, int inumexp, int iyear)
        {
            // Keeps any cached data, because forzarRecarga is false.
            CargarDatos(contexto, inumexp, iyear, false);
        }

        public void CargarDatos(Modelo.Contexto.ContextoUsu contexto, int inumexp, int iyear, bool forzarRecarga)
        {
            // Order matters: the context fields must be set before CargarValorPincipal queries the
            // record, the columns must exist before CargarTabla fills them, and fInitialized is
            // set last.
            this.bco = contexto;
            this._instancia = contexto.instancia;
            this._numEmpresa = contexto.numEmpresa;
            this._operador = contexto.operador;
            this.inumexp = inumexp;
            this.iyear = iyear;
            this._configuracion = contexto.configuracion;

            CargarValorPincipal();

            CrearRejilla();

            CargarTabla(forzarRecarga);

            fInitialized = true;
        }

        public bool Initialized()
        {
            // True once any CargarDatos call has finished.
            return fInitialized;
        }

        // ===================================================================
        // EVENTOS
        // ===================================================================

        protected override void GridCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // The cast throws if the sender is not that grid type, and the column lookups below
            // need the principal and key columns to exist.
            Controles.IxraLix.GarraNix gridView = (Controles.IxraLix.GarraNix)sender;
            // The principal mark is not stored in the table. It is set on every repaint by
            // comparing the row key with icodprincipal, so a change to icodprincipal shows on the
            // next repaint. A row whose key is null shows no mark.
            if (e.ColumnIndex == gridView.Columns["principal"].Index)
            {
                object valorClave = gridView.Rows[e.RowIndex].Cells[campoClave].Value;
                // A DBNull key also fails the is int check; with icodprincipal 7, only the row
                // whose key is 7 shows the image.
                if (valorClave is int && (int)valorClave == icodprincipal)
                {
                    gridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = "Si"; 
                }
                else
                    gridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = null;
            }
        }

        protected override void GridCellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Actualizar de la BBDD
            this.BeginInvoke(new MethodInvoker(() => { actualizarColitigante(e.RowIndex, e.ColumnIndex); }));
        }

        protected override void GridMouseClick(object sender, MouseEventArgs e)
        {
            // The add item stays enabled; the items that act on a row are enabled only when a row
            // is selected.
            if (e.Button == MouseButtons.Right)
            {
                bool seleccionado = GetFilaSeleccionada() != null;

                mnuBaja.Enabled = seleccionado;
                mnuModificar.Enabled = seleccionado;
                mnuPrincipal.Enabled = seleccionado;
                mnuAsocAbo.Enabled = seleccionado;
                mnuAsocProc.Enabled = seleccionado;

                menuContextual.Show(Cursor.Position);
            }
        }

        /// <summary>
        /// The first call subscribes newHandler. Later calls replace the stored handler only when
        /// sobreescribirManejador is true and otherwise change nothing, so the panel never holds
        /// more than one handler through this method.
        /// </summary>
        public void SetHandlerForCambioContrarioPrincipal(EventHandler newHandler, bool sobreescribirManejador)
        {
            if (_oldHandler != null)
            {
                if (sobreescribirManejador)
                {
                    // Desasigna el antiguo, asigna el nuevo
                    CambioColitigantePrincipal -= _oldHandler;
                    CambioColitigantePrincipal += newHandler;
                    _oldHandler = newHandler;
                }

            }
            else
            {
                // No tiene manejador, se añade al evento
                CambioColitigantePrincipal += newHandler;
                _oldHandler = newHandler;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // The context menu was created inside components, so disposing the container also
                // disposes the menu.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the context menu in display order (add, remove, modify, principal, associate
        /// lawyer, associate procurador) and repositions panels of the base list.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.menuContextual = new ContextMenuStrip(this.components);
            this.mnuAlta = new ToolStripMenuItem();
            this.mnuBaja = new ToolStripMenuItem();
            this.mnuModificar = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.mnuPrincipal = new ToolStripMenuItem();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.mnuAsocAbo = new ToolStripMenuItem();
            this.mnuAsocProc = new ToolStripMenuItem();
            this.menuContextual.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTopExtra
            // 
            this.pnlTopExtra.Location = new Point(3, 38);
            this.pnlTopExtra.Size = new Size(659, 0);
            // 
            // pnlBottomExtra
            // 
            this.pnlBottomExtra.Location = new Point(3, 302);
            this.pnlBottomExtra.Size = new Size(659, 0);
            // 
            // pnlIndicadores
            // 
            this.pnlIndicadores.Location = new Point(0, 234);
            // 
            // menuContextual
            // 
            this.menuContextual.Items.AddRange(new ToolStripItem[] {
                this.mnuAlta,
                this.mnuBaja,
                this.mnuModificar,
                this.toolStripSeparator1,
                this.mnuPrincipal,
                this.toolStripSeparator2,
                this.mnuAsocAbo,
                this.mnuAsocProc});
            this.menuContextual.Name = "menuContextual";
            this.menuContextual.Size = new Size(187, 170);
            // 
            // mnuAlta
            // 
            this.mnuAlta.Name = "mnuAlta";
            this.mnuAlta.Size = new Size(186, 22);
            this.mnuAlta.Text = "Alta Colitigante";
            // 
            // mnuBaja
            // 
            this.mnuBaja.Name = "mnuBaja";
            this.mnuBaja.Size = new Size(186, 22);
            this.mnuBaja.Text = "Baja Colitigante";
            // 
            // mnuModificar
            // 
            this.mnuModificar.Name = "mnuModificar";
            this.mnuModificar.Size = new Size(186, 22);
            this.mnuModificar.Text = "Modificar Colitigante";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(183, 6);
            // 
            // mnuPrincipal
            // 
            this.mnuPrincipal.Name = "mnuPrincipal";
            this.mnuPrincipal.Size = new Size(186, 22);
            this.mnuPrincipal.Text = "Principal";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(183, 6);
            // 
            // mnuAsocAbo
            // 
            this.mnuAsocAbo.Name = "mnuAsocAbo";
            this.mnuAsocAbo.Size = new Size(186, 22);
            this.mnuAsocAbo.Text = "Asociar Abogado";
            // 
            // mnuAsocProc
            // 
            this.mnuAsocProc.Name = "mnuAsocProc";
            this.mnuAsocProc.Size = new Size(186, 22);
            this.mnuAsocProc.Text = "Asociar Procurador";
            // 
            // pnlPestañaColitigantes
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "pnlPestañaColitigantes";
            this.Size = new Size(784, 305);
            this.Controls.SetChildIndex(this.pnlTopExtra, 0);
            this.Controls.SetChildIndex(this.pnlBottomExtra, 0);
            this.menuContextual.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
