/*
 * Holds one billing line in memory and converts it to and from the row types that store such
 * lines: account rows (ICuenta, with cuencli and cuenexpe), segclider rows, predefined service
 * rows, opportunity lines and their predefined templates, linecontagastos and lineprevcobros. Most
 * From* factories keep the source object in an origin field, and the matching To* method either
 * writes the edited values back into that same object or, on the ICuenta, linecontagastos and
 * lineprevcobros paths, returns it untouched while estado is PERSISTIDO. asignarIva and
 * asignarIrpf fill the rates that recalcularTotales reads, so they have to run before it for the
 * totals to reflect a new account. GetTipoCuentaFinal turns stipo and a few flags into the label
 * for the line's type.
 */
using Modelo.Entidades;
using System;

namespace Comun.Facturas.Clases
{
    public class Concepto
    {
        #region origenes
        /// <summary>
        /// Filled only by recalcularTotales, and only while estado is PERSISTIDO, with the result
        /// of ToICuenta taken before any total changes; at that point ToICuenta hands back
        /// cuencliorigen itself when one is cached.
        /// </summary>
        public cuencli old_cuencli; //cuencli de la factura original de antes de editar el concepto
        /// <summary>
        /// Copied to and from segclider, oporcuentas, ICuenta and lineprevcobros, and written into
        /// linecontagastos, which does not read it back.
        /// </summary>
        public int? idalmacen;

        /// <summary>
        /// Source objects remembered by the From* factories. The matching To* method writes into
        /// the remembered object instead of creating a new one, so source columns that Concepto
        /// does not carry keep their stored values. They are set only on fresh instances and never
        /// reset, and Clone copies the references, so a clone writes back into the same source.
        /// </summary>
        private segclider segcliderorigen;
        private actuPredefServicios actupredefserviciosorigen;
        private oporcuentas oporcuentasorigen;
        private oporPredefCuentas oporpredefcuentasorigen;

        /// <summary>
        /// Set by FromICuenta when the account is a cuenexpe and caching is requested; ToICuenta
        /// builds a new cuenexpe from inumexp and iyear rather than reusing this object.
        /// </summary>
        private cuenexpe cuenexpeorigen;

        /// <summary>
        /// Kept by FromLinecontagastos and FromLineprevcobros; the To methods either return these
        /// objects unchanged while estado is PERSISTIDO or copy only their identity columns (ids,
        /// invoice numbers, serie) into a new row.
        /// </summary>
        private linecontagastos linecontagastosorigen;
        private lineprevcobros lineprevcobrosorigen;

        #endregion origenes

        #region propiedades
        /// <summary>
        /// Starts as PERSISTIDO, the enum's zero value, because no constructor assigns it; only
        /// FromICuenta sets it explicitly (NUEVO unless the caller passes otherwise). Several To*
        /// methods return the cached source unchanged while it is PERSISTIDO, so edits on the
        /// concept reach the stored row only after estado moves to NUEVO or MODIFICADO.
        /// </summary>
        public estadoConcepto estado { get; set; }
        public string descripcion { get; set; }
        /// <summary>
        /// Quantity; the parameterless constructor starts it at 1, and most factories map a null
        /// source quantity to 1 as well, FromLinecontagastos being the exception, where null gives
        /// 0.
        /// </summary>
        public decimal unidades { get; set; }
        /// <summary>
        /// Price of one unit; ToICuenta and ToLineprevcobros multiply it by unidades to rebuild the
        /// stored amounts instead of reading precio.
        /// </summary>
        public decimal preciounitario { get; set; }
        /// <summary>
        /// Line amount as read from the source (fimporte, prevision, previsto, fsalidaseuro or
        /// total); ImporteCalculado falls back to it, but ToICuenta does not write it and derives
        /// the amount from preciounitario and unidades instead.
        /// </summary>
        public decimal precio { get; set; }
        /// <summary>
        /// Line discount as a percentage: recalcularTotales multiplies by (1 - descuento / 100), so
        /// 10 means ten percent, and it is applied before the second percentage held in dcto.
        /// </summary>
        public decimal descuento { get; set; }
        public bool seleccion { get; set; } = false;
        /// <summary>
        /// When true, recalcularTotales takes the unit-price branch even if bportotal is requested.
        /// </summary>
        public bool esOportunidad { get; set; } = false;
        public int? icodcli { get; set; }
        public DateTime? dfechaact { get; set; }
        public int? linea { get; set; }
        public DateTime? fecha { get; set; }
        public string notas { get; set; }
        public string campo1 { get; set; }
        public string campo2 { get; set; }
        public string campo3 { get; set; }
        public string campo4 { get; set; }
        public DateTime? campo5 { get; set; }
        public DateTime? campo6 { get; set; }
        public string referencia { get; set; }
        public string area { get; set; }
        public string capituloconcepto { get; set; }
        public string subcapitulo { get; set; }
        public string tipounidad { get; set; }
        /// <summary>
        /// Null counts as false whenever it is written to a row; the rows store it as a short where
        /// only 1 reads back as true.
        /// </summary>
        public bool? facturar { get; set; }
        public string ctaingreso { get; set; }
        public string ctaiva { get; set; }
        public string ctairpf { get; set; }
        public int? idcontrolmutua { get; set; }
        public int? idlineprevcobros { get; set; }
        public int? indicehono { get; set; }
        public int? ordenhono { get; set; }
        public string descriphono { get; set; }
        public int? idarticulo { get; set; }
        /// <summary>
        /// Value 1 makes GetTipoCuentaFinal use the article label for HONORARIO and SERVICIO lines
        /// and makes ToOporcuentas store the SERVICIO account type; FromOporcuentas sets it to 1
        /// for that type.
        /// </summary>
        public short? bhonoarticulo { get; set; }
        public int? bhonoactu { get; set; }
        public int? icodigoactupredef { get; set; }
        public int? inumexp { get; set; }
        public int? iyear { get; set; }
        public DateTime? dfechaactexp { get; set; }
        public int? lineaexp { get; set; }
        public short? bselloteauto { get; set; }
        public string lote { get; set; }
        public short? bmovstock { get; set; }
        public int? icodopor { get; set; }
        public int? icodusu { get; set; }
        /// <summary>
        /// Sale amount, taken from fimporte, importecierre or total depending on the source;
        /// ToOporcuentas subtracts it from prevision to get the discount amount.
        /// </summary>
        public decimal importeventa { get; set; }
        public int adjuntos { get; set; }
        public int? icodclirelacionado { get; set; }
        /// <summary>
        /// Non-nullable, so a missing ilineaexpalum becomes 0 in FromLineprevcobros.
        /// </summary>
        public int lineaexpalum { get; set; }
        public int? inumfactura { get; set; }
        public int? yearfact { get; set; }
        public int? tipoprof { get; set; }
        public short? subtipo { get; set; }
        /// <summary>
        /// Incoming amount (fentradaseuro on ICuenta). FromICuenta stores 0 rather than null when
        /// the account has none, and a value above 0 on a VARIOS line makes ToICuenta write the
        /// amount as an entry instead of an exit.
        /// </summary>
        public decimal? importeEntrada { get; set; }
        public int? numExpediente { get; set; }
        public int? idTarifa { get; set; }
        /// <summary>
        /// Rate used for tax: recalcularTotales multiplies the base by iva / 100. asignarIva with a
        /// tipoiva sets it to poriva plus porrecargo, the account-based overload to the looked-up
        /// totiva column, so it can include the surcharge while poriva holds the base rate.
        /// </summary>
        public decimal? iva { get; set; }
        public decimal? poriva { get; set; }
        /// <summary>
        /// Tax amount, not a rate; recalcularTotales fills it and ToLineprevcobros writes it to the
        /// row's iva column.
        /// </summary>
        public decimal? totalIva { get; set; }
        public decimal? porrecargo { get; set; }
        /// <summary>
        /// Percentage that recalcularTotales turns into totalIrpf, which is then subtracted from
        /// precioTotal.
        /// </summary>
        public decimal? irpf { get; set; }
        public decimal? totalIrpf { get; set; }
        /// <summary>
        /// Type string compared against literals such as GASTO, PROVISION, VARIOS, COBRO and
        /// ARTICULO by GetTipoCuentaFinal and ToICuenta; FromOporcuentas fills it with the
        /// TipoCuenta enum name.
        /// </summary>
        public string stipo { get; set; }
        /// <summary>
        /// Read by ToOporcuentas to choose the opportunity's account type when bhonoarticulo is not
        /// 1; FromOporcuentas does not fill it, so a line that only went through From/ToOporcuentas
        /// passes null to getTipoCuenta.
        /// </summary>
        public string tipoFinal { get; set; }

