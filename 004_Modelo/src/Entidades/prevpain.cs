/*
 * Data row with one derived property and one factory. EsDeFacturaRecibida tells whether the
 * yearfact, inumfact and subusufact columns are all set, and FromContagasto builds a new row from
 * a contagastos object, copying its identifying and client fields and starting realizada,
 * contabilizado and factura at 0.
 */
using Modelo.DAOs.Factorias;
using System;
using System.Collections.Generic;
using Modelo.Entidades;

namespace Modelo.Entidades { //no cambiar por Modelo.DAOs.Entidades!!!

    public class prevpain
    {
        public int tipo { get; set; }

        public DateTime fecha { get; set; }

        public int linea { get; set; }

        public DateTime? fechagasing { get; set; }

        public String ctagasing { get; set; }

        public String ctaacrcli { get; set; }

        public String ctacajban { get; set; }

        public String concepto { get; set; }

        public Decimal? baseimp { get; set; }

        public Decimal? iva { get; set; }

        public Decimal? irpf { get; set; }

        public Decimal? total { get; set; }

        public int codsubusu { get; set; }

        public Int16? contabilizado { get; set; }

        [Obsolete("Utilizar la propiedad EsDeFacturaRecibida")]
        public Int16? factura { get; set; }

        public int? yearfact { get; set; }

        public int? inumfact { get; set; }

        public int? subusufact { get; set; }

        public String notas { get; set; }

        public int? lineacobro { get; set; }

        public DateTime? fechacobro { get; set; }

        public Int16? Cobrado { get; set; }

        public int? yearconta { get; set; }

        public int? asiento { get; set; }

        public String serie { get; set; }

        public Int16? realizada { get; set; }

        public DateTime? fecharealizada { get; set; }

        public int? idgasto { get; set; }

        public int? idprevcobros { get; set; }

        public String formapago { get; set; }

        public String nombrecli { get; set; }
        public int? icodcli { get; set; }


        /// <summary>
        /// True only when all three are non-null; if any one is missing, for example subusufact is
        /// null while the other two are set, it gives false.
        /// </summary>
        public bool EsDeFacturaRecibida {get { return yearfact.HasValue && inumfact.HasValue && subusufact.HasValue; }}

        /// <summary>
        /// Throws ArgumentNullException for a null gasto; numfactura is parsed with Int32.Parse, so
        /// null, non-numeric or out-of-range text throws, while "0012" becomes 12.
        /// </summary>
        public static prevpain FromContagasto(contagastos gasto)
        {
            if (gasto == null)
                throw new ArgumentNullException("gasto");

            // fecha takes today's local date at midnight and total starts at 0; an icodcli of -1
            // becomes null, and a null codsubusu becomes 0 in codsubusu but stays null in
            // subusufact, which then makes EsDeFacturaRecibida false.
            var pain = new prevpain {
                idgasto = gasto.id,
                serie = gasto.serie,
                inumfact = Int32.Parse(gasto.numfactura),
                yearfact = gasto.ejercicio,
                subusufact = gasto.codsubusu,

                fechagasing = gasto.fecha,
                fecha = DateTime.Now.Date,
                total = 0,
                concepto = "Pago Factura",
                formapago = gasto.formapago,
                codsubusu = gasto.codsubusu.GetValueOrDefault(),
                contabilizado = 0,
                factura = 0,
                icodcli = (gasto.icodcli == -1 ? (int?)null : gasto.icodcli),
                nombrecli = gasto.nombre,
                realizada = 0
                
            };

            return pain;

        }
    }
}
