/*
 * Reads and writes rows of four tables that share one key shape, previexp and previexp1 to
 * previexp3, each row identified by inumexp, iyear, dfecha and linea, through
 * FactoriaConexionSqlServer with a connection string chosen per instancia and numEmpresa. Each
 * table has its own create, find and parse methods because each entity type carries a different
 * column set. Delete, update, listing, next-line and balance methods instead take the table name
 * as a string and run it through validarTabla before formatting it into the SQL text. The
 * CrearPrevia methods fix the key from their arguments, number the line for that date when the
 * caller leaves linea at 0, bind values with the matching crearParametros overload and return the
 * line used. Find methods map the first returned DataRow with the matching parsear method and
 * raise InstanceNotFoundException when nothing matches, as delete and update do when no row is
 * affected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Modelo.Entidades;
using System.Data;
using System.Management.Instrumentation;
using Modelo.DAOs.Factorias;
using Modelo.Configuracion;

namespace Modelo.DAOs.PreviExpXDao
{
    /// <summary>
    /// The class has no fields, so nothing carries over between calls. Every method asks
    /// ObtenerConfiguracion for the company connection and issues its own statements.
    /// </summary>
    public class PreviExpXDaoSqlServer
    {
        private List<Modelo.DAOs.Factorias.Parametro> crearParametros(previexp previexp)
        {
            List<Modelo.DAOs.Factorias.Parametro> parametros = new List<Modelo.DAOs.Factorias.Parametro>();
            // The four key values come first. By this point CrearPrevia has already overwritten
            // inumexp and iyear with its arguments, and linea holds either the caller's value or
            // the number computed there.
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "inumexp", previexp.inumexp));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "iyear", previexp.iyear));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.DateTime, "dfecha", previexp.dfecha));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "linea", previexp.linea));

            // contpar1 and contpar2 are plain strings and reach the INSERT unchanged.
            // parsearPreviexp does not read them back.
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "contpar1", previexp.contpar1));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "contpar2", previexp.contpar2));
                
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "sdescripcion", previexp.sdescripcion));
            // Entries and exits go as DbType.Decimal. actualizarSaldoPreviasExp later nets the two
            // columns against each other to build the summary balance.
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Decimal, "fentradaseuro", previexp.fentradaseuro));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Decimal, "fsalidaseuro", previexp.fsalidaseuro));

            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "yearconta", previexp.yearconta));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "subusu", previexp.subusu));
            // previrealizada is bound as Int16, which matches the (Int16) unboxing cast in
            // parsearPreviexp. The column and the entity field must stay 16-bit on both the write
            // and the read path.
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int16, "previrealizada", previexp.previrealizada));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.DateTime, "fecharealizada", previexp.fecharealizada));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "asiento", previexp.asiento));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.DateTime, "FechaSeg", previexp.FechaSeg));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "LineaSeg", previexp.LineaSeg));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "diario", previexp.diario));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "Observaciones", previexp.Observaciones));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "idTipoPrevia", previexp.idTipoPrevia));

            // The four desglose amounts and ctaCajaBanco appear in every overload, and they are
            // also among the columns that actualizarPreviExp rewrites.
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Decimal, "desglosePrincipal", previexp.desglosePrincipal));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Decimal, "desgloseIntereses", previexp.desgloseIntereses));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Decimal, "desgloseCostasAbogado", previexp.desgloseCostasAbogado));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Decimal, "desgloseCostasProcurador", previexp.desgloseCostasProcurador));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "ctaCajaBanco", previexp.ctaCajaBanco));
            return parametros;
        }
        /// <summary>
        /// Parameter set for previexp1. Compared with previexp, it adds numero and has no contpar1,
        /// contpar2, yearconta, asiento or diario. It feeds the INSERT in CrearPrevia1, whose
        /// placeholders it must match by name.
        /// </summary>
        private List<Modelo.DAOs.Factorias.Parametro> crearParametros(previexp1 previexp1)
        {
            List<Modelo.DAOs.Factorias.Parametro> parametros = new List<Modelo.DAOs.Factorias.Parametro>();
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "inumexp", previexp1.inumexp));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "iyear", previexp1.iyear));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.DateTime, "dfecha", previexp1.dfecha));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "linea", previexp1.linea));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "sdescripcion", previexp1.sdescripcion));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Decimal, "fentradaseuro", previexp1.fentradaseuro));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Decimal, "fsalidaseuro", previexp1.fsalidaseuro));

            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int16, "previrealizada", previexp1.previrealizada));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.DateTime, "fecharealizada", previexp1.fecharealizada));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "subusu", previexp1.subusu));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "Observaciones", previexp1.Observaciones));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.DateTime, "FechaSeg", previexp1.FechaSeg));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "LineaSeg", previexp1.LineaSeg));
            // numero is bound as a string. Of the four INSERT statements, only the previexp1 one
            // has a numero column.
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "numero", previexp1.numero));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "idTipoPrevia", previexp1.idTipoPrevia));

            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Decimal, "desglosePrincipal", previexp1.desglosePrincipal));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Decimal, "desgloseIntereses", previexp1.desgloseIntereses));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Decimal, "desgloseCostasAbogado", previexp1.desgloseCostasAbogado));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Decimal, "desgloseCostasProcurador", previexp1.desgloseCostasProcurador));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "ctaCajaBanco", previexp1.ctaCajaBanco));
            return parametros;
        }
        /// <summary>
        /// Parameter set for previexp2, the widest of the numbered tables. On top of the shared
        /// columns it carries asiento, yearconta, contabilizado, contpar1 and contpar2 for the
        /// INSERT in CrearPrevia2.
        /// </summary>
        private List<Modelo.DAOs.Factorias.Parametro> crearParametros(previexp2 previexp2)
        {
            List<Modelo.DAOs.Factorias.Parametro> parametros = new List<Modelo.DAOs.Factorias.Parametro>();
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "inumexp", previexp2.inumexp));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "iyear", previexp2.iyear));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.DateTime, "dfecha", previexp2.dfecha));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "linea", previexp2.linea));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "sdescripcion", previexp2.sdescripcion));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Decimal, "fentradaseuro", previexp2.fentradaseuro));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Decimal, "fsalidaseuro", previexp2.fsalidaseuro));

            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int16, "previrealizada", previexp2.previrealizada));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.DateTime, "fecharealizada", previexp2.fecharealizada));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "subusu", previexp2.subusu));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "Observaciones", previexp2.Observaciones));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.DateTime, "FechaSeg", previexp2.FechaSeg));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "LineaSeg", previexp2.LineaSeg));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "numero", previexp2.asiento));

            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "yearconta", previexp2.yearconta));
            // contabilizado is bound as Int16 like previrealizada, so the same 16-bit type rule
            // applies to it.
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int16, "contabilizado", previexp2.contabilizado));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "asiento", previexp2.asiento));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "contpar1", previexp2.contpar1));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "contpar2", previexp2.contpar2));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "idTipoPrevia", previexp2.idTipoPrevia));


            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Decimal, "desglosePrincipal", previexp2.desglosePrincipal));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Decimal, "desgloseIntereses", previexp2.desgloseIntereses));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Decimal, "desgloseCostasAbogado", previexp2.desgloseCostasAbogado));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Decimal, "desgloseCostasProcurador", previexp2.desgloseCostasProcurador));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "ctaCajaBanco", previexp2.ctaCajaBanco));

            return parametros;
        }
        /// <summary>
        /// Parameter set for previexp3, which has only the columns that all four tables share. It
        /// feeds the INSERT in CrearPrevia3.
        /// </summary>
        private List<Modelo.DAOs.Factorias.Parametro> crearParametros(previexp3 previexp3)
        {
            List<Modelo.DAOs.Factorias.Parametro> parametros = new List<Modelo.DAOs.Factorias.Parametro>();
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "inumexp", previexp3.inumexp));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "iyear", previexp3.iyear));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.DateTime, "dfecha", previexp3.dfecha));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "linea", previexp3.linea));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "sdescripcion", previexp3.sdescripcion));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Decimal, "fentradaseuro", previexp3.fentradaseuro));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Decimal, "fsalidaseuro", previexp3.fsalidaseuro));

            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int16, "previrealizada", previexp3.previrealizada));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.DateTime, "fecharealizada", previexp3.fecharealizada));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "subusu", previexp3.subusu));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "Observaciones", previexp3.Observaciones));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.DateTime, "FechaSeg", previexp3.FechaSeg));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "LineaSeg", previexp3.LineaSeg));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "idTipoPrevia", previexp3.idTipoPrevia));

            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Decimal, "desglosePrincipal", previexp3.desglosePrincipal));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Decimal, "desgloseIntereses", previexp3.desgloseIntereses));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Decimal, "desgloseCostasAbogado", previexp3.desgloseCostasAbogado));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Decimal, "desgloseCostasProcurador", previexp3.desgloseCostasProcurador));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "ctaCajaBanco", previexp3.ctaCajaBanco));
            return parametros;
        }
        /// <summary>
        /// Inserts one previexp row and returns its linea. The inumexp and iyear arguments replace
        /// whatever the entity held, and the entity object itself is changed, so after the call the
        /// caller's instance carries the final key. A nonzero linea is inserted as given, while 0
        /// asks this method to pick the next free line.
        /// </summary>
        public int CrearPrevia(string instancia, int numEmpresa, int inumexp, int iyear, previexp previexp)
        {
            previexp.inumexp = inumexp;
            previexp.iyear = iyear;
            // linea 0 triggers numbering among rows with the same inumexp, iyear and dfecha.
            // Numbering therefore starts again for each date within an expediente.
            if (previexp.linea == 0)
            {
                //obtener linea para esa fecha
                string consultaLinea = "SELECT max(linea) FROM previexp WHERE inumexp = @inumexp and iyear = @iyear and dfecha = @dfecha";
                List<Modelo.DAOs.Factorias.Parametro> parametrosLinea = new List<Modelo.DAOs.Factorias.Parametro>();
                parametrosLinea.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "inumexp", previexp.inumexp));
                parametrosLinea.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "iyear", previexp.iyear));
                parametrosLinea.Add(new Modelo.DAOs.Factorias.Parametro(DbType.DateTime, "dfecha", previexp.dfecha));
                // The lookup uses the same company connection as the INSERT that follows.
                Object lineaEnBBDD = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaLinea, parametrosLinea);
                // MAX over no rows gives SQL NULL, which arrives as DBNull and is mapped to 0, so
                // the first line of a date becomes 1. For example, rows numbered 1, 2 and 5 on
                // that date give MAX 5, and the new row gets 6. The (int) cast requires linea to
                // come back as an int.
                previexp.linea = ((lineaEnBBDD is DBNull) ? 0 : (int)lineaEnBBDD) + 1;
            }
            // Columns and @names here line up with crearParametros(previexp). Any name present in
            // one but missing from the other fails when the statement runs.
            string consulta = @"INSERT INTO previexp 
				(inumexp, iyear, dfecha, linea, sdescripcion, contpar1, contpar2, 
				fentradaseuro, fsalidaseuro, yearconta, subusu, 
				previrealizada, fecharealizada, asiento, FechaSeg, LineaSeg, diario, observaciones, idTipoPrevia, 
				desglosePrincipal, desgloseIntereses, desgloseCostasAbogado, desgloseCostasProcurador, ctaCajaBanco) 
				 VALUES 
				(@inumexp, @iyear, @dfecha, @linea, @sdescripcion, @contpar1, @contpar2, 
				@fentradaseuro, @fsalidaseuro, @yearconta, @subusu, 
				@previrealizada, @fecharealizada, @asiento, @FechaSeg, @LineaSeg, @diario, @observaciones, @idTipoPrevia, 
				@desglosePrincipal, @desgloseIntereses, @desgloseCostasAbogado, @desgloseCostasProcurador, @ctaCajaBanco)";
            int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, crearParametros(previexp));
            // Returns the line actually stored on the entity, so callers that passed 0 learn the
            // generated number here.
            return previexp.linea;
        }
        /// <summary>
        /// Same flow as CrearPrevia, against previexp1. It fixes the key from the arguments,
        /// numbers the line per date when linea is 0, inserts through crearParametros(previexp1)
        /// and returns the line.
        /// </summary>
        public int CrearPrevia1(string instancia, int numEmpresa, int inumexp, int iyear, previexp1 previexp1)
        {
            previexp1.inumexp = inumexp;
            previexp1.iyear = iyear;
            if (previexp1.linea == 0)
            {
                //obtener línea de este expediente y fecha
                string consultaLinea = "SELECT max(linea) FROM previexp1 WHERE inumexp = @inumexp and iyear = @iyear and dfecha = @dfecha";
                List<Modelo.DAOs.Factorias.Parametro> parametrosLinea = new List<Modelo.DAOs.Factorias.Parametro>();
                parametrosLinea.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "inumexp", previexp1.inumexp));
                parametrosLinea.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "iyear", previexp1.iyear));
                parametrosLinea.Add(new Modelo.DAOs.Factorias.Parametro(DbType.DateTime, "dfecha", previexp1.dfecha));
                Object lineaEnBBDD = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaLinea, parametrosLinea);
                // As in CrearPrevia, a date with no rows yet yields DBNull, so the new line is 0 +
                // 1 = 1. If the highest existing line is 3, the new line is 4.
                previexp1.linea = ((lineaEnBBDD is DBNull) ? 0 : (int)lineaEnBBDD) + 1;
            }
            // The column list includes numero and omits the contpar, yearconta, asiento and diario
            // columns of previexp. It must stay in step with crearParametros(previexp1).
            string consulta = @"INSERT INTO previexp1(inumexp, iyear, dfecha, linea, sdescripcion, fentradaseuro, fsalidaseuro, 
								previrealizada, fecharealizada, subusu, Observaciones, FechaSeg, LineaSeg, numero, idTipoPrevia, 
								desglosePrincipal, desgloseIntereses, desgloseCostasAbogado, desgloseCostasProcurador, ctaCajaBanco)
								VALUES (@inumexp, @iyear, @dfecha, @linea, @sdescripcion, @fentradaseuro, @fsalidaseuro, 
								@previrealizada, @fecharealizada, @subusu, @Observaciones, @FechaSeg, @LineaSeg, @numero, @idTipoPrevia,
								@desglosePrincipal, @desgloseIntereses, @desgloseCostasAbogado, @desgloseCostasProcurador, @ctaCajaBanco)";
            int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, crearParametros(previexp1));

           
            // The entity's linea, supplied or generated, is the value handed back.
            return previexp1.linea;
        }

        /// <summary>
        /// Same flow for previexp2. The key comes from the arguments, the line is numbered per date
        /// when linea is 0, and crearParametros(previexp2) supplies the accounting columns this
        /// table adds.
        /// </summary>
        public int CrearPrevia2(string instancia, int numEmpresa, int inumexp, int iyear, previexp2 previexp2)
        {
            previexp2.inumexp = inumexp;
            previexp2.iyear = iyear;
            if (previexp2.linea == 0)
            {
                //obetenr número de linea de esta fecha de este libra
                string consultaLinea = "SELECT max(linea) FROM previexp2 WHERE inumexp = @inumexp and iyear = @iyear and dfecha = @dfecha";
                List<Modelo.DAOs.Factorias.Parametro> parametrosLinea = new List<Modelo.DAOs.Factorias.Parametro>();
                                parametrosLinea.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "inumexp", previexp2.inumexp));
                parametrosLinea.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "iyear", previexp2.iyear));
                parametrosLinea.Add(new Modelo.DAOs.Factorias.Parametro(DbType.DateTime, "dfecha", previexp2.dfecha));
                Object lineaEnBBDD = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaLinea, parametrosLinea);
                previexp2.linea = ((lineaEnBBDD is DBNull) ? 0 : (int)lineaEnBBDD) + 1;
            }

            // The INSERT lists asiento, yearconta, contabilizado, contpar1 and contpar2 besides
            // the shared columns, each matched by name to the parameter list.
            string consulta = @"INSERT INTO previexp2 
				(inumexp, iyear, dfecha, linea, sdescripcion, fentradaseuro, fsalidaseuro, 
				previrealizada, fecharealizada, subusu, Observaciones, FechaSeg, LineaSeg, 
				asiento, yearconta, contabilizado, contpar1, contpar2, idTipoPrevia,
				desglosePrincipal, desgloseIntereses, desgloseCostasAbogado, desgloseCostasProcurador, ctaCajaBanco) 
				 VALUES 
				(@inumexp, @iyear, @dfecha, @linea, @sdescripcion, @fentradaseuro, @fsalidaseuro, 
				@previrealizada, @fecharealizada, @subusu, @Observaciones, @FechaSeg, @LineaSeg, 
				@asiento, @yearconta, @contabilizado, @contpar1, @contpar2, @idTipoPrevia,
				@desglosePrincipal, @desgloseIntereses, @desgloseCostasAbogado, @desgloseCostasProcurador, @ctaCajaBanco)";
            int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, crearParametros(previexp2));
            return previexp2.linea;
        }
        /// <summary>
        /// Same flow for previexp3, whose INSERT uses only the shared columns. It returns the line
        /// written.
        /// </summary>
        public int CrearPrevia3(string instancia, int numEmpresa, int inumexp, int iyear, previexp3 previexp3)
        {
            previexp3.inumexp = inumexp;
            previexp3.iyear = iyear;
            if (previexp3.linea == 0)
            {
                //obtener número de línea de esta fecha
                string consultaLinea = "SELECT max(linea) FROM previexp3 WHERE inumexp = @inumexp and iyear = @iyear and dfecha = @dfecha";
                List<Modelo.DAOs.Factorias.Parametro> parametrosLinea = new List<Modelo.DAOs.Factorias.Parametro>();
                parametrosLinea.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "inumexp", previexp3.inumexp));
                parametrosLinea.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "iyear", previexp3.iyear));
                parametrosLinea.Add(new Modelo.DAOs.Factorias.Parametro(DbType.DateTime, "dfecha", previexp3.dfecha));
                Object lineaEnBBDD = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaLinea, parametrosLinea);
                // Same numbering as the other CrearPrevia methods: DBNull gives 1, otherwise the
                // maximum plus one.
                previexp3.linea = ((lineaEnBBDD is DBNull) ? 0 : (int)lineaEnBBDD) + 1;
            }
            string consulta = @"INSERT INTO previexp3 
				(inumexp, iyear, dfecha, linea, sdescripcion, fentradaseuro, fsalidaseuro, 
				previrealizada, fecharealizada, subusu, Observaciones, FechaSeg, LineaSeg, idTipoPrevia,
				desglosePrincipal, desgloseIntereses, desgloseCostasAbogado, desgloseCostasProcurador, ctaCajaBanco) 
				 VALUES 
				(@inumexp, @iyear, @dfecha, @linea, @sdescripcion, @fentradaseuro, @fsalidaseuro, 
				@previrealizada, @fecharealizada, @subusu, @Observaciones, @FechaSeg, @LineaSeg, @idTipoPrevia,
				@desglosePrincipal, @desgloseIntereses, @desgloseCostasAbogado, @desgloseCostasProcurador, @ctaCajaBanco)";
            int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, crearParametros(previexp3));

            return previexp3.linea;
        }

        /// <summary>
        /// Looks up one previexp row by all four key parts, each matched by equality, and maps it
        /// with parsearPreviexp. The connection comes from instancia and numEmpresa like every
        /// other call here.
        /// </summary>
        public previexp buscarPreviexp(String instancia, int numEmpresa, int inumexp, int iyear, DateTime dfecha, int linea)
        {
            string consulta = "SELECT * FROM previexp WHERE inumexp = @inumexp AND iyear = @iyear AND dfecha = @dfecha AND linea = @linea";
            List<Modelo.DAOs.Factorias.Parametro> parametros = new List<Modelo.DAOs.Factorias.Parametro>();
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.DateTime, "dfecha", dfecha));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "linea", linea));
            DataTable resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            // Only Rows[0] is mapped. Any further rows returned are ignored.
            if (resultado.Rows.Count > 0)
            {
                return parsearPreviexp(resultado.Rows[0]);
            }
            else
            {
                // No row raises InstanceNotFoundException. Its message holds inumexp, iyear, the
                // date from ToShortDateString (formatted by the current culture) and linea,
                // separated by spaces and followed by the table name.
                throw new InstanceNotFoundException(inumexp.ToString() + " " + iyear.ToString() + " " + dfecha.ToShortDateString() + " " + linea.ToString() + " previexp");
            }
        }

        /// <summary>
        /// Same lookup against previexp1, mapped through parsearPreviexp1. It throws
        /// InstanceNotFoundException when the key finds no row.
        /// </summary>
        public previexp1 buscarPreviexp1(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfecha, int linea)
        {
            string consulta = "SELECT * FROM previexp1 WHERE inumexp = @inumexp AND iyear = @iyear AND dfecha = @dfecha AND linea = @linea";
            List<Modelo.DAOs.Factorias.Parametro> parametros = new List<Modelo.DAOs.Factorias.Parametro>();
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.DateTime, "dfecha", dfecha));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "linea", linea));
            DataTable resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            if (resultado.Rows.Count > 0)
            {
                return parsearPreviexp1(resultado.Rows[0]);
            }
            else
            {
                throw new InstanceNotFoundException(inumexp.ToString() + " " + iyear.ToString() + " " + dfecha.ToShortDateString() + " " + linea.ToString() + " previexp");
            }
        }

        /// <summary>
        /// Same lookup against previexp2, mapped through parsearPreviexp2. Only the first returned
        /// row is used.
        /// </summary>
        public previexp2 buscarPreviexp2(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfecha, int linea)
        {
            string consulta = "SELECT * FROM previexp2 WHERE inumexp = @inumexp AND iyear = @iyear AND dfecha = @dfecha AND linea = @linea";
            List<Modelo.DAOs.Factorias.Parametro> parametros = new List<Modelo.DAOs.Factorias.Parametro>();
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.DateTime, "dfecha", dfecha));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "linea", linea));
            DataTable resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            if (resultado.Rows.Count > 0)
            {
                return parsearPreviexp2(resultado.Rows[0]);
            }
            else
            {
                throw new InstanceNotFoundException(inumexp.ToString() + " " + iyear.ToString() + " " + dfecha.ToShortDateString() + " " + linea.ToString() + " previexp");
            }
        }
        /// <summary>
        /// Same lookup against previexp3, mapped through parsearPreviexp3. A missing row raises
        /// InstanceNotFoundException.
        /// </summary>
        public previexp3 buscarPreviexp3(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfecha, int linea)
        {
        string consulta = "SELECT * FROM previexp3 WHERE inumexp = @inumexp AND iyear = @iyear AND dfecha = @dfecha AND linea = @linea";
        List<Modelo.DAOs.Factorias.Parametro> parametros = new List<Modelo.DAOs.Factorias.Parametro>();
        parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "inumexp", inumexp));
        parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "iyear", iyear));
        parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.DateTime, "dfecha", dfecha));
        parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "linea", linea));
        DataTable resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            if (resultado.Rows.Count > 0)
        {
            return parsearPreviexp3(resultado.Rows[0]);
        }
        else
        {
            throw new InstanceNotFoundException(inumexp.ToString() + " " + iyear.ToString() + " " + dfecha.ToShortDateString() + " " + linea.ToString() + " previexp");
        }
    }

        /// <summary>
        /// Deletes one row by its four-part key from the table named in tabla. SQL Server cannot
        /// take a table name as a parameter, so the name goes through validarTabla and is formatted
        /// into the statement text. Only previexp, or previexp followed by a single digit, gets
        /// through; anything else raises ArgumentException before any database call.
        /// </summary>
        public void borrarPreviexp(String instancia, int numEmpresa, int inumexp, int iyear, DateTime dfecha, int linea, string tabla)
        {
            string consulta = string.Format("DELETE FROM {0} ", validarTabla(tabla)) 
                + "WHERE inumexp = @inumexp AND iyear = @iyear AND dfecha = @dfecha AND linea = @linea";
            List<Modelo.DAOs.Factorias.Parametro> parametros = new List<Modelo.DAOs.Factorias.Parametro>();
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.DateTime, "dfecha", dfecha));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "linea", linea));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "tabla", tabla));
            int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            if (resultado == 0)
            {
                throw new InstanceNotFoundException(inumexp.ToString() + " " + iyear.ToString() + " " + dfecha.ToShortDateString() + " " + linea.ToString() + tabla);
            }
        }
        /// <summary>
        /// Rewrites the editable fields of one row in tabla, found by inumexp, iyear, the row's
        /// current date fecha_old and linea. Because dfecha is part of the key, fecha_old locates
        /// the row while fecha sets its new date. linea is not changed, so a row moved to another
        /// date keeps its line number. Columns outside the SET list, such as previrealizada, subusu
        /// and the accounting fields, stay as they were.
        /// </summary>
        public void actualizarPreviExp(String instancia, int numEmpresa, int inumexp, int iyear, DateTime fecha_old, int linea, string tabla,
            DateTime fecha, string descripcion, decimal entrada, decimal salida, string observaciones, int idTipoPrevia,
            Nullable<decimal> desglosePrincipal, Nullable<decimal> desgloseIntereses, Nullable<decimal> desgloseCostasAbogado, Nullable<decimal> desgloseCostasProcurador, string ctaCajaBanco)
        {
            // The WHERE clause uses @fecha_old and the SET clause uses @fecha, so passing the same
            // date in both leaves dfecha unchanged. The table name is checked by validarTabla
            // before it is formatted in.
            string consulta = string.Format(@"UPDATE  {0} 
				SET dfecha = @fecha, sdescripcion = @descripcion, fentradaseuro = @fentradaseuro, 
				fsalidaseuro = @fsalidaseuro, observaciones = @observaciones, idTipoPrevia = @idTipoPrevia,
				desglosePrincipal = @desglosePrincipal, desgloseIntereses = @desgloseIntereses,
				desgloseCostasAbogado = @desgloseCostasAbogado, desgloseCostasProcurador = @desgloseCostasProcurador
				, ctaCajaBanco = @ctaCajaBanco
				WHERE inumexp = @inumexp AND iyear = @iyear AND dfecha = @fecha_old AND linea = @linea", validarTabla(tabla));

            List<Modelo.DAOs.Factorias.Parametro> parametros = new List<Modelo.DAOs.Factorias.Parametro>();
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.DateTime, "fecha", fecha));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "linea", linea));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "tabla", tabla));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.DateTime, "fecha_old", fecha_old));
            // entrada and salida are plain decimals, so they always carry a value. The desglose
            // arguments below are Nullable<decimal> and may be null.
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Decimal, "fentradaseuro", entrada));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Decimal, "fsalidaseuro", salida));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "descripcion", descripcion));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "observaciones", observaciones));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "idTipoPrevia", idTipoPrevia));

            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Decimal, "desglosePrincipal", desglosePrincipal));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Decimal, "desgloseIntereses", desgloseIntereses));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Decimal, "desgloseCostasAbogado", desgloseCostasAbogado));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Decimal, "desgloseCostasProcurador", desgloseCostasProcurador));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "ctaCajaBanco", ctaCajaBanco));
            int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            // Zero affected rows raises InstanceNotFoundException. The message shows the new
            // fecha, not fecha_old, so it can name a date the row never had.
            if (resultado == 0)
            {
                throw new InstanceNotFoundException(inumexp.ToString() + " " + iyear.ToString() + " " + fecha.ToShortDateString() + " " + linea.ToString() + tabla);
            }
        }

        /// <summary>
        /// Recomputes one expediente's stored balance for a table. It sets a column of
        /// expedienresumen to the sum of fentradaseuro minus the sum of fsalidaseuro over all rows
        /// of tabla with the same inumexp and iyear. None of the create, delete or update methods
        /// here refresh this column, so it changes only when this method runs.
        /// </summary>
        public void actualizarSaldoPreviasExp(String instancia, int numEmpresa, int inumexp, int iyear, string tabla)
        {
            // The target column comes from the table name. previexp uses totsalPrevias, and any
            // other name appends the character at index 8, which is the digit. For example,
            // previexp3 gives Substring(8,1) = "3" and therefore totsalPrevias3.
            string campo = "";
            if (tabla == "previexp") campo = "totsalPrevias";
            else campo = "totsalPrevias"+tabla.Substring(8,1);
            // Each SUM is wrapped in ISNULL, so an expediente with no rows, or only NULL amounts,
            // gets 0 rather than NULL. For example, entries of 100 and 50 with one exit of 30
            // store 150 - 30 = 120. The subquery is correlated on ER's key, and the outer WHERE
            // limits the UPDATE to the expedienresumen row for the given inumexp and iyear.
            string consulta = string.Format(@"UPDATE ER SET {0} = (SELECT ISNULL(sum(fentradaseuro),0) - ISNULL(SUM(FSALIDASEURO),0) FROM {1} P ", campo, validarTabla(tabla))
                + @" WHERE p.inumexp = ER.inumexp AND P.iyear = ER.iyear  ) FROM expedienresumen ER WHERE ER.INUMEXP = @inumexp and ER.IYEAR = @iyear";
            List<Modelo.DAOs.Factorias.Parametro> parametros = new List<Modelo.DAOs.Factorias.Parametro>();
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "iyear", iyear));
            // The affected-row count is not examined, so a missing expedienresumen row produces no
            // error.
            int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Returns every row of tabla for one inumexp and iyear as a raw DataTable, with no mapping
        /// to entities. The query has no ORDER BY, so row order is whatever the server returns.
        /// </summary>
        public DataTable buscarPreviexpDatatable(String instancia, int numEmpresa, int inumexp, int iyear, string tabla)
        {
            string consulta =string.Format( "SELECT * FROM {0} where inumexp = @inumexp and iyear = @iyear", validarTabla(tabla));
            List<Modelo.DAOs.Factorias.Parametro> parametros = new List<Modelo.DAOs.Factorias.Parametro>();
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.String, "tabla", tabla));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        public int obtenerlineaPreviexp(string instancia, int numEmpresa, int inumexp, DateTime fecha, int iyear, string tabla)
        {
            string consulta = string.Format("SELECT coalesce(max(linea)+1,0) from {0} where inumexp=@inumexp and iyear = @iyear and dfecha = @dfecha" ,validarTabla(tabla));
            List<Modelo.DAOs.Factorias.Parametro> parametros = new List<Modelo.DAOs.Factorias.Parametro>();
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "iyear", iyear));
            // fecha.Date drops the time part of the argument, so a call with a date and time looks
            // up that day at midnight.
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.DateTime, "dfecha", fecha.Date));
           // COALESCE keeps the result non-null, so the (int) unboxing cast never meets DBNull. It
           // still needs linea to be an int column.
           return (int)FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            
        }



        /// <summary>
        /// Maps one DataRow from previexp into a new entity. Key columns, subusu, previrealizada
        /// and idTipoPrevia use direct casts, which throw InvalidCastException on DBNull or a
        /// different column type. Nullable amounts, dates and LineaSeg go through the
        /// FactoriaConexionSqlServer helpers. contpar1, contpar2, yearconta, asiento and diario are
        /// written by CrearPrevia but not read back here.
        /// </summary>
        public previexp parsearPreviexp(DataRow fila)
        {
            Modelo.Entidades.previexp previexp = new previexp();
            previexp.inumexp = (int)fila["inumexp"];
            previexp.dfecha = (DateTime)fila["dfecha"];
            previexp.iyear = (int)fila["iyear"];
            previexp.linea = (int)fila["linea"];
            // DBNull.ToString returns an empty string, so a NULL description comes back as ""
            // rather than null.
            previexp.sdescripcion = fila["sdescripcion"].ToString();
            previexp.fentradaseuro = FactoriaConexionSqlServer.getNullableDecimal(fila["fentradaseuro"]); 
            previexp.fsalidaseuro = FactoriaConexionSqlServer.getNullableDecimal(fila["fsalidaseuro"]);
            previexp.subusu = (int)fila["subusu"];
            // Unboxing with (Int16) only works if the column is smallint. A value boxed as int
            // fails this cast.
            previexp.previrealizada = (Int16)fila["previrealizada"];
            previexp.fecharealizada = FactoriaConexionSqlServer.getNullableDateTime(fila["fecharealizada"]);
            previexp.FechaSeg = FactoriaConexionSqlServer.getNullableDateTime(fila["FechaSeg"]);
            previexp.LineaSeg = FactoriaConexionSqlServer.getNullableInt(fila["LineaSeg"]);
            previexp.Observaciones = fila["Observaciones"].ToString();
            previexp.idTipoPrevia = (int)fila["idTipoPrevia"];
            previexp.desglosePrincipal = FactoriaConexionSqlServer.getNullableDecimal(fila["desglosePrincipal"]);
            previexp.desgloseIntereses = FactoriaConexionSqlServer.getNullableDecimal(fila["desgloseIntereses"]);
            previexp.desgloseCostasAbogado = FactoriaConexionSqlServer.getNullableDecimal(fila["desgloseCostasAbogado"]);
            previexp.desgloseCostasProcurador = FactoriaConexionSqlServer.getNullableDecimal(fila["desgloseCostasProcurador"]);
            // Formatting with "{0}" also turns DBNull into an empty string, which gives the same
            // result ToString would.
            previexp.ctaCajaBanco = string.Format("{0}",fila["ctaCajaBanco"]);
            return previexp;
        }
        /// <summary>
        /// Same mapping for previexp1 rows, with the same cast rules. numero is written by
        /// CrearPrevia1 but not read back here.
        /// </summary>
        public previexp1 parsearPreviexp1(DataRow fila)
        {
            previexp1 previexp1 = new previexp1();
            previexp1.inumexp = (int)fila["inumexp"];
            previexp1.dfecha = (DateTime)fila["dfecha"];
            previexp1.iyear = (int)fila["iyear"];
            previexp1.linea = (int)fila["linea"];
            previexp1.sdescripcion = fila["sdescripcion"].ToString();
            previexp1.fentradaseuro = FactoriaConexionSqlServer.getNullableDecimal(fila["fentradaseuro"]);
            previexp1.fsalidaseuro = FactoriaConexionSqlServer.getNullableDecimal(fila["fsalidaseuro"]);
            previexp1.subusu = (int)fila["subusu"];
            previexp1.previrealizada = (Int16)fila["previrealizada"];
            previexp1.fecharealizada = FactoriaConexionSqlServer.getNullableDateTime(fila["fecharealizada"]);
            previexp1.FechaSeg = FactoriaConexionSqlServer.getNullableDateTime(fila["FechaSeg"]);
            previexp1.LineaSeg = FactoriaConexionSqlServer.getNullableInt(fila["LineaSeg"]);
            previexp1.Observaciones = fila["Observaciones"].ToString();
            previexp1.idTipoPrevia = (int)fila["idTipoPrevia"];
            previexp1.desglosePrincipal = FactoriaConexionSqlServer.getNullableDecimal(fila["desglosePrincipal"]);
            previexp1.desgloseIntereses = FactoriaConexionSqlServer.getNullableDecimal(fila["desgloseIntereses"]);
            previexp1.desgloseCostasAbogado = FactoriaConexionSqlServer.getNullableDecimal(fila["desgloseCostasAbogado"]);
            previexp1.desgloseCostasProcurador = FactoriaConexionSqlServer.getNullableDecimal(fila["desgloseCostasProcurador"]);
            previexp1.ctaCajaBanco = String.Format("{0}", fila["ctaCajaBanco"]);
            return previexp1;
        }
        /// <summary>
        /// Same mapping for previexp2 rows. asiento, yearconta, contabilizado, contpar1 and
        /// contpar2 are written by CrearPrevia2 but not set by this method.
        /// </summary>
        public previexp2 parsearPreviexp2(DataRow fila)
        {
            previexp2 previexp2 = new previexp2();
            previexp2.inumexp = (int)fila["inumexp"];
            previexp2.dfecha = (DateTime)fila["dfecha"];
            previexp2.iyear = (int)fila["iyear"];
            previexp2.linea = (int)fila["linea"];
            previexp2.sdescripcion = fila["sdescripcion"].ToString();
            previexp2.fentradaseuro = FactoriaConexionSqlServer.getNullableDecimal(fila["fentradaseuro"]);
            previexp2.fsalidaseuro = FactoriaConexionSqlServer.getNullableDecimal(fila["fsalidaseuro"]);
            previexp2.subusu = (int)fila["subusu"];
            previexp2.previrealizada = (Int16)fila["previrealizada"];
            previexp2.fecharealizada = FactoriaConexionSqlServer.getNullableDateTime(fila["fecharealizada"]);
            previexp2.FechaSeg = FactoriaConexionSqlServer.getNullableDateTime(fila["FechaSeg"]);
            previexp2.LineaSeg = FactoriaConexionSqlServer.getNullableInt(fila["LineaSeg"]);
            previexp2.Observaciones = fila["Observaciones"].ToString();
            previexp2.idTipoPrevia = (int)fila["idTipoPrevia"];
            previexp2.desglosePrincipal = FactoriaConexionSqlServer.getNullableDecimal(fila["desglosePrincipal"]);
            previexp2.desgloseIntereses = FactoriaConexionSqlServer.getNullableDecimal(fila["desgloseIntereses"]);
            previexp2.desgloseCostasAbogado = FactoriaConexionSqlServer.getNullableDecimal(fila["desgloseCostasAbogado"]);
            previexp2.desgloseCostasProcurador = FactoriaConexionSqlServer.getNullableDecimal(fila["desgloseCostasProcurador"]);
            previexp2.ctaCajaBanco = String.Format("{0}", fila["ctaCajaBanco"]);
            return previexp2;
        }
        /// <summary>
        /// Same mapping for previexp3 rows. This table has no columns beyond the shared set, so
        /// every mapped field has a matching INSERT column.
        /// </summary>
        public previexp3 parsearPreviexp3(DataRow fila)
        {
            previexp3 previexp3 = new previexp3();
            previexp3.inumexp = (int)fila["inumexp"];
            previexp3.dfecha = (DateTime)fila["dfecha"];
            previexp3.iyear = (int)fila["iyear"];
            previexp3.linea = (int)fila["linea"];
            previexp3.sdescripcion = fila["sdescripcion"].ToString();
            previexp3.fentradaseuro = FactoriaConexionSqlServer.getNullableDecimal(fila["fentradaseuro"]);
            previexp3.fsalidaseuro = FactoriaConexionSqlServer.getNullableDecimal(fila["fsalidaseuro"]);
            previexp3.subusu = (int)fila["subusu"];
            previexp3.previrealizada = (Int16)fila["previrealizada"];
            previexp3.fecharealizada = FactoriaConexionSqlServer.getNullableDateTime(fila["fecharealizada"]);
            previexp3.FechaSeg = FactoriaConexionSqlServer.getNullableDateTime(fila["FechaSeg"]);
            previexp3.LineaSeg = FactoriaConexionSqlServer.getNullableInt(fila["LineaSeg"]);
            previexp3.Observaciones = fila["Observaciones"].ToString();
            previexp3.idTipoPrevia = (int)fila["idTipoPrevia"];
            previexp3.desglosePrincipal = FactoriaConexionSqlServer.getNullableDecimal(fila["desglosePrincipal"]);
            previexp3.desgloseIntereses = FactoriaConexionSqlServer.getNullableDecimal(fila["desgloseIntereses"]);
            previexp3.desgloseCostasAbogado = FactoriaConexionSqlServer.getNullableDecimal(fila["desgloseCostasAbogado"]);
            previexp3.desgloseCostasProcurador = FactoriaConexionSqlServer.getNullableDecimal(fila["desgloseCostasProcurador"]);
            previexp3.ctaCajaBanco = String.Format("{0}", fila["ctaCajaBanco"]);
            return previexp3;
        }

        /// <summary>
        /// Accepts only previexp, or previexp followed by exactly one digit. For example, previexp2
        /// passes, while previexp12, PREVIEXP1 or null throw ArgumentException, since Regex.IsMatch
        /// is case-sensitive by default. It returns its argument unchanged so calls can sit inline
        /// inside string.Format. Any digit 0 to 9 passes, not only the three numbered tables that
        /// have their own methods here.
        /// </summary>
        private static string validarTabla(string tabla)
        {
            // The null test comes first because Regex.IsMatch throws ArgumentNullException on null
            // input. With it, null gets the same ArgumentException as any other rejected name.
            if (tabla == null || !Regex.IsMatch(tabla, @"^previexp[0-9]?$"))
                throw new ArgumentException("Tabla no válida: " + tabla);
            return tabla;
        }
    }
}
