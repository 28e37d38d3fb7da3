/*
 * Changes the desktop version assigned to a set of client codes and edits their One to One link.
 * The client records are loaded once, on first use, from the codes given to the constructor. The
 * clients' profile values set the lowest version offered in the menus. Choosing a version from a
 * menu item, or calling ActualizarClientes directly, can ask for a supervisor login and then a
 * confirmation. Each client is then updated inside a progress dialog, and the shared counters feed
 * the final summary message.
 */
using Comun.Auxiliar;
using Modelo;
using Modelo.Configuracion;
using Modelo.Logs;
using ModeloCloudClienteServidor;
using ModeloCloudClienteServidor.ActualizacionEscritorio;
using ModeloCloudClienteServidor.Entidades;
using ModeloCloudClienteServidor.Servicios;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Comun.CloudClienteServidor.Auxiliar
{
    using static Modelo.Factorias.Servicios;
    public class AuxFunciones
    {
        private string _instancia { get { return AppContext.AppContext.instancia; } }
        private int _numEmpresa { get { return AppContext.AppContext.numEmpresa; } }
        /// <summary>
        /// Client codes given to the constructor. Only esSeleccionUnica, exito and
        /// ActualizarOneToOneFreemium allow this to be null.
        /// </summary>
        private List<int> _icodclis;
        private List<clienteescritorio> _clientesEscritorio;
        /// <summary>
        /// Loaded on the first read and reused afterwards, so the count checks and the update loop
        /// all see the same records.
        /// </summary>
        private List<clienteescritorio> ClientesEscritorio
        {
            get
            {
                if (_clientesEscritorio == null)
                    _clientesEscritorio = ClientesEscritorioDAO.ObtenerDatosClientesEscritorio(_icodclis);
                return _clientesEscritorio;
            }
        }

        #region Constructores
        public AuxFunciones(List<int> icodclis) 
        {
            _icodclis = icodclis;
        }
        #endregion

        #region Propiedades
        /// <summary>
        /// True only when one code was given and exactly one record loaded for it. Reading it
        /// triggers the lazy load.
        /// </summary>
        public bool esSeleccionUnica
        {
            get
            {
                return _icodclis?.Count == 1 && ClientesEscritorio.Count == 1;
            }
        }

        /// <summary>
        /// Success means every requested code was counted as updated. A code with no loaded record
        /// is never counted, so exito stays false in that case.
        /// </summary>
        private bool exito => _icodclis?.Count == actualizados;
        /// <summary>
        /// Incremented by ActualizarVersionCliente and not reset anywhere in this class, so the
        /// counts build up over every call made on one instance.
        /// </summary>
        public int actualizados = 0;
        public int ignorados = 0;
        public int errores = 0;

        /// <summary>
        /// mostrarAvisos controls both the confirmation before the update and the summary after it.
        /// soloSupervisor makes the update require a supervisor login first.
        /// </summary>
        public bool mostrarAvisos = true;
        public bool soloSupervisor = false;
        #endregion

        #region Constantes
        private const int CAMPO_PERFIL_VERSION_CLI = 13;
        private const int VERSION_MAX_LEN = 9;
        private const int LIMITE_PARAM_CONSULTA = 1;
        private const string MENSAJE_TITULO = "Actualización de versión escritorio";
        private const string MENSAJE_ERROR_VERSION_1 = "No se ha podido recuperar la versión actual del cliente";
        private const string MENSAJE_EXITO_VERSION = "Versión actualizada";
        private const string MENSAJE_ERROR_VERSION_2 = "Ha habido errores en el proceso de actualización";
        private const string MENSAJE_ERROR_VERSION_3 = "No se han producido cambios en la versión del cliente";
        /// <summary>
        /// Fallback used when a client's stored value cannot be corrected, and when no values come
        /// back at all.
        /// </summary>
        private const string VERSION_MINIMA = "19.10.3.0";
        #endregion

        #region Versiones de clientes
        private Version _versionMinima = null;
        #endregion

        #region Métodos públicos
        /// <summary>
        /// Offers one menu item per visible version that is equal to or newer than VersionMinima.
        /// </summary>
        public List<ToolStripMenuItem> ObtenerMenusVersiones(Form frm)
        {
            if (VersionMinima == null)
                return null;

            return (from d in ServicioEmpresas.ObtenerTodasLasVersiones()
                    where d.visible && 0 <= d.numero.CompareTo(VersionMinima)
                    select d).ToList().Select(d => CrearMenuVersion(d.numero, frm)).ToList();
        }

        public Version VersionMinima
        {
            get
            {
                if (_versionMinima == null)
                {
                    // Reads the version profile field of every selected client, keyed by client.
                    List<string> vs = ServicioPerfil.obtenerCliValorClientes(_instancia, _numEmpresa, _icodclis, CAMPO_PERFIL_VERSION_CLI)?.Values.ToList();
                    List<Version> versions = (from x in vs
                                              select new Version(CorregirVersion(x) ?? VERSION_MINIMA)).ToList();

                    if ((versions?.Count ?? 0) == 0)
                        _versionMinima = new Version(VERSION_MINIMA);
                    else
                        _versionMinima = versions.Max(x => x);
                }
                return _versionMinima;
            }
        }

        /// <summary>
        /// Returns a string for new Version, or null to make the caller use the fallback.
        /// </summary>
        private string CorregirVersion(string v)
        {
            if (string.IsNullOrWhiteSpace(v))
                return null;

            int valido = -1;
            // Only digits may remain once the dots are removed. Letters give null, and so does a
            // digit run too long for an int.
            if (!int.TryParse(v?.Replace(".", ""), out valido))
                return null;

            if (v.Length > VERSION_MAX_LEN && v.LastIndexOf(".") > 1)
                return v.Count(ch => ch == '.') > 3 ? v.Substring(0, v.LastIndexOf(".")) : v;
            else
                return v.Length == VERSION_MAX_LEN ? v : null;
        }
        #endregion

        #region Métodos privados
        private ToolStripMenuItem CrearMenuVersion(Version version, Form frmPrincipal)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(version.ToString());
            // The Tag carries the version to menuVersion_Click.
            item.Tag = version;
            item.Click += new System.EventHandler((s, e) =>
            {
                menuVersion_Click(s, e);
                // Setting DialogResult closes the hosting modal form after the update finishes.
                frmPrincipal.DialogResult = DialogResult.OK;
            });
            return item;
        }

        private void menuVersion_Click(object sender, EventArgs e)
        {
            object t = ((ToolStripMenuItem)sender).Tag;
            if (t == null || !(t is Version))
                return;

            Version v = (Version)t;
            // Updates from a menu also write the new version to each client's profile.
            ActualizarClientes(v, true);
        }
        /// <summary>
        /// Actualiza los clientes a la versión indicada
        /// </summary>
        public void ActualizarClientes(Version v, bool actualizarPerfil = false)
        {
            bool continuar = false;
            if (soloSupervisor)
            {
                MessageBoxHelper.ShowInfo(string.Format("Para actualizar al cliente a la versión {0} es necesario insertar las credenciales del usuario 'Supervisor'", v.ToString()));
                frmLoginWelleTo f1 = new frmLoginWelleTo(true);
                f1.LoggedIn += new frmLoginWelleTo.LoggedInEventHandler((object sender1, LoggedInEventArgs e1) =>
                {
                    // continuar only becomes true if the login dialog raises LoggedIn for a
                    // supervisor. Closing the dialog without logging in leaves it false.
                    continuar = e1.ContextoUsu.operador.EsSupervisor;
                });
                f1.ShowDialog();
            }
            else
                continuar = true;

            if (!continuar)
                return;

            // The wording depends on whether a single client or several clients are selected.
            string msg = esSeleccionUnica ?
                            string.Format("Se cambiará el cliente a la versión {0}", v.ToString())
                            : string.Format("Se cambiará la versión de los clientes seleccionados a la versión {0}", v.ToString());

            if (mostrarAvisos && !MessageBoxHelper.Confirm(msg + ". ¿Deseas continuar?"))
                return;

            ProgressForm form = new ProgressForm();
            form.Text = "Actualizando versión de clientes...";
            form.StartPosition = FormStartPosition.CenterParent;
            form.DoWork += new ProgressForm.DoWorkEventHandler((ProgressForm o, DoWorkEventArgs args) =>
            {
                // Integer share of the bar per client, for example 100 / 3 = 33. The bar is set to
                // 100 after the loop, which covers the remainder.
                int iClientes = ClientesEscritorio.Count == 0 ? 0 : 100 / ClientesEscritorio.Count;
                int iIni = 1;
                foreach (clienteescritorio c in ClientesEscritorio)
                {
                    form.SetProgress(string.Format("Actualizando cliente {0}/{1}", iIni, ClientesEscritorio.Count), false);
                    ActualizarVersionCliente(c, v);
                    if (actualizarPerfil)
                        ServicioPerfil.actualizarCliValor(_instancia, _numEmpresa, c.icodcli, 17, v.ToString(), true);
                    form.SetProgress(iClientes, false);
                    iIni++;
                }

                form.SetProgress(100, false);
                if (mostrarAvisos)
                {
                    // For a single client: success shows the success text, one error shows the
                    // error text, and anything else (an ignored client) shows the "no changes"
                    // text. For several clients the message reads, for example, "Se han
                    // actualizado 2 de 3 clientes (Errores: 1, Ignorados: 0)".
                    if (esSeleccionUnica)
                        msg = exito ? MENSAJE_EXITO_VERSION : (errores == 1 ? MENSAJE_ERROR_VERSION_2 : MENSAJE_ERROR_VERSION_3);
                    else
                        msg = (exito ? "Versión actualizada. " : "") +
                              (esSeleccionUnica ? "" : string.Format("Se han actualizado {0} de {1} clientes", actualizados, _icodclis.Count))
                              + (exito ? "" : string.Format(" (Errores: {0}, Ignorados: {1})", errores, ignorados));

                    MessageBoxHelper.ShowInfo(msg);
                }
            });
            form.ShowDialog();
        }

        public void ActualizarOneToOneFreemium(string valor)
        {
            if ((_icodclis?.Count ?? 0) == 0)
                return;

            int id = -1;
            try
            {
                // If valor is not a number, TryParse leaves id at 0, and the lookup runs with that
                // id.
                int.TryParse(valor, out id);
                Modelo.Entidades.Generic.Comun.onetooneurl one = ServicioOneToOne.BuscarOnetooneurl(_instancia, id);
                string url = one?.url;

                string msg;
                // An empty URL means the One to One link is removed, so the prompt warns about the
                // removal.
                if (!string.IsNullOrEmpty(url))
                    msg = "¿Deseas cambiar la One to One del cliente Freemium?";
                else
                    msg = "Se eliminará la One to One del cliente Freemium. ¿Deseas continuar?";

                if (MessageBoxHelper.Confirm(msg))
                {
                    // The same URL, possibly empty, is applied to every selected client.
                    foreach (int icodcli in _icodclis)
                        ServicioEmpresas.ConfigurarPaginaInicioFreemium(icodcli, url);
                    MessageBoxHelper.ShowInfo("One to One modificada correctamente");
                }

            }
            catch (Exception ex)
            {
                // Any failure is shown raw in a message box, and no counters are touched.
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Actualiza la versión de escritorio desplegada en el cliente
        /// </summary>
        private void ActualizarVersionCliente(clienteescritorio cliOneToOne, Version v)
        {
            try
            {
                // Each exit path increments exactly one counter, and these counters drive the
                // summary message.
                if (cliOneToOne == null)
                {
                    ignorados++;
                    LogManager.RecordWarning($"{MENSAJE_TITULO}: No se ha encontrado la versión actual del cliente");
                    return;
                }

                if (v == null)
                {
                    errores++;
                    LogManager.RecordWarning($"{MENSAJE_TITULO}: Ha habido un error al recuperar la versión de actualización");
                    return;
                }

                string sVersion = v.ToString();

                // A client whose record refuses this version counts as an error, not as ignored.
                if (!cliOneToOne.ActualizacionPermitida(sVersion))
                {
                    errores++;
                    LogManager.RecordWarning($"{MENSAJE_TITULO}: cliente con actualización bloqueada {cliOneToOne.icodcli}");
                    return;
                }

                // An unchanged version skips the write but is still counted as updated.
                if (cliOneToOne.versionmn != sVersion)
                {
                    cliOneToOne.versionmn = sVersion;
                    ClientesEscritorioDAO.ActualizarCliente(cliOneToOne);
                }

                //se actualizó correctamente
                actualizados++;
            }
            catch (Exception ex)
            {
                // Exceptions from the record checks or the write are counted as errors and logged,
                // so the loop moves on to the next client.
                errores++;
                LogManager.RecordWarning($"{MENSAJE_TITULO}: Excepción no contemplada: {ex.ToString()}");
            }
        }
        #endregion
    }
}
