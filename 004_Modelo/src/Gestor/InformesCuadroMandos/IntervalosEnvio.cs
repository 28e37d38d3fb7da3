/*
 * Holds one scheduled report delivery and works out when it is due. FromDataRow copies a DataRow's
 * columns into the properties. FechaEnvio is then derived on first read from Periodicidad,
 * FechaConsulta, DiaEnvio and HoraEnvio and cached in _fechaEnvio, so later reads return the same
 * value. Assigning FechaEnvio replaces that calculation. DiaEnvio and HoraEnvio have private
 * getters, so outside code only sees them through FechaEnvio.
 */
using Modelo.DAOs.Factorias;
using Modelo.Logs;
using System;
using System.Collections.Generic;
using System.Data;

namespace Modelo.Gestor.InformesCuadroMandos
{
    public class IntervalosEnvio
    {
        public int IdInforme { get; set; }
        public int IdPeriodicidad { get; set; }
        public int Idgestorcuadro { get; set; }
        public int? IcodopeMail { get; set; }
        public int? IlineaMail { get; set; }
        public string DestinatarioCorreo { get; set; }
        public string Asunto { get; set; }
        /// <summary>
        /// True for every document type except Html.
        /// </summary>
        public bool EsAdjunto { get { return TipoDocumento != Entidades.Generic.TipoEnvioDocumento.Html; } }
        public Entidades.Generic.TipoEnvioDocumento TipoDocumento { get; set; }
        public Entidades.Generic.TipoEnvio TipoEnvio { get; set; }
        public Entidades.Generic.MedioEnvio MedioEnvio { get; set; }
        public int? IdcodopeMenInt { get; set; }
        public Entidades.Generic.gestorcuadroinformesfechas.TipoPeriodicidad Periodicidad { get; set; }
        /// <summary>
        /// Null means not yet computed; it stays null for periodicities other than Semanal and
        /// Mensual.
        /// </summary>
        private DateTime? _fechaEnvio = default(DateTime?);
        public DateTime FechaEnvio
        {
            get
            {
                if (!_fechaEnvio.HasValue)
                {
                    switch (Periodicidad)
                    {
                        case Entidades.Generic.gestorcuadroinformesfechas.TipoPeriodicidad.Semanal:
                            // DiaEnvio is cast to DayOfWeek, where 0 is Sunday and 6 is Saturday.
                            // Only the date of the result is kept and joined to HoraEnvio's hour
                            // and minute with seconds set to 0, so 09:30:45 becomes 09:30:00.
                            DateTime gd= Conversores.Fechas.GetNextWeekday(FechaConsulta, (DayOfWeek)DiaEnvio, true);
                            _fechaEnvio = new DateTime(gd.Year, gd.Month, gd.Day, HoraEnvio.Hour, HoraEnvio.Minute, 0);
                            break;
                        case Entidades.Generic.gestorcuadroinformesfechas.TipoPeriodicidad.Mensual:
                            try
                            {
                                // Uses day DiaEnvio of FechaConsulta's month and year. A day that
                                // month lacks, such as 31 in a 30-day month or 0, makes the
                                // constructor throw.
                                _fechaEnvio = new DateTime(FechaConsulta.Year, FechaConsulta.Month, DiaEnvio, HoraEnvio.Hour, HoraEnvio.Minute, 0);
                            }
                            catch (Exception)
                            {
                                // MinValue is cached, so later reads return it without retrying.
                                _fechaEnvio = DateTime.MinValue;
                            }
                            break;
                    }
                }
                // Any other periodicity leaves the cache empty and yields MaxValue.
                return _fechaEnvio ?? DateTime.MaxValue;
            }
            set
            {
                _fechaEnvio = value;
            }
        }
        public int DiaEnvio { private get; set; }
        public DateTime HoraEnvio { private get; set; }        
        public DateTime FechaConsulta { get; set; }        
        public List<Entidades.consulta> Consultas { get; set; }
        /// <summary>
        /// Required columns go through Convert and throw on DBNull, while nullable ones use the
        /// getNullable helpers. A null medioEnvio becomes enum value 0, diaSemana feeds DiaEnvio
        /// and hora feeds HoraEnvio. FechaEnvio is not set here, so it is computed on first read.
        /// </summary>
        public static IntervalosEnvio FromDataRow(DataRow fila)
        {
            return new IntervalosEnvio
            {
                IdInforme = Convert.ToInt32(fila["idInforme"]),
                Idgestorcuadro = Convert.ToInt32(fila["idgestorcuadro"]),
                IcodopeMail = FactoriaConexionSqlServer.getNullableInt(fila["icodopeMail"]),
                IlineaMail = FactoriaConexionSqlServer.getNullableInt(fila["ilineaMail"]),
                DestinatarioCorreo = FactoriaConexionSqlServer.getNullableString(fila["destinatarioCorreo"]),
                Asunto = FactoriaConexionSqlServer.getNullableString(fila["asunto"]),
                TipoDocumento = (Entidades.Generic.TipoEnvioDocumento)Convert.ToInt32(fila["tipoDocumento"]),
                TipoEnvio = (Entidades.Generic.TipoEnvio)Convert.ToInt32(fila["tipoEnvio"]),
                FechaConsulta = Convert.ToDateTime(fila["FechaConsulta"]),
                HoraEnvio = Convert.ToDateTime(fila["hora"]),
                DiaEnvio = Convert.ToInt32(fila["diaSemana"]),
                IdPeriodicidad = Convert.ToInt32(fila["idPeriodicidad"]),
                NumEmpresa = Convert.ToInt32(fila["NumEmpresa"]),
                Periodicidad = (Entidades.Generic.gestorcuadroinformesfechas.TipoPeriodicidad)Convert.ToInt32(fila["Periodicidad"]),
                MedioEnvio = (Entidades.Generic.MedioEnvio)(FactoriaConexionSqlServer.getNullableInt(fila["medioEnvio"]) ?? 0),
                IdcodopeMenInt = FactoriaConexionSqlServer.getNullableInt(fila["IdcodOpeMenInt"])
            };
        }
        /// <summary>
        /// Filled from the NumEmpresa column in FromDataRow.
        /// </summary>
        public int NumEmpresa { get; set; }
    }
}
