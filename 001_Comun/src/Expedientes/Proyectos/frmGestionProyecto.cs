/*
 * Shows the phases of a given list of case records in a phases view panel, with a filter strip
 * docked at the bottom and a menu at the top. On Load it fetches the phases table, reads the
 * current user's display settings from the registry and hands them to the view panel. Those
 * settings cover the users, states, visible sections, time scale and grouping. Menu handlers
 * change the view at once and write the new choice back under the same per-user keys, so the next
 * opening restores it. The fields fases, usuariosConfigurados and estadosConfigurados are shared
 * state that Load fills before any menu or refresh handler reloads the view.
 */
namespace Comun.Expedientes.Proyectos
{
    using Comun.Auxiliar;
    using Comun.Seleccion;
    using Controles.Auxiliar;
    using Modelo.Entidades;
    using static Modelo.Factorias.Servicios;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;

    public class frmGestionProyecto : Form
    {
        /// <summary>
        /// Registry path shared by every setting below; each key name is prefixed with the current
        /// user id and a backslash, so user 7 stores its grouping under "7\agrupacion" and each
        /// user keeps separate settings.
        /// </summary>
        private const string RUTA_CONF_REGISTRO = "Comun\\Proyectos";
        private const string CLAVE_USUARIOS_CONFIGURADOS = "usuariosConfigurados";
        private const string CLAVE_ESTADOS_CONFIGURADOS = "estadosConfigurados";
        private const string CLAVE_SECCIONES_A_VISUALIZAR = "secciones";
        private const string CLAVE_ESCALA = "escala";
        private const string CLAVE_AGRUPACION = "agrupacion";

        private string instancia;

        private int idUsuarioActual;

        private int numEmpresa;
        /// <summary>
        /// Pairs of ints passed unchanged to ServicioFases; when the list is empty no service call
        /// is made and an empty DataTable stands in for the phases.
        /// </summary>
        private List<System.Tuple<int, int>> expedientes;

        /// <summary>
        /// Each entry is a user plus the flag the code calls mostrarEnPestañaPropia; order follows
        /// the registry string or the selection dialog.
        /// </summary>
        private List<System.Tuple<subusu, bool>> usuariosConfigurados;
        /// <summary>
        /// Phases table handed to the view panel; replaced on Load and on every refresh, never
        /// edited here.
        /// </summary>
        private DataTable fases;
        private List<System.Tuple<string, bool>> estadosConfigurados;

        private string nombrePestañaSeleccionada;

        private pnlVistaFases pnlVistaFases1;
        private Comun.pnlFiltro pnlFiltro1;
        private System.Windows.Forms.Panel panel1;
        private mnuGestionProyecto mnuGestionProyecto1;
        private System.ComponentModel.IContainer components = null;
     
        public frmGestionProyecto(

                                string instancia,
                                int numEmpresa, 
                                int idUsuarioActual,
                                List<Tuple<int, int>> expedientes,
                                string nombrePestañaSeleccionada
                                )
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.expedientes = expedientes;
            this.idUsuarioActual = idUsuarioActual;
            this.nombrePestañaSeleccionada = nombrePestañaSeleccionada;

            // Maximized state is set before InitializeComponent; data is not loaded in the
            // constructor but deferred to the Load event.
            this.WindowState = FormWindowState.Maximized;

            // Must run before the three init calls below, because they attach handlers to
            // pnlFiltro1, pnlVistaFases1 and mnuGestionProyecto1, which only exist once this
            // creates them.
            this.InitializeComponent();

