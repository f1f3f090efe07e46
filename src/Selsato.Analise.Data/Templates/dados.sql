-- Schema of dados.db, the BI database that the Extrator fills from the farm databases through the
-- job templates of config.db (Job.tabelaDestino). Its inserts are positional, so each table's
-- column order is the order of its job's selectOrigem.

-- Job Dashboard.Matriz; read by MatrizSourceRepository (MatrizDAL) and data source rebanho.situacao.
CREATE TABLE FMatrizes (uidFazenda INTEGER, CodigoAnimal INTEGER, NumeroAnimal TEXT, NomeAnimal TEXT,
  CodigoSetor INTEGER, NomeSetor TEXT, NomeTipoAnimal TEXT, NomeCategoria TEXT, CodigoSituacaoProdutiva TEXT,
  CodigoSituacaoReprodutiva TEXT, CodigoSubSituacaoReprodutiva TEXT, NomeGrauSangue TEXT, DiasPosParto INTEGER,
  Del NUMERIC, Producao NUMERIC);

-- Job Reproducao.Inseminacoes; read by data source reproducao.inseminacoes.
CREATE TABLE FInseminacoes (uidFazenda INTEGER, uidSetor INTEGER, uidAnimal INTEGER, dataInseminacao DATETIME, prenhe INTEGER);

-- Job Producao.ControleLeiteiro; read by data sources producao.controle and producao.mensal.
CREATE TABLE FControleLeiteiro (uidFazenda INTEGER, uidSetor INTEGER, uidAnimal INTEGER, dataControle DATETIME, producao NUMERIC);
