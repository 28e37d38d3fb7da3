using System;
using System.Collections.Generic;
using Modelo.Entidades;
using Modelo.Logs;
using Modelo.Conversores;
using Modelo.Factorias;

namespace Modelo.Servicios.ServicioRecibos
{
    /// <summary>
    /// ServicioRecibos is the receipt service. Most methods log the full exception and rethrow a
    /// generic Spanish message, so callers see only that message.
    /// </summary>
    public class ServicioRecibos
    {
        #region Métodos a "nivel de sesión"
        /// <summary>
        /// Defaults are filled before the insert, so nullable fields reach the DAO already set.
        /// Errors are logged in full and replaced by a generic message.
        /// </summary>
        internal void crearRecibos( string instancia, int numEmpresa, recibos recibos )
        {
            try
            {
                crearParametrosDefecto( recibos );
                FactoriaDAOs.RecibosDaoSqlServer.crearRecibos( instancia, numEmpresa, recibos );
            }
            catch( Exception ex )
            {
                LogManager.RecordMessage( ex.ToString(), LogManager.MessageType.ERROR );
                throw new Exception( "Error al crear recibos" );
            }
        }

        /// <summary>
        /// Asocia una prevision con un recibo. Debe existir el recibo antes para poder hacerlo, por fuera(fuera de este método).
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="factura"></param>
        /// <param name="idprevcobros"></param>
        public void asociarFacturaARecibo( string instancia, int numEmpresa, IFactura factura, int idprevcobros )
        {
            try
            {
                //CÁLCULO DEL NÚMERO DE RECIBO.
                string nrecibo = "";
                // The receipt number is the last two digits of the invoice year, then the serie
                // (only for facturas that have one), then the invoice number and a sequence. For
                // example, 2024, serie "B" and invoice 7 give "24/B/7/".
                if ( factura is facturas && !string.IsNullOrEmpty( ( (facturas)factura ).serie ) )
                    nrecibo = factura.yearfact.ToString().Substring( 2, 2 ) + "/" + ( (facturas)factura ).serie + "/" + factura.inumfactura + "/";
                else
                    nrecibo = factura.yearfact.ToString().Substring( 2, 2 ) + "/" + factura.inumfactura + "/";

                // The suffix is the lowest value from 1 upward that has no receipt for that year.
                // Every existing suffix costs one lookup.
                int i = 1;
                while( buscarRecibos( instancia, numEmpresa, nrecibo + i, factura.yearfact ) != null ) i++;
                nrecibo = nrecibo + i;
                //FIN CÁLCULO DEL NÚMERO DE RECIBO.

                string serie = factura is Entidades.facturas ? ( (facturas)factura ).serie : null;
                // The serie is passed only for facturas; other IFactura types send null.
                FactoriaDAOs.RecibosDaoSqlServer.asociaFacturaARecibo( instancia, numEmpresa, nrecibo, idprevcobros, factura.inumfactura, factura.yearfact, factura.codsubusu, serie );
            }
            catch( Exception ex )
            {
                LogManager.RecordMessage( ex.ToString(), LogManager.MessageType.ERROR );
                throw ex;
            }
        }

        public void actualizarRecibos( string instancia, int numEmpresa, recibos recibos, string nuevoNRecibo = null, int?yearfact = null )
        {
            try
            {
                FactoriaDAOs.RecibosDaoSqlServer.actualizarRecibos( instancia, numEmpresa, recibos, nuevoNRecibo, yearfact );
            }
            catch( Exception ex )
            {
                LogManager.RecordMessage( ex.ToString(), LogManager.MessageType.ERROR );
                throw new Exception( "Error al actualizar recibos" );
            }
        }

        private void eliminarRecibos( string instancia, int numEmpresa, string nrecibo, int yearfact )
        {
            try
            {
                FactoriaDAOs.RecibosDaoSqlServer.eliminarRecibos( instancia, numEmpresa, nrecibo, yearfact );
            }
            catch( Exception ex )
            {
                LogManager.RecordMessage( ex.ToString(), LogManager.MessageType.ERROR );
                throw new Exception( "Error al eliminar recibos" );
            }
        }

        public recibos buscarRecibos( string instancia, int numEmpresa, string nrecibo, int yearfact )
        {
            try
            {
                return FactoriaDAOs.RecibosDaoSqlServer.buscarRecibos( instancia, numEmpresa, nrecibo, yearfact );
            }
            catch( Exception ex )
            {
                LogManager.RecordMessage( ex.ToString(), LogManager.MessageType.ERROR );
                throw new Exception( "Error al buscar recibos" );
            }
        }

