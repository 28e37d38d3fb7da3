/*
 * Turns a log row with entidad, clave and tipo columns into the two display texts of a
 * LogConFormato. The constructor fills two dictionaries from the Description attributes of
 * RegistroAccionesLopd.TipoLog and TipoAccion. After that, formatting a row needs only lookups
 * plus parsing of clave, whose first '@' field chooses between an action record ("Z") and a table
 * change.
 */
using Modelo.Servicios.ServicioClientes;
using Modelo.Conversores;
using System;
using System.Collections.Generic;
using System.ComponentModel; //DescriptionAttribute
using System.Data;
using System.Reflection; //MemberInfo
using Modelo.Configuracion; //EtiquetasIni
using Modelo.Logs;

namespace Modelo.LOPD
{
    public class FormateadorLog
    {
        private Dictionary<char, string> descripcionesTipoLog;
        private Dictionary<RegistroAccionesLopd.TipoAccion, string> descripcionesTipoAccion;

        private LogConFormato datosLog;

        public FormateadorLog()
        {
            CargarDescripcionesTipos();
        }

        /// <summary>
        /// With an empty clave only tipoLog is filled. Any parsing exception, such as a malformed
        /// clave, is logged and turns both fields into "ERROR".
        /// </summary>
        public LogConFormato ObtenerFormatoDatos(DataRow fila)
        {
            try
            {
                string entidad = Convert.ToString(fila["entidad"]);

                string clave = Convert.ToString(fila["clave"]);
                string tipoLog = ObtenerDescripcionTipo(Convert.ToChar(fila["tipo"]));

                string tabla = null, descripcion = null;
                if (!Cadenas.strVacio(clave))
                {
                    string[] splitClave = clave.Split('@');
                    tabla = splitClave[0];
                    // Action keys read Z@action@table@extra, with the last two fields optional;
                    // for example, "Z@5@clientes@tipobd:2" yields action 5 and extra "tipobd:2".
                    // Both fields take the action text, then the entity either replaces it or is
                    // appended after a space.
                    if (tabla == "Z")
                    {
                        tabla = splitClave.Length > 2 ? splitClave[2] : null;
                        RegistroAccionesLopd.TipoAccion tipoAccion =(RegistroAccionesLopd.TipoAccion)Convert.ToInt32(splitClave[1]);
                        tipoLog = descripcion = ObtenerDescripcionAccion(tipoAccion, splitClave.Length > 3 ? splitClave[3] : null);
                        if (MostrarSoloEntidadEnDescripcion(tipoAccion))
                            descripcion = entidad;
                        else
                            descripcion = Cadenas.strVacio(entidad) ?  descripcion : $"{descripcion} {entidad}";
                    }
                    else
                    {
                        // Other keys start with the table name. The text is the log type followed
                        // by the entity's description, or by the table's display name when the row
                        // has no entity.
                        descripcion = $"{tipoLog} {(!Cadenas.strVacio(entidad) ? ObtenerDescripcionEntidad(tabla, entidad) : ObtenerDescripcionTabla(tabla))}";
                    }
                }
                
                datosLog.tipoLog = tipoLog;
                datosLog.descripcion = descripcion;
            }
            catch(Exception ex)
            {
                LogManager.RecordError("Error al obtener formato de datos: " + ex.ToString());
                datosLog.tipoLog = datosLog.descripcion = "ERROR";
            }

            return datosLog;
        }

        private string ObtenerDescripcionEntidad(string tabla, string entidad)
        {
            if(tabla == "clientes")
            {
                // Client entities are stored as type@name: "2@Nombre" becomes the label for client
                // type 2, a space, and "Nombre".
                string[] splitEntidad = entidad.Split('@');
                entidad = $"{EtiquetasIni.etiquetaPorTipoCliente((ServicioClientes.tipoCliente)Convert.ToInt32(splitEntidad[0]), false)} {splitEntidad[1]}";
            }

            return entidad;
        }

