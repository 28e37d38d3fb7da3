/*
 * Dialog that shows the current server connection settings from Dbconfig and lets the user edit
 * host, port, SQL user and password, or choose Windows authentication. Load fills the fields.
 * Aceptar runs ConexionValida, which checks the required fields, passes the values to
 * Dbconfig.ModificarDbconfig and then runs a lookup as a connection test. The dialog closes with
 * OK only when that test succeeds, while Cancelar closes it with Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using Comun.Auxiliar;
using Modelo.Conversores;
using Modelo.Configuracion;

namespace Comun.LogIn
{
    public partial class frmConfigurarDbconfig : Controles.IxraLix.LorreVik
    {
        #region Constructores

        public frmConfigurarDbconfig()
        {
            InitializeComponent();
        }

        #endregion

        #region Métodos

        /// <summary>
        /// Returns true only when the required fields are filled and the test lookup throws
        /// nothing, and it shows a message to the user in every case.
        /// </summary>
        bool ConexionValida()
        {
            string nombre = System.Convert.ToString(mnNombre.Valor);
            string puerto = System.Convert.ToString(mnPuerto.Valor);
            string usuario = System.Convert.ToString(mnUsuario.Valor);
            string password = System.Convert.ToString(mnClave.Valor);
            bool autenticacionWindows = chkAutenWindows.Checked;
            // Host and port are always required, but user and password only when Windows
            // authentication is off, so with the box checked an empty user still passes.
            if ((String.IsNullOrEmpty(nombre) || String.IsNullOrEmpty(puerto)) || (!autenticacionWindows && (String.IsNullOrEmpty(usuario) || String.IsNullOrEmpty(password))))
            {
                MessageBoxHelper.ShowInfo("No están cubiertos todos los datos de configuración necesarios");
                return false;
            }
            else
            {
                // Called before the test, so the entered values are handed to Dbconfig even when
                // the test then fails.
                Dbconfig.ModificarDbconfig(nombre, puerto, usuario, password, autenticacionWindows, null, null, null, true);

                /* Compruebo la conexión con la base de datos */
                try
                {
                    var servicioOneToOne = Modelo.Factorias.Servicios.ServicioOneToOne;
                    Modelo.Entidades.OneToOne oneToOne = servicioOneToOne.buscarOneToOneInstalacion(Comun.AppContext.AppContext.instancia);
                    MessageBoxHelper.ShowInfo("Conexión con la base de datos realizada correctamente");
               
                    return true;
                }
                catch
                {
                    // Any exception from the lookup counts as a failed connection.
                    MessageBoxHelper.ShowWarning("No se ha podido establecer la conexión con la base de datos");
                    return false;
                }
            }
        }

        #endregion

        #region Eventos

        private void frmDatosConexionSql_Load(object sender, EventArgs e)
        {
            mnNombre.Valor = Dbconfig.instanciaBD;
            mnUsuario.Valor = Dbconfig.usuarioBD;
            mnClave.Valor = Claves.encriptar(Dbconfig.contrasenaBD);
            mnPuerto.Valor = Dbconfig.puertoBD;

            chkAutenWindows.Checked = Dbconfig.autenticacionWindows;
            chkAutenWindows.Font = Controles.MNCampo.FontPorDefecto;

            Controles.IxraLix.AuxMNStyle.CrearBotoneraSuperior(			// Crear botonera superior del estilo MNStyle
                this,                                                   // Este Formulario
                new System.Windows.Forms.Control[] { btnAceptar, btnCancelar },
                null,
                false,
                null,
                new System.Windows.Forms.Panel[] { this.pnlBotones }
            );
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // On false the dialog stays open so the user can correct the values.
            if (ConexionValida())
                Cerrar(System.Windows.Forms.DialogResult.OK);
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            Cerrar(System.Windows.Forms.DialogResult.Cancel);
        }

        #endregion
    }
}
