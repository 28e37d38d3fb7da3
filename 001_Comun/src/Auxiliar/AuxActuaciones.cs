using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Comun.Historial;
using Modelo.Contexto;
using Modelo.Entidades;

namespace Comun.Auxiliar
{
    using static Modelo.Factorias.Servicios;

    /// <summary>
    /// Apertura y creación de actuaciones desde los listados (rejillas, agenda, fichas).
    /// </summary>
    public static partial class AuxActuaciones
    {
        /// <summary>
        /// Formulario de edición de la actuación guardada que indican los datos (ver
        /// frmEditarActuacion.CrearFormularioEditarActuacion); null si ya hay una ventana abierta con ella.
        /// </summary>
        public static frmEditarActuacion CrearFormEditarActu(ContextoUsu contexto, Dictionary<string, object> datos, OpcionesEditarActuacion opciones = null)
        {
            return frmEditarActuacion.CrearFormularioEditarActuacion(contexto, datos, opciones ?? new OpcionesEditarActuacion());
        }

        /// <summary>
        /// Abre en modal la actuación indicada por sus claves o por "idActuExp" (id de la actuación de
        /// expediente); actuacionGuardada se llama al guardarla.
        /// </summary>
        public static void ModificarActuacion(ContextoUsu contexto, Dictionary<string, object> parametros, IWin32Window propietario, frmEditarActuacion.ActuacionGuardadaHandler actuacionGuardada)
        {
            OpcionesEditarActuacion opciones = new OpcionesEditarActuacion();
            Dictionary<string, object> datos = parametros;
            if (parametros.ContainsKey("idActuExp"))
            {
                segexp actuacion = ServicioHistorial.buscarActuacionExpediente(contexto.instancia, contexto.numEmpresa, Convert.ToInt32(parametros["idActuExp"]));
                if (actuacion == null) return;
                opciones.actuacionBD = actuacion;
                datos = new Dictionary<string, object>
                {
                    { "inumexp", actuacion.inumexp }, { "iyear", actuacion.iyear }, { "dfechaact", actuacion.dfechaact }, { "linea", actuacion.linea }
                };
            }

            frmEditarActuacion frm = CrearFormEditarActu(contexto, datos, opciones);
            if (frm == null) return;
            if (actuacionGuardada != null) frm.ActuacionGuardada += actuacionGuardada;
            frm.ShowDialog(propietario);
        }

        /// <summary>
        /// Si la fila de actuación pertenece a una serie periódica (tiene la clave de la actuación origen).
        /// </summary>
        public static bool EsPeriodica(DataRow fila)
        {
            return fila != null && fila.Table.Columns.Contains("dfechaact_per") && fila.Table.Columns.Contains("linea_per")
                && fila["dfechaact_per"] != DBNull.Value && fila["linea_per"] != DBNull.Value;
        }
    }
}
