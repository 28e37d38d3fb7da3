using Modelo.Entidades;

namespace Modelo.DAOs.GestorConsultasDao
{
    /// <summary>
    /// Valores de consulta.tipoconsulta: MODULOS son las consultas del cuadro de mandos.
    /// </summary>
    public enum enumTiposConsulta
    {
        MODULOS = (int)consulta.ETipoConsulta.CuadroMandos
    }
}