        /// <summary>
        /// Set by FromICuenta for a cuencli when caching is on; ToICuenta returns it as is while
        /// estado is PERSISTIDO and otherwise copies its segodontorigen, follow-up and activity
        /// keys into the new row.
        /// </summary>
        public cuencli cuencliorigen { get; set; }

        /// <summary>
        /// Prefers the incoming amount: importeEntrada 50 gives 50, while importeEntrada null or 0
        /// gives precio.
        /// </summary>
        public decimal ImporteCalculado
        {
            get => ((this.importeEntrada ?? 0) != 0) ? this.importeEntrada.Value : this.precio;
        }

        /// <summary>
        /// Value 1 turns a HONORARIO or SERVICIO line into the GASTO label in GetTipoCuentaFinal,
        /// checked before bhonoarticulo.
        /// </summary>
        public short? honogasto { get; set; }

        /// <summary>
        /// Line total with taxes in the unit-price branch of recalcularTotales; in the bportotal
        /// branch it is the input from which the base is worked back, and it stays as given.
        /// </summary>
        public decimal precioTotal { get; set; }
        public string CtaServArt { get; set; }
        public string ctaProvSupl { get; set; }
        public string ctaContraP { get; set; }
        public string ctaContraP2 { get; set; }
        public int? inumexprelacionado { get; set; }
        public int? iyearrelacionado { get; set; }
        public int? asiento { get; set; }
        public string diario { get; set; }
        public int? yearconta { get; set; }
        public string Articulo { get; set; }
        /// <summary>
        /// A second percentage discount: recalcularTotales applies it after descuento, so 10 and 5
        /// leave 85.5 percent of the subtotal. ToICuenta writes 0 when it is null.
        /// </summary>
        public decimal? dcto { get; set; } // gasto

        #region FactRecibidas
        /// <summary>
        /// Fields for a linked received invoice, copied one to one between ICuenta and Concepto by
        /// FromICuenta and ToICuenta.
        /// </summary>
        public int? icodcliFR { get; set; }
        public int? icodprovFR { get; set; }
        public string ctagastoFR { get; set; }
        public string ctaivasopFR { get; set; }
        public string ctairpfFR { get; set; }
        public short? generarFRProv { get; set; }
        public string documentoFR { get; set; }
        public int? idFactRec { get; set; }
        public short? enviarDiarioFRProv { get; set; }
        public short? generarAsientoSupProv { get; set; }
        public string ctaCajaProv { get; set; }
        public string formaPagoProv { get; set; }
        #endregion FactRecibidas

        #region DatosPrevisionPainless
        /// <summary>
        /// Copied one to one by FromICuenta and ToICuenta.
        /// </summary>
        public int? tipoPrevPain { get; set; }
        public DateTime? fechaPrevPain { get; set; }
        public int? lineaPrevPain { get; set; }
        #endregion

        #region DatosProformaPainless
        public int? numProforma { get; set; }
        public int? yearProforma { get; set; }
        #endregion

        #region DatosSegCli
        /// <summary>
        /// Follow-up keys; FromICuenta and FromLineprevcobros copy fechaSeg and lineaSeg only as a
        /// pair, so one without the other is dropped.
        /// </summary>
        public int? idSegCliDer { get; set; }
	    public int? idsegodont { get; set; }
	    public DateTime? fechaSeg { get; set; }
	    public int? lineaSeg { get; set; }
        /// <summary>
        /// Activity keys; FromICuenta copies the four only when all are present on a cuencli, and
        /// ToLineprevcobros writes them over the follow-up keys when dfechaactActu and lineaActu
        /// are set.
        /// </summary>
        public int? codigoActu { get; set; }
        public int? iyearActu { get; set; }
        public DateTime? dfechaactActu { get; set; }
        public int? lineaActu { get; set; }
        public string nombrePac { get; set; }
        public decimal acumsaldo { get; set; }
        public string proveedor { get; set; }
        #endregion

        #region CamposProformaCuencli
        /// <summary>
        /// Copied from a cuencli only when both number and year are present; ToICuenta does not
        /// write them back.
        /// </summary>
        public int? inumproformarel { get; set; }
        public int? yearproformarel { get; set; }
        public string tipoproftexto { get; set; }
        #endregion

        #region CamposOporcuendCuencli
        // 773 vista oportunidad
        public int? icodclioporcuen { get; set; }
        /// <summary>
        /// Read from and written to cuencli rows only, by FromICuenta and ToICuenta.
        /// </summary>
        public DateTime? dfechaoporcuen { get; set; }
        public int? lineaoporcuen { get; set; }
        #endregion

        #region comisiones
        /// <summary>
        /// idTareaMem travels only with cuencli rows in FromICuenta and ToICuenta.
        /// </summary>
        public int? idTareaMem { get; set; }
        public string codigoArticulo { get; set; }
        #endregion comisiones

        #region datos nuevos v243 
        /// <summary>
        /// Filled by FromLinecontagastos; ToLinecontagastos restores the row id from the cached
        /// source rather than from idFactura.
        /// </summary>
        public int? idFactura { get; set; }
        public int? numero { get; set; }
        public string numFactura { get; set; }
        public int? tipoFact { get; set; }
        /// <summary>
        /// Taxable base as a double; FromICuenta, FromLinecontagastos and FromLineprevcobros fill
        /// it, while recalcularTotales neither reads nor updates it.
        /// </summary>
        public double? baseImponible { get; set; }
        public decimal? totalDcto { get; set; }
        public short? generamovstock { get; set; }
        public short? iprorrata { get; set; }
        #endregion datos nuevos v243
        #endregion


        #region constructores
        /// <summary>
        /// Starts every line with one unit; estado is left at its zero value, PERSISTIDO.
        /// </summary>
        public Concepto()
        {
            this.unidades = 1;
        }


        public Concepto(int icodigo, int iyearexp, DateTime dfecha, int ilinea) : this()
        {
            // The year decides the key: iyearexp above -1, including 0, stores the values as
            // inumexp, iyear, dfechaactexp and lineaexp, while -1 or lower stores icodigo as
            // icodcli with dfechaact and linea.
            if (iyearexp > -1)
            {
                this.iyear = iyearexp;
                this.inumexp = icodigo;
                this.dfechaactexp = dfecha;
                this.lineaexp = ilinea;
            }

            else
            {
                this.icodcli = icodigo;
                this.dfechaact = dfecha;
                this.linea = ilinea;
            }
        }
        #endregion constructores

        /// <summary>
        /// Copies the fields shared by every IActuServicios source; a null quantity becomes 1 and a
        /// null unit price, discount or amount becomes 0, so this path never leaves those numbers
        /// unset.
        /// </summary>
        private static void auxCubrirConceptoConIActuServicios(Concepto concepto, IActuServicios actu)
        {
            concepto.notas = actu.notas;
            concepto.campo1 = actu.campo1;
            concepto.campo2 = actu.campo2;
            concepto.campo3 = actu.campo3;
            concepto.campo4 = actu.campo4;
            concepto.campo5 = actu.campo5;
            concepto.campo6 = actu.campo6;
            concepto.referencia = actu.referencia;
            concepto.tipounidad = actu.tipounidad;
            concepto.facturar = actu.facturar;
            concepto.ctaingreso = actu.ctaingreso;
            concepto.ctaiva = actu.ctaiva;
            concepto.ctairpf = actu.ctairpf;
            concepto.indicehono = actu.indicehono;
            concepto.ordenhono = actu.ordenhono;
            concepto.descriphono = actu.descriphono;
            concepto.idarticulo = actu.idarticulo;
            concepto.bhonoarticulo = actu.bhonoarticulo;
            concepto.unidades = Convert.ToDecimal(actu.unidades ?? 1);
            concepto.preciounitario = Convert.ToDecimal(actu.preciounidad ?? 0);
            concepto.descuento = Convert.ToDecimal(actu.dcto ?? 0);
            concepto.precio = Convert.ToDecimal(actu.fimporte ?? 0);
            concepto.descripcion = actu.descripcion;
        }