        public bool existeRecibo( string instancia, int numEmpresa, string nrecibo, int idPrevCobro )
        {

            try
            {
                return FactoriaDAOs.RecibosDaoSqlServer.existeRecibo( instancia, numEmpresa, nrecibo, idPrevCobro );
            }
            catch( Exception ex )
            {
                LogManager.RecordMessage( ex.ToString(), LogManager.MessageType.ERROR );
                throw new Exception( "Error al comprobar número de recibo" );
            }
        }
            
        /// <summary>
        /// Cobra el recibo.
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="rec">Recibo</param>
        /// <param name="fecha">Fecha de cobro de la previsión y del diario</param>
        /// <param name="concepto">Concepto del diario</param>
        /// <param name="importe">Importe de cobro de los servicios y del recibo</param>
        /// <param name="contrapartida">Cuenta del cliente. Esta sería la contrapartida del asiento en el diario.</param>
        /// <param name="documento">Documento del diario</param>
        /// <param name="observaciones">Observaciones del diario</param>
        public void cobrarRecibo( string instancia, int numEmpresa, recibos rec, DateTime fecha, string concepto, decimal importe, string contrapartida, string documento, string observaciones )
        {
            if( rec == null || rec.idprevcobros == null )
                throw new Exception( "Error en recibo. No existe o no está relacionado con ningun prevcobro" );
            // The cast cannot fail here because the null case was rejected above.
            int idPrevCobros = (int)rec.idprevcobros;
            Factorias.Servicios.ServicioCobros.cobrarPrevision( instancia, numEmpresa, idPrevCobros, fecha, concepto, importe, contrapartida, documento, observaciones, true, false, false, true );
        }
        /// <summary>
        /// Cobra el recibo.
        /// Este método usa los valores del propio recibo como parámetros para la llamada al método más
        /// importante de cobro.
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="rec">Recibo</param>
        /// <param name="fecha">Fecha de cobro de la previsión y del diario</param>
        /// <param name="contrapartida">Cuenta del cliente. Esta sería la contrapartida del asiento en el diario.</param>
        public void cobrarRecibo( string instancia, int numEmpresa, recibos rec, DateTime fecha, string contrapartida )
        {
            // Both rec and rec.importe must be non-null. Casting a null decimal? to decimal throws
            // InvalidOperationException. The document and remarks are passed as empty strings.
            cobrarRecibo( instancia, numEmpresa, rec, fecha, rec.concepto, (decimal)rec.importe, contrapartida, "", "" );
        }

        /// <summary>
        /// The forecast must be non-null, because its id is read directly.
        /// </summary>
        public recibos buscarReciboDePrevision( string instancia, int numEmpresa, prevcobros prevision )
        {
            try
            {
                return FactoriaDAOs.RecibosDaoSqlServer.buscarRecibosDesdePrevision( instancia, numEmpresa, prevision.id );
            }
            catch( Exception ex )
            {
                LogManager.RecordMessage( ex.ToString(), LogManager.MessageType.ERROR );
                throw new Exception( "Error al buscar recibos" );
            }
        }

        public void eliminarReciboDePrevision( string instancia, int numEmpresa, int idprevision )
        {
            try
            {
                FactoriaDAOs.RecibosDaoSqlServer.eliminarReciboDePrevision( instancia, numEmpresa, idprevision );
            }
            catch( Exception ex )
            {
                LogManager.RecordMessage( ex.ToString(), LogManager.MessageType.ERROR );
                throw new Exception( "Error al eliminar recibos" );
            }
        }

        /// <summary>
        /// Client bank, mandate and address fields are copied onto the receipt, overwriting
        /// whatever it held. The client must be non-null.
        /// </summary>
        public void cubrirCamposClienteDeRecibo( recibos recibo, clientes cliente )
        {
            recibo.fmandato = cliente.fmandato;
            recibo.nmandato = cliente.nmandato;
            recibo.IBAN = cliente.IBAN;
            recibo.BicSwift = cliente.BicSwift;
            recibo.cuentabanco = cliente.cuentabanco;
            recibo.nombre = cliente.snombrecli;
            recibo.domicilio = cliente.sdomiciliocli;
            recibo.poblacion = cliente.spoblacioncli;
            recibo.codpostal = cliente.scodpostalcli;
            recibo.nif = cliente.snifcli;
        }

