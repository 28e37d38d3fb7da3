/*
 * Builds and paints an interactive dental chart. It lays out four quadrants of teeth as two chains
 * linked left to right: 18–11 then 21–28 on top, and 48–41 then 31–38 below. It applies per-tooth
 * offsets and angles loaded from the odontogram service, then renders the axes, tooth numbers,
 * recorded actions and teeth into a cached bitmap that pintar centres on the caller's canvas. The
 * scale lives in the shared Globales.Porciento, so every resize, undo or restore goes through
 * reiniciarOdontograma, which reloads the configurations, re-places the teeth and redraws. Mouse
 * coordinates are mapped back through the centring offsets of the last paint, so pintar must run
 * before leftClick, mouseMove or a preview are used.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using Modelo.Conversores;
using Modelo.Entidades;
using Modelo.Odontogramas.Auxiliar;
using Modelo.Odontogramas.Piezas;
using Modelo.Servicios.ServicioOdontogramas;

namespace Modelo.Odontogramas
{
    /// <summary>
    /// Mixes layout state with UI state (current action, preselected tooth, previewed tooth,
    /// selected tooth, mouse position). The constructors and redimensionar assign the static
    /// Globales.Porciento, so the last instance built or resized sets the scale that every instance
    /// reads.
    /// </summary>
    public class Odontograma
    {
        #region Constantes

        /// <summary>
        /// The watermark is drawn only when this equals MarcaAgua. With EtiquetaSuperiorIzquierda,
        /// obtenerImagen and colocarImagen draw no budget mark.
        /// </summary>
        public const EMarcaPresupuestos MARCA_PRESUPUESTOS = EMarcaPresupuestos.EtiquetaSuperiorIzquierda;
        /// <summary>
        /// Vertical label drawn by colocarMarcaFluor.
        /// </summary>
        private const string FLUOR = "FLUOR";

        #endregion

        #region Atributos

        /// <summary>
        /// Every tooth graphic in creation order 11–18, 21–28, 41–48, 31–38. obtenerSeccion walks
        /// this order and the first hit wins, while dibujarPiezas re-sorts it by Orden before
        /// drawing.
        /// </summary>
        private List<PiezaGrafica> piezas;
        /// <summary>
        /// These scope every service call and configuration lookup; they are fixed by the
        /// constructor.
        /// </summary>
        private readonly string instancia;
        private readonly int numEmpresa;
        private readonly int Codusu;
        private readonly int IdOdontograma;
        /// <summary>
        /// Read by obtenerPrevisualizacion: Tratamiento switches the preview colour from diagnostic
        /// to pending treatment.
        /// </summary>
        public TipoHistorialOdont TipoHistorial; 

        /// <summary>
        /// Backing field for AccionActual. Note that obtenerPrevisualizacion and ejecutarAccion
        /// calls read it directly, not through the property.
        /// </summary>
        private Accion accion = Accion.Ninguna;
        /// <summary>
        /// Odontogram record loaded by colocarPiezas. Its tipo decides the default adult or child
        /// dentition and the adult flag of bridge end pieces. When it is null, no teeth are created
        /// at all.
        /// </summary>
        private odontograma odont = null;

        /// <summary>
        /// First tooth picked in a two-click action (bridge, move, rotate). leftClick sets it, and
        /// the second click consumes it. mouseMove does nothing without it.
        /// </summary>
        public PiezaGrafica preseleccion = null;
        /// <summary>
        /// Tooth whose preview is switched on. dibujarPiezas skips it in the ordered pass and draws
        /// it last, so it sits above its neighbours.
        /// </summary>
        private PiezaGrafica previsualizada = null;

        /// <summary>
        /// Head of the upper and lower chains, that is, the leftmost teeth 18 and 48; walking
        /// PiezaDerecha from each visits the whole arch.
        /// </summary>
        public PiezaGrafica primeraArriba = null;
        public PiezaGrafica primeraAbajo = null;

        /// <summary>
        /// Bitmap coordinates of the horizontal and vertical axes, set by colocarUbicacionAbsoluta.
        /// The vertical limits and the position of the central labels derive from them.
        /// </summary>
        private int centroY = 0;
        private int centroX = 0;

        /// <summary>
        /// Offsets at which colocarImagen last drew the bitmap inside the canvas. obtenerSeccion
        /// and mouseMove subtract them, so hit testing matches the most recent paint.
        /// </summary>
        private int espacioVacioIzq = 0;
        private int espacioVacioArriba = 0;

        /// <summary>
        /// Shared by every instance and not scaled with Porciento, unlike the other fonts.
        /// </summary>
        private static readonly Font fontNumPieza = new Font("Arial", 10);
        /// <summary>
        /// Stored per-tooth overrides keyed by tooth number: offset movX/movY, angle and fecha. A
        /// tooth present here also gets an asterisk after its label and a drawing order taken from
        /// fecha.
        /// </summary>
        private Dictionary<int, odontpieza> configuraciones = null;
        /// <summary>
        /// Number-to-tooth index filled in step with piezas. buscarPieza returns null for numbers
        /// it lacks.
        /// </summary>
        private Dictionary<int, PiezaGrafica> dicPiezas = null;

        /// <summary>
        /// Tooth number toggled by a plain click, 0 meaning none. When it is set,
        /// obtenerPrevisualizacion previews that tooth instead of the one under the mouse.
        /// </summary>
        public int PiezaSeleccionada = 0;

        /// <summary>
        /// Placeholder put in reflection argument arrays; auxParametrosPieza swaps it for each
        /// tooth's Y.
        /// </summary>
        private const string PIEZAUBICACIONY = "Pieza.Ubicacion.Y";

        #endregion

        #region Propiedades

        /// <summary>
        /// Replaced and disposed on every render, so a reference taken earlier becomes invalid
        /// after the next obtenerImagen.
        /// </summary>
        public Image ImagenActual { get; private set; }

        public event EventHandler ImagenModificada;

        /// <summary>
        /// One service instance, obtained from Factorias when the type is first used, serves all
        /// charts.
        /// </summary>
        private static ServicioOdontogramas Servicio = Factorias.Servicios.ServicioOdontogramas;

        /// <summary>
        /// redimensionar assigns these from the canvas, but colocarUbicacionAbsoluta then
        /// overwrites them with the extent of the laid-out teeth, so they end up as the bitmap size
        /// rather than the canvas size.
        /// </summary>
        public int Ancho { get; private set; }
        public int Alto { get; private set; }
        /// <summary>
        /// Layout size at 100% scale, captured by the constructor; redimensionar divides by it to
        /// get the new percentage.
        /// </summary>
        public int AnchoOriginal { get; private set; }
        public int AltoOriginal { get; private set; }
        /// <summary>
        /// Canvas size last passed to redimensionar; colocarImagen centres the smaller bitmap
        /// inside it.
        /// </summary>
        public int AnchoLienzo { get; private set; }
        public int AltoLienzo { get; private set; }

        /// <summary>
        /// Any assignment, even of the same value, drops the preselected tooth and its parameter,
        /// switches off the preview and clears the plain-click selection, so no half-done two-click
        /// action survives a change of tool.
        /// </summary>
        public Accion AccionActual
        {
            get { return accion; }
            set
            {
                accion = value;
                if (preseleccion != null)
                {
                    preseleccion = null;
                    // The parameter is cleared only when a preselection existed; otherwise it is
                    // kept, which preserves a face chosen before the tool was set.
                    AccionParam = null;
                }

                if (previsualizada != null)
                {
                    previsualizada.PrevisualizacionActivada = false;
                    previsualizada = null;
                }
                PiezaSeleccionada = 0;
            }
        }
        /// <summary>
        /// Extra argument for the current action. It carries the face for obturation, apicectomy
        /// and post, and the other end (a Pieza) for a bridge. It is passed to esOperacionValida
        /// and ejecutarAccion.
        /// </summary>
        public object AccionParam { get; set; }

        public bool PrevisualizacionActivada { get; set; }

        /// <summary>
        /// Last pointer position in canvas coordinates, written by the caller.
        /// obtenerPrevisualizacion hit-tests here, and mouseMove measures its drag from here, so
        /// the caller must update these after calling mouseMove.
        /// </summary>
        public int MouseX { get; set; }
        public int MouseY { get; set; }

        /// <summary>
        /// Recorded actions. pintar replaces the list, and the initial render narrows it to the
        /// actions ejecutarAccion accepted.
        /// </summary>
        public List<segodont> ActuacionesSalvadas { get; private set; }

        /// <summary>
        /// Recomputed on every read, so margins and gaps follow the current Globales scale.
        /// </summary>
        public int MargenGeneral { get { return Globales.Dimensionar(10); } }
        public int SeparacionAncho { get { return Globales.Dimensionar(30); } }
        public int SeparacionAlto { get { return Globales.Dimensionar(20); } }

        /// <summary>
        /// Bounds used by ubicarPieza. Upper teeth stay between the top margin and centroY. Lower
        /// teeth stay between centroY plus SeparacionAlto and the bottom margin. Horizontally there
        /// is half a margin on each side.
        /// </summary>
        public int LimiteSuperiorArriba { get { return MargenGeneral; } }
        public int LimiteInferiorArriba { get { return centroY; } }
        public int LimiteSuperiorAbajo { get { return centroY + SeparacionAlto; } }
        public int LimiteInferiorAbajo { get { return Alto - MargenGeneral; } }
        public int LimiteIzquierdo { get { return MargenGeneral / 2; } }
        public int LimiteDerecho { get { return Ancho - MargenGeneral / 2; } }

        #endregion

        #region Constructores

        /// <summary>
        /// Sized constructor. ConfigOdont and configuraciones must exist before colocarPiezas,
        /// because asignarTipoPieza and moverPiezas read them. The layout is then built once at
        /// 100% to record the original size, and rebuilt at the canvas scale.
        /// </summary>
        public Odontograma(string instancia, int numEmpresa, int Codusu, int IdOdontograma, int IdPaciente, TipoHistorialOdont TipoHistorial, int ancho, int alto, bool Presupuesto)
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.Codusu = Codusu;
            this.IdOdontograma = IdOdontograma;
            this.TipoHistorial = TipoHistorial;
            this.EsPresupuesto = Presupuesto;            

            ConfigOdont = Modelo.Auxiliar.Metadatos.ConfigOdontograma(instancia, numEmpresa, Codusu);
            cargarConfiguraciones();

            // Forcing 100% here makes AnchoOriginal and AltoOriginal the full-scale layout, the
            // base for redimensionar.
            Globales.Porciento = 100;
            piezas = new List<PiezaGrafica>();
            colocarPiezas();
            AnchoOriginal = Ancho;
            AltoOriginal = Alto;
            // ActuacionesSalvadas is not assigned on this path, so the first image holds only
            // axes, numbers and teeth until pintar supplies actions.
            redimensionar(ancho, alto);


        }

        /// <summary>
        /// Same as the next constructor, with the chart not marked as a budget.
        /// </summary>
        public Odontograma(string instancia, int numEmpresa, int Codusu, int IdOdontograma, int IdPaciente, TipoHistorialOdont TipoHistorial, List<segodont> actuaciones)
            : this(instancia, numEmpresa, Codusu, IdOdontograma, IdPaciente, TipoHistorial, actuaciones, false)
        { }

        /// <summary>
        /// Fixed-size constructor: it never calls redimensionar, so the chart stays at 100% and
        /// recorded actions are drawn at once.
        /// </summary>
        public Odontograma(string instancia, int numEmpresa, int Codusu, int IdOdontograma, int IdPaciente, TipoHistorialOdont TipoHistorial, List<segodont> actuaciones, bool Presupuesto)
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.Codusu = Codusu;
            this.IdOdontograma = IdOdontograma;
            this.TipoHistorial = TipoHistorial;
            this.EsPresupuesto = Presupuesto;
            

            ConfigOdont = Modelo.Auxiliar.Metadatos.ConfigOdontograma(instancia, numEmpresa, Codusu);
            cargarConfiguraciones();

            Globales.Porciento = 100;
            // Must be assigned before obtenerImagen(true), which draws exactly this list.
            ActuacionesSalvadas = actuaciones;
            piezas = new List<PiezaGrafica>();
            colocarPiezas();
            AnchoOriginal = Ancho;
            AltoOriginal = Alto;
            obtenerImagen(true);
        }

        #endregion

        #region Metodos

        #region Redimensionar

        /// <summary>
        /// Example: with an original size of 900×400 and a canvas of 500×300, the width ratio is
        /// 500/1000 = 50% and the height ratio is 300/400 = 75%. Porciento becomes 50, so the chart
        /// fits both ways.
        /// </summary>
        public void redimensionar(int ancho, int alto)
        {
            try
            {
                AnchoLienzo = ancho;
                AltoLienzo = alto;
                // The extra 100 enlarges the width base, keeping the width ratio slightly below
                // the plain canvas-to-layout ratio.
                float anchoOriginal = Convert.ToSingle(AnchoOriginal) + 100;
                float altoOriginal = Convert.ToSingle(AltoOriginal);

                Ancho = ancho;
                Alto = alto;

                // Sizes below 200 are raised to 200 before the ratios are computed, so tiny
                // canvases do not shrink the chart further.
                if (Ancho < 200) Ancho = 200;
                if (Alto < 200) Alto = 200;

                float porcientoAncho = Ancho / anchoOriginal * 100;
                float porcientoAlto = Alto / altoOriginal * 100;

                Globales.Porciento = Math.Min(Convert.ToInt32(porcientoAncho), Convert.ToInt32(porcientoAlto));

                // Rebuilds everything at the new scale. Any exception in this method is swallowed,
                // leaving the previous image.
                reiniciarOdontograma();
            }
            catch { }
        }

        /// <summary>
        /// Throws away every tooth, reloads the stored configurations from the service, lays the
        /// chart out again and redraws with per-tooth actions applied. Undo, redo, restore and
        /// tooth-type changes all rely on this full rebuild.
        /// </summary>
        public void reiniciarOdontograma()
        {
            piezas = new List<PiezaGrafica>();
            configuraciones = new Dictionary<int, odontpieza>();
            dicPiezas = new Dictionary<int, PiezaGrafica>();

            cargarConfiguraciones();
            colocarPiezas();
            obtenerImagen(true);
        }

        #endregion

        private void obtenerImagen(bool inicializar)
        {
            try
            {
                // Guards Bitmap creation, which requires positive sizes.
                if (Ancho <= 0 || Alto <= 0) return;

                // The new bitmap is published before the old one is disposed, so ImagenActual
                // never points at a disposed image.
                Image imagenAnterior = ImagenActual;
                ImagenActual = new Bitmap(Ancho, Alto, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                if (imagenAnterior != null) imagenAnterior.Dispose();
                using (Graphics lienzo = Graphics.FromImage(ImagenActual))
                {
                lienzo.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

                // Drawn first so axes, actions and teeth paint over the watermark.
                if (EsPresupuesto && (int)MARCA_PRESUPUESTOS == (int)EMarcaPresupuestos.MarcaAgua) dibujarMarcaAguaPresupuesto(lienzo, Ancho, Alto);

                // Axes and numbers come before the teeth so teeth overlay them.
                dibujarEjes(lienzo);

                if (inicializar)
                {
                    // Full render: each tooth reloads its base image, then every recorded action
                    // is applied.
                    inicializarPiezas();
                    dibujarActuaciones(lienzo, ActuacionesSalvadas, null);
                }
                else
                {

                    // Incremental render: only the preview and the chart-wide marks (general
                    // actions and bridges) are drawn; per-tooth marks are not reapplied here.
                    if (PrevisualizacionActivada || PiezaSeleccionada > 0)
                        obtenerPrevisualizacion(lienzo);


                    dibujarActuacionesGenerales(lienzo, ActuacionesSalvadas);
                    
                }

                // Teeth go last so they cover axes and marks.
                dibujarPiezas(lienzo);
                }

            }

            catch (Exception ex)
            {
                // Errors are logged and the partly drawn bitmap stays as ImagenActual.
                Logs.LogManager.RecordError(ex.ToString());
            }

        }

        public bool EsPresupuesto { get; set; }
        /// <summary>
        /// Replaces the action list, renders into the cached bitmap, then copies it to the caller's
        /// canvas. The inicializar flag chooses a full rebuild of tooth images or an incremental
        /// preview render.
        /// </summary>
        public void pintar(Graphics lienzo, List<segodont> Actuaciones, bool inicializar)
        {
            int dif1 = Environment.TickCount;
            this.ActuacionesSalvadas = Actuaciones;
            obtenerImagen(inicializar);
            int dif2 = Environment.TickCount;
            colocarImagen(lienzo);
            int dif3 = Environment.TickCount;

            // Timing is collected only for calls that carry actions: tiempo1 accumulates render
            // milliseconds, tiempo2 accumulates copy milliseconds, and veces counts the calls.
            if (Actuaciones.Count > 0)
            {
                veces++;
                tiempo1 += dif2 - dif1;
                tiempo2 += dif3 - dif2;
            }
        }

        int veces = 0;
        int tiempo1 = 0;
        int tiempo2 = 0;

        private void colocarImagen(Graphics lienzo)
        {
            // The watermark is drawn on the target canvas too, under the bitmap.
            if (EsPresupuesto && (int)MARCA_PRESUPUESTOS == (int)EMarcaPresupuestos.MarcaAgua) dibujarMarcaAguaPresupuesto(lienzo, Ancho, Alto);

            int ancho = AnchoLienzo;
            int alto = AltoLienzo;
            espacioVacioIzq = 0;
            espacioVacioArriba = 0;

            // Example: with a canvas width of 800 and a bitmap width of 600, the left gap is 100
            // and the image is drawn 600 wide. If the bitmap is not smaller, it is drawn at canvas
            // size with no gap.
            if (Ancho < AnchoLienzo)
            {
                espacioVacioIzq = (AnchoLienzo - Ancho) / 2;
                ancho = Ancho;
            }

            if (Alto < AltoLienzo)
            {
                espacioVacioArriba = (AltoLienzo - Alto) / 2;
                alto = Alto;
            }

            // These gaps are saved for hit testing; obtenerSeccion subtracts them from mouse
            // coordinates.
            lienzo.DrawImage(ImagenActual, espacioVacioIzq, espacioVacioArriba, ancho, alto);
            
        }

        #region Clicks

        /// <summary>
        /// Translates a click into the tooth section an action applies to. It returns null when
        /// nothing should be applied yet, such as a plain selection, an invalid target or the first
        /// click of a two-click action.
        /// </summary>
        public SeccionOdont leftClick(int x, int y, bool puente)
        {
            SeccionOdont seccion = obtenerSeccion(x, y);

            if (AccionActual == Accion.Ninguna)
            {
                // With no tool active, a click toggles the selected tooth: clicking the same tooth
                // again clears it, and clicking another turns on its preview with a cleared cache.
                // Bridge clicks are ignored here.
                if (!puente && seccion != null)
                {
                    if (this.PiezaSeleccionada == seccion.Pieza.Numero)
                        this.PiezaSeleccionada = 0;
                    else
                    {
                        this.PiezaSeleccionada = seccion.Pieza.Numero;
                        this.previsualizada = buscarPieza(this.PiezaSeleccionada);
                        this.previsualizada.PrevisualizacionActivada = true;
                        this.previsualizada.limpiarCache();
                    }
                }
                return null;
            }



            // For a bridge, the preselected tooth becomes the parameter, so validation checks the
            // pair.
            if (AccionActual == Accion.Puente && preseleccion != null)
                AccionParam = preseleccion.Pieza;

            // Tooth-bound actions are rejected on a section with no tooth or when Historial rules
            // the operation invalid for this tooth, given the actions already recorded.
            if (seccion != null && !Historial.esAccionGeneral(AccionActual))
            {
                if (seccion.Pieza == null || !Historial.esOperacionValida(AccionActual, seccion.Pieza.Pieza, ActuacionesSalvadas, AccionParam))
                    return null;
            }

            // Bridge (only when the caller flags a bridge click), move and rotate need two clicks.
            // The first stores the tooth and returns null. For a bridge, the second links both
            // teeth through Pieza2 and resets.
            if ((seccion != null) && (((AccionActual == Accion.Puente) & puente) || (AccionActual == Accion.MoverPieza) || (AccionActual == Accion.RotarPieza)))
            {
                if (preseleccion == null)
                {
                    preseleccion = seccion.Pieza;
                    seccion = null;
                }
                else
                {
                    if (AccionActual == Accion.Puente)
                    {
                        seccion.Pieza2 = preseleccion;
                        preseleccion = null;
                        AccionParam = null;
                    }
                    else preseleccion = seccion.Pieza;
                }
            }

            return seccion;

        }
        /// <summary>
        /// Flips a tooth between adult and child and saves the choice under table "TipoOdont",
        /// keyed by the adult number, with the odontogram id as user. asignarTipoPieza reads that
        /// same key back.
        /// </summary>
        public void cambiarTipoPieza(PiezaGrafica pieza)
        {
            bool mostrarAdultos = pieza.Pieza.Adulto;
            mostrarAdultos = !mostrarAdultos;

            odontconfig valor = new odontconfig();
            valor.usuario = IdOdontograma.ToString();
            valor.tabla = "TipoOdont";
            valor.llave = pieza.NumeroAdulto.ToString();
            valor.valor = mostrarAdultos.ToString();
            ConfigOdont.salvarValor(valor);

            pieza.Pieza.Adulto = mostrarAdultos;
            pieza.Deshabilitada = !pieza.Pieza.Adulto && odont.tipo==1 && pieza.Pieza.Config.NoEstaEnMenores;

            // The rebuild recreates every tooth, so the new objects take their type from the saved
            // value rather than from the flags set just above.
            reiniciarOdontograma();
        }

        private Config ConfigOdont { get; set; }

        /// <summary>
        /// Drags or rotates the preselected tooth while the mouse moves, using the distance from
        /// the stored MouseX/MouseY. It returns false in every case.
        /// </summary>
        public bool mouseMove(int x, int y)
        {
            if (preseleccion == null) return false;

            // Without a selected tooth, the hover preview is switched off while dragging.
            if (PiezaSeleccionada == 0)
                this.PrevisualizacionActivada = false;
            
            int desplazamientoX = x - MouseX;
            int desplazamientoY = y - MouseY;

            bool flag = false;

            // The move goes through moverPieza, which clamps it between neighbours and persists
            // it.
            if (AccionActual == Accion.MoverPieza)
                moverPieza(preseleccion, preseleccion.Ubicacion.X + desplazamientoX, preseleccion.Ubicacion.Y + desplazamientoY);
            if (AccionActual == Accion.RotarPieza)
            {
                // Horizontal distance from the tooth centre (in canvas terms) to the pointer
                // drives the angle. Example: a centre at 300 with the mouse at 320 gives -20.
                // rotarPieza clamps this to ±30 and flips it for lower teeth.
                int despX = preseleccion.Ubicacion.X + preseleccion.Ancho / 2 + espacioVacioIzq - x;
                rotarPieza(preseleccion, despX);
            }
            return flag;
        }


        #endregion

        #region Restaurar

        /// <summary>
        /// Deletes every stored tooth configuration of this odontogram on the service and rebuilds,
        /// so teeth return to their default layout. The flag is not consulted.
        /// </summary>
        public void restaurar(bool definitiva)
        {
            Servicio.borrarPiezaConfig(instancia, numEmpresa, IdOdontograma);

            configuraciones = new Dictionary<int, odontpieza>();
            reiniciarOdontograma();
        }

        #endregion

        #region Historial

        /// <summary>
        /// Undo and redo act on the service's stored configuration; the chart is then rebuilt from
        /// what the service returns.
        /// </summary>
        public void deshacer()
        {
            Servicio.Deshacer(instancia, numEmpresa, IdOdontograma);
            configuraciones = new Dictionary<int, odontpieza>();
            reiniciarOdontograma();
        }

        public void rehacer()
        {
            Servicio.Rehacer(instancia, numEmpresa, IdOdontograma);
            configuraciones = new Dictionary<int, odontpieza>();
            reiniciarOdontograma();
        }

        #endregion

        #region Previsualizaciones

        /// <summary>
        /// Returns the cached image of a tooth looked up by number.
        /// </summary>
        public Image previsualizarPieza(int numero)
        {
            PiezaGrafica pieza = buscarPieza(numero);

            return pieza.Imagen;
        }

        #endregion
    
        #region Piezas

        /// <summary>
        /// Keyboard-style nudge. With tipoMov 0, direccion 1 moves up, 2 right, 3 down and 4 left
        /// by the given amount, and any other value leaves the position unchanged. Otherwise the
        /// amount becomes a rotation, negated for direccion 1.
        /// </summary>
        public bool moverPieza(int numero, int tipoMov, int direccion, int desplazamiento)
        {
            PiezaGrafica pieza = buscarPieza(numero);
            if (tipoMov == 0)
            {
                int movX = 0;
                int movY = 0;
                switch (direccion)
                {
                    case 1:
                        movY =- desplazamiento;
                        break;
                    case 2:
                        movX = desplazamiento;
                        break;
                    case 3:
                        movY= desplazamiento;
                        break;
                    case 4:
                        movX= -desplazamiento;
                        break;
                }
                // Example: direccion 2 with an amount of 5 asks for X+5. moverPieza then clamps it
                // against the neighbours and saves it only if the position really changes.
                return moverPieza(pieza, pieza.Ubicacion.X + movX, pieza.Ubicacion.Y + movY);

            }
            else
            {
                if (direccion==1)
                    desplazamiento *= -1;

                return rotarPieza(pieza, desplazamiento);
            }


        }

        #region Busquedas

        public PiezaGrafica buscarPieza(int numero)
        {
            if (dicPiezas.ContainsKey(numero)) return dicPiezas[numero];
            else return null;
        }

        /// <summary>
        /// Mouse coordinates are shifted from canvas to bitmap space using the gaps of the last
        /// paint. The first tooth in piezas order whose section matches wins.
        /// </summary>
        public SeccionOdont obtenerSeccion(int x, int y)
        {
            foreach (PiezaGrafica pieza in piezas)
            {
                SeccionOdont seccion = pieza.obtenerSeccion(x - espacioVacioIzq, y - espacioVacioArriba);
                if (seccion != null) return seccion;
            }

            return null;
        }

        #endregion

        #region Ubicar

        /// <summary>
        /// Loads every stored per-tooth override for this odontogram. A repeated tooth number in
        /// the service list would make Dictionary.Add throw.
        /// </summary>
        private void cargarConfiguraciones()
        {
            configuraciones = new Dictionary<int, odontpieza>();

            List<odontpieza> configs = Servicio.obtenerListaPiezaConfig(instancia, numEmpresa, IdOdontograma);
            foreach (odontpieza config in configs)
                configuraciones.Add(config.pieza, config);
        }

        /// <summary>
        /// Colour priority: budget actions take the budgeted colour when the service finds a plan
        /// entry (anything but -1), else the plan colour. Other actions use their own colour code,
        /// parsed as an int; without one, they use realised or pending treatment colour, or the
        /// diagnostic colour.
        /// </summary>
        private Color obtenerColor(Config config, segodont actuacion)
        {
            int intColor;

            if (actuacion.tipoHistorial == (int)TipoHistorialOdont.Presupuesto)
                if (Factorias.Servicios.ServicioOdontogramas.planTratamientoPresupuestado(instancia, numEmpresa, actuacion.id) != -1)
                    intColor = config.ColorPresupuestodo;
                else
                    intColor = config.ColorPlan;
            else
                if (string.IsNullOrEmpty(actuacion.color))
                    intColor = actuacion.tipoHistorial == (int)TipoHistorialOdont.Tratamiento ? (actuacion.realizado ? config.ColorTratamientoRealizado : config.ColorTratamientoPendiente) : config.ColorDiagnostico;
                else
                    intColor = Int32.Parse(actuacion.color);

            return Auxiliar.Colores.GetColorDibujadoPieza(intColor);
        }

        /// <summary>
        /// Rebuilds all teeth. Each quadrant is first placed relative to the centre point (0,0),
        /// then colocarUbicacionAbsoluta shifts everything into bitmap space, then stored offsets
        /// are applied.
        /// </summary>
        private void colocarPiezas()
        {
            piezas = new List<PiezaGrafica>();
            dicPiezas = new Dictionary<int, PiezaGrafica>();
            odont = Servicio.buscarOdontograma(instancia, numEmpresa, IdOdontograma);
            // Without an odontogram record the lists stay empty and no layout or size update
            // happens.
            if (odont == null) return;

            Dictionary<int, bool> configsTipoPieza = Servicio.ObtenerConfigTipoPiezas(instancia, numEmpresa, odont.id);
            // Each left quadrant returns its innermost tooth (11 or 41) so the right quadrant can
            // link to it, giving continuous chains 18…11-21…28 and 48…41-31…38.
            PiezaGrafica anterior = crearPiezasArribaIzq(odont, configsTipoPieza);
            crearPiezasArribaDer(anterior, odont, configsTipoPieza);

            anterior = crearPiezasAbajoIzq(odont, configsTipoPieza);
            crearPiezasAbajoDer(anterior, odont, configsTipoPieza);

            colocarUbicacionAbsoluta();

            // At 40% scale or below, stored offsets and angles are ignored and the default layout
            // is shown.
            if (Globales.Porciento > 40)
            {
                moverPiezas(primeraArriba);
                moverPiezas(primeraAbajo);
            }
        }

        /// <summary>
        /// A saved "TipoOdont" value overrides the odontogram's tipo. Whatever adult flag the
        /// creator passed to Pieza is overwritten here.
        /// </summary>
        private void asignarTipoPieza(PiezaGrafica pieza)
        {
            //Para que muestre las piezas de infantil cuando esta en infantil
            string config = ConfigOdont.obtenerConfigOdont("TipoOdont", pieza.NumeroAdulto.ToString(), IdOdontograma.ToString());

            if (!string.IsNullOrEmpty(config))
                pieza.Pieza.Adulto = bool.Parse(config);
            else
                pieza.Pieza.Adulto = odont.tipo == (int)TipoDetalleOdont.Adultos;

            // Child teeth whose configuration says they do not exist in children are shown
            // disabled.
            pieza.Deshabilitada = !pieza.Pieza.Adulto && pieza.Pieza.Config.NoEstaEnMenores;

            // With a saved type the label follows it (adult or infant number); without one, the
            // tooth's own Numero is shown.
            if (!string.IsNullOrEmpty(config))
            pieza.Texto = (pieza.Pieza.Adulto ? pieza.NumeroAdulto : pieza.Pieza.NumeroInfantil).ToString();
            else
                pieza.Texto = pieza.Numero.ToString();

        }

        /// <summary>
        /// Converts the relative layout into bitmap coordinates. Every tooth moves right so the
        /// leftmost tooth clears the margin, and down so the tallest upper tooth clears it. This
        /// also sets centroX, centroY, Ancho and Alto.
        /// </summary>
        private void colocarUbicacionAbsoluta()
        {
            PiezaGrafica pieza = primeraArriba;

            int alto = 0, ancho = 0;
            // Example: if the leftmost X is -600 with a gap of 30 and a margin of 10, the shift is
            // 600+30+5 = 635. That is also centroX, because relative x 0 is the midline.
            int x = Math.Min(primeraArriba.Ubicacion.X, primeraAbajo.Ubicacion.X) * -1 + SeparacionAncho + MargenGeneral / 2;
            int y = 0;

            centroX = x;

            // Upper Y values are negative, so the largest absolute value is how far the top row
            // reaches above the centre point.
            while (pieza != null)
            {
                y = Math.Max(y, Math.Abs(pieza.Ubicacion.Y));
                pieza = pieza.PiezaDerecha;
            }
            y += SeparacionAlto;

            pieza = primeraArriba;

            bool arriba = true;
            while (pieza != null)
            {
                // The same shift is applied to both rows, plus the top margin. Static and original
                // positions are reset, so later labels and defaults use bitmap coordinates.
                pieza.Ubicacion = new Point(pieza.Ubicacion.X + x, pieza.Ubicacion.Y + y + MargenGeneral);
                pieza.UbicacionEstatica = new Point(pieza.Ubicacion.X, pieza.Ubicacion.Y);
                pieza.UbicacionOriginal = new Point(pieza.Ubicacion.X, pieza.Ubicacion.Y);
                int inicio = pieza.Ubicacion.X;

                alto = Math.Max(alto, pieza.Ubicacion.Y + pieza.AltoTotal);

                // Alto and Ancho grow as running maxima over all teeth, ending as the bitmap size.
                Alto = alto + 2 * SeparacionAlto;

                ancho = Math.Max(ancho, pieza.Ubicacion.X + pieza.AnchoTotal + SeparacionAncho);
                Ancho = ancho;

                pieza = pieza.PiezaDerecha;

                // When the upper chain ends, centroY is placed a gap below its lowest tooth, and
                // the lower row gets one more gap before the walk continues from primeraAbajo.
                if (pieza == null && arriba)
                {
                    centroY = alto + SeparacionAlto;
                    arriba = false;
                    y += SeparacionAlto;
                    pieza = primeraAbajo;
                }
            }

        }

        /// <summary>
        /// Creates teeth 11 to 18 leftwards from the midline. Each new tooth sits left of the
        /// previous one, its right neighbour. Example: with width 40 and gap 30, 11 lands at -75
        /// and 12 at -145. Bottoms sit one vertical gap above y 0.
        /// </summary>
        private PiezaGrafica crearPiezasArribaIzq(odontograma odontograma, Dictionary<int, bool> configsTipoPieza)
        {
            int ancho = -5;
            int alto = -SeparacionAlto;

            PiezaGrafica anterior = null;
            PiezaGrafica primeraBoton = null;
            PiezaGrafica primeraImagen = null;

            for (int num = 11; num <= 18; num++)
            {
                bool adulto;
                Pieza pieza = new Pieza(num, configsTipoPieza.TryGetValue(num, out adulto) ? adulto : odontograma.tipo == (int)TipoDetalleOdont.Adultos);
                primeraImagen = new PiezaGrafica(pieza, 0, 0);
                asignarTipoPieza(primeraImagen);
                ancho -= primeraImagen.Ancho + SeparacionAncho;

                primeraImagen.Ubicacion = new Point(ancho, alto - primeraImagen.AltoTotal);
                primeraImagen.UbicacionEstatica = new Point(primeraImagen.Ubicacion.X, primeraImagen.Ubicacion.Y);
                primeraImagen.UbicacionOriginal = new Point(primeraImagen.Ubicacion.X, primeraImagen.Ubicacion.Y);

                if (anterior != null)
                {
                    primeraImagen.PiezaDerecha = anterior;
                    anterior.PiezaIzquierda = primeraImagen;
                }

                piezas.Add(primeraImagen);
                dicPiezas.Add(primeraImagen.Numero, primeraImagen);

                anterior = primeraImagen;

                if (primeraBoton == null) primeraBoton = primeraImagen;
            }


            // The last created tooth, 18, is the leftmost and heads the upper chain; the first,
            // 11, is returned for linking.
            primeraArriba = primeraImagen;
            return primeraBoton;
        }

        /// <summary>
        /// Creates teeth 21 to 28 rightwards from just right of the midline, linking 21 to tooth 11
        /// so the upper chain continues across the centre.
        /// </summary>
        private void crearPiezasArribaDer(PiezaGrafica anterior, odontograma odontograma, Dictionary<int, bool> configsTipoPieza)
        {
            int ancho = SeparacionAncho + 5;
            int alto = -SeparacionAlto;

            PiezaGrafica primeraImagen = anterior;

            for (int num = 21; num <= 28; num++)
            {
                bool adulto;
                Pieza pieza = new Pieza(num, configsTipoPieza.TryGetValue(num, out adulto) ? adulto : odontograma.tipo == (int)TipoDetalleOdont.Adultos);
                PiezaGrafica imagen = new PiezaGrafica(pieza, 0, 0);
                asignarTipoPieza(imagen);
                imagen.Ubicacion = new Point(ancho, alto - imagen.AltoTotal);
                imagen.UbicacionEstatica = new Point(imagen.Ubicacion.X, imagen.Ubicacion.Y);
                imagen.UbicacionOriginal = new Point(imagen.Ubicacion.X, imagen.Ubicacion.Y);

                if (primeraImagen != null)
                {
                    imagen.PiezaIzquierda = primeraImagen;
                    primeraImagen.PiezaDerecha = imagen;
                }

                piezas.Add(imagen);
                dicPiezas.Add(imagen.Numero, imagen);

                ancho += imagen.Ancho + SeparacionAncho;

                primeraImagen = imagen;
            }
        }

        /// <summary>
        /// Creates teeth 41 to 48 leftwards below the centre point, each offset down by the
        /// vertical gap plus its own vertical margin. Tooth 48 becomes the head of the lower chain,
        /// and 41 is returned for linking.
        /// </summary>
        private PiezaGrafica crearPiezasAbajoIzq(odontograma odontograma, Dictionary<int, bool> configsTipoPieza)
        {
            int ancho = 0;

            PiezaGrafica anterior = null;
            PiezaGrafica primeraImagen = null;
            PiezaGrafica primeraBoton = null;
            for (int num = 41; num <= 48; num++)
            {
                bool adulto;
                Pieza pieza = new Pieza(num, configsTipoPieza.TryGetValue(num, out adulto) ? adulto : odontograma.tipo==(int)TipoDetalleOdont.Adultos);
                primeraImagen = new PiezaGrafica(pieza, 0, 0);
                asignarTipoPieza(primeraImagen);

                ancho -= primeraImagen.Ancho + SeparacionAncho;

                primeraImagen.Ubicacion = new Point(ancho, SeparacionAlto + primeraImagen.MargenVertical);
                primeraImagen.UbicacionEstatica = new Point(primeraImagen.Ubicacion.X, primeraImagen.Ubicacion.Y);
                primeraImagen.UbicacionOriginal = new Point(primeraImagen.Ubicacion.X, primeraImagen.Ubicacion.Y);

                if (anterior != null)
                {
                    primeraImagen.PiezaDerecha = anterior;
                    anterior.PiezaIzquierda = primeraImagen;
                }

                piezas.Add(primeraImagen);
                dicPiezas.Add(primeraImagen.Numero, primeraImagen);

                anterior = primeraImagen;

                if (primeraBoton == null) primeraBoton = primeraImagen;
            }

            primeraAbajo = primeraImagen;
            return primeraBoton;
        }

        /// <summary>
        /// Creates teeth 31 to 38 rightwards, linked after tooth 41. All use the vertical margin of
        /// tooth 41, and their position is handed to the PiezaGrafica constructor instead of being
        /// set afterwards.
        /// </summary>
        private void crearPiezasAbajoDer(PiezaGrafica anterior, odontograma odontograma, Dictionary<int, bool> configsTipoPieza)
        {
            int ancho = SeparacionAncho;
            int alto = SeparacionAlto + anterior.MargenVertical;

            PiezaGrafica primeraImagen = anterior;

            for (int num = 31; num <= 38; num++)
            {
                bool adulto;
                Pieza pieza = new Pieza(num, configsTipoPieza.TryGetValue(num, out adulto) ? adulto : odontograma.tipo==(int)TipoDetalleOdont.Adultos);
                PiezaGrafica imagen = new PiezaGrafica(pieza, ancho, alto);
                asignarTipoPieza(imagen);

                imagen.UbicacionEstatica = new Point(imagen.Ubicacion.X, imagen.Ubicacion.Y);
                imagen.UbicacionOriginal = new Point(imagen.Ubicacion.X, imagen.Ubicacion.Y);

                if (primeraImagen != null)
                {
                    imagen.PiezaIzquierda = primeraImagen;
                    primeraImagen.PiezaDerecha = imagen;
                }

                piezas.Add(imagen);
                dicPiezas.Add(imagen.Numero, imagen);

                ancho += imagen.Ancho + SeparacionAncho;

                primeraImagen = imagen;

            }
        }

        /// <summary>
        /// Applies stored overrides along a chain in two passes. First, each tooth with a
        /// configuration is moved to its stored, rescaled position and gets the stored angle. Then
        /// every tooth is clamped left to right against its neighbours.
        /// </summary>
        private void moverPiezas(PiezaGrafica inicial)
        {
            PiezaGrafica pieza = inicial;

            while (pieza != null)
            {
                Point puntoOr = pieza.Ubicacion;
                odontpieza config = new odontpieza();
                if (configuraciones.ContainsKey(pieza.Numero))
                {
                    config = configuraciones[pieza.Numero];
                    int movX = Globales.Dimensionar(config.movX);
                    int movY = Globales.Dimensionar(config.movY);
                    // The stored values replace the position outright; they are not added to the
                    // default position.
                    puntoOr = new Point(movX, movY);
                }

                pieza.Ubicacion = new Point(puntoOr.X, puntoOr.Y);
                pieza.Angulo = config.angulo;
                pieza = pieza.PiezaDerecha;
            }

            pieza = inicial;

            // Left to right, each tooth is clamped against a left neighbour already settled and a
            // right neighbour not yet clamped.
            while (pieza != null)
            {
                Point puntoOriginal = pieza.Ubicacion;
                Point puntoNuevo = ubicarPieza(pieza, puntoOriginal);

                // When clamping moves a tooth that has a stored configuration, the corrected
                // position is written back to the service, so the stored data matches what is
                // shown.
                if (puntoNuevo.X != puntoOriginal.X || puntoNuevo.Y != puntoOriginal.Y)
                {
                    if (configuraciones.ContainsKey(pieza.Numero))
                    {
                        odontpieza config = configuraciones[pieza.Numero];
                        config.pieza = pieza.Numero;

                        config.movX = Globales.DimensionOriginal(Math.Abs(puntoNuevo.X));
                        config.movY = Globales.DimensionOriginal(Math.Abs(puntoNuevo.Y));
                        config.idOdontograma = IdOdontograma;
                        Servicio.actualizarPiezaConfig(instancia, numEmpresa, config);
                    }
                }

                puntoOriginal = puntoNuevo;

                pieza.Ubicacion = new Point(puntoOriginal.X, puntoOriginal.Y);
                pieza = pieza.PiezaDerecha;
            }
        }

        /// <summary>
        /// Moves a tooth to (x, y) in bitmap space. Negative coordinates are raised to 0, and
        /// ubicarPieza clamps the rest. It saves and returns true only when the final point differs
        /// from the current one.
        /// </summary>
        public bool moverPieza(PiezaGrafica pieza, int x, int y)
        {
            if (y < 0) y = 0;
            if (x < 0) x = 0;
            
            Point puntoN = ubicarPieza(pieza, new Point(x, y));
            
            if (puntoN.X != pieza.Ubicacion.X || puntoN.Y != pieza.Ubicacion.Y)
            {
                odontpieza config = new odontpieza();
                if (configuraciones.ContainsKey(pieza.Numero)) config = configuraciones[pieza.Numero];
                config.pieza = pieza.Numero;

                config.movX = Globales.DimensionOriginal(Math.Abs(puntoN.X));
                config.movY = Globales.DimensionOriginal(Math.Abs(puntoN.Y));
                config.idOdontograma = IdOdontograma;
                // A fresh fecha gives this tooth the latest Orden in dibujarPiezas, so the tooth
                // just moved is drawn on top.
                config.fecha = DateTime.Now;
                Servicio.actualizarPiezaConfig(instancia, numEmpresa, config);

                pieza.Ubicacion = new Point(puntoN.X, puntoN.Y);

                if (!configuraciones.ContainsKey(pieza.Numero))
                    configuraciones.Add(pieza.Numero, config);
                
                return true;
            }
            else
                return false;

        }

        /// <summary>
        /// Clamps a proposed position so a tooth keeps at least a one-pixel gap from its neighbours
        /// and stays inside the margins and its own half of the chart. The left-neighbour check
        /// runs last, so it wins when both apply.
        /// </summary>
        private Point ubicarPieza(PiezaGrafica pieza, Point point)
        {
            int x = point.X;
            int y = point.Y;

            int separacion = 1;

            if (pieza.PiezaDerecha != null)
            {
                // Example: with a right neighbour at X 200 and tooth width 40, the edge is 159,
                // and a request for 170 becomes 158. Both neighbour tests compare the requested X,
                // not an already adjusted one.
                int esquinaDer = pieza.PiezaDerecha.Ubicacion.X - pieza.Ancho - separacion;
                if (point.X >= esquinaDer)
                    x = esquinaDer - 1;
            }
            else
            {
                if (x + pieza.Ancho > LimiteDerecho) x = LimiteDerecho - pieza.Ancho;
            }

            if (pieza.PiezaIzquierda != null)
            {
                int esquinaIzq = pieza.PiezaIzquierda.Ubicacion.X + pieza.PiezaIzquierda.Ancho + separacion;
                if (point.X < esquinaIzq)
                    x = esquinaIzq + 1;
            }
            else
            {
                // Chain ends have no neighbour and are bounded by the outer side limits instead.
                if (point.X < LimiteIzquierdo) x = LimiteIzquierdo;
            }

            // Upper teeth must fit between the top margin and the horizontal axis. Lower teeth are
            // bounded with their vertical margin taken into account, between the lower band's top
            // and the bottom margin.
            if (pieza.Pieza.LadoArriba)
            {
                if (y < LimiteSuperiorArriba)
                    y = LimiteSuperiorArriba;
                if (y + pieza.AltoTotal > LimiteInferiorArriba)
                    y = LimiteInferiorArriba - pieza.AltoTotal;
            }
            else
            {
                if (y - pieza.MargenVertical < LimiteSuperiorAbajo)
                    y = LimiteSuperiorAbajo + pieza.MargenVertical;
                if (y + pieza.AltoTotal - pieza.MargenVertical > LimiteInferiorAbajo)
                    y = LimiteInferiorAbajo - pieza.AltoTotal + pieza.MargenVertical;
            }

            return new Point(x, y);
        }

        /// <summary>
        /// Rotation by tooth number. The sign is flipped here for lower teeth and flipped again
        /// inside the private overload, so for lower teeth the stored angle keeps the caller's
        /// sign, clamped to ±30.
        /// </summary>
        public bool rotarPieza(int num, int desplazamiento)
        {
            PiezaGrafica pieza = buscarPieza(num); 
            if (!pieza.Pieza.LadoArriba)
                    desplazamiento *= -1;            
            return rotarPieza(pieza, desplazamiento);

        }

        /// <summary>
        /// Clamps the angle to ±30 degrees and negates it for lower teeth. It persists the angle
        /// with the current position and a fresh fecha, and refreshes the tooth preview. It returns
        /// false when the angle is already set.
        /// </summary>
        private bool rotarPieza(PiezaGrafica pieza, int desplazamiento)
        {
            if (desplazamiento > 30) desplazamiento = 30;
            if (desplazamiento < -30) desplazamiento = -30;
            if (!pieza.Pieza.LadoArriba)
                desplazamiento *= -1;            

            if (pieza.Angulo != desplazamiento)
            {
                pieza.Angulo = desplazamiento;
                odontpieza config = new odontpieza();
                if (configuraciones.ContainsKey(pieza.Numero)) config = configuraciones[pieza.Numero];
                config.pieza = pieza.Numero;
                config.movX = Globales.DimensionOriginal(Math.Abs(pieza.Ubicacion.X));
                config.movY = Globales.DimensionOriginal(Math.Abs(pieza.Ubicacion.Y));
                config.idOdontograma = IdOdontograma;
                config.angulo = desplazamiento;
                config.fecha = DateTime.Now;
                Servicio.actualizarPiezaConfig(instancia, numEmpresa, config);

                if (!configuraciones.ContainsKey(pieza.Numero)) configuraciones.Add(pieza.Numero, config);

                pieza.previsualizar(Accion.RotarPieza, false);

                return true;
            }
            else
                return false;
        }

        #endregion

        #region Dibujos

        /// <summary>
        /// Teeth with a stored configuration take its fecha as Orden, and drawing in ascending
        /// Orden puts the most recently changed teeth on top. The previewed tooth is drawn last,
        /// without rotar being called for it here.
        /// </summary>
        private void dibujarPiezas(Graphics lienzo)
        {
            foreach (int num in configuraciones.Keys)
            {
                PiezaGrafica piezaH = buscarPieza(num);
                if (piezaH != null) piezaH.Orden = configuraciones[num].fecha;
            }

            foreach (PiezaGrafica pieza in piezas.OrderBy(p => p.Orden))
            {
                if (previsualizada == null || pieza.Numero != previsualizada.Numero)
                {
                    pieza.rotar();
                    Pintor.dibujarPieza(lienzo, pieza);
                }
            }

            if (previsualizada != null)
                Pintor.dibujarPieza(lienzo, previsualizada);
        }

        /// <summary>
        /// Reloads each tooth's base image, in descending Orden, before recorded actions are
        /// applied.
        /// </summary>
        private void inicializarPiezas()
        {
            foreach (PiezaGrafica pieza in piezas.OrderByDescending(p => p.Orden))
            {
                pieza.cargarImagenInicial();
            }
        }

        /// <summary>
        /// Draws text rotated about its own centre. The transforms are undone in reverse order, so
        /// later drawing on the same Graphics is unaffected.
        /// </summary>
        private void DrawDiagonalString(Graphics G, string S, SizeF SSize, Font F, Brush B, PointF P, int Angle)
        {
            G.TranslateTransform((P.X + (SSize.Width / 2)), (P.Y + (SSize.Height / 2)));
            G.RotateTransform(Angle);
            G.DrawString(S, F, B, new PointF(-SSize.Width / 2, -SSize.Height / 2));
            G.RotateTransform(-Angle);
            G.TranslateTransform(-P.X - (SSize.Width / 2), -P.Y - (SSize.Height / 2));
        }

        /// <summary>
        /// Light-grey 64-point label, centred on the given area and tilted 25 degrees.
        /// </summary>
        private void dibujarMarcaAguaPresupuesto(Graphics lienzo, int ancho, int alto)
        {
            string strTexto = "PRESUPUESTO";

            Font fuente = new Font("Arial", 64, FontStyle.Bold, GraphicsUnit.Point, ((byte)(1)));

            SolidBrush brocha = new SolidBrush(Color.FromArgb(240, 240, 240));

            SizeF tamañoTexto = lienzo.MeasureString(strTexto, fuente);
            PointF puntoCentral = new PointF((ancho - tamañoTexto.Width) / 2, (alto - tamañoTexto.Height) / 2);
            DrawDiagonalString(lienzo, strTexto, tamañoTexto, fuente, brocha, puntoCentral, 25);
        }

        /// <summary>
        /// The horizontal axis spans the width at centroY, and the vertical one spans the height at
        /// centroX; tooth numbers are drawn along the horizontal axis.
        /// </summary>
        private void dibujarEjes(Graphics lienzo)
        {
            lienzo.DrawLine(Pens.Black, MargenGeneral / 2, centroY, Ancho - MargenGeneral / 2, centroY);
            lienzo.DrawLine(Pens.Black, centroX, MargenGeneral, centroX, Alto - MargenGeneral);

            colocarNumeros(lienzo);
        }

        private void colocarNumeros(Graphics lienzo)
        {
            foreach (PiezaGrafica pieza in piezas)
            {
                SizeF tamañoTexto = lienzo.MeasureString(pieza.Pieza.Numero.ToString(), fontNumPieza);
                // Labels use UbicacionOriginal, so a tooth's number and tick stay at its default
                // slot even after the tooth is dragged.
                int x = pieza.UbicacionOriginal.X + pieza.Pieza.Ancho / 2;
                int y = centroY;

                // Inverted teeth get their label above the axis; the others get it two pixels
                // below.
                if (pieza.Pieza.Orientacion == PiezaOrientacion.Invertida)
                    y -= Convert.ToInt32(tamañoTexto.Height) - 2;
                else
                    y += 2;

                string n = pieza.Texto;
                // An asterisk flags teeth with stored position or angle changes.
                if (configuraciones.ContainsKey(pieza.Pieza.Numero))
                    n += "*";

                lienzo.DrawLine(Pens.Black, x, centroY - 2, x, centroY + 2);

                lienzo.DrawString(n, fontNumPieza, Brushes.Red, x - Convert.ToInt32(tamañoTexto.Width / 2), y);

            }
        }

        #endregion

        #endregion

        #endregion

        #region Metodos auxiliares

        /// <summary>
        /// Applies every recorded action for a full render. Actions without a budget number go
        /// first, so budget actions are drawn over them. Any exception stops the loop; it is
        /// logged, and the remaining actions are not drawn.
        /// </summary>
        private void dibujarActuaciones(Graphics lienzo, List<segodont> Actuaciones, PiezaGrafica pieza)
        {
            try
            {
                if (Actuaciones == null) return;

                List<segodont> actuaciones2 = new List<segodont>();
                foreach (segodont actuacion in Actuaciones)
                    if (!actuacion.presunum.HasValue)
                        actuaciones2.Add(actuacion);
                foreach (segodont actuacion in Actuaciones)
                    if (actuacion.presunum.HasValue)
                        actuaciones2.Add(actuacion);

                // The list is rebuilt with only the actions that ejecutarAccion accepts. Each
                // validity check therefore sees the actions accepted earlier in this loop.
                ActuacionesSalvadas = new List<segodont>();

                Config config = Modelo.Auxiliar.Metadatos.ConfigOdontograma(instancia, numEmpresa, Codusu);

                foreach (segodont actuacion in actuaciones2)
                {
                    // With a tooth filter, the method stops at the first action for another tooth,
                    // skipping the rest and the final preview.
                    if (pieza != null && pieza.Numero != actuacion.diente) return;

                    SeccionOdont seccion = new SeccionOdont();

                    seccion.Pieza = buscarPieza(actuacion.diente);
                    // The graphic code must parse as an int naming an Accion; otherwise the loop
                    // ends in the catch.
                    Accion accion = (Accion)Int32.Parse(actuacion.codGrafico);
                    Color color = obtenerColor(config, actuacion);
                    object param = null;
                    // The face number is passed only to obturation, apicectomy and post, the cases
                    // that require it.
                    if ((accion == Accion.Obturaciones || accion== Accion.Apicectomia || accion==Accion.Perno) && actuacion.cara != null) param = actuacion.cara.Value;

                    // Bridge info is either the other end's number (when the action has a tooth),
                    // or "a|b" naming both ends when the action's tooth is not positive. Example:
                    // "13|23" makes 13 the section tooth and 23 the parameter.
                    if (accion == Accion.Puente && !String.IsNullOrEmpty(actuacion.info))
                    {
                        if (actuacion.diente > 0) param = new Pieza(int.Parse(actuacion.info), odont.tipo==(int)TipoDetalleOdont.Adultos);
                        else
                        {
                            string[] piezas = actuacion.info.Split('|');
                            if (piezas.Length == 2)
                            {
                                int numPieza = int.Parse(piezas[0]);
                                int numPieza2 = int.Parse(piezas[1]);

                                seccion.Pieza = buscarPieza(numPieza);
                                param = new Pieza(numPieza2, odont.tipo== (int)TipoDetalleOdont.Adultos);

                            }
                        }
                    }


                    // Recorded actions are drawn as final (definitiva true), with their stored
                    // info so multi-tooth actions reach every listed tooth.
                    bool realizada = ejecutarAccion(lienzo, accion, seccion, color, true, param, actuacion.info, actuacion);


                    if (realizada)
                        ActuacionesSalvadas.Add(actuacion);
                }

                // After the recorded actions, the live preview is layered on top when enabled.
                if (PrevisualizacionActivada)
                {
                    obtenerPrevisualizacion(lienzo);
                }

            }
            catch (Exception ex)
            {

                Logs.LogManager.RecordError(ex.ToString());
            }

        }

        /// <summary>
        /// Incremental counterpart of dibujarActuaciones. It redraws only chart-wide marks and
        /// bridges onto the fresh bitmap, and it neither filters nor rebuilds ActuacionesSalvadas.
        /// </summary>
        private void dibujarActuacionesGenerales(Graphics lienzo, List<segodont> Actuaciones)
        {
            try
            {
                if (Actuaciones == null) return;

                Config config = Modelo.Auxiliar.Metadatos.ConfigOdontograma(instancia, numEmpresa, Codusu);

                foreach (segodont actuacion in Actuaciones)
                {

                    SeccionOdont seccion = new SeccionOdont();

                    seccion.Pieza = buscarPieza(actuacion.diente);
                    Accion accion = (Accion)Int32.Parse(actuacion.codGrafico);
                    Color color = obtenerColor(config, actuacion);
                    object param = null;

                    if (accion == Accion.Puente && !String.IsNullOrEmpty(actuacion.info))
                    {
                        if (actuacion.diente > 0) param = new Pieza(int.Parse(actuacion.info), odont.tipo==(int)TipoDetalleOdont.Adultos);
                        else
                        {
                            string[] piezas = actuacion.info.Split('|');
                            if (piezas.Length == 2)
                            {
                                int numPieza = int.Parse(piezas[0]);
                                int numPieza2 = int.Parse(piezas[1]);

                                seccion.Pieza = buscarPieza(numPieza);
                                param = new Pieza(numPieza2, odont.tipo==(int)TipoDetalleOdont.Adultos);

                            }
                        }
                    }

                    if (Historial.esAccionGeneral(accion) || accion == Accion.Puente)
                        ejecutarAccion(lienzo, accion, seccion, color, true, param, actuacion.info, actuacion);
                }


            }
            catch (Exception ex)
            {

                Logs.LogManager.RecordError(ex.ToString());
            }

        }

        /// <summary>
        /// Shows what the current tool would do. A selected tooth takes priority; otherwise the
        /// tooth under MouseX/MouseY is used. The action is drawn with definitiva false, and the
        /// preview moves to the new tooth while the old one is switched off.
        /// </summary>
        private void obtenerPrevisualizacion(Graphics lienzo)
        {           

            try
            {
                // The selected tooth is the one leftClick stored in previsualizada, so this path
                // relies on that click having happened.
                if (PiezaSeleccionada > 0)
                {
                    previsualizada.PrevisualizacionActivada = true;
                    previsualizada.previsualizar(accion, false);
                    return;
                }
                SeccionOdont seccion = obtenerSeccion(MouseX, MouseY);
                if (seccion != null || Historial.esAccionGeneral(AccionActual) || PiezaSeleccionada > 0)
                {
                    // Tooth actions preview only on a valid target; invalid hovers leave the
                    // previous preview untouched.
                    if (!Historial.esAccionGeneral(AccionActual) && (seccion.Pieza == null || !Historial.esOperacionValida(AccionActual, seccion.Pieza.Pieza, ActuacionesSalvadas, AccionParam))) return;

                    Config config = Modelo.Auxiliar.Metadatos.ConfigOdontograma(instancia, numEmpresa, Codusu);
                    // Previews use the diagnostic colour, or the pending-treatment colour when the
                    // chart shows treatments.
                    Color color = Color.FromArgb(config.ColorDiagnostico);

                    if (TipoHistorial == TipoHistorialOdont.Tratamiento)
                        color = Color.FromArgb(config.ColorTratamientoPendiente);

                    if (AccionActual == Accion.Puente && preseleccion != null) AccionParam = preseleccion.Pieza;

                    if (seccion != null && !Historial.esAccionGeneral(accion))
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
                    // No info or record is passed, so multi-tooth actions preview on the hovered
                    // tooth alone, and implants go straight to colocarImplante.
                    bool realizada = ejecutarAccion(lienzo, accion, seccion, color, false, AccionParam, null, null);

                    if (realizada && !Historial.esAccionGeneral(accion))
                    {
                        seccion.Pieza.previsualizar(accion, !PrevisualizacionActivada);
                    }


                }
                else
                {
                    // Leaving all teeth with a tooth tool active switches the preview off.
                    if (previsualizada != null)
                    {
                        previsualizada.PrevisualizacionActivada = false;
                        previsualizada = null;
                    }
                }
            }
            catch (Exception ex)
            {

                Logs.LogManager.RecordError(ex.ToString());
            }

        }



        /// <summary>
        /// Returns a copy of the argument array with the PIEZAUBICACIONY placeholder replaced by the
        /// tooth's current Y, so each tooth gets its own arguments.
        /// </summary>
        private object[] auxParametrosPieza(PiezaGrafica pieza, object[] parametros)
        {
            if (parametros == null) return null;
            object[] copia = (object[])parametros.Clone();
            // Only the first placeholder is replaced. Example: {color, placeholder, 2} for a tooth
            // at Y 140 becomes {color, 140, 2}.
            int i = Array.IndexOf(copia, PIEZAUBICACIONY);
            if (i > -1) copia[i] = pieza.Ubicacion.Y;
            return copia;
        }

        /// <summary>
        /// Calls the named PiezaGrafica method by reflection on the section's tooth and on every
        /// other tooth listed in info. Example: info "14|15|16" with section tooth 14 reaches 14
        /// once, then 15 and 16. Entries that are not numbers or unknown teeth are skipped.
        /// </summary>
        private void auxEjecutarAccionMultiple(SeccionOdont seccion, string nombreMetodo, object[] parametrosMetodo, object info)
        {
            if (seccion.Pieza != null)
            {
                AuxReflection.InvokeMethod(seccion.Pieza, nombreMetodo, auxParametrosPieza(seccion.Pieza, parametrosMetodo));
            }
            if (info != null)
            {

                string[] vectorNumerosPieza = info.ToString().Split('|');
                foreach (string s in vectorNumerosPieza)
                {
                    int n = 0;
                    if (int.TryParse(s, out n) && (seccion.Pieza == null || n != seccion.Pieza.Numero))
                    {
                        PiezaGrafica pieza = buscarPieza(n);
                        if (pieza != null)
                        {
                            AuxReflection.InvokeMethod(pieza, nombreMetodo, auxParametrosPieza(pieza, parametrosMetodo));
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Validates and dispatches one action. Tooth actions need a section and a valid operation;
        /// chart-wide actions skip both checks. Tooth marks go through reflection calls, while
        /// cleaning, fluoride, prosthesis, orthodontics, periodontics and bridges are drawn
        /// straight on the canvas. It returns true once the switch runs.
        /// </summary>
        private bool ejecutarAccion(Graphics lienzo, Accion accion, SeccionOdont seccion, Color color, bool definitiva, object param, String info, segodont actuacion)
        {
            if (!Historial.esAccionGeneral(accion))
            {
                if (seccion == null) return false;
                // A section without a tooth passes only when a parameter or info can still name
                // teeth.
                if (seccion.Pieza == null && param == null && string.IsNullOrEmpty(info)) return false;

                if (seccion.Pieza != null && !Historial.esOperacionValida(accion, seccion.Pieza.Pieza, ActuacionesSalvadas, param)) return false;
            }




            switch (accion)
            {
                case Accion.Apicectomia:
                    // Apicectomy, obturation and post need the face parameter and fail without it.
                    if (param == null) return false;

                    auxEjecutarAccionMultiple(seccion, "colocarApisectomia", new object[] { color, PIEZAUBICACIONY, (int)param},info);
                    break;
                case Accion.Corona:
                    auxEjecutarAccionMultiple(seccion, "colocarCorona", new object[] { color }, info);
                    break;
                case Accion.Curetaje:
                    auxEjecutarAccionMultiple(seccion, "colocarCuretaje", new object[] { color }, info);
                    break;
                case Accion.Endodoncia:
                    auxEjecutarAccionMultiple(seccion, "colocarEndodoncia", new object[] { color }, info);
                    break;
                case Accion.Esqueletico:
                    auxEjecutarAccionMultiple(seccion, "colocarEsqueletico", new object[] { color }, info);
                    break;
                case Accion.Obturaciones:
                    if (param == null) return false;

                    // The face number is expanded by Historial into the section set
                    // colocarObturacion expects.
                    auxEjecutarAccionMultiple(seccion, "colocarObturacion", new object[] { color, Historial.obtenerSeccionesGlobal((int)param) }, info);
                    break;
                case Accion.Perno:
                    if (param == null) return false;

                    auxEjecutarAccionMultiple(seccion, "colocarPerno", new object[] { color, PIEZAUBICACIONY, (int)param }, info);
                    break;
                case Accion.Sensibilidad:
                    auxEjecutarAccionMultiple(seccion, "piezaConSensibilidad", new object[] { color }, info);
                    break;
                case Accion.Puente:
                    // The bridge needs both ends: the section tooth and the Pieza parameter.
                    // Without the parameter, nothing is drawn but true is still returned.
                    if (param != null) colocarPuente(lienzo, color, seccion.Pieza.Numero, ((Pieza)param).Numero);
                    break;
                case Accion.Implante:
                    // Recorded implants may span several teeth through info; previews apply to the
                    // hovered tooth only.
                    if (actuacion != null)
                    {
                        auxEjecutarAccionMultiple(seccion, "colocarImplante", new object[] { color }, info);

                    }
                    else
                    {
                        seccion.Pieza.colocarImplante(color);
                    }
                    break;
                case Accion.Radiografia:
                    auxEjecutarAccionMultiple(seccion, "colocarRadiografia", new object[] { color }, info);
                    break;
                case Accion.Sellador:
                    auxEjecutarAccionMultiple(seccion, "colocarSellador", new object[] { color }, info);
                    break;
                case Accion.PiezaIncluida:
                    auxEjecutarAccionMultiple(seccion, "piezaIncluida", new object[] { color, definitiva }, info);
                    break;
                case Accion.Limpieza:
                    colocarMarcaLimpieza(lienzo, color);
                    break;
                case Accion.Movilidad:
                    auxEjecutarAccionMultiple(seccion, "piezaConMovilidad", new object[] { color }, info);
                    break;
                case Accion.Extraccion:
                    auxEjecutarAccionMultiple(seccion, "extraerPieza", new object[] { color,definitiva }, info);
                    break;
                case Accion.Fluor:
                    colocarMarcaFluor(lienzo, color);
                    break;
                case Accion.ProtesisInferior:
                    colocarMarcaProtesisInferior(lienzo, color);
                    break;
                case Accion.ProtesisSuperior:
                    colocarMarcaProtesisSuperior(lienzo, color);
                    break;
                case Accion.Ortodoncia:
                    colocarMarcaOrtodoncia(lienzo, color);
                    break;
                case Accion.Estetico:
                    auxEjecutarAccionMultiple(seccion, "colocarDetalleEstetico", new object[] { color }, info);
                    break;
                case Accion.Cirugia:
                    auxEjecutarAccionMultiple(seccion, "colocarCirugia", new object[] { color }, info);
                    break;
                case Accion.Periodoncia:
                    colocarMarcaPeriodoncia(lienzo, color);
                    break;
                case Accion.TratamientoLibre:
                    auxEjecutarAccionMultiple(seccion, "ColocarTratamientoLibre", new object[] { color }, info);
                    break;
                case Accion.Ninguna:
                    break;
            }

            return true;
        }

        private void colocarMarcaFluor(Graphics lienzo, Color color)
        {
            using (Font fuente = new Font("Arial", Globales.Dimensionar(12), FontStyle.Bold))
            {
                Point puntoInicio = new Point(0, 0);
                SizeF tamaño = lienzo.MeasureString(FLUOR, fuente, puntoInicio, new StringFormat(StringFormatFlags.DirectionVertical));
                Brush brocha = new SolidBrush(color);

                // The vertical label is placed left of half the margin, with 5 pixels spare, but
                // never left of 0. Example: margin 10 and text width 20 give 5-20-5 = -20, so x is
                // 0. It sits just above the bottom margins.
                int x = Math.Max(MargenGeneral / 2 - Convert.ToInt32(tamaño.Width) - 5, 0);
                int y = Alto - 2 * MargenGeneral - (Convert.ToInt32(tamaño.Height) + 1);

                lienzo.DrawString(FLUOR, fuente, brocha, new Rectangle(x, y, Convert.ToInt32(tamaño.Width) + 1, Convert.ToInt32(tamaño.Height) + 1), new StringFormat(StringFormatFlags.DirectionVertical));
            }
        }

        /// <summary>
        /// Same vertical left-edge label as fluoride, but anchored at the top margin.
        /// </summary>
        private void colocarMarcaLimpieza(Graphics lienzo, Color color)
        {
            string strTexto = "LIMPIEZA";
            using (Font fuente = new Font("Arial", Globales.Dimensionar(12), FontStyle.Bold))
            {
                Point puntoInicio = new Point(0, 0);
                SizeF tamaño = lienzo.MeasureString(strTexto, fuente, puntoInicio, new StringFormat(StringFormatFlags.DirectionVertical));
                Brush brocha = new SolidBrush(color);

                int x = Math.Max(MargenGeneral / 2 - Convert.ToInt32(tamaño.Width) - 5, 0);
                int y = MargenGeneral;

                lienzo.DrawString(strTexto, fuente, brocha, new Rectangle(x, y, Convert.ToInt32(tamaño.Width) + 1, Convert.ToInt32(tamaño.Height) + 1), new StringFormat(StringFormatFlags.DirectionVertical));
            }
        }

        /// <summary>
        /// Vertical left-edge label centred on the horizontal axis.
        /// </summary>
        private void colocarMarcaOrtodoncia(Graphics lienzo, Color color)
        {
            string strTexto = "ORTODONCIA";
            using (Font fuente = new Font("Arial", Globales.Dimensionar(12), FontStyle.Bold))
            {
                Point puntoInicio = new Point(0, 0);
                SizeF tamaño = lienzo.MeasureString(strTexto, fuente, puntoInicio, new StringFormat(StringFormatFlags.DirectionVertical));
                Brush brocha = new SolidBrush(color);

                int x = Math.Max(MargenGeneral / 2 - Convert.ToInt32(tamaño.Width) - 5, 0);
                int y = centroY - Convert.ToInt32(tamaño.Height) / 2;

                lienzo.DrawString(strTexto, fuente, brocha, new Rectangle(x, y, Convert.ToInt32(tamaño.Width) + 1, Convert.ToInt32(tamaño.Height) + 1), new StringFormat(StringFormatFlags.DirectionVertical));
            }
        }

        /// <summary>
        /// Vertical label at the right edge, centred on the horizontal axis, the only mark on that
        /// side.
        /// </summary>
        private void colocarMarcaPeriodoncia(Graphics lienzo, Color color)
        {
            string strTexto = "PERIODONCIA";
            using (Font fuente = new Font("Arial", Globales.Dimensionar(12), FontStyle.Bold))
            {
                Point puntoInicio = new Point(0, 0);
                SizeF tamaño = lienzo.MeasureString(strTexto, fuente, puntoInicio, new StringFormat(StringFormatFlags.DirectionVertical));
                Brush brocha = new SolidBrush(color);

                int x = Ancho - Convert.ToInt32(tamaño.Width) - 5;
                int y = centroY - Convert.ToInt32(tamaño.Height) / 2;

                lienzo.DrawString(strTexto, fuente, brocha, new Rectangle(x, y, Convert.ToInt32(tamaño.Width) + 1, Convert.ToInt32(tamaño.Height) + 1), new StringFormat(StringFormatFlags.DirectionVertical));
            }
        }

        /// <summary>
        /// Horizontal label centred on the midline at the bottom edge.
        /// </summary>
        private void colocarMarcaProtesisInferior(Graphics lienzo, Color color)
        {
            string strTexto = "PRÓTESIS INFERIOR";
            using (Font fuente = new Font("Arial", Globales.Dimensionar(12), FontStyle.Bold))
            {
                SizeF tamaño = lienzo.MeasureString(strTexto, fuente);
                Brush brocha = new SolidBrush(color);

                int x = centroX - Convert.ToInt32(tamaño.Width) / 2;
                int y = Alto - Convert.ToInt32(tamaño.Height);

                lienzo.DrawString(strTexto, fuente, brocha, new Rectangle(x, y, Convert.ToInt32(tamaño.Width) + 1, Convert.ToInt32(tamaño.Height) + 1));
            }
        }

        /// <summary>
        /// Horizontal label centred on the midline, one pixel from the top.
        /// </summary>
        private void colocarMarcaProtesisSuperior(Graphics lienzo, Color color)
        {
            string strTexto = "PRÓTESIS SUPERIOR";
            using (Font fuente = new Font("Arial", Globales.Dimensionar(12), FontStyle.Bold))
            {
                SizeF tamaño = lienzo.MeasureString(strTexto, fuente);
                Brush brocha = new SolidBrush(color);

                int x = centroX - Convert.ToInt32(tamaño.Width) / 2;
                int y = 1;

                lienzo.DrawString(strTexto, fuente, brocha, new Rectangle(x, y, Convert.ToInt32(tamaño.Width) + 1, Convert.ToInt32(tamaño.Height) + 1));
            }
        }

        /// <summary>
        /// Draws a bridge as two 3-pixel legs joined by a bar, over the upper teeth or under the
        /// lower ones. Teeth on different arches, or unknown numbers, draw nothing. Bar thickness
        /// and leg length stay at 3 and 10 pixels at any scale.
        /// </summary>
        private void colocarPuente(Graphics lienzo, Color color, int numPieza1, int numPieza2)
        {
            PiezaGrafica pieza1 = buscarPieza(numPieza1);
            PiezaGrafica pieza2 = buscarPieza(numPieza2);

            SolidBrush solidBrush = new SolidBrush(color);

            int alto = 3;
            int separacion = 10;
            if (pieza1 != null && pieza2 != null && pieza1.Pieza.LadoArriba == pieza2.Pieza.LadoArriba)
            {

                int x = pieza1.Ubicacion.X + pieza1.Pieza.Ancho / 2;
                int xPieza2 = pieza2.Ubicacion.X + pieza2.Pieza.Ancho / 2;
                int inicio = Math.Min(x, xPieza2);
                int fin = Math.Max(x, xPieza2);

                // Example: with margin 10, y is 20, so the legs span 10 to 20 and the bar runs
                // along y 10 between the two tooth centres.
                int y = 3 * MargenGeneral - separacion;

                if (pieza1.Pieza.LadoArriba)
                {
                    lienzo.FillRectangle(solidBrush, x, y - separacion, alto, separacion);
                    lienzo.FillRectangle(solidBrush, xPieza2, y - separacion, alto, separacion);

                    lienzo.FillRectangle(solidBrush, inicio, y - separacion, fin - inicio, alto);

                }
                else
                {
                    // Example: with Alto 500 and margin 10, the legs start at 440 and the bar runs
                    // along 450, widened by one leg so it reaches the right leg's outer edge.
                    y = Alto - 6 * MargenGeneral;
                    lienzo.FillRectangle(solidBrush, x, y, alto, separacion);
                    lienzo.FillRectangle(solidBrush, xPieza2, y, alto, separacion);

                    lienzo.FillRectangle(solidBrush, inicio, y + separacion, fin - inicio + alto, alto);
                }
            }
        }

        #endregion

        #region Enumeraciones

        /// <summary>
        /// Budget marking modes. Only MarcaAgua triggers drawing in this class.
        /// </summary>
        public enum EMarcaPresupuestos { Desactivada, EtiquetaSuperiorIzquierda, MarcaAgua };

        #endregion







    }
}
