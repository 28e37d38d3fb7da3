/*
 * Entity that extends IActuServicios with client, date, line, file and stock fields, and keeps its
 * database mapping in two matching halves. crearParametros appends one typed parameter per field
 * after the base list. FromDataRow fills the base part first and then reads the same column names
 * back. The computed movstockarticulo packs two stock flags into one number.
 */
namespace Modelo.Entidades {
	using System;
	using System.Collections.Generic;
	using System.Data;
	using Modelo.DAOs.Factorias;

	public class segclider : IActuServicios
	{
        /// <summary>
        /// The stored fields are nullable, so any of them can be left null.
        /// </summary>
        public Nullable<int> icodcli { get; set; }
        public Nullable<System.DateTime> dfechaact { get; set; }
        public Nullable<int> linea { get; set; }
        public Nullable<System.DateTime> fecha { get; set; }
        public Nullable<int> idcontrolmutua { get; set; }
        public Nullable<int> idlineprevcobros { get; set; }
        public Nullable<int> bhonoactu { get; set; }
        public Nullable<int> icodigoactupredef { get; set; }
        public Nullable<int> inumexp { get; set; }
        public Nullable<int> iyear { get; set; }
        public Nullable<System.DateTime> dfechaactexp { get; set; }
        public Nullable<int> lineaexp { get; set; }
        public Nullable<short> bselloteauto { get; set; }
        public string lote { get; set; }
        public Nullable<short> bmovstock { get; set; }
        public Nullable<int> idalmacen { get; set; }
		
		/// <summary>
		/// Packs two flags into bits: bmovstock is bit 0 and bhonoarticulo, from the base type, is
		/// bit 1; a null counts as 0.
		/// </summary>
		public int movstockarticulo
		{
			get
			{
				// With bmovstock 1 and bhonoarticulo 1 this returns 1 + 2 = 3, and with only
				// bhonoarticulo 1 it returns 2. A bmovstock of 2 gives the same result as a
				// bhonoarticulo of 1.
				int b1 = (this.bmovstock ?? 0);
				int b2 = 2*(this.bhonoarticulo ?? 0);
				return b1 + b2;
			}
		}
		
		
		/// <summary>
		/// Calls the base first so the inherited parameters lead the list. The names added here
		/// match the column names that FromDataRow reads.
		/// </summary>
		public override List<Parametro> crearParametros()
        {
            List<Parametro> r = base.crearParametros();
        
            // Each DbType mirrors its property type: Int32 for int?, Int16 for short?, DateTime
            // for dates and String for lote.
            r.Add(new Parametro(System.Data.DbType.Int32, "icodcli", this.icodcli));
            r.Add(new Parametro(System.Data.DbType.DateTime, "dfechaact", this.dfechaact));
            r.Add(new Parametro(System.Data.DbType.Int32, "linea", this.linea));
            r.Add(new Parametro(System.Data.DbType.DateTime, "fecha", this.fecha));
            r.Add(new Parametro(System.Data.DbType.Int32, "idcontrolmutua", this.idcontrolmutua));
            r.Add(new Parametro(System.Data.DbType.Int32, "idlineprevcobros", this.idlineprevcobros));
            r.Add(new Parametro(System.Data.DbType.Int32, "bhonoactu", this.bhonoactu));
            r.Add(new Parametro(System.Data.DbType.Int32, "icodigoactupredef", this.icodigoactupredef));
            r.Add(new Parametro(System.Data.DbType.Int32, "inumexp", this.inumexp));
            r.Add(new Parametro(System.Data.DbType.Int32, "iyear", this.iyear));
            r.Add(new Parametro(System.Data.DbType.DateTime, "dfechaactexp", this.dfechaactexp));
            r.Add(new Parametro(System.Data.DbType.Int32, "lineaexp", this.lineaexp));
            r.Add(new Parametro(System.Data.DbType.Int16, "bselloteauto", this.bselloteauto));
            r.Add(new Parametro(System.Data.DbType.String, "lote", this.lote));
            r.Add(new Parametro(System.Data.DbType.Int16, "bmovstock", this.bmovstock));
            r.Add(new Parametro(System.Data.DbType.Int32, "idalmacen", this.idalmacen));
        
            return r;
        }
        
        /// <summary>
        /// Builds an entity from a row. The row must carry the base columns and every column named
        /// below, or the DataRow indexer throws ArgumentException.
        /// </summary>
        public static segclider FromDataRow(DataRow fila)
        {
            segclider entidad = new segclider();
            
            // Base fields are filled before this class's own, so the inherited part comes from the
            // same row.
            IActuServicios.FillEntityWithDataRow(entidad, fila);
            
            entidad.icodcli = FactoriaConexionSqlServer.getNullableInt(fila["icodcli"]);
            entidad.dfechaact = FactoriaConexionSqlServer.getNullableDateTime(fila["dfechaact"]);
            entidad.linea = FactoriaConexionSqlServer.getNullableInt(fila["linea"]);
            entidad.fecha = FactoriaConexionSqlServer.getNullableDateTime(fila["fecha"]);
            entidad.idcontrolmutua = FactoriaConexionSqlServer.getNullableInt(fila["idcontrolmutua"]);
            entidad.idlineprevcobros = FactoriaConexionSqlServer.getNullableInt(fila["idlineprevcobros"]);
            entidad.bhonoactu = FactoriaConexionSqlServer.getNullableInt(fila["bhonoactu"]);
            entidad.icodigoactupredef = FactoriaConexionSqlServer.getNullableInt(fila["icodigoactupredef"]);
            entidad.inumexp = FactoriaConexionSqlServer.getNullableInt(fila["inumexp"]);
            entidad.iyear = FactoriaConexionSqlServer.getNullableInt(fila["iyear"]);
            entidad.dfechaactexp = FactoriaConexionSqlServer.getNullableDateTime(fila["dfechaactexp"]);
            entidad.lineaexp = FactoriaConexionSqlServer.getNullableInt(fila["lineaexp"]);
            // bselloteauto and bmovstock are read as shorts to match the Int16 parameters written
            // for them.
            entidad.bselloteauto = FactoriaConexionSqlServer.getNullableShort(fila["bselloteauto"]);
            entidad.lote = FactoriaConexionSqlServer.getNullableString(fila["lote"]);
            entidad.bmovstock = FactoriaConexionSqlServer.getNullableShort(fila["bmovstock"]);
            entidad.idalmacen = FactoriaConexionSqlServer.getNullableInt(fila["idalmacen"]);

            return entidad;
        }
        /// <summary>
        /// idTarifa is neither added by crearParametros nor read by FromDataRow.
        /// </summary>
        public int? idTarifa { get; set; }
	}
}
