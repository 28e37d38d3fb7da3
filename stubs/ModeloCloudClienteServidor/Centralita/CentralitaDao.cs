// Stand-in for the cloud server library's CentralitaDao (agents, call sequences and calls of the virtual switchboard, kept on the maker's server).
// It contacts no server: the tables come back empty, with the columns the screens read, and the counters at zero.
using System;
using System.Data;

namespace ModeloCloudClienteServidor.Centralita
{
    public static class CentralitaDao
    {
        public static string obtenerPINUsuario(string extension)
        {
            return null;
        }

        public static DataTable obtenerUsuarios()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("PIN", typeof(string));
            dt.Columns.Add("nombre", typeof(string));
            dt.Columns.Add("extension", typeof(string));
            dt.Columns.Add("Departamento", typeof(string));
            return dt;
        }

        public static DataTable obtenerSecuenciasHoy(bool soloDisponibilidad, string PIN)
        {
            return TablaSecuencias();
        }

        public static DataTable obtenerSecuenciasPosteriores(long ultimoID, string PIN)
        {
            return TablaSecuencias();
        }

        public static DataTable obtenerSecuenciasLegiblesUsuario(string PIN, long ultimoID)
        {
            DataTable dt = TablaSecuencias();
            dt.Columns.Add("tipoSecuencia", typeof(int));
            return dt;
        }

        public static DataTable obtenerLlamadasHoy()
        {
            return TablaLlamadas();
        }

        public static DataTable obtenerLlamadasPosteriores(DateTime desde)
        {
            return TablaLlamadas();
        }

        public static int obtenerNumeroLlamadasExternasAgente(string PIN)
        {
            return 0;
        }

        public static int obtenerNumeroLlamadasPerdidas(string PIN)
        {
            return 0;
        }

        public static string obtenerTiempoPausas(string PIN)
        {
            return TimeSpan.Zero.ToString();
        }

        public static string obtenerTiempoHablandoExternas(string PIN)
        {
            return TimeSpan.Zero.ToString();
        }

        private static DataTable TablaSecuencias()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("SecuenciaId", typeof(long));
            dt.Columns.Add("PIN", typeof(string));
            dt.Columns.Add("FechaHora", typeof(DateTime));
            dt.Columns.Add("Evento", typeof(string));
            dt.Columns.Add("Valor", typeof(string));
            dt.Columns.Add("busy", typeof(string));
            dt.Columns.Add("Pause", typeof(bool));
            dt.Columns.Add("TipoPausa", typeof(string));
            dt.Columns.Add("Estado", typeof(string));
            return dt;
        }

        private static DataTable TablaLlamadas()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("PIN", typeof(string));
            dt.Columns.Add("stelefonocli", typeof(string));
            dt.Columns.Add("dtFechaHora", typeof(DateTime));
            dt.Columns.Add("tring", typeof(long));
            dt.Columns.Add("perdida", typeof(bool));
            dt.Columns.Add("interna", typeof(string));
            dt.Columns.Add("Direccion", typeof(string));
            return dt;
        }
    }
}
