using System;
using Modelo.Servicios;

namespace Modelo.Entidades
{
    /// <summary>
    /// Agenda settings for one codope, including calendar sync with Google and Outlook.
    /// </summary>
    public class confagenda
    {
        public int codope { get; set; }
        public string usuarios { get; set; }
        public string tipos { get; set; }
        public short vista { get; set; }
        public DateTime horainiofic { get; set; }
        public DateTime horafinofic { get; set; }
        public bool horasfuerahorario { get; set; }
        public short intervalominutos { get; set; }
        public short dobleclick { get; set; }
        /// <summary>
        /// Periodo que la agenda muestra al abrirse (valor de consulta.TipoPeriodo); -1 sin periodo predeterminado.
        /// </summary>
        public int periodopredef { get; set; } = -1;
        public string zonaHoraria { get; set; }
        public string syncGoogleCuenta { get; set; }
        /// <summary>
        /// The account password is held in plain text on this record, so anything that logs or
        /// serialises it exposes it.
        /// </summary>
        public string syncGoogleContrasena { get; set; }
        public string syncGoogleCalendarID { get; set; }

        /// <summary>
        /// Day window around today used for sync, counted before and after.
        /// </summary>
        public int syncGoogleDiasAntes { get; set; }
        public int syncGoogleDiasDespues { get; set; }

        public short syncGoogleTipoSincronizacion { get; set; }
        public short syncGooglePrioridadConflictos { get; set; }

        public int? syncGoogleEmpresa { get; set; }

        /// <summary>
        /// Last sync marks on each side; null means no sync has run yet.
        /// </summary>
        public DateTime? syncGoogleUltimaFechaWelleTo { get; set; }

        public DateTime? syncGoogleUltimaFechaGoogle { get; set; }

        public bool syncGoogleAutomatica { get; set; }
        public bool syncGoogleDelete { get; set; }

        public int? syncGoogleSubusu { get; set; }

        public int? tiempoactuacion { get; set; }

        public bool mostrarnombrecliente { get; set; }
        /// <summary>
        /// Stored as short through the enum base type; reordering the members changes the meaning
        /// of saved rows.
        /// </summary>
        public eAgruparPor agruparpor { get; set; }

        /// <summary>
        /// Si la vista extendida de la agenda está activada
        /// </summary>
        public bool usarVistaExtendida { get; set; }
        #region Sincronizacion con outlook
        /// <summary>
        /// Opaque binary payload kept for the Outlook connection, passed through untouched.
        /// </summary>
        public byte[] officeData { get; set; }
        //en officeUsuario guardar una lista separada por ; de usuarios. Lo usaremos para poder seleccionar varios usuarios poder sincronizar sus agendas
        //y obtener sus agendas mezcladas
        public string officeUsuario { get; set; }
        //en el cuando en officeUsuario hay mas de un usuario quedan como nulos
        //ademas si seleccionamos otro calendario como tipo "Mis calendario"
        //guardara un caracter * para que el programa sepa que tiene que recuperar
        //todos los calendarios y agrupar sus eventos en un unico listado
        public string officeIdCalendario { get; set; }
        public int? officeSubUsu { get; set; }
        public int? officeEmpresa { get; set; }
        public bool officeAutomatica { get; set; }
        public bool officeEliminados { get; set; }
        public short officePrioridadConflictos { get; set; }
        public short officeTipoSincronizacion { get; set; }
        public DateTime? officeUltimaFechaWelleTo { get; set; }
        public DateTime? officeUltimaFechaOutlook { get; set; } 
        #endregion Sincronizacion con outlook

        /// <summary>
        /// The values start at 0, so Usuario is also what an unset field reads as.
        /// </summary>
        public enum eAgruparPor : short
        {
            Usuario,
            Fecha,
            Ninguno
        }
    }
}
