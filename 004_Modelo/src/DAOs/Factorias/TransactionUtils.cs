using System;
using System.Data.SqlClient;
using System.Transactions;
using Modelo.Tuplas;

namespace Modelo.DAOs.Factorias
{
    public static class TransactionUtils
    {
        [ThreadStatic]
        private static MNTransactionScope current;

        public static MNTransactionScope Current
        {
            get { return current; }
        }

        /// <summary>
        /// Devuelve null si ya hay una transacción abierta en el hilo: la operación queda dentro de la de fuera.
        /// </summary>
        public static MNTransactionScope Create(TuplaBD bd)
        {
            if (current != null)
                return null;
            current = new MNTransactionScope(bd);
            return current;
        }

        internal static void Terminar(MNTransactionScope scope)
        {
            if (current == scope)
                current = null;
        }
    }

    public class MNTransactionScope : IDisposable
    {
        private readonly TransactionScope scope;
        private bool completado;

        public TuplaBD bd { get; private set; }

        internal MNTransactionScope(TuplaBD bd)
        {
            this.bd = bd;
            scope = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions { IsolationLevel = IsolationLevel.ReadCommitted });
        }

        public bool DBInTransaction(string connectionString)
        {
            return string.Equals(new SqlConnectionStringBuilder(connectionString).InitialCatalog, bd.NombreCompleto, StringComparison.OrdinalIgnoreCase);
        }

        public void Complete()
        {
            scope.Complete();
            completado = true;
        }

        public void Dispose()
        {
            TransactionUtils.Terminar(this);
            try
            {
                scope.Dispose();
            }
            catch (TransactionAbortedException ex) when (completado && ex.InnerException is ObjectDisposedException)
            {
                // Mono's SqlClient, once the single-phase commit has run, rolls its delegated transaction back again
                // on the connection it has just released: the commit stands and only that second rollback fails.
            }
        }
    }
}