            inicializarPanelFiltros();
            inicializarVistaFases();
            inicializarMenu();          
        }
        private void inicializarVistaFases()
        {
            // The view panel's own refresh request is routed to the same handler as the menu's
            // refresh option, which refetches the phases.
            this.pnlVistaFases1.Refrescar += frmGestionProyecto1_RefrescarVista;
        }
        private void inicializarPanelFiltros()
        {
            // Filtros a buscar
            List<FiltroDataTable> filtrosBuscar = new List<FiltroDataTable>();
            // Each search filter pairs the label shown to the user with the table column it
            // searches.
            filtrosBuscar.Add(new FiltroDataTable("Nombre de fase", "fase"));
            filtrosBuscar.Add(new FiltroDataTable("Tipo de fase", "tipo"));
            this.pnlFiltro1.FiltrosBuscar = filtrosBuscar;

            // Date filtering applies to the "fechaini" column of the phases table.
            this.pnlFiltro1.FiltroFechaCampo = "fechaini";

            // Filtros consulta
            List<FiltroConsulta> filtrosConsulta = new List<FiltroConsulta>();
            filtrosConsulta.Add(new FiltroConsulta("Todos", "", new string[] { }));
            filtrosConsulta.Add(new FiltroConsulta("Completado", "estado = 'completado'", new string[] { "estado" }));
            filtrosConsulta.Add(new FiltroConsulta("No Comenzado", "estado = 'No Comenzado'", new string[] { "estado" }));
            filtrosConsulta.Add(new FiltroConsulta("En Progreso", "estado = 'En Progreso'", new string[] { "estado" }));
            filtrosConsulta.Add(new FiltroConsulta("Esperando", "estado = 'Esperando'", new string[] { "estado" }));
            filtrosConsulta.Add(new FiltroConsulta("Aplazado", "estado = 'Aplazado'", new string[] { "estado" }));

            this.pnlFiltro1.FiltrosConsulta = filtrosConsulta;
            this.pnlFiltro1.FiltrosConsultaEtiqueta = "Estado";

            // Evento filtro cambiado
            this.pnlFiltro1.FiltroCambiado += this.pnlFiltro1_EventoFiltroCambiado;

        }

        /// <summary>
        /// Builds the user list the selection dialog indexes into: a pseudo-user "DESPACHO" with
        /// code 0 always sits at index 0, followed by the service's users in the order returned.
        /// </summary>
        private List<subusu> obtenerUsuarios()
        {
            List<subusu> recursos = new List<subusu>();
            List<subusu> listaRecursos = ServicioUsuarios.obtenerListaUsuarios(instancia, numEmpresa);
            subusu despacho = new subusu();
            despacho.icodsubusu = 0;
            despacho.nombre = "DESPACHO";
            recursos.Add(despacho);
            recursos.AddRange(listaRecursos);

            return recursos;
        }

