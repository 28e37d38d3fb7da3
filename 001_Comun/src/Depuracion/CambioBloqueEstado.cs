/*
 * Sets one status value on every selected client, case-file or commission row, and can also move
 * the clients and students linked to each case file to an end-of-course status.
 * ObtenerListaValoresSeleccionables offers the statuses for the table kind, and the chosen
 * KeyValuePair reaches MetodoCambioProgreso together with the DataView in the DoWorkEventArgs
 * argument array. Each row uses the company in its empresaBD column when the view has one,
 * otherwise NumEmpresa. The config given to the constructor drives the course-status logic and is
 * saved for the company once, after all case files are processed.
 */
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using static Modelo.Servicios.ServicioComisiones.ServicioComisiones;

namespace Comun.Depuracion
{
    using static Modelo.Factorias.Servicios;
    public class CambioBloqueEstado : CambioEnBloque
    {
        private config config;

        public CambioBloqueEstado(string instancia, int numEmpresa, FactoriaCambioBloque.TablaDepuracion tabla, config configuracion)
        {
            Campo = "Estado";
            Instancia = instancia;
            NumEmpresa = numEmpresa;
            Tabla = tabla;
            config = configuracion;
        }

        /// <summary>
        /// Both key and value are the status text. Table kinds other than clients, commissions and
        /// case files get an empty dictionary, and a status listed twice is added only once.
        /// </summary>
        public override Dictionary<string, object> ObtenerListaValoresSeleccionables()
        {
            var valores = new Dictionary<string, object>();
            var estados = new string[] { };

            switch (Tabla)
            {
                case FactoriaCambioBloque.TablaDepuracion.Clientes:
                    estados = Estados.ObtenerListaEstados(Instancia, NumEmpresa, "Clientes");
                    break;
                case FactoriaCambioBloque.TablaDepuracion.Comisiones:
                    // Commission statuses come from the commission service, not from the company's
                    // configured list.
                    estados = ServicioComisiones.GetListaEstados().ToArray();
                    break;
                case FactoriaCambioBloque.TablaDepuracion.Expedientes:
                    estados = Estados.ObtenerListaEstados(Instancia, NumEmpresa, "Expedientes");
                    break;
            }

            foreach (string estado in estados)
            {
                if (!valores.ContainsKey(estado))
                    valores.Add(estado, estado);
            }
            return valores;
        }

        protected override void MetodoCambioProgreso(ProgressForm sender, DoWorkEventArgs e)
        {
            object[] args = (object[])e.Argument;
            DataView datos = (DataView)args[0];
            KeyValuePair<string, object> kvp = (KeyValuePair<string, object>)args[1];
            // Only the pair's value is used, converted to text; for commissions it must match an
            // Estado enum name to change anything.
            string estado = Convert.ToString(kvp.Value);

            int i = 0; // Contador del progreso
            foreach (DataRowView filaView in datos)
            {
                sender.SetProgress(++i / datos.Count, string.Format("Cambiando {0} al elemento {1}/{2}", Campo, i, datos.Count));
                switch (Tabla)
                {
                    case FactoriaCambioBloque.TablaDepuracion.Clientes:
                        ActualizarEstadoClientes(filaView.Row, estado);
                        break;
                    case FactoriaCambioBloque.TablaDepuracion.Expedientes:
                        ActualizarEstadoExpedientes(filaView.Row, estado);
                        break;
                    case FactoriaCambioBloque.TablaDepuracion.Comisiones:
                        ActualizarEstadoComisiones(filaView.Row, estado);
                        break;
                }
            }
            // Runs once after the loop rather than per row, and only for case files, even when the
            // view had no rows.
            if (Tabla == FactoriaCambioBloque.TablaDepuracion.Expedientes)
                ServicioComun.actualizarConfiguracionEmpresa(Instancia, NumEmpresa, config);
        }

        private void ActualizarEstadoClientes(DataRow fila, string estado)
        {
            int iCodigo = (int)fila["icodcli"];
            // An empresaBD column, when present, replaces the dialog's company, so each row is
            // updated under the company stored on it.
            int numEmpresa = NumEmpresa;
            if (fila.Table.Columns.Contains("empresaBD"))
                numEmpresa = (int)fila["empresaBD"];
            ServicioClientes.actualizarEstadoCliente(Instancia, numEmpresa,
                estado, DateTime.Today, iCodigo);
            NumElementosCambiados++;
        }

