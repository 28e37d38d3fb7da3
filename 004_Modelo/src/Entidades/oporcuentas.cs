using Modelo.DAOs;
using Modelo.DAOs.Factorias;
using Modelo.Entidades.Interfaces;
using static Modelo.Factorias.Servicios;
using Modelo.Servicios;
using ServicioFacturacion = Modelo.Servicios.ServicioFacturacion;
using System;

namespace Modelo.Entidades
{
    public class oporcuentas : IOpor
    {
        public int? icodopor { get; set; }
        #region Propiedades DB
        public short? facturar { get; set; }
        public string tipocuenta { get; set; }
        public string capituloconcepto { get; set; }
        public string subcapitulo { get; set; }
        public decimal? dctolinea { get; set; }
        public double? totaldctoeuro { get; set; }
        public double? totaltarifa { get; set; }
        public short? bmodifimporte { get; set; }
        [Obsolete]
        public int? idsegodont { get; set; }
        public int? idsegclider { get; set; }
        public int? idartstock { get; set; }
        public int? indicehono { get; set; }
        public int? ordenhono { get; set; }
        public int? orden { get; set; }
        public string descriphono { get; set; }
        public short? bselloteauto { get; set; }

        public string lote { get; set; }
        public short? bmovstock { get; set; }
        public int? idalmacen { get; set; }
        #endregion
        public oporcuentas()
        {
        }

        /// <summary>
        /// Packs two flags into one number: bmovstock (null read as 0) plus 2 when the account type
        /// is ARTICULOS. For example, bmovstock 1 with an ARTICULOS account gives 3, and null with
        /// another type gives 0.
        /// </summary>
        public int movstockarticulo => (bmovstock ?? 0) + (2 * (ServicioOportunidades.getTipoCuenta(tipocuenta) == ServicioFacturacion.TipoCuenta.ARTICULOS ? 1 :0));
    }    
}
