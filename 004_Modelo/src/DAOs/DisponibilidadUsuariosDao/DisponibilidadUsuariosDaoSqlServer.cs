/*
 * Reads, adds and removes the appointment slots of one user in the company database. Each slot is
 * a time (hora) with a count (totalcitas), keyed by subusu. obtenerListado returns a user's slots
 * in time order, crear inserts a single slot, and borrarUsuario deletes all of a user's slots at
 * once. No state is kept, and every call resolves its connection string from instancia and
 * numEmpresa.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;

namespace Modelo.DAOs.DisponibilidadUsuariosDao
{
    /// <summary>
    /// Tabla disponibilidadUsuarios: huecos (hora, totalcitas) de la agenda de cada usuario.
    /// </summary>
    public class DisponibilidadUsuariosDaoSqlServer
    {
        public List<disponibilidadUsuarios> obtenerListado(string instancia, int numEmpresa, int subusu)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "subusu", subusu));
            // Sorting by hora gives the slots in chronological order. A user with no rows yields
            // an empty list, not null.
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                "SELECT id, subusu, hora, totalcitas FROM disponibilidadUsuarios WHERE subusu = @subusu ORDER BY hora", parametros);
            List<disponibilidadUsuarios> lista = new List<disponibilidadUsuarios>();
            foreach (DataRow fila in tabla.Rows)
                lista.Add(new disponibilidadUsuarios()
                {
                    id = Convert.ToInt32(fila["id"]),
                    subusu = Convert.ToInt32(fila["subusu"]),
                    hora = Convert.ToDateTime(fila["hora"]),
                    totalcitas = Convert.ToInt32(fila["totalcitas"])
                });
            return lista;
        }

        /// <summary>
        /// The new slot's id is not read back, since there is no output parameter; the method
        /// returns whatever ejecutarConsultaEscritura returns for the insert.
        /// </summary>
        public int crear(string instancia, int numEmpresa, disponibilidadUsuarios disponibilidad)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "subusu", disponibilidad.subusu));
            parametros.Add(new Parametro(DbType.DateTime, "hora", disponibilidad.hora));
            parametros.Add(new Parametro(DbType.Int32, "totalcitas", disponibilidad.totalcitas));
            return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                "INSERT INTO disponibilidadUsuarios (subusu, hora, totalcitas) VALUES (@subusu, @hora, @totalcitas)", parametros);
        }

        /// <summary>
        /// Removes every slot of subusu in one statement; a user with no slots is not an error.
        /// </summary>
        public int borrarUsuario(string instancia, int numEmpresa, int subusu)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "subusu", subusu));
            return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                "DELETE FROM disponibilidadUsuarios WHERE subusu = @subusu", parametros);
        }
    }
}
