/*
 * Holds one document sent for signature and maps it from a database row. FromDataRow reads each
 * column by name. Nullable columns go through the connection factory's getNullable helpers, while
 * Id, idClienteMN and the signed flag are read with Field<int>, so the row must supply those
 * non-null. Destinatario extends this type with recipient data.
 */
using static Modelo.Factorias.Servicios;
using ModeloServicios.DocumentosSign;
using System;
using System.Data;

namespace Modelo.DocSign.Entidades
{
    /// <summary>
    /// This type is also what ServicioDocSignWeb's search methods return for a document id or guid.
    /// </summary>
    public class DocumentoSign
    {
        public int Id { get; set; }
        public int idClienteMN { get; set; }
        public string guid { get; set; }
        public int? icodcli { get; set; }
        public int? inumexp { get; set; }
        public int? iyear { get; set; }
        public string remitente { get; set; }
        public string nombreRemitente { get; set; }
        public string nombre { get; set; }
        public string ruta { get; set; }
        /// <summary>
        /// Fecha en la que se creó el documento a firmar.
        /// </summary>
        public DateTime? fechaAlta { get; set; }
        /// <summary>
        /// Fecha en la que caducará(está en desuso).
        /// </summary>
        public DateTime? fechaCaducidad { get; set; }
        public bool firmado { get; set; }
        public int? config { get; set; }

        /// <summary>
        /// Builds a fresh object on each call. The row must contain every column named here,
        /// because both DataRow's string indexer and Field throw when a column name is missing from
        /// the table.
        /// </summary>
        public static DocumentoSign FromDataRow(System.Data.DataRow fila)
        {
            DocumentoSign documento = new DocumentoSign();
            documento.Id = fila.Field<int>("Id");
            documento.idClienteMN = fila.Field<int>("idClienteMN");
            documento.guid = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["guid"]);
            documento.icodcli = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(fila["icodcli"]);
            documento.inumexp = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(fila["inumexp"]);
            documento.iyear = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(fila["iyear"]);
            documento.remitente = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["remitente"]);
            documento.nombreRemitente = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["nombreRemitente"]);
            documento.nombre = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["nombre"]);
            documento.ruta = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["ruta"]);
            documento.fechaAlta = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableDateTime(fila["fechaAlta"]);
            documento.fechaCaducidad = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableDateTime(fila["fechaCaducidad"]);
            // firmado is stored as an integer: 1 maps to true, and 0 or any other number maps to
            // false.
            documento.firmado = fila.Field<int>("firmado") == 1;
            documento.config = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(fila["config"]);

            return documento;
        }
    }
}
