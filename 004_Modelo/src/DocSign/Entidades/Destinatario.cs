/*
 * Builds a signing recipient from one data row that carries both the document's columns and the
 * recipient's own columns. The resulting object holds the document data together with the
 * recipient's signing outcome. Destinatario derives from DocumentoSign and fills the inherited
 * document properties from the same row before the recipient fields.
 */
using System;
using System.Data;

namespace Modelo.DocSign.Entidades
{
    public class Destinatario : DocumentoSign
    {
        public int idDestinatario { get; set; }
        public int idDocumento { get; set; }
        public string hash { get; set; }
        public string destinatario { get; set; }
        public string nombreDestinatario { get; set; }
        public bool firma { get; set; }
        public DateTime? fechaFirma { get; set; }
        public string resultado { get; set; }
        public string ipFirma { get; set; }
        public string navegadorFirma { get; set; }
        /// <summary>
        /// Declared with new, so it hides rather than overrides the base FromDataRow. Because it is
        /// static, the version that runs depends on the class named in the call, and
        /// DocumentoSign.FromDataRow always yields a plain DocumentoSign. The inherited Id and
        /// firmado are not read here and stay at 0 and false.
        /// </summary>
        public new static Destinatario FromDataRow(System.Data.DataRow fila)
        {
            Destinatario destinatario = new Destinatario();

            // Field<int> throws if idClienteMN, idDestinatario or idDocumento is DBNull, so these
            // columns must be present and non-null in the row.
            destinatario.idClienteMN = fila.Field<int>("idClienteMN");
            destinatario.guid = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["guid"]);
            destinatario.icodcli = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(fila["icodcli"]);
            destinatario.inumexp = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(fila["inumexp"]);
            destinatario.iyear = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(fila["iyear"]);
            destinatario.nombre = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["nombre"]);
            destinatario.nombreRemitente = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["nombreRemitente"]);
            destinatario.ruta = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["ruta"]);
            destinatario.fechaAlta = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableDateTime(fila["fechaAlta"]);
            destinatario.fechaCaducidad = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableDateTime(fila["fechaCaducidad"]);
            destinatario.config = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(fila["config"]);
            destinatario.remitente = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["remitente"]);

            destinatario.idDestinatario = fila.Field<int>("idDestinatario");
            destinatario.idDocumento = fila.Field<int>("idDocumento");
            destinatario.hash = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["hash"]);
            destinatario.destinatario = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["destinatario"]);
            destinatario.nombreDestinatario = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["nombreDestinatario"]);
            // firma arrives as an integer column: 1 becomes true and any other value false. A
            // DBNull throws, because Field<int> cannot hold it.
            destinatario.firma = fila.Field<int>("firma") == 1;
            destinatario.fechaFirma = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableDateTime(fila["fechaFirma"]);
            destinatario.resultado = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["resultado"]);
            destinatario.ipFirma = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["ipFirma"]);
            destinatario.navegadorFirma = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["navegadorFirma"]);

            return destinatario;
        }
    }
}
