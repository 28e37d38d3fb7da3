/*
 * Data access for predefined centres on SQL Server: creating, reading, updating and deleting rows
 * of centrospredef, and keeping the links between centres and clients (CentrosClientes) and
 * between centres and workers (centrosvetrabajador). Each method resolves a company connection
 * string from the instance name and company number, builds its SQL with named parameters in a
 * Parametro list, and hands both to FactoriaConexionSqlServer for a read, a single-value read or a
 * write. The class holds no state, so calls can be made in any order. Some checks
 * (comprobarSiSePuedeBorrar, tieneClientesAsociados, EsClienteAsociadoACentro) are separate
 * queries that callers run before deleting or linking.
 */
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Configuracion;
using Modelo.Conversores;
using System.Data.SqlClient;
using Modelo.DAOs.FacturasDao;
using System.Management.Instrumentation;

namespace Modelo.DAOs.CentrosDao
{
    /// <summary>
    /// Stateless; every method opens its own round trip, so several calls are not grouped into one
    /// transaction by this class.
    /// </summary>
    public class CentrosDaoSqlServer
    {
        /// <summary>
        /// Crea un centro por defecto y devuelve su id
        /// </summary>
        public int Create(string instancia, int numEmpresa, Modelo.Entidades.centrospredef centro)
        {
            // SCOPE_IDENTITY is assigned to the output parameter in the same batch, so it returns
            // the identity generated by this insert and not one produced by a trigger in another
            // scope.
            string consulta = "INSERT INTO centrospredef (sdescripcion, ctaCaja)"
                        + " VALUES (@sdescripcion, @ctaCaja) SET @id = SCOPE_IDENTITY()";

            List<Parametro> lstParametros = new List<Parametro>();

            lstParametros.Add(new Parametro(DbType.String, "sdescripcion", centro.sdescripcion));
            lstParametros.Add(new Parametro(DbType.String, "ctaCaja", centro.ctaCaja));

            // The output parameter is passed to the write call separately from the Parametro list;
            // its Value starts at 0 and is read back after the call.
            SqlParameter idDevuelto = new SqlParameter();
            idDevuelto.DbType = DbType.Int32;
            idDevuelto.ParameterName = "@id";
            idDevuelto.Value = 0;
            idDevuelto.Direction = ParameterDirection.Output;

            int retorno = FactoriaConexionSqlServer.ejecutarConsultaEscritura(
                ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, lstParametros, idDevuelto);

            // The returned id comes from the output parameter, not from the write call's return
            // value.
            return Convert.ToInt32(idDevuelto.Value);
        }

