/*
 * Numbers each TipoPermisoWeb member explicitly from 0 to 82, one per member and with no gaps, so
 * casting any integer in that range yields a named entry. Because the values are written out,
 * moving lines does not renumber them. The next free number for a new member is 83.
 */
namespace Modelo.Entidades
{
    public enum TipoPermisoWeb
    {
        Correo = 0,
        Agenda = 1,
        AgendaVistaLista = 2,
        Expedientes = 3,
        Cliente = 4,
        Indicador = 5,
        Trabajador = 6,
        Potencial = 7,
        Tercero = 8,
        Paciente = 9,
        Alumno = 10,
        /// <summary>
        /// Compañía has a non-ASCII letter in its identifier, so any code naming it must keep the
        /// ñ.
        /// </summary>
        Compañía = 11,
        MascotaTutor = 12,
        Mutua = 13,
        Proveedor = 14,
        Voluntario = 15,
        Financiador = 16,
        TerceraEdad = 17,
        Historial = 18,
        Oportunidades = 19,
        Presupuestos = 20,
        Pedidos = 21,
        Albaranes = 22,
        PartesTrabajo = 23,
        FacturasOficiales = 24,
        Proformas = 25,
        /// <summary>
        /// Perso1 to Perso10 take 26 to 35, one number each.
        /// </summary>
        Perso1 = 26,
        Perso2 = 27,
        Perso3 = 28,
        Perso4 = 29,
        Perso5 = 30,
        Perso6 = 31,
        Perso7 = 32,
        Perso8 = 33,
        Perso9 = 34,
        Perso10 = 35,
        Honorarios = 36,
        Abogados = 37,
        Contrarios = 38,
        Procuradores = 39,
        Juzgados = 40,
        Organismos = 41,
        Contactos = 42,
        Colaboradores = 43,
        Talleres = 44,
        Peritos = 45,
        Poderes = 46,
        ControlHistorial = 47,
        ControlOportunidades = 48,
        ControlCuentas = 49,
        ControlObligaciones = 50,
        ControlVencimientos = 51,
        ControlCobros = 52,
        ControlPlanTrabajo = 53,
        ControlCobrosPolizas = 54,
        Odontograma = 55,
        CalendarioClases = 56,
        Obligaciones = 57,
        Medicacion = 58,
        Vencimientos = 59,
        Centros = 60,
        PlantillasRtf = 61,
        Pictograma = 62,
        ArticulosPredefinidos = 63,
        ObligacionesPredefinidas = 64,
        GestionCobros = 65,
        SalaEspera = 66,
        Documentacion = 67,
        Pediatria = 68,
        Periodontograma = 69,
        ConsolaSage = 70,
        ConsolaStock = 71,
        /// <summary>
        /// ValorVacio is an ordinary member numbered 72, not a default; the zero value of this enum
        /// is Correo.
        /// </summary>
        ValorVacio = 72,
        Lexnet = 73,
        LexnetNoHomologado = 74,
        DocManager = 75,
        VerLED = 76,
        LibrosFacturas = 77,
        Economico = 78,
        DocumentacionInterna = 79,
        Analytics = 80,
        ControlHorario = 81,
        AtencionCliente = 82,

    }
}
