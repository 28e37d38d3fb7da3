/*
 * Lists the attachments of one record in a grid so the user can open them or pick some of them. On
 * load, tipo chooses which service query fills the grid, using the key fields passed to the
 * constructor. Each row's path comes from the first filled path-like column and is resolved
 * against the configured directory when it is relative. Opening hands that path to Process.Start,
 * while Seleccionar returns the chosen rows in AdjuntosSeleccionados with OK. With the
 * single-attachment flag and exactly one row, the form opens that row and closes itself without
 * user input.
 */
using Comun.Auxiliar;
using Controles.IxraLix;
using Modelo.Configuracion;
using Modelo.Contexto;
using Modelo.Servicios.ServicioAdjuntos;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Comun.Seleccion
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Muestra los adjuntos de la entidad indicada (ficha, actuación, factura, previa...) para abrirlos o elegirlos;
    /// tras DialogResult.OK, AdjuntosSeleccionados tiene las filas elegidas.
    /// </summary>
    public class frmSeleccionarAdjunto : LorreVik
    {
        /// <summary>
        /// Several values share one query in CargarAdjuntos, and a value with no case there gets an
        /// empty grid.
        /// </summary>
        public enum Tipo
        {
            AdjuntosCliente,
            AdjuntosExpediente,
            AdjuntoExp,
            AdjuntoExpPdf,
            AdjuntosActuacion,
            AdjuntosActuacionCliente,
            AdjuntosActuacionExpediente,
            AdjuntosActuacionPrefe,
            AdjActuacionCliente,
            AdjActuacionExpediente,
            AdjUnificadaActuacionCliente,
            AdjUnificadaActuacionExpediente,
            AdjuntoCarpetaActuacion,
            AdjuntoCarpetaActuacionPdf,
            DocActuacionCliente,
            DocActuacionExpediente,
            DocUnificadaActuacionCliente,
            DocUnificadaActuacionExpediente,
            DocumentosActuacionCliente,
            DocumentosActuacionExpediente,
            LinksCliente,
            LinksExpediente,
            LinksActuacionCliente,
            LinksActuacionExpediente,
            ImagenesCliente,
            AdjuntosCliVencimientos,
            AdjuntosCuentas,
            AdjuntosFactura,
            AdjuntosFacturaRecibida,
            AdjuntosProforma,
            AdjuntosPrevCobros,
            AdjuntosObligacion,
            AdjuntosOportunidad,
            DocumentosOportunidad,
            AdjuntosTratamiento,
            DocumentosTratamiento,
            AdjuntosRecetas,
            AdjuntosPreviasCli,
            AdjuntosPreviasCli1,
            AdjuntosPreviasCli2,
            AdjuntosPreviasCli3,
            AdjuntosPreviasExp,
            AdjuntosPreviasExp1,
            AdjuntosPreviasExp2,
            AdjuntosPreviasExp3,
            Cliente,
            Expediente,
            Cuenta,
            Cobros,
            Factura,
            Proforma,
            Tratamiento,
            PredefinicionActuacion,
            /// <summary>
            /// These five values are TipoAdjDatosSoc members offset by 1000. CargarAdjuntos
            /// subtracts 1000 to recover the service's kind, so Administradores gives back
            /// TipoAdjDatosSoc.Admin.
            /// </summary>
            Socios = 1000 + (int)ServicioAdjuntos.TipoAdjDatosSoc.Socios,
            Administradores = 1000 + (int)ServicioAdjuntos.TipoAdjDatosSoc.Admin,
            MiembrosConsejo = 1000 + (int)ServicioAdjuntos.TipoAdjDatosSoc.Miembros,
            Consejeros = 1000 + (int)ServicioAdjuntos.TipoAdjDatosSoc.Consejeros,
            Apoderados = 1000 + (int)ServicioAdjuntos.TipoAdjDatosSoc.Apoderados
        }

        /// <summary> Columnas que pueden llevar la ruta del adjunto, por orden de preferencia </summary>
        private static readonly string[] COLUMNAS_RUTA = { "ruta", "adjunto", "rutaAdjunto", "nombre", "dcto", "link" };

        /// <summary>
        /// Must be a ContextoCom at run time, because instancia casts it and an
        /// InvalidCastException follows otherwise.
        /// </summary>
        private readonly ContextoUsu contexto;
        private readonly Tipo tipo;
        private readonly int icodficha;
        private readonly int year;
        /// <summary>
        /// A null value is sent to the queries as DateTime.MinValue.
        /// </summary>
        private readonly DateTime? fechaAct;
        private readonly int linea;
        private readonly int codsubusu;
        /// <summary>
        /// The -1 defaults of yearfac, numfac, codsubusu and tipoprof, and the null serie, reach
        /// the invoice and proforma queries unchanged. Only those queries read these fields.
        /// </summary>
        private readonly int yearfac;
        private readonly int numfac;
        private readonly int tipoprof;
        private readonly string serie;
        /// <summary>
        /// Key for due dates, obligations, received invoices and payment forecasts. For
        /// opportunities, treatments and prescriptions it is used instead of icodficha only when it
        /// is above 0.
        /// </summary>
        private readonly int icodentidad;
        /// <summary>
        /// Read only in the Load handler, and only acted on when the query returns exactly one row.
        /// </summary>
        private readonly bool fAbrirAdjuntoSiSoloUno;
        /// <summary>
        /// Bound to the grid in Load; FilasSeleccionadas maps the grid rows back to this table's
        /// DataRows.
        /// </summary>
        private DataTable tabla;

        private Panel pnlBotones;
        private GarraNix gridAdjuntos;
        private DaltaVia_WinForms btnAbrir;
        private DaltaVia_WinForms btnSeleccionar;
        private DaltaVia_WinForms btnCancelar;

        private string instancia => ((ContextoCom)contexto).instancia;
        private int numEmpresa => contexto.numEmpresa;

        /// <summary>
        /// Starts empty and is replaced, never appended to, by Seleccionar or the single-attachment
        /// shortcut. After Salir it keeps whatever it already held.
        /// </summary>
        public List<DataRow> AdjuntosSeleccionados { get; private set; } = new List<DataRow>();

        public frmSeleccionarAdjunto(ContextoUsu contexto, Tipo tipo, int icodficha, int year, DateTime? fechaAct, int linea,
            int codsubusu = -1, int yearfac = -1, int numfac = -1, int tipoprof = -1, string serie = null, int icodentidad = -1, bool fAbrirAdjuntoSiSoloUno = false)
        {
            InitializeComponent();

            this.contexto = contexto;
            this.tipo = tipo;
            this.icodficha = icodficha;
            this.year = year;
            this.fechaAct = fechaAct;
            this.linea = linea;
            this.codsubusu = codsubusu;
            this.yearfac = yearfac;
            this.numfac = numfac;
            this.tipoprof = tipoprof;
            this.serie = serie;
            this.icodentidad = icodentidad;
            this.fAbrirAdjuntoSiSoloUno = fAbrirAdjuntoSiSoloUno;

            GuardarEstadoVentana = eGuardarEstado.RegistroWindows;
            ClaveRegistro = @"Comun\frmSeleccionarAdjunto";
        }

        private DataTable CargarAdjuntos()
        {
            DateTime fecha = fechaAct ?? DateTime.MinValue;
            switch (tipo)
            {
                case Tipo.AdjuntosCliente:
                    return ServicioAdjuntos.obtenerAdjuntosClientes(instancia, numEmpresa, icodficha);
                case Tipo.ImagenesCliente:
                    return ServicioAdjuntos.obtenerAdjuntosImagnesCliente(instancia, numEmpresa, icodficha);
                case Tipo.AdjuntosExpediente:
                case Tipo.AdjuntoExp:
                case Tipo.AdjuntoExpPdf:
                    return ServicioAdjuntos.obtenerAdjuntosExpedientes(instancia, numEmpresa, icodficha, year);
                case Tipo.LinksCliente:
                    return ServicioAdjuntos.obtenerLinksCliente(instancia, numEmpresa, icodficha);
                case Tipo.LinksExpediente:
                    return ServicioAdjuntos.obtenerLinksExpedientes(instancia, numEmpresa, icodficha, year);
                case Tipo.LinksActuacionCliente:
                    return ServicioAdjuntos.obtenerLinksActuacionCliente(instancia, numEmpresa, icodficha, fecha, linea);
                case Tipo.LinksActuacionExpediente:
                    return ServicioAdjuntos.obtenerLinksActuacionExpediente(instancia, numEmpresa, icodficha, year, fecha, linea);
                case Tipo.AdjuntosActuacionCliente:
                case Tipo.Cliente:
                case Tipo.AdjActuacionCliente:
                case Tipo.AdjuntoCarpetaActuacion:
                case Tipo.AdjuntoCarpetaActuacionPdf:
                    return ServicioAdjuntos.obtenerAdjuntosHistorialClientes(instancia, numEmpresa, icodficha, fecha, linea);
                case Tipo.AdjuntosActuacionExpediente:
                case Tipo.Expediente:
                case Tipo.AdjActuacionExpediente:
                    return ServicioAdjuntos.obtenerAdjuntosHistorialExpedientes(instancia, numEmpresa, icodficha, year, fecha, linea);
                case Tipo.DocActuacionCliente:
                case Tipo.DocumentosActuacionCliente:
                    return ServicioAdjuntos.obtenerDocumentosHistorialClientes(instancia, numEmpresa, icodficha, fecha, linea);
                case Tipo.DocActuacionExpediente:
                case Tipo.DocumentosActuacionExpediente:
                    return ServicioAdjuntos.obtenerDocumentosHistorialExpedientes(instancia, numEmpresa, icodficha, year, fecha, linea);
                case Tipo.AdjuntosActuacion:
                case Tipo.AdjUnificadaActuacionCliente:
                case Tipo.DocUnificadaActuacionCliente:
                    return ServicioAdjuntos.obtenerAdjuntosYDocumentosActuacionCliente(instancia, numEmpresa, icodficha, fecha, linea);
                case Tipo.AdjUnificadaActuacionExpediente:
                case Tipo.DocUnificadaActuacionExpediente:
                    return ServicioAdjuntos.obtenerAdjuntosYDocumentosActuacionExpediente(instancia, numEmpresa, icodficha, year, fecha, linea);
                case Tipo.AdjuntosCliVencimientos:
                    return ServicioAdjuntos.obtenerAdjuntosVencimiento(instancia, numEmpresa, icodentidad);
                case Tipo.AdjuntosObligacion:
                    return ServicioAdjuntos.obtenerAdjuntosObligaciones(instancia, numEmpresa, icodentidad);
                case Tipo.AdjuntosOportunidad:
                    // Opportunity, treatment and prescription queries take icodentidad when it is
                    // positive and icodficha otherwise. For example, icodentidad -1 with icodficha
                    // 57 queries 57.
                    return ServicioAdjuntos.obtenerAdjuntosOportunidades(instancia, numEmpresa, icodentidad > 0 ? icodentidad : icodficha);
                case Tipo.DocumentosOportunidad:
                    return ServicioAdjuntos.obtenerDocumentosOportunidades(instancia, numEmpresa, icodentidad > 0 ? icodentidad : icodficha);
                case Tipo.AdjuntosTratamiento:
                case Tipo.DocumentosTratamiento:
                case Tipo.Tratamiento:
                    return ServicioAdjuntos.obtenerAdjuntosTratamiento(instancia, numEmpresa, icodentidad > 0 ? icodentidad : icodficha);
                case Tipo.AdjuntosRecetas:
                    return ServicioAdjuntos.buscarAdjuntosDeRecetaDT(instancia, numEmpresa, icodentidad > 0 ? icodentidad : icodficha);
                case Tipo.AdjuntosCuentas:
                case Tipo.Cuenta:
                    return ServicioAdjuntos.ObtenerAdjuntosCuentas(instancia, numEmpresa, icodficha, linea, fecha);
                case Tipo.AdjuntosPrevCobros:
                case Tipo.Cobros:
                    // The flag is true when year is 0 or negative, so a year of 0 or -1 sends
                    // true.
                    return ServicioAdjuntos.obtenerAdjuntosPrevisionCobros(instancia, numEmpresa, icodentidad, year <= 0);
                case Tipo.AdjuntosFactura:
                case Tipo.Factura:
                    // Invoice and proforma attachments come from ServicioFacturacion and use the
                    // invoice key fields instead of icodficha.
                    return ServicioFacturacion.obtenerAdjuntosFactura(instancia, numEmpresa, numfac, yearfac, codsubusu, serie, tipoprof);
                case Tipo.AdjuntosProforma:
                case Tipo.Proforma:
                    return ServicioFacturacion.obtenerAdjuntosProforma(instancia, numEmpresa, numfac, yearfac, codsubusu, tipoprof);
                case Tipo.AdjuntosFacturaRecibida:
                    return ServicioAdjuntos.GetTablaGastosimage(instancia, numEmpresa, icodentidad);
                case Tipo.Socios:
                case Tipo.Administradores:
                case Tipo.MiembrosConsejo:
                case Tipo.Consejeros:
                case Tipo.Apoderados:
                    return ServicioAdjuntos.obtenerAdjuntosDatosSociales(instancia, numEmpresa, icodficha, linea, (ServicioAdjuntos.TipoAdjDatosSoc)((int)tipo - 1000));
                default:
                    // Any other tipo, such as the Previas values, PredefinicionActuacion or
                    // AdjuntosActuacionPrefe, yields an empty table rather than an error.
                    return new DataTable();
            }
        }

        /// <summary>
        /// Takes the first COLUMNAS_RUTA column that exists in the row and is not empty. For
        /// example, a row with an empty ruta and adjunto "docs\a.pdf" uses adjunto. Absolute URIs
        /// and rooted paths are returned as they are; anything else is joined to the directory
        /// configured for instancia and numEmpresa. Returns null when no listed column has a value.
        /// </summary>
        private string RutaAdjunto(DataRow fila)
        {
            string columna = COLUMNAS_RUTA.FirstOrDefault(c => fila.Table.Columns.Contains(c) && !string.IsNullOrEmpty(Convert.ToString(fila[c])));
            if (columna == null) return null;
            string ruta = Convert.ToString(fila[columna]);
            if (Uri.IsWellFormedUriString(ruta, UriKind.Absolute) || Path.IsPathRooted(ruta)) return ruta;
            return Path.Combine(ObtenerConfiguracion.DirectorioPlanJuridico(instancia, numEmpresa), ruta);
        }

        /// <summary>
        /// An empty path only warns and starts nothing. Any exception from Process.Start becomes an
        /// error box naming the path, so a loop over several rows goes on to the next one.
        /// </summary>
        private void Abrir(DataRow fila)
        {
            string ruta = RutaAdjunto(fila);
            if (string.IsNullOrEmpty(ruta))
            {
                MessageBoxHelper.ShowWarning("El adjunto no tiene ruta");
                return;
            }
            try
            {
                Process.Start(ruta);
            }
            catch (Exception)
            {
                MessageBoxHelper.ShowError("No se ha podido abrir el adjunto " + ruta);
            }
        }

        /// <summary>
        /// Rows whose bound item is not a DataRowView are skipped, so the list can be shorter than
        /// the selection, or empty.
        /// </summary>
        private List<DataRow> FilasSeleccionadas()
        {
            return gridAdjuntos.SelectedRows.Cast<DataGridViewRow>()
                .Select(r => (r.DataBoundItem as DataRowView)?.Row)
                .Where(r => r != null).ToList();
        }

        private void frmSeleccionarAdjunto_Load(object sender, EventArgs e)
        {
            // A null from the service becomes an empty table, so the row count check and the grid
            // binding never receive null.
            tabla = CargarAdjuntos() ?? new DataTable();
            gridAdjuntos.DataSource = tabla;

            // With the flag set and exactly one row, the attachment is opened, returned as the
            // selection, and the form closes with OK before the user can act. A failed open shows
            // its error box but still ends with OK.
            if (fAbrirAdjuntoSiSoloUno && tabla.Rows.Count == 1)
            {
                Abrir(tabla.Rows[0]);
                AdjuntosSeleccionados = new List<DataRow> { tabla.Rows[0] };
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void btnAbrir_Click(object sender, EventArgs e)
        {
            // Opens every selected row in turn; with no selection nothing happens and the form
            // stays open.
            foreach (DataRow fila in FilasSeleccionadas())
                Abrir(fila);
        }

        private void btnSeleccionar_Click(object sender, EventArgs e)
        {
            AdjuntosSeleccionados = FilasSeleccionadas();
            if (AdjuntosSeleccionados.Count == 0)
            {
                // With no usable rows, the result is set to None so the dialog stays open and
                // returns nothing.
                DialogResult = DialogResult.None;
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            // btnCancelar carries DialogResult.Cancel, so the form closes with Cancel and
            // AdjuntosSeleccionados keeps its previous content.
            Close();
        }

        /// <summary>
        /// A double-click opens the attachment but neither selects it nor closes the form; RowIndex
        /// -1 is the header row.
        /// </summary>
        private void gridAdjuntos_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;
            DataRow fila = (gridAdjuntos.Rows[e.RowIndex].DataBoundItem as DataRowView)?.Row;
            if (fila != null) Abrir(fila);
        }

        /// <summary>
        /// Enter triggers Seleccionar and Escape triggers Salir through AcceptButton and
        /// CancelButton. The button panel is docked at the bottom and the grid fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlBotones = new System.Windows.Forms.Panel();
            this.btnAbrir = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnSeleccionar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.gridAdjuntos = new Controles.IxraLix.GarraNix();
            this.pnlBotones.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridAdjuntos)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlBotones
            // 
            this.pnlBotones.Controls.Add(this.btnAbrir);
            this.pnlBotones.Controls.Add(this.btnSeleccionar);
            this.pnlBotones.Controls.Add(this.btnCancelar);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(670, 56);
            this.pnlBotones.TabIndex = 1;
            // 
            // btnAbrir
            // 
            this.btnAbrir.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnAbrir.Location = new System.Drawing.Point(194, 8);
            this.btnAbrir.Name = "btnAbrir";
            this.btnAbrir.Size = new System.Drawing.Size(90, 40);
            this.btnAbrir.TabIndex = 0;
            this.btnAbrir.Text = "&Abrir";
            this.btnAbrir.Click += new System.EventHandler(this.btnAbrir_Click);
            // 
            // btnSeleccionar
            // 
            this.btnSeleccionar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnSeleccionar.Location = new System.Drawing.Point(290, 8);
            this.btnSeleccionar.Name = "btnSeleccionar";
            this.btnSeleccionar.Size = new System.Drawing.Size(90, 40);
            this.btnSeleccionar.TabIndex = 1;
            this.btnSeleccionar.Text = "&Seleccionar";
            this.btnSeleccionar.Click += new System.EventHandler(this.btnSeleccionar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.Location = new System.Drawing.Point(386, 8);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 2;
            this.btnCancelar.Text = "&Salir";
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // gridAdjuntos
            // 
            this.gridAdjuntos.AllowUserToAddRows = false;
            this.gridAdjuntos.AllowUserToDeleteRows = false;
            this.gridAdjuntos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridAdjuntos.Name = "gridAdjuntos";
            this.gridAdjuntos.ReadOnly = true;
            this.gridAdjuntos.RowHeadersVisible = false;
            this.gridAdjuntos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridAdjuntos.TabIndex = 0;
            this.gridAdjuntos.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridAdjuntos_CellDoubleClick);
            // 
            // frmSeleccionarAdjunto
            // 
            this.AcceptButton = this.btnSeleccionar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(690, 438);
            this.Controls.Add(this.gridAdjuntos);
            this.Controls.Add(this.pnlBotones);
            this.KeyPreview = true;
            this.Name = "frmSeleccionarAdjunto";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Adjuntos";
            this.Load += new System.EventHandler(this.frmSeleccionarAdjunto_Load);
            this.pnlBotones.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridAdjuntos)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
