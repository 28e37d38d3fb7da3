/*
 * Wraps one tipoficherocli record, packed as JSON keyed by its icod. Restoring searches the target
 * company for a record with the same tipobd. If one is found, it is updated but keeps its own
 * icod; if none is found, a new record is created. Loading from a DataRow is not supported.
 */
using Comun.Auxiliar;
using Modelo.Entidades;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;

namespace Comun.ElmeRel.Elementos
{
    using static Modelo.Factorias.Servicios;
    public class ElementoTipoFicheroCli : IElementoConfiguracion
    {
        #region Propiedades
        tipoficherocli TipoFicheroCli { get; set; }
        #endregion

        #region Constructor
        public ElementoTipoFicheroCli()
        {

        }
        public ElementoTipoFicheroCli(tipoficherocli tipoFicheroCli)
        {
            TipoFicheroCli = tipoFicheroCli;
        }
        #endregion

        #region Implementación de la interface IElementoConfiguracion
        public void CargarDesdeComprimido(ElementoComprimido elemento)
        {
            TipoFicheroCli = (tipoficherocli)JsonHelper.DeserializeWithJsonNet(elemento.V[0].ToString(), typeof(tipoficherocli));
        }

        public void CargarDesdeDataRow(DataRow fila)
        {
            throw new NotSupportedException();
        }

        public bool RestaurarElemento(string instancia, int numEmpresa, int? codUsu = null)
        {
            tipoficherocli tfChecker;

            //Comprobamos que exista este tipo
            tfChecker = ServicioClientes.obtenerTipoFicheroCli(instancia, numEmpresa, (int)TipoFicheroCli.tipobd);

            // Matching uses tipobd, so the packed icod plays no part in finding the record.
            if(tfChecker != null)
            {
                int codOriginal = tfChecker.icod;
                // tfChecker now points at the held record itself, so setting icod below also
                // changes TipoFicheroCli. All the found record's other values are replaced by the
                // packed ones.
                tfChecker = TipoFicheroCli;
                tfChecker.icod = codOriginal;

                ServicioClientes.actualizarTipoficherocli(instancia, numEmpresa, tfChecker);
            }                
            else
                ServicioClientes.crearTipoficherocli(instancia, numEmpresa, TipoFicheroCli);

            return true;
        }

        public ElementoComprimido ToElementoComprimido()
        {
            ElementoComprimido elemento = new ElementoComprimido();

            elemento.P = TipoFicheroCli.icod.ToString();
            elemento.V = new List<object>
            {
                JsonHelper.SerializeWithJsonNet(TipoFicheroCli)
            };

            return elemento;
        }
        #endregion
    }
}
