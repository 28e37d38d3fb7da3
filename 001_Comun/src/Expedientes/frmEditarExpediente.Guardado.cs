/*
 * Gathers the values from the tab panels of the expediente editing form into the expediente
 * entity, validates them and persists them. guardarExpediente first lets each panel write into the
 * entity, recomputing the own reference when the client changed under a global numbering setting.
 * It then checks mandatory fields and duplicates before calling the expediente service. After a
 * successful update it stores button and custom tab layout, may create an automatic actuación for
 * a new expediente, and closes the form only when asked.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Modelo.Entidades;
using Controles;
using Comun.Expedientes.Pestañas;
using Comun.Clientes.Auxiliar;
using Modelo.Auxiliar;
using System.Threading.Tasks;

namespace Comun.Expedientes
{
    using static Modelo.Factorias.Servicios;
    public partial class frmEditarExpediente : MNMultipleForm, ICambioValorNotificable, IActuNotificable {

        public delegate void ExpedienteGuardadoHandler(Object sender, expedien guardado);
        public delegate void CliPrincipalCambiadoHandler(Object sender, int icodcli);
        public delegate void TipoExpCambiadoHandler(Object sender, bool comprobarIcodcli);
        public delegate void TareaEliminadaHandler(Object sender, int codopor);

        #region Enumerados

        /// <summary>
        /// Tab identifiers: Ninguna is -1, so Notas is 0 and each following member counts up by
        /// one; Personalizada sits at 100000, far above the sequential values.
        /// </summary>
        private enum pestañas
        {
            Ninguna = -1,
            Notas,
            OtrosDatos,
            Documentación,
            Links,
            Clientes,
            Potenciales,
            Trabajadores,
            Terceros,
            Proveedores,
            Contactos,
            Contrarios,
            AbogadosPropios,
            AbogadosContrarios,
            ProcuradoresPropios,
            ProcuradoresContrarios,
            Juzgados,
            Recobros,
            Emplazamiento,
            Colaboradores,
            ExpedientesRelacionados,
            Notas2,
            Notas3,
            Notas4,
            Notas5,
            Notas6,
            PresupuestosTR,
            Fases,
            Notarias,
            Peritos,
            Compañias,
            Organismos,
            Pestaña1,
            Pestaña2,
            CompaniasSeguros,
            Pacientes,
            Alumnos,
            SesionesFormativas,
            Embargos,
            BienesInmuebles,
            Colitigantes,
            Bancos,
            Voluntarios,
            Financiadores,
            Mascotas,
            FicheroLibre1,
            FicheroLibre2,
            FicheroLibre3,
            FicheroLibre,
            FormacionBonificada,
            GeneralInmuebles,
            Talleres,
            Vehiculos,
            Inmobiliarias,
            HistorialExpediente,
            Promotoras,
            OportunidadesCliente,
            TareasCliente,
            Correos,
            ResumenEconomico,
            Pedidos,
            RecobrosOpor,
            OtrosIntervinientes,

            Personalizada = 100000
        };

        #endregion
        /// <summary>
        /// Asynchronous because creating the automatic actuación is awaited; callers that need the
        /// data stored or the form closed must await it.
        /// </summary>
        public async Task guardarExpediente(bool cerrarventana)
        {
            _expediente = null;
            // The six notes panels are copied unconditionally, whether or not their tabs are
            // shown.
            expediente.notas = pnlPestañaNotas1.getTextoNotas();
            expediente.notas2 = pnlPestañaNotas2.getTextoNotas();
            expediente.notas3 = pnlPestañaNotas3.getTextoNotas();
            expediente.notas4 = pnlPestañaNotas4.getTextoNotas();
            expediente.notas5 = pnlPestañaNotas5.getTextoNotas();
            expediente.notas6 = pnlPestañaNotas6.getTextoNotas();

            pnlPestañaOtros.GuardarDatos(_expediente, pnlPestañaOtrosDatos.TipoPestaña.Expediente);
            // Pestaña1 and Pestaña2 are written only when visible, and the TR budgets panel only
            // once initialised, so hidden or unloaded panels leave the entity's values as they
            // are.
            if (pnlPestaña1.Visible)
                pnlPestaña1.GuardarDatos(_expediente, pnlPestañaOtrosDatos.TipoPestaña.Pestaña1);
            if (pnlPestaña2.Visible)
                pnlPestaña2.GuardarDatos(_expediente, pnlPestañaOtrosDatos.TipoPestaña.Pestaña2);
            pnlPestañaEmplazamiento.GuardarDatos(expediente);
            if (pnlPestañaPresupuestosTR1.inicializado)
                pnlPestañaPresupuestosTR1.GuardarDatosExpediente(expediente);
            pnlPestañaFBonificadaExp.GuardarDatos(expediente);
            pnlDatosGeneralesExp.GuardarDatos(expediente);
            if (pnlPestañaGralInmuebles.Visible)
                pnlPestañaGralInmuebles.GuardarDatos(expediente);

            // The own reference is regenerated only when the clients tab is shown, at least one
            // per-client numbering option is Global, and the client differs from icodcliprincipal;
            // e.g. codcliente 5 with icodcliprincipal 3 triggers it, while a null codcliente never
            // does.
            if (
                (pnlPestañaClientes.Visible) &&
                (
                (configuracion.vernumexpcli == (int)Modelo.Auxiliar.GlobalEnumerados.ConfiguracionExpedientePorCliente.Global) ||
                (configuracion.vernumexpanhocliexp == (int)Modelo.Auxiliar.GlobalEnumerados.ConfiguracionExpedientePorCliente.Global)
                ) &&
                ((expediente.codcliente.HasValue) && (icodcliprincipal != expediente.codcliente))
                )
            {
                if (configuracion.vernumexpcli == (int)Modelo.Auxiliar.GlobalEnumerados.ConfiguracionExpedientePorCliente.Global)
                    expediente.srefabogado = ObtenerReferenciaPropiaPorCliente(Convert.ToInt32(expediente.codcliente));
                // When both options are Global this assignment runs second and its reference
                // replaces the one from the line above.
                if (configuracion.vernumexpanhocliexp == (int)Modelo.Auxiliar.GlobalEnumerados.ConfiguracionExpedientePorCliente.Global)
                    expediente.srefabogado = ObtenerReferenciaPropiaPorExpediente(Convert.ToInt32(expediente.codcliente), iyear, expediente.expediente);
            }
            // Set before validation, so it holds the edited client even when the save is later
            // aborted.
            icodclirelacionado = expediente.codcliente;
            // Only the first visible of the personalised, combined and summary panels writes its
            // data; the else chain skips the rest.
            if (pnlDatosPersonalizados.Visible)
                pnlDatosPersonalizados.GuardarDatos(expediente);
            else
                if (pnlDatosCombinados.Visible)
                pnlDatosCombinados.GuardarDatos(expediente);
            else
                if (pnlResumen.Visible)
                pnlResumen.GuardarDatos(expediente);

            // With mandatory fields missing the method ends without persisting and without
            // changing DialogResult.
            if (ComprobarCamposObligatorios())
            {
                // Embargos are saved before the duplicate check, so they are written even if that
                // check then refuses the expediente save.
                pnlPestañaEmbargos.GuardarDatos();

                if (!AuxFichasDuplicadas.PermitirGuardadoConDuplicados(instancia, numEmpresa, configuracion, expediente, AuxFichasDuplicadas.TransformarEnum("expediente")))
                {
                    // None keeps a modal form open when the duplicate check refuses the save.
                    DialogResult = DialogResult.None;
                    return;
                }
                ServicioExpedientes.actualizarExpediente(instancia, numEmpresa, this.expediente);

                // Button configuration and custom tabs are stored only after the expediente update
                // has run.
                GuardarDatosConfigBotones();
                gestorPestañas.persoPesManager.GuardarPestañasPersonalizadas();

                // Si es un expediente nuevo se crea una actuación automática
                if (_esExpNuevo && (configuracion.altaAutomActu == (int)Modelo.Auxiliar.GlobalEnumerados.SINO.SI))
                {
                    // A missing registration date falls back to the current moment; the returned
                    // automatic reports are then handed to the auxiliary for processing.
                    List<Modelo.Plantillas.InformeAutomatico> automaticos = await Modelo.Factorias.Servicios.ServicioHistorial.crearActuacionAutomaticaExp(instancia, numEmpresa, configuracion, inumexp, expediente.iyear, expediente.dfechaalta ?? DateTime.Now, true, contexto);
                    Comun.Historial.Auxiliar.ActuacionAuxiliar.RealizarOperacionesAutomaticas(automaticos);
                }
                // Runs after any automatic actuación, for new and existing expedientes alike.
                ControlarCierreExpedientePorValorPerso(expediente);

                // With cerrarventana false, the window stays open after a successful save. Guardar sets no
                // DialogResult of its own (under Mono it closes a modal form at once, before the save): OK is set here.
                if (cerrarventana)
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }

        }
    }
}
