/*
 * Publishes a script that sends each client to a link, uploading it to an FTP server, and handles
 * profile-action fields 17 and 19 for a client. actualizarJSOneToOne fills a JavaScript template
 * with a default URL and a JSON map of links to client codes. It writes the result to the temp
 * folder with line breaks and tabs stripped, uploads it, then has ActualizarIndex rewrite the
 * script tag in the remote index.html with a random version query and upload that too. FTP
 * settings are read lazily by CargarValor into static fields shared by both uploads.
 * ActualizarJavaScript runs the same upload inside a modal progress form. GuardarDatos and
 * CargarValorAccion, both gated by habilitar, save and describe field values, which
 * ObtenerValorCampo reads from the control.
 */
using Comun.Auxiliar;
using Comun.CloudClienteServidor.Auxiliar;
using Modelo.Auxiliar;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace Comun.Clientes.Pestañas
{
    public static class AccionesPerfilPerso
    {
        /// <summary>
        /// The script's obtenerURL walks each key of redirecciones, treats its value as a list of
        /// client codes and returns the first key whose list holds parseInt(icodcli), else the
        /// default URL. For example, with {"A":[5,7]}, obtenerURL("7") returns "A" and
        /// obtenerURL("9") returns the default. MACRO_URL_JS is interpolated as literal text, so
        /// "[MACRO_URL]" stays in the template until it is replaced. Because line breaks are
        /// removed before upload, each statement must end with ; or }.
        /// </summary>
        public static readonly string PLANTILLA_JS_ONE_TO_ONE = "var redirecciones = [MACRO_CONTENIDO]"+Environment.NewLine+
			@"
				function obtenerURL(icodcli)
				{
					for (var enlace in redirecciones) {
						if (redirecciones.hasOwnProperty(enlace)) 
						{
							if(incluye(redirecciones[enlace], parseInt(icodcli)))
								return enlace;
						}
					}" + Environment.NewLine + $@"		return '{MACRO_URL_JS}';" + Environment.NewLine +
           @"}function incluye(container, value) {
				for(var elem in container)
				{
					if(container[elem]==value)
						return true;
				}				
				return false;
			}
			";

        private const string NOMBRE_FICHERO_JS = "redirecciones.js";
        private const string NOMBRE_FICHERO_INDEX = "index.html";
        /// <summary>
        /// These placeholders are replaced in actualizarJSOneToOne. MACRO_URL_JS is also embedded
        /// in PLANTILLA_JS_ONE_TO_ONE, so changing its value changes the template too.
        /// </summary>
        public const string MACRO_LISTA_JS = "[MACRO_CONTENIDO]";
        public const string MACRO_URL_JS = "[MACRO_URL]";

        /// <summary>
        /// Requires both the WelleToCRM setting and company number 2.
        /// </summary>
        public static bool habilitar
        {
            get { return Modelo.Configuracion.ObtenerConfiguracion.WelleToCRM
                    &&
                    AppContext.AppContext.numEmpresa == 2; }
        }
        #region variables
        /// <summary>
        /// Cached FTP settings: null means not loaded yet, while "" means loaded but missing or
        /// blank.
        /// </summary>
        static string _usrFTP = null;
        static string _passFTP = null;
        static string _urlFTP = null;
        static string _dnsFTP = null;

        private static string UserFTP
        {
            get
            {
                CargarValor("usr", ref _usrFTP);
                return _usrFTP;
            }
        }
        private static string PassFTP
        {
            get
            {
                CargarValor("pwd", ref _passFTP);
                return _passFTP;
            }
        }
        private static string UrlFTP
        {
            get
            {
                CargarValor("ftp", ref _urlFTP);
                return _urlFTP;
            }
        }
        private static string DnsFTP{
            get
            {
                CargarValor("dns", ref _dnsFTP);
                return _dnsFTP;
            }
        }

        /// <summary>
        /// Queries the "AccionesPerfil" configuration under the given key only while the cache
        /// field is null, and stores "" for a missing or blank value. A missing setting is
        /// therefore looked up once and then stays empty for the rest of the process.
        /// </summary>
        private static void CargarValor(string identidad, ref string valor)
        {
            if (valor == null)
            {
                var conf = Modelo.Factorias.Servicios.ServicioComun.buscarConfiguracion(AppContext.AppContext.instancia, "AccionesPerfil", identidad);
                valor = !string.IsNullOrWhiteSpace(conf?.valor) ? conf.valor : "";
            }
        }
        #endregion
        public static void ActualizarJavaScript(string instancia)
        {
            // Only the WelleToCRM setting is checked here, not the company number used by
            // habilitar.
            if (!Modelo.Configuracion.ObtenerConfiguracion.WelleToCRM) return;

            // ShowDialog blocks until the DoWork handler finishes, and any result other than OK
            // shows the form's error message.
            ProgressForm progressForm = new ProgressForm();

            progressForm.Text = "Generando Script...";
            progressForm.StartPosition = FormStartPosition.CenterParent;
            progressForm.DoWork += new ProgressForm.DoWorkEventHandler(bgwActualizarJS_DoWork);
            DialogResult dialogResult = progressForm.ShowDialog();

            if (dialogResult != DialogResult.OK)
                progressForm.ShowErrorMessage();
        }
        /// <summary>
        /// Returns false only when field 17 has a blank or invalid version value. Disabled actions, non-positive codes
        /// and other field ids all count as success.
        /// </summary>
        public static bool GuardarDatos(int icodcli, int id, string valor)
        {
            if (!habilitar) return true;
            if (icodcli <= 0) return true;

            switch (id)
            {
                // The value must parse as a Version, such as "1.2.3", which is passed to
                // ActualizarClientes for this one client.
                case 17:
                    if (string.IsNullOrWhiteSpace(valor)) return false;
                    List<int> list = new List<int>();
                    list.Add(icodcli);
                    AuxFunciones auxFunciones = new AuxFunciones(list)
                    {
                        mostrarAvisos = true,
                        soloSupervisor = false
                    };
                    // Version.TryParse rejects a string that isn't a valid version, such as "abc".
                    Version vers;
                    if (!Version.TryParse(valor, out vers)) return false;
                    auxFunciones.ActualizarClientes(vers, false);
                    break;

                // The value is passed unparsed; for this field it is the combo's SelectedValue
                // read by ObtenerValorCampo.
                case 19:
                    List<int> list2 = new List<int>();
                    list2.Add(icodcli);
                    AuxFunciones auxFunciones2 = new AuxFunciones(list2)
                    {
                        mostrarAvisos = true,
                        soloSupervisor = false
                    };
                    auxFunciones2.ActualizarOneToOneFreemium(valor);
                    break;
            }
            return true;
        }
        /// <summary>
        /// Passes false so the days counter is not incremented, and shows the result message
        /// whether the upload succeeded or not.
        /// </summary>
        private static void bgwActualizarJS_DoWork(object sender, DoWorkEventArgs e)
        {
            string mensaje;
            actualizarJSOneToOne(false, out mensaje);
            MessageBoxHelper.ShowInfo(mensaje);
        }
        public static bool actualizarJSOneToOne(bool incrementarDiasMostradaTransaccional, out string mensaje)
        {
            
            // Returns before anything is written or uploaded when the URL, password or DNS setting
            // is blank.
            if (string.IsNullOrWhiteSpace(UrlFTP) || string.IsNullOrWhiteSpace(PassFTP) || string.IsNullOrWhiteSpace(DnsFTP))
            {
                mensaje = "La configuración del FTP de la página One to One no es correcta";
                return false;
            }

            string instancia = AppContext.AppContext.instancia;
            string plantilla = PLANTILLA_JS_ONE_TO_ONE;

            var urlWeb = Modelo.Factorias.Servicios.ServicioComun.buscarConfiguracion(instancia, "AccionesPerfil", "url");
            // Falls back to a built-in default when the "url" setting is blank.
            string url = !string.IsNullOrWhiteSpace(urlWeb?.valor) ? urlWeb.valor : "https://www.onetoone-portal.example/onetoone3/index-contador.asp";

            var dic = Modelo.Factorias.Servicios.ServicioOneToOne
                .ObtenerCorrespondenciasURLs(instancia, incrementarDiasMostradaTransaccional);            

            // An empty map is still written as "{}" so the script keeps a valid object to loop
            // over.
            string lista = "{}";
            if (dic.Count>0)
                lista = Newtonsoft.Json.JsonConvert.SerializeObject(dic);
            // The semicolon ends the var statement, which matters because the line break before
            // function obtenerURL is removed when the file is written.
            lista += ";";

            plantilla = plantilla.Replace(MACRO_URL_JS, url).Replace(MACRO_LISTA_JS, lista);

            // The temp copy is deleted and rewritten on every run, so only the latest script is
            // uploaded.
            string ficheroJS = Path.Combine(Path.GetTempPath(), NOMBRE_FICHERO_JS);
            if (File.Exists(ficheroJS)) File.Delete(ficheroJS);
            File.WriteAllText(ficheroJS, plantilla.Replace(Environment.NewLine,string.Empty).Replace("\t",string.Empty));
            
            // The password goes through Claves.encriptar before reaching the FTP helper, and the
            // same ftp object is reused by ActualizarIndex.
            FTP ftp = new FTP(UserFTP, Modelo.Conversores.Claves.encriptar(PassFTP), DnsFTP);            
            ftp.SubirFichero(UrlFTP, ficheroJS, false);
            // The script upload itself is not inside a try; only a failure inside ActualizarIndex
            // is turned into a false result.
            if (!ActualizarIndex(ftp))
            {
                mensaje = "Ha ocurrido un error al intentar actualizar el servidor. Es posible que los cambios no se vean reflejados";
                return false;
            }
            mensaje = "Los enlaces se han actualizado con éxito en la One to One";
            return true;
        }
        internal static bool ActualizarIndex(Modelo.Auxiliar.FTP ftp)
        {
            //primero modificamos para que no sea el cache
            try
            {
                //descargamos el fichero index.html del servidor
                string urlCompleta = UrlFTP + string.Format("{0}{1}", !UrlFTP.EndsWith("/") ? "/" : "", NOMBRE_FICHERO_INDEX);
                // urlCompleta adds a slash only when UrlFTP lacks one, so base/dir becomes
                // base/dir/index.html; the downloaded text is then edited in memory.
                string htmlIndex = ftp.DescargarFicheroStr(urlCompleta);
                                
                string fichero = Path.Combine(Path.GetTempPath(), NOMBRE_FICHERO_INDEX);
                if (File.Exists(fichero)) File.Delete(fichero);

                // The pattern targets the script tag that loads redirecciones.js, with or without
                // an existing version query.
                string replaceFrom = "<script src=\"redirecciones.js[\\?v\\=[A-Za-z0-9]*]?\"></script>";
                var match = System.Text.RegularExpressions.Regex.Match(htmlIndex, replaceFrom);
                if (match.Success)
                {
                    // Next(0, 1000) yields 0 to 999, so a draw of 42 gives redirecciones.js?v=42
                    // in place of every copy of the matched tag text.
                    Random r = new Random();
                    int resto = r.Next(0, 1000);                    
                    string replaceTo = $"<script src=\"redirecciones.js?v={resto}\"></script>";

                    htmlIndex = htmlIndex.Replace(match.Groups[0]?.Value, replaceTo);
                    Modelo.Logs.LogManager.RecordMessage(String.Join(",",match.Groups));
                }
                
                // index.html is written and uploaded even when no tag matched, so the remote file
                // is then re-sent unchanged.
                System.IO.File.WriteAllText(fichero, htmlIndex);
                ftp.SubirFichero(UrlFTP, fichero, false);

                return true;
            }
            catch(Exception ex)
            {
                // Any failure in the download, the local write or the upload is logged and
                // reported as false.
                Modelo.Logs.LogManager.RecordError("Excepción no contemplada: " + ex.ToString());
                return false;
            }
        }
        /// <summary>
        /// For field 19, turns the stored numeric id into its description. Returns null when
        /// disabled, for other fields, for a non-numeric value or for an id with no match.
        /// </summary>
        internal static string CargarValorAccion(int idCampo, string valor)
        {
            if (habilitar)
            {
                switch (idCampo)
                {
                    case 19:
                        int selected = -1;
                        if (!int.TryParse(valor, out selected)) return null;

                        var onetooneurl = Modelo.Factorias.Servicios.ServicioOneToOne.BuscarOnetooneurl(AppContext.AppContext.instancia, selected);
                        if (onetooneurl != null) 
                            return onetooneurl.descripcion;
                        break;

                }
            }
            return null;
        }
        /// <summary>
        /// Field 19 reads the combo's SelectedValue, the id, rather than its displayed text; other
        /// fields use ctrl.Valor, and both give null when the value is null.
        /// </summary>
        internal static string ObtenerValorCampo(Controles.MNCampo ctrl, int id)
        {
            switch (id)
            {
                case 19:
                    return ((ListControl)ctrl.CampoCombo).SelectedValue?.ToString();
            }
            return ctrl.Valor?.ToString();
        }
    }
}
