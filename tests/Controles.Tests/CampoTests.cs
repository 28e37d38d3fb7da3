/*
 * Unit tests for MNCampo and the controls it wraps (NumericTextBox, MNDateEdit and MNIndicador),
 * checking what each shows and returns for a given value. Three of the four classes set the thread
 * culture to es-ES in their constructors. xUnit builds a new instance for every test, so each test
 * in those classes formats with a dot for thousands and a comma for decimals. The focus tests show
 * a Form that also holds a second TextBox. They move focus into the field and back out, pumping
 * messages with Application.DoEvents so that the enter and leave handlers that reformat the editor
 * actually run.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Controles.IxraLix;
using Xunit;
using TipoCampo = Modelo.Configuracion.Visualizacion.TipoCampo;
using Unidades = Modelo.Configuracion.Visualizacion.Unidades;
using Coloreado = Modelo.Configuracion.Visualizacion.Coloreado;

namespace Controles.Tests
{
    // The fields format in the users' culture; MNCampo keeps the culture it was built in.
    public class CampoTests
    {
        public CampoTests()
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo("es-ES");
        }

        /// <summary>
        /// Each row gives the type, the value written to Valor and the text shown. Numero_ha groups
        /// thousands with a dot and keeps its single decimal (1234.5 → 1.234,5), while Money pads
        /// to two decimals and appends the euro sign. Fecha shows midnight as 0:00:00. Time counts
        /// seconds, so 5400 s = 1 h 30 min → 01:30.
        /// </summary>
        public static TheoryData<TipoCampo, object, string> Valores => new TheoryData<TipoCampo, object, string>
        {
            { TipoCampo.Texto, "García López", "García López" },
            { TipoCampo.Numero_entero, 42, "42" },
            { TipoCampo.Numero_ha, 1234.5, "1.234,5" },
            { TipoCampo.Money, 1234.5m, "1.234,50 €" },
            { TipoCampo.Fecha, new DateTime(2024, 2, 29), "29/02/2024 0:00:00" },
            { TipoCampo.Check, true, "True" },
            { TipoCampo.ComboEditable, "Pendiente", "Pendiente" },
            { TipoCampo.Time, 5400, "01:30" },
        };

        [Theory]
        [MemberData(nameof(Valores))]
        public void GuardaYDevuelveElValorDeSuTipo(TipoCampo tipo, object valor, string texto)
        {
            using (var campo = new MNCampo("Campo", tipo, false))
            {
                campo.Valor = valor;
                // Assert.Equal compares the boxed objects, so the value must come back with its
                // own type as well as its content: a decimal must not return as a double.
                Assert.Equal(valor, campo.Valor);
                // A Time field shows its text in the inner CampoTiempo editor, not in the field's
                // own Text.
                Assert.Equal(texto, tipo == TipoCampo.Time ? campo.CampoTiempo.Text : campo.Text);
            }
        }

        [Fact]
        public void ElImporteTecleadoConPuntoSeLeeConLaComaDecimal()
        {
            using (var form = new Form())
            using (var campo = new MNCampo("Importe", TipoCampo.Money, false))
            {
                var otro = new TextBox();
                form.Controls.Add(otro);
                form.Controls.Add(campo);
                form.Show();
                // Focus starts on the other box so that the later Focus call is a real enter into
                // the money editor.
                otro.Focus();
                Application.DoEvents();
                campo.Valor = 20m;
                campo.CampoMoney.Focus();
                Application.DoEvents();
                // While it is being edited the amount shows bare: no padded decimals and no euro
                // sign.
                Assert.Equal("20", campo.CampoMoney.Text);
                // A point typed instead of the es-ES comma is still read as the decimal separator
                // on leave: 12.5 becomes 12.5m and is shown again as 12,50 €.
                campo.CampoMoney.Text = "12.5";
                otro.Focus();
                Application.DoEvents();
                Assert.Equal(12.5m, campo.Valor);
                Assert.Equal("12,50 €", campo.Text);
            }
        }

        [Fact]
        public void ElNumeroNoEnteroSeEditaSinMilesYSeMuestraConMilesAlSalir()
        {
            using (var form = new Form())
            using (var campo = new MNCampo { Decimales = 2, Tipo = TipoCampo.Numero_ha })
            {
                var otro = new TextBox();
                form.Controls.Add(otro);
                form.Controls.Add(campo);
                form.Show();
                otro.Focus();
                Application.DoEvents();
                campo.Valor = 1234.5;
                campo.CampoNumeroNoEntero.Focus();
                Application.DoEvents();
                // In edit mode the two set decimals are padded but thousands are not grouped:
                // 1234.5 → 1234,50.
                Assert.Equal("1234,50", campo.CampoNumeroNoEntero.Text);
                campo.CampoNumeroNoEntero.Text = "2500,75";
                otro.Focus();
                Application.DoEvents();
                Assert.Equal(2500.75, campo.Valor);
                // Leaving the editor regroups the thousands, 2500,75 → 2.500,75, while Valor holds
                // a double.
                Assert.Equal("2.500,75", campo.Text);
            }
        }

        [Fact]
        public void ElNumeroConSimboloLoQuitaAlLeerYDescartaLoQueNoEsNumero()
        {
            using (var campo = new MNCampo("Descuento", TipoCampo.Numero_ha, false))
            {
                // The symbol is set on the inner editor. A string carrying it is read with the
                // symbol stripped, and the displayed text puts it back after the grouped number.
                campo.CampoNumeroNoEntero.simbolo = "%";
                campo.Valor = "1234,5%";
                Assert.Equal("1.234,5%", campo.Text);
                Assert.Equal(1234.5, campo.Valor);
                // Text that is not a number leaves the editor's DValue at 0 rather than throwing.
                campo.Valor = "mucho";
                Assert.Equal(0.0, campo.CampoNumeroNoEntero.DValue);
            }
        }

        [Fact]
        public void ElNifSeCompletaConSuLetraAlSalir()
        {
            using (var form = new Form())
            using (var campo = new MNCampo("NIF", TipoCampo.Nif, false))
            {
                var otro = new TextBox();
                form.Controls.Add(otro);
                form.Controls.Add(campo);
                form.Show();
                // Focus is in the editor before Valor is set, so moving it to the other box fires
                // the leave that completes the NIF.
                campo.CampoTexto.Focus();
                Application.DoEvents();
                campo.Valor = "12345678";
                otro.Focus();
                Application.DoEvents();
                // 12345678 mod 23 = 14, which the DNI letter table maps to Z.
                Assert.Equal("12345678-Z", campo.Valor);
            }
        }

        [Theory]
        [InlineData(TipoCampo.Texto)]
        [InlineData(TipoCampo.URL)]
        [InlineData(TipoCampo.Fecha)]
        [InlineData(TipoCampo.Numero_entero)]
        public void CambiarColoresSombreaElEditorYColoreaSuLetra(TipoCampo tipo)
        {
            using (var campo = new MNCampo("Campo", tipo, false))
            {
                campo.CambiarColores(System.Drawing.Color.Yellow, System.Drawing.Color.Navy);
                // Campo is the editor of the current type, whatever its class. The cast to Control
                // lets its colors be read the same way for every type.
                var editor = (Control)campo.Campo;
                Assert.Equal(System.Drawing.Color.Yellow, editor.BackColor);
                Assert.Equal(System.Drawing.Color.Navy, editor.ForeColor);
            }
        }

        [Fact]
        public void OcultarElValorEnmascaraLosTextosYEscondeLosQueNoSePuedenEnmascarar()
        {
            using (var nombre = new MNCampo("Nombre", TipoCampo.Texto, false) { Valor = "García" })
            using (var notas = new MNCampo("Notas", TipoCampo.Notas, false) { Valor = "Deudor" })
            using (var check = new MNCampo("Moroso", TipoCampo.Check, false) { Valor = true })
            {
                // Each kind is hidden differently. Text gets a password char and is made read-only
                // and disabled. The notes field is hidden outright. The check stays visible but
                // disabled.
                foreach (var campo in new[] { nombre, notas, check }) campo.OcultarValorConMascara();

                Assert.Equal('x', nombre.CampoTexto.Properties.PasswordChar);
                Assert.True(nombre.SoloLectura);
                Assert.False(nombre.CampoTexto.Enabled);
                Assert.False(notas.Visible);
                Assert.True(check.Visible);
                Assert.False(check.CampoCheck.Enabled);
            }
        }

        [Fact]
        public void CambiarDeTipoRehaceElEditorConSuBotonYSuSoloLectura()
        {
            // Button, read-only and length are set before Tipo in the initializer, so the rebuild
            // has to carry them over to the new editor.
            using (var campo = new MNCampo { BotonSeleccion = true, SoloLectura = true, MaxLength = 10, Tipo = TipoCampo.Texto })
            {
                campo.Tipo = TipoCampo.Notas;
                // The rebuilt field holds exactly three child controls; adding the notes editor
                // without removing the old one would raise this count.
                Assert.Equal(3, campo.Controls.Count);
                Assert.True(campo.CampoNotas.ReadOnly);
                Assert.Equal(10, campo.CampoNotas.MaxLength);
                // The selection button must end up to the right of the notes editor.
                Assert.True(campo.CampoBoton.Left > campo.CampoNotas.Right);
            }
        }

        [Fact]
        public void ElAutocompletadoVuelveAAdmitirTeclasAlQuitarleElSoloLectura()
        {
            using (var campo = new MNCampo { BotonSeleccion = true, Tipo = TipoCampo.AutoCompletado })
            {
                // Read-only is set twice before being cleared once, checking that a repeated true
                // does not leave keys blocked after a single false.
                campo.SoloLectura = true;
                campo.SoloLectura = true;
                campo.SoloLectura = false;
                var e = new KeyPressEventArgs('a');
                // OnKeyPress is protected, so it is invoked through reflection on the inner
                // control named txt; Handled left false means the key was let through.
                typeof(Control).GetMethod("OnKeyPress", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(campo.CampoAutoCompletado.Controls.Find("txt", true)[0], new object[] { e });
                Assert.False(e.Handled);
                Assert.True(campo.CampoBoton.Enabled);
            }
        }
    }

    public class CajaNumericaTests
    {
        private class Caja : NumericTextBox
        {
            /// <summary>
            /// Puts the text in with text-change handling suspended so it stays as given, places
            /// the caret, and reports whether OnKeyPress let the key through.
            /// </summary>
            public bool Acepta(string texto, int cursor, char tecla)
            {
                SuspendeOnTextChange = true;
                Text = texto;
                SuspendeOnTextChange = false;
                SelectionStart = cursor;
                var e = new KeyPressEventArgs(tecla);
                OnKeyPress(e);
                return !e.Handled;
            }
        }

        public CajaNumericaTests()
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo("es-ES");
        }

        /// <summary>
        /// Each row reads text, caret, key and expected result. With the default decimals, a third
        /// one is refused after the comma (12,34 at caret 5) but a digit before it is taken (caret
        /// 1). A point is accepted like the comma, but a second separator, or one typed on empty
        /// text, is refused. The minus is allowed only at position 0 and only once. Letters are
        /// refused and backspace is allowed.
        /// </summary>
        [Theory]
        [InlineData("12,3", 4, '4', true)]
        [InlineData("12,34", 5, '5', false)]
        [InlineData("12,34", 1, '5', true)]
        [InlineData("12", 2, ',', true)]
        [InlineData("12", 2, '.', true)]
        [InlineData("1,2", 3, ',', false)]
        [InlineData("", 0, ',', false)]
        [InlineData("12", 0, '-', true)]
        [InlineData("12", 1, '-', false)]
        [InlineData("-12", 0, '-', false)]
        [InlineData("12", 2, 'a', false)]
        [InlineData("12", 2, '\b', true)]
        public void AceptaYRechazaLasTeclasSegunSusReglas(string texto, int cursor, char tecla, bool aceptada)
        {
            // Negatives are switched on here; without them the minus is refused, as the next test
            // shows.
            using (var caja = new Caja { AllowNegativeNumbers = true })
                Assert.Equal(aceptada, caja.Acepta(texto, cursor, tecla));
        }

        [Fact]
        public void SinNegativosNiDecimalesRechazaSignoYSeparador()
        {
            using (var caja = new Caja { MaxDigitosDecimales = 0 })
            {
                Assert.False(caja.Acepta("12", 0, '-'));
                Assert.False(caja.Acepta("12", 2, ','));
            }
        }

        [Theory]
        [InlineData("150", "100,00")]
        [InlineData("3", "5,00")]
        [InlineData("7.5", "7,5")]
        public void ElTextoQuedaEntreMinimoYMaximo(string escrito, string queda)
        {
            // Setting Text clamps it to [5, 100]: 150 → 100,00 and 3 → 5,00, both with two
            // decimals. An in-range 7.5 is only rewritten with the comma, not padded.
            using (var caja = new NumericTextBox { MinValue = 5, MaxValue = 100 })
            {
                caja.Text = escrito;
                Assert.Equal(queda, caja.Text);
            }
        }

        [Fact]
        public void LosLimitesIncoherentesSeRechazan()
        {
            using (var caja = new NumericTextBox { MaxValue = 10 })
            {
                // Each limit is checked against the other when it is set. A minimum of 11 over the
                // maximum of 10 throws, equal bounds are allowed, and a maximum of 9 under the
                // minimum of 10 then throws. Throws<Exception> demands exactly that type.
                Assert.Throws<Exception>(() => caja.MinValue = 11);
                caja.MinValue = 10;
                Assert.Throws<Exception>(() => caja.MaxValue = 9);
                Assert.Throws<Exception>(() => caja.MaxDigitosDecimales = -1);
            }
        }

        [Fact]
        public void SinNulosElTextoVacioPasaACero()
        {
            using (var caja = new NumericTextBox { AllowNull = false })
            {
                caja.Text = "8";
                caja.Text = "";
                // With nulls refused, clearing the text gives zero in the two-decimal format.
                Assert.Equal("0,00", caja.Text);
            }
        }

        [Fact]
        public void ElImporteConMonedaSeLeeSinElSimbolo()
        {
            using (var caja = new NumericTextBox { MostrarMoneda = true, MostrarSeparadorMiles = true })
            {
                // 1234.567 is rounded to two decimals for display, and DecimalValue then returns
                // the rounded 1234.57, not the value that was set.
                caja.DecimalValue = 1234.567m;
                Assert.Equal("1.234,57 €", caja.Text);
                Assert.Equal(1234.57m, caja.DecimalValue);
                // Text with thousands grouping and the euro sign is read back without either.
                caja.Text = "1.234,75 €";
                Assert.Equal(1234.75m, caja.DecimalValue);
            }
        }
    }

    public class FechaTests
    {
        [Fact]
        public void UnaFechaAnteriorA1900PasaAlValorDeReinicio()
        {
            using (var fecha = new MNDateEdit { defaultValueOnReset = MNDateEdit.defaultValuesOnReset.MinYearDate })
            {
                // Before 1900 the reset choice decides. MinYearDate keeps month and day and moves
                // the year to 1900, so 1850-03-04 → 1900-03-04.
                fecha.EditValue = new DateTime(1850, 3, 4);
                Assert.Equal(new DateTime(1900, 3, 4), fecha.NullableDateTime);
                fecha.defaultValueOnReset = MNDateEdit.defaultValuesOnReset.Empty;
                // With Empty, even the last day of 1899 clears the date.
                fecha.EditValue = new DateTime(1899, 12, 31);
                Assert.Null(fecha.NullableDateTime);
            }
        }
    }

    public class IndicadorTests
    {
        public IndicadorTests()
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo("es-ES");
        }

        /// <summary>
        /// personalizar rewrites Valor in its units. 1234,567 euros rounds to 1.234,57 €. Tiempo
        /// reads seconds (5400 → 01:30:00) and leaves empty text empty. Fecha drops the time of
        /// day, and SiNo passes through unchanged.
        /// </summary>
        [Theory]
        [InlineData(Unidades.Euros, "1234,567", "1.234,57 €")]
        [InlineData(Unidades.Dias, "12", "12 días")]
        [InlineData(Unidades.Tiempo, "5400", "01:30:00")]
        [InlineData(Unidades.Tiempo, "", "")]
        [InlineData(Unidades.Fecha, "29/02/2024 10:15:00", "29/02/2024")]
        [InlineData(Unidades.SiNo, "Sí", "Sí")]
        public void ElValorSeMuestraEnSusUnidades(Unidades unidades, string valor, string texto)
        {
            // Valor is stored raw by the initializer; only the personalizar call formats it.
            using (var indicador = new MNIndicador { unidades = unidades, Valor = valor })
            {
                indicador.personalizar();
                Assert.Equal(texto, indicador.Valor);
            }
        }

        /// <summary>
        /// SiempreVariable colors 3 and leaves 0 black; SiempreNegro gives 0 and -2 a color each,
        /// as listed.
        /// </summary>
        [Theory]
        [InlineData(Coloreado.SiempreVariable, "3", "#FF3F00")]
        [InlineData(Coloreado.SiempreVariable, "0", "#000000")]
        [InlineData(Coloreado.SiempreNegro, "0", "#91D23C")]
        [InlineData(Coloreado.SiempreNegro, "-2", "#FF3F00")]
        public void ElColorDelValorDependeDeSuSigno(Coloreado coloreado, string valor, string color)
        {
            using (var indicador = new MNIndicador { unidades = Unidades.Numero, coloreado = coloreado, Valor = valor })
            {
                indicador.personalizar();
                // Compared as ARGB because Color equality also weighs the color's name state,
                // which a color from FromHtml need not share with the label's.
                Assert.Equal(System.Drawing.ColorTranslator.FromHtml(color).ToArgb(), indicador.lblValor.ForeColor.ToArgb());
            }
        }
    }
}
