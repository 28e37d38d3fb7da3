using System.Data;

namespace DalsaZa.DAOs.ParametrosBD
{
    /// <summary>
    /// Parámetro de una consulta MySQL: tipo, nombre (sin '@') y valor.
    /// </summary>
    public class Parametro
    {
        public DbType tipo { get; set; }
        public string nombre { get; set; }
        public object valor { get; set; }

        public Parametro(DbType tipo, string nombre, object valor)
        {
            this.tipo = tipo;
            this.nombre = nombre;
            this.valor = valor;
        }
    }
}
