/*
 * Reads and rewrites rows of the actuaci table, which holds predefined actions grouped by class
 * (itabClase), type (tipoactu) and group (indice), and reads the tab definitions in
 * pestanasActuPredef. One helper turns an actuaci entity into a named, typed parameter list, and
 * another finds the next free numeric Orden for a new action. A third closes a gap in the class,
 * type or group numbering by decrementing every later number by one. Each method opens its own
 * connection through ObtenerConfiguracion and runs a single statement through
 * FactoriaConexionSqlServer, so the methods share no state and need no particular call order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Modelo.Logs;
using System.Data;
using Modelo.Entidades;
using Modelo.DAOs.Factorias;
using Modelo.Servicios.ServicioHistorial;
using Modelo.Configuracion;

namespace Modelo.DAOs.HistorialExpedientesDao
{
    public partial class HistorialExpedientesDaoSqlServer
    {
        /// <summary>
        /// Builds one Parametro per column of an actuaci row, each with its name, a DbType and the
        /// entity's current value. A statement that uses this list refers to each value by the name
        /// given here, so renaming an entry here means renaming it in that statement too. The list
        /// follows the order of the assignments below, and a new list is created on every call.
        /// </summary>
        private List<Parametro> ParametrosPredefinida(actuaci act)
        {
            var parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "indice", act.indice));
            parametros.Add(new Parametro(DbType.String, "orden", act.Orden));
            parametros.Add(new Parametro(DbType.String, "descripcion", act.descripcion));
            parametros.Add(new Parametro(DbType.Int32, "diasfechaact", act.diasfechaact));
            parametros.Add(new Parametro(DbType.Int16, "confechaven", act.confechaven));
            parametros.Add(new Parametro(DbType.Int32, "diasfechaven", act.diasfechaven));
            parametros.Add(new Parametro(DbType.Int16, "confechaavi", act.confechaavi));
            parametros.Add(new Parametro(DbType.Int32, "diasfechaavi", act.diasfechaavi));
            parametros.Add(new Parametro(DbType.Int16, "autoimporte", act.autoimporte));
            // Amounts such as importe are sent as Decimal, so no rounding is added on the way to
            // the database.
            parametros.Add(new Parametro(DbType.Decimal, "importe", act.importe));
            parametros.Add(new Parametro(DbType.Int16, "origenimporte", act.origenimporte));
            parametros.Add(new Parametro(DbType.String, "campo", act.campo));
            parametros.Add(new Parametro(DbType.String, "tipocuenta", act.tipocuenta));
            parametros.Add(new Parametro(DbType.Int16, "condcto", act.condcto));
            parametros.Add(new Parametro(DbType.String, "plantilladcto", act.plantilladcto));
            parametros.Add(new Parametro(DbType.Int16, "dctoenaltas", act.dctoenaltas));
            parametros.Add(new Parametro(DbType.Int16, "conemail", act.conemail));
            parametros.Add(new Parametro(DbType.String, "plantillaemail", act.plantillaemail));
            parametros.Add(new Parametro(DbType.Int16, "emailenaltas", act.emailenaltas));
            parametros.Add(new Parametro(DbType.Int32, "codigo", act.codigo));
            parametros.Add(new Parametro(DbType.Int16, "conactuenlace", act.conactuenlace));
            parametros.Add(new Parametro(DbType.Int32, "actuenlace", act.actuenlace));
            parametros.Add(new Parametro(DbType.Int16, "tipotarifa", act.tipotarifa));
            // unidad is the only value sent as Double, while the money and cost fields further
            // down use Decimal.
            parametros.Add(new Parametro(DbType.Double, "unidad", act.unidad));
            parametros.Add(new Parametro(DbType.String, "Referencia", act.Referencia));
            parametros.Add(new Parametro(DbType.Int16, "honogasto", act.honogasto));
            parametros.Add(new Parametro(DbType.Int32, "dias", act.dias));
            parametros.Add(new Parametro(DbType.String, "tipo", act.tipo));
            parametros.Add(new Parametro(DbType.Int16, "alertas", act.alertas));
            parametros.Add(new Parametro(DbType.Int16, "actuenaltas", act.actuenaltas));
            parametros.Add(new Parametro(DbType.Int16, "concodopeemail", act.concodopeemail));
            parametros.Add(new Parametro(DbType.Int16, "codopeemailenaltas", act.codopeemailenaltas));
            parametros.Add(new Parametro(DbType.Int32, "codopeemail", act.codopeemail));
            parametros.Add(new Parametro(DbType.Int16, "autoimportecuentas", act.autoimportecuentas));
            parametros.Add(new Parametro(DbType.Int16, "tipoactu", act.tipoactu));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", act.codsubusu));
            parametros.Add(new Parametro(DbType.String, "notas", act.notas));
            parametros.Add(new Parametro(DbType.String, "notas2", act.notas2));
            parametros.Add(new Parametro(DbType.String, "notas3", act.notas3));
            parametros.Add(new Parametro(DbType.String, "notas4", act.notas4));
            parametros.Add(new Parametro(DbType.String, "notas5", act.notas5));
            parametros.Add(new Parametro(DbType.String, "notas6", act.notas6));
            parametros.Add(new Parametro(DbType.String, "campo1", act.campo1));
            parametros.Add(new Parametro(DbType.String, "campo2", act.campo2));
            parametros.Add(new Parametro(DbType.String, "campo3", act.campo3));
            // backcolor is sent as a Decimal, not as an integer or a string.
            parametros.Add(new Parametro(DbType.Decimal, "backcolor", act.backcolor));
            parametros.Add(new Parametro(DbType.Int32, "tiempo", act.tiempo));
            parametros.Add(new Parametro(DbType.Int32, "tiempoprevisto", act.tiempoprevisto));
            parametros.Add(new Parametro(DbType.Int16, "publicar", act.publicar));
            parametros.Add(new Parametro(DbType.Int16, "agenda", act.agenda));
            parametros.Add(new Parametro(DbType.String, "campo4", act.campo4));
            parametros.Add(new Parametro(DbType.String, "campo5", act.campo5));
            parametros.Add(new Parametro(DbType.String, "campo6", act.campo6));
            parametros.Add(new Parametro(DbType.String, "campo7", act.campo7));
            parametros.Add(new Parametro(DbType.String, "campo8", act.campo8));
            parametros.Add(new Parametro(DbType.String, "campo9", act.campo9));
            parametros.Add(new Parametro(DbType.String, "campo10", act.campo10));
            parametros.Add(new Parametro(DbType.String, "campo11", act.campo11));
            parametros.Add(new Parametro(DbType.String, "campo12", act.campo12));
            parametros.Add(new Parametro(DbType.String, "campo13", act.campo13));
            parametros.Add(new Parametro(DbType.String, "campo14", act.campo14));
            parametros.Add(new Parametro(DbType.String, "campo15", act.campo15));
            parametros.Add(new Parametro(DbType.String, "campo16", act.campo16));
            parametros.Add(new Parametro(DbType.String, "campo17", act.campo17));
            parametros.Add(new Parametro(DbType.String, "campo18", act.campo18));
            // The twelve campofecha values are sent as DateTime, in numeric order from 1 to 12.
            parametros.Add(new Parametro(DbType.DateTime, "campofecha1", act.campofecha1));
            parametros.Add(new Parametro(DbType.DateTime, "campofecha2", act.campofecha2));
            parametros.Add(new Parametro(DbType.DateTime, "campofecha3", act.campofecha3));
            parametros.Add(new Parametro(DbType.DateTime, "campofecha4", act.campofecha4));
            parametros.Add(new Parametro(DbType.DateTime, "campofecha5", act.campofecha5));
            parametros.Add(new Parametro(DbType.DateTime, "campofecha6", act.campofecha6));
            parametros.Add(new Parametro(DbType.DateTime, "campofecha7", act.campofecha7));
            parametros.Add(new Parametro(DbType.DateTime, "campofecha8", act.campofecha8));
            parametros.Add(new Parametro(DbType.DateTime, "campofecha9", act.campofecha9));
            parametros.Add(new Parametro(DbType.DateTime, "campofecha10", act.campofecha10));
            parametros.Add(new Parametro(DbType.DateTime, "campofecha11", act.campofecha11));
            parametros.Add(new Parametro(DbType.DateTime, "campofecha12", act.campofecha12));
            parametros.Add(new Parametro(DbType.Int16, "conlink", act.conlink));
            parametros.Add(new Parametro(DbType.String, "link", act.link));
            parametros.Add(new Parametro(DbType.Int16, "conlinkaltas", act.conlinkaltas));
            parametros.Add(new Parametro(DbType.Int32, "incluirlineasel", act.incluirlineasel));
            parametros.Add(new Parametro(DbType.String, "titulolink", act.titulolink));
            parametros.Add(new Parametro(DbType.String, "tipodocumentolink", act.tipodocumentolink));
            parametros.Add(new Parametro(DbType.Int16, "linkcarpeta", act.linkcarpeta));
            parametros.Add(new Parametro(DbType.Int16, "actufacturada", act.actufacturada));
            parametros.Add(new Parametro(DbType.Int16, "alarma", act.alarma));
            parametros.Add(new Parametro(DbType.Int32, "indexal", act.indexal));
            parametros.Add(new Parametro(DbType.Int16, "concodopeemailword", act.concodopeemailword));
            parametros.Add(new Parametro(DbType.Int16, "emailwordenaltas", act.emailwordenaltas));
            parametros.Add(new Parametro(DbType.String, "plantillaemailusu", act.plantillaemailusu));
            parametros.Add(new Parametro(DbType.Int16, "RecConWordCli", act.RecConWordCli));
            parametros.Add(new Parametro(DbType.String, "RecPlantillaWordCli", act.RecPlantillaWordCli));
            parametros.Add(new Parametro(DbType.Int32, "IndexTimeRecWordCli", act.IndexTimeRecWordCli));
            parametros.Add(new Parametro(DbType.Int16, "RecConPlantillaCli", act.RecConPlantillaCli));
            parametros.Add(new Parametro(DbType.String, "RecPlantillaCli", act.RecPlantillaCli));
            parametros.Add(new Parametro(DbType.Int32, "IndexTiempoRecordaCli", act.IndexTiempoRecordaCli));
            parametros.Add(new Parametro(DbType.Int32, "IndexTimeRecUsu", act.IndexTimeRecUsu));
            parametros.Add(new Parametro(DbType.Int16, "RecConWordUsu", act.RecConWordUsu));
            parametros.Add(new Parametro(DbType.String, "RecPlantillaWordUsu", act.RecPlantillaWordUsu));
            parametros.Add(new Parametro(DbType.Int32, "IndexTimeRecWordUsu", act.IndexTimeRecWordUsu));
            parametros.Add(new Parametro(DbType.Int16, "InfConEmailCli", act.InfConEmailCli));
            parametros.Add(new Parametro(DbType.String, "InfPlantillaEmailCli", act.InfPlantillaEmailCli));
            parametros.Add(new Parametro(DbType.Int32, "InfEmailCorreoenaltas", act.InfEmailCorreoenaltas));
            parametros.Add(new Parametro(DbType.Int32, "InfIdPlantillaEmailCli", act.InfIdPlantillaEmailCli));
            parametros.Add(new Parametro(DbType.Int16, "RecConSmsCli", act.RecConSmsCli));
            parametros.Add(new Parametro(DbType.Int32, "id_plantillasms", act.id_plantillasms));
            parametros.Add(new Parametro(DbType.Int32, "IndexTimeRecSmsCli", act.IndexTimeRecSmsCli));
            parametros.Add(new Parametro(DbType.String, "aula", act.aula));
            parametros.Add(new Parametro(DbType.Int16, "RecConUsu", act.RecConUsu));
            // Cost, free-field and price values from here to precio are all Decimal, except
            // aplicarcoste, which is sent as a string.
            parametros.Add(new Parametro(DbType.Decimal, "fcostemateriales", act.fcostemateriales));
            parametros.Add(new Parametro(DbType.Decimal, "fcosteamortizacion", act.fcosteamortizacion));
            parametros.Add(new Parametro(DbType.Decimal, "fcosteterceros", act.fcosteterceros));
            parametros.Add(new Parametro(DbType.Decimal, "fcosteotros", act.fcosteotros));
            parametros.Add(new Parametro(DbType.Decimal, "fcampolibre6", act.fcampolibre6));
            parametros.Add(new Parametro(DbType.Decimal, "fcampolibre7", act.fcampolibre7));
            parametros.Add(new Parametro(DbType.Decimal, "fcampolibre8", act.fcampolibre8));
            parametros.Add(new Parametro(DbType.Decimal, "fcampolibre9", act.fcampolibre9));
            parametros.Add(new Parametro(DbType.Decimal, "fcampolibre10", act.fcampolibre10));
            parametros.Add(new Parametro(DbType.String, "aplicarcoste", act.aplicarcoste));
            parametros.Add(new Parametro(DbType.Decimal, "preciocoste", act.preciocoste));
            parametros.Add(new Parametro(DbType.Decimal, "fcostetotalcoste", act.fcostetotalcoste));
            parametros.Add(new Parametro(DbType.Decimal, "fcostetotalbeneficio", act.fcostetotalbeneficio));
            parametros.Add(new Parametro(DbType.Decimal, "fcosteporbeneficio", act.fcosteporbeneficio));
            parametros.Add(new Parametro(DbType.Decimal, "precio", act.precio));
            parametros.Add(new Parametro(DbType.String, "tipoplazoseg", act.tipoplazoseg));
            parametros.Add(new Parametro(DbType.Int32, "itabClase", act.itabClase));
            parametros.Add(new Parametro(DbType.Int32, "IndexIncluirRecordaCli", act.IndexIncluirRecordaCli));
            // The parameter name is written in lower case here, while the property is tipoHistoTR.
            // Any statement must use the parameter name spelled as it is here.
            parametros.Add(new Parametro(DbType.Int16, "tipohistotr", act.tipoHistoTR));
            parametros.Add(new Parametro(DbType.Int16, "incluiractufechatipo", act.incluiractufechatipo));
            parametros.Add(new Parametro(DbType.Int16, "emailCliRealizarActuacion", act.emailCliRealizarActuacion));
            parametros.Add(new Parametro(DbType.Int32, "emailCliRealizarActuacionPlantillaID", act.emailCliRealizarActuacionPlantillaID));
            parametros.Add(new Parametro(DbType.Int16, "infEmailUsu", act.infEmailUsu));
            parametros.Add(new Parametro(DbType.Int32, "InfIdPlantillaEmailUsu", act.InfIdPlantillaEmailUsu));
            parametros.Add(new Parametro(DbType.String, "infPlantillaEmailUsu", act.infPlantillaEmailUsu));
            parametros.Add(new Parametro(DbType.Int16, "infEmailUsuRealizarActu", act.infEmailUsuRealizarActu));

            return parametros;
        }

        internal int calcularOrdenPredefinida(string instancia, int numEmpresa, string descripcion, int itabClase, short tipo, int numPestana)
        {
            // A row counts when it is in the same tab and either has the same class and type, or
            // has the same description. ISNUMERIC keeps rows with non-numeric Orden text out of
            // the MAX.
            string query = @"select MAX(CAST(orden as INT)) FROM actuaci
								WHERE ISNUMERIC(Orden) = 1 
								AND ((indice = @indice AND itabClase = @itabClase AND tipoactu = @tipoactu)
									OR (indice = @indice AND descripcion = @descripcion))";
            List<Parametro> lstParams = new List<Parametro>();
            lstParams.Add(new Parametro(DbType.Int32, "indice", numPestana));
            lstParams.Add(new Parametro(DbType.String, "descripcion", descripcion));
            lstParams.Add(new Parametro(DbType.Int32, "itabClase", itabClase));
            lstParams.Add(new Parametro(DbType.Int16, "tipoactu", tipo));

            // The query runs against the database of the given company within the instance, not
            // against the common table database.
            var conn = ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);
            object o = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(conn, query, lstParams);

            int retorno = 0;

            // When no row matches, MAX yields NULL. The returned object is then null or DBNull,
            // and its text does not parse, so the else branch gives 1. Example: matching Orden
            // values "1", "2", "5" and "A" give a MAX of 5, so the method returns 6.
            if (int.TryParse(o != null ? o.ToString() : "", out retorno))
            {	//sumar 1 al número encontrado
                return (retorno + 1);
            }
            else
            {
                //el orden se pone a 1
                return 1;
            }
        }

        /// <summary>
        /// Shifts numbering one step to the left at the level chosen by nivel. Every class, type or
        /// group numbered above the given one drops by 1, which leaves the sequence without a hole
        /// at that position. The Desde arguments name the position the shift starts after.
        /// </summary>
        internal void desplazarIzquierdaActuacionesPredefinidas(string instancia, int numEmpresa, ServicioHistorial.NivelActuaciPestana nivel, int itabClaseDesde, int iTipoDesde, int iGrupoDesde)
        {
            // For a nivel value that matches none of the three cases, query stays null.
            string query = null;
            switch (nivel)
            {
                case ServicioHistorial.NivelActuaciPestana.Clase:
                    // Class level: every row with a class number above itabClaseDesde is
                    // renumbered, whatever its type or group. Example: with itabClaseDesde = 2,
                    // class 3 becomes 2 and class 4 becomes 3.
                    query = "update actuaci set itabClase = itabClase - 1 where itabClase > @itabClase";
                    break;
                case ServicioHistorial.NivelActuaciPestana.Tipo:
                    // Type level: only types inside the same class move. Example: in class 1 with
                    // iTipoDesde = 0, types 1 and 2 become 0 and 1, and other classes are
                    // untouched.
                    query = "update actuaci set tipoactu = tipoactu - 1 where tipoactu > @tipoactu and itabClase = @itabClase";
                    break;
                case ServicioHistorial.NivelActuaciPestana.Grupo:
                    // Group level: rows of the same class and type whose group is above
                    // iGrupoDesde move to the previous group. Orden is changed only if that
                    // previous group already has a row with the same Orden and description. In
                    // that case the row gets the highest numeric Orden of same-description rows
                    // there plus 1. The NOT (...) filters leave the moving rows themselves out of
                    // both checks. Example: a row "X" with Orden 2 moves from group 3 to group 2,
                    // where "X" already has Orden 2 and 4, so it gets Orden 5.
                    query = @"UPDATE A1
								SET indice = A1.indice - 1, 
								Orden = CASE 
									WHEN EXISTS(SELECT * FROM actuaci A2 WHERE A2.indice = A1.indice - 1 AND A2.Orden = A1.Orden AND A2.descripcion = A1.descripcion AND NOT (A2.indice > @indice AND A2.tipoactu = @tipoactu AND A2.itabclase = @itabclase)) THEN 
										(SELECT ISNULL(MAX(cast(orden as INT)), 0) + 1 FROM actuaci A3 WHERE A3.indice = A1.indice - 1 AND A3.descripcion = A1.descripcion AND ISNUMERIC(Orden) = 1 AND NOT (A3.indice > @indice AND A3.tipoactu = @tipoactu AND A3.itabclase = @itabclase))
									ELSE Orden END
								FROM actuaci A1 where A1.indice > @indice and A1.tipoactu = @tipoactu and A1.itabclase = @itabclase";
                    break;
            }

            // The same three parameters are passed for every level. The Clase statement uses only
            // @itabClase, and the Tipo statement uses @tipoactu and @itabClase.
            var lstParams = new List<Parametro>();
            lstParams.Add(new Parametro(DbType.Int32, "indice", iGrupoDesde));
            lstParams.Add(new Parametro(DbType.Int32, "itabClase", itabClaseDesde));
            lstParams.Add(new Parametro(DbType.Int16, "tipoactu", iTipoDesde));
            // The update runs against the company database, the same one calcularOrdenPredefinida
            // reads.
            var conn = ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(conn, query, lstParams);
        }

        /// <summary>
        /// Returns rows of pestanasActuPredef as a DataTable. A negative padre returns every row.
        /// Zero or above returns only the rows whose padre equals it, for example 0 for rows stored
        /// with padre 0.
        /// </summary>
        public DataTable obtenerListaTiposActuacionPredefinida(string instancia, int padre)
        {
            var lstPropiedades = new List<string>();


            string query = "select * from pestanasActuPredef";

            // The list stays null when there is no filter, so the unfiltered query is run without
            // any parameters.
            List<Parametro> lstParametros = null;

            if (padre >= 0)
            {
                query += " where padre = @padre ";
                lstParametros = new List<Parametro>();
                lstParametros.Add(new Parametro(DbType.Int32, "padre", padre));
            }


            // This table is read from the common database of the instance, not from a company
            // database. The second argument is null here.
            var conn = ObtenerConfiguracion.getConexionTablaComun(instancia, null);
            // The last argument is passed as null, and the DataTable built by the factory is
            // returned unchanged.
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(conn, query, lstParametros, null);
        }
    }
}
