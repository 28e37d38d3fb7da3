/*
 * Declares the operations on filtro records and gestorcolumna columns: reading them by gestor
 * type, group, database, id or name, and creating or removing their links to groups and databases.
 * Every member takes the instancia string first, and none takes a company number, unlike the
 * company-scoped DAOs beside it.
 */
using System.Collections.Generic;
using System.Data;
using Modelo.Entidades;

namespace Modelo.DAOs.GestorConsultasDao
{
    public interface IGestorConsultasDao
    {
        void borrarFiltro(string instancia, int id);
        DataTable obtenerFiltros(string instancia, int idTipoGestor);
        List<filtro> obtenerListaFiltros(string instancia, int idTipoGestor);
        List<filtro> obtenerFiltrosPorGrupo(string instancia, int idgrupo);
        List<filtro> obtenerFiltrosPorGrupo(string instancia, int idgrupo, int tipo);
        /// <summary>
        /// obtenerFiltrosPorBD is overloaded on an int id or a string, and buscarFiltro on an id or
        /// a type plus name, so the argument types choose which member runs.
        /// </summary>
        List<filtro> obtenerFiltrosPorBD(string instancia, int basedatosId);
        List<filtro> obtenerFiltrosPorBD(string instancia, string basedatos);
        filtro buscarFiltro(string instancia, int id);
        filtro buscarFiltro(string instancia, int idtipogestor, string nombre);
        filtro buscarFiltroPorCampo(string instancia, int idTipoGestor, string campo);
        filtro buscarUltimoFiltro(string instancia);
        int crearAsociacionConGrupo(string instancia, int idfiltro, int idgrupo);
        int borrarAsociacionConGrupo(string instancia, int idgrupo);
        int borrarAsociacionConGrupo(string instancia, int idgrupo, int idfiltro);
        int crearAsociacionConBD(string instancia, int idfiltro, int idbasedatos);
        int borrarAsociacionConBD(string instancia, int idfiltro, int idbasedatos);
        List<filtro> obtenerListaFechas(string instancia, int idtipogestor, int codusu);
        List<filtro> obtenerListaFiltrosPorConsulta(string instancia, int idtipogestor, int idConsulta, int idGrupo, int codusu);
        int crearColumna(string instancia, gestorcolumna columna, bool usarIdColumnaBase = true);
    }
}
