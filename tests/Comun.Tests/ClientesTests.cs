/*
 * Drives the program's client files and their dialogs through Windows Forms against SQL Server and
 * checks what the forms show and what the database keeps. Most tests first write rows straight
 * into the company or common database with FactoriaConexionSqlServer. Each then starts the
 * program's login through Conductor.Ejecutar, and its handler answers the forms it is given one
 * step at a time, with a boolean flag per step so each step runs once. Tests that change the
 * config table put it back in a finally block. Results are read from the Conductor's Errores,
 * Mensajes and Agotado and from the database. Cliente must run before Entrar opens a file, because
 * Cliente inserts the supervisor that Entrar logs in as.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Comun.Auxiliar;
using Comun.Clientes;
using Comun.Configuracion;
using Comun.DocManager;
using Comun.Visualizacion;
using Controles;
using Modelo.Auxiliar;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Servicios.ServicioClientes;
using Modelo.Tests;
using Xunit;

namespace Comun.Tests
{
    /// <summary>
    /// A new client and a new patient: the operator logs in, the main window opens, the program's own
    /// AbrirFichasNet.crearNuevaFichaCliente opens the new record's form; Guardar with no name is refused and
    /// leaves the form open, then the name and tax id are typed in the visible fields of the general-data panel
    /// and Guardar stores the record under the code handed back. The file's settings menu (Personalizar fichas, which
    /// asks for a supervisor: the practice's supervisor logs in) sets its required fields and its shown fields.
    /// </summary>
    [Collection("SqlServer")]
    public class ClientesTests
    {
        /// <summary>
        /// xUnit builds a new instance of the class for every test, so LoginTests.Preparar runs
        /// before each test. The fixture comes from the "SqlServer" collection, whose tests share
        /// it and run one at a time.
        /// </summary>
        public ClientesTests(ServidorSqlFixture servidor)
        {
            LoginTests.Preparar(servidor);
        }

        /// <summary>
        /// Login name of the supervisor operator. Cliente inserts it into the common database when
        /// it is missing, and Entrar logs in with it. Any test that opens a file through Entrar
        /// must therefore call Cliente first.
        /// </summary>
        private const string SUPERVISOR = "ANA GIL";

        /// <summary>The practice's supervisor and a client stored with its name and tax id.</summary>
        private static int Cliente(string nombre, string nif)
        {
            // The operator is looked up first, so the supervisor row is inserted only once however
            // many tests call this. Its password is LoginTests.CLAVE passed through
            // PasswordEncrypter.Crypt, the same password the regular operator logs in with, and
            // EsSupervisor is 1.
            if (Modelo.Factorias.Servicios.ServicioOperador.buscarOperador(null, SUPERVISOR, false) == null)
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionTablaComun(null), "INSERT INTO operador (operador, Clave, EsSupervisor) VALUES (@operador, @Clave, 1)",
                    new List<Parametro> { new Parametro(DbType.String, "operador", SUPERVISOR), new Parametro(DbType.String, "Clave", PasswordEncrypter.Crypt(LoginTests.CLAVE)) });
            // Operators are kept in the common database and clients in company 1's database, which
            // this connection string reaches.
            string empresa = Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(null, 1);
            // The next free code is the highest stored code plus one, with ISNULL covering an
            // empty table. No clients gives 1; a highest code of 12 gives 13.
            int icodcli = Convert.ToInt32(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(empresa, "SELECT ISNULL(MAX(icodcli), 0) + 1 FROM clientes"));
            // Only the code, name, NIF and tipobd 0 are written; every other column keeps its
            // database default.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "INSERT INTO clientes (icodcli, snombrecli, snifcli, tipobd) VALUES (@icodcli, @snombrecli, @snifcli, 0)",
                new List<Parametro> { new Parametro(DbType.Int32, "icodcli", icodcli), new Parametro(DbType.String, "snombrecli", nombre), new Parametro(DbType.String, "snifcli", nif) });
            // The code is returned so the test opens exactly this record and can read it back
            // afterwards.
            return icodcli;
        }

        /// <summary>The supervisor logs in and the main window opens the client's file; false once both are done.</summary>
        private static bool Entrar(Conductor conductor, Form f, int icodcli, ref bool enviado, ref bool abierto)
        {
            // Returns true when it acted on f, so the caller's handler returns at once. It returns
            // false for every other form, and for the login or main window once their flags are
            // set, so the caller's own branches can run. The flags are passed by ref so they keep
            // their values in the caller between handler calls.
            if (f is frmLoginWelleTo login && !enviado)
            {
                enviado = true;
                // Logs in as the supervisor rather than LoginTests.OPERADOR.
                LoginTests.Entrar(conductor, login, SUPERVISOR, LoginTests.CLAVE);
            }
            else if (f is frmPrincipal && !abierto)
            {
                abierto = true;
                // abrirFichaCliente is queued on the main window's thread with BeginInvoke, so it
                // runs after the handler has returned rather than inside it. The user context it
                // needs is the one AppContext holds after login.
                f.BeginInvoke(new Action(() => AbrirFichasNet.abrirFichaCliente(AppContext.AppContext.ContextoUsu, icodcli)));
            }
            else
                return false;
            return true;
        }

        /// <summary>Clicks an item of the file's settings menu (the button Configuración shows it).</summary>
        private static void Menu(frmEditarCliente ficha, string item)
        {
            // The menu items are private instance fields of frmEditarCliente, so reflection reads
            // the one named by item. A wrong name makes GetField return null, and the GetValue
            // call then throws NullReferenceException.
            var menu = (ToolStripMenuItem)typeof(frmEditarCliente).GetField(item, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(ficha);
            // The click is queued rather than performed here, so any dialog the item opens starts
            // after the handler has returned.
            ficha.BeginInvoke(new Action(menu.PerformClick));
        }

        /// <summary>
        /// Finds the named MNCampo through Conductor.Control and writes the text straight into its
        /// text box.
        /// </summary>
        private static void Escribir(frmEditarCliente ficha, string campo, string texto)
        {
            MNCampo control = Conductor.Control<MNCampo>(ficha, campo);
            // Fails the test when the field is hidden by the file's field settings, instead of
            // filling a control the user could not reach. In Windows Forms, Visible also reads
            // false when any parent of the control is hidden.
            Assert.True(control.Visible, campo + " no se ve");
            control.CampoTexto.Text = texto;
        }

        [Fact]
        public void ElClienteYElPacienteNuevosEscritosEnLaFichaSeGuardan()
        {
            var conductor = new Conductor();
            // Each flag marks one step as done, so the step runs once however many times the
            // handler is called with the same form. rechazado records the first Guardar, the one
            // that is refused.
            bool enviado = false, abierto = false, rechazado = false;
            var fichas = new List<frmEditarCliente>();
            // One entry per crearNuevaFichaCliente call, in call order: the dialog result and the
            // code handed back through out.
            var altas = new List<(DialogResult resultado, int icodcli)>();

            // Ejecutar starts the program's login with a factory for the main window and passes
            // forms to the handler. Every branch checks its own flags before acting.
            conductor.Ejecutar(() => AppContext.AppContext.login(() => new frmPrincipal()), f =>
            {
                if (f is frmLoginWelleTo login && !enviado)
                {
                    enviado = true;
                    LoginTests.Entrar(conductor, login, LoginTests.OPERADOR, LoginTests.CLAVE);
                }
                else if (f is frmPrincipal && !abierto)
                {
                    abierto = true;
                    f.BeginInvoke(new Action(() =>
                    {
                        // Client first, then patient, inside one queued action. The second call
                        // starts only after the first has returned, so altas[0] is always the
                        // client and altas[1] the patient.
                        foreach (var tipo in new[] { ServicioClientes.tipoCliente.Cliente, ServicioClientes.tipoCliente.Paciente })
                        {
                            DialogResult resultado = AbrirFichasNet.crearNuevaFichaCliente(AppContext.AppContext.ContextoUsu, tipo, out int icodcli);
                            altas.Add((resultado, icodcli));
                        }
                        // The main window is closed only after both calls have returned.
                        f.Close();
                    }));
                }
                else if (f is frmEditarCliente ficha && ficha.Initialized() && ficha.Enabled && !fichas.Contains(ficha))
                {
                    // On the first file's first visit, fichas is empty and rechazado is false. On
                    // its next visit rechazado is set, so the second branch writes the name and
                    // NIF. Any new file after that is the patient's, handled by the last branch.
                    if (fichas.Count == 0 && !rechazado)
                    {
                        // Guardar with the name still empty: the program refuses it with its message.
                        rechazado = true;
                        conductor.Pulsar(ficha, "btnGuardar");
                    }
                    else if (fichas.Count == 0)
                    {
                        // The same form comes back here because the refused save left it open. It
                        // is recorded before anything is written, so later visits skip it.
                        fichas.Add(ficha);
                        Escribir(ficha, "snombrecli", "Julia Ferrer Oliva");
                        Escribir(ficha, "snifcli", "53214876K");
                        conductor.Pulsar(ficha, "btnGuardar");
                    }
                    else
                    {
                        // The patient's file gets a name only; no NIF is written, and the save
                        // must still succeed.
                        fichas.Add(ficha);
                        Escribir(ficha, "snombrecli", "Tomás Rey Blanco");
                        conductor.Pulsar(ficha, "btnGuardar");
                    }
                }
            }, 180);

            // Under Mono the capture folder's default, the Windows Pictures known folder, is asked of Shell32,
            // which Linux lacks: that one Windows-only call fails, and nothing else.
            Assert.All(conductor.Errores, e => Assert.Contains("Shell32", Assert.IsType<DllNotFoundException>(e).Message));
            // Exactly one message is expected, the refusal, so the two later saves must show none.
            Assert.Equal(new[] { "Para poder guardar la ficha debes cubrir el nombre." }, conductor.Mensajes);
            Assert.False(conductor.Agotado);
            // Two entries: one per type, each returning OK.
            Assert.Equal(2, altas.Count);
            Assert.All(altas, a => Assert.Equal(DialogResult.OK, a.resultado));

            // Each record is read from company 1 by the code the program handed back, not looked
            // up by name.
            clientes cliente = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(null, 1, altas[0].icodcli, false);
            Assert.Equal("Julia Ferrer Oliva", cliente.snombrecli);
            Assert.Equal("53214876K", cliente.snifcli);
            // tipobd must hold the enum value of the type each file was created with, compared as
            // int.
            Assert.Equal((int)ServicioClientes.tipoCliente.Cliente, cliente.tipobd);
            clientes paciente = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(null, 1, altas[1].icodcli, false);
            Assert.Equal("Tomás Rey Blanco", paciente.snombrecli);
            Assert.Equal((int)ServicioClientes.tipoCliente.Paciente, paciente.tipobd);
        }

        /// <summary>
        /// Numbering by client type: a new client saved with the code 1-7 typed in and a type whose counter was added once
        /// the file was open (typed, not picked) moves that type's counter on to 1-8 (it stayed at 1-7, so the next new client
        /// of the type was offered the same code).
        /// </summary>
        [Fact]
        public void UnClienteNuevoConCodigoConGuionAvanzaElContadorDeSuTipo()
        {
            string empresa = Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(null, 1);
            // Removes every client-type counter, so the only one present is the row the handler
            // adds later.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "DELETE FROM ContadorTiposCliente WHERE nombreTabla = 'clientes'", new List<Parametro>());
            // Switches on numbering by client type with automatic counters off. The finally block
            // below sets these three columns back.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "UPDATE config SET ContadoresAuto = 0, bnumeracionPorTipoCli = 1, bnumcli = 1", new List<Parametro>());
            var conductor = new Conductor();
            bool enviado = false, abierto = false, escrito = false;
            // Starts at None, so a file that never returned fails the OK assertion instead of
            // passing by default.
            DialogResult resultado = DialogResult.None;
            try
            {
                conductor.Ejecutar(() => AppContext.AppContext.login(() => new frmPrincipal()), f =>
                {
                    if (f is frmLoginWelleTo login && !enviado)
                    {
                        enviado = true;
                        LoginTests.Entrar(conductor, login, LoginTests.OPERADOR, LoginTests.CLAVE);
                    }
                    else if (f is frmPrincipal && !abierto)
                    {
                        abierto = true;
                        f.BeginInvoke(new Action(() =>
                        {
                            // The code handed back is not used; the counter row is checked
                            // instead.
                            resultado = AbrirFichasNet.crearNuevaFichaCliente(AppContext.AppContext.ContextoUsu, ServicioClientes.tipoCliente.Cliente, out int icodcli);
                            f.Close();
                        }));
                    }
                    else if (f is frmEditarCliente ficha && ficha.Initialized() && ficha.Enabled && !escrito)
                    {
                        escrito = true;
                        // The counter for this type reads 1-7, the same as the code typed below.
                        // After the save the assertion expects this row to read 1-8.
                        FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "INSERT INTO ContadorTiposCliente (nombreTabla, descrip, contador) VALUES ('clientes', 'Zona Norte', '1-7')", new List<Parametro>());
                        Escribir(ficha, "snombrecli", "Irene Soto Vidal");
                        Escribir(ficha, "snifcli", "45678912S");
                        Escribir(ficha, "codigo", "1-7");
                        // Single throws unless exactly one MNCampo named tipofichero exists
                        // anywhere in the file. Valor sets the type's text directly.
                        ficha.Controls.Find("tipofichero", true).OfType<MNCampo>().Single().Valor = "Zona Norte";
                        conductor.Pulsar(ficha, "btnGuardar");
                    }
                }, 180);
            }
            finally
            {
                // Runs even when Ejecutar throws, so later tests in the collection see automatic
                // counters again and numbering by type switched off.
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "UPDATE config SET ContadoresAuto = 1, bnumeracionPorTipoCli = 0, bnumcli = NULL", new List<Parametro>());
            }

            Assert.All(conductor.Errores, e => Assert.Contains("Shell32", Assert.IsType<DllNotFoundException>(e).Message));
            // No messages at all: the save must pass without any prompt.
            Assert.Empty(conductor.Mensajes);
            Assert.False(conductor.Agotado);
            Assert.Equal(DialogResult.OK, resultado);
            // Only this case is checked: a counter of 1-7 must become 1-8, the number after the
            // hyphen one higher and the prefix kept.
            Assert.Equal("1-8", FactoriaConexionSqlServer.ejecutarConsultaValorUnico(empresa, "SELECT contador FROM ContadorTiposCliente WHERE nombreTabla = 'clientes' AND descrip = 'Zona Norte'", new List<Parametro>()));
        }

        /// <summary>
        /// Numbering by client type: on a new client's file, picking a type in the type combo puts that type's counter in the
        /// code field (the counters came without the columns that the file reads, so picking a type threw).
        /// </summary>
        [Fact]
        public void UnTipoElegidoEnUnClienteNuevoPoneSuContadorEnElCodigo()
        {
            string empresa = Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(null, 1);
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "DELETE FROM ContadorTiposCliente WHERE nombreTabla = 'clientes'", new List<Parametro>());
            // Two types with counters in different shapes, one with a hyphen and one zero-padded.
            // Both rows exist before the file opens, unlike the previous test, so both are in the
            // combo's list.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "INSERT INTO ContadorTiposCliente (nombreTabla, descrip, contador) VALUES ('clientes', 'Zona Norte', '1-7'), ('clientes', 'Zona Sur', '00041')", new List<Parametro>());
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "UPDATE config SET ContadoresAuto = 0, bnumeracionPorTipoCli = 1, bnumcli = 1", new List<Parametro>());
            var conductor = new Conductor();
            bool enviado = false, abierto = false, elegido = false;
            string codigo = null;
            try
            {
                conductor.Ejecutar(() => AppContext.AppContext.login(() => new frmPrincipal()), f =>
                {
                    if (f is frmLoginWelleTo login && !enviado)
                    {
                        enviado = true;
                        LoginTests.Entrar(conductor, login, LoginTests.OPERADOR, LoginTests.CLAVE);
                    }
                    else if (f is frmPrincipal && !abierto)
                    {
                        abierto = true;
                        f.BeginInvoke(new Action(() =>
                        {
                            AbrirFichasNet.crearNuevaFichaCliente(AppContext.AppContext.ContextoUsu, ServicioClientes.tipoCliente.Cliente, out int icodcli);
                            f.Close();
                        }));
                    }
                    else if (f is frmEditarCliente ficha && ficha.Initialized() && ficha.Enabled && !elegido)
                    {
                        elegido = true;
                        // Setting SelectedItem selects the list item equal to "Zona Sur". The code
                        // field is read on the very next line, so the counter has to be copied
                        // into it during the selection itself.
                        ficha.Controls.Find("tipofichero", true).OfType<MNCampo>().Single().CampoCombo.SelectedItem = "Zona Sur";
                        // The interpolation turns a null Valor into an empty string, so a missing
                        // code fails the equality check below rather than throwing.
                        codigo = $"{Conductor.Control<MNCampo>(ficha, "codigo").Valor}";
                        // A name is written before Guardar because a file with no name is refused
                        // with a message, as the first test shows.
                        Escribir(ficha, "snombrecli", "Marta Pons Gil");
                        conductor.Pulsar(ficha, "btnGuardar");
                    }
                }, 180);
            }
            finally
            {
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "UPDATE config SET ContadoresAuto = 1, bnumeracionPorTipoCli = 0, bnumcli = NULL", new List<Parametro>());
            }

            Assert.All(conductor.Errores, e => Assert.Contains("Shell32", Assert.IsType<DllNotFoundException>(e).Message));
            Assert.Empty(conductor.Mensajes);
            Assert.False(conductor.Agotado);
            // The counter's text exactly as stored, leading zeros included.
            Assert.Equal("00041", codigo);
        }

        /// <summary>
        /// The client types' list, opened from the type field of a client's file (Modificar Selección), shows each type by
        /// its name (it showed the counters' table name, clientes, for every type).
        /// </summary>
        [Fact]
        public void LaListaDeTiposDeClienteMuestraSusNombres()
        {
            string empresa = Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(null, 1);
            // Cliente also makes sure the supervisor exists, since Entrar logs in as that
            // operator.
            int icodcli = Cliente("Lucía Prats Roig", "43125698P");
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "DELETE FROM ContadorTiposCliente WHERE nombreTabla = 'clientes'", new List<Parametro>());
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "INSERT INTO ContadorTiposCliente (nombreTabla, descrip, contador) VALUES ('clientes', 'Zona Norte', '1-7'), ('clientes', 'Zona Sur', '00041')", new List<Parametro>());
            // The list bound again after the dialog selects its first type, so closing the file asks whether to save: no.
            const string PREGUNTA = "Se va a cerrar la ficha. ¿Deseas guardar los cambios realizados?";
            // Respuesta answers the close question No and every other message OK.
            var conductor = new Conductor { Respuesta = texto => texto == PREGUNTA ? DialogResult.No : DialogResult.OK };
            bool enviado = false, abierto = false, pedida = false, cerrada = false;
            List<string> tipos = null;

            conductor.Ejecutar(() => AppContext.AppContext.login(() => new frmPrincipal()), f =>
            {
                // Login and opening the file are left to Entrar; a true return means it handled
                // this form.
                if (Entrar(conductor, f, icodcli, ref enviado, ref abierto))
                    return;
                if (f is frmEditarCliente ficha && ficha.Initialized() && ficha.Enabled && !pedida)
                {
                    pedida = true;
                    // The first item of the type combo's context menu is the one that opens the
                    // values list, frmSeleccionarComboValores.
                    MenuItem modificar = ficha.Controls.Find("tipofichero", true).OfType<MNCampo>().Single().CampoCombo.ContextMenu.MenuItems[0];
                    ficha.BeginInvoke(new Action(modificar.PerformClick));
                }
                else if (f is frmSeleccionarComboValores lista && tipos == null)
                {
                    // Reads the valor column of each bound row in the order the grid shows them.
                    // Adding "" turns a DBNull into an empty string instead of throwing.
                    tipos = Conductor.Control<DataGridView>(lista, "dgvValores").Rows.Cast<DataGridViewRow>().Select(r => ((DataRowView)r.DataBoundItem).Row["valor"] + "").ToList();
                    // The list is closed through BeginInvoke, after its rows have been read and
                    // the handler has returned.
                    f.BeginInvoke(new Action(f.Close));
                }
                else if (f is frmEditarCliente ficha2 && tipos != null && ficha2.Enabled && !cerrada)
                {
                    cerrada = true;
                    f.BeginInvoke(new Action(f.Close));
                }
                else if (f is frmPrincipal && cerrada && !Application.OpenForms.OfType<frmEditarCliente>().Any())
                    f.BeginInvoke(new Action(f.Close));
            });

            Assert.All(conductor.Errores, e => Assert.Contains("Shell32", Assert.IsType<DllNotFoundException>(e).Message));
            // Every message, if there is any, must be the close question; their number is not
            // checked.
            Assert.All(conductor.Mensajes, m => Assert.Equal(PREGUNTA, m));
            Assert.False(conductor.Agotado);
            // Checks the names and the order the list shows them in, here the order they were
            // inserted.
            Assert.Equal(new[] { "Zona Norte", "Zona Sur" }, tipos);
        }

        /// <summary>
        /// The supervisor opens a stored client's file, makes the NIF required (Campos obligatorios), empties it and presses
        /// Guardar, then closes the file answering yes to saving the changes, and closes it again answering no. Checked: both
        /// saves are refused with the validator's message, the file stays open after each (the close answered yes waits for
        /// its save), the second close asks again, and the stored NIF is unchanged.
        /// </summary>
        [Fact]
        public void UnNifObligatorioVacioNoSeGuardaYLaFichaSigueAbierta()
        {
            const string PREGUNTA = "Se va a cerrar la ficha. ¿Deseas guardar los cambios realizados?";
            int icodcli = Cliente("Marta Vidal Soto", "47852136B");
            var conductor = new Conductor();
            // Answers Yes only while the close question appears exactly once in Mensajes. Every
            // other message, including the question's second showing, gets OK, which is not Yes.
            conductor.Respuesta = texto => texto == PREGUNTA && conductor.Mensajes.Count(m => m == PREGUNTA) == 1 ? DialogResult.Yes : DialogResult.OK;
            bool enviado = false, abierto = false, configurado = false, obligatorio = false, vaciado = false, cerrada = false, abiertaTrasGuardar = false;
            bool cerradaDeNuevo = false, abiertaTrasCerrar = false;

            conductor.Ejecutar(() => AppContext.AppContext.login(() => new frmPrincipal()), f =>
            {
                // Computed before Entrar, so every branch sees whether the required-fields dialog
                // is still open. The emptying step waits until that dialog has closed.
                bool sinConfiguracion = !Application.OpenForms.OfType<frmConfigCamposObligatorios>().Any();
                if (Entrar(conductor, f, icodcli, ref enviado, ref abierto))
                    return;
                // Unlike the other steps this one does not wait for Enabled, so the menu is
                // clicked as soon as the file reports Initialized.
                if (f is frmEditarCliente ficha && ficha.Initialized() && !configurado)
                {
                    configurado = true;
                    Menu(ficha, "mnuCamposObligatorios");
                }
                else if (f is frmConfigCamposObligatorios obligatorios && !obligatorio)
                {
                    // NIF made required: from the available fields to the required ones, then Aceptar.
                    obligatorio = true;
                    var disponibles = Conductor.Control<ListBox>(obligatorios, "lbxDisponibles");
                    // Pulsar gets the button together with a lambda that selects the NIF entry.
                    // Single throws unless exactly one available field is named snifcli.
                    conductor.Pulsar(Conductor.Control<Button>(obligatorios, "btnDer"),
                        () => disponibles.SelectedItem = disponibles.Items.Cast<Modelo.CamposObligatorios>().Single(c => c.nombre == "snifcli"));
                    conductor.Pulsar(obligatorios, "btnAceptar");
                }
                else if (f is frmEditarCliente ficha2 && obligatorio && sinConfiguracion && !vaciado)
                {
                    // The NIF emptied and Guardar.
                    vaciado = true;
                    // Clears the NIF, which is now a required field.
                    Escribir(ficha2, "snifcli", "");
                    conductor.Pulsar(ficha2, "btnGuardar");
                }
                else if (f is frmEditarCliente ficha3 && conductor.Mensajes.Count == 1 && !cerrada)
                {
                    cerrada = true;
                    // Recorded before closing: the file must survive the refused Guardar, neither
                    // disposed nor hidden.
                    abiertaTrasGuardar = !ficha3.IsDisposed && ficha3.Visible;
                    f.BeginInvoke(new Action(f.Close));
                }
                else if (f is frmEditarCliente ficha4 && conductor.Mensajes.Count == 3 && !cerradaDeNuevo)
                {
                    // The close answered yes: its save refused, the file is still open; closed again, answered no.
                    cerradaDeNuevo = true;
                    // The file must still be open after the close answered Yes, because that
                    // close's save was refused.
                    abiertaTrasCerrar = !ficha4.IsDisposed && ficha4.Visible;
                    f.BeginInvoke(new Action(f.Close));
                }
                else if (f is frmPrincipal && cerrada && !Application.OpenForms.OfType<frmEditarCliente>().Any())
                    f.BeginInvoke(new Action(f.Close));
            });

            Assert.All(conductor.Errores, e => Assert.Contains("Shell32", Assert.IsType<DllNotFoundException>(e).Message));
            Assert.False(conductor.Agotado);
            Assert.True(abiertaTrasGuardar);
            Assert.True(abiertaTrasCerrar, "La ficha se cerró aunque su guardado fue rechazado");
            // The validator's message after Guardar and after the close answered yes; each close asks whether to save.
            string validador = "No se pueden dejar sin cubrir los campos:" + Environment.NewLine + "-NIF/CIF";
            // The expected validator text is built with Environment.NewLine, so it matches the
            // newline of whichever platform runs the test.
            Assert.Equal(new[] { validador, PREGUNTA, validador, PREGUNTA }, conductor.Mensajes);
            // The stored NIF must still be the value Cliente wrote, so neither refused save
            // reached the database.
            Assert.Equal("47852136B", Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(null, 1, icodcli, false).snifcli);
        }

        [Fact]
        public void UnCampoOcultoEnCamposNoSeVeEnLaFichaYSePuedeVolverAMostrar()
        {
            int icodcli = Cliente("Pablo Nieto Gil", "50321478Z");
            // Control name of the fax field in the general-data panel.
            const string FAX = "sfaxcli";
            var conductor = new Conductor();
            bool enviado = false, abierto = false, cerrada = false;
            // Step counter: 0 file shown, 1 settings to hide the fax, 2 file shown, 3 settings to
            // show it, 4 file shown and closed. Even steps act on the file and odd steps on the
            // settings dialog.
            int paso = 0;
            // One entry per visit to the file: whether any fax control is visible.
            var vistos = new List<bool>();
            List<string> mostradas = null, seleccionadas = null;

            conductor.Ejecutar(() => AppContext.AppContext.login(() => new frmPrincipal()), f =>
            {
                // True while no frmConfigCampos is open, so the file steps wait until the settings
                // dialog has closed.
                bool sinCampos = !Application.OpenForms.OfType<frmConfigCampos>().Any();
                if (Entrar(conductor, f, icodcli, ref enviado, ref abierto))
                    return;
                // Handles steps 0 and 2 only; the paso < 4 check leaves step 4 to the closing
                // branch.
                if (f is frmEditarCliente ficha && ficha.Initialized() && sinCampos && paso % 2 == 0 && paso < 4)
                {
                    // The fields the file shows, then the settings: Campos.
                    var campos = ficha.Controls.Find("pnlDatosGenerales", true).Single().Controls.Find(FAX, true);
                    // Counts as seen when any control named sfaxcli in the panel is visible, which
                    // in Windows Forms also needs every parent to be visible.
                    vistos.Add(campos.Any(c => c.Visible));
                    // The ?? keeps the labels from the first visit, taken before the fax is
                    // hidden. They are compared with the settings' shown list at the end.
                    mostradas = mostradas ?? Conductor.Control<Comun.Clientes.Paneles.pnlDatosGenerales>(ficha, "pnlDatosGenerales").datosGenerales.Values.Select(c => c.etiqueta).ToList();
                    paso++;
                    Menu(ficha, "mnuConfCampos");
                }
                else if (f is frmConfigCampos config && (paso == 1 || paso == 3))
                {
                    // First the fax is hidden (to the available fields), then shown again.
                    var desde = Conductor.Control<ListBox>(config, paso == 1 ? "lbxSeleccionadas" : "lbxDisponibles");
                    // Captured once, at step 1 before anything moves, so it holds the full shown
                    // list.
                    seleccionadas = seleccionadas ?? Conductor.Control<ListBox>(config, "lbxSeleccionadas").Items.Cast<visualizacion>().Select(v => v.descripcion).ToList();
                    conductor.Pulsar(Conductor.Control<Button>(config, paso == 1 ? "btnIzq" : "btnDer"),
                        () => desde.SelectedItem = desde.Items.Cast<visualizacion>().Single(v => (int)v.idCampo == (int)Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.sfaxcli));
                    conductor.Pulsar(config, "btnAceptar");
                    // paso advances only after Aceptar has been pressed, so the file's next visit
                    // sees the new step.
                    paso++;
                }
                else if (f is frmEditarCliente ficha2 && sinCampos && paso == 4 && !cerrada)
                {
                    cerrada = true;
                    // Third reading, taken after the fax has been shown again.
                    vistos.Add(ficha2.Controls.Find("pnlDatosGenerales", true).Single().Controls.Find(FAX, true).Any(c => c.Visible));
                    f.BeginInvoke(new Action(f.Close));
                }
                else if (f is frmPrincipal && cerrada && !Application.OpenForms.OfType<frmEditarCliente>().Any())
                    f.BeginInvoke(new Action(f.Close));
            });

            Assert.All(conductor.Errores, e => Assert.Contains("Shell32", Assert.IsType<DllNotFoundException>(e).Message));
            Assert.Empty(conductor.Mensajes);
            Assert.False(conductor.Agotado);
            // The settings first list as shown the fields the file shows; the fax, shown, hidden, shown again.
            Assert.Equal(mostradas.OrderBy(e => e), seleccionadas.OrderBy(e => e));
            // The expected reading for each visit: shown, hidden, shown again.
            Assert.Equal(new[] { true, false, true }, vistos);
        }

        /// <summary>
        /// A practice with no obligation templates: in a client's file the Obligaciones tab's Alta opens the template
        /// picker with no tab to pick from, and its Seleccionar closes it without creating anything (it used to throw).
        /// </summary>
        [Fact]
        public void SeleccionarSinPlantillasDeObligacionesCierraElSelectorSinError()
        {
            string empresa = Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(null, 1);
            int icodcli = Cliente("Irene Mora Gil", "48123657L");
            // Config flag set for this test only and put back to NULL in the finally block.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "UPDATE config SET bobligcli = 1", new List<Parametro>());
            var conductor = new Conductor();
            bool enviado = false, abierto = false, alta = false, seleccionado = false, cerrada = false;
            try
            {
                conductor.Ejecutar(() => AppContext.AppContext.login(() => new frmPrincipal()), f =>
                {
                    if (Entrar(conductor, f, icodcli, ref enviado, ref abierto))
                        return;
                    if (f is frmEditarCliente ficha && ficha.Initialized() && ficha.Enabled && !alta)
                    {
                        alta = true;
                        var tab = Conductor.Control<DevExpress.XtraTab.XtraTabControl>(ficha, "tabPrincipal");
                        // The DevExpress tab page is selected by name; Single throws if no page is
                        // named pgObligaciones.
                        tab.SelectedTabPage = tab.TabPages.Cast<DevExpress.XtraTab.XtraTabPage>().Single(p => p.Name == "pgObligaciones");
                        var pestaña = ficha.Controls.Find("pnlPestañaObligaciones", true).Single();
                        // Presses whichever of btnAltas and btnAltas2 is visible; First throws if
                        // neither is.
                        conductor.Pulsar((Button)pestaña.Controls.Find("btnAltas", true).Concat(pestaña.Controls.Find("btnAltas2", true)).First(b => b.Visible));
                    }
                    else if (f is Comun.Obligaciones.frmSeleccionarObligacion selector && !seleccionado)
                    {
                        seleccionado = true;
                        // Seleccionar is pressed as soon as the picker arrives, with nothing
                        // chosen in it.
                        conductor.Pulsar(selector, "btnSeleccionar");
                    }
                    else if (f is frmEditarCliente ficha2 && seleccionado && ficha2.Enabled && !Application.OpenForms.OfType<Comun.Obligaciones.frmSeleccionarObligacion>().Any() && !cerrada)
                    {
                        cerrada = true;
                        f.BeginInvoke(new Action(f.Close));
                    }
                    else if (f is frmPrincipal && cerrada && !Application.OpenForms.OfType<frmEditarCliente>().Any())
                        f.BeginInvoke(new Action(f.Close));
                });
            }
            finally
            {
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "UPDATE config SET bobligcli = NULL", new List<Parametro>());
            }

            Assert.All(conductor.Errores, e => Assert.Contains("Shell32", Assert.IsType<DllNotFoundException>(e).Message));
            Assert.Empty(conductor.Mensajes);
            Assert.False(conductor.Agotado);
            Assert.True(seleccionado);
            // No obligation row may exist for this client after the picker closed.
            Assert.Equal(0, Convert.ToInt32(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(empresa, "SELECT COUNT(*) FROM clientesoblig WHERE icodcli = @icodcli",
                new List<Parametro> { new Parametro(DbType.Int32, "icodcli", icodcli) })));
        }

        /// <summary>
        /// An obligation stored as presented but with no presentation date: opened from the client's Obligaciones tab
        /// and accepted unchanged, it stays presented (the form used to show the box unticked and save false).
        /// </summary>
        [Fact]
        public void UnaObligacionPresentadaSinFechaSigueAsiAlAceptarla()
        {
            string empresa = Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(null, 1);
            int icodcli = Cliente("Marta Vidal Soler", "47852369K");
            // The same parameter list serves the insert and the final read; the read uses only
            // icodcli.
            var parametros = new List<Parametro> { new Parametro(DbType.Int32, "icodcli", icodcli), new Parametro(DbType.DateTime, "hoy", DateTime.Today) };
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "UPDATE config SET bobligcli = 1", new List<Parametro>());
            // The detail row is stored with realizada = 1 and no presentation date written.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "INSERT INTO clientesobligdetalles (icodcli, fecha, obligacion, realizada) VALUES (@icodcli, @hoy, 'IVA trimestral', 1)", parametros);
            var conductor = new Conductor();
            bool enviado = false, abierto = false, pestaña = false, modificar = false, aceptada = false, cerrada = false;
            try
            {
                conductor.Ejecutar(() => AppContext.AppContext.login(() => new frmPrincipal()), f =>
                {
                    if (Entrar(conductor, f, icodcli, ref enviado, ref abierto))
                        return;
                    if (f is frmEditarCliente ficha && ficha.Initialized() && ficha.Enabled && !pestaña)
                    {
                        pestaña = true;
                        var tab = Conductor.Control<DevExpress.XtraTab.XtraTabControl>(ficha, "tabPrincipal");
                        tab.SelectedTabPage = tab.TabPages.Cast<DevExpress.XtraTab.XtraTabPage>().Single(p => p.Name == "pgObligaciones");
                    }
                    else if (f is frmEditarCliente ficha2 && pestaña && !modificar && ficha2.Enabled)
                    {
                        var panel = ficha2.Controls.Find("pnlPestañaObligaciones", true).Single();
                        var grid = (DataGridView)panel.Controls.Find("grid", true).Single();
                        // The tab's rows can arrive after it is selected. Returning without
                        // setting modificar makes a later call try again.
                        if (grid.Rows.Count == 0)
                            return;
                        modificar = true;
                        // The lambda selects row 0, then the visible Modificar button, plain or 2,
                        // is pressed.
                        conductor.Pulsar((Button)panel.Controls.Find("btnModificar", true).Concat(panel.Controls.Find("btnModificar2", true)).First(b => b.Visible),
                            () => grid.Rows[0].Selected = true);
                    }
                    else if (f is frmEditarObligacion obligacion && obligacion.Enabled && !aceptada)
                    {
                        aceptada = true;
                        // The obligation is accepted without any field being changed.
                        conductor.Pulsar(obligacion, "btnAceptar");
                    }
                    else if (f is frmEditarCliente ficha3 && aceptada && ficha3.Enabled && !Application.OpenForms.OfType<frmEditarObligacion>().Any() && !cerrada)
                    {
                        cerrada = true;
                        f.BeginInvoke(new Action(f.Close));
                    }
                    else if (f is frmPrincipal && cerrada && !Application.OpenForms.OfType<frmEditarCliente>().Any())
                        f.BeginInvoke(new Action(f.Close));
                });
            }
            finally
            {
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "UPDATE config SET bobligcli = NULL", new List<Parametro>());
            }

            Assert.All(conductor.Errores, e => Assert.Contains("Shell32", Assert.IsType<DllNotFoundException>(e).Message));
            Assert.Empty(conductor.Mensajes);
            Assert.False(conductor.Agotado);
            Assert.True(aceptada);
            // Convert.ToBoolean reads the stored bit, which must still be true.
            Assert.True(Convert.ToBoolean(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(empresa, "SELECT realizada FROM clientesobligdetalles WHERE icodcli = @icodcli", parametros)));
        }

        /// <summary>
        /// A worker's file with the cost per hour shown and kept by rate type (bvercostehoratrabajador, bmostrartarifacoste),
        /// buttons at the bottom of the windows: a double click on Coste/Hora opens the costs dialog, whose grid ends above
        /// its button bar (it ran on under the bar, which hid its last rows).
        /// </summary>
        [Fact]
        public void LaRejillaDeCostesNoQuedaBajoLosBotones()
        {
            string empresa = Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(null, 1);
            int icodcli = Cliente("Sergio Lago Paz", "52147863T");
            // New subusu code, the highest stored plus one, as Cliente does for clients; an empty
            // table gives 1.
            int subusu = Convert.ToInt32(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(empresa, "SELECT ISNULL(MAX(icodsubusu), 0) + 1 FROM subusu"));
            var parametros = new List<Parametro> { new Parametro(DbType.Int32, "icodcli", icodcli), new Parametro(DbType.Int32, "subusu", subusu),
                new Parametro(DbType.Int32, "panel", (int)Modelo.Configuracion.Visualizacion.IdPaneles.camposficha) };
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "INSERT INTO subusu (icodsubusu, nombre) VALUES (@subusu, 'SERGIO')", parametros);
            // The client becomes tipobd 1 and is linked to the new subusu row.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "UPDATE clientes SET tipobd = 1, CodSubUSu = @subusu WHERE icodcli = @icodcli", parametros);
            // Field-visibility rows for tipobd 1 in the camposficha panel: the name and the cost
            // per hour, both visible, each ordered by its own enum value. They are deleted in the
            // finally block.
            foreach (var campo in new[] { Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.snombrecli, Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha.costehora })
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, $"INSERT INTO visualizacion (idCampo, idPanel, tipobd, visible, orden) VALUES ({(int)campo}, @panel, 1, 1, {(int)campo})", parametros);
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "UPDATE config SET bvercostehoratrabajador = 1, bmostrartarifacoste = 1", new List<Parametro>());
            var conductor = new Conductor();
            bool enviado = false, abierto = false, pulsado = false, visto = false, cerrada = false;
            bool botonesVisibles = false;
            int finRejilla = 0, inicioBotones = 0;
            try
            {
                conductor.Ejecutar(() => AppContext.AppContext.login(() => new frmPrincipal()), f =>
                {
                    // Set when the main window first arrives, before Entrar opens the file, so the
                    // costs dialog is laid out with its buttons at the bottom. The finally block
                    // sets it back to true.
                    if (f is frmPrincipal && !abierto)
                        AppContext.AppContext.BotoneraArriba = false;
                    if (Entrar(conductor, f, icodcli, ref enviado, ref abierto))
                        return;
                    if (f is frmEditarCliente ficha && ficha.Initialized() && ficha.Enabled && !pulsado)
                    {
                        pulsado = true;
                        Control coste = Conductor.Control<MNCampo>(ficha, "costehora").CampoTexto;
                        // OnDoubleClick is protected on Control, so reflection calls it on the
                        // cost text box to raise DoubleClick as a user would. The call is queued
                        // so the costs dialog opens after the handler returns.
                        ficha.BeginInvoke(new Action(() => typeof(Control).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(coste, new object[] { EventArgs.Empty })));
                    }
                    else if (f is Comun.Clientes.Formularios.frmMantenimientoCostesUsuario costes && !visto)
                    {
                        visto = true;
                        var botones = Conductor.Control<Panel>(costes, "pnlBotones");
                        botonesVisibles = botones.Visible;
                        inicioBotones = botones.Top;
                        var rejilla = Conductor.Control<DataGridView>(costes, "garraNixCostes");
                        // Bottom edge of the grid in the dialog's client coordinates: the grid's
                        // point (0, Height) is taken to the screen, then back into the dialog. A
                        // grid at y 40 with height 300 ends at 340, so the button panel must start
                        // at 340 or below.
                        finRejilla = costes.PointToClient(rejilla.PointToScreen(new System.Drawing.Point(0, rejilla.Height))).Y;
                        // The dialog is left with Cancel.
                        conductor.Pulsar(costes, "bttnCancelar");
                    }
                    else if (f is frmEditarCliente ficha2 && visto && ficha2.Enabled && !Application.OpenForms.OfType<Comun.Clientes.Formularios.frmMantenimientoCostesUsuario>().Any(c => c.Visible) && !cerrada)
                    {
                        cerrada = true;
                        f.BeginInvoke(new Action(f.Close));
                    }
                    else if (f is frmPrincipal && cerrada && !Application.OpenForms.OfType<frmEditarCliente>().Any())
                        f.BeginInvoke(new Action(f.Close));
                });
            }
            finally
            {
                AppContext.AppContext.BotoneraArriba = true;
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "UPDATE config SET bvercostehoratrabajador = NULL, bmostrartarifacoste = 0", new List<Parametro>());
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "DELETE FROM visualizacion WHERE idPanel = @panel AND tipobd = 1", parametros);
            }

            Assert.All(conductor.Errores, e => Assert.Contains("Shell32", Assert.IsType<DllNotFoundException>(e).Message));
            Assert.Empty(conductor.Mensajes);
            Assert.False(conductor.Agotado);
            Assert.True(visto);
            Assert.True(botonesVisibles);
            // Touching is allowed: an equal end and start passes.
            Assert.True(finRejilla <= inicioBotones, $"La rejilla acaba en {finRejilla} y los botones empiezan en {inicioBotones}");
        }

        /// <summary>
        /// A voucher stored with its price but no total (the entity then takes the price as what it costs): Cobrar on the
        /// client's Bonos tab opens the charge form with that price as the amount to charge (it used to be 0, and any
        /// amount typed was refused as above it).
        /// </summary>
        [Fact]
        public void UnBonoSinTotalSeCobraPorSuImporte()
        {
            string empresa = Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(null, 1);
            int icodcli = Cliente("Lucas Prieto Vega", "39581246F");
            // The voucher is stored with Importe and saldo both 100 and no total column written.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "INSERT INTO Bonos (icodcliClientes, TipoBono, Descripcion, Importe, NumBono, Realizado, FechaAlta, estado, saldo, recargable, descatalogado) " +
                "VALUES (@icodcli, 1, 'Bono masajes', 100, 1, 0, @hoy, 'Abierto', 100, 0, 0)",
                new List<Parametro> { new Parametro(DbType.Int32, "icodcli", icodcli), new Parametro(DbType.DateTime, "hoy", DateTime.Today) });
            // Config flags for this test, set back to 0 in the finally block.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "UPDATE config SET VerSistemaBonos = 1, VerPestanaBonos_Cliente = 1", new List<Parametro>());
            var conductor = new Conductor();
            bool enviado = false, abierto = false, pestaña = false, cobrar = false, cerrada = false;
            // Stays null until the charge form is seen, so it also works as that step's flag.
            decimal? importe = null;
            try
            {
                conductor.Ejecutar(() => AppContext.AppContext.login(() => new frmPrincipal()), f =>
                {
                    if (Entrar(conductor, f, icodcli, ref enviado, ref abierto))
                        return;
                    if (f is frmEditarCliente ficha && ficha.Initialized() && ficha.Enabled && !pestaña)
                    {
                        pestaña = true;
                        var tab = Conductor.Control<DevExpress.XtraTab.XtraTabControl>(ficha, "tabPrincipal");
                        tab.SelectedTabPage = tab.TabPages.Cast<DevExpress.XtraTab.XtraTabPage>().Single(p => p.Name == "pgBonos");
                    }
                    else if (f is frmEditarCliente ficha2 && pestaña && !cobrar && ficha2.Enabled)
                    {
                        var panel = ficha2.Controls.Find("pnlPestañaBonos", true).Single();
                        var grid = (DataGridView)panel.Controls.Find("gridBonos", true).Single();
                        // Waits for the Bonos grid to fill; the flag stays unset so a later call
                        // tries again.
                        if (grid.Rows.Count == 0)
                            return;
                        cobrar = true;
                        // The lambda selects row 0, then whichever Cobrar button, plain or 2, is
                        // visible is pressed.
                        conductor.Pulsar((Button)panel.Controls.Find("btnCobrar", true).Concat(panel.Controls.Find("btnCobrar2", true)).First(b => b.Visible),
                            () => grid.Rows[0].Selected = true);
                    }
                    else if (f is Comun.Facturas.Forms.frmFormaCobro forma && importe == null)
                    {
                        // The amount is read as soon as the charge form arrives, then Cancel is
                        // pressed so nothing is charged.
                        importe = forma.importeVisible;
                        conductor.Pulsar(forma, "btnCancelar");
                    }
                    else if (f is frmEditarCliente ficha3 && importe != null && ficha3.Enabled && !cerrada)
                    {
                        cerrada = true;
                        f.BeginInvoke(new Action(f.Close));
                    }
                    else if (f is frmPrincipal && cerrada && !Application.OpenForms.OfType<frmEditarCliente>().Any())
                        f.BeginInvoke(new Action(f.Close));
                });
            }
            finally
            {
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "UPDATE config SET VerSistemaBonos = 0, VerPestanaBonos_Cliente = 0", new List<Parametro>());
            }

            Assert.All(conductor.Errores, e => Assert.Contains("Shell32", Assert.IsType<DllNotFoundException>(e).Message));
            Assert.Empty(conductor.Mensajes);
            Assert.False(conductor.Agotado);
            // The amount offered must be the voucher's Importe of 100.
            Assert.Equal(100m, importe);
        }

        /// <summary>
        /// A sent mail (one that was in node 4 before it is linked) linked to a client: the link dialog's description takes the
        /// practice's sent-mail prefix and the new entry the sent-mail type, as the mail service's own linking gives them.
        /// </summary>
        [Fact]
        public void UnCorreoEnviadoQueSeAsociaAUnClienteLlevaElPrefijoYElTipoDeLosEnviados()
        {
            string empresa = Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(null, 1);
            var conductor = new Conductor();
            // A bare Form is the window the login opens here; no frmPrincipal is built, and the
            // handler finds this window by reference.
            var principal = new Form();
            bool enviado = false, abierto = false;
            string descripcion = null, tipo = null;
            // Received and sent get different prefixes and types, so the assertions can tell which
            // pair the dialog took.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "UPDATE config SET prefijorecibidos = @pr, prefijoenviados = @pe, tiporecibidos = @tr, tipoenviados = @te",
                new List<Parametro>
                {
                    new Parametro(DbType.String, "pr", "Recibido: "), new Parametro(DbType.String, "pe", "Enviado: "),
                    new Parametro(DbType.String, "tr", "Correo recibido"), new Parametro(DbType.String, "te", "Correo enviado")
                });
            try
            {
                conductor.Ejecutar(() => AppContext.AppContext.login(() => principal), f =>
                {
                    if (f is frmLoginWelleTo login && !enviado)
                    {
                        enviado = true;
                        LoginTests.Entrar(conductor, login, LoginTests.OPERADOR, LoginTests.CLAVE);
                    }
                    else if (f == principal && !abierto)
                    {
                        abierto = true;
                        f.BeginInvoke(new Action(() =>
                        {
                            // The dialog is built but never shown: its fields are read straight
                            // after the constructor, so the constructor itself must fill them, and
                            // using disposes it.
                            using (var asociar = new Comun.Historial.frmAsociarActuacion(0, -1, false, 4, "Presupuesto de la reforma", DateTime.Today, frmSeleccionarFicha.tipoSeleccion.SoloClientes))
                            {
                                descripcion = asociar.pnlOpcionesAvanzadas.txtDescripcion.Text;
                                tipo = asociar.pnlOpcionesAvanzadas.tipoActu;
                            }
                            f.Close();
                        }));
                    }
                });
            }
            finally
            {
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "UPDATE config SET prefijorecibidos = NULL, prefijoenviados = NULL, tiporecibidos = NULL, tipoenviados = NULL", new List<Parametro>());
            }

            // No error of any kind is allowed in this test.
            Assert.Empty(conductor.Errores);
            Assert.False(conductor.Agotado);
            // The prefix is joined to the subject with nothing added: "Enviado: " followed by the
            // subject.
            Assert.Equal("Enviado: Presupuesto de la reforma", descripcion);
            Assert.Equal("Correo enviado", tipo);
        }

        /// <summary>
        /// A client's call from a call list, stored and not yet called, accepted without choosing how the call went: the
        /// dialog asks for the outcome, as its own check says, and the call stays on the list as not called.
        /// </summary>
        [Fact]
        public void UnaLlamadaNoHechaAceptadaSinResultadoPideElResultadoYSigueEnLaLista()
        {
            int icodcli = Cliente("Rosa Vidal", "11111111H");
            string comun = Modelo.Configuracion.ObtenerConfiguracion.getConexionTablaComun(null);
            // Written to the common database: a call for company 1 and this client, with
            // estadollamada 0.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(comun, "INSERT INTO consultaLlamada (idconsulta, estadollamada, numempresa, icodcli) VALUES (1, 0, 1, @icodcli)",
                new List<Parametro> { new Parametro(DbType.Int32, "icodcli", icodcli) });
            // MAX(id) takes the newest row as the one just inserted.
            int id = Convert.ToInt32(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(comun, "SELECT MAX(id) FROM consultaLlamada"));
            var conductor = new Conductor();
            var principal = new Form();
            bool enviado = false, abierto = false, aceptado = false, cancelado = false;

            conductor.Ejecutar(() => AppContext.AppContext.login(() => principal), f =>
            {
                if (f is frmLoginWelleTo login && !enviado)
                {
                    enviado = true;
                    LoginTests.Entrar(conductor, login, LoginTests.OPERADOR, LoginTests.CLAVE);
                }
                else if (f == principal && !abierto)
                {
                    abierto = true;
                    f.BeginInvoke(new Action(() =>
                    {
                        // The call is loaded by its id and shown modally; the main window closes
                        // once the dialog returns.
                        using (var llamada = new Llamadas.frmGestionLlamada(null, AppContext.AppContext.operador, Modelo.Factorias.Servicios.ServicioGestorConsultas.buscarConsultallamada(null, id)))
                            llamada.ShowDialog();
                        f.Close();
                    }));
                }
                else if (f is Llamadas.frmGestionLlamada llamada && f.Enabled)
                {
                    if (!aceptado)
                    {
                        aceptado = true;
                        // First visit: Aceptar, with no outcome chosen.
                        conductor.Pulsar(llamada, "btnAceptar");
                    }
                    else if (!cancelado && conductor.Mensajes.Count > 0)
                    {
                        cancelado = true;
                        conductor.Pulsar(llamada, "btnCancelar");
                    }
                }
            });

            Assert.Empty(conductor.Errores);
            Assert.False(conductor.Agotado);
            // The first message must be the dialog's own request for an outcome.
            Assert.Equal("Debe seleccionar un resultado de la llamada antes de aceptar", conductor.Mensajes.First());
            // The cast to short matches the type of estadollamada for Assert.Equal; the stored
            // state must still be 0, not called.
            Assert.Equal((short)0, Modelo.Factorias.Servicios.ServicioGestorConsultas.buscarConsultallamada(null, id).estadollamada);
        }
    }
}
