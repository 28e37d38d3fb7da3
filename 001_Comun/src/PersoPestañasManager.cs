/*
 * Manages the custom tabs (persoPestanas) of one entity inside a tab control. Each tab becomes an
 * XtraTabPage holding one pnlPestañaPerso and is tracked under the key 100000 + tab id.
 * CargarPestañasPersonalizadas first rebuilds that map from the pages already on the control, then
 * adds the missing ones; SeleccionarPestaña fills a panel when its page is chosen, and
 * GuardarPestañasPersonalizadas saves every panel. The codigoId setter pushes the record id into
 * the panels. AbrirConfiguracion shows the configuration dialog, reloads the tab list and raises
 * ExistenModificaciones when the tabs on screen no longer match it.
 */
using Comun.AppContext;
using Comun.Clientes.Pestañas;
using DevExpress.XtraTab;
using Modelo.Contexto;
using Modelo.Entidades;
using Modelo.Gestor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MNStyle = Controles.IxraLix;

namespace Comun
{
    using static Modelo.Factorias.Servicios;
    public class PersoPestañasManager
    {
        /// <summary>
        /// Raised only from AbrirConfiguracion, when ComprobarModificaciones finds a difference;
        /// the args carry the freshly reloaded tab list.
        /// </summary>
        public event PersoPesModificadasHandler ExistenModificaciones;

        /// <summary>
        /// Cached tab list: null until the first load. CargarPestañasPersonalizadas queries it only
        /// while it is null, and ComprobarModificaciones replaces it with every tab, visible or
        /// not.
        /// </summary>
        private List<persoPestanas> pestañasPerso;

        /// <summary>
        /// These four values are read from AppContext when the object is built, not on each use.
        /// </summary>
        ContextoUsu contexto = AppContext.AppContext.ContextoUsu;
        string _instancia = AppContext.AppContext.instancia;
        int _numEmpresa = AppContext.AppContext.numEmpresa;
        Operador _operador = AppContext.AppContext.operador;

        /// <summary>
        /// Key is 100000 + tab id (tab 7 gives 100007), the same number stored in the page Tag and
        /// expected by SeleccionarPestaña.
        /// </summary>
        Dictionary<int, XtraTabPage> pestañasPersoActuales = new Dictionary<int, XtraTabPage>();

        MNStyle.MNTabControl _tabControl;
        /// <summary>
        /// Copied from the dialog's modificado flag in AbrirConfiguracion and read by
        /// MostrarAvisoScript.
        /// </summary>
        public bool scriptModificado = false;
        long _codigoId = -1;
        public long codigoId
        {
            get { return _codigoId; }
            set
            {
                // Panels are updated only when the value actually changes, so assigning the same
                // id again does nothing.
                if (_codigoId != value)
                {
                    _codigoId = value;
                    RecargarCodigoIDEnPestañas();
                }
            }
        }
        bool _VistaModulo;
        public int _entidad;
        public List<Modelo.DAOs.PersoDao.PersoDaoSqlServer.TieneDatosPersoDTO> TieneDatos { get; internal set; }
        public ModulosControl _modulo;
        public string _tipoEntidad;

