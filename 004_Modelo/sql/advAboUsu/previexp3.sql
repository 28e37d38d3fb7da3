-- advAboUsu: the fourth ledger of previous entries (previas 3) of each case, by case, day and line.
CREATE TABLE [dbo].[previexp3] (
    [inumexp] int NOT NULL,
    [iyear] int NOT NULL,
    [dfecha] datetime NOT NULL,
    [linea] int NOT NULL,
    [sdescripcion] nvarchar(255) NULL,
    [fentradaseuro] decimal(18, 4) NULL,
    [fsalidaseuro] decimal(18, 4) NULL,
    [subusu] int NULL,
    [previrealizada] smallint NULL,
    [fecharealizada] datetime NULL,
    [FechaSeg] datetime NULL,
    [LineaSeg] int NULL,
    [Observaciones] nvarchar(max) NULL,
    [idTipoPrevia] int NULL,
    [desglosePrincipal] decimal(18, 4) NULL,
    [desgloseIntereses] decimal(18, 4) NULL,
    [desgloseCostasAbogado] decimal(18, 4) NULL,
    [desgloseCostasProcurador] decimal(18, 4) NULL,
    [ctaCajaBanco] nvarchar(255) NULL,
    CONSTRAINT [PK_previexp3] PRIMARY KEY CLUSTERED ([inumexp] ASC, [iyear] ASC, [dfecha] ASC, [linea] ASC)
)
GO
