/*
 * Applies one background colour to every row of a selected DataView. Each row is sent, according
 * to the table kind given to the constructor, to the service that stores that entity's colour. The
 * caller passes the view and the chosen colour as a two-element object array in
 * DoWorkEventArgs.Argument, and MetodoCambioProgreso walks the rows while reporting to the
 * ProgressForm. Each per-table helper reads that table's key columns from the row and bumps the
 * inherited NumElementosCambiados or NumElementosIgnorados counter, so the counters cover the
 * whole run. The colour has no fixed list, so ObtenerListaValoresSeleccionables returns null.
 */
using Comun.DocManager.Controls;
using Modelo.Contexto;
using Modelo.Conversores;
using Modelo.Gestor;
using Modelo.Logs;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;

namespace Comun.Depuracion
{
    using static Modelo.Factorias.Servicios;
    public class CambioBloqueColor : CambioEnBloque
    {
        private ModulosControl Modulo;

        /// <summary>
        /// Campo is the label used in the progress messages, and tabla decides which update helper
        /// each row goes to in MetodoCambioProgreso.
        /// </summary>
        public CambioBloqueColor(string instancia, int numEmpresa, FactoriaCambioBloque.TablaDepuracion tabla, ModulosControl modulo)
        {
            Campo = "Color";
            Instancia = instancia;
            NumEmpresa = numEmpresa;
            Tabla = tabla;
            Modulo = modulo;
        }

        private string ValidarDatos(DataView datos, object valor)
        {
            string error = null;
            if (((int?) valor) == null)
                error = "No se ha seleccionado ningún Color.";
            return error;
        }

        public override Dictionary<string, object> ObtenerListaValoresSeleccionables()
        {
            return null;
        }

        protected override void MetodoCambioProgreso(ProgressForm sender, DoWorkEventArgs e)
        {
            // args[0] must be the DataView of selected rows and args[1] the colour as a nullable
            // int; any other shape throws an InvalidCastException on these casts.
            object[] args = (object[])e.Argument;
            DataView datos = (DataView)args[0];
            int? colorInt = (int?)args[1];
            // A colour that converts to white is replaced by null, so the services receive null
            // both for white and for no colour at all.
            if (Colores.DelphiIntColorToColor(Convert.ToInt32(colorInt), true, true) == Color.White)
                colorInt = null; // Blanco es el color por defecto

            int i = 0;
            foreach (DataRowView filaView in datos)
            {
                // i is incremented before use, so the message counts from 1, e.g. 1/3, 2/3, 3/3
                // for three rows.
                sender.SetProgress(++i / datos.Count, string.Format("Cambiando {0} al elemento {1}/{2}", Campo, i, datos.Count));
                // Several table kinds share one helper: clients and potential clients go through
                // the client service, and opportunities, tasks and orders all use the icodopor
                // key. A table kind with no case here leaves the row untouched and adds it to
                // neither counter.
                switch (Tabla)
                {
                    case FactoriaCambioBloque.TablaDepuracion.Clientes:
                    case FactoriaCambioBloque.TablaDepuracion.ColorPotenciales:
                        ActualizarColorClientes(filaView.Row, colorInt);
                        break;
                    case FactoriaCambioBloque.TablaDepuracion.Expedientes:
                        ActualizarColorExpediente(filaView.Row, colorInt);
                        break;
                    case FactoriaCambioBloque.TablaDepuracion.Facturas:
                        ActualizarColorFacturas(filaView.Row, colorInt);
                        break;
                    case FactoriaCambioBloque.TablaDepuracion.Proformas:
                        ActualizarColorProformas(filaView.Row, colorInt);
                        break;
                    case FactoriaCambioBloque.TablaDepuracion.Historial:
                        ActualizarColorHistorial(filaView.Row, colorInt);
                        break;
                    case FactoriaCambioBloque.TablaDepuracion.Oportunidades:
                    case FactoriaCambioBloque.TablaDepuracion.Tareas:
                    case FactoriaCambioBloque.TablaDepuracion.Pedidos:
                        ActualizarColorOportunidadTarea(filaView.Row, colorInt);
                        break;
                    case FactoriaCambioBloque.TablaDepuracion.Documentacion:
                        ActualizarColorDocumentacion(filaView.Row, colorInt);
                        break;
                    case FactoriaCambioBloque.TablaDepuracion.Comisiones:
                        ActualizarColorComisiones(filaView.Row, colorInt);
                        break;
                }
            }
        }

        /// <summary>
        /// Commission rows are keyed by the id column, and the company passed on is whatever
        /// NumeroDeEmpresa returns for the row, as in the other helpers except documentation.
        /// </summary>
        private void ActualizarColorComisiones(DataRow fila, int? backcolor)
        {
            int iCodigo = (int)fila["id"];
            int numEmpresa = NumeroDeEmpresa(fila);
            ServicioComisiones.AplicarColorFondoComision(Instancia, numEmpresa, iCodigo, backcolor);
            NumElementosCambiados++;
        }