        public PersoPestañasManager(MNStyle.MNTabControl tabControl, Modelo.Gestor.ModulosControl modulo, int entidad, long codigo, string tipoEntidad = "", bool vistaModulo = false) : this(modulo, entidad, tipoEntidad, vistaModulo)
        {
            // Replaces the empty control that the chained constructor created.
            _tabControl = tabControl;
            // Goes through the setter, but pestañasPerso is still null here, so no panel is
            // touched yet; a value of -1 leaves the setter idle.
            codigoId = codigo;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="modulo"></param>
        /// <param name="entidad"> Entidad de los datos personalizados</param>
        /// <param name="tipoEntidad"></param>
        /// <param name="vistaModulo"> true si está desactivado el modo de insertar/editar (ej: en modulos dependientes)</param>
        public PersoPestañasManager(ModulosControl modulo, int entidad, string tipoEntidad = "", bool vistaModulo = false)
        {
            _modulo = modulo;
            _entidad = entidad;
            _tipoEntidad = tipoEntidad;
            _VistaModulo = vistaModulo;
            // Gives the other methods a control to work on when no tab control is supplied.
            _tabControl = new MNStyle.MNTabControl();

        }

        /// <summary>
        /// Añade al control de pestañas las pestañas personalizadas de la entidad que aún no estén, y actualiza el texto de las existentes
        /// </summary>
        /// <param name="idEntidad">Id del registro para comprobar qué pestañas tienen datos</param>
        /// <param name="soloVisibles">Si solo se cargan las pestañas visibles</param>
        public void CargarPestañasPersonalizadas(long? idEntidad, bool soloVisibles = true)
        {
            // Rebuilding the map first stops pages that are already on the control from being
            // added a second time.
            ComprobarIntegridad();
            if (pestañasPerso == null)
                pestañasPerso = ServicioPerso.obtenerListaPestanasPerso(_instancia, _numEmpresa, new int[] { _entidad }, soloVisibles);
            XtraTabPage nuevaPestaña;
            pnlPestañaPerso nuevoPnl;
            List<int> idsPes = pestañasPerso.Select(x => x.id).ToList();
            // TieneDatos is only refreshed when there are tabs and a record id; otherwise it keeps
            // its previous value.
            if (idsPes.Count > 0 && idEntidad != null)
                TieneDatos = ServicioPerso.obtenerPestanaTieneDatos(_instancia, _numEmpresa, idsPes, (long)idEntidad);
            foreach (persoPestanas pesPerso in pestañasPerso)
            {
                // Key of this tab in the map; for tab id 25 it is 100025.
                int nuevoTAG = 100000 + pesPerso.id;
                if (!pestañasPersoActuales.ContainsKey(nuevoTAG))
                {
                    nuevoPnl = new pnlPestañaPerso();
                    nuevaPestaña = new XtraTabPage();
                    nuevoPnl.ReadOnly = _VistaModulo;
                    nuevoPnl.Dock = DockStyle.Fill;
                    nuevoPnl.Location = new System.Drawing.Point(0, 0);
                    nuevoPnl.Size = new System.Drawing.Size(839, 253);
                    nuevoPnl.TabIndex = 0;
                    nuevaPestaña.Name = Modelo.Servicios.ServicioPerso.ServicioPerso.GetNombrePestaña(pesPerso);
                    nuevaPestaña.Text = pesPerso.etiqueta;
                    nuevaPestaña.Tag = nuevoTAG;
                    nuevoPnl.Name = "pnlPerso" + pesPerso.id;
                    nuevaPestaña.Controls.Add(nuevoPnl);
                    // A codigoId of 0 is not copied, so the panel keeps its own default codigo.
                    if (codigoId != 0)
                        nuevoPnl.codigo = codigoId;
                    _tabControl.TabPages.Add(nuevaPestaña);
                    pestañasPersoActuales[nuevoTAG] = nuevaPestaña;

                }
                else
                {
                    // An existing page keeps its panel and state; only the label is refreshed.
                    pestañasPersoActuales[nuevoTAG].Text = pesPerso.etiqueta;
                }
            }
        }

        /// <summary>
        /// Rellena el diccionario de pestañas personalizadas actuales y detecta si una pestaña ya no es válida 
        /// </summary>
        private void ComprobarIntegridad()
        {
            pestañasPersoActuales = new Dictionary<int, XtraTabPage>();
            // Works on a copy because pages may be removed from TabPages inside the loop.
            List<XtraTabPage> pest = new List<XtraTabPage>(_tabControl.TabPages);
            foreach (var page in pest)
            {
                if (Modelo.Servicios.ServicioPerso.ServicioPerso.EsPestanaPerso(page.Name))
                {
                    int id = Modelo.Servicios.ServicioPerso.ServicioPerso.GetIDPesFromNombrePestaña(page.Name, (Modelo.Servicios.ServicioPerso.ServicioPerso.PersoEntidades)_entidad);
                    // -1 means the page name does not map to a tab of this entity, so the page is
                    // dropped from the control.
                    if (id == -1)
                    {
                        _tabControl.TabPages.Remove(page);
                        continue;
                    }
                    id = id + 100000;
                    // When two pages map to the same id, the first one found is kept.
                    if (!pestañasPersoActuales.ContainsKey(id))
                        pestañasPersoActuales[id] = page;
                }
            }
        }

        private bool ComprobarModificaciones()
        {
            // Loads all tabs, including hidden ones, and overwrites the cached list used by the
            // other methods.
            pestañasPerso = ServicioPerso.obtenerListaPestanasPerso(_instancia, _numEmpresa, new int[] { _entidad }, false);
            if (pestañasPerso == null)
            {
                if (pestañasPersoActuales.Count > 0)
                    return true;
                return false;
            }

            // Only the number of tabs and their ids are compared; a changed label or order is not
            // seen as a modification.
            if (pestañasPersoActuales.Count != pestañasPerso.Count)
                return true;

            foreach (var idpest in pestañasPersoActuales.Keys)
            {
                if (!pestañasPerso.Any(x => 100000+x.id == idpest))
                    return true;
            }
            return false;
        }

        public void GuardarPestañasPersonalizadas()
        {
            foreach (XtraTabPage pestaña in _tabControl.TabPages)
            {
                if (pestaña.Controls.Count > 0 && (pestaña.Controls[0] is pnlPestañaPerso))
                {
                    pnlPestañaPerso pnl = (pnlPestañaPerso)pestaña.Controls[0];
                    // Panels still at -1 receive the current record id before saving.
                    if (pnl.codigo == -1)
                        pnl.codigo = codigoId;
                    pnl.GuardarDatos();
                }
            }
        }

        /// <summary>
        /// Devuelve la página que tiene el evento de fecha clave puesta a true, sino devuelve null
        /// </summary>
        public pnlPestañaPerso GetPestañaFechasClave()
        {
            // Searches only pages in the map and returns the first panel whose tab type is
            // FechasClaves.
            foreach (var page in pestañasPersoActuales.Values)
            {
                foreach (var control in page.Controls)
                {
                    if (control is pnlPestañaPerso && ((pnlPestañaPerso)control)._tipoPestaña == Modelo.Servicios.ServicioPerso.ServicioPerso.TipoPestañaPerso.FechasClaves)
                        return (pnlPestañaPerso)control;
                }
            }
            return null;
        }

        public void RecargarCodigoIDEnPestañas()
        {
            // Only tabs in the cached list that also have a page in the map are updated.
            if(pestañasPerso!=null)
                foreach (persoPestanas pesPerso in pestañasPerso)
                {
                    if (!pestañasPersoActuales.ContainsKey(pesPerso.id + 100000))
                        continue;
                    foreach (var control in pestañasPersoActuales[pesPerso.id + 100000].Controls)
                    {
                        if (control is pnlPestañaPerso)
                        {
                            pnlPestañaPerso pnl = (pnlPestañaPerso)control;
                            if (pnl.codigo != _codigoId)
                                pnl.codigo = _codigoId;
                        }
                    }
                }
        }

        /// <summary>
        /// The tag is 100000 + tab id; the panel is given the current codigoId and initialized each
        /// time this is called, and only the first panel is used.
        /// </summary>
        public void SeleccionarPestaña(int tag)
        {
            if (pestañasPersoActuales.ContainsKey(tag))
            {
                foreach (persoPestanas pesPerso in pestañasPerso)
                {
                    if (pesPerso.id == tag - 100000)
                    {
                        foreach (var control in pestañasPersoActuales[tag].Controls)
                        {
                            if (control is pnlPestañaPerso)
                            {
                                pnlPestañaPerso pnl = (pnlPestañaPerso)control;
                                pnl.codigo = codigoId;
                                pnl.Inicializar(contexto, pesPerso, _modulo);
                                return;
                            }
                        }
                    }
                }
            }
        }

        public void AbrirConfiguracion()
        {
            // Modal dialog, disposed by the using block once it closes.
            using (frmSeleccionarComboValores f = new frmSeleccionarComboValores(_instancia, _numEmpresa, _modulo,
                _entidad, _tipoEntidad, codigoId, _operador))
            {
                f.ShowDialog();
                scriptModificado = f.modificado;

                // The check runs after the dialog closes, so it reflects any tabs added or removed
                // there.
                if (ComprobarModificaciones()) {
                    ExistenModificaciones?.Invoke(this, new PersoPesModificadasEventArgs(pestañasPerso));
                }
            }
        }
        public void MostrarAvisoScript()
        {
            // Only warns; nothing is reloaded.
            if (scriptModificado)
                MessageBox.Show("Es posible que algunos cambios no se apliquen hasta que se vuelva a abrir el módulo.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        public delegate void PersoPesModificadasHandler(object sender, PersoPesModificadasEventArgs args);

        public class PersoPesModificadasEventArgs : EventArgs
        {

            public PersoPesModificadasEventArgs(List<persoPestanas> pesPersoActuales)
            {
                this.pesPersoActuales = pesPersoActuales;
            }

            public List<Modelo.Entidades.persoPestanas> pesPersoActuales { get; set; }
        }
    }
}
