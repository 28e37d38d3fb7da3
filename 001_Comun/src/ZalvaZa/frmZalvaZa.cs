/*
 * Communicates a case-file entry to its participants. It loads them into a grid with added Correo
 * and Carta checkboxes, and on Enviar emails the communication template to the ticked Correo rows
 * and prints the letter template for the ticked Carta rows. With esTraslado only the opposing
 * parties are listed. When a date and line are given, loading fills the subject from that history
 * entry. Subclasses change what is sent by overriding EnviarDatosCorreo and ObtenerListaAdjuntos,
 * and AdjuntosCorreo caches that list for the life of the form.
 */
using Comun.Auxiliar;
using Comun.DocManager;
using Comun.ZalvaZa.Helpers;
using Controles.IxraLix;
using Modelo.Entidades;
using Modelo.Entidades.Plantillas;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Comun.ZalvaZa
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Comunica una actuación del expediente a sus intervinientes: a los marcados con Correo se les envía la plantilla de
    /// correo de comunicaciones (con los adjuntos que da ObtenerListaAdjuntos) y a los marcados con Carta se les imprime la
    /// plantilla de carta. Con esTraslado solo se listan los contrarios.
    /// </summary>
    public class frmZalvaZa : LorreVik
    {
        protected Modelo.Contexto.ContextoUsu contexto;
        protected string _instancia;
        protected int _numEmpresa;
        protected Operador _operador;
        protected int _inumexp;
        protected int _iyear;
        protected DateTime? _dfechaact;
        protected int? _linea;
        protected bool _esTraslado;
        /// <summary>
        /// Cache behind AdjuntosCorreo; it stays null until the first read.
        /// </summary>
        private List<string> adjuntosCorreo;

        private DataTable intervinientes;

        private DataGridView gridIntervinientes;
        private MNPanel pnlAsunto;
        private Label lblAsunto;
        private TextBox txtAsunto;
        private Panel pnlBotones;
        private DaltaVia_WinForms btnEnviar;
        private DaltaVia_WinForms btnCancelar;
        private IContainer components = null;

        protected config Config
        {
            get { return contexto.configuracion; }
        }

        /// <summary> Fichero con las rutas de los adjuntos que se pasa al envío del correo </summary>
        protected string RUTA_ADJUNTOS
        {
            // The file sits on the root of the system drive, e.g. with a system directory of
            // C:\Windows\System32 the path is C:\PlanJur.tmp\AdjuntosEnvioCorreo.txt.
            get { return Path.Combine(Path.GetPathRoot(Environment.SystemDirectory), "PlanJur.tmp\\", "AdjuntosEnvioCorreo.txt"); }
        }

        protected List<string> AdjuntosCorreo
        {
            // ObtenerListaAdjuntos runs once; later reads return the same list even if the case
            // documents change while the form is open.
            get { return adjuntosCorreo ?? (adjuntosCorreo = ObtenerListaAdjuntos()); }
        }

        protected string getAsuntoCorreo
        {
            get { return txtAsunto.Text; }
        }

        public frmZalvaZa(Modelo.Contexto.ContextoUsu contexto, int inumexp, int iyear, DateTime? dfechaact, int? linea, bool esTraslado = false)
        {
            InitializeComponent();
            this.contexto = contexto;
            _instancia = contexto.instancia;
            _numEmpresa = contexto.numEmpresa;
            _operador = contexto.operador;
            _inumexp = inumexp;
            _iyear = iyear;
            _dfechaact = dfechaact;
            _linea = linea;
            _esTraslado = esTraslado;
        }

        /// <summary>
        /// The subject is filled only when both date and line are known and the entry is found;
        /// otherwise it stays empty for the user to type.
        /// </summary>
        private void frmZalvaZa_Load(object sender, EventArgs e)
        {
            Text = _esTraslado ? "Trasladar a los contrarios" : "Comunicar a los intervinientes";
            if (_dfechaact != null && _linea != null)
            {
                segexp actuacion = ServicioHistorial.buscarActuacionExpediente(_instancia, _numEmpresa, _inumexp, _iyear, _dfechaact.Value, _linea.Value, false, false);
                if (actuacion != null)
                    txtAsunto.Text = actuacion.sactuacion;
            }
            CargarIntervinientes();
        }

        private void CargarIntervinientes()
        {
            // Two bool columns are added to the loaded table and bound to the grid's checkbox
            // columns. Their default of false also applies to the rows already in the table, which
            // lets IntervinientesMarcados read them with Field<bool>.
            intervinientes = _esTraslado
                ? ServicioExpedientes.ObtenerIntervinientesContrariosExpediente(_instancia, _numEmpresa, _inumexp, _iyear, false)
                : ServicioExpedientes.ObtenerIntervinientesExpediente(_instancia, _numEmpresa, _inumexp, _iyear, false);
            DataColumn colCorreo = new DataColumn("bcorreo", typeof(bool));
            DataColumn colCarta = new DataColumn("bcarta", typeof(bool));
            colCorreo.DefaultValue = colCarta.DefaultValue = false;
            intervinientes.Columns.Add(colCorreo);
            intervinientes.Columns.Add(colCarta);
            // Turning off automatic columns keeps the grid to the four columns built in
            // InitializeComponent.
            gridIntervinientes.AutoGenerateColumns = false;
            gridIntervinientes.DataSource = intervinientes;
        }

        private List<DataRow> IntervinientesMarcados(string columna)
        {
            // EndEdit commits a checkbox still being edited, so the last tick made before pressing
            // Enviar is counted.
            gridIntervinientes.EndEdit();
            return intervinientes.AsEnumerable().Where(fila => fila.Field<bool>(columna)).ToList();
        }

        /// <summary>
        /// Parámetros con los que la plantilla de correo busca el expediente y la actuación
        /// </summary>
        protected Dictionary<string, object> ObtenerListadoParametros()
        {
            // fecha and linea are added only when set, e.g. without a history entry the template
            // receives just inumexp and iyear.
            Dictionary<string, object> parametros = new Dictionary<string, object>();
            parametros.Add("inumexp", _inumexp);
            parametros.Add("iyear", _iyear);
            if (_dfechaact != null)
                parametros.Add("fecha", _dfechaact.Value);
            if (_linea != null)
                parametros.Add("linea", _linea.Value);
            return parametros;
        }

        public virtual void EnviarDatosCorreo(int idPlantilla, string email)
        {
            if (String.IsNullOrEmpty(email))
                return;

            // The base version passes no attachment file; frmComunicarAdjuntosFicha passes
            // RUTA_ADJUNTOS instead.
            Auxiliar.EnviarDatos.EnviarCorreoConPlantilla(_numEmpresa, _operador.CodOpe, email, idPlantilla, ObtenerListadoParametros(), Auxiliar.EnviarDatos.TipoEnvioPlantillaCorreo.ZalvaZa, null, -1,
                                                          getAsuntoCorreo, 0, 0, 0, false, true);
        }

        public virtual void EnviarDatosCarta(int idPlantilla, DataRow interviniente)
        {
            // A missing line is passed as -1, and the row's id is passed as datosImprimir.
            Auxiliar.EnviarDatos.ImprimirPlantilla(_inumexp, idPlantilla, _iyear, _linea ?? -1, _dfechaact, datosImprimir: interviniente["id"]);
        }

        internal virtual List<string> ObtenerListaAdjuntos()
        {
            return new List<string>();
        }

        /// <summary>
        /// Une los documentos en un único PDF; si no se puede, se envían tal cual.
        /// </summary>
        protected List<string> UnificarDocumentos(List<string> documentos)
        {
            // An empty list is returned without calling HerramientasPdf.
            if (documentos.Count == 0)
                return documentos;
            string rutaPdf = HerramientasPdf.UnificarEnPdf(documentos);
            return String.IsNullOrEmpty(rutaPdf) ? documentos : new List<string> { rutaPdf };
        }

        private void btnEnviar_Click(object sender, EventArgs e)
        {
            List<DataRow> listaCorreo = IntervinientesMarcados("bcorreo");
            List<DataRow> listaCarta = IntervinientesMarcados("bcarta");
            // Both lists are read before anything is sent; if no row is ticked, nothing is sent
            // and the form stays open.
            if (listaCorreo.Count == 0 && listaCarta.Count == 0)
            {
                MessageBoxHelper.ShowWarning("Marca algún interviniente para la comunicación.");
                return;
            }

            configplantillas plantillaCorreo = ServicioPlantillas.buscarConfigplantillas(_instancia, _numEmpresa, Modelo.Servicios.ServicioPlantillas.ServicioPlantillas.plantillaDef.comuniccorreonuevo.ToString());
            configplantillas plantillaCarta = ServicioPlantillas.buscarConfigplantillas(_instancia, _numEmpresa, Modelo.Servicios.ServicioPlantillas.ServicioPlantillas.plantillaDef.comuniccarta.ToString());
            // Both templates are checked before the first send, so a missing letter template also
            // stops the email sends.
            if (!ComunicarHelper.CumpleRequisitosPlantillas(_instancia, listaCorreo, plantillaCorreo, true))
            {
                MessageBoxHelper.ShowWarning("No hay plantilla de correo configurada para las comunicaciones.");
                return;
            }
            if (!ComunicarHelper.CumpleRequisitosPlantillas(_instancia, listaCarta, plantillaCarta))
            {
                MessageBoxHelper.ShowWarning("No hay plantilla de carta configurada para las comunicaciones.");
                return;
            }

            // Emails go out before letters, and rows with an empty email are skipped inside
            // EnviarDatosCorreo.
            foreach (DataRow fila in listaCorreo)
                EnviarDatosCorreo(plantillaCorreo.valor, Convert.ToString(fila["email"]));
            foreach (DataRow fila in listaCarta)
                EnviarDatosCarta(plantillaCarta.valor, fila);

            // OK is set only after both loops have run.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            Close();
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
        /// gridIntervinientes is added to Controls before the two docked panels, so it is docked
        /// last and fills only the space they leave. The checkbox columns bind to bcorreo and
        /// bcarta through DataPropertyName.
        /// </summary>
        private void InitializeComponent()
        {
            this.gridIntervinientes = new DataGridView();
            this.pnlAsunto = new MNPanel();
            this.lblAsunto = new Label();
            this.txtAsunto = new TextBox();
            this.pnlBotones = new Panel();
            this.btnEnviar = new DaltaVia_WinForms();
            this.btnCancelar = new DaltaVia_WinForms();
            this.pnlAsunto.SuspendLayout();
            this.pnlBotones.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlAsunto
            // 
            this.pnlAsunto.BackColor = SystemColors.Window;
            this.pnlAsunto.BorderColor = Color.White;
            this.pnlAsunto.Controls.Add(this.lblAsunto);
            this.pnlAsunto.Controls.Add(this.txtAsunto);
            this.pnlAsunto.Dock = DockStyle.Top;
            this.pnlAsunto.Name = "pnlAsunto";
            this.pnlAsunto.Size = new Size(884, 40);
            this.pnlAsunto.TabIndex = 0;
            // 
            // lblAsunto
            // 
            this.lblAsunto.AutoSize = true;
            this.lblAsunto.ForeColor = Color.Gray;
            this.lblAsunto.Location = new Point(10, 13);
            this.lblAsunto.Name = "lblAsunto";
            this.lblAsunto.Text = "Asunto";
            // 
            // txtAsunto
            // 
            this.txtAsunto.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtAsunto.Location = new Point(70, 10);
            this.txtAsunto.Name = "txtAsunto";
            this.txtAsunto.Size = new Size(800, 20);
            this.txtAsunto.TabIndex = 1;
            // 
            // gridIntervinientes
            // 
            this.gridIntervinientes.AllowUserToAddRows = false;
            this.gridIntervinientes.AllowUserToDeleteRows = false;
            this.gridIntervinientes.BackgroundColor = Color.White;
            this.gridIntervinientes.Columns.Add(new DataGridViewTextBoxColumn { Name = "nombre", DataPropertyName = "nombre", HeaderText = "Nombre", Width = 320, ReadOnly = true });
            this.gridIntervinientes.Columns.Add(new DataGridViewCheckBoxColumn { Name = "bcorreo", DataPropertyName = "bcorreo", HeaderText = "Correo", Width = 50 });
            this.gridIntervinientes.Columns.Add(new DataGridViewCheckBoxColumn { Name = "bcarta", DataPropertyName = "bcarta", HeaderText = "Carta", Width = 50 });
            this.gridIntervinientes.Columns.Add(new DataGridViewTextBoxColumn { Name = "email", DataPropertyName = "email", HeaderText = "Email", Width = 250, ReadOnly = true });
            this.gridIntervinientes.Dock = DockStyle.Fill;
            this.gridIntervinientes.Name = "gridIntervinientes";
            this.gridIntervinientes.RowHeadersVisible = false;
            this.gridIntervinientes.TabIndex = 2;
            // 
            // pnlBotones
            // 
            this.pnlBotones.Controls.Add(this.btnEnviar);
            this.pnlBotones.Controls.Add(this.btnCancelar);
            this.pnlBotones.Dock = DockStyle.Bottom;
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new Size(884, 56);
            this.pnlBotones.TabIndex = 3;
            // 
            // btnEnviar
            // 
            this.btnEnviar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnEnviar.BackColor = Color.FromArgb(102, 102, 102);
            this.btnEnviar.FlatAppearance.BorderSize = 0;
            this.btnEnviar.FlatStyle = FlatStyle.Flat;
            this.btnEnviar.ForeColor = Color.White;
            this.btnEnviar.Location = new Point(688, 8);
            this.btnEnviar.Name = "btnEnviar";
            this.btnEnviar.Size = new Size(90, 40);
            this.btnEnviar.TabIndex = 4;
            this.btnEnviar.Text = "&Enviar";
            this.btnEnviar.UseVisualStyleBackColor = true;
            this.btnEnviar.Click += new EventHandler(this.btnEnviar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancelar.BackColor = Color.FromArgb(102, 102, 102);
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatStyle = FlatStyle.Flat;
            this.btnCancelar.ForeColor = Color.White;
            this.btnCancelar.Location = new Point(784, 8);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(90, 40);
            this.btnCancelar.TabIndex = 5;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new EventHandler(this.btnCancelar_Click);
            // 
            // frmZalvaZa
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancelar;
            this.cerrarConEscape = true;
            this.ClientSize = new Size(884, 460);
            this.Controls.Add(this.gridIntervinientes);
            this.Controls.Add(this.pnlAsunto);
            this.Controls.Add(this.pnlBotones);
            this.Estilo = LorreVik.EEstilo.Dialogo;
            this.MinimizeBox = false;
            this.Name = "frmZalvaZa";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Comunicar";
            this.Load += new EventHandler(this.frmZalvaZa_Load);
            this.pnlAsunto.ResumeLayout(false);
            this.pnlAsunto.PerformLayout();
            this.pnlBotones.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
