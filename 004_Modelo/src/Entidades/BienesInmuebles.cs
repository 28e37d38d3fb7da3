/*
 * Holds one BienesInmuebles record of 28 columns and converts it between a DataRow and a list of
 * Parametro objects. Unlike the other Bienes classes it has no idBien; it carries the pair inumexp
 * and iyear as required ints instead. CrearParametrosBienesinmuebles builds its list in one
 * collection initializer, and GetFromDataRow reads exactly the same 28 names, so adding or
 * renaming a column means changing both methods and the property. Only id, inumexp, iyear and tipo
 * are required. The rest are nullable strings, dates and decimals.
 */
using System;
using System.Data;

namespace Modelo.Entidades
{
    public class BienesInmuebles
    {
        public int id { get; set; }
        /// <summary>
        /// inumexp and iyear have no defaults beyond 0, and GetFromDataRow reads both with
        /// Convert.ToInt32, so a DBNull in either column throws InvalidCastException.
        /// </summary>
        public int inumexp { get; set; }
        public int iyear { get; set; }
        /// <summary>
        /// tipo is the only text column read with Convert.ToString, so a DBNull tipo becomes an
        /// empty string. All other text columns go through getNullableString.
        /// </summary>
        public string tipo { get; set; }
        public string descripcion { get; set; }
        public string direccion { get; set; }
        public string codpostal { get; set; }
        public string poblacion { get; set; }
        public string provincia { get; set; }
        public string numFinca { get; set; }
        /// <summary>
        /// fechaCargas is one of six nullable dates, each sent as DbType.DateTime. The other five
        /// are fechaNombramiento, fechaAceptacion, fechaValorPericial, fechaSubasta and
        /// fechaValorSubasta.
        /// </summary>
        public DateTime? fechaCargas { get; set; }
        public string registro { get; set; }
        public string numRegistro { get; set; }
        public string localidadRegistral { get; set; }
        public string ocupantes { get; set; }
        /// <summary>
        /// porConstruccion, valorPericial and valorSubasta are the three decimal columns. All are
        /// nullable, read with getNullableDecimal and sent as DbType.Decimal.
        /// </summary>
        public Decimal? porConstruccion { get; set; }
        /// <summary>
        /// superficie is kept as text, not as a number, both when mapped from the row and when sent
        /// as a DbType.String parameter.
        /// </summary>
        public string superficie { get; set; }
        public string nombrePerito { get; set; }
        public DateTime? fechaNombramiento { get; set; }
        public DateTime? fechaAceptacion { get; set; }
        public Decimal? valorPericial { get; set; }
        public DateTime? fechaValorPericial { get; set; }
        public DateTime? fechaSubasta { get; set; }
        public string entidad { get; set; }
        public string resultado { get; set; }
        public Decimal? valorSubasta { get; set; }
        public DateTime? fechaValorSubasta { get; set; }
        public string notas { get; set; }
        

