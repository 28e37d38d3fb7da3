/*
 * Keeps the email address records for an owner, identified by an origen and codigo pair, in step
 * with two other things: the single email field on the owner's own record, and the states of other
 * records that share the same address. Create, update, delete and principal-flag changes first
 * call the data-access object. Each then reads the owner's current principal addresses and writes
 * the chosen one into the owner's record through ActualizarDiremailFicha. Create and update also
 * push the record's state to every record with the same address through ActualizarEstadosDiremail.
 * Most public methods log any failure and rethrow a new generic exception that does not carry the
 * original, so error details are only in the log.
 */
using Modelo.Logs;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Modelo.Entidades;
using Modelo.Factorias;
using static Modelo.Factorias.Servicios;
using System.Data.SqlClient;
using static Modelo.Servicios.ServicioCorreo.ServicioDiremail;
using Modelo.Utilidades;
namespace Modelo.Servicios.ServicioCorreo
{
    public class ServicioDiremail
    {
        /// <summary>
        /// Members are numbered from Cliente = 0 up to Icontrato = 8. CLIENTE and PROVEEDOR are
        /// aliases that share the values of Cliente (0) and Proveedor (7), so formatting those
        /// numbers as text may give either name. Values 1 to 6 match the origen cases that
        /// ActualizarDiremailFicha handles.
        /// </summary>
        public enum TipoCorreo
        {
            Cliente,
            Abogado,
            Procurador,
            Contacto,
            Contrario,
            Colitigante,
            Asegurado,
            Proveedor,
            Icontrato,
            CLIENTE = Cliente,
            PROVEEDOR = Proveedor
        }

        public static class EnuTipoAgenda
        {
            /// <summary>
            /// Evaluates to 3, the same origen that ActualizarDiremailFicha maps to a contacto
            /// record.
            /// </summary>
            public const int CONTACTO = (int)TipoCorreo.Contacto;
        }
        /// <summary>
        /// This is a mutable instance field, not a constant. The methods below compare states
        /// against the value reached through Modelo.Factorias.Servicios.ServicioDiremail, not
        /// against this object's own field.
        /// </summary>
        public string ESTADO_BAJA_COMUNICACIONES = "Baja Comunicaciones Comerciales";

        /// <summary>
        /// Método que crea un diremail .
        /// </summary>
        /// <param name="numEmpresa"></param>
        /// <param name="diremail"></param>
        /// <returns>Id del diremail que se ha insertado.</returns>
        public int CrearDiremail(string instancia, int numEmpresa, diremail diremail)
        {
            // Any failure here is logged and replaced by a generic exception, including failures
            // from HacerDiremailPrincipal, which has no handler of its own.
            try
            {             
                // The principal check runs before the insert, so the new address never counts
                // itself. If an owner has no principal yet, the first address added becomes
                // principal.
                DataTable direcciones = ObtenerListaDiremailPrincipal(instancia, numEmpresa, diremail.origen, diremail.codigo);
                if (direcciones.Rows.Count == 0)  // Si no tiene correo principal
                {
                    // This sets principal to 1 on the object before the object is passed to the
                    // insert below. It also writes this address into the owner's record.
                    HacerDiremailPrincipal(instancia, numEmpresa, diremail);
                }

                int id = FactoriaDAOs.DiremailDaoSqlServer.CrearDiremail(instancia, numEmpresa, diremail);

                if (diremail.estado == Modelo.Factorias.Servicios.ServicioDiremail.ESTADO_BAJA_COMUNICACIONES) //Ponemos el email de la ficha en blanco y demás diremails de este cliente con el mismo mail que se encuentren de baja
                {
                    // For the baja state, the call gets only the new state, and estadoAntiguo
                    // keeps its default.
                    ActualizarEstadosDiremail(instancia, numEmpresa, diremail.email, diremail.estado);
                }
                else
                {
                    // For any other state, the baja state is passed as the estadoAntiguo argument
                    // of the same data-access call.
                    ActualizarEstadosDiremail(instancia, numEmpresa, diremail.email, diremail.estado, Modelo.Factorias.Servicios.ServicioDiremail.ESTADO_BAJA_COMUNICACIONES);
                }


                return id;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear diremail");
            }
        }

