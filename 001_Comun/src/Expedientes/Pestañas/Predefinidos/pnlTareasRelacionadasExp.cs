using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using Comun.Auxiliar;

namespace Comun.Expedientes.Pestañas.Predefinidos
{
    public partial class pnlTareasRelacionadasExp : Comun.Auxiliar.MNElementList
    {

          bool _rejillaInicializada;
        private int _codigoTipoExp;

        //LISTA PARA GUARDAR LOS CODIGOS PRODUCTO SELECCIONADOS PARA FILTRARLOS EN EL FORMULARIO DE DEDIGIR PARA QUE ESTOS NO APAREZCAN
        //USO ESTA LISTA YA QUE LA VARIABLE DATATABLE INICIA LA PRIMERA VEZ Y CUANDO UTILIZO DE NUEVO EL FORMULARIO, EL DATATABLE AUN TIEN LOS DATOS DE LA ULTIMA VEZ USADA
        //PORQUE SOLO LIMPIO LOS DATOS DEL DATAGRIDVIW Y COMO ESTE UTILIZA EL VALOR DEL DATASOURCE PARA CARGAR LOS DATOS, AUNQUE LE DIGA QUE LIMPIA EL DATAGRIDVIW VUELVE A CARGAR LOS DATOS
        //YA QUE TIENE TODAVIA EL ULTIMO VALOR DE DATASOURCE ANTIGUO, ASI QUE LIMPIO EL DATAGRIDVIW Y LE PASO COMO DATASOURCE NULL ASI SI QUE ME LO BORRA PERO COMO ESTE YA NO TIENE EL DATASOURCE DE LA ULTIMA
        //UTILIZACION ME TRAE EN EL CODIGO PRODUCTO -1 LO CUAL ME OBLIGA A USAR ESTA LISTA
        List<int> listaIDs = new List<int>();


        #region Construir/Destruir
        public pnlTareasRelacionadasExp()
        {
            InitializeComponent();
        }
        #endregion


        #region DATOS
        /// <summary>
        /// Refresca la lista mostrando el resultado de cargarDatos()
        /// </summary>
        /// <param name="forzarRecarga">Si es false y ya se ha cargado la tabla no se vuelve a refrescar</param>
        private void CargarTabla(bool forzarRecarga = false, bool mantenerSeleccion = false)
        {
            // Reads the selected code before the reload replaces the rows. -1 means no row was
            // selected.
            int id_seleccion = getElementoGrid<int>("icodproducto", -1);
            try
            {
                // GridRefreshing stays true only during the base reload. It is reset in finally
                // even if loading throws.
                GridRefreshing = true;
                base.CargarTabla(forzarRecarga);
            }
            finally
            {
                GridRefreshing = false;
            }

            // Reselects only when asked to and when a row was selected beforehand.
            if (mantenerSeleccion && id_seleccion != -1)
                SetFilaSeleccionada("icodproducto", id_seleccion);
        }

        /// <summary>
        /// Define las columnas que mostrará la lista
        /// </summary>
        private List<Controles.Grid.IColumnaGrid> CrearColumnas()
        {
            List<Controles.Grid.IColumnaGrid> col = new List<Controles.Grid.IColumnaGrid>{
                new Controles.Grid.ColumnaGridTexto("Orden", "orden", 50),
                new Controles.Grid.ColumnaGridTexto("Descripción", "descripcion", 275),
                new Controles.Grid.ColumnaGridTexto("Tipo", "tipo", 275),
                new Controles.Grid.ColumnaGridTexto("Código", "icodproducto", 40, false)
                
            };

            // Sets the grid's key column alongside the column list. The same key is passed again
            // to CrearRejilla.
            PK_UNO = "icodproducto";
            _rejillaInicializada = true;
            return col;
        }
        #endregion


