/*
 * Lists cloud client/server companies in a grid, optionally only those of one client, and offers
 * per-company actions such as registration, licence and user management, migrations, backups,
 * upgrades, deleting pending accounts, resending activation mail, resetting the document storage
 * account and opening web logs. Load calls Inicializar, which sets visibility, builds the columns
 * and then loads the data. Most actions go through ejecutarEnServidorReal. For a company whose
 * estado is OtroServidor, it switches to that company's own domains, reads the company again there
 * and runs the action on that copy; for any other company it runs the action on the local record.
 * After a change on the remote copy, several handlers mirror it onto the local record and then
 * reload the grid with CargarDatos.
 */
using ModeloCloudClienteServidor.Entidades;
using Modelo;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ModeloCloudClienteServidor.Servicios;
using Modelo.Configuracion;
using Controles.Grid;
using Modelo.Conversores;
using Comun.AppContext;
using Modelo.CloudClienteServidor;
using Comun.Auxiliar;
using Modelo.Cloud;
using Modelo.Factorias;
using Modelo.Contexto;
using Modelo.Entidades;
using Modelo.Servicios.ServicioCloudClienteServidor;
using ModeloCloudClienteServidor.ActualizacionEscritorio;
using System.Diagnostics;

namespace Comun.CloudClienteServidor.Interno
{
    public partial class frmListadoEmpresas : Controles.IxraLix.LorreVik
    {
        /// <summary>
        /// Session context, passed to the registration and licence dialogs and used by
        /// btnAltas_Click to look up the client.
        /// </summary>
        private ContextoUsu contexto;
        /// <summary>
        /// Client code passed to ObtenerEmpresas; when null the Alta button is hidden and
        /// btnAltas_Click returns at once.
        /// </summary>
        private int? icodcli = null;

        /// <summary>
        /// Filled once, on the first Opciones click, and kept for the life of the form, so versions
        /// published later are not seen until it is reopened.
        /// </summary>
        private List<datosVersion> versionesDisponibles = null;

        private ServicioCloudClienteServidor SvcCloud => Modelo.Factorias.Servicios.ServicioCloudClienteServidor;

        public frmListadoEmpresas(ContextoUsu contexto, int? icodcli = null)
        {
            InitializeComponent();

            this.contexto = contexto;
            this.icodcli = icodcli;
        }

        private void Inicializar()
        {
            // Columns are declared before CargarDatos assigns the DataSource, so the data table
            // binds to the columns already set up.
            Visualizacion();
            CrearRejilla();
            CargarDatos();
        }

        private void Visualizacion()
        {
            // Registering needs a client, so the button only appears when the list was opened for
            // one.
            btnAltas.Visible = icodcli.HasValue;

            Text = string.Format("Listado Empresas {0}", "Cloud");
        }

        private void CrearRejilla()
        {
            // Set before ReordenarColumnasRegistro at the end, so that call uses this form's key
            // instead of the designer's default.
            grid.ClaveRegistro = @"Comun\CloudClienteServidor\frmListadoEmpresas\grid";

            List<IColumnaGrid> columnas = new List<IColumnaGrid>();
            columnas.Add(new ColumnaGridTexto("id", "id", 35));
            columnas.Add(new ColumnaGridTexto("icodcli", "icodcli", 50));
            columnas.Add(new ColumnaGridFechaHora("Fecha Registro", "fechaRegistro"));
            columnas.Add(new ColumnaGridTexto("Correo", "correo", 150));
            // Each lookup maps the short code stored in the row to the enum's description, so the
            // column shows text; for example the member whose short value is 2 is keyed as
            // (short)2.
            Dictionary<object, string> aux = new Dictionary<object, string>();
            foreach (ObtenerConfiguracion.version item in Enum.GetValues(typeof(ObtenerConfiguracion.version)))
                aux.Add((short)item, item.ToDescription());
            columnas.Add(new ColumnaGridTexto("Colectivo", "colectivo", 80, aux));
            aux = new Dictionary<object, string>();
            foreach (ObtenerConfiguracion.modalidad item in Enum.GetValues(typeof(ObtenerConfiguracion.modalidad)))
                aux.Add((short)item, item.ToDescription());
            columnas.Add(new ColumnaGridTexto("Tipo Software", "modalidad", 80, aux));
            aux = new Dictionary<object, string>();
            foreach (empresas.estados item in Enum.GetValues(typeof(empresas.estados)))
                aux.Add((short)item, item.ToDescription());
            columnas.Add(new ColumnaGridTexto("Estado", "estado", 80, aux));
            columnas.Add(new ColumnaGridTexto("Licencias", "numLicencias", 40));
            columnas.Add(new ColumnaGridFechaHora("Licencia Hasta", "fechaLicencia"));
            columnas.Add(new ColumnaGridTexto("Version", "version", 60));
            columnas.Add(new ColumnaGridTexto("Servidor", "subdominio", 60));
            columnas.Add(new ColumnaGridTexto("OneDrive", "onedrive", 170));
            columnas.Add(new ColumnaGridFechaHora("Último Acceso", "ultimoAcceso"));
            grid.añadirColumnas(columnas);
            // Marks the email column as the grid's main column.
            grid.NombreColumnaPrincipal = "correo";
            grid.AutoAdjustColumnsWidthToGridWidth = true;
            grid.ReordenarColumnasRegistro();
        }