        /// <summary>
        /// Creo un recibo con los datos obtenidos desde el cliente asociado.
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="recibo">null si no existe</param>
        /// <param name="prevision"></param>
        public void crearReciboDePrevision( string instancia, int numEmpresa, recibos recibo, prevcobros prevision, bool modificarconcepto=false )
        {
            try{ 
                bool modificado = false;
                if( recibo == null )
                {
                    recibo = cubrirCamposReciboDesdePrevision( instancia, numEmpresa, prevision );
                    // The concept is built after cubrirCamposReciboDesdePrevision has assigned the
                    // number, so it includes the final receipt number.
                    if( modificarconcepto == true )
                    {
                        recibo.concepto = "Cobro Recibo: " + recibo.nrecibo;
                        modificado = true;
                    }
                    // Only when the forecast has no centre and cubrirCamposReciboDesdePrevision
                    // took one from the client is the client's centre copied onto the forecast,
                    // and the forecast is saved after the receipt.
                    if( prevision.idcentros == null && recibo.idcentros != null ) // Si he rescatado del cliente el centro es porque ese cliente tiene centro y el centro de la prevision estaba a null
                    {
                        prevision.idcentros = recibo.idcentros; // en el caso de que la prevision tenga centro este punto no se ejecuta
                        modificado = true;
                    }
                }
                else
                {
                    // A receipt supplied by the caller is only linked to the forecast. None of its
                    // other fields are filled from the client.
                    recibo.idprevcobros = prevision.id;
                }

                // Creation goes through the factory instance rather than this object, so
                // crearParametrosDefecto runs there before the insert.
                Factorias.Servicios.ServicioRecibos.crearRecibos( instancia, numEmpresa, recibo);
                if( modificado == true )
                {
                    // The forecast concept is synced only when this method rewrote the receipt
                    // concept. A change of centre alone leaves it untouched.
                    if( modificarconcepto == true )
                        prevision.concepto = recibo.concepto;
                    // NoDiario saves the forecast without modifying the accounting journal.
                    Factorias.Servicios.ServicioCobros.actualizarPrevisionCobro( instancia, numEmpresa, prevision, null, null, ServicioContabilidad.ServicioContabilidad.ModificarDiario.NoDiario, true, false, true );
                }
            } 
            catch (Exception ex) 
            {
                // If anything in the try block fails, the forecast's payment method is switched to
                // "Cheque" and saved without touching the journal, and then the original exception
                // is rethrown. A failed receipt creation therefore still leaves the forecast
                // persisted with that payment method.
                prevision.formapago = "Cheque";
                Factorias.Servicios.ServicioCobros.actualizarPrevisionCobro( instancia, numEmpresa, prevision, null, null, ServicioContabilidad.ServicioContabilidad.ModificarDiario.NoDiario, true, false, true );
                throw ex;
            }
        }

        /// <summary>
        /// Crea un recibo con los datos obtenidos desde el cliente asociado a la prevision
        /// (el cliente es obligatorio para que el programa funcione).
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="prevision"></param>
        public void crearReciboDePrevision( string instancia, int numEmpresa, prevcobros prevision )
        {
            // This overload passes a null receipt, so the receipt is always built from the
            // forecast's client.
            crearReciboDePrevision( instancia, numEmpresa, null, prevision );
        }

        public void eliminarRecibo( string instancia, int numEmpresa, recibos rec )
        {
            try
            {
                // A receipt without a forecast cannot be deleted here.
                if( rec == null || rec.idprevcobros == null )
                    throw new Exception( "Error en recibo. No existe o no está relacionado con ninguna prevision" );
                int idPrevicion = (int)rec.idprevcobros;

                // Deletion is done by removing the linked forecast through ServicioCobros. The
                // receipt's own id is not used.
                Factorias.Servicios.ServicioCobros.eliminarPrevisionCobro( instancia, numEmpresa, idPrevicion );
            }
            catch (Exception ex) 
            {
                throw ex;
            }
        }

