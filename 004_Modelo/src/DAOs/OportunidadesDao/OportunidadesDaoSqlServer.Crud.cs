/*
 * Inserts, updates and reads rows of the oporcli table in a per-company SQL Server database,
 * resolving the connection string on every call from an instance name and a company number. Both
 * write methods build their parameters from the entity with crearParametros. Before writing, they
 * recompute linea from the client code and date through calcularSiguienteLinea: crear always does
 * this, and actualizar only when the date moves. crear reads the generated identity back through
 * an output parameter and stores it on the passed object. The lookups map the first matching row
 * through getOporcliFromDataRow, and one query returns a single renewal amount per client.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using Modelo.Entidades;
using Modelo.DAOs.Factorias;
using Modelo.Configuracion;
using System.Management.Instrumentation;

namespace Modelo.DAOs.OportunidadesDao
{
    public partial class OportunidadesDaoSqlServer
    
    {

        /// <summary>
        /// Inserts the opportunity and returns its linea. The passed object is also changed: linea
        /// is set before the insert and icodopor after it, so the caller's instance ends up
        /// carrying both keys of the stored row. The return value is linea, not the new identity,
        /// so callers that need the id must read oportunidad.icodopor afterwards.
        /// </summary>
        public int crear(string instancia, int numEmpresa, oporcli oportunidad)
		{
            // Must run before crearParametros so the freshly computed value is the one bound to
            // @linea. Any linea already on the object is overwritten with the value
            // calcularSiguienteLinea gives for this client code and date.
            oportunidad.linea = calcularSiguienteLinea(instancia, numEmpresa, oportunidad.icodcli, oportunidad.dfecha);
            // The column list and the VALUES list are matched by position, so both must keep the
            // same order and count. Adding a column means adding it to both lists and making
            // crearParametros supply the matching @name. Unlike the UPDATE in actualizar, this
            // statement does not name the bono, category and contracted columns (porconsumo
            // through numbono), so those values on the object are not stored when a row is
            // created. The trailing SET @id = SCOPE_IDENTITY() runs in the same batch, so it
            // captures the identity produced by this INSERT and not one produced in another scope
            // such as a trigger.
            string consulta = "INSERT INTO oporcli (" +
                                "icodcli ," +
                                "dfecha ," +
                                "linea, " +
                                "icodusu  ," +
                                "icodpro ," +
                                "estado ," +
                                "etapa ," +
                                "tipo ," +
                                "codigo ," +
                                "fuente ," +
                                "unidades ," +
                                "precio ," +
                                "probabilidad ," +
                                "prevision ," +
                                "notas ," +
                                "fechacierre ," +
                                "importecierre ," +
                                "oferta ," +
                                "referencia ," +
                                "oportunidad ," +
                                "notas1 ," +
                                "notas2 ," +
                                "notas3 ," +
                                "notas4 ," +
                                "notas5 ," +
                                "notas6 ," +
                                "CampoNum1 ," +
                                "CampoNum2 ," +
                                "CampoNum3 ," +
                                "CampoNum4 ," +
                                "CampoNum5 ," +
                                "Campo1 ," +
                                "Campo2 ," +
                                "Campo3 ," +
                                "Campo4 ," +
                                "Campo5 ," +
                                "Campo6 ," +
                                "Campo7 ," +
                                "Campo8 ," +
                                "Campo9 ," +
                                "Campo10 ," +
                                "Campo11 ," +
                                "Campo12 ," +
                                "Campo13 ," +
                                "Campo14 ," +
                                "Campo15 ," +
                                "Campo16 ," +
                                "Campo17 ," +
                                "Campo18 ," +
                                "Campo19 ," +
                                "Campo20 ," +
                                "Campo21 ," +
                                "Campo22 ," +
                                "CampoFecha1 ," +
                                "CampoFecha2 ," +
                                "CampoFecha3 ," +
                                "CampoFecha4 ," +
                                "CampoFecha5 ," +
                                "CampoFecha6 ," +
                                "CampoFecha7 ," +
                                "CampoFecha8 ," +
                                "traspasado,\r\n" +
                                "     facturado,\r\n" +
                                "     inumfact,\r\n" +
                                "     yearfact,\r\n" +
                                "     codsubusu,\r\n" +
                                "     serie,\r\n" +
                                "hora,\r\n" +
                                "     dcto,\r\n" +
                                "     totaltarifa,\r\n" +
                                "     totaldctoeuro,\r\n" +
                                "     formapago," +
                                "inumpagos," +
                                "dfechainipago," +
                                "poriva," +
                                "porrecargo," +
                                "ctaiva," +
                                "ftotaliva," +
                                "ftotalventa," +
                                "porirpf," +
                                "ftotalirpf," +
                                "ctairpf," +
                                "tipomtto,\r\n" +
                                "     fecharecogidadatos," +
                                "fechamuestra," +
                                "fechadefinitiva," +
                                "fecharecogidanecesidades," +
                                "fechafuncional," +
                                "fechaentregaproducto,\r\n" +
                                "     estadoMigracion," +
                                "estadoProducto," +
                                "fechapresupuesto," +
                                "fechaseguimiento," +
                                "proximopaso," +
                                "fechavencimiento," +
                                "proximovencimiento," +
                                "idOdontograma," +
                                "tipooportunidad,\r\n" +
                                "     competencia," +
                                "iasocFact," +
                                "usarplazosfechafija," +
                                "idplazos," +
                                "iddiascobro," +
                                "horaseguimiento," +
                                "horapresupuesto,\r\n" +
									"	   horaalta," +
									"	   codusuapoyo," +
									"	   fechacreacion," +
									"	   horacreacion," +
									"	   backcolor," +
									"	   creadopor," +
									"	   estadoFirma," +
									"	   inumexp," +
									"	   iyear," +
									"	   numopor," +
									"	   numtarea," +
									"	   fechainiprev," +
									"	   fechafinprev," +
									"	   tiempoprev," +
									"\r\n" +
                                 "	   ordenprioridad," +
									"	   porprogreso , " +
									"	   puntos , " +
									"	   clase, " +
									"	   sprint, " +
									"	   icodcliRelacionado, " +
									"	   yearfactOrigen, " +
									"	   inumfacturaOrigen, " +
									"	   codsubusuOrigen, " +
									"	   tipoprofOrigen, " +
									"	   codcontacto " +
									"     ) VALUES (" +
                                "@icodcli ," +
                                "@dfecha ," +
                                "@linea, " +
                                "@icodusu, " +
                                "@icodpro ," +
                                "@estado ," +
                                "@etapa ," +
                                "@tipo ," +
                                "@codigo ," +
                                "@fuente ," +
                                "@unidades ," +
                                "@precio ," +
                                "@probabilidad ," +
                                "@prevision ," +
                                "@notas ," +
                                "@fechacierre ," +
                                "@importecierre ," +
                                "@oferta ," +
                                "@referencia ," +
                                "@oportunidad ," +
                                "@notas1 ," +
                                "@notas2 ," +
                                "@notas3 ," +
                                "@notas4 ," +
                                "@notas5 ," +
                                "@notas6 ," +
                                "@CampoNum1 ," +
                                "@CampoNum2 ," +
                                "@CampoNum3 ," +
                                "@CampoNum4 ," +
                                "@CampoNum5 ," +
                                "@Campo1 ," +
                                "@Campo2 ," +
                                "@Campo3 ," +
                                "@Campo4 ," +
                                "@Campo5 ," +
                                "@Campo6 ," +
                                "@Campo7 ," +
                                "@Campo8 ," +
                                "@Campo9 ," +
                                "@Campo10 ," +
                                "@Campo11 ," +
                                "@Campo12 ," +
                                "@Campo13 ," +
                                "@Campo14 ," +
                                "@Campo15 ," +
                                "@Campo16 ," +
                                "@Campo17 ," +
                                "@Campo18 ," +
                                "@Campo19 ," +
                                "@Campo20 ," +
                                "@Campo21 ," +
                                "@Campo22 ," +
                                "@CampoFecha1 ," +
                                "@CampoFecha2 ," +
                                "@CampoFecha3 ," +
                                "@CampoFecha4 ," +
                                "@CampoFecha5 ," +
                                "@CampoFecha6 ," +
                                "@CampoFecha7 ," +
                                "@CampoFecha8 ," +
                                "@traspasado,\r\n" +
                                "     @facturado,\r\n" +
                                "     @inumfact,\r\n" +
                                "     @yearfact,\r\n" +
                                "     @codsubusu,\r\n" +
                                "     @serie,\r\n" +
								"@hora,\r\n" +
                                "     @dcto,\r\n" +
                                "     @totaltarifa,\r\n" +
                                "     @totaldctoeuro,\r\n" +
                                "     @formapago," +
                                "@inumpagos," +
                                "@dfechainipago," +
                                "@poriva," +
                                "@porrecargo," +
                                "@ctaiva," +
                                "@ftotaliva," +
                                "@ftotalventa," +
                                "@porirpf," +
                                "@ftotalirpf," +
                                "@ctairpf," +
                                "@tipomtto,\r\n" +
                                "     @fecharecogidadatos," +
                                "@fechamuestra," +
                                "@fechadefinitiva," +
                                "@fecharecogidanecesidades," +
                                "@fechafuncional," +
                                "@fechaentregaproducto,\r\n" +
                                "     @estadoMigracion," +
                                "@estadoProducto," +
                                "@fechapresupuesto," +
                                "@fechaseguimiento," +
                                "@proximopaso," +
                                "@fechavencimiento," +
                                "@proximovencimiento," +
                                "@idOdontograma," +
                                "@tipooportunidad,\r\n" +
                                "     @competencia," +
                                "@iasocFact," +
                                "@usarplazosfechafija," +
                                "@idplazos," +
                                "@iddiascobro," +
                                "@horaseguimiento," +
                                "@horapresupuesto,\r\n" +
									"	   @horaalta," +
									"	   @codusuapoyo," +
									"	   @fechacreacion ," +
									"	   @horacreacion," +
									"	   @backcolor," +
									"	   @creadopor," +
									"	   @estadoFirma," +
									"	   @inumexp," +
									"	   @iyear," +
									"	   @numopor," +
									"	   @numtarea," +
									"	   @fechainiprev," +
									"	   @fechafinprev," +
									"	   @tiempoprev," +
									"\r\n" +
									"	   @ordenprioridad," +
									"	   @porprogreso , " +
									"	   @puntos," +
									"	   @clase," +
									"	   @sprint," +
									"	   @icodcliRelacionado, " +
									"	   @yearfactOrigen, " +
									"	   @inumfacturaOrigen, " +
									"	   @codsubusuOrigen, " +
									"	   @tipoprofOrigen, " +
									"	   @codcontacto " +

									"      )" +
                                "SET @id = SCOPE_IDENTITY()";




            // Same builder that actualizar uses. actualizar appends only icodopor to it, so every
            // other @name in either statement has to come from here.
            List<Parametro> parameters = crearParametros(oportunidad);
            // The output parameter is kept outside the Parametro list and passed on its own. This
            // way the object stays in hand and its Value can be read once the batch has run and
            // SQL Server has assigned @id.
            SqlParameter param_id = new SqlParameter();
            // Int32 matches the int icodopor field it is copied into. The decimal that
            // SCOPE_IDENTITY() yields is converted when it is assigned to @id.
            param_id.DbType = DbType.Int32;
            param_id.ParameterName = "@id";
            param_id.Value = 0;
            param_id.Direction = ParameterDirection.Output;
            // The connection is chosen from instancia and numEmpresa at call time, so one DAO
            // instance can write to several company databases. The INSERT and the identity capture
            // travel together as one command text.
            int numFilasModificadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(
                                        ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa)
                                        , consulta
                                        , parameters
                                        , param_id);

            // Read only after the write call has returned, when Value holds the assigned identity
            // instead of the initial 0. Example: if this insert is given identity 42, icodopor
            // becomes 42 on the caller's object while the method still returns linea, say 3.
            oportunidad.icodopor = Convert.ToInt32(param_id.Value);
            // Returns the line number computed above, which the caller can use together with
            // icodcli and dfecha for the three-key buscar overload.
            return oportunidad.linea;
        }

        /// <summary>
        /// Overwrites every column named below for the row whose icodopor matches, taking all
        /// values from the object. Fields the caller leaves unset are written as whatever
        /// crearParametros produces for them rather than kept from the stored row. old_dfecha is
        /// the date the row had before editing; passing null keeps linea untouched.
        /// </summary>
        public void actualizar(string instancia, int numEmpresa, oporcli oportunidad, DateTime? old_dfecha)
        {
            // linea is recomputed only when a previous date is given and differs from the new one.
            // DateTime inequality compares ticks, so the same day with a different time also
            // counts as a change. Example: old_dfecha null keeps linea; an old value equal to
            // dfecha keeps it; an old value one day earlier gets a new linea for the new date.
            // This has to run before crearParametros so that @linea binds the updated value.
            if (old_dfecha != null && old_dfecha.Value != oportunidad.dfecha)
                oportunidad.linea = calcularSiguienteLinea(instancia, numEmpresa, oportunidad.icodcli, oportunidad.dfecha);

            // Writes every column of the INSERT plus the bono, category and contracted-amount
            // columns (porconsumo through numbono), which are written only here. icodcli and
            // dfecha are overwritten too, so an update can move the row to another client code or
            // date. The WHERE clause uses icodopor alone, which is why that key is appended to the
            // parameters separately below.
            string consulta = "UPDATE oporcli SET " +
                                "icodcli = @icodcli, " +
                                "dfecha = @dfecha, " +
                                "linea = @linea, " +
                                "icodusu = @icodusu, " +
                                "icodpro = @icodpro, " +
                                "estado = @estado, " +
                                "etapa = @etapa, " +
                                "tipo = @tipo, " +
                                "codigo = @codigo, " +
                                "fuente = @fuente, " +
                                "unidades = @unidades, " +
                                "precio = @precio, " +
                                "probabilidad = @probabilidad, " +
                                "prevision = @prevision, " +
                                "notas = @notas, " +
                                "fechacierre = @fechacierre, " +
                                "importecierre = @importecierre, " +
                                "oferta = @oferta, " +
                                "referencia = @referencia, " +
                                "oportunidad = @oportunidad, " +
                                "notas1 = @notas1, " +
                                "notas2 = @notas2, " +
                                "notas3 = @notas3, " +
                                "notas4 = @notas4, " +
                                "notas5 = @notas5, " +
                                "notas6 = @notas6, " +
                                "CampoNum1 = @CampoNum1, " +
                                "CampoNum2 = @CampoNum2, " +
                                "CampoNum3 = @CampoNum3, " +
                                "CampoNum4 = @CampoNum4, " +
                                "CampoNum5 = @CampoNum5, " +
                                "Campo1 = @Campo1, " +
                                "Campo2 = @Campo2, " +
                                "Campo3 = @Campo3, " +
                                "Campo4 = @Campo4, " +
                                "Campo5 = @Campo5, " +
                                "Campo6 = @Campo6, " +
                                "Campo7 = @Campo7, " +
                                "Campo8 = @Campo8, " +
                                "Campo9 = @Campo9, " +
                                "Campo10 = @Campo10, " +
                                "Campo11 = @Campo11, " +
                                "Campo12 = @Campo12," +
                                "Campo13 = @Campo13, " +
                                "Campo14 = @Campo14, " +
                                "Campo15 = @Campo15, " +
                                "Campo16 = @Campo16, " +
                                "Campo17 = @Campo17, " +
                                "Campo18 = @Campo18, " +
                                "Campo19 = @Campo19, " +
                                "Campo20 = @Campo20, " +
                                "Campo21 = @Campo21, " +
                                "Campo22 = @Campo22, " +
                                "CampoFecha1 = @CampoFecha1, " +
                                "CampoFecha2 = @CampoFecha2, " +
                                "CampoFecha3 = @CampoFecha3, " +
                                "CampoFecha4 = @CampoFecha4, " +
                                "CampoFecha5 = @CampoFecha5, " +
                                "CampoFecha6 = @CampoFecha6, " +
                                "CampoFecha7 = @CampoFecha7, " +
                                "CampoFecha8 = @CampoFecha8, " +
                                "traspasado = @traspasado,\r\n" +
                                "     facturado = @facturado,\r\n" +
                                "     inumfact = @inumfact,\r\n" +
                                "     yearfact = @yearfact,\r\n" +
                                "     codsubusu = @codsubusu,\r\n" +
                                "     serie = @serie, " +
                                "     hora = @hora, " +
                                "     dcto = @dcto, " +
                                "     totaltarifa = @totaltarifa, " +
                                "     totaldctoeuro = @totaldctoeuro,\r\n" +
                                "     formapago = @formapago," +
                                "inumpagos = @inumpagos," +
                                "dfechainipago = @dfechainipago," +
                                "poriva = @poriva," +
                                "\r\n" +
                                "porrecargo = @porrecargo," +
                                "ctaiva = @ctaiva," +
                                "ftotaliva = @ftotaliva," +
                                "ftotalventa = @ftotalventa," +
                                "\r\n" +
                                "porirpf = @porirpf," +
                                "ftotalirpf = @ftotalirpf," +
                                "ctairpf = @ctairpf," +
                                "tipomtto = @tipomtto,\r\n" +
                                "     fecharecogidadatos = @fecharecogidadatos," +
                                "fechamuestra = @fechamuestra," +
                                "fechadefinitiva = @fechadefinitiva," +
                                "\r\n" +
                                "     fecharecogidanecesidades = @fecharecogidanecesidades," +
                                "fechafuncional = @fechafuncional," +
                                "fechaentregaproducto = @fechaentregaproducto,\r\n" +
                                "     estadoMigracion = @estadoMigracion,\r\n" +
                                "     estadoProducto = @estadoProducto,\r\n" +
                                "     fechapresupuesto = @fechapresupuesto," +
                                "fechaseguimiento = @fechaseguimiento," +
                                "proximopaso = @proximopaso," +
                                "\r\n" +
                                "     fechavencimiento = @fechavencimiento," +
                                "proximovencimiento = @proximovencimiento," +
                                "idOdontograma = @idOdontograma," +
                                "tipooportunidad = @tipooportunidad,\r\n" +
                                "     competencia = @competencia," +
                                "\r\n porconsumo = @porconsumo," +
                                "duracionMaxBono = @duracionMaxBono," +
                                "importeMaxBono = @importeMaxBono," +
                                "dctMaxBono = @dctMaxBono," +
                                "\r\nsesionesMaxBono = @sesionesMaxBono," +
                                " tiempoMaxBono = @tiempoMaxBono," +
                                "categoria = @categoria," +
                                "subcategoria = @subcategoria," +
                                "\r\nsesionesconsumidas = @sesionesconsumidas," +
                                "sesionespdt = @sesionespdt," +
                                "importeconsumidobono = @importeconsumidobono," +
                                "importepdtbono = @importepdtbono," +
                                "\r\ntiempoconsumidobono = @tiempoconsumidobono," +
                                "tiempopdtbono = @tiempopdtbono," +
                                "dfechacaducidad = @dfechacaducidad," +
                                "\r\nsesionescontratadas = @sesionescontratadas," +
                                "importecontratado = @importecontratado," +
                                "tiempocontratado = @tiempocontratado," +
                                "numbono = @numbono,\r\n" +
                                "     iasocFact = @iasocFact," +
                                "usarplazosfechafija= @usarplazosfechafija," +
                                "idplazos = @idplazos," +
                                "iddiascobro = @iddiascobro," +
                                "horaseguimiento = @horaseguimiento," +
                                "horapresupuesto = @horapresupuesto,\r\n" +
									" horaalta = @horaalta," +
									" codusuapoyo = @codusuapoyo," +
									" fechacreacion = @fechacreacion," +
									" horacreacion = @horacreacion," +
									" backcolor = @backcolor," +
									" creadopor = @creadopor ," +
									" estadoFirma = @estadoFirma, " +
									" inumexp = @inumexp, " +
									" iyear = @iyear, " +
									" numopor = @numopor, " +
									" numtarea = @numtarea, " +
									" fechainiprev = @fechainiprev, " +
									" fechafinprev = @fechafinprev, " +
									" tiempoprev = @tiempoprev, " +
									"\r\n" +
                            " ordenprioridad = @ordenprioridad, " +
									" porprogreso = @porprogreso , " +
									" puntos = @puntos , " +
									" clase = @clase, " +
									" sprint = @sprint "+
									" , icodcliRelacionado = @icodcliRelacionado, " +
									" yearfactOrigen = @yearfactOrigen, " +
									" inumfacturaOrigen = @inumfacturaOrigen, " +
									" codsubusuOrigen = @codsubusuOrigen, " +
									" tipoprofOrigen = @tipoprofOrigen, " +
									" codcontacto = @codcontacto "+
								" WHERE icodopor = @icodopor";


            // Reuses the insert's parameter builder, so a column added to both statements needs
            // only one new parameter there.
            List<Parametro> parameters = crearParametros(oportunidad);
            // Binds the key for the WHERE clause from the object itself. It must therefore hold
            // the stored row's identity, as set by crear or loaded by buscar; any other value
            // updates whichever row has that id, or none.
            parameters.Add(new Parametro(DbType.Int32, "icodopor", oportunidad.icodopor));

            // A single write through the same factory as crear, with no output parameter, because
            // nothing generated needs to come back.
            int numFilasModificadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(
                                        ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa)
                                        , consulta
                                        , parameters);
        }


        /// <summary>
        /// Loads one opportunity by its identity. A missing row throws InstanceNotFoundException
        /// with the id appended to the message; that exception type comes from
        /// System.Management.Instrumentation, which is why that namespace is imported. When
        /// throwIfNotExists is false, a missing row returns null instead.
        /// </summary>
        public oporcli buscar(string instancia, int numEmpresa, int icodopor, bool throwIfNotExists = true)
        {

            // SELECT * hands getOporcliFromDataRow every column of the table, so the mapper sees
            // whatever columns exist rather than a fixed list.
            string consulta = "SELECT *  FROM [oporcli]  WHERE icodopor = @icodopor";

            List<Parametro> parameters = new List<Parametro>();
            // The id travels as a typed Int32 parameter instead of being concatenated into the SQL
            // text.
            parameters.Add(new Parametro(DbType.Int32, "icodopor", icodopor));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(
                                ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa)
                                , consulta
                                , parameters);

            // Only the first row is mapped. A lookup by identity yields at most one row, so the
            // else branch below is the not-found path.
            if (dt.Rows.Count > 0)
                return this.getOporcliFromDataRow(dt.Rows[0]);
            else
            {
                // The default of true treats absence as an error for callers that assume the id
                // exists. Passing false allows an existence test through a null check.
                if (throwIfNotExists)
                    throw new InstanceNotFoundException("Oportunidad no encontrada " + icodopor);
                else return null;
            }
        }

        /// <summary>
        /// Looks a row up by client code, linea and date instead of by identity. Unlike the id
        /// overload it never throws: it returns null when nothing matches and maps only the first
        /// row when several do.
        /// </summary>
        public oporcli buscar(string instancia, int numEmpresa, int icodcli, int linea, DateTime dfecha)
        {
            // dfecha = @dfecha is an exact date-and-time equality. A caller passing only the date
            // part finds a row only if the stored value has no time part either.
            string consulta = @"SELECT * 
								FROM [oporcli] 
								WHERE icodcli = @icodcli and linea = @linea and dfecha = @dfecha";

            // Three typed parameters, one per key column, bound in the order the WHERE clause
            // names them.
            List<Parametro> parameters = new List<Parametro>();
            parameters.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parameters.Add(new Parametro(DbType.Int32, "linea", linea));
            parameters.Add(new Parametro(DbType.DateTime, "dfecha", dfecha));

            // Reads through the same company connection as the writes, so a row created by crear
            // with this icodcli, the returned linea and the same dfecha can be found again here.
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(
                                ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa)
                                , consulta
                                , parameters);

            // The first row, if any, goes through the same mapper as the id lookup. An empty
            // result gives null with no exception.
            if (dt.Rows.Count > 0)
                return this.getOporcliFromDataRow(dt.Rows[0]);
            else
                return null;
        }

        /// <summary>
        /// Returns the prevision of the client's most recent open renewal opportunity. The result
        /// is 0 when the query yields NULL.
        /// </summary>
        public double obtenerImporteRenovacionCliente(string instancia, int numEmpresa, int icodcli)
        {
            // oportunidad LIKE '%Renovación%' matches the word anywhere in the text. estado LIKE
            // 'Abierta' has no wildcards, so it acts as an equality test under the column's
            // collation. TOP 1 with ORDER BY dfecha DESC picks the latest date, and rows that
            // share that date come back in no guaranteed order. Example: open renewals with
            // prevision 100 on an earlier date and 150 on a later one give 150.
            string consulta = "select top 1 prevision " +
                              "from oporcli " +
                              " where icodcli = @icodcli " +
                              " and oportunidad like '%Renovación%' " +
                              " and estado like 'Abierta' " +
                              " order by dfecha desc";

            List<Parametro> parameters = new List<Parametro>();
            // Only the client code is parameterized; the text filters are fixed literals in the
            // query.
            parameters.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            // Fetches a single value instead of a table, since only the prevision of the top row
            // is needed.
            Object prevision = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(
                                ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa)
                                , consulta
                                , parameters);

            if (prevision == DBNull.Value)
                return 0;
            else
                return Convert.ToDouble(prevision);
        }
    }
}
