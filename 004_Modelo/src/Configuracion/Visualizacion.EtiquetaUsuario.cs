using Modelo.Entidades;

namespace Modelo.Configuracion
{
    public static partial class Visualizacion
    {
        /// <summary>
        /// Vuelve a leer la etiqueta con que se nombra a los usuarios (CodPerso/cliUsuario) después de cambiarla.
        /// </summary>
        public static void actualizarEtiquetasUsuario(string instancia)
        {
            etiquetasini eti = Modelo.Factorias.Servicios.ServicioEtiquetasIni.buscarEtiquetasini(instancia, "CodPerso", "cliUsuario");
            if (eti != null && !string.IsNullOrEmpty(eti.valor))
                EtiquetasIni.CliUsuario = eti.valor;
        }
    }
}
