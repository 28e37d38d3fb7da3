using System;
using Modelo.Auxiliar.Descripciones;
using Modelo.Servicios;
using Modelo.Servicios.ServicioFacturacion;

namespace Modelo.Entidades
{
    /// <summary>
    /// Expense or invoice record, also reused for budgets. Its description for messages is
    /// "factura", feminine.
    /// </summary>
    public class contagastos: IDescriptible
    {
        public int id { get; set; }
        public int ejercicio { get; set; }
        public DateTime fecha { get; set; }
        /// <summary>
        /// Interesa poner la serie delante
        /// </summary>
        public string numfactura { get; set; }
        public string concepto { get; set; }

        //estas propiedades se ven cuando usarfactura==true, se refiere a la cuenta 
        public string ctagasto { get; set; }

        //se usa siempre excepto cuando es Caja o Bancos y UsarCtaAcreedor!=1
        public string ctaacreedor { get; set; }
        //solo se usa si el tipo de gasto es Caja o Bancos
        public string ctacajabanco { get; set; }
        public string ctaiva { get; set; }

        public string ctairpf { get; set; }
        /// <summary>
        /// Percentages, with matching amounts below; nothing here keeps them in step.
        /// </summary>
        public double? porimpuesto { get; set; }
        public double? porrecargo { get; set; }
        public double? porirpf { get; set; }
        public double? baseimp { get; set; }
        public double? importeiva { get; set; }
        public double? importeirpf { get; set; }
        public double? total { get; set; }
        //documento y serie solo se usa cuando TipoGasto es caja o banco. Aqui guarda el numero y serie del Ingreso o Gasto
        public string documento { get; set; }
        public string serie { get; set; }

        public int? codsubusu { get; set; }
        public int? asiento { get; set; }
        public string tipoBs { get; set; }

        /// <summary>
        /// Se usa para saber si se marca la casilla "Cta. Proveedor" en "Gastos Contables"
        /// </summary>
        public short? UsarCtaAcreedor { get; set; }
        /// <summary>
        /// Se usa para saber si se marca la casilla "Usar Factura" en "Gastos Contables"
        /// </summary>
        public short? UsarFactura { get; set; }
        /// <summary>
        /// Se usa para saber si se marca la casilla "Usar IRPF" en "Gastos Contables"
        /// </summary>
        public short? UsarIrpf { get; set; }
        /// <summary>
        /// Se usa para saber si se marca la casilla "Usar pagos por plazos con fecha fija" en "Gastos Contables"
        /// </summary>
        public short? UsarPrevisionPagos { get; set; }

        //campo que se usa internamente para saber si tenemos ya un cobro o pago, realizado desde la propia factura
        /// <summary>
        /// Se usa para guardar el asiento del Pago
        /// </summary>
        public int? AsientoPago { get; set; }

        //Campos que almacenan la cuenta que estamos usando, para poder mostrar la grid mas adelante con el detalle de las facturas
        public string diario { get; set; }
        public string CtaSegSoc { get; set; }
        public double? importeSegSoc { get; set; }
        /// <summary>
        /// The int matches an item in the expense type combo, so changing the combo order changes
        /// what stored values mean.
        /// </summary>
        public int TipoGasto { get; set; } //se ve en el user control contafacrapida cmbTipoGasto
        /// <summary>
        /// Also read as ClaseCuenta further down; null counts as 0.
        /// </summary>
        public int? tipofact { get; set; }

        /// <summary>
        /// indica si se ha cargado detalle de la factura.
        /// </summary>
        public short? tienelinea { get; set; }
        public short? masdeuniva { get; set; }
        public short? masdeunirpf { get; set; }
        public short? masdeungasto { get; set; }

        public string formapago { get; set; }
        /// <summary>
        /// numero de veces que se pagará o cobrará la factura
        /// </summary>
        public int? numpagos { get; set; }
        /// <summary>
        /// se se ha marcado como usarprevisionpagos== 1, tendremos una fecha inicial y una fecha final que lo indica.
        /// </summary>
        public DateTime? fechainipagos { get; set; }
        /// <summary>
        /// se se ha marcado como usarprevisionpagos== 1, tendremos una fecha inicial y una fecha final que lo indica.
        /// </summary>
        public DateTime? fecharestopagos { get; set; }

        public string conceptopagos { get; set; }

        /// <summary>
        /// 1 si las fechas de los pagos estan fijadas
        /// </summary>
        public short? usarplazosfechafija { get; set; }
        
        /// <summary>
        /// cuenta del cliente involucrado en alguno de los campos
        /// </summary>
        public int? icodcli { get; set; }

