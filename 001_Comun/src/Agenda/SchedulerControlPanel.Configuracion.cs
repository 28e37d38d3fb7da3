using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraScheduler;
using Modelo.Configuracion;

namespace Comun.Agenda
{
    public partial class SchedulerControlPanel : UserControl
    {
        #region Configuración de la vista

        /// <summary>
        /// Aplica la apariencia elegida y la guarda en el registro
        /// </summary>
        public void EstablecerEstilo(string estilo)
        {
            _skinName = estilo;
            schAgenda.LookAndFeel.SkinName = estilo;
            Registro.modificarClave(CLAVE_REGISTRO, CLAVE_ESTILOS, estilo);
        }

        /// <summary>
        /// Coloca el panel informativo de la cita (emergente, arriba o abajo) y guarda la elección
        /// </summary>
        public void EstablecerPosicion(EnumPosicionPanel posicion)
        {
            _posicionPanelInformativo = posicion;
            Registro.modificarClave(CLAVE_REGISTRO, CLAVE_PANEL, posicion.ToString());
            MostrarPanelFijo();
        }

        /// <summary>
        /// Vuelve a construir el panel informativo con la cita seleccionada
        /// </summary>
        public void RecargarPanelInformativo()
        {
            MostrarPanelFijo();
        }

        /// <summary>
        /// Acción del doble clic sobre una cita; con permitirGuardarCambio se guarda en el registro
        /// </summary>
        public void EstablecerAccionDobleClick(EnumAccionDobleClick accion, bool permitirGuardarCambio = true)
        {
            _accionDoubleClick = accion;
            if (permitirGuardarCambio)
                Registro.modificarClave(CLAVE_REGISTRO, CLAVE_ACCION_DOUBLE_CLICK, accion.ToString());
        }

        /// <summary>
        /// Agrupa la agenda (ninguna, por fecha o por recurso de usuario o aula), guarda la elección
        /// y vuelve a mapear los recursos
        /// </summary>
        public void EstablecerTipoAgrupacion(SchedulerGroupType tipoAgrupacion, EnumTipoRecurso tipoRecursoAgrupado = EnumTipoRecurso.Usuario)
        {
            _tipoAgrupacion = tipoAgrupacion;
            _tipoRecursoAgrupado = tipoRecursoAgrupado;
            Registro.modificarClave(CLAVE_REGISTRO, CLAVE_TIPO_AGRUPACION, tipoAgrupacion.ToString());
            Registro.modificarClave(CLAVE_REGISTRO, CLAVE_TIPO_RECURSO_AGRUPADO, tipoRecursoAgrupado.ToString());

            schAgenda.GroupType = tipoAgrupacion;
            MapeoRecursos();
        }

        /// <summary>
        /// Con true se ven también las horas fuera del horario laboral en las vistas de día y semana laboral
        /// </summary>
        public void MostrarHorasFueraOficina(bool mostrar)
        {
            schAgenda.DayView.ShowWorkTimeOnly = !mostrar;
            schAgenda.WorkWeekView.ShowWorkTimeOnly = !mostrar;
        }

        /// <summary>
        /// Muestra u oculta el área de citas de todo el día en las vistas de día y semana laboral
        /// </summary>
        public void MostrarAreaTodoElDia(bool mostrar)
        {
            schAgenda.DayView.ShowAllDayArea = mostrar;
            schAgenda.WorkWeekView.ShowAllDayArea = mostrar;
        }

        /// <summary>
        /// Abre la configuración de las opciones favoritas del ratón de la agenda
        /// </summary>
        public void AbrirOpcionesRaton()
        {
            using (Comun.OpcionesRaton.frmConfigOpcionesRaton frmConfigOpcionesRaton = new Comun.OpcionesRaton.frmConfigOpcionesRaton(OpcionesDisponiblesRaton))
            {
                frmConfigOpcionesRaton.ShowDialog();
            }
        }

        #endregion

        #region Recursos

        /// <summary>
        /// Deja visibles las columnas de los usuarios indicados: guarda la selección en el registro y
        /// vuelve a cargar los recursos, que al cargarse la leen de allí
        /// </summary>
        public void FiltrarPorRecurso(DataTable datos, List<int> usuarios)
        {
            _listaRecursosSeleccionados = usuarios;
            GuardarRegistroRecursos();
            CargarRecursos();
        }

        /// <summary>
        /// Deja visibles las columnas de las aulas indicadas
        /// </summary>
        public void FiltrarPorRecurso(DataTable datos, List<string> aulas)
        {
            _listaAulasSeleccionadas = aulas;
            GuardarRegistroAulas();
            CargarRecursos();
        }

        #endregion
    }
}
