using Modelo;
using Modelo.Conversores;
using static Modelo.Entidades.propiedadesAdjun;
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Configuration;
using Modelo.Logs;
using System.Linq;
using System.Text.RegularExpressions;
using Modelo.Configuracion;

namespace Comun.Auxiliar.EnlaceMaquinas
{

    public static class AuxEnlaceMaquinas
    {
        #region Kodak
        public static void ComprobarDirectorioKodak(string instancia, int numEmpresa, ETipoRuta rutaActual, string directorioActual)
        {
            // The alternate route type marks the old location to migrate from. The current
            // location is the new one.
            ETipoRuta rutaAlt = (rutaActual == ETipoRuta.Corta) ? ETipoRuta.Clásica : ETipoRuta.Corta;

            // Matches a path ending in a double backslash, one name segment, then "kodak" or
            // "Kodak". For "\\srv\kodak", group 1 is "srv\kodak".
            string grupoRegEx = @"\\\\((\w|\s)+\\(K|k)odak)$";
            Match m = Regex.Match(directorioActual, grupoRegEx);
            // Si expresión regular no se valida o no engloba el directorio (no hay Match), salir:
            if (!m.Success || !(m.Groups.Count > 1)) return;
            string subDirRegEx = m.Groups[1].Value;

            // The matched tail is appended to the radiograph directory of the other route type to
            // find the old Kodak folder.
            string pathToCheck = Path.Combine(ObtenerConfiguracion.directorio(instancia, numEmpresa, ObtenerConfiguracion.tipoDirectorio.Adjuntos, rutaAlt),subDirRegEx);

            if (!Directory.Exists(pathToCheck)) return;

            DirectoryInfo dInfoAlt = new DirectoryInfo(pathToCheck), dInfoNew;

            //Comprobar última operación realizada:
            bool migrada = dInfoAlt.GetFiles().Any(x => x.Extension == ".rvg");
            // Only an old folder that still holds .rvg files is migrated. Once it has been renamed
            // to _kodak_ (or _kodak_1, _kodak_2... when taken) it no longer exists here, so nothing
            // repeats.
            if (!migrada) return;

            dInfoNew = new DirectoryInfo(directorioActual);

            //Comprobar si el nuevo directorio contiene imágenes:
            bool nuevoContenido = dInfoNew.GetFiles().Any(x => x.Extension == ".rvg");

            //Si el nuevo directorio no contiene ningún fichero se realiza la migración automáticamente, en otro caso, solicitar con que imágenes seguir:
            if (!nuevoContenido)
                ProcesarCambios(dInfoNew, dInfoAlt, frmMigrarEnlaceKodak.valorSeleccion.RenombrarNuevos);
            else
            {
                string opcForzarMigr = System.Configuration.ConfigurationManager.AppSettings["KodakOpcMigrar"];
                int opc = -1;
                // Si el ConfigApp no es numérico o está fuera de rango solicitar la opción al usuario, en otro caso forzar la selección del ConfigApp:
                if (string.IsNullOrWhiteSpace(opcForzarMigr) || !int.TryParse(opcForzarMigr, out opc) || opc < 0 || opc >= Enum.GetValues(typeof(frmMigrarEnlaceKodak.valorSeleccion)).Length)
                {
                    frmMigrarEnlaceKodak frm = new frmMigrarEnlaceKodak(directorioActual, pathToCheck);

                    // A cancelled dialog migrates nothing and leaves the old folder in place.
                    if (frm.ShowDialog() == DialogResult.OK)
                        ProcesarCambios(dInfoNew, dInfoAlt, frm.Seleccion);
                }
                else
                    ProcesarCambios(dInfoNew, dInfoAlt, (frmMigrarEnlaceKodak.valorSeleccion)opc);
            }
        }

