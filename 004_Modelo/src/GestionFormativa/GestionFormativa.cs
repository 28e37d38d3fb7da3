using System.Collections.Generic;
using System.Data;
using Modelo.Entidades;

namespace Modelo.GestionFormativa
{
    /// <summary>
    /// Training management (courses and their enrolments).
    /// </summary>
    public static class GestionFormativa
    {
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
    }
}