        private void CargarDatos()
        {
            DataTable dtEmpresas = ServicioEmpresas.ObtenerEmpresas(icodcli);

            // Columnas adicionales necesarias
            dtEmpresas.Columns.Add(new DataColumn("onedrive", typeof(string)));
            // Typed DateTime to match the date-time column declared in CrearRejilla; rows with no
            // last access stay DBNull.
            dtEmpresas.Columns.Add(new DataColumn("ultimoAcceso", typeof(DateTime)));

            // Columnas adicionales que se obtendrán del dominio real
            foreach (DataRow fila in dtEmpresas.Rows)
            {
                // estado is read from the row before the callback because, for a company on
                // another server, the callback may replace it with the remote value.
                empresas empresa = empresas.FromDataRow(fila);
                short estado = fila.Field<short>("estado");
                string correo = null;
                DateTime? ultimoAccesoF = null;

                ejecutarEnServidorReal(empresa, real =>
                {
                    // For a company on another server, real is the copy read there, so its estado
                    // overwrites both the row cell and the local variable tested below.
                    if (empresa != real)
                        fila["estado"] = estado = real.estado;

                    // Companies still waiting for activation skip both lookups; their correo stays
                    // null and becomes the not-configured text.
                    if (estado != (short)empresas.estados.EsperandoSerActivado)
                    {
                        try
                        {
                            correo = ServicioEmpresas.ObtenerCorreoConfiguradoOneDrive(empresa.id);
                            ultimoAccesoF = ServicioEmpresas.ObtenerFechaUltimoAcceso(empresa.id);
                        }
                        catch (Exception ex)
                        {
                            // A failure is shown in the cell instead of stopping the load; if the
                            // second call throws, the email already read is replaced by the error
                            // text and ultimoAcceso stays empty.
                            correo = "Error: " + ex.Message;
                        }
                    }

                    if (string.IsNullOrEmpty(correo))
                        correo = "[NO CONFIGURADO]";
                    fila["onedrive"] = correo;

                    if (ultimoAccesoF.HasValue)
                        fila["ultimoAcceso"] = ultimoAccesoF;

                    // The result is ignored here; exceptions from ejecutarEnServidorReal itself
                    // are not caught, so they abort the loop before DataSource is assigned.
                    return true;
                });
            }

            grid.DataSource = dtEmpresas;
        }

        /// <summary>
        /// Builds the company from the bound row. The row's estado may already hold the remote
        /// value written by CargarDatos, so callers that must reach the real server pass true to
        /// reread the local record, which still says OtroServidor.
        /// </summary>
        private empresas getSeleccionada(bool recargarDatosDeBD = false)
        {
            // MultiSelect is off in the designer, so at most one row is selected.
            if (grid.SelectedRows.Count == 0) return null;

            DataRow fila = (grid.SelectedRows[0].DataBoundItem as DataRowView).Row;
            empresas ret = empresas.FromDataRow(fila);

            if (recargarDatosDeBD)
                ret = ServicioEmpresas.buscarEmpresas(ret.id);

            return ret;
        }

