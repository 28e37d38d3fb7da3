/*
 * Reads and writes the training-related tables of a company database through
 * FactoriaConexionSqlServer, with one SQL statement per method. Most methods build a parameterised
 * query, gather its values in a List<Parametro>, and run it against the connection string that
 * ObtenerConfiguracion.getConexionEmpresa gives for the instance and company number.
 * obtenerCentroInicioCurso is the exception and uses getConexionTablaComun instead. Reads return
 * the DataTable unchanged, or one column of the first row as a string, with "" when nothing
 * matches. Tutoring-type and bonus rows share a four-part key of inumexp, iyear, linea and
 * icodcli, and their delete methods remove every row under that key.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;

namespace Modelo.DAOs.FormacionBonificadaDao
{
    /// <summary>
    /// Declares no fields, so no state carries over between calls and each method works only from
    /// its own arguments.
    /// </summary>
    public class FormacionBonificadaDaoSqlServer
    {
        /// <summary>
        /// Returns every row and column of areaprofesional with no filter, which is why null is
        /// passed where a parameter list would go.
        /// </summary>
        public DataTable obtenerAreaProfesional(string instancia, int numEmpresa)
        {
                string consulta = "select * from areaprofesional ";
                DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, null, null);
                return tabla;
        }

        /// <summary>
        /// Looks up an area's code by exact name. If several rows share the name, only the first
        /// returned row is read. A missing name yields "" rather than null, so callers test for an
        /// empty string to detect absence.
        /// </summary>
        public string obtenerCodigoAreaProfesional(string instancia, int numEmpresa,string areaprofesional)
        {
            string consulta = "select codigo from areaprofesional where areaprofesional=@areaprofesional";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "areaprofesional", areaprofesional));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, null);
            if (tabla.Rows.Count > 0)
                return tabla.Rows[0]["codigo"].ToString();
            else
                return "";
        }

        /// <summary>
        /// Returns the whole grupoacciones table with no filter or parameters.
        /// </summary>
        public DataTable obtenerGrupoAcciones(string instancia, int numEmpresa)
        {
                string consulta = "select * from grupoacciones ";
                DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, null, null);
                return tabla;
        }

        /// <summary>
        /// Deletes the group with the given id. The affected-row count goes into numReg and is not
        /// passed back, so a call for an id that does not exist completes the same way as one that
        /// removed a row.
        /// </summary>
        public void borrarGrupoAcciones(string instancia, int numEmpresa, int idGrupo)
        {
                string consulta = "DELETE from grupoacciones where id = @id ";
                List<Parametro> parametros = new List<Parametro>();
                parametros.Add(new Parametro(DbType.Int32, "id", idGrupo));
                int numReg = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }


        /// <summary>
        /// Maps the first matching row to a grupoacciones entity through FromDataRow. Returns null
        /// when no row has the id, so callers must check the result before using it.
        /// </summary>
        public Entidades.grupoacciones buscarGrupoPorId(string instancia, int numEmpresa, int id)
        {
                string consulta = "select * from grupoacciones where id = @id ";
                List<Parametro> parametros = new List<Parametro>();
                parametros.Add(new Parametro(DbType.Int32, "id", id));
                DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, null);
                if (tabla.Rows.Count > 0)
                {
                    DataRow row = tabla.Rows[0];
                    Entidades.grupoacciones formato = Entidades.grupoacciones.FromDataRow(row);
                    return formato;
                }
                else
                    return null;
        }

        /// <summary>
        /// Overwrites codigo and grupo on the row whose id equals grupoAccion.id. The id is used
        /// only to find the row and is never changed.
        /// </summary>
        public void actualizarGrupoAccion(string instancia, int numEmpresa, Entidades.grupoacciones grupoAccion)
        {
                string consulta = "UPDATE grupoacciones SET codigo = @codigo, grupo = @grupo where id = @id ";
                List<Parametro> parametros = new List<Parametro>();
                parametros.Add(new Parametro(DbType.Int32, "id", grupoAccion.id));
                parametros.Add(new Parametro(DbType.String, "codigo", grupoAccion.codigo));
                parametros.Add(new Parametro(DbType.String, "grupo", grupoAccion.grupo));
                int numReg = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);           
        }

        public int crearGrupoAccion(string instancia, int numEmpresa, Entidades.grupoacciones grupoAccion)
        {
                // The INSERT and the SET run as one batch, so SCOPE_IDENTITY() returns the
                // identity generated by this insert rather than one from another scope. That value
                // is written into the output parameter @id.
                string consulta = "INSERT INTO grupoacciones (codigo, grupo) VALUES (@codigo, @grupo) SET @id = SCOPE_IDENTITY()";
                List<Parametro> parametros = new List<Parametro>();                               
                parametros.Add(new Parametro(DbType.String, "codigo", grupoAccion.codigo));
                parametros.Add(new Parametro(DbType.String, "grupo", grupoAccion.grupo));
                // The new id comes back through a separate SqlParameter, not through the Parametro
                // list. Its name carries the @ prefix to match the batch, and the Output direction
                // lets the provider write the generated id back into Value.
                SqlParameter parametroSalida = new SqlParameter();
                parametroSalida.DbType = System.Data.DbType.Int32;
                parametroSalida.ParameterName = "@id";
                parametroSalida.Value = 0;
                parametroSalida.Direction = ParameterDirection.Output;
                // Unlike the other writes, this call passes the output parameter as an extra
                // argument so the factory can attach it to the command.
                int numReg = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, parametroSalida);
                // Value is read only after the write has run. For example, if the inserted row
                // received identity 42, Value holds 42 and the method returns 42. The 0 set
                // earlier is only the value before execution.
                return Convert.ToInt32(parametroSalida.Value); 
        }

        /// <summary>
        /// Returns the code of the first group whose name matches exactly, or "" when none does, in
        /// the same way as obtenerCodigoAreaProfesional.
        /// </summary>
        public string obtenerCodGrupoAccion(string instancia, int numEmpresa, string grupo)
        {
            string consulta = "select codigo from grupoacciones where grupo = @grupo";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "grupo", grupo));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, null);
            if (tabla.Rows.Count > 0)
                return tabla.Rows[0]["codigo"].ToString();
            else
                return "";
        }

        /// <summary>
        /// Returns all tutoring-type rows for one line of a record, matched on all four key values.
        /// An empty table means none are stored for that key.
        /// </summary>
        public DataTable obtenerTipoTutoria(string instancia, int numEmpresa, int inumexp, int iyear, int linea, int icodcli)
        {
            string consulta = "select * from tipotutoriafbonificada where inumexp = @inumexp and iyear = @iyear and linea = @linea and icodcli = @icodcli";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, null);
            return tabla;
        }

        /// <summary>
        /// Removes every tutoring-type row under the four-value key, not just one. Calling it
        /// before a series of altaTipoTutoria inserts therefore replaces the whole set for that
        /// key.
        /// </summary>
        public void borrarTipoTutoria(string instancia, int numEmpresa, int inumexp, int iyear, int linea, int icodcli)
        {
            string consulta = "DELETE from tipotutoriafbonificada where inumexp = @inumexp and iyear = @iyear and linea = @linea and icodcli = @icodcli";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            int numReg = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);           
        }

        /// <summary>
        /// Inserts a single tutoring-type row. Nothing here checks for an existing row with the
        /// same values, so repeated calls add repeated rows unless the table itself refuses them.
        /// </summary>
        public void altaTipoTutoria(string instancia, int numEmpresa, int inumexp, int iyear, int linea, int icodcli, int tipotutoria,string descripcion)
        {
            string consulta = "INSERT INTO tipoTutoriaFBonificada (inumexp, iyear, linea, icodcli, tipotutoria, descripcion) " +
                              "VALUES (@inumexp, @iyear, @linea, @icodcli, @tipotutoria, @descripcion) ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.Int32, "tipotutoria", tipotutoria));
            parametros.Add(new Parametro(DbType.String, "descripcion", descripcion));
            int numReg = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);           
        }

        /// <summary>
        /// Returns the bonus rows stored under the four-value key. Each row holds one mes with its
        /// importe.
        /// </summary>
        public DataTable obtenerImportePeriodoBonificacion(string instancia, int numEmpresa, int inumexp, int iyear, int linea, int icodcli)
        {
                string consulta = "select * from bonificacion where inumexp = @inumexp and iyear = @iyear and linea = @linea and icodcli = @icodcli";
                List<Parametro> parametros = new List<Parametro>();
                parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
                parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
                parametros.Add(new Parametro(DbType.Int32, "linea", linea));
                parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));    
                DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, null);
                return tabla;           
        }

        /// <summary>
        /// Clears all bonus rows for the four-value key at once, so the month-by-month amounts for
        /// that key can be stored afresh.
        /// </summary>
        public void borrarBonificacionFBonificada(string instancia, int numEmpresa, int inumexp, int iyear, int linea, int icodcli)
        {
                string consulta = "DELETE from bonificacion where inumexp = @inumexp and iyear = @iyear and linea = @linea and icodcli = @icodcli";
                List<Parametro> parametros = new List<Parametro>();
                parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
                parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
                parametros.Add(new Parametro(DbType.Int32, "linea", linea));
                parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));                 
                int numReg = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);            
        }

        /// <summary>
        /// Adds one month's amount under the key. mes is sent as a string and importe as a Double
        /// parameter, so one call stores exactly one month.
        /// </summary>
        public void altaBonificacionFBonificada(string instancia, int numEmpresa, int inumexp, int iyear, int linea, int icodcli, string mes, double importe)
        {
                string consulta = "INSERT INTO bonificacion (inumexp, iyear, linea, icodcli, mes, importe) " +
                                  "VALUES (@inumexp, @iyear, @linea, @icodcli, @mes, @importe) ";
                List<Parametro> parametros = new List<Parametro>();
                parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
                parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
                parametros.Add(new Parametro(DbType.Int32, "linea", linea));
                parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
                parametros.Add(new Parametro(DbType.String, "mes", mes));
                parametros.Add(new Parametro(DbType.Double, "importe", importe));  
                int numReg = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);          
        }

        #region
        //INICIO
        public DataTable obtenerResponsableInicioCurso(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            // Joins the record's expconta rows to their contacts and returns at most one row with
            // the contact's name and first phone. Because of the left join, a codcontacto with no
            // matching contact still yields a row, with null name and phone.
            string consulta = "select top 1 contacto.nombre, contacto.telefono1 from expconta left join contacto on expconta.codcontacto=contacto.codcontacto where inumexp = @inumexp and iyear = @iyear ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, null);
            return tabla;
        }

        public DataTable obtenerCentroInicioCurso(string instancia, int icodprocu)
        {
            // Reads director data through the common-table connection, which takes only the
            // instance and null, so no company number is involved. The left join to paises leaves
            // p.nombre null when idpais has no match.
            string consulta = "select d.snombreprocu,d.nif,d.direccion,d.poblacion,d.codpostal,p.nombre,d.telefono from director d left join paises p on d.idpais=p.id where icodprocu = @icodprocu";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodprocu", icodprocu));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia,null), consulta, parametros, null);
            return tabla;
        }

        public DataTable obtenerLugarImparticionInicioCurso(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            // Keeps clients with tipobd = 3 whose tipofichero starts with 'centro de imparti'.
            // These tests sit in the WHERE on clientes columns, so exclipro rows with no matching
            // client drop out despite the left join.
            string consulta = "select C.snombrecli,c.sdomiciliocli,C.stelefonocli,C.snifcli,c.scodpostalcli,c.spoblacioncli,c.sNombrePais,C.tipofichero from exclipro E left join clientes C on E.icodcli=C.icodcli where E.inumexp = @inumexp and E.iyear = @iyear and C.tipobd=3 and c.tipofichero like 'centro de imparti%' ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, null);
            return tabla;
        }

        public DataTable obtenerTutorInicioCurso(string instancia, int numEmpresa, int inumexp, int iyear,string tipoimparticionbonif)
        {
            // Selects tutors (tipobd = 1) whose tipoimparticionbonif contains the requested text
            // or contains 'mixta'. A mixed-mode tutor is therefore returned for whichever mode is
            // requested.
            string consulta = "select e.*,C.snombrecli,c.snifcli,c.stelefonocli,c.email from exclipro E left join clientes C on E.icodcli=C.icodcli where E.inumexp = @inumexp and E.iyear = @iyear and c.tipobd=1 and ((tipoimparticionbonif like @tipoimparticionbonif) or (tipoimparticionbonif like '%mixta%')) ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            // Wraps the value in % signs for a contains match. For example, passing "presencial"
            // gives the pattern "%presencial%", which matches that word anywhere in the column.
            parametros.Add(new Parametro(DbType.String, "tipoimparticionbonif", "%" + tipoimparticionbonif + "%"));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, null);
            return tabla;
        }

        public DataTable obtenerEmpresasParticipantesInicioCurso(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            // Returns the participating companies, meaning clients with tipobd = 0 linked to the
            // record, together with every exclipro column.
            string consulta = "select e.*,C.snombrecli,c.snifcli from exclipro E left join clientes C on E.icodcli=C.icodcli where E.inumexp = @inumexp and E.iyear = @iyear and c.tipobd=0";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, null);
            return tabla;
        }

        public DataTable obtenerTutorSinTipoImparticion(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            // Selects tutors whose mode mentions none of the three known words, plus those with an
            // empty or null mode. The explicit null test is needed because NOT LIKE against NULL
            // is not true, so null modes would otherwise be left out.
            string consulta = "select C.snombrecli from exclipro E left join clientes C on E.icodcli=C.icodcli where E.inumexp = @inumexp and E.iyear = @iyear and c.tipobd=1 and (((tipoimparticionbonif not like '%teleformación%') and (tipoimparticionbonif not like '%mixta%')  and (tipoimparticionbonif not like '%presencial%')) or (tipoimparticionbonif='') or (tipoimparticionbonif is null)) ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, null);
            return tabla;
        }
        //FIN

        //INICIO
        public DataTable obtenerParticipantesFinCurso(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            // Reads participants from expalumnos rather than exclipro and keeps only clients with
            // tipobd = 5. It returns their personal and employment columns alongside every
            // expalumnos column.
            string consulta = "select e.*,c.icodcli,C.snombrecli,c.snifcli,c.fechanacimiento,c.niss,c.ctacotizacion,c.sexo,c.discapacidad, c.victimaterrorismo,c.victimaviolencia,c.nivelestudios,c.categoriaprofesional,c.grupocotizacion,c.email,c.stelefonocli from expalumnos E left join clientes C on E.icodcli=C.icodcli where E.inumexp = @inumexp and E.iyear = @iyear and c.tipobd=5";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, null);
            return tabla;
        }

        public String obtenerNifEmpresaFinCurso(string instancia, int numEmpresa, int icodalumnos)
        {
            // Follows clialumnos from a participant to the linked client and returns the first
            // snifcli found, or "" when the participant has no linked client.
            string consulta = "select snifcli from clientes c inner join clialumnos c2 on c.icodcli=c2.icodcli where icodalumnos = @icodalumnos ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodalumnos", icodalumnos));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, null);
            if (tabla.Rows.Count>0)
                return tabla.Rows[0]["snifcli"].ToString();
            else
                return "";
        }

        public DataTable obtenerClientesFinCurso(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            // Applies the same tipobd = 0 filter as obtenerEmpresasParticipantesInicioCurso, but
            // also selects c.icodcli explicitly next to the exclipro columns.
            string consulta = "select e.*,c.icodcli,C.snombrecli,c.snifcli from exclipro E left join clientes C on E.icodcli=C.icodcli where E.inumexp = @inumexp and E.iyear = @iyear and c.tipobd=0";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, null);
            return tabla;
        }
        //FIN
        #endregion

    }
}
