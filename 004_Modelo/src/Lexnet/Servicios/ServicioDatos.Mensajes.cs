/*
 * Reads and updates rows of the LexnetMensajes table in a per-company SQL Server database, whose
 * connection comes from ObtenerConfiguracion using the instance and company number in
 * PropiedadesLexnet. Private builders turn message, action and history entities into lists of
 * typed, named Parametro objects. actualizarMensaje sends the message list with an UPDATE whose @
 * placeholders must match those names. The existence checks each run their own parameterized query
 * and return a bool. Most of them also throw when more than one row matches for the same subusu.
 */
using System;
using System.Data;
using System.Collections.Generic;

using Modelo;
using Modelo.ConexionesModelos;
using Modelo.INTERFAZ;
using Modelo.Configuracion;
using Modelo.PUI;
using Modelo.TN;
using Modelo.TN.Vistas;
using Modelo.obj;
using Modelo.utilidades.ComparaCadenas;
using Modelo.Lexnet.Entidades;
using Modelo.Lexnet.Entidades.Interfaz;
using Modelo.Lexnet.AccesoDatos;
using Modelo.DAOs.Factorias;
using Modelo.utilidades.Cadenas;
using Modelo.DAOs;
using Modelo.utilidades;
using Modelo.Lexnet.ws.Mensajes;


namespace Modelo.Lexnet.Servicios
{
    public partial class ServicioDatos
    {

