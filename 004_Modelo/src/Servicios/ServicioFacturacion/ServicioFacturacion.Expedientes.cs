/*
 * Links invoices and proformas to expedientes and answers questions about an invoice's state:
 * previsiones sent to the journal or inside a cash closing, and attached files. It also builds
 * client account lines. The lines get their IVA, IRPF and sales accounts from the client, falling
 * back to the company accounts for the year. Honorarium lines come from an actuación.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;

namespace Modelo.Servicios.ServicioFacturacion
{
    public partial class ServicioFacturacion
    {
        /// <summary>
        /// La factura ya está relacionada con un expediente; el mensaje lo dice con la etiqueta dada.
        /// </summary>
        public bool EsFacturaAsociadaExpediente(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, string serie, string etiquetaExpedientes, out string mensaje)
        {
            facturas factura = obtenerFactura(instancia, numEmpresa, yearfact, inumfactura, codsubusu, serie, false);
            // Only the related expediente fields of the loaded invoice are inspected. A missing
            // invoice counts as not associated.
            return EsDocumentoAsociadoExpediente(factura, "La factura", etiquetaExpedientes, out mensaje);
        }

        public bool EsProformaAsociadaExpediente(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, int tipoprof, string etiquetaExpedientes, out string mensaje)
        {
            proforma proforma = obtenerProforma(instancia, numEmpresa, yearfact, inumfactura, codsubusu, tipoprof);
            return EsDocumentoAsociadoExpediente(proforma, "El documento", etiquetaExpedientes, out mensaje);
        }

        /// <summary>
        /// Invoices and proformas share this check through IFactura. nombre is the subject of the
        /// message ("La factura" or "El documento").
        /// </summary>
        private bool EsDocumentoAsociadoExpediente(IFactura documento, string nombre, string etiquetaExpedientes, out string mensaje)
        {
            mensaje = "";
            // A document counts as associated only when both its related number and its related
            // year are positive, with null read as 0. For example, number 15 with a null year
            // returns false, and mensaje stays empty.
            if (documento == null || (documento.inumexprelacionado ?? 0) <= 0 || (documento.iyearrelacionado ?? 0) <= 0)
                return false;
            // The message joins the subject, the label and number/year. With number 15 and year 24
            // it ends in "15/24".
            mensaje = string.Format("{0} ya está asociado a {1} {2}/{3}", nombre, etiquetaExpedientes, documento.inumexprelacionado, documento.iyearrelacionado);
            return true;
        }

        /// <summary>
        /// Overwrites any existing relation without checking it; EsFacturaAsociadaExpediente is the
        /// separate check. Note that obtenerFactura takes year before number, but actualizarFactura
        /// takes number before year.
        /// </summary>
        public bool RelacionarFacturaAExpediente(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, string serie, int inumexp, int iyear)
        {
            facturas factura = obtenerFactura(instancia, numEmpresa, yearfact, inumfactura, codsubusu, serie, false);
            if (factura == null) return false;
            factura.inumexprelacionado = inumexp;
            factura.iyearrelacionado = iyear;
            actualizarFactura(instancia, numEmpresa, inumfactura, yearfact, codsubusu, serie, factura);
            return true;
        }

        /// <summary>
        /// Same as for invoices, but no serie is involved. Here obtenerProforma and
        /// actualizarProforma both take year before number.
        /// </summary>
        public bool RelacionarProformaAExpediente(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, int tipoprof, int inumexp, int iyear)
        {
            proforma proforma = obtenerProforma(instancia, numEmpresa, yearfact, inumfactura, codsubusu, tipoprof);
            if (proforma == null) return false;
            proforma.inumexprelacionado = inumexp;
            proforma.iyearrelacionado = iyear;
            actualizarProforma(instancia, numEmpresa, yearfact, inumfactura, codsubusu, tipoprof, proforma);
            return true;
        }

        /// <summary>
        /// Alguna previsión de la factura tiene su cobro o su impagado enviado al diario.
        /// </summary>
        public bool EsFacturaConPrevCobrosCobImpEnDiario(string instancia, int numEmpresa, int yearfact, int inumfactura, int codsubusu, string serie)
        {
            // Counts the previsiones of this invoice (factura = 1, matching year, number, subusu
            // and serie) where a cobro was sent to the journal (diariocobro 'S') or an impagado
            // was (diarioimpagado 'S'). A null cobrado or impagado counts as 0.
            string sql = "select count(*) from prevcobros where factura = 1 and yearfact = @yearfact and inumfactura = @inumfactura and subusufact = @subusufact and serie = @serie " +
                         "and ((isnull(cobrado,0) = 1 and diariocobro = 'S') or (isnull(impagado,0) = 1 and diarioimpagado = 'S'))";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            parametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "subusufact", codsubusu));
            // A null serie is sent as an empty string, so it matches rows whose serie is '' but
            // not rows where serie is NULL.
            parametros.Add(new Parametro(DbType.String, "serie", serie ?? ""));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            // count(*) always returns one row; the row check only keeps an empty table from
            // throwing.
            return tabla.Rows.Count > 0 && Convert.ToInt32(tabla.Rows[0][0]) > 0;
        }

        public bool TieneAdjuntosProforma(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, int tipoprof)
        {
            DataTable adjuntos = obtenerAdjuntosProforma(instancia, numEmpresa, inumfactura, yearfact, codsubusu, tipoprof);
            // A null table and an empty table both mean no attachments.
            return adjuntos != null && adjuntos.Rows.Count > 0;
        }

        /// <summary>
        /// Cuentas e impuestos de una línea nueva: IVA (con su recargo) e IRPF del cliente o, sin
        /// cuenta de IVA en el cliente, la de la empresa del ejercicio; la cuenta de ventas del
        /// cliente o la de derechos.
        /// </summary>
        public void CubrirCuentasContablesDeCuencli(string instancia, int numEmpresa, clientes cliente, cuencli cuenta, int ejercicio)
        {
            // The company's accounts for the ejercicio are the fallback for the IVA account and
            // the sales account.
            cueconta cuentasEmpresa = obtenerConfiguracionCuentasContables(instancia, numEmpresa, ejercicio);

            // The client's own IVA account wins. With no client, or an empty ctaiva, the company
            // IVA account is used, and it may also be null.
            string ctaiva = !string.IsNullOrEmpty(cliente?.ctaiva) ? cliente.ctaiva : cuentasEmpresa?.iva;
            if (!string.IsNullOrEmpty(ctaiva))
            {
                DataRow tipoIva = obtenerTipoIva(instancia, numEmpresa, ejercicio, ctaiva);
                // If no IVA type is found for the account, the cuenta keeps all its current IVA
                // fields.
                if (tipoIva != null)
                {
                    cuenta.ctaiva = ctaiva;
                    // The line's iva takes the type's totiva column and poriva takes its iva
                    // column. A null value in either becomes 0.
                    cuenta.iva = Convert.ToDecimal(FactoriaConexionSqlServer.getNullableDouble(tipoIva["totiva"]) ?? 0);
                    cuenta.poriva = Convert.ToDecimal(FactoriaConexionSqlServer.getNullableDouble(tipoIva["iva"]) ?? 0);
                    // The recargo percentage is set only when the type has recargo true. Otherwise
                    // porrecargo keeps whatever value it had.
                    if (FactoriaConexionSqlServer.getNullableBool(tipoIva["recargo"]) == true)
                        cuenta.porrecargo = Convert.ToDecimal(FactoriaConexionSqlServer.getNullableDouble(tipoIva["recequ"]) ?? 0);
                }
            }

            // IRPF comes only from the client; the company has no fallback for it.
            if (!string.IsNullOrEmpty(cliente?.ctairpf))
            {
                DataRow tipoIrpf = obtenerTipoIrpf(instancia, numEmpresa, ejercicio, cliente.ctairpf);
                if (tipoIrpf != null)
                {
                    cuenta.ctairpf = cliente.ctairpf;
                    cuenta.irpf = Convert.ToDecimal(FactoriaConexionSqlServer.getNullableDouble(tipoIrpf["irpf"]) ?? 0);
                }
            }

            // A sales account already on the line is kept. Otherwise the client's ctaventas is
            // used, or failing that the company's derechos account.
            if (string.IsNullOrEmpty(cuenta.CtaServArt))
                cuenta.CtaServArt = !string.IsNullOrEmpty(cliente?.ctaventas) ? cliente.ctaventas : cuentasEmpresa?.derechos;
        }

        /// <summary>
        /// Descripción de la línea que factura una actuación: su texto, precedido de su fecha salvo
        /// con bimportaractsinfecha. Sin la primera se usa la segunda.
        /// </summary>
        public string ObtenerDescripcionCuentaDesdeActuacion(config configuracion, IActuacion actuacion, IActuacion actuacion2 = null)
        {
            // The first actuación wins, and with neither given the result is an empty string.
            IActuacion act = actuacion ?? actuacion2;
            if (act == null) return "";
            if (configuracion != null && configuracion.bimportaractsinfecha)
                return act.sactuacion;
            // The date is written day/month/year inside parentheses, followed by a space and then
            // the text.
            return "(" + act.dfechaact.ToString("dd/MM/yyyy") + ") " + act.sactuacion;
        }

        /// <summary>
        /// Línea de honorarios en la cuenta del cliente que factura la actuación del cliente o, sin
        /// ella, la del expediente (relacionada con él); con precio, ése es su importe.
        /// </summary>
        public cuencli GetCuencliFromSegcli(string instancia, int numEmpresa, config configuracion, int ejercicio, segcli actuacion, clientes cliente, segexp actuacionExpediente = null, bool esAgenda = false, decimal? precio = null)
        {
            // The cast lets ?? choose between a segcli and a segexp through their shared
            // IActuacion interface.
            IActuacion act = (IActuacion)actuacion ?? actuacionExpediente;
            if (act == null) return null;
            // The normal IVA types and all IRPF types for the ejercicio are loaded here and passed
            // to crearCuentaHonorario.
            DataTable tiposIva = obtenerTiposIva(instancia, numEmpresa, ejercicio, TiposIVA.Normal);
            DataTable tiposIrpf = obtenerTiposIrpf(instancia, numEmpresa, ejercicio, "");
            // The last flag is true when only the expediente actuación was given. The no-date
            // setting is passed as a separate flag.
            cuencli cuenta = (cuencli)crearCuentaHonorario(instancia, numEmpresa, act, tiposIva, tiposIrpf, configuracion != null && configuracion.bimportaractsinfecha, actuacion == null);
            // With no client, icodcli stays as crearCuentaHonorario left it.
            if (cliente != null) cuenta.icodcli = cliente.icodcli;
            cuenta.dfecha = act.dfechaact;
            // A precio makes the line one unit at that price, so the salidas equal it. For
            // example, 80 gives 1 × 80 = 80.
            if (precio.HasValue)
            {
                ((ICuenta)cuenta).unidades = 1;
                ((ICuenta)cuenta).fpreciounitario = precio;
                ((ICuenta)cuenta).fsalidaseuro = precio;
            }
            return cuenta;
        }

        /// <summary>
        /// Alguna previsión de la factura tiene su cobro o su impagado dentro de un cierre de caja.
        /// </summary>
        public bool EsFacturaConPrevCobrosCobImpEnCierre(string instancia, int numEmpresa, int yearfact, int inumfactura, int codsubusu, string serie)
        {
            // Same lookup as the journal check, but here a cobro or impagado counts when its
            // cash-closing id (idcierrecajaCob or idcierrecajaImp) is set.
            string sql = "select count(*) from prevcobros where factura = 1 and yearfact = @yearfact and inumfactura = @inumfactura and subusufact = @subusufact and serie = @serie " +
                         "and ((isnull(cobrado,0) = 1 and idcierrecajaCob is not null) or (isnull(impagado,0) = 1 and idcierrecajaImp is not null))";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            parametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "subusufact", codsubusu));
            parametros.Add(new Parametro(DbType.String, "serie", serie ?? ""));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            return tabla.Rows.Count > 0 && Convert.ToInt32(tabla.Rows[0][0]) > 0;
        }
    }
}
