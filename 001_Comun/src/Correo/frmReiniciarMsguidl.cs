/*
 * Lists the newest POP3 messages of a mail account, compares each one's subject with the subject
 * stored in the mail table under the same msguidl, and lets the user rename stored msguidl values
 * by appending "_NO" so they no longer equal server UIDs. CargarCorreos runs AsynCargarCorreos
 * under a ProgressForm, which appends up to 100 new messages to the shared list cargados and looks
 * up their stored subjects; the grid is then bound to that list. On the first successful load the
 * newest UID is parsed to count stored rows with a higher numeric UID, and that count decides
 * which reset button is enabled. Both reset buttons build a WHERE clause and pass it to the single
 * UPDATE in ReiniciarUIDs(string).
 */
using Controles.Grid;
using LumiSoft.Net.Mail;
using LumiSoft.Net.POP3.Client;
using Modelo;
using Modelo.Conversores;
using Modelo.DAOs;
using Modelo.DAOs.Factorias;
using Modelo.Logs;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Comun.Correo
{
    public class frmReiniciarMsguidl : Controles.IxraLix.LorreVik
    {
        private string instancia;
        Modelo.Entidades.cuencorreo cuenta;
        /// <summary>
        /// Set once, on the first load whose newest UID parses; while it is above zero the bulk
        /// reset button stays disabled.
        /// </summary>
        private int numConflictosFuturos = 0;

        private const int CANTIDAD_CARGA = 100;

        /// <summary>
        /// One grid row: header data read from the server plus the subject stored in the database
        /// for the same UID.
        /// </summary>
        class Mensaje
        {
            public enum EIgualdad { Iguales, Distintos, Desconocido };
            public string UID { get; set; }
            public DateTime fecha { get; set; }
            public string asunto { get; set; }
            public string remitente { get; set; }

            /// <summary>
            /// Stays null when no stored row has this UID, so iguales reports Distintos unless the
            /// server subject is null too.
            /// </summary>
            public string asuntoBD { get; set; }

            /// <summary>
            /// Computed on every read, so it follows later changes to asuntoBD; a stored subject
            /// equal to the literal "Mensaje eliminado" yields Desconocido, otherwise an exact
            /// string comparison decides.
            /// </summary>
            public EIgualdad iguales
            {
                get
                {
                    if (asuntoBD == "Mensaje eliminado")
                        return EIgualdad.Desconocido;
                    else
                        return asunto == asuntoBD ? EIgualdad.Iguales : EIgualdad.Distintos;
                }
            }
        }
        /// <summary>
        /// Never cleared: each load appends a new batch, and UIDs already here are skipped by
        /// AsynCargarCorreos.
        /// </summary>
        List<Mensaje> cargados = new List<Mensaje>();
        /// <summary>
        /// Stays true until a load manages to parse the newest UID, so a load that fails to parse
        /// retries the conflict count next time.
        /// </summary>
        bool esPrimeraCarga = true;

        public frmReiniciarMsguidl(string instancia, Modelo.Entidades.cuencorreo cuenta)
        {
            InitializeComponent();
            this.instancia = instancia;
            this.cuenta = cuenta;
        }

        private void crearRejilla()
        {
            List<IColumnaGrid> columnas = new List<IColumnaGrid>();
            // Only Iguales and Desconocido have entries in the image map; Distintos rows get none
            // from it.
            columnas.Add(new ColumnaGridImagen("= asunto", "iguales", 60, new Dictionary<object, System.Drawing.Image>() { { Mensaje.EIgualdad.Iguales, Comun.Properties.Resources.yes }, { Mensaje.EIgualdad.Desconocido, Comun.Properties.Resources.oculto } },
                Comun.Properties.Resources.Bajas_24x24));
            columnas.Add(new ColumnaGridTexto("UID", "UID", 60));
            columnas.Add(new ColumnaGridFecha("Fecha", "fecha"));
            columnas.Add(new ColumnaGridTexto("Asunto", "asunto", 200));
            columnas.Add(new ColumnaGridTexto("Asunto (Descargado)", "asuntoBD", 200));
            columnas.Add(new ColumnaGridTexto("Remitente", "remitente", 150));

            grid.añadirColumnas(columnas);
            grid.NombreColumnaPrincipal = "asunto";
            grid.AutoAdjustColumnsWidthToGridWidth = true;
        }

        /// <summary>
        /// Returns stored subjects keyed by msguidl for one operator and line, with one query for
        /// the whole list; an empty or null list returns an empty dictionary without touching the
        /// database.
        /// </summary>
        private Dictionary<string, string> ObtenerAsuntosPorMsguidl(int operador, int linea, List<string> msguidls)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            if (msguidls == null || msguidls.Count == 0)
                return dic;
            string query = string.Format("SELECT msguidl,asunto FROM mail WHERE operador = {0} AND ISNULL(ilinea, {1}) = {1} AND msguidl IN ('{2}') ORDER BY ilinea DESC", operador, linea, string.Join("','", msguidls.Select(x => ("" + x).Replace("'", "''")).ToArray()));
            DataTable tbl = FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), query);
            foreach (DataRow row in tbl.Rows)
            {
                string msguidl = "" + row[0];
                // On duplicate msguidl the first row in query order wins.
                if (!dic.ContainsKey(msguidl))
                    dic.Add(msguidl, "" + row[1]);
            }
            return dic;
        }

        /// <summary>
        /// Runs as the ProgressForm's DoWork: connects, walks messages from the highest index down,
        /// reads only headers, and stops after 100 UIDs not yet in cargados. With 250 messages the
        /// first load takes indices 249..150 and the second skips those and takes 149..50.
        /// </summary>
        private void AsynCargarCorreos(ProgressForm form, DoWorkEventArgs args)
        {
            POP3_Client client = new POP3_Client();
            if(System.Configuration.ConfigurationManager.AppSettings["PopValidarCertificado"]=="0")
                client.ValidateCertificateCallback = (sender, certificate, chain, policyErrors) =>
            {
                return true;
            };

            // IMAPSSL 1 means SSL from the connect, 2 means a plain connect upgraded by STARTTLS;
            // any other value stays plain.
            client.Connect(cuenta.Pop3Mail, (int)cuenta.PuertoPopMail, (cuenta.IMAPSSL == 1));
            if (cuenta.IMAPSSL == 2)
                client.StartTLS();
            client.Authenticate(cuenta.UsuarioMail, Claves.encriptar(cuenta.ClaveMail), cuenta.APOP);

            grid.SuspendLayout();
            int indice = 0;
            List<string> uids = new List<string>();
            for (int i = client.Messages.Count-1; i >= 0; i--)
            {
                POP3_ClientMessage messages = client.Messages[i];
                // Skipped UIDs don't count toward the 100, which is how repeated loads reach older
                // messages.
                if (cargados.Any(x=>x.UID==messages.UID))
                    continue;

                uids.Add(messages.UID);

                // Parsing just the header is enough for subject, date and sender without
                // downloading the body.
                Mail_Message msg = Mail_Message.ParseFromByte(messages.HeaderToByte());
                Mensaje m = new Mensaje()
                {
                    UID = messages.UID,
                    asunto = msg.Subject,
                    fecha = msg.Date,
                    remitente = msg.From == null || msg.From.Count == 0 ? "" : string.Format("{0} <{1}>", msg.From[0].DisplayName, msg.From[0].Address),
                };
                cargados.Add(m);
                indice++;
                if (indice >= 100)
                {                 
                   break;
                }
            }
            // Only this batch's UIDs are queried; earlier entries keep their asuntoBD because the
            // dictionary has no key for them.
            var dicAsuntos = ObtenerAsuntosPorMsguidl(cuenta.iCodOpe,cuenta.iLinea, uids);
            foreach (Mensaje m in cargados)
            {
                if (dicAsuntos.ContainsKey(m.UID))
                    m.asuntoBD = dicAsuntos[m.UID];
            }
            if (client.IsConnected)
                client.Disconnect();
        }

        /// <summary>
        /// Recognises UIDs of the form "UID&lt;number&gt;-&lt;suffix&gt;" and returns the suffix
        /// including its dash, so "UID1234-ABC" gives "-ABC"; null or any other shape gives false
        /// and a null suffix.
        /// </summary>
        private bool esUIDTransformar(string uid, out string sufijoTransformarUID)
        {
            if (uid!=null && uid.StartsWith("UID") && uid.Contains("-"))
            {
                sufijoTransformarUID = uid.Substring(uid.IndexOf("-"));
                return true;
            }
            else
            {
                sufijoTransformarUID = null;
                return false;
            }
        }

        /// <summary>
        /// Shows the progress dialog, and on anything but OK shows its error and leaves the grid,
        /// labels and buttons as they were.
        /// </summary>
        private void CargarCorreos()
        {
            var form = new ProgressForm("Cargando correos...");
            form.DoWork += AsynCargarCorreos;
            var result = form.ShowDialog(this);
            if (result != DialogResult.OK)
            {
                form.ShowErrorMessage();
                return;
            }
            

            // Clearing DataSource first makes the grid rebind to the same list instance and show
            // the appended items.
            grid.DataSource = null;
            grid.DataSource = cargados;
            int numIguales = cargados.Count(x => x.iguales == Mensaje.EIgualdad.Iguales);
            int numDistintos = cargados.Count(x => x.iguales == Mensaje.EIgualdad.Distintos);
            // Whatever is neither Iguales nor Distintos is Desconocido.
            int numDesconocido = cargados.Count - numIguales - numDistintos;
            lblCargados.Text = cargados.Count + " mensajes cargados." + (numDistintos > 0 ? string.Format(" ({0} conflictos)", numDistintos) : "") + (numDesconocido > 0 ? string.Format(" ({0} desconocidos)", numDesconocido) : "");
            grid.ResumeLayout();

            if (esPrimeraCarga && cargados.Count>0)
            {
                // La mejor forma para calcular la cantidad de mensajes es comprobar la cantidad de UIDs existentes desde el uid del mensaje más reciente. En caso
                // de desconocer la configuración de UIDs de la instalación del cliente, este proceso, sin embargo, asume que en una base de datos puede haber
                // varias configuraciones coexistiendo entre sí (entre varios clientes), por lo que tiene en cuenta el sufijo del uid de los correos.
                bool usarUidString = false;
                string sufijoTransformarUID = null;
                int uidDesdeComprobacion = -1;
                
                string uidsuf;
                // cargados[0] is the newest loaded message because the first batch starts at the
                // highest index.
                string uid = cargados[0].UID;
                // The prefixed form is used only when the two newest UIDs share the same suffix.
                // For "UID1234-ABC" and "UID1233-ABC", both second parts are "ABC", Substring(3)
                // of "UID1234" parses to 1234, and the count covers stored values from 1235 up.
                if (cargados.Count>1 && esUIDTransformar(uid, out sufijoTransformarUID) && 
                    esUIDTransformar(cargados[1].UID, out uidsuf) && sufijoTransformarUID==uidsuf)
                {

                    var partes1 = uid.Split('-');
                    var partes2 = cargados[1].UID.Split('-');
                    if (partes1[1] == partes2[1] && partes1[0] != partes1[1])
                    {
                        if (int.TryParse(partes1[0].Substring(3), out uidDesdeComprobacion))
                                usarUidString = true;
                    }
                }
                // Otherwise the whole UID must be an int, e.g. "5000" counts stored rows from 5001
                // up; if neither form parses nothing is counted or shown.
                if (usarUidString || int.TryParse(uid, out uidDesdeComprobacion))
                {
                    numConflictosFuturos = ContarUIDsReiniciar(cuenta.iCodOpe, cuenta.iLinea, uidDesdeComprobacion + 1, sufijoTransformarUID);
                    if (numConflictosFuturos > 0)
                    {
                        lblMensajesUIDMayor.Text = string.Format("Posibles conflictos futuros: {0} mensajes en BD con UID mayor que {1}", numConflictosFuturos, uidDesdeComprobacion + 1);
                        // The selection-based reset is enabled only here, when higher stored UIDs
                        // exist.
                        btnReiniciar.Enabled = true;
                    }
                    else
                    {
                        lblMensajesUIDMayor.Text = string.Format("No existen mensajes en BD con UID > {0}", uidDesdeComprobacion);
                    }
                    lblMensajesUIDMayor.Visible = true;
                    esPrimeraCarga = false;
                }
            }
            // The bulk reset needs visible conflicts and no stored rows above the newest server
            // UID.
            btnReiniciarVisibles.Enabled = numDistintos > 0 && numConflictosFuturos == 0;
        }

        /// <summary>
        /// In SQL, strips "UID" and the suffix from msguidl, keeps values under 8 characters that
        /// ISNUMERIC accepts, and compares them as int with iuiddesde. With suffix "-ABC", stored
        /// "UID1240-ABC" becomes "1240" and matches iuiddesde 1235.
        /// </summary>
        private string obtenerWhereDesdeUid(int icodope, int ilinea, int iuiddesde, string sufijoTransformarUID)
        {
            string campoMsgUid = "msguidl";
            if (!string.IsNullOrEmpty(sufijoTransformarUID))
                campoMsgUid = string.Format("REPLACE(REPLACE({0}, 'UID', ''), '{1}', '')", campoMsgUid, sufijoTransformarUID.Replace("'", "''"));
            return string.Format(" WHERE operador = {0} AND LEN({1}) < 8 AND ISNUMERIC({2}) = 1 AND CAST({3} as int) >= {4} AND ISNULL(ilinea, {5}) = {6} ",
                icodope, campoMsgUid, campoMsgUid, campoMsgUid, iuiddesde, ilinea, ilinea);
        }

        /// <summary>
        /// Exact msguidl match against the given UIDs, quotes doubled, for the same operator and
        /// line or a null line.
        /// </summary>
        private string obtenerWhereDesdeUid(int icodope, int ilinea, List<string> uids)
        {
            return string.Format(" WHERE operador = {0} AND msguidl IN ({2}) AND ISNULL(ilinea, {1}) = {1} ",
                icodope, ilinea, string.Join(",", uids.Select(x => string.Format("'{0}'", ("" + x).Replace("'", "''")))));
        }

        /// <summary>
        /// Uses the same WHERE clause as the numeric ReiniciarUIDs overload, so the count matches
        /// the rows that update would target at that moment.
        /// </summary>
        private int ContarUIDsReiniciar(int icodope, int ilinea, int iuiddesde, string sufijoTransformarUID)
        {
            string query =  "SELECT COUNT(*) FROM mail " + obtenerWhereDesdeUid(icodope, ilinea, iuiddesde, sufijoTransformarUID);
            int numero = FactoriaConexionSqlServer.ejecutarConsultaValorUnico<int>(Modelo.Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), query, null);
            return numero;
        }

        /// <summary>
        /// Appending "_NO" makes renamed values differ from server UIDs and fail ISNUMERIC, so a
        /// later numeric run doesn't select them again; returns the affected row count.
        /// </summary>
        private int ReiniciarUIDs(string condicion)
        {
            string query =  "UPDATE mail SET msguidl = msguidl + '_NO' " + condicion;
            int numero = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), query);
            return numero;
        }

        private int ReiniciarUIDs(int icodope, int ilinea, int iuiddesde, string sufijoTransformarUID)
        {
            return ReiniciarUIDs(obtenerWhereDesdeUid(icodope, ilinea, iuiddesde, sufijoTransformarUID));            
        }

        private int ReiniciarUIDs(int icodope, int ilinea, List<string> uids)
        {
            return ReiniciarUIDs(obtenerWhereDesdeUid(icodope, ilinea, uids));
        }

        /// <summary>
        /// Columns are built here, before any load binds data.
        /// </summary>
        private void frmReiniciarMsguidl_Load(object sender, EventArgs e)
        {
            crearRejilla();

            if (cuenta!=null)
                this.Text += " (" + cuenta.CuentaMail + ")";
        }

        private void btnCargarMensajes_Click(object sender, EventArgs e)
        {
            CargarCorreos();
        }

        private void btnSalir_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Resets from the selected message upward, inclusive: "UID1234-ABC" gives uiddesde 1234
        /// and suffix "-ABC", so stored values from 1234 up are renamed, unlike the first-load
        /// count which starts one above.
        /// </summary>
        private void btnReiniciar_Click(object sender, EventArgs e)
        {
            if (grid.SelectedRows.Count != 1)
                return;
            Mensaje m = grid.SelectedRows[0].DataBoundItem as Mensaje;
            int uiddesde = -1;
            string sufijoTransformarUID = null;

            // The prefixed form parses the digits after "UID" and before the first dash; the plain
            // form parses the whole UID.
            if (esUIDTransformar(m.UID, out sufijoTransformarUID) ? !int.TryParse(m.UID.Split('-')[0].Substring(3), out uiddesde) : !int.TryParse(m.UID, out uiddesde))
            {
                MessageBox.Show("Solo se pueden reiniciar IDs numéricos", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Only Distintos and Desconocido rows may serve as the starting point.
            if (m.iguales == Mensaje.EIgualdad.Iguales)
            {
                MessageBox.Show("El mensaje seleccionado no debe coincidir por asunto con el descargado en base de datos.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            int num = ContarUIDsReiniciar(cuenta.iCodOpe,cuenta.iLinea, uiddesde, sufijoTransformarUID);
            if (MessageBox.Show(string.Format("Se reiniciarán {0} UIDs. Asegúrate de tener copia de las bases de datos antes de continuar. ¿Quieres reiniciar los UIDs?", num),
                "Atención", MessageBoxButtons.OKCancel, MessageBoxIcon.Question)!=DialogResult.OK)
            {
                return;
            }

            // The accepted count and starting UID are logged before the update runs.
            LogManager.RecordMessage(string.Format("Se aceptan reiniciar {0} mensajes. Icodope: {1}, Ilinea: {2}, Msguidl: {3}", num, cuenta.iCodOpe, cuenta.iLinea, uiddesde), Modelo.Logs.LogManager.MessageType.SENTENCIA);
            

             num = ReiniciarUIDs(cuenta.iCodOpe,cuenta.iLinea, uiddesde, sufijoTransformarUID);
            MessageBox.Show(num + " UIDs modificados", "Éxito", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void btnReiniciarVisibles_Click(object sender, EventArgs e)
        {
            // Only loaded rows marked Distintos are renamed, by exact UID, regardless of numeric
            // order.
            var uids = cargados.Where(x=>x.iguales == Mensaje.EIgualdad.Distintos).Select(x=>x.UID).ToList();
            if (cargados.Count == 0)
            {
                MessageBox.Show("No existe ningún mensaje con conflicto (aspa roja) para reiniciar", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (MessageBox.Show(string.Format("Se reiniciarán {0} UIDs. Asegúrate de tener copia de las bases de datos antes de continuar. ¿Quieres reiniciar los UIDs?", uids.Count),
                "Atención", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }

            int num = ReiniciarUIDs(cuenta.iCodOpe,cuenta.iLinea, uids);
            MessageBox.Show(num + " UIDs modificados", "Éxito", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        #region Diseñador

        /// <summary>
        /// Designer-owned container, released in Dispose along with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Controles.IxraLix.DaltaVia_WinForms btnSalir;
        private Controles.IxraLix.GarraNix grid;
        private Controles.IxraLix.DaltaVia_WinForms btnCargarMensajes;
        private System.Windows.Forms.Label lblCargados;
        private Controles.IxraLix.DaltaVia_WinForms btnReiniciar;
        private System.Windows.Forms.Label lblMensajesUIDMayor;
        private Controles.IxraLix.DaltaVia_WinForms btnReiniciarVisibles;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: both reset buttons start disabled and lblMensajesUIDMayor hidden until
        /// CargarCorreos changes them, and btnSalir doubles as the form's CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle estiloFilasAlternas = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle estiloCabeceras = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle estiloFilas = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnSalir = new Controles.IxraLix.DaltaVia_WinForms();
            this.grid = new Controles.IxraLix.GarraNix();
            this.btnCargarMensajes = new Controles.IxraLix.DaltaVia_WinForms();
            this.lblCargados = new System.Windows.Forms.Label();
            this.btnReiniciar = new Controles.IxraLix.DaltaVia_WinForms();
            this.lblMensajesUIDMayor = new System.Windows.Forms.Label();
            this.btnReiniciarVisibles = new Controles.IxraLix.DaltaVia_WinForms();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.SuspendLayout();
            // 
            // btnSalir
            // 
            this.btnSalir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSalir.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnSalir.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnSalir.FlatAppearance.BorderSize = 0;
            this.btnSalir.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnSalir.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnSalir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSalir.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSalir.ForeColor = System.Drawing.Color.White;
            this.btnSalir.Location = new System.Drawing.Point(635, 413);
            this.btnSalir.Margin = new System.Windows.Forms.Padding(2);
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new System.Drawing.Size(90, 40);
            this.btnSalir.TabIndex = 2;
            this.btnSalir.Text = "Salir";
            this.btnSalir.UseVisualStyleBackColor = false;
            this.btnSalir.Click += new System.EventHandler(this.btnSalir_Click);
            // 
            // grid
            // 
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.grid.AllowUserToOrderColumns = true;
            this.grid.AllowUserToResizeRows = false;
            estiloFilasAlternas.BackColor = System.Drawing.Color.WhiteSmoke;
            estiloFilasAlternas.ForeColor = System.Drawing.SystemColors.ControlText;
            estiloFilasAlternas.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            estiloFilasAlternas.SelectionForeColor = System.Drawing.Color.Black;
            this.grid.AlternatingRowsDefaultCellStyle = estiloFilasAlternas;
            this.grid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grid.AutoAdjustColumnsWidthToGridWidth = false;
            this.grid.BackgroundColor = System.Drawing.Color.White;
            this.grid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.grid.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.grid.ClaveRegistro = "devenv\\Form\\garraNix1";
            this.grid.Columnas = null;
            this.grid.ColumnasPersonalizables = Controles.IxraLix.GarraNix.ePersonalizacionColumnas.Ninguna;
            estiloCabeceras.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            estiloCabeceras.BackColor = System.Drawing.SystemColors.Control;
            estiloCabeceras.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            estiloCabeceras.ForeColor = System.Drawing.SystemColors.WindowText;
            estiloCabeceras.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            estiloCabeceras.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            estiloCabeceras.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grid.ColumnHeadersDefaultCellStyle = estiloCabeceras;
            this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grid.Location = new System.Drawing.Point(10, 11);
            this.grid.Margin = new System.Windows.Forms.Padding(2);
            this.grid.MultiSelect = false;
            this.grid.Name = "grid";
            this.grid.NombreColumnaPrincipal = "";
            this.grid.ReadOnly = true;
            this.grid.RowHeadersVisible = false;
            estiloFilas.BackColor = System.Drawing.Color.White;
            estiloFilas.ForeColor = System.Drawing.SystemColors.ControlText;
            estiloFilas.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            estiloFilas.SelectionForeColor = System.Drawing.Color.Black;
            this.grid.RowsDefaultCellStyle = estiloFilas;
            this.grid.RowTemplate.Height = 24;
            this.grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grid.Size = new System.Drawing.Size(715, 392);
            this.grid.StandardTab = true;
            this.grid.TabIndex = 3;
            // 
            // btnCargarMensajes
            // 
            this.btnCargarMensajes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCargarMensajes.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnCargarMensajes.FlatAppearance.BorderSize = 0;
            this.btnCargarMensajes.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnCargarMensajes.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnCargarMensajes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCargarMensajes.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCargarMensajes.ForeColor = System.Drawing.Color.White;
            this.btnCargarMensajes.Location = new System.Drawing.Point(10, 413);
            this.btnCargarMensajes.Margin = new System.Windows.Forms.Padding(2);
            this.btnCargarMensajes.Name = "btnCargarMensajes";
            this.btnCargarMensajes.Size = new System.Drawing.Size(90, 40);
            this.btnCargarMensajes.TabIndex = 0;
            this.btnCargarMensajes.Text = "Cargar 100 siguientes";
            this.btnCargarMensajes.UseVisualStyleBackColor = false;
            this.btnCargarMensajes.Click += new System.EventHandler(this.btnCargarMensajes_Click);
            // 
            // lblCargados
            // 
            this.lblCargados.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblCargados.AutoSize = true;
            this.lblCargados.Location = new System.Drawing.Point(302, 416);
            this.lblCargados.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblCargados.Name = "lblCargados";
            this.lblCargados.Size = new System.Drawing.Size(107, 13);
            this.lblCargados.TabIndex = 3;
            this.lblCargados.Text = "0 mensajes cargados";
            // 
            // btnReiniciar
            // 
            this.btnReiniciar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnReiniciar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnReiniciar.Enabled = false;
            this.btnReiniciar.FlatAppearance.BorderSize = 0;
            this.btnReiniciar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnReiniciar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnReiniciar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReiniciar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnReiniciar.ForeColor = System.Drawing.Color.White;
            this.btnReiniciar.Location = new System.Drawing.Point(104, 413);
            this.btnReiniciar.Margin = new System.Windows.Forms.Padding(2);
            this.btnReiniciar.Name = "btnReiniciar";
            this.btnReiniciar.Size = new System.Drawing.Size(90, 40);
            this.btnReiniciar.TabIndex = 1;
            this.btnReiniciar.Text = "Reiniciar desde seleccionado";
            this.btnReiniciar.UseVisualStyleBackColor = false;
            this.btnReiniciar.Click += new System.EventHandler(this.btnReiniciar_Click);
            // 
            // lblMensajesUIDMayor
            // 
            this.lblMensajesUIDMayor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblMensajesUIDMayor.AutoSize = true;
            this.lblMensajesUIDMayor.Location = new System.Drawing.Point(302, 435);
            this.lblMensajesUIDMayor.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblMensajesUIDMayor.Name = "lblMensajesUIDMayor";
            this.lblMensajesUIDMayor.Size = new System.Drawing.Size(59, 13);
            this.lblMensajesUIDMayor.TabIndex = 4;
            this.lblMensajesUIDMayor.Text = "<Mensaje>";
            this.lblMensajesUIDMayor.Visible = false;
            // 
            // btnReiniciarVisibles
            // 
            this.btnReiniciarVisibles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnReiniciarVisibles.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnReiniciarVisibles.Enabled = false;
            this.btnReiniciarVisibles.FlatAppearance.BorderSize = 0;
            this.btnReiniciarVisibles.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnReiniciarVisibles.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnReiniciarVisibles.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReiniciarVisibles.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnReiniciarVisibles.ForeColor = System.Drawing.Color.White;
            this.btnReiniciarVisibles.Location = new System.Drawing.Point(198, 413);
            this.btnReiniciarVisibles.Margin = new System.Windows.Forms.Padding(2);
            this.btnReiniciarVisibles.Name = "btnReiniciarVisibles";
            this.btnReiniciarVisibles.Size = new System.Drawing.Size(89, 40);
            this.btnReiniciarVisibles.TabIndex = 5;
            this.btnReiniciarVisibles.Text = "Reiniciar aspas rojas visibles";
            this.btnReiniciarVisibles.UseVisualStyleBackColor = false;
            this.btnReiniciarVisibles.Click += new System.EventHandler(this.btnReiniciarVisibles_Click);
            // 
            // frmReiniciarMsguidl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnSalir;
            this.ClientSize = new System.Drawing.Size(734, 461);
            this.Controls.Add(this.lblMensajesUIDMayor);
            this.Controls.Add(this.btnReiniciar);
            this.Controls.Add(this.lblCargados);
            this.Controls.Add(this.btnCargarMensajes);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.btnSalir);
            this.Controls.Add(this.btnReiniciarVisibles);
            this.Estilo = Controles.IxraLix.LorreVik.EEstilo.Dialogo;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "frmReiniciarMsguidl";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Reiniciar IDs de cuenta";
            this.Load += new System.EventHandler(this.frmReiniciarMsguidl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
