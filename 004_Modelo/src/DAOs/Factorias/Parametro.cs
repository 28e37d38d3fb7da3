/*
 * Carries one query parameter for the FactoriaConexionSqlServer calls: a name, an optional DbType
 * and a value. A null tipo leaves the type unset, as the two-argument constructor does.
 */
using System.Data;

namespace Modelo.DAOs.Factorias
{
    public struct Parametro
    {
        public DbType? tipo { get; set; }
        public string nombre { get; set; }
        /// <summary>
        /// Holds the value as given; the valor getter turns null into DBNull, so even
        /// default(Parametro) reads as DBNull.
        /// </summary>
        private object _valor;
        /// <summary>
        /// Un valor null se envía como DBNull.
        /// </summary>
        public object valor { get { return _valor ?? System.DBNull.Value; } set { _valor = value; } }

        public Parametro(string nombre, object valor)
        {
            this.tipo = null;
            this.nombre = nombre;
            this._valor = valor;
        }

        public Parametro(DbType dbType, string parameterName, object value)
        {
            this.tipo = dbType;
            this.nombre = parameterName;
            this._valor = value;
        }

        public Parametro(DbType? DbType, string Name, object Value)
        {
            this.tipo = DbType;
            this.nombre = Name;
            this._valor = Value;
        }
    }
}