        public static DominiosCloud GetDominiosEmpresaReal(empresas empresa)
        {
            // Any company that is not OtroServidor, including a null one, runs locally.
            if (empresa?.estado != (short)empresas.estados.OtroServidor) return null;

            // At least one of subdominiobd or a positive puerto is required; a port of 0 or null
            // counts as missing. For example, a blank subdominiobd with puerto 5 passes and builds
            // the domains with port 5, while a blank subdominiobd with a null puerto throws.
            bool cifradoSubdominio = !string.IsNullOrWhiteSpace(empresa.subdominiobd);
            bool cifradoPuerto = (empresa.puerto ?? 0) > 0;
            if (!cifradoSubdominio && !cifradoPuerto)
                throw new Exception(string.Format("La empresa {0} tiene estado = OtroServidor pero no tiene ni el subdominiobd ni el puerto cubiertos", empresa.id));

            return new DominiosCloud(empresa.subdominio, empresa.subdominiobd, empresa.puerto ?? 0);
        }

        private T ejecutarEnServidorReal<T>(empresas empresa, Func<empresas, T> ejecutar)
        {
            DominiosCloud dominios = GetDominiosEmpresaReal(empresa);

            if (dominios is null)
                return ejecutar(empresa);

            // The lookup by id runs inside the switched domains, so it reads the company on its
            // own server; if it is missing there, the exception names the id, subdomain and port.
            return DominiosCloud.ejecutarEnDominios(dominios, () =>
            {
                empresas realaux = ServicioEmpresas.buscarEmpresas(empresa.id);
                if (realaux is null)
                    throw new Exception(string.Format("No existe la empresa {0} en el dominio '{1},{2}'", empresa.id, dominios.SubdominioBd, dominios.Puerto));
                return ejecutar(realaux);
            });
        }

        private void AuxActualizar(empresas empresa, string version)
        {
            // The instance is derived from the local id before switching and is then used inside
            // the remote scope for the minimum-version check.
            string instancia = AuxCloudClienteServidor.ToInstancia(empresa.id);
            bool OtroServidor = false;

            if (ejecutarEnServidorReal(empresa, real =>
            {
                OtroServidor = empresa != real;

                if (!ServicioEmpresas.EstaEn_18_9_3_0_OSuperior(instancia))
                {
                    // Returning false skips the local mirror, the success message and the reload.
                    MessageBoxHelper.ShowWarning("Las bases de datos deben estar como mínimo en la versión 18.9.3.0");
                    return false;
                }

                // The order is custom queries, then the databases of the codes listed by
                // ObtenerEmpresasDirector, then the version code stored on the remote copy.
                ServicioEmpresas.AsignarConsultasPersonalizadas(real, version);

                List<int> usus = ServicioEmpresas.ObtenerEmpresasDirector(real.id).AsEnumerable().Select(x => x.Field<int>("icodprocu")).ToList();
                ServicioEmpresas.ActualizarBasesDatos(real, usus, version);

                ServicioEmpresas.AsignarCodigoVersion(real, version, true, false);
                return true;
            }))
            {
                // The local record of a remote company also gets the new version code, so the
                // local list matches the server that was upgraded.
                if (OtroServidor)
                    ServicioEmpresas.AsignarCodigoVersion(empresa, version, true, false);

                MessageBoxHelper.ShowInfo($"Empresa actualizada correctamente a la {version}");
                CargarDatos();
            }
        }

        private void Actualizar(string VersionDestino)
        {
            // Reloaded so the permission and version checks use stored values, and so remote
            // routing sees OtroServidor.
            empresas empresa = getSeleccionada(true);
            if (empresa == null) return;

            if (!empresa.ActualizacionPermitida(VersionDestino))
            {
                MessageBoxHelper.ShowInfo("La actualización está bloqueada para esta empresa.");
                return;
            }

            if (!ConfirmarActualizar(VersionDestino, empresa.version)) return;
            AuxActualizar(empresa, VersionDestino);
        }