        /// <summary>
        /// nombre del cliente involucrado en alguno de los campos
        /// </summary>
        public string nombre { get; set; }

        /// <summary>
        /// id del gasto padre si este gasto proviene de la replicacion de otro
        /// </summary>
        public int? idgastorel { get; set; }

        /// <summary>
        /// indica si el gasto proviene de un traspaso de otro, o se ha traspaso
        /// 0-no importado
        /// 1- importado desde duplicar
        /// 2- importado desde otro gasto
        /// </summary>
        public short? traspasado { get; set; }

        /// <summary>
        /// indica que tipo de factura tenia el gasto traspasado
        /// </summary>
        public int? tipofacttraspasado { get; set; }

        /// <summary>
        /// acumulado del total de los pagos
        /// </summary>
        public decimal? totalpagos { get; set; }
        /// <summary>
        /// 1 si tiene algun pago realizado
        /// </summary>
        public short? frapagada { get; set; }

        /// <summary>
        /// en caso de haber pagado lo que se considera esta factura, la fecha del ultimo pago
        /// </summary>
        public DateTime? fechapago { get; set; }

        /// <summary>
        /// En caso de estar trabajando con gastos o recibidas importadas/duplicadas, guarda el codigo de la factura original.
        /// </summary>
        public int? idtraspasado { get; set; }
        /// <summary>
        /// solo se usa cuando se clica en la pestaña cuentas, y queda una fecha prevista para cobrar o pagar
        /// </summary>
        public int? idiafechaprevpago { get; set; }

        /// <summary>
        /// cuenta contable de la caja contra la que se ha generado el asiento de pago
        /// </summary>
        public int? ccaja { get; set; }

        #region campos de la replica del proveedor
        public string sDirEntrega { get; set; }

        /// <summary>
        /// poblacion de entrega
        /// </summary>
        public string sPobDirEn { get; set; }

        /// <summary>
        /// cp de entrega
        /// </summary>
        public string sCPDirEn { get; set; }

        /// <summary>
        /// provincia de entrega
        /// </summary>
        public string sProvDirEn { get; set; }

        /// <summary>
        /// contacto de entrega
        /// </summary>
        public string sConDirEn { get; set; }

        /// <summary>
        /// telefono de contacto
        /// </summary>
        public string sTelConDirEn { get; set; }

        /// <summary>
        /// e-mail de contacto
        /// </summary>
        public string sEmailConDirEn { get; set; }

        /// <summary>
        /// primera linea de la direccion del proveedor
        /// </summary>
        public string sDirProve { get; set; }

        /// <summary>
        /// poblacion del proveedor
        /// </summary>
        public string sPobProve { get; set; }

        /// <summary>
        /// codigo postal del proveedor
        /// </summary>
        public string sCPProve { get; set; }

        /// <summary>
        /// provincia del provedor
        /// </summary>
        public string sProvProve { get; set; }
        #endregion de la replica del proveedor

        /// <summary>
        /// linea de la tabla clipagosfras
        /// </summary>
        public int? idplazos { get; set; }

        #region campos que usan los presupuestos
        /// <summary>
        /// Indica que empresa es la que emite la factura, cuando hablemos de una factura emitida. Nulo cuando hablemos de una factura recibida
        /// </summary>
        public int? icodEmisor { get; set; }

        public decimal? totaldctoeuro { get; set; }

        public decimal? dcto { get; set; }

        public int? iddiascobro { get; set; }

        public int? estado { get; set; }

        #region campos que usamos en presupuesto
        public string notas { get; set; }
        /// <summary>
        /// indica en un presupuesto  el estado en el que se encuentra(valores predeterminados)
        /// </summary>
        public string estadoPedido { get; set; }
        public string campo1 { get; set; }
        public string campo2 { get; set; }
        public string campo3 { get; set; }
        public DateTime? campofecha1 { get; set; }
        public DateTime? campofecha2 { get; set; }
        public DateTime? campofecha3 { get; set; }
        public int? idcentros { get; set; }
        public int? icodOpor { get; set; }
        #endregion campos que usamos en presupuesto
        #endregion campos que usan los presupuestos

        /// <summary>
        /// A null tipofact maps to the ClaseCuenta member with value 0. A number with no matching
        /// member still casts without error.
        /// </summary>
        public ClaseCuenta ClaseCuenta { get { return (ClaseCuenta)(tipofact ?? 0); } }

        #region IDescriptible
        /// <summary>
        /// Explicit interface members, so they are reachable only through an IDescriptible
        /// reference.
        /// </summary>
        string IDescriptible.Descripcion
        {
            get { return "factura"; }
        }

        Genero IDescriptible.Genero { get { return Genero.Femenino;} }
        #endregion
    }
}
