// Stands in for System.Core's System.Management.Instrumentation.InstanceNotFoundException, which Mono's
// System.Core lacks: the DAOs throw it and the services catch it, so without it their methods fail to load
// under Mono. Declared in Modelo's own source, it takes the place of the framework's type here (CS0436);
// Comun names it through the alias ModeloAsm.
namespace System.Management.Instrumentation
{
    public class InstanceNotFoundException : Exception
    {
        public InstanceNotFoundException() { }

        public InstanceNotFoundException(string message) : base(message) { }
    }
}