        /// <summary>
        /// Serialises each pair as "id|flag;", so users 0 and 12 with only 12 in its own tab become
        /// "0|False;12|True;"; bool.ToString writes True/False, which Convert.ToBoolean reads back.
        /// </summary>
        private void guardarConfUsuariosMostrados(List<System.Tuple<subusu, bool>> recursos)
        {
            string confRecursos = "";

            foreach (System.Tuple<subusu, bool> recurso in recursos)
            {
                confRecursos += recurso.Item1.icodsubusu + "|" + recurso.Item2.ToString() + ";";
            }

            Controles.Auxiliar.Registro.modificarClave(RUTA_CONF_REGISTRO, this.idUsuarioActual + "\\" + CLAVE_USUARIOS_CONFIGURADOS, confRecursos);                  
        }
        private void guardarConfEstadosMostrados(List<System.Tuple<string, bool>> estados)
        {
            string confEstados = "";

            foreach (System.Tuple<string, bool> estado in estados)
            {
                confEstados += estado.Item1 + "|" + estado.Item2.ToString() + ";";
            }

            Controles.Auxiliar.Registro.modificarClave(RUTA_CONF_REGISTRO, this.idUsuarioActual + "\\" + CLAVE_ESTADOS_CONFIGURADOS, confEstados);
        }
        /// <summary>
        /// Rebuilds the configured users from the registry string, keeping the stored order.
        /// </summary>
        private List<System.Tuple<subusu, bool>> obtenerUsuariosConfigurados()
        {
            List<subusu> recursos = obtenerUsuarios();
            
            string confUsuarios = Controles.Auxiliar.Registro.leerClave(RUTA_CONF_REGISTRO, this.idUsuarioActual + "\\" + CLAVE_USUARIOS_CONFIGURADOS);
            List<System.Tuple<subusu, bool>> recursosConfigurados = new List<System.Tuple<subusu, bool>>();

            if (!string.IsNullOrEmpty(confUsuarios))
            {
                // RemoveEmptyEntries drops the empty piece after the trailing ';' that
                // guardarConfUsuariosMostrados writes.
                string[] clavesUsuarios = confUsuarios.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

                foreach (string clave in clavesUsuarios)
                {
                    string[] dato = clave.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                    // A non-numeric id makes Convert.ToInt32 throw.
                    int idUsuario = Convert.ToInt32(dato[0]);
                    // Stored ids that are not in the current list, DESPACHO included, are skipped
                    // without error.
                    subusu recurso = recursos.Find(x => x.icodsubusu == idUsuario);

                    if (recurso != null)
                    {
                        // An entry written without a flag, such as "12;", is read as not having
                        // its own tab.
                        bool mostrarEnPestañaPropia = dato.Length > 1 ? Convert.ToBoolean(dato[1]) : false;
                        recursosConfigurados.Add(new System.Tuple<subusu, bool>(recurso, mostrarEnPestañaPropia));
                    }
                }
            }
            
            // When nothing was stored or no stored id still exists, the current user is shown
            // alone, without its own tab.
            if (recursosConfigurados.Count == 0)
                recursosConfigurados.Add(new System.Tuple<subusu, bool>(recursos.Find(x => x.icodsubusu == idUsuarioActual), false));

            return recursosConfigurados;
        }

        private List<string> obtenerEstadosPosibles()
        {
            return ServicioFases.obtenerListaEstadosFase(this.instancia);
        }
        /// <summary>
        /// Reads the configured states from the registry; the stored names are not checked against
        /// the possible states here, only matched later by the selection dialog through FindIndex.
        /// </summary>
        private List<System.Tuple<string, bool>> obtenerEstadosConfigurados()
        {
            string confEstados = Controles.Auxiliar.Registro.leerClave(RUTA_CONF_REGISTRO, this.idUsuarioActual + "\\" + CLAVE_ESTADOS_CONFIGURADOS);
            List<System.Tuple<string, bool>> estadosConfigurados = new List<System.Tuple<string, bool>>();

            if (!string.IsNullOrEmpty(confEstados))
            {
                string[] clavesEstados = confEstados.Split(new char[] { ';' });

                foreach (string clave in clavesEstados)
                {
                    string[] dato = clave.Split(new char[] { '|' });
                    // The first part of each piece is the state name, even though the variable is
                    // named idUsuario.
                    string idUsuario = dato[0];
                    bool mostrarEnPestañaPropia = dato.Length > 1 ? Convert.ToBoolean(dato[1]) : false;
                    estadosConfigurados.Add(new System.Tuple<string, bool>(idUsuario, mostrarEnPestañaPropia));
                }
            }
            else
            {
                // With no stored value, every state the service lists is shown, none in its own
                // tab.
                estadosConfigurados = obtenerEstadosPosibles().ConvertAll(x => new System.Tuple<string, bool>(x, false));
            }

            return estadosConfigurados;
        }


        /*
         *   
         *      MANEJO MENU
         *
         */

