/*
 * Holds facts read from an image file: size, creation, modification and capture dates, type and
 * pixel dimensions.
 */
using System;
using System.Web;

namespace Modelo.Gestor.Imagenes
{
    [Serializable()]
    public class ImageProperty
    {
        public Nullable<decimal> Size { get; set; }
        public Nullable<DateTime> CreationDate { get; set; }
        public Nullable<DateTime> ModificationDate { get; set; }
        public Nullable<DateTime> CapturedDate { get; set; }
        public string ImageType { get; set; }
        public int[] Dimensions { get; set; }
        /// <summary>
        /// Product of the first two Dimensions entries, or null when none were read; for example,
        /// [640, 480] gives 307200.
        /// </summary>
        public Nullable<int> ImageArea { 
            get
            {
                if (Dimensions == null) return null;
                else return Dimensions[0] * Dimensions[1];
            }
        }
    }
}
