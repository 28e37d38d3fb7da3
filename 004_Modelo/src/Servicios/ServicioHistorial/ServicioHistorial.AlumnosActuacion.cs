using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Modelo.Entidades;
using Modelo.Factorias;
using tipoCliente = Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente;

namespace Modelo.Servicios.ServicioHistorial
{
    public partial class ServicioHistorial
    {
        /// <summary>
        /// Alumnos apuntados a una actuación (clase) de expediente, con su nombre, teléfonos, correo
        /// y el estado del curso en el expediente (columna icodcli = código del alumno).
        /// Con verPerfil se añade una columna por cada campo visible del perfil del alumno, con
        /// nombre el id del campo (como la rejilla de alumnos de pnlPestañaClientes).
        /// </summary>
        public DataTable obtenerAlumnosActuacion(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfechaact, int linea, bool verPerfil = false)
        {
            DataTable tabla = FactoriaDAOs.SegexpAlumnosDaoSqlServer.obtenerISegexpclientesActuacion(instancia, numEmpresa, inumexp, iyear, dfechaact, linea, tipoCliente.Alumno);
            if (verPerfil && tabla != null)
                AnhadirCamposPerfil(instancia, numEmpresa, tabla);
            return tabla;
        }

        /// <summary>
        /// Clientes apuntados a una actuación (clase) de expediente.
        /// </summary>
        public DataTable ObtenerClientesActuacion(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfechaact, int linea)
        {
            return FactoriaDAOs.SegexpAlumnosDaoSqlServer.obtenerISegexpclientesActuacion(instancia, numEmpresa, inumexp, iyear, dfechaact, linea, tipoCliente.Cliente);
        }

        /// <summary>
        /// Pacientes apuntados a una actuación (clase) de expediente.
        /// </summary>
        public DataTable obtenerPacientesActuacion(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfechaact, int linea)
        {
            return FactoriaDAOs.SegexpAlumnosDaoSqlServer.obtenerISegexpclientesActuacion(instancia, numEmpresa, inumexp, iyear, dfechaact, linea, tipoCliente.Paciente);
        }

        /// <summary>
        /// Número de personas de otro tipo distinto de tipo (clientes, alumnos, terceros) apuntadas a la
        /// misma línea de actuación del expediente.
        /// </summary>
        public int MatriculadosOtroTipo(string instancia, int numEmpresa, tipoCliente tipo, int inumexp, int iyear, int linea, DateTime dfechaact)
        {
            return FactoriaDAOs.SegexpAlumnosDaoSqlServer.MatriculadosOtroTipo(instancia, numEmpresa, tipo, inumexp, iyear, linea, dfechaact);
        }

        /// <summary>
        /// Indica si la persona (alumno o paciente) está apuntada a alguna actuación ya realizada del expediente.
        /// </summary>
        public bool EntidadPerteneceAClaseRealizada(string instancia, int numEmpresa, int inumexp, int iyear, int codcli, tipoCliente tipo)
        {
            DataTable tabla = FactoriaDAOs.SegexpAlumnosDaoSqlServer.obtenerISegexpActuRealizadasclientesPorExpedienteYCliente(instancia, numEmpresa, inumexp, iyear, codcli, tipo);
            return tabla != null && tabla.Rows.Count > 0;
        }

        /// <summary>
        /// Graba el control de asistencia: cada registro (expediente, actuación, persona, campo) se
        /// actualiza con su estado si ya existe, y si no se da de alta.
        /// </summary>
        public void crearActualizarControlAsistencia(string instancia, int numEmpresa, List<ControlAsistencia> registros)
        {
            if (registros == null) return;
            foreach (ControlAsistencia ca in registros)
            {
                string estadoActual = this.HistorialClientesDao.buscarEstadoControlAsistencia(instancia, numEmpresa, ca.inumexp, ca.iyear, ca.linea, ca.campo, ca.dfechaact, ca.icodcli);
                if (estadoActual == null)
                    this.HistorialClientesDao.crearControlAsistencia(instancia, numEmpresa, ca.inumexp, ca.iyear, ca.linea, ca.campo, ca.dfechaact, ca.icodcli, ca.estado);
                else if (estadoActual != (ca.estado ?? string.Empty))
                    this.HistorialClientesDao.actualizarControlAsistencia(instancia, numEmpresa, ca.inumexp, ca.iyear, ca.linea, ca.campo, ca.dfechaact, ca.icodcli, ca.estado);
            }
        }

        private void AnhadirCamposPerfil(string instancia, int numEmpresa, DataTable tabla)
        {
            if (!tabla.Columns.Contains("icodcli")) return;
            List<int> codigos = tabla.AsEnumerable()
                .Where(f => f["icodcli"] != DBNull.Value)
                .Select(f => Convert.ToInt32(f["icodcli"]))
                .Distinct().ToList();
            var servicioPerfil = Modelo.Factorias.Servicios.ServicioPerfil;
            foreach (campoPerfil campo in servicioPerfil.obtenerListaCamposPerfil(instancia, numEmpresa, true))
            {
                string nombreColumna = campo.id.ToString();
                if (tabla.Columns.Contains(nombreColumna)) continue;
                bool esFecha = servicioPerfil.esCampoFecha(campo);
                tabla.Columns.Add(nombreColumna, esFecha ? typeof(DateTime) : typeof(string));
                if (codigos.Count == 0) continue;
                Dictionary<int, string> valores = servicioPerfil.obtenerCliValorClientes(instancia, numEmpresa, codigos, campo.id);
                if (valores == null) continue;
                foreach (DataRow fila in tabla.Rows)
                {
                    if (fila["icodcli"] == DBNull.Value) continue;
                    string valor;
                    if (!valores.TryGetValue(Convert.ToInt32(fila["icodcli"]), out valor) || string.IsNullOrEmpty(valor)) continue;
                    if (esFecha)
                    {
                        DateTime fecha;
                        if (DateTime.TryParse(valor, out fecha)) fila[nombreColumna] = fecha;
                    }
                    else
                        fila[nombreColumna] = valor;
                }
            }
        }
    }
}
