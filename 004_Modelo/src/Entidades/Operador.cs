/*
 * Holds one operator's settings and rights as flat properties, most of them int flags, bools or
 * nullable ints. OperadorFromDataRow builds the object from a DataRow through
 * GenericEntityHelper.FromDataRow and then copies the "operador" column into Operador1. The
 * computed properties and both PermisoAccionActivado overloads turn flags into booleans, granting
 * only where a flag equals 1. OperadorPuedePublicar also needs the global plan_web setting.
 */
using System;
using System.Data;
using Modelo.DAOs.Factorias;
using Modelo.Entidades.Generic;

namespace Modelo.Entidades
{
    /// <summary>
    /// Serializable lets runtime serializers copy the object through the backing fields of its
    /// auto-properties. A new property of a non-serializable type would make such serialization
    /// throw, while computed properties like OperadorTsCliEco have no field and are not stored.
    /// </summary>
    [Serializable]
    public class Operador
    {
        /// <summary>
        /// Wherever the members below read an int flag, they test it against 1, so 0, 2 or -1 all
        /// count as not granted; keep that rule when adding a new check.
        /// </summary>
        public int AboPer { get; set; }
        public int accesoWeb { get; set; }
        public int ActuPer { get; set; }
        public int Agenda { get; set; }
        public int AgendaPer { get; set; }
        public int alertas { get; set; }
        public int AltaExh { get; set; }
        /// <summary>
        /// Nullable ints such as AltaExp can hold null. In C#, null == 1 is false, so a null flag
        /// reads as not granted in that kind of test.
        /// </summary>
        public int? AltaExp { get; set; }
        /// <summary>
        /// AltaPer gates both Nueva and Duplicar in PermisoAccionActivado, so setting it to
        /// anything but 1 blocks creating and copying together.
        /// </summary>
        public int AltaPer { get; set; }
        /// <summary>
        /// Some rights are bool rather than int; for those, the value itself is the answer and no
        /// comparison with 1 applies.
        /// </summary>
        public bool AlumnosPer { get; set; }
        public int AutoguardarCorreoCada { get; set; }
        public bool bActuPredefAlta { get; set; }
        public bool bActuPredefBaja { get; set; }
        public bool bActuPredefModif { get; set; }
        public int BajaExh { get; set; }
        public int BajaExp { get; set; }
        /// <summary>
        /// BajaPer alone decides Eliminar in PermisoAccionActivado.
        /// </summary>
        public int BajaPer { get; set; }
        public int Balances { get; set; }
        public int BancosPer { get; set; }
        public bool bAutoguardarCorreo { get; set; }
        public int bcambiarusuario { get; set; }
        public int bcobrosper { get; set; }
        public int bcontrolcuentas { get; set; }
        /// <summary>
        /// A bcontroldocumentos value of 1 is the only thing that allows DocManagerAbrir in
        /// PermisoAccionActivado.
        /// </summary>
        public int bcontroldocumentos { get; set; }
        public int bcontrolhistorial { get; set; }
        public bool bControlRentabilidad { get; set; }
        public bool bEditarTurnosTrab { get; set; }
        public int bExcelPlantillas { get; set; }
        public int bgraficanegocio { get; set; }
        public int bmodifalertaficha { get; set; }
        public bool bModifArqueo { get; set; }
        public bool bmodifCliBaja { get; set; }
        public bool bmodifCuentasCliBaja { get; set; }
        public bool bmodifCuentasExpBaja { get; set; }
        public int? bModifDatContOpor { get; set; }
        public bool bmodifExpBaja { get; set; }
        public bool bmodifHistCliBaja { get; set; }
        public bool bmodifHistExpBaja { get; set; }
        public int bModifOporFact { get; set; }
        public int bmostrarfichatrab { get; set; }
        public bool bMostrarHistorialAlum { get; set; }
        public bool bMostrarHistorialCli { get; set; }
        public bool bMostrarHistorialCliPot { get; set; }
        public bool bMostrarHistorialCom { get; set; }
        public bool bMostrarHistorialFin { get; set; }
        public bool bMostrarHistorialMas { get; set; }
        public bool bMostrarHistorialMut { get; set; }
        public bool bMostrarHistorialPac { get; set; }
        public bool bMostrarHistorialProv { get; set; }
        public bool bMostrarHistorialTer { get; set; }
        public bool bMostrarHistorialTerEdad { get; set; }
        public bool bMostrarHistorialTrab { get; set; }
        public bool bMostrarHistorialVol { get; set; }
        public bool bMostrarModValoraciones { get; set; }
        public bool bMostrarPestanaTR { get; set; }
        public bool bNoEditarDesplegables { get; set; }
        public bool bOcultarBDTerceros { get; set; }
        public int bocultarbtncobrar { get; set; }
        public bool bOcultarCosteHist { get; set; }
        public int bocultarhistgrupo { get; set; }
        public bool bOcultarIndicadoresEconom { get; set; }
        public bool bOcultarIndicadoresHisto { get; set; }
        public bool bOcultarPrecioHist { get; set; }
        public int bocultarsaldohist { get; set; }
        public int bocultartelemarkgrupo { get; set; }
        public int borraroutlook { get; set; }
        /// <summary>
        /// Stored as short? rather than int, so any value assigned here must fit in 16 bits or be
        /// null.
        /// </summary>
        public short? bpestanaagrupadahist { get; set; }
        public bool bSeparadorGuiones { get; set; }
        public bool bTabContableProveedores { get; set; }
        public int BusActExhConsul { get; set; }
        public int BusActExpConsul { get; set; }
        public int BusActVarConsul { get; set; }
        public int BusCuenExhConsul { get; set; }
        public int BusCuenExpConsul { get; set; }
        public int BusCuenVarConsul { get; set; }
        public int BusExhConsul { get; set; }
        public int BusExpConsul { get; set; }
        public int BusVarConsul { get; set; }
        public bool bverAlertasDashboard { get; set; }
        public bool bverAlmPredefCS { get; set; }
        public bool bverArticuloCS { get; set; }
        public bool bverbtnAltaArt { get; set; }
        public bool bverbtnBajaArt { get; set; }
        public bool bverbtnImpExcArt { get; set; }
        public bool bverbtnModifArt { get; set; }
        public bool bverCamposArt { get; set; }
        public bool bverControlStockCS { get; set; }
        public bool bverDatosGenerales { get; set; }
        public bool bverFuenteOpor { get; set; }
        public bool bverGestionKitCS { get; set; }
        public bool bverHistorialDashboard { get; set; }
        public bool bverIndicaDashboard { get; set; }
        public bool bverKitCS { get; set; }
        public bool bverMovStockCS { get; set; }
        public bool bverPerfilDashboard { get; set; }
        public bool bverPesStockArt { get; set; }
        public int? bverpresupuesto { get; set; }
        public bool bverProveedorArt { get; set; }
        public bool bverSoloNomCli { get; set; }
        public int CambiaPasswdPer { get; set; }
        public int ChequearMail { get; set; }
        public int cierreper { get; set; }
        /// <summary>
        /// Clave is a plain string like the other properties, so it is copied with the rest of the
        /// object wherever the object is serialized or passed.
        /// </summary>
        public string Clave { get; set; }
        public int CliConPer { get; set; }
        public int CliPer { get; set; }
        public int clipotenper { get; set; }
        public bool CobrosPer { get; set; }
        public int CodOpe { get; set; }
        public int? codtrabajador { get; set; }
        public string colorSeleccionGrid { get; set; }
        public int ColabPer { get; set; }
        public int ConfigCorreoPer { get; set; }
        public int ConfigCuenPer { get; set; }
        public int ConfirMail { get; set; }
        public int Consulta { get; set; }
        public int ConsultaExp { get; set; }
        public int ConsultaExt { get; set; }
        public int? ConsultaIgu { get; set; }
        public int ConsultaVar { get; set; }
        public int Contabilidad { get; set; }
        public int? ContactPer { get; set; }
        public int ContPer { get; set; }
        public int CopiaSegPer { get; set; }
        public int CorreoLeidoDespuesDe { get; set; }
        public int CorreoPer { get; set; }
        public int CuenExh { get; set; }
        public int CuenExp { get; set; }
        public int CuenIgu { get; set; }
        public int CuentaPer { get; set; }
        public int CuentasEXHOR { get; set; }
        public int CuentasEXPED { get; set; }
        public int CuenVar { get; set; }
        public int CuPer { get; set; }
        public int DerPer { get; set; }
        public int destExp { get; set; }
        public int DiarioPer { get; set; }
        public string diccionario { get; set; }
        public int DocPer { get; set; }
        /// <summary>
        /// A plain bool. None of the permission members here read it, so it doesn't by itself make
        /// any of them return true.
        /// </summary>
        public bool EsSupervisor { get; set; }
        public int ExhConsul { get; set; }
        public int ExhoHPer { get; set; }
        public int ExhoPer { get; set; }
        public int ExhortoPer { get; set; }
        public int ExhPrev { get; set; }
        public int ExhPrev1 { get; set; }
        public int ExhPrev2 { get; set; }
        public int ExhPrev3 { get; set; }
        public int ExpConsul { get; set; }
        public int ExpedientPer { get; set; }
        public int ExpHPer { get; set; }
        public int ExpPer { get; set; }
        public int ExpPrev { get; set; }
        public int ExpPrev1 { get; set; }
        public int ExpPrev2 { get; set; }
        public int ExpPrev3 { get; set; }
        public int FactPer { get; set; }
        public bool FactPerEmitida { get; set; }
        public bool FactPerRecibida { get; set; }
        public int Facturas { get; set; }
        public DateTime? fechaCambioClave { get; set; }
        public int FicherPer { get; set; }
        public int firmaReenviar { get; set; }
        public int GesDocumPer { get; set; }
        public int GesEjerPer { get; set; }
        public int GesFestivPer { get; set; }
        public int GesInformExpPer { get; set; }
        public int GesInformFichPer { get; set; }
        public int GesOperaPer { get; set; }
        public int GesPlanPer { get; set; }
        public int GesSubUsuPer { get; set; }
        public int GesUsuPer { get; set; }
        public int IguaPer { get; set; }
        public int InformesPer { get; set; }
        public int IrpfAlquilerPer { get; set; }
        public int IrpfNominaPer { get; set; }
        public int IrpfPer { get; set; }
        public int IrpfProfesPer { get; set; }
        public int IrpfVentaPer { get; set; }
        public int Iva { get; set; }
        public int JuzPer { get; set; }
        public int LibAmortizaPer { get; set; }
        public int LibDevengoPer { get; set; }
        public int LibGasIngPer { get; set; }
        public int LibInversionPer { get; set; }
        public int LibNominaPer { get; set; }
        public int LibPer { get; set; }
        public int LibPrevIngPer { get; set; }
        public int LibPrevPagoPer { get; set; }
        public int LibProvisPer { get; set; }
        public int LibroDiario { get; set; }
        public int LibroGastoPer { get; set; }
        public int LibroIngresoPer { get; set; }
        public int LibroInversPer { get; set; }
        public int LibroIvaPer { get; set; }
        public int LibrosPer { get; set; }
        public int LibSegurosPer { get; set; }
        public int LiqIvaPer { get; set; }
        public int ListBalanceSitPer { get; set; }
        public int ListBalanceSumPer { get; set; }
        public int ListDiarioPer { get; set; }
        public int ListMayorPer { get; set; }
        public int ListPerdGanPer { get; set; }
        public string LoginDA { get; set; }
        public int mailcampo1expedientes { get; set; }
        public int mailcampo2expedientes { get; set; }
        public int mailcampo3expedientes { get; set; }
        public int mailcampo4expedientes { get; set; }
        public int mailcampo5expedientes { get; set; }
        public int mailcampo6expedientes { get; set; }
        public int mailcampo7expedientes { get; set; }
        public int mailcampo8expedientes { get; set; }
        public string mailCambioClave { get; set; }
        public bool mailenvioinmediato { get; set; }
        public int mailTiempoPopUp { get; set; }
        public int Mod347Per { get; set; }
        /// <summary>
        /// modifcli alone decides both Editar and Modificar in PermisoAccionActivado, whatever
        /// opportunity type is passed.
        /// </summary>
        public int modifcli { get; set; }
        public int ModifExhortos { get; set; }
        public int ModifExpedientes { get; set; }
        public int ModifIGUALAS { get; set; }
        /// <summary>
        /// Named Operador1 because C# forbids a member with the same name as its enclosing type.
        /// OperadorFromDataRow fills it from the column "operador".
        /// </summary>
        public string Operador1 { get; set; }
        public int OperadorActiPer { get; set; }
        public bool OperadorVerCuentasExp { get; set; }
        public int OperPer { get; set; }
        public int OrgPer { get; set; }
        public int P1 { get; set; }
        public int P10 { get; set; }
        public int P2 { get; set; }
        public int P3 { get; set; }
        public int P4 { get; set; }
        public int P5 { get; set; }
        public int P6 { get; set; }
        public int P7 { get; set; }
        public int P8 { get; set; }
        public int P9 { get; set; }
        public int Perso { get; set; }
        /// <summary>
        /// Personalizar, not Perso, is the flag behind PuedeModificarCombosPerso, and only the
        /// value 1 grants it.
        /// </summary>
        public int Personalizar { get; set; }
        public int PlanCont { get; set; }
        public int plantillaMantenerTexto { get; set; }
        public int PoderPer { get; set; }
        public string prefijomailexpedientes { get; set; }
        public int Previas { get; set; }
        public int PreviasExh { get; set; }
        public int PreviasExp { get; set; }
        public int PreviasVar { get; set; }
        public int ProcediPer { get; set; }
        public int ProcuPer { get; set; }
        /// <summary>
        /// A publicacionWeb value of 1 is one of two conditions in OperadorPuedePublicar; on its
        /// own it isn't enough.
        /// </summary>
        public int publicacionWeb { get; set; }
        public int puntuacionSpam { get; set; }
        public int Recibos { get; set; }
        public int RecibPer { get; set; }
        public int RegIndicPer { get; set; }
        public int SegExh { get; set; }
        public int SegExp { get; set; }
        public int SegIgu { get; set; }
        public int SeguimientoEXHOR { get; set; }
        public int SeguimientoEXPED { get; set; }
        public int SegVar { get; set; }
        public int SePer { get; set; }
        public int? siBorCue { get; set; }
        public int? siBorHist { get; set; }
        public int? siModCue { get; set; }
        public int? siModHist { get; set; }
        public int subusuactpredef { get; set; }
        public int? SubUsuAgenda { get; set; }
        public int? subusualertas { get; set; }
        public int? SubUsuario { get; set; }
        public int? subusuhoja { get; set; }
        public int? subususeg { get; set; }
        public int SupliPer { get; set; }
        public int TipoAsuPer { get; set; }
        public int tipoirpfper { get; set; }
        public int tipoivaper { get; set; }
        public int TsAbogados { get; set; }
        public int TsCliEco { get; set; }
        /// <summary>
        /// True only when TsCliEco is exactly 1: 1 gives true, while 0 or 2 give false. It has no
        /// setter, so it changes only through TsCliEco.
        /// </summary>
        public bool OperadorTsCliEco => TsCliEco == 1;
        public int TsClientes { get; set; }
        public int TsColabora { get; set; }
        public int TsContrarios { get; set; }
        public int TsGeneral { get; set; }
        public int TsOtros { get; set; }
        public int TsPerso1 { get; set; }
        public int TsPerso2 { get; set; }
        public int TsPerso3 { get; set; }
        public int TsPerso4 { get; set; }
        public int TsPerso5 { get; set; }
        public int TsPersod1 { get; set; }
        public int TsPersod10 { get; set; }
        public int TsPersod2 { get; set; }
        public int TsPersod3 { get; set; }
        public int TsPersod4 { get; set; }
        public int TsPersod5 { get; set; }
        public int TsPersod6 { get; set; }
        public int TsPersod7 { get; set; }
        public int TsPersod8 { get; set; }
        public int TsPersod9 { get; set; }
        public int? Usuario { get; set; }
        public int UtilPer { get; set; }
        public int VarConsul { get; set; }
        public int Varios { get; set; }
        public int VarPrev { get; set; }
        public int VarPrev1 { get; set; }
        public int VarPrev2 { get; set; }
        public int VarPrev3 { get; set; }
        public bool VerDocumentosFactura { get; set; }
        public int VerSaldo { get; set; }
        public int VerSaldoExh { get; set; }
        public int VerSaldoExp { get; set; }
        public bool VistaPreviaCorreo { get; set; }

