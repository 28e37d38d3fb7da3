/*
 * Loads the current name when editing an existing subject type; on save it either updates that
 * type or creates a new one and assigns the new code to the group given by Indice. The base form
 * supplies instancia, numEmpresa, codigo, Nombre and Indice, and calls Guardar with the entered
 * name.
 */
using System;
using System.Data;
using System.Linq;
using Modelo.Entidades;

namespace Comun.Expedientes.Formularios
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Alta y modificación de un tipo de asunto.
    /// </summary>
    public class frmAltaTipoAsunto : frmAltaTipo
    {
        public frmAltaTipoAsunto(string instancia, int numEmpresa, int? codigo = null)
            : base(instancia, numEmpresa, codigo, "tipo de asunto", "Tipo de asunto:")
        {
            // Without a code the form opens empty for a new entry; a code that finds no record
            // leaves Nombre null.
            if (codigo.HasValue)
                Nombre = ServicioExpedientes.obtenerTipoAsunto(instancia, numEmpresa, codigo.Value)?.tipoasunto;
        }

        protected override void Guardar(string nombre)
        {
            if (codigo.HasValue)
            {
                DataRow fila = ServicioExpedientes.obtenerTiposAsunto(instancia, numEmpresa).AsEnumerable()
                    .FirstOrDefault(r => Convert.ToInt32(r["codigo"]) == codigo.Value);
                // The update call needs the current order, so it is read back from the full type
                // list; a missing row or a null order becomes 0.
                int orden = fila == null || fila["orden"] == DBNull.Value ? 0 : Convert.ToInt32(fila["orden"]);
                ServicioExpedientes.actualizarTipoAsunto(instancia, numEmpresa, codigo.Value, orden, nombre);
            }
            else
            {
                int nuevo = ServicioExpedientes.crearTipoAsunto(instancia, numEmpresa, new tipoasun() { tipoasunto = nombre });
                ServicioExpedientes.asignarGrupoTipoAsunto(instancia, numEmpresa, nuevo, Indice);
            }
        }
    }
}
