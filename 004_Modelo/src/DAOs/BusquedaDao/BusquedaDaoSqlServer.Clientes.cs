using System.Collections.Generic;
using System.Data;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;

namespace Modelo.DAOs.BusquedaDao
{
    public partial class BusquedaDaoSqlServer
    {
        /// <summary>
        /// Clientes que cumplen los filtros de param. Con icodtrabajador, sólo los asignados a ese trabajador; con filtroCentros,
        /// sólo los de esos centros; con listaCamposPerfil, además los filtros de esos campos del perfil.
        /// </summary>
        public DataTable obtenerClientes(string instancia, int numEmpresa, clibusc param, int? icodtrabajador, List<int> filtroCentros, List<campoPerfil> listaCamposPerfil)
        {
            List<Parametro> parametros = new List<Parametro>();
            string condiciones = "";
            string joinPerfil = "";

            if (icodtrabajador.HasValue)
            {
                condiciones += " AND C.icodcli IN (SELECT icodcli FROM clitrabajadores WHERE icodclitrabajador = @icodtrabajador) ";
                parametros.Add(new Parametro(DbType.Int32, "icodtrabajador", icodtrabajador.Value));
            }

            if (filtroCentros != null && filtroCentros.Count > 0)
                condiciones += " AND C.icodcli IN (SELECT icodcli FROM CentrosClientes WHERE idcentro IN (" + string.Join(",", filtroCentros) + ")) ";

            if (listaCamposPerfil != null && listaCamposPerfil.Count > 0)
            {
                joinPerfil = " LEFT JOIN (" + consultaValoresPerfil(listaCamposPerfil) + ") perfil ON perfil.icodcli = C.icodcli ";
                KeyValuePair<string, List<Parametro>> condicionesPerfil = ConstruirCondicionesPerfil(param, listaCamposPerfil);
                condiciones += condicionesPerfil.Key;
                parametros.AddRange(condicionesPerfil.Value);
            }

            string consulta = "SELECT c.* FROM (SELECT C.* FROM clientes C" + joinPerfil + " WHERE 1 = 1 " + condiciones + ") c " +
                "LEFT JOIN clivencimientos cliven ON cliven.icodcli = c.icodcli ";
            return obtenerClientesFiltradosCustomQuery(instancia, numEmpresa, param, consulta, parametros);
        }

        /// <summary>
        /// Clientes que cumplen los filtros de param, una fila por cada dirección de correo de su lista de correos.
        /// </summary>
        public DataTable obtenerClientesCMails(string instancia, int numEmpresa, clibusc param)
        {
            string consulta = "SELECT c.*, D.email as emaillista, D.principal as emailprincipal FROM clientes c " +
                "LEFT JOIN diremailcli D ON D.icodcli = c.icodcli " +
                "LEFT JOIN clivencimientos cliven ON cliven.icodcli = c.icodcli ";
            return obtenerClientesFiltradosCustomQuery(instancia, numEmpresa, param, consulta);
        }

        /// <summary>
        /// Alumnos que cumplen los filtros de param, una fila por cada tutor (cliente del alumno en clialumnos).
        /// </summary>
        public DataTable obtenerAlumnosCTutores(string instancia, int numEmpresa, clibusc param)
        {
            string consulta = "SELECT c.*, T.icodcli as icodclitutor, T.snombrecli as nombretutor, T.snifcli as niftutor, " +
                "T.stelefonocli as telefonotutor, T.smovilcli as moviltutor, T.email as emailtutor FROM clientes c " +
                "LEFT JOIN clialumnos CA ON CA.icodalumnos = c.icodcli " +
                "LEFT JOIN clientes T ON T.icodcli = CA.icodcli " +
                "LEFT JOIN clivencimientos cliven ON cliven.icodcli = c.icodcli ";
            return obtenerClientesFiltradosCustomQuery(instancia, numEmpresa, param, consulta);
        }

        /// <summary>
        /// Valores del perfil de cada cliente, una columna por campo: [id] con el valor del campo y, en los de
        /// selección múltiple, la columna de sus valores separados por "; ".
        /// </summary>
        private string consultaValoresPerfil(List<campoPerfil> listaCamposPerfil)
        {
            string consulta = "SELECT P.icodcli";
            foreach (campoPerfil campo in listaCamposPerfil)
            {
                if (campo.Tipo == campoPerfil.TipoCampo.SeleccionMultiple)
                    consulta += string.Format(", STUFF((SELECT '; ' + L.valor FROM clilistavalores L WHERE L.icodcli = P.icodcli AND L.campo = '{0}' FOR XML PATH('')), 1, 2, '') as {0}", campo.CampoComboValores);
                else
                    consulta += string.Format(", (SELECT TOP 1 V.valor FROM cliValoresPerfil V WHERE V.icodcli = P.icodcli AND V.idcampo = {0}) as [{0}]", campo.id);
            }
            return consulta + " FROM clientes P";
        }
    }
}