        private void CargarVersionesDisponibles()
        {
            if (versionesDisponibles != null) return;
            versionesDisponibles = ServicioEmpresas.ObtenerTodasLasVersiones().Where(x => x.visible).ToList();
        }

        private void ReconstruirMenuOpciones()
        {
            // Rebuilt on every Opciones click so the submenu reflects the current selection.
            mnuActualizarVersion.DropDownItems?.Clear();
            empresas seleccionada = getSeleccionada();
            if (seleccionada == null) return;
            // The stored version must be a string that Version can parse; items are compared as
            // Version values, not as text.
            Version versionOrigen = new Version(seleccionada.version);
            int maximo = 0;
            foreach (datosVersion versionDisponible in versionesDisponibles)
            {
                if (versionDisponible.numero >= versionOrigen)
                {
                    mnuActualizarVersion.DropDownItems.Add(CrearMenuItem(versionDisponible.numero));
                    maximo++;
                }
                if (maximo >= 10)
                    break;
            }
        }

        private ToolStripMenuItem CrearMenuItem(Version version)
        {
            ToolStripMenuItem submenu = new ToolStripMenuItem(version.ToString());
            submenu.Tag = version;
            submenu.Click += mnuActualizarAVersion;
            return submenu;
        }

        private void CrearUsu()
        {
            empresas seleccionada = getSeleccionada(true);
            if (seleccionada == null) return;

            // The dialog receives the copy from the company's own server when it is on another
            // one.
            ejecutarEnServidorReal(seleccionada, real =>
            {
                using (frmCreacionUsu frm = new frmCreacionUsu(real))
                    frm.ShowDialog();
                return true;
            });
        }

        #region eventos pantalla

        private void frmListadoEmpresas_Load(object sender, EventArgs e)
        {
            Inicializar();
        }

        private void btnAltas_Click(object sender, EventArgs e)
        {
            if (icodcli is null) return;

            Modelo.Entidades.clientes cliente = null;

            // The client is looked up in the application's assigned domains; the captured cliente
            // is reused by the registration dialog.
            bool esClienteDeAlta = DominiosCloud.ejecutarEnDominios(AppContext.AppContext.DominiosAsignados, () =>
            {
                cliente = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(contexto.instancia, contexto.numEmpresa, icodcli.Value, false);
                return cliente != null && ClientesEscritorioDAO.esEstadoAlta(cliente.estadoCli);
            });

            if (!esClienteDeAlta)
            {
                MessageBoxHelper.ShowWarning("No se pueden registrar empresas Cloud en clientes de baja");
                return;
            }

            // The list is filtered by this client, so a selected row means it already has at least
            // one company.
            if (getSeleccionada() != null)
            {
                if (MessageBoxHelper.ShowQuestion("El cliente ya tiene una empresa creada, ¿estás seguro de querer dar de alta una nueva? Una nueva alta es una instalación independiente que no comparte información con las demás. Si lo que quieres es habilitar un nuevo usuario para que acceda a la empresa ya creada utiliza el botón 'Gestión Usuarios'") != DialogResult.Yes)
                    return;
            }

            using (frmRegistrar frm = new frmRegistrar(contexto, cliente))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    CargarDatos();
                }
            }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnBaja_Click(object sender, EventArgs e)
        {
            empresas empresa = getSeleccionada(true);
            if (empresa == null) return;

            bool OtroServidor = false;
            if (ejecutarEnServidorReal(empresa, real =>
            {
                OtroServidor = empresa != real;

                // Only companies still waiting for activation can be deleted, checked on the real
                // server's copy.
                if (real.estado != (short)empresas.estados.EsperandoSerActivado)
                {
                    MessageBoxHelper.ShowWarning("No se puede eliminar una empresa que ya ha sido activada");
                    return false;
                }

                if (MessageBoxHelper.ShowQuestion("¿Quieres eliminar la empresa seleccionada?") != DialogResult.Yes)
                    return false;

                ServicioEmpresas.eliminarEmpresas(real.id);
                return true;
            }))
            {
                // A remote company is deleted on its server first, then its local record is
                // deleted here.
                if (OtroServidor)
                    ServicioEmpresas.eliminarEmpresas(empresa.id);
                CargarDatos();
            }
        }

