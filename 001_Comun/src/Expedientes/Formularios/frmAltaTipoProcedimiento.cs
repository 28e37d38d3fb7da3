/*
 * Works like the subject-type form, but for procedure types: when editing it fills Nombre from the
 * stored procedure, and Guardar either updates the record or creates one and assigns the new code
 * to the group given by Indice.
 */
using Modelo.Entidades;

namespace Comun.Expedientes.Formularios
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Alta y modificación de un tipo de procedimiento.
    /// </summary>
    public class frmAltaTipoProcedimiento : frmAltaTipo
    {
        public frmAltaTipoProcedimiento(string instancia, int numEmpresa, config configuracion, int? codproce)
            : base(instancia, numEmpresa, codproce, "tipo de procedimiento", "Procedimiento:")
        {
            if (codproce.HasValue)
                Nombre = ServicioExpedientes.obtenerTipoProcedimiento(instancia, numEmpresa, codproce.Value)?.procedimiento;
        }

        protected override void Guardar(string nombre)
        {
            if (codigo.HasValue)
            {
                // Only the code and the name are set on the entity passed to the update.
                ServicioExpedientes.actualizarTipoProcedimiento(instancia, numEmpresa, new procedi() { codproce = codigo, procedimiento = nombre });
            }
            else
            {
                int nuevo = ServicioExpedientes.crearTipoProcedimiento(instancia, numEmpresa, new procedi() { procedimiento = nombre });
                ServicioExpedientes.asignarGrupoTipoProcedimiento(instancia, numEmpresa, nuevo, Indice);
            }
        }
    }
}
