/*
 * Deletes one local configuration through ServicioElmeRel, identified only by
 * opciones.IdConfiguracion; the other options are ignored, and clearing any cache is left to the
 * caller.
 */
namespace Comun.ElmeRel.Operaciones
{
    using Comun.ElmeRel.Clases.Auxiliar;
    using Comun.ElmeRel.Elementos;
    using Modelo.Configuracion;
    using Modelo.Entidades.Generic;
    using static Modelo.Factorias.Servicios;

    public class OperacionEliminacion : Operacion
    {
        private string instancia;
        private int numEmpresa;

        private configuracionOpciones opciones;

        public OperacionEliminacion(string instancia, int numEmpresa, configuracionOpciones opciones)
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.opciones = opciones;
        }

        public void EliminarConfiguracion()
        {
            ServicioElmeRel.EliminarConfiguracion(instancia, numEmpresa, opciones.IdConfiguracion);
        }
    }
}