        private void inicializarMenu()
        {           
            this.mnuGestionProyecto1.EventoSeleccionarUsuariosClick += this.clickSeleccionarUsuarios_Evento;
            this.mnuGestionProyecto1.EventoSeleccionVerGraficoDeFases += this.seleccionadoVerGraficoDeFases_Evento;
            this.mnuGestionProyecto1.EventoSeleccionVerListaDeFases += this.seleccionadoVerListaDeFases_Evento;
            this.mnuGestionProyecto1.EventoSeleccionVerGraficoYListaDeFases += this.seleccionadoVerGraficoYListaDeFases_Evento;

            this.mnuGestionProyecto1.EventoSeleccionEscalaDia += this.seleccionadoEscalaDia_Evento;
            this.mnuGestionProyecto1.EventoSeleccionEscalaMes += this.seleccionadoEscalaMes_Evento;

            this.mnuGestionProyecto1.EventoSeleccionAgrupacionPorEstados += this.seleccionadoAgrupacionEstados_Evento;
            this.mnuGestionProyecto1.EventoSeleccionAgrupacionPorUsuario += this.seleccionadoAgrupacionUsuarios_Evento;


            this.mnuGestionProyecto1.EventoSeleccionEstados += this.clickSeleccionarEstados_Evento;

            this.mnuGestionProyecto1.EventoRefrescarVista += this.frmGestionProyecto1_RefrescarVista;
        }
        
        /// <summary>
        /// Applies the stored sections value and checks the matching menu option. "1" shows only
        /// the chart and hides the whole bottom panel1. "2" shows only the list, and "3" or any
        /// other value, including an empty one, shows both.
        /// </summary>
        private void cargarConfiguracionDeSecciones()
        {
            string configuracionSecciones = Controles.Auxiliar.Registro.leerClave(RUTA_CONF_REGISTRO, this.idUsuarioActual + "\\" + CLAVE_SECCIONES_A_VISUALIZAR);

            switch (configuracionSecciones)
            {
                case "1":
                    this.pnlVistaFases1.MostrarGraficoDeFases = true;
                    this.pnlVistaFases1.MostrarListaDeFases = false;
                    this.mnuGestionProyecto1.cargarConfOpcionSecciones("1");
                    this.panel1.Visible = false;
                    break;

                case "2":
                    this.pnlVistaFases1.MostrarGraficoDeFases = false;
                    this.pnlVistaFases1.MostrarListaDeFases = true;
                    this.mnuGestionProyecto1.cargarConfOpcionSecciones("2");
                    this.pnlFiltro1.Visible = true;
                    break;

                case "3":
                    this.pnlVistaFases1.MostrarGraficoDeFases = true;
                    this.pnlVistaFases1.MostrarListaDeFases = true;
                    this.mnuGestionProyecto1.cargarConfOpcionSecciones("3");
                    this.pnlFiltro1.Visible = true;
                    break;

                default:
                    this.pnlVistaFases1.MostrarGraficoDeFases = true;
                    this.pnlVistaFases1.MostrarListaDeFases = true;
                    this.mnuGestionProyecto1.cargarConfOpcionSecciones("3");
                    this.pnlFiltro1.Visible = true;
                    break;
            }

        }
        /// <summary>
        /// The menu receives the raw stored value, even when it is empty or unknown; the view uses
        /// month only for "2" and day for everything else.
        /// </summary>
        private void cargarConfiguracionEscala()
        {
            string configuracionEscala = Controles.Auxiliar.Registro.leerClave(RUTA_CONF_REGISTRO, this.idUsuarioActual + "\\" + CLAVE_ESCALA);
            this.mnuGestionProyecto1.cargarConfOpcionEscala(configuracionEscala);

            switch (configuracionEscala)
            {
                case "1":
                    this.pnlVistaFases1.Escala = pnlVistaFases.EscalaDeTiempo.Dia;
                    break;
                case "2":
                    this.pnlVistaFases1.Escala = pnlVistaFases.EscalaDeTiempo.Mes;
                    break;
                default:
                    this.pnlVistaFases1.Escala = pnlVistaFases.EscalaDeTiempo.Dia;
                    break;
            }
        }
        
