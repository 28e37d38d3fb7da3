using System;
using System.Collections.Generic;
using static Modelo.Correo.AuxiliarCorreo;
using Modelo.Entidades.KeyManager;

namespace Comun.Auxiliar.EnvioDatos
{
    /// <summary> Destinatario de un envío con las claves de las entidades que rellenan la plantilla </summary>
    public interface IEnvioDatosItem
    {
        int Empresa { get; set; }
        int IdDestinatario { get; set; }
        Dictionary<EntidadPlantilla, Key> ClavesEntidadesPlantilla { get; set; }
        Dictionary<EntidadPlantilla, Object> ObtenerObjetosItem(String instancia);
    }
}
