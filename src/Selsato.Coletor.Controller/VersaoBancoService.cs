/*
 * Base for classes that run SQLite statements inside one transaction. A subclass first calls
 * criaConexao to build the connection. It then calls iniciaTransaction, which opens the connection
 * if needed, starts a transaction and returns a command. Finally it calls commitaTransacao, which
 * commits, rolls back and shows an error on failure, and always closes the connection.
 */
using System;
using System.Data.SQLite;
using Selsato.Coletor.Constantes;
using System.Windows.Forms;

namespace Selsato.Coletor.Controller
{
    public class VersaoBancoService
    {

        /// <summary>
        /// Because conn is static, it is shared by every instance and subclass, and each
        /// criaConexao call replaces it. By contrast, transaction belongs to each instance.
        /// </summary>
        protected static SQLiteConnection conn;
        protected SQLiteTransaction transaction;

        protected void criaConexao()
        {
            string strPath = ConstantesApp.pathDB;
            conn = new SQLiteConnection("Data Source=" + strPath + ";Version=3;");
        }

        protected SQLiteCommand iniciaTransaction(SQLiteConnection conn)
        {
            if(conn.State == System.Data.ConnectionState.Closed)
            {
                conn.Open();
            }
            this.transaction = conn.BeginTransaction();
            return conn.CreateCommand();
        }

        protected void commitaTransacao(SQLiteTransaction transaction)
        {
            try
            {
                transaction.Commit();
            }
            catch (Exception e)
            {
                if (transaction != null)
                {
                    transaction.Rollback();
                }
                MessageBox.Show("Ocorreu um erro ao atualizar os dados no banco de dados.\n" + e.Message, "Erro!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // This closes the shared static connection whether the commit succeeded or failed.
                conn.Close();
            }
        }
    }
}