        public void CambiarEstadoPrincipalCorreo(string instancia, int numEmpresa, diremail direM)
        {
            try
            {
                // Only the value 1 counts as principal. Any other value goes through the branch
                // that removes the principal flag from this record.
                if (direM.principal == 1)
                    FactoriaDAOs.DiremailDaoSqlServer.HacerDiremailPrincipal(instancia, numEmpresa, direM.origen, direM.codigo, direM.id);
                else
                    FactoriaDAOs.DiremailDaoSqlServer.EliminarDireccionCorreoPrincipal(instancia, numEmpresa, direM.origen, direM.codigo, direM.id);

                // The list is read after the flag change, so it reflects the new state. If no
                // principal is left, the owner's record keeps whatever email it already had.
                List<diremail> correosPrincipales = ObtenerListadoDiremailPrincipal(instancia, numEmpresa, direM.origen, direM.codigo);
                if (correosPrincipales.Count > 0)
                {
                    diremail firstCorreo = correosPrincipales.First();
                    // When the first principal already has this record's address, the method
                    // returns early and the owner's record is not written.
                    if (firstCorreo.email == direM.email)
                        return;
                    ActualizarDiremailFicha(instancia, numEmpresa, firstCorreo.origen, firstCorreo.codigo, firstCorreo.email);
                }
            }
            catch (Exception ex)
            {
                // Unlike the other methods, this one logs with the instancia and rethrows the same
                // exception, so callers keep the original type and stack.
                LogManager.RecordMessage($"Excepción no contemplada: {ex}", LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Método que actualize un diremail .
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="diremail"></param>
        public void ActualizarDiremail(string instancia, int numEmpresa, diremail diremail)
        {
            try
            {
                // The stored row is updated first, so the list read below already includes this
                // change.
                FactoriaDAOs.DiremailDaoSqlServer.ActualizarDiremail(instancia, numEmpresa, diremail);

                string email = "";
                DataTable direcciones = ObtenerListaDiremail(instancia, numEmpresa, diremail.origen, diremail.codigo);
                if (direcciones.Rows.Count > 0)
                {
                    int i = 0;
                    // The loop stops at the first row that matches the test below. If no row
                    // matches, email stays empty and the owner's email is cleared.
                    while (string.IsNullOrEmpty(email) && i < direcciones.Rows.Count)
                    {
                        DataRow drow = direcciones.Rows[i];
                        string emailnext = Convert.ToString(drow["email"]);
                        string principal = Convert.ToString(drow["principal"]);
                        // The principal column is compared as text against "1". A principal row
                        // whose address equals this record's address is skipped unless this record
                        // is itself principal. Example: this record is a@x with principal 0, and
                        // the rows are a@x "1" and b@x "1"; the first row is skipped and b@x is
                        // chosen.
                        if (!string.IsNullOrEmpty(emailnext) && principal == "1" && (diremail.email != emailnext || diremail.principal == 1))
                            email = emailnext;
                        i += 1;
                    }

                    // The owner's record is written only when the owner has at least one address
                    // row.
                    ActualizarDiremailFicha(instancia, numEmpresa, diremail.origen, diremail.codigo, email);
                }

                //Ponemos el email de la ficha en blanco y demás diremails de este cliente con el mismo mail que se encuentren de baja
                if (diremail.estado == Modelo.Factorias.Servicios.ServicioDiremail.ESTADO_BAJA_COMUNICACIONES)
                {
                    ActualizarEstadosDiremail(instancia, numEmpresa, diremail.email, diremail.estado);
                }
                else
                {
                    ActualizarEstadosDiremail(instancia, numEmpresa, diremail.email, diremail.estado, Modelo.Factorias.Servicios.ServicioDiremail.ESTADO_BAJA_COMUNICACIONES);


                }

            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar diremail");
            }
        }

        public void ActualizarEstadosDiremail(string instancia, int numEmpresa, string email, string estado, string estadoAntiguo = "")
        {
            try
            {
                // The table name is passed to a DAO in the client data-access layer, so the state
                // change is applied by address across all diremail rows, not only this owner's
                // rows.
                FactoriaDAOs.ClientesDAO.actualizarEstadoDireccionCorreo(instancia, numEmpresa, "[diremail]", email, estado, estadoAntiguo);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar diremail");
            }
        }

        /// <summary>
        /// Método que elimina un diremail
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="id"></param>
        public void EliminarDiremail(string instancia, int numEmpresa, int id)
        {
            try
            {
                // A record that is not found, or that is not principal, skips the owner update and
                // goes straight to the delete.
                diremail direM = BuscarDiremail(instancia, numEmpresa, id);
                if (direM != null && direM.principal == 1)
                {
                    DataTable direcciones = ObtenerListaDiremail(instancia, numEmpresa, direM.origen, direM.codigo);
                    // With one row or none, that row can only be the one being deleted, so the
                    // owner's email is cleared.
                    if (direcciones.Rows.Count > 1)
                    {
                        int i = 0;
                        string correo = "";
                        while (string.IsNullOrEmpty(correo) && i < direcciones.Rows.Count)
                        {
                            DataRow drow = direcciones.Rows[i];
                            object principal = drow["principal"];
                            short sPrincipal;
                            string correoSg = Convert.ToString(drow["email"]);
                            // Here the principal flag is parsed as a short rather than compared as
                            // text. A null or non-numeric value fails the parse and the row is
                            // skipped. Rows with the deleted address are excluded, so a duplicate
                            // principal with the same address is not chosen.
                            if (short.TryParse(principal.ToString(), out sPrincipal) && sPrincipal == 1 && !string.IsNullOrEmpty(correoSg) && correoSg != direM.email)
                            {
                                correo = correoSg;
                            }
                            i += 1;
                        }

                        // If no other principal with a different non-empty address exists, correo
                        // is still empty and the owner's email is cleared.
                        ActualizarDiremailFicha(instancia, numEmpresa, direM.origen, direM.codigo, correo);

                    }
                    else
                        ActualizarDiremailFicha(instancia, numEmpresa, direM.origen, direM.codigo, "");
                }

                // The delete runs after the owner update. If that update throws, the row is not
                // deleted.
                FactoriaDAOs.DiremailDaoSqlServer.EliminarDiremail(instancia, numEmpresa, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar diremail");
            }
        }

        public void EliminarDiremailCodigo(string instancia, int numEmpresa, int origen, int codigo)
        {
            try
            {
                // This removes all of an owner's address rows in one call and does not touch the
                // email field on the owner's record.
                FactoriaDAOs.DiremailDaoSqlServer.EliminarDiremailCodigo(instancia, numEmpresa, origen, codigo);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar diremail");
            }
        }

        /// <summary>
        /// Método que devuelve un diremail con el id pasado como parámetro.
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="id"></param>
        /// <returns>Objeto diremail.</returns>
        public diremail BuscarDiremail(string instancia, int numEmpresa, int id)
        {
            try
            {
                // The DAO result is returned as is. EliminarDiremail handles a null result by
                // skipping the principal handling.
                return FactoriaDAOs.DiremailDaoSqlServer.BuscarDiremail(instancia, numEmpresa, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar diremail");
            }
        }
        /// <summary>
        /// Método que devuelve todas los diremails que coincide con los parámetros pasados.
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="origen"></param>
        /// <param name="codigo"></param>
        /// <returns>Tabla de diremails.</returns>
        public DataTable ObtenerListaDiremail(string instancia, int numEmpresa, int origen, int codigo)
        {
            try
            {
                return FactoriaDAOs.DiremailDaoSqlServer.ObtenerListaDiremail(instancia, numEmpresa, origen, codigo);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener las diremail");
            }
        }

        /// <summary>
        /// Método que devuelve una lista con los correos principales.
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="origen"></param>
        /// <param name="codigo"></param>
        /// <returns>Tabla con los correos principales.</returns>
        public DataTable ObtenerListaDiremailPrincipal(string instancia, int numEmpresa, int origen, int codigo)
        {
            try
            {
                return FactoriaDAOs.DiremailDaoSqlServer.ObtenerListaDiremailPrincipal(instancia, numEmpresa, origen, codigo);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener los correos principales");
            }
        }

        public DataTable ObtenerListaEmailsUnion(string instancia, int numEmpresa, string filtroEstado)
        {
            try
            {
                // The extra empty argument is fixed here, so callers can pass only the state
                // filter.
                return FactoriaDAOs.DiremailDaoSqlServer.ObtenerListaEmailsUnion(instancia, numEmpresa, filtroEstado,"");
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener los correos");
            }
        }

        /// <summary>
        /// Método que obtiene la lista de los correos a partir de los parámetros pasados.
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="origen"></param>
        /// <param name="codigo"></param>
        /// <returns>Lista de diremails.</returns>
        public List<diremail> ObtenerListadoDiremail(string instancia, int numEmpresa, int origen, int codigo)
        {
            try
            {
                // This goes to the DAO directly rather than through ObtenerListaDiremail, so a
                // failure is logged once and reported with this method's message.
                DataTable listaDiremail = FactoriaDAOs.DiremailDaoSqlServer.ObtenerListaDiremail(instancia, numEmpresa, origen, codigo);
                // Each row becomes a diremail through diremail.FromDataRow, keeping the DAO's row
                // order. An empty table gives an empty list.
                return listaDiremail.Rows.Cast<DataRow>().Select(direcciones => diremail.FromDataRow(direcciones)).ToList<diremail>();
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener el listado de correos ");
            }
        }

        /// <summary>
        /// Método que obtiene la lista de los correos principales.
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="origen"></param>
        /// <param name="codigo"></param>
        /// <returns>Lista de diremails.</returns>
        public List<diremail> ObtenerListadoDiremailPrincipal(string instancia, int numEmpresa, int origen, int codigo)
        {
            try
            {
                // This goes through the wrapper, so a DAO failure is logged twice: once there and
                // once here. The caller sees only this method's message.
                DataTable listaDiremail = ObtenerListaDiremailPrincipal(instancia, numEmpresa, origen, codigo);
                return listaDiremail.Rows.Cast<DataRow>().Select(direcciones => diremail.FromDataRow(direcciones)).ToList<diremail>();
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener la lista de correos principales");
            }
        }

        private void ActualizarDiremailFicha(string instancia, int numEmpresa, int origen, int codigo, string email)
        {
            // There is no case for origen 0, 7 or 8 or any other value, so owners of those kinds
            // never have their record's email updated. There is no try block, so lookup and update
            // errors reach the caller unchanged.
            switch (origen)
            {
                case 1:
                    abogados direccionAbogado = Modelo.Factorias.Servicios.ServicioAbogados.buscarAbogado(instancia, numEmpresa, codigo);
                    // A missing owner record is skipped without any error. The same holds in every
                    // case below.
                    if (direccionAbogado != null)
                    {
                        direccionAbogado.email = email;
                        Modelo.Factorias.Servicios.ServicioAbogados.actualizarAbogado(instancia, numEmpresa, direccionAbogado);
                    }
                    break;
                case 2:
                    procurad direccionProcurador = Modelo.Factorias.Servicios.ServicioProcuradores.buscarProcurador(instancia, numEmpresa, codigo);
                    if (direccionProcurador != null)
                    {
                        direccionProcurador.email = email;
                        Modelo.Factorias.Servicios.ServicioProcuradores.actualizarProcurador(instancia, numEmpresa, direccionProcurador);
                    }
                    break;
                case 3:
                    // Contacto records keep the address in email1 rather than email, and the
                    // lookup takes an extra true argument.
                    contacto direccionContacto = Modelo.Factorias.Servicios.ServicioContactos.buscarContacto(instancia, numEmpresa, codigo, true);
                    if (direccionContacto != null)
                    {
                        direccionContacto.email1 = email;
                        Modelo.Factorias.Servicios.ServicioContactos.actualizarContacto(instancia, numEmpresa, direccionContacto);
                    }
                    break;
                case 4:
                    cliecont direccionContrario = Modelo.Factorias.Servicios.ServicioContrarios.buscarContrario(instancia, numEmpresa, codigo);
                    if (direccionContrario != null)
                    {
                        direccionContrario.email = email;
                        Modelo.Factorias.Servicios.ServicioContrarios.actualizarContrario(instancia, numEmpresa, direccionContrario);
                    }
                    break;
                case 5:
                    // The colitigante service is reached through the static import of
                    // Modelo.Factorias.Servicios, without the full prefix used in the other cases.
                    colitiga direccionColitigante = ServicioColitigantes.buscarColitiga(instancia, numEmpresa, codigo);
                    if (direccionColitigante != null)
                    {
                        direccionColitigante.email = email;
                        ServicioColitigantes.actualizarColitiga(instancia, numEmpresa, direccionColitigante);
                    }
                    break;
                case 6:
                    Asegurados direccionAsegurados = Modelo.Factorias.Servicios.ServicioAsegurados.buscarAsegurados(instancia, numEmpresa, codigo);
                    if (direccionAsegurados != null)
                    {
                        direccionAsegurados.email = email;
                        Modelo.Factorias.Servicios.ServicioAsegurados.actualizarAsegurados(instancia, numEmpresa, direccionAsegurados);
                    }
                    break;

            }
        }

        /// <summary>
        /// Función que pone el diremail pasado como parámetro como principal y que actualiza el campo email de la tabla correspondiente (contacto, cliente...).
        /// </summary>
        /// <param name="diremail"></param>
        public void HacerDiremailPrincipal(string instancia, int numEmpresa, diremail diremail)
        {
            // The flag is set on the caller's object, so the caller sees principal as 1 after the
            // call even if a later step throws.
            diremail.principal = 1;
            // The owner's record is updated before the principal flag is stored. If the owner
            // update fails, the flag is not written.
            ActualizarDiremailFicha(instancia, numEmpresa, diremail.origen, diremail.codigo, diremail.email);
            FactoriaDAOs.DiremailDaoSqlServer.HacerDiremailPrincipal(instancia, numEmpresa, diremail.origen, diremail.codigo, diremail.id);

        }
    }
}