        /// <summary>
        /// Reloads the view with the current shared fields; "1" groups by state, while "2", an
        /// empty or missing registry value and anything else group by user, so user grouping is the
        /// default.
        /// </summary>
        private void cargarDatosVistaFases(string configuracionAgrupacion)
        {
            switch (configuracionAgrupacion)
            {
                case "1":   // Agrupar por estados

                    this.pnlVistaFases1.cargarDatos(
                             this.numEmpresa,
                             this.fases,
                             this.usuariosConfigurados,
                             this.estadosConfigurados,
                             pnlVistaFases.Agrupacion.Estado,
                             pnlVistaFases.Funcion.Fases,
                             null, null, 0, true);

                    break;

                case "2":   // Agrupar por usuarios

                    this.pnlVistaFases1.cargarDatos(
                             this.numEmpresa,
                             this.fases,
                             this.usuariosConfigurados,
                             this.estadosConfigurados,
                             pnlVistaFases.Agrupacion.Usuarios,
                             pnlVistaFases.Funcion.Fases,
                             null, null, 0, true);

                    break;

                default:
                    this.pnlVistaFases1.cargarDatos(
                            this.numEmpresa,
                            this.fases,
                            this.usuariosConfigurados,
                            this.estadosConfigurados,
                            pnlVistaFases.Agrupacion.Usuarios,
                            pnlVistaFases.Funcion.Fases,
                            null, null, 0, true);
                    break;
            }
        }
        /*
         *   
         *      EVENTOS FORM
         *
         */
        private void frmGestionProyecto_Load(object sender, EventArgs e)
        {
            // Load order matters: phases and the user and state lists are filled first, because
            // cargarDatosVistaFases reads all three fields.
            if (this.expedientes.Count > 0)
            {
                fases = ServicioFases.obtenerFasesExpedientes(instancia, numEmpresa, expedientes);    
            }
            else
            {
                this.fases = new System.Data.DataTable(); 
            }

            this.usuariosConfigurados = obtenerUsuariosConfigurados();
            this.estadosConfigurados = obtenerEstadosConfigurados();

            cargarConfiguracionDeSecciones();

            cargarConfiguracionEscala();

            // The grouping key is read once and given to both the menu, so it checks the right
            // option, and the view loader.
            string clave = Controles.Auxiliar.Registro.leerClave(RUTA_CONF_REGISTRO, this.idUsuarioActual + "\\" + CLAVE_AGRUPACION);
            this.mnuGestionProyecto1.cargarConfOpcionAgrupacion(clave);


            cargarDatosVistaFases(clave); 

            // Caption combines a fixed prefix with the tab name passed to the constructor.
            this.Text = "Gestión de proyectos - " + this.nombrePestañaSeleccionada;
        }
        private void pnlFiltro1_EventoFiltroCambiado(object sender, FiltroEventArgs e)
        {
            // Filtering is delegated to the view panel; no phases are refetched.
            this.pnlVistaFases1.aplicarFiltro(e.NuevoFiltro);
        }
        /// <summary>
        /// Opens the multi-select dialog pre-checked with the configured users. Their positions are
        /// looked up by name, not by id, in a freshly fetched list. Configured users no longer
        /// present are left unchecked and drop out if the user accepts.
        /// </summary>
        private void clickSeleccionarUsuarios_Evento(object sender, EventArgs e)
        {
            List<subusu> recursos = obtenerUsuarios();
            List<int> indicesSeleccionados = new List<int>();
            List<int> indicesSeleccionadosConPestañaPropia = new List<int>();

            foreach (System.Tuple<subusu, bool> dato in this.usuariosConfigurados)
            {
                subusu usuario = dato.Item1;
                int indice = recursos.FindIndex(x => x.nombre.CompareTo(usuario.nombre) == 0);

                if (indice > -1)
                {
                    indicesSeleccionados.Add(indice);

                    // For example, DESPACHO configured with its own tab adds index 0 to both
                    // lists.
                    if (dato.Item2)
                        indicesSeleccionadosConPestañaPropia.Add(indice);
                }
             }

            frmSeleccionMultipleGenerico<subusu> frmSeleccionUsuarios = new frmSeleccionMultipleGenerico<subusu>("Usuarios a mostrar", recursos, indicesSeleccionados, indicesSeleccionadosConPestañaPropia, "nombre");
            DialogResult result = frmSeleccionUsuarios.ShowDialog();
            if (result == DialogResult.OK)
            {
                // Each chosen user is paired with whether the dialog also returned it among the
                // own-tab selections; Contains compares with subusu's default equality.
                List<System.Tuple<subusu, bool>> recursosSeleccionadosConfigurados = frmSeleccionUsuarios.ElementosSeleccionados.ConvertAll(x => new System.Tuple<subusu, bool>(x, frmSeleccionUsuarios.ElementosSeleccionadosConPestañaPropia.Contains(x)));
                
                // Accepting with nothing selected keeps the previous configuration: neither the
                // view nor the registry changes.
                if (recursosSeleccionadosConfigurados.Count > 0)
                {
                    this.usuariosConfigurados = recursosSeleccionadosConfigurados;

                    // recargo
                    string clave = Controles.Auxiliar.Registro.leerClave(RUTA_CONF_REGISTRO, this.idUsuarioActual + "\\" + CLAVE_AGRUPACION);

                    this.cargarDatosVistaFases(clave);

                    // Saved only after the view has been reloaded with the new list.
                    this.guardarConfUsuariosMostrados(recursosSeleccionadosConfigurados);
                }

            }                       
        }

