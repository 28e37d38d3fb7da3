// Namespaces that the files name in using directives and whose types they do not use.
namespace Modelo.Documentos.Plantillas { }
namespace Modelo.Generic { }
namespace Modelo.XMLConstants { }
namespace Modelo.Informes { }
namespace Modelo.MicrosoftGraph.Servicios { }
