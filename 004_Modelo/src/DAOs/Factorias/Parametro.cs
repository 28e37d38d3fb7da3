using System.Data;

namespace Modelo.DAOs.Factorias
{
    public class Parametro
    {
        public DbType? tipo { get; set; }
        public string nombre { get; set; }
        private object _valor = System.DBNull.Value;
        public object valor { get { return _valor; } set { _valor = value ?? System.DBNull.Value; } }

        public Parametro()
        {
        }

        public Parametro(string nombre, object valor)
        {
            this.nombre = nombre;
            this.valor = valor;
        }

        public Parametro(DbType tipo, string nombre, object valor)
        {
            this.tipo = tipo;
            this.nombre = nombre;
            this.valor = valor;
        }
    }
}
