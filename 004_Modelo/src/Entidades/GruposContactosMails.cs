/*
 * Holds one GruposContactosMails entry, tied to its group by IdGrupo, and converts it between a
 * DataRow and a list of Parametro objects. Id and IdGrupo are required ints. NumEmpresa,
 * IdDiremail, ICodCli and LineaCli are nullable ints. NombreContacto is marked as an additional
 * field, but it is still read from the row and sent as a parameter like the rest. So every row
 * passed to FromDataRow must include a nombreContacto column.
 */
using System;
using System.Data;

namespace Modelo.Entidades
{
    public class GruposContactosMails
    {
        public int Id { get; set; }
        public int IdGrupo { get; set; }
        public Nullable<int> NumEmpresa { get; set; }
        public Nullable<int> IdDiremail { get; set; }
        public Nullable<int> ICodCli { get; set; }
        public Nullable<int> LineaCli { get; set; }
        public string NombreContacto { get; set; }              //Campo adicional

        /// <summary>
        /// Builds seven parameters in declaration order. The four nullable ints are sent as
        /// DbType.Int32 and become null references when unset. NombreContacto is included even
        /// though it is marked as an additional field.
        /// </summary>
        public System.Collections.Generic.List<Modelo.DAOs.Factorias.Parametro> CrearParametros()
        {
            System.Collections.Generic.List<Modelo.DAOs.Factorias.Parametro> LP = new System.Collections.Generic.List<Modelo.DAOs.Factorias.Parametro>()
            {
                new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "id", this.Id),
                new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "idGrupo", this.IdGrupo),
                new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "numEmpresa", this.NumEmpresa),
                new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "idDiremail", this.IdDiremail),
                new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "icodcli", this.ICodCli),
                new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "lineaCli", this.LineaCli),
                new Modelo.DAOs.Factorias.Parametro(DbType.String, "nombreContacto", this.NombreContacto)
            };

            return LP;
        }

        /// <summary>
        /// A DBNull Id or IdGrupo makes Convert.ToInt32 throw InvalidCastException. The other five
        /// columns go through getNullableInt or getNullableString. If the row lacks any of the
        /// seven names, including nombreContacto, the DataRow indexer throws ArgumentException.
        /// </summary>
        public static Modelo.Entidades.GruposContactosMails FromDataRow(DataRow Fila)
        {
            Modelo.Entidades.GruposContactosMails o = new Modelo.Entidades.GruposContactosMails()
            {
                Id = Convert.ToInt32(Fila["id"]),
                IdGrupo = Convert.ToInt32(Fila["idGrupo"]),
                NumEmpresa = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(Fila["numEmpresa"]),
                IdDiremail = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(Fila["idDiremail"]),
                ICodCli = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(Fila["icodcli"]),
                LineaCli = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(Fila["lineaCli"]),
                NombreContacto = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(Fila["nombreContacto"])
            };
            return o;
        }
    }
}
