/*
 * Assigns each ModulosControl member a fixed, explicit number, from Historial at 0 to
 * ClientesPotenciales at 149. Declaration order does not decide any value, and the list is not in
 * strict numeric order, so a member can be inserted anywhere. Reusing a number already taken would
 * make the new name an alias of that member. Descriptions holding display text appear on most
 * members up to 51 and on Documentacion (65), and on no other member.
 */
using System.ComponentModel;

namespace Modelo.Gestor
{
    public enum ModulosControl
    {
        /// <summary>
        /// Historial is 0, the default of an unset field, and has no Description.
        /// </summary>
        Historial = 0,

        [Description("Control de Oportunidades")]
        Oportunidades = 1,

        Cuentas = 2,

        Obligaciones = 3,

        Vencimientos = 4,

        [Description("Control de Cobros")]
        PrevisionCobros = 5,

        [Description("Planes de Trabajo")]
        PIAS = 6,

        /// <summary>
        /// CobroMutuas takes its text from AuxModulosControl, so it shows "N/D"; changing that
        /// constant changes this description.
        /// </summary>
        [Description(AuxModulosControl.NO_DISPONIBLE_DESCRIPTION)]
        CobroMutuas = 7,

        [Description("Rentabilidad Clientes")]
        RentabilidadClientes = 8,
        [Description("Rentabilidad Expedientes")]
        RentabilidadExpedientes = 9,
        [Description("Rentabilidad Trabajadores")]
        RentabilidadTrabajadores = 10,

        [Description("Control de Medicación")]
        Medicacion = 11,

        [Description("Movimiento de Stock")]
        Stock = 12,

        [Description("Control Cobros Pólizas")]
        CobrosPólizas = 13,

        [Description("Control de Camas")]
        Camas = 14,

        /// <summary>
        /// Proyectos (15) carries the text "Atención al Cliente", while AtencionCliente (49)
        /// carries "Control de Tareas"; any lookup by text follows these strings, not the names.
        /// </summary>
        [Description("Atención al Cliente")]
        Proyectos = 15,

        [Description("Tratamientos")]
        Tratamientos = 16,

        [Description("Control Peticiones")]
        ControlPeticiones = 17,

        [Description("Controles Médicos")]
        ControlesMedicos = 18,

        [Description("Control Stock")]
        ControlStock = 19,

        Ventas = 20,

        Facturas = 21,

        /// <summary>
        /// Numbering jumps from Facturas at 21 to Proformas at 24; no member holds 22 or 23, so
        /// casting either gives an unnamed value.
        /// </summary>
        Proformas = 24,

        Albaranes = 25,

        Pedidos = 26,

        Presupuestos = 27,

        [Description("Órdenes de Trabajo")]
        OrdenesTrabajo = 28,

        [Description("Control de Potenciales")]
        ControlPotenciales = 29,

        [Description("Control de Clientes")]
        ControlClientes = 30,

        [Description("Control de Expedientes")]
        ControlExpedientes = 31,

        [Description("Control de Servicios y Artículos")]
        ControlServiciosArticulos = 32,

        [Description("Control de Bonos")]
        ControlBonos_2 = 33,

        [Description("Proveedores")]
        ControlProveedores = 34,

        [Description("Control de Compras")]
        ControlCompras = 35,

        [Description("Control de Correos")]
        ControlCorreos = 36,

        [Description("Pacientes")]
        ControlPacientes = 37,

        [Description("Alumnos")]
        ControlAlumnos = 38,

        [Description("Time Report")]
        TimeReport = 39,

        [Description("Trabajadores")]
        ControlTrabajadores = 40,

        [Description("Terceros")]
        Terceros = 41,

        [Description("Aseguradoras")]
        Mutuas = 42,

        [Description("Compañías")]
        Compañias = 43,

        [Description("Voluntarios")]
        Voluntarios = 44,

        [Description("Control de Financiadores")]
        ControlFinanciadores = 45,

        [Description("Tutores")]
        Tutores = 46,

        [Description("Valoraciones")]
        Valoraciones = 47,

        [Description("Facturas Recibidas")]
        FacturasRecibidas = 48,

        [Description("Control de Tareas")]
        AtencionCliente = 49,

        [Description("Control de Comisiones")]
        Comisiones = 50,

        /// <summary>
        /// Compras (51) shares the text "Control de Compras" with ControlCompras (35), so the text
        /// alone does not identify one member.
        /// </summary>
        [Description("Control de Compras")]
        Compras = 51,

        FACTURAS_CLIENTE_RAPIDA = 52,