        public static Operador OperadorFromDataRow(DataRow fila)
        {
            // The generic helper fills the object first. Operador1 is then set separately, because
            // its name doesn't match the "operador" column it comes from.
            Operador operador = GenericEntityHelper.FromDataRow<Operador>(fila);
            // The check matters because the DataRow indexer throws ArgumentException for an
            // unknown column. When the row's table has no "operador" column, Operador1 keeps
            // whatever the helper left.
            if (fila.Table.Columns.Contains("operador"))
                operador.Operador1 = FactoriaConexionSqlServer.getNullableString(fila["operador"]);
            return operador;
        }
        /// <summary>
        /// These bool settings are ordinary auto-properties like those above. Their place after the
        /// method changes nothing, since class members have no order in C#.
        /// </summary>
        public bool bActivarLimiteHorasActuacionTR { get; set; }
        public bool bActivarFinesFestivosTR { get; set; }
        public bool bMostrarSoloNombreTrabajadores { get; set; }
        public bool VerIndicadoresEconomicos { get; set; }
        public bool bVerEmailer { get; set; }
        public bool bNoVerFichaPropiaTrab { get; set; }

        /// <summary> Con el derecho de personalizar, el operador puede modificar los valores de las listas de los campos personalizados </summary>
        public bool PuedeModificarCombosPerso => Personalizar == 1;

