/*
 * Reads and writes the operator tables of an instance's common database through
 * FactoriaConexionSqlServer: operador with its many permission columns, trabajadorOperador linking
 * an operator to a company and a worker code, usuariosHistoOperador, permisosweb and
 * accesosOperador. Each public method builds its own Parametro list and resolves its connection
 * per call, so the class keeps no state between calls. Full inserts and updates of operador share
 * crearParametrosOperador, and lookups share the row parsers. The niveles methods read the link
 * from the common database and then act on clientes in the company database. obtenerOperadoresChat
 * joins both databases in one query.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Management.Instrumentation;
using Modelo.CloudClienteServidor;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Entidades.Generic;
using Modelo.Servicios.ServicioOperador;
using static Modelo.Cloud.Empresas;

namespace Modelo.DAOs.OperadorDao
{
    /// <summary>
    /// Acceso a las tablas de operadores de la BD común de la instancia: operador, trabajadorOperador,
    /// usuariosHistoOperador, permisosweb y accesosOperador.
    /// </summary>
    public class OperadorDaoSqlServer
    {
        /// <summary>
        /// Doubles every closing bracket so that a name placed between [ and ] in SQL text stays
        /// one identifier. For example, "a]b" becomes "a]]b", and SQL Server reads [a]]b] back as
        /// a]b. Opening brackets and all other characters are left unchanged. It is used for the
        /// instance name in obtenerOperadoresChat and for the column names in the single-column
        /// updates, the places where a name from a caller goes into a statement this class runs.
        /// </summary>
        private static string escaparIdentificador(string valor)
        {
            // A null name gives null back. string.Format and interpolation then write nothing
            // between the brackets.
            return valor == null ? null : valor.Replace("]", "]]");
        }

        #region Operador

        private List<Parametro> crearParametrosOperador(Operador operador)
        {
            List<Parametro> parametros = new List<Parametro>();
            // The DbType beside each value is the one its parameter carries. Most flags here are
            // Int32, some are Boolean and one is Int16. If a column's type in the table changes,
            // the DbType on its line has to follow.
            parametros.Add(new Parametro(DbType.Int32, "AboPer", operador.AboPer));
            parametros.Add(new Parametro(DbType.Int32, "accesoWeb", operador.accesoWeb));
            parametros.Add(new Parametro(DbType.Int32, "ActuPer", operador.ActuPer));
            parametros.Add(new Parametro(DbType.Int32, "Agenda", operador.Agenda));
            parametros.Add(new Parametro(DbType.Int32, "AgendaPer", operador.AgendaPer));
            parametros.Add(new Parametro(DbType.Int32, "alertas", operador.alertas));
            parametros.Add(new Parametro(DbType.Int32, "AltaExh", operador.AltaExh));
            // Nullable properties are cast to object first so that ?? can fall back to
            // DBNull.Value, the ADO.NET value for SQL NULL. A null AltaExp is therefore written as
            // NULL and not as a default number. The same pattern recurs on every nullable property
            // below.
            parametros.Add(new Parametro(DbType.Int32, "AltaExp", (object)operador.AltaExp ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Int32, "AltaPer", operador.AltaPer));
            parametros.Add(new Parametro(DbType.Boolean, "AlumnosPer", operador.AlumnosPer));
            parametros.Add(new Parametro(DbType.Int32, "AutoguardarCorreoCada", operador.AutoguardarCorreoCada));
            parametros.Add(new Parametro(DbType.Boolean, "bActuPredefAlta", operador.bActuPredefAlta));
            parametros.Add(new Parametro(DbType.Boolean, "bActuPredefBaja", operador.bActuPredefBaja));
            parametros.Add(new Parametro(DbType.Boolean, "bActuPredefModif", operador.bActuPredefModif));
            parametros.Add(new Parametro(DbType.Int32, "BajaExh", operador.BajaExh));
            parametros.Add(new Parametro(DbType.Int32, "BajaExp", operador.BajaExp));
            parametros.Add(new Parametro(DbType.Int32, "BajaPer", operador.BajaPer));
            parametros.Add(new Parametro(DbType.Int32, "Balances", operador.Balances));
            parametros.Add(new Parametro(DbType.Int32, "BancosPer", operador.BancosPer));
            parametros.Add(new Parametro(DbType.Boolean, "bAutoguardarCorreo", operador.bAutoguardarCorreo));
            parametros.Add(new Parametro(DbType.Int32, "bcambiarusuario", operador.bcambiarusuario));
            parametros.Add(new Parametro(DbType.Int32, "bcobrosper", operador.bcobrosper));
            parametros.Add(new Parametro(DbType.Int32, "bcontrolcuentas", operador.bcontrolcuentas));
            parametros.Add(new Parametro(DbType.Int32, "bcontroldocumentos", operador.bcontroldocumentos));
            parametros.Add(new Parametro(DbType.Int32, "bcontrolhistorial", operador.bcontrolhistorial));
            parametros.Add(new Parametro(DbType.Boolean, "bControlRentabilidad", operador.bControlRentabilidad));
            parametros.Add(new Parametro(DbType.Boolean, "bEditarTurnosTrab", operador.bEditarTurnosTrab));
            parametros.Add(new Parametro(DbType.Int32, "bExcelPlantillas", operador.bExcelPlantillas));
            parametros.Add(new Parametro(DbType.Int32, "bgraficanegocio", operador.bgraficanegocio));
            parametros.Add(new Parametro(DbType.Int32, "bmodifalertaficha", operador.bmodifalertaficha));
            parametros.Add(new Parametro(DbType.Boolean, "bModifArqueo", operador.bModifArqueo));
            parametros.Add(new Parametro(DbType.Boolean, "bmodifCliBaja", operador.bmodifCliBaja));
            parametros.Add(new Parametro(DbType.Boolean, "bmodifCuentasCliBaja", operador.bmodifCuentasCliBaja));
            parametros.Add(new Parametro(DbType.Boolean, "bmodifCuentasExpBaja", operador.bmodifCuentasExpBaja));
            parametros.Add(new Parametro(DbType.Int32, "bModifDatContOpor", (object)operador.bModifDatContOpor ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Boolean, "bmodifExpBaja", operador.bmodifExpBaja));
            parametros.Add(new Parametro(DbType.Boolean, "bmodifHistCliBaja", operador.bmodifHistCliBaja));
            parametros.Add(new Parametro(DbType.Boolean, "bmodifHistExpBaja", operador.bmodifHistExpBaja));
            parametros.Add(new Parametro(DbType.Int32, "bModifOporFact", operador.bModifOporFact));
            parametros.Add(new Parametro(DbType.Int32, "bmostrarfichatrab", operador.bmostrarfichatrab));
            parametros.Add(new Parametro(DbType.Boolean, "bMostrarHistorialAlum", operador.bMostrarHistorialAlum));
            parametros.Add(new Parametro(DbType.Boolean, "bMostrarHistorialCli", operador.bMostrarHistorialCli));
            parametros.Add(new Parametro(DbType.Boolean, "bMostrarHistorialCliPot", operador.bMostrarHistorialCliPot));
            parametros.Add(new Parametro(DbType.Boolean, "bMostrarHistorialCom", operador.bMostrarHistorialCom));
            parametros.Add(new Parametro(DbType.Boolean, "bMostrarHistorialFin", operador.bMostrarHistorialFin));
            parametros.Add(new Parametro(DbType.Boolean, "bMostrarHistorialMas", operador.bMostrarHistorialMas));
            parametros.Add(new Parametro(DbType.Boolean, "bMostrarHistorialMut", operador.bMostrarHistorialMut));
            parametros.Add(new Parametro(DbType.Boolean, "bMostrarHistorialPac", operador.bMostrarHistorialPac));
            parametros.Add(new Parametro(DbType.Boolean, "bMostrarHistorialProv", operador.bMostrarHistorialProv));
            parametros.Add(new Parametro(DbType.Boolean, "bMostrarHistorialTer", operador.bMostrarHistorialTer));
            parametros.Add(new Parametro(DbType.Boolean, "bMostrarHistorialTerEdad", operador.bMostrarHistorialTerEdad));
            parametros.Add(new Parametro(DbType.Boolean, "bMostrarHistorialTrab", operador.bMostrarHistorialTrab));
            parametros.Add(new Parametro(DbType.Boolean, "bMostrarHistorialVol", operador.bMostrarHistorialVol));
            parametros.Add(new Parametro(DbType.Boolean, "bMostrarModValoraciones", operador.bMostrarModValoraciones));
            parametros.Add(new Parametro(DbType.Boolean, "bMostrarPestanaTR", operador.bMostrarPestanaTR));
            parametros.Add(new Parametro(DbType.Boolean, "bOcultarBDTerceros", operador.bOcultarBDTerceros));
            parametros.Add(new Parametro(DbType.Int32, "bocultarbtncobrar", operador.bocultarbtncobrar));
            parametros.Add(new Parametro(DbType.Boolean, "bOcultarCosteHist", operador.bOcultarCosteHist));
            parametros.Add(new Parametro(DbType.Int32, "bocultarhistgrupo", operador.bocultarhistgrupo));
            parametros.Add(new Parametro(DbType.Boolean, "bOcultarIndicadoresEconom", operador.bOcultarIndicadoresEconom));
            parametros.Add(new Parametro(DbType.Boolean, "bOcultarIndicadoresHisto", operador.bOcultarIndicadoresHisto));
            parametros.Add(new Parametro(DbType.Boolean, "bOcultarPrecioHist", operador.bOcultarPrecioHist));
            parametros.Add(new Parametro(DbType.Int32, "bocultarsaldohist", operador.bocultarsaldohist));
            parametros.Add(new Parametro(DbType.Int32, "bocultartelemarkgrupo", operador.bocultartelemarkgrupo));
            parametros.Add(new Parametro(DbType.Int32, "borraroutlook", operador.borraroutlook));
            // bpestanaagrupadahist is the only Int16 parameter in this list. Like the other
            // nullable properties, it is written as NULL when unset.
            parametros.Add(new Parametro(DbType.Int16, "bpestanaagrupadahist", (object)operador.bpestanaagrupadahist ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Boolean, "bSeparadorGuiones", operador.bSeparadorGuiones));
            parametros.Add(new Parametro(DbType.Boolean, "bTabContableProveedores", operador.bTabContableProveedores));
            parametros.Add(new Parametro(DbType.Int32, "BusActExhConsul", operador.BusActExhConsul));
            parametros.Add(new Parametro(DbType.Int32, "BusActExpConsul", operador.BusActExpConsul));
            parametros.Add(new Parametro(DbType.Int32, "BusActVarConsul", operador.BusActVarConsul));
            parametros.Add(new Parametro(DbType.Int32, "BusCuenExhConsul", operador.BusCuenExhConsul));
            parametros.Add(new Parametro(DbType.Int32, "BusCuenExpConsul", operador.BusCuenExpConsul));
            parametros.Add(new Parametro(DbType.Int32, "BusCuenVarConsul", operador.BusCuenVarConsul));
            parametros.Add(new Parametro(DbType.Int32, "BusExhConsul", operador.BusExhConsul));
            parametros.Add(new Parametro(DbType.Int32, "BusExpConsul", operador.BusExpConsul));
            parametros.Add(new Parametro(DbType.Int32, "BusVarConsul", operador.BusVarConsul));
            parametros.Add(new Parametro(DbType.Boolean, "bverAlertasDashboard", operador.bverAlertasDashboard));
            parametros.Add(new Parametro(DbType.Boolean, "bverAlmPredefCS", operador.bverAlmPredefCS));
            parametros.Add(new Parametro(DbType.Boolean, "bverArticuloCS", operador.bverArticuloCS));
            parametros.Add(new Parametro(DbType.Boolean, "bverbtnAltaArt", operador.bverbtnAltaArt));
            parametros.Add(new Parametro(DbType.Boolean, "bverbtnBajaArt", operador.bverbtnBajaArt));
            parametros.Add(new Parametro(DbType.Boolean, "bverbtnImpExcArt", operador.bverbtnImpExcArt));
            parametros.Add(new Parametro(DbType.Boolean, "bverbtnModifArt", operador.bverbtnModifArt));
            parametros.Add(new Parametro(DbType.Boolean, "bverCamposArt", operador.bverCamposArt));
            parametros.Add(new Parametro(DbType.Boolean, "bverControlStockCS", operador.bverControlStockCS));
            parametros.Add(new Parametro(DbType.Boolean, "bverDatosGenerales", operador.bverDatosGenerales));
            parametros.Add(new Parametro(DbType.Boolean, "bverFuenteOpor", operador.bverFuenteOpor));
            parametros.Add(new Parametro(DbType.Boolean, "bverGestionKitCS", operador.bverGestionKitCS));
            parametros.Add(new Parametro(DbType.Boolean, "bverHistorialDashboard", operador.bverHistorialDashboard));
            parametros.Add(new Parametro(DbType.Boolean, "bverIndicaDashboard", operador.bverIndicaDashboard));
            parametros.Add(new Parametro(DbType.Boolean, "bverKitCS", operador.bverKitCS));
            parametros.Add(new Parametro(DbType.Boolean, "bverMovStockCS", operador.bverMovStockCS));
            parametros.Add(new Parametro(DbType.Boolean, "bverPerfilDashboard", operador.bverPerfilDashboard));
            parametros.Add(new Parametro(DbType.Boolean, "bverPesStockArt", operador.bverPesStockArt));
            parametros.Add(new Parametro(DbType.Int32, "bverpresupuesto", (object)operador.bverpresupuesto ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Boolean, "bverProveedorArt", operador.bverProveedorArt));
            parametros.Add(new Parametro(DbType.Boolean, "bverSoloNomCli", operador.bverSoloNomCli));
            parametros.Add(new Parametro(DbType.Int32, "CambiaPasswdPer", operador.CambiaPasswdPer));
            parametros.Add(new Parametro(DbType.Int32, "ChequearMail", operador.ChequearMail));
            parametros.Add(new Parametro(DbType.Int32, "cierreper", operador.cierreper));
            // Clave is written as whatever the entity holds. An actualizarOperador call with an
            // Operador whose Clave is null therefore sets the stored Clave to NULL.
            // actualizarContraseña writes Clave on its own, together with fechaCambioClave and
            // nivelCambioClave, which this list never touches.
            parametros.Add(new Parametro(DbType.String, "Clave", (object)operador.Clave ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Int32, "CliConPer", operador.CliConPer));
            parametros.Add(new Parametro(DbType.Int32, "CliPer", operador.CliPer));
            parametros.Add(new Parametro(DbType.Int32, "clipotenper", operador.clipotenper));
            parametros.Add(new Parametro(DbType.Boolean, "CobrosPer", operador.CobrosPer));
            // CodOpe is bound here for the WHERE clause of actualizarOperador. On insert the
            // database assigns the value, and crearOperador reads it back through an output
            // parameter.
            parametros.Add(new Parametro(DbType.Int32, "CodOpe", operador.CodOpe));
            // This is the codtrabajador column of the operador row itself. The per-company links
            // read by buscarOperadorPorCodTrabajador live in trabajadorOperador and are written
            // separately through crearPermisosOperador and actualizarPermisosOperador.
            parametros.Add(new Parametro(DbType.Int32, "codtrabajador", (object)operador.codtrabajador ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Int32, "ColabPer", operador.ColabPer));
            parametros.Add(new Parametro(DbType.Int32, "ConfigCorreoPer", operador.ConfigCorreoPer));
            parametros.Add(new Parametro(DbType.Int32, "ConfigCuenPer", operador.ConfigCuenPer));
            parametros.Add(new Parametro(DbType.Int32, "ConfirMail", operador.ConfirMail));
            parametros.Add(new Parametro(DbType.Int32, "Consulta", operador.Consulta));
            parametros.Add(new Parametro(DbType.Int32, "ConsultaExp", operador.ConsultaExp));
            parametros.Add(new Parametro(DbType.Int32, "ConsultaExt", operador.ConsultaExt));
            parametros.Add(new Parametro(DbType.Int32, "ConsultaIgu", (object)operador.ConsultaIgu ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Int32, "ConsultaVar", operador.ConsultaVar));
            parametros.Add(new Parametro(DbType.Int32, "Contabilidad", operador.Contabilidad));
            parametros.Add(new Parametro(DbType.Int32, "ContactPer", (object)operador.ContactPer ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Int32, "ContPer", operador.ContPer));
            parametros.Add(new Parametro(DbType.Int32, "CopiaSegPer", operador.CopiaSegPer));
            parametros.Add(new Parametro(DbType.Int32, "CorreoLeidoDespuesDe", operador.CorreoLeidoDespuesDe));
            parametros.Add(new Parametro(DbType.Int32, "CorreoPer", operador.CorreoPer));
            parametros.Add(new Parametro(DbType.Int32, "CuenExh", operador.CuenExh));
            parametros.Add(new Parametro(DbType.Int32, "CuenExp", operador.CuenExp));
            parametros.Add(new Parametro(DbType.Int32, "CuenIgu", operador.CuenIgu));
            parametros.Add(new Parametro(DbType.Int32, "CuentaPer", operador.CuentaPer));
            parametros.Add(new Parametro(DbType.Int32, "CuentasEXHOR", operador.CuentasEXHOR));
            parametros.Add(new Parametro(DbType.Int32, "CuentasEXPED", operador.CuentasEXPED));
            parametros.Add(new Parametro(DbType.Int32, "CuenVar", operador.CuenVar));
            parametros.Add(new Parametro(DbType.Int32, "CuPer", operador.CuPer));
            parametros.Add(new Parametro(DbType.Int32, "DerPer", operador.DerPer));
            parametros.Add(new Parametro(DbType.Int32, "destExp", operador.destExp));
            parametros.Add(new Parametro(DbType.Int32, "DiarioPer", operador.DiarioPer));
            parametros.Add(new Parametro(DbType.String, "diccionario", (object)operador.diccionario ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Int32, "DocPer", operador.DocPer));
            parametros.Add(new Parametro(DbType.Boolean, "EsSupervisor", operador.EsSupervisor));
            parametros.Add(new Parametro(DbType.Int32, "ExhConsul", operador.ExhConsul));
            parametros.Add(new Parametro(DbType.Int32, "ExhoHPer", operador.ExhoHPer));
            parametros.Add(new Parametro(DbType.Int32, "ExhoPer", operador.ExhoPer));
            parametros.Add(new Parametro(DbType.Int32, "ExhortoPer", operador.ExhortoPer));
            parametros.Add(new Parametro(DbType.Int32, "ExhPrev", operador.ExhPrev));
            parametros.Add(new Parametro(DbType.Int32, "ExhPrev1", operador.ExhPrev1));
            parametros.Add(new Parametro(DbType.Int32, "ExhPrev2", operador.ExhPrev2));
            parametros.Add(new Parametro(DbType.Int32, "ExhPrev3", operador.ExhPrev3));
            parametros.Add(new Parametro(DbType.Int32, "ExpConsul", operador.ExpConsul));
            parametros.Add(new Parametro(DbType.Int32, "ExpedientPer", operador.ExpedientPer));
            parametros.Add(new Parametro(DbType.Int32, "ExpHPer", operador.ExpHPer));
            parametros.Add(new Parametro(DbType.Int32, "ExpPer", operador.ExpPer));
            parametros.Add(new Parametro(DbType.Int32, "ExpPrev", operador.ExpPrev));
            parametros.Add(new Parametro(DbType.Int32, "ExpPrev1", operador.ExpPrev1));
            parametros.Add(new Parametro(DbType.Int32, "ExpPrev2", operador.ExpPrev2));
            parametros.Add(new Parametro(DbType.Int32, "ExpPrev3", operador.ExpPrev3));
            parametros.Add(new Parametro(DbType.Int32, "FactPer", operador.FactPer));
            parametros.Add(new Parametro(DbType.Boolean, "FactPerEmitida", operador.FactPerEmitida));
            parametros.Add(new Parametro(DbType.Boolean, "FactPerRecibida", operador.FactPerRecibida));
            parametros.Add(new Parametro(DbType.Int32, "Facturas", operador.Facturas));
            parametros.Add(new Parametro(DbType.Int32, "FicherPer", operador.FicherPer));
            parametros.Add(new Parametro(DbType.Int32, "firmaReenviar", operador.firmaReenviar));
            parametros.Add(new Parametro(DbType.Int32, "GesDocumPer", operador.GesDocumPer));
            parametros.Add(new Parametro(DbType.Int32, "GesEjerPer", operador.GesEjerPer));
            parametros.Add(new Parametro(DbType.Int32, "GesFestivPer", operador.GesFestivPer));
            parametros.Add(new Parametro(DbType.Int32, "GesInformExpPer", operador.GesInformExpPer));
            parametros.Add(new Parametro(DbType.Int32, "GesInformFichPer", operador.GesInformFichPer));
            parametros.Add(new Parametro(DbType.Int32, "GesOperaPer", operador.GesOperaPer));
            parametros.Add(new Parametro(DbType.Int32, "GesPlanPer", operador.GesPlanPer));
            parametros.Add(new Parametro(DbType.Int32, "GesSubUsuPer", operador.GesSubUsuPer));
            parametros.Add(new Parametro(DbType.Int32, "GesUsuPer", operador.GesUsuPer));
            parametros.Add(new Parametro(DbType.Int32, "IguaPer", operador.IguaPer));
            parametros.Add(new Parametro(DbType.Int32, "InformesPer", operador.InformesPer));
            parametros.Add(new Parametro(DbType.Int32, "IrpfAlquilerPer", operador.IrpfAlquilerPer));
            parametros.Add(new Parametro(DbType.Int32, "IrpfNominaPer", operador.IrpfNominaPer));
            parametros.Add(new Parametro(DbType.Int32, "IrpfPer", operador.IrpfPer));
            parametros.Add(new Parametro(DbType.Int32, "IrpfProfesPer", operador.IrpfProfesPer));
            parametros.Add(new Parametro(DbType.Int32, "IrpfVentaPer", operador.IrpfVentaPer));
            parametros.Add(new Parametro(DbType.Int32, "Iva", operador.Iva));
            parametros.Add(new Parametro(DbType.Int32, "JuzPer", operador.JuzPer));
            parametros.Add(new Parametro(DbType.Int32, "LibAmortizaPer", operador.LibAmortizaPer));
            parametros.Add(new Parametro(DbType.Int32, "LibDevengoPer", operador.LibDevengoPer));
            parametros.Add(new Parametro(DbType.Int32, "LibGasIngPer", operador.LibGasIngPer));
            parametros.Add(new Parametro(DbType.Int32, "LibInversionPer", operador.LibInversionPer));
            parametros.Add(new Parametro(DbType.Int32, "LibNominaPer", operador.LibNominaPer));
            parametros.Add(new Parametro(DbType.Int32, "LibPer", operador.LibPer));
            parametros.Add(new Parametro(DbType.Int32, "LibPrevIngPer", operador.LibPrevIngPer));
            parametros.Add(new Parametro(DbType.Int32, "LibPrevPagoPer", operador.LibPrevPagoPer));
            parametros.Add(new Parametro(DbType.Int32, "LibProvisPer", operador.LibProvisPer));
            parametros.Add(new Parametro(DbType.Int32, "LibroDiario", operador.LibroDiario));
            parametros.Add(new Parametro(DbType.Int32, "LibroGastoPer", operador.LibroGastoPer));
            parametros.Add(new Parametro(DbType.Int32, "LibroIngresoPer", operador.LibroIngresoPer));
            parametros.Add(new Parametro(DbType.Int32, "LibroInversPer", operador.LibroInversPer));
            parametros.Add(new Parametro(DbType.Int32, "LibroIvaPer", operador.LibroIvaPer));
            parametros.Add(new Parametro(DbType.Int32, "LibrosPer", operador.LibrosPer));
            parametros.Add(new Parametro(DbType.Int32, "LibSegurosPer", operador.LibSegurosPer));
            parametros.Add(new Parametro(DbType.Int32, "LiqIvaPer", operador.LiqIvaPer));
            parametros.Add(new Parametro(DbType.Int32, "ListBalanceSitPer", operador.ListBalanceSitPer));
            parametros.Add(new Parametro(DbType.Int32, "ListBalanceSumPer", operador.ListBalanceSumPer));
            parametros.Add(new Parametro(DbType.Int32, "ListDiarioPer", operador.ListDiarioPer));
            parametros.Add(new Parametro(DbType.Int32, "ListMayorPer", operador.ListMayorPer));
            parametros.Add(new Parametro(DbType.Int32, "ListPerdGanPer", operador.ListPerdGanPer));
            parametros.Add(new Parametro(DbType.Int32, "mailcampo1expedientes", operador.mailcampo1expedientes));
            parametros.Add(new Parametro(DbType.Int32, "mailcampo2expedientes", operador.mailcampo2expedientes));
            parametros.Add(new Parametro(DbType.Int32, "mailcampo3expedientes", operador.mailcampo3expedientes));
            parametros.Add(new Parametro(DbType.Int32, "mailcampo4expedientes", operador.mailcampo4expedientes));
            parametros.Add(new Parametro(DbType.Int32, "mailcampo5expedientes", operador.mailcampo5expedientes));
            parametros.Add(new Parametro(DbType.Int32, "mailcampo6expedientes", operador.mailcampo6expedientes));
            parametros.Add(new Parametro(DbType.Int32, "mailcampo7expedientes", operador.mailcampo7expedientes));
            parametros.Add(new Parametro(DbType.Int32, "mailcampo8expedientes", operador.mailcampo8expedientes));
            parametros.Add(new Parametro(DbType.Boolean, "mailenvioinmediato", operador.mailenvioinmediato));
            parametros.Add(new Parametro(DbType.Int32, "mailTiempoPopUp", operador.mailTiempoPopUp));
            parametros.Add(new Parametro(DbType.Int32, "Mod347Per", operador.Mod347Per));
            parametros.Add(new Parametro(DbType.Int32, "modifcli", operador.modifcli));
            parametros.Add(new Parametro(DbType.Int32, "ModifExhortos", operador.ModifExhortos));
            parametros.Add(new Parametro(DbType.Int32, "ModifExpedientes", operador.ModifExpedientes));
            parametros.Add(new Parametro(DbType.Int32, "ModifIGUALAS", operador.ModifIGUALAS));
            // The operador column, which the name lookups, the mail option updates,
            // actualizarContraseña and borrarOperador all filter on, is filled from the Operador1
            // property. A full update can therefore rename an operator.
            parametros.Add(new Parametro(DbType.String, "operador", (object)operador.Operador1 ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Int32, "OperadorActiPer", operador.OperadorActiPer));
            parametros.Add(new Parametro(DbType.Boolean, "OperadorVerCuentasExp", operador.OperadorVerCuentasExp));
            parametros.Add(new Parametro(DbType.Int32, "OperPer", operador.OperPer));
            parametros.Add(new Parametro(DbType.Int32, "OrgPer", operador.OrgPer));
            parametros.Add(new Parametro(DbType.Int32, "P1", operador.P1));
            parametros.Add(new Parametro(DbType.Int32, "P10", operador.P10));
            parametros.Add(new Parametro(DbType.Int32, "P2", operador.P2));
            parametros.Add(new Parametro(DbType.Int32, "P3", operador.P3));
            parametros.Add(new Parametro(DbType.Int32, "P4", operador.P4));
            parametros.Add(new Parametro(DbType.Int32, "P5", operador.P5));
            parametros.Add(new Parametro(DbType.Int32, "P6", operador.P6));
            parametros.Add(new Parametro(DbType.Int32, "P7", operador.P7));
            parametros.Add(new Parametro(DbType.Int32, "P8", operador.P8));
            parametros.Add(new Parametro(DbType.Int32, "P9", operador.P9));
            parametros.Add(new Parametro(DbType.Int32, "Perso", operador.Perso));
            parametros.Add(new Parametro(DbType.Int32, "Personalizar", operador.Personalizar));
            parametros.Add(new Parametro(DbType.Int32, "PlanCont", operador.PlanCont));
            parametros.Add(new Parametro(DbType.Int32, "plantillaMantenerTexto", operador.plantillaMantenerTexto));
            parametros.Add(new Parametro(DbType.Int32, "PoderPer", operador.PoderPer));
            parametros.Add(new Parametro(DbType.String, "prefijomailexpedientes", (object)operador.prefijomailexpedientes ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Int32, "Previas", operador.Previas));
            parametros.Add(new Parametro(DbType.Int32, "PreviasExh", operador.PreviasExh));
            parametros.Add(new Parametro(DbType.Int32, "PreviasExp", operador.PreviasExp));
            parametros.Add(new Parametro(DbType.Int32, "PreviasVar", operador.PreviasVar));
            parametros.Add(new Parametro(DbType.Int32, "ProcediPer", operador.ProcediPer));
            parametros.Add(new Parametro(DbType.Int32, "ProcuPer", operador.ProcuPer));
            parametros.Add(new Parametro(DbType.Int32, "publicacionWeb", operador.publicacionWeb));
            parametros.Add(new Parametro(DbType.Int32, "puntuacionSpam", operador.puntuacionSpam));
            parametros.Add(new Parametro(DbType.Int32, "Recibos", operador.Recibos));
            parametros.Add(new Parametro(DbType.Int32, "RecibPer", operador.RecibPer));
            parametros.Add(new Parametro(DbType.Int32, "RegIndicPer", operador.RegIndicPer));
            parametros.Add(new Parametro(DbType.Int32, "SegExh", operador.SegExh));
            parametros.Add(new Parametro(DbType.Int32, "SegExp", operador.SegExp));
            parametros.Add(new Parametro(DbType.Int32, "SegIgu", operador.SegIgu));
            parametros.Add(new Parametro(DbType.Int32, "SeguimientoEXHOR", operador.SeguimientoEXHOR));
            parametros.Add(new Parametro(DbType.Int32, "SeguimientoEXPED", operador.SeguimientoEXPED));
            parametros.Add(new Parametro(DbType.Int32, "SegVar", operador.SegVar));
            parametros.Add(new Parametro(DbType.Int32, "SePer", operador.SePer));
            // These four si values are nullable and go in as NULL when unset, as do the subusuario
            // values a few lines below.
            parametros.Add(new Parametro(DbType.Int32, "siBorCue", (object)operador.siBorCue ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Int32, "siBorHist", (object)operador.siBorHist ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Int32, "siModCue", (object)operador.siModCue ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Int32, "siModHist", (object)operador.siModHist ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Int32, "subusuactpredef", operador.subusuactpredef));
            parametros.Add(new Parametro(DbType.Int32, "SubUsuAgenda", (object)operador.SubUsuAgenda ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Int32, "subusualertas", (object)operador.subusualertas ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Int32, "SubUsuario", (object)operador.SubUsuario ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Int32, "subusuhoja", (object)operador.subusuhoja ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Int32, "subususeg", (object)operador.subususeg ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Int32, "SupliPer", operador.SupliPer));
            parametros.Add(new Parametro(DbType.Int32, "TipoAsuPer", operador.TipoAsuPer));
            parametros.Add(new Parametro(DbType.Int32, "tipoirpfper", operador.tipoirpfper));
            parametros.Add(new Parametro(DbType.Int32, "tipoivaper", operador.tipoivaper));
            parametros.Add(new Parametro(DbType.Int32, "TsAbogados", operador.TsAbogados));
            parametros.Add(new Parametro(DbType.Int32, "TsCliEco", operador.TsCliEco));
            parametros.Add(new Parametro(DbType.Int32, "TsClientes", operador.TsClientes));
            parametros.Add(new Parametro(DbType.Int32, "TsColabora", operador.TsColabora));
            parametros.Add(new Parametro(DbType.Int32, "TsContrarios", operador.TsContrarios));
            parametros.Add(new Parametro(DbType.Int32, "TsGeneral", operador.TsGeneral));
            parametros.Add(new Parametro(DbType.Int32, "TsOtros", operador.TsOtros));
            parametros.Add(new Parametro(DbType.Int32, "TsPerso1", operador.TsPerso1));
            parametros.Add(new Parametro(DbType.Int32, "TsPerso2", operador.TsPerso2));
            parametros.Add(new Parametro(DbType.Int32, "TsPerso3", operador.TsPerso3));
            parametros.Add(new Parametro(DbType.Int32, "TsPerso4", operador.TsPerso4));
            parametros.Add(new Parametro(DbType.Int32, "TsPerso5", operador.TsPerso5));
            parametros.Add(new Parametro(DbType.Int32, "TsPersod1", operador.TsPersod1));
            parametros.Add(new Parametro(DbType.Int32, "TsPersod10", operador.TsPersod10));
            parametros.Add(new Parametro(DbType.Int32, "TsPersod2", operador.TsPersod2));
            parametros.Add(new Parametro(DbType.Int32, "TsPersod3", operador.TsPersod3));
            parametros.Add(new Parametro(DbType.Int32, "TsPersod4", operador.TsPersod4));
            parametros.Add(new Parametro(DbType.Int32, "TsPersod5", operador.TsPersod5));
            parametros.Add(new Parametro(DbType.Int32, "TsPersod6", operador.TsPersod6));
            parametros.Add(new Parametro(DbType.Int32, "TsPersod7", operador.TsPersod7));
            parametros.Add(new Parametro(DbType.Int32, "TsPersod8", operador.TsPersod8));
            parametros.Add(new Parametro(DbType.Int32, "TsPersod9", operador.TsPersod9));
            parametros.Add(new Parametro(DbType.Int32, "Usuario", (object)operador.Usuario ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Int32, "UtilPer", operador.UtilPer));
            parametros.Add(new Parametro(DbType.Int32, "VarConsul", operador.VarConsul));
            parametros.Add(new Parametro(DbType.Int32, "Varios", operador.Varios));
            parametros.Add(new Parametro(DbType.Int32, "VarPrev", operador.VarPrev));
            parametros.Add(new Parametro(DbType.Int32, "VarPrev1", operador.VarPrev1));
            parametros.Add(new Parametro(DbType.Int32, "VarPrev2", operador.VarPrev2));
            parametros.Add(new Parametro(DbType.Int32, "VarPrev3", operador.VarPrev3));
            parametros.Add(new Parametro(DbType.Boolean, "VerDocumentosFactura", operador.VerDocumentosFactura));
            parametros.Add(new Parametro(DbType.Int32, "VerSaldo", operador.VerSaldo));
            parametros.Add(new Parametro(DbType.Int32, "VerSaldoExh", operador.VerSaldoExh));
            parametros.Add(new Parametro(DbType.Int32, "VerSaldoExp", operador.VerSaldoExp));
            parametros.Add(new Parametro(DbType.Boolean, "VistaPreviaCorreo", operador.VistaPreviaCorreo));
            // The list is new on every call, so two statements never share Parametro objects.
            return parametros;
        }

        /// <summary>
        /// Plain Operador objects come from the entity's own OperadorFromDataRow. The CodOpe lookup
        /// and buscarOperadorPorCodTrabajador use this parser. The name, LoginDA and ticket lookups
        /// use the OperadorLogin parser below.
        /// </summary>
        private Operador parsearFilaOperador(DataRow fila)
        {
            return Operador.OperadorFromDataRow(fila);
        }

        /// <summary>
        /// Fills an OperadorLogin with GenericEntityHelper.FromDataRow and then sets Operador1
        /// explicitly from the operador column. OperadorLogin must derive from Operador, since
        /// buscarOperador and buscarOperadorPorLoginDA return it under that type. The
        /// buscarOperadorParaLogin overloads declare it as the return type.
        /// </summary>
        private OperadorLogin parsearFilaOperadorLogin(DataRow fila)
        {
            OperadorLogin operador = GenericEntityHelper.FromDataRow<OperadorLogin>(fila);
            operador.Operador1 = FactoriaConexionSqlServer.getNullableString(fila["operador"]);
            return operador;
        }

        /// <summary>
        /// Looks the operator up by name in the common database. It returns the first matching row
        /// parsed as OperadorLogin, or null when none matches, so an unknown name is signalled by
        /// null and not by an exception.
        /// </summary>
        public Operador buscarOperador(string instancia, string nombreOperador)
        {
            string sql = "SELECT * FROM operador WHERE operador = @operador";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "operador", nombreOperador));

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
            // Only Rows[0] is read. The query has no ORDER BY, so if several rows shared a name,
            // the one returned depends on the order SQL Server hands them back.
            if (tabla.Rows.Count > 0)
                return parsearFilaOperadorLogin(tabla.Rows[0]);
            return null;
        }

        /// <summary>
        /// Same as the name lookup, but matches the LoginDA column. Returns null when no operator
        /// has that login.
        /// </summary>
        public Operador buscarOperadorPorLoginDA(string instancia, string loginDA)
        {
            string sql = "SELECT * FROM operador WHERE LoginDA = @LoginDA";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "LoginDA", loginDA));

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
            if (tabla.Rows.Count > 0)
                return parsearFilaOperadorLogin(tabla.Rows[0]);
            return null;
        }

        /// <summary>
        /// Lookup by CodOpe. Unlike the name lookups it parses with parsearFilaOperador, so the
        /// result is whatever Operador.OperadorFromDataRow builds, not the OperadorLogin made by
        /// the other parser.
        /// </summary>
        public Operador buscarOperador(string instancia, int codOpe)
        {
            string sql = "SELECT * FROM operador WHERE CodOpe = @CodOpe";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "CodOpe", codOpe));

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
            if (tabla.Rows.Count > 0)
                return parsearFilaOperador(tabla.Rows[0]);
            return null;
        }

        /// <summary>
        /// Runs the same query as buscarOperador(string, string) and differs only in its declared
        /// return type. Callers get the OperadorLogin members without a cast.
        /// </summary>
        public OperadorLogin buscarOperadorParaLogin(string instancia, string login)
        {
            string sql = "SELECT * FROM operador WHERE operador = @operador";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "operador", login));

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
            if (tabla.Rows.Count > 0)
                return parsearFilaOperadorLogin(tabla.Rows[0]);
            return null;
        }

        /// <summary>
        /// CodOpe counterpart of the method above. It parses as OperadorLogin, unlike
        /// buscarOperador(string, int), which runs the same query.
        /// </summary>
        public OperadorLogin buscarOperadorParaLogin(string instancia, int codOpe)
        {
            string sql = "SELECT * FROM operador WHERE CodOpe = @CodOpe";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "CodOpe", codOpe));

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
            if (tabla.Rows.Count > 0)
                return parsearFilaOperadorLogin(tabla.Rows[0]);
            return null;
        }

        /// <summary>
        /// El operador ligado en la empresa al trabajador codtrabajador, o null si no hay ninguno.
        /// </summary>
        public Operador buscarOperadorPorCodTrabajador(string instancia, int numEmpresa, int codtrabajador)
        {
            // The join goes through trabajadorOperador, where icodcli holds the worker code and
            // iempresa the company, and keeps only operators linked in that company. The whole
            // operador row (O.*) is selected, so parsearFilaOperador sees the same columns as in
            // the other lookups.
            string sql = "SELECT O.* FROM operador O INNER JOIN trabajadorOperador T ON T.icodope = O.CodOpe " +
                " WHERE T.iempresa = @numEmpresa AND T.icodcli = @icodcli";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "numEmpresa", numEmpresa));
            parametros.Add(new Parametro(DbType.Int32, "icodcli", codtrabajador));

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
            // If several operators are linked to one worker in the same company, only the first
            // row returned is used.
            if (tabla.Rows.Count > 0)
                return parsearFilaOperador(tabla.Rows[0]);
            return null;
        }

        /// <summary>
        /// Returns every operador row, ordered by name, as a DataTable. It passes no parameters,
        /// and a one-item list naming CodOpe as the last argument to ejecutarConsultaLectura.
        /// </summary>
        public DataTable obtenerOperadores(string instancia)
        {
            string sql = "SELECT * FROM operador ORDER BY operador";
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, null, new List<string> { "CodOpe" });
        }

        /// <summary>
        /// Codope, operador e imagen (la del trabajador ligado al operador en la empresa) de cada operador.
        /// </summary>
        public DataTable obtenerOperadoresChat(string instancia, int numEmpresa)
        {
            // The query runs on the company connection so that the unqualified clientes table
            // resolves in the company database. operador and trabajadorOperador are named in full
            // as [instancia + advAboCom].[dbo]; for an instancia "demo" that reads
            // [demoadvAboCom].[dbo].operador. numEmpresa sits in the ON clause and both joins are
            // LEFT, so every operator is listed. An operator with no link in that company, or
            // whose worker has no clientes row, gets a NULL imagen.
            string sql = $"SELECT O.CodOpe AS Codope, O.operador, C.imagen FROM [{escaparIdentificador(instancia)}advAboCom].[dbo].operador O " +
                $" LEFT JOIN [{escaparIdentificador(instancia)}advAboCom].[dbo].trabajadorOperador T ON T.icodope = O.CodOpe AND T.iempresa = @numEmpresa " +
                " LEFT JOIN clientes C ON C.icodcli = T.icodcli " +
                " ORDER BY O.operador";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "numEmpresa", numEmpresa));
            // numEmpresa both picks the company database through getConexionEmpresa and filters
            // the link rows through @numEmpresa.
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Los valores nulos no se escriben: la columna conserva el suyo. bEnviarPuntoNeutro tampoco se escribe con -1000.
        /// </summary>
        public void actualizarOpcionesOperadorCorreo(string instancia, string nombre, short EnvRecIni, short CompMsgNuevo,
            int MinCompMsg, bool mailenvioinmediato, short formatoNuevoCorreo, short confReadMail, short ConfirMail, string diccionario, bool sugerenciasMailContiene,
            string prefijomailexpedientes, short mailcampo1expedientes, short mailcampo2expedientes, short mailcampo3expedientes, short mailcampo4expedientes,
            bool avisoSonoroMail, short firmaReenviar, short destExp, string destCCO, bool mailResponderCuenta, short mailTiempoPopUp, string sujetofirmamail,
            bool filtroSpam, short puntuacionSpam, bool vistaPreviaCorreo, int correoLeidoDepuesDe, bool? bAutoguardarCorreo, short? autoguardarCorreoCada,
            bool? bMarcarCorreoLeidoDespuesDe, short? mailcampo5expedientes, short? plantillaMantenerTexto, short? bEnviarPuntoNeutro,
            short? mailcampo6expedientes, short? mailcampo7expedientes, bool? bSeparadorGuiones)
        {
            // The first group of parameters is always bound and always written, even when the
            // caller means to change a single option. The nullable arguments, from
            // bAutoguardarCorreo onward, are added further down only when they carry a value. The
            // operator is matched by name, not by CodOpe.
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "operador", nombre));
            parametros.Add(new Parametro(DbType.Int16, "EnvRecIni", EnvRecIni));
            parametros.Add(new Parametro(DbType.Int16, "CompMsgNuevo", CompMsgNuevo));
            parametros.Add(new Parametro(DbType.Int32, "MinCompMsg", MinCompMsg));
            parametros.Add(new Parametro(DbType.Boolean, "mailenvioinmediato", mailenvioinmediato));
            parametros.Add(new Parametro(DbType.Int16, "formatoNuevoCorreo", formatoNuevoCorreo));
            parametros.Add(new Parametro(DbType.Int16, "confReadMail", confReadMail));
            parametros.Add(new Parametro(DbType.Int16, "ConfirMail", ConfirMail));
            // A null diccionario, prefijomailexpedientes, destCCO or sujetofirmamail clears its
            // column to NULL. Only the nullable value-type arguments below can leave a column
            // untouched.
            parametros.Add(new Parametro(DbType.String, "diccionario", (object)diccionario ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Boolean, "sugerenciasMailContiene", sugerenciasMailContiene));
            parametros.Add(new Parametro(DbType.String, "prefijomailexpedientes", (object)prefijomailexpedientes ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Int16, "mailcampo1expedientes", mailcampo1expedientes));
            parametros.Add(new Parametro(DbType.Int16, "mailcampo2expedientes", mailcampo2expedientes));
            parametros.Add(new Parametro(DbType.Int16, "mailcampo3expedientes", mailcampo3expedientes));
            parametros.Add(new Parametro(DbType.Int16, "mailcampo4expedientes", mailcampo4expedientes));
            parametros.Add(new Parametro(DbType.Boolean, "avisoSonoroMail", avisoSonoroMail));
            parametros.Add(new Parametro(DbType.Int16, "firmaReenviar", firmaReenviar));
            parametros.Add(new Parametro(DbType.Int16, "destExp", destExp));
            parametros.Add(new Parametro(DbType.String, "destCCO", (object)destCCO ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Boolean, "mailResponderCuenta", mailResponderCuenta));
            parametros.Add(new Parametro(DbType.Int16, "mailTiempoPopUp", mailTiempoPopUp));
            parametros.Add(new Parametro(DbType.String, "sujetofirmamail", (object)sujetofirmamail ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Boolean, "filtroSpam", filtroSpam));
            parametros.Add(new Parametro(DbType.Int16, "puntuacionSpam", puntuacionSpam));
            parametros.Add(new Parametro(DbType.Boolean, "VistaPreviaCorreo", vistaPreviaCorreo));
            parametros.Add(new Parametro(DbType.Int32, "CorreoLeidoDespuesDe", correoLeidoDepuesDe));

            // This SET list ends without a trailing comma. Each optional column below is therefore
            // appended with its own leading comma, and the WHERE clause has to be added after all
            // of them.
            string sql = "UPDATE operador SET EnvRecIni = @EnvRecIni, CompMsgNuevo = @CompMsgNuevo, MinCompMsg = @MinCompMsg, " +
                " mailenvioinmediato = @mailenvioinmediato, formatoNuevoCorreo = @formatoNuevoCorreo, confReadMail = @confReadMail, " +
                " ConfirMail = @ConfirMail, diccionario = @diccionario, sugerenciasMailContiene = @sugerenciasMailContiene, " +
                " prefijomailexpedientes = @prefijomailexpedientes, mailcampo1expedientes = @mailcampo1expedientes, " +
                " mailcampo2expedientes = @mailcampo2expedientes, mailcampo3expedientes = @mailcampo3expedientes, " +
                " mailcampo4expedientes = @mailcampo4expedientes, avisoSonoroMail = @avisoSonoroMail, firmaReenviar = @firmaReenviar, " +
                " destExp = @destExp, destCCO = @destCCO, mailResponderCuenta = @mailResponderCuenta, mailTiempoPopUp = @mailTiempoPopUp, " +
                " sujetofirmamail = @sujetofirmamail, filtroSpam = @filtroSpam, puntuacionSpam = @puntuacionSpam, " +
                " VistaPreviaCorreo = @VistaPreviaCorreo, CorreoLeidoDespuesDe = @CorreoLeidoDespuesDe";
            // Each optional column adds its SQL fragment and its parameter together. Adding one
            // without the other would leave an undeclared @name or a parameter the text never
            // names. For example, with only bSeparadorGuiones set, the statement ends
            // "CorreoLeidoDespuesDe = @CorreoLeidoDespuesDe, bSeparadorGuiones =
            // @bSeparadorGuiones WHERE operador = @operador".
            if (bAutoguardarCorreo.HasValue)
            {
                sql += ", bAutoguardarCorreo = @bAutoguardarCorreo";
                parametros.Add(new Parametro(DbType.Boolean, "bAutoguardarCorreo", bAutoguardarCorreo.Value));
            }
            if (autoguardarCorreoCada.HasValue)
            {
                sql += ", AutoguardarCorreoCada = @AutoguardarCorreoCada";
                parametros.Add(new Parametro(DbType.Int16, "AutoguardarCorreoCada", autoguardarCorreoCada.Value));
            }
            if (bMarcarCorreoLeidoDespuesDe.HasValue)
            {
                sql += ", bMarcarCorreoLeidoDespuesDe = @bMarcarCorreoLeidoDespuesDe";
                parametros.Add(new Parametro(DbType.Boolean, "bMarcarCorreoLeidoDespuesDe", bMarcarCorreoLeidoDespuesDe.Value));
            }
            if (mailcampo5expedientes.HasValue)
            {
                sql += ", mailcampo5expedientes = @mailcampo5expedientes";
                parametros.Add(new Parametro(DbType.Int16, "mailcampo5expedientes", mailcampo5expedientes.Value));
            }
            if (mailcampo6expedientes.HasValue)
            {
                sql += ", mailcampo6expedientes = @mailcampo6expedientes";
                parametros.Add(new Parametro(DbType.Int16, "mailcampo6expedientes", mailcampo6expedientes.Value));
            }
            if (mailcampo7expedientes.HasValue)
            {
                sql += ", mailcampo7expedientes = @mailcampo7expedientes";
                parametros.Add(new Parametro(DbType.Int16, "mailcampo7expedientes", mailcampo7expedientes.Value));
            }
            if (plantillaMantenerTexto.HasValue)
            {
                sql += ", plantillaMantenerTexto = @plantillaMantenerTexto";
                parametros.Add(new Parametro(DbType.Int16, "plantillaMantenerTexto", plantillaMantenerTexto.Value));
            }
            // bEnviarPuntoNeutro is skipped both when it is null and when it equals -1000, so
            // neither case changes the stored value. Any other value, including 0 or -1, is
            // written.
            if (bEnviarPuntoNeutro.HasValue && bEnviarPuntoNeutro.Value != -1000)
            {
                sql += ", bEnviarPuntoNeutro = @bEnviarPuntoNeutro";
                parametros.Add(new Parametro(DbType.Int16, "bEnviarPuntoNeutro", bEnviarPuntoNeutro.Value));
            }
            if (bSeparadorGuiones.HasValue)
            {
                sql += ", bSeparadorGuiones = @bSeparadorGuiones";
                parametros.Add(new Parametro(DbType.Boolean, "bSeparadorGuiones", bSeparadorGuiones.Value));
            }
            // Every row whose operador column equals the name is updated. The rows-affected count
            // is not checked, so an unknown name ends without error.
            sql += " WHERE operador = @operador";

            // The whole change is one UPDATE on the common database, so either all the listed
            // columns change or none do.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
        }

        /// <summary>
        /// Escribe una sola columna de opciones de correo del operador; el nombre de la columna va en el texto SQL.
        /// </summary>
        public void actualizarOpcionesOperadorCorreo(string instancia, string nombre, string campo, bool valor)
        {
            // The column name is escaped and bracketed. For example, campo "filtroSpam" gives
            // "UPDATE operador SET [filtroSpam] = @valor WHERE operador = @operador". The value
            // always goes in as a Boolean parameter, whatever the column's type. An unknown column
            // name makes SQL Server reject the statement, rather than update nothing.
            string sql = string.Format("UPDATE operador SET [{0}] = @valor WHERE operador = @operador", escaparIdentificador(campo));
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Boolean, "valor", valor));
            parametros.Add(new Parametro(DbType.String, "operador", nombre));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
        }

        /// <summary>
        /// Inserta el operador y devuelve el CodOpe que le asigna la BD, que también queda en oper.
        /// </summary>
        public int crearOperador(string instancia, Operador oper)
        {
            // The INSERT column list and the VALUES list are in the same order and must stay that
            // way: one @name per column, each with an entry in crearParametrosOperador. CodOpe is
            // absent from both lists because the database generates it. SET @idRetorno =
            // SCOPE_IDENTITY() runs in the same batch and copies the identity value generated by
            // this INSERT, in this scope, into the output parameter.
            string sql = "INSERT INTO operador ( " +
                "AboPer, accesoWeb, ActuPer, Agenda, AgendaPer, alertas, AltaExh, AltaExp, " +
                " AltaPer, AlumnosPer, AutoguardarCorreoCada, bActuPredefAlta, bActuPredefBaja, bActuPredefModif, BajaExh, BajaExp, " +
                " BajaPer, Balances, BancosPer, bAutoguardarCorreo, bcambiarusuario, bcobrosper, bcontrolcuentas, bcontroldocumentos, " +
                " bcontrolhistorial, bControlRentabilidad, bEditarTurnosTrab, bExcelPlantillas, bgraficanegocio, bmodifalertaficha, bModifArqueo, bmodifCliBaja, " +
                " bmodifCuentasCliBaja, bmodifCuentasExpBaja, bModifDatContOpor, bmodifExpBaja, bmodifHistCliBaja, bmodifHistExpBaja, bModifOporFact, bmostrarfichatrab, " +
                " bMostrarHistorialAlum, bMostrarHistorialCli, bMostrarHistorialCliPot, bMostrarHistorialCom, bMostrarHistorialFin, bMostrarHistorialMas, bMostrarHistorialMut, bMostrarHistorialPac, " +
                " bMostrarHistorialProv, bMostrarHistorialTer, bMostrarHistorialTerEdad, bMostrarHistorialTrab, bMostrarHistorialVol, bMostrarModValoraciones, bMostrarPestanaTR, bOcultarBDTerceros, " +
                " bocultarbtncobrar, bOcultarCosteHist, bocultarhistgrupo, bOcultarIndicadoresEconom, bOcultarIndicadoresHisto, bOcultarPrecioHist, bocultarsaldohist, bocultartelemarkgrupo, " +
                " borraroutlook, bpestanaagrupadahist, bSeparadorGuiones, bTabContableProveedores, BusActExhConsul, BusActExpConsul, BusActVarConsul, BusCuenExhConsul, " +
                " BusCuenExpConsul, BusCuenVarConsul, BusExhConsul, BusExpConsul, BusVarConsul, bverAlertasDashboard, bverAlmPredefCS, bverArticuloCS, " +
                " bverbtnAltaArt, bverbtnBajaArt, bverbtnImpExcArt, bverbtnModifArt, bverCamposArt, bverControlStockCS, bverDatosGenerales, bverFuenteOpor, " +
                " bverGestionKitCS, bverHistorialDashboard, bverIndicaDashboard, bverKitCS, bverMovStockCS, bverPerfilDashboard, bverPesStockArt, bverpresupuesto, " +
                " bverProveedorArt, bverSoloNomCli, CambiaPasswdPer, ChequearMail, cierreper, Clave, CliConPer, CliPer, " +
                " clipotenper, CobrosPer, codtrabajador, ColabPer, ConfigCorreoPer, ConfigCuenPer, ConfirMail, Consulta, " +
                " ConsultaExp, ConsultaExt, ConsultaIgu, ConsultaVar, Contabilidad, ContactPer, ContPer, CopiaSegPer, " +
                " CorreoLeidoDespuesDe, CorreoPer, CuenExh, CuenExp, CuenIgu, CuentaPer, CuentasEXHOR, CuentasEXPED, " +
                " CuenVar, CuPer, DerPer, destExp, DiarioPer, diccionario, DocPer, EsSupervisor, " +
                " ExhConsul, ExhoHPer, ExhoPer, ExhortoPer, ExhPrev, ExhPrev1, ExhPrev2, ExhPrev3, " +
                " ExpConsul, ExpedientPer, ExpHPer, ExpPer, ExpPrev, ExpPrev1, ExpPrev2, ExpPrev3, " +
                " FactPer, FactPerEmitida, FactPerRecibida, Facturas, FicherPer, firmaReenviar, GesDocumPer, GesEjerPer, " +
                " GesFestivPer, GesInformExpPer, GesInformFichPer, GesOperaPer, GesPlanPer, GesSubUsuPer, GesUsuPer, IguaPer, " +
                " InformesPer, IrpfAlquilerPer, IrpfNominaPer, IrpfPer, IrpfProfesPer, IrpfVentaPer, Iva, JuzPer, " +
                " LibAmortizaPer, LibDevengoPer, LibGasIngPer, LibInversionPer, LibNominaPer, LibPer, LibPrevIngPer, LibPrevPagoPer, " +
                " LibProvisPer, LibroDiario, LibroGastoPer, LibroIngresoPer, LibroInversPer, LibroIvaPer, LibrosPer, LibSegurosPer, " +
                " LiqIvaPer, ListBalanceSitPer, ListBalanceSumPer, ListDiarioPer, ListMayorPer, ListPerdGanPer, mailcampo1expedientes, mailcampo2expedientes, " +
                " mailcampo3expedientes, mailcampo4expedientes, mailcampo5expedientes, mailcampo6expedientes, mailcampo7expedientes, mailcampo8expedientes, mailenvioinmediato, mailTiempoPopUp, " +
                " Mod347Per, modifcli, ModifExhortos, ModifExpedientes, ModifIGUALAS, operador, OperadorActiPer, OperadorVerCuentasExp, " +
                " OperPer, OrgPer, P1, P10, P2, P3, P4, P5, " +
                " P6, P7, P8, P9, Perso, Personalizar, PlanCont, plantillaMantenerTexto, " +
                " PoderPer, prefijomailexpedientes, Previas, PreviasExh, PreviasExp, PreviasVar, ProcediPer, ProcuPer, " +
                " publicacionWeb, puntuacionSpam, Recibos, RecibPer, RegIndicPer, SegExh, SegExp, SegIgu, " +
                " SeguimientoEXHOR, SeguimientoEXPED, SegVar, SePer, siBorCue, siBorHist, siModCue, siModHist, " +
                " subusuactpredef, SubUsuAgenda, subusualertas, SubUsuario, subusuhoja, subususeg, SupliPer, TipoAsuPer, " +
                " tipoirpfper, tipoivaper, TsAbogados, TsCliEco, TsClientes, TsColabora, TsContrarios, TsGeneral, " +
                " TsOtros, TsPerso1, TsPerso2, TsPerso3, TsPerso4, TsPerso5, TsPersod1, TsPersod10, " +
                " TsPersod2, TsPersod3, TsPersod4, TsPersod5, TsPersod6, TsPersod7, TsPersod8, TsPersod9, " +
                " Usuario, UtilPer, VarConsul, Varios, VarPrev, VarPrev1, VarPrev2, VarPrev3, " +
                " VerDocumentosFactura, VerSaldo, VerSaldoExh, VerSaldoExp, VistaPreviaCorreo " +
                " ) VALUES ( " +
                "@AboPer, @accesoWeb, @ActuPer, @Agenda, @AgendaPer, @alertas, @AltaExh, @AltaExp, " +
                " @AltaPer, @AlumnosPer, @AutoguardarCorreoCada, @bActuPredefAlta, @bActuPredefBaja, @bActuPredefModif, @BajaExh, @BajaExp, " +
                " @BajaPer, @Balances, @BancosPer, @bAutoguardarCorreo, @bcambiarusuario, @bcobrosper, @bcontrolcuentas, @bcontroldocumentos, " +
                " @bcontrolhistorial, @bControlRentabilidad, @bEditarTurnosTrab, @bExcelPlantillas, @bgraficanegocio, @bmodifalertaficha, @bModifArqueo, @bmodifCliBaja, " +
                " @bmodifCuentasCliBaja, @bmodifCuentasExpBaja, @bModifDatContOpor, @bmodifExpBaja, @bmodifHistCliBaja, @bmodifHistExpBaja, @bModifOporFact, @bmostrarfichatrab, " +
                " @bMostrarHistorialAlum, @bMostrarHistorialCli, @bMostrarHistorialCliPot, @bMostrarHistorialCom, @bMostrarHistorialFin, @bMostrarHistorialMas, @bMostrarHistorialMut, @bMostrarHistorialPac, " +
                " @bMostrarHistorialProv, @bMostrarHistorialTer, @bMostrarHistorialTerEdad, @bMostrarHistorialTrab, @bMostrarHistorialVol, @bMostrarModValoraciones, @bMostrarPestanaTR, @bOcultarBDTerceros, " +
                " @bocultarbtncobrar, @bOcultarCosteHist, @bocultarhistgrupo, @bOcultarIndicadoresEconom, @bOcultarIndicadoresHisto, @bOcultarPrecioHist, @bocultarsaldohist, @bocultartelemarkgrupo, " +
                " @borraroutlook, @bpestanaagrupadahist, @bSeparadorGuiones, @bTabContableProveedores, @BusActExhConsul, @BusActExpConsul, @BusActVarConsul, @BusCuenExhConsul, " +
                " @BusCuenExpConsul, @BusCuenVarConsul, @BusExhConsul, @BusExpConsul, @BusVarConsul, @bverAlertasDashboard, @bverAlmPredefCS, @bverArticuloCS, " +
                " @bverbtnAltaArt, @bverbtnBajaArt, @bverbtnImpExcArt, @bverbtnModifArt, @bverCamposArt, @bverControlStockCS, @bverDatosGenerales, @bverFuenteOpor, " +
                " @bverGestionKitCS, @bverHistorialDashboard, @bverIndicaDashboard, @bverKitCS, @bverMovStockCS, @bverPerfilDashboard, @bverPesStockArt, @bverpresupuesto, " +
                " @bverProveedorArt, @bverSoloNomCli, @CambiaPasswdPer, @ChequearMail, @cierreper, @Clave, @CliConPer, @CliPer, " +
                " @clipotenper, @CobrosPer, @codtrabajador, @ColabPer, @ConfigCorreoPer, @ConfigCuenPer, @ConfirMail, @Consulta, " +
                " @ConsultaExp, @ConsultaExt, @ConsultaIgu, @ConsultaVar, @Contabilidad, @ContactPer, @ContPer, @CopiaSegPer, " +
                " @CorreoLeidoDespuesDe, @CorreoPer, @CuenExh, @CuenExp, @CuenIgu, @CuentaPer, @CuentasEXHOR, @CuentasEXPED, " +
                " @CuenVar, @CuPer, @DerPer, @destExp, @DiarioPer, @diccionario, @DocPer, @EsSupervisor, " +
                " @ExhConsul, @ExhoHPer, @ExhoPer, @ExhortoPer, @ExhPrev, @ExhPrev1, @ExhPrev2, @ExhPrev3, " +
                " @ExpConsul, @ExpedientPer, @ExpHPer, @ExpPer, @ExpPrev, @ExpPrev1, @ExpPrev2, @ExpPrev3, " +
                " @FactPer, @FactPerEmitida, @FactPerRecibida, @Facturas, @FicherPer, @firmaReenviar, @GesDocumPer, @GesEjerPer, " +
                " @GesFestivPer, @GesInformExpPer, @GesInformFichPer, @GesOperaPer, @GesPlanPer, @GesSubUsuPer, @GesUsuPer, @IguaPer, " +
                " @InformesPer, @IrpfAlquilerPer, @IrpfNominaPer, @IrpfPer, @IrpfProfesPer, @IrpfVentaPer, @Iva, @JuzPer, " +
                " @LibAmortizaPer, @LibDevengoPer, @LibGasIngPer, @LibInversionPer, @LibNominaPer, @LibPer, @LibPrevIngPer, @LibPrevPagoPer, " +
                " @LibProvisPer, @LibroDiario, @LibroGastoPer, @LibroIngresoPer, @LibroInversPer, @LibroIvaPer, @LibrosPer, @LibSegurosPer, " +
                " @LiqIvaPer, @ListBalanceSitPer, @ListBalanceSumPer, @ListDiarioPer, @ListMayorPer, @ListPerdGanPer, @mailcampo1expedientes, @mailcampo2expedientes, " +
                " @mailcampo3expedientes, @mailcampo4expedientes, @mailcampo5expedientes, @mailcampo6expedientes, @mailcampo7expedientes, @mailcampo8expedientes, @mailenvioinmediato, @mailTiempoPopUp, " +
                " @Mod347Per, @modifcli, @ModifExhortos, @ModifExpedientes, @ModifIGUALAS, @operador, @OperadorActiPer, @OperadorVerCuentasExp, " +
                " @OperPer, @OrgPer, @P1, @P10, @P2, @P3, @P4, @P5, " +
                " @P6, @P7, @P8, @P9, @Perso, @Personalizar, @PlanCont, @plantillaMantenerTexto, " +
                " @PoderPer, @prefijomailexpedientes, @Previas, @PreviasExh, @PreviasExp, @PreviasVar, @ProcediPer, @ProcuPer, " +
                " @publicacionWeb, @puntuacionSpam, @Recibos, @RecibPer, @RegIndicPer, @SegExh, @SegExp, @SegIgu, " +
                " @SeguimientoEXHOR, @SeguimientoEXPED, @SegVar, @SePer, @siBorCue, @siBorHist, @siModCue, @siModHist, " +
                " @subusuactpredef, @SubUsuAgenda, @subusualertas, @SubUsuario, @subusuhoja, @subususeg, @SupliPer, @TipoAsuPer, " +
                " @tipoirpfper, @tipoivaper, @TsAbogados, @TsCliEco, @TsClientes, @TsColabora, @TsContrarios, @TsGeneral, " +
                " @TsOtros, @TsPerso1, @TsPerso2, @TsPerso3, @TsPerso4, @TsPerso5, @TsPersod1, @TsPersod10, " +
                " @TsPersod2, @TsPersod3, @TsPersod4, @TsPersod5, @TsPersod6, @TsPersod7, @TsPersod8, @TsPersod9, " +
                " @Usuario, @UtilPer, @VarConsul, @Varios, @VarPrev, @VarPrev1, @VarPrev2, @VarPrev3, " +
                " @VerDocumentosFactura, @VerSaldo, @VerSaldoExh, @VerSaldoExp, @VistaPreviaCorreo " +
                " ) SET @idRetorno = SCOPE_IDENTITY() ";
            // The output parameter is a raw SqlParameter passed separately from the Parametro
            // list, because it has to be read back after the call. Its name carries the @ that the
            // Parametro names leave out.
            SqlParameter par = new SqlParameter();
            par.DbType = DbType.Int32;
            par.ParameterName = "@idRetorno";
            // The initial 0 is replaced when the batch runs. Direction Output is what makes SQL
            // Server send @idRetorno back into par.Value.
            par.Value = 0;
            par.Direction = ParameterDirection.Output;

            // crearParametrosOperador(oper) is evaluated before the insert, so the CodOpe it binds
            // is the entity's old value. The statement text never names that parameter.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, crearParametrosOperador(oper), par);
            // par.Value holds the new identity only after ejecutarConsultaEscritura returns.
            // Storing it in oper.CodOpe lets the caller pass the same object on to
            // actualizarOperador or the permission methods, which key on CodOpe.
            oper.CodOpe = Convert.ToInt32(par.Value);
            return oper.CodOpe;
        }

        /// <summary>
        /// Lanza InstanceNotFoundException si no hay ningún operador con ese nombre.
        /// </summary>
        public void borrarOperador(string instancia, string nombreOperador)
        {
            // DELETE without FROM is valid T-SQL. Every row with that name is removed, and the
            // statement names only the operador table.
            string sql = "DELETE operador WHERE operador = @operador";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "operador", nombreOperador));

            int lineasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
            // A zero count means no row had that name. The exception message is the name followed
            // by " operador".
            if (lineasAfectadas == 0)
                throw new InstanceNotFoundException(nombreOperador + " operador");
        }

        /// <summary>
        /// Lanza InstanceNotFoundException si no hay ningún operador con ese CodOpe.
        /// </summary>
        public void actualizarOperador(string instancia, Operador oper)
        {
            // Overwrites every column in the list with the entity's values, so the caller must
            // pass a fully loaded Operador; any unset property lands in the row as its default or
            // as NULL. Columns outside the list keep their stored values, such as ticket, email,
            // LoginDA, fechaCambioClave, nivelCambioClave and mail options like EnvRecIni,
            // filtroSpam or bEnviarPuntoNeutro. operador is in the SET list, so a changed
            // Operador1 renames the operator here.
            string sql = "UPDATE operador SET " +
                "AboPer = @AboPer, accesoWeb = @accesoWeb, ActuPer = @ActuPer, Agenda = @Agenda, AgendaPer = @AgendaPer, " +
                " alertas = @alertas, AltaExh = @AltaExh, AltaExp = @AltaExp, AltaPer = @AltaPer, AlumnosPer = @AlumnosPer, " +
                " AutoguardarCorreoCada = @AutoguardarCorreoCada, bActuPredefAlta = @bActuPredefAlta, bActuPredefBaja = @bActuPredefBaja, bActuPredefModif = @bActuPredefModif, BajaExh = @BajaExh, " +
                " BajaExp = @BajaExp, BajaPer = @BajaPer, Balances = @Balances, BancosPer = @BancosPer, bAutoguardarCorreo = @bAutoguardarCorreo, " +
                " bcambiarusuario = @bcambiarusuario, bcobrosper = @bcobrosper, bcontrolcuentas = @bcontrolcuentas, bcontroldocumentos = @bcontroldocumentos, bcontrolhistorial = @bcontrolhistorial, " +
                " bControlRentabilidad = @bControlRentabilidad, bEditarTurnosTrab = @bEditarTurnosTrab, bExcelPlantillas = @bExcelPlantillas, bgraficanegocio = @bgraficanegocio, bmodifalertaficha = @bmodifalertaficha, " +
                " bModifArqueo = @bModifArqueo, bmodifCliBaja = @bmodifCliBaja, bmodifCuentasCliBaja = @bmodifCuentasCliBaja, bmodifCuentasExpBaja = @bmodifCuentasExpBaja, bModifDatContOpor = @bModifDatContOpor, " +
                " bmodifExpBaja = @bmodifExpBaja, bmodifHistCliBaja = @bmodifHistCliBaja, bmodifHistExpBaja = @bmodifHistExpBaja, bModifOporFact = @bModifOporFact, bmostrarfichatrab = @bmostrarfichatrab, " +
                " bMostrarHistorialAlum = @bMostrarHistorialAlum, bMostrarHistorialCli = @bMostrarHistorialCli, bMostrarHistorialCliPot = @bMostrarHistorialCliPot, bMostrarHistorialCom = @bMostrarHistorialCom, bMostrarHistorialFin = @bMostrarHistorialFin, " +
                " bMostrarHistorialMas = @bMostrarHistorialMas, bMostrarHistorialMut = @bMostrarHistorialMut, bMostrarHistorialPac = @bMostrarHistorialPac, bMostrarHistorialProv = @bMostrarHistorialProv, bMostrarHistorialTer = @bMostrarHistorialTer, " +
                " bMostrarHistorialTerEdad = @bMostrarHistorialTerEdad, bMostrarHistorialTrab = @bMostrarHistorialTrab, bMostrarHistorialVol = @bMostrarHistorialVol, bMostrarModValoraciones = @bMostrarModValoraciones, bMostrarPestanaTR = @bMostrarPestanaTR, " +
                " bOcultarBDTerceros = @bOcultarBDTerceros, bocultarbtncobrar = @bocultarbtncobrar, bOcultarCosteHist = @bOcultarCosteHist, bocultarhistgrupo = @bocultarhistgrupo, bOcultarIndicadoresEconom = @bOcultarIndicadoresEconom, " +
                " bOcultarIndicadoresHisto = @bOcultarIndicadoresHisto, bOcultarPrecioHist = @bOcultarPrecioHist, bocultarsaldohist = @bocultarsaldohist, bocultartelemarkgrupo = @bocultartelemarkgrupo, borraroutlook = @borraroutlook, " +
                " bpestanaagrupadahist = @bpestanaagrupadahist, bSeparadorGuiones = @bSeparadorGuiones, bTabContableProveedores = @bTabContableProveedores, BusActExhConsul = @BusActExhConsul, BusActExpConsul = @BusActExpConsul, " +
                " BusActVarConsul = @BusActVarConsul, BusCuenExhConsul = @BusCuenExhConsul, BusCuenExpConsul = @BusCuenExpConsul, BusCuenVarConsul = @BusCuenVarConsul, BusExhConsul = @BusExhConsul, " +
                " BusExpConsul = @BusExpConsul, BusVarConsul = @BusVarConsul, bverAlertasDashboard = @bverAlertasDashboard, bverAlmPredefCS = @bverAlmPredefCS, bverArticuloCS = @bverArticuloCS, " +
                " bverbtnAltaArt = @bverbtnAltaArt, bverbtnBajaArt = @bverbtnBajaArt, bverbtnImpExcArt = @bverbtnImpExcArt, bverbtnModifArt = @bverbtnModifArt, bverCamposArt = @bverCamposArt, " +
                " bverControlStockCS = @bverControlStockCS, bverDatosGenerales = @bverDatosGenerales, bverFuenteOpor = @bverFuenteOpor, bverGestionKitCS = @bverGestionKitCS, bverHistorialDashboard = @bverHistorialDashboard, " +
                " bverIndicaDashboard = @bverIndicaDashboard, bverKitCS = @bverKitCS, bverMovStockCS = @bverMovStockCS, bverPerfilDashboard = @bverPerfilDashboard, bverPesStockArt = @bverPesStockArt, " +
                " bverpresupuesto = @bverpresupuesto, bverProveedorArt = @bverProveedorArt, bverSoloNomCli = @bverSoloNomCli, CambiaPasswdPer = @CambiaPasswdPer, ChequearMail = @ChequearMail, " +
                " cierreper = @cierreper, Clave = @Clave, CliConPer = @CliConPer, CliPer = @CliPer, clipotenper = @clipotenper, " +
                " CobrosPer = @CobrosPer, codtrabajador = @codtrabajador, ColabPer = @ColabPer, ConfigCorreoPer = @ConfigCorreoPer, ConfigCuenPer = @ConfigCuenPer, " +
                " ConfirMail = @ConfirMail, Consulta = @Consulta, ConsultaExp = @ConsultaExp, ConsultaExt = @ConsultaExt, ConsultaIgu = @ConsultaIgu, " +
                " ConsultaVar = @ConsultaVar, Contabilidad = @Contabilidad, ContactPer = @ContactPer, ContPer = @ContPer, CopiaSegPer = @CopiaSegPer, " +
                " CorreoLeidoDespuesDe = @CorreoLeidoDespuesDe, CorreoPer = @CorreoPer, CuenExh = @CuenExh, CuenExp = @CuenExp, CuenIgu = @CuenIgu, " +
                " CuentaPer = @CuentaPer, CuentasEXHOR = @CuentasEXHOR, CuentasEXPED = @CuentasEXPED, CuenVar = @CuenVar, CuPer = @CuPer, " +
                " DerPer = @DerPer, destExp = @destExp, DiarioPer = @DiarioPer, diccionario = @diccionario, DocPer = @DocPer, " +
                " EsSupervisor = @EsSupervisor, ExhConsul = @ExhConsul, ExhoHPer = @ExhoHPer, ExhoPer = @ExhoPer, ExhortoPer = @ExhortoPer, " +
                " ExhPrev = @ExhPrev, ExhPrev1 = @ExhPrev1, ExhPrev2 = @ExhPrev2, ExhPrev3 = @ExhPrev3, ExpConsul = @ExpConsul, " +
                " ExpedientPer = @ExpedientPer, ExpHPer = @ExpHPer, ExpPer = @ExpPer, ExpPrev = @ExpPrev, ExpPrev1 = @ExpPrev1, " +
                " ExpPrev2 = @ExpPrev2, ExpPrev3 = @ExpPrev3, FactPer = @FactPer, FactPerEmitida = @FactPerEmitida, FactPerRecibida = @FactPerRecibida, " +
                " Facturas = @Facturas, FicherPer = @FicherPer, firmaReenviar = @firmaReenviar, GesDocumPer = @GesDocumPer, GesEjerPer = @GesEjerPer, " +
                " GesFestivPer = @GesFestivPer, GesInformExpPer = @GesInformExpPer, GesInformFichPer = @GesInformFichPer, GesOperaPer = @GesOperaPer, GesPlanPer = @GesPlanPer, " +
                " GesSubUsuPer = @GesSubUsuPer, GesUsuPer = @GesUsuPer, IguaPer = @IguaPer, InformesPer = @InformesPer, IrpfAlquilerPer = @IrpfAlquilerPer, " +
                " IrpfNominaPer = @IrpfNominaPer, IrpfPer = @IrpfPer, IrpfProfesPer = @IrpfProfesPer, IrpfVentaPer = @IrpfVentaPer, Iva = @Iva, " +
                " JuzPer = @JuzPer, LibAmortizaPer = @LibAmortizaPer, LibDevengoPer = @LibDevengoPer, LibGasIngPer = @LibGasIngPer, LibInversionPer = @LibInversionPer, " +
                " LibNominaPer = @LibNominaPer, LibPer = @LibPer, LibPrevIngPer = @LibPrevIngPer, LibPrevPagoPer = @LibPrevPagoPer, LibProvisPer = @LibProvisPer, " +
                " LibroDiario = @LibroDiario, LibroGastoPer = @LibroGastoPer, LibroIngresoPer = @LibroIngresoPer, LibroInversPer = @LibroInversPer, LibroIvaPer = @LibroIvaPer, " +
                " LibrosPer = @LibrosPer, LibSegurosPer = @LibSegurosPer, LiqIvaPer = @LiqIvaPer, ListBalanceSitPer = @ListBalanceSitPer, ListBalanceSumPer = @ListBalanceSumPer, " +
                " ListDiarioPer = @ListDiarioPer, ListMayorPer = @ListMayorPer, ListPerdGanPer = @ListPerdGanPer, mailcampo1expedientes = @mailcampo1expedientes, mailcampo2expedientes = @mailcampo2expedientes, " +
                " mailcampo3expedientes = @mailcampo3expedientes, mailcampo4expedientes = @mailcampo4expedientes, mailcampo5expedientes = @mailcampo5expedientes, mailcampo6expedientes = @mailcampo6expedientes, mailcampo7expedientes = @mailcampo7expedientes, " +
                " mailcampo8expedientes = @mailcampo8expedientes, mailenvioinmediato = @mailenvioinmediato, mailTiempoPopUp = @mailTiempoPopUp, Mod347Per = @Mod347Per, modifcli = @modifcli, " +
                " ModifExhortos = @ModifExhortos, ModifExpedientes = @ModifExpedientes, ModifIGUALAS = @ModifIGUALAS, operador = @operador, OperadorActiPer = @OperadorActiPer, " +
                " OperadorVerCuentasExp = @OperadorVerCuentasExp, OperPer = @OperPer, OrgPer = @OrgPer, P1 = @P1, P10 = @P10, " +
                " P2 = @P2, P3 = @P3, P4 = @P4, P5 = @P5, P6 = @P6, " +
                " P7 = @P7, P8 = @P8, P9 = @P9, Perso = @Perso, Personalizar = @Personalizar, " +
                " PlanCont = @PlanCont, plantillaMantenerTexto = @plantillaMantenerTexto, PoderPer = @PoderPer, prefijomailexpedientes = @prefijomailexpedientes, Previas = @Previas, " +
                " PreviasExh = @PreviasExh, PreviasExp = @PreviasExp, PreviasVar = @PreviasVar, ProcediPer = @ProcediPer, ProcuPer = @ProcuPer, " +
                " publicacionWeb = @publicacionWeb, puntuacionSpam = @puntuacionSpam, Recibos = @Recibos, RecibPer = @RecibPer, RegIndicPer = @RegIndicPer, " +
                " SegExh = @SegExh, SegExp = @SegExp, SegIgu = @SegIgu, SeguimientoEXHOR = @SeguimientoEXHOR, SeguimientoEXPED = @SeguimientoEXPED, " +
                " SegVar = @SegVar, SePer = @SePer, siBorCue = @siBorCue, siBorHist = @siBorHist, siModCue = @siModCue, " +
                " siModHist = @siModHist, subusuactpredef = @subusuactpredef, SubUsuAgenda = @SubUsuAgenda, subusualertas = @subusualertas, SubUsuario = @SubUsuario, " +
                " subusuhoja = @subusuhoja, subususeg = @subususeg, SupliPer = @SupliPer, TipoAsuPer = @TipoAsuPer, tipoirpfper = @tipoirpfper, " +
                " tipoivaper = @tipoivaper, TsAbogados = @TsAbogados, TsCliEco = @TsCliEco, TsClientes = @TsClientes, TsColabora = @TsColabora, " +
                " TsContrarios = @TsContrarios, TsGeneral = @TsGeneral, TsOtros = @TsOtros, TsPerso1 = @TsPerso1, TsPerso2 = @TsPerso2, " +
                " TsPerso3 = @TsPerso3, TsPerso4 = @TsPerso4, TsPerso5 = @TsPerso5, TsPersod1 = @TsPersod1, TsPersod10 = @TsPersod10, " +
                " TsPersod2 = @TsPersod2, TsPersod3 = @TsPersod3, TsPersod4 = @TsPersod4, TsPersod5 = @TsPersod5, TsPersod6 = @TsPersod6, " +
                " TsPersod7 = @TsPersod7, TsPersod8 = @TsPersod8, TsPersod9 = @TsPersod9, Usuario = @Usuario, UtilPer = @UtilPer, " +
                " VarConsul = @VarConsul, Varios = @Varios, VarPrev = @VarPrev, VarPrev1 = @VarPrev1, VarPrev2 = @VarPrev2, " +
                " VarPrev3 = @VarPrev3, VerDocumentosFactura = @VerDocumentosFactura, VerSaldo = @VerSaldo, VerSaldoExh = @VerSaldoExh, VerSaldoExp = @VerSaldoExp, " +
                " VistaPreviaCorreo = @VistaPreviaCorreo " +
                " WHERE CodOpe = @CodOpe";

            // The shared parameter list supplies @CodOpe for the WHERE clause alongside the SET
            // values. The count returned is the number of rows the UPDATE matched.
            int lineasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, crearParametrosOperador(oper));
            // Zero rows means no operator has that CodOpe, and nothing was changed.
            if (lineasAfectadas == 0)
                throw new InstanceNotFoundException(oper.CodOpe.ToString() + " operador");
        }

        public void actualizarPermisosWeb(string instancia, Operador oper)
        {
            // Writes only accesoWeb and publicacionWeb for oper.CodOpe and leaves the rest of the
            // row as it is. Unlike actualizarOperador, the caller needs only these two properties
            // and CodOpe set.
            string sql = "UPDATE operador SET accesoWeb = @accesoWeb, publicacionWeb = @publicacionWeb WHERE CodOpe = @CodOpe";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "accesoWeb", oper.accesoWeb));
            parametros.Add(new Parametro(DbType.Int32, "publicacionWeb", oper.publicacionWeb));
            parametros.Add(new Parametro(DbType.Int32, "CodOpe", oper.CodOpe));

            int lineasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
            // A CodOpe that matches no row raises InstanceNotFoundException with the code followed
            // by " operador".
            if (lineasAfectadas == 0)
                throw new InstanceNotFoundException(oper.CodOpe.ToString() + " operador");
        }

        /// <summary>
        /// Pone el mismo valor en la columna campo de todos los operadores; el nombre de la columna va en el texto SQL.
        /// </summary>
        public void actualizarTodosCampoBool(string instancia, string campo, short value)
        {
            // There is no WHERE clause, so the update hits every operador row. The value is bound
            // as Int16. If the column is bit, SQL Server stores any non-zero value as 1.
            string sql = string.Format("UPDATE operador SET [{0}] = @valor", escaparIdentificador(campo));
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int16, "valor", value));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
        }

        /// <summary>
        /// Guarda la clave cifrada, la fecha del cambio y el nivel (checksum) de la nueva clave.
        /// </summary>
        public void actualizarContraseña(string instancia, string nombreOper, string contraseñaCifrada, DateTime fechacontrasena, int checksumcontrasena)
        {
            // The operator is matched by name and the caller's already encrypted text is stored
            // unchanged. The rows-affected count is not checked, so an unknown name changes
            // nothing and raises nothing.
            string sql = "UPDATE operador SET Clave = @Clave, fechaCambioClave = @fechaCambioClave, nivelCambioClave = @nivelCambioClave WHERE operador = @operador";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "Clave", contraseñaCifrada));
            parametros.Add(new Parametro(DbType.DateTime, "fechaCambioClave", fechacontrasena));
            // The checksum arrives as int but is bound as Int16 for nivelCambioClave.
            parametros.Add(new Parametro(DbType.Int16, "nivelCambioClave", checksumcontrasena));
            parametros.Add(new Parametro(DbType.String, "operador", nombreOper));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
        }

        #endregion Operador

        #region Accesos

        public void crearAccesoOperador(string instancia, int CodOpe, DateTime fecha, string ip, navegador navegador, ServicioOperador.aplicacion aplicacion)
        {
            // Appends one access record and never updates existing ones, so the table grows by one
            // row per call.
            string sql = "INSERT INTO accesosOperador (CodOpe, fecha, ip, navegador, aplicacion) VALUES (@CodOpe, @fecha, @ip, @navegador, @aplicacion)";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "CodOpe", CodOpe));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", fecha));
            parametros.Add(new Parametro(DbType.String, "ip", (object)ip ?? DBNull.Value));
            // navegador is stored as its enum member name, via ToString. aplicacion is stored as
            // the enum's integer value, the same integers obtenerResumenAccesosOperadores filters
            // on.
            parametros.Add(new Parametro(DbType.String, "navegador", navegador.ToString()));
            parametros.Add(new Parametro(DbType.Int32, "aplicacion", (int)aplicacion));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
        }

        /// <summary>
        /// Por operador: número de accesos y fecha del último. Con accesosMovil, sólo los de la web móvil y la app.
        /// </summary>
        public DataTable obtenerResumenAccesosOperadores(string instancia, bool accesosMovil)
        {
            // The mobile filter sits in the ON clause, not in a WHERE, so operators with no
            // matching access still appear. COUNT(A.CodOpe) counts only joined rows, and MAX over
            // no rows is NULL. For example, an operator with three accesses of another aplicacion
            // value gets accesos 0 and ultimoAcceso NULL when accesosMovil is true, instead of
            // being dropped.
            string sql = "SELECT O.CodOpe, O.operador, COUNT(A.CodOpe) AS accesos, MAX(A.fecha) AS ultimoAcceso " +
                " FROM operador O LEFT JOIN accesosOperador A ON A.CodOpe = O.CodOpe " +
                (accesosMovil ? " AND A.aplicacion IN (@welletomovil, @appmovil) " : "") +
                " GROUP BY O.CodOpe, O.operador ORDER BY O.operador";
            List<Parametro> parametros = new List<Parametro>();
            // The parameters are added only when the SQL contains their placeholders. Otherwise an
            // empty list is passed.
            if (accesosMovil)
            {
                // The two aplicacion values are cast to int in the same way crearAccesoOperador
                // stores them, so the IN list compares like with like.
                parametros.Add(new Parametro(DbType.Int32, "welletomovil", (int)ServicioOperador.aplicacion.welletomovil));
                parametros.Add(new Parametro(DbType.Int32, "appmovil", (int)ServicioOperador.aplicacion.appmovil));
            }
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
        }

        public DataTable obtenerUltimos10Accesos(string instancia)
        {
            // Returns the ten most recent accesses by fecha, with all accesosOperador columns plus
            // the operator's name. The LEFT JOIN keeps accesses whose CodOpe matches no operador
            // row, with a NULL name. No parameters are passed.
            string sql = "SELECT TOP 10 A.*, O.operador FROM accesosOperador A LEFT JOIN operador O ON O.CodOpe = A.CodOpe ORDER BY A.fecha DESC";
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql);
        }

        #endregion Accesos

        #region trabajadorOperador

        /// <summary>
        /// One list serves both crearPermisosOperador and actualizarPermisosOperador. In the
        /// UPDATE, icodope and iempresa select the row and the other values are written. Nullable
        /// ints go in as NULL when unset. subusuactpredef is a plain int, so it is always written
        /// as a number.
        /// </summary>
        private List<Parametro> crearParametrosTrabajadorOperador(trabajadorOperador trabajadorOperador)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodope", trabajadorOperador.icodope));
            parametros.Add(new Parametro(DbType.Int32, "iempresa", trabajadorOperador.iempresa));
            parametros.Add(new Parametro(DbType.Int32, "icodcli", trabajadorOperador.icodcli));
            parametros.Add(new Parametro(DbType.Int32, "usuario", (object)trabajadorOperador.usuario ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Int32, "subusuario", (object)trabajadorOperador.subusuario ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Int32, "subusuagenda", (object)trabajadorOperador.subusuagenda ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Int32, "subusuhoja", (object)trabajadorOperador.subusuhoja ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Int32, "subusualertas", (object)trabajadorOperador.subusualertas ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Int32, "subususeg", (object)trabajadorOperador.subususeg ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Int32, "subusuactpredef", trabajadorOperador.subusuactpredef));
            return parametros;
        }

        /// <summary>
        /// Rebuilds a trabajadorOperador field by field. icodope, iempresa and icodcli go through
        /// Convert.ToInt32, which throws on DBNull, so those columns must hold values. The other
        /// columns go through getNullableInt.
        /// </summary>
        private trabajadorOperador parsearFilaTrabajadorOperador(DataRow fila)
        {
            trabajadorOperador trabajadorOperador = new trabajadorOperador();
            trabajadorOperador.icodope = Convert.ToInt32(fila["icodope"]);
            trabajadorOperador.iempresa = Convert.ToInt32(fila["iempresa"]);
            trabajadorOperador.icodcli = Convert.ToInt32(fila["icodcli"]);
            trabajadorOperador.usuario = FactoriaConexionSqlServer.getNullableInt(fila["usuario"]);
            trabajadorOperador.subusuario = FactoriaConexionSqlServer.getNullableInt(fila["subusuario"]);
            trabajadorOperador.subusuagenda = FactoriaConexionSqlServer.getNullableInt(fila["subusuagenda"]);
            trabajadorOperador.subusuhoja = FactoriaConexionSqlServer.getNullableInt(fila["subusuhoja"]);
            trabajadorOperador.subusualertas = FactoriaConexionSqlServer.getNullableInt(fila["subusualertas"]);
            trabajadorOperador.subususeg = FactoriaConexionSqlServer.getNullableInt(fila["subususeg"]);
            // subusuactpredef is the only non-nullable field, so a NULL column is read as -1. A
            // later save through crearParametrosTrabajadorOperador writes that -1 back as a
            // number.
            trabajadorOperador.subusuactpredef = FactoriaConexionSqlServer.getNullableInt(fila["subusuactpredef"]) ?? -1;
            return trabajadorOperador;
        }

        public trabajadorOperador obtenerPermisosOperador(string instancia, int icodope, int iempresa)
        {
            // The link of one operator in one company, keyed by icodope and iempresa. Only the
            // first row is parsed.
            string sql = "SELECT * FROM trabajadorOperador WHERE icodope = @icodope AND iempresa = @iempresa";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodope", icodope));
            parametros.Add(new Parametro(DbType.Int32, "iempresa", iempresa));

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
            if (tabla.Rows.Count > 0)
                return parsearFilaTrabajadorOperador(tabla.Rows[0]);
            // Null means the operator has no link in that company. The niveles methods below rely
            // on this null to skip their work.
            return null;
        }

        public trabajadorOperador obtenerPermisosOperadorPorTrabajador(string instancia, int icodcli, int iempresa)
        {
            // The same lookup by worker code and company. If several operators are linked to one
            // worker, only the first row is returned.
            string sql = "SELECT * FROM trabajadorOperador WHERE icodcli = @icodcli AND iempresa = @iempresa";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.Int32, "iempresa", iempresa));

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
            if (tabla.Rows.Count > 0)
                return parsearFilaTrabajadorOperador(tabla.Rows[0]);
            return null;
        }

        public List<trabajadorOperador> ObtenerPermisosOperadorPorEmpresas(string instancia, int codope)
        {
            // Every company link of one operator, ordered by iempresa. The list is empty when the
            // operator has none, never null.
            string sql = "SELECT * FROM trabajadorOperador WHERE icodope = @icodope ORDER BY iempresa";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodope", codope));

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
            List<trabajadorOperador> lista = new List<trabajadorOperador>();
            foreach (DataRow fila in tabla.Rows)
                lista.Add(parsearFilaTrabajadorOperador(fila));
            return lista;
        }

        public bool HayPermisosOperadorPorTrabajador(string instancia, int icodope)
        {
            string sql = "SELECT COUNT(*) FROM trabajadorOperador WHERE icodope = @icodope";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodope", icodope));
            // True when the operator has at least one link in any company. The scalar COUNT result
            // comes back as object and is converted with Convert.ToInt32 before the comparison.
            return Convert.ToInt32(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros)) > 0;
        }

        public void crearPermisosOperador(string instancia, trabajadorOperador trabajadorOperador)
        {
            // Inserts a new link for the operator and company in the entity. No existing link for
            // the same pair is looked for first.
            string sql = "INSERT INTO trabajadorOperador (icodope, iempresa, icodcli, usuario, subusuario, subusuagenda, subusuhoja, subusualertas, subususeg, subusuactpredef) " +
                " VALUES (@icodope, @iempresa, @icodcli, @usuario, @subusuario, @subusuagenda, @subusuhoja, @subusualertas, @subususeg, @subusuactpredef)";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, crearParametrosTrabajadorOperador(trabajadorOperador));
        }

        public void actualizarPermisosOperador(string instancia, trabajadorOperador trabajadorOperador)
        {
            // Changes every column except the key, so the worker code (icodcli) of an existing
            // link can be moved here. The rows-affected count is not checked, so a pair with no
            // link changes nothing and raises nothing.
            string sql = "UPDATE trabajadorOperador SET icodcli = @icodcli, usuario = @usuario, subusuario = @subusuario, subusuagenda = @subusuagenda, " +
                " subusuhoja = @subusuhoja, subusualertas = @subusualertas, subususeg = @subususeg, subusuactpredef = @subusuactpredef " +
                " WHERE icodope = @icodope AND iempresa = @iempresa";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, crearParametrosTrabajadorOperador(trabajadorOperador));
        }

        /// <summary>
        /// Lanza InstanceNotFoundException si el operador no tiene permisos en esa empresa.
        /// </summary>
        public void borrarPermisosOperador(string instancia, int icodope, int iempresa)
        {
            // Removes one link by its key. Other companies' links of the same operator stay.
            string sql = "DELETE trabajadorOperador WHERE icodope = @icodope AND iempresa = @iempresa";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodope", icodope));
            parametros.Add(new Parametro(DbType.Int32, "iempresa", iempresa));

            int lineasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
            if (lineasAfectadas == 0)
                throw new InstanceNotFoundException(icodope.ToString() + " trabajadorOperador " + iempresa.ToString());
        }

        /// <summary>
        /// El usuario (subususeg) del operador en la empresa, o -1 si no tiene.
        /// </summary>
        public int obtenerCodUsuarioDelOperador(string instancia, int numEmpresa, int CodOpe)
        {
            string sql = "SELECT subususeg FROM trabajadorOperador WHERE icodope = @icodope AND iempresa = @iempresa";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodope", CodOpe));
            parametros.Add(new Parametro(DbType.Int32, "iempresa", numEmpresa));

            // Reads one value from the link row. The ?? -1 turns whatever getNullableInt reads as
            // no value into -1, so callers compare against -1 and not against null.
            object valor = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
            return FactoriaConexionSqlServer.getNullableInt(valor) ?? -1;
        }

        #endregion trabajadorOperador

        #region Niveles de privacidad

        /// <summary>
        /// Los niveles se guardan separados por comas en el trabajador ligado al operador en la empresa.
        /// </summary>
        public void actualizarNivelesDesbloqueadosTrabajador(string instancia, int numEmpresa, int codOpe, string valor)
        {
            // The worker code lives in the common database's trabajadorOperador, while the levels
            // live in the company's clientes table. The link is therefore read first, and its
            // icodcli is carried over to the second database.
            trabajadorOperador trabajadorOperador = obtenerPermisosOperador(instancia, codOpe, numEmpresa);
            // With no link there is no worker to update, so the call ends silently and writes
            // nothing.
            if (trabajadorOperador == null)
                return;

            string sql = "UPDATE clientes SET nivelesDesbloqueados = @nivelesDesbloqueados WHERE icodcli = @icodcli";
            List<Parametro> parametros = new List<Parametro>();
            // The string is stored exactly as given, for example "1,3,5", and a null valor clears
            // the column to NULL. The list is not formatted or checked here.
            parametros.Add(new Parametro(DbType.String, "nivelesDesbloqueados", (object)valor ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Int32, "icodcli", trabajadorOperador.icodcli));
            // The write goes to the company connection, not the common one that held the link.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        public string obtenerNivelesDesbloqueadosTrabajador(string instancia, int numEmpresa, int codOpe)
        {
            // Reads the same column the method above writes, through the same link. It returns
            // null when there is no link, and otherwise the value as getNullableString gives it.
            trabajadorOperador trabajadorOperador = obtenerPermisosOperador(instancia, codOpe, numEmpresa);
            if (trabajadorOperador == null)
                return null;

            string sql = "SELECT nivelesDesbloqueados FROM clientes WHERE icodcli = @icodcli";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", trabajadorOperador.icodcli));
            return FactoriaConexionSqlServer.getNullableString(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros));
        }

        /// <summary>
        /// Quita el nivel de la lista de todos los trabajadores de la empresa; una lista que queda vacía se guarda como null.
        /// </summary>
        public void eliminarNivelDesbloqueadoTrabajadores(string instancia, int numEmpresa, short nivel)
        {
            string conexion = ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);
            // Only rows with a non-NULL list are read, across the whole clientes table of the
            // company, not just the workers linked to operators.
            string sql = "SELECT icodcli, nivelesDesbloqueados FROM clientes WHERE nivelesDesbloqueados IS NOT NULL";
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(conexion, sql);

            foreach (DataRow fila in tabla.Rows)
            {
                // Example with nivel 3: "1, 3,5" splits into "1", " 3" and "5". Entries are
                // compared after Trim, so " 3" matches and is removed, leaving "1,5". The
                // comparison is on text, so "03" would not match 3. The remaining entries keep
                // their own spacing, because only the comparison trims.
                List<string> niveles = Convert.ToString(fila["nivelesDesbloqueados"]).Split(',').ToList();
                // RemoveAll returns how many entries it removed. Zero means the level was not in
                // this row, and the row is left unwritten.
                if (niveles.RemoveAll(n => n.Trim() == nivel.ToString()) == 0)
                    continue;

                string sqlUpdate = "UPDATE clientes SET nivelesDesbloqueados = @nivelesDesbloqueados WHERE icodcli = @icodcli";
                List<Parametro> parametros = new List<Parametro>();
                // If the level was the only entry, for example "3", the list ends empty and the
                // column becomes NULL, not an empty string. That also keeps the row out of the
                // SELECT on the next call.
                parametros.Add(new Parametro(DbType.String, "nivelesDesbloqueados", niveles.Count == 0 ? (object)DBNull.Value : string.Join(",", niveles)));
                parametros.Add(new Parametro(DbType.Int32, "icodcli", Convert.ToInt32(fila["icodcli"])));
                // Each changed row is written by its own UPDATE on the same company connection
                // string, one after another as the loop runs.
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(conexion, sqlUpdate, parametros);
            }
        }

        #endregion Niveles de privacidad

        #region Usuarios del historial

        /// <summary>
        /// Usuarios cuyo historial puede ver el operador en la empresa; lista vacía si no tiene ninguno asignado.
        /// </summary>
        public List<int> obtenerUsuariosHistorialOperador(string instancia, int codope, int iempresa)
        {
            // Reads icodsubusu for the operator in the company from the common database. Each
            // value is converted to int in row order, with no sorting.
            string sql = "SELECT icodsubusu FROM usuariosHistoOperador WHERE icodope = @icodope AND iempresa = @iempresa";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodope", codope));
            parametros.Add(new Parametro(DbType.Int32, "iempresa", iempresa));

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
            List<int> usuarios = new List<int>();
            foreach (DataRow fila in tabla.Rows)
                usuarios.Add(Convert.ToInt32(fila["icodsubusu"]));
            return usuarios;
        }

        /// <summary>
        /// Los usuarios del historial del operador separados por comas, p.ej. "2,5". Vacío (sin filtro) para un
        /// operador nulo, un supervisor o un operador sin usuarios asignados.
        /// </summary>
        public string FiltroComaUsuariosHistorial(string instancia, int numEmpresa, Operador operador)
        {
            // A null operator and a supervisor return before any database access, so they never
            // get a filter.
            if (operador == null || operador.EsSupervisor)
                return "";
            // Example: assigned users 2 and 5 give "2,5", and a single user gives "5" with no
            // comma.
            return string.Join(",", obtenerUsuariosHistorialOperador(instancia, operador.CodOpe, numEmpresa));
        }

        /// <summary>
        /// Condición sobre campo con los usuarios del filtro, p.ej. ("and", "subusu", [2, 5]) da " and subusu IN (2,5) ".
        /// Sin usuarios devuelve cadena vacía.
        /// </summary>
        public string getWhereUsuariosHistorial(string prefijo, string campo, List<int> filtroUsuarios)
        {
            // filtroUsuarios holds ints, so the IN list contains only digits, minus signs and
            // commas. prefijo and campo are copied into the text as given. A null or empty list
            // returns "", so callers can append the result without checking it first.
            if (filtroUsuarios != null && filtroUsuarios.Count > 0)
                return String.Format(" {0} {1} IN ({2}) ", prefijo, campo, string.Join(",", filtroUsuarios));
            else return "";
        }

        #endregion Usuarios del historial

        #region Permisos web

        private List<Parametro> crearParametrosPermisoWeb(permisoweb permiso)
        {
            // Shared by crearPermisoWeb and actualizarPermisoWeb. In the UPDATE, codope and
            // codpermiso pick the row and the five Boolean flags are written.
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codope", permiso.codope));
            parametros.Add(new Parametro(DbType.String, "codpermiso", permiso.codpermiso));
            parametros.Add(new Parametro(DbType.Boolean, "acceso", permiso.acceso));
            parametros.Add(new Parametro(DbType.Boolean, "nueva", permiso.nueva));
            parametros.Add(new Parametro(DbType.Boolean, "editar", permiso.editar));
            parametros.Add(new Parametro(DbType.Boolean, "eliminar", permiso.eliminar));
            parametros.Add(new Parametro(DbType.Boolean, "importes", permiso.importes));
            return parametros;
        }

        private permisoweb parsearFilaPermisoWeb(DataRow fila)
        {
            // Rebuilds a permisoweb row. codpermiso is read with Convert.ToString and codope with
            // Convert.ToInt32.
            permisoweb permiso = new permisoweb();
            permiso.codope = Convert.ToInt32(fila["codope"]);
            permiso.codpermiso = Convert.ToString(fila["codpermiso"]);
            // Each of the five flags falls back to false when its column is NULL, so a NULL flag
            // grants nothing.
            permiso.acceso = FactoriaConexionSqlServer.getNullableBool(fila["acceso"]) ?? false;
            permiso.nueva = FactoriaConexionSqlServer.getNullableBool(fila["nueva"]) ?? false;
            permiso.editar = FactoriaConexionSqlServer.getNullableBool(fila["editar"]) ?? false;
            permiso.eliminar = FactoriaConexionSqlServer.getNullableBool(fila["eliminar"]) ?? false;
            permiso.importes = FactoriaConexionSqlServer.getNullableBool(fila["importes"]) ?? false;
            return permiso;
        }

        public DataTable obtenerPermisosWeb(string instancia, int codope)
        {
            // Returns the raw permisosweb rows of one operator as a DataTable, with no ORDER BY.
            // listarPermisosWeb builds its list on this.
            string sql = "SELECT * FROM permisosweb WHERE codope = @codope";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codope", codope));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
        }

        public List<permisoweb> listarPermisosWeb(string instancia, int codope)
        {
            List<permisoweb> permisos = new List<permisoweb>();
            // Each row is converted with the same parser as buscarPermisoWeb, so NULL flags read
            // as false here too. An operator with no rows gives an empty list.
            foreach (DataRow fila in obtenerPermisosWeb(instancia, codope).Rows)
                permisos.Add(parsearFilaPermisoWeb(fila));
            return permisos;
        }

        public permisoweb buscarPermisoWeb(string instancia, int codope, string codpermiso)
        {
            // Looks up one permission by operator and code. Only the first row is parsed.
            string sql = "SELECT * FROM permisosweb WHERE codope = @codope AND codpermiso = @codpermiso";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codope", codope));
            parametros.Add(new Parametro(DbType.String, "codpermiso", codpermiso));

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
            if (tabla.Rows.Count > 0)
                return parsearFilaPermisoWeb(tabla.Rows[0]);
            // Null means the operator has no row for that code, which is different from a row with
            // every flag false.
            return null;
        }

        public void crearPermisoWeb(string instancia, permisoweb permiso)
        {
            // Inserts without looking for an existing row with the same codope and codpermiso.
            string sql = "INSERT INTO permisosweb (codope, codpermiso, acceso, nueva, editar, eliminar, importes) " +
                " VALUES (@codope, @codpermiso, @acceso, @nueva, @editar, @eliminar, @importes)";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, crearParametrosPermisoWeb(permiso));
        }

        public void actualizarPermisoWeb(string instancia, permisoweb permiso)
        {
            // The rows-affected count is not checked, unlike in actualizarPermisosWeb on operador.
            // Updating a permission that has no row changes nothing and raises nothing.
            // buscarPermisoWeb tells a caller whether to use this method or crearPermisoWeb.
            string sql = "UPDATE permisosweb SET acceso = @acceso, nueva = @nueva, editar = @editar, eliminar = @eliminar, importes = @importes " +
                " WHERE codope = @codope AND codpermiso = @codpermiso";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, crearParametrosPermisoWeb(permiso));
        }

        #endregion Permisos web

        #region Ticket

        /// <summary>
        /// El operador con ese ticket de sesión, o null si no hay ninguno.
        /// </summary>
        public OperadorLogin buscarOperadorLoginPorTicket(string instancia, string ticket, DominiosCloud dominios = null)
        {
            // Matches the ticket column exactly. A null ticket finds nothing, since ticket = NULL
            // is never true in SQL.
            string sql = "SELECT * FROM operador WHERE ticket = @ticket";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "ticket", ticket));

            // dominios is passed on to getConexionTablaComun, which picks the common database
            // connection. The default null is passed through as it is. The first matching row is
            // parsed as OperadorLogin.
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia, dominios), sql, parametros);
            if (tabla.Rows.Count > 0)
                return parsearFilaOperadorLogin(tabla.Rows[0]);
            return null;
        }

        public void ActualizarTicketOperador(string instancia, int CodOpe, string email, string ticket, DominiosCloud dominios = null)
        {
            // Sets ticket and email together for one CodOpe, so every call also overwrites email.
            // A null ticket or email is stored as NULL, and buscarOperadorLoginPorTicket then
            // cannot find the operator by ticket. The rows-affected count is not checked.
            string sql = "UPDATE operador SET ticket = @ticket, email = @email WHERE CodOpe = @CodOpe";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "ticket", (object)ticket ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "email", (object)email ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Int32, "CodOpe", CodOpe));
            // Uses the same dominios-aware connection as buscarOperadorLoginPorTicket, so a ticket
            // written here is looked up in the same database.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia, dominios), sql, parametros);
        }

        #endregion Ticket
    }
}
