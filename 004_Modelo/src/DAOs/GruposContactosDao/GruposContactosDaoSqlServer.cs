/*
 * Reads and writes contact groups and their member rows in the common-table database chosen by
 * instancia, using hand-written parameterized SQL run through FactoriaConexionSqlServer. A group
 * is either public (publico = 1, listed for every operator) or owned by one operator code.
 * ObtenerListaCorreos appends the two suffix constants to group names for display, and
 * ObtenerIdGrupoAPartirDeNombre strips them to find the group again, so the two methods must stay
 * in step. Member rows carry a numEmpresa, and email lookups join per-company databases whose
 * names are built from instancia and numEmpresa. Both insert methods return the new identity
 * through an output parameter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Modelo.Configuracion;
using Modelo.DAOs.Attributes;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;

namespace Modelo.DAOs.GruposContactosDao
{
    public class GruposContactosDaoSqlServer
    {
        /// <summary>
        /// These suffixes are both written into display names and parsed back out of them, so
        /// changing either breaks lookups of names produced with the old text.
        /// </summary>
        public const string IdentificadorGrupoPublico = " (General)";
        public const string IdentificadorGrupoPrivado = " (Personal)";

        public int CrearGruposcontactos(string instancia, GruposContactos gruposContactos)
        {
            string INSERT_SQL = @" INSERT INTO [GruposContactos] " +
           " (" +
              @"     icodope," +
              @"     nombreGrupo," +
              @"     publico " +
           " )" +
           " VALUES" +
           " (" +
              @"     @icodope," +
              @"     @nombreGrupo," +
              @"     @publico " +
           " ) " +
           " SET @idRetorno = SCOPE_IDENTITY() ";
            // The output parameter is passed to ejecutarConsultaEscritura separately from the
            // entity's parameter list, and its Value is overwritten by the batch.
            SqlParameter spRetorno = new SqlParameter();
            spRetorno.DbType = DbType.Int32;
            spRetorno.ParameterName = "@idRetorno";
            spRetorno.Value = 0;
            spRetorno.Direction = ParameterDirection.Output;

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), INSERT_SQL,
                                            gruposContactos.CrearParametrosGruposcontactos(), spRetorno);
            return Convert.ToInt32(spRetorno.Value);
        }

        public void ActualizarGruposcontactos(string instancia, GruposContactos gruposContactos)
        {
            string CAMBIAR_SQL = @" UPDATE [GruposContactos] SET " +
          @"     icodope = @icodope," +
          @"     nombreGrupo = @nombreGrupo," +
          @"     publico = @publico " +
          @" WHERE " +
          @"     id = @id ";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura( ObtenerConfiguracion.getConexionTablaComun(instancia), CAMBIAR_SQL, gruposContactos.CrearParametrosGruposcontactos());
        }

        public void EliminarGruposcontactos(string instancia, int id)
        {
            string DELETE_SQL = @" DELETE [GruposContactos] " +
          @" WHERE " +
          @"     id = @id ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(System.Data.DbType.Int32, "id", id));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), DELETE_SQL, parametros);
        }

        /// <summary>
        /// Maps the first returned row with FromDataRow, and returns null when no group has that
        /// id.
        /// </summary>
        public GruposContactos BuscarGruposcontactos(string instancia, int id)
        {
            string SELECT_SQL = @" SELECT * FROM [GruposContactos] " +
          @" WHERE " +
          @"     id = @id ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(System.Data.DbType.Int32, "id", id));

            DataTable lista = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), SELECT_SQL, parametros);
            if (lista.Rows.Count > 0)
            {
                DataRow fila = lista.Rows[0];

                return GruposContactos.FromDataRow(fila);
            }
            else
                return null;
        }

        /// <summary>
        /// Returns the operator's own groups plus every public group as raw rows, so a public group
        /// owned by the same operator appears once.
        /// </summary>
        public DataTable ObtenerGruposContactos(string instancia, int codope)
        {
            string SELECT_SQL = @" SELECT * FROM [GruposContactos] " +
          @" WHERE " +
          @"     icodope = @codope or publico = 1 ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(System.Data.DbType.Int32, "codope", codope));

            DataTable lista = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), SELECT_SQL, parametros);
            return lista;
        }

        /// <summary>
        /// Converts a display name back to an id. For example, "Ventas (General)" counts as public:
        /// the search uses nombreGrupo LIKE 'Ventas' and publico = 1 with no operator filter.
        /// "Ventas (Personal)" searches 'Ventas' with publico = 0 and icodOpe = codOpe. A name with
        /// neither suffix is treated as private and searched unchanged.
        /// </summary>
        public int ObtenerIdGrupoAPartirDeNombre(string instancia, int codOpe, string nombreGrupo)
        {
            bool esGrupoPublico = nombreGrupo.Contains(IdentificadorGrupoPublico);
            string SELECT_SQL = "select id from GruposContactos " +
                            "where nombreGrupo like @nombreGrupo " +
                                "and publico = @publico";
            if (!esGrupoPublico)
                SELECT_SQL += " and icodOpe = @codOpe ";

            var parametros = new List<Parametro>();
            // Both suffixes are removed wherever they occur, and the stripped text is the LIKE
            // pattern, so it matches exactly unless the name contains % or _.
            parametros.Add(new Parametro(System.Data.DbType.String, "nombreGrupo", nombreGrupo.Replace(IdentificadorGrupoPublico, "").Replace(IdentificadorGrupoPrivado, "")));
            parametros.Add(new Parametro(System.Data.DbType.Boolean, "publico", esGrupoPublico));
            if (!esGrupoPublico)
                parametros.Add(new Parametro(System.Data.DbType.Int32, "codOpe", codOpe));

            DataTable dtGrupo = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), SELECT_SQL, parametros);
            int id = 0;
            // If several rows match, the last row's id wins. No match, or a null id, returns 0.
            foreach (DataRow row in dtGrupo.Rows)
                id = FactoriaConexionSqlServer.getNullableInt(row["id"]) ?? default;

            return id;
        }

        /// <summary>
        /// Returns true when any group with that name and visibility exists. For a private group
        /// only the given operator's groups are compared, so two operators may each own a private
        /// group with the same name, but public names clash across everyone.
        /// </summary>
        public bool ExisteGrupoConMismoNombre(string instancia, string nombreGrupo, int codOpe, bool publico)
        {
            string SELECT_SQL = @" SELECT * FROM [GruposContactos] " +
          @" WHERE " +
          @"     nombregrupo like @nombreGrupo " +
          @"     and publico = @publico ";
            var parametros = new List<Parametro>();
            parametros.Add(new Parametro(System.Data.DbType.String, "nombreGrupo", nombreGrupo));
            parametros.Add(new Parametro(System.Data.DbType.Boolean, "publico", publico));

            if (!publico)
            {
                SELECT_SQL += " and icodOpe = @codope ";

                parametros.Add(new Parametro(System.Data.DbType.Int32, "codope", codOpe));
            }

            DataTable dtGrupo = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), SELECT_SQL, parametros);
            return dtGrupo.Rows.Count > 0;

        }
        #region CONTACTOS_DE_LOS_GRUPOS

        /// <summary>
        /// Inserts one member row of a group. It uses the same SCOPE_IDENTITY output-parameter
        /// pattern as CrearGruposcontactos and returns the new row id.
        /// </summary>
        public int CrearGruposcontactosmails(string instancia, GruposContactosMails gruposContactosMails)
        {
            string INSERT_SQL = @" INSERT INTO [GruposContactosMails] " +
           " (" +
              @"     idGrupo," +
              @"     numEmpresa," +
              @"     idDiremail," +
              @"     icodcli," +
              @"     lineaCli," +
              @"     nombreContacto " +
           " )" +
           " VALUES" +
           " (" +
              @"     @idGrupo," +
              @"     @numEmpresa," +
              @"     @idDiremail," +
              @"     @icodcli," +
              @"     @lineaCli," +
              @"     @nombreContacto " +
           " ) " +
           " SET @idRetorno = SCOPE_IDENTITY() ";
            SqlParameter spRetorno = new SqlParameter();
            spRetorno.DbType = DbType.Int32;
            spRetorno.ParameterName = "@idRetorno";
            spRetorno.Value = 0;
            spRetorno.Direction = ParameterDirection.Output;

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), INSERT_SQL,
                                            gruposContactosMails.CrearParametros(), spRetorno);
            return Convert.ToInt32(spRetorno.Value);
        }

        public void ActualizarGruposcontactosmails(string instancia, GruposContactosMails gruposContactosMails)
        {
            string CAMBIAR_SQL = @" UPDATE [GruposContactosMails] SET " +
          @"     idGrupo = @idGrupo," +
          @"     numEmpresa = @numEmpresa," +
          @"     idDiremail = @idDiremail," +
          @"     icodcli = @icodcli," +
          @"     lineaCli = @lineaCli," +
          @"     nombreContacto = @nombreContacto" +
          @" WHERE " +
          @"     id = @id ";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), CAMBIAR_SQL, gruposContactosMails.CrearParametros());
        }

        public void EliminarGruposcontactosmails(string instancia, int id)
        {
            string DELETE_SQL = @" DELETE [GruposContactosMails] " +
          @" WHERE " +
          @"     id = @id ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(System.Data.DbType.Int32, "id", id));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), DELETE_SQL, parametros);
        }

        /// <summary>
        /// Returns the member row mapped by FromDataRow, or null when the id is not found.
        /// </summary>
        public GruposContactosMails BuscarGruposcontactosmails(string instancia, int id)
        {
            string SELECT_SQL = @" SELECT * FROM [GruposContactosMails] " +
          @" WHERE " +
          @"     id = @id ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(System.Data.DbType.Int32, "id", id));

            DataTable lista = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), SELECT_SQL, parametros);
            if (lista.Rows.Count > 0)
            {
                DataRow fila = lista.Rows[0];

                return GruposContactosMails.FromDataRow(fila);
            }
            else
                return null;
        }
        /// <summary>
        /// Builds one table by running one query for each company that has members in the group and
        /// merging the results. Each query left-joins that company's diremail and diremailcli
        /// tables. ISNULL turns a missing side into '' before concatenating, so a row with no match
        /// on either side gets an empty email.
        /// </summary>
        public DataTable ObtenerMailsGrupoContacto(string instancia, int idGrupo)
        {
            List<int> listaNumEmpresas = ObtenerEmpresasDeGrupoContacto(instancia, idGrupo);

            // Starts with no columns. Merge adds the schema from the first merged result, so a
            // group with no members yields a table with neither columns nor rows.
            DataTable lista = new DataTable();
            foreach (var numEmpresa in listaNumEmpresas)
            {
                // Doubling each ] escapes it inside the bracket-quoted database name. For
                // instancia "X" and company 3 this gives [Xadvabousu3].dbo.; a null instancia
                // leaves only the fixed part of the name.
                string BASE_DATOS = $"[{instancia?.Replace("]", "]]")}advabousu{numEmpresa}].dbo.";    // la instancia y la empresa pueden ser dinámicas en función de la conexión
                string SELECT_SQL = $@" select GMC.*, ISNULL(dr.email,'')+ISNULL(drc.email,'') as email from GruposContactosMails GMC 
				left join {BASE_DATOS}diremail dr on GMC.idDiremail = dr.id
				left join {BASE_DATOS}diremailcli drc on GMC.icodcli = drc.icodcli and GMC.lineaCli = drc.linea
				where GMC.idGrupo = @idGrupo and GMC.numEmpresa = @numEmpresa";

                var parametros = new List<Parametro>();
                parametros.Add(new Parametro(System.Data.DbType.Int32, "idGrupo", idGrupo));
                parametros.Add(new Parametro(System.Data.DbType.Int32, "numEmpresa", numEmpresa));

                lista.Merge(FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), SELECT_SQL, parametros));
            }

            return lista;
        }

        #endregion

        /// <summary>
        /// Lists the groups visible to an operator in one of two shapes. The favorites shape
        /// returns id, the suffixed display name as correo, and a constant esGrupoContacto of 1.
        /// The other shape returns id, the raw name, the suffixed name as email, and the
        /// GRUPO_CONTACTOS origin code. For example, public group "Ventas" shows as "Ventas
        /// (General)". The suffix constants are interpolated verbatim into SQL string literals.
        /// </summary>
        public DataTable ObtenerListaCorreos(string instancia, int numEmpresa, int codOpe, bool esParaFavoritos)
        {
            string SELECT_SQL_FAVORITOS = $"select id as id,\r\n" +
                    $"case publico \r\n" +
                    $"when 1 then nombreGrupo+'{IdentificadorGrupoPublico}' \r\n" +
                    $"else  nombreGrupo+'{IdentificadorGrupoPrivado}' \r\n" +
                    $"end as correo,\r\n" +
                    $"1 as esGrupoContacto\r\n" +
                    $"FROM GruposContactos Gru\r\n" +
                    $"WHERE publico = 1 or icodope = @icodope";

            string SELECT_SQL_CORREOS_EMAIL = $"select id as id, nombreGrupo as nombre,\r\n" +
                    $"case publico \r\n" +
                    $"when 1 then nombreGrupo+'{IdentificadorGrupoPublico}' \r\n" +
                    $"else nombreGrupo+'{IdentificadorGrupoPrivado}' \r\n" +
                    $"end as email,\r\n" +
                    $"{(int)EnumTipoOrigenEmail.GRUPO_CONTACTOS} as tipoOrigen\r\n" +
                    $"FROM GruposContactos Gru\r\n" +
                    $"WHERE publico = 1 or icodope = @icodope";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(System.Data.DbType.Int32, "icodope", codOpe));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "numEmpresa", numEmpresa));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), esParaFavoritos ? SELECT_SQL_FAVORITOS : SELECT_SQL_CORREOS_EMAIL, parametros);
        }

        /// <summary>
        /// Returns each distinct company number that has member rows in the group, with a null
        /// numEmpresa read as 0. ObtenerMailsGrupoContacto queries once for each entry.
        /// </summary>
        public List<int> ObtenerEmpresasDeGrupoContacto(string instancia, int idGrupo)
        {
            List<int> listaIdsEmpresa = new List<int>();
            string SELECT_SQL = $"select distinct numEmpresa\r\n" +
                            $"from GruposContactosMails\r\n" +
                            $"WHERE idGrupo = @idGrupo";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(System.Data.DbType.Int32, "idGrupo", idGrupo));

            DataTable lista = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), SELECT_SQL, parametros);
            foreach (var fila in lista.Rows)
                listaIdsEmpresa.Add(FactoriaConexionSqlServer.getNullableInt(((DataRow)fila)["numEmpresa"]) ?? default);

            return listaIdsEmpresa;
        }

        /// <summary>
        /// Returns the recipients of one group for a single company. The members table is named
        /// through a fully qualified [instancia + advAboCom] database, and ISNULL picks the
        /// diremail address first and falls back to diremailcli. For instancia "X" and company 3,
        /// the joins read [Xadvabousu3].dbo.diremail and diremailcli.
        /// </summary>
        public List<DireccionCorreo> ObtenerDestinatariosDeGrupo(string instancia, int idGrupo, int numEmpresa)
        {
            string instanciaSegura = instancia?.Replace("]", "]]");
            string BASE_DATOS = $"[{instanciaSegura}advabousu{numEmpresa}].dbo";    // la instancia y la empresa pueden ser dinámicas en función de la conexión
            string SELECT_SQL = $@"SELECT GM.nombreContacto, ISNULL(DM.email,DMC.email) AS mail
						FROM [{instanciaSegura}advAboCom].dbo.GruposContactosMails GM 
							LEFT JOIN {BASE_DATOS}.diremail DM ON GM.idDiremail=DM.id
							LEFT JOIN {BASE_DATOS}.diremailcli DMC ON DMC.icodcli = GM.icodcli and DMC.linea = GM.lineaCli
						WHERE GM.idGrupo=@idGrupo AND GM.numEmpresa=@numEmpresa";

            var parametros = new List<Parametro>();
            parametros.Add(new Parametro(System.Data.DbType.Int32, "idGrupo", idGrupo));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "numEmpresa", numEmpresa));

            DataTable destinatarios = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), SELECT_SQL, parametros);
            // Each row is mapped through DireccionCorreo.FromDataRow, which reads the
            // nombreContacto and mail aliases selected above.
            return destinatarios.Rows.Cast<DataRow>().Select(fila => DireccionCorreo.FromDataRow(fila)).ToList();
        }
    }

    /// <summary>
    /// Holds a recipient's display name and address as read from a joined member row.
    /// </summary>
    public class DireccionCorreo
    {
        public string NombreContacto { get; set; }
        public string Email { get; set; }

        /// <summary>
        /// Reads the columns by the exact aliases nombreContacto and mail, so renaming them in
        /// ObtenerDestinatariosDeGrupo's SELECT breaks this mapping.
        /// </summary>
        public static DireccionCorreo FromDataRow(DataRow fila)
        {
            DireccionCorreo direccion = new DireccionCorreo
            {
                NombreContacto = FactoriaConexionSqlServer.getNullableString(fila["nombreContacto"]),
                Email = FactoriaConexionSqlServer.getNullableString(fila["mail"])
            };

            return direccion;
        }

        /// <summary>
        /// Formats the pair as "name &lt;address&gt;". String.Format renders null as empty, so a
        /// contact named "Ventas" with a null Email becomes "Ventas &lt;&gt;".
        /// </summary>
        public override string ToString()
        {
            return String.Format("{0} <{1}>", NombreContacto, Email);
        }
    }
}
