/*
 * Shows a quarterly fractional-payment form with fields 1 to 19 in three sections, each field a
 * line control kept by number in dicNumerosCampo. CargarDatos loads six hand-entered fields from
 * the saved model, then four read-only fields from the billing service, and changing the user or
 * the dates fetches only those four again. ValorCambiado handlers chain the calculated fields from
 * 1 and 2 through 3, 4, 7, 12, 14, 17 to 19, with 8 feeding 9, 11 and 12. Each new field 19 goes
 * out through CambioImporte, and GuardarDatos writes back the ten fields that are loaded rather
 * than computed.
 */
using Modelo.Servicios.ServicioModelosEAT;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Controles.IxraLix;
using Modelo.Conversores;
using Modelo.Entidades.Generic.UsuX;
using Modelo.Contexto;

namespace Comun.ModelosAEAT.Paneles
{
    public class pnlCamposModelo130 : UserControl, IpanelModelo
    {
        private ContextoUsu contexto = null;
        private Dictionary<int, pnlLineaModelo> dicNumerosCampo;
        private ServicioModeloEAT.TipoModelosEAT tipoModelo;
        private int ejercicio;
        private filtroModeloEAT filtro;

        private System.Windows.Forms.Panel pnlContenedor;
        private Controles.IxraLix.MNFlowLayoutPanel mnFlowPanel;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Raised from RecalculoCampo19 each time field 19 is recomputed.
        /// </summary>
        public event ImporteCambiado CambioImporte;
        /// <summary>
        /// Carries the new field 19 amount and the end date of the selected period.
        /// </summary>
        public delegate void ImporteCambiado(decimal importe, DateTime fechafinal);

        /// <summary>
        /// InitializeComponent runs first so mnFlowPanel exists before lines are added to it.
        /// </summary>
        public pnlCamposModelo130(ServicioModeloEAT.TipoModelosEAT tipoModelo,int ejercicio)
        {
            this.InitializeComponent();

            this.tipoModelo = tipoModelo;
            this.ejercicio = ejercicio;

            Inicializar();
        }

        /// <summary>
        /// filtro is assigned before the manual fields are loaded, because setting them can run the
        /// handler chain down to RecalculoCampo19, which reads filtro.FechaFinal.
        /// </summary>
        public void CargarDatos(ContextoUsu contexto, ServicioModeloEAT.TipoModelosEAT tipo, modelosEAT modelo)
        {
            this.contexto = contexto;
            this.filtro = filtroModeloEAT.FromModeloEAT(modelo, this.ejercicio);

            cargarValoresManuales(modelo);

            RecargarDatosMod130();

        }


        public void BloquearDesbloquearControles(bool bloquear)
        {
        }

        /// <summary>
        /// Fields loaded by cargarValoresManuales keep their values, and only the four service
        /// fields are fetched again.
        /// </summary>
        public void CambiarUsuarioSeleccionado(int codsubusu)
        {
            filtro.Codsubusu = codsubusu;
            RecargarDatosMod130();
        }

        /// <summary>
        /// Both dates replace the filter's range before the service fields are fetched again.
        /// </summary>
        public void CambiarFechasSeleccionadas(DateTime fechaInicial,DateTime fechaFinal)
        {
            filtro.FechaInicial = fechaInicial;
            filtro.FechaFinal = fechaFinal;
            RecargarDatosMod130();
        }
        /// <summary>
        /// Editable fields 8, 10, 13, 15, 16 and 18 come from the model passed in, with null shown
        /// as 0.
        /// </summary>
        private void cargarValoresManuales(modelosEAT modelo)
        {
         // CAMPOS EDITABLES
            this.dicNumerosCampo[8].Valor = modelo.ingresosII ?? 0;
            this.dicNumerosCampo[10].Valor = modelo.retencionII ?? 0;
            this.dicNumerosCampo[13].Valor = modelo.minoracion ?? 0;
            this.dicNumerosCampo[15].Valor = modelo.rdoAnteriorNeg ?? 0;
            this.dicNumerosCampo[16].Valor = modelo.c16 ?? 0;
            this.dicNumerosCampo[18].Valor = modelo.rdoanterior ?? 0;
        }


        /// <summary>
        /// Fields 1, 2, 5 and 6 come from the service for the current filter, with null shown as 0.
        /// No handler computes field 5, so this is its only source besides the user.
        /// </summary>
        private void RecargarDatosMod130()
        {
            modelosEAT modelo = Modelo.Factorias.Servicios.ServicioModeloEAT.ObtenerDatosModelo130Facturacion(contexto, filtro);

            // CAMPOS LECTURA
            this.dicNumerosCampo[1].Valor = modelo.ingresosI ?? 0;
            this.dicNumerosCampo[2].Valor = modelo.gastosI ?? 0;
            this.dicNumerosCampo[5].Valor = modelo.c7menosc16ant ?? 0;
            this.dicNumerosCampo[6].Valor = modelo.retencionI ?? 0;


        }

