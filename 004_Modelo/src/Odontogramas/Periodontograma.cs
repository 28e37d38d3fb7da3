/*
 * Builds and renders a periodontal chart as a bitmap, one graphic piece per tooth. The tooth set
 * and the scale come from the chart loaded through the periodontogram service. A rebuild
 * (construction, quadrant change, undo, redo, restore or tooth-type toggle) always runs in this
 * order: create pieces and compute the scale, position them in cells, then render. Each render
 * stacks the layers in a fixed order: axes and tooth numbers, division bands, recorded actions or
 * the hover preview, tooth images, and finally three measurement curves per line, read from two
 * string grids of six-digit cells. Mouse position, the current action and its parameter drive
 * click validation and the preview overlay.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;


using Modelo.Auxiliar;
using Modelo.Servicios.ServicioPeriodontogramas;
using Modelo.Servicios;
using Modelo.Odontogramas.Piezas;
using Modelo.Odontogramas.Auxiliar;
using Modelo.Entidades;

namespace Modelo.Odontogramas
{
    public class Periodontograma
    {
        /// <summary>
        /// Pieces in creation order. obtenerSeccion hit-tests them in this order. Every rebuild
        /// replaces the list with new objects, so any piece reference held across
        /// reiniciarPeriodontograma refers to an object that is no longer drawn.
        /// </summary>
        private List<PiezaGraficaPeriodontograma> piezas;

        private string instancia;
        private int numEmpresa;
        private int Codusu;
        private int IdPaciente;
        private int IdPeriodontograma;

        public Modelo.Servicios.ServicioPeriodontogramas.TipoHistorialPeriodont TipoHistorial;

        public event EventHandler ImagenModificada;

        public Image ImagenActual { get; private set; }

        private HistorialPeriodontograma historial;

        public string[,] dataGridViewSup { get; set; }
        public string[,] dataGridViewInf { get; set; }

        /// <summary>
        /// Backing field of AccionActual. obtenerPrevisualizacion reads it directly, so the preview
        /// always reflects the value last set through the property.
        /// </summary>
        private AccionPeriodontograma accion = AccionPeriodontograma.Ninguna;
        private periodontograma periodont = null;
        /// <summary>
        /// Cleared, together with AccionParam, whenever AccionActual is assigned. mouseMove returns
        /// at once while it is null.
        /// </summary>
        public PiezaGraficaPeriodontograma preseleccion = null;
        /// <summary>
        /// The piece currently shown with a hover preview. dibujarPiezas skips it in the normal
        /// pass and draws it last, so it stays on top.
        /// </summary>
        private PiezaGraficaPeriodontograma previsualizada = null;
        /// <summary>
        /// Both lists are emptied and refilled from the action list on each dibujarActuaciones or
        /// dibujarActuacionesGenerales pass, with no duplicates. They back esExtraccion and
        /// esImplante.
        /// </summary>
        private List<int> extracciones = new List<int>();
        private List<int> implantes = new List<int>();
        private CuadranteOdont cuadrante = CuadranteOdont.Todos;
        public CuadranteOdont Cuadrante
        {
            get { return cuadrante; }
            set
            {
                // Assigning the same quadrant does nothing. A real change drops the preview and
                // runs a full rebuild, because cell width, tooth set and vertical positions all
                // depend on the quadrant.
                if (cuadrante != value)
                {
                    cuadrante = value;
                    previsualizada = null;
                    reiniciarPeriodontograma();
                }
            }
        }

        private Servicios.ServicioPeriodontogramas.ServicioPeriodontogramas Servicio;

        public int Ancho { get; private set; }
        public int Alto { get; private set; }

        public int AnchoLienzo { get; private set; }
        public int AltoLienzo { get; private set; }

        public int MargenGeneral { get { return Globales.Dimensionar(60); } }

        public PiezaGraficaPeriodontograma primeraArriba = null;
        public PiezaGraficaPeriodontograma primeraAbajo = null;

        /// <summary>
        /// Sixteen cells of 50 in the full view and eight cells of 100 in a quadrant view, so both
        /// layouts span 800 pixels plus margenIzquierdo.
        /// </summary>
        private int anchoCelda { get { return Cuadrante == CuadranteOdont.Todos ? 50 : 100; } }
        /// <summary>
        /// Recomputed while drawing: centroX in dibujarEjes and centroY in colocarNumero. The
        /// prosthesis and orthodontics marks position themselves from these values, so they are
        /// only meaningful after a render.
        /// </summary>
        private int centroY = 0;
        private int centroX = 0;
        /// <summary>
        /// Per-tooth configuration keyed by tooth number. A present key adds an asterisk to the
        /// tooth label and sets the piece's drawing order from its fecha. Every rebuild, undo, redo
        /// and restore empties it.
        /// </summary>
        private Dictionary<int, periodontpieza> configuraciones = null;
        /// <summary>
        /// Each piece is registered under both NumeroAdulto and Numero, so buscarPieza accepts
        /// either numbering. When two keys collide, the first piece added keeps the key.
        /// </summary>
        private Dictionary<int, PiezaGraficaPeriodontograma> dicPiezas = null;

        /// <summary>
        /// margenIzquierdo is the x of cell 0. celdaActual is a cell counter shared by the
        /// crearPiezas methods. margen is the vertical distance of each jaw row from the canvas
        /// middle in the full view.
        /// </summary>
        private int margenIzquierdo = 15;
        private int celdaActual = 0;
        private int margen = 135;

        /// <param name="ancho">Ancho máximo del lienzo donde se pintará</param>
        /// <param name="alto">Alto máximo del lienzo donde se pintará</param>
        public Periodontograma(string instancia, int numEmpresa, int Codusu, int IdPeriodontograma, int IdPaciente, TipoHistorialPeriodont TipoHistorial, int ancho, int alto)
        {
            // Construction order matters. periodont must be loaded before calcularPorciento, which
            // reads periodont.tipo. Pieces must exist before colocarPiezas positions them.
            // obtenerImagen(true) then produces the first bitmap.
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.Codusu = Codusu;
            this.IdPaciente = IdPaciente;
            this.IdPeriodontograma = IdPeriodontograma;
            this.TipoHistorial = TipoHistorial;

            historial = new HistorialPeriodontograma(instancia, numEmpresa, Codusu, IdPeriodontograma, IdPaciente, TipoHistorial);
            Servicio = Factorias.Servicios.ServicioPeriodontogramas;

            // Globales.Porciento is a shared static scale. Resetting it here means the previous
            // chart's scale is not carried over; calcularPorciento later overwrites it.
            Globales.Porciento = 100;
            piezas = new List<PiezaGraficaPeriodontograma>();

            AnchoLienzo = ancho;
            AltoLienzo = alto;
            Ancho = ancho;
            Alto = alto;
            configuraciones = new Dictionary<int, periodontpieza>();
            piezas = new List<PiezaGraficaPeriodontograma>();
            dicPiezas = new Dictionary<int, PiezaGraficaPeriodontograma>();
            periodont = Servicio.buscarPeriodontograma(instancia, numEmpresa, IdPeriodontograma);
            calcularPorciento();
            colocarPiezas();
            obtenerImagen(true);
        }

        /// <summary>
        /// Follows the same load, scale, place and render sequence as the sized constructor.
        /// </summary>
        public Periodontograma(string instancia, int numEmpresa, int Codusu, int IdPeriodontograma, int IdPaciente, TipoHistorialPeriodont TipoHistorial, List<segperiodont> actuaciones)
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.Codusu = Codusu;
            this.IdPaciente = IdPaciente;
            this.IdPeriodontograma = IdPeriodontograma;
            this.TipoHistorial = TipoHistorial;


            Servicio = Factorias.Servicios.ServicioPeriodontogramas;

            Globales.Porciento = 100;

            configuraciones = new Dictionary<int, periodontpieza>();
            piezas = new List<PiezaGraficaPeriodontograma>();
            dicPiezas = new Dictionary<int, PiezaGraficaPeriodontograma>();
            periodont = Servicio.buscarPeriodontograma(instancia, numEmpresa, IdPeriodontograma);
            calcularPorciento();
            colocarPiezas();
            obtenerImagen(true);
        }

        public void reiniciarPeriodontograma()
        {
            // New collections are created rather than cleared, so piece objects from the previous
            // build are detached. ActuacionesSalvadas is kept and redrawn with the initial render.
            piezas = new List<PiezaGraficaPeriodontograma>();
            configuraciones = new Dictionary<int, periodontpieza>();

            dicPiezas = new Dictionary<int, PiezaGraficaPeriodontograma>();
            calcularPorciento();
            colocarPiezas();
            obtenerImagen(true);
        }

        /// <summary>
        /// Renders into a fresh ARGB bitmap of the canvas size. With inicializar true, it drops the
        /// preview, reloads each piece's initial image and replays ActuacionesSalvadas. Otherwise
        /// it draws the preview, if enabled, and then re-applies the saved actions without
        /// rebuilding the list.
        /// </summary>
        private void obtenerImagen(bool inicializar)
        {
            try
            {
                if (inicializar) previsualizada = null;
                ImagenActual = new Bitmap(AnchoLienzo, AltoLienzo, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

                Graphics lienzo = Graphics.FromImage(ImagenActual);
                // dibujarEjes clears to white first, so it must run before any other layer.
                dibujarEjes(lienzo);
                dibujarLineasDivision(lienzo);
                
                if (inicializar)
                {
                    inicializarPiezas();
                    dibujarActuaciones(lienzo, ActuacionesSalvadas, null);
                }
                else
                {
                    if (PrevisualizacionActivada) obtenerPrevisualizacion(lienzo);
                    dibujarActuacionesGenerales(lienzo, ActuacionesSalvadas);
                }
                // Tooth images go on top of the axes and bands, and the measurement curves go last
                // so they stay visible over the teeth.
                dibujarPiezas(lienzo);
                dibujarLineasSobreDientes(lienzo);
                lienzo.Dispose();
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordError(ex.ToString());
            }
        }

        /// <summary>
        /// Draws two centre axes and four sets of nine lines, 4 pixels apart. The sets start from
        /// offsets of centroX and move outward. For example, top starts at centroX-318 and its
        /// first line lands at centroX-322. down starts at centroX-270 and its first line lands at
        /// centroX-266.
        /// </summary>
        public void dibujarTablaSuperior(Graphics lienzo)
        {
            Pen BluePen = new Pen(Color.Black);
            Pen RojoPen = new Pen(Color.Blue);

            lienzo.DrawLine(BluePen, MargenGeneral / 2, centroY, Ancho - MargenGeneral / 2, centroY);
            lienzo.DrawLine(BluePen, centroX, MargenGeneral, centroX, Alto - MargenGeneral);

            int top = centroX - 262 - 56;
            int down = centroX - 270;
            int top2 = centroX - 112;
            int down2 = centroX - 64;

            for (int i = 0; i < 9; ++i)
            {

                top -= 4;
                down += 4;
                top2 -= 4;
                down2 += 4;

                lienzo.DrawLine(RojoPen, MargenGeneral / 2, top, Ancho - MargenGeneral / 2, top);
                lienzo.DrawLine(RojoPen, MargenGeneral / 2, down, Ancho - MargenGeneral / 2, down);
                lienzo.DrawLine(RojoPen, MargenGeneral / 2, top2, Ancho - MargenGeneral / 2, top2);
                lienzo.DrawLine(RojoPen, MargenGeneral / 2, down2, Ancho - MargenGeneral / 2, down2);
            }

            // Tooth labels are drawn over the lines for every piece, with no quadrant filter.
            foreach (PiezaGraficaPeriodontograma pieza in piezas)
                colocarNumero(lienzo, pieza);
        }

        /// <summary>
        /// Replaces the saved actions and re-positions the pieces before rendering. Positions
        /// therefore reflect the current canvas and quadrant even without a full rebuild.
        /// </summary>
        public void pintar(Graphics lienzo, List<segperiodont> Actuaciones, bool inicializar)
        {
            ActuacionesSalvadas = Actuaciones;
            colocarPiezas();
            obtenerImagen(inicializar);

            colocarImagen(lienzo);
        }

        /// <summary>
        /// Clears the target to the background colour, then stretches ImagenActual to the canvas
        /// size.
        /// </summary>
        private void colocarImagen(Graphics lienzo)
        {
            borrarLienzo(lienzo, AnchoLienzo, AltoLienzo);
            if (ImagenActual != null)
                lienzo.DrawImage(ImagenActual, 0, 0, AnchoLienzo, AltoLienzo);
        }

        /// <summary>
        /// Lógica que se ejecuta cuando el usuario presiona el botón izquierdo del ratón sobre el odontograma
        /// </summary>
        /// <param name="x">Coordenada x del click</param>
        /// <param name="y">Coordenada y del click</param>
        public SeccionPeriodont leftClick(int x, int y, bool puente)
        {
            // Hit-tests first and returns null when no action is selected. A general action
            // returns the section as found, possibly null. Any other action needs a section with a
            // piece on which the operation is valid, judged against the saved actions and
            // AccionParam.
            var seccion = obtenerSeccion(x, y);
            if (AccionActual == AccionPeriodontograma.Ninguna)
                return null;

            if (seccion != null && !HistorialPeriodontograma.esAccionGeneral(AccionActual) && 
                (seccion.Pieza == null || !HistorialPeriodontograma.esOperacionValida(AccionActual, seccion.Pieza.Pieza, ActuacionesSalvadas, AccionParam)))
                return null;

            return seccion;
        }

        //Lógica que se ejecuta cuando el usuario mueve el ratón sobre el odontograma
        public bool mouseMove(int x, int y)
        {
            // Returns false in every case. When a preselection exists it also turns the preview
            // off.
            if (preseleccion == null) return false;

            PrevisualizacionActivada = false;
            int movX = x - MouseX;
            int movY = y - MouseY;

            bool cambio = false;

            return cambio;
        }

        public void restaurar(bool definitiva)
        {
            // Removes the stored piece configuration for this chart through the service, then
            // rebuilds from scratch.
            Servicio.borrarPiezaConfig(instancia, numEmpresa, IdPeriodontograma);
            configuraciones = new Dictionary<int, periodontpieza>();
            reiniciarPeriodontograma();
        }

        public void deshacer()
        {
            // The service changes the stored chart. The local configuration cache is dropped and
            // everything is rebuilt so the image follows the stored state.
            Servicio.Deshacer(instancia, numEmpresa, IdPeriodontograma);
            configuraciones = new Dictionary<int, periodontpieza>();
            reiniciarPeriodontograma();

        }

        public void rehacer()
        {
            Servicio.Rehacer(instancia, numEmpresa, IdPeriodontograma);
            configuraciones = new Dictionary<int, periodontpieza>();
            reiniciarPeriodontograma();

        }

        /// <summary>
        /// Precondition: numero must belong to a built piece, under either numbering. Otherwise
        /// buscarPieza returns null and reading Imagen throws.
        /// </summary>
        public Image previsualizarPieza(int numero)
        {
            PiezaGraficaPeriodontograma pieza = buscarPieza(numero);
            return pieza.Imagen;
        }

        /// <summary>
        /// Creates one piece per tooth number and computes the shared scale. Numbers run from 11 to
        /// 48, skipping 19, 20, 29, 30, 39 and 40, which leaves 32 teeth in the full view.
        /// </summary>
        private void calcularPorciento()
        {
            float porciento = 100.0F;
            piezas.Clear();
            dicPiezas.Clear();
            Globales.Porciento = 100;
            for (int i = 11; i <= 48; ++i)
            {
                if (i == 19 || i == 20 || i == 29 || i == 30 || i == 39 || i == 40) continue;

                // Quadrant filter: upper left keeps 11–18, upper right 21–28, lower left 41–48 (i
                // ≥ 40, and 40 is already skipped) and lower right 31–38.
                switch (Cuadrante)
                {
                    case CuadranteOdont.SuperiorIzquierdo: if (i > 18) continue; break;
                    case CuadranteOdont.SuperiorDerecho: if (i <= 18 || i > 28) continue; break;
                    case CuadranteOdont.InferiorIzquierdo: if (i < 40) continue; break;
                    case CuadranteOdont.InferiorDerecho: if (i <= 28 || i > 40) continue; break;
                }
                Pieza plantilla = new Pieza(i, periodont.tipo == 0);
                PiezaGraficaPeriodontograma pieza = new PiezaGraficaPeriodontograma(plantilla, 0, 0);
                piezas.Add(pieza);
                // Registered under both numbers so lookups by either numbering find the same
                // piece.
                if (!dicPiezas.ContainsKey(pieza.NumeroAdulto)) dicPiezas.Add(pieza.NumeroAdulto, pieza);
                if (!dicPiezas.ContainsKey(pieza.Numero)) dicPiezas.Add(pieza.Numero, pieza);

                // Only pieces wider than a cell lower the scale, and the narrowest fit wins.
                // Example: cell 50 and template width 80 give 62.5, which Convert.ToInt32 rounds
                // to 62.
                if (plantilla.Ancho > anchoCelda)
                {
                    float p = (float)anchoCelda / plantilla.Ancho * 100;
                    porciento = Math.Min(p, porciento);
                }
            }
            // When no tooth overflows its cell, the scale becomes 150 instead of staying at 100.
            if (porciento == 100.0F) porciento = 150.0F;
            Globales.Porciento = Convert.ToInt32(porciento);
        }

        /// <summary>
        /// Unknown tooth numbers count as enabled.
        /// </summary>
        public bool piezaDeshabilitada(int diente)
        {
            PiezaGraficaPeriodontograma pieza = buscarPieza(diente);
            if (pieza != null) return pieza.Deshabilitada;
            return false;
        }

        public bool esImplante(int pieza)
        {
            return implantes.Contains(pieza);
        }

        public bool esExtraccion(int pieza)
        {
            return extracciones.Contains(pieza);
        }

        public PiezaGraficaPeriodontograma buscarPieza(int numero)
        {
            if (dicPiezas.ContainsKey(numero)) return dicPiezas[numero]; else return null;
        }


        /// <summary>
        /// Returns the first section hit in piezas order, or null when no piece reports a section
        /// at that point.
        /// </summary>
        public SeccionPeriodont obtenerSeccion(int x, int y)
        {
            foreach (PiezaGraficaPeriodontograma pieza in piezas)
            {
                SeccionPeriodont seccion = pieza.obtenerSeccion(x, y);
                if (seccion != null) return seccion;
            }
            return null;
        }

        /// <summary>
        /// The colour is always the diagnostic colour from the configuration. The actuacion
        /// argument does not affect it.
        /// </summary>
        private Color obtenerColor(Config config, segperiodont actuacion)
        {
            Color color = Color.FromArgb(config.ColorDiagnostico);
            return color;
        }

        #region Líneas e Imágen
        /// <summary>
        /// Does nothing until a chart is loaded. celdaActual is reset here and in the left-side
        /// creators. The right-side creators continue the count, so in the full view 21–28 and
        /// 31–38 fill cells 8–15.
        /// </summary>
        private void colocarPiezas()
        {
            if (periodont == null) return;

            celdaActual = 0;
            switch (Cuadrante)
            {
                case CuadranteOdont.Todos:
                    crearPiezasArribaIzq();
                    crearPiezasArribaDer();
                    crearPiezasAbajoIzq();
                    crearPiezasAbajoDer();
                    break;
                case CuadranteOdont.SuperiorIzquierdo: crearPiezasArribaIzq(); break;
                case CuadranteOdont.SuperiorDerecho: crearPiezasArribaDer(); break;
                case CuadranteOdont.InferiorIzquierdo: crearPiezasAbajoIzq(); break;
                case CuadranteOdont.InferiorDerecho: crearPiezasAbajoDer(); break;
            }
        }

        /// <summary>
        /// Places 18 down to 11 left to right in cells 0–7. Each piece is vertically centred on its
        /// row: the canvas middle in the zoomed quadrant, or 135 above it in the full view.
        /// </summary>
        private void crearPiezasArribaIzq()
        {
            celdaActual = 0;
            for (int i = 18; i >= 11; --i)
            {

                PiezaGraficaPeriodontograma pieza = buscarPieza(i);
                asignarTipoPieza(pieza);
                int y = Cuadrante == CuadranteOdont.SuperiorIzquierdo ? Alto / 2 : Alto / 2 - margen;
                // Example in the full view: tooth 16 is in cell 2, so x = 15 + 2·50 + 3 = 118.
                int x = margenIzquierdo + celdaActual * anchoCelda + obtenerEspaciadoDiente(i);
                pieza.Ubicacion = new Point(x, y - pieza.Alto / 2);
                celdaActual++;
            }
        }

        /// <summary>
        /// Does not reset celdaActual. In the full view tooth 21 lands in cell 8, at x = 15 + 8·50
        /// + 15 = 430. In its own quadrant colocarPiezas has already reset the counter to 0.
        /// </summary>
        private void crearPiezasArribaDer()
        {
            for (int i = 21; i <= 28; ++i)
            {
                PiezaGraficaPeriodontograma pieza = buscarPieza(i);
                asignarTipoPieza(pieza);
                int y = Cuadrante == CuadranteOdont.SuperiorDerecho ? Alto / 2 : Alto / 2 - margen;
                int x = margenIzquierdo + celdaActual * anchoCelda + obtenerEspaciadoDiente(i);
                pieza.Ubicacion = new Point(x, y - pieza.Alto / 2);
                celdaActual++;
            }
        }

        /// <summary>
        /// Lower row mirrors the upper one. 48 down to 41 fill cells 0–7, centred 135 below the
        /// canvas middle in the full view.
        /// </summary>
        private void crearPiezasAbajoIzq()
        {
            celdaActual = 0;
            for (int i = 48; i >= 41; --i)
            {

                PiezaGraficaPeriodontograma pieza = buscarPieza(i);
                asignarTipoPieza(pieza);
                int y = Cuadrante == CuadranteOdont.InferiorIzquierdo ? Alto / 2 : Alto / 2 + margen;
                int x = margenIzquierdo + celdaActual * anchoCelda + obtenerEspaciadoDiente(i);
                pieza.Ubicacion = new Point(x, y - pieza.Alto / 2);
                celdaActual++;
            }
        }

        /// <summary>
        /// Continues the counter after 41, like crearPiezasArribaDer.
        /// </summary>
        private void crearPiezasAbajoDer()
        {
            for (int i = 31; i <= 38; ++i)
            {
                PiezaGraficaPeriodontograma pieza = buscarPieza(i);
                asignarTipoPieza(pieza);
                int y = Cuadrante == CuadranteOdont.InferiorDerecho ? Alto / 2 : Alto / 2 + margen;
                int x = margenIzquierdo + celdaActual * anchoCelda + obtenerEspaciadoDiente(i);
                pieza.Ubicacion = new Point(x, y - pieza.Alto / 2);
                celdaActual++;
            }
        }

        /// <summary>
        /// A stored TipoPeriodont value, keyed by the chart id and adult tooth number, overrides
        /// the chart-wide type, where tipo 0 means adult. bool.Parse accepts only true or false
        /// text and throws on anything else.
        /// </summary>
        private void asignarTipoPieza(PiezaGraficaPeriodontograma pieza)
        {
            var val = Factorias.Servicios.ServicioOdontogramas.obtenerConfig(instancia, numEmpresa, IdPeriodontograma.ToString(), "TipoPeriodont", pieza.NumeroAdulto.ToString());
            if (!string.IsNullOrEmpty(val))
                pieza.Pieza.Adulto = bool.Parse(val);
            else
                pieza.Pieza.Adulto = periodont.tipo == 0;
            // A piece is disabled only when it is not adult and its configuration marks it as
            // absent in children.
            pieza.Deshabilitada = !pieza.Pieza.Adulto && pieza.Pieza.Config.NoEstaEnMenores;
            // With a stored value the label is computed: for example, tooth 11 reads 11 as adult
            // and 51 as non-adult. Without one it falls back to the piece's own Numero.
            if (!string.IsNullOrEmpty(val))
                pieza.Texto = (pieza.Pieza.Adulto ? pieza.NumeroAdulto : pieza.NumeroAdulto + 40).ToString();
            else
                pieza.Texto = pieza.Numero.ToString();
        }

        /// <summary>
        /// Configured teeth take their fecha as drawing order, so later entries are painted over
        /// earlier ones. Teeth outside the active quadrant and the previewed tooth are skipped, and
        /// the previewed tooth is drawn last.
        /// </summary>
        private void dibujarPiezas(Graphics lienzo)
        {
            foreach (var id in configuraciones.Keys)
            {
                var ppp = buscarPieza(id);
                if (ppp != null)
                    ppp.Orden = configuraciones[id].fecha;
            }

            foreach (PiezaGraficaPeriodontograma pieza in piezas.OrderBy(p => p.Orden))
            {

                if ((previsualizada == null || (previsualizada != null && pieza.Numero != previsualizada.Numero)) && piezaActiva(pieza.NumeroAdulto))
                {
                    pieza.rotar();
                    Pintor.dibujarPieza(lienzo, pieza);
                }
            }

            if (previsualizada != null)
                Pintor.dibujarPieza(lienzo, previsualizada);
        }

        /// <summary>
        /// Reloads every piece's initial image, in descending Orden, before saved actions are
        /// replayed onto the pieces.
        /// </summary>
        private void inicializarPiezas()
        {
            foreach (PiezaGraficaPeriodontograma pieza in piezas.OrderByDescending(p => p.Orden))
            {
                pieza.cargarImagenInicial();
            }


        }

        private void borrarLienzo(Graphics lienzo, int ancho, int alto)
        {
            SolidBrush fondo = new SolidBrush(Globales.ColorFondo);
            lienzo.FillRectangle(fondo, 0, 0, ancho, alto);
        }

        /// <summary>
        /// When enabled in the configuration, draws nine lines per band, each step moving outward
        /// by 4 pixels in the full view or 8 in a quadrant. Example in the full view with Alto 600:
        /// the first band starts at 240 and runs 236, 232 … 204, and the second starts at 80 and
        /// runs 84 … 116.
        /// </summary>
        private void dibujarLineasDivision(Graphics lienzo)
        {
            Config config = Metadatos.ConfigOdontograma(instancia, numEmpresa, Codusu);
            int factor = Cuadrante == CuadranteOdont.Todos ? 4 : 8;
            if (config.MostrarLineasDivision)
            {
                Pen pen = new Pen(Color.Blue);
                int superior = Alto / 2 - (Cuadrante == CuadranteOdont.Todos ? 60 : lineaZoomArriba);
                int inferior = Cuadrante == CuadranteOdont.Todos ? Alto / 2 - 220 : Alto / 2 + lineaZoomAbajo;
                int superiorInfe = Alto / 2 + 95;
                int inferiorInfe = Alto / 2 + 170;
                for (int i = 0; i < 9; ++i)
                {
                    superior -= factor;
                    inferior += factor;
                    superiorInfe -= factor;
                    inferiorInfe += factor;
                    lienzo.DrawLine(pen, 0, superior, Ancho, superior);
                    lienzo.DrawLine(pen, 0, inferior, Ancho, inferior);
                    // The two lower-jaw bands, starting at Alto/2+95 and Alto/2+170, exist only in
                    // the full view.
                    if (Cuadrante == CuadranteOdont.Todos)
                    {
                        lienzo.DrawLine(pen, 0, superiorInfe, Ancho, superiorInfe);
                        lienzo.DrawLine(pen, 0, inferiorInfe, Ancho, inferiorInfe);
                    }
                }
            }
        }

        /// <summary>
        /// Per-tooth horizontal nudge added to the cell x, in pixels. Negative values shift left,
        /// and unlisted numbers get 0.
        /// </summary>
        private int obtenerEspaciadoDiente(int diente)
        {
            int espaciado = 0;
            switch (diente)
            {
                case 17: case 18: espaciado = 0; break;
                case 16: espaciado = 3; break;
                case 15: espaciado = 5; break;
                case 13: case 14: espaciado = 0; break;
                case 11: case 12: espaciado = 5; break;
                case 21: case 22: espaciado = 15; break;
                case 23: case 24: case 25: espaciado = 10; break;
                case 26: case 27: espaciado = 8; break;
                case 28: espaciado = 10; break;
                case 46: case 47: case 48: espaciado = 20; break;
                case 43: case 44: case 45: espaciado = 20; break;
                case 41: case 42: espaciado = 27; break;
                case 31: case 32: espaciado = 10; break;
                case 33: case 34: case 35: espaciado = 2; break;
                case 36: espaciado = -10; break;
                case 37: espaciado = -8; break;
                case 38: espaciado = -6; break;
            }

            return espaciado;
        }

        //Obtener el valor de la celda de un dataGridView
        //Pos es la posición, 1, 2 ó 3, columna y fila son la celda en si
        //esDataGridViewSup indica si se lee la tabla superior
        private int obtenerValorDataGridView(int pos, int columna, int fila, bool esDataGridViewSup)
        {
            int resul = 0;
            string celda = "";
            if (esDataGridViewSup)
            {
                celda = dataGridViewSup[fila, columna];
            }
            else
            {
                celda = dataGridViewInf[fila, columna];
            }
            // Each cell is six digits: pos 1 reads characters 0–1, pos 2 reads 2–3 and pos 3 reads
            // 4–5. For example, "030405" with pos 2 gives 4. Any other pos returns 0. A null,
            // shorter or non-numeric cell throws.
            switch (pos)
            {
                case 1: resul = int.Parse(celda.Substring(0, 2)); break;
                case 2: resul = int.Parse(celda.Substring(2, 2)); break;
                case 3: resul = int.Parse(celda.Substring(4, 2)); break;
            }
            return resul;
        }

        /// <summary>
        /// Sets centroX, draws the horizontal axis and, in the full view only, the vertical
        /// midline. It then labels each active tooth.
        /// </summary>
        private void dibujarEjes(Graphics lienzo)
        {
            lienzo.Clear(Color.White);

            Pen RojoPen = new Pen(Color.Black);
            int y = Cuadrante == CuadranteOdont.Todos ? 0 : Alto / 2;
            // 15 + 50·8 in the full view and 15 + 100·4 in a quadrant, so the split between left
            // and right sides is at x 415 in both layouts.
            centroX = margenIzquierdo + anchoCelda * (Cuadrante == CuadranteOdont.Todos ? 8 : 4);

            // The axis is at the canvas middle in the full view, at 460 for upper quadrants and at
            // 30 for lower ones. colocarNumero uses the same values for centroY.
            if (Cuadrante == CuadranteOdont.Todos)
                lienzo.DrawLine(RojoPen, 0, AltoLienzo / 2, Ancho, AltoLienzo / 2);
            else if (Cuadrante == CuadranteOdont.SuperiorIzquierdo || Cuadrante == CuadranteOdont.SuperiorDerecho)
                lienzo.DrawLine(RojoPen, 0, 460, Ancho, 460);
            else
                lienzo.DrawLine(RojoPen, 0, 30, Ancho, 30);

            if (Cuadrante == CuadranteOdont.Todos)
                lienzo.DrawLine(RojoPen, centroX, 30, centroX, AltoLienzo - 30);

            foreach (PiezaGraficaPeriodontograma pieza in piezas)
                if (piezaActiva(pieza.NumeroAdulto))
                    colocarNumero(lienzo, pieza);
        }

        /// <summary>
        /// Centres the label on the tooth with a 4-pixel tick on the axis. Inverted teeth get their
        /// label above the axis and the others below it. A configured tooth gets an asterisk.
        /// </summary>
        private void colocarNumero(Graphics lienzo, PiezaGraficaPeriodontograma piezaGrafica)
        {
            SolidBrush sb = new SolidBrush(Color.Red);
            Pen penLinea = new Pen(Color.Black);
            Font font = new Font("Arial", 10);
            SizeF size = lienzo.MeasureString(piezaGrafica.Pieza.Numero.ToString(), font);
            int x = piezaGrafica.Ubicacion.X + piezaGrafica.Pieza.Ancho / 2;
            centroY = AltoLienzo / 2;

            if (Cuadrante == CuadranteOdont.SuperiorIzquierdo || Cuadrante == CuadranteOdont.SuperiorDerecho) 
                centroY = 460;
            if (Cuadrante == CuadranteOdont.InferiorIzquierdo || Cuadrante == CuadranteOdont.InferiorDerecho) 
                centroY = 30;

            int y = centroY;
            if (piezaGrafica.Pieza.Orientacion == PiezaOrientacion.Invertida) 
                y -= Convert.ToInt32(size.Height) - 2;
            else
                y += 2;

            string texto = piezaGrafica.Texto;
            if (configuraciones.ContainsKey(piezaGrafica.Pieza.Numero)) texto += "*";

            lienzo.DrawLine(penLinea, x, centroY - 2, x, centroY + 2);
            lienzo.DrawString(texto, font, sb, x - (Convert.ToInt32(size.Width / 2)), y);
        }

        /// <summary>
        /// Replays the given actions and rebuilds ActuacionesSalvadas so it keeps only the actions
        /// that could be executed. A null list leaves the saved list untouched but still empties
        /// the implant and extraction lists.
        /// </summary>
        private void dibujarActuaciones(Graphics lienzo, List<segperiodont> Actuaciones, PiezaGraficaPeriodontograma pieza)
        {
            try
            {
                implantes.Clear();
                extracciones.Clear();
                if (Actuaciones == null) return;

                Dictionary<int, PiezaGraficaPeriodontograma> plantillaDivididaPar = new Dictionary<int, PiezaGraficaPeriodontograma>();
                // The property is replaced before the loop, while the loop iterates the list
                // passed in. Each validity check inside ejecutarAccion therefore sees only the
                // actions accepted so far.
                ActuacionesSalvadas = new List<segperiodont>();
                Config config = Metadatos.ConfigOdontograma(instancia, numEmpresa, Codusu);

                foreach (segperiodont actuacion in Actuaciones)
                {
                    // With a piece filter, the first action for a different tooth ends the whole
                    // pass, not just that iteration, and the preview step is skipped.
                    if (pieza != null && pieza.Numero != actuacion.diente) return;

                    SeccionPeriodont seccion = new SeccionPeriodont();
                    seccion.Pieza = buscarPieza(actuacion.diente);

                    AccionPeriodontograma accion = AccionPeriodontograma.Ninguna;
                    // An empty code means no action. An unknown name makes Enum.Parse throw, which
                    // aborts the rest of the pass into the log.
                    if (!string.IsNullOrEmpty(actuacion.codGrafico))
                        accion = (AccionPeriodontograma)Enum.Parse(typeof(AccionPeriodontograma), actuacion.codGrafico);

                    if (accion == AccionPeriodontograma.Extraccion && !extracciones.Contains(actuacion.diente)) extracciones.Add(actuacion.diente);
                    if (accion == AccionPeriodontograma.Implante && !implantes.Contains(actuacion.diente)) implantes.Add(actuacion.diente);

                    Color color = obtenerColor(config, actuacion);

                    bool ejecutado = ejecutarAccion(lienzo, accion, seccion, color, true, actuacion.dato);
                    if (ejecutado) ActuacionesSalvadas.Add(actuacion);
                }

                if (PrevisualizacionActivada) obtenerPrevisualizacion(lienzo);
            }
            catch (Exception e)
            {
                Logs.LogManager.RecordError(e.ToString());
            }
        }

        /// <summary>
        /// Same replay as dibujarActuaciones, but it neither rebuilds ActuacionesSalvadas nor
        /// reacts to failed actions. It is used for the non-initial renders.
        /// </summary>
        private void dibujarActuacionesGenerales(Graphics lienzo, List<segperiodont> Actuaciones)
        {
            try
            {
            if (Actuaciones == null) return;
            implantes.Clear();
            extracciones.Clear();
            Dictionary<int, PiezaGraficaPeriodontograma> plantillaDivididaPar = new Dictionary<int, PiezaGraficaPeriodontograma>();
            Config config = Metadatos.ConfigOdontograma(instancia, numEmpresa, Codusu);

            foreach (segperiodont actuacion in Actuaciones)
            {
                SeccionPeriodont seccion = new SeccionPeriodont();
                seccion.Pieza = buscarPieza(actuacion.diente);

                AccionPeriodontograma accion = AccionPeriodontograma.Ninguna;
                if (!string.IsNullOrEmpty(actuacion.codGrafico))
                    accion = (AccionPeriodontograma)Enum.Parse(typeof(AccionPeriodontograma), actuacion.codGrafico);

                if (accion == AccionPeriodontograma.Extraccion && !extracciones.Contains(actuacion.diente)) extracciones.Add(actuacion.diente);
                if (accion == AccionPeriodontograma.Implante && !implantes.Contains(actuacion.diente)) implantes.Add(actuacion.diente);

                    Color color = obtenerColor(config, actuacion);

                    ejecutarAccion(lienzo, accion, seccion, color, true, actuacion.dato);
            }
            }
            catch (Exception e)
            {
                Logs.LogManager.RecordError(e.ToString());
            }
        }

        private int lineaZoomArriba = 75;
        private int lineaZoomAbajo = 65;

        /// <summary>
        /// Draws the current action at the last mouse position as a non-definitive preview and
        /// tracks which piece shows it. Furcas never preview. Colours come from the configuration:
        /// the diagnostic colour, or the pending-treatment colour for treatment histories. Errors
        /// are swallowed.
        /// </summary>
        private void obtenerPrevisualizacion(Graphics lienzo)
        {
            try
            {
                SeccionPeriodont seccion = obtenerSeccion(MouseX, MouseY);
                if (seccion != null || HistorialPeriodontograma.esAccionGeneral(AccionActual))
                {
                    if (!HistorialPeriodontograma.esAccionGeneral(AccionActual) && 
                        (seccion.Pieza == null || !HistorialPeriodontograma.esOperacionValida(AccionActual, seccion.Pieza.Pieza, ActuacionesSalvadas, AccionParam)))
                        return;

                    if (AccionActual == AccionPeriodontograma.Furcas) return;
                    Config config = Metadatos.ConfigOdontograma(instancia, numEmpresa, Codusu);
                    Color color = Color.FromArgb(config.ColorDiagnostico);
                    if (TipoHistorial == TipoHistorialPeriodont.Tratamiento)
                        color = Color.FromArgb(config.ColorTratamientoPendiente);

                    // Moves the preview flag from the previously previewed piece to the one under
                    // the mouse, so only one piece carries it at a time.
                    if (seccion != null && !HistorialPeriodontograma.esAccionGeneral(accion))
                    {
                        if (previsualizada != null)
                        {
                            if (previsualizada != seccion.Pieza)
                            {
                                previsualizada.PrevisualizacionActivada = false;
                                seccion.Pieza.PrevisualizacionActivada = true;
                                previsualizada = seccion.Pieza;
                            }
                        }
                        else
                        {
                            seccion.Pieza.PrevisualizacionActivada = true;
                            previsualizada = seccion.Pieza;
                        }
                    }

                    // AccionParam is passed as the action parameter, so a preview of mobility or
                    // furcation uses the same parameter a click would.
                    if (ejecutarAccion(lienzo, accion, seccion, color, false, AccionParam) 
                        && !HistorialPeriodontograma.esAccionGeneral(accion))
                    {
                        seccion.Pieza.previsualizar(accion, !PrevisualizacionActivada);
                    }
                }
                else
                {
                    // Nothing valid under the mouse, so the preview is cleared.
                    if (previsualizada != null)
                    {
                        previsualizada.PrevisualizacionActivada = false;
                        previsualizada = null;
                    }
                }
            }
            catch { }
        }

        #endregion

        #region General

        /// <summary>
        /// Changing the action cancels any preselection and its parameter and removes the active
        /// preview. The next render then starts without stale overlay state.
        /// </summary>
        public AccionPeriodontograma AccionActual { get { return accion; } set { accion = value; if (preseleccion != null) { preseleccion = null; AccionParam = null; } if (previsualizada != null) { previsualizada.PrevisualizacionActivada = false; previsualizada = null; } } }
        public object AccionParam { get; set; }

        public bool PrevisualizacionActivada { get;set; }
        /// <summary>
        /// In the full view every tooth counts as active.
        /// </summary>
        private bool piezaActiva(int num)
        {
            switch (Cuadrante)
            {
                case CuadranteOdont.SuperiorIzquierdo: return num >= 11 && num <= 18;
                case CuadranteOdont.SuperiorDerecho: return num >= 21 && num <= 28;
                case CuadranteOdont.InferiorIzquierdo: return num >= 41 && num <= 48;
                case CuadranteOdont.InferiorDerecho: return num >= 31 && num <= 38;
            }
            return true;
        }

        /// <summary>
        /// Last mouse position. The preview hit-test reads it, not the coordinates passed to
        /// leftClick.
        /// </summary>
        public int MouseX { get;set; }

        public int MouseY { get; set; }

        public List<segperiodont> ActuacionesSalvadas { get; set; }
        #endregion

        /// <summary>
        /// Persists the toggled type under the same table and key that asignarTipoPieza reads, so
        /// the change survives rebuilds. The rebuild creates new pieces, so the pieza argument is
        /// not part of the chart afterwards.
        /// </summary>
        public void cambiarTipoPieza(PiezaGraficaPeriodontograma pieza)
        {
            bool val = pieza.Pieza.Adulto;
            val = !val;
            odontconfig cfg = new odontconfig();
            cfg.usuario = IdPeriodontograma.ToString();
            cfg.tabla = "TipoPeriodont";
            cfg.llave = pieza.NumeroAdulto.ToString();
            cfg.valor = val.ToString();
            Factorias.Servicios.ServicioOdontogramas.salvarConfig(instancia, numEmpresa, cfg);


            pieza.Pieza.Adulto = val;
            pieza.Deshabilitada = !pieza.Pieza.Adulto && periodont.tipo == 1 && pieza.Pieza.Config.NoEstaEnMenores;
            reiniciarPeriodontograma();
        }

        /// <summary>
        /// Non-general actions need a section whose piece accepts the operation; otherwise nothing
        /// is drawn and false is returned. Actions without a case here still return true.
        /// definitiva separates recorded drawing from previews.
        /// </summary>
        private bool ejecutarAccion(Graphics lienzo, AccionPeriodontograma accion, SeccionPeriodont seccion, Color color, bool definitiva, object param)
        {
            if (!Modelo.Odontogramas.Auxiliar.HistorialPeriodontograma.esAccionGeneral(accion))
            {
                if (seccion == null) return false;
                if (seccion.Pieza == null || !Modelo.Odontogramas.Auxiliar.HistorialPeriodontograma.esOperacionValida(accion, seccion.Pieza.Pieza, ActuacionesSalvadas, param))
                    return false;
            }

            switch (accion)
            {
                // Implants are always drawn in red, whatever colour is passed.
                case AccionPeriodontograma.Implante: seccion.Pieza.colocarImplante(Color.Red, definitiva); break;
                case AccionPeriodontograma.Extraccion: seccion.Pieza.extraerPieza(color, definitiva); break;
                case AccionPeriodontograma.Movilidad: seccion.Pieza.colocarMovilidad(color, definitiva, param); break;
                case AccionPeriodontograma.ImpactoAlimento: seccion.Pieza.colocarImpactoAlimento(color, definitiva); break;
                case AccionPeriodontograma.Reconstruccion: seccion.Pieza.colocarReconstruccion(color, definitiva); break;
                case AccionPeriodontograma.Sangrado: seccion.Pieza.colocarSangrado(color, definitiva); break;
                case AccionPeriodontograma.Supurado: seccion.Pieza.colocarSupurado(color, definitiva); break;
                case AccionPeriodontograma.Inclinacion: seccion.Pieza.colocarInclinacion(color, definitiva); break;
                case AccionPeriodontograma.ContactoAlimento: seccion.Pieza.colocarContactoAlimento(color, definitiva); break;
                case AccionPeriodontograma.Extrusion: seccion.Pieza.colocarExtrusion(color, definitiva); break;
                case AccionPeriodontograma.Furcas:
                    int[] furcasArr = new int[3];
                    if (param != null)
                    {
                        string furcas = param.ToString();
                        //COGER EL VALOR PARA PONER EN FURCAS
                        furcasArr[0] = int.Parse(furcas[0].ToString());
                        furcasArr[1] = int.Parse(furcas[1].ToString());
                        furcasArr[2] = int.Parse(furcas[2].ToString());
                    }
                    seccion.Pieza.colocarFurcas(color, definitiva, accion, furcasArr);
                    break;
            }
            
            return true;
        }

        /// <summary>
        /// Writes the word vertically in the left margin, ending 5 pixels left of half the margin,
        /// just above two margins from the bottom.
        /// </summary>
        private void colocarMarcaFluor(Graphics lienzo, Color color)
        {
            string texto = "FLUOR";
            using (Font font = new Font("Arial", Globales.Dimensionar(12), FontStyle.Bold))
            {
                Point pos = new Point(0, 0);
                SizeF fontSize = lienzo.MeasureString(texto, font, pos, new StringFormat(StringFormatFlags.DirectionVertical));
                Brush bt = new SolidBrush(color);
                int x = MargenGeneral / 2 - Convert.ToInt32(fontSize.Width) - 5;
                int y = Alto - 2 * MargenGeneral - (Convert.ToInt32(fontSize.Height) + 1);
                lienzo.DrawString(texto, font, bt, new Rectangle(x, y, Convert.ToInt32(fontSize.Width) + 1, Convert.ToInt32(fontSize.Height) + 1), new StringFormat(StringFormatFlags.DirectionVertical));
            }
        }

        /// <summary>
        /// Same vertical layout as the fluoride mark, anchored at one margin from the top.
        /// </summary>
        private void colocarMarcaLimpieza(Graphics lienzo, Color color)
        {
            string texto = "LIMPIEZA";
            using (Font font = new Font("Arial", Globales.Dimensionar(12), FontStyle.Bold))
            {
                Point pos = new Point(0, 0);
                SizeF fontSize = lienzo.MeasureString(texto, font, pos, new StringFormat(StringFormatFlags.DirectionVertical));
                Brush bt = new SolidBrush(color);
                int x = MargenGeneral / 2 - Convert.ToInt32(fontSize.Width) - 5;
                int y = MargenGeneral;
                lienzo.DrawString(texto, font, bt, new Rectangle(x, y, Convert.ToInt32(fontSize.Width) + 1, Convert.ToInt32(fontSize.Height) + 1), new StringFormat(StringFormatFlags.DirectionVertical));
            }
        }

        /// <summary>
        /// Vertically centred on centroY, so it follows the axis position from the last render.
        /// </summary>
        private void colocarMarcaOrtodoncia(Graphics lienzo, Color color)
        {
            string texto = "ORTODONCIA";
            using (Font font = new Font("Arial", Globales.Dimensionar(12), FontStyle.Bold))
            {
                Point pos = new Point(0, 0);
                SizeF fontSize = lienzo.MeasureString(texto, font, pos, new StringFormat(StringFormatFlags.DirectionVertical));
                Brush bt = new SolidBrush(color);
                int x = MargenGeneral / 2 - Convert.ToInt32(fontSize.Width) - 5;
                int y = centroY - Convert.ToInt32(fontSize.Height) / 2;
                lienzo.DrawString(texto, font, bt, new Rectangle(x, y, Convert.ToInt32(fontSize.Width) + 1, Convert.ToInt32(fontSize.Height) + 1), new StringFormat(StringFormatFlags.DirectionVertical));
            }
        }

        /// <summary>
        /// Horizontal text centred on centroX at the bottom edge. The upper variant below sits one
        /// pixel from the top.
        /// </summary>
        private void colocarMarcaProtesisInferior(Graphics lienzo, Color color)
        {
            string texto = "PRÓTESIS INFERIOR";
            using (Font font = new Font("Arial", Globales.Dimensionar(12), FontStyle.Bold))
            {
                Point pos = new Point(0, 0);
                SizeF fontSize = lienzo.MeasureString(texto, font);
                Brush bt = new SolidBrush(color);
                int x = centroX - Convert.ToInt32(fontSize.Width) / 2;
                int y = Alto - Convert.ToInt32(fontSize.Height);
                lienzo.DrawString(texto, font, bt, new Rectangle(x, y, Convert.ToInt32(fontSize.Width) + 1, Convert.ToInt32(fontSize.Height) + 1));
            }
        }

        private void colocarMarcaProtesisSuperior(Graphics lienzo, Color color)
        {
            string texto = "PRÓTESIS SUPERIOR";
            using (Font font = new Font("Arial", Globales.Dimensionar(12), FontStyle.Bold))
            {
                Point pos = new Point(0, 0);
                SizeF fontSize = lienzo.MeasureString(texto, font);
                Brush bt = new SolidBrush(color);
                int x = centroX - Convert.ToInt32(fontSize.Width) / 2;
                int y = 1;
                lienzo.DrawString(texto, font, bt, new Rectangle(x, y, Convert.ToInt32(fontSize.Width) + 1, Convert.ToInt32(fontSize.Height) + 1));
            }
        }

        /// <summary>
        /// Draws a bracket joining two teeth: an upright at each tooth's centre plus a connecting
        /// bar. Nothing is drawn if either tooth is missing or the two are on different jaw sides.
        /// </summary>
        private void colocarPuente(Graphics lienzo, Color color, int numPieza1, int numPieza2)
        {
            PiezaGraficaPeriodontograma pieza1 = buscarPieza(numPieza1);
            PiezaGraficaPeriodontograma pieza2 = buscarPieza(numPieza2);
            SolidBrush brush = new SolidBrush(color);
            int grosor = 3;
            int altura = 10;
            if (pieza1 != null && pieza2 != null && pieza1.Pieza.LadoArriba == pieza2.Pieza.LadoArriba)
            {
                int X1 = pieza1.Ubicacion.X + pieza1.Pieza.Ancho / 2;
                int X2 = pieza2.Ubicacion.X + pieza2.Pieza.Ancho / 2;
                int minX = Math.Min(X1, X2);
                int maxX = Math.Max(X1, X2);
                int Y = MargenGeneral - altura;

                // Upper jaw: the uprights span from two heights above the margin to one height
                // above it, and the bar runs along their top.
                if (pieza1.Pieza.LadoArriba)
                {
                    lienzo.FillRectangle(brush, X1, Y - altura, grosor, altura);
                    lienzo.FillRectangle(brush, X2, Y - altura, grosor, altura);
                    lienzo.FillRectangle(brush, minX, Y - altura, maxX - minX, grosor);
                }
                else
                {
                    // Lower jaw: the uprights hang from Alto minus the margin, and the bar is
                    // widened by the stroke width to cover the right-hand upright.
                    Y = Alto - MargenGeneral;
                    lienzo.FillRectangle(brush, X1, Y, grosor, altura);
                    lienzo.FillRectangle(brush, X2, Y, grosor, altura);
                    lienzo.FillRectangle(brush, minX, Y + altura, maxX - minX + grosor, grosor);
                }
            }
        }

        private void moverPiezaEnLienzo(Graphics lienzo, PiezaGraficaPeriodontograma pieza, Point posAnterior)
        {
        }

        /// <summary>
        /// Produces point triples for one line: a left anchor, three samples per tooth and a right
        /// anchor. Each triple holds the first-row value, the second-row value and their sum,
        /// offset from a baseline. dibujarLineas uses the elements as bolsa, gingival and inserción
        /// points.
        /// </summary>
        private List<Point[]> obtenerPuntos(int linea)
        {
            List<Point[]> lPuntos = new List<Point[]>();
            Dictionary<PiezaGraficaPeriodontograma, int[]> valoresLinea = obtenerValoresLinea(linea);

            int y = 0;
            if (Cuadrante == CuadranteOdont.Todos)
            {
                if (linea == 1) y = Alto / 2 - 180;
                else if (linea == 2) y = Alto / 2 - 100;
                else if (linea == 3) y = Alto / 2 + 95;
                else y = Alto / 2 + 170;
            }
            else
            {
                if (linea == 1 || linea == 3) y = Alto / 2 - lineaZoomArriba;
                else y = Alto / 2 + lineaZoomAbajo;
            }
            int sumi = (linea == 1 || linea == 3) ? -1 : 1;
            sumi *= Cuadrante == CuadranteOdont.Todos ? 2 : 4;

            Point[] p = new Point[3];
            // On a left edge the curve starts flat at the baseline. A right quadrant instead
            // starts from the third value of column 7, the last tooth of the left half, so the
            // curve continues across the midline.
            if (Cuadrante == CuadranteOdont.Todos || Cuadrante == CuadranteOdont.SuperiorIzquierdo || Cuadrante == CuadranteOdont.InferiorIzquierdo)
            {
                for (int i = 0; i < 3; i++) p[i] = new Point(0, y);
            }
            else
            {
                int val1 = obtenerValorDataGridView(3, 7, (linea == 1 || linea == 3 ? 0 : 3), linea < 3);
                int val2 = obtenerValorDataGridView(3, 7, (linea == 1 || linea == 3 ? 1 : 4), linea < 3);

                p[0] = new Point(0, y + val1 * sumi);
                p[1] = new Point(0, y + val2 * sumi);
                p[2] = new Point(0, y + (val1 + val2) * sumi);
            }
            lPuntos.Add(p);


            // Samples sit at the left of each third of the tooth width, shifted by the image
            // margin. Value i comes from the first row and 3+i from the second.
            foreach (PiezaGraficaPeriodontograma pieza in valoresLinea.Keys)
            {
                int[] valorPlantilla = valoresLinea[pieza];
                int medPieza = pieza.Ancho / (3);
                for (int i = 0; i < 3; ++i)
                {
                    Point[] p2 = new Point[3];

                    p2[0] = new Point(pieza.Ubicacion.X + pieza.MargenLateralImagen + i * medPieza, y + valorPlantilla[i] * sumi);
                    p2[1] = new Point(pieza.Ubicacion.X + pieza.MargenLateralImagen + i * medPieza, y + valorPlantilla[3 + i] * sumi);
                    p2[2] = new Point(pieza.Ubicacion.X + pieza.MargenLateralImagen + i * medPieza, y + (valorPlantilla[i] + valorPlantilla[3 + i]) * sumi);

                    lPuntos.Add(p2);
                }
            }

            // Mirrors the left anchor. A left quadrant ends at the first value of column 8, the
            // first tooth of the right half.
            p = new Point[3];
            if (Cuadrante == CuadranteOdont.Todos || Cuadrante == CuadranteOdont.SuperiorDerecho || Cuadrante == CuadranteOdont.InferiorDerecho)
            {
                for (int i = 0; i < 3; i++) p[i] = new Point(Ancho, y);
            }
            else
            {
                int val1 = obtenerValorDataGridView(1, 8, (linea == 1 || linea == 3 ? 0 : 3), linea < 3);
                int val2 = obtenerValorDataGridView(1, 8, (linea == 1 || linea == 3 ? 1 : 4), linea < 3);

                p[0] = new Point(Ancho, y + val1 * sumi);
                p[1] = new Point(Ancho, y + val2 * sumi);
                p[2] = new Point(Ancho, y + (val1 + val2) * sumi);
            }
            lPuntos.Add(p);

            return lPuntos;
        }

        /// <summary>
        /// Grid columns follow each tooth's position in the 16-number list, not the built pieces.
        /// In a right quadrant, tooth 21 still reads column 8. Missing pieces are skipped without
        /// shifting columns.
        /// </summary>
        private Dictionary<PiezaGraficaPeriodontograma, int[]> obtenerValoresLinea(int linea)
        {
            Dictionary<PiezaGraficaPeriodontograma, int[]> dicRetorno = new Dictionary<PiezaGraficaPeriodontograma, int[]>();
            List<int> listaNumeros = new List<int>();
            if (linea == 1 || linea == 2)
                listaNumeros.AddRange(new int[] { 
                                18, 17, 16, 15, 14, 13, 12, 11, 
                                21, 22, 23, 24, 25, 26, 27, 28
                });
            else
                listaNumeros.AddRange(new int[] {
                                48, 47, 46, 45, 44, 43, 42, 41,
                                31, 32, 33, 34, 35, 36, 37, 38
                });

            for (int i = 0; i < listaNumeros.Count; i++)
            {
                int z = listaNumeros[i];

                PiezaGraficaPeriodontograma pieza = buscarPieza(z);
                if (pieza == null) continue;

                int[] valores = new int[6];

                for (int j = 0; j < 3; j++)
                {
                    valores[j] = obtenerValorDataGridView(1 + j, i, (linea == 1 || linea == 3 ? 0 : 3), linea < 3);
                    valores[3 + j] = obtenerValorDataGridView(1 + j, i, (linea == 1 || linea == 3 ? 1 : 4), linea < 3);
                }

                dicRetorno.Add(pieza, valores);
            }

            return dicRetorno;
        }

        /// <summary>
        /// Each jaw contributes its two lines unless the view is a quadrant of the other jaw.
        /// </summary>
        private void dibujarLineasSobreDientes(Graphics lienzo)
        {
            //Dibujar línea superior
            if ((Cuadrante != CuadranteOdont.InferiorDerecho && Cuadrante != CuadranteOdont.InferiorIzquierdo))
            {
                dibujarLineas(lienzo, 1);
                dibujarLineas(lienzo, 2);
            }

            //Dibujar línea inferior
            if ((Cuadrante != CuadranteOdont.SuperiorDerecho && Cuadrante != CuadranteOdont.SuperiorIzquierdo))
            {
                dibujarLineas(lienzo, 3);
                dibujarLineas(lienzo, 4);
            }
        }

        /// <summary>
        /// Draws the three curves with tension 0.5, each only if enabled in the configuration. Pens
        /// are thicker in a quadrant. It also draws a short furcation marker at each sample.
        /// </summary>
        private void dibujarLineas(Graphics lienzo, int linea)
        {
            float grosorFactor = Cuadrante == CuadranteOdont.Todos ? 1.8F : 3;
            float grosorFactorFurca = Cuadrante == CuadranteOdont.Todos ? 2.2F : 4.4F;

            Config config = Metadatos.ConfigOdontograma(instancia, numEmpresa, Codusu);

            Pen InserccionPen = new Pen(Color.FromArgb(config.ColorInsercion), grosorFactor);
            Pen GingivalPen = new Pen(Color.FromArgb(config.ColorGingival), grosorFactor);
            Pen BolsaPen = new Pen(Color.FromArgb(config.ColorBolsa), grosorFactor);
            Pen FurcaPen = new Pen(Color.Green, grosorFactorFurca);
            Pen AlertaPen = new Pen(Color.FromArgb(config.ColorAlerta), grosorFactorFurca);

            List<Point[]> puntos = obtenerPuntos(linea);
            List<Point> puntosBolsa = new List<Point>();
            List<Point> puntosGingival = new List<Point>();
            List<Point> puntosInsercion = new List<Point>();

            List<PointF[]> puntosFurca = new List<PointF[]>();


            foreach (Point[] p in puntos)
            {
                puntosBolsa.Add(p[0]);
                puntosGingival.Add(p[1]);
                puntosInsercion.Add(p[2]);
                // The marker runs from the second point toward the third. abajo is true when the
                // third point lies above the second.
                bool abajo = p[2].Y - p[1].Y < 0;
                float alt = Math.Min(Math.Abs(p[2].Y - p[1].Y), Cuadrante == CuadranteOdont.Todos ? 4 : 8);
                if (alt == 0) continue;
                PointF[] q = new PointF[3];
                q[0] = p[1];
                // The green part is capped at 4 pixels in the full view (8 in a quadrant).
                // Example: 204 to 210 gives a green segment from 204 to 208 and an alert-coloured
                // one from 208 to 210. A gap of 4 or less draws green only, and zero draws
                // nothing.
                q[1] = new PointF(p[1].X, p[1].Y + alt * (abajo ? -1 : 1));
                q[2] = p[2];
                puntosFurca.Add(q);
            }

            if (config.MostrarBolsa) lienzo.DrawCurve(BolsaPen, puntosBolsa.ToArray(), 0.5F);
            if (config.MostrarGingival) lienzo.DrawCurve(GingivalPen, puntosGingival.ToArray(), 0.5F);
            if (config.MostrarInsercion) lienzo.DrawCurve(InserccionPen, puntosInsercion.ToArray(), 0.5F);

            foreach (PointF[] p in puntosFurca)
            {
                lienzo.DrawLine(FurcaPen, p[0], p[1]);
                if (p[1].Y != p[2].Y) lienzo.DrawLine(AlertaPen, p[1], p[2]);
            }
        }
    }
}