        /// <summary>
        /// Reverse of the helper above: writes the same fields into the source, casting the decimal
        /// money values to double, which can lose precision for values with many significant
        /// digits.
        /// </summary>
        private static void auxCubrirIActuServiciosConConcepto(IActuServicios actu, Concepto concepto)
        {
            actu.notas = concepto.notas;
            actu.campo1 = concepto.campo1;
            actu.campo2 = concepto.campo2;
            actu.campo3 = concepto.campo3;
            actu.campo4 = concepto.campo4;
            actu.campo5 = concepto.campo5;
            actu.campo6 = concepto.campo6;
            actu.referencia = concepto.referencia;
            actu.tipounidad = concepto.tipounidad;
            actu.facturar = concepto.facturar;
            actu.ctaingreso = concepto.ctaingreso;
            actu.ctaiva = concepto.ctaiva;
            actu.ctairpf = concepto.ctairpf;
            actu.indicehono = concepto.indicehono;
            actu.ordenhono = concepto.ordenhono;
            actu.descriphono = concepto.descriphono;
            actu.idarticulo = concepto.idarticulo;
            actu.bhonoarticulo = concepto.bhonoarticulo;
            actu.unidades = concepto.unidades;
            actu.preciounidad = (double)concepto.preciounitario;
            actu.dcto = (double)concepto.descuento;
            actu.fimporte = (double)concepto.precio;
            actu.descripcion = concepto.descripcion;

        }
        /// <summary>
        /// Starts with the shared IActuServicios fields, remembers the source for ToSegclider, then
        /// adds the segclider's own keys and stock fields.
        /// </summary>
        public static Concepto FromSegclider(segclider segclider)
        {
            Concepto ret = new Concepto();

            auxCubrirConceptoConIActuServicios(ret, segclider);

            ret.segcliderorigen = segclider;
            ret.icodcli = segclider.icodcli;
            ret.dfechaact = segclider.dfechaact;
            ret.linea = segclider.linea;
            ret.fecha = segclider.fecha;
            ret.idcontrolmutua = segclider.idcontrolmutua;
            ret.idlineprevcobros = segclider.idlineprevcobros;
            ret.bhonoactu = segclider.bhonoactu;
            ret.icodigoactupredef = segclider.icodigoactupredef;
            ret.inumexp = segclider.inumexp;
            ret.iyear = segclider.iyear;
            // importeventa gets the same fimporte as precio; Convert.ToDecimal takes the nullable
            // through its object overload, which gives 0 for null.
            ret.importeventa = Convert.ToDecimal(((IActuServicios)segclider).fimporte);
            ret.ctaiva = ((IActuServicios)segclider).ctaiva;
            ret.ctairpf = ((IActuServicios)segclider).ctairpf;
            ret.ctaingreso = ((IActuServicios)segclider).ctaingreso;
            ret.dfechaactexp = segclider.dfechaactexp;
            ret.lineaexp = segclider.lineaexp;
            ret.bselloteauto = segclider.bselloteauto;
            ret.lote = segclider.lote;
            ret.bmovstock = segclider.bmovstock;
            ret.idalmacen = segclider.idalmacen;
            ret.idTarifa = segclider.idTarifa;
            return ret;
        }


        public static string GetTipoCuentaFinal(config configuracion, Concepto concepto)
        {
            // Returns the label for the line's type. Examples: GASTO gives SUPLIDO; HONORARIO with
            // honogasto 1 gives GASTO; SERVICIO with bhonoarticulo 1 gives the configured article
            // label in upper case; VARIOS with subtipo 2 gives PROVISION SOLICITADA, any other
            // VARIOS gives VARIOS.
            switch (concepto.stipo)
            {
                case "GASTO":
                    return "SUPLIDO";
                case "ANTICIPO":
                    return "ANTICIPO";

                case "HONORARIO":
                case "SERVICIO":
                    if (concepto.honogasto == 1)
                        return "GASTO";
                    else if (concepto.bhonoarticulo == 1)
                        return AppContext.AppContext.EtiquetasIni.EtiqArticulos(configuracion, false).ToUpper();
                    else
                        return AppContext.AppContext.EtiquetasIni.EtiqHonorarios(configuracion, false).ToUpper();
                case "ARTICULO":
                    return AppContext.AppContext.EtiquetasIni.EtiqArticulos(configuracion, false).ToUpper();
                case "VARIOS":
                    if (concepto.subtipo == 2)
                    {
                        return String.Format("{0} {1}", "PROVISION", "SOLICITADA");
                    }
                    return "VARIOS";
                case "PROVISION":
                    // With vertiposprov on, subtipo 3 gives PROVISION DEVUELTA and any other
                    // subtipo PROVISION RECIBIDA; with it off every provision is plain PROVISION.
                    if (configuracion.vertiposprov && concepto.subtipo == 3)
                    {
                        return String.Format("{0} {1}", "PROVISION", "DEVUELTA");
                    }
                    return (configuracion.vertiposprov) ? String.Format("{0} {1}", "PROVISION", "RECIBIDA") : "PROVISION";
                default:
                    // Any other stipo is compared with the article label fetched with true; on a
                    // match the label fetched with false is returned, otherwise the honorarios
                    // label, so an unlisted type never comes back as its own text.
                    var etiqArticulo = AppContext.AppContext.EtiquetasIni.EtiqArticulos(configuracion, true).ToUpper();
                    return (concepto.stipo == etiqArticulo) ?
                        AppContext.AppContext.EtiquetasIni.EtiqArticulos(configuracion, false).ToUpper() :
                            AppContext.AppContext.EtiquetasIni.EtiqHonorarios(configuracion, false).ToUpper();

            }
        }
        /// <summary>
        /// Writes into the segclider the concept came from when there is one, so its other columns
        /// survive; unlike ToICuenta it ignores estado and always overwrites. importeventa is not
        /// written back; the stored amount comes from precio through the helper.
        /// </summary>
        public segclider ToSegclider()
        {
            segclider retorno;

            if (this.segcliderorigen != null)
                retorno = this.segcliderorigen;
            else
                retorno = new segclider();

            auxCubrirIActuServiciosConConcepto(retorno, this);

            retorno.icodcli = this.icodcli;
            retorno.dfechaact = this.dfechaact;
            retorno.linea = this.linea;
            retorno.fecha = this.fecha;
            retorno.idcontrolmutua = this.idcontrolmutua;
            retorno.idlineprevcobros = this.idlineprevcobros;
            retorno.bhonoactu = this.bhonoactu;
            retorno.icodigoactupredef = this.icodigoactupredef;
            retorno.inumexp = this.inumexp;
            retorno.iyear = this.iyear;
            retorno.dfechaactexp = this.dfechaactexp;
            retorno.lineaexp = this.lineaexp;
            retorno.bselloteauto = this.bselloteauto;
            retorno.lote = this.lote;
            retorno.bmovstock = this.bmovstock;
            retorno.idalmacen = this.idalmacen;
            ((IActuServicios)retorno).ctaingreso = this.ctaingreso;
            ((IActuServicios)retorno).ctairpf = this.ctairpf;
            ((IActuServicios)retorno).ctaiva = this.ctaiva;
            retorno.idTarifa = this.idTarifa;

            return retorno;
        }
        #region actupredefservicios

        /// <summary>
        /// Only the shared IActuServicios fields are copied; keys and amounts beyond them stay
        /// unset on the concept.
        /// </summary>
        public static Concepto FromActuPredefServicios(actuPredefServicios actuPredefServicios)
        {
            Concepto ret = new Concepto();

            auxCubrirConceptoConIActuServicios(ret, actuPredefServicios);

            ret.actupredefserviciosorigen = actuPredefServicios;

            return ret;
        }

        public actuPredefServicios ToActuPredefServicios()
        {
            actuPredefServicios retorno;

            // Reuses the remembered row so its own key columns stay as loaded.
            if (this.actupredefserviciosorigen != null)
                retorno = this.actupredefserviciosorigen;
            else
                retorno = new actuPredefServicios();

            auxCubrirIActuServiciosConConcepto(retorno, this);

            return retorno;
        }
        #endregion actupredefservicios