        private string ObtenerDescripcionTabla(string tabla)
        {
            if (Cadenas.strVacio(tabla))
                return null;

            // Display names are cached in the shared GlobalLogs.NombresTablas, so each unknown
            // table is converted once and later rows reuse the stored text.
            if (GlobalLogs.NombresTablas.ContainsKey(tabla))
                return GlobalLogs.NombresTablas[tabla];

            string nombreTabla = Cadenas.primeraMayúscula(tabla);
            GlobalLogs.NombresTablas.Add(tabla, nombreTabla);
            return nombreTabla;
        }

        private string ObtenerDescripcionTipo(char tipo)
        {
            return descripcionesTipoLog.ContainsKey(tipo) ? descripcionesTipoLog[tipo] : null;
        }

        private string ObtenerDescripcionAccion(RegistroAccionesLopd.TipoAccion tipo, string clave = null)
        {
            string strAccion = descripcionesTipoAccion.ContainsKey(tipo) ? descripcionesTipoAccion[tipo] : null;
            if (tipo == RegistroAccionesLopd.TipoAccion.AltaBaseDatos || tipo == RegistroAccionesLopd.TipoAccion.BajaBaseDatos
                || tipo == RegistroAccionesLopd.TipoAccion.AccesoBaseDatos)
            {
                // These three actions require clave to contain "tipobd:". The text after it is
                // read as a client type number, and that type's label is appended.
                string strTipoBd = clave.Split(new string[] { "tipobd:" }, StringSplitOptions.None)[1];
                strAccion = $"{strAccion} {EtiquetasIni.etiquetaPorTipoCliente((ServicioClientes.tipoCliente)Convert.ToInt32(strTipoBd), false)}";
            }

            return strAccion;
        }

        private string ObtenerDescripcionEnum(Type tipo, string nombreValor)
        {
            string descripcion = null;
            MemberInfo[] memberInfo = tipo.GetMember(nombreValor);
            if (memberInfo != null && memberInfo.Length > 0)
            {
                object[] attributos = memberInfo[0].GetCustomAttributes(typeof(DescriptionAttribute), false);

                if (attributos != null && attributos.Length > 0)
                    descripcion = ((DescriptionAttribute)attributos[0]).Description;
            }

            // Falls back to the value name when no DescriptionAttribute exists.
            descripcion = descripcion ?? nombreValor;
            return descripcion;
        }

        private void CargarDescripcionesTipos()
        {
            descripcionesTipoLog = new Dictionary<char,string>();
            Type tipoDescripcionTipoLog = typeof(RegistroAccionesLopd.TipoLog);
            foreach (RegistroAccionesLopd.TipoLog tipoLog in Enum.GetValues(tipoDescripcionTipoLog))
            {
                // Keyed by the character whose code equals the enum value, matching the single
                // character read from the tipo column.
                char c = (char)(int)tipoLog;
                descripcionesTipoLog.Add(c, ObtenerDescripcionEnum(tipoDescripcionTipoLog, Convert.ToString(tipoLog)));
            }

            descripcionesTipoAccion = new Dictionary<RegistroAccionesLopd.TipoAccion, string>();
            tipoDescripcionTipoLog = typeof(RegistroAccionesLopd.TipoAccion);
            foreach (RegistroAccionesLopd.TipoAccion tipoLog in Enum.GetValues(tipoDescripcionTipoLog))
                descripcionesTipoAccion.Add(tipoLog, ObtenerDescripcionEnum(tipoDescripcionTipoLog, Convert.ToString(tipoLog)));

        }

        private bool MostrarSoloEntidadEnDescripcion(RegistroAccionesLopd.TipoAccion tipo)
        {
            return tipo == RegistroAccionesLopd.TipoAccion.AccesoADocumento || tipo == RegistroAccionesLopd.TipoAccion.BorradoDocumento;
        }
    }
}
