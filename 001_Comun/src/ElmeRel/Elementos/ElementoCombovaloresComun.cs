/*
 * Carries one combovalores row as nine plain properties and converts it between a DataRow, a
 * packed element and a new row written through ServicioComun. In the packed form Tabla and Campo
 * make up the key, and the other seven properties are stored by position. ToElementoComprimido and
 * CargarDesdeComprimido must therefore keep the same index order. Restoring copies every property
 * into a fresh combovalores entity.
 */
using System.Collections.Generic;
using System.Data;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.DAOs.Factorias;

namespace Comun.ElmeRel.Elementos
{
    using static Modelo.Factorias.Servicios;
    public class ElementoCombovaloresComun : IElementoConfiguracion
    {
        #region Propiedades
        public string Tabla { get; set; }
        public string Campo { get; set; }
        public string Valor { get; set; }
        public string Color { get; set; }
        public string Tipo { get; set; }
        public string Estado { get; set; }
        public short PestañaDinamica { get; set; }
        public short? MideTiempo { get; set; }
        public int Orden { get; set; }
        #endregion

        #region Constructor
        public ElementoCombovaloresComun()
        {

        }
        #endregion

        #region Implementación de la interface IElementoConfiguracion
        /// <summary>
        /// Reads all nine columns. Null values give PestañaDinamica, MideTiempo and Orden the
        /// defaults 0, null and 0.
        /// </summary>
        public void CargarDesdeDataRow(DataRow fila)
        {
            this.Tabla = FactoriaConexionSqlServer.getNullableString(fila["tabla"]);
            this.Campo = FactoriaConexionSqlServer.getNullableString(fila["campo"]);
            this.Valor = FactoriaConexionSqlServer.getNullableString(fila["valor"]);
            this.Color = FactoriaConexionSqlServer.getNullableString(fila["color"]);
            this.Tipo = FactoriaConexionSqlServer.getNullableString(fila["tipo"]);
            this.Estado = FactoriaConexionSqlServer.getNullableString(fila["estado"]);
            this.PestañaDinamica = FactoriaConexionSqlServer.getNullableShort(fila["pestañaDinamica"]) ?? 0;
            this.MideTiempo = FactoriaConexionSqlServer.getNullableShort(fila["mideTiempo"]);
            this.Orden = FactoriaConexionSqlServer.getNullableShort(fila["orden"]) ?? 0;
        }

        public void CargarDesdeComprimido(ElementoComprimido comprimido)
        {
            //Esperamos 2 valores
            string[] clave = ElementoComprimido.Separar(comprimido.P, 2);

            //Indicamos la clave
            if (clave.Length > 0)
                this.Tabla = clave[0];
            // A key that splits into a single part leaves Campo untouched, which is null on a
            // freshly built element.
            if (clave.Length > 1)
                this.Campo = clave[1];

            //Valores
            this.Valor = FactoriaConexionSqlServer.getNullableString(comprimido.V[0]);
            // Indexes 0 to 3 are read unconditionally, so V needs at least four entries or List
            // indexing throws ArgumentOutOfRangeException.
            this.Color = FactoriaConexionSqlServer.getNullableString(comprimido.V[1]);
            this.Tipo = FactoriaConexionSqlServer.getNullableString(comprimido.V[2]);
            this.Estado = FactoriaConexionSqlServer.getNullableString(comprimido.V[3]);
            // Positions 4 to 6 are optional: each property is reset first and overwritten only
            // when the list is long enough. With five values, for example, PestañaDinamica is read
            // while MideTiempo stays null and Orden stays 0.
            this.PestañaDinamica = 0;
            
            if (comprimido.V.Count > 4)
                this.PestañaDinamica = FactoriaConexionSqlServer.getNullableShort(comprimido.V[4])??0;
            this.MideTiempo = null;
            if (comprimido.V.Count > 5)
                this.MideTiempo = FactoriaConexionSqlServer.getNullableShort(comprimido.V[5]);
            this.Orden = 0;
            // Orden is an int property, yet it is read through getNullableShort, the same as in
            // CargarDesdeDataRow.
            if (comprimido.V.Count > 6)
                this.Orden = FactoriaConexionSqlServer.getNullableShort(comprimido.V[6]) ?? 0;

        }

        public ElementoComprimido ToElementoComprimido()
        {
            ElementoComprimido elemento = new ElementoComprimido();

            // The key is built from table and field; CargarDesdeComprimido splits it back with
            // Separar, asking for two parts.
            elemento.P = ElementoComprimido.Concatenar(this.Tabla, this.Campo);

            // This order fixes the indexes read back: Valor 0, Color 1, Tipo 2, Estado 3,
            // PestañaDinamica 4, MideTiempo 5, Orden 6.
            elemento.V = new List<object>
            {
                Valor,Color,Tipo,Estado,PestañaDinamica,MideTiempo, Orden
            };

            return elemento;
        }

        /// <summary>
        /// numEmpresa and codUsu are not used, so the row is written to the instance alone.
        /// </summary>
        public bool RestaurarElemento(string instancia, int numEmpresa, int? codUsu=null)
        {
            combovalores combo = new combovalores();

            combo.tabla = Tabla;
            combo.campo = Campo;
            combo.valor = Valor;
            combo.color = Color;
            combo.tipo = Tipo;
            combo.estado = Estado;
            combo.pestañaDinamica = PestañaDinamica;
            combo.mideTiempo = MideTiempo;
            combo.orden = Orden;

            // Returns true whenever the service call returns; a failure reaches the caller only as
            // an exception.
            ServicioComun.crearComboValores(instancia, combo);
            return true;
        }
        #endregion
    }
}
