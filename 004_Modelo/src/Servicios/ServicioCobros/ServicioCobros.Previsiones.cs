using System;
using System.Collections.Generic;
using System.Data;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Servicios.ServicioFacturacion;

namespace Modelo.Servicios.ServicioCobros
{
    public partial class ServicioCobros
    {
        /// <summary>
        /// La previsión tiene comisiones generadas.
        /// </summary>
        public bool TieneComisionesAsociadas(string instancia, int numEmpresa, int idprevcobros)
        {
            string sql = "select count(*) from comision where idprevcobros = @idprevcobros";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idprevcobros", idprevcobros));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            return tabla.Rows.Count > 0 && Convert.ToInt32(tabla.Rows[0][0]) > 0;
        }

        /// <summary>
        /// La previsión es de una ficha de cliente (origen "cli").
        /// </summary>
        public bool EsPrevisionCobroCliente(string instancia, int numEmpresa, int idprevcobros)
        {
            prevcobros prevision = buscarPrevisionCobro(instancia, numEmpresa, idprevcobros, false);
            return prevision != null && prevision.origen == "cli";
        }

        /// <summary>
        /// Valor de la columna campo de la previsión; null si no existe la previsión o la columna.
        /// </summary>
        public object ObtenerCampoPrevcobros(string instancia, int numEmpresa, int idprevcobros, string campo)
        {
            prevcobros prevision = buscarPrevisionCobro(instancia, numEmpresa, idprevcobros, false);
            System.Reflection.PropertyInfo propiedad = typeof(prevcobros).GetProperty(campo);
            return prevision == null || propiedad == null ? null : propiedad.GetValue(prevision);
        }

        /// <summary>
        /// Pone en la previsión el nombre fiscal dado.
        /// </summary>
        public void ActualizarNombrePrevisionCobro(string instancia, int numEmpresa, int idprevcobros, datosfiscales datos)
        {
            prevcobros prevision = buscarPrevisionCobro(instancia, numEmpresa, idprevcobros);
            prevision.nombrecli = datos.nombrefactura;
            cobrosDao.actualizarPrevisionCobro(instancia, numEmpresa, prevision);
        }

        public void actualizarNotasPrevisionCobro(string instancia, int numEmpresa, int idprevcobros, string notas)
        {
            prevcobros prevision = buscarPrevisionCobro(instancia, numEmpresa, idprevcobros);
            prevision.notas = notas;
            cobrosDao.actualizarPrevisionCobro(instancia, numEmpresa, prevision);
        }

        /// <summary>
        /// Suma de los totales de las líneas de la previsión (con las de descuento).
        /// </summary>
        public decimal obtenerTotalPrevision(string instancia, int numEmpresa, int idprevcobros)
        {
            decimal total = 0;
            foreach (lineprevcobros linea in obtenerListaLineasPrevisionCobro(instancia, numEmpresa, idprevcobros))
                total += linea.total ?? 0;
            return total;
        }

        /// <summary>
        /// Previsión nueva de la factura o proforma por su importe pendiente, con fecha de hoy.
        /// </summary>
        public prevcobros NuevaPrevisionFactura(string instancia, int numEmpresa, IFactura factura, bool conceptoPredef)
        {
            config configEmpresa = Factorias.Servicios.ServicioComun.obtenerConfiguracionEmpresa(instancia, numEmpresa);
            prevcobros prevision = prevcobros.Nueva(factura.codsubusu, null, false);
            prevision.concepto = conceptoPredef ? obtenerConceptoPrevision(configEmpresa, factura) : "";
            prevision.ctacliente = factura.cueconcli;
            prevision.ctaingreso = factura.ctahono;
            prevision.formapago = factura.formapago;
            prevision.yearfact = factura.yearfact;
            prevision.inumfactura = factura.inumfactura;
            prevision.origen = factura.origen;
            prevision.subusufact = factura.codsubusu;
            prevision.nombrecli = factura.nombrecli;
            prevision.inumexprelacionado = factura.inumexprelacionado;
            prevision.iyearrelacionado = factura.iyearrelacionado;
            prevision.facturar = (short)1;
            if (factura is facturas)
            {
                facturas fac = (facturas)factura;
                prevision.serie = fac.serie;
                prevision.inumexp = fac.inumexp;
                prevision.iyear = fac.iyear;
                prevision.factura = (short)1;
                prevision.total = obtenerImportePendiente(instancia, numEmpresa, fac);
            }
            else
            {
                proforma prof = (proforma)factura;
                prevision.inumexp = prof.inumexp;
                prevision.iyear = prof.iyear;
                prevision.tipoprof = prof.tipoprof;
                prevision.factura = (short)2;
                prevision.total = obtenerImportePendienteProf(instancia, numEmpresa, prof);
            }
            return prevision;
        }

        /// <summary>
        /// Base imponible de una previsión de factura o proforma: la parte de su total que guarda
        /// la misma proporción base/total que el documento.
        /// </summary>
        public decimal obtenerBasimpPrevisionFacturada(prevcobros prevision, IFactura factura)
        {
            decimal totalFactura = factura.TotalEuro ?? 0;
            if (totalFactura == 0) return prevision.total ?? 0;
            decimal baseFactura = (factura.totalderechoseuro ?? 0) - (factura.TotalDctoEuro ?? 0);
            return Conversores.Contabilidad.redondearEuros((prevision.total ?? 0) * baseFactura / totalFactura);
        }

        /// <summary>
        /// Añade a la previsión una línea de descuento (importe ya negativo) contra la cuenta de
        /// derechos del ejercicio, relacionada con la línea de alumno del expediente dada.
        /// </summary>
        public int AltaLineDctoPrevCobros(string instancia, int numEmpresa, int ejercicio, int idprevcobros, DateTime fecha, string concepto, decimal importe, int inumexpalum, int iyearexpalum, int ilineaexpalum)
        {
            cueconta cuentas = Factorias.Servicios.ServicioFacturacion.obtenerConfiguracionCuentasContables(instancia, numEmpresa, ejercicio);
            lineprevcobros linea = new lineprevcobros();
            linea.idprevcobros = idprevcobros;
            linea.fecha = fecha;
            linea.concepto = concepto;
            linea.ctaingreso = cuentas?.derechos;
            linea.unidades = 1;
            linea.fpreciounitario = importe;
            linea.baseimp = importe;
            linea.total = importe;
            linea.tipo = "DESCUENTO";
            if (inumexpalum > 0 && iyearexpalum > 0)
            {
                linea.inumexpalum = inumexpalum;
                linea.iyearexpalum = iyearexpalum;
                linea.ilineaexpalum = ilineaexpalum;
            }
            return crearLineaPrevisionCobro(instancia, numEmpresa, linea);
        }
    }
}
