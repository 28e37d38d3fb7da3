/*
 * Reads and writes profile field definitions in etiquetasPerfil, and reads per-customer profile
 * values from cliValoresPerfil and clilistavalores. Each call opens the company database chosen by
 * instancia and numeroEmpresa and gets rows back as DataTables from FactoriaConexionSqlServer.
 * cargarCampoPerfilDesdeDataRow turns a definition row into a campoPerfil;
 * obtenerListaCamposPerfil and the table-based save in ValoresPerfilDao both use it. No state is
 * kept between calls.
 */
using System.Collections.Generic;

namespace Modelo.DAOs.PerfilDao
{
    public class PerfilDaoSqlServer
    {
        /// <summary>
        /// The row must carry every column read here. id and columna are taken with .Value, so a
        /// row where getNullableInt yields no value throws InvalidOperationException. A missing
        /// visualizar or usarEnCalculo becomes 0, and the three text columns may stay null.
        /// </summary>
        public Modelo.Entidades.campoPerfil cargarCampoPerfilDesdeDataRow(System.Data.DataRow fila)
        {
            Modelo.Entidades.campoPerfil elemento = new Modelo.Entidades.campoPerfil();
            elemento.id = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(fila["id"]).Value;
            elemento.columna = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(fila["columna"]).Value;
            elemento.tipoCampo = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["tipoCampo"]);
            elemento.nombre = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["nombre"]);
            elemento.etiqueta = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["etiqueta"]);
            elemento.visualizar = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableShort(fila["visualizar"]) ?? 0;
            elemento.usarEnCalculo = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableShort(fila["usarEnCalculo"]) ?? 0;
            return elemento;
        }

        /// <summary>
        /// Keeps the table's order, columna then id. With soloVisibles false every row is kept;
        /// with it true only fields whose visualizar is exactly 1, so a visualizar of 0 or 2 is
        /// left out. An empty table gives an empty list, not null.
        /// </summary>
        public List<Modelo.Entidades.campoPerfil> obtenerListaCamposPerfil(string instancia, int numeroEmpresa, bool soloVisibles)
        {
            List<Modelo.Entidades.campoPerfil> lista = new List<Modelo.Entidades.campoPerfil>();

            System.Data.DataTable campos = this.obtenerListaCamposPerfilDatatable(instancia, numeroEmpresa);
            if (campos.Rows.Count> 0)
            {
                foreach (System.Data.DataRow fila in campos.Rows)
                {
                    Modelo.Entidades.campoPerfil elemento = this.cargarCampoPerfilDesdeDataRow(fila);
                    if (!soloVisibles || (soloVisibles && elemento.visualizar == 1)) lista.Add(elemento);
                }
            }
            return lista;
        }

        /// <summary>
        /// Returns every column of every definition row, sorted by columna and then by id so that
        /// fields sharing a column keep a stable order. The columns must match what
        /// cargarCampoPerfilDesdeDataRow reads.
        /// </summary>
        public System.Data.DataTable obtenerListaCamposPerfilDatatable(string instancia, int numeroEmpresa)
        {
            List<Modelo.Entidades.campoPerfil> lista = new List<Modelo.Entidades.campoPerfil>();

            string sql = @" SELECT * FROM etiquetasPerfil order by columna, id ";
            return Modelo.DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numeroEmpresa), sql);
        }

        /// <summary>
        /// Maps field id to value for one customer. Dictionary.Add throws ArgumentException if the
        /// customer has two rows with the same idcampo. A NULL valor becomes an empty string
        /// through Convert.ToString, and a customer with no rows gives an empty map.
        /// </summary>
        internal Dictionary<int, string> obtenerValoresBasicosPerfil(string instancia, int numeroEmpresa, int icodcli)
        {
            Dictionary<int, string> perfil = new Dictionary<int, string>();

            string sql = "SELECT icodcli, idcampo, valor FROM cliValoresPerfil WHERE icodcli = @icodcli ";

            List<Modelo.DAOs.Factorias.Parametro> Parametro = new List<Modelo.DAOs.Factorias.Parametro>();
            Parametro.Add(new Modelo.DAOs.Factorias.Parametro(System.Data.DbType.Int32, "icodcli", icodcli));

            System.Data.DataTable campos = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numeroEmpresa), sql, Parametro);
            if (campos.Rows.Count > 0)
            {
                foreach (System.Data.DataRow fila in campos.Rows)
                {
                    int idcampo = System.Convert.ToInt32(fila["idcampo"]);
                    var valorCampo = System.Convert.ToString(fila["valor"]);
                    perfil.Add(idcampo, valorCampo);
                }
            }
            return perfil;
        }

        /// <summary>
        /// Joins every stored value for one customer and field, separated by "; ". Example: rows A
        /// and B give "A; B", because on the first pass resultado is null and no separator is
        /// added. With no rows the result stays null rather than empty. There is no ORDER BY, so
        /// the parts come in whatever order the server returns.
        /// </summary>
        internal string obtenerValorComboMultiplePerfil(string instancia, int numeroEmpresa, int icodcli, string campo)
        {
            string resultado = null;

            string sql = "SELECT icodcli, campo, valor FROM clilistavalores WHERE icodcli = @icodcli AND campo = @campo";

            List<Modelo.DAOs.Factorias.Parametro> Parametro = new List<Modelo.DAOs.Factorias.Parametro>();
            Parametro.Add(new Modelo.DAOs.Factorias.Parametro(System.Data.DbType.Int32, "icodcli", icodcli));
            Parametro.Add(new Modelo.DAOs.Factorias.Parametro(System.Data.DbType.String, "campo", campo));

            System.Data.DataTable datos = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numeroEmpresa), sql, Parametro);
            if (datos.Rows.Count > 0)
            {
                foreach (System.Data.DataRow fila in datos.Rows)
                {
                    var valorCampo = System.Convert.ToString(fila["valor"]);
                    if (resultado != null) resultado += "; ";
                    resultado += valorCampo;
                }
            }
            return resultado;
        }

        /// <summary>
        /// Saves the definition of one profile field, found by its id.
        /// </summary>
        public void actualizarCampoPerfil(string instancia, int numeroEmpresa, Modelo.Entidades.campoPerfil campoPerfil)
        {
            // Every editable column is set from the object, so a partly filled campoPerfil
            // replaces the stored values with whatever it holds.
            string sql = @" UPDATE etiquetasPerfil SET columna = @columna, tipoCampo = @tipoCampo, nombre = @nombre, etiqueta = @etiqueta,
                            visualizar = @visualizar, usarEnCalculo = @usarEnCalculo WHERE id = @id ";

            List<Modelo.DAOs.Factorias.Parametro> parametros = new List<Modelo.DAOs.Factorias.Parametro>();
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(System.Data.DbType.Int32, "id", campoPerfil.id));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(System.Data.DbType.Int32, "columna", campoPerfil.columna));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(System.Data.DbType.String, "tipoCampo", campoPerfil.tipoCampo));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(System.Data.DbType.String, "nombre", campoPerfil.nombre));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(System.Data.DbType.String, "etiqueta", campoPerfil.etiqueta));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(System.Data.DbType.Int16, "visualizar", campoPerfil.visualizar));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(System.Data.DbType.Int16, "usarEnCalculo", campoPerfil.usarEnCalculo));

            Modelo.DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numeroEmpresa), sql, parametros);
        }
    }
}
