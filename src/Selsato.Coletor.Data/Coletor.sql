-- Coletor SELSATO: the collector's SQLite database at version 1 (Parametro 'versao').
-- Selsato.Coletor.Controller.VersoesBanco upgrades it step by step to the current version 6:
-- Animal numeroMae, nomeMae (2), ordemparto, retencaoplacentaultimoparto, ordemtentativa (3),
-- numeroPai, nomePai (4); Diagnostico escore (5); Inseminacao doses, Protocolo cdProtocoloIatf,
-- Pessoa cdPessoaWeb and the tables Dispositivo, Parto, Reprodutor, Secagem, Usuario (6).
-- Farms, animals and reference lists come from the web platform; a farm's Parametro rows take
-- the default values of ParametroOrigem.

create table Fazenda (
cdFazenda INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT,
	nomeFazenda TEXT NOT NULL,
	atividadePecuaria TEXT,
	cdBanco INTEGER,
	cdWEB INTEGER,
	chave TEXT
);

create table Parametro (
cdParametro INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT,
	cdFazenda INTEGER,
	chave TEXT NOT NULL,
	valor TEXT,
	FOREIGN KEY(`cdFazenda`) REFERENCES `Fazenda`(`cdFazenda`)
);

create table ParametroOrigem (
cdParametroOrigem INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT,
	chave TEXT NOT NULL,
	valorDefault TEXT
);

create table Animal (
cdAnimal INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT,
	cdFazenda INTEGER NOT NULL,
	numAnimal TEXT,
	nomAnimal TEXT,
	brincoEletronico TEXT,
	tipoAnimal TEXT,
	cdCategoria INTEGER,
	categoria TEXT,
	setor TEXT,
	grupo TEXT,
	raca TEXT,
	sexo TEXT,
	ultimoPeso NUMERIC,
	dataUltimoPeso NUMERIC,
	ultimoGMD NUMERIC,
	ultimoLeite NUMERIC,
	dataUltimoLeite NUMERIC,
	dataUltimoParto NUMERIC,
	dataUltimaTentativa NUMERIC,
	tipoUltimaTentativa TEXT,
	statusReprodutivo TEXT,
	reprodutorUltimaTentativa TEXT,
	cdAnimalIW INTEGER,
	cprodutivo INTEGER,
	creprodutivo INTEGER,
	incluido INTEGER,
	dataDesmama NUMERIC,
	dataBaixa NUMERIC,
	FOREIGN KEY(`cdFazenda`) REFERENCES `Fazenda`(`cdFazenda`)
);

create table PesagemAnimal (
cdPesagem INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT,
	cdFazenda INTEGER NOT NULL,
	numeroAnimal TEXT NOT NULL,
	brincoEletronico TEXT,
	dataPesagem NUMERIC NOT NULL,
	peso NUMERIC,
	observacao TEXT,
	escore NUMERIC,
	cEsc INTEGER,
	est INTEGER,
	prec INTEGER,
	musc INTEGER,
	umb INTEGER,
	cRac INTEGER,
	apr INTEGER,
	sex INTEGER,
	enviadoWEB INTEGER NOT NULL DEFAULT 0,
	FOREIGN KEY(`cdFazenda`) REFERENCES `Fazenda`(`cdFazenda`)
);

create table PesagemLeite (
cdPesagem INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT,
	cdFazenda INTEGER NOT NULL,
	numeroAnimal TEXT NOT NULL,
	brincoEletronico TEXT,
	dataPesagem NUMERIC NOT NULL,
	peso1 NUMERIC,
	peso2 NUMERIC,
	peso3 NUMERIC,
	pesoTotal NUMERIC,
	observacao TEXT,
	escore NUMERIC,
	enviadoWEB INTEGER NOT NULL DEFAULT 0,
	FOREIGN KEY(`cdFazenda`) REFERENCES `Fazenda`(`cdFazenda`)
);

create table Produto (
cdProduto INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT,
	cdFazenda INTEGER NOT NULL,
	nome TEXT NOT NULL,
	cdProdutoIW INTEGER,
	FOREIGN KEY(`cdFazenda`) REFERENCES `Fazenda`(`cdFazenda`)
);

