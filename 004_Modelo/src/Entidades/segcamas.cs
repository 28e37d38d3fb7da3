/*
 * Abstract base for room assignments holding a client, room, floor, a start date and an optional
 * end date, with a SegCamas subclass that adds bed fields.
 */
namespace Modelo.Entidades {
    using Modelo.DAOs.Factorias;
    using System;

    public  abstract class ISegCamaSofa
    {
        public int id { get; set; }
        public int icodcli { get; set; }
        public int idhabitacion { get; set; }
        public string numhabitacion { get; set; }
        public string numplanta { get; set; }

        public DateTime fechaalta { get; set; }
        /// <summary>
        /// fechabaja is nullable while fechaalta is not, so a record can lack an end date but
        /// always has a start date.
        /// </summary>
        public DateTime? fechabaja { get; set; }

        public string notas { get; set; }
    }

    public class SegCamas : ISegCamaSofa
    {
        /// <summary>
        /// idcama is nullable, so the bed link can be absent while the numcama and tipocama text is
        /// still set.
        /// </summary>
        public Nullable<int> idcama { get; set; }
        public string numcama { get; set; }
        public string tipocama { get; set; }
        public string tipohabitacion { get; set; }
      

    }
}
