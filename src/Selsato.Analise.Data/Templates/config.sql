-- Schema and rows of config.db, the settings database of Selsato Analise (tables and columns as
-- mapped in DataContextConfig's mappers and read by the Extrator: Job, JobLog).

CREATE TABLE FonteDados (uidFonteDados INTEGER PRIMARY KEY AUTOINCREMENT, nome TEXT, codigo TEXT,
  commandText TEXT, clausulaWhere TEXT, groupBy TEXT, sourceServiceName TEXT);
-- tipo: 'S' MetricaBanco (on the source table), 'C' MetricaCalculada (on the metrics' result).
CREATE TABLE Metrica (uidMetrica INTEGER PRIMARY KEY AUTOINCREMENT, uidFonteDados INTEGER NOT NULL REFERENCES FonteDados,
  tipo TEXT NOT NULL, nome TEXT, codigo TEXT, funcao TEXT, clausulaWhere TEXT);
-- uidTipoColuna: ColumnKind (1 Integer, 2 Number, 3 String, 4 Boolean, 5 DateTime, 6 Date, 7 Time).
CREATE TABLE Coluna (uidColuna INTEGER PRIMARY KEY AUTOINCREMENT, uidFonteDados INTEGER NOT NULL REFERENCES FonteDados,
  uidTipoColuna INTEGER, nome TEXT, codigo TEXT, descricao TEXT, visivel BIT, comprimento INTEGER, precisao INTEGER,
  tamanho INTEGER, ordemAgrupamento INTEGER, formato TEXT);
CREATE TABLE GrupoIndicador (uidGrupoIndicador INTEGER PRIMARY KEY AUTOINCREMENT, nome TEXT, codigo TEXT,
  uidFonteDados INTEGER REFERENCES FonteDados);
-- tipo: TipoMeta ('C' Crescimento, 'R' Reducao).
CREATE TABLE Indicador (uidIndicador INTEGER PRIMARY KEY AUTOINCREMENT, uidGrupoIndicador INTEGER NOT NULL REFERENCES GrupoIndicador,
  uidFonteDados INTEGER REFERENCES FonteDados, nome TEXT, descricao TEXT, codigo TEXT, tipo TEXT, unidade TEXT,
  limiteInferiorPadrao NUMERIC, limiteSuperiorPadrao NUMERIC);
-- Goals of one indicator on one farm, each in force from inicioVigencia on.
CREATE TABLE Meta (uidMeta INTEGER PRIMARY KEY AUTOINCREMENT, uidIndicador INTEGER NOT NULL REFERENCES Indicador,
  uidFazenda INTEGER, inicioVigencia DATETIME, limiteInferior NUMERIC, limiteSuperior NUMERIC);
-- Extractor job templates: every column reaches the job factory (jobFactory: broker id of a
-- JobAbstractFactory) as a parameter; selectOrigem is Firebird SQL on the farm database, its rows
-- go into the dados.db table tabelaDestino, after preComando ran there. periodoExecucaoTipo
-- 'A' (years) or 'M' (months), periodoExecuaoIntervalo how many; camposMedia for JobAmostragemMes.
CREATE TABLE Job (uidJob INTEGER PRIMARY KEY AUTOINCREMENT, codigo TEXT, nome TEXT, descricao TEXT, jobFactory TEXT,
  selectOrigem TEXT, tabelaDestino TEXT, preComando TEXT, periodoExecucaoTipo TEXT, periodoExecuaoIntervalo INTEGER,
  camposMedia TEXT, ativo INTEGER, ordem INTEGER);
-- One log per farm and job, written by the Extrator; statusExecucao holds a JobStatus letter.
CREATE TABLE JobLog (uidJobLog INTEGER PRIMARY KEY AUTOINCREMENT, uidJob INTEGER NOT NULL REFERENCES Job,
  uidFazenda INTEGER NOT NULL, dataInicioExecucao DATETIME, dataExecucao DATETIME, statusExecucao TEXT, logExecucao TEXT);

-- Data sources on dados.db, run by the generic source service ('source.indicador.service').
INSERT INTO FonteDados VALUES (1, 'Inseminações por mês', 'reproducao.inseminacoes',
  'SELECT strftime(''%Y-%m'', dataInseminacao) mes, * FROM FInseminacoes /*WHERE*/',
  'uidFazenda = @uidFazenda AND uidSetor IN (@idsSetores) AND date(dataInseminacao) BETWEEN ''@startDate'' AND ''@endDate''',
  'mes', 'source.indicador.service');
INSERT INTO FonteDados VALUES (2, 'Situação do rebanho', 'rebanho.situacao',
  'SELECT * FROM FMatrizes /*WHERE*/',
  'uidFazenda = @uidFazenda AND (CodigoSetor IS NULL OR CodigoSetor IN (@idsSetores))',
  NULL, 'source.indicador.service');
INSERT INTO FonteDados VALUES (3, 'Controle leiteiro', 'producao.controle',
  'SELECT date(C.dataControle) dataControle, M.NumeroAnimal, M.NomeAnimal, C.producao FROM FControleLeiteiro C LEFT JOIN FMatrizes M ON M.uidFazenda = C.uidFazenda AND M.CodigoAnimal = C.uidAnimal WHERE C.uidFazenda = @uidFazenda AND C.uidSetor IN (@idsSetores) AND date(C.dataControle) BETWEEN ''@startDate'' AND ''@endDate'' ORDER BY 1, 2',
  NULL, NULL, 'source.indicador.service');
INSERT INTO FonteDados VALUES (4, 'Produção por mês', 'producao.mensal',
  'SELECT strftime(''%Y-%m'', dataControle) mes, * FROM FControleLeiteiro /*WHERE*/',
  'uidFazenda = @uidFazenda AND uidSetor IN (@idsSetores) AND date(dataControle) BETWEEN ''@startDate'' AND ''@endDate''',
  'mes', 'source.indicador.service');

INSERT INTO Metrica VALUES (1, 1, 'S', 'Inseminações', 'inseminacoes', 'COUNT(*)', NULL);
INSERT INTO Metrica VALUES (2, 1, 'S', 'Prenhezes', 'prenhezes', 'COUNT(*)', 'prenhe = 1');
INSERT INTO Metrica VALUES (3, 1, 'C', 'Taxa de concepção', 'taxaConcepcao', 'ROUND(100.0 * prenhezes / inseminacoes, 1)', NULL);
INSERT INTO Metrica VALUES (4, 2, 'S', 'Animais', 'animais', 'COUNT(*)', NULL);
INSERT INTO Metrica VALUES (5, 2, 'S', 'Vazias', 'vazias', 'COUNT(*)', 'CodigoSituacaoReprodutiva = ''VZ''');
INSERT INTO Metrica VALUES (6, 2, 'S', 'Em lactação', 'lactacao', 'COUNT(*)', 'CodigoSituacaoProdutiva = ''LC''');
INSERT INTO Metrica VALUES (7, 2, 'C', 'Vacas vazias', 'percentualVazias', 'ROUND(100.0 * vazias / animais, 1)', NULL);
INSERT INTO Metrica VALUES (8, 2, 'C', 'Vacas em lactação', 'percentualLactacao', 'ROUND(100.0 * lactacao / animais, 1)', NULL);
INSERT INTO Metrica VALUES (9, 4, 'S', 'Produção média', 'producaoMedia', 'ROUND(AVG(producao), 2)', NULL);
INSERT INTO Metrica VALUES (10, 4, 'S', 'Vacas controladas', 'vacasControladas', 'COUNT(DISTINCT uidAnimal)', NULL);

-- The columns the grids show for each source result (codigo: the result's field).
INSERT INTO Coluna VALUES (1, 1, 3, 'Mês', 'mes', 'Mês das inseminações', 1, 80, 0, 7, 1, NULL);
INSERT INTO Coluna VALUES (2, 1, 1, 'Inseminações', 'inseminacoes', 'Inseminações no mês', 1, 90, 0, 0, 0, NULL);
INSERT INTO Coluna VALUES (3, 1, 2, 'Taxa de concepção (%)', 'taxaConcepcao', 'Prenhezes por inseminação', 1, 90, 1, 5, 0, 'n1');
INSERT INTO Coluna VALUES (4, 2, 2, 'Vacas vazias (%)', 'percentualVazias', 'Vacas vazias no rebanho', 1, 90, 1, 5, 0, 'n1');
INSERT INTO Coluna VALUES (5, 2, 2, 'Vacas em lactação (%)', 'percentualLactacao', 'Vacas em lactação no rebanho', 1, 90, 1, 5, 0, 'n1');
INSERT INTO Coluna VALUES (6, 3, 6, 'Data', 'dataControle', 'Data do controle leiteiro', 1, 80, 0, 0, 1, 'd');
INSERT INTO Coluna VALUES (7, 3, 3, 'Número', 'NumeroAnimal', 'Número da vaca', 1, 60, 0, 10, 0, NULL);
INSERT INTO Coluna VALUES (8, 3, 2, 'Produção (kg)', 'producao', 'Produção no controle', 1, 80, 2, 6, 0, 'n2');
INSERT INTO Coluna VALUES (9, 4, 3, 'Mês', 'mes', 'Mês dos controles', 1, 80, 0, 7, 1, NULL);
INSERT INTO Coluna VALUES (10, 4, 2, 'Produção média (kg)', 'producaoMedia', 'Produção média por vaca', 1, 90, 2, 6, 0, 'n2');

-- Groups: the herd indices screen shows one tab per group coded 'Indicezootecnico.*'; a group
-- with a source is computed too.
INSERT INTO GrupoIndicador VALUES (1, 'Reprodução', 'Indicezootecnico.Reproducao', NULL);
INSERT INTO GrupoIndicador VALUES (2, 'Produção', 'Indicezootecnico.Producao', 3);

INSERT INTO Indicador VALUES (1, 1, 1, 'Taxa de concepção', 'Prenhezes confirmadas por inseminação', 'Reproducao.TaxaConcepcao', 'C', '%', 40, 60);
INSERT INTO Indicador VALUES (2, 1, 2, 'Vacas vazias', 'Vacas vazias no rebanho', 'Reproducao.PercentualVazias', 'R', '%', 10, 25);
INSERT INTO Indicador VALUES (3, 2, 4, 'Produção média por vaca', 'Produção média por vaca controlada', 'Producao.ProducaoMedia', 'C', 'kg', 20, 30);
INSERT INTO Indicador VALUES (4, 2, 2, 'Vacas em lactação', 'Vacas em lactação no rebanho', 'Producao.PercentualLactacao', 'C', '%', 75, 85);

-- Extractor jobs ('jobfactory.generic': GenericJobFactory). Dashboard.Matriz is the code the
-- dynamic cow panel waits for before it shows FMatrizes. Inseminated, implanted and covered cows
-- get their situation's code as sub-situation, the one the domain gives each of them.
INSERT INTO Job VALUES (1, 'Dashboard.Matriz', 'Matrizes', 'Vacas com situação de produção e reprodução', 'jobfactory.generic',
  'SELECT A.CDFAZENDA, A.CDANIMAL, A.NUMERO, A.NOME, A.CDSETOR, S.NOME, A.TIPO, A.CATEGORIA, TRIM(A.SITPRODUCAO), TRIM(A.SITREPRODUCAO), IIF(A.SITREPRODUCAO IN (''IS'', ''IM'', ''CB''), TRIM(A.SITREPRODUCAO), TRIM(A.SUBSITREPRODUCAO)), A.GRAUSANGUE, CAST(''@datRef'' AS DATE) - A.DATAPARTO, IIF(A.SITPRODUCAO = ''LC'', CAST(''@datRef'' AS DATE) - A.DATAPARTO, NULL), (SELECT FIRST 1 C.PRODUCAO FROM CONTROLELEITEIRO C WHERE C.CDANIMAL = A.CDANIMAL ORDER BY C.DATA DESC) FROM ANIMAL A LEFT JOIN SETOR S ON S.CDSETOR = A.CDSETOR WHERE A.CDFAZENDA = @uidFazenda',
  'FMatrizes', 'DELETE FROM FMatrizes WHERE uidFazenda = @uidFazenda', 'A', 2, NULL, 1, 1);
INSERT INTO Job VALUES (2, 'Reproducao.Inseminacoes', 'Inseminações', 'Inseminações e seus diagnósticos', 'jobfactory.generic',
  'SELECT A.CDFAZENDA, A.CDSETOR, I.CDANIMAL, I.DATA, I.PRENHE FROM INSEMINACAO I JOIN ANIMAL A ON A.CDANIMAL = I.CDANIMAL WHERE A.CDFAZENDA = @uidFazenda AND I.DATA BETWEEN ''@startDate'' AND ''@endDate''',
  'FInseminacoes', 'DELETE FROM FInseminacoes WHERE uidFazenda = @uidFazenda AND date(dataInseminacao) BETWEEN ''@startDate'' AND ''@endDate''', 'A', 2, NULL, 1, 2);
INSERT INTO Job VALUES (3, 'Producao.ControleLeiteiro', 'Controle leiteiro', 'Produção de cada vaca nos controles', 'jobfactory.generic',
  'SELECT A.CDFAZENDA, A.CDSETOR, C.CDANIMAL, C.DATA, C.PRODUCAO FROM CONTROLELEITEIRO C JOIN ANIMAL A ON A.CDANIMAL = C.CDANIMAL WHERE A.CDFAZENDA = @uidFazenda AND C.DATA BETWEEN ''@startDate'' AND ''@endDate''',
  'FControleLeiteiro', 'DELETE FROM FControleLeiteiro WHERE uidFazenda = @uidFazenda AND date(dataControle) BETWEEN ''@startDate'' AND ''@endDate''', 'M', 12, NULL, 1, 3);
