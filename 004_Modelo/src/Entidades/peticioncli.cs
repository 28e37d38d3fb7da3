/*
 * Record with a required id and every other member nullable, so any of them can be unset. Several
 * members come in pairs ending in E and R (icodmedico, icodmutua, icodpaciente, icodtrabajador,
 * snombre). The serie, yearfact, inumfactura and subusufact group is repeated with a tit suffix,
 * alongside icodtitular, idgastotit and igastosolotit.
 */
using System;

namespace Modelo.Entidades
{
    public class peticioncli
    {
        public int? codsubusu { get; set; }
        public string ctairpf { get; set; }
        public string ctaiva { get; set; }
        public string CtaServArt { get; set; }
        public decimal? dctolinea { get; set; }
        public DateTime? dfecha { get; set; }
        /// <summary>
        /// facturado is a string, while facturar, realizada and the i-prefixed flags are short?,
        /// holding numbers rather than bool.
        /// </summary>
        public string facturado { get; set; }
        public short? facturar { get; set; }
        public DateTime? fecharealizada { get; set; }
        public string formapago { get; set; }
        public decimal? fpreciounitario { get; set; }
        public short? iayudante { get; set; }
        public int? icodcli { get; set; }
        public int? icodmedicoE { get; set; }
        public int? icodmedicoR { get; set; }
        public int? icodmutuaE { get; set; }
        public int? icodmutuaR { get; set; }
        public int? icodpacienteE { get; set; }
        public int? icodpacienteR { get; set; }
        public int? icodtitular { get; set; }
        public int? icodtrabajadorE { get; set; }
        public int? icodtrabajadorR { get; set; }
        public int id { get; set; }
        public int? idgasto { get; set; }
        public int? idgastotit { get; set; }
        public int? idtipofact { get; set; }
        public short? iempresas { get; set; }
        public short? ifactconsultorio { get; set; }
        public short? iforfait { get; set; }
        public short? igastosolotit { get; set; }
        public short? iguardia { get; set; }
        public decimal? importe { get; set; }
        public int? inumfactura { get; set; }
        public int? inumfacturatit { get; set; }
        public short? ipdtemutua { get; set; }
        public string notas { get; set; }
        public decimal? porirpf { get; set; }
        public decimal? poriva { get; set; }
        public decimal? porrecargo { get; set; }
        public short? realizada { get; set; }
        public string sdescripcion { get; set; }
        public string serie { get; set; }
        public string serietit { get; set; }
        public string snombreE { get; set; }
        public string snombreR { get; set; }
        public string snumauto { get; set; }
        public int? subusufact { get; set; }
        public int? subusufacttit { get; set; }
        /// <summary>
        /// unidades is double? while importe, fpreciounitario, dctolinea and the por values are
        /// decimal?, so multiplying them needs an explicit cast.
        /// </summary>
        public double? unidades { get; set; }
        public int? yearfact { get; set; }
        public int? yearfacttit { get; set; }
    }
}