        /// <summary>
        /// Same flow as the user selection, but over the service's state names; the empty display
        /// member lets the dialog show the strings themselves.
        /// </summary>
        private void clickSeleccionarEstados_Evento(object sender, EventArgs e)
        {
            List<string> estados = obtenerEstadosPosibles();
            List<int> indicesSeleccionados = new List<int>();
            List<int> indicesSeleccionadosConPestañaPropia = new List<int>();
            
            foreach (System.Tuple<string, bool> dato in this.estadosConfigurados)
            {
                string estado = dato.Item1;
                // States are matched by exact, case-sensitive comparison, so a stored name that
                // differs only in case is not pre-checked.
                int indice = estados.FindIndex(x => x.CompareTo(estado) == 0);

                if (indice > -1)
                {
                    indicesSeleccionados.Add(indice);

                    if (dato.Item2)
                        indicesSeleccionadosConPestañaPropia.Add(indice);
                }
            }

            frmSeleccionMultipleGenerico<string> frmSeleccionEstados = new frmSeleccionMultipleGenerico<string>("Estados a mostrar", estados, indicesSeleccionados, indicesSeleccionadosConPestañaPropia, "");

            DialogResult result = frmSeleccionEstados.ShowDialog();
            if (result == DialogResult.OK)
            {
                List<System.Tuple<string, bool>> estadosSeleccionadosConfigurados = frmSeleccionEstados.ElementosSeleccionados.ConvertAll(x => new System.Tuple<string, bool>(x, frmSeleccionEstados.ElementosSeleccionadosConPestañaPropia.Contains(x)));

                // An empty selection leaves both the view and the stored states untouched.
                if (estadosSeleccionadosConfigurados.Count > 0)
                {
                    this.estadosConfigurados = estadosSeleccionadosConfigurados;

                    // recargo
                    string clave = Controles.Auxiliar.Registro.leerClave(RUTA_CONF_REGISTRO, this.idUsuarioActual + "\\" + CLAVE_AGRUPACION);

                    this.cargarDatosVistaFases(clave);

                    this.guardarConfEstadosMostrados(estadosSeleccionadosConfigurados);
                }

            }
        }

        /// <summary>
        /// Chart only: hides the bottom panel with the filter strip and stores "1", which
        /// cargarConfiguracionDeSecciones maps back on the next Load.
        /// </summary>
        private void seleccionadoVerGraficoDeFases_Evento(object sender, EventArgs e)
        {
            this.pnlVistaFases1.MostrarGraficoDeFases = true;
            this.pnlVistaFases1.MostrarListaDeFases = false;
            this.panel1.Visible = false;
            Controles.Auxiliar.Registro.modificarClave(RUTA_CONF_REGISTRO, this.idUsuarioActual + "\\" + CLAVE_SECCIONES_A_VISUALIZAR, "1"); 
        }

