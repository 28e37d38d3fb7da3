/*
 * Shows the liquidation fields of a tax form as a list of numbered line controls, kept by field
 * number in dicNumerosCampo. The constructor builds the lines, and CargarDatos must then set the
 * context and filter before values are fetched from the billing service. Changing the user or the
 * dates updates the filter and fetches again. Edits to fields 3 or 4 recompute field 5, and
 * GuardarDatos copies the four input fields back onto the model.
 */
using Modelo.Servicios.ServicioModelosEAT;
using Controles.IxraLix;
using Modelo.Entidades.Generic.UsuX;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Modelo.Contexto;

namespace Comun.ModelosAEAT.Paneles
{
    public class pnlCamposModelo115 : UserControl, IpanelModelo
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
        /// InitializeComponent runs first because Inicializar adds the line controls into
        /// mnFlowPanel, which it creates.
        /// </summary>
        public pnlCamposModelo115(ServicioModeloEAT.TipoModelosEAT tipoModelo, int ejercicio)
        {
            this.InitializeComponent();

            this.tipoModelo = tipoModelo;
            this.ejercicio = ejercicio;


            Inicializar();
        }


        public void CargarDatos(ContextoUsu contexto, ServicioModeloEAT.TipoModelosEAT tipo, modelosEAT modelo)
        {
            this.contexto = contexto;
            this.filtro = filtroModeloEAT.FromModeloEAT(modelo, this.ejercicio);

            RecargarDatos();

        }

        /// <summary>
        /// Field 5 is derived and is not written back. Convert.ToInt32 on a decimal rounds to the
        /// nearest integer with ties to even, so 2.5 perceivers would be stored as 2.
        /// </summary>
        public void GuardarDatos(modelosEAT modelo)
        {
            modelo.numreceptores = Convert.ToInt32(this.dicNumerosCampo[1].Valor);
            modelo.baseretencion = this.dicNumerosCampo[2].Valor;
            modelo.retencion = this.dicNumerosCampo[3].Valor;
            modelo.rdoanterior = this.dicNumerosCampo[4].Valor;

        }

        public void BloquearDesbloquearControles(bool bloquear)
        {
            foreach (int campo in this.dicNumerosCampo.Keys)
                this.dicNumerosCampo[campo].Enabled = !bloquear;

        }

        /// <summary>
        /// Only the user code changes and the dates already in filtro stay. CargarDatos must have
        /// run first, since filtro is null until then.
        /// </summary>
        public void CambiarUsuarioSeleccionado(int codsubusu)
        {
            filtro.Codsubusu = codsubusu;
            RecargarDatos();
        }

        public void CambiarFechasSeleccionadas(DateTime fechaInicial, DateTime fechaFinal)
        {
            filtro.FechaInicial = fechaInicial;
            filtro.FechaFinal = fechaFinal;
            RecargarDatos();
        }

        private void Inicializar()
        {
            Linea.TipoLinea lTitulo = Linea.TipoLinea.Titulo;
            Linea.TipoLinea lSubTitulo = Linea.TipoLinea.SubTitulo;
            Linea.TipoLinea lCampo = Linea.TipoLinea.LineaCampo;
            Linea.TipoLinea lCalculado = Linea.TipoLinea.LineaCalculada;

            // Each field number must appear once, because AsignarEventos and RecargarDatos index
            // fields 1 to 5 directly.
            List<Linea> lineas = new List<Linea>();

            // Título 1: Liquidación
            lineas.Add(new Linea(lTitulo, "Liquidación", null));
            lineas.Add(new Linea(lSubTitulo, "Retenciones e ingresos a cuenta", null));
            lineas.Add(new Linea(lCampo, "Número de perceptores", 1));
            lineas.Add(new Linea(lCampo, "Base de las retenciones e ingresos a cuenta", 2));
            lineas.Add(new Linea(lCampo, "Retenciones e ingresos a cuenta", 3));
            lineas.Add(new Linea(lCampo, "Resultados anteriores declaraciones", 4));
            lineas.Add(new Linea(lCalculado, "Resultado a ingresar([03]-[04]", 5));

            // Crear controles
            CrearControles(lineas);

            AsignarEventos();
        }



        private void CrearControles(List<Linea> lineas)
        {
            this.dicNumerosCampo = AuxCamposModelo.CrearControlesNumerosCampo(lineas, this.mnFlowPanel);
            // Height is 36 pixels per line, whether title or field, so these seven lines give 252.
            this.Size = new System.Drawing.Size(this.Width, lineas.Count * 36);

        }

        /// <summary>
        /// Runs after CrearControles, because the dictionary it indexes is built there.
        /// </summary>
        private void AsignarEventos()
        {
            this.dicNumerosCampo[3].ValorCambiado += RecalculoCampo5;
            this.dicNumerosCampo[4].ValorCambiado += RecalculoCampo5;
        }






        #region Recálculos

        /// <summary>
        /// Null amounts from the service are shown as 0. Field 5 is set last, so any value
        /// RecalculoCampo5 computes while fields 3 and 4 are set is replaced by RESULTADO115.
        /// </summary>
        private void RecargarDatos()
        {
            modelosEAT modelo = Modelo.Factorias.Servicios.ServicioModeloEAT.ObtenerDatosModelo111Facturacion(contexto, filtro);
            this.dicNumerosCampo[1].Valor = modelo.numreceptores ?? 0;
            this.dicNumerosCampo[2].Valor = modelo.baseretencion ?? 0;
            this.dicNumerosCampo[3].Valor = modelo.retencion ?? 0;
            this.dicNumerosCampo[4].Valor = modelo.rdoanterior ?? 0;
            this.dicNumerosCampo[5].Valor = modelo.RESULTADO115;
        }


        /// <summary>
        /// The incoming value is ignored and the result is taken from the current fields, so 3 =
        /// 500 and 4 = 120 gives 380.
        /// </summary>
        private void RecalculoCampo5(decimal valor)
        {
            this.dicNumerosCampo[5].Valor =
                this.dicNumerosCampo[3].Valor -
                this.dicNumerosCampo[4].Valor;
        }

        #endregion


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
            // pnlCamposModelo115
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