        /// <summary>
        /// Actualiza el recibo ya existente con los datos del nuevo recibo. Si el nuevo recibo es nulo no se actualiza nada.
        /// Si el recibo lleva un campo temporal con el nuevo número de recibo, se actualiza con ello.
        /// La asignación de la prevision al recibo es obligatoria para este método. El método realiza la asignación él solo.
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="nuevoRecibo"></param>
        /// <param name="prevision">La prevision asociada al recibo a actualizar.</param>
        public void actualizarReciboDePrevision( string instancia, int numEmpresa, recibos nuevoRecibo, prevcobros prevision, bool mantenerNRecibo = true )
        {
            // Obtiene el último recibo relacionado con la prevision
            recibos rec = Factorias.Servicios.ServicioRecibos.buscarReciboDePrevision( instancia, numEmpresa, prevision );
            // Si el recibo exixte actualizo sus campos
            if( rec != null )
            {
                if( nuevoRecibo != null )
                {
                    string nRecibo = nuevoRecibo.nrecibo;
                    // The incoming receipt takes the stored receipt's number and forecast link, so
                    // the update targets the existing row. The number the caller put in nrecibo is
                    // kept in nRecibo and passed on as the new number.
                    nuevoRecibo.nrecibo = rec.nrecibo;
                    nuevoRecibo.idprevcobros = rec.idprevcobros;
                    // The amount always comes from the forecast total, whatever the caller set on
                    // nuevoRecibo.
                    nuevoRecibo.importe = prevision.total;
                    if( nuevoRecibo.concepto.Length > 50 )
                        nuevoRecibo.concepto = nuevoRecibo.concepto.Substring( 0, 50 );

                    // This stays null unless the receipt is being renumbered against an invoice
                    // the forecast now references. actualizarRecibos receives a year only in that
                    // case.
                    int? yearfact = null;
                    if( rec.numfactura != null && rec.yearfact > 0 )
                    {
                        nuevoRecibo.numfactura = rec.numfactura;
                        nuevoRecibo.yearfact = rec.yearfact;
                        if( !string.IsNullOrEmpty( rec.serie ) )
                            nuevoRecibo.serie = rec.serie;
                    }
                    else if( prevision.inumfactura != null && prevision.yearfact!=null && prevision.yearfact > 0 )
                    {
                        string nrecibo_temp = "";
                        if( !string.IsNullOrEmpty( prevision.serie ) )
                            nrecibo_temp = prevision.yearfact.ToString().Substring( 2, 2 ) + "/" + prevision.serie + "/" + prevision.inumfactura + "/";
                        else
                            nrecibo_temp = prevision.yearfact.ToString().Substring( 2, 2 ) + "/" + prevision.inumfactura + "/";

                        int i = 1;
                        while( Factorias.Servicios.ServicioRecibos.buscarRecibos( instancia, numEmpresa, nrecibo_temp + i, (int)prevision.yearfact ) != null )
                            i++;
                        nrecibo_temp = nrecibo_temp + i;

                        nuevoRecibo.numfactura = prevision.inumfactura;
                        // The cast throws if subusufact is null, so the forecast must carry it
                        // whenever it has an invoice.
                        nuevoRecibo.codsubusu =(int) prevision.subusufact;
                        if( !string.IsNullOrEmpty( prevision.serie ) )
                            nuevoRecibo.serie = prevision.serie;

                        yearfact = prevision.yearfact;
                        nRecibo = nrecibo_temp;
                    }
                        
                    Factorias.Servicios.ServicioRecibos.actualizarRecibos( instancia, numEmpresa, nuevoRecibo, nRecibo, yearfact );
                }
            }
            else
            {
                // No receipt is linked to the forecast yet, so one is created. A null nuevoRecibo
                // makes crearReciboDePrevision build the receipt from the forecast's client.
                Factorias.Servicios.ServicioRecibos.crearReciboDePrevision( instancia, numEmpresa, nuevoRecibo, prevision );
            }
        }

        /// <summary>
        /// The number for a client receipt is produced by the DAO from the issue date and client
        /// code.
        /// </summary>
        public string obtenerNumReciboNoEnlazadoAFactura(string instancia, int numEmpresa, DateTime fechaLibramiento, string codigoCliente)
        {
            try 
            {
                return FactoriaDAOs.RecibosDaoSqlServer.obtenerNumReciboNoEnlazadoAFactura(instancia, numEmpresa, fechaLibramiento, codigoCliente);
            }
            catch (Exception ex) 
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al generar el numero de recibo");
            }
        }

        /// <summary>
        /// esoficial is true for normal invoices and false for proformas, matching prev.factura ==
        /// 1 in the caller.
        /// </summary>
        public string obtenerNumReciboEnlazadoAFactura(string instancia, int numEmpresa, int yearfact, int numfact, string serie, bool esoficial=true)
        {
            try {
                return FactoriaDAOs.RecibosDaoSqlServer.obtenerNumReciboEnlazadoAFactura(instancia, numEmpresa, yearfact, numfact, serie, esoficial);
            }
            catch (Exception ex) {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al generar el numero de recibo");
            }
        }