        #region Eventos y cálculos

        /// <summary>
        /// Each handler recomputes one field, and the chain relies on setting Valor raising that
        /// field's own ValorCambiado. For example, editing field 1 updates 3, then 4, 7, 12, 14, 17
        /// and 19.
        /// </summary>
        private void AsignarEventos()
        {

            this.dicNumerosCampo[1].ValorCambiado += RecalculoCampo3;
            this.dicNumerosCampo[2].ValorCambiado += RecalculoCampo3;

            this.dicNumerosCampo[3].ValorCambiado += RecalculoCampo4;

            this.dicNumerosCampo[4].ValorCambiado += RecalculoCampo7;
            this.dicNumerosCampo[5].ValorCambiado += RecalculoCampo7;
            this.dicNumerosCampo[6].ValorCambiado += RecalculoCampo7;

            this.dicNumerosCampo[8].ValorCambiado += RecalculoCampo9;

            this.dicNumerosCampo[9].ValorCambiado += RecalculoCampo11;
            this.dicNumerosCampo[10].ValorCambiado += RecalculoCampo11;

            this.dicNumerosCampo[7].ValorCambiado += RecalculoCampo12;
            this.dicNumerosCampo[11].ValorCambiado += RecalculoCampo12;

            this.dicNumerosCampo[12].ValorCambiado += RecalculoCampo14;
            this.dicNumerosCampo[13].ValorCambiado += RecalculoCampo14;

            this.dicNumerosCampo[14].ValorCambiado += RecalculoCampo17;
            this.dicNumerosCampo[15].ValorCambiado += RecalculoCampo17;
            this.dicNumerosCampo[16].ValorCambiado += RecalculoCampo17;

            this.dicNumerosCampo[17].ValorCambiado += RecalculoCampo19;
            this.dicNumerosCampo[18].ValorCambiado += RecalculoCampo19;
        }

        /// <summary>
        /// Income of 10000 and expenses of 4000 give 6000.
        /// </summary>
        private void RecalculoCampo3(decimal valor)
        {
            this.dicNumerosCampo[3].Valor = Contabilidad.redondearEuros(
                this.dicNumerosCampo[1].Valor -
                this.dicNumerosCampo[2].Valor);
        }

        /// <summary>
        /// A negative net yield gives 0; otherwise the field is 20 percent, so 6000 gives 1200.
        /// </summary>
        private void RecalculoCampo4(decimal valor)
        {
            if (this.dicNumerosCampo[3].Valor < 0)
                this.dicNumerosCampo[4].Valor = 0;
            else
                this.dicNumerosCampo[4].Valor = Contabilidad.redondearEuros(
                    this.dicNumerosCampo[3].Valor * 20 / 100);
        }

        /// <summary>
        /// The result may be negative, for example 1200 - 500 - 900 gives -200.
        /// </summary>
        private void RecalculoCampo7(decimal valor)
        {
            this.dicNumerosCampo[7].Valor = Contabilidad.redondearEuros(
                this.dicNumerosCampo[4].Valor -
                this.dicNumerosCampo[5].Valor -
                this.dicNumerosCampo[6].Valor);
        }

        /// <summary>
        /// Two percent of field 8, so 12000 gives 240.
        /// </summary>
        private void RecalculoCampo9(decimal valor)
        {
            this.dicNumerosCampo[9].Valor = Contabilidad.redondearEuros(
                ((dicNumerosCampo[8].Valor) * 2) / 100);
        }

        private void RecalculoCampo11(decimal valor)
        {
            this.dicNumerosCampo[11].Valor = Contabilidad.redondearEuros(
                this.dicNumerosCampo[9].Valor -
                this.dicNumerosCampo[10].Valor);
        }

        /// <summary>
        /// A zero or negative total becomes 0, and only a positive total is rounded. For example,
        /// field 7 = -200 and field 11 = 100 sum to -100, so field 12 is 0.
        /// </summary>
        private void RecalculoCampo12(decimal valor)
        {
            decimal total = this.dicNumerosCampo[7].Valor + this.dicNumerosCampo[11].Valor;

            if (total > 0)
                this.dicNumerosCampo[12].Valor = Contabilidad.redondearEuros(
                    total);
            else
                this.dicNumerosCampo[12].Valor = 0;
        }

        private void RecalculoCampo14(decimal valor)
        {
            this.dicNumerosCampo[14].Valor = Contabilidad.redondearEuros(
                this.dicNumerosCampo[12].Valor -
                this.dicNumerosCampo[13].Valor);
        }

