/*
 * Holds one billing line (concept) of an opportunity, with nullable database fields. It also holds
 * a nested key class and a derived stock-movement code. ClaveOporcuentas gives value equality over
 * client, line and date, so equal keys match as dictionary or set keys. The movstockarticulo
 * property combines the stored bmovstock flag with the account type that
 * ServicioOportunidades.getTipoCuenta resolves from tipocuenta.
 */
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
        /// Clave de un concepto de oportunidad: cliente, línea y fecha.
        /// </summary>
        public class ClaveOporcuentas
        {
            public int icodcli { get; }
            public int linea { get; }
            public DateTime dfecha { get; }

            public ClaveOporcuentas(int icodcli, int linea, DateTime dfecha)
            {
                this.icodcli = icodcli;
                this.linea = linea;
                this.dfecha = dfecha;
            }

            /// <summary>
            /// Two keys are equal only when all three fields match. Because of the as-cast, a null
            /// argument or an object of another type gives false. DateTime equality compares ticks,
            /// so the same day at different times does not match.
            /// </summary>
            public override bool Equals(object obj)
            {
                ClaveOporcuentas otra = obj as ClaveOporcuentas;
                return otra != null && otra.icodcli == icodcli && otra.linea == linea && otra.dfecha == dfecha;
            }

            public override int GetHashCode()
            {
                // linea is multiplied by 397 before the XOR so that swapped values hash
                // differently. For example, icodcli 1 with linea 2 gives 1^794 = 795, while
                // icodcli 2 with linea 1 gives 2^397 = 399, before the date hash is mixed in.
                // Equal keys always hash alike because Equals uses the same three fields.
                return icodcli.GetHashCode() ^ (linea.GetHashCode() * 397) ^ dfecha.GetHashCode();
            }
        }

        /// <summary>
        /// A null bmovstock counts as 0, and 2 is added when the account type is ARTICULOS. For
        /// example, bmovstock 1 on an article line gives 3, and a null bmovstock on any other type
        /// gives 0. When bmovstock is 0 or 1, the result carries both flags in the range 0 to 3.
        /// </summary>
        public int movstockarticulo => (bmovstock ?? 0) + (2 * (ServicioOportunidades.getTipoCuenta(tipocuenta) == ServicioFacturacion.TipoCuenta.ARTICULOS ? 1 :0));
    }    
}
