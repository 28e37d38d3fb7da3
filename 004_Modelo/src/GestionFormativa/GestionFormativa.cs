using System.Collections.Generic;
using System.Data;
using Modelo.Entidades;

namespace Modelo.GestionFormativa
{
    /// <summary>
    /// Training management (courses and their enrolments).
    /// </summary>
    public static partial class GestionFormativa
    {
        /// <summary>
        /// Nombre de columna con los caracteres que las consultas de evaluaciones y control de asistencia escapan ([ ] ; *) devueltos a su forma.
        /// </summary>
        public static string escaparNombreColumnaCA(string nombreColumna)
        {
            return nombreColumna.Replace("/{/", "[").Replace("/}/", "]").Replace("/¨/", ";").Replace("/#/", "*");
        }

        /// <summary>
        /// Tabla de la relación del curso con las fichas del tipo (la de sus estados de curso): exclipro, expalumnos o exppacientes;
        /// null para otros tipos.
        /// </summary>
        public static string ObtenerTablaPorTipoCliente(Servicios.ServicioClientes.ServicioClientes.tipoCliente tipo)
        {
            switch (tipo)
            {
                case Servicios.ServicioClientes.ServicioClientes.tipoCliente.Cliente:
                    return "exclipro";
                case Servicios.ServicioClientes.ServicioClientes.tipoCliente.Alumno:
                    return "expalumnos";
                case Servicios.ServicioClientes.ServicioClientes.tipoCliente.Paciente:
                    return "exppacientes";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Gives the company its own copy of the common values of tabla.campo (the enrolment
        /// states of a course), so they can be changed for that company. The states the common
        /// table marks with selec2 &gt; 0 (those counted as enrolled) are copied as bloqueado.
        /// A company that already has its own values keeps them. Returns the company's values.
        /// </summary>
        public static DataTable ObtenerEstadosComunMatricula(string instancia, int numEmpresa, string tabla, string campo)
        {
            if (Factorias.Servicios.ServicioComun.obtenerCombovaloresUsu(instancia, numEmpresa, tabla, campo).Count > 0)
                return Factorias.Servicios.ServicioComun.obtenerDatosComboValoresUsu(instancia, numEmpresa, tabla, campo);
            List<combovalores> comunes = Factorias.Servicios.ServicioComun.obtenerCombovalores(instancia, tabla, campo, "");
            foreach (combovalores comun in comunes)
            {
                combovaloresusu valor = new combovaloresusu();
                valor.tabla = tabla;
                valor.campo = campo;
                valor.valor = comun.valor;
                valor.tipo = comun.tipo;
                valor.bloqueado = (comun.selec2 ?? 0) > 0;
                valor.id = Factorias.Servicios.ServicioComun.crearComboValoresUsu(instancia, numEmpresa, valor);
            }
            return Factorias.Servicios.ServicioComun.obtenerDatosComboValoresUsu(instancia, numEmpresa, tabla, campo);
        }

        /// <summary>
        /// Deja en el historial del curso una actuación con el cambio de estado del cliente o alumno icodcli.
        /// </summary>
        public static int CrearActuacion(string instancia, int numEmpresa, int inumexp, int iyear, Servicios.ServicioClientes.ServicioClientes.tipoCliente tipo,
            string estadoAnterior, string estadoNuevo, int icodcli, config config, bool bAgenda = true)
        {
            segexp actuacion = new segexp();
            actuacion.inumexp = inumexp;
            actuacion.iyear = iyear;
            actuacion.icodcli = icodcli;
            actuacion.dfechaact = System.DateTime.Today;
            actuacion.sactuacion = string.Format("Cambio de estado de {0}: de {1} a {2}", tipo, estadoAnterior, estadoNuevo);
            actuacion.agenda = (short)(bAgenda ? 1 : 0);
            return Factorias.Servicios.ServicioHistorial.crearActuacionExpediente(instancia, numEmpresa, actuacion);
        }

        /// <summary>
        /// Recalcula los indicadores de ocupación del curso en su resumen: plazas ocupadas (las personas del
        /// curso en un estado que cuenta como plaza) y plazas disponibles (el máximo del curso, campotipo1,
        /// menos las ocupadas; vacío si el curso no tiene máximo).
        /// </summary>
        public static void RecalcularIndicadoresOcupacionCursos(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            int ocupadas = Factorias.Servicios.ServicioExpedientes.PlazasOcupadasCurso(instancia, numEmpresa, inumexp, iyear);
            object maximo = Factorias.Servicios.ServicioExpedientes.obtenerExpedienteCampo(instancia, numEmpresa, inumexp, iyear, "campotipo1");
            int plazas;
            int? disponibles = maximo != null && int.TryParse(maximo.ToString(), out plazas) ? plazas - ocupadas : (int?)null;
            Factorias.Servicios.ServicioExpedientesResumen.ActualizarIndicadoresOcupacion(instancia, numEmpresa, inumexp, iyear, ocupadas, disponibles);
        }

        /// <summary>
        /// Estado de curso con el que se dan de alta en una clase las fichas que aún no están en el curso:
        /// matriculadas o, si no quedan plazas, pendientes de matricular.
        /// </summary>
        public enum EstadoCurso
        {
            [System.ComponentModel.Description(Servicios.ServicioExpedientes.ServicioExpedientes.ESTADOMATRICULADO)]
            MATRICULADO,
            [System.ComponentModel.Description(Servicios.ServicioExpedientes.ServicioExpedientes.ESTADOPENDIENTEDEMATRICULAR)]
            TRAMITADO
        }

        /// <summary>
        /// La clase está completa cuando los asistentes de la rejilla más los de otro tipo llegan a las plazas
        /// (sin plazas indicadas no hay límite).
        /// </summary>
        public static bool ControlOcupacionClaseCompleta(string instancia, int numEmpresa, int inumexp, int iyear, Servicios.ServicioClientes.ServicioClientes.tipoCliente tipo,
            int matriculadosDeOtroTipo, int plazas, out string error, int numConfirmados)
        {
            error = "";
            if (plazas <= 0 || numConfirmados + matriculadosDeOtroTipo < plazas)
                return false;
            error = string.Format("La clase está completa. Plazas: {0}", plazas);
            return true;
        }

        public static bool controlOcupacionMaxConfirmadosSuperado(int numConfirmados, int numAñadir, int plazas)
        {
            return plazas > 0 && numConfirmados + numAñadir > plazas;
        }

        /// <summary>
        /// Cierto cuando los de la rejilla, los pendientes de matricular en ella y los nuevos sin matrícula superan
        /// las plazas; si entre los nuevos hay fichas sin matrícula, error pregunta si darlas de alta como pendientes.
        /// </summary>
        public static bool ControlOcupacionMaxMatriculadosSuperado(string instancia, Servicios.ServicioClientes.ServicioClientes.tipoCliente tipo, int plazas,
            int numConfirmados, int numPendientesEnRejilla, int numNoMatriculados, string nombresNoMatriculados, out string error)
        {
            error = "";
            if (plazas <= 0 || numConfirmados + numPendientesEnRejilla + numNoMatriculados <= plazas)
                return false;
            if (numNoMatriculados > 0)
                error = string.Format("No quedan plazas para matricular en el curso a:{0}\n\n¿Deseas añadirlos con el estado {1}?",
                    nombresNoMatriculados, Servicios.ServicioExpedientes.ServicioExpedientes.ESTADOPENDIENTEDEMATRICULAR);
            return true;
        }

        /// <summary>
        /// Tipo de actuación de las clases: el primer valor de controlasistencia.tipoact ("" si no hay).
        /// </summary>
        public static string obtenerActuacionPredefinida(string instancia, int numEmpresa)
        {
            List<string> tipos = Factorias.Servicios.ServicioComun.obtenerComboValores(instancia, numEmpresa, "controlasistencia", "tipoact", false);
            return tipos.Count > 0 ? tipos[0] ?? "" : "";
        }

        public enum TipoCambioEstado
        {
            Ninguno,
            AltaMasiva,
            Baja
        }

        /// <summary>
        /// Guarda el estado de curso y las fechas de matrícula y baja del enlace de la ficha con el curso.
        /// tipoCambio: Baja si pasa a Baja, AltaMasiva si pasa a un estado que ocupa plaza desde otro que no,
        /// Ninguno en otro caso. maxAlumnos: plazas del curso (campotipo1; 0 si no tiene). text: aviso si el
        /// curso queda por encima de sus plazas.
        /// </summary>
        public static bool GuardarDatosCurso(string instancia, int numEmpresa, config config, string estadoAntiguo, string estadoNuevo, System.DateTime? fechaMatricula,
            System.DateTime? fechaBaja, Servicios.ServicioClientes.ServicioClientes.tipoCliente tipo, IExcliproalumpac enlace, out TipoCambioEstado tipoCambio,
            out int maxAlumnos, out string text, bool esTraspaso = false)
        {
            var servicio = Factorias.Servicios.ServicioExpedientes;
            text = "";
            enlace.estadocurso = estadoNuevo;
            enlace.dfmatricula = fechaMatricula;
            enlace.dfechabaja = fechaBaja;
            if (enlace is exclipro)
                servicio.actualizarExclipro(instancia, numEmpresa, (exclipro)enlace);
            else if (enlace is expalumnos)
                servicio.actualizarExpalumnos(instancia, numEmpresa, (expalumnos)enlace);
            else if (enlace is exppacientes)
                servicio.actualizarExppacientes(instancia, numEmpresa, (exppacientes)enlace);

            tipoCambio = TipoCambioEstado.Ninguno;
            if (estadoNuevo != estadoAntiguo)
            {
                if (estadoNuevo == Servicios.ServicioExpedientes.ServicioExpedientes.ESTADOBAJA)
                    tipoCambio = TipoCambioEstado.Baja;
                else if (servicio.EsEstadoCursoContable(instancia, estadoNuevo, tipo, numEmpresa) && !servicio.EsEstadoCursoContable(instancia, estadoAntiguo, tipo, numEmpresa))
                    tipoCambio = TipoCambioEstado.AltaMasiva;
            }

            object maximo = servicio.obtenerExpedienteCampo(instancia, numEmpresa, enlace.inumexp, enlace.iyear, "campotipo1");
            if (maximo == null || !int.TryParse(maximo.ToString(), out maxAlumnos))
                maxAlumnos = 0;
            if (maxAlumnos > 0 && tipoCambio == TipoCambioEstado.AltaMasiva && servicio.PlazasOcupadasCurso(instancia, numEmpresa, enlace.inumexp, enlace.iyear) > maxAlumnos)
                text = string.Format("Se ha superado el número máximo de plazas del curso ({0})", maxAlumnos);
            return true;
        }

        /// <summary>
        /// Apunta a la ficha icodcli (cliente, alumno o paciente según tipo) como asistente confirmado de la actuación
        /// dfechaact/linea del curso, si no lo está ya.
        /// </summary>
        public static void GrabarISegexpClientes(string instancia, int numEmpresa, int inumexp, int iyear, System.DateTime dfechaact, int linea, int icodcli,
            Servicios.ServicioClientes.ServicioClientes.tipoCliente tipo, config config)
        {
            if (Factorias.FactoriaDAOs.SegexpAlumnosDaoSqlServer.buscarISegexpclientesPorClave(instancia, numEmpresa, icodcli, inumexp, iyear, dfechaact, linea, tipo) != null)
                return;
            ISegexpClientes asistente;
            switch (tipo)
            {
                case Servicios.ServicioClientes.ServicioClientes.tipoCliente.Alumno:
                    asistente = new segexpAlumnos() { icodalum = icodcli };
                    break;
                case Servicios.ServicioClientes.ServicioClientes.tipoCliente.Paciente:
                    asistente = new segexpPacientes() { icodpac = icodcli };
                    break;
                default:
                    asistente = new segexpClientes() { icodcli = icodcli };
                    break;
            }
            asistente.inumexp = inumexp;
            asistente.iyear = iyear;
            asistente.dfechaact = dfechaact;
            asistente.linea = linea;
            asistente.confirmado = 1;
            Factorias.Servicios.ServicioHistorial.crearISegexpclientes(instancia, numEmpresa, asistente);
        }

        public static void GestionarClientesenClases(string instancia, int numEmpresa, config config, IExcliproalumpac enlace, Servicios.ServicioClientes.ServicioClientes.tipoCliente tipo,
            int maxAlumnos, string estado, string tipoActHorario, System.DateTime fechaInicial, DataTable actuaciones, TipoCambioEstado tipoCambio, out string diasNoAnadidos)
        {
            GestionarClientesenClases(instancia, numEmpresa, config, enlace.inumexp, enlace.iyear, new List<int> { enlace.icodcli }, tipo, maxAlumnos, estado, tipoActHorario,
                fechaInicial, actuaciones, tipoCambio, out diasNoAnadidos, false);
        }

        /// <summary>
        /// Da de alta (AltaMasiva) o quita (Baja) a las fichas en las clases no realizadas del curso del tipo de actuación
        /// tipoActHorario desde fechaInicial. En las altas, una clase que ya tiene maxAlumnos asistentes (de cualquier tipo)
        /// no admite más: su fecha se devuelve en diasNoAnadidos, una por línea.
        /// </summary>
        public static void GestionarClientesenClases(string instancia, int numEmpresa, config config, int inumexp, int iyear, List<int> listaIcodcli,
            Servicios.ServicioClientes.ServicioClientes.tipoCliente tipo, int maxAlumnos, string estado, string tipoActHorario, System.DateTime fechaInicial,
            DataTable actuaciones, TipoCambioEstado tipoCambio, out string diasNoAnadidos, bool altaMultiple)
        {
            diasNoAnadidos = "";
            if (actuaciones == null || tipoCambio == TipoCambioEstado.Ninguno)
                return;
            var dao = Factorias.FactoriaDAOs.SegexpAlumnosDaoSqlServer;
            foreach (DataRow actuacion in actuaciones.Rows)
            {
                if (actuacion["tipo"]?.ToString() != tipoActHorario) continue;
                if (actuacion["acturealizada"] != System.DBNull.Value && System.Convert.ToInt32(actuacion["acturealizada"]) == 1) continue;
                System.DateTime dfechaact = System.Convert.ToDateTime(actuacion["dfechaact"]);
                if (dfechaact.Date < fechaInicial.Date) continue;
                int linea = System.Convert.ToInt32(actuacion["linea"]);

                if (tipoCambio == TipoCambioEstado.Baja)
                {
                    foreach (int icod in listaIcodcli)
                        dao.eliminarISegexpclientesPorClave(instancia, numEmpresa, icod, inumexp, iyear, dfechaact, linea, tipo);
                    continue;
                }

                int ocupadas = dao.obtenerISegexpclientesActuacion(instancia, numEmpresa, inumexp, iyear, dfechaact, linea, tipo).Rows.Count
                               + dao.MatriculadosOtroTipo(instancia, numEmpresa, tipo, inumexp, iyear, linea, dfechaact);
                bool completa = false;
                foreach (int icod in listaIcodcli)
                {
                    if (dao.buscarISegexpclientesPorClave(instancia, numEmpresa, icod, inumexp, iyear, dfechaact, linea, tipo) != null) continue;
                    if (maxAlumnos > 0 && ocupadas >= maxAlumnos)
                    {
                        completa = true;
                        continue;
                    }
                    GrabarISegexpClientes(instancia, numEmpresa, inumexp, iyear, dfechaact, linea, icod, tipo, config);
                    ocupadas++;
                }
                if (completa)
                    diasNoAnadidos += dfechaact.ToString() + System.Environment.NewLine;
            }
        }
    }
}
