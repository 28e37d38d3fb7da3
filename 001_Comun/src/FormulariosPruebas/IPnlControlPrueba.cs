using Modelo.Entidades;
using Modelo.Servicios.ServicioPruebasForms;

namespace Comun.FormulariosPruebas
{
    /// <summary>
    /// Bloque del editor de formularios de pruebas (campo, notas o tabla)
    /// </summary>
    public interface IPnlControlPrueba
    {
        pruebascontrolesformulario PruebasControl { get; set; }

        string ObtenerTitulo();

        ServicioPruebasForms.TipoControlPrueba ObtenerTipoControlPrueba();

        ServicioPruebasForms.TipoCampoPrueba ObtenerSubtipoControlPrueba();

        void IncluirDatosAdicionalesControl(pruebascontrolesformulario pruebascontrol);
    }
}
