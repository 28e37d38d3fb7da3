/*
 * Tests for the mail services: per-operator mail accounts and their association rules, deleting
 * template groups by path, creating the control-hours template, and building the WhatsApp chat
 * link. Every test runs against the shared database in the "SqlServer" collection. The
 * control-hours and WhatsApp tests address company `ClientesTests.Empresa`.
 */
using System.Data;
using System.Linq;
using Modelo.Entidades;
using Xunit;

namespace Modelo.Tests
{
    using static Modelo.Factorias.Servicios;

    [Collection("SqlServer")]
    public class CorreoTests
    {
        [Fact]
        public void CuentaDeCorreoDeUnOperadorSeGuardaEnSuSiguienteLineaConSuReglaDeAsociacion()
        {
            var cuenta = new cuencorreo { iCodOpe = 7, NombreMail = "Despacho", CuentaMail = "despacho@ejemplo.es", SmtpMail = "smtp.ejemplo.es", PuertoSmtpMail = 587 };
            // `crearCuentaCorreo` returns the line given to the account within its operator. The
            // next account of operator 7 must get the following line.
            int primera = ServicioCorreo.crearCuentaCorreo(null, cuenta);

            int segunda = ServicioCorreo.crearCuentaCorreo(null, new cuencorreo { iCodOpe = 7, NombreMail = "Personal", CuentaMail = "ana@ejemplo.es" });

            Assert.Equal(primera + 1, segunda);
            cuencorreo guardada = ServicioCorreo.buscarCuentaCorreo(null, 7, primera);
            Assert.Equal("despacho@ejemplo.es", guardada.CuentaMail);
            Assert.Equal("smtp.ejemplo.es", guardada.SmtpMail);
            Assert.Equal(587, guardada.PuertoSmtpMail);
            // The same line under operator 8 finds nothing, so lines are numbered per operator.
            Assert.Null(ServicioCorreo.buscarCuentaCorreo(null, 8, primera));

            DataRow[] reglas = ServicioCorreo.obtenerReglas(null, 7).Rows.Cast<DataRow>().ToArray();
            // Each account gets a rule whose `condicion` is its line as text. The rules are
            // ordered 1 and 2 in creation order.
            Assert.Equal(new[] { primera.ToString(), segunda.ToString() }, reglas.Select(r => (string)r["condicion"]));
            Assert.Equal(new[] { 1, 2 }, reglas.Select(r => (int)r["orden"]));
        }

        [Fact]
        public void BorrarUnGrupoDePlantillasNoBorraUnHermanoCuyaRutaEmpiezaIgual()
        {
            // A random root keeps these paths apart from groups left by earlier runs in the shared
            // database.
            string raiz = new System.Random().Next(100000, 999999).ToString();
            int primero = ServicioCorreo.crearGrupoPlantillas(null, new mailarbolplantillas { ruta = raiz + ".1", nombre = "Clientes" }, false);
            ServicioCorreo.crearGrupoPlantillas(null, new mailarbolplantillas { ruta = raiz + ".1.2", nombre = "Avisos" }, false);
            // ".10" starts with the same characters as ".1" but is a sibling, not a child.
            ServicioCorreo.crearGrupoPlantillas(null, new mailarbolplantillas { ruta = raiz + ".10", nombre = "Proveedores" }, false);

            // Deleting ".1" must also take its child ".1.2" but leave ".10".
            ServicioCorreo.eliminarGrupoPlantillas(null, primero, false);

            Assert.Equal("Proveedores", ServicioCorreo.buscarGrupoPlantillas(null, raiz + ".10", false).nombre);
            // A missing group makes `buscarGrupoPlantillas` throw, which the test expects.
            Assert.ThrowsAny<System.Exception>(() => ServicioCorreo.buscarGrupoPlantillas(null, raiz + ".1.2", false));
        }

        /// <summary>
        /// With the control-hours template group already there and no template configured, the control-hours template
        /// is still created in that group, so the end-of-day summary mail has a template.
        /// </summary>
        [Fact]
        public async System.Threading.Tasks.Task PlantillaDeControlHorarioSeCreaAunqueSuGrupoYaExista()
        {
            const string grupo = Modelo.Servicios.ServicioControlHorario.ServicioControlHorario.CONTROLHORARIO_TIPOACTU;
            // The group is created beforehand, so `PlantillaControlHorario` meets the case where
            // it already exists.
            string ruta = ServicioCorreo.crearGrupoPlantillas(null, grupo).ruta;

            mailplantillas plantilla = await ServicioControlHorario.PlantillaControlHorario(null, ClientesTests.Empresa);

            Assert.NotNull(plantilla);
            // The template must go into the existing group's path, not into a new group.
            Assert.Equal(ruta, plantilla.grupo);
            Assert.Equal(grupo, ServicioCorreo.obtenerPlantilla(null, plantilla.id).nombre);
        }

        /// <summary>
        /// A WhatsApp text with a question mark, a hash and a plus sign reaches the chat link whole, as the
        /// budget's WhatsApp sends a given text to a given mobile.
        /// </summary>
        [Fact]
        public void ElEnlaceDeWhatsappLlevaEnteroUnTextoConInterrogacionAlmohadillaYMas()
        {
            string enlace = Modelo.Plantillas.AuxWhatsapp.ComunicarWhatsapp(null, ClientesTests.Empresa, -1, -1, null, null, out string error,
                this_gestiona_documento: false, texto: "Vienes el 3? Cita #2 +1", movil: "612345678");

            // The mobile gets the 34 prefix. The text is percent-encoded: space → %20, "?" → %3F,
            // "#" → %23 and "+" → %2B. Left raw, "#" would cut the text at a fragment and "+"
            // would read as a space.
            Assert.Equal("https://web.whatsapp.com/send?phone=34612345678&text=Vienes%20el%203%3F%20Cita%20%232%20%2B1", enlace);
        }
    }
}
