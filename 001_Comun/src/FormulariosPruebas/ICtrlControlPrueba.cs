using Modelo.Entidades;
using Modelo.Servicios.ServicioPruebasForms;

namespace Comun.FormulariosPruebas
{
    /// <summary>
    /// Control de un formulario de pruebas en el que se rellenan valores
    /// </summary>
    public interface ICtrlControlPrueba
    {
        pruebascontrolesformulario PruebasControl { get; }

        ServicioPruebasForms.TipoControlPrueba ObtenerTipoControlPrueba();
    }
}