        // Rellena nombre, domicilio, poblacion, codpostal, nif y ncuenta
        private recibos cubrirCamposReciboDesdePrevision(string instancia, int numEmpresa, prevcobros prev)
        {
            recibos rec = new recibos();
            int codigoCliente = 0;
            if (prev.origen == "exp")
            {
                // For forecasts of origin "exp", the receipt is stored with client -1 ("Varios").
                // The client data used to fill it comes from the expediente's client.
                rec.icodcli = -1;
                expedien exp = Factorias.Servicios.ServicioExpedientes.buscarExpediente(instancia, numEmpresa, (int)prev.inumexp, (int)prev.iyear, true);
                if (exp == null || exp.codcliente == null) {
                    throw new Exception("No se puede crear el recibo asociado a la previsión. No hay cliente asociado.");
                } else  
                    codigoCliente = (int)exp.codcliente;
                
            }
            else {
                // For any other origin, inumexp holds the client code.
                rec.icodcli = prev.inumexp;
                codigoCliente = (int) rec.icodcli;
            }

            clientes cliente = Factorias.Servicios.ServicioClientes.buscarCliente( instancia, numEmpresa, codigoCliente, true);
            // The centre is copied only when the client has a positive centre and the company
            // configuration has bvercentros set to 1.
            if( cliente?.idcentros > 0 )
            {
                config configuracion = Factorias.Servicios.ServicioComun.obtenerConfiguracionEmpresa( instancia, numEmpresa );
                if( configuracion.bvercentros == 1 )
                    rec.idcentros = cliente.idcentros;
            }
            cubrirCamposClienteDeRecibo( rec, cliente );

            // The concept is limited to 50 characters.
            if ( prev.concepto.Length <= 50 )
                rec.concepto = prev.concepto;
            else
                rec.concepto = prev.concepto.Substring(0, 50);

            rec.importe = prev.total;
            // The issue date is the forecast's fechaingreso, and the due date is its fecha.
            rec.flibramiento = prev.fechaingreso;
            rec.fvencimiento = prev.fecha;
            
            // factura 1 means a normal invoice and 2 a proforma. Any other value produces a client
            // receipt numbered by client and issue year.
            if(prev.factura != 1 && prev.factura != 2)
            {
                // The cast requires fechaingreso to be set on the forecast.
                rec.nrecibo = obtenerNumReciboNoEnlazadoAFactura(instancia, numEmpresa, (DateTime)rec.flibramiento, cliente.codigo);
            }
            else // Si la prevision tiene referenciado un numero de factura se cubre el campo nrecibo concatenando:
            {    // El año de la factura, la serie (opcional) y el número de la factura + un número de secuencia para que sea unico en el año.
                // A null invoice year is stored as 0.
                rec.yearfact = prev.yearfact ?? 0;
                rec.numfactura = prev.inumfactura;
                string serie = "";
                // The serie is used, and esoficial is true, only for normal invoices. Proformas
                // are numbered without a serie.
                if( prev.factura == 1 )
                {
                    rec.serie = prev.serie;
                    serie = rec.serie;
                }
                rec.nrecibo = obtenerNumReciboEnlazadoAFactura( instancia, numEmpresa, rec.yearfact, (int)rec.numfactura, serie, prev.factura==1 );
                // A null subusufact is stored as 0.
                rec.codsubusu = prev.subusufact ?? 0;
            }

            rec.idprevcobros = prev.id;

            Entidades.config configuracion_ = FactoriaDAOs.ComunDAO.obtenerConfiguracionEmpresa(instancia, numEmpresa, true);
            // New receipts take the company's bremesar flag instead of the default of 1 applied in
            // crearParametrosDefecto.
            rec.remesar = configuracion_.bremesar; //Se guarda de forma predeterminada en la creación del recibo el valor de bremesar de la configuración.
            return rec;
        }