        private void ActualizarEstadoExpedientes(DataRow fila, string estado)
        {
            int iCodigoExp = (int)fila["inumexp"];
            int iYear = (int)fila["iyear"];
            int numEmpresa = NumEmpresa;
            if (fila.Table.Columns.Contains("empresaBD"))
                numEmpresa = (int)fila["empresaBD"];

            // DateTime.Today is passed as the change date, and config goes to the service along
            // with the new status.
            ServicioExpedientes.actualizarEstadoExpediente(Instancia, numEmpresa,
                estado, DateTime.Today, iCodigoExp, iYear, config);
            NumElementosCambiados++;

            // With bcambiarestadoalum set, changing a case file's status also moves its linked
            // clients and students to one fixed final course status: clients only when
            // bVerCursosPorClientes is set, students always.
            if (config.bcambiarestadoalum)
            {
                var estadofinal = "Matriculado. Fin de curso";
                //cambiamos los estados para clientes
                if (config.bVerCursosPorClientes)
                {
                    //Comprobamos que exista el combovalor
                    if (ServicioComun.obtenerCombovalores(Instancia, "expclientes", "estadocurso", estadofinal).Count == 0) ServicioComun.crearComboValores(Instancia, "expclientes", "estadocurso", estadofinal);

                    // Only client links whose current estadocurso is contained in the valor of one
                    // of these combo values get an action; links with no estadocurso are skipped.
                    var combovaloresencoincidencia = ServicioComun.BuscarEstadosCursoConOcupacion(Instancia, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Cliente);
                    var expclientes = ServicioExpedientes.BuscarExcliproPorExpediente(Instancia, numEmpresa, iCodigoExp, iYear);

                    foreach (var expcliente in expclientes)
                    {
                        if (expcliente.ToIExcliproalumpac().estadocurso == null) continue;
                        // CrearActuacion is given the link's current estadocurso and estadofinal,
                        // with bAgenda false.
                        if (combovaloresencoincidencia.Count(x => x.valor.Contains(expcliente.ToIExcliproalumpac().estadocurso)) > 0)
                            Modelo.GestionFormativa.GestionFormativa.CrearActuacion(Instancia, numEmpresa, expcliente.ToIExclipro().inumexp, expcliente.ToIExclipro().iyear, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Cliente, expcliente.ToIExcliproalumpac().estadocurso, estadofinal, expcliente.ToIExclipro().icodcli, config, bAgenda: false);
                    }
                    // The bulk update comes after the loop, so the loop reads each link's
                    // estadocurso before this call is made.
                    ServicioExpedientes.ActualizarExcliproEstadosConOcupacion(Instancia, numEmpresa, iCodigoExp, iYear, estadofinal);
                }

                //cambiamos los estados para alumnos
                if (ServicioComun.obtenerCombovalores(Instancia, "expalumnos", "estadocurso", estadofinal).Count == 0) ServicioComun.crearComboValores(Instancia, "expalumnos", "estadocurso", estadofinal);

                // Students follow the same steps as clients, with the expalumnos combo values and
                // the student occupation states.
                var combovalores = ServicioComun.BuscarEstadosCursoConOcupacion(Instancia, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Alumno);
                var expAlumnos = ServicioExpedientes.BuscarExpalumnosPorCurso(Instancia, numEmpresa, iCodigoExp, iYear);

                foreach (var expalumno in expAlumnos)
                {
                    if (expalumno.ToIExcliproalumpac().estadocurso == null) continue;
                    if (combovalores.Where(x => x.valor.Contains(expalumno.ToIExcliproalumpac().estadocurso)).FirstOrDefault() != null)
                        Modelo.GestionFormativa.GestionFormativa.CrearActuacion(Instancia, numEmpresa, expalumno.ToIExclipro().inumexp, expalumno.ToIExclipro().iyear, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Alumno, expalumno.ToIExcliproalumpac().estadocurso, estadofinal, expalumno.ToIExclipro().icodcli, config, bAgenda: false);
                }
                ServicioExpedientes.ActualizarExpAlumnosEstadosConOcupacion(Instancia, numEmpresa, iCodigoExp, iYear, estadofinal);
            }
        }

        private void ActualizarEstadoComisiones(DataRow fila, string estado)
        {
            int iId = (int)fila["id"];
            int numEmpresa = NumEmpresa;
            if (fila.Table.Columns.Contains("empresaBD"))
                numEmpresa = (int)fila["empresaBD"];

            Estado enumEstado;
            // A status text that is not an Estado name skips the service call for that row.
            if (Enum.TryParse(estado, out enumEstado))
                ServicioComisiones.ActualizarEstadoComision(Instancia, numEmpresa, iId, enumEstado);
            NumElementosCambiados++;
        }
    }
}
