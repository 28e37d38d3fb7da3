using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Comun.Tests
{
    /// <summary>
    /// Drives the program's windows from inside its own message loop: a WinForms timer looks at the open
    /// forms on every tick, answers each message box (keeping its text) and hands the other visible forms
    /// to the test's step. The loop runs on the test's thread with the WinForms synchronization context, as on
    /// the program's own thread (the test runner's context would take the program's BackgroundWorker callbacks
    /// off that thread). Mono leaves a modal dialog's owner disabled when the dialog is disposed instead of closed
    /// (the login's wait dialog is), where .NET enables it again at once: when a modal dialog is disposed and no
    /// other is open, the conductor enables the disabled forms, as .NET would have.
    /// </summary>
    internal sealed class Conductor
    {
        private const string TIPO_MENSAJE = "System.Windows.Forms.MessageBox+MessageBoxForm";

        public List<string> Mensajes { get; } = new List<string>();
        public List<Exception> Errores { get; } = new List<Exception>();
        public bool Agotado { get; private set; }
        /// <summary>The button a message box is answered with, by its text: OK unless the test says otherwise.</summary>
        public Func<string, DialogResult> Respuesta { get; set; } = texto => DialogResult.OK;

        private readonly HashSet<Form> respondidos = new HashSet<Form>();
        private readonly HashSet<Form> vigilados = new HashSet<Form>();

        private void VigilarModales()
        {
            foreach (Form modal in Application.OpenForms.Cast<Form>().Where(f => f.Modal && vigilados.Add(f)))
                modal.Disposed += (o, a) =>
                {
                    if (!Application.OpenForms.Cast<Form>().Any(f => f.Modal && f != modal))
                        foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != modal && !f.Enabled))
                            f.Enabled = true;
                };
        }

        public void Ejecutar(Action arrancar, Action<Form> paso, int segundos = 120)
        {
            // Mono's file dialog opens in the last folder that ~/.mono/mwf_config keeps, or, when that folder is gone, at a Desktop
            // that the machine may lack, which it reports in a message box: each run starts it in the temp folder.
            typeof(Form).Assembly.GetType("System.Windows.Forms.MWFConfig").GetMethod("SetValue").Invoke(null, new object[] { "FileDialog", "LastFolder", System.IO.Path.GetTempPath() });
            ThreadExceptionEventHandler manejador = (s, e) => Errores.Add(e.Exception);
            Application.ThreadException += manejador;
            DateTime limite = DateTime.Now.AddSeconds(segundos);
            var reloj = new System.Windows.Forms.Timer { Interval = 200 };
            reloj.Tick += (s, e) =>
            {
                List<Form> abiertos = Application.OpenForms.Cast<Form>().ToList();
                if (DateTime.Now > limite)
                {
                    // Past the limit the loops are ended from the innermost out, whatever the forms do. Close does not serve: Mono
                    // ignores it on a form that a modal dialog disables, a closing handler may cancel it, and the ApplicationContext's
                    // ExitThread posts no quit from inside a modal loop. A modal form hidden ends its loop (its closing events come
                    // after, and a message box that they show is hidden on a later tick); with no modal form left the forms are
                    // disposed, which ends Application.Run's loop as the main form's close does, and a loop left with no form at all
                    // is ended by ExitThread.
                    Agotado = true;
                    Form modal = abiertos.LastOrDefault(f => f.Modal && f.Visible);
                    if (modal != null)
                        modal.Hide();
                    else if (abiertos.Count > 0)
                        abiertos.ForEach(f => f.Dispose());
                    else
                        Application.ExitThread();
                    return;
                }
                Form mensaje = abiertos.FirstOrDefault(f => f.GetType().FullName == TIPO_MENSAJE && f.Visible);
                if (mensaje != null)
                {
                    if (respondidos.Add(mensaje))
                    {
                        Mensajes.Add((string)mensaje.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(mensaje));
                        DialogResult respuesta = Respuesta(Mensajes.Last());
                        mensaje.BeginInvoke(new Action(() => mensaje.DialogResult = respuesta));
                    }
                    return;
                }
                foreach (Form f in abiertos.Where(f => vigilados.Add(f)))
                    f.EnabledChanged += (o, a) =>
                    {
                        if (!f.Enabled)
                            f.BeginInvoke(new Action(VigilarModales));
                    };
                // A tick inside a form's Load (a loading notice's loop there) waits: the form has not appeared to the user yet, and
                // what the step did to it, such as a filter typed in the record selector, the rest of its Load would undo.
                StackFrame[] pila = new StackTrace().GetFrames();
                if (pila.Any(m => m.GetMethod().Name == "OnLoad" && typeof(Form).IsAssignableFrom(m.GetMethod().DeclaringType)))
                    return;
                // So does a tick while a modal loop unwinds: its form is gone but the code after its ShowDialog has not run yet (the
                // agenda reloads after its editor closes). A click then comes during that reload and is lost, and a Close that ends
                // the main form there leaves Application.Run waiting, with the reload's timer restarted on the closed form.
                if (pila.Count(m => m.GetMethod().Name == "RunLoop" && m.GetMethod().DeclaringType == typeof(Application)) > 1 + abiertos.Count(f => f.Modal && f.Visible))
                    return;
                foreach (Form f in abiertos.Where(f => f.Visible))
                    paso(f);
            };
            SynchronizationContext anterior = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            reloj.Start();
            try
            {
                arrancar();
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(anterior);
                reloj.Stop();
                reloj.Dispose();
                Application.ThreadException -= manejador;
            }
        }

        /// <summary>Clicks the form's button from the message loop, as the user would; what it throws is kept.</summary>
        public void Pulsar(Form formulario, string boton)
        {
            Pulsar(Control<Button>(formulario, boton));
        }

        /// <summary>
        /// Clicks the button from its window's message loop, as the user would, after antes (such as the row the user
        /// selects first); what it throws is kept.
        /// </summary>
        public void Pulsar(Button pulsado, Action antes = null)
        {
            pulsado.FindForm().BeginInvoke(new Action(() =>
            {
                try
                {
                    antes?.Invoke();
                    pulsado.PerformClick();
                }
                catch (Exception e)
                {
                    Errores.Add(e);
                }
            }));
        }

        public static T Control<T>(Form formulario, string nombre) where T : Control
        {
            return (T)formulario.Controls.Find(nombre, true).Single();
        }
    }
}
