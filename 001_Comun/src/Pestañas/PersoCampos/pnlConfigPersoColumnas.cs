/*
 * A UserControl that edits how many columns a layout has and the title of each one, for either the
 * company profile or a custom tab. A caller first loads it with CargarDatosPerfil or
 * CargarDatosPestanaPerso. Each sets the origin, the column limits, the column count and the
 * labels, then builds one text field per column in flowTitulosColumnas. Leaving the number box
 * rebuilds those fields for the new count. GuardarDatos later writes the fields back through the
 * service that matches the stored origin, so it needs one of the load methods to have run first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Controles;

using Modelo.Conversores;

namespace Comun.Pestañas.PersoCampos
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlConfigPersoColumnas : UserControl
    {
        /// <summary>
        /// Key used both for the in-memory config object and for the persisted setting, and it
        /// matches the configuracion property read when loading the profile.
        /// </summary>
        private const string CAMPO_CONFIG_PERFIL = "bvernomcolumnasperfil";

        public int NumColumnas { get => numColumnas; }

        /// <summary>
        /// Set at load time; decides which service RecargarCamposTitulos and GuardarDatos use.
        /// </summary>
        private PersoConfiguracion.OrigenCampos origen;
        private string instancia;
        private int numEmpresa;
        private Modelo.Entidades.config configuracion;

        /// <summary>
        /// Clamped to the columnasDefecto..maxColumnas range only in RecargarCamposTitulos; the
        /// load paths take it from the service or from the tab.
        /// </summary>
        private int numColumnas;
        private int maxColumnas;
        private int columnasDefecto;
        /// <summary>
        /// Indexed by column number minus one; CrearCamposTitulos reads entries 0..numColumnas-1,
        /// so it must hold at least numColumnas items.
        /// </summary>
        private string[] etiqColumnas;
        private List<Controles.MNCampo> camposTitulos;

        private Modelo.Entidades.persoPestanas pestana;
        public pnlConfigPersoColumnas()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each title field carries its one-based column number as a string Tag, so a field tagged
        /// "3" writes its value into etiqColumnas[2]. Tags beyond the array length are skipped, and
        /// other control types are ignored. The field array itself is updated in place and
        /// returned.
        /// </summary>
        public string[] ObtenerEtiquetasColumnas()
        {
            foreach (Control control in flowTitulosColumnas.Controls)
            {
                if (control is MNCampo)
                {
                    MNCampo campo = (MNCampo)control;
                    int index = Convert.ToInt32(campo.Tag);
                    if (index > etiqColumnas.Length) continue;
                    etiqColumnas[index - 1] = Convert.ToString(campo.Valor);
                }
            }
            return etiqColumnas;
        }

        public void GuardarDatos()
        {
            if (origen == PersoConfiguracion.OrigenCampos.Perfil)
                GuardarValoresConfigPerfil();
            else
                GuardarValoresPersoPestana();
        }

        #region Carga de datos
        /// <summary>
        /// Callers must set numColumnas and etiqColumnas before this, because the fields are built
        /// from them. configuracion stays null on the custom-tab path.
        /// </summary>
        private void CargarDatos(PersoConfiguracion.OrigenCampos origenCampo, string instancia, int numEmpresa, Modelo.Entidades.config configuracion = null)
        {
            this.origen = origenCampo;
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.configuracion = configuracion;
            CrearCamposTitulos();
            ConfigurarControles();
        }

        /// <summary>
        /// The list is reused, and the panel is emptied so that rebuilding never stacks old fields.
        /// Name holds the zero-based index, while Tag holds the one-based number that
        /// ObtenerEtiquetasColumnas relies on.
        /// </summary>
        private void CrearCamposTitulos()
        {
            camposTitulos = camposTitulos ?? new List<MNCampo>();
            camposTitulos.Clear();
            flowTitulosColumnas.Controls.Clear();
            for (int i = 0; i < numColumnas; i++)
            {
                string numero = Convert.ToString(i + 1);
                Controles.MNCampo campo = new Controles.MNCampo
                {
                    Name = i.ToString(),
                    SoloLectura = false,
                    Etiqueta = "Título Columna " + numero,
                    MaxLength = 255,
                    Tag = numero,
                    Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.TEXTO,
                    Valor = etiqColumnas[i]
                };
                flowTitulosColumnas.Controls.Add(campo);
                camposTitulos.Add(campo);
            }
            flowTitulosColumnas.Select();
        }

        /// <summary>
        /// Leaving the inner number box of mnColumnas triggers a rebuild of the title fields.
        /// </summary>
        private void ConfigurarControles()
        {
            mnColumnas.Valor = Convert.ToString(numColumnas);
            mnColumnas.CampoNumero.Leave += RecargarCamposTitulos;
        }

        /// <summary>
        /// A null value counts as 0, is raised to columnasDefecto and is capped at maxColumnas.
        /// With 3 and 30, the inputs 0, 12 and 45 give 3, 12 and 30.
        /// </summary>
        private int ValorColumnas(int? valor)
        {
            return Math.Min(Math.Max(valor ?? 0, columnasDefecto), maxColumnas);
        }

        /// <summary>
        /// Labels are fetched again from the service for the new count instead of taken from the
        /// current fields, so titles typed since the last save are replaced by what the service
        /// returns.
        /// </summary>
        private void RecargarCamposTitulos(object sender, EventArgs e)
        {
            numColumnas = ValorColumnas(Convert.ToInt32(mnColumnas.Valor));
            if (origen == PersoConfiguracion.OrigenCampos.Perfil)
                etiqColumnas = ServicioPerfil.ObtenerEtiquetasColumnas(instancia, numEmpresa, numColumnas);
            else
                etiqColumnas = ServicioPerso.ObtenerEtiquetasColumnasPestana(instancia, pestana, numColumnas);
            CrearCamposTitulos();
        }
        #endregion

        #region PERFIL
        /// <summary>
        /// Values are loaded first so that CargarDatos can build the fields.
        /// ConfigurarControlesPerfil reads configuracion, so it must not be null here.
        /// </summary>
        public void CargarDatosPerfil(string instancia, int numEmpresa, Modelo.Entidades.config configuracion)
        {
            CargarValoresConfigPerfil(instancia, numEmpresa);
            CargarDatos(PersoConfiguracion.OrigenCampos.Perfil, instancia, numEmpresa, configuracion);
            ConfigurarControlesPerfil();
        }

        private void CargarValoresConfigPerfil(string Instancia, int numeroEmpresa)
        {
            maxColumnas = 30;
            columnasDefecto = 3;
            numColumnas = ServicioPerfil.ObtenerMaxColumnasPerfil(Instancia, numeroEmpresa);
            etiqColumnas = ServicioPerfil.ObtenerEtiquetasColumnas(Instancia, numeroEmpresa, numColumnas);
        }

        /// <summary>
        /// The text uses the label's HTML-style tags, which AllowHtmlString enables. The tab-name
        /// panel is hidden because this path has no tab name.
        /// </summary>
        private void ConfigurarControlesPerfil()
        {
            lblInfo.Text =
                    "<size=11><b>Cualifica tus perfiles</b><br><br>" +
                    "<size=10>En la pestaña “Campos” podrás configurar los campos del perfil para cualificar tus datos y dirigirte mejor a tus clientes.<br>" +
                    "<b>-Tipo de campo:</b> Selecciona el tipo de campo.<br>" +
                    "<b>-Etiqueta:</b> Escribe aquí el nombre que le pondrás a tu campo.<br>" +
                    "<b>-Visualizar:</b> Activa o desactiva la opción para visualizar el campo en la pestaña.<br>" +
                    "<b>-Usar en %:</b> Elige si deseas tener en cuenta el campo para el cálculo del porcentaje.<br>" +
                    "<size=10>En la pestaña “Edición” podrás previsualizar el perfil y modificar la posición de los campos usando los iconos de flechas de la derecha.<br>";
            mnVerTitulos.CampoCheck.Checked = configuracion.bvernomcolumnasperfil;
            pnlTituloPestana.Visible = false;
        }

        /// <summary>
        /// The count is saved before the titles. The titles are gathered from the fields into
        /// etiqColumnas before being stored. The check state is set on the config object and also
        /// persisted through ServicioComun.
        /// </summary>
        private void GuardarValoresConfigPerfil()
        {
            ServicioPerfil.GuardarMaxColumnasPerfil(instancia, numEmpresa, numColumnas);
            ObtenerEtiquetasColumnas();
            ServicioPerfil.GuardarEtiquetasColumnas(instancia, numEmpresa, etiqColumnas);
            configuracion.setValorConfigVisualizacion(CAMPO_CONFIG_PERFIL, mnVerTitulos.CampoCheck.Checked);
            bool valorConfiguracion = mnVerTitulos.CampoCheck.Checked;
            ServicioComun.actualizarConfigVisualizacion(instancia, numEmpresa, valorConfiguracion, CAMPO_CONFIG_PERFIL);
        }
        #endregion

        #region PERSO - PESTAÑA
        /// <summary>
        /// instancia is assigned first because InicializarPersoCampos reads the field. numEmpresa
        /// is passed on as the field already holds it. ComprobarEdicion runs last because it
        /// indexes the built title fields.
        /// </summary>
        public void CargarDatosPestanaPerso(string instancia, int idPestana)
        {
            this.instancia = instancia;
            pestana = ServicioPerso.ObtenerPestana(instancia, idPestana);
            InicializarPersoCampos();
            CargarDatos(PersoConfiguracion.OrigenCampos.Perso, instancia, numEmpresa);
            ConfigurarControlesPersoCampos();
            ComprobarEdicion();
        }

        private void InicializarPersoCampos()
        {
            maxColumnas = 30;
            columnasDefecto = 3;
            // Raised to at least columnasDefecto but not capped, so at least three title fields
            // exist afterwards.
            numColumnas = Math.Max(pestana.columnas, columnasDefecto);
            mnNombre.Valor = pestana.etiqueta;
            etiqColumnas = ServicioPerso.ObtenerEtiquetasColumnasPestana(instancia, pestana, numColumnas);
        }

        private void ConfigurarControlesPersoCampos()
        {
            pnlInfo.Visible = false;
            mnNombre.Valor = pestana.etiqueta;
            mnVerTitulos.CampoCheck.Checked = (pestana.verEtiqColumnas == 1);
        }

        /// <summary>
        /// Type 4 locks the name and the first two titles, while types 3 and 5 lock only the name's
        /// text box. Indexes 0 and 1 exist because the load path guarantees at least three fields.
        /// </summary>
        private void ComprobarEdicion()
        {
            if (pestana.tipoPestaña == 4)
            {
                mnNombre.SoloLectura = true;
                camposTitulos[0].SoloLectura = true;
                camposTitulos[1].SoloLectura = true;
            }
            else if (pestana.tipoPestaña == 3 || pestana.tipoPestaña == 5)
            {
                mnNombre.CampoTexto.ReadOnly = true;
            }
        }

        

        /// <summary>
        /// An empty name becomes "Pestaña Perso", and the check is stored as 1 or 0. The first
        /// three titles go into columna1..columna3; at least three fields exist because both the
        /// load and the reload raise the count to at least columnasDefecto. All titles are then
        /// saved by a separate call, and the local array leaves the etiqColumnas field unchanged.
        /// </summary>
        private void GuardarValoresPersoPestana()
        {
            pestana.etiqueta = Convert.ToString(mnNombre.Valor);
            if (Cadenas.strVacio(pestana.etiqueta)) pestana.etiqueta = "Pestaña Perso";
            pestana.verEtiqColumnas = Convert.ToInt16(mnVerTitulos.CampoCheck.Checked);

            pestana.columnas = camposTitulos.Count;
            pestana.columna1 = Convert.ToString(camposTitulos[0].Valor);
            pestana.columna2 = Convert.ToString(camposTitulos[1].Valor);
            pestana.columna3 = Convert.ToString(camposTitulos[2].Valor);
            ServicioPerso.ActualizarPestana(instancia, pestana);

            string[] etiqColumnas = camposTitulos
                .Select(c => Convert.ToString(c.Valor))
                .ToArray();
            ServicioPerso.GuardarEtiquetasColumnas(instancia, pestana, etiqColumnas);
        }
        #endregion

        /// <summary>
        /// Clicking the label toggles the check box, so the text behaves as part of it.
        /// </summary>
        private void lblMostrarTitulos_Click(object sender, EventArgs e)
        {
            mnVerTitulos.CampoCheck.Checked = !mnVerTitulos.CampoCheck.Checked;
        }
    }
}
