/*
 * Migrates an existing SQLite schema one version at a time. Each method takes a command whose
 * connection the caller supplies, overwrites its CommandText for each statement and runs the
 * statements in order with ExecuteNonQuery; the class keeps no state of its own. Most steps use
 * ALTER TABLE ADD, which SQLite rejects when the column already exists, so each version method can
 * succeed only once per database. A statement that throws stops the method, and the statements
 * before it stay applied unless the caller runs the command inside a transaction.
 */
using System.Data.SQLite;

namespace Selsato.Coletor.Controller
{
    public class VersoesBanco
    {
        /// <summary>
        /// Both new Animal columns are nullable text with no default, so existing rows read NULL
        /// for them.
        /// </summary>
        public void atualizaVersao2(SQLiteCommand command)
        {
            command.CommandText = "ALTER TABLE Animal ADD numeroMae TEXT;";
            command.ExecuteNonQuery();
            command.CommandText = "ALTER TABLE Animal ADD nomeMae TEXT;";
            command.ExecuteNonQuery();
        }
        /// <summary>
        /// The three integer columns have no default, so animals already stored get NULL in each
        /// until written.
        /// </summary>
        public void atualizaVersao3(SQLiteCommand command)
        {
            command.CommandText = "ALTER TABLE Animal ADD ordemparto INTEGER;";
            command.ExecuteNonQuery();
            command.CommandText = "ALTER TABLE Animal ADD retencaoplacentaultimoparto INTEGER;";
            command.ExecuteNonQuery();
            command.CommandText = "ALTER TABLE Animal ADD ordemtentativa INTEGER;";
            command.ExecuteNonQuery();
        }
        public void atualizaVersao4(SQLiteCommand command)
        {
            command.CommandText = "ALTER TABLE Animal ADD numeroPai TEXT;";
            command.ExecuteNonQuery();
            command.CommandText = "ALTER TABLE Animal ADD nomePai TEXT;";
            command.ExecuteNonQuery();
        }
        /// <summary>
        /// Existing Diagnostico rows get NULL in the new escore column.
        /// </summary>
        public void atualizaVersao5(SQLiteCommand command)
        {
            command.CommandText = "ALTER TABLE Diagnostico ADD escore numeric;";
            command.ExecuteNonQuery();
        }
        /// <summary>
        /// Adds columns, creates five tables, rebuilds Protocolo and seeds Dispositivo, in that
        /// order. The Protocolo rebuild depends on cdProtocoloIatf2, which is added earlier in this
        /// same call.
        /// </summary>
        public void atualizaVersao6(SQLiteCommand command)
        {
            command.CommandText = "ALTER TABLE Inseminacao ADD doses numeric;";
            command.ExecuteNonQuery();
            command.CommandText = "ALTER TABLE Protocolo ADD cdProtocoloIatf INTEGER;";
            command.ExecuteNonQuery();
            command.CommandText = "ALTER TABLE Pessoa ADD cdPessoaWeb INTEGER;";
            command.ExecuteNonQuery();
            // These tables use IF NOT EXISTS, so a table that already has the name is kept with
            // its existing columns rather than replaced.
            command.CommandText =
                "create table if not exists Dispositivo (" +
                "cdDispositivo INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT," +
                "	CdTipoEquipamento integer, " +
                "   TipoEquipamento TEXT, " +
                "   PortName TEXT," +
                "	Tipo Text, " +
                "   Status integer DEFAULT 0 NOT NULL" +
                ");";
            command.ExecuteNonQuery();
            // Each birth row holds at most two calves, in the numbered numCria, pesoCria and
            // sexoCria columns, and enviadoWeb starts at 0 when an insert omits it.
            command.CommandText =
                "create table if not exists Parto (" +
                "cdParto INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT," +
                "	cdFazenda INTEGER NOT NULL," +
                "	numAnimal TEXT NOT NULL, " +
                "	data NUMERIC NOT NULL," +
                "   brincoEletronico TEXT," +
                "   cdTipoParto INTEGER," +
                "   tipoParto TEXT," +
                "   cdGrauParto INTEGER," +
                "   grauParto TEXT," +
                "   pesoMatriz NUMERIC," +
                "   escore NUMERIC," +
                "   observacao TEXT," +
                "   numCria1 TEXT," +
                "   pesoCria1 NUMERIC," +
                "   sexoCria1 TEXT," +
                "   numCria2 TEXT," +
                "   pesoCria2 NUMERIC," +
                "   sexoCria2 TEXT," +
                "   enviadoWeb INTEGER NOT NULL DEFAULT 0," +
                "   FOREIGN KEY(`cdFazenda`) REFERENCES `Fazenda`(`cdFazenda`)" +
                ");";
            command.ExecuteNonQuery();
            command.CommandText =
                "create table if not exists Reprodutor (" +
                "cdReprodutor INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT," +
                "   cdAnimal INTEGER NOT NULL," +
                "   numero TEXT," +
                "   nome TEXT," +
                "   cdFazenda integer not null" +
                ");";
            command.ExecuteNonQuery();
            command.CommandText =
                "create table if not exists Secagem (" +
                "cdSecagem INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT," +
                "	cdFazenda INTEGER NOT NULL," +
                "	cdMotivoSecagem INTEGER NOT NULL," +
                "	motivoSecagem TEXT NOT NULL, " +
                "   numAnimal text NOT NULL," +
                "	data NUMERIC NOT NULL, " +
                "   brincoEletronico TEXT," +
                "   escore NUMERIC," +
                "   cdProduto INTEGER," +
                "   produto TEXT," +
                "   pesoMatriz NUMERIC," +
                "   observacao TEXT," +
                "	enviadoWeb INTEGER DEFAULT 0 NOT NULL," +
                "   FOREIGN KEY(`cdFazenda`) REFERENCES `Fazenda`(`cdFazenda`)" +
                ");";
            command.ExecuteNonQuery();
            // An insert into Usuario must supply email, token and refreshToken, and valido starts
            // at 0 when omitted.
            command.CommandText =
                "create table if not exists Usuario (" +
                "cdUsuario INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT," +
                "	email TEXT NOT NULL," +
                "   token TEXT NOT NULL," +
                "   refreshToken TEXT NOT NULL," +
                "   valido INTEGER DEFAULT 0 NOT NULL" +
                ");";
            command.ExecuteNonQuery();
            // Because the column is NOT NULL DEFAULT 0, SQLite fills every existing Protocolo row
            // with 0. The copy below reads this column rather than the cdProtocoloIatf column
            // added above, which is NULL in those rows and would break the NOT NULL rule of the
            // rebuilt table.
            command.CommandText = "ALTER TABLE Protocolo ADD cdProtocoloIatf2 INTEGER DEFAULT 0 NOT NULL;";
            command.ExecuteNonQuery();
            // SQLite cannot change a column's constraints in place, so Protocolo is rebuilt in
            // four steps: create the new shape, copy the rows, drop the old table and rename. This
            // statement has no IF NOT EXISTS, so it fails if Protocolo_backup is already present.
            command.CommandText = "CREATE TABLE Protocolo_backup" +
                                     "(`cdProtocolo` INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT, " +
                                      "`cdFazenda` INTEGER NOT NULL," +
                                      "`descricao` TEXT NOT NULL, " +
                                      "`cdProtocoloIatf`	INTEGER NOT NULL,	" +
                                      "FOREIGN KEY(`cdFazenda`) REFERENCES `Fazenda`(`cdFazenda`));";
            command.ExecuteNonQuery();
            // Columns are matched by position, so cdProtocoloIatf2 fills cdProtocoloIatf.
            // cdProtocolo values are copied as they are, so every protocol keeps its key.
            command.CommandText = "INSERT INTO Protocolo_backup " +
                        "SELECT cdProtocolo, cdFazenda, descricao, cdProtocoloIatf2 " +
                        " FROM Protocolo;";
            command.ExecuteNonQuery();
            // Dropping the table discards both Iatf columns as stored in the old table; only the
            // four copied columns survive.
            command.CommandText = "DROP TABLE Protocolo;";
            command.ExecuteNonQuery();
            command.CommandText = "ALTER TABLE Protocolo_backup RENAME TO Protocolo;";
            command.ExecuteNonQuery();
            // Seeds the device list with no port and Status 0. Nothing prevents duplicates, so
            // running these inserts again adds the same devices again. On a freshly created table,
            // cdDispositivo follows insertion order: the Agrident row goes in third and gets
            // cdDispositivo 3, while its CdTipoEquipamento is 5.
            command.CommandText = "INSERT INTO Dispositivo (CdTipoEquipamento,TipoEquipamento,PortName,Tipo,Status) "+
	"VALUES(1,'Bastão Allflex', NULL, 'bastao', 0);";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Dispositivo (CdTipoEquipamento,TipoEquipamento,PortName,Tipo,Status) "+
"VALUES(2,'Bastão Trutest', NULL, 'bastao', 0);";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Dispositivo (CdTipoEquipamento,TipoEquipamento,PortName,Tipo,Status) "+
"VALUES(5,'Bastão Agrident', NULL, 'bastao', 0);";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Dispositivo (CdTipoEquipamento,TipoEquipamento,PortName,Tipo,Status) "+
"VALUES(3,'Balança TruTest XR 5000', NULL, 'balanca', 0);";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Dispositivo (CdTipoEquipamento,TipoEquipamento,PortName,Tipo,Status) "+
"VALUES(4,'Balança Toledo MGR Campo 4000', NULL, 'balanca', 0);";
            command.ExecuteNonQuery();

        }
    }
}
