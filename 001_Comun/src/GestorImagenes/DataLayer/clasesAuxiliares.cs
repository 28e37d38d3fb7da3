/*
 * Saves and reloads image calibration and measurement data through ServicioGestorImagenes and
 * mirrors each change into an ImageData object. calibrar creates or updates the image record's
 * reference segment, distance and unit. obtenerCalibracion reads that back, together with every
 * measurement and its points, into dictionaries keyed by measurement id. crearMedicion,
 * crearPuntoMedicion and deleteMeassure add or remove measurements. crearPuntoMedicion depends on
 * Meassures and MeassurePoints already being filled and works on the last measurement row.
 */
using Modelo.Entidades;
using System.Collections.Generic;
using System.Data;
using System.Drawing;

namespace Comun.GestorImagenes.DataLayer
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Event payload that holds the list reference it was given.
    /// </summary>
    public class ImageEventArgs
    {
        private List<Controles.Images.Auxiliar.ImageFile> images;

        public List<Controles.Images.Auxiliar.ImageFile> Images
        {
            get { return this.images; } 
        }

        public ImageEventArgs(List<Controles.Images.Auxiliar.ImageFile> images)
        {
            this.images = images;
        }

    }

    public class DataManager
    {
        public static void calibrar(Modelo.Gestor.Imagenes.ImageData data, Point inicio, Point final, decimal distancia, string unidadmedida, string instancia, int numEmpresa)
        {
            // The image record is found by its code together with its relative path.
            gesimagImagen gesImage = ServicioGestorImagenes.obtenerImagen(instancia, numEmpresa, data.Code, data.RelativePath);
            if (gesImage == null)
            {
                // When no record exists, one is created and its new id is kept on data. A fresh
                // local object carrying the code and path then holds the calibration for the
                // update call.
                data.ImageId = ServicioGestorImagenes.crearImagen(instancia, numEmpresa, data.Code, data.RelativePath);
                gesImage = new gesimagImagen();
                gesImage.codigo = data.Code;
                gesImage.ruta = data.RelativePath;
            }
            else
            {
                // Recalibrating an image that already exists deletes its stored measurements.
                ServicioGestorImagenes.eliminarMediciones(instancia, numEmpresa, gesImage.id.Value);
            }
            gesImage.posX1 = inicio.X;
            gesImage.posY1 = inicio.Y;
            gesImage.posX2 = final.X;
            gesImage.posY2 = final.Y;
            gesImage.distancia = distancia;
            gesImage.unidadmedida = unidadmedida;
            data.MeassureUnit = unidadmedida;
            data.Distance = distancia;
            data.StartPoint = inicio;
            data.EndPoint = final;
            ServicioGestorImagenes.actualizarMedicionImagen(instancia, numEmpresa, gesImage);
        }
        public static void obtenerCalibracion(Modelo.Gestor.Imagenes.ImageData data, string instancia, int numEmpresa)
        {
            gesimagImagen gesImage = ServicioGestorImagenes.obtenerImagen(instancia, numEmpresa, data.Code, data.RelativePath);
            // An image with no stored distance counts as uncalibrated, and data is left unchanged.
            if (gesImage != null && gesImage.distancia.HasValue)
            {
                data.ImageId = gesImage.id;
                data.Distance = gesImage.distancia;
                // The four positions are assumed to be present whenever distancia has a value;
                // .Value throws if one is missing.
                data.StartPoint = new Point(gesImage.posX1.Value, gesImage.posY1.Value);
                data.EndPoint = new Point(gesImage.posX2.Value, gesImage.posY2.Value);
                data.Distance = gesImage.distancia;
                data.MeassureUnit = gesImage.unidadmedida;
                data.Meassures = ServicioGestorImagenes.obtenerMediciones(instancia, numEmpresa, data.Code, data.RelativePath);
                data.MeassurePoints = new Dictionary<int, List<Point>>();
                data.MeassureColors = new Dictionary<int, Color>();
                data.MeassureVisibility = new Dictionary<int, bool>();
                // Each measurement row supplies an id, an ARGB color and a visibility flag. Its
                // points are loaded in stored order, so a row with id 7 and two point rows gives
                // MeassurePoints[7] with two points. A repeated id would make Dictionary.Add
                // throw.
                foreach (DataRow row in data.Meassures.Rows)
                {
                    int id = (int)row["id"];
                    Color color = Color.FromArgb((int)row["color"]);
                    List<Point> points = new List<Point>();
                    bool visibility = (bool)row["visible"];
                    DataTable dtPoints = ServicioGestorImagenes.obtenerPuntosMedicion(instancia, numEmpresa, id);
                    foreach (DataRow r in dtPoints.Rows)
                    {
                        points.Add(new Point((int)r["posX"], (int)r["posY"]));
                    }
                    data.MeassurePoints.Add((int)row["id"], points);
                    data.MeassureColors.Add((int)row["id"], color);
                    data.MeassureVisibility.Add((int)row["id"], visibility);
                }
            }
        }
        /// <summary>
        /// A new measurement starts at distance 0 and takes the image's unit. ImageId must already
        /// be set, or .Value throws. The new id is returned but is not added to data.Meassures or
        /// MeassurePoints.
        /// </summary>
        public static int crearMedicion(Modelo.Gestor.Imagenes.ImageData data, string nombre, string instancia, int numEmpresa)
        {
            gesimagMedicion gesMedicion = new gesimagMedicion();
            gesMedicion.idImagen = data.ImageId.Value;
            gesMedicion.descripcion = nombre;
            gesMedicion.distancia = 0;
            gesMedicion.unidadmedida = data.MeassureUnit;
            int idMeassure = ServicioGestorImagenes.crearMedicion(instancia, numEmpresa, gesMedicion);
            return idMeassure;
        }
        public static void deleteMeassure(Modelo.Gestor.Imagenes.ImageData data, int index, string instancia, int numEmpresa)
        {
            // An index past the row count is ignored. Only the stored record is deleted; data
            // keeps its rows.
            if (data.Meassures != null && data.Meassures.Rows.Count > index)
            {
                int id = (int)data.Meassures.Rows[index]["id"];
                ServicioGestorImagenes.eliminarMedicion(instancia, numEmpresa, id);
            }
        }
        public static void crearPuntoMedicion(Modelo.Gestor.Imagenes.ImageData data, Point point1, Point point2, string instancia, int numEmpresa)
        {
            if(data.Meassures != null && data.Meassures.Rows.Count > 0)
            {
                // The last row is taken as the measurement being drawn; its id must already be a
                // key in MeassurePoints.
                int idMedicion = (int)data.Meassures.Rows[data.Meassures.Rows.Count - 1]["id"];
                gesimagMedicionPunto gesPoint = new gesimagMedicionPunto();
                gesPoint.idMedicion = idMedicion;
                // The first segment stores both endpoints and later ones store only their end, so
                // segments chain. For example, (0,0)-(3,4) then (3,4)-(6,8) stores three points.
                if(data.MeassurePoints[idMedicion].Count == 0)
                {
                    gesPoint.posX = point1.X;
                    gesPoint.posY = point1.Y;
                    ServicioGestorImagenes.crearPuntoMedicion(instancia, numEmpresa, gesPoint);
                    data.MeassurePoints[idMedicion].Add(point1);
                }
                gesPoint.posX = point2.X;
                gesPoint.posY = point2.Y;
                ServicioGestorImagenes.crearPuntoMedicion(instancia, numEmpresa, gesPoint);
                data.MeassurePoints[idMedicion].Add(point2);
                //Actualizamos la distancia total de la medida
                gesimagMedicion gesMedicion = ServicioGestorImagenes.buscarMedicion(instancia, numEmpresa, idMedicion);
                // The total is recalculated from the whole point list and saved again after each
                // new point.
                gesMedicion.distancia = data.calculateDistance(idMedicion);
                ServicioGestorImagenes.actualizarMedicion(instancia, numEmpresa, gesMedicion);
            }
        }
    }
}
