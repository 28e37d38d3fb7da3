/*
 * Holds the GestJuri settings of each instance, one object per instance name kept in a static
 * dictionary and returned by Get. The first public getter read on an object runs
 * inicializarGestJuri, which loads every setting in one pass: the database value stored under the
 * GestJuri section first, then GestJuri.ini if the file exists, then a fixed default. The static
 * cambiarValor and leerValor work on single values without touching the cached objects.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Modelo.Entidades;
using static Modelo.Factorias.Servicios;

namespace Modelo.Configuracion
{
    public class GestJuri
    {
        /// <summary>
        /// Computed once when the type is initialised, so the path reflects the configuration
        /// directory at that moment.
        /// </summary>
        private static readonly string sFileGestjuri = ObtenerConfiguracion.DirectorioPlanJuridico() + "GestJuri.ini";

        #region Singleton

        /// <summary>
        /// Keyed by instance name; Get stores null as the empty string, so Get(null) and Get("")
        /// return the same object.
        /// </summary>
        private static Dictionary<string, GestJuri> CacheGestJuri = new Dictionary<string, GestJuri>();

        public static GestJuri Get(string instancia)
        {
            // En DBNull.Value y null damos error, en "" no
            if (instancia == null) instancia = string.Empty;
            
            if (!CacheGestJuri.ContainsKey(instancia))
            {
                CacheGestJuri.Add(instancia, new GestJuri(instancia));
            }
            return CacheGestJuri[instancia];
        }

        private string instancia { get; set; }
        

        #endregion

        #region Propiedades

        /// <summary>
        /// Setting false makes the next getter reload every value; setting true before any getter
        /// leaves the fields at their type defaults (false, 0, null, DateTime.MinValue) instead of
        /// the configured ones.
        /// </summary>
        public bool Inicializado
        {
            get
            {
                return inicializado;
            }
            set
            {
                inicializado = value;
            }
        }

        
        private bool inicializado = false;
        /// <summary>
        /// Every setting is stored under this one database section, with the ini section and key
        /// folded into the identity by ClaveIdentidadBD.
        /// </summary>
        private const string SeccionGestJuriBD = "GestJuri";

        
        #region Constructor
        public GestJuri(string instancia)
        {
            this.instancia = instancia;

        }
        #endregion
        #region  "exportarFTP"
        private string ExportarFTP;
        public string exportarFTP
        {
            get
            {
                if (!inicializado) inicializarGestJuri(instancia);
                return ExportarFTP;
            }
            private set
            {
                ExportarFTP = value;
            }
        }
        #endregion
        #region  "verActu"
        private bool VerActu;
        public bool verActu
        {
            get
            {
                if (!inicializado) inicializarGestJuri(instancia);
                return VerActu;
            }
            private set
            {
                VerActu = value;
            }
        }
        #endregion
        #region  "verVencimientos"
        private bool VerVencimientos;
        public bool verVencimientos
        {
            get
            {
                if (!inicializado) inicializarGestJuri(instancia);
                return VerVencimientos;
            }
            private set
            {
                VerVencimientos = value;
            }
        }
        #endregion
        #region  "verSenalamientos"
        private bool VerSenalamientos;
        public bool verSenalamientos
        {
            get
            {
                if (!inicializado) inicializarGestJuri(instancia);
                return VerSenalamientos;
            }
            private set
            {
                VerSenalamientos = value;
            }
        }
        #endregion
        #region  "verAvisos"
        private bool VerAvisos;
        public bool verAvisos
        {
            get
            {
                if (!inicializado) inicializarGestJuri(instancia);
                return VerAvisos;
            }
            private set
            {
                VerAvisos = value;
            }
        }
        #endregion
        #region  "verRecordatorios"
        private bool _VerRecordatorios;
        /// <summary>
        /// Unlike the other settings it has no setter; inicializarGestJuri assigns the backing
        /// field directly.
        /// </summary>
        public bool VerRecordatorios
        {
            get
            {
                if (!inicializado) inicializarGestJuri(instancia);
                return _VerRecordatorios;
            }
        }
        #endregion
        #region  "verNotas"
        private bool VerNotas;
        public bool verNotas
        {
            get
            {
                if (!inicializado) inicializarGestJuri(instancia);
                return VerNotas;
            }
            private set
            {
                VerNotas = value;
            }
        }
        #endregion
        #region  "verPlanesTrabajo"
        private bool VerPlanesTrabajo;
        public bool verPlanesTrabajo
        {
            get
            {
                if (!inicializado) inicializarGestJuri(instancia);
                return VerPlanesTrabajo;
            }
            private set
            {
                VerPlanesTrabajo = value;
            }
        }
        #endregion
        #region  "showoutofficehours"
        private bool Showoutofficehours;
        public bool showoutofficehours
        {
            get
            {
                if (!inicializado) inicializarGestJuri(instancia);
                return Showoutofficehours;
            }
            private set
            {
                Showoutofficehours = value;
            }
        }
        #endregion
        #region  "intervalo"
        private int Intervalo;
        public int intervalo
        {
            get
            {
                if (!inicializado) inicializarGestJuri(instancia);
                return Intervalo;
            }
            private set
            {
                Intervalo = value;
            }
        }
        #endregion
        #region  "timeActu"
        /// <summary>
        /// Its default comes from DateTime.Parse("00:15:00"), which fills in the current date at
        /// load time, so only the time part is 00:15.
        /// </summary>
        private DateTime TimeActu;
        public DateTime timeActu
        {
            get
            {
                if (!inicializado) inicializarGestJuri(instancia);
                return TimeActu;
            }
            private set
            {
                TimeActu = value;
            }
        }
        #endregion
        #region  "showclisubject"
        private bool Showclisubject;
        public bool showclisubject
        {
            get
            {
                if (!inicializado) inicializarGestJuri(instancia);
                return Showclisubject;
            }
            private set
            {
                Showclisubject = value;
            }
        }
        #endregion
        #region  "holsat"
        private bool Holsat;
        public bool holsat
        {
            get
            {
                if (!inicializado) inicializarGestJuri(instancia);
                return Holsat;
            }
            private set
            {
                Holsat = value;
            }
        }
        
        #endregion

        #endregion

        #region Miembros de instancia

        /// <summary>
        /// Example: seccion "agenda" and clave "VerActu" give "agenda_VerActu".
        /// </summary>
        private static string ClaveIdentidadBD(string seccion, string clave) =>  $"{seccion}_{clave}";

        /// <summary>
        /// Booleans are true for any text other than "0", so "1", "true" and "no" all give true;
        /// other types go through Convert.ChangeType, so "30" becomes 30 for an int and text that
        /// cannot be converted throws.
        /// </summary>
        private T CargarValorGestJuri<T>(string instancia, List<configuracion> valoresBD, IniFile inifile, string seccion,
            string clave, T valorDefecto)
        {
            string valor = null;
            // FirstOrDefault with ?. yields null when no row matches, which sends the lookup on to
            // the ini file.
            if (valoresBD != null) valor = valoresBD.FirstOrDefault(x => x.seccion == SeccionGestJuriBD && x.identidad == ClaveIdentidadBD(seccion, clave))?.valor;
            
            // IniReadValue gives "" for a missing key, which the blank check below treats like a
            // missing database row, leading to valorDefecto.
            if (String.IsNullOrWhiteSpace(valor) && inifile != null) valor =
                inifile.IniReadValue(seccion, clave);

            if (!String.IsNullOrWhiteSpace(valor))
            {
                object valorFinal;
                if (typeof(T) == typeof(Boolean)) valorFinal = valor != "0"; else valorFinal = valor;
                    return (T) Convert.ChangeType(valorFinal,
                        typeof(T));
            }
            else return valorDefecto;
        }

        /// <summary>
        /// Reads the database section once for all settings; the ini file is opened only if it
        /// exists, otherwise only database values and defaults apply.
        /// </summary>
        private void inicializarGestJuri(string instancia)
        {
            List<configuracion> configuraciones = ServicioComun.obtenerConfiguracion(instancia, SeccionGestJuriBD);
            IniFile inifile = null;
            if (File.Exists(sFileGestjuri)) inifile = new IniFile(sFileGestjuri);
            
            // The only string setting; its default is the text "0".
            exportarFTP = CargarValorGestJuri(instancia, configuraciones, inifile, "Exportar", "ExportarFTP", "0");
            verActu = CargarValorGestJuri(instancia, configuraciones, inifile, "agenda", "VerActu", true);
            this.VerVencimientos = CargarValorGestJuri(instancia, configuraciones, inifile, "agenda", "VerVencimientos", true);
            this.VerSenalamientos = CargarValorGestJuri(instancia, configuraciones, inifile, "agenda", "VerSenalamientos", true);
            this.VerAvisos = CargarValorGestJuri(instancia, configuraciones, inifile, "agenda", "VerAvisos", true);
            this._VerRecordatorios = CargarValorGestJuri(instancia, configuraciones, inifile, "agenda", "VerRecordatorios", true);
            this.VerNotas = CargarValorGestJuri(instancia, configuraciones, inifile, "agenda", "VerNotas", true);
            this.VerPlanesTrabajo = CargarValorGestJuri(instancia, configuraciones, inifile, "agenda", "VerPlanesTrabajo", false);
            this.Showoutofficehours = CargarValorGestJuri(instancia, configuraciones, inifile, "agenda", "showoutofficehours", false);
            this.Showclisubject = CargarValorGestJuri(instancia, configuraciones, inifile, "agenda", "showclisubject", false);
            this.Intervalo = CargarValorGestJuri(instancia, configuraciones, inifile, "agenda", "intervalo", 15);
            this.TimeActu = CargarValorGestJuri(instancia, configuraciones, inifile, "agenda", "timeActu", DateTime.Parse("00:15:00"));
            holsat = CargarValorGestJuri(instancia, configuraciones, inifile, "agenda", "holsat", false);
            
            // Set last, so if a conversion throws part-way the flag stays false and the next
            // getter retries the whole load.
            inicializado = true;
        }

        #endregion

        #region Miembros estaticos

        /// <summary>
        /// Modifica un valor de configuración de GestJuri en base de datos
        /// </summary>
        /// <param name="seccion"></param>
        /// <param name="llave"></param>
        /// <param name="valor"></param>
        public static void cambiarValor(string instancia, string seccion, string llave, string valor)
        {
            // Writes only to the database under the folded identity; objects already loaded
            // through Get keep their earlier values until Inicializado is set to false.
            configuracion configuracion = new configuracion() {seccion = SeccionGestJuriBD, identidad = ClaveIdentidadBD(seccion, llave), valor = valor };
            ServicioComun.actualizarConfiguracion(instancia, configuracion);
        }

        public static string leerValor(string instancia, string seccion, string llave)
        {
            string valor = ServicioComun.obtenerConfiguracion<string>(instancia, SeccionGestJuriBD, ClaveIdentidadBD(seccion, llave));
            // Only null from the database falls through to the ini file, so an empty stored value
            // is returned as it is; when the file exists a missing key yields "" from
            // IniReadValue, and null comes back only when the file is absent or the read throws.
            if (valor != null) return valor;
            if (File.Exists(sFileGestjuri))
            {
                IniFile Initfile = new IniFile(sFileGestjuri);
                try
                {
                    return Initfile.IniReadValue(seccion, llave);
                }
                catch (Exception)
                {
                    return null;
                }
            }
            return null;
        }
        #endregion

    }



}
