/*
 * Holds one email address line of a client and builds it from a DataRow; the two key columns are
 * required and the rest may be absent.
 */
using System;

namespace Modelo.Entidades
{
    public class diremailcli
    {
        public int icodcli { get; set; }
        public int linea { get; set; }
        public string email { get; set; }
        public short? principal { get; set; }
        public string estado { get; set; }

        /// <summary>
        /// Convert.ToInt32 throws on DBNull, so icodcli and linea must hold values. The other three
        /// columns are read through FactoriaConexionSqlServer helpers instead.
        /// </summary>
        public static diremailcli GetDiremailcliFromDataRow(System.Data.DataRow fila)
        {
            diremailcli diremail = new diremailcli();
            diremail.icodcli = Convert.ToInt32(fila["icodcli"]);
            diremail.linea = Convert.ToInt32(fila["linea"]);
            diremail.email = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["email"]);
            diremail.principal = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableShort(fila["principal"]);
            diremail.estado = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["estado"]);
            return diremail;
        }
    }
}