        #region oporcuentas
        /// <summary>
        /// Reads most fields through the IOpor interface. The names shift on the way: IOpor.precio
        /// becomes preciounitario, prevision becomes precio and importecierre becomes importeventa;
        /// ToOporcuentas reverses the same mapping.
        /// </summary>
        public static Concepto FromOporcuentas(oporcuentas oporcuentas)
        {
            Concepto ret = new Concepto();
            ret.oporcuentasorigen = oporcuentas;
            ret.icodcli = ((IOpor)oporcuentas).icodcli;
            ret.fecha = ((IOpor)oporcuentas).dfecha;
            ret.linea = ((IOpor)oporcuentas).linea;
            ret.descripcion = ((IOpor)oporcuentas).oportunidad;
            ret.icodusu = ((IOpor)oporcuentas).icodusu;
            ret.notas = ((IOpor)oporcuentas).notas;
            ret.referencia = ((IOpor)oporcuentas).referencia;
            ret.icodopor = oporcuentas.icodopor;
            // Only a stored 1 counts as true; null and any other value give false.
            ret.facturar = (oporcuentas.facturar ?? 0) == 1;

            // The account type comes from the opportunity service; SERVICIO also sets
            // bhonoarticulo to 1, and stipo keeps the enum name, for example SERVICIO.
            Modelo.Servicios.ServicioFacturacion.TipoCuenta tipo = Modelo.Factorias.Servicios.ServicioOportunidades.getTipoCuenta(oporcuentas);

            if (tipo == Modelo.Servicios.ServicioFacturacion.TipoCuenta.SERVICIO)
                ret.bhonoarticulo = 1;

            ret.stipo = tipo.ToString();

            ret.indicehono = oporcuentas.indicehono;
            ret.ordenhono = oporcuentas.ordenhono;
            ret.descriphono = oporcuentas.descriphono;
            ret.idarticulo = oporcuentas.idartstock;
            ret.unidades = Convert.ToDecimal(((IOpor)oporcuentas).unidades ?? 1);
            ret.preciounitario = Convert.ToDecimal(((IOpor)oporcuentas).precio ?? 0);
            ret.descuento = Convert.ToDecimal(oporcuentas.dctolinea ?? 0);
            ret.precio = Convert.ToDecimal(((IOpor)oporcuentas).prevision ?? 0);
            ret.importeventa = Convert.ToDecimal(((IOpor)oporcuentas).importecierre ?? 0);
            ret.bselloteauto = oporcuentas.bselloteauto;
            ret.lote = oporcuentas.lote;
            ret.bmovstock = oporcuentas.bmovstock;
            ret.idalmacen = oporcuentas.idalmacen;
            ret.capituloconcepto = oporcuentas.capituloconcepto;
            ret.subcapitulo = oporcuentas.subcapitulo;

            return ret;
        }

        public oporcuentas ToOporcuentas()
        {
            oporcuentas ret;

            // Reuses the remembered opportunity row when there is one.
            if (this.oporcuentasorigen != null)
                ret = this.oporcuentasorigen;
            else
                ret = new oporcuentas();

            // Key fields are written only when the concept has them, so a reused row keeps its own
            // icodcli, dfecha and linea when the concept's are null, and a new row keeps its
            // defaults.
            if (this.icodcli != null)
                ((IOpor)ret).icodcli = (int)this.icodcli;
            if (this.fecha != null)
                ((IOpor)ret).dfecha = (DateTime)this.fecha;
            if (this.linea != null)
                ((IOpor)ret).linea = (int)this.linea;
            ret.icodopor = this.icodopor;
            ((IOpor)ret).icodusu = this.icodusu;
            ((IOpor)ret).oportunidad = this.descripcion;
            ((IOpor)ret).notas = this.notas;
            ((IOpor)ret).referencia = this.referencia;
            if ((this.facturar != null) && ((bool)this.facturar))
                ret.facturar = 1;
            else
                ret.facturar = 0;

            // bhonoarticulo 1 forces SERVICIO; otherwise the type is worked out from tipoFinal,
            // not from stipo.
            if ((this.bhonoarticulo != null) && ((int)this.bhonoarticulo == 1))
                Modelo.Factorias.Servicios.ServicioOportunidades.setTipoCuenta(Modelo.Servicios.ServicioFacturacion.TipoCuenta.SERVICIO, ret);
            else
                Modelo.Factorias.Servicios.ServicioOportunidades.setTipoCuenta(Modelo.Factorias.Servicios.ServicioOportunidades.getTipoCuenta(this.tipoFinal), ret);

            ret.icodopor = this.icodopor;
            ret.idartstock = this.idarticulo;
            ret.indicehono = this.indicehono;
            ret.ordenhono = this.ordenhono;
            ret.descriphono = this.descriphono;
            ((IOpor)ret).unidades = this.unidades;
            ((IOpor)ret).precio = this.preciounitario;
            ((IOpor)ret).prevision = (double)this.precio;
            ret.dctolinea = this.descuento;
            ((IOpor)ret).importecierre = this.importeventa;
            // The discount amount is rewritten only when descuento is positive: prevision 100 and
            // importecierre 90 give totaldctoeuro 10. With no discount a reused row keeps whatever
            // value it had.
            if (this.descuento > 0)
                ret.totaldctoeuro = (((IOpor)ret).prevision ?? 0) - (double)(((IOpor)ret).importecierre ?? 0);
            ret.bselloteauto = this.bselloteauto;
            ret.lote = this.lote;
            ret.bmovstock = this.bmovstock;
            ret.idalmacen = this.idalmacen;
            ret.capituloconcepto = this.capituloconcepto;
            ret.subcapitulo = this.subcapitulo;
            return ret;
        }
        #endregion oporcuentas

        #region opporPredefCuentas

        /// <summary>
        /// Copies a predefined opportunity line; precioTotal and importeventa both get its total,
        /// with null counting as 0, and no key beyond icodopor is set.
        /// </summary>
        public static Concepto FromOporPredefcuentas(oporPredefCuentas oporcuentas)
        {
            Concepto ret = new Concepto();
            ret.oporpredefcuentasorigen = oporcuentas;
            ret.descripcion = oporcuentas.sdescripcion;
            ret.icodopor = oporcuentas.icodopor;
            ret.indicehono = oporcuentas.indicehono;
            ret.ordenhono = oporcuentas.ordenhono;
            ret.descriphono = oporcuentas.descriphono;
            ret.stipo = oporcuentas.tipocuenta;
            ret.unidades = Convert.ToDecimal(oporcuentas.unidades ?? 1);
            ret.preciounitario = Convert.ToDecimal(oporcuentas.fpreciounitario ?? 0);
            ret.precio = Convert.ToDecimal(oporcuentas.previsto);
            ret.precioTotal = ret.importeventa = Convert.ToDecimal(oporcuentas.total ?? 0);
            ret.descuento = Convert.ToDecimal(oporcuentas.dcto ?? 0);
            ret.capituloconcepto = oporcuentas.capituloconcepto;
            ret.subcapitulo = oporcuentas.subcapitulo;
            return ret;
        }


        public oporPredefCuentas ToOporPredefcuentas()
        {
            oporPredefCuentas ret;

            // Reuses the remembered template when present; total is written from importeventa, so
            // a change made only to precioTotal is not stored.
            if (this.oporpredefcuentasorigen != null)
                ret = this.oporpredefcuentasorigen;
            else
                ret = new oporPredefCuentas();

            ret.sdescripcion = this.descripcion;
            ret.icodopor = this.icodopor;
            ret.indicehono = this.indicehono;
            ret.ordenhono = this.ordenhono;
            ret.descriphono = this.descriphono;
            ret.tipocuenta = this.stipo;
            ret.unidades = this.unidades;
            ret.fpreciounitario = this.preciounitario;
            ret.previsto = this.precio;
            ret.total = this.importeventa;
            ret.dcto = this.descuento;
            ret.capituloconcepto = this.capituloconcepto;
            ret.subcapitulo = this.subcapitulo;
            return ret;
        }
        #endregion opporPredefCuentas

