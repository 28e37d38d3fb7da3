/*
 * Turns a ModelResult into the Spanish text shown to users. It is a pure switch with no state or
 * data access, so the same value always gives the same message.
 */
namespace Modelo.Servicios.ServicioFacturacion
{
    public static class ModelError
    {
        public static string GetErrorInfo(ModelResult resultado)
        {
            // Each listed result has its own sentence. OK also maps to a success text, so callers
            // can show the message for any result without checking it first.
            switch (resultado)
            {
                case ModelResult.OK:
                    return "Operación realizada correctamente.";
                case ModelResult.PRIMARY_KEY_VIOLATION:
                    return "Ya existe un registro con la misma clave.";
                case ModelResult.NOT_AFFECTED:
                    return "No se ha modificado ningún registro.";
                case ModelResult.FACTURA_COBRADA:
                    return "La factura ya está cobrada.";
                case ModelResult.EXCESO_IMPORTE_COBRO:
                    return "El importe del cobro supera el importe pendiente.";
                case ModelResult.DEFECTO_IMPORTE_COBRO:
                    return "El importe del cobro es inferior al importe pendiente.";
                case ModelResult.ORIGEN_FACTURA_INVALIDO:
                    return "El origen de la factura no es válido.";
                // The DAO_ results name the insert or update step that failed, on invoices,
                // invoice lines, client accounts or expediente accounts, and the message names
                // that record.
                case ModelResult.DAO_INSERT_CUENEXPE:
                    return "Error al crear la cuenta del expediente.";
                case ModelResult.DAO_INSERT_FACTURAS:
                    return "Error al crear la factura.";
                case ModelResult.DAO_INSERT_LINEFACT_FROM_CUENEXPE:
                    return "Error al crear la línea de factura desde la cuenta del expediente.";
                case ModelResult.DAO_UPDATE_FACTURAS:
                    return "Error al actualizar la factura.";
                case ModelResult.DAO_INSERT_CUENCLI:
                    return "Error al crear la cuenta del cliente.";
                case ModelResult.DAO_INSERT_LINEFACT_FROM_CUENCLI:
                    return "Error al crear la línea de factura desde la cuenta del cliente.";
                case ModelResult.DAO_UPDATE_CUENCLI:
                    return "Error al actualizar la cuenta del cliente.";
                case ModelResult.DAO_UPDATE_CUENEXPE:
                    return "Error al actualizar la cuenta del expediente.";
                case ModelResult.CONCEPTO_FACTURA_TYPE_MISMATCH:
                    return "El tipo del concepto no corresponde con el de la factura.";
                case ModelResult.EXPEDIENTE_FACTURA_MAL_DEFINIDO:
                    return "El expediente de la factura no está bien definido.";
                case ModelResult.NOT_IMPLEMENTED:
                    return "Operación no implementada.";
                case ModelResult.CANCEL:
                    return "Operación cancelada.";
                case ModelResult.ASIENTO_NO_CREADO:
                    return "No se ha podido crear el asiento contable.";
                // Any ModelResult without its own case, and any integer cast to the enum outside
                // its members, gets this generic text.
                default:
                    return "Error no especificado.";
            }
        }
    }
}
