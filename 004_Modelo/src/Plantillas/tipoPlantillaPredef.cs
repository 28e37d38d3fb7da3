/*
 * Numbers the predefined template kinds from 0 to 34, and adds a second set of longer names that
 * alias the same values. Description labels group several members under one display text.
 */
using System.ComponentModel;

namespace Modelo.Plantillas
{
    public enum tipoPlantillaPredef
    {
        Ninguno=0,
        Clientes=1,
        Expedientes =2,
        Alumnos=3,
        Pacientes =4,
        /// <summary>
        /// HistCli to HistExp share the label Historial, and Oportunidades and Tareas share
        /// Oportunidades, so a label alone does not identify one value.
        /// </summary>
        [Description ("Historial")]HistCli = 5,
        [Description("Historial")] HistAlum = 6,
        [Description("Historial")] HistPac = 7,
        [Description("Historial")] HistExp = 8,
        [Description("Oportunidades")] Oportunidades = 9,
        [Description("Oportunidades")] Tareas= 10,
        FactCli = 11,
        ProfCli= 12,
        PresuCli = 13,
        AlbCli = 14,
        PedidoCli = 15,
        OrdenTraCli = 16,
        FactExp = 17,
        ProfExp = 18,
        /// <summary>
        /// This member has no explicit value; it follows ProfExp = 18, becomes 19, and sits just
        /// before TicketCitas = 20.
        /// </summary>
        [Description("Gestión de Cobros")] CobrosGeneral,
        TicketCitas = 20,
        FacturaOficialProv = 21,
        Trabajador = 22,
        /// <summary>
        /// From here to CartapagoCobrocli each name repeats an earlier value and adds no new
        /// number; for example, PacienteCli equals OrdenTraCli at 16.
        /// </summary>
        Cliente = Clientes,
        AsuntosExpedientes = Expedientes,
        AlumnosClientes = Alumnos,
        PacienteCliente = Pacientes,
        HistoricoCliente = HistCli,
        HistoricoAlumno = HistAlum,
        HistoricoPaciente = HistPac,
        HistoricoExpediente = HistExp,
        Oportunidad = Oportunidades,
        Tarea = Tareas,
        FacturaOficialCliente = FactCli,
        FacturaProformaCliente = ProfCli,
        PresupuestoCliente = PresuCli,
        AlbaranCliente = AlbCli,
        PlanPedCli = PedidoCli,
        PacienteCli = OrdenTraCli,
        FacturaOficialExpediente = FactExp,
        FacturaProformaExpediente = ProfExp,
        CartapagoCobrocli = CobrosGeneral,
        Carpeta = 23,
        Efecto = 24,
        Previsiones = 25,
        BoletinPredeterminado = 26,
        Ingreso = 27,
        Remesa = 28,
        Recibo = 29,
        Orden = 30,
        FacturaRecibida = 31,
        Inmueble = 32,
        CarpetaAbierta = 33,
        AjustesCobros = 34,
        /// <summary>
        /// Ninguna and Generica both equal Ninguno, which is value 0.
        /// </summary>
        Ninguna = Ninguno,
        Generica = Ninguno
    }
}
