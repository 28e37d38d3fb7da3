/*
 * Shows the numbered boxes of form 111 as line controls, fills them either from a stored model or
 * from a service query, and writes the typed boxes back into the model. The constructor builds the
 * ordered list of titles, subtitles, input lines and calculated lines, and hands it to
 * AuxCamposModelo, which creates one control per line. It then wires change events so that box 28
 * sums the nine retention boxes and box 30 subtracts box 29 from box 28. A model with id below 1
 * gets its values through a filter, and later user or date changes update that filter and reload.
 * Boxes 28 and 30 are computed and never saved.
 */
using Modelo.Servicios.ServicioModelosEAT;
using Modelo.Contexto;
using Modelo.Entidades.Generic.UsuX;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Comun.ModelosAEAT.Paneles
{
    public partial class pnlCamposModelo111 : UserControl, IpanelModelo
    {
        /// <summary>
        /// Session context that RecargarDatos passes to the service query, so CargarDatos must set
        /// it before any reload.
        /// </summary>
        private ContextoUsu contexto;
        /// <summary>
        /// Line controls keyed by the number each line gets in Inicializar. GuardarDatos,
        /// CargarDatos, AsignarEventos and both recalculations index it with literal numbers, so a
        /// renumbered box must be changed in every one of them.
        /// </summary>
        private Dictionary<int, pnlLineaModelo> dicNumerosCampo;
        private ServicioModeloEAT.TipoModelosEAT tipoModelo;
        /// <summary>
        /// Value passed to filtroModeloEAT.FromModeloEAT when the filter for a model with id below
        /// 1 is built.
        /// </summary>
        private int ejercicio;

        /// <summary>
        /// Query filter read by RecargarDatos. It is assigned only in the id-below-1 branch of
        /// CargarDatos, and the user and date setters then change it in place.
        /// </summary>
        private filtroModeloEAT filtro;

        public pnlCamposModelo111(ServicioModeloEAT.TipoModelosEAT tipoModelo, int ejercicio)
            : base()
        {
            // The designer controls must exist first, because Inicializar adds the line controls
            // into mnFlowPanel.
            this.InitializeComponent();
            this.tipoModelo = tipoModelo;
            this.ejercicio = ejercicio;
            this.Inicializar();

        }


        /// <summary>
        /// Chooses the data source by id. A model with id below 1 gets a filter built from it, and
        /// its values come from the service query. Any other model has its own values shown
        /// directly.
        /// </summary>
        public void CargarDatos(ContextoUsu contexto, ServicioModeloEAT.TipoModelosEAT tipo, modelosEAT modelo)
        {
            // Set before RecargarDatos runs, because the reload passes it to the service.
            this.contexto = contexto;

            if (modelo.id < 1)
            {
                filtro = filtroModeloEAT.FromModeloEAT(modelo, this.ejercicio);
                RecargarDatos();
            }
            else
            {
                CargarDatos(modelo);
            }

        }

        public void GuardarDatos(modelosEAT modelo)
        {
            // Boxes 28 and 30 are skipped because the handlers recalculate them from the others.
            // The count boxes go through Convert.ToInt32, and the amount boxes are copied as they
            // are.
            modelo.numperceptoresI = Convert.ToInt32(this.dicNumerosCampo[1].Valor);
            modelo.importepercepcionesI = this.dicNumerosCampo[2].Valor;
            modelo.importeretencionesI = this.dicNumerosCampo[3].Valor;
            modelo.numperceptoresEI = Convert.ToInt32(this.dicNumerosCampo[4].Valor);
            modelo.valorpercepcionesEI = this.dicNumerosCampo[5].Valor;
            modelo.importeingresosEI = this.dicNumerosCampo[6].Valor;
            modelo.numperceptoresII = Convert.ToInt32(this.dicNumerosCampo[7].Valor);
            modelo.importepercepcionesII = this.dicNumerosCampo[8].Valor;
            modelo.importeretencionesII = this.dicNumerosCampo[9].Valor;
            modelo.numperceptoresEII = Convert.ToInt32(this.dicNumerosCampo[10].Valor);
            modelo.valorpercepcionesEII = this.dicNumerosCampo[11].Valor;
            modelo.importeingresosEII = this.dicNumerosCampo[12].Valor;
            modelo.numperceptoresIII = Convert.ToInt32(this.dicNumerosCampo[13].Valor);
            modelo.importepercepcionesIII = this.dicNumerosCampo[14].Valor;
            modelo.importeretencionesIII = this.dicNumerosCampo[15].Valor;
            modelo.numperceptoresEIII = Convert.ToInt32(this.dicNumerosCampo[16].Valor);
            modelo.valorpercepcionesEIII = this.dicNumerosCampo[17].Valor;
            modelo.importeingresosEIII = this.dicNumerosCampo[18].Valor;
            modelo.numperceptoresIV = Convert.ToInt32(this.dicNumerosCampo[19].Valor);
            modelo.importepercepcionesIV = this.dicNumerosCampo[20].Valor;
            modelo.importeretencionesIV = this.dicNumerosCampo[21].Valor;
            modelo.numperceptoresEIV = Convert.ToInt32(this.dicNumerosCampo[22].Valor);
            modelo.valorpercepcionesEIV = this.dicNumerosCampo[23].Valor;
            modelo.importeingresosEIV = this.dicNumerosCampo[24].Valor;
            modelo.numperceptoresV = Convert.ToInt32(this.dicNumerosCampo[25].Valor);
            modelo.contraprestacionesV = this.dicNumerosCampo[26].Valor;
            modelo.importeingresosV = this.dicNumerosCampo[27].Valor;
            modelo.rdoanterior = this.dicNumerosCampo[29].Valor;
        }

        /// <summary>
        /// Toggles Enabled on every control in the dictionary, calculated boxes included. Passing
        /// true disables them.
        /// </summary>
        public void BloquearDesbloquearControles(bool bloquear)
        {
            foreach (int linea in this.dicNumerosCampo.Keys)
            {
                this.dicNumerosCampo[linea].Enabled = !bloquear;
            }
        }

        /// <summary>
        /// Reads filtro, so CargarDatos must already have run with a model whose id is below 1. The
        /// reload overwrites every input box with the queried values, discarding any edits.
        /// </summary>
        public void CambiarUsuarioSeleccionado(int codsubusu)
        {
            filtro.Codsubusu = codsubusu;

            RecargarDatos();
        }

        /// <summary>
        /// Same precondition and effect as a user change. Both dates are set before the single
        /// reload, so the query sees the new range as a whole.
        /// </summary>
        public void CambiarFechasSeleccionadas(DateTime fechaInicial, DateTime fechaFinal)
        {
            this.filtro.FechaInicial = fechaInicial;
            this.filtro.FechaFinal = fechaFinal;

            RecargarDatos();
        }

        #region Campos

        /// <summary>
        /// The list order is the on-screen order. The number given to a line is the key under which
        /// its control is later looked up.
        /// </summary>
        private void Inicializar()
        {
            Linea.TipoLinea tipoTitulo = Linea.TipoLinea.Titulo;
            Linea.TipoLinea tipoSubTitulo = Linea.TipoLinea.SubTitulo;
            Linea.TipoLinea tipoLineaCampo = Linea.TipoLinea.LineaCampo;
            Linea.TipoLinea tipoLineaCalculada = Linea.TipoLinea.LineaCalculada;

            List<Linea> lineas = new List<Linea>();

            lineas.Add(new Linea(tipoTitulo, "I. Rendimiento del trabajo"));

            lineas.Add(new Linea(tipoSubTitulo, "Rendimientos dinerarios"));
            lineas.Add(new Linea(tipoLineaCampo, "Número de perceptores", 1));
            lineas.Add(new Linea(tipoLineaCampo, "Importe de las percepciones", 2));
            lineas.Add(new Linea(tipoLineaCampo, "Importe de las retenciones", 3));
            lineas.Add(new Linea(tipoSubTitulo, "Rendimientos en especie"));
            lineas.Add(new Linea(tipoLineaCampo, "Número de perceptores", 4));
            lineas.Add(new Linea(tipoLineaCampo, "Valor percepciones en especie", 5));
            lineas.Add(new Linea(tipoLineaCampo, "Importe de los ingresos a cuenta", 6));

            lineas.Add(new Linea(tipoTitulo, "II. Rendimientos de actividades económicas"));

            lineas.Add(new Linea(tipoSubTitulo, "Rendimientos dinerarios"));
            lineas.Add(new Linea(tipoLineaCampo, "Número de perceptores", 7));
            lineas.Add(new Linea(tipoLineaCampo, "Importe de las percepciones", 8));
            lineas.Add(new Linea(tipoLineaCampo, "Importe de las retenciones", 9));
            lineas.Add(new Linea(tipoSubTitulo, "Rendimientos en especie"));
            lineas.Add(new Linea(tipoLineaCampo, "Número de perceptores", 10));
            lineas.Add(new Linea(tipoLineaCampo, "Importe de las percepciones en especie", 11));
            lineas.Add(new Linea(tipoLineaCampo, "Importe de los ingresos a cuenta", 12));

            lineas.Add(new Linea(tipoTitulo, "III. Premios por la participación en juegos, concursos, rifas o combinaciones aleatorias"));

            lineas.Add(new Linea(tipoSubTitulo, "Premios dinerarios"));
            lineas.Add(new Linea(tipoLineaCampo, "Número de perceptores", 13));
            lineas.Add(new Linea(tipoLineaCampo, "Importe de las percepciones", 14));
            lineas.Add(new Linea(tipoLineaCampo, "Importe de las retenciones", 15));
            lineas.Add(new Linea(tipoSubTitulo, "Premios en especie"));
            lineas.Add(new Linea(tipoLineaCampo, "Número de perceptores", 16));
            lineas.Add(new Linea(tipoLineaCampo, "Valor percepciones en especie", 17));
            lineas.Add(new Linea(tipoLineaCampo, "Importe de los ingresos a cuenta", 18));

            lineas.Add(new Linea(tipoTitulo, "IV. Ganancias patrimoniales derivadas de los aprovechamientos forestales de los vecinos en los montes públicos"));

            lineas.Add(new Linea(tipoSubTitulo, "Percepciones dinerarias"));
            lineas.Add(new Linea(tipoLineaCampo, "Número de perceptores", 19));
            lineas.Add(new Linea(tipoLineaCampo, "Importe de las percepciones", 20));
            lineas.Add(new Linea(tipoLineaCampo, "Importe de las retenciones", 21));
            lineas.Add(new Linea(tipoSubTitulo, "Percepciones en especie"));
            lineas.Add(new Linea(tipoLineaCampo, "Número de perceptores", 22));
            lineas.Add(new Linea(tipoLineaCampo, "Valor percepciones en especie", 23));
            lineas.Add(new Linea(tipoLineaCampo, "Importe de los ingresos a cuenta", 24));

            lineas.Add(new Linea(tipoTitulo, "V. Contraprestaciones por la cesión de derechos de imagen, ingresos a cuenta previstos en el artículo 92.8 de la" +
                Environment.NewLine + "Ley del Impuesto"));
            lineas.Add(new Linea(tipoSubTitulo, "Contrapartidas dinerarias o en especie"));
            lineas.Add(new Linea(tipoLineaCampo, "Número de perceptores", 25));
            lineas.Add(new Linea(tipoLineaCampo, "Contraprestaciones satisfechas", 26));
            lineas.Add(new Linea(tipoLineaCampo, "Importe de los ingresos a cuenta", 27));

            lineas.Add(new Linea(tipoSubTitulo, "Total liquidación"));

            // Box 28 is computed rather than typed. The formula in its label is the one
            // RecalculoCampo28 applies.
            lineas.Add(new Linea(tipoLineaCalculada, "Suma de las retenciones e ingresos a cuenta: ([03]+[06]+[09]+[12]+[15]+[18]+[21]+[24]+[27])", 28));

            lineas.Add(new Linea(tipoLineaCampo, "A deducir(exclusivamente en caso de autoliquidación complementaria):"
                + Environment.NewLine + "Resultado a ingresar de la anterior o anteriores autoliquidaciones por el mismo concepto, ejercicio y período", 29));

            // Box 30 is computed by RecalculoCampo30, and each change to it is raised outward as
            // Campo30Modificado.
            lineas.Add(new Linea(tipoLineaCalculada, "Resultado a ingresar([28]-[29])", 30));

            // The controls must exist before AsignarEventos indexes the dictionary.
            CrearControles(lineas);

            AsignarEventos();
        }

        private void CrearControles(List<Linea> lineas)
        {
            this.dicNumerosCampo = AuxCamposModelo.CrearControlesNumerosCampo(lineas, this.mnFlowPanel);
            // Height allows 36 px per list entry, headings included. 5 titles, 10 subtitles, 28
            // input lines and 2 calculated lines make 45 entries, so the panel is 1620 px tall.
            this.Size = new System.Drawing.Size(this.Width, lineas.Count * 36);
        }

        private void AsignarEventos()
        {
            // These nine retention and payment-on-account boxes all feed box 28.
            this.dicNumerosCampo[3].ValorCambiado += new pnlLineaModelo.ValorCampoCambiado(RecalculoCampo28);
            this.dicNumerosCampo[6].ValorCambiado += new pnlLineaModelo.ValorCampoCambiado(RecalculoCampo28);
            this.dicNumerosCampo[9].ValorCambiado += new pnlLineaModelo.ValorCampoCambiado(RecalculoCampo28);
            this.dicNumerosCampo[12].ValorCambiado += new pnlLineaModelo.ValorCampoCambiado(RecalculoCampo28);
            this.dicNumerosCampo[15].ValorCambiado += new pnlLineaModelo.ValorCampoCambiado(RecalculoCampo28);
            this.dicNumerosCampo[18].ValorCambiado += new pnlLineaModelo.ValorCampoCambiado(RecalculoCampo28);
            this.dicNumerosCampo[21].ValorCambiado += new pnlLineaModelo.ValorCampoCambiado(RecalculoCampo28);
            this.dicNumerosCampo[24].ValorCambiado += new pnlLineaModelo.ValorCampoCambiado(RecalculoCampo28);
            this.dicNumerosCampo[27].ValorCambiado += new pnlLineaModelo.ValorCampoCambiado(RecalculoCampo28);

            // Box 28 and the deduction in box 29 feed box 30. A change in any retention box
            // therefore reaches box 30 through box 28, provided that assigning Valor raises
            // ValorCambiado.
            this.dicNumerosCampo[28].ValorCambiado += new pnlLineaModelo.ValorCampoCambiado(RecalculoCampo30);
            this.dicNumerosCampo[29].ValorCambiado += new pnlLineaModelo.ValorCampoCambiado(RecalculoCampo30);

            // Forwards every change of box 30 to listeners outside the panel.
            this.dicNumerosCampo[30].ValorCambiado += new pnlLineaModelo.ValorCampoCambiado(ValorCampo30Cambiado);
        }

        private void RecargarDatos()
        {
            // Queries the service with the current context and filter, then shows the result the
            // same way as a stored model.
            modelosEAT modeloDatos = Modelo.Factorias.Servicios.ServicioModeloEAT.ObtenerDatosModelo111Facturacion(this.contexto, this.filtro);
            this.CargarDatos(modeloDatos);
        }
        private void CargarDatos(modelosEAT modeloDatos)
        {
            // Null values in the model show as 0. Boxes 28 and 30 are not loaded here; they come
            // from the recalculation handlers.
            this.dicNumerosCampo[1].Valor = modeloDatos.numperceptoresI ?? 0;
            this.dicNumerosCampo[2].Valor = modeloDatos.importepercepcionesI ?? 0;
            this.dicNumerosCampo[3].Valor = modeloDatos.importeretencionesI ?? 0;
            this.dicNumerosCampo[4].Valor = modeloDatos.numperceptoresEI ?? 0;
            this.dicNumerosCampo[5].Valor = modeloDatos.valorpercepcionesEI ?? 0;
            this.dicNumerosCampo[6].Valor = modeloDatos.importeingresosEI ?? 0;
            this.dicNumerosCampo[7].Valor = modeloDatos.numperceptoresII ?? 0;
            this.dicNumerosCampo[8].Valor = modeloDatos.importepercepcionesII ?? 0;
            this.dicNumerosCampo[9].Valor = modeloDatos.importeretencionesII ?? 0;
            this.dicNumerosCampo[10].Valor = modeloDatos.numperceptoresEII ?? 0;
            this.dicNumerosCampo[11].Valor = modeloDatos.valorpercepcionesEII ?? 0;
            this.dicNumerosCampo[12].Valor = modeloDatos.importeingresosEII ?? 0;
            this.dicNumerosCampo[13].Valor = modeloDatos.numperceptoresIII ?? 0;
            this.dicNumerosCampo[14].Valor = modeloDatos.importepercepcionesIII ?? 0;
            this.dicNumerosCampo[15].Valor = modeloDatos.importeretencionesIII ?? 0;
            this.dicNumerosCampo[16].Valor = modeloDatos.numperceptoresEIII ?? 0;
            this.dicNumerosCampo[17].Valor = modeloDatos.valorpercepcionesEIII ?? 0;
            this.dicNumerosCampo[18].Valor = modeloDatos.importeingresosEIII ?? 0;
            this.dicNumerosCampo[19].Valor = modeloDatos.numperceptoresIV ?? 0;
            this.dicNumerosCampo[20].Valor = modeloDatos.importepercepcionesIV ?? 0;
            this.dicNumerosCampo[21].Valor = modeloDatos.importeretencionesIV ?? 0;
            this.dicNumerosCampo[22].Valor = modeloDatos.numperceptoresEIV ?? 0;
            this.dicNumerosCampo[23].Valor = modeloDatos.valorpercepcionesEIV ?? 0;
            this.dicNumerosCampo[24].Valor = modeloDatos.importeingresosEIV ?? 0;
            this.dicNumerosCampo[25].Valor = modeloDatos.numperceptoresV ?? 0;
            this.dicNumerosCampo[26].Valor = modeloDatos.contraprestacionesV ?? 0;
            this.dicNumerosCampo[27].Valor = modeloDatos.importeingresosV ?? 0;
            this.dicNumerosCampo[29].Valor = modeloDatos.rdoanterior ?? 0;
        }

        /// <summary>
        /// The handler's argument is ignored, and the sum is always rebuilt from all nine boxes.
        /// Example: box 3 = 100, box 6 = 20 and the rest 0 give box 28 = 120.
        /// </summary>
        private void RecalculoCampo28(decimal valor)
        {
            this.dicNumerosCampo[28].Valor = this.dicNumerosCampo[3].Valor + this.dicNumerosCampo[6].Valor + this.dicNumerosCampo[9].Valor + this.dicNumerosCampo[12].Valor + this.dicNumerosCampo[15].Valor
                + this.dicNumerosCampo[18].Valor + this.dicNumerosCampo[21].Valor + this.dicNumerosCampo[24].Valor + this.dicNumerosCampo[27].Valor;
        }
        private void RecalculoCampo30(decimal valor)
        {
            // Example: box 28 = 120 and box 29 = 50 give 70. A box 29 larger than box 28 gives a
            // negative result.
            this.dicNumerosCampo[30].Valor = this.dicNumerosCampo[28].Valor - this.dicNumerosCampo[29].Valor;
        }

        /// <summary>
        /// Raised with the new box 30 value, so code outside the panel can follow the final result.
        /// </summary>
        public event Campo30Cambiado Campo30Modificado;

        public delegate void Campo30Cambiado(decimal valor);

        private void ValorCampo30Cambiado(decimal valor)
        {
            // Skips the call when nothing is subscribed, which avoids a NullReferenceException.
            if (Campo30Modificado != null)
            {
                Campo30Modificado(valor);
            }
        }
        #endregion

        #region Designer

        /// <summary> 
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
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
            // pnlCamposNumero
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

        private System.Windows.Forms.Panel pnlContenedor;
        /// <summary>
        /// Flow layout panel that receives the line controls created in CrearControles.
        /// </summary>
        private Controles.IxraLix.MNFlowLayoutPanel mnFlowPanel;
        #endregion
    }
}