        /// <summary>
        /// List only: the bottom panel is shown again, since the filter applies to the list; stores
        /// "2".
        /// </summary>
        private void seleccionadoVerListaDeFases_Evento(object sender, EventArgs e)
        {
            this.pnlVistaFases1.MostrarListaDeFases = true;
            this.pnlVistaFases1.MostrarGraficoDeFases = false;
            this.panel1.Visible = true;
            Controles.Auxiliar.Registro.modificarClave(RUTA_CONF_REGISTRO, this.idUsuarioActual + "\\" + CLAVE_SECCIONES_A_VISUALIZAR, "2");
        }

        /// <summary>
        /// Both sections visible with the filter panel; stores "3", the same layout used when no
        /// value is stored.
        /// </summary>
        private void seleccionadoVerGraficoYListaDeFases_Evento(object sender, EventArgs e)
        {
            this.pnlVistaFases1.MostrarGraficoDeFases = true;
            this.pnlVistaFases1.MostrarListaDeFases = true;
            this.panel1.Visible = true;
            Controles.Auxiliar.Registro.modificarClave(RUTA_CONF_REGISTRO, this.idUsuarioActual + "\\" + CLAVE_SECCIONES_A_VISUALIZAR, "3"); 
        }

        /// <summary>
        /// Changes the scale in place without reloading data; "1" and "2" are the values
        /// cargarConfiguracionEscala reads back.
        /// </summary>
        private void seleccionadoEscalaDia_Evento(object sender, EventArgs e)
        {
            this.pnlVistaFases1.Escala = pnlVistaFases.EscalaDeTiempo.Dia;
            Controles.Auxiliar.Registro.modificarClave(RUTA_CONF_REGISTRO, this.idUsuarioActual + "\\" + CLAVE_ESCALA, "1");
        }

        private void seleccionadoEscalaMes_Evento(object sender, EventArgs e)
        {
            this.pnlVistaFases1.Escala = pnlVistaFases.EscalaDeTiempo.Mes;
            Controles.Auxiliar.Registro.modificarClave(RUTA_CONF_REGISTRO, this.idUsuarioActual + "\\" + CLAVE_ESCALA, "2");
        }

        /// <summary>
        /// Reloads at once with state grouping using the current shared fields, then stores "1" so
        /// later reloads through cargarDatosVistaFases keep it.
        /// </summary>
        private void seleccionadoAgrupacionEstados_Evento(object sender, EventArgs e)
        {
            this.pnlVistaFases1.cargarDatos(
                             this.numEmpresa,
                             this.fases,
                             this.usuariosConfigurados,
                             this.estadosConfigurados,
                             pnlVistaFases.Agrupacion.Estado,
                             pnlVistaFases.Funcion.Fases,
                             null, null, 0, true);

            Controles.Auxiliar.Registro.modificarClave(RUTA_CONF_REGISTRO, this.idUsuarioActual + "\\" + CLAVE_AGRUPACION, "1");
        }

        /// <summary>
        /// Reloads with user grouping and stores "2", the value cargarDatosVistaFases maps to
        /// Agrupacion.Usuarios.
        /// </summary>
        private void seleccionadoAgrupacionUsuarios_Evento(object sender, EventArgs e)
        {
            this.pnlVistaFases1.cargarDatos(
                                  this.numEmpresa,
                                  this.fases,
                                  this.usuariosConfigurados,
                                  this.estadosConfigurados,
                                  pnlVistaFases.Agrupacion.Usuarios,
                                  pnlVistaFases.Funcion.Fases,
                                  null, null, 0, true);

            Controles.Auxiliar.Registro.modificarClave(RUTA_CONF_REGISTRO, this.idUsuarioActual + "\\" + CLAVE_AGRUPACION, "2");
        }
        /// <summary>
        /// Refetches the phases but keeps the configured users and states already in memory, then
        /// reloads with the stored grouping.
        /// </summary>
        private void frmGestionProyecto1_RefrescarVista(object sender, EventArgs e)
        {
            if (this.expedientes.Count > 0)
            {
                fases = ServicioFases.obtenerFasesExpedientes(instancia, numEmpresa, expedientes);
            }
            else
            {
                this.fases = new System.Data.DataTable();
            }

            string clave = Controles.Auxiliar.Registro.leerClave(RUTA_CONF_REGISTRO, this.idUsuarioActual + "\\" + CLAVE_AGRUPACION);

            this.cargarDatosVistaFases(clave);
        }


