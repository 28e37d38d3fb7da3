using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using DevExpress.XtraReports.UI;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Gestor.Informes.ClasesInformes;
using static Modelo.Factorias.Servicios;

namespace Modelo.Gestor.Informes.Economico
{
    /// <summary>
    /// Seguimiento económico de un expediente: sus cuentas (cuenexpe) por fecha y línea, cada una
    /// en su columna según el tipo: cobros, provisiones y anticipos (entradas) en Cobros; suplidos,
    /// honorarios y derechos, gastos y el resto (salidas) en Suplidos, Derechos, Gastos y Varios.
    /// </summary>
    public class ListadoCuentasExp : XtraReport
    {
        private System.ComponentModel.IContainer components = null;

        private DetailBand Detail;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private XRLabel xrLabelTitulo;
        private XRLabel xrLabelLineas;
        private XRLabel xrLabelTotal;

        public ListadoCuentasExp(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            InitializeComponent();
            expedien expediente = ServicioExpedientes.buscarExpediente(instancia, numEmpresa, inumexp, iyear, true);
            xrLabelTitulo.Text = string.Format("Seguimiento económico del expediente {0}/{1}: {2}", inumexp, iyear, expediente?.descripcion);

            List<CuentaExp> cuentas = ObtenerCuentas(instancia, numEmpresa, inumexp, iyear);
            DataSource = cuentas;

            StringBuilder builder = new StringBuilder();
            builder.AppendLine("Fecha | Descripción | Cobros | Suplidos | Derechos | Gastos | Varios");
            foreach (CuentaExp cuenta in cuentas)
                builder.AppendLine(string.Format("{0} | {1} | {2:N2} | {3:N2} | {4:N2} | {5:N2} | {6:N2}",
                    cuenta.Fecha, cuenta.Descripcion, cuenta.Cobros, cuenta.Suplidos, cuenta.Derechos, cuenta.Gastos, cuenta.Varios));
            xrLabelLineas.Text = builder.ToString();

            decimal cobros = cuentas.Sum(c => c.Cobros);
            decimal cargos = cuentas.Sum(c => c.Suplidos + c.Derechos + c.Gastos + c.Varios);
            xrLabelTotal.Text = string.Format("Cobros: {0:N2}   Cargos: {1:N2}   Saldo: {2:N2}", cobros, cargos, cobros - cargos);
        }

        private static List<CuentaExp> ObtenerCuentas(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            string sql = "SELECT dfecha, linea, UPPER(ISNULL(stipo, '')) AS stipo, sdescripcion, ISNULL(fentradaseuro, 0) AS entradas, ISNULL(fsalidaseuro, 0) AS salidas " +
                " FROM cuenexpe WHERE inumexp = @inumexp AND iyear = @iyear ORDER BY dfecha, linea";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            List<CuentaExp> cuentas = new List<CuentaExp>();
            foreach (DataRow fila in tabla.Rows)
            {
                CuentaExp cuenta = new CuentaExp();
                cuenta.Fecha = Convert.ToDateTime(fila["dfecha"]).ToShortDateString();
                cuenta.Descripcion = Convert.ToString(fila["sdescripcion"]);
                decimal entradas = Convert.ToDecimal(fila["entradas"]);
                decimal salidas = Convert.ToDecimal(fila["salidas"]);
                switch (Convert.ToString(fila["stipo"]))
                {
                    case "COBRO":
                    case "PROVISION":
                    case "ANTICIPO":
                        cuenta.Cobros = entradas;
                        break;
                    case "SUPLIDO":
                        cuenta.Suplidos = salidas;
                        break;
                    case "HONORARIO":
                    case "DERECHO":
                        cuenta.Derechos = salidas;
                        break;
                    case "GASTO":
                        cuenta.Gastos = salidas;
                        break;
                    default:
                        cuenta.Varios = salidas;
                        break;
                }
                cuentas.Add(cuenta);
            }
            return cuentas;
        }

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
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.xrLabelTitulo = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabelLineas = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabelTotal = new DevExpress.XtraReports.UI.XRLabel();
            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabelTitulo,
            this.xrLabelLineas,
            this.xrLabelTotal});
            this.Detail.HeightF = 400F;
            this.Detail.Name = "Detail";
            // 
            // xrLabelTitulo
            // 
            this.xrLabelTitulo.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.xrLabelTitulo.LocationFloat = new DevExpress.Utils.PointFloat(10F, 10F);
            this.xrLabelTitulo.Name = "xrLabelTitulo";
            this.xrLabelTitulo.SizeF = new System.Drawing.SizeF(900F, 25F);
            this.xrLabelTitulo.StylePriority.UseFont = false;
            // 
            // xrLabelLineas
            // 
            this.xrLabelLineas.Font = new System.Drawing.Font("Tahoma", 8F);
            this.xrLabelLineas.LocationFloat = new DevExpress.Utils.PointFloat(10F, 45F);
            this.xrLabelLineas.Multiline = true;
            this.xrLabelLineas.Name = "xrLabelLineas";
            this.xrLabelLineas.SizeF = new System.Drawing.SizeF(900F, 300F);
            this.xrLabelLineas.StylePriority.UseFont = false;
            // 
            // xrLabelTotal
            // 
            this.xrLabelTotal.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.xrLabelTotal.LocationFloat = new DevExpress.Utils.PointFloat(10F, 355F);
            this.xrLabelTotal.Name = "xrLabelTotal";
            this.xrLabelTotal.SizeF = new System.Drawing.SizeF(900F, 25F);
            this.xrLabelTotal.StylePriority.UseFont = false;
            // 
            // TopMargin
            // 
            this.TopMargin.HeightF = 40F;
            this.TopMargin.Name = "TopMargin";
            // 
            // BottomMargin
            // 
            this.BottomMargin.HeightF = 40F;
            this.BottomMargin.Name = "BottomMargin";
            // 
            // ListadoCuentasExp
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.TopMargin,
            this.BottomMargin});
            this.Landscape = true;
            this.Margins = new System.Drawing.Printing.Margins(40, 40, 40, 40);
            this.Version = "17.2";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