        private void btnLicencia_Click(object sender, EventArgs e)
        {
            empresas empresa = getSeleccionada(true);
            if (empresa == null) return;

            empresas realaux = null;
            if (ejecutarEnServidorReal(empresa, real =>
            {
                realaux = real;
                // The dialog edits the real copy; for a remote company its licence fields are then
                // copied onto the local record and saved.
                using (frmEditarLicencia frm = new frmEditarLicencia(contexto, real))
                    return frm.ShowDialog() == DialogResult.OK;
            })) {
                bool OtroServidor = empresa != realaux;
                if (OtroServidor)
                {
                    frmEditarLicencia.CubrirDatosEmpresa(empresa, realaux.numLicencias, realaux.fechaLicencia,
                        realaux.welletoweb, realaux.modalidad, realaux.colectivo);
                    ServicioEmpresas.actualizarEmpresas(empresa);
                }
                CargarDatos();
            }
        }

        private void btnUsuarios_Click(object sender, EventArgs e)
        {
            empresas empresa = getSeleccionada(true);
            if (empresa == null) return;

            // Null for local companies, so the users form works against the local server.
            DominiosCloud dominios = GetDominiosEmpresaReal(empresa);

            using (frmListadoUsuarios frm = new frmListadoUsuarios(empresa.id, dominios))
                frm.ShowDialog();
        }

        private void btnCorreoActivacion_Click(object sender, EventArgs e)
        {
            empresas empresa = getSeleccionada(true);

            // empresa may be null here; GetDominiosEmpresaReal returns null for it, so the
            // callback receives null, which the check inside handles.
            ejecutarEnServidorReal(empresa, real =>
            {
                if (real is null || real.estado != (short)empresas.estados.EsperandoSerActivado) return false;

                if (MessageBoxHelper.ShowQuestion("¿Quieres enviar un nuevo correo de activación? Los anteriores correos de activación que haya recibido el cliente dejarán de ser válidos.") != DialogResult.Yes)
                    return false;

                // A new ticket replaces the previous one before saving and mailing, which is why
                // earlier activation mails stop working.
                real.ticket = Comprobar.generarTicket(60);
                ServicioEmpresas.actualizarEmpresas(real);
                ServicioEnviocorreos.EnviarCorreoActivacion(real);

                MessageBoxHelper.ShowInfo("Se ha enviado un nuevo correo al cliente para que pueda activar su cuenta.");
                return true;
            });
        }

        private void btnMigraciones_Click(object sender, EventArgs e)
        {
            empresas empresa = getSeleccionada(true);
            if (empresa == null) return;

            ejecutarEnServidorReal(empresa, real =>
            {
                using (frmMigraciones frm = new frmMigraciones(real))
                    frm.ShowDialog();
                return true;
            });
        }

        private void btnCopiasSeguridad_Click(object sender, EventArgs e)
        {
            empresas empresa = getSeleccionada(true);
            if (empresa == null) return;

            ejecutarEnServidorReal(empresa, real =>
            {
                using (frmCopiasSeguridad frm = new frmCopiasSeguridad(real))
                    frm.ShowDialog();
                return true;
            });
        }

        private void grid_SelectionChanged(object sender, EventArgs e)
        {
            // Uses the row without rereading it, so estado is the value CargarDatos read from the
            // company's own server.
            empresas empresa = getSeleccionada();

            // Deleting and resending activation apply only to pending companies; the options below
            // only to activated ones.
            mnuEliminar.Enabled = mnuCorreoActivacion.Enabled = empresa != null && empresa.estado == (short)empresas.estados.EsperandoSerActivado;

            mnuReiniciarOneDrive.Enabled = mnuActualizar19_6_3_0.Enabled = btnMigraciones.Enabled = btnUsuarios.Enabled = empresa != null && empresa.estado != (short)empresas.estados.EsperandoSerActivado;

            // modificar la licencia (disponible siempre)
            btnLicencia.Enabled = empresa != null;
        }