        #region ICuenta
        /// <summary>
        /// Builds a concept from any account row, with estado NUEVO unless told otherwise. With
        /// cachearCuenta false neither the origin nor the cuencli or cuenexpe keys (icodcli,
        /// inumexp, iyear and related fields) are copied, so ToICuenta later builds a new row
        /// instead of returning a stored one.
        /// </summary>
        public static Concepto FromICuenta(ICuenta cuenta, estadoConcepto estado = Concepto.estadoConcepto.NUEVO, bool cachearCuenta = true)
        {
            Concepto ret = new Concepto();

            bool compraTipoGasto = ((cuenta.stipo == "PROVISION") || ((cuenta.stipo == "HONORARIO") && ((cuenta.honogasto ?? 0) == 1)) || ((cuenta.stipo == "PREVIAS") && ((cuenta.fentradaseuro ?? 0) > 0)));

            ret.fecha = cuenta.dfecha;
            ret.linea = cuenta.linea;
            ret.descripcion = cuenta.sdescripcion;
            ret.icodusu = cuenta.subusu;
            ret.notas = cuenta.notas;
            // Only a stored 1 counts as true.
            ret.facturar = ((cuenta.facturar ?? 0) == 1);
            ret.idarticulo = cuenta.idartstock;
            ret.bselloteauto = cuenta.bselloteauto;
            ret.lote = cuenta.lote;
            ret.idalmacen = cuenta.idalmacen;
            ret.tipounidad = cuenta.tipounidad;
            ret.bhonoarticulo = cuenta.bhonoarticulo;
            ret.stipo = cuenta.stipo;
            ret.tipoFinal = cuenta.tipoFinal;
            ret.honogasto = cuenta.honogasto;

            ret.CtaServArt = cuenta.CtaServArt;
            ret.ctaProvSupl = cuenta.CtaProvSupl;
            ret.ctaContraP = cuenta.contpar1;
            ret.ctaContraP2 = cuenta.contpar2;

            ret.campo1 = cuenta.campo1;
            ret.campo2 = cuenta.campo2;
            ret.campo3 = cuenta.campo3;
            ret.campo4 = cuenta.campo4;
            ret.campo5 = cuenta.campofecha1;
            ret.campo6 = cuenta.campofecha2;

            ret.unidades = Convert.ToDecimal(cuenta.unidades ?? 1);
            ret.preciounitario = Convert.ToDecimal(cuenta.fpreciounitario ?? 0);
            ret.descuento = Convert.ToDecimal(cuenta.dctolinea ?? 0);
            ret.dcto = cuenta.dcto;
            // The exit amount goes to precio and the entry amount to importeEntrada, each 0 when
            // null, so ImporteCalculado later picks the entry whenever it is non-zero.
            ret.precio = (decimal)(cuenta.fsalidaseuro ?? 0);
            ret.importeEntrada = (decimal)(cuenta.fentradaseuro ?? 0);
            ret.precioTotal = cuenta.TotalEuro;
            // The base takes fsalidaseuro whenever it is not null, even at 0: fsalidaseuro 0 with
            // fentradaseuro 40 gives 0, while fsalidaseuro null with fentradaseuro 40 gives 40.
            ret.baseImponible = Convert.ToDouble(cuenta.fsalidaseuro ?? cuenta.fentradaseuro ?? 0);

            ret.ctaiva = cuenta.ctaiva;
            ret.iva = cuenta.iva;
            ret.poriva = cuenta.poriva;
            ret.porrecargo = cuenta.porrecargo;
            ret.totalIva = cuenta.TotalIvaEuro;

            ret.ctairpf = cuenta.ctairpf;
            ret.irpf = cuenta.irpf;
            ret.totalIrpf = cuenta.TotalIrpfEuro;

            ret.estado = estado;

            ret.subtipo = cuenta.isubtipo;
            ret.asiento = cuenta.asiento;
            ret.diario = cuenta.diario;
            ret.yearconta = cuenta.yearconta;

            // Only when caching: a cuencli is remembered as cuencliorigen and supplies the
            // client-side keys; a cuenexpe is remembered and supplies inumexp and iyear. Any other
            // ICuenta type supplies neither.
            if (cachearCuenta)
            {
                if (cuenta is cuencli)
                {
                    ret.cuencliorigen = (cuencli)cuenta;

                    ret.icodcli = ((cuencli)cuenta).icodcli;
                    ret.inumexprelacionado = ((cuencli)cuenta).inumexprelacionado;
                    ret.iyearrelacionado = ((cuencli)cuenta).iyearrelacionado;
                    ret.referencia = ((cuencli)cuenta).referencia;
                    ret.idSegCliDer = ((cuencli)cuenta).idSegCliDer;
                    ret.area = ((cuencli)cuenta).area;
                    ret.capituloconcepto = ((cuencli)cuenta).capituloconcepto;
                    ret.subcapitulo = ((cuencli)cuenta).subcapitulo;
                }
                else if (cuenta is cuenexpe)
                {
                    ret.cuenexpeorigen = (cuenexpe)cuenta;

                    ret.inumexp = ((cuenexpe)cuenta).inumexp;
                    ret.iyear = ((cuenexpe)cuenta).iyear;
                }
            }

            ret.icodcliFR = cuenta.icodcliFR;
            ret.icodprovFR = cuenta.icodprovFR;
            ret.ctagastoFR = cuenta.ctagastoFR;
            ret.ctaivasopFR = cuenta.ctaivasopFR;
            ret.ctairpfFR = cuenta.ctairpfFR;
            ret.generarFRProv = cuenta.generarFRProv;
            ret.documentoFR = cuenta.documentoFR;
            ret.idFactRec = cuenta.idFactRec;
            ret.enviarDiarioFRProv = cuenta.enviarDiarioFRProv;
            ret.generarAsientoSupProv = cuenta.generarAsientoSupProv;
            ret.formaPagoProv = cuenta.formaPagoProv;
            ret.ctaCajaProv = cuenta.ctaCajaProv;
            ret.tipoPrevPain = cuenta.tipoPrevPain;
            ret.fechaPrevPain = cuenta.fechaPrevPain;
            ret.lineaPrevPain = cuenta.lineaPrevPain;
            ret.numero = cuenta.numero;


            // The follow-up date and line are copied only as a pair.
            if ((cuenta.FechaSeg != null) && (cuenta.LineaSeg != null))
            {
                ret.fechaSeg = cuenta.FechaSeg;
                ret.lineaSeg = cuenta.LineaSeg;
            }

            // The four activity keys come across only when the row is a cuencli and all four are
            // set.
            if (cuenta is cuencli && (((cuencli)cuenta).codigoActu != null && ((cuencli)cuenta).iyearActu != null && ((cuencli)cuenta).dfechaactActu != null && ((cuencli)cuenta).lineaActu != null))
            {
                ret.codigoActu = ((cuencli)cuenta).codigoActu;
                ret.iyearActu = ((cuencli)cuenta).iyearActu;
                ret.dfechaactActu = ((cuencli)cuenta).dfechaactActu;
                ret.lineaActu = ((cuencli)cuenta).lineaActu;
            }

            ret.nombrePac = cuenta.nombrePac;

            // Supplier, proforma link, opportunity link and task id exist only on cuencli; the
            // proforma trio is copied only when number and year are both present.
            if (cuenta is cuencli)
            {
                ret.proveedor = ((cuencli)cuenta).proveedor;
                if (cuenta.inumproformarel != null && cuenta.yearproformarel != null)
                {
                    ret.inumproformarel = cuenta.inumproformarel;
                    ret.yearproformarel = cuenta.yearproformarel;
                    ret.tipoproftexto = cuenta.tipoproftexto;
                }

                ret.dfechaoporcuen = ((cuencli)cuenta).dfechaoporcuen;
                ret.icodclioporcuen = ((cuencli)cuenta).icodclioporcuen;
                ret.lineaoporcuen = ((cuencli)cuenta).lineaoporcuen;

                ret.idTareaMem = ((cuencli)cuenta).idTareaMem;
            }

            return ret;
        }