        public DataTable obtenerCentros(string instancia, int numEmpresa, List<int> filtroCentros)
        {
            // The trailing space after the table name lets the optional WHERE clause be appended
            // directly.
            string consulta = "SELECT id, sdescripcion, ctaCaja "
                + " FROM centrospredef ";

            // A null or empty filter returns every centre; for example, a filter of [3, 5] appends
            // "WHERE id IN (3,5)". The ids are written into the text rather than passed as
            // parameters, which is possible because they are ints.
            if (filtroCentros != null && filtroCentros.Count > 0)
                consulta += string.Format("WHERE id IN ({0})", String.Join(",", filtroCentros.ToStringArray()));

            // The list stays empty because the only filter values are already in the SQL text.
            List<Parametro> lstParametros = new List<Parametro>();

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia,
                  numEmpresa), consulta, lstParametros);
        }

        ///<summary>
        ///Devuelve una lista de tipo DataTable que contiene los centros predefinidos 
        ///que no estan relacionasos actualmente con el cliente 
        ///</summary>

        public DataTable ObtenerCentrosNoRelacionadosClientes(string instancia, int numEmpresa, int icodcli)
        {
            // The subquery lists the centres already linked to the client in CentrosClientes, and
            // NOT IN keeps every other centre. A client with no links therefore gets every centre.
            string consulta = " SELECT id, sdescripcion, ctaCaja "
                            + " FROM centrospredef AS CP "
                            + " WHERE id NOT IN (SELECT idcentro FROM CentrosClientes WHERE icodcli = @icodcli) ";

            List<Parametro> lstParametros = new List<Parametro>();
            lstParametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia,
                numEmpresa), consulta, lstParametros);
        }

        public string buscarCentros(string instancia, int numEmpresa, int id)
        {
            // "@id = id" matches the same rows as "id = @id"; only the description column is read.
            string consulta = "SELECT [sdescripcion] FROM [centrospredef]  WHERE @id = id";

            List<Parametro> lstParametros = new List<Parametro>();
            lstParametros.Add(new Parametro(DbType.Int32, "id", id));

            object valor = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(
                ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, lstParametros);

            // No matching row gives null rather than an empty string, so callers can tell a
            // missing centre from an empty description.
            if (valor != null) return valor.ToString();
            else return null;
        }

        /// <summary>
        /// Busca un centro del sistema con el id indicado.
        /// </summary>
        public Modelo.Entidades.centrospredef Find(string instancia, int numEmpresa, int idcentro)
        {
            string consulta = "SELECT id, sdescripcion,ctaCaja "
                            + "FROM centrospredef WHERE id = @id ";
            List<Parametro> lstParametros = new List<Parametro>();
            lstParametros.Add(new Parametro(DbType.Int32, "id", idcentro));
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia,
                numEmpresa), consulta, lstParametros);

            // Only the first row is mapped; id is the key, so at most one row is expected. The
            // (int) cast requires id to come back as a non-null int.
            if (dt.Rows.Count > 0)
            {
                Modelo.Entidades.centrospredef cen = new Modelo.Entidades.centrospredef();
                cen.id = (int)dt.Rows[0]["id"];
                cen.sdescripcion = dt.Rows[0]["sdescripcion"].ToString();
                cen.ctaCaja = dt.Rows[0]["ctaCaja"].ToString();
                return cen;
            }
            else
            {
                // A missing centre raises InstanceNotFoundException instead of returning null; for
                // example, idcentro 7 gives the message "7 id".
                throw new InstanceNotFoundException(idcentro + " id");
            }
        }

        ///<summary>
        ///Borrar relacion del cliente con el centro 
        ///</summary>

        public void DesvincularCentroDeCliente(string instancia, int numEmpresa, int icodcli, int idcentro)
        {
            // Removes only the one client–centre link; the centre itself and the client's other
            // links stay.
            string consulta = "DELETE CentrosClientes WHERE idCentro = @idcentro and icodcli = @icodcli";

            List<Parametro> lstParametros = new List<Parametro>();
            lstParametros.Add(new Parametro(DbType.Int32, "idcentro", idcentro));
            lstParametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                consulta, lstParametros);
        }

        /// <summary>
        /// Borra un centro del sistema con el id indicado.
        /// </summary>
        public void Remove(string instancia, int numEmpresa, int idcentro)
        {
            string consulta = "DELETE centrospredef WHERE id = @id ";
            List<Parametro> lstParametros = new List<Parametro>();
            lstParametros.Add(new Parametro(DbType.Int32, "id", idcentro));

            // The affected-row count is how a missing centre is detected, because DELETE on an
            // absent id does not fail by itself.
            int rowsAffected = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(
                instancia, numEmpresa), consulta, lstParametros);

            if (rowsAffected == 0)
            {
                throw new InstanceNotFoundException(idcentro + " centro");
            }
        }

        /// <summary>
        /// Returns false when the centre is referenced by any row in expedien or clientes, and true
        /// otherwise. CentrosClientes links are not checked here, unlike in tieneClientesAsociados.
        /// </summary>
        public bool comprobarSiSePuedeBorrar(string instancia, int numEmpresa, int idcentro)
        {
            string consulta = "SELECT idcentros FROM expedien WHERE idcentros = @id ";
            List<Parametro> lstParametros = new List<Parametro>();
            lstParametros.Add(new Parametro(DbType.Int32, "id", idcentro));

            // Expedien is checked first; if it already has a reference, the clientes query is
            // never run.
            if (FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia,
                numEmpresa), consulta, lstParametros).Rows.Count > 0) return false;
            else
            {
                // The same parameter list, holding @id, is reused for the second query because it
                // names the same parameter.
                consulta = "SELECT idcentros FROM clientes WHERE idcentros = @id ";

                // True only when neither table references the centre.
                return (FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia,
                    numEmpresa), consulta, lstParametros).Rows.Count == 0);
            }
        }

        /// <summary>
        /// Edita un centro predefinido del sistema.
        /// </summary>
        public void Update(string instancia, int numEmpresa, Modelo.Entidades.centrospredef centro)
        {
            string consulta = "UPDATE centrospredef "
                            + "SET sdescripcion = @sdescripcion, "
                            + "ctaCaja = @ctaCaja WHERE id = @id ";
            List<Parametro> lstParametros = new List<Parametro>();
            // The parameter order in the list does not have to follow the SQL, because each value
            // is bound by name.
            lstParametros.Add(new Parametro(DbType.Int32, "id", centro.id));
            lstParametros.Add(new Parametro(DbType.String, "sdescripcion", centro.sdescripcion));
            lstParametros.Add(new Parametro(DbType.String, "ctaCaja", centro.ctaCaja));

            int rowsAffected = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(
                instancia, numEmpresa), consulta, lstParametros);

            // Zero affected rows means no centre has centro.id, which is reported the same way as
            // in Find.
            if (rowsAffected == 0)
            {
                throw new InstanceNotFoundException(centro.id + " id");
            }
        }

        public bool tieneClientesAsociados(string instancia, int numEmpresa, int idcentro)
        {
            // UNION ALL keeps duplicates and does no distinct step, which is enough because only
            // whether any row exists matters. A single reference in clientes, CentrosClientes or
            // expedien makes the result true.
            var query = "SELECT idcentros "
                            + "FROM clientes "
                            + "WHERE idcentros = @id "
                            + "UNION ALL "
                            + "SELECT idCentro "
                            + "FROM CentrosClientes "
                            + "WHERE idCentro = @id "
                            + "UNION ALL "
                            + "SELECT idcentros "
                            + "FROM expedien "
                            + "WHERE idcentros = @id ";



            List<Parametro> lstParametros = new List<Parametro>();
            lstParametros.Add(new Parametro(DbType.Int32, "id", idcentro));
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia,
                numEmpresa), query, lstParametros);
            if (dt.Rows.Count > 0)
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Returns the ids of the centres linked to the worker in centrosvetrabajador, as an empty
        /// list when there are none.
        /// </summary>
        public List<int> GetCentroVeTrabajador(string instancia, int numEmpresa, int iCodTrabajador)
        {
            List<int> lst = new List<int>();
            string consulta = "select idcentros from centrosvetrabajador where codtrabajador=@codtrabajador";
            List<Parametro> lstParametros = new List<Parametro>();
            lstParametros.Add(new Parametro(DbType.String, "codtrabajador", iCodTrabajador));
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                consulta, lstParametros);
            foreach (DataRow r in dt.Rows)
                lst.Add((int)r["idcentros"]);
            return lst;
        }

        /// <summary>
        /// Adds the worker–centre link only if it is not already present, so repeating the call
        /// with the same pair inserts nothing more.
        /// </summary>
        public void SetCentroVeTrabajador(string instancia, int numEmpresa, int iCodTrabajador, int idCentro)
        {
            string consulta = "select codtrabajador from centrosvetrabajador where codtrabajador=@codtrabajador and idcentros=@idcentros";
            List<Parametro> lstParametros = new List<Parametro>();
            lstParametros.Add(new Parametro(DbType.Int32, "codtrabajador", iCodTrabajador));
            lstParametros.Add(new Parametro(DbType.Int32, "idcentros", idCentro));
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                consulta, lstParametros);
            // The check and the insert are two separate calls, so the insert runs only when the
            // select found no row.
            if (dt.Rows.Count == 0)
            {
                // The parameter list from the select is reused because the insert uses the same
                // two names.
                consulta = "insert into centrosvetrabajador(codtrabajador,idcentros) values(@codtrabajador,@idcentros)";
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                    consulta, lstParametros);
            }
        }

        public void DesvincularCentroTrabajador(string instancia, int numEmpresa, int iCodTrabajador, int idCentro)
        {
            // Deleting a pair that does not exist affects no rows and raises nothing, unlike
            // Remove.
            string consulta = "delete from centrosvetrabajador where codtrabajador=@codtrabajador and idcentros=@idcentros";
            List<Parametro> lstParametros = new List<Parametro>();
            lstParametros.Add(new Parametro(DbType.Int32, "codtrabajador", iCodTrabajador));
            lstParametros.Add(new Parametro(DbType.Int32, "idcentros", idCentro));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                consulta, lstParametros);

        }

        /// <summary>
        /// Builds a WHERE/AND fragment for other queries. For example, prefijo "AND", campo
        /// "e.idcentros" and ids [1, 2] give " AND e.idcentros IN (1,2) ". A null or empty filter
        /// gives "", so callers can append the result without checking it first.
        /// </summary>
        internal string getWhereCentros(string prefijo, string campo, List<int> filtroCentros)
        {
            if (filtroCentros != null && filtroCentros.Count > 0)
                return String.Format(" {0} {1} IN ({2}) ", prefijo, campo, string.Join(",", filtroCentros.ToStringArray()));
            else return "";

        }

        /// <summary>
        /// Devuelve un datatable con los id de los centros que estan relacionado con el cliente 
        /// </summary>
        /// <param name="icodcli"> icodcli del cliente</param>
        public DataTable ObtenerIdsCentrosCliente(string instancia, int numEmpresa, int icodcli)
        {
            // The centre id is returned as "id", the same column names as obtenerCentros, so both
            // tables can be handled by the same consuming code. The inner join leaves out links
            // whose centre no longer exists in centrospredef.
            string consulta = "SELECT CC.idcentro as id, CP.sdescripcion, ctaCaja "
                            + "FROM CentrosClientes as CC " +
                            " inner join centrospredef as CP on CP.id = CC.idCentro " +
                            " WHERE CC.icodcli = @icodcli ";

            List<Parametro> lstParametros = new List<Parametro>();
            lstParametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                consulta, lstParametros);

        }

        public void AñadirCentroCliente(string instancia, int numEmpresa, int icodcli, int idCentro)
        {
            // No existence check is made first, so a duplicate link depends on the database
            // constraints.
            string consulta = "INSERT INTO CentrosClientes (icodcli, idCentro)"
                        + " VALUES (@icodcli, @idCentro)";

            List<Parametro> lstParametros = new List<Parametro>();

            lstParametros.Add(new Parametro(DbType.String, "icodcli", icodcli));
            lstParametros.Add(new Parametro(DbType.String, "idCentro", idCentro));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                consulta, lstParametros);

        }

        public void BorrarCentrosCliente(string instancia, int numEmpresa, int icodcli)
        {
            // Removes every centre link of the client at once; together with AñadirCentroCliente
            // this allows a client's links to be cleared and then rebuilt.
            string consulta = "DELETE CentrosClientes WHERE icodcli = @icodcli ";

            List<Parametro> lstParametros = new List<Parametro>();
            lstParametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                consulta, lstParametros);
        }

        public bool EsClienteAsociadoACentro(string instancia, int numEmpresa, int icodcli, int idcentro)
        {
            // Only the row count is used; any matching link gives true.
            string consulta = "SELECT * from CentrosClientes as CC "
                            + " WHERE CC.icodcli = @icodcli and CC.idCentro = @idcentro ";

            List<Parametro> lstParametros = new List<Parametro>();

            lstParametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            lstParametros.Add(new Parametro(DbType.Int32, "idcentro", idcentro));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                consulta, lstParametros);

            return dt.Rows.Count > 0;

        }

        public Entidades.centrospredef BuscarCentroDeContagasto(string instancia, int numEmpresa, int idGasto)
        {
            // Finds the centre through the idcentros column of the expense row in contagastos; an
            // expense with no centre, or an unknown expense id, gives no row.
            string sql = "select centrospredef.* from centrospredef join contagastos on contagastos.idcentros = centrospredef.id where contagastos.id = @idGasto";
            List<Parametro> parametros = new List<Parametro>()
            { new Parametro(DbType.Int32, "idGasto", idGasto) };
            string cadenaCon = ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);            
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(cadenaCon, sql, parametros);
            // Returns null when there is no match, unlike Find, which throws. The entity is built
            // from the first row by centrospredef.FromDataRow.
            return dt.Rows.Count > 0 ? Entidades.centrospredef.FromDataRow(dt.Rows[0]) : null;
        }

    }
}
