/*
 * Shows a list of mail messages in a grid with per-row status icons, and runs actions on the
 * selected messages such as opening, moving to the bin and composing new mail. The grid's columns
 * come from InitializeComponent, and the message table is bound to them by column name. For each
 * row, OnRowPrePaint reads hidden data cells and stores one image per icon in shared fields.
 * OnRowPostPaint then draws those images centred in the first seven columns, so the two must run
 * in that order for the same row. EsPestanaCorreo switches between two layouts, which changes
 * which icon columns are drawn and which cells raise PintarColumna.
 */
using Comun.Auxiliar;
using Comun.Correo;
using Controles.Grid;
using Controles.IxraLix;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Comun.Correo.PanelGrid
{
    using static Modelo.Factorias.Servicios;
    public class GarraNixCorreo : GarraNix
    {
        /// <summary>
        /// Images for the row being painted right now. OnRowPrePaint clears and fills them, and
        /// OnRowPostPaint reads them for that same row, so a null field means no icon for that
        /// cell.
        /// </summary>
        private Bitmap _imgLeido;
        private Bitmap _imgPrioridad;
        private Bitmap _imgAdjuntos;
        private Bitmap _imgSeguimiento;
        private Bitmap _imgRespondido;
        private Bitmap _imgAsociado;
        private Bitmap _imgTipoCorreo;

        /// <summary>
        /// Data field that the date column added in CrearRejilla binds to.
        /// </summary>
        private const string COLUMNA_DFECHAACT = "fecha";

        [DefaultValue(false), Browsable(false)]
        public bool EsPestanaCorreo
        {
            // The setter shows the "esInterno" column and hides the "imgAsociar" column in tab
            // mode, and does the reverse otherwise. OnRowPostPaint checks that visibility before
            // drawing columns 5 and 6.
            get { return esPestanaCorreos; }
            set
            {
                imgAsociar.Visible = !value;
                esInterno.Visible = esPestanaCorreos = value;
            }
        }

        /// <summary>
        /// TamañoFuente para el pintado
        /// </summary>
        [Browsable(false), DefaultValue(8)]
        public int TamañoFuente { get; set; } = 8;

        /// <summary>
        /// When false, both row paint overrides skip all icon work, so rows draw with no icons and
        /// with whatever font they already had.
        /// </summary>
        [Browsable(false)]
        public bool RedibujadoGridActivado { get; set; } = true;

        /// <summary>
        /// Makes CrearRejilla run its body only once per instance, so its columns are not added a
        /// second time.
        /// </summary>
        private bool _rejillaInicializada;

        /// <summary>
        /// Each font is built on first access with the TamañoFuente in effect at that moment.
        /// Changing TamañoFuente afterwards does not rebuild a font that is already cached.
        /// </summary>
        [Browsable(false)] public Font Bold => _bold ?? (_bold = new Font(FontFamily.GenericSansSerif, TamañoFuente, FontStyle.Bold));
        [Browsable(false)] public Font Normal => _normal ?? (_normal = new Font(FontFamily.GenericSansSerif, TamañoFuente, FontStyle.Regular));

        /// <summary>
        /// Greyscale copies drawn in the header cells of columns 0 to 2. They are built once for
        /// each control instance, not on every header paint.
        /// </summary>
        private readonly Bitmap _prioridadGris = Modelo.Conversores.Imagenes.MakeGrayscale(Properties.Resources.PrioridadAlta);
        private readonly Bitmap _cerradoGris = Modelo.Conversores.Imagenes.MakeGrayscale(Properties.Resources.correo_noleido);
        private readonly Bitmap _adjuntosGris = Modelo.Conversores.Imagenes.MakeGrayscale(Properties.Resources.Adjuntos_16x16);

        private bool esPestanaCorreos = false;
        private const string TOOL_TIP_RESPONDIDO = "Doble clic para ver conversación";

        private Font _bold;
        private Font _normal;

        /// <summary>
        /// Nombre de la columna envRec del control para el pintado de la celda y el tooltip
        /// </summary>
        public delegate void OnPaintColumnaHandler(object sender, string nombreColumna);
        /// <summary>
        /// Raised from OnCellFormatting with the row and the column name ("carpeta" or "envRec"),
        /// so the host can fill or style that cell.
        /// </summary>
        public event OnPaintColumnaHandler PintarColumna;

        /// <summary>
        /// Propiedad que guarda la tabla cargada en el control
        /// </summary>
        [Browsable(false), DefaultValue(null)]
        public DataTable Tabla { get; set; } = null;

        #region Constructoras

        public GarraNixCorreo()
        {
            // In design mode no columns are created, so members that depend on them, such as
            // EsPestanaCorreo and the paint overrides, are not usable there.
            if (!Auxiliar.Disenho.IsInDesignMode()) InitializeComponent();
        }

        /// <summary>
        /// Constructora que carga la tabla y el control
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="nombreNodo"></param>
        /// <param name="codOper"></param>
        /// <param name="bandejaGeneral"></param>
        public GarraNixCorreo(string instancia, string nombreNodo, int codOper, bool bandejaGeneral)
        {
            if (!Auxiliar.Disenho.IsInDesignMode()) InitializeComponent();

            // Loads the messages for the given instance, node and operator through the mail
            // service. The table is kept in Tabla, because the paint overrides do nothing while
            // Tabla is null.
            Tabla = Modelo.Factorias.Servicios.ServicioCorreo.obtenerMensajes(instancia, nombreNodo, codOper, bandejaGeneral);

            DataSource = Tabla;
        }
        #endregion

        #region Pintado

        /// <summary>
        /// Shrinks the cell rectangle to a centred 16-pixel square before drawing. For an 18x30
        /// cell, each side moves in by (18-16)/2 = 1 horizontally and by (30-16)/2 = 7 vertically,
        /// which leaves 16x16. With odd sizes the integer division leaves a square that is one
        /// pixel larger.
        /// </summary>
        public static void DibujarImagen(int columna, int fila, Bitmap imagen, Graphics graphics, DataGridView grid)
        {
            if (imagen == null) return;
            var rect = grid.GetCellDisplayRectangle(columna, fila, false);
            rect.Inflate(new Size(-((rect.Width - 16) / 2), -((rect.Height - 16) / 2)));
            graphics.DrawImage(imagen, rect);
        }

        /// <summary>
        /// Turns ShowCellToolTips on or off for the whole grid according to this text, but writes
        /// the cell's tooltip only while that cell has none, so the first text set stays.
        /// </summary>
        public static void EstablecerTooltip(int columna, int fila, string texto, DataGridView grid)
        {
            grid.ShowCellToolTips = !string.IsNullOrEmpty(texto);
            if (string.IsNullOrEmpty(grid.Rows[fila].Cells[columna].ToolTipText))
                grid.Rows[fila].Cells[columna].ToolTipText = texto;
        }
        #endregion

        #region Overrides

        public void CrearRejilla()
        {
            // The first call adds the date, reply, conversation, path and folder columns through
            // the base class. Later calls return at once.
            if (_rejillaInicializada) return;
            var columnas = new List<IColumnaGrid>
            {
                new ColumnaGridFecha("Fecha", COLUMNA_DFECHAACT){AplicarFormatoPropio = true},
                new ColumnaGridTexto("", "respondido", 10.0f, false),
                new ColumnaGridTexto("", "idconversacion",10.0f, false),
                new ColumnaGridTexto("", "ruta", 10.0f, false),
                new ColumnaGridTexto("Carpeta", "carpeta", 10.0f, false),
            };

            AutoAdjustColumnsWidthToGridWidth = true;
            añadirColumnas(columnas);

            _rejillaInicializada = true;
        }

        /// <summary>
        /// Pintado de los iconos calculados para cada registro.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnRowPostPaint(DataGridViewRowPostPaintEventArgs e)
        {
            // Runs after OnRowPrePaint has chosen this row's images. Indices 0 to 6 follow the
            // order of the image columns added in InitializeComponent.
            base.OnRowPostPaint(e);

            //El atributo RedibujadoGridActivado es para poder desactivar el pintado cuando la vienta no está maximizada
            if (RedibujadoGridActivado && Tabla != null)
            {
                DibujarImagen(0, e.RowIndex, _imgPrioridad, e.Graphics, this);
                DibujarImagen(1, e.RowIndex, _imgLeido, e.Graphics, this);
                DibujarImagen(2, e.RowIndex, _imgAdjuntos, e.Graphics, this);
                DibujarImagen(3, e.RowIndex, _imgSeguimiento, e.Graphics, this);
                DibujarImagen(4, e.RowIndex, _imgRespondido, e.Graphics, this);
                if (imgAsociar.Visible) DibujarImagen(5, e.RowIndex, _imgAsociado, e.Graphics, this);
                if (esInterno.Visible) DibujarImagen(6, e.RowIndex, _imgTipoCorreo, e.Graphics, this);
            }
        }

        /// <summary>
        /// Pintado de iconos por registro en columnas "prioridad" e "imagenLeido"
        /// </summary>
        /// <param name="e"></param>
        protected override void OnRowPrePaint(DataGridViewRowPrePaintEventArgs e)
        {
            base.OnRowPrePaint(e);

            // Same guard as in OnRowPostPaint, so the image fields are left unchanged whenever
            // drawing will not use them.
            if (!RedibujadoGridActivado || Tabla == null) return;
            
            //Resetear las imágenes para cada registro
            _imgLeido = null;
            // Clearing every field first keeps the previous row's icons from carrying over to a
            // row that has no value for them.
            _imgPrioridad = null;
            _imgAdjuntos = null;
            _imgSeguimiento = null;
            _imgRespondido = null;
            _imgAsociado = null;
            _imgTipoCorreo = null;

            DataGridViewRow fila = this.Rows[e.RowIndex];

            // Cells are looked up by column Name, not by data field. For example "prior" holds the
            // "prioridad" field, and "adj" holds "adjuntos".
            var colPrior = Columns["prior"];
            if (colPrior != null)
            {
                // "A" gives the high-priority icon and "B" the low one. "N", DBNull or any other
                // value leaves no priority icon.
                if (!(fila.Cells["prior"].Value is DBNull) && Convert.ToString(fila.Cells["prior"].Value) != "N")
                {
                    switch (Convert.ToString(fila.Cells["prior"].Value))
                    {
                        case "A":
                            _imgPrioridad = Properties.Resources.PrioridadAlta;
                            break;
                        case "B":
                            _imgPrioridad = Properties.Resources.PrioridadBaja;
                            break;
                    }
                }
            }

            //idactu es leído. Siempre muestra idactu
            var colEstado = Columns["leido"];
            if (colEstado != null)
            {
                // Only a value of -1 counts as read: the row gets the normal font and the open
                // envelope. Any other value, DBNull included, gives a bold font and the closed
                // envelope.
                if (!(fila.Cells["leido"].Value is DBNull) && Convert.ToInt16(fila.Cells["leido"].Value) == -1)
                {
                    fila.DefaultCellStyle.Font = Normal;
                    _imgLeido = Properties.Resources.correo_leido;
                }
                else
                {
                    fila.DefaultCellStyle.Font = Bold;
                    _imgLeido = Properties.Resources.correo_noleido;
                }
            }

            //Columna que indica si ha sido respondido o reenviado
            var colTipoRespuesta = Columns["tipo"];
            if (colTipoRespuesta != null)
            {
                // Starts at 1 so that a DBNull type matches none of the cases below. This step
                // writes into _imgLeido, so the status column shows the reply, forward or closed
                // icon in place of the read envelope, while the font still follows "leido".
                int tipoMensaje = 1;

                // The type is read and stored inside the condition. For example, type 8 shows
                // Respondido, type 9 shows Reenviado, and type 10 falls through to the next
                // branch.
                if (!(fila.Cells["tipo"].Value is DBNull) && ((tipoMensaje = Convert.ToInt32(fila.Cells["tipo"].Value)) == 8 || tipoMensaje == 9))
                {
                    _imgLeido = tipoMensaje == 8 ? Properties.Resources.Respondido : Properties.Resources.Reenviado;
                }
                else if (tipoMensaje == 10)
                {
                    _imgLeido = Properties.Resources.Cerrado_digital;
                }

            }

            //Columna que indica si tiene adjuntos
            try
            {
                // Any failure here leaves the attachment icon empty. This includes a missing "adj"
                // column, DBNull, or a value that is not a boxed int. A count above zero shows the
                // icon.
                if ((int)fila.Cells["adj"].Value > 0)
                {
                    _imgAdjuntos = Properties.Resources.Adjuntos_16x16;
                }
            }
            catch (Exception)
            {
            }


            //Columna que indica si tiene seguimiento
            var colSeguimiento = Columns["marca"];
            if (colSeguimiento != null)
            {
                // DBNull is treated as 0. Values 1 to 9 each pick a follow-up icon, and any other
                // value shows none.
                switch (fila.Cells["marca"].Value is DBNull ? (short)0 : Convert.ToInt16(fila.Cells["marca"].Value))
                {
                    case 1:
                        _imgSeguimiento = Properties.Resources.Realizada;
                        break;
                    case 2:
                        _imgSeguimiento = Properties.Resources.rojo;
                        break;
                    case 3:
                        _imgSeguimiento = Properties.Resources.azul;
                        break;
                    case 4:
                        _imgSeguimiento = Properties.Resources.amarillo;
                        break;
                    case 5:
                        _imgSeguimiento = Properties.Resources.verde;
                        break;
                    case 6:
                        _imgSeguimiento = Properties.Resources.naranja;
                        break;
                    case 7:
                        _imgSeguimiento = Properties.Resources.violeta;
                        break;
                    case 8:
                        _imgSeguimiento = Properties.Resources.llamadas;
                        break;
                    case 9:
                        _imgSeguimiento = Properties.Resources.Aviso;
                        break;
                    default:
                        _imgSeguimiento = null;
                        break;
                }
            }

            //Columna que indica si está respondiendo a una conversación o es un correo respondido
            //Cada vez que se responde un correo recibido se actualiza el campo idConversacion del correo recibido al id del correo recibido
            //y en la nueva carpeta o papelera de envíados se guarda el idConversación del correo recibido. 
            var colIdConversacion = Columns["idconversacion"];
            var colRespondido = Columns["respondido"];
            if (colIdConversacion != null && colRespondido != null)
            {
                // A conversation id above zero shows the conversation icon. A "respondido" value
                // above zero is checked second and replaces it with the replied-conversation icon.
                var iconversacion = FactoriaConexionSqlServer.getNullableInt(fila.Cells["idconversacion"].Value);
                if (iconversacion > 0) _imgRespondido = Properties.Resources.conversacion;
                var respondido = FactoriaConexionSqlServer.getNullableInt(fila.Cells["respondido"].Value);
                if (respondido > 0) _imgRespondido = Properties.Resources.conversacion_Respondido;

            }

            //Columna que indica si el correo recibido está asociado a algún cliente
            var colRuta = Columns["ruta"];
            if (colRuta != null)
            {
                // Concatenating with "" turns a null cell value into an empty string. A path that
                // starts with "1." marks the mail as linked. In tab mode every row is marked.
                string ruta = fila?.Cells["ruta"]?.Value + "";
                if (ruta.StartsWith("1.") || esPestanaCorreos) _imgAsociado = Properties.Resources.si;
            }

            //Columna que indica si el correo es interno
            var colInterno = Columns["interno"];
            // An "interno" value of 1 gives the internal-mail icon. Any other value, including
            // none, gives the plain mail icon.
            if (colInterno != null) _imgTipoCorreo = FactoriaConexionSqlServer.getNullableInt(fila.Cells["interno"].Value) == 1 ? Properties.Resources.correo_interno_ama : Properties.Resources.correo;
        }

        /// <summary>
        /// Pintado de iconos como cabecera de columnas "prioridad" e "imagenLeido" y "adjuntos"
        /// </summary>
        /// <param name="e"></param>
        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            base.OnCellPainting(e);

            // Row index -1 is the column header row. Only headers are painted here, and data cells
            // keep their default painting.
            if (e.RowIndex == -1)
            {
                var d = e.CellBounds;
                // Shrinks the header rectangle by 3 pixels on the left and right and by 4 on the
                // top and bottom. An 18-pixel-wide header leaves 12 pixels for the image.
                d.Inflate(new Size(-3, -4));

                switch (e.ColumnIndex)
                {
                    case 0:
                        // Paints every part except the content text, so the column's HeaderText
                        // does not show under the icon. Setting Handled stops the default header
                        // painting. Column 6 has no case here, so its header shows its text.
                        e.Paint(e.CellBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border
                        | DataGridViewPaintParts.ContentBackground | DataGridViewPaintParts.ErrorIcon | DataGridViewPaintParts.Focus
                        | DataGridViewPaintParts.SelectionBackground);

                        e.Graphics.DrawImage(_prioridadGris, d);
                        e.Handled = true;
                        break;
                    case 1:
                        e.Paint(e.CellBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border
                        | DataGridViewPaintParts.ContentBackground | DataGridViewPaintParts.ErrorIcon | DataGridViewPaintParts.Focus
                        | DataGridViewPaintParts.SelectionBackground);

                        e.Graphics.DrawImage(_cerradoGris, d);
                        e.Handled = true;
                        break;
                    case 2:
                        e.Paint(e.CellBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border
                        | DataGridViewPaintParts.ContentBackground | DataGridViewPaintParts.ErrorIcon | DataGridViewPaintParts.Focus
                        | DataGridViewPaintParts.SelectionBackground);

                        e.Graphics.DrawImage(_adjuntosGris, d);
                        e.Handled = true;
                        break;
                    case 3:
                        e.Paint(e.CellBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border
                        | DataGridViewPaintParts.ContentBackground | DataGridViewPaintParts.ErrorIcon | DataGridViewPaintParts.Focus
                        | DataGridViewPaintParts.SelectionBackground);

                        e.Graphics.DrawImage(Properties.Resources.completado, d);
                        e.Handled = true;
                        break;
                    case 4:
                        e.Paint(e.CellBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border
                        | DataGridViewPaintParts.ContentBackground | DataGridViewPaintParts.ErrorIcon | DataGridViewPaintParts.Focus
                        | DataGridViewPaintParts.SelectionBackground);

                        e.Graphics.DrawImage(Properties.Resources.conversacion, d);
                        e.Handled = true;
                        break;
                    case 5:
                        e.Paint(e.CellBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border
                        | DataGridViewPaintParts.ContentBackground | DataGridViewPaintParts.ErrorIcon | DataGridViewPaintParts.Focus
                        | DataGridViewPaintParts.SelectionBackground);

                        e.Graphics.DrawImage(Properties.Resources.enlace_maquinas, d);
                        e.Handled = true;
                        break;
                }

            }

        }

        protected override void OnDataError(bool displayErrorDialogIfNoHandler, DataGridViewDataErrorEventArgs e)
        {
            base.OnDataError(displayErrorDialogIfNoHandler, e);
            // Runs after the base handling and sets Cancel on every data error raised by the grid.
            e.Cancel = true;
        }

        protected override void OnDataBindingComplete(DataGridViewBindingCompleteEventArgs e)
        {
            base.OnDataBindingComplete(e);
            // Forces a full repaint once binding finishes, so the icons are rebuilt from the newly
            // bound rows.
            Invalidate();
        }

        #endregion

        #region Eventos

        /// <summary>
        /// Control del pintado de la celda para columna 'envRec' y columna 'respondido' celda respondido
        /// </summary>
        /// <param name="e"></param>
        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            base.OnCellFormatting(e);

            // Both branches look up cells by column name. The "envRec" column may be absent, so it
            // is checked for null before use.
            DataGridViewRow fila = this.Rows[e.RowIndex];
            DataGridViewColumn colEnvRec = Columns["envRec"];

            if (!esPestanaCorreos)
            {
                // Outside tab mode, all the work below runs only while the conversation icon cell
                // is formatted, which is once for each formatting pass of a row.
                if (!(e.ColumnIndex == Columns["imgcRespondido"].Index)) return;

                var colIdConversacion = Columns["idconversacion"];
                if (colIdConversacion != null)
                {
                    // A non-DBNull conversation id converted to true, meaning non-zero for a
                    // number, adds the double-click hint tooltip.
                    if (!(fila.Cells["idconversacion"].Value is DBNull) && Convert.ToBoolean(fila.Cells["idconversacion"].Value)) EstablecerTooltip(e.ColumnIndex, e.RowIndex, TOOL_TIP_RESPONDIDO, this);
                }

                var colRuta = Columns["ruta"];
                string ruta = null;
                if (colRuta != null)
                {
                    var colCarpeta = Columns["carpeta"];
                    if (colCarpeta != null)
                    {
                        // Stays null when there is no folder column, and in that case the "envRec"
                        // check below is skipped.
                        ruta = fila.Cells["ruta"].Value + "";
                        // Asks the host to paint the folder cell only when the row has a path.
                        if (!string.IsNullOrWhiteSpace(ruta)) PintarColumna?.Invoke(fila, "carpeta");
                    }

                    //el correo de la recepción lo pintaré siempre que sea recibido, es decir que ruta no esté pintada
                    if (colEnvRec != null && !string.IsNullOrWhiteSpace(ruta))
                    {
                        string fEnvRec = fila.Cells["envRec"].Value + "";
                        // The send/receive cell is handed to the host only while it is still
                        // blank, which lets the host fill it once.
                        if (string.IsNullOrWhiteSpace(fEnvRec)) PintarColumna?.Invoke(fila, "envRec");
                    }
                }
            }
            else
            {//este else existe por optimizar codigo ya que da igual la ruta en los dos IF el codigo es el mismo
                if (colEnvRec != null)
                {
                    string fEnvRec = fila.Cells["envRec"].Value + "";
                    // In tab mode the path is not checked, and a blank send/receive cell is always
                    // passed to the host.
                    if (string.IsNullOrWhiteSpace(fEnvRec)) PintarColumna?.Invoke(fila, "envRec");
                }
            }
        }
        #endregion

        /// <summary>
        /// A partir de un módulo busca el nodo/subnodo de plantilla a mostrar en el cuadro de plantillas.
        /// 
        /// Subnodos
        /// Clientes/Potenciales -> Nodo cliente
        /// Expedientes: Nodo expedientes
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="operador"></param>
        /// <param name="configuracion"></param>
        /// <param name="modContr"></param>
        /// <param name="tipoPlantilla"></param>
        /// <returns>Si da error o no encuentras nada retorna 0</returns>
        private int SeleccionarPlantilla(string instancia, int numEmpresa, Operador operador,
            config configuracion, Modelo.Gestor.ModulosControl modContr,
            Modelo.Correo.AuxiliarCorreo.TipoSeleccionPlantilla tipoPlantilla = Modelo.Correo.AuxiliarCorreo.TipoSeleccionPlantilla.MailMerge)
        {

            // Maps the module to a template subnode, then asks the template helper for an id
            // outside the global node. Any result that is not positive becomes 0.
            var subNodo = ObtenerSubnodoPlantillas(modContr);
            var idPlantilla = PlantillasCorreo.Auxiliar.AuxPlantillasCorreo.SeleccionarIdPlantilla(instancia, numEmpresa,
                                                                                                   operador, subNodo, configuracion, esNodoGlobal: false);

            return idPlantilla > 0 ? idPlantilla : 0;
        }

        /// <summary>
        /// Dado un módulo retorna el subnodo de plantilla a mostrar.
        /// </summary>
        /// <param name="modContr"></param>
        /// <returns></returns>
        private string ObtenerSubnodoPlantillas(Modelo.Gestor.ModulosControl modContr)
        {
            // Modules not listed below return an empty subnode. Expedientes maps to its own node,
            // and the sales, purchase and payment modules map to "Clientes/Potenciales".
            var subnodo = string.Empty;

            switch (modContr)
            {
                case Modelo.Gestor.ModulosControl.GEXPEDIENTES:
                    subnodo = "Expedientes";
                    break;
                case Modelo.Gestor.ModulosControl.GPRESUPUESTOSCAB:
                case Modelo.Gestor.ModulosControl.GPEDIDOSCAB:
                case Modelo.Gestor.ModulosControl.GFACTURAS:
                case Modelo.Gestor.ModulosControl.GCOBROS:
                case Modelo.Gestor.ModulosControl.GPAGOS:
                case Modelo.Gestor.ModulosControl.GCOMPRASCAB:
                case Modelo.Gestor.ModulosControl.GALBARANESCAB:
                    subnodo = "Clientes/Potenciales";
                    break;
            }
            return subnodo;
        }

        #region Acciones sobre correos

        /// <summary>
        /// Abre el correo seleccionado
        /// </summary>
        public void AbrirMensaje(int numEmpresa, Operador operador, int tipo)
        {
            // Handles each selected row in turn. A row whose "id" cell does not parse as an
            // integer is skipped without notice.
            foreach (DataGridViewRow row in this.SelectedRows)
            {
                int idMensaje = -1;
                if (int.TryParse(row?.Cells["id"]?.Value.ToString(), out idMensaje))
                    EnviarDatos.AbrirCorreo(operador, numEmpresa, idMensaje, tipo);
            }
        }

        /// <summary>
        /// Baja el correo seleccionado
        /// </summary>
        public void BajaCorreo(string instancia)
        {
            var count = this.SelectedRows.Count;
            if (count < 1) return;
            // Asks once for the whole selection. Each row with a valid id is then moved to the
            // path "1.5", which OnRowPrePaint counts as linked because it starts with "1.".
            if (!MessageBoxHelper.Confirm("¿Deseas mover el correo seleccionado a la papelera?")) return;
            foreach (DataGridViewRow row in this.SelectedRows)
            {
                int idMensaje = -1;
                if (int.TryParse(row?.Cells["id"]?.Value.ToString(), out idMensaje))
                    Modelo.Factorias.Servicios.ServicioCorreo.moverMensaje(instancia, idMensaje, "1.5");
            }
        }

        /// <summary>
        /// Abrir un nuevo mensaje con email del destinatario
        /// </summary>
        public void EnviarCorreo(string instancia, int numEmpresa, Operador operador, config configuracion, int icodigo, int? iyear = null)
        {
            // Without a year, icodigo is treated as a client: the client's principal addresses are
            // looked up and -1 is passed in the position where the year goes. With a year, the
            // service receives the code and the year and no address.
            if (!iyear.HasValue)
            {
                string email = ObtenerDireccionesCorreoCliente(instancia, numEmpresa, icodigo);
                EnviarDatos.EnviarCorreo(numEmpresa, operador, icodigo, -1, direccionTo: email);
            }
            else
                EnviarDatos.EnviarCorreo(numEmpresa, operador, icodigo, iyear: iyear.Value);
        }

        /// <summary>
        /// Abre un nuevo mensaje con una plantilla asociada con el cliente o expediente que se pasa como 
        /// parámetro.
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="operador"></param>
        /// <param name="configuracion"></param>
        /// <param name="modContr"></param>
        /// <param name="icodigo">Código del cliente o número de expediente</param>
        /// <param name="iyear">Opcional: Solo de expediente. Ejercicio activo</param>
        public void CorreoConPlantilla(string instancia, int numEmpresa, Operador operador, config configuracion,
                                        Modelo.Gestor.ModulosControl modContr, int icodigo, int? iyear = null)
        {
            //Plantillas
            var idPlantilla = SeleccionarPlantilla(instancia, numEmpresa, operador, configuracion, modContr,
                Modelo.Correo.AuxiliarCorreo.TipoSeleccionPlantilla.PlantillaCorreo);

            //el idplantilla más abajo en configuracion esta declarado como nullable poe lo tanto cuando es de este módulo recibe un 0
            //el codigo añadido lo he puesto aqui porque el metodo ya funciona bien
            if (idPlantilla < 1) return;

            // Stays empty for a case file, so the address is then left to the template service.
            var direccionTo = string.Empty;

            //Añadir para el tratamiento de las claves
            var claves = new Dictionary<string, object>();
            // The keys tell the template which record to fill in. A client uses "icodcli" only,
            // and a case file uses "inumexp" together with "iyear".
            if (!iyear.HasValue)
            {
                claves.Add("icodcli", icodigo);
                direccionTo = ObtenerDireccionesCorreoCliente(instancia, numEmpresa, icodigo);
            }
            else
            {
                claves.Add("inumexp", icodigo);
                claves.Add("iyear", iyear.Value);
            }

            EnviarDatos.EnviarCorreoConPlantilla(numEmpresa, operador.CodOpe, direccionTo, idPlantilla, claves);
        }
        #endregion

        #region Operaciones auxiliares

        /// <summary>
        /// Devuelve el email de la dirección principal del cliente
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="icodcli"></param>
        /// <returns></returns>
        private string ObtenerDireccionesCorreoCliente(string instancia, int numEmpresa, int icodcli)
        {
            string direccionesCorreo = string.Empty;
            // Client codes below 1 return an empty string without calling the service.
            if (icodcli < 1) return string.Empty;

            var registros = ServicioClientes.obtenerDireccionesCorreo(instancia, numEmpresa, icodcli);
            if (registros != null)
            {
                //Primero buscamos cual es la dirección principal
                var dirPpal = registros.Select("principal = 1");
                foreach (var row in dirPpal)
                    direccionesCorreo += $"{row["email"]}; ";

            }
            return direccionesCorreo;
        }
        #endregion

        #region Código generado por el diseñador

        private IContainer components = null;

        /// <summary>
        /// Image columns 0 to 6 appear first and in this order, because the paint code uses their
        /// indices. The hidden text columns that follow carry the data fields that OnRowPrePaint
        /// reads.
        /// </summary>
        private DataGridViewImageColumn prioridad;
        private DataGridViewImageColumn imagenLeido;
        private DataGridViewImageColumn adjuntos;
        private DataGridViewImageColumn seguimiento;
        private DataGridViewImageColumn imgcRespondido;
        private DataGridViewImageColumn imgAsociar;
        private DataGridViewImageColumn esInterno;
        private DataGridViewTextBoxColumn envRec;
        private DataGridViewTextBoxColumn remitente;
        private DataGridViewTextBoxColumn para;
        private DataGridViewTextBoxColumn asunto;
        private DataGridViewTextBoxColumn id;
        private DataGridViewTextBoxColumn leido;
        private DataGridViewTextBoxColumn adj;
        private DataGridViewTextBoxColumn tipo;
        private DataGridViewTextBoxColumn ruta;
        private DataGridViewTextBoxColumn prior;
        private DataGridViewTextBoxColumn marca;
        private DataGridViewTextBoxColumn interno;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the seven fixed 18-pixel image columns and the visible sender, recipient and
        /// subject columns. Each one binds through DataPropertyName to a field of the message
        /// table. The send/receive column and the internal-mail column start hidden, and
        /// EsPestanaCorreo or the host can show them. The method also sets row and header styles
        /// and a row height of 30, which DibujarImagen uses to centre its icons.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle estiloPrioridad = new DataGridViewCellStyle();
            DataGridViewCellStyle estiloAdjuntos = new DataGridViewCellStyle();
            DataGridViewCellStyle estiloSeguimiento = new DataGridViewCellStyle();
            DataGridViewCellStyle estiloRespondido = new DataGridViewCellStyle();
            DataGridViewCellStyle estiloAsociar = new DataGridViewCellStyle();
            DataGridViewCellStyle estiloInterno = new DataGridViewCellStyle();
            DataGridViewCellStyle estiloFilasAlternas = new DataGridViewCellStyle();
            DataGridViewCellStyle estiloCabeceras = new DataGridViewCellStyle();
            DataGridViewCellStyle estiloFilas = new DataGridViewCellStyle();
            this.prioridad = new DataGridViewImageColumn();
            this.imagenLeido = new DataGridViewImageColumn();
            this.adjuntos = new DataGridViewImageColumn();
            this.seguimiento = new DataGridViewImageColumn();
            this.imgcRespondido = new DataGridViewImageColumn();
            this.imgAsociar = new DataGridViewImageColumn();
            this.esInterno = new DataGridViewImageColumn();
            this.envRec = new DataGridViewTextBoxColumn();
            this.remitente = new DataGridViewTextBoxColumn();
            this.para = new DataGridViewTextBoxColumn();
            this.asunto = new DataGridViewTextBoxColumn();
            this.id = new DataGridViewTextBoxColumn();
            this.leido = new DataGridViewTextBoxColumn();
            this.adj = new DataGridViewTextBoxColumn();
            this.tipo = new DataGridViewTextBoxColumn();
            this.ruta = new DataGridViewTextBoxColumn();
            this.prior = new DataGridViewTextBoxColumn();
            this.marca = new DataGridViewTextBoxColumn();
            this.interno = new DataGridViewTextBoxColumn();
            ((ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // prioridad
            // 
            this.prioridad.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            estiloPrioridad.Alignment = DataGridViewContentAlignment.MiddleCenter;
            estiloPrioridad.NullValue = null;
            this.prioridad.DefaultCellStyle = estiloPrioridad;
            this.prioridad.Frozen = true;
            this.prioridad.HeaderText = "Prioridad";
            this.prioridad.Name = "prioridad";
            this.prioridad.ReadOnly = true;
            this.prioridad.Resizable = DataGridViewTriState.False;
            this.prioridad.Width = 18;
            // 
            // imagenLeido
            // 
            this.imagenLeido.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.imagenLeido.Frozen = true;
            this.imagenLeido.HeaderText = "Estado";
            this.imagenLeido.Name = "imagenLeido";
            this.imagenLeido.ReadOnly = true;
            this.imagenLeido.Resizable = DataGridViewTriState.False;
            this.imagenLeido.Width = 18;
            // 
            // adjuntos
            // 
            this.adjuntos.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            estiloAdjuntos.Alignment = DataGridViewContentAlignment.MiddleCenter;
            estiloAdjuntos.NullValue = null;
            this.adjuntos.DefaultCellStyle = estiloAdjuntos;
            this.adjuntos.Frozen = true;
            this.adjuntos.HeaderText = "Adjuntos";
            this.adjuntos.Name = "adjuntos";
            this.adjuntos.ReadOnly = true;
            this.adjuntos.Resizable = DataGridViewTriState.False;
            this.adjuntos.Width = 18;
            // 
            // seguimiento
            // 
            this.seguimiento.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            estiloSeguimiento.Alignment = DataGridViewContentAlignment.MiddleCenter;
            estiloSeguimiento.NullValue = null;
            this.seguimiento.DefaultCellStyle = estiloSeguimiento;
            this.seguimiento.Frozen = true;
            this.seguimiento.HeaderText = "Seguimiento";
            this.seguimiento.Name = "seguimiento";
            this.seguimiento.ReadOnly = true;
            this.seguimiento.Resizable = DataGridViewTriState.False;
            this.seguimiento.Width = 18;
            // 
            // imgcRespondido
            // 
            this.imgcRespondido.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            estiloRespondido.Alignment = DataGridViewContentAlignment.MiddleCenter;
            estiloRespondido.NullValue = null;
            this.imgcRespondido.DefaultCellStyle = estiloRespondido;
            this.imgcRespondido.Frozen = true;
            this.imgcRespondido.HeaderText = "Conversación";
            this.imgcRespondido.Name = "imgcRespondido";
            this.imgcRespondido.ReadOnly = true;
            this.imgcRespondido.Resizable = DataGridViewTriState.False;
            this.imgcRespondido.Width = 18;
            // 
            // imgAsociar
            // 
            this.imgAsociar.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            estiloAsociar.Alignment = DataGridViewContentAlignment.MiddleCenter;
            estiloAsociar.NullValue = null;
            this.imgAsociar.DefaultCellStyle = estiloAsociar;
            this.imgAsociar.Frozen = true;
            this.imgAsociar.HeaderText = "Asociado";
            this.imgAsociar.Name = "imgAsociar";
            this.imgAsociar.ReadOnly = true;
            this.imgAsociar.Resizable = DataGridViewTriState.False;
            this.imgAsociar.Width = 18;
            // 
            // esInterno
            // 
            this.esInterno.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            estiloInterno.Alignment = DataGridViewContentAlignment.MiddleCenter;
            estiloInterno.NullValue = null;
            this.esInterno.DefaultCellStyle = estiloInterno;
            this.esInterno.Frozen = true;
            this.esInterno.HeaderText = "I";
            this.esInterno.Name = "esInterno";
            this.esInterno.ReadOnly = true;
            this.esInterno.Resizable = DataGridViewTriState.False;
            this.esInterno.ToolTipText = "Correo/Mensaje Interno";
            this.esInterno.Visible = false;
            this.esInterno.Width = 18;
            // 
            // envRec
            // 
            this.envRec.FillWeight = 25F;
            this.envRec.HeaderText = "Enviado/Recibido";
            this.envRec.MinimumWidth = 100;
            this.envRec.Name = "envRec";
            this.envRec.ReadOnly = true;
            this.envRec.Visible = false;
            this.envRec.Width = 200;
            // 
            // remitente
            // 
            this.remitente.DataPropertyName = "remitente";
            this.remitente.FillWeight = 25F;
            this.remitente.HeaderText = "De";
            this.remitente.Name = "remitente";
            this.remitente.ReadOnly = true;
            this.remitente.Width = 161;
            // 
            // para
            // 
            this.para.DataPropertyName = "destinatario";
            this.para.FillWeight = 25F;
            this.para.HeaderText = "Para";
            this.para.Name = "para";
            this.para.ReadOnly = true;
            this.para.Width = 161;
            // 
            // asunto
            // 
            this.asunto.DataPropertyName = "asunto";
            this.asunto.FillWeight = 35F;
            this.asunto.HeaderText = "Asunto";
            this.asunto.Name = "asunto";
            this.asunto.ReadOnly = true;
            this.asunto.Width = 225;
            // 
            // id
            // 
            this.id.DataPropertyName = "id";
            this.id.HeaderText = "";
            this.id.Name = "id";
            this.id.ReadOnly = true;
            this.id.Visible = false;
            // 
            // leido
            // 
            this.leido.DataPropertyName = "leido";
            this.leido.HeaderText = "";
            this.leido.Name = "leido";
            this.leido.ReadOnly = true;
            this.leido.Visible = false;
            // 
            // adj
            // 
            this.adj.DataPropertyName = "adjuntos";
            this.adj.HeaderText = "";
            this.adj.Name = "adj";
            this.adj.ReadOnly = true;
            this.adj.Visible = false;
            // 
            // tipo
            // 
            this.tipo.DataPropertyName = "tipo";
            this.tipo.HeaderText = "";
            this.tipo.Name = "tipo";
            this.tipo.ReadOnly = true;
            this.tipo.Visible = false;
            // 
            // ruta
            // 
            this.ruta.DataPropertyName = "ruta";
            this.ruta.HeaderText = "";
            this.ruta.Name = "ruta";
            this.ruta.ReadOnly = true;
            this.ruta.Visible = false;
            // 
            // prior
            // 
            this.prior.DataPropertyName = "prioridad";
            this.prior.HeaderText = "";
            this.prior.Name = "prior";
            this.prior.ReadOnly = true;
            this.prior.Visible = false;
            // 
            // marca
            // 
            this.marca.DataPropertyName = "marca";
            this.marca.HeaderText = "";
            this.marca.Name = "marca";
            this.marca.ReadOnly = true;
            this.marca.Visible = false;
            // 
            // interno
            // 
            this.interno.DataPropertyName = "interno";
            this.interno.HeaderText = "";
            this.interno.Name = "interno";
            this.interno.ReadOnly = true;
            this.interno.Visible = false;
            // 
            // GarraNixCorreo
            // 
            estiloFilasAlternas.BackColor = Color.White;
            estiloFilasAlternas.ForeColor = SystemColors.ControlText;
            estiloFilasAlternas.SelectionBackColor = Color.FromArgb(145, 210, 60);
            estiloFilasAlternas.SelectionForeColor = Color.Black;
            this.AlternatingRowsDefaultCellStyle = estiloFilasAlternas;
            this.BackgroundColor = Color.White;
            this.BorderStyle = BorderStyle.None;
            this.CellBorderStyle = DataGridViewCellBorderStyle.None;
            estiloCabeceras.Alignment = DataGridViewContentAlignment.MiddleLeft;
            estiloCabeceras.BackColor = SystemColors.Control;
            estiloCabeceras.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            estiloCabeceras.ForeColor = SystemColors.WindowText;
            estiloCabeceras.SelectionBackColor = SystemColors.Highlight;
            estiloCabeceras.SelectionForeColor = SystemColors.HighlightText;
            estiloCabeceras.WrapMode = DataGridViewTriState.False;
            this.ColumnHeadersDefaultCellStyle = estiloCabeceras;
            this.Columns.AddRange(new DataGridViewColumn[] {
            this.prioridad,
            this.imagenLeido,
            this.adjuntos,
            this.seguimiento,
            this.imgcRespondido,
            this.imgAsociar,
            this.esInterno,
            this.envRec,
            this.remitente,
            this.para,
            this.asunto,
            this.id,
            this.leido,
            this.adj,
            this.tipo,
            this.ruta,
            this.prior,
            this.marca,
            this.interno});
            estiloFilas.BackColor = Color.White;
            estiloFilas.ForeColor = SystemColors.ControlText;
            estiloFilas.SelectionBackColor = Color.FromArgb(145, 210, 60);
            estiloFilas.SelectionForeColor = Color.Black;
            this.RowsDefaultCellStyle = estiloFilas;
            this.RowTemplate.Height = 30;
            ((ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
