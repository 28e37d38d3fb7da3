/*
 * Numbers every kind of template target, from people records and invoice types to single
 * documents, with values running 0 to 87. Some members carry a System.ComponentModel Description
 * that gives a folder-style path or a display label in place of the member name. Two further names
 * are aliases of earlier values.
 */
using System.ComponentModel;

namespace Modelo.Plantillas
{
    public enum tipoPlantilla
    {
        Ninguno = 0, Clientes = 1,
        Pacientes = 2,
        Alumnos = 3, Bancos = 4, Contactos =5,
        /// <summary>
        /// Each of the Oficial, Albaran, OrdenTrabajo, Pedidos, Presupuestos and Proformas pairs
        /// shares one Description path, so one path maps back to two values.
        /// </summary>
        Expedientes =6, [Description("Facturas\\Oficiales")] OficialClientes = 7,
        [Description("Facturas\\Oficiales")]OficialExpedientes = 8, [Description("Facturas\\Albaranes")]AlbaranClientes = 9, 
         [Description("Facturas\\Albaranes")] AlbaranExpedientes =10, [Description("Facturas\\Órdenes de Trabajo")] OrdenTrabajoClientes = 11,
         [Description("Facturas\\Órdenes de Trabajo")] OrdenTrabajoExpedientes=  12,
         [Description("Facturas\\Pedidos")] PedidosClientes= 13, [Description("Facturas\\Pedidos")]
        PedidosExpedientes = 14, [Description("Facturas\\Presupuestos")] PresupuestosClientes = 15, [Description("Facturas\\Presupuestos")]PresupuestosExpedientes = 16,
        [Description("Facturas\\Proformas")]ProformasClientes = 17, [Description("Facturas\\Proformas")] ProformasExpedientes = 18,
        FicheroLibre1= 19,
        FicheroLibre2 =20, FicheroLibre3 = 21, Cobros =22, Empresa=23,
        Recetas = 24, Recibos=25, Remesas =26, HistorialCliente =27, HistorialExpediente =28,
        Contrarios =29, Abogados =30, Procuradores =31,Colaboradores=32, Juzgados=33, 
        Organismos=34, Poderes=35, Odontogramas = 36, OdontogramaPresupuestos = 37, 
        Formularios = 38, Oportunidades =39, OportunidadesGeneral=40,
        Potenciales=41, Trabajadores=42,Terceros=43,Compañias=44,Mascotas=45,Mutuas=46,
        Proveedores=47, Voluntarios=48, Financieras=49,TerceraEdad=50, 
        /// <summary>
        /// CobrosGeneral, Bonos and PersonasAtendidas take the implicit values 53, 54 and 55 after
        /// PedidosRecibidos = 52, which meets the explicit Usuarios = 56; inserting a member here
        /// would shift them.
        /// </summary>
        FacturasRecibidas = 51, PedidosRecibidos = 52, [Description("Gestión de Cobros")] CobrosGeneral, Bonos,
        [Description("Personas Atendidas")] PersonasAtendidas,
        [Description("Usuarios")] Usuarios = 56,
        PlantillaProyecto = 57,
        FACTURA = 58,
        PRESUPUESTO = 59,
        COPIA_COBRO = 60,
        SUMA = 61,
        Actuacion = 62,
        Beneficiarios = 63,
        Plazosvc = 64,
        Gasto = 65,
        Liquidacion = 66,
        Conta3 = 67,
        Efecto = 68,
        Orden = 69,
        Inmuebles = 70,
        Parentesco = 71,
        IncidenciaHorario = 72,
        MaquinitaCaja = 73,
        calificacion = 74,
        Cliente = 75,
        cliente = 76,
        Expediente = 77,
        Tipocli = 78,
        Tipopacli = 79,
        Trabajador = 80,
        FichaCliente = 81,
        FacturasProv = 82,
        ParteTrabajo = 83,
        PrevisionCobros = 84,
        /// <summary>
        /// Ninguna and Oportunidad reuse the values 0 and 39, so turning those numbers back into a
        /// name may give either spelling.
        /// </summary>
        Ninguna = Ninguno,
        Oportunidad = Oportunidades,
        Documento = 85,
        Pdf = 86,
        /// <summary>
        /// The label of DocumentoIP is Documento, the same text as the name of member 85.
        /// </summary>
        [Description("Documento")] DocumentoIP = 87
    }
}
