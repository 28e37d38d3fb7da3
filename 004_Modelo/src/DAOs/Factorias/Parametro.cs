using System.Data;

namespace Modelo.DAOs.Factorias
{
    public class Parametro
    {
        public DbType? tipo { get; set; }
        public string nombre { get; set; }
        public object valor { get; set; }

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
