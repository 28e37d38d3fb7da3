/*
 * Lists outcome codes 0 to 24. They cover success, generic and primary key errors, DAO insert and
 * update failures per table, collection amount mismatches, series limits, CANCEL and Empty.
 * NoError and SUCCESS share the value 0 of OK, so a switch statement can have a case for only one
 * of the three, since duplicate case constants do not compile.
 */
namespace Modelo.Servicios.ServicioFacturacion
{
    public enum ModelResult
    {
        OK = 0, GENERIC_ERROR = 1, PRIMARY_KEY_VIOLATION = 2, NOT_AFFECTED = 3, FACTURA_COBRADA = 4,
        EXCESO_IMPORTE_COBRO = 5, DEFECTO_IMPORTE_COBRO = 6, ORIGEN_FACTURA_INVALIDO = 7,
        DAO_INSERT_CUENEXPE = 8, DAO_INSERT_FACTURAS = 9, DAO_INSERT_LINEFACT_FROM_CUENEXPE = 10,
        DAO_UPDATE_FACTURAS = 11, DAO_INSERT_CUENCLI = 12, DAO_INSERT_LINEFACT_FROM_CUENCLI = 13,
        DAO_UPDATE_CUENCLI = 14, DAO_UPDATE_CUENEXPE = 15, CONCEPTO_FACTURA_TYPE_MISMATCH =16,
        EXPEDIENTE_FACTURA_MAL_DEFINIDO = 17, NOT_IMPLEMENTED = 18, CANCEL = 19, ASIENTO_NO_CREADO = 20,
        SELECT_SERIE = 21, MAX_FACT_SERIE = 22, InvoiceNumberAlreadyExists = 23, Empty = 24,
        /// <summary>
        /// Other names of OK used by some callers.
        /// </summary>
        NoError = OK, SUCCESS = OK
    }

}