        dialogos_profesionales = 53,

        /// <summary>
        /// FACTURAS_CLIENTES is declared between 53 and 54 but holds 66; with explicit values,
        /// position in the list has no effect on the number.
        /// </summary>
        FACTURAS_CLIENTES = 66,

        PREVISION_DE_COBROS = 54,

        GEXPEDIENTES = 55,

        GPRESUPUESTOSCAB = 56,

        GPEDIDOSCAB = 57,

        GFACTURAS = 58,

        GCOBROS = 59,

        GPAGOS = 60,

        GCOMPRASCAB = 61,

        GALBARANESCAB = 62,

        prArticulo = 63,

        tarifasArticulosCliente = 64,

        [Description("Documentación")]
        Documentacion = 65,

        /// <summary>
        /// Agendacion is 67, following Documentacion at 65 and the earlier-declared 66.
        /// </summary>
        Agendacion = 67,

        /// <summary>
        /// AGENDA (68) and Agenda (71) differ only in letter case and are separate members; the
        /// same holds for Facturacion and FACTURACION, and for Expedientes and EXPEDIENTES.
        /// </summary>
        AGENDA = 68,

        GNOTAS = 69,

        AGENDAHORARIO = 70,

        Agenda = 71,

        Local = 72,

        PalantirControlClases = 73,

        Almacen = 74,

        PRODUCTOS = 75,

        EClientes = 76,

        /// <summary>
        /// fichaCliente is 78; no member holds 77.
        /// </summary>
        fichaCliente = 78,

        ModuloClientesPerso = 79,

        ModuloOportunidadesPerso = 80,

        AlmacenDatos = 81,

        mcComisiones = 82,

        modifcli = 83,

        modifexp = 84,

        HistorialCrm = 85,

        TareasCrm = 86,

        MODULO_CONSULTA_LOG = 87,

        MODULO_AUDITORIA_CLIENTE = 88,

        MODULO_NM_AUDITORIAEXPEDIENTE = 89,

        Expedientes = 90,

        Asesoria = 91,

        Generico_Cobros = 92,

        Facturacion = 93,

        Bibliogestor = 94,

        PViewCabCliente = 95,

        PrevisionCobrosClientes = 96,

        AdjuntosClientes = 97,

        ExpedientesCli = 98,

        Contactos = 99,

        AlbaranesCliente = 100,

        TipoExpNuevo = 101,

        EXPEDIENTES_GENERAL = 102,

        FormAltaPrevCobros = 103,

        /// <summary>
        /// Ninguno is an ordinary member at 104, not zero.
        /// </summary>
        Ninguno = 104,

        Ficha = 105,

        FACTURACION = 106,

        ParteTrabajo = 107,

        Cobros = 108,

        TablaSeis = 109,

        Actuaciones = 110,

        Principal = 111,

        EXPEDIENTES = 112,

        RECOBROS = 113,

        pnlDatosOportunidad = 114,

        CONTROLSTOCKRECURSO = 115,

        TIMELINE_EXPEDIENTE = 116,

        TIMELINE_CLIENTE = 117,

        TIMELINE_COMERCIAL = 118,

        RELACIONES_COMERCIALES = 119,

        TIMELINE_ASESOR = 120,

        LOTES_FACTURAS_EMITIDAS = 121,

        ADJUNTOS_CONSULTA = 122,

        CLIENTES_OBLIGACIONES = 123,

        CLIENTES_VENCIMIENTOS = 124,

        ENVIO_NOTIFICACION = 125,

        CLIENTES = 126,

        POTENCIALES = 127,

        BONOS = 128,

        PREVCOBROS = 129,

        COL_OPORTUNIDADES = 130,

        OPORTUNIDADES_HIST = 131,

        DESPACHO_OPORTUNIDADES = 132,

        ControlTareas = 133,

        ControlHistorial = 134,

        ControlOportunidades = 135,

        Correo_HistorialActuaciones = 136,

        TODOS = 137,

        intNavegadorHistoricoControl = 138,

        sesionesFormativas = 139,

        Modulo_Clientes = 140,

        Modulo_Trabajadores = 141,

        USUARIOS = 142,

        frmEditarHistorial = 143,

        modoOportunidades = 144,

        modoTareas = 145,

        modoPedidos = 146,

        pnAgenda = 147,

        Cliente = 148,

        /// <summary>
        /// ClientesPotenciales, at 149, is the highest value; a new member needs an unused number,
        /// such as 150.
        /// </summary>
        ClientesPotenciales = 149

    }
}