        /// <summary> Con el plan web activo, el operador con publicación web puede publicar documentos a los clientes </summary>
        public bool OperadorPuedePublicar(string instancia)
        {
            // Both conditions must hold: plan_web must equal the string "1" exactly, compared
            // ordinally, and publicacionWeb must be 1. For example, plan_web "1" with
            // publicacionWeb 0 gives false.
            return Configuracion.EtiquetasIni.plan_web == "1" && publicacionWeb == 1;
        }

        /// <summary>
        /// This version keeps no rights per opportunity type: the operator's general rights on
        /// records apply (alta for new and duplicate, baja for delete, modificación for edit).
        /// </summary>
        public bool PermisoAccionActivado(Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad tipo, Servicios.ServicioOperador.OperadorPermisoAccion.PermisoTipoAccion accion)
        {
            // Maps each action to one general flag. With AltaPer 1, BajaPer 0 and modifcli 1,
            // Nueva and Duplicar give true, Eliminar gives false, and Editar and Modificar give
            // true.
            switch (accion)
            {
                case Servicios.ServicioOperador.OperadorPermisoAccion.PermisoTipoAccion.Nueva:
                case Servicios.ServicioOperador.OperadorPermisoAccion.PermisoTipoAccion.Duplicar:
                    return AltaPer == 1;
                case Servicios.ServicioOperador.OperadorPermisoAccion.PermisoTipoAccion.Eliminar:
                    return BajaPer == 1;
                case Servicios.ServicioOperador.OperadorPermisoAccion.PermisoTipoAccion.Editar:
                case Servicios.ServicioOperador.OperadorPermisoAccion.PermisoTipoAccion.Modificar:
                    return modifcli == 1;
                default:
                    // Any action without a case, including an enum value cast from an undefined
                    // number, is denied.
                    return false;
            }
        }

        /// <summary>
        /// This overload looks only at the action. DocManagerAbrir depends on bcontroldocumentos,
        /// and the three BonosCobros actions share bcobrosper, the int flag, not the bool
        /// CobrosPer.
        /// </summary>
        public bool PermisoAccionActivado(Servicios.ServicioOperador.OperadorPermisoAccion.PermisoAccion permiso)
        {
            switch (permiso)
            {
                case Servicios.ServicioOperador.OperadorPermisoAccion.PermisoAccion.DocManagerAbrir:
                    return bcontroldocumentos == 1;
                case Servicios.ServicioOperador.OperadorPermisoAccion.PermisoAccion.BonosCobrosCrearIrBonos:
                case Servicios.ServicioOperador.OperadorPermisoAccion.PermisoAccion.BonosCobrosBorrar:
                case Servicios.ServicioOperador.OperadorPermisoAccion.PermisoAccion.BonosCobrosModificarIrBonos:
                    // One flag grants the three BonosCobros actions alike: a bcobrosper of 1 gives
                    // true for all three, and 0 gives false for all three.
                    return bcobrosper == 1;
                default:
                    // Every other PermisoAccion value returns false, so values without a case here
                    // are denied.
                    return false;
            }
        }
    }
}
