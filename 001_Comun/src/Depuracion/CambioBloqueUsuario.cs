/*
 * Reassigns the user (sub-user code) of a batch of rows across many record kinds: clients, client
 * obligation details, case files, invoices, history entries, opportunity-like records, payment
 * forecasts, treatments and journal entries. MetodoCambioProgreso reads the rows and the new code
 * from the argument array built by the base class. It resolves the worker client linked to that
 * user once, skips rows of another company, and dispatches each remaining row by Tabla to one
 * update method. Each update method reads its keys from fixed column names of the row and then
 * calls the matching service.
 */
using Comun.Auxiliar;
using Modelo.Entidades;
using Modelo.Factorias;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace Comun.Depuracion
{
    public class CambioBloqueUsuario : CambioEnBloque
    {
        /// <summary>
        /// Only ActualizarUsuarioExpedientes reads this, passing the negation of
        /// bNoAnhadirUsuAPestanhaTrab to the case-file service.
        /// </summary>
        config config;
        public CambioBloqueUsuario(string instancia, int numEmpresa, FactoriaCambioBloque.TablaDepuracion tabla, config configuracion)
        {
            Campo = "Usuario";
            Instancia = instancia;
            NumEmpresa = numEmpresa;
            Tabla = tabla;
            config = configuracion;
        }

        public override Dictionary<string, object> ObtenerListaValoresSeleccionables()
        {
            return null;
        }

        protected override void MetodoCambioProgreso(ProgressForm sender, DoWorkEventArgs e)
        {
            object[] parametros = (object[])e.Argument;
            DataView datos = (DataView)parametros[0];
            // Unlike the centres change, the value here must be a plain int sub-user code, so the
            // caller of EjecutarCambioEnBloque has to pass that type to this class.
            int codsubusu = (int)parametros[1];
            int? codciiExpediente = null;
            // The lookup runs once for the whole batch rather than per row. A code of zero or
            // below, or a negative lookup result, leaves the worker client code null.
            if(codsubusu > 0)
            {
                codciiExpediente = Modelo.Factorias.Servicios.ServicioClientes.buscarIcodcliTrabajadorPorSubUsuario(Instancia, NumEmpresa, codsubusu);
                if (codciiExpediente < 0)
                    codciiExpediente = null;
            }

            int numPaso = 0;
            foreach (DataRowView fila in datos)
            {
                ++numPaso;
                sender.SetProgress((numPaso) / datos.Count, string.Format("Cambiando {0} al elemento {1}", Campo, (datos.Count > 1 ? numPaso + "/" + datos.Count : "")));

                // Rows of another company are counted as ignored inside that check and skipped
                // before any table-specific work.
                if (DatosDeOtraEmpresa(fila.Row))
                    continue;

                switch (Tabla)
                {
                    case FactoriaCambioBloque.TablaDepuracion.Clientes:
                        ActualizarUsuarioClientes(fila.Row, codsubusu, codciiExpediente);
                        break;
                    case FactoriaCambioBloque.TablaDepuracion.ClientesObligDetalles:
                        ActualizarUsuarioClientesObligDetalles(fila.Row, codsubusu);
                        break;
                    case FactoriaCambioBloque.TablaDepuracion.Expedientes:
                        ActualizarUsuarioExpedientes(fila.Row, codsubusu);
                        break;
                    case FactoriaCambioBloque.TablaDepuracion.Facturas:
                        ActualizarUsuarioFacturas(fila.Row, codsubusu);
                        break;
                    case FactoriaCambioBloque.TablaDepuracion.Proformas:
                        ActualizarUsuarioProformas(fila.Row, codsubusu);
                        break;
                    case FactoriaCambioBloque.TablaDepuracion.Historial:
                        ActualizarUsuarioHistorial(fila.Row, codsubusu);
                        break;
                    // All four of these tables are updated through the opportunity service, so
                    // their rows must expose an icodopor column.
                    case FactoriaCambioBloque.TablaDepuracion.Oportunidades:
                    case FactoriaCambioBloque.TablaDepuracion.Tareas:
                    case FactoriaCambioBloque.TablaDepuracion.Pedidos:
                    case FactoriaCambioBloque.TablaDepuracion.Recobros:
                        ActualizarUsuarioOportunidad(fila.Row, codsubusu);
                        break;
                    case FactoriaCambioBloque.TablaDepuracion.PrevCobros:
                        ActualizarUsuarioPrevCobros(fila.Row, codsubusu);
                        break;
                    case FactoriaCambioBloque.TablaDepuracion.Tratamientos:
                        ActualizarUsuarioTratamiento(fila.Row, codsubusu);
                        break;
                    case FactoriaCambioBloque.TablaDepuracion.Diario:
                        ActualizarUsuarioDiario(fila.Row, codsubusu);
                        break;
                }
            }
        }

        private void ActualizarUsuarioExpedientes(DataRow fila, int codusu)
        {
            int numExpediente = (int)fila["inumexp"];
            int anho = (int)fila["iyear"];
            Modelo.Factorias.Servicios.ServicioExpedientes.cambiarUsuarioPrincipalExpediente(Instancia, NumEmpresa, numExpediente, anho, codusu, !config.bNoAnhadirUsuAPestanhaTrab);

            ++NumElementosCambiados;
        }

        private void ActualizarUsuarioClientes(DataRow fila, int codusu, int? icodclitrabajador)
        {
            int icodcli = (int)fila["icodcli"];

            Modelo.Factorias.Servicios.ServicioClientes.actualizarCodSubusuCliente(Instancia, NumEmpresa, icodcli, codusu, icodclitrabajador);
            ++NumElementosCambiados;
        }

        private void ActualizarUsuarioFacturas(DataRow fila, int codusunew)
        {
            // The row's current codsubusu is passed along with the new code. The row counts as
            // changed only when the service returns true.
            int codsubusu = (int)fila["codsubusu"];
            int inumfactura = (int)fila["inumfactura"];
            int yearfactura = (int)fila["yearfact"];
            string serie = fila["serie"].ToString();

            if (Modelo.Factorias.Servicios.ServicioFacturacion.actualizarCodSubusuFacturas(Instancia, NumEmpresa, codusunew, inumfactura, yearfactura, serie, codsubusu))
                ++NumElementosCambiados;
        }

        private void ActualizarUsuarioProformas(DataRow fila, int codusu)
        {
        }

        private void ActualizarUsuarioClientesObligDetalles(DataRow fila, int codusu)
        {
            int id = (int)fila["id"];

            Modelo.Factorias.Servicios.ServicioClientes.actualizarCodSubusuClientesObligDetalles(Instancia, NumEmpresa, id, codusu);
            ++NumElementosCambiados;
        }

        private void ActualizarUsuarioHistorial(DataRow fila, int codusu)
        {
            int id = (int)fila["id"];
            int anho = -1;
            // guardadoEnCliente is true when the row has no iyear column or its value does not
            // parse as an integer; a DBNull, for example, concatenates to an empty string and
            // fails to parse. In that case the entry belongs to a client and icodcli is read.
            // Otherwise the parsed year is kept and inumexp is read instead.
            bool guardadoEnCliente = !(fila.Table?.Columns.Contains("iyear") ?? true) || !int.TryParse(string.Concat(fila["iyear"]), out anho);
            int icodcli = (int)fila[guardadoEnCliente ? "icodcli" : "inumexp"];
            int idLineaAgenda = (int)fila["linea"];
            DateTime fechaAct = Convert.ToDateTime(fila["dfechaact"]);

            Modelo.Factorias.Servicios.ServicioHistorial.ActualizarCampoHistorial(Instancia, NumEmpresa, id, "subusu", codusu, guardadoEnCliente);
            // The agenda events receive the year only when it is positive, so client-level
            // entries, whose anho stays -1, pass null.
            Modelo.Factorias.Servicios.ServicioAgenda.actualizarUsuarioEventosActuacion(Instancia, NumEmpresa, icodcli, anho > 0 ? anho : (int?)null, idLineaAgenda, fechaAct, codusu);

            ++NumElementosCambiados;
        }

        private void ActualizarUsuarioOportunidad(DataRow fila, int codusu)
        {
            int idOportunidad = (int)fila["icodopor"];
            // The whole opportunity is loaded and saved back with only icodusu changed in memory,
            // passing its own dfecha as the date argument.
            oporcli oportunidad = Modelo.Factorias.Servicios.ServicioOportunidades.buscarOportunidad(Instancia, NumEmpresa, idOportunidad, true);
            oportunidad.icodusu = codusu;

            Modelo.Factorias.Servicios.ServicioOportunidades.actualizarOportunidad(Instancia, NumEmpresa, oportunidad, oportunidad.dfecha);

            ++NumElementosCambiados;
        }

        private void ActualizarUsuarioTratamiento(DataRow fila, int codusu)
        {
            int icodcli = (int)fila["icodcli"];
            // These direct casts need fechaalta to hold a DateTime and the key columns to hold int
            // values.
            DateTime fechaAlta = (DateTime)fila["fechaalta"];
            int linea = (int)fila["linea"];

            Modelo.Factorias.Servicios.ServicioOdontogramas.actualizarCodSubusuTratamiento(Instancia, NumEmpresa, icodcli, codusu, fechaAlta, linea);
            ++NumElementosCambiados;
        }

        private void ActualizarUsuarioPrevCobros(DataRow fila, int codusu)
        {
            int idPrevCobros = (int)fila["id"];
            // This follows the same load, modify and save pattern; the loaded forecast is passed
            // as both the new and the previous object, with null as the last argument.
            prevcobros prevision = Modelo.Factorias.Servicios.ServicioCobros.buscarPrevisionCobro(Instancia, NumEmpresa, idPrevCobros, true);
            prevision.codsubusu = codusu;

            Modelo.Factorias.Servicios.ServicioCobros.actualizarPrevisionCobro(Instancia, NumEmpresa, prevision, prevision, null);

            ++NumElementosCambiados;
        }

        private void ActualizarUsuarioDiario(DataRow fila, int codusu)
        {
            // Journal lines are identified by entry number, line, entry date and accounting year,
            // and only the codsubusu column is written.
            int numasiento = (int)fila["numAsiento"];
            DateTime fecha = (DateTime)fila["fechaAsiento"];
            int linea = (int)fila["lineaAsiento"];
            int anhoContable = (int)fila["anhoContable"];

            Modelo.Factorias.Servicios.ServicioContabilidad.ActualizarCampoAsientoDiario(Instancia, NumEmpresa, numasiento, linea, fecha, anhoContable, "codsubusu", codusu); 
            ++NumElementosCambiados;
        }
    }
}
