/*
 * Abstract base for document attachments that extends propiedadesAdjun with extra titles, FTP
 * upload state, phase, document type, four free fields, classification, folder and version data.
 * Subclasses supply the date, path, title and directory type. RutaBaseDocumento combines that
 * directory type with the inherited tipoRuta to build the storage root. crearParametros and
 * FillEntityWithDataRow each extend the parent's version with the same set of column names, so
 * what is written and what is read stay aligned.
 */
namespace Modelo.Entidades {
    using System;
    using System.Collections.Generic;

    public abstract class IAdjunto:propiedadesAdjun {
        public string titulo2 { get; set; }
        public string titulo3 { get; set; }
        public string titulo4 { get; set; }
        

        public System.Nullable<System.DateTime> fechaFTP { get; set; }
        public Nullable<short> subidoFTP { get; set; }
        public string fase { get; set; }
        public string tipodocumento { get; set; }
        public string campo1 { get; set; }
        public string campo2 { get; set; }
        public string campo3 { get; set; }
        public string campo4 { get; set; }

        public Nullable<int> clasificacion { get; set; }
        /// <summary>
        /// version and guidVersion are not among the parameters built or the columns read below.
        /// </summary>
        public int? idcarpeta { get; set; }
        public short? version { get; set; }
        public Guid? guidVersion { get; set; }

        /// <summary>
        /// These are abstract, so each subclass decides where its date, path and main title are
        /// stored.
        /// </summary>
        public abstract System.DateTime fecha { get; set; }
        public abstract string ruta { get; set; }
        public abstract string titulo { get; set; }

        /// <summary>
        /// Algunas tablas Pueden no tener campos para la descripción
        /// poner false en caso concreto
        /// </summary>
        /// <returns></returns>
        public virtual bool TieneCamposTituloEnBD() { return true; }

        /// <summary>
        /// Each subclass names the directory type that RutaBaseDocumento passes on to
        /// ObtenerConfiguracion.directorio.
        /// </summary>
        public abstract Modelo.Configuracion.ObtenerConfiguracion.tipoDirectorio TipoDirectorioDocumento { get; }
        /// <summary>
        /// Resolves the root folder from four inputs: the instance, the company number, this
        /// subclass's directory type and the inherited tipoRuta.
        /// </summary>
        public String RutaBaseDocumento(string instancia, int numEmpresa) { return Modelo.Configuracion.ObtenerConfiguracion.directorio(instancia, numEmpresa, TipoDirectorioDocumento, this.tipoRuta); }
        public virtual System.Collections.Generic.List<Modelo.DAOs.Factorias.Parametro> crearParametros()
        {
            // Starts from the parent's list, so the inherited parameters come first and this class
            // only appends its own.
            System.Collections.Generic.List<Modelo.DAOs.Factorias.Parametro> r = base.crearParametros();

            r.Add(new Modelo.DAOs.Factorias.Parametro(System.Data.DbType.String, "titulo2", this.titulo2));
            r.Add(new Modelo.DAOs.Factorias.Parametro(System.Data.DbType.String, "titulo3", this.titulo3));
            r.Add(new Modelo.DAOs.Factorias.Parametro(System.Data.DbType.String, "titulo4", this.titulo4));
            
            // Each value is added with an explicit DbType, so a null nullable property still
            // carries its column type.
            r.Add(new Modelo.DAOs.Factorias.Parametro(System.Data.DbType.DateTime, "fechaFTP", this.fechaFTP));
            r.Add(new Modelo.DAOs.Factorias.Parametro(System.Data.DbType.Int16, "subidoFTP", this.subidoFTP));
            r.Add(new Modelo.DAOs.Factorias.Parametro(System.Data.DbType.String, "fase", this.fase));
            r.Add(new Modelo.DAOs.Factorias.Parametro(System.Data.DbType.String, "tipodocumento", this.tipodocumento));
            r.Add(new Modelo.DAOs.Factorias.Parametro(System.Data.DbType.String, "campo1", this.campo1));
            r.Add(new Modelo.DAOs.Factorias.Parametro(System.Data.DbType.String, "campo2", this.campo2));
            r.Add(new Modelo.DAOs.Factorias.Parametro(System.Data.DbType.String, "campo3", this.campo3));
            r.Add(new Modelo.DAOs.Factorias.Parametro(System.Data.DbType.String, "campo4", this.campo4));
            r.Add(new Modelo.DAOs.Factorias.Parametro(System.Data.DbType.Int32, "clasificacion", this.clasificacion));
            r.Add(new Modelo.DAOs.Factorias.Parametro(System.Data.DbType.Int32, "idcarpeta", this.idcarpeta));

            return r;
        }

        /// <summary>
        /// Protected and static, so subclass row readers can call it on their own instance before
        /// setting their subclass-only fields.
        /// </summary>
        protected static void FillEntityWithDataRow(IAdjunto entidad, System.Data.DataRow fila) {
            // Fills the inherited fields first, then this class's. The row must contain every
            // column named here, because the DataRow indexer throws ArgumentException for an
            // unknown column name.
            propiedadesAdjun.FillEntityWithDataRow(entidad, fila);
            entidad.titulo2 = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["titulo2"]);
            entidad.titulo3 = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["titulo3"]);
            entidad.titulo4 = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["titulo4"]);

            entidad.fechaFTP = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableDateTime(fila["fechaFTP"]);
            // subidoFTP is read as a short, matching the Int16 parameter type used when writing
            // it.
            entidad.subidoFTP = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableShort(fila["subidoFTP"]);
            entidad.fase = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["fase"]);
            entidad.tipodocumento = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["tipodocumento"]);
            entidad.campo1 = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["campo1"]);
            entidad.campo2 = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["campo2"]);
            entidad.campo3 = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["campo3"]);
            entidad.campo4 = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["campo4"]);
            entidad.clasificacion = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(fila["clasificacion"]);
            entidad.idcarpeta = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(fila["idcarpeta"]);
        }
        
    }
}