        /// <summary>
        /// There is no floor here, so the total can go negative.
        /// </summary>
        private void RecalculoCampo17(decimal valor)
        {
            this.dicNumerosCampo[17].Valor = Contabilidad.redondearEuros(
                this.dicNumerosCampo[14].Valor -
                this.dicNumerosCampo[15].Valor -
                this.dicNumerosCampo[16].Valor);
        }

        /// <summary>
        /// After field 19 is set, subscribers receive its value together with filtro.FechaFinal.
        /// </summary>
        private void RecalculoCampo19(decimal valor)
        {
            this.dicNumerosCampo[19].Valor = Contabilidad.redondearEuros(
                this.dicNumerosCampo[17].Valor -
                this.dicNumerosCampo[18].Valor);

            CambioImporte(this.dicNumerosCampo[19].Valor, this.filtro.FechaFinal);

        }


        /// <summary>
        /// The calculated fields 3, 4, 7, 9, 11, 12, 14, 17 and 19 are not stored.
        /// </summary>
        public void GuardarDatos(modelosEAT modelo)
        {
            modelo.ingresosI = this.dicNumerosCampo[1].Valor;
            modelo.gastosI =this.dicNumerosCampo[2].Valor;
            modelo.c7menosc16ant= this.dicNumerosCampo[5].Valor;
            modelo.retencionI= this.dicNumerosCampo[6].Valor;
            modelo.ingresosII= this.dicNumerosCampo[8].Valor;
            modelo.retencionII = this.dicNumerosCampo[10].Valor;
            modelo.minoracion= this.dicNumerosCampo[13].Valor;
            modelo.rdoAnteriorNeg= this.dicNumerosCampo[15].Valor;
            modelo.c16= this.dicNumerosCampo[16].Valor;
            modelo.rdoanterior= this.dicNumerosCampo[18].Valor;

        }

        #endregion



        /// <summary>
        /// Titles, subtitles and text lines are added for display only, while field and calculated
        /// lines are also registered by number. The cast expects those lines to carry a number, and
        /// a repeated number makes Dictionary.Add throw.
        /// </summary>
        private void CrearControles(List<Linea> lineas)
        {
            // A new dictionary is built on every call, so earlier entries are dropped.
            this.dicNumerosCampo = new Dictionary<int, pnlLineaModelo>();
            foreach (Linea linea in lineas)
            {
                
                if (linea.tipo == Linea.TipoLinea.Titulo || linea.tipo == Linea.TipoLinea.SubTitulo
                    || linea.tipo == Linea.TipoLinea.LineaTexto)
                    this.mnFlowPanel.Controls.Add(new pnlLineaModelo(linea.tipo, linea.etiqueta, null));

                else if (linea.tipo == Linea.TipoLinea.LineaCampo || linea.tipo == Linea.TipoLinea.LineaCalculada)
                {
                    int n = (int)linea.numeroCampo;

                    pnlLineaModelo ctrl = new pnlLineaModelo(linea.tipo, linea.etiqueta, linea.numeroCampo);

                    this.mnFlowPanel.Controls.Add(ctrl);

                    this.dicNumerosCampo.Add(n, ctrl);
                }
            }
            // Height is 36 pixels per line of any kind, so the 23 lines here give 828.
            this.Size = new System.Drawing.Size(this.Width, lineas.Count * 36);
        }



