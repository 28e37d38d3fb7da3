/*
 * Data access for odontograms, their treatment plans, the budgets (proforma rows) linked to them
 * and the predefined treatments stored in predodont, all run against SQL Server. Each public
 * method resolves the company connection string from the instance and company number. It then
 * builds a list of Parametro values and hands the SQL to FactoriaConexionSqlServer, which runs it
 * as a write or as a read that returns a DataTable. Inserts read the new identity back through an
 * extra SqlParameter whose direction is Output. An odontogram's link to a budget is held in its
 * yearpresu, inumpresu and codusupresu columns, and several queries filter or join on them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Data.SqlClient;
using System.Management.Instrumentation;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;

namespace Modelo.DAOs.OdontogramasDao
{
    public partial class OdontogramasDaoSqlServer
    {
        private const string ODONT = "Odontograma";
        private const string TAB = "Pestañas";

        /// <summary>
        /// Crea una lista de parámetros para crear o actualizar el odontograma.
        /// </summary>
        private List<Parametro> crearParametrosOdontograma(odontograma odont)
        {
            List<Parametro> retVal = new List<Parametro>();

            retVal.Add(new Parametro(DbType.Int32, "id", odont.id));
            retVal.Add(new Parametro(DbType.Int32, "idPaciente", odont.idPaciente));
            retVal.Add(new Parametro(DbType.DateTime, "fecha", odont.fecha));
            retVal.Add(new Parametro(DbType.String, "descripcion", odont.descripcion));
            retVal.Add(new Parametro(DbType.String, "configuracion", odont.configuracion));
            retVal.Add(new Parametro(DbType.Int32, "tipo", odont.tipo));
            retVal.Add(new Parametro(DbType.Int32, "codusu", odont.codusu));
            retVal.Add(new Parametro(DbType.Int32, "yearpresu", odont.yearpresu));
            retVal.Add(new Parametro(DbType.Int32, "inumpresu", odont.inumpresu));
            retVal.Add(new Parametro(DbType.Int32, "codusupresu", odont.codusupresu));
            return retVal;
        }


        /// <returns>-1 en caso de error</returns>
        public int crearOdontogramaPlanTratamiento(string instancia, int numEmpresa, odontograma odont)
        {
            // Creates a treatment plan row, with plantratamiento set to 1. The budget columns stay
            // unset, so the plan never appears in obtenerOdontogramas or in
            // buscarUltimoOdontograma, which both require plantratamiento to be null.
            string consulta = @"INSERT INTO odontograma (idpaciente,fecha,descripcion,configuracion,tipo,codusu,plantratamiento)
								values (@idPaciente, @fecha, @descripcion, @configuracion, @tipo,
                                @codusu,1) 
								SET @idRetorno = SCOPE_IDENTITY()";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idPaciente", odont.idPaciente));
            parametros.Add(new Parametro(DbType.Int32, "tipo", odont.tipo));
            parametros.Add(new Parametro(DbType.String, "configuracion", odont.configuracion));
            // The date comes from the current clock and the description is fixed, so whatever the
            // entity holds in fecha and descripcion is ignored.
            parametros.Add(new Parametro(DbType.DateTime, "fecha", System.DateTime.Now));
            parametros.Add(new Parametro(DbType.String, "descripcion", "Plan Tratamiento"));
            parametros.Add(new Parametro(DbType.Int32, "codusu", odont.codusu));
            // creo el parámetro en cuestión para recoger la id
            SqlParameter p = new SqlParameter();
            p.DbType = DbType.Int32;
            p.ParameterName = "@idRetorno";
            p.Value = 0;
            p.Direction = ParameterDirection.Output;

            int linReg = FactoriaConexionSqlServer.ejecutarConsultaEscritura(
                Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, p);
            // The new id is used only if the write reports at least one affected row; otherwise
            // the caller gets -1.
            if (linReg > 0)
                return Convert.ToInt32(p.Value);
            else
                return -1;
        }

        /// <returns>-1 en caso de error</returns>
        public int crearOdontograma(string instancia, int numEmpresa, odontograma odont)
        {
            // Inserts every odontogram column except id, including the optional budget link, and
            // returns the generated id or -1 when no row was written.
            int retVal = -1;  // -1 para indicar que hubo algún error
            //Creo la consulta de inserción de la tupla en cuesión
            string consulta = @"INSERT INTO odontograma(idPaciente, fecha, descripcion, configuracion, tipo,
                                codusu, yearpresu, inumpresu, codusupresu) 
                                VALUES (@idPaciente, @fecha, @descripcion, @configuracion, @tipo,
                                @codusu, @yearpresu, @inumpresu, @codusupresu)
								SET @idRetorno = SCOPE_IDENTITY()";
            // creo el parámetro en cuestión para recoger la id
            SqlParameter p = new SqlParameter();
            p.DbType = DbType.Int32;
            p.ParameterName = "@idRetorno";
            p.Value = 0;
            p.Direction = ParameterDirection.Output;

            // Por defecto recogería todos los campos de la entidad odontograma
            int linReg = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, crearParametrosOdontograma(odont), p);
            // Same success rule as the treatment plan insert: one or more affected rows means the
            // output parameter holds the identity.
            if (linReg > 0)
                retVal = Convert.ToInt32(p.Value);
            return retVal;
        }

        public void borrarOdontograma(string instancia, int numEmpresa, int id)
        {
            // Deletes by primary key. The affected row count is read but not checked, so a missing
            // id passes without error, unlike borrarPredefinida.
            string consulta = "DELETE odontograma WHERE id = @id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            int linReg = FactoriaConexionSqlServer.ejecutarConsultaEscritura(
                Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }


        /// <summary>
        /// Actualiza todos los datos mediante la entidad recibida del odontograma en cuestión.
        /// </summary>
        public void actualizarOdontograma(string instancia, int numEmpresa, odontograma odont)
        {
            // Overwrites every column from the entity and matches on its id. The caller must
            // therefore pass a fully loaded odontogram, or the stored values are replaced by
            // whatever the entity holds.
            string consulta = @"UPDATE odontograma SET idPaciente = @idPaciente, fecha = @fecha, descripcion = @descripcion, 
                                configuracion = @configuracion, tipo = @tipo, codusu = @codusu,
                                yearpresu = @yearpresu, inumpresu = @inumpresu, codusupresu = @codusupresu
                                WHERE id = @id";
            // Por defecto recogería todos los campos de la entidad odontograma
            int linReg = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                consulta, crearParametrosOdontograma(odont));
        }

        internal void ActualizarEstadoPresupuesto(string instancia, int numEmpresa, int idPresu)
        {

            // Recomputes the state of the proforma linked to the odontogram. Each segodont line of
            // the odontogram is left-joined to the segodont row named by its idactupresupuesto. If
            // every line has a match the state is the first literal, if none has a match it is the
            // second, and otherwise the third. Example: 4 lines with 2 matches gives COUNT(*)=4
            // and COUNT(sa.id)=2, so the state is partially accepted. With no lines at all, both
            // counts are 0, so the first WHEN matches and the state is accepted.
            string consulta = string.Format(@"UPDATE p
				SET estado = 
				(
					SELECT 
					CASE WHEN COUNT(sa.id) = COUNT(*) THEN '{0}' 
					WHEN COUNT(sa.id) = 0 THEN '{1}' 
					ELSE '{2}' END FROM segodont s
					LEFT JOIN segodont sa
					ON s.idactupresupuesto = sa.id
					WHERE s.idOdontograma = @idOdontograma
				) 
				FROM proforma p
				RIGHT JOIN odontograma o
				on o.inumpresu = p.inumfactura AND o.yearpresu = p.yearfact AND o.codusupresu = p.codsubusu and o.tipoprofpresu = p.tipoprof
				WHERE o.id = @idOdontograma", "Aceptado", "Pendiente", "Aceptado Parcialmente");

            List<Parametro> parametros = new List<Parametro>();
            // The value received as idPresu is bound as the odontogram id that the query filters
            // on.
            parametros.Add(new Parametro(DbType.Int32, "idOdontograma", idPresu));

            int linReg = FactoriaConexionSqlServer.ejecutarConsultaEscritura(
                Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Moves every segodont line from the budget the odontogram currently points to onto the
        /// key of the given proforma. The odontogram must still carry the old year and number when
        /// this is called, because they form the match condition. The old user code comes
        /// separately as codusupresuold.
        /// </summary>
        public void actualizarDatosPresupuestoSegodont(string instancia, int numEmpresa, odontograma odont, proforma proforma, int codusupresuold)
        {
            //Actualizamos las lineas de segodont para ese presupuesto con los datos del nuevo presupuesto
            string connection = Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "yearfact", proforma.yearfact));
            parametros.Add(new Parametro(DbType.Int32, "inumfactura", proforma.inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", proforma.codsubusu));
            // Reading .Value on the nullable yearpresu and inumpresu throws
            // InvalidOperationException when the odontogram has no budget link.
            parametros.Add(new Parametro(DbType.Int32, "oldyearfact", odont.yearpresu.Value));
            parametros.Add(new Parametro(DbType.Int32, "oldinumfactura", odont.inumpresu.Value));
            parametros.Add(new Parametro(DbType.Int32, "oldcodsubusu", codusupresuold));


            // Lines are matched on the full old key (user, year, number), and all three columns
            // are rewritten in a single statement.
            string consultaSegodont = "Update segodont set presucodusu=@codsubusu,presuyear=@yearfact,presunum=@inumfactura where presucodusu=@oldcodsubusu and presuyear=@oldyearfact and presunum=@oldinumfactura";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(connection, consultaSegodont, parametros);
        }

		public DataTable obtenerOdontogramas(string instancia, int numEmpresa, int idPaciente)
		{
			// Lists only the plain odontograms of a patient: rows with no budget link and no
			// treatment plan flag. The left join on subusu adds the user name, and the row is kept
			// even when no user matches.
			string consulta = @"SELECT id, idPaciente, fecha, descripcion, configuracion, tipo, 
                                codusu, subusu.nombre as usuario,
                                yearpresu, inumpresu, codusupresu
                                FROM odontograma 
                                LEFT JOIN subusu ON icodsubusu = codusu
                                WHERE idPaciente = @idPaciente AND yearpresu is null AND inumpresu is null AND codusupresu is null and plantratamiento  is null";
			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "idPaciente", idPaciente));
			List<string> camposExcluir = new List<string>();
			// The id column is named in the exclusion list passed to the read helper along with
			// the query.
			camposExcluir.Add("id");
			return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, camposExcluir);
		}

        public DataTable obtenerPresupuestos(string instancia, int numEmpresa, int idPaciente)
        {
            // Lists the odontograms attached to a budget, with the proforma total and state,
            // newest first. The inner join keeps only rows that have a matching proforma with
            // tipoprof 2 on year, number and user.
            string consulta = @"SELECT o.id, o.idPaciente, o.fecha, o.descripcion, o.configuracion, o.tipo, 
				o.codusu, subusu.nombre as usuario,
				o.yearpresu, o.inumpresu, o.codusupresu, proforma.totaleuro, proforma.estado
				FROM odontograma o
				LEFT JOIN subusu ON icodsubusu = o.codusu
				INNER JOIN proforma ON tipoprof = 2 AND yearpresu = yearfact AND inumpresu = inumfactura AND codusupresu = codsubusu
				WHERE idPaciente = @idPaciente ORDER BY o.fecha DESC";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idPaciente", idPaciente));
            List<string> camposExcluir = new List<string>();
            camposExcluir.Add("id");
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, camposExcluir);
        }

        public DataTable buscarOdontogramaPlanTratamiento(string instancia, int numEmpresa, int icodcli)
        {
            // Returns every treatment plan row of the patient. The patient id is bound under the
            // name icodcli.
            string consulta = "Select * from odontograma where idpaciente =@icodcli and plantratamiento=1";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, null);

        }

        public DataTable planTratamientoPresupuestado(string instancia, int numEmpresa, int idplan)
        {
            // Returns the presunum of each segodont line that belongs to the given treatment plan,
            // one row per line.
            string consulta = "Select presunum from segodont where idplantratamiento =@idplan";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idplan", idplan));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, null);
        }

		public DataTable buscarOdontograma(string instancia, int numEmpresa, int id)
		{
			// Reads the full row of one odontogram by id. The result is an empty table when the id
			// does not exist.
			string consulta = @"select *
                                 FROM odontograma 
                                 WHERE id = @id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, null);
        }

        public int buscarUltimoOdontograma(string instancia, int numEmpresa, int idPaciente)
        {
            int retVal = -1;
            // MAX always yields exactly one row, holding NULL when the patient has no plain
            // odontogram. Example: plain odontograms with ids 5 and 9 give 9, and none at all
            // gives -1.
            string consulta = @"select max(id) 
                                 FROM odontograma 
                                 WHERE idPaciente = @idPaciente AND yearpresu is null AND inumpresu is null AND codusupresu is null and plantratamiento is null";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idPaciente", idPaciente));
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, null);
            // The id is taken only when the single cell converts to a non-null int; otherwise the
            // -1 default stands.
            if (dt.Rows.Count == 1)
            {
                int? laux = FactoriaConexionSqlServer.getNullableInt(dt.Rows[0][0]);
                if (laux != null)
                    retVal = (int)laux;
            }
            return retVal;
        }

        /// <summary>
        /// Crea una lista de parámetros para crear o actualizar la predefinida.
        /// </summary>
        private List<Parametro> crearParametrosPredefinida(predodont predefinida)
        {
            List<Parametro> retVal = new List<Parametro>();

            retVal.Add(new Parametro(DbType.Int32, "id", predefinida.id));
            retVal.Add(new Parametro(DbType.Int32, "indice", predefinida.indice));
            retVal.Add(new Parametro(DbType.Int32, "orden", predefinida.orden));
            retVal.Add(new Parametro(DbType.String, "descripcion", predefinida.descripcion));
            retVal.Add(new Parametro(DbType.String, "concepto", predefinida.concepto));
            retVal.Add(new Parametro(DbType.Decimal, "importe", predefinida.importe));
            retVal.Add(new Parametro(DbType.String, "notas", predefinida.notas));
            retVal.Add(new Parametro(DbType.Int32, "tiempoPrevisto", predefinida.tiempoPrevisto));
            retVal.Add(new Parametro(DbType.String, "codigo", predefinida.codigo));
            retVal.Add(new Parametro(DbType.String, "referencia", predefinida.referencia));
            retVal.Add(new Parametro(DbType.Int32, "diente", predefinida.diente));
            retVal.Add(new Parametro(DbType.Int32, "cara", predefinida.cara));            
            retVal.Add(new Parametro(DbType.Int32, "idArticulo", predefinida.idArticulo));
            retVal.Add(new Parametro(DbType.Int16, "agenda", predefinida.agenda));
            retVal.Add(new Parametro(DbType.Decimal, "fcostemateriales", predefinida.fcostemateriales));
            retVal.Add(new Parametro(DbType.Decimal, "fcosteamortizacion", predefinida.fcosteamortizacion));
            retVal.Add(new Parametro(DbType.Decimal, "fcosteterceros", predefinida.fcosteterceros));
            retVal.Add(new Parametro(DbType.Decimal, "fcosteotros", predefinida.fcosteotros));
            retVal.Add(new Parametro(DbType.Decimal, "fcampolibre6", predefinida.fcampolibre6));
            retVal.Add(new Parametro(DbType.Decimal, "fcampolibre7", predefinida.fcampolibre7));
            retVal.Add(new Parametro(DbType.Decimal, "fcampolibre8", predefinida.fcampolibre8));
            retVal.Add(new Parametro(DbType.Decimal, "fcampolibre9", predefinida.fcampolibre9));
            retVal.Add(new Parametro(DbType.Decimal, "fcampolibre10", predefinida.fcampolibre10));
            retVal.Add(new Parametro(DbType.String, "aplicarcoste", predefinida.aplicarcoste));
            retVal.Add(new Parametro(DbType.Decimal, "preciocoste", predefinida.preciocoste));
            retVal.Add(new Parametro(DbType.Int32, "codusu", predefinida.codusu));
            retVal.Add(new Parametro(DbType.String, "info", predefinida.info));
            retVal.Add(new Parametro(DbType.Int32, "AltaBloque", predefinida.AltaBloque));
            retVal.Add(new Parametro(DbType.String, "tipoOdontograma", predefinida.TipoOdontograma));

            return retVal;
        }

        public int crearPredefinida(string instancia, int numEmpresa, predodont predefinida)
        {
            //Creo la consulta de inserción de la tupla en cuesión
            string consulta = @"INSERT INTO predodont(indice, orden, descripcion, concepto, importe, notas, tiempoPrevisto, 
                                codigo, referencia, diente, cara, idArticulo, agenda, 
								fcostemateriales, fcosteamortizacion, fcosteterceros, fcosteotros, 
								fcampolibre6, fcampolibre7, fcampolibre8, fcampolibre9, fcampolibre10, 
								aplicarcoste, preciocoste, codusu, info, AltaBloque, tipoOdontograma) 
                                VALUES (@indice, @orden, @descripcion, @concepto, @importe, @notas, @tiempoPrevisto, 
                                @codigo, @referencia, @diente, @cara, @idArticulo, @agenda,
								@fcostemateriales, @fcosteamortizacion, @fcosteterceros, @fcosteotros, 
								@fcampolibre6, @fcampolibre7, @fcampolibre8, @fcampolibre9, @fcampolibre10, 
								@aplicarcoste, @preciocoste, @codusu, @info, @AltaBloque, @tipoOdontograma) 
								SET @retorno = SCOPE_IDENTITY()";
            // creo el parámetro en cuestión para recoger la id
            SqlParameter p = new SqlParameter();
            p.DbType = DbType.Int32;
            p.ParameterName = "@retorno";
            p.Value = 0;
            p.Direction = ParameterDirection.Output;

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, crearParametrosPredefinida(predefinida), p);
            return Convert.ToInt32(p.Value);
        }

        public void borrarPredefinida(string instancia, int numEmpresa, int id)
        {
            // Deletes one predefined treatment by id.
            string consulta = "DELETE predodont WHERE id = @id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            int linReg = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            // Zero deleted rows means the id did not exist, which is reported with an
            // InstanceNotFoundException whose message is the id followed by " segodont".
            if (linReg == 0)
                throw new InstanceNotFoundException(id.ToString() + " segodont");
        }


        /// <summary>
        /// Actualiza todos los datos mediante la entidad recibida de la predefinida en cuestión.
        /// </summary>
        public void actualizarPredefinida(string instancia, int numEmpresa, predodont predefinida)
        {
            // Overwrites every editable column of the predefined treatment except indice, so this
            // update cannot move a treatment to another index.
            string consulta = @"UPDATE predodont SET descripcion = @descripcion, concepto = @concepto, importe = @importe, 
                                notas = @notas, tiempoPrevisto = @tiempoPrevisto, codigo = @codigo, referencia = @referencia, 
                                diente = @diente, cara = @cara, idArticulo = @idArticulo, agenda = @agenda,
								orden = @orden, fcostemateriales = @fcostemateriales, fcosteamortizacion = @fcosteamortizacion,
								fcosteterceros = @fcosteterceros, fcosteotros = @fcosteotros, fcampolibre6 = @fcampolibre6,
								fcampolibre7 = @fcampolibre7, fcampolibre8 = @fcampolibre8, fcampolibre9 = @fcampolibre9,
								fcampolibre10 = @fcampolibre10, aplicarcoste = @aplicarcoste, preciocoste = @preciocoste,
								codusu = @codusu, info=@info, AltaBloque=@AltaBloque, tipoOdontograma=@tipoOdontograma WHERE id = @id";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, crearParametrosPredefinida(predefinida));
        }

        public DataTable obtenerPredefinidas(string instancia, int numEmpresa, int icodcli, int? indice = null)
        {
            // Lists predefined treatments with an extra importefinal column. If any config row has
            // bvergesttarfodont equal to 1 and the treatment has a predodonttarifa row for the
            // client's odontology tariff (clientes.idtarifaodonto), that row's precio is used. In
            // every other case the base importe is used. cantconceptos counts the concept rows
            // from predodontconcepto.
            string consulta = @"SELECT id, indice, orden, descripcion, concepto, importe, notas, tiempoPrevisto, codigo, referencia, 
								diente, cara, idArticulo, agenda, case when 1 in (select bvergesttarfodont from config) " +
                                   " then " +
                                   " case when exists " +
                                   " (select * from predodonttarifa  " +
                                   "  where predodonttarifa.idpredodont = predodont.id " +
                                   "   and predodonttarifa.idtarifa in ( select idtarifaodonto from clientes where icodcli = @cliente ) " +
                                   " ) "+
                                   " then " +
                                   " (select precio from predodonttarifa where predodonttarifa.idpredodont = predodont.id and predodonttarifa.idtarifa in "+
                                   " ( select idtarifaodonto from clientes where icodcli = @cliente ) ) " +
                                   " else importe end " +
                                   " else importe end as importefinal, "+
			    				" fcostemateriales, fcosteamortizacion, fcosteterceros, fcosteotros, " +
			    				" fcampolibre6, fcampolibre7, fcampolibre8, fcampolibre9, fcampolibre10, " +
			    				" aplicarcoste, preciocoste, (select count(*) from predodontconcepto where idpredodont = id) as cantconceptos," +
			    				 "codusu, info, AltaBloque, tipoOdontograma" + 
                                " FROM predodont ";
            // The WHERE clause and its @indice parameter are added together only when an index is
            // given. A null index returns treatments from every index, still ordered by orden.
            if (indice != null)
                consulta += "WHERE indice = @indice ";
            consulta += "order by orden";
            List<Parametro> parametros = new List<Parametro>();
            // @cliente is always bound, because the importefinal subqueries reference it even when
            // no index filter is applied.
            parametros.Add(new Parametro(DbType.Int32, "cliente", icodcli));
            if (indice != null)
                parametros.Add(new Parametro(DbType.Int32, "indice", (int)indice));
            List<string> camposExcluir = new List<string>();
            camposExcluir.Add("id");
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, camposExcluir);
        }
        
        /// <summary>Obtiene las predefinidas de la tarifa indicada o, si no se indica tarifa,
        /// las predefinidas que no tienen ninguna tarifa asignada.</summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="indice"></param>
        /// <param name="idtarifa"></param>
        /// <returns></returns>
        public DataTable obtenerPredefinidasPorTarifa(string instancia, int numEmpresa, int indice, int idtarifa)
        {
            // Lists predefined treatments by tariff link, without prices or cost fields.
            string consulta = @"SELECT id, indice, orden, descripcion, concepto, importe, notas, tiempoPrevisto, codigo, referencia, 
                                diente, cara, idArticulo, agenda, info, AltaBloque , tipoOdontograma 
                                FROM predodont ";
            // A non-negative tariff id keeps the treatments that have at least one predodonttarifa
            // row for that tariff. A negative value instead keeps the treatments with no tariff
            // rows at all.
            if (idtarifa >= 0)
            {
                consulta += @"WHERE (select count(*) from predodonttarifa  
                                       WHERE predodonttarifa.idpredodont = predodont.id and predodonttarifa.idtarifa = @idtarifa) > 0 ";
            }
            else
            {
                consulta += @"WHERE (select count(*) from predodonttarifa  
                                       WHERE predodonttarifa.idpredodont = predodont.id) = 0 ";
            }
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "indice", indice));
            // Both parameters are always bound, even when the built query references neither, as
            // with a negative tariff and a negative index.
            parametros.Add(new Parametro(DbType.Int32, "idTarifa", idtarifa));
            // The index filter is added after the tariff condition, so it is joined with AND. A
            // negative index leaves every index included.
            if (indice >= 0)
                consulta += " AND indice = @indice";

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, null);
        }
    }
}
