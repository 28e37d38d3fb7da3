/*
 * Flat data row with no logic; id and fechaalta are its only non-nullable values, so a new
 * instance holds 0 and DateTime.MinValue in them until assigned.
 */
using System;

namespace Modelo.Entidades {//no modificar por Modelo.DAOs.Entidades!!!
    public class kitsfabric {
        public Int32 id { get; set; }
        public Int32? numerokit { get; set; }
        public DateTime fechaalta { get; set; }
        public String descripcion { get; set; }
        public String nombrecli { get; set; }
        public String origen { get; set; }
        public Int32? codsubusu { get; set; }
        public Int16? factura { get; set; }
        /// <summary>
        /// yearfact, inumfactura, subusufact and serie are all optional here, unlike the
        /// non-nullable yearfact and inumfactura of IAgru.
        /// </summary>
        public Int32? yearfact { get; set; }
        public Int32? inumfactura { get; set; }
        public Int32? subusufact { get; set; }
        public String serie { get; set; }
        public Int32? tipoprof { get; set; }
        public Int32? inumexp { get; set; }
        public Int32? iyear { get; set; }
        public Int32? idkit { get; set; }
        public Int32? idalmacen { get; set; }
        public DateTime? fechalinefact { get; set; }
        public Int32? linealinefact { get; set; }
    }
}
