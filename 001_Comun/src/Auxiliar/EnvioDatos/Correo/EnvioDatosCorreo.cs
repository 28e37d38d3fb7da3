/*
 * Carries the data for a mail send: the operator and template subnode are passed to the base, and
 * one EnvioDatosItemCorreo holds the template, account and attachment settings. Instances can also
 * be rebuilt from a byte array through the base generic factory.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using static Modelo.Correo.AuxiliarCorreo;
using Modelo.Correo;
using Modelo.Gestor;
using Modelo;

namespace Comun.Auxiliar.EnvioDatos.Correo
{
    [DataContract]
    public class EnvioDatosCorreo : EnvioDatosBase
    {

        [DataMember]
        public new EnvioDatosItemCorreo Datos { get; private set; }

        public EnvioDatosCorreo(Modelo.Entidades.Operador operador, string subnodoplantillas, EnvioDatosItemCorreo datos) : base(operador, subnodoplantillas)
        {
            Datos = datos;
        }

        public static EnvioDatosCorreo CreateFromComppressByteArray(byte[] compressByteArray)
        {
            // Passes this type to the base generic factory so the result comes back typed.
            return CreateFromComppressByteArray<EnvioDatosCorreo>(compressByteArray);
        }
    }

    public class EnvioDatosItemCorreo : EnvioDatosItemBase
    {
        public int? IdPlantilla { get; set; }
        public int? InsertarDe { get; set; }
        public int? AsociarCrear { get; set; }
        public int? EnviarA { get; set; }
        public int? CargarVentanaDeAdjuntosEnElLoad { get; set; }
        public Modelo.Entidades.cuencorreo Cuenta { get; set; }
        public string nombreAdjunto { get; set; }
        public int tipoenvioadjuntos { get; set; }

        public EnvioDatosItemCorreo(int numempresa, int icodcli, Dictionary<EntidadPlantilla, Modelo.Entidades.KeyManager.Key> clavesEntPlan) : base(numempresa, icodcli, clavesEntPlan)
        {
        }
    }

}
