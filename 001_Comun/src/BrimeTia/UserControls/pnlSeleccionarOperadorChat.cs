/*
 * Lets the user pick a chat operator or build a group chat, moving through three views held in
 * Vista. CargarDatos loads the operators once into ListadoOperadores, which feeds a DevExpress
 * tile grid. In the first view it also adds a synthetic entry with Codope -1 that opens the group
 * flow. In group mode, clicking a tile moves that operator from the list into
 * UsuariosGrupoSeleccionados and shows a small panel for it. The back and continue buttons change
 * Vista and set _forzarReinicio first, which decides whether the selection survives the change. A
 * chosen operator or a newly created group is reported through OnSeleccionarOperador, and going
 * back from the first view raises CerrarVentana.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Comun.AppContext;
using Comun.Auxiliar;
using Comun.BrimeTia.Auxiliar;
using Comun.BrimeTia.ControlesChat;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Tile;
using Modelo.FenbeNor.Entidades;
using Modelo.Entidades;

namespace Comun.BrimeTia.UserControls
{
    using static Modelo.Factorias.Servicios;
    public class pnlSeleccionarOperadorChat : UserControl
    {
        #region Constructores y variables

        /// <summary>
        /// Synthetic "Nuevo Grupo" entry built by CargarDatos when not in group mode;
        /// ReiniciarVista later adds it back or removes it depending on SeleccionarGrupo.
        /// </summary>
        private OperadorChat _operadorGrupo;
        /// <summary>
        /// Set after the first CargarDatos, so later calls only replay the arrival animation
        /// instead of querying again and adding the operators a second time.
        /// </summary>
        private bool _inicializado;
        private string _textoEtiqueta = "Nuevo Chat";
        private TipoVista _vista = TipoVista.NuevoChat;

        public static string Instancia => AppContext.AppContext.instancia;
        public static int NumEmpresa => AppContext.AppContext.numEmpresa;
        public static Operador Operador => AppContext.AppContext.operador;
        public OperadorChat OperadorSeleccionado { get; set; }
        /// <summary>
        /// Gives 0 when nothing is selected and -1 for the synthetic group entry.
        /// </summary>
        public int CodOpeSeleccionado => OperadorSeleccionado?.Codope ?? 0;
        /// <summary>
        /// Grid data source. An operator chosen for a group is removed from here and added back
        /// when unselected, so it shows either as a tile or as a participant panel.
        /// </summary>
        public List<OperadorChat> ListadoOperadores = new List<OperadorChat>();
        /// <summary>
        /// When false, ReiniciarVista keeps the current participants. This is how going from
        /// NombreGrupo back to NuevoGrupo keeps them.
        /// </summary>
        private bool _forzarReinicio = true;

        /// <summary>
        /// Maps each chosen participant to its panel in pnlUsuarios, so removal can find and
        /// dispose the right panel.
        /// </summary>
        public Dictionary<OperadorChat, pnlNuevoUsuarioGrupo> UsuariosGrupoSeleccionados =
            new Dictionary<OperadorChat, pnlNuevoUsuarioGrupo>();

        /// <summary>
        /// True only after switching to NuevoGrupo; it makes tile clicks add participants instead
        /// of opening a chat.
        /// </summary>
        [DefaultValue(false)] private bool SeleccionarGrupo { get; set; }

        /// <summary>
        /// Setting it also updates lblInfo, so the header always matches the view.
        /// </summary>
        private string TextoEtiqueta
        {
            get { return _textoEtiqueta; }
            set
            {
                _textoEtiqueta = value;
                lblInfo.Text = _textoEtiqueta;
            }
        }

        [DefaultValue(TipoVista.NuevoChat)]
        public TipoVista Vista
        {
            get { return _vista; }
            // Assigning the current value does nothing, so AplicarTipoVista and its reset run only
            // on a real change.
            set
            {
                if (_vista == value) return;
                _vista = value;

                AplicarTipoVista();
            }
        }

        public pnlSeleccionarOperadorChat()
        {
            InitializeComponent();
        }

        #endregion

        #region Delegados y eventos

        public event SeleccionarOperadorChatEventHandler OnSeleccionarOperador;

        /// <summary>
        /// Carries the code passed to OnSeleccionarOperador. When EsGrupo is true, CodOpe is the
        /// chat code returned by group creation rather than an operator code.
        /// </summary>
        public class SeleccionarOperadorChatEventArgs : EventArgs
        {
            public int CodOpe { get; set; }
            public bool EsGrupo { get; set; }

            public SeleccionarOperadorChatEventArgs(int codOpe, bool esGrupo)
            {
                CodOpe = codOpe;
                EsGrupo = esGrupo;
            }
        }

        public delegate void SeleccionarOperadorChatEventHandler(object sender,
            SeleccionarOperadorChatEventArgs e);

        public delegate void CerrarVentanaChatHandler(object sender, EventArgs e);

        public event CerrarVentanaChatHandler CerrarVentana;

        public enum TipoVista
        {
            NuevoChat,
            NuevoGrupo,
            NombreGrupo
        }

        #endregion

        #region Metodos privados

        /// <summary>
        /// Skips operators already chosen. It then moves the operator out of the grid list,
        /// refreshes the grid, returns focus to the first tile and updates the accept button.
        /// </summary>
        private void AgregarUsuarioAGrupo(OperadorChat usuario)
        {
            if (UsuariosGrupoSeleccionados.ContainsKey(usuario)) return;

            var panelUsuario = new pnlNuevoUsuarioGrupo
            {
                Usuario = usuario
            };

            panelUsuario.EliminadoUsuarioGrupo += PanelUsuarioOnEliminadoUsuarioGrupo;

            // Doubles the panel's height; a 30-pixel panel becomes 60.
            panelUsuario.Height += panelUsuario.Height;

            panelUsuario.BackColor = Color.FromArgb(232, 232, 232);

            pnlUsuarios.Controls.Add(panelUsuario);

            ListadoOperadores.Remove(usuario);
            UsuariosGrupoSeleccionados[usuario] = panelUsuario;
            gridChats.RefreshDataSource();
            viewChatFormat.MoveFirst();
            AplicarVisibilidadBotonAceptar();
        }

        /// <summary>
        /// Sets the flags and brings the right panel to front for the new view. The NombreGrupo
        /// case leaves SeleccionarGrupo as it was.
        /// </summary>
        private void AplicarTipoVista()
        {
            switch (Vista)
            {
                case TipoVista.NuevoChat:
                    SeleccionarGrupo = false;
                    TextoEtiqueta = @"Nuevo Chat";
                    gridChats.BringToFront();
                    pnlUsuarios.Visible = false;
                    pnlBoton.Visible = false;
                    break;
                case TipoVista.NuevoGrupo:
                    SeleccionarGrupo = true;
                    pnlUsuarios.Visible = true;
                    TextoEtiqueta = @"Añadir Participantes";
                    gridChats.BringToFront();
                    break;
                case TipoVista.NombreGrupo:
                    pnlUsuarios.Visible = false;
                    TextoEtiqueta = @"Nuevo Grupo";
                    pnlNombreNuevoGrupo.ReiniciarControl();
                    pnlNuevoGrupo.BringToFront();
                    break;
            }

            // Runs after SeleccionarGrupo is set, so the reset adds or removes the group entry to
            // match the new view.
            ReiniciarVista();
            AplicarVisibilidadBotonAceptar();
        }

        private void AplicarEstilo()
        {
        }

        /// <summary>
        /// Loads the data only on the first call. It must run before any tile can be clicked, since
        /// ListadoOperadores starts empty.
        /// </summary>
        public void CargarDatos()
        {
            if (_inicializado)
            {
                viewChatFormat.AnimateArrival = true;
                viewChatFormat.Invalidate();
            }
            else
            {
                var chats = ServicioOperador.obtenerOperadoresChat(Instancia, NumEmpresa);

                foreach (DataRow row in chats.Rows)
                {
                    var entidad = OperadorChat.FromDataRow(Instancia, NumEmpresa, row);
                    var img = entidad.ImagenConversacion;
                    ListadoOperadores.Add(entidad);
                }

                // The group entry is added only if the control is not already in group mode when
                // loading.
                if (SeleccionarGrupo == false)
                {
                    _operadorGrupo = new OperadorChat()
                    {
                        Codope = -1,
                        NombreOperador = "Nuevo Grupo",
                        ImagenConversacion = Properties.Resources.ChatNuevoGrupo,
                        InicialOperador = "<NUEVO GRUPO>"
                    };

                    ListadoOperadores.Add(_operadorGrupo);
                }

                gridChats.DataSource = ListadoOperadores;
                gridChats.RefreshDataSource();
                _inicializado = true;
            }
        }

        /// <summary>
        /// Scans the grid's child controls for its find panel. If several match, the last one wins;
        /// if none does, nothing changes.
        /// </summary>
        private void SetFindPanelBackColor()
        {
            FindControl fchat = null;

            foreach (Control item in gridChats.Controls)
                if (item.GetType() == typeof(FindControl))
                    fchat = item as FindControl;

            if (fchat != null)
            {
                fchat.BackColor = Color.White;
            }
        }

        /// <summary>
        /// Reverses AgregarUsuarioAGrupo: returns the operator to the grid list, removes and
        /// disposes its panel, and forgets it. Operators not currently chosen are ignored.
        /// </summary>
        private void EliminarUsuarioDeGrupo(OperadorChat usuario)
        {
            if (UsuariosGrupoSeleccionados.ContainsKey(usuario) == false) return;
            var panelUsuario = UsuariosGrupoSeleccionados[usuario];

            pnlUsuarios.Height -= panelUsuario.Height;

            ListadoOperadores.Add(usuario);
            pnlUsuarios.Controls.Remove(panelUsuario);
            panelUsuario.Dispose();
            UsuariosGrupoSeleccionados.Remove(usuario);

            gridChats.RefreshDataSource();
            AplicarVisibilidadBotonAceptar();
        }

        /// <summary>
        /// Returns every chosen participant to the grid list, skipping any already there so none is
        /// duplicated. It then clears the participant panels and the selection. It returns at once
        /// when _forzarReinicio is false.
        /// </summary>
        private void ReiniciarVista()
        {
            if (_forzarReinicio == false) return;
            pnlUsuarios.Controls.Clear();

            foreach (OperadorChat usuario in UsuariosGrupoSeleccionados.Keys)
            {
                if (ListadoOperadores.Contains(usuario) == false) ListadoOperadores.Add(usuario);
            }

            if (SeleccionarGrupo == false)
            {
                if (ListadoOperadores.Contains(_operadorGrupo) == false) ListadoOperadores.Add(_operadorGrupo);
            }
            else
            {
                ListadoOperadores.Remove(_operadorGrupo);
            }

            UsuariosGrupoSeleccionados.Clear();
            gridChats.RefreshDataSource();
        }

        /// <summary>
        /// The accept button shows only in NuevoGrupo with at least one participant; every other
        /// view hides it.
        /// </summary>
        private void AplicarVisibilidadBotonAceptar()
        {
            switch (Vista)
            {
                case TipoVista.NuevoGrupo:
                    pnlBoton.Visible = UsuariosGrupoSeleccionados.Count > 0;
                    break;
                default:
                    pnlBoton.Visible = false;
                    break;
            }
        }

        /// <summary>
        /// Reads the name and recipients from the naming panel and creates the group with the
        /// current operator's code. It then reports the returned chat code with EsGrupo true.
        /// </summary>
        private void CrearNuevoGrupo()
        {
            var nombreGrupo = pnlNombreNuevoGrupo.NombreGrupo;
            var destinatarios = pnlNombreNuevoGrupo.Destinatarios;
            var codChat =
                ServicioBrimeTia.CrearNuevoChatGrupo(Instancia, ((OperadorLogin) Operador).CodOpe, nombreGrupo,
                    destinatarios);
            OnSeleccionarOperador?.Invoke(this, new SeleccionarOperadorChatEventArgs(codChat, true));
        }

        #endregion

        #region Metodos Publicos

        /// <summary>
        /// GetRow gives null for a handle with no OperadorChat row, which clears the selection.
        /// </summary>
        private void SeleccionarOperador(int rowHandle)
        {
            OperadorSeleccionado = viewChatFormat.GetRow(rowHandle) as OperadorChat;
        }

        #endregion

        #region Eventos

        private void pnlSeleccionarOperadorChat_Load(object sender, EventArgs e)
        {
            Disenho.UpdateColorTileView(viewChatFormat, true);
            AplicarEstilo();
        }

        private void gridChats_Load(object sender, EventArgs e)
        {
            SetFindPanelBackColor();
        }

        private void PanelUsuarioOnEliminadoUsuarioGrupo(object sender, EventEliminarUsuarioGrupo e)
        {
            EliminarUsuarioDeGrupo(e.Usuario);
        }

        #region Movimiento

        /// <summary>
        /// From NuevoChat it closes the window, from NuevoGrupo it returns to NuevoChat and drops
        /// the selection, and from NombreGrupo it returns to NuevoGrupo keeping the participants.
        /// </summary>
        private void btnAtras_Click(object sender, EventArgs e)
        {
            switch (Vista)
            {
                case TipoVista.NuevoChat:
                    _forzarReinicio = true;
                    CerrarVentana?.Invoke(this, e);
                    break;
                case TipoVista.NuevoGrupo:
                    _forzarReinicio = true;
                    Vista = TipoVista.NuevoChat;
                    break;
                case TipoVista.NombreGrupo:
                    _forzarReinicio = false;
                    Vista = TipoVista.NuevoGrupo;
                    break;
            }
        }

        /// <summary>
        /// Hands the chosen participants to the naming panel before switching views, and keeps the
        /// selection so going back still shows them.
        /// </summary>
        private void btnContinuar_Click(object sender, EventArgs e)
        {
            switch (Vista)
            {
                case TipoVista.NuevoGrupo:
                    pnlNombreNuevoGrupo.Destinatarios = UsuariosGrupoSeleccionados.Keys.ToList();
                    _forzarReinicio = false;
                    Vista = TipoVista.NombreGrupo;
                    break;
                case TipoVista.NombreGrupo:
                    break;
            }
        }

        /// <summary>
        /// After the group is created, the next view change clears the selection again.
        /// </summary>
        private void pnlNombreNuevoGrupo_AceptarGrupo(object sender, EventArgs e)
        {
            CrearNuevoGrupo();
            _forzarReinicio = true;
        }

        #endregion

        #endregion

        /// <summary>
        /// Only non-negative row handles update the selection, so a click on any other handle acts
        /// on the previous OperadorSeleccionado. In group mode the click adds a participant.
        /// Otherwise -1 opens the group flow and any other code is reported as a single chat.
        /// </summary>
        private void viewChatFormat_ItemClick(object sender, TileViewItemClickEventArgs e)
        {
            if (e.Item.RowHandle >= 0) SeleccionarOperador(e.Item.RowHandle);

            if (SeleccionarGrupo)
                AgregarUsuarioAGrupo(OperadorSeleccionado);
            else
            {
                if (CodOpeSeleccionado == -1)
                {
                    Vista = TipoVista.NuevoGrupo;
                }
                else
                    OnSeleccionarOperador?.Invoke(this, new SeleccionarOperadorChatEventArgs(CodOpeSeleccionado, false));
            }
        }
#pragma warning disable 1591
/// <summary>
/// Disposes the designer's component container when disposing managed resources, then lets the base
/// class finish.
/// </summary>
protected override void Dispose(bool disposing)
{
    if (disposing && (components != null))
    {
        components.Dispose();
    }
    base.Dispose(disposing);
}

#region Designer generated code

/// <summary>
/// Container for designer components; it is disposed in Dispose.
/// </summary>
private System.ComponentModel.IContainer components = null;

/// <summary>
/// Required method for Designer support - do not modify
/// the contents of this method with the code editor.
/// </summary>
private void InitializeComponent()
{
    DevExpress.XtraGrid.Views.Tile.ItemTemplate itemTemplate1 = new DevExpress.XtraGrid.Views.Tile.ItemTemplate();
    DevExpress.XtraEditors.TableLayout.TableColumnDefinition tableColumnDefinition3 = new DevExpress.XtraEditors.TableLayout.TableColumnDefinition();
    DevExpress.XtraEditors.TableLayout.TableColumnDefinition tableColumnDefinition4 = new DevExpress.XtraEditors.TableLayout.TableColumnDefinition();
    DevExpress.XtraGrid.Views.Tile.TileViewItemElement colfechaUltimoMEnsaje = new DevExpress.XtraGrid.Views.Tile.TileViewItemElement();
    DevExpress.XtraGrid.Views.Tile.TileViewItemElement colultimoMensaje = new DevExpress.XtraGrid.Views.Tile.TileViewItemElement();
    DevExpress.XtraGrid.Views.Tile.TileViewItemElement colNombreUsuario = new DevExpress.XtraGrid.Views.Tile.TileViewItemElement();
    DevExpress.XtraGrid.Views.Tile.TileViewItemElement colimagen = new DevExpress.XtraGrid.Views.Tile.TileViewItemElement();
    DevExpress.XtraEditors.TableLayout.TableRowDefinition tableRowDefinition3 = new DevExpress.XtraEditors.TableLayout.TableRowDefinition();
    DevExpress.XtraEditors.TableLayout.TableRowDefinition tableRowDefinition4 = new DevExpress.XtraEditors.TableLayout.TableRowDefinition();
    DevExpress.XtraEditors.TableLayout.TableRowDefinition tableRowDefinition5 = new DevExpress.XtraEditors.TableLayout.TableRowDefinition();
    DevExpress.XtraEditors.TableLayout.TableSpan tableSpan1 = new DevExpress.XtraEditors.TableLayout.TableSpan();
    DevExpress.XtraEditors.TableLayout.TableColumnDefinition tableColumnDefinition5 = new DevExpress.XtraEditors.TableLayout.TableColumnDefinition();
    DevExpress.XtraEditors.TableLayout.TableColumnDefinition tableColumnDefinition6 = new DevExpress.XtraEditors.TableLayout.TableColumnDefinition();
    DevExpress.XtraEditors.TableLayout.TableRowDefinition tableRowDefinition6 = new DevExpress.XtraEditors.TableLayout.TableRowDefinition();
    DevExpress.XtraEditors.TableLayout.TableSpan tableSpan2 = new DevExpress.XtraEditors.TableLayout.TableSpan();
    DevExpress.XtraEditors.TableLayout.TableSpan tableSpan3 = new DevExpress.XtraEditors.TableLayout.TableSpan();
    DevExpress.XtraGrid.Views.Tile.TileViewItemElement colNombreUsuarioTile = new DevExpress.XtraGrid.Views.Tile.TileViewItemElement();
    DevExpress.XtraGrid.Views.Tile.TileViewItemElement colImageTile = new DevExpress.XtraGrid.Views.Tile.TileViewItemElement();
    this.Nombre = new DevExpress.XtraGrid.Columns.TileViewColumn();
    this.ColImagen = new DevExpress.XtraGrid.Columns.TileViewColumn();
    this.InicialOperador = new DevExpress.XtraGrid.Columns.TileViewColumn();
    this.gridChats = new DevExpress.XtraGrid.GridControl();
    this.viewChatFormat = new DevExpress.XtraGrid.Views.Tile.TileView();
    this.pnlUsuarios = new System.Windows.Forms.FlowLayoutPanel();
    this.pnlInfo = new System.Windows.Forms.Panel();
    this.btnAtras = new System.Windows.Forms.PictureBox();
    this.lblInfo = new Controles.LabelMN();
    this.pnlBoton = new Controles.IxraLix.MNPanel();
    this.btnContinuar = new Controles.IxraLix.DaltaVia_WinForms();
    this.pnlDatos = new Controles.IxraLix.MNPanel();
    this.pnlNuevoGrupo = new Controles.IxraLix.MNPanel();
    this.pnlNombreNuevoGrupo = new pnlNombreNuevoGrupo();
    ((System.ComponentModel.ISupportInitialize)(this.gridChats)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.viewChatFormat)).BeginInit();
    this.pnlInfo.SuspendLayout();
    ((System.ComponentModel.ISupportInitialize)(this.btnAtras)).BeginInit();
    this.pnlBoton.SuspendLayout();
    this.pnlDatos.SuspendLayout();
    this.pnlNuevoGrupo.SuspendLayout();
    this.SuspendLayout();
    // 
    // Nombre
    // 
    this.Nombre.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
    this.Nombre.AppearanceCell.Options.UseFont = true;
    this.Nombre.Caption = "Nombre";
    this.Nombre.FieldName = "NombreOperador";
    this.Nombre.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Alphabetical;
    this.Nombre.Name = "Nombre";
    this.Nombre.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
    this.Nombre.Visible = true;
    this.Nombre.VisibleIndex = 0;
    // 
    // ColImagen
    // 
    this.ColImagen.Caption = "ColImagen";
    this.ColImagen.FieldName = "ImagenConversacion";
    this.ColImagen.Name = "ColImagen";
    this.ColImagen.Visible = true;
    this.ColImagen.VisibleIndex = 1;
    // 
    // InicialOperador
    // 
    this.InicialOperador.Caption = "InicialOperador";
    this.InicialOperador.FieldName = "InicialOperador";
    this.InicialOperador.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Alphabetical;
    this.InicialOperador.Name = "InicialOperador";
    this.InicialOperador.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
    this.InicialOperador.Visible = true;
    this.InicialOperador.VisibleIndex = 2;
    // 
    // gridChats
    // 
    this.gridChats.Dock = System.Windows.Forms.DockStyle.Fill;
    // 
    // 
    // 
    this.gridChats.EmbeddedNavigator.Appearance.BackColor = System.Drawing.Color.White;
    this.gridChats.EmbeddedNavigator.Appearance.Options.UseBackColor = true;
    this.gridChats.Location = new System.Drawing.Point(0, 0);
    this.gridChats.LookAndFeel.UseDefaultLookAndFeel = false;
    this.gridChats.MainView = this.viewChatFormat;
    this.gridChats.Name = "gridChats";
    this.gridChats.Size = new System.Drawing.Size(445, 114);
    this.gridChats.TabIndex = 0;
    this.gridChats.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewChatFormat});
    this.gridChats.Load += new System.EventHandler(this.gridChats_Load);
    // 
    // viewChatFormat
    // 
    this.viewChatFormat.Appearance.GroupText.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
    this.viewChatFormat.Appearance.GroupText.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(124)))), ((int)(((byte)(50)))));
    this.viewChatFormat.Appearance.GroupText.Options.UseFont = true;
    this.viewChatFormat.Appearance.GroupText.Options.UseForeColor = true;
    this.viewChatFormat.Appearance.ItemNormal.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
    this.viewChatFormat.Appearance.ItemNormal.Options.UseFont = true;
    this.viewChatFormat.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.Nombre,
            this.ColImagen,
            this.InicialOperador});
    this.viewChatFormat.ColumnSet.GroupColumn = this.InicialOperador;
    this.viewChatFormat.ContextButtonOptions.Indent = 6;
    this.viewChatFormat.ContextButtonOptions.TopPanelPadding = new System.Windows.Forms.Padding(5, 10, 20, 5);
    this.viewChatFormat.FocusBorderColor = System.Drawing.Color.Transparent;
    this.viewChatFormat.GridControl = this.gridChats;
    this.viewChatFormat.Name = "viewChatFormat";
    this.viewChatFormat.OptionsBehavior.AllowSmoothScrolling = true;
    this.viewChatFormat.OptionsFind.AlwaysVisible = true;
    this.viewChatFormat.OptionsFind.ShowClearButton = false;
    this.viewChatFormat.OptionsFind.ShowCloseButton = false;
    this.viewChatFormat.OptionsFind.ShowFindButton = false;
    this.viewChatFormat.OptionsTiles.AllowItemHover = true;
    this.viewChatFormat.OptionsTiles.AllowPressAnimation = false;
    this.viewChatFormat.OptionsTiles.GroupTextPadding = new System.Windows.Forms.Padding(11, 8, 12, 8);
    this.viewChatFormat.OptionsTiles.HighlightFocusedTileStyle = DevExpress.XtraGrid.Views.Tile.HighlightFocusedTileStyle.BorderAndScale;
    this.viewChatFormat.OptionsTiles.IndentBetweenGroups = 0;
    this.viewChatFormat.OptionsTiles.IndentBetweenItems = 0;
    this.viewChatFormat.OptionsTiles.ItemPadding = new System.Windows.Forms.Padding(0);
    this.viewChatFormat.OptionsTiles.ItemSize = new System.Drawing.Size(248, 50);
    this.viewChatFormat.OptionsTiles.LayoutMode = DevExpress.XtraGrid.Views.Tile.TileViewLayoutMode.FixedNumberOfColumns;
    this.viewChatFormat.OptionsTiles.Orientation = System.Windows.Forms.Orientation.Vertical;
    this.viewChatFormat.OptionsTiles.Padding = new System.Windows.Forms.Padding(0);
    this.viewChatFormat.OptionsTiles.RowCount = 0;
    this.viewChatFormat.OptionsTiles.ScrollMode = DevExpress.XtraEditors.TileControlScrollMode.ScrollBar;
    this.viewChatFormat.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.InicialOperador, DevExpress.Data.ColumnSortOrder.Ascending)});
    tableColumnDefinition3.Length.Type = DevExpress.XtraEditors.TableLayout.TableDefinitionLengthType.Pixel;
    tableColumnDefinition3.Length.Value = 28D;
    tableColumnDefinition4.Length.Value = 214D;
    itemTemplate1.Columns.Add(tableColumnDefinition3);
    itemTemplate1.Columns.Add(tableColumnDefinition4);
    colfechaUltimoMEnsaje.Appearance.Normal.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
    colfechaUltimoMEnsaje.Appearance.Normal.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(154)))), ((int)(((byte)(154)))));
    colfechaUltimoMEnsaje.Appearance.Normal.Options.UseFont = true;
    colfechaUltimoMEnsaje.Appearance.Normal.Options.UseForeColor = true;
    colfechaUltimoMEnsaje.Appearance.Normal.Options.UseTextOptions = true;
    colfechaUltimoMEnsaje.Appearance.Normal.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
    colfechaUltimoMEnsaje.ColumnIndex = 1;
    colfechaUltimoMEnsaje.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleCenter;
    colfechaUltimoMEnsaje.RowIndex = 2;
    colfechaUltimoMEnsaje.Text = "colFechaUltimoMensaje";
    colfechaUltimoMEnsaje.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleLeft;
    colultimoMensaje.Appearance.Normal.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
    colultimoMensaje.Appearance.Normal.Options.UseFont = true;
    colultimoMensaje.Appearance.Normal.Options.UseTextOptions = true;
    colultimoMensaje.Appearance.Normal.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
    colultimoMensaje.ColumnIndex = 1;
    colultimoMensaje.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleCenter;
    colultimoMensaje.RowIndex = 1;
    colultimoMensaje.Text = "colUltimoMensaje";
    colultimoMensaje.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleLeft;
    colNombreUsuario.Appearance.Normal.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
    colNombreUsuario.Appearance.Normal.Options.UseFont = true;
    colNombreUsuario.Appearance.Normal.Options.UseTextOptions = true;
    colNombreUsuario.Appearance.Normal.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
    colNombreUsuario.Column = this.Nombre;
    colNombreUsuario.ColumnIndex = 1;
    colNombreUsuario.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleCenter;
    colNombreUsuario.Text = "Nombre";
    colNombreUsuario.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleLeft;
    colimagen.Column = this.ColImagen;
    colimagen.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleCenter;
    colimagen.Name = "readElement";
    colimagen.RowIndex = 1;
    colimagen.StretchVertical = true;
    colimagen.Text = "ColImagen";
    colimagen.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleLeft;
    colimagen.TextVisible = false;
    colimagen.Width = 3;
    itemTemplate1.Elements.Add(colfechaUltimoMEnsaje);
    itemTemplate1.Elements.Add(colultimoMensaje);
    itemTemplate1.Elements.Add(colNombreUsuario);
    itemTemplate1.Elements.Add(colimagen);
    itemTemplate1.Name = "smallsize";
    itemTemplate1.Rows.Add(tableRowDefinition3);
    itemTemplate1.Rows.Add(tableRowDefinition4);
    itemTemplate1.Rows.Add(tableRowDefinition5);
    tableSpan1.RowSpan = 3;
    itemTemplate1.Spans.Add(tableSpan1);
    this.viewChatFormat.Templates.Add(itemTemplate1);
    tableColumnDefinition5.Length.Type = DevExpress.XtraEditors.TableLayout.TableDefinitionLengthType.Pixel;
    tableColumnDefinition5.Length.Value = 55D;
    tableColumnDefinition6.Length.Value = 193D;
    this.viewChatFormat.TileColumns.Add(tableColumnDefinition5);
    this.viewChatFormat.TileColumns.Add(tableColumnDefinition6);
    tableRowDefinition6.Length.Value = 15D;
    this.viewChatFormat.TileRows.Add(tableRowDefinition6);
    tableSpan2.ColumnIndex = 1;
    tableSpan2.ColumnSpan = 4;
    tableSpan3.RowSpan = 2;
    this.viewChatFormat.TileSpans.Add(tableSpan2);
    this.viewChatFormat.TileSpans.Add(tableSpan3);
    colNombreUsuarioTile.Column = this.Nombre;
    colNombreUsuarioTile.ColumnIndex = 1;
    colNombreUsuarioTile.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleCenter;
    colNombreUsuarioTile.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.ZoomInside;
    colNombreUsuarioTile.Text = "Nombre";
    colNombreUsuarioTile.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleLeft;
    colNombreUsuarioTile.TextLocation = new System.Drawing.Point(4, 0);
    colImageTile.Column = this.ColImagen;
    colImageTile.ImageOptions.ImageAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleCenter;
    colImageTile.ImageOptions.ImageScaleMode = DevExpress.XtraEditors.TileItemImageScaleMode.Stretch;
    colImageTile.ImageOptions.ImageSize = new System.Drawing.Size(45, 45);
    colImageTile.Text = "ColImagen";
    colImageTile.TextAlignment = DevExpress.XtraEditors.TileItemContentAlignment.MiddleCenter;
    this.viewChatFormat.TileTemplate.Add(colNombreUsuarioTile);
    this.viewChatFormat.TileTemplate.Add(colImageTile);
    this.viewChatFormat.ItemClick += new DevExpress.XtraGrid.Views.Tile.TileViewItemClickEventHandler(this.viewChatFormat_ItemClick);
    // 
    // pnlUsuarios
    // 
    this.pnlUsuarios.AutoScroll = true;
    this.pnlUsuarios.AutoScrollMinSize = new System.Drawing.Size(0, 90);
    this.pnlUsuarios.AutoSize = true;
    this.pnlUsuarios.BackColor = System.Drawing.Color.White;
    this.pnlUsuarios.Dock = System.Windows.Forms.DockStyle.Top;
    this.pnlUsuarios.Location = new System.Drawing.Point(0, 64);
    this.pnlUsuarios.MaximumSize = new System.Drawing.Size(0, 90);
    this.pnlUsuarios.Name = "pnlUsuarios";
    this.pnlUsuarios.Size = new System.Drawing.Size(445, 0);
    this.pnlUsuarios.TabIndex = 3;
    // 
    // pnlInfo
    // 
    this.pnlInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
    this.pnlInfo.Controls.Add(this.btnAtras);
    this.pnlInfo.Controls.Add(this.lblInfo);
    this.pnlInfo.Dock = System.Windows.Forms.DockStyle.Top;
    this.pnlInfo.Location = new System.Drawing.Point(0, 0);
    this.pnlInfo.Name = "pnlInfo";
    this.pnlInfo.Size = new System.Drawing.Size(445, 64);
    this.pnlInfo.TabIndex = 0;
    // 
    // btnAtras
    // 
    this.btnAtras.BackgroundImage = global::Comun.Properties.Resources.ChatVolver;
    this.btnAtras.Cursor = System.Windows.Forms.Cursors.Hand;
    this.btnAtras.Location = new System.Drawing.Point(13, 30);
    this.btnAtras.Margin = new System.Windows.Forms.Padding(6, 6, 0, 2);
    this.btnAtras.Name = "btnAtras";
    this.btnAtras.Size = new System.Drawing.Size(24, 24);
    this.btnAtras.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
    this.btnAtras.TabIndex = 8;
    this.btnAtras.TabStop = false;
    this.btnAtras.Click += new System.EventHandler(this.btnAtras_Click);
    // 
    // lblInfo
    // 
    this.lblInfo.AutoSize = true;
    this.lblInfo.campoTipoFicherocli = null;
    this.lblInfo.Estilo = Controles.LabelMN.EEstiloLabel.Grande;
    this.lblInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
    this.lblInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
    this.lblInfo.LlaveEtiexcel = null;
    this.lblInfo.LlaveIni = null;
    this.lblInfo.Location = new System.Drawing.Point(40, 30);
    this.lblInfo.Name = "lblInfo";
    this.lblInfo.SeccionIni = null;
    this.lblInfo.Size = new System.Drawing.Size(109, 24);
    this.lblInfo.TabIndex = 0;
    this.lblInfo.TablaEtiexcel = null;
    this.lblInfo.Text = "Nuevo Chat";
    // 
    // pnlBoton
    // 
    this.pnlBoton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
    this.pnlBoton.BorderColor = System.Drawing.Color.Empty;
    this.pnlBoton.Controls.Add(this.btnContinuar);
    this.pnlBoton.Dock = System.Windows.Forms.DockStyle.Bottom;
    this.pnlBoton.Location = new System.Drawing.Point(0, 178);
    this.pnlBoton.Name = "pnlBoton";
    this.pnlBoton.Size = new System.Drawing.Size(445, 50);
    this.pnlBoton.TabIndex = 2;
    this.pnlBoton.Visible = false;
    // 
    // btnContinuar
    // 
    this.btnContinuar.Anchor = System.Windows.Forms.AnchorStyles.Top;
    this.btnContinuar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
    this.btnContinuar.BackgroundImage = global::Comun.Properties.Resources.ChatAceptar;
    this.btnContinuar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
    this.btnContinuar.FlatAppearance.BorderSize = 0;
    this.btnContinuar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
    this.btnContinuar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
    this.btnContinuar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
    this.btnContinuar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
    this.btnContinuar.ForeColor = System.Drawing.Color.White;
    this.btnContinuar.Location = new System.Drawing.Point(208, 10);
    this.btnContinuar.Name = "btnContinuar";
    this.btnContinuar.Size = new System.Drawing.Size(30, 30);
    this.btnContinuar.TabIndex = 0;
    this.btnContinuar.UseVisualStyleBackColor = false;
    this.btnContinuar.Click += new System.EventHandler(this.btnContinuar_Click);
    // 
    // pnlDatos
    // 
    this.pnlDatos.BorderColor = System.Drawing.Color.LightGray;
    this.pnlDatos.Controls.Add(this.gridChats);
    this.pnlDatos.Controls.Add(this.pnlNuevoGrupo);
    this.pnlDatos.Dock = System.Windows.Forms.DockStyle.Fill;
    this.pnlDatos.Location = new System.Drawing.Point(0, 64);
    this.pnlDatos.Name = "pnlDatos";
    this.pnlDatos.Size = new System.Drawing.Size(445, 114);
    this.pnlDatos.TabIndex = 1;
    // 
    // pnlNuevoGrupo
    // 
    this.pnlNuevoGrupo.BorderColor = System.Drawing.Color.LightGray;
    this.pnlNuevoGrupo.Controls.Add(this.pnlNombreNuevoGrupo);
    this.pnlNuevoGrupo.Dock = System.Windows.Forms.DockStyle.Fill;
    this.pnlNuevoGrupo.Location = new System.Drawing.Point(0, 0);
    this.pnlNuevoGrupo.Name = "pnlNuevoGrupo";
    this.pnlNuevoGrupo.Size = new System.Drawing.Size(445, 114);
    this.pnlNuevoGrupo.TabIndex = 2;
    // 
    // pnlNombreNuevoGrupo
    // 
    this.pnlNombreNuevoGrupo.Destinatarios = null;
    this.pnlNombreNuevoGrupo.Dock = System.Windows.Forms.DockStyle.Fill;
    this.pnlNombreNuevoGrupo.Location = new System.Drawing.Point(0, 0);
    this.pnlNombreNuevoGrupo.Name = "pnlNombreNuevoGrupo";
    this.pnlNombreNuevoGrupo.Size = new System.Drawing.Size(445, 114);
    this.pnlNombreNuevoGrupo.TabIndex = 0;
    this.pnlNombreNuevoGrupo.AceptarGrupo += new pnlNombreNuevoGrupo.AceptarNuevoGrupoHandler(this.pnlNombreNuevoGrupo_AceptarGrupo);
    // 
    // pnlSeleccionarOperadorChat
    // 
    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    this.Controls.Add(this.pnlDatos);
    this.Controls.Add(this.pnlBoton);
    this.Controls.Add(this.pnlUsuarios);
    this.Controls.Add(this.pnlInfo);
    this.Name = "pnlSeleccionarOperadorChat";
    this.Size = new System.Drawing.Size(445, 228);
    this.Load += new System.EventHandler(this.pnlSeleccionarOperadorChat_Load);
    ((System.ComponentModel.ISupportInitialize)(this.gridChats)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.viewChatFormat)).EndInit();
    this.pnlInfo.ResumeLayout(false);
    this.pnlInfo.PerformLayout();
    ((System.ComponentModel.ISupportInitialize)(this.btnAtras)).EndInit();
    this.pnlBoton.ResumeLayout(false);
    this.pnlDatos.ResumeLayout(false);
    this.pnlNuevoGrupo.ResumeLayout(false);
    this.ResumeLayout(false);
    this.PerformLayout();
}
#pragma warning restore 1591

private DevExpress.XtraGrid.GridControl gridChats;
private DevExpress.XtraGrid.Views.Tile.TileView viewChatFormat;
private DevExpress.XtraGrid.Columns.TileViewColumn Nombre;
private DevExpress.XtraGrid.Columns.TileViewColumn ColImagen;
private DevExpress.XtraGrid.Columns.TileViewColumn InicialOperador;
/// <summary>
/// Holds one panel per chosen participant, stacked by the flow layout and capped at 90 pixels high
/// with scrolling.
/// </summary>
private System.Windows.Forms.FlowLayoutPanel pnlUsuarios;
private System.Windows.Forms.Panel pnlInfo;
private System.Windows.Forms.PictureBox btnAtras;
private Controles.LabelMN lblInfo;
private Controles.IxraLix.MNPanel pnlBoton;
private Controles.IxraLix.DaltaVia_WinForms btnContinuar;
private Controles.IxraLix.MNPanel pnlDatos;
private Controles.IxraLix.MNPanel pnlNuevoGrupo;
private pnlNombreNuevoGrupo pnlNombreNuevoGrupo;

#endregion
    }
}
