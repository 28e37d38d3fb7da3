/*
 * Lays out card controls on a grid of fixed-height cells inside a scrolling panel, and shows a
 * centred overlay while loading or when nothing can be shown. Each added card is recorded in a
 * list and given a 1-based code. If it fits, it is placed first-fit into an occupancy matrix of
 * rows by columns, where each cell holds the code of the card covering it and zero means free. Its
 * pixel location then follows from its row and column, the cached column width and the margins.
 * Inicializar must run before RecargarTamanhos does anything. Column count and width are cached
 * and recomputed whenever they are reset to zero.
 */
using Comun.DashBoard.PantallaInicio.Tarjetas;
using Modelo;
using Modelo.Gestor.GestorPantallaInicio;
using Modelo.Logs;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Comun.DashBoard.PantallaInicio.Layout
{
    public class MNCardPanel : UserControl
    {
        /// <summary>
        /// Pixel height of one grid row; a card Y cells tall spans that many rows, and the gap
        /// between rows is MargenV.
        /// </summary>
        public int AlturaCelda { get; set; } = 200;
        public int MargenH { get; set; } = 2;
        public int MargenV { get; set; } = 2;
        public int NumColumnas { get; set; } = 4;
        /// <summary>
        /// Number of rows in the occupancy matrix; a card that finds no free space within these
        /// rows is left unplaced.
        /// </summary>
        public int MaxFilas { get; set; } = 40;
        /// <summary>
        /// Set by Inicializar; until then RecargarTamanhos returns without doing anything.
        /// </summary>
        private bool _panelIniciado = false;
        private const string TEXTO_CARGANDO = "Cargando...";
        public string TituloCargando { get; set; } = TEXTO_CARGANDO;
        public string SubtituloCargando { get; set; } = "";
        public bool UsarColumnasDinamicas { get; set; } = false;
        /// <summary>
        /// True only when dynamic columns are on and NumColumnas is at least the largest count in
        /// the width table. For example, NumColumnas 1 yields a table whose largest value is 2, so
        /// the fixed count is kept.
        /// </summary>
        private bool CalcularColumnasDinamicamente => UsarColumnasDinamicas && !(NumColumnas < AnchoNumColumnasDinamicas.Max(x => x.Value));
        /// <summary>
        /// Occupancy grid indexed [row, column] holding card codes; null means it must be rebuilt,
        /// sized by the column count at that moment.
        /// </summary>
        private int[ , ] _matrix = null;
        private Dictionary<int, int> _anchoNumColumnasDinamicas = null;
        /// <summary>
        /// Cached column count; zero or less means ColumnasPanel recomputes it on next access.
        /// </summary>
        private int _nCols = 0;
        /// <summary>
        /// Every card passed in, placed or not, in the order added; dynamic reloads re-place them
        /// in this order.
        /// </summary>
        private List<Tarjeta> _tarjetas = new List<Tarjeta>();

        /// <summary>
        /// pnlCargando is added before pnlTarjetas, so it sits above the cards when visible. It
        /// starts visible with the default title, so Loading is true until Cargando(false) runs.
        /// </summary>
        private Panel pnlTarjetas;
        private Controles.IxraLix.MNFlowLayoutPanel pnlCargando;
        private Controles.LabelMN lblTitleCargando;
        private Panel pnlProgressCargando;
        private ProgressBar progressBar;
        private Controles.LabelMN lblSubtCargando;
        private IContainer components = null;

        private Dictionary<int, int> AnchoNumColumnasDinamicas
        {
            get
            {
                // Computed once from the primary screen width and never cleared, so a later
                // resolution change is not reflected.
                if (_anchoNumColumnasDinamicas == null)
                    _anchoNumColumnasDinamicas = CalcularNumeroColumnasAdaptables();
                return _anchoNumColumnasDinamicas;
            }
        }
        private int ColumnasPanel
        {
            get
            {
                if (_nCols <= 0)
                {
                    // The fixed NumColumnas is kept unless a dynamic entry applies.
                    _nCols = NumColumnas;
                    if (CalcularColumnasDinamicamente)
                    {
                        // Entries are in ascending width order, so this picks the smallest
                        // threshold above the control's width. With no match, the default pair has
                        // Value 0, and the fixed count is kept.
                        int? newNumColums = AnchoNumColumnasDinamicas.FirstOrDefault(x => x.Key > Width).Value;
                        if ((newNumColums ?? 0) > 0) _nCols = newNumColums.Value;
                    }
                }
                    
                return _nCols;
            }
        }
        public int NumTarjetas { get => pnlTarjetas.Controls.Count; }
        public MNCardPanel()
        {
            InitializeComponent();
        }
        /// <summary>
        /// With reset, existing controls, cached sizes and the matrix are discarded and the list
        /// starts empty; without it, the new cards are appended to those already recorded. Errors
        /// are logged, and the panel height is recalculated in every case.
        /// </summary>
        public void Inicializar(List<Tarjeta> tarjetas, bool reset = false)
        {
            try
            {
                if (reset)
                {
                    ResetearDatos();
                    _tarjetas = new List<Tarjeta>(); 
                }

            AnhadirTarjetas(tarjetas);

            pnlTarjetas.SuspendLayout();
            foreach (Tarjeta tarjeta in _tarjetas)
                    AnhadirControl(tarjeta);

            _panelIniciado = true;

            // Trims trailing columns that no card reached, which also shrinks the column width to
            // fill the freed space.
            if (!ComprobarLayout(_nCols))
                DepurarLayout();
            
            pnlTarjetas.HorizontalScroll.Enabled = false;
            }
            catch (Exception e)
            {
                LogManager.RecordWarning("Error al cargar Mi CMI. Excepción no contemplada: " + e);
            }
            finally
            {
                pnlTarjetas.ResumeLayout();
                CalcularTamanhoPanel();
            }

        }
        private int[ , ] MatrizPosiciones
        {
            get
            {
                if (_matrix == null)
                    _matrix = new int[MaxFilas, ColumnasPanel];
                return _matrix;
            }

        }
        private int _anchoColumna = 0;
        public int AnchoColumna
        {
            get
            {
                if (_anchoColumna <= 0)
                {
                    int anchoColumna = CalcularAnchoColumna();
                    _anchoColumna = anchoColumna;
                }
                return _anchoColumna;
            }
            internal set => _anchoColumna = value;

        }
        /// <summary>
        /// step1 is the full pass that recomputes width and columns. DepurarLayout calls back with
        /// false, so the current column count and width are kept and the recursion stops after one
        /// level.
        /// </summary>
        public void RecargarTamanhos(bool step1 = true)
        {
            if (!_panelIniciado) return;
            
            pnlTarjetas.SuspendLayout();
            if (step1)
                _anchoColumna = 0;
            
            List<Control> controlesEnPanel = pnlTarjetas.Controls.Cast<Control>().ToList();
            bool existenOtrosControles = controlesEnPanel.Any(x => !(x is Tarjeta));
            // The panel is left as it is while anything other than cards is shown in it.
            if (existenOtrosControles) return;

            pnlTarjetas.HorizontalScroll.Visible = false;

            // With fixed columns, cards keep their grid cells and only get a new size and location
            // from the new column width.
            if (!UsarColumnasDinamicas)
            {
                List<Tarjeta> tarjetas = pnlTarjetas.Controls.Cast<Tarjeta>().ToList();
                foreach (Tarjeta tarjeta in tarjetas)
                    Redimensionar(tarjeta);
            }
            else
            {
                pnlTarjetas.VerticalScroll.Value = 0;
                // Dynamic mode clears the controls and matrix, and on the full pass also the
                // column count, so ColumnasPanel re-reads the width table before cards are
                // re-placed.
                ResetearDatos(step1);

                List<Tarjeta> tarjetas = _tarjetas;
                foreach (Tarjeta tarjeta in _tarjetas)
                    ReposicionarTarjeta(tarjeta);

                if (step1)
                    DepurarLayout();
            }

            CalcularTamanhoPanel();
            pnlTarjetas.ResumeLayout();
        }
        private void DepurarLayout()
        {
            // ComprobarLayout is true once any row has a card in the last column. For example, 4
            // columns where no card reaches column 3 drop to 3, and the loop stops at 1 at the
            // lowest.
            while (_nCols > 1 && !ComprobarLayout(_nCols))
            {
                _nCols--;
            }
            // Passing false keeps the trimmed count instead of recomputing it from the width
            // table.
            _anchoColumna = CalcularAnchoColumna(false);
            RecargarTamanhos(false);
        }
        private void ResetearDatos(bool resetColumna = true)
        {
            pnlTarjetas.Controls.Clear();
            if(resetColumna)
                _anchoColumna = _nCols = 0;
            _matrix = null;
        }
        /// <summary>
        /// Without text, the overlay shows TituloCargando with a marquee bar, and it replaces the
        /// subtitle only when SubtituloCargando is non-blank. With text, it shows that message with
        /// no bar, which Loading does not count as loading.
        /// </summary>
        public void Cargando(bool activar = true, string text = null)
        {
            if (activar)
            {
                ColocarControlesCargando();
                pnlCargando.Visible = true;

                if (string.IsNullOrWhiteSpace(text))
                {
                    lblTitleCargando.Text = TituloCargando;
                    if (!string.IsNullOrWhiteSpace(SubtituloCargando))
                        lblSubtCargando.Text = SubtituloCargando;
                    pnlProgressCargando.Visible = true;
                    progressBar.Style = ProgressBarStyle.Marquee;
                }
                else
                {
                    lblTitleCargando.Text = text;
                    lblSubtCargando.Text = "";
                    pnlProgressCargando.Visible = false;
                }
                    
                pnlCargando.BringToFront();
            }
            else
                pnlCargando.Visible = false;
        }
        public bool Ready => _panelIniciado && !Loading;
        /// <summary>
        /// Compares against TituloCargando, so a message overlay such as the no-content one leaves
        /// Loading false.
        /// </summary>
        public bool Loading => pnlCargando.Visible && lblTitleCargando.Text == TituloCargando;
        public void ColocarControlesCargando()
        {
            // The title label's height is counted twice, once for the title and once in place of
            // the subtitle, which has the same designer height. At designer sizes this gives (454
            // - (90 + 72 + 90)) / 2 = 101 and (691 - 400) / 2 = 145.
            int sizeForTextos = lblTitleCargando.Height + pnlProgressCargando.Height + lblTitleCargando.Height;
            int verticalPadding = (Height - sizeForTextos) / 2;

            int sizePbar = pnlProgressCargando.Width;
            int horizontalPadding = (Width - sizePbar) / 2;

            pnlCargando.Padding = new Padding(horizontalPadding, verticalPadding, 0, 0);
        }

        private void AnhadirTarjetas(List<Tarjeta> tarjetas)
        {
            foreach (Tarjeta tarjeta in tarjetas)
            {
                try
                {
                    AnhadirTarjeta(tarjeta);
                }
                catch (Exception e)
                {
                    LogManager.RecordMessage("Excepcion no contemplada: " + e);
                }
            }

            // This also holds for an empty list; in that case the no-content message replaces the
            // loading overlay.
            bool hayTarjetasPintadas = _tarjetas.Any(x => x.Fila >= 0 && x.Columna >= 0);
            if (!hayTarjetasPintadas)
                Cargando(true, "No se puede mostrar el contenido");
        }
        private void AnhadirTarjeta(Tarjeta tarjeta, bool colocarControl = false)
        {
            Point? pos = null;
            // A card wider than the current column count is never searched and is recorded
            // unplaced at (-1, -1).
            if (!(tarjeta.Tamanho.X > ColumnasPanel))
                pos = BuscarHueco(tarjeta);

            if (!pos.HasValue)
                tarjeta.Fila = tarjeta.Columna = -1;
            else
            {
                // BuscarHueco returns X as the row and Y as the column.
                tarjeta.Fila = pos.Value.X;
                tarjeta.Columna = pos.Value.Y;
            }
            // Codes start at 1 and follow list order, so a matrix cell value of zero always means
            // free.
            tarjeta.Codigo = _tarjetas.Count + 1;
            _tarjetas.Add(tarjeta);

            if (!pos.HasValue)
                return;
                
            MarcarPosicion(tarjeta);
            if (colocarControl)
                AnhadirControl(tarjeta);
            
        }

        private void ReposicionarTarjeta(Tarjeta tarjeta)
        {
            Dimensiones dimensiones = tarjeta.Dimensiones;
            // A card too wide for the current columns is temporarily given the Dimensiones built
            // from (columns, max(columns / 2, 2)), for example (3, 2), but only when the column
            // count is itself a defined Dimensiones value. The original is restored after its
            // control is sized.
            if (ColumnasPanel < tarjeta.Tamanho.X && Enum.IsDefined(typeof(Dimensiones), ColumnasPanel))
                tarjeta.Dimensiones = Tarjeta.DimensionesFromPoint(new Point(ColumnasPanel, Math.Max(ColumnasPanel / 2, 2)));

            Point? pos = BuscarHueco(tarjeta);
            if(!pos.HasValue)
                return;
            
            tarjeta.Fila = pos.Value.X;
            tarjeta.Columna = pos.Value.Y;
            MarcarPosicion(tarjeta);
            AnhadirControl(tarjeta);
            tarjeta.Dimensiones = dimensiones;
        }

        private void AnhadirControl(Tarjeta tarjeta)
        {
            if (tarjeta.Fila < 0 || tarjeta.Columna < 0)
                return;
            
            // Runs through Invoke so the resize and move happen on the control's UI thread.
            Invoke(new Action(() => Redimensionar(tarjeta)));

            // Docking is cleared so the Location from the grid takes effect.
            tarjeta.Dock = DockStyle.None;

            try
            {
                pnlTarjetas.Controls.Add(tarjeta);
            }
            catch
            {
                LogManager.RecordMessage("ERROR Anhadir");
            }
        }

        /// <summary>
        /// Maps screen-width thresholds to column counts. For a 1920 screen with NumColumnas 4:
        /// 1280→3, 960→2, 640→2, 480→1, and a fifth 384→1 entry is added only when the quarter
        /// entry is not 1. Reversing gives ascending thresholds, and the lookup relies on that
        /// enumeration order.
        /// </summary>
        public Dictionary<int, int> CalcularNumeroColumnasAdaptables()
        {

            Dictionary<int, int> numColumnas = new Dictionary<int, int>();
            int tamPantalla = Screen.PrimaryScreen.Bounds.Width;

            int nColum = NumColumnas - 1;

            int widthMinimo = (int)Math.Floor((decimal)(tamPantalla / 3) * 2);
            numColumnas.Add(widthMinimo, nColum);
            nColum--;

            widthMinimo = (int)Math.Floor((decimal)tamPantalla / 2);
            numColumnas.Add(widthMinimo, nColum);

            widthMinimo = (int)Math.Floor((decimal)tamPantalla / 3);
            numColumnas.Add(widthMinimo, Math.Max(2, nColum - 1));

            widthMinimo = (int)Math.Floor((decimal)tamPantalla / 4);
            numColumnas.Add(widthMinimo, Math.Max(1, nColum - 2));
            if(numColumnas[widthMinimo] != 1)
            {
                widthMinimo = (int)Math.Floor((decimal)tamPantalla / 5);
                numColumnas.Add(widthMinimo, 1);
            }

            return numColumnas.Reverse().ToDictionary(x => x.Key, y => y.Value);
        }
        private Point Redimensionar(Tarjeta tarjeta)
        {
            tarjeta.Redimensionar(AnchoColumna, MargenH, AlturaCelda, MargenV);

            Point pos = GetPosicion(tarjeta);
            tarjeta.Location = pos;
            return pos;
        }
        private void CalcularTamanhoPanel()
        {
            if (pnlTarjetas.Controls.Count == 0 || pnlTarjetas.Controls.Cast<Control>().Any(x => !(x is Tarjeta)))
                return;

            // Height grows to the lowest card bottom plus one margin. For example, a card at y 204
            // with height 200 gives 406.
            int altoPanel = pnlTarjetas.Controls.Cast<Tarjeta>().Max(x => x.Location.Y + x.Height);
            pnlTarjetas.Height = altoPanel + MargenV;
        }
        /// <summary>
        /// For example, column 2 with width 170 and margin 2 gives x = 2 + 2 * 172 = 346; row 1
        /// with height 200 and margin 2 gives y = 204.
        /// </summary>
        private Point GetPosicion(Tarjeta tarjeta)
        {
            int x = MargenH + tarjeta.Columna * (AnchoColumna + MargenH);
            int y = MargenV + tarjeta.Fila * (AlturaCelda + MargenV);
            return new Point(x, y);
        }
        private void MarcarPosicion(Tarjeta tarjeta)
        {
            // This relies on BuscarHueco having checked that the whole rectangle lies inside the
            // matrix.
            int maxColumna = tarjeta.Columna + tarjeta.Tamanho.X;
            int maxFila = tarjeta.Fila + tarjeta.Tamanho.Y;

            for (int fila = tarjeta.Fila; fila < maxFila; fila++)
            {
                for (int colum = tarjeta.Columna; colum < maxColumna; colum++)
                {
                    MatrizPosiciones[fila, colum] = tarjeta.Codigo;
                }
            }
        }
        private bool esHuecoLibre(int fila, int columna)
        {
            return MatrizPosiciones[fila, columna] <= 0;
        }

        /// <summary>
        /// Scans row by row, left to right, and returns the first top-left cell where the card
        /// fits, or null if none exists within MaxFilas rows.
        /// </summary>
        private Point? BuscarHueco(Tarjeta tarjeta)
        {
            Point? pos = null;

            for (int fila = 0; fila < MaxFilas && !pos.HasValue; fila++)
            {
                for (int columna = 0; columna < ColumnasPanel && !pos.HasValue; columna++)
                {
                    if (HuecoValido(fila, columna, tarjeta.Tamanho.X, tarjeta.Tamanho.Y))
                        pos = new Point(fila, columna);
                }
            }
            return pos;
        }

        private bool HuecoValido(int fila, int columna, int dimX, int dimY)
        {
            if (dimX == 1 && dimY == 1)
                return esHuecoLibre(fila, columna);

            if (!esHuecoLibre(fila, columna))
                return false;

            var alto = dimY;
            var ancho = dimX;

            int maxFila = alto + fila;
            int maxColumna = ancho + columna;

            // This first test lets an overrun of one past the edge through. The loop then rejects
            // it. For example, a 2-wide card at column 3 of 4 reaches column 4 and fails there.
            if (maxFila - 1 > MaxFilas || maxColumna - 1 > ColumnasPanel)
                return false;

            bool todasLibres = true;
            for (int iFila = fila; iFila < maxFila && todasLibres; iFila++)
            {
                for (int iColu = columna; iColu < maxColumna && todasLibres; iColu++)
                {
                    if (iFila >= MaxFilas || iColu >= ColumnasPanel)
                        todasLibres = false;
                    else
                        todasLibres &= esHuecoLibre(iFila, iColu);
                }
            }
            return todasLibres;
        }

        private bool ComprobarLayout(int nCol)
        {
            int i = 0;
            bool busquedaActiva = true;
            bool estructuraOK = false;

            while (busquedaActiva && i < MaxFilas)
            {
                if (MatrizPosiciones[i, nCol-1] > 0)
                {
                    busquedaActiva = false;
                    estructuraOK = true;
                }
                i++;
            }
            
            return estructuraOK;
        }

        /// <summary>
        /// By default it clears the column count, so ColumnasPanel recomputes it from the width.
        /// OFFSET can never go above zero here, so the offset is 3 with a scrollbar and 0 without,
        /// and it is subtracted twice. For example, width 691 with 4 columns, margin 2 and no
        /// scroll gives (691 - 8 - 2) / 4 = 170; with scroll, (678 / 4) - 3 = 166.
        /// </summary>
        private int CalcularAnchoColumna(bool resetNumColumnas = true)
        {
            if (resetNumColumnas)
                _nCols = 0;
          
            const int OFFSET = -10;
            int offset = ScrollVisible ? SCROLL_OFFSET : Math.Max(OFFSET, 0); 

            int widthMaximoParaColumnas = this.Width - (MargenH * ColumnasPanel) - MargenH - offset;
            return (int) Math.Floor((decimal)(widthMaximoParaColumnas / ColumnasPanel) - offset);
        }
        private const int SCROLL_OFFSET = 3;
        /// <summary>
        /// Estimates whether cards overflow the visible rows: small cards divided by the column
        /// count and rounded, plus half the count of 2- and 3-tall cards. For example, 6 small
        /// cards in 4 columns round 1.5 to 2, plus 2 tall cards give 1, for 3 rows. Against 454 /
        /// 200 = 2 visible rows, that is true.
        /// </summary>
        private bool ScrollVisible
        {
            get
            {
                int nFilasVisible = Height / AlturaCelda;
                int nTarjetasDimS = _tarjetas.Where(x => x.Dimensiones == Dimensiones.S)?.Count() ?? 0;
                int nTarjetasDimY2 = _tarjetas.Where(x => x.Tamanho.Y == 2)?.Count() ?? 0;
                int nTarjetasDimY3 = _tarjetas.Where(x => x.Tamanho.Y == 3)?.Count() ?? 0;

                int nFilasSTrarjetas = (int)Math.Round((decimal)nTarjetasDimS / ColumnasPanel);
                int nTarjetasDimY = (nTarjetasDimY2 + nTarjetasDimY3) / 2;
                int filasOcupadasEstimadas = nFilasSTrarjetas + nTarjetasDimY;
            
                return filasOcupadasEstimadas > nFilasVisible;
            }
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
        /// Builds the card panel and the loading overlay, both filling the control, with a top-down
        /// flow of title label, progress bar panel and subtitle label.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlTarjetas = new Panel();
            this.pnlCargando = new Controles.IxraLix.MNFlowLayoutPanel();
            this.lblTitleCargando = new Controles.LabelMN();
            this.pnlProgressCargando = new Panel();
            this.progressBar = new ProgressBar();
            this.lblSubtCargando = new Controles.LabelMN();
            this.pnlCargando.SuspendLayout();
            this.pnlProgressCargando.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTarjetas
            // 
            this.pnlTarjetas.AutoScroll = true;
            this.pnlTarjetas.BackColor = SystemColors.Control;
            this.pnlTarjetas.Dock = DockStyle.Fill;
            this.pnlTarjetas.Location = new Point(0, 0);
            this.pnlTarjetas.Name = "pnlTarjetas";
            this.pnlTarjetas.Size = new Size(691, 454);
            this.pnlTarjetas.TabIndex = 2;
            // 
            // pnlCargando
            // 
            this.pnlCargando.BackColor = Color.White;
            this.pnlCargando.Controls.Add(this.lblTitleCargando);
            this.pnlCargando.Controls.Add(this.pnlProgressCargando);
            this.pnlCargando.Controls.Add(this.lblSubtCargando);
            this.pnlCargando.Dock = DockStyle.Fill;
            this.pnlCargando.FlowDirection = FlowDirection.TopDown;
            this.pnlCargando.Location = new Point(0, 0);
            this.pnlCargando.Name = "pnlCargando";
            this.pnlCargando.Padding = new Padding(200, 90, 100, 100);
            this.pnlCargando.Size = new Size(691, 454);
            this.pnlCargando.TabIndex = 2;
            // 
            // lblTitleCargando
            // 
            this.lblTitleCargando.campoTipoFicherocli = null;
            this.lblTitleCargando.Dock = DockStyle.Top;
            this.lblTitleCargando.Estilo = Controles.LabelMN.EEstiloLabel.Normal;
            this.lblTitleCargando.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblTitleCargando.ForeColor = Color.FromArgb(135, 135, 135);
            this.lblTitleCargando.LlaveEtiexcel = null;
            this.lblTitleCargando.LlaveIni = null;
            this.lblTitleCargando.Location = new Point(203, 90);
            this.lblTitleCargando.Name = "lblTitleCargando";
            this.lblTitleCargando.SeccionIni = null;
            this.lblTitleCargando.Size = new Size(400, 90);
            this.lblTitleCargando.TabIndex = 3;
            this.lblTitleCargando.TablaEtiexcel = null;
            this.lblTitleCargando.Text = TEXTO_CARGANDO;
            this.lblTitleCargando.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // pnlProgressCargando
            // 
            this.pnlProgressCargando.Controls.Add(this.progressBar);
            this.pnlProgressCargando.Location = new Point(203, 183);
            this.pnlProgressCargando.Name = "pnlProgressCargando";
            this.pnlProgressCargando.Padding = new Padding(75, 10, 75, 10);
            this.pnlProgressCargando.Size = new Size(400, 72);
            this.pnlProgressCargando.TabIndex = 4;
            // 
            // progressBar
            // 
            this.progressBar.Dock = DockStyle.Fill;
            this.progressBar.Location = new Point(75, 10);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new Size(250, 52);
            this.progressBar.TabIndex = 3;
            // 
            // lblSubtCargando
            // 
            this.lblSubtCargando.campoTipoFicherocli = null;
            this.lblSubtCargando.Dock = DockStyle.Top;
            this.lblSubtCargando.Estilo = Controles.LabelMN.EEstiloLabel.Normal;
            this.lblSubtCargando.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblSubtCargando.ForeColor = Color.FromArgb(135, 135, 135);
            this.lblSubtCargando.LlaveEtiexcel = null;
            this.lblSubtCargando.LlaveIni = null;
            this.lblSubtCargando.Location = new Point(203, 258);
            this.lblSubtCargando.Name = "lblSubtCargando";
            this.lblSubtCargando.SeccionIni = null;
            this.lblSubtCargando.Size = new Size(400, 90);
            this.lblSubtCargando.TabIndex = 5;
            this.lblSubtCargando.TablaEtiexcel = null;
            this.lblSubtCargando.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // MNCardPanel
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.pnlCargando);
            this.Controls.Add(this.pnlTarjetas);
            this.Name = "MNCardPanel";
            this.Size = new Size(691, 454);
            this.pnlCargando.ResumeLayout(false);
            this.pnlProgressCargando.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
