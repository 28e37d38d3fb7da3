/*
 * Builds the typed parameters that SQL statements against the oporcli table need, and works out
 * the next free line number for a client on a given date. crearParametros copies every field of an
 * oporcli entity, one by one, into a named Parametro with an explicit DbType.
 * calcularSiguienteLinea runs a MAX(linea) query filtered by icodcli and dfecha and returns that
 * maximum plus one. crearParametros copies linea exactly as it finds it on the entity. So a caller
 * that wants a fresh line number has to run calcularSiguienteLinea and store the result on the
 * entity before it builds the list.
 */
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Data;

namespace Modelo.DAOs.OportunidadesDao
{
    public partial class OportunidadesDaoSqlServer
    {
        private List<Parametro> crearParametros(oporcli oportunidad)
        {
            // A new list is built on each call, so a caller can append extra parameters without
            // affecting other calls.
            List<Parametro> parametros = new List<Parametro>();
            // icodcli, dfecha and linea are the same three values that calcularSiguienteLinea
            // groups and counts by, so a row's line number is unique only within one client and
            // date.
            parametros.Add(new Parametro(DbType.Int32, "icodcli", oportunidad.icodcli));
            parametros.Add(new Parametro(DbType.DateTime, "dfecha", oportunidad.dfecha));
            parametros.Add(new Parametro(DbType.Int32, "linea", oportunidad.linea));
            parametros.Add(new Parametro(DbType.Int32, "icodusu", oportunidad.icodusu));
            parametros.Add(new Parametro(DbType.Int32, "icodpro", oportunidad.icodpro));
            // Text fields are all sent as DbType.String, whatever their length in the table.
            parametros.Add(new Parametro(DbType.String, "estado", oportunidad.estado));
            parametros.Add(new Parametro(DbType.String, "etapa", oportunidad.etapa));
            parametros.Add(new Parametro(DbType.String, "tipo", oportunidad.tipo));
            parametros.Add(new Parametro(DbType.String, "codigo", oportunidad.codigo));
            parametros.Add(new Parametro(DbType.String, "fuente", oportunidad.fuente));
            // unidades, precio, importecierre, dcto and puntos go as Decimal, while other amounts
            // such as totaltarifa, ftotalventa and importecontratado go as Double. Keep each
            // field's existing DbType when editing, so the type still matches its column.
            parametros.Add(new Parametro(DbType.Decimal, "unidades", oportunidad.unidades));
            parametros.Add(new Parametro(DbType.Decimal, "precio", oportunidad.precio));
            // probabilidad and prevision are sent as Double, so fractional values pass through
            // unchanged.
            parametros.Add(new Parametro(DbType.Double, "probabilidad", oportunidad.probabilidad));
            parametros.Add(new Parametro(DbType.Double, "prevision", oportunidad.prevision));
            parametros.Add(new Parametro(DbType.String, "notas", oportunidad.notas));
            // Date fields use DbType.DateTime, so the date and the time of day are both carried.
            parametros.Add(new Parametro(DbType.DateTime, "fechacierre", oportunidad.fechacierre));
            parametros.Add(new Parametro(DbType.Decimal, "importecierre", oportunidad.importecierre));
            // oferta is the only field sent as Boolean. Flag-like fields such as traspasado,
            // facturado, iasocFact, usarplazosfechafija and estadoFirma are sent as Int16 instead.
            parametros.Add(new Parametro(DbType.Boolean, "oferta", oportunidad.oferta));
            parametros.Add(new Parametro(DbType.String, "referencia", oportunidad.referencia));
            parametros.Add(new Parametro(DbType.String, "oportunidad", oportunidad.oportunidad));
            parametros.Add(new Parametro(DbType.String, "notas1", oportunidad.notas1));
            parametros.Add(new Parametro(DbType.String, "notas2", oportunidad.notas2));
            parametros.Add(new Parametro(DbType.String, "notas3", oportunidad.notas3));
            parametros.Add(new Parametro(DbType.String, "notas4", oportunidad.notas4));
            parametros.Add(new Parametro(DbType.String, "notas5", oportunidad.notas5));
            parametros.Add(new Parametro(DbType.String, "notas6", oportunidad.notas6));
            // The numbered extension fields come in three typed groups: CampoNum1 to CampoNum5 as
            // Double, Campo1 to Campo22 as String, and CampoFecha1 to CampoFecha8 as DateTime.
            parametros.Add(new Parametro(DbType.Double, "CampoNum1", oportunidad.CampoNum1));
            parametros.Add(new Parametro(DbType.Double, "CampoNum2", oportunidad.CampoNum2));
            parametros.Add(new Parametro(DbType.Double, "CampoNum3", oportunidad.CampoNum3));
            parametros.Add(new Parametro(DbType.Double, "CampoNum4", oportunidad.CampoNum4));
            parametros.Add(new Parametro(DbType.Double, "CampoNum5", oportunidad.CampoNum5));
            // Campo1 to Campo22 follow the five numeric slots. Each name must match both its
            // entity property and its SQL placeholder exactly.
            parametros.Add(new Parametro(DbType.String, "Campo1", oportunidad.Campo1));
            parametros.Add(new Parametro(DbType.String, "Campo2", oportunidad.Campo2));
            parametros.Add(new Parametro(DbType.String, "Campo3", oportunidad.Campo3));
            parametros.Add(new Parametro(DbType.String, "Campo4", oportunidad.Campo4));
            parametros.Add(new Parametro(DbType.String, "Campo5", oportunidad.Campo5));
            parametros.Add(new Parametro(DbType.String, "Campo6", oportunidad.Campo6));
            parametros.Add(new Parametro(DbType.String, "Campo7", oportunidad.Campo7));
            parametros.Add(new Parametro(DbType.String, "Campo8", oportunidad.Campo8));
            parametros.Add(new Parametro(DbType.String, "Campo9", oportunidad.Campo9));
            parametros.Add(new Parametro(DbType.String, "Campo10", oportunidad.Campo10));
            parametros.Add(new Parametro(DbType.String, "Campo11", oportunidad.Campo11));
            parametros.Add(new Parametro(DbType.String, "Campo12", oportunidad.Campo12));
            parametros.Add(new Parametro(DbType.String, "Campo13", oportunidad.Campo13));
            parametros.Add(new Parametro(DbType.String, "Campo14", oportunidad.Campo14));
            parametros.Add(new Parametro(DbType.String, "Campo15", oportunidad.Campo15));
            parametros.Add(new Parametro(DbType.String, "Campo16", oportunidad.Campo16));
            parametros.Add(new Parametro(DbType.String, "Campo17", oportunidad.Campo17));
            parametros.Add(new Parametro(DbType.String, "Campo18", oportunidad.Campo18));
            parametros.Add(new Parametro(DbType.String, "Campo19", oportunidad.Campo19));
            parametros.Add(new Parametro(DbType.String, "Campo20", oportunidad.Campo20));
            parametros.Add(new Parametro(DbType.String, "Campo21", oportunidad.Campo21));
            parametros.Add(new Parametro(DbType.String, "Campo22", oportunidad.Campo22));
            // CampoFecha1 to CampoFecha8 close the block of numbered extension fields.
            parametros.Add(new Parametro(DbType.DateTime, "CampoFecha1", oportunidad.CampoFecha1));
            parametros.Add(new Parametro(DbType.DateTime, "CampoFecha2", oportunidad.CampoFecha2));
            parametros.Add(new Parametro(DbType.DateTime, "CampoFecha3", oportunidad.CampoFecha3));
            parametros.Add(new Parametro(DbType.DateTime, "CampoFecha4", oportunidad.CampoFecha4));
            parametros.Add(new Parametro(DbType.DateTime, "CampoFecha5", oportunidad.CampoFecha5));
            parametros.Add(new Parametro(DbType.DateTime, "CampoFecha6", oportunidad.CampoFecha6));
            parametros.Add(new Parametro(DbType.DateTime, "CampoFecha7", oportunidad.CampoFecha7));
            parametros.Add(new Parametro(DbType.DateTime, "CampoFecha8", oportunidad.CampoFecha8));
            // traspasado and facturado are sent as Int16, not Boolean, so they can hold any small
            // integer value.
            parametros.Add(new Parametro(DbType.Int16, "traspasado", oportunidad.traspasado));
            parametros.Add(new Parametro(DbType.Int16, "facturado", oportunidad.facturado));
            // inumfact, yearfact and codsubusu travel together here. The parallel yearfactOrigen,
            // inumfacturaOrigen and codsubusuOrigen parameters are added near the end of the list.
            parametros.Add(new Parametro(DbType.Int32, "inumfact", oportunidad.inumfact));
            parametros.Add(new Parametro(DbType.Int32, "yearfact", oportunidad.yearfact));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", oportunidad.codsubusu));
            parametros.Add(new Parametro(DbType.String, "serie", oportunidad.serie));
            // hora is a time-of-day field but is still sent as a full DateTime, as are
            // horaseguimiento, horapresupuesto, horaalta and horacreacion.
            parametros.Add(new Parametro(DbType.DateTime, "hora", oportunidad.hora));
            parametros.Add(new Parametro(DbType.Decimal, "dcto", oportunidad.dcto));
            parametros.Add(new Parametro(DbType.Double, "totaltarifa", oportunidad.totaltarifa));
            parametros.Add(new Parametro(DbType.Double, "totaldctoeuro", oportunidad.totaldctoeuro));
            parametros.Add(new Parametro(DbType.String, "formapago", oportunidad.formapago));
            parametros.Add(new Parametro(DbType.Int32, "inumpagos", oportunidad.inumpagos));
            parametros.Add(new Parametro(DbType.DateTime, "dfechainipago", oportunidad.dfechainipago));
            parametros.Add(new Parametro(DbType.Double, "poriva", oportunidad.poriva));
            parametros.Add(new Parametro(DbType.Double, "porrecargo", oportunidad.porrecargo));
            parametros.Add(new Parametro(DbType.String, "ctaiva", oportunidad.ctaiva));
            parametros.Add(new Parametro(DbType.Double, "ftotaliva", oportunidad.ftotaliva));
            parametros.Add(new Parametro(DbType.Double, "ftotalventa", oportunidad.ftotalventa));
            parametros.Add(new Parametro(DbType.Double, "porirpf", oportunidad.porirpf));
            parametros.Add(new Parametro(DbType.Double, "ftotalirpf", oportunidad.ftotalirpf));
            parametros.Add(new Parametro(DbType.String, "ctairpf", oportunidad.ctairpf));
            parametros.Add(new Parametro(DbType.String, "tipomtto", oportunidad.tipomtto));
            parametros.Add(new Parametro(DbType.DateTime, "fecharecogidadatos", oportunidad.fecharecogidadatos));
            parametros.Add(new Parametro(DbType.DateTime, "fechamuestra", oportunidad.fechamuestra));
            parametros.Add(new Parametro(DbType.DateTime, "fechadefinitiva", oportunidad.fechadefinitiva));
            parametros.Add(new Parametro(DbType.DateTime, "fecharecogidanecesidades", oportunidad.fecharecogidanecesidades));
            parametros.Add(new Parametro(DbType.DateTime, "fechafuncional", oportunidad.fechafuncional));
            parametros.Add(new Parametro(DbType.DateTime, "fechaentregaproducto", oportunidad.fechaentregaproducto));
            parametros.Add(new Parametro(DbType.String, "estadoMigracion", oportunidad.estadoMigracion));
            parametros.Add(new Parametro(DbType.String, "estadoProducto", oportunidad.estadoProducto));
            parametros.Add(new Parametro(DbType.DateTime, "fechapresupuesto", oportunidad.fechapresupuesto));
            parametros.Add(new Parametro(DbType.DateTime, "fechaseguimiento", oportunidad.fechaseguimiento));
            parametros.Add(new Parametro(DbType.String, "proximopaso", oportunidad.proximopaso));
            parametros.Add(new Parametro(DbType.DateTime, "fechavencimiento", oportunidad.fechavencimiento));
            parametros.Add(new Parametro(DbType.String, "proximovencimiento", oportunidad.proximovencimiento));
            // Integer reference fields like idOdontograma and tipooportunidad are passed as Int32
            // with no range check.
            parametros.Add(new Parametro(DbType.Int32, "idOdontograma", oportunidad.idOdontograma));
            parametros.Add(new Parametro(DbType.Int32, "tipooportunidad", oportunidad.tipooportunidad));
            parametros.Add(new Parametro(DbType.String, "competencia", oportunidad.competencia));
            parametros.Add(new Parametro(DbType.Double, "porconsumo", oportunidad.porconsumo));
            // The bono limits mix types: duracionMaxBono, sesionesMaxBono and tiempoMaxBono are
            // Int32, while importeMaxBono and dctMaxBono are Double.
            parametros.Add(new Parametro(DbType.Int32, "duracionMaxBono", oportunidad.duracionMaxBono));
            parametros.Add(new Parametro(DbType.Double, "importeMaxBono", oportunidad.importeMaxBono));
            parametros.Add(new Parametro(DbType.Double, "dctMaxBono", oportunidad.dctMaxBono));
            parametros.Add(new Parametro(DbType.Int32, "sesionesMaxBono", oportunidad.sesionesMaxBono));
            parametros.Add(new Parametro(DbType.Int32, "tiempoMaxBono", oportunidad.tiempoMaxBono));
            parametros.Add(new Parametro(DbType.String, "categoria", oportunidad.categoria));
            parametros.Add(new Parametro(DbType.String, "subcategoria", oportunidad.subcategoria));
            // Session and time counters (consumed, pending, contracted) go as Int32, and the
            // matching amounts go as Double.
            parametros.Add(new Parametro(DbType.Int32, "sesionesconsumidas", oportunidad.sesionesconsumidas));
            parametros.Add(new Parametro(DbType.Int32, "sesionespdt", oportunidad.sesionespdt));
            parametros.Add(new Parametro(DbType.Int32, "sesionescontratadas", oportunidad.sesionescontratadas));
            parametros.Add(new Parametro(DbType.Double, "importeconsumidobono", oportunidad.importeconsumidobono));
            parametros.Add(new Parametro(DbType.Double, "importepdtbono", oportunidad.importepdtbono));
            parametros.Add(new Parametro(DbType.Double, "importecontratado", oportunidad.importecontratado));
            parametros.Add(new Parametro(DbType.Int32, "tiempoconsumidobono", oportunidad.tiempoconsumidobono));
            parametros.Add(new Parametro(DbType.Int32, "tiempopdtbono", oportunidad.tiempopdtbono));
            parametros.Add(new Parametro(DbType.Int32, "tiempocontratado", oportunidad.tiempocontratado));
            parametros.Add(new Parametro(DbType.DateTime, "dfechacaducidad", oportunidad.dfechacaducidad));
            parametros.Add(new Parametro(DbType.Int32, "numbono", oportunidad.numbono));
            // iasocFact and usarplazosfechafija are Int16 like the other flag-like fields above.
            parametros.Add(new Parametro(DbType.Int16, "iasocFact", oportunidad.iasocFact));
            parametros.Add(new Parametro(DbType.Int16, "usarplazosfechafija", oportunidad.usarplazosfechafija));
            parametros.Add(new Parametro(DbType.Int32, "idplazos", oportunidad.idplazos));
            parametros.Add(new Parametro(DbType.Int32, "iddiascobro", oportunidad.iddiascobro));
            parametros.Add(new Parametro(DbType.DateTime, "horaseguimiento", oportunidad.horaseguimiento));
            parametros.Add(new Parametro(DbType.DateTime, "horapresupuesto", oportunidad.horapresupuesto));
            parametros.Add(new Parametro(DbType.DateTime, "horaalta", oportunidad.horaalta));
            parametros.Add(new Parametro(DbType.Int32, "codusuapoyo", oportunidad.codusuapoyo));
            parametros.Add(new Parametro(DbType.DateTime, "fechacreacion", oportunidad.fechacreacion));
            parametros.Add(new Parametro(DbType.DateTime, "horacreacion", oportunidad.horacreacion));
            // backcolor is sent as a plain Int32 value.
            parametros.Add(new Parametro(DbType.Int32, "backcolor", oportunidad.backcolor));
            parametros.Add(new Parametro(DbType.Int32, "creadopor", oportunidad.creadopor));
            parametros.Add(new Parametro(DbType.Int16, "estadoFirma", oportunidad.estadoFirma));
            parametros.Add(new Parametro(DbType.Int32, "inumexp", oportunidad.inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", oportunidad.iyear));
            parametros.Add(new Parametro(DbType.Int32, "numopor", oportunidad.numopor));
            parametros.Add(new Parametro(DbType.Int32, "numtarea", oportunidad.numtarea));
            parametros.Add(new Parametro(DbType.DateTime, "fechainiprev", oportunidad.fechainiprev));
            parametros.Add(new Parametro(DbType.DateTime, "fechafinprev", oportunidad.fechafinprev));
            parametros.Add(new Parametro(DbType.Int32, "tiempoprev", oportunidad.tiempoprev));
            parametros.Add(new Parametro(DbType.Int32, "ordenprioridad", oportunidad.ordenprioridad));
            parametros.Add(new Parametro(DbType.Int32, "porprogreso", oportunidad.porprogreso));
            parametros.Add(new Parametro(DbType.Decimal, "puntos", oportunidad.puntos));
            parametros.Add(new Parametro(DbType.String, "clase", oportunidad.clase));
            parametros.Add(new Parametro(DbType.String, "sprint", oportunidad.sprint));
            // The Origen group and icodcliRelacionado are plain Int32 values copied from the
            // entity without any lookup.
            parametros.Add(new Parametro(DbType.Int32, "icodcliRelacionado", oportunidad.icodcliRelacionado));
            parametros.Add(new Parametro(DbType.Int32, "yearfactOrigen", oportunidad.yearfactOrigen));
            parametros.Add(new Parametro(DbType.Int32, "inumfacturaOrigen", oportunidad.inumfacturaOrigen));
            parametros.Add(new Parametro(DbType.Int32, "codsubusuOrigen", oportunidad.codsubusuOrigen));
            parametros.Add(new Parametro(DbType.Int32, "tipoprofOrigen", oportunidad.tipoprofOrigen));
            // The parameter name is all lower case ("codcontacto") while the property is
            // codContacto, so SQL text built for this list must use @codcontacto.
            parametros.Add(new Parametro(DbType.Int32, "codcontacto", oportunidad.codContacto));
            // The returned list holds one entry per line above, in the order they are added.
            return parametros;
        }

        /// <summary>
        /// Finds the highest linea already stored for this icodcli and dfecha and returns one more.
        /// If there are none, it returns 1. It only reads the table, and the new number is neither
        /// inserted nor reserved here.
        /// </summary>
        private int calcularSiguienteLinea(string instancia, int numEmpresa, int icodcli, DateTime dfecha)
        {
            // An aggregate with no GROUP BY always returns exactly one row, even when no rows
            // match, so Rows[0] exists below. The alias maxcodigo is the column name read back on
            // the return line. The dfecha filter is an equality test, so only rows with exactly
            // the passed value count.
            String consulta = "SELECT MAX(linea) as 'maxcodigo' FROM oporcli WHERE icodcli = @icodcli AND dfecha = @dfecha";
            //Creamos los parámetros
            List<Parametro> parametros = new List<Parametro>();
            // Parameter names match the @icodcli and @dfecha placeholders in the query.
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            // dfecha is sent as DateTime, so its time portion is part of the comparison in the
            // WHERE clause.
            parametros.Add(new Parametro(DbType.DateTime, "dfecha", dfecha));

            // Uses the connection returned for instancia and numEmpresa, so the count is taken
            // within that company's database only.
            DataTable datatable = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, null);
            return ((datatable.Rows[0]["maxcodigo"] is DBNull) ? 0 : Convert.ToInt32(datatable.Rows[0]["maxcodigo"]))+ 1;
        }
    }
}