        private void btnOpciones_Click(object sender, EventArgs e)
        {
            // Versions must be loaded before the submenu is rebuilt from them.
            CargarVersionesDisponibles();
            ReconstruirMenuOpciones();
            mnuOpciones.Show(btnOpciones, new System.Drawing.Point(0, 0), ToolStripDropDownDirection.AboveRight);
        }

        private void mnuReiniciarOneDrive_Click(object sender, EventArgs e)
        {
            empresas empresa = getSeleccionada(true);

            if (ejecutarEnServidorReal(empresa, real =>
            {
                // A null selection reaches the callback just as in btnCorreoActivacion_Click, so
                // it is checked here.
                if (real == null || real.estado == (short)empresas.estados.EsperandoSerActivado) return false;

                if (MessageBoxHelper.ShowQuestion("¿Quieres que la próxima vez que el cliente entre al programa se le pida que inicie sesión de nuevo en OneDrive o que configure Doc. Separada?\r\nIMPORTANTE: Esto le permitirá seleccionar una cuenta de OneDrive/Doc. Separada diferente, pero hay que asegurarse de migrarle la documentación a la nueva cuenta.") != DialogResult.Yes)
                    return false;

                ServicioEmpresas.ReiniciarConfiguracionOneDrive(AuxCloudClienteServidor.ToInstancia(real.id));
                MessageBoxHelper.ShowInfo("Configuración de documentación reiniciada con éxito. La próxima vez que el cliente acceda al programa se le pedirá que introduzca su nueva cuenta de OneDrive o que configure Doc. Separada. Recuerda que hay que mover a la nueva cuenta de OneDrive/Doc. Separada toda la documentación que tuviese en la anterior cuenta.");
                return true;
            }))
            {
                CargarDatos();
            }
        }

        private bool ConfirmarActualizar(string VersionDestino, string VersionOrigen)
        {
            string mensaje = $"¿Quieres actualizar a la {VersionDestino}?";
            // Equal strings are handled first; otherwise esVersionIgualOSuperiorA would treat the
            // equal case as a downgrade and block a rerun.
            if (VersionOrigen == VersionDestino)
                mensaje = $"Ya está en la versión {VersionDestino}, ¿quieres ejecutar de nuevo la actualización?";
            else
            {
                if (ServicioEmpresas.esVersionIgualOSuperiorA(VersionOrigen, VersionDestino))
                {
                    MessageBoxHelper.ShowWarning($"El cliente está en la {VersionOrigen}, no se puede desactualizar a la {VersionDestino}");
                    return false;
                }
            }
            return MessageBoxHelper.ShowQuestion(mensaje) == DialogResult.Yes;
        }

        private void mnuActualizar19_6_3_0_Click(object sender, EventArgs e)
        {
            Actualizar("19.6.3.0");
        }

        private void mnuActualizar19_9_3_0_Click(object sender, EventArgs e)
        {
            Actualizar("19.9.3.0");
        }

        private void mnuActualizar19_10_3_0_Click(object sender, EventArgs e)
        {
            Actualizar("19.10.3.0");
        }

        private void mnuActualizarAVersion(object sender, EventArgs e)
        {
            // Shared handler for the version items created by CrearMenuItem.
            Actualizar(((ToolStripMenuItem)sender).Text);
        }

        private void mnuCrearUsu_Click(object sender, EventArgs e)
        {
            CrearUsu();
        }

        private void mnuLogsWeb_Click(object sender, EventArgs e)
        {
            empresas empresa = getSeleccionada(true);
            if (empresa == null) return;

            string token = Modelo.Cloud.Comprobar.generarTicket(8);
            Modelo.Entidades.OperadorLogin operadorActual = AppContext.AppContext.operador;
            // With no logged-in operator, the token is recorded with operator code 0.
            int? codope = operadorActual?.CodOpe;
            // The token is recorded for the company in the default domain; the browser opens only
            // when the call returns a positive value.
            int ret = ServicioTokens.CrearTokenDescargaLogs(empresa.id, codope ?? 0, token, DominiosCloud.Defecto);
            if (ret > 0)
                Process.Start($"https://cloud.example/Datos/Log.ashx?t={token}");
        }

        #endregion
    }
}
