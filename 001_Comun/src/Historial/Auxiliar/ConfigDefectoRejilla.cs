/*
 * Reorders and hides the columns of the history grid according to the program version and client
 * type. The public method picks a field-name list for the clinic or training editions and passes
 * it to ReordenarGrid. Other editions, and client types with no list, get the input list back
 * unchanged. The column objects and the list passed in are modified in place.
 */
using Controles.Grid;
using Modelo.Configuracion;
using Modelo.Servicios.ServicioClientes;
using System.Collections.Generic;
using System.Linq;

namespace Comun.Historial.Auxiliar
{
    public static class ConfigDefectoRejilla
    {
        #region Campos estáticos

        /// <summary>
        /// Field names in display order for the patient history grid in clinic editions. A name
        /// with no matching column is skipped.
        /// </summary>
        private static readonly List<string>
            ConfigRejillaHistoPacientesOdontologos = new List<string>
            {
                "sel", "alertas", "dfechaact", "sactuacion", "usuario", "acturealizada", "fecharealizacion", "agenda", 
                "horainiact", "horafinact", "tiempo", "ImgNotas", "ImgAdj", "ImgMail", "tipo"
            };

        /// <summary>
        /// Order used when the clinic grid shows treatments; it adds the "dientes" and "cara"
        /// fields.
        /// </summary>
        private static readonly List<string> ConfigRejillaTratamientosPacientesOdontologos = new List<string>()
        {
            "sel", "dfechaact", "sactuacion", "usuario", "acturealizada", "fecharealizacion", "ImgNotas", "dientes",
            "cara"
        };

        private static readonly List<string> ConfigRejillaTratamientosAlumnosFormacion = new List<string>()
        {
            "sel", "alertas", "dfechaact", "sactuacion", "usuario", "tipo", "acturealizada", "fecharealizacion", "ImgNotas",
            "ImgAdj", "ImgMail", "agenda", "horainiact", "horafinact", "tiempo"
        };
        #endregion

        /// <summary>
        /// Both clinic editions share one mapping, and only they read columnasTratamientos.
        /// </summary>
        public static List<IColumnaGrid> ObtenerColumnasrejillaHistorialOrdenadasPorColectivo(List<IColumnaGrid> listadoColumnas, ServicioClientes.tipoCliente tipoBd, bool columnasTratamientos)
        {
            switch (ObtenerConfiguracion.versionPrograma)
            {
                case ObtenerConfiguracion.version.GestJuri:
                    return listadoColumnas;

                case ObtenerConfiguracion.version.GJDespachos:
                    return listadoColumnas;

                case ObtenerConfiguracion.version.GestJuriClinicas:
                    return ReordenarGrid(listadoColumnas, ObtenerConfiguracionHistorialClinicas(tipoBd, columnasTratamientos));

                case ObtenerConfiguracion.version.GestJuriClinicasLimitado:
                    return ReordenarGrid(listadoColumnas, ObtenerConfiguracionHistorialClinicas(tipoBd, columnasTratamientos));

                case ObtenerConfiguracion.version.GestJuriFormacion:
                    return ReordenarGrid(listadoColumnas, ObtenerConfiguracionHistorialFormacion(tipoBd));

                case ObtenerConfiguracion.version.AsesoriaLitigiosMutua:
                    break;

                case ObtenerConfiguracion.version.GestJuriGestion:
                    break;
            }
            return listadoColumnas;
        }

        /// <summary>
        /// Returns null for any client type other than Paciente, which ReordenarGrid treats as
        /// keeping the original order.
        /// </summary>
        private static List<string> ObtenerConfiguracionHistorialClinicas(ServicioClientes.tipoCliente tipoBd, bool columnasTratamientos)
        {
            switch (tipoBd)
            {
                case ServicioClientes.tipoCliente.Paciente:
                    return columnasTratamientos ? ConfigRejillaTratamientosPacientesOdontologos : ConfigRejillaHistoPacientesOdontologos;
            }

            return null;
        }

        private static List<string> ObtenerConfiguracionHistorialFormacion(ServicioClientes.tipoCliente tipoBd)
        {
            switch (tipoBd)
            {
                case ServicioClientes.tipoCliente.Alumno:
                    return ConfigRejillaTratamientosAlumnosFormacion;
            }

            return null;
        }

        /// <summary>
        /// Example: with columns [a,b,c,d] and campos [c,x,a], the result is [c,a,b,d]. Here c and
        /// a are visible, b and d are hidden, and x is ignored.
        /// </summary>
        private static List<IColumnaGrid> ReordenarGrid(List<IColumnaGrid> listaOriginal, List<string> campos)
        {
            if (campos == null)
                return listaOriginal;

            var listaOrdenada = new List<IColumnaGrid>();

            //Pone invisible a todos los elementos
            listaOriginal.ForEach(x => x.Visible = false);

            foreach (string campo in campos)
            {
                var actual = listaOriginal.FirstOrDefault(x => x.Campo == campo);

                if (actual == null)
                    continue;

                actual.Visible = true;
                listaOrdenada.Add(actual);
                // Removing each match makes a repeated field name find nothing the second time. It
                // also leaves listaOriginal holding only the unmatched columns for AddRange.
                listaOriginal.Remove(actual);
            }
            listaOrdenada.AddRange(listaOriginal);

            return listaOrdenada;
        }
    }
}
