/*
 * Shows a customer's contracted modules in a grid, with an activated image and a last-modified
 * date for each. Inicializar stores the context and customer code, then reads the customer's
 * software profile to choose the source: the customer's cloud company record or the desktop lookup
 * by customer code. If the profile says cloud but no cloud company exists, a warning is shown and
 * the grid panel is hidden. Grid columns are built once, and later calls reload rows only when a
 * reload is forced. CargarDatos supplies the rows to the base list as a DataTable.
 */
using Controles.Grid;
using Modelo.Conversores;
using ModeloCloudClienteServidor.ProductosContratados;
using ModeloCloudClienteServidor.Servicios;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Comun.Clientes.Pestañas
{
   public class pnlPestañaProductosContratados : Comun.Auxiliar.MNElementList
   {
      private bool esCloud;
      private ModeloCloudClienteServidor.Entidades.empresas empresaCloud;
      private int icodcli;
      /// <summary>
      /// Makes CrearRejilla build the columns only on the first successful Inicializar.
      /// </summary>
      private bool inicializado = false;
      private const int Perfil_SoftwareContratado = 35;
      /// <summary>
      /// Only this exact profile value marks the customer as cloud; any other value means desktop.
      /// </summary>
      private const string SoftwareContratadoCloud = "Cloud";

      public pnlPestañaProductosContratados()
      {
         MostrarBotonesGrid = false;
      }

      public void Inicializar(Modelo.Contexto.ContextoUsu contexto, int icodcli, bool forzarRecarga = false)
      {
         this.bco = contexto;
         this.icodcli = icodcli;

         // CargarTipoCliente must run first because it sets esCloud and empresaCloud, which
         // CargarDatos reads.
         if (!CargarTipoCliente())
            pnlVistaRejilla.Visible = false;
         else
         {
            pnlVistaRejilla.Visible = true;
            CrearRejilla(forzarRecarga);
         }
      }

      private bool CargarTipoCliente()
      {
         var perfilSoftware = Modelo.Factorias.Servicios.ServicioPerfil.buscarCliValor(((Modelo.Contexto.ContextoCom)bco).instancia, bco.numEmpresa, icodcli, Perfil_SoftwareContratado);
         // A missing profile gives null, which never equals "Cloud", so the customer is treated as
         // desktop.
         esCloud = perfilSoftware?.valor == SoftwareContratadoCloud;

         if (esCloud)
         {
            empresaCloud = ServicioEmpresas.buscarPorIcodcli(icodcli);
            if (empresaCloud == null)
            {
               Comun.Auxiliar.MessageBoxHelper.ShowWarning($"El cliente tiene en Perfil Software Contratado = {SoftwareContratadoCloud} pero no tiene ninguna empresa registrada en Cloud");
               // The grid is hidden, but esCloud stays true and empresaCloud stays null.
               return false;
            }
         }

         return true;
      }

      private void CrearRejilla(bool forzarRecarga)
      {
         // A later call without forzarRecarga keeps the rows already loaded.
         if (inicializado)
         {
            if (forzarRecarga)
               CargarTabla(true);
         }
         else
         {
            var columnas = new List<IColumnaGrid>()
            {
               new ColumnaGridTexto("Módulo", "Descripcion", tamaño: 200),
               new ColumnaGridImagen("Activar/Desactivar", "Activado", 120, new Dictionary<object, Image>
               {
                  { true, Properties.Resources.Realizada },
               }, Properties.Resources.NoRealizada, true),
               new ColumnaGridFecha("Fecha Última Modificación", "FechaModificacion")
            };
            CrearRejilla(columnas, "Comun\\Clientes\\ProductosContratados", "Descripcion", true);
            inicializado = true;
         }
      }

      protected override DataTable CargarDatos()
      {
         List<ProductoContratable> productosContratables;
         if (esCloud)
            productosContratables = AuxProductosContratados.ObtenerProductosContratadosCloud(empresaCloud);
         else
            productosContratables = AuxProductosContratados.ObtenerProductosContratadosEscritorio(icodcli);

         return productosContratables.ToDataTable();
      }

      /// <summary>
      /// The only filter is on the module description.
      /// </summary>
      protected override List<Comun.Auxiliar.FiltroDataTable> Filtros()
      {
         var result = new List<Comun.Auxiliar.FiltroDataTable>();

         result.Add(new Comun.Auxiliar.FiltroDataTable("Módulo", "Descripcion"));

         return result;
      }
   }
}
