using Modelo.Entidades;

namespace Modelo.Contexto
{
    /// <summary>
    /// Contexto de trabajo de un usuario: instancia, empresa, operador y configuraciones.
    /// </summary>
    public class ContextoUsu
    {
        public string instancia;
        public int numEmpresa;
        public Operador operador;
        public config configuracion;
        public configgenerales confGeneral;

        public ContextoUsu(string instancia, int numEmpresa, Operador operador, config configuracion, configgenerales confGeneral)
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.operador = operador;
            this.configuracion = configuracion;
            this.confGeneral = confGeneral;
        }
    }
}
