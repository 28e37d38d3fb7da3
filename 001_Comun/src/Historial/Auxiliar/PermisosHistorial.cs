/*
 * Decides whether the operator may edit or delete an existing history action. Creating a new one
 * is always allowed. When a check fails, the method shows an info message and returns false.
 */
using Comun.Auxiliar;
using Modelo.Entidades;

namespace Comun.Historial.Auxiliar
{
    using static Modelo.Factorias.Servicios;
    public class PermisosHistorial
    {
        public static bool GestionarPermisos(string instancia, int numEmpresa, Operador operador, IActuacion actuacion, bool crearNueva, Modelo.Entidades.config configuracion)
        {
            if (!crearNueva)
            {
                string mensaje = "";
                if (!ServicioHistorial.OperadorPuedeModificarActuacion(instancia, numEmpresa, operador, actuacion)) //Opción de Editar o Eliminar Actuación
                {
                    mensaje = "El operador no tiene permiso para modificar la actuación seleccionada.";
                }
                else if (actuacion?.tipo == "Control Horario" && !operador.EsSupervisor && configuracion.bSupervisorControlHoras) //  Opción de Editar o Eliminar Actuación de Control Horario
                {
                    mensaje = "No tienes permiso para editar actuaciones de Control Horario. Estas actuaciones solo pueden ser modificadas por el usuario \"Supervisor\".";
                }
                    

                if (!string.IsNullOrWhiteSpace(mensaje))
                {
                    MessageBoxHelper.ShowInfo(mensaje);
                    return false;
                }
            }
            
            return true;
        }
    }
}