        /// <summary>
        /// The list order is the screen order. All of fields 1 to 19 must be present, because
        /// AsignarEventos and the load methods index them directly.
        /// </summary>
        private void Inicializar()
        {
            Linea.TipoLinea lTitulo = Linea.TipoLinea.Titulo;
            Linea.TipoLinea lSubTitulo = Linea.TipoLinea.SubTitulo;
            Linea.TipoLinea lCampo = Linea.TipoLinea.LineaCampo;
            Linea.TipoLinea lCalculado = Linea.TipoLinea.LineaCalculada;
            Linea.TipoLinea lComentario = Linea.TipoLinea.LineaTexto;

            List<Linea> lineas = new List<Linea>();

            // Título 1: Actividades económicas en estimación directa
            lineas.Add(new Linea(lTitulo, "I. Actividades económicas en estimación directa, modalidad normal o simplificada, distintas de las agrícolas, ganaderas, forestales y pesqueras.", null));
            lineas.Add(new Linea(lComentario, "(Datos acumulados del período comprendido entre el primer día del año y el último del trimestre).", null));
            lineas.Add(new Linea(lCampo, "Ingresos computables correspondientes al conjunto de las actividades ejercidas", 1));
            lineas.Add(new Linea(lCampo, "Gastos fiscalmente deducibles correspondientes al conjunto de las actividades ejercidas", 2));
            lineas.Add(new Linea(lCalculado, "Rendimiento neto (01-02). Si se obtiene una cantidad negativa consígnela con signo (-)", 3));
            lineas.Add(new Linea(lCalculado, "20 por 100 del importe de la casilla 03, si dicho importe es positivo. (Si la casilla 03 fuese negativa, consigne el número cero)", 4));
            lineas.Add(new Linea(lCalculado, "A deducir:" + Environment.NewLine + "De los trimestres anteriores: suma de los importes positivos de la casilla 07 menos la suma de los importes de la casilla 16", 5));
            lineas.Add(new Linea(lCampo, "Retenciones e ingresos a cuenta soportados por las actividades incluidas en este apartado y correspondientes" + Environment.NewLine + "al período comprendido entre el primer día del año y el último día del trimestre", 6));
            lineas.Add(new Linea(lCalculado, "Pago fraccionado previo del trimestre (04-05-06). Si se obtiene una cantidad negativa, consignela con signo menos (-)", 7));
            lineas.Add(new Linea(lTitulo, "II.Actividades agrícolas, ganaderas, forestales y pesqueras en estimación directa, modalidad normal o simplificada.", null));
            lineas.Add(new Linea(lCampo, "Volumen de ingresos del trimestre (excluidas las subvenciones de capital y las indemnizaciones)", 8));
            lineas.Add(new Linea(lCalculado, "2 por 100 de importe de la casilla (08)", 9));
            lineas.Add(new Linea(lCampo, "A deducir: Retenciones e ingresos a cuenta soportados por las actividades incluidas en este apartado y correspondiente al trimestre", 10));
            lineas.Add(new Linea(lCampo, "Pago fraccionado previo del trimestre (09-10). Si se obtiene una cantidad negativa, consignela con signo menos (-)", 11));
            lineas.Add(new Linea(lTitulo, "III. Total liquidación.", null));
            lineas.Add(new Linea(lCalculado, "Suma de pagos fraccionados previos al trimestre(07 + 11). Si se obtiene una cantidad negativa, consigne el número cero (0)", 12));
            lineas.Add(new Linea(lCampo, "A deducir: Minoración por aplicación de la deducción a que se refiere el artículo 80 bis de la Ley del Impuesto", 13));
            lineas.Add(new Linea(lCalculado, "Diferencia (12 - 13 ). Si se obtiene una cantidad negativa, consígnela con signo (-)", 14));
            lineas.Add(new Linea(lCampo, "A deducir (si la diferencia anterior es positiva y con el máximo de su importe):" + Environment.NewLine + "Resultados  negativos de trimestres anteriores", 15));
            lineas.Add(new Linea(lCampo, "Por destinar cantidades al pago de préstamos para la adquisición o rehabilitación de la vivienda habitual:" + Environment.NewLine + "El 2 por 100 de(03)(máximo: 660, 14 euros por trimestre) o el 2 por 100 de(08)(máximo: 660, 14 euros anuales)", 16));
            lineas.Add(new Linea(lCalculado, "Total (14 - 15 - 16). Si se obtiene una cantidad negativa, consignela con signo menos (-)", 17));
            lineas.Add(new Linea(lCampo, "A deducir (exclusivamente en caso de declaración complementaria):" + Environment.NewLine + "Resultado a ingresar de las anteriores declaraciones presentadas por el mismo concepto, ejercicio y período", 18));
            lineas.Add(new Linea(lCalculado, "Resultado de la declaración (17 - 18)", 19));

            // Crear controles
            CrearControles(lineas);

            // Handlers are attached only after CrearControles has filled the dictionary.
            AsignarEventos();
        }


        #region Diseñador

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pnlContenedor = new System.Windows.Forms.Panel();
            this.mnFlowPanel = new Controles.IxraLix.MNFlowLayoutPanel();
            this.pnlContenedor.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContenedor
            // 
            this.pnlContenedor.BackColor = System.Drawing.Color.White;
            this.pnlContenedor.Controls.Add(this.mnFlowPanel);
            this.pnlContenedor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContenedor.Location = new System.Drawing.Point(0, 0);
            this.pnlContenedor.Name = "pnlContenedor";
            this.pnlContenedor.Size = new System.Drawing.Size(930, 150);
            this.pnlContenedor.TabIndex = 0;
            // 
            // mnFlowPanel
            // 
            this.mnFlowPanel.BackColor = System.Drawing.Color.White;
            this.mnFlowPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mnFlowPanel.Location = new System.Drawing.Point(0, 0);
            this.mnFlowPanel.Name = "mnFlowPanel";
            this.mnFlowPanel.Size = new System.Drawing.Size(930, 150);
            this.mnFlowPanel.TabIndex = 0;
            // 
            // pnlCamposModelo130
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlContenedor);
            this.Name = "pnlCamposNumero";
            this.Size = new System.Drawing.Size(930, 150);
            this.pnlContenedor.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