        /*
         *
         *
         *     generado automáticamente 
         *
         */
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on explicit disposal, not from the finalizer
            // path, before the base Form cleans up.
            if (disposing && (components != null)){
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the docked layout and attaches the Load handler. The fill view is added before
        /// the top menu and the bottom panel. Windows Forms docks controls from the last added
        /// backwards, so the menu and panel claim their edges first and the view fills the
        /// remaining space.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGestionProyecto));
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlFiltro1 = new Comun.pnlFiltro();
            this.pnlVistaFases1 = new pnlVistaFases();
            this.mnuGestionProyecto1 = new mnuGestionProyecto();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pnlFiltro1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 532);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(1);
            this.panel1.Size = new System.Drawing.Size(903, 37);
            this.panel1.TabIndex = 5;
            // 
            // pnlFiltro1
            // 
            this.pnlFiltro1.BackColor = System.Drawing.SystemColors.Control;
            this.pnlFiltro1.ClaveRegistro = null;
            this.pnlFiltro1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlFiltro1.Estilo = Comun.pnlFiltro.EEstilo.Claro;
            this.pnlFiltro1.FiltroFechaCampo = null;
            this.pnlFiltro1.FiltrosBuscar = null;
            this.pnlFiltro1.FiltrosBuscarEtiqueta = "Buscar";
            this.pnlFiltro1.FiltrosConsulta = null;
            this.pnlFiltro1.FiltrosConsultaEtiqueta = "Estado";
            this.pnlFiltro1.Location = new System.Drawing.Point(1, 0);
            this.pnlFiltro1.Name = "pnlFiltro1";
            this.pnlFiltro1.Padding = new System.Windows.Forms.Padding(1);
            this.pnlFiltro1.Size = new System.Drawing.Size(901, 36);
            this.pnlFiltro1.TabIndex = 3;
            // 
            // pnlVistaFases1
            // 
            this.pnlVistaFases1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlVistaFases1.Escala = pnlVistaFases.EscalaDeTiempo.Dia;
            this.pnlVistaFases1.Location = new System.Drawing.Point(0, 23);
            this.pnlVistaFases1.MostrarGraficoDeFases = false;
            this.pnlVistaFases1.MostrarListaDeFases = false;
            this.pnlVistaFases1.Name = "pnlVistaFases1";
            this.pnlVistaFases1.Size = new System.Drawing.Size(903, 509);
            this.pnlVistaFases1.TabIndex = 2;
            // 
            // mnuGestionProyecto1
            // 
            this.mnuGestionProyecto1.Dock = System.Windows.Forms.DockStyle.Top;
            this.mnuGestionProyecto1.Location = new System.Drawing.Point(0, 0);
            this.mnuGestionProyecto1.Name = "mnuGestionProyecto1";
            this.mnuGestionProyecto1.Size = new System.Drawing.Size(903, 23);
            this.mnuGestionProyecto1.TabIndex = 6;
            // 
            // frmGestionProyecto
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(903, 569);
            this.Controls.Add(this.pnlVistaFases1);
            this.Controls.Add(this.mnuGestionProyecto1);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmGestionProyecto";
            this.Text = "Gestión de proyecto";
            this.Load += new System.EventHandler(this.frmGestionProyecto_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
