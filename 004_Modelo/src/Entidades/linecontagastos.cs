using System;
namespace Modelo.Entidades 
{
    /// <summary>
    /// An expense invoice line. tipo is meant to hold TIPO_GASTO or TIPO_ARTICULO; idarticulo and
    /// generamovstock only matter for article lines.
    /// </summary>
    public class linecontagastos
    {
        public const string TIPO_GASTO = "GASTO";
        public const string TIPO_ARTICULO = "ARTICULO";

        public Int32 id { get; set; }
        public Int32 idlinea { get; set; }

        public DateTime fecha { get; set; }

        public String numfactura { get; set; }

        public String concepto { get; set; }

        public String ctagasto { get; set; }

        public String ctaiva { get; set; }

        public String ctairpf { get; set; }

        public Double? poriva { get; set; }

        public Double? porrecargo { get; set; }

        public Double? porirpf { get; set; }

        /// <summary>
        /// Amounts here are Double, while IAgru and diario use Decimal, so moving values between
        /// them needs conversion and can round.
        /// </summary>
        public Double? totalivaeuro { get; set; }

        public Double? totalirpfeuro { get; set; }

        public Double? totallineaeuro { get; set; }

        public int? codsubusu { get; set; }

        /// <summary>
        /// baseimponible is stored as given and not worked out here from unidades and
        /// preciounitario; code that changes one must keep the others consistent itself.
        /// </summary>
        public Double? unidades { get; set; }

        public Double? preciounitario { get; set; }

        public Double? baseimponible { get; set; }

        public Int32? ejercicio { get; set; }

        public String tipo { get; set; }

        public Int16? generamovstock { get; set; }

        public Int32? idarticulo { get; set; }

        public Int32? tipofact { get; set; }

        /* Antes en la BD existía el campo TipoGasto pero no se utilizaba y se ha eliminado. Para
         * no perder posible información en la BD del cliente aún se mantiene el campo en la
         * entidad. Si hay alguna actualización donde el campo ya no existía, a no ser que sepas
         * lo que estás haciendo, al actualizar o insertar un registro de la entidad FactLinea,
         * deberías limpiar el campo.
         */
        public Int32? TipoGasto { get; set; }

        /* Estos campos estaban antes en artalbLin y faclin. fallalin y abovendlin no se llegaron a
         * utilizar y no existe en la bd del cliente. No obstante añado los campos por si en el
         * futuro se decide implementar el movimiento de stock en base a los albaranes. La entidad
         * es usada por LineContaBO por lo que solo persiste los campos si inserta una linea en el
         * albaran.
         * 
         * NO OBSTANTE: Por si acaso, hemos implementado PERSISTENCIA EN STORED PROCEDURES. En caso
         * de que la tabla faclin no dispongan de alguno de estos campos, deberán añadirse.
         */
        public String serie { get; set; }

        public Int32? idalmacen { get; set; }

        public DateTime? fechacaducidad { get; set; }

        public String lote { get; set; }

        /// <summary>
        /// These rel fields name the line this one came from, by the invoice key plus the concept
        /// date and line; all of them stay null when there is no source.
        /// </summary>
        public Int32? idlinearel { get; set; }

        public Int32? yearfactrel { get; set; }

        public Int32? inumfacturarel { get; set; }

        public Int32? codsubusurel { get; set; }

        public DateTime? fechaconceprel { get; set; }

        public String serierel { get; set; }

        public Int32? tipoprofrel { get; set; }

        public Int32? lineconceprel { get; set; }

        public Int32? numero { get; set; }

        public Decimal? dctolinea { get; set; }

        public Decimal? dcto { get; set; }

        public Decimal? totaldctoeuro { get; set; }

        /* Estos campos estaban antes en artalbLin y faclin. Si tiene valor en fallalin y abovendlin
         * no afecta al movimiento de stock. Quizás hubiera que controlar el movimiento de artículos
         * con pedidos de compra asignados. Actualmente no se movía el stock para no quitar stock
         * de los artículos que hay en pedidos de venta. Hay que controlar los pedidos de compra
         * asignados a artículos. Tal vez, siempre y cuando se guarde, y el stock solo se reduzca
         * en la cantidad donde no hayan pedidos de compra.
         */
        public Int32? idpeticion { get; set; }

        /* 26/09/2014: Añadido proveedor y trabajador, indican a quién corresponde el gasto de
         * cada línea. Hasta ahora el gasto era de un proveedor para todas las líneas y en
         * contagastos se guardaba el icodproveedor. Si el usuario indica un proveedor o trabajador
         * en alguna linea, la cabecera deja de ser válida. Es importante tenerlo en cuenta a la
         * hora de recoger datos de las lineas o proveedor/trabajador de la cabecera.
         */
        public Int32? icodproveedor { get; set; }

        /// <summary>
        /// icodEmisor sits between the per-line supplier and worker fields and, like them,
        /// overrides the header.
        /// </summary>
        public Int32? icodEmisor { get; set; }

        public Int32? icodtrabajador { get; set; }

        /* 22/10/2014: Añadido flag facturar, indica a quién corresponde el gasto de cada
         * línea. Hasta ahora el gasto era de un proveedor para todas las líneas y en contagastos
         * se guardaba el icodproveedor. Si el usuario indica un proveedor o trabajador en alguna
         * linea, la cabecera deja de ser válida. Es importante tenerlo en cuenta a la hora de
         * recoger datos de las lineas o proveedor/trabajador de la cabecera.
         */
        public Int16? facturar { get; set; }

        // 03/11/2014: Se añade btitular, usado por un cliente.
        public Int16? btitular { get; set; }

        public Int32? estado { get; set; }

        /* Uddisp se usaba en Facturas de Venta Rápida y en un cliente. No se
         * usa en Contagastos (02/06/2015).
         */
        public Double? uddisp { get; set; }

        // 05/09/2014: Campo notas que se muestra en el grid del dialogo Punto de Venta
        public String notas { get; set; }

        // 04/03/2014: Iprorrata, indica si se prorratean impuestos o no
        public Int16? iprorrata { get; set; }
    }
}
