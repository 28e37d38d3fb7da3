using System.Collections.Generic;

namespace Comun.ElmeRel
{
    /// <summary>
    /// Opciones con las que se guarda, restaura o elimina una configuración
    /// </summary>
    public class configuracionOpciones
    {
        /// <summary> Configuración sobre la que se opera </summary>
        public int IdConfiguracion { get; set; }

        /// <summary> Configuración general (de empresa) en lugar de la de los usuarios </summary>
        public bool General { get; set; }

        /// <summary> Configuración recomendada publicada en el servicio web </summary>
        public bool RecomendadaMN { get; set; }

        /// <summary> La recomendada queda como predeterminada de su colectivo y versión </summary>
        public bool EsPorDefecto { get; set; }

        /// <summary> La configuración guardada queda con fecha de restauración </summary>
        public bool RestablecerAhora { get; set; }

        /// <summary> Se restauran también las actuaciones predefinidas </summary>
        public bool RestaurarPredefinidas { get; set; }

        /// <summary> Usuarios (codusu) a los que se aplica </summary>
        public List<int> Usuarios { get; set; }

        /// <summary> Departamentos a los que se aplica </summary>
        public List<string> Departamentos { get; set; }
    }
}