        /// <summary>
        /// Lists all 28 parameters in the same order as the property declarations, and each name
        /// matches the column that GetFromDataRow reads. Unset nullable values and null strings are
        /// passed as null objects, because boxing an empty Nullable produces a null reference. A
        /// fresh list is returned on every call.
        /// </summary>
        public System.Collections.Generic.List<Modelo.DAOs.Factorias.Parametro> CrearParametrosBienesinmuebles()
        {
            System.Collections.Generic.List<Modelo.DAOs.Factorias.Parametro> l = new System.Collections.Generic.List<Modelo.DAOs.Factorias.Parametro>()
            {
                new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "id", this.id),
                new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "inumexp", this.inumexp),
                new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "iyear", this.iyear),
                new Modelo.DAOs.Factorias.Parametro(DbType.String, "tipo", this.tipo),
                new Modelo.DAOs.Factorias.Parametro(DbType.String, "descripcion", this.descripcion),
                new Modelo.DAOs.Factorias.Parametro(DbType.String, "direccion", this.direccion),
                new Modelo.DAOs.Factorias.Parametro(DbType.String, "codpostal", this.codpostal),
                new Modelo.DAOs.Factorias.Parametro(DbType.String, "poblacion", this.poblacion),
                new Modelo.DAOs.Factorias.Parametro(DbType.String, "provincia", this.provincia),
                new Modelo.DAOs.Factorias.Parametro(DbType.String, "numFinca", this.numFinca),
                new Modelo.DAOs.Factorias.Parametro(DbType.DateTime, "fechaCargas", this.fechaCargas),
                new Modelo.DAOs.Factorias.Parametro(DbType.String, "registro", this.registro),
                new Modelo.DAOs.Factorias.Parametro(DbType.String, "numRegistro", this.numRegistro),
                new Modelo.DAOs.Factorias.Parametro(DbType.String, "localidadRegistral", this.localidadRegistral),                
                new Modelo.DAOs.Factorias.Parametro(DbType.String, "ocupantes", this.ocupantes),
                new Modelo.DAOs.Factorias.Parametro(DbType.Decimal, "porConstruccion", this.porConstruccion),
                new Modelo.DAOs.Factorias.Parametro(DbType.String, "superficie", this.superficie),
                new Modelo.DAOs.Factorias.Parametro(DbType.String, "nombrePerito", this.nombrePerito),                
                new Modelo.DAOs.Factorias.Parametro(DbType.DateTime, "fechaNombramiento", this.fechaNombramiento),
                new Modelo.DAOs.Factorias.Parametro(DbType.DateTime, "fechaAceptacion", this.fechaAceptacion),
                new Modelo.DAOs.Factorias.Parametro(DbType.Decimal, "valorPericial", this.valorPericial),
                new Modelo.DAOs.Factorias.Parametro(DbType.DateTime, "fechaValorPericial", this.fechaValorPericial),
                new Modelo.DAOs.Factorias.Parametro(DbType.DateTime, "fechaSubasta", this.fechaSubasta),
                new Modelo.DAOs.Factorias.Parametro(DbType.String, "entidad", this.entidad),
                new Modelo.DAOs.Factorias.Parametro(DbType.String, "resultado", this.resultado),
                new Modelo.DAOs.Factorias.Parametro(DbType.Decimal, "valorSubasta", this.valorSubasta),
                new Modelo.DAOs.Factorias.Parametro(DbType.DateTime, "fechaValorSubasta", this.fechaValorSubasta),
                new Modelo.DAOs.Factorias.Parametro(DbType.String, "notas", this.notas)
            };
            
            return l;
        }


        /// <summary>
        /// If the row is missing any of the 28 columns, the DataRow indexer throws
        /// ArgumentException. A DBNull in id, inumexp or iyear makes Convert.ToInt32 throw
        /// InvalidCastException. The helper used for each remaining column depends on the property
        /// type: getNullableString, getNullableDateTime or getNullableDecimal.
        /// </summary>
        public static Entidades.BienesInmuebles GetFromDataRow(DataRow fila)
        {
            return new Modelo.Entidades.BienesInmuebles()
            {
                id = System.Convert.ToInt32(fila["id"]),
                inumexp = System.Convert.ToInt32(fila["inumexp"]),
                iyear = System.Convert.ToInt32(fila["iyear"]),
                tipo = System.Convert.ToString(fila["tipo"]),
                descripcion = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["descripcion"]),
                direccion = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["direccion"]),
                codpostal = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["codpostal"]),
                poblacion = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["poblacion"]),
                provincia = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["provincia"]),
                numFinca = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["numFinca"]),
                fechaCargas = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableDateTime(fila["fechaCargas"]),
                registro = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["registro"]),
                numRegistro = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["numRegistro"]),
                localidadRegistral = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["localidadRegistral"]),
                ocupantes = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["ocupantes"]),
                porConstruccion = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableDecimal(fila["porConstruccion"]),
                superficie = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["superficie"]),
                nombrePerito = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["nombrePerito"]),
                fechaNombramiento = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableDateTime(fila["fechaNombramiento"]),
                fechaAceptacion = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableDateTime(fila["fechaAceptacion"]),
                valorPericial = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableDecimal(fila["valorPericial"]),
                fechaValorPericial = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableDateTime(fila["fechaValorPericial"]),
                fechaSubasta = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableDateTime(fila["fechaSubasta"]),
                entidad = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["entidad"]),
                resultado = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["resultado"]),
                valorSubasta = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableDecimal(fila["valorSubasta"]),
                fechaValorSubasta = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableDateTime(fila["fechaValorSubasta"]),
                notas = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["notas"])
            };
        }
    }
}
