using Comun.Auxiliar.EnvioDatos.Correo;
using Comun.Auxiliar.EnvioDatos.Emailer;
using Modelo.Entidades;
using Modelo.Servicios.ServicioAdjuntos;

namespace Comun.Auxiliar
{
    /// <summary> Envíos de correo y campañas que lee el módulo de correo del programa de escritorio (ver EnviarDatos.Programa.cs) </summary>
    public static partial class EnviarDatos
    {
        public static void EnviarCorreoPlantillaCorreo(Operador operador, EnvioDatosCorreo datos)
        {
            EnviarDatosPrograma("EnviarCorreoPlantillaCorreo", datos, operador?.CodOpe);
        }

        public static void EnviarCampañaMailing(Operador operador, int modulo, EnvioDatosEmailer datos, ServicioAdjuntos.AdjuntosEmailer tipoAdjunto = default(ServicioAdjuntos.AdjuntosEmailer))
        {
            EnviarDatosPrograma("CampañaMailing", datos, operador?.CodOpe, modulo, tipoAdjunto);
        }
    }
}
