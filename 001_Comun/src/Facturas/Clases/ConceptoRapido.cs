/*
 * Holds one editable invoice concept, such as an article, a fee or an expense, and converts it
 * between entity forms. The static From* factories build it from a cuencli record or from
 * DataRows, and they copy the values the user can't edit into private origin fields. The caller
 * then edits the public properties and calls ToCuencli, ToOporcuentas or ToSegclider to build the
 * target entity from both sets of values. An instance made with the bare constructor has no origin
 * data, so its account codes, reference and ids are null or zero.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Modelo.Entidades;
using Comun.Facturas.Paneles;
using Modelo.Conversores;

namespace Comun.Facturas.Clases
{
    [Serializable()]
    public class ConceptoRapido
    {
        /// <summary>
        /// GastoPred is an alias with the same value as Gasto, so switches and comparisons treat
        /// the two as one case.
        /// </summary>
        public enum ETipo { Artículo, Honorario, Historial, Gasto, Provision, GastoPred = Gasto }

        public ETipo tipo { get; set; }
        public string descripcion { get; set; }
        public decimal unidades { get; set; }
        public decimal preciounitario { get; set; }
        /// <summary>
        /// Line amount. The DataRow factories set it equal to preciounitario because they fix
        /// unidades at 1.
        /// </summary>
        public decimal precio { get; set; }
        /// <summary>
        /// A percentage. ToOporcuentas divides it by 100 to get the closing amount.
        /// </summary>
        public decimal descuento { get; set; }

        /// <summary>
        /// Nullable because an article row may have no warehouse. It is copied to the targets only
        /// for articles.
        /// </summary>
        public System.Nullable<int> idalmacen;


        /// <summary>
        /// Valores capturados al crear la copia desde datarow y que no son propiedades editables
        /// </summary>
        private string ctaivaorigen;
        private string ctairpforigen;
        private string referenciaorigen;
        private string tipounidadorigen;
        private string ctaservartorigen;
        private int idarticuloorigen;
        /// <summary>
        /// Holds the fee row's indice, orden and descripcion, in that order. Only FromHonorario
        /// sets it, and the Honorario branches of ToOporcuentas and ToSegclider copy its three
        /// items.
        /// </summary>
        private Tuple<int, int, string> idhonorarioorigen;
        /// <summary>
        /// Set only by FromCuencli. When it is non-null, ToCuencli writes into this same instance
        /// instead of creating a new cuencli.
        /// </summary>
        private Modelo.Entidades.cuencli cuencliorigen;


        public string GetDescripcionTipo(Modelo.Entidades.config configuracion)
        {
            return GetDescripcionTipo(configuracion, tipo);
        }

        /// <summary>
        /// Artículo falls back to "ARTICULO" when the configured label is null or empty. Honorario
        /// and Gasto return their configured labels as they are, even when empty. Historial and
        /// Provision get "OTROS".
        /// </summary>
        public static string GetDescripcionTipo(Modelo.Entidades.config configuracion, ConceptoRapido.ETipo tipo)
        {
            switch (tipo)
            {
                case ETipo.Artículo:
                    return String.IsNullOrEmpty(configuracion.persoArt) ? "ARTICULO" : configuracion.persoArt;
                case ETipo.Honorario:
                    return configuracion.persohono;
                case ETipo.Gasto:
                    return configuracion.persofrgasto;
                default:
                    return "OTROS";
            }
        }

        /// <summary>
        /// The copy comes from ObjectClone.Clone on this instance.
        /// </summary>
        public ConceptoRapido CrearCopia()
        {
            var copia = ObjectClone.Clone(this);
            return copia;
        }

        public static ConceptoRapido FromCuencli(Modelo.Entidades.cuencli cuenta)
        {
            ConceptoRapido resultado = new ConceptoRapido();
            resultado.cuencliorigen = cuenta;

            // Only a bhonoarticulo of exactly 1 gives Artículo. Null, 0 or any other value gives
            // Honorario.
            resultado.tipo = cuenta.bhonoarticulo.HasValue && cuenta.bhonoarticulo.GetValueOrDefault() == 1 ? ETipo.Artículo : ETipo.Honorario;
            resultado.descripcion = cuenta.sdescripcion;
            // A record with no units counts as one unit. Missing prices below become 0.
            resultado.unidades = Convert.ToDecimal(cuenta.unidades.HasValue ? cuenta.unidades.GetValueOrDefault() : 1);
            resultado.preciounitario = cuenta.fpreciounitario.HasValue ? cuenta.fpreciounitario.GetValueOrDefault() : 0;
            resultado.precio = cuenta.fsalidaseuro.HasValue ? cuenta.fsalidaseuro.GetValueOrDefault() : 0;
            resultado.descuento = Convert.ToDecimal(cuenta.dctolinea);
            resultado.tipounidadorigen = cuenta.tipounidad;
            resultado.ctaservartorigen = cuenta.CtaServArt;
            resultado.ctaivaorigen = cuenta.ctaiva;
            resultado.ctairpforigen = cuenta.ctairpf;
            resultado.idarticuloorigen = Convert.ToInt32(cuenta.idartstock);
            resultado.idalmacen = cuenta.idalmacen;
            return resultado;
        }

        /// <summary>
        /// Only Artículo, Honorario and Gasto (including its alias GastoPred) pass the check. Any
        /// other type throws before anything is built.
        /// </summary>
        public Modelo.Entidades.cuencli ToCuencli(DataTable cachetiposiva, DataTable cachetiposirpf, Modelo.Entidades.config configuracion, Modelo.Entidades.cueconta configuracion_contable, Modelo.Entidades.clientes cliente, PropiedadesFactura factura)
        {
            if (tipo != ETipo.Artículo && tipo != ETipo.Honorario && tipo != ETipo.Gasto) throw new Exception("Tipo no soportado para convertir a cuencli");
            // A null client or invoice is replaced by an empty instance, so the reads of their
            // fields further down don't dereference null.
            if (cliente == null) cliente = new Modelo.Entidades.clientes();
            if (factura == null) factura = new PropiedadesFactura();


            cuencli objetivo; 

            // A concept that didn't come from an existing cuencli gets a new record dated today.
            // Its account type follows tipo: Honorario reaches the default branch and is set up as
            // a billable fee account.
            if(cuencliorigen == null)
            {
                objetivo = new Modelo.Entidades.cuencli();
                objetivo.dfecha = DateTime.Today;

                switch (tipo)
                {
                    case ETipo.Artículo:
                        Modelo.Factorias.Servicios.ServicioFacturacion.setTipoCuenta(Modelo.Servicios.ServicioFacturacion.TipoCuenta.cuenta_no_cobrable_articulo, objetivo);
                        break;
                    case ETipo.Gasto:
                        Modelo.Factorias.Servicios.ServicioFacturacion.setTipoCuenta(Modelo.Servicios.ServicioFacturacion.TipoCuenta.cuenta_suplido_honorarios, objetivo);
                        break;
                    case ETipo.Provision:
                        Modelo.Factorias.Servicios.ServicioFacturacion.setTipoCuenta(Modelo.Servicios.ServicioFacturacion.TipoCuenta.cuenta_provision, objetivo);
                        break;
                    default:
                        Modelo.Factorias.Servicios.ServicioFacturacion.setTipoCuenta(Modelo.Servicios.ServicioFacturacion.TipoCuenta.cuenta_cobrable_honorarios, objetivo);
                        break;
                }
            }
            else
            {
                // Returns the origin object itself, so the caller's existing cuencli is changed in
                // place.
                objetivo = cuencliorigen;
            }

            //IVA
            if (!Cadenas.strVacio(this.ctaivaorigen))
            {
                foreach(DataRow fila in cachetiposiva.Rows)
                {
                    if (pnlDatosAdicionalesFactura.getCtaiva(fila) == this.ctaivaorigen)
                    {
                        objetivo.ctaiva = this.ctaivaorigen;
                        objetivo.iva = pnlDatosAdicionalesFactura.getIva(fila);
                        objetivo.poriva = pnlDatosAdicionalesFactura.getPoriva(fila);
                        objetivo.porrecargo = pnlDatosAdicionalesFactura.getPorrecargo(fila);
                        break;
                    }
                }
            }
            else
            {
                // With no own VAT account, the line takes the invoice's VAT settings.
                objetivo.ctaiva = factura.ctaiva;
                objetivo.iva = factura.iva;
                objetivo.poriva = factura.poriva;
                objetivo.porrecargo = factura.porrecargo;
            }

            //IRPF
            if (!Cadenas.strVacio(this.ctairpforigen))
            {
                foreach (DataRow fila in cachetiposirpf.Rows)
                {
                    if (pnlDatosAdicionalesFactura.getCtairpf(fila) == this.ctairpforigen)
                    {
                        objetivo.ctairpf = this.ctairpforigen;
                        objetivo.irpf = pnlDatosAdicionalesFactura.getIrpf(fila);
                        break;
                    }
                }
            }
            else
            {
                objetivo.ctairpf = factura.ctairpf;
                objetivo.irpf = factura.irpf;
            }

            objetivo.sdescripcion = this.descripcion;
            if (this.tipo == ETipo.Provision) objetivo.fentradaseuro = this.precio;
            objetivo.unidades = Convert.ToDouble(this.unidades);
            objetivo.fpreciounitario = this.preciounitario;
            objetivo.fsalidaseuro = this.precio;
            objetivo.tipounidad = this.tipounidadorigen;
            objetivo.dctolinea = this.descuento;
            objetivo.CtaServArt = this.ctaservartorigen;
            objetivo.dcto = factura.dcto;
            objetivo.subusu = factura.subusu;

            // Stock data is written only for articles, and only when the configuration's bverStock
            // is exactly 1.
            if (this.tipo == ETipo.Artículo && configuracion.bverStock != null && configuracion.bverStock.GetValueOrDefault() == 1)
            {
                objetivo.bselloteauto = Convert.ToInt16(1);
                objetivo.idartstock = idarticuloorigen;
                objetivo.idalmacen = idalmacen;
            }

            // Runs after every field is set, passing the configuration and the client's bank,
            // supplier and sales accounts.
            Modelo.Entidades.ICuenta.rellenarValoresDefecto(objetivo, configuracion, configuracion_contable, cliente.ctabancocaja, cliente.CtaProvSupl, cliente.ctaventas);

            return objetivo;
        }

        /// <summary>
        /// Unlike ToCuencli, this accepts every type. Artículo gets the article account type and
        /// all other types get the billable fee type. Article stock fields are set here without
        /// checking bverStock.
        /// </summary>
        public Modelo.Entidades.oporcuentas ToOporcuentas(Modelo.Entidades.oporcli oportunidad, Modelo.Entidades.config configuracion)
        {
            oporcuentas objetivo = new Modelo.Entidades.oporcuentas();
            objetivo = new Modelo.Entidades.oporcuentas();
            objetivo.icodcli = oportunidad.icodcli;
            objetivo.icodopor = oportunidad.icodopor;
            objetivo.icodusu = oportunidad.icodusu;
            objetivo.dfecha = DateTime.Today;
            objetivo.referencia = this.referenciaorigen;

            if (this.tipo == ETipo.Artículo)
                Modelo.Factorias.Servicios.ServicioOportunidades.setTipoCuenta(Modelo.Servicios.ServicioFacturacion.TipoCuenta.cuenta_no_cobrable_articulo, objetivo);
            else
                Modelo.Factorias.Servicios.ServicioOportunidades.setTipoCuenta(Modelo.Servicios.ServicioFacturacion.TipoCuenta.cuenta_cobrable_honorarios, objetivo);

            objetivo.oportunidad = this.descripcion;
            objetivo.unidades = this.unidades;
            objetivo.precio = this.preciounitario;
            objetivo.prevision = Convert.ToDouble(this.precio);
            // Applies descuento as a percentage. For example, precio 200 and descuento 10 give an
            // importecierre of 200 × 0.9 = 180.
            objetivo.importecierre = this.precio * (1 - this.descuento / 100);
            objetivo.dctolinea = this.descuento;
            // The discount amount as prevision minus importecierre. With the figures above that is
            // 200 − 180 = 20.
            objetivo.totaldctoeuro = objetivo.prevision.GetValueOrDefault() - Convert.ToDouble(objetivo.importecierre.GetValueOrDefault());

            if (this.tipo == ETipo.Artículo)
            {
                objetivo.idartstock = idarticuloorigen;
                objetivo.bselloteauto = Convert.ToInt16(1);
                objetivo.idalmacen = idalmacen;
            }

            if (this.tipo == ETipo.Honorario && this.idhonorarioorigen != null)
            {
                objetivo.indicehono = idhonorarioorigen.Item1;
                objetivo.ordenhono = idhonorarioorigen.Item2;
                objetivo.descriphono = idhonorarioorigen.Item3;
            }

            return objetivo;
        }

        /// <summary>
        /// Copies the origin account codes without any cache lookup or invoice fallback. facturar
        /// starts as false.
        /// </summary>
        public Modelo.Entidades.segclider ToSegclider()
        {
            segclider objetivo = new Modelo.Entidades.segclider();
            objetivo.fecha = DateTime.Today;
            objetivo.referencia = referenciaorigen;
            objetivo.tipounidad = tipounidadorigen;
            objetivo.facturar = false;
            objetivo.ctaingreso = ctaservartorigen;
            objetivo.ctaiva = ctaivaorigen;
            objetivo.ctairpf = ctairpforigen;

            if (this.tipo == ETipo.Artículo)
            {
                objetivo.idarticulo = idarticuloorigen;
                objetivo.bselloteauto = Convert.ToInt16(1);
                objetivo.idalmacen = idalmacen;
                // Marks the line as an article with bhonoarticulo 1, the value FromCuencli reads
                // back as Artículo.
                objetivo.bhonoarticulo = 1;
            }

            if (this.tipo == ETipo.Honorario && this.idhonorarioorigen != null)
            {
                objetivo.indicehono = idhonorarioorigen.Item1;
                objetivo.ordenhono = idhonorarioorigen.Item2;
                objetivo.descriphono = idhonorarioorigen.Item3;
            }

            objetivo.unidades = this.unidades;
            objetivo.preciounidad = Convert.ToDouble(preciounitario);
            objetivo.dcto = Convert.ToDouble(descuento);
            // fimporte takes precio as it is, without applying descuento.
            objetivo.fimporte = Convert.ToDouble(precio);
            objetivo.descripcion = descripcion;

            return objetivo;
        }

        /// <summary>
        /// Shared by the DataRow factories, so the row must have referencia, descripcion, ctaiva
        /// and ctairpf columns; Field throws for a missing column. A null price column becomes 0,
        /// and unidades is fixed at 1, so precio and preciounitario start out equal.
        /// </summary>
        private static ConceptoRapido FromDataRow(System.Data.DataRow fila, ETipo tipo, string campoprecio)
        {
            decimal precioDecimal = fila.Field<decimal?>(campoprecio)??0.0M;
            return  new ConceptoRapido()
            {
                tipo = tipo,
                unidades = 1.0M,
                referenciaorigen = fila.Field<string>("referencia"),
                descripcion = fila.Field<string>("descripcion"),
                precio = precioDecimal,
                preciounitario = precioDecimal,
                ctaivaorigen = fila.Field<string>("ctaiva"),
                ctairpforigen = fila.Field<string>("ctairpf")
            };
        }

        /// <summary>
        /// Article rows take their price from preciovenSI. Field&lt;int&gt;("id") throws if the id
        /// is DBNull, while idalmacen may be null.
        /// </summary>
        public static ConceptoRapido FromArticulo(System.Data.DataRow fila) 
        {
            ConceptoRapido fact = FromDataRow(fila, ETipo.Artículo, "preciovenSI");
            fact.idarticuloorigen = fila.Field<int>("id");
            fact.idalmacen = fila.Field<int?>("idalmacen");
            fact.ctaservartorigen = fila.Field<string>("ctaart");
            fact.tipounidadorigen = fila.Field<string>("tipounidad");
            return fact;
        }
        /// <summary>
        /// Fee rows price from importe. The row's indice, orden and descripcion are kept together
        /// for the fee fields of the conversions.
        /// </summary>
        public static ConceptoRapido FromHonorario(System.Data.DataRow fila) 
        {
            ConceptoRapido fact = FromDataRow(fila, ETipo.Honorario, "importe");
            fact.idhonorarioorigen = new Tuple<int, int, string>(fila.Field<int>("indice"), fila.Field<int>("orden"), fila.Field<string>("descripcion"));
            fact.ctaservartorigen = fila.Field<string>("ctapreser");
            fact.tipounidadorigen = fila.Field<string>("tipounidad");
            return fact;
        }

        /// <summary>
        /// Predefined expense rows price from importe. The row id is stored in idarticuloorigen,
        /// the same field articles use.
        /// </summary>
        public static ConceptoRapido FromGastopred(System.Data.DataRow fila)
        {
            ConceptoRapido fact = FromDataRow(fila, ETipo.Gasto, "importe");
            fact.idarticuloorigen = fila.Field<int>("id");
            return fact;
        }
    }
}