        public ICuenta ToICuenta(config config, cueconta configuracion_contable, clientes cliente)
        {
            // Returns the cached cuencli itself, without any of the concept's edits, while estado
            // is PERSISTIDO; in every other case a new row is built, a cuenexpe when cliente is
            // null and a cuencli otherwise.
            if (this.cuencliorigen != null && this.estado == Concepto.estadoConcepto.PERSISTIDO)
                return this.cuencliorigen;

            // These types store the amount as an entry rather than an exit. VARIOS counts only
            // with importeEntrada above 0; a null importeEntrada compares false.
            bool difereEntradaSalida = (this.stipo == "PROVISION" || this.stipo == "COBRO" || (this.stipo == "VARIOS" && this.importeEntrada > 0));

            ICuenta retorno;

            // Without a client the row is a cuenexpe keyed by inumexp and iyear; both have to be
            // set, since casting a null int? to int throws InvalidOperationException.
            if (cliente == null)
            {
                retorno = new cuenexpe();
                ((cuenexpe)retorno).inumexp = (int)this.inumexp;
                ((cuenexpe)retorno).iyear = (int)this.iyear;
            }
            else
            {
                // For a client the key comes from the cliente argument, not from the concept's
                // icodcli.
                retorno = new cuencli();
                ((cuencli)retorno).icodcli = cliente.icodcli;
                ((cuencli)retorno).inumexprelacionado = this.inumexprelacionado;
                ((cuencli)retorno).iyearrelacionado = this.iyearrelacionado;
                ((cuencli)retorno).referencia = this.referencia;
                ((cuencli)retorno).area = this.area;
                ((cuencli)retorno).capituloconcepto = this.capituloconcepto;
                ((cuencli)retorno).subcapitulo = this.subcapitulo;
                // Follow-up and activity keys are taken from the cached cuencli, not from the
                // concept's own fechaSeg, lineaSeg or activity properties, so without a cached row
                // they stay unset.
                if (this.cuencliorigen != null)
                {
                    ((cuencli)retorno).segodontorigen = ((cuencli)this.cuencliorigen).segodontorigen;
                    retorno.FechaSeg = ((ICuenta)this.cuencliorigen).FechaSeg;
                    retorno.LineaSeg = ((ICuenta)this.cuencliorigen).LineaSeg;
                    ((cuencli)retorno).codigoActu = ((cuencli)this.cuencliorigen).codigoActu;
                    ((cuencli)retorno).iyearActu = ((cuencli)this.cuencliorigen).iyearActu;
                    ((cuencli)retorno).dfechaactActu = ((cuencli)this.cuencliorigen).dfechaactActu;
                    ((cuencli)retorno).lineaActu = ((cuencli)this.cuencliorigen).lineaActu;
                }
                ((cuencli)retorno).idSegCliDer = this.idSegCliDer;
                ((cuencli)retorno).dfechaoporcuen = this.dfechaoporcuen;
                ((cuencli)retorno).icodclioporcuen = this.icodclioporcuen;
                ((cuencli)retorno).lineaoporcuen = this.lineaoporcuen;
                ((cuencli)retorno).idTareaMem = this.idTareaMem;

            }

            retorno.campo1 = this.campo1;
            retorno.campo2 = this.campo2;
            retorno.campo3 = this.campo3;
            retorno.campo4 = this.campo4;
            retorno.campofecha1 = this.campo5;
            retorno.campofecha2 = this.campo6;
            // A missing date becomes today, a missing line -1 and a missing user the current
            // sub-user from AppContext.
            retorno.dfecha = (this.fecha.HasValue ? this.fecha.Value : DateTime.Today);
            retorno.linea = (this.linea.HasValue ? this.linea.Value : -1);
            retorno.sdescripcion = this.descripcion;
            retorno.subusu = (this.icodusu.HasValue ? this.icodusu.GetValueOrDefault() : AppContext.AppContext.CodSubUsuario);
            retorno.notas = this.notas;
            retorno.facturar = ((this.facturar ?? false) ? (short)1 : (short)0);
            retorno.idartstock = this.idarticulo;
            retorno.unidades = (double?)this.unidades;
            retorno.fpreciounitario = this.preciounitario;
            retorno.dctolinea = this.descuento;
            // CtaProvSupl is carried only for PROVISION and GASTO lines; other types leave it
            // unset here.
            if (this.stipo == "PROVISION" || this.stipo == "GASTO")
                retorno.CtaProvSupl = this.ctaProvSupl;

            // The stored amount is preciounitario × unidades before any discount, not precio: 12.5
            // × 4 writes 50 into fentradaseuro for a PROVISION and into fsalidaseuro for a
            // SERVICIO, with the other side 0.
            if (difereEntradaSalida)
            {
                retorno.fentradaseuro = this.preciounitario * this.unidades;
                retorno.fsalidaseuro = 0;
            }
            else
            {
                retorno.fentradaseuro = 0;
                retorno.fsalidaseuro = this.preciounitario * this.unidades;
            }
            retorno.bselloteauto = bselloteauto;
            retorno.lote = this.lote;
            retorno.idalmacen = this.idalmacen;
            retorno.tipounidad = tipounidad;
            retorno.ctaiva = this.ctaiva;
            retorno.iva = this.iva;
            retorno.poriva = this.poriva;
            retorno.porrecargo = this.porrecargo;
            retorno.ctairpf = this.ctairpf;
            retorno.irpf = this.irpf;
            retorno.CtaServArt = this.CtaServArt;
            retorno.dcto = this.dcto ?? 0;

            retorno.bhonoarticulo = this.bhonoarticulo;
            retorno.stipo = this.stipo;
            retorno.honogasto = this.honogasto;
            retorno.isubtipo = this.subtipo;
            retorno.contpar1 = this.ctaContraP;
            retorno.contpar2 = this.ctaContraP2;
            retorno.asiento = this.asiento;
            retorno.diario = this.diario;
            retorno.yearconta = this.yearconta;

            //Operacines en factura Recibida asociada a la facturacion
            retorno.icodcliFR = this.icodcliFR;
            retorno.icodprovFR = this.icodprovFR;
            retorno.ctagastoFR = this.ctagastoFR;
            retorno.ctaivasopFR = this.ctaivasopFR;
            retorno.ctairpfFR = this.ctairpfFR;
            retorno.generarFRProv = this.generarFRProv;
            retorno.documentoFR = this.documentoFR;
            retorno.idFactRec = this.idFactRec;
            retorno.enviarDiarioFRProv = this.enviarDiarioFRProv;
            retorno.generarAsientoSupProv = this.generarAsientoSupProv;
            retorno.ctaCajaProv = this.ctaCajaProv;
            retorno.formaPagoProv = this.formaPagoProv;

            retorno.tipoPrevPain = this.tipoPrevPain;
            retorno.fechaPrevPain = this.fechaPrevPain;
            retorno.lineaPrevPain = this.lineaPrevPain;

            retorno.numero = this.numero;

            // The finished row goes to ICuenta.rellenarValoresDefecto with both configurations; a
            // client row also passes the client's ctabancocaja and ctaventas and the row's
            // CtaProvSupl, while a cuenexpe row passes null for those three.
            if (cliente == null)
                ICuenta.rellenarValoresDefecto(retorno, config, configuracion_contable, null, null, null);
            else
                ICuenta.rellenarValoresDefecto(retorno, config, configuracion_contable, cliente.ctabancocaja, retorno.CtaProvSupl, cliente.ctaventas);

            return retorno;
        }
        #endregion ICuenta

        #region linecontagastos

        /// <summary>
        /// Crea un concepto a partir de los datos de una linea de conta gastos
        /// </summary>
        /// <param name="linea">La linea que se copiará para inicializar Concepto</param>
        /// <returns>Un nuevo Concepto con datos de la linea </returns>
        public static Concepto FromLinecontagastos(linecontagastos linea)
        {

            // estado is not set here, so the new concept is PERSISTIDO and ToLinecontagastos
            // returns this same row until the caller changes estado.
            Concepto retorno = new Concepto();
            retorno.linecontagastosorigen = linea;

            retorno.idFactura = linea.id;
            retorno.numero = linea.numero;
            retorno.fecha = linea.fecha;
            retorno.numFactura = linea.numfactura;
            retorno.icodusu = linea.codsubusu;
            retorno.iyear = linea.ejercicio;
            retorno.tipoFact = linea.tipofact;
            retorno.dcto = linea.dcto;

            retorno.descripcion = linea.concepto;
            retorno.CtaServArt = linea.ctagasto;
            retorno.ctaiva = linea.ctaiva;
            retorno.ctairpf = linea.ctairpf;
            retorno.descuento = linea.dctolinea ?? 0m;
            // The row's poriva goes into iva, the rate recalcularTotales uses; the poriva property
            // is left unset.
            retorno.iva = (decimal?)linea.poriva;
            retorno.porrecargo = (decimal?)linea.porrecargo;
            retorno.irpf = (decimal?)linea.porirpf;
            retorno.totalIva = (decimal?)linea.totalivaeuro;
            retorno.totalIrpf = (decimal?)linea.totalirpfeuro;
            retorno.precioTotal = (decimal)(linea.totallineaeuro ?? 0);
            // A null quantity becomes 0 here, unlike the other factories, which default it to 1.
            retorno.unidades = (decimal)(linea.unidades ?? 0);
            retorno.preciounitario = (decimal)(linea.preciounitario ?? 0);
            retorno.baseImponible = linea.baseimponible;
            retorno.totalDcto = linea.totaldctoeuro;
            retorno.generamovstock = linea.generamovstock;
            // Only a stored 1 counts as true.
            retorno.facturar = ((linea.facturar ?? 0) == 1);
            retorno.stipo = linea.tipo;
            retorno.iprorrata = linea.iprorrata;
            return retorno;
        }

