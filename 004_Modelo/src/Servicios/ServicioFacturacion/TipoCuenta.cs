namespace Modelo.Servicios.ServicioFacturacion
{
    /*
      Indica el tipo de concepto de una linea de factura: Honorario, Provision, Suplido o Servicio
      0 Provision
      1 Suplido
      2 Servicio
      3 Honorario
      4 Gasto
      5 Cobro
      6 Suplido Varios
      7 Articulo
      8 Descuento
      9 Invalido
       */
    public enum TipoCuenta
    {
        PROVISION = 0,
        SUPLIDO = 1,
        SERVICIO = 2,
        HONORARIO = 3,
        GASTO = 4,
        COBRO = 5,
        VARIOS = 6,
        ARTICULOS = 7,
        DESCUENTO = 8,
        INVALIDO = 9,
        /// <summary>
        /// KIT to PROVISION_SOLICITADA take 10 to 13, after INVALIDO, so INVALIDO is not the
        /// highest value.
        /// </summary>
        KIT = 10,
        DERECHO = 11,
        ANTICIPO = 12,
        PROVISION_SOLICITADA = 13,
        cuenta_provision = PROVISION,
        cuenta_suplido_honorarios = SUPLIDO,
        cuenta_cobrable_honorarios = HONORARIO,
        cuenta_no_cobrable_articulo = ARTICULOS
    }
}
