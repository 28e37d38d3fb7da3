using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades.Generic.UsuX;
using Modelo.Servicios.ServicioComisiones;
using System.Data;
using Modelo.Entidades.Generic;
using System.Collections.Generic;

namespace Modelo.DAOs.ComisionesDao
{
    /// <summary>
    /// Data Access Object para realizar operaciones sobre la tabla comision
    /// </summary>
    public class ComisionesDaoSqlServer
    {
        /// <summary>
        /// Crea una comision
        /// </summary>
        /// <param name="instancia">Nombre de la instancia</param>
        /// <param name="numEmpresa">Número de la empresa</param>
        /// <param name="comision">La comisión a crear</param>
        public void CrearComision(string instancia, int numEmpresa, Entidades.Generic.UsuX.comision comision)
        {
            // Created in the company's own database chosen by instancia and numEmpresa.
            GenericDao.Crear<comision>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), comision, false);
        }

        /// <summary>
        /// Actualiza una comision
        /// </summary>
        /// <param name="instancia">Nombre de la instancia</param>
        /// <param name="numEmpresa">Número de la empresa</param>
        /// <param name="comision">La comisión a actualizar</param>
        public void actualizarComision(string instancia, int numEmpresa, comision comision)
        {
            GenericDao.Actualizar<comision>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), comision);
        }

        /// <summary>
        /// Elimina una comision por su id
        /// </summary>
        /// <param name="instancia">Nombre de la instancia</param>
        /// <param name="numEmpresa">Número de la empresa</param>
        /// <param name="id">El id de la comisión a eliminar</param>
        public void EliminarComision(string instancia, int numEmpresa, int id)
        {
            GenericDao.Eliminar<comision>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), id);
        }

        /// <summary>
        /// Busca una comision por su id
        /// </summary>
        /// <param name="instancia">Nombre de la instancia</param>
        /// <param name="numEmpresa">Número de la empresa</param>
        /// <param name="id">El id de la comisión a buscar</param>
        /// <returns> La comisión con ese id si existe, en caso contrario null </returns>
        public comision BuscarComision(string instancia, int numEmpresa, int id)
        {
            SqlFilter filtro = new SqlFilter(OperadorLogico.AND);
            filtro.Add("id", TipoComparacion.EQ, id, DbType.Int32);
            return GenericDao.GetFirst<comision>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), filtro);
        }

        //Consultas de datatable
        private string ConsultaComisiones
        {
            // total = baseimponible + totaliva - totalirpf rounded to 2 decimals, with null VAT or
            // IRPF counted as 0; e.g. 100 + 21 - 15 = 106.00. A null baseimponible still makes
            // total null. LEFT JOIN keeps commissions with no matching client, with
            // nombreinterviniente null.
            get => @"
			SELECT co.*, c.snombrecli as nombreinterviniente, ROUND((co.baseimponible + ISNULL(co.totaliva,0) - ISNULL(co.totalirpf,0)),2) as total
			FROM comision co LEFT JOIN clientes c on co.icodcli = c.icodcli
		";
        }

        /// <summary>
        /// Obtiene las comisiones de un expediente específico
        /// </summary>
        /// <param name="instancia">Nombre de la instancia</param>
        /// <param name="numEmpresa">Número de la empresa</param>
        /// <param name="inumexp">el número del expediente</param>
        /// <param name="iyear">el año del expediente</param>
        /// <returns>Un datatable con las comisiones del expediente</returns>
        public DataTable ObtenerComisionesPorExpediente(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            // The WHERE is appended after the shared SELECT; the column names are unqualified, so
            // they must stay unambiguous between comision and clientes.
            string consulta = string.Format("{0} WHERE inumexp=@inumexp AND iyear=@iyear", ConsultaComisiones);
            List<Parametro> parametros = new List<Parametro>()
            {
                new Parametro(DbType.Int32, "inumexp", inumexp),
                new Parametro(DbType.Int32, "iyear", iyear)
            };
            return GenericDao.GetDataTable(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Obtiene las comisiones de un cliente específico
        /// </summary>
        /// <param name="instancia">Nombre de la instancia</param>
        /// <param name="numEmpresa">Número de la empresa</param>
        /// <param name="icodcli"> el codigo del cliente</param>
        /// <returns>Un datatable con las comisiones del cliente</returns>
        public DataTable ObtenerComisionesPorCliente(string instancia, int numEmpresa, int icodcli)
        {
            // icodcli exists in both comision and clientes, so the column is qualified with the
            // comision alias.
            string consulta = string.Format("{0} WHERE co.icodcli=@icodcli", ConsultaComisiones);
            List<Parametro> parametros = new List<Parametro>()
            {
                new Parametro(DbType.Int32, "icodcli", icodcli),
            };
            return GenericDao.GetDataTable(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// The year is optional: iyear of 0 or less (default -1 in callers) leaves it out and
        /// returns the file number's commissions for every year.
        /// </summary>
        private SqlFilter getFiltroPorFicha(int inumexp, int iyear)
        {
            SqlFilter filtro = new SqlFilter(OperadorLogico.AND);
            filtro.Add("inumexp", TipoComparacion.EQ, inumexp, DbType.Int32);
            if (iyear > 0)
                filtro.Add("iyear", TipoComparacion.EQ, iyear, DbType.Int32);
            return filtro;
        }

        /// <summary>
        /// Obtiene una lista con las comisiones de una ficha
        /// </summary>
        /// <param name="instancia">Nombre de la instancia</param>
        /// <param name="numEmpresa">Número de la empresa</param>
        /// <param name="inumexp">el número del expediente</param>
        /// <param name="iyear">el año del expediente</param>
        /// <returns>Una lista con las comisiones de la ficha</returns>
        public List<comision> ObtenerListaComisionesPorFicha(string instancia, int numEmpresa, int inumexp, int iyear = -1)
        {
            // Omitting iyear matches every year for that file number.
            return GenericDao.GetList<comision>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), getFiltroPorFicha(inumexp, iyear));
        }

        /// <summary>
        /// Actualiza el estado de la comisión.
        /// </summary>
        /// <param name="instancia">Nombre de la instancia</param>
        /// <param name="numEmpresa">Número de la empresa</param>
        /// <param name="id">Id de la comisión</param>
        /// <param name="estado">Nuevo estado de la comisión</param>
        public void ActualizarEstadoComision(string instancia, int numEmpresa, int id, ServicioComisiones.Estado estado)
        {
            // Only the estado column is changed; an id with no row updates nothing and no error is
            // raised.
            string consulta = "UPDATE comision SET estado = @estado WHERE id = @id";
            List<Parametro> parametros = new List<Parametro>()
            {
                new Parametro(DbType.Int16, "estado", (int)estado),
                new Parametro(DbType.Int32, "id", id),
            };
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Actualiza el color de fondo de la comisión.
        /// </summary>
        public void AplicarColorFondoComision(string instancia, int numEmpresa, int id, int? backcolor)
        {
            string consulta = "UPDATE comision SET backcolor = @backcolor WHERE id = @id";
            List<Parametro> parametros = new List<Parametro>()
            {
                new Parametro(DbType.Int32, "backcolor", backcolor),
                new Parametro(DbType.Int32, "id", id),
            };
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }
    }

    /// <summary>
    /// Data Access Object para realizar operaciones sobre la tabla comisionista
    /// </summary>
    public class ComisionistasDaoSqlServer
    {
        /// <summary>
        /// Crea una comisión
        /// </summary>
        /// <param name="instancia">Nombre de la instancia</param>
        /// <param name="numEmpresa">Número de la empresa</param>
        /// <param name="comisiones">La comisión a crear</param>
        public void Crear(string instancia, int numEmpresa, comisionista comisiones)
        {
            GenericDao.Crear<comisionista>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), comisiones, false);
        }

        /// <summary>
        /// Actualiza una comisión
        /// </summary>
        /// <param name="instancia">Nombre de la instancia</param>
        /// <param name="numEmpresa">Número de la empresa</param>
        /// <param name="comisiones">La comisión a actualizar</param>
        public void Actualizar(string instancia, int numEmpresa, comisionista comisiones)
        {
            GenericDao.Actualizar<comisionista>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), comisiones);
        }

        /// <summary>
        /// Elimina una comisión por su id
        /// </summary>
        /// <param name="instancia">Nombre de la instancia</param>
        /// <param name="numEmpresa">Número de la empresa</param>
        /// <param name="id">El id de la comisión a eliminar</param>
        public void Eliminar(string instancia, int numEmpresa, int id)
        {
            GenericDao.Eliminar<comisionista>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), id);
        }

        /// <summary>
        /// Busca una comisión por su id
        /// </summary>
        /// <param name="instancia">Nombre de la instancia</param>
        /// <param name="numEmpresa">Número de la empresa</param>
        /// <param name="id">El id de la comisión a buscar</param>
        /// <returns> La comisión con ese id si existe, en caso contrario null </returns>
        public comisionista Buscar(string instancia, int numEmpresa, int id)
        {
            SqlFilter filtro = new SqlFilter(OperadorLogico.AND);
            filtro.Add("id", TipoComparacion.EQ, id, DbType.Int32);
            return GenericDao.GetFirst<comisionista>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), filtro);
        }

        /// <summary>
        /// Same optional year rule as for commissions: iyear of 0 or less filters by inumexp alone.
        /// </summary>
        private SqlFilter getFiltroPorFicha(int cod, int iyear)
        {
            SqlFilter filtro = new SqlFilter(OperadorLogico.AND);
            filtro.Add("inumexp", TipoComparacion.EQ, cod, DbType.Int32);
            if (iyear > 0)
                filtro.Add("iyear", TipoComparacion.EQ, iyear, DbType.Int32);
            return filtro;
        }

        /// <summary>
        /// Obtiene una lista con los comisionistas de una ficha
        /// </summary>
        /// <param name="instancia">Nombre de la instancia</param>
        /// <param name="numEmpresa">Número de la empresa</param>
        /// <param name="cod">el número del expediente</param>
        /// <param name="iyear">el año del expediente</param>
        /// <returns>Una lista con los comisionistas de la ficha</returns>
        public List<comisionista> ObtenerListaComisionistasPorFicha(string instancia, int numEmpresa, int cod, int iyear = -1)
        {
            // With the default iyear of -1, comisionistas of that number in every year are
            // returned.
            return GenericDao.GetList<comisionista>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), getFiltroPorFicha(cod, iyear));
        }

        /// <summary>
        /// Obtiene un datatable con los comisionistas de una ficha
        /// </summary>
        /// <param name="instancia">Nombre de la instancia</param>
        /// <param name="numEmpresa">Número de la empresa</param>
        /// <param name="cod">el número del expediente</param>
        /// <param name="iyear">el año del expediente</param>
        /// <returns>Un datatable con los comisionistas de la ficha</returns>
        public DataTable ObtenerComisionistasPorFicha(string instancia, int numEmpresa, int cod, int iyear = -1)
        {
            // totalimporte and totalporcentaje split importe by tipocobro: a row with IMPORTE gets
            // importe in totalimporte and 0 in the other, e.g. importe 50 gives 50 and 0;
            // PORCENTAJE does the reverse, any other tipocobro gives 0 in both. The year clause is
            // only added when iyear > 0.
            string consulta = "SELECT co.id,co.restoprevias,co.orden,co.inumexp,co.iyear,co.tipocomision,co.tipoliquidacion, " +
                        $"co.tipocobro, co.concepto, CASE WHEN co.tipocobro = {(int)comisionista.TipoCobroComisionista.IMPORTE} THEN co.importe ELSE 0 END as totalimporte, " +
                        $"CASE WHEN co.tipocobro = {(int)comisionista.TipoCobroComisionista.PORCENTAJE} THEN co.importe ELSE 0 END as totalporcentaje, " +
                        "co.icodcli, c.snombrecli as nombre FROM comisionista co LEFT JOIN clientes c ON co.icodcli = c.icodcli " +
                        $"WHERE co.inumexp = @codigo {(iyear > 0 ? "AND co.iyear = @iyear" : "")}";
            // The iyear parameter is always sent, even when the query text does not use it.
            List<Parametro> parametros = new List<Parametro>()
            {
                new Parametro(DbType.Int32, "codigo", cod),
                new Parametro(DbType.Int32, "iyear", iyear)
            };
            return GenericDao.GetDataTable(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }
    }
}
