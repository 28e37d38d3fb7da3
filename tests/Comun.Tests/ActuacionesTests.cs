using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Controles;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Tests;
using Xunit;

namespace Comun.Tests
{
    using static Modelo.Factorias.Servicios;

    /// <summary>
    /// A new action in a case file's history: after the program's own login, the editor is built as the case
    /// file's action list builds it for "Alta" (pnlListaActuaciones.Nueva, case-file branch), the user fills it
    /// and accepts, and the action is stored in the case file's history.
    /// </summary>
    [Collection("SqlServer")]
    public class ActuacionesTests
    {
        private const int Empresa = 1;
        private const int Year = 2025;

        private readonly string empresa = ObtenerConfiguracion.getConexionEmpresa(null, Empresa);
        private readonly int inumexp;

        public ActuacionesTests(ServidorSqlFixture servidor)
        {
            LoginTests.Preparar(servidor);
            inumexp = Convert.ToInt32(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(empresa, "SELECT ISNULL(MAX(inumexp), 0) + 1 FROM expedien WHERE iyear = @iyear",
                new List<Parametro> { new Parametro(DbType.Int32, "iyear", Year) }));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "INSERT INTO expedien (inumexp, iyear, descripcion) VALUES (@inumexp, @iyear, @descripcion)",
                new List<Parametro> { new Parametro(DbType.Int32, "inumexp", inumexp), new Parametro(DbType.Int32, "iyear", Year), new Parametro(DbType.String, "descripcion", "Reclamación de cantidad") });
        }

        private frmEditarActuacion AbrirComoLaLista()
        {
            frmEditarActuacion editor = frmEditarActuacion.CrearFrmEditarActuacionExpediente(AppContext.AppContext.ContextoUsu,
                new List<int[]> { new int[] { inumexp, Year } }, frmEditarActuacion.módulo.GestorConsultas, true);
            editor.MostrarAlerta = false;
            editor.FicherosAAñadir = null;
            editor.ShowIcon = editor.MinimizeBox = editor.ShowInTaskbar = true;
            editor.StartPosition = FormStartPosition.CenterParent;
            return editor;
        }

        [Fact]
        public void UnaActuacionNuevaDelExpedienteSeGuardaEnSuHistorial()
        {
            var conductor = new Conductor();
            bool enviado = false;
            bool aceptado = false;
            frmEditarActuacion editor = null;
            var fecha = new DateTime(2025, 6, 12);

            conductor.Ejecutar(() => AppContext.AppContext.login(() => editor = AbrirComoLaLista()), f =>
            {
                if (f is frmLoginWelleTo login && !enviado)
                {
                    enviado = true;
                    LoginTests.Entrar(conductor, login, LoginTests.OPERADOR, LoginTests.CLAVE);
                }
                else if (f == editor && !aceptado)
                {
                    aceptado = true;
                    Conductor.Control<MNCampo>(editor, "mnDtActuacion").Valor = fecha;
                    Conductor.Control<MNCampo>(editor, "mnTxtDescripcion").Valor = "Presentación de la demanda";
                    Conductor.Control<MNCampo>(editor, "mnCbxTipoActuacion").CampoCombo.Text = "Escrito";
                    Conductor.Control<MNCampo>(editor, "mnTxtTiempo").CampoTiempo.Text = "01:30";
                    conductor.Pulsar(editor, "btnAceptar");
                }
            });

            Assert.Empty(conductor.Errores);
            Assert.Empty(conductor.Mensajes);
            Assert.False(conductor.Agotado);
            Assert.True(aceptado);
            Assert.Equal(DialogResult.OK, editor.DialogResult);

            int id = Convert.ToInt32(Assert.Single(FactoriaConexionSqlServer.ejecutarConsultaLectura(empresa, "SELECT id FROM segexp WHERE inumexp = @inumexp AND iyear = @iyear",
                new List<Parametro> { new Parametro(DbType.Int32, "inumexp", inumexp), new Parametro(DbType.Int32, "iyear", Year) }).Rows.Cast<DataRow>())["id"]);
            segexp guardada = ServicioHistorial.buscarActuacionExpediente(null, Empresa, id);
            Assert.Equal("Presentación de la demanda", guardada.sactuacion);
            Assert.Equal(fecha, guardada.dfechaact);
            Assert.Equal("Escrito", guardada.tipo);
            Assert.Equal(5400, guardada.tiempo);
            Assert.Equal(editor.linea, guardada.linea);
        }
    }
}
