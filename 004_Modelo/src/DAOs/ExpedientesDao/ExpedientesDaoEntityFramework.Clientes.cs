/*
 * Links clients to case files (expedientes) through relation tables whose rows are keyed by
 * inumexp, iyear and linea, one table per client type. The two obtenerNombreTabla overloads turn a
 * client type or login role into the table name, and the private helpers build the INSERT, UPDATE,
 * DELETE and SELECT text around that name. crearRelacionExpediente asks siguienteLinea for the
 * next free line number before inserting. The public methods for generic clients, occupied places
 * and transfers all go through these helpers. Every query runs against the connection for the
 * given instancia and numEmpresa.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Modelo.Auxiliar;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Factorias;
using tipoCliente = Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente;

namespace Modelo.DAOs.ExpedientesDao
{
    public partial class ExpedientesDaoEntityFramework
    {
        /// <summary>
        /// Chooses which relation tables CalcularPlazasOcupadas adds together. Total counts all
        /// three, and each Solo value counts just one.
        /// </summary>
        public enum OpcionesPlaza
        {
            Total,
            SoloAlumnos,
            SoloPacientes,
            SoloClientes
        }

        /// <summary>
        /// Columns from the clientes table, which must be aliased C in any query that uses this
        /// list. They are appended after R.* so that each relation row carries its client's
        /// details. The trailing space keeps the next clause apart.
        /// </summary>
        private const string CAMPOS_CLIENTE_EXPEDIENTE = "C.icodcli, C.codigo, C.snombrecli, C.snifcli, C.stelefonocli, C.smovilcli, C.telefono2, C.telefono3, C.sfaxcli, C.email, " +
            "C.sdomiciliocli, C.spoblacioncli, C.sprovinciacli, C.scodpostalcli, C.sNombrePais, C.fechanacimiento, C.edad, C.meses, C.tipofichero, C.tipobd, C.estadoCli ";

        public string obtenerNombreTabla(tipoCliente tipoCliente)
        {
            switch (tipoCliente)
            {
                case tipoCliente.Paciente:
                    return "exppacientes";
                case tipoCliente.Alumno:
                    return "expalumnos";
                case tipoCliente.Mutua:
                    return "expmutuas";
                case tipoCliente.Proveedor:
                    return "expproveedor";
                case tipoCliente.TerceraEdad:
                    return "expterceraedad";
                case tipoCliente.Voluntario:
                    return "expvoluntarios";
                case tipoCliente.Compañía:
                    return "expcompania";
                case tipoCliente.MascotaTutor:
                    return "expmascotas";
                case tipoCliente.Financiador:
                    return "expfinanciador";
                default:
                    return "exclipro";
            }
        }

        /// <summary>
        /// Only these four roles have a table, and every other role throws. Colaborador maps to
        /// expcolab, a table the tipoCliente overload never returns.
        /// </summary>
        public string obtenerNombreTabla(Modelo.Servicios.ServicioComun.LoginResult.tipoRol tipoRol)
        {
            switch (tipoRol)
            {
                case Modelo.Servicios.ServicioComun.LoginResult.tipoRol.Paciente:
                    return "exppacientes";
                case Modelo.Servicios.ServicioComun.LoginResult.tipoRol.Alumno:
                    return "expalumnos";
                case Modelo.Servicios.ServicioComun.LoginResult.tipoRol.Cliente:
                    return "exclipro";
                case Modelo.Servicios.ServicioComun.LoginResult.tipoRol.Colaborador:
                    return "expcolab";
                default:
                    throw new Exception("Esta consulta no se aplica al Rol del usuario conectado");
            }
        }

        private int siguienteLinea(string instancia, int numEmpresa, string tabla, int inumexp, int iyear)
        {
            // The table name is placed inside brackets, while the key values are passed as
            // parameters. The parameters from crearParametrosClave must supply @inumexp and
            // @iyear.
            string sql = string.Format("SELECT MAX(linea) as 'maxcodigo' FROM [{0}] WHERE inumexp = @inumexp AND iyear = @iyear ", tabla);

            DataTable dtClave = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosClave(inumexp, iyear));

            // Line numbers restart for each expediente. With no rows MAX gives NULL and the result
            // is 1. If the highest linea for 12/2023 is 3, the next is 4.
            return (dtClave.Rows[0]["maxcodigo"] is System.DBNull ? 0 : Convert.ToInt32(dtClave.Rows[0]["maxcodigo"])) + 1;
        }

        private void crearRelacionExpediente(string instancia, int numEmpresa, string tabla, IExclipro relacion)
        {
            // linea is assigned before GetParametros is called, so any linea parameter it builds
            // carries the new value.
            relacion.linea = siguienteLinea(instancia, numEmpresa, tabla, relacion.inumexp, relacion.iyear);

            List<Parametro> parametros = relacion.GetParametros();
            // Both the column list and the value list come from the parameter names, so every
            // parameter name must be a real column. Parameters inumexp, iyear and linea give
            // "(inumexp, iyear, linea) VALUES (@inumexp, @iyear, @linea)".
            string sql = string.Format(" INSERT INTO [{0}] ({1}) VALUES ({2}) ", tabla,
                string.Join(", ", parametros.Select(p => p.nombre)), string.Join(", ", parametros.Select(p => "@" + p.nombre)));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        private void actualizarRelacionExpediente(string instancia, int numEmpresa, string tabla, IExclipro relacion)
        {
            List<Parametro> parametros = relacion.GetParametros();
            // The three key parameters are left out of SET but are still passed, because the WHERE
            // needs them. The relation must already hold the linea of the row to change.
            string sql = string.Format(" UPDATE [{0}] SET {1} WHERE inumexp = @inumexp AND iyear = @iyear AND linea = @linea ", tabla,
                string.Join(", ", parametros.Where(p => p.nombre != "inumexp" && p.nombre != "iyear" && p.nombre != "linea").Select(p => p.nombre + " = @" + p.nombre)));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        private void eliminarRelacionExpediente(string instancia, int numEmpresa, string tabla, int inumexp, int iyear, int linea)
        {
            // Removes one line by its full key. A missing row is not reported.
            string sql = string.Format(" DELETE [{0}] WHERE inumexp = @inumexp AND iyear = @iyear AND linea = @linea ", tabla);
            List<Parametro> parametros = crearParametrosClave(inumexp, iyear);
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        private DataTable buscarRelacionExpediente(string instancia, int numEmpresa, string tabla, int inumexp, int iyear, string campo, int valor)
        {
            // campo is inserted into the SQL text as a column name, while only the value is a
            // parameter, and that value is always typed Int32.
            string sql = string.Format(" SELECT * FROM [{0}] WHERE inumexp = @inumexp AND iyear = @iyear AND {1} = @valor ORDER BY linea ", tabla, campo);
            List<Parametro> parametros = crearParametrosClave(inumexp, iyear);
            parametros.Add(new Parametro(DbType.Int32, "valor", valor));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        private DataTable buscarRelacionesPorCampo(string instancia, int numEmpresa, string tabla, string campo, DbType tipo, object valor)
        {
            // The parameter type comes from the caller, so the match can be on a column of any
            // type. Results span all expedientes, ordered by year, number and line.
            string sql = string.Format(" SELECT * FROM [{0}] WHERE {1} = @valor ORDER BY iyear, inumexp, linea ", tabla, campo);
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(tipo, "valor", valor));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        private DataTable buscarRelacionesDeExpediente(string instancia, int numEmpresa, string tabla, int inumexp, int iyear)
        {
            string sql = string.Format(" SELECT * FROM [{0}] WHERE inumexp = @inumexp AND iyear = @iyear ORDER BY linea ", tabla);

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosClave(inumexp, iyear));
        }

        #region clientes genericos

        public void anhadirClienteGenericoAExpediente(string instancia, int numEmpresa, int inumexp, int iyear, int icodcli,
            string estado1, string estado2, string estado3, string estado4, string estado5, string estado6, tipoCliente tipoCliente)
        {
            // No linea is set here. crearRelacionExpediente assigns it. Whether the client is
            // already linked is not checked, and contieneClienteGenerico answers that.
            IExclipro relacion = new IExclipro
            {
                inumexp = inumexp,
                iyear = iyear,
                icodcli = icodcli,
                estado1 = estado1,
                estado2 = estado2,
                estado3 = estado3,
                estado4 = estado4,
                estado5 = estado5,
                estado6 = estado6
            };

            crearRelacionExpediente(instancia, numEmpresa, obtenerNombreTabla(tipoCliente), relacion);
        }

        public void borrarClienteGenericoDeExpediente(string instancia, int numEmpresa, int inumexp, int iyear, int icodcli, tipoCliente tipoCliente)
        {
            // The match is on icodcli and not on linea, so every line of this client in the
            // expediente is deleted. When none exist, nothing happens.
            string sql = string.Format(" DELETE [{0}] WHERE inumexp = @inumexp AND iyear = @iyear AND icodcli = @icodcli ", obtenerNombreTabla(tipoCliente));
            List<Parametro> parametros = crearParametrosClave(inumexp, iyear);
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        public DataTable obtenerClientesGenericosExpediente(string instancia, int numEmpresa, int inumexp, int iyear, tipoCliente tipoCliente, List<int> filtroCentros = null)
        {
            // The INNER JOIN drops relation rows whose client no longer exists in clientes.
            // getWhereCentros adds its centre restriction before ORDER BY.
            string sql = " SELECT R.*, " + CAMPOS_CLIENTE_EXPEDIENTE +
                string.Format(" FROM [{0}] R INNER JOIN [clientes] C ON C.icodcli = R.icodcli ", obtenerNombreTabla(tipoCliente)) +
                " WHERE R.inumexp = @inumexp AND R.iyear = @iyear " +
                FactoriaDAOs.CentrosDao.getWhereCentros("AND", "C.idcentros", filtroCentros) +
                " ORDER BY R.linea ";

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosClave(inumexp, iyear));
        }

        public DataTable obtenerClientesExpediente(string instancia, int numEmpresa, int inumexp, int iyear, tipoCliente tipoCliente, List<int> filtroCentros = null)
        {
            string sql = " SELECT R.*, C.CodSubUSu, " + CAMPOS_CLIENTE_EXPEDIENTE +
                " FROM [exclipro] R INNER JOIN [clientes] C ON C.icodcli = R.icodcli " +
                " WHERE R.inumexp = @inumexp AND R.iyear = @iyear " +
                (tipoCliente == tipoCliente.Todos ? "" : " AND C.tipobd = " + (int)tipoCliente) +
                FactoriaDAOs.CentrosDao.getWhereCentros("AND", "C.idcentros", filtroCentros) +
                " ORDER BY R.linea ";

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosClave(inumexp, iyear));
        }

        public bool contieneClienteGenerico(string instancia, int numEmpresa, int inumexp, int iyear, int icodcli, tipoCliente tipoCliente)
        {
            return buscarRelacionExpediente(instancia, numEmpresa, obtenerNombreTabla(tipoCliente), inumexp, iyear, "icodcli", icodcli).Rows.Count > 0;
        }

        public bool contieneCliente(string instancia, int numEmpresa, int inumexp, int iyear, int icodcli, tipoCliente tipoCliente)
        {
            return contieneClienteGenerico(instancia, numEmpresa, inumexp, iyear, icodcli, tipoCliente);
        }

        public bool ClienteConExpedientesRelacionados(string instancia, int numEmpresa, int codigo, tipoCliente tipoCli)
        {
            // Counts links of this client in any expediente of the type's table. existeEnTabla
            // then turns the count into the answer.
            string sql = string.Format(" SELECT COUNT(*) FROM [{0}] WHERE icodcli = @icodcli ", obtenerNombreTabla(tipoCli));
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", codigo));

            return existeEnTabla(instancia, numEmpresa, sql, parametros);
        }

        public bool personaConEstadoCursoContable(string instancia, int numEmpresa, int inumexp, int iyear, int linea, int icodcli, tipoCliente tipoCliente)
        {
            // combovalores sits in the database whose name is the instance followed by advAboCom.
            // Any ] in the instance is doubled to stay inside the bracketed name, and a null
            // instance gives advAboCom alone. The line matches only when its estadocurso is a
            // value listed for this table and field with selec2 above zero.
            string sql = string.Format(" SELECT COUNT(*) FROM [{0}] R INNER JOIN [{1}advAboCom].dbo.combovalores V ON V.valor = R.estadocurso AND V.tabla = @tabla AND V.campo = @campo AND V.selec2 > 0 " +
                " WHERE R.inumexp = @inumexp AND R.iyear = @iyear AND R.linea = @linea AND R.icodcli = @icodcli ", obtenerNombreTabla(tipoCliente), (instancia ?? "").Replace("]", "]]"));
            List<Parametro> parametros = crearParametrosClave(inumexp, iyear);
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.String, "tabla", obtenerNombreTabla(tipoCliente)));
            parametros.Add(new Parametro(DbType.String, "campo", "estadocurso"));

            return existeEnTabla(instancia, numEmpresa, sql, parametros);
        }

        public int CalcularPlazasOcupadas(string instancia, int numEmpresa, int inumexp, int iyear, OpcionesPlaza opcion)
        {
            List<string> tablas = new List<string>();
            // Each option adds at least one table, so the SELECT is never empty.
            if (opcion == OpcionesPlaza.Total || opcion == OpcionesPlaza.SoloAlumnos) tablas.Add("expalumnos");
            if (opcion == OpcionesPlaza.Total || opcion == OpcionesPlaza.SoloPacientes) tablas.Add("exppacientes");
            if (opcion == OpcionesPlaza.Total || opcion == OpcionesPlaza.SoloClientes) tablas.Add("exclipro");

            // There is one COUNT subquery per table, and their results are summed. Each table name
            // also serves as a parameter name holding itself. SoloAlumnos gives one subquery with
            // @expalumnos = 'expalumnos', while Total adds up three. As in
            // personaConEstadoCursoContable, only lines whose estadocurso has selec2 above zero
            // count.
            string sql = " SELECT " + string.Join(" + ", tablas.Select(t => string.Format(
                "(SELECT COUNT(*) FROM [{0}] R INNER JOIN [{1}advAboCom].dbo.combovalores V ON V.valor = R.estadocurso AND V.tabla = @{0} AND V.campo = @campo AND V.selec2 > 0 WHERE R.inumexp = @inumexp AND R.iyear = @iyear)", t, (instancia ?? "").Replace("]", "]]"))));
            List<Parametro> parametros = crearParametrosClave(inumexp, iyear);
            parametros.AddRange(tablas.Select(t => new Parametro(DbType.String, t, t)));
            parametros.Add(new Parametro(DbType.String, "campo", "estadocurso"));

            return Convert.ToInt32(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros));
        }

        public void traspasarExpedientes(string instancia, int numEmpresa, int icodcliOrigen, int icodcliNuevo, tipoCliente nuevoTipo)
        {
            // Copies the origin client's exclipro lines into the new type's table with the new
            // client code, keeping inumexp, iyear and linea. It skips any key the target already
            // holds. The origin rows stay in place. If nuevoTipo maps to exclipro, every source
            // row already matches itself, so nothing is inserted.
            string sql = string.Format(" INSERT INTO [{0}] (inumexp, iyear, linea, icodcli, estado1, estado2, estado3, estado4, estado5, estado6) " +
                " SELECT R.inumexp, R.iyear, R.linea, @icodcliNuevo, R.estado1, R.estado2, R.estado3, R.estado4, R.estado5, R.estado6 FROM [exclipro] R " +
                " WHERE R.icodcli = @icodcliOrigen AND NOT EXISTS (SELECT * FROM [{0}] D WHERE D.inumexp = R.inumexp AND D.iyear = R.iyear AND D.linea = R.linea) ", obtenerNombreTabla(nuevoTipo));
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcliOrigen", icodcliOrigen));
            parametros.Add(new Parametro(DbType.Int32, "icodcliNuevo", icodcliNuevo));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        #endregion
            /// <summary>
            /// filtro.filtro is pasted after WHERE as text, so it must be a complete condition. Its
            /// values come only from filtro.parametros.
            /// </summary>
            public bool hayExpedienteDuplicado(string instancia, int numEmpresa, FiltroDuplicados filtro)
        {
            string sql = " SELECT COUNT(*) FROM [expedien] WHERE " + filtro.filtro;

            return existeEnTabla(instancia, numEmpresa, sql, filtro.parametros);
        }
    }
}
