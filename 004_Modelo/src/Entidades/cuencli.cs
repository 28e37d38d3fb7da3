/*
 * Serializable ICuenta line tied to a client code. It holds budget, invoice, payment and profit
 * figures, plus keys pointing at a related file, a request, another account line, an action and an
 * originating segodont entry. vOrigen reports OrigenCuenta.Cliente for every instance, and Clone
 * gives a shallow copy for callers that need an independent line.
 */
using System;

namespace Modelo.Entidades
{
    [Serializable()]
    public class cuencli : ICuenta, ICloneable
    {
        /// <summary>
        /// The field is private and never reassigned, so vOrigen always returns Cliente for this
        /// type.
        /// </summary>
        private OrigenCuenta _vOrigen = OrigenCuenta.Cliente;

        public int icodcli { get; set; }
        public string numexpediente { get; set; }
        public int? clasecuenta { get; set; }
        public string codigo { get; set; }
        public string capitulo { get; set; }
        public string unidad { get; set; }
        public int? inumfactpresu { get; set; }
        public int? yearfactpresu { get; set; }
        public int? codsubpresu { get; set; }
        public int? contadorpres { get; set; }
        public decimal? coste { get; set; }
        public double? porfacturado { get; set; }
        public double? pdtfacturar { get; set; }
        public double? facturadopresu { get; set; }
        public double? cobradopresu { get; set; }
        public double? pdtcobradopresu { get; set; }
        public double? pagado { get; set; }
        public double? pdtpagado { get; set; }
        public double? beneficio { get; set; }
        public double? porbeneficio { get; set; }
        public string proveedor { get; set; }
        public string presupuestado { get; set; }
        public int? inumexprelacionado { get; set; }
        public int? iyearrelacionado { get; set; }
        public int? idpeticion { get; set; }
        public int? icodclioporcuen { get; set; }
        public DateTime? dfechaoporcuen { get; set; }
        public int? lineaoporcuen { get; set; }
        public string referencia { get; set; }
        public string area { get; set; }
        public string capituloconcepto { get; set; }
        public string subcapitulo { get; set; }
        public int? idTareaMem { get; set; }
        public override OrigenCuenta vOrigen
        {
            get { return _vOrigen; }
        }
        public segodont segodontorigen { get; set; }
        public int? idSegCliDer { get; set; }
        public int? codigoActu { get; set; }
        public int? iyearActu { get; set; }
        public DateTime? dfechaactActu { get; set; }
        public int? lineaActu { get; set; }

        /// <summary>
        /// MemberwiseClone copies the fields shallowly, so the copy shares the same segodontorigen
        /// object, and a change made through either one shows in both.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
