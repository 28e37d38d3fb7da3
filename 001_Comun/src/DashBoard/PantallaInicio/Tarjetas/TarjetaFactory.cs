/*
 * Builds the start-screen card for one indicator. Crear sends the chart and table types listed in
 * its switch to a TarjetaDashboard, sized by GetDimensionGrafico from the user's column count and
 * dashboard setting. Every other type, including the default NOINDEFINIDO, gets a plain
 * TarjetaInicio. Either card is then initialized with the query, data and indicator number before
 * it is returned.
 */
using Modelo.Entidades;
using Modelo.Entidades.Generic;
using Modelo.Gestor;
using System;
using System.Data;

namespace Comun.DashBoard.PantallaInicio.Tarjetas
{
    /// <summary>
    /// Fabrica de tarjetas
    /// Crea una tarjeta de Inicio para el indicador
    /// </summary>
    public static class TarjetaFactory
    {
        /// <summary>
        /// Devuelve tarjeta que corresponda
        /// </summary>
        public static TarjetaInicio Crear(consulta consulta,
                                        DataTable data,
                                        GestorPantallaInicio.TipoGrafico tipoGrafico = GestorPantallaInicio.TipoGrafico.NOINDEFINIDO,
                                        int numIndicador = 1,
                                        UsuX.usuPantallaInicio usuPantallaInicio = null)
        {
            // Without a usuPantallaInicio the count stays -1, so GetDimensionGrafico keeps its
            // default size of TARJETA_DOBLEFILA.
            int numColumnas = usuPantallaInicio?.numColumnas ?? -1;
            // A null usuPantallaInicio turns the always-show-dashboard option off.
            bool mostrarDashboard = usuPantallaInicio?.bVerSiempreDashboard ?? false;

            TarjetaInicio tarjeta;

            switch (tipoGrafico)
            {
                case GestorPantallaInicio.TipoGrafico.GRAFICO_BARRASAGRUPADAS_VERTICAL_2COLS:
                case GestorPantallaInicio.TipoGrafico.GRAFICO_BARRASAGRUPADAS_VERTICAL_3COLS:
                case GestorPantallaInicio.TipoGrafico.GRAFICO_BARRASAGRUPADAS_VERTICAL_4COLS:
                case GestorPantallaInicio.TipoGrafico.GRAFICO_2BARRASAGRUPADAS_3COLS:
                case GestorPantallaInicio.TipoGrafico.GRAFICO_2BARRAS_CIRCULO_4COLS:
                case GestorPantallaInicio.TipoGrafico.TABLA_DATOS:
                case GestorPantallaInicio.TipoGrafico.TABLA_PIVOT:
                case GestorPantallaInicio.TipoGrafico.CLOUD:
                case GestorPantallaInicio.TipoGrafico.ROW_KPI:
                    GestorPantallaInicio.Dimensiones dimensiones = GetDimensionGrafico(tipoGrafico, numColumnas, mostrarDashboard);
                    tarjeta = new TarjetaDashboard(tipoGrafico, dimensiones);
                    // Only in this case does the card get a resize handler, which reloads the
                    // splitter of the card that raised the event.
                    if (mostrarDashboard)
                    {
                        (tarjeta as TarjetaDashboard).MostrarDashboard = true;
                        (tarjeta as TarjetaDashboard).OnRedimensionar += delegate (object s, EventArgs e) { (s as TarjetaDashboard).RecargarSplitter(); };
                        
                    }

                    break;

                // Any type not listed above, including NOINDEFINIDO when no type is passed, falls
                // back to a plain start card with no dimensions.
                default:
                    tarjeta = new TarjetaInicio();
                    break;
            }

            // Both kinds of card are initialized here, after the dashboard options have been set.
            tarjeta.Inicializar(consulta, data, numIndicador);
            return tarjeta;
        }

        /// <summary>
        /// Devuelve un enum con la dimension que tendrá el control
        /// </summary>
        /// <param name="numColumnas"> Por defecto es -1 ya que el control se estará redimensionando dinamicamente</param>
        private static GestorPantallaInicio.Dimensiones GetDimensionGrafico(GestorPantallaInicio.TipoGrafico tipoGrafico, 
                                                                        int numColumnas = -1,
                                                                        bool mostrarDashboard = false)
        {
            // Inicializamos la dimension y la adaptamos a los parametros recibidos
            GestorPantallaInicio.Dimensiones dimensiones = GestorPantallaInicio.Dimensiones.TARJETA_DOBLEFILA;

            // A count of zero or less keeps TARJETA_DOBLEFILA, whatever the dashboard setting.
            if (numColumnas > 0)
            {
                // CLOUD never takes the left-dashboard sizes, even when the dashboard is shown.
                bool mostrarDashboardALaIzq = mostrarDashboard && tipoGrafico != GestorPantallaInicio.TipoGrafico.CLOUD;
                // For example, 8 columns with the dashboard shown gives TARJETA_TRIPLEFILA_CUATROM
                // for ROW_KPI but TARJETA_TRIPLEFILA_DOSM for CLOUD. Any other positive count,
                // such as 4, gives TARJETA_DOBLEFILA_DOSM or TARJETA_DOBLEFILA.
                if (numColumnas == 8)
                    dimensiones = mostrarDashboardALaIzq ? GestorPantallaInicio.Dimensiones.TARJETA_TRIPLEFILA_CUATROM : GestorPantallaInicio.Dimensiones.TARJETA_TRIPLEFILA_DOSM;
                else if (numColumnas == 6)
                    dimensiones = mostrarDashboardALaIzq ? GestorPantallaInicio.Dimensiones.TARJETA_DOBLEFILA_TRESM : GestorPantallaInicio.Dimensiones.TARJETA_DOBLEFILA_UNOM;
                else
                    dimensiones = mostrarDashboardALaIzq ? GestorPantallaInicio.Dimensiones.TARJETA_DOBLEFILA_DOSM : GestorPantallaInicio.Dimensiones.TARJETA_DOBLEFILA;
            }

            return dimensiones;
        }

    }
}