create table LoteProduto (
cdLoteProduto INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT,
	cdProduto INTEGER NOT NULL,
	cdFazenda INTEGER NOT NULL,
	numeroLoteProduto TEXT,
	dataValidade NUMERIC,
	dataEntrada NUMERIC,
	dataBaixa NUMERIC,
	FOREIGN KEY(`cdProduto`) REFERENCES `Produto`(`cdProduto`),
	FOREIGN KEY(`cdFazenda`) REFERENCES `Fazenda`(`cdFazenda`)
);

create table Aplicacao (
cdAplicacao INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT,
	cdFazenda INTEGER NOT NULL,
	cdProduto INTEGER NOT NULL,
	dataAplicacao NUMERIC NOT NULL,
	numeroAnimal TEXT NOT NULL,
	brincoEletronico TEXT,
	dose NUMERIC,
	observacao TEXT,
	enviadoWEB INTEGER NOT NULL DEFAULT 0,
	FOREIGN KEY(`cdProduto`) REFERENCES `Produto`(`cdProduto`),
	FOREIGN KEY(`cdFazenda`) REFERENCES `Fazenda`(`cdFazenda`)
);

create table Desmama (
cdDesmama INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT,
	cdFazenda INTEGER NOT NULL,
	numeroAnimal TEXT NOT NULL,
	dataDesmama NUMERIC NOT NULL,
	observacao TEXT,
	enviadoWEB INTEGER NOT NULL DEFAULT 0,
	FOREIGN KEY(`cdFazenda`) REFERENCES `Fazenda`(`cdFazenda`)
);

create table Diagnostico (
cdDiagnostico INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT,
	cdFazenda INTEGER NOT NULL,
	numeroAnimal TEXT NOT NULL,
	brincoEletronico TEXT,
	dataDiag NUMERIC NOT NULL,
	resultado TEXT,
	complemento TEXT,
	observacao TEXT,
	enviadoWEB INTEGER NOT NULL DEFAULT 0,
	FOREIGN KEY(`cdFazenda`) REFERENCES `Fazenda`(`cdFazenda`)
);

create table Muco (
cdMuco INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT,
	descricao TEXT NOT NULL
);

create table Raca (
cdRaca INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT,
	descricao TEXT NOT NULL,
	sigla TEXT,
	especie TEXT,
	europeu INTEGER
);

create table Pessoa (
cdPessoa INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT,
	cdFazenda INTEGER NOT NULL,
	nome TEXT NOT NULL,
	inseminador INTEGER NOT NULL DEFAULT 0,
	FOREIGN KEY(`cdFazenda`) REFERENCES `Fazenda`(`cdFazenda`)
);

create table Protocolo (
cdProtocolo INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT,
	cdFazenda INTEGER NOT NULL,
	descricao TEXT NOT NULL,
	FOREIGN KEY(`cdFazenda`) REFERENCES `Fazenda`(`cdFazenda`)
);

create table Inseminacao (
cdReproducao INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT,
	tipoReproducao TEXT,
	cdFazenda INTEGER NOT NULL,
	cdLoteProduto INTEGER,
	cdPessoa INTEGER,
	cdProtocolo INTEGER,
	cdMuco INTEGER,
	cdRaca INTEGER,
	numeroAnimal TEXT NOT NULL,
	numeroReprodutor TEXT,
	brincoEletronico TEXT,
	dataReproducao NUMERIC NOT NULL,
	escore NUMERIC,
	tentativaTE INTEGER,
	cio INTEGER,
	dataCio NUMERIC,
	condicaoIA TEXT,
	observacao TEXT,
	enviadoWEB INTEGER NOT NULL DEFAULT 0,
	FOREIGN KEY(`cdFazenda`) REFERENCES `Fazenda`(`cdFazenda`)
);

INSERT INTO Parametro (cdFazenda, chave, valor) VALUES (NULL, 'versao', '1');
INSERT INTO ParametroOrigem (chave, valorDefault) VALUES ('maxPeso', '1500');
