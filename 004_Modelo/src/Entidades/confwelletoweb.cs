using System;
using Modelo.Servicios;

namespace Modelo.Entidades
{
    /// <summary>
    /// Settings for the web portal.
    /// </summary>
    public class confwelletoweb
    {
        public enum eClientePersonalizado
        {
            Ninguno, EVVAFEN
        }

        public string URLInicio { get; set; }
        public bool guardarBusquedas { get; set; }
        public string editorNotasFuentePredefinida { get; set; }
        public bool permitirAdjuntarFicherosModoCliente { get; set; }

        /// <summary>
        /// Determina si en el modo cliente de la aplicación web se puede acceder a la funcionalidad que permite ver información a cerca del preciodel las actuaciones 
        /// que tienen un precio convenido con la empresa a la que pertenece cada cliente/alumno.
        /// </summary>
        public bool permitirVerPrecioActuacionesModoCliente { get; set; }

        public int tamanoPaginasGrid { get; set; }
        public string cuentaGoogleDocs { get; set; }
        public string cuentaSkydrive { get; set; }
        /// <summary>
        /// Plain text password field.
        /// </summary>
        public string contraseñaSkydrive { get; set; }
        public bool habilitarEdicionGoogleDocs { get; set; }
        public bool habilitarEdicionSkydrive { get; set; }
        public bool habilitarGoogleDrive { get; set; }
        public bool habilitarSkydrive { get; set; }
        public bool verCorreosenDoc { get; set; }
        public bool edicPlantDefecto { get; set; }
        public bool edicPlantFirmado { get; set; }
        public bool verExpedientes { get; set; }
        /// <summary>
        /// Citas para los clientes: tiene que estar activado en la web y ademas algo en la aplicacion escritorio
        /// </summary>
        public bool activarCitaOnline { get; set; }

        public bool crearCitaTarea { get; set; }
        public bool crearCitaActuacion { get; set; }
        public bool crearClientePotencialCita { get; set; }

        public bool enviarCorreoCitaOnline { get; set; }
        public string destinatarioCitaOnline { get; set; }
        /// <summary>
        /// Guarda el iCodOpe del Correo que se enviara cuando se genere una cita online
        /// </summary>
        public int iCodOpeCuentaCitaOnline { get; set; }

        /// <summary>
        /// Guarda la linea del Correo que se enviara cuando se genere una cita online
        /// </summary>
        public int iLineaCuentaCitaOnline { get; set; }

        public bool avisoLegalCitaOnline { get; set; }
        public string URLavisoLegalCitaOnline { get; set; }
        /// <summary>
        /// Code of the company given to online appointments.
        /// </summary>
        public int empresaCitaOnline { get; set; }
        public string usuariosCitaOnline { get; set; }
        /// <summary>
        /// Persona, Empresa
        /// </summary>
        public int tipoFichaCitaOnline { get; set; }
        /// <summary>
        /// Actuacion, Cliente, Tarea
        /// </summary>
        public int origenCitaOnline { get; set; }

        public bool agendaVentanaPropia { get; set; }
        public bool correoVentanaPropia { get; set; }

        public bool verResumenExpedientes { get; set; }
        public bool verCuentasExpedientes { get; set; }

        public bool verCuentasAntiguasExpedientes { get; set; }

        public bool verDepuracionAlumnos { get; set; }

        public string RefreshTokenDrive { get; set; }
        public bool mostrarPopInfoAgenda { get; set; }
        public bool mostrarPanelNotasHistorial { get; set; }
        public bool mostrarPestanaFirmaActuacion { get; set; }
        /// <summary>
        /// Flag read by name only; its use is not set out here.
        /// </summary>
        public bool solvedor { get; set; }
        public bool mostrarMsgDocumentacion { get; set; }
        public bool editorDefectoDocs { get; set; }
        public string opcionDocsDefecto { get; set; }
        public bool mostrarVentanaEnviarYRecibir { get; set; }
        public string formaCobroDefecto { get; set; }
        public string facturaPlantDefecto { get; set; }
        public string proformaPlantDefecto { get; set; }
        public bool mostrarAyudaWeb { get; set; }

        /// <summary>
        /// Cuenta a la que están pegadas las páginas con las estadísticas
        /// </summary>
        public string userAnalytics { get; set; }
        /// <summary>
        /// Contraseña de Estadísticas
        /// </summary>
        public string passAnalytics { get; set; }

        /// <summary>
        /// Para dar preferencia a la nueva selección de Clientes, leads y grupos de contactos
        /// </summary>
        public bool nuevaSelContactos { get; set; }

        //Etiquetas correspondientes a las notas de la actuación
        /// <summary>
        /// Primera nota en el apartado "Datos de la Actuación"
        /// </summary>
        public string etiqNotas1 { get; set; }
        /// <summary>
        /// Segunda nota en el apartado "Datos de la Actuación"
        /// </summary>
        public string etiqNotas2 { get; set; }
        /// <summary>
        /// Tercera nota en el apartado "Datos de la Actuación"
        /// </summary>
        public string etiqNotas3 { get; set; }

        /// <summary>
        /// Primera nota en el apartado "Cerrar Actuación"
        /// </summary>
        public string etiqNotas4 { get; set; }
        /// <summary>
        /// Segunda nota en el apartado "Cerrar Actuación"
        /// </summary>
        public string etiqNotas5 { get; set; }
        /// <summary>
        /// Tercera nota en el apartado "Cerrar Actuación"
        /// </summary>
        public string etiqNotas6 { get; set; }

        /// <summary>
        /// Tipo de "Look & Feel" o apariencia que se cargará en la web.
        /// </summary>
        internal string sClientePersonalizado { get; set; }

        /// <summary>
        /// Tipo de "Look & Feel" o apariencia que se cargará en la web.
        /// </summary>
        public eClientePersonalizado clientePersonalizado {
            get
            {
                // Text that is null, empty or not an exact member name falls back to Ninguno, so
                // the getter never throws; for example "x" gives Ninguno and "EVVAFEN" gives
                // EVVAFEN. Enum.IsDefined on a string is case sensitive.
                if (String.IsNullOrEmpty(sClientePersonalizado) || !Enum.IsDefined(typeof(eClientePersonalizado), sClientePersonalizado)) return eClientePersonalizado.Ninguno;
                else return (eClientePersonalizado)Enum.Parse(typeof(eClientePersonalizado), sClientePersonalizado);
            }
        }

        public bool persoUsarPersonalizada { get; set; }

        public string persoEslogan { get; set; }

        public string persoTextoImagenPersonal { get; set; }

        public bool persoAcercaDe { get; set; }

        public string persoAcercaDeTitulo1 { get; set; }

        public string persoAcercaDeTexto1 { get; set; }

        public string persoAcercaDeTitulo2 { get; set; }

        public string persoAcercaDeTexto2 { get; set; }

        public string persoAcercaDeTitulo3 { get; set; }

        public string persoAcercaDeTexto3 { get; set; }

        public string persoAcercaDeMasInfo { get; set; }

        public bool persoOpinionesValoraciones { get; set; }

        public bool persoContactaCon { get; set; }

        public string persoContactaConCorreo { get; set; }

        public string persoContactaConDireccion { get; set; }

        public bool persoCrearPotencial { get; set; }

        public bool persoFooter { get; set; }

        public string persoFacebook { get; set; }

        public string persoTwitter { get; set; }

        public string persoGoogle { get; set; }

        public string persoUbicacion { get; set; }

        public string persoImagenPrincipal { get; set; }
    }
}
