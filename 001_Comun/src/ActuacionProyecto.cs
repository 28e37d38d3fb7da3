/*
 * Holds one project action (client, dates, times, description, notes, users, contact, agenda slot,
 * flags and colour) as a serializable object built from a database row. The static obtenerListado
 * walks a DataTable and hands each row to parsear. parsear casts the required columns directly and
 * reads the optional ones through the nullable helpers of FactoriaConexionSqlServer. Two computed
 * properties give a display string for the date and time and return the notes as RTF.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Modelo.Entidades;
using Modelo.DAOs.Factorias;

namespace Comun
{
    [Serializable]
    public class ActuacionProyecto
    {
        public int id { get; set; }
        public int icodcli { get; set; }
        public int linea { get; set; }
        public DateTime fecha { get; set; }
        public DateTime hora { get; set; }
        public string descripcion { get; set; }
        public string notas { get; set; }
        public int idproyecto { get; set; }
        public int rownumber { get; set; }
        public int subusu { get; set; }
        public string usuario { get; set; }
        public int? modusu { get; set; }
        public string ultimousuario { get; set; }
        public int? respusu { get; set; }
        public string responsable { get; set; }
        public int codcontacto { get; set; }
        public string contacto { get; set; }
        public string estado { get; set; }
        public bool agendada { get; set; }
        public DateTime fechaAgenda { get; set; }
        public DateTime horaInicioAgenda { get; set; }
        public DateTime horaFinalAgenda { get; set; }
        public bool automatica { get; set; }
        public actuaci predefinida { get; set; }

        /// <summary>
        /// Joins only the date part of fecha with only the time part of hora, as
        /// day/month/four-digit year, a space, then 24-hour hours:minutes.
        /// </summary>
        public string TextoFecha
        {
            get
            {
                return fecha.ToString("dd/MM/yyyy") + " " + hora.ToString("HH:mm");
            }
        }

        public bool realizada { get; set; }

        public string Rtf
        {
            get
            {
                // Returns notas unchanged when it already parses as RTF; otherwise the catch
                // treats it as plain text and returns the RTF the control generates for it. Each
                // read creates one or two WinForms controls.
                string rtf = notas;

                // Comprobar si ya es RTF, si no lo convierte a RTF y lo devuelve
                try
                {
                    using (var texto = new System.Windows.Forms.RichTextBox())
                    {
                        texto.Rtf = notas;
                    }
                }
                catch (Exception)
                {
                    using (var texto = new System.Windows.Forms.RichTextBox())
                    {
                        texto.Text = notas;
                        rtf = texto.Rtf;
                    }
                }

                return rtf;
            }
        }

        /// <summary>
        /// Stays null when the column is null, so callers must handle a missing colour.
        /// </summary>
        public decimal? backcolor { get; set; }

        /// <summary>
        /// Keeps the table's row order, and an empty table gives an empty list. If parsear throws
        /// on any row, the whole call fails and no partial list is returned.
        /// </summary>
        public static List<ActuacionProyecto> obtenerListado(DataTable datos)
        {
            List<ActuacionProyecto> lista = new List<ActuacionProyecto>();

            foreach (DataRow row in datos.Rows)
                lista.Add(parsear(row));

            return lista;
        }

        public static ActuacionProyecto parsear(DataRow row)
        {
            var actuacionProyecto = new ActuacionProyecto();

            // These direct casts throw when the column is DBNull or holds another type, so these
            // columns must always be filled. id, codcontacto and predefinida are never set here
            // and keep their defaults.
            actuacionProyecto.icodcli = (int)row["icodcli"];
            actuacionProyecto.fecha = (DateTime)row["dfechanotificacion"];
            actuacionProyecto.fechaAgenda = (DateTime)row["dfechaact"];
            actuacionProyecto.linea = (int)row["linea"];
            actuacionProyecto.descripcion = row["sactuacion"].ToString();
            actuacionProyecto.idproyecto = (int)row["idproyecto"];
            actuacionProyecto.subusu = (int)row["subusu"];
            actuacionProyecto.rownumber = (int)row["rownumber"];
            actuacionProyecto.usuario = FactoriaConexionSqlServer.getNullableString(row["usuario"]);
            actuacionProyecto.contacto = FactoriaConexionSqlServer.getNullableString(row["nombrecontacto"]);
            actuacionProyecto.estado = FactoriaConexionSqlServer.getNullableString(row["estadoactu"]);
            actuacionProyecto.notas = FactoriaConexionSqlServer.getNullableString(row["notas"]);
            // A null time falls back to midnight on the fixed base date, so TextoFecha then shows
            // 00:00 for the time.
            actuacionProyecto.hora = FactoriaConexionSqlServer.getNullableDateTime(row["horainicio"]) ?? new DateTime(1899, 12, 30, 00, 00, 00);
            actuacionProyecto.horaInicioAgenda = FactoriaConexionSqlServer.getNullableDateTime(row["horainiact"]) ?? new DateTime(1899, 12, 30, 00, 00, 00);
            actuacionProyecto.horaFinalAgenda = FactoriaConexionSqlServer.getNullableDateTime(row["horafinact"]) ?? new DateTime(1899, 12, 30, 00, 00, 00);
            // Only a stored value of exactly 1 gives true; null or any other number gives false.
            actuacionProyecto.agendada = FactoriaConexionSqlServer.getNullableShort(row["agenda"]) == 1 ? true : false;
            actuacionProyecto.modusu = FactoriaConexionSqlServer.getNullableInt(row["modusu"]);
            actuacionProyecto.ultimousuario = FactoriaConexionSqlServer.getNullableString(row["ultimousuario"]);
            // A null compares unequal to true, so a null value also yields false.
            actuacionProyecto.automatica = FactoriaConexionSqlServer.getNullableBool(row["automatica"]) == true ? true : false;
            actuacionProyecto.respusu = FactoriaConexionSqlServer.getNullableInt(row["respusu"]);
            actuacionProyecto.responsable = FactoriaConexionSqlServer.getNullableString(row["responsable"]);
            // This uses the same rule as agendada: only 1 counts as done.
            actuacionProyecto.realizada = FactoriaConexionSqlServer.getNullableShort(row["acturealizada"]) == 1 ? true : false;
            actuacionProyecto.backcolor = FactoriaConexionSqlServer.getNullableDecimal(row["backcolor"]);

            return actuacionProyecto;
        }
    }
}