        /// <summary>
        /// Crea un objeto linecontagastos a partir de los datos de la instancia de concepto actual
        /// </summary>
        /// <returns>Un linecontagastos que contiene los datos de la instancia de Concepto actual</returns>
        public linecontagastos ToLinecontagastos()
        {
            // Returns the cached row untouched while PERSISTIDO; otherwise builds a new row from
            // the concept.
            if (this.linecontagastosorigen != null && this.estado == Concepto.estadoConcepto.PERSISTIDO)
                return this.linecontagastosorigen;
            else
            {
                linecontagastos retorno = new linecontagastos()
                {
                    fecha = this.fecha ?? DateTime.Today,
                    concepto = this.descripcion,
                    ctagasto = this.CtaServArt,
                    ctaiva = this.ctaiva,
                    ctairpf = this.ctairpf,
                    poriva = Convert.ToDouble(this.poriva),
                    porrecargo = Convert.ToDouble(this.porrecargo),
                    totalivaeuro = Convert.ToDouble(this.totalIva),
                    totalirpfeuro = Convert.ToDouble(this.totalIrpf),
                    totallineaeuro = (double?)this.precioTotal,
                    codsubusu = this.icodusu,
                    unidades = (double?)this.unidades,
                    preciounitario = (double?)this.preciounitario,
                    baseimponible = this.baseImponible,
                    tipo = this.stipo,
                    generamovstock = this.generamovstock,
                    idarticulo = this.idarticulo,
                    tipofact = this.tipoFact,
                    idalmacen = this.idalmacen,
                    lote = this.lote,
                    numero = this.numero,
                    dctolinea = this.descuento,
                    totaldctoeuro = this.totalDcto,
                    facturar = (this.facturar ?? false) ? (short)1 : (short)0,
                    notas = this.notas,
                    iprorrata = this.iprorrata
                };

                // The identity columns and dcto come from the cached row, so an edited line keeps
                // its id, idlinea, numfactura and serie; the concept's own dcto is not written.
                if (this.linecontagastosorigen != null)
                {
                    retorno.id = this.linecontagastosorigen.id;
                    retorno.idlinea = this.linecontagastosorigen.idlinea;
                    retorno.numfactura = this.linecontagastosorigen.numfactura;
                    retorno.serie = this.linecontagastosorigen.serie;
                    retorno.dcto = this.linecontagastosorigen.dcto;
                }

                return retorno;
            }
        }

        #endregion linecontagastos

        #region lineprevcobros

        /// <summary>
        /// Crea un concepto a partir de los datos de una linea de la previsión de cobros
        /// </summary>
        /// <param name="linea">La linea que se copiará para inicializar Concepto</param>
        /// <returns>Un nuevo Concepto con datos de la linea </returns>
        public static Concepto FromLineprevcobros(lineprevcobros linea)
        {
            // Divisor that turns the percentage in poriva into a fraction.
            int PORCENTAJE = 100;
            Concepto retorno = new Concepto();

            retorno.lineprevcobrosorigen = linea;

            retorno.fecha = linea.fecha;
            retorno.descripcion = linea.concepto;
            retorno.icodusu = linea.codsubusu;
            retorno.notas = linea.notas;
            retorno.idarticulo = linea.idarticulo;
            retorno.bselloteauto = linea.bselloteauto;
            retorno.lote = linea.lote;
            retorno.idalmacen = linea.idalmacen;
            retorno.tipounidad = linea.tipounidad;
            retorno.bhonoarticulo = linea.bhonoarticulo;
            retorno.stipo = linea.tipo;
            retorno.CtaServArt = linea.ctaingreso;
            retorno.ctaingreso = linea.ctaingreso;

            // A null or 0 quantity becomes 1.
            retorno.unidades = Convert.ToDecimal(linea.unidades ?? 1);
            if (retorno.unidades == 0)
                retorno.unidades = 1;
            retorno.preciounitario = linea.fpreciounitario ?? 0;
            retorno.descuento = linea.pordctolinea ?? 0;
            // total fills precioTotal, importeventa and precio alike.
            retorno.precioTotal = linea.total ?? 0;
            retorno.importeventa = linea.total ?? 0;
            retorno.precio = linea.total ?? 0;

            retorno.baseImponible = Convert.ToDouble(retorno.unidades * retorno.preciounitario);
            retorno.ctaiva = linea.ctaiva;
            retorno.iva = linea.poriva;
            retorno.poriva = linea.poriva;
            retorno.porrecargo = linea.porrecargo;
            retorno.totalIva = Convert.ToDecimal(retorno.baseImponible * Convert.ToDouble((linea.poriva / PORCENTAJE)));
            retorno.ctairpf = linea.ctairpf;
            retorno.irpf = linea.porirpf ?? 0;
            retorno.totalIrpf = linea.irpf;
            retorno.icodclirelacionado = Convert.ToInt32(linea.icodclirelacionado);
            retorno.inumexprelacionado = linea.inumexpalum;
            retorno.iyearrelacionado = linea.iyearexpalum;
            retorno.lineaexpalum = linea.ilineaexpalum ?? 0;
            // Replaces the computed base with the row's stored baseimp.
            retorno.baseImponible = (double?)linea.baseimp;
            retorno.totalDcto = linea.fimportedcto;
            retorno.bmovstock = linea.bmovstock;
            retorno.idSegCliDer = linea.idSegCliDer;
            retorno.idsegodont = linea.idsegodont;

            if (linea.fechaSeg != null && linea.lineaSeg != null)
            {
                retorno.fechaSeg = linea.fechaSeg;
                retorno.lineaSeg = linea.lineaSeg;

            }

            return retorno;
        }
        /// <summary>
        /// Crea un objeto lineprevcobros a partir de los datos de la instancia de concepto actual
        /// </summary>
        /// <returns>Un lineprevcobros que contiene los datos de la instancia de Concepto actual</returns>
        public lineprevcobros ToLineprevcobros()
        {
            // Returns the cached row while PERSISTIDO; otherwise builds a new one and copies only
            // id, linealinefact, inumfactura and serie from the cache.
            if (this.lineprevcobrosorigen != null && this.estado == Concepto.estadoConcepto.PERSISTIDO)
                return this.lineprevcobrosorigen;
            else
            {
                lineprevcobros retorno = new lineprevcobros();
                if (this.lineprevcobrosorigen != null)
                {
                    retorno.id = this.lineprevcobrosorigen.id;
                    retorno.linealinefact = this.lineprevcobrosorigen.linealinefact;
                    retorno.inumfactura = this.lineprevcobrosorigen.inumfactura;
                    retorno.serie = this.lineprevcobrosorigen.serie;
                }
                retorno.notas = this.notas;
                // The related-record fields are written only for a positive icodclirelacionado; a
                // 0 leaves them unset.
                if ((this.icodclirelacionado != null) && (this.icodclirelacionado > 0))
                {
                    retorno.inumexpalum = this.inumexprelacionado;
                    retorno.iyearexpalum = this.iyearrelacionado;
                    retorno.icodclirelacionado = this.icodclirelacionado;
                    retorno.ilineaexpalum = this.lineaexpalum;
                }
                // inumexp and iyear fall back to the related values when the concept has none.
                retorno.inumexp = ((this.inumexp != null) ? this.inumexp : this.inumexprelacionado);
                retorno.iyear = ((this.iyear != null) ? this.iyear : this.iyearrelacionado);
                retorno.fecha = this.fecha ?? DateTime.Today;
                retorno.concepto = this.descripcion;
                retorno.ctaiva = this.ctaiva;
                retorno.ctairpf = this.ctairpf;
                retorno.total = Convert.ToDecimal(this.precioTotal);
                retorno.fimportedcto = this.totalDcto;
                retorno.codsubusu = this.icodusu;
                retorno.subusufact = this.icodusu;
                retorno.unidades = Convert.ToDouble(this.unidades);
                // baseimp is rebuilt as preciounitario × unidades, without the line discount.
                retorno.baseimp = Convert.ToDecimal(this.preciounitario * this.unidades);
                retorno.fpreciounitario = this.preciounitario;
                // The row's iva column receives the tax amount and its poriva the concept's iva
                // rate, which asignarIva with a tipoiva sets to rate plus surcharge.
                retorno.iva = this.totalIva;
                retorno.poriva = this.iva ?? 0;
                retorno.porrecargo = this.porrecargo;
                retorno.tipo = this.stipo;
                retorno.irpf = this.totalIrpf;
                retorno.porirpf = this.irpf ?? 0;
                retorno.bhonoarticulo = this.bhonoarticulo;
                retorno.tipounidad = this.tipounidad;
                retorno.bmovstock = this.bmovstock;
                retorno.idarticulo = this.idarticulo;
                retorno.idalmacen = this.idalmacen;
                retorno.lote = this.lote;
                retorno.pordctolinea = this.descuento;
                retorno.factura = ((this.facturar ?? false) ? (short)1 : (short)0);
                retorno.notas = this.notas;
                retorno.ctaingreso = this.ctaingreso;

                retorno.idSegCliDer = this.idSegCliDer;
                retorno.idsegodont = this.idsegodont;

                if (this.fechaSeg != null && this.lineaSeg != null)
                {
                    retorno.fechaSeg = this.fechaSeg;
                    retorno.lineaSeg = this.lineaSeg;

                }

                // When activity keys are present they overwrite the follow-up date and line just
                // written, and also fill inumexpSeg and iyearSeg.
                if (this.dfechaactActu != null && this.lineaActu != null)
                {
                    retorno.fechaSeg = this.dfechaactActu;
                    retorno.lineaSeg = this.lineaActu;
                    retorno.inumexpSeg = this.codigoActu;
                    retorno.iyearSeg = this.iyearActu;
                }

                return retorno;
            }
        }
        #endregion

