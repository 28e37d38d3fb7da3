using System; using System.Data; using Modelo.DAOs.Factorias; using Xunit;
namespace Modelo.Tests {
  [Collection("SqlServer")] public class ZzTmp {
    [Fact] public void T() {
      string c = Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(null, 1);
      FactoriaConexionSqlServer.ejecutarConsultaEscritura(c, "INSERT INTO propiedadesAdjun (idAdjunOrigen, idTablaOrigen, seleccionado) VALUES (1, 1, 1)", null);
      foreach (var q in new[] { "SELECT P.seleccionado FROM propiedadesAdjun P", "SELECT COALESCE(P.seleccionado, CONVERT(bit,0)) as s FROM propiedadesAdjun P", "SELECT CONVERT(bit,0) as s", "SELECT C.*, COALESCE( P.seleccionado, CONVERT(bit,0)) as seleccionado FROM [Expadjun] C left join PropiedadesAdjun P on P.idadjunOrigen = C.idAdjun and P.idTablaOrigen = 1" }) {
        DataTable t = FactoriaConexionSqlServer.ejecutarConsultaLectura(c, q);
        Console.WriteLine("ZZ " + q + " -> " + t.Columns[t.Columns.Count - 1].DataType + " " + (t.Rows.Count > 0 ? t.Rows[0][t.Columns.Count - 1].GetType().Name : "-"));
      }
    } } }
