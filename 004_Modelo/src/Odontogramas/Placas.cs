/*
 * Draws and edits a plaque and gingivitis chart for one periodontogram, showing each tooth twice:
 * once at its own position and once mirrored into the right half. The constructor loads the
 * periodontogram once. After that, pintar or reiniciar rebuild the tooth list from the plaque
 * records and treatment history held by the periodontogram service, render it all into an
 * off-screen bitmap and copy that out. leftClick turns a click into a section hit and, depending
 * on AccionActual, toggles an implant, an extraction, the exploration mark or one plaque or
 * gingivitis quadrant. It writes the change through the service and redraws only that tooth. The
 * bitmap, the piece list and the lookup dictionary are shared state, so pintar or reiniciar must
 * run with positive Ancho and Alto before clicks are handled.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Modelo.Entidades;
using Modelo.Odontogramas.Auxiliar;
using Modelo.Odontogramas.Piezas;
using Modelo.Servicios.ServicioPeriodontogramas;

namespace Modelo.Odontogramas
{
    public class Placas
    {
        /// <summary>
        /// Raised, with null event arguments, after a click has redrawn a single tooth into
        /// ImagenActual, so listeners can repaint from the bitmap.
        /// </summary>
        public event EventHandler ImagenModificada;

        /// <summary>
        /// Off-screen bitmap rebuilt by obtenerImagen; the previous one is disposed when it is
        /// replaced.
        /// </summary>
        public Image ImagenActual { get; private set; }
        public int Ancho { get; set; }
        public int Alto { get; set; }
        public int MouseX { get; set; }
        public int MouseY { get; set; }
        public bool PrevisualizacionActivada { get; set; }
        /// <summary>
        /// Changing the action clears the preview flag on any previewed tooth and drops it, so a
        /// preview from the previous action is not drawn again.
        /// </summary>
        public AccionPlaca AccionActual
        {
            get { return accion; }
            set
            {
                accion = value;
                if (previsualizada != null)
                {
                    previsualizada.PrevisualizacionActivada = false;
                    previsualizada = null;
                }
            }
        }

        /// <summary>
        /// Loaded once in the constructor; its tipo of 0 makes teeth adult by default in
        /// crearPiezas and asignarTipoPieza.
        /// </summary>
        private periodontograma periodont = null;
        private List<PiezaGraficaPlaca> piezas;
        private AccionPlaca accion = AccionPlaca.Ninguna;
        private PiezaGraficaPlaca previsualizada = null;
        /// <summary>
        /// Indexed by both NumeroAdulto and Numero. Only colocarPiezas or reiniciar build it, so
        /// buscarPieza depends on one of them having run.
        /// </summary>
        private Dictionary<int, PiezaGraficaPlaca> dicPiezas = null;
        /// <summary>
        /// Width and height in pixels passed to every PiezaGraficaPlaca, and also used to lift
        /// upper teeth above their computed row.
        /// </summary>
        private int altoPieza = 28;

        private string instancia;
        private int numEmpresa;
        private int Codusu;
        private int IdPaciente;
        private int IdPeriodontograma;

        private Modelo.Odontogramas.Auxiliar.Config ConfigOdont;
        private Servicios.ServicioPeriodontogramas.ServicioPeriodontogramas Servicio;

        /// <summary>
        /// Stores the identifiers that every service call uses, and fetches the odontogram
        /// configuration, the service instance and the periodontogram record up front.
        /// </summary>
        public Placas(string instancia, int numEmpresa, int Codusu, int IdPeriodontograma, int IdPaciente)
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.Codusu = Codusu;
            this.IdPaciente = IdPaciente;
            this.IdPeriodontograma = IdPeriodontograma;
            ConfigOdont = Modelo.Auxiliar.Metadatos.ConfigOdontograma(instancia, numEmpresa, Codusu);
            Servicio = Factorias.Servicios.ServicioPeriodontogramas;
            periodont = Servicio.buscarPeriodontograma(instancia, numEmpresa, IdPeriodontograma);
            piezas = new List<PiezaGraficaPlaca>();
        }

        /// <summary>
        /// Rebuilds the teeth from the service and renders a fresh image with every tooth image
        /// reloaded.
        /// </summary>
        public void reiniciar()
        {
            piezas = new List<PiezaGraficaPlaca>();
            dicPiezas = new Dictionary<int, PiezaGraficaPlaca>();
            colocarPiezas();
            obtenerImagen(true);
        }

        /// <summary>
        /// When inicializar is true, every tooth image is reloaded before drawing; otherwise only
        /// the preview step runs. Axes and labels are drawn before the teeth, and the percentage
        /// bars last, on top.
        /// </summary>
        private void obtenerImagen(bool inicializar)
        {
            // Any exception thrown while drawing is caught and ignored, so the method returns with
            // whatever ImagenActual holds at that point.
            try
            {
                // With no usable size, the existing image is left untouched.
                if (Ancho <= 0 || Alto <= 0) return;

                Image anterior = ImagenActual;
                ImagenActual = new Bitmap(Ancho, Alto, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                // The old bitmap is disposed only after the new one is assigned, so ImagenActual
                // never points at a disposed image.
                if (anterior != null) anterior.Dispose();
                using (Graphics lienzo = Graphics.FromImage(ImagenActual))
                {
                    borrarLienzo(lienzo, Ancho, Alto);
                    dibujarEjes(lienzo);
                    if (inicializar)
                    {
                        inicializarPiezas();
                        dibujarActuaciones(lienzo, null);
                    }
                    else
                    {
                        if (PrevisualizacionActivada)
                            obtenerPrevisualizacion(lienzo);
                    }

                    dibujarPiezas(lienzo);
                    dibujarBarras(lienzo);
                }
            }
            catch { }
        }

        /// <summary>
        /// Each paint re-reads placas and history from the service through colocarPiezas before
        /// rendering, then copies the bitmap onto the caller's surface at full Ancho by Alto.
        /// </summary>
        public void pintar(Graphics lienzo, bool inicializar)
        {
            colocarPiezas();
            obtenerImagen(inicializar);
            colocarImagen(lienzo);
        }

        private void colocarImagen(Graphics lienzo)
        {
            borrarLienzo(lienzo, Ancho, Alto);
            lienzo.DrawImage(ImagenActual, 0, 0, Ancho, Alto);
        }


        /// <summary>
        /// The hit test runs first, but with no action selected nothing changes and null is
        /// returned even when a section was hit. A hit returns the section after the chosen update
        /// and a redraw of that tooth; a miss returns null.
        /// </summary>
        public SeccionPlaca leftClick(int x, int y)
        {
            SeccionPlaca seccion = obtenerSeccion(x, y);
            if (AccionActual == AccionPlaca.Ninguna) return null;

            if (seccion != null)
            {
                switch (AccionActual)
                {
                    case AccionPlaca.Implante:
                        implante(seccion);
                        break;
                    case AccionPlaca.Extraccion:
                        extraccion(seccion);
                        break;
                    case AccionPlaca.Exploracion:
                        actualizarExploracion(seccion);
                        break;
                    case AccionPlaca.Estudio:
                        actualizarDato(seccion);
                        break;
                    case AccionPlaca.Ninguna:
                        break;
                }

                actualizarImagenPieza(seccion);
            }

            return seccion;
        }

        /// <summary>
        /// Returns the current image of the piece, looked up by either numbering.
        /// </summary>
        public Image previsualizarPieza(int numero)
        {
            PiezaGraficaPlaca p = buscarPieza(numero);
            return p.Imagen;
        }

        /// <summary>
        /// Either the adult number or the other number finds the piece; where two pieces share a
        /// key, the first one added in crearPiezas wins.
        /// </summary>
        public PiezaGraficaPlaca buscarPieza(int numero)
        {
            if (dicPiezas.ContainsKey(numero)) return dicPiezas[numero];
            return null;
        }

        /// <summary>
        /// Pieces are tested in creation order, upper arch first, and the first piece that reports
        /// a section wins.
        /// </summary>
        public SeccionPlaca obtenerSeccion(int x, int y)
        {
            foreach (PiezaGraficaPlaca p in piezas)
            {
                SeccionPlaca seccion = p.obtenerSeccion(x, y);
                if (seccion != null) return seccion;
            }

            return null;
        }

        /// <summary>
        /// Toggles one quadrant flag on the stored record for this tooth, creating the record if
        /// none exists. By Cuadrante, the left part of a section maps to placas1..4 and the right
        /// part to gengivitis1..4. A Cuadrante outside 1 to 4 changes no flag, but the record is
        /// still saved.
        /// </summary>
        private void actualizarDato(SeccionPlaca seccion)
        {
            bool esNuevo = false;
            periodontplacas placa = Servicio.buscarPlaca(instancia, numEmpresa, IdPeriodontograma, seccion.Pieza.NumeroAdulto);
            if (placa == null)
            {
                placa = new periodontplacas();
                placa.idPeriodontograma = IdPeriodontograma;
                placa.pieza = seccion.Pieza.NumeroAdulto;
                esNuevo = true;
            }

            if (!seccion.ParteDerecha)
            {
                switch (seccion.Cuadrante)
                {
                    case 1:
                        placa.placas1 = !placa.placas1;
                        break;
                    case 2:
                        placa.placas2 = !placa.placas2;
                        break;
                    case 3:
                        placa.placas3 = !placa.placas3;
                        break;
                    case 4:
                        placa.placas4 = !placa.placas4;
                        break;
                }
            }
            else
            {
                switch (seccion.Cuadrante)
                {
                    case 1:
                        placa.gengivitis1 = !placa.gengivitis1;
                        break;
                    case 2:
                        placa.gengivitis2 = !placa.gengivitis2;
                        break;
                    case 3:
                        placa.gengivitis3 = !placa.gengivitis3;
                        break;
                    case 4:
                        placa.gengivitis4 = !placa.gengivitis4;
                        break;
                }
            }
            // exploracion only turns on here: once any flag has been set, it stays true even if
            // every flag is toggled off again.
            placa.exploracion = placa.exploracion || placa.placas1 || placa.placas2 || placa.placas3 || placa.placas4 || placa.gengivitis1 || placa.gengivitis2 || placa.gengivitis3 || placa.gengivitis4;

            if (esNuevo) Servicio.crearPlaca(instancia, numEmpresa, placa);
            else Servicio.actualizarPlaca(instancia, numEmpresa, placa);
            // The piece keeps the saved record, so drawing and dibujarBarras read the new flags
            // without reloading.
            seccion.Pieza.Placa = placa;
            seccion.Pieza.cargarImagenInicial();
        }


        /// <summary>
        /// Works as a toggle: an existing record for the tooth is deleted, otherwise a new record
        /// with only exploracion set is created. In both cases the piece gets the fresh record, so
        /// after a delete all its flags read false and no exploration dot is drawn.
        /// </summary>
        private void actualizarExploracion(SeccionPlaca seccion)
        {
            periodontplacas placa = new periodontplacas();
            placa.idPeriodontograma = IdPeriodontograma;
            placa.pieza = seccion.Pieza.NumeroAdulto;
            periodontplacas placaActual = Servicio.buscarPlaca(instancia, numEmpresa, IdPeriodontograma, seccion.Pieza.NumeroAdulto);
            if (placaActual != null) Servicio.eliminarPlaca(instancia, numEmpresa, IdPeriodontograma, seccion.Pieza.NumeroAdulto);
            else
            {
                placa.exploracion = true;
                Servicio.crearPlaca(instancia, numEmpresa, placa);
            }
            seccion.Pieza.Placa = placa;
            seccion.Pieza.cargarImagenInicial();
        }

        /// <summary>
        /// Repaints one tooth in place by clearing the rectangles behind the tooth and its mirror,
        /// then drawing the tooth again. Each rectangle is 2 pixels wider than the tooth and spans
        /// from 10 pixels above it to 2 below. ImagenActual must already exist.
        /// </summary>
        private void actualizarImagenPieza(SeccionPlaca seccion)
        {
            using (Graphics lienzo = Graphics.FromImage(ImagenActual))
            {
                SolidBrush brocha = new SolidBrush(Globales.ColorFondo);
                lienzo.FillRectangle(brocha, seccion.Pieza.Ubicacion.X, seccion.Pieza.Ubicacion.Y - 10, seccion.Pieza.Ancho + 2, seccion.Pieza.Alto + 12);
                lienzo.FillRectangle(brocha, seccion.Pieza.UbicacionEspejo.X, seccion.Pieza.UbicacionEspejo.Y - 10, seccion.Pieza.Ancho + 2, seccion.Pieza.Alto + 12);
                dibujarPieza(lienzo, seccion.Pieza);
            }

            if (ImagenModificada != null)
                ImagenModificada(this, null);
        }

        /// <summary>
        /// Toggles extraction through the treatment history: an existing Extraccion entry for the
        /// tooth is deleted and the flag cleared, otherwise an entry is created and the flag set.
        /// History is keyed by Numero, while placas use NumeroAdulto.
        /// </summary>
        private void extraccion(SeccionPlaca seccion)
        {
            segperiodont act = Servicio.buscarHistorialPeriodontograma(instancia, numEmpresa, IdPeriodontograma, seccion.Pieza.Numero, AccionPlaca.Extraccion.ToString());
            seccion.Pieza.Extraccion = act == null;
            if (act != null) Servicio.borrarHistorialPeriodontograma(instancia, numEmpresa, IdPeriodontograma, seccion.Pieza.Numero, AccionPlaca.Extraccion.ToString());
            else crearActuacion(seccion, AccionPlaca.Extraccion);
        }

        /// <summary>
        /// Same toggle as extraccion but for Implante entries, followed by reloading the tooth
        /// image so the implant state is applied before the redraw.
        /// </summary>
        private void implante(SeccionPlaca seccion)
        {
            segperiodont act = Servicio.buscarHistorialPeriodontograma(instancia, numEmpresa, IdPeriodontograma, seccion.Pieza.Numero, AccionPlaca.Implante.ToString());
            seccion.Pieza.Implante = act == null;
            if (act != null) Servicio.borrarHistorialPeriodontograma(instancia, numEmpresa, IdPeriodontograma, seccion.Pieza.Numero, AccionPlaca.Implante.ToString());
            else crearActuacion(seccion, AccionPlaca.Implante);
            seccion.Pieza.cargarImagenInicial();
        }

        /// <summary>
        /// Records a treatment entry named after the action; crearPiezas later reads codGrafico
        /// back with Enum.Parse to rebuild the flags. Start and end time are both the current hour
        /// and minute joined by a colon, for example 9:5 at 09:05.
        /// </summary>
        private void crearActuacion(SeccionPlaca seccion, AccionPlaca actuacion)
        {
            segperiodont act = new segperiodont();
            act.idPeriodontograma = IdPeriodontograma;
            act.codGrafico = actuacion.ToString();
            act.fechaAlta = DateTime.Now;
            act.horaInicio = Conversores.Fechas.obtenerHoraEnDateTime(DateTime.Now.Hour + ":" + DateTime.Now.Minute);
            act.horaFinal = Conversores.Fechas.obtenerHoraEnDateTime(DateTime.Now.Hour + ":" + DateTime.Now.Minute);
            act.tipoHistorial = 0;
            act.diente = seccion.Pieza.Numero;
            Servicio.crearHistorialPeriodontograma(instancia, numEmpresa, act);
        }

        /// <summary>
        /// Starts from empty collections so repeated calls do not duplicate pieces. The upper arch
        /// is created first, which fixes the order obtenerSeccion uses.
        /// </summary>
        private void colocarPiezas()
        {
            piezas = new List<PiezaGraficaPlaca>();
            dicPiezas = new Dictionary<int, PiezaGraficaPlaca>();
            crearPiezas(true);
            crearPiezas(false);
        }

        /// <summary>
        /// Builds one arch left to right, starting at x 10 with each tooth 2 pixels after the
        /// previous one, and places its mirror half the canvas width further right. Extraction and
        /// implant flags come from treatment history. A missing placa record is replaced by an
        /// empty one carrying the tooth number.
        /// </summary>
        private void crearPiezas(bool superior)
        {
            int[] piezasOrden = Globales.obtenerPiezas(superior);
            int x = 10;
            Dictionary<int, periodontplacas> placas = obtenerPlacas();
            List<int> extraciones = new List<int>();
            List<int> implantes = new List<int>();
            List<segperiodont> actuaciones = Servicio.obtenerListaHistorial(instancia, numEmpresa, IdPeriodontograma, TipoHistorialPeriodont.Tratamiento);
            foreach (segperiodont act in actuaciones)
            {
                AccionPeriodontograma accion = AccionPeriodontograma.Ninguna;
                // Enum.Parse throws if codGrafico is not a name of AccionPeriodontograma; an empty
                // code counts as Ninguna.
                if (!string.IsNullOrEmpty(act.codGrafico)) accion = (AccionPeriodontograma)Enum.Parse(typeof(AccionPeriodontograma), act.codGrafico);
                if (!extraciones.Contains(act.diente) && accion == AccionPeriodontograma.Extraccion) extraciones.Add(act.diente);
                if (!implantes.Contains(act.diente) && accion == AccionPeriodontograma.Implante) implantes.Add(act.diente);
            }
            foreach (int numero in piezasOrden)
            {
                Pieza pieza = new Pieza(numero, periodont.tipo == 0);
                periodontplacas placa = new periodontplacas();
                placa.pieza = numero;
                if (placas.ContainsKey(numero)) placa = placas[numero];
                PiezaGraficaPlaca p = new PiezaGraficaPlaca(pieza, altoPieza, altoPieza, placa);
                piezas.Add(p);
                if (!dicPiezas.ContainsKey(p.NumeroAdulto)) dicPiezas.Add(p.NumeroAdulto, p);
                if (!dicPiezas.ContainsKey(p.Numero)) dicPiezas.Add(p.Numero, p);
                p.Extraccion = extraciones.Contains(p.Numero);
                p.Implante = implantes.Contains(p.Numero);
                asignarTipoPieza(p);
                p.cargarImagenInicial();
                // The row offset grows as the last digit of the number shrinks. For example, with
                // Alto 400 and tooth 13 in the upper arch, ind is 5 and y is 200 - 75 - 40 - 28 =
                // 57. A lower tooth with last digit 3 gets 200 + 75 + 40 = 315.
                int ind = 8 - numero % 10;
                int y = Alto / 2 + ind * 15 * (superior ? -1 : 1) + 40 * (superior ? -1 : 1) - (superior ? altoPieza : 0);
                p.Ubicacion = new Point(x, y);
                p.UbicacionEspejo = new Point(x + Ancho / 2, y);
                x += p.Ancho + 2;
            }
        }

        /// <summary>
        /// Dictionary.Add throws if two records share the same pieza.
        /// </summary>
        private Dictionary<int, periodontplacas> obtenerPlacas()
        {
            Dictionary<int, periodontplacas> resultado = new Dictionary<int, periodontplacas>();
            List<periodontplacas> placas = Servicio.obtenerPlacas(instancia, numEmpresa, IdPeriodontograma);
            foreach (periodontplacas placa in placas) resultado.Add(placa.pieza, placa);
            return resultado;
        }

        /// <summary>
        /// A per-tooth TipoPeriodont setting, parsed with bool.Parse, overrides the
        /// periodontogram's default; without it, tipo 0 means adult. Non-adult teeth whose config
        /// has NoEstaEnMenores are disabled and not drawn. When the setting is present, the label
        /// is NumeroAdulto, plus 40 when not adult, so 11 becomes 51; otherwise the label is
        /// Numero.
        /// </summary>
        private void asignarTipoPieza(PiezaGraficaPlaca pieza)
        {
            string tipo = this.ConfigOdont.obtenerConfigOdont("TipoPeriodont", pieza.NumeroAdulto.ToString(), IdPeriodontograma.ToString());
            if (!string.IsNullOrEmpty(tipo)) pieza.Pieza.Adulto = bool.Parse(tipo);
            else pieza.Pieza.Adulto = (periodont.tipo == 0);
            pieza.Deshabilitada = !pieza.Pieza.Adulto && pieza.Pieza.Config.NoEstaEnMenores;
            if (!string.IsNullOrEmpty(tipo)) pieza.Texto = (pieza.Pieza.Adulto ? pieza.NumeroAdulto : pieza.NumeroAdulto + 40).ToString();
            else pieza.Texto = pieza.Numero.ToString();
        }

        /// <summary>
        /// dibujarPieza skips the previewed tooth, which is drawn once here through
        /// Pintor.dibujarPieza instead.
        /// </summary>
        private void dibujarPiezas(Graphics lienzo)
        {
            foreach (PiezaGraficaPlaca pieza in piezas) dibujarPieza(lienzo, pieza);
            if (previsualizada != null) Pintor.dibujarPieza(lienzo, previsualizada);
        }

        private void dibujarPieza(Graphics lienzo, PiezaGraficaPlaca pieza)
        {
            // Disabled, extracted and previewed teeth are left blank; implants are drawn but
            // without the exploration dot.
            if (!pieza.Deshabilitada && !pieza.Extraccion && (previsualizada == null || (previsualizada != null && pieza.Numero != previsualizada.Numero)))
            {
                Pintor.dibujarImagen(lienzo, pieza.Ubicacion.X, pieza.Ubicacion.Y, pieza.Imagen, false);
                Pintor.dibujarImagen(lienzo, pieza.UbicacionEspejo.X, pieza.UbicacionEspejo.Y, pieza.ImagenEspejo, false);
                if (!pieza.Implante) dibujarExploracion(lienzo, pieza);
            }
        }

        /// <summary>
        /// Draws a 10 by 10 yellow dot with a black outline, centred on the tooth. It sits 20
        /// pixels above LadoArriba teeth and 12 pixels below the bottom of other teeth, at the same
        /// height on the mirror.
        /// </summary>
        private void dibujarExploracion(Graphics lienzo, PiezaGraficaPlaca piezaGrafica)
        {
            SolidBrush brocha = new SolidBrush(Color.Yellow);
            Pen borde = new Pen(Color.Black);

            int x = piezaGrafica.Ubicacion.X + piezaGrafica.Ancho / 2 - 5;
            int y = piezaGrafica.Ubicacion.Y + (piezaGrafica.Pieza.LadoArriba ? -20 : piezaGrafica.Alto + 12);

            int xE = piezaGrafica.UbicacionEspejo.X + piezaGrafica.Ancho / 2 - 5;

            if (piezaGrafica.Placa.exploracion)
            {
                lienzo.FillEllipse(brocha, x, y, 10, 10);
                lienzo.DrawEllipse(borde, x, y, 10, 10);
                lienzo.FillEllipse(brocha, xE, y, 10, 10);
                lienzo.DrawEllipse(borde, xE, y, 10, 10);
            }
        }

        private void inicializarPiezas()
        {
            foreach (PiezaGraficaPlaca p in piezas) p.cargarImagenInicial();
        }

        private void borrarLienzo(Graphics lienzo, int ancho, int alto)
        {
            SolidBrush brocha = new SolidBrush(Globales.ColorFondo);
            lienzo.FillRectangle(brocha, 0, 0, ancho, alto);
        }

        /// <summary>
        /// Splits the canvas into quadrants through its centre, then writes each tooth label.
        /// </summary>
        private void dibujarEjes(Graphics lienzo)
        {
            Pen pincel = new Pen(Color.Black);
            lienzo.DrawLine(pincel, 0, Alto / 2, Ancho, Alto / 2);
            lienzo.DrawLine(pincel, Ancho / 2, 0, Ancho / 2, Alto);
            foreach (PiezaGraficaPlaca pieza in piezas) colocarNumero(lienzo, pieza);
        }

        /// <summary>
        /// Labels are red Arial 10, placed below LadoArriba teeth and 30 pixels above the others,
        /// and centred using the measured width of Pieza.Numero.
        /// </summary>
        private void colocarNumero(Graphics lienzo, PiezaGraficaPlaca piezaGrafica)
        {
            SolidBrush brocha = new SolidBrush(Color.Red);
            Pen borde = new Pen(Color.Black);
            Font fuente = new Font("Arial", 10);

            SizeF ancho = lienzo.MeasureString(piezaGrafica.Pieza.Numero.ToString(), fuente);
            int x = piezaGrafica.Ubicacion.X + piezaGrafica.Ancho / 2;
            int y = piezaGrafica.Ubicacion.Y + (piezaGrafica.Pieza.LadoArriba ? piezaGrafica.Alto + 10 : -30);
            int xEspejo = piezaGrafica.UbicacionEspejo.X + piezaGrafica.Ancho / 2;
            string texto = piezaGrafica.Texto;
            lienzo.DrawString(texto, fuente, brocha, x - Convert.ToInt32(ancho.Width / 2), y);
            lienzo.DrawString(texto, fuente, brocha, xEspejo - Convert.ToInt32(ancho.Width / 2), y);
        }

        private void dibujarActuaciones(Graphics lienzo, PiezaGraficaPlaca pieza)
        {
        }

        private void obtenerPrevisualizacion(Graphics lienzo)
        {
        }

        /// <summary>
        /// Percentages count four sections per tooth, ignoring extracted and implanted teeth. For
        /// example, 10 counted teeth give 40 sections, and 6 plaque flags give 15 %, a filled bar
        /// of 15 * 200 / 100 = 30 pixels. Gingivitis is drawn in red on the left and plaque in blue
        /// on the right, 80 pixels above the bottom edge.
        /// </summary>
        private void dibujarBarras(Graphics lienzo)
        {
            decimal dientes = 0;
            decimal gengivitis = 0;
            decimal placas = 0;

            foreach (PiezaGraficaPlaca pieza in piezas)
            {
                if (pieza.Extraccion) continue;
                if (pieza.Implante) continue;
                dientes += 4;
                gengivitis += pieza.Placa.gengivitis1 ? 1 : 0;
                gengivitis += pieza.Placa.gengivitis2 ? 1 : 0;
                gengivitis += pieza.Placa.gengivitis3 ? 1 : 0;
                gengivitis += pieza.Placa.gengivitis4 ? 1 : 0;

                placas += pieza.Placa.placas1 ? 1 : 0;
                placas += pieza.Placa.placas2 ? 1 : 0;
                placas += pieza.Placa.placas3 ? 1 : 0;
                placas += pieza.Placa.placas4 ? 1 : 0;
            }

            // Convert.ToInt32 rounds to the nearest integer, with halves rounding to even.
            int resPlacas = Convert.ToInt32((placas / dientes) * 100);
            int resGengivitis = Convert.ToInt32((gengivitis / dientes) * 100);

            Font fuente = new Font("Arial", 14, FontStyle.Bold);
            Color rojo = Color.Blue;
            Color azul = Color.Red;
            Brush redbrush = new SolidBrush(azul);
            Brush bluebrush = new SolidBrush(rojo);
            Pen redPen = new Pen(azul);
            Pen bluePen = new Pen(rojo);

            int inicioX1 = 30;
            int inicioX2 = Ancho - 100;
            int y1 = Alto - 80;
            int ancho = 200;

            lienzo.DrawString("GINGIVITIS", fuente, redbrush, inicioX1, y1);
            lienzo.DrawString("PLACA", fuente, bluebrush, inicioX2, y1);

            lienzo.DrawRectangle(redPen, inicioX1, y1 + 20, ancho, 25);
            // The plaque box ends 30 pixels from the right edge, matching the gingivitis box's
            // left margin.
            lienzo.DrawRectangle(bluePen, Ancho - ancho - 30, y1 + 20, ancho, 25);

            lienzo.DrawString(resGengivitis + " %", fuente, redbrush, inicioX1 + ancho + 10, y1 + 20);
            lienzo.DrawString(resPlacas + " %", fuente, bluebrush, Ancho - ancho - 80, y1 + 20);

            lienzo.FillRectangle(redbrush, inicioX1, y1 + 20, (resGengivitis * ancho) / 100, 25);
            lienzo.FillRectangle(bluebrush, Ancho - ancho - 30, y1 + 20, (resPlacas * ancho) / 100, 25);
        }

        private bool ejecutarAccion(Graphics lienzo, AccionPlaca accion, SeccionPlaca seccion, Color color, bool definitiva)
        {
            return true;
        }
    }
}
