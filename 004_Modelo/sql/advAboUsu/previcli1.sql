-- advAboUsu: the client's second ledger of previous entries (previas 1), by client, day and line; entries of a case carry inumexprelacionado/iyearrelacionado; numero is the document number.
CREATE TABLE [dbo].[previcli1] (
    [icodcli] int NOT NULL,
    [dfecha] datetime NOT NULL,
    [linea] int NOT NULL,
    [fentradaseuro] decimal(18, 4) NULL,
    [fsalidaseuro] decimal(18, 4) NULL,
    [subusu] int NULL,
    [inumexprelacionado] int NULL,
    [iyearrelacionado] int NULL,
    [sdescripcion] nvarchar(255) NULL,
    [Observaciones] nvarchar(max) NULL,
    [idTipoPrevia] int NULL,
    [desglosePrincipal] decimal(18, 4) NULL,
    [desgloseIntereses] decimal(18, 4) NULL,
    [desgloseCostasAbogado] decimal(18, 4) NULL,
    [desgloseCostasProcurador] decimal(18, 4) NULL,
    [ctaCajaBanco] nvarchar(255) NULL,
    [previrealizada] smallint NULL,
    [fecharealizada] datetime NULL,
    [icodOpor] int NULL,
    [numero] nvarchar(50) NULL,
    CONSTRAINT [PK_previcli1] PRIMARY KEY CLUSTERED ([icodcli] ASC, [dfecha] ASC, [linea] ASC)
)
GO
