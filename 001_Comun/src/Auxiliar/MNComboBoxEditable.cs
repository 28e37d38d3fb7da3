/*
 * Builds editable Windows Forms combo boxes whose item lists come from cached combo values, a
 * values file, branch data or, with profile personalisation on, special per-field sources. A
 * Fuente describing the source is stored in the combo's Tag first. The list is then loaded and
 * bound, and an "add/modify" handler is attached to both the combo event and a context menu entry.
 * When the user invokes that handler, it reads the Tag back, opens an editing dialog, reloads the
 * list from the same source and runs the optional callback.
 */
using System.Configuration;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Controles;
using Controles.IxraLix;
using Comun.OneToOne;
using Modelo.Servicios.ServicioClientes;
using System.Windows.Forms;
using Comun.CloudClienteServidor.Auxiliar;
using ModeloCloudClienteServidor.Servicios;
using Comun.Clientes.Pestañas;
using Modelo.Entidades;
using Modelo.Factorias;
using System.Diagnostics.CodeAnalysis;
using Newtonsoft.Json;
using static Modelo.Configuracion.Visualizacion;

namespace Comun.Auxiliar
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Stateless helper: every member is static and all per-combo state lives in the combo's Tag as
    /// a Fuente.
    /// </summary>
    public class MNComboBoxEditable
    {
        /// <summary>
        /// Read from AppSettings on every access; only the exact string "1" enables sorting, so a
        /// missing key or any other value gives false.
        /// </summary>
        public static bool OrdenarComboValores { get { return ConfigurationManager.AppSettings["OrdenarComboValores"] == "1"; } }

        [SuppressMessage("Microsoft.Design", "CA1062:Validarargumentosdemétodospúblicos", MessageId = "0", Justification = "<Pendiente>")]
        public static List<string> GetValoresFromCombovalores(DataTable cachecombovalores, string campo)
        {

            // Uses the application-wide sort setting; call the three-argument overload to override
            // it.
            return GetValoresFromCombovalores(cachecombovalores, campo, OrdenarComboValores);
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validarargumentosdemétodospúblicos", MessageId = "0", Justification = "<Pendiente>")]
        public static List<string> GetValoresFromCombovalores(DataTable cachecombovalores, string campo, bool ordenar)
        {
            // The table must have string columns named "campo" and "valor"; rows match on campo
            // ignoring case with the current culture, so "Estado" also selects rows stored as
            // "ESTADO".
            var cb = cachecombovalores.AsEnumerable()
                                   .Where(x => String.Equals(x.Field<string>("campo"), campo, StringComparison.CurrentCultureIgnoreCase))
                                   .Select(x => x.Field<string>("valor"));
            // When not sorted, values keep the row order of the table; sorting uses the default
            // string comparer.
            if (ordenar)
                cb = cb.OrderBy(x => x);

            return cb.ToList();
        }

        /// <summary>
        /// Metodo para crear un combobox editable
        /// </summary>
        /// <param name="instancia">instancia conexion</param>
        /// <param name="numEmpresa">Numero de empresa</param>
        /// <param name="control">Control</param>
        /// <param name="tabla">Tabla o Rama donde se obtendran los datos del combo</param>
        /// <param name="campo">Campo que mostrara el combo</param>
        /// <param name="ListaValoresCargados">Indica si la lista de valores se ha cargado previamente</param>
        /// <param name="tipo">Indica el tipo de combo editable</param>
        /// <param name="funcionFinal">Funcion que se llamara cuando se actualice la lista</param>
        /// <param name="clave">parametro de uso dinamico</param>
        public static void crearComboBoxEditable(string instancia, int numEmpresa, Controles.MNCampo control, object tabla, string campo, List<string> ListaValoresCargados = null, TipoComboEditable tipo = TipoComboEditable.ComboValores, Action funcionFinal = null, string clave = null)
        {         
            // The Tag must be set before loading, because the per-field branches and the
            // add/modify handlers read the Fuente back from it.
            control.CampoCombo.Tag = new Fuente(instancia, numEmpresa, tabla, campo, tipo, funcionFinal, clave);

            //Cargamos los valores para mostrar la lista
            if (!AccionesPerfilPerso.habilitar)
                CrearComboPerfil(instancia, numEmpresa, control, tabla, campo, ListaValoresCargados, tipo, funcionFinal);
            else
                CargarComboPerfil(instancia, numEmpresa, control, tabla, campo, ListaValoresCargados, tipo, funcionFinal);
        }

        /// <summary>
        /// Metodo para crear un combobox editable
        /// </summary>
        /// <param name="instancia">instancia conexion</param>
        /// <param name="control">Control</param>
        /// <param name="origen">fichero del que se cargaran los valores (carpeta valores sedconfig)</param>
        public static void crearComboBoxEditable(string instancia, Controles.MNCampo control, string origen, Action funcionFinal = null, List<string> valoresExtra = null)
        {
            // This overload always describes a file source, with company 0 and no field or key.
            control.CampoCombo.Tag = new Fuente(instancia, origen, funcionFinal);

            // The file is loaded with company number 0.
            List<string> listaValores = cargarLista(instancia, 0, TipoComboEditable.Fichero, origen);
            // A null or empty valoresExtra leaves the loaded list unchanged; otherwise its items
            // are appended after the file's values.
            if((valoresExtra?.Count ?? 0) > 0)
                listaValores.AddRange(valoresExtra); // aunque el fichero no tenga valores
            AsignarEventos(control, listaValores);
        }

        /// <summary>
        /// Metodo para asignar una funcion generica a los eventos de añadir y modificar lista
        /// </summary>
        private static void AsignarEventos(Controles.MNCampo control, List<string> listaValores)
        {
            control.CampoCombo.AsignarDataSource(listaValores);
            AsignarEventos(control);
        }

        /// <summary>
        /// Binds a DataTable using the given value and display columns, then wires the add/modify
        /// handler, optionally replacing the default one.
        /// </summary>
        private static void AsignarEventos(Controles.MNCampo control, DataTable ds, string clave, string texto, Action<object, EventArgs> onAnhadir = null)
        {
            control.CampoCombo.AsignarDataSource(ds, clave, texto);
            control.CampoCombo.Text = null; //necesario para lanzar el evento OnValueChange al seleccionar un objeto del combo.
            AsignarEventos(control, onAnhadir);
        }

        /// <summary>
        /// Metodo para asignar una funcion generica a los eventos de añadir y modificar lista
        /// </summary>
        private static void AsignarEventos(Controles.MNCampo control, Action<object, EventArgs> onAnhadir = null)
        {
            // The same handler instance serves both the combo event and the context menu item, so
            // handlers must accept either an MNComboBox or a MenuItem as sender.
            EventHandler evento = onAnhadir == null ? new EventHandler(CampoCombo_OnAnhadirElementoCombo) : new EventHandler(onAnhadir.Invoke);
            control.CampoCombo.OnAnhadirElementoCombo += evento;  
            control.crearContextMenu("Modificar Lista Selección...", evento);
        }

        /// <summary>
        /// Selects the data source from tipo: numEmpresa 0 uses the combo values overload without a
        /// company, Fichero treats tabla as a file name, and any other tipo requires tabla to be an
        /// int.
        /// </summary>
        private static List<string> cargarLista(string instancia, int numEmpresa, TipoComboEditable tipo, object tabla, string campo = "")
        {
            List<string> listaValores = null;
            bool ordenar = OrdenarComboValores;
            if (tipo == TipoComboEditable.ComboValores)
                listaValores = numEmpresa == 0 ? ServicioComun.obtenerComboValores(instancia, tabla.ToString(), campo, ordenar) : ServicioComun.obtenerComboValores(instancia, numEmpresa, tabla.ToString(), campo, ordenar);
            else if (tipo == TipoComboEditable.Fichero)
                listaValores = ServicioHistorial.loadFromFile(instancia, numEmpresa, tabla.ToString());
            else
                listaValores = ServicioRamos.obtenerComboValoresRamos(instancia, (int)tabla, campo, ordenar);
            return listaValores;
        }

        private static void CargarComboPerfil(string instancia, int numEmpresa, Controles.MNCampo control, object tabla, string campo, List<string> ListaValoresCargados = null, TipoComboEditable tipo = TipoComboEditable.ComboValores, Action funcionFinal = null)
        {
            // Unlike the lookup in ComboOneToOne_OnAnhadirElementoCombo, this removal is
            // case-sensitive. For example, "comboMulti19" becomes "19", giving id 19. A name that
            // does not parse makes TryParse set id to 0, which falls to the default branch.
            string n_campo = campo.Replace("comboMulti", "").Replace("combo", "");
            int id = -1;
            int.TryParse(n_campo, out id);

            switch (id)
            {
                case 19:
                    var tablaUrls = ServicioOneToOne.ObtenerUrls(instancia, true);
                    // A blank first row is inserted only when the table already has rows; an empty
                    // table is bound as it is.
                    if (tablaUrls.Rows.Count > 0)
                    {
                        DataRow r = tablaUrls.NewRow();
                        tablaUrls.Rows.InsertAt(r, 0);
                    }
                    // This field gets the one-to-one handler instead of the generic editing
                    // dialog.
                    AsignarEventos(control, tablaUrls, "id", "descripcion", ComboOneToOne_OnAnhadirElementoCombo);
                    break;

                case 17:
                    // This branch needs the Fuente set by crearComboBoxEditable, and its clave
                    // must parse as an integer company id; otherwise the combo is left unbound.
                    if (!(control.CampoCombo?.Tag is Fuente))
                        break;

                    Fuente fuente = ((Fuente)control.CampoCombo.Tag);

                    int idEmpresa = -1;
                    if (!int.TryParse(fuente.clave, out idEmpresa))
                        break;

                    // The helper is built for this single company so that VersionMinima reflects
                    // only that company.
                    Comun.CloudClienteServidor.Auxiliar.AuxFunciones auxF = new Comun.CloudClienteServidor.Auxiliar.AuxFunciones(new List<int>() { idEmpresa });

                    // Obtiene la versión de la empresa
                    Version versionEmpresa = auxF.VersionMinima;

                    if (versionEmpresa == null) // Si la empresa no tiene versión, se deshabilita el combo
                    {
                        control.CampoCombo.Enabled = false;
                        break;
                    }

                    // Obtiene la lista de versiones visibles a partir de la versión de la empresa
                    var versiones = ServicioEmpresas.ObtenerVersiones()?
                        .Where(d => d.visible && d.numero.CompareTo(auxF.VersionMinima) >= 0)
                        .ToList();

                    if (versiones != null && versiones.Count > 0)
                    {
                        List<string> lista = versiones.Select(x => x.numero.ToString()).ToList();
                        control.CampoCombo.AsignarDataSource(lista);
                    }
                    break;

                default:
                    CrearComboPerfil(instancia, numEmpresa, control, tabla, campo, ListaValoresCargados, tipo, funcionFinal);
                    break;
            }
        }

        private static void CrearComboPerfil(string instancia, int numEmpresa, Controles.MNCampo control, object tabla, string campo, List<string> ListaValoresCargados = null, TipoComboEditable tipo = TipoComboEditable.ComboValores, Action funcionFinal = null)
        {
            List<string> listaValores = null;

            // A list passed in by the caller is used as it is and suppresses any loading from the
            // source.
            if (ListaValoresCargados == null)
                listaValores = cargarLista(instancia, numEmpresa, tipo, tabla, campo);

            AsignarEventos(control, ListaValoresCargados != null ? ListaValoresCargados : listaValores);
        }

        private static void CampoCombo_OnAnhadirElementoCombo(object sender, EventArgs e)
        {
            if (!(sender is MNComboBox) && !(sender is MenuItem)) return;
            // When invoked from the context menu, the combo is reached through the menu's source
            // control.
            MNComboBox control = sender is MNComboBox ? (MNComboBox)sender : (MNComboBox)((sender as MenuItem).Parent as ContextMenu).SourceControl;
            // Combos created without a Fuente in their Tag are ignored.
            if (!(control.Tag is Fuente)) return;
            Fuente fuente = (Fuente)control.Tag;
            Form frm = null;

            if (fuente.tipo == TipoComboEditable.Fichero)
            {
                // This one file name gets a dialog built with two extra arguments, null and 20;
                // every other file uses the shorter constructor.
                if ((string)fuente.origen == "CboTipoActu.dat") // Tipo de leads
                    frm = new frmSeleccionarComboValores(fuente.instancia, fuente.numEmpresa, fuente.origen.ToString(), null, 20);
                else
                    frm = new frmSeleccionarComboValores(fuente.instancia, fuente.numEmpresa, fuente.origen.ToString());

            }
            else if (fuente.tipo == TipoComboEditable.ComboValores)
            {
                frm = new frmSeleccionarComboValores(fuente.instancia, fuente.numEmpresa, fuente.origen.ToString(), fuente.campo.ToString());
            }
            else
            {
                // For the branch source, origen is cast to int, matching the cast in cargarLista.
                frm = new frmSeleccionarComboValores(fuente.instancia, fuente.numEmpresa, (int)fuente.origen, fuente.campo);
            }

            if (frm == null)
                return;

            // ShowDialog blocks, so the list is reloaded only after the dialog closes. The reload
            // uses the same source, and the caller's callback runs last.
            frm.ShowDialog();
            control.AsignarDataSource(cargarLista(fuente.instancia, fuente.numEmpresa, fuente.tipo, fuente.origen, fuente.campo));
            if (fuente.FuncionFinal != null) fuente.FuncionFinal();
        }

        private static void ComboOneToOne_OnAnhadirElementoCombo(object sender, EventArgs e)
        {
            if (!(sender is MNComboBox) && !(sender is MenuItem)) return;

            MNComboBox cb = sender is MNComboBox ? (MNComboBox)sender : (MNComboBox)((sender as MenuItem).Parent as ContextMenu).SourceControl;
            if (!(cb.Tag is Fuente)) return;
            Fuente fuente = (Fuente)cb.Tag;
            Form frm = null;
            // The key parsed from the field name is not used directly; it is used to look up the
            // profile field, whose own id selects the branch.
            int clave = -1;
                      
            // This only applies when profile personalisation is on and the field name, lowercased
            // with "combomulti" and then "combo" removed, is a number.
            if (AccionesPerfilPerso.habilitar && int.TryParse(fuente.campo.ToLower().Replace("combomulti", "").Replace("combo", ""), out clave))
            {
                campoPerfil campo = ServicioPerfil.buscarCampoPerfil(fuente.instancia, fuente.numEmpresa, clave);
                // When the profile field is not found, the code is -1, no case matches and nothing
                // happens.
                int codcampo = campo?.id ?? -1;
                switch (codcampo)
                {
                    case (19):
                        // The URL editor is reached only through this login dialog. The LoggedIn
                        // handler opens it only for supervisors; after it closes, the URLs are
                        // reloaded and rebound. Unlike the first load, no blank first row is
                        // inserted here.
                        using (frmLoginWelleTo frmLogin = new frmLoginWelleTo(true))
                        {
                            frmLogin.LoggedIn += (s, ev) =>
                            {
                                if (ev.ContextoUsu.operador.EsSupervisor)
                                {
                                    frm = new frmSelOneToOne(false);
                                    frm.ShowDialog();
                                    DataTable tablaUrls = Modelo.Factorias.Servicios.ServicioOneToOne.ObtenerUrls(fuente.instancia, true);
                                    cb.AsignarDataSource(tablaUrls, "id", "descripcion");
                                }
                            };
                            frmLogin.ShowDialog();
                        }
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Describes where a combo's values come from; it is stored in the combo's Tag and read back by
    /// the loading code and the add/modify handlers.
    /// </summary>
    public class Fuente
    {
        public string instancia;
        public int numEmpresa;
        public TipoComboEditable tipo;
        /// <summary>
        /// Holds a file name or table name as a string, or a branch id as an int, depending on
        /// tipo; the code casts it accordingly.
        /// </summary>
        public object origen;
        public string campo;
        /// <summary>
        /// Carries a company id as text for the per-field version branch; it stays null unless the
        /// caller supplies it.
        /// </summary>
        public string clave;
        /// <summary>
        /// Called after the list has been edited and reloaded; it may be null.
        /// </summary>
        public Action FuncionFinal { get; set; }

        public Fuente(string instancia, int numEmpresa, object origen, string campo, TipoComboEditable tipo, Action funcionFinal = null, string clave = null)
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.tipo = tipo;
            this.origen = origen;
            this.campo = campo;
            this.FuncionFinal = funcionFinal;
            this.clave = clave;
        }

        /// <summary>
        /// Builds a file source, leaving numEmpresa at 0 and campo and clave at null.
        /// </summary>
        public Fuente(string instancia, object origen, Action funcionFinal = null)
        {
            this.instancia = instancia;
            this.tipo = TipoComboEditable.Fichero;
            this.origen = origen;
            this.FuncionFinal = funcionFinal;
        }
    }
}
