/*
 * Adds to ClientesDaoEntityFramework the writes and reads for two relation tables: the facturar
 * flag of a clipacientes row, and the rows of alumrelalum that link a principal student code to a
 * related one. The alumrelalum create, delete and find methods pass the table and column names to
 * the class's generic relation helpers, while the update builds its own SQL. All calls work on the
 * company database chosen by instancia and numEmpresa.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;

namespace Modelo.DAOs.ClientesDao
{
    public partial class ClientesDaoEntityFramework
    {
        /// <summary>
        /// Only facturar changes, on the row matching both icodcli and icodpaciente. A pair with no
        /// row changes nothing.
        /// </summary>
        public void ActualizarFacturadorPaciente(string instancia, int numEmpresa, clipacientes clipaciente)
        {
            string sql = " UPDATE [clipacientes] SET facturar = @facturar WHERE icodcli = @icodcli AND icodpaciente = @icodpaciente ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int16, "facturar", clipaciente.facturar));
            parametros.Add(new Parametro(DbType.Int32, "icodcli", clipaciente.icodcli));
            parametros.Add(new Parametro(DbType.Int32, "icodpaciente", clipaciente.icodpaciente));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        public int crearAlumrelalum(string instancia, int numEmpresa, AlumRelAlum alumRelalum)
        {
            // Null codes are sent as 0. The id the helper returns is stored on the object and also
            // returned, so the object can be updated or deleted afterwards.
            alumRelalum.id = crearRelacionConId(instancia, numEmpresa, "alumrelalum", "icodalumprincipal", alumRelalum.icodalumprincipal ?? 0, "icodalumrelacionado", alumRelalum.icodalumrelacionado ?? 0);

            return alumRelalum.id;
        }

        public void actualizarAlumrelalum(string instancia, int numEmpresa, AlumRelAlum alumRelalum)
        {
            // The parameters come from alumRelalum.CrearParametros(), so that list must supply
            // @icodalumprincipal, @icodalumrelacionado and @id, the names this SQL uses.
            string sql = " UPDATE [alumrelalum] SET icodalumprincipal = @icodalumprincipal, icodalumrelacionado = @icodalumrelacionado WHERE id = @id ";

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, alumRelalum.CrearParametros());
        }

        public void eliminarAlumrelalum(string instancia, int numEmpresa, int id)
        {
            borrarRelacionPorId(instancia, numEmpresa, "alumrelalum", id);
        }

        public AlumRelAlum buscarAlumrelalum(string instancia, int numEmpresa, int id)
        {
            DataTable dt = obtenerRelacionPorId(instancia, numEmpresa, "alumrelalum", id);

            // Returns null when no row has that id.
            return dt.Rows.Count > 0 ? AlumRelAlum.FromDataRow(dt.Rows[0]) : null;
        }
    }
}
