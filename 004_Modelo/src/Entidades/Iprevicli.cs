/*
 * Abstract base holding the columns shared by all previa records. CreateIntance picks the concrete
 * subclass from a TipoPrevia value, and Clone copies any instance.
 */
using System;

namespace Modelo.Entidades
{
    public abstract class Iprevicli
    {
        public int icodcli { get; set; }
        public DateTime dfecha { get; set; }
        public int linea { get; set; }
        public decimal? fentradaseuro { get; set; }
        public decimal? fsalidaseuro { get; set; }
        public int? subusu { get; set; }
        public int? inumexprelacionado { get; set; }
        public int? iyearrelacionado { get; set; }
        public string sdescripcion { get; set; }
        public string Observaciones { get; set; }
        public int idTipoPrevia { get; set; }
        public decimal? desglosePrincipal { get; set; }
        public decimal? desgloseIntereses { get; set; }
        public decimal? desgloseCostasAbogado { get; set; }
        public decimal? desgloseCostasProcurador { get; set; }
        public string ctaCajaBanco { get; set; }
        public short? previrealizada { get; set; }
        public DateTime? fecharealizada { get; set; }
        public int? icodOpor { get; set; }

        public Iprevicli Clone()
        {
            // MemberwiseClone keeps the runtime subclass and copies each field. All fields are
            // value types or strings, so the copy shares nothing mutable with the original.
            return (Iprevicli)MemberwiseClone();
        }

        public static Iprevicli CreateIntance(Servicios.ServicioFacturacion.TipoPrevia tipoPrevia)
        {
            // Looks up "Modelo.Entidades." plus the text ToDescription returns for tipoPrevia in
            // this assembly. If no type has that name, GetType returns null and CreateInstance
            // throws; if the type doesn't derive from Iprevicli, the cast fails.
            return (Iprevicli)Activator.CreateInstance(typeof(Iprevicli).Assembly.GetType("Modelo.Entidades." + Conversores.ExtensionMethods.ToDescription(tipoPrevia)));
        }
    }
}