        private void ActualizarColorClientes(DataRow fila, int? backcolor)
        {
            int iCodigo = (int)fila["icodcli"];
            int numEmpresa = NumeroDeEmpresa(fila);
            ServicioClientes.setColorFondoCliente(Instancia, numEmpresa, iCodigo, backcolor);
            NumElementosCambiados++;
        }

        /// <summary>
        /// Case files need both inumexp and iyear, because the pair is the key passed to the
        /// service.
        /// </summary>
        private void ActualizarColorExpediente(DataRow fila, int? backcolor)
        {
            int iNumExp = (int)fila["inumexp"];
            int iYear = (int)fila["iyear"];
            int numEmpresa = NumeroDeEmpresa(fila);
            ServicioExpedientes.actualizarColorFondoExpediente(Instancia, numEmpresa, iNumExp, iYear, backcolor);
            NumElementosCambiados++;
        }

        /// <summary>
        /// Invoices are identified by number, year, codsubusu and serie together; proformas below
        /// use the same fields without serie.
        /// </summary>
        private void ActualizarColorFacturas(DataRow fila, int? backcolor)
        {
            int inumfactura = (int)fila["inumfactura"];
            int yearfact = (int)fila["yearfact"];
            int codsubusu = (int)fila["codsubusu"];
            string serie = (string)fila["serie"];
            int numEmpresa = NumeroDeEmpresa(fila);
            ServicioFacturacion.actualizarColorFondoFactura(Instancia, numEmpresa, inumfactura, yearfact, codsubusu, serie, backcolor);
            NumElementosCambiados++;
        }

        private void ActualizarColorProformas(DataRow fila, int? backcolor)
        {
            int inumfactura = (int)fila["inumfactura"];
            int yearfact = (int)fila["yearfact"];
            int codsubusu = (int)fila["codsubusu"];
            int numEmpresa = NumeroDeEmpresa(fila);
            ServicioFacturacion.actualizarColorFondoProforma(Instancia, numEmpresa, inumfactura, yearfact, codsubusu, backcolor);
            NumElementosCambiados++;
        }

        /// <summary>
        /// A history action belongs either to a case file or to a client. Each optional key is read
        /// only if its column exists and is not DBNull, so views without those columns still work.
        /// With both inumexp and iyear it is a case-file action even if icodcli is also set; with
        /// only icodcli it is a client action and null is passed for the year.
        /// </summary>
        private void ActualizarColorHistorial(DataRow fila, int? backcolor)
        {
            int numEmpresa = NumeroDeEmpresa(fila);
            DateTime dfechaact = Convert.ToDateTime(fila["dfechaact"]);
            int linea = (int)fila["linea"];
            int? inumexp = null;
            int? iyear = null;
            int? icodcli = null;

            if (fila.Table.Columns.Contains("inumexp") && fila["inumexp"] != DBNull.Value)
                inumexp = (int?)fila["inumexp"];
            if (fila.Table.Columns.Contains("iyear") && fila["iyear"] != DBNull.Value)
                iyear = (int?)fila["iyear"];
            if (fila.Table.Columns.Contains("icodcli") && fila["icodcli"] != DBNull.Value)
                icodcli = (int?)fila["icodcli"];

            // Unlike the other helpers, this one counts by the service's boolean result, and a row
            // with no usable keys is logged and counted as ignored.
            bool exito = false;
            if (inumexp != null && iyear != null)
            {
                exito = ServicioHistorial.setBackcolorActuacion(Instancia, numEmpresa, inumexp.Value, iyear, dfechaact, linea, backcolor);
            }
            else if (icodcli != null)
            {
                exito = ServicioHistorial.setBackcolorActuacion(Instancia, numEmpresa, icodcli.Value, null, dfechaact, linea, backcolor);
            }
            else LogManager.RecordWarning("CambioBloqueColor: No hay claves de actuación");

            if (exito)
                NumElementosCambiados++;
            else
                NumElementosIgnorados++;
        }

        /// <summary>
        /// Opportunities, tasks and orders all come through here, so each of those views needs an
        /// icodopor column.
        /// </summary>
        private void ActualizarColorOportunidadTarea(DataRow fila, int? backcolor)
        {
            int iCodigo = (int)fila["icodopor"];
            int numEmpresa = NumeroDeEmpresa(fila);
            ServicioOportunidades.SetColorFondoOportunidad(Instancia, numEmpresa, iCodigo, backcolor);
            NumElementosCambiados++;
        }

        private void ActualizarColorDocumentacion(DataRow fila, int? backcolor)
        {
            // Uses NumEmpresa rather than the row's company.
            pnlDocumentos.modificarPropiedadAdjun(fila, Instancia, NumEmpresa, backcolor);
            // The whole row goes to the documents panel, which takes its own key from it.
            NumElementosCambiados++;
        }
    }
}
