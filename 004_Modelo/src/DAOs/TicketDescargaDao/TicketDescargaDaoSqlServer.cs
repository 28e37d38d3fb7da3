/*
 * Stores and looks up ticketdescarga rows, which are tickets keyed by a guid string and carry an
 * expiry, a user name and a full path. All queries run on the common-table connection for the
 * instancia, not on a per-company one. crearTicketDescarga writes a ticket, and borrarTicket
 * removes it by guid. buscarTicket and buscarTicketRecordarPassword read a ticket back only while
 * getdate() has not passed caducidad. crearParametrosTicket and parsearTicket are the two
 * directions of the same column-to-field mapping, so a new column needs both of them updated.
 */
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Modelo.Configuracion;

namespace Modelo.DAOs.TicketDescargaDao
{
    public class TicketDescargaDaoSqlServer
    {
        /// <summary>
        /// Parameter names match the @ placeholders in the INSERT, and all four are always added.
        /// </summary>
        private List<Parametro> crearParametrosTicket(ticketdescarga ticket)
        {
            List<Parametro> lista = new List<Parametro>();
            lista.Add(new Parametro(DbType.String, "guid", ticket.guid));
            lista.Add(new Parametro(DbType.DateTime, "caducidad", ticket.caducidad));
            lista.Add(new Parametro(DbType.String, "usuario", ticket.usuario));
            lista.Add(new Parametro(DbType.String, "rutacompleta", ticket.rutacompleta));
            return lista;
        }

        public void crearTicketDescarga(string instancia, ticketdescarga ticket)
        {
            string sql = "INSERT INTO ticketdescarga (guid, caducidad, usuario, rutacompleta) VALUES (@guid, @caducidad, @usuario, @rutacompleta)";

            // The affected-row count is not read, so this method reports nothing back to the
            // caller.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, crearParametrosTicket(ticket));
        }

        public ticketdescarga buscarTicket(string instancia, string guid)
        {
            // The caducidad filter makes an expired ticket look the same as a missing one, since
            // both return null.
            string sql = "select guid, caducidad, usuario, rutacompleta from ticketdescarga WHERE guid = @guid AND getdate() <= caducidad ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "guid", guid));

            DataTable registros = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);

            if (registros.Rows.Count == 0) return null;
            else return parsearTicket(registros.Rows[0]);

        }

        public string buscarTicketRecordarPassword(string instancia, string guid)
        {
            string passwordOperador = null;

            // The left joins keep the ticket row even when usuario matches no Operador or usuarios
            // entry. The unmatched key column then comes back as DBNull.
            string sql = "select td.guid, td.caducidad, td.usuario, td.rutacompleta, op.Clave as operador_clave, us.Clave as usuario_clave from ticketdescarga td left join Operador op on op.Operador = td.usuario left join usuarios us on us.Nombre = td.usuario WHERE td.guid = @guid AND getdate() <= td.caducidad ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "guid", guid));

            DataTable registros = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);

            if(registros.Rows.Count > 0)
            {
                string rutaCompleta = registros.Rows[0]["rutacompleta"].ToString();
                if (!String.IsNullOrEmpty(rutaCompleta))
                {
                    // The stored path decides which key is returned: the Operador key if the path
                    // contains the Operador role name, otherwise the usuarios key if it contains
                    // the Cliente role name. Because the test is IndexOf > 0, a name found at the
                    // very start of the path does not count. If neither name matches, or the
                    // ticket is missing or expired, null is returned.
                    if (rutaCompleta.IndexOf(Servicios.ServicioComun.LoginResult.tipoRol.Operador.ToString()) > 0) //si la ruta es la del control de operardores
                    {
                        // A DBNull from an unmatched join becomes an empty string here, not null.
                        passwordOperador = registros.Rows[0]["operador_clave"].ToString();
                    }
                    else if (rutaCompleta.IndexOf(Servicios.ServicioComun.LoginResult.tipoRol.Cliente.ToString()) > 0) //si la ruta es la del control de clientes
                    {
                        passwordOperador = registros.Rows[0]["usuario_clave"].ToString();
                    }
                }
            }

            return passwordOperador;
        }

        public void borrarTicket(string instancia, string guid)
        {
            // Affected rows are not checked, so an unknown or already removed guid deletes nothing
            // and raises no error.
            string sql = "delete ticketdescarga WHERE guid = @guid ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "guid", guid));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
        }

        private ticketdescarga parsearTicket(DataRow fila)
        {
            ticketdescarga ticket = new ticketdescarga();

            ticket.guid = fila["guid"].ToString();
            // Convert.ToDateTime throws if caducidad is null in the row.
            ticket.caducidad = Convert.ToDateTime(fila["caducidad"]);
            ticket.usuario = fila["usuario"].ToString();
            ticket.rutacompleta = fila["rutacompleta"].ToString();

            return ticket;
        }

    }
}
