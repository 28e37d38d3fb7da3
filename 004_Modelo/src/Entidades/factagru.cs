using System;

namespace Modelo.Entidades {//no cambiar por Modelo.DAOs.Entidades!!!
    /// <summary>
    /// Invoice grouping totals; serie is added here because the shared base class has no series.
    /// </summary>
    [Serializable]
    public class factagru : IAgru
    {
        public String serie { get; set; }
    }
}
