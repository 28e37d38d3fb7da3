/*
 * Carries one listed image or document: its catalogue fields, the Keys that identify its database
 * row, and optional measurement data drawn over it. File facts such as size, type, dates and pixel
 * dimensions are read from AbsolutePath the first time Property is accessed. The display
 * properties Dimensions, FileSize, CapturedDate and ImageType all go through Property. Compare
 * orders two items by a named field, and Code flattens Keys into one string.
 */
using Modelo.Configuracion;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;

namespace Modelo.Gestor.Imagenes
{
    [Serializable()]
    public class ImageData
    {
        ImageProperty property;
        public Dictionary<string, object> Keys;
        /// <summary>
        /// Raised once the file facts have been loaded, so later Property reads don't touch the
        /// file again.
        /// </summary>
        private bool initializad = false;
        public ImageData()
        {
           property = new ImageProperty();
        }
        public int Number { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public DateTime Date { get; set; }
        public string RelativePath { get; set; }
        public string AbsolutePath { get; set; }
        public Modelo.Configuracion.ObtenerConfiguracion.tipoDirectorio Source { get; set; }
        public propiedadesAdjun.ETipoRuta tipoRuta { get; set; }
        public string Title2 { get; set; }
        public string Title3 { get; set; }
        public string Title4 { get; set; }
        public string Category1 { get; set; }
        public string Category2 { get; set; }
        public string Category3 { get; set; }
        public string Category4 { get; set; }
        public string DocType { get; set; }
        public string Fase { get; set; }
        public short? principal { get; set; }
        public string ElementName { get; set; }
        /// <summary>
        /// Joins each key whose value is non-null and non-empty as key:value, separated by |, in
        /// the dictionary's enumeration order. For Keys {lineadcto: 3, linea: null, tabla:
        /// expadjun} it gives lineadcto:3|tabla:expadjun; it returns an empty string when Keys is
        /// null.
        /// </summary>
        public string Code 
        {
            get
            {
                string code = "";
                if (Keys != null)
                {
                    foreach (string key in Keys.Keys)
                    {
                        if (Keys[key] != null && Keys[key].ToString() != "")
                            code += (code != ""?"|":"") + key + ":" + Keys[key].ToString();
                    }
                }
                return code;
            }
        }
        /// <summary>
        /// Empty when there is no absolute path; otherwise the last segment of that path.
        /// </summary>
        public string FileName
        {
            get 
            {
                if (string.IsNullOrEmpty(AbsolutePath)) return "";
                else return System.IO.Path.GetFileName(AbsolutePath); 
            }
        }
        public int Clasification { get; set; }

        public override string ToString()
        {
            return Title;
        }

        public Nullable<int> ImageId { get; set; }
        public Point StartPoint { get; set; }
        public Point EndPoint { get; set; }
        public Nullable<decimal> Distance { get; set; }
        public string MeassureUnit { get; set; }
        public DataTable Meassures { get; set; }
        public Dictionary<int, List<Point>> MeassurePoints { get; set; }
        public Dictionary<int, Color> MeassureColors { get; set; }
        public Dictionary<int, bool> MeassureVisibility { get; set; }

        /// <summary>
        /// Converts the polyline stored under id from pixels to real units. The scale is Distance
        /// divided by the pixel length from StartPoint to EndPoint, and each consecutive segment's
        /// pixel length is multiplied by it. For StartPoint (0,0), EndPoint (3,4) and Distance 10,
        /// the rate is 10/5 = 2, so points (1,1) then (4,5), 5 pixels apart, give 10. An unknown id
        /// returns 0, and so does a zero reference length.
        /// </summary>
        public decimal calculateDistance(int id)
        {
            if (MeassurePoints == null || !MeassurePoints.ContainsKey(id)) return 0;
            double length = distanceBetweenPoints(StartPoint, EndPoint);
            double rate = 0;
            if(length!=0)rate = (double)(double) Distance.Value / length;
            double totalDistance = 0;
            List<Point> points = MeassurePoints[id];
            Point last = Point.Empty;
            foreach (Point p in points)
            {
                // Point.Empty marks that there is no previous point yet, so the first point only
                // starts the chain.
                if (last != Point.Empty)
                    totalDistance += rate * distanceBetweenPoints(last,p);
                last = p;
            }
            return Convert.ToDecimal( totalDistance);
        }

        private double distanceBetweenPoints(Point p1, Point p2)
        {
            return Math.Sqrt(Math.Pow(p2.X - p1.X, 2) + Math.Pow(p2.Y - p1.Y, 2));
        }

        /// <summary>
        /// Loads the file facts on first access when AbsolutePath is set. The flag is raised before
        /// setProperties runs because setProperties reads Property itself; raising it afterwards
        /// would recurse without end. With no path, the defaults are returned and loading is
        /// retried on the next access.
        /// </summary>
        public ImageProperty Property
        {
            get 
            {
                if(!initializad && !string.IsNullOrEmpty(AbsolutePath))
                {
                    initializad = true;
                    setProperties();
                }
                return property;
            }
        }

        public void setProperties()
        {
            Property.CapturedDate = ImageInfo.GetDateTakenFromImage(AbsolutePath);
            Property.ImageType = ImageInfo.GetImageFileType(AbsolutePath);
            Property.CreationDate = ImageInfo.GetCreateTime(AbsolutePath);
            Property.ModificationDate = ImageInfo.GetWriteTime(AbsolutePath);
            Property.Size = ImageInfo.GetFileSize(AbsolutePath);
            Property.Dimensions = ImageInfo.GetWxHSize(AbsolutePath);
        }

        /// <summary>
        /// Returns negative, zero or positive for sorting by field, using fecha when field is null
        /// or empty. For fecha, clasificacion and tamaño the operands are swapped, so a later date,
        /// higher class or larger size compares as smaller and sorts first in ascending order.
        /// After any swap, a null thisBase gives -1 and a null otherBase gives 1. An unknown field
        /// leaves both values null and returns 0. tamaño and tipoimagen read Property and so may
        /// load file facts from disk.
        /// </summary>
        public int Compare(ImageData other,string field)
        {
            IComparable thisBase = null;
            IComparable otherBase = null;
            if (string.IsNullOrEmpty(field)) field = "fecha";
            switch (field)
            {
                case "titulo":
                     thisBase = this.Title;
                     otherBase = other.Title;
                    break;
                case "nombre":
                     thisBase = this.FileName;
                     otherBase = other.FileName;
                    break;
                case "fecha":
                    otherBase = this.Date;
                    thisBase = other.Date;
                    break;
                case "clasificacion":
                    otherBase = this.Clasification;
                    thisBase = other.Clasification;
                    break;
                case "tamaño":
                    otherBase = this.Property.Size;
                    thisBase = other.Property.Size;
                    break;
                case "tipoimagen":
                     thisBase = this.Property.ImageType;
                     otherBase = other.Property.ImageType;
                    break;
                case "tipodocumento":
                    thisBase = this.DocType;
                    otherBase = other.DocType;
                    break;
                case "fase":
                     thisBase = this.Fase;
                     otherBase = other.Fase;
                    break;
                case "ficha":
                     thisBase = this.ElementName;
                     otherBase = other.ElementName;
                    break;
            }
            if (thisBase == null && otherBase == null)
                return 0;
            else if (otherBase == null)
                return 1;
            else if (thisBase == null)
                return -1;
            else
                return thisBase.CompareTo(otherBase);
        }

        public string Dimensions { 
            get
            {
                return ImageInfo.GetWxHSizeDescription(Property.Dimensions);
            }
        }

        public string FileSize
        {
            get
            {
                return ImageInfo.GetFileSizeDescription(Property.Size);
            }
        }

        public string CapturedDate
        {
            get
            {
                // Empty when no captured date was read; otherwise day/month/year.
                return !Property.CapturedDate.HasValue ? "" : Property.CapturedDate.Value.ToString("dd/MM/yyyy");
            }
        }

        public string InsertDate
        {
            get
            {
                return Date.ToString("dd/MM/yyyy");
            }
        }

        public string ImageType
        {
            get 
            {
                return Property.ImageType;
            }
        }
    }
}