        private void crearParametrosDefecto(recibos rec)
        {
            // Only fields still null are filled. Values already set are kept. tadeudo defaults to
            // "RCUR" and remesar to 1.
            rec.nrecibo = rec.nrecibo ?? string.Empty;
            rec.flibramiento = rec.flibramiento ?? DateTime.Now.Date;
            rec.fvencimiento = rec.fvencimiento ?? DateTime.Now.Date;
            rec.importe = rec.importe ?? Decimal.Zero;
            rec.remesar = rec.remesar ?? 1;
            rec.icodcli = rec.icodcli ?? -1; //EL VALOR -1 ES EL CÓDIGO PARA VARIOS, ES DECIR, NO EXISTE CLIENTE ASOCIADO AL RECIBO, ES DE VARIOS
            rec.bproformarel = rec.bproformarel ?? 0;
            rec.nmandato = rec.nmandato ?? string.Empty;
            rec.tadeudo = rec.tadeudo ?? "RCUR";
            // The concept is cut to 50 characters, and it must not be null here.
            if (rec.concepto.Length > 50)
                rec.concepto = rec.concepto.Substring(0, 50);
        }

        public List<recibos> obtenerRecibosConMarcaDeRemesar( string instancia, int numEmpresa )
        {
            try
            {
                // Only receipts whose remittance mark is set are returned.
                return FactoriaDAOs.RecibosDaoSqlServer.obtenerRecibosSegunMarcaDeRemesar( instancia, numEmpresa, true );
            }
            catch( Exception ex )
            {
                LogManager.RecordMessage( ex.ToString(), LogManager.MessageType.ERROR );
                throw new Exception( "Error al buscar recibos" );
            }
        }

        /* Calcula el número de recibo.
           Campo 'ifactura' de la tabla:
            0 -> recibo de cliente
            1 -> normal
            2 -> proforma

           Campo 'sserie' se añade al número de recibo, en caso de 
           que el recibo sea de tipo 1 (normal).

           Campo 'dfechalib' es la fecha del recibo.
        */
        public string CalcularNumRecibo( string instancia, int numEmpresa, int icodcliente, int ifactura, int inumfactura, int iyearfact, string sserie, DateTime dfechalib, int idPrevcobro )
        {
            // CalcularNumRecibo returns an empty string when a client receipt has no client (code
            // 0 or less, or not found).
            Int32 cont = 0;
            string str = "";
            string recibo = "";

            // recibo de cliente
            if( ifactura != 1 && ifactura != 2 )
            {
                // Codes of 0 or less, including -1 ("Varios"), get no number.
                if( icodcliente > 0 ) //Es decir, que el cliente es diferente a 'Varios' - 'No hay cliente'
                {
                    clientes cli = Factorias.Servicios.ServicioClientes.buscarCliente( instancia, numEmpresa, icodcliente, false );
                    if( cli != null )
                    {
                        string str2 = cli.codigo;
						string str3 = dfechalib.Year.ToString();

						do
                        {
                            cont++;
                            // Client receipts are numbered "yy/code/n". For example, code "C12"
                            // issued in 2024 gives "24/C12/1", then "24/C12/2", and so on.
                            // existeRecibo is given idPrevcobro alongside the number.
                            str = Cadenas.truncar( str3.Substring( 2 ) + "/" + str2 + "/" + cont, 50 );
                        } while( existeRecibo( instancia, numEmpresa, str, idPrevcobro ));

                        recibo = str; //para devolver el número de recibo calculado
                    }
                }
            }
            else // recibo normal o proforma
            {
                // Substring(2) keeps the last two digits of a four-digit year: 2024 becomes "24".
                string y = iyearfact.ToString().Substring( 2 );
                // The serie is added only for normal invoices (1) whose serie is not empty.
                if( ifactura == 1 && !Cadenas.strVacio( sserie ) )
                    str = string.Format( "{0}/{1}/{2}/", y, sserie, inumfactura );
                else
                    str = string.Format( "{0}/{1}/", y, inumfactura );

                string prefijo = str;
                do
                {
                    cont++;
                    // The sequence starts at 1 and increases until existeRecibo reports the number
                    // as free. The result is truncated to 50 characters.
                    str = Cadenas.truncar( prefijo + Convert.ToString( cont ), 50 );
                } while( existeRecibo( instancia, numEmpresa, str, idPrevcobro ) );

                recibo = str; //para devolver el número de recibo calculado (el nuevo)
            }

            return recibo;
        }
		public bool tieneRecibos( string instancia, int numEmpresa ,int idBono )
		{
			try
			{
				return FactoriaDAOs.RecibosDaoSqlServer.tieneRecibos( instancia, numEmpresa, idBono);
			}
			catch( Exception ex )
			{
				LogManager.RecordMessage( ex.ToString(), LogManager.MessageType.ERROR );
				throw new Exception( "Error al buscar recibos" );
			}
		}
        #endregion
    }
}
