// Namespaces that the Lexnet files name in using directives and whose types they do not use.
namespace Modelo.ConexionesModelos { }
namespace Modelo.INTERFAZ { }
namespace Modelo.PUI { }
namespace Modelo.TN { }
namespace Modelo.TN.Vistas { }
namespace Modelo.obj { }
namespace Modelo.utilidades { }
namespace Modelo.utilidades.ComparaCadenas { }
namespace Modelo.utilidades.Cadenas { }
namespace Modelo.Lexnet.Entidades.Interfaz { }
namespace Modelo.Lexnet.AccesoDatos { }
namespace Modelo.Lexnet.ws.Mensajes { }
namespace BDGestores { }
namespace PlantillasPDF.Leyes { }
namespace PlantillasPDF.Plantillas { }