        #region METODOS PUBLICOS
        public void Inicializar(string instancia, int numEmpresa, int codtipoexp)
        {
            //permitir añadir PERO NO MODIFICAR NADA DADO QUE SOLO LA VAMOS A UTILIZAR PARA REALIZAR TAREAS DE UN EXPEDIENTE!
            PermiteModificar = false;
            _instancia = instancia;
            _numEmpresa = numEmpresa;
            _codigoTipoExp = codtipoexp;
            //ocultar el botón modificar
            MostrarBotonModificar = false;
            // Instance, company and case type are updated on every call, but the grid is built
            // only once. Set these fields before any load, because CargarDatos and Altas read
            // them.
            if (_rejillaInicializada) return;
            CrearRejilla(CrearColumnas(), @"Comun\ExpedientesPredefinidos\TareasRelacionadas", "icodproducto");
        
        }
        #endregion

        #region METODOS CLASE
        private void actualizarListaIDs()
        {
            // Rebuilt from the loaded table, so it matches the tasks currently linked. Tasks added
            // by another path are still detected.
            listaIDs.Clear();
            foreach (DataRow row in tabla.Rows)
                  listaIDs.Add(Convert.ToInt32(row["icodproducto"]));

        }
        #endregion

        #region MÉTODOS VIRTUALES CargarDatos(), Altas(), EliminarElemento()
        protected override DataTable CargarDatos()
        {
            return Modelo.Factorias.Servicios.ServicioExpedientes.ObtenerTareasAsociadasATipoExp(_instancia, _numEmpresa, _codigoTipoExp);
        }


        protected override void Altas()
        {
            frmSeleccionItemPredefinido formato = new frmSeleccionItemPredefinido(bco, false, Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad.Tarea);

            if (formato.ShowDialog() == DialogResult.OK)
            {
                //ACTUALIZAMOS LA LISTA PORQUE POSIBLEMENTE TENGAMOS ALGUN PRODUCTO YA AÑADIDO !!
                actualizarListaIDs();
                // Each linked code is also added to listaIDs. A code picked twice in one selection
                // is therefore linked only once.
                foreach (DataRow row in formato.RowItemsSeleccionados)
                { 
                    int icodproducto = Convert.ToInt32(row["icodproducto"]);

                    //LO PRIMERO ES COMPROBAR QUE NO ESTE EN NUESTRA LISTA YA QUE ANTERIORMENTE PUDO HABERLO AÑADIDO
                    if (listaIDs.Contains(icodproducto))
                        continue;
                    //BUSCAMOS EL PRODUCTO QUE ACABADOS DE SELECCIONAR
                    Modelo.Entidades.productos producto = Modelo.Factorias.Servicios.ServicioProductos.buscarProducto(_instancia, _numEmpresa, icodproducto, true);
                    
                    // Codes whose product lookup returns null are skipped without any message.
                    if (producto != null)
                    {
                        //LUEGO SOLO DEBEMOS AÑADIRLO A LA TABLA Y EL METODO YA CHECK SI YA ESTABA AÑADIDO
                        Modelo.Factorias.Servicios.ServicioProductos.añadirProductoATipoExpediente(_instancia, _numEmpresa, icodproducto, _codigoTipoExp);
                        //LO AÑADIMOS A LA LISTA DE IDS YA AÑADIDOS
                        listaIDs.Add(icodproducto);
                    }
                }

                // The reload runs once, after every selected task has been processed, not once per
                // task.
                CargarTabla(true, false);
            }

        }


        protected override void EliminarElemento()
        {
            //DEBEMOS ELIMINAR EL ELEMENTO DE LA LISTA DE LOS IDSPRODUCTOS YA AÑADIDOS
            int icodproducto = getElementoGrid<int>("icodproducto", -1);
            // Remove has no effect when the code is not in the list. The list is rebuilt in full
            // on the next Altas anyway.
            listaIDs.Remove(icodproducto);
            Modelo.Factorias.Servicios.ServicioProductos.eliminarProductoATipoExpediente(_instancia, _numEmpresa, icodproducto, _codigoTipoExp);

            CargarTabla(true, false);

        }
        #endregion

    }
}