        /// <summary>
        /// Maps a LexnetMensajes entity to one parameter per column, named exactly as the @
        /// placeholders in actualizarMensaje, where idLexnet is used in the WHERE clause and the
        /// rest in the SET list. When a column is added, both this list and that SQL need the new
        /// name, or the statement will reference an undeclared variable.
        /// </summary>
        private List<Parametro> crearParametrosMensaje(LexnetMensajes mensaje)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int64, "idLexnet", mensaje.idLexnet));
            parametros.Add(new Parametro(DbType.Int32, "inumexp", mensaje.inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", mensaje.iyear));
            parametros.Add(new Parametro(DbType.DateTime, "dfechaact", mensaje.dfechaact));
            parametros.Add(new Parametro(DbType.Int32, "linea", mensaje.linea));
            parametros.Add(new Parametro(DbType.Int32, "subusu", mensaje.subusu));
            parametros.Add(new Parametro(DbType.String, "idCarpeta", mensaje.idCarpeta));
            // A missing download date becomes the current local time, so an update with
            // fechaDescarga unset overwrites the stored value with the moment of the call.
            parametros.Add(new Parametro(DbType.DateTime, "fechaDescarga", mensaje.fechaDescarga ?? DateTime.Now));
            parametros.Add(new Parametro(DbType.String, "dnOrigen", mensaje.dnOrigen));
            // The subject text goes through Conversores.Cadenas.truncar with a limit of 500. The
            // referencia below uses a limit of 1000 in the same way.
            parametros.Add(new Parametro(DbType.String, "asunto", Conversores.Cadenas.truncar(mensaje.asunto, 500)));
            parametros.Add(new Parametro(DbType.String, "codigoTipoProcedimiento", mensaje.codigoTipoProcedimiento));
            parametros.Add(new Parametro(DbType.String, "numeroProcedimiento", mensaje.numeroProcedimiento));
            parametros.Add(new Parametro(DbType.String, "referencia", Conversores.Cadenas.truncar(mensaje.referencia, 1000)));
            parametros.Add(new Parametro(DbType.String, "idExterno", mensaje.idExterno));
            parametros.Add(new Parametro(DbType.String, "nombreSistema", mensaje.nombreSistema));
            parametros.Add(new Parametro(DbType.DateTime, "fechaEnvio", mensaje.fechaEnvio));
            parametros.Add(new Parametro(DbType.String, "tipoMensaje", mensaje.tipoMensaje));
            // The ?? operator binds tighter than ?:, so this reads (leido ?? false) ? 1 : 0. Null
            // and false both give 0, and true gives 1, sent as an Int16 flag. The other Int16
            // flags below follow the same rule, while later flags such as esPieza go as
            // DbType.Boolean without this conversion.
            parametros.Add(new Parametro(DbType.Int16, "leido", mensaje.leido ?? false ? 1 : 0));
            parametros.Add(new Parametro(DbType.Int32, "estado", mensaje.estado));
            parametros.Add(new Parametro(DbType.Int32, "asociado", mensaje.asociado));
            parametros.Add(new Parametro(DbType.Int64, "idAcuse", mensaje.idAcuse));
            parametros.Add(new Parametro(DbType.String, "nig", mensaje.nig));
            parametros.Add(new Parametro(DbType.String, "codigoMateria", mensaje.codigoMateria));
            parametros.Add(new Parametro(DbType.String, "descripMateria", mensaje.descripMateria));
            parametros.Add(new Parametro(DbType.String, "tipoCuantia", mensaje.tipoCuantia));
            // The five amount fields use DbType.Decimal, so the cuantía values keep their
            // fractional part instead of being rounded to an integer type.
            parametros.Add(new Parametro(DbType.Decimal, "importeCuantia", mensaje.importeCuantia));
            parametros.Add(new Parametro(DbType.Decimal, "reconvencion", mensaje.reconvencion));
            parametros.Add(new Parametro(DbType.Decimal, "gastoPropuesto", mensaje.gastoPropuesto));
            parametros.Add(new Parametro(DbType.Decimal, "intereses", mensaje.intereses));
            parametros.Add(new Parametro(DbType.Decimal, "total", mensaje.total));
            parametros.Add(new Parametro(DbType.Int16, "esViolenciaGenero", mensaje.esViolenciaGenero ?? false ? 1 : 0));
            parametros.Add(new Parametro(DbType.Int16, "esViolenciaDomestica", mensaje.esViolenciaDomestica ?? false ? 1 : 0));
            parametros.Add(new Parametro(DbType.String, "localidad", mensaje.localidad));
            parametros.Add(new Parametro(DbType.DateTime, "fechaDelito", mensaje.fechaDelito));
            parametros.Add(new Parametro(DbType.String, "horaDelito", mensaje.horaDelito));
            parametros.Add(new Parametro(DbType.Int16, "esDetenido", mensaje.esDetenido ?? false ? 1 : 0));
            parametros.Add(new Parametro(DbType.Int16, "esPreso", mensaje.esPreso ?? false ? 1 : 0));
            parametros.Add(new Parametro(DbType.String, "expedienteAnyos", mensaje.expedienteAnyos));
            parametros.Add(new Parametro(DbType.String, "expedienteNumero", mensaje.expedienteNumero));
            parametros.Add(new Parametro(DbType.String, "organismo", mensaje.organismo));
            parametros.Add(new Parametro(DbType.String, "objetoRecurso", mensaje.objetoRecurso));
            parametros.Add(new Parametro(DbType.DateTime, "fechaAcuerdo", mensaje.fechaAcuerdo));
            parametros.Add(new Parametro(DbType.String, "idOrden", mensaje.idOrden));
            parametros.Add(new Parametro(DbType.Int32, "aceptado", mensaje.aceptado));
            parametros.Add(new Parametro(DbType.DateTime, "fechaAceptado", mensaje.fechaAceptado));
            parametros.Add(new Parametro(DbType.String, "descripcionRechazo", mensaje.descripcionRechazo));
            // Unlike the earlier flags, these booleans are passed as the entity holds them, with
            // no null-to-false default applied here.
            parametros.Add(new Parametro(DbType.Boolean, "esPieza", mensaje.esPieza));
            parametros.Add(new Parametro(DbType.Int32, "numeroPieza", mensaje.numeroPieza));
            parametros.Add(new Parametro(DbType.String, "numeroProcedimientoOrigen", mensaje.numeroProcedimientoOrigen));
            parametros.Add(new Parametro(DbType.String, "codigoTipoProcedimientoOrigen", mensaje.codigoTipoProcedimientoOrigen));
            parametros.Add(new Parametro(DbType.Int64, "idMensajeCorreccion", mensaje.idMensajeCorreccion));
            parametros.Add(new Parametro(DbType.Boolean, "urgente", mensaje.urgente));
            parametros.Add(new Parametro(DbType.Boolean, "juzgadoGuardia", mensaje.juzgadoGuardia));
            parametros.Add(new Parametro(DbType.Boolean, "documentacionIncompleta", mensaje.documentacionIncompleta));
            
            parametros.Add(new Parametro(DbType.String, "dnOrigenEjecucion", mensaje.dnOrigenEjecucion));
            // idOrdenEjecucion is typed Int16, unlike idOrden above, which is sent as a string.
            parametros.Add(new Parametro(DbType.Int16, "idOrdenEjecucion", mensaje.idOrdenEjecucion));
            parametros.Add(new Parametro(DbType.String, "NIF", mensaje.NIF));
            parametros.Add(new Parametro(DbType.Boolean, "pendienteImprimir", mensaje.pendienteImprimir));
            parametros.Add(new Parametro(DbType.Int32, "idCarpetaMN", mensaje.idCarpetaMN));

            parametros.Add(new Parametro(DbType.String, "nombreOrden", mensaje.nombreOrden));
            parametros.Add(new Parametro(DbType.String, "codigoResolucion", mensaje.codigoResolucion));
            parametros.Add(new Parametro(DbType.String, "descripcionResolucion", mensaje.descripcionResolucion));
            parametros.Add(new Parametro(DbType.DateTime, "fechaResolucion", mensaje.fechaResolucion));
            parametros.Add(new Parametro(DbType.String, "numeroResolucion", mensaje.numeroResolucion));
            parametros.Add(new Parametro(DbType.Boolean, "resolucionBis", mensaje.resolucionBis));
            parametros.Add(new Parametro(DbType.String, "codigoTipoProcedimientoOrganoOrigen", mensaje.codigoTipoProcedimientoOrganoOrigen));
            parametros.Add(new Parametro(DbType.String, "numeroProcedimientoOrganoOrigen", mensaje.numeroProcedimientoOrganoOrigen));

            // Both article values are converted with ToString before binding, so their columns
            // receive text rather than the property's own type.
            parametros.Add(new Parametro(DbType.String, "articulo882", mensaje.articulo882.ToString()));
            parametros.Add(new Parametro(DbType.String, "articulo883", mensaje.articulo883.ToString()));

            // idLexnetReal is kept apart from idLexnet: existeMensajeIdExterna searches on
            // idLexnetReal, while existeMensajeIdInterna and the UPDATE key use idLexnet.
            parametros.Add(new Parametro(DbType.Int64, "idLexnetReal", mensaje.idLexnetReal));
            parametros.Add(new Parametro(DbType.Int32, "idTipoMarca", mensaje.idTipoMarca));
            parametros.Add(new Parametro(DbType.String, "idAvantius", mensaje.idAvantius));
            parametros.Add(new Parametro(DbType.String, "idVereda", mensaje.idVereda));
            parametros.Add(new Parametro(DbType.String, "idJustiziaSIP", mensaje.idJustiziaSIP));
            return parametros;
        }

        /// <summary>
        /// Builds the two parameters for a LexnetAcciones row: the numeric action id and its
        /// description.
        /// </summary>
        private List<Parametro> crearParametrosAccion(LexnetAcciones accion)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int64, "idAccion", accion.idAccion));
            parametros.Add(new Parametro(DbType.String, "desAccion", accion.desAccion));

            return parametros;
        }

        /// <summary>
        /// Builds parameters for a history entry that links a message (idLexnet) to an action id,
        /// with the action's timestamp and the origin and destination DN strings.
        /// </summary>
        private List<Parametro> crearParametrosHistoricoMensaje(LexnetHistoricoMensajes historicoMensaje)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int64, "idLexnet", historicoMensaje.idLexnet));
            parametros.Add(new Parametro(DbType.Int64, "idAccion", historicoMensaje.idAccion));
            parametros.Add(new Parametro(DbType.DateTime, "fechaAccion", historicoMensaje.fechaAccion));
            parametros.Add(new Parametro(DbType.String, "dnOrigen", historicoMensaje.dnOrigen));
            parametros.Add(new Parametro(DbType.String, "dnDestino", historicoMensaje.dnDestino));

            return parametros;
        }

        /// <summary>
        /// Counts rows whose internal key idLexnet equals the argument and returns true for any
        /// count above zero. Unlike the checks below, it has no subusu filter and does not throw on
        /// duplicates.
        /// </summary>
        public bool existeMensajeIdInterna(PropiedadesLexnet propiedades, long idLexnetInterna)
        {
            string sql = @"SELECT count(*) 
								FROM LexnetMensajes 
								WHERE idLexnet = @idLexnetInterna";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int64, "idLexnetInterna", idLexnetInterna));

            int resultado = FactoriaConexionSqlServer.ejecutarConsultaValorUnico<int>(ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), sql, parametros, 0);

            return resultado > 0;
        }

        /// <summary>
        /// Looks for a message by its external id for the current subusu. It matches rows whose NIF
        /// equals propiedades.USER_ROL_FULLSTRING or whose NIF is NULL. pendienteDescarga
        /// optionally narrows the result by download state.
        /// </summary>
        public bool existeMensajeIdExterna(PropiedadesLexnet propiedades, long idLexnetReal, bool? pendienteDescarga)
        {
            string sql = @"SELECT count(*) 
								FROM LexnetMensajes 
								WHERE idLexnetReal = @idLexnetReal
									AND subusu = @subusu
									AND (NIF = @NIF OR NIF is NULL)";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int64, "idLexnetReal", idLexnetReal));
            parametros.Add(new Parametro(DbType.Int32, "subusu", propiedades.subusu));
            parametros.Add(new Parametro(DbType.String, "NIF", propiedades.USER_ROL_FULLSTRING));

            // With null, estado is not filtered. With true, only rows with estado = -1 count; with
            // false, only rows whose estado differs from -1. Example: for two rows with estado -1
            // and 2, true counts 1, false counts 1, and null counts 2, which then throws below.
            if (pendienteDescarga != null)
            {
                // Only a fixed SQL fragment is appended; the -1 value is still bound as the
                // @pendiente parameter.
                sql += pendienteDescarga.Value ? " AND estado = @pendiente" : " AND estado != @pendiente";
                parametros.Add(new Parametro(DbType.Int32, "pendiente", -1));
            }
            


            int resultado = FactoriaConexionSqlServer.ejecutarConsultaValorUnico<int>(ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), sql, parametros, 0);

            // More than one match is treated as an error rather than as "exists". Rows with a NULL
            // NIF are counted together with rows that match the caller's NIF, so one of each is
            // enough to throw. The method returns true only for exactly one row.
            if(resultado > 1)
                throw new Exception(string.Format("Mensaje repetido para el mismo usuario y rol: idLexnet {0}, Subusu: {1}, NIF: {2}", idLexnetReal, propiedades.subusu, propiedades.USER_ROL_FULLSTRING));

            return resultado == 1;
        }

        /// <summary>
        /// Same pattern as the external-id check, keyed on the idAvantius string and subusu only,
        /// with no NIF or estado condition. Zero rows gives false, one gives true, and more than
        /// one throws.
        /// </summary>
        public bool existeMensajeIdAvantius(PropiedadesLexnet propiedades, string idAvantius)
        {
            string sql = @"SELECT count(*) 
								FROM LexnetMensajes 
								WHERE idAvantius = @idAvantius
									AND subusu = @subusu";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "idAvantius", idAvantius));
            parametros.Add(new Parametro(DbType.Int32, "subusu", propiedades.subusu));
            

            // The count is read as a single int value from the company connection built from
            // propiedades.instancia and propiedades.numEmpresa.
            int resultado = FactoriaConexionSqlServer.ejecutarConsultaValorUnico<int>(ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), sql, parametros, 0);

            if (resultado > 1)
                throw new Exception(string.Format("Mensaje repetido para el mismo usuario: idAvantius {0}, Subusu: {1}", idAvantius, propiedades.subusu));

            return resultado == 1;
        }

        /// <summary>
        /// Same pattern keyed on idVereda and subusu: zero rows gives false, one gives true, and
        /// two or more throw an exception that names the id and subusu.
        /// </summary>
        public bool existeMensajeIdVereda(PropiedadesLexnet propiedades, string idVereda)
        {
            string sql = @"SELECT count(*) 
								FROM LexnetMensajes 
								WHERE idVereda = @idVereda
									AND subusu = @subusu";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "idVereda", idVereda));
            parametros.Add(new Parametro(DbType.Int32, "subusu", propiedades.subusu));


            int resultado = FactoriaConexionSqlServer.ejecutarConsultaValorUnico<int>(ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), sql, parametros, 0);

            // A duplicate for the same subusu throws before any bool is returned, so callers see
            // an exception rather than true.
            if (resultado > 1)
                throw new Exception(string.Format("Mensaje repetido para el mismo usuario: idVereda {0}, Subusu: {1}", idVereda, propiedades.subusu));

            return resultado == 1;
        }

        /// <summary>
        /// Same pattern keyed on idJustiziaSIP and subusu, with the same throw-on-duplicate rule as
        /// the Avantius and Vereda checks.
        /// </summary>
        public bool existeMensajeIdJustiziaSIP(PropiedadesLexnet propiedades, string idJustiziaSIP)
        {
            string sql = @"SELECT count(*) 
								FROM LexnetMensajes 
								WHERE idJustiziaSIP = @idJustiziaSIP
									AND subusu = @subusu";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "idJustiziaSIP", idJustiziaSIP));
            parametros.Add(new Parametro(DbType.Int32, "subusu", propiedades.subusu));


            int resultado = FactoriaConexionSqlServer.ejecutarConsultaValorUnico<int>(ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), sql, parametros, 0);

            // The exception message includes the id and subusu so the duplicated rows can be
            // located.
            if (resultado > 1)
                throw new Exception(string.Format("Mensaje repetido para el mismo usuario: idJustiziaSIP {0}, Subusu: {1}", idJustiziaSIP, propiedades.subusu));

            return resultado == 1;
        }

        /// <summary>
        /// Reports whether any message already points at idMensajeCorreccion through that column.
        /// It selects the matching idLexnet values into a DataTable instead of counting. There is
        /// no subusu or NIF filter, so rows of any user in the company count, and duplicates do not
        /// throw.
        /// </summary>
        public bool existeMensajeCorreccion(PropiedadesLexnet propiedades, long idMensajeCorreccion)
        {

            string sql = @"SELECT idLexnet FROM LexnetMensajes WHERE idMensajeCorreccion = @idMensajeCorreccion";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int64, "idMensajeCorreccion", idMensajeCorreccion));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), sql, parametros, null);

            // Any number of returned rows above zero gives true; the idLexnet values themselves
            // are not used.
            return dt.Rows.Count > 0;
        }

        /// <summary>
        /// Overwrites the stored columns of the row whose idLexnet equals mensaje.idLexnet with the
        /// entity's current values, including nulls and the defaults applied in
        /// crearParametrosMensaje. The method does not inspect how many rows were changed, so it
        /// returns no sign of whether a row matched.
        /// </summary>
        public void actualizarMensaje(PropiedadesLexnet propiedades, LexnetMensajes mensaje)
        {
            string consulta = @" UPDATE [LexnetMensajes]
  SET
	  inumexp = @inumexp,
      iyear = @iyear,
      dfechaact = @dfechaact,
      linea = @linea,
      subusu = @subusu,
      idCarpeta = @idCarpeta,
      fechaDescarga = @fechaDescarga,
      dnOrigen = @dnOrigen,
      asunto = @asunto,
      numeroProcedimiento = @numeroProcedimiento,
      codigoTipoProcedimiento = @codigoTipoProcedimiento,
      referencia = @referencia,
      idExterno = @idExterno,
      nombreSistema = @nombreSistema,
      fechaEnvio = @fechaEnvio,
      tipoMensaje = @tipoMensaje,
      leido = @leido,
      idCarpetaMN = @idCarpetaMN,
      estado = @estado,
      asociado = @asociado,
      idAcuse = @idAcuse,
      nig = @nig,
      idOrden = @idOrden,
      codigoMateria = @codigoMateria,
      descripMateria = @descripMateria,
      tipoCuantia = @tipoCuantia,
      importeCuantia = @importeCuantia,
      reconvencion = @reconvencion,
      gastoPropuesto = @gastoPropuesto,
      intereses = @intereses,
      total = @total,
      esViolenciaGenero = @esViolenciaGenero,
      esViolenciaDomestica = @esViolenciaDomestica,
      localidad = @localidad,
      fechaDelito = @fechaDelito,
      horaDelito = @horaDelito,
      esDetenido = @esDetenido,
      esPreso = @esPreso,
      expedienteAnyos = @expedienteAnyos,
      expedienteNumero = @expedienteNumero,
      organismo = @organismo,
      objetoRecurso = @objetoRecurso,
      fechaAcuerdo = @fechaAcuerdo,
      aceptado = @aceptado,
      fechaAceptado = @fechaAceptado,
      descripcionRechazo = @descripcionRechazo,
      esPieza = @esPieza,
      numeroPieza = @numeroPieza,
      numeroProcedimientoOrigen = @numeroProcedimientoOrigen,
      idMensajeCorreccion = @idMensajeCorreccion,
      idOrdenEjecucion = @idOrdenEjecucion,
      urgente = @urgente,
      documentacionIncompleta = @documentacionIncompleta,
      NIF = @NIF,
      nombreOrden = @nombreOrden,
      juzgadoGuardia = @juzgadoGuardia,
      pendienteImprimir = @pendienteImprimir,
      codigoTipoProcedimientoOrigen = @codigoTipoProcedimientoOrigen,
      dnOrigenEjecucion = @dnOrigenEjecucion,
      codigoResolucion = @codigoResolucion,
      descripcionResolucion = @descripcionResolucion,
      fechaResolucion = @fechaResolucion,
      numeroResolucion = @numeroResolucion,
      resolucionBis = @resolucionBis,
      codigoTipoProcedimientoOrganoOrigen = @codigoTipoProcedimientoOrganoOrigen,
      numeroProcedimientoOrganoOrigen = @numeroProcedimientoOrganoOrigen,
	  articulo882 = @articulo882,
	  articulo883 = @articulo883,
      idLexnetReal = @idLexnetReal,
      idTipoMarca = @idTipoMarca,
      idAvantius = @idAvantius,
      idVereda = @idVereda,
      idJustiziaSIP = @idJustiziaSIP
  WHERE
      idLexnet = @idLexnet ";

            // Parameters are rebuilt from the entity on each call, so the fechaDescarga default
            // and the text limits are applied again at every update.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), consulta, crearParametrosMensaje(mensaje));
        }

    }
}