        /// <summary>
        /// Looks up rates for an IVA account through ServicioFacturacion.obtenerTipoIva, using the
        /// year that obtenerUltimoEjercicioDisponible returns for the current calendar year.
        /// </summary>
        public void asignarIva(string instancia, int numEmpresa, string pcontable_iva = "")
        {
            // With neither ctaiva nor the argument given, all three rates are set to 0 and no
            // lookup happens.
            if (!String.IsNullOrEmpty(this.ctaiva) || !String.IsNullOrEmpty(pcontable_iva))
            {
                int ejercicio = Modelo.Factorias.Servicios.ServicioComun.obtenerUltimoEjercicioDisponible(instancia, numEmpresa, DateTime.Now.Year);
                // The condition reduces to the argument being non-empty, since an empty ctaiva
                // here implies the argument is not: ctaiva set with an empty argument keeps
                // ctaiva, and any non-empty argument replaces it.
                if (String.IsNullOrEmpty(this.ctaiva) || (!String.IsNullOrEmpty(this.ctaiva) && (!String.IsNullOrEmpty(pcontable_iva))))
                    this.ctaiva = pcontable_iva;
                System.Data.DataRow retorno = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerTipoIva(instancia, numEmpresa, ejercicio, this.ctaiva);
                if (retorno != null)
                {
                    // iva takes the row's totiva and poriva its iva column; porrecargo is changed
                    // only when the recargo flag is true, otherwise it keeps its previous value.
                    this.iva = Convert.ToDecimal(Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableDouble(retorno["totiva"]) ?? 0);
                    this.poriva = Convert.ToDecimal(Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableDouble(retorno["iva"]) ?? 0);

                    bool aplicarRecargo = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableBool(retorno["recargo"]) ?? false;
                    if (aplicarRecargo)
                    {
                        this.porrecargo = Convert.ToDecimal(Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableDouble(retorno["recequ"]) ?? 0);
                    }
                }
                else
                {
                    // No matching row clears all three rates.
                    this.iva = 0;
                    this.poriva = 0;
                    this.porrecargo = 0;
                }
            }
            else
            {
                this.iva = 0;
                this.poriva = 0;
                this.porrecargo = 0;
            }
        }
        /// <summary>
        /// Takes the rates straight from a tipoiva: iva 21 with recequ 5.2 gives poriva 21,
        /// porrecargo 5.2 and iva 26.2; with aplicarRecargo false, porrecargo is 0 and iva 21. A
        /// null tipoiva clears all three.
        /// </summary>
        public void asignarIva(string instancia, int numEmpresa, tipoiva tipoIva, bool aplicarRecargo = true)
        {
            if (tipoIva == null)
            {
                this.iva = 0;
                this.poriva = 0;
                this.porrecargo = 0;
            }
            else
            {
                this.poriva = Convert.ToDecimal(tipoIva.iva);
                this.porrecargo = aplicarRecargo ? Convert.ToDecimal(tipoIva.recequ) : 0;
                this.iva = this.poriva + this.porrecargo;
            }
        }

        /// <summary>
        /// Same pattern as the account-based asignarIva: a non-empty argument replaces ctairpf, the
        /// rate comes from the irpf column of the looked-up row, and no account or no row gives 0.
        /// </summary>
        public void asignarIrpf(string instancia, int numEmpresa, string pcontrable_irpf = "")
        {
            if (!String.IsNullOrEmpty(this.ctairpf) || !String.IsNullOrEmpty(pcontrable_irpf))
            {
                int ejercicio = Modelo.Factorias.Servicios.ServicioComun.obtenerUltimoEjercicioDisponible(instancia, numEmpresa, DateTime.Now.Year);
                if (String.IsNullOrEmpty(this.ctairpf) || (!String.IsNullOrEmpty(this.ctairpf) && (!String.IsNullOrEmpty(pcontrable_irpf))))
                    this.ctairpf = pcontrable_irpf;
                System.Data.DataRow retorno = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerTipoIrpf(instancia, numEmpresa, ejercicio, this.ctairpf);
                if (retorno != null)
                    this.irpf = Convert.ToDecimal(Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableDouble(retorno["irpf"]) ?? 0);
                else
                    this.irpf = 0;
            }
            else
                this.irpf = 0;
        }
        /// <summary>
        /// A null tipoirpf or a null rate in it gives 0.
        /// </summary>
        public void asignarIrpf(string instancia, int numEmpresa, tipoirpf tipoIRPF)
        {
            if ((tipoIRPF != null) && (tipoIRPF.irpf != null))
                this.irpf = Convert.ToDecimal(tipoIRPF.irpf);
            else
                this.irpf = 0;
        }

        /// <summary>
        /// Recalcula los totales de las lineas en base a los campos ilíquidos
        /// </summary>
        public void recalcularTotales(config config, cueconta configuracion_contable, clientes cliente, Concepto concepto = null, bool bportotal = false)
        {
            // Before any total changes, a persisted line keeps a snapshot in old_cuencli built
            // through ToICuenta.
            if (this.estado == Concepto.estadoConcepto.PERSISTIDO)
                old_cuencli = (cuencli)ToICuenta(config, configuracion_contable, cliente);

            // An optional second concept supplies the iva and irpf rates, nulls included.
            if (concepto != null)
            {
                this.iva = concepto.iva;
                this.irpf = concepto.irpf;
            }

            // Works backwards from the total when asked, the total is non-zero and the line is not
            // an opportunity; precioTotal is then left as given and only the two tax amounts are
            // set, rounded to 2 decimals.
            if (bportotal && this.precioTotal != 0 && !this.esOportunidad)
            {
                // The base comes from ServicioCobros.ObtenerBaseImpPorTotales with the total, both
                // rates, 0 and the line discount; dcto is not passed.
                decimal baseImp = Modelo.Factorias.Servicios.ServicioCobros.ObtenerBaseImpPorTotales(this.precioTotal, this.iva ?? 0, this.irpf ?? 0, 0, this.descuento);
                this.totalIva = Math.Round(baseImp * ((this.iva ?? 0) / 100), 2);
                this.totalIrpf = Math.Round(baseImp * ((this.irpf ?? 0) / 100), 2);
            }
            else
            {
                // Forward calculation, unrounded: 100 × 2 = 200, descuento 10 gives 180, dcto 5
                // gives 171; iva 21 and irpf 15 give totalIva 35.91 and totalIrpf 25.65, and
                // precioTotal 171 + 35.91 − 25.65 = 181.26. Null rates and a null dcto count as 0.
                decimal subtotal = (this.preciounitario * this.unidades);
                decimal conDctoLinea = subtotal * (1 - (this.descuento / 100));
                this.totalIva = (conDctoLinea * (1 - ((this.dcto ?? 0) / 100))) * (this.iva ?? 0) / 100;
                this.totalIrpf = (conDctoLinea * (1 - ((this.dcto ?? 0) / 100))) * (this.irpf ?? 0) / 100;
                this.precioTotal = ((subtotal * (1 - (this.descuento / 100))) * (1 - ((this.dcto ?? 0) / 100))) + (this.totalIva ?? 0) - (this.totalIrpf ?? 0);
            }
        }

        /// <summary>
        /// Shallow copy: the origin references, cuencliorigen and old_cuencli are shared with the
        /// original, so To* on the clone can write into the same stored objects.
        /// </summary>
        public Concepto Clone()
        {
            return (Concepto)this.MemberwiseClone();
        }

        /// <summary>
        /// PERSISTIDO is 0 and so the value every new Concepto starts with; the To* methods for
        /// ICuenta, linecontagastos and lineprevcobros treat it as a signal to return the cached
        /// row unchanged when one exists.
        /// </summary>
        public enum estadoConcepto
        {
            PERSISTIDO = 0
            , NUEVO = 1
            , MODIFICADO = 2
        }
    }
}
