/*
 * Drives audit-log (LOPD) maintenance for the common data and for each company, running every
 * batch of table work inside a modal ProgressForm whose DoWork handler receives the GestorLopd
 * through Argument. ComprobarConfiguracion verifies audited tables when a refresh is requested or
 * the manager reports one is needed, covering common tables, the current company and then every
 * other company with logs enabled. DesactivarGestionLogs removes auditing from the company and,
 * only when no other company still uses it, from the common tables. ActivarGestionBasicaLogs
 * clears the company's auditing and then enables the default table sets. The static ultimoResult
 * carries the last dialog result between consecutive checks so a cancel stops the remaining ones.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Modelo.Logs;
using System.ComponentModel;
using Comun.AppContext;
using Comun.Auxiliar;
using Modelo.LOPD;
using System.Collections.Generic;

namespace Comun.LOPD
{
    using static Modelo.Factorias.Servicios;
    public class LogsConfig
    {
        /// <summary>
        /// Result of the most recent check dialog, shared across calls to ComprobarTablasAuditadas;
        /// reset to OK at the start of each check run so a Cancel from a previous run does not
        /// block a new one.
        /// </summary>
        private static DialogResult ultimoResult;

        /// <summary>
        /// Returns false only when an exception escapes; cancelled or failed dialogs still return
        /// true. Common tables are checked before company tables, and other companies are checked
        /// only if every dialog so far ended with OK and an update is still needed afterwards.
        /// </summary>
        public static bool ComprobarConfiguracion(string instancia, int numEmpresa, bool refrescarTablas = false)
        {
            bool resultado = true;
            try
            {
                GestorLopd gestor = new GestorLopd(AppContext.AppContext.ContextoUsu);
                gestor.Inicializar();
                // With refrescarTablas false, nothing is verified unless the manager says an
                // update is needed.
                if (refrescarTablas || gestor.ActualizacionNecesaria())
                {
                    ultimoResult = DialogResult.OK;
                    ComprobarTablasAuditadas(gestor, false);
                    ComprobarTablasAuditadas(gestor, true);
                    if (ultimoResult == DialogResult.OK && gestor.ActualizacionNecesaria())
                    {
                        // Each row's icodprocu is taken as a company number; the company passed in
                        // is skipped, as are companies without log management, and the same
                        // manager is retargeted for each remaining one.
                        DataTable tblEmpresas = ServicioComun.obtenerEmpresas(instancia);
                        foreach (DataRow row in tblEmpresas.Rows)
                        {
                            int empresa = Convert.ToInt32(row["icodprocu"]);
                            if (empresa != numEmpresa && GestorLopd.GestionLogsActivada(instancia, empresa))
                            {
                                gestor.NumEmpresa = empresa;
                                ComprobarTablasAuditadas(gestor, true);
                            }
                        }
                    }
                    // Leaves the manager pointing at the caller's company after the loop has
                    // switched it between others.
                    gestor.NumEmpresa = numEmpresa;
                }
            }
            catch (Exception) { resultado = false; }
            return resultado;
        }

        /// <summary>
        /// Does nothing once an earlier dialog in the run was cancelled. OK and Cancel just close
        /// the form; any other result shows the form's error message, and since it is not OK it
        /// also prevents the other-companies pass in ComprobarConfiguracion.
        /// </summary>
        private static void ComprobarTablasAuditadas(GestorLopd gestor, bool enEmpresa)
        {
            if (ultimoResult == DialogResult.Cancel)
                return;
            ProgressForm frm = new ProgressForm();
            frm.Style = ProgressBarStyle.Blocks;
            if (!enEmpresa)
            {
                frm.Text = "Comprobando tablas comunes...";
                frm.DoWork += ComprobarTablasComunes;
            }
            else
            {
                frm.Text = String.Format("Comprobando tablas de la empresa {0}...", gestor.NumEmpresa);
                frm.DoWork += ComprobarTablasEmpresa;
            }
            frm.Argument = gestor;
            ultimoResult = frm.ShowDialog();
            if (ultimoResult != DialogResult.OK && ultimoResult != DialogResult.Cancel)
                frm.ShowErrorMessage();
            else
                frm.Close();
        }

        /// <summary>
        /// Runs as the dialog's DoWork handler; cancellation is only looked at before starting, not
        /// between tables. Only tables the manager deems auditable are verified.
        /// </summary>
        private static void ComprobarTablasComunes(ProgressForm sender, DoWorkEventArgs e)
        {
            if (sender.CancellationPending)
                return;
            GestorLopd gestor = (GestorLopd)e.Argument;
            var tablas = ServicioBaseDatos.obtenerListaTablasComun(gestor.Instancia);
            if (tablas != null && tablas.Count > 0)
            {
                sender.SetProgress(0, false);
                for (int i = 0; i < tablas.Count; i++)
                {
                    string tabla = tablas[i];
                    // The percentage uses decimal so the fraction survives before rounding: with 8
                    // tables, i = 2 gives 25 and i = 7 gives 87.5, which Convert.ToInt32 rounds to
                    // 88. It is reported before each table, so the loop itself never reports 100.
                    sender.SetProgress(Convert.ToInt32(((decimal)i * 100) / tablas.Count), "Tabla " + tabla, false);
                    if (gestor.EsTablaComunAuditable(tabla))
                        gestor.VerificarTablaComun(tabla);
                }
            }
        }

        /// <summary>
        /// Same flow as the common-table check, but lists and verifies the tables of the manager's
        /// current company.
        /// </summary>
        private static void ComprobarTablasEmpresa(ProgressForm sender, DoWorkEventArgs e)
        {
            if (sender.CancellationPending)
                return;
            GestorLopd gestor = (GestorLopd)e.Argument;
            var tablas = ServicioBaseDatos.obtenerListaTablasEmpresa(gestor.Instancia, gestor.NumEmpresa);
            if (tablas != null && tablas.Count > 0)
            {
                sender.SetProgress(0, false);
                for (int i = 0; i < tablas.Count; i++)
                {
                    string tabla = tablas[i];
                    sender.SetProgress(Convert.ToInt32(((decimal)i * 100) / tablas.Count), "Tabla " + tabla, false);
                    if (gestor.EsTablaEmpresaAuditable(tabla))
                        gestor.VerificarTablaEmpresa(tabla);
                }
            }
        }

        /// <summary>
        /// Desactiva el gestor de logs para la empresa actual, eliminando todas las tablas historico y log asociadas a cada tabla en la empresa y en los datos comunes
        /// </summary>
        public static void DesactivarGestionLogs(string instancia, int numEmpresa)
        {
            // Errors are logged and shown to the user instead of being rethrown.
            try
            {
                GestorLopd gestor = new GestorLopd(AppContext.AppContext.ContextoUsu);
                DeshabilitarLogs(gestor, true);
                string mensaje;
                // The common tables are shared, so their auditing is removed only when no other
                // company still has log management active.
                if (!gestor.GestionLogsActivadaEnOtrasEmpresas())
                {
                    DeshabilitarLogs(gestor, false);
                    mensaje = "Se ha eliminado completamente la gestión de logs.";
                }
                else
                    mensaje = String.Format("Se ha eliminado la gestión de logs en la empresa {0}. El sistema de logs sigue activado en otras empresas.", numEmpresa);
                MessageBoxHelper.ShowInfo(mensaje);
            }
            catch (Exception e)
            {
                LogManager.RecordError(e.ToString());
                MessageBoxHelper.ShowError("Se ha producido un error al intentar desactivar el sistema de logs.");
            }
        }

        /// <summary>
        /// Elimina la configuración de historización y registro de auditoría para las tablas en la empresa y en los datos comunes
        /// </summary>
        private static void DeshabilitarLogs(GestorLopd gestor, bool enEmpresa)
        {
            // Unlike the check dialogs, this ignores earlier results and treats any result other
            // than OK, including Cancel, as an error to show.
            ProgressForm frm = new ProgressForm();
            frm.Style = ProgressBarStyle.Blocks;
            if (!enEmpresa)
            {
                frm.Text = "Desactivando logs en los datos comunes...";
                frm.DoWork += DesactivarLogsComun;
            }
            else
            {
                frm.Text = String.Format("Desactivando logs en la empresa {0}...", gestor.NumEmpresa);
                frm.DoWork += DesactivarLogsEmpresa;
            }
            frm.Argument = gestor;
            if (frm.ShowDialog() != DialogResult.OK)
                frm.ShowErrorMessage();
            else
                frm.Close();
        }

        /// <summary>
        /// Audited company tables are released one by one, with progress reported after each. The
        /// company's log configuration is removed only when at least one audited table was found.
        /// </summary>
        private static void DesactivarLogsEmpresa(ProgressForm sender, DoWorkEventArgs e)
        {
            GestorLopd gestor = (GestorLopd)e.Argument;
            List<string> tablas = ServicioAuditoria.getListaTablasAuditadasEmpresa(gestor.Instancia, gestor.NumEmpresa);
            if (tablas != null && tablas.Count > 0)
            {
                sender.SetProgress(0, false);
                for (int i = 0; i < tablas.Count; ++i)
                {
                    string tabla = tablas[i];
                    gestor.DejarDeAuditarTablaEmpresa(tabla);
                    sender.SetProgress(Convert.ToInt32(((decimal)i * 100) / tablas.Count), "Tabla " + tabla, false);
                }
                gestor.EliminarConfiguracionesLogsEmpresa();
            }
        }

        /// <summary>
        /// Common-data counterpart: releases each audited common table, then removes the common log
        /// configuration, again only when the list is not empty.
        /// </summary>
        private static void DesactivarLogsComun(ProgressForm sender, DoWorkEventArgs e)
        {
            GestorLopd gestor = (GestorLopd)e.Argument;
            List<string> tablas = ServicioAuditoria.getListaTablasAuditadasComun(gestor.Instancia);
            if (tablas != null && tablas.Count > 0)
            {
                sender.SetProgress(0, false);
                for (int i = 0; i < tablas.Count; ++i)
                {
                    string tabla = tablas[i];
                    gestor.DejarDeAuditarTablaComun(tabla);
                    sender.SetProgress(Convert.ToInt32(((decimal)i * 100) / tablas.Count), "Tabla " + tabla, false);
                }
                gestor.EliminarConfiguracionesLogsComun();
            }
        }

        /// <summary>
        /// Activa y configura la gestión básica de logs en la empresa actual, para las tablas en la configuración por defecto
        /// </summary>
        public static void ActivarGestionBasicaLogs(string instancia, int numEmpresa)
        {
            // Order matters: the company's existing auditing is removed first so activation starts
            // clean, then company tables are enabled before common ones. Each dialog runs even if
            // the previous one failed.
            try
            {
                GestorLopd gestor = new GestorLopd(AppContext.AppContext.ContextoUsu);
                gestor.Inicializar();
                DeshabilitarLogs(gestor, true);
                ActivarLogs(gestor, ActivarLogsEmpresa);
                ActivarLogs(gestor, ActivarLogsComun);
                MessageBoxHelper.ShowInfo(String.Format("Activada la gestión básica de logs en la empresa {0}.", numEmpresa));
            }
            catch (Exception e)
            {
                LogManager.RecordError(e.ToString());
                MessageBoxHelper.ShowError("Se ha producido un error al intentar activar el sistema de logs.");
            }
        }

        /// <summary>
        /// Shared runner for both activation handlers; the caller chooses which one through
        /// metodoActivarLogs. The title always names the manager's company, even when the common
        /// tables are processed.
        /// </summary>
        private static void ActivarLogs(GestorLopd gestor, ProgressForm.DoWorkEventHandler metodoActivarLogs)
        {
            ProgressForm frm = new ProgressForm();
            frm.Style = ProgressBarStyle.Blocks;
            frm.Text = String.Format("Activando logs en la empresa {0}...", gestor.NumEmpresa);
            frm.DoWork += metodoActivarLogs;
            frm.Argument = gestor;
            if (frm.ShowDialog() != DialogResult.OK)
                frm.ShowErrorMessage();
            else
                frm.Close();
        }

        /// <summary>
        /// The default company table list comes from a static method; each entry is still filtered
        /// by EsTablaEmpresaAuditable before auditing is activated.
        /// </summary>
        private static void ActivarLogsEmpresa(ProgressForm sender, DoWorkEventArgs e)
        {
            GestorLopd gestor = (GestorLopd)e.Argument;
            var tablas = GestorLopd.TablasBasicasDeEmpresaAuditables();
            if (tablas != null && tablas.Count > 0)
            {
                sender.SetProgress(0, false);
                for (int i = 0; i < tablas.Count; ++i)
                {
                    string tabla = tablas[i];
                    sender.SetProgress(Convert.ToInt32(((decimal)i * 100) / tablas.Count), "Tabla " + tabla, false);
                    if (gestor.EsTablaEmpresaAuditable(tabla))
                        gestor.ActivarAuditoriaEnTablaEmpresa(tabla);
                }
            }
        }

        private static void ActivarLogsComun(ProgressForm sender, DoWorkEventArgs e)
        {
            GestorLopd gestor = (GestorLopd)e.Argument;
            var tablas = GestorLopd.TablasBasicasComunAuditables();
            // A null list makes the null-conditional comparison false, so null and empty lists
            // both skip the loop.
            if (tablas?.Count > 0)
            {
                sender.SetProgress(0, false);
                for (int i = 0; i < tablas.Count; ++i)
                {
                    string tabla = tablas[i];
                    sender.SetProgress(Convert.ToInt32(((decimal)i * 100) / tablas.Count), "Tabla " + tabla, false);
                    if (gestor.EsTablaComunAuditable(tabla))
                        gestor.ActivarAuditoriaEnTablaComun(tabla);
                }
            }
        }
    }
}
