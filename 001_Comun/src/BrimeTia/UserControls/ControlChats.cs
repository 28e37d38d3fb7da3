/*
 * A WinForms user control that shows one chat conversation as a single-column DevExpress grid,
 * with a text box and a send button below it. CargarDatosConversacion must run first: it sets
 * DatosChat, builds and binds a DataTable of Mensaje objects, fills the header and records the
 * last message read. Sending adds the message on screen, saves it through ServicioBrimeTia and
 * then notifies each recipient over ChatConnection. Read-receipt events from that connection
 * rebuild the rows and their Leido flags through Invoke. Conexion is assigned only in Load at run
 * time.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Comun.Auxiliar;
using Comun.Expedientes;
using Comun.BrimeTia.Auxiliar;
using Modelo;
using Modelo.FenbeNor.Conexion;
using Modelo.FenbeNor.Entidades;
using Modelo.Entidades;
using Modelo.Entidades.Generic;
using Modelo.Logs;

namespace Comun.BrimeTia.UserControls
{
    using static Modelo.Factorias.Servicios;
    public class ControlChats : UserControl, IActuNotificable
    {
        private static readonly string Instancia = Comun.AppContext.AppContext.instancia;
        private static readonly Operador Operador = Comun.AppContext.AppContext.operador;

        private ChatConnection Conexion;

        private Controles.IxraLix.MNPanel panelTexto;
        private TextBox txtMensaje;
        private Controles.IxraLix.DaltaVia_WinForms btnEnviar;
        private Controles.IxraLix.MNPanel pnlInfoChat;
        private PictureBox pctImagenChat;
        private Controles.LabelMN lblNombreOperador;
        private Controles.LabelMN lblNombreUsaurios;
        private DevExpress.XtraGrid.GridControl gridMensajes;
        private DevExpress.XtraGrid.Views.Grid.GridView vistaMensajes;
        private DevExpress.XtraGrid.Columns.GridColumn textoMensaje;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit memoEditMensaje;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Reads through DatosChat, so any use before CargarDatosConversacion throws a
        /// NullReferenceException.
        /// </summary>
        private int IdConversacion => DatosChat.IdConversacion;

        /// <summary>
        /// Messages whose save threw, flagged MensajePendiente. In this control they are only ever
        /// added to, never resent.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        private List<Mensaje> ListaMensajesPendientes { get; set; } = new List<Mensaje>();

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DefaultValue(null)]
        public List<Mensaje> Mensajes { get; set; }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DefaultValue(null)]
        public ConversacionClient DatosChat { get; set; }

        public ControlChats()
        {
            InitializeComponent();
            // The 30-pixel side padding sits alongside the width minus 200 that
            // VistaMensajesOnCalcRowHeight uses to wrap text.
            vistaMensajes.UserCellPadding = new System.Windows.Forms.Padding(30, 5, 30, 5);

            vistaMensajes.CalcRowHeight += VistaMensajesOnCalcRowHeight;
        }

        public void CargarDatosConversacion(ConversacionClient chat)
        {
            // Mensajes takes the conversation's own list, not a copy, so EnviarMensaje's
            // Mensajes.Add also grows chat.Mensajes.
            Mensajes = chat.Mensajes;
            DatosChat = chat;

            // DatosChat must already be set here, because FillDataTable reads
            // DatosChat.ObtenerMensajesOrdenados.
            GetDatos();

            gridMensajes.DataSource = _table;
            vistaMensajes.MoveLast();

            CargarInfoChat();

            MarcarUltimoMensajeLeido();
        }

        private void CargarInfoChat()
        {
            pctImagenChat.BackgroundImage = DatosChat.ImagenConversacion;
            lblNombreOperador.Text = DatosChat.Nombre;
            // A group shows recipient names joined by a bare comma. A one-to-one chat leaves the
            // line empty.
            lblNombreUsaurios.Text = DatosChat.Grupo ? string.Join(",",DatosChat.Destinatarios.Select(item => item.NombreOperador)) : "";
        }

        private void EnviarMensaje()
        {
            // Blank or whitespace-only text sends nothing and leaves the box as it is.
            if (string.IsNullOrWhiteSpace(txtMensaje.Text))
                return;

            var msg = new ChatMensajes()
            {
                FechaEnvio = DateTime.Now,
                IdConversacion = IdConversacion,
                Remitente = Operador.CodOpe,
                Texto = txtMensaje.Text,
            };

            var msgClient = new Mensaje()
            {
                Fecha = msg.FechaEnvio,
                CodOpeRemitente = msg.Remitente,
                MensajePropio = true,
                TextoMensaje = msg.Texto
            };

            // The message goes into the list and the table before the save. If the save fails it
            // stays visible and the catch marks it pending rather than removing it.
            Mensajes.Add(msgClient);
            _table.Rows.Add(msgClient);
            try
            {
                DatosChat.UltimoMensaje = msg;
                gridMensajes.RefreshDataSource();

                ServicioBrimeTia.CrearChatmensajes(Instancia,msg);
                // IdMensaje is copied from msg.Id only after the save call, so the row gets
                // whatever Id the save left on msg.
                msgClient.IdMensaje = msg.Id;

                notificarAvisoActualizacion();

                vistaMensajes.MoveLast();

                // An exception thrown here, after the save, still lands in the catch and marks the
                // message pending.
                foreach (var destinatario in DatosChat.Destinatarios)
                {
                    Conexion.NotificarNuevoMensaje(destinatario.NombreOperador, destinatario.Codope, IdConversacion);
                }

            }
            catch (Exception e)
            {
                msgClient.MensajePendiente = true;
                ListaMensajesPendientes.Add(msgClient);

                LogManager.RecordError($"Error al guardar un mensaje {e}");
                MessageBoxHelper.ShowInfo("Error al guardar el mensaje");
            }
            finally
            {
                // The text box is cleared on success and on failure alike.
                txtMensaje.Text = "";
            }

        }

        private void MarcarUltimoMensajeLeido()
        {
            // Skips a conversation with Id 0 and one with no messages.
            if (IdConversacion == 0 || Mensajes.Count == 0)
                return;

            // Id of the latest message sent by someone else, or 0 when every message is the
            // operator's own.
            var ultimoMensajeLeidoAux = Mensajes.LastOrDefault(item => !item.MensajePropio)?.IdMensaje ?? 0;

            var fecha = DateTime.Now;

            // Id of the last message overall, the operator's own included.
            var ultimoMensajeLeido = Mensajes.Last().IdMensaje;

            // Example: stored IdUltimoMensaje 10 and IdUltimoMensajeLeido 8, with the list ending
            // in an own message 12 and the last incoming message 9. Since 12 > 10, the record is
            // updated with last-read 9 and last message 12. Then 12 > 8, so recipients are told
            // 12.
            if (ultimoMensajeLeido>(DatosChat.IdUltimoMensaje ?? 0) || 
                ultimoMensajeLeidoAux>(DatosChat.IdUltimoMensajeLeido ?? 0))
            {
                ChatUsuariosConversacion datosNuevos = DatosChat.DatosConversacionUsuario;
                datosNuevos.IdUltimoMensajeLeido = ultimoMensajeLeidoAux;
                datosNuevos.FechaUltimoMensajeLeido = fecha;
                datosNuevos.IdUltimoMensaje = ultimoMensajeLeido;

                ServicioBrimeTia.ActualizarChatusuariosconversacion(Instancia,datosNuevos);

                if (ultimoMensajeLeido>(DatosChat.IdUltimoMensajeLeido ?? 0))
                {
                    foreach (var destinatario in DatosChat.Destinatarios)
                    {
                        Conexion.NotificarMensajeLeido(destinatario.NombreOperador, destinatario.Codope, IdConversacion,ultimoMensajeLeido);
                    }
                }
            }
        }

        #region  list data
        /// <summary>
        /// One column named "Mensajes" holding whole Mensaje objects, which textoMensaje binds to
        /// through its FieldName. It stays null until GetDatos runs.
        /// </summary>
        private DataTable _table;

        #endregion

        #region  chartControlMensaje
        private Comun.BrimeTia.Auxiliar.ControlMensajeChat _mensajeChatControlMensaje;

        private void ControlChats_Load(object sender, EventArgs e)
        {
            pnlInfoChat.BackColor = System.Drawing.Color.White;
            pctImagenChat.BackColor = System.Drawing.Color.White;

            vistaMensajes.Appearance.FocusedRow.BackColor = System.Drawing.Color.White;
            vistaMensajes.Appearance.SelectedRow.BackColor = System.Drawing.Color.White;

            // Makes the send button take the panel colour, both at rest and on hover.
            btnEnviar.FlatAppearance.MouseOverBackColor = btnEnviar.BackColor = panelTexto.BackColor;

            // Runs before the design-mode check, so the embedded message editor also appears in
            // the designer. Only the connection is limited to run time.
            CreateChartEdit(textoMensaje, _mensajeChatControlMensaje);

            if (Disenho.IsInDesignMode()) return;

            InicializarConexionChat();
        }
        #endregion

        private void btnEnviar_Click(object sender, EventArgs e)
        {
            EnviarMensaje();
        }

        private void VistaMensajesOnCalcRowHeight(object sender, DevExpress.XtraGrid.Views.Grid.RowHeightEventArgs e)
        {
            var view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            if (view == null) return;

            if (e.RowHandle >= 0)
            {
                // The cell value is the Mensaje itself. The height allows for a sender name only
                // on incoming group messages, and the text wraps at the grid width minus 200.
                var msg = view.GetRowCellValue(e.RowHandle, textoMensaje) as Mensaje;
                if (msg != null)
                    e.RowHeight = ControlMensajeChat.CalcularAltoTexto(msg.TextoMensaje, !msg.MensajePropio && msg.Grupo,gridMensajes.Width-200);
            }
        }
        #region ConexionChat

        private void InicializarConexionChat()
        {
            Conexion = ChatConnection.Instance(Instancia,AppContext.AppContext.numEmpresa,Operador);
            // Dispose detaches this handler.
            Conexion.MensajeLeido += ConexionOnMensajeLeido;
        }
        private void ConexionOnMensajeLeido(object sender, EventNotificarMensajeLeido e)
        {
            int idConv, idMensaje;
            // Both ids arrive as strings, and an event is dropped if either one fails to parse.
            if (!int.TryParse(e.IdConversacion, out idConv) || !int.TryParse(e.IdUltimoMensaje,out idMensaje))
                return;

            // Events for other conversations are ignored.
            if (idConv != IdConversacion)
                return;

            if (DatosChat.Grupo)
            {
                // A group reloads the whole conversation. A one-to-one chat fetches the read
                // message and flags each message read when its Id is at most IdUltimoMensajeLeido;
                // with 15, messages 14 and 15 are read and 16 is not.
                DatosChat.ObtenerDatosConversacion(Instancia);
            }
            else
            {
                DatosChat.UltimoMensajeLeido = ServicioBrimeTia.BuscarChatmensajes(Instancia,idMensaje);
                DatosChat.Mensajes.ForEach(item => item.Leido = item.IdMensaje <= (DatosChat.IdUltimoMensajeLeido ?? 0));
            }

            Mensajes = DatosChat.Mensajes;

            // Invoke runs the rebuild on the control's thread and waits for it. BeginDataUpdate
            // and EndDataUpdate group the clear, the refill and the flagging into one grid
            // refresh.
            this.Invoke((Action)(() =>
                {
                    vistaMensajes.BeginDataUpdate();
                    RefrescarDatos();
                    foreach (DataRow row in _table.Rows)
                    {
                        ((Mensaje) row[0]).Leido = ((Mensaje) row[0]).IdMensaje <= (DatosChat.IdUltimoMensajeLeido ?? 0);
                    }
                    vistaMensajes.EndDataUpdate();
                }
            ));
        }

        #endregion

        #region IActuNotificable

        public void establecerNotificador(ActuNotificador notificador)
        {
            _notificador = notificador;
        }
        public void recibirAvisoActualizacion(string tipoActualizacion)
        {
            // Every update type, whatever its text, just repaints the grid from the current table.
            gridMensajes.RefreshDataSource();
        }
        public void notificarAvisoActualizacion()
        {
            // Tags the notice "chat", and does nothing when no notifier has been set.
            _notificador?.notificarAvisoActualizacion(this, "chat");
        }
        public bool Initialized()
        {
            return true;
        }

        private ActuNotificador _notificador = null;

        #endregion

        #region Functions

        private static void CreateChartEdit(DevExpress.XtraGrid.Columns.GridColumn column, Comun.BrimeTia.Auxiliar.ControlMensajeChat chartControlMensaje)
        {
            // Returns early if the column already has an editor, so a second Load adds no second
            // repository item.
            if (column.ColumnEdit != null)
                return;
            // Each cell is drawn by an EmbeddedControlMensajeChat wrapping the single
            // ControlMensajeChat created in InitializeComponent.
            var edit = new DevExpress.XtraEditors.CustomEditor.RepositoryItemAnyControl { Control = new Comun.BrimeTia.Auxiliar.EmbeddedControlMensajeChat(chartControlMensaje) };
            column.View.GridControl.RepositoryItems.Add(edit);
            ((DevExpress.XtraGrid.Views.Grid.GridView)column.View).OptionsSelection.EnableAppearanceHideSelection = false;
            column.OptionsColumn.AllowEdit = true;
            column.OptionsFilter.AllowFilter = false;
            column.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            column.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            column.ColumnEdit = edit;
        }

        #endregion

        #region Get Datos
        /// <summary>
        /// Builds a new table. Callers must assign it as DataSource, as CargarDatosConversacion
        /// does.
        /// </summary>
        private void GetDatos()
        {
            var table = new DataTable();
            table.Columns.Add("Mensajes", typeof(object));

            FillDataTable(table);

            _table = table;
        }

        private void RefrescarDatos()
        {
            // Clears and refills the table already bound, so the grid's DataSource does not need
            // to be set again.
            _table.Clear();

            FillDataTable(_table);
        }

        internal void FillDataTable(DataTable dt)
        {
            // One row per message, in the order ObtenerMensajesOrdenados returns them.
            List<Mensaje> listaMensajes = DatosChat.ObtenerMensajesOrdenados();

            foreach (var mensaje in listaMensajes)
            {
                dt.Rows.Add(mensaje);
            }
        }
        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            // Conexion is null when Load never ran or ran in design mode, so the unsubscribe is
            // guarded.
            if (disposing && Conexion != null)
            {
                Conexion.MensajeLeido -= ConexionOnMensajeLeido;
            }
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            panelTexto = new Controles.IxraLix.MNPanel();
            txtMensaje = new TextBox();
            btnEnviar = new Controles.IxraLix.DaltaVia_WinForms();
            pnlInfoChat = new Controles.IxraLix.MNPanel();
            lblNombreUsaurios = new Controles.LabelMN();
            lblNombreOperador = new Controles.LabelMN();
            pctImagenChat = new PictureBox();
            gridMensajes = new DevExpress.XtraGrid.GridControl();
            vistaMensajes = new DevExpress.XtraGrid.Views.Grid.GridView();
            textoMensaje = new DevExpress.XtraGrid.Columns.GridColumn();
            memoEditMensaje = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            _mensajeChatControlMensaje = new Comun.BrimeTia.Auxiliar.ControlMensajeChat();
            panelTexto.SuspendLayout();
            pnlInfoChat.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pctImagenChat).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridMensajes).BeginInit();
            ((System.ComponentModel.ISupportInitialize)vistaMensajes).BeginInit();
            ((System.ComponentModel.ISupportInitialize)memoEditMensaje).BeginInit();
            SuspendLayout();
            // 
            // panelTexto
            // 
            panelTexto.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            panelTexto.BorderColor = System.Drawing.Color.Empty;
            panelTexto.Controls.Add(txtMensaje);
            panelTexto.Controls.Add(btnEnviar);
            panelTexto.Dock = DockStyle.Bottom;
            panelTexto.Location = new System.Drawing.Point(0, 232);
            panelTexto.Name = "panelTexto";
            panelTexto.Size = new System.Drawing.Size(570, 63);
            panelTexto.TabIndex = 3;
            // 
            // txtMensaje
            // 
            txtMensaje.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            txtMensaje.Location = new System.Drawing.Point(5, 11);
            txtMensaje.Multiline = true;
            txtMensaje.Name = "txtMensaje";
            txtMensaje.Size = new System.Drawing.Size(519, 38);
            txtMensaje.TabIndex = 0;
            // 
            // btnEnviar
            // 
            btnEnviar.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            btnEnviar.BackColor = System.Drawing.Color.White;
            btnEnviar.BackgroundImage = Comun.Properties.Resources.ChatEnviar;
            btnEnviar.BackgroundImageLayout = ImageLayout.Center;
            btnEnviar.Estilo = Controles.IxraLix.DaltaVia_WinForms.EEstilo.Personalizado;
            btnEnviar.FlatAppearance.BorderSize = 0;
            btnEnviar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            btnEnviar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            btnEnviar.FlatStyle = FlatStyle.Flat;
            btnEnviar.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            btnEnviar.ForeColor = System.Drawing.Color.White;
            btnEnviar.Location = new System.Drawing.Point(530, 11);
            btnEnviar.Name = "btnEnviar";
            btnEnviar.Size = new System.Drawing.Size(35, 38);
            btnEnviar.TabIndex = 1;
            btnEnviar.UseVisualStyleBackColor = false;
            btnEnviar.Click += btnEnviar_Click;
            // 
            // pnlInfoChat
            // 
            pnlInfoChat.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            pnlInfoChat.BorderColor = System.Drawing.Color.Empty;
            pnlInfoChat.Controls.Add(lblNombreUsaurios);
            pnlInfoChat.Controls.Add(lblNombreOperador);
            pnlInfoChat.Controls.Add(pctImagenChat);
            pnlInfoChat.Dock = DockStyle.Top;
            pnlInfoChat.Location = new System.Drawing.Point(0, 0);
            pnlInfoChat.Name = "pnlInfoChat";
            pnlInfoChat.Size = new System.Drawing.Size(570, 60);
            pnlInfoChat.TabIndex = 4;
            // 
            // lblNombreUsaurios
            // 
            lblNombreUsaurios.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblNombreUsaurios.AutoEllipsis = true;
            lblNombreUsaurios.campoTipoFicherocli = null;
            lblNombreUsaurios.Estilo = Controles.LabelMN.EEstiloLabel.Personalizado;
            lblNombreUsaurios.Font = new System.Drawing.Font("Arial", 8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblNombreUsaurios.ForeColor = System.Drawing.Color.FromArgb(132, 132, 132);
            lblNombreUsaurios.LlaveEtiexcel = null;
            lblNombreUsaurios.LlaveIni = null;
            lblNombreUsaurios.Location = new System.Drawing.Point(61, 36);
            lblNombreUsaurios.Name = "lblNombreUsaurios";
            lblNombreUsaurios.SeccionIni = null;
            lblNombreUsaurios.Size = new System.Drawing.Size(497, 14);
            lblNombreUsaurios.TabIndex = 2;
            lblNombreUsaurios.TablaEtiexcel = null;
            // 
            // lblNombreOperador
            // 
            lblNombreOperador.AutoSize = true;
            lblNombreOperador.campoTipoFicherocli = null;
            lblNombreOperador.Estilo = Controles.LabelMN.EEstiloLabel.Personalizado;
            lblNombreOperador.Font = new System.Drawing.Font("Arial", 12f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lblNombreOperador.ForeColor = System.Drawing.Color.Black;
            lblNombreOperador.LlaveEtiexcel = null;
            lblNombreOperador.LlaveIni = null;
            lblNombreOperador.Location = new System.Drawing.Point(61, 11);
            lblNombreOperador.Name = "lblNombreOperador";
            lblNombreOperador.SeccionIni = null;
            lblNombreOperador.Size = new System.Drawing.Size(0, 19);
            lblNombreOperador.TabIndex = 1;
            lblNombreOperador.TablaEtiexcel = null;
            // 
            // pctImagenChat
            // 
            pctImagenChat.BackgroundImageLayout = ImageLayout.Stretch;
            pctImagenChat.Location = new System.Drawing.Point(5, 4);
            pctImagenChat.Name = "pctImagenChat";
            pctImagenChat.Size = new System.Drawing.Size(50, 50);
            pctImagenChat.TabIndex = 0;
            pctImagenChat.TabStop = false;
            // 
            // gridMensajes
            // 
            gridMensajes.Dock = DockStyle.Fill;
            gridMensajes.Location = new System.Drawing.Point(0, 60);
            gridMensajes.MainView = vistaMensajes;
            gridMensajes.Name = "gridMensajes";
            gridMensajes.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { memoEditMensaje });
            gridMensajes.Size = new System.Drawing.Size(570, 172);
            gridMensajes.TabIndex = 6;
            gridMensajes.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { vistaMensajes });
            // 
            // vistaMensajes
            // 
            vistaMensajes.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            vistaMensajes.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { textoMensaje });
            vistaMensajes.DetailHeight = 284;
            vistaMensajes.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
            vistaMensajes.GridControl = gridMensajes;
            vistaMensajes.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
            vistaMensajes.Name = "vistaMensajes";
            vistaMensajes.OptionsClipboard.AllowCopy = DevExpress.Utils.DefaultBoolean.True;
            vistaMensajes.OptionsClipboard.ClipboardMode = DevExpress.Export.ClipboardMode.Formatted;
            vistaMensajes.OptionsView.ShowColumnHeaders = false;
            vistaMensajes.OptionsView.ShowDetailButtons = false;
            vistaMensajes.OptionsView.ShowGroupExpandCollapseButtons = false;
            vistaMensajes.OptionsView.ShowGroupPanel = false;
            vistaMensajes.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            vistaMensajes.OptionsView.ShowIndicator = false;
            vistaMensajes.OptionsView.ShowPreviewRowLines = DevExpress.Utils.DefaultBoolean.False;
            vistaMensajes.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            // 
            // textoMensaje
            // 
            textoMensaje.AppearanceCell.Font = new System.Drawing.Font("Arial", 10f);
            textoMensaje.AppearanceCell.Options.UseFont = true;
            textoMensaje.Caption = "textoMensaje";
            textoMensaje.FieldName = "Mensajes";
            textoMensaje.MinWidth = 100;
            textoMensaje.Name = "textoMensaje";
            textoMensaje.OptionsColumn.ReadOnly = true;
            textoMensaje.Visible = true;
            textoMensaje.VisibleIndex = 0;
            textoMensaje.Width = 100;
            // 
            // memoEditMensaje
            // 
            memoEditMensaje.Name = "memoEditMensaje";
            // 
            // _mensajeChatControlMensaje
            // 
            _mensajeChatControlMensaje.AutoSize = true;
            _mensajeChatControlMensaje.BackColor = System.Drawing.Color.White;
            _mensajeChatControlMensaje.Datasource = null;
            _mensajeChatControlMensaje.Location = new System.Drawing.Point(182, 194);
            _mensajeChatControlMensaje.MinimumSize = new System.Drawing.Size(200, 0);
            _mensajeChatControlMensaje.Name = "_mensajeChatControlMensaje";
            _mensajeChatControlMensaje.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            _mensajeChatControlMensaje.Size = new System.Drawing.Size(200, 0);
            _mensajeChatControlMensaje.TabIndex = 7;
            // 
            // ControlChats
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(_mensajeChatControlMensaje);
            Controls.Add(gridMensajes);
            Controls.Add(pnlInfoChat);
            Controls.Add(panelTexto);
            Name = "ControlChats";
            Size = new System.Drawing.Size(570, 295);
            Load += ControlChats_Load;
            panelTexto.ResumeLayout(false);
            panelTexto.PerformLayout();
            pnlInfoChat.ResumeLayout(false);
            pnlInfoChat.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pctImagenChat).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridMensajes).EndInit();
            ((System.ComponentModel.ISupportInitialize)vistaMensajes).EndInit();
            ((System.ComponentModel.ISupportInitialize)memoEditMensaje).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
