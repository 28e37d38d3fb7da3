/*
 * Resolves, for each predefined template kind, where a company's chosen template id is stored and
 * which registry flag goes with that kind. getCampoConfig maps a kind to a column of the config
 * table, and getCampoConfigPlantillas maps it to a setting name in configplantillas. No kind
 * appears in both switches, so buscarIdPlantillaPredef tries the first and falls back to the
 * second. imprimirConPlantillaPredefinida then loads the linedcto record for a positive id through
 * ServicioPlantillas. getClave and cargarClaveRegistroNoMostarVentana turn a kind into an integer
 * flag read from the Plantillas registry folder, and the class keeps no mutable state of its own.
 */
using Modelo;
using Modelo.Configuracion;
using Modelo.Entidades;
using Modelo.Entidades.Plantillas;
using Modelo.Plantillas;
using System;

namespace Comun.PlantillasWord.Auxiliar
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Static helpers only: callers pass the instance name and company number on every call instead
    /// of the class holding a context.
    /// </summary>
    public static class AuxPlantillaPredef
    {
        /// <summary>
        /// Registry folder under which cargarClaveRegistroNoMostarVentana reads every per-kind
        /// flag.
        /// </summary>
        private const string CarpetaRegistro = "Plantillas";

        /// <summary>
        /// Registry value names, one per kind, returned by getClave; the Hist, Opor, Tarea and
        /// Cobros names belong to kinds whose template id lives in configplantillas rather than in
        /// the config table.
        /// </summary>
        public const string ClaveNoMostrarVentanaSelPlanCli = "NoMostrarVentanaSelPlanCli";
        public const string ClaveNoMostrarVentanaSelPlanExp = "NoMostrarVentanaSelPlanExp";
        public const string ClaveNoMostrarVentanaSelPlanAlum = "NoMostrarVentanaSelPlanAlum";
        public const string ClaveNoMostrarVentanaSelPlanPac = "NoMostrarVentanaSelPlanPac";
        public const string ClaveNoMostrarVentanaSelPlanOpor = "NoMostrarVentanaSelPlanOpor";
        public const string ClaveNoMostrarVentanaSelPlanTarea = "NoMostrarVentanaSelPlanTarea";
        public const string ClaveNoMostrarVentanaSelPlanHistCli = "NoMostrarVentanaSelPlanHistCli";
        public const string ClaveNoMostrarVentanaSelPlanHistExp = "NoMostrarVentanaSelPlanHistExp";
        public const string ClaveNoMostrarVentanaSelPlanHistAlum = "NoMostrarVentanaSelPlanHistAlum";
        public const string ClaveNoMostrarVentanaSelPlanHistPac = "NoMostrarVentanaSelPlanHistPac";
        public const string ClaveNoMostrarVentanaSelPlanFactCli = "NoMostrarVentanaSelPlanFactCli";
        public const string ClaveNoMostrarVentanaSelPlanProfCli = "NoMostrarVentanaSelPlanProfCli";
        public const string ClaveNoMostrarVentanaSelPlanAlbCli = "NoMostrarVentanaSelPlanAlbCli";
        public const string ClaveNoMostrarVentanaSelPlanPresuCli = "NoMostrarVentanaSelPlanPresuCli";
        public const string ClaveNoMostrarVentanaSelPlanPedCli = "NoMostrarVentanaSelPlanPedCli";
        public const string ClaveNoMostrarVentanaSelPlanOrdTraCli = "NoMostrarVentanaSelPlanOrdTraCli";
        public const string ClaveNoMostrarVentanaSelPlanFactExp = "NoMostrarVentanaSelPlanFactExp";
        public const string ClaveNoMostrarVentanaSelPlanProfExp = "NoMostrarVentanaSelPlanProfExp";
        public const string ClaveNoMostrarVentanaSelCobros = "NoMostrarVentanaSelCobros";

        /// <summary>
        /// Returns the config-table column holding the company's predefined template id for the
        /// kinds stored there, or an empty string for any other kind, which buscarIdPlantillaPredef
        /// reads as the signal to try configplantillas. Example: FacturaOficialCliente gives
        /// idplantillafactoficli, while HistoricoCliente falls to default and gives an empty
        /// string.
        /// </summary>
        public static string getCampoConfig(tipoPlantillaPredef tipoPlanPredef)
        {
            // Empty rather than null, so string.IsNullOrEmpty in buscarIdPlantillaPredef treats an
            // unmapped kind as missing.
            string campo = "";

            switch (tipoPlanPredef)
            {
                case tipoPlantillaPredef.Cliente: //Clientes
                    campo = "idplantillacli";
                    break;
                case tipoPlantillaPredef.AsuntosExpedientes: //Expedientes
                    campo = "idplantillaexp";
                    break;
                case tipoPlantillaPredef.AlumnosClientes: //Alumnos
                    campo = "idplantillaalumno";
                    break;
                case tipoPlantillaPredef.PacienteCliente: //Paciente
                    campo = "idplantillapaciente";
                    break;
                case tipoPlantillaPredef.FacturaOficialCliente: //Factura oficial cliente
                    campo = "idplantillafactoficli";
                    break;
                case tipoPlantillaPredef.FacturaProformaCliente: //Factura proforma cliente
                    campo = "idplantillafactprofcli";
                    break;
                case tipoPlantillaPredef.AlbaranCliente: //Albaran cliente
                    campo = "idplantillafactalbcli";
                    break;
                case tipoPlantillaPredef.PresupuestoCliente: //Presupuesto cliente
                    campo = "idplantillafactprescli";
                    break;
                case tipoPlantillaPredef.PlanPedCli: //Pedido cliente
                    campo = "idplantillafactpedcli";
                    break;
                case tipoPlantillaPredef.PacienteCli: //Ordenes de trabajo cliente (paciente)
                    campo = "idplantillafactpartecli";
                    break;
                case tipoPlantillaPredef.FacturaOficialExpediente: //Factura oficial expedientes
                    campo = "idplantillafactofiexp";
                    break;
                case tipoPlantillaPredef.FacturaProformaExpediente: //Factura proforma expedientes
                    campo = "idplantillafactprofexp";
                    break;
                // Kinds handled by getCampoConfigPlantillas, and kinds in neither table such as
                // Ninguna, end up here.
                default:
                    break;
            }

            return campo;
        }

        /// <summary>
        /// Returns the configplantillas setting name for the kinds not covered by getCampoConfig,
        /// or an empty string otherwise. Example: Trabajador gives plantillaTrabajadores, while
        /// Cliente, already mapped by getCampoConfig, gives an empty string here.
        /// </summary>
        public static string getCampoConfigPlantillas(tipoPlantillaPredef tipoPlanPredef)
        {
            string campo = "";

            switch (tipoPlanPredef)
            {
                case tipoPlantillaPredef.HistoricoCliente: //Clientes (Plantilla historico)
                    campo = "plantillaHisCli";
                    break;
                case tipoPlantillaPredef.HistoricoExpediente: //Expedientes (Plantilla historico)
                    campo = "plantillaHisExp";
                    break;
                case tipoPlantillaPredef.HistoricoAlumno: //Alumnos (Plantilla historico)
                    campo = "plantillaHisAlum";
                    break;
                case tipoPlantillaPredef.HistoricoPaciente: //Pacientes (Plantilla historico)
                    campo = "plantillaHisPac";
                    break;
                case tipoPlantillaPredef.Oportunidad: //Oportunidad
                    campo = "plantillaOportunidad";
                    break;
                case tipoPlantillaPredef.Tarea: //Tareas
                    campo = "plantillaTarea";
                    break;
                case tipoPlantillaPredef.CartapagoCobrocli: //Cobros
                    campo = "PlantillaPrevcobros";
                    break;
                // TicketCitas, FacturaOficialProv and Trabajador have a template setting but no
                // case in getClave, which returns an empty string for them.
                case tipoPlantillaPredef.TicketCitas: //Citas
                    campo = "ticketCita";
                    break;
                case tipoPlantillaPredef.FacturaOficialProv:
                    campo = "plantillaCompras";
                    break;
                case tipoPlantillaPredef.Trabajador:
                    campo = "plantillaTrabajadores";
                    break;
                default:
                    break;
            }

            return campo;
        }

        /// <summary>
        /// Maps a kind to its registry value name from the constants above, covering both
        /// config-table and configplantillas kinds except TicketCitas, FacturaOficialProv and
        /// Trabajador; those and any unmapped kind give an empty string.
        /// </summary>
        public static string getClave(tipoPlantillaPredef tipoPlanPredef)
        {
            string clave = "";
            switch (tipoPlanPredef)
            {
                case tipoPlantillaPredef.Cliente: //Clientes (Plantilla predefinida)
                    clave = ClaveNoMostrarVentanaSelPlanCli;
                    break;
                case tipoPlantillaPredef.AsuntosExpedientes: //Expedientes (Plantilla predefinida)
                    clave = ClaveNoMostrarVentanaSelPlanExp;
                    break;
                case tipoPlantillaPredef.AlumnosClientes: //Alumnos (Plantilla predefinida)
                    clave = ClaveNoMostrarVentanaSelPlanAlum;
                    break;
                case tipoPlantillaPredef.PacienteCliente: //Pacientes (Plantilla predefinida)
                    clave = ClaveNoMostrarVentanaSelPlanPac;
                    break;
                case tipoPlantillaPredef.FacturaOficialCliente: //Factura oficial cliente (Plantilla predefinida)
                    clave = ClaveNoMostrarVentanaSelPlanFactCli;
                    break;
                case tipoPlantillaPredef.FacturaProformaCliente: //Factura proforma cliente (Plantilla predefinida)
                    clave = ClaveNoMostrarVentanaSelPlanProfCli;
                    break;
                case tipoPlantillaPredef.AlbaranCliente: //Albaran cliente (Plantilla predefinida)
                    clave = ClaveNoMostrarVentanaSelPlanAlbCli;
                    break;
                case tipoPlantillaPredef.PresupuestoCliente: //Presupuesto cliente (Plantilla predefinida)
                    clave = ClaveNoMostrarVentanaSelPlanPresuCli;
                    break;
                case tipoPlantillaPredef.PlanPedCli: //Pedido cliente (Plantilla predefinida)
                    clave = ClaveNoMostrarVentanaSelPlanPedCli;
                    break;
                case tipoPlantillaPredef.PacienteCli: //Ordenes de trabajo cliente (Plantilla predefinida)
                    clave = ClaveNoMostrarVentanaSelPlanOrdTraCli;
                    break;
                case tipoPlantillaPredef.FacturaOficialExpediente: //Factura oficial expedientes (Plantilla predefinida)
                    clave = ClaveNoMostrarVentanaSelPlanFactExp;
                    break;
                case tipoPlantillaPredef.FacturaProformaExpediente: //Factura proforma expedientes (Plantilla predefinida)
                    clave = ClaveNoMostrarVentanaSelPlanProfExp;
                    break;
                case tipoPlantillaPredef.HistoricoCliente: //Clientes (Plantilla historico)
                    clave = ClaveNoMostrarVentanaSelPlanHistCli;
                    break;
                case tipoPlantillaPredef.HistoricoExpediente: //Expedientes (Plantilla historico)
                    clave = ClaveNoMostrarVentanaSelPlanHistExp;
                    break;
                case tipoPlantillaPredef.HistoricoAlumno: //Alumnos (Plantilla historico)
                    clave = ClaveNoMostrarVentanaSelPlanHistAlum;
                    break;
                case tipoPlantillaPredef.HistoricoPaciente: //Pacientes (Plantilla historico)
                    clave = ClaveNoMostrarVentanaSelPlanHistPac;
                    break;
                case tipoPlantillaPredef.Oportunidad: //Oportunidad (Plantilla predefinida)
                    clave = ClaveNoMostrarVentanaSelPlanOpor;
                    break;
                case tipoPlantillaPredef.Tarea: //Tareas (Plantilla predefinida)
                    clave = ClaveNoMostrarVentanaSelPlanTarea;
                    break;
                case tipoPlantillaPredef.CartapagoCobrocli: //Cobros (Plantilla predefinida)
                    clave = ClaveNoMostrarVentanaSelCobros;
                    break;
                default:
                    break;
            }

            return clave;
        }

        /// <summary>
        /// Reads the kind's flag from the Plantillas registry folder and returns it as an integer,
        /// 0 when the stored value is missing or empty. A stored "1" gives 1; a stored value that
        /// is not an integer makes Convert.ToInt32 throw FormatException, which is not caught here.
        /// </summary>
        public static int cargarClaveRegistroNoMostarVentana(tipoPlantillaPredef tipoPlanPredef)
        {
            // For kinds with no case in getClave this is an empty string, and that empty name is
            // still passed to Registro.leerClave.
            string clave = getClave(tipoPlanPredef);
            int nsm = 0;
            string m = Registro.leerClave(CarpetaRegistro, clave);
            if (!string.IsNullOrEmpty(m))
                nsm = Convert.ToInt32(m);

            return nsm;
        }

        /// <summary>
        /// Returns the predefined template id for the kind, or -1 when the kind maps to no field
        /// or, for configplantillas kinds, when no row exists. For config-table kinds the result is
        /// whatever buscarPlantillaPredefEnConfig returns, so imprimirConPlantillaPredefinida tests
        /// for a positive id rather than for -1.
        /// </summary>
        public static int buscarIdPlantillaPredef(string instancia, int numEmpresa, tipoPlantillaPredef tipoPlanPredef)
        {
            int id = -1;
            string campo = getCampoConfig(tipoPlanPredef);
            // Config-table kinds never reach the configplantillas lookup, even when the config
            // column yields no template.
            if (!string.IsNullOrEmpty(campo))
                //Buscamos en la tabla config
                id = ServicioPlantillas.buscarPlantillaPredefEnConfig(instancia, numEmpresa, campo);
            else
            {
                campo = getCampoConfigPlantillas(tipoPlanPredef);
                if (!string.IsNullOrEmpty(campo))
                {
                    //Buscamos en la tabla configplantillas
                    configplantillas cfgPlant = ServicioPlantillas.buscarConfigplantillas(instancia, numEmpresa, campo);
                    // A missing configplantillas row leaves id at -1; otherwise its valor is
                    // returned as it is.
                    if (cfgPlant != null)
                        id = cfgPlant.valor;
                }
            }
            return id;
        }

        /// <summary>
        /// Returns the template line record for the company's predefined template of this kind, or
        /// null when there is none; GestionPlantillasWord uses null as the cue to show the
        /// selection dialog.
        /// </summary>
        public static linedcto imprimirConPlantillaPredefinida(string instancia, int numEmpresa, tipoPlantillaPredef tipoPlanPredef)
        {
            linedcto lin = null;

            int id = buscarIdPlantillaPredef(instancia, numEmpresa, tipoPlanPredef);

            // Ids of 0 or below, including the -1 not-found value, skip the lookup and return
            // null.
            if (id > 0)
                lin = ServicioPlantillas.buscarLinedcto(instancia, numEmpresa, id);

            return lin;
        }
    }
}
