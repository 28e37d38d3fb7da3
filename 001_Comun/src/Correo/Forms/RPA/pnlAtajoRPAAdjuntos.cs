/*
 * Shows the attachments of one RPA mail shortcut and lets the user add, remove and open them. It
 * has two modes, chosen by idRpaCorreo. For a saved shortcut, each file is imported into the mail
 * templates directory and recorded in the database at once, and the grid is bound to the table
 * returned by the service. For a shortcut not yet saved (id -1), the chosen paths are kept in an
 * in-memory list and imported only when GuardarAdjuntosNuevo receives the new id. Inicializar must
 * run first, because it sets the context and the id, adds the grid column and creates the pending
 * list.
 */
using Comun.Auxiliar;
using Comun.DocManager;
using Controles.Grid;
using Controles.IxraLix;
using Modelo;
using Modelo.Configuracion;
using Modelo.Contexto;
using Modelo.Entidades;
using Modelo.Entidades.Generic.Comun;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace Comun.Correo.Forms.RPA
{
    using static Modelo.Factorias.Servicios;
    public class pnlAtajoRPAAdjuntos : UserControl
    {
        private ContextoCom contexto;
        private int idRpaCorreo;
        /// <summary>
        /// An id of -1 marks a shortcut that has not been saved yet.
        /// </summary>
        private bool esNuevo { get => idRpaCorreo == -1; }

        /// <summary>
        /// Exists only in new mode. It holds the full source paths the user picked, not yet
        /// imported.
        /// </summary>
        private List<RpaCorreoAdjuntos> RutasAdjuntosNuevo;

        protected DaltaVia_WinForms btnAltaAdjunto;
        protected DaltaVia_WinForms btnBajasAdjunto;
        private GarraNix gridAdjuntos;
        private System.ComponentModel.IContainer components = null;

        public pnlAtajoRPAAdjuntos()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Saved attachments store only a file name, so it is joined here with the configured
        /// templates directory to get the file on disk.
        /// </summary>
        public static string RutaLocal(ContextoCom contexto, string ruta) => Path.Combine(ObtenerConfiguracion.directorioMailPlantillas(contexto.instancia), ruta);

        public void Inicializar(ContextoCom contexto, int idRpaCorreo, List<string> adjuntosDefecto = null)
        {
            this.contexto = contexto;
            this.idRpaCorreo = idRpaCorreo;
            CrearRejillaAdjuntos();
            // The list has to exist before the default attachments are added, because
            // AñadirAdjunto writes to it in new mode.
            if (esNuevo) RutasAdjuntosNuevo = new List<RpaCorreoAdjuntos>();
            // In existing mode, default attachments are imported and saved to the database right
            // away.
            if ((adjuntosDefecto?.Count ?? 0) > 0) adjuntosDefecto.ForEach(x => AñadirAdjunto(x));
            CargarAdjuntos();
        }

        public void GuardarAdjuntosNuevo(int idNuevo)
        {
            // Does nothing for a saved shortcut, since its attachments were already stored as they
            // were added.
            if (!esNuevo) return;
            foreach (var item in RutasAdjuntosNuevo) CrearAdjuntoBD(item.ruta, idNuevo);
        }

        private void CrearRejillaAdjuntos()
        {
            var columnas = new List<IColumnaGrid>()
            {
                new ColumnaGridTexto("Nombre", "ruta", 320),
            };
            gridAdjuntos.añadirColumnas(columnas);
        }

        private void CargarAdjuntos()
        {
            if (!esNuevo)
            {
                var lista = ServicioRpaCorreo.obtenerListaRpaCorreoAdjuntos(contexto, idRpaCorreo);
                gridAdjuntos.DataSource = lista;
            }
            else
            {
                // Clearing the binding first makes the grid rebuild its rows from the same list
                // instance. A plain List does not report additions or removals on its own.
                gridAdjuntos.DataSource = null;
                gridAdjuntos.DataSource = RutasAdjuntosNuevo;
            }
        }

        private void AñadirAdjunto(string ruta)
        {
            if (!esNuevo) CrearAdjuntoBD(ruta, idRpaCorreo);
            else RutasAdjuntosNuevo.Add(new RpaCorreoAdjuntos { ruta = ruta });
        }

        private void AltaAdjunto()
        {
            var rutas = DocManager.Auxiliar.SeleccionarFicheros(this);
            if (rutas == null || rutas.Length == 0) return;

            foreach (var ruta in rutas)
            {
                AñadirAdjunto(ruta);
            }
            CargarAdjuntos();
        }

        private void CrearAdjuntoBD(string ruta, int idRpaCorreo)
        {
            var gestor = new AdjuntoHelper();
            // The record is created only when the importer raises the event. It stores the file
            // name of the destination path, which RutaLocal later joins with the templates
            // directory.
            gestor.FileImported += (FileImportedEventArgs args) =>
            {
                var rpaadjunto = new RpaCorreoAdjuntos { ruta = Path.GetFileName(args.DestinationPath), idRpaCorreo = idRpaCorreo };
                ServicioRpaCorreo.crearRpacorreoadjuntos(contexto, rpaadjunto);
            };
            var baseDir = ObtenerConfiguracion.directorioMailPlantillas(contexto.instancia);
            gestor.Importar(baseDir, false, false, AdjuntoHelper.convertirAdjuntoClase(ruta));
        }

        private RpaCorreoAdjuntos GetAdjuntoSeleccionado()
        {
            if (gridAdjuntos.SelectedRows.Count == 0) return null;
            var selected = gridAdjuntos.SelectedRows[0].DataBoundItem as RpaCorreoAdjuntos;
            return selected;
        }

        private int GetIdAdjuntoSeleccionado()
        {
            // In new mode the rows are bound to RpaCorreoAdjuntos objects rather than data rows,
            // so there is no database id and -1 is returned.
            if (esNuevo || gridAdjuntos.SelectedRows.Count == 0) return -1;
            var selected = gridAdjuntos.SelectedRows[0].DataBoundItem as DataRowView;
            return selected.Row.Field<int>("id");
        }

        private void BajaAdjunto()
        {
            if (gridAdjuntos.SelectedRows.Count == 0 || Auxiliar.MessageBoxHelper.ShowQuestion("¿Quieres eliminar el adjunto seleccionado?") != DialogResult.Yes) return;

            var adjunto = GetAdjuntoSeleccionado();

            if (esNuevo)
            {
                RutasAdjuntosNuevo.Remove(adjunto);
            }
            else
            {
                var path = RutaLocal(contexto, adjunto.ruta);

                // The file is deleted first. If that fails, the database record is kept and the
                // grid is not reloaded.
                if (!AppContext.AppContext.GestorDocumentacion.Eliminar(path, true)) return;
                ServicioRpaCorreo.eliminarRpacorreoadjuntos(contexto, adjunto.id);
            }
            CargarAdjuntos();
        }

        private void AbrirAdjunto()
        {
            var adjunto = GetAdjuntoSeleccionado();
            if (adjunto != null)
            {

                var path = adjunto.ruta;

                // In new mode the path is still the original full path the user chose, so it is
                // opened directly. A saved attachment is resolved under the templates directory
                // and opened through the document manager.
                if (esNuevo) Process.Start(path);
                else
                {
                    path = RutaLocal(contexto, path);
                    AppContext.AppContext.GestorDocumentacion.Abrir(path);
                }
            }
        }

        private void btnAltaAdjunto_Click(object sender, EventArgs e)
        {
            AltaAdjunto();
        }

        private void btnBajasAdjunto_Click(object sender, EventArgs e)
        {
            BajaAdjunto();
        }

        private void gridAdjuntos_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click on the column header gives a RowIndex of -1 and is ignored.
            if (e.RowIndex == -1) return;
            AbrirAdjunto();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            DataGridViewCellStyle estiloAlterno = new DataGridViewCellStyle();
            DataGridViewCellStyle estiloCabecera = new DataGridViewCellStyle();
            DataGridViewCellStyle estiloFilas = new DataGridViewCellStyle();
            this.btnAltaAdjunto = new DaltaVia_WinForms();
            this.btnBajasAdjunto = new DaltaVia_WinForms();
            this.gridAdjuntos = new GarraNix();
            ((System.ComponentModel.ISupportInitialize)(this.gridAdjuntos)).BeginInit();
            this.SuspendLayout();
            // 
            // btnAltaAdjunto
            // 
            this.btnAltaAdjunto.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnAltaAdjunto.BackColor = System.Drawing.Color.Transparent;
            this.btnAltaAdjunto.Cursor = Cursors.Hand;
            this.btnAltaAdjunto.DibujarFoco = false;
            this.btnAltaAdjunto.FlatAppearance.BorderSize = 0;
            this.btnAltaAdjunto.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAltaAdjunto.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAltaAdjunto.FlatStyle = FlatStyle.Flat;
            this.btnAltaAdjunto.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAltaAdjunto.ForeColor = System.Drawing.Color.White;
            this.btnAltaAdjunto.Image = Properties.Resources.btn_altas;
            this.btnAltaAdjunto.Location = new System.Drawing.Point(305, 0);
            this.btnAltaAdjunto.Name = "btnAltaAdjunto";
            this.btnAltaAdjunto.Size = new System.Drawing.Size(24, 24);
            this.btnAltaAdjunto.TabIndex = 10;
            this.btnAltaAdjunto.ToolTip = "Alta";
            this.btnAltaAdjunto.UseVisualStyleBackColor = false;
            this.btnAltaAdjunto.Click += new EventHandler(this.btnAltaAdjunto_Click);
            // 
            // btnBajasAdjunto
            // 
            this.btnBajasAdjunto.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnBajasAdjunto.BackColor = System.Drawing.Color.Transparent;
            this.btnBajasAdjunto.Cursor = Cursors.Hand;
            this.btnBajasAdjunto.DibujarFoco = false;
            this.btnBajasAdjunto.FlatAppearance.BorderSize = 0;
            this.btnBajasAdjunto.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnBajasAdjunto.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnBajasAdjunto.FlatStyle = FlatStyle.Flat;
            this.btnBajasAdjunto.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBajasAdjunto.ForeColor = System.Drawing.Color.White;
            this.btnBajasAdjunto.Image = Properties.Resources.btn_bajas;
            this.btnBajasAdjunto.Location = new System.Drawing.Point(305, 30);
            this.btnBajasAdjunto.Name = "btnBajasAdjunto";
            this.btnBajasAdjunto.Size = new System.Drawing.Size(24, 24);
            this.btnBajasAdjunto.TabIndex = 11;
            this.btnBajasAdjunto.ToolTip = "Baja";
            this.btnBajasAdjunto.UseVisualStyleBackColor = false;
            this.btnBajasAdjunto.Click += new EventHandler(this.btnBajasAdjunto_Click);
            // 
            // gridAdjuntos
            // 
            this.gridAdjuntos.AllowUserToAddRows = false;
            this.gridAdjuntos.AllowUserToDeleteRows = false;
            this.gridAdjuntos.AllowUserToOrderColumns = true;
            this.gridAdjuntos.AllowUserToResizeRows = false;
            estiloAlterno.BackColor = System.Drawing.Color.White;
            estiloAlterno.ForeColor = System.Drawing.SystemColors.ControlText;
            estiloAlterno.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            estiloAlterno.SelectionForeColor = System.Drawing.Color.Black;
            this.gridAdjuntos.AlternatingRowsDefaultCellStyle = estiloAlterno;
            this.gridAdjuntos.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.gridAdjuntos.AutoAdjustColumnsWidthToGridWidth = false;
            this.gridAdjuntos.BackgroundColor = System.Drawing.Color.White;
            this.gridAdjuntos.BorderStyle = BorderStyle.None;
            this.gridAdjuntos.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.gridAdjuntos.ClaveRegistro = "devenv\\Form\\garraNix1";
            this.gridAdjuntos.Columnas = null;
            this.gridAdjuntos.ColumnasPersonalizables = default(GarraNix.ePersonalizacionColumnas);
            this.gridAdjuntos.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Custom;
            estiloCabecera.Alignment = DataGridViewContentAlignment.MiddleLeft;
            estiloCabecera.BackColor = System.Drawing.SystemColors.Control;
            estiloCabecera.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            estiloCabecera.ForeColor = System.Drawing.SystemColors.WindowText;
            estiloCabecera.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            estiloCabecera.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            estiloCabecera.WrapMode = DataGridViewTriState.False;
            this.gridAdjuntos.ColumnHeadersDefaultCellStyle = estiloCabecera;
            this.gridAdjuntos.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridAdjuntos.GridColor = System.Drawing.Color.FromArgb(225, 225, 225);
            this.gridAdjuntos.Location = new System.Drawing.Point(0, 0);
            this.gridAdjuntos.MultiSelect = false;
            this.gridAdjuntos.Name = "gridAdjuntos";
            this.gridAdjuntos.NombreColumnaPrincipal = "";
            this.gridAdjuntos.ReadOnly = true;
            this.gridAdjuntos.RowHeadersVisible = false;
            estiloFilas.BackColor = System.Drawing.Color.White;
            estiloFilas.ForeColor = System.Drawing.SystemColors.ControlText;
            estiloFilas.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            estiloFilas.SelectionForeColor = System.Drawing.Color.Black;
            this.gridAdjuntos.RowsDefaultCellStyle = estiloFilas;
            this.gridAdjuntos.RowTemplate.Height = 30;
            this.gridAdjuntos.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.gridAdjuntos.Size = new System.Drawing.Size(300, 100);
            this.gridAdjuntos.StandardTab = true;
            this.gridAdjuntos.TabIndex = 9;
            this.gridAdjuntos.CellDoubleClick += new DataGridViewCellEventHandler(this.gridAdjuntos_CellDoubleClick);
            // 
            // pnlAtajoRPAAdjuntos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.btnAltaAdjunto);
            this.Controls.Add(this.btnBajasAdjunto);
            this.Controls.Add(this.gridAdjuntos);
            this.Name = "pnlAtajoRPAAdjuntos";
            this.Size = new System.Drawing.Size(329, 100);
            ((System.ComponentModel.ISupportInitialize)(this.gridAdjuntos)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