        private static bool ProcesarCambios(DirectoryInfo dInfoNew, DirectoryInfo dInfoAlt, frmMigrarEnlaceKodak.valorSeleccion sel)
        {
            //Si se ha seleccionado ignorar caso de conflicto no procesar ningún fichero
            if (sel != frmMigrarEnlaceKodak.valorSeleccion.Ignorar)
            {
                try
                {
                    ProgressForm frm = new ProgressForm(string.Format("Migrando {0} radiografías a nuevo directorio...", dInfoAlt.GetFiles().Where(x => x.Extension == ".rvg").Count()));
                    frm.DoWork += Migrar;
                    frm.Argument = new object[] { dInfoNew, dInfoAlt, sel };

                    // Any result other than OK returns false before the rename, so the old folder
                    // is checked again next time.
                    if (frm.ShowDialog() != DialogResult.OK)
                        throw new Exception();
                }
                catch (Exception e) { LogManager.RecordError("Excepción no contemplada: " + e); return false; }
            }

            string m_textLinux = "_kodak_";
            // Sibling of the old folder named _kodak_. For "X:\radio\srv\kodak" it gives
            // "X:\radio\srv\_kodak_".
            string m_strLinux = dInfoAlt.FullName.Substring(0, dInfoAlt.FullName.TrimEnd('\\').LastIndexOf("\\")) + "\\" + m_textLinux;
            //Comprobar si existe ya el directorio destino:
            string destino = m_strLinux;
            int n = 1;
            while (Directory.Exists(destino) || File.Exists(destino))
                destino = m_strLinux + n++;
            Directory.Move(dInfoAlt.FullName, destino);
            return true;
        }

        private static void Migrar(ProgressForm sender, DoWorkEventArgs e)
        {
            object[] args = (object[])e.Argument;
            DirectoryInfo dInfoNew = (DirectoryInfo)args[0], dInfoAlt = (DirectoryInfo)args[1];
            frmMigrarEnlaceKodak.valorSeleccion sel = (frmMigrarEnlaceKodak.valorSeleccion)args[2];

            // Only .rvg files are migrated.
            FileInfo[] rvgFiles = dInfoAlt.GetFiles().Where(x => x.Extension == ".rvg").ToArray();

            LogMigracion("[INICIO]");
            LogMigracion(string.Format("Se van a migrar un total de {0} radiografía(s).", rvgFiles.Length));
            foreach (FileInfo newFile in rvgFiles)
            {
                string fileName = newFile.Name;
                string newFileName = Path.Combine(dInfoNew.FullName, fileName);
                if (!File.Exists(newFileName))
                {
                    File.Copy(newFile.FullName, newFileName);
                    LogMigracion(string.Format("Se copia fichero antiguo de {0} a {1}",newFile.FullName,newFileName));
                }
                else
                {
                    string nuevoNombre = Path.Combine(dInfoNew.FullName, Ficheros.calcularNombreFichero(newFileName));

                    // RenombrarAntiguos keeps the new file's name and copies the old one under the
                    // alternate name. Otherwise the new file is moved aside first, because
                    // File.Copy does not overwrite an existing target.
                    if (sel == frmMigrarEnlaceKodak.valorSeleccion.RenombrarAntiguos)
                    {
                        LogMigracion("[CONFLICTO]");
                        File.Copy(newFile.FullName, nuevoNombre);
                        LogMigracion(string.Format("Se renombra fichero antiguo de {0} a {1}.",newFile.FullName,nuevoNombre));
                    }
                    else
                    {
                        LogMigracion("[CONFLICTO]");
                        //Renombrar la imagen del nuevo directorio:
                        File.Move(newFileName, nuevoNombre);
                        LogMigracion(string.Format("Se renombra fichero nuevo de {0} a {1}.",newFileName,nuevoNombre));
                        //Copiar el fichero antiguo al nuevo directorio:
                        File.Copy(newFile.FullName, newFileName);
                        LogMigracion(string.Format("Se copia fichero {0} a {1}.",newFile.FullName,newFileName));
                    }
                    LogMigracion("-------------------------------");
                }
            }
        }

        public static void LogMigracion(string mensaje)
        {
            // One log file per day, named by date.
            LogManager.RecordMessage(mensaje, LogManager.MessageType.Info, null, "migracionKodak_" + DateTime.Today.ToString("dd-MM-yyyy") + ".txt");
        }
        #endregion
    }
}
