/*
 * Holds the accesskey and secretkey strings and the three switches cloud, copiabd and copiadir;
 * none of its properties has a Campo attribute.
 */
using System;

namespace Modelo.Entidades.Generic
{
    public class backupcloudconfig : IGenericEntity
    {
        public string accesskey { get; set; }
        public bool cloud { get; set; }
        public bool copiabd { get; set; }
        public bool copiadir { get; set; }
        public string secretkey { get; set; }
    }
}
