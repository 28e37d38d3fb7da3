using Modelo.Contexto;
using Modelo.Servicios.ServicioClientes;

namespace Comun.Evaluaciones
{
    /// <summary>
    /// Plan individual de la ficha: los objetivos personales del cliente (para los alumnos, sus calificaciones).
    /// </summary>
    public class frmEvaluacionesCliente : frmSeleccionarEvaluaciones
    {
        public frmEvaluacionesCliente(ContextoUsu contexto, int icodcli, ServicioClientes.tipoCliente tipoCliente)
            : base(contexto.instancia, contexto.numEmpresa, icodcli)
        {
        }
    }
}
